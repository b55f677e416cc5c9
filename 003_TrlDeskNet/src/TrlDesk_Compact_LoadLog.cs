/*
 * Loads log entries for one voter into a caller-assigned log table, ordered by creation date with
 * LogId as tie-breaker.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadLog : TrlDesk_Panel_Load
		{
		public int VoterId = 0;

		public TrlCore_SqlTable_Log sqllog;

		public TrlDesk_Compact_LoadLog (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51754;
			WindowPreferenceVersion = 1;
			Text = "Load Log Entries";
			}

		public override void LoadData ()
			{
			// VoterId is passed as the owner id, together with the fixed value 6022.
			sqllog.Where_RowsForOwner (6022, VoterId);
			sqllog.SetDateSequenceOrder (sqllog.DateTimeCreated, sqllog.LogId);
			sqllog.SqlLoad ();
			}
		}
	}
