/*
 * Shows the spaces that belong to one venue in a grid, and keeps the grid in step with the venue
 * space cards it opens. The owning venue (sqlvenueowner) must be set before Prepare, which builds
 * the grid's table, columns, summary and handlers in that order. ActionRefresh reloads the rows
 * through a modal loader, while ActionNew and OpenExisting open a card that reports back through
 * the three OnRecord handlers. Those handlers copy the card's row into this grid's table and then
 * pass the event on to this grid's own subscribers.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_VenueSpace : TrlDesk_DataGridUnit
    {
        public TrlDesk_Card_Venue Cardvenue;
        public TrlCore_SqlTable_VenueSpace sqlvenuespace;
        public TrlCore_SqlTable_Venue sqlvenueowner;

        public TrlDesk_DataGridUnit_VenueSpace(TrlCore_Context context) : base(context)
        {
            this.AllowFormatSave = true;
            this.AllowFormatDefault = true;
            this.ShowToolStrip = true;
            this.ShowNewButton = true;
            this.ShowRefreshButton = true;
            this.ShowSortFilterFormatButtons = true;
            this.ShowIncludeColumn = true;
            this.AllowExport = context.global.AllowExport;
            this.ShowSummary = true;
            this.MultiSelect = true;
            PrepareBase();
        }

        public override void ActionNew()
        {
            // A new space needs a saved venue, so creation is refused while the venue card has
            // unsaved changes.
            if (Cardvenue.IsUpdated())
            {
                ExtDesk_Util.DisplayError(this, "Please save venue before creating a vendor space record.");
                return;
            }

            TrlDesk_Card_VenueSpace formdetail;
            formdetail = new TrlDesk_Card_VenueSpace(context, panelformOwner);
            formdetail.RecordID = 0;
            formdetail.sqlvenueowner = this.sqlvenueowner;
            formdetail.RegisterRecordCreated(OnRecordCreated);
            formdetail.RegisterRecordUpdated(OnRecordUpdated);
            formdetail.RegisterRecordDeleted(OnRecordDeleted);
            formdetail.Prepare();
            formdetail.LaunchAsMDIForm(null);
        }

        public override void ActionRefresh()
        {
            // A venue ID of 0 means the venue has no stored record yet, so there is nothing to
            // load.
            if (sqlvenueowner.VenueId.Data == 0) return;
            // The table is cleared and its select list rebuilt, with a column sync check before
            // and after, so the loader fills a table whose columns match the grid.
            sqlvenuespace.SqlClear();
            sqlvenuespace.VerifyColumnsInSyncWithDescriptors();
            sqlvenuespace.SelectRebuild();
            sqlvenuespace.VerifyColumnsInSyncWithDescriptors();
            TrlDesk_Compact_LoadVenueSpaces formload;
            formload = new TrlDesk_Compact_LoadVenueSpaces(context, this);
            formload.VenueId = sqlvenueowner.VenueId.Data;
            formload.sqlvenuespace = sqlvenuespace;
            formload.LaunchAsModalDialog();
            // The loader runs modally and has finished filling sqlvenuespace when control returns
            // here, so its resources can be freed before the grid is resized and the summary
            // refreshed.
            formload.FreeResources();

            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            this.SetCaptionText("Venue Auditoriums");
        }

        public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            bool nonvolatileParm = false;

            // The card must report its own table. Receiving this grid's table would make the copy
            // below read from and write to the same object, so it is rejected.
            if (sqltable == sqlvenuespace) throw new ExtCore_Exception();

            // The table's fields are reset, the card's selected columns are copied in, and the row
            // is marked Included before CreateDataRow appends it, so the new record shows up
            // already ticked.
            sqlvenuespace.SqlInitialize();
            sqlvenuespace.CopySelectedIfDifferent(sqltable, false, ref nonvolatileParm);
            sqlvenuespace.Include.Data = true;
            sqlvenuespace.CreateDataRow();
            PrepareSummaryGrid_Refresh();

            if (EventHandler_RecordCreated != null) EventHandler_RecordCreated(sqlconn, sqlvenuespace, null);
        }

        public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            if (sqltable == sqlvenuespace) throw new ExtCore_Exception();

            // The table's current row is removed rather than a row found by ID.
            sqlvenuespace.RemoveCurrentDataRow();
            PrepareSummaryGrid_Refresh();

            if (EventHandler_RecordDeleted != null) EventHandler_RecordDeleted(sqlconn, sqlvenuespace, null);
        }

        public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            bool nonvolatileParm = false;

            if (sqltable == sqlvenuespace) throw new ExtCore_Exception();

            // The card's values are copied over the current fields, and SetData then writes them
            // back into the table's current row.
            sqlvenuespace.CopySelectedIfDifferent(sqltable, true, ref nonvolatileParm);
            sqlvenuespace.SetData();
            PrepareSummaryGrid_Refresh();

            if (EventHandler_RecordUpdated != null) EventHandler_RecordUpdated(sqlconn, sqlvenuespace, null);
        }


        public void OpenExisting(int intRow, int intId)
        {
            TrlDesk_Card_VenueSpace formdetail;

            formdetail = new TrlDesk_Card_VenueSpace(context, Cardvenue);
            formdetail.RecordID= intId;
            formdetail.RegisterRecordCreated(OnRecordCreated);
            formdetail.RegisterRecordUpdated(OnRecordUpdated);
            formdetail.RegisterRecordDeleted(OnRecordDeleted);
            formdetail.sqlvenueowner = this.sqlvenueowner;
            formdetail.LaunchAsMDIForm(null);
        }

        public void Prepare()
        {
            // The owner table is required because refresh reads its VenueId and every card opened
            // from here is given it.
            if (sqlvenueowner == null) throw new ExtCore_Exception();

            Prepare_CreateTable();
            Prepare_Format(sqlvenuespace);
            CaptionText = "Venue Spaces";
            PrepareSummaryGrid();
            PrepareHandlers();

            if (sqlvenueowner == null) toolstripbuttonNew.Enabled = false;
        }

        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            // A second call throws, so Prepare can run only once for each grid.
            if (sqlvenuespace != null) throw new ExtCore_Exception("redundant Prepare Table request");
            sqlvenuespace = new TrlCore_SqlTable_VenueSpace(context);
            sqlvenuespace.SetOwner(panelformOwner);
            return sqlvenuespace;
        }

        public override void Prepare_SystemFormat()
        {
            DeleteAllColumns();
            CreateIncludeColumn();

            CreateLinkColumn(sqlvenuespace.VenueSpaceId, "Venue Space ID", 50, OpenExisting);            
            // Passing VenueSpaceId as the ID column means a click on the name opens the same
            // record as a click on the ID.
            CreateLinkColumn(sqlvenuespace.SpaceName, "Space Name", 200, OpenExisting, sqlvenuespace.VenueSpaceId);
        }

        public override void Prepare_SystemSelect()
        {
            // The selected columns are exactly the ones Prepare_SystemFormat displays.
            sqlvenuespace.SelectColumn(sqlvenuespace.Include);
            sqlvenuespace.SelectColumn(sqlvenuespace.VenueSpaceId);
            sqlvenuespace.SelectColumn(sqlvenuespace.SpaceName);
        }
    }
}
