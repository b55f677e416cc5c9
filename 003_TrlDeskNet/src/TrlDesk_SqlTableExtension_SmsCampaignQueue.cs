/*
 * Opens SMS campaign queue entries through the root table. OpenExisting finds the root of the
 * table chain and loads the clicked row through the root's view. It then shows a queue card owned
 * by the root's actual owner form, with this table passed as the caller. GetSearch returns null,
 * and RegisterLinks is not overridden here.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_SmsCampaignQueue : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_SmsCampaignQueue(TrlCore_Context context,
	            TrlCore_SqlTable_SmsCampaignQueue sqlsmscampaignqueue)
			: base(context, sqlsmscampaignqueue)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_SmsCampaignQueue sqlsmscampaignqueue
		{
			get	{ return (TrlCore_SqlTable_SmsCampaignQueue) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			// Returns null in place of a search object.
			return null;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow, int intId)
		{
			TrlDesk_Int_Card_SmsCampaignQueue panelcard;
			ExtCore_SqlTable sqlInt;

			sqlInt = sqlsmscampaignqueue.FindRootSqlTable();
			// Loads row intRow through the root's view before the card is created, so intRow is
			// taken as a view position.
			sqlInt.GetDataThruView(intRow);

			panelcard = new TrlDesk_Int_Card_SmsCampaignQueue(context,
				sqlInt.panelformOwner_Actual);
			// Passes this queue table, not the root, as the card's caller.
			panelcard.sqlsmscampaignqueuecaller = sqlsmscampaignqueue;

			panelcard.RecordID = intId;
			panelcard.LaunchAsModalDialog();
			panelcard.FreeResources();
		}

	} // TrlDesk_SqlTableExtension_SmsCampaignQueue
}// namespace
