namespace TrlDeskNet;

using System;
using System.Data;
using System.Drawing;
using ExtDeskNet;
using TrlCore;
using ExtCore;

/* ############################################################################################# */
public class TrlDesk_DataGridUnit_VenueSeat : TrlDesk_DataGridUnit
{
  /* ########################################################################### */
  public TrlDesk_Card_VenueChart Cardvenuechart;
  public TrlCore.TrlCore_SqlTable_VenueSeat sqlvenueseat;
  public TrlCore.TrlCore_SqlTable_VenueChart sqlvenuechartowner;
  
  public ExtDesk_ToolStripDropDownButton ctlSectionFilter;
  public ExtDesk_ToolStripDropDownButton ctlRowFilter;
  
  /* ########################################################################### */
  public TrlDesk_DataGridUnit_VenueSeat(
    TrlCore_Context context
    )
    : base(context)
  {
    AllowExport = true;
    AllowFormatSave = true;
    AllowFormatDefault = true;
    ShowNewButton = false;
    ShowRefreshButton = true;
    ShowToolStrip = true;
    ShowIncludeColumn = true;
    ShowSummary = true;
    ShowSortFilterFormatButtons = true;
    ShowPivotButton = false;
    MultiSelect = true;
    PrepareBase();
  }
  
  /* ########################################################################### */
  public override void ActionNew()
  {
  }
  
  /* ########################################################################### */
  public override void ActionRefresh()
  {
    if(sqlvenuechartowner.VenueChartId.Data == 0)
      return;
    sqlvenueseat.SqlClear();
    sqlvenueseat.VerifyColumnsInSyncWithDescriptors();
    sqlvenueseat.SelectRebuild();
    sqlvenueseat.VerifyColumnsInSyncWithDescriptors();
    //
    TrlDesk_Compact_LoadVenueSeats formcurrent = 
      new TrlDesk_Compact_LoadVenueSeats(context, this);
    formcurrent.VenueChartId = sqlvenuechartowner.VenueChartId.Data;
    formcurrent.sqlvenueseat = sqlvenueseat;
    formcurrent.LaunchAsModalDialog();
    formcurrent.FreeResources();
    SetAutoSizeRowsAsAppropriate();
    PrepareSummaryGrid_Refresh();
    SetTitle();
    LoadData_SetFilters();
  }
  
  /* ########################################################################### */
  public void Filter(out bool flgFilterSection, out bool flgFilterRow)
  {
    string strWhereClause = "";
    string strWhereClauseSection = "";
    string strWhereClauseRow = "";
    int i;
    ExtDesk_ToolStripMenuItem itemdropdown;
    //
    flgFilterSection = false;
    for(i = 0; i < ctlSectionFilter.DropDownItems.Count; i++) 
    {
      itemdropdown = (ExtDesk_ToolStripMenuItem)ctlSectionFilter.DropDownItems[i];
      if(itemdropdown.Checked)
      {
        strWhereClauseSection =
          ExtCore_SqlTable.StringFromRelationOr(
            context,
            strWhereClauseSection,
            sqlvenueseat.SeatSection.GridColName,
            "=",
            itemdropdown.Tag.ToString()
            );
      }
      else
      {
        flgFilterSection = true;
      }
    }
    //
    flgFilterRow = false;
    for(i = 0; i < ctlRowFilter.DropDownItems.Count; i++) 
    {
      itemdropdown = (ExtDesk_ToolStripMenuItem)ctlRowFilter.DropDownItems[i];
      if(itemdropdown.Checked)
      {
        strWhereClauseRow =
          ExtCore_SqlTable.StringFromRelationOr(
            context,
            strWhereClauseRow,
            sqlvenueseat.SeatRow.GridColName,
            "=",
            itemdropdown.Tag.ToString()
            );
      }
      else
      {
        flgFilterRow = true;
      }
    }
    //
    strWhereClause = ExtCore_SqlTable.StringFromAnd(context, strWhereClauseSection, strWhereClauseRow);
    Filter(strWhereClause);
    PrepareSummaryGrid_Refresh();
    SetTitle();
  }
  
  /* ########################################################################### */
  public override void LoadData()
  {
    TrlDesk_Compact_LoadVenueSeats formcurrent =
      new TrlDesk_Compact_LoadVenueSeats(context, this);
    formcurrent.VenueChartId = sqlvenuechartowner.VenueChartId.Data;
    formcurrent.sqlvenueseat = sqlvenueseat;
    formcurrent.LaunchAsModalDialog();
    formcurrent.FreeResources();
    LoadData_SetFilters();
    SetAutoSizeRowsAsAppropriate();
  }
  
