/*
 * Loads one event's order lines, filtered on the joined order's EventId and sorted by order date
 * then OrderId, and logs the filter text.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadOrderLines_ForEvent : TrlDesk_Panel_Load
		{
		public int EventID = 0;

		public TrlCore_SqlTable_OrderLine sqlorderline;

		public TrlDesk_Compact_LoadOrderLines_ForEvent (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51757;
			WindowPreferenceVersion = 1;
			Text = "Load Order Lines";
			}

		public override void LoadData ()
			{
			// Both the order and the filter use columns of the joined order table, not of the
			// order-line table.
			sqlorderline.SetDateSequenceOrder (sqlorderline.sqlorder.OrderDate, sqlorderline.sqlorder.OrderId);

			string strMutableWhere = sqlorderline.AltWhere (sqlorderline.sqlorder.EventId, "=", EventID);
			sqlorderline.SqlLoad ();

			strMutableWhere = sqlorderline.AltWhere (sqlorderline.sqlorder.EventId, "=", EventID);
			// Writes the filter text, with its source location, to the console-output text file.
			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly (context, "strwhere:  " + strMutableWhere, ExtCore_Debug.GetSourceLoc());
			}
		}
	}
