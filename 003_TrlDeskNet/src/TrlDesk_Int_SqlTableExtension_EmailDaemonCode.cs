/*
 * Attaches desktop behaviour to the email daemon code table. GetSearch returns null, so no search
 * panel is offered. OpenExisting shows the card for the clicked record id as a modal dialog owned
 * by this table's panelformOwner and releases it afterwards.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_EmailDaemonCode : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_EmailDaemonCode(TrlCore_Context context, TrlCore_SqlTable_EmailDaemonCode sqlemaildaemoncode) : base(context, sqlemaildaemoncode)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_EmailDaemonCode sqlemaildaemoncode { get { return (TrlCore_SqlTable_EmailDaemonCode) sqltable;}}

        public override object GetSearch()
        {
            return null;
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Panel_Card card = new TrlDesk_Int_Card_EmailDaemonCode( context, sqltable.panelformOwner);
            // RecordID is set before LaunchAsModalDialog; intRow is not used in this handler.
            card.RecordID = intId;
            card.LaunchAsModalDialog();
	        card.FreeResources();
        }
    }
}
