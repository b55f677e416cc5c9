/*
 * Connects an SMS campaign table to the desktop UI. GetSearch builds a campaign search bound to
 * this table, and RegisterLinks makes the id and campaign name columns links. OpenExisting hands
 * the campaign card this table as sqlsmscampaigncaller, then opens it modally for a record id. The
 * card is freed once the dialog returns, and the dialog result is not read here.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_SmsCampaign : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_SmsCampaign(TrlCore_Context context,
	            TrlCore_SqlTable_SmsCampaign sqlsmscampaign)
			: base(context, sqlsmscampaign)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_SmsCampaign sqlsmscampaign
		{
			get	{ return (TrlCore_SqlTable_SmsCampaign) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			TrlDesk_Search_SmsCampaign smscampaignsearch;

			smscampaignsearch = new TrlDesk_Search_SmsCampaign(context);
			smscampaignsearch.sqlsmscampaign = sqlsmscampaign;

			return smscampaignsearch;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow,int intId)
		{
			TrlDesk_Card_SmsCampaign panelcard;

			panelcard = new TrlDesk_Card_SmsCampaign(context,
				sqlsmscampaign.panelformOwner);
			panelcard.RecordID = intId;

			// Gives the card a reference to the calling table, so the card can reach the same
			// table instance this extension wraps.
			panelcard.sqlsmscampaigncaller = sqlsmscampaign;

			panelcard.LaunchAsModalDialog();
			panelcard.FreeResources();
		}

		// ---------------------------------------------------------------
		public override void RegisterLinks()
		{
			// Runs from the constructor, so the links exist before any search or card is opened.
			sqlsmscampaign.SmsCampaignId.RegisterLink();
			sqlsmscampaign.CampaignName.RegisterLink();
		}
	} // TrlDesk_SqlTableExtension_SmsCampaign
}// namespace
