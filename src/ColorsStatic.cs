using System.Windows.Media;

namespace WpfApp5
{
    /// <summary>
    /// Цвета оформления. Начальные значения - тема первого запуска, в тех же соотношениях, что даёт ChangeColor
    /// </summary>
    public static class ColorsStatic
    {
        public static Color color1 = Color.FromRgb(70, 110, 150);
        public static Color color2 = Color.FromRgb(70, 110, 120);
        // кнопки задачи "X" и "V"
        public static Color color3 = Colors.Crimson;
        public static Color color4 = Colors.LimeGreen;
        public static Color color5 = Color.FromRgb(40, 110, 150);
        public static Color color6 = Color.FromRgb(60, 100, 140);
        public static Color color7 = Color.FromRgb(60, 100, 140);
        public static Color color8 = Color.FromRgb(60, 100, 140);
        public static Color color9 = Color.FromRgb(70, 110, 150);
    }
}
