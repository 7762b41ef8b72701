/*
 * One element of a path: a start, a line or curve end, or a control point, at a position in
 * document units.
 */
namespace VGCore
{
    public interface CurveElement
    {
        cdrCurveElementType ElementType { get; }
        double PositionX { get; }
        double PositionY { get; }
    }
}
