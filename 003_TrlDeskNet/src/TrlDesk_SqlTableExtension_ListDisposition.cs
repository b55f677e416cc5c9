/*
 * Opens the list disposition card for one row and writes the card's result back. OpenExisting
 * loads the root table's row and builds the card under this table's own form owner. It passes
 * caller details only when this table is the root. Only when the dialog returns OK does it copy
 * the card's selection into this table and call SetData on the root table. The card is freed in
 * every case.
 */
using System.Windows.Forms;
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ListDisposition : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_ListDisposition(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ListDisposition sqllistdisposition)
               : base(context, sqllistdisposition)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_ListDisposition sqllistdisposition { get { return (TrlCore.TrlCore_SqlTable_ListDisposition)sqltable; } }


        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable oSqlTableRoot = sqllistdisposition.FindRootSqlTable();
            oSqlTableRoot.GetDataThruView(intRow);

            // The owner here is this table's panelformOwner, not the root table's
            // panelformOwner_Actual that sibling tables use.
            TrlDesk_Card_ListDisposition oPanelCard_ListDisposition = new TrlDesk_Card_ListDisposition(context, sqllistdisposition.panelformOwner);
            oPanelCard_ListDisposition.RecordID = intId;

            if (oSqlTableRoot == sqllistdisposition)
            {
                oPanelCard_ListDisposition.CallerDataRow = oSqlTableRoot.drow;
                oPanelCard_ListDisposition.sqltableCaller = ExtCore_SqlTable.GetReference_Static(context, oSqlTableRoot);
            }

            DialogResult oResult = oPanelCard_ListDisposition.LaunchAsModalDialog();

            // Because of the finally block, the card is freed after an early return on a non-OK
            // result and also if CopySelected or SetData throws.
            try
            {
                if (oResult != DialogResult.OK) return;

                // The copy reads from the card's own disposition table into this one. SetData is
                // then called on the root table, which need not be this table.
                sqllistdisposition.CopySelected(oPanelCard_ListDisposition.sqllistdisposition, true, false);
                oSqlTableRoot.SetData();




            }
            finally
            {
                oPanelCard_ListDisposition.FreeResources();
            }

        }
     

    }
}
