/*
 * A gradient fill, reached for its colour stops.
 */
namespace VGCore
{
    public interface FountainFill
    {
        FountainColors Colors { get; }
    }
}
