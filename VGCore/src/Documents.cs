/*
 * The Documents coclass interface: IVGDocuments under the name that callers use, created as
 * DocumentsClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(DocumentsClass))]
    public interface Documents : IVGDocuments
    {
    }
}
