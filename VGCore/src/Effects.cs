/*
 * The Effects coclass interface: IVGEffects under the name that callers use, created as
 * EffectsClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(EffectsClass))]
    public interface Effects : IVGEffects
    {
    }
}
