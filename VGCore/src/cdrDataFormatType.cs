/*
 * Data display formats: general, date-time, linear-angular and numeric, valued 0 to 3.
 */
namespace VGCore
{
    public enum cdrDataFormatType
    {
        cdrFormatGeneral = 0,
        cdrFormatDateTime = 1,
        cdrFormatLinearAngular = 2,
        cdrFormatNumeric = 3,
    }
}
