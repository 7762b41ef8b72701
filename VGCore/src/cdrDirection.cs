/*
 * Four directions: left, right, up and down, valued 0 to 3.
 */
namespace VGCore
{
    public enum cdrDirection
    {
        cdrLeft = 0,
        cdrRight = 1,
        cdrUp = 2,
        cdrDown = 3,
    }
}
