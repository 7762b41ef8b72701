/*
 * A shape's outline: whether it has one, and its colour.
 */
namespace VGCore
{
    public interface Outline
    {
        cdrOutlineType Type { get; }
        Color Color { get; }
    }
}
