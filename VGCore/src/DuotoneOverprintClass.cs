/*
 * Wraps a duotone overprint as a creatable COM class that can be reset or given four CMYK values
 * in one call.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("4BBE002A-BB70-4076-A7A4-B57024E9BD71")]
    public class DuotoneOverprintClass : IVGDuotoneOverprint, DuotoneOverprint
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
        public virtual extern void Reset();
        /// <summary>
        /// The four ints go to the COM object as given, in cyan, magenta, yellow, black order.
        /// </summary>
        [DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValues([In] int Cyan, [In] int Magenta, [In] int Yellow, [In] int Black);
    }
}
