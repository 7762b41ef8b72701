/*
 * Wraps an envelope effect as a creatable COM class. It can select a preset by index, copy
 * settings from another envelope, or build the envelope from a Shape or a Curve. The Shape and
 * Curve copy methods share one parameter list, so the same options apply whichever source is used.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4BBE0033-BB70-4076-A7A4-B57024E9BD71")]
    public class EffectEnvelopeClass : IVGEffectEnvelope, EffectEnvelope
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
        public virtual extern void Select([In] int PresetIndex);
        [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] EffectEnvelope Source);
        /// <summary>
        /// The type library marks this method hidden, so object browsers do not list it.
        /// CopyFromShape accepts the same Shape and adds further options.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool CreateFrom([In, MarshalAs(UnmanagedType.Interface)] Shape Shape);
        /// <summary>
        /// Every parameter after Source is optional. When omitted, Mode defaults to
        /// cdrEnvelopePutty, KeepLines to false and CopyMode to cdrEnvelopeCenter, and
        /// CornerIndices, marshaled as a VARIANT, is simply left out.
        /// </summary>
        [DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CopyFromShape([In, MarshalAs(UnmanagedType.Interface)] Shape Source, [In, Optional, DefaultParameterValue(cdrEnvelopeMode.cdrEnvelopePutty), MarshalAs(UnmanagedType.I4)] cdrEnvelopeMode Mode, [In, Optional, DefaultParameterValue(false)] bool KeepLines, [In, Optional, MarshalAs(UnmanagedType.I4), DefaultParameterValue(cdrEnvelopeCopyMode.cdrEnvelopeCenter)] cdrEnvelopeCopyMode CopyMode, [In, MarshalAs(UnmanagedType.Struct), Optional] object CornerIndices);
        [DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CopyFromCurve([In, MarshalAs(UnmanagedType.Interface)] Curve Source, [In, Optional, DefaultParameterValue(cdrEnvelopeMode.cdrEnvelopePutty), MarshalAs(UnmanagedType.I4)] cdrEnvelopeMode Mode, [In, Optional, DefaultParameterValue(false)] bool KeepLines, [In, MarshalAs(UnmanagedType.I4), Optional, DefaultParameterValue(cdrEnvelopeCopyMode.cdrEnvelopeCenter)] cdrEnvelopeCopyMode CopyMode, [In, MarshalAs(UnmanagedType.Struct), Optional] object CornerIndices);
    }
}
