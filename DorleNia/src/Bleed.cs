/*
 * Scales millimetre settings into document units, snapshots the active selection, and runs each
 * shape through BleedShape inside one command group, so the whole pass undoes as one step.
 * Per-shape failures, whether returned as text or thrown, become numbered Report entries instead
 * of stopping the loop.
 */
using System;
using System.Collections.Generic;

namespace DorleNia
{
    static partial class Bleed
    {
        const int Curve = 3;
        const int NoFill = 0;
        const int ShapeGroup = 7;
        const int ContoursExpected = 2;
        const double HairlineMm = 0.1;
        const double CheckToleranceMm = 0.001;
        const double MiterLimit = 15.0;
        const string CutContourPalette = "13ed2790-c966-11de-8a39-0800200c9a66";

        /// <summary>Creates the cut-contour spot colour from its palette. Falls back to plain
        /// CMYK magenta when the palette colour can't be assigned.</summary>
        public static dynamic DefaultCutColor(dynamic app)
        {
            dynamic color = app.CreateColor();
            try
            {
                color.SpotAssign(CutContourPalette, 1);
            }
            catch (Exception)
            {
                // Reached only when the palette spot assignment throws, so the caller always gets
                // a usable colour.
                color.CMYKAssign(0, 100, 0, 0);
            }
            return color;
        }

        /// <summary>
        /// Bleeds every shape in the active selection by <paramref name="bleedMm"/> millimetres,
        /// using <paramref name="cutColor"/> for the cut line. The whole job is wrapped in
        /// BeginCommandGroup/EndCommandGroup so a single Edit > Undo reverts it;
        /// <paramref name="progress"/> reports (done, total).
        /// </summary>
        public static Report Apply(dynamic app, double bleedMm, dynamic cutColor, Action<int, int> progress)
        {
            Report report = new Report();
            dynamic doc = app.ActiveDocument;
            dynamic unit = doc.Unit;
            // The factor is one millimetre in document units, so every millimetre value is scaled
            // by it: a 2 mm bleed with factor 2.5 becomes 5.
            double factor = (double)app.ConvertUnits(1.0, 3, unit);
            double bleed = bleedMm * factor;
            double check = CheckToleranceMm * factor;
            double hairline = HairlineMm * factor;

            // Copies the selection before anything is changed; the range is indexed from 1, hence
            // i runs 1..count.
            List<dynamic> shapes = new List<dynamic>();
            dynamic range = app.ActiveSelectionRange;
            int count = (int)range.Count;
            for (int i = 1; i <= count; i++)
            {
                shapes.Add(range[i]);
            }

            doc.BeginCommandGroup("Sangria ELVILIX");
            app.Optimization = true;
            app.EventsEnabled = false;
            try
            {
                // With an empty selection the loop never runs, progress is never called and the
                // report stays empty.
                for (int done = 0; done < count; done++)
                {
                    // Progress is reported before each shape, so the final call is (count, count).
                    progress(done + 1, count);
                    try
                    {
                        // A null result means success; any text is the shape's problem.
                        string problem = BleedShape(app, shapes[done], bleed, check, hairline, cutColor);
                        if (problem == null)
                        {
                            report.Done++;
                        }
                        else
                        {
                            report.Problems.Add("Objeto " + (done + 1) + ": " + problem);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catching here lets one failing shape be recorded without aborting the
                        // rest.
                        report.Problems.Add("Objeto " + (done + 1) + ": " + ex.Message);
                    }
                }
            }
            finally
            {
                // Runs even if progress throws, so the command group is always closed and
                // optimisation and events restored.
                doc.EndCommandGroup();
                app.Optimization = false;
                app.EventsEnabled = true;
                app.ActiveWindow.Refresh();
                app.Refresh();
            }
            return report;
        }
    }
}
