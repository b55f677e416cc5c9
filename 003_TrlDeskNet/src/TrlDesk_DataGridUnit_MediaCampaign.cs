/*
 * Lists the campaigns of one media platform in a grid with an include column, id and name link
 * columns, and a tracking campaign text column. Prepare creates the table, applies the formats,
 * binds the grid's datatable and sets the caption. ActionRefresh reloads rows through a loader
 * form for the current MediaPlatformId, and ActionNew opens a campaign card preset to that
 * platform.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet {
	public class TrlDesk_DataGridUnit_MediaCampaign : TrlDesk_DataGridUnit {
		/// <summary>
		/// Set by the caller; when it is 0, ActionRefresh does nothing, and it is passed unchanged
		/// to a new campaign card.
		/// </summary>
		public int MediaPlatformId;

		public TrlCore_SqlTable_MediaCampaign sqlmediacampaign;

  //————————————————————
  public TrlDesk_DataGridUnit_MediaCampaign(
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
  public override void ActionNew()
  {
   var dialog = new TrlDesk_Card_MediaCampaign(context,panelformOwner);
   dialog.RecordID = 0;
   dialog.MediaPlatformId = MediaPlatformId;

   dialog.LaunchAsMDIForm();
// Writes the platform id held by the card to the console after the card is launched, with the
// source location as a prefix.
ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("ActionNew") + " - core/cardmediacampaign.MediaPlatformId = " + dialog.MediaPlatformId.ToString());
  }//»

  //————————————————————
  public override void ActionRefresh()
  {
   if (MediaPlatformId == 0) return;

   sqlmediacampaign.SqlClear();
   // Column sync is checked both before and after SelectRebuild.
   sqlmediacampaign.VerifyColumnsInSyncWithDescriptors();
   sqlmediacampaign.SelectRebuild();
   sqlmediacampaign.VerifyColumnsInSyncWithDescriptors();

   var dialog = new TrlDesk_Compact_LoadMediaCampaigns(context, this);
   dialog.MediaPlatformId     = MediaPlatformId;
   // The loader receives this grid's own table and fills it for the platform.
   dialog.sqlmediacampaign       = sqlmediacampaign;
   dialog.LaunchAsMDIForm();
  }

//————————————————————
public void Prepare()
{
	Prepare_CreateTable();
	Prepare_Format(sqlmediacampaign);

	// Binds the grid's datatable to the table's data once formatting is done.
	datatable=sqlmediacampaign.dtable;
	SetCaptionText("Media Campaigns");
	PrepareHandlers();
}//»


//——————————————————————————————
	public override ExtCore_SqlTable Prepare_CreateTable()
	{	if (sqlmediacampaign != null)
			throw new ExtCore_Exception("redundant Prepare Table request");

		// A second call throws, so the table is created only once; its owner is set to
		// panelformOwner.
		sqlmediacampaign = new TrlCore_SqlTable_MediaCampaign(context);
		sqlmediacampaign.SetOwner(panelformOwner);

		return sqlmediacampaign;
	}//»

//————————————————————
public override void Prepare_SystemFormat()
{	DeleteAllColumns();

    CreateIncludeColumn();
    CreateLinkColumn(sqlmediacampaign.MediaCampaignId, "ID",     50);
    CreateLinkColumn(sqlmediacampaign.CampaignName, "Campaign Name",   250);
    // The tracking campaign column is a plain text column, unlike the id and name link columns.
    CreateTextBoxColumn (sqlmediacampaign.TrackingCampaign, "Tracking Campaign (utm_campaign)", 250);
}//»

//——————————————————————————————
public override void Prepare_SystemSelect()
{	sqlmediacampaign.SelectColumn(sqlmediacampaign.Include);
	sqlmediacampaign.SelectColumn(sqlmediacampaign.MediaCampaignId);
	sqlmediacampaign.SelectColumn(sqlmediacampaign.CampaignName);
	// Exactly the columns the format shows are selected, plus the include flag.
	sqlmediacampaign.SelectColumn(sqlmediacampaign.TrackingCampaign);
}//»



  /// <summary>
  /// The count comes from the table's data view, so 2 rows in the view put "[2 records found]"
  /// after the caption text.
  /// </summary>
  public void SetTitle()
  {
    SetCaptionText("Web Page Variants ["+ sqlmediacampaign.dataview.Count.ToString() +" records found]");
  }
 }
}//»
