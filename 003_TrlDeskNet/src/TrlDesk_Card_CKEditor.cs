/*
 * Single-record settings card that edits the extra allowed content text of one CKEditor settings
 * row in a large rich-text panel. Launch builds the card with no creator, points it at record 1
 * and shows it modally. The card binds its controls to its own CKEditor table object, which is
 * also set as the base card's table. Save and Delete are hidden, and parameter verification is
 * switched off.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_CKEditor : TrlDesk_Panel_Card
    {
        /// <summary>
        /// Hides the inherited member and returns the base context typed as TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }
        public ExtDesk_RichTextPanel ctlExtraAllowedContent;
        public TrlCore_SqlTable_CKEditor sqlckeditor;


        public TrlDesk_Card_CKEditor(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base(context, panelformCreator)
        {
            // The table must exist before it is assigned to sqltable and before PrepareControls
            // binds the rich-text panel to one of its columns.
            sqlckeditor = new TrlCore_SqlTable_CKEditor(context);
            WindowId = 51983;
            WindowPreferenceVersion = 1;
            ShowSaveButton = false;
            ShowDeleteButton = false;
            sqltable = sqlckeditor;
        }


        public static void Launch(Object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Card_CKEditor dlg = new TrlDesk_Card_CKEditor(context, null);
            // Record 1 is always the one opened, so each launch edits the same row.
            dlg.RecordID = 1;
            dlg.LaunchAsModalDialog();
        }


        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = new EventHandler(ActionActivity);
            layout.OpenColumn(150);
            layout.OpenGroup("Extra Allowed Content");
            // Binds the 600 by 400 panel directly to the ExtraAllowedContent column.
            ctlExtraAllowedContent = layout.CreateRichTextPanel(600, 400, sqlckeditor.ExtraAllowedContent);
            layout.CloseGroup();
            layout.CloseColumn();
        }


        protected override void PrepareControlsAfterBind()
        {
            // Runs after the data binding so that enable states see the loaded values; the method
            // body is currently empty.
            SetControlsEnableState();
        }


        public void SetControlsEnableState()
        {
        }


        public override void VerifyParameters()
        {
            //Do not verify parameters.
        }
    }
}
