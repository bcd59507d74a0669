/*
 * Declares the minimal MSHTML COM interfaces needed to create a document style sheet, walk the
 * existing ones and read or write their CSS text, as type-equivalent embedded interop types. All
 * four are IDispatch-only, so each call is dispatched by its DispId rather than by member
 * position.
 */
#pragma warning disable 1591


namespace mshtml
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("332C4425-26CB-11D0-B483-00C04FD90119"), TypeIdentifier, InterfaceType((short) 2), TypeLibType((short) 0x1010)]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        /// <summary>
        /// Defaults of an empty href and an index of -1 let a caller omit both arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x42f)]
        IHTMLStyleSheet createStyleSheet([In, MarshalAs(UnmanagedType.BStr)] string bstrHref="", [In] int lIndex=-1);
        [DispId(0x42d)]
        HTMLStyleSheetsCollection styleSheets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x42d)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, InterfaceType((short) 2), Guid("3050F2E3-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier, TypeLibType((short) 0x1010)]
    public interface IHTMLStyleSheet
    {
        [DispId(0x3f6)]
        string cssText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// Left empty because dispatch by DispId means IHTMLDocument2 needs no inherited members
    /// declared here.
    /// </summary>
    [ComImport, InterfaceType((short) 2), Guid("626FC520-A41E-11CF-A731-00A0C9082637"), TypeIdentifier, TypeLibType((short) 0x1010)]
    public interface IHTMLDocument
    {
    }

    [ComImport, InterfaceType((short) 2), Guid("3050F37E-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier, TypeLibType((short) 0x1010)]
    public interface HTMLStyleSheetsCollection
    {
        [DispId(0x3e9)]
        int length { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e9)] get; }
        /// <summary>
        /// DispId 0 makes this the default member. The index is marshalled as a VARIANT, so the
        /// caller passes a boxed value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
        IHTMLStyleSheet item([In, MarshalAs(UnmanagedType.Struct)] object pvarIndex);
    }
}
