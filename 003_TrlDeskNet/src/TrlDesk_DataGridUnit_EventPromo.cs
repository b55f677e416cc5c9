/*
 * Shows the promotions of one event in an editable grid, with new, refresh, export and summary
 * features switched on in the constructor. Prepare must run once: it builds the single
 * sqleventpromo table, formats the columns, loads rows if EventId is set, then sets the title,
 * summary grid and handlers. New and existing promotions are edited in a modal card dialog. Its
 * result is copied back into the shared sqleventpromo so the grid updates without a reload.
 * Refresh clears and rebuilds the selection, then reloads through a modal loader dialog.
 */
#region

using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

#endregion

namespace TrlDeskNet;
#pragma warning disable 1591

public class TrlDesk_DataGridUnit_EventPromo : TrlDesk_DataGridUnit
{
    /// <summary>
    /// Zero means the event is not saved yet: ActionNew shows an error, ActionRefresh does nothing
    /// and Prepare skips loading.
    /// </summary>
    public int EventId = 0;
    /// <summary>
    /// Created only by Prepare_CreateTable; the grid, the card dialogs and the loader dialog all
    /// work on this same instance.
    /// </summary>
    public TrlCore_SqlTable_EventPromo sqleventpromo;

    public TrlDesk_DataGridUnit_EventPromo(TrlCore_Context context) : base(context)
    {
        AllowExport = true;
        AllowFormatSave = true;
        AllowFormatDefault = true;
        ShowNewButton = true;
        ShowRefreshButton = true;
        ShowToolStrip = true;
        ShowIncludeColumn = true;
        ShowSummary = true;
        ShowSortFilterFormatButtons = true;
        ShowPivotButton = false;

        MultiSelect = true;
        PrepareBase();
    }

   /// <summary> to overload
   /// 
   /// </summary>
   public override void ActionNew()
   {
      // Promotions need a saved event to belong to, so adding stops here while EventId is still
      // zero.
      if (EventId == 0)
      {
         ExtDesk_Util.DisplayError("Please save event before adding promotions.");
         return;
      }

      var panel = new TrlDesk_Card_EventPromo(context, null);
      panel.formCreator = formContainer;
      panel.RecordID = 0;
      panel.EventId = EventId;
      panel.sqleventpromocaller = sqleventpromo;
      panel.Prepare();
      panel.LaunchAsModalDialog();
      // The try starts after the dialog closes, so FreeResources in finally runs on every path,
      // including an early return when the dialog was not OK.
      try
      {
         if (panel.DialogResult != System.Windows.Forms.DialogResult.OK)
            return;

         // The row is built in this order: reset the table's working values, mark it as included,
         // copy the card's values in, then add it as a data row.
         sqleventpromo.SqlInitialize();
         sqleventpromo.Include.Data = true;
         sqleventpromo.CopySelected(panel.sqleventpromo);

         sqleventpromo.CreateDataRow();
         PrepareSummaryGrid_Refresh();
         SetTitle();
      }
      finally
      {
         panel.FreeResources();
      }
   }

   /// <summary> to overload
   /// 
   /// </summary>
   public override void ActionRefresh()
   {
      if (EventId == 0)
         return;

      // The select list is cleared and rebuilt, with a column check before and after, before the
      // loader dialog fills the table again.
      sqleventpromo.SqlClear();
      sqleventpromo.VerifyColumnsInSyncWithDescriptors();
      sqleventpromo.SelectRebuild();
      sqleventpromo.VerifyColumnsInSyncWithDescriptors();

      var panel = new TrlDesk_Compact_LoadEventPromos(context, this);
      panel.EventID = EventId;
      panel.sqleventpromo = sqleventpromo;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
      SetAutoSizeRowsAsAppropriate();
      PrepareSummaryGrid_Refresh();
      SetTitle();
   }

   /// <summary> to overload
   /// 
   /// </summary>
   public override void LoadData()
   {
      // Unlike ActionRefresh, it leaves the summary grid and title alone; Prepare sets them after
      // calling it.
      var panel = new TrlDesk_Compact_LoadEventPromos(context, this);
      panel.EventID = EventId;
      panel.sqleventpromo = sqleventpromo;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
      SetAutoSizeRowsAsAppropriate();
   }

