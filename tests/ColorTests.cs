/*
 * Tests for `ColorSwap` and `ColorForm` on one shared drawing from `Drawing`. `Read` walks the
 * selection, groups included, and collects fill and outline colours into keyed entries with
 * counts. `Select` and `Replace` then act on chosen entries. Other tests check that a cancelled
 * read or a failing replace leaves the application's `Optimization` off and events on. The window
 * tests read the same counts from the list and a message label.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorleNia.Tests
{
    // The colour swap on the CorelDRAW stand-in: ColorSwap, and the --cores window over it.
    public class ColorTests
    {
        // A red square, a red-to-blue ellipse, a red square in a group with no outline, a red photo
        // inside an unfilled PowerClip frame; all selected.
        private static CorelDRAW.Application Drawing()
        {
            CorelDRAW.Layer layer;
            var app = Drawings.New(VGCore.cdrUnit.cdrMillimeter, out layer);
            CorelDRAW.Color red = app.Cmyk(0, 100, 100, 0), blue = app.CreateColor();
            blue.RGBAssign(0, 0, 255);
            CorelDRAW.Shape square = layer.CreateRectangle(0, 10, 10, 0);
            square.Fill.ApplyUniformFill(red);
            CorelDRAW.Shape ellipse = layer.CreateEllipse(20, 10, 30, 0);
            ellipse.Fill.ApplyFountainFill(red, blue);
            CorelDRAW.Shape inner = layer.CreateRectangle(40, 10, 50, 0);
            inner.Fill.ApplyUniformFill(red);
            inner.Outline.Width = 0;
            // A group holding a single shape, so `Read` has to step inside a group to reach the
            // red square.
            CorelDRAW.Shape group = app.CreateShapeRange().With(inner).Group();
            CorelDRAW.Shape frame = layer.CreateRectangle(60, 10, 70, 0);
            CorelDRAW.Shape photo = layer.CreateRectangle(58, 12, 72, -2);
            photo.Fill.ApplyUniformFill(red);
            // The red photo goes into the unfilled frame, so the PowerClip adds both a red fill
            // from inside and a no-fill entry from the frame.
            photo.AddToPowerClip(frame);
            app.Select(square, ellipse, group, frame);
            return app;
        }

        [Fact]
        public void ReadGroupsTheColoursSelectPicksTheirObjectsAndReplaceSwapsThem()
        {
            CorelDRAW.Application app = Drawing();
            int ticks = 0;
            // The callback gets a running count of objects visited, and returning true lets the
            // read go on. The final 6 is the four selected objects plus the square inside the
            // group and the photo inside the clip.
            ColorSwap.Scan scan = ColorSwap.Read(app, app.ActiveSelectionRange, n => { ticks = n; return true; });

            Assert.Equal(6, ticks);                                                 // the group and the clip contents count too
            ColorSwap.Entry red = scan.Fills.Single(e => e.Key == "CMYK(0,100,100,0)");
            // Red appears in 4 objects: the square, the grouped square and the photo as solids,
            // and the ellipse as 1 gradient.
            Assert.Equal(new[] { 4, 3, 1 }, new[] { red.Count, red.Solids, red.Gradients });
            ColorSwap.Entry blue = scan.Fills.Single(e => e.Key == "RGB(0,0,255)");
            // Blue exists only as the far end of the ellipse's gradient.
            Assert.Equal(new[] { 1, 0, 1 }, new[] { blue.Count, blue.Solids, blue.Gradients });
            ColorSwap.Entry noFill = scan.Fills.Single(e => e.Key == ColorSwap.NoFillKey);
            // The no-fill entry is listed but marked not replaceable. Passing it to `Replace`
            // below still yields exactly the four red objects.
            Assert.False(noFill.Replaceable);
            // Only the grouped square, whose outline width is 0, counts as having no outline.
            Assert.Equal(1, scan.Outlines.Single(e => e.Key == ColorSwap.NoOutlineKey).Count);
            Assert.Equal("Sem nome", red.Name);

            // Selecting by the blue entry picks just the ellipse.
            ColorSwap.Select(app, new[] { blue });
            Assert.Equal(1, app.ActiveSelectionRange.Count);
            Assert.Equal(VGCore.cdrShapeType.cdrEllipseShape, app.ActiveSelectionRange[1].Type);

            // The selection is widened back to every shape before the swap.
            app.SelectAll();
            ColorSwap.Result result = ColorSwap.Replace(app, new[] { red, noFill }, app.Cmyk(100, 0, 100, 0));
            Assert.Equal(4, result.Objects);
            Assert.Equal(0, result.Failed);
            // A fresh read shows the red key gone and all four objects under the new green CMYK
            // key.
            ColorSwap.Scan after = ColorSwap.Read(app, app.ActiveSelectionRange, n => true);
            Assert.DoesNotContain(after.Fills, e => e.Key == "CMYK(0,100,100,0)");
            Assert.Equal(4, after.Fills.Single(e => e.Key == "CMYK(100,0,100,0)").Count);
            Assert.Equal("Trocar Cores ELVILIX", app.ActiveDocument.CommandGroups.Single());
        }

        [Fact]
        public void ACancelledReadAndAReplaceWithNoDocumentPutTheApplicationBack()
        {
            CorelDRAW.Application app = Drawing();
            // The callback returns false once the count reaches 2, which makes `Read` throw
            // `OperationCanceledException`. `Optimization` is off again afterwards.
            Assert.Throws<System.OperationCanceledException>(() => ColorSwap.Read(app, app.ActiveSelectionRange, n => n < 2));
            Assert.False(app.Optimization);

            // An application with no document makes `Replace` throw. `Optimization` and
            // `EventsEnabled` must still be restored.
            app = new CorelDRAW.Application();
            Assert.ThrowsAny<System.Exception>(() => ColorSwap.Replace(app, new ColorSwap.Entry[0], app.CreateColor()));
            Assert.False(app.Optimization);
            Assert.True(app.EventsEnabled);
        }

        [Fact]
        public void TheWindowListsSelectsAndSwapsTheMarkedColour()
        {
            CorelDRAW.Application app = Drawing();
            using (var form = new ColorForm(app))
            {
                form.Show();
                Application.DoEvents();
                ListView list = Ui.All<ListView>(form).Single();
                // The status message is the Label inside a `Card` that sits below 300 px.
                Label message = Ui.All<Label>(form).Single(l => l.Parent is Card && l.Top > 300);
                // Three fill keys (red, blue, no fill) and two outline keys, matching the entries
                // from `Read`.
                Assert.Equal("3 cor(es) de preenchimento e 2 de contorno.", message.Text);
                ListViewItem red = list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "CMYK(0,100,100,0)");
                // The columns are name, key, count, solids and gradients, the same 4, 3, 1 that
                // `Read` gives for red.
                Assert.Equal(new[] { "Sem nome", "CMYK(0,100,100,0)", "4", "3", "1" }, red.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
                Assert.Equal("Preenchimento", red.Group.Header);

                red.Checked = true;
                Ui.Click(form, "Selecionar");
                Assert.Equal("4 objeto(s) selecionado(s) no CorelDRAW.", message.Text);

                app.SelectAll();
                // The colour dialog is confirmed with OK on its starting colour, black. After the
                // swap the list is rebuilt with the new colour checked.
                using (Ui.Answer(f => Ui.Click(f, "OK")))                           // the colour dialog, as it opens: black
                    Ui.Click(form, "Trocar Cor");
                Assert.Equal("Cor trocada em 4 objeto(s).", message.Text);
                ListViewItem black = list.CheckedItems.Cast<ListViewItem>().Single();
                Assert.Equal("RGB(0,0,0)", black.SubItems[1].Text);
                Assert.Equal("4", black.SubItems[2].Text);
            }
        }

        [Fact]
        public void TheWindowTellsOfNoDocumentAndOfAnEmptySelection()
        {
            var app = new CorelDRAW.Application();
            // The first pass has no document. `CreateDocument` runs before the second pass, which
            // then meets an empty selection.
            foreach (string expected in new[] { "Abra um documento antes de continuar.", "Selecione pelo menos um objeto." })
            {
                using (var form = new ColorForm(app))
                {
                    form.Show();
                    Application.DoEvents();
                    Assert.Equal(expected, Ui.All<Label>(form).Single(l => l.Parent is Card && l.Top > 300).Text);
                }
                app.CreateDocument();
            }
        }
    }
}
