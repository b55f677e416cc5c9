/*
 * Loads contributions credited to a household into a caller-assigned contribution table when
 * LoadData runs, ordered by contribution date and then id.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadHouseholdSoftCredits : TrlDesk_Panel_Load
		{
		public int HouseholdId = 0,
			VoterId = 0;

		public TrlCore_SqlTable_Contribution sqlcontribution;

		public TrlDesk_Compact_LoadHouseholdSoftCredits (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 53764;
			WindowPreferenceVersion = 1;
			Text = "Load Household Soft Credits";
			}

		public override void LoadData ()
			{
			// The order is set before the load call that uses it, and the id breaks ties between
			// equal dates.
			sqlcontribution.SetDateSequenceOrder (sqlcontribution.ContributionDate, sqlcontribution.ContributionId);
			sqlcontribution.LoadRowsForHouseholdSoftCredit (HouseholdId, VoterId);
			}
		}
	}
