using FecDisclosure;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System.Data;
using System.Text.Json;
using System.Web;
using System.Security.Policy;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Compression;

namespace TrlDeskNet
{
  public class TrlDesk_DataGridUnit_EventTicketType : TrlDesk_DataGridUnit
    {
    public TrlCore_SqlTable_EventProduct sqleventproduct;
    public TrlCore_SqlTable_Product sqlproduct;
    public TrlCore_SqlTable_Event sqleventowner;

  public TrlDesk_DataGridUnit_EventTicketType (TrlCore_Context context ) : base(context)
    {
  AllowExport=true; // these control the availability of printing and exporting
  AllowFormatSave=true;
  AllowFormatDefault=true;
  ShowNewButton=true; // these control visability of the two buttons on this window
  ShowRefreshButton=true;
  ShowToolStrip=true;
  ShowIncludeColumn=true;
  ShowSummary=true;
  ShowSortFilterFormatButtons=true;
  ShowPivotButton=false;
  MultiSelect=true;
  PrepareBase();
    }

public override void ActionNew()
        {
  if ( sqleventowner.EventId.Data == 0 )
      {
      ExtDesk_Util.DisplayError("Please save event before adding ticket types.");
      return;
      }

  TrlDesk_Card_EventProduct_Ticket formnew=new TrlDesk_Card_EventProduct_Ticket(context,null);
  formnew.formCreator=formContainer;
        formnew.RecordID=0;
  formnew.sqleventowner=sqleventowner;
  formnew.sqleventproductcaller=sqleventproduct;
  formnew.Prepare();

  sqleventproduct.sqlproduct.MaxOrderQuantity.Data=1;
  if ( formnew.ctlMaxOrderQuantity != null  )
        {
        formnew.ctlMaxOrderQuantity.Data=sqleventproduct.sqlproduct.MaxOrderQuantity.Data;
        formnew.ctlMaxOrderQuantity.Modified=true;
        }

  formnew.LaunchAsModalDialog();

  try
      {
      if ( formnew.DialogResult==DialogResult.Cancel ) return;

      int intPriceLevelId=formnew.ctlPriceLevel.GetId();
      string strPriceLevelText=formnew.ctlPriceLevel.GetText();

      sqleventproduct.SqlInitialize();
      sqleventproduct.Include.Data=true;

      sqleventproduct.EventProductId.Data=formnew.sqleventproduct.EventProductId.Data;

      sqleventproduct.EventId.Data=sqleventowner.EventId.Data;
      sqleventproduct.Sequence.Data=formnew.sqleventproduct.Sequence.Data;

      sqleventproduct.sqlproduct.ProductId.Data=formnew.sqleventproduct.sqlproduct.ProductId.Data;
      sqleventproduct.sqlproduct.Capacity.Data=formnew.sqleventproduct.sqlproduct.Capacity.Data;
      sqleventproduct.sqlproduct.MaxOrderQuantity.Data=formnew.sqleventproduct.sqlproduct.MaxOrderQuantity.Data;
      sqleventproduct.sqlproduct.UnitPrice.Data=formnew.sqleventproduct.sqlproduct.UnitPrice.Data;
      sqleventproduct.sqlproduct.Description.Text=formnew.sqleventproduct.sqlproduct.Description.Text;

      sqleventproduct.sqlproduct.VenuePriceLevelId.Data=intPriceLevelId;
      if ( intPriceLevelId == 0 ) sqleventproduct.sqlproduct.sqlvenuepricelevel.Description.Text="";
           else                sqleventproduct.sqlproduct.sqlvenuepricelevel.Description.Text=strPriceLevelText;

      sqleventproduct.CreateDataRow();
      PrepareSummaryGrid_Refresh();
      SetTitle();
      }
  finally
      {
      formnew.FreeResources();
      }
        }

public override void ActionRefresh()
    {
  if ( sqleventowner.EventId.Data == 0 ) return;
  sqleventproduct.SqlClear();
  sqleventproduct.VerifyColumnsInSyncWithDescriptors();
  sqleventproduct.SelectRebuild();
  sqleventproduct.VerifyColumnsInSyncWithDescriptors();

  TrlDesk_Compact_LoadEventTicketTypes sql_load=new TrlDesk_Compact_LoadEventTicketTypes(context,this);
  sql_load.EventID=sqleventowner.EventId.Data;
  sql_load.sqleventproduct=sqleventproduct;
  sql_load.LaunchAsModalDialog();
  sql_load.FreeResources();
  SetAutoSizeRowsAsAppropriate();
  PrepareSummaryGrid_Refresh();
  SetTitle();
    }

public void ClearVenuePriceLevels(ExtCore_SqlConn sqlconn,int intChartId)
         {
  int intFlag;

  for ( int x = 0 ; x < sqleventproduct.dtable.Rows.Count ; x++ )
      {
      intFlag=sqleventproduct.GetData(x);
      if ( intFlag != 0) continue;
      if ( sqleventproduct.sqlproduct.VenueChartId.Data == 0) continue;

      sqleventproduct.sqlproduct.VenueChartId.AssignNullIfZero(intChartId);
      sqleventproduct.sqlproduct.VenuePriceLevelId.AssignNullIfZero(0);
      sqleventproduct.sqlproduct.SqlUpdate(sqlconn,sqleventproduct.sqlproduct.ProductId.Data);
      sqleventproduct.SetData();
      }
       }

public override void LoadData()
    {
  TrlDesk_Compact_LoadEventTicketTypes sql_load=new TrlDesk_Compact_LoadEventTicketTypes(context,this);
  sql_load.EventID=sqleventowner.EventId.Data;
  sql_load.sqleventproduct=sqleventproduct;
  sql_load.LaunchAsModalDialog();
  sql_load.FreeResources();
  SetAutoSizeRowsAsAppropriate();
    }


public void OpenExisting(int intRow,int intId)
        {
  TrlDesk_Card_EventProduct_Ticket formnew=new TrlDesk_Card_EventProduct_Ticket(context,null);
  formnew.formCreator=formContainer;
        formnew.RecordID=intId;
  formnew.PublishDelete=false;
  formnew.sqleventowner=sqleventowner;
  formnew.sqleventproductcaller=sqleventproduct;
  formnew.Prepare();
  formnew.LaunchAsModalDialog();

  try
      {
      if ( formnew.DialogResult==DialogResult.Cancel ) return;

      if ( formnew.DeleteOccurred )
         {
         sqleventproduct.DeleteCurrentDataRow();
         PrepareSummaryGrid_Size();
         return;
         }

      sqleventproduct.Sequence.AssignIfDifferent(formnew.sqleventproduct.Sequence.Data);

      if ( sqleventproduct.sqlproduct.Capacity.Data != formnew.sqleventproduct.sqlproduct.Capacity.Data )
         { // decide whether to update available capacity too 
         sqlproduct.Capacity.Data=formnew.sqleventproduct.sqlproduct.Capacity.Data;
         sqlproduct.QuantityAvailable.Data=sqlproduct.Capacity.Data - sqlproduct.QuantityPurchased.Data;
         }

      sqlproduct.MaxOrderQuantity.AssignIfDifferent(formnew.sqleventproduct.sqlproduct.MaxOrderQuantity.Data);
      sqlproduct.UnitPrice.AssignIfDifferent(formnew.sqleventproduct.sqlproduct.UnitPrice.Data);
      sqlproduct.Description.Assign(formnew.sqleventproduct.sqlproduct.Description.Text);

      if ( formnew.ctlPriceLevel.SelectedIndex != -1 )
      {
      int intPriceLevelId=formnew.ctlPriceLevel.GetId();
      string strPriceLevelText=formnew.ctlPriceLevel.GetText();

      sqleventproduct.sqlproduct.VenuePriceLevelId.Data=intPriceLevelId;
      if ( intPriceLevelId == 0 ) sqleventproduct.sqlproduct.sqlvenuepricelevel.Description.Text="";
      else        sqleventproduct.sqlproduct.sqlvenuepricelevel.Description.Text=strPriceLevelText;
      }



      sqleventproduct.SetData();
      sqleventproduct.GetData();
      }
  finally
      {
      formnew.FreeResources();
      }

        }

public void Prepare()
    {
  Prepare_CreateTable();
  Prepare_Format(sqleventproduct);
  if ( sqleventowner.EventId.Data != 0 ) LoadData();
  SetTitle();
  PrepareSummaryGrid();
  PrepareHandlers();
  }

public override ExtCore_SqlTable Prepare_CreateTable()
   {
  if (sqleventproduct != null) throw new ExtCore_Exception("redundant Prepare Table request");
  sqleventproduct=new TrlCore_SqlTable_EventProduct(context);
  sqlproduct=sqleventproduct.Join_Product();
  sqleventproduct.sqlproduct.JoinOuter_VenuePriceLevel();
  sqleventproduct.panelformOwner_Actual=panelformOwner;
  sqleventproduct.SetOwner(panelformOwner);
  return sqleventproduct;
   }

public override void Prepare_SystemFormat()
      {
  DeleteAllColumns();
  CreateIncludeColumn();
  CreateLinkColumn(sqleventproduct.EventProductId,"Event Product ID",5,OpenExisting,null);
  CreateTextBoxColumn(sqleventproduct.sqlproduct.ProductId,"Product ID",5);
  CreateLinkColumn(sqleventproduct.sqlproduct.Description,"Description",200,OpenExisting,sqleventproduct.EventProductId);
  Freeze();
        CreateTextBoxColumn_Format0(sqleventproduct.Sequence,"Sequence",60);
  CreateTextBoxColumn_Format0(sqleventproduct.sqlproduct.Capacity,"Capacity",60);
  ActivateSummary_Total();
  CreateTextBoxColumn_Format0(sqleventproduct.sqlproduct.QuantityPurchased,"Quantity Purchased",60);
  ActivateSummary_Total();
  CreateTextBoxColumn_Format0(sqleventproduct.sqlproduct.QuantityAvailable,"Quantity Available",60);
  ActivateSummary_Total();
  CreateTextBoxColumn_Format0(sqleventproduct.sqlproduct.MaxOrderQuantity,"Max Order Quantity",60);
  CreateTextBoxColumn_Format2(sqleventproduct.sqlproduct.UnitPrice,"Unit Price",60);
  CreateTextBoxColumn(sqleventproduct.sqlproduct.sqlvenuepricelevel.Description,"Price Level Description",220);
  if ( context.global.Developer )
        {
  CreateTextBoxColumn_Format0(sqleventproduct.sqlproduct.VenueChartId,"[int] Venue Chart Id     ",65);
  CreateTextBoxColumn_Format0(sqleventproduct.sqlproduct.VenuePriceLevelId,"[int] Venue Price Level Id",65);
        }
      }

public override void Prepare_SystemSelect()
       {
  sqleventproduct.SelectColumn(sqleventproduct.Include);
  sqleventproduct.SelectColumn(sqleventproduct.EventProductId);
  sqleventproduct.SelectColumn(sqleventproduct.EventId);
  sqleventproduct.SelectColumn(sqleventproduct.Sequence);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.EventId);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ProductId);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Description);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.UnitPrice);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.UnitCost);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Capacity);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.QuantityPurchased);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.QuantityAvailable);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.MaxOrderQuantity);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.VenueChartId);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.VenuePriceLevelId);
  sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.sqlvenuepricelevel.Description);
        }

public void SetTitle()
    {
  SetCaptionText("Ticket Types [" + sqleventproduct.dataview.Count.ToString() + " records found]");
    }

}
}
