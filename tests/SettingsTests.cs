/*
 * Checks what the main window keeps between windows and in named presets, each test starting from
 * an empty settings folder. The first test changes the width, a checkbox and the parts list's
 * visibility in one window, then reads them back in a second window. The second test drives the
 * preset name box and its buttons while a timer answers Yes to each confirmation. The last test
 * shows that failed writes leave an unreadable presets file untouched.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorleNia.Tests
{
    // What the main window keeps: the session from one window to the next, and named presets.
    public class SettingsTests
    {
        /// <summary>
        /// The sheet width box is taken to be the first IntBox in control order; adding another
        /// IntBox before it would change which box the tests set.
        /// </summary>
        private static IntBox Width(Form form) { return Ui.All<IntBox>(form).First(); }

        [Fact]
        public void TheSessionIsKeptFromOneWindowToTheNext()
        {
            Ui.FreshSettings();
            using (var form = new MainForm())
            {
                form.Show();
                Width(form).Value = 700;
                Ui.Find<CheckBox>(form, "Agrupar resultado").Checked = true;
                Ui.Click(form, "›");   // hides the parts list
                form.Close();
            }
            using (var form = new MainForm())
            {
                form.Show();
                Assert.Equal(700, Width(form).Value);
                Assert.True(Ui.Find<CheckBox>(form, "Agrupar resultado").Checked);
                Assert.False(Ui.All<DataGridView>(form).Single().Visible);
                Assert.True(Ui.Find<Button>(form, "‹").Visible);
            }
        }

        [Fact]
        public void PresetsAreSavedReplacedAndDeletedButPadraoStays()
        {
            Ui.FreshSettings();
            using (var form = new MainForm())
            {
                form.Show();
                // The timer stays on for the whole test and clicks Yes in each new window, such as
                // the question asked before a preset is replaced; it is disposed at the end.
                Timer answers = Ui.Answer(f => Ui.Click(f, "Yes"));
                var preview = Ui.All<Preview>(form).Single();
                // The preset name box is the only combo box whose text can be typed.
                ComboBox name = Ui.All<ComboBox>(form).Single(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = "padrão";
                Ui.Click(form, "Salvar");
                // The name padrão, typed in lower case, is still refused, so the fixed preset is
                // matched without regard to case.
                Assert.StartsWith("A predefinição Padrão é fixa.", preview.Header);

                name.Text = "Chapa A";
                Width(form).Value = 600;
                Ui.Click(form, "Salvar");
                Assert.StartsWith("Predefinição salva: Chapa A", preview.Header);
                Width(form).Value = 650;
                Ui.Click(form, "Salvar");   // asks before replacing
                Assert.StartsWith("Predefinição atualizada: Chapa A", preview.Header);
                Assert.Equal(650, Presets.Load()["Chapa A"].SheetW);
                // A saved preset keeps no window state: its Window stays null.
                Assert.Null(Presets.Load()["Chapa A"].Window);
                // Padrão is listed before the saved preset.
                Assert.Equal(new[] { "Padrão", "Chapa A" }, name.Items.Cast<string>().ToArray());

                Ui.Click(form, "Excluir");
                Assert.StartsWith("Predefinição excluída: Chapa A", preview.Header);
                // Once Chapa A is deleted, Load returns nothing, because Padrão is not among the
                // loaded presets.
                Assert.Empty(Presets.Load());
                Assert.False(Ui.Find<Button>(form, "Excluir").Enabled);
                answers.Dispose();
            }
        }

        [Fact]
        public void APresetsFileThatCannotBeReadIsNotWrittenOver()
        {
            Ui.FreshSettings();
            string path = Path.Combine(Settings.Folder, "presets.json");
            string kept = "{\"Chapa A\":{\"SheetW\":600},\"Chapa B\":{\"SheetW\":\"seiscentos\"}}";
            File.WriteAllText(path, kept);
            // One value cannot be read as a number, so Load returns an empty set rather than just
            // the readable Chapa A.
            Assert.Empty(Presets.Load());
            Assert.ThrowsAny<System.Exception>(() => Presets.Save("Chapa C", new Settings()));
            Assert.ThrowsAny<System.Exception>(() => Presets.Delete("Chapa A"));
            // Both failed writes leave the file exactly as it was written.
            Assert.Equal(kept, File.ReadAllText(path));
        }
    }
}
