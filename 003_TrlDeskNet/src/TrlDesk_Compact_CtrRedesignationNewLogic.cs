/*
 * Splits part of an existing contribution off to another election by writing two new contribution
 * rows that offset each other. The constructor reads one master-config flag. PrepareControls
 * builds the amount, date and election inputs and fills the election list from the global election
 * table. OnClickUpdate validates the inputs and calls ActionApply. ActionApply inserts, in one
 * audit transaction, a negative row in the original election and a positive row in the chosen
 * election, and links them by identity. The caller must set sqlcontribution before Update is
 * clicked, and may set one of the two parent forms so the new rows appear on screen.
 */
namespace TrlDeskNet
{
   using System;
   using System.Windows.Forms;

    using ExtDeskNet;
    using TrlCore;
    using ExtCore;
    using System.Data;

    ///*************************************************************************<summary>
    /// TrlDesk_Compact_CtrRedesignationNewLogic class.
    /// 
    /// Form class for the contribution redesignation window.
    ///</summary>
    ///*************************************************************************
    public class TrlDesk_Compact_CtrRedesignationNewLogic : TrlDesk_Panel_Form
   {
      private ExtDesk_Button         ctlRedesUpdate;
      public ExtDesk_ComboBox ctlElection;
      private ExtDesk_DateTimePicker ctlDatePicker;
      private ExtDesk_DecimalBox ctlAmount;
      private ExtDesk_GroupBox ctlRedesData;
      private ExtDesk_GroupBox ctlRedesGroup;
      private ExtDesk_Label ctlRedesDescription;
      /// <summary>
      /// Identity of the negative row inserted first in ActionApply; the positive row stores it in
      /// RedesignationContribId.
      /// </summary>
      private int RedesignationContribId;
      /// <summary>
      /// When set, new rows go to this card's contribution grid and FormListContribution is
      /// ignored.
      /// </summary>
      public TrlDesk_Card_Voter FormCardVoterContributionSource;
      public TrlDesk_List_Contribution FormListContribution;
      /// <summary>
      /// The contribution being redesignated; ActionApply and OnClickUpdate read it, so it must be
      /// assigned before the window is used.
      /// </summary>
      public TrlCore_SqlTable_Contribution sqlcontribution;
      /// <summary>
      /// One record buffer reused for both inserts; SqlInitialize clears it between them.
      /// </summary>
      private TrlCore_SqlTable_Contribution sqlcontributionNew;
      /// <summary>
      /// When true, ActionApply leaves every deposit field at the value SqlInitialize gives it
      /// instead of copying the original's deposit data.
      /// </summary>
      private bool FlgAllowNonMonRedesigReattrib = false;

        ///*************************************************************************<summary>
        /// Create TrlDesk_Compact_CtrRedesignationNewLogic.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="controlOwner">Owner control.</param>
        ///*************************************************************************
        public TrlDesk_Compact_CtrRedesignationNewLogic(TrlCore_Context context,
                                         System.Windows.Forms.Control controlOwner)
            : base(context, controlOwner)
      {
         // These instances are replaced in PrepareControls by the controls the layout creates.
         ctlElection = new ExtDesk_ComboBox(context);
         ctlRedesDescription = new ExtDesk_Label(context);
         sqlcontributionNew = new TrlCore_SqlTable_Contribution(context, true);

         WindowId                 = 051613;
         WindowPreferenceVersion  = 1;

            // Only the key and the flag column are selected before the read.
            TrlCore_SqlTable_MasterConfig sqlmasterconfig = new TrlCore_SqlTable_MasterConfig(context);
            sqlmasterconfig.SelectColumn(sqlmasterconfig.MasterId);
            sqlmasterconfig.SelectColumn(sqlmasterconfig.AllowNonMonRedesigReattrib);
            sqlmasterconfig.SqlRead(null, 1);

            if (sqlmasterconfig.AllowNonMonRedesigReattrib.Data)
                FlgAllowNonMonRedesigReattrib = true;

        }

