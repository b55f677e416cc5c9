/*
 * Imports records from a source table into the voter tables, reading through a connection for SQL
 * Server sources and through OLE for DBF, Access and other sources. The flow counts the source
 * rows and checks the skip count. It can then run an attribute-definition pass, opens progress,
 * and skips the requested records. A loop reads each record and hands it to ImportDetail, logging
 * any failing row. The sqlvoterimport reader is opened, skipped and closed once by the attribute
 * pass and again by the import loop, so both passes see the same rows. Readers, connections and
 * progress are released in nested finally blocks, and the run ends with an optional email notice,
 * a summary and an error report.
 */
#pragma warning disable S2223
#pragma warning disable CS8618
#pragma warning disable CS8600
#pragma warning disable CS0165
#pragma warning disable CS8602
#pragma warning disable CS8604
#pragma warning disable CS8632
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;
namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
    {
        #region "ActionProcess"

        /// <summary>
        /// Returns without a summary when the source cannot be opened, holds no rows, has too many
        /// rows skipped, when the attribute pass is cancelled, or when no destination connection is
        /// opened. The finally blocks still close whatever was opened before the return.
        /// </summary>
        public void ActionProcess_Other()
        {
            //   This function imports data from a source database to TrailBlazer
            //   Import Voter attribute data as primary attributes AND voter secondary attributes

            ExtCore_DescObj or;
            bool s;
            bool t;
            bool x;
            bool y;
            bool flgJunk1;
            // Read once at the start; when false and email fields are mapped, the notice offering
            // to request email enabling is shown after the import.
            bool IsConfirmed = context.@global.sqlcommitteeMaster.EnableEmailAddressesDuringImport.Data;
            decimal z, progressMessageInterval;
            
            // z holds the records-per-second rate shown in the progress and summary messages.
            z = 0;
            int intProcessed = 0;
            int intImported = 0;
            int intErrors = 0;
            int result = 0;
            int insight = 0;
            int BatchSize = 0;
            string strRow;
            string strSource;
            string strMessage = "";
            string strSourceAttribName;
            string strMessageOut;
            System.Windows.Forms.DialogResult intResult;
            // Never reassigned later, so every elapsed time and rate below is measured from the
            // start of this method, including the count and attribute pass, and is a running
            // average rather than a recent rate.
            System.DateTime timeRateUpdatedLast = System.DateTime.Now;
            System.DateTime timeProgressMessageUpdatedLast = System.DateTime.Now;
            ExtCore_SqlConn? sqlconnSource = null;
            System.Text.StringBuilder progressMessage = new System.Text.StringBuilder(250);
            System.TimeSpan timeSpanDifference;
            ExtCore_LogBuilder logErrors = new ExtCore_LogBuilder();
            logErrors.MaxLines = 5000;
            int intTC;
            // Builds a header line of the field names in FieldList order, e.g. fields First and
            // Last give "First,Last,[End]", so the value rows logged later line up with these
            // columns.
            for (intTC = 0; intTC < sqlvoterimport.FieldList.Count; intTC++)
            {
                or = sqlvoterimport.FieldList[intTC];
                strMessage += or.Name + ",";
            }
            strMessage += "[End]" + "\n";
            logErrors.AppendLine(strMessage);

            // The finally of this try closes the source connection; for non-SQL Server sources
            // sqlconnSource stays null and the null-conditional call skips it.
            try
            {
                // Load appropriate voter records
                if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                {
                    // The SQL Server connection stays open for the whole import, because the
                    // count, reader, reads and close all take it as an argument.
                    try
                    {
                        // Open source connection
                        sqlconnSource = sqldatabase_source.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk);

                        // Order and which filters
                        if (ctlOrder.Text.Trim() != "")
                            sqlvoterimport.strOrder = ctlOrder.Text;

                        // Blank order or where text leaves the existing strOrder and strWhere
                        // unchanged; the count below is taken with the resulting strWhere.
                        if (ctlWhere.Text.Trim() != "")
                            sqlvoterimport.strWhere = ctlWhere.Text;

                        // Only developer mode lets the form change Distinct.
                        if (context.@global.Developer)
                            sqlvoterimport.Distinct = ctlDistinct.Checked;

                        // Get count of rows
                        result = sqlvoterimport.GetCount(sqlconnSource, sqlvoterimport.strWhere);
                        insight = result;
                    }
                    catch (System.Exception)
                    {
                        // Any failure while opening, applying filters or counting ends the method
                        // here, before progress or any destination work begins.
                        strMessage = "Unable to open table \"" + sqlvoterimport.TableName + "\" in source SQL database";
                        ExtDesk_Util.DisplayError(strMessage);
                        return;
                    }
                }
                else
                {
                    // The OLE connection is opened only to count rows and is closed again; the
                    // reader is opened separately later through OpenReaderOLE.
                    try
                    {
                        // Open source connection
                        sqldatabase_source.GetOleConn().Open();

                        // Get count of rows
                        result = sqlvoterimport.GetCountOLE();
                        insight = result;

                        // Close source connection
                        sqldatabase_source.GetOleConn().Close();
                    }
                    catch (System.Exception)
                    {
                        // The message names the database kind by source type, with a generic form
                        // for any other type.
                        if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_DBF)
                            strMessage = "Unable to open table \"" + sqlvoterimport.TableName + "\" in DBF database \"" + StrPathDB + "\"";
                        else if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_Access)
                            strMessage = "Unable to open table \"" + sqlvoterimport.TableName + "\" in MS-Access database \"" + StrPathDB + "\"";
                        else
                            strMessage = "Unable to open table \"" + sqlvoterimport.TableName + "\" in database \"" + StrPathDB + "\"";
                        ExtDesk_Util.DisplayError(strMessage);
                        return;
                    }
                }

                // To ensure that something was imported
                if (result == 0)
                {
                    // A zero count stops the import before anything is written.
                    strMessage = "No " + context.@global.VoterTitlePlural + " in table \"" + sqlvoterimport.TableName + "\" to import from MS-Access database \"" + StrPathDB + "\"";
                    ExtDesk_Util.DisplayError(strMessage);
                    return;
                }

                // To test for invalid numbers of records to skip

                if (ctlRecordsToSkip.Data >= result)
                {
                    // The skip must be strictly less than the row count; e.g. 100 rows with a skip
                    // of 100 are rejected, while a skip of 99 leaves result at 1 record to
                    // process.
                    strMessage = "You are attempting to skip more records than exist in the source table.";
                    ExtDesk_Util.DisplayError(strMessage);
                    return;
                }

                // To compute count of records to process
                result = result - ctlRecordsToSkip.Data;


                // These fields are set here so they are in place before the attribute pass and the
                // import loop run.
                sqlvoterattribute = context.@global.sqldatabasePrimary.sqlvoterattribute;
                IntSourceID = FormSelectImport.ctlSource.GetId();

                // Define any attributes required by the attribute builders
                if (sqlvoterimport.arraylistAttributeBuilders != null && sqlvoterimport.arraylistAttributeBuilders.Count > 0)
                {
                    // The attribute pass runs only when builders exist; a false return means it
                    // was cancelled, and the import stops before any voter row is written.
                    y = ActionProcess_Other_DefineAttributes(sqlconnSource, result);
                    if (!y)
                        return;
                }

                // Prepare for the application of progress events
                base.NewProgressOpen(result, 150, 120, true);

                // If turned on - perform pre-import bulk load operations
                if (FlgBulkLoad)
                {
                    // Bulk-load preparation runs after progress opens and before the reader is
                    // opened; the matching after-import step runs once all connections are closed.
                    base.NewProgressMessage("Performing pre-import bulk-load operations...");
                    BulkLoad_BeforeImport();
                }

                // Load source reader
                base.NewProgressMessage("Opening reader for SQL data source...");
                // The source type decides the reader kind here, and the same test picks the
                // matching ReadNext and CloseReader calls later.
                if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                    sqlvoterimport.OpenReader(sqlconnSource);
                else
                    sqlvoterimport.OpenReaderOLE();


                // Skipping happens again here even after the attribute pass, because that pass
                // closed its reader and this one starts from the first row.
                if (ctlRecordsToSkip.Data != 0)
                {
                    // Skip records, if requested

                    base.NewProgressMessage("Skipping " + ExtCore_Int32.GetFormatted(context, ctlRecordsToSkip.Data) + " records...");
                    // A failed skip throws an exception not caught in this method, so it leaves
                    // through the finally blocks that close the reader and progress.
                    s = sqlvoterimport.SkipNextRows(ctlRecordsToSkip.Data);

                    if (!s)
                        throw new ExtCore_Exception();
                }

                // Process records

                base.NewProgressMessage("Importing " + ExtCore_Int32.GetFormatted(context, result) + " records...");

                // Process records
                ((TrlCore_SqlTable)sqlvoter).sqldatabase.CheckpointMaximum = 50;
                ((TrlCore_SqlTable)sqlvoter).sqldatabase.DelayBetweenLogicalWorkUnits = 20;
                ((TrlCore_SqlTable)sqlvoter).sqldatabase.DelayBetweenTransactions = 1000;
                // Checkpoint and delay values are set on the shared database object first; the
                // pause registration is undone in the finally below.
                base.NewProgressRegisterPauseIfRequestedWithDatabase(sqlvoter);

                intImported = 0;
                // This try's finally closes the source reader, unregisters pausing and closes
                // progress, whichever way the import ends.
                try
                {



                    // BatchSize takes the id selected in ctlPrecision, or 0 when that control is
                    // null.
                    BatchSize = ctlPrecision != null
              ? ctlPrecision.GetId()
              : 0;
                    // Builds a header of T-SQL DECLARE statements on the destination database
                    // object, starting with @SAVEIDENTITYKEY and the address tables' batch
                    // variables. It is cleared to null once the loop ends normally.
                    strRow = "DECLARE @SAVEIDENTITYKEY int\n";
                    ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader = strRow;
                    ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader += sqlvoteraddress.DeclareSQLVariables_Batch();
                    ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader += sqladdress.DeclareSQLVariables_Batch();

                    // Prepare Address table for row insertion
                    if (FlgAddressProcessingRequired)
                    {
                        ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader += "DECLARE " + VoterImport.Addr1IDVarName + " int\n";
                        ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader += "DECLARE " + sqlvoteraddress.AddressId.SqlVarName + " int\n";
                        ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainHomeId.SqlVarName + " int\n";
                        ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainWorkId.SqlVarName + " int\n";
                        ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMailingId.SqlVarName + " int\n";
                        ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressDefaultDisplayId.SqlVarName + " int\n";
                        ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressRegistrationId.SqlVarName + " int\n";
                        // One int variable is declared per address id, and a variable for the
                        // second address is added only when the import maps a second address.
                        if (VoterImport.FlgSecondAddress)
                            ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader += "DECLARE " + VoterImport.Addr2IDVarName + " int\n";
                    }

                    // Open connection
                    var sqlconnDestination = base.OpenBulkConnection(((TrlCore_SqlTable)sqlvoter).sqldatabase, "Import " + context.@global.VoterTitlePlural.ToLower());
                    // A null destination returns silently; the enclosing finally blocks still
                    // close the reader and progress.
                    if (sqlconnDestination == null)
                        return;

                    try
                    {
                        // In developer mode, a third trigger status of 0 turns off audit
                        // transactions on this destination connection only.
                        int intStatus1, intStatus2, intStatus3;

                        //  Disable audit transactions if they are enabled
                        if (context.@global.Developer)
                        {
                            context.@global.sqldatabasePrimary.GetTriggerStatus(out intStatus1, out intStatus2, out intStatus3);
                            if (intStatus3 == 0)
                                sqlconnDestination.AuditTransactions = false;
                        }

                        // Import records
                        IntCountCreateVoter = 0;
                        // Both counters are shown in progress and in the summary; nothing in this
                        // method increments them.
                        IntCountUpdateVoter = 0;

                        // The loop ends at end of data, on a confirmed cancel, or when cancel is
                        // seen after ImportDetail. A fatal import exception ends the whole import,
                        // and any other exception is logged for that row before moving on.
                        while (true)
                        {
                            try
                            {
                                // Read the next record
                                if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                                {
                                    if (!sqlvoterimport.ReadNext(sqlconnSource))
                                    {
                                        break;                    // End of file reached
                                    }
                                }
                                else
                                {
                                    if (!sqlvoterimport.ReadNext())
                                    {
                                        break;                    // End of file reached
                                    }
                                }
                                // Each record offers a pause point before any processing.
                                base.NewProgressPauseIfRequested();

                                // Developer mode skips the character check; otherwise
                                // EnsureDisplayable_ISO8859_1Data sets flgJunk1 when it altered
                                // the row's data.
                                if (context.@global.Developer)
                                    flgJunk1 = false;
                                else
                                    sqlvoterimport.EnsureDisplayable_ISO8859_1Data(out flgJunk1);
                                // A corrected row counts as an error and is logged with a warning,
                                // but it is still imported below.
                                if (flgJunk1)
                                {
                                    intErrors++;
                                    strRow = "";
                                    for (intTC = 0; intTC < sqlvoterimport.FieldList.Count; intTC++)
                                    {
                                        or = sqlvoterimport.FieldList[intTC];
                                        // Values are logged in FieldList order with dates as
                                        // "MM/DD/YYYY HH:MM", each followed by a comma, and the
                                        // note line begins with a comma.
                                        strRow = strRow + or.GetExportValue("MM/DD/YYYY HH:MM", true) + ",";
                                    }
                                    strRow = strRow + "\n";
                                    strRow = strRow + ",[Warning-ASCIICorrection]: ^ added\n";
                                    logErrors.AppendLine(strRow);
                                }

                                // Maintain progress information
                                intProcessed++;

                                // The progress text is rebuilt at most about once a second, after
                                // more than 1000 ms since the last update.
                                timeSpanDifference = System.DateTime.Now - timeProgressMessageUpdatedLast;
                                if (timeSpanDifference.TotalMilliseconds > 1000)
                                {
                                    timeProgressMessageUpdatedLast = System.DateTime.Now;
                                    progressMessage.Length = 0;

                                    progressMessage.AppendFormat("{0} records imported:  {1} {2}", context.@global.VoterTitle, ExtCore_Int32.GetFormatted(context, intImported), "\n");

                                    progressMessage.AppendFormat("{0} records to import: {1} {2}", context.@global.VoterTitle, ExtCore_Int32.GetFormatted(context, result), "\n");

                                    progressMessage.AppendFormat("  Created: {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountCreateVoter), "\n");
                                    progressMessage.AppendFormat("  Updated: {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountUpdateVoter), "\n");
                                    progressMessage.AppendFormat("  Errors:  {0} {1}", ExtCore_Int32.GetFormatted(context, intErrors), "\n");

                                    // Elapsed time is reduced to whole seconds, dropping
                                    // milliseconds; e.g. 0 days 0:02:05 gives 125, and 2,500
                                    // records give 20.00 records per second at two decimals.
                                    timeSpanDifference = System.DateTime.Now - timeRateUpdatedLast;
                                    progressMessageInterval = timeSpanDifference.Days * 86400 + timeSpanDifference.Hours * 3600
                                                      + timeSpanDifference.Minutes * 60 + timeSpanDifference.Seconds;
                                    z = ExtCore_Decimal.Divide(context, intImported, progressMessageInterval, 2);
                                    progressMessage.AppendLine();
                                    progressMessage.AppendFormat("Running Time: {0}   ",  timeSpanDifference.ToString(@"%d\.hh\:mm\:ss"));
                                    progressMessage.AppendFormat("Records per second: {0} ", z.ToString());

                                    // intProcessed is passed as the number of records read since
                                    // the last message and then reset, so each call reports a
                                    // delta rather than a total.
                                    base.NewProgressMessage(progressMessage.ToString(), intProcessed);
                                    intProcessed = 0;
                                }

                                // Test to see if cancel has been requested
                                if (base.NewProgressCancel)
                                {
                                    // OK ends the loop and the import moves to cleanup. Any other
                                    // answer clears the cancel flag so reading continues.
                                    intResult = ExtDesk_MessageBox.VerifyIntent(this, "You have requested cancellation of this import.  Please confirm your intent to cancel this import by pressing OK below.  Otherwise, please press Cancel to continue with the import.");
                                    if (intResult == System.Windows.Forms.DialogResult.OK)
                                    {
                                        break;
                                    }
                                    else
                                        base.NewProgressCancel = false;
                                }

                                // To ensure the Trail Blazer ID is valid
                                if (sqlvoterimport.TrailBlazerVoterIDstring != null)
                                {
                                    // When the ID field is mapped, its text must be 1 to 9
                                    // characters and numeric, e.g. "123456789" passes while
                                    // "1234567890" or "12A" fails. The thrown exception is caught
                                    // below and logged as an error row, and any nine-digit value
                                    // is below int.MaxValue.
                                    x = false;
                                    if (sqlvoterimport.TrailBlazerVoterIDstring.Text.Length < 1
                                    || sqlvoterimport.TrailBlazerVoterIDstring.Text.Length > 9)
                                        x = true;
                                    if (!x)
                                    {
                                        if (!ExtCore_String.IsNumeric(context, sqlvoterimport.TrailBlazerVoterIDstring.Text))
                                            x = true;
                                    }
                                    if (x)
                                        throw new ExtCore_Exception("Invalid Trail Blazer record ID = \"" + sqlvoterimport.TrailBlazerVoterIDstring.Text + "\"");
                                }
                                // Import record - destination
                                t = ImportDetail(sqlconnDestination, sqlvoter, sqlvoterimport);
                                // Cancel can be raised during ImportDetail; breaking here ends the
                                // loop before the record is counted.
                                if (base.NewProgressCancel)
                                    break;

                                // Maintain progress information
                                intImported++;
                            }
                            catch (ExtCore_FatalImportException)
                            {
                                // A fatal import exception is rethrown past the row-level catch,
                                // unwinding through the finally blocks that close the destination,
                                // reader and progress.
                                throw;      // Re-raise the exception to force termination of import
                            }
                            catch (System.Exception ex)
                            {
                                // Report an error was encountered during this read of the file
                                // This could be caused by invalid data in the record
                                intErrors++;

                                // The failing row is logged with the same layout as the warning
                                // rows, followed by the exception message, plus the stack trace in
                                // developer mode.
                                strRow = "";
                                for (intTC = 0; intTC < sqlvoterimport.FieldList.Count; intTC++)
                                {
                                    or = sqlvoterimport.FieldList[intTC];
                                    strRow = strRow + or.GetExportValue("MM/DD/YYYY HH:MM", true) + ",";
                                }
                                strRow += "\n";
                                strRow = strRow + ",[Error-Source]: " + ex.GetMessage();
                                strRow += "\n";
                                logErrors.AppendLine(strRow);
                                if (context.@global.Developer)
                                    logErrors.AppendLine("\n" + ex.StackTrace + "\n\n");
                                // Failed rows are counted too, so intImported counts every record
                                // handled, whether it succeeded or failed.
                                intImported++;
                            }
                        }

                        // To ensure no further processing takes place
                        ((TrlCore_SqlTable)sqlvoter).sqldatabase.BatchHeader = null;
                    }
                    finally
                {
                        // The destination connection closes even when an exception ends the loop;
                        // the BatchHeader is cleared only on a normal exit from the loop.
                        sqlconnDestination.Close();
                    }
                }
                finally
                {
                    // Close source SQL table
                    if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                        sqlvoterimport.CloseReader(sqlconnSource);
                    else
                        sqlvoterimport.CloseReaderOLE();
                    // Undoes the pause registration made before the loop.
                    base.NewProgressUnRegisterPauseIfRequestedWithDatabas(sqlvoter);

                    // Cleanup progress messages
                    base.NewProgressClose();
                }
            }
            finally
            {
                // Runs after all inner cleanup, so the SQL Server connection outlives its reader.
                sqlconnSource?.Close();
            }

            // If turned on - perform post-import bulk load operations
            if (FlgBulkLoad)
                BulkLoad_AfterImport();

            // Report records read & imported
            progressMessage.Length = 0;
            // The notice appears only when an email or alternate email field is mapped and email
            // addresses are not already enabled during import.
            if ((sqlvoterimport.EMail != null || sqlvoterimport.AltEmail != null) && !IsConfirmed)
            {
                strMessage = "Great news! We noticed you imported NEW email addresses. What's next? It's our company policy to review and approve your new list before you're allowed to send them a mass email (sending individual emails is no problem). To have your list approved please contact our support team at \n    support@helpdesk.example.\n\n\nWould you like an email to be sent to Trail Blazer to have them enabled?";
                intResult = System.Windows.Forms.MessageBox.Show(strMessage, "NOTICE", System.Windows.Forms.MessageBoxButtons.YesNo);
                if (intResult == System.Windows.Forms.DialogResult.Yes)
                {
                    strSource = context.@global.sqldatabasePrimary.DatabaseNameProperty.ToLower();
                    strSourceAttribName = EmailToMarkToEnableEmails_GetSourceAttribName();
                    // The email list is cut to its first 4000 characters before being placed in
                    // the request body.
                    if (StrEmailsImported.Length > 4000)
                        StrEmailsImported.Length = 4000;
                    strMessageOut = "<br><br>Source Attribute: " + strSourceAttribName;
                    strMessageOut += "<br><br>First 4k bytes of Imported Email Addresses:";
                    strMessageOut += "<br>" + StrEmailsImported;
                    strMessage = "Emails were just imported. A request to have them enabled has been issued by: " + context.@global.sqluserLogon.sqlvoter.EmailAddress.Text + ".";
                    strMessage += strMessageOut;
                    // A marker with the database name and request text is written to the console
                    // text file before the two notification emails are sent to different recipient
                    // keys.
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, strSource + "\n\n" + strMessage, ExtCore_Debug.GetSourceLoc());
                    EmailToMarkToEnableEmails(context, strSource, "A customer completed an import of voter/donor data", strMessage, "Dana");
                    strMessage = "Emails were just imported. A request to have them enabled has been issued by " + context.@global.sqluserLogon.sqlvoter.EmailAddress.Text + " and an email has been sent to Dana to enable them.";
                    strMessage += strMessageOut;
                    EmailToMarkToEnableEmails(context, strSource, "A customer completed an import of voter/donor data", strMessage, "Support");
                    ExtCore_Util.DisplayInformation(context, "Your message has been sent. We will be in touch once the emails have been reviewed.");
                }
                else
                    ExtCore_Util.DisplayInformation(context, "NO message was sent.  If you change your mind, send an email to support@helpdesk.example and request your imported emails be enabled for mass emailing.");
            }
            // The final summary repeats the progress counts; the timing covers the whole method
            // from its first line.
            progressMessage.AppendFormat("{0} records imported:  {1} {2}", context.@global.VoterTitle, ExtCore_Int32.GetFormatted(context, intImported), "\n");
            progressMessage.AppendFormat("  Created: {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountCreateVoter), "\n");
            progressMessage.AppendFormat("  Updated: {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountUpdateVoter), "\n");
            progressMessage.AppendFormat("  Errors:  {0} {1}", ExtCore_Int32.GetFormatted(context, intErrors), "\n");
            // Compute running time
            timeSpanDifference = System.DateTime.Now - timeRateUpdatedLast;
            progressMessageInterval = timeSpanDifference.Days * 86400 + timeSpanDifference.Hours * 3600
                                  + timeSpanDifference.Minutes * 60 + timeSpanDifference.Seconds;
            z = ExtCore_Decimal.Divide(context, intImported, progressMessageInterval, 2);
            progressMessage.AppendLine();
            progressMessage.AppendFormat("Running Time: {0} {1}", timeSpanDifference.ToString(@"%d\.hh\:mm\:ss"), "\n");
            progressMessage.AppendFormat("Records per second: {0} ", z.ToString());

            // Display message box indicating imported row count
            if (intErrors == 0)
                ExtCore_Util.DisplayResult(context, this, progressMessage.ToString());
            else
            {
                progressMessage.AppendFormat("{0}{1}We will now open the error report.  You can save the error report to a name and location of your choice.", "\n", "\n");
                ExtCore_Util.DisplayResult(context, this, progressMessage.ToString());
                // The error list is prepared, filled with the log text, shown modally and then
                // freed.
                TrlDesk_Compact_ErrorList frmErrorList = new TrlDesk_Compact_ErrorList(context, this);
                frmErrorList.Prepare();
                frmErrorList.textpanel.SetText(logErrors.ToString());
                frmErrorList.LaunchAsModalDialog();
                frmErrorList.FreeResources();
            }
        }

        /// <summary>
        /// Reads every source record after the skip and runs ActionProcess_CreateAttributeBuilder
        /// on each, so attributes the builders need exist before voter rows are imported. All work
        /// sits in one audit transaction that is committed only after the last record. A cancel
        /// returns false without reaching the commit, and the finally still closes the reader and
        /// the older-style progress display. It returns true only when reading reaches end of data.
        /// </summary>
        public bool ActionProcess_Other_DefineAttributes(ExtCore_SqlConn sqlconnSource, int intRowsToProcess)
        {
            // This function reads all the records that will be imported to determine the actions necessary to define any
            //   attributes that are missing

            ExtCore_SqlConn dboragent = null;
            bool s;
            // x counts source records read in this pass and drives the reporting interval.
            int x = 0;

            // Prepare to read source database
            if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                sqlvoterimport.OpenReader(sqlconnSource);
            else
                sqlvoterimport.OpenReaderOLE();
            // Prepare for the application of progress events
            base.ProgressOpen(intRowsToProcess);

            if (ctlRecordsToSkip.Data != 0)
            {
                // Skip records, if requested
                base.ProgressMessage("Skipping " + ctlRecordsToSkip.Data + " records...");
                s = sqlvoterimport.SkipNextRows(ctlRecordsToSkip.Data);
                if (!s)
                    throw new ExtCore_Exception();
            }

            // Process records

            base.ProgressMessage("Defining attributes...");

            int y;
            // BeginAuditTran supplies dboragent, which the builder preparation and each builder
            // call use within the same transaction.
            try
            {
                ((TrlCore_SqlTable)sqlvoter).BeginAuditTran(50, ref dboragent, 0, 0, "Import Attributes");

                // If needed - prepare object for processing attribute builders
                ActionProcess_PrepareAttributeBuilders(dboragent);

                // Read records
                while (true)
                {
                    // End of data is the only normal way out of this loop.
                    if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                    {
                        if (!sqlvoterimport.ReadNext(sqlconnSource))
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (!sqlvoterimport.ReadNext())
                        {
                            break;
                        }
                    }

                    // Compute reporting interval
                    if (x < 2500)
                        y = 125;
                    else if (context.@global.Developer)
                        y = 2500;
                    else
                        y = 1250;

                    // Report progress
                    if (x % y == 0)
                    {
                        // Each report advances the progress bar by the current interval, including
                        // the first report at record 0 before any record has been processed.
                        base.ProgressMessage(ExtCore_Int32.GetFormatted(context, x) + " of " + ExtCore_Int32.GetFormatted(context, intRowsToProcess) + " source records processed for attribute definition.");
                        base.ProgressStep(y);
                    }


                    // Test to see if cancel has been requested
                    if (base.ProgressCancel)
                        return false;


                    // Maintain progress information
                    x++;

                    // Process any attribute building specifications
                    if (sqlvoterimport.arraylistAttributeBuilders != null)
                        ActionProcess_CreateAttributeBuilder(dboragent);


                }

                // To ensure changes are made to the database
                ((TrlCore_SqlTable)sqlvoter).CommitAuditTran(ref dboragent);
            }
            finally
            {
                // Close source SQL table
                if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                    sqlvoterimport.CloseReader(sqlconnSource);
                else
                    sqlvoterimport.CloseReaderOLE();


                // Cleanup progress messages
                base.ProgressClose();

            }

            // Reached only after the commit, when every remaining record has been read without a
            // cancel.
            return true;
        }

        #endregion

    }
}
