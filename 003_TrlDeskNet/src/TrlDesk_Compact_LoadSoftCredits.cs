/*
 * Loads one voter's soft credits into a caller-assigned table, sorted by the linked contribution's
 * date and then ContributionId.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadSoftCredits : TrlDesk_Panel_Load
		{
		public int VoterId = 0;

		public TrlCore_SqlTable_SoftCredit sqlsoftcredit;

		public TrlDesk_Compact_LoadSoftCredits (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 53784;
			WindowPreferenceVersion = 1;
			Text = "Load Soft Credits";
			}

		public override void LoadData ()
			{
			// The order is set before LoadRowsForVoter, which runs the query that uses it.
			sqlsoftcredit.SetDateSequenceOrder (sqlsoftcredit.sqlcontribution.ContributionDate, sqlsoftcredit.sqlcontribution.ContributionId);

			sqlsoftcredit.LoadRowsForVoter (VoterId);
			}
		}
	}
