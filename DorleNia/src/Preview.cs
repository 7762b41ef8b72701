/*
 * Draws either the incoming parts, fitted to their combined bounds, or a row of sheets with their
 * placed parts, taken from a live run (Done, then Live) or from a finished NestResult. OnPaint
 * picks the mode, turns each placement into sheet coordinates with Place, and fits the whole view
 * through Fit, which folds in the zoom and pan kept by the wheel and drag handlers. Every paint
 * rebuilds the screen polygons in hits, so OnMouseUp tests a click against exactly what was last
 * drawn, then sets SelectedPart and raises PartClicked. Setting the public data fields does not
 * repaint; call Invalidate or a method that does.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DorleNia
{
    internal class Preview : Panel
    {
        private static Color SheetFill { get { return Theme.SheetFill; } }
        private static Color SheetEdge { get { return Theme.SheetEdge; } }
        private static Color CaptionColor { get { return Theme.Caption; } }

        /// <summary>
        /// Zoom runs from 1 (the whole view fitted) up to MaxZoom, and each wheel notch multiplies
        /// or divides it by WheelStep. A press must move more than DragThreshold pixels, counting x
        /// plus y distance, before it counts as a drag instead of a click.
        /// </summary>
        private const float MaxZoom = 20f;
        private const float WheelStep = 1.25f;
        private const float DragThreshold = 4f;
        /// <summary>
        /// Pad surrounds the view on every side, and CaptionHeight below and HeaderHeight above are
        /// taken out of the height Fit may use. SheetGap is in sheet millimetres, not pixels, so it
        /// scales with the sheets.
        /// </summary>
        private const int Pad = 28;
        private const int CaptionHeight = 60;
        private const int HeaderHeight = 24;
        private const double SheetGap = 50;

        /// <summary>
        /// Parts are the incoming shapes, drawn only while Live and Result are both null. SheetW
        /// and SheetH give the nominal sheet size in mm. SheetMargin is added above the highest
        /// placed point when a sheet's used height is worked out.
        /// </summary>
        public List<Part> Parts = new List<Part>();
        public double SheetW = 1350;
        public double SheetH = 890;
        public double SheetMargin = 5;
        public NestResult Result;
        /// <summary>
        /// Live mode needs both Live and LiveParts. Placements index LiveParts by Part, and sheets
        /// in Done are drawn before those in Live.
        /// </summary>
        public List<NestPart> LiveParts;
        public List<List<NestPlacement>> Live;
        public readonly List<List<NestPlacement>> Done = new List<List<NestPlacement>>();
        public string LiveInfo = "";

        public event Action<int> PartClicked;

        public Preview()
        {
            // Double buffering keeps repaints during wheel and drag from flickering, and
            // Selectable lets Focus take the mouse wheel.
            DoubleBuffered = true;
            BackColor = Theme.Canvas;
            SetStyle(ControlStyles.Selectable, true);
        }

        private string header = "";
        // Faixa de peça: o que esta área está mostrando. Fica acima da
        // moldura da cartela.
        public string Header
        {
            get { return header; }
            set
            {
                // Only a real change repaints.
                if (value == header) return;
                header = value;
                Invalidate();
            }
        }

        // Marcação do clique: a peça compartilhada de todas as suas cópias.
        public int SelectedPart = -1;

        /// <summary>
        /// Screen position is fitted position × zoom + pan. pressed is the mouse-down point for the
        /// drag threshold, and last is where the previous pan step ended.
        /// </summary>
        private float zoom = 1f;
        private float panX, panY;
        private Point pressed;
        private Point last;
        private bool dragging;

        // Mesmas cores em todos os modos. O contraste da peça em destaque
        // continua sendo a diferença da cor da peça, nunca nome nem ícone.
        private static readonly Color PartFill = Color.FromArgb(168, 196, 240);
        private static readonly Color PartEdge = Color.FromArgb(74, 120, 205);
        private static readonly Color PickFill = Color.FromArgb(246, 190, 110);
        private static readonly Color PickEdge = Color.FromArgb(214, 140, 40);
        private static readonly Color Shadow = Color.FromArgb(34, 0, 0, 0);

        // O que foi desenhado na última pintura: a posição real de cada peça,
        // anel fora e furos, em tela.

        private readonly List<KeyValuePair<List<PointF[]>, int>> hits
            = new List<KeyValuePair<List<PointF[]>, int>>();

        /// <summary>
        /// Sets the selection from outside without raising PartClicked, and repaints only if it
        /// changed.
        /// </summary>
        public void Highlight(int part)
        {
            if (part == SelectedPart) return;
            SelectedPart = part;
            Invalidate();
        }

        /// <summary>
        /// Returns to the fitted view and clears the selection, again without raising PartClicked.
        /// </summary>
        public void ResetView()
        {
            zoom = 1f;
            panX = panY = 0f;
            SelectedPart = -1;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // A roda só chega aqui com o ponteiro sobre este controle.
            Focus();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // next is clamped to [1, MaxZoom], so zooming out stops at the fitted view.
            float next = Math.Max(1f, Math.Min(MaxZoom,
                e.Delta > 0 ? zoom * WheelStep : zoom / WheelStep));
            // O zoom segue o ponteiro: o ponto sob o mouse fica no lugar.
            panX = e.X - (e.X - panX) * next / zoom;
            panY = e.Y - (e.Y - panY) * next / zoom;
            zoom = next;
            // Example: at zoom 1 with no pan, a notch up with the pointer at x = 100 gives next =
            // 1.25 and panX = 100 − 100 × 1.25 = −25, so that point is drawn at 100 × 1.25 − 25 =
            // 100 again. Back at zoom 1 the pan is dropped, so the fitted view is exactly centred.
            if (zoom == 1f) panX = panY = 0f;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Each press starts a fresh gesture, and dragging stays false until the pointer moves
            // past the threshold.
            pressed = last = e.Location;
            dragging = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left) return;
            // Once set, dragging stays true until the next press, so the release that follows
            // never selects.
            if (Math.Abs(e.X - pressed.X) + Math.Abs(e.Y - pressed.Y)
                > DragThreshold) dragging = true;
            if (!dragging || zoom == 1f) return;
            // Arrastar só faz sentido com zoom: no default não há o que mover.
            panX += e.X - last.X;
            panY += e.Y - last.Y;
            // last moves only when a pan step is applied, so the next step adds just the new
            // movement.
            last = e.Location;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release after a drag, or with another button, leaves the selection unchanged.
            if (e.Button != MouseButtons.Left || dragging) return;
            int part = -1;
            // hits is in drawing order, so the loop keeps the last match. A point on no part
            // yields −1, which clears the selection and is still passed to PartClicked.
            foreach (var hit in hits)
            {
                // A part counts as hit when any one of its rings contains the point.
                if (!hit.Key.Any(ring => Contains(ring, e.X, e.Y))) continue;
                part = hit.Value; // O último desenhado é o que está por cima.
            }
            SelectedPart = part;
            Invalidate();
            if (PartClicked != null) PartClicked(part);
        }

        // Usa a regra de paridade (par-ímpar).
        private static bool Contains(PointF[] polygon, float x, float y)
        {
            // A ray from (x, y) toward +x is tested against each edge from polygon[j] to
            // polygon[i], and each crossing flips inside. The Y test is false for a horizontal
            // edge, so the division never runs with a zero denominator.
            bool inside = false;
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                if (polygon[i].Y > y != polygon[j].Y > y &&
                    x < (polygon[j].X - polygon[i].X) * (y - polygon[i].Y)
                        / (polygon[j].Y - polygon[i].Y) + polygon[i].X) inside = !inside;
            }
            return inside;
        }

        // scale é a escala já com o zoom da roda e left/top o deslocamento
        // do zoom e do arraste.
        private bool Fit(double viewW, double viewH,
            out double scale, out float left, out float top)
        {
            // The unzoomed scale fits viewW × viewH into the panel minus Pad on each side and
            // minus the caption and header bands, taking the smaller ratio to keep the aspect.
            // Example: an 800 × 600 panel and a 1350 × 890 view give min(744 / 1350, 460 / 890) ≈
            // min(0.551, 0.517) = 0.517.
            scale = Math.Min((Width - 2 * Pad) / viewW,
                (Height - 2 * Pad - CaptionHeight - HeaderHeight) / viewH);
            left = top = 0f;
            // A panel too small for the padding gives a scale ≤ 0, and a zero view size gives
            // infinity or NaN. In either case the caller skips drawing.
            if (scale <= 0 || double.IsInfinity(scale) || double.IsNaN(scale))
                return false;
            // The view is centred horizontally, and vertically within the band between header and
            // caption. With the numbers above, top = (600 + 24 − 60 − 460) / 2 = 52.
            left = (Width - (float)(viewW * scale)) / 2f;
            top = (Height + HeaderHeight - CaptionHeight
                - (float)(viewH * scale)) / 2f;
            // Zoom is applied about the panel's origin and then shifted by the pan, matching the
            // arithmetic in OnMouseWheel.
            scale *= zoom;
            left = left * zoom + panX;
            top = top * zoom + panY;
            return true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // hits is cleared first, so it only ever holds shapes from this paint.
            hits.Clear();

            // Incoming shapes are shown only when there is neither a live run nor a result;
            // otherwise the sheet view wins.
            if (Live == null && Result == null && Parts.Count > 0) { PaintIncoming(g); return; }

            var sheets = new List<List<double[][]>>();
            // Each placement becomes its outline rotated and moved into sheet mm, one {x, y} array
            // per point.
            if (Live != null && LiveParts != null)
            {
                sheets.AddRange(Done.Select(s => s.Select(
                    p => Place(LiveParts[p.Part], p)).ToList()));
                sheets.AddRange(Live.Select(s => s.Select(
                    p => Place(LiveParts[p.Part], p)).ToList()));
            }
            else if (Result != null)
                sheets.AddRange(Result.Sheets.Select(s => s.Placements.Select(
                    p => Place(Result.Parts[p.Part], p)).ToList()));
            // With nothing to show, one empty sheet is still framed at SheetW × SheetH.
            if (sheets.Count == 0) sheets.Add(new List<double[][]>());
            // Comprimento realmente cortado: inteiro de mm para cima, nunca para
            // baixo.
            var used = sheets.Select(s => s.Count == 0 ? 0
                : WholeHeight(s.SelectMany(p => p).Max(c => c[1]) + SheetMargin)).ToList();
            // used is the highest Y plus SheetMargin, rounded up by WholeHeight, or 0 for an empty
            // sheet. area is the sheet's slot width: SheetW, or wider if a point lies past it.
            // DefaultIfEmpty supplies a point at x = 0 so Max never runs on an empty list.
            var area = sheets.Select(s => Math.Max(SheetW, s.SelectMany(p => p)
                .DefaultIfEmpty(new double[2]).Max(c => c[0]))).ToList();
            // layout is the drawn frame height: the used height, or SheetH for an empty sheet.
            var layout = used.Select(u => u > 0 ? u : SheetH).ToList();
            double totalWidth = area.Sum() + (sheets.Count - 1) * SheetGap;
            // The total width is every slot plus SheetGap between neighbours. In live mode the
            // view height is at least SheetH and follows the tallest used height; otherwise it is
            // the tallest frame.
            var height = Live == null ? layout.Max() : Math.Max(SheetH, used.Max());
            double scale;
            float left, top;
            if (!Fit(totalWidth, height, out scale, out left, out top)) return;
            // bottom is the shared bottom edge in screen pixels. Every sheet stands on it, and
            // sheet Y is flipped by subtracting from it. The header sits above the tallest frame.
            float bottom = top + (float)(height * scale);
            DrawHeader(g, left, bottom - (float)(layout.Max() * scale));
            // Sheets are drawn left to right from the tallest used height to the shortest, and
            // ties keep their order because OrderByDescending is stable. The caption number i + 1
            // follows this order, not the sheet index s.
            var draw = Enumerable.Range(0, sheets.Count).OrderByDescending(s => used[s]).ToList();
            using (Font font = new Font("Segoe UI", 8.5f))
            {
                for (int i = 0; i < draw.Count; i++)
                {
                    int s = draw[i];
                    float areaW = (float)(SheetW * scale);
                    // The frame is SheetW wide. area[s] only sets where the next slot starts.
                    float areaH = (float)(layout[s] * scale);
                    DrawSheet(g, left, bottom - areaH, areaW, areaH);
                    int idx = 0;
                    foreach (double[][] p in sheets[s])
                    {
                        var points = p.Select(c =>
                            new PointF(left + (float)(c[0] * scale), bottom - (float)(c[1] * scale)))
                            .ToArray();
                        // Only a finished result links a polygon to a part index. In live mode
                        // part is −1, so live parts are neither clickable nor highlighted. idx
                        // advances before the skip below so it stays aligned with Placements.
                        int part = Live == null && Result != null ? Result.Sheets[s].Placements[idx].Part : -1;
                        idx++;
                        // Outlines under three points are neither drawn nor hit-tested.
                        if (points.Length < 3) continue;
                        if (part >= 0) hits.Add(new KeyValuePair<List<PointF[]>, int>(new List<PointF[]>{points}, part));
                        bool picked = part >= 0 && part == SelectedPart;
                        using (SolidBrush b = new SolidBrush(picked ? PickFill : PartFill)) g.FillPolygon(b, points);
                        using (Pen pen = new Pen(picked ? PickEdge : PartEdge)) g.DrawPolygon(pen, points);
                    }
                    // Captions report the used height, or SheetH for an empty sheet. An empty
                    // sheet gets no number and no count.
                    int count = sheets[s].Count;
                    string title = count == 0 ? "" : "Cartela " + (i + 1) + "\n";
                    string note = count == 0 ? ""
                        : "\n" + count + (count == 1 ? " peça" : " peças");
                    // Example: a first sheet holding 3 parts with used height 418 reads "Cartela
                    // 1", "1350mm × 418mm" and "3 peças" on three lines.
                    Caption(g, font, title + string.Format(Culture, "{0:0}mm × {1:0}mm", SheetW, layout[s]) + note,
                        left, bottom, areaW);
                    // The next slot starts after this sheet's area width plus the gap, scaled to
                    // pixels.
                    left += (float)((area[s] + SheetGap) * scale);
                }
            }
        }

        private void PaintIncoming(Graphics g)
        {
            // All ring points of all parts set the bounds, and the view is their box, with y
            // flipped so a larger Y is drawn higher.
            var pts = Parts.SelectMany(p => p.Rings).SelectMany(r => r).ToList();
            if (pts.Count == 0) return;
            double minX = pts.Min(p => p[0]), maxX = pts.Max(p => p[0]),
                minY = pts.Min(p => p[1]), maxY = pts.Max(p => p[1]);
            // Width and height are at least 1, so Fit still gets a positive size when all points
            // lie on one line.
            double w = Math.Max(maxX - minX, 1), h = Math.Max(maxY - minY, 1);
            double scale;
            float left, top;
            if (!Fit(w, h, out scale, out left, out top)) return;
            float aw = (float)(w * scale), ah = (float)(h * scale);
            DrawSheet(g, left, top, aw, ah);
            DrawHeader(g, left, top);
            using (Font f = new Font("Segoe UI", 8.5f))
            {
                // map converts a ring to screen points measured from minX and maxY, using the
                // scale and offsets found by Fit.
                Func<List<double[]>, PointF[]> map = r => r.Select(p =>
                    new PointF(left + (float)((p[0] - minX) * scale),
                               top + (float)((maxY - p[1]) * scale))).ToArray();
                for (int i = 0; i < Parts.Count; i++)
                {
                    var shapes = Parts[i].Rings.Select(map).ToList();
                    // A part with no ring of three or more points is skipped and cannot be
                    // clicked.
                    if (!shapes.Any(r => r.Length >= 3)) continue;
                    bool picked = i == SelectedPart;
                    // ShapeStarts holds the index in Rings where each shape begins, and shape j
                    // takes the rings up to the next start or to the end. Without starts, all
                    // rings form one shape. Example: starts {0, 2} over 3 rings draws rings 0–1 as
                    // one path and ring 2 as another.
                    var starts = Parts[i].ShapeStarts.Count > 0
                        ? Parts[i].ShapeStarts : new List<int> { 0 };
                    for (int j = 0; j < starts.Count; j++)
                    {
                        int end = j + 1 < starts.Count ? starts[j + 1] : shapes.Count;
                        // Alternate fill makes rings nested inside one path show as holes.
                        using (GraphicsPath path = new GraphicsPath(FillMode.Alternate))
                        {
                            foreach (PointF[] r in shapes.Skip(starts[j]).Take(end - starts[j])
                                .Where(r => r.Length >= 3)) path.AddPolygon(r);
                            using (SolidBrush b = new SolidBrush(picked ? PickFill : PartFill))
                                g.FillPath(b, path);
                            using (Pen pen = new Pen(picked ? PickEdge : PartEdge))
                                g.DrawPath(pen, path);
                        }
                    }
                    // Parts are hit-tested in index order, so where they overlap the higher index
                    // wins, matching the drawing order.
                    hits.Add(new KeyValuePair<List<PointF[]>, int>(
                        shapes.Where(r => r.Length >= 3).ToList(), i));
                }
                // The caption gives the true extent of the shapes, not the values clamped to 1.
                Caption(g, f, string.Format(Culture, "{0:0}mm × {1:0}mm", maxX - minX, maxY - minY), left, top + ah, aw);
            }
        }

        private void DrawHeader(Graphics g, float left, float sheetTop)
        {
            // The header is bottom-aligned in a 20 px box ending 4 px above sheetTop, using the
            // panel's own Font.
            TextRenderer.DrawText(g, header, Font,
                new Rectangle((int)left, (int)sheetTop - HeaderHeight, Width, 20),
                Theme.Muted, TextFormatFlags.Bottom | TextFormatFlags.NoPadding);
        }

        private static void DrawSheet(Graphics g, float x, float y, float w, float h)
        {
            // Two translucent shadows at 3 px and 1.5 px offsets overlap, so the shadow is darker
            // next to the sheet edge.
            using (SolidBrush shade = new SolidBrush(Shadow))
            {
                g.FillRectangle(shade, x + 3, y + 3, w, h);
                g.FillRectangle(shade, x + 1.5f, y + 1.5f, w, h);
            }
            using (SolidBrush fill = new SolidBrush(SheetFill)) g.FillRectangle(fill, x, y, w, h);
            using (Pen edge = new Pen(SheetEdge)) g.DrawRectangle(edge, x, y, w, h);
        }

        private static void Caption(Graphics g, Font font, string text,
            float left, float bottom, float width)
        {
            // The box reaches 40 px past each side of the sheet, so wider text stays centred under
            // it, and starts 4 px below its bottom.
            TextRenderer.DrawText(g, text, font,
                new Rectangle((int)left - 40, (int)bottom + 4, (int)width + 80, 56),
                CaptionColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPadding);
        }

        public int SheetsInUse()
        {
            // Counts the non-empty sheets across Done and Live, or in the result. −1 means there
            // is neither a live run nor a result.
            if (Live != null && LiveParts != null)
                return Done.Concat(Live).Count(s => s.Count > 0);
            if (Result != null) return Result.Sheets.Count(s => s.Placements.Count > 0);
            return -1;
        }

        public static double WholeHeight(double mm)
        {
            // Rounding to 3 decimals first keeps float noise from adding a millimetre:
            // 417.0000000001 gives 417, while 417.3 gives 418.
            return Math.Ceiling(Math.Round(mm, 3));
        }

        public static double[][] Place(NestPart part, NestPlacement p)
        {
            // Rotates the outline by Rotation degrees counter-clockwise (y up) about its own
            // origin, then moves it by X and Y. Example: rotation 90 turns point (10, 0) into (0,
            // 10) before the offset.
            double sin = Math.Sin(p.Rotation * Math.PI / 180), cos = Math.Cos(p.Rotation * Math.PI / 180);
            return part.Outline.Select(c => new[] { c[0] * cos - c[1] * sin + p.X,
                c[0] * sin + c[1] * cos + p.Y }).ToArray();
        }
        /// <summary>
        /// Captions format their numbers with the pt-BR culture.
        /// </summary>
        private static readonly System.Globalization.CultureInfo Culture =
            System.Globalization.CultureInfo.GetCultureInfo("pt-BR");
    }
}
