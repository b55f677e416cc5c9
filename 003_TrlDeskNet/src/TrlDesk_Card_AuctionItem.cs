/*
 * Creates and edits one auction item that belongs to an event. The caller sets EventId before the
 * card saves, and Insert_Before and Update_Before copy it into the row only for new records.
 * Select chooses which columns are loaded, and PrepareControls binds a read-only item number, text
 * fields and three decimal amounts to those columns. Deleting asks the user to confirm and refuses
 * when the item has any bids. Otherwise it removes the row inside an audit transaction and closes
 * the card with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Card_AuctionItem : TrlDesk_Panel_Card
  {
    #region Declarations
    public TrlCore_SqlTable_AuctionItem sqlauctionitem;
    public TrlCore_SqlTable_AuctionItem sqlauctionitemcaller;

    public ExtDesk_DecimalBox ctlFairMarketValue;
    public ExtDesk_DecimalBox ctlMinimumBid;
    public ExtDesk_DecimalBox ctlBidIncrement;

    public ExtDesk_TextBox ctlDescription;
    public ExtDesk_TextBox ctlDetails;
    public ExtDesk_TextBox ctlItemNumber;

    /// <summary>
    /// Event the item belongs to. It is written into the row only when a new item is created, so it
    /// must be set before that save.
    /// </summary>
    public int EventId;
    #endregion

    #region Constructors
    public TrlDesk_Card_AuctionItem(TrlCore_Context context, object objCreator) : base(context, objCreator)
    {
      WindowId = 52466;
      WindowPreferenceVersion = 1;

      ShowSaveButton = false;
      ShowDeleteButton = true;

      sqlauctionitem = new TrlCore_SqlTable_AuctionItem(context);
      sqltable = sqlauctionitem;
    }
    #endregion

    #region Actions
    public override void ActionApply()
    {
      base.ActionApply();
    }
    /// <summary>
    /// The order matters: the user confirms first, then the bid count is checked, and only then is
    /// the row deleted, so a declined prompt or an item with bids leaves the data unchanged.
    /// </summary>
    public override void ActionDelete()
    {
      #region Ask User For Validation To Delete Card
      DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "Auction item record will be deleted.  Do you wish to proceed?");
      if (result != DialogResult.OK) return;
      #endregion

      #region Perform Business Rule Checks
      TrlCore_SqlTable_AuctionBid sqlbid = new TrlCore_SqlTable_AuctionBid(context);
      sqlbid.AltWhere(sqlbid.ItemId, "=", sqlauctionitem.AuctionItemId.Data);
      // Counts bids whose ItemId is this item's id. For example, 3 bids give "...has already
      // received 3 bids.  Cannot delete." and nothing is removed.
      int count = sqlbid.GetCount();
      if (count != 0)
      {
        ExtDesk_Util.DisplayError("Auction item \"" + sqlauctionitem.ShortDescription.Text + "\"" + " has already received " + count.ToString() + " bids.  Cannot delete.");
        return;
      }

      #endregion

      ExtCore_SqlConn sqlconn   = null;
      // The change log text is built from the row's description before the delete runs.
      string          changelog = "Auction Item Deleted: " + sqlauctionitem.GetDescription();

      // sqlconn starts as null and is passed by ref, so BeginAuditTran can supply the connection
      // that SqlDelete and CommitAuditTran then use.
      sqlauctionitem.BeginAuditTran(ref sqlconn, sqlauctionitem.TableId, sqlauctionitem.AuctionItemId.Data, changelog);
      sqlauctionitem.SqlDelete(sqlconn, sqlauctionitem.AuctionItemId.Data);
      sqlauctionitem.CommitAuditTran(ref sqlconn);

      // Marks the delete for the base class before the card closes with DialogResult.OK.
      DeleteOccurred = true;
      ReturnToParentForm(DialogResult.OK);
    }
    public override void Insert_Before(ExtCore_SqlConn sqlconn)
    {
      sqlauctionitem.EventId.Data = EventId;
    }
    #endregion

    #region PrepareControls
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      // An id of 0 means the record has not been saved yet, so the card title reads "Create New
      // Auction Item". Otherwise the title is the item's short description.
      if (sqlauctionitem.AuctionItemId.Data == 0) Text = "Create New Auction Item";
      else                                        Text = sqlauctionitem.ShortDescription.Text;

      AcceptButton = Button_SaveAndClose;
      CancelButton = Button_Cancel;

      layout.EventHandler_Activity = new EventHandler(ActionActivity);

      layout.OpenColumn();

        layout.OpenGroup("Auction Item");

          ctlItemNumber        = layout.CreateTextBox("Item Number", 50, sqlauctionitem.ItemNumber, true, 0, 0);
          // The item number is shown but cannot be typed into on this card.
          ctlItemNumber.ReadOnly = true;

          ctlDescription       = layout.CreateTextBox("Description", 240, sqlauctionitem.ShortDescription, true, 0, 0);
          ctlDetails           = layout.CreateTextBox("Details", 240, sqlauctionitem.LongDescription, true, 80, 0);
          
          ctlMinimumBid        = layout.CreateDecimalBox("Minimum Bid", 60, sqlauctionitem.MinimumBid);
          ctlBidIncrement      = layout.CreateDecimalBox("Bid Increment", 60, sqlauctionitem.BidIncrement);
          ctlFairMarketValue   = layout.CreateDecimalBox("Fair Market Value", 60, sqlauctionitem.FairMarketValue);
        
        layout.CloseGroup();

      layout.CloseColumn();
    }
    protected override void PrepareControlsAfterBind()
    {
    }
    #endregion

    #region Select
    /// <summary>
    /// Lists the columns the base class loads into sqlauctionitem. A control bound to a column that
    /// is not listed here would show no stored value.
    /// </summary>
    public override void Select()
    {
      sqlauctionitem.SelectColumn(sqlauctionitem.AuctionItemId);
      sqlauctionitem.SelectColumn(sqlauctionitem.EventId);
      sqlauctionitem.SelectColumn(sqlauctionitem.ItemNumber);
      sqlauctionitem.SelectColumn(sqlauctionitem.ShortDescription);
      sqlauctionitem.SelectColumn(sqlauctionitem.LongDescription);
      sqlauctionitem.SelectColumn(sqlauctionitem.FairMarketValue);
      sqlauctionitem.SelectColumn(sqlauctionitem.MinimumBid);
      sqlauctionitem.SelectColumn(sqlauctionitem.BidIncrement);
    }
    #endregion

    #region Update
    public override void Update_After(ExtCore_SqlConn sqlconn)
    {
    }
    public override void Update_Before(ExtCore_SqlConn sqlconn)
    {
      // Only new records get EventId, so an existing item keeps the event it already has in the
      // database.
      if (CreateNewFlag) sqlauctionitem.EventId.Data = EventId;
    }
    #endregion

    #region Validate
    public override int Validate()
    {
      return 0;
    }
    #endregion
  }
}
