/*
 * The dispatch interface of an effect. Separate detaches it from its source and returns the shapes
 * it leaves.
 */
namespace VGCore
{
    public interface IVGEffect
    {
        ShapeRange Separate();
    }
}
