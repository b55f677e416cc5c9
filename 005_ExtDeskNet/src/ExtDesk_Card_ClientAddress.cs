/*
 * Edits one client address entry: an IP address, a description, and allow and deny flags. The
 * constructor builds its own table object on the database of the table it is given and hands it to
 * the base class as sqltable. PrepareControls binds the inputs to that object's columns so they
 * come up prefilled, and apply and delete go to the base class's standard routines. Validate
 * refuses an empty address. For a new entry, or an edited entry whose address changed, it also
 * refuses the address when a conditional read on the address column returns 0.
 */
using System;
using ExtCore;
using ExtCore;
using ExtDeskNet;

namespace ExtDeskNet
{
    public class ExtDesk_Card_ClientAddress : ExtDesk_Panel_Card
    {
        //declare controls
        public ExtDesk_CheckBox ctlAllow;
        public ExtDesk_CheckBox ctlDeny;
        public ExtDesk_TextBox ctlIPAddress;
        public ExtDesk_TextBox ctlDescription;

        public ExtCore_SqlTable_ClientAddress sqlclientaddress;

        /// <summary>
        /// Only the sqldatabase of sqlclientaddressParm is read here.
        /// </summary>
        public ExtDesk_Card_ClientAddress(ExtCore_Context context, object objCreator, ExtCore_SqlTable_ClientAddress sqlclientaddressParm) : base(context, objCreator)
        {
            WindowId = 52111;
            WindowPreferenceVersion = 1;

            ShowSaveButton = false;
            ShowDeleteButton = true;

            //Set SqlObject object for use with validation
            sqlclientaddress = new ExtCore_SqlTable_ClientAddress(context, sqlclientaddressParm.sqldatabase);

            // The base class is given the same object that PrepareControls binds the controls to.
            sqltable = sqlclientaddress;

        }
        public override void ActionApply()
        {
            StandardApply();

        }
        public override void ActionDelete()
        {
            StandardDelete();
        }
        protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
        {
            //create controls
            layout.OpenColumn();
            ctlIPAddress = layout.CreateTextBox("Client address", 250, sqlclientaddress.ClientAddress, true, 0, 0);
            ctlDescription = layout.CreateTextBox("Description", 250, sqlclientaddress.Description, true, 0, 0);

            layout.CreateCheckBox("Allow connection", 200, sqlclientaddress.AllowAccess);
            layout.CreateCheckBox("Deny connection", 200, sqlclientaddress.DenyAccess);

            layout.CloseColumn();

            //controls auto prefilled from sql table
        }
        public override int Validate()
        {
            // A separate local table object, shadowing the field, carries the lookup condition, so
            // the bound record held in the field is not touched by the query setup.
            ExtCore_SqlTable_ClientAddress sqlclientaddress = new ExtCore_SqlTable_ClientAddress(context, this.sqlclientaddress.sqldatabase);
            // Only the id column is selected, since the read serves as an existence check.
            sqlclientaddress.SelectColumn(sqlclientaddress.ClientAddressId);
 
           
             //check client address
            if (ctlIPAddress.Text.Trim() == "")
            {
                // Whitespace-only input counts as empty. A return of 1 signals failure here, and
                // the 0 at the end signals success.
                ExtDesk_Util.DisplayError(this, "Please enter a client IP address.");
                return 1;
            }

            //check create new flag
            if (CreateNewFlag)
            {

                //check client address
                sqlclientaddress.AltWhere(sqlclientaddress.ClientAddress, "=", ctlIPAddress.Text);
                // The lookup compares the untrimmed text, unlike the emptiness test above.
                if (sqlclientaddress.SqlReadConditional(null) == 0)
                {
                    ExtDesk_Util.DisplayError(this, "Client IP address \"" + ctlIPAddress.Text + "\" already exists.");
                    return 1;
                }

            }
            else //code for updating existing client address
            {

                // An edited entry is only looked up again when its address text was changed, so an
                // unchanged address skips the query.
                if (ctlIPAddress.Modified == true)
                {

                    //check client address
                    sqlclientaddress.AltWhere(sqlclientaddress.ClientAddress, "=", ctlIPAddress.Text);
                    if (sqlclientaddress.SqlReadConditional(null) == 0)
                    {
                        ExtDesk_Util.DisplayError(this, "Client IP address \"" + ctlIPAddress.Text + "\" already exists.");
                        return 1;
                    }
                }


            }
        



            return 0;
        }


        /// <summary>
        /// Performs no checks and returns at once.
        /// </summary>
        public override void VerifyParameters()
        {

            return;

        }
    }
}
