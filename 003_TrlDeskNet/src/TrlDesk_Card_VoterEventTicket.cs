/*
 * Shows one event ticket joined to its event, order, order line and product, the order's purchaser
 * and the ticket's own attendee. The user can pick or change the attendee and choose a venue seat
 * that no other ticket holds. The constructor builds the joined table and Select chooses its
 * columns. PrepareControls binds controls to those columns and fills the seat list by comparing
 * the venue chart's seats with the event's tickets. On apply, the edited values are copied into
 * sqlvotereventticketcaller, which the creator must set beforehand, and a changed attendee is then
 * recorded as attending the event. A File menu item rebuilds the ticket receipt for print preview.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /*
        Card for displaying Event Ticket
    */
#pragma warning disable CA1416
    public class TrlDesk_Card_VoterEventTicket:TrlDesk_Panel_Card
    {
        // declare layout controls here 
        public ExtDesk_DateTimePicker ctlOrderDate;
        public ExtDesk_DecimalBox ctlPrice;
        public ExtDesk_LinkLabel ctlAttendeeLink;
        public ExtDesk_RichTextBox ctlNote;
        public ExtDesk_TextBox ctlAttendee;
        public ExtDesk_TextBox ctlEvent;
        public ExtDesk_TextBox ctlOrderId;
        public ExtDesk_TextBox ctlPurchaser;
        /// <summary>
        /// Seat list bound to the ticket's VenueSeatId; PrepareControls_VenueSeat marks seats held
        /// by other tickets as not selectable, and OnChange_VenueSeat rejects them.
        /// </summary>
        private ExtDesk_ComboBox ctlVenueSeat;

        /// <summary>
        /// Joined table that this card loads and edits; the constructor also assigns it as the
        /// card's sqltable.
        /// </summary>
        public TrlCore_SqlTable_EventTicket sqlvotereventticket;

        /// <summary>
        /// Not created in this class; ActionApply dereferences it, so whoever opens the card must
        /// assign it before apply.
        /// </summary>
        public TrlCore_SqlTable_EventTicket sqlvotereventticketcaller;

        public TrlDesk_Card_VoterEventTicket(TrlCore_Context context, object objCreator)
            : base(context, objCreator)
        {
            this.WindowId = 52105;
            this.WindowPreferenceVersion = 1;

            // Save and Delete buttons are hidden, so changes leave the card only through
            // ActionApply.
            this.ShowSaveButton = false;
            this.ShowDeleteButton = false;

            this.sqlvotereventticket = new TrlCore_SqlTable_EventTicket(context);
            this.sqlvotereventticket.Join_Event();
            this.sqlvotereventticket.Join_Order();
            // The voter joined under the order is the purchaser, while the outer-joined voter
            // below is the attendee, so a ticket with no attendee still returns its row.
            this.sqlvotereventticket.sqlorder.Join_Voter("TB049207");   // vdsv.ContactId as TB049207
            this.sqlvotereventticket.Join_OrderLine();
            this.sqlvotereventticket.sqlorderline.Join_Product();
            this.sqlvotereventticket.JoinOuter_Voter("TB049208");      // vdttk.ContactId as TB049208

            this.sqltable = this.sqlvotereventticket;
        }

        public override void ActionApply()
        {
            // A new ticket gets a fresh row in the caller's table; an existing one overwrites the
            // caller's current row.
            if (this.CreateNewFlag)
            {
                base.ActionApply();

                // Reinitialized with data included before the copy, so CreateDataRow adds a row
                // built from the copied values.
                this.sqlvotereventticketcaller.SqlInitialize();
                this.sqlvotereventticketcaller.Include.Data = true;

                this.ActionApply_Copy();

                this.sqlvotereventticketcaller.CreateDataRow();
            }
            else
            {
                base.ActionApply();

                this.ActionApply_Copy();

                this.sqlvotereventticketcaller.SetData();
            }
        }

        public void ActionApply_Copy()
        {
            // Copies the selected columns of the card's table; the joined attendee fields are then
            // copied one by one, each only when the value differs.
            this.sqlvotereventticketcaller.CopySelected(this.sqlvotereventticket, true, true);

            this.sqlvotereventticketcaller.sqlvoter.ContactId.AssignIfDifferent(this.sqlvotereventticket.sqlvoter.ContactId.Data);

            this.sqlvotereventticketcaller.sqlvoter.LastName.AssignIfDifferent(this.sqlvotereventticket.sqlvoter.LastName.Text);
            this.sqlvotereventticketcaller.sqlvoter.FirstName.AssignIfDifferent(this.sqlvotereventticket.sqlvoter.FirstName.Text);
            this.sqlvotereventticketcaller.sqlvoter.MiddleName.AssignIfDifferent(this.sqlvotereventticket.sqlvoter.MiddleName.Text);

        }

        /// <summary>
        /// Rejects a pick of a sold seat by putting the combo back on the seat bound to the ticket.
        /// </summary>
        public void OnChange_VenueSeat(object sender, System.EventArgs evArgs)
        {
            ExtDesk_ListBoxItem extdesklistboxitem;
            ExtCore_DescInteger extcoregroupboxdescint=null;

            // No current item means there is nothing to check.
            extdesklistboxitem = this.ctlVenueSeat.GetItem();
            if (extdesklistboxitem == null)
                return;

            // The combo must be bound to an integer column (the ticket's VenueSeatId); anything
            // else throws.
            if (this.ctlVenueSeat.dobj is ExtCore_DescInteger)
                extcoregroupboxdescint = (ExtCore_DescInteger)this.ctlVenueSeat.dobj;
            else
                throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_VoterEventTicket.CS", "OnChange_VenueSeat", 146);

            // Choosing the seat the ticket already holds needs no check.
            if (extcoregroupboxdescint.Data == extdesklistboxitem.ID)
                return;

            if (!extdesklistboxitem.Selectable)
            {
                MessageBox.Show("The Venue Seat \"" + extdesklistboxitem.Text + "\" has already been SOLD, please select another seat.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Event processing is skipped while the index is restored, so this handler does
                // not run on its own reset; for example, bound seat 12 and picked sold seat 15
                // leave the combo back on 12.
                this.ctlVenueSeat.SkipEventProcessing = true;
                this.ctlVenueSeat.SetIndex_Id(extcoregroupboxdescint.Data);
                this.ctlVenueSeat.SkipEventProcessing = false;
            }
            return;
        }

        /// <summary>
        /// Loads the receipt data for the whole order and keeps the HTML of the row whose ticket id
        /// matches this ticket. If no row matches, the text "Empty" is wrapped and shown. The popup
        /// is prepared asynchronously, shown modally and freed after it closes. The method returns
        /// 0.
        /// </summary>
        public async Task<int> OnClick_PrintTicket(object sender, System.EventArgs evArgs)
        {
            string strHtmlReceipt = "Empty";
            TrlCore_Web_Page_EventCompleteZReceiptHtml ReceiptHtml;

            ReceiptHtml = new TrlCore_Web_Page_EventCompleteZReceiptHtml(this.context);
            ReceiptHtml.ReadByOrderId(null, this.sqlvotereventticket.sqlorder.OrderId.Data);

            int intRow;

            intRow = 0;

            // The scan does not stop at a match; every row of the order is visited and each match
            // replaces strHtmlReceipt.
            while (intRow < ReceiptHtml.sqleventticket.dtable.Rows.Count)
            {
                ReceiptHtml.sqleventticket.GetData(intRow);

                if (ReceiptHtml.sqleventticket.EventTicketId.Data == this.sqlvotereventticket.EventTicketId.Data)
                {
                    ExtCore_Console.WriteLine(this.context, "FOUND Receipt!");

                    strHtmlReceipt = ReceiptHtml.BuildHtmlAttendeeTicketReceiptByRow();
                }

                intRow++;
            }


            ExtCore_Console.WriteLine(this.context, "FOUND Receipt! html=" + strHtmlReceipt);

            string strHtml;

            strHtml = ReceiptHtml.WrapInBodyForPrinter(strHtmlReceipt);

            ExtDesk_Panel_Popup panelpopup;
            panelpopup = new TrlDesk_Card_PrintPreviewWebbrowser(this.context, this.formContainer, "Print Ticket", strHtml);

            await panelpopup.PrepareAsync();

            panelpopup.LaunchAsModalDialog(false);

            panelpopup.FreeResources();

            return 0;
        }

        /// <summary>
        /// Once the ticket has an attendee, a click on the same link is sent to
        /// OnClick_UpdateAttendee. The link keeps this handler after a selection, so this check is
        /// what makes it act as Update.
        /// </summary>
        public void OnClick_SelectAttendee(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
        {
            if (this.sqlvotereventticket.VoterId.Data != 0)
            {
                this.OnClick_UpdateAttendee(sender, linklabellinkclickedeventargs);
                return;
            }

            TrlDesk_Compact_FindVoter dlgavms = new TrlDesk_Compact_FindVoter(this.context, this);

            dlgavms.LaunchAsModalDialog();

            // The try/finally frees the dialog on every exit, including cancel.
            try
            {
                if (dlgavms.DialogResult == DialogResult.Cancel)
                    return;

                // Both the ticket's VoterId and the joined attendee ContactId are set, so
                // ActionApply_Copy and Update_After see the new attendee.
                this.sqlvotereventticket.VoterId.Data =
                    dlgavms.VoterID;

                this.sqlvotereventticket.sqlvoter.ContactId.Data =
                    dlgavms.VoterID;

                this.sqlvotereventticket.sqlvoter.LastName.Text =
                    dlgavms.sqlvoter.LastName.Text;

                this.sqlvotereventticket.sqlvoter.FirstName.Text =
                    dlgavms.sqlvoter.FirstName.Text;

                this.sqlvotereventticket.sqlvoter.MiddleName.Text =
                    dlgavms.sqlvoter.MiddleName.Text;

                this.ctlAttendee.Text = dlgavms.sqlvoter.GetLastFirstMiddle();

                // The attendee box was hidden when the ticket had no attendee; it is now shown,
                // and the link moves 10 pixels to its right and is relabelled.
                this.ctlAttendee.Visible = true;
                this.ctlAttendeeLink.Left = this.ctlAttendee.Right + 10;
                this.ctlAttendeeLink.Text = "Update";

                // Marks the bound data as changed before the button states are refreshed.
                this.BoundControlsUpdated = true;

                this.SetControlButtonsEnableState();
            }
            finally
            {
                dlgavms.FreeResources();
            }
        }

        public void OnClick_UpdateAttendee(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
        {
            TrlDesk_Compact_FindVoter dlgavms = new TrlDesk_Compact_FindVoter(this.context, this);

            // Prepare runs before launch so the search boxes can be prefilled with the current
            // attendee's names.
            dlgavms.Prepare();

            dlgavms.ctlLastName.Text = this.sqlvotereventticket.sqlvoter.LastName.Text;
            dlgavms.ctlFirstName.Text = this.sqlvotereventticket.sqlvoter.FirstName.Text;
            dlgavms.ctlMiddleName.Text = this.sqlvotereventticket.sqlvoter.MiddleName.Text;

            dlgavms.LaunchAsModalDialog();

            try
            {
                if (dlgavms.DialogResult == DialogResult.Cancel)
                    return;

                this.sqlvotereventticket.VoterId.Data =
                    dlgavms.VoterID;

                this.sqlvotereventticket.sqlvoter.ContactId.Data =
                    dlgavms.VoterID;

                this.sqlvotereventticket.sqlvoter.LastName.Text =
                    dlgavms.sqlvoter.LastName.Text;

                this.sqlvotereventticket.sqlvoter.FirstName.Text =
                    dlgavms.sqlvoter.FirstName.Text;

                this.sqlvotereventticket.sqlvoter.MiddleName.Text =
                    dlgavms.sqlvoter.MiddleName.Text;

                // The box is already visible in this path, so only its text changes.
                this.ctlAttendee.Text = dlgavms.sqlvoter.GetLastFirstMiddle();

                this.BoundControlsUpdated = true;

                this.SetControlButtonsEnableState();
            }
            finally
            {
                dlgavms.FreeResources();
            }
        }

        // Use this function to create controls and add them to the panel
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Ticket [" + this.sqlvotereventticket.EventTicketId.Data + "]";

            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            // A read-only card shows the bound controls as display only.
            layout.DisplayOnly = this.ReadOnlyFlag;

            layout.DisplayOnly = this.ReadOnlyFlag;

            layout.OpenColumn();

            this.ctlOrderId = layout.CreateInfoBox("Order Id", 80, this.sqlvotereventticket.sqlorder.OrderId);
            this.ctlOrderDate = layout.CreateDateTimePicker("Order Date", 80, this.sqlvotereventticket.sqlorder.OrderDate);
            this.ctlOrderDate.ReadOnly = true;
            this.ctlPurchaser = layout.CreateInfoBox("Purchaser", 250, this.sqlvotereventticket.sqlorder.sqlvoter.LastFirstMiddleName);

            // A read-only card gets a 250-wide attendee box and no link, filled only when an
            // attendee is set.
            if (this.ReadOnlyFlag)
            {
                this.ctlAttendee = layout.CreateInfoBox("Attendee", 250, 255);

                if (this.sqlvotereventticket.VoterId.Data == 0) { }
                else
                    this.ctlAttendee.Text = this.sqlvotereventticket.sqlvoter.GetLastFirstMiddle();
            }
            else
            {
                // The editable box is 180 wide to leave room for the link beside it.
                this.ctlAttendee = layout.CreateInfoBox("Attendee", 180, 255);


                // With no attendee, the box is hidden and layout.x is moved back to its left edge,
                // so the Select Attendee link takes its place.
                if (this.sqlvotereventticket.VoterId.Data == 0)
                {
                    this.ctlAttendee.Visible = false;

                    layout.x = this.ctlAttendee.Left;

                    // Voter Id=0 Then Select Attendee
                    this.ctlAttendeeLink = layout.CreateLinkLabel("Select Attendee", 200, this.OnClick_SelectAttendee);
                }
                else
                {
                    this.ctlAttendee.Text = this.sqlvotereventticket.sqlvoter.GetLastFirstMiddle();

                    // With an attendee, the narrow Update link goes 5 pixels to the right of the
                    // name.
                    layout.x = layout.x + 5;

                    // Voter Id<>0 then Update
                    this.ctlAttendeeLink = layout.CreateLinkLabel("Update", 60, this.OnClick_UpdateAttendee);
                }
            }

            layout.NewLine();

            this.ctlEvent = layout.CreateInfoBox("Event", 250, this.sqlvotereventticket.sqlevent.EventName);




            // The seat list reads the event's venue chart and event id, so Select must include
            // those columns.
            this.PrepareControls_VenueSeat(layout);


            this.ctlPrice = layout.CreateDecimalBox("Price", 80, this.sqlvotereventticket.sqlorderline.UnitPrice, false);
            this.ctlPrice.ReadOnly = true;

            layout.CreateCheckBox("Will Call", 80, this.sqlvotereventticket.WillCall, true);

            ExtDesk_Label extdesklabel;

            // The label is created by itself and tied to the rich text box both ways, because
            // CreateRichTextBox takes no caption.
            extdesklabel = layout.CreateLabel("Note:", layout.intLabelWidth);

            this.ctlNote = layout.CreateRichTextBox(250, 50, this.sqlvotereventticket.Note);
            this.ctlNote.ctlLabel = extdesklabel;
            extdesklabel.AssociateControl(this.ctlNote);

            if (this.ReadOnlyFlag)
                this.ctlNote.ReadOnly = true;

            layout.CloseColumn();
        }


        /// <summary>
        /// Loads every seat of the event's venue chart (id and label) and the seat id of every
        /// ticket for this event. Each seat is added to the combo, and a seat held by a ticket
        /// other than this one is made unselectable. For example, seats 10, 11 and 12 with tickets
        /// on 11 and 12, where this ticket holds 12, leave only 11 unselectable.
        /// </summary>
        public void PrepareControls_VenueSeat(ExtDesk_Layout layout)
        {
            ExtDesk_ListBoxItem extdesklistboxitem;

            TrlCore_SqlTable_VenueSeat sqlvs;

            sqlvs = new TrlCore_SqlTable_VenueSeat(context);

            sqlvs.SelectColumn(sqlvs.VenueSeatId);
            sqlvs.SelectColumn(sqlvs.LabelSectionRowSeat);

            sqlvs.AltWhere(sqlvs.VenueChartId, "=", this.sqlvotereventticket.sqlevent.VenueChartId.Data);

            sqlvs.SqlLoad();

            TrlCore_SqlTable_EventTicket sqlet;

            sqlet = new TrlCore_SqlTable_EventTicket(context);

            sqlet.SelectColumn(sqlet.VenueSeatId);

            sqlet.Where(sqlet.EventId, "=", this.sqlvotereventticket.sqlevent.EventId.Data);

            sqlet.SqlLoad();


            // Unselectable items are drawn with the disabled brush; the combo is owner drawn.
            this.ctlVenueSeat = layout.CreateComboBox("Venue Seat", 250, 250, this.sqlvotereventticket.VenueSeatId, true);
            this.ctlVenueSeat.DisabledBrushColor = new SolidBrush(Color.FromArgb(255, 153, 153));

            this.ctlVenueSeat.AutoSizeDropDownWidth();

            this.ctlVenueSeat.DrawMode = DrawMode.OwnerDrawFixed;

            // The handler is registered before the items are added.
            this.ctlVenueSeat.RegisterSelectedIndexChanged(OnChange_VenueSeat);

            // Id 0 is the placeholder for a ticket with no seat.
            this.ctlVenueSeat.Add("<Select Venue Seat>", 0);

            int intRow;

            intRow = 0;

            while (intRow < sqlvs.dtable.Rows.Count)
            {
                sqlvs.GetData(intRow);

                extdesklistboxitem = this.ctlVenueSeat.Add(sqlvs.LabelSectionRowSeat.Text, sqlvs.VenueSeatId.Data);

                // Sets sqlet.drow to a ticket row holding this seat, or to null when the seat is
                // free.
                sqlet.FindRow(sqlet.VenueSeatId, sqlvs.VenueSeatId.Data);

                if (sqlet.drow != null)
                {
                    // This ticket's own seat stays selectable so the current choice can be kept.
                    if (sqlet.VenueSeatId.Data == this.sqlvotereventticket.VenueSeatId.Data)
                    { }
                    else
                        extdesklistboxitem.Selectable = false;
                }

                intRow++;
            }
        }


        /// <summary>
        /// The only File menu entry rebuilds and previews the ticket receipt.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            menufile.Add("Reprint Ticket...", "Reprint event printing", ExtDeskNet.ExtDesk_Icon.print_preview16,
                this.OnClick_PrintTicket);
        }

        // Select data here
        public override void Select()
        {
            // The ticket's key columns; OrderId, VoterId and VenueSeatId drive printing, the
            // attendee logic and the seat list.
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.EventTicketId);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.EventId);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.OrderId);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.VoterId);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.VenueSeatId);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.Note);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.WillCall);

            // Event columns needed for the seat list and the event name box.
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlevent.EventId);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlevent.VenueId);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlevent.VenueChartId);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlevent.EventName);

            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlorder.OrderId);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlorder.OrderDate);

            // Purchaser columns shown in the Purchaser box.
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlorder.sqlvoter.ContactId);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlorder.sqlvoter.LastFirstMiddleName);

            // Attendee name parts, used for display and copied back by ActionApply_Copy.
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlvoter.ContactId);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlvoter.LastName);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlvoter.FirstName);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlvoter.MiddleName);

            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlorderline.sqlproduct.Description);
            this.sqlvotereventticket.SelectColumn(this.sqlvotereventticket.sqlorderline.UnitPrice);
        }



        /// <summary>
        /// Runs on the save connection after the update. It acts only when VoterId was changed to a
        /// nonzero attendee, and then reads the event-voter row for that voter and event.
        /// </summary>
        public override void Update_After(ExtCore_SqlConn sqlconn)
        {
            if (this.sqlvotereventticket.VoterId.Modified)
            {
                if (this.sqlvotereventticket.VoterId.Data != 0)
                {
                    TrlCore_SqlTable_EventVoter sqlev;

                    sqlev = new TrlCore_SqlTable_EventVoter(this.context);

                    sqlev.SelectColumn(sqlev.VoterEventId);
                    sqlev.SelectColumn(sqlev.VoterId);
                    sqlev.SelectColumn(sqlev.EventId);
                    sqlev.SelectColumn(sqlev.DateCreated);
                    sqlev.SelectColumn(sqlev.ParticipantRoleType);
                    sqlev.SelectColumn(sqlev.ResponseTypeId);
                    sqlev.SelectColumn(sqlev.DateResponded);

                    sqlev.AltWhere(sqlev.VoterId, "=", this.sqlvotereventticket.VoterId.Data);
                    sqlev.AltWhereAnd(sqlev.EventId, "=", this.sqlvotereventticket.EventId.Data);

                    int intRowCount;

                    // The row count returned here picks which of the two branches below runs.
                    intRowCount = sqlev.SqlReadConditional(sqlconn);

                    // In this branch the existing row's response is set to 1 with the server date
                    // unless it is already 1, and the row is updated by VoterEventId.
                    if (intRowCount == 0)
                    {
                        // Already an Event Attendee
                        if (sqlev.ResponseTypeId.Data == 1) // Attend
                        { }
                        else
                        {
                            sqlev.ResponseTypeId.Data = 1; // Attend

                            sqlev.DateResponded.AssignServerDate();

                            sqlev.SqlUpdate(sqlconn, sqlev.VoterEventId.Data);
                        }
                    }
                    else
                    {
                        // Not an Event Attendee - then add them as a Participant Role Type = "Attendee"
                        sqlev.VoterId.Data = this.sqlvotereventticket.VoterId.Data;
                        // In the other branch a new row is inserted with role type 5 and response
                        // 1, both dated from the server.
                        sqlev.EventId.Data = this.sqlvotereventticket.EventId.Data;
                        sqlev.DateCreated.AssignServerDate();
                        sqlev.ParticipantRoleType.Data = 5; // Attendee
                        sqlev.ResponseTypeId.Data = 1; // Attend
                        sqlev.DateResponded.AssignServerDate();

                        sqlev.SqlInsert(sqlconn);
                    }
                }
            }
        }



        /// <summary>
        /// No checks are made; 0 is always returned.
        /// </summary>
        public override int Validate()
        {
            return 0;
        }

        public override void VerifyParameters()
        {
        }
    }
#pragma warning restore CA1416
}
