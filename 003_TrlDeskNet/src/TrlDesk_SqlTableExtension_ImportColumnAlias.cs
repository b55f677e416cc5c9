/*
 * Opens import column alias records as a modal card and keeps the grid's table in step with what
 * the card saves. OpenExisting keeps the card in a field for the length of the dialog and
 * registers delete and update callbacks on it. Those callbacks run while the dialog is open and
 * read that field. The field is therefore set before launch and cleared only after FreeResources.
 */
using ExtCore;
using ExtDeskNet;
using static ExtCore.Include;
using TrlCore;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.Data.SqlClient;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ImportColumnAlias : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_ImportColumnAlias(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ImportColumnAlias sqlimportcolumnalias) : base(context, sqlimportcolumnalias)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_ImportColumnAlias sqlimportcolumnalias { get { return (TrlCore_SqlTable_ImportColumnAlias)sqltable; } } // sqlimportcolumnalias
        /// <summary>
        /// Non-null only between creation and the end of OpenExisting; OnRecordUpdated reads
        /// ctlMapTo from it, so that callback depends on a card session being open.
        /// </summary>
        private TrlDesk_Card_ImportColumnAlias cardAlias;

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable sqltableRoot = sqlimportcolumnalias.FindRootSqlTable();

            cardAlias = new TrlDesk_Card_ImportColumnAlias(context
                                               , sqltableRoot.panelformOwner_Actual
                                               );
            cardAlias.RecordID = intId;
            // Both callbacks are registered before the modal launch, since they fire from inside
            // it.
            cardAlias.RegisterRecordDeleted(OnRecordDeleted);
            cardAlias.RegisterRecordUpdated(OnRecordUpdated);
            cardAlias.LaunchAsModalDialog();
            cardAlias.FreeResources();
            cardAlias = null;
        }
        public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            // The card's table carries the deleted id. The current row here must hold the same id,
            // for example both 42, or an exception is thrown instead of removing a row.
            int intId = sqltable.descintegerIdentity.Data;
            if (sqlimportcolumnalias.ImportAliasId.Data != intId)
                throw new ExtCore_Exception("IDs not in sync");
            sqlimportcolumnalias.RemoveCurrentDataRow();
        }

        public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            // Copies the saved values from the card's table into the current row, then mirrors the
            // card's map-to text into the linked import column's name before writing the row back
            // with SetData.
            this.sqlimportcolumnalias.CopySelected(sqltable, true, true);
            sqlimportcolumnalias.sqlimportcolumn.ColumnName.Text = cardAlias.ctlMapTo.Text;
            sqlimportcolumnalias.SetData();
        }
        public override void RegisterLinks()
        {
            sqlimportcolumnalias.ImportAliasId.RegisterLink();
            sqlimportcolumnalias.Alias.RegisterLink();
        } // RegisterLinks
    }
}