   /// <summary>
   /// intId is the EventPromoId of the clicked row; intRow is not read here.
   /// </summary>
   public void OpenExisting(int intRow, int intId)
   {
      var panel = new TrlDesk_Card_EventPromo(context, null);
      panel.formCreator = formContainer;
      panel.RecordID = intId;
      panel.PublishDelete = false;
      panel.sqleventpromocaller = sqleventpromo;
      panel.Prepare();
      panel.LaunchAsModalDialog();
      try
      {
         // Only Cancel ends early; any other result is treated as either a delete or a save.
         if (panel.DialogResult == System.Windows.Forms.DialogResult.Cancel)
            return;

         if (panel.DeleteOccurred)
         {
            // On delete the current row is removed locally and the summary grid is resized rather
            // than refreshed.
            sqleventpromo.DeleteCurrentDataRow();
            PrepareSummaryGrid_Size();
         }
         else
         {
            sqleventpromo.CopySelected(panel.sqleventpromo, true, false);
            sqleventpromo.SetData();
         }
      }
      finally
      {
         panel.FreeResources();
      }
   }

   public void Prepare()
   {
      Prepare_CreateTable();
      Prepare_Format(sqleventpromo);

      if (EventId != 0)
         LoadData();

      SetTitle();
      PrepareSummaryGrid();
      PrepareHandlers();
   }

   /// <summary> to overload
   /// 
   /// </summary>
   public override ExtCore_SqlTable Prepare_CreateTable()
   {
      // A second call throws, so Prepare can run only once per grid.
      if (sqleventpromo != null)
         throw new ExtCore_Exception("redundant Prepare Table request");

      sqleventpromo = new TrlCore_SqlTable_EventPromo(context);
      sqleventpromo.panelformOwner_Actual = panelformOwner;

      sqleventpromo.SetOwner(panelformOwner);
      return sqleventpromo;
   }

   /// <summary> to overload
   /// 
   /// </summary>
   public override void Prepare_SystemFormat()
   {
      DeleteAllColumns();
      CreateIncludeColumn();
      CreateLinkColumn(sqleventpromo.EventPromoId, "Event Promo ID", 5);
      // Clicking the promo code opens that promotion through OpenExisting, keyed by EventPromoId.
      CreateLinkColumn(sqleventpromo.PromoCode, "Promo Code", 100, OpenExisting, sqleventpromo.EventPromoId);
      CreateTextBoxColumn(sqleventpromo.Description, "Description", 200);
      Freeze();
      CreateTextBoxColumn_Date(sqleventpromo.StartDate, "Start Date");
      CreateTextBoxColumn_Date(sqleventpromo.ExpirationDate, "Expiration Date");
      CreateCheckBoxColumn(sqleventpromo.Active, "Active", 60);
      CreateTextBoxColumn_Format2(sqleventpromo.DiscountAmount, "Discount Amount", 80);
      CreateTextBoxColumn_Format4(sqleventpromo.DiscountPercent, "Discount Percent", 80);
   }

   /// <summary> to overload
   /// 
   /// </summary>
   public override void Prepare_SystemSelect()
   {
      sqleventpromo.SelectColumn(sqleventpromo.Include);
      sqleventpromo.SelectColumn(sqleventpromo.EventPromoId);
      sqleventpromo.SelectColumn(sqleventpromo.PromoCode);
      sqleventpromo.SelectColumn(sqleventpromo.Description);
      sqleventpromo.SelectColumn(sqleventpromo.Active);
      sqleventpromo.SelectColumn(sqleventpromo.DiscountAmount);
      sqleventpromo.SelectColumn(sqleventpromo.DiscountPercent);
      sqleventpromo.SelectColumn(sqleventpromo.StartDate);
      sqleventpromo.SelectColumn(sqleventpromo.ExpirationDate);
   }

   public void SetTitle()
   {
      // With three rows in the view the caption reads "Event Promotions [3 records found]".
      SetCaptionText("Event Promotions [" + sqleventpromo.dataview.Count + " records found]");
   }
}
