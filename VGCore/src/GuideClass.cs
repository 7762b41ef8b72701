/*
 * Wraps a guide line, which can be read or placed in two ways: by two points, or by one point and
 * an angle. The getters fill their out parameters with the values the application returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	[ComImport]
	[Guid("4BBE0049-BB70-4076-A7A4-B57024E9BD71")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(2)]
	public class GuideClass : IVGGuide, Guide
	{
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void MakeEditable();

		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void GetPoints(out double Point1X, out double Point1Y, out double Point2X, out double Point2Y);

		/// <summary>
		/// GetPointAndAngle and SetPointAndAngle mirror GetPoints and SetPoints. They describe the
		/// line by a single point plus Angle instead of by a second point.
		/// </summary>
		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void GetPointAndAngle(out double PointX, out double PointY, out double Angle);

		[DispId(1610743818)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SetPoints([In] double Point1X, [In] double Point1Y, [In] double Point2X, [In] double Point2Y);

		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SetPointAndAngle([In] double PointX, [In] double PointY, [In] double Angle);
	}
}
