/*
 * Provides the reattribution tab of a contribution card, which moves part of an existing
 * contribution to another person. Checking the box builds two in-memory contribution rows: a
 * "from" row with a negative amount on the original contributor and a "to" row with the matching
 * positive amount for the attributee. Each row is shown as a schedule A item panel on the card.
 * Date and amount edits are copied into both rows and panels, and the Find link or an automatic
 * search fills in the attributee. On save, Update_After replaces any earlier pair, and
 * Update_AfterTransactionCommitted records the new ids and writes the from row into the owner
 * table. When the card opens an existing record, PrepareControls rebuilds the pair from
 * sqlcontributionChild, so sqlcontribution and sqlcontributionChild must be set before
 * PrepareControls runs.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Holds one reattribution at a time: a from/to pair that hangs off the master contribution in
    /// sqlcontribution through ParentContributionId. Its enable state depends on the earmark,
    /// redesignation and chargeback pages of the same card.
    /// </summary>
    public class TrlDesk_TabPage_Contribution_Disclosure_Reattribution : ExtDesk_TabPage_CardComponent
    {
        /// <summary>
        /// Set only by the checkbox handler; the two save steps do nothing while it is false, and
        /// it is cleared after commit.
        /// </summary>
        bool pageUpdated = false;

        /// <summary>
        /// Set when the box is unchecked; in update mode it lets a later re-check edit date, amount
        /// and attributee again instead of showing the saved pair read-only.
        /// </summary>
        bool deleteOccurred = false;

        /// <summary>
        /// Ids of the saved from/to pair. Zero means no saved pair, and SetControlsEnableState then
        /// applies its new-entry rules; after a commit they hold the newly inserted ids.
        /// </summary>
        int InitialContributionId_ReattributeFrom = 0;
        int InitialContributionId_ReattributeTo = 0;

        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        /// <summary>
        /// Created by PrepareControls; every handler and SetControlsEnableState assume they exist.
        /// </summary>
        ExtDesk_CheckBox      ctlReattribute;
        ExtDesk_DecimalBox    ctlAmount;
        ExtDesk_DateTimePicker ctlDate;
        ExtDesk_Label         labelAttributeTo;
        ExtDesk_LinkLabel     ctlFindContributor;
        ExtDesk_RichTextBox   ctlAttributee;

        /// <summary>
        /// Kept in fields so unchecking can remove exactly these two panels from the card's
        /// schedule A, and so edits can update their labels.
        /// </summary>
        TrlDesk_Panel_FecScheduleAItem scheduleItemFrom;
        TrlDesk_Panel_FecScheduleAItem scheduleItemTo;

        /// <summary>
        /// Sibling pages are reached through the owning card; SetControlsEnableState disables this
        /// page while any of them reports data.
        /// </summary>
        TrlDesk_Card_Contribution      cardContribution { get { return (TrlDesk_Card_Contribution)base.cardOwner; } }

        TrlDesk_TabPage_Contribution_Disclosure_Chargeback   pageChargeback       { get { return cardContribution.pageChargeback;  } }
        TrlDesk_TabPage_Contribution_Disclosure_Earmark       pageEarmark           { get { return cardContribution.pageEarmark;      } }
        TrlDesk_TabPage_Contribution_Disclosure_Redesignation pageRedesignation { get { return cardContribution.pageRedesignation; } }

        /// <summary>
        /// The master contribution shown by the card. The checkbox handler reads its date,
        /// AmountAfterRefunds and voter, so it must be loaded before the box can be checked.
        /// </summary>
        public TrlCore_SqlTable_Contribution sqlcontribution;
        /// <summary>
        /// Child rows of the master, scanned by PrepareControls_UpdateExisting; Update_After also
        /// uses it to issue the deletes of the saved pair.
        /// </summary>
        public TrlCore_SqlTable_Contribution sqlcontributionChild;

        /// <summary>
        /// Working rows for the pending pair; both are null while the box is unchecked.
        /// </summary>
        TrlCore_SqlTable_Contribution sqlcontributionFrom;
        TrlCore_SqlTable_Contribution sqlcontributionTo;

        public TrlDesk_TabPage_Contribution_Disclosure_Reattribution(TrlCore_Context context, TrlDesk_Card_Contribution cardContribution) :
            base(context, cardContribution, "Reattribution")
        {
        }

        /// <summary>
        /// Guesses the attributee and copies that person's voter and mailing address into
        /// sqlcontributionTo, which must already have its voter and mailing-address joins. The
        /// first try takes the latest earlier reattribution by the same contact and follows it to
        /// the "to" row that points at it. The second try is a single other voter sharing the
        /// contributor's mailing address. If neither finds exactly one row, nothing is copied, so
        /// the voter ContactId stays 0 for Validate to reject.
        /// </summary>
        void FindLikelyAttributee()
        {
            int attributeeContributionId;

            /// Find the attributee contribution

            TrlCore_SqlTable_Contribution sqlcontributionChild = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionChild.SelectColumn(sqlcontributionChild.ContributionId);
            sqlcontributionChild.SelectColumn(sqlcontributionChild.ContributionDate);
            sqlcontributionChild.SelectColumn(sqlcontributionChild.Reattributed); /// AltCond
            sqlcontributionChild.AltWhere   (sqlcontributionChild.ContactId, "=", this.sqlcontribution.ContactId.Data);
            sqlcontributionChild.AltWhereAnd(sqlcontributionChild.Reattributed, "=", true);
            // The latest date wins, and ContributionId descending breaks ties between same-day
            // rows; with strTop at 1, at most one row comes back.
            sqlcontributionChild.SetOrder(sqlcontributionChild.ContributionDate, ExtCore_SortOrder.Descending, sqlcontributionChild.ContributionId, ExtCore_SortOrder.Descending);
            sqlcontributionChild.strTop = "1";
            sqlcontributionChild.SqlLoad();

            if (sqlcontributionChild.dtable.Rows.Count == 1)
            {   // If a single reattribution has been found, it likely leads to the attributee.
                //
                attributeeContributionId = sqlcontributionChild.ContributionId.Data;  /// Save

                // A fresh table with the full column set, because the voter and address columns
                // are needed for copying.
                sqlcontributionChild = new TrlCore_SqlTable_Contribution(context);
                sqlcontributionChild.Join_Voter();               /// Join => SqlTable
                sqlcontributionChild.sqlvoter.JoinOuter_MailingAddress();  /// JoinOuter
                this.SelectColumns(sqlcontributionChild);

                // Looks for the "to" half of that earlier pair, i.e. the row whose
                // ReattributionContribId points at the found from row.
                sqlcontributionChild.AltWhere(sqlcontributionChild.ReattributionContribId, "=", attributeeContributionId);
                sqlcontributionChild.DoEvents = false;
                sqlcontributionChild.SqlLoad();

                // Zero or several matches fall through to the address search below.
                if (sqlcontributionChild.dtable.Rows.Count == 1)
                {   // If the attributee's contribution is found, transfer the voter data to sqlcontributionTo ...
                    //
                    sqlcontributionTo.sqlvoter.                        CopySelected(sqlcontributionChild.sqlvoter, true, false);
                    sqlcontributionTo.sqlvoter.sqladdressMailing.      CopySelected(sqlcontributionChild.sqlvoter.sqladdressMailing, true, false);
                    return;
                }
            }

            /// Not found ... so, try narrowing addresses

            TrlCore_SqlTable_Voter testVoter = new TrlCore_SqlTable_Voter(context);
            testVoter.JoinOuter_MailingAddress();  /// JoinOuter

            testVoter.SelectColumn(testVoter.ContactId    );
            testVoter.SelectColumn(testVoter.LastName     );
            testVoter.SelectColumn(testVoter.FirstName    );
            testVoter.SelectColumn(testVoter.MiddleName   );
            testVoter.SelectColumn(testVoter.Employer     );
            testVoter.SelectColumn(testVoter.Occupation   );
            testVoter.SelectColumn(testVoter.sqladdressMailing.AddressId   );
            testVoter.SelectColumn(testVoter.sqladdressMailing.Street      );
            testVoter.SelectColumn(testVoter.sqladdressMailing.Street2     );
            testVoter.SelectColumn(testVoter.sqladdressMailing.Street3     );
            testVoter.SelectColumn(testVoter.sqladdressMailing.City        );
            testVoter.SelectColumn(testVoter.sqladdressMailing.State       );
            testVoter.SelectColumn(testVoter.sqladdressMailing.ZipCode     );

            // Same mailing address id but a different contact, so the contributor cannot be chosen
            // as their own attributee. Two or more matches leave the attributee blank.
            testVoter.AltWhere(testVoter.AddressMailingId, "=", sqlcontribution.sqlvoter.sqladdressMailing.AddressId.Data);
            testVoter.AltWhereAnd(testVoter.ContactId, "<>", sqlcontribution.ContactId.Data);
            testVoter.DoEvents = false;
            testVoter.SqlLoad();

            if (testVoter.dtable.Rows.Count == 1)
            {   /// If a single voter is found, assume that is the voter.

                sqlcontributionTo.sqlvoter.                        CopySelected(testVoter, true, false);
                sqlcontributionTo.sqlvoter.sqladdressMailing.      CopySelected(testVoter.sqladdressMailing, true, false);
            }
        }

        /// <summary>
        /// Depends only on the checkbox, not on whether an attributee or amount has been entered;
        /// the sibling pages' answers are used the same way in SetControlsEnableState.
        /// </summary>
        public override bool IsDataPresent()
        {
            if (ctlReattribute.Checked)
                return true;
            return false;
        }

        public void OnAmountChanged(Decimal decAmount)
        {
            
        }

        /// <summary>
        /// Checking builds the pending pair and adds its two panels; unchecking discards them.
        /// Either way, all four disclosure pages then recompute their enable state and the card's
        /// save is activated.
        /// </summary>
        void OnCheckChanged_Reattribute(Object sender, EventArgs args)
        {
            if (ctlReattribute.Checked)
            {
                // The events are suppressed because the date and amount handlers write into
                // sqlcontributionFrom and sqlcontributionTo, which are only built below. The
                // amount defaults to half of AmountAfterRefunds rounded to 2 places, e.g. 75.50
                // gives 37.75.
                ctlDate.AssignWithoutFiringEvents(sqlcontribution.ContributionDate.Data);
                ctlAmount.AssignWithoutFiringEvents(ExtCore.ExtCore_Decimal.Round(context, sqlcontribution.AmountAfterRefunds.Data / 2, 2));

            #region sqlcontributionFrom

                // The from row copies the master contribution and its voter, is flagged
                // Reattributed, and carries the amount negated, e.g. 37.75 becomes -37.75.
                sqlcontributionFrom = new TrlCore_SqlTable_Contribution(context);
                sqlcontributionFrom.Join_Voter();
                sqlcontributionFrom.sqlvoter.JoinOuter_MailingAddress();
                this.SelectColumns(sqlcontributionFrom);
                sqlcontributionFrom.CopySelected(this.sqlcontribution, true, false);
                sqlcontributionFrom.sqlvoter.                   CopySelected(this.sqlcontribution.sqlvoter, true, false);
                sqlcontributionFrom.sqlvoter.sqladdressMailing.CopySelected(this.sqlcontribution.sqlvoter.sqladdressMailing, true, false);
                sqlcontributionFrom.Reattributed.Data = true;
                sqlcontributionFrom.ContributionDate.Data = ctlDate.Value;
                sqlcontributionFrom.ReattributionDate.Data = ctlDate.Value;
                sqlcontributionFrom.Amount.Data = -ctlAmount.Data;
                sqlcontributionFrom.AmountAfterRefunds.Data = -ctlAmount.Data;

            #endregion
            #region sqlcontributionTo

                // The to row copies the master's contribution columns but not its voter, because
                // the voter is filled by FindLikelyAttributee or the Find link.
                sqlcontributionTo = new TrlCore_SqlTable_Contribution(context);
                sqlcontributionTo.Join_Voter();
                sqlcontributionTo.sqlvoter.JoinOuter_MailingAddress();
                this.SelectColumns(sqlcontributionTo);
                sqlcontributionTo.CopySelected(this.sqlcontribution, true, false);

                /// If the contributor has previously reattributed a portion of a contribution, find the attributee and 
                /// populate the attributee fields.  If not, prepare to allow data entry.
                FindLikelyAttributee();
                // Must follow FindLikelyAttributee so the box shows what was found, or shows blank
                // when nothing was.
                SetAttributee();

                sqlcontributionTo.Reattribution.Data = true;
                // Takes the contact id from whatever voter was copied above; with no voter found,
                // that id is 0.
                sqlcontributionTo.ContactId.AssignIfDifferent_NullIfZero(sqlcontributionTo.sqlvoter.ContactId.Data);
                sqlcontributionTo.ContributionDate.Data = ctlDate.Value;
                sqlcontributionTo.ReattributionDate.Data = ctlDate.Value;
                sqlcontributionTo.Amount.Data = ctlAmount.Data;
                sqlcontributionTo.AmountAfterRefunds.Data = ctlAmount.Data;

                sqlcontributionTo.MemoText.Text = "Reattributed from " + sqlcontribution.sqlvoter.GetFullName();
                // A ContactId of 0 means no attributee yet, so the from memo gets a placeholder
                // until Find supplies a name.
                if (sqlcontributionTo.sqlvoter.ContactId.Data == 0)
                    sqlcontributionFrom.MemoText.Text = "Reattributed to ???";
                else
                    sqlcontributionFrom.MemoText.Text = "Reattributed to " + sqlcontributionTo.sqlvoter.GetFullName();

            #endregion

                // Prepare must run before SetLabels; the panels are added from first and to
                // second.
                scheduleItemFrom = new TrlDesk_Panel_FecScheduleAItem(context);
                scheduleItemFrom.Prepare();
                scheduleItemFrom.SetLabels(sqlcontributionFrom);
                cardContribution.fecScheduleA.AddItem(scheduleItemFrom);

                scheduleItemTo = new TrlDesk_Panel_FecScheduleAItem(context);
                scheduleItemTo.Prepare();
                scheduleItemTo.SetLabels(sqlcontributionTo);
                cardContribution.fecScheduleA.AddItem(scheduleItemTo);
            }
            else
            {
                // Removing the panels from Controls and nulling the rows returns the page to its
                // empty state.
                cardContribution.fecScheduleA.Controls.Remove(scheduleItemFrom);
                cardContribution.fecScheduleA.Controls.Remove(scheduleItemTo);
                scheduleItemFrom = null;
                scheduleItemTo = null;
                sqlcontributionFrom = null;
                sqlcontributionTo = null;

                // Assigned without events because OnTextChanged_Amount would write into the rows
                // just set to null.
                ctlAmount.AssignWithoutFiringEvents(0);
                ctlAttributee.Text = "";
                // Makes Update_AfterTransactionCommitted and SetControlsEnableState treat a saved
                // pair as cleared.
                deleteOccurred = true;
            }

            // SetControlsEnableState on each page consults the others' IsDataPresent, so all four
            // are refreshed after the box changes.
            SetControlsEnableState();
            this.pageEarmark.SetControlsEnableState();
            this.pageRedesignation.SetControlsEnableState();
            this.pageChargeback.SetControlsEnableState();
            this.DrawTabItemIfNeeded();
            pageUpdated = true;
            cardContribution.IndicateUpdateOccurred();        // Activate the Save button(s)
        }
        /// Find Voter
        void OnClicked_FindContributor(Object sender, LinkLabelLinkClickedEventArgs args)
        {
            // Runs a modal voter search; on OK the chosen voter and mailing address replace the
            // attributee in the to row, and the from memo and both panels are relabelled. The link
            // is enabled only while a pair exists, so the rows are not null here.
            TrlDesk_Compact_FindVoter findVoter = new TrlDesk_Compact_FindVoter(context, this);
            findVoter.LaunchAsModalDialog();

            try
            {
                // On cancel, nothing is changed; the finally block still frees the dialog.
                if (findVoter.DialogResult != DialogResult.OK)
                    return;

                sqlcontributionTo.sqlvoter.CopySelected(findVoter.sqlvoter, true, false);
                sqlcontributionTo.ContactId.Data = findVoter.sqlvoter.ContactId.Data;
                sqlcontributionTo.sqlvoter.sqladdressMailing.CopySelected(findVoter.sqlvoter.sqladdressMailing, true, false);
                this.SetAttributee();

                // The to panel is relabelled from the voter and the address, and the from panel
                // again because its memo now names the attributee.
                scheduleItemTo.SetLabels(sqlcontributionTo.sqlvoter);
                scheduleItemTo.SetLabels(sqlcontributionTo.sqlvoter.sqladdressMailing);
                sqlcontributionFrom.MemoText.Text = "Reattributed to " + sqlcontributionTo.sqlvoter.GetFullName();
                scheduleItemFrom.SetLabels(sqlcontributionFrom);
            }
            finally
            {
                findVoter.FreeResources();
            }
        }

        /// <summary>
        /// Mirrors the entered amount into both rows with opposite signs, keeping
        /// AmountAfterRefunds equal to Amount, and shows both values to 2 places, e.g. 40 gives
        /// -40.00 on the from panel and 40.00 on the to panel.
        /// </summary>
        void OnTextChanged_Amount(Object sender, EventArgs args)
        {
            sqlcontributionFrom.Amount.Data = -ctlAmount.Data;
            sqlcontributionTo.  Amount.Data =  ctlAmount.Data;
            sqlcontributionFrom.AmountAfterRefunds.Data = sqlcontributionFrom.Amount.Data;
            sqlcontributionTo.  AmountAfterRefunds.Data = sqlcontributionTo.  Amount.Data;

            scheduleItemFrom.ctlAmount.Text = ExtCore.ExtCore_Decimal.GetFormatted(context, sqlcontributionFrom.Amount.Data, 2);
            scheduleItemTo.  ctlAmount.Text = ExtCore.ExtCore_Decimal.GetFormatted(context, sqlcontributionTo.  Amount.Data, 2);
        }

        /// <summary>
        /// Both rows use the same date as their contribution date and reattribution date. The
        /// panels show it zero-padded, e.g. month 3 becomes "03" and day 7 becomes "07".
        /// </summary>
        void OnValueChanged_Date(Object sender, EventArgs args)
        {
            /// Sync
            sqlcontributionFrom.ContributionDate.Data = ctlDate.Value;
            sqlcontributionTo  .ContributionDate.Data = ctlDate.Value;
            sqlcontributionFrom.ReattributionDate.Data = ctlDate.Value;
            sqlcontributionTo.ReattributionDate.Data = ctlDate.Value;

            scheduleItemFrom.ctlMonth.Text = sqlcontributionFrom.ContributionDate.Data.Month.ToString("00");
            scheduleItemFrom.ctlDay.Text   = sqlcontributionFrom.ContributionDate.Data.Day.  ToString("00");
            scheduleItemFrom.ctlYear.Text  = sqlcontributionFrom.ContributionDate.Data.Year. ToString("0000");

            scheduleItemTo.  ctlMonth.Text = sqlcontributionTo.  ContributionDate.Data.Month.ToString("00");
            scheduleItemTo.  ctlDay.Text   = sqlcontributionTo.  ContributionDate.Data.Day.  ToString("00");
            scheduleItemTo.  ctlYear.Text  = sqlcontributionTo.  ContributionDate.Data.Year. ToString("0000");
        }

        /// <summary>
        /// Builds the controls, then loads any saved pair, and only then registers the handlers.
        /// That order keeps the Checked, Value and Data assignments in
        /// PrepareControls_UpdateExisting from rebuilding the rows or marking the page updated.
        /// </summary>
        public void PrepareControls()
        {
            ExtDesk_Layout  layout = OpenLayout();

            layout.OpenGroup();
            layout.OpenColumn(80);

            ctlReattribute = layout.CreateCheckBox("Attribute a portion of this contribution to another person.", 350);
            layout.NewLine();
            layout.OpenIndent();

            ctlDate   = layout.CreateDateTimePicker("Date", 100);
            ctlDate.ShowCheckBox = false;
            ctlAmount = layout.CreateDecimalBox("Amount", 100, 2);
            layout.NewHalfLine();

            labelAttributeTo   = layout.CreateLabel("Attribute to:", false);
            ctlAttributee = layout.CreateRichTextBox(240, 80, true);
            ctlAttributee.ReadOnly = true;
            ctlAttributee.BorderStyle = BorderStyle.FixedSingle;
            layout.NewLine();

            // Places the Find link 60 pixels left of the attributee box's left edge and 25 pixels
            // below its top, instead of at the next layout position.
            layout.x = ctlAttributee.Left - 60;
            layout.y = ctlAttributee.Top + 25;
            ctlFindContributor = layout.CreateLinkLabel("Find", OnClicked_FindContributor);

            layout.CloseIndent();
            layout.CloseColumn();
            layout.CloseGroup();

            base.CloseLayout();

            if (cardContribution.UpdateExistingRecord)
                PrepareControls_UpdateExisting();

            ctlReattribute.RegisterCheckedChanged(OnCheckChanged_Reattribute);
            ctlDate.RegisterValueChanged(OnValueChanged_Date);
            ctlAmount.RegisterTextChanged(OnTextChanged_Amount);
        }

        /// <summary>
        /// Rebuilds the saved pair from the loaded child rows. The from row is the first child
        /// flagged Reattributed; the to row is the child whose ReattributionContribId equals that
        /// from id. Without a from row the method returns and the page stays in new-entry mode; a
        /// from row without a matching to row throws.
        /// </summary>
        void PrepareControls_UpdateExisting()
        {
            foreach (System.Data.DataRow rowContribution in sqlcontributionChild.dtable.Rows)
            {
                // GetData loads the row into sqlcontributionChild's columns, and the break leaves
                // that row loaded for the copies below.
                sqlcontributionChild.GetData(rowContribution);
                if (sqlcontributionChild.Reattributed.Data)
                {   /// Because each detail record is related back to the master record by virtue of the
                    /// ParentContributionId; and becuase each detail (child) record has its own contribution
                    /// id, we cannot agregate the data in an SQL select and then extract it here.
                    InitialContributionId_ReattributeFrom = sqlcontributionChild.ContributionId.Data;
                    break;
                }
            }

            // Zero means no child is flagged Reattributed, so nothing is shown.
            if (InitialContributionId_ReattributeFrom == 0)
                return;

            sqlcontributionFrom = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionFrom.Join_Voter();
            sqlcontributionFrom.sqlvoter.JoinOuter_MailingAddress();
            this.SelectColumns(sqlcontributionFrom);
            // Copies from sqlcontributionChild, which still holds the from row loaded in the loop
            // above.
            sqlcontributionFrom.CopySelected(sqlcontributionChild, true, false);
            sqlcontributionFrom.sqlvoter.CopySelected(sqlcontributionChild.sqlvoter, true, false);
            sqlcontributionFrom.sqlvoter.sqladdressMailing.CopySelected(sqlcontributionChild.sqlvoter.sqladdressMailing, true, false);

            scheduleItemFrom = new TrlDesk_Panel_FecScheduleAItem(context);
            scheduleItemFrom.Prepare();
            scheduleItemFrom.SetLabels(sqlcontributionFrom);
            cardContribution.fecScheduleA.AddItem(scheduleItemFrom);

            foreach (System.Data.DataRow rowContribution in sqlcontributionChild.dtable.Rows)
            {
                sqlcontributionChild.GetData(rowContribution);
                if (sqlcontributionChild.ReattributionContribId.Data == InitialContributionId_ReattributeFrom)
                {   /// The detail record referencing the master record by virtue of the ReattributionContribId
                    InitialContributionId_ReattributeTo = sqlcontributionChild.ContributionId.Data;
                    break;
                }
            }

            // The exception message carries the master contact id, the master contribution id and
            // the from id.
            if (InitialContributionId_ReattributeTo == 0)
                throw new ExtCore.ExtCore_Exception("Missing the \'to\' reattribution record.  " + String.Format("Ref data = {0}/{1}/{2}",
                    sqlcontribution.ContactId.Data, sqlcontribution.ContributionId.Data, InitialContributionId_ReattributeFrom));

            sqlcontributionTo = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionTo.Join_Voter();
            sqlcontributionTo.sqlvoter.JoinOuter_MailingAddress();
            this.SelectColumns(sqlcontributionTo);
            // sqlcontributionChild now holds the to row from the second loop.
            sqlcontributionTo.CopySelected(sqlcontributionChild, true, false);
            sqlcontributionTo.sqlvoter.CopySelected(sqlcontributionChild.sqlvoter, true, false);
            sqlcontributionTo.sqlvoter.sqladdressMailing.CopySelected(sqlcontributionChild.sqlvoter.sqladdressMailing, true, false);

            scheduleItemTo = new TrlDesk_Panel_FecScheduleAItem(context);
            scheduleItemTo.Prepare();
            scheduleItemTo.SetLabels(sqlcontributionTo);
            cardContribution.fecScheduleA.AddItem(scheduleItemTo);

            // These assignments fire no handlers because the handlers are registered only after
            // this method returns.
            ctlReattribute.Checked = true;
            ctlDate.Value = sqlcontributionTo.ContributionDate.Data;
            ctlAmount.Data = sqlcontributionTo.Amount.Data;

            SetAttributee();
        }

        /// <summary>
        /// Gives every contribution table built on this page the same column set, so CopySelected
        /// between them moves the same columns. The parameter hides the field of the same name.
        /// </summary>
        private void SelectColumns(TrlCore_SqlTable_Contribution sqlcontribution)
        {
            sqlcontribution.SelectColumn(sqlcontribution.AccountFecTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.CommitteeId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.Amount);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);
            sqlcontribution.SelectColumn(sqlcontribution.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutFlag);    /// AltCond
            sqlcontribution.SelectColumn(sqlcontribution.FlagEarmarkIncoming);    /// AltCond
            sqlcontribution.SelectColumn(sqlcontribution.ParentContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);
            sqlcontribution.SelectColumn(sqlcontribution.Reattributed);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributedContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Reattribution);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributionContribId);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignated);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignation);
            sqlcontribution.SelectColumn(sqlcontribution.ElectionId);             /// AltCond
            sqlcontribution.SelectColumn(sqlcontribution.FECMemoFlag);
            sqlcontribution.SelectColumn(sqlcontribution.MemoText);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.MiddleName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Employer);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Occupation);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.AddressId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.Street);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.Street2);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.Street3);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.City);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.State);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.ZipCode);
        }

        /// <summary>
        /// Shows the to row's voter name, a CRLF, then its mailing address block; it is called
        /// after each change of attributee.
        /// </summary>
        void SetAttributee()
        {
            ctlAttributee.Text =
                sqlcontributionTo.sqlvoter.GetFullNameIfSelected() + "\r\n" +
                sqlcontributionTo.sqlvoter.sqladdressMailing.GetAddressBlockForMobile();
        }

        /// Enable
        public void SetControlsEnableState()
        {
            if (this.cardContribution.CreateNewFlag)
            {
                Disable();  /// Reattribution not allowed creating new records.
                return;
            }

            if (sqlcontribution.Reattributed.Data || sqlcontribution.Reattribution.Data)
            {   /// Original or reattribution contributions cannot be reattributed.
                Disable();
                return;
            }

            if (sqlcontribution.Redesignated.Data)
            {   /// Redesignated contributions cannot be reattributed.
                Disable();
                return;
            }

            if (sqlcontribution.ReturnedCheck.Data)
            {   /// Chargebacks cannot be reattributed.
                Disable();
                return;
            }

            if (pageEarmark.IsDataPresent())
            {   /// Reattribution not allowed if an earmark is in progress.
                Disable();
                return;
            }

            if (pageRedesignation.IsDataPresent())
            {   /// Reattribution not allowed if a redesignation is in progress.
                Disable();
                return;
            }

            if (pageChargeback.IsDataPresent())
            {   /// Reattribution not allowed if a chargeback is in progress.
                Disable();
                return;
            }

            ctlReattribute.Enabled = true;

            // After a commit with the box checked, this id is non-zero, so the update rules below
            // then apply.
            if (InitialContributionId_ReattributeFrom == 0)
            {   /// Non-update
                if (ctlReattribute.Checked)
                {   /// The amount that is to be attributed may be changed
                    ctlAmount.EnableAsUpdatable();
                    ctlDate.EnableAsUpdatable();
                    labelAttributeTo.Enabled = true;
                    ctlAttributee.Enabled    = true;
                    ctlFindContributor.Enabled  = true;
                }
                else
                {   /// If the box is not filled, no reattribution is in process.
                    ctlAmount.Disable();
                    ctlDate.Disable();
                    labelAttributeTo.Enabled = false;
                    ctlAttributee.Enabled    = false;
                    ctlFindContributor.Enabled  = false;
                }
            }
            else
            {   /// Update
                if (ctlReattribute.Checked)
                {
                    if (deleteOccurred)
                    {   /// Prior reattributions had been deleted, so all fields can be changed.
                        ctlDate.EnableAsUpdatable();
                        ctlAmount.EnableAsUpdatable();
                        labelAttributeTo.Enabled = true;
                        ctlAttributee.Enabled    = true;
                        ctlFindContributor.Enabled  = true;
                    }
                    else
                    {   /// Fields associated with earlier reattributions cannot be changed; a 'find' button is unnecessary for update.
                        // Saved values are shown read-only; changing them means unchecking, which
                        // sets deleteOccurred, and checking again.
                        ctlDate.EnableAsReadOnly();
                        ctlAmount.EnableAsReadOnly();
                        labelAttributeTo.Enabled = true;
                        ctlAttributee.Enabled    = true;
                        ctlFindContributor.Enabled  = false;
                    }
                }
                else
                {   /// If the box is not filled, no reattribution is in process.
                    ctlDate.Disable();
                    ctlAmount.Disable();
                    labelAttributeTo.Enabled = false;
                    ctlAttributee.Enabled    = false;
                    ctlFindContributor.Enabled  = false;
                }
            }

            /// Cannot reattribute outgoing earmarks
            if (cardContribution.pageEarmark.ctlEarmarkOutgoing.Checked)
                Disable();
        }

        /// <summary>
        /// Runs inside the save transaction. Any saved pair is deleted, to row first and then the
        /// from row it points at, before the current pair is inserted, even if nothing in it
        /// changed. Unchecking with a saved pair only deletes.
        /// </summary>
        public override void Update_After(ExtCore_SqlConn sqlconn)
        {
            if (!pageUpdated)
                return;

            if (this.ctlReattribute.Checked)
            {
                if (InitialContributionId_ReattributeFrom != 0)
                {
                    this.sqlcontributionChild.SqlDelete(sqlconn, InitialContributionId_ReattributeTo);
                    this.sqlcontributionChild.SqlDelete(sqlconn, InitialContributionId_ReattributeFrom);
                }

                // Both links on the from row point to the master contribution.
                sqlcontributionFrom.ParentContributionId.Data = sqlcontribution.ContributionId.Data;
                sqlcontributionFrom.ReattributedContribId.Data = sqlcontribution.ContributionId.Data; /// Hand Off
                // The from row is inserted first because the to row stores the from row's
                // ContributionId in ReattributionContribId.
                sqlcontributionFrom.SqlInsert(sqlconn);

                sqlcontributionTo.ParentContributionId.Data = sqlcontribution.ContributionId.Data;
                sqlcontributionTo.ReattributionContribId.Data = sqlcontributionFrom.ContributionId.Data;
                sqlcontributionTo.SqlInsert(sqlconn);
            }
            else
            {
                if (InitialContributionId_ReattributeFrom != 0)
                {
                    this.sqlcontributionChild.SqlDelete(sqlconn, InitialContributionId_ReattributeTo);
                    this.sqlcontributionChild.SqlDelete(sqlconn, InitialContributionId_ReattributeFrom);
                }
            }

            return;
        }

        /// <summary>
        /// After commit, removes the old from row from the owner table, records the new pair's ids,
        /// and writes the new from row into the owner table. Resetting the flags and ids moves the
        /// page into its update-mode enable rules.
        /// </summary>
        public override void Update_AfterTransactionCommitted()
        {
            if (!pageUpdated)
                return;

            if (InitialContributionId_ReattributeFrom != 0)
            {   /// Update; remove any prior existing row and view row(s).
                ((TrlCore_SqlTable_Contribution)cardContribution.sqlcontributionOwner).DeleteDataRowAlternate(InitialContributionId_ReattributeFrom);

                InitialContributionId_ReattributeFrom = 0;
                InitialContributionId_ReattributeTo   = 0;
            }

            if (ctlReattribute.Checked)
            {   
                InitialContributionId_ReattributeFrom = sqlcontributionFrom.ContributionId.Data;
                InitialContributionId_ReattributeTo   = sqlcontributionTo.  ContributionId.Data;
                WriteDataRowAlternate(sqlcontributionFrom);   /// Write out the from linked record (alternate for insert after ...)
            }

            pageUpdated   = false;
            deleteOccurred = false;
            SetControlsEnableState();          /// Set prior to drawing tab - enables reset dirty.
        }

        /// <summary>
        /// Returns 1 after showing the first failing message, or 0 when valid; nothing is checked
        /// while the box is unchecked. With AmountAfterRefunds 100.00, an amount of 100.00 passes
        /// and 100.01 is rejected.
        /// </summary>
        public int Validate()
        {
            if (ctlReattribute.Checked)
            {
                if (sqlcontributionTo.sqlvoter.ContactId.Data == 0)
                {
                    ExtDesk_MessageBox.DisplayError("Please select the person to whom a portion of this contribution" +
                                         " is to be attributed.");
                    return 1;
                }

                if (ctlAmount.Data == 0)
                {
                    ExtDesk_MessageBox.DisplayError("Please specify the reattribution amount.");
                    return 1;
                }

                if (ctlAmount.Data > sqlcontribution.AmountAfterRefunds.Data)
                {
                    ExtDesk_MessageBox.DisplayError(this, "The reattribution amount must not be greater than the contribution amount.");
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Disables all six reattribution controls, including the checkbox itself.
        /// </summary>
        void Disable()
        {
            this.ctlReattribute.Enabled = false;
            this.ctlAmount.Disable();
            this.ctlDate.Disable();
            this.labelAttributeTo.Enabled = false;
            this.ctlAttributee.Enabled = false;
            this.ctlFindContributor.Enabled = false;
        }

        /// <summary>
        /// Adds the given row to the owner table as an openable line, then restores the owner
        /// table's column values from the row that was current before. The finally block makes that
        /// restore happen even if adding fails.
        /// </summary>
        void WriteDataRowAlternate(TrlCore_SqlTable_Contribution sqlcontributionReattributeFromOrTo)
        {
            TrlCore_SqlTable_Contribution sqlcontribution = cardContribution.sqlcontributionOwner;
            System.Data.DataRow drow = sqlcontribution.drow;

            try
            {
                // Clears the owner's column values so that only the columns copied next are
                // carried into the new row.
                sqlcontribution.SqlInitialize();
                sqlcontribution.CopySelected(sqlcontributionReattributeFromOrTo, true, false);

                sqlcontribution.Include.Data = true;
                sqlcontribution.LineCommand.Text = "Open";

                // Compares the saved current row's id with the master id. When they match, names
                // the reattribution row lacks are copied from that row, but only for columns the
                // owner table selected.
                if (sqlcontribution.ContributionId.GetData(drow) == this.sqlcontribution.ContributionId.Data)
                {   /// These are for TrlDesk_Panel_Contribution.Open ... to assist with re-opening a card in update mode ...
                    if (sqlcontribution.sqlcommittee.CommitteeName.Selected)        /// Used for LinkClicked
                        sqlcontribution.sqlcommittee.CommitteeName.Text = sqlcontribution.sqlcommittee.CommitteeName.GetText(drow);

                    if (sqlcontribution.sqlelection.ElectionName.Selected)         /// Used for LinkClicked
                        sqlcontribution.sqlelection.ElectionName.Text = sqlcontribution.sqlelection.ElectionName.GetText(drow);

                    if (sqlcontribution.sqlevent.EventName.Selected)                /// Used for Event Link Click Handling
                        sqlcontribution.sqlevent.EventName.Text = sqlcontribution.sqlevent.EventName.GetText(drow);

                    if (sqlcontribution.sqlpaymentmethod.Description.Selected)
                        sqlcontribution.sqlpaymentmethod.Description.Text = sqlcontribution.sqlpaymentmethod.Description.GetText(drow);
                }

                /// Set the alternate updatable data row (otherwise, will be created upon re-entry to a new card)
                sqlcontribution.CreateDataRow();
            }
            finally
            {   /// drow expected now to exist in openedcards ...
                sqlcontribution.GetData(drow);
            }
        }
    }
}
