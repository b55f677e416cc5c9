/*
 * Connects the account type table to desktop actions. A double-click opens the account type card
 * as a prepared modal dialog and frees it afterwards. RegisterLinks, called from the constructor,
 * registers links on AccountTypeId and AccountType.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_SqlTableExtension_AccountType : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_SqlTableExtension_AccountType(TrlCore_Context context, TrlCore_SqlTable_AccountType sqlaccounttype) : base(context, sqlaccounttype)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_AccountType sqlaccounttype { get { return (TrlCore_SqlTable_AccountType) sqltable;}}
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            // The owner is taken directly from this table's panelformOwner_Actual, without looking
            // up a root table first.
            ExtDesk_Panel_Card card = new TrlDesk_Card_AccountType( context, sqlaccounttype.panelformOwner_Actual);
            card.RecordID = intId;
            card.Prepare();
            card.LaunchAsModalDialog();
            card.FreeResources();

        }
        // used in maintaining hotlink to me
        public override void RegisterLinks()
        {
            sqlaccounttype.AccountTypeId.RegisterLink();
            sqlaccounttype.AccountType.RegisterLink();
        }
    }
}
