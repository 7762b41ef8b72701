/*
 * The ToolShapeAttributes coclass interface: IVGToolShapeAttributes under the name that callers use, created as
 * ToolShapeAttributesClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(ToolShapeAttributesClass))]
    public interface ToolShapeAttributes : IVGToolShapeAttributes
    {
    }
}
