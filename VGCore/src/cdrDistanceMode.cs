/*
 * Distance handling: no offset, offset or spacing, valued 0 to 2.
 */
namespace VGCore
{
    public enum cdrDistanceMode
    {
        cdrModeNoOffset = 0,
        cdrModeOffset = 1,
        cdrModeSpacing = 2,
    }
}
