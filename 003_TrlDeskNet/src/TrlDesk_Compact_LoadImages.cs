/*
 * Loads one voter's image rows into a caller-assigned table and then refreshes its virtual
 * columns.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadImages : TrlDesk_Panel_Load
		{
		public int VoterId = 0;

		public TrlCore_SqlTable_VoterImage sqlvoterimage;

		public TrlDesk_Compact_LoadImages (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51742;
			WindowPreferenceVersion = 1;
			Text = "Load Images";
			}

		public override void LoadData ()
			{
			sqlvoterimage.AltWhere (sqlvoterimage.VoterId, "=", VoterId);
			sqlvoterimage.SqlLoad ();
			// Runs after SqlLoad, so the virtual columns are computed from the newly loaded rows.
			sqlvoterimage.UpdateVirtualColumns ();
			}
		}
	}
