/*
 * Loads the assignment rows of one list header into a caller-assigned list-assignment table, with
 * no explicit order set here.
 */
using System.Collections.Generic;

using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadListAssignments : TrlDesk_Panel_Load
		{
		public int ListHeaderID = 0;

		public TrlCore_SqlTable_ListAssignment sqllistassignment;

		public TrlDesk_Compact_LoadListAssignments (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51749;
			WindowPreferenceVersion = 1;
			Text = "Load List Assignments";
			}

		public override void LoadData ()
			{
			// ListHeaderID keeps its default of 0 unless the caller assigns it first.
			sqllistassignment.LoadRowsForListHeader (null, ListHeaderID);
			}
		}
	}
