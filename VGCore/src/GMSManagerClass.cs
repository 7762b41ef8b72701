/*
 * Lets managed code run a stored macro, named by module and macro, inside the application through
 * COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	[ComImport]
	[Guid("4BBE0047-BB70-4076-A7A4-B57024E9BD71")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(2)]
	public class GMSManagerClass : IVGGMSManager, GMSManager
	{
		/// <summary>
		/// Parameters is marked both in and out, so after the call the caller's array holds
		/// whatever the macro left in it. The result comes back as a VARIANT.
		/// </summary>
		[DispId(1610743809)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual object RunMacro([In][MarshalAs(UnmanagedType.BStr)] string ModuleName, [In][MarshalAs(UnmanagedType.BStr)] string MacroName, [In][Out] ref object[] Parameters);
	}
}
