/*
 * Loads the voter rows of one list header in ListVoterId order; the window title uses the
 * context's plural voter title.
 */
using System.Collections.Generic;

using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadListVoter : TrlDesk_Panel_Load
		{
		public int ListHeaderID = 0;

		public TrlCore_SqlTable_ListVoter sqllistvoter;

		public TrlDesk_Compact_LoadListVoter (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51750;
			WindowPreferenceVersion = 1;
			Text = "Load List " + context.global.VoterTitlePlural;
			}

		public override void LoadData ()
			{
			// Filter and order are both set before SqlLoad, which runs the query with them.
			sqllistvoter.Where_RowsForListHeader (ListHeaderID);
			sqllistvoter.SetOrder (sqllistvoter.ListVoterId);
			sqllistvoter.SqlLoad ();
			}
		}
	}
