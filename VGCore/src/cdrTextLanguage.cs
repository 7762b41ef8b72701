/*
 * Languages of a text range; cdrLanguageNone marks no language.
 */
namespace VGCore
{
    public enum cdrTextLanguage
    {
        cdrLanguageMixed = -1,
        cdrLanguageNone = 0,
    }
}
