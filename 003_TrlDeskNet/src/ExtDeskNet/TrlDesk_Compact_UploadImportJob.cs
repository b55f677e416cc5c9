using ExtCore;
using ExtDeskNet;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TrlCore;
using TrlDeskNet;

namespace ExtDeskNet
{
    /**
     * Upload an import file.
     */
    public class TrlDesk_Compact_UploadImportJob : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Created in PrepareControls. When checked, ActionProcess opens the import job card after
        /// a successful upload instead of showing a message, and the state is saved as a preference
        /// when it changes.
        /// </summary>
        public ExtDesk_CheckBox      ctlPrepareSubmission;
        public ExtDesk_TextBox       ctlFilePath;
        public ExtDesk_Button        ctlBrowse;
        public ExtDesk_ComboBox      ctlImportType;

        /// <summary>
        /// Set by ActionProcess to the job it inserted or loaded. Its ImportJobId supplies the
        /// card's RecordID and the data copied into sqlimportjobCaller.
        /// </summary>
        public TrlCore_SqlTable_ImportJob sqlimportjob { get; set; }
        /// <summary>
        /// Optional. When set, it receives a copy of the uploaded job's selected columns after a
        /// successful upload, with its status text set to "Uploaded".
        /// </summary>
        public TrlCore_SqlTable_ImportJob sqlimportjobCaller { get; set; }
        
        /// <summary>
        /// PrepareControls and ActionProcess branch on this the same way, so each of Voter, None
        /// and Contribution pairs with its own registry key for the last file path. Any other value
        /// falls through to the shared key, which also stores the chosen import type.
        /// </summary>
        public TrlCore_Enum_ImportType DefaultImportType = TrlCore_Enum_ImportType.Generic;
    
        /**
         * Constructor.
         */
        public TrlDesk_Compact_UploadImportJob(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId                = 54127;
            WindowPreferenceVersion = 1;
        }

        /**
         * Check and process input values.
         * 
         * @param sender   event source sender
         * @param evArgs   event arguments
         * 
         * @return DialogResult for the function: DialogResult.OK if actions writing the file succeed, otherwise an error
         */
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            StreamReader      sr;
            int               intLineCount;
            string            strHeaderLine;

            // Both checks run before the controls are disabled, so an Abort here leaves the form
            // editable.
            if (ctlFilePath.Text == "")
            {
                ExtDesk_MessageBox.DisplayError(this, "Please supply a file name.");
                ctlFilePath.Focus();
                return DialogResult.Abort;
            }

            if (ctlImportType.SelectedIndex == -1)
            {
                ExtDesk_MessageBox.DisplayError(this, "Please select an import type.");
                ctlImportType.Focus();
                return DialogResult.Abort;
            }

            // Re-enabled in the outer finally, so every return below, and any exception, leaves
            // the path and Browse controls usable again.
            ctlFilePath.Enabled = false;
            ctlBrowse.Enabled   = false;

