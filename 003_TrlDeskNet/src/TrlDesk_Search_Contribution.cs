/*
 * Builds the contribution search window, choosing its tabs from application settings and from
 * public flags set before PrepareControls runs. The General and Other units receive the thank-you
 * and date options. Optional tabs appear for non-profit mode and for the donation management
 * module, and a nested voter search can be added as a group page. Tab order is General,
 * Memory/Honor, Other, Gateway, voter, Control, column, then SQL.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;

namespace TrlDeskNet
{

	public class TrlDesk_Search_Contribution : TrlDesk_Search
	{
		public TrlDesk_Search_Voter Searchvoter;
		public TrlDesk_SearchUnit_Contribution_General searchunitcontributiongeneral;
		public TrlDesk_SearchUnit_Contribution_Other searchunitcontributionother;
		public TrlDesk_SearchUnit_Contribution_Gateway searchunitcontributiongateway;
		public TrlDesk_SearchUnit_Contribution_Control searchunitcontributioncontrol;
		public TrlCore_SqlTable_Contribution sqlcontribution;


		/// <summary>
		/// These three options are read only in PrepareControls and are not copied by
		/// CreateNewInstance, so a copy starts with true, false and 0.
		/// </summary>
		public bool IncludeVoterSearchUnit = true;

		public bool IsThankYouGenerator = false;

		public int InitialDateSelection = 0;

		public TrlDesk_Search_Contribution(TrlCore_Context context) : base(context) { }

		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_Contribution NewInstance = new TrlDesk_Search_Contribution(context);
			NewInstance.sqlcontribution = sqlcontribution;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}

		public override int GetClassId()
		{
			return (int)SearchClass.Contribution;
		}


		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlcontribution);

			searchunitcontributiongeneral = new TrlDesk_SearchUnit_Contribution_General(context, sqlcontribution);
			// The options are assigned before CreateSearchPage receives the unit.
			searchunitcontributiongeneral.InitialDateSelection = InitialDateSelection;
			searchunitcontributiongeneral.IsThankYouGenerator = IsThankYouGenerator;
			SelectedTab = CreateSearchPage(null, "General", searchunitcontributiongeneral);

			// The Memory/Honor page exists only when ApplMode equals the NonProfit value. Its unit
			// is not kept in a field.
			if (((TrlCore_Global)context.global).ApplMode == (int)TrlCore_Enum_ApplMode.NonProfit)
			{
				TrlDesk_SearchUnit_Contribution_Memorial s = new TrlDesk_SearchUnit_Contribution_Memorial(context, sqlcontribution);
				CreateSearchPage(null, "Memory/Honor", s);
			}

			searchunitcontributionother = new TrlDesk_SearchUnit_Contribution_Other(context, sqlcontribution);
			searchunitcontributionother.IsThankYouGenerator = IsThankYouGenerator;
			CreateSearchPage(null, "Other", searchunitcontributionother);

			if (context.global.DonationManagementModuleActive)
			{
				searchunitcontributiongateway = new TrlDesk_SearchUnit_Contribution_Gateway(context, sqlcontribution);
				CreateSearchPage(null, "Gateway", searchunitcontributiongateway);
			}

			if (IncludeVoterSearchUnit)
			{
				// The nested voter search gets a null second argument. With DropUnreferencedJoins
				// its sqlvoter becomes the contribution table's own sqlvoter.
				// IncludeGenericSearchUnits is set false before the search is added as a group
				// page titled with VoterTitle.
				Searchvoter = new TrlDesk_Search_Voter(context, null);
				
				if(((TrlCore_Global)context.global).DropUnreferencedJoins)
					Searchvoter.sqlvoter = sqlcontribution.sqlvoter;

				Searchvoter.IncludeGenericSearchUnits = false;
				CreateSearchGroupPage(null, context.global.VoterTitle, Searchvoter);
			}

			searchunitcontributioncontrol = new TrlDesk_SearchUnit_Contribution_Control(context, sqlcontribution);
			CreateSearchPage(null, "Control", searchunitcontributioncontrol);

			CreateSearchPage_Column(sqlcontribution);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlcontribution);
		}
	}

}
