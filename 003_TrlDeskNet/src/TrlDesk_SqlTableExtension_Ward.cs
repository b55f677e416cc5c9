/*
 * Links the Ward table's WardId and Ward columns and opens a ward record as an MDI card.
 * OpenExisting saves the desk's window state and loads the clicked row into the root table. It
 * gives the card that row, a reference to the root table and the ward name as its title. Once the
 * launch returns, it writes the saved window state back.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrailBlazer;
using TrlCore;
using static ExtCore.Include;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Ward : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Ward(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Ward sqlward) : base(context, sqlward)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_Ward sqlward { get { return (TrlCore_SqlTable_Ward)sqltable; } }

        public override Object GetSearch()
        {
            // No search editor is offered for wards; callers receive null.
            return null;
        }

        public override void OpenExisting(int intRow, int intId)
        {
            // Saved before the card is launched and restored at the end, so the desk's window
            // state after this method matches what it was before.
            FormWindowState FormWindowStateOriginal = (FormWindowState)context.GlobalDesk().FormWindowState;
            ExtCore_SqlTable sqltableRoot;
            sqltableRoot = sqlward.FindRootSqlTable();
            sqltableRoot.GetDataThruView(intRow);
            TrlDesk_Card_Ward CardEditor = new TrlDesk_Card_Ward(context, (ExtDesk_Panel_Form)sqltableRoot.panelformOwner_Actual);
            CardEditor.RecordID = intId;
            CardEditor.CallerDataRow = sqltableRoot.drow;
            CardEditor.sqltableCaller = ExtCore_SqlTable.GetReference_Static(this.context, sqltableRoot);
            // The title is read from this table's Ward column after the root row has been loaded.
            CardEditor.LaunchTitle = this.sqlward.Ward.Text;
            CardEditor.LaunchAsMDIForm(true);
            context.GlobalDesk().FormWindowState = FormWindowStateOriginal;
            return;
        }

        public override void RegisterLinks()
        {
            sqlward.WardId.RegisterLink();
            sqlward.Ward.RegisterLink();
        } // RegisterLinks
    }
}