            try
            {
                SetText("Retrieving file information...");

                (DialogResult ok, FileInfo fileinfo) = ExtDesk_FileInfo.GetInstance(this, ctlFilePath.Text);

                // A non-OK result from any helper is passed straight back to the caller as this
                // method's result.
                if (ok != DialogResult.OK) return ok;

                TextReader textreader = default;
                // Lowercased so that ".CSV" and ".Xlsx" match the cases below.
                string file_extension = Path.GetExtension(ctlFilePath.Text).ToLower();
                
                switch (file_extension)
                {
                    // A CSV file is only counted here. It is opened as text after the preference
                    // is saved.
                    case ".csv":

                        (ok, intLineCount) = ExtDesk_FileInfo.GetLineCount(fileinfo, this);

                        if (ok != DialogResult.OK) return ok;

                        break;

                    // An Excel file yields its reader and line count together, so textreader is
                    // already set when the second switch reaches this case.
                    case ".xlsx":

                        (ok, textreader, intLineCount) = ExtDesk_FileInfo.GetTextReaderFromExcel(fileinfo, context, this);

                        if (ok != DialogResult.OK) return ok;

                        break;

                    default:

                        ExtDesk_MessageBox.DisplayError(this, $"File type \"{file_extension}\" is not supported for import.  Please select either a comma-separated text file (.csv extension) or an Excel file (.xlsx extension).");
                        return DialogResult.Abort;
                }

                // Zero lines means there is not even a header line, so nothing is written to the
                // database.
                if (intLineCount < 1)
                {
                    ExtDesk_MessageBox.DisplayError(this, "File \"" + ctlFilePath.Text + "\" is empty -- upload not attempted.");
                    return DialogResult.Abort;
                }

                // The path is saved only when it differs from the value loaded and checkpointed in
                // PrepareControls. For Voter, None and Contribution the import type is fixed and
                // is not saved.
                if (DefaultImportType == TrlCore_Enum_ImportType.Voter)
                {
                    if (ctlFilePath.Text != ctlFilePath.Checkpoint_Text) ExtCore_User.SetRegistry(context, 56354, ctlFilePath.Text);
                }
                else if (DefaultImportType == TrlCore_Enum_ImportType.None)
                {
                    if (ctlFilePath.Text != ctlFilePath.Checkpoint_Text) ExtCore_User.SetRegistry(context, 56452, ctlFilePath.Text);
                }
                else if (DefaultImportType == TrlCore_Enum_ImportType.Contribution)
                {
                    if (ctlFilePath.Text != ctlFilePath.Checkpoint_Text) ExtCore_User.SetRegistry(context, 56355, ctlFilePath.Text);
                }
                else
                {
                    // Only this branch also saves the selected import type, and PrepareControls
                    // restores it only when a saved path exists.
                    if (ctlFilePath.Text != ctlFilePath.Checkpoint_Text)
                    {
                        ExtCore_User.SetRegistry(context, 8520, ctlFilePath.Text);
                        ExtCore_User.SetRegistryInt(context, 8501, ctlImportType.GetId());
                    }
                }

                // Sizes the progress bar to the file's line count before any line is read.
                Reset(intLineCount);
                
                //Parse header line;
                switch (file_extension)
                {
                    case ".csv":

                        (ok, sr) = ExtDesk_FileInfo.OpenText(fileinfo, this);

                        // Assigned before the result is checked. On a non-OK result the method
                        // returns without closing the reader.
                        textreader = sr;

                        if (ok != DialogResult.OK)
                        {
                            return ok;
                        }
                        break;

                    case ".xlsx":
                        break;

                    default:
                        // The first switch has already returned for any other extension.
                        throw new ExtCore_Exception();
                }

                strHeaderLine = textreader.ReadLine();

                if (strHeaderLine == null) throw new ExtCore_Exception();

                try
                {
                    ExtCore_SqlConn sqlconn;

                    // The same column selection is used when the job is inserted, when an existing
                    // job is read back, and when the data is copied into sqlimportjobCaller.
                    sqlimportjob = new TrlCore_SqlTable_ImportJob(context);
                    sqlimportjob.SelectColumn(sqlimportjob.ImportJobId);
                    sqlimportjob.SelectColumn(sqlimportjob.LinesInFile);
                    sqlimportjob.SelectColumn(sqlimportjob.LinesUploaded);
                    sqlimportjob.SelectColumn(sqlimportjob.FileName);
                    sqlimportjob.SelectColumn(sqlimportjob.FileSize);
                    sqlimportjob.SelectColumn(sqlimportjob.FileDate);
                    sqlimportjob.SelectColumn(sqlimportjob.DateUploadStarted);
                    sqlimportjob.SelectColumn(sqlimportjob.DateUploadCompleted);
                    sqlimportjob.SelectColumn(sqlimportjob.ImportJobStatusId);
                    sqlimportjob.SelectColumn(sqlimportjob.ImportTypeId);
                    sqlimportjob.SelectColumn(sqlimportjob.JobQueueTypeId);
                    sqlimportjob.SelectColumn(sqlimportjob.MergeDuringImport);
                    sqlimportjob.SelectColumn(sqlimportjob.ReviewThreshold);
                    sqlimportjob.SelectColumn(sqlimportjob.UploadContactId);
                    sqlimportjob.SelectColumn(sqlimportjob.Addr1_MainHome);
                    sqlimportjob.SelectColumn(sqlimportjob.Addr1_DefaultDisplay);
                    sqlimportjob.SelectColumn(sqlimportjob.Addr1_Registration);
                    sqlimportjob.SelectColumn(sqlimportjob.Addr1_AddressType);
                    sqlimportjob.SelectColumn(sqlimportjob.Addr1_Mailing);
                    sqlimportjob.SelectColumn(sqlimportjob.Addr2_AddressType);
                    sqlimportjob.SelectColumn(sqlimportjob.Addr2_Mailing);

                    // The reader's finally still closes the file when no connection can be opened.
                    if ((sqlconn = OpenBulkConnection(context.@global.sqldatabasePrimary, "Upload import data")) == null) return DialogResult.Abort;

                    try
                    {
                        // The three steps must run in this order. WriteLines needs the job id and
                        // LinesUploaded set by WriteHeader, and WriteTrailer marks the job
                        // complete only after every line was written.
                        ok = ActionProcess_WriteHeader(sqlconn, fileinfo, sqlimportjob, intLineCount, strHeaderLine);

                        if (ok != DialogResult.OK) return ok;

                        ok = ActionProcess_WriteLines(sqlconn, fileinfo, textreader, sqlimportjob);

                        if (ok != DialogResult.OK) return ok;

                        ok = ActionProcess_WriteTrailer(sqlconn, sqlimportjob, strHeaderLine);

                        if (ok != DialogResult.OK) return ok;
                    }
                    finally
                    {
                        sqlconn.Close();
                    }
                }
                finally
                {
                    textreader.Close();
                }

                // Reached only when all three steps returned OK.
                if (sqlimportjobCaller != null)
                {
                    sqlimportjobCaller.SqlInitialize();
                    sqlimportjobCaller.CopySelected(sqlimportjob, true, false);
                    sqlimportjobCaller.sqlimportjobstatus.ImportJobStatus.Text = "Uploaded";
                    sqlimportjobCaller.CreateDataRow();
                }

                if (ctlPrepareSubmission.Checked)
                {
                    var dialog = new TrlDesk_Card_ImportJob(context, formCreator);
                    dialog.RecordID = sqlimportjob.ImportJobId.Data;
                    dialog.LaunchAsMDIForm(true);
                }
                else
                {
                    ExtDesk_MessageBox.DisplayInfo(this, "File \"" + fileinfo.Name + "\" uploaded");
                }

                // Compared against the checkpoint taken in PrepareControls, so the preference is
                // written only when the user changed it.
                if (ctlPrepareSubmission.Checked != ctlPrepareSubmission.Checkpoint_Checked)
                {
                    ExtCore_User.SetRegistryBool(context, 56356, ctlPrepareSubmission.Checked);
                }
            }
            finally
            {
                ctlFilePath.Enabled = true;
                ctlBrowse.Enabled   = true;
            }

