/*
 * The TextTabPosition coclass interface: IVGTextTabPosition under the name that callers use, created as
 * TextTabPositionClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(TextTabPositionClass))]
    public interface TextTabPosition : IVGTextTabPosition
    {
    }
}
