using ExtCore;
using ExtDeskNet;
using TrlCore;
using System;
using System.Windows.Forms;

namespace TrlDeskNet
{
    //+
    // Cards
    //-

    //+
    // Sign Type
    //-

    public class
        TrlDesk_Card_SignType : TrlDesk_Panel_Card
    {
        /* ctlControls */

        private ExtDesk_Button
            ButtonGetFile;

        private ExtDesk_Button
            ButtonPaste;

        private ExtDesk_CheckBox
            ctlCanvassingEnabled,
            ctlWebEnabled;

        private ExtDesk_IntegerBox
            ctlHeight,
            ctlWebSequence,
            ctlWidth;

        private ExtDesk_PictureBox
            ctlImage;

        private ExtDesk_TextBox
            ctlCode,
            ctlName,
            ctlWebLabel;

        /* sqltables */
        private TrlCore_SqlTable_SignType
            sqlsigntype;

        //+
        // Constructor
        //-

        public TrlDesk_Card_SignType
            (
            TrlCore_Context context,
            Object objCreator
            )
            : base(context, objCreator)
        {
            /* sqltables */

            sqlsigntype = new TrlCore_SqlTable_SignType(context, true);

            WindowId = 52082;
            WindowPreferenceVersion = 1;

            IncludeTabControl = false;
            ShowSaveButton = true;
            ShowCancelButton = true;
            ShowDeleteButton = true;
            ShowPrintButton = false;
            ShowSaveAndCloseButton = true;
            EnableMenuEdit = true;

            sqltable = sqlsigntype;
        }

        public void OnCheckedChanged_WebEnabled
             (
             object sender,
             EventArgs eventargs
             )
        {
            if (ctlWebEnabled.Checked)
            {
                if (ctlWebLabel.Text == "")
                    ctlWebLabel.Assign(ctlName.Text);

                if (ctlWebSequence.Data == 0)
                    ctlWebSequence.Assign(1000);
            }

            SetWebSpecificControlsEnableState();
        }

        public void OnClickGetClipBoard
                (object sender,
                EventArgs evArgs)
        {
            if (ctlImage.Modified)
                ExtCore_Console.WriteLine
                    (context, ExtCore_Debug.GetSourceLoc
                    () + " - ctlimage.modified = true");

            if (this.sqlsigntype.Image.Data_Actual != null)
            {
                if (sqlsigntype.Image.Data.Length != 0)
                {
                    DialogResult dialogresult;
                    dialogresult = ExtDesk_MessageBox.VerifyIntent
                        (this,
                        "Existing image will be replaced.  OK to continue?");
                    if (dialogresult == DialogResult.Cancel)
                        return;
                }
            }

            bool resu;
            resu = ctlImage.GetImageFromClipboard();
            if (!resu) return;

            ctlImage.Modified = true;
        }

        public void OnClickGetFile
                (object sender,
                EventArgs evArgs)
        {
            if (ctlImage.Modified)
                ExtCore_Console.WriteLine
                    (context, ExtCore_Debug.GetSourceLoc
                    () + " - ctlimage.modified = true");

            if (sqlsigntype.Image.Data_Actual != null)
            {
                if (sqlsigntype.Image.Data.Length != 0)
                {
                    DialogResult dialogresult;
                    dialogresult = ExtDesk_MessageBox.VerifyIntent
                        (this,
                        "Existing image will be replaced.  OK to continue?");
                    if (dialogresult == DialogResult.Cancel)
                        return;
                }
            }

            string resu;
            resu = ctlImage.GetImageFromFile();
            if (resu == null)
                return;

            ctlImage.Modified = true;
        }

        public void OnValueChanged_Height
             (
             object sender,
             EventArgs eventargs
             )
        {
            if (ctlHeight.Text == "")
                ctlHeight.Text = "0";
        }

        public void OnValueChanged_Width
             (
             object sender,
             EventArgs eventargs
             )
        {
            if (ctlWidth.Text == "")
                ctlWidth.Text = "0";
        }

        //+
        // Prepare the card for display
        //-

        protected override void PrepareControls
            (ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            if (sqlsigntype.RecordID == 0)
                Text = "Create New Sign Type Card";
            else
                Text =
                    sqlsigntype.Description.Text
                    + " ("
                    + sqlsigntype.RecordID.ToString()
                    + ")"
                    + " Sign Type Card";

            layout.EventHandler_Activity = ActionActivity;

            layout.OpenSection();

            layout.OpenColumn();
            ExtDesk_GroupBox groupBoxDescription =
                layout.OpenGroup("Description");

            ctlName = layout.CreateTextBox
                ("Name", 200, sqlsigntype.Description, true);

            ctlCode = layout.CreateTextBox
                ("Code", 100, sqlsigntype.Code, true);

            ctlHeight = layout.CreateIntegerBox
                ("Height", 100, sqlsigntype.Height);

            ctlWidth = layout.CreateIntegerBox
                ("Width", 100, sqlsigntype.Width);

            ctlCanvassingEnabled = layout.CreateCheckBox
                ("Display on canvassing app", 200, sqlsigntype.CanvassingEnabled);

            ctlWebEnabled = layout.CreateCheckBox
                ("Display on web site", 200, sqlsigntype.WebEnabled);

            ctlWebSequence = layout.CreateIntegerBox
                ("Display Sequence", 100, sqlsigntype.WebSequence);

            ctlWebLabel = layout.CreateTextBox
                ("Display Label", 200, sqlsigntype.WebLabel, true);

            layout.CloseGroup();
            layout.CloseColumn();

            layout.OpenColumn();
            var sectionImage = layout.OpenGroup("Sign Image");

            layout.OpenColumn();

            ctlImage = layout.CreatePictureBox(240, 120, sqlsigntype.Image);
            if (sqlsigntype.Image.Data_Actual != null)
            {
                if (sqlsigntype.Image.Data.Length != 0)
                    ctlImage.SizeToBox();
            }
            ctlImage.SizeMode = PictureBoxSizeMode.Zoom;

            layout.NewLine();

            layout.NewHalfLine();
            ButtonGetFile = layout.CreateButton("Get File...", OnClickGetFile);
            ButtonGetFile.LaunchesUpdateOperation = true;
            ButtonPaste = layout.CreateButton("Paste", OnClickGetClipBoard);
            ButtonPaste.LaunchesUpdateOperation = true;

            layout.CloseColumn();

            layout.CloseGroup();
            layout.CloseColumn();

            layout.CloseSection();

            layout.SyncHeights
                     (groupBoxDescription, sectionImage);

            SetWebSpecificControlsEnableState();
            ctlWebEnabled.RegisterCheckedChanged(OnCheckedChanged_WebEnabled);
        }

        //+
        // Prepare the menus for display
        //-

        public override void PrepareMenu_Edit
            (ExtDesk_ToolStripDropDownButton menuedit,
            ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            menuedit.Add("Delete", OnClickDelete);
        }

        public override void PrepareMenu_File
            (ExtDesk_ToolStripDropDownButton menufile,
            ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public void SetWebSpecificControlsEnableState()
        {
            if (ctlWebEnabled.Checked)
            {
                ctlWebSequence.Enabled = true;
                ctlWebLabel.Enabled = true;
            }
            else
            {
                ctlWebSequence.Enabled = false;
                ctlWebLabel.Enabled = false;
            }
        }
    }
}
