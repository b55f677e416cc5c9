/*
 * Shows the import lines of one import job in a grid, filtered by status checkboxes and a text
 * search, and lets users round-trip lines through an Excel workbook. Checkout writes the loaded,
 * included lines that are not in status 57466 to a protected .xlsx file. Each row holds line id,
 * line number, status and error, then one unlocked cell per job column. Checkin reads a saved
 * workbook back as comma-delimited text, checks its header against the same job columns, and
 * writes changed lines to the database with status 56426, shown as Corrected. The sqlimportline
 * table is shared: refresh loads it, checkout reads it, and checkin patches its rows in place.
 * Refresh depends on the filter controls that PrepareToolStrip creates.
 */
#region Using directives

using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TrlCore;

using StringBuilder = System.Text.StringBuilder;
using IExtendedFormat = Syncfusion.XlsIO.IExtendedFormat;
using IMigrantRange = Syncfusion.XlsIO.IMigrantRange;
using IStyle = Syncfusion.XlsIO.IStyle;
using IWorkbook = Syncfusion.XlsIO.IWorkbook;
using IWorksheet = Syncfusion.XlsIO.IWorksheet;
using ExcelEngine = Syncfusion.XlsIO.ExcelEngine;
using IApplication = Syncfusion.XlsIO.IApplication;
using ExcelHAlign = Syncfusion.XlsIO.ExcelHAlign;
using ExcelVersion = Syncfusion.XlsIO.ExcelVersion;
using ITabSheet = Syncfusion.XlsIO.ITabSheet;
using ExcelSheetProtection = Syncfusion.XlsIO.ExcelSheetProtection;

#endregion

namespace TrlDeskNet
{
    /// <summary>
    /// Grid unit over the import lines of the job in ImportJobId, adding checkout and checkin of
    /// lines to and from Excel on top of the base grid behaviour.
    /// </summary>
    public class TrlDesk_DataGridUnit_ImportLine : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// Base caption passed to SetCaptionWithCount after each refresh.
        /// </summary>
        public string Caption { get; set; } = "Lines";
        /// <summary>
        /// Set by PrepareToolStrip to the button that runs OnClickCheckin.
        /// </summary>
        public ExtDesk_ToolStripButton toolstripButtonCheckin { get; set; }
        /// <summary>
        /// Set by PrepareToolStrip to the button that runs OnClickCheckout.
        /// </summary>
        public ExtDesk_ToolStripButton toolstripButtonCheckout { get; set; }

        public bool RejectedAndCorrectedOnly { get; set; }

        /// <summary>
        /// Job whose lines ActionRefresh loads; it must be set before refresh.
        /// </summary>
        public int ImportJobId { get; set; }
        public int ImportRunId { get; set; }

        /// <summary>
        /// Status filter checkboxes created in PrepareToolStrip; ActionRefresh reads their Checked
        /// state, so they are null until the tool strip is prepared.
        /// </summary>
        public ExtDesk_ToolStripCheckBox ctlHeader { get; set; }
        public ExtDesk_ToolStripCheckBox ctlUploaded { get; set; }
        public ExtDesk_ToolStripCheckBox ctlImported { get; set; }
        public ExtDesk_ToolStripCheckBox ctlRejected { get; set; }
        public ExtDesk_ToolStripCheckBox ctlCorrected { get; set; }
        public ExtDesk_ToolStripCheckBox ctlDeleted { get; set; }
        /// <summary>
        /// Free-text filter matched against the line text with LIKE.
        /// </summary>
        public ExtDesk_ToolStripTextBox ctlText { get; set; }
        //
        public TrlCore_SqlTable_ImportJob sqlimportjob { get; set; }
        /// <summary>
        /// Table behind the grid, created once by Prepare_CreateTable; its dtable becomes the
        /// grid's datatable.
        /// </summary>
        public TrlCore_SqlTable_ImportLine sqlimportline { get; set; }
        public TrlCore_SqlTable_ImportLine sqlimportlineHeader { get; set; }
        //
        public TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn { get; set; }

