/*
 * Gives the internal product table a static combo box loader and a double-click handler.
 * LoadComboBox queries all products sorted by name and fills the box with name and id pairs.
 * OpenExisting loads the clicked row on the root table and opens the product card as an MDI form.
 */
namespace TrlDeskNet
{
    using System.Data;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_Product : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_Product(TrlCore_Context context, TrlCore_SqlTable_ProductInternal sqlproduct) : base(context, sqlproduct)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_ProductInternal sqlproduct { get { return (TrlCore_SqlTable_ProductInternal) sqltable;}}

        public static void LoadComboBox(TrlCore_Context context, ExtDesk_ComboBox combobox)
        {
            TrlCore_SqlTable_ProductInternal sqltable = new TrlCore_SqlTable_ProductInternal( context) ;
            sqltable.SelectAll();
            // Sorts by Name, then by ProductId, so products that share a name keep a fixed order
            // by id.
            sqltable.SetOrder( sqltable.Name, sqltable.ProductId);
            sqltable.SqlLoad();
            for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
            {
                sqltable.GetData(i);
                combobox.Add( sqltable.Name.Text, sqltable.ProductId.Data);
            }
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            TrlDesk_Int_Card_Product card;
            // The card's owner comes from the root table, whose row intRow is first loaded through
            // its view.
            ExtCore_SqlTable sqlrt = sqlproduct.FindRootSqlTable();
            sqlrt.GetDataThruView(intRow);
            card = new TrlDesk_Int_Card_Product( context, sqlrt.panelformOwner_Actual);
            card.RecordID = intId;
            card.LaunchAsMDIForm(true, null);
        }
    }
}
