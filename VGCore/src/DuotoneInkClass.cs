/*
 * Wraps one duotone ink's tone curve as a creatable COM class. Its handles can be read or written
 * one at a time by index, added, removed or searched by x and y, or swapped in bulk as arrays. The
 * curve can also be reset, loaded, saved or sampled level by level.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4BBE0029-BB70-4076-A7A4-B57024E9BD71")]
    public class DuotoneInkClass : IVGDuotoneInk, DuotoneInk
    {
        /// <summary>
        /// get_HandleY and set_HandleY share dispatch id 0x60020005, so together they form one
        /// indexed property with a getter and a setter on the COM side.
        /// </summary>
        [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_HandleY([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        public virtual extern void set_HandleY([In] int Index, [In] int pVal);
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int AddHandle([In] int x, [In] int y);
        [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveHandle([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
        public virtual extern int FindHandle([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
        public virtual extern bool Load([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Save([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_CurveLevel([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000d)]
        public virtual extern void Reset();
        [DispId(0x6002000e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int[] GetCurveLevels();
        [DispId(0x6002000f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int[] GetHandles();
        /// <summary>
        /// HandleArray is marshaled as a VARIANT, so pass the array boxed as an object. NumElements
        /// is -1 when the caller omits it.
        /// </summary>
        [DispId(0x60020010), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutHandles([In, MarshalAs(UnmanagedType.Struct)] object HandleArray, [In] int NumElements = -1);
    }
}
