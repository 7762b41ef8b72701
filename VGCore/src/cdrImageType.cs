/*
 * Image color types, valued 0 to 10. Values 8 to 10 are multichannel variants of CMYK, RGB and
 * spot.
 */
namespace VGCore
{
    public enum cdrImageType
    {
        cdrBlackAndWhiteImage = 0,
        cdr16ColorsImage = 1,
        cdrGrayscaleImage = 2,
        cdrPalettedImage = 3,
        cdrRGBColorImage = 4,
        cdrCMYKColorImage = 5,
        cdrDuotoneImage = 6,
        cdrLABImage = 7,
        cdrCMYKMultiChannelImage = 8,
        cdrRGBMultiChannelImage = 9,
        cdrSpotMultiChannelImage = 10,
    }
}
