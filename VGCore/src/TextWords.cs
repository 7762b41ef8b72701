/*
 * The TextWords coclass interface: IVGTextWords under the name that callers use, created as
 * TextWordsClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(TextWordsClass))]
    public interface TextWords : IVGTextWords
    {
    }
}
