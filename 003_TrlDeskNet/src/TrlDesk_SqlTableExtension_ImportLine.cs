/*
 * Opens a single import line for editing, but only when the line splits into exactly as many
 * comma-separated fields as the job has columns. The check uses the row loaded through the root
 * table; on a mismatch an error is shown and nothing opens. The modal card gets the calling line
 * table and, when the new import feature is on, the job column table as well.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;
using static ExtCore.Include;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ImportLine : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_ImportLine(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ImportLine sqlimportline) : base(context, sqlimportline)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_ImportLine sqlimportline { get { return (TrlCore_SqlTable_ImportLine)sqltable; } }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable sqltableRoot;
            sqltableRoot = sqlimportline.FindRootSqlTable();
            sqltableRoot.GetDataThruView(intRow);
            TrlDesk_Card_ImportLine CardEditor;

            string strLineText = sqlimportline.LineText.Text;
            // For example, a line that parses to four fields against five job column rows fails
            // the check below, and no card is created.
            string[] arraystrParse = ExtCore_Util.ParseDelimited(context, strLineText, ',');

            if (sqlimportline.sqlimportjobcolumn.dtable.Rows.Count != arraystrParse.Length)
            {
                ExtDesk_MessageBox.DisplayError("This import line contains an incorrect number of columns, and is unsuitable for use.  It will be skipped during the import process.");
                return;
            }

            // Created only after the column check passes, so a rejected line leaves nothing to
            // free.
            CardEditor = new TrlDesk_Card_ImportLine(context, sqltableRoot.panelformOwner_Actual);

            CardEditor.RecordID = intId;
            CardEditor.sqlimportlineCaller = sqlimportline;
            // The column definitions reach the card only under the new import feature; otherwise
            // that property is not set here.
            if (Include.NewImportFeature == true)
                CardEditor.sqlimportjobcolumn = sqlimportline.sqlimportjobcolumn;
            CardEditor.LaunchAsModalDialog(true);
            CardEditor.FreeResources();
            return;
        }
        public override void RegisterLinks()
        {
            sqlimportline.ImportLineId.RegisterLink();
            sqlimportline.LineNumber.RegisterLink();
        } // RegisterLinks
    }
}