      public void ActionApply()
      {
            ExtCore_SqlConn sqlconn = null;

            // The new rows may not be dated before the original: if the picker is two days earlier
            // than the original ContributionDate, both rows get the original date, while
            // CtrRedesignationDate keeps the picker value.
            DateTime dateValue = ctlDatePicker.Value;

            if (dateValue < sqlcontribution.ContributionDate.Data)
                dateValue = sqlcontribution.ContributionDate.Data;

            // Both inserts share sqlconn, so they are committed together at the end of the method.
            sqlcontributionNew.BeginAuditTran(ref sqlconn, 0, 0, "Re-designate Contribution");

            // Starts the negative row that takes the amount out of the original election.
            sqlcontributionNew.SqlInitialize();
            sqlcontributionNew.ContactId.Data = sqlcontribution.ContactId.Data;
            sqlcontributionNew.CommitteeId.Data = sqlcontribution.CommitteeId.Data;
            sqlcontributionNew.CtrRedesignationDate.Data = ctlDatePicker.Value;
            sqlcontributionNew.ContributionDate.Data = dateValue;
            // The entered amount is negated here and used as-is for the second row, e.g. 250.00
            // gives -250.00 on this row and 250.00 on the positive one.
            sqlcontributionNew.Amount.Data = 0 - ctlAmount.Data;
            sqlcontributionNew.AmountAfterRefunds.Data = 0 - ctlAmount.Data;
            sqlcontributionNew.CheckNumber.Text = sqlcontribution.CheckNumber.Text;
            sqlcontributionNew.Reported.Data = false;
            if (FlgAllowNonMonRedesigReattrib == false)
            {
                sqlcontributionNew.DepositAccountId.Data = sqlcontribution.DepositAccountId.Data;
                sqlcontributionNew.Deposited.Data = true;
                sqlcontributionNew.DepositDate.Data = sqlcontribution.DepositDate.Data;
                sqlcontributionNew.DepositId.Data = sqlcontribution.DepositId.Data;
                sqlcontributionNew.IncludeInDeposit.Data = true;
            }

            sqlcontributionNew.InsufficientFundsFlag.Data = false;
            sqlcontributionNew.Redesignated.Data = true;
            // Links the negative row back to the contribution it was taken from.
            sqlcontributionNew.RedesignatedContribId.Data = sqlcontribution.ContributionId.Data;
            sqlcontributionNew.ReturnedCheck.Data = false;
            sqlcontributionNew.Redesignation.Data = false;
            sqlcontributionNew.PaymentMethodId.Data = sqlcontribution.PaymentMethodId.Data;
            sqlcontributionNew.AccountFecTypeId.Data = sqlcontribution.AccountFecTypeId.Data;
            sqlcontributionNew.MemoText.Text = "Redesignated to " + ctlElection.Text;
            sqlcontributionNew.ElectionId.Data = sqlcontribution.ElectionId.Data;

            sqlcontributionNew.SqlInsert(sqlconn);

            // The identity must be read before the buffer is reinitialized, since the positive row
            // points at it.
            RedesignationContribId = (int)sqlcontributionNew.GetIdentity(sqlconn);

            // The grid copies the row from the current buffer, so this must run before the
            // SqlInitialize below; with neither parent form set, nothing is shown.
            if (FormCardVoterContributionSource != null)
                    FormCardVoterContributionSource.Datagridunitcontribution.AddRowFromMemory(sqlcontributionNew);
            else if (FormListContribution != null)
            {
                FormListContribution.AddRowFromMemory(sqlcontributionNew, sqlcontribution.sqlvoter, context.global.sqldatabasePrimary.FindCommittee(sqlcontributionNew.CommitteeId.Data));
            }

            // Starts the positive row, which carries the amount into the election picked in the
            // combo box.
            sqlcontributionNew.SqlInitialize();
            sqlcontributionNew.ContactId.Data = sqlcontribution.ContactId.Data;
            sqlcontributionNew.CommitteeId.Data = sqlcontribution.CommitteeId.Data;
            sqlcontributionNew.CtrRedesignationDate.Data = ctlDatePicker.Value;
            sqlcontributionNew.ContributionDate.Data = dateValue;
            sqlcontributionNew.Amount.Data = ctlAmount.Data;
            sqlcontributionNew.AmountAfterRefunds.Data = ctlAmount.Data;
            sqlcontributionNew.CheckNumber.Text = sqlcontribution.CheckNumber.Text;
            sqlcontributionNew.Reported.Data = false;
            if (FlgAllowNonMonRedesigReattrib == false)
            {
                sqlcontributionNew.DepositAccountId.Data = sqlcontribution.DepositAccountId.Data;
                sqlcontributionNew.Deposited.Data = true;
                sqlcontributionNew.DepositDate.Data = sqlcontribution.DepositDate.Data;
                sqlcontributionNew.DepositId.Data = sqlcontribution.DepositId.Data;
                sqlcontributionNew.IncludeInDeposit.Data = true;
            }

            sqlcontributionNew.InsufficientFundsFlag.Data = false;
            sqlcontributionNew.Redesignated.Data = false;
            sqlcontributionNew.ReturnedCheck.Data = false;
            sqlcontributionNew.Redesignation.Data = true;
            // Links the positive row to the negative row inserted above.
            sqlcontributionNew.RedesignationContribId.Data = RedesignationContribId;
            sqlcontributionNew.PaymentMethodId.Data = sqlcontribution.PaymentMethodId.Data;
            sqlcontributionNew.AccountFecTypeId.Data = sqlcontribution.AccountFecTypeId.Data;
            sqlcontributionNew.MemoText.Text = "Redesignated from " + context.global.GetElectionName(sqlcontribution.ElectionId.Data);
            // The election id is looked up by the combo box text, so the name must match a row in
            // the global election table.
            sqlcontributionNew.ElectionId.Data = context.global.sqlelection.GetElectionID(ctlElection.Text);

            sqlcontributionNew.SqlInsert(sqlconn);

            if (FormCardVoterContributionSource != null)
                FormCardVoterContributionSource.Datagridunitcontribution.AddRowFromMemory(sqlcontributionNew);
            else if (FormListContribution != null)
                FormListContribution.AddRowFromMemory(sqlcontributionNew, sqlcontribution.sqlvoter, context.global.sqldatabasePrimary.FindCommittee(sqlcontributionNew.CommitteeId.Data));

            // Commits both inserts only after the grid rows have been added.
            sqlcontributionNew.CommitAuditTran(ref sqlconn);
        }
        public void OnClickCancel(object sender, EventArgs evArgs)
        {
            // Closes without writing anything.
            this.ReturnToParentForm(System.Windows.Forms.DialogResult.Cancel);
            return;
        }

