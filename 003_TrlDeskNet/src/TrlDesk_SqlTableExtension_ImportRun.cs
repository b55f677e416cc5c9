/*
 * Links the ImportRun table's id and run-number columns and opens a run record as an MDI card.
 * OpenExisting loads the clicked row into the root table, then hands the card the record id and
 * this table as caller.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrailBlazer;
using TrlCore;
using static ExtCore.Include;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ImportRun : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_ImportRun(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ImportRun sqlimportrun) : base(context, sqlimportrun)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_ImportRun sqlimportrun { get { return (TrlCore_SqlTable_ImportRun)sqltable; } }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable sqltableRoot;
            sqltableRoot = sqlimportrun.FindRootSqlTable();
            // Loads the clicked grid row into the root table before the card is created from the
            // root's actual owner form.
            sqltableRoot.GetDataThruView(intRow);
            TrlDesk_Card_ImportRun CardEditor = new TrlDesk_Card_ImportRun(context, sqltableRoot.panelformOwner_Actual);
            CardEditor.RecordID = intId;
            // The card receives this run table, not the root, as its caller.
            CardEditor.sqlimportrunCaller = sqlimportrun;
            CardEditor.LaunchAsMDIForm(true);
            return;
        }

        public override void RegisterLinks()
        {
            sqlimportrun.ImportRunId.RegisterLink();
            sqlimportrun.ImportRunNumber.RegisterLink();
        } // RegisterLinks
    }
}
