/*
 * Gives a pledge header table a search panel but no card. GetSearch builds a pledge header search
 * bound to this table. OpenExisting returns at once without using its row or id, and RegisterLinks
 * registers no columns.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_PledgeHeader : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_PledgeHeader(TrlCore_Context context,
	            TrlCore_SqlTable_PledgeHeader sqlpledgeheader)
			: base(context, sqlpledgeheader)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_PledgeHeader sqlpledgeheader
		{
			get	{ return (TrlCore_SqlTable_PledgeHeader) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			TrlDesk_Search_PledgeHeader pledgeheadersearch;

			pledgeheadersearch = new TrlDesk_Search_PledgeHeader(context);
			// Binds the search to this extension's own table instance.
			pledgeheadersearch.sqlpledgeheader = sqlpledgeheader;

			return pledgeheadersearch;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow, int intId)
		{
			// Opening a pledge header row shows nothing.
			return;
		}

		// ---------------------------------------------------------------
		public override void RegisterLinks()
		{
		}
	} // TrlDesk_SqlTableExtension_PledgeHeader
}// namespace
