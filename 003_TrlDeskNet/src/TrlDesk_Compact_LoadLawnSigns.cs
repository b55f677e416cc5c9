/*
 * Loads lawn-sign rows for a voter or an address, in date sequence, into a caller-assigned table.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadLawnSigns : TrlDesk_Panel_Load
		{
		public int AddressId { get; set; } = 0;

		public int VoterId { get; set; } = 0;

		public TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign;

		public TrlDesk_Compact_LoadLawnSigns (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51747;
			WindowPreferenceVersion = 1;
			Text = "Load Lawn Signs";
			}

		public override void LoadData ()
			{
			// The table method decides how VoterId and AddressId combine; the panel only forwards
			// them, and both default to 0.
			sqlvoterlawnsign.LoadRowsforVoterOrAddress_DateSequence (null, VoterId, AddressId);
			}
		}
	}
