/*
 * The colour stops of a gradient, indexed from 0 to Count - 1.
 */
namespace VGCore
{
    public interface FountainColors
    {
        int Count { get; }
        FountainColor this[int Index] { get; }
    }
}
