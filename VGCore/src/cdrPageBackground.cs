/*
 * Page background kind: none, a solid color, or a bitmap.
 */
namespace VGCore
{
    public enum cdrPageBackground
    {
        cdrPageBackgroundNone = 0,
        cdrPageBackgroundSolid = 1,
        cdrPageBackgroundBitmap = 2,
    }
}
