/*
 * A shape's fill: its kind, the colour of a uniform fill and the fountain of a gradient.
 */
namespace VGCore
{
    public interface Fill
    {
        cdrFillType Type { get; }
        Color UniformColor { get; }
        FountainFill Fountain { get; }
    }
}
