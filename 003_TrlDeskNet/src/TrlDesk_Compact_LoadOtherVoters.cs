/*
 * Runs whatever query the caller has already configured on the voter-address table; the window
 * title uses the context's plural voter title.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadOtherVoters : TrlDesk_Panel_Load
		{
		public TrlCore_SqlTable_VoterAddress sqlvoteraddress;

		public TrlDesk_Compact_LoadOtherVoters (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51761;
			WindowPreferenceVersion = 1;
			Text = "Load other " + context.global.VoterTitlePlural;
			}

		public override void LoadData ()
			{
			sqlvoteraddress.SqlLoad ();
			}
		}
	}
