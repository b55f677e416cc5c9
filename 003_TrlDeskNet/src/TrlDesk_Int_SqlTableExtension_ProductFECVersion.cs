/*
 * Offers a static loader that fills a combo box with product versions. The class adds no overrides
 * beyond the typed context and table properties.
 */
namespace TrlDeskNet
{
    using System.Data;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_ProductFECVersion : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_ProductFECVersion(TrlCore_Context context, TrlCore_SqlTable_ProductFECVersion sqlproductfecversion) : base(context, sqlproductfecversion)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_ProductFECVersion sqlproductfecversion { get { return (TrlCore_SqlTable_ProductFECVersion) sqltable;}}

        public static void LoadComboBox_Core(TrlCore_Context context, ExtDesk_ComboBox combobox)
        {
            TrlCore_SqlTable_ProductFECVersion sqltable;
			// Reads the table returned by context.global.GetProductVersions without querying it
			// here. Each row adds ProductVersionName as the label and ProductVersionId as the
			// value; GetData(i) moves that table's current row.
			sqltable = context.global.GetProductVersions();
            for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
            {
                sqltable.GetData(i);
                combobox.Add( sqltable.ProductVersionName.Text, sqltable.ProductVersionId.Data);
            }
        }
    }
}
