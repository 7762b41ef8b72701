/*
 * The Grid coclass interface: IVGGrid under the name that callers use, created as
 * GridClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(GridClass))]
    public interface Grid : IVGGrid
    {
    }
}
