using System;
using System.Collections.Generic;

namespace WpfApp5
{
    /// <summary>
    /// Сохраняемая панель папки: выполненные и открытые задачи
    /// </summary>
    public class SavePanel
    {
        public string name;
        public string color;
        public string colorAddButton;
        public DateTime DateTime;
        public List<SaveGrid> Grids;
        public List<SaveTask> Tasks;
        public int counter;
    }
}
