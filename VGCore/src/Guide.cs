/*
 * The Guide coclass interface: IVGGuide under the name that callers use, created as
 * GuideClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(GuideClass))]
    public interface Guide : IVGGuide
    {
    }
}
