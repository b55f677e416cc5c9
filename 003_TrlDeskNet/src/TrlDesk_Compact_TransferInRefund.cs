/*
 * Records a refund against an existing incoming transfer, either as a redesignation to another
 * election or as a returned check. The caller must set sqltransferin and Election, and
 * VerifyParameters checks both. PrepareControls builds the form from them. The radio buttons swap
 * the election combo and the memo box, which share one position. The combo's choice is kept in
 * sqltransferinnew.ElectionId. ActionProcess validates that choice, then opens one audit
 * transaction on sqltransferin, updates the original row, reuses sqltransferinnew (and
 * sqltransaction for returned checks) for every insert, and commits once.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_TransferInRefund : TrlDesk_Panel_Process
    {
        private ExtDesk_ComboBox ctlNewElection;
        private ExtDesk_DateTimePicker ctlDate;
        private ExtDesk_DecimalBox ctlAmount;
        private ExtDesk_GroupBox ctlGbInformation;
        private ExtDesk_GroupBox ctlGbRefundType;
        private ExtDesk_Label ctlLbMemo;
        private ExtDesk_Label ctlLbRedesignation;
        private ExtDesk_Label ctlLbReturnedCheck;
        private ExtDesk_RadioButton ctlRbRedesignation;
        private ExtDesk_RadioButton ctlRbReturnedCheck;
        private ExtDesk_TextBox ctlMemo;

        /// <summary>
        /// Values copied from the original transfer at the start of ActionProcess, so they can be
        /// written again on each new row after sqltransferinnew is reinitialized.
        /// </summary>
        private int DepositAccountId;
        private int ElectionId;
        private int RedesignationTransferInId;
        /// <summary>
        /// Identity of the inserted returned-check transaction, stored on both the new negative
        /// transfer and the original transfer.
        /// </summary>
        private int ReturnedCheckTransactionId;
        private int TransfererId;

        private DateTime DepositDate;
        private string CheckNumber;

        /// <summary>
        /// Display name of the original election, supplied by the caller and written into the memo
        /// of the positive redesignation row.
        /// </summary>
        public string Election;

        private TrlCore_SqlTable_Transaction sqltransaction;

        /// <summary>
        /// The transfer being refunded; it is read for form defaults and updated in place by
        /// ActionProcess.
        /// </summary>
        public TrlCore_SqlTable_TransferIn sqltransferin;
        /// <summary>
        /// Scratch row reused for every inserted transfer; until ActionProcess reinitializes it,
        /// its ElectionId holds the election currently chosen in the combo.
        /// </summary>
        private TrlCore_SqlTable_TransferIn sqltransferinnew;

        public TrlDesk_Compact_TransferInRefund(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            // PrepareControls writes into sqltransferinnew, so both tables must exist before the
            // controls are built.
            sqltransaction = new TrlCore_SqlTable_Transaction(context, true);
            sqltransferinnew = new TrlCore_SqlTable_TransferIn(context, true);

            WindowId = 0x0000CAA5;
            WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            // This check runs before the audit transaction opens, so returning Abort leaves the
            // database untouched; the compared ElectionId starts as the original election and
            // changes only through OnElectionChanged.
            if (ctlRbRedesignation.Checked)
            {
                if (sqltransferin.ElectionId.Data == sqltransferinnew.ElectionId.Data)
                {
                    MessageBox.Show("New Election must be different from the original election.");
                    return DialogResult.Abort;
                }
            }
            ExtCore_SqlConn sqlconn = null;
            sqltransferin.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc("ActionProcess"));

            // Snapshot taken before any SqlInitialize call, because the inserts below rebuild rows
            // from these copies.
            CheckNumber = sqltransferin.CheckNumber.Text;
            DepositAccountId = sqltransferin.DepositAccountId.Data;
            TransfererId = (int)sqltransferin.TransfererId.Data;
            DepositDate = (DateTime)sqltransferin.DepositDate.Data;
            ElectionId = (int)sqltransferin.ElectionId.Data;

            // The note is set on the original row for either refund type and saved by this first
            // update.
            sqltransferin.RefundNote.Text = "Redesignated to " + ctlNewElection.Text;
            sqltransferin.SqlUpdate(sqlconn, (long)sqltransferin.TransferInId.Data);

            // Redesignation writes a pair of rows: for an amount of 250.00, a row of -250.00 under
            // the original election and a row of 250.00 under the chosen one.
            if (ctlRbRedesignation.Checked)
            {
                // SqlInitialize clears the scratch row, including the combo's election, which is
                // why the second insert reads the election from the combo again.
                sqltransferinnew.SqlInitialize();
                sqltransferinnew.TransfererId.Data = TransfererId;
                sqltransferinnew.TransferDate.Data = ctlDate.Value;
                sqltransferinnew.Amount.Data = (0 - ctlAmount.Data);
                sqltransferinnew.CheckNumber.Text = CheckNumber;
                sqltransferinnew.TransferTypeId.Data = 1;
                sqltransferinnew.Reported.Data = false;
                sqltransferinnew.DepositAccountId.Data = DepositAccountId;
                sqltransferinnew.Deposited.Data = true;
                sqltransferinnew.DepositDate.Data = DepositDate;
                sqltransferinnew.TransactionId.Data = 0;
                sqltransferinnew.IncludeInDeposit.Data = true;
                sqltransferinnew.InsufficientFundsFlag.Data = false;
                sqltransferinnew.Redesignated.Data = true;
                sqltransferinnew.RedesignatedTransferInId.Data = TransfererId;
                sqltransferinnew.ReturnedCheck.Data = false;
                sqltransferinnew.ReturnedCheckTransferInId.Data = 0;
                sqltransferinnew.Redesignation.Data = false;
                sqltransferinnew.RedesignationTransferInId.Data = 0;
                sqltransferinnew.RetCkTransId.Data = 0;
                sqltransferinnew.Memo.Text = "Memo Redesignated to " + ctlNewElection.Text;
                sqltransferinnew.ElectionId.Data = ElectionId;

                sqltransferinnew.SqlInsert(sqlconn);
                // The negative row's identity is kept so the positive row can point back to it
                // through RedesignationTransferInId.
                RedesignationTransferInId = (int)sqltransferinnew.GetIdentity(sqlconn);

                sqltransferinnew.SqlInitialize();
                sqltransferinnew.TransfererId.Data = TransfererId;
                sqltransferinnew.TransferDate.Data = ctlDate.Value;
                sqltransferinnew.Amount.Data = ctlAmount.Data;
                sqltransferinnew.CheckNumber.Text = CheckNumber;
                sqltransferinnew.TransferTypeId.Data = 1;
                sqltransferinnew.Reported.Data = false;
                sqltransferinnew.DepositAccountId.Data = DepositAccountId;
                sqltransferinnew.Deposited.Data = true;
                sqltransferinnew.DepositDate.Data = DepositDate;
                sqltransferinnew.TransactionId.Data = 0;
                sqltransferinnew.IncludeInDeposit.Data = true;
                sqltransferinnew.InsufficientFundsFlag.Data = false;
                sqltransferinnew.Redesignated.Data = false;
                sqltransferinnew.RedesignatedTransferInId.Data = 0;
                sqltransferinnew.ReturnedCheck.Data = false;
                sqltransferinnew.ReturnedCheckTransferInId.Data = 0;
                sqltransferinnew.Redesignation.Data = true;
                sqltransferinnew.RedesignationTransferInId.Data = RedesignationTransferInId;
                sqltransferinnew.RetCkTransId.Data = 0;
                sqltransferinnew.Memo.Text = "Memo Redesignated from " + Election;
                // The combo lists context.global.Elections without its first entry, so index 0 is
                // stored as 1, index 1 as 2, and so on.
                sqltransferinnew.ElectionId.Data = ctlNewElection.SelectedIndex + 1;

                sqltransferinnew.SqlInsert(sqlconn);
            }

            // The transaction is inserted first because its identity is needed on the new transfer
            // and then on the original one.
            if (ctlRbReturnedCheck.Checked)
            {
                sqltransaction.SqlInitialize();
                sqltransaction.TransactionTypeId.Data = 7;
                sqltransaction.AccountId.Data = DepositAccountId;
                sqltransaction.Date.Data = DepositDate;
                sqltransaction.CheckNumber.Text = CheckNumber;
                // The deposit amount is the negated refund, e.g. 250.00 entered becomes -250.00.
                sqltransaction.DepositAmount.Data = (0 - ctlAmount.Data);
                sqltransaction.Memo.Text = "Insufficient Funds";
                sqltransaction.SqlInsert(sqlconn);
                ReturnedCheckTransactionId = (int)sqltransaction.GetIdentity(sqlconn);

                // Fields not assigned here keep the values SqlInitialize gives them.
                sqltransferinnew.SqlInitialize();
                sqltransferinnew.TransfererId.Data = TransfererId;
                sqltransferinnew.TransferDate.Data = ctlDate.Value;
                sqltransferinnew.Amount.Data = (0 - ctlAmount.Data);
                sqltransferinnew.CheckNumber.Text = CheckNumber;
                sqltransferinnew.TransferTypeId.Data = 1;
                sqltransferinnew.DepositAccountId.Data = DepositAccountId;
                sqltransferinnew.Deposited.Data = true;
                sqltransferinnew.DepositDate.Data = DepositDate;
                sqltransferinnew.ReturnedCheck.Data = true;
                sqltransferinnew.ReturnedCheckTransferInId.Data = sqltransferin.TransferInId.Data;
                sqltransferinnew.Memo.Text = "Bounced Check";
                sqltransferinnew.ElectionId.Data = ElectionId;
                sqltransferinnew.RefundNote.Text = "Returned Check #" + CheckNumber;
                sqltransferinnew.RetCkTransId.Data = ReturnedCheckTransactionId;

                sqltransferinnew.SqlInsert(sqlconn);

                // A second update of the original row, inside the same audit transaction, records
                // its link to the returned-check transaction.
                sqltransferin.RetCkTransId.Data = ReturnedCheckTransactionId;
                sqltransferin.SqlUpdate(sqlconn, (long)sqltransferin.TransferInId.Data);
            }
            // One commit covers the original row's update or updates and every insert made above.
            sqltransferin.CommitAuditTran(ref sqlconn);

            return DialogResult.OK;
        }

        /// <summary>
        /// Shows the election combo and hides the memo box, which PrepareControls placed at the
        /// same position.
        /// </summary>
        public void OnClickRedesignation(object sender, EventArgs evArgs)
        {
            ctlNewElection.Enabled = true;
            ctlNewElection.Show();
            ctlMemo.Enabled = false;
            ctlMemo.Hide();
            ctlLbMemo.Hide();
            ctlMemo.Text = "Redesignated";
        }

        /// <summary>
        /// Reverses OnClickRedesignation and resets the memo text.
        /// </summary>
        public void OnClickReturnedCheck(object sender, EventArgs evArgs)
        {
            ctlNewElection.Enabled = false;
            ctlNewElection.Hide();
            ctlMemo.Text = "Bounced Check";
            ctlMemo.Enabled = true;
            ctlMemo.Show();
            ctlLbMemo.Show();
        }

        /// <summary>
        /// Keeps sqltransferinnew.ElectionId in step with the combo, using the same plus-one
        /// mapping, so the check at the top of ActionProcess sees the current choice.
        /// </summary>
        public void OnElectionChanged(object sender, EventArgs evArgs)
        {
            sqltransferinnew.ElectionId.Data = ctlNewElection.SelectedIndex + 1;
        }

        /// <summary>
        /// Reads sqltransferin for defaults, so the caller must have set it before the controls are
        /// prepared.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Add Refund";

            ctlGbRefundType = layout.OpenGroup("Refund Type");

            ctlRbRedesignation = layout.CreateRadioButton("Redesignation", false);
            // Redesignation is the default, matching the disabled memo box and the combo set up
            // below.
            ctlRbRedesignation.Checked = true;
            ctlRbRedesignation.RegisterClick(OnClickRedesignation);

            ctlLbRedesignation = layout.CreateLabel("Recepient has agreed to redesignate the incoming transfer to another election. This refund type creates a negative transfer for the previous election designation, and a new positive transfer for the new election type.");
            ctlLbRedesignation.Width += 290;
            ctlLbRedesignation.Height += 25;

            layout.NewLine();
            layout.y += 30;

            ctlRbReturnedCheck = layout.CreateRadioButton("Returned Check", false);
            ctlRbReturnedCheck.Height += 10;
            ctlRbReturnedCheck.RegisterClick(OnClickReturnedCheck);

            ctlLbReturnedCheck = layout.CreateLabel("You were unable to deposit the transfer due to insufficient funds in the sendingcommittee's account.  This refund type creates a negative transfer transaction.");
            ctlLbReturnedCheck.Width += 290;
            ctlLbReturnedCheck.Height += 30;

            layout.CloseGroup();

            layout.x += 10;
            layout.y += 25;

            ctlGbInformation = layout.OpenGroup();

            // Only a default; ActionProcess takes every new transfer date from ctlDate.
            sqltransferinnew.TransferDate.Data = DateTime.Now;
            ctlDate = layout.CreateDateTimePicker("Date", 100);
            ctlDate.ShowCheckBox = false;
            ctlDate.Value = DateTime.Now;

            ctlAmount = layout.CreateDecimalBox("Amount", 100, 100, 2);
            // The refund amount starts at the full original amount and can be edited before
            // processing.
            ctlAmount.Data = sqltransferin.Amount.Data;

            ctlLbMemo = layout.CreateLabel("Memo");
            ctlMemo = layout.CreateTextBox(null, 175, 175);
            ctlMemo.Text = "Redesignated";
            ctlMemo.Enabled = false;

            // Moves the layout cursor back up so the election combo takes the memo's place; the
            // click handlers show only one of them at a time.
            layout.y -= ctlMemo.Height + 5;

            // Starting the bound field on the original election means an unchanged combo fails the
            // redesignation check.
            sqltransferinnew.ElectionId.Data = sqltransferin.ElectionId.Data;
            ctlNewElection = layout.CreateComboBox("Election", 100, 100, sqltransferinnew.ElectionId);
            ctlNewElection.LoadArraySkippingFirst(context.global.Elections);
            ctlNewElection.RegisterSelectedIndexChanged(OnElectionChanged);

            layout.CloseGroup();

            ctlGbRefundType.Width += 285;
            ctlGbRefundType.Height += 30;

            layout.SyncWidths(ctlGbRefundType, ctlGbInformation);
        }

        /// <summary>
        /// Both caller-supplied values are needed: sqltransferin for defaults and updates, Election
        /// for the new row's memo.
        /// </summary>
        public override void VerifyParameters()
        {
            if (sqltransferin == null) ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc("VerifyParameters"), "sqltransferin");
            if (Election == null) ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc("VerifyParameters"), "election");
        }
    }
}
