/*
 * Lists the seating charts of one venue auditorium in a grid on the venue space card and opens
 * each chart in its own non-modal card. The caller sets Cardvenuespace, sqlvenueOwner and
 * sqlvenuespaceOwner, then calls Prepare, which checks the owners, creates the grid's own chart
 * table and builds its columns. Chart cards launch as MDI forms and report back through the
 * registered created, updated and deleted callbacks. Each callback applies the change to the
 * grid's table, refreshes the summary and forwards the event to this grid's own listeners. Refresh
 * loads the charts of the owner venue space through a modal loader.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_VenueChart : TrlDesk_DataGridUnit
	{

		/// <summary>
		/// Parent venue space card: ActionNew checks it for unsaved edits, and OpenExisting uses it
		/// as the chart card's owner.
		/// </summary>
		public TrlDesk_Card_VenueSpace Cardvenuespace;

		/// <summary>
		/// Created once by Prepare_CreateTable; it is null until then.
		/// </summary>
		public TrlCore_SqlTable_VenueChart sqlvenuechart;
		/// <summary>
		/// Owner tables that must be set before Prepare; the venue id gates refresh and the venue
		/// space id filters the loader.
		/// </summary>
		public   TrlCore_SqlTable_Venue sqlvenueOwner;
		public   TrlCore_SqlTable_VenueSpace sqlvenuespaceOwner;

		//==================================================
		// Constructor
		//==================================================
		public TrlDesk_DataGridUnit_VenueChart (TrlCore_Context context) : base (context)
		{
			//=========================================
			// format save and default options
			//=========================================
			AllowFormatSave = true;
			AllowFormatDefault = true;

			ShowToolStrip = true;
			ShowNewButton = true;
			ShowRefreshButton = true;
			ShowSortFilterFormatButtons = true;
			ShowIncludeColumn = true;

			//=====================================
			// default export options
			//=====================================
			AllowExport = context.global.AllowExport;

			ShowSummary = true;

			MultiSelect = true;

			// Called last, after every option flag above has been set.
			PrepareBase ();
		}

		//=========================================
		// ActionNew ()
		//=========================================
		public override  async void ActionNew ()
		{
			//............................................
			if (Cardvenuespace.IsUpdated() == true)
			{
				// While the venue space card reports unsaved edits, no chart card opens; the user
				// sees this error instead.
				ExtDesk_MessageBox.DisplayError(this,"Please save venue auditorium before creating " +
					 "a seating chart record.") ;

				return ;
			}
			TrlDesk_Card_VenueChart cardvenuechart = new TrlDesk_Card_VenueChart(context,panelformOwner) ;

			cardvenuechart.RecordID = 0 ;
			cardvenuechart.sqlvenueOwner = sqlvenueOwner ;
			cardvenuechart.sqlvenuespaceOwner = sqlvenuespaceOwner ;

			// The card is non-modal and this method does not wait for it to close, so its outcome
			// reaches the grid only through these callbacks.
			cardvenuechart.RegisterRecordCreated (OnRecordCreated) ;
			cardvenuechart.RegisterRecordUpdated (OnRecordUpdated) ;
			cardvenuechart.RegisterRecordDeleted (OnRecordDeleted) ;

			// PrepareAsync must finish before the launch; because the method is async void, the
			// caller regains control at this await.
			await cardvenuechart.PrepareAsync() ;
			//.......................................................
			cardvenuechart.LaunchAsMDIForm (null) ;
		}

		//============================================
		// ActionRefresh
		//============================================
		public override void ActionRefresh ()
		{
			// With a VenueId of 0 there is nothing to load, so refresh does nothing.
			if (sqlvenueOwner.VenueId.Data == 0)
				return ;

			//================================
			// Reset results table
			//================================
			sqlvenuechart.SqlClear () ;
			// Clear, check, rebuild the selected columns and check again, before the loader fills
			// the table.
			sqlvenuechart.VerifyColumnsInSyncWithDescriptors () ;   //fixes old Ids in Descriptors
			sqlvenuechart.SelectRebuild () ;  //include appropriate columns
			sqlvenuechart.VerifyColumnsInSyncWithDescriptors () ;   //fixes old Ids in Descriptors

			//================================
			// Bring up results
			//================================
			TrlDesk_Compact_LoadVenueCharts panelform = new TrlDesk_Compact_LoadVenueCharts(context,this) ;

			// The loader is filtered by the owner venue space id and fills the same table the grid
			// is bound to.
			panelform.VenueSpaceId = sqlvenuespaceOwner.VenueSpaceId.Data ;

			panelform.sqlvenuechart = sqlvenuechart ;

			panelform.LaunchAsModalDialog () ;
			panelform.FreeResources () ;

		 //.........................................................
			SetAutoSizeRowsAsAppropriate () ;

			//................................................
			// Refresh summary
			//................................................
			PrepareSummaryGrid_Refresh () ;
			//................................................
			SetCaptionText ("Venue Seating Charts") ;
		}

		//==========================================================
		// OnRecordCreated
		//==========================================================
		public void OnRecordCreated (ExtCore_SqlConn sqlconn
			,ExtCore_SqlTable sqltable
			,ExtCore_SqlTable sqltableAddedParm)    //unused
		{
			// Passed by reference to CopySelectedIfDifferent.
			bool flgBaselineModifiedInner = false ;

			//..................................................
			// The card must not pass this grid's own table
			//..................................................
			if (sqltable == sqlvenuechart)
			{
				// The copy below reads sqltable into sqlvenuechart, so the two must be distinct
				// objects; the same object throws before anything changes.
				throw new ExtCore_Exception (null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_VenueChart.CS",
					"OnRecordCreated", 91) ;
			}

			//..................................................
			sqlvenuechart.SqlInitialize () ;
			// The fields are reset before the card's values are copied, so the new row does not
			// start from the values of the previously current row.
			sqlvenuechart.CopySelectedIfDifferent (sqltable, false, ref flgBaselineModifiedInner) ;

			//----------------------
			// set required fields
			//----------------------
			sqlvenuechart.Include.Data = true ;

			//------------------------------------------------
			// NOTE: The record will be posted to the database
			// when the User then accepts new data on the
			// Venue Space card
			//------------------------------------------------
			sqlvenuechart.CreateDataRow () ;

			// refresh all displays
			PrepareSummaryGrid_Refresh () ;

			//..................................................
			// Overridable Record being created from card
			//..................................................
			if (EventHandler_RecordCreated != null)
				EventHandler_RecordCreated (sqlconn, sqlvenuechart, null) ;
		}

		//==========================================================
		// OnRecordDeleted
		//==========================================================
		public void OnRecordDeleted (ExtCore_SqlConn sqlconn
			,ExtCore_SqlTable sqltable
			,ExtCore_SqlTable sqltableAddedParm)    //unused
		{
			//..................................................
			// The card must not pass this grid's own table
			//..................................................
			if (sqltable == sqlvenuechart)
			{
				// Throws before touching the grid when handed its own table. Otherwise the row
				// removed next is the table's current row, not one looked up from sqltable, so the
				// deleted chart must be current.
				throw new ExtCore_Exception (null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_VenueChart.CS",
					"OnRecordDeleted", 107) ;
			}

			//..................................................
			// cache does not contain venue chart just deleted
			//..................................................
			sqlvenuechart.RemoveCurrentDataRow () ;

			// refresh all displays
			PrepareSummaryGrid_Refresh () ;

			//..................................................
			// Overridable Record deleted event
			//..................................................
			if (EventHandler_RecordDeleted != null)
				EventHandler_RecordDeleted (sqlconn, sqlvenuechart, null) ;
		}

		//==========================================================
		// OnRecordUpdated
		//==========================================================
		public void OnRecordUpdated (ExtCore_SqlConn sqlconn
			,ExtCore_SqlTable sqltable
			,ExtCore_SqlTable sqltableAddedParm)    //unused
		{
			// Passed by reference to CopySelectedIfDifferent.
			bool flgBaselineModifiedInner = false ;

			//..................................................
			// The card must not pass this grid's own table
			//..................................................
			if (sqltable == sqlvenuechart)
			{
				// Same guard as in creation: the card's table must not be this grid's own table.
				throw new ExtCore_Exception (null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_VenueChart.CS",
					"OnRecordUpdated", 121) ;
			}

			//..................................................
			sqlvenuechart.CopySelectedIfDifferent (sqltable, true, ref flgBaselineModifiedInner) ;
			// The card's values are copied into the current row before SetData is called, so that
			// row must be the edited chart.
			sqlvenuechart.SetData () ;

			// refresh all displays
			PrepareSummaryGrid_Refresh () ;

			//..................................................
			// Overridable Record updated event
			//..................................................
			if (EventHandler_RecordUpdated != null)
				EventHandler_RecordUpdated (sqlconn, sqlvenuechart, null) ;
		}

		//========================================================
		// OpenExisting ()
		//========================================================
		public  async void OpenExisting(int intRow, int intId)
		{
		  // Here the card's owner is the venue space card, while ActionNew uses panelformOwner;
		  // both register the same callbacks.
		  TrlDesk_Card_VenueChart cardvenuechart = new TrlDesk_Card_VenueChart (context, Cardvenuespace);

			cardvenuechart.RecordID = intId;

			cardvenuechart.RegisterRecordCreated (OnRecordCreated);
			cardvenuechart.RegisterRecordUpdated (OnRecordUpdated);
			cardvenuechart.RegisterRecordDeleted (OnRecordDeleted);

			cardvenuechart.sqlvenueOwner = sqlvenueOwner ;
			cardvenuechart.sqlvenuespaceOwner = sqlvenuespaceOwner ;

			// The card is prepared before it is shown; the caller regains control at this await.
			await cardvenuechart.PrepareAsync();
			//........................................
			cardvenuechart.LaunchAsMDIForm (null) ;
		}

		//===================================================
		// Prepare
		//===================================================
		public void Prepare ()
		{
			//=======================================
			// validation testing
			//=======================================
			if (sqlvenueOwner == null)
			{
				// Both owner tables are required; Prepare throws before creating any table if
				// either is null.
				throw new ExtCore_Exception (null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_VenueChart.CS",
					"Prepare", 156) ;
			}

			if (sqlvenuespaceOwner == null)
			{
				throw new ExtCore_Exception (null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_VenueChart.CS",
					"Prepare", 158) ;
			}
			//=======================================
			// prepare
			//=======================================
			Prepare_CreateTable () ;
			// Prepare_CreateTable throws on a second call, so Prepare can run only once per
			// instance.
			Prepare_Format (sqlvenuechart) ;

			//=======================================
			CaptionText = "Venue Seating Charts" ;

			//=======================================
			PrepareSummaryGrid () ;

			PrepareHandlers() ;
		}

		//============================================
		// Prepare_CreateTable
		//============================================
		public override ExtCore_SqlTable Prepare_CreateTable ()
		{
			// The guard makes table creation one-time. The new table is tied to panelformOwner
			// through SetOwner and returned to the caller.
			if (sqlvenuechart != null)
				throw new ExtCore_Exception ("redundant Prepare Table request",
					"C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_VenueChart.CS", "Prepare_CreateTable", 177) ;

			//....................................................
			sqlvenuechart = new TrlCore_SqlTable_VenueChart(context) ;

			sqlvenuechart.SetOwner (panelformOwner) ;

			return sqlvenuechart;
		}

		//=====================================================
		// Prepare_SystemFormat
		//=====================================================
		public override void Prepare_SystemFormat ()
		{
			DeleteAllColumns () ;
			CreateIncludeColumn () ;
			// Both the ID and the name columns link to OpenExisting; the name link is tied to
			// VenueChartId.
			CreateLinkColumn (sqlvenuechart.VenueChartId, "Venue Chart ID", 50, OpenExisting, null) ;

			CreateLinkColumn (sqlvenuechart.ChartName, "Seating Chart Name", 200, OpenExisting, sqlvenuechart.VenueChartId) ;
		}

		//===============================================
		// Prepare_SystemSelect
		//===============================================
		public override void Prepare_SystemSelect ()
		{
			// Selects the Include, VenueChartId and ChartName columns, which are the columns the
			// system format shows.
			sqlvenuechart.SelectColumn (sqlvenuechart.Include) ;
			sqlvenuechart.SelectColumn (sqlvenuechart.VenueChartId) ;
			sqlvenuechart.SelectColumn (sqlvenuechart.ChartName) ;
		}
	}
}
