namespace WpfApp5
{
    /// <summary>
    /// Цвет, выбранный в окне настроек
    /// </summary>
    public static class MyClass
    {
        public static byte A;
        public static byte R;
        public static byte G;
        public static byte B;
    }
}
