/*
 * A list of shapes that belong to no group: the selection, or one built with CreateShapeRange.
 * Indexes run from 1 to Count.
 */
namespace VGCore
{
    public interface ShapeRange
    {
        int Count { get; }
        Shape this[int Index] { get; }
        void Add(Shape Shape);
        void CreateSelection();
    }
}