  /* ########################################################################### */
  public void LoadData_SetFilters()
  {
    string strCurrent;
    int index;
    ExtDesk_ToolStripMenuItem itemdropdown;
    ExtCore_ArrayList arlistSection =
      new ExtCore_ArrayList(context);
    ExtCore_ArrayList arlistRow =
      new ExtCore_ArrayList(context);
    for(index = 0; 
      index < sqlvenueseat.dtable.Rows.Count;
      index++
      )
    {
      sqlvenueseat.GetData(index);
      arlistSection.AddIfNeeded(
        sqlvenueseat.SeatSection.Text.Trim()
        );
      arlistRow.AddIfNeeded(
        sqlvenueseat.SeatRow.Text.Trim()
        );
    }
    //
    ctlSectionFilter.DropDownItems.Clear();
    arlistSection.Sort();
    for(index = 0;
      index < arlistSection.Count;
      index++)
    {
      strCurrent = (string)arlistSection[index];
      itemdropdown = ctlSectionFilter.Add(strCurrent, new System.EventHandler(OnCheckedChanged_SectionFilter));
      itemdropdown.Tag = strCurrent;
      itemdropdown.CheckOnClick = true;
      itemdropdown.Checked = true;
    }
    //
    ctlRowFilter.DropDownItems.Clear();
    arlistRow.Sort();
    for(index = 0;
      index < arlistRow.Count;
      index++)
    {
      strCurrent = (string)arlistRow[index];
      itemdropdown = ctlRowFilter.Add(strCurrent, new System.EventHandler(OnCheckedChanged_RowFilter));
      itemdropdown.Tag = strCurrent;
      itemdropdown.CheckOnClick = true;
      itemdropdown.Checked = true;
    }
  }
  
  /* ########################################################################### */
  public void OnCheckedChanged_RowFilter(
    Object sender,
    EventArgs eventargs
    )
  {
    bool flgFilterSection;
    bool flgFilterRow;
    //
    Filter(out flgFilterSection, out flgFilterRow);
    if(flgFilterRow)
      ctlRowFilter.Image = ExtDesk_Icon.lightning_bolt_16;
    else
      ctlRowFilter.Image = null;
    ctlRowFilter.ShowDropDown();
  }

  /* ########################################################################### */
  public void OnCheckedChanged_SectionFilter(
    Object sender,
    EventArgs eventargs
    )
  {
    bool flgFilterSection;
    bool flgFilterRow;
    //
    Filter(out flgFilterSection, out flgFilterRow);
    if(flgFilterSection)
      ctlSectionFilter.Image = ExtDesk_Icon.lightning_bolt_16;
    else
      ctlSectionFilter.Image = null;
    ctlSectionFilter.ShowDropDown();
  }
  
  /* ########################################################################### */
  public void OnClickAssignPriceLevels(
    Object sender,
    EventArgs eventargs
    )
  {
    if(sqlvenueseat.dataview.Count == 0)
    {
      ExtDesk_Util.DisplayError(
        this,
        "No Venue Seat(s) have been selected to assign."
        );
      return;
    }
    Cardvenuechart.sqlvenuepricelevel.Where(Cardvenuechart.sqlvenuepricelevel.VenueChartId, 
      "=", sqlvenuechartowner.VenueChartId.Data);
    Cardvenuechart.sqlvenuepricelevel.SqlLoad(null, true);
    if(Cardvenuechart.sqlvenuepricelevel.dtable.Rows.Count == 0) 
    {
      ExtDesk_Util.DisplayError(
        this,
        "No Venue Price Level(s) have been create, please create at least one price level before continuing."
        );
      return;
    }
    //
    TrlDesk_Card_VenueSeatAssignPriceLevel venueseatlevel = 
      new TrlDesk_Card_VenueSeatAssignPriceLevel(context, this);
    venueseatlevel.Cardvenuechart = Cardvenuechart;
    venueseatlevel.VenueChartId = sqlvenuechartowner.VenueChartId.Data;   
    venueseatlevel.LaunchAsModalDialog();
    //
    int intVenuePriceLevelId;
    string strDescription;
    try
    {
      if(venueseatlevel.DialogResult == System.Windows.Forms.DialogResult.Cancel)
        return;
      intVenuePriceLevelId = venueseatlevel.ctlPriceLevel.GetId();
      strDescription = venueseatlevel.ctlPriceLevel.GetText();
    }
    finally
    {
      venueseatlevel.FreeResources();
    }
    //
    ExtDesk_Compact_Progress progress = Cardvenuechart.ProgressOpen(
      sqlvenueseat.dataview.Count
      );
    //
    try
    {
      ExtCore_SqlConn sqlconn = null;
      sqlvenueseat.BeginAuditTran(
        ref sqlconn,
        sqlvenuechartowner.TableId,
        sqlvenuechartowner.VenueChartId.Data, 
        "Assign venue seat price levels"
        );
      for(int index = 0; index < sqlvenueseat.ViewRowCount; index++)
      {
        progress.Step();
        progress.SetText(
          index.ToString() + " of " + sqlvenueseat.dataview.Count.ToString() + " records processed"
          );
        sqlvenueseat.GetDataThruView(index);
        if(!sqlvenueseat.RowIncluded)
        {
          continue;
        }
        sqlvenueseat.VenuePriceLevelId.Data = intVenuePriceLevelId;
        sqlvenueseat.VenuePriceLevelId.Modified = true;
        sqlvenueseat.sqlvenuepricelevel.Description.Text = strDescription;
        sqlvenueseat.SqlUpdate(sqlconn, sqlvenueseat.VenueSeatId.Data);
        sqlvenueseat.SetData();
        sqlvenueseat.sqlvenuepricelevel.Description.Modified = false;
      }
      sqlvenueseat.CommitAuditTran(ref sqlconn);
    } 
    finally
    {
      Cardvenuechart.ProgressClose();
    }
    Cardvenuechart.BoundControlsUpdated = true;
    Cardvenuechart.SetControlButtonsEnableState();
    ExtDesk_MessageBox.DisplayResult(this, "Price levels have been assigned.");
  }
  
