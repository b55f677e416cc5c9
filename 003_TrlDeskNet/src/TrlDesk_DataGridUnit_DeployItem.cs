/*
 * Shows deploy items in a grid, with the size and dates of each item's linked content. The
 * constructor sets the grid's display flags and then calls PrepareBase. After that, Prepare must
 * be called exactly once: it builds the deploy item table with its content join, lays out the
 * columns, binds the grid to the table's data and sets the caption. ActionNew and ActionRefresh do
 * nothing here.
 */
using System.Drawing;

using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_DeployItem : TrlDesk_DataGridUnit
	{
		public									int
			ReleaseId
			{ get; set; }

		public TrlCore_SqlTable_DeployItem
			sqldeployitem
			{ get; set; }

			// TrlDesk_DataGridUnit_DeployItem
		public TrlDesk_DataGridUnit_DeployItem ( TrlCore_Context context ) : base ( context )
		{
			// Debug is switched on only for developer contexts; otherwise it keeps whatever value
			// the base class gave it.
			if ( context . global . Developer )
				Debug = true;

			AllowExport = context . global . AllowExport;

			ShowNewButton = true;
			ShowToolStrip = true;
			ShowRefreshButton = true;
			ShowSortFilterFormatButtons = true;
			ShowIncludeColumn = true;
			AllowFormatSave = true;
			AllowFormatDefault = true;

			ShowSummary = true;

			MultiSelect = true;

			// PrepareBase is called last, so every flag above is already set when it runs.
			PrepareBase ();
		}

		public override void ActionNew ()
		{
			;
		}

		public override void ActionRefresh ()
		{
			;
		}

			// Prepare
		public void Prepare ()
		{
			// This has to come first, because Prepare_Format and the datatable assignment both
			// read sqldeployitem, which is null until this call creates it.
			Prepare_CreateTable ();

			Prepare_Format ( sqldeployitem );

			datatable = sqldeployitem . dtable;

			SetCaptionWithCount ( "Deploy Items" );

			PrepareHandlers ();
		}

			// Prepare_CreateTable
		public override ExtCore_SqlTable Prepare_CreateTable ()
		{
			// A second call, for example running Prepare twice, throws here instead of replacing
			// the table and its join.
			if ( sqldeployitem != null )
				throw new ExtCore_Exception ( "redundant Prepare Table request" );

			sqldeployitem = new TrlCore_SqlTable_DeployItem ( context );

			// The sqldeploycontent columns that are formatted and selected below belong to this
			// join.
			sqldeployitem . JoinOuter_DeployContent ();

			sqldeployitem . SetOwner ( panelformOwner );

			return sqldeployitem;
		}

			// Prepare_SystemFormat
		public override void Prepare_SystemFormat ()
		{
			DeleteAllColumns ();

			CreateIncludeColumn ();

			CreateTextBoxColumn ( sqldeployitem . ParentId , "Parent ID" , 60 );
			CreateTextBoxColumn ( sqldeployitem . DeployItemId , "Deploy Item ID" , 60 );
			CreateCheckBoxColumn ( sqldeployitem . IsFolder , "Is Folder" , 60 );
			CreateTextBoxColumn ( sqldeployitem . Name , "Name" , 300 );
			CreateTextBoxColumn ( sqldeployitem . DeployContentId , "Content ID" , 60 );
			// The standard "N0" format adds group separators and drops decimals, so 1234567 shows
			// as 1,234,567 in an en-US culture.
			CreateTextBoxColumn_Format ( sqldeployitem . sqldeploycontent . ContentSize , "Size" , 70 , "N0" );
			CreateTextBoxColumn_DateTime ( "g" , sqldeployitem . sqldeploycontent . DateCreatedUTC , "Date Created" );
			CreateTextBoxColumn_DateTime ( "g" , sqldeployitem . sqldeploycontent . DateUpdatedUTC , "Date Updated" );

			ActivateSummary_Total ();
		}

			// Prepare_SystemSelect
		public override void Prepare_SystemSelect ()
		{
			// The selected columns are the ones formatted above plus Include, but they are listed
			// in a different order from the displayed columns.
			sqldeployitem . SelectColumn ( sqldeployitem . Include );
			sqldeployitem . SelectColumn ( sqldeployitem . DeployItemId );
			sqldeployitem . SelectColumn ( sqldeployitem . ParentId );
			sqldeployitem . SelectColumn ( sqldeployitem . IsFolder );
			sqldeployitem . SelectColumn ( sqldeployitem . DeployContentId );
			sqldeployitem . SelectColumn ( sqldeployitem . Name );
			sqldeployitem . SelectColumn ( sqldeployitem . sqldeploycontent . ContentSize );
			sqldeployitem . SelectColumn ( sqldeployitem . sqldeploycontent . DateCreatedUTC );
			sqldeployitem . SelectColumn ( sqldeployitem . sqldeploycontent . DateUpdatedUTC );
		}

		public override void PrepareToolStrip ( ExtDesk_ToolStrip toolstrip )
		{
			base . PrepareToolStrip ( toolstrip );
		}

		public void SetTitle ()
		{
			// For a data view holding 12 rows, the caption reads "Deploy Items [12 records
			// found]".
			SetCaptionText ( "Deploy Items [" + sqldeployitem . dataview . Count . ToString () + " records found]" );
		}
	}
}
