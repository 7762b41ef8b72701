/*
 * Wraps a duotone setting as a creatable COM class. It gives indexed access to its inks, copies to
 * and from another duotone, resets overprints, and loads or saves by file name. Every call runs
 * inside the COM object.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4BBE0028-BB70-4076-A7A4-B57024E9BD71")]
    public class DuotoneClass : IVGDuotone, Duotone
    {
        /// <summary>
        /// Index goes to the COM object unchanged; this wrapper does no bounds check of its own.
        /// </summary>
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DuotoneInk get_Inks([In] int Index);
        [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Duotone GetCopy();
        /// <summary>
        /// CopyAssign writes the argument's settings into this object; GetCopy instead returns a
        /// separate Duotone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
        public virtual extern void CopyAssign([In, MarshalAs(UnmanagedType.Interface)] Duotone Duotone);
        [DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetOverprints();
        /// <summary>
        /// File names are marshaled as BSTRs, and the bool result comes straight from the COM
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)]
        public virtual extern bool Load([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Save([MarshalAs(UnmanagedType.BStr), In] string FileName);
    }
}
