/*
 * The dispatch interface of a shape: its kind, box, curve, fill, outline, PowerClip and children,
 * and the contour effect that offsets its outline.
 */
namespace VGCore
{
    public interface IVGShape
    {
        cdrShapeType Type { get; }
        int StaticID { get; }
        double LeftX { get; }
        double BottomY { get; }
        /// <summary>
        /// x and y are the bottom-left corner, in document units.
        /// </summary>
        void GetBoundingBox(out double x, out double y, out double Width, out double Height, bool UseOutline);
        Shapes Shapes { get; }
        Curve DisplayCurve { get; }
        Fill Fill { get; }
        Outline Outline { get; }
        /// <summary>
        /// Null for a shape that holds no PowerClip.
        /// </summary>
        PowerClip PowerClip { get; }
        Effect CreateContour(cdrContourDirection Direction, double Offset, int Steps,
            cdrFountainFillBlendType BlendType, Color OutlineColor, Color FillColor, Color FillColor2,
            int SpacingAccel, int ColorAccel, cdrContourEndCapType EndCapType,
            cdrContourCornerType CornerType, double MiterLimit);
    }
}
