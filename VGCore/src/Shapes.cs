/*
 * The shapes inside a group or a PowerClip. Indexes run from 1 to Count.
 */
namespace VGCore
{
    public interface Shapes
    {
        int Count { get; }
        Shape this[int Index] { get; }
    }
}
