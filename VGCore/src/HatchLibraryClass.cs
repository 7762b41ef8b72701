/*
 * Wraps one hatch library and forwards its Activate call, which takes no arguments, to the
 * application through COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	[ComImport]
	[Guid("4BBE004D-BB70-4076-A7A4-B57024E9BD71")]
	[TypeLibType(2)]
	[ClassInterface(ClassInterfaceType.None)]
	public class HatchLibraryClass : IVGHatchLibrary, HatchLibrary
	{
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Activate();
	}
}
