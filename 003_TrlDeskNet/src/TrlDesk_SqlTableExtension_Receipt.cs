/*
 * Gives a receipt table a search panel but no card. GetSearch builds a receipt search bound to
 * this table. OpenExisting returns without using its row or id, and RegisterLinks registers no
 * columns, although the constructor still calls it.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_Receipt : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_Receipt(TrlCore_Context context,
	            TrlCore_SqlTable_Receipt sqlreceipt)
			: base(context, sqlreceipt)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_Receipt sqlreceipt
		{
			get	{ return (TrlCore_SqlTable_Receipt) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			TrlDesk_Search_Receipt receiptsearch;

			receiptsearch = new TrlDesk_Search_Receipt(context);
			// Hands the search this extension's own table instance.
			receiptsearch.sqlreceipt = sqlreceipt;

			return receiptsearch;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow, int intId)
		{
			// Opening a receipt row shows nothing.
			return;
		}

		// ---------------------------------------------------------------
		public override void RegisterLinks()
		{
		}
	} // TrlDesk_SqlTableExtension_Receipt
}// namespace
