/*
 * Loads list header rows sorted by description into a caller-assigned table; this panel sets no
 * filter.
 */
using System.Collections.Generic;

using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadListHeader : TrlDesk_Panel_Load
		{
		public TrlCore_SqlTable_ListHeader sqllistheader;

		public TrlDesk_Compact_LoadListHeader (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 53045;
			WindowPreferenceVersion = 1;
			Text = "Load List";
			}

		public override void LoadData ()
			{
			// The id in second place fixes the order when two lists share a description.
			sqllistheader.SetOrder (sqllistheader.Description, sqllistheader.ListHeaderId);
			sqllistheader.SqlLoad ();
			}
		}
	}
