/*
 * Loads one voter's orders into a caller-assigned order table, sorted by order date with OrderId
 * breaking ties.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadOrders_ForVoter : TrlDesk_Panel_Load
		{
		public int VoterID = 0;

		public TrlCore_SqlTable_Order sqlorder;

		public TrlDesk_Compact_LoadOrders_ForVoter (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51760;
			WindowPreferenceVersion = 1;
			Text = "Load Orders";
			}

		public override void LoadData ()
			{
			sqlorder.SetDateSequenceOrder (sqlorder.OrderDate, sqlorder.OrderId);
			// VoterID defaults to 0; set it before LoadData runs.
			sqlorder.LoadRowsForVoter (null, VoterID);
			}
		}
	}
