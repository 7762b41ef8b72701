/*
 * Imported text formatting choices: all, none, or formatting only, valued 0 to 2.
 */
namespace VGCore
{
    public enum cdrImportTextFormatting
    {
        cdrImportTextFontAndFormatting = 0,
        cdrImportNoFormatting = 1,
        cdrImportFormattingOnly = 2,
    }
}
