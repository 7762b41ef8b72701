/*
 * Character sets of a text range; cdrCharSetMixed stands for a range that mixes several.
 */
namespace VGCore
{
    public enum cdrTextCharSet
    {
        cdrCharSetMixed = -1,
        cdrCharSetANSI = 0,
    }
}
