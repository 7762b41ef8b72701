/*
 * Stand-in for CorelDRAW's paths (part of stubs/CorelDRAW, which stands in for the CorelDRAW
 * object model). A Curve holds subpaths of line and cubic Bezier segments in document units.
 * GetCurveInfo lists them as start, control, curve and line elements; the contour offsets them with
 * Clipper2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace CorelDRAW
{
    public class SubPath
    {
        // Each node is an end point; a Bezier segment's end carries its two control points before it.
        internal readonly List<double[]> Nodes = new List<double[]>();
        internal readonly List<double[][]> Controls = new List<double[][]>();
        public bool Closed { get; set; }

        internal SubPath(double x, double y)
        {
            Nodes.Add(new[] { x, y });
            Controls.Add(null);
        }

        /// <summary>
        /// Always appends at the end and returns nothing, whereas CorelDRAW's method also takes an
        /// AppendAtBeginning option and returns the new segment.
        /// </summary>
        public void AppendLineSegment(double x, double y)
        {
            Nodes.Add(new[] { x, y });
            Controls.Add(null);
        }

        public void AppendCurveSegment2(double x1, double y1, double x2, double y2, double x, double y)
        {
            Nodes.Add(new[] { x, y });
            Controls.Add(new[] { new[] { x1, y1 }, new[] { x2, y2 } });
        }

        internal SubPath Copy()
        {
            var copy = new SubPath(0, 0) { Closed = Closed };
            copy.Nodes.Clear();
            copy.Controls.Clear();
            for (int i = 0; i < Nodes.Count; i++)
            {
                copy.Nodes.Add((double[])Nodes[i].Clone());
                copy.Controls.Add(Controls[i] == null ? null : Controls[i].Select(c => (double[])c.Clone()).ToArray());
            }
            return copy;
        }

        // The path as points, each Bezier segment cut into 16 lines.
        internal List<double[]> Flatten()
        {
            var points = new List<double[]> { Nodes[0] };
            for (int i = 1; i < Nodes.Count; i++)
            {
                if (Controls[i] == null) { points.Add(Nodes[i]); continue; }
                double[] a = Nodes[i - 1], b = Controls[i][0], c = Controls[i][1], d = Nodes[i];
                for (int s = 1; s <= 16; s++)
                {
                    double t = s / 16.0, u = 1 - t;
                    points.Add(new[] {
                        u * u * u * a[0] + 3 * u * u * t * b[0] + 3 * u * t * t * c[0] + t * t * t * d[0],
                        u * u * u * a[1] + 3 * u * u * t * b[1] + 3 * u * t * t * c[1] + t * t * t * d[1] });
                }
            }
            return points;
        }
    }

    public class CurveElement : VGCore.CurveElement
    {
        public VGCore.cdrCurveElementType ElementType { get; internal set; }
        public double PositionX { get; internal set; }
        public double PositionY { get; internal set; }
    }

    public class Curve : VGCore.Curve
    {
        internal readonly List<SubPath> SubPaths = new List<SubPath>();

        public SubPath CreateSubPath(double x, double y)
        {
            var path = new SubPath(x, y);
            SubPaths.Add(path);
            return path;
        }

        public Array GetCurveInfo()
        {
            var elements = new List<CurveElement>();
            foreach (SubPath path in SubPaths)
            {
                Func<VGCore.cdrCurveElementType, double[], CurveElement> element = (type, p) =>
                    new CurveElement { ElementType = type, PositionX = p[0], PositionY = p[1] };
                elements.Add(element(VGCore.cdrCurveElementType.cdrElementStart, path.Nodes[0]));
                for (int i = 1; i < path.Nodes.Count; i++)
                {
                    if (path.Controls[i] == null)
                    {
                        elements.Add(element(VGCore.cdrCurveElementType.cdrElementLine, path.Nodes[i]));
                        continue;
                    }
                    elements.Add(element(VGCore.cdrCurveElementType.cdrElementControl, path.Controls[i][0]));
                    elements.Add(element(VGCore.cdrCurveElementType.cdrElementControl, path.Controls[i][1]));
                    elements.Add(element(VGCore.cdrCurveElementType.cdrElementCurve, path.Nodes[i]));
                }
                double[] first = path.Nodes[0], last = path.Nodes[path.Nodes.Count - 1];
                if (path.Closed && (first[0] != last[0] || first[1] != last[1]))
                    elements.Add(element(VGCore.cdrCurveElementType.cdrElementLine, first));
            }
            return elements.ToArray();
        }

        public Curve GetCopy()
        {
            var copy = new Curve();
            copy.SubPaths.AddRange(SubPaths.Select(p => p.Copy()));
            return copy;
        }

        public void CopyAssign(Curve source)
        {
            SubPaths.Clear();
            SubPaths.AddRange(source.SubPaths.Select(p => p.Copy()));
        }

        internal void Transform(Func<double[], double[]> map)
        {
            foreach (SubPath path in SubPaths)
                for (int i = 0; i < path.Nodes.Count; i++)
                {
                    path.Nodes[i] = map(path.Nodes[i]);
                    if (path.Controls[i] != null) path.Controls[i] = path.Controls[i].Select(map).ToArray();
                }
        }

        // Left, bottom, right, top of the drawn path.
        internal double[] Box()
        {
            var points = SubPaths.SelectMany(p => p.Flatten()).ToList();
            if (points.Count == 0) return new double[4];
            return new[] { points.Min(p => p[0]), points.Min(p => p[1]), points.Max(p => p[0]), points.Max(p => p[1]) };
        }

        internal static Curve Rectangle(double left, double top, double right, double bottom)
        {
            var curve = new Curve();
            SubPath path = curve.CreateSubPath(Math.Min(left, right), Math.Min(top, bottom));
            path.AppendLineSegment(Math.Max(left, right), Math.Min(top, bottom));
            path.AppendLineSegment(Math.Max(left, right), Math.Max(top, bottom));
            path.AppendLineSegment(Math.Min(left, right), Math.Max(top, bottom));
            path.Closed = true;
            return curve;
        }

        // Four Bezier quarters, the usual circle approximation.
        internal static Curve Ellipse(double left, double top, double right, double bottom)
        {
            double cx = (left + right) / 2, cy = (top + bottom) / 2, rx = Math.Abs(right - left) / 2, ry = Math.Abs(top - bottom) / 2;
            const double k = 0.5522847498;
            var curve = new Curve();
            SubPath path = curve.CreateSubPath(cx + rx, cy);
            path.AppendCurveSegment2(cx + rx, cy + k * ry, cx + k * rx, cy + ry, cx, cy + ry);
            path.AppendCurveSegment2(cx - k * rx, cy + ry, cx - rx, cy + k * ry, cx - rx, cy);
            path.AppendCurveSegment2(cx - rx, cy - k * ry, cx - k * rx, cy - ry, cx, cy - ry);
            path.AppendCurveSegment2(cx + k * rx, cy - ry, cx + rx, cy - k * ry, cx + rx, cy);
            path.Closed = true;
            return curve;
        }

        // The closed subpaths grown (positive) or shrunk (negative) by distance, with Clipper2.
        internal Curve Offset(double distance, JoinType join, double miterLimit)
        {
            var paths = new PathsD(SubPaths.Where(p => p.Closed).Select(p => new PathD(p.Flatten().Select(c => new PointD(c[0], c[1])))));
            PathsD merged = Clipper.Union(paths, new PathsD(), FillRule.EvenOdd, 6);
            PathsD grown = Clipper.InflatePaths(merged, distance, join, EndType.Polygon, miterLimit, 6, 0.0);
            var result = new Curve();
            foreach (PathD path in grown)
            {
                if (path.Count < 3) continue;
                SubPath sub = result.CreateSubPath(path[0].x, path[0].y);
                for (int i = 1; i < path.Count; i++) sub.AppendLineSegment(path[i].x, path[i].y);
                sub.Closed = true;
            }
            return result;
        }
    }
}
