/*
 * Kinds of data value: string, number, event and action, valued 0 to 3.
 */
namespace VGCore
{
    public enum cdrDataType
    {
        cdrDataTypeString = 0,
        cdrDataTypeNumber = 1,
        cdrDataTypeEvent = 2,
        cdrDataTypeAction = 3,
    }
}
