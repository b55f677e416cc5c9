/*
 * Edits one refund against a contribution. PrepareControls opens an existing refund read-only when
 * its date lies outside the committee's active disbursement period. It builds the date, check
 * number, amount, description and account fields, adding itemization checkboxes only for two
 * ApplMode values, then fills the lists and binds the row. ActionProcess checks a changed date,
 * the account and a nonzero amount, and rejects a save that would push the refunds past the
 * contribution amount. It then writes the controls back and unbinds. Delete confirms, sets
 * DeleteRequested and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_EditContributionRefund : TrlDesk_Panel_Process
    {
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_ContributionRefund sqlcontributionrefund;

        /// <summary>
        /// True for a new refund: the date bounds are always applied, and the total check does not
        /// subtract an original amount.
        /// </summary>
        public bool CreateNewFlag = false;
        public bool DeleteRequested = false;
        public bool FlgReadOnly = false;

        public ExtDesk_CheckBox ctlForceItemization;
        public ExtDesk_CheckBox ctlPreventItemization;
        public ExtDesk_ComboBox ctlAccount;
        public ExtDesk_ComboBox ctlDescription;
        public ExtDesk_DateTimePicker ctlDate;
        public ExtDesk_DecimalBox ctlAmount;
        public ExtDesk_TextBox ctlCheckNumber;
        public ExtDesk_ToolStripButton ctlDelete;


        public TrlDesk_Compact_EditContributionRefund(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51651;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
            ShowToolStrip = true;
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            decimal decValTotal;
            string strMessage;
            int i;

            // Only a changed date is validated, so an existing date can be kept as it is; any
            // nonzero validator result returns focus to the date and aborts.
            if (ctlDate.Modified)
            {
                i = TrlDesk_Validator.ValidateDisbursementDate(context, this, ctlDate);
                if (i != 0)
                {
                    ctlDate.Focus();
                    return DialogResult.Abort;
                };
            };

            // A negative index means no payment account is selected.
            if (ctlAccount.SelectedIndex < 0)
            {
                ExtDesk_Util.DisplayError("Please select the account from which funds were drawn to refund this contribution.");
                return DialogResult.Abort;
            };

            if (ctlAmount.Data == 0)
            {
                ExtDesk_Util.DisplayError("Please select the amount you wish to refund.");
                return DialogResult.Abort;
            };

            // Starts from the total of the refund amounts loaded in the table. When editing, the
            // control's original amount is subtracted so the row's old value is not counted
            // alongside its new one. Example: loaded total 100, original 30, new 50 gives 100 - 30
            // + 50 = 120, which exceeds a contribution of 100 and aborts the save.
            decValTotal = sqlcontributionrefund.GetLoadedTotal(sqlcontributionrefund.Amount);

            if (CreateNewFlag == false)
            {
                decValTotal = decValTotal - ctlAmount.DataOriginal;
            };

            decValTotal = decValTotal + ctlAmount.Data;

            if (decValTotal > sqlcontribution.Amount.Data)
            {
                strMessage = "You are attempting to refund more than the original contribution amount of $" +
                    ExtCore_Decimal.GetFormatted(context, sqlcontribution.Amount.Data, 2);

                strMessage = strMessage + " -- operation not allowed.";

                ExtDesk_Util.DisplayError(strMessage);

                return DialogResult.Abort;
            };


            // Controls are written back only after every check passes, so an aborted save leaves
            // the row untouched.
            Layout_Panel.BindUpdate();
            ActionUnbind();

            return DialogResult.OK;
        }

        public override void ActionUnbind()
        {
            sqlcontributionrefund.UnbindAll();
        }

        public void OnCheckedChanged_ForceItemization(object sender, EventArgs evArgs)
        {
            // AssignWithoutFiringEvents clears the other box without raising its handler, so the
            // two handlers never call each other; checking either box clears the other.
            if (ctlForceItemization.Checked) ctlPreventItemization.AssignWithoutFiringEvents(false);
        }

        public void OnCheckedChanged_PreventItemization(object sender, EventArgs evArgs)
        {
            if (ctlPreventItemization.Checked) ctlForceItemization.AssignWithoutFiringEvents(false);
        }

        public void OnClickDelete(object sender, EventArgs eventargs)
        {
            DialogResult dresult = ExtDesk_MessageBox.VerifyIntent(this, "This contribution refund record will be deleted.  Do you wish to proceed?");

            if (dresult != DialogResult.OK) return;

            DeleteRequested = true;

            ActionUnbind();
            ReturnToParentForm(DialogResult.OK);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            TrlCore_SqlTable_Account sql;
            int i;

            sql = context.global.sqlaccount;


            Text = "Contribution Refund";

            // An existing refund dated outside the active disbursement period opens read-only.
            if (CreateNewFlag == false)
            {
                if (context.global.sqlcommitteeLogon.IsDateWithinActiveDisbursementPeriod(sqlcontributionrefund.Date.Data) == false) FlgReadOnly = true;
            };


            layout.OpenColumn(100);

            ctlDate = layout.CreateDateTimePicker("Refund Date", 100, sqlcontributionrefund.Date);

            // The picker is limited to the disbursement period for a new refund, and for an
            // existing refund only when its date already falls inside that period, so an
            // out-of-period date is not forced into range.
            if (CreateNewFlag == true)
            {
                TrlDesk_DateTimePicker.SetDateBoundsForDisbursementPeriod(ctlDate);
            }
            else
            {
                if (context.global.sqlcommitteeLogon.IsDateWithinActiveDisbursementPeriod(sqlcontributionrefund.Date.Data) == true)
                {
                    TrlDesk_DateTimePicker.SetDateBoundsForDisbursementPeriod(ctlDate);
                };
            };

            ctlCheckNumber = layout.CreateTextBox("Check Number", 100, sqlcontributionrefund.CheckNumber, true);

            ctlAmount = layout.CreateDecimalBox("Amount", 100, sqlcontributionrefund.Amount);

            ctlDescription = layout.CreateComboBox("Description", 200, sqlcontributionrefund.Description);



            ctlAccount = layout.CreateComboBox("Payment Account", 200, 255, sqlcontributionrefund.PaymentAccountId);


            // The itemization boxes are created only for these two ApplMode values and stay null
            // otherwise, so the handler registration below must keep the same test.
            if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
            {
                ctlForceItemization = layout.CreateCheckBox("Force Itemization", 130, sqlcontributionrefund.ForceItemization, false);
                ctlPreventItemization = layout.CreateCheckBox("Prevent Itemization", 150, sqlcontributionrefund.PreventItemization);
            };

            layout.CloseColumn();


            // The description is free text with suggestions from the list; the items carry no ids
            // and the control is bound as a string, so whatever text is typed is stored.
            ctlDescription.DropDownStyle = ComboBoxStyle.DropDown;
            ctlDescription.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            ctlDescription.AutoCompleteSource = AutoCompleteSource.ListItems;

            ctlDescription.BoundAsString = true;
            ctlDescription.CodePresent = false;

            ctlDescription.Add("Refund corporate contribution");
            ctlDescription.Add("Refund excess contribution");


            // sql and context.global.sqlaccount are the same table, so GetData(i) loads row i into
            // the fields read on the next line.
            for (i = 0; i < sql.dtable.Rows.Count; i++)
            {
                context.global.sqlaccount.GetData(i);
                ctlAccount.Add(sql.AccountName.Text, sql.AccountId.Data);
            };

            ctlAccount.AutoSizeDropDownWidth();


            // Binding after the lists are filled lets the account combo select the stored account
            // id.
            layout.BindDisplay();


            if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
            {
                ctlForceItemization.RegisterCheckedChanged(OnCheckedChanged_ForceItemization);
                ctlPreventItemization.RegisterCheckedChanged(OnCheckedChanged_PreventItemization);
            };


            // ctlDelete is created in PrepareToolStrip and must exist here when the panel is
            // read-only.
            if (FlgReadOnly)
            {
                panel.DisableEditOperations();
                ctlDelete.Enabled = false;
            };

        }

        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            ctlDelete = toolstrip.AddButton(null, "Delete this contribution refund record.", ExtDesk_Icon.delete_x16, OnClickDelete);
        }


        public override void VerifyParameters()
        {

        }


    } // class

} // namespace
