/*
 * Guide orientations 0 to 2, plus cdrAllGuides at -1 covering every kind.
 */
namespace VGCore
{
    public enum cdrGuideType
    {
        cdrAllGuides = -1,
        cdrHorizontalGuide = 0,
        cdrVerticalGuide = 1,
        cdrSlantedGuide = 2,
    }
}
