/*
 * Wraps an export filter as a creatable COM class that can be reset, finished, or shown as a
 * dialog.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("4BBE003E-BB70-4076-A7A4-B57024E9BD71")]
    public class ExportFilterClass : ICorelExportFilter, ExportFilter
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Reset();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Finish();
        /// <summary>
        /// hWnd is an optional int that is 0 when omitted, and the bool result comes from the COM
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern bool ShowDialog([In, Optional, DefaultParameterValue(0)] int hWnd);
    }
}
