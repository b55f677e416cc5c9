using System;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms.VisualStyles;

namespace TrlDeskNet
{
    using System.Data.SqlClient;

    public class TrlDesk_DataGridUnit_VoterEventTicket_VoterCard : TrlDesk_DataGridUnit
    {
        public int VoterId;
        public TrlCore_SqlTable_EventTicket sqlvotereventticket;

        public TrlDesk_DataGridUnit_VoterEventTicket_VoterCard(TrlCore_Context context)
         : base(context)
        {
            AllowExport = true;
            AllowFormatSave = true;

            AllowFormatDefault = true;
            ShowToolStrip = true;
            ShowRefreshButton = true;
            ShowIncludeColumn = true;
            ShowSummary = true;
            ShowSortFilterFormatButtons = true;

            MultiSelect = true;

            PrepareBase();
        }

        public override void ActionRefresh()
        {
            if (VoterId == 0) return;

            sqlvotereventticket.SqlClear();
            sqlvotereventticket.VerifyColumnsInSyncWithDescriptors();
            sqlvotereventticket.SelectRebuild();
            sqlvotereventticket.VerifyColumnsInSyncWithDescriptors();

            TrlDesk_Compact_LoadVoterEventTickets_ForPurchsrOrAttendee s = new TrlDesk_Compact_LoadVoterEventTickets_ForPurchsrOrAttendee(context, this);
            s.VoterID = VoterId;
            s.sqlvotereventticket = sqlvotereventticket;
            s.LaunchAsModalDialog();
            s.FreeResources();

            SetAutoSizeRowsAsAppropriate();

            PrepareSummaryGrid_Refresh();
            SetTitle();
            
            TrlDesk_Card_Voter voterCard = (TrlDesk_Card_Voter)(object)panelformOwner;
            voterCard.TabpageOrderLine.DrawTabItemIfNeeded();
        }

        public override void LoadData()
        {
            TrlDesk_Compact_LoadVoterEventTickets_ForPurchsrOrAttendee s = new TrlDesk_Compact_LoadVoterEventTickets_ForPurchsrOrAttendee(context, this);
            s.VoterID = VoterId;
            s.sqlvotereventticket = sqlvotereventticket;
            s.LaunchAsModalDialog();
            s.FreeResources();

            SetAutoSizeRowsAsAppropriate();
        }

        public void OnClick_New(Object sender, EventArgs eventargs)
        {
        }

        public void OpenExisting(int intRow, int intId)
        {
        }

        public void Prepare()
        {
            Prepare_CreateTable();
            Prepare_Format(sqlvotereventticket);

            if (VoterId != 0) LoadData();

            SetTitle();

            ActivateSummary_Total();
            PrepareSummaryGrid();

            PrepareHandlers();
        }

        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            if (sqlvotereventticket != null)
            {
                throw new ExtCore_Exception("redundant Prepare Table request");
            }

            sqlvotereventticket = new TrlCore_SqlTable_EventTicket(context);

            sqlvotereventticket.Join_Event();

            sqlvotereventticket.JoinOuter_Voter("TB049208");

            sqlvotereventticket.Join_Order();
            
            sqlvotereventticket.Join_OrderLine();
            
            sqlvotereventticket.sqlorderline.Join_Product();
            sqlvotereventticket.sqlorderline.sqlproduct.JoinOuter_ProductType();


            sqlvotereventticket.sqlorderline.UnitPrice.IsSummable = true;
            
            sqlvotereventticket.SetOwner(panelformOwner);

            return sqlvotereventticket;
        }

        public override void Prepare_SystemFormat()
        {
            DeleteAllColumns();
            CreateIncludeColumn();

            CreateTextBoxColumn(sqlvotereventticket.EventTicketId, "ID", 5);
            
            CreateLinkColumn(sqlvotereventticket.sqlevent.EventId, "Event ID", 1);

            CreateLinkColumn(sqlvotereventticket.sqlevent.EventName, "Event Name", 210);

            CreateLinkColumn(sqlvotereventticket.sqlvoter.ContactId, "Attendee ID", 1);

            CreateLinkColumn(sqlvotereventticket.sqlvoter.LastName, "Attendee Last Name", 80);

            CreateLinkColumn(sqlvotereventticket.sqlvoter.FirstName, "Attendee First Name", 80);

            CreateLinkColumn(sqlvotereventticket.sqlvoter.MiddleName, "MI", 25);

            Freeze();

            CreateTextBoxColumn(sqlvotereventticket.sqlorderline.sqlproduct.Description, "Ticket Type", 160);

            CreateTextBoxColumn_Date(sqlvotereventticket.sqlorder.OrderDate, "Date Purchased");

            CreateTextBoxColumn_Format2(sqlvotereventticket.sqlorderline.UnitPrice, "Price", 60);
        }

        public override void Prepare_SystemSelect()
        {
            sqlvotereventticket.SelectColumn(sqlvotereventticket.Include);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.EventTicketId);

            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlevent.EventId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlevent.EventName);

            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlvoter.ContactId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlvoter.LastName);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlvoter.FirstName);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlvoter.MiddleName);

            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorderline.ProductId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorderline.OrderId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorderline.OrderLineId);
            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorderline.UnitPrice);

            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorder.OrderDate);

            sqlvotereventticket.SelectColumn(sqlvotereventticket.sqlorderline.sqlproduct.Description);
        }

        public void SetTitle()
        {
            SetCaptionText("Tickets Purchased [" + sqlvotereventticket.dataview.Count + " records found]");
        }
    }
}
