/*
 * Which text properties split a range into runs; cdrTextPropertyAll takes them all.
 */
namespace VGCore
{
    public enum cdrTextPropertySet
    {
        cdrTextPropertyAll = -1,
    }
}
