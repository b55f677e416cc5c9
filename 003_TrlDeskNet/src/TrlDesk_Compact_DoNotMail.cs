using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Processes a do-not-mail e-mail list: the addresses pasted into the box (one a line, or
    /// separated by commas, semicolons or blanks) are compared, without regard to case, with the
    /// e-mail and alt e-mail of every included voter in the list; a match sets that address's
    /// imported do-not-mail flag. All updates share one audited transaction.
    /// </summary>
    public class TrlDesk_Compact_DoNotMail : TrlDesk_Panel_Process
    {
        ExtDesk_RichTextBox ctlEmailList;

        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_Compact_DoNotMail(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 83312;
            WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            bool changed;
            int cnt = 0;
            ExtCore_SqlConn sqlconn = null;

            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return DialogResult.Cancel;
            }

            HashSet<string> hashsetEmail = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string strEmail in ctlEmailList.Text.Split(new char[] { '\r', '\n', ',', ';', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                hashsetEmail.Add(strEmail.Trim());
            if (hashsetEmail.Count == 0)
            {
                ExtDesk_Util.DisplayError("Please enter the e-mail addresses not to be mailed.");
                return DialogResult.Abort;
            }

            DialogResult Result = ExtDesk_MessageBox.VerifyIntent(this, sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " may be processed.  Do you wish to proceed?");
            if (Result == DialogResult.Cancel)
                return DialogResult.Abort;

            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.ContactId);
            sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
            sqlvoter.EnsureSelected(sqlvoter.EmailImportedDoNotMail);
            sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
            sqlvoter.EnsureSelected(sqlvoter.AltEmailImportedDoNotMail);
            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled)
                return DialogResult.Cancel;

            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                sqlvoter.BeginAuditTran(100, ref sqlconn, 0, 0, "Process do-not-mail e-mail list");
                for (int i = 0; i < sqlvoter.ViewRowCount; ++i)
                {
                    if (ProgressForm.Cancel)
                        break;

                    sqlvoter.GetDataThruView(i);
                    if (sqlvoter.RowIncluded == false)
                        continue;

                    ProgressStep("Processing " + sqlvoter.GetLastFirstMiddle() + "...");
                    changed = false;
                    if (sqlvoter.EmailAddress.Text != "" && hashsetEmail.Contains(sqlvoter.EmailAddress.Text.Trim()))
                        sqlvoter.EmailImportedDoNotMail.AssignIfDifferent(true, ref changed);
                    if (sqlvoter.AltEmailAddress.Text != "" && hashsetEmail.Contains(sqlvoter.AltEmailAddress.Text.Trim()))
                        sqlvoter.AltEmailImportedDoNotMail.AssignIfDifferent(true, ref changed);
                    if (changed)
                    {
                        sqlvoter.SqlUpdate(sqlconn, (long)sqlvoter.ContactId.Data);
                        sqlvoter.SetData();
                        sqlvoter.CheckpointIfLimitReached(ref sqlconn);
                        ++cnt;
                    }
                }
                sqlvoter.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                ProgressClose();
            }

            ExtCore_Util.DisplayResult(context, this, "E-mail imported do-not-mail flag set for " + cnt + " " + context.global.VoterTitlePlural.ToLower() + ".");
            return DialogResult.OK;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SupportsResizing = true;
            Text = "Process Do-Not-Mail E-mail List";

            layout.OpenColumn();
            layout.x += 5;
            layout.y += 5;
            layout.CreateLabel("E-mail addresses not to be mailed (one a line):", 350);
            layout.NewLine();
            ctlEmailList = layout.CreateRichTextBox(350, 300, true);
            ctlEmailList.AnchorAllSides();
            layout.CloseColumn();
        }
    }
}