        public void OnClickUpdate(object sender, EventArgs evArgs)
        {
            // Checks run in order and the first failure shows a message and keeps the window open;
            // a zero amount, an empty election or the original's own election (compared by name)
            // are rejected.
            if(ctlElection.Text == "")
            {
                MessageBox.Show("Please select election.");
                return;
            }
            else if(ctlAmount.Data == 0)
            {
                MessageBox.Show("Please enter redesignation amount.");
                return;
            }
            else if(ctlElection.Text == context.global.GetElectionName(sqlcontribution.ElectionId.Data))
            {
                MessageBox.Show("Please select a different election than original contribution's election.");
                return;
            }

            // Writes both rows before the window closes with OK.
            ActionApply();

            this.ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         Text = "Redesignation";

         layout.OpenColumn();

         ctlRedesGroup = layout.OpenGroup();

         // Explains to the user the two offsetting rows that ActionApply creates.
         ctlRedesDescription = layout.CreateLabel("Contributor has given you permission to redesignate a portion of the received contribution to another election.  This refund type creates a negative contribution transaction for the first election, and new positive contribution transaction for the new election type.");
         ctlRedesDescription.Width += 250;
         ctlRedesDescription.Height += 30;

         layout.CloseGroup();

         ctlRedesGroup.Width += 265;
         ctlRedesGroup.Height += 35;

         // Leaves a gap between the description group and the data group.
         layout.y += 40;

         ctlRedesData = layout.OpenGroup();

         ctlAmount = layout.CreateDecimalBox("Amount", 100, 2);
         // Starting at zero means Update is rejected until an amount is typed.
         ctlAmount.Data = 0;
         ctlDatePicker = layout.CreateDateTimePicker("Date", 100);
         ctlDatePicker.Value = System.DateTime.Now;

         // This replaces the combo made in the constructor, so the list must be filled after this
         // line.
         ctlElection = layout.CreateComboBox("Election", 125, 125);
         PrepareControls_Elections();

         layout.CloseGroup();

         layout.CloseColumn();

         // Gives the description and data groups the same width.
         layout.SyncWidths(ctlRedesGroup, ctlRedesData);

         CreateControlButton("Cancel", OnClickCancel);

         ctlRedesUpdate = CreateControlButton("Update", OnClickUpdate);

         ctlDatePicker.ShowCheckBox = false;
      }

      /// <summary>
      /// Adds one entry per row of the global election table, in table order, showing the name and
      /// keeping the id.
      /// </summary>
      public void PrepareControls_Elections()
        {
            for (int c = 0; c < context.global.sqlelection.dtable.Rows.Count; c++)
            {
                // Loads row c into the table's column fields read on the next line.
                context.global.sqlelection.GetData(c);

                ctlElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data);
            }
        }

      //*************************************************************************
      public void PrepareData()
      {
      }

      //*************************************************************************
      public override void VerifyParameters()
      {
      }
   }
}
