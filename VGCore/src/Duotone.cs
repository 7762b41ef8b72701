/*
 * The Duotone coclass interface: IVGDuotone under the name that callers use, created as
 * DuotoneClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(DuotoneClass))]
    public interface Duotone : IVGDuotone
    {
    }
}
