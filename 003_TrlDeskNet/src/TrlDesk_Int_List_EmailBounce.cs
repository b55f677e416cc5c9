/*
 * Builds an internal list panel of bounced email address records, with four File menu commands
 * that act outside the grid. A DNS MX lookup asks for a domain and shows the returned records. A
 * decoder turns a Base64 X-FBL header into its dot-separated fields. The processing command hands
 * off to a separate utility. The delete command removes every included row of the current view
 * inside one audited transaction, with a progress display that can be cancelled. The organization
 * and voter joins are made in SetSqlSelect rather than in the constructor, and a link column on
 * the customer name opens the organization card by client ID.
 */
using System;
using System.Windows.Forms;
using System.Text;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
// CONTROL ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
    /// <summary>
    /// Control for displaying a list of table rows in a data grid.
    /// </summary>
	public class TrlDesk_Int_List_EmailBounce: TrlDesk_Panel_List
	{
        /// <summary>
        /// Private to this panel; the constructor also assigns it to the base class's sqltable.
        /// </summary>
        private TrlCore_SqlTable_EmailBouncedList sqlemailbouncedlist { get; set; }

//DesignCode :::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::

        public TrlDesk_Int_List_EmailBounce(TrlCore_Context context)
            : base(context)
        {
            // Unlike the demo lists, only a total summary is shown and the grid is not filled when
            // the panel opens.
            EnableMenuFile = true;
            ShowSummary_Total = true;
            ShowIncludeColumn = true;
            AllowExport = context.global.AllowExport;
            LoadDataGridAtStartup = false;
            sqlemailbouncedlist = new TrlCore_SqlTable_EmailBouncedList(context);
            this.sqltable = sqlemailbouncedlist;
            TreeNodeImage = ExtDesk_Icon.mail_item16;

        }

        /// <summary>
        /// Fits the EventHandler signature; the sender must be an ExtDesk_Form or the cast throws
        /// InvalidCastException.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            ExtDesk_Form formcreator = (ExtDesk_Form)sender;
            TrlCore_Context context = (TrlCore_Context)formcreator.GetContext();
            TrlDesk_Int_List_EmailBounce form = new TrlDesk_Int_List_EmailBounce(context);
            form.formCreator = formcreator;
            form.LaunchAsMDIForm(true, null);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "[Internal] Bounced Email List";
        }

