/*
 * Distortion kinds: push-pull, zipper, twister and custom, valued 0 to 3.
 */
namespace VGCore
{
    public enum cdrDistortionType
    {
        cdrDistortionPushPull = 0,
        cdrDistortionZipper = 1,
        cdrDistortionTwister = 2,
        cdrDistortionCustom = 3,
    }
}
