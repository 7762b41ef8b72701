/*
 * Font style combinations. Values 4 to 15 pair each weight at an even value with its italic form
 * at the next odd value.
 */
namespace VGCore
{
    public enum cdrFontStyle
    {
        cdrNormalFontStyle = 0,
        cdrBoldFontStyle = 1,
        cdrItalicFontStyle = 2,
        cdrBoldItalicFontStyle = 3,
        cdrThinFontStyle = 4,
        cdrThinItalicFontStyle = 5,
        cdrExtraLightFontStyle = 6,
        cdrExtraLightItalicFontStyle = 7,
        cdrMediumFontStyle = 8,
        cdrMediumItalicFontStyle = 9,
        cdrSemiBoldFontStyle = 10,
        cdrSemiBoldItalicFontStyle = 11,
        cdrExtraBoldFontStyle = 12,
        cdrExtraBoldItalicFontStyle = 13,
        cdrHeavyFontStyle = 14,
        cdrHeavyItalicFontStyle = 15,
        /// <summary>
        /// Mixed takes 16, so cdrLightFontStyle (17) and its italic (18) do not follow the even/odd
        /// pairing used for 4 to 15.
        /// </summary>
        cdrMixedFontStyle = 16,
        cdrLightFontStyle = 17,
        cdrLightItalicFontStyle = 18,
    }
}
