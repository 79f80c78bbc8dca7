namespace WpfApp5
{
    /// <summary>
    /// Сохраняемая кнопка папки
    /// </summary>
    public class SaveButton
    {
        public string name;
        public string text;
        public string color;
    }
}
