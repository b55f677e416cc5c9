/*
 * Loads the task rows of one release into a caller-assigned task table when LoadData runs.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadTasks : TrlDesk_Panel_Load
		{
		public int ReleaseId = 0;

		public TrlCore_SqlTable_Task sqltask;

		public TrlDesk_Compact_LoadTasks (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51733;
			WindowPreferenceVersion = 1;
			Text = "Load Demos";
			}

		public override void LoadData ()
			{
			// ReleaseId defaults to 0; set it before LoadData.
			sqltask.AltWhere (sqltask.ReleaseId, "=", ReleaseId);
			sqltask.SqlLoad ();
			}
		}
	}
