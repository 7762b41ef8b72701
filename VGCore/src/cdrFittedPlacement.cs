/*
 * Fitted placement: left, right or center, valued 0 to 2.
 */
namespace VGCore
{
    public enum cdrFittedPlacement
    {
        cdrLeftPlacement = 0,
        cdrRightPlacement = 1,
        cdrCenterPlacement = 2,
    }
}
