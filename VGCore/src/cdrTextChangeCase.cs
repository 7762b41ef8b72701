/*
 * How a text range changes case. No member is named here.
 */
namespace VGCore
{
    public enum cdrTextChangeCase
    {
    }
}
