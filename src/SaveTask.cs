namespace WpfApp5
{
    /// <summary>
    /// Сохраняемая открытая задача
    /// </summary>
    public class SaveTask
    {
        public string name;
        public string text;
        public string color;
    }
}
