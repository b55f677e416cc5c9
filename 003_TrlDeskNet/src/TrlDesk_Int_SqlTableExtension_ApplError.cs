/*
 * Hooks the application-error table into the desk UI. The constructor registers links on the
 * ErrorId and ErrorDescription columns. GetSearch returns a search editor bound to this table, and
 * OpenExisting opens the software-errors card as an MDI form for the chosen record id.
 */
using ExtCore;
using ExtDeskNet;
using System;
using static ExtCore.Include;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Int_SqlTableExtension_ApplError : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_Int_SqlTableExtension_ApplError(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ApplError sqlapplerror) : base(context, sqlapplerror)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_ApplError sqlapplerror { get { return (TrlCore_SqlTable_ApplError)sqltable; } }

        public override Object GetSearch()
        {
            TrlDesk_Search_ApplError SearchEditor;
            SearchEditor = new TrlDesk_Search_ApplError(context);
            SearchEditor.sqlapplerror = this.sqlapplerror;
            return SearchEditor;
        }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable sqltableRoot;
            // The card's owner form is taken from the root of the table chain, so a nested error
            // table opens the card under the form that owns the top table.
            sqltableRoot = sqlapplerror.FindRootSqlTable();
            ExtDesk_Panel_Card CardEditor;
            CardEditor = new TrlDesk_Int_Card_SoftwareErrors(context, sqltableRoot.panelformOwner);
            // Only the record id reaches the card; no row is loaded and no caller table is passed.
            CardEditor.RecordID = intId;
            CardEditor.LaunchAsMDIForm(true);
            return;
        }

        public override void RegisterLinks()
        {
            sqlapplerror.ErrorId.RegisterLink();
            sqlapplerror.ErrorDescription.RegisterLink();
        }
    }
}
