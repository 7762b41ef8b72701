/*
 * One colour stop of a gradient.
 */
namespace VGCore
{
    public interface FountainColor
    {
        Color Color { get; }
    }
}