            return DialogResult.OK;
        }

        /**
         * Insert import (header) record.
         * 
         * @param sqlconn          database connection
         * @param fileinfo         physical file information
         * @param sqlimportjob     import job record being updated
         * @param intLineCount     line count
         * @param strHeaderLine    first line in file
         * 
         * @return             DialogResult.Cancel, if user cancels operation, otherwise DialogResult.OK 
         */
        public DialogResult ActionProcess_WriteHeader(ExtCore_SqlConn sqlconn, FileInfo fileinfo, TrlCore_SqlTable_ImportJob sqlimportjob, int intLineCount, string strHeaderLine)
        {
            // The file's name, last-write time and size together identify an earlier upload of the
            // same file.
            sqlimportjob.AltWhere(sqlimportjob.FileName, "=", fileinfo.Name);
            sqlimportjob.AltWhereAnd(sqlimportjob.FileDate, "=", fileinfo.LastWriteTime);
            sqlimportjob.AltWhereAnd(sqlimportjob.FileSize, "=", fileinfo.Length);

            // A nonzero result inserts a new job. Zero means a matching job was read into
            // sqlimportjob, and that job is either rejected or resumed.
            if (sqlimportjob.SqlReadConditional(sqlconn) != 0)
            {
                SqlResult sqlresult;

                // The job row and its header line are inserted in one transaction inside the
                // recovery delegate, so either both are committed or neither is.
                sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate ()
                {
                    sqlimportjob.BeginTran(sqlconn);

                    sqlimportjob.LinesInFile.Data            = intLineCount;
                    sqlimportjob.FileName.Text               = fileinfo.Name;
                    sqlimportjob.FileSize.Data               = fileinfo.Length;
                    sqlimportjob.FileDate.Data               = fileinfo.LastWriteTime;
                    sqlimportjob.ImportTypeId.Data           = ctlImportType.GetId();

                    // Only Voter, None and Contribution have a queue type. Any other import type
                    // throws, and the job is not inserted.
                    switch ((TrlCore_Enum_ImportType)sqlimportjob.ImportTypeId.Data)
                    {
                        case TrlCore_Enum_ImportType.Voter:

                            sqlimportjob.JobQueueTypeId.Data = 1;
                            break;

                        case TrlCore_Enum_ImportType.None:

                            sqlimportjob.JobQueueTypeId.Data = 4;
                            break;

                        case TrlCore_Enum_ImportType.Contribution:

                            sqlimportjob.JobQueueTypeId.Data = 2;
                            break;

                        default:

                            throw new ExtCore_Exception();
                    }

                    sqlimportjob.DateUploadStarted.Data      = DateTime.Now;
                    // WriteLines treats status 51313 as a job whose upload can be resumed from
                    // LinesUploaded.
                    sqlimportjob.ImportJobStatusId.Data      = 51313;
                    sqlimportjob.MergeDuringImport.Data      = true;
                    sqlimportjob.ReviewThreshold.Data        = 100;
                    sqlimportjob.UploadContactId.Data        = context.@global.LogonUserIdFromVoterTable;
                    // Counts the header line, which is inserted below as line number 1.
                    sqlimportjob.LinesUploaded.Data          = 1;

                    sqlimportjob.SqlInsert(sqlconn);

                    TrlCore_SqlTable_ImportLine sqlimportline = new TrlCore_SqlTable_ImportLine(context);

                    //Add header record
                    sqlimportline.SelectColumn(sqlimportline.ImportLineId);
                    sqlimportline.SelectColumn(sqlimportline.ImportJobId);
                    sqlimportline.SelectColumn(sqlimportline.LineNumber);
                    sqlimportline.SelectColumn(sqlimportline.LineText);
                    sqlimportline.SelectColumn(sqlimportline.ImportLineStatusId);

                    sqlimportline.ImportJobId.Data      = sqlimportjob.ImportJobId.Data;
                    sqlimportline.ImportLineStatusId.Data = 54166;
                    sqlimportline.LineNumber.Data       = sqlimportjob.LinesUploaded.Data;
                    sqlimportline.LineText.Text         = ConformLine(strHeaderLine);

                    sqlimportline.SqlInsert(sqlconn);
                    
                    sqlimportjob.CommitTran(sqlconn);
                    // Clears the modified flags after the commit, so later updates write only the
                    // fields they change.
                    sqlimportjob.ResetModifiedFlags();

                    return SqlResult.OK;
                });

                // Any non-OK recovery result becomes Cancel, which makes ActionProcess stop before
                // any lines are written.
                if (sqlresult != SqlResult.OK) return DialogResult.Cancel;
            }
            else
            {
                // A matching job with no completion date is kept as loaded. Its status and
                // LinesUploaded then decide where WriteLines resumes.
                if (!sqlimportjob.DateUploadCompleted.NullValue)
                {
                    ExtDesk_MessageBox.DisplayError(this, "File \"" + fileinfo.FullName + "\" has already been uploaded.");
                    return DialogResult.Abort;
                }
            }

            return DialogResult.OK;
        }

        /**
         * Insert lines (detail records) into job.
         * 
         * @param sqlconn          database connection
         * @param fileinfo         physical file information
         * @param sqlimportjob     import job record being updated
         * @param reader           TextReader containing lines
         * 
         * @return             DialogResult.Cancel, if user cancels operation, otherwise DialogResult.OK 
         */
        public DialogResult ActionProcess_WriteLines(ExtCore_SqlConn sqlconn, FileInfo fileinfo, TextReader reader, TrlCore_SqlTable_ImportJob sqlimportjob)
        {
            TrlCore_SqlTable_ImportLine sqlimportline;
            int                 linecount;
            int                 intLinesInBuilder;
            StringBuilder       sbLines;
            int                 intFirstLineNumberInBuilder;

            linecount = 2;

            // The progress range comes from the job record, so a resumed job uses the count stored
            // when it was created. Skipped lines also step the bar.
            Reset(sqlimportjob.LinesInFile.Data);

            sqlimportline = new TrlCore_SqlTable_ImportLine(context);

            sqlimportline.SelectColumn(sqlimportline.ImportLineId);
            sqlimportline.SelectColumn(sqlimportline.ImportJobId);
            sqlimportline.SelectColumn(sqlimportline.LineNumber);
            sqlimportline.SelectColumn(sqlimportline.LineText);
            sqlimportline.SelectColumn(sqlimportline.ImportLineStatusId);

            // A job with status 51313 may already hold lines. Any other status must have
            // LinesUploaded of 0, or an exception is thrown.
            if (sqlimportjob.ImportJobStatusId.Data == 51313)
            {
                SetText("Skipping records previously uploaded...");

                //Skip records previously uploaded.
                while (linecount <= sqlimportjob.LinesUploaded.Data)
                {
                    string strSkip;
                    
                    strSkip = reader.ReadLine();

                    // The file holds fewer lines than the job already stored, so it cannot be
                    // resumed.
                    if (strSkip == null) throw new ExtCore_Exception("Problem resuming upload on file \"" + fileinfo.FullName + "\" -- reached end-of-file while skipping previously uploaded records.");

                    Step();
                    linecount++;
                }
            }
            else
            {
                if (sqlimportjob.LinesUploaded.Data != 0) throw new ExtCore_Exception("LinesUploaded.Data != 0");
            }
            
            SetText("Uploading records...");

            // From here linecount holds the number of the last line read. Example: LinesUploaded =
            // 1 makes the first buffered line number 2.
            linecount                   = sqlimportjob.LinesUploaded.Data;
            sbLines                     = new StringBuilder(64000);
            intLinesInBuilder           = 0;
            intFirstLineNumberInBuilder = sqlimportjob.LinesUploaded.Data + 1;

            while (true)
            {
                string strLine;

                strLine = reader.ReadLine();
            
                if (strLine == null)
                {
                    break;
                }

                linecount++;
                
                // Checked after a line is read but before it is buffered. Blocks sent before this
                // point stay committed, and the lines still buffered are not sent.
                if (CancelFlag)
                {
                    ExtCore_Util.DisplayInformation(context, "Uploading of records cancelled.");
                    return DialogResult.Cancel;
                }

                Step();

                strLine = ConformLine(strLine);

                sbLines.AppendLine(strLine);

                intLinesInBuilder++;

                //Insert blocks of about 64,000 characters at a time
                if (sbLines.Length >= 64000)
                {
                    SqlResult sqlresult;

                    sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate ()
                    {
                        string[] arrayLines;

                        // AppendLine ends every line with Environment.NewLine, so the split gives
                        // one trailing empty element. Three lines give four elements.
                        arrayLines  = sbLines.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                        // A conformed line containing a newline of its own would throw an error
                        // here, so line counts and line numbers cannot drift.
                        if (arrayLines.Length != intLinesInBuilder + 1) throw new ExtCore_Exception(String.Format("arrayLines.Length = {0}, intLinesInBuilder = {1}", arrayLines.Length, intLinesInBuilder));

                        sqlimportjob.BeginTran(sqlconn);

                        // Sends the whole block with its first line number and line count, and the
                        // stored procedure writes those lines under the job id.
                        TrlCore_SqlProc_WriteFileBlock.Call(context, sqlconn, sqlimportjob.ImportJobId.Data, intFirstLineNumberInBuilder, intLinesInBuilder, sbLines.ToString());
                        
                        sqlimportjob.CommitTran(sqlconn);

                        return SqlResult.OK;
                    });

                    if (sqlresult != SqlResult.OK) return DialogResult.Cancel;

                    // The buffer is cleared only after a successful write, because the delegate
                    // reads sbLines when it runs, possibly again on recovery.
                    sbLines.Clear();

                    // Example: a first block of 300 lines numbered 2 to 301 leaves linecount at
                    // 301, so the next block starts at 302.
                    intFirstLineNumberInBuilder = linecount + 1;

                    intLinesInBuilder = 0;
                }
            }
            
            // Sends any remaining lines. If the file ended exactly after a flush, nothing is sent.
            if (sbLines.Length != 0)
            {
                SqlResult sqlresult;

                sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate ()
                {
                    string[] arrayLines;

                    arrayLines = sbLines.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                    if (arrayLines.Length != intLinesInBuilder + 1) throw new ExtCore_Exception(String.Format("arrayLines.Length = {0}, intLinesInBuilder = {1}", arrayLines.Length, intLinesInBuilder));

                    sqlimportjob.BeginTran(sqlconn);

                    TrlCore_SqlProc_WriteFileBlock.Call(context, sqlconn, sqlimportjob.ImportJobId.Data, intFirstLineNumberInBuilder, intLinesInBuilder, sbLines.ToString());

                    sqlimportjob.CommitTran(sqlconn);

                    return SqlResult.OK;
                });

                if (sqlresult != SqlResult.OK) return DialogResult.Cancel;
            }

            return DialogResult.OK;
        }

        /**
         * Update import header record with import complete date.
         * 
         * @param sqlconn          database connection
         * @param sqlimportjob     import job record being updated
         * @param strHeaderLine    first line in file
         * 
         * @return             DialogResult.Cancel, if user cancels operation, otherwise DialogResult.OK 
         */
        public DialogResult ActionProcess_WriteTrailer(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_ImportJob sqlimportjob, string strHeaderLine)
        {
            SqlResult sqlresult;

            sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate ()
            {
                // Clearing the flags first means SqlUpdate writes only the fields set inside this
                // delegate.
                sqlimportjob.ResetModifiedFlags();

                sqlimportjob.BeginTran(sqlconn);

                //Map
                int count = TrlCore_SqlTable_ImportJobColumn.CreateColumnsFromMapSignature(context, sqlconn, sqlimportjob.ImportJobId.Data, ctlImportType.GetId(), strHeaderLine);

                // The header line is used to create columns only when the map-signature call
                // returns a nonzero count.
                if (count != 0) TrlCore_SqlTable_ImportJobColumn.CreateColumnsFromHeaderLine(context, sqlconn, sqlimportjob.ImportJobId.Data, ctlImportType.GetId(), strHeaderLine);

                sqlimportjob.DateUploadCompleted.Data = DateTime.Now;
                // Any status other than 51313 stops WriteLines from resuming this job, and the
                // completion date makes WriteHeader reject a later upload of the same file.
                sqlimportjob.ImportJobStatusId.Data   = 51314;

                // Must run after the columns are created, because it reads them back from the
                // database.
                AdjustForAddresses(sqlconn, sqlimportjob);

                // Writes the job row by its id, including the completion date, the status and any
                // address flags set above.
                sqlimportjob.SqlUpdate(sqlconn, sqlimportjob.ImportJobId.Data);

                sqlimportjob.CommitTran(sqlconn);

                return SqlResult.OK;
            });

            if (sqlresult != SqlResult.OK) return DialogResult.Cancel;

            return DialogResult.OK;
        }

        /// <summary>
        /// Loads this job's import columns, ordered by column number, and sets address defaults on
        /// the job in memory. The flags are saved by the SqlUpdate in WriteTrailer. First address
        /// only: it is main home, default display and registration, and also mailing. Both
        /// addresses: the second one is the mailing address. Second address only: no flag is
        /// changed.
        /// </summary>
        private void AdjustForAddresses(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_ImportJob sqlimportjob)
        {
            TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn = new TrlCore_SqlTable_ImportJobColumn(context);

            sqlimportjobcolumn.SelectAll();
            sqlimportjobcolumn.AltWhere(sqlimportjobcolumn.ImportJobId, "=", sqlimportjob.ImportJobId.Data);
            sqlimportjobcolumn.SetOrder(sqlimportjobcolumn.ColumnNumber);
            sqlimportjobcolumn.SqlLoad(sqlconn);

            var (addres1, address2) = sqlimportjobcolumn.IsAddressPresent();

            if (addres1)
            {

                sqlimportjob.Addr1_MainHome.Data                = true;
                sqlimportjob.Addr1_DefaultDisplay.Data          = true;
                sqlimportjob.Addr1_Registration.Data            = true;
                sqlimportjob.Addr1_AddressType.Data             = 1;

                if (!address2)
                {
                    sqlimportjob.Addr1_Mailing.Data             = true;
                }
            }

            if (address2)
            {
                if (addres1)
                {
                    sqlimportjob.Addr2_AddressType.Data         = 1;
                    sqlimportjob.Addr2_Mailing.Data             = true;
                }
            }
        }


        /**
         * Remove double-quotes from text value and conform string value.
         * 
         * @param strLine      text value
         * @return             conformed text value
         */
        private string ConformLine(string strLine)
        {
            string[]        strFields;
            StringBuilder   strBuilder;

            // Splits the raw line on commas, passes each field through GetCsvValue and joins the
            // results with single commas. The number of fields therefore stays the same.
            strFields        = ExtCore_Util.ParseDelimited(context, strLine, ',', false);
            strBuilder       = new StringBuilder();

            for (int i = 0; i < strFields.Length; i++)
            {
                string strField;

                if (i != 0) strBuilder.Append(",");

                strField = strFields[i];

                strField = ExtCore_String.GetCsvValue(context, strField);

                strBuilder.Append(strField);
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Opens the file picker in the folder of the current path, or in the user's Personal
        /// folder when the path is empty or has no folder part. Excel filtering is preselected only
        /// for a current .xlsx path.
        /// </summary>
        private void OnClickBrowse(object sender, EventArgs args)
        {
            OpenFileDialog  dialog;
            string          strDirectory;
            string          strExtension   = "";

            dialog          = new OpenFileDialog();

            if (ctlFilePath.Text.Trim() == "")
            {
                strDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                strDirectory = Path.GetDirectoryName(ctlFilePath.Text);
                strExtension = Path.GetExtension(ctlFilePath.Text).ToLower();

                if (String.IsNullOrEmpty(strDirectory)) strDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            dialog.InitialDirectory = strDirectory;
            dialog.Filter = "Comma separated files (*.csv)|*.csv|Excel files (*.xslx )|*.xlsx|All files (*.*)|*.*";
            
            if (strExtension == ".xlsx") dialog.FilterIndex = 2; else dialog.FilterIndex = 1;

            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() != DialogResult.OK) return;

            string strFileName;

            strFileName = dialog.FileName;

            // The text is replaced only when a different file was picked. Cancelling the dialog
            // leaves the path unchanged.
            if (strFileName != ctlFilePath.Text)
            {
                ctlFilePath.Text = strFileName;
            }
        }

        /**
         * Prepare controls in window.
         * 
         * @param panel        the owner panel
         * @param layout      the layout helper
         */
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SupportsResizing = true;

            Text = "Upload Import File";

            layout.OpenSection();
            layout.OpenColumn(80);

            // The layout helper creates and places all four controls that ActionProcess reads, so
            // this method must run before any upload.
            ctlFilePath                     = layout.CreateTextBox("File Path:", layout.intLabelWidth, 260, 40, 1024, true);
            layout.x                       += 2;
            ctlBrowse                       = layout.CreateButton("Browse", OnClickBrowse);
            ctlBrowse.Top                  += (ctlFilePath.Height - ctlBrowse.Height) / 2;

            layout.NewLine();
            layout.NewHalfLine();

            ctlImportType                   = layout.CreateComboBox("Import Type", 260, 255);

            layout.NewHalfLine();
            layout.NewHalfLine();

            ctlPrepareSubmission            = layout.CreateCheckBox("After upload, open the mapping/submission dialog.", 340);

            layout.NewHalfLine();
            layout.CloseColumn();
            layout.CloseSection();
            layout.y += 10;

            // Only the Voter import type is added to the list here.
            ctlImportType.Add("Add/Update " + context.@global.VoterTitle + " Records", (int)TrlCore_Enum_ImportType.Voter);

            if (DefaultImportType == TrlCore_Enum_ImportType.Voter)
            {
                ctlFilePath.Text        = ExtCore_User.GetRegistry(context, 56354, "");
                // Checkpoints the loaded path, so ActionProcess saves the preference only when the
                // user changes it.
                ctlFilePath.Checkpoint();
                ctlImportType.SelectedIndex = ctlImportType.FindIndex_Id((int)TrlCore_Enum_ImportType.Voter);
                // For a fixed default type the combo is preselected and locked. In the final
                // branch it stays editable.
                ctlImportType.Enabled = false;
            }
            else if (DefaultImportType == TrlCore_Enum_ImportType.None)
            {
                ctlFilePath.Text        = ExtCore_User.GetRegistry(context, 56452, "");
                ctlFilePath.Checkpoint();
                ctlImportType.SelectedIndex = ctlImportType.FindIndex_Id((int)TrlCore_Enum_ImportType.None);
                ctlImportType.Enabled = false;
            }
            else if (DefaultImportType == TrlCore_Enum_ImportType.Contribution)
            {
                ctlFilePath.Text        = ExtCore_User.GetRegistry(context, 56355, "");
                ctlFilePath.Checkpoint();
                ctlImportType.SelectedIndex = ctlImportType.FindIndex_Id((int)TrlCore_Enum_ImportType.Contribution);
                ctlImportType.Enabled = false;
            }
            else
            {
                ctlFilePath.Text        = ExtCore_User.GetRegistry(context, 8520, "");
                ctlFilePath.Checkpoint();

                if (ctlFilePath.Text != "")
                {
                    int intImportType;

                    intImportType = ExtCore_User.GetRegistryInt(context, 8501, 0, 0);

                    // A saved type of 0 leaves the combo with no selection, so ActionProcess will
                    // ask for one.
                    if (intImportType != 0) ctlImportType.SelectedIndex = ctlImportType.FindIndex_Id(intImportType);
                }
            }

            // Restored and checkpointed here so that ActionProcess can tell whether the user
            // changed it.
            ctlPrepareSubmission.Checked = ExtCore_User.GetRegistryBool(context, 56356, false);
            ctlPrepareSubmission.Checkpoint();

            IncludeProgressBar = true;
        }

        /// <summary>
        /// No checks are made here. Every input is validated in ActionProcess.
        /// </summary>
        public override void VerifyParameters()
        {
        }
    }
}
