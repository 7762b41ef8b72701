/*
 * Shows the shortcuts dialog both directly and through InCorel.Open, reading its contents from a
 * window answerer before closing it with Fechar.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorleNia.Tests
{
    public class ShortcutsTests
    {
        [Fact]
        public void ListsTheThreeShortcutsAndTheVersionAndFecharCloses()
        {
            string[] keys = null;
            string labels = null;
            DialogResult result;
            using (var form = new ShortcutsForm(IntPtr.Zero))
            using (Ui.Answer(f => { keys = Ui.All<TextBox>(f).Select(t => t.Text).ToArray(); labels = Ui.Labels(f); Ui.Click(f, "Fechar"); }))
                result = form.ShowDialog();
            // Closing with Fechar makes ShowDialog return Cancel.
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(new[] { "Ctrl+Alt+C", "Ctrl+Alt+B", "Ctrl+Alt+T" }, keys);
            Assert.Contains("Cartelas\nSangria\nTrocar Cores", labels);
            Assert.Contains("Versão 0.9.72", labels);
        }

        [Fact]
        public void AtalhosFromInsideCorelShowsTheDialogAndCoresNeedsTheLicence()
        {
            Ui.FreshSettings();
            var app = new CorelDRAW.Application();
            app.CreateDocument();
            // The application object's IUnknown pointer is formatted as lower-case hex and sent
            // after the bar, in the form Open reads.
            string pointer = System.Runtime.InteropServices.Marshal.GetIUnknownForObject(app).ToInt64().ToString("x");
            string shown = null;
            int result;
            using (Ui.Answer(f => { shown = f.Text; Ui.Click(f, "Fechar"); }))
                result = InCorel.Open("atalhos|" + pointer);
            Assert.Equal(1, result);
            Assert.Equal("ELVILIX App - Atalhos", shown);
            // With no licence in the fresh settings folder, the cores command returns 0, and so
            // does atalhos when its pointer is not valid hex.
            Assert.Equal(0, InCorel.Open("cores|" + pointer));
            Assert.Equal(0, InCorel.Open("atalhos|não-é-hex"));
        }
    }
}
