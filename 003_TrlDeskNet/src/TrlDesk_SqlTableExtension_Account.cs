/*
 * Gives the account table a combo box loader, a double-click handler and link registration.
 * LoadComboBox lists every account as bank name plus account name, keyed by AccountId.
 * OpenExisting opens the account card as an MDI form owned by the root table's panel.
 * RegisterLinks, called from the constructor, registers AccountId and AccountName.
 */
namespace TrlDeskNet
{
    using System.Data;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_SqlTableExtension_Account : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_SqlTableExtension_Account(TrlCore_Context context, TrlCore_SqlTable_Account sqlaccount) : base(context, sqlaccount)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_Account sqlaccount { get { return (TrlCore_SqlTable_Account) sqltable;}}

        public static void LoadComboBox(TrlCore_Context context, ExtDesk_ComboBox combobox)
        {
            TrlCore_SqlTable_Account sqltable = new TrlCore_SqlTable_Account( context) ;
            sqltable.SelectAll();
            sqltable.SqlLoad();
            // For BankName "B" and AccountName "Main" the label is "B Main"; an empty result adds
            // no entries.
            for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
            {
                sqltable.GetData(i);
                combobox.Add( sqltable.BankName.Text + " " + sqltable.AccountName.Text, sqltable.AccountId.Data);
            }
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Panel_Card card;
            // No row is loaded through the root table's view here; only its panelformOwner_Actual
            // is used as the card's owner.
            ExtCore_SqlTable sqlrt = sqlaccount.FindRootSqlTable();
            card = new TrlDesk_Card_Account( context, sqlrt.panelformOwner_Actual);
            card.RecordID = intId;
            card.LaunchAsMDIForm(true, null);
        }
        // used in maintaining hotlink to me
        public override void RegisterLinks()
        {
            sqlaccount.AccountId.RegisterLink();
            sqlaccount.AccountName.RegisterLink();
        }

    }
}
