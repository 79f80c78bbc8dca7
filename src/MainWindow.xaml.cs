/*
 * Builds a window of dated folders of tasks and keeps it between runs. Each folder is a button
 * "bN" in Buttons, paired with a hidden ScrollViewer "panelbN" in tasks whose StackPanel holds a
 * date label, an add-task button, finished entries and open task boxes. Every change to the
 * controls is mirrored by name into ListOfButtons and ListOfPanels (SaveButton, and SavePanel with
 * its SaveTask and SaveGrid records). Close_Window writes those lists to XML and the colours and
 * counter j to Settings, and the constructor reads them back when j is above zero. Handlers climb
 * from a clicked control through its Grid, StackPanel and ScrollViewer parents to find its record,
 * so that nesting and each task Grid's child order must be kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Resources;
using WpfApp5.Properties;
using System.Xml.Serialization;


namespace WpfApp5
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Number for the next folder, kept in Settings. It names new buttons ("b" + j), and when
        /// it is above zero the saved files and colours are loaded at start.
        /// </summary>
        int j = Settings.Default.counter;
        /// <summary>
        /// Name of the folder button made last by AppendNew; AcceptName and But_Click use it to
        /// find the button whose caption the naming dialog sets.
        /// </summary>
        public string nameFT;
        public Button newBut;
        /// <summary>
        /// Static, so it is shared by every MainWindow; while it is true OpenSettings opens no
        /// further colour menu, and this class only ever sets it to true.
        /// </summary>
        public static bool Opened = false;
        public string Color;
        /// <summary>
        /// Button being dragged in RemoveArea, or null when no drag is in progress;
        /// Grid_PreviewMouseMove moves it only while this is set.
        /// </summary>
        object obj = null;
        /// <summary>
        /// Point inside the dragged button where it was grabbed, subtracted from the mouse position
        /// so that point stays under the cursor.
        /// </summary>
        Point pos;
        /// <summary>
        /// Name of the dragged folder button, used to find it again in Buttons' name scope and to
        /// build its panel name "panel" + name.
        /// </summary>
        public string NamebutForRemove;
        /// <summary>
        /// Set when the drag reached Remover, so the mouse-up handler does not put the deleted
        /// button back.
        /// </summary>
        public bool ButDeleted = false;
        /// <summary>
        /// Position the dragged button had in Buttons.Children, so it can be reinserted at the same
        /// place when it is not deleted.
        /// </summary>
        int index = 0;

        /// <summary>
        /// Records written to and read from the buttons file. Each entry's name matches a button
        /// name in Buttons.
        /// </summary>
        List<SaveButton> ListOfButtons = new List<SaveButton>();
        /// <summary>
        /// Records for the folder panels, keyed by the ScrollViewer name "panel" + button name.
        /// Handlers look a record up by comparing that name.
        /// </summary>
        List<SavePanel> ListOfPanels = new List<SavePanel>();
        public MainWindow()
        {
            // Must run first, because the loaders and handlers below use the named controls
            // created from the XAML.
            InitializeComponent();
            // FindFolder strips the extension and puts the name in the program's folder, so these
            // reads and the writes in Close_Window use the same files "buttons" and "panels". The
            // files are read only when j > 0.
            LoadButtons(FindFolder("buttons.xml"));
            LoadPanels(FindFolder("panels.xml"));

            // With j == 0 the colours are not read from Settings, and ColorsStatic keeps the
            // values it already holds.
            if (j != 0)
            {
                LoadColors();
            }

            // Drag and delete of folder buttons is handled through events that reach RemoveArea;
            // Preview handlers see them before the buttons' own Click.
            RemoveArea.PreviewMouseMove += Grid_PreviewMouseMove;
            RemoveArea.PreviewMouseLeftButtonUp += Grid_PreviewMouseLeftButtonUp;
            RemoveArea.PreviewMouseLeftButtonDown += Grid_PreviewMouseLeftButtonDown;
        }
        /// <summary>
        /// Загрузка кнопок - дат папок
        /// </summary>
        /// <param name="filename"> название файла с кнопками</param>
        /// <returns> всегда возвращает true, data приходит в нормальном объеме данных</returns>
        public bool LoadButtons(string filename)
        {
            // On a first run (j == 0) nothing is read and the list stays empty. Otherwise the file
            // must exist and hold valid XML, or the reader or Deserialize throws.
            if (j > 0)
            {
                using (StreamReader rd = new StreamReader(filename))
                {
                    // The root name matches the default root that XmlSerializer writes for
                    // List<SaveButton> in Close_Window, so the saved file reads back.
                    XmlSerializer xmls = new XmlSerializer(typeof(List<SaveButton>), new XmlRootAttribute("ArrayOfSaveButton"));
                    ListOfButtons = (List<SaveButton>)xmls.Deserialize(rd);
                }
                foreach (SaveButton save in ListOfButtons)
                {
                    Button but = new Button();
                    but.Name = save.name;
                    but.Content = save.text;
                    // save.color is the string a SolidColorBrush gives from ToString in AppendNew
                    // or ChangeColor, so ColorConverter can parse it back into the same colour.
                    but.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(save.color));
                    but.Width = 200;
                    but.Height = 50;
                    but.Opacity = 40;
                    but.HorizontalAlignment = HorizontalAlignment.Left;
                    but.VerticalAlignment = VerticalAlignment.Top;
                    // Registering the name lets FindName in But_Click, AcceptName and the drag
                    // handlers reach the button; a name already registered in that scope makes
                    // RegisterName throw.
                    Buttons.RegisterName(but.Name, but);
                    but.Click += But_Click;
                    Buttons.Children.Add(but);

                }
            }

            // Returns true on every path that does not throw, so the result carries no
            // information.
            return true;
        }
        /// <summary>
        /// Загрузка разделов с надписями(названиями событий) - даты и заметки
        /// </summary>
        /// <param name="filename"> название файла с панелями</param>
        /// <returns> всегда возвращает true, data приходит в нормальном объеме данных</returns>
        public bool LoadPanels(string filename)
        {
            // Like LoadButtons, reads only when j is above zero, and the file must exist and
            // deserialize.
            if (j > 0)
            {
                using (StreamReader rd = new StreamReader(filename))
                {
                    XmlSerializer xmls = new XmlSerializer(typeof(List<SavePanel>), new XmlRootAttribute("ArrayOfSavePanel"));
                    ListOfPanels = (List<SavePanel>)xmls.Deserialize(rd);
                }
                // Rebuilds each folder in a fixed child order: label, add button, then all
                // finished entries, then all open tasks. After a reload, finished tasks are listed
                // above open ones whatever order they had on screen.
                foreach (SavePanel save in ListOfPanels)
                {
                    StackPanel panel = new StackPanel();
                    panel.Name = save.name;
                    panel.Width = 660;
                    panel.Height = 435;
                    panel.HorizontalAlignment = HorizontalAlignment.Right;
                    panel.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(save.color));

                    Button AddTask = new Button();
                    AddTask.Width = 160;
                    AddTask.Height = 20;
                    AddTask.FontSize = 14;
                    AddTask.Margin = new Thickness(100, 0, 0, 0);
                    AddTask.Content = "добавить новую задачу";
                    // Restores the add button's colour from the string saved for it; a SavePanel
                    // without that string makes the parse fail.
                    AddTask.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(save.colorAddButton));
                    AddTask.HorizontalAlignment = HorizontalAlignment.Left;
                    AddTask.Click += AddToPan_Click;

                    Label label = new Label();
                    // The label shows the saved creation time, formatted by DateTime.ToString with
                    // the current culture.
                    label.Content = save.DateTime.ToString();
                    label.HorizontalAlignment = HorizontalAlignment.Right;
                    label.Margin = new Thickness(0, 0, 20, 0);
                    label.Foreground = Brushes.White;
                    FontFamily fontFamily = new FontFamily("monospace");
                    label.FontFamily = fontFamily;

                    panel.Children.Add(label);
                    panel.Children.Add(AddTask);
                    // These later sizes replace the 660 by 435 set above, so the panel ends up 750
                    // by 450.
                    panel.Width = 750;
                    panel.Height = 450;
                    // Finished tasks come back as a Grid holding a read-only TextBlock, the same
                    // shape TaskReady_Click builds.
                    foreach (SaveGrid grid in save.Grids)
                    {
                        Grid gridd = new Grid();
                        gridd.Height = 50;
                        gridd.Width = 750;
                        gridd.Margin = new Thickness(0, 10, 0, 0);
                        // The Grid colour is optional, but the TextBlock colour below is parsed
                        // with no null check.
                        if (grid.color != null) { gridd.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(grid.color)); }
                        TextBlock textBlock = new TextBlock();
                        textBlock.Text = grid.text;
                        textBlock.TextAlignment = TextAlignment.Center;
                        textBlock.Width = 600;
                        textBlock.Height = 50;
                        textBlock.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(grid.colorTxt));
                        textBlock.TextWrapping = TextWrapping.Wrap;
                        textBlock.FontFamily = new FontFamily("Comic Sans MS");
                        gridd.Children.Add(textBlock);
                        panel.Children.Add(gridd);
                    }
                    foreach (SaveTask task in save.Tasks)
                    {

                        // The task box keeps its saved name, so Txt_LostFocus, del_Click and
                        // TaskReady_Click can match it to its SaveTask record.
                        TextBox textBox = new TextBox();
                        textBox.Text = task.text;
                        textBox.Name = task.name;
                        textBox.Width = 600;
                        textBox.Height = 50;
                        textBox.Margin = new Thickness(5);
                        textBox.MaxLength = 220;
                        textBox.FontFamily = new FontFamily("Comic Sans MS");
                        textBox.Foreground = Brushes.LightGray;
                        textBox.TextWrapping = TextWrapping.Wrap;
                        textBox.HorizontalAlignment = HorizontalAlignment.Left;
                        textBox.GotFocus += TextBox_GotFocus;
                        textBox.LostFocus += Txt_LostFocus;
                        Button button = new Button();
                        button.Width = 20;
                        button.Height = 20;
                        button.FontSize = 14;
                        button.Margin = new Thickness(0, 0, 20, 0);
                        button.HorizontalAlignment = HorizontalAlignment.Right;
                        button.Click += del_Click;
                        button.Content = "X";
                        button.ToolTip = "удалить";
                        button.Background = new SolidColorBrush(ColorsStatic.color3);

                        Button ready = new Button();
                        ready.Width = 20;
                        ready.Height = 20;
                        ready.FontSize = 14;
                        ready.Margin = new Thickness(0, 0, 60, 0);
                        ready.HorizontalAlignment = HorizontalAlignment.Right;
                        ready.Background = new SolidColorBrush(ColorsStatic.color4);
                        ready.Content = "V";
                        ready.ToolTip = "сделано";
                        ready.Click += TaskReady_Click;
                        // Children are added as text box, done button, delete button.
                        // TaskReady_Click and del_Click read them by index 0 and 2, so this order
                        // must not change.
                        Grid grid = new Grid();
                        grid.Margin = new Thickness(5);
                        grid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(task.color));
                        grid.Children.Add(textBox);
                        grid.Children.Add(ready);
                        grid.Children.Add(button);
                        grid.Width = 600;
                        grid.Height = 50;
                        grid.Margin = new Thickness(10, 10, 0, 0);
                        panel.Children.Add(grid);
                    }
                    // The ScrollViewer takes the panel's saved name ("panel" + button name) and
                    // stays hidden until its button is clicked.
                    ScrollViewer scrollViewer = new ScrollViewer();
                    scrollViewer.CanContentScroll = true;
                    scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                    scrollViewer.Name = panel.Name;
                    scrollViewer.Content = panel;
                    scrollViewer.Visibility = Visibility.Hidden;
                    tasks.Children.Add(scrollViewer);
                    // Registered on tasks so that But_Click's tasks.FindName("panel" + button
                    // name) finds it.
                    tasks.RegisterName(panel.Name, scrollViewer);
                }
            }
            return true;
        }
        /// <summary>
        /// Загружает сохранённые настройки цвета
        /// </summary>
        /// <returns>Всегда true</returns>
        public bool LoadColors()
        {
            // Each setting holds a colour string written by Close_Window; an empty or malformed
            // value makes ConvertFromString throw.
            ColorsStatic.color1 = (Color)ColorConverter.ConvertFromString(Settings.Default.color1);
            ColorsStatic.color2 = (Color)ColorConverter.ConvertFromString(Settings.Default.color2);
            ColorsStatic.color3 = (Color)ColorConverter.ConvertFromString(Settings.Default.color3);
            ColorsStatic.color4 = (Color)ColorConverter.ConvertFromString(Settings.Default.color4);
            ColorsStatic.color5 = (Color)ColorConverter.ConvertFromString(Settings.Default.color5);
            ColorsStatic.color6 = (Color)ColorConverter.ConvertFromString(Settings.Default.color6);
            ColorsStatic.color7 = (Color)ColorConverter.ConvertFromString(Settings.Default.color7);
            ColorsStatic.color8 = (Color)ColorConverter.ConvertFromString(Settings.Default.color8);
            ColorsStatic.color9 = (Color)ColorConverter.ConvertFromString(Settings.Default.color9);

            // Applies colour1 to the folder column and naming dialog, colour2 to the top bar and
            // task area, and colour6 to the top bar buttons and Remover, the same roles
            // ChangeColor uses.
            Buttons.Background = new SolidColorBrush(ColorsStatic.color1);
            NameOfTasks.Background = new SolidColorBrush(ColorsStatic.color1);
            gridTop.Background = new SolidColorBrush(ColorsStatic.color2);
            tasks.Background = new SolidColorBrush(ColorsStatic.color2);
            foreach (var item in gridTop.Children)
            {
                if (item is Button)
                {
                    Button button = item as Button;
                    button.Background = new SolidColorBrush(ColorsStatic.color6);
                }
            }
            Remover.Background = new SolidColorBrush(ColorsStatic.color6);
            return true;
        }

        /// <summary>
        /// создает кнопку с панелькой
        /// </summary>
        /// <param name="sender"> добавление новой папки с заметками</param>
        private void AppendNew(object sender, RoutedEventArgs e)
        {
            // Shows the naming dialog. The button below gets today's date as its caption until
            // AcceptName sets the typed name.
            NameOfTasks.Visibility = Visibility.Visible;
            NameOfTasks.Focus();
            Button but = new Button();
            // For j = 3 the button is "b3", its panel and record "panelb3", and its add button
            // "Addb3".
            string name = "b" + j.ToString();
            nameFT = name;
            but.Name = name;
            but.Width = 200;
            but.Height = 50;
            but.Opacity = 40;
            but.HorizontalAlignment = HorizontalAlignment.Left;
            but.VerticalAlignment = VerticalAlignment.Top;
            // Date caption as year/month/day without zero padding, for example 2024/3/7.
            but.Content = (DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString());
            but.Background = new SolidColorBrush(ColorsStatic.color6);
            Buttons.RegisterName(name, but);
            but.Click += But_Click;
            Buttons.Children.Add(but);
            SaveButton button = new SaveButton();
            button.name = but.Name;
            button.text = but.Content.ToString();
            // The brush's ToString is a colour string that LoadButtons parses back.
            button.color = but.Background.ToString();
            ListOfButtons.Add(button);
            acceptBut.Background = new SolidColorBrush(ColorsStatic.color6);

            // Incremented only after the name is used, so each folder made in a run gets a new
            // number, and Close_Window saves the next one.
            j++;
            //создание рамки
            TextBox txtbox = new TextBox();
            txtbox.Text = "введите текст";
            txtbox.Width = 600;
            txtbox.Height = 50;
            txtbox.Margin = new Thickness(5);
            txtbox.MaxLength = 220;
            txtbox.FontFamily = new FontFamily("Comic Sans MS");
            txtbox.Foreground = Brushes.LightGray;
            txtbox.TextWrapping = TextWrapping.Wrap;
            txtbox.HorizontalAlignment = HorizontalAlignment.Left;
            txtbox.GotFocus += TextBox_GotFocus;
            txtbox.LostFocus += Txt_LostFocus;
            Button delation = new Button();
            delation.Width = 20;
            delation.Height = 20;
            delation.FontSize = 14;
            delation.Margin = new Thickness(0, 0, 20, 0);
            delation.HorizontalAlignment = HorizontalAlignment.Right;
            delation.Click += del_Click;
            delation.Content = "X";
            delation.ToolTip = "удалить";
            delation.Background = new SolidColorBrush(ColorsStatic.color3);

            Button ready = new Button();
            ready.Width = 20;
            ready.Height = 20;
            ready.FontSize = 14;
            ready.Margin = new Thickness(0, 0, 60, 0);
            ready.HorizontalAlignment = HorizontalAlignment.Right;
            ready.Background = new SolidColorBrush(ColorsStatic.color4);
            ready.Content = "V";
            ready.ToolTip = "сделано";
            ready.Click += TaskReady_Click;

            // Child order text box, done, delete is the order the handlers rely on by index.
            Grid grid = new Grid();
            grid.Margin = new Thickness(5);
            grid.Background = new SolidColorBrush(ColorsStatic.color5);
            grid.Children.Add(txtbox);
            grid.Children.Add(ready);
            grid.Children.Add(delation);
            grid.Width = 600;
            grid.Height = 50;
            grid.Margin = new Thickness(10, 10, 0, 0);


            StackPanel panel = new StackPanel();
            panel.Width = 660;
            panel.Height = 435;
            panel.HorizontalAlignment = HorizontalAlignment.Right;
            panel.Background = new SolidColorBrush(ColorsStatic.color2);

            Button AddTask = new Button();
            AddTask.Name = "Add" + name;
            AddTask.Width = 160;
            AddTask.Height = 20;
            AddTask.FontSize = 14;
            AddTask.Margin = new Thickness(100, 0, 0, 0);
            AddTask.Content = "добавить новую задачу";
            AddTask.Background = new SolidColorBrush(ColorsStatic.color7);
            AddTask.HorizontalAlignment = HorizontalAlignment.Left;
            AddTask.Click += AddToPan_Click;

            Label label = new Label();
            label.Content = DateTime.Now.ToString();
            label.HorizontalAlignment = HorizontalAlignment.Right;
            label.Margin = new Thickness(0, 0, 20, 0);
            label.Foreground = Brushes.White;
            FontFamily fontFamily = new FontFamily("monospace");

            label.FontFamily = fontFamily;
            panel.Children.Add(label);
            panel.Children.Add(AddTask);
            // The first task box comes after the label and the add button, so new tasks added by
            // AddToPan_Click stack below it.
            panel.Children.Add(grid);
            panel.Width = 750;
            panel.Height = 450;
            // The record's name equals the ScrollViewer name set below; that equality is the only
            // link handlers use between the controls and this record.
            SavePanel saves = new SavePanel();
            saves.name = "panel" + name;
            saves.color = panel.Background.ToString();
            saves.colorAddButton = AddTask.Background.ToString();
            saves.DateTime = DateTime.Now;
            saves.Grids = new List<SaveGrid>();
            saves.Tasks = new List<SaveTask>();
            // The first box gets the panel name with the counter appended and no "_", unlike boxes
            // from AddToPan_Click. It enters Tasks only when Txt_LostFocus runs for it.
            txtbox.Name = saves.name + saves.counter.ToString();
            saves.counter += 1;
            ListOfPanels.Add(saves);




            // Hidden until But_Click shows it; registered in tasks so FindName can reach it by
            // "panel" + button name.
            ScrollViewer scrollViewer = new ScrollViewer();
            scrollViewer.CanContentScroll = true;
            scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            scrollViewer.Name = "panel" + name;
            scrollViewer.Content = panel;
            scrollViewer.Visibility = Visibility.Hidden;
            tasks.Children.Add(scrollViewer);
            tasks.RegisterName("panel" + name, scrollViewer);
        }
        /// <summary>
        /// Отмечает задачу как выполненную и сохраняет её в список выполненных.
        /// </summary>
        private void TaskReady_Click(object sender, RoutedEventArgs e)
        {
            // sender is the "V" button inside a task Grid, so its parent is that Grid and the text
            // box is child 0 and the delete button child 2.
            Button button = (Button)sender;
            Grid grid = (Grid)button.Parent;
            TextBox textBox = (TextBox)grid.Children[0];
            string text = textBox.Text;
            Button deletion = (Button)grid.Children[2];
            // Empties the task Grid and reuses it as a finished entry, widened to 750 and coloured
            // with colour8.
            grid.Children.Remove(textBox);
            grid.Children.Remove(button);
            grid.Children.Remove(deletion);
            grid.Height = 50;
            grid.Width = 750;
            grid.Margin = new Thickness(0, 10, 0, 0);
            // The finished entry uses colour8 for its Grid and colour9 for the text, and both are
            // saved as strings in the SaveGrid.
            grid.Background = new SolidColorBrush(ColorsStatic.color8);
            TextBlock textBlock = new TextBlock();
            textBlock.Text = text;
            textBlock.TextAlignment = TextAlignment.Center;
            textBlock.Width = 600;
            textBlock.Height = 50;
            textBlock.Background = new SolidColorBrush(ColorsStatic.color9);
            textBlock.TextWrapping = TextWrapping.Wrap;
            textBlock.FontFamily = new FontFamily("Comic Sans MS");
            grid.Children.Add(textBlock);
            // The new SaveGrid is attached to the SavePanel whose name equals the ScrollViewer
            // name, and the task's SaveTask record is removed from it, so the task is saved once.
            StackPanel panel = (StackPanel)grid.Parent;
            ScrollViewer scrollViewer = (ScrollViewer)panel.Parent;
            // Only a record whose name equals the ScrollViewer name is changed; null entries are
            // skipped.
            foreach (SavePanel save in ListOfPanels)
            {
                if (save != null)
                {
                    if (save.name == scrollViewer.Name)
                    {
                        SaveGrid saveGrid = new SaveGrid();
                        saveGrid.text = textBlock.Text;
                        saveGrid.colorTxt = textBlock.Background.ToString();
                        saveGrid.color = grid.Background.ToString();
                        save.Grids.Add(saveGrid);
                        // Removing inside the loop is followed at once by break, so the
                        // enumeration is not continued after the list changes.
                        foreach (SaveTask save2 in save.Tasks)
                        {
                            if (save2.name == textBox.Name)
                            {
                                save.Tasks.Remove(save2);
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Добавление нового события
        /// </summary>
        public void AddToPan_Click(object sender, RoutedEventArgs e)
        {
            // Builds a new task row like the one AppendNew builds, with the same child order (text
            // box, done, delete) that the other handlers read by index.
            TextBox txtbox = new TextBox();
            txtbox.Text = "введите текст";
            txtbox.Width = 600;
            txtbox.Height = 50;
            txtbox.Margin = new Thickness(5);
            txtbox.MaxLength = 220;
            txtbox.FontFamily = new FontFamily("Comic Sans MS");
            txtbox.Foreground = Brushes.LightGray;
            txtbox.TextWrapping = TextWrapping.Wrap;
            txtbox.HorizontalAlignment = HorizontalAlignment.Left;
            txtbox.GotFocus += TextBox_GotFocus;
            txtbox.LostFocus += Txt_LostFocus;
            Button delation = new Button();
            delation.Width = 20;
            delation.Height = 20;
            delation.FontSize = 14;
            delation.Margin = new Thickness(0, 0, 20, 0);
            delation.HorizontalAlignment = HorizontalAlignment.Right;
            delation.Click += del_Click;
            delation.Content = "X";
            delation.ToolTip = "удалить";
            delation.Background = new SolidColorBrush(ColorsStatic.color3);

            Button ready = new Button();
            ready.Width = 20;
            ready.Height = 20;
            ready.FontSize = 14;
            ready.Margin = new Thickness(0, 0, 60, 0);
            ready.HorizontalAlignment = HorizontalAlignment.Right;
            ready.Background = new SolidColorBrush(ColorsStatic.color4);
            ready.Content = "V";
            ready.ToolTip = "сделано";
            ready.Click += TaskReady_Click;
            Grid grid = new Grid();
            grid.Margin = new Thickness(5);
            grid.Background = new SolidColorBrush(ColorsStatic.color5);
            grid.Children.Add(txtbox);
            grid.Children.Add(ready);
            grid.Children.Add(delation);
            grid.Width = 600;
            grid.Height = 50;
            grid.Margin = new Thickness(10, 10, 0, 0);
            // sender is the add button, whose parent is the folder's StackPanel inside its
            // ScrollViewer.
            Button button = (Button)sender;
            StackPanel panel1 = (StackPanel)button.Parent;
            ScrollViewer scrollViewer1 = (ScrollViewer)panel1.Parent;
            panel1.Children.Add(grid);
            // Takes the next free number from the matching SavePanel to name the box. For panel
            // "panelb3" with counter 2, the box becomes "panelb3_2". The "_" keeps names of
            // different folders apart in the window's name scope ("panelb1_11" and "panelb11_1").
            foreach (SavePanel save in ListOfPanels)
            {
                if (save.name == scrollViewer1.Name)
                {
                    txtbox.Name = scrollViewer1.Name + $"_{save.counter}";
                    save.counter += 1;
                }
            }

            // Registers the box name in the name scope reached from the panel; if two boxes got
            // the same name, RegisterName would throw.
            panel1.RegisterName(txtbox.Name, txtbox);
        }
        /// <param name="sender"> удаление события</param>
        public void del_Click(object sender, RoutedEventArgs e)
        {
            // Removes the task row from its panel, then removes the SaveTask whose name equals the
            // row's text box name. A box that never lost focus has no record, so nothing is
            // removed from the list.
            Button button = (Button)sender;
            Grid grid = (Grid)button.Parent;
            StackPanel panel = (StackPanel)grid.Parent;
            ScrollViewer scrollViewer = (ScrollViewer)panel.Parent;
            panel.Children.Remove(grid);
            // The Grid still holds its children after it leaves the panel, so the text box at
            // index 0 can be read here.
            TextBox txtbox = (TextBox)grid.Children[0];
            foreach (SavePanel save in ListOfPanels)
            {
                if (save.name == scrollViewer.Name)
                {
                    // break after Remove stops the loop before the changed list is enumerated
                    // again.
                    foreach (SaveTask save2 in save.Tasks)
                    {
                        if (save2.name == txtbox.Name)
                        {
                            save.Tasks.Remove(save2);
                            break;
                        }
                    }
                }
            }
        }
        /// <param name="sender"> при нажатии на кнопку откроются её заметки</param>
        private void But_Click(object sender, RoutedEventArgs e)
        {
            // A click while the naming dialog is open closes the dialog and resets the caption of
            // the new button (nameFT) to today's date as year/month/day without zero padding, for
            // example 2024/3/7.
            if (NameOfTasks.Visibility == Visibility.Visible)
            {
                NameOfTasks.Visibility = Visibility.Hidden;
                // Assumes the button named nameFT exists in Buttons' name scope; FindName returns
                // null otherwise.
                Button button = (Button)Buttons.FindName(nameFT);
                button.Content = (DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString());
            }
            // The panel to show is found by the naming rule "panel" + button name; every other
            // ScrollViewer in tasks is hidden, so only one folder is visible at a time.
            string panName = "panel" + ((Button)sender).Name;
            ScrollViewer panel = (ScrollViewer)tasks.FindName(panName);
            panel.Visibility = Visibility.Visible;
            foreach (var item in tasks.Children)
            {
                if (item is ScrollViewer && (item as ScrollViewer).Name != panName)
                {
                    (item as ScrollViewer).Visibility = Visibility.Hidden;
                }
            }
        }
        /// <param name="sender"> подтверждает ввод текста в название дата и заметок (по умолчанию дата, если ничего не было введено)</param>
        private void AcceptName(object sender, RoutedEventArgs e)
        {
            // An empty input keeps the date caption; any other text becomes both caption and
            // tooltip of the button named nameFT.
            string name1 = this.AcceptNameText.Text;
            foreach (var item in Buttons.Children)
            {
                if (item is Button)
                {
                    if ((item as Button).Name == nameFT)
                    {
                        newBut = (Button)item;
                        if (name1 == "")
                        {
                            newBut.Content = (DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString());
                        }
                        else
                        {
                            newBut.Content = name1;
                            newBut.ToolTip = name1;
                        }
                        // Copies the new caption into the matching SaveButton, so the name is
                        // written by Close_Window.
                        foreach (SaveButton save in ListOfButtons)
                        {
                            if (save != null && save.name == newBut.Name) { save.text = newBut.Content.ToString(); }
                        }
                    }
                }
            }
            // Makes every folder's StackPanel visible, whether or not its ScrollViewer is shown.
            foreach (var item in tasks.Children)
            {
                if (item is ScrollViewer)
                {
                    ScrollViewer scroll1 = (ScrollViewer)item;
                    StackPanel stack1 = (StackPanel)scroll1.Content;
                    stack1.Visibility = Visibility.Visible;
                }
            }
            // Clears the input so the next folder starts with an empty name field.
            AcceptNameText.Text = "";
            NameOfTasks.Visibility = Visibility.Hidden;
        }

        /// <param name="sender"> запуск меню с настройками цвета</param>
        private void OpenSettings(object sender, RoutedEventArgs e)
        {
            if (!Opened)
            {
                // The menu's Changed event drives ChangeColor, which reads the picked channels
                // from MyClass.
                MenuColor menu = new MenuColor();
                menu.Changed += ChangeColor;
                menu.Show();
                Opened = true;
            }
        }
        /// <summary>
        /// меняет цвет дизайна
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeColor(object sender, EventArgs e)
        {
            // Derives the theme from one picked colour. For R=200, G=100, B=20: colour1, 8 and 9
            // are (200,100,20); colour2 is (200,100,0), as 20-30 clamps to 0; colour3 is
            // (200,90,20); colour5 is (170,100,20); colour6 is (190,90,10).
            Color newColor = new Color();
            newColor = System.Windows.Media.Color.FromArgb(MyClass.A, MyClass.R, MyClass.G, MyClass.B);
            ColorsStatic.color1 = newColor;

            Color newColor2 = new Color();
            int r = MyClass.R;
            int g = MyClass.G;
            // Math.Max keeps every reduced channel at or above zero, so Convert.ToByte always gets
            // a value in 0..255.
            int b = Math.Max(0, MyClass.B - 30);
            byte red = Convert.ToByte(r);
            byte green = Convert.ToByte(g);
            byte blue = Convert.ToByte(b);
            newColor2 = System.Windows.Media.Color.FromArgb(MyClass.A, red, green, blue);
            ColorsStatic.color2 = newColor2;

            Color color3 = new Color();
            int r3 = MyClass.R;
            int g3 = Math.Max(0, MyClass.G - 10);
            int b3 = MyClass.B;
            byte red3 = Convert.ToByte(r3);
            byte green3 = Convert.ToByte(g3);
            byte blue3 = Convert.ToByte(b3);
            color3 = System.Windows.Media.Color.FromArgb(MyClass.A, red3, green3, blue3);
            ColorsStatic.color3 = color3;

            Color color8 = new Color();
            int r8 = MyClass.R;
            int g8 = MyClass.G;
            int b8 = MyClass.B;
            byte red8 = Convert.ToByte(r8);
            byte green8 = Convert.ToByte(g8);
            byte blue8 = Convert.ToByte(b8);
            color8 = System.Windows.Media.Color.FromArgb(MyClass.A, red8, green8, blue8);
            ColorsStatic.color8 = color8;

            Color newColor5 = new Color();
            int R = Math.Max(0, MyClass.R - 30);
            int G = MyClass.G;
            int B = MyClass.B;
            byte newRed = Convert.ToByte(R);
            byte newGreen = Convert.ToByte(G);
            byte newBlue = Convert.ToByte(B);
            newColor5 = System.Windows.Media.Color.FromArgb(MyClass.A, newRed, newGreen, newBlue);
            ColorsStatic.color5 = newColor5;

            Color newColor6 = new Color();
            int R6 = Math.Max(0, MyClass.R - 10);
            int G6 = Math.Max(0, MyClass.G - 10);
            int B6 = Math.Max(0, MyClass.B - 10);
            byte newRed6 = Convert.ToByte(R6);
            byte newGreen6 = Convert.ToByte(G6);
            byte newBlue6 = Convert.ToByte(B6);
            newColor6 = System.Windows.Media.Color.FromArgb(MyClass.A, newRed6, newGreen6, newBlue6);
            ColorsStatic.color6 = newColor6;

            Color color7 = new Color();
            // color7 and color4 are both built from the color6 channels computed above.
            color7 = System.Windows.Media.Color.FromArgb(MyClass.A, newRed6, newGreen6, newBlue6);
            ColorsStatic.color7 = color7;

            Color color4 = new Color();
            color4 = System.Windows.Media.Color.FromArgb(MyClass.A, newRed6, newGreen6, newBlue6);
            ColorsStatic.color4 = color4;

            Color color9 = new Color();
            int R9 = MyClass.R;
            int G9 = MyClass.G;
            int B9 = MyClass.B;
            byte newRed9 = Convert.ToByte(R9);
            byte newGreen9 = Convert.ToByte(G9);
            byte newBlue9 = Convert.ToByte(B9);
            color9 = System.Windows.Media.Color.FromArgb(MyClass.A, newRed9, newGreen9, newBlue9);
            ColorsStatic.color9 = color9;
            // Applies colour2 to the top bar and task area and colour6 to the top bar buttons,
            // Remover and every folder button.
            gridTop.Background = new SolidColorBrush(newColor2);
            tasks.Background = new SolidColorBrush(newColor2);

            foreach (var item in gridTop.Children)
            {
                if (item is Button)
                {
                    Button button = item as Button;
                    button.Background = new SolidColorBrush(newColor6);
                }
            }
            Remover.Background = new SolidColorBrush(newColor6);


            foreach (var item in Buttons.Children)
            {
                if (item is Button)
                {
                    Button button = item as Button;
                    button.Background = new SolidColorBrush(newColor6);


                }

            }
            // The saved records take the new colours too, so a reload shows them.
            foreach (SaveButton save in ListOfButtons)
            {
                if (save != null) { save.color = newColor6.ToString(); }
            }
            foreach (SavePanel save in ListOfPanels)
            {
                // Every open and finished task record gets colour5 as its Grid colour, matching
                // the Grids recoloured below. The SaveGrid text colour and the panel colours are
                // left as they were.
                foreach (SaveTask task in save.Tasks) { task.color = newColor5.ToString(); }
                foreach (SaveGrid grid in save.Grids) { grid.color = newColor5.ToString(); }
            }
            // colour1 goes to the folder column and the naming dialog; only the Background of
            // these controls changes.
            acceptBut.Background = new SolidColorBrush(newColor6);
            Buttons.Background = new SolidColorBrush(newColor);
            NameOfTasks.Background = new SolidColorBrush(newColor);
            foreach (var item in tasks.Children)
            {
                // tasks holds ScrollViewers, each with a folder's StackPanel as its content.
                if (item is ScrollViewer)
                {
                    // Every Grid directly in a folder panel, open or finished, gets colour5; the
                    // label and the add button are not Grids and keep their colours.
                    StackPanel stackPanel = (StackPanel)(item as ScrollViewer).Content;
                    foreach (var gridt in stackPanel.Children)
                    {
                        if (gridt is Grid)
                        {
                            Grid gridT = (Grid)gridt;

                            gridT.Background = new SolidColorBrush(newColor5);
                        }
                    }
                }
            }

        }
        /// <param name="sender">закрывает окно, сохраняет всё в файлы и настройки</param>
        private void Close_Window(object sender, RoutedEventArgs e)
        {
            // Same paths the constructor reads, so the next start loads what is written here.
            string But = FindFolder("buttons.xml");
            string Panel = FindFolder("panels.xml");

            // Default serializers write the roots "ArrayOfSaveButton" and "ArrayOfSavePanel", the
            // names LoadButtons and LoadPanels pass as XmlRootAttribute.
            XmlSerializer serializer = new XmlSerializer(typeof(List<SaveButton>));
            TextWriter writer = new StreamWriter(But);
            serializer.Serialize(writer, ListOfButtons);
            writer.Close();

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<SavePanel>));
            TextWriter textWriter = new StreamWriter(Panel);
            xmlSerializer.Serialize(textWriter, ListOfPanels);
            textWriter.Close();
            //сохранение настроек
            Settings.Default.color1 = ColorsStatic.color1.ToString();
            Settings.Default.color2 = ColorsStatic.color2.ToString();
            Settings.Default.color3 = ColorsStatic.color3.ToString();
            Settings.Default.color4 = ColorsStatic.color4.ToString();
            Settings.Default.color5 = ColorsStatic.color5.ToString();
            Settings.Default.color6 = ColorsStatic.color6.ToString();
            Settings.Default.color7 = ColorsStatic.color7.ToString();
            Settings.Default.color8 = ColorsStatic.color8.ToString();
            Settings.Default.color9 = ColorsStatic.color9.ToString();
            // Saving j lets the next start both load the files (j > 0) and continue numbering, so
            // new buttons do not reuse names from loaded ones.
            Settings.Default.counter = j;
            Settings.Default.Save();
            // Ends the application after the files and settings are written; nothing is saved if
            // an earlier write throws.
            Application.Current.Shutdown();
        }
        /// <param name="sender"> перемещение окна мышью</param>
        private void Window_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            // DragMove returns when the mouse button is released; afterwards the naming dialog is
            // hidden if it cannot take focus.
            this.DragMove();
            if (!NameOfTasks.Focus()) { NameOfTasks.Visibility = Visibility.Hidden; }
        }
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // Only the exact placeholder text is cleared, so text the user typed is kept when the
            // box is focused again.
            if (textBox.Text == "введите текст")
            {
                textBox.Text = "";
                textBox.Foreground = Brushes.Black;
            }
        }
        private void Txt_LostFocus(object sender, RoutedEventArgs e)
        {
            // Finds the folder record through Grid, StackPanel and ScrollViewer parents, then
            // updates the SaveTask named like the box, or adds one with the box's text and Grid
            // colour.
            TextBox txt = (TextBox)sender;
            Grid grid = (Grid)txt.Parent;
            StackPanel stackPanel = (StackPanel)grid.Parent;
            ScrollViewer scrollViewer = (ScrollViewer)stackPanel.Parent;
            foreach (SavePanel savePanel in ListOfPanels)
            {
                if (savePanel.name == scrollViewer.Name)
                {
                    // Both branches add a new record when no match exists; an empty Tasks list and
                    // a list without this name end the same way.
                    if (savePanel.Tasks.Count != 0)
                    {
                        SaveTask found = null;
                        foreach (SaveTask save in savePanel.Tasks)
                        {
                            if (save.name == txt.Name)
                            {
                                found = save;
                                break;
                            }
                        }
                        if (found != null)
                        {
                            found.text = txt.Text;
                        }
                        else
                        {
                            SaveTask task = new SaveTask();
                            task.name = txt.Name;
                            task.text = txt.Text;
                            task.color = grid.Background.ToString();
                            savePanel.Tasks.Add(task);
                        }
                    }
                    else
                    {
                        SaveTask task = new SaveTask();
                        task.name = txt.Name;
                        task.text = txt.Text;
                        task.color = grid.Background.ToString();
                        savePanel.Tasks.Add(task);
                    }
                }
            }
        }
        /// <summary>
        /// перемещение кнопки на другое место или удаление, если попала в урну
        /// </summary>
        private void Grid_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Runs after every left-button release in RemoveArea. If the button was not deleted,
            // it moves back from RemoveArea into Buttons at its old index with a top margin of 10.
            UIElement button = (UIElement)Buttons.FindName(NamebutForRemove);
            if (!ButDeleted)
            {
                if (button != null)
                {
                    RemoveArea.Children.Remove(button);
                    (button as FrameworkElement).Margin = new Thickness(0, 10, 0, 0);
                    Buttons.Children.Insert(index, button);
                }
            }
            // Clearing these ends the drag, so later mouse moves do nothing until the next press
            // on a button.
            NamebutForRemove = null;
            obj = null;
        }
        /// <summary>
        ///создает трансфер кнопки на панель перемещения, где концом считается попадание в корзину.
        /// </summary>
        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Any press starts a fresh drag state. Only presses whose source is a Button start a
            // drag; others leave obj null.
            ButDeleted = false;
            obj = e.Source as Button;
            pos = e.GetPosition(e.Source as Button);
            if (obj != null)
            {
                UIElement button = (UIElement)Buttons.FindName((obj as Button).Name);
                // Remembers the button's slot before it is removed, for reinsertion by
                // Grid_PreviewMouseLeftButtonUp.
                index = Buttons.Children.IndexOf(button);
            }

            if (obj != null)
            {
                NamebutForRemove = (obj as Button).Name;
                UIElement button = (UIElement)Buttons.FindName(NamebutForRemove);
                // Moves the button into RemoveArea so its Margin can place it freely while the
                // mouse moves.
                Buttons.Children.Remove(button);
                RemoveArea.Children.Add(button);


            }
        }
        private void Grid_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (obj != null)
            {
                // Places the button so the grab point follows the mouse. Grabbed at (30,10), with
                // the mouse at (250,120) in RemoveArea, the margin becomes (220,110).
                Point mouse = e.GetPosition(RemoveArea);
                mouse.Offset(-pos.X, -pos.Y);
                (obj as FrameworkElement).Margin = new Thickness(mouse.X, mouse.Y, 0, 0);
                Point a = e.GetPosition(Remover);
                // The pointer counts as over the bin when it is 10..150 across and 0..90 down from
                // Remover's top-left. Deletion happens at once during the move, not on release.
                if (a.X >= 10 && a.X <= 150 && a.Y >= 0 && a.Y <= 90)
                {
                    ButDeleted = true;
                    UIElement button = (Button)Buttons.FindName(NamebutForRemove);
                    RemoveArea.Children.Remove(button);
                    // Removes the folder's ScrollViewer, found by the "panel" + name rule, then
                    // its records; clearing obj stops any further moves.
                    tasks.Children.Remove((UIElement)this.FindName("panel" + NamebutForRemove));
                    ListsCleaner(NamebutForRemove);
                    NamebutForRemove = null;
                    obj = null;
                }
            }
        }
        /// <summary>
        /// этот метод очищает указанный лист по имени(указывается в пати)
        /// </summary>
        /// <param name="butRemove"> Имя кнопки, которая будет чиститься из листа.</param>
        private void ListsCleaner(string butRemove)
        {
            // Copies the non-null entries into new lists, then removes the matching ones from the
            // copies while looping over the originals, so no list is changed while it is
            // enumerated.
            List<SaveButton> newL = new List<SaveButton>();
            foreach (SaveButton save in ListOfButtons)
            {
                if (save != null)
                {
                    newL.Add(save);
                }
            }

            List<SavePanel> newP = new List<SavePanel>();
            foreach (SavePanel save in ListOfPanels)
            {
                if (save != null)
                {
                    newP.Add(save);
                }
            }

            foreach (SaveButton savebut in ListOfButtons)
            {
                // For butRemove "b2", the SaveButton "b2" and the SavePanel "panelb2" are dropped.
                if (savebut.name == butRemove)
                {
                    newL.Remove(savebut);
                }
            }
            foreach (SavePanel savepan in ListOfPanels)
            {
                if (savepan.name == "panel" + butRemove)
                {
                    newP.Remove(savepan);
                }
            }
            // The fields are replaced by the filtered copies, which Close_Window then writes.
            ListOfButtons = newL;
            ListOfPanels = newP;
        }
        /// <summary>
        /// Находит текущее имя файла(разделы или кнопки)
        /// </summary>
        /// <param name="file">файл из взятого файла для чтения</param>
        /// <returns>возвращает String значение названия файла</returns>
        public string FindFolder(string file)
        {
            // Returns the name with no extension in the program's folder. For "buttons.xml" it
            // returns "buttons" beside the exe, whatever the current directory is.
            string fileNameWithoutExt = System.IO.Path.GetFileNameWithoutExtension(file);
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileNameWithoutExt);
        }
    }
}
