/*
 * Edits one filing record held in sqlarifiling, which the constructor also assigns to the base
 * sqltable, so the controls and the card's load and save share one instance. PrepareControls
 * builds a header with the description and date range, then adds three tab pages in a fixed order:
 * one of decimal boxes bound to the reported figures, then two reconciliation grids. Each grid
 * gets its own reconcile table and shows the reported figures beside values from two other
 * sources, ending with a totals row. The tab-selection handler stores the chosen page in a static
 * field, and each page builder checks that field to reopen the page last chosen. Select loads the
 * filing row including its virtual columns, which the grid rows read.
 */
using Janus.Windows.CalendarCombo;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
    {
    public class TrlDesk_Card_AriFiling : TrlDesk_Panel_Card
        {
        //Controls on FEC Page
        public ExtDesk_DecimalBox ctlBeginCash;
        public ExtDesk_DecimalBox ctlContributionRefunds;
        public ExtDesk_DecimalBox ctlContributions;
        public ExtDesk_DecimalBox ctlDebtOwedByCommittee;
        public ExtDesk_DecimalBox ctlDebtOwedToCommittee;
        public ExtDesk_DecimalBox ctlEndCash;
        public ExtDesk_DecimalBox ctlExpenditureOffsets;
        public ExtDesk_DecimalBox ctlExpenditures;
        public ExtDesk_DecimalBox ctlFECContributions;
        public ExtDesk_DecimalBox ctlFECExpenditureOffsets;
        public ExtDesk_DataGridUnit ctlReconcileExpenditures;
        public ExtDesk_DataGridUnit ctlReconcileReceipts;
        public ExtDesk_DecimalBox ctlFECOtherReceipts;
        public ExtDesk_DecimalBox ctlFECTotalReceipts;
        public ExtDesk_DecimalBox ctlOtherDisbursements;
        public ExtDesk_DecimalBox ctlOtherReceipts;
        public ExtDesk_DecimalBox ctlTotalDisbursements;
        public ExtDesk_DecimalBox ctlTotalReceipts;
        public ExtDesk_DateTimePicker ctlBeginDate;
        public ExtDesk_DateTimePicker ctlEndDate;
        //page last selected by the user
        public static int InitialTabPageID = 0;
        public ExtDesk_TabPage TabpageExpenditures; // must be initialized as class attribute to be compatible with select event
        public ExtDesk_TabPage TabpageFEC; // must be initialized as class attribute to be compatible with select event
        public ExtDesk_TabPage TabpageReceipts; // must be initialized as class attribute to be compatible with select event

        //Controls on Receipts Page
        public ExtDesk_TextBox ctlDescription;
        /// <summary>
        /// Holds the same object as the base sqltable (see the constructor), so edits made through
        /// the bound controls are what the card saves.
        /// </summary>
        private TrlCore_SqlTable_AriFiling sqlarifiling { get; set; }

        /// <summary>
        /// The tab control is requested because PrepareControls adds three pages. Save, Cancel and
        /// Save-and-Close buttons are turned on. Assigning the filing table to sqltable lets the
        /// base class load and save the object the controls bind to.
        /// </summary>
        public TrlDesk_Card_AriFiling(TrlCore_Context context, object objCreator) : base(context, objCreator)
            {
            this.WindowId = 51974;
            this.WindowPreferenceVersion = 1;
            this.IncludeTabControl = true;
            this.ShowSaveButton = true;
            this.ShowCancelButton = true;
            this.ShowSaveAndCloseButton = true;
            this.sqlarifiling = new TrlCore_SqlTable_AriFiling(context);
            this.sqltable = this.sqlarifiling;
            }
        public void CreatePage_Expenditures()
            {
            this.TabpageExpenditures = this.CreateTabPage("Reconcile Expenditures", TrlCore_MsgId.Reconcile_Expenditures);

            // If no page ID matches the stored value, SelectedTab is not set here and the tab
            // control keeps its default selection.
            if (TrlDesk_Card_AriFiling.InitialTabPageID == this.TabpageExpenditures.TabPageId)
                {
                this.TabControl.SelectedTab = this.TabpageExpenditures;
                }
            //Create Layout
            ExtDesk_Layout layout = this.TabpageExpenditures.OpenLayout();
            layout.OpenColumn();
            // The grid is 800 by 300 and is the only control in the column.
            this.ctlReconcileExpenditures = layout.CreateDataGridUnit(800, 300);
            layout.CloseColumn();
            this.TabpageExpenditures.CloseLayout();

            //Select the data
            TrlCore_SqlTable_FECReconcile sqlfecreconcile = new TrlCore_SqlTable_FECReconcile(context);
            // PrepareGrid must run first because it selects the columns and creates the data table
            // that the CreateRow calls in LoadGrid_Expenditures append to.
            this.PrepareGrid(this.ctlReconcileExpenditures, sqlfecreconcile);
            this.ctlReconcileExpenditures.SetCaptionText("Reconcile Expenditures");

            this.LoadGrid_Expenditures(sqlfecreconcile);
            }
        public void CreatePage_FEC()
            {
            this.TabpageFEC = this.CreateTabPage("FEC Filing", TrlCore_MsgId.FEC_Filing);
            if (TrlDesk_Card_AriFiling.InitialTabPageID == this.TabpageFEC.TabPageId)
                {
                this.TabControl.SelectedTab = this.TabpageFEC;
                }

            //Create Layout
            ExtDesk_Layout layout = this.TabpageFEC.OpenLayout();

            //Receipts Group
            layout.OpenGroup();
            layout.OpenColumn(180);
            // Each box is bound to a *Reported column of the filing table, so a value typed here
            // is stored in sqlarifiling and saved with the record.
            this.ctlContributions = layout.CreateDecimalBox("Contributions (line 6a)", 100, this.sqlarifiling.ContributionsReported);
            this.ctlContributionRefunds = layout.CreateDecimalBox("Contribution Refunds (line 6b)", 100, this.sqlarifiling.ContributionRefundsReported);
            this.ctlOtherReceipts = layout.CreateDecimalBox("Other Receipts (line 15)", 100, this.sqlarifiling.OtherReceiptsReported);
            this.ctlTotalReceipts = layout.CreateDecimalBox("Total Receipts (line 16)", 100, this.sqlarifiling.TotalReceiptsReported);
            layout.CloseColumn();
            layout.CloseGroup();

            //Expenditures Group
            layout.OpenGroup();
            layout.OpenColumn(180);
            this.ctlExpenditures = layout.CreateDecimalBox("Expenditures (line 7a)", 100, this.sqlarifiling.ExpendituresReported);
            this.ctlExpenditureOffsets = layout.CreateDecimalBox("Expenditure Offsets (line 7b)", 100, this.sqlarifiling.ExpenditureOffsetsReported);
            this.ctlOtherDisbursements = layout.CreateDecimalBox("Other Disbursements (line 21)", 100, this.sqlarifiling.OtherDisbursementsReported);
            this.ctlTotalDisbursements = layout.CreateDecimalBox("Total Disbursements (line 22)", 100, this.sqlarifiling.TotalDisbursementsReported);
            layout.CloseColumn();
            layout.CloseGroup();

            layout.OpenGroup();
            layout.OpenColumn(180);
            this.ctlDebtOwedToCommittee = layout.CreateDecimalBox("Debt Owed to Committee (line 9)", 100, this.sqlarifiling.DebtOwedToCommitteeReported);
            this.ctlDebtOwedByCommittee = layout.CreateDecimalBox("Debt Owed by Committee (line 10)", 100, this.sqlarifiling.DebtOwedByCommitteeReported);
            // The half-line gap separates the two debt figures from the two cash figures within
            // the same group.
            layout.NewHalfLine();
            this.ctlBeginCash = layout.CreateDecimalBox("Beginging Cash", 100, this.sqlarifiling.BeginCashReported);
            this.ctlEndCash = layout.CreateDecimalBox("Ending Cash (line 8)", 100, this.sqlarifiling.EndCashReported);
            layout.CloseColumn();
            layout.CloseGroup();

            this.TabpageFEC.CloseLayout();
            }
        public void CreatePage_Receipts()
            {
            this.TabpageReceipts = this.CreateTabPage("Reconcile Receipts", TrlCore_MsgId.Reconcile_Receipts);
            if (TrlDesk_Card_AriFiling.InitialTabPageID == this.TabpageReceipts.TabPageId)
                {
                this.TabControl.SelectedTab = this.TabpageReceipts;
                }

            //Create Layout
            ExtDesk_Layout layout = this.TabpageReceipts.OpenLayout();
            layout.OpenColumn();
            this.ctlReconcileReceipts = layout.CreateDataGridUnit(800, 300);
            layout.CloseColumn();
            this.TabpageFEC.CloseLayout();

            //Select the data
            TrlCore_SqlTable_FECReconcile sqlfecreconcile = new TrlCore_SqlTable_FECReconcile(context);
            this.PrepareGrid(this.ctlReconcileReceipts, sqlfecreconcile);
            this.ctlReconcileReceipts.SetCaptionText("Reconcile Receipts");

            this.LoadGrid_Receipts(sqlfecreconcile);
            }
        /// <summary>
        /// Builds the description from the new-record flag. For a new record the result is "Create
        /// " followed by the fixed suffix, otherwise "Update " followed by the same suffix.
        /// </summary>
        public override string GetTransactionDescription()
            {
            string description;
            if (this.CreateNewFlag)
                {
                description = "Create ";
                }
            else
                {
                description = "Update ";
                }
            description = description + "Aristotle Filing";
            return description;
            }
        /// <summary>
        /// Appends one row per CreateRow call to the prepared reconcile table. Each call passes
        /// three description/amount pairs, in the order of the FEC-reported line, the
        /// AriExp-labelled figure and the third source's figure. A pair of "" and decimal.Zero
        /// leaves that side blank and adds nothing to that column's summary total.
        /// </summary>
        public void LoadGrid_Expenditures(TrlCore_SqlTable_FECReconcile sqlfecreconcile)
            {

            //Expenditures
            sqlfecreconcile.CreateRow("", decimal.Zero, "Expenditures (AriExp)", this.sqlarifiling.ExpendituresAristotle.Data, "Expenditures", this.sqlarifiling.ExpendituresTrailBlazer.Data);
            sqlfecreconcile.CreateRow("", decimal.Zero, "Less Expenditure Memos (AriExp)", this.sqlarifiling.ExpendituresMemoAristotle.Data, "Less Expenditure Memos", this.sqlarifiling.ExpendituresMemoTrailBlazer.Data);
            sqlfecreconcile.CreateRow("Expenditures (line 7a)", this.sqlarifiling.ExpendituresReported.Data, "Non-Memo Expenditures (AriExp)", this.sqlarifiling.ExpendituresActualAristotle.Data, "Non-Memo Expenditures", this.sqlarifiling.ExpendituresActualTrailBlazer.Data);
            sqlfecreconcile.CreateRow("Contribution Refunds (line 6b)", this.sqlarifiling.ContributionRefundsReported.Data, "", decimal.Zero, "Contribution Refunds", this.sqlarifiling.ContributionRefundsTrailblazer.Data);
            sqlfecreconcile.CreateRow("", decimal.Zero, "", decimal.Zero, "Transfers Out", this.sqlarifiling.TransfersOutTrailBlazer.Data);
            sqlfecreconcile.CreateRow("Other Disbursements (line 21)", this.sqlarifiling.OtherDisbursementsReported.Data, "", decimal.Zero, "", decimal.Zero);

            //Update the data to reflect user's changes on another control on the form.  Only works if posted in this order
            this.sqlarifiling.CalculateVirtualColumns();

            //Totals of Exp
            sqlfecreconcile.CreateRow("Total Disbursements (line 22)", this.sqlarifiling.TotalDisbursementsReported.Data, "Total Disbursements", this.sqlarifiling.ExpendituresActualAristotle.Data, "Total Disbursements", this.sqlarifiling.TotalTrailBlazerExpenditures.Data);
            }
        /// <summary>
        /// Same row layout as LoadGrid_Expenditures, applied to receipts. The six detail rows come
        /// first, then the recalculation, then the totals row.
        /// </summary>
        public void LoadGrid_Receipts(TrlCore_SqlTable_FECReconcile sqlfecreconcile)
            {

            //Receipts
            sqlfecreconcile.CreateRow("", decimal.Zero, "Contributions (AriCont)", this.sqlarifiling.ContributionsAristotle.Data, "Contributions", this.sqlarifiling.ContributionsTrailblazer.Data);
            sqlfecreconcile.CreateRow("", decimal.Zero, "Less Partnership Memos (AriCont)", this.sqlarifiling.ContributionsMemoAristotle.Data, "Less Partnership Memos", this.sqlarifiling.ContributionsMemoTrailblazer.Data);
            sqlfecreconcile.CreateRow("Contributions (line 6a)", this.sqlarifiling.ContributionsReported.Data, "Non-Memo Contributions (AriCont)", this.sqlarifiling.ContributionsActualAristotle.Data, "Non-Memo Contributions", this.sqlarifiling.ContributionsActualTrailblazer.Data);
            sqlfecreconcile.CreateRow("Expenditure Offsets (line 7b)", this.sqlarifiling.ExpenditureOffsetsReported.Data, "", decimal.Zero, "Expenditure Refunds", this.sqlarifiling.ExpenditureRefundsTrailBlazer.Data);
            sqlfecreconcile.CreateRow("", decimal.Zero, "", decimal.Zero, "Transfers In", this.sqlarifiling.TransfersInTrailBlazer.Data);
            sqlfecreconcile.CreateRow("Other Receipts (line 15)", this.sqlarifiling.OtherReceiptsReported.Data, "", decimal.Zero, "Receipts", this.sqlarifiling.ReceiptsTrailBlazer.Data);

            //Update the data to reflect user's changes on another control on the form.  Only works if posted in this order
            this.sqlarifiling.CalculateVirtualColumns();

            //Totals of Receipts
            sqlfecreconcile.CreateRow("Total Receipts", this.sqlarifiling.TotalReceiptsReported.Data, "Total Receipts", this.sqlarifiling.ContributionsActualAristotle.Data, "Total Receipts", this.sqlarifiling.TotalTrailblazerReceipts.Data);

            }
        /// <summary>
        /// The cast requires every page in the tab control to be an ExtDesk_TabPage. Storing the
        /// page ID in the static field makes the next card opened show this page first.
        /// </summary>
        public void OnSelectedTabPage(object sender, TabControlEventArgs tabcontroleventargs)
            {
            ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
            TrlDesk_Card_AriFiling.InitialTabPageID = tabpage.TabPageId;
            }
        /// <summary>
        /// Builds the header fields in their own group. The tab pages can only be added after the
        /// outer column is closed.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {

            //Create Layout
            layout.OpenColumn();
            layout.OpenGroup();
            layout.OpenColumn(180);

            this.ctlDescription = layout.CreateTextBox("Description", 200, this.sqlarifiling.Description, true, 0, 0);
            layout.NewHalfLine();
            this.ctlBeginDate = layout.CreateDateTimePicker("Begin Date", 100, this.sqlarifiling.BeginDate);
            this.ctlEndDate = layout.CreateDateTimePicker("End Date", 100, this.sqlarifiling.EndDate);
            layout.CloseColumn();
            layout.CloseGroup();
            layout.CloseColumn(); //this is required before calling CreatePage for TabControl


            // The call order fixes the tab order: FEC first, then receipts, then expenditures.
            this.CreatePage_FEC();
            this.CreatePage_Receipts();
            this.CreatePage_Expenditures();

            // The handler is attached only after all pages exist, so the SelectedTab assignments
            // made while the pages were built are complete before selections start being recorded.
            this.TabControl.RegisterSelected(this.OnSelectedTabPage);

            //Set the window title
            if (this.sqlarifiling.FilingId.Data == 0)
                {
                this.Text = "Create New Aristotle Filing";
                }
            else
                {
                this.Text = this.sqlarifiling.Description.Text + " Aristotle Filing";
                }
            }
        /// <summary>
        /// Selects the seven reconcile columns and creates the backing data table before binding.
        /// DeleteAllColumns then clears any columns the binding added, and the grid is rebuilt as
        /// three description/amount pairs. FECReconcileId is selected but gets no visible column.
        /// </summary>
        public void PrepareGrid(ExtDesk_DataGridUnit datagridunit, TrlCore_SqlTable_FECReconcile sqlfecreconcile)
            {
            sqlfecreconcile.SelectColumn(sqlfecreconcile.AristotleAmount);
            sqlfecreconcile.SelectColumn(sqlfecreconcile.AristotleDescription);
            sqlfecreconcile.SelectColumn(sqlfecreconcile.FECAmount);
            sqlfecreconcile.SelectColumn(sqlfecreconcile.FECDescription);
            sqlfecreconcile.SelectColumn(sqlfecreconcile.FECReconcileId);
            sqlfecreconcile.SelectColumn(sqlfecreconcile.TrailBlazerAmount);
            sqlfecreconcile.SelectColumn(sqlfecreconcile.TrailBlazerDescription);
            sqlfecreconcile.CreateDataTable();

            datagridunit.ShowToolStrip = true;
            datagridunit.PrepareBase();
            datagridunit.SetDataSource(sqlfecreconcile);
            datagridunit.DeleteAllColumns();
            datagridunit.CreateTextBoxColumn(sqlfecreconcile.FECDescription, "FEC Description", 165);
            datagridunit.CreateDecimalColumn(sqlfecreconcile.FECAmount, "FEC Amount", 80);
            // Called right after each amount column is created, so all three amount columns show a
            // summary total.
            datagridunit.ActivateSummary_Total();
            datagridunit.CreateTextBoxColumn(sqlfecreconcile.AristotleDescription, "Aristotle Description", 165);
            datagridunit.CreateDecimalColumn(sqlfecreconcile.AristotleAmount, "Aristotle Amount", 80);
            datagridunit.ActivateSummary_Total();
            datagridunit.CreateTextBoxColumn(sqlfecreconcile.TrailBlazerDescription, "Trail Blazer Description", 165);
            datagridunit.CreateDecimalColumn(sqlfecreconcile.TrailBlazerAmount, "Trail Blazer Amount", 80);
            datagridunit.ActivateSummary_Total();

            // With sorting turned off, rows stay in the order CreateRow added them, so the totals
            // row stays last.
            datagridunit.SetSortMode(DataGridViewColumnSortMode.NotSortable);
            }
        /// <summary>
        /// Left empty, so this card adds no entries to the Edit menu.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
            {
            }
        /// <summary>
        /// Left empty, so this card adds no entries to the File menu.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
            {
            }
        public override void Select()
            {
            // Loads the filing row including its virtual columns. LoadGrid_Expenditures and
            // LoadGrid_Receipts read the *Aristotle and *TrailBlazer totals from those columns.
            this.sqlarifiling.SelectAllIncludingVirtual();

            }
        }
    }
