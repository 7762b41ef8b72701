/*
 * The EffectExtrude coclass interface: IVGEffectExtrude under the name that callers use, created as
 * EffectExtrudeClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(EffectExtrudeClass))]
    public interface EffectExtrude : IVGEffectExtrude
    {
    }
}
