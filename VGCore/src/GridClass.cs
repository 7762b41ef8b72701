/*
 * Wraps the drawing grid so managed code can set its horizontal and vertical spacing in one call
 * to the application.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	[ComImport]
	[Guid("4BBE0048-BB70-4076-A7A4-B57024E9BD71")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(2)]
	public class GridClass : IVGGrid, Grid
	{
		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SetFrequency([In] double GridX, [In] double GridY);
	}
}
