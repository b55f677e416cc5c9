/*
 * Lists soft credits, each joined to its contribution and to two voter records. One is the
 * credit's recipient (sqlvotersoft) and the other is the contributor (sqlvoterhard), reached
 * through the contribution. The constructor wires the soft credit table, its search object and the
 * derived tables. SetSqlSelect, SetSqlWhere and SetHeading then build the query, the filter and
 * the grid over that shared table. Letters and address labels are limited by RowOKToProcess to
 * rows with notification requested, and the notification-sent action updates rows one audited
 * transaction at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_SoftCredit : TrlDesk_Panel_List
    {
        /// <summary>
        /// This is the search object taken from the soft credit table; the constructor also assigns
        /// it back to that table's search property.
        /// </summary>
        private TrlDesk_Search_SoftCredit Searchsoftcredit { get; set; }
        public TrlCore_SqlTable_Contribution sqlcontribution { get; set; }
        public TrlCore_SqlTable_SoftCredit sqlsoftcredit { get; set; }
        /// <summary>
        /// sqlvoterhard is the contributor, reached through the contribution; sqlvotersoft is the
        /// soft credit's recipient.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterhard { get; set; }
        public TrlCore_SqlTable_Voter sqlvotersoft { get; set; }

        public TrlDesk_List_SoftCredit(TrlCore_Context context) : base(context)
        {
            sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
            // This allows the table to write updates, which OnClick_SetNotifySentFlag does through
            // SqlUpdate.
            sqlsoftcredit.PerformSqlUpdate = true;
            // The joins are set up before the contribution and voter tables are read from
            // sqlsoftcredit, so all of them belong to one joined query.
            sqlsoftcredit.JoinSearchTables();

            sqlcontribution = sqlsoftcredit.sqlcontribution;

            sqlvoterhard = sqlcontribution.sqlvoter;
            sqlvotersoft = sqlsoftcredit.sqlvoter;

            sqlsoftcredit.DebugOpt = false;

            ShowNewButton = false;
            EnableMenuFile = true;
            ShowIncludeColumn = true;
            AllowExport = context.global.AllowExport;

            // The grid stays empty at startup until the user's search fills it.
            LoadDataGridAtStartup = false;

            ShowSummary_All = true;

            AllowEdit = true;

            // The cast requires GetSearch to return a TrlDesk_Search_SoftCredit; any other type
            // throws InvalidCastException here.
            Searchsoftcredit = (TrlDesk_Search_SoftCredit)sqlsoftcredit.GetSearch();

            sqlsoftcredit.search = Searchsoftcredit;

            sqltable = sqlsoftcredit;

            TreeNodeImage = ExtDesk_Icon.cash_16;

            LaunchTitle = "Soft Credits";
            LaunchProgressMessage = "Preparing soft credit list...";
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            TrlDesk_Panel_List list;

            context = (TrlCore_Context)sender.GetContext();

            list = new TrlDesk_List_SoftCredit(context);

            // This list's constructor takes no form creator, so the sender is assigned as
            // formCreator afterwards and must be an ExtDesk_Form.
            list.formCreator = (ExtDesk_Form)sender;
            list.LaunchAsMDIForm(true, null);
        }

        public void OnClick_OpenMSWordLetter(Object sender, EventArgs evArgs)
        {
            if (this.sqlcontribution.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptySoftCreditListError(this.context);
            }
            else
            {
                TrlDesk_Compact_MSWordWriteLetter letter;

                // The Word letter dialog receives the soft credit table and the current grid. It
                // runs modally, and its resources are freed once it closes.
                letter = new TrlDesk_Compact_MSWordWriteLetter(context, this);

                letter.sqltable = sqlsoftcredit;
                letter.datagridunit = DataGridUnit;

                letter.LaunchAsModalDialog();
                letter.FreeResources();
            }
        }

        public void OnClick_PrintLabels(Object sender, EventArgs evArgs)
        {
            if (this.sqlsoftcredit.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyContributionNotifyListError(context);
            }
            else
            {
                // Labels are printed only for rows that RowOKToProcess accepts, so rows without a
                // notification request are skipped.
                sqlsoftcredit.EventHandler_RowOKToProcess += RowOKToProcess;

                try
                {
                    TrlDesk_Compact_PrintContributionNotifyLabels printlabel;

                    printlabel = new TrlDesk_Compact_PrintContributionNotifyLabels(context, this);

                    printlabel.sqlsoftcredit = sqlsoftcredit;
                    printlabel.FrmParent = this.formContainer;

                    printlabel.LaunchAsModalDialog();
                    printlabel.FreeResources();
                }
                finally
                {
                    // Resetting in finally removes the filter even if the dialog throws. It clears
                    // every handler on the event, not only this one.
                    sqlsoftcredit.EventHandler_RowOKToProcess = null;
                }
            }
        }

        public void OnClick_SetNotifySentFlag(Object sender, EventArgs evArgs)
        {
            DialogResult result;
            ExtCore_SqlConn sqlconnlocal = null;
            String strMessage;
            int intCount = 0;
            bool cancel = false;

            strMessage = "This will set the notification-sent flag for all included contribution notification records in the current list.";

            if (this.sqlsoftcredit.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyContributionNotifyListError(context);
            }
            else
            {
                // Nothing changes unless the user confirms with OK.
                result = ExtDesk_MessageBox.VerifyIntent(this, strMessage);

                if (result != DialogResult.OK)
                {
                    return;
                }

                // This loads the name and notification columns into dtable before the loop reads
                // them. If the user cancels that load, the method returns without any updates.
                this.sqlsoftcredit.EnsureDataPresentOpen();
                this.sqlsoftcredit.EnsureSelected(this.sqlsoftcredit.sqlcontribution.sqlvoter.FirstName);
                this.sqlsoftcredit.EnsureSelected(this.sqlsoftcredit.sqlcontribution.sqlvoter.MiddleName);
                this.sqlsoftcredit.EnsureSelected(this.sqlsoftcredit.sqlcontribution.sqlvoter.LastName);
                this.sqlsoftcredit.EnsureSelected(this.sqlsoftcredit.NotifyRequested);
                this.sqlsoftcredit.EnsureSelected(this.sqlsoftcredit.NotifySent);
                this.sqlsoftcredit.EnsureDataPresentClose();

                if (this.sqlcontribution.EnsureDataPresentCancelled)
                {
                    return;
                }

                this.ProgressOpen(this.sqlsoftcredit.dtable.Rows.Count);

                try
                {
                    for (int i = 0; i < this.sqlsoftcredit.dtable.Rows.Count; i++)
                    {
                        // GetData loads row i into the table's current fields. A nonzero result
                        // skips the row before the progress bar advances.
                        if (this.sqlsoftcredit.GetData(i) != 0)
                        {
                            continue;
                        }

                        this.ProgressStep();

                        // Cancelling stops the loop, but rows already updated stay committed
                        // because each row has its own transaction.
                        if (this.ProgressCancel)
                        {
                            cancel = true;
                            break;
                        }

                        // Only included rows that have a notification request and no sent flag are
                        // updated. For example, if 5 rows are loaded, 2 are excluded and 1 is
                        // already sent, then 2 rows are updated and intCount ends at 2.
                        if (!this.sqlsoftcredit.RowIncluded)
                        {
                            continue;
                        }

                        if (!this.sqlsoftcredit.NotifyRequested.Data)
                        {
                            continue;
                        }

                        if (this.sqlsoftcredit.NotifySent.Data)
                        {
                            continue;
                        }

                        // This opens an audit transaction on sqlconnlocal, passed by ref,
                        // recording the soft credit ID and its description. The update and the
                        // commit that follow reuse that connection.
                        this.sqlsoftcredit.BeginAuditTran(ref sqlconnlocal, 14222, this.sqlsoftcredit.SoftCreditId.Data, "Set notification-sent flag: " + this.sqlsoftcredit.GetDescription());

                        this.sqlsoftcredit.NotifySent.Data = true;

                        this.sqlsoftcredit.SqlUpdate(sqlconnlocal, this.sqlsoftcredit.SoftCreditId.Data);

                        this.sqlsoftcredit.CommitAuditTran(ref sqlconnlocal);
                        // SetData writes the new flag back into the current DataRow. AcceptChanges
                        // then sets that row's state to Unchanged, so the saved flag is not left
                        // marked as a pending edit.
                        this.sqlsoftcredit.SetData();
                        this.sqlsoftcredit.drow.AcceptChanges();

                        intCount++;
                    }
                }
                finally
                {
                    // Closing in finally removes the progress display even if an update throws.
                    this.ProgressClose();
                }

                // intCount counts only the rows actually updated, not every row visited.
                if (cancel)
                {
                    MessageBox.Show("Operation cancelled - " + intCount.ToString() + " contribution notifications updated before cancellation.");
                }
                else
                {
                    MessageBox.Show("Operation complete - " + intCount.ToString() + " contribution notifications updated.");
                }
            }
        }

        public void OnClick_WriteLetter(Object sender, EventArgs evArgs)
        {
            if (this.sqlsoftcredit.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyContributionNotifyListError(context);
            }
            else
            {
                TrlDesk_Card_Letter letter;

                letter = new TrlDesk_Card_Letter(context, formContainer, sqlsoftcredit);

                // The transaction log description records the row count and the plural voter
                // title.
                letter.StrTransactionLogDescription = "Contribution Notifications - Thank You Letter: " + this.sqlsoftcredit.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural;

                this.sqlsoftcredit.EnsureDataPresentOpen();
                // All merge field columns are loaded before any fields are mapped; cancelling that
                // load aborts the letter.
                this.sqlsoftcredit.EnsureSelected_MergeFields();
                this.sqlsoftcredit.EnsureDataPresentClose();

                if (this.sqlsoftcredit.EnsureDataPresentCancelled)
                {
                    return;
                }

                // With this handler attached, the letter processes only rows with notification
                // requested.
                letter.RowOKToProcess += RowOKToProcess;

                letter.MapFields_SoftCredit(this.sqlsoftcredit);
                letter.Launch(formContainer);

                letter.MapField("Mailing Address Block", sqlsoftcredit.sqlvoter.sqladdressMailing.StreetCityStateZipBlock);
            }
        }

        public void OnClick_WriteMSWordLetter(Object sender, EventArgs evArgs)
        {
            if (this.sqlsoftcredit.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyContributionListError(this.context);
            }
            else
            {
                TrlDesk_Compact_MSWordWriteLetter letter;

                letter = new TrlDesk_Compact_MSWordWriteLetter(context, this);

                letter.sqltable = sqlsoftcredit;
                letter.datagridunit = DataGridUnit;

                letter.LaunchAsModalDialog();
                letter.FreeResources();
            }
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Soft Credit List");
        }

        public override void PrepareGrid()
        {
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            ExtDesk_ToolStripMenuItem menuitem;

            menufile.Add("Write Letter...", OnClick_WriteLetter);
            // When export is not allowed, the Word letter item stays visible but is disabled.
            menuitem = menufile.Add("Write Letter Using Microsoft Word...", OnClick_WriteMSWordLetter);

            if (!context.global.AllowExport)
            {
                menuitem.Enabled = false;
            }

            menufile.Add("Print Address Labels (Use Avery 5160) ...", OnClick_PrintLabels);

            menufile.Add("Set Notification Sent Flag...", OnClick_SetNotifySentFlag);
        }

        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
        }

        public Boolean RowOKToProcess(ExtCore_SqlTable sqltable)
        {
            // Only this list's soft credit table is accepted, because the check below reads
            // sqlsoftcredit's current row; any other table throws.
            if ((object)sqltable != (object)this.sqlsoftcredit)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_SoftCredit.CS", "RowOKToProcess", 275);
            }

            // A row is accepted only when notification was requested; the sent flag is not checked
            // here.
            if (!sqlsoftcredit.NotifyRequested.Data)
            {
                return (false);
            }

            return (true);
        }

        public override void SetHeading()
        {
            sqlsoftcredit.formOwner = formContainer;

            DeleteAllColumns();
            CreateIncludeColumn();

            // Donation identifiers & columns

            CreateLinkColumn(sqlsoftcredit.SoftCreditId, "Soft Credit ID", 60);

            // The recipient columns come from sqlvotersoft. The contributor block further down
            // uses sqlvoterhard with the same layout.
            CreateLinkColumn(sqlvotersoft.ContactId, "Recip- ient ID", 60);
            CreateLinkColumn(sqlvotersoft.LastName, "Last Name", 0);
            CreateLinkColumn(sqlvotersoft.FirstName, "First Name", 0);
            CreateLinkColumn(sqlvotersoft.MiddleName, "MI", 0);
            CreateLinkColumn(sqlvotersoft.LastFirstMiddleName, "Soft Credit Recipient", 200);

            // This total pairs with the soft credit amount column just created; the contribution
            // amount at the end gets its own total.
            CreateTextBoxColumn_Format2(sqlsoftcredit.Amount, "Soft Credit Amount", 75);
            ActivateSummary_Total();

            FreezeColumn();

            CreateTextBoxColumn(sqlsoftcredit.sqlsoftcredittype.Description, "Soft Credit Type", 100);
            CreateTextBoxColumn(sqlsoftcredit.Note, "Note", 200);

            CreateCheckBoxColumn(sqlsoftcredit.NotifyRequested, "Notif- ication Requested", 50);
            ExtDesk_DataGridViewCheckBoxColumn col = CreateCheckBoxColumn(sqlsoftcredit.NotifySent, "Notif- ication Sent", 50);
            RegisterBoolChanged();

            CreateLinkColumn(sqlcontribution.ContributionId, "Contri- bution ID", 60);
            CreateTextBoxColumn_Date(sqlcontribution.ContributionDate, "Date");

            CreateLinkColumn(sqlvoterhard.ContactId, "Contrib- utor ID", 60);
            CreateLinkColumn(sqlvoterhard.LastName, "Last Name", 0);
            CreateLinkColumn(sqlvoterhard.FirstName, "First Name", 0);
            CreateLinkColumn(sqlvoterhard.MiddleName, "MI", 0);
            CreateLinkColumn(sqlvoterhard.LastFirstMiddleName, "Contributor", 200);

            CreateTextBoxColumn_Format2(sqlcontribution.AmountAfterRefunds, "Contri- bution Amount", 75);
            ActivateSummary_Total();
        }

        public override void SetSqlSelect()
        {
            SelectClear();

            // This selects every column the heading shows. It also selects the type and reason
            // IDs, the notify-household flag, the reason description and the recipient's home
            // address fields, none of which has a grid column.
            SelectColumn(sqlsoftcredit.Include);
            SelectColumn(sqlsoftcredit.SoftCreditId);
            SelectColumn(sqlsoftcredit.SoftCreditTypeId);
            SelectColumn(sqlsoftcredit.Amount);
            SelectColumn(sqlsoftcredit.ContactId);
            SelectColumn(sqlsoftcredit.Note);
            SelectColumn(sqlsoftcredit.NotifyHousehold);
            SelectColumn(sqlsoftcredit.NotifyReasonId);
            SelectColumn(sqlsoftcredit.NotifyRequested);
            SelectColumn(sqlsoftcredit.NotifySent);
            SelectColumn(sqlsoftcredit.sqlsoftcredittype.Description);
            SelectColumn(sqlsoftcredit.sqlnotifyreason.Description);

            SelectColumn(sqlcontribution.ContributionId);
            SelectColumn(sqlcontribution.ContributionDate);
            SelectColumn(sqlcontribution.ContactId);
            SelectColumn(sqlcontribution.AmountAfterRefunds);

            SelectColumn(sqlvoterhard.ContactId);
            SelectColumn(sqlvoterhard.LastName);
            SelectColumn(sqlvoterhard.FirstName);
            SelectColumn(sqlvoterhard.MiddleName);
            SelectColumn(sqlvoterhard.LastFirstMiddleName);

            SelectColumn(sqlvotersoft.ContactId);
            SelectColumn(sqlvotersoft.LastName);
            SelectColumn(sqlvotersoft.FirstName);
            SelectColumn(sqlvotersoft.MiddleName);
            SelectColumn(sqlvotersoft.LastFirstMiddleName);
            SelectColumn(sqlvotersoft.sqladdressHome.Street);
            SelectColumn(sqlvotersoft.sqladdressHome.Street2);
            SelectColumn(sqlvotersoft.sqladdressHome.Street3);
            SelectColumn(sqlvotersoft.sqladdressHome.City);
            SelectColumn(sqlvotersoft.sqladdressHome.State);
            SelectColumn(sqlvotersoft.sqladdressHome.ZipCode);
        }

        public override void SetSqlWhere()
        {
            String strWhere;
            TrlCore_SqlTable_User sqluser;

            sqluser = context.global.sqluserLogon;

            // When search is disabled, the table's strWhere is left as it was.
            if (DisableSearch)
            {
                return;
            }

            strWhere = GetSql();

            // For users with ApplyUserFilter set, the voter user filter on the soft credit's
            // ContactId column is ANDed with the search SQL. This limits rows by the credit's
            // recipient contact.
            if (sqluser.ApplyUserFilter.Data)
            {
                strWhere = ExtCore_SqlTable.StringFromAnd(context, TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlsoftcredit.ContactId.SqlColName), strWhere);
            }

            sqlsoftcredit.strWhere = strWhere;
        }
    }
}
