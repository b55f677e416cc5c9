/*
 * Handles a double-click on an account transfer row. It builds the transfer card owned by the root
 * table's panel, sets the record id, calls Prepare, shows the card as a modal dialog and then
 * releases its resources.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_SqlTableExtension_AccountTransfer : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_SqlTableExtension_AccountTransfer(TrlCore_Context context, TrlCore_SqlTable_AccountTransfer sqlaccounttransfer) : base(context, sqlaccounttransfer)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_AccountTransfer sqlaccounttransfer { get { return (TrlCore_SqlTable_AccountTransfer) sqltable;}}
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Panel_Card card;
            ExtCore_SqlTable sqlrt = sqlaccounttransfer.FindRootSqlTable();
            card = new TrlDesk_Card_AccountTransfer( context, sqlrt.panelformOwner_Actual);
            card.RecordID = intId;
            // Prepare runs after RecordID is set and before the dialog is launched.
            card.Prepare();
            card.LaunchAsModalDialog();
            card.FreeResources();

        }
    }
}
