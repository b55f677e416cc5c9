/*
 * A list panel of soft-credit rows, each linking a contribution and its donor to a second contact
 * to be notified of it. The soft-credit table drives the list; the contribution comes from it, the
 * donor from the contribution, and the notify contact from the soft credit itself. The File menu
 * is enabled with three commands: write a letter, print labels, and mark notifications as sent.
 * Each command stops with an error when the current view has no rows. The Notification Sent column
 * can also be toggled in the grid, and SetSqlWhere adds a per-user filter on the donor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using TrlCore;

using ExtCore;
using ExtDeskNet;

using static ExtDeskNet.ExtDesk_Object_ExtensionMethods;

namespace TrlDeskNet
    {
    public class TrlDesk_List_ContributionNotify : TrlDesk_Panel_List
        {

        /// <summary>
        /// Kept so SetHeading can make the checkbox column editable after creating it.
        /// </summary>
        private ExtDesk_DataGridViewCheckBoxColumn ctlNotifySent;


        public TrlCore_SqlTable_Contribution sqlcontribution;

        public TrlCore_SqlTable_Voter sqlvoterDonor;

        public TrlCore_SqlTable_Voter sqlvoterNotify;

        public TrlCore_SqlTable_SoftCredit sqlsoftcredit
            {
            get;
            set;
            }


        // Other:

        private TrlDesk_Search_ContributionNotify Searchcontributionnotify
            {
            get;
            set;
            }


        public TrlDesk_List_ContributionNotify(TrlCore_Context context) : base(context)
            {


            sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);

            sqlsoftcredit.JoinSearchTables();


            sqlcontribution = sqlsoftcredit.sqlcontribution;

            // sqlvoterDonor is the contribution's contact and sqlvoterNotify is the soft credit's
            // contact; the headings label them "Donor" and "[Notify] Donor".
            sqlvoterDonor = sqlcontribution.sqlvoter;

            sqlvoterNotify = sqlsoftcredit.sqlvoter;


            sqlsoftcredit.DebugOpt = false;


            ShowNewButton = false;

            // Needed because PrepareMenu_File below adds commands to the File menu.
            EnableMenuFile = true;

            ShowIncludeColumn = true;

            AllowExport = context.global.AllowExport;

            LoadDataGridAtStartup = false;

            ShowSummary_All = true;

            AllowEdit = true;
            
            Searchcontributionnotify = (TrlDesk_Search_ContributionNotify)sqlsoftcredit.GetSearch();

            sqlsoftcredit.search = Searchcontributionnotify;

            sqltable = sqlsoftcredit;

            TreeNodeImage = ExtDesk_Icon.cash_16;

            LaunchTitle = "Contribution Notify List";
            LaunchProgressMessage = "Preparing contribution notify list...";
            }


        /// <summary>
        /// The sender is cast to ExtDesk_Form and supplies the context; the list opens as an MDI
        /// child.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
            {




            var context = (TrlCore_Context)(sender.GetContext());

            TrlDesk_List_ContributionNotify trldesk = new TrlDesk_List_ContributionNotify(context);

            trldesk.formCreator = (ExtDesk_Form)sender;
            trldesk.LaunchAsMDIForm(true, null);
            }


        public void OnClick_PrintLabels(object sender, EventArgs evArgs)
            {

            if (sqlsoftcredit.ViewRowCount == 0)
                { TrlCore_Util.DisplayEmptyContributionNotifyListError(context); return; }


            // The dialog gets this same soft-credit table, so it works on the rows currently
            // loaded in the list; resources are freed once the modal dialog closes.
            TrlDesk_Compact_PrintContributionNotifyLabels trldesk = new TrlDesk_Compact_PrintContributionNotifyLabels(context, this);
            trldesk.sqlsoftcredit = sqlsoftcredit;


            trldesk.FrmParent = formContainer;

            trldesk.LaunchAsModalDialog();
            trldesk.FreeResources();
            }

        /// <summary>
        /// Asks for confirmation first, then makes sure the name columns and NotifySent are loaded.
        /// Each row is then committed in its own audit transaction. Rows already committed stay
        /// updated if the user cancels partway.
        /// </summary>
        public void OnClick_SetNotifySentFlag(object sender, EventArgs evArgs)
            {

            if (sqlsoftcredit.ViewRowCount == 0)
                { TrlCore_Util.DisplayEmptyContributionNotifyListError(context); return; }


            string description = "This will set the notification-sent flag for all included contribution notification records in the current list.";

            DialogResult dr = ExtDesk_MessageBox.VerifyIntent(this, description);

            if (dr != DialogResult.OK) return;


            // The EnsureSelected calls sit between Open and Close so any missing columns are
            // loaded together; if the user cancels that step, nothing is changed.
            sqlsoftcredit.EnsureDataPresentOpen();

            sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlcontribution.sqlvoter.FirstName);
            sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlcontribution.sqlvoter.MiddleName);
            sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlcontribution.sqlvoter.LastName);

            sqlsoftcredit.EnsureSelected(sqlsoftcredit.NotifySent);

            sqlsoftcredit.EnsureDataPresentClose();

            if (sqlsoftcredit.EnsureDataPresentCancelled) return;


            // Used as the progress maximum; the loop itself rereads the row count on every pass.
            int rows = sqlsoftcredit.dtable.Rows.Count;

            ProgressOpen(rows);

            ExtCore_SqlConn conn = null;

            bool cancelled = false;

            int ctr = 0;

            try
                {

                for (int i = 0; i < sqlsoftcredit.dtable.Rows.Count; i++)
                    {

                    int rv = sqlsoftcredit.GetData(i);
                    // A non-zero result from GetData skips the row without stepping the progress
                    // bar.
                    if (rv != 0) continue;


                    ProgressStep();

                    // Cancellation is checked before the row is changed, so the row being
                    // processed when cancel is seen is left alone.
                    if (ProgressCancel) { cancelled = true; break; }


                    if (!sqlsoftcredit.RowIncluded) continue;

                    // Rows already flagged are neither rewritten nor counted. For example, 5 rows
                    // with 3 included and 1 of those already sent give ctr = 2.
                    if (sqlsoftcredit.NotifySent.Data) continue;

                    // The audit entry carries the soft credit id and its description; conn is
                    // passed by ref, so Begin and Commit share the same connection.
                    sqlsoftcredit.BeginAuditTran(ref conn, 14222, sqlsoftcredit.SoftCreditId.Data, "Set notification-sent flag: " + sqlsoftcredit.GetDescription());

                    sqlsoftcredit.NotifySent.Data = true;

                    sqlsoftcredit.SqlUpdate(conn, sqlsoftcredit.SoftCreditId.Data);

                    sqlsoftcredit.CommitAuditTran(ref conn);


                    // SetData copies the field values back into the data row, and AcceptChanges
                    // marks that row unchanged, so the grid does not treat the new flag as a
                    // pending edit.
                    sqlsoftcredit.SetData();

                    sqlsoftcredit.drow.AcceptChanges();

                    ctr++;

                    }

                }
            finally
                {
                // The progress window closes even if an update throws; the exception still
                // propagates and the summary message is skipped.
                ProgressClose();
                }


            if (cancelled)
                MessageBox.Show("Operation cancelled - " + ctr.ToString() + " contribution notifications updated before cancellation.");
            else
                MessageBox.Show("Operation complete - " + ctr.ToString() + " contribution notifications updated.");

            }

        public void OnClick_WriteLetter(object sender, EventArgs evArgs)
            {

            if (sqlsoftcredit.ViewRowCount == 0)
                { TrlCore_Util.DisplayEmptyContributionNotifyListError(context); return; }


            TrlDesk_Card_Letter trldesk = new TrlDesk_Card_Letter(context, formContainer, sqlsoftcredit);

            // The logged count is ViewRowCount, read before any data is reloaded for merging.
            trldesk.StrTransactionLogDescription = "Contribution Notifications - Thank You Letter: " + sqlsoftcredit.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural;


            sqlsoftcredit.EnsureDataPresentOpen();

            sqlsoftcredit.EnsureSelected_MergeFields();

            sqlsoftcredit.EnsureDataPresentClose();

            // A cancel here returns after the letter card has been constructed but before it is
            // launched or given any field mappings.
            if (sqlsoftcredit.EnsureDataPresentCancelled) return;



            trldesk.MapFields_SoftCredit(sqlsoftcredit);

            trldesk.Launch(formContainer);


            // This mapping is made after Launch and uses the soft credit's own contact (the notify
            // contact), not the donor's address.
            trldesk.MapField("Mailing Address Block", sqlsoftcredit.sqlvoter.sqladdressMailing.StreetCityStateZipBlock);

            }


        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            SetWindowTitle("Contribution Notification List");
            }


        public override void PrepareGrid()
            {
            }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
            {
            }

        /// <summary>
        /// Adds the three File menu commands, each handled by one of the OnClick methods above.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
            {
            menufile.Add("Write Letter...", OnClick_WriteLetter);
            menufile.Add("Print Address Labels (Use Avery 5160) ...", OnClick_PrintLabels);
            menufile.Add("Set Notification Sent Flag...", OnClick_SetNotifySentFlag);
            }


        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
            {
            }

        /// <summary>
        /// Columns run as the notify contact, then the contribution, then the donor; Amount After
        /// Refunds is totalled and the Notification Sent checkbox is left editable.
        /// </summary>
        public override void SetHeading()
            {


            sqlsoftcredit.formOwner = formContainer;

            DeleteAllColumns();

            CreateIncludeColumn();

            CreateTextBoxColumn(sqlsoftcredit.SoftCreditId, "ID", 1);

            CreateLinkColumn(sqlvoterNotify.ContactId, "[Notify] Donor ID", 1);

            CreateLinkColumn(sqlvoterNotify.LastName, "[Notify] Donor Last Name", 80);

            CreateLinkColumn(sqlvoterNotify.FirstName, "[Notify] Donor First Name", 80);

            CreateLinkColumn(sqlvoterNotify.MiddleName, "[Notify] Donor MI", 45);

            CreateLinkColumn(sqlcontribution.ContributionId, "Contri- bution ID", 40);

            CreateTextBoxColumn_Date(sqlcontribution.ContributionDate, "Contribution Date");

            CreateLinkColumn(sqlvoterDonor.ContactId, "Donor ID", 1);

            CreateLinkColumn(sqlvoterDonor.LastName, "Donor Last Name", 80);

            CreateLinkColumn(sqlvoterDonor.FirstName, "Donor First Name", 80);

            CreateLinkColumn(sqlvoterDonor.MiddleName, "Donor MI", 45);

            CreateTextBoxColumn_Format2(sqlcontribution.AmountAfterRefunds, "Amount After Refunds", 60);

            ActivateSummary_Total();

            ctlNotifySent = CreateCheckBoxColumn(sqlsoftcredit.NotifySent, "Notif- ication Sent", 40);

            ctlNotifySent.ReadOnly = false;


            }

        /// <summary>
        /// NotifyHousehold, CommitteeId, the committee name and the contribution's ContactId are
        /// read even though the grid shows no columns for them.
        /// </summary>
        public override void SetSqlSelect()
            {


            SelectClear();

            SelectColumn(sqlsoftcredit.Include);

            SelectColumn(sqlsoftcredit.SoftCreditId);

            SelectColumn(sqlsoftcredit.NotifySent);

            SelectColumn(sqlsoftcredit.NotifyHousehold);

            SelectColumn(sqlcontribution.ContributionId);

            SelectColumn(sqlcontribution.ContributionDate);

            SelectColumn(sqlcontribution.CommitteeId);

            if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees) SelectColumn(sqlcontribution.sqlcommittee.CommitteeName);

            SelectColumn(sqlcontribution.ContactId);

            SelectColumn(sqlcontribution.AmountAfterRefunds);

            SelectColumn(sqlvoterDonor.ContactId);

            SelectColumn(sqlvoterDonor.LastName);

            SelectColumn(sqlvoterDonor.FirstName);

            SelectColumn(sqlvoterDonor.MiddleName);

            SelectColumn(sqlvoterNotify.ContactId);

            SelectColumn(sqlvoterNotify.LastName);

            SelectColumn(sqlvoterNotify.FirstName);

            SelectColumn(sqlvoterNotify.MiddleName);

            }


        public override void SetSqlWhere()
            {


            TrlCore_SqlTable_User sqluser = context.global.sqluserLogon;


            // Returning here keeps the table's previous strWhere.
            if (DisableSearch) return;

            string strWhere = GetSql();

            // The user filter is keyed on the contribution's ContactId, so visibility follows the
            // donor rather than the notify contact.
            if (sqluser.ApplyUserFilter.Data)
                strWhere = ExtCore_SqlTable.StringFromAnd(context, TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlsoftcredit.sqlcontribution.ContactId.SqlColName), strWhere);

            sqlsoftcredit.strWhere = strWhere;

            }

        }

    }
