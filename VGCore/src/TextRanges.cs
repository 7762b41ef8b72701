/*
 * The TextRanges coclass interface: IVGTextRanges under the name that callers use, created as
 * TextRangesClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(TextRangesClass))]
    public interface TextRanges : IVGTextRanges
    {
    }
}
