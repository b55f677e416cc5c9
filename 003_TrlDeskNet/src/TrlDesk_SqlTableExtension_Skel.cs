/*
 * A minimal table extension. GetSearch returns a search bound to this table. OpenExisting returns
 * without opening anything, and RegisterLinks registers nothing, though the constructor still
 * calls it as the other extensions do.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_Skel : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_Skel(TrlCore_Context context,
	            TrlCore_SqlTable_Skel sqlskel)
			: base(context, sqlskel)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_Skel sqlskel
		{
			get	{ return (TrlCore_SqlTable_Skel) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			TrlDesk_Search_Skel skelsearch;

			skelsearch = new TrlDesk_Search_Skel(context);
			// Hands the search this extension's own table instance.
			skelsearch.sqlskel = sqlskel;

			return skelsearch;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow, int intId)
		{
			// Opening a row shows nothing.
			return;
		}

		// ---------------------------------------------------------------
		public override void RegisterLinks()
		{
		}
	} // TrlDesk_SqlTableExtension_Skel
}// namespace
