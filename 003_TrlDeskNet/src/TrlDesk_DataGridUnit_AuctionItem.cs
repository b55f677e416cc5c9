/*
 * Shows the auction items of one event in a grid and opens a modal card dialog to add or edit an
 * item. It also uses a modal loader dialog to fill the grid's table. Prepare should run once,
 * after EventId is set: it builds the single TrlCore_SqlTable_AuctionItem, applies the format,
 * loads rows only for a nonzero EventId, then sets the title, summary and handlers. ActionNew and
 * OpenExisting copy the card's record back into that shared table unless the dialog was cancelled.
 * ActionRefresh clears and rebuilds the selection before running the loader again.
 */
using System.Data;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;
namespace TrlDeskNet {
    public class TrlDesk_DataGridUnit_AuctionItem : TrlDesk_DataGridUnit {
        #region Member Variables
        /// <summary>
        /// Zero means the owning event has no id yet: ActionNew refuses with an error,
        /// ActionRefresh returns at once and Prepare skips loading.
        /// </summary>
        public int EventId;
        /// <summary>
        /// Created by Prepare_CreateTable, which throws if it is already set. The same table is
        /// handed to the loader and card dialogs and holds the grid's rows.
        /// </summary>
        public TrlCore_SqlTable_AuctionItem sqlauctionitem;
        #endregion
        #region Construction
        public TrlDesk_DataGridUnit_AuctionItem(TrlCore_Context context)
            : base(context) {
            AllowExport = true;
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowNewButton = true;
            ShowRefreshButton = true;
            ShowToolStrip = true;
            ShowIncludeColumn = true;
            ShowSummary = true;
            ShowSortFilterFormatButtons = true;
            MultiSelect = true;
            // Base setup runs last, after every option flag above has been assigned.
            PrepareBase();
        }
        #endregion
        #region Actions
        public override void ActionNew() {
            // New items must carry the event's id, so an event with id zero cannot take any.
            if (EventId == 0) {
                ExtDesk_Util.DisplayError("Please save event before adding auction items.");
                return;
            }
            TrlDesk_Card_AuctionItem dlgCard = new TrlDesk_Card_AuctionItem(context, null);
            dlgCard.formCreator = formContainer;
            dlgCard.RecordID = 0; // this is basically the mode switch for new vs update
                                  // we use RecordID to simplify the format
                                  //  based on our experience we figured the
                                  //  clicking the 'new' button should always launch
                                  //  a new record, without having to create a fake
                                  //  record for format purposes
            dlgCard.EventId = EventId;
            // The card gets the grid's own table as its caller.
            dlgCard.sqlauctionitemcaller = sqlauctionitem;
            dlgCard.Prepare();
            dlgCard.LaunchAsModalDialog();
            // The try/finally frees the card on every path, including the early return on Cancel.
            try {
                if (dlgCard.DialogResult == DialogResult.Cancel)
                    return;
                // SqlInitialize runs before the copy so the new record starts fresh. The card's
                // values are copied over it, the row is marked included and EventId is forced to
                // this grid's event. Only then is the row appended with CreateDataRow.
                sqlauctionitem.SqlInitialize();
                sqlauctionitem.CopySelected(dlgCard.sqlauctionitem);
                sqlauctionitem.Include.Data = true;
                sqlauctionitem.EventId.Data = EventId;
                sqlauctionitem.CreateDataRow();
                // The row count has changed, so the summary and the title count are redone.
                PrepareSummaryGrid_Refresh();
                SetTitle();
            }
            finally {
                dlgCard.FreeResources();
            }
        }
        /// <summary>
        /// Does nothing while EventId is zero. The column check runs before and after
        /// SelectRebuild, so a mismatch with the descriptors is caught on either side of the
        /// rebuild.
        /// </summary>
        public override void ActionRefresh() {
            if (EventId == 0) return;
            sqlauctionitem.SqlClear();
            sqlauctionitem.VerifyColumnsInSyncWithDescriptors();
            sqlauctionitem.SelectRebuild();
            sqlauctionitem.VerifyColumnsInSyncWithDescriptors();
            // Same loader steps as LoadData, but ActionRefresh also refreshes the summary and the
            // title afterwards.
            TrlDesk_Compact_LoadAuctionItem dlgLoader = new TrlDesk_Compact_LoadAuctionItem(context, this);
            dlgLoader.EventID = this.EventId;
            dlgLoader.sqlauctionitem = sqlauctionitem;
            dlgLoader.LaunchAsModalDialog();
            dlgLoader.FreeResources();
            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            SetTitle();
        }
        /// <summary>
        /// Has no EventId check of its own; Prepare only calls it when EventId is nonzero.
        /// </summary>
        public override void LoadData() {
            TrlDesk_Compact_LoadAuctionItem dlgLoader = new TrlDesk_Compact_LoadAuctionItem(context,this);
            dlgLoader.EventID = this.EventId;
            dlgLoader.sqlauctionitem = sqlauctionitem;
            dlgLoader.LaunchAsModalDialog();
            dlgLoader.FreeResources();
            SetAutoSizeRowsAsAppropriate();
        }
        /// <summary>
        /// Callback of the link columns. intId becomes the card's RecordID, and intRow is used only
        /// to resize that row when word wrap is on.
        /// </summary>
        public void OpenExisting(int intRow, int intId) {
            TrlDesk_Card_AuctionItem dlgCard = new TrlDesk_Card_AuctionItem(context, null);
            dlgCard.formCreator = formContainer;

            dlgCard.RecordID = intId;
            dlgCard.PublishDelete = false; // auction items are 'sticky'
                                           // they are part of data run and deleting them
                                           // would screw up the scheduling and entry process

            dlgCard.Prepare();
            dlgCard.LaunchAsModalDialog();
            try {
                if (dlgCard.DialogResult == DialogResult.Cancel)
                    return;
                // A delete reported by the card removes the current row and resizes the summary
                // grid instead of copying values back.
                if (dlgCard.DeleteOccurred) {
                    sqlauctionitem.DeleteCurrentDataRow();
                    PrepareSummaryGrid_Size();
                }
                else {
                    // The card's values are copied in, SetData writes them to the current row, the
                    // row is resized if wrapping, then GetData reads the row back.
                    sqlauctionitem.CopySelected(dlgCard.sqlauctionitem);
                    sqlauctionitem.SetData();
                    if (WordWrapActive)
                        ResizeRow(intRow); 
                    sqlauctionitem.GetData();
                }
            }
            finally {
                dlgCard.FreeResources();
            }
        }
        #endregion
        #region Preparation
        /// <summary>
        /// Order matters: the table must exist before Prepare_Format and LoadData use it, and
        /// SetTitle reads its data view.
        /// </summary>
        public void Prepare() {
            Prepare_CreateTable();
            Prepare_Format(sqlauctionitem);
            if (EventId != 0)
                LoadData();
            SetTitle();
            PrepareSummaryGrid();
            PrepareHandlers();
        }
        public override ExtCore_SqlTable Prepare_CreateTable() {
            if (sqlauctionitem != null)
                throw new ExtCore_Exception("redundant Prepare Table request");
            sqlauctionitem = new TrlCore_SqlTable_AuctionItem(context);
            sqlauctionitem.SetOwner(panelformOwner);
            return sqlauctionitem;
        }
        public override void Prepare_SystemFormat() {

            DeleteAllColumns();
            CreateIncludeColumn();
            // The three link columns all open the card through OpenExisting. The description
            // column also passes AuctionItemId, the id column shown with width 5.
            CreateLinkColumn(sqlauctionitem.AuctionItemId,"Auction Item ID",5,OpenExisting);
            CreateLinkColumn(sqlauctionitem.ItemNumber, "Item Number", 50, OpenExisting);
            CreateLinkColumn(sqlauctionitem.ShortDescription, "Description", 200, OpenExisting, sqlauctionitem.AuctionItemId);
            CreateTextBoxColumn_Format2(sqlauctionitem.FairMarketValue, "Fair Market Value", 60);
            CreateTextBoxColumn_Format2(sqlauctionitem.MinimumBid, "Minimum Bid", 60);
            CreateTextBoxColumn_Format2(sqlauctionitem.BidIncrement, "Bid Increment", 60);


        }
        /// <summary>
        /// EventId is selected even though no grid column shows it.
        /// </summary>
        public override void Prepare_SystemSelect() {
            sqlauctionitem.SelectColumn(sqlauctionitem.Include);
            sqlauctionitem.SelectColumn(sqlauctionitem.AuctionItemId);
            sqlauctionitem.SelectColumn(sqlauctionitem.EventId);
            sqlauctionitem.SelectColumn(sqlauctionitem.ItemNumber);
            sqlauctionitem.SelectColumn(sqlauctionitem.ShortDescription);
			sqlauctionitem.SelectColumn(sqlauctionitem.FairMarketValue);
			sqlauctionitem.SelectColumn(sqlauctionitem.MinimumBid);
			sqlauctionitem.SelectColumn(sqlauctionitem.BidIncrement);
        }
        #endregion
        #region Post processing
        public void SetTitle() {
            // With 12 rows in the data view the caption reads "Auction Items [12 records found]".
            SetCaptionText("Auction Items [" + this.sqlauctionitem.dataview.Count.ToString() + " records found]");
        }
        #endregion
    }
}
