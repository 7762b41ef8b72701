/*
 * A layer of a page, as the text range classes return it. Nothing here calls its members
 * early-bound: the program reaches them late-bound.
 */
namespace VGCore
{
    public interface Layer
    {
    }
}
