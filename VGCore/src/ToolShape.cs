/*
 * The ToolShape coclass interface: IVGToolShape under the name that callers use, created as
 * ToolShapeClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(ToolShapeClass))]
    public interface ToolShape : IVGToolShape
    {
    }
}
