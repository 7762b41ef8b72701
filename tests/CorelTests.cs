/*
 * Tests for `Corel`: reading the selection into `Part` lists in millimetres, laying nested sheets
 * back into the drawing, and exporting the selection as a PNG. The `Nest` helper runs the engine
 * through `EngineRun` between reading and applying and waits for it to exit. `Apply` has to be
 * given the same parts list that was read and nested.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace DorleNia.Tests
{
    // Reading the selection, laying the sheets back into the drawing and the PNG export, with the
    // CorelDRAW stand-in handed in as Corel.App.
    public class CorelTests
    {
        [Fact]
        public void ReadSelectionGivesSizesCentresAndRingsInMillimetres()
        {
            CorelDRAW.Layer layer;
            var app = Drawings.New(VGCore.cdrUnit.cdrInch, out layer);
            // In inches, a 2 × 1 in rectangle becomes 50.8 × 25.4 mm. Its centre at (2, 2.5) in
            // becomes (50.8, 63.5) mm.
            CorelDRAW.Shape rect = layer.CreateRectangle(1, 3, 3, 2);                 // 2 × 1 in
            CorelDRAW.Shape ring = layer.CreateEllipse(4, 2, 6, 0);                  // a circle of 2 in
            CorelDRAW.Shape hole = layer.CreateRectangle(4.5, 1.5, 5.5, 0.5);
            CorelDRAW.Shape group = app.CreateShapeRange().With(ring, hole).Group();
            app.Select(rect, group);

            List<Part> parts = new Corel { App = app }.ReadSelection();

            Assert.Equal(2, parts.Count);
            Assert.Equal(50.8, parts[0].WidthMm, 6);
            Assert.Equal(25.4, parts[0].HeightMm, 6);
            Assert.Equal(50.8, parts[0].BoxCenterX, 6);
            Assert.Equal(63.5, parts[0].BoxCenterY, 6);
            // The ring starts at the corner (1, 2) in, that is (25.4, 50.8) mm.
            Assert.Equal(new[] { 25.4, 50.8 }, parts[0].Rings.Single()[0]);
            Assert.Equal(5, parts[0].Rings.Single().Count);                          // closed: the first point again
            Assert.Same(rect, parts[0].Shape);
            // `ShapeStarts` gives the index in `Rings` where each member of the group begins: the
            // circle at 0 and the hole at 1.
            Assert.Equal(new List<int> { 0, 1 }, parts[1].ShapeStarts);               // one start per shape of the group
            Assert.Equal(2, parts[1].Rings.Count);
            Assert.True(parts[1].Rings[0].Count > 8);                                 // the curves are flattened
            // Every flattened point lies 25.4 mm (1 in) from the circle's centre at (5, 1) in =
            // (127, 25.4) mm, checked to whole millimetres.
            Assert.All(parts[1].Rings[0], p => Assert.Equal(25.4, System.Math.Sqrt((p[0] - 127) * (p[0] - 127) + (p[1] - 25.4) * (p[1] - 25.4)), 0));
            Assert.Contains("caixa: GetBoundingBox x=25.4 y=50.8", Corel.BoxCheck);
        }

        [Fact]
        public void ApplyLaysTheNestedSheetsBelowTheSelectionWithFrameGroupAndCutLines()
        {
            CorelDRAW.Layer layer;
            var app = Drawings.New(VGCore.cdrUnit.cdrMillimeter, out layer);
            CorelDRAW.Shape print = layer.CreateRectangle(0, 40, 60, 0);
            // A slightly larger rectangle with the cut colour on its outline, grouped with the
            // print. This gives the piece a cut line for `Apply` to copy.
            CorelDRAW.Shape cut = layer.CreateRectangle(-1, 41, 61, -1);
            cut.Outline.Color.CopyAssign(Bleed.DefaultCutColor(app));
            CorelDRAW.Shape piece = app.CreateShapeRange().With(print, cut).Group();
            CorelDRAW.Shape plain = layer.CreateEllipse(100, 30, 130, 0);
            app.Select(piece, plain);
            var corel = new Corel { App = app };
            List<Part> parts = corel.ReadSelection();
            // A quantity of 3 makes the engine place three copies of the piece.
            parts[0].Qty = 3;

            var settings = new Settings { SheetW = 200, SheetH = 100, Gap = 2, Margin = 5, TimeLimitOn = false };
            NestResult result = Nest(parts, settings);
            int before = layer.Shapes.Count;
            // `moved` counts one cut line per placed copy of the piece that has one, hence 3.
            int moved = corel.Apply(parts, result, settings.SheetW, settings.Margin, true, true, true);

            Assert.Equal(3, moved);                                                  // one cut line per copy of the piece
            var groups = Enumerable.Range(1, layer.Shapes.Count).Select(i => layer.Shapes[i]).Skip(before).ToList();
            // Each sheet gets two groups, print first and cut second.
            Assert.Equal(result.Sheets.Count * 2, groups.Count);
            Assert.Equal("Cartela 1 print", groups[0].Name);
            Assert.Equal("Cartela 1 cut", groups[1].Name);
            Assert.All(groups, g => Assert.True(g.TopY < 0 - 150 + 1e-6));          // below the selection
            // The sheet frame is the last shape of the print group. It is as wide as the 200 mm
            // sheet and outlined in magenta.
            CorelDRAW.Shape frame = groups[0].Shapes[groups[0].Shapes.Count];
            Assert.Equal(200, frame.SizeWidth, 6);
            Assert.Equal(100, frame.Outline.Color.CMYKMagenta);
            Assert.True(groups[1].TopY < groups[0].BottomY);                         // the cut copy lies under the print
            Assert.Equal(200, groups[1].SizeWidth, 6);
            Assert.Equal("Nesting ELVILIX", app.ActiveDocument.CommandGroups.Single());
            Assert.Equal(60, print.SizeWidth, 6);                                    // the originals stay
        }

        /// <summary>
        /// Starts the engine on the parts and waits up to 60 s for `Exited`. It requires exit code
        /// 0 before reading the result file.
        /// </summary>
        internal static NestResult Nest(List<Part> parts, Settings settings)
        {
            var run = new EngineRun();
            var done = new System.Threading.ManualResetEvent(false);
            int code = -1;
            run.Exited += (c, errors) => { code = c; done.Set(); };
            run.Start(parts, settings);
            Assert.True(done.WaitOne(60000));
            Assert.Equal(0, code);
            return NestResult.Read(run.OutputPath);
        }

        [Fact]
        public void ExportPngDrawsTheSelection()
        {
            CorelDRAW.Layer layer;
            var app = Drawings.New(VGCore.cdrUnit.cdrMillimeter, out layer);
            CorelDRAW.Shape red = layer.CreateRectangle(0, 50, 100, 0);
            CorelDRAW.Color color = app.CreateColor();
            color.RGBAssign(255, 0, 0);
            red.Fill.ApplyUniformFill(color);
            layer.CreateRectangle(500, 50, 600, 0);                                  // not selected: outside the picture
            app.Select(red);
            // A 100 × 50 mm rectangle exported 400 px wide gives 200 px high. The unselected
            // rectangle at 500 mm stays out; otherwise the picture would span 600 mm and the
            // centre pixel could miss the red.
            string path = Path.Combine(Path.GetTempPath(), "dorlenia-test.png");

            new Corel { App = app }.ExportPng(path, 400);

            using (var png = new Bitmap(path))
            {
                Assert.Equal(400, png.Width);
                Assert.Equal(200, png.Height);
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), png.GetPixel(200, 100).ToArgb());
            }
        }
    }
}
