/*
 * Sets or clears the FEC report ID on the disclosure record held by the card passed in. An
 * emptied, edited field clears the ID and writes status 55311. Any other entry must be 10 or 11
 * characters, start with "FEC-", pass IsValidFecReportId and not belong to another disclosure
 * record; it is then saved with status 57773. An ID equal to the stored one returns OK without
 * writing. Each write runs in an audit transaction, followed by ResetModifiedFlags.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_SetFecReportId : TrlDesk_Panel_Process
    {
        //================================================================================
        //
        // Local Object Definitions
        //
        //================================================================================
        public ExtDesk_TextBox ctlFecReportId { get; set; }

        /// <summary>
        /// Read through CardDisclosure on every access, so this panel reads and updates the card's
        /// own record object.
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
        public TrlDesk_Compact_SetFecReportId(TrlCore_Context context, TrlDesk_Card_Disclosure_FEC cardDisclosure) : base(context, cardDisclosure )
        {
            this.CardDisclosure = cardDisclosure;
            WindowId = 57778;
            WindowPreferenceVersion = 1;             // Forms are reinitialized on window preference version change.
            AutoAccept = true;                       // True: the OK button is programmatically pressed after key events are processed.
        } // end constructor

        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
            TrlCore_SqlTable_FEC_Disclosure_Report sqldiscAlt;
            int rc;

            // If the Report ID field has been cleared, clear the FEC report ID of this filing.

            if (ctlFecReportId.Text == "" && ctlFecReportId.Modified)
            {
                // The connection starts null and is passed by ref, so SqlUpdate and
                // CommitAuditTran use the connection that BeginAuditTran sets.
                ExtCore_SqlConn sqlconn = null;
                string strAudit = string.Format("FEC Report ID cleared : Report ID {0}", SqlDisc.DisclosureReportId.Data);
                SqlDisc.BeginAuditTran(ref sqlconn, SqlDisc.TableId, SqlDisc.DisclosureReportId.Data, strAudit);

                SqlDisc.FecReportId.Text = "";
                // The status is written in the same update as the cleared ID.
                SqlDisc.ReportStatusId.Data = 55311;

                SqlDisc.SqlUpdate(sqlconn, SqlDisc.DisclosureReportId.Data);
                SqlDisc.CommitAuditTran(ref sqlconn);
                SqlDisc.ResetModifiedFlags();

                return DialogResult.OK;
            }

            // Accepts lengths from 10 to 11 inclusive: "FEC-123456" (10) and "FEC-1234567" (11)
            // pass, while "FEC-12345" (9) fails.
            if (ctlFecReportId.Text.Length < 10 || ctlFecReportId.Text.Length > 11)
            {
                ExtDesk_MessageBox.DisplayError(this, "The FEC report ID must be either 10 or 11 characters in length.");
                return DialogResult.Abort;
            }

            // The length check above guarantees at least 10 characters, so Substring(0, 4) cannot
            // run past the end.
            if (ctlFecReportId.Text.Substring(0, 4) != "FEC-")
            {
                ExtDesk_MessageBox.DisplayError(this, "The FEC report ID must begin with 'FEC-'.");
                return DialogResult.Abort;
            }

            if (!(TrlCore_SqlTable_FEC_Disclosure_Report.IsValidFecReportId(context, ctlFecReportId.Text)))
            {
                ExtDesk_MessageBox.DisplayError(this, "The FEC report ID is not valid.");
                return DialogResult.Abort;
            }

            // An unchanged ID returns OK without the uniqueness query or an audit transaction.
            if (SqlDisc.FecReportId.Text == ctlFecReportId.Text)
                return DialogResult.OK;

            // Check that ID is not already assigned to another disclosure record.

            sqldiscAlt = new TrlCore_SqlTable_FEC_Disclosure_Report(context);

            // Only the key column is selected, because the query only tests whether any record
            // already holds this ID. A return code of 0 means one was found.
            sqldiscAlt.AltWhere(sqldiscAlt.FecReportId, "=", ctlFecReportId.Text);
            sqldiscAlt.SelectColumn(sqldiscAlt.DisclosureReportId);
            rc = sqldiscAlt.SqlReadConditional();

            if (rc == 0)
            {
                ExtDesk_MessageBox.DisplayError(this, "FEC report \"" + ctlFecReportId.Text + "\" is already assigned to another disclosure record.");
                return DialogResult.Abort;
            }

            ExtCore_SqlConn sqlconn2 = null;
            string strAudit2 = string.Format("FEC Report ID {0} saved : Report ID {1}", ctlFecReportId.Text, SqlDisc.DisclosureReportId.Data);
            SqlDisc.BeginAuditTran(ref sqlconn2, SqlDisc.TableId, SqlDisc.DisclosureReportId.Data, strAudit2);

            SqlDisc.FecReportId.Text = ctlFecReportId.Text;
            // The status is written in the same update as the new ID.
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
        // Form Initialization
        //
        //================================================================================
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Set FEC Report ID";

            layout.OpenSection();
            ExtDesk_GroupBox gbox = layout.OpenGroup("");
                // The 11 matches the longest ID that ActionProcess accepts.
                ctlFecReportId = layout.CreateTextBox("FEC Report ID:", 80, 11);
            layout.CloseGroup();
            layout.CloseSection();

            // Assign data to the controls.

            if (SqlDisc.FecReportId.Text == "")
                ctlFecReportId.Text = "FEC-";
            else
                ctlFecReportId.Text = SqlDisc.FecReportId.Text;
        } // end PrepareControls
    } // end class TrlDesk_Compact_SetFecReportId
} // end namespace
