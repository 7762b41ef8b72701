/*
 * Image color modes. Values 0 and 2 to 7 match cdrImageType's kinds, while 1, 8 and 9 differ.
 */
namespace VGCore
{
    public enum cdrImageMode
    {
        cdrImageBlackWhite = 0,
        cdrImageGrayscale16 = 1,
        cdrImageGrayscale = 2,
        cdrImagePaletted = 3,
        cdrImageRGB = 4,
        cdrImageCMYK = 5,
        cdrImageDuotone = 6,
        cdrImageLAB = 7,
        cdrImageRGB48 = 8,
        cdrImageMultiChannel = 9,
    }
}
