/*
 * A small dialog for editing one venue seat's note and wheelchair-accessible flag. The save,
 * delete and logon-label elements are hidden. Save-and-close acts as the accept button and Cancel
 * as the cancel button. ActionDelete, the insert and update hooks, and PrepareControlsAfterBind
 * are empty, Validate returns 0, and ActionApply only defers to the base. Select declares just the
 * id, accessibility and note columns, and the window title depends on whether the seat id is 0.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Card_VenueSeatEdit : TrlDesk_Panel_Card
    {
        public TrlCore_SqlTable_VenueSeat sqlvenueseat;
        public TrlCore_SqlTable_VenueSeat sqlvenueseatowner;

        /// <summary>
        /// Unlike the other cards, the creator is passed as a plain object.
        /// </summary>
        public TrlDesk_Card_VenueSeatEdit(TrlCore_Context context, object objCreator) : base(context, objCreator)
        {
            WindowId = 52033;
            WindowPreferenceVersion = 1;
            ShowSaveButton = false;
            ShowDeleteButton = false;
            ShowLogonLabel = false;

            sqlvenueseat = new TrlCore_SqlTable_VenueSeat(context);
            sqltable = sqlvenueseat;
        }

        public override void ActionApply()
        {
            // This override only forwards to the base implementation.
            base.ActionApply();
        }

        /// <summary>
        /// Empty override, so the delete action does nothing on this dialog.
        /// </summary>
        public override void ActionDelete()
        {

        }

        public override void Insert_Before(ExtCore_SqlConn sqlconn)
        {

        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Id 0 means a seat being created; any other id means an existing seat being edited.
            if (sqlvenueseat.VenueSeatId.Data == 0)
                Text = "Create New Venue Seat";
            else
                Text = "Edit Venue Seat";

            // In WinForms, Enter triggers the AcceptButton and Esc triggers the CancelButton, so
            // the keyboard maps to save-and-close and cancel.
            AcceptButton = Button_SaveAndClose;
            CancelButton = Button_Cancel;

            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenColumn();
            layout.CreateTextBox("Seat Note", 175, sqlvenueseat.SeatNote, true, 0, 0);
            layout.CreateCheckBox("Wheelchair Accessible", 150, sqlvenueseat.SeatWheelchairAccessible);

            layout.CloseColumn();
        }

        protected override void PrepareControlsAfterBind()
        {

        }

        public override void Select()
        {
            // The id is selected alongside the two edited fields because PrepareControls reads it
            // to choose the title.
            sqlvenueseat.SelectColumn(sqlvenueseat.VenueSeatId);
            sqlvenueseat.SelectColumn(sqlvenueseat.SeatWheelchairAccessible);
            sqlvenueseat.SelectColumn(sqlvenueseat.SeatNote);
        }

        public override void Update_After(ExtCore_SqlConn sqlconn)
        {

        }

        public override void Update_Before(ExtCore_SqlConn sqlconn)
        {

        }

        public override int Validate()
        {
            // Returning 0 means validation never blocks a save.
            return 0;
        }
    }
}
