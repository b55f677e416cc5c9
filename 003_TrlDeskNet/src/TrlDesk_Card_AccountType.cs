/*
 * Provides a card window for creating or editing one account type record. The constructor sets
 * window options and binds a single account-type table object as the card's table. PrepareControls
 * builds one group with a name text box and two check boxes tied to that table's fields, then
 * titles the window.
 */
using TrailBlazer;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_Card_AccountType : TrlDesk_Panel_Card
    {
        TrlCore_SqlTable_AccountType sqlaccounttypes { get; set; }
        public TrlDesk_Card_AccountType(TrlCore_Context context, object objCreator) : base(context, objCreator)
        {
            this.WindowId = 51972;
            this.WindowPreferenceVersion = 1;
            this.IncludeTabControl = false;
            this.ShowSaveButton = true;
            this.ShowCancelButton = true;
            this.ShowSaveAndCloseButton = true;
            // The same table instance goes into both this field and the base sqltable, so the base
            // card and the controls built below share one record.
            sqlaccounttypes = new TrlCore_SqlTable_AccountType(context);
            this.sqltable = sqlaccounttypes;
        }
        public override string GetTransactionDescription()
        {

            string retStr;
            if (CreateNewFlag)
                retStr = "Create ";
            else
                retStr = "Update ";
            // CreateNewFlag picks the verb: when it is true this returns "Create Account Type",
            // otherwise "Update Account Type".
            retStr = retStr + "Account Type";
            return retStr;
        }
        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            layout.OpenGroup("Account Type");
            layout.CreateTextBox("Name", 150, sqlaccounttypes.AccountType);
            layout.CreateCheckBox("Credit Card", 150, sqlaccounttypes.CreditCard);
            layout.CreateCheckBox("Is Investment", 150, sqlaccounttypes.IsInvestment);
            layout.CloseGroup();
            // An id of zero marks a record not yet saved, so the title cannot show its name.
            if (sqlaccounttypes.AccountTypeId.Data == 0)
                this.Text = "Create New Account Type Card";
            else
                this.Text = sqlaccounttypes.AccountType.Text + " Account Type Card";
        }
        /// <summary>
        /// The Edit and File menu overrides are empty and add no items.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }
    }
}
