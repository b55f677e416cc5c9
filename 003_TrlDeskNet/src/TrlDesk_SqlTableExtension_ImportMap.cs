/*
 * Links the ImportMap table's id and name columns and opens a map record as an MDI card.
 * OpenExisting loads the clicked row into the root table. It then gives the card the record id and
 * this table as its caller before launching.
 */
using ExtCore;
using ExtDeskNet;
using static ExtCore.Include;
using TrlCore;
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ImportMap : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_ImportMap(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ImportMap sqlimportmap) : base(context, sqlimportmap)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_ImportMap sqlimportmap { get { return (TrlCore_SqlTable_ImportMap)sqltable; } }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable sqltableRoot;
            sqltableRoot = sqlimportmap.FindRootSqlTable();
            // Positions the root table on the clicked grid row before the card is built on the
            // root's actual owner form.
            sqltableRoot.GetDataThruView(intRow);
            TrlDesk_Card_ImportMap CardEditor = new TrlDesk_Card_ImportMap(context, sqltableRoot.panelformOwner_Actual);
            CardEditor.RecordID = intId;
            // Passing this table as caller gives the card the grid table it was opened from.
            CardEditor.sqlimportmapCaller = sqlimportmap;
            CardEditor.LaunchAsMDIForm(true);
            return;
        }

        public override void RegisterLinks()
        {
            sqlimportmap.ImportMapId.RegisterLink();
            sqlimportmap.MapName.RegisterLink();
        } // RegisterLinks
    }
}
