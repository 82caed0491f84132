/*
 * Declares the slice of the Excel COM object model this program binds to: sheets, workbooks,
 * worksheets, ranges and a platform enum. Each type carries Excel's COM GUID and TypeIdentifier,
 * so the runtime treats it as equivalent to the Excel interop type with the same identity. Each
 * DispId names the member Excel exposes. The types connect as follows: Workbooks.Open returns a
 * workbook, whose Sheets or Worksheets yield sheet objects cast to _Worksheet. UsedRange then
 * gives a Range, which yields cells, rows, columns and values.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [ComImport, Guid("000208D7-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Sheets : IEnumerable
    {
        /// <summary>
        /// Index travels as a VARIANT, so it can be a 1-based position or a sheet name. The result
        /// comes back as IDispatch and must be cast to a sheet interface.
        /// </summary>
        [DispId(170)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(170)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0)]
        object get__Default([In, MarshalAs(UnmanagedType.Struct)] object Index);
    }

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _Workbook
    {
        /// <summary>
        /// LCIDConversion(3) makes the runtime supply the locale ID as a fourth unmanaged argument
        /// after the three declared ones; callers can omit the optional arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(277), LCIDConversion(3)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);

        /// <summary>
        /// Sheets includes every kind of sheet in the workbook, while Worksheets below holds only
        /// worksheets; the two differ by DispId.
        /// </summary>
        [DispId(485)]
        Sheets Sheets { [MethodImpl(MethodImplOptions.InternalCall), DispId(485)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(494)]
        Sheets Worksheets { [MethodImpl(MethodImplOptions.InternalCall), DispId(494)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, TypeIdentifier, Guid("000208DB-0000-0000-C000-000000000046"), DefaultMember("_Default")]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// Filename goes as a BSTR and the other fourteen parameters as optional VARIANTs.
        /// LCIDConversion(15) appends the locale ID as a sixteenth argument after all fifteen.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1923), LCIDConversion(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Microsoft.Office.Interop.Excel.Workbook Open([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.Struct), Optional] object UpdateLinks, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In, MarshalAs(UnmanagedType.Struct), Optional] object Format, [In, MarshalAs(UnmanagedType.Struct), Optional] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In, MarshalAs(UnmanagedType.Struct), Optional] object Origin, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Delimiter, [In, MarshalAs(UnmanagedType.Struct), Optional] object Editable, [In, MarshalAs(UnmanagedType.Struct), Optional] object Notify, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Converter, [MarshalAs(UnmanagedType.Struct), In, Optional] object AddToMru, [MarshalAs(UnmanagedType.Struct), In, Optional] object Local, [MarshalAs(UnmanagedType.Struct), Optional, In] object CorruptLoad);
    }

    [ComImport, Guid("000208D8-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _Worksheet
    {
        /// <summary>
        /// UsedRange spans the cells Excel considers used, so it need not start at A1.
        /// </summary>
        [DispId(0x19c)]
        Microsoft.Office.Interop.Excel.Range UsedRange { [LCIDConversion(0), DispId(0x19c), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }


    /// <summary>
    /// InterfaceIsIDispatch routes every call through IDispatch by DispId instead of through a
    /// vtable slot.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020846-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Range : IEnumerable
    {
        [DispId(238)]
        Microsoft.Office.Interop.Excel.Range Cells { [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(238)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0xf1)]
        Microsoft.Office.Interop.Excel.Range Columns { [DispId(0xf1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x76)]
        int Count { [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] get; }

        /// <summary>
        /// This is the default member (DispId 0): range[row, column], with both indexes optional
        /// VARIANTs counted relative to this range.
        /// </summary>
        [IndexerName("_Default"), DispId(0)]
        object this[[MarshalAs(UnmanagedType.Struct), Optional, In] object RowIndex, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ColumnIndex] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)][param: In, Optional, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x102)]
        Microsoft.Office.Interop.Excel.Range Rows { [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x102)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Value2 returns raw values without Currency or Date conversion. A multi-cell range yields
        /// a 1-based two-dimensional object array, and a single cell yields a scalar.
        /// </summary>
        [DispId(0x56c)]
        object Value2 { [DispId(0x56c), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x56c), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }

    /// <summary>
    /// The scope GUID and full name identify this enum for type equivalence. The members are
    /// declared out of numeric order, and only the assigned values matter.
    /// </summary>
    [TypeIdentifier("00020813-0000-0000-C000-000000000046", "Microsoft.Office.Interop.Excel.XlPlatform")]
    public enum XlPlatform
    {
        xlMacintosh = 1,
        xlMSDOS = 3,
        xlWindows = 2
    }
}
