/*
 * Opens a turf record as an MDI card owned by the root table's actual form, passing only the
 * record id. The class adds no RegisterLinks override of its own.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;
using static ExtCore.Include;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Turf : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Turf(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Turf sqlturf) : base(context, sqlturf)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_Turf sqlturf { get { return (TrlCore_SqlTable_Turf)sqltable; } }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore.ExtCore_SqlTable sqltableRoot = sqlturf.FindRootSqlTable();
            // No row is loaded and no caller table is passed, so the card works from the id alone.
            ExtDesk_Panel_Card CardEditor = new TrlDesk_Card_Turf(context, sqltableRoot.panelformOwner_Actual);
            CardEditor.RecordID = intId;
            CardEditor.LaunchAsMDIForm();
        }
    }
}
