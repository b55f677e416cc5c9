/*
 * Imports contribution records into the voter database from a database table or from a delimited
 * text file, showing progress and collecting per-record errors in a log. The database source can
 * be SQL Server or an OLE source such as DBF or Access. Both import methods follow the same path:
 * log a header of field names, open a bulk connection to the target, build a batch header of T-SQL
 * variable declarations, then read source rows one at a time into sqlvoterimport's field list and
 * hand each row to Import_Detail. The file path can make up to three passes over the file,
 * reopening the reader for each: one to count lines when IntVoters is zero, one to register
 * campaigns when a committee column is mapped, and the import pass itself. Both methods end by
 * showing created, updated and added totals, optionally showing the error log, and returning OK to
 * the parent form.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;

using TrlCore;

  namespace TrlDeskNet
   {
     public  partial class  TrlDesk_Compact_Import_ContributionAdd  :  TrlDesk_Panel_Form
      {
        /// /////////////////////////////////////////////////////
        public void  ActionImport_Process()
         {
          // Imports from a database source. Only SQL Server gets its own source connection. OLE
          // sources use the database's OLE connection, which is opened and closed again around the
          // count. Early returns after a connection opens still pass through the finally blocks
          // below that close it.
          ExtCore_DescObj               e;
          Int32                         IntCount                    = 0;
          // IntOf keeps the source row count for the closing summary. IntOk counts rows that
          // Import_Detail processed without returning Fail.
          Int32                         IntOf                       = 0;
          Int32                         IntOk                       = 0;
          ExtCore_SqlConn               sqlconn_source              = null;

          String                        StrSQL                      = "";
          String                        StrError                    = "";
          String                        StrLine                     = "";
          String                        StrMessage;

          // The payment method and account type chosen on the form are stored in fields before any
          // row is read, so they hold one value for the whole run.
          IntDefaultPaymentMethod = ctlPaymentType.GetId();
          IntAccountFECTypeID = ctlAccountType.GetId();

          // MaxLines caps the error log at 5000 lines.
          ExtCore_LogBuilder logbuilder = new ExtCore_LogBuilder() { MaxLines = 5000 };

          // The first log line lists the mapped field names in order, so the value lines logged
          // later can be read against it. For example, fields Name and Amount give
          // "Name,Amount,[End]".
          for (Int32 IntField = 0;  IntField != sqlvoterimport.FieldList.Count; IntField++)
           {
             e = (ExtCore_DescObj)  sqlvoterimport.FieldList[IntField];
             StrLine = StrLine + e.Name + ",";
           };
          StrLine = StrLine + "[End]\n";

          logbuilder.AppendLine(StrLine);

          try
           {
            if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
             {
              try
               {
                sqlconn_source = sqldatabase_source.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false, null, false);
                // An empty strWhere makes the count cover the whole table.
                sqlvoterimport.strWhere = "";
                IntCount = sqlvoterimport.GetCount(sqlconn_source, sqlvoterimport.strWhere);
                IntOf = IntCount;
               }
              catch  (Exception)
               {
                // A failure either opening the connection or counting lands here. If the
                // connection did open, the outer finally still closes it after this return.
                StrError =  "Unable to open table \"" + sqlvoterimport.TableName + "\" in source SQL database";
                StrMessage = StrError;

                ExtDesk_Util.DisplayError(StrMessage);

                return;
               };
             }
            else
             {
              try
               {
                sqldatabase_source.GetOleConn().Open();

                IntCount = sqlvoterimport.GetCountOLE();
                IntOf = IntCount;

                sqldatabase_source.GetOleConn().Close();
               }
              catch  (Exception)
               {
                // The error wording depends on the source type. DBF and Access name the database
                // file path.
                if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_DBF)
                  StrError = "Unable to open table \"" + sqlvoterimport.TableName + "\" in DBF database \"" + StrPath + "\"";
                else
                  if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_Access)
                    StrError =  "Unable to open table \"" + sqlvoterimport.TableName + "\" in MS-Access database \"" + StrPath + "\"";
                  else
                    StrError = "Unable to open table \"" + sqlvoterimport.TableName +  "\" in database \"" + StrPath + "\"";
                StrMessage = StrError;

                ExtDesk_Util.DisplayError(StrMessage);
                return;
               };
              };

             // With no rows, the import stops before any target connection is opened.
             if (IntCount == 0)
              {
                StrMessage = "No " + context.global.VoterTitlePlural + " in table \"" + sqlvoterimport.TableName + "\" to import from MS-Access database \"" + StrPath + "\"";

                ExtDesk_Util.DisplayError(StrMessage);

                return;
               };
             // A mapped committee column is only supported by the file import, so a database
             // import stops here.
             if (sqlvoterimport.MultiCommittee_String != null)
             {
                 MessageBox.Show("system not set up for sql import of Foreign committee/string");
                 return;
             }
            // OpenBulkConnection yields null when the target cannot be opened. Returning then
            // still closes the source connection in the outer finally.
            ExtCore_SqlConn sqlconn = base.OpenBulkConnection((TrlCore_SqlDatabase)sqlvoter.sqldatabase, "Import contributions");
            if (sqlconn == null) return;

            try
             {

              int SqlMin, SqlMax, SqlTriggerGlobal;
              // Only in developer mode: when the database reports the global trigger flag as 0,
              // transaction auditing is turned off for this bulk connection.
              if (context.global.Developer)
              {
                  context.global.sqldatabasePrimary.GetTriggerStatus(out SqlMin, out SqlMax, out SqlTriggerGlobal);
                  if (SqlTriggerGlobal == 0)
                      sqlconn.AuditTransactions = false;
              }

              // The progress bar is sized to the row count and steps once per processed row.
              base.ProgressOpen(IntCount);
              base.ProgressMessage(IntCount.ToString() + " Records to Import");

              // The column mapping note is written once before any rows are read. A Fail result
              // stops the import, and the finally below closes the target connection.
              SqlResult ResultStatus = CreateColumnMappingLogNote(sqlconn);

              if (ResultStatus == SqlResult.Fail) return;


              // The reader kind chosen here must match the ReadNext and CloseReader overloads used
              // below, so every call branches on the same source type.
              if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                sqlvoterimport.OpenReader(sqlconn_source);
              else
                sqlvoterimport.OpenReaderOLE();

              // The batch header is T-SQL DECLARE text for the identity key and the address-id
              // variables. It is set once, before the loop, so it is in place for every
              // Import_Detail call.
              StrSQL =                "DECLARE @SAVEIDENTITYKEY int\n";
              sqlvoter.sqldatabase.BatchHeader =    StrSQL;
              sqlvoter.sqldatabase.BatchHeader +=      VoterImportAddress.sqlvoteraddress.DeclareSQLVariables_Batch();
              sqlvoter.sqldatabase.BatchHeader +=      VoterImportAddress.sqladdress.DeclareSQLVariables_Batch();

              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + VoterImportAddress.Addr1IDVarName + " int\n";


              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoteraddress.AddressId.SqlVarName + " int\n";
              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainHomeId.SqlVarName + " int\n";
              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainWorkId.SqlVarName + " int\n";
              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMailingId.SqlVarName + " int\n";
              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressDefaultDisplayId.SqlVarName + " int\n";
              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressRegistrationId.SqlVarName + " int\n";

              // The second-address variable is declared only when a second address is part of the
              // import.
              if (VoterImportAddress.FlgSecondAddress)
                sqlvoter.sqldatabase.BatchHeader += "DECLARE " + VoterImportAddress.Addr2IDVarName + " int\n";

              try
               {
                // These counters are fields reported in the final summary. They are reset here so
                // totals from an earlier run do not carry over.
                IntCountCreateVoter = 0;
                IntCountUpdateVoter = 0;
                IntCountContributionAdd = 0;

                while (true)
                 {
                  // ReadNext loads the next source row into sqlvoterimport's fields and returns
                  // false when rows run out, which ends the loop.
                  if  (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                    {if  (!sqlvoterimport.ReadNext(sqlconn_source)) {break;}}
                  else
                    {if  (!sqlvoterimport.ReadNext()               ) {break;}};

                  // When cancel is requested, OK stops the import and keeps rows already done. Any
                  // other answer clears the flag, so the prompt returns only if cancel is pressed
                  // again.
                  if (NewProgressCancel)
                   {
                    DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "You have requested cancellation of this import.  Please confirm your intent to cancel this import by pressing OK below.  Otherwise, please press Cancel to continue with the import.");

                    if (result == DialogResult.OK)
                      break;

                    NewProgressCancel = false;
                   };

                  // The log line for this row is the field values in header order, with dates
                  // formatted as "MM/DD/YYYY HH:MM".
                  StrLine = "";

                  for (Int32 IntField = 0;  IntField != sqlvoterimport.FieldList.Count; IntField++)
                   {
                    e =(ExtCore_DescObj)sqlvoterimport.FieldList[IntField];
                    StrLine = StrLine + e.GetExportValue("MM/DD/YYYY HH:MM", true) + ",";
                   };

                  // A Fail result stops the whole import, not just this row. Rows processed
                  // earlier are not undone by this method.
                  SqlResult ResultStatusLine = Import_Detail(  sqlconn,   sqlvoter,   sqlvoterimport, logbuilder, StrLine, null, null);
                  if (ResultStatusLine == SqlResult.Fail)
                    { break; }

                  IntOk++;

                  base.ProgressMessage(IntCount.ToString() + " Records to Import, Processed:" + IntOk.ToString());
                  base.ProgressStep();
                 }
               }
              finally
               {
                // This runs on normal end, cancel, Fail or exception, so the reader and progress
                // window are always released.
                if (sqldatabase_source.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                   sqlvoterimport.CloseReader(sqlconn_source);
                 else
                   sqlvoterimport.CloseReaderOLE();

                 base.ProgressClose();
               };
             }
            finally
             {
              sqlconn.Close();
             }
           }
          finally
           {
            if (sqlconn_source != null) sqlconn_source.Close();
           };

           // If either email field was mapped, the user is warned that imported email addresses
           // need to be enabled before mass mailings include them.
           if (sqlvoterimport.EMail != null ||
               sqlvoterimport.AltEmail != null)
           {
               string StrEMail2 = "Email addresses were used in this import.\n\n" +
                   "Please contact Support at support@vendor.example to request enabling of these emails.\n\n" +
                   "Email addresses just imported will NOT be part of any mass email campaigns until they are enabled.\n\n\n";

               ExtCore_Util.DisplayWarning(context, StrEMail2);
           }

          // The first figure is the source row count, not the number of successful rows. The other
          // three come from the counters reset before the loop.
          MessageBox.Show(  IntOf.ToString() + " Contributions to import." + "\n\n " +
                                       IntCountCreateVoter.ToString () + " " + context.global.VoterTitlePlural + " Created." + "\n " +
                                       IntCountUpdateVoter.ToString () + " " + context.global.VoterTitlePlural + " Updated." + "\n " +
                                       IntCountContributionAdd.ToString ()  + " Contributions added.");
           // The collected error log is shown in a modal list only when StrNotInstalled is
           // non-null.
           if (StrNotInstalled != null)
            {
              MessageBox.Show("Records not imported (created or updated) with error descriptions will now be displayed.");

              TrlDesk_Compact_ErrorList form2 = new TrlDesk_Compact_ErrorList(context, this);
              form2.Prepare();
              form2.textpanel.SetText(logbuilder.ToString());
              form2.LaunchAsModalDialog();
              form2.FreeResources();
            };

          // This is reached after a completed, cancelled or stopped run. The early returns above
          // skip it.
          base.ReturnToParentForm(DialogResult.OK);
         }

        /// /////////////////////////////////////////////////
        public void  ActionImport_Process_CSV()
         {
          // Imports from the delimited file named on the selection form. The first line of the
          // file is a header and is skipped in every pass. Each pass reopens the file through
          // GetInstanceForImport and closes its reader in a finally.
          ExtCore_DescObj               e;
          Int32                         IntCountRec                 = 0;
          Int32                         IntOfx                      = 0;
          Int32                         IntOk                       = 0;
          Int32                         IntProgressStep             = 0;
          
          String                        StrSQL                      = "";
          String                        StrErrorMessage             = "";
          String                        StrLine                     = "";
          String                        StrMessage;
          String                        StrCountFormatted           = "";

          StringBuilder                 cbs                         = new StringBuilder (300);

          DialogResult                  result;
          FileInfo                      fileinfo;
          StreamReader                  streamreader;

          bool                          flgEMailEnabled             = context.global.sqlcommitteeMaster.EnableEmailAddressesDuringImport.Data;

          ExtCore_LogBuilder logbuilder = new ExtCore_LogBuilder() { MaxLines = 5000 };

          for (Int32 IntField = 0;  IntField != sqlvoterimport.FieldList.Count; IntField++)
           {
             e = (ExtCore_DescObj)  sqlvoterimport.FieldList[IntField];
             StrLine = StrLine + e.Name + ",";
           };
          // The log header ends with a blank line here, unlike the database import.
          StrLine = StrLine + "[End]\n\n";
          logbuilder.AppendLine(StrLine);

          String StrFullPath = FormSelectImport.ctlFileSource.Text;

          fileinfo = new FileInfo(StrFullPath);
          IntDefaultPaymentMethod = ctlPaymentType.GetId();
          IntAccountFECTypeID = ctlAccountType.GetId();

          // The target connection opens before the file does. Every return inside the try below
          // still closes it in the matching finally.
          ExtCore_SqlConn sqlconn = base.OpenBulkConnection((TrlCore_SqlDatabase)sqlvoter.sqldatabase, "Import contributions");
            if (sqlconn == null) return;
            try
             {

              int SqlMin, SqlMax, SqlTriggerGlobal;
              if (context.global.Developer)
              {
                  context.global.sqldatabasePrimary.GetTriggerStatus(out SqlMin, out SqlMax, out SqlTriggerGlobal);

                  if (SqlTriggerGlobal == 0)
                      sqlconn.AuditTransactions = false;
              }

              (result, streamreader) = ExtDesk_StreamReader.GetInstanceForImport(context, this, fileinfo);
              // Any result other than OK, such as a declined file prompt, ends the import with
              // nothing written.
              if (result != DialogResult.OK)
                return;

              base.NewProgressOpen(1000, 150, 120, false);

              // The line count is taken only when IntVoters is zero, so a count already held in
              // that field is reused. Counting consumes the reader, so it is closed and the file
              // reopened for later passes.
              if (IntVoters == 0)
               {                
                NewProgressStep(10);
                NewProgressMessage("Counting lines in source file for pre-import bulk-load operations.\nThis may take several minutes. \nPlease Wait.");
                NewProgressStep(10);

                IntVoters = ActionProcess_CSV_GetFileCount(fileinfo, streamreader);

                NewProgressStep(10);
                streamreader.Close();       
               };

              // This formatted total, from IntVoters+1, is used in the campaign pass messages. It
              // is reformatted from IntVoters before the main pass.
              StrCountFormatted = ExtCore_Int32.GetFormatted(context, IntVoters+1);
              IntOfx = IntVoters;

              // A file with a header and no data lines counts as 0 and stops here.
              if (IntOfx == 0)
               {
                StrMessage = "No records in file \"" + StrFullPath + "\"";

                ExtDesk_Util.DisplayError(StrMessage);
                return;
               }

              SqlResult ResultStatus = CreateColumnMappingLogNote(  sqlconn);

              if (ResultStatus == SqlResult.Fail) return;


              // Campaign pass: when a committee column is mapped, every line is parsed first so
              // campaigns can be added before any contribution is imported.
              if (sqlvoterimport.MultiCommittee_String != null)
               {

                NewProgressReset(IntVoters);

          	    NewProgressMessage(IntVoters.ToString() + " Records to Check for Campaigns");

          	    try
                 {
                  (result, streamreader) = ExtDesk_StreamReader.GetInstanceForImport(context, this, fileinfo);
                  if (result != DialogResult.OK)
                    return;

                  // The header line is read and discarded.
                  StrLine = streamreader.ReadLine();

           // CommitteeLast is passed by ref so its value persists from one line to the next.
           String       CommitteeLast               = "";

                  while (true)
                   {
                    StrErrorMessage = "";

                    StrLine = streamreader.ReadLine();

                    if  (StrLine == null)
                      break;               

                    if (context.global.Developer)
                      StrLine = TrlCore_Util.StripInvalidChar_ISO8859_1(context, StrLine);

                    // Progress and the cancel check run only on every IntProgressStep-th record.
                    // For example, with a step of 100 they run at records 0, 100 and 200, because
                    // the count is tested before it is incremented.
                    IntProgressStep = TrlCore_Util.GetProgressStep(context, IntCountRec, context.global.Developer);

                    if (IntCountRec % IntProgressStep == 0)
                     {
       	               cbs.Length = 0;
                       cbs.AppendFormat("Importing: Processing line {0} of {1} lines.{2}", ExtCore_Int32.GetFormatted(context, IntCountRec),StrCountFormatted,"\n");
       	               base.NewProgressMessage(cbs.ToString());
       	               base.NewProgressStep(IntProgressStep);
       	               cbs.Length = 0;


                      if (NewProgressCancel)
                       {
                          result = ExtDesk_MessageBox.VerifyIntent(this, "You have requested cancelling the import.\n Please confirm your intent to cancel this import by pressing OK below.  Otherwise, please press Cancel to continue with the import.");
                          if (result == DialogResult.OK) break;
                          NewProgressCancel  = false;
                       };
                     };


                    IntCountRec ++;

                    // Import_Delimited_FindDESC parses the line into the import fields. A
                    // non-empty result is an error text: the line is logged and skipped.
                    StrErrorMessage = Import_Delimited_FindDESC(StrLine);

                    if (StrErrorMessage != "") {
                        CreateImportError(sqlvoterimport, logbuilder, StrLine, StrErrorMessage);
                        continue;
                    }


                    // Lines with a blank committee value need no campaign work. A Fail from adding
                    // a campaign aborts the whole import, and the finally blocks close the reader
                    // and connection.
                    if (sqlvoterimport.MultiCommittee_String.Text.Trim() != "")
                     {
                      SqlResult ResultAdd = CheckforCampaigns_AddCampaign(  sqlconn, ref CommitteeLast);
                      if (ResultAdd == SqlResult.Fail) return;
                     };
                   }

                  // The cached committee list is reloaded after the pass, before the main pass
                  // reads any rows.
                  context.global.sqldatabasePrimary.LoadCached_GetCommittees(true);
                }
              finally
                {
                 // The finally resets the record counter and closes this pass's reader, even when
                 // the pass ends by return.
                 IntCountRec = 0;
                 streamreader.Close();
                };
               };


              // The progress window is replaced by one sized to the line count for the main pass.
              base.NewProgressClose();
              base.NewProgressOpen(IntVoters);

              StrCountFormatted = ExtCore_Int32.GetFormatted(context, IntVoters);
              base.NewProgressMessage(StrCountFormatted + " Records to Import");

              (result, streamreader) = ExtDesk_StreamReader.GetInstanceForImport(context, this, fileinfo);
              // The file is opened again for the main pass because the earlier readers were
              // closed.
              if (result != DialogResult.OK)
                return;

              IntCountCreateVoter = 0;
              IntCountUpdateVoter = 0;
              IntCountContributionAdd = 0;

              // This is the same batch header of DECLAREs as in the database import, set before
              // any row is processed.
              StrSQL =                  "DECLARE @SAVEIDENTITYKEY int\n";
              sqlvoter.sqldatabase.BatchHeader =    StrSQL;
              sqlvoter.sqldatabase.BatchHeader +=      VoterImportAddress.sqlvoteraddress.DeclareSQLVariables_Batch();
              sqlvoter.sqldatabase.BatchHeader +=      VoterImportAddress.sqladdress.DeclareSQLVariables_Batch();

              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + VoterImportAddress.Addr1IDVarName + " int\n";


              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoteraddress.AddressId.SqlVarName + " int\n";
              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainHomeId.SqlVarName + " int\n";
              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainWorkId.SqlVarName + " int\n";
              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMailingId.SqlVarName + " int\n";
              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressDefaultDisplayId.SqlVarName + " int\n";
              sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressRegistrationId.SqlVarName + " int\n";

              if (VoterImportAddress.FlgSecondAddress)
                 sqlvoter.sqldatabase.BatchHeader += "DECLARE " + VoterImportAddress.Addr2IDVarName + " int\n";


              try
               {
                // Progress here is time-based. count holds lines read since the last update; once
                // more than a second passes, the bar steps by that many and count resets. For
                // example, 420 lines read in the last second give NewProgressStep(420).
                DateTime            main_LastTick       = DateTime.Now;
                Int32               count               = 0;
                // The header is skipped. A null here means an empty file, which raises an
                // exception, and the finally blocks close the reader and connection.
                StrLine = streamreader.ReadLine();

                if (StrLine == null)
                    throw new ExtCore_Exception(ExtCore_Debug.GetSourceLoc() );

                while (true)
                 {
                  StrErrorMessage = "";


                  StrLine = streamreader.ReadLine();

                  if  (StrLine == null)
                    break;

                  // Each raw line is echoed to the console before parsing.
                  ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - line = " + StrLine);

                  count++;


                  if ((DateTime.Now - main_LastTick).TotalMilliseconds > 1000)
                   {
                       main_LastTick = DateTime.Now;

                      StrCountFormatted = ExtCore_Int32.GetFormatted(context, IntVoters);
       	              base.NewProgressMessage(StrCountFormatted + " Contribution records to Import, Processed:" + ExtCore_Int32.GetFormatted(context, IntOk));

       	              base.NewProgressStep(count);
       	              count = 0;
                   };

                  if (NewProgressCancel)
                   {
                    result = ExtDesk_MessageBox.VerifyIntent(this, "You have requested cancellation of this import.  Please confirm your intent to cancel this import by pressing OK below.  Otherwise, please press Cancel to continue with the import.");

                    if (result == DialogResult.OK)
                      break;
                    NewProgressCancel = false;
                   };


                  // IntOk counts every data line reached, including lines later logged as errors,
                  // and feeds the progress message.
                  IntOk++;

                  // A line that fails to parse is logged with its error and skipped. The loop goes
                  // on to the next line.
                  StrErrorMessage = Import_Delimited_FindDESC(StrLine);

                  if (StrErrorMessage != "")
                     CreateImportError(sqlvoterimport, logbuilder, StrLine, StrErrorMessage);
                  else
                   {

                    // For a parsed line, the log text is rebuilt from the parsed field values
                    // rather than the raw file text.
                    StrLine = "";

                    for (Int32 IntField = 0;  IntField != sqlvoterimport.FieldList.Count; IntField++)
                     {
                      e =(ExtCore_DescObj)sqlvoterimport.FieldList[IntField];
                      StrLine = StrLine + e.GetExportValue("MM/DD/YYYY HH:MM", true) + ",";
                     };

                    // As in the database import, a Fail result ends the whole import.
                    SqlResult ResultDetail = Import_Detail(  sqlconn,   sqlvoter,   sqlvoterimport, logbuilder, StrLine, null, null);
                    if (ResultDetail == SqlResult.Fail)
                      break;
                   };
                 };
              }
              finally
               {
                // The main-pass reader and progress window are released however the loop ends.
                streamreader.Close();
                base.NewProgressClose();
               };
             }
            finally
             {
              sqlconn.Close();
             };

          // The first figure is the counted data-line total from IntVoters, not the number of
          // lines imported.
          MessageBox.Show(IntOfx.ToString() + " Contributions to import." + "\n\n " +
                                          IntCountCreateVoter.ToString () + " " + context.global.VoterTitlePlural + " Created." + "\n " +
                                          IntCountUpdateVoter.ToString () + " " + context.global.VoterTitlePlural + " Updated." + "\n " +
                                          IntCountContributionAdd.ToString ()  + " Contributions added.");
           // As in the database import, the error log is shown only when StrNotInstalled is
           // non-null.
           if (StrNotInstalled != null)
            {
              MessageBox.Show("Records not imported (created or updated) with error descriptions will now be displayed");

              TrlDesk_Compact_ErrorList form2 = new TrlDesk_Compact_ErrorList(context, this);
              form2.Prepare();
              form2.textpanel.SetText(logbuilder.ToString());
              form2.LaunchAsModalDialog();
              form2.FreeResources();
            };

          // This is reached after a completed or cancelled run. The early returns skip it.
          base.ReturnToParentForm(DialogResult.OK);
         }



        /// <summary>
        /// Counts data lines from the reader's current position. The first line read is dropped as
        /// the header. For example, a header plus three data lines gives 3, and an empty file gives
        /// 0. The reader is left at end of file and not closed, so the caller closes it and must
        /// reopen the file to read again.
        /// </summary>
        public Int32 ActionProcess_CSV_GetFileCount(FileInfo fileinfo, StreamReader streamreader)
        {
            String StrLine;
            Int32 IntCount = 0;

            try
             {
              StrLine = streamreader.ReadLine();

              while (true)
               {
                StrLine = streamreader.ReadLine();

                if  (StrLine == null)
                 break;

                IntCount ++;
               };
             }
            finally
             {
             };

            return  IntCount;
        }


      }//End of Class....
    }//End of NameSpace....
