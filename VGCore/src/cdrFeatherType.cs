/*
 * Feathering methods, valued 0 to 4 and ending with Gaussian blur.
 */
namespace VGCore
{
    public enum cdrFeatherType
    {
        cdrFeatherInside = 0,
        cdrFeatherMiddle = 1,
        cdrFeatherOutside = 2,
        cdrFeatherAverage = 3,
        cdrFeatherGaussianBlur = 4,
    }
}
