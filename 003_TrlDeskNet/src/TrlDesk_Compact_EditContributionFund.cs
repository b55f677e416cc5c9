/*
 * Edits or creates one allocation of a contribution to a fund, bound to sqlcontributionallocation.
 * The caller supplies sqlcontribution, sqlcontributionallocation, ContributionAmountAfterRefunds
 * and the flags before showing the panel. PrepareControls binds the fund combo and the amount box,
 * fills the combo from the global fund table and saves the amount's starting state. ActionProcess
 * checks the running total against ContributionAmountAfterRefunds, writes the controls back and
 * unbinds. Delete sets DeleteRequested and returns OK, leaving the caller to act on the flag.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /*  ----------------------------------------------------------------
     *  DESK Class: TrlDesk_Compact_EditContributionFund
    */
    public class TrlDesk_Compact_EditContributionFund: TrlDesk_Panel_Process
    {
    #region public
      /// <summary>
      /// When set, PrepareControls disables editing and the delete button.
      /// </summary>
      public bool                       FlgReadOnly = false;
      /// <summary>
      /// When false, the allocation's original amount is assumed to be already counted in
      /// AmountAllocatedToFunds, so ActionProcess subtracts it before adding the edited amount.
      /// </summary>
      public bool                       CreateNewFlag = false;
      /// <summary>
      /// Both OK and delete end with DialogResult.OK, so the caller tells them apart by this flag.
      /// </summary>
      public bool                       DeleteRequested = false;

      /// <summary>
      /// Upper bound for the total allocated across funds, checked in ActionProcess.
      /// </summary>
      public decimal                    ContributionAmountAfterRefunds;

      public ExtDesk_ComboBox           ctlFund;
      public ExtDesk_DecimalBox         ctlAmount;
      public ExtDesk_ToolStripButton    ctlDelete;

      public TrlCore_SqlTable_Contribution sqlcontribution;
      public TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation;
      public TrlCore_SqlTable_Fund      sqlfund;

    /*  ----------------------------------------------------------------
     *  Constructor
    */
        public TrlDesk_Compact_EditContributionFund( TrlCore_Context context, Control controlOwner):base(context, controlOwner){
            WindowId              = 51648;
            WindowPreferenceVersion  = 1;
            AutoAccept            = true;
            ShowToolStrip         = true;
        }
        /*  ----------------------------------------------------------------
         *  Action Process -- ok button
        */
        public override DialogResult ActionProcess(
                            object sender,
                            EventArgs evArgs
        ){
            decimal amountallocated;

            // A negative index means no fund is selected.
            if( ctlFund.SelectedIndex < 0){
                ExtDesk_Util.DisplayError("Please select the fund to which some or all of this contribution is to be allocated.");
                return DialogResult.Abort;
            }

            // Only zero is rejected here; other values go on to the total check.
            if(ctlAmount.Data == 0){
                ExtDesk_Util.DisplayError("Please select the amount you wish to allocate.");
                return DialogResult.Abort;
            }

            // Example: the contribution is 100 and 80 is already allocated, including this
            // allocation's 30. Editing it to 50 gives 80 - 30 + 50 = 100, which is allowed. A new
            // allocation of 25 gives 80 + 25 = 105, which is rejected.
            amountallocated = sqlcontribution.AmountAllocatedToFunds.Data;
            if (!CreateNewFlag)
                amountallocated -= ctlAmount.DataOriginal;
            amountallocated += ctlAmount.Data;
            // A total exactly equal to the limit is accepted.
            if(amountallocated > ContributionAmountAfterRefunds){
                string msg = ("You are attempting to allocate more than the original contribution amount of $" + ExtCore_Decimal.GetFormatted(context, sqlcontribution.AmountAfterRefunds.Data, 2));
                msg += " -- operation not allowed.";
                ExtDesk_Util.DisplayError(msg);
                return DialogResult.Abort;
            }


            // Pushes the edited fund and amount into the bound allocation columns.
            Layout_Panel.BindUpdate();
            // Copies the combo text into the joined fund name, so the allocation row carries the
            // newly chosen fund's name.
            sqlcontributionallocation.sqlfund.FundName.AssignIfDifferent(ctlFund.Text);

            ActionUnbind();
            return DialogResult.OK;
        }
        /*  ----------------------------------------------------------------
         *  Action Unbind
        */
        public override void ActionUnbind(){
            sqlcontributionallocation.UnbindAll();
        }
        /*  ----------------------------------------------------------------
         *  Load the funds
        */
        public  void LoadAllocations(){
        
            // Reads the fund list shared through the context, not a fresh query.
            TrlCore_SqlTable_Fund sqlfundsource = context.@global.sqlfund;

            for(int row = 0; row < sqlfundsource.dtable.Rows.Count; row++){
            
                sqlfundsource.GetData(row);
                // A fund is listed if it is flagged ShowInDropdowns or is this allocation's
                // current fund, so an allocation to a hidden fund still shows its fund.
                if ((sqlcontributionallocation.FundId.Data == sqlfundsource.FundId.Data) || context.@global.sqlfund.ShowInDropdowns.Data)
                    ctlFund.Add(context.@global.sqlfund.FundName.Text, context.@global.sqlfund.FundId.Data);
            }
        }
        /*  ----------------------------------------------------------------
         *  Event Delete
        */
           public  void OnClickDelete(
                            object sender,
                            EventArgs eventargs
            ){
            DialogResult DR;
            DR = ExtDesk_MessageBox.VerifyIntent(this, "This contribution allocation record will be deleted.  Do you wish to proceed?");
            // Cancelling leaves the panel open with nothing changed.
            if (DR != DialogResult.OK) return;

            DeleteRequested = true;

            // Unbinds before returning, as ActionProcess does on OK.
            ActionUnbind();
            ReturnToParentForm(DialogResult.OK);
        }
        /*  ----------------------------------------------------------------
         *  Prepare Controls
        */
        protected override void PrepareControls(
                            ExtDesk_Panel panel, 
                            ExtDesk_Layout layout
        ){
            ExtDesk_Layout  L = layout;
            ExtDesk_Panel   P = panel;

            Text = "Contribution Allocation";

            L.OpenColumn(100);
            ctlFund                 = L.CreateComboBox("Fund", 200, 255, sqlcontributionallocation.FundId);
            ctlAmount               = L.CreateDecimalBox("Amount", 100, sqlcontributionallocation.Amount);
            L.CloseColumn();

            // Items are added after the bound combo is created and before BindDisplay, so the
            // bound FundId can select among the loaded funds.
            LoadAllocations();
            ctlFund.AutoSizeDropDownWidth();

            L.BindDisplay();

            // Called after BindDisplay, so the saved state is the allocation's loaded amount.
            ctlAmount.SaveUndoText();

            if(FlgReadOnly){
                P.DisableEditOperations();
                ctlDelete.Enabled       = false;
            }

        }
        /*  ----------------------------------------------------------------
         *  Prepare Toolstrip
        */
        public override void PrepareToolStrip(
                            ExtDesk_ToolStrip toolstrip
        ){
            ctlDelete               = toolstrip.AddButton(null, "Delete this contribution allocation record.", 
                                                ExtDesk_Icon.delete_x16, 
                                                this.OnClickDelete);
        }
        /*  ----------------------------------------------------------------
         *  Verify Parameters
         *  Called after controls are prepared and before binding
        */
        public override void VerifyParameters(
        ){
        }
    #endregion
    }
}
