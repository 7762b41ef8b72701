/*
 * Envelope modes: horizontal, original, putty and vertical, valued 0 to 3.
 */
namespace VGCore
{
    public enum cdrEnvelopeMode
    {
        cdrEnvelopeHorizontal = 0,
        cdrEnvelopeOriginal = 1,
        cdrEnvelopePutty = 2,
        cdrEnvelopeVertical = 3,
    }
}
