/*
 * Edits a payment type's description in the primary database's payment type table, with deleting
 * hidden. A record created here is given category 49519 before insert. When an existing record is
 * opened, the description is editable only if its category equals that value.
 */
using System.Data.SqlClient;
using ExtCore;
using ExtCore;
using ExtDeskNet;

namespace ExtDeskNet
{
    public class ExtDesk_Card_PaymentType : ExtDesk_Panel_Card
    {

        ExtDesk_TextBox ctlDescription;

        public ExtCore_SqlTable_PaymentType sqlpaymenttype { get; set; }

        public ExtDesk_Card_PaymentType(ExtCore_Context context,object objOwner) : base(context,objOwner)
        {

            WindowId = 52120;
            WindowPreferenceVersion = 1;

            ShowDeleteButton = false;

            sqlpaymenttype = new ExtCore_SqlTable_PaymentType(context, context.global.sqldatabasePrimary);
            sqltable = sqlpaymenttype;
        }

        public override void Insert_Before(ExtCore_SqlConn sqlconn)
        {
            // This stamp is what PrepareControls later checks, so records created by this card
            // stay editable when reopened.
            sqlpaymenttype.Category.Data = 49519;
        }

        protected override  void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {

            layout.OpenColumn();

            ctlDescription = layout.CreateTextBox("Description", 275, sqlpaymenttype.Description, true, 0, 0);

            layout.CloseColumn();

            // For example, an existing record with category 49519 stays editable, while any other
            // category makes the box read-only; new records are never locked.
            if (this.CreateNewFlag  == false && ((int)(this.sqlpaymenttype.Category.Data)) != 49519)
            {
                ctlDescription.ReadOnly = true;
                
            }

        }


    }

}
