/*
 * Connects the search phrase table to the desktop UI. GetSearch returns a search panel bound to
 * this table. OpenExisting shows the phrase card for the record id as a modal dialog and releases
 * it afterwards. RegisterLinks, run by the constructor, registers the SearchPhraseId link.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_SearchPhrase : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_SearchPhrase(TrlCore_Context context, TrlCore_SqlTable_SearchPhrase sqlsearchphrase) : base(context, sqlsearchphrase)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_SearchPhrase sqlsearchphrase { get { return (TrlCore_SqlTable_SearchPhrase) sqltable;}}

        public override object GetSearch()
        {
            // The panel's constructor gets only the context; the table is attached through the
            // sqlsearchphrase property on the next line.
            TrlDesk_Search_SearchPhrase searchpanel = new TrlDesk_Search_SearchPhrase( context);
            searchpanel.sqlsearchphrase = sqlsearchphrase;
            return searchpanel;
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Panel_Card card = new TrlDesk_Int_Card_SearchPhrase( context, sqltable.panelformOwner);
            card.RecordID = intId;
            card.LaunchAsModalDialog();
	        card.FreeResources();
        }
        // used in maintaining hotlink to me
        public override void RegisterLinks()
        {
            sqlsearchphrase.SearchPhraseId.RegisterLink();
        }

    }
}
