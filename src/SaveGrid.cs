namespace WpfApp5
{
    /// <summary>
    /// Сохраняемая выполненная задача
    /// </summary>
    public class SaveGrid
    {
        public string text;
        public string colorTxt;
        public string color;
    }
}
