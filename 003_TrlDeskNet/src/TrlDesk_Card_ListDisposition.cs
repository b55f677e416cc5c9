/*
 * Provides an edit card for a list disposition, binding its description, tag name, sequence and
 * tags-allowed flag to columns of its disposition table. The constructor passes that table to the
 * base card as sqltable, applying uses the base StandardApply, and Validate accepts every input.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
    // ---------------------------------------------------------------------
    // ListDisposition Card Panel
    // ---------------------------------------------------------------------
    public class TrlDesk_Card_ListDisposition:TrlDesk_Panel_Card {
        // ctl objects

        // Text Boxes
        public ExtDesk_TextBox ctlTagName;
        public ExtDesk_TextBox ctlDescription;
        
        // sqltable objects

        public TrlCore_SqlTable_ListDisposition sqllistdisposition;

        // Panel Prefs

        // Other

        // ---------------------------------------------------------------------
        // TrlDesk_Card_ListDisposition()
        // ---------------------------------------------------------------------
        public TrlDesk_Card_ListDisposition(TrlCore_Context context,
                                            Object objCreator)
        : base(context, objCreator) {
            sqllistdisposition = new TrlCore_SqlTable_ListDisposition(context);

            WindowId = 53927;
            WindowPreferenceVersion = 1;
            ShowSaveButton = false;
            ShowDeleteButton = false;

            // This object is shared with the base card, so its standard apply and the bound
            // controls work on this table object.
            sqltable = sqllistdisposition;
        }
        public override void ActionApply() {
            StandardApply();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            layout.EventHandler_Activity = new EventHandler(ActionActivity);
            layout.OpenColumn();
            // Each control is bound to its column through the layout, so this class copies no
            // field values itself.
            ctlDescription = layout.CreateInfoBox("Description", 300, sqllistdisposition.Description);
            ctlTagName = layout.CreateTextBox("Tag Name", 300, sqllistdisposition.DispositionTagName, true);
            layout.CreateIntegerBox("Sequence", 40, sqllistdisposition.Sequence);
            layout.CreateCheckBox("Tags Allowed and Synced when selected", 265, sqllistdisposition.TagsAllowed);
            layout.CloseColumn();
        }
        public override int Validate()
        {
            // Always returns 0, so no field check blocks an apply.
            return 0;
        }
    }
}
