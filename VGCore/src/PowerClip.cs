/*
 * The contents clipped inside a container shape.
 */
namespace VGCore
{
    public interface PowerClip
    {
        Shapes Shapes { get; }
    }
}
