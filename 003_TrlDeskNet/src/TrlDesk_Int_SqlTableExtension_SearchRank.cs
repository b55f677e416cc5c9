/*
 * Binds the search rank table to the desktop UI. GetSearch builds a search panel from the context
 * and this table and also sets its sqlsearchrank property. OpenExisting and RegisterLinks are
 * overridden with empty bodies, so double-clicking does nothing and the constructor's
 * RegisterLinks call registers no links.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_SearchRank : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_SearchRank(TrlCore_Context context, TrlCore_SqlTable_SearchRank sqlsearchrank) : base(context, sqlsearchrank)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_SearchRank sqlsearchrank { get { return (TrlCore_SqlTable_SearchRank) sqltable;}}

        public override object GetSearch()
        {
            TrlDesk_Search_SearchRank searchpanel = new TrlDesk_Search_SearchRank( context, sqlsearchrank);
            searchpanel.sqlsearchrank = sqlsearchrank;
            return searchpanel;
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
        }
        // used in maintaining hotlink to me
        public override void RegisterLinks()
        {
        }

    }
}
