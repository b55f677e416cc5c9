/*
 * Handles a double-click on a quotation row. The root table loads row intRow through its view, and
 * a quotation card owned by that root table's panel opens as a modal dialog for the record id. No
 * search or link overrides are declared.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_Quotation : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_Quotation(TrlCore_Context context, TrlCore_SqlTable_Quotation sqlquotation) : base(context, sqlquotation)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_Quotation sqlquotation { get { return (TrlCore_SqlTable_Quotation) sqltable;}}

        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            TrlDesk_Int_Card_Quotation card;
            ExtCore_SqlTable sqlrt = sqlquotation.FindRootSqlTable();
            sqlrt.GetDataThruView(intRow);
            card = new TrlDesk_Int_Card_Quotation( context, sqlrt.panelformOwner_Actual);
            card.RecordID = intId;
			card.LaunchAsModalDialog();
		}
    }
}
