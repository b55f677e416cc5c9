/*
 * Flags undeliverable email addresses in the database, working from saved bounce messages or from
 * a plain list of addresses. Run, Run_v2 and xxx_Run_DiagnosticCodeTest each ask for a folder and
 * hand every bounce file to a parser that pulls out the first recipient and the action, status and
 * diagnostic-code headers. Run sorts the diagnostic text into keyword classes and records
 * recipient domains. Run_v2 looks the status up in the daemon-code table and may insert or update
 * a bounced-list row. Process_CSV sets bounced flags on matching voter rows in two passes, and
 * four daily CSV writers collect report lines.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// TrlDesk_Util_ProcessBouncedEmail
    /// </summary>
    public class  TrlDesk_Util_ProcessBouncedEmail
    {
        /// <summary>
        /// Static, so one value is shared by every instance of this class.
        /// </summary>
        public static bool IsActive = false;
        /// <summary>
        /// Passed to nearly every ExtCore, ExtDesk and TrlCore call in the class; the constructor
        /// sets it once.
        /// </summary>
        public TrlCore_Context context {get;set;}
        /// <summary>
        /// Only a starting value: Run, Run_v2 and xxx_Run_DiagnosticCodeTest replace it with the
        /// folder the user picks, before any file path is built from it.
        /// </summary>
        private string FilePath = @"C:\CustData\sampleclient\BouncedEmails\";
        //
        // Sql tables
        //
        private TrlCore_SqlTable_EmailBouncedList sqlemailbouncedlist;
        /// <summary>
        /// Created and loaded by Run and Run_v2. Run_v2_Report_DoAction and
        /// xxx_Update_Db_License_AddDaemonCodeIfNeeded read it, so one of those runs must have set
        /// it first.
        /// </summary>
        private TrlCore_SqlTable_EmailDaemonCode sqlemaildaemoncode;
        /// <summary>
        /// Created and loaded by Run, which then calls xxx_Update_Db_License_AddDomainIfNeeded on
        /// it for every processed file.
        /// </summary>
        private TrlCore_SqlTable_EmailDomainInternal sqlemaildomain;
        //
        // Primary Constructor
        //
        public TrlDesk_Util_ProcessBouncedEmail(TrlCore_Context context)
        {
            // The context is kept for later calls; no tables, writers or files are opened here.
            this.context = context;
        }
        //
        // Csv
        //
        private TextWriter _textwriterBlackListed;
        /// <summary>
        /// One appending writer per report type. Each is opened lazily by its getTextWriter_ method
        /// and replaced when the date in its file name changes, so these stay null until the first
        /// line of that report is written.
        /// </summary>
        private TextWriter _textwriterDiagnosticCode;
        private TextWriter _textwriterFailed;
        private TextWriter _textwriterNoAction;
        //
        //
        private string _logfileNameBlockListed;
        /// <summary>
        /// The file name each writer was opened for. Comparing it with a freshly built name is how
        /// a new day is detected. It is null before the first write, so that comparison always
        /// opens a file the first time.
        /// </summary>
        private string _logfileNameDiagnosticCode;
        private string _logfileNameFailed;
        private string _logfileNameNoAction;
        //
        private void CSVWriteLine_BlackListed(string strWork)
        {
            // The writer is fetched before locking because fetching may close yesterday's writer
            // and open today's. The lock on the writer object keeps lines written from two threads
            // from interleaving within one file.
            TextWriter tw = getTextWriter_BlackListed();
            lock (tw)
            {
                tw.WriteLine(strWork);
            }
        }
        //
        private void CSVWriteLine_DiagnosticCode(string strWork)
        {
            // Same pattern as the blacklisted report. Run_v2, Run_v2_Report_DoAction and the
            // diagnostic-code test all write through this method, so they share one daily file.
            TextWriter tw = getTextWriter_DiagnosticCode();
            lock(tw)
            {
                tw.WriteLine(strWork);
            }
        }
        //
        private void CSVWriteLine_Failed(string strWork)
        {
            // Writes one line to the daily Failed report, rolling over to a new file when the date
            // changes.
            TextWriter tw = getTextWriter_Failed();
            lock(tw)
            {
                tw.WriteLine(strWork);
            }
        }
        //
        private void CSVWriteLine_NoAction(string strWork)
        {
            // Writes one line to the daily OtherNoAction report through the same lazy,
            // date-checked writer.
            TextWriter tw = getTextWriter_NoAction();
            lock(tw)
            {
                tw.WriteLine(strWork);
            }
        }
        //
        // get_DNSName
        //
        public bool get_DNSName(string strDomain)
        {
            // Returns true when the name does not resolve. An empty address list, or any exception
            // from Dns.GetHostAddresses (unknown host, empty or invalid name), gives true. One or
            // more addresses gives false.
            bool res = false;
            try
            {
                IPAddress[] IPs = Dns.GetHostAddresses(strDomain);
                if (IPs.Length >= 1) res = false;
                else res = true;
            }
            catch(Exception)
            {
                res = true;
            }
            return res;
        }
        //
        // get_DomainFromEmail
        //
        public string get_DomainFromEmail(string strRecipient )
        {
            string[] ar;
            string work = "";
            
            // Only text containing exactly one @ yields a domain: 'x@y' gives 'y', while 'x', an
            // empty string and 'a@b@c' (three parts) all give an empty string. The result is
            // neither trimmed nor lowercased here.
            ar = strRecipient.Split('@');
            if (ar.Length == 2) work = ar[1];
            else work = "";
            return work;
        }
        //
        // get_EmailAddressFromline
        //
        public string get_EmailAddressFromline(string strLine)
        {
            // Callers pass lines already lowercased, so these lowercase tags match. Example:
            // 'final-recipient: rfc822; <x@y>' loses its tag, is trimmed to 'rfc822; <x@y>', loses
            // the rfc822; prefix, is trimmed to '<x@y>' and ends as 'x@y' once the angle brackets
            // are removed.
            strLine = strLine.Replace("final-recipient:","");
            strLine = strLine.Replace("original-recipient:","");
            strLine = strLine.Trim();
            // The address-type prefix is stripped only when it starts the trimmed text, though
            // Replace then removes every occurrence of it in the line.
            if (strLine.StartsWith("rfc822;")) strLine = strLine.Replace("rfc822;","");
            if (strLine.StartsWith("local;")) strLine = strLine.Replace("local;","");
            strLine = strLine.Trim();
            // Removes every angle bracket, not only a surrounding pair.
            strLine = strLine.Replace("<","");
            strLine = strLine.Replace(">","");
            strLine.Trim();
            return strLine;
        }
        //
        // get_MxRecords
        //
        public bool get_MxRecords(string strDomain)
        {
            // Same convention as get_DNSName: true when ExtDesk_DnsMx returns no MX records or
            // throws, false when at least one record comes back.
            bool res = false;
            try
            {
                ExtCore_ArrayList alist = ExtDesk_DnsMx.GetMxRecords(context,strDomain);
                if (alist.Count >= 1) res = false;
                else res = true;
            }
            catch(Exception)
            {
                res = true;
            }
            return res;
        }
        //
        // getCSVFileName_BlackListed
        //
        private string getCSVFileName_BlackListed()
        {
            // The name is the current date as a four-digit year, month and day joined by dashes,
            // followed by the report suffix. DateTime.Now is read on every call, so the name
            // changes at midnight and the writer rolls over.
            return string.Format(@"{0:yyyy-MM-dd}-BlackListed.csv", DateTime.Now);
        }
        //
        // getCSVFileName_DiagnosticCode
        //
        private string getCSVFileName_DiagnosticCode()
        {
            // Daily name for the diagnostic-code report that Run_v2 and the test method fill.
            return string.Format(@"{0:yyyy-MM-dd}-DiagnosticCodes.csv", DateTime.Now);
        }
        //
        // getCSVFileName_Failed
        //
        private string getCSVFileName_Failed()
        {
            // Daily name for the failed report, built the same way.
            return string.Format (@"{0:yyyy-MM-dd}-Failed.csv", DateTime.Now);
        }
        //
        // getCSVFileName_NoAction
        //
        private string getCSVFileName_NoAction()
        {
            // Daily name for the report of bounces that led to no action.
            return string.Format (@"{0:yyyy-MM-dd}-OtherNoAction.csv", DateTime.Now);
        }
        //
        // getTextWriter_BlackListed
        //
        private TextWriter getTextWriter_BlackListed()
        {
            string strFileName;
            strFileName = getCSVFileName_BlackListed();
            // On the first call, or when the day has changed, the previous writer is closed and a
            // new one opened. Otherwise the open writer is reused for every line of the day.
            if (strFileName != _logfileNameBlockListed)
            {
                if (_textwriterBlackListed != null)
                    _textwriterBlackListed.Close();
                // The true argument opens in append mode, so a second run on the same day adds to
                // the existing file instead of overwriting it. The fixed temp folder must already
                // exist, or the StreamWriter constructor throws.
                _textwriterBlackListed = new StreamWriter(@"c:\temp\"+strFileName, true);
                _logfileNameBlockListed = strFileName;
            }
            return _textwriterBlackListed;
        }
        //
        // getTextWriter_DiagnosticCode
        //
        private TextWriter getTextWriter_DiagnosticCode()
        {
            string strFileName;
            strFileName = getCSVFileName_DiagnosticCode();
            // Rollover for the diagnostic-code writer. Run_v2 and the test close this writer when
            // they finish, but the stored name is left as it was.
            if (strFileName != _logfileNameDiagnosticCode)
            {
                if (_textwriterDiagnosticCode != null)
                    _textwriterDiagnosticCode.Close();
                _textwriterDiagnosticCode = new StreamWriter(@"c:\temp\"+strFileName, true);
                _logfileNameDiagnosticCode = strFileName;
            }

            return _textwriterDiagnosticCode;
        }
        //
        // getTextWriter_Failed
        //
        private TextWriter getTextWriter_Failed()
        {
            string strFileName;
            strFileName = getCSVFileName_Failed();
            // Rollover for the failed-report writer, following the same compare, close and reopen
            // steps.
            if (strFileName != _logfileNameFailed)
            {
                if (_textwriterFailed != null)
                    _textwriterFailed.Close();
                _textwriterFailed = new StreamWriter(@"c:\temp\"+strFileName, true);
                _logfileNameFailed = strFileName;
            }
            return _textwriterFailed;
        }
        //
        // getTextWriter_NoAction
        //
        private TextWriter getTextWriter_NoAction()
        {
            string strFileName;
            strFileName = getCSVFileName_NoAction();
            // Rollover for the no-action writer, following the same compare, close and reopen
            // steps.
            if (strFileName != _logfileNameNoAction)
            {
                if (_textwriterNoAction != null)
                    _textwriterNoAction.Close();
                _textwriterNoAction = new StreamWriter(@"c:\temp\"+strFileName, true);
                _logfileNameNoAction = strFileName;
            }
            return _textwriterNoAction;
        }
        //
        //
        public  void Process_CSV()
        {

            // Marks voters whose address appears in a user-chosen text file holding one address
            // per line. A first pass matches lines against EmailAddress and a second against
            // AltEmailAddress, each inside its own audit transaction. sqlconn starts null and is
            // passed by ref through each transaction.
            ExtCore_SqlConn sqlconn = null ;    // Sql connection

            string Strmail;
            int intRecCount = 0;
            int intPrimaryRecordUpdateCount = 0;
            int intAlternateRecordUpdateCount = 0;

            // Only these columns are loaded. ContactId is the key that SqlUpdate uses; the two
            // bounced flags, the update date and the update user are what the two update methods
            // write.
            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.SelectColumn(sqlvoter.ContactId);
            sqlvoter.SelectColumn(sqlvoter.AltEmailAddress);
            sqlvoter.SelectColumn(sqlvoter.EmailAddress);
            sqlvoter.SelectColumn(sqlvoter.AltEmailBounced);
            sqlvoter.SelectColumn(sqlvoter.EmailBounced);
            sqlvoter.SelectColumn(sqlvoter.UpdateDate);
            sqlvoter.SelectColumn(sqlvoter.UpdateContactId);
            sqlvoter.CreateDataTable();
            //
            string strWhere;
            string strWhereWork = "";
            // The two GetSql fragments for the primary and alternate address columns are joined
            // with OR. Both bounced flags must then be false, so a voter whose primary address is
            // already flagged is not loaded and its alternate cannot be flagged by this run
            // either.
            strWhere = ExtCore_SqlParse.GetSql(context, sqlvoter.EmailAddress.SqlColName, "/n");
            strWhereWork = ExtCore_SqlTable.StringFromOr(context, strWhereWork, strWhere);
            strWhere = ExtCore_SqlParse.GetSql(context, sqlvoter.AltEmailAddress.SqlColName, "/n");
            strWhereWork = ExtCore_SqlTable.StringFromOr(context, strWhereWork,  strWhere);
            sqlvoter.strWhere = strWhereWork;
            sqlvoter.WhereAnd(sqlvoter.EmailBounced,"=",false);
            sqlvoter.WhereAnd(sqlvoter.AltEmailBounced,"=",false);
            sqlvoter.ShowProgressBarDuringLoad = true;
            // The voter load runs before the file dialog, so cancelling the dialog still costs the
            // full query.
            sqlvoter.SqlLoad(sqlconn);

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Comma Delimited (*.csv)|*.csv|Text Files (*.txt)|*.txt|Tab Delimited (*.tab)|*.tab|All files (*.*)|*.*";
            fd.FilterIndex = 0 ;
            fd.RestoreDirectory = true;
            // Any result other than OK ends the method with no database changes.
            if(fd.ShowDialog() != DialogResult.OK) return;
            StreamReader sr;
            FileInfo fi = new FileInfo(fd.FileName);
            int rc = 0;
            // line count loop
            sr = fi.OpenText();
            // This pass only counts lines so the progress bar knows its total. The file is opened
            // again for each update pass, which makes three reads in all.
            while ((Strmail = sr.ReadLine()) != null)
            {
                rc++;
            }
            sr.Close();
            ExtDesk_Compact_Progress _progress = new ExtDesk_Compact_Progress(context, null, rc);
            _progress.Launch();         // launch the progress bar.
            // Primary
            sr = fi.OpenText();
            if (sr == null)
            {
                MessageBox.Show("Unable to open file \"" + fi.Name + "\"");
            }
            else
            {
                intRecCount = 0 ;
                // Every primary-pass update below joins this transaction, which is committed only
                // after the whole file has been read.
                sqlvoter.BeginAuditTran(20, ref sqlconn, sqlvoter.TableId, sqlvoter.descintegerIdentity.Data, "Update bounced flags");
                // create index
                string strOrder;
                strOrder = sqlvoter.EmailAddress.SqlColName;
                // FindRows searches the view's sort column, so this sort is what makes the primary
                // pass match EmailAddress. Each whole line is used as the key, so a line with
                // extra spaces or additional columns matches nothing.
                sqlvoter.dataview = new DataView(sqlvoter.dtable, "", strOrder , DataViewRowState.CurrentRows);
                while (true)
                {
                    // do not update if cancel
                    if  (_progress.Cancel == true ) break;
                    Strmail = sr.ReadLine();
                    if (Strmail == null) break;
                    // Each line adds the number of rows it flagged. Example: an address held by
                    // two voters adds 2, and an address held by none adds 0.
                    intPrimaryRecordUpdateCount = intPrimaryRecordUpdateCount + xxx_Update_Db_Voter_Primary(sqlvoter, Strmail, sqlconn);
                    intRecCount++;
                    // The formatted text shows lines read out of the counted total, plus the
                    // running number of primary rows updated.
                    _progress.Step(ExtCore_Int32.GetFormatted(context, intRecCount) + " of " + ExtCore_Int32.GetFormatted(context, rc) + " bounced emails processed. Records Updated  (Primary:"+intPrimaryRecordUpdateCount.ToString()+")");
                }
                sr.Close();
                // Commits the primary pass before the view is re-sorted for the alternate pass.
                sqlvoter.CommitAuditTran(ref sqlconn);           // finish
                _progress.Close();
                // Alternate
                _progress = new ExtDesk_Compact_Progress(context, null, rc);
                _progress.Launch();         // launch the progress bar.
                sr = fi.OpenText();
                if (sr == null)
                {
                    MessageBox.Show("Unable to open file \"" + fi.Name + "\"");
                }
                else
                {
                    intRecCount = 0 ;
                    // The alternate pass runs in a second, separate transaction, so primary flags
                    // are already committed even if this pass fails.
                    sqlvoter.BeginAuditTran(20, ref sqlconn, sqlvoter.TableId, sqlvoter.descintegerIdentity.Data, "Update bounced flags");
                    // create index
                    strOrder = sqlvoter.AltEmailAddress.SqlColName;
                    // The same loaded rows are re-sorted on AltEmailAddress, which redirects
                    // FindRows in xxx_Update_Db_Voter_Alternate to the alternate column.
                    sqlvoter.dataview = new DataView(sqlvoter.dtable, "", strOrder , DataViewRowState.CurrentRows);
                    while (true)
                    {
                        // do not update if cancel
                        if  (_progress.Cancel == true ) break;
                        Strmail = sr.ReadLine();
                        if (Strmail == null) break;
                        intAlternateRecordUpdateCount = intAlternateRecordUpdateCount + xxx_Update_Db_Voter_Alternate(sqlvoter, Strmail, sqlconn);
                        intRecCount++;
                        _progress.Step();  // Main Progress
                        _progress.Step(ExtCore_Int32.GetFormatted(context, intRecCount) + " of " + ExtCore_Int32.GetFormatted(context, rc) + " bounced emails processed. Records Updated  (Alternate: "+intAlternateRecordUpdateCount.ToString()+")");
                    }
                    sr.Close();
                    sqlvoter.CommitAuditTran(ref sqlconn);           // finish
                    _progress.Close();
                    // Reports both pass totals. A voter matched in both passes is counted once in
                    // each.
                    MessageBox.Show("Processing complete, (Pri:"+intPrimaryRecordUpdateCount.ToString()+") (Alt: "+intAlternateRecordUpdateCount.ToString()+") email records updated.");
                }
            }
        }
        //
        //
        public  void Run()
        {
            // Works through a folder of saved bounce messages. It picks one file type, loads the
            // domain and daemon-code tables, parses each file to collect blacklisted domains and
            // register the recipient's domain, and moves the files to the processed folder.
            // Finally it deletes leftover .eml, .bdr and .bdp files.
            bool FlgCreateCSVFiles = false ;
            bool flgRes = false;
            int intCountFileCount = 0;
            int intCount = 0;
            //
            DateTime timeNow =DateTime.Now;
            //
            ExtCore_SqlConn sqlconn = null ;    // Sql connection
            // Filled by xxx_Run_BuildReport, through AddIfNeeded, with the domains of recipients
            // whose diagnostic text matched a blacklist keyword.
            ExtCore_ArrayList BlackListByDomain;
            ExtCore_ArrayList DnsServerLookupList;

            BlackListByDomain = new ExtCore_ArrayList(context);
            DnsServerLookupList = new ExtCore_ArrayList(context);

            sqlemailbouncedlist = new TrlCore_SqlTable_EmailBouncedList(context);
            sqlemaildomain = new TrlCore_SqlTable_EmailDomainInternal(context);
            //
            // Ask User
            //
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = false;
            // Only the starting folder shown in the dialog; the user may pick any existing folder.
            fbd.SelectedPath = @"c:\Inetpub\mailroot\badmail\";
            fbd.Description = "Select Folder that contains saved bounced email messages\nto process";
            // Only Cancel stops here; any other dialog result continues with the selected path.
            if (fbd.ShowDialog() == DialogResult.Cancel)
            {
                MessageBox.Show("Canceled processing bounced emails.");
                return ;
            }
            // Every file name below is rebuilt from this folder path plus the file's own name.
            FilePath = fbd.SelectedPath;
            //
            //
            DirectoryInfo dirinfo =new DirectoryInfo (FilePath);
            //
            FileInfo[] fiarrayinfo = null;
            // .bad files are used if there are any. Only when none exist does it try .msg, and
            // then .eml, so one run processes a single extension. Example: 3 .bad and 5 .msg files
            // give a count of 3, and only the .bad files are processed.
            fiarrayinfo = dirinfo.GetFiles("*.bad");
            foreach (FileInfo fi in fiarrayinfo)
            {
                intCountFileCount++;
            }
            //
            if (intCountFileCount == 0)
            {
                fiarrayinfo = dirinfo.GetFiles("*.msg");
                foreach (FileInfo fi in fiarrayinfo)
                {
                    intCountFileCount++;
                }
            }
			//
            if (intCountFileCount == 0)
            {
                fiarrayinfo = dirinfo.GetFiles("*.eml");
                foreach (FileInfo fi in fiarrayinfo)
                {
                    intCountFileCount++;
                }
            }
            //
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.BounceCount);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.DateCreated);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.DateLastBounced);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.DateReset);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.EmailAddress);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.EmailBounceId);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.DiagnosticCodeOrMessage);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.MessageBody);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.Reset);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.HurricaneFailureCode);
            // Creates the empty data table that the selected bounced-list columns belong to.
            sqlemailbouncedlist.CreateDataTable();
            //
            sqlemaildomain = new TrlCore_SqlTable_EmailDomainInternal(context);
            sqlemaildomain.SelectColumn(sqlemaildomain.DateCreated);
            sqlemaildomain.SelectColumn(sqlemaildomain.DomainId);
            sqlemaildomain.SelectColumn(sqlemaildomain.DomainName);
            sqlemaildomain.SelectColumn(sqlemaildomain.PostMasterUrl);
            sqlemaildomain.CreateDataTable();
            // The domain table is loaded with no filter set in this method, ahead of the per-file
            // calls that add domains to it.
            sqlemaildomain.SqlLoad(sqlconn);
            //
            //
            sqlemaildaemoncode = new TrlCore_SqlTable_EmailDaemonCode(context);
            // The domain join makes DomainName available next to each daemon code, so codes can be
            // tied to a domain.
            sqlemaildaemoncode.Join_Domain();
            sqlemaildaemoncode.SelectColumn(sqlemaildaemoncode.ActionToDoId);
            sqlemaildaemoncode.SelectColumn(sqlemaildaemoncode.DaemonCodes);
            sqlemaildaemoncode.SelectColumn(sqlemaildaemoncode.DomainId);
            sqlemaildaemoncode.SelectColumn(sqlemaildaemoncode.sqlemaildomain.DomainName);
            sqlemaildaemoncode.CreateDataTable();
            sqlemaildaemoncode.SqlLoad(sqlconn);
            //
			// Process all report files
            //
            ExtDesk_Compact_Progress _progress = new ExtDesk_Compact_Progress(context, null, intCountFileCount) ;
            _progress.Launch();
            try
            {
                foreach(FileInfo fi in fiarrayinfo)
                {
                    intCount++;
                    _progress.Text = "Processing " +intCount.ToString()+" of "+intCountFileCount.ToString()+", Please wait...";
                    // The cancel check comes after the caption update but before the file is
                    // parsed, so the file being shown when Cancel is seen is left untouched.
                    if (_progress.Cancel == true) break;
                    //
                    string FileName = FilePath+"\\"+fi.Name;
                    FileInfo f = new FileInfo(FileName);
                    // FlgRes in xxx_Run_BuildReport is never set to true, so flgRes is always
                    // false here. Every file that still exists therefore takes the move branch
                    // below.
                    flgRes = xxx_Run_BuildReport( sqlemailbouncedlist,timeNow,f,FlgCreateCSVFiles,BlackListByDomain,DnsServerLookupList);
					//
                    if (System.IO.File.Exists(FileName) && flgRes == true )
                    {
                        try
                        {
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.GetMessage());
                        }
                    }
                    else
                    {
                        // Rename BAD file
                        if (System.IO.File.Exists(FileName))
                            System.IO.File.Move(FileName,@"C:\inetpub\mailroot\badmailprocessed\"+fi.Name);
                    }
                    // The bar advances once per file, whichever branch ran.
                    _progress.Step();
                }
            }
            finally
            {
                // Runs on normal completion, on Cancel and on an exception, so the progress window
                // never stays open.
                _progress.Close();
            }
            // On cancel the cleanup deletions below are skipped, so unprocessed files stay in the
            // folder.
            if (_progress.Cancel==true)
            {
                MessageBox.Show("Canceled Processing emails.");
                return ;
            }
			//
            // Delete EML files..
			//
            fiarrayinfo = dirinfo.GetFiles("*.eml");
            foreach (FileInfo fi in fiarrayinfo)
            {
								string FileName = FilePath+"\\"+fi.Name;
								if (System.IO.File.Exists(FileName))
								{
									 try
                        {
                            System.IO.File.Delete(FileName);
                        }
                        catch (Exception)
                        {
                        }
								}
            }
            // Delete BDR files..
			//
            fiarrayinfo = dirinfo.GetFiles("*.bdr");
            // Same file-by-file delete, with ignored failures, for .bdr files in the chosen
            // folder.
            foreach (FileInfo fi in fiarrayinfo)
            {
								string FileName = FilePath+"\\"+fi.Name;
								if (System.IO.File.Exists(FileName))
								{
									 try
                        {
                            System.IO.File.Delete(FileName);
                        }
                        catch (Exception)
                        {
                        }
								}
            }
            // Delete bdp files..
			//
            fiarrayinfo = dirinfo.GetFiles("*.bdp");
            // Same file-by-file delete, with ignored failures, for .bdp files in the chosen
            // folder.
            foreach (FileInfo fi in fiarrayinfo)
            {
								string FileName = FilePath+"\\"+fi.Name;
								if (System.IO.File.Exists(FileName))
								{
									 try
                        {
                            System.IO.File.Delete(FileName);
                        }
                        catch (Exception)
                        {
                        }
								}
            }
            // Shown after the deletions, whether or not any files were found.
            MessageBox.Show("Done building updating the primary list.");
        }
        //
        //
        public void Run_v2()
        {

            // Builds the daemon-code report from .msg files only. Each file's status is looked up
            // in the daemon-code table, the matched action can update the bounced-list table, and
            // every file adds one line to the daily diagnostic-code CSV.
            MessageBox.Show("New DaemonCode tester ... v2");
            int intCountFileCount =0;
            int intCount = 0;
            DirectoryInfo dirinfo ;
            FileInfo[] fiarrayinfo = null;
            // Stays null here and is handed to every file's database update, where each update
            // opens its own audit transaction.
            ExtCore_SqlConn sqlconn = null ;
            //
            string strSelect;
            DataView dataview;
            //
            DateTime timeNow =DateTime.Now;
            //
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = false;
            fbd.SelectedPath = @"c:\Inetpub\mailroot\badmail\";
            fbd.Description = "Select Folder that contains saved bounced email messages\nto process";
            if (fbd.ShowDialog() == DialogResult.Cancel)
            {
                MessageBox.Show("Canceled processing bounced emails.");
                return ;
            }
            FilePath = fbd.SelectedPath;
            //
            dirinfo =new DirectoryInfo (FilePath);
            //
            fiarrayinfo = dirinfo.GetFiles("*.msg");
            foreach (FileInfo fi in fiarrayinfo)
            {
                intCountFileCount++;
            }
			//
            // Read Blacklist tables
            sqlemailbouncedlist = new TrlCore_SqlTable_EmailBouncedList(context);
            // Only the table shape is set up here; Read_ByEmail later fills it one recipient at a
            // time.
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.BounceCount);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.DateCreated);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.DateLastBounced);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.DateReset);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.EmailAddress);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.EmailBounceId);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.DiagnosticCodeOrMessage);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.MessageBody);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.Reset);
            sqlemailbouncedlist.SelectColumn(sqlemailbouncedlist.HurricaneFailureCode);
            sqlemailbouncedlist.CreateDataTable();
            //
            //
            // Read DaemonCode table
            sqlemaildaemoncode = new TrlCore_SqlTable_EmailDaemonCode(context);
            sqlemaildaemoncode.Join_Domain();
            // DaemonCodeId is selected here in addition to the columns Run loads.
            sqlemaildaemoncode.SelectColumn(sqlemaildaemoncode.DaemonCodeId);
            sqlemaildaemoncode.SelectColumn(sqlemaildaemoncode.ActionToDoId);
            sqlemaildaemoncode.SelectColumn(sqlemaildaemoncode.DaemonCodes);
            sqlemaildaemoncode.SelectColumn(sqlemaildaemoncode.DomainId);
            sqlemaildaemoncode.SelectColumn(sqlemaildaemoncode.sqlemaildomain.DomainName);
            sqlemaildaemoncode.SqlLoad(sqlconn);
            //
            strSelect = sqlemaildaemoncode.DaemonCodes.SqlColName+","+sqlemaildaemoncode.sqlemaildomain.DomainName.SqlColName;
            dataview = sqlemaildaemoncode.CreateDataView("",strSelect);
            // Run_v2_Report_DoAction gets a row index from the view passed down to it and reads
            // that row through the table's own view with GetDataThruView, so both must be this
            // same view.
            sqlemaildaemoncode.dataview = dataview;
            //
            //
            MessageBox.Show("DaemonCode(s) count:" + sqlemaildaemoncode.dtable.Rows.Count.ToString() );
            //
            CSVWriteLine_DiagnosticCode("ActionToDo,FinalRecipient,Domain,Action,Status,DiagnosticCode");
            ExtDesk_Compact_Progress _progress = new ExtDesk_Compact_Progress(context, null, intCountFileCount) ;
            _progress.Launch();
            try
            {
                foreach(FileInfo fi in fiarrayinfo)
                {
                    intCount++;
                    _progress.Text = "Processing " +intCount.ToString()+" of "+intCountFileCount.ToString()+", Please wait...";
                    if (_progress.Cancel == true) break;
                    //
                    string FileName = FilePath+"\\"+fi.Name;
                    FileInfo f = new FileInfo(FileName);
                    // Files are not moved or deleted by this method, so running it twice reports
                    // and updates the same files again.
                    Run_v2_Report(sqlconn,timeNow,dataview,f);
                    _progress.Step();
                }
                // Inside the try, so it runs after a normal finish and also after the Cancel
                // break.
                _textwriterDiagnosticCode.Close();
            }
            finally
            {
                _progress.Close();
            }
            if (_progress.Cancel==true)
            {
                MessageBox.Show("Canceled Processing emails.");
                return ;
            }

            // Shown when the loop finished without Cancel being pressed.
            MessageBox.Show("Done building updating the primary list.");
        }
        /// <summary>
        /// Reads one bounce file, collects the first recipient and its domain plus the last action,
        /// status and diagnostic-code headers, then hands them with the captured message body to
        /// Run_v2_Report_DoAction. It is called even when no headers were found, in which case
        /// every value is an empty string.
        /// </summary>
        public void Run_v2_Report(ExtCore_SqlConn sqlconn,
            DateTime datetimeNow, DataView dataview, FileInfo fileinfo)
        {
            StringBuilder sb;
            string strDomain = "";
            string strDiagnosticCode = "";
            //
            string strFinalRecipient = "";
            string strAction = "" ;
            string strStatus = "";
            string strLine = "";
            string strCSV = "";
            // Set by the first recipient header found. Later final- or original-recipient lines
            // are ignored, so a report covering several recipients is filed under the first one
            // only.
            bool flgUnique=false;

            using (StreamReader sr = fileinfo.OpenText())
            {
                if (sr == null)
                {
                    ExtCore_Console.WriteLine(context, "Unable to open file \"" + fileinfo.Name + "\"");
                    return ;
                }
                // Keeps the original-case text for the bounced-list MessageBody. Appending stops
                // once 10000 characters are reached, but the line that crosses the limit is still
                // added whole: 9990 characters plus a 40-character line and its newline gives
                // about 10032.
                sb = new StringBuilder(10000) ;     // save message body
                while (true)
                {
                    strLine = sr.ReadLine();
                    if (strLine == null) break;
                    if (sb.Length < 10000 ) sb.AppendLine(strLine);
                    //
                    //
                    strLine = strLine.Trim();
                    // Lowercasing makes header names match whatever their case. It also means the
                    // recipient, domain and status passed on are lowercase, and the daemon-code
                    // lookup and its default key are compared in that form.
                    strLine = strLine.ToLower();
                    if (strLine.StartsWith("final-recipient:") == true && flgUnique == false)
                    {
                        strFinalRecipient = get_EmailAddressFromline(strLine);
					    strFinalRecipient = strFinalRecipient.Trim();
                        strDomain = get_DomainFromEmail(strFinalRecipient);
					    strDomain = strDomain.Trim();
                        flgUnique = true;
                    }
                    if (strLine.StartsWith("original-recipient:") == true && flgUnique == false)
                    {
                        strFinalRecipient = get_EmailAddressFromline(strLine);
					    strFinalRecipient = strFinalRecipient.Trim();
                        strDomain = get_DomainFromEmail(strFinalRecipient);
					    strDomain = strDomain.Trim();
                        flgUnique = true;
                    }
                    // Each matching line overwrites the previous value, so for repeated action,
                    // status or diagnostic headers the last one in the file wins.
                    if (strLine.StartsWith("action:"))
                    {
                        strAction = strLine.Replace("action:","");
					    strAction = strAction.Trim();
                    }
                    else if (strLine.StartsWith("status:"))
                    {
                        strStatus = strLine.Replace("status:","");
					    strStatus = strStatus.Trim();
                    }
                    else if (strLine.StartsWith("diagnostic-code:"))
                    {
                        strDiagnosticCode = strLine.Replace("diagnostic-code:","");
                        // The text is passed through ExtCore_String.Substring with start 0 and
                        // length 255 before any further handling.
                        strDiagnosticCode = ExtCore_String.Substring(context, strDiagnosticCode, 0, 255);
                        // Commas become dashes so the diagnostic text cannot add columns to the
                        // six-column CSV line written later.
                        strCSV = strDiagnosticCode.Replace(",","-");
					    strCSV = strCSV.Trim();
                     }
                }
            }
            // The lowercased fields go on to the lookup, while the StringBuilder still holds the
            // message text in its original case.
            Run_v2_Report_DoAction(sqlconn,datetimeNow,sb,dataview,strFinalRecipient,strDomain,
                strAction,strStatus,strCSV);
            return ;
        }
        //
        // Run_v2_Report_DoAction
        //
        public void Run_v2_Report_DoAction(ExtCore_SqlConn sqlconn,
            DateTime datetimeNow, StringBuilder stringbuilder, DataView dataview,
            string StrFinalRecipient, string strDomain,
            string StrAction, string StrStatus, string StrDiagnosticCode)

        {
            // Finds the daemon-code row for the bounce status and recipient domain, falling back
            // to the row keyed with the domain 'default'. The matched row's ActionToDoId decides
            // what happens next and stays -1 when neither search matches.
            string [] strFind = new string[2];
            int intAction = -1 ;
            StringBuilder sb;
            int intFindRow = -1;

            //
            strFind[0] = StrStatus;
            strFind[1] = strDomain;

            // first search with Status and Domain
            intFindRow = dataview.Find (strFind);
            if (intFindRow == -1)
            {
                // next search with Status and Default as Domain.
                strFind[0] = StrStatus;
                strFind[1] = "default" ;
                intFindRow = dataview.Find (strFind);
            }

            // Get Action ID
            if (sqlemaildaemoncode.dataview == null)
                MessageBox.Show(ExtCore_Debug.GetSourceLoc()+" - dataview==null");
            if (intFindRow != -1)
            {
                // Loads the found row's columns into the table's field objects, so ActionToDoId
                // reads that row's value.
                sqlemaildaemoncode.GetDataThruView(intFindRow);
                intAction = sqlemaildaemoncode.ActionToDoId.Data;
            }
            //
            // Action to file
            //
            switch(intAction)
            {
                case 0:
                    sb = new StringBuilder();
                    sb.AppendFormat("{0},{1},{2},{3},{4},{5}",
                        intAction,StrFinalRecipient,strDomain,StrAction,StrStatus,StrDiagnosticCode);
                    CSVWriteLine_DiagnosticCode(sb.ToString());
                    break;
                // The database update runs before the CSV line is written, so an exception there
                // leaves no report line for this file.
                case 1:     // Blacklisted domain
                    Run_v2_Report_DoAction_SQLUpdate(sqlconn,datetimeNow,
                        stringbuilder,intAction,StrFinalRecipient,StrDiagnosticCode);
                    sb = new StringBuilder();
                    sb.AppendFormat("{0},{1},{2},{3},{4},{5}",
                        intAction,StrFinalRecipient,strDomain,StrAction,StrStatus,StrDiagnosticCode);
                    CSVWriteLine_DiagnosticCode(sb.ToString());
                    break;
                case 2:     // Tempfail - etc
                    sb = new StringBuilder();
                    sb.AppendFormat("{0},{1},{2},{3},{4},{5}",
                        intAction,StrFinalRecipient,strDomain,StrAction,StrStatus,StrDiagnosticCode);
                    CSVWriteLine_DiagnosticCode(sb.ToString());
                    break;
                default:
                    sb = new StringBuilder();
                    sb.AppendFormat("{0},{1},{2},{3},{4},{5}",
                        intAction,StrFinalRecipient,strDomain,StrAction,StrStatus,StrDiagnosticCode);
                    CSVWriteLine_DiagnosticCode(sb.ToString());
                    break;
            }
        }
        //
        //
        //

        public void Run_v2_Report_DoAction_SQLUpdate(ExtCore_SqlConn sqlconn,
            DateTime datetimeNow, StringBuilder stringbuilder,
            int intAction, string StrFinalRecipient, string StrDiagnosticCode)
        {
            // Records one bounce of StrFinalRecipient in the bounced-list table. It reads the
            // recipient's row, then updates or inserts inside its own audit transaction. It relies
            // on the table that Run_v2 created in sqlemailbouncedlist.
            int intCount;
            // Resets the table's field values so this read starts from SqlInitialize's state
            // rather than from the previous recipient's values.
            sqlemailbouncedlist.SqlInitialize();
            sqlemailbouncedlist.Conditional = true;
            intCount = sqlemailbouncedlist.Read_ByEmail(sqlconn,StrFinalRecipient);
            sqlemailbouncedlist.Conditional = false;
            // When the read returns 0 and the loaded last-bounced date, formatted as MM/dd/yyyy,
            // equals today's date on the clock, nothing is written. A second bounce for that row
            // on the same calendar day is therefore not counted again.
            if (intCount == 0 && sqlemailbouncedlist.DateLastBounced.Data.ToString ("MM/dd/yyyy")  == DateTime.Now.ToString ("MM/dd/yyyy")   )
            {
            }
            else if (StrFinalRecipient.Length > 255)
            {
                // Addresses longer than 255 characters are only logged to the console and never
                // stored.
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc()+" - ::"+StrFinalRecipient+"::");
            }
            else
            {
                // The transaction is opened only on the write path; the skip and too-long branches
                // above never open one.
                sqlemailbouncedlist.BeginAuditTran(ref sqlconn, 8499, 0, "Process bad email: "+StrFinalRecipient );
                if (intCount==0)
                {
                    // A return of 0 updates the row just loaded, keyed by its EmailBounceId.
                    // Example: a BounceCount of 3 becomes 4, and the last-bounced date becomes the
                    // run's timestamp.
                    sqlemailbouncedlist.BounceCount.Data++;
                    sqlemailbouncedlist.DateLastBounced.Data = datetimeNow;
                    sqlemailbouncedlist.DiagnosticCodeOrMessage.Assign_Truncate(StrDiagnosticCode);
                    sqlemailbouncedlist.HurricaneFailureCode.Data = intAction;
                    sqlemailbouncedlist.SqlUpdate(sqlconn,sqlemailbouncedlist.EmailBounceId.Data);
                }
                else
                {
                    // Any other return inserts a new row with a count of 1. The message body and
                    // diagnostic text are cut to fit by Assign_Truncate.
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc()+" - ::"+StrFinalRecipient+"::");
                    sqlemailbouncedlist.EmailAddress.Assign_Truncate(StrFinalRecipient);
                    sqlemailbouncedlist.BounceCount.Data = 1;
                    sqlemailbouncedlist.DateCreated.Data = datetimeNow;
                    sqlemailbouncedlist.DateLastBounced.Data = datetimeNow;
                    sqlemailbouncedlist.MessageBody.Assign_Truncate(stringbuilder.ToString());
                    sqlemailbouncedlist.DiagnosticCodeOrMessage.Assign_Truncate(StrDiagnosticCode);
                    sqlemailbouncedlist.HurricaneFailureCode.Data = intAction;
                    sqlemailbouncedlist.SqlInsert(sqlconn);
                }
                // Commits this recipient's update or insert on its own, separate from every other
                // file.
                sqlemailbouncedlist.CommitAuditTran(ref sqlconn);
            }
        }
        //
        // xxx_Run_BuildReport
        //
        public bool xxx_Run_BuildReport(TrlCore_SqlTable_EmailBouncedList sqlemailbouncedlist,
            DateTime datetimeNow, FileInfo fileinfo, bool FlgCreateCSVFiles,
            ExtCore_ArrayList BlackListByDomain, ExtCore_ArrayList DnsServerLookupList)
        {
            // Parses one bounce file and sorts its diagnostic-code text into mailbox-found,
            // blacklisted or failed classes. A blacklisted domain is added to BlackListByDomain.
            // Every file ends by registering the recipient's domain in the domain table. The
            // boolean returned is FlgRes, which is false in every path.
            bool FlgRes = false;
            string strDomain="";
            bool flgUnique=false;
            bool FlgFound_Failed=false;
            bool FlgFound_Delay=false;
            bool FlgFound_BlackListed=false;
            bool FlgFound_Diagnostic=false;
            bool FlgFound_MailBoxFound=false;

            string strLine;
            string strDiagnosticCode="";
            string strRecipient = "";

            using (StreamReader sr = fileinfo.OpenText())
            {
                if (sr == null)
                {
                    ExtCore_Console.WriteLine(context, "Unable to open file \"" + fileinfo.Name + "\"");
                    return false;
                }
                // Collects up to about 10000 characters of the raw message text, as in
                // Run_v2_Report.
                StringBuilder sb = new StringBuilder(10000) ;     // save message body
                while (true)
                {
                    strLine = sr.ReadLine();
                    if (strLine == null) break;
                    if (sb.Length < 10000 ) sb.AppendLine(strLine);
                    //
                    //
                    strLine = strLine.Trim();
                    strLine = strLine.ToLower();
                    // Removes the subject: tag so the rest of the line is tested like any other
                    // line.
                    if (strLine.StartsWith("subject:") == true) strLine = strLine.Replace("subject:","");
                    // Only the first final- or original-recipient line sets the recipient and
                    // domain; later recipient lines are ignored.
                    if (strLine.StartsWith("final-recipient:") == true && flgUnique == false)
                    {
                        strRecipient = get_EmailAddressFromline(strLine);
                        strDomain = get_DomainFromEmail(strRecipient);
                        flgUnique = true;
                    }
                    if (strLine.StartsWith("original-recipient:") == true && flgUnique == false)
                    {
                        strRecipient = get_EmailAddressFromline(strLine);
                        strDomain = get_DomainFromEmail(strRecipient);
                        flgUnique = true;
                    }
                    if (strLine.StartsWith("action:"))
                    {
                        strLine = strLine.Replace("action:","");
                        // Only the exact words 'failed' and 'delayed' after the tag set a flag;
                        // any other action value is ignored.
                        if (strLine.Trim() == "failed") FlgFound_Failed = true;
                        else if (strLine.Trim() == "delayed") FlgFound_Delay = true;
                        else
                        {
                        }
                    }
                    else if (strLine.StartsWith("status:")) strLine = strLine.Replace("status:","");
                    else if (strLine.StartsWith("diagnostic-code:"))
                    {
                        // MailBoxFound is tested first. Blacklist keywords are checked only when
                        // no mailbox-found keyword matched. Failed keywords are checked unless
                        // both earlier flags are true.
                        FlgFound_Diagnostic = true;
                        strLine = strLine.Replace("diagnostic-code:","");
                        strLine = strLine.Replace(",","-");
                        strDiagnosticCode = strLine;
                        //
                        // Found Notification that Mailbox was found
                        //
                        FlgFound_MailBoxFound=xxx_Run_Find_KeyWord_MailBoxFound(strLine);
                        if (FlgFound_MailBoxFound == false )
                            FlgFound_BlackListed = xxx_Run_Find_Keyword_BlackListed(strLine);
                        if (FlgFound_BlackListed == true)
                            BlackListByDomain.AddIfNeeded(strDomain);
                        //
                        // Does the Diagnostics indicate that the email has failed and is NOT white listed, etc.
                        //
                        if (FlgFound_MailBoxFound == false || FlgFound_BlackListed == false)
                            FlgFound_Failed = xxx_Run_Find_KeyWord_Failed(strLine);
                        //
                        // If this is still false, we didn't find any keyword
                        //
                        if (FlgFound_MailBoxFound == false && FlgFound_BlackListed == false && FlgFound_Failed == false)
                        {
                            // Clearing the flag marks a diagnostic line that none of the three
                            // keyword lists recognised.
                            FlgFound_Diagnostic = false;
                        }
                    }
                    else
                    {
                    }
                }
            }
            // Add the domain to the Domain table if needed
            xxx_Update_Db_License_AddDomainIfNeeded(strDomain);
            return FlgRes;
        }
        //
        // xxx_Run_DiagnosticCodeTest
        //
        public void xxx_Run_DiagnosticCodeTest()
        {
            //
            //
            MessageBox.Show("DiagnosticCode cvs tester..");
            // A report-only pass over .msg files. It writes one five-column CSV line per file and
            // then moves each file to the processed folder. It makes no database changes.
            int intCountTotal = 0;
            int intCount=0;
            DirectoryInfo dirinfo ;
            FileInfo[] fiarrayinfo = null;
            //
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = false;
            fbd.SelectedPath = @"c:\Inetpub\mailroot\badmail\";
            fbd.Description = "Select Folder that contains saved bounced email messages\nto process";
            if (fbd.ShowDialog() == DialogResult.Cancel)
            {
                MessageBox.Show("Canceled processing bounced emails.");
                return ;
            }
            FilePath = fbd.SelectedPath;
            //
            dirinfo =new DirectoryInfo (FilePath);
            fiarrayinfo = dirinfo.GetFiles("*.msg");
            foreach (FileInfo fi in fiarrayinfo)
            {
                intCountTotal++;
            }
            //
            // Process all report files
            //
            CSVWriteLine_DiagnosticCode("FinalRecipient,Domain,Action,Status,DiagnosticCode");
            ExtDesk_Compact_Progress _progress = new ExtDesk_Compact_Progress(context, null, intCountTotal) ;
            _progress.Launch();
            try
            {
                foreach(FileInfo fi in fiarrayinfo)
                {
                    intCount++;
                    _progress.Text = "Processing " +intCount.ToString()+" of "+intCountTotal.ToString()+", Please wait...";
                    if (_progress.Cancel == true) break;
                    //
                    string FileName = FilePath+"\\"+fi.Name;
                    FileInfo f = new FileInfo(FileName);
                    // The report line is written before the move, so a move that fails still
                    // leaves the file's line in the CSV.
                    xxx_Run_DiagnosticCodeTest_BuildReport(f);
                    //
                    // Move the file
                    //
                    if (System.IO.File.Exists(FileName))
                        System.IO.File.Move(FileName,@"C:\inetpub\mailroot\badmailprocessed\"+fi.Name);

                    _progress.Step();
                }
                // Closes the writer that the header line opened; it runs after a normal finish and
                // after a Cancel break.
                _textwriterDiagnosticCode.Close();
            }
            finally
            {
                _progress.Close();
            }
            if (_progress.Cancel==true)
            {
                MessageBox.Show("Canceled Processing emails.");
                return ;
            }

            MessageBox.Show("Done building updating the primary list.");
        }
        //
        public void xxx_Run_DiagnosticCodeTest_BuildReport(FileInfo fileinfo)
        {
            // Parses one file the same way as Run_v2_Report, but writes the values straight to the
            // CSV with no daemon-code lookup. Action and status keep the space that followed their
            // colon because they are not trimmed after the tag is removed.
            string strDomain = "";
            string strDiagnosticCode = "";
            string strFinalRecipient = "";
            string strRecipient = "";
            string strAction = "" ;
            string strStatus = "";
            string strLine = "";
            string strCSV = "";
            bool flgUnique=false;

            using (StreamReader sr = fileinfo.OpenText())
            {
                if (sr == null)
                {
                    ExtCore_Console.WriteLine(context, "Unable to open file \"" + fileinfo.Name + "\"");
                    return ;
                }
                StringBuilder sb = new StringBuilder(10000) ;     // save message body
                while (true)
                {
                    strLine = sr.ReadLine();
                    if (strLine == null) break;
                    if (sb.Length < 10000 ) sb.AppendLine(strLine);
                    //
                    strLine = strLine.Trim();
                    strLine = strLine.ToLower();
                    if (strLine.StartsWith("final-recipient:") == true && flgUnique == false)
                    {
                        strRecipient = get_EmailAddressFromline(strLine);
                        strDomain = get_DomainFromEmail(strRecipient);
                        flgUnique = true;
                    }
                    if (strLine.StartsWith("original-recipient:") == true && flgUnique == false)
                    {
                        strRecipient = get_EmailAddressFromline(strLine);
                        strDomain = get_DomainFromEmail(strRecipient);
                        flgUnique = true;
                    }
                    if (strLine.StartsWith("action:"))
                        strAction = strLine.Replace("action:","");
                    else if (strLine.StartsWith("status:"))
                        strStatus = strLine.Replace("status:","");
                    else if (strLine.StartsWith("diagnostic-code:"))
                    {
                        strDiagnosticCode = strLine.Replace("diagnostic-code:","");
                        // The diagnostic text is passed through ExtCore_String.Substring with
                        // start 0 and length 255 before its commas are replaced.
                        strDiagnosticCode = ExtCore_String.Substring(context, strDiagnosticCode, 0, 255);
                        strCSV = strDiagnosticCode.Replace(",","-");
                     }
                }
            }
            // strFinalRecipient is reused to hold the finished CSV line of recipient, domain,
            // action, status and cleaned diagnostic text.
            strFinalRecipient = strRecipient + "," + strDomain+","+strAction + "," + strStatus + "," + strCSV;
            CSVWriteLine_DiagnosticCode(strFinalRecipient);
            return  ;
        }
        //
        // xxx_KeyWord_Blacklisted
        //
        public bool xxx_Run_Find_Keyword_BlackListed(string StrDiagnostic)
        {
            // True when any listed phrase appears in the lowercased text; the first match ends the
            // chain. Because of the > 0 tests, a phrase counts only when it starts at index 1 or
            // later. Short entries such as 'relay', 'spam', 'denied' and 'refused' also match
            // every longer phrase that contains them.
            bool res = false;
            StrDiagnostic = StrDiagnostic.ToLower();
            if (StrDiagnostic.IndexOf("black listed")> 0) res = true;
            else if (StrDiagnostic.IndexOf("blacklist")> 0) res = true;
            else if (StrDiagnostic.IndexOf("dt:spm")> 0) res = true;
            else if (StrDiagnostic.IndexOf("administrative prohibition")> 0) res = true;
            else if (StrDiagnostic.IndexOf("administratively rejected")> 0) res = true;
            else if (StrDiagnostic.IndexOf("auto ip access denied")> 0) res = true;
            else if (StrDiagnostic.IndexOf("banned")> 0) res = true;
            else if (StrDiagnostic.IndexOf("blocked")> 0) res = true;
            else if (StrDiagnostic.IndexOf("connection refused due to abuse")> 0) res = true;
            else if (StrDiagnostic.IndexOf("content rejected")> 0) res = true;
            else if (StrDiagnostic.IndexOf("denied")> 0) res = true;
            else if (StrDiagnostic.IndexOf("destination server rejected message contents")> 0) res = true;
            else if (StrDiagnostic.IndexOf("destination server rejected recipients")> 0) res = true;
            else if (StrDiagnostic.IndexOf("forbidden")> 0) res = true;
            else if (StrDiagnostic.IndexOf("max_bad_to for ip exceeded")> 0) res = true;
            else if (StrDiagnostic.IndexOf("message refused")> 0) res = true;
            else if (StrDiagnostic.IndexOf("message rejected")> 0) res = true;
            else if (StrDiagnostic.IndexOf("message rejected because of unacceptable content")> 0) res = true;
            else if (StrDiagnostic.IndexOf("message was rejected")> 0) res = true;
            else if (StrDiagnostic.IndexOf("refused")> 0) res = true;
            else if (StrDiagnostic.IndexOf("rejected by policy")> 0) res = true;
            else if (StrDiagnostic.IndexOf("rejected for policy reasons")> 0) res = true;
            else if (StrDiagnostic.IndexOf("rejected mail from")> 0) res = true;
            else if (StrDiagnostic.IndexOf("relay")> 0) res = true;
            else if (StrDiagnostic.IndexOf("spam")> 0) res = true;
            else if (StrDiagnostic.IndexOf("sender rejected")> 0) res = true;
            else if (StrDiagnostic.IndexOf("verification failed")> 0) res = true;
            else if (StrDiagnostic.IndexOf("you are not allowed to send mail to")> 0) res = true;
            else res = false;
            // False when no phrase matched, including for empty text.
            return res;
        }
        //
        public bool xxx_Run_Find_KeyWord_Failed(string StrDiagnostic)
        {
            // Same matching rules as the blacklist check. Broad entries such as 'unknown',
            // 'unavailable', 'disabled' and 'sorry' make many of the longer phrases below them
            // redundant for the result.
            bool res = false;
            StrDiagnostic = StrDiagnostic.ToLower();
            if (StrDiagnostic.IndexOf("mailbox unavailable") > 0) res = true;
            else if (StrDiagnostic.IndexOf("not found") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("no such user") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("account inactive") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("account discontinued") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("account is unavailable") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("account not available") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("address is not valid at this domain") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("address rejected") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("addressee unknown") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("delivery not authorized") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("disabled") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("does not exist") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("domain is not valid") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("domain not used for mail") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("email account that you tried to reach does not exist") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("inactive user") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("invalid address") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("invalid mailbox") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("invalid recipient") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("invalid user") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("is unknown") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("mailbox disabled") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("mailbox is inactive") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("no such address") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("no such mail drop defined") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("no such recipient") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("no valid recipients") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("not a local user") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("not a valid mailbox") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("not a valid user") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("not known") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("not our customer") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("recipient rejected") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("recipient unknown") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("server doesn't handle mail for that user") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("retired domain") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("sorry") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("this user doesn't have a") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("this account is currently inactive") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("doesn't have a yahoo account") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("doesn't have a yahoo.com account") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("unable to deliver") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("unavailable") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("unknown") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("unknown or illegal alias") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("unknown pressenter") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("unknown user") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("unrouteable address") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("user does not exist") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("user has no mailbox") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("user invalid") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("user unknown") > 0) res = true ;
            else res = false;
            // False when no phrase matched, including for empty text.
            return res;
        }
        public bool xxx_Run_Find_KeyWord_MailBoxFound(string StrDiagnostic)
        {
            // Lists wording treated as a reachable mailbox or a temporary problem. The same > 0
            // rule applies, and the text is lowercased again here, so callers need not lowercase
            // it themselves.
            bool res = false;
            StrDiagnostic = StrDiagnostic.ToLower();
            // 'message cannot be accepted' counts only when 'spam' is absent anywhere in the text,
            // which leaves spam rejections to the blacklist check.
            if (StrDiagnostic.IndexOf("mode: normal") > 0) res = true; 
            else if (StrDiagnostic.IndexOf("bad envelope") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("cannot mail directly to files") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("client was not authenticated") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("command not implemented") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("command rejected") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("delayed") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("due to extended inactivity new mail is not currently being accepted for this mailbox") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("error writing message to safe storage") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("mail server requires authentication") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("mailbox currently suspended") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("mailbox full") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("mailbox is full") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("mailbox size limit exceeded") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("mailbox temporarily disabled") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("message cannot be accepted") > 0 && StrDiagnostic.IndexOf("spam") < 0 ) res = true ;
            else if (StrDiagnostic.IndexOf("not local host") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("please try again later") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("previous (cached) callout verification failure") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("queued for delivery") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("quota") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("recipient unable to accept message") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("rejected by user") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("temporarily") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("temporary") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("the user you are trying to contact is receiving mail at a rate") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("transaction failed") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("try jsample at mailhost dot example") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("user account not activated") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("user inactive") > 0) res = true ;
            else if (StrDiagnostic.IndexOf("we would love to have gotten this email to") > 0) res = true ;
            else res = false;
            // False when no phrase matched, including for empty text.
            return res;
        }
        //
        // xxx_Update_Db_License_AddDaemonCodeIfNeeded
        public void xxx_Update_Db_License_AddDaemonCodeIfNeeded(int intId, string strCode)
        {
            // sqlconn starts null and goes by ref through begin, add and commit, so all three
            // share the transaction's connection. Each call commits on its own. sqlemaildaemoncode
            // must already have been created by Run or Run_v2.
            ExtCore_SqlConn sqlconn = null ;    // Sql connection
            sqlemaildaemoncode.BeginAuditTran(ref sqlconn, 45772, 0, "Create Email DaemonCode Record" );
            sqlemaildaemoncode.AddDaemonCodeIfNeeded(sqlconn, intId,strCode);
            sqlemaildaemoncode.CommitAuditTran(ref sqlconn);
        }
        //
        // xxx_Update_Db_License_AddDomainIfNeeded
        //
        public void xxx_Update_Db_License_AddDomainIfNeeded(string strDomain)
        {
            // Each call opens and commits its own audit transaction, so Run commits one domain per
            // file. sqlemaildomain must already have been created and loaded by Run.
            ExtCore_SqlConn sqlconn = null ;    // Sql connection
            sqlemaildomain.BeginAuditTran(ref sqlconn, 45771, 0, "Create Email Domain Record" );
            sqlemaildomain.AddDomainIfNeeded(sqlconn, strDomain);
            sqlemaildomain.CommitAuditTran(ref sqlconn);
        }
        //
        // xxx_Update_Db_Voter_Alternate
        //
        /// <summary>
        /// Bounce the records matching strmailto
        ///  send back count
        /// </summary>
        /// <param name="Strmailto">strmailto</param>
        /// <returns>count</returns>
        public int xxx_Update_Db_Voter_Alternate(TrlCore_SqlTable_Voter sqlvoter, string Strmailto, ExtCore_SqlConn sqlconn)
        {
            int intCount = 0;
            //
            DataRowView[] drvs;
            // FindRows searches the view's current sort column, so this matches alternate
            // addresses only after Process_CSV has sorted the view on AltEmailAddress. The primary
            // version is identical except for the flag it sets.
            drvs = sqlvoter.dataview.FindRows(Strmailto);
            if (drvs.Length == 0) return 0 ;
            foreach(DataRowView drv in drvs)
            {
                // Loads the row's values into the table's field objects, so the SqlUpdate below
                // writes this row's other columns back unchanged.
                sqlvoter.GetData(drv);
                // process Email
                sqlvoter.AltEmailBounced.Data = true;
                sqlvoter.UpdateDate.Data = System.DateTime.Now;
                // Records the logged-on user, taken from the global context, as the one who made
                // the change.
                sqlvoter.UpdateContactId.Data = context.global.LogonUserIdFromVoterTable;
                // The update is keyed by ContactId and joins whatever transaction the caller
                // opened on sqlconn.
                sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                intCount++;
            }
            return intCount;
        }
        //
        // xxx_Update_Db_Voter_Primary
        //
        /// <summary>
        /// Bounce the records matching strmailto
        ///  send back count
        /// </summary>
        /// <param name="Strmailto">strmailto</param>
        /// <returns>count</returns>
        public int xxx_Update_Db_Voter_Primary(TrlCore_SqlTable_Voter sqlvoter, string Strmailto, ExtCore_SqlConn sqlconn)
        {
            int intCount = 0;
            //
            DataRowView[] drvs;
            // Matches against EmailAddress only while Process_CSV has the view sorted on that
            // column; an empty result returns 0 at once.
            drvs = sqlvoter.dataview.FindRows(Strmailto);
            if (drvs.Length == 0) return 0 ;
            foreach(DataRowView drv in drvs)
            {
                sqlvoter.GetData(drv);
                // process Email
                sqlvoter.EmailBounced.Data = true;
                sqlvoter.UpdateDate.Data = System.DateTime.Now;
                sqlvoter.UpdateContactId.Data = context.global.LogonUserIdFromVoterTable;
                sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                intCount++;
            }
            return intCount;
        }
    }
}
