using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;

namespace TrlDeskNet
{
    //+
    // Cards
    //-

    //+
    // Meta database (one customer database as recorded in the meta database list)
    //-

    public class
        TrlDesk_Card_MetaDatabase : TrlDesk_Panel_Card
    {
        /* ctlControls */

        ExtDesk_CheckBox
            ctlExcludeWhenCombining,
            ctlInternalDatabase,
            ctlMirrored;

        ExtDesk_ComboBox
            ctlLocation;

        ExtDesk_IntegerBox
            ctlSizeClass;

        ExtDesk_TextBox
            ctlCustomerType,
            ctlDatabaseName,
            ctlErrorMessage,
            ctlLastLoginApplVersion,
            ctlLastLoginUser,
            ctlLevel,
            ctlMinimumApplLevelAllowed,
            ctlWorkspaceName;

        ExtDesk_DateTimePicker
            ctlLastLoginDateTime;

        /* sqltable */

        private TrlCore_SqlTable_MetaDatabase
            sqlmetadatabase;

        //+
        // Constructor
        //-

        public TrlDesk_Card_MetaDatabase
            (
            TrlCore_Context context,
            object objCreator
            )
            : base(context, objCreator)
        {
            /* sqltable */

            sqlmetadatabase = new TrlCore_SqlTable_MetaDatabase(context, true);

            WindowId = 52118;
            WindowPreferenceVersion = 1;

            sqltable = sqlmetadatabase;
        }

        public override string GetTransactionDescription()
        {
            string strDescription = CreateNewFlag ? "Create " : "Update ";
            strDescription += "Meta Database ";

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
            ExtDesk_GroupBox groupboxleft = layout.OpenGroup("Database");
            ctlDatabaseName = layout.CreateTextBox
                (
                "Database Name",
                240,
                sqlmetadatabase.DatabaseName,
                true
                );

            ctlWorkspaceName = layout.CreateTextBox
                (
                "Workspace Name",
                240,
                sqlmetadatabase.WorkspaceName,
                true
                );

            ctlLocation = layout.CreateComboBox
                (
                "Database Location",
                240,
                sqlmetadatabase.Location
                );

            ctlCustomerType = layout.CreateTextBox
                (
                "Customer Type",
                240,
                sqlmetadatabase.CustomerType,
                true
                );

            ctlLevel = layout.CreateTextBox
                (
                "Level",
                240,
                sqlmetadatabase.Level,
                true
                );

            ctlMinimumApplLevelAllowed = layout.CreateTextBox
                (
                "Minimum Version",
                240,
                sqlmetadatabase.MinimumApplLevelAllowed,
                true
                );

            ctlSizeClass = layout.CreateIntegerBox
                (
                "Size Class",
                80,
                sqlmetadatabase.SizeClass
                );

            ctlInternalDatabase = layout.CreateCheckBox
                (
                "Internal Database",
                200,
                sqlmetadatabase.InternalDatabase
                );

            ctlMirrored = layout.CreateCheckBox
                (
                "Mirrored",
                200,
                sqlmetadatabase.Mirrored
                );

            ctlExcludeWhenCombining = layout.CreateCheckBox
                (
                "Exclude When Combining",
                200,
                sqlmetadatabase.ExcludeWhenCombining
                );

            layout.CloseGroup();
            layout.CloseColumn();

            layout.OpenColumn();
            ExtDesk_GroupBox groupboxright = layout.OpenGroup("Last Logon");

            ctlLastLoginDateTime = layout.CreateDateTimePicker
                (
                "Date",
                150,
                sqlmetadatabase.LastLoginDateTime
                );

            ctlLastLoginUser = layout.CreateTextBox
                (
                "User",
                240,
                sqlmetadatabase.LastLoginUser,
                true
                );

            ctlLastLoginApplVersion = layout.CreateTextBox
                (
                "Version",
                240,
                sqlmetadatabase.LastLoginApplVersion,
                true
                );

            ctlErrorMessage = layout.CreateTextBox
                (
                "Error Message",
                240,
                sqlmetadatabase.ErrorMessage,
                true
                );

            layout.CloseGroup();
            layout.CloseColumn();

            layout.SyncHeights(groupboxleft, groupboxright);

            // The logon values are written by the program at each logon, never typed in.
            ctlLastLoginDateTime.Enabled = false;
            ctlLastLoginUser.ReadOnly = true;
            ctlLastLoginApplVersion.ReadOnly = true;
            ctlErrorMessage.ReadOnly = true;

            ctlLocation.BoundAsString = true;
            ctlLocation.DropDownStyle = ComboBoxStyle.DropDown;

            ctlLocation.Add("mssql.dbhost.example");
            ctlLocation.Add("mssql1.dbhost.example");

            if (sqlmetadatabase.RecordID == 0)
                Text = "Declare New Meta Database";
            else
                Text =
                    sqlmetadatabase.DatabaseName.Text
                    + " ("
                    + sqlmetadatabase.RecordID.ToString()
                    + ")"
                    + " Meta Database";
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

            if (sqlmetadatabase.DatabaseId.Data == 0)
                label = toolstrip.AddLabel("New meta database", "");
            else
                label = toolstrip.AddLabel(sqlmetadatabase.DatabaseName.Text + " (" + sqlmetadatabase.DatabaseId.Data.ToString() + ")", "");

            label.SetFontBold();
        }

        public override int Validate()
        {
            if (ctlDatabaseName.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError(this, "Please enter the database name.");
                ctlDatabaseName.Focus();
                return 1;
            }
            return 0;
        }

        public override void VerifyParameters()
        {
        }
    }
}
