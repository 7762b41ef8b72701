/*
 * Wraps a blend effect as a creatable COM class that can split the blend at a step, fuse its start
 * or end, or take its settings from another blend.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4BBE002D-BB70-4076-A7A4-B57024E9BD71")]
    public class EffectBlendClass : IVGEffectBlend, EffectBlend
    {
        /// <summary>
        /// StepNo is passed through unchanged, and the resulting Shape comes back as a COM
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Shape Split([In] int StepNo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002c)]
        public virtual extern bool FuseStart();
        [DispId(0x6002002d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool FuseEnd();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002e)]
        public virtual extern bool CopyFrom([In, MarshalAs(UnmanagedType.Interface)] EffectBlend Source);
    }
}