        /// <summary>
        /// Turns on debug for developer users and sets which base tool strip buttons and grid
        /// features appear; export and pivot are off, print and refresh are on, and multi-select is
        /// allowed.
        /// </summary>
        public TrlDesk_DataGridUnit_ImportLine(TrlCore.TrlCore_Context context) : base(context)
        {
            if (context.global.Developer)
                Debug = true;
            ShowToolStrip = true;
            ShowExportButton = false;
            ShowPrintButton = true;
            ShowPivotButton = false;
            ShowRefreshButton = true;
            ShowIncludeColumn = true;
            AllowFormatDefault = true;
            ShowSummary = false;
            MultiSelect = true;
        }
        #region Action Methods
        /// <summary>
        /// No action is taken; lines are not created from this grid.
        /// </summary>
        public override void ActionNew()
        {
        }
        /// <summary>
        /// Rebuilds the line query from the current filters and reloads the grid, so the filters
        /// only take effect on refresh.
        /// </summary>
        public override void ActionRefresh()
        {
            // Clears the previous query so conditions from an earlier refresh are not combined
            // with the new ones.
            sqlimportline.SqlClear();
            sqlimportline.Where(sqlimportline.ImportJobId, "=", this.ImportJobId);

            // Each checked box adds one status equality, joined by OR. For example, with Rejected
            // and Corrected checked this becomes status 51319 OR status 56426, which is then ANDed
            // with the job condition.
            String strStatusList = "";
            if (ctlHeader.Checked)
                strStatusList = ExtCore_SqlTable.StringFromRelationOr(context, strStatusList, sqlimportline.ImportLineStatusId, "=", 54166);
            if (ctlUploaded.Checked)
                strStatusList = ExtCore_SqlTable.StringFromRelationOr(context, strStatusList, sqlimportline.ImportLineStatusId, "=", 51317);
            if (ctlImported.Checked)
                strStatusList = ExtCore_SqlTable.StringFromRelationOr(context, strStatusList, sqlimportline.ImportLineStatusId, "=", 51318);
            if (ctlRejected.Checked)
                strStatusList = ExtCore_SqlTable.StringFromRelationOr(context, strStatusList, sqlimportline.ImportLineStatusId, "=", 51319);
            if (ctlCorrected.Checked)
                strStatusList = ExtCore_SqlTable.StringFromRelationOr(context, strStatusList, sqlimportline.ImportLineStatusId, "=", 56426);
            if (ctlDeleted.Checked)
                strStatusList = ExtCore_SqlTable.StringFromRelationOr(context, strStatusList, sqlimportline.ImportLineStatusId, "=", 57466);
            sqlimportline.WhereAnd(strStatusList);

            // An empty text box adds no text filter; otherwise the text is wrapped in % so it
            // matches anywhere in the line.
            if (ctlText.Text != "")
                sqlimportline.WhereAnd(sqlimportline.LineText, " LIKE ", "%" + ctlText.Text + "%");

            // Row limits come from global settings, and a progress bar is shown while the rows
            // load.
            sqlimportline.ShowProgressBarDuringLoad = true;
            sqlimportline.intLoadMaxRows = context.global.LoadMaxRows;
            sqlimportline.intLoadVerifyThreshold = context.global.LoadVerifyThreshold;
            // The primary connection is locked for the load and is unlocked in the finally block,
            // even if SqlLoadList throws.
            ExtCore_SqlConn sqlconn = null;
            sqlimportline.LockPrimaryConnection(ref sqlconn);
            try { sqlimportline.SqlLoadList(sqlconn); }
            finally { sqlimportline.UnlockPrimaryConnection(ref sqlconn); }
            //
            this.SetAutoSizeRowsAsAppropriate();
            // Row sizing, the summary grid and the count in the caption are refreshed after the
            // data changes.
            this.PrepareSummaryGrid_Refresh();
            SetCaptionWithCount(Caption);
        }
        #region Checkin
        /// <summary>
        /// Lets the user pick a workbook made by checkout, validates its header, then applies the
        /// edited lines through OnClickCheckin_UpdateLines and reports how many rows were checked
        /// in or skipped. Early returns inside the try blocks still close the reader, the progress
        /// form and the connection, but they show no final summary.
        /// </summary>
        public void OnClickCheckin(object sender, EventArgs args)
        {
            String strPath, strDir, strDefault, strExt;
            int rc;
            int intRowsUpdated = 0;
            int intRowsSkipped = 0;
            Boolean boolCancel = false;
            ExtDesk_Compact_Progress frmProgress;
            TextReader reader;
            OpenFileDialog fileDialog = new OpenFileDialog();
            DialogResult flow;
            FileInfo fileinfo;
            ExtCore.ExtCore_SqlConn sqlconn = null;

            // Registry entry 56425 holds the path that the last checkout saved. If it is set, the
            // dialog opens on that file; otherwise it opens on the directory stored in entry
            // 43488, which defaults to the current directory.
            strPath = ExtCore_User.GetRegistry(context, 56425, "");
            if (strPath == "")
            {
                strDir = System.IO.Directory.GetCurrentDirectory();
                strDir = ExtCore_User.GetRegistry(context, 43488, strDir);
                // On the application server, a remembered directory under C:\Users\ is cleared, so
                // the dialog opens without that starting directory.
                if (context.global.IsRunningOnAppServer())
                {
                    if (strDir.StartsWith("C:\\Users\\"))
                        strDir = "";
                }
                strDefault = "";
            }
            else
            {
                strDir = Path.GetDirectoryName(strPath);
                strDefault = System.IO.Path.GetFileName(strPath);
                strExt = Path.GetExtension(strPath).ToLower();
            }
            fileDialog.Filter = "Excel files (*.xslx )|*.xlsx|All files (*.*)|*.*";
            fileDialog.FilterIndex = 0; 
            fileDialog.InitialDirectory = strDir;
            fileDialog.FileName = strDefault;
            flow = fileDialog.ShowDialog();
            if (flow != DialogResult.OK)
                return;
            strPath = fileDialog.FileName;
            strDir = Path.GetDirectoryName(strPath);
            strExt = Path.GetExtension(strPath).ToLower();
            // Only .xlsx files are accepted, because the reader below converts an Excel workbook
            // into text lines.
            if (strExt != ".xlsx")
            {
                ExtDesk_MessageBox.DisplayError(this, "The checkin operation requires an Excel file (i.e., one with an .xlsx extension)");
                return;
            }
            // The chosen directory is remembered only when it differs from the one the dialog
            // opened on.
            if (fileDialog.InitialDirectory != strDir)
                ExtCore_User.SetRegistry(context, 43488, strDir);
            fileinfo = new FileInfo(strPath);
            (flow, fileinfo) = ExtDesk_FileInfo.GetInstance(this, strPath);
            if (flow != DialogResult.OK)
                return;

            // One bulk connection serves every line update. It is closed in the outermost finally,
            // so it is released whatever happens inside.
            sqlconn = context.global.sqldatabasePrimary.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, true, "Checkin corrected import file \"" + strPath + "\"");
            if (sqlconn == null)
            {
                ExtDesk_MessageBox.DisplayError(this, "Unable to create bulk connection to database");
                return;
            }
            try
            {
            // The progress form is sized from the grid's row count, and UpdateLines steps it once
            // per file line.
            frmProgress = new ExtDesk_Compact_Progress(context, this, Rows.Count * 2);
            try
            {
                try
                {
                    (flow, reader, rc) = ExtDesk_FileInfo.GetTextReaderFromExcel(fileinfo, context, this);
                    if (flow != DialogResult.OK)
                        return;
                }
                catch (Exception)
                {
                    ExtDesk_MessageBox.DisplayError(this, "Unable to open file \"" + strPath + "\".  The likely cause is that you have the file is open for updates by another application (most likely Excel).  Please ensure that you have completed your updates and have saved and closed that application.");
                    return;
                }
                try
                {
                    // The first line must be the header written by checkout; an empty file stops
                    // here.
                    String strHeading = reader.ReadLine();
                    if (strHeading == null)
                    {
                        ExtDesk_MessageBox.DisplayError("Error attempting to read file \"" + strPath + "\".  Heading line missing");
                        return;
                    }
                    flow = OnClickCheckin_ValidateHeader(strPath, strHeading);
                    if (flow != DialogResult.OK)
                        return;
                    (flow, intRowsUpdated, intRowsSkipped) = OnClickCheckin_UpdateLines(sqlconn, reader, frmProgress);
                    if (flow != DialogResult.OK)
                        boolCancel = true;
                }
                finally
                {
                    reader.Close();
                }
            }
            finally { frmProgress.Close(); }
            }
            finally
            {
                sqlconn.Close();
            }
            // Rows updated before the cancel or failure stay committed, because each line commits
            // in its own transaction.
            if (boolCancel)
            { 
                ExtDesk_MessageBox.DisplayResult(this, string.Format("Checkin cancelled -- {0} rows checked in before cancellation.", intRowsUpdated));
            }
            else
            {
                string strString;
                strString =  string.Format("Checkin of file \"{0}\" completed -- {1} rows checked in, ", strPath, intRowsUpdated);
                strString += string.Format("{0} rows skipped for various reasons (e.g., line not corrected for error).  ", intRowsSkipped);
                strString += "The corrected lines can now be processed by pressing the Submit button.";
                ExtDesk_MessageBox.DisplayResult(this, strString);
            }
            return;
        }
        /// <summary>
        /// Reads the data lines after the header and updates each matching database line whose text
        /// changed. It returns Cancel with partial counts if the user cancels or a recovery
        /// execution fails, and OK with the counts at end of file.
        /// </summary>
        private (DialogResult result, int intRowsUpdated, int intRowsSkipped) OnClickCheckin_UpdateLines(
            ExtCore_SqlConn sqlconn, TextReader reader, ExtDesk_Compact_Progress frmProgress)
        {
            int rc, intLineId, intLineNumber, intRowsSkipped = 0, intRowsUpdated = 0;

            // A separate table object reads and writes single lines by id, so the grid's loaded
            // rows are not overwritten by SqlRead.
            TrlCore_SqlTable_ImportLine sqlimportlineUpdate = new TrlCore_SqlTable_ImportLine(context);
            sqlimportlineUpdate.Join_ImportLineStatus();
            sqlimportlineUpdate.SelectColumn(sqlimportlineUpdate.ImportLineId);
            sqlimportlineUpdate.SelectColumn(sqlimportlineUpdate.LineNumber);
            sqlimportlineUpdate.SelectColumn(sqlimportlineUpdate.ImportLineStatusId);
            sqlimportlineUpdate.SelectColumn(sqlimportlineUpdate.LineText);
            sqlimportlineUpdate.SelectColumn(sqlimportlineUpdate.OriginalLineText);
            sqlimportlineUpdate.SelectColumn(sqlimportlineUpdate.OriginalLineTextAssigned);
            sqlimportlineUpdate.SelectColumn(sqlimportlineUpdate.ErrorText);
            sqlimportlineUpdate.SelectColumn(sqlimportlineUpdate.sqlimportlinestatus.ImportLineStatus);

            frmProgress.Launch();
            frmProgress.SetText("Checking in updated records...");
            StringBuilder sbText = new StringBuilder();
            // Each pass handles one file line, checking for cancel and stepping the progress form
            // first.
            while (true)
            {
                if (frmProgress.Cancel)
                    return (DialogResult.Cancel, intRowsUpdated, intRowsSkipped);
                frmProgress.Step();
                string strInput = reader.ReadLine();
                if (strInput == null)
                    break;
                // File layout per line: index 0 line id, 1 line number, 2 status, 3 error, then
                // one value per job column from index 4. Lines with fewer fields than that count
                // as skipped.
                String[] strValues = ExtCore_Util.ParseDelimited(context, strInput, ',', false);
                if (strValues.Length < sqlimportjobcolumn.dtable.Rows.Count + 4)
                    intRowsSkipped++;
                else
                {
                    // Rebuilds the line text as the job column values joined with commas, each
                    // passed through GetCsvValue. For example, with 3 job columns, indices 4, 5
                    // and 6 become "a,b,c".
                    sbText.Clear();
                    for (int i = 0; i < sqlimportjobcolumn.dtable.Rows.Count; i++)
                    {
                        if (sbText.Length != 0)
                            sbText.Append(",");
                        int intIndex = i + 4;
                        string strValue = strValues[intIndex];
                        strValue = ExtCore_String.GetCsvValue(context, strValue);
                        sbText.Append(strValue);
                    }
                    // Extra fields past the job columns are kept only up to the last non-empty
                    // one. With 3 job columns and 9 fields, where index 7 is "x" and index 8 is
                    // empty, ",x" is appended. If all extra fields are empty, the end index stays
                    // 0 and nothing is appended.
                    if (strValues.Length > sqlimportjobcolumn.dtable.Rows.Count + 4)
                    {
                        int intIndexEndOfBlankSequence = 0;
                        for (int intIndex = sqlimportjobcolumn.dtable.Rows.Count + 4; intIndex < strValues.Length; intIndex++)
                        {
                            String strValue = strValues[intIndex];
                            strValue = ExtCore_String.GetCsvValue(context, strValue);
                            if (strValue != string.Empty)
                                intIndexEndOfBlankSequence = intIndex;
                        }
                        for (int intIndex = sqlimportjobcolumn.dtable.Rows.Count + 4; intIndex <= intIndexEndOfBlankSequence; intIndex++)
                        {
                            sbText.Append(",");
                            String strValue = strValues[intIndex];
                            strValue = ExtCore_String.GetCsvValue(context, strValue);
                            sbText.Append(strValue);
                        }
                    }

                    // A line id or line number that does not parse counts the line as skipped and
                    // moves on to the next line.
                    intLineId = ExtCore_Int32.Parse(context, strValues[0], out bool objErr);
                    if (objErr)
                    {
                        intRowsSkipped++;
                        continue;
                    }
                    intLineNumber = ExtCore_Int32.Parse(context, strValues[1], out objErr);
                    if (objErr)
                    {
                        intRowsSkipped++;
                        continue;
                    }
                    // The read and update for one line run through ExtDesk_SqlRecovery on the
                    // shared bulk connection. The delegate adds to the counters and reads sbText,
                    // which is built outside it.
                    var sqlrecovery = new ExtDesk_SqlRecovery(context, this);
                    SqlResult result = sqlrecovery.Execute(sqlconn, delegate () 
                    {
                        bool boolChanges = false;
                        // A non-zero result from reading the id, for example a line that no longer
                        // exists, skips the line.
                        rc = sqlimportlineUpdate.SqlRead(sqlconn, intLineId);
                        if (rc != 0)
                        {
                            intRowsSkipped++;
                            return SqlResult.OK;
                        }
                        // The line number must also match, so an id in the file that points at a
                        // different line is not overwritten.
                        if (sqlimportlineUpdate.LineNumber.Data != intLineNumber)
                        {
                            intRowsSkipped++;
                            return SqlResult.OK;
                        }
                        // Only lines in status 51319, 56426 or 51317 may be changed. For others,
                        // under NewImportFeature, the grid row is refreshed with the database
                        // values before the line is skipped.
                        if (sqlimportlineUpdate.ImportLineStatusId.Data != 51319
                            && sqlimportlineUpdate.ImportLineStatusId.Data != 56426 
                            && sqlimportlineUpdate.ImportLineStatusId.Data != 51317)
                        {
                            if (Include.NewImportFeature)
                            {
                                sqlimportline.FindRow(intLineId);
                                if (sqlimportline.drow != null)
                                {
                                    sqlimportline.ImportLineStatusId.Data = sqlimportlineUpdate.ImportLineStatusId.Data;
                                    sqlimportline.sqlimportlinestatus.ImportLineStatus.Text = sqlimportlineUpdate.sqlimportlinestatus.ImportLineStatus.Text;
                                    sqlimportline.ErrorText.Text = sqlimportlineUpdate.ErrorText.Text;
                                    sqlimportline.LineText.Text = sqlimportlineUpdate.LineText.Text;
                                    sqlimportline.SetData();
                                }
                            }
                            intRowsSkipped++; // don't update
                            return SqlResult.OK;
                        }
                        // The current text is kept so it can become the original text if none has
                        // been saved yet.
                        String strOldValue = sqlimportlineUpdate.LineText.Text;
                        // AssignIfDifferent sets boolChanges only when the rebuilt text differs,
                        // so unedited lines cause no update.
                        sqlimportlineUpdate.LineText.AssignIfDifferent(sbText.ToString(), 
                            ref boolChanges);
                        if (boolChanges == false)
                        {
                            intRowsSkipped++; // don't update in absence of changes
                            return SqlResult.OK;
                        }
                        // The status change, the cleared error and the text are written in one
                        // transaction per line.
                        sqlimportlineUpdate.BeginTran(sqlconn);
                        sqlimportlineUpdate.ImportLineStatusId.Data = 56426;
                        sqlimportlineUpdate.ErrorText.Text = string.Empty;
                        // OriginalLineText is filled only on the first correction, so later
                        // checkins keep the text from before any edit.
                        if (sqlimportlineUpdate.OriginalLineTextAssigned.Data == false)
                        {
                            sqlimportlineUpdate.OriginalLineText.Text = strOldValue;
                            sqlimportlineUpdate.OriginalLineTextAssigned.Data = true;
                        }
                        sqlimportlineUpdate.SqlUpdate(sqlconn, intLineId);
                        sqlimportlineUpdate.CommitTran(sqlconn);

                        // The grid row, if loaded, is patched with the new values so it shows the
                        // correction without a full refresh.
                        sqlimportline.FindRow(intLineId);
                        if (sqlimportline.drow != null)
                        {
                            sqlimportline.ImportLineStatusId.Data = sqlimportlineUpdate.ImportLineStatusId.Data;
                            sqlimportline.sqlimportlinestatus.ImportLineStatus.Text = "Corrected";
                            sqlimportline.ErrorText.Text = sqlimportlineUpdate.ErrorText.Text;
                            sqlimportline.LineText.Text = sqlimportlineUpdate.LineText.Text;
                            sqlimportline.SetData();
                        }
                        intRowsUpdated++;
                        return SqlResult.OK;
                    }
                    );
                    // A non-zero result from the recovery execution ends the whole checkin as
                    // cancelled and counts the current line as skipped.
                    if (result != 0)
                    {
                        intRowsSkipped++;
                        return (DialogResult.Cancel, intRowsUpdated, intRowsSkipped);
                    }
                }
            }
            return (DialogResult.OK, intRowsUpdated, intRowsSkipped); // successful completion
        }
        /// <summary>
        /// Returns OK only if the header starts with the four fixed labels written by checkout,
        /// followed by the job column labels in order. Otherwise it shows an error and returns
        /// Abort.
        /// </summary>
        private DialogResult OnClickCheckin_ValidateHeader(String strPath, String strHeading)
        {
            // boolErr starts true and any failed check sets it to false; false is what triggers
            // the error below.
            bool boolErr = true;
            String[] strValues = ExtCore_Util.ParseDelimited(context, strHeading, ',', false);
            // A header with fewer fields than 4 plus the job column count fails, and the
            // fixed-label checks are skipped so indices 0 to 3 are not read.
            if (strValues.Length < sqlimportjobcolumn.dtable.Rows.Count + 4)
                boolErr = false;
            if (boolErr)
            {
                if (strValues[0] != "[_Line ID_]")
                    boolErr = false;
                if (strValues[1] != "[_Line Number_]")
                    boolErr = false;
                if (strValues[2] != "[_Status_]")
                    boolErr = false;
                if (strValues[3] != "[_Error_]")
                    boolErr = false;
            }
            int intCol = 4;
            // Labels are compared from index 4 onward, and the loop stops at the end of the header
            // fields, so a short header is not read past its end.
            for (int i = 0; i < sqlimportjobcolumn.dtable.Rows.Count && intCol < strValues.Length; i++)
            {
                sqlimportjobcolumn.GetData(i);
                if (strValues[intCol] != sqlimportjobcolumn.Label.Text)
                    boolErr = false;
                intCol++;
            }
            if (boolErr == false)
            {
                ExtDesk_MessageBox.DisplayError(this, "The file \"" + strPath + "\" header line must match the header line created by the checkout operation.  This header line does not match, indicating that this is either a different file than the one created by the checkout operation or has been altered after checkout.");
                return DialogResult.Abort;
            }
            return DialogResult.OK; // successful completion
        }
        #endregion

        /// <summary>
        /// Writes the loaded grid lines into a new protected workbook where only the value cells
        /// can be edited. The chosen path is saved as the default for checkin, and the file is
        /// opened with its associated program.
        /// </summary>
        public void OnClickCheckout(object sender, EventArgs args)
        {
            String strPath, strMsg, strDir, strExt;
            IWorkbook workbook = null;
            IMigrantRange migrantRange;
            IWorksheet worksheet = null;
            int intExcelRow = 1;
            int intRowsCreated = 0;
            Boolean boolCancel = false;

            // Starting directory follows the same registry and application server rule as checkin.
            strDir = System.IO.Directory.GetCurrentDirectory();
            strDir = ExtCore_User.GetRegistry(context, 43488, strDir);
            if (context.global.IsRunningOnAppServer())
            {
                if (strDir.StartsWith("C:\\Users\\"))
                    strDir = "";
            }
            SaveFileDialog fileDialogExcel = new SaveFileDialog();
            fileDialogExcel.InitialDirectory = strDir;
            // Default file name is the job's file name with a trailing .csv and then .xlsx
            // removed, plus "_Checkout.xlsx". For example, "orders.csv" becomes
            // "orders_Checkout.xlsx".
            String strDefaultFilename = ExtCore_String.TrimTrailingString(ExtCore_String.TrimTrailingString(sqlimportjob.FileName.Text, ".csv"), ".xlsx") + "_Checkout.xlsx";
            fileDialogExcel.FileName = strDefaultFilename;
            DialogResult flow;
            ExtDesk_FileDialogFilter fileDialogFilter = new ExtDesk_FileDialogFilter();
            fileDialogFilter.AddFilterItem("Excel files (*.xlsx)", "*.xlsx*", ".xlsx");
            fileDialogFilter.SetFilterIndex();
            fileDialogFilter.AddFilterItem("All files (*.*)", "*.*", null);
            fileDialogExcel.SetDialogFilter(fileDialogFilter);
            flow = fileDialogExcel.ShowDialog();
            if (flow != DialogResult.OK)
                return;
            (int rc, strPath) = fileDialogExcel.GetValidatedPath();
            if (rc != 0)
                return;
            strDir = Path.GetDirectoryName(strPath);
            if (fileDialogExcel.InitialDirectory != strDir)
                ExtCore_User.SetRegistry(context, 43488, strDir);
            // The path is stored in entry 56425 so that the next checkin opens on this file.
            ExtCore_User.SetRegistry(context, 56425, strPath);

            strExt = Path.GetExtension(strPath);
            // A path without the .xlsx extension gets it appended before the workbook is saved.
            if (strExt != ".xlsx")
                strPath += ".xlsx";
            using (ExcelEngine excelEngine = new ExcelEngine())
            {
                IApplication application = excelEngine.Excel;
                application.DefaultVersion = ExcelVersion.Xlsx;
                // One worksheet is created; migrantRange writes cell values into it by row and
                // column.
                workbook = application.Workbooks.Create(1);
                worksheet = workbook.Worksheets[0];
                migrantRange = workbook.Worksheets[0].MigrantRange;
                ((ITabSheet)worksheet).Protect("", ExcelSheetProtection.FormattingCells | ExcelSheetProtection.FormattingColumns | ExcelSheetProtection.FormattingRows | ExcelSheetProtection.LockedCells | ExcelSheetProtection.UnLockedCells);
                intExcelRow = 1;
                ExtDesk_Compact_Progress frmProgress = new ExtDesk_Compact_Progress(context, this, Rows.Count);
                try
                {
                    try
                    {
                        frmProgress.Launch();
                        frmProgress.SetText("Creating file...");
                        WriteHeader();
                        intExcelRow = 2;
                        // Walks every loaded row, which are the rows matching the last refresh
                        // filters, skipping rows whose Include flag is off and rows in status
                        // 57466.
                        for (int i = 0; i < sqlimportline.dtable.Rows.Count; i++)
                        {
                            if (frmProgress.Cancel) 
                            {
                                boolCancel = true;
                                break; 
                            }
                            frmProgress.Step();
                            sqlimportline.GetData(i);
                            if (sqlimportline.Include.Data == false)
                                continue;
                            if (sqlimportline.ImportLineStatusId.Data == 57466)
                                continue;
                            WriteDetail();
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception(ExtCore_Debug.GetSourceLoc() + "Error attempting to generate Excel spreadsheet.  Error = " + e.GetMessage() + "\n" + e.StackTrace);
                    }
                }
                finally { frmProgress.Close(); }
                // If the file cannot be created, for example while it is open elsewhere, an error
                // is shown and nothing is saved.
                FileStream stream;
                try
                {
                    stream = new FileStream(strPath, FileMode.Create, FileAccess.ReadWrite);
                }
                catch
                {
                    ExtDesk_MessageBox.DisplayError(this, "Error attempting to create file \"" + strPath + "\" - may be open by another process.");
                    return;
                }
                try { workbook.SaveAs(stream); }
                finally { stream.Close(); }
            }
            // After a cancel, the workbook holding the rows written so far is still saved to the
            // path, and only the message differs.
            if (boolCancel)
            { 
                MessageBox.Show("Checkout cancelled");
                return;
            }
            strMsg = $"{intRowsCreated} Import lines exported to file \"" + strPath + "\" for edit and checkin.  We will now attempt to open the file for editing.  After updating the records and closing the file, you will need to perform the Checkin function to bring the updates into your database.";
            MessageBox.Show(strMsg);
            // Opens the saved file with its associated program; failure only shows a message
            // telling the user to open it directly.
            try { System.Diagnostics.Process.Start(strPath); }
            catch (Exception e) { ExtCore_Util.DisplayError(context, "Unable to open Excel spreadsheet \"" + strPath + "\".  Please try opening it directly with Excel.  Error = " + e.GetMessage()); }

            // Writes row 1: the four fixed bracketed labels that checkin validates, then one label
            // per job column from column 5. It also registers the named styles, and this must run
            // once per workbook.
            void WriteHeader()
            {
                IStyle styleheader = workbook.Styles.Add("HeaderStyle");
                styleheader.HorizontalAlignment = ExcelHAlign.HAlignCenter;
                styleheader.Font.Bold = true;
                styleheader.WrapText = true;

                IStyle styleerror = workbook.Styles.Add("ErrorStyle");
                styleerror.WrapText = true;

                IStyle stylestring = workbook.Styles.Add("StringStyle");
                stylestring.HorizontalAlignment = ExcelHAlign.HAlignLeft;
                stylestring.NumberFormat = "@";

                migrantRange.ResetRowColumn(1, 1);
                migrantRange.SetValue("[_Line ID_]");

                migrantRange.ResetRowColumn(1, 2);
                migrantRange.SetValue("[_Line Number_]");

                migrantRange.ResetRowColumn(1, 3);
                migrantRange.SetValue("[_Status_]");

                migrantRange.ResetRowColumn(1, 4);
                migrantRange.SetValue("[_Error_]");
                // Column 4 holds error text, so it wraps and gets a fixed width.
                worksheet.SetDefaultColumnStyle(4, styleerror);
                worksheet.SetColumnWidth(4, 30);

                int intExcelCol = 5;
                for (int intIndex = 0; intIndex < sqlimportjobcolumn.dtable.Rows.Count; intIndex++)
                {
                    sqlimportjobcolumn.GetData(intIndex);
                    migrantRange.ResetRowColumn(1, intExcelCol);
                    migrantRange.SetValue(sqlimportjobcolumn.Label.Text);
                    // Value columns use the text number format "@", so Excel stores values as
                    // entered instead of converting them to numbers or dates.
                    worksheet.SetDefaultColumnStyle(intExcelCol, stylestring);
                    intExcelCol++;
                }

                worksheet.SetDefaultRowStyle(1, styleheader);

                // Freezes the header row and the first four columns, so ids, status and error stay
                // visible while scrolling through the values.
                worksheet.Range["E2"].FreezePanes();
            }

            // Writes one line to the current row: id, line number, status text and error in
            // columns 1 to 4, then the comma-split line text from column 5. It then unlocks the
            // value cells and moves to the next row.
            void WriteDetail()
            {
                String[] strValues = ExtCore.ExtCore_Util.ParseDelimited(context, sqlimportline.LineText.Text, ',', false);

                migrantRange.ResetRowColumn(intExcelRow, 1);
                migrantRange.SetValue("" + sqlimportline.ImportLineId.Data);

                migrantRange.ResetRowColumn(intExcelRow, 2);
                migrantRange.SetValue("" + sqlimportline.LineNumber.Data);

                migrantRange.ResetRowColumn(intExcelRow, 3);
                migrantRange.SetValue(sqlimportline.sqlimportlinestatus.ImportLineStatus.Text);

                migrantRange.ResetRowColumn(intExcelRow, 4);
                migrantRange.SetValue(sqlimportline.ErrorText.Text);

                int intExcelCol = 5;
                for (int j = 0; j < strValues.Length; j++)
                {
                    String strValue = strValues[j];
                    migrantRange.ResetRowColumn(intExcelRow, intExcelCol);
                    migrantRange.SetValue(strValue);
                    intExcelCol++;
                }
                // Unlocks through whichever is wider, the split values or the job columns. For
                // example, 3 values and 5 job columns give columns 5 to 9, so empty job columns
                // can still be filled in.
                int intEndCol = ExtCore_Int32.GetMaximum(context, strValues.Length + 4, sqlimportjobcolumn.dtable.Rows.Count + 4);
                worksheet.Range[intExcelRow, 5, intExcelRow, intEndCol].CellStyle.Locked = false;
                intExcelRow++;
                intRowsCreated++;
            }
        }
        #endregion
        #region Prepare
        /// <summary>
        /// The order matters: the table must exist before formatting, and the datatable must be
        /// assigned before the handlers are attached.
        /// </summary>
        public void Prepare()
        {
            PrepareBase();
            Prepare_CreateTable();
            Prepare_Format(sqlimportline);
            datatable = sqlimportline.dtable;
            SetCaptionWithCount("Import Lines");
            PrepareHandlers(); // called late because must wait until datatable is assigned.
        }
        #endregion
        #region Prepare_Create Table Overrides

        /// <summary>
        /// Creates the grid's line table joined to its status; a second call throws, so Prepare can
        /// run only once per instance.
        /// </summary>
        public override ExtCore.ExtCore_SqlTable Prepare_CreateTable()
        {
            if (sqlimportline != null)
                throw new ExtCore.ExtCore_Exception("redundant Prepare Table request");
            sqlimportline = new TrlCore_SqlTable_ImportLine(context);
            sqlimportline.SetOwner(panelformOwner);
            sqlimportline.Join_ImportLineStatus();
            // Under NewImportFeature the table shares this unit's job column definitions, so
            // sqlimportjobcolumn should be set before Prepare.
            if (Include.NewImportFeature)
                sqlimportline.sqlimportjobcolumn = sqlimportjobcolumn;
            return sqlimportline;
        }
        #endregion
        #region Prepare_Create Column Overrides
        /// <summary>
        /// Grid columns are the Include checkbox, link columns for line id and number, then status,
        /// text and error.
        /// </summary>
        public override void Prepare_SystemFormat()
        {
            DeleteAllColumns();

            CreateIncludeColumn();
            CreateLinkColumn(sqlimportline.ImportLineId, "Line ID", 60);
            CreateLinkColumn(sqlimportline.LineNumber, "Line Number", 60);
            CreateTextBoxColumn(sqlimportline.sqlimportlinestatus.ImportLineStatus, "Status", 80);
            CreateTextBoxColumn(sqlimportline.LineText, "Text", 800);
            CreateTextBoxColumn(sqlimportline.ErrorText, "Error", 800);
        }
        /// <summary>
        /// ImportLineStatusId is selected although it is not displayed, because refresh filters on
        /// it and checkout and checkin compare it. The original text columns are read only when
        /// Include.OrginalImportLineText is on.
        /// </summary>
        public override void Prepare_SystemSelect()
        {
            sqlimportline.SelectColumn(sqlimportline.Include);
            sqlimportline.SelectColumn(sqlimportline.ImportLineId);
            sqlimportline.SelectColumn(sqlimportline.LineNumber);
            sqlimportline.SelectColumn(sqlimportline.ImportLineStatusId);
            sqlimportline.SelectColumn(sqlimportline.LineText);
            if (Include.OrginalImportLineText)
            {
                sqlimportline.SelectColumn(sqlimportline.OriginalLineTextAssigned);
                sqlimportline.SelectColumn(sqlimportline.OriginalLineText);
            }
            sqlimportline.SelectColumn(sqlimportline.ErrorText);
            sqlimportline.SelectColumn(sqlimportline.sqlimportlinestatus.ImportLineStatus);
        }
        #endregion
        /// <summary>
        /// Adds checkout and checkin buttons, the status filter checkboxes and the text filter
        /// after the base tool strip items.
        /// </summary>
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            base.PrepareToolStrip(toolstrip);
            toolstrip.AddSeparator();
            toolstripButtonCheckout = toolstrip.AddButton("Checkout", "Checkout rejected lines to spreadsheet", ExtDesk_Icon.export16, OnClickCheckout);
            toolstripButtonCheckin = toolstrip.AddButton("Checkin", "Checkin corrected lines from spreadsheet", ExtDesk_Icon.import16, OnClickCheckin);
            toolstrip.AddSeparator();
            toolstrip.AddLabel("Status:", "Filter input lines based upon line status.");
            ctlHeader = toolstrip.AddCheckBox("Header", "Include header line.");
            ctlUploaded = toolstrip.AddCheckBox("Uploaded", "Include uploaded lines not yet processed.");
            ctlImported = toolstrip.AddCheckBox("Imported", "Include lines successfully imported.");
            ctlRejected = toolstrip.AddCheckBox("Rejected", "Include lines that have been rejected due to errors.");
            ctlCorrected = toolstrip.AddCheckBox("Corrected", "Include lines that have been corrected but not yet imported.");
            ctlDeleted = toolstrip.AddCheckBox("Deleted", "Include lines that have been deleted.");
            toolstrip.AddSeparator();
            toolstrip.AddLabel("Text:", "Filter input lines based upon line text.");
            ctlText = toolstrip.AddTextBox("Filter by line text.");
            // initial values
            ctlRejected.Checked = true;
            ctlCorrected.Checked = true;
            ctlDeleted.Checked = true;
        }
    }
}
