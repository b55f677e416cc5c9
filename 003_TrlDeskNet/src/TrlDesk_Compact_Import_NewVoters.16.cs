/*
 * Drives step 2 of the voter import panel. It opens the source chosen on the selection form, lists
 * its tables, matches source columns to voter columns, and runs a patch pass that updates existing
 * voters from the imported rows. PrepareControls builds the panel and calls
 * PrepareControls_DataType, which sets up the source for the import type. OnClickMatchColumns
 * reads the column names and enables the next buttons. OnClickPatch_Process then walks the source
 * reader and hands each row to a per-row delegate such as Patch_DRALETOR. StrTable,
 * sqldatabase_source, sqlvoter and the create/update counters are shared across these steps, so
 * source setup and table choice must come before matching and patching.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Passed to every exception and debug source location raised here, so messages name this
        /// module.
        /// </summary>
        private const string constModuleName = "TrlDesk_Compact_Import_NewVoters";

        public void OnClickMatchColumns(Object sender, EventArgs evArgs)
        {
            // b ends up false only when the CSV or TBImportFile column read reports failure; every
            // other type leaves it true.
            Boolean b = true;
            Boolean b1 = true;
            Int32 intValue = FormSelectImport.ctlImportFileType.GetId();
            // This first pass only validates. Every table-based type needs a picked table, CSV
            // needs none, and any other type, including Excel and MSAccess2007, throws before any
            // columns are read.
            switch (intValue)
            {
                case (int)TrlCore_Enum_ImportFileType.MSAccess:
                case (int)TrlCore_Enum_ImportFileType.DBF:
                case (int)TrlCore_Enum_ImportFileType.MNSOS:
                case (int)TrlCore_Enum_ImportFileType.SQL:
                case (int)TrlCore_Enum_ImportFileType.TBImportFile:
                    {
                        if ( ( ctlTable.Text.Trim() == "" ) )
                        {
                            ExtDesk_Util.DisplayError("Please select table.");
                            return;
                        }
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.CSV:
                    {
                        break;
                    }
                default:
                    {
                        throw (new ExtCore_Exception("No Get Column Names for this Import type - intValue = " + intValue.ToString() , constModuleName , "OnClickMatchColumns" , 9565));
                    }
            }
            // This second pass does the work. Each type copies the picked table into StrTable
            // before reading column names, and that value is later used to build the import table
            // in OnClickPatch_Process.
            switch (intValue)
            {
                case (int)TrlCore_Enum_ImportFileType.MSAccess:
                    {
                        StrTable = ctlTable.Text;
                        GetColumnNames();
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.CSV:
                    {
                        b = GetColumnNames_CSV();
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.DBF:
                    {
                        StrTable = ctlTable.Text;
                        GetColumnNames();
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.MNSOS:
                    {
                        StrTable = ctlTable.Text;
                        GetColumnNamesSQL_MN();
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.SQL:
                    {
                        // SQL Server general imports read the table through the alroloruser
                        // schema, so the schema is prefixed to the picked name.
                        StrTable = "alroloruser." + ctlTable.Text;
                        GetColumnNamesSQL_General();
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.TBImportFile:
                    {
                        b = GetColumnNames_TBImportFile();
                        break;
                    }
                default:
                    {
                        throw (new ExtCore_Exception("No Get Column Names for this Import type - intValue = " + intValue.ToString() , constModuleName , "OnClickMatchColumns" , 9599));
                    }
            }
            // The patch button is enabled only in developer mode, and only if it was created.
            if (( context.global.Developer ))
            {
                if (ctlPatch != null)
                {
                    ctlPatch.Enabled = true;
                }
            }
            // On success the process button opens and matching is locked. On failure the match
            // button is turned back on so the user can retry.
            if (b)
            {
                EnableProcessButton();
                ctlMatchFields.Enabled = false;
            }
            else
            {
                EnableMatchColumnButton(true);
            }
            // CSV overrides the result above. The pre-check is switched on and, except for
            // developers, processing stays disabled until the pre-check has run.
            if (intValue == (int)TrlCore_Enum_ImportFileType.CSV)
            {
                if (( (!ctlPreCheck.Enabled) || (context.global.Developer) ))
                {
                    ctlPreCheck.Enabled = true;
                    ctlMatchFields.Enabled = false;
                    if (( context.global.Developer ))
                    {
                        EnableProcessButton();
                    }
                    else
                    {
                        DisableProcessButton();
                    }
                }
                else
                {
                    DisableProcessButton();
                }
            }
            // Reads registry setting 50502 for the logged-on user, with false as the default. When
            // it is false the wireless warning is shown after every match.
            b1 = context.global.GetSqlRegistryBool(null, context.global.LogonUserIdFromVoterTable, 50502, 0, false);
            if ( ( ! b1 ) )
            {
                ShowWirelessWarning();
            }
            b1 = context.global.GetSqlRegistryBool(null, context.global.LogonUserIdFromVoterTable, 50502, 0, false);
            // Redraws the list view so the newly matched column rows appear.
            ctlViews.Invalidate();
        }
        /// <summary>
        /// Builds a voter table with the contact ID, voter number and employee ID columns, asks the
        /// user to confirm, then runs the patch with the Patch_DRALETOR handler.
        /// </summary>
        public void OnClickPatch(Object sender, EventArgs evArgs)
        {
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.SelectColumn(sqlvoter.ContactId);
            sqlvoter.SelectColumn(sqlvoter.VoterNumber);
            sqlvoter.SelectColumn(sqlvoter.EmployeeId);
            sqlvoter.CreateDataTable();
            DialogResult d = ExtDesk_MessageBox.VerifyIntent((object)this , "Patch is currently Set to Update DRALETOR list LD/Commis dist, OK to continue; Cancel to Exit.");
            if (d == DialogResult.Cancel)
            {
                return;
            }
            OnClickPatch_Process(new TrlCore_Delegate_ImportDetail_Voter(Patch_DRALETOR));
        }
        public void OnClickPatch_Process(TrlCore_Delegate_ImportDetail_Voter importdetaildelegate)
        {
            Boolean b;
            DialogResult d;
            String Msg;
            ExtCore_SqlConn sqlconn = null;
            ExtCore_SqlConn sqlconn_import = null;
            Int32 intCount = 0;
            // Built from the current StrTable, ColumnNameList and ListBoxName, so Match Columns
            // must have run first; otherwise the import table has no column mapping.
            sqlvoterimport = new TrlCore_SqlTable_Voter_Import(context , sqldatabase_source , StrTable , ColumnNameList , ListBoxName);
            try
            {
                // SQL Server sources keep a dedicated connection open for counting and reading,
                // and they honour the order, where and (developer only) distinct settings. Other
                // sources open the OLE connection just long enough to count.
                if ( sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer )
                {
                    sqlconn_import = sqldatabase_source.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive, false, null, false);
                    // The filter is cleared first, so a blank Where box means no filter and an
                    // earlier value does not carry over.
                    sqlvoterimport.strWhere = "";
                    if (ctlOrder.Text.Trim() != "")
                    {
                        sqlvoterimport.strOrder = ctlOrder.Text;
                    }
                    if (ctlWhere.Text.Trim() != "")
                    {
                        sqlvoterimport.strWhere = ctlWhere.Text;
                    }
                    if ( ( context.global.Developer ))
                    {
                        sqlvoterimport.Distinct = ctlDistinct.Checked;
                    }
                    intCount = sqlvoterimport.GetCount(sqlconn_import , sqlvoterimport.strWhere);
                }
                else
                {
                    sqldatabase_source.GetOleConn().Open();
                    intCount = sqlvoterimport.GetCountOLE();
                    sqldatabase_source.GetOleConn().Close();
                }
                // Retries opening the progress display until it succeeds or the user picks Cancel,
                // which returns before any reader is opened.
                while ( true )
                {
                    try
                    {
                        ProgressOpen(intCount);
                        ProgressMessage(intCount.ToString() + " Records to Import");
                        break;
                    }
                    catch (Exception)
                    {
                        Msg = @"in import action -Unable to open table """ + sqlvoterimport.TableName + @""" in MS-Access database """ + StrPathDB + @""""; 
                        d = MessageBox.Show(Msg , "Database Error" , MessageBoxButtons.RetryCancel , MessageBoxIcon.Hand);
                        if ( ( d == DialogResult.Retry ) )
                        {
                            continue;
                        }
                        return;
                    }
                }
                if ( sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer )
                {
                    sqlvoterimport.OpenReader(sqlconn_import);
                }
                else
                {
                    sqlvoterimport.OpenReaderOLE();
                }
                try
                {
                    if (sqlvoter == null)
                    {
                        MessageBox.Show((string)( context.global.VoterTitle + " is null?" ));
                    }
                    // Rebuilt here with UpdateDate added to the columns from OnClickPatch, so a
                    // per-row handler can set the update time.
                    sqlvoter = new TrlCore_SqlTable_Voter(context);
                    sqlvoter.SelectColumn(sqlvoter.ContactId);
                    sqlvoter.SelectColumn(sqlvoter.VoterNumber);
                    sqlvoter.SelectColumn(sqlvoter.EmployeeId);
                    sqlvoter.SelectColumn(sqlvoter.UpdateDate);
                    sqlvoter.CreateDataTable();
                    // Every voter update from the loop below runs inside this one audit
                    // transaction, started with a limit of 10000.
                    sqlvoter.BeginAuditTran(10000, ref sqlconn, 0, 0, "Import " + context.global.VoterTitle);
                    IntCountCreateVoter = 0;
                    IntCountUpdateVoter = 0;
                    while ( true )
                    {
                        if ( sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer )
                        {
                            if ( ( ! sqlvoterimport.ReadNext(sqlconn_import) ) )
                            {
                                break;
                            }
                        }
                        else
                        {
                            if ( ( ! sqlvoterimport.ReadNext() ) )
                            {
                                break;
                            }
                        }
                        // intCount starts at the row count and drops by one per row read, so with
                        // 10 rows the first message reads "9 Records Left".
                        intCount--;
                        ProgressMessage( intCount.ToString() + " Records Left");
                        ProgressStep();
                        // Cancelling stops reading, but the rows already handled are still
                        // committed after the loop.
                        if ( ProgressCancel )
                        {
                            break;
                        }
                        // A false result from the handler means the row was not applied, so the
                        // checkpoint is skipped for it.
                        b = importdetaildelegate(sqlconn , sqlvoter , sqlvoterimport);
                        if ( ( ! b ) )
                        {
                            continue;
                        }
                        // Lets the audit transaction checkpoint once its limit is reached, so a
                        // long import is not held in a single open batch.
                        sqlvoter.CheckpointIfLimitReached(ref sqlconn);
                    }
                    sqlvoter.CommitAuditTran(ref sqlconn);
                }
                finally
                {
                    // Runs even if a handler throws, so the source reader and progress window are
                    // always closed. The outer finally then closes the SQL Server connection.
                    if ( sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer )
                    {
                        sqlvoterimport.CloseReader(sqlconn_import);
                    }
                    else
                    {
                        sqlvoterimport.CloseReaderOLE();
                    }
                    ProgressClose();
                }
            }
            finally
            {
                if (sqlconn_import != null)
                {
                    sqlconn_import.Close();
                }
            }
            // IntCountCreateVoter counts import rows with no matching voter; both handlers add to
            // it when the lookup fails.
            MessageBox.Show( IntCountCreateVoter.ToString() + " Not Found, " + IntCountUpdateVoter.ToString() + " Updated");
            // StrNotInstalled holds the export text built by CreateExportString for unmatched
            // rows, and it is offered as a text file only when set.
            if (StrNotInstalled != null)
            {
                MessageBox.Show("We will now create a text file of the records not created");
                Export.Launch5(StrNotInstalled);
            }
            // Closes this panel with OK before the final message is shown.
            ReturnToParentForm(DialogResult.OK);
            MessageBox.Show("Patch Done.");
        }
        public void OnClickPreCheck(Object sender, EventArgs evArgs)
        {
            ActionProcess_CSV_PreImportCheck();
        }
        public void OnSelectedTableChanged(Object sender, EventArgs evArgs)
        {
            // Keeps StrTable in step with the list. For SQL imports, Match Columns later adds the
            // schema prefix.
            StrTable = ctlTable.Text;
        }
        /// <summary>
        /// Per-row patch handler that finds a voter by name and address and copies the imported
        /// employee ID onto it. It returns true only when a voter was updated.
        /// </summary>
        public Boolean Patch_Galdaza_EmployeeID(ExtCore_SqlConn sqlconn , TrlCore_SqlTable_Voter sqlvoter , TrlCore_SqlTable_Voter_Import sqlvoter_import)
        {
            Boolean b = false;
            Int32 i;
            sqlvoter.Conditional = true;
            // A lookup result of 0 means found. The city-and-street match is tried first, and the
            // name-and-street read is used only if that one fails.
            i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoter_import.LastName.Text, sqlvoter_import.FirstName.Text, sqlvoter_import.NA_City.Text, sqlvoter_import.NA_Address.Text);
            if (i != 0)
            {
                i = sqlvoter.ReadByNameStreet(sqlconn, sqlvoter_import.LastName.Text, sqlvoter_import.FirstName.Text, sqlvoter_import.NA_Address.Text, null);
            }
            // Conditional is set only around the reads and reset before the update.
            sqlvoter.Conditional = false;
            if ( i == 0 )
            {
                sqlvoter.EmployeeId.Text = sqlvoter_import.EmployeeId.Text;
                // UpdateDate is set here, which is why OnClickPatch_Process selects that column.
                sqlvoter.UpdateDate.Data = DateTime.Now;
                sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                IntCountUpdateVoter++;
                b = true;
            }
            else
            {
                IntCountCreateVoter++;
                // Unmatched rows are counted and queued for the not-found export rather than
                // created.
                CreateExportString(sqlvoter_import);
            }
            return b;
        }
        /// <summary>
        /// Per-row patch handler that finds a voter by employee ID and stores the imported voter
        /// number on it. It returns true on update and false when no voter has that ID.
        /// </summary>
        public Boolean Patch_DRALETOR(ExtCore_SqlConn sqlconn , TrlCore_SqlTable_Voter sqlvoter , TrlCore_SqlTable_Voter_Import sqlvoter_import)
        {
            Boolean b = false;
            Int32 i;
            if (sqlvoter_import.EmployeeId != null)
            {
                // Leading zeros are stripped before the lookup, so "00421 " becomes "421"; an ID
                // of all zeros becomes empty.
                while (sqlvoter_import.EmployeeId.Text.StartsWith("0"))
                {
                    sqlvoter_import.EmployeeId.Text = sqlvoter_import.EmployeeId.Text.TrimStart(new Char[] { '0' });
                }
                sqlvoter_import.EmployeeId.Text = sqlvoter_import.EmployeeId.Text.Trim();
            }
            sqlvoter.Conditional = true;
            i = sqlvoter.ReadByEmployeeID(sqlconn, sqlvoter_import.EmployeeId.Text);
            sqlvoter.Conditional = false;
            if (i == 0)
            {
                // The imported voter number is trimmed and truncated to fit the voter column
                // before the update.
                sqlvoter.VoterNumber.Assign_Trim_Truncate(sqlvoter_import.SOSVoterNumber);
                // Logs one line for every contact ID that is a multiple of 150, which gives a
                // sparse trace through a long run.
                if (sqlvoter.ContactId.Data % 150 == 0)
                {
                    ExtCore_Console.WriteLine(context, "modulus 150:" + sqlvoter.ContactId.Data.ToString());
                }
                sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                IntCountUpdateVoter++;
                b = true;
            }
            else
            {
                // Not-found rows are logged by voter number, counted and queued for the export
                // file.
                ExtCore_Console.WriteLine(context , "Not Found:" + sqlvoter_import.SOSVoterNumber.Text);
                IntCountCreateVoter++;
                CreateExportString(sqlvoter_import);
            }
            return b;
        }
        /// <summary>
        /// Builds the step-2 panel: the tab pages (Performance only in developer mode), the
        /// column-mapping list and the buttons. It then prepares the source for the chosen import
        /// type.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Trail Blazer Import (Step 2 of 3)";
            TabControl = layout.CreateTabControl(540 , 200);
            layout.NewLine();
            CreatePage_General();
            CreatePage_Options();
            CreatePage_Source();
            CreatePage_Error();
            if ( ( context.global.Developer ) )
            {
                CreatePage_Performance();
            }
            PrepareControls_ListView(layout);
            ctlPreCheck = CreateControlButton("Pre-Import Check", 140, new EventHandler(OnClickPreCheck));
            // Pre-Import Check stays disabled until a CSV column match has been done.
            ctlPreCheck.Enabled = false;
            ctlMatchFields = CreateControlButton("Match Columns", 125, new EventHandler(OnClickMatchColumns));
            // Processing stays disabled until Match Columns succeeds.
            DisableProcessButton();
            ctlTable.RegisterSelectedIndexChanged(new EventHandler(OnSelectedTableChanged));
            // Runs last, once ctlTable exists, because the source setup fills that list with table
            // names.
            PrepareControls_DataType();
            CompactAddressQuestions = new TrlDesk_Compact_Import_AddressQuestions(context , this);
        }
        /// <summary>
        /// Picks the source setup from the import type on the selection form. Excel only shows a
        /// message and sets up no source, and an unknown type throws.
        /// </summary>
        public void PrepareControls_DataType()
        {
            if (!IsValid())
            {
                return;
            }
            switch ( FormSelectImport.ctlImportFileType.GetId() )
            {
                case (int)TrlCore_Enum_ImportFileType.MSAccess:
                    {
                        PrepareControls_DataType_Access();
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.CSV:
                    {
                        PrepareControls_DataType_CSV();
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.Excel:
                    {
                        MessageBox.Show("Excel not supported");
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.DBF:
                    {
                        PrepareControls_DataType_DBF();
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.MNSOS:
                    {
                        PrepareControls_DataType_MNSOS();
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.SQL:
                    {
                        PrepareControls_DataType_SQLGeneral();
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.MSAccess2007:
                    {
                        PrepareControls_DataType_Access2007();
                        break;
                    }
                case (int)TrlCore_Enum_ImportFileType.TBImportFile:
                    {
                        PrepareControls_DataType_TBImportFile();
                        break;
                    }
                default:
                    {
                        throw (new ExtCore_Exception("Import Type Not Found" , constModuleName , "PrepareControls_DataType" , 10048));
                    }
            }
        }
        /// <summary>
        /// Uses the path from the selection form, or asks for an Access file when it is null. A
        /// null path leaves sqldatabase_source unset and the table list empty.
        /// </summary>
        public void PrepareControls_DataType_Access()
        {
            if ( FormSelectImport.ctlFileSource.Text == null )
            {
                StrPathDB = ExtDesk_Dialog.GetPath_Access();
            }
            else
            {
                StrPathDB = FormSelectImport.ctlFileSource.Text;
            }
            if ( StrPathDB == null )
            {
                return;
            }
            sqldatabase_source = new ExtCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_Access, StrPathDB, StrPathDB);
            // File sources register the database's null logon-credentials handler.
            sqldatabase_source.RegisterGetLogonCredentials(sqldatabase_source.GetLogonCredentials_Null);
            GetTableName();
        }
        /// <summary>
        /// Same as the Access setup except for the Access 2007 SQL type.
        /// </summary>
        public void PrepareControls_DataType_Access2007()
        {
            if ( FormSelectImport.ctlFileSource.Text == null )
            {
                StrPathDB = ExtDesk_Dialog.GetPath_Access();
            }
            else
            {
                StrPathDB = FormSelectImport.ctlFileSource.Text;
            }
            if ( StrPathDB == null )
            {
                return;
            }
            sqldatabase_source = new ExtCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_Access2007, StrPathDB, StrPathDB);
            sqldatabase_source.RegisterGetLogonCredentials(sqldatabase_source.GetLogonCredentials_Null);
            GetTableName();
        }
        /// <summary>
        /// CSV gets a placeholder database with no path; its columns come later from
        /// GetColumnNames_CSV.
        /// </summary>
        public void PrepareControls_DataType_CSV()
        {
            sqldatabase_source = new ExtCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_Other, (String)null, (String)null);
            sqldatabase_source.RegisterGetLogonCredentials(sqldatabase_source.GetLogonCredentials_Null);
        }
        public void PrepareControls_DataType_DBF()
        {
            if ( FormSelectImport.ctlFileSource.Text == null )
            {
                StrPathDB = ExtDesk_Dialog.GetPath_DBF();
            }
            else
            {
                StrPathDB = FormSelectImport.ctlFileSource.Text;
            }
            if ( StrPathDB == null )
            {
                return;
            }
            sqldatabase_source = new ExtCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_DBF, StrPathDB, StrPathDB);
            sqldatabase_source.RegisterGetLogonCredentials(sqldatabase_source.GetLogonCredentials_Null);
            GetTableName();
        }
        /// <summary>
        /// MNSOS reuses the shared global database instead of creating one.
        /// </summary>
        public void PrepareControls_DataType_MNSOS()
        {
            sqldatabase_source = context.global.sqldatabaseMNSOS;
            GetTableNameSQL_MN();
        }
        public void PrepareControls_DataType_SQLGeneral()
        {
            // Passes the source text and database name from the selection form and registers the
            // static logon-credentials handler before listing tables.
            sqldatabase_source = new ExtCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, FormSelectImport.ctlFileSource.Text, FormSelectImport.ctlDBName.Text);
            sqldatabase_source.RegisterGetLogonCredentials(TrlCore_SqlDatabase.GetLogonCredentials_Static_Old);
            GetTableNameSQL_General(sqldatabase_source);
        }
        /// <summary>
        /// Lists the stored import jobs, ordered by job ID, in the table list. Each entry reads
        /// like "name (date, 120 lines)" and carries the job ID as its value.
        /// </summary>
        public void PrepareControls_DataType_TBImportFile()
        {
            TrlCore_SqlTable_ImportJob sqlimportjob = new TrlCore_SqlTable_ImportJob(context);
            sqlimportjob.SelectColumn(sqlimportjob.ImportJobId);
            sqlimportjob.SelectColumn(sqlimportjob.FileName);
            sqlimportjob.SelectColumn(sqlimportjob.FileDate);
            sqlimportjob.SelectColumn(sqlimportjob.LinesInFile);
            sqlimportjob.SetOrder(sqlimportjob.ImportJobId);
            sqlimportjob.SqlLoad(null);
            // BeginUpdate/EndUpdate stops the list redrawing on each add, and finally makes sure
            // drawing is turned back on.
            ctlTable.BeginUpdate();
            try
            {
                for ( Int32 i = 0; i < sqlimportjob.dtable.Rows.Count; i++ )
                {
                    sqlimportjob.GetData(i);
                    String strTemp = String.Format("{0} ({1}, {2} lines)" , sqlimportjob.FileName.Text , sqlimportjob.FileDate.Data.ToString() , sqlimportjob.LinesInFile.Data);
                    ctlTable.Add(strTemp , sqlimportjob.ImportJobId.Data);
                }
            }
            finally
            {
                ctlTable.EndUpdate();
            }
        }
        public void PrepareControls_ListView(ExtDesk_Layout layout)
        {
            layout.NewLine();
            layout.y += 5;
            layout.x = 5;
            Imagelist.Images.Add(ExtDesk_Icon.spacer);
            // In Details view the small-image height sets the row height, so a 1x21 spacer image
            // gives 21-pixel rows.
            Imagelist.ImageSize = new Size(1, 21);
            ctlViews = layout.CreateListView(530 , 280);
            ctlViews.SmallImageList = Imagelist;
            ctlViews.Anchor = (( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right);
            ctlViews.FullRowSelect = true;
            ctlViews.MultiSelect = false;
            ctlViews.HideSelection = false;
            ctlViews.AllowColumnReorder = true;
            ctlViews.Name = "listView1";
            ctlViews.TabIndex = 0;
            ctlViews.View = System.Windows.Forms.View.Details;
            ctlViews.GridLines = true;
            ctlViews.Scrollable = true;
            ctlViews.AddHeader("Source Column" , 200);
            ctlViews.AddHeader("Trail Blazer Column" , 280);
            // The third header has no title and is 40 wide.
            ctlViews.AddHeader("" , 40);
        }
        /// <summary>
        /// Strips an attr_, attrf_, attrd_ or attrv_ prefix, matched in any case, and keeps the
        /// rest in its original case: "Attr_Color" gives "Color". A name without the prefix comes
        /// back lowercased: "Name" gives "name".
        /// </summary>
        String RemoveAttributePrefix(String strTarget)
        {
            String strTemp1 = strTarget;
            strTemp1 = strTemp1.ToLower();
            if ( ( ( ( strTemp1.StartsWith("attr_") || strTemp1.StartsWith("attrf_") ) || strTemp1.StartsWith("attrd_") ) || strTemp1.StartsWith("attrv_") ) )
            {
                strTemp1 = strTarget.Substring(strTarget.IndexOf("_") + 1 , strTarget.Length - strTarget.IndexOf("_") - 1);
            }
            return strTemp1;
        }
        /// <summary>
        /// Removes one pair of enclosing square brackets and logs each step. "[City]" gives "City",
        /// "[]" gives an empty string, and "City" is returned as is. The input must have at least
        /// one character, or Substring throws.
        /// </summary>
        String RemoveBeginEndBrackets(String strTarget)
        {
            String strTemp1 = strTarget;
            ExtCore_Console.WriteLine(context , ExtCore_Debug.GetSourceLoc("RemoveBeginEndBrackets" , constModuleName , 10214) + @" - (original) strTarget = " + strTarget);
            String str1 = strTarget.Substring(0 , 1);
            ExtCore_Console.WriteLine(context , ExtCore_Debug.GetSourceLoc("RemoveBeginEndBrackets" , constModuleName , 10217) + @" - str1 = " + str1);
            String str2 = strTarget.Substring(strTarget.Length - 1 , 1);
            ExtCore_Console.WriteLine(context , ExtCore_Debug.GetSourceLoc("RemoveBeginEndBrackets" , constModuleName , 10219) + @" - str2 = " + str2);
            if ( ( ( str1 == "[" ) && ( str2 == "]" ) ) )
            {
                strTemp1 = strTarget.Substring(0 , strTarget.Length - 1);
                strTemp1 = strTemp1.Substring(1);
            }
            ExtCore_Console.WriteLine(context , ExtCore_Debug.GetSourceLoc("RemoveBeginEndBrackets" , constModuleName , 10227) + @" - strTemp1 = " + strTemp1);
            return strTemp1;
        }
        /// <summary>
        /// Only sets a CSV filter and shows the dialog. It returns true when the user confirms with
        /// OK, and the chosen file name is left on the passed dialog for the caller to read.
        /// </summary>
        public Boolean SaveImportErrorRows(ref SaveFileDialog savefiledialog)
        {
            savefiledialog.Filter = @"csv files (*.csv)|*.csv*";
            savefiledialog.FilterIndex = 0;
            DialogResult d = savefiledialog.ShowDialog();
            if (d != DialogResult.OK)
            {
                return false;
            }
            return true;
        }
    }
}
