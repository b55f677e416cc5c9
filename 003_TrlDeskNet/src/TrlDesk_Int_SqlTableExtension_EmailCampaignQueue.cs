/*
 * Wires the email campaign queue table into the desktop UI. GetSearch gives a search panel this
 * table. OpenExisting loads the clicked row on the root table, then opens a modal card that is
 * told which table called it. The constructor's RegisterLinks call registers links on
 * EmailCampaignQueueId and CampaignName.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_EmailCampaignQueue : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_EmailCampaignQueue(TrlCore_Context context, TrlCore_SqlTable_EmailCampaignQueue sqlemailcampaignqueue) : base(context, sqlemailcampaignqueue)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_EmailCampaignQueue sqlemailcampaignqueue { get { return (TrlCore_SqlTable_EmailCampaignQueue) sqltable;}}

        public override object GetSearch()
        {
            TrlDesk_Search_EmailCampaignQueue searchpanel = new TrlDesk_Search_EmailCampaignQueue( context);
            searchpanel.sqlemailcampaignqueue = sqlemailcampaignqueue;
            return searchpanel;
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            // Works on the root table found from this one: row intRow is loaded through the root
            // table's view before the card is built, and the card's owner is taken from that root
            // table.
            ExtCore_SqlTable sqlrt = sqlemailcampaignqueue.FindRootSqlTable();
            sqlrt.GetDataThruView(intRow);
            TrlDesk_Int_Card_EmailCampaignQueue card = new TrlDesk_Int_Card_EmailCampaignQueue( context, sqlrt.panelformOwner_Actual);
            // Gives the card this table as its caller, in addition to the record id set on the
            // next line.
            card.sqlemailcampaignqueuecaller = sqlemailcampaignqueue;
            card.RecordID = intId;
            card.LaunchAsModalDialog();
	        card.FreeResources();
        }
        // used in maintaining hotlink to me
        public override void RegisterLinks()
        {
            sqlemailcampaignqueue.EmailCampaignQueueId.RegisterLink();
            sqlemailcampaignqueue.CampaignName.RegisterLink();
        }
    }
}
