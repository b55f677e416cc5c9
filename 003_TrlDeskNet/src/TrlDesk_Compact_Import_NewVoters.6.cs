/*
 * Imports the stored lines of one import job into the voter tables over a single bulk connection,
 * then reports the totals and any error log. ActionProcess_TBImportFile loads the job and its
 * lines and, when attribute builders exist, first runs
 * ActionProcess_TBImportFile_DefineAttributes. It then builds the SQL batch header and, in
 * bulk-load mode, calls BulkLoad_BeforeImport to drop triggers and indexes. Next it opens a bulk
 * connection, records a run through bws, feeds each line to FindDescriptors and ImportDetail,
 * rejects failing lines through bwu and closes the run through bwt. BulkLoad_AfterImport rebuilds
 * the triggers and indexes in the outermost finally block, and the fields sqlvoter, sqlvoterimport
 * and the create/update counters are shared across these steps.
 */
namespace TrlDeskNet
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using ExtDeskNet;
	using ExtCore;
	using TrlCore;
	

	public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
	{
		#region   Action Processing

        /// <summary>
        /// Reads the job selected in ctlTable and loads its lines, skipping status 51318. Row 0 is
        /// taken as the header and rows 1 onward are imported one at a time, each inside its own
        /// recovery-wrapped transaction for failures. The method ends with a summary message and,
        /// when any line failed or warned, an error report dialog.
        /// </summary>
        public void ActionProcess_TBImportFile()
        {

            // bwr carries the job, run and line tables plus the current line's error text; the
            // local functions bws, bwu and bwt read and write it by closure, so StrLineError must
            // be set before bwu runs.
            io   bwr=new io();
            // Collects the header line and each warning or error block; its text becomes the error
            // report shown at the end.
            ExtCore_LogBuilder              logbuilder = new ExtCore_LogBuilder();
            


            StringBuilder   StrStatus=new StringBuilder(250);
            StringBuilder   StrErrors = new StringBuilder(500);            
            string          StrMessage;
            string          StrErrorDesc;
            String[]        StrLists;
            int             IntI, intRowsToProcess;
            int             IntCountRead = 0;
            int             IntCountImport=0;
            int             IntCountError=0;
            decimal         Seconds = 0;
            decimal         RecordsPerSecond = 0;
            bool		    FlgProcessStatus = true;
            bool		    FlgVerified;

            // Read once before importing; after the import it decides whether the user is offered
            // to request enabling of the imported email addresses.
            bool            FlgEmailEnabledByContext= context.global.sqlcommitteeMaster.EnableEmailAddressesDuringImport.Data;

            bwr.StrLineError = "";
            ExtCore_DescObj                            descobjColumn;
            string LineText = "";

            DialogResult                               rc;

            // datetimeStart measures total running time, while datetimechkpt is moved forward at
            // each progress refresh to limit refreshes to about once per second.
            DateTime datetimeStart = DateTime.Now;
            DateTime datetimechkpt = DateTime.Now;
            TimeSpan timespan;
            
            // Only these four job columns are read, by the id currently selected in ctlTable.
            bwr.sqlimportfile = new TrlCore_SqlTable_ImportJob(context);
            
            bwr.sqlimportfile.SelectColumn(bwr.sqlimportfile.ImportJobId);
            bwr.sqlimportfile.SelectColumn(bwr.sqlimportfile.FileName);
            bwr.sqlimportfile.SelectColumn(bwr.sqlimportfile.ImportJobStatusId);
            bwr.sqlimportfile.SelectColumn(bwr.sqlimportfile.LinesInFile);
            bwr.sqlimportfile.SqlRead(null, ctlTable.GetId());

            // The run row is filled and inserted later inside bws, once the bulk connection
            // exists.
            bwr.sqlimportrun=new TrlCore_SqlTable_ImportRun(context, true);
            
            bwr.sqlimportline = new TrlCore_SqlTable_ImportLine(context);
            bwr.sqlimportline.SelectColumn(bwr.sqlimportline.ImportLineId);
            bwr.sqlimportline.SelectColumn(bwr.sqlimportline.LineText);
            bwr.sqlimportline.SelectColumn(bwr.sqlimportline.ErrorText);
            bwr.sqlimportline.SelectColumn(bwr.sqlimportline.ImportLineStatusId);
            bwr.sqlimportline.SelectColumn(bwr.sqlimportline.ImportRunId);
            // Lines are limited to this job, and any line whose status is 51318 is left out of the
            // load.
            bwr.sqlimportline.AltWhere(bwr.sqlimportline.ImportJobId,   "=", bwr.sqlimportfile.ImportJobId.Data);
            bwr.sqlimportline.WhereAnd(bwr.sqlimportline.ImportLineStatusId,   "<>",   51318);
            
            
            
            bwr.sqlimportline.SqlLoad(null);
            // IntI holds the loaded row count here and is reused as the loop index further down.
            IntI = ((bwr.sqlimportline.dtable) as System.Data.DataTable).Rows.Count;

            // With no lines loaded only an error is shown; no run is recorded and nothing else
            // happens.
            if (IntI == 0) { 
                StrMessage = "There are no records in source file " + '\u0022' + bwr.sqlimportfile.FileName.Text + '\u0022';
                ExtDesk_Util.DisplayError(StrMessage);
            } else {
                // For example, 1001 loaded rows with 1 record to skip give 1000, which is stored
                // as LinesInRun and used as the progress total of the attribute pass.
                intRowsToProcess = (IntI - ctlRecordsToSkip.Data);


                sqlvoterattribute                    = context.global.sqldatabasePrimary.sqlvoterattribute;


                IntSourceID = FormSelectImport.ctlSource.GetId();
        
                // The attribute pass runs only when builders exist; if it returns false (progress
                // cancelled), the method returns before any run row is written.
                if ((sqlvoterimport.arraylistAttributeBuilders != null) && (sqlvoterimport.arraylistAttributeBuilders.Count > 0))
                {
                    FlgVerified = ActionProcess_TBImportFile_DefineAttributes(
                        bwr.sqlimportline, 
                        intRowsToProcess);  //  Do not pass SQLConn Object.
                    if (FlgVerified == false) {
                        return;
                    }
                }

                int precisionid;
                if (ctlPrecision != null) {precisionid = ctlPrecision.GetId();}
                else                         {precisionid = 0;}
                
                /*--------------------------------------*/
                /* Prepare Common SQL command properties*/
                /*--------------------------------------*/
                
                String StrSaveIDKeyVarDecl = "DECLARE @SAVEIDENTITYKEY int\n";
                
                
                // The header starts with the identity-key variable declaration, and the address
                // variables are appended after it; it is reset to null once the connection has
                // closed on the normal path.
                this.sqlvoter.sqldatabase.BatchHeader = StrSaveIDKeyVarDecl;
              
                // Address variables are declared only when address processing is required, and the
                // second-address variable only when the import has a second address.
                if (this.FlgAddressProcessingRequired == true) {
                    
                    this.sqlvoter.sqldatabase.BatchHeader += this.sqlvoteraddress.DeclareSQLVariables_Batch();
                    this.sqlvoter.sqldatabase.BatchHeader += this.sqladdress.DeclareSQLVariables_Batch();
                        
                    this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + VoterImport.Addr1IDVarName + " int\n";
                    this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoteraddress.AddressId.SqlVarName + " int\n";
                    this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainHomeId.SqlVarName + " int\n";
                    this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainWorkId.SqlVarName + " int\n";
                    this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMailingId.SqlVarName + " int\n";
                    this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressDefaultDisplayId.SqlVarName + " int\n";
                    this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressRegistrationId.SqlVarName + " int\n";
                    if (this.VoterImport.FlgSecondAddress == true) {
                        this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + VoterImport.Addr2IDVarName + " int\n";
                    }
                }
                
                
                /*----------------------------*/
                /* Perform the Bulk Read Loop */
                /*----------------------------*/

                TimeSpan timespanWhileInTransactionState;

                // The progress window is reset to one step per loaded row plus one.
                base.NewProgressOpen(1000, 150, 120, true);
                base.NewProgressStep(10);



                base.NewProgressReset((IntI + 1));
                base.NewProgressStep(1);

                // In bulk-load mode triggers and indexes are dropped here, and the outermost
                // finally block recreates them even if the import throws or returns early.
                if (FlgBulkLoad == true) {
                    base.NewProgressMessage("Performing pre-import bulk-load operations...");
                    this.BulkLoad_BeforeImport();
                }

                try {
                        base.NewProgressMessage("Importing records...");

                            // The checkpoint maximum is 200 in developer mode and 50 otherwise,
                            // and both delays are zero in either mode.
                            if (context.global.Developer == true) {

                            this.sqlvoter.sqldatabase.CheckpointMaximum             = 200;
                            this.sqlvoter.sqldatabase.DelayBetweenLogicalWorkUnits  = 0;
                            this.sqlvoter.sqldatabase.DelayBetweenTransactions      = 0;
                        
                            } else {
                        
                            this.sqlvoter.sqldatabase.CheckpointMaximum             = 50;
                            this.sqlvoter.sqldatabase.DelayBetweenLogicalWorkUnits  = 0;
                            this.sqlvoter.sqldatabase.DelayBetweenTransactions      = 0;
                            }

                        // Pause registration is undone in the finally block that also closes the
                        // progress window.
                        base.NewProgressRegisterPauseIfRequestedWithDatabase(sqlvoter);

                try {

                    // A null connection returns at once; the enclosing finally blocks still close
                    // progress and run the bulk-load cleanup.
                    ExtCore_SqlConn sqlconn = base.OpenBulkConnection(sqlvoter.sqldatabase, "Import " + this.context.global.VoterTitlePlural.ToLower());
                        if (sqlconn == null) {return;}

                 try
                 {                        
                     
                  // In developer mode, when the database reports no triggers at all, transaction
                  // auditing on this connection is switched off.
                  if(context.global.Developer == true) {
                      this.context.global.sqldatabasePrimary.GetTriggerStatus(out int TriggerCountDisabled, out int TriggerCountEnabled, out int TriggerCountTotal);

                        if (TriggerCountTotal == 0) {
                            sqlconn.AuditTransactions = false;
                        }

                  }


                         
                        // Start: records the import run of this job and marks the job as processing.
                        SqlResult bws()
                        {
                            // The job is re-read on the bulk connection so the run number comes
                            // from its current NumberRuns, for example 3 existing runs give run
                            // number 4; the job then points to this run as its latest.
                            var sqlimportjob = new TrlCore_SqlTable_ImportJob(context, true);
                            sqlimportjob.SqlRead(sqlconn, bwr.sqlimportfile.ImportJobId.Data);
                            bwr.sqlimportrun.SqlInitialize();
                            bwr.sqlimportrun.BeginAuditTran(sqlconn, bwr.sqlimportrun.TableId, 0, "Start import run");
                            bwr.sqlimportrun.ImportJobId.Data = sqlimportjob.ImportJobId.Data;
                            bwr.sqlimportrun.ImportRunNumber.Data = sqlimportjob.NumberRuns.Data + 1;
                            bwr.sqlimportrun.ImportRunStatusId.Data = (int)ImportRunStatus.Running;
                            bwr.sqlimportrun.ImportTypeId.Data = (int)TrlCore_Enum_ImportType.Voter;
                            bwr.sqlimportrun.LinesInRun.Data = intRowsToProcess;
                            bwr.sqlimportrun.MergeDuringImport.Data = ctlMerge.Checked;
                            bwr.sqlimportrun.BulkLoadMode.Data = FlgBulkLoad;
                            bwr.sqlimportrun.SourceAttributeId.AssignNullIfZero(IntSourceID);
                            bwr.sqlimportrun.DateProcessingStarted.Data = DateTime.Now;
                            bwr.sqlimportrun.SqlInsert(sqlconn);
                            sqlimportjob.ResetModifiedFlags();
                            sqlimportjob.ImportJobStatusId.Data = (int)ImportJobStatus.Processing;
                            sqlimportjob.LatestImportRunId.Data = bwr.sqlimportrun.ImportRunId.Data;
                            sqlimportjob.SqlUpdate(sqlconn, sqlimportjob.ImportJobId.Data);
                            bwr.sqlimportrun.CommitAuditTran(sqlconn, bwr.sqlimportrun.TableId, bwr.sqlimportrun.ImportRunId.Data, "Start import run");
                            return SqlResult.OK;
                        }
                        // Update: marks the current line rejected with its error text and counts it on the run.
                        SqlResult bwu()
                        {
                            // The error text comes from bwr.StrLineError set by the caller;
                            // LinesRejected is incremented on the in-memory run row and written
                            // back, so the count accumulates across rejected lines.
                            bwr.sqlimportline.BeginAuditTran(sqlconn, bwr.sqlimportline.TableId, bwr.sqlimportline.ImportLineId.Data, "Reject import line");
                            bwr.sqlimportline.ImportLineStatusId.Data = 51319;
                            bwr.sqlimportline.ImportRunId.Data = bwr.sqlimportrun.ImportRunId.Data;
                            bwr.sqlimportline.ErrorText.Text = bwr.StrLineError;
                            bwr.sqlimportline.SqlUpdate(sqlconn, bwr.sqlimportline.ImportLineId.Data);
                            bwr.sqlimportrun.ResetModifiedFlags();
                            bwr.sqlimportrun.LinesRejected.Data++;
                            bwr.sqlimportrun.SqlUpdate(sqlconn, bwr.sqlimportrun.ImportRunId.Data);
                            bwr.sqlimportline.CommitAuditTran(sqlconn, bwr.sqlimportline.TableId, bwr.sqlimportline.ImportLineId.Data, "Reject import line");
                            return SqlResult.OK;
                        }
                        // Terminate: closes the run as completed and marks the job processed.
                        SqlResult bwt()
                        {
                            // The job row from the initial read is updated here to Processed, in
                            // the same audited transaction as the run's completion time.
                            bwr.sqlimportrun.BeginAuditTran(sqlconn, bwr.sqlimportrun.TableId, bwr.sqlimportrun.ImportRunId.Data, "Complete import run");
                            bwr.sqlimportrun.ResetModifiedFlags();
                            bwr.sqlimportrun.ImportRunStatusId.Data = (int)ImportRunStatus.Completed;
                            bwr.sqlimportrun.DateProcessingCompleted.Data = DateTime.Now;
                            bwr.sqlimportrun.SqlUpdate(sqlconn, bwr.sqlimportrun.ImportRunId.Data);
                            bwr.sqlimportfile.ResetModifiedFlags();
                            bwr.sqlimportfile.ImportJobStatusId.Data = (int)ImportJobStatus.Processed;
                            bwr.sqlimportfile.SqlUpdate(sqlconn, bwr.sqlimportfile.ImportJobId.Data);
                            bwr.sqlimportrun.CommitAuditTran(sqlconn, bwr.sqlimportrun.TableId, bwr.sqlimportrun.ImportRunId.Data, "Complete import run");
                            return SqlResult.OK;
                        }

                        // The run is started through the recovery wrapper; any result other than
                        // OK ends the method, with the connection closed and progress and
                        // bulk-load cleanup done by the finally blocks.
                        var rslt1 = ExtDesk_SqlRecovery.Execute(this.context, this, sqlconn, new ExtCore_Delegate_SqlTransaction_Nested(bws));
                        if (rslt1 != SqlResult.OK) {return;}
                       
                        // These counters feed both the live progress text and the final summary.
                        IntCountCreateVoter = 0 ;
                        IntCountUpdateVoter = 0 ;
                        // Row 0 is the header line and is never imported; an empty header throws,
                        // which passes out through every finally block without recording the run
                        // as completed.
                        bwr.sqlimportline.GetData(0);
                        LineText=bwr.sqlimportline.LineText.Text;
                        if (LineText == "") {
                            throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_NewVoters.CS", "ActionProcess_TBImportFile", 3115);
                        }

                        logbuilder.AppendLine(LineText + "\n");
                        
                        
                        // Starts at 1 so the header row is not imported, and continues to the last
                        // loaded row.
                        for(IntI = 1;  IntI <((bwr.sqlimportline.dtable) as System.Data.DataTable).Rows.Count;   IntI++)
                        {
                            
                            bwr.sqlimportline.GetData(IntI);
                            LineText=bwr.sqlimportline.LineText.Text;
                            
                            // Each line is a point where a requested pause can take effect.
                            base.NewProgressPauseIfRequested();

                            // Outside developer mode the field data is made displayable in
                            // ISO-8859-1; on a translation warning the current field values are
                            // logged as a comma-separated row with a warning marker and counted as
                            // an error, but the line is still imported.
                            if (context.global.Developer == false) {
                             sqlvoterimport.EnsureDisplayable_ISO8859_1Data(out bool FlgWarningFileFormatTranslation);
                             if (FlgWarningFileFormatTranslation == true)  {
                               IntCountError++;
                               bwr.StrLineError = "";
                                   for(int i=0; i < sqlvoterimport.FieldList.Count; i++ ) {
                                        descobjColumn = sqlvoterimport.FieldList[i];
                                        bwr.StrLineError += descobjColumn.GetExportValue("MM/DD/YYYY HH:MM", true) + ",";
                                   }
                                bwr.StrLineError += '\n';
                                bwr.StrLineError += ",[Warning-ASCIICorrection]: ^ added";
                                bwr.StrLineError += '\n';
                               logbuilder.AppendLine(bwr.StrLineError);
                             }
                            }                            

                            // IntCountImport counts lines since the last progress refresh; it is
                            // passed as the progress step and then reset to zero.
                            IntCountImport++;
                    		timespan = DateTime.Now - datetimechkpt;
                    		// Refreshes the status text at most about once per second of
                    		// wall-clock time.
                    		if (timespan.TotalMilliseconds > 1000) {
                                datetimechkpt = DateTime.Now;
                                StrStatus.Length = 0;
                                StrStatus.AppendFormat("{0} records imported:  {1} {2}", this.context.global.VoterTitle, ExtCore_Int32.GetFormatted(context, IntCountRead), '\n');
                                StrStatus.AppendFormat("{0} records to import: {1} {2}", this.context.global.VoterTitle, ExtCore_Int32.GetFormatted(context, intRowsToProcess), '\n');
                                StrStatus.AppendFormat("  Created: {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountCreateVoter), '\n');
                                StrStatus.AppendFormat("  Updated: {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountUpdateVoter), '\n');
                                StrStatus.AppendFormat("  Errors:  {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountError), '\n');

                                timespan = DateTime.Now -   datetimeStart;
                                // Elapsed time is flattened to whole seconds, for example 1 day 2
                                // h 3 min 4 s gives 86400+7200+180+4 = 93784; the rate is the
                                // lines read divided by this value, with 2 passed as the
                                // precision.
                                Seconds = timespan.Days * 86400 + timespan.Hours * 3600 + timespan.Minutes * 60 + timespan.Seconds;
                                RecordsPerSecond   = ExtCore_Decimal.Divide(this.context, IntCountRead, Seconds, 2);

                                
                                
                                StrStatus.AppendLine();
                                StrStatus.AppendFormat("Running Time: {0} {1}", timespan.ToString(@"%d\.hh\:mm\:ss"), '\n');
                                if(context.global.Developer == true) {
                                       StrStatus.AppendLine("Running Time Within Transaction State: " + sqlconn.timespanWhileInTransactionState.ToString(@"%d\.hh\:mm\:ss"));
                                }
                                StrStatus.AppendFormat("Records per second: {0} ", RecordsPerSecond.ToString());

                                base.NewProgressMessage(StrStatus.ToString(), IntCountImport);
                                IntCountImport = 0;
                                
                            }

                            // A cancel request asks for confirmation; OK leaves the loop, and the
                            // run is still completed by bwt, while any other answer clears the
                            // flag and the import continues.
                            if (base.NewProgressCancel == true) {
                                rc = ExtDesk_MessageBox.VerifyIntent(this,"You have requested cancellation of this import.  Please confirm your intent to cancel this import by pressing OK below.  Otherwise, please press Cancel to continue with the import.");
                                if    (rc == System.Windows.Forms.DialogResult.OK)  {
                                    break;
                                }
                                base.NewProgressCancel = false;
                            }

                            // Counted before the line is parsed, so the "records imported" figure
                            // includes lines that then fail.
                            IntCountRead++;

                            
                    		try {
                                // An empty result from FindDescriptors means the line was
                                // accepted; any other text is the error description written for
                                // the line.
                                StrErrorDesc = FindDescriptors(LineText);
                                
                                // The record ID must be 1 to 9 characters and numeric, for example
                                // "123456789" passes while "1234567890" fails on length and "12A"
                                // fails the numeric test; the exception raised is caught below and
                                // rejects the line.
                                if (sqlvoterimport.TrailBlazerVoterIDstring != null) {
                                    bool FlgIDError = false;
                                    if (sqlvoterimport.TrailBlazerVoterIDstring.Text.Length < 1) {FlgIDError=true;}
                                    if (sqlvoterimport.TrailBlazerVoterIDstring.Text.Length > 9) {FlgIDError=true;}
                                    if (FlgIDError==false) {
                                        if (!ExtCore_String.IsNumeric(context,sqlvoterimport.TrailBlazerVoterIDstring.Text)) {FlgIDError=true;}
                                    }

                                    if (FlgIDError==true) {
                                        throw new ExtCore_Exception("Invalid SybeTro record ID = \"" + sqlvoterimport.TrailBlazerVoterIDstring.Text + '\u0022' , "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_NewVoters.CS", "ActionProcess_TBImportFile", 3233);
                                    }
                                }

                                if (StrErrorDesc == "") {
                                    // A cancel raised during ImportDetail leaves the loop without
                                    // the confirmation prompt.
                                    FlgProcessStatus = ImportDetail(sqlconn, sqlvoter,  sqlvoterimport, bwr.sqlimportrun, bwr.sqlimportline);
                                    if (base.NewProgressCancel == true) {
                                        break;
                                    }
                                } else {
                                    // A descriptor error is logged with an [Error] marker and the
                                    // line is rejected through bwu; if that transaction does not
                                    // return OK the loop stops, but bwt still runs.
                                    IntCountError++;
                                    bwr.StrLineError = "";
                                    bwr.StrLineError += '\n';
                                    bwr.StrLineError += StrErrorDesc;
                                    bwr.StrLineError += ",[Error]";
                                    logbuilder.AppendLine(bwr.StrLineError);
                                    var rslt = ExtDesk_SqlRecovery.Execute(this.context, this, sqlconn, new ExtCore_Delegate_SqlTransaction_Nested(bwu));
                                    if (rslt != SqlResult.OK) {break;}
                                }
							}
                    		catch (ExtCore_FatalImportException) {
                                throw;
                            }
                            catch (Exception ex) {
                                IntCountError++;
                                bwr.StrLineError = "";
                                if (bwr.sqlimportline == null) {
                                    bwr.StrLineError += LineText;
                                    bwr.StrLineError += '\n' + ",";
                                }
                                bwr.StrLineError += "[Error-Source]: " + ExtCore.ExceptionExtensions.GetMessage(ex);
                                bwr.StrLineError += '\n';
                                
                                StrLists = ExtCore_String.SplitLines(this.context, ex.StackTrace);
                                for(int j=0; j < StrLists.Length; j++ ) {
                            	bwr.StrLineError += ",," + StrLists[j];
                            		bwr.StrLineError += '\n';
                            	}
                                
                                logbuilder.AppendLine(bwr.StrLineError);
                                
                                var rslt = ExtDesk_SqlRecovery.Execute(this.context, this, sqlconn, new ExtCore_Delegate_SqlTransaction_Nested(bwu));
                                if (rslt != SqlResult.OK) {break;}
                            }
                        }
                        
                        // Runs after normal completion, a confirmed cancel, or a failed rejection,
                        // so in each of these cases the run is marked completed and the job
                        // processed.
                        var rslt2 = ExtDesk_SqlRecovery.Execute(this.context, this, sqlconn, new ExtCore_Delegate_SqlTransaction_Nested(bwt));
                        if (rslt2 != SqlResult.OK) {return;}

                        
                    } finally {
                        // Time spent in transaction state is captured before closing so that the
                        // developer-mode summary can still report it.
                        timespanWhileInTransactionState = sqlconn.timespanWhileInTransactionState;
                        sqlconn.Close();
                    }

                    this.sqlvoter.sqldatabase.BatchHeader = null;


                } finally {
                        // Unregisters the pause hook before closing the progress window, whether
                        // the import succeeded, returned or threw.
                        base.NewProgressUnRegisterPauseIfRequestedWithDatabas(sqlvoter);
                        base.NewProgressClose();
                }
                

                } finally {
                    // Recreates the triggers and indexes dropped by BulkLoad_BeforeImport, even
                    // when an exception is propagating.
                    if (FlgBulkLoad == true) {
                        BulkLoad_AfterImport();
                    }
                }


                StrStatus.Length = 0;
                // The email prompt appears only when an email or alternate email column was
                // imported and this context does not already enable imported addresses.
                if ((sqlvoterimport.EMail!=null  ||  sqlvoterimport.AltEmail != null) && FlgEmailEnabledByContext == false ) {
                    // Ask if email addresses can be enabled for use
                    StrMessage = "Great news! We noticed you imported NEW email addresses. What's next? It's our company policy to review and approve your new list before you're allowed to send them a mass email (sending individual emails is no problem). To have your list approved please contact our support team at " + '\n' +
                                 "    support@helpdesk.example." + "\n\n\n" + 
                                 "Would you like an email to be sent to SybeTro to have them enabled?";
                    
                    rc = MessageBox.Show(StrMessage, "NOTICE", MessageBoxButtons.YesNo);
                    // On Yes, two notification emails are sent with the database name, the source
                    // attribute name and the imported addresses, and a confirmation is shown; on
                    // No only an information message is shown.
                    if (rc == System.Windows.Forms.DialogResult.Yes) {
                        string dbname             = context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower();
                        string sourcepropertyname = EmailToMarkToEnableEmails_GetSourceAttribName();
                        // The imported address list is cut to its first 4000 characters before it
                        // is placed in the notification text.
                        if (StrEmailsImported.Length > 4000) {StrEmailsImported.Length = 4000;}
                        string stremailextra = "<br><br>Source Attribute: " + sourcepropertyname;
                               stremailextra+= "<br><br>First 4k bytes of Imported Email Addresses:";
                               stremailextra+= "<br>" + StrEmailsImported?.ToString();

                        StrMessage = "Emails were just imported. A request to have them enabled has been issued by: " + context.global.sqluserLogon.sqlvoter.EmailAddress.Text + ".";
                        StrMessage+= stremailextra;
                        EmailToMarkToEnableEmails(context, dbname, "A customer completed an import of voter/donor data" , StrMessage, "Dana");

                        StrMessage = "Emails were just imported. A request to have them enabled has been issued by " + context.global.sqluserLogon.sqlvoter.EmailAddress.Text + " and an email has been sent to Dana to enable them.";
                        StrMessage+= stremailextra;
                        EmailToMarkToEnableEmails(context, dbname, "A customer completed an import of voter/donor data" , StrMessage, "Support");
                        
                        ExtCore_Util.DisplayInformation(this.context, "Your message has been sent. We will be in touch once the emails have been reviewed.");
                    } else {ExtCore_Util.DisplayInformation(this.context, "NO message was sent.  If you change your mind, send an email to support@helpdesk.example and request your imported emails be enabled for mass emailing.");}
                    

                }
                    
                
                // The final summary repeats the live counters, the total running time and the
                // overall rate.
                StrStatus.AppendFormat("{0} records imported:  {1} {2}", this.context.global.VoterTitle, ExtCore_Int32.GetFormatted(context, IntCountRead), '\n');
                StrStatus.AppendFormat("  Created: {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountCreateVoter), '\n');
                StrStatus.AppendFormat("  Updated: {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountUpdateVoter), '\n');
                StrStatus.AppendFormat("  Errors:  {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountError), '\n');

                timespan = DateTime.Now -   datetimeStart;
                // The same whole-second flattening as the live status is used, so a run shorter
                // than one second gives zero seconds.
                Seconds = timespan.Days * 86400 + timespan.Hours * 3600 + timespan.Minutes * 60 + timespan.Seconds;
                RecordsPerSecond   = ExtCore_Decimal.Divide(context,IntCountRead,Seconds,2);

                StrStatus.AppendLine();
                StrStatus.AppendLine();
                StrStatus.AppendFormat("Running Time: {0} {1}", timespan.ToString(@"%d\.hh\:mm\:ss"), '\n');
                if (context.global.Developer == true) {StrStatus.AppendLine("Running Time Within Transaction State: " + timespanWhileInTransactionState.ToString(@"%d\.hh\:mm\:ss"));}

                StrStatus.AppendFormat("Records per second: {0} ", RecordsPerSecond.ToString()); 
                // The error report opens only when at least one line was counted as an error or a
                // warning.
                if (IntCountError == 0) {
                    ExtCore_Util.DisplayResult(context, this, StrStatus.ToString());

                } else {
                    StrStatus.AppendFormat("{0}{1}We will now open the error report.  You can save the error report to a name and location of your choice."  , '\n', '\n');
                    ExtCore_Util.DisplayResult(context, this, StrStatus.ToString());

                    // The report dialog shows the accumulated log text modally, and its resources
                    // are freed once it closes.
                    TrlDesk_Compact_ErrorList ErrorModelDialog = new TrlDesk_Compact_ErrorList(context,this);
                    ErrorModelDialog.Prepare();
                    ErrorModelDialog.textpanel.SetText(logbuilder.ToString());
                    ErrorModelDialog.LaunchAsModalDialog();
                    ErrorModelDialog.FreeResources();
                }
            }
        }
        
        /// <summary>
        /// Creates any attributes needed by the lines inside one audited transaction before the
        /// import starts, so that later lines can reference them. Parsing starts after the header
        /// and the skipped records, for example 2 skipped records start at row 3. It returns false
        /// if the user cancels, or true after committing.
        /// </summary>
        public bool ActionProcess_TBImportFile_DefineAttributes(TrlCore_SqlTable_ImportLine sqlimportline, int intRowsToProcess)
        {
            int i;
            int intPass=0;
            int intMod;
            
            string StrLine;
            
            ExtCore_SqlConn sqlconn=null;
            
            base.ProgressOpen(intRowsToProcess);
            base.ProgressMessage("Defining attributes...");
            
            try	{
                sqlvoter.BeginAuditTran(10,ref sqlconn, 0, 0, "Import " + context.global.VoterTitlePlural + " - Create Attributes");
                
            	ActionProcess_PrepareAttributeBuilders(sqlconn);

                for(i = 1+ctlRecordsToSkip.Data;  i < ((sqlimportline.dtable) as System.Data.DataTable).Rows.Count;   i++)
                    {
                        sqlimportline.GetData(i);
                        StrLine=sqlimportline.LineText.Text;
                        
                        // Progress is reported every 100 lines for the first 1000 lines and every
                        // 1000 lines after that, for example at passes 0, 100, …, 900, 1000, 2000.
                        if (intPass < 1000) {intMod =100;}
                        else                {intMod=1000;}
                        if (intPass % intMod == 0) {
                            base.ProgressMessage(ExtCore_Int32.GetFormatted(context, intPass) + " of " + ExtCore_Int32.GetFormatted(context, intRowsToProcess) + " source records processed for attribute definition.");
                            base.ProgressStep(intMod);
                        }
                        if (base.ProgressCancel == true) {return false;}

                        #pragma warning disable CS0168, IDE0059 // Remove unnecessary value assignment
                        try
                        {
                            // Runs only for its effect before the builder step; both the returned
                            // description and any exception are discarded, so a bad line never
                            // stops attribute definition.
                            string dummy = FindDescriptors(StrLine);
                        }
                        catch (Exception)
                        {
                            // Ignore record...
                        }
                        #pragma warning restore CS0168, IDE0059

                        
                        // One builder call is made per line on the shared connection opened by
                        // BeginAuditTran.
                        if (this.sqlvoterimport.arraylistAttributeBuilders != null) {ActionProcess_CreateAttributeBuilder(sqlconn);}
                        intPass++;
                    }
                    
                // The commit is reached only when the loop finishes without a cancel.
                sqlvoter.CommitAuditTran(ref sqlconn);
            } finally {
                base.ProgressClose();
            }
            return true;
        }        

        /// <summary>
        /// Checks each attribute builder's column combination and stops at the first violation with
        /// an error message and Abort. A folder-name column requires a name column; with neither a
        /// folder nor a name, a value column is required. It returns OK when every builder passes.
        /// </summary>
        public DialogResult ActionProcess_VerifyAttributeBuilders()
        {
            foreach(TrlCore_AttributeBuilder builder in this.sqlvoterimport.arraylistAttributeBuilders) {
                
                if (builder.descstrAttributeFolderName != null) {
                    if (builder.descstrAttributeName == null) {
                        ExtDesk_Util.DisplayError("If an Attribute-Folder-Name column is provided, an Attribute-Name column must be provided as well.");                        
                        return System.Windows.Forms.DialogResult.Abort;
                    }
                } else {
                    if (builder.descstrAttributeName == null) {
                        if (builder.descstrValue == null) {
                            ExtDesk_Util.DisplayError("An Attribute-Date column is provided, but no associated Attribute [Name and/or Value] column was provided.");                        
                            return System.Windows.Forms.DialogResult.Abort;
                        }
                    }
                }
            }
            return System.Windows.Forms.DialogResult.OK;
        }  

        /// <summary>
        /// Recreates triggers and then indexes on the six tables used by the import, stepping
        /// progress after each index rebuild. The primary connection is unlocked in finally only if
        /// it was obtained.
        /// </summary>
        public void BulkLoad_AfterImport()
        {
            ExtCore_SqlConn sqlconn=null;
            ExtCore_SqlDatabase sqldatabase = sqlvoter.sqldatabase;

            base.ProgressOpen(9);
            try {

                base.ProgressMessage("Connecting to database...");
                sqldatabase.LockPrimaryConnection(ref sqlconn);            

                // Triggers are recreated before the indexes, in the same table order used when
                // they were dropped.
                base.ProgressMessage("Creating triggers previously deleted...");
                sqlvoter.CreateTriggers(sqlconn);
                sqladdress.CreateTriggers(sqlconn);
                sqlvoteraddress.CreateTriggers(sqlconn);
                sqlvoterattribute.CreateTriggers(sqlconn);
                sqlvoterattributeassignment.CreateTriggers(sqlconn);
                sqllog.CreateTriggers(sqlconn);

                base.ProgressMessage("Creating indexes previously deleted...");
                sqlvoter.CreateIndexes(sqlconn, false);
                base.ProgressStep();
                sqladdress.CreateIndexes(sqlconn, false);
                base.ProgressStep();
                sqlvoteraddress.CreateIndexes(sqlconn, false);
                base.ProgressStep();
                sqlvoterattribute.CreateIndexes(sqlconn, false);
                base.ProgressStep();
                sqlvoterattributeassignment.CreateIndexes(sqlconn, false);
                base.ProgressStep();
                sqllog.CreateIndexes(sqlconn, false);
                base.ProgressStep();

            } finally {
                if (sqlconn != null) {sqldatabase.UnlockPrimaryConnection(ref sqlconn);}
                base.ProgressClose();
            }   
        }

        /// <summary>
        /// Prepares the import for bulk loading by enabling table-level locking on four of the
        /// table objects. It then drops triggers and indexes on six tables while holding the
        /// primary connection, and releases the connection once all six are done.
        /// </summary>
        public void BulkLoad_BeforeImport()
        {
            ExtCore_SqlConn sqlconn=null;
            ExtCore_SqlDatabase sqldatabase = sqlvoter.sqldatabase;

            // The voter import object gets its own bulk-load preparation before any table lock
            // settings change.
            VoterImport.PrepareForBulkLoad();
            

            sqlvoter.LockAtTableLevel                = true;
            sqladdress.LockAtTableLevel            = true;
            sqladdress2.LockAtTableLevel           = true;
            sqlvoterattributeassignment.LockAtTableLevel  = true;

            sqldatabase.LockPrimaryConnection(ref sqlconn);            

            sqlvoter.DeleteTriggersAndIndexes(sqlconn);
            sqladdress.DeleteTriggersAndIndexes(sqlconn);
            sqlvoteraddress.DeleteTriggersAndIndexes(sqlconn);
            sqlvoterattribute.DeleteTriggersAndIndexes(sqlconn);
            sqlvoterattributeassignment.DeleteTriggersAndIndexes(sqlconn);
            sqllog.DeleteTriggersAndIndexes(sqlconn);

            sqldatabase.UnlockPrimaryConnection(ref sqlconn);            

        }
        #endregion
       }
}
