/*
 * Drives an FEC filing upload and records the report ID that comes back. Launch runs java with
 * FECLoad.jar, passing the filer number, the superseded ID when the report is amended, the filing
 * password when one is set, the receipt file, and the report file path. Each value is wrapped by
 * QuoteArgument, and the method waits until the process exits. The user then types the assigned
 * ID, which ActionProcess requires to be more than the "FEC-" prefix, exactly 11 characters and
 * starting with "FEC-". It saves the ID with status 57773 in an audit transaction.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_UploadFecReport : TrlDesk_Panel_Process
    {
        //================================================================================
        //
        // Local Object Definitions
        //
        //================================================================================
        public ExtDesk_Button ctlLaunch { get; set; }
        public ExtDesk_TextBox ctlFecReportId { get; set; }
        public ExtDesk_RichTextBox ctlNote { get; set; }

        /// <summary>
        /// Read through CardDisclosure on every access, so the update lands on the card's own
        /// record object.
        /// </summary>
        public TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc
        {
            get { return CardDisclosure.SqlDisc; }
        }

        public TrlDesk_Card_Disclosure_FEC CardDisclosure { get; }

        //================================================================================
        //
        // Constructor and Initializer
        //
        //================================================================================
        public TrlDesk_Compact_UploadFecReport(TrlCore_Context context, TrlDesk_Card_Disclosure_FEC cardDisclosure) : base(context, cardDisclosure)
        {
            this.CardDisclosure = cardDisclosure;
            WindowId = 57779;
            WindowPreferenceVersion = 1;             // Forms are reinitialized on window preference version change.
            AutoAccept = true;                       // True: the OK button is programmatically pressed after key events are processed.
        } // end constructor

        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
            // "FEC-" is the prefilled text, so it counts as nothing entered.
            if (ctlFecReportId.Text == "" || ctlFecReportId.Text == "FEC-")
            {
                ExtDesk_MessageBox.DisplayError(this, "Please enter the FEC report ID assigned by the upload process.  If that's not available, press Cancel to close the form.  You'll able to find and enter the FEC report ID after the FEC has posted the report to its website.");
                return DialogResult.Abort;
            }

            // Only length and prefix are checked here before saving.
            if (ctlFecReportId.Text.Length != 11)
            {
                ExtDesk_MessageBox.DisplayError(this, "The FEC report ID must be 11 characters in length.");
                return DialogResult.Abort;
            }

            if (ctlFecReportId.Text.Substring(0, 4) != "FEC-")
            {
                ExtDesk_MessageBox.DisplayError(this, "The FEC report ID must begin with 'FEC-'.");
                return DialogResult.Abort;
            }

            // The connection starts null and is passed by ref, so SqlUpdate and CommitAuditTran
            // use the connection that BeginAuditTran sets.
            ExtCore_SqlConn sqlconn2 = null;
            string strAudit2 = string.Format("FEC Report ID {0} saved : Report ID {1}", ctlFecReportId.Text, SqlDisc.DisclosureReportId.Data);
            SqlDisc.BeginAuditTran(ref sqlconn2, SqlDisc.TableId, SqlDisc.DisclosureReportId.Data, strAudit2);

            SqlDisc.FecReportId.Text = ctlFecReportId.Text;
            SqlDisc.ReportStatusId.Data = 57773;

            SqlDisc.SqlUpdate(sqlconn2, SqlDisc.DisclosureReportId.Data);
            SqlDisc.CommitAuditTran(ref sqlconn2);
            // Called after the commit so the record no longer reports the saved fields as
            // modified.
            SqlDisc.ResetModifiedFlags();

            return DialogResult.OK;
        } // end ActionProcess

        //================================================================================
        //
        // Launch
        //
        //================================================================================
        public void OnClickLaunch(object sender, EventArgs evArgs)
        {
            System.Diagnostics.Process pid = new System.Diagnostics.Process();
            string dosCommand;
            string result = "";

            // Call FECLoad.jar to upload the report to the FEC and retrieve a FEC report ID.

            dosCommand = "-Xmx1024m -jar FECLoad.jar -filerid " + QuoteArgument(context.global.sqlcommitteeLogon.FECNumber.Text.Trim());
            // The superseded ID is passed only when the report is flagged as amended.
            if (SqlDisc.AmendedReport.Data)               dosCommand = dosCommand + " -supersedes " + QuoteArgument(SqlDisc.AmendmentID.Text);
            // The password argument is left out entirely when the stored password is empty.
            if (context.global.sqlcommitteeMaster.ElectronicFilingPassword.Text != "") dosCommand = dosCommand + " -filerpasswd " + QuoteArgument(context.global.sqlcommitteeMaster.ElectronicFilingPassword.Text);
            dosCommand = dosCommand + " -feedback " + QuoteArgument(CardDisclosure.FileNameReceipt);
            dosCommand = dosCommand + " " + QuoteArgument(CardDisclosure.FilePathFec);
            // FECLoad.jar is given as a relative name, so it is resolved against this folder:
            // StartupPath\FEC\<FEC_VersionFolder>\FECLoad\.
            pid.StartInfo.WorkingDirectory = context.global.Application.StartupPath + "\\FEC\\" + context.global.FEC_VersionFolder + "\\FECLoad\\";
            pid.StartInfo.FileName = "java";
            pid.StartInfo.CreateNoWindow = true;
            // .NET requires UseShellExecute to be false for the standard-error redirect below.
            pid.StartInfo.UseShellExecute = false;
            pid.StartInfo.RedirectStandardError = true;
            pid.StartInfo.Arguments = dosCommand;
            pid.Start();

            // Standard error is read line by line into result while the process runs; draining the
            // redirected stream keeps the child from stalling on a full pipe.
            while (!(pid.HasExited))
            {
                result = result + pid.StandardError.ReadLine() + "\r\n";
            }
            pid.WaitForExit();
        } // end OnClickLaunch

        /// <summary>
        /// Builds one argument in the Windows command-line quoting form: backslashes stay literal
        /// unless they precede a quote. A null value becomes "". For example, a\"b gives "a\\\"b":
        /// the single backslash becomes two, plus one more to escape the quote. C:\dir\ gives
        /// "C:\dir\\" so the trailing backslash does not escape the closing quote.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (value == null) value = "";

            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                // Backslashes are only counted here, because how many are written depends on the
                // next character.
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                    sb.Append('\\', backslashes * 2 + 1);
                else
                    sb.Append('\\', backslashes);
                sb.Append(c);
                backslashes = 0;
            }
            // Trailing backslashes sit just before the closing quote, so they are doubled.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        } // end QuoteArgument

        //================================================================================
        //
        // Form Initialization
        //
        //================================================================================
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SupportsResizing = true;
            Text = "Upload FEC Report";

            // Upload Section

            layout.OpenSection();

            layout.OpenColumn();
                ctlNote = layout.CreateRichTextBox(350, 80);
            layout.CloseColumn();

            layout.OpenColumn();
                layout.y += 30;
                // The Launch button runs the upload through OnClickLaunch; the ID box below is
                // filled in afterward.
                ctlLaunch = layout.CreateButton("Launch", OnClickLaunch);
            layout.CloseColumn();

            layout.CloseSection();

            layout.OpenSection();
            ExtDesk_GroupBox gbox = layout.OpenGroup("");
                ctlFecReportId = layout.CreateTextBox("FEC Report ID:", 80, 11);
            layout.CloseGroup();
            // Width 350 matches the note box above it.
            gbox.Width = 350;
            layout.CloseSection();

            // Assign data to the controls.

            ctlNote.Text = "Please press the 'Launch' button to invoke the FEC upload utility.  Upon FEC acceptance of the upload, a message will be displayed providing the FEC report ID assigned to the filing.  Please enter the FEC report ID in the box below.";
            ctlNote.SetFontBold();
            // Prefilled with the prefix; ActionProcess treats "FEC-" alone as nothing entered.
            ctlFecReportId.Text = "FEC-";
        } // end PrepareControls
    } // end class TrlDesk_Compact_UploadFecReport
} // end namespace
