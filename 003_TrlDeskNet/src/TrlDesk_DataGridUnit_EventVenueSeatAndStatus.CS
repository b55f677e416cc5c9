using FecDisclosure;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System.Text.Json;
using System.Web;
using System.Security.Policy;
using System.Windows.Forms;
using System.IO.Compression;

namespace TrlDeskNet
{
  public class TrlDesk_DataGridUnit_EventVenueSeatAndStatus : TrlDesk_DataGridUnit
    {
    public TrlCore_SqlTable_Event sqleventowner;
    public TrlCore_SqlTable_VenueSeat sqlvenueseatx;

  public TrlDesk_DataGridUnit_EventVenueSeatAndStatus (TrlCore_Context context ) : base(context)
    {
  AllowExport=true; // these control the availability of printing and exporting
  AllowFormatSave=true;
  AllowFormatDefault=true;
  ShowNewButton=false; // these control visability of the two buttons on this window
  ShowRefreshButton=false;
  ShowToolStrip=true;
  ShowIncludeColumn=true;
  ShowSummary=true;
  ShowSortFilterFormatButtons=true;
  ShowPivotButton=true;
  MultiSelect=true;
  PrepareBase();
    }

public override void ActionNew()
        {
        }

public override void ActionRefresh()
    {
        }

public override void LoadData()
    {
  sqlvenueseatx.EventId=sqleventowner.EventId.Data;
  sqlvenueseatx.AltWhere(sqlvenueseatx.VenueChartId,"=",sqleventowner.VenueChartId.Data);

  TrlDesk_Compact_DataGridUnit_Loader sql_load=new TrlDesk_Compact_DataGridUnit_Loader(context,this);
  sql_load.sqltable=sqlvenueseatx;
  sql_load.LaunchAsModalDialog();
  sql_load.FreeResources();
  SetAutoSizeRowsAsAppropriate();
    }

public void OnClick_NewOrEdit(ExtDesk_DataGridViewButtonCell datagridviewbuttoncell)
        {
  sqlvenueseatx.GetDataThruView(datagridviewbuttoncell.RowIndex);

  if ( sqleventowner.EventId.Data == 0 )
      {
      ExtDesk_Util.DisplayError("Please save event before adding a venue seat status.");
      return;
      }

  TrlDesk_Card_EventVenueSeatStatus sql_card=new TrlDesk_Card_EventVenueSeatStatus(context,null);
  sql_card.formCreator=formContainer;
        sql_card.RecordID=sqlvenueseatx.sqleventseatStatus.EventSeatStatusId.Data;
  sql_card.sqlvenueseatowner=sqlvenueseatx;
  sql_card.sqleventowner=sqleventowner;
  sql_card.Prepare();
  sql_card.LaunchAsModalDialog();

  try
      {
      if ( sql_card.DialogResult != DialogResult.OK ) return;

      if ( sql_card.DeleteOccurred )
         {
         sqlvenueseatx.sqleventseatStatus.EventSeatStatusId.NullValue=true;
         sqlvenueseatx.sqleventseatStatus.CurrentSeatStatusId.NullValue=true;
         sqlvenueseatx.sqleventseatStatus.VenueSeatId.NullValue=true;
         sqlvenueseatx.SetData();
         return;
         }

      sqlvenueseatx.sqleventseatStatus.EventSeatStatusId.Data=sql_card.sqleventseatstatus.EventSeatStatusId.Data;
      sqlvenueseatx.sqleventseatStatus.CurrentSeatStatusId.Data=sql_card.sqleventseatstatus.CurrentSeatStatusId.Data;
      sqlvenueseatx.sqleventseatStatus.VenueSeatId.Data=sql_card.sqleventseatstatus.VenueSeatId.Data;
      sqlvenueseatx.SetData();
      }
 finally
      {
      sql_card.FreeResources();
      }
        }

public void Prepare()
    {
  Prepare_CreateTable();
  Prepare_Format(sqlvenueseatx);
  LoadData();
  SetTitle();
  PrepareSummaryGrid();
  PrepareHandlers();
  }

public override ExtCore_SqlTable Prepare_CreateTable()
     {
  sqlvenueseatx=new TrlCore_SqlTable_VenueSeat(context);
  sqlvenueseatx.EventId=sqleventowner.EventId.Data;
  sqlvenueseatx.JoinOuter_EventSeatStatus();
  sqlvenueseatx.JoinOuter_EventTicket();
  sqlvenueseatx.sqleventticket.JoinOuter_Voter("TB049208"); // attendee
  sqlvenueseatx.sqleventticket.JoinOuter_Order();
  sqlvenueseatx.sqleventticket.sqlorder.JoinOuter_Voter("TB049207"); // orderer
  sqlvenueseatx.SetOwner(panelformOwner);
  return sqlvenueseatx;
      }

public override void Prepare_SystemFormat()
       {
  DeleteAllColumns();
  CreateIncludeColumn();
  CreateTextBoxColumn(sqlvenueseatx.VenueSeatId,"Id",40);
  CreateButtonColumn("Edit",60,OnClick_NewOrEdit);
  CreateCheckBoxColumn(sqlvenueseatx.StatusSold,"Sold",50);
  CreateCheckBoxColumn(sqlvenueseatx.sqleventticket.WillCall,"Will Call",50);
  CreateTextBoxColumn(sqlvenueseatx.LabelSectionRowSeat,"Seat Info",180);
  CreateTextBoxColumn(sqlvenueseatx.sqleventseatStatus.CurrentSeatStatusId,"Status",120);
  RegisterTranslateIntegerHandler(PrepareGrid_TranslateStatus);
  Freeze();
  CreateTextBoxColumn(sqlvenueseatx.sqleventticket.sqlorder.sqlvoter.LastName,"Purchaser Last Name",80);
  CreateTextBoxColumn(sqlvenueseatx.sqleventticket.sqlorder.sqlvoter.FirstName,"Purchaser First Name",80);
  CreateTextBoxColumn(sqlvenueseatx.sqleventticket.sqlvoter.LastName,"Attendee Last Name",80);
  CreateTextBoxColumn(sqlvenueseatx.sqleventticket.sqlvoter.FirstName,"Attendee First Name",80);
  if ( context.global.Developer )
        {
  CreateTextBoxColumn(sqlvenueseatx.sqleventseatStatus.CurrentSeatHoldDateTime,"[int] Hold Time",85);
  CreateTextBoxColumn(sqlvenueseatx.sqleventseatStatus.EventSeatStatusId,"[int] Status Id",50);
  CreateTextBoxColumn(sqlvenueseatx.sqleventseatStatus.VenueSeatId,"[int] Venue Seat Id",50);
        }
      }

public override void Prepare_SystemSelect()
       {
  sqlvenueseatx.SelectColumn(sqlvenueseatx.Include);
  sqlvenueseatx.SelectColumn(sqlvenueseatx.VenueSeatId);
  sqlvenueseatx.SelectColumn(sqlvenueseatx.StatusSold);
  sqlvenueseatx.SelectColumn(sqlvenueseatx.LabelSectionRowSeat);
  sqlvenueseatx.SelectColumn(sqlvenueseatx.sqleventseatStatus.EventSeatStatusId);
  sqlvenueseatx.SelectColumn(sqlvenueseatx.sqleventseatStatus.EventId);
  sqlvenueseatx.SelectColumn(sqlvenueseatx.sqleventseatStatus.CurrentSeatStatusId);
  sqlvenueseatx.SelectColumn(sqlvenueseatx.sqleventseatStatus.CurrentSeatHoldDateTime);
  sqlvenueseatx.SelectColumn(sqlvenueseatx.sqleventseatStatus.VenueSeatId);
  sqlvenueseatx.SelectColumn(sqlvenueseatx.sqleventticket.sqlvoter.FirstName); // attendee
  sqlvenueseatx.SelectColumn(sqlvenueseatx.sqleventticket.sqlvoter.LastName); // attendee
  sqlvenueseatx.SelectColumn(sqlvenueseatx.sqleventticket.WillCall);
  sqlvenueseatx.SelectColumn(sqlvenueseatx.sqleventticket.sqlorder.sqlvoter.FirstName);
  sqlvenueseatx.SelectColumn(sqlvenueseatx.sqleventticket.sqlorder.sqlvoter.LastName);
        }

public string PrepareGrid_TranslateStatus(int intStatus)
       {
  string strStatus="";
  if ( intStatus == 52433 ) strStatus="Reserved / Blocked";
  else                      strStatus="";
  return strStatus;
       }

public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
  base.PrepareToolStrip(toolstrip);
  toolstrip.AddSeparator();
        }

public void SetTitle()
    {
  SetCaptionText("Venue Event Seat Status [" + sqlvenueseatx.dataview.Count.ToString() + " seats found]");
    }
}
}
