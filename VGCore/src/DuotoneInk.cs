/*
 * The DuotoneInk coclass interface: IVGDuotoneInk under the name that callers use, created as
 * DuotoneInkClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(DuotoneInkClass))]
    public interface DuotoneInk : IVGDuotoneInk
    {
    }
}
