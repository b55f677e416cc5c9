/*
 * Fills the caller-assigned voter table with the members of one household, excluding a single
 * contact and any row with a delete date, when the panel runs LoadData.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadHouseholdMembers : TrlDesk_Panel_Load
		{
		public int HouseholdID = 0,
			SkipID = 0;

		public TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_Compact_LoadHouseholdMembers (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51741;
			WindowPreferenceVersion = 1;
			Text = "Load Household Members";
			}

		public override void LoadData ()
			{
			sqlvoter.AltWhere (sqlvoter.HouseholdId, "=", HouseholdID);
			// SkipID drops that one contact from the results, combined with the household filter
			// by AND.
			sqlvoter.AltWhereAnd (sqlvoter.ContactId, "<>", SkipID);
			sqlvoter.WhereAndNull (sqlvoter.DeleteDate);
			sqlvoter.SqlLoad ();
			}
		}
	}