  /* ########################################################################### */
  public void OpenExisting(
    int intRow,
    int intId
    )
  {
    ExtCore_Console.WriteLine(
      context,
      ExtCore_Debug.GetSourceLoc(
        "OpenExisting"
        )
      + " - Edit Venue SEAT"
      );
    
    TrlDesk_Card_VenueSeatEdit cardedit = 
      new TrlDesk_Card_VenueSeatEdit(context, null);
    cardedit.formCreator = formContainer;
    cardedit.RecordID = intId;
    cardedit.PublishDelete = false;
    cardedit.sqlvenueseatowner = sqlvenueseat;
    cardedit.Prepare();
    cardedit.LaunchAsModalDialog();
    //
    return;
  }
  
  /* ########################################################################### */
  public void Prepare()
  {
    Prepare_CreateTable();
    Prepare_Format(sqlvenueseat);
    if(sqlvenuechartowner.VenueChartId.Data != 0)
      LoadData();
    SetTitle();
    PrepareSummaryGrid();
    PrepareHandlers();
  }
  
  /* ########################################################################### */
  public override ExtCore_SqlTable/*implements*/ Prepare_CreateTable()
  {
    if(sqlvenueseat != null)
    {
      throw new ExtCore_Exception("redundant Prepare Table request");
    }
    // 
    sqlvenueseat = new TrlCore_SqlTable_VenueSeat(context);
    sqlvenueseat.JoinOuter_VenuePriceLevel();
    sqlvenueseat.SetOwner(panelformOwner);
    return sqlvenueseat;
  }
  
  /* ########################################################################### */
  public override void /*implements */ Prepare_SystemFormat()
  {
    DeleteAllColumns();
    CreateIncludeColumn();
    // 
    CreateLinkColumn(sqlvenueseat.VenueSeatId, "Id", 50, 
      OpenExisting);
    CreateTextBoxColumn(sqlvenueseat.SeatSection, "Section", 85);
    CreateTextBoxColumn(sqlvenueseat.SeatRow, "Row", 50);
    CreateTextBoxColumn(sqlvenueseat.SeatNumber, "Seat Number", 65);
    CreateTextBoxColumn(sqlvenueseat.sqlvenuepricelevel.Description, "Price Level", 200);
    CreateCheckBoxColumn(sqlvenueseat.SeatWheelchairAccessible, "Wheelchair Accessible", 70);
    CreateTextBoxColumn(sqlvenueseat.SeatNote, "Seat Note", 300);
    //
    if(context.@global.Developer)
    {
      CreateTextBoxColumn(sqlvenueseat.VenuePriceLevelId, "[int] Price Level Id", 75);
      CreateTextBoxColumn(sqlvenueseat.SeatGuidId, "[int] Guid Id", 250);
    }
  }
  
  /* ########################################################################### */
  public override void /*implements */ Prepare_SystemSelect()
  {
    sqlvenueseat.SelectColumn(sqlvenueseat.sqlvenuepricelevel.Description);
    sqlvenueseat.SelectColumn(sqlvenueseat.Include);
    sqlvenueseat.SelectColumn(sqlvenueseat.VenueSeatId);
    sqlvenueseat.SelectColumn(sqlvenueseat.SeatGuidId);
    sqlvenueseat.SelectColumn(sqlvenueseat.SeatRow);
    sqlvenueseat.SelectColumn(sqlvenueseat.SeatNumber);
    sqlvenueseat.SelectColumn(sqlvenueseat.SeatSection);
    sqlvenueseat.SelectColumn(sqlvenueseat.SeatNote);
    sqlvenueseat.SelectColumn(sqlvenueseat.SeatWheelchairAccessible);
    sqlvenueseat.SelectColumn(sqlvenueseat.VenuePriceLevelId);
  }
  
  /* ########################################################################### */
  public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
  {
    ExtCore_ArrayList arlistSection = new ExtCore_ArrayList(context);
    base.PrepareToolStrip(toolstrip);
    toolstrip.AddSeparator();
    ctlSectionFilter = toolstrip.AddDropDownButton("Filter By Section", "Filter by Section(s)");
    ctlRowFilter = toolstrip.AddDropDownButton("Filter By Row", "Filter by Row(s)");
    toolstrip.AddButton("Assign Selected", "Assign Price Levels from Selected", 
      ExtDesk_Icon.field_insertb16, 
      new System.EventHandler(OnClickAssignPriceLevels));
  }
  
  /* ########################################################################### */
  public void SetTitle()
  {
    SetCaptionText(
      "Venue Seats [" +
      sqlvenueseat.dataview.Count.ToString()
      + " records found]"
      );
  }
}
