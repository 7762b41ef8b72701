/*
 * Stand-in for the CorelDRAW object model that DorleNia drives through COM (stubs/CorelDRAW). It is
 * no CorelDRAW: it keeps an application with documents, layers, shapes and a selection in memory,
 * implements the VGCore interfaces and answers the late-bound members the program calls, doing the
 * geometry for real. Units convert through millimetres; a bitmap export draws the selection with
 * System.Drawing and writes a real PNG.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;

namespace CorelDRAW
{
    public class Application : VGCore.Application
    {
        private int lastId;
        private readonly List<Document> documents = new List<Document>();

        public bool Optimization { get; set; }
        public bool EventsEnabled { get; set; } = true;
        public Window ActiveWindow { get; } = new Window();
        public Document ActiveDocument { get { return documents.LastOrDefault(); } }

        internal int NextId() { return ++lastId; }

        public Document CreateDocument()
        {
            var doc = new Document(this);
            documents.Add(doc);
            return doc;
        }

        public ShapeRange ActiveSelectionRange
        {
            get { return new ShapeRange(this, ActiveDocument == null ? null : ActiveDocument.Selection); }
        }

        public ShapeRange CreateShapeRange() { return new ShapeRange(this); }

        public Color CreateColor() { return new Color(); }

        /// <summary>
        /// Does nothing in this stub, whereas CorelDRAW redraws its windows.
        /// </summary>
        public void Refresh() { }

        /// <summary>
        /// Units may come as cdrUnit or as their numbers, as late-bound callers pass them.
        /// </summary>
        public double ConvertUnits(double value, object fromUnit, object toUnit)
        {
            return value * MillimetresPer(Convert.ToInt32(fromUnit)) / MillimetresPer(Convert.ToInt32(toUnit));
        }

        private static double MillimetresPer(int unit)
        {
            switch ((VGCore.cdrUnit)unit)
            {
                case VGCore.cdrUnit.cdrTenthMicron: return 0.0001;
                case VGCore.cdrUnit.cdrInch: return 25.4;
                case VGCore.cdrUnit.cdrFoot: return 304.8;
                case VGCore.cdrUnit.cdrMillimeter: return 1;
                case VGCore.cdrUnit.cdrCentimeter: return 10;
                case VGCore.cdrUnit.cdrPixel: return 25.4 / 96;
                case VGCore.cdrUnit.cdrMile: return 1609344;
                case VGCore.cdrUnit.cdrMeter: return 1000;
                case VGCore.cdrUnit.cdrKilometer: return 1000000;
                case VGCore.cdrUnit.cdrYard: return 914.4;
                case VGCore.cdrUnit.cdrPica: return 25.4 / 6;
                case VGCore.cdrUnit.cdrPoint: return 25.4 / 72;
                // Didots, agate and cicero (9, 10 and 13) have no case here and throw
                // ArgumentException, whereas CorelDRAW converts every cdrUnit value.
                default: throw new ArgumentException("Unidade desconhecida: " + unit);
            }
        }

        VGCore.Document VGCore.Application.ActiveDocument { get { return ActiveDocument; } }
        VGCore.ShapeRange VGCore.Application.ActiveSelectionRange { get { return ActiveSelectionRange; } }
        VGCore.Window VGCore.Application.ActiveWindow { get { return ActiveWindow; } }
        VGCore.ShapeRange VGCore.Application.CreateShapeRange() { return CreateShapeRange(); }
        double VGCore.Application.ConvertUnits(double value, VGCore.cdrUnit fromUnit, VGCore.cdrUnit toUnit) { return ConvertUnits(value, fromUnit, toUnit); }
    }

    public class Window : VGCore.Window
    {
        /// <summary>
        /// Empty in this stub, while CorelDRAW repaints the window.
        /// </summary>
        public void Refresh() { }
    }

    public class Document : VGCore.Document
    {
        internal readonly List<Shape> Selection = new List<Shape>();
        internal readonly List<Layer> Layers = new List<Layer>();

        internal Document(Application app)
        {
            Application = app;
            ActiveLayer = CreateLayer("Camada 1");
        }

        public Application Application { get; private set; }
        public VGCore.cdrUnit Unit { get; set; } = VGCore.cdrUnit.cdrMillimeter;
        public Layer ActiveLayer { get; set; }
        // The names of the command groups closed so far, in order.
        public List<string> CommandGroups { get; } = new List<string>();
        private readonly Stack<string> pending = new Stack<string>();

        public Layer CreateLayer(string name)
        {
            var layer = new Layer(this, name);
            Layers.Add(layer);
            return layer;
        }

        public void ClearSelection() { Selection.Clear(); }

        public void BeginCommandGroup(string commandName) { pending.Push(commandName); }

        public void EndCommandGroup()
        {
            if (pending.Count == 0) throw new InvalidOperationException("Nenhum grupo de comandos aberto.");
            CommandGroups.Add(pending.Pop());
        }

        // The group or PowerClip container that holds the shape directly; null on a layer.
        internal Shape Parent(Shape shape)
        {
            foreach (Shape candidate in Layers.SelectMany(l => l.Items).SelectMany(All))
                if (candidate.Children.Contains(shape) || (candidate.Clip != null && candidate.Clip.Items.Contains(shape))) return candidate;
            return null;
        }

        private static IEnumerable<Shape> All(Shape shape)
        {
            yield return shape;
            foreach (Shape inner in shape.Children.Concat(shape.Clip == null ? new List<Shape>() : shape.Clip.Items).SelectMany(All))
                yield return inner;
        }

        public ExportFilter ExportBitmap(string fileName, VGCore.cdrFilter filter, VGCore.cdrExportRange range, VGCore.cdrImageType imageType,
            int width, int height, double resolutionX, double resolutionY, VGCore.cdrAntiAliasingType antiAliasingType,
            bool dithered, bool transparent, bool useColorProfile, bool maintainLayers,
            VGCore.cdrCompressionType compression, object paletteOptions, object exportArea)
        {
            // Only the PNG filter is accepted here, though CorelDRAW exports other bitmap formats
            // too. The image type, resolution, dithering, colour profile, layers, compression,
            // palette options and export area are ignored, and antialiasing is reduced to on or
            // off, where CorelDRAW applies each of them.
            if (filter != VGCore.cdrFilter.cdrPNG) throw new NotSupportedException("Só PNG.");
            List<Shape> shapes = range == VGCore.cdrExportRange.cdrSelection ? Selection.ToList() : Layers.SelectMany(l => l.Items).ToList();
            return new ExportFilter(fileName, shapes, width, height, transparent, antiAliasingType != VGCore.cdrAntiAliasingType.cdrNoAntiAliasing);
        }

        VGCore.ExportFilter VGCore.Document.ExportBitmap(string fileName, VGCore.cdrFilter filter, VGCore.cdrExportRange range, VGCore.cdrImageType imageType,
            int width, int height, double resolutionX, double resolutionY, VGCore.cdrAntiAliasingType antiAliasingType,
            bool dithered, bool transparent, bool useColorProfile, bool maintainLayers,
            VGCore.cdrCompressionType compression, object paletteOptions, object exportArea)
        {
            return ExportBitmap(fileName, filter, range, imageType, width, height, resolutionX, resolutionY, antiAliasingType,
                dithered, transparent, useColorProfile, maintainLayers, compression, paletteOptions, exportArea);
        }
    }

    public class Layer : VGCore.Layer
    {
        private readonly Document doc;
        internal readonly List<Shape> Items = new List<Shape>();   // bottom to top

        internal Layer(Document doc, string name) { this.doc = doc; Name = name; }

        public string Name { get; set; }
        public Shapes Shapes { get { return new Shapes(Items); } }

        private Shape Add(VGCore.cdrShapeType type, Curve geometry)
        {
            var shape = new Shape(doc, type, geometry) { Owner = Items };
            Items.Add(shape);
            return shape;
        }

        public Shape CreateRectangle(double left, double top, double right, double bottom)
        {
            return Add(VGCore.cdrShapeType.cdrRectangleShape, Curve.Rectangle(left, top, right, bottom));
        }

        public Shape CreateEllipse(double left, double top, double right, double bottom)
        {
            return Add(VGCore.cdrShapeType.cdrEllipseShape, Curve.Ellipse(left, top, right, bottom));
        }

        public Shape CreateCurve(Curve source)
        {
            return Add(VGCore.cdrShapeType.cdrCurveShape, source.GetCopy());
        }
    }

    // A bitmap export waiting for Finish, which draws the shapes and writes the PNG.
    public class ExportFilter : VGCore.ExportFilter
    {
        private readonly string path;
        private readonly List<Shape> shapes;
        private readonly int width, height;
        private readonly bool transparent, smooth;

        internal ExportFilter(string path, List<Shape> shapes, int width, int height, bool transparent, bool smooth)
        {
            this.path = path; this.shapes = shapes; this.width = width; this.height = height;
            this.transparent = transparent; this.smooth = smooth;
        }

        public void Finish()
        {
            if (shapes.Count == 0) throw new InvalidOperationException("Nada para exportar.");
            var boxes = shapes.Select(s => s.Box()).ToList();
            double left = boxes.Min(b => b[0]), bottom = boxes.Min(b => b[1]), right = boxes.Max(b => b[2]), top = boxes.Max(b => b[3]);
            double scale = width / Math.Max(right - left, 1e-9);
            int pixelsHigh = height > 0 ? height : Math.Max(1, (int)Math.Round((top - bottom) * scale));
            using (var bitmap = new Bitmap(width, pixelsHigh, PixelFormat.Format32bppArgb))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(transparent ? System.Drawing.Color.Transparent : System.Drawing.Color.White);
                g.SmoothingMode = smooth ? SmoothingMode.AntiAlias : SmoothingMode.None;
                Func<double[], PointF> map = p => new PointF((float)((p[0] - left) * scale), (float)((top - p[1]) * scale));
                foreach (Shape shape in shapes) Draw(g, shape, map, scale);
                bitmap.Save(path, ImageFormat.Png);
            }
        }

        private static void Draw(Graphics g, Shape shape, Func<double[], PointF> map, double scale)
        {
            foreach (Shape child in shape.Children) Draw(g, child, map, scale);
            if (shape.Geometry == null) return;
            using (var path = new GraphicsPath(FillMode.Alternate))
            {
                foreach (SubPath sub in shape.Geometry.SubPaths)
                {
                    path.StartFigure();
                    path.AddLines(sub.Flatten().Select(map).ToArray());
                    if (sub.Closed) path.CloseFigure();
                }
                RectangleF bounds = path.GetBounds();
                // Only uniform and fountain fills are painted. CorelDRAW also renders its other
                // fill kinds, such as pattern and texture fills, which this stub leaves unfilled.
                if (shape.Fill.Type == VGCore.cdrFillType.cdrUniformFill)
                    using (var brush = new SolidBrush(shape.Fill.UniformColor.ToDrawing())) g.FillPath(brush, path);
                else if (shape.Fill.Type == VGCore.cdrFillType.cdrFountainFill && shape.Fill.Fountain.Colors.Count > 0 && bounds.Width > 0)
                {
                    var stops = shape.Fill.Fountain.Colors.Stops;
                    // A fountain fill is always drawn as a horizontal linear blend of its first
                    // and last colours, so its type, angle and middle colours are ignored, unlike
                    // in CorelDRAW.
                    using (var brush = new LinearGradientBrush(new RectangleF(bounds.X - 1, bounds.Y, bounds.Width + 2, bounds.Height),
                        stops[0].Color.ToDrawing(), stops[stops.Count - 1].Color.ToDrawing(), 0f))
                        g.FillPath(brush, path);
                }
                if (shape.Clip != null)
                {
                    GraphicsState state = g.Save();
                    g.SetClip(path, CombineMode.Intersect);
                    foreach (Shape content in shape.Clip.Items) Draw(g, content, map, scale);
                    g.Restore(state);
                }
                if (shape.Outline.Type != VGCore.cdrOutlineType.cdrNoOutline)
                    using (var pen = new Pen(shape.Outline.Color.ToDrawing(), (float)Math.Max(1, shape.Outline.Width * scale))) g.DrawPath(pen, path);
            }
        }
    }
}
