/*
 * Loads one event's orders into a caller-assigned order table, sorted by order date with OrderId
 * breaking ties.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadOrders_ForEvent : TrlDesk_Panel_Load
		{
		public int EventID = 0;

		public TrlCore_SqlTable_Order sqlorder;

		public TrlDesk_Compact_LoadOrders_ForEvent (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51759;
			WindowPreferenceVersion = 1;
			Text = "Load Orders";
			}

		public override void LoadData ()
			{
			// Set before LoadRowsForEvent, which runs the query.
			sqlorder.SetDateSequenceOrder (sqlorder.OrderDate, sqlorder.OrderId);
			sqlorder.LoadRowsForEvent (null, EventID);
			}
		}
	}