//OverrideCode :::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::

        public override void ActionOpenNew()
        {
            // The card receives this list as its parent and record ID 0 rather than an existing
            // row's ID.
            ExtDesk_Panel_Card panel = new TrlDesk_Int_Card_EmailBounce(context, this);
            panel.RecordID = 0;
            panel.LaunchAsModalDialog();
            // Runs after the modal dialog returns, so the card's resources are released once it
            // closes.
            panel.FreeResources();
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {

        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            menufile.Add("Process Bounced IIS Emails for Master List...", OnClickProcessBouncedEmails);
            menufile.Add("Check DNS Mx Record...", OnClickCheckDnsMx);
            menufile.Add("Hurricane Decode Base64 X-FBL...", OnClickHurricaneDecodeBase64XFBL);
            menufile.Add("Delete", OnClickDelete);
        }

//Delegates ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::

        public void OnClickCheckDnsMx(Object sender, EventArgs evArgs)
        {
            String emailname;
            ExtDesk_Compact_GetString popup_GetString = new ExtDesk_Compact_GetString(context, FindForm());
            popup_GetString.Prepare();
            popup_GetString.ctlStringName.ctlLabel.Text = "Domain:";
            // The dialog is modal; the finally block below frees the popup on both the Cancel
            // return and the normal path.
            popup_GetString.LaunchAsModalDialog();
            try
            {
                if (popup_GetString.DialogResult == DialogResult.Cancel) return;
                // TrimEnd removes only trailing whitespace, so leading spaces reach the lookup.
                emailname = popup_GetString.ctlStringName.Text.TrimEnd();
            }
            finally
            {
                popup_GetString.FreeResources();
            }
            ExtCore_ArrayList results = ExtDesk_DnsMx.GetMxRecords(context, emailname);
            String message = "Dns Mx Records for: " + emailname + "\n";
            message += "::::::::::::::::::::::::::::::::::::::::\n";
            Object obj;
            for (int j = 0; j < results.Count; j++)
            {
                obj = results[j];
                // Entries that are not strings add only a line break; for results {"mx1", 5} the
                // body becomes "mx1\n\n".
                if (obj is String) message += (String)obj;
                message += "\n";
            }
            MessageBox.Show(message);
        }

        public void OnClickDelete(Object sender, EventArgs evArgs)
        {
            ExtCore_SqlConn sqlconn = null;
            String message;
            int deletedcount = 0;

            // ViewRowCount is the number of rows in the current view; with none, an error is shown
            // and nothing is deleted.
            if (sqlemailbouncedlist.ViewRowCount == 0)
            {
                message = "This operation applies to email addresses in current list, but the list is empty.  ";
                message += "First select the email addresses to which you want this operation to apply.";
                ExtDesk_Util.DisplayError(message);
                return;
            }
            // The prompt counts included rows, which can be fewer than the rows in the view.
            DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, sqlemailbouncedlist.GetIncludedCount() + " bounced email address records will be deleted.");
            if (result == DialogResult.Cancel) return;
            // Makes sure the ID and address fields are loaded for the view; if the user cancels
            // that step, nothing is deleted.
            sqlemailbouncedlist.EnsureDataPresentOpen();
            sqlemailbouncedlist.EnsureSelected(sqlemailbouncedlist.EmailBounceId);
            sqlemailbouncedlist.EnsureSelected(sqlemailbouncedlist.EmailAddress);
            sqlemailbouncedlist.EnsureDataPresentClose();
            if (sqlemailbouncedlist.EnsureDataPresentCancelled) return;
            // The progress range is the full view row count, because every row is stepped whether
            // it is included or not.
            ProgressOpen(sqlemailbouncedlist.ViewRowCount);
            // sqlconn is passed by ref so the call can set the connection used by the deletes and
            // the commit.
            sqlemailbouncedlist.BeginAuditTran(100, ref sqlconn, 0, 0, "Mass Delete: Bounced E-Mail Address Records");
            try
            {
                for (int j = 0; j < sqlemailbouncedlist.ViewRowCount; j++)
                {
                    // The row is loaded before the cancel check; a cancel breaks the loop but the
                    // commit below still runs, so deletions made before cancelling are committed.
                    sqlemailbouncedlist.GetDataThruView(j);
                    if (ProgressCancel) break;
                    // j counts rows already passed, so on the fourth row after two deletions the
                    // text reads "3 ... processed, 2 ... deleted".
                    message = "Deleting email address records -- " + (j).ToString() + " email address records processed, " +
                        deletedcount.ToString() + " email address records deleted.";
                    ProgressMessage(message);
                    ProgressStep();
                    // Lets the UI handle pending events between rows, which is when ProgressCancel
                    // can change.
                    ExtCore_Application.DoEvents(context);
                    // Rows whose include flag is cleared are stepped through but not deleted.
                    if (!sqlemailbouncedlist.RowIncluded) continue;
                    sqlemailbouncedlist.SqlDelete(sqlconn, sqlemailbouncedlist.EmailBounceId.Data);
                    deletedcount++;
                    // Passed by ref because the checkpoint can replace the connection that later
                    // deletes and the commit use.
                    sqlemailbouncedlist.CheckpointIfLimitReached(ref sqlconn);
                }
                // If an exception escapes the loop, this commit is skipped, while the finally
                // block still closes the progress display.
                sqlemailbouncedlist.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                ProgressClose();
            }
            MessageBox.Show(deletedcount.ToString() + " bounced email address records deleted.");
        }

        public void OnClickHurricaneDecodeBase64XFBL(Object sender, EventArgs evArgs)
        {
            String headerbase64;
            String decoded = "";
            String recipient = "";
            ExtDesk_Compact_GetString popup_GetString = new ExtDesk_Compact_GetString(context, FindForm());
            popup_GetString.Prepare();
            popup_GetString.ctlStringName.ctlLabel.Text = "X-FBL Header:";
            popup_GetString.LaunchAsModalDialog();
            try
            {
                if (popup_GetString.DialogResult == DialogResult.Cancel) return;
                // Unlike the domain prompt, the header text is not trimmed.
                headerbase64 = popup_GetString.ctlStringName.Text;
            }
            finally
            {
                popup_GetString.FreeResources();
            }
            // The input must be valid Base64, or Convert.FromBase64String throws FormatException,
            // which is not caught here; the bytes are then read as UTF-8.
            byte[] data = Convert.FromBase64String(headerbase64);
            String decodedString = System.Text.Encoding.UTF8.GetString(data);
            String[] parts = decodedString.Split('.');
            // Field labels are added only when there are exactly seven dot-separated parts;
            // otherwise only the raw decoded string is shown, and parts[1] is never labelled.
            if (parts.Length == 7)
            {
                decoded += "\n";
                decoded += "\nAccount# (hex):\t\t" + parts[0];
                decoded += "\nSystem message Id:\t\t" + parts[2];
                decoded += "\nMailing Id:\t\t" + parts[3];
                decoded += "\nCustom message Id:\t\t" + parts[4];
                recipient = parts[5] + "." + parts[6];
                recipient = recipient.Replace("=", "@");
                decoded += "\nOriginal Recipient:\t\t" + recipient;
            }
            ExtDesk_Compact_MessageBox.Launch(context, "Hurricane X-FBL Header Decoded:\n" + decodedString + decoded, null);
        }

        public void OnClickOpenExisting_Customer(int intId)
        {
            // Target of the Customer link column; opens the organization card for the given ID
            // with this panel's container as owner.
            ExtDesk_Form form = new TrlDesk_Int_Card_Organization(context, intId, formContainer);
            CallDialogDepending(form);
        }

        public void OnClickProcessBouncedEmails(Object sender, EventArgs evArgs)
        {
            TrlDesk_Util_ProcessBouncedEmail process = new TrlDesk_Util_ProcessBouncedEmail(context);
            process.Run_v2();
        }

        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateTextBoxColumn(sqlemailbouncedlist.EmailBounceId, "ID", 45);
            // Created with width 0, so ClientId is a grid column that takes no visible space.
            CreateTextBoxColumn(sqlemailbouncedlist.ClientId, "ID", 0);
            CreateTextBoxColumn_Date(sqlemailbouncedlist.DateCreated, "Date Created");
            CreateTextBoxColumn(sqlemailbouncedlist.HurricaneFailureCode, "Hurricane Failure Code", 65);
            CreateLinkColumn(sqlemailbouncedlist.EmailAddress, "Email Address", 200);
            CreateTextBoxColumn_Format0(sqlemailbouncedlist.BounceCount, "Bounce Total", 45);
            // Clicking a customer name calls OnClickOpenExisting_Customer with the row's ClientId.
            CreateLinkColumn(sqlemailbouncedlist.sqlorganization.sqlvoter.FirstName, "Customer", 120,
                new ExtCore_Delegate_OpenExisting_Integer(OnClickOpenExisting_Customer), sqlemailbouncedlist.ClientId);
            CreateTextBoxColumn(sqlemailbouncedlist.DiagnosticCodeOrMessage, "Diagnostic Code", 450);
        }

        public override void SetSqlOrder()
        {
            // Rows sort by email address.
            sqlemailbouncedlist.SetOrder(sqlemailbouncedlist.EmailAddress);
        }

        public override void SetSqlSelect()
        {
            SelectClear();
            // The voter join is reached through the organization table object, so it comes after
            // Join_Organization and before any field of either table is selected.
            sqlemailbouncedlist.Join_Organization();
            sqlemailbouncedlist.sqlorganization.Join_Voter();
            SelectColumn(sqlemailbouncedlist.Include);
            SelectColumn(sqlemailbouncedlist.ClientId);
            SelectColumn(sqlemailbouncedlist.sqlorganization.sqlvoter.FirstName);
            SelectColumn(sqlemailbouncedlist.EmailBounceId);
            SelectColumn(sqlemailbouncedlist.EmailAddress);
            SelectColumn(sqlemailbouncedlist.BounceCount);
            SelectColumn(sqlemailbouncedlist.DateCreated);
            // DateLastBounced, DateReset and Reset are selected but have no column in SetHeading.
            SelectColumn(sqlemailbouncedlist.DateLastBounced);
            SelectColumn(sqlemailbouncedlist.DateReset);
            SelectColumn(sqlemailbouncedlist.Reset);
            SelectColumn(sqlemailbouncedlist.HurricaneFailureCode);
            SelectColumn(sqlemailbouncedlist.DiagnosticCodeOrMessage);
        }

// End CODE :::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::

    }
}
