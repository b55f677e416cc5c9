// Stand-in for Syncfusion.XlsIO.Implementation (Syncfusion Essential XlsIO, not served here): the workbook, sheet, range
// and style objects behind the Syncfusion.XlsIO interfaces, each handing its work on to ClosedXML.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO.Implementation
{
    internal sealed class Application : IApplication, IWorkbooks
    {
        private readonly List<XLWorkbook> opened = new List<XLWorkbook>();

        public ExcelVersion DefaultVersion { get; set; } = ExcelVersion.Xlsx;
        public IWorkbooks Workbooks => this;

        public IWorkbook Create(int sheetCount)
        {
            XLWorkbook book = Keep(new XLWorkbook());
            for (int i = 1; i <= sheetCount; i++) book.AddWorksheet("Sheet" + i);
            return new Workbook(book);
        }

        public IWorkbook Open(Stream stream) => new Workbook(Keep(new XLWorkbook(stream)));

        private XLWorkbook Keep(XLWorkbook book) { opened.Add(book); return book; }

        public void Close() { foreach (XLWorkbook book in opened) book.Dispose(); opened.Clear(); }
    }

    internal sealed class Workbook : IWorkbook, IWorksheets, IStyles
    {
        private readonly XLWorkbook book;
        private readonly Dictionary<IXLWorksheet, Worksheet> sheets = new Dictionary<IXLWorksheet, Worksheet>();

        public Workbook(XLWorkbook book) { this.book = book; }

        public IWorksheets Worksheets => this;
        public IStyles Styles => this;

        public IWorksheet this[int index]
        {
            get
            {
                IXLWorksheet ws = book.Worksheet(index + 1);
                if (!sheets.TryGetValue(ws, out Worksheet sheet)) sheets[ws] = sheet = new Worksheet(ws);
                return sheet;
            }
        }

        public IStyle Add(string name) => new Style(null);

        public void SaveAs(Stream stream) => book.SaveAs(stream);
    }

    internal sealed class Worksheet : IWorksheet
    {
        private readonly IXLWorksheet ws;

        public Worksheet(IXLWorksheet ws) { this.ws = ws; MigrantRange = new MigrantRange(ws); Range = new Range(ws, null); }

        public IMigrantRange MigrantRange { get; }
        public IRange Range { get; }
        public IRange UsedRange => new Range(ws, ws.RangeUsed());

        public void SetDefaultColumnStyle(int column, IStyle style) => ((Style)style).ApplyTo(ws.Column(column).Style);
        public void SetDefaultRowStyle(int row, IStyle style) => ((Style)style).ApplyTo(ws.Row(row).Style);
        public void SetColumnWidth(int column, double width) => ws.Column(column).Width = width;

        public void Protect(string password, ExcelSheetProtection options)
        {
            XLSheetProtectionElements allowed = XLSheetProtectionElements.None;
            if (options.HasFlag(ExcelSheetProtection.FormattingCells)) allowed |= XLSheetProtectionElements.FormatCells;
            if (options.HasFlag(ExcelSheetProtection.FormattingColumns)) allowed |= XLSheetProtectionElements.FormatColumns;
            if (options.HasFlag(ExcelSheetProtection.FormattingRows)) allowed |= XLSheetProtectionElements.FormatRows;
            if (options.HasFlag(ExcelSheetProtection.LockedCells)) allowed |= XLSheetProtectionElements.SelectLockedCells;
            if (options.HasFlag(ExcelSheetProtection.UnLockedCells)) allowed |= XLSheetProtectionElements.SelectUnlockedCells;
            if (string.IsNullOrEmpty(password)) ws.Protect(allowed);
            else ws.Protect(password, XLProtectionAlgorithm.Algorithm.SHA512, allowed);
        }

        /// <summary>Rows of the range into a table of object columns; with ColumnNames the first row names the columns.</summary>
        public DataTable ExportDataTable(IRange range, ExcelExportDataTableOptions options)
        {
            DataTable table = new DataTable(ws.Name);
            IXLRange xr = ((Range)range).XlRange;
            if (xr == null) return table;
            bool names = options.HasFlag(ExcelExportDataTableOptions.ColumnNames);
            for (int c = 1; c <= xr.ColumnCount(); c++)
            {
                string name = names ? xr.Cell(1, c).GetFormattedString().Trim() : "";
                if (name.Length == 0 || table.Columns.Contains(name)) name = "Column" + c;
                table.Columns.Add(name, typeof(object));
            }
            for (int r = names ? 2 : 1; r <= xr.RowCount(); r++)
            {
                DataRow row = table.NewRow();
                for (int c = 1; c <= xr.ColumnCount(); c++) row[c - 1] = ToObject(xr.Cell(r, c).Value);
                table.Rows.Add(row);
            }
            return table;
        }

        private static object ToObject(XLCellValue v)
        {
            switch (v.Type)
            {
                case XLDataType.Boolean: return v.GetBoolean();
                case XLDataType.Number: return v.GetNumber();
                case XLDataType.Text: return v.GetText();
                case XLDataType.DateTime: return v.GetDateTime();
                case XLDataType.TimeSpan: return v.GetTimeSpan();
                case XLDataType.Error: return v.ToString();
                default: return DBNull.Value;
            }
        }
    }

    /// <summary>Cells of a sheet; XlRange null stands for the whole sheet (the IWorksheet.Range indexer root).</summary>
    internal sealed class Range : IRange
    {
        private readonly IXLWorksheet ws;
        public IXLRange XlRange { get; }

        public Range(IXLWorksheet ws, IXLRange range) { this.ws = ws; XlRange = range; }

        public IRange this[string a1Reference] => new Range(ws, ws.Range(a1Reference));
        public IRange this[int row, int column, int lastRow, int lastColumn] => new Range(ws, ws.Range(row, column, lastRow, lastColumn));
        public IStyle CellStyle => new Style(XlRange);

        public void FreezePanes()
        {
            IXLAddress first = XlRange.RangeAddress.FirstAddress;
            ws.SheetView.Freeze(first.RowNumber - 1, first.ColumnNumber - 1);
        }
    }

    internal sealed class MigrantRange : IMigrantRange
    {
        private readonly IXLWorksheet ws;
        private int row = 1, column = 1;

        public MigrantRange(IXLWorksheet ws) { this.ws = ws; }

        private IXLCell Cell => ws.Cell(row, column);

        public void ResetRowColumn(int row, int column) { this.row = row; this.column = column; }
        public void SetValue(string value) => Cell.SetValue(value);
        public string Text { get => Cell.GetFormattedString(); set => Cell.SetValue(value); }
        public double Number { get => Cell.GetDouble(); set => Cell.SetValue(value); }
        public DateTime DateTime { get => Cell.GetDateTime(); set => Cell.SetValue(value); }
        public string Formula { get => Cell.HasFormula ? "=" + Cell.FormulaA1 : null; set => Cell.FormulaA1 = value; }
    }

    /// <summary>A named style (target null: kept until applied to a row or column) or the live style of a range.</summary>
    internal sealed class Style : IStyle, IFont
    {
        private readonly IXLRange target;
        private ExcelHAlign align;
        private string format = "General";
        private bool wrap, bold, locked = true;

        public Style(IXLRange target) { this.target = target; }

        public ExcelHAlign HorizontalAlignment { get => align; set { align = value; Live(s => s.Alignment.Horizontal = Map(value)); } }
        public string NumberFormat { get => format; set { format = value; Live(s => s.NumberFormat.Format = value); } }
        public bool WrapText { get => wrap; set { wrap = value; Live(s => s.Alignment.WrapText = value); } }
        public bool Locked { get => locked; set { locked = value; Live(s => s.Protection.Locked = value); } }
        public IFont Font => this;
        public bool Bold { get => bold; set { bold = value; Live(s => s.Font.Bold = value); } }

        private void Live(Action<IXLStyle> apply) { if (target != null) apply(target.Style); }

        public void ApplyTo(IXLStyle s)
        {
            s.Alignment.Horizontal = Map(align);
            s.NumberFormat.Format = format;
            s.Alignment.WrapText = wrap;
            s.Font.Bold = bold;
            s.Protection.Locked = locked;
        }

        private static XLAlignmentHorizontalValues Map(ExcelHAlign a) =>
            a == ExcelHAlign.HAlignLeft ? XLAlignmentHorizontalValues.Left :
            a == ExcelHAlign.HAlignCenter ? XLAlignmentHorizontalValues.Center :
            a == ExcelHAlign.HAlignRight ? XLAlignmentHorizontalValues.Right : XLAlignmentHorizontalValues.General;
    }
}
