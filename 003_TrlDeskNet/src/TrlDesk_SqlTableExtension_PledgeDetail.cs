/*
 * Gives a pledge detail table a search panel but no card. GetSearch builds a pledge detail search
 * bound to this table. OpenExisting returns at once, so the row and id it receives lead nowhere,
 * and RegisterLinks registers no columns.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_PledgeDetail : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_PledgeDetail(TrlCore_Context context,
	            TrlCore_SqlTable_PledgeDetail sqlpledgedetail)
			: base(context, sqlpledgedetail)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_PledgeDetail sqlpledgedetail
		{
			get	{ return (TrlCore_SqlTable_PledgeDetail) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			TrlDesk_Search_PledgeDetail pledgedetailsearch;

			pledgedetailsearch = new TrlDesk_Search_PledgeDetail(context);
			// Hands the search this extension's own table instance rather than a new one.
			pledgedetailsearch.sqlpledgedetail = sqlpledgedetail;

			return pledgedetailsearch;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow, int intId)
		{
			// Opening a pledge detail row shows nothing.
			return;
		}

		// ---------------------------------------------------------------
		public override void RegisterLinks()
		{
		}
	} // TrlDesk_SqlTableExtension_PledgeDetail
}// namespace
