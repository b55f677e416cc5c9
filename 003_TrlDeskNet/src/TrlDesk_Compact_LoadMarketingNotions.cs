/*
 * Loads one voter's marketing-notion rows into a caller-assigned legacy voter-notion table when
 * LoadData runs.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadMarketingNotions : TrlDesk_Panel_Load
		{
		public int VoterId = 0;

		public TrlCore_SqlTable_Legacy_VoterNotion sqlvotermarketingnotion;

		public TrlDesk_Compact_LoadMarketingNotions (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51755;
			WindowPreferenceVersion = 1;
			Text = "Load Marketing Notions";
			}

		public override void LoadData ()
			{
			// The query, filter and order live in LoadRowsforVoter; VoterId defaults to 0.
			sqlvotermarketingnotion.LoadRowsforVoter (null, VoterId);
			}
		}
	}
