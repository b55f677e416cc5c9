/*
 * Sends a caller-built group read in one call; whoever set up sqlgroupread decides which tables it
 * fills.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadTables : TrlDesk_Panel_Load
		{
		public ExtCore_SqlGroupRead sqlgroupread;

		public TrlDesk_Compact_LoadTables (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51765;
			WindowPreferenceVersion = 1;
			Text = "Load Data";
			}

		public override void LoadData ()
			{
			sqlgroupread.Send ();
			}
		}
	}
