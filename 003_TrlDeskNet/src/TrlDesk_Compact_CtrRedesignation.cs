/*
 * Builds a dialog that moves some or all of a contribution to a different election for the same
 * contributor by writing two offsetting rows. The caller sets sqlcontribution to the original
 * record and GridCtr to the grid to refresh. PrepareControls lays out the amount, date and
 * election controls and fills the election list from the shared election table. OnClickUpdate
 * checks that an election other than the original one is chosen and that the amount is not zero.
 * ActionApply then inserts a negative row under the original election and a positive row under the
 * chosen one in one audit transaction, and refreshes the grid.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
   /// <summary> Contribution Redesignation Panel
   /// </summary>
   public class TrlDesk_Compact_CtrRedesignation : TrlDesk_Panel_Form
   {
      // Panel components

      private ExtDesk_Button ctlRedesUpdate;
      /// <summary>
      /// The constructor creates this combo box, and PrepareControls replaces it with one built by
      /// the layout; its text is matched against election names.
      /// </summary>
      public ExtDesk_ComboBox ctlElection;
      private ExtDesk_DateTimePicker ctlDatePicker;
      private ExtDesk_DecimalBox ctlAmount;
      private ExtDesk_GroupBox ctlRedesData;
      private ExtDesk_GroupBox ctlRedesGroup;
      private ExtDesk_Label ctlRedesDescription;
      /// <summary>
      /// Identity of the negative row, stored on the positive row as RedesignationContribId.
      /// </summary>
      private int RedesignationContribId;

      /// <summary>
      /// Grid that ActionApply refreshes after commit; it must be set before ActionApply runs.
      /// </summary>
      public TrlDesk_GridPanel_Contribution GridCtr;
      /// <summary>
      /// Original contribution; the caller loads it before the dialog applies.
      /// </summary>
      public TrlCore.TrlCore_SqlTable_Contribution sqlcontribution;
      /// <summary>
      /// One buffer serves both inserts; SqlInitialize runs before each row is filled.
      /// </summary>
      private TrlCore.TrlCore_SqlTable_Contribution sqlcontributionnew;

      public TrlDesk_Compact_CtrRedesignation(TrlCore.TrlCore_Context context, Control controlOwner)
         : base(context, controlOwner)
      {
         ctlElection = new ExtDeskNet.ExtDesk_ComboBox(context);
         ctlRedesDescription = new ExtDeskNet.ExtDesk_Label(context);
         sqlcontributionnew = new TrlCore.TrlCore_SqlTable_Contribution(context, true);

         this.WindowId = 51612;
         this.WindowPreferenceVersion = 1;

      }
      public void InsertRedesignatedContribution()
      {
         
      }
      public void ActionApply()
      {


         ExtCore_SqlConn sqlconn = null;

         //alway use the largest date

         DateTime CompareDate = ctlDatePicker.Value;

         // Both new rows use the later of the picked date and the original contribution date, so
         // neither row is dated before the contribution it splits. A picked date earlier than the
         // original yields the original's date, while CtrRedesignationDate keeps the date as
         // picked.
         if (CompareDate < sqlcontribution.ContributionDate.Data)
            CompareDate = sqlcontribution.ContributionDate.Data;

         // Opens the audited transaction on sqlconn; both inserts use it and are committed
         // together below.
         sqlcontributionnew.BeginAuditTran(ref sqlconn, 0, 0, "Re-designate Contribution");

         //first record is data for negative amount
         sqlcontributionnew.SqlInitialize();
         
         sqlcontributionnew.ContactId.Data = sqlcontribution.ContactId.Data;
         sqlcontributionnew.CommitteeId.Data = sqlcontribution.CommitteeId.Data;
         sqlcontributionnew.CtrRedesignationDate.Data = ctlDatePicker.Value;
         sqlcontributionnew.ContributionDate.Data = CompareDate;
         // An amount of 25.00 gives -25.00 here and 25.00 on the second row.
         sqlcontributionnew.Amount.Data = 0 - ctlAmount.Data;
         sqlcontributionnew.AmountAfterRefunds.Data = 0 - ctlAmount.Data;
         sqlcontributionnew.CheckNumber.Text = sqlcontribution.CheckNumber.Text;
         sqlcontributionnew.Reported.Data = false;



         // A DepositId of 0 counts as not deposited: the deposit fields are nulled and the row is
         // left out of deposits; otherwise the original's deposit data is copied. The second row
         // repeats the same choice, so both rows agree.
         if (sqlcontribution.DepositId.Data == 0)
         {
            sqlcontributionnew.DepositId.NullValue = true;
            sqlcontributionnew.DepositAccountId.NullValue = true;
            sqlcontributionnew.Deposited.Data = false;
            sqlcontributionnew.DepositDate.NullValue = true;
            sqlcontributionnew.IncludeInDeposit.Data = false;
         }
         else
         {
            sqlcontributionnew.DepositAccountId.Data = sqlcontribution.DepositAccountId.Data;
            sqlcontributionnew.Deposited.Data = true;
            sqlcontributionnew.DepositDate.Data = sqlcontribution.DepositDate.Data;
            sqlcontributionnew.DepositId.Data = sqlcontribution.DepositId.Data;
            sqlcontributionnew.IncludeInDeposit.Data = true;

         }
         sqlcontributionnew.InsufficientFundsFlag.Data = false;

         sqlcontributionnew.Redesignated.Data = true;
         // Links the negative row to the original contribution; this row keeps the original
         // election.
         sqlcontributionnew.RedesignatedContribId.Data = sqlcontribution.ContributionId.Data;
         sqlcontributionnew.ReturnedCheck.Data = false;
         sqlcontributionnew.Redesignation.Data = false;
         sqlcontributionnew.PaymentMethodId.Data = sqlcontribution.PaymentMethodId.Data;
         sqlcontributionnew.AccountFecTypeId.Data = sqlcontribution.AccountFecTypeId.Data;
         // The memo names the target election by its displayed text.
         sqlcontributionnew.MemoText.Text = "Redesignated to " + ctlElection.Text;
         sqlcontributionnew.ElectionId.Data = sqlcontribution.ElectionId.Data;
         sqlcontributionnew.SqlInsert(sqlconn);

         //get just inserted contribid from database
         RedesignationContribId = (int)sqlcontributionnew.GetIdentity(sqlconn);

         //second record is data for new positive amount
         sqlcontributionnew.SqlInitialize();

         sqlcontributionnew.ContactId.Data = sqlcontribution.ContactId.Data;
         sqlcontributionnew.CommitteeId.Data = sqlcontribution.CommitteeId.Data;
         sqlcontributionnew.CtrRedesignationDate.Data = ctlDatePicker.Value;
         sqlcontributionnew.ContributionDate.Data = CompareDate;
         sqlcontributionnew.Amount.Data = ctlAmount.Data;
         sqlcontributionnew.AmountAfterRefunds.Data = ctlAmount.Data;
         sqlcontributionnew.CheckNumber.Text = sqlcontribution.CheckNumber.Text;
         sqlcontributionnew.Reported.Data = false;

         if (sqlcontribution.DepositId.Data == 0)
         {
            sqlcontributionnew.DepositId.NullValue = true;
            sqlcontributionnew.DepositAccountId.NullValue = true;
            sqlcontributionnew.Deposited.Data = false;
            sqlcontributionnew.DepositDate.NullValue = true;
            sqlcontributionnew.IncludeInDeposit.Data = false;
         }
         else
         {
            sqlcontributionnew.DepositAccountId.Data = sqlcontribution.DepositAccountId.Data;
            sqlcontributionnew.Deposited.Data = true;
            sqlcontributionnew.DepositDate.Data = sqlcontribution.DepositDate.Data;
            sqlcontributionnew.DepositId.Data = sqlcontribution.DepositId.Data;
            sqlcontributionnew.IncludeInDeposit.Data = true;

         }

         sqlcontributionnew.InsufficientFundsFlag.Data = false;
         sqlcontributionnew.Redesignated.Data = false;
         sqlcontributionnew.ReturnedCheck.Data = false;
         sqlcontributionnew.Redesignation.Data = true;
         // Points the positive row back at the negative row whose identity was read after the
         // first insert.
         sqlcontributionnew.RedesignationContribId.Data = RedesignationContribId;
         sqlcontributionnew.PaymentMethodId.Data = sqlcontribution.PaymentMethodId.Data;
         sqlcontributionnew.AccountFecTypeId.Data = sqlcontribution.AccountFecTypeId.Data;
         sqlcontributionnew.MemoText.Text = "Redesignated from " + context.global.GetElectionName(sqlcontribution.ElectionId.Data);
         // The new election id is resolved from the selected name through GetElectionID, not from
         // the value stored in the combo box.
         sqlcontributionnew.ElectionId.Data = context.global.sqlelection.GetElectionID(ctlElection.Text);
                sqlcontributionnew.SqlInsert(sqlconn);

         sqlcontributionnew.CommitAuditTran(ref sqlconn);

         

         // Reloads the grid after the commit so that both new rows appear.
         GridCtr.RefreshGrid();
      }






      //---------------------------------------------------------------
      public void OnClickCancel(object sender, EventArgs evArgs)
      {
         ReturnToParentForm(DialogResult.Cancel);
      }

      //---------------------------------------------------------------
      public void OnClickUpdate(object sender, EventArgs evArgs)
      {


         // Each check shows a message and returns early, leaving the dialog open.
         if (this.ctlElection.Text == "")
         {
            MessageBox.Show("Please select election.");
            return;
         }

         if (this.ctlAmount.Data == 0)
         {
            MessageBox.Show("Please enter redesignation amount.");
            return;
         }

         // Compares names: choosing the original election again is refused, since both rows would
         // then fall under the same election and cancel out.
         if (ctlElection.Text == context.global.GetElectionName(sqlcontribution.ElectionId.Data))
         {
            MessageBox.Show("Please select a different election than original contribution's election.");
            return;
         }


         ActionApply();
         ReturnToParentForm(DialogResult.OK);
      }
      //---------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         Text = "Redesignation";

         layout.OpenColumn();
         ctlRedesGroup = layout.OpenGroup();
         ctlRedesDescription = layout.CreateLabel("Contributor has given you permission to redesignate a portion of the received contribution to another election.  This refund type creates a negative contribution transaction for the first election, and new positive contribution transaction for the new election type.");
         ctlRedesDescription.Width += 250;
         ctlRedesDescription.Height += 30;
         layout.CloseGroup();
         ctlRedesGroup.Width += 265;
         ctlRedesGroup.Height += 35;
         layout.y += 40;

         ctlRedesData = layout.OpenGroup();
         ctlAmount = layout.CreateDecimalBox("Amount", 100, 2);
         ctlAmount.Data = 0.00m;
         ctlDatePicker = layout.CreateDateTimePicker("Date", 100);
         ctlDatePicker.Value = DateTime.Now;
         // PrepareControls_Elections must run after this assignment, because it fills whichever
         // combo box ctlElection holds.
         ctlElection = layout.CreateComboBox("Election", 125, 125);
         PrepareControls_Elections();
         layout.CloseGroup();

         layout.CloseColumn();
         layout.SyncWidths(ctlRedesGroup, ctlRedesData);

         CreateControlButton("Cancel", OnClickCancel);
         ctlRedesUpdate = CreateControlButton("Update", OnClickUpdate);

         ctlDatePicker.ShowCheckBox = false;

      }

      /// <summary>
      /// Adds every row of the shared election table, with its name as the text and ElectionId as
      /// the value; an empty table leaves the combo box empty, and OnClickUpdate then refuses to
      /// apply.
      /// </summary>
      public void PrepareControls_Elections()
      {
         
         
         for (int intRandomRowIndex = 0; intRandomRowIndex < context.global.sqlelection.dtable.Rows.Count; intRandomRowIndex++)
         {
            context.global.sqlelection.GetData(intRandomRowIndex);
            ctlElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data);
         }

      }

      //---------------------------------------------------------------
      public override void VerifyParameters()
      {
      }
   }
}
