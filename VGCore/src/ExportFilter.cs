/*
 * The ExportFilter coclass interface: ICorelExportFilter under the name that callers use, created as
 * ExportFilterClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(ExportFilterClass))]
    public interface ExportFilter : ICorelExportFilter
    {
    }
}
