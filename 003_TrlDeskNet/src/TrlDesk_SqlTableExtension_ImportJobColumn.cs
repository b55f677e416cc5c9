/*
 * Opens an import job column record in a modal card wired to its parent job, the calling column
 * table and the import type. After the card closes and is freed, the owning import job card
 * recomputes its enabled flags. That step casts the owner form directly, so this table must be
 * owned by a TrlDesk_Card_ImportJob or an InvalidCastException is thrown after the dialog.
 */
using ExtCore;
using ExtDeskNet;
using static ExtCore.Include;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ImportJobColumn : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_ImportJobColumn(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn) : base(context, sqlimportjobcolumn)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn { get { return (TrlCore_SqlTable_ImportJobColumn)sqltable; } } // sqlimportjobcolumn
        public override void OpenExisting(int intRow, int intId)
        {

            ExtCore_SqlTable sqltableRoot;
            sqltableRoot = sqlimportjobcolumn.FindRootSqlTable();
            sqltableRoot.GetDataThruView(intRow);
            TrlDesk_Card_ImportJobColumn CardEditor = new TrlDesk_Card_ImportJobColumn(context, sqltableRoot.panelformOwner_Actual);
            CardEditor.RecordID = intId;
            // The card gets the parent job table, this column table as caller, and the import type
            // before launch, since the modal call does not return until the card closes.
            CardEditor.sqlimportjob = sqlimportjobcolumn.sqlimportjob;
            CardEditor.sqlimportjobcolumnCaller = sqlimportjobcolumn;
            CardEditor.ImportTypeId = sqlimportjobcolumn.ImportTypeId;
            CardEditor.LaunchAsModalDialog(true);
            CardEditor.FreeResources();
            // Runs only after the modal dialog returns, so the job card's flags reflect whatever
            // the column card changed.
            TrlDesk_Card_ImportJob CardCaller = (TrlDesk_Card_ImportJob)sqlimportjobcolumn.panelformOwner;
            CardCaller.SetFlagsEnableStatus();
            return;
        }
        public override void RegisterLinks()
        {
            sqlimportjobcolumn.ImportJobColumnId.RegisterLink();
            sqlimportjobcolumn.Label.RegisterLink();
        } // RegisterLinks
    }
}
