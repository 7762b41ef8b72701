/*
 * The EffectDistortion coclass interface: IVGEffectDistortion under the name that callers use, created as
 * EffectDistortionClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(EffectDistortionClass))]
    public interface EffectDistortion : IVGEffectDistortion
    {
    }
}
