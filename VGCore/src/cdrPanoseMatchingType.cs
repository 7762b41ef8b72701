/*
 * Panose matching choices: prompt, temporary or permanent, valued 0 to 2.
 */
namespace VGCore
{
    public enum cdrPanoseMatchingType
    {
        cdrPanosePrompt = 0,
        cdrPanoseTemporary = 1,
        cdrPanosePermanent = 2,
    }
}
