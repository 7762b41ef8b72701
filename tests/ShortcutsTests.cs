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
            using (var form = new ShortcutsForm(IntPtr.Zero))
            {
                form.Show();
                Assert.Equal(new[] { "Ctrl+Alt+C", "Ctrl+Alt+B", "Ctrl+Alt+T" }, Ui.All<TextBox>(form).Select(t => t.Text).ToArray());
                Assert.Contains("Cartelas\nSangria\nTrocar Cores", Ui.Labels(form));
                Assert.Contains("Versão 0.9.72", Ui.Labels(form));
                Button close = Ui.Find<Button>(form, "Fechar");
                Assert.Same(close, form.CancelButton);
                Assert.Same(close, form.AcceptButton);
                Assert.Equal(DialogResult.Cancel, close.DialogResult);
            }
        }

        [Fact]
        public void AtalhosFromInsideCorelShowsTheDialogAndCoresNeedsTheLicence()
        {
            Ui.FreshSettings();
            var app = new CorelDRAW.Application();
            app.CreateDocument();
            string pointer = System.Runtime.InteropServices.Marshal.GetIUnknownForObject(app).ToInt64().ToString("x");
            string shown = null;
            int result;
            using (Ui.Answer(f => { shown = f.Text; Ui.Click(f, "Fechar"); }))
                result = InCorel.Open("atalhos|" + pointer);
            Assert.Equal(1, result);
            Assert.Equal("ELVILIX App - Atalhos", shown);
            Assert.Equal(0, InCorel.Open("cores|" + pointer));
            Assert.Equal(0, InCorel.Open("atalhos|não-é-hex"));
        }
    }
}
