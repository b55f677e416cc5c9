/*
 * Shows email clicked-link records in a read-only grid. Outer joins to the campaign and
 * tracked-link tables supply the campaign name and link description for each click. Prepare builds
 * the table once, formats the grid, then sets the caption and read-only mode. ActionRefresh
 * reloads the rows and moves to the last one.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <remarks>
	/// tablename: emailClickedLink
	/// primarykey: ClickedLinkId
	/// </remarks>
	public class TrlDesk_DataGridUnit_ClickedLink:TrlDesk_DataGridUnit
	{

		/// <summary>
		/// Created only by Prepare_CreateTable; a second call throws.
		/// </summary>
		public TrlCore_SqlTable_EmailClickedLink sqlemailclickedlink;
		#region Constructions
		public TrlDesk_DataGridUnit_ClickedLink(TrlCore_Context context)
			: base(context)
		{
			ShowToolStrip = true;
			AllowFormatSave = true;
			AllowFormatDefault=true;
			ShowRefreshButton = true;
			ShowSortFilterFormatButtons = true;
			ShowIncludeColumn = true;
			// Export follows the global setting instead of being always on.
			AllowExport = context.global.AllowExport;
			MultiSelect=true;
			PrepareBase();
		}
		#endregion
		#region Actions
		public override void ActionRefresh()
		{
			sqlemailclickedlink.SqlLoad(null, true);
			SetAutoSizeRowsAsAppropriate();
			// Rows are ordered by ClickedLinkId, so this lands on the row with the highest id.
			PositionLastRow();
		}
		#endregion
		#region Preparation
		public void Prepare()
		{
			Prepare_CreateTable();
			Prepare_Format(sqlemailclickedlink);
			CaptionText = "Clicked Links";
			ReadOnly = true;
			PrepareHandlers();
		}
		public override ExtCore_SqlTable Prepare_CreateTable()
		{
			if (sqlemailclickedlink != null)
				throw new ExtCore_Exception("redundant Prepare Table request");
			sqlemailclickedlink = new TrlCore_SqlTable_EmailClickedLink(context);
			// Outer joins keep clicks that have no matching campaign or tracked link; those name
			// and description cells stay empty.
			sqlemailclickedlink.JoinOuter_EmailCampaign();
			sqlemailclickedlink.JoinOuter_EmailTrackedLink();
			// This ordering is what makes PositionLastRow reach the highest id.
			sqlemailclickedlink.SetOrder(sqlemailclickedlink.ClickedLinkId);
			sqlemailclickedlink.SetOwner(panelformOwner);
			return sqlemailclickedlink;
		}
		public override void Prepare_SystemFormat()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateTextBoxColumn(sqlemailclickedlink.ClickedLinkId, "Clicked Link Id", 50);
			CreateTextBoxColumn_DateTime(sqlemailclickedlink.ClickedDate,"Date/Time");
			// A width of 1 keeps the campaign id column nearly hidden while still present.
			CreateTextBoxColumn(sqlemailclickedlink.CampaignId, "Campaign Id", 1);
			CreateTextBoxColumn(sqlemailclickedlink.sqlemailcampaign.CampaignName, "Campaign", 200);
			CreateTextBoxColumn(sqlemailclickedlink.sqlemailtrackedlink.Description, "Link Description", 300);

		}
		public override void Prepare_SystemSelect()
		{
			sqlemailclickedlink.SelectColumn(sqlemailclickedlink.Include);
			sqlemailclickedlink.SelectColumn(sqlemailclickedlink.ClickedLinkId);
			sqlemailclickedlink.SelectColumn(sqlemailclickedlink.CampaignId);
			sqlemailclickedlink.SelectColumn(sqlemailclickedlink.ClickedDate);
			// MessageId is selected but gets no grid column.
			sqlemailclickedlink.SelectColumn(sqlemailclickedlink.MessageId);
			sqlemailclickedlink.SelectColumn(sqlemailclickedlink.sqlemailtrackedlink.Description);
			sqlemailclickedlink.SelectColumn(sqlemailclickedlink.sqlemailcampaign.CampaignName);
		}
		#endregion

		#region Post processing
		#endregion	
	}
}
