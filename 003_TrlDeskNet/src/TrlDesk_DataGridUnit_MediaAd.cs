/*
 * Lists the ads of one media ad set in a grid with an include column and id and name link columns.
 * Prepare creates the table, applies the formats and binds the grid's datatable. ActionRefresh
 * reloads rows through a loader form for the current MediaAdSetId, and ActionNew opens an ad card
 * preset to that set.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet {
	public class TrlDesk_DataGridUnit_MediaAd : TrlDesk_DataGridUnit {
		/// <summary>
		/// Set by the caller; when it is 0, ActionRefresh does nothing, and it is passed unchanged
		/// to a new ad card.
		/// </summary>
		public int MediaAdSetId;

		public TrlCore_SqlTable_MediaAd sqlmediaad;

  //————————————————————
  public TrlDesk_DataGridUnit_MediaAd(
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
   if (MediaAdSetId == 0) return;

   sqlmediaad.SqlClear();
   // Column sync is checked both before and after SelectRebuild.
   sqlmediaad.VerifyColumnsInSyncWithDescriptors();
   sqlmediaad.SelectRebuild();
   sqlmediaad.VerifyColumnsInSyncWithDescriptors();

   var dialog = new TrlDesk_Compact_LoadMediaAds(context, this);
   dialog.MediaAdSetId     = MediaAdSetId;
   dialog.sqlmediaad       = sqlmediaad;
   // The loader receives this grid's table and fills it for the current set.
   dialog.LaunchAsMDIForm();
  }

  //————————————————————
  public override void ActionNew()
  {
   var dialog = new TrlDesk_Card_MediaAd(context, panelformOwner);
   dialog.RecordID = 0;
   dialog.MediaAdSetId = MediaAdSetId;
   dialog.LaunchAsMDIForm();
  }
  //»

//————————————————————
public void Prepare()
{
	Prepare_CreateTable();
	Prepare_Format(sqlmediaad);

	// Binds the grid's datatable to the table's data once formatting is done.
	datatable=sqlmediaad.dtable;
	SetCaptionText("Media Ads");
	PrepareHandlers();
}//»


//——————————————————————————————
	public override ExtCore_SqlTable Prepare_CreateTable()
	{	if (sqlmediaad != null)
			throw new ExtCore_Exception("redundant Prepare Table request");

		// A second call throws, so the table is created only once; its owner is set to
		// panelformOwner.
		sqlmediaad = new TrlCore_SqlTable_MediaAd(context);
		sqlmediaad.SetOwner(panelformOwner);

		return sqlmediaad;
	}//»

//————————————————————
public override void Prepare_SystemFormat()
{	DeleteAllColumns();

	CreateIncludeColumn();
	CreateLinkColumn(sqlmediaad.MediaAdId,    "ID",     50);
	CreateLinkColumn(sqlmediaad.AdName,    "Ad Name",   250);
}//»

//——————————————————————————————
public override void Prepare_SystemSelect()
{	sqlmediaad.SelectColumn(sqlmediaad.Include);
	sqlmediaad.SelectColumn(sqlmediaad.MediaAdId);
	sqlmediaad.SelectColumn(sqlmediaad.AdName);
}//»

  //——————————————————————————————
  public void SetTitle()
  {
    // The count comes from the table's data view, so 3 rows in the view give the caption "Ads [3
    // records found]".
    SetCaptionText("Ads ["+ sqlmediaad.dataview.Count.ToString() +" records found]");
  }
 }
}//»
