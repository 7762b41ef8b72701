/*
 * OLE object kinds: unknown, linked, embedded or static, valued 0 to 3.
 */
namespace VGCore
{
    public enum cdrOLEType
    {
        cdrOLEUnknown = 0,
        cdrOLELinked = 1,
        cdrOLEEmbedded = 2,
        cdrOLEStatic = 3,
    }
}
