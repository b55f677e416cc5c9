/*
 * Provides a tab page on a contribution card that moves part of a contribution to another election
 * by creating a pair of child contribution records. Checking the box builds a "from" record
 * carrying a negative amount under the original election and a "to" record carrying the positive
 * amount under the chosen election, each shown as a Schedule A line on the card. The amount, date
 * and election handlers keep both records and their Schedule A panels in step. When an existing
 * contribution already has such a pair, the page loads and links the two records and shows them
 * read-only. Saving first deletes any old pair and then inserts the new one inside the owner's
 * transaction, and afterwards mirrors the change in the card's grid table.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
    /// <summary>
    /// Tab page on the contribution card. Its owner must assign sqlcontribution, and
    /// sqlcontributionChild when updating an existing record, before calling PrepareControls.
    /// </summary>
    public class TrlDesk_TabPage_Contribution_Disclosure_Redesignation : ExtDesk_TabPage_CardComponent {
        /// <summary>
        /// Set by the checkbox handler. Update_After and Update_AfterTransactionCommitted do
        /// nothing unless it is true, and the commit step clears it.
        /// </summary>
        private bool pageUpdated;
        /// <summary>
        /// Becomes true when the box is unchecked. An existing pair then counts as replaced, so a
        /// later re-check lets the new amount and date be edited.
        /// </summary>
        private bool deleteOccurred;
        /// <summary>
        /// ContributionId of the stored "from" record, or 0 when none exists. Zero selects the
        /// new-redesignation branches in SetControlsEnableState and Update_After.
        /// </summary>
        private int InitialContributionId_RedesignateFrom;
        /// <summary>
        /// ContributionId of the stored "to" record that points at the "from" record. It is only
        /// meaningful while the "from" id is nonzero.
        /// </summary>
        private int InitialContributionId_RedesignateTo;

        private ExtDesk_CheckBox                    ctlRedesignate;
        private ExtDesk_DecimalBox                  ctlAmount;
        private ExtDesk_DateTimePicker              ctlDate;
        private ExtDesk_ComboBox                    ctlElection;
        private TrlDesk_Panel_FecScheduleAItem      scheduleItemFrom;
        private TrlDesk_Panel_FecScheduleAItem      scheduleItemTo;
        /// <summary>
        /// The parent contribution being edited. It supplies the original election, the amounts,
        /// the flags and the ContributionId that becomes both children's parent id.
        /// </summary>
        public  TrlCore_SqlTable_Contribution       sqlcontribution;
        /// <summary>
        /// Child records of the parent, scanned by row to find an existing redesignation pair. It
        /// also performs the deletes in Update_After.
        /// </summary>
        public  TrlCore_SqlTable_Contribution       sqlcontributionChild;     
        /// <summary>
        /// The negative-amount record under the original election. It is null until the box is
        /// checked or an existing pair is loaded.
        /// </summary>
        private TrlCore_SqlTable_Contribution       sqlcontributionFrom;
        /// <summary>
        /// The positive-amount record under the target election, linked to the "from" record
        /// through RedesignationContribId when saved.
        /// </summary>
        private TrlCore_SqlTable_Contribution       sqlcontributionTo;


        /// <summary>
        /// Hides the base context with a typed view so that global election and committee data can
        /// be reached.
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

        private TrlDesk_Card_Contribution cardContribution {
            get {
                return (TrlDesk_Card_Contribution) cardOwner;
            }
        }

        private TrlDesk_TabPage_Contribution_Disclosure_Chargeback pageChargeback {
            get {
                return cardContribution.pageChargeback;
            }
        }

        private TrlDesk_TabPage_Contribution_Disclosure_Earmark pageEarmark {
            get {
                return cardContribution.pageEarmark;
            }
        }

        private TrlDesk_TabPage_Contribution_Disclosure_Reattribution pageReattribution {
            get {
                return cardContribution.pageReattribution;
            }
        }

        public TrlDesk_TabPage_Contribution_Disclosure_Redesignation(TrlCore_Context context, TrlDesk_Card_Contribution cardContribution) : base(context, cardContribution, "Redesignation") {

        }
  
        /// <summary>
        /// Reports whether this page holds a redesignation. SetControlsEnableState disables this
        /// page whenever a sibling page's own IsDataPresent returns true.
        /// </summary>
        public override bool IsDataPresent() {
            if (ctlRedesignate.Checked)
                return true;

            return false;
        }

        /// <summary>
        /// Fills the election combo with every election except the contribution's current one,
        /// storing each ElectionId as the item id. GetData(eob) loads row eob into the election
        /// table's column fields before they are read.
        /// </summary>
        private void LoadElections() {
            for (int eob = 0; eob < context.global.sqlelection.dtable.Rows.Count; eob++) {
                context.global.sqlelection.GetData(eob);

                if (context.global.sqlelection.ElectionId.Data != sqlcontribution.ElectionId.Data)
                    ctlElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data);
            }
        }

        public void OnAmountChanged(decimal decAmount) {

        }

        /// <summary>
        /// With the box checked, this builds fresh "from" and "to" copies of the parent and adds a
        /// Schedule A panel for each. With it unchecked, it drops them and marks the old pair as
        /// deleted. Either way it refreshes enable states and flags the page as updated.
        /// </summary>
        private void OnCheckChanged_Designate(object sender, EventArgs args) {
            if (ctlRedesignate.Checked) {
                ctlDate.AssignWithoutFiringEvents(sqlcontribution.ContributionDate.Data);

                //
                // We're going to repurpose the amount and election controls.  The amount control now specifies how much of the
                //  contribution will be moved and the selected election is the one to which the amount will be moved.
                //

                ctlAmount.AssignWithoutFiringEvents(0);
                // Defaults the target to the committee's next election without firing events,
                // because the election handler writes into the "from" and "to" records, which are
                // not rebuilt yet at this point.
                ctlElection.SetIndex_Id_WithoutFiringEvents(context.global.sqlcommitteeLogon.ElectionNextId.Data);

                // 
                // These two new contribution records will reflect the redesignation.
                //  We start with the following common components:
                // 
                // Same:        - Id of contribution, parent contribution, etc.
                // Same:        - Disclosure comment (text and code).
                // Same:        - Reference (i.e. check) number.
                // Same:        - Payment method (code), if check -> account FEC type
                // Same:        - Voter
                //

                sqlcontributionFrom = new TrlCore_SqlTable_Contribution(context);
                // Joins voter and mailing address first, since SelectColumns selects columns of
                // both joined tables.
                sqlcontributionFrom.Join_Voter();
                sqlcontributionFrom.sqlvoter.JoinOuter_MailingAddress();

                SelectColumns(context, sqlcontributionFrom);
                sqlcontributionFrom.CopySelected(sqlcontribution, true, false);
                sqlcontributionFrom.sqlvoter.CopySelected(sqlcontribution.sqlvoter, true, false);
                sqlcontributionFrom.sqlvoter.sqladdressMailing.CopySelected(sqlcontribution.sqlvoter.sqladdressMailing, true, false);

                //
                // Less:        - Amount.
                // Plus:        - Redesignated set |= true
                //              - Date
                //

                sqlcontributionFrom.Redesignated.Data = true;
                sqlcontributionFrom.ContributionDate.Data = ctlDate.Value;

                // The amount control was just reset to 0, so both records start at 0.
                // OnTextChanged_Amount fills them in as the user types.
                sqlcontributionFrom.Amount.Data =                   -ctlAmount.Data;
                sqlcontributionFrom.AmountAfterRefunds.Data =       -ctlAmount.Data;

                sqlcontributionTo = new TrlCore_SqlTable_Contribution(context);
                sqlcontributionTo.Join_Voter();
                sqlcontributionTo.sqlvoter.JoinOuter_MailingAddress();

                SelectColumns(context, sqlcontributionTo);
                sqlcontributionTo.CopySelected(sqlcontribution, true, false);
                sqlcontributionTo.sqlvoter.CopySelected(sqlcontribution.sqlvoter, true, false);
                sqlcontributionTo.sqlvoter.sqladdressMailing.CopySelected(sqlcontribution.sqlvoter.sqladdressMailing, true, false);

                //
                // Plus:        - Amount.
                // Plus:        - Election Id.
                // Plus:        - Redesignation set |= true.
                // Plus:        - Date
                //

                sqlcontributionTo.ElectionId.Data = context.global.sqlcommitteeLogon.ElectionNextId.Data;
                sqlcontributionTo.Redesignation.Data = true;
                sqlcontributionTo.ContributionDate.Data = ctlDate.Value;

                sqlcontributionTo.Amount.Data =                     ctlAmount.Data;
                sqlcontributionTo.AmountAfterRefunds.Data =         ctlAmount.Data;

                //
                // Schedule A line comments
                // 

                sqlcontributionFrom.MemoText.Text = "Redesignated to " + context.global.GetElectionName(sqlcontributionTo.ElectionId.Data);
                sqlcontributionTo.MemoText.Text = "Redesignated from " + context.global.GetElectionName(sqlcontribution.ElectionId.Data);

                scheduleItemFrom = new TrlDesk_Panel_FecScheduleAItem(context);
                scheduleItemFrom.Prepare();
                scheduleItemFrom.SetLabels(sqlcontributionFrom);
                cardContribution.fecScheduleA.AddItem(scheduleItemFrom);

                scheduleItemTo = new TrlDesk_Panel_FecScheduleAItem(context);
                scheduleItemTo.Prepare();
                scheduleItemTo.SetLabels(sqlcontributionTo);
                cardContribution.fecScheduleA.AddItem(scheduleItemTo);
            } else {
                // Removes both Schedule A panels from the card before the references are dropped,
                // so no stale lines remain displayed.
                cardContribution.fecScheduleA.Controls.Remove(scheduleItemFrom);
                cardContribution.fecScheduleA.Controls.Remove(scheduleItemTo);

                scheduleItemFrom = null;
                scheduleItemTo = null;
                sqlcontributionFrom = null;
                sqlcontributionTo = null;

                ctlAmount.AssignWithoutFiringEvents(0);
                ctlElection.Text = "";
                deleteOccurred = true;
            }

            // Checking or unchecking changes which disclosures are allowed, so this page and the
            // earmark, reattribution and chargeback pages all recompute their enabled controls.
            SetControlsEnableState();
            pageEarmark.SetControlsEnableState();
            pageReattribution.SetControlsEnableState();
            pageChargeback.SetControlsEnableState();
            DrawTabItemIfNeeded();
            pageUpdated = true;
            cardContribution.IndicateUpdateOccurred();
        }

        /// <summary>
        /// Retargets the "to" record to the newly selected election and renames the election in the
        /// "from" memo. The "to" memo still names the original election, so it is left unchanged.
        /// </summary>
        private void OnSelectedIndexChanged_Election(object sender, System.EventArgs args) {
            sqlcontributionFrom.MemoText.Text = "Redesignated to " + ctlElection.Text;
            scheduleItemFrom.SetLabels(sqlcontributionFrom);

            sqlcontributionTo.ElectionId.Data = ctlElection.GetId();
            scheduleItemTo.SetLabels(sqlcontributionTo);
        }

        /// <summary>
        /// Mirrors the typed amount into both records with opposite signs. For example, 250 gives
        /// "from" -250.00 and "to" 250.00 on the Schedule A panels, and AmountAfterRefunds matches
        /// Amount on each.
        /// </summary>
        private void OnTextChanged_Amount(object sender, System.EventArgs args) {
            sqlcontributionFrom.Amount.Data = -ctlAmount.Data;
            sqlcontributionTo.Amount.Data = ctlAmount.Data;

            sqlcontributionFrom.AmountAfterRefunds.Data = sqlcontributionFrom.Amount.Data;
            sqlcontributionTo.AmountAfterRefunds.Data = sqlcontributionTo.Amount.Data;

            scheduleItemFrom.ctlAmount.Text = ExtCore_Decimal.GetFormatted(context, sqlcontributionFrom.Amount.Data, 2);
            scheduleItemTo.ctlAmount.Text = ExtCore_Decimal.GetFormatted(context, sqlcontributionTo.Amount.Data, 2);
        }

        /// <summary>
        /// Puts the chosen date on both records and refreshes the zero-padded month, day and year
        /// fields of both panels. For example, month 3 shows as "03".
        /// </summary>
        private void OnValueChanged_Date(object sender, System.EventArgs args) {
            sqlcontributionFrom.ContributionDate.Data = ctlDate.Value;
            sqlcontributionTo.ContributionDate.Data = ctlDate.Value;

            scheduleItemFrom.ctlMonth.Text = sqlcontributionFrom.ContributionDate.Data.Month.ToString("00");
            scheduleItemFrom.ctlDay.Text = sqlcontributionFrom.ContributionDate.Data.Day.ToString("00");
            scheduleItemFrom.ctlYear.Text = sqlcontributionFrom.ContributionDate.Data.Year.ToString("0000");

            scheduleItemTo.ctlMonth.Text = sqlcontributionTo.ContributionDate.Data.Month.ToString("00");
            scheduleItemTo.ctlDay.Text = sqlcontributionTo.ContributionDate.Data.Day.ToString("00");
            scheduleItemTo.ctlYear.Text = sqlcontributionTo.ContributionDate.Data.Year.ToString("0000");
        }

        /// <summary>
        /// Builds the checkbox and the indented date, amount and election controls, then loads the
        /// election list and any existing pair. Handlers are registered last, so the values that
        /// PrepareControls_UpdateExisting assigns, including Checked = true, do not trigger
        /// OnCheckChanged_Designate and build a new pair.
        /// </summary>
        public void PrepareControls() {
            ExtDesk_Layout ctllayout = OpenLayout();

            ctllayout.OpenGroup();
            ctllayout.OpenColumn(80);

            ctlRedesignate = ctllayout.CreateCheckBox("Designate a portion of this contribution for another election.", 350);

            ctllayout.NewLine();
            ctllayout.OpenIndent();

            ctlDate = ctllayout.CreateDateTimePicker("Date", 100);
            ctlDate.ShowCheckBox = false;
            ctlAmount = ctllayout.CreateDecimalBox("Amount", 100, 2);
            ctlElection = ctllayout.CreateComboBox("Election", 160, 255);

            ctllayout.CloseIndent();
            ctllayout.CloseColumn();
            ctllayout.CloseGroup();

            CloseLayout();

            LoadElections();

            if (cardContribution.UpdateExistingRecord)
                PrepareControls_UpdateExisting();

            ctlRedesignate.RegisterCheckedChanged(OnCheckChanged_Designate);
            ctlDate.RegisterValueChanged(OnValueChanged_Date);
            ctlAmount.RegisterTextChanged(OnTextChanged_Amount);
            ctlElection.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Election);
        }

        /// <summary>
        /// Finds the first child flagged Redesignated as the "from" record, then the child whose
        /// RedesignationContribId points at it as the "to" record. It copies each child while its
        /// row is current and shows both on Schedule A.
        /// </summary>
        private void PrepareControls_UpdateExisting() {
            foreach (System.Data.DataRow dr in sqlcontributionChild.dtable.Rows) {
                sqlcontributionChild.GetData(dr);

                if (sqlcontributionChild.Redesignated.Data) {
                    InitialContributionId_RedesignateFrom = sqlcontributionChild.ContributionId.Data;
                    break;
                }
            }

            // Without a "from" child there is no redesignation to show, and the page stays in its
            // new-entry state.
            if (InitialContributionId_RedesignateFrom == 0)
                return;

            sqlcontributionFrom = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionFrom.Join_Voter();
            sqlcontributionFrom.sqlvoter.JoinOuter_MailingAddress();

            SelectColumns(context, sqlcontributionFrom);
            // The first loop stopped on the "from" row, so the child table's current data is that
            // record. This copy must happen before the second loop moves to another row.
            sqlcontributionFrom.CopySelected(sqlcontributionChild, true, false);
            sqlcontributionFrom.sqlvoter.CopySelected(sqlcontributionChild.sqlvoter, true, false);
            sqlcontributionFrom.sqlvoter.sqladdressMailing.CopySelected(sqlcontributionChild.sqlvoter.sqladdressMailing, true, false);

            scheduleItemFrom = new TrlDesk_Panel_FecScheduleAItem(context);
            scheduleItemFrom.Prepare();
            scheduleItemFrom.SetLabels(sqlcontributionFrom);
            cardContribution.fecScheduleA.AddItem(scheduleItemFrom);

            foreach (System.Data.DataRow dr in sqlcontributionChild.dtable.Rows) {
                sqlcontributionChild.GetData(dr);

                if (sqlcontributionChild.RedesignationContribId.Data == InitialContributionId_RedesignateFrom) {
                    InitialContributionId_RedesignateTo = sqlcontributionChild.ContributionId.Data;
                    break;
                }
            }

            // A "from" record without its matching "to" record cannot be displayed or rebuilt, so
            // loading stops with an exception carrying the contact, contribution and "from" ids.
            if (InitialContributionId_RedesignateTo == 0)
                throw new ExtCore_Exception(
                  "Missing the 'to' redesignation record.  " +
                  String.Format("Ref data = {0}/{1}/{2}", sqlcontribution.ContactId.Data, sqlcontribution.ContributionId.Data, InitialContributionId_RedesignateFrom),
                  "C:\\Users\\developer\\source\\repos\\TrailBlazer\\Source\\TrlDesk_Page\\TrlDesk_TabPage_Contribution_Disclosure_Redesignation.cs",
                  "PrepareControls_UpdateExisting",
                  273);

            sqlcontributionTo = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionTo.Join_Voter();
            sqlcontributionTo.sqlvoter.JoinOuter_MailingAddress();

            SelectColumns(context, sqlcontributionTo);
            sqlcontributionTo.CopySelected(sqlcontributionChild, true, false);
            sqlcontributionTo.sqlvoter.CopySelected(sqlcontributionChild.sqlvoter, true, false);
            sqlcontributionTo.sqlvoter.sqladdressMailing.CopySelected(sqlcontributionChild.sqlvoter.sqladdressMailing, true, false);

            scheduleItemTo = new TrlDesk_Panel_FecScheduleAItem(context);
            scheduleItemTo.Prepare();
            scheduleItemTo.SetLabels(sqlcontributionTo);
            cardContribution.fecScheduleA.AddItem(scheduleItemTo);

            // The controls take their values from the "to" record, whose amount is the positive
            // moved amount.
            ctlRedesignate.Checked = true;

            ctlDate.Value = sqlcontributionTo.ContributionDate.Data;

            ctlAmount.Data = sqlcontributionTo.Amount.Data;
            ctlElection.SetIndex_Id(sqlcontributionTo.ElectionId.Data);
        }

        /// <summary>
        /// Selects the contribution, voter and mailing-address columns that each new "from" or "to"
        /// table uses. It is called before that table's CopySelected calls and after both joins,
        /// since it touches sqlvoter and sqladdressMailing.
        /// </summary>
        static public void SelectColumns(TrlCore_Context context, TrlCore_SqlTable_Contribution sqlcontribution) {
            sqlcontribution.SelectColumn(sqlcontribution.AccountFecTypeId);

            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.CommitteeId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);

            sqlcontribution.SelectColumn(sqlcontribution.Amount);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);

            sqlcontribution.SelectColumn(sqlcontribution.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.CheckNumber);

            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutFlag);
            sqlcontribution.SelectColumn(sqlcontribution.FlagEarmarkIncoming);
            sqlcontribution.SelectColumn(sqlcontribution.ParentContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);
            sqlcontribution.SelectColumn(sqlcontribution.Reattributed);
            sqlcontribution.SelectColumn(sqlcontribution.Reattribution);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignated);
            sqlcontribution.SelectColumn(sqlcontribution.RedesignatedContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignation);
            sqlcontribution.SelectColumn(sqlcontribution.RedesignationContribId);
            sqlcontribution.SelectColumn(sqlcontribution.ElectionId);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheckContributionId);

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
        /// The whole page is disabled for new contributions, for records that are themselves
        /// redesignation or reattribution parts or returned checks, and while any sibling
        /// disclosure page holds data. Otherwise the checkbox is enabled, and the other controls
        /// follow the branches below.
        /// </summary>
        public void SetControlsEnableState() {
            if (cardContribution.CreateNewFlag) {
                Disable();
            } else if (sqlcontribution.Redesignated.Data || sqlcontribution.Redesignation.Data) {
                Disable();
            } else if (sqlcontribution.Reattributed.Data) {
                Disable();
            } else if (sqlcontribution.ReturnedCheck.Data) {
                Disable();
            } else if (pageEarmark.IsDataPresent()) {
                Disable();
            } else if (pageReattribution.IsDataPresent()) {
                Disable();
            } else if (pageChargeback.IsDataPresent()) {
                Disable();
            } else {
                ctlRedesignate.Enabled = true;

                // With no stored pair, the date, amount and election controls are editable exactly
                // while the box is checked.
                if (InitialContributionId_RedesignateFrom == 0) {
                    if (ctlRedesignate.Checked) {
                        ctlDate.EnableAsUpdatable();
                        ctlAmount.EnableAsUpdatable();
                        ctlElection.EnableAsUpdatable();
                    } else {
                        ctlDate.Disable();
                        ctlAmount.Disable();
                        ctlElection.Disable();
                    }
                } else {
                    if (ctlRedesignate.Checked) {
                        // A stored pair stays read-only until the box has been unchecked, which
                        // marks it for deletion, after which the rebuilt pair is editable.
                        // Election stays enabled whenever the box is checked.
                        if (deleteOccurred) {
                            ctlDate.EnableAsUpdatable();
                            ctlAmount.EnableAsUpdatable();
                            ctlElection.Enabled = true;
                        } else {
                            ctlDate.EnableAsReadOnly();
                            ctlAmount.EnableAsReadOnly();
                            ctlElection.Enabled = true;
                        }
                    } else {
                        ctlDate.Disable();
                        ctlAmount.Disable();
                        ctlElection.Enabled = false;
                    }
                }

                // An outgoing earmark on the earmark page overrides all of the above and disables
                // this page.
                if (cardContribution.pageEarmark.ctlEarmarkOutgoing.Checked)
                    Disable();
            }
        }
        /// <summary>
        /// Runs inside the card's save. Any stored pair is deleted, and if the box is checked a new
        /// pair is inserted, each with the parent as ParentContributionId.
        /// </summary>
        public override void Update_After(ExtCore_SqlConn sqlconn) {
            if (!pageUpdated)
                return;

            if (ctlRedesignate.Checked) {
                // 
                // Delete-then-insert avoids any problems with computed parent Id's.
                //

                if (InitialContributionId_RedesignateFrom != 0) {
                    // The "to" record is deleted before the "from" record it points at through
                    // RedesignationContribId.
                    sqlcontributionChild.SqlDelete(sqlconn, InitialContributionId_RedesignateTo);
                    sqlcontributionChild.SqlDelete(sqlconn, InitialContributionId_RedesignateFrom);
                }

                // 
                // Child record gets updated by parent
                //

                sqlcontributionFrom.ParentContributionId.Data = sqlcontribution.ContributionId.Data;
                // The "from" record points back at the parent through RedesignatedContribId.
                sqlcontributionFrom.RedesignatedContribId.Data = sqlcontribution.ContributionId.Data;
                sqlcontributionFrom.SqlInsert(sqlconn);

                sqlcontributionTo.ParentContributionId.Data = sqlcontribution.ContributionId.Data;
                // Reads the "from" record's ContributionId after its insert has run, so the two
                // inserts must stay in this order.
                sqlcontributionTo.RedesignationContribId.Data = sqlcontributionFrom.ContributionId.Data;
                sqlcontributionTo.SqlInsert(sqlconn);
            } else {
                if (InitialContributionId_RedesignateFrom != 0) {
                    sqlcontributionChild.SqlDelete(sqlconn, InitialContributionId_RedesignateTo);
                    sqlcontributionChild.SqlDelete(sqlconn, InitialContributionId_RedesignateFrom);
                }
            }
        }

        /// <summary>
        /// After commit, the card's grid table is brought in line with the database. Old pair rows
        /// are removed by id, and the new ids are recorded and added as rows. It then resets the
        /// flags, so a saved pair shows read-only.
        /// </summary>
        public override void Update_AfterTransactionCommitted() {
            if (!pageUpdated)
                return;

            if (InitialContributionId_RedesignateFrom != 0) {
                cardContribution.sqlcontributionOwner.DeleteDataRowAlternate(InitialContributionId_RedesignateFrom);
                cardContribution.sqlcontributionOwner.DeleteDataRowAlternate(InitialContributionId_RedesignateTo);

                InitialContributionId_RedesignateFrom = 0;
                InitialContributionId_RedesignateTo = 0;
            }

            if (ctlRedesignate.Checked) {
                InitialContributionId_RedesignateFrom = sqlcontributionFrom.ContributionId.Data;
                InitialContributionId_RedesignateTo = sqlcontributionTo.ContributionId.Data;

                InsertDataRow(sqlcontributionFrom);
                InsertDataRow(sqlcontributionTo);
            }

            pageUpdated = false;
            deleteOccurred = false;

            SetControlsEnableState();
        }

        /// <summary>
        /// Returns 1 after showing the first failing check, and 0 when the redesignation is
        /// acceptable or unchecked. For example, with 500 left after refunds, an amount of 600 is
        /// rejected and 500 is accepted.
        /// </summary>
        public int Validate() {
            if (ctlRedesignate.Checked) {
                if (ctlAmount.Data == 0) {
                    ExtDesk_MessageBox.DisplayError("Please specify the redesignation amount.");
                    return 1;
                }

                if (ctlAmount.Data > sqlcontribution.AmountAfterRefunds.Data) {
                    ExtDesk_MessageBox.DisplayError(this, "The redesignation amount must not be greater than the contribution amount.");
                    return 1;
                }

                // SelectedIndex -1 means no election has been picked, for example after unchecking
                // cleared the combo text.
                if (ctlElection.SelectedIndex == -1) {
                    ExtDesk_MessageBox.DisplayError("Please select the election to which a portion of this contribution is to be designated.");
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Disables the checkbox as well as the three detail controls.
        /// </summary>
        private void Disable() {
            ctlRedesignate.Enabled = false;
            ctlDate.Disable();
            ctlAmount.Disable();
            ctlElection.Disable();
        }

        /// <summary>
        /// Adds a grid row for the given child to the card's owner table. The row is added only
        /// when the owner's current row is this parent, and it copies the committee, event and
        /// payment names from that row and the election name from the child's election. The current
        /// row is saved first and restored in finally, even if a step throws.
        /// </summary>
        private void InsertDataRow(TrlCore_SqlTable_Contribution sqlcontributionCommon) {
            TrlCore_SqlTable_Contribution sqlcontributionGrid = cardContribution.sqlcontributionOwner;
            System.Data.DataRow drow = sqlcontributionGrid.drow;

            try {
                sqlcontributionGrid.SqlInitialize();
                sqlcontributionGrid.CopySelected(sqlcontributionCommon, true, false);

                sqlcontributionGrid.Include.Data = true;
                sqlcontributionGrid.LineCommand.Text = "Open";

                if (sqlcontributionGrid.ContributionId.GetData(drow) == sqlcontribution.ContributionId.Data) {
                    if (sqlcontributionGrid.ContributionId.GetData(drow) == sqlcontribution.ContributionId.Data) {
                        if (sqlcontributionGrid.sqlcommittee.CommitteeName.Selected) sqlcontributionGrid.sqlcommittee.CommitteeName.Text = sqlcontributionGrid.sqlcommittee.CommitteeName.GetText(drow);
                        if (sqlcontributionGrid.sqlelection.ElectionName.Selected) sqlcontributionGrid.sqlelection.ElectionName.Text = context.global.GetElectionName(sqlcontributionCommon.ElectionId.Data);
                        if (sqlcontributionGrid.sqlevent.EventName.Selected) sqlcontributionGrid.sqlevent.EventName.Text = sqlcontributionGrid.sqlevent.EventName.GetText(drow);
                        if (sqlcontributionGrid.sqlpaymentmethod.Description.Selected) sqlcontributionGrid.sqlpaymentmethod.Description.Text = sqlcontributionGrid.sqlpaymentmethod.Description.GetText(drow);
                    }

                    sqlcontributionGrid.CreateDataRow();
                }
            } finally {
                sqlcontributionGrid.GetData(drow);
            }
        }
    }
}
