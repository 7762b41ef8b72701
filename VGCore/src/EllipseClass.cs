/*
 * Wraps an ellipse as a creatable COM class whose center and radii are set from doubles and read
 * back through out parameters.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4BBE003C-BB70-4076-A7A4-B57024E9BD71"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class EllipseClass : IVGEllipse, Ellipse
    {
        [DispId(0x60020010), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCenterPosition([In] double PositionX, [In] double PositionY);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020011)]
        public virtual extern void GetCenterPosition(out double PositionX, out double PositionY);
        /// <summary>
        /// VRadius is optional and becomes 0.0 when omitted; the wrapper passes that value on and
        /// does not substitute HRadius.
        /// </summary>
        [DispId(0x60020012), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRadius([In] double HRadius, [In, Optional, DefaultParameterValue(0.0)] double VRadius);
        /// <summary>
        /// Both radii come back through out parameters, so callers declare two doubles and read
        /// them after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020013)]
        public virtual extern void GetRadius(out double HRadius, out double VRadius);
    }
}
