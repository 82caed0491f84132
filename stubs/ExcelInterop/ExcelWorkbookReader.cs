// Stand-in for Microsoft Excel, the host program that the UI drives over COM to read a workbook (the masonry load
// import, the gradient colours). The UI part declares the interop interfaces it calls
// (001 src/Microsoft/Office/Interop/Excel); this file adds the ones it names but does not declare (Application,
// Workbook, Worksheet) and classes behind them that read the .xlsx file through ClosedXML instead of a running Excel.
// It is compiled into the UI project, since it implements that project's interfaces.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        Workbooks Workbooks { get; }

        void Quit();
    }

    public interface Workbook : _Workbook
    {
    }

    public interface Worksheet : _Worksheet
    {
    }

    /// <summary>
    /// The Excel application: opens workbooks from files; quitting has nothing to end.
    /// </summary>
    public class ApplicationClass : Application
    {
        public Workbooks Workbooks { get; } = new WorkbooksClass();

        public void Quit()
        {
        }
    }

    internal class WorkbooksClass : Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            return new WorkbookClass(new XLWorkbook(Filename));
        }

        public IEnumerator GetEnumerator()
        {
            return Array.Empty<Workbook>().GetEnumerator();
        }
    }

    internal class WorkbookClass : Workbook
    {
        private readonly XLWorkbook book;

        public WorkbookClass(XLWorkbook book)
        {
            this.book = book;
            Worksheets = new SheetsClass(book);
        }

        public Sheets Sheets => Worksheets;

        public Sheets Worksheets { get; }

        /// <summary>
        /// Saves when asked to (SaveChanges true) and lets the file go.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool save && save)
            {
                book.Save();
            }
            book.Dispose();
        }
    }

    /// <summary>
    /// The worksheets, by 1-based position or by name.
    /// </summary>
    internal class SheetsClass : Sheets
    {
        private readonly XLWorkbook book;

        public SheetsClass(XLWorkbook book)
        {
            this.book = book;
        }

        public object this[object Index] => get__Default(Index);

        public object get__Default(object Index)
        {
            return new WorksheetClass(Index is string name ? book.Worksheet(name) : book.Worksheet(Convert.ToInt32(Index)));
        }

        public IEnumerator GetEnumerator()
        {
            foreach (IXLWorksheet sheet in book.Worksheets)
            {
                yield return new WorksheetClass(sheet);
            }
        }
    }

    internal class WorksheetClass : Worksheet
    {
        private readonly IXLWorksheet sheet;

        public WorksheetClass(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// From the first to the last cell that holds a value; an empty sheet gives its first cell.
        /// </summary>
        public Range UsedRange => new RangeClass(sheet.RangeUsed() ?? sheet.Range(1, 1, 1, 1), RangeClass.Count.Cells);
    }

    /// <summary>
    /// A block of cells. Rows and Columns are the same block counted by rows or by columns; cells are indexed from its
    /// top-left cell, 1-based, as in Excel. Value2 gives numbers as double and text as string, as Excel does.
    /// </summary>
    internal class RangeClass : Range
    {
        internal enum Count { Cells, Rows, Columns }

        private readonly IXLRange range;
        private readonly Count counted;

        public RangeClass(IXLRange range, Count counted)
        {
            this.range = range;
            this.counted = counted;
        }

        public Range Cells => new RangeClass(range, Count.Cells);

        public Range Columns => new RangeClass(range, Count.Columns);

        public Range Rows => new RangeClass(range, Count.Rows);

        int Range.Count => counted == Count.Rows ? range.RowCount() : counted == Count.Columns ? range.ColumnCount() : range.RowCount() * range.ColumnCount();

        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new RangeClass(CellAt(RowIndex, ColumnIndex).AsRange(), Count.Cells); }
            set { CellAt(RowIndex, ColumnIndex).Value = XLCellValue.FromObject(value); }
        }

        public object Value2
        {
            get
            {
                if (range.RowCount() == 1 && range.ColumnCount() == 1)
                {
                    return ValueOf(range.FirstCell());
                }
                object[,] values = (object[,])System.Array.CreateInstance(typeof(object), new[] { range.RowCount(), range.ColumnCount() }, new[] { 1, 1 });
                foreach (IXLCell cell in range.Cells())
                {
                    values[cell.Address.RowNumber - range.RangeAddress.FirstAddress.RowNumber + 1, cell.Address.ColumnNumber - range.RangeAddress.FirstAddress.ColumnNumber + 1] = ValueOf(cell);
                }
                return values;
            }
            set
            {
                range.Value = XLCellValue.FromObject(value);
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (IXLCell cell in range.Cells())
            {
                yield return new RangeClass(cell.AsRange(), Count.Cells);
            }
        }

        private IXLCell CellAt(object row, object column)
        {
            return range.Cell(Convert.ToInt32(row), Convert.ToInt32(column));
        }

        private static object ValueOf(IXLCell cell)
        {
            XLCellValue value = cell.Value;
            if (value.IsBlank)
            {
                return null;
            }
            if (value.IsNumber || value.IsDateTime || value.IsTimeSpan)
            {
                return value.GetUnifiedNumber();
            }
            if (value.IsBoolean)
            {
                return value.GetBoolean();
            }
            return value.ToString();
        }
    }
}
