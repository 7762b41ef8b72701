/*
 * Drives the main window with parts built in code, starting and stopping nesting runs and reading
 * results back from the preview control. Window empties the settings folder, saves the given
 * settings, then shows the form and loads the parts. LongRun and RunToEnd wait by pumping messages
 * until the preview text or the start button reflects the run's state. The last test reads a
 * result file directly and checks how its sheets are reordered.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DorleNia.Tests
{
    // The main window over pieces handed in, as --replay opens it, nesting with nest-engine.exe.
    public class ReplayTests
    {
        private static Part Square(double side, int qty)
        {
            // A closed outline: the first corner is repeated at the end, giving five points for a
            // square of the given side that starts at the origin.
            return new Part { Qty = qty, WidthMm = side, HeightMm = side, Rings = new List<List<double[]>> {
                new List<double[]> { new[] { 0.0, 0 }, new[] { side, 0 }, new[] { side, side }, new[] { 0.0, side }, new[] { 0.0, 0 } } } };
        }

        private static MainForm Window(Settings settings, List<Part> parts)
        {
            Ui.FreshSettings();
            // Order matters here: FreshSettings empties the folder, these settings are then
            // written into it, and only after that is the window created and shown.
            settings.Save();
            var form = new MainForm();
            form.Show();
            form.LoadParts(parts);
            return form;
        }

        private static Preview Preview(Form form) { return Ui.All<Preview>(form).Single(); }

        // A run that goes on until it is stopped: many pieces, several sheets, a minute's limit.
        private static MainForm LongRun()
        {
            // 90 squares of 45 and 40 squares of 25 on 300 by 200 sheets with a 60 second limit,
            // which is 130 pieces in all. That is the total the stop test checks.
            MainForm form = Window(new Settings { SheetW = 300, SheetH = 200, TimeLimitOn = true, TimeLimit = 60 },
                new List<Part> { Square(45, 90), Square(25, 40) });
            Ui.Click(form, "Iniciar");
            // Waits until the preview's live text starts with Encaixe, taking that as a sign the
            // run is under way.
            Ui.WaitFor(() => Preview(form).LiveInfo.StartsWith("Encaixe"));
            return form;
        }

        private static void RunToEnd(MainForm form)
        {
            Ui.Click(form, "Iniciar");
            // Pumps messages until the start button is enabled again, within WaitFor's default of
            // 60 seconds.
            Ui.WaitFor(() => Ui.Find<Button>(form, "Iniciar").Enabled);
        }

        [Fact]
        public void IniciarNestsThePiecesOntoSheetsAndReportsWhatDidNotFit()
        {
            using (MainForm form = Window(new Settings { SheetW = 300, SheetH = 200, TimeLimitOn = false },
                new List<Part> { Square(50, 30), Square(400, 1), Square(20, 5) }))
            {
                Assert.Equal("Peça 1", Ui.All<DataGridView>(form).Single().Rows[0].Cells[0].Value);   // the largest first
                RunToEnd(form);
                NestResult result = Preview(form).Result;
                Assert.Equal(new[] { 0 }, result.Unplaced.ToArray());                 // the 400 mm square is larger than the sheet
                // The squares of 50 and of 20 all fit: 30 plus 5 gives 35 placements, since only
                // the single oversized piece is left out.
                Assert.Equal(30 + 5, result.Sheets.Sum(s => s.Placements.Count));
                Assert.True(result.InBounds);
                // The smallest gap between pieces must be at least 1, with 1e-9 allowed for
                // floating-point rounding.
                Assert.True(result.MinGap >= 1 - 1e-9);
                Assert.StartsWith(result.Sheets.Count + " cartelas prontas. ATENÇÃO: 1 peça(s) não colocada(s).", Preview(form).Header);
                Assert.Contains("Cartelas " + result.Sheets.Count, Preview(form).Header);
                Assert.True(Ui.Find<Button>(form, "Aplicar").Enabled);
            }
        }

        [Fact]
        public void PararEndsALongRunAndKeepsWhatWasPlaced()
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            using (MainForm form = LongRun())
            {
                Ui.Click(form, "Parar");
                Ui.WaitFor(() => Ui.Find<Button>(form, "Iniciar").Enabled);
                // Stopping must take effect well inside the run's 60 second limit; the bound is 20
                // seconds, counted from before LongRun started.
                Assert.True(clock.Elapsed.TotalSeconds < 20);
                NestResult result = Preview(form).Result;
                Assert.True(result.Stopped);
                Assert.NotEmpty(result.Sheets);
                Assert.NotEmpty(result.Unplaced);
                // Each of the 130 pieces ends up either placed on a sheet or listed as unplaced,
                // so the two counts add up to 130.
                Assert.Equal(130, result.Sheets.Sum(s => s.Placements.Count) + result.Unplaced.Count);
            }
        }

        [Fact]
        public void ClosingTheWindowDuringARunLetsTheEngineEndWithoutIt()
        {
            MainForm form = LongRun();
            // The private run field is read by reflection to reach the engine run and hook its
            // Exited event before the window closes.
            var run = (EngineRun)typeof(MainForm).GetField("run", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            bool ended = false;
            run.Exited += (code, errors) => ended = true;   // runs after the window's own handler
            form.Close();
            Assert.True(form.IsDisposed);
            // The engine must report its exit within 20 seconds, even though the window it
            // reported to is already gone.
            Ui.WaitFor(() => ended, 20);
        }

        [Fact]
        public void AFailingEngineTellsItsReasonInTheStatus()
        {
            // A point at infinity: the engine cannot read the input written for it.
            Part broken = Square(10, 1);
            broken.Rings[0][2] = new[] { double.PositiveInfinity, 10 };
            // The second using answers any window the failure opens by closing it, so the run is
            // not held up by a dialog.
            using (MainForm form = Window(new Settings { TimeLimitOn = false }, new List<Part> { broken }))
            using (Ui.Answer(f => f.Close()))
            {
                RunToEnd(form);
                Assert.StartsWith("Erro: Entrada inválida: a peça 1 tem um ponto", Preview(form).Header);
                Assert.False(Ui.Find<Button>(form, "Aplicar").Enabled);
            }
        }

        [Fact]
        public void ReadPutsTheSheetThatReachesHighestFirst()
        {
            string path = Path.GetTempFileName();
            // Two sheets in file order, each with a single placement, at y 10 and y 80. Read is
            // expected to return them reversed, so the sheet at y 80 comes first along with its
            // density of 0.2.
            File.WriteAllText(path, "{\"stopped\":false,\"in_bounds\":true,\"min_gap\":null," +
                "\"parts\":[{\"outline\":[[-5,-5],[5,-5],[5,5],[-5,5]],\"center\":[5,5],\"area\":100}]," +
                "\"sheets\":[{\"density\":0.1,\"placements\":[{\"part\":0,\"rotation\":0,\"x\":10,\"y\":10}]}," +
                "{\"density\":0.2,\"placements\":[{\"part\":0,\"rotation\":90,\"x\":10,\"y\":80}]}],\"unplaced\":[0]}");
            NestResult result = NestResult.Read(path);
            Assert.Equal(new[] { 80.0, 10.0 }, result.Sheets.Select(s => s.Placements[0].Y).ToArray());
            Assert.Equal(0.2, result.Sheets[0].Density);
            // The JSON null for min_gap reads back as null, not as 0.
            Assert.Null(result.MinGap);
            Assert.Equal(new[] { 0 }, result.Unplaced.ToArray());
        }
    }
}
