/*
 * Shows the contributions that are soft-credited to a household for one voter, together with each
 * contributor, event and election cycle. The constructor sets the grid flags and calls
 * PrepareBase. Prepare builds the contribution table with its voter, event and election joins,
 * lays out the columns, loads the data when a voter is set, and then sets the title, the summary
 * grid and the handlers. Loading is handed to a TrlDesk_Compact_LoadHouseholdSoftCredits dialog,
 * which receives this unit's HouseholdId, VoterId and sqlcontribution. ActionRefresh reloads the
 * data and then redraws the soft credit tab on the owning voter card.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_SoftCreditHousehold : TrlDesk_DataGridUnit
	{
		public int
			HouseholdId;
		/// <summary>
		/// A VoterId of zero means no voter: Prepare skips loading, and ActionRefresh returns at
		/// once. Set it, along with HouseholdId, before calling Prepare.
		/// </summary>
		public int
			VoterId;
		public string
			VoterLastFirstMiddleName;
		public TrlCore_SqlTable_Contribution
			sqlcontribution;
		public TrlCore_SqlTable_Election
			sqlelection;
		public TrlCore_SqlTable_Event
			sqlevent;
		public TrlCore_SqlTable_Voter
			sqlvoter;

		public TrlDesk_DataGridUnit_SoftCreditHousehold ( TrlCore_Context context ) : base ( context )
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

			MultiSelect = true;

			PrepareBase ();
		}

		public override void ActionRefresh ()
		{
			if ( VoterId == 0 )
				return;

			// The table is cleared before LoadData refills it.
			sqlcontribution . SqlClear ();

			LoadData ();

			SetAutoSizeRowsAsAppropriate ();

			PrepareSummaryGrid_Refresh ();

			SetTitle ();

			// This cast requires the owner panel to be a TrlDesk_Card_Voter; any other owner
			// throws an InvalidCastException here.
			TrlDesk_Card_Voter
				card_voter = ( TrlDesk_Card_Voter ) panelformOwner;

			card_voter . TabpageSoftCreditHousehold . DrawTabItemIfNeeded ();
		}

			// LoadData
		public override void LoadData ()
		{
			// The dialog gets a reference to this grid's own sqlcontribution, so whatever it loads
			// lands in the table the grid displays.
			TrlDesk_Compact_LoadHouseholdSoftCredits
				response = new TrlDesk_Compact_LoadHouseholdSoftCredits ( context , this );

			response . HouseholdId = HouseholdId;
			response . VoterId = VoterId;
			response . sqlcontribution = sqlcontribution;

			response . LaunchAsModalDialog ();

			// Resources are freed right after the dialog is launched, then row sizing is set for
			// the new rows.
			response . FreeResources ();

			SetAutoSizeRowsAsAppropriate ();
		}

		public void OpenExisting ( int intRow , int intId )
		{
			;
		}

			// Prepare
		public void Prepare ()
		{
			Prepare_CreateTable ();

			Prepare_Format ( sqlcontribution );

			if ( VoterId != 0 )
				LoadData ();

			// The title is set after the optional load, so the count includes any rows just
			// loaded.
			SetTitle ();

			PrepareSummaryGrid ();

			PrepareHandlers ();

			// This sets MultiSelect on the grid control directly, after the handlers are attached,
			// as well as through the MultiSelect flag set in the constructor.
			datagridview . MultiSelect = true;
		}

			// Prepare_CreateTable
		public override ExtCore_SqlTable Prepare_CreateTable ()
		{
			if ( sqlcontribution != null )
				throw new ExtCore_Exception ( "redundant Prepare Table request" );

			sqlcontribution = new TrlCore_SqlTable_Contribution ( context );

			// Only the voter join is inner; the event and election joins are outer.
			sqlvoter = sqlcontribution . Join_Voter ();
			sqlevent = sqlcontribution . JoinOuter_Event ();
			sqlelection = sqlcontribution . JoinOuter_Election ();

			sqlcontribution . SetOwner ( panelformOwner );

			return sqlcontribution;
		}

			// Prepare_SystemFormat
		public override void Prepare_SystemFormat ()
		{
			DeleteAllColumns ();

			CreateIncludeColumn ();

			CreateLinkColumn ( sqlcontribution . ContributionId , "Contr ID" , 50 );
			CreateTextBoxColumn_Date ( sqlcontribution . ContributionDate , "Date" );
			// This contact ID column also uses the caption "Contr ID" but has width 0, and it is
			// wired to OpenExisting.
			CreateLinkColumn ( sqlcontribution . sqlvoter . ContactId , "Contr ID" , 0 , new ExtCore_Delegate_OpenExisting ( OpenExisting ) );
			CreateLinkColumn ( sqlcontribution . sqlvoter . LastFirstMiddleName , "Contributor" , 200 );
			CreateTextBoxColumn_Format2 ( sqlcontribution . AmountAfterRefunds , "Amount After Refunds" , 75 );

			ActivateSummary_Total ();

			// The summary total is turned on before Freeze; the cycle and event columns are added
			// after it.
			Freeze ();

			CreateTextBoxColumn ( sqlcontribution . sqlelection . ElectionName , "Cycle" , 100 );

			CreateLinkColumn ( sqlcontribution . sqlevent . EventId , "Event ID" , 0 );
			CreateLinkColumn ( sqlcontribution . sqlevent . EventName , "Event" , 100 );
		}

			// Prepare_SystemSelect
		public override void Prepare_SystemSelect ()
		{
			sqlcontribution . SelectColumn ( sqlcontribution . Include );

			sqlcontribution . SelectColumn ( sqlcontribution . ContributionId );
			sqlcontribution . SelectColumn ( sqlcontribution . ContributionDate );
			// Amount is selected but never shown as a column; the grid displays AmountAfterRefunds
			// instead.
			sqlcontribution . SelectColumn ( sqlcontribution . Amount );
			sqlcontribution . SelectColumn ( sqlcontribution . AmountAfterRefunds );

			sqlcontribution . SelectColumn ( sqlcontribution . sqlvoter . ContactId );
			// The separate name parts are selected alongside LastFirstMiddleName, although only
			// the combined name is displayed.
			sqlcontribution . SelectColumn ( sqlcontribution . sqlvoter . LastName );
			sqlcontribution . SelectColumn ( sqlcontribution . sqlvoter . FirstName );
			sqlcontribution . SelectColumn ( sqlcontribution . sqlvoter . MiddleName );
			sqlcontribution . SelectColumn ( sqlcontribution . sqlvoter . LastFirstMiddleName );

			sqlcontribution . SelectColumn ( sqlcontribution . sqlevent . EventId );
			sqlcontribution . SelectColumn ( sqlcontribution . sqlevent . EventName );

			sqlcontribution . SelectColumn ( sqlcontribution . sqlelection . ElectionId );
			sqlcontribution . SelectColumn ( sqlcontribution . sqlelection . ElectionName );
		}

		public void SetTitle ()
		{
			// For a data view holding 3 rows, the caption reads "Household Contributions [3
			// records found]".
			SetCaptionText ( "Household Contributions [" + sqlcontribution . dataview . Count . ToString () + " records found]" );
		}
	}
}
