/*
 * Records a bounced check against an existing contribution. When Update is clicked, one audit
 * transaction first inserts a bank transaction with a negative deposit amount and reads its
 * identity. It then inserts a negative contribution row that points at both the original
 * contribution and that transaction. After the commit, the window refreshes GridCtr and closes
 * with OK. The amount box is bound read-only to the original amount, so the full amount is always
 * reversed. VerifyParameters requires both sqlcontribution and GridCtr.
 */
namespace TrlDeskNet
{
    using System;
   using System.Windows.Forms;

   using ExtDeskNet;
   using TrlCore;
   using ExtCore;

   ///*************************************************************************<summary>
   /// TrlDesk_Compact_CtrReturnedCheck class.
   /// 
   /// Form class for the returned check window.
   ///</summary>
   ///*************************************************************************
   public class TrlDesk_Compact_CtrReturnedCheck : TrlDesk_Panel_Form
   {
      private ExtDesk_DateTimePicker ctlDate;
      private ExtDesk_DecimalBox ctlAmount;


      private ExtDesk_GroupBox ctlGrpData;
      private ExtDesk_GroupBox ctlGrpDescription;

      private ExtDesk_Label ctlLblDescription;
        private ExtDesk_TextBox ctlMemo;

        /// <summary>
        /// Identity of the inserted bank transaction, stored on the new contribution as
        /// ReturnedCheckTransactionId.
        /// </summary>
        private int ReturnedCheckTransactionId;

        /// <summary>
        /// Grid refreshed after the commit; required by VerifyParameters.
        /// </summary>
        public TrlDesk_GridPanel_Contribution GridCtr;

      /// <summary>
      /// The bounced contribution; PrepareControls binds the amount box to it, so it must be set
      /// before the window is built.
      /// </summary>
      public TrlCore_SqlTable_Contribution sqlcontribution;

      private TrlCore_SqlTable_Contribution sqlcontributionnew;

      private TrlCore_SqlTable_Transaction sqltransaction;

        ///*************************************************************************<summary>
        /// Create TrlDesk_Compact_CtrReturnedCheck.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="controlOwner">Owner control.</param>
        ///*************************************************************************
        public TrlDesk_Compact_CtrReturnedCheck(TrlCore_Context context,
                                         System.Windows.Forms.Control controlOwner)
            : base(context, controlOwner)
      {
         sqlcontributionnew = new TrlCore_SqlTable_Contribution(context, true);
            sqltransaction = new TrlCore_SqlTable_Transaction(context, true);

            WindowId                 = 051614;
         WindowPreferenceVersion  = 1;
      }

        public void OnClickUpdate(object sender, EventArgs evArgs)
        {
            ExtCore_SqlConn sqlconn = null;

            // The transaction is opened on sqltransaction but the contribution insert uses the
            // same sqlconn, so both rows commit together at the end.
            sqltransaction.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

            sqltransaction.SqlInitialize();
            // Fixed transaction type for this kind of entry.
            sqltransaction.TransactionTypeId.Data = 7;
            // The bank entry takes the original deposit's account and date, not the date picked in
            // the dialog.
            sqltransaction.AccountId.Data = sqlcontribution.DepositAccountId.Data;
            sqltransaction.Date.Data = sqlcontribution.DepositDate.Data;
            sqltransaction.CheckNumber.Text = sqlcontribution.CheckNumber.Text;
            // The bound amount is read back from its text and negated, e.g. "150.00" becomes
            // -150.00.
            sqltransaction.DepositAmount.Data = 0 - decimal.Parse(ctlAmount.Text);
            sqltransaction.Memo.Text = ctlMemo.Text;

            sqltransaction.SqlInsert(sqlconn);
            // Read right after the insert so the contribution below can point at this transaction.
            ReturnedCheckTransactionId = (int)sqltransaction.GetIdentity(sqlconn);

            sqlcontributionnew.SqlInitialize();
            sqlcontributionnew.AccountFecTypeId.Data = sqlcontribution.AccountFecTypeId.Data;
            sqlcontributionnew.ContactId.Data = sqlcontribution.ContactId.Data;
            sqlcontributionnew.CommitteeId.Data = sqlcontribution.CommitteeId.Data;
            // The picked date is used both as the refund date and as the new row's contribution
            // date.
            sqlcontributionnew.CtrRefundDate.Data = ctlDate.Value;
            sqlcontributionnew.Amount.Data = 0 - decimal.Parse(ctlAmount.Text);
            sqlcontributionnew.AmountAfterRefunds.Data = 0 - decimal.Parse(ctlAmount.Text);
            sqlcontributionnew.CheckNumber.Text = sqlcontribution.CheckNumber.Text;

            sqlcontributionnew.DepositAccountId.Data = sqlcontribution.DepositAccountId.Data;
            sqlcontributionnew.Deposited.Data = true;
            sqlcontributionnew.DepositDate.Data = sqlcontribution.DepositDate.Data;
            sqlcontributionnew.ContributionDate.Data = ctlDate.Value;
            sqlcontributionnew.ReturnedCheck.Data = true;

            // Links the negative row to the bounced contribution.
            sqlcontributionnew.ReturnedCheckContributionId.Data = sqlcontribution.ContributionId.Data;
            sqlcontributionnew.ElectionId.Data = sqlcontribution.ElectionId.Data;

            sqlcontributionnew.MemoText.Text = ctlMemo.Text;

            sqlcontributionnew.ReturnedCheckTransactionId.Data = ReturnedCheckTransactionId;

            sqlcontributionnew.SqlInsert(sqlconn);

            sqltransaction.CommitAuditTran(ref sqlconn);

            // Runs after the commit so the refreshed grid includes the new row.
            GridCtr.RefreshGrid();

            this.ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
        }

        protected override void PrepareControls(ExtDesk_Panel panel,
                                         ExtDesk_Layout layout)
      {
         Text = "Returned Check";

         layout.OpenColumn();

         ctlGrpDescription = layout.OpenGroup();

         ctlLblDescription = layout.CreateLabel("Contributor's check to you bounced and was returned to you from the bank undeposited. This refund type creates a negative contribution transaction.");
         ctlLblDescription.Height += 20;
         ctlLblDescription.Width += 250;

         layout.CloseGroup();

         ctlGrpDescription.Height += 15;

         layout.y += 10;

         ctlGrpData = layout.OpenGroup();

         // Bound to the original amount and read-only, so the user cannot change how much is
         // reversed.
         ctlAmount = layout.CreateDecimalBox("Amount", 250, sqlcontribution.Amount, 2);
         ctlAmount.ReadOnly = true;
         ctlDate = layout.CreateDateTimePicker("Date", 250);
         ctlDate.ShowCheckBox = false;

            ctlMemo = layout.CreateTextBox("Memo", 250, 250);
            // Default memo, written to both the bank transaction and the new contribution.
            ctlMemo.Text = "Returned Check";

         layout.CloseGroup();

         layout.CloseColumn();

         layout.SyncWidths(ctlGrpDescription, ctlGrpData);

         CreateControlButton_Cancel();

         CreateControlButton("Update", OnClickUpdate);

            // Called after all controls are created.
            layout.BindDisplay();
      }

      //*************************************************************************
      public override void VerifyParameters()
      {
         // Both parameters are checked, so the window cannot be shown without a contribution or a
         // grid to refresh.
         if (sqlcontribution == null)
            ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "sqlcontribution");

         if (GridCtr == null)
            ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "gridctr");
      }
   }
}
