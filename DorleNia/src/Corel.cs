/*
 * Connects to the running CorelDRAW instance the user is working in, reads the selected shapes as
 * polygon rings in millimetres, and later copies them into the nested sheet layout. Active picks
 * the instance and remembers it in a static field, so later calls keep following the same window.
 * Connect must run first: it creates the App object that ReadSelection, Apply and ExportPng all
 * use. ReadSelection fills Part objects, which Apply needs later because they hold the original
 * shapes, their box centres and their document. Apply and SplitCuts duplicate, rotate and move
 * those shapes, and split cut-line shapes into a copy below the layout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace DorleNia
{
    // Binding only: finds the CorelDRAW instance and drives the VGCore API.
    public class Corel
    {
        /// <summary>
        /// The instance's major version is appended to this prefix to form the COM ProgID, so each
        /// installed version is reached separately.
        /// </summary>
        private const string ProgIdPrefix = "CorelDRAW.Application.";
        private const int UnitMillimeter = 3;       // cdrUnit.cdrMillimeter
        private const int TypeGroup = 7;            // cdrShape.cdrGroupShape
        private const int TypeBitmap = 5;           // cdrShape.cdrBitmapShape
        private const int TypeText = 6;             // cdrShape.cdrTextShape
        /// <summary>
        /// Largest allowed distance, in mm, between a flattened Bezier and its chord points, passed
        /// straight to Geometry.FlattenBezier.
        /// </summary>
        private const double FlattenToleranceMm = 0.05;
        private const double SelectionGapMm = 150;  // gap between the result and the selection
        private const double SheetGapMm = 50;       // horizontal gap between copied sheets
        private const double CutGapMm = 100;        // gap between the layout and the cut copy below it
        private const double FrameLineMm = 0.2;     // red frame outline width
        private const uint RenderFullContent = 2;   // PW_RENDERFULLCONTENT
        /// <summary>
        /// Only this many pixel rows from the top of the window are captured, so the sampled area
        /// stays inside the bar region.
        /// </summary>
        private const int MenuStripHeight = 110;    // menu + standard bar strip, top of the window
        private const int SampleStep = 4;           // sample every Nth pixel of that strip
        private const int MidBrightness = 128;      // gray half-way between white and black

        /// <summary>
        /// GetForegroundWindow is only compared against process main window handles, so a focused
        /// dialog or other window simply matches no instance.
        /// </summary>
        [DllImport("user32.dll")] private static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll", EntryPoint = "PrintWindow")] private static extern bool PrintWindow(IntPtr window, IntPtr dc, uint flags);
        /// <summary>
        /// The native RECT's four ints land in Rectangle's X, Y, Width, Height fields, so Width
        /// actually holds the right edge and Height the bottom edge.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowRect")] private static extern bool GetWindowRect(IntPtr window, out Rectangle sides);
        /// <summary>
        /// Outline colour names that mark a shape as a cut line, matched without regard to case.
        /// </summary>
        private static readonly string[] CutColors = { "CutContour", "Cutline" };

        // GetBoundingBox check line of the first selected shape, in mm.
        public static string BoxCheck = "";

        /// <summary>
        /// Late-bound COM application object set by Connect; it stays null on instances built any
        /// other way, and every reading or writing method depends on it.
        /// </summary>
        public dynamic App;
        public int Version;

        // Last Corel instance seen frontmost, so Connect keeps following it.
        private static int lastActive;

        // The Corel instance to read: the frontmost now, else the last one picked,
        // else the first one found.
        private static Process Active()
        {
            // Processes without a main window are skipped, so an instance that is still starting
            // or runs hidden is never chosen.
            var found = Process.GetProcessesByName("CorelDRW")
                .Where(p => p.MainWindowHandle != IntPtr.Zero)
                .ToList();
            IntPtr front = GetForegroundWindow();
            // Preference order: the instance whose main window is in front, then the one
            // remembered from the last call, then the first listed. Switching to another app
            // therefore keeps the previous Corel.
            Process chosen = found.FirstOrDefault(p => p.MainWindowHandle == front)
                ?? found.FirstOrDefault(p => p.Id == lastActive)
                ?? found.FirstOrDefault();
            // Every successful pick updates the memory, so the fallback follows whichever instance
            // was last seen.
            if (chosen != null) lastActive = chosen.Id;
            return chosen;
        }

        // Main window handle of the active Corel instance.
        public static IntPtr MainWindow()
        {
            Process corel = Active();
            return corel == null ? IntPtr.Zero : corel.MainWindowHandle;
        }

        // Major version of the active Corel instance, 0 when none runs.
        public static int ActiveVersion()
        {
            // Reading MainModule can throw for a process the caller cannot inspect; no exception
            // is caught here.
            Process corel = Active();
            return corel == null
                ? 0
                : FileVersionInfo.GetVersionInfo(corel.MainModule.FileName).FileMajorPart;
        }

        // The window's menu and standard bars, which show the theme: black or white.
        // Window pixels, not the painted drawing area, so the page never affects it.
        public static bool DarkWindow(IntPtr window)
        {
            Rectangle sides;
            if (window == IntPtr.Zero || !GetWindowRect(window, out sides)) return false;
            // Right edge minus left edge gives the window width in pixels; a minimised or empty
            // window yields zero or less and reports not dark.
            int width = sides.Width - sides.Left;
            if (width <= 0) return false;
            using (var bmp = new Bitmap(width, MenuStripHeight))
            using (var copy = Graphics.FromImage(bmp))
            {
                // PrintWindow draws into the bitmap through this device context. The handle must
                // be released before GetPixel can read the bitmap.
                IntPtr dc = copy.GetHdc();
                bool ok = PrintWindow(window, dc, RenderFullContent);
                copy.ReleaseHdc(dc);
                if (!ok) return false;

                int dark = 0, total = 0;
                // Every fourth pixel in both directions is sampled, so a 1600-pixel-wide window
                // gives 400 × 28 = 11,200 samples instead of 176,000.
                for (int y = 0; y < bmp.Height; y += SampleStep)
                    for (int x = 0; x < bmp.Width; x += SampleStep)
                    {
                        Color pixel = bmp.GetPixel(x, y);
                        // A pixel counts as dark when the plain average of its channels is below
                        // 128; for example (40, 40, 60) averages 46 and counts.
                        if ((pixel.R + pixel.G + pixel.B) / 3 < MidBrightness) dark++;
                        total++;
                    }
                // Strict majority: with 100 samples, 51 dark ones give true and 50 give false.
                return dark * 2 > total;
            }
        }

        // CorelDRAW.Application.<version> of the active instance, late bound through App.
        public static Corel Connect()
        {
            // Version 0 means no instance has a main window, so connecting stops with a message to
            // the user.
            int version = ActiveVersion();
            if (version == 0)
                throw new InvalidOperationException("Abra o CorelDRAW antes de continuar.");
            var corel = new Corel { Version = version };
            // For version 24 the ProgID is "CorelDRAW.Application.24".
            corel.App = Activator.CreateInstance(Type.GetTypeFromProgID(ProgIdPrefix + version));
            return corel;
        }

        /// <summary>
        /// Builds one Part per selected top-level shape, in selection order, and records its size,
        /// box centre and outline rings in mm.
        /// </summary>
        public List<Part> ReadSelection()
        {
            // The late-bound App object is converted to the typed VGCore interface through
            // dynamic, so the calls below are early bound.
            VGCore.Application app = (VGCore.Application)App;
            VGCore.Document doc = app.ActiveDocument;
            if (doc == null) throw new InvalidOperationException("Nenhum documento aberto no Corel.");
            // Millimetres per document unit: 25.4 when the document is in inches, 1 when it is in
            // mm. Every coordinate read below is multiplied by it.
            double unitMm = app.ConvertUnits(1.0, doc.Unit, VGCore.cdrUnit.cdrMillimeter);

            var parts = new List<Part>();
            VGCore.ShapeRange selection = app.ActiveSelectionRange;
            int count = selection.Count;
            // VGCore collections are 1-based, so indices run from 1 to Count inclusive.
            for (int i = 1; i <= count; i++)
            {
                VGCore.Shape shape = selection[i];
                var part = new Part { Shape = shape, Document = doc, Name = "Peça " + i };

                // Box returns left, bottom, right, top in mm. That order is used for the size and
                // centre below and for the rectangle fallback in ReadRings.
                double[] box = Box(shape, unitMm);
                // Only the first shape writes BoxCheck, so it compares GetBoundingBox with LeftX
                // and BottomY for one shape per read.
                if (i == 1)
                    BoxCheck = string.Format(CultureInfo.InvariantCulture,
                        "caixa: GetBoundingBox x={0:0.###} y={1:0.###} | LeftX={2:0.###} BottomY={3:0.###}",
                        box[0], box[1], shape.LeftX * unitMm, shape.BottomY * unitMm);
                part.WidthMm = box[2] - box[0];
                part.HeightMm = box[3] - box[1];
                part.BoxCenterX = (box[0] + box[2]) / 2.0;
                part.BoxCenterY = (box[1] + box[3]) / 2.0;

                // The top-level box is passed on so a shape without a curve does not query it
                // twice.
                ReadRings(shape, unitMm, part, box);
                parts.Add(part);
            }
            return parts;
        }

        // GetBoundingBox gives x, y, width, height in document units.
        private static double[] Box(VGCore.Shape shape, double mm)
        {
            // The final false argument is passed unchanged to GetBoundingBox, which fills the four
            // out values in document units.
            double x, y, width, height;
            shape.GetBoundingBox(out x, out y, out width, out height, false);
            // Example in an inch document: x=10, y=20, width=5, height=3 gives [254, 508, 381,
            // 584.2].
            return new[] { x * mm, y * mm, (x + width) * mm, (y + height) * mm };
        }

        private static void ReadRings(VGCore.Shape shape, double mm, Part part, double[] knownBox)
        {
            int type = (int)shape.Type;
            // Groups add no rings of their own. Their children are read recursively into the same
            // Part, and each child gets a null box because the group's box is not theirs.
            if (type == TypeGroup)
            {
                VGCore.Shapes sub = shape.Shapes;
                int count = sub.Count;
                for (int i = 1; i <= count; i++) ReadRings(sub[i], mm, part, null);
                return;
            }

            var rings = part.Rings;
            // ShapeStarts records the ring index at which each leaf shape begins, so one Part's
            // rings can be traced back to its individual shapes.
            part.ShapeStarts.Add(rings.Count);
            VGCore.Curve curve = null;
            // Bitmaps and text are never asked for a curve. Any shape whose DisplayCurve throws is
            // also left with a null curve.
            if (type != TypeBitmap && type != TypeText)
            {
                try { curve = shape.DisplayCurve; }
                catch { }   // no curve for this shape: the box stands in
            }
            if (curve == null)
            {
                // No real curve: the box is the finest real geometry there is.
                double[] box = knownBox ?? Box(shape, mm);
                // A closed five-point rectangle running counter-clockwise from the bottom-left
                // corner, with the first point repeated at the end.
                double l = box[0], b = box[1], r = box[2], t = box[3];
                rings.Add(new List<double[]>
                {
                    new[] { l, b }, new[] { r, b }, new[] { r, t }, new[] { l, t }, new[] { l, b }
                });
                return;
            }

            ReadElements(curve, mm, rings);
        }

        /// <summary>
        /// Walks the curve's elements in order. Each start element opens a new ring, control points
        /// wait in pending, and line or curve ends append points, all in mm.
        /// </summary>
        private static void ReadElements(VGCore.Curve curve, double mm, List<List<double[]>> rings)
        {
            // Each element carries its position in document units, so every x and y is scaled by
            // mm.
            Array elements = curve.GetCurveInfo();
            List<double[]> ring = null;
            var pending = new List<double[]>();
            // Control points are not added to the ring; they are only kept until the curve end
            // that uses them.
            foreach (VGCore.CurveElement e in elements)
            {
                double x = e.PositionX * mm, y = e.PositionY * mm;
                switch (e.ElementType)
                {
                    case VGCore.cdrCurveElementType.cdrElementStart: // start of subpath
                        // The previous subpath is finished first, so each subpath becomes its own
                        // ring.
                        CloseRing(ring, rings);
                        ring = new List<double[]> { new[] { x, y } };
                        pending.Clear();
                        break;
                    case VGCore.cdrCurveElementType.cdrElementControl: // control point
                        pending.Add(new[] { x, y });
                        break;
                    case VGCore.cdrCurveElementType.cdrElementCurve: // bezier segment end
                        // The cubic runs from the ring's last point, through the first two pending
                        // control points, to this end point. It assumes a start element has
                        // already opened the ring and that at least two control points came first.
                        double[] from = ring[ring.Count - 1];
                        Geometry.FlattenBezier(ring, from[0], from[1], pending[0][0], pending[0][1],
                            pending[1][0], pending[1][1], x, y, FlattenToleranceMm);
                        pending.Clear();
                        // The exact end point is appended after flattening, so the ring always
                        // reaches the segment's true end.
                        ring.Add(new[] { x, y });
                        break;
                    default: // line segment end
                        ring.Add(new[] { x, y });
                        break;
                }
            }
            // The final subpath has no start element after it, so it is closed here.
            CloseRing(ring, rings);
        }

        private static void CloseRing(List<double[]> ring, List<List<double[]>> rings)
        {
            // Fewer than three points cannot enclose any area. A lone line of two points, or a
            // ring that was never opened, is dropped.
            if (ring == null || ring.Count < 3) return;
            double[] first = ring[0], last = ring[ring.Count - 1];
            // Appends a copy of the first point only when the ring does not already end there, so
            // closed subpaths get no duplicate point.
            if (first[0] != last[0] || first[1] != last[1]) ring.Add(new[] { first[0], first[1] });
            rings.Add(ring);
        }

        // Lays the cartelas out side by side below the selection. With frame set, each gets
        // a red sheet outline on the layer of the first part. With cutSheets set, cut lines
        // and a copy of the frame go below the layout. With group set, each cartela's shapes
        // are grouped as "Cartela N" (" print" / " cut" with cutSheets). Sizes in mm -> doc units.
        // Returns the number of cut shapes moved below.
        public int Apply(List<Part> parts, NestResult result, double sheetW, double margin, bool frame, bool group, bool cutSheets)
        {
            dynamic app = App;
            dynamic doc = parts[0].Document;
            // Document units per millimetre are reversed here: mm values are divided by unitMm to
            // give document units.
            double unitMm = app.ConvertUnits(1.0, doc.Unit, UnitMillimeter);

            // The selection's horizontal extent and lowest edge, in document units, decide where
            // the layout is centred and how far below it starts.
            double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue;
            foreach (Part p in parts)
            {
                minX = Math.Min(minX, (double)p.Shape.LeftX);
                maxX = Math.Max(maxX, (double)p.Shape.RightX);
                minY = Math.Min(minY, (double)p.Shape.BottomY);
            }

            int sheets = result.Sheets.Count;
            // Example: 3 sheets of 500 mm give 3×500 + 2×50 = 1600 mm, or about 63 document units
            // in an inch document.
            double layoutWidth = (sheets * sheetW + (sheets - 1) * SheetGapMm) / unitMm;
            // Starts the row so that its middle lines up with the middle of the original
            // selection.
            double originX = (minX + maxX) / 2.0 - layoutWidth / 2.0;
            // Height of one sheet: the largest y of its placed part points plus the margin, passed
            // through Preview.WholeHeight.
            Func<NestSheet, double> wholeHeight = delegate(NestSheet sheet)
            {
                double bottom = sheet.Placements
                    .SelectMany(p => Preview.Place(result.Parts[p.Part], p))
                    .Max(point => point[1]);
                return Preview.WholeHeight(bottom + margin);
            };
            double tallest = result.Sheets.Max(wholeHeight) / unitMm;
            // Every sheet shares the bottom line baseY, which sits 150 mm below the selection plus
            // the height of the tallest sheet, so no sheet reaches up into the selection.
            double baseY = minY - SelectionGapMm / unitMm - tallest;
            // Cut shapes and the frame copy drop by this amount, which starts them 100 mm below
            // the top of the tallest sheet.
            double frameOffset = tallest + CutGapMm / unitMm;

            int added = 0;
            int number = 0;
            // Screen updates and events are switched off, and all changes fall into one command
            // group, so the whole layout is undone in a single step.
            doc.BeginCommandGroup("Nesting ELVILIX");
            app.Optimization = true;
            app.EventsEnabled = false;
            try
            {
                foreach (NestSheet sheet in result.Sheets)
                {
                    // A sheet's top edge is its own height above the shared bottom line, so
                    // shorter sheets are also shorter in the drawing.
                    double originY = baseY + wholeHeight(sheet) / unitMm;
                    number++;
                    dynamic members = app.CreateShapeRange();
                    dynamic cuts = app.CreateShapeRange();
                    foreach (NestPlacement np in sheet.Placements)
                    {
                        Part part = parts[np.Part];
                        // The original selected shape is never moved; each placement works on a
                        // new duplicate.
                        dynamic shape = part.Shape.Duplicate();
                        double[] c = result.Parts[np.Part].Center;
                        // The pivot is the duplicate's box centre shifted by the offset between
                        // the nest's part centre and the recorded box centre. That way the polygon
                        // centre used by the nest is what ends up at the placement point.
                        double sx = (shape.LeftX + shape.RightX) / 2 + (c[0] - part.BoxCenterX) / unitMm;
                        double sy = (shape.TopY + shape.BottomY) / 2 + (c[1] - part.BoxCenterY) / unitMm;
                        shape.RotationCenterX = sx;
                        shape.RotationCenterY = sy;
                        shape.Rotate(np.Rotation);
                        // Move takes a displacement, so the pivot lands on originX + X and baseY +
                        // Y converted to document units.
                        shape.Move(originX + np.X / unitMm - sx, baseY + np.Y / unitMm - sy);
                        if (cutSheets)
                            shape = SplitCuts(shape, cuts, frameOffset);
                        if (shape != null) members.Add(shape);  // null: only cut lines, all moved below
                    }
                    if (frame)
                    {
                        // The production cut line: this cartela's own sheet outline.
                        double l = originX, t = originY;
                        double r = originX + sheetW / unitMm, b = baseY;
                        // The frame is drawn on the layer of the first selected shape, whatever
                        // layer the other parts come from.
                        dynamic rect = parts[0].Shape.Layer.CreateRectangle(l, t, r, b);
                        // Lines the rectangle's reported top-left corner up exactly with l, t.
                        rect.Move(l - rect.LeftX, t - rect.TopY);
                        rect.Fill.ApplyNoFill();
                        rect.Outline.Width = FrameLineMm / unitMm;
                        rect.Outline.Color.CMYKAssign(0, 100, 100, 0);
                        members.Add(rect);
                        if (cutSheets)
                        {
                            dynamic cut = rect.Duplicate();
                            // The copy keeps its horizontal position and drops by frameOffset, the
                            // same amount the cut lines drop, so it frames them.
                            cut.Move(l - cut.LeftX, t - frameOffset - cut.TopY);
                            cuts.Add(cut);
                        }
                    }
                    // The frame copy is not counted, so the return value counts only cut shapes
                    // taken from parts.
                    added += (int)cuts.Count - (frame && cutSheets ? 1 : 0);
                    if (group)
                    {
                        // Groups both the print members and the frame together; with cutSheets the
                        // name gains " print". The cut group is only made when there is something
                        // to group.
                        members.Group().Name = cutSheets
                            ? "Cartela " + number + " print"
                            : "Cartela " + number;
                        if (cutSheets && (int)cuts.Count > 0)
                            cuts.Group().Name = "Cartela " + number + " cut";
                    }
                    // The next sheet starts one sheet width plus the 50 mm gap to the right.
                    originX += (sheetW + SheetGapMm) / unitMm;
                }
            }
            finally
            {
                // Runs even when a step above throws, so the command group is always closed, and
                // optimisation and events are always restored.
                doc.EndCommandGroup();
                app.Optimization = false;
                app.EventsEnabled = true;
                app.ActiveWindow.Refresh();
                app.Refresh();
            }
            return added;
        }

        // Moves the cut-line shapes of a placed part down by drop and adds them to cuts.
        // Groups are taken apart first. Returns what stays for the print: the shape itself,
        // the single remaining shape, the remaining shapes regrouped, or null when none remain.
        private static object SplitCuts(dynamic part, dynamic cuts, double drop)
        {
            // A shape that is not a group is either kept whole or moved entirely to the cuts.
            if ((int)part.Type != TypeGroup)
            {
                if (!IsCutLine(part)) return part;
                part.Move(0, -drop);
                cuts.Add(part);
                return null;
            }
            // Every nested group level is broken up, so cut lines buried deep inside groups are
            // also found.
            dynamic ranges = part.UngroupAllEx();
            dynamic keep = part.Application.CreateShapeRange();
            int count = ranges.Count;
            for (int i = 1; i <= count; i++)
            {
                dynamic range = ranges[i];
                if (IsCutLine(range))
                {
                    range.Move(0, -drop);
                    cuts.Add(range);
                }
                else
                {
                    keep.Add(range);
                }
            }
            // The group is rebuilt only when two or more print pieces remain.
            int left = keep.Count;
            switch (left)
            {
                case 1: return keep[1];     // nothing still there to group
                case 0: return null;        // every line was taken away
                default: return keep.Group();
            }
        }

        // Whether a shape has an outline whose colour is named as a cut colour.
        private static bool IsCutLine(dynamic shape)
        {
            try
            {
                // An outline type of 0 is treated as no cut line without reading the colour.
                if ((int)shape.Outline.Type == 0) return false;
                string name = shape.Outline.Color.Name(false);
                // Any exception while reading the outline or colour name also counts as not a cut
                // line, so such shapes stay with the print.
                return CutColors.Contains(name, StringComparer.OrdinalIgnoreCase);
            }
            catch (Exception) { return false; }
        }

        // Export the selection of the current document to PNG, no save dialog.
        public void ExportPng(string path, int width)
        {
            VGCore.Document doc = App.ActiveDocument;
            // Only the current selection is exported, in RGB at 96 dpi with the given pixel width
            // and normal anti-aliasing. Finish is called on the returned filter without showing
            // any dialog.
            doc.ExportBitmap(path, VGCore.cdrFilter.cdrPNG, VGCore.cdrExportRange.cdrSelection,
                VGCore.cdrImageType.cdrRGBColorImage, width, 0, 96, 96,
                VGCore.cdrAntiAliasingType.cdrNormalAntiAliasing, false, false, true, false,
                VGCore.cdrCompressionType.cdrCompressionNone, null, null).Finish();
        }
    }
}
