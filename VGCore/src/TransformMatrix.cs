/*
 * The TransformMatrix object as its callers name it. No member of it is called from this product.
 */
namespace VGCore
{
    public interface TransformMatrix
    {
    }
}
