/*
 * Shows every ticket sold for one event, joined to its attendee, seat, order, purchaser, order
 * line and product, with a button that prints the ticked tickets. EventId must be set before
 * Prepare for rows to load when the grid is built. ActionRefresh rebuilds the select list and
 * reloads the rows, while LoadData only reloads them. Both load through the same modal loader,
 * which fills sqlvotereventticket. The print handler walks the loaded rows, builds the HTML for
 * each included ticket and shows it all in one preview window.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_VoterEventTicket_EventCard : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// A value of 0 means no event: ActionRefresh returns at once and Prepare skips the first
        /// load.
        /// </summary>
        public int EventId;
        public TrlCore_SqlTable_EventTicket sqlvotereventticket;     

        public TrlDesk_DataGridUnit_VoterEventTicket_EventCard(TrlCore_Context context) : base(context)
        {
            this.AllowExport = true;
            this.AllowFormatSave = true;
            this.AllowFormatDefault = true;
            this.ShowToolStrip = true;
            this.ShowRefreshButton = true;
            this.ShowIncludeColumn = true;
            this.ShowSummary = true;
            this.ShowSortFilterFormatButtons = true;
            this.MultiSelect = true;
            PrepareBase();
        }

        public override void ActionRefresh()
        {
            // The table is cleared and its select list rebuilt, with a sync check before and
            // after, so the loader fills columns that match the grid.
            if (EventId == 0) return;
            sqlvotereventticket.SqlClear();
            sqlvotereventticket.VerifyColumnsInSyncWithDescriptors();
            sqlvotereventticket.SelectRebuild();
            sqlvotereventticket.VerifyColumnsInSyncWithDescriptors();
            TrlDesk_Compact_LoadVoterEventTickets_ForEvent formload;
            formload = new TrlDesk_Compact_LoadVoterEventTickets_ForEvent(context, this);
            formload.EventID = this.EventId;
            formload.sqlvotereventticket = this.sqlvotereventticket;
            formload.LaunchAsModalDialog();
            formload.FreeResources();

            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            SetTitle();
        }

        /// <summary>
        /// Does no EventId check of its own and does not refresh the summary, because Prepare calls
        /// it only for a nonzero EventId and builds the summary grid afterwards.
        /// </summary>
        public override void LoadData()
        {
            TrlDesk_Compact_LoadVoterEventTickets_ForEvent formload;

            formload = new TrlDesk_Compact_LoadVoterEventTickets_ForEvent(context, this);
            formload.EventID = this.EventId;
            formload.sqlvotereventticket = this.sqlvotereventticket;
            formload.LaunchAsModalDialog();
            formload.FreeResources();

            SetAutoSizeRowsAsAppropriate();
        }

        public void OnClick_New(object sender, EventArgs eventargs)
        {
        }

        /// <summary>
        /// Builds one HTML document holding a receipt for each row whose Include box is ticked,
        /// then shows it in a print preview window. The method always returns 0.
        /// </summary>
        public async Task<int> OnClick_PrintSelectedTickets(object sender, EventArgs evArgs)
        {
            TrlCore_Web_Page_EventCompleteZReceiptHtml ReceiptHtml = new TrlCore_Web_Page_EventCompleteZReceiptHtml(context);
            ExtDesk_Compact_Progress formprogress;
            string strHtml = "";

            // The progress maximum equals the table's row count, because Step is called once for
            // each row reached.
            formprogress = new ExtDesk_Compact_Progress((ExtCore_Context)context, formContainer, sqlvotereventticket.dtable.Rows.Count);

            formprogress.Launch();
            try
            {
                int intRow = 0;
                // Walks dtable by index, so tickets come out in the table's row order and not in
                // any sort order shown in the grid.
                while (intRow < sqlvotereventticket.dtable.Rows.Count)
                {
                    // GetData loads row intRow into the column fields, so Include and
                    // EventTicketId refer to this row.
                    sqlvotereventticket.GetData(intRow);
                    if (formprogress.Cancel)
                    {
                        // Cancelling only stops the loop, so the preview still opens with the
                        // tickets gathered before the cancel.
                        break;
                    }
                    formprogress.Step();
                    if (sqlvotereventticket.Include.Data == false)
                    {
                        //Do Nothing
                    }
                    else
                    {
                        formprogress.SetText("Preparing tickets print preview...");
                        // Each ticket is read again by its ID into ReceiptHtml's own table. If no
                        // row is found, a message goes to the console and the ticket is left out
                        // without stopping the print.
                        ReceiptHtml.ReadByEventTicketId(sqlvotereventticket.EventTicketId.Data);
                        if (ReceiptHtml.sqleventticket.dtable.Rows.Count == 0)
                        {
                            ExtCore_Console.WriteLine((ExtCore_Context)context, "Ticket NOT found.");
                        }
                        else
                        {
                            // Each receipt is wrapped on its own and appended. For example, with
                            // four rows where rows 0 and 2 are ticked, two wrapped receipts end up
                            // inside one body.
                            strHtml += ReceiptHtml.WrapInDivForPrinter(ReceiptHtml.BuildHtmlAttendeeTicketReceiptByRow());
                        }
                    }
                    intRow++;
                }
            }
            finally
            {
                // Closing in finally means the progress window goes away even if reading or
                // building a ticket throws.
                formprogress.Close();
            }

            // The page body is wrapped only once, around all the receipts together.
            strHtml = ReceiptHtml.WrapInBodyForPrinter(strHtml);

            ExtDesk_Panel_Popup panelpopup= new TrlDesk_Card_PrintPreviewWebbrowser(context, formContainer, "Print Tickets", strHtml);
            await panelpopup.PrepareAsync();
            panelpopup.LaunchAsMDIForm(true, null);

            return 0;
        }



        public void OpenExisting(int intRow, int intId)
        {
        }

        public void Prepare()
        {
            // The order matters: the table must exist before formatting, rows must be loaded
            // before SetTitle counts them, and the summary grid is built after the load.
            Prepare_CreateTable();

            Prepare_Format(sqlvotereventticket);

            if (EventId != 0) this.LoadData();

            SetTitle();
            PrepareSummaryGrid();
            PrepareHandlers();
        }

        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            if (sqlvotereventticket != null) throw new ExtCore_Exception("redundant Prepare Table request");
            sqlvotereventticket = new TrlCore_SqlTable_EventTicket(context);

            // The ticket's attendee and the order's purchaser are separate voter joins, one made
            // on the ticket and one on the order, each given its own argument. The format shows
            // them as the Attendee and Purchaser columns.
            sqlvotereventticket.JoinOuter_Voter("TB049208");
            sqlvotereventticket.JoinOuter_VenueSeat();
            sqlvotereventticket.JoinOuter_Order();
            sqlvotereventticket.sqlorder.Join_Voter("TB049207");
            sqlvotereventticket.Join_OrderLine();
            sqlvotereventticket.sqlorderline.Join_Product();
            sqlvotereventticket.sqlorderline.sqlproduct.JoinOuter_ProductType();

            // Marking UnitPrice summable lets the Price column carry the total enabled in
            // Prepare_SystemFormat.
            sqlvotereventticket.sqlorderline.UnitPrice.IsSummable = true;
            // Links are turned on for each joined table whose fields appear as link columns.
            sqlvotereventticket.sqlorder.LinksEnabled= true;
            sqlvotereventticket.sqlorderline.LinksEnabled = true;
            sqlvotereventticket.sqlvoter.LinksEnabled = true;
            sqlvotereventticket.sqlorder.sqlvoter.LinksEnabled = true;
            
            sqlvotereventticket.SetOwner(panelformOwner);
            return sqlvotereventticket;
        }

        public override void Prepare_SystemFormat()
        {
            // Width 1 is given to the ID link columns belonging to orders, order lines and people.
            int intum = 1;
            DeleteAllColumns();
            CreateIncludeColumn();

            CreateLinkColumn(sqlvotereventticket.sqlorder.OrderId, "Order ID", intum);
            CreateLinkColumn(sqlvotereventticket.sqlorderline.OrderLineId, "Order Line ID", intum);
            CreateLinkColumn(sqlvotereventticket.EventTicketId, "Ticket ID",40);
            CreateLinkColumn(sqlvotereventticket.sqlvoter.ContactId, "Attendee ID", intum);
            CreateLinkColumn(sqlvotereventticket.sqlvoter.LastName, "Attendee Last Name", 80);
            CreateLinkColumn(sqlvotereventticket.sqlvoter.FirstName, "Attendee First Name", 80);
            CreateLinkColumn(sqlvotereventticket.sqlvoter.MiddleName, "Attendee Middle Name", 60);
            
            // Freeze is called after the attendee name columns, so the ID and name columns created
            // so far are the ones frozen.
            Freeze();
            
            CreateTextBoxColumn(sqlvotereventticket.sqlorderline.sqlproduct.Description, "Ticket Type", 160);
            CreateTextBoxColumn_Date(sqlvotereventticket.sqlorder.OrderDate, "Date Purchased");

            CreateLinkColumn(sqlvotereventticket.sqlorder.sqlvoter.ContactId, "Purchaser ID", intum);
            CreateLinkColumn(sqlvotereventticket.sqlorder.sqlvoter.LastName, "Purchaser Last Name", 80);
            CreateLinkColumn(sqlvotereventticket.sqlorder.sqlvoter.FirstName, "Purchaser First Name", 80);
            CreateLinkColumn(sqlvotereventticket.sqlorder.sqlvoter.MiddleName, "Purchaser Middle Name", 60);

            CreateTextBoxColumn_Format2(sqlvotereventticket.sqlorderline.UnitPrice, "Price", 60);
            // Called right after the Price column is created. That column is based on UnitPrice,
            // which was marked summable in Prepare_CreateTable.
            ActivateSummary_Total();
            CreateTextBoxColumn(sqlvotereventticket.Note, "Note", 250);
            CreateCheckBoxColumn(sqlvotereventticket.WillCall, "Will Call", 50);
            CreateTextBoxColumn(sqlvotereventticket.sqlvenueseat.LabelSectionRowSeat, "Seat Info",165);
            // The raw seat ID column is added only when the global Developer flag is set.
            if (context.global.Developer)
            {
                CreateTextBoxColumn(sqlvotereventticket.VenueSeatId, "[int] Seat Id", 100);
            }
        }

        public override void Prepare_SystemSelect()
        {
            sqlvotereventticket.SelectColumn(sqlvotereventticket.Include);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.EventTicketId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.VenueSeatId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.WillCall);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlvenueseat.LabelSectionRowSeat);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.Note);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlvoter.ContactId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlvoter.LastName);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlvoter.FirstName);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlvoter.MiddleName);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorder.sqlvoter.ContactId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorder.sqlvoter.LastName);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorder.sqlvoter.FirstName);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorder.sqlvoter.MiddleName);
            // ProductId and the order line's OrderId are selected even though the format shows
            // neither as a column.
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorderline.ProductId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorderline.OrderId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorderline.OrderLineId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorderline.UnitPrice);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorder.OrderId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorder.OrderDate);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorderline.sqlproduct.Description);  
        }

        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            // The base buttons come first, then a separator and the print button, so the print
            // button sits after them.
            base.PrepareToolStrip(toolstrip);
            toolstrip.AddSeparator();
            toolstrip.AddButton("Print Tickets", "Print Selected Tickets.", ExtDesk_Icon.print16, OnClick_PrintSelectedTickets);
        }        
      
        public void SetTitle()
        {
            // The count is taken from dataview, so it gives the number of rows in the view.
            SetCaptionText("Tickets Purchased [" + sqlvotereventticket.dataview.Count + " records found]"); 
        }
    }
}
