/*
 * The TextRange coclass interface: IVGTextRange under the name that callers use, created as
 * TextRangeClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(TextRangeClass))]
    public interface TextRange : IVGTextRange
    {
    }
}
