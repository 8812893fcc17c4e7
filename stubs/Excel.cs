// Stand-in for Microsoft.Office.Interop.Excel (Excel is not available here): the members the imports use,
// reading the workbook through ClosedXML. Range.Text is the cell's formatted (displayed) text.
using System;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform
    {
        xlMacintosh = 1,
        xlWindows = 2,
        xlMSDOS = 3
    }

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }
        public void Quit()
        {
            Workbooks.CloseAll();
        }
    }

    public class Workbooks
    {
        private readonly System.Collections.Generic.List<Workbook> _open = new System.Collections.Generic.List<Workbook>();

        /// <summary>Opens the file; only Filename matters here, the other arguments are Excel's options.</summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            var book = new Workbook(new XLWorkbook(Filename));
            _open.Add(book);
            return book;
        }

        internal void CloseAll()
        {
            foreach (var book in _open)
                book.Close(false);
            _open.Clear();
        }
    }

    public class Workbook
    {
        private XLWorkbook _book;

        internal Workbook(XLWorkbook book)
        {
            _book = book;
            Sheets = new Sheets(book);
        }

        public Sheets Sheets { get; private set; }

        public void Close(object SaveChanges, object Filename = null, object RouteWorkbook = null)
        {
            _book?.Dispose();
            _book = null;
        }
    }

    public class Sheets
    {
        private readonly XLWorkbook _book;

        internal Sheets(XLWorkbook book)
        {
            _book = book;
        }

        /// <summary>A sheet by its 1-based position or its name.</summary>
        public object this[object index]
        {
            get
            {
                var sheet = index is string name ? _book.Worksheet(name) : _book.Worksheet(Convert.ToInt32(index));
                return new Worksheet(sheet);
            }
        }
    }

    public class Worksheet
    {
        internal Worksheet(IXLWorksheet sheet)
        {
            Range = new RangeIndexer(sheet);
            Rows = new Rows();
        }

        public RangeIndexer Range { get; private set; }
        public Rows Rows { get; private set; }
    }

    /// <summary>Gives Worksheet.Range[cell1, cell2] its COM syntax.</summary>
    public class RangeIndexer
    {
        private readonly IXLWorksheet _sheet;

        internal RangeIndexer(IXLWorksheet sheet)
        {
            _sheet = sheet;
        }

        public Range this[object Cell1, object Cell2 = null]
        {
            get { return new Range(_sheet.Range(Cell1.ToString() + ":" + (Cell2 ?? Cell1).ToString())); }
        }
    }

    public class Rows
    {
        /// <summary>As in Excel: the number of rows of a sheet.</summary>
        public int Count => XLHelper.MaxRowNumber;
    }

    public class Range
    {
        private readonly IXLRange _range;

        internal Range(IXLRange range)
        {
            _range = range;
        }

        /// <summary>The displayed text of the range's first cell.</summary>
        public string Text => _range.FirstCell().GetFormattedString();
    }
}
