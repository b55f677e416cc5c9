/*
 * Runs one pass of a voter import. It opens a bulk database connection and reloads the import job,
 * the job's latest run and the run's column mappings, then checks that the attribute and address
 * mappings are consistent. Next it walks the job's staged import lines in ImportLineId order and
 * sends each pending line through FindDescriptors and then ImportDetail. A line that fails is
 * counted, logged, and followed by NestedTransaction_ResetSameRunWork, while
 * ExtCore_FatalImportException aborts the whole import. NestedTransaction_ProcessRecordsPhase0
 * runs before the loop on a fresh run, and NestedTransaction_ProcessRecordsPhase1 runs after it.
 * Fields such as sqlimportjob, sqlimportrun, importrecord and the batch header on sqlvoter's
 * database are set here and read by the methods it calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Data.SqlTypes;
using System.Text;
using System.Runtime.ExceptionServices;
using System.Reflection;
using ExtCore;



namespace TrlCore
{
/// <summary>
/// TrlCore_VoterImport class
/// </summary>
public partial class TrlCore_VoterImport : TrlCore_ImportBase
{
    /// <summary>
    /// Import Function
    /// </summary>
    /// <returns></returns>
    public int Import()
    {
        // Status ids compared with ImportLineStatusId. The header line must carry lStatusHeader,
        // lines with lStatusNewerVersion are skipped, and only lStatusUnprocessed,
        // lStatusRejected, lStatusPending and lStatusHeader lines are loaded, plus, on restart,
        // any line of this run.
        const int lStatusUnprocessed = 51317;
        const int lStatusImported = 51318;
        const int lStatusRejected = 51319;
        const int lStatusHeader = 54166;
        const int lStatusPending = 56426;
        const int lStatusNewerVersion = 57466;

        string strSQL;
        string destFileName = "";
        StringBuilder sb = new StringBuilder(250);

        // lLinesRead counts every line that reached descriptor parsing, rejected ones included.
        // lLinesBuffered counts lines since the last progress message; it is passed to
        // NewProgressMessage and then reset to zero.
        int lLinesRead = 0;
        int lLinesBuffered = 0;

        StringBuilder strOutputLines = new StringBuilder(500);
        int lNumLinesInSourceFile;
        int lNumLinesWithErrors = 0;
        bool bEnableEmailAddresses = context.@global.sqlcommitteeMaster.EnableEmailAddressesDuringImport.Data;

        string strLineError = "";
        string strDescriptorError;
        string strCheckLine;

        string[] sa;
        decimal dLinesPerSecond = 0;
        // dateStart times the whole import for the elapsed time and the rate. dateStatus holds the
        // last progress update, so updates happen at most about once a second.
        DateTime dateStart = DateTime.Now;
        DateTime dateStatus = DateTime.Now;
        TimeSpan ts;
        TimeSpan tsTransaction;

        ExtCore_DescObj descobj;
        ExtCore_LogBuilder extCore_LogBuilder = new ExtCore_LogBuilder();
        sqlvoterattribute = context.@global.sqldatabasePrimary.sqlvoterattribute;

        try
        {
            NewProgressMessage("Importing records...");

            // Paired with the unregister call in the finally block further down, so the
            // registration is undone on every exit path, including early returns and exceptions.
            NewProgressRegisterPauseIfRequestedWithDatabase(sqlvoter);
            try
            {
                // A shutdown request returns 0, the same code as normal completion, before any
                // connection is opened.
                if (ShutdownRequested) return 0;

                // Failing to open the bulk connection returns -1 with ErrorMessage set. From here
                // on, the inner finally records the transaction time and closes the connection on
                // every path.
                ExtCore_SqlConn sqlconnSave = context.@global.sqldatabasePrimary.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, true, "Import " + context.@global.VoterTitlePlural.ToLower(), true);
                if (sqlconnSave == null)
                {
                    ErrorMessage = "Unable to create bulk connection to database";
                    return -1;
                }
                try
                {
                sqlimportjob = new TrlCore_SqlTable_ImportJob(context, true);
                sqlimportjob.SqlRead(sqlconnSave, ImportJobId);
                sqlimportrun = new TrlCore_SqlTable_ImportRun(context, true);
                // The run read is the job's LatestImportRunId. The check below throws if that run
                // does not belong to this job.
                sqlimportrun.SqlRead(sqlconnSave, sqlimportjob.LatestImportRunId.Data);
                if (sqlimportrun.ImportJobId.Data != sqlimportjob.ImportJobId.Data) throw new ExtCore_Exception();

                // Pre-import bulk-load work runs only in BulkLoadMode. Its counterpart
                // BulkLoad_AfterImport runs in the outermost finally.
                if (sqlimportrun.BulkLoadMode.Data)
                {
                    NewProgressMessage("Performing pre-import bulk-load operations...");
                    BulkLoad_BeforeImport();
                }

                // Loads this job's column mappings for this run, ordered by ColumnNumber, joined
                // to each column's name and data type and to its date format.
                sqlimportjobcolumn = new TrlCore_SqlTable_ImportJobColumn(context);
                sqlimportjobcolumn.JoinOuter_ImportColumn();
                sqlimportjobcolumn.JoinOuter_ImportDateFormat();
                sqlimportjobcolumn.SelectAll();
                sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportcolumn.ColumnName);
                sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportcolumn.DataType);
                sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportdateformat.ImportDateFormatId);
                sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportdateformat.Format);
                sqlimportjobcolumn.AltWhere(sqlimportjobcolumn.ImportJobId, "=", ImportJobId);
                sqlimportjobcolumn.AltWhereAnd(sqlimportjobcolumn.ImportRunId, "=", sqlimportrun.ImportRunId.Data);
                sqlimportjobcolumn.SetOrder(sqlimportjobcolumn.ColumnNumber);
                sqlimportjobcolumn.SqlLoad(sqlconnSave);

                // Eligible descriptors depend on the run's ImportTypeId. The mapped descriptors
                // are then picked from those eligible ones using the loaded job column rows.
                importrecord = new TrlCore_ImportRecord(context);
                sqlimportcolumn = new TrlCore_SqlTable_ImportColumn(context, true);
                importrecord.EligibleColumnDescriptors = sqlimportcolumn.GetEligibleColumnDescriptors
                    (importrecord, sqlimportrun.ImportTypeId.Data);
                importrecord.MappedColumnDescriptors = sqlimportjobcolumn.GetMappedColumnDescriptors
                    (importrecord.EligibleColumnDescriptors);

                // A nonzero result from VerifyAttributeBuilders aborts the import, using the
                // returned message as the exception text.
                CreateAttributeBuilders();
                int resultCode;
                (resultCode, strDescriptorError) = VerifyAttributeBuilders();
                if (resultCode != 0) throw new ExtCore_Exception(strDescriptorError);

                SetAddressProcessingRequired();
                int nRetVal;

                // A nonzero result from ValidateAddressFlags aborts the import before any lines
                // are touched.
                nRetVal = ValidateAddressFlags(sqlimportjob, AddressProcessingRequired, FlgSecondAddress);
                if (nRetVal != 0) throw new ExtCore_Exception("Address flags are incomplete or conflicting.");

                CheckMappingConflicts();

                // Street and house number must be mapped together. For example, if Street Name is
                // mapped but neither House Number Builder nor Street Number is, the first check
                // throws; the second check covers the reverse case.
                if (AddressProcessingRequired)
                {
                    if (importrecord.NA_StreetBuilder1.MappedForImport || importrecord.NA_StreetName.MappedForImport)
                    {
                        if (importrecord.NA_HouseNumBuilder1.NotMappedForImport
                                && importrecord.NA_StreetNumber.NotMappedForImport)
                            throw new ExtCore_Exception(
                                "House Number Builder or Street Number not set, required when Street Builder or Street Name set.");
                    }
                    if (importrecord.NA_HouseNumBuilder1.MappedForImport || importrecord.NA_StreetNumber.MappedForImport)
                    {
                        if (importrecord.NA_StreetBuilder1.NotMappedForImport && importrecord.NA_StreetName.NotMappedForImport)
                            throw new ExtCore_Exception(
                                "Street Builder or Street Name not set, required when House Number Builder or Street Number set.");
 
                    }
                }
                // Runs before the batch header is built and before any line is processed.
                ActionProcess_PrepareVoter();

                // The header always declares @SAVEIDENTITYKEY. When addresses are processed it
                // adds the address table variables, the first-address id and the voter's address
                // id variables, and it adds the second-address id only when FlgSecondAddress is
                // set.
                strSQL = "DECLARE @SAVEIDENTITYKEY int\n";
                sqlvoter.sqldatabase.BatchHeader = strSQL;
                if (AddressProcessingRequired)
                {
                    sqlvoter.sqldatabase.BatchHeader += sqlvoteraddress.DeclareSQLVariables_Batch();
                    sqlvoter.sqldatabase.BatchHeader += sqladdress.DeclareSQLVariables_Batch();
                    sqlvoter.sqldatabase.BatchHeader += "DECLARE " + Addr1IDVarName + " int\n";
                    sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoteraddress.AddressId.SqlVarName + " int\n";
                    sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainHomeId.SqlVarName + " int\n";
                    sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainWorkId.SqlVarName + " int\n";
                    sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMailingId.SqlVarName + " int\n";
                    sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressDefaultDisplayId.SqlVarName + " int\n";
                    sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressRegistrationId.SqlVarName + " int\n";
                    if (FlgSecondAddress) sqlvoter.sqldatabase.BatchHeader += "DECLARE " + Addr2IDVarName + " int\n";
                }

                if (AddressProcessingRequired)
                {
                    // The update tables are fetched on the bulk connection, and only when address
                    // processing is required.
                    GetTheTwoUpdateTables(sqlconnSave);
                }


                //
                // Get the exiting lines looking for the header we've already
                // saved for this import run
                //
                TrlCore_SqlTable_ImportLine sqlimportlineLoad;
                sqlimportlineLoad = new TrlCore_SqlTable_ImportLine(context);
                sqlimportlineLoad.SelectColumn(sqlimportlineLoad.ImportLineId);
                sqlimportlineLoad.SelectColumn(sqlimportlineLoad.LineNumber);
                sqlimportlineLoad.SelectColumn(sqlimportlineLoad.LineText);
                sqlimportlineLoad.SelectColumn(sqlimportlineLoad.ImportLineStatusId);
                sqlimportlineLoad.SelectColumn(sqlimportlineLoad.ImportRunId);
                // The rows are limited to this job and the four statuses listed. On restart the
                // filter is OR'ed with "ImportRunId equals this run", so lines this run already
                // imported are loaded too and can be counted.
                sqlimportlineLoad.AltWhere(sqlimportlineLoad.ImportJobId, "=", sqlimportjob.ImportJobId.Data);
                string strWhere =
                    ExtCore_SqlTable.StringFromIn(context, sqlimportlineLoad.ImportLineStatusId,
                        new List<int>() { lStatusUnprocessed, lStatusRejected, lStatusPending, lStatusHeader });
                if (Restarting)
                {
                    strWhere =
                        ExtCore_SqlTable.StringFromRelationOr(context, strWhere, sqlimportlineLoad.ImportRunId, "=", sqlimportrun.ImportRunId.Data);
                }
                sqlimportlineLoad.WhereAnd(strWhere);
                // Ordering by ImportLineId is what lets row 0 be checked as the header line
                // further down.
                sqlimportlineLoad.SetOrder(sqlimportlineLoad.ImportLineId);
                sqlimportlineLoad.SqlLoad(sqlconnSave);

                // No loaded rows returns 1, with ErrorMessage naming the job's source file.
                if (sqlimportlineLoad.dtable.Rows.Count == 0)
                {
                    ErrorMessage = "There are no records in source file \"" + sqlimportjob.FileName.Text + "\"";
                    return 1;
                }

                // This count includes the header row. It is shown as "records to import" in the
                // progress text.
                lNumLinesInSourceFile = sqlimportlineLoad.dtable.Rows.Count;

                if (importrecord.listAttributeBuilders != null && importrecord.listAttributeBuilders.Count > 0)
                {
                    // Attribute definition and usage checks run only when attribute builders
                    // exist. ErrorMessage takes the usage message even on success, and either
                    // failure returns -1.
                    if (!Import_DefineAttributes(sqlconnSave, sqlimportlineLoad, lNumLinesInSourceFile)) return -1;

                    (bool boolSuccess, string msg) = VerifyAttributeUsage(sqlconnSave, sqlimportlineLoad);
                    ErrorMessage = msg;
                    if (!boolSuccess) return -1;
                }

                // In developer mode, audit transactions are turned off on this connection only
                // when the trigger suppression level reads 0.
                if (context.@global.Developer)
                {
                    int nDisplayErrorEmails;
                    int nSendErrorEmails;
                    int nSuppressTriggersLevel;
                    context.@global.sqldatabasePrimary.GetTriggerStatus
                        (out nDisplayErrorEmails, out nSendErrorEmails, out nSuppressTriggersLevel);
                    if (nSuppressTriggersLevel == 0) sqlconnSave.AuditTransactions = false;
                }

                //
                // This is where we start import transaction
                //
                if (!Restarting && ExtCore_SqlRecoveryNoUI.Execute(context, sqlconnSave, NestedTransaction_ProcessRecordsPhase0) != SqlResult.OK)
                {
                    ErrorMessage = "Connection error";
                    return -1;
                }

                // Reset here before the loop. Both the progress text and the final summary read
                // them.
                VoterCreateCount = 0;
                VoterUpdateCount = 0;

                // Row 0 must be line number 1 with header status, otherwise the import throws.
                // Every loop below starts at row 1 to skip it.
                sqlimportlineLoad.GetData(0);
                if (sqlimportlineLoad.LineNumber.Data != 1) throw new ExtCore_Exception("First line read must be line number 1");
                if (sqlimportlineLoad.ImportLineStatusId.Data != lStatusHeader)
                {
                    throw new ExtCore_Exception("Missing header line");
                }

                // To the usage that we are restarting
                // What needs to be done:
                // -- figure out number lines imported
                // -- update the Run line with the correct RowsImported and RowsRejected
                if (Restarting)
                {
                    int lRowCount = 0;
                    int lRejectCount = 0;
                    for (int lRow = 1; lRow < sqlimportlineLoad.dtable.Rows.Count; lRow++)
                    {
                        sqlimportlineLoad.GetData(lRow);
                        if (sqlimportlineLoad.ImportLineStatusId.Data == lStatusImported) lRowCount++;
                        if (sqlimportlineLoad.ImportLineStatusId.Data == lStatusRejected && sqlimportlineLoad.ImportRunId.Data == sqlimportrun.ImportRunId.Data) lRejectCount++;
                    }
                    // Modified flags are cleared before the two counts are assigned and the run
                    // row is updated by its id.
                    sqlimportrun.ResetModifiedFlags();
                    sqlimportrun.LinesImported.Data = lRowCount;
                    sqlimportrun.LinesRejected.Data = lRejectCount;
                    sqlimportrun.SqlUpdate(sqlconnSave, sqlimportrun.ImportRunId.Data);
                    // RunRestarted is raised only when it has handlers, and it carries the
                    // recounted totals.
                    if (RunRestarted != null)
                    {
                        ImportRunEventArgs e = new ImportRunEventArgs();
                        e.ImportJobId = sqlimportrun.ImportJobId.Data;
                        e.ImportRunId = sqlimportrun.ImportRunId.Data;
                        e.LinesInRun = sqlimportrun.LinesInRun.Data;
                        e.LinesImported = lRowCount;
                        e.LinesRejected = lRejectCount;
                        e.DateProcessingStarted = sqlimportrun.DateProcessingStarted.Data;
                        RunRestarted(this, e);
                    }
                }

                // A second table object re-reads each line by ImportLineId, so the status checked
                // is the current one rather than the snapshot in sqlimportlineLoad. ErrorText and
                // ImportJobId are also loaded.
                TrlCore_SqlTable_ImportLine sqlimportlineRead;
                sqlimportlineRead = new TrlCore_SqlTable_ImportLine(context);
                sqlimportlineRead.SelectColumn(sqlimportlineRead.ImportLineId);
                sqlimportlineRead.SelectColumn(sqlimportlineRead.LineNumber);
                sqlimportlineRead.SelectColumn(sqlimportlineRead.LineText);
                sqlimportlineRead.SelectColumn(sqlimportlineRead.ErrorText);
                sqlimportlineRead.SelectColumn(sqlimportlineRead.ImportLineStatusId);
                sqlimportlineRead.SelectColumn(sqlimportlineRead.ImportJobId);
                sqlimportlineRead.SelectColumn(sqlimportlineRead.ImportRunId);

                // Cancel breaks out of the loop, so Phase1 still runs. Shutdown returns 0 at once,
                // skipping Phase1 and the summary.
                for (int lRow = 1; lRow < sqlimportlineLoad.dtable.Rows.Count; lRow++)
                {
                    // If CancelFlag is set(which means CancelImport was called),
                    // Then break out of the loop!
                    if (IJobControl.CancelFlag) break;

                    if (ShutdownRequested) return 0;

                    sqlimportlineLoad.GetData(lRow);

                    //
                    // Get the  line to process
                    //
                    if (sqlimportlineLoad.ImportLineStatusId.Data == lStatusImported)
                        continue;
 
                    if (sqlimportlineLoad.ImportLineStatusId.Data == lStatusRejected)
                    {
                        //
                        // We can skip lines which were already rejected during
                        // this import run
                        //
                        if (sqlimportlineLoad.ImportRunId.Data == sqlimportrun.ImportRunId.Data)
                            continue;
                    }

                    // A line whose current status is lStatusNewerVersion is skipped. A line found
                    // imported, or belonging to another job, raises a fatal exception that the
                    // per-line catch rethrows.
                    sqlimportlineRead.SqlRead(sqlconnSave, sqlimportlineLoad.ImportLineId.Data);
                    if (sqlimportlineRead.ImportLineStatusId.Data == lStatusNewerVersion)
                    {
                        continue;
                    }
                    if (sqlimportlineRead.ImportLineStatusId.Data == lStatusImported)
                        throw new ExtCore_FatalImportException(context, "Logic error -- line already imported");
                    if (sqlimportlineRead.ImportJobId.Data != sqlimportjob.ImportJobId.Data)
                    {
                        throw new ExtCore_FatalImportException(context, "Logic error -- Job Ids not equal");
                    }

                    strCheckLine = sqlimportlineRead.LineText.Text;

                    //
                    // Progress, Pause and Resume all happen down here
                    //
                    NewProgressPauseIfRequested();

                    // Outside developer mode, a line needing ISO-8859-1 correction is counted as
                    // an error line and logged with its mapped values, but it is still processed.
                    if (!context.@global.Developer)
                    {
                        bool bASCIIConversion;
                        EnsureDisplayable_ISO8859_1Data(out bASCIIConversion);
                        if (bASCIIConversion)
                        {
                            lNumLinesWithErrors++;
                            strLineError = "";
                            for (int i = 0; i < MappedColumnDescriptors.Count; i++)
                            {
                                descobj = MappedColumnDescriptors[i];
                                strLineError += descobj.GetExportValue("MM/DD/YYYY HH:MM", true) + ",";
                            }
                            strLineError += "\n";
                            strLineError += ",[Warning-ASCIICorrection]: ^ added";
                            strLineError += "\n";

                            extCore_LogBuilder.AppendLine(strLineError);
                        }
                    }

                    lLinesBuffered++;
                    // Progress is rebuilt only when more than 1000 ms have passed since the last
                    // update. It shows lLinesRead before this line is counted.
                    ts = DateTime.Now - dateStatus;
                    if (ts.TotalMilliseconds > 1000)
                    {
                        dateStatus = DateTime.Now;
                        sb.Length = 0;
                        sb.AppendFormat("{0} records imported:  {1} {2}", context.@global.VoterTitle, ExtCore_Int32.GetFormatted(context, lLinesRead), "\n");
                        sb.AppendFormat("{0} records to import: {1} {2}", context.@global.VoterTitle, ExtCore_Int32.GetFormatted(context, lNumLinesInSourceFile), "\n");
                        sb.AppendFormat("  Created: {0} {1}", ExtCore_Int32.GetFormatted(context, VoterCreateCount), "\n");
                        sb.AppendFormat("  Updated: {0} {1}", ExtCore_Int32.GetFormatted(context, VoterUpdateCount), "\n");
                        sb.AppendFormat("  Errors:  {0} {1}", ExtCore_Int32.GetFormatted(context, lNumLinesWithErrors), "\n");
                        ts = DateTime.Now - dateStart;
                        // Elapsed time counts whole seconds only. For example, 1 minute 40.7
                        // seconds gives 100, and 500 lines read gives 5.00 records per second,
                        // rounded to 2 decimals by ExtCore_Decimal.Divide.
                        decimal dElapsedSeconds = (decimal)(ts.Days * 86400 + ts.Hours * 3600 + ts.Minutes * 60 + ts.Seconds);
                        dLinesPerSecond = ExtCore_Decimal.Divide(context, (decimal)lLinesRead, dElapsedSeconds, 2);
                        sb.AppendLine();
                        sb.AppendFormat("Running Time: {0} {1}", ts.ToString(@"%d\.hh\:mm\:ss"), "\n");
                        if (context.@global.Developer)
                        {
                            sqlconnSave.timespanWhileInTransactionState.ToString(@"%d\.hh\:mm\:ss");
                            sb.AppendLine("Running Time Within Transaction State: " + sqlconnSave.timespanWhileInTransactionState.ToString(@"%d\.hh\:mm\:ss"));
                        }
                        sb.AppendFormat("Records per second: {0} ", dLinesPerSecond.ToString());

                        NewProgressMessage(sb.ToString(), lLinesBuffered);
                        lLinesBuffered = 0;

                    }
                    // The line is counted before parsing, so lines rejected by FindDescriptors or
                    // by exceptions are included in "records imported".
                    lLinesRead++;

                    try
                    {
                        // An empty string means the line's descriptors were found. Any other text
                        // is the rejection message logged below.
                        strDescriptorError = FindDescriptors(strCheckLine);

                        if (strDescriptorError == "")
                        {
                            try
                            {
                                // Any exception from ImportDetail is rethrown to the per-line
                                // catch below, which logs it or, if fatal, rethrows it again.
                                bool bSuspendTransactions = ImportDetail(sqlconnSave, sqlvoter, importrecord, sqlimportrun, sqlimportlineRead);
                            }
                            catch (Exception exd)
                            {
                                string strDetail = exd.Message;
                                string stackTrace = exd.StackTrace;
                                throw;
                            }

                            // The progress cancel flag is checked only after a line is processed
                            // successfully. Breaking still leads to Phase1.
                            if (NewProgressCancel)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // A descriptor error counts the line, logs the message and resets the
                            // transaction work. If that reset fails, the loop stops, but Phase1 is
                            // still attempted.
                            lNumLinesWithErrors++;

                            strLineError = "";
                            strLineError += "\n";
                            strLineError += strDescriptorError;
                            extCore_LogBuilder.AppendLine(strLineError);

                            //
                            // This will "poison" current transaction and allow us to continue processing with a new transaction.
                            //
                            if (ExtCore_SqlRecoveryNoUI.Execute(context, sqlconnSave, NestedTransaction_ResetSameRunWork) != SqlResult.OK)
                            {
                                break;
                            }
                        }
                    }
                    catch (ExtCore_FatalImportException) { throw; }
                    catch (Exception ex)
                    {
                        // Any other exception is logged with its message, and each stack-trace
                        // line is logged prefixed by ",,". The work is then reset the same way as
                        // for a descriptor error.
                        lNumLinesWithErrors++;

                        strLineError = "";
                        strLineError += "[Error-Source]: " + ex.GetMessage();
                        strLineError += "\n";
                        sa = ExtCore_String.SplitLines(context, ex.StackTrace);
                        for (int laix = 0; laix < sa.Length; laix++)
                        {
                            strLineError += ",," + sa[laix];
                            strLineError += "\n";
                        }
                        extCore_LogBuilder.AppendLine(strLineError);

                        //
                        // This will "poison" current transaction and allow us to continue processing with a new transaction.
                        //
                        if (ExtCore_SqlRecoveryNoUI.Execute(context, sqlconnSave, NestedTransaction_ResetSameRunWork) != SqlResult.OK)
                        {
                            break;
                        }
                    }
                }

                // Phase1 runs after the loop, whether it ended by finishing, cancelling or a
                // failed reset. A non-OK result returns -1.
                if (ExtCore_SqlRecoveryNoUI.Execute(context, sqlconnSave, NestedTransaction_ProcessRecordsPhase1) != SqlResult.OK)
                {
                    ErrorMessage = "Connection error";
                    return -1;
                }
                }
                finally
                {
                    // The transaction time is read before Close, so the developer summary below
                    // can still report it.
                    tsTransaction = sqlconnSave.timespanWhileInTransactionState;
                    sqlconnSave.Close();
                }

                // Cleared once processing is finished and the connection is closed.
                sqlvoter.sqldatabase.BatchHeader = null;
            }
            finally
            {
                NewProgressUnRegisterPauseIfRequestedWithDatabase(sqlvoter);

                NewProgressClose();
            }
        }
        finally
        {
                // Runs on every exit once the run was read in BulkLoadMode, including early
                // returns and exceptions. If the run was never read, it is skipped.
                if (sqlimportrun != null && sqlimportrun.BulkLoadMode.Data)
                {
                    BulkLoad_AfterImport();
                }
        }

        sb.Length = 0;

        if (importrecord.EMail.MappedForImport || importrecord.AltEmail.MappedForImport)
        {

        }

        // The final summary matches the progress text, without the "records to import" line, and
        // uses the totals after the loop.
        sb.AppendFormat("{0} records imported:  {1} {2}", context.@global.VoterTitle, ExtCore_Int32.GetFormatted(context, lLinesRead), "\n");
        sb.AppendFormat("  Created: {0} {1}", ExtCore_Int32.GetFormatted(context, VoterCreateCount), "\n");
        sb.AppendFormat("  Updated: {0} {1}", ExtCore_Int32.GetFormatted(context, VoterUpdateCount), "\n");
        sb.AppendFormat("  Errors:  {0} {1}", ExtCore_Int32.GetFormatted(context, lNumLinesWithErrors), "\n");
        ts = DateTime.Now - dateStart;
        // As in the progress text, only whole seconds count. For example, 2 minutes 5.9 seconds
        // gives 125, and 1000 lines read gives 8.00.
        decimal dTotalSec = (decimal)(ts.Days * 86400 + ts.Hours * 3600 + ts.Minutes * 60 + ts.Seconds);
        dLinesPerSecond = ExtCore_Decimal.Divide(context, (decimal)lLinesRead, dTotalSec, 2);
        sb.AppendLine();
        sb.AppendLine();
        sb.AppendFormat("Running Time: {0} {1}", ts.ToString(@"%d\.hh\:mm\:ss"), "\n");
        if (context.@global.Developer)
        {
            sb.AppendLine("Running Time Within Transaction State: " + tsTransaction.ToString(@"%d\.hh\:mm\:ss"));
        }
        sb.AppendFormat("Records per second: {0} ", dLinesPerSecond.ToString());

        // 0 is returned after both normal completion and cancellation.
        return 0;
    }


} // End of class TrlCore_VoterImport
} // End of namespace
