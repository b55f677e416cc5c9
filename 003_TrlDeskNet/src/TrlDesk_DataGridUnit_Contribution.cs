/*
 * Shows one voter's contributions in a grid and opens a contribution card to add or edit them.
 * Construction and the Prepare routines build the shared sqlcontribution table, its SQL select
 * list and the grid columns, picking a non-profit, FEC or political layout from the application
 * mode. ActionNew and OnClickEdit launch the card. In disclosure mode the card saves on its own
 * and reports back through OnRecordCreated or OnRecordUpdated. Otherwise the card runs as a modal
 * dialog, and its values are copied back into the grid's table from a reference taken before
 * launch. sqldatabasetrl must be set before Prepare_CreateTable, and sqlvoter and FormCardVoter
 * must be set before a card can open.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
    /// <summary>
    /// Grid unit for a voter's contribution list. sqlcontribution is both the row store behind the
    /// grid and a cursor: each method loads a row into the table's fields before reading them and
    /// writes them back afterwards.
    /// </summary>
    public class TrlDesk_DataGridUnit_Contribution : TrlDesk_DataGridUnit {
        /// <summary>
        /// Compared with context.global.ApplMode to choose between the candidate-committee,
        /// non-profit and PAC code paths. The non-profit value also selects the non-profit columns,
        /// joins and select list.
        /// </summary>
        private const int nApplMode_PoliticalCandidateCommittee = 43957;
        private const int nApplMode_NonProfit = 43958;
        private const int nApplMode_PoliticalPAC = 44182;

        /// <summary>
        /// Set by InheritReadOnlyState and passed to every card as DenyUpdateAccess; ActionNew in
        /// disclosure mode throws when it is true.
        /// </summary>
        public bool FlgReadOnly { get; set; } = false;
        /// <summary>
        /// Database handed to Prepare_CreateTable_Static; it must be assigned before
        /// Prepare_CreateTable runs.
        /// </summary>
        public TrlCore_SqlDatabase sqldatabasetrl { get; set; }
        /// <summary>
        /// Table behind the grid, created by Prepare_CreateTable; Prepare throws if it is still
        /// null.
        /// </summary>
        public TrlCore_SqlTable_Contribution sqlcontribution { get; set; }
        /// <summary>
        /// Voter whose contributions are listed; its ContactId drives loading and is stamped on new
        /// records, and a ContactId of zero disables the New button in Prepare.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter { get; set; }
        /// <summary>
        /// Owning voter card; its sqlvoter becomes each contribution card's sqlvoterOwner, and its
        /// contribution and dashboard tabs are redrawn after a new record is added.
        /// </summary>
        public TrlDesk_Card_Voter FormCardVoter { get; set; }
        /// <summary>
        /// Holds the reattribution dialog only while OnRightClick_MoveContributionToOtherVoter
        /// shows it.
        /// </summary>
        TrlDesk_Compact_CtrReattribution FormCompactReattribution { get; set; }

        #region "Constructors"
        /// <summary>
        /// Turns on the toolbar, summary, pivot, multi-select and refresh features; export follows
        /// the global AllowExport setting.
        /// </summary>
        public TrlDesk_DataGridUnit_Contribution(TrlCore_Context context) : base(context) {

            this.AllowExport = context.global.AllowExport;
            this.AllowFormatSave = true;
            this.AllowFormatDefault = true;
            this.ShowToolStrip = true;
            this.ShowNewButton = true;
            this.ShowIncludeColumn = true;
            this.ShowSortFilterFormatButtons = true;
            this.ShowPivotButton = true;
            this.ShowSummary = true;
            this.MultiSelect = true;
            this.AllowFormatSave = true;
            this.ShowRefreshButton = true;

        }
        #endregion

        #region "Action Methods"

        /// <summary>
        /// Opens a blank contribution card prefilled with defaults and the voter's name and home
        /// address. In disclosure mode the card adds the grid row itself through OnRecordCreated.
        /// Otherwise the result is copied back here and a new row is created and selected.
        /// </summary>
        public override void ActionNew() {

            int intWhichRow;
            DialogResult drHowEnded;

            TrlDesk_Card_Contribution FormCard;
            TrlCore_SqlTable_Contribution sqlcontributionReference;

            TrlCore_SqlTable_MemorialType sqlmemorialtype = sqlcontribution.sqldatabase.sqlmemorialtype;

            // Resets the grid table's fields so the card starts from a blank record with id 0 that
            // belongs to the current voter.
            sqlcontribution.SqlInitialize();
            sqlcontribution.ContributionId.Data = 0;
            sqlcontribution.LineCommand.Text = "Open";
            sqlcontribution.ContactId.Data = sqlvoter.ContactId.Data;

            // The reference to the card's own table is taken before launch so the values entered
            // in the card can be copied back after the dialog closes.
            FormCard = new TrlDesk_Card_Contribution(context, this.panelformOwner, sqlcontribution.sqldatabase, null, null);
            sqlcontributionReference = FormCard.sqlcontribution.GetReference();
            FormCard.RecordID = 0;

            FormCard.cardVoter = this.FormCardVoter;
            FormCard.sqlvoterOwner = this.FormCardVoter.sqlvoter;
            FormCard.sqlcontributionOwner = sqlcontribution;

            // Fixed defaults: payment method 2 and the committee of the logged-on user.
            FormCard.sqlcontribution.PaymentMethodId.Data = 2;
            FormCard.sqlcontribution.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;
            // Only the candidate-committee and PAC modes set AccountFecTypeId.
            if ( context.global.ApplMode == nApplMode_PoliticalCandidateCommittee|| context.global.ApplMode == nApplMode_PoliticalPAC) {
                FormCard.sqlcontribution.AccountFecTypeId.Data = 1;
                // && binds tighter than ||. ContributionTypeId becomes 3 either when the
                // jurisdiction state is blank and the committee state is LA, or when the
                // jurisdiction state is LA. A committee with state LA and jurisdiction TX gets no
                // type.
                if (context.global.sqlcommitteeLogon.JurisdictionState.Text.Trim() == "" && context.global.sqlcommitteeLogon.State.Text.Trim() == "LA" || context.global.sqlcommitteeLogon.JurisdictionState.Text.Trim() == "LA")
                    FormCard.sqlcontribution.ContributionTypeId.Data = 3;
            }
            // The election defaults to the logon committee's election when its id is positive;
            // otherwise the last row of the global election table is loaded and its id is used.
            if (context.global.sqlcommitteeLogon.ElectionId.Data > 0) 
                FormCard.sqlcontribution.ElectionId.Data = context.global.sqlcommitteeLogon.ElectionId.Data;
            else {
                context.global.sqlelection.GetData(context.global.sqlelection.dtable.Rows.Count - 1);
                FormCard.sqlcontribution.ElectionId.Data = context.global.sqlelection.ElectionId.Data;
            }

            // The date is the current local date and time. The voter's name and home address are
            // copied into the card's voter so the card can show the contributor without loading
            // it.
            FormCard.sqlcontribution.ContributionDate.Data = DateTime.Now;
            FormCard.sqlvoter.ContactId.Data = sqlvoter.ContactId.Data;
            FormCard.sqlvoter.LastName.Text = sqlvoter.LastName.Text;
            FormCard.sqlvoter.FirstName.Text = sqlvoter.FirstName.Text;
            FormCard.sqlvoter.MiddleName.Text = sqlvoter.MiddleName.Text;
            FormCard.sqlvoter.ContributorTypeId.Data = sqlvoter.ContributorTypeId.Data;
            FormCard.sqlvoter.sqladdressDefaultDisplay.Street.Text = sqlvoter.sqladdressHome.Street.Text;
            FormCard.sqlvoter.sqladdressDefaultDisplay.Street2.Text = sqlvoter.sqladdressHome.Street2.Text;
            FormCard.sqlvoter.sqladdressDefaultDisplay.Street3.Text = sqlvoter.sqladdressHome.Street3.Text;
            FormCard.sqlvoter.sqladdressDefaultDisplay.City.Text = sqlvoter.sqladdressHome.City.Text;
            FormCard.sqlvoter.sqladdressDefaultDisplay.State.Text = sqlvoter.sqladdressHome.State.Text;
            FormCard.sqlvoter.sqladdressDefaultDisplay.ZipCode.Text = sqlvoter.sqladdressHome.ZipCode.Text;
            FormCard.CreateNewFlag = true;

            // In disclosure mode the card stores the record itself and calls OnRecordCreated, so
            // this method returns right after launching the card.
            if (context.global.DisclosureMode) {

                if (this.FlgReadOnly)
                    throw new ExtCore_Exception();

                FormCard.sqltableCaller = this.sqlcontribution;
                FormCard.RegisterRecordCreated(OnRecordCreated);

                FormCard.LaunchTitle = "New Contribution";

                // Only the modal branch frees the card at once, because its dialog has already
                // closed; modeless and MDI cards stay alive after this method returns.
                if (globalDesk.FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.Modal) {
                    FormCard.LaunchAsModalDialog();
                    FormCard.FreeResources();
                    return;
                }
                if (globalDesk.FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.Modeless) {
                    FormCard.LaunchAsModelessDialog();
                    return;
                }
                if (globalDesk.FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.MDI) {
                    // The window state is saved before the MDI launch and restored after it, so
                    // opening the card does not change it.
                    FormWindowState fws = globalDesk.FormWindowState;
                    FormCard.LaunchAsMDIForm();
                    globalDesk.FormWindowState = fws;
                    return;
                }
                // Reached only when the form type is none of modal, modeless or MDI.
                throw new ExtCore_Exception();
            }

            // Non-disclosure path: the card is always modal, and the finally block frees it
            // whether the copy-back returns early or throws.
            drHowEnded = FormCard.LaunchAsModalDialog();
            try {
                // A card closed without changes adds nothing, and no row is created.
                if (!FormCard.ContributionUpdated)
                    return;

                // Clears the grid fields, then takes the card's entered values from the reference
                // captured before launch.
                sqlcontribution.SqlInitialize();
                sqlcontribution.CopySelected(sqlcontributionReference, true, true);

                // The joined lookup names are filled from the card's combo text, so the new row
                // shows names without a query; a zero id leaves the name blank.
                if (sqlcontribution.ElectionId.Data != 0) {
                    sqlcontribution.sqlelection.ElectionId.Data = sqlcontribution.ElectionId.Data;
                    sqlcontribution.sqlelection.ElectionName.Text = FormCard.ctlElection.Text;
                }
                if (sqlcontribution.EventId.Data != 0) {
                    sqlcontribution.sqlevent.EventId.Data = sqlcontribution.EventId.Data;
                    sqlcontribution.sqlevent.EventName.Text = FormCard.ctlEvent.Text;
                }
                if (sqlcontribution.PaymentMethodId.Data != 0) {
                    sqlcontribution.sqlpaymentmethod.PaymentMethodId.Data = sqlcontribution.PaymentMethodId.Data;
                    sqlcontribution.sqlpaymentmethod.Description.Text = FormCard.ctlPaymentMethod.Text;
                }
                // The soft credit total is the sum of the Amount column in the card's soft credit
                // table.
                if (context.global.SupportSoftCredits)
                    sqlcontribution.SoftCreditTotal.Data = FormCard.sqlsoftcredit.CalcTotal(FormCard.sqlsoftcredit.Amount);
                // Non-profit only: the memorial type description is looked up by id; an id missing
                // from the lookup table throws before the row is created.
                if (context.global.ApplMode == nApplMode_NonProfit) {
                    if (sqlcontribution.MemorialTypeId.Data != 0) {
                        sqlmemorialtype.FindRow(sqlcontribution.MemorialTypeId.Data);
                        if (sqlmemorialtype.drow == null)
                            throw new ExtCore_Exception();
                        sqlcontribution.sqlmemorialtype.Description.Text = sqlmemorialtype.Description.Text;
                    }
                }
            }
            finally {
                FormCard.FreeResources();
            }

            // The new row is marked included and gets the Open link text like the loaded rows.
            sqlcontribution.Include.Data = true;
            sqlcontribution.LineCommand.Text = "Open";
            sqlcontribution.CreateDataRow_DateSequence();

            PrepareSummaryGrid_Size();
            PrepareSummaryGrid_Calculate();

            // The data row is mapped to its index in the grid's view, because sorting or filtering
            // can place it anywhere.
            intWhichRow = sqlcontribution.FindRowThruView(sqlcontribution.drow);

            PositionRow(intWhichRow);

            datagridview.CurrentRow.Selected = true;

            SetCaption();
            // The voter card's tabs are redrawn so their totals reflect the added contribution;
            // the dashboard tab may be absent.
            FormCardVoter.TabpageContributeInner.DrawTabItemIfNeeded();
            if (FormCardVoter.TabpageDashboard != null)
                FormCardVoter.TabpageDashboard.DrawTabItemIfNeeded();
        }

        /// <summary>
        /// Reloads the list from the database. Any form owned by the container blocks the refresh,
        /// not only contribution cards, because only OwnedForms.Length is checked.
        /// </summary>
        public override void ActionRefresh() {
            if (formContainer.OwnedForms.Length != 0) {
                ExtDesk_MessageBox.DisplayError(this, "Refresh of list is not allowed while a contribution record form is open.  Before attempting the refresh, you'll need to first close the contribution record form that is currently open.");
                return;
            }

            LoadData();
        }
        /// <summary>
        /// Appends a row built from a card's table without querying the database. AcceptChanges
        /// marks the new DataRow as Unchanged, so it is not treated as a pending insert.
        /// </summary>
        public void AddRowFromMemory(TrlCore_SqlTable_Contribution sqlcontributionCard) {
            sqlcontribution.SqlInitialize();           
            sqlcontribution.Include.Data = true;
            sqlcontribution.LineCommand.Text = "Open";
            // PaymentMethodId is zeroed before the copy, so it stays zero unless the copy supplies
            // a value.
            sqlcontribution.PaymentMethodId.Data = 0;

            sqlcontribution.CopySelected(sqlcontributionCard, true, true);
            sqlcontribution.CreateDataRow();


            PrepareSummaryGrid_Size();
            PrepareSummaryGrid_Calculate();
            SetCaption();
            sqlcontribution.drow.AcceptChanges();
        }



        /// <summary>
        /// Adds a toolbar button after New that opens the web donation page for this voter; its
        /// label and tooltip use the configured contribution title.
        /// </summary>
        public override void CreateToolStripButtons_AfterNewButton() {
            toolstrip.AddButton(context.global.ContributionTitle + " page", "Enter credit card " + context.global.ContributionTitle.ToLower() + " though website.", ExtDesk_Icon.currency_dollar16, OnClickCreateCreditCardDonation);
        }

        /// <summary>
        /// Takes the parent's read-only state but forces read-only when the global settings deny
        /// contribution updates. A later call with false can clear the flag again, but the New
        /// button is only ever disabled here.
        /// </summary>
        public void InheritReadOnlyState(bool flgReadOnlyParent) {
            this.FlgReadOnly = flgReadOnlyParent;
            if (context.global.AllowUpdate_Contribution == false)
                this.FlgReadOnly = true;
            if (FlgReadOnly)
                SetEnableState_NewButton(false);
        }

        /// <summary>
        /// Clears the table and rebuilds its select, checking the column descriptors before and
        /// after the rebuild. The rows themselves are fetched by the modal load dialog for this
        /// voter's ContactId, after which row sizes, summary and caption are updated.
        /// </summary>
        public override void LoadData() {

            sqlcontribution.SqlClear();
            sqlcontribution.VerifyColumnsInSyncWithDescriptors();
            sqlcontribution.SelectRebuild();
            sqlcontribution.VerifyColumnsInSyncWithDescriptors();

            TrlDesk_Compact_LoadContributions FormLoadItems;
            FormLoadItems = new TrlDesk_Compact_LoadContributions(context, this);
            FormLoadItems.IntId = sqlvoter.ContactId.Data;
            FormLoadItems.sqlcontribution = sqlcontribution;
            FormLoadItems.LaunchAsModalDialog();
            FormLoadItems.FreeResources();
            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            SetCaption();
        }
        #endregion
        #region "Events"

        /// <summary>
        /// Builds the right-click menu for a cell. The clicked row is positioned and loaded into
        /// the table fields first, so the menu handlers act on that row.
        /// </summary>
        public void OnCellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs datagridviewcellmenustripneededeventargs) {
            ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);
            ExtDesk_ToolStripMenuItem MenuItem;
            int intWhichRow = datagridviewcellmenustripneededeventargs.RowIndex;

            // Header cells report a negative row index and get no menu.
            if (intWhichRow < 0)
                return;
            PositionRow(intWhichRow);
            sqlcontribution.GetDataThruView(intWhichRow);

            MenuItem = contextmenustrip.CreateMenuItem(ExtDesk_Icon.delete_x16, "Remove pledge application", null, OnRightClick_RemovePledgeApplication);
            // Remove pledge application stays visible but is disabled when nothing from this
            // contribution is applied against pledges.
            if (sqlcontribution.AmountAppliedAgainstPledges.Data == 0)
                MenuItem.Enabled = false;

            // The move item is offered only to developers in non-profit mode.
            if (context.global.Developer) {
                if (context.global.ApplMode == nApplMode_NonProfit)
                    MenuItem = contextmenustrip.CreateMenuItem(ExtDesk_Icon.arrowright_green16, "[int] Move this contribution to another " + context.global.VoterTitle, null, OnRightClick_MoveContributionToOtherVoter);
            }

            datagridviewcellmenustripneededeventargs.ContextMenuStrip = contextmenustrip;
        }



        /// <summary>
        /// Opens the donation page in the default browser. The URL has the database name as a path
        /// segment and passes the contact id and both names as query values. Names go through
        /// Uri.EscapeDataString, so a first name of "Ann Marie" is sent as Ann%20Marie, and null
        /// names are sent as empty values.
        /// </summary>
        public void OnClickCreateCreditCardDonation(object sender, EventArgs evArgs) {
            string strURL;
            strURL = "https://www.donations.example/" + sqlvoter.sqldatabase.DatabaseName + "/donations.aspx?ver=2" + string.Format("&contactid={0}&firstname={1}&lastname={2}", sqlvoter.ContactId.Data, Uri.EscapeDataString(sqlvoter.FirstName.Text ?? ""), Uri.EscapeDataString(sqlvoter.LastName.Text ?? ""));
            // Any exception raised while starting the browser is caught and nothing is shown.
            try {
                System.Diagnostics.Process.Start(strURL);
            }
            catch (Exception ex) {
            }
        }

        /// <summary>
        /// Link handler for the Open and ID columns; intRow is the view row and intId the
        /// contribution id. Like ActionNew, it runs either through the disclosure-mode card
        /// callbacks or through a modal dialog whose values are copied back here.
        /// </summary>
        public void OnClickEdit(int intRow, int intId) {
            decimal fAmountNeededToSatisifyAddedLetSlip;

            TrlDesk_Card_Contribution FormCard;
            DialogResult drHowEnded;
            TrlCore_SqlTable_Contribution sqlcontributionReference;

            TrlCore_SqlTable_MemorialType sqlmemorialtype = sqlcontribution.sqldatabase.sqlmemorialtype;

            // Loads the clicked row so its date and amount are available for the MDI title and for
            // SetData later.
            sqlcontribution.GetDataThruView(intRow);

            if (context.global.DisclosureMode) {
                // For modeless cards, a card already open for this id is focused instead of
                // opening a second one. The check looks at the first control of each owned form.
                if (this.globalDesk.FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.Modeless) {
                    foreach (ExtDesk_Form formOwned in formContainer.OwnedForms) {
                        Control ctl = formOwned.Controls[0];
                        if (ctl is TrlDesk_Card_Contribution) {
                            TrlDesk_Card_Contribution FormAlready = (TrlDesk_Card_Contribution)ctl;
                            if (FormAlready.RecordID == intId) {
                                FormAlready.Focus();
                                return;
                            }
                        }
                    }
                }

                // The root table is positioned on the same view row, and its row is given to the
                // card as CallerDataRow and sqltableCaller, so the card's update callback works on
                // the root table.
                ExtCore_SqlTable sqltableOfRoot = sqlcontribution.FindRootSqlTable();
                sqltableOfRoot.GetDataThruView(intRow);

                if (globalDesk.FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.Modal) {
                    FormCard = new TrlDesk_Card_Contribution(context, this.panelformOwner, sqlcontribution.sqldatabase, null, null);
                    sqlcontributionReference = FormCard.sqlcontribution.GetReference();

                    FormCard.DenyUpdateAccess = this.FlgReadOnly;
                    FormCard.RecordID = intId;
                    FormCard.CallerDataRow = sqltableOfRoot.drow;
                    FormCard.sqltableCaller = sqltableOfRoot;
                    FormCard.RegisterRecordUpdated(OnRecordUpdated);
                    FormCard.cardVoter = this.FormCardVoter;
                    FormCard.sqlvoterOwner = this.FormCardVoter.sqlvoter;
                    FormCard.sqlcontributionOwner = sqlcontribution;

                    // Prepare loads the record before launch; an initialization error ends the
                    // edit without showing the card.
                    FormCard.Prepare();
                    if (FormCard.InitializationError)
                        return;
                    drHowEnded = FormCard.LaunchAsModalDialog();
                    return;
                }
                if (globalDesk.FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.Modeless) {
                    FormCard = new TrlDesk_Card_Contribution(context, this.panelformOwner, sqlcontribution.sqldatabase, null, null);
                    sqlcontributionReference = FormCard.sqlcontribution.GetReference();

                    FormCard.DenyUpdateAccess = this.FlgReadOnly;
                    FormCard.RecordID = intId;
                    FormCard.CallerDataRow = sqltableOfRoot.drow;
                    FormCard.sqltableCaller = sqltableOfRoot;
                    FormCard.RegisterRecordUpdated(OnRecordUpdated);
                    FormCard.cardVoter = this.FormCardVoter;
                    FormCard.sqlvoterOwner = this.FormCardVoter.sqlvoter;
                    FormCard.sqlcontributionOwner = sqlcontribution;

                    FormCard.Prepare();
                    if (FormCard.InitializationError)
                        return;
                    FormCard.LaunchAsModelessDialog();
                    return;
                }
                if (globalDesk.FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.MDI) {
                    FormWindowState fws = globalDesk.FormWindowState;
                    // Unlike the other branches, the MDI card is parented to the voter card
                    // instead of panelformOwner, and its title is built from the contribution date
                    // and amount.
                    FormCard = new TrlDesk_Card_Contribution(context, this.FormCardVoter, sqlcontribution.sqldatabase, null, null);

                    FormCard.DenyUpdateAccess = this.FlgReadOnly;
                    FormCard.RecordID = intId;
                    FormCard.CallerDataRow = sqltableOfRoot.drow;
                    FormCard.sqltableCaller = sqltableOfRoot;
                    FormCard.RegisterRecordUpdated(OnRecordUpdated);
                    FormCard.cardVoter = this.FormCardVoter;
                    FormCard.sqlvoterOwner = this.FormCardVoter.sqlvoter;
                    FormCard.sqlcontributionOwner = sqlcontribution;
                    FormCard.LaunchTitle = String.Format("{0} {1} Contribution", sqlcontribution.ContributionDate.Data, sqlcontribution.Amount.Data);
                    FormCard.LaunchAsMDIForm();

                    globalDesk.FormWindowState = fws;
                    return;
                }
                throw new ExtCore_Exception();
            }

            // Non-disclosure path: the card is modal, and its result is applied to the current row
            // after it closes.
            FormCard = new TrlDesk_Card_Contribution(context, this.panelformOwner, sqlcontribution.sqldatabase, null, null);
            sqlcontributionReference = FormCard.sqlcontribution.GetReference();

            FormCard.DenyUpdateAccess = this.FlgReadOnly;
            FormCard.RecordID = intId;
            FormCard.cardVoter = this.FormCardVoter;
            FormCard.sqlvoterOwner = this.FormCardVoter.sqlvoter;
            FormCard.sqlcontributionOwner = sqlcontribution;

            FormCard.Prepare();
            if (FormCard.InitializationError)
                return;
            drHowEnded = FormCard.LaunchAsModalDialog();
            try {
                // A delete request from the card removes the current row, and the summary and
                // caption are recalculated.
                if (FormCard.DeleteRequested) {
                    sqlcontribution.DeleteCurrentDataRow();
                    PrepareSummaryGrid_Size();
                    PrepareSummaryGrid_Calculate();
                    SetCaption();
                    return;
                }

                if (!FormCard.ContributionUpdated)
                    return;

                sqlcontribution.CopySelected(sqlcontributionReference, true, false);
                // Only lookups whose id was changed are refreshed; the _NullIfZero assignment
                // turns a zero id into null, and a cleared event also blanks its name.
                if (sqlcontribution.ElectionId.Modified) {
                    sqlcontribution.sqlelection.ElectionId.AssignIfDifferent_NullIfZero(sqlcontribution.ElectionId.Data);
                    sqlcontribution.sqlelection.ElectionName.AssignIfDifferent(FormCard.ctlElection.Text);
                }

                if (sqlcontribution.EventId.Modified) {
                    sqlcontribution.sqlevent.EventId.AssignIfDifferent_NullIfZero(sqlcontribution.EventId.Data);
                    if (sqlcontribution.EventId.Data == 0)
                        sqlcontribution.sqlevent.EventName.AssignIfDifferent("");
                    else
                        sqlcontribution.sqlevent.EventName.AssignIfDifferent(FormCard.ctlEvent.Text);
                }
                if (sqlcontribution.PaymentMethodId.Modified) {
                    sqlcontribution.sqlpaymentmethod.PaymentMethodId.AssignIfDifferent_NullIfZero(sqlcontribution.PaymentMethodId.Data);
                    sqlcontribution.sqlpaymentmethod.Description.AssignIfDifferent(FormCard.ctlPaymentMethod.Text);
                }
                // A memorial type of zero blanks the description; any other id must exist in the
                // lookup table or an exception is thrown.
                if (sqlcontribution.MemorialTypeId.Modified) {
                    if (sqlcontribution.MemorialTypeId.Data == 0)
                        sqlcontribution.sqlmemorialtype.Description.Text = "";
                    else {
                        sqlmemorialtype.FindRow(sqlcontribution.MemorialTypeId.Data);
                        if (sqlmemorialtype.drow == null)
                            throw new ExtCore_Exception();
                        sqlcontribution.sqlmemorialtype.Description.Text = sqlmemorialtype.Description.Text;
                    }
                }


                if (context.global.SupportSoftCredits) {
                    // The soft credit total is recalculated only when that column is part of the
                    // select.
                    if (sqlcontribution.SoftCreditTotal.Selected) {
                        sqlcontribution.SoftCreditTotal.Data = FormCard.sqlsoftcredit.CalcTotal(FormCard.sqlsoftcredit.Amount);
                    }
                }

                // Non-profit only: the expected matches value is the sum of AmountExpected over
                // the card's match rows.
                if (context.global.ApplMode == nApplMode_NonProfit) {
                    fAmountNeededToSatisifyAddedLetSlip = FormCard.sqlcontributionmatch.CalcTotal(FormCard.sqlcontributionmatch.AmountExpected);
                    sqlcontribution.MatchingContributionsExpected.AssignIfDifferent(fAmountNeededToSatisifyAddedLetSlip);
                }
            }
            finally {
                FormCard.FreeResources();
            }

            // Writes the edited fields back into the current data row, then resizes that row when
            // word wrap is on and recalculates the summary.
            sqlcontribution.SetData();
            if (WordWrapActive)
                ResizeRow(intRow);
            PrepareSummaryGrid_Size();
            PrepareSummaryGrid_Calculate();
        }

        /// <summary>
        /// Opens the reattribution dialog for the contribution loaded by the context menu; an empty
        /// table shows a message instead.
        /// </summary>
        public void OnRightClick_MoveContributionToOtherVoter(object sender, EventArgs evArgs) {
            if (sqlcontribution.dtable.Rows.Count == 0) {
                MessageBox.Show("No contribution created to move.");
                return;
            }
            FormCompactReattribution = new TrlDesk_Compact_CtrReattribution(context, formContainer);
            FormCompactReattribution.sqlcontributionx = sqlcontribution;
            FormCompactReattribution.DataGridCtr = this;
            FormCompactReattribution.LaunchAsModalDialog();
            FormCompactReattribution.FreeResources();
        }


        /// <summary>
        /// Reloads the current grid row into the table fields, because RemovePledgeApplication
        /// works on whatever row is loaded.
        /// </summary>
        public void OnRightClick_RemovePledgeApplication(object sender, EventArgs evArgs) {
            sqlcontribution.GetDataThruView(CurrentRowIndex);
            sqlcontribution.RemovePledgeApplication();
        }

        /// <summary>
        /// Called by a disclosure-mode card after it saves a new record. The local cast shadows the
        /// field, so this. marks the grid's own table, which receives a copy of the saved values
        /// and their lookup names before the row is created.
        /// </summary>
        public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm) {
            TrlCore_SqlTable_Contribution sqlcontribution = (TrlCore_SqlTable_Contribution)sqltable;

            this.sqlcontribution.SqlInitialize();
            this.sqlcontribution.CopySelected(sqltable, true, false);
            this.sqlcontribution.Include.Data = true;
            this.sqlcontribution.LineCommand.Text = "Open";
            // The election name comes from the global election list rather than from the card.
            this.sqlcontribution.sqlelection.ElectionName.Text = context.global.FindElection(this.sqlcontribution.ElectionId.Data);


            // The payment method must exist in the global list; an unknown id throws, and the
            // message includes that id.
            context.global.sqlpaymentmethod.FindRow(this.sqlcontribution.PaymentMethodId.Data);
            if (context.global.sqlpaymentmethod.drow == null)
                throw new ExtCore_Exception(String.Format("Payment method {0} not found", this.sqlcontribution.PaymentMethodId.Data));
            this.sqlcontribution.sqlpaymentmethod.Description.Text = context.global.sqlpaymentmethod.Description.Text;
            

            // For a non-zero event, the global event list is reloaded through the card's
            // connection before the name is looked up.
            if (this.sqlcontribution.EventId.Data != 0) {
                this.sqlcontribution.sqlevent.EventId.Data = this.sqlcontribution.EventId.Data;
                context.global.GetEvents(sqlconn);
                this.sqlcontribution.sqlevent.EventName.Text = context.global.sqlevent.GetEventName(this.sqlcontribution.EventId.Data);
            }
            // The committee name is filled only when the committee join exists, which
            // Prepare_CreateTable_Static adds in multi-committee setups; an unknown committee id
            // throws.
            if (this.sqlcontribution.sqlcommittee != null) { 
                TrlCore_SqlTable_Committee sqlcommittee = context.global.sqldatabasePrimary.sqlcommittees;
                sqlcommittee.FindRow(this.sqlcontribution.CommitteeId.Data);
                if (sqlcommittee.drow == null)
                    throw new ExtCore_Exception(String.Format("Committee id {0} not found", this.sqlcontribution.CommitteeId.Data));
                this.sqlcontribution.sqlcommittee.CommitteeName.Text = sqlcommittee.CommitteeName.Text;
            }
            // After the row is added, the grid moves to it and the summary is rebuilt.
            this.sqlcontribution.CreateDataRow();

            PositionRowByCurrentSqlTableRow();
            PrepareSummaryGrid_Refresh();
        }

        /// <summary>
        /// Called by a disclosure-mode card after an update. It changes no data itself: it moves
        /// the grid to the table's current row and refreshes the summary.
        /// </summary>
        public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm) {
            TrlCore_SqlTable_Contribution sqlcontribution = (TrlCore_SqlTable_Contribution)sqltable;
            PositionRowByCurrentSqlTableRow();
            PrepareSummaryGrid_Refresh();
        }

        #endregion


        #region "2. PrepareRoutines"

        /// <summary>
        /// Must follow Prepare_CreateTable, which assigns sqlcontribution. It formats the grid,
        /// sets the caption, builds the summary, hooks handlers and registers the context menu. New
        /// is disabled while the voter has ContactId 0.
        /// </summary>
        public void Prepare() {

            if (this.sqlcontribution == null)
                throw new ExtCore_Exception();

            Prepare_Format(sqlcontribution);
            SetCaption();
            PrepareSummaryGrid();
            PrepareHandlers();
            if (sqlvoter.ContactId.Data == 0)
                toolstripbuttonNew.Enabled = false;
            this.datagridview.MultiSelect = true;
            RegisterCellContextMenuStripNeeded(OnCellContextMenuStripNeeded);
        }

        /// <summary>
        /// Builds the table and stores it in sqlcontribution, which every other method in this
        /// class reads.
        /// </summary>
        public override ExtCore_SqlTable Prepare_CreateTable() {
            sqlcontribution = Prepare_CreateTable_Static(context, sqldatabasetrl);
            return sqlcontribution;
        }

        /// <summary>
        /// Static so other code can build a contribution table with the same joins. The committee
        /// join is added when multi-committee mode and master user are both true, or when the
        /// primary database has multiple non-affiliated committees: mode on, master off and
        /// non-affiliated on still joins.
        /// </summary>
        public static TrlCore_SqlTable_Contribution Prepare_CreateTable_Static(TrlCore_Context context, TrlCore_SqlDatabase sqldatabasetrl) {
            TrlCore_SqlTable_Contribution sqltable = new TrlCore_SqlTable_Contribution(context, sqldatabasetrl);
            if (context.global.MultiCommitteeMode && context.global.MultiCommitteeMasterUser || context.global.sqldatabasePrimary.MultipleNonAffiliatedCommittees)
                sqltable.JoinOuter_Committee();
            sqltable.JoinOuter_Deposit();
            sqltable.JoinOuter_Election();
            sqltable.JoinOuter_Event();
            sqltable.JoinOuter_PaymentMethod();
            // Makes event ids and names from the event join usable as links.
            sqltable.sqlevent.LinksEnabled = true;


            // Only non-profit mode joins memorial types, and only the non-profit columns and
            // select list use the memorial description.
            if (context.global.ApplMode == nApplMode_NonProfit)
                sqltable.JoinOuter_MemorialType();
            return sqltable;
        }

        /// <summary>
        /// Both the Open text and the ID cell open OnClickEdit with the contribution id. The ID
        /// link delegate is cleared before it is registered again.
        /// </summary>
        public override void Prepare_SetDataTableLinks() {
            sqlcontribution.LineCommand.RegisterLink(OnClickEdit, sqlcontribution.ContributionId);
            sqlcontribution.ContributionId.LinkDelegate = null;
            sqlcontribution.ContributionId.RegisterLink(OnClickEdit, sqlcontribution.ContributionId);
            sqlcontribution.SetOwner(this.panelformOwner);
        }
        /// <summary>
        /// Existing columns are deleted first so a rebuild does not duplicate them. Non-profit mode
        /// gets its own layout; otherwise the standalone FEC filing setting chooses between the FEC
        /// and political layouts.
        /// </summary>
        public override void Prepare_SystemFormat() {

            DeleteAllColumns();


            if (context.global.ApplMode == nApplMode_NonProfit)
                Prepare_SystemFormat_NonProfit();
            else {
                if(context.global.FecFilingModuleActiveAsStandaloneProduct)
                    Prepare_SystemFormat_Fec();
                else
                    Prepare_SystemFormat_Political();
            }
        }
        /// <summary>
        /// FEC layout. Each ActivateSummary_Total call adds a total for the column created just
        /// before it, so the three amount columns get totals.
        /// </summary>
        public void Prepare_SystemFormat_Fec() {
            CreateIncludeColumn();

            CreateLinkColumn(sqlcontribution.ContributionId, "ID", 60);
            CreateTextBoxColumn_Date(sqlcontribution.ContributionDate, "Date");

            CreateTextBoxColumn_Format2(sqlcontribution.Amount, "Amount", 70);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlcontribution.Refunded, "Refunds", 70);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlcontribution.AmountAfterRefunds, "Amount After Refunds", 70);
            ActivateSummary_Total();
            
            // Freeze sits between the amount columns and the lookup columns; moving it changes
            // which columns it covers.
            Freeze();
            
            CreateTextBoxColumn(sqlcontribution.sqlelection.ElectionName, "Election", 95);
  
            CreateTextBoxColumn(sqlcontribution.sqlpaymentmethod.Description, "Payment Method", 80);
            CreateCheckBoxColumn(sqlcontribution.Deposited, "De- pos- ited", 35);


            // The FEC memo flag and memo text columns are both in the political select list, which
            // this layout also uses.
            CreateCheckBoxColumn(sqlcontribution.FECMemoFlag, "FEC Memo", 45);
            CreateTextBoxColumn(sqlcontribution.MemoText, "Memo", 300);
        }

        /// <summary>
        /// Non-profit layout: the Open link column comes first and cannot be sorted from its menu.
        /// Election names appear under the heading Cycle, and pledge, fund, memorial, soft credit
        /// and matching columns follow.
        /// </summary>
        public void Prepare_SystemFormat_NonProfit() {
            CreateIncludeColumn();

            ExtDesk_DataGridViewLinkColumn datagridviewlinkcolumn;

            datagridviewlinkcolumn = CreateLinkColumn(sqlcontribution.LineCommand, "Open", 42);
            datagridviewlinkcolumn.SetMenuEnable_SortAscending(false);
            datagridviewlinkcolumn.SetMenuEnable_SortDescending(false);

            CreateLinkColumn(sqlcontribution.ContributionId, "ID", 1);
            CreateTextBoxColumn_Date(sqlcontribution.ContributionDate, "Date");
            CreateTextBoxColumn_Format2(sqlcontribution.Amount, "Amount", 1);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlcontribution.Refunded, "Refunds", 1);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlcontribution.AmountAfterRefunds, "Amount After Refunds", 70);
            ActivateSummary_Total();
            Freeze();
            CreateTextBoxColumn(sqlcontribution.sqlelection.ElectionName, "Cycle", 95);

            // The event id link column is created with width 0, next to the visible event name
            // link.
            CreateLinkColumn(sqlcontribution.sqlevent.EventId, "Event ID", 0);
            CreateLinkColumn(sqlcontribution.sqlevent.EventName, "Event", 100);

            CreateTextBoxColumn(sqlcontribution.sqlpaymentmethod.Description, "Payment Method", 80);
            CreateCheckBoxColumn(sqlcontribution.Deposited, "De- pos- ited", 35);
            CreateTextBoxColumn_Format2(sqlcontribution.AmountAppliedAgainstPledges, "Applied Against Pledges", 60);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlcontribution.AmountAllocatedToFunds, "Allocated to Funds", 60);
            ActivateSummary_Total();
            CreateTextBoxColumn(sqlcontribution.sqlmemorialtype.Description, "Memorial/ Honorarium Type", 80);
            CreateTextBoxColumn(sqlcontribution.MemorialPerson, "Memorial/ Honorarium Person", 120);
            CreateTextBoxColumn_Format2(sqlcontribution.SoftCreditTotal, "Soft Credits", 60);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlcontribution.MatchingContributionsExpected, "Matches Expected", 60);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlcontribution.MatchingContributionsReceived, "Matches Received", 1);
            ActivateSummary_Total();
        }
        /// <summary>
        /// Political layout; the committee column is added only when the committee join exists, and
        /// its header comes from GetCommitteeLabel.
        /// </summary>
        public void Prepare_SystemFormat_Political() {
            CreateIncludeColumn();

            CreateLinkColumn(sqlcontribution.ContributionId, "ID", 60);
            CreateTextBoxColumn_Date(sqlcontribution.ContributionDate, "Date");

            if (sqlcontribution.sqlcommittee != null)
                CreateTextBoxColumn(sqlcontribution.sqlcommittee.CommitteeName, context.global.GetCommitteeLabel(), 160);

            CreateTextBoxColumn_Format2(sqlcontribution.Amount, "Amount", 1);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlcontribution.Refunded, "Refunds", 1);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlcontribution.AmountAfterRefunds, "Amount After Refunds", 70);
            ActivateSummary_Total();
            
            Freeze();
            
            CreateTextBoxColumn(sqlcontribution.sqlelection.ElectionName, "Election", 95);
            
            CreateLinkColumn(sqlcontribution.sqlevent.EventId, "Event ID", 0);
            CreateLinkColumn(sqlcontribution.sqlevent.EventName, "Event", 100);
            
            CreateTextBoxColumn(sqlcontribution.sqlpaymentmethod.Description, "Payment Method", 80);
            CreateCheckBoxColumn(sqlcontribution.Deposited, "De- pos- ited", 35);
            CreateTextBoxColumn_Format2(sqlcontribution.AmountAppliedAgainstPledges, "Applied Against Pledges", 60);
            ActivateSummary_Total();

            CreateTextBoxColumn(sqlcontribution.MemoText, "Memo", 300);

        }

        /// <summary>
        /// Fills the select list through the shared static routine.
        /// </summary>
        public override void Prepare_SystemSelect() {
            PrepareStatic_SystemSelect(context, sqlcontribution);
        }

        /// <summary>
        /// Only two branches: the FEC layout is built on the political select list.
        /// </summary>
        public static void PrepareStatic_SystemSelect(TrlCore_Context context, TrlCore_SqlTable_Contribution sqlcontribution) {
            if (context.global.ApplMode == nApplMode_NonProfit)
                PrepareStatic_SystemSelect_NonProfit(context, sqlcontribution);
            else
                PrepareStatic_SystemSelect_Political(context, sqlcontribution);
        }

        /// <summary>
        /// Non-profit select list: it adds memorial, soft credit, matching and fund columns, and it
        /// has no committee or memo columns.
        /// </summary>
        public static void PrepareStatic_SystemSelect_NonProfit(TrlCore_Context context, TrlCore_SqlTable_Contribution sqlcontribution) {
            sqlcontribution.SelectColumn(sqlcontribution.LineCommand);
            sqlcontribution.SelectColumn(sqlcontribution.Include);
            sqlcontribution.SelectColumn(sqlcontribution.Amount);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAppliedAgainstPledges);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.Deposited);
            sqlcontribution.SelectColumn(sqlcontribution.ElectionId);
            sqlcontribution.SelectColumn(sqlcontribution.EventId);
            sqlcontribution.SelectColumn(sqlcontribution.MemorialTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);
            sqlcontribution.SelectColumn(sqlcontribution.Refunded);
            sqlcontribution.SelectColumn(sqlcontribution.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.SoftCreditTotal);
            sqlcontribution.SelectColumn(sqlcontribution.MatchingContributionsExpected);
            sqlcontribution.SelectColumn(sqlcontribution.MatchingContributionsReceived);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAllocatedToFunds);
            sqlcontribution.SelectColumn(sqlcontribution.MemorialPerson);
            sqlcontribution.SelectColumn(sqlcontribution.sqlmemorialtype.Description);
            sqlcontribution.SelectColumn(sqlcontribution.sqlelection.ElectionId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlelection.ElectionName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlevent.EventId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlevent.EventName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlpaymentmethod.PaymentMethodId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlpaymentmethod.Description);
        }

        /// <summary>
        /// Political select list: it includes the FEC memo, deposit and recurrence columns.
        /// Committee columns are selected only when the committee join exists, matching
        /// Prepare_CreateTable_Static.
        /// </summary>
        public static void PrepareStatic_SystemSelect_Political(TrlCore_Context context, TrlCore_SqlTable_Contribution sqlcontribution) {

            sqlcontribution.SelectColumn(sqlcontribution.LineCommand);
            sqlcontribution.SelectColumn(sqlcontribution.Include);
            sqlcontribution.SelectColumn(sqlcontribution.Amount);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAppliedAgainstPledges);
            sqlcontribution.SelectColumn(sqlcontribution.CommitteeId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.Deposited);
            sqlcontribution.SelectColumn(sqlcontribution.DepositId);
            sqlcontribution.SelectColumn(sqlcontribution.ElectionId);
            sqlcontribution.SelectColumn(sqlcontribution.EventId);
            sqlcontribution.SelectColumn(sqlcontribution.FECMemoFlag);
            sqlcontribution.SelectColumn(sqlcontribution.MemoText);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);
            sqlcontribution.SelectColumn(sqlcontribution.RecurrenceTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.RecurringNumberOfPayments);
            sqlcontribution.SelectColumn(sqlcontribution.Refunded);
            sqlcontribution.SelectColumn(sqlcontribution.ContactId);
            if (sqlcontribution.sqlcommittee != null) {
                sqlcontribution.SelectColumn(sqlcontribution.sqlcommittee.CommitteeId);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcommittee.CommitteeName);
            }
            sqlcontribution.SelectColumn(sqlcontribution.sqlelection.ElectionId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlelection.ElectionName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlevent.EventId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlevent.EventName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlpaymentmethod.PaymentMethodId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlpaymentmethod.Description);
        }
        /// <summary>
        /// Caption pluralization: 1 row gives "[1 record found]", while 0 or 5 rows give "[0
        /// records found]" or "[5 records found]".
        /// </summary>
        public void SetCaption() {
            int nRowCount = GetRowCount();

            if (nRowCount == 1)
                CaptionText = "Contributions [1 record found]";
            else
                CaptionText = "Contributions [" + nRowCount.ToString() + " records found]";
        }
        #endregion

    }
}
