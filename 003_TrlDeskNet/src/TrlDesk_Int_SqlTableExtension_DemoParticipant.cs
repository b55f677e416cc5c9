/*
 * Adapts the demo participant table for the desktop UI. The constructor passes the context and
 * table to the base and then calls RegisterLinks, which has an empty body here. GetSearch builds a
 * search panel bound to the same table. OpenExisting also has an empty body, so double-clicking a
 * row opens nothing.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_DemoParticipant : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_DemoParticipant(TrlCore_Context context, TrlCore_SqlTable_DemoParticipant sqldemoparticipant) : base(context, sqldemoparticipant)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_DemoParticipant sqldemoparticipant { get { return (TrlCore_SqlTable_DemoParticipant) sqltable;}}

        public override object GetSearch()
        {
            TrlDesk_Search_DemoParticipant searchpanel = new TrlDesk_Search_DemoParticipant( context, sqldemoparticipant);
            searchpanel.sqldemoparticipant = sqldemoparticipant;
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
