using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;

namespace TrlDeskNet
{
    //+
    // Cards
    //-

    //+
    // Foreign Database Declaration
    //-

    public class
        TrlDesk_Card_SharedDatabase : TrlDesk_Panel_Card
    {
        /* ctlControls */

        ExtDesk_CheckBox
            ctlDisabled;

        ExtDesk_ComboBox
            ctlLocation;

        ExtDesk_TextBox
            ctlDatabaseName,
            ctlName,
            ctlPassword,
            ctlShortName,
            ctlUser;

        /* sqltable */

        private TrlCore_SqlTable_Foreign
            sqlforeign;

        //+
        // Constructor
        //-

        public TrlDesk_Card_SharedDatabase
            (
            TrlCore_Context context,
            object objCreator
            )
            : base(context, objCreator)
        {
            /* sqltable */

            sqlforeign = new TrlCore_SqlTable_Foreign(context, true);

            WindowId = 52081;
            WindowPreferenceVersion = 1;

            sqltable = sqlforeign;
        }

        public override string GetTransactionDescription()
        {
            string strDescription = CreateNewFlag ? "Create " : "Update ";
            strDescription += "Foreign Database ";

            return strDescription;
        }

        //+
        // Prepare the card for display
        //-

        protected override void PrepareControls
            (ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = ActionActivity;

            layout.OpenColumn();
            layout.OpenGroup("Shared Database Declaration");
            ctlName = layout.CreateTextBox
                (
                "Name",
                240,
                sqlforeign.Name,
                true
                );

            ctlShortName = layout.CreateTextBox
                (
                "Short Name",
                240,
                sqlforeign.ShortName,
                true
                );

            ctlDatabaseName = layout.CreateTextBox
                (
                "Database Name",
                240,
                sqlforeign.DatabaseName,
                true
                );

            ctlLocation = layout.CreateComboBox
                (
                "Database Location",
                240,
                sqlforeign.Location
                );

            ctlUser = layout.CreateTextBox
                (
                "User ID",
                240,
                sqlforeign.User,
                true
                );

            ctlPassword = layout.CreateTextBox
                (
                "Password",
                240,
                sqlforeign.Password,
                true
                );

            ctlDisabled = layout.CreateCheckBox
                (
                "Disabled",
                100,
                sqlforeign.Disabled
                );

            layout.CloseGroup();
            layout.CloseColumn();

            ctlLocation.BoundAsString = true;
            ctlLocation.DropDownStyle = ComboBoxStyle.DropDown;

            ctlLocation.Add("mssql.dbhost.example");
            ctlLocation.Add("mssql1.dbhost.example");

            ctlPassword.PasswordChar = '*';

            if (sqlforeign.RecordID == 0)
                Text = "Declare New Shared Database";
            else
                Text =
                    sqlforeign.Name.Text
                    + " ("
                    + sqlforeign.RecordID.ToString()
                    + ")"
                    + " Shared Database";
        }

        public override void PrepareMenu_Edit
            (ExtDesk_ToolStripDropDownButton menuedit,
            ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File
            (ExtDesk_ToolStripDropDownButton menufile,
            ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void PrepareToolStrip_User
            (ExtDesk_ToolStrip toolstrip)
        {
            toolstrip.AddSeparator();

            ExtDesk_ToolStripLabel label;

            if (sqlforeign.ForeignId.Data == 0)
                label = toolstrip.AddLabel("New foreign database declaration", null);
            else
                label = toolstrip.AddLabel(sqlforeign.GetDescription(), null);

            label.SetFontBold();
        }

        public override void VerifyParameters()
        {
        }
    }
}
