/*
 * Connects the Demo table to the desk UI and supplies its status choices. The same five label/id
 * pairs feed both a list-box item list and a checked-list panel, so the two methods must change
 * together. OpenExisting moves the root table to the clicked row and opens the demo card as a
 * modal dialog. It passes the current row only when this table is itself the root. After the card
 * closes, it resizes the grid row when word wrap is on and no delete occurred.
 */
using ExtCore;
using ExtDeskNet;
using System;
using TrlCore;
using static ExtCore.Include;

namespace TrlDeskNet
{
    public class TrlDesk_Int_SqlTableExtension_Demo : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_Int_SqlTableExtension_Demo(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Demo sqldemo) : base(context, sqldemo)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_Demo sqldemo { get { return (TrlCore_SqlTable_Demo)sqltable; } }

        /// <summary>
        /// Builds a new list on every call; flgRefresh is not read, so the result is the same
        /// either way.
        /// </summary>
        public static ExtCore_ArrayList GetListBoxItems_Status(TrlCore_Context context, bool flgRefresh)
        {
            ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);

            // Items are appended in call order, so this sequence is the display order, not the
            // numeric order of the ids.
            GetListBoxItems_Status_Detail(context, arraylist, "Completed", 48228);
            GetListBoxItems_Status_Detail(context, arraylist, "Interrupted", 48230);
            GetListBoxItems_Status_Detail(context, arraylist, "No Show", 48229);
            GetListBoxItems_Status_Detail(context, arraylist, "Scheduled", 48226);
            GetListBoxItems_Status_Detail(context, arraylist, "Technical Problems", 48361);

            return arraylist;
        }
        /// <summary>
        /// Wraps one label/id pair as a list-box item and appends it to the caller's list.
        /// </summary>
        public static void GetListBoxItems_Status_Detail(TrlCore_Context context, ExtCore_ArrayList arraylist, string strLabel, int intId)
        {
            ExtDesk_ListBoxItem ListBoxItem = new ExtDesk_ListBoxItem(context, strLabel, intId);
            arraylist.Add(ListBoxItem);
        }
        public static void LoadCheckedListPanel_Status(TrlCore_Context context, ExtDesk_CheckedListPanel checkedlistpanel)
        {
            // Same labels, ids and order as GetListBoxItems_Status, each added with the third
            // argument set to true.
            checkedlistpanel.AddFull("Completed", 48228, true);
            checkedlistpanel.AddFull("Interrupted", 48230, true);
            checkedlistpanel.AddFull("No Show", 48229, true);
            checkedlistpanel.AddFull("Scheduled", 48226, true);
            checkedlistpanel.AddFull("Technical Problems", 48361, true);
        }
        /// <summary>
        ///  Get search card 
        /// </summary>
        /// <returns></returns>
        public override Object GetSearch()
        {
            TrlDesk_Search_Demo SearchEditor;
            SearchEditor = new TrlDesk_Search_Demo(context);
            SearchEditor.sqldemo = this.sqldemo;
            return SearchEditor;
        }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable sqltableRoot;

            sqltableRoot = sqldemo.FindRootSqlTable();
            // Loads the clicked grid row into the root table so its drow is current before the
            // card reads it.
            sqltableRoot.GetDataThruView(intRow);

            TrlDesk_Int_Card_Demo Demo_Card;
            Demo_Card = new TrlDesk_Int_Card_Demo(context, sqltableRoot.panelformOwner_Actual);

            Demo_Card.RecordID = intId;

            // Reference comparison: true only when the demo table is the root, so a nested demo
            // table gives the card no caller row or caller table.
            if (sqltableRoot == sqldemo == true)
            {
                Demo_Card.CallerDataRow = sqltableRoot.drow;
                Demo_Card.sqltableCaller = ExtCore_SqlTable.GetReference_Static(this.context, sqltableRoot);
            }

            // Blocks until the card closes, so the checks below see the card's final state.
            Demo_Card.LaunchAsModalDialog();

            if (Demo_Card.DeleteOccurred == false)
            {
                // The resize is skipped when the card reported a delete, and also when word wrap
                // is off.
                if (sqldemo.GridControl.WordWrapActive == true)
                    sqldemo.GridControl.ResizeRow(intRow);
            }
            // Freed only after DeleteOccurred has been read, since that flag lives on the card.
            Demo_Card.FreeResources();

            return;
        }

        public override void RegisterLinks()
        {
            sqldemo.DemoId.RegisterLink();
        }
    }
}
