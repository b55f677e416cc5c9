/*
 * Provides a static loader for the releases of one product and a double-click handler for release
 * rows. LoadComboBox filters by product id and sorts by release name. OpenExisting loads the
 * clicked row on the root table and opens the release card as an MDI form.
 */
namespace TrlDeskNet
{
    using System.Data;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_ProductRelease : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_ProductRelease(TrlCore_Context context, TrlCore_SqlTable_ProductRelease sqlproductrelease) : base(context, sqlproductrelease)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_ProductRelease sqlproductrelease { get { return (TrlCore_SqlTable_ProductRelease) sqltable;}}

        public static void LoadComboBox(TrlCore_Context context, int intProductId, ExtDesk_ComboBox combobox)
        {
            TrlCore_SqlTable_ProductRelease sqltable = new TrlCore_SqlTable_ProductRelease( context) ;
			// A blank entry with value -1 always comes first. With no releases for the product,
			// the box holds only that entry; with two releases, it holds three.
			combobox.Add("", -1);
            sqltable.SelectAll();
            // Keeps only rows whose ProductId equals intProductId.
            sqltable.AltWhere( sqltable.ProductId, "=", intProductId);
            sqltable.SetOrder( sqltable.ReleaseName);
            sqltable.SqlLoad();
            for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
            {
                sqltable.GetData(i);
                combobox.Add( sqltable.ReleaseName.Text, sqltable.ReleaseId.Data);
            }
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            TrlDesk_Int_Card_Release card;
            ExtCore_SqlTable sqlrt = sqlproductrelease.FindRootSqlTable();
            sqlrt.GetDataThruView(intRow);
            card = new TrlDesk_Int_Card_Release( context, sqlrt.panelformOwner_Actual);
            card.RecordID = intId;
            card.LaunchAsMDIForm(true, null);
        }
    }
}
