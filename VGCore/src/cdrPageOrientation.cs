/*
 * Page orientation, where portrait is 0 and landscape is 1.
 */
namespace VGCore
{
    public enum cdrPageOrientation
    {
        cdrPortrait = 0,
        cdrLandscape = 1,
    }
}
