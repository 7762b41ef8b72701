/*
 * On-screen text alignment: left, right or center, valued 0 to 2.
 */
namespace VGCore
{
    public enum cdrOnScreenTextAlign
    {
        cdrLeftOnScreenText = 0,
        cdrRightOnScreenText = 1,
        cdrCenterOnScreenText = 2,
    }
}
