/*
 * Wraps an EPS object as a creatable COM class whose only exposed member resets its crop envelope
 * inside the COM object.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("4BBE003D-BB70-4076-A7A4-B57024E9BD71"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class EPSClass : IVGEPS, EPS
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        public virtual extern void ResetCropEnvelope();
    }
}
