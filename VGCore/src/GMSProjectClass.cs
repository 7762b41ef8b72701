/*
 * Wraps one macro project as a COM class and forwards its Unload call to the application.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	/// <summary>
	/// Late-bound callers that use the object without naming a member reach its Name member.
	/// </summary>
	[ComImport]
	[Guid("4BBE00BA-BB70-4076-A7A4-B57024E9BD71")]
	[ClassInterface(ClassInterfaceType.None)]
	[DefaultMember("Name")]
	[TypeLibType(2)]
	public class GMSProjectClass : IVGGMSProject, GMSProject
	{
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Unload();
	}
}
