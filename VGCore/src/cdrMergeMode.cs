/*
 * Merge modes, identified by fixed numeric codes rather than a running count.
 */
namespace VGCore
{
    public enum cdrMergeMode
    {
        cdrMergeNormal = 0,
        cdrMergeAND = 1,
        cdrMergeOR = 2,
        cdrMergeXOR = 3,
        /// <summary>
        /// The values skip 4 and 5 here, and later skip 21 to 23, 25, 26, 32 and 35. Iterate the
        /// declared members rather than a numeric range.
        /// </summary>
        cdrMergeInvert = 6,
        cdrMergeAdd = 7,
        cdrMergeSubtract = 8,
        cdrMergeMultiply = 9,
        cdrMergeDivide = 10,
        cdrMergeIfLighter = 11,
        cdrMergeIfDarker = 12,
        cdrMergeTexturize = 13,
        cdrMergeColor = 14,
        cdrMergeHue = 15,
        cdrMergeSaturation = 16,
        cdrMergeLightness = 17,
        cdrMergeRed = 18,
        cdrMergeGreen = 19,
        cdrMergeBlue = 20,
        cdrMergeDifference = 24,
        cdrMergeBehind = 27,
        cdrMergeScreen = 28,
        cdrMergeOverlay = 29,
        cdrMergeSoftlight = 30,
        cdrMergeHardlight = 31,
        cdrMergeDodge = 33,
        cdrMergeBurn = 34,
        cdrMergeExclusion = 36,
    }
}
