/*
 * Overprint states as single bits 1, 2 and 4, with invalid at 1.
 */
namespace VGCore
{
    public enum cdrOverprintState
    {
        cdrOverprintInvalid = 1,
        cdrOverprintOn = 2,
        cdrOverprintOff = 4,
    }
}
