/*
 * Shows the price levels of one venue chart in a grid and keeps the grid in step with the record
 * cards opened from it. The caller must set sqlvenuechartowner before calling Prepare. Prepare
 * builds the price level table with its chart, space and venue joins, formats the columns, loads
 * rows when the owner chart has an id, and sets up the summary and handlers. New and Open launch a
 * modal card whose create, update and delete callbacks edit the grid rows in place and pass each
 * event on to this unit's own listeners.
 */
using System.Windows.Forms;


using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_VenuePriceLevel:TrlDesk_DataGridUnit
	{
		#region properties

		#endregion

		#region attributes
		/// <summary>
		/// ActionNew reads this card and refuses to open a new price level while it holds unsaved
		/// changes.
		/// </summary>
		public TrlDesk_Card_VenueChart							Cardvenuechart;

		/// <summary>
		/// The grid's main table, created once by Prepare_CreateTable; the joined tables below hang
		/// off it.
		/// </summary>
		public TrlCore_SqlTable_VenuePriceLevel			sqlvenuepricelevel;

		public TrlCore_SqlTable_Venue							sqlvenue;
		public TrlCore_SqlTable_VenueSpace					sqlvenuespace;
		public TrlCore_SqlTable_VenueChart					sqlvenuechart;
		/// <summary>
		/// The chart that owns the listed price levels. Its VenueChartId filters each load, and it
		/// is handed to every card this unit opens.
		/// </summary>
		public TrlCore_SqlTable_VenueChart					sqlvenuechartowner;//ownership
		#endregion
		
		#region constructors
		/// <summary>
		/// The display and permission flags are set before PrepareBase is called. Export follows
		/// the context's global AllowExport setting.
		/// </summary>
		public TrlDesk_DataGridUnit_VenuePriceLevel(TrlCore_Context context):base(context)
		{
			AllowFormatSave=true;
			AllowFormatDefault=true;
			ShowToolStrip=true;
			ShowNewButton=true;
			ShowRefreshButton=true;
			ShowSortFilterFormatButtons=true;
			ShowIncludeColumn=true;
			AllowExport=context.global.AllowExport;
			ShowSummary=true;	
			MultiSelect=true;
			PrepareBase();


		} 
		#endregion

		#region action methods

		#region ActionNew
		public override void ActionNew()
		{
			// A new price level must belong to a saved chart, so any pending chart edits block
			// creation.
			if(Cardvenuechart.IsUpdated())
			{
				ExtDesk_Util.DisplayError(this,"Please save venue chart before creating a price level record.");return;
			
			}
			TrlDesk_Card_VenuePriceLevel						formcard;

			formcard=new TrlDesk_Card_VenuePriceLevel(context,panelformOwner);

			//database operations
			formcard.RecordID									=0;
			// RecordID 0 opens the card for a new record under the same owning chart.
			formcard.sqlvenuechartowner							=sqlvenuechartowner;
			
			//db handlers
			formcard.RegisterRecordCreated(OnRecordCreated);
			formcard.RegisterRecordUpdated(OnRecordUpdated);
			formcard.RegisterRecordDeleted(OnRecordDeleted);


			formcard.Prepare();

			formcard.LaunchAsModalDialog();

			formcard.FreeResources();
		}
		#endregion

		#region ActionRefresh
		public override void ActionRefresh()
		{
			// Logs and leaves the grid unchanged when the owning chart carries no venue.
			if(sqlvenuechartowner.VenueId.Data==0)
			{
				ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc()+" VenueId==0");
				return;
			
			}
			// Clears the loaded rows and rebuilds the select list before reloading. Column and
			// descriptor sync is checked both before and after the rebuild.
			sqlvenuepricelevel.SqlClear();
			sqlvenuepricelevel.VerifyColumnsInSyncWithDescriptors();
			sqlvenuepricelevel.SelectRebuild();
			sqlvenuepricelevel.VerifyColumnsInSyncWithDescriptors();

			TrlDesk_Compact_LoadVenuePriceLevels				form;

			//load
			form											
				=new TrlDesk_Compact_LoadVenuePriceLevels(context,this);
			// The compact load form fills sqlvenuepricelevel with the levels of this chart only,
			// running modally until the load finishes.
			form.VenueChartId								=sqlvenuechartowner.VenueChartId.Data;
			form.sqlvenuepricelevel							=sqlvenuepricelevel;
			form.LaunchAsModalDialog();
			form.FreeResources();

			//format grid
			SetAutoSizeRowsAsAppropriate();
			PrepareSummaryGrid_Refresh();
			
			SetCaptionText("Venue Price Levels");

		}
		#endregion

		#region LoadData
		/// <summary>
		/// Loads the rows for the owning chart without clearing first. Prepare uses it for the
		/// first fill.
		/// </summary>
		public override void LoadData()
		{
			TrlDesk_Compact_LoadVenuePriceLevels				form;

			//load
			form											
				=new TrlDesk_Compact_LoadVenuePriceLevels(context,this);
			form.VenueChartId				=sqlvenuechartowner.VenueChartId.Data;
			form.sqlvenuepricelevel							=sqlvenuepricelevel;
			form.LaunchAsModalDialog();
			form.FreeResources();

			//format grid
			SetAutoSizeRowsAsAppropriate();
		}
		#endregion

		#region OnRecordCreated, OnRecordDeleted, OnRecordUpdated

		public void OnRecordCreated(ExtCore_SqlConn sqlconn
			,ExtCore_SqlTable sqltable,ExtCore_SqlTable sqltableAddedParm)
		{
			bool blnLoad																=false;
			// The card must report through its own table instance; this grid's table is then
			// filled by copying from it.
			if(sqltable==sqlvenuepricelevel)
			throw new ExtCore_Exception(null,ExtCore_Debug.GetSourceLoc());

			// Initializes the table, copies the new record's values in, marks it included and
			// appends it to the grid as a new row.
			sqlvenuepricelevel.SqlInitialize();
			sqlvenuepricelevel.CopySelectedIfDifferent(sqltable,false,ref blnLoad);
			sqlvenuepricelevel.Include.Data								=true;
			sqlvenuepricelevel.CreateDataRow();
			
			PrepareSummaryGrid_Refresh();

			if(EventHandler_RecordCreated!=null)
				EventHandler_RecordCreated(sqlconn,sqlvenuepricelevel,null);
		}

		

		public void OnRecordDeleted(ExtCore_SqlConn sqlconn
			,ExtCore_SqlTable sqltable,ExtCore_SqlTable sqltableAddedParm)
		{
			if(sqltable==sqlvenuepricelevel)
				throw new ExtCore_Exception(null,ExtCore_Debug.GetSourceLoc());

			// Removes the grid's current row, so the deleted record is expected to be the row that
			// was selected when the card opened.
			sqlvenuepricelevel.RemoveCurrentDataRow();

			PrepareSummaryGrid_Refresh();

			if(EventHandler_RecordDeleted!=null)
				EventHandler_RecordDeleted(sqlconn,sqlvenuepricelevel,null);
		}

		public void OnRecordUpdated(ExtCore_SqlConn sqlconn
			,ExtCore_SqlTable sqltable,ExtCore_SqlTable sqltableAddedParm)
		{
			bool blnLoad																=false;
			if(sqltable==sqlvenuepricelevel)
				throw new ExtCore_Exception(null,ExtCore_Debug.GetSourceLoc());

			// Copies the changed values from the card's table into the current row and writes them
			// back to the grid.
			sqlvenuepricelevel.CopySelectedIfDifferent(sqltable,true,ref blnLoad);
			sqlvenuepricelevel.SetData();
			
			PrepareSummaryGrid_Refresh();

			if(EventHandler_RecordUpdated!=null)
				EventHandler_RecordUpdated(sqlconn,sqlvenuepricelevel,null);
		}
		#endregion

		#region OpenExisting
		/// <summary>
		/// Opens the card for record intId. Grid link columns route here, and the card's callbacks
		/// update this grid.
		/// </summary>
		public void OpenExisting(int intRow,int intId)
		{
			TrlDesk_Card_VenuePriceLevel						formcard;

			formcard														=new TrlDesk_Card_VenuePriceLevel(context,panelformOwner);

			//database operations
			formcard.RecordID												=intId;
			//db handlers
			formcard.RegisterRecordCreated(OnRecordCreated);
			formcard.RegisterRecordUpdated(OnRecordUpdated);
			formcard.RegisterRecordDeleted(OnRecordDeleted);
			formcard.sqlvenuechartowner										=sqlvenuechartowner;

			formcard.LaunchAsModalDialog();

			formcard.FreeResources();
		}
		#endregion

		#region PrepareTable
		public override ExtCore_SqlTable Prepare_CreateTable()
		{
			// Runs at most once per unit. A second call throws instead of replacing the table.
			if(sqlvenuepricelevel!=null)
				throw new ExtCore_Exception("redundant Prepare Table request",ExtCore_Debug.GetSourceLoc());
		
			sqlvenuepricelevel						=new TrlCore_SqlTable_VenuePriceLevel(context);
			// The chart, space and venue joins are kept in fields because Prepare_SystemSelect
			// selects columns from them.
			sqlvenuechart							=sqlvenuepricelevel.Join_VenueChart();
			sqlvenuespace							=sqlvenuechart.Join_VenueSpace();
			sqlvenue								=sqlvenuechart.Join_Venue();

			sqlvenuepricelevel.SetOwner(panelformOwner);
			return sqlvenuepricelevel;
		}
		#endregion

		#endregion

		#region Prepare
		public void Prepare()
		{
			// Without an owning chart there is nothing to filter by, so Prepare fails early.
			if(sqlvenuechartowner==null)
				throw new ExtCore_Exception(null,ExtCore_Debug.GetSourceLoc());

			Prepare_CreateTable();
			
			//format
			Prepare_Format(sqlvenuepricelevel);
				
			// A chart id of 0 means the chart is not yet saved, so the grid starts empty.
			if(sqlvenuechartowner.VenueChartId.Data!=0)
				LoadData();

			CaptionText="Venue Sections";

			
			//summary
			PrepareSummaryGrid();		
			PrepareHandlers();
			if(sqlvenuechartowner==null)
			toolstripbuttonNew.Enabled														=false;
		}
		#endregion

		#region Prepare Formats
		#region Prepare_SystemFormat
		public override void Prepare_SystemFormat()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			// Both link columns open the price level through OpenExisting. The Description link is
			// given VenuePriceLevelId as its id column.
			CreateLinkColumn(sqlvenuepricelevel.VenuePriceLevelId,"Venue Price Level Id",50
				,OpenExisting,null	);
			CreateLinkColumn(sqlvenuepricelevel.Description,"Description",200
				,OpenExisting,sqlvenuepricelevel.VenuePriceLevelId	);
		}
		#endregion
		#region Prepare_SystemSelect
		public override void Prepare_SystemSelect()
		{
			//select
			sqlvenuepricelevel.SelectColumn(sqlvenuepricelevel.Include);
			// Selects the price level's own columns, including the Include flag that backs the
			// include column.
			sqlvenuepricelevel.SelectColumn(sqlvenuepricelevel.VenuePriceLevelId);
			sqlvenuepricelevel.SelectColumn(sqlvenuepricelevel.VenueChartId);
			sqlvenuepricelevel.SelectColumn(sqlvenuepricelevel.Description);

			// Adds the joined chart, space and venue ids and names. These tables exist only after
			// Prepare_CreateTable.
			sqlvenuepricelevel.SelectColumn(sqlvenuechart.VenueChartId);
			sqlvenuepricelevel.SelectColumn(sqlvenuechart.ChartName);
			sqlvenuepricelevel.SelectColumn(sqlvenuespace.VenueSpaceId);
			sqlvenuepricelevel.SelectColumn(sqlvenuespace.SpaceName);
			sqlvenuepricelevel.SelectColumn(sqlvenue.VenueId);
			sqlvenuepricelevel.SelectColumn(sqlvenue.VenueName);


		
		}
		#endregion


		#endregion



	}
}
