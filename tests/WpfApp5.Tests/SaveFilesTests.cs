/*
 * Checks that folder buttons and panels, together with their completed and open tasks, come back
 * unchanged after an XML save and reload. The helper serializes a list under XmlSerializer's
 * default root, then reads it back with an explicitly named root, so each load succeeds only when
 * the given name matches the default name for that list type. Each check compares the fields as a
 * tuple after the round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using WpfApp5;
using Xunit;

namespace WpfApp5.Tests
{
    public class SaveFilesTests
    {
        // Writes as Close_Window does (default root) and reads as LoadButtons/LoadPanels do (explicit root).
        private static List<T> WriteAndRead<T>(List<T> list, string root)
        {
            string file = Path.GetTempFileName();
            try
            {
                TextWriter writer = new StreamWriter(file);
                new XmlSerializer(typeof(List<T>)).Serialize(writer, list);
                // Closing flushes the buffered XML before the same file is reopened for reading;
                // otherwise the reader could see a truncated document.
                writer.Close();
                using (StreamReader rd = new StreamReader(file))
                {
                    // The default root for List<SaveButton> is ArrayOfSaveButton; any other name
                    // makes Deserialize throw InvalidOperationException.
                    return (List<T>)new XmlSerializer(typeof(List<T>), new XmlRootAttribute(root)).Deserialize(rd);
                }
            }
            finally
            {
                // Runs even when deserialization throws, so no temp file is left behind.
                File.Delete(file);
            }
        }

        [Fact]
        public void SavedFoldersAndTasksComeBackOnNextStart()
        {
            DateTime date = new DateTime(2026, 12, 13, 10, 30, 0);
            List<SaveButton> buttons = new List<SaveButton> { new SaveButton { name = "b0", text = "покупки", color = "#FF3C648C" } };
            List<SavePanel> panels = new List<SavePanel>
            {
                new SavePanel
                {
                    name = "panelb0", color = "#FF466E78", colorAddButton = "#FF3C648C", DateTime = date, counter = 2,
                    Grids = new List<SaveGrid> { new SaveGrid { text = "хлеб", colorTxt = "#FF466E96", color = "#FF3C648C" } },
                    Tasks = new List<SaveTask> { new SaveTask { name = "panelb01", text = "молоко", color = "#FF286E96" } }
                }
            };

            SaveButton button = Assert.Single(WriteAndRead(buttons, "ArrayOfSaveButton"));
            Assert.Equal(("b0", "покупки", "#FF3C648C"), (button.name, button.text, button.color));

            SavePanel panel = Assert.Single(WriteAndRead(panels, "ArrayOfSavePanel"));
            Assert.Equal(("panelb0", "#FF466E78", "#FF3C648C", date, 2), (panel.name, panel.color, panel.colorAddButton, panel.DateTime, panel.counter));
            SaveGrid grid = Assert.Single(panel.Grids);
            Assert.Equal(("хлеб", "#FF466E96", "#FF3C648C"), (grid.text, grid.colorTxt, grid.color));
            SaveTask task = Assert.Single(panel.Tasks);
            Assert.Equal(("panelb01", "молоко", "#FF286E96"), (task.name, task.text, task.color));
        }
    }
}
