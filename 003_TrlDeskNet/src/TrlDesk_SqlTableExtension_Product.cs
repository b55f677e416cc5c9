/*
 * Connects a product table to the desktop UI. GetSearch builds a product search bound to this
 * table, and RegisterLinks makes the id and description columns links. OpenExisting opens the
 * product card for one record id as a modal dialog and frees it once the dialog returns. The
 * dialog's result is not read, so no values are copied back into this table here.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_Product : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_Product(TrlCore_Context context,
	            TrlCore_SqlTable_Product sqlproduct)
			: base(context, sqlproduct)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_Product sqlproduct
		{
			get	{ return (TrlCore_SqlTable_Product) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			TrlDesk_Search_Product productsearch;

			productsearch = new TrlDesk_Search_Product(context);
			productsearch.sqlproduct = sqlproduct;

			return productsearch;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow,int intId)
		{
			ExtDesk_Panel_Card panelcard;

			panelcard = new TrlDesk_Card_Product(context,
				sqlproduct.panelformOwner_Actual);
			// The card receives only the record id; intRow plays no part in opening it.
			panelcard.RecordID = intId;
			panelcard.LaunchAsModalDialog();
			panelcard.FreeResources();
		}

		// ---------------------------------------------------------------
		public override void RegisterLinks()
		{
			// Called from the constructor, so the links are in place before any search or card is
			// opened.
			sqlproduct.ProductId.RegisterLink();
			sqlproduct.Description.RegisterLink();
		}
	} // TrlDesk_SqlTableExtension_Product
}// namespace
