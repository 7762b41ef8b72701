/*
 * Wraps a collection of effects as a creatable COM class, so .NET code can enumerate it with
 * foreach.
 */
namespace VGCore
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("4BBE0038-BB70-4076-A7A4-B57024E9BD71"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class EffectsClass : IVGEffects, Effects, IEnumerable
    {
        /// <summary>
        /// Dispatch id -4 marks the COM enumerator. The marshaler wraps the returned IEnumVARIANT
        /// as an IEnumerator, which is what foreach needs.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie=null, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalTypeRef=null)]
        public virtual extern IEnumerator GetEnumerator();
    }
}
