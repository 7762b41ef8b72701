/*
 * Declares managed wrappers for the host application's COM objects. Each class is bound by its
 * Guid to a registered COM class, and no method has a body, so the interop runtime sends every
 * call to the COM object, using the DispId to pick the member and the MarshalAs attributes to fix
 * how arguments travel: strings as BSTRs, objects as COM interface pointers or VARIANTs. Text
 * editing starts from TextRangeClass, whose methods return further TextRange objects or TextRanges
 * collections, for example from EnumRanges and FindRanges. The collection classes expose the COM
 * enumerator so that foreach works on them, and the texture-fill and tool-shape classes forward
 * calls in the same way.
 */
namespace VGCore {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime;
    using System.Reflection;
    using System.Security.Permissions;
    
    
    /// <summary>
    /// DefaultMember makes Text the member used when a late-bound caller reads or assigns the
    /// object without naming a member. TypeLibType value 2 is TypeLibTypeFlags.FCanCreate, and
    /// ClassInterface value 0 is ClassInterfaceType.None, so callers reach the members through the
    /// IVGTextRange and TextRange interfaces.
    /// </summary>
    [ComImport()]
    [DefaultMember("Text")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [Guid("4BBE00A2-BB70-4076-A7A4-B57024E9BD71")]
    public class TextRangeClass : VGCore.IVGTextRange, VGCore.TextRange {
        
        /// <summary>
        /// Methods that return a range marshal the result as a COM interface pointer, which the
        /// runtime wraps so it can be used as a TextRange; the same holds for every other
        /// interface-returning method here.
        /// </summary>
        [DispId(0x6002000e)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRange Duplicate();
        
        [DispId(0x6002004e)]
        public virtual extern void Delete();
        
        [DispId(0x6002004f)]
        public virtual extern void Select();
        
        [DispId(0x60020050)]
        public virtual extern void Copy();
        
        [DispId(0x60020051)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRange Paste();
        
        /// <summary>
        /// The enum crosses the boundary as its underlying integer value.
        /// </summary>
        [DispId(0x60020052)]
        public virtual extern void ChangeCase([In()] VGCore.cdrTextChangeCase Case);
        
        /// <summary>
        /// The wrapper does no range checking: Start and End go straight to the COM call, and a
        /// failing HRESULT surfaces as a COMException.
        /// </summary>
        [DispId(0x60020053)]
        public virtual extern void SetRange([In()] int Start, [In()] int End);
        
        /// <summary>
        /// When omitted, LanguageID is sent as cdrLanguageNone and CharSet as cdrCharSetMixed,
        /// while Font is optional with no declared default value.
        /// </summary>
        [DispId(0x60020058)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRange InsertBefore([In()] [MarshalAs(UnmanagedType.BStr)] string Text, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextLanguage.cdrLanguageNone)] VGCore.cdrTextLanguage LanguageID, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextCharSet.cdrCharSetMixed)] VGCore.cdrTextCharSet CharSet, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string Font);
        
        /// <summary>
        /// The parameter list and marshaling are the same as InsertBefore; only the DispId differs,
        /// so the call reaches a different COM member. The same pairing holds for InsertAfter and
        /// InsertAfterWide, and for Replace and ReplaceWide.
        /// </summary>
        [DispId(0x60020059)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRange InsertBeforeWide([In()] [MarshalAs(UnmanagedType.BStr)] string Text, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextLanguage.cdrLanguageNone)] VGCore.cdrTextLanguage LanguageID, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextCharSet.cdrCharSetMixed)] VGCore.cdrTextCharSet CharSet, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string Font);
        
        [DispId(0x6002005a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRange InsertAfter([In()] [MarshalAs(UnmanagedType.BStr)] string Text, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextLanguage.cdrLanguageNone)] VGCore.cdrTextLanguage LanguageID, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextCharSet.cdrCharSetMixed)] VGCore.cdrTextCharSet CharSet, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string Font);
        
        [DispId(0x6002005b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRange InsertAfterWide([In()] [MarshalAs(UnmanagedType.BStr)] string Text, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextLanguage.cdrLanguageNone)] VGCore.cdrTextLanguage LanguageID, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextCharSet.cdrCharSetMixed)] VGCore.cdrTextCharSet CharSet, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string Font);
        
        [DispId(0x6002005c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRange Replace([In()] [MarshalAs(UnmanagedType.BStr)] string Text, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextLanguage.cdrLanguageNone)] VGCore.cdrTextLanguage LanguageID, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextCharSet.cdrCharSetMixed)] VGCore.cdrTextCharSet CharSet, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string Font);
        
        [DispId(0x6002005d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRange ReplaceWide([In()] [MarshalAs(UnmanagedType.BStr)] string Text, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextLanguage.cdrLanguageNone)] VGCore.cdrTextLanguage LanguageID, [In()] [Optional()] [DefaultParameterValue(VGCore.cdrTextCharSet.cdrCharSetMixed)] VGCore.cdrTextCharSet CharSet, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string Font);
        
        /// <summary>
        /// Unlike SetRange, which returns nothing, this returns a TextRange for the given Start and
        /// End.
        /// </summary>
        [DispId(0x6002005e)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRange Range([In()] int Start, [In()] int End);
        
        /// <summary>
        /// Type is required, and each float that is omitted is sent as -1. For example,
        /// SetLineSpacing(t, 120) sends 120, -1, -1.
        /// </summary>
        [DispId(0x6002005f)]
        public virtual extern void SetLineSpacing([In()] VGCore.cdrLineSpacingType Type, [In()] float LineSpacing= -1, [In()] float ParaBefore= -1, [In()] float ParaAfter= -1);
        
        /// <summary>
        /// In COM interop, bool arguments and results are marshaled as VARIANT_BOOL by default;
        /// here ToEnd is sent as true when it is omitted.
        /// </summary>
        [DispId(0x60020062)]
        public virtual extern void Collapse([In()] bool ToEnd= true);
        
        /// <summary>
        /// The other range is passed as a COM interface pointer, as it is for InRange, IsSame and
        /// CopyAttributes.
        /// </summary>
        [DispId(0x60020063)]
        public virtual extern void Combine([In()] [MarshalAs(UnmanagedType.Interface)] VGCore.TextRange Range);
        
        [DispId(0x60020064)]
        public virtual extern bool InRange([In()] [MarshalAs(UnmanagedType.Interface)] VGCore.TextRange Range);
        
        [DispId(0x60020065)]
        public virtual extern bool IsSame([In()] [MarshalAs(UnmanagedType.Interface)] VGCore.TextRange Range);
        
        [DispId(0x6002007f)]
        public virtual extern void ApplyNoEffect();
        
        /// <summary>
        /// Size and BaselineShift are floats but HorizontalPosition is a double, so callers must
        /// match these widths. Omitted numbers are sent as 0 and HangingIndent as true.
        /// </summary>
        [DispId(0x60020080)]
        public virtual extern void ApplyBulletEffect([In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string Symbol, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string Font, [In()] float Size= 0, [In()] float BaselineShift= 0, [In()] double HorizontalPosition= 0, [In()] bool HangingIndent= true);
        
        /// <summary>
        /// When omitted, LinesDropped is sent as 3, DistanceFromText as 0 and HangingIndent as
        /// false, which is the opposite of the HangingIndent default in ApplyBulletEffect.
        /// </summary>
        [DispId(0x60020081)]
        public virtual extern void ApplyDropCapEffect([In()] int LinesDropped= 3, [In()] double DistanceFromText= 0, [In()] bool HangingIndent= false);
        
        /// <summary>
        /// With no argument the filter is cdrTextPropertyAll. The result is a TextRanges, the
        /// interface TextRangesClass implements, so it can be walked with foreach.
        /// </summary>
        [DispId(0x60020084)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRanges EnumRanges([In()] VGCore.cdrTextPropertySet PropertyFilter= VGCore.cdrTextPropertySet.cdrTextPropertyAll);
        
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT, so the caller gets a boxed
        /// value whose runtime type depends on what the COM side returns, and must check it before
        /// casting.
        /// </summary>
        [DispId(0x60020085)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Evaluate([In()] [MarshalAs(UnmanagedType.BStr)] string Expression);
        
        [DispId(0x60020086)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRanges FindRanges([In()] [MarshalAs(UnmanagedType.BStr)] string Query);
        
        [DispId(0x60020088)]
        public virtual extern void Straighten();
        
        [DispId(0x60020089)]
        public virtual extern void AlignToBaseline();
        
        [DispId(0x6002008c)]
        public virtual extern void CopyAttributes([In()] [MarshalAs(UnmanagedType.Interface)] VGCore.TextRange SourceRange);
        
        /// <summary>
        /// Both this method and SetOpenTypeFeature name the feature with a BSTR and carry the state
        /// as an int, so a value read here has the type that SetOpenTypeFeature takes.
        /// </summary>
        [DispId(0x6002008d)]
        public virtual extern int GetOpenTypeFeature([In()] [MarshalAs(UnmanagedType.BStr)] string Feature);
        
        [DispId(0x6002008e)]
        public virtual extern void SetOpenTypeFeature([In()] [MarshalAs(UnmanagedType.BStr)] string Feature, [In()] int State);
        
        [DispId(0x60020091)]
        public virtual extern void ApplyStyle([In()] [MarshalAs(UnmanagedType.BStr)] string StyleName);
    }
    
    /// <summary>
    /// Implementing IEnumerable lets foreach run over the COM collection through GetEnumerator
    /// below.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [Guid("4BBE00A3-BB70-4076-A7A4-B57024E9BD71")]
    public class TextRangesClass : VGCore.IVGTextRanges, VGCore.TextRanges, System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT
        /// returned by COM as a .NET IEnumerator; it is found by the assembly-qualified name in
        /// MarshalType. Items arrive as object, so callers must cast each one.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The result comes back as a new TextRanges interface, not as this collection changed in
        /// place.
        /// </summary>
        [DispId(0x60020005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextRanges Reverse();
    }
    
    /// <summary>
    /// DefaultMember makes Position the member used when late-bound code reads the tab stop without
    /// naming a member.
    /// </summary>
    [ComImport()]
    [DefaultMember("Position")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [Guid("4BBE00A4-BB70-4076-A7A4-B57024E9BD71")]
    public class TextTabPositionClass : VGCore.IVGTextTabPosition, VGCore.TextTabPosition {
        
        [DispId(0x60020007)]
        public virtual extern void Delete();
    }
    
    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [Guid("4BBE00A5-BB70-4076-A7A4-B57024E9BD71")]
    public class TextTabPositionsClass : VGCore.IVGTextTabPositions, VGCore.TextTabPositions, System.Collections.IEnumerable {
        
        /// <summary>
        /// This enumerator uses the same DISPID_NEWENUM pattern and custom marshaler as
        /// TextRangesClass.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [DispId(0x60020007)]
        public virtual extern void Clear();
        
        /// <summary>
        /// When omitted, Alignment is sent as cdrTextTabLeft and Leadered as false, so Add(36)
        /// makes the same call as Add(36, cdrTextTabLeft, false). The new tab stop comes back as a
        /// TextTabPosition.
        /// </summary>
        [DispId(0x60020008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VGCore.TextTabPosition Add([In()] double Position, [In()] VGCore.cdrTextTabAlignment Alignment= VGCore.cdrTextTabAlignment.cdrTextTabLeft, [In()] bool Leadered= false);
        
        /// <summary>
        /// AddEvery takes the same arguments and defaults as Add but returns nothing, so no
        /// tab-stop object is handed back.
        /// </summary>
        [DispId(0x60020009)]
        public virtual extern void AddEvery([In()] double Position, [In()] VGCore.cdrTextTabAlignment Alignment= VGCore.cdrTextTabAlignment.cdrTextTabLeft, [In()] bool Leadered= false);
    }
    
    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [Guid("4BBE00CF-BB70-4076-A7A4-B57024E9BD71")]
    public class TextVariableAxesClass : VGCore.IVGTextVariableAxes, VGCore.TextVariableAxes, System.Collections.IEnumerable {
        
        /// <summary>
        /// Items from this enumerator arrive as object and must be cast.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [Guid("4BBE00A9-BB70-4076-A7A4-B57024E9BD71")]
    public class TextWordsClass : VGCore.IVGTextWords, VGCore.TextWords, System.Collections.IEnumerable {
        
        /// <summary>
        /// Items from this enumerator arrive as object and must be cast.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [Guid("4BBE00A6-BB70-4076-A7A4-B57024E9BD71")]
    public class TextureFillClass : VGCore.IVGTextureFill, VGCore.TextureFill {
        
        /// <summary>
        /// Texture is required, while Library may be omitted. Both names are passed as BSTRs.
        /// </summary>
        [DispId(0x60020019)]
        public virtual extern void Select([In()] [MarshalAs(UnmanagedType.BStr)] string Texture, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string Library);
        
        /// <summary>
        /// Because the array is passed by ref, the caller's variable may refer to a different array
        /// after the call returns.
        /// </summary>
        [DispId(0x6002001a)]
        public virtual extern void SetProperties([In()] ref object[] SettingArray);
    }
    
    [ComImport()]
    [ClassInterface(((short)(0)))]
    [TypeLibType(((short)(2)))]
    [Guid("4BBE00A7-BB70-4076-A7A4-B57024E9BD71")]
    public class TextureFillPropertiesClass : VGCore.IVGTextureFillProperties, VGCore.TextureFillProperties, System.Collections.IEnumerable {
        
        /// <summary>
        /// This follows the same enumerator pattern; each property comes back as object.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Each setter passes one value to its own consecutive DispId and returns nothing; bools go as
    /// VARIANT_BOOL and strings as BSTR.
    /// </summary>
    [ComImport()]
    [ClassInterface(((short)(0)))]
    [TypeLibType(((short)(2)))]
    [Guid("4BBE00C6-BB70-4076-A7A4-B57024E9BD71")]
    public class ToolShapeAttributesClass : VGCore.IVGToolShapeAttributes, VGCore.ToolShapeAttributes {
        
        [DispId(0x60020000)]
        public virtual extern void SetCanResize([In()] bool val);
        
        [DispId(0x60020001)]
        public virtual extern void SetCanRotate([In()] bool val);
        
        [DispId(0x60020002)]
        public virtual extern void SetCanSkew([In()] bool val);
        
        [DispId(0x60020003)]
        public virtual extern void SetCanSizeDisproportionally([In()] bool val);
        
        [DispId(0x60020004)]
        public virtual extern void SetCanApplyNonlinearTransforms([In()] bool val);
        
        [DispId(0x60020005)]
        public virtual extern void SetRegenerateOnTransform([In()] bool val);
        
        [DispId(0x60020006)]
        public virtual extern void SetRegenerateOnStyleChange([In()] bool val);
        
        /// <summary>
        /// The identifier is sent as plain BSTR text; nothing on the managed side parses or
        /// validates it, and the same holds for the other Guid setters below.
        /// </summary>
        [DispId(0x60020007)]
        public virtual extern void SetPropertyBarGuid([In()] [MarshalAs(UnmanagedType.BStr)] string val);
        
        [DispId(0x60020008)]
        public virtual extern void SetContextMenuGuid([In()] [MarshalAs(UnmanagedType.BStr)] string val);
        
        [DispId(0x60020009)]
        public virtual extern void SetObjectManagerBitmapGuid([In()] [MarshalAs(UnmanagedType.BStr)] string val);
        
        [DispId(0x6002000a)]
        public virtual extern void SetEditStateGuid([In()] [MarshalAs(UnmanagedType.BStr)] string val);
        
        [DispId(0x6002000b)]
        public virtual extern void SetDefaultShapename([In()] [MarshalAs(UnmanagedType.BStr)] string val);
    }
    
    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [Guid("4BBE00C7-BB70-4076-A7A4-B57024E9BD71")]
    public class ToolShapeClass : VGCore.IVGToolShape, VGCore.ToolShape {
        
        /// <summary>
        /// The Layer, Properties, Style and TransformMatrix arguments each go as COM interface
        /// pointers, and IsPreviewOnly goes as VARIANT_BOOL.
        /// </summary>
        [DispId(0x60020000)]
        public virtual extern void OnGenerateShape([In()] [MarshalAs(UnmanagedType.Interface)] VGCore.Layer Parent, [In()] [MarshalAs(UnmanagedType.Interface)] VGCore.Properties ObjectProperties, [In()] [MarshalAs(UnmanagedType.Interface)] VGCore.Style pStyleAttributes, [In()] [MarshalAs(UnmanagedType.Interface)] VGCore.TransformMatrix pTransformation, [In()] bool IsPreviewOnly);
    }
}
