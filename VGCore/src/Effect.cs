/*
 * The Effect coclass interface: IVGEffect under the name that callers use, created as EffectClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(EffectClass))]
    public interface Effect : IVGEffect
    {
    }
}
