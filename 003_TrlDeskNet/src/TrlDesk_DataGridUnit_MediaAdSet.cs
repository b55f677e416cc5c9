/*
 * Lists the ad sets of one media campaign in a grid with an include column and id and name link
 * columns. Prepare creates the table, applies the formats, binds the grid's datatable and sets the
 * caption. ActionRefresh reloads rows through a loader form for the current MediaCampaignId, and
 * ActionNew opens an ad set card preset to that campaign.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet {
	public class TrlDesk_DataGridUnit_MediaAdSet : TrlDesk_DataGridUnit {
		/// <summary>
		/// Set by the caller; when it is 0, ActionRefresh does nothing, and it is passed unchanged
		/// to a new ad set card.
		/// </summary>
		public int MediaCampaignId;

		public TrlCore_SqlTable_MediaAdSet sqlmediaadset;

  //————————————————————
  public TrlDesk_DataGridUnit_MediaAdSet(
   TrlCore_Context p_context) :
   base(p_context)
  {
   this.AllowExport = context.global.AllowExport;
   this.ShowNewButton         = true;
   this.ShowToolStrip         = true;
   this.ShowRefreshButton     = true;
   this.ShowSortFilterFormatButtons = true;
   this.ShowIncludeColumn     = true;
   this.AllowFormatSave       = true;
   this.AllowFormatDefault    = true;
   this.ShowSummary           = true;
   this.MultiSelect           = true;

   PrepareBase();

  }
  //»

  //————————————————————
  public override void ActionRefresh()
  {
   if (MediaCampaignId == 0) return;

   sqlmediaadset.SqlClear();
   // Column sync is checked both before and after SelectRebuild.
   sqlmediaadset.VerifyColumnsInSyncWithDescriptors();
   sqlmediaadset.SelectRebuild();
   sqlmediaadset.VerifyColumnsInSyncWithDescriptors();

   var dialog = new TrlDesk_Compact_LoadMediaAdSets(context, this);
   dialog.MediaCampaignId     = MediaCampaignId;
   // The loader receives this grid's own table and fills it for the campaign.
   dialog.sqlmediaadset       = sqlmediaadset;
   dialog.LaunchAsMDIForm();
  }

  //————————————————————
  public override void ActionNew()
  {
   var dialog = new TrlDesk_Card_MediaAdSet(context,panelformOwner);
   dialog.RecordID = 0;
   dialog.MediaCampaignId = MediaCampaignId;
   dialog.LaunchAsMDIForm();
  }
  //»

//————————————————————
public void Prepare()
{
	Prepare_CreateTable();
	Prepare_Format(sqlmediaadset);

	// Binds the grid's datatable to the table's data once formatting is done.
	datatable=sqlmediaadset.dtable;
	SetCaptionText("Media Ad Sets");
	PrepareHandlers();
}//»


//——————————————————————————————
	public override ExtCore_SqlTable Prepare_CreateTable()
	{	if (sqlmediaadset != null)
			throw new ExtCore_Exception("redundant Prepare Table request");

		// A second call throws, so the table is created only once; its owner is set to
		// panelformOwner.
		sqlmediaadset = new TrlCore_SqlTable_MediaAdSet(context);
		sqlmediaadset.SetOwner(panelformOwner);

		return sqlmediaadset;
	}//»

//————————————————————
public override void Prepare_SystemFormat()
{	DeleteAllColumns();

	CreateIncludeColumn();
	CreateLinkColumn(sqlmediaadset.MediaAdSetId,    "ID",     50);
	CreateLinkColumn(sqlmediaadset.AdSetName,    "Ad Set Name",   250);
}//»

//——————————————————————————————
public override void Prepare_SystemSelect()
{	sqlmediaadset.SelectColumn(sqlmediaadset.Include);
	sqlmediaadset.SelectColumn(sqlmediaadset.MediaAdSetId);
	sqlmediaadset.SelectColumn(sqlmediaadset.AdSetName);
}//»



  //——————————————————————————————
  public void SetTitle()
  {
    // The count comes from the table's data view, so 5 rows in the view give the caption "Ad Sets
    // [5 records found]".
    SetCaptionText("Ad Sets ["+ sqlmediaadset.dataview.Count.ToString() +" records found]");
  }
}}//»
