/*
 * Properties to copy, as bit values 1, 2, 4 and 8 that combine with OR.
 */
namespace VGCore
{
    public enum cdrCopyProperties
    {
        cdrCopyOutlineColor = 1,
        cdrCopyOutlinePen = 2,
        cdrCopyFill = 4,
        cdrCopyTextAttrs = 8,
    }
}
