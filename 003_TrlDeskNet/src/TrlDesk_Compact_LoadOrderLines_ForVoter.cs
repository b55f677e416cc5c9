/*
 * Loads one voter's order lines into a caller-assigned order-line table, filtering and sorting
 * through the joined order table.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadOrderLines_ForVoter : TrlDesk_Panel_Load
		{
		public int VoterID = 0;

		public TrlCore_SqlTable_OrderLine sqlorderline;

		public TrlDesk_Compact_LoadOrderLines_ForVoter (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51758;
			WindowPreferenceVersion = 1;
			Text = "Load Order Lines";
			}

		public override void LoadData ()
			{
			// Sorts by order date with OrderId breaking ties; both columns belong to the joined
			// order, not the line.
			sqlorderline.SetDateSequenceOrder (sqlorderline.sqlorder.OrderDate, sqlorderline.sqlorder.OrderId);
			sqlorderline.AltWhere (sqlorderline.sqlorder.VoterId, "=", VoterID);
			sqlorderline.SqlLoad ();
			}
		}
	}
