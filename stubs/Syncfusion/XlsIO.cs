// Stand-in for Syncfusion.XlsIO (Syncfusion Essential XlsIO, not served here): the types and members the code calls to
// write a grid to .xlsx (styles, frozen panes, SUM totals, sheet protection) and to read the first sheet into a DataTable.
// The work is handed on to ClosedXML (see Syncfusion.XlsIO.Implementation).
using System;
using System.Data;
using System.IO;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion { Excel2013, Xlsx }

    public enum ExcelHAlign { HAlignGeneral, HAlignLeft, HAlignCenter, HAlignRight }

    /// <summary>What a user may still do on a protected sheet.</summary>
    [Flags]
    public enum ExcelSheetProtection { None = 0, FormattingCells = 1, FormattingColumns = 2, FormattingRows = 4, LockedCells = 8, UnLockedCells = 16 }

    [Flags]
    public enum ExcelExportDataTableOptions { None = 0, ColumnNames = 1 }

    public class ExcelEngine : IDisposable
    {
        public IApplication Excel { get; } = new Implementation.Application();

        public void Dispose() => ((Implementation.Application)Excel).Close();
    }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Create(int sheetCount);
        IWorkbook Open(Stream stream);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        IStyles Styles { get; }
        void SaveAs(Stream stream);
    }

    public interface IWorksheets { IWorksheet this[int index] { get; } }

    public interface IStyles { IStyle Add(string name); }

    public interface IFont { bool Bold { get; set; } }

    public interface IExtendedFormat
    {
        ExcelHAlign HorizontalAlignment { get; set; }
        string NumberFormat { get; set; }
        bool WrapText { get; set; }
        bool Locked { get; set; }
        IFont Font { get; }
    }

    public interface IStyle : IExtendedFormat { }

    public interface ITabSheet { void Protect(string password, ExcelSheetProtection options); }

    public interface IRange
    {
        IRange this[string a1Reference] { get; }
        IRange this[int row, int column, int lastRow, int lastColumn] { get; }
        IStyle CellStyle { get; }
        void FreezePanes();
    }

    /// <summary>One movable cell for fast writing: ResetRowColumn picks the cell (1-based), the setters fill it.</summary>
    public interface IMigrantRange
    {
        void ResetRowColumn(int row, int column);
        void SetValue(string value);
        string Text { get; set; }
        double Number { get; set; }
        DateTime DateTime { get; set; }
        string Formula { get; set; }
    }

    public interface IWorksheet : ITabSheet
    {
        IMigrantRange MigrantRange { get; }
        IRange Range { get; }
        IRange UsedRange { get; }
        void SetDefaultColumnStyle(int column, IStyle style);
        void SetDefaultRowStyle(int row, IStyle style);
        void SetColumnWidth(int column, double width);
        DataTable ExportDataTable(IRange range, ExcelExportDataTableOptions options);
    }
}
