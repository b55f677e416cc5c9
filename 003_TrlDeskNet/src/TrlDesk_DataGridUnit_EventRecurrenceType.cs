/*
 * Shows the recurrence entries of one event in a grid with new and refresh buttons, but no include
 * column, summary or sort and filter buttons. Prepare must run once: it builds the single
 * sqleventrecurrencetype table joined to its recurrence type, formats columns, loads rows if
 * EventId is set, then sets the title and handlers. New entries are made in a separate create
 * dialog that is given the shared table. Existing ones open in a card dialog, and its result is
 * copied back into that table. Refresh clears and rebuilds the selection, then reloads through a
 * modal loader dialog.
 */
#region

using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

#endregion

namespace TrlDeskNet;
#pragma warning disable 1591

public class TrlDesk_DataGridUnit_EventRecurrenceType : TrlDesk_DataGridUnit
{
    /// <summary>
    /// Zero means the event is not saved yet: ActionNew shows an error, ActionRefresh does nothing
    /// and Prepare skips loading.
    /// </summary>
    public int EventId = 0;
    /// <summary>
    /// Created only by Prepare_CreateTable and shared with the create, card and loader dialogs.
    /// </summary>
    public TrlCore_SqlTable_EventRecurrenceType sqleventrecurrencetype;

    public TrlDesk_DataGridUnit_EventRecurrenceType(TrlCore_Context context) : base(context)
    {
        AllowExport = true;
        AllowFormatSave = true;
        AllowFormatDefault = true;
        ShowNewButton = true;
        ShowRefreshButton = true;
        ShowToolStrip = true;
        ShowIncludeColumn = false;
        ShowSummary = false;
        ShowSortFilterFormatButtons = false;
        ShowPivotButton = false;
        PrepareBase();
    }

    /// <summary> to overload
    /// 
    /// </summary>
    public override void ActionNew()
    {
      // Recurrence items need a saved event, so creation stops while EventId is zero.
      if (EventId == 0)
      {
         ExtDesk_Util.DisplayError("Please save event before adding recurrence items.");
         return;
      }

      // This dialog gets panelformOwner as its owner, while the card in OpenExisting gets null and
      // uses formCreator instead.
      var panel = new TrlDesk_Compact_CreateEventRecurrenceTypes(context, panelformOwner);
      panel.EventId = EventId;
      panel.sqleventrecurrencetypecaller = sqleventrecurrencetype;
      panel.Prepare();
      panel.LaunchAsModalDialog();
      try
      {
         if (panel.DialogResult != System.Windows.Forms.DialogResult.OK)
            return;
         
         // No row is added here after OK; only the summary grid and title are refreshed.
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

        // The select list is rebuilt, with a column check before and after, before the loader
        // dialog fills the table again.
        sqleventrecurrencetype.SqlClear();
        sqleventrecurrencetype.VerifyColumnsInSyncWithDescriptors();
        sqleventrecurrencetype.SelectRebuild();
        sqleventrecurrencetype.VerifyColumnsInSyncWithDescriptors();

        var panel = new TrlDesk_Compact_LoadEventRecurrenceTypes(context, this);
        panel.EventID = EventId;
        panel.sqleventrecurrencetype = sqleventrecurrencetype;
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
        // Leaves the title to the caller; Prepare calls SetTitle right after.
        var panel = new TrlDesk_Compact_LoadEventRecurrenceTypes(context, this);
        panel.EventID = EventId;
        panel.sqleventrecurrencetype = sqleventrecurrencetype;
        panel.LaunchAsModalDialog();
        panel.FreeResources();
        SetAutoSizeRowsAsAppropriate();
    }

    /// <summary>
    /// intId is the EventRecurrenceTypeId taken from the clicked link column; intRow is not read.
    /// </summary>
    public void OpenExisting(int intRow, int intId)
    {
        var panel = new TrlDesk_Card_EventRecurrenceType(context, null);
        panel.formCreator = formContainer;
        panel.RecordID = intId;
        panel.PublishDelete = false;
        panel.sqleventrecurrencetypecaller = sqleventrecurrencetype;
        panel.Prepare();
        panel.LaunchAsModalDialog();
        try
        {
            // Only Cancel ends early; any other result is handled as a delete or a save.
            if (panel.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                return;
         
            if (panel.DeleteOccurred)
            {
                sqleventrecurrencetype.DeleteCurrentDataRow();
                PrepareSummaryGrid_Size();
            }
            else
            {
               sqleventrecurrencetype.CopySelected(panel.sqleventrecurrencetype, true, false);
               sqleventrecurrencetype.SetData();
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
      Prepare_Format(sqleventrecurrencetype);

      // Unlike the promotions grid, Prepare builds no summary grid here, which fits ShowSummary
      // being false.
      if (EventId != 0)
         LoadData();

      SetTitle();
      PrepareHandlers();
   }

    /// <summary> to overload
    /// 
    /// </summary>
    public override ExtCore_SqlTable Prepare_CreateTable()
    {
       if (sqleventrecurrencetype != null)
         throw new ExtCore_Exception("redundant Prepare Table request");

      sqleventrecurrencetype = new TrlCore_SqlTable_EventRecurrenceType(context);
      // The join is made before formatting and selecting, which both use columns of
      // sqlrecurrencetype.
      sqleventrecurrencetype.Join_RecurrenceType();
      sqleventrecurrencetype.panelformOwner_Actual = panelformOwner;
      sqleventrecurrencetype.SetOwner(panelformOwner);
      return sqleventrecurrencetype;
   }

    /// <summary> to overload
    /// 
    /// </summary>
    public override void Prepare_SystemFormat()
    {
        DeleteAllColumns();
        // Both the ID and the Description links open the same record, keyed by
        // EventRecurrenceTypeId.
        CreateLinkColumn(sqleventrecurrencetype.EventRecurrenceTypeId, "ID", 50, OpenExisting, sqleventrecurrencetype.EventRecurrenceTypeId);
        CreateLinkColumn(sqleventrecurrencetype.Description, "Description", 200, OpenExisting, sqleventrecurrencetype.EventRecurrenceTypeId);
        CreateTextBoxColumn(sqleventrecurrencetype.sqlrecurrencetype.DescriptionDefault, "Description Default", 150);
        Freeze();
        CreateTextBoxColumn(sqleventrecurrencetype.Sequence, "Sequence", 60);
        CreateTextBoxColumn(sqleventrecurrencetype.NumberPayments, "Number Payments", 60);
      // The raw recurrence type key is shown as a column only in developer mode.
      if (context.@global.Developer)
         CreateTextBoxColumn(sqleventrecurrencetype.RecurrenceTypeId, "[int] Recurrence TypeId", 80);
   }

   /// <summary> to overload
   /// 
   /// </summary>
   public override void Prepare_SystemSelect()
    {
        sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.EventRecurrenceTypeId);
      sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.NumberPayments);
      sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.Description);

      // The recurrence type key is selected from this table and from the joined table, along with
      // the joined descriptions.
      sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.RecurrenceTypeId);
      sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.Sequence);
      sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.sqlrecurrencetype.WebDescription);
      sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.sqlrecurrencetype.DescriptionDefault);
      sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.sqlrecurrencetype.RecurrenceTypeId);
   }

   public void SetTitle()
    {
        // With two rows in the view the caption reads "Event Recurrence Types [2 records found]".
        SetCaptionText("Event Recurrence Types [" + sqleventrecurrencetype.dataview.Count + " records found]");
    }
}
