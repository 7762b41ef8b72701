/*
 * Wraps the application's collection of open documents as a creatable COM class, so .NET code can
 * walk it with foreach.
 */
namespace VGCore
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4BBE0027-BB70-4076-A7A4-B57024E9BD71"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class DocumentsClass : IVGDocuments, Documents, IEnumerable
    {
        /// <summary>
        /// Dispatch id -4 is the standard COM enumerator slot. The custom marshaler turns the
        /// returned IEnumVARIANT into an IEnumerator, and that conversion is what lets foreach
        /// iterate the collection.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie=null, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalTypeRef=null)]
        public virtual extern IEnumerator GetEnumerator();
    }
}
