/*
 * Outline justification, with -1 as undefined and then middle, inside and outside.
 */
namespace VGCore
{
    public enum cdrOutlineJustification
    {
        cdrOutlineJustificationUndefined = -1,
        cdrOutlineJustificationMiddle = 0,
        cdrOutlineJustificationInside = 1,
        cdrOutlineJustificationOutside = 2,
    }
}
