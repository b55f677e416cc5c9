/*
 * Records a bounced check against an existing contribution and leaves the caller to update its own
 * display. When Update is clicked, one audit transaction inserts a bank transaction with a
 * negative deposit amount, reads its identity, and then inserts a negative contribution row
 * pointing at both the original contribution and that transaction. After the commit it sets
 * FlgRecordAdded and closes with OK. The new row stays in the public sqlcontributionnew buffer for
 * the caller to read. Only sqlcontribution is required by VerifyParameters.
 */
namespace TrlDeskNet
{
   using System;
   using System.Windows.Forms;

    using ExtDeskNet;
    using TrlCore;
    using ExtCore;


    ///*************************************************************************<summary>
    /// TrlDesk_Compact_CtrReturnedCheckNewLogic class.
    /// 
    /// Form class for the returned check window.
    ///</summary>
    ///*************************************************************************
    public class TrlDesk_Compact_CtrReturnedCheckNewLogic : TrlDesk_Panel_Form
   {
      private ExtDesk_DateTimePicker ctlDate;
      private ExtDesk_DecimalBox ctlAmount;


      private ExtDesk_GroupBox ctlGrpData;
      private ExtDesk_GroupBox ctlGrpDescription;

      private ExtDesk_Label ctlLblDescription;
        private ExtDesk_TextBox ctlMemo;

        /// <summary>
        /// Identity of the inserted bank transaction, copied onto the new contribution.
        /// </summary>
        private int ReturnedCheckTransactionId;

      /// <summary>
      /// The bounced contribution; the amount box is bound to it, so it must be set before the
      /// window is built.
      /// </summary>
      public TrlCore_SqlTable_Contribution sqlcontribution;

        /// <summary>
        /// Stays false unless Update completes; a caller can check it after the window closes.
        /// </summary>
        public bool FlgRecordAdded = false;

      /// <summary>
      /// Public, so the caller can read the inserted row's values after Update.
      /// </summary>
      public TrlCore_SqlTable_Contribution sqlcontributionnew;

      private TrlCore_SqlTable_Transaction sqltransaction;

        ///*************************************************************************<summary>
        /// Create TrlDesk_Compact_CtrReturnedCheckNewLogic.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="controlOwner">Owner control.</param>
        ///*************************************************************************
        public TrlDesk_Compact_CtrReturnedCheckNewLogic(TrlCore_Context context,
                                         System.Windows.Forms.Control controlOwner)
            : base(context, controlOwner)
      {
         sqlcontributionnew = new TrlCore_SqlTable_Contribution(context, true);
            sqltransaction = new TrlCore_SqlTable_Transaction(context, true);

            WindowId                 = 051615;
         WindowPreferenceVersion  = 1;
      }

        public void OnClickUpdate(object sender, EventArgs evArgs)
        {
            ExtCore_SqlConn sqlconn = null;

            // One transaction covers both inserts; it is opened and committed through
            // sqltransaction but shared through sqlconn.
            sqltransaction.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

            sqltransaction.SqlInitialize();
            // Fixed transaction type for this kind of entry.
            sqltransaction.TransactionTypeId.Data = 7;
            // Account and date come from the original deposit, not from the date chosen in the
            // dialog.
            sqltransaction.AccountId.Data = sqlcontribution.DepositAccountId.Data;
            sqltransaction.Date.Data = sqlcontribution.DepositDate.Data;
            sqltransaction.CheckNumber.Text = sqlcontribution.CheckNumber.Text;
            // The amount text is parsed and negated, e.g. "80.00" becomes -80.00.
            sqltransaction.DepositAmount.Data = 0 - decimal.Parse(ctlAmount.Text);
            sqltransaction.Memo.Text = ctlMemo.Text;

            sqltransaction.SqlInsert(sqlconn);
            // Read before the contribution insert, which stores it as a link.
            ReturnedCheckTransactionId = (int)sqltransaction.GetIdentity(sqlconn);

            sqlcontributionnew.SqlInitialize();
            sqlcontributionnew.AccountFecTypeId.Data = sqlcontribution.AccountFecTypeId.Data;
            sqlcontributionnew.ContactId.Data = sqlcontribution.ContactId.Data;
            sqlcontributionnew.CommitteeId.Data = sqlcontribution.CommitteeId.Data;
            sqlcontributionnew.CtrRefundDate.Data = ctlDate.Value;
            sqlcontributionnew.Amount.Data = 0 - decimal.Parse(ctlAmount.Text);
            sqlcontributionnew.AmountAfterRefunds.Data = 0 - decimal.Parse(ctlAmount.Text);
            sqlcontributionnew.CheckNumber.Text = sqlcontribution.CheckNumber.Text;

            sqlcontributionnew.DepositAccountId.Data = sqlcontribution.DepositAccountId.Data;
            sqlcontributionnew.Deposited.Data = true;
            sqlcontributionnew.DepositDate.Data = sqlcontribution.DepositDate.Data;
            // The chosen date is both the refund date and the contribution date of the negative
            // row.
            sqlcontributionnew.ContributionDate.Data = ctlDate.Value;
            sqlcontributionnew.ReturnedCheck.Data = true;

            // Links the negative row back to the bounced contribution.
            sqlcontributionnew.ReturnedCheckContributionId.Data = sqlcontribution.ContributionId.Data;
            sqlcontributionnew.ElectionId.Data = sqlcontribution.ElectionId.Data;

            sqlcontributionnew.MemoText.Text = ctlMemo.Text;

            sqlcontributionnew.ReturnedCheckTransactionId.Data = ReturnedCheckTransactionId;

            sqlcontributionnew.SqlInsert(sqlconn);

            sqltransaction.CommitAuditTran(ref sqlconn);

            // Set only after the commit, so a true value means both rows were written.
            FlgRecordAdded = true;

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

         // Read-only binding to the original amount, so the full amount is always reversed.
         ctlAmount = layout.CreateDecimalBox("Amount", 250, sqlcontribution.Amount, 2);
         ctlAmount.ReadOnly = true;
         ctlDate = layout.CreateDateTimePicker("Date", 250);
         ctlDate.ShowCheckBox = false;

            ctlMemo = layout.CreateTextBox("Memo", 250, 250);
            // Default memo, shared by the transaction and the contribution.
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
         // The contribution is the only required parameter, since this window refreshes no grid.
         if (sqlcontribution == null)
            ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "sqlcontribution");
      }
   }
}
