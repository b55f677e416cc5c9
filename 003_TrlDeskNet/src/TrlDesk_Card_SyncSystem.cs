/*
 * Card panel for editing one sync-system record. The constructor creates the table object and
 * hands it to the base card as sqltable. PrepareControls then builds a single column bound to the
 * table's Description, ApiKey and Activated values, and ActionApply runs the base card's standard
 * apply.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Card_SyncSystem : TrlDesk_Panel_Card
    {

        public ExtDeskNet.ExtDesk_TextBox ctlApiKey;
        public ExtDeskNet.ExtDesk_TextBox ctlDescription;
        public TrlCore.TrlCore_SqlTable_SyncSystem sqlsyncsystem;

        public TrlDesk_Card_SyncSystem(TrlCore.TrlCore_Context context, object objCreator) : base(context, objCreator)
        {

            sqlsyncsystem = new TrlCore.TrlCore_SqlTable_SyncSystem(context);

            this.WindowId = 53883;
            this.WindowPreferenceVersion = 1;
            this.ShowSaveButton = false;
            this.ShowDeleteButton = false;
            // Links the card's own table object to the base class's sqltable field, so it must
            // come after the table is created above.
            this.sqltable = (ExtCore.ExtCore_SqlTable) this.sqlsyncsystem;
        }

        public override void ActionApply()
        {         
            this.StandardApply();        
        }        // ActionApply
        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {

            // Activity in the layout's controls is routed to ActionActivity.
            layout.EventHandler_Activity = new EventHandler(ActionActivity);
            

            layout.OpenColumn();

            this.ctlDescription = layout.CreateInfoBox("Description", 300, this.sqlsyncsystem.Description);

            this.ctlApiKey = layout.CreateTextBox("API Key", 300, this.sqlsyncsystem.ApiKey, true, 0, 0);
            
            layout.CreateCheckBox("Activated", 250, this.sqlsyncsystem.Activated);

            layout.CloseColumn();

        }        // PrepareControls
        public override int Validate()
        {
            // Returns 0 for every record, so no field checks are made here.
            return 0;
        }  // Validate

    }
}
