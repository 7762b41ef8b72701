/*
 * Stand-in for CorelDRAW's shapes (part of stubs/CorelDRAW, which stands in for the CorelDRAW object
 * model): rectangles, ellipses and curves held as paths in document units, groups, PowerClip
 * contents, shape ranges and the contour effect. Move, Rotate, Duplicate, Group, UngroupAllEx,
 * Delete and ConvertToCurves change the drawing for real; collections count from 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace CorelDRAW
{
    public class Shape : VGCore.Shape
    {
        internal readonly Document Doc;
        internal List<Shape> Owner;                 // the list that holds it: a layer's, a group's or a PowerClip's
        internal Curve Geometry;                    // null for a group
        internal readonly List<Shape> Children = new List<Shape>();
        internal PowerClip Clip;
        private double? rotationCenterX, rotationCenterY;

        internal Shape(Document doc, VGCore.cdrShapeType type, Curve geometry)
        {
            Doc = doc;
            Type = type;
            Geometry = geometry;
            StaticID = doc.Application.NextId();
            Outline.Width = doc.Application.ConvertUnits(0.2, VGCore.cdrUnit.cdrMillimeter, doc.Unit);
        }

        public VGCore.cdrShapeType Type { get; private set; }
        public int StaticID { get; private set; }
        public string Name { get; set; } = "";
        public Fill Fill { get; } = new Fill();
        public Outline Outline { get; } = new Outline();
        public PowerClip PowerClip { get { return Clip; } }
        public Application Application { get { return Doc.Application; } }
        public Layer Layer { get { return Doc.Layers.First(l => Root().Owner == l.Items); } }
        public Shapes Shapes { get { return new Shapes(Children); } }
        // The path itself, for a curve shape only.
        public Curve Curve { get { return Type == VGCore.cdrShapeType.cdrCurveShape ? Geometry : null; } }
        public Curve DisplayCurve
        {
            get
            {
                if (Geometry == null) throw new InvalidOperationException("Um grupo não tem curva.");
                return Geometry.GetCopy();
            }
        }

        private Shape Root()
        {
            Shape top = this;
            for (Shape up = Doc.Parent(top); up != null; up = Doc.Parent(up)) top = up;
            return top;
        }

        // Left, bottom, right, top in document units; a group's is its children's.
        internal double[] Box()
        {
            if (Geometry != null) return Geometry.Box();
            var boxes = Children.Select(c => c.Box()).ToList();
            return new[] { boxes.Min(b => b[0]), boxes.Min(b => b[1]), boxes.Max(b => b[2]), boxes.Max(b => b[3]) };
        }

        public double LeftX { get { return Box()[0]; } }
        public double BottomY { get { return Box()[1]; } }
        public double RightX { get { return Box()[2]; } }
        public double TopY { get { return Box()[3]; } }
        public double SizeWidth { get { return RightX - LeftX; } }
        public double SizeHeight { get { return TopY - BottomY; } }

        public void GetBoundingBox(out double x, out double y, out double width, out double height, bool useOutline = false)
        {
            // The useOutline argument is ignored, so the box never widens by the outline's width
            // as CorelDRAW's does when it is true.
            double[] box = Box();
            x = box[0]; y = box[1]; width = box[2] - box[0]; height = box[3] - box[1];
        }

        public double RotationCenterX
        {
            get { return rotationCenterX ?? (LeftX + RightX) / 2; }
            set { rotationCenterX = value; }
        }

        public double RotationCenterY
        {
            get { return rotationCenterY ?? (BottomY + TopY) / 2; }
            set { rotationCenterY = value; }
        }

        internal void Transform(Func<double[], double[]> map)
        {
            if (Geometry != null) Geometry.Transform(map);
            foreach (Shape child in Children) child.Transform(map);
            if (Clip != null && Clip.ContentsLocked) foreach (Shape content in Clip.Items) content.Transform(map);
        }

        public void Move(double deltaX, double deltaY)
        {
            Transform(p => new[] { p[0] + deltaX, p[1] + deltaY });
            if (rotationCenterX.HasValue) rotationCenterX += deltaX;
            if (rotationCenterY.HasValue) rotationCenterY += deltaY;
        }

        // Counter-clockwise, in degrees, about the rotation centre.
        public void Rotate(double angle)
        {
            double cx = RotationCenterX, cy = RotationCenterY;
            double sin = Math.Sin(angle * Math.PI / 180), cos = Math.Cos(angle * Math.PI / 180);
            Transform(p => new[] { cx + (p[0] - cx) * cos - (p[1] - cy) * sin, cy + (p[0] - cx) * sin + (p[1] - cy) * cos });
        }

        private Shape Copy()
        {
            var copy = new Shape(Doc, Type, Geometry == null ? null : Geometry.GetCopy()) { Name = Name };
            copy.Fill.CopyAssign(Fill);
            copy.Outline.CopyAssign(Outline);
            foreach (Shape child in Children) { Shape c = child.Copy(); c.Owner = copy.Children; copy.Children.Add(c); }
            if (Clip != null)
            {
                copy.Clip = new PowerClip { ContentsLocked = Clip.ContentsLocked };
                foreach (Shape content in Clip.Items) { Shape c = content.Copy(); c.Owner = copy.Clip.Items; copy.Clip.Items.Add(c); }
            }
            return copy;
        }

        // A copy just above this shape, moved by the offset.
        public Shape Duplicate(double offsetX = 0, double offsetY = 0)
        {
            Shape copy = Copy();
            copy.Owner = Owner;
            Owner.Insert(Owner.IndexOf(this) + 1, copy);
            copy.Move(offsetX, offsetY);
            return copy;
        }

        public void Delete()
        {
            Owner.Remove(this);
            Doc.Selection.Remove(this);
        }

        public void OrderToFront()
        {
            Owner.Remove(this);
            Owner.Add(this);
        }

        public void ConvertToCurves()
        {
            if (Geometry != null) Type = VGCore.cdrShapeType.cdrCurveShape;
        }

        // Breaks every level of grouping; the pieces take the group's place.
        public ShapeRange UngroupAllEx()
        {
            var leaves = new ShapeRange(Doc.Application);
            if (Type != VGCore.cdrShapeType.cdrGroupShape) { leaves.Add(this); return leaves; }
            int at = Owner.IndexOf(this);
            Owner.RemoveAt(at);
            foreach (Shape leaf in Leaves())
            {
                leaf.Owner = Owner;
                Owner.Insert(at++, leaf);
                leaves.Add(leaf);
            }
            return leaves;
        }

        private IEnumerable<Shape> Leaves()
        {
            return Type == VGCore.cdrShapeType.cdrGroupShape ? Children.SelectMany(c => c.Leaves()) : new[] { this };
        }

        // Puts this shape inside the container's PowerClip.
        public void AddToPowerClip(Shape container)
        {
            Owner.Remove(this);
            if (container.Clip == null) container.Clip = new PowerClip();
            Owner = container.Clip.Items;
            Owner.Add(this);
        }

        // A contour shape just below this one, its outline offset by Offset: outward for
        // cdrContourOutside, inward otherwise.
        public Effect CreateContour(VGCore.cdrContourDirection direction, double offset, int steps,
            VGCore.cdrFountainFillBlendType blendType, Color outlineColor, Color fillColor, Color fillColor2,
            int spacingAccel, int colorAccel, VGCore.cdrContourEndCapType endCapType,
            VGCore.cdrContourCornerType cornerType, double miterLimit)
        {
            // Steps, blend type, the three colour arguments, the accelerations and the end cap are
            // all ignored. A single contour shape is made at the offset with the source's own fill
            // and outline, whereas CorelDRAW builds the requested number of steps coloured from
            // the colour arguments.
            if (Geometry == null) throw new InvalidOperationException("Um grupo não aceita contorno.");
            JoinType join = cornerType == VGCore.cdrContourCornerType.cdrContourCornerRound ? JoinType.Round
                : cornerType == VGCore.cdrContourCornerType.cdrContourCornerBevel ? JoinType.Bevel : JoinType.Miter;
            double delta = direction == VGCore.cdrContourDirection.cdrContourOutside ? offset : -offset;
            var contour = new Shape(Doc, VGCore.cdrShapeType.cdrCurveShape, Geometry.Offset(delta, join, miterLimit));
            contour.Fill.CopyAssign(Fill);
            contour.Outline.CopyAssign(Outline);
            contour.Owner = Owner;
            Owner.Insert(Owner.IndexOf(this), contour);
            return new Effect(this, contour);
        }

        VGCore.Shapes VGCore.IVGShape.Shapes { get { return Shapes; } }
        VGCore.Curve VGCore.IVGShape.DisplayCurve { get { return DisplayCurve; } }
        VGCore.Fill VGCore.IVGShape.Fill { get { return Fill; } }
        VGCore.Outline VGCore.IVGShape.Outline { get { return Outline; } }
        VGCore.PowerClip VGCore.IVGShape.PowerClip { get { return PowerClip; } }
        VGCore.Effect VGCore.IVGShape.CreateContour(VGCore.cdrContourDirection direction, double offset, int steps,
            VGCore.cdrFountainFillBlendType blendType, VGCore.Color outlineColor, VGCore.Color fillColor, VGCore.Color fillColor2,
            int spacingAccel, int colorAccel, VGCore.cdrContourEndCapType endCapType, VGCore.cdrContourCornerType cornerType, double miterLimit)
        {
            return CreateContour(direction, offset, steps, blendType, (Color)outlineColor, (Color)fillColor, (Color)fillColor2,
                spacingAccel, colorAccel, endCapType, cornerType, miterLimit);
        }
    }

    // The children of a group or a PowerClip, from 1 to Count.
    public class Shapes : VGCore.Shapes
    {
        private readonly List<Shape> items;
        internal Shapes(List<Shape> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public Shape this[int index] { get { return items[index - 1]; } }
        public ShapeRange All() { return new ShapeRange(items.Count == 0 ? null : items[0].Doc.Application, items); }
        VGCore.Shape VGCore.Shapes.this[int index] { get { return this[index]; } }
    }

    public class ShapeRange : VGCore.ShapeRange
    {
        private readonly Application app;
        private readonly List<Shape> items;

        internal ShapeRange(Application app, IEnumerable<Shape> shapes = null)
        {
            this.app = app;
            items = shapes == null ? new List<Shape>() : shapes.ToList();
        }

        public int Count { get { return items.Count; } }
        public Shape this[int index] { get { return items[index - 1]; } }

        public void Add(Shape shape)
        {
            if (!items.Contains(shape)) items.Add(shape);
        }

        public void Delete()
        {
            foreach (Shape shape in items.ToList()) shape.Delete();
        }

        public void CreateSelection()
        {
            Document doc = app.ActiveDocument;
            doc.Selection.Clear();
            doc.Selection.AddRange(items);
        }

        // One group of these shapes, where the topmost of them stood on the layer of the first.
        public Shape Group()
        {
            Shape first = items[0];
            List<Shape> layer = first.Layer.Items;
            var group = new Shape(first.Doc, VGCore.cdrShapeType.cdrGroupShape, null) { Owner = layer };
            group.Outline.Width = 0;
            layer.Insert(items.Select(s => layer.IndexOf(s)).Max() + 1, group);
            foreach (Shape shape in items)
            {
                shape.Owner.Remove(shape);
                shape.Owner = group.Children;
                group.Children.Add(shape);
            }
            return group;
        }

        VGCore.Shape VGCore.ShapeRange.this[int index] { get { return this[index]; } }
        void VGCore.ShapeRange.Add(VGCore.Shape shape) { Add((Shape)shape); }
    }

    public class PowerClip : VGCore.PowerClip
    {
        internal readonly List<Shape> Items = new List<Shape>();
        // Locked contents move with their container.
        public bool ContentsLocked { get; set; } = true;
        public Shapes Shapes { get { return new Shapes(Items); } }
        VGCore.Shapes VGCore.PowerClip.Shapes { get { return Shapes; } }
    }

    public class Effect : VGCore.Effect
    {
        private readonly Shape source, contour;
        internal Effect(Shape source, Shape contour) { this.source = source; this.contour = contour; }

        // The effect's shapes, freed from each other: the source and the contour.
        public ShapeRange Separate()
        {
            return new ShapeRange(source.Doc.Application, new[] { source, contour });
        }

        VGCore.ShapeRange VGCore.IVGEffect.Separate() { return Separate(); }
    }
}
