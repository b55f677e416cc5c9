/*
 * Loads one voter's email messages, production rows only, into a caller-assigned table, sorted by
 * creation date with MessageId breaking ties.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadMessages : TrlDesk_Panel_Load
		{
		public int VoterId = 0;

		public TrlCore_SqlTable_EmailMessage sqlemailmessage;

		public TrlDesk_Compact_LoadMessages (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51756;
			WindowPreferenceVersion = 1;
			Text = "Load Messages";
			}

		public override void LoadData ()
			{
			// The production-only restriction is built inside this filter method from VoterId
			// alone.
			sqlemailmessage.Where_RowsForVoter_ProductionOnly (VoterId);
			sqlemailmessage.SetDateSequenceOrder (sqlemailmessage.DateCreated, sqlemailmessage.MessageId);
			sqlemailmessage.SqlLoad ();
			}
		}
	}
