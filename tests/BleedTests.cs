/*
 * Tests for `Bleed.Apply` and `BleedForm`, each on a drawing built in memory with `Drawings.New`.
 * Shapes are created and selected first, and only then is the bleed applied. The tests then check
 * the report, the progress calls, and how each bled object is rebuilt into a group on its layer.
 * The window test drives the same apply through its text box and buttons and reads the results
 * from its labels.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorleNia.Tests
{
    // The bleed on the CorelDRAW stand-in: Bleed.Apply, and the --sangria window over it.
    public class BleedTests
    {
        [Fact]
        public void FilledShapesGetAGrownCopyWithTheFillAndTheOriginalBecomesTheCutLine()
        {
            CorelDRAW.Layer layer;
            var app = Drawings.New(VGCore.cdrUnit.cdrMillimeter, out layer);
            CorelDRAW.Shape rect = layer.CreateRectangle(0, 40, 60, 0);
            rect.Fill.ApplyUniformFill(app.Cmyk(0, 100, 100, 0));
            rect.Outline.Width = 0;
            var curve = new CorelDRAW.Curve();
            CorelDRAW.SubPath path = curve.CreateSubPath(100, 0);
            path.AppendLineSegment(140, 0);
            path.AppendCurveSegment2(150, 20, 130, 40, 100, 30);
            path.Closed = true;
            CorelDRAW.Shape shape = layer.CreateCurve(curve);
            shape.Fill.ApplyUniformFill(app.Cmyk(100, 0, 0, 0));
            CorelDRAW.Shape empty = layer.CreateRectangle(200, 40, 260, 0);
            CorelDRAW.Shape inGroup = layer.CreateRectangle(300, 40, 320, 0);
            CorelDRAW.Shape group = app.CreateShapeRange().With(inGroup, layer.CreateRectangle(330, 40, 350, 0)).Group();
            app.Select(rect, shape, empty, group);
            var seen = new System.Collections.Generic.List<string>();

            // The progress callback fires once per selected object, rejected ones included. That
            // is why `seen` gets four calls while only two objects are done.
            Bleed.Report report = Bleed.Apply(app, 2.5, (object)Bleed.DefaultCutColor(app), (done, total) => seen.Add(done + "/" + total));

            // Only the filled rectangle and the closed curve are bled. The unfilled rectangle and
            // the group go into `Problems`, numbered by their 1-based place in the selection.
            Assert.Equal(2, report.Done);
            Assert.Equal(new[] { "Objeto 3: objeto sem preenchimento não tem o que ampliar.",
                                 "Objeto 4: grupos não são aceitos; desagrupe ou use um PowerClip." }, report.Problems.ToArray());
            Assert.Equal(new[] { "1/4", "2/4", "3/4", "4/4" }, seen.ToArray());
            // Each bled object becomes a group on the layer. The grown copy is its first shape and
            // the original is its second.
            CorelDRAW.Shape bled = layer.Shapes[1];
            Assert.Equal(VGCore.cdrShapeType.cdrGroupShape, bled.Type);
            CorelDRAW.Shape grown = bled.Shapes[1];
            Assert.Same(rect, bled.Shapes[2]);
            // A 60 × 40 mm rectangle grown by 2.5 mm on every side gives 60 + 5 = 65 and 40 + 5 =
            // 45.
            Assert.Equal(65, grown.SizeWidth, 3);
            Assert.Equal(45, grown.SizeHeight, 3);
            Assert.Equal(VGCore.cdrFillType.cdrUniformFill, grown.Fill.Type);
            Assert.Equal(100, grown.Fill.UniformColor.CMYKMagenta);
            // The original keeps its place but loses its fill and takes the cut colour with a
            // nonzero outline. That makes it the cut line over the grown copy.
            Assert.Equal(VGCore.cdrFillType.cdrNoFill, rect.Fill.Type);
            Assert.Equal("CutContour", (string)((dynamic)rect.Outline.Color).Name);
            Assert.True(rect.Outline.Width > 0);
            // Four shapes remain on the layer: the two bled groups, the untouched unfilled
            // rectangle and the untouched group.
            Assert.True(shape.Layer.Shapes.Count == 4);
            // The grown curve widens by 2 × 2.5 = 5 as well, checked to one decimal only because
            // its outline is curved.
            Assert.Equal(shape.SizeWidth + 5, layer.Shapes[2].Shapes[1].SizeWidth, 1);
            // The whole run lands in a single undo command group.
            Assert.Equal("Sangria ELVILIX", app.ActiveDocument.CommandGroups.Single());
        }

        /// <summary>
        /// With a PowerClip, the frame itself grows and turns into a curve. The frame grows from 80
        /// to 86 mm for a 3 mm bleed, while the clipped photo keeps its coordinates.
        /// </summary>
        [Fact]
        public void APowerClipGrowsItsContainerAndKeepsItsContentsInPlace()
        {
            CorelDRAW.Layer layer;
            var app = Drawings.New(VGCore.cdrUnit.cdrMillimeter, out layer);
            CorelDRAW.Shape frame = layer.CreateRectangle(0, 50, 80, 0);
            CorelDRAW.Shape photo = layer.CreateRectangle(-10, 60, 90, -10);
            photo.Fill.ApplyUniformFill(app.Cmyk(0, 0, 100, 0));
            photo.AddToPowerClip(frame);
            app.Select(frame);

            Bleed.Report report = Bleed.Apply(app, 3, (object)Bleed.DefaultCutColor(app), (done, total) => { });

            Assert.Equal(1, report.Done);
            Assert.Empty(report.Problems);
            Assert.Equal(1, layer.Shapes.Count);
            CorelDRAW.Shape bled = layer.Shapes[1];
            Assert.Same(frame, bled.Shapes[1]);
            Assert.Equal(86, frame.SizeWidth, 3);
            Assert.Equal(VGCore.cdrShapeType.cdrCurveShape, frame.Type);
            Assert.Equal(-10, photo.LeftX, 6);
            Assert.Equal(60, photo.TopY, 6);
            // The cut line is a separate, named second shape in the group. It keeps the frame's
            // original 80 mm width.
            CorelDRAW.Shape cutLine = bled.Shapes[2];
            Assert.Equal("Linha de Corte", cutLine.Name);
            Assert.Equal(80, cutLine.SizeWidth, 6);
            Assert.Equal("CutContour", cutLine.Outline.Color.get_Name(false));
        }

        /// <summary>
        /// The message label is found by its top of 94 and the cut-colour label by its left of 156,
        /// since neither has a fixed text.
        /// </summary>
        [Fact]
        public void TheSangriaWindowTakesACommaRefusesZeroAndTellsOfAnEmptySelection()
        {
            CorelDRAW.Layer layer;
            var app = Drawings.New(VGCore.cdrUnit.cdrMillimeter, out layer);
            CorelDRAW.Shape rect = layer.CreateRectangle(0, 40, 60, 0);
            rect.Fill.ApplyUniformFill(app.Cmyk(0, 0, 0, 100));
            using (var form = new BleedForm(app))
            {
                form.Show();
                TextBox bleed = Ui.All<TextBox>(form).Single();
                Label message = Ui.All<Label>(form).Single(l => l.Top == 94);
                Assert.Equal("CutContour", Ui.All<Label>(form).Single(l => l.Left == 156).Text);

                // A bleed of 0 is refused with the range message.
                bleed.Text = "0";
                Ui.Click(form, "Aplicar");
                Assert.Equal("Informe uma sangria entre 0 e 100 mm.", message.Text);

                // "2,5" is accepted as 2.5. With nothing selected, the apply stops at the
                // empty-selection message.
                bleed.Text = "2,5";
                Ui.Click(form, "Aplicar");
                Assert.Equal("Selecione pelo menos um objeto.", message.Text);

                app.Select(rect);
                string summary = null;
                // `Ui.Answer` catches the summary window that opens on success, records its title
                // and closes it, so the click returns.
                using (Ui.Answer(f => { summary = f.Text; f.Close(); }))
                    Ui.Click(form, "Aplicar");
                Assert.Equal("ELVILIX App - Sangria", summary);
                Assert.Equal("", message.Text);
                Assert.Equal(65, layer.Shapes[1].Shapes[1].SizeWidth, 3);
                // After a successful apply, Enter is bound to the close button.
                Assert.Same(Ui.Find<Button>(form, "Fechar"), form.AcceptButton);
            }
        }
    }
}
