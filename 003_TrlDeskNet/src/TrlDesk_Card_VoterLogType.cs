/*
 * Edits one log type record through a card bound to sqllogtype, with a name and three flag check
 * boxes. The inactive flag is locked for a fixed set of key ids and for any type already used by
 * log rows, with a developer exception for a type that is already inactive. A new record gets its
 * key id in Update_Before, one more than the current maximum. Launch opens the card modally to
 * create a new type.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /*
        Card for displaying LogType
    */

    public class TrlDesk_Card_VoterLogType : TrlDesk_Panel_Card
    {
        // declare layout controls here 
        private ExtDesk_CheckBox ctlSuppressDisplay;
        private ExtDesk_CheckBox ctlTypeisPrivate;
        private ExtDesk_CheckBox ctlTypeNotActive;
        private ExtDesk_TextBox ctlTypeName;

        /// <summary>
        /// Used only to count the log rows that reference this type.
        /// </summary>
        private TrlCore_SqlTable_Log sqllog;

        private TrlCore_SqlTable_LogType sqllogtype;


        public TrlDesk_Card_VoterLogType(TrlCore_Context context, object objCreator)
            : base(context, objCreator)
        {
            this.sqllog = new TrlCore_SqlTable_Log(context);

            this.sqllogtype =
                new TrlCore_SqlTable_LogType(context,
                this.context.@global.sqldatabasePrimary, true);

            this.WindowId = 52106;

            this.WindowPreferenceVersion = 1;

            this.IncludeTabControl = false;

            this.ShowSaveButton = true;
            this.ShowCancelButton = true;

            // if Developer allow Delete
            if (this.context.@global.Developer)
                this.ShowDeleteButton = true;

            this.ShowPrintButton = false;

            this.ShowSaveAndCloseButton = true;

            this.sqltable = this.sqllogtype;
        }

        /// <summary>
        /// Builds the transaction text from the mode and the voter title; with a title of Member, a
        /// new record gives "Create Member Log Type".
        /// </summary>
        public override string GetTransactionDescription()
        {
            string strDesc;

            if (this.CreateNewFlag)
                strDesc = "Create ";
            else
                strDesc = "Update ";

            strDesc = strDesc + this.context.@global.VoterTitle + " Log Type";

            return strDesc;
        }
        public static void Launch(object sender, System.EventArgs eventargs)
        {
            TrlCore_Context context;

            // The context is taken from the sender, and RecordID 0 opens the card for a new
            // record.
            context = (TrlCore_Context)sender.GetContext();

            TrlDesk_Card_VoterLogType panelpopup;

            panelpopup = new TrlDesk_Card_VoterLogType(context, null);

            panelpopup.RecordID = 0;

            panelpopup.Prepare();

            panelpopup.LaunchAsModalDialog();


            panelpopup.FreeResources();
        }

        // Use this function to create controls and add them to the panel
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // RecordID 0 means a new record and selects the Create New title.
            if (this.sqllogtype.RecordID == 0)
                base.Text = "Create New - " + this.context.@global.VoterTitle + " Log Type";
            else
                base.Text = this.context.@global.VoterTitle + " Log Type Card";

            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenSection();
            layout.OpenColumn();
            layout.OpenGroup("Log Type Information");

            this.ctlTypeName = layout.CreateTextBox("Log Type Name", 150, this.sqllogtype.LogTypeName, true, 0, 0);

            this.ctlTypeisPrivate = layout.CreateCheckBox("Log is Private", 200, this.sqllogtype.LogTypeIsPrivate);

            this.ctlTypeNotActive = layout.CreateCheckBox("Log Type is inactive", 200, this.sqllogtype.LogTypeNotActive);

            this.ctlSuppressDisplay = layout.CreateCheckBox("Suppress display", 200, this.sqllogtype.SuppressDisplay);

            // Voter vs Venue:    2=Attendee, 3=Ticket(Voided) ,9=Ticket, 11059=Purchased Tickets

            // only allow developer to change this field for other log type
            if (this.sqllogtype.LogTypeKeyId.Data == 2 ||
                this.sqllogtype.LogTypeKeyId.Data == 3 ||
                this.sqllogtype.LogTypeKeyId.Data == 9 ||
                this.sqllogtype.LogTypeKeyId.Data == 11059 ||
                this.sqllogtype.LogTypeKeyId.Data == 11129 ||
                this.sqllogtype.LogTypeKeyId.Data == 43596) // System - Voter ReRanked
                this.ctlTypeNotActive.Enabled = false;

            // Besides the fixed key ids above, a type already used by log rows cannot be made
            // inactive. A key of 0 is a type not yet saved, so no count is taken.
            if (this.sqllogtype.LogTypeKeyId.Data != 0)
            {
                this.sqllog.AltWhere(this.sqllog.LogTypeId, "=", this.sqllogtype.LogTypeKeyId.Data);

                int intCount;

                intCount = this.sqllog.GetCount();

                if (intCount > 0)
                {
                    // A developer may still uncheck the box on an in-use type that is already
                    // inactive. For example, a type with 5 logs that is active stays locked, but
                    // if it is inactive a developer can reactivate it.
                    this.ctlTypeNotActive.Enabled = false;

                    if (this.context.@global.Developer)
                    {
                        if (this.ctlTypeNotActive.Checked)
                            this.ctlTypeNotActive.Enabled = true;
                    }
                }
            }

            layout.CloseGroup();

            layout.CloseColumn();
            layout.CloseSection();
        }

        /// <summary>
        /// Both menus are left empty for this card.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        /* CAN BE USED FOR NEW OR EDIT */
        public override void Update_Before(ExtCore_SqlConn sqlconn)
        {
            // A key of 0 marks a new type; it gets the current maximum plus one on the same
            // connection, so a maximum of 43596 gives 43597.
            if (this.sqllogtype.LogTypeKeyId.Data == 0)
            {
                int intMax;

                intMax = this.sqllogtype.GetMax(sqlconn, this.sqllogtype.LogTypeKeyId);

                intMax = intMax + 1;

                this.sqllogtype.LogTypeKeyId.Data = intMax;
                // Marked modified so the new key is written with the record.
                this.sqllogtype.LogTypeKeyId.Modified = true;
            }
        }

    }
}
