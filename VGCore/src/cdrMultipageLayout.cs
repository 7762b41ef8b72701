/*
 * Multipage layouts, with undefined at 0 and then freeform, horizontal, vertical and grid.
 */
namespace VGCore
{
    public enum cdrMultipageLayout
    {
        cdrMultipageLayoutUndefined = 0,
        cdrMultipageLayoutFreeform = 1,
        cdrMultipageLayoutHorizontal = 2,
        cdrMultipageLayoutVertical = 3,
        cdrMultipageLayoutGrid = 4,
    }
}
