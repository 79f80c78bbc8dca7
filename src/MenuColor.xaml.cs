using System;
using System.Windows;

namespace WpfApp5
{
    /// <summary>
    /// Логика взаимодействия для MenuColor.xaml
    /// </summary>
    public partial class MenuColor : Window
    {
        public event EventHandler Changed;

        public MenuColor()
        {
            InitializeComponent();
        }
        /// <param name="sender"> запоминает выбранный цвет и сообщает главному окну</param>
        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            MyClass.A = 255;
            MyClass.R = Convert.ToByte(SliderR.Value);
            MyClass.G = Convert.ToByte(SliderG.Value);
            MyClass.B = Convert.ToByte(SliderB.Value);
            Changed?.Invoke(this, EventArgs.Empty);
        }
        /// <param name="sender"> после закрытия настройки можно открыть снова</param>
        private void Window_Closed(object sender, EventArgs e)
        {
            MainWindow.Opened = false;
        }
    }
}
