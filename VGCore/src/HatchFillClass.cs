/*
 * Wraps a hatch fill. Callers can adjust its fill and line scales, clear its background color, add
 * line patterns, save it to a named library, and pick a stored hatch by library and by name or
 * index. Every method forwards to the application through COM, so the state lives there and the
 * getters return what it holds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	[ComImport]
	[Guid("4BBE004A-BB70-4076-A7A4-B57024E9BD71")]
	[TypeLibType(2)]
	[ClassInterface(ClassInterfaceType.None)]
	public class HatchFillClass : IVGHatchFill, HatchFill
	{
		[DispId(1610743828)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SetNoBackColor();

		[DispId(1610743829)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SetFillScale([In] double FillScale);

		[DispId(1610743830)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual double GetFillScale();

		[DispId(1610743831)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SetLineScale([In] double LineScale);

		[DispId(1610743832)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual double GetLineScale();

		/// <summary>
		/// Only Angle and Spacing are required. Omitted numbers default to zero, except Width and
		/// DashDotLength, which default to -1. Color and Style are passed as COM interfaces, and
		/// the new pattern comes back as a HatchPattern.
		/// </summary>
		[DispId(1610743833)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual HatchPattern AddPattern([In] double Angle, [In] double Spacing, [In][Optional][DefaultParameterValue(0.0)] double Shift, [In][Optional][DefaultParameterValue(0.0)] double OriginX, [In][Optional][DefaultParameterValue(0.0)] double OriginY, [In][Optional][DefaultParameterValue(-1.0)] double Width, [In][Optional][MarshalAs(UnmanagedType.Interface)] Color Color, [In][Optional][MarshalAs(UnmanagedType.Interface)] OutlineStyle Style, [In][Optional][DefaultParameterValue(-1.0)] double DashDotLength, [In][Optional][DefaultParameterValue(0.0)] double PenWidth);

		/// <summary>
		/// HatchName is optional, so a call may give only LibraryName.
		/// </summary>
		[DispId(1610743834)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void AddToLibrary([In][MarshalAs(UnmanagedType.BStr)] string LibraryName, [In][Optional][MarshalAs(UnmanagedType.BStr)] string HatchName);

		/// <summary>
		/// HatchNameOrIndex is sent as a VARIANT, so it can carry either a name string or a numeric
		/// index. The three flags default to false, and the scales, angle and skew default to zero.
		/// </summary>
		[DispId(1610743835)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Select([In][MarshalAs(UnmanagedType.BStr)] string LibraryName, [In][MarshalAs(UnmanagedType.Struct)] object HatchNameOrIndex, [In][Optional][MarshalAs(UnmanagedType.Interface)] Color BackColor, [In][Optional][DefaultParameterValue(false)] bool TransformWithShape, [In][Optional][DefaultParameterValue(false)] bool ScaleLinesWithShape, [In][Optional][DefaultParameterValue(false)] bool UseWorldCoordinates, [In][Optional][DefaultParameterValue(0.0)] double FillScale, [In][Optional][DefaultParameterValue(0.0)] double LineScale, [In][Optional][DefaultParameterValue(0.0)] double FillAngle, [In][Optional][DefaultParameterValue(0.0)] double FillSkew);
	}
}
