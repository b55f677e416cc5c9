/*
 * Desktop extension for the AriCont table. It lays out the columns of a generic list panel for its
 * rows and opens the related master card when a row is chosen. The list shows name fields from the
 * joined master table next to the row's own date, amount, period, type and note, and turns on a
 * total summary after the amount column. RegisterLinks is not overridden, so the constructor runs
 * the base version.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_AriCont :
    ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_AriCont(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_AriCont sqlaricont)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqlaricont)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_AriCont sqlaricont
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_AriCont)sqltable;
            }
        }
        /// <summary>
        /// The panel arrives as object and is cast directly, so anything other than an
        /// ExtDesk_Panel_List throws InvalidCastException.
        /// </summary>
        public void ListGeneric_SetHeading(object objPanelList)
        {
            ExtDeskNet.ExtDesk_Panel_List panel;
            panel = (ExtDeskNet.ExtDesk_Panel_List)objPanelList;
            panel.CreateTextBoxColumn(sqlaricont.idnumber, "idnumber", 60);
            panel.CreateTextBoxColumn(sqlaricont.sqlarimaster.last_name, "Last Name", 100);
            panel.CreateTextBoxColumn(sqlaricont.sqlarimaster.first_name, "First Name", 100);
            ExtDesk_DataGridViewCheckBoxColumn column2;
            column2 = panel.CreateCheckBoxColumn(sqlaricont.SkipImport, "Skip Import", 50);
            // Only the Skip Import column is made editable, so users can flag rows straight in the
            // list.
            column2.ReadOnly = false;
            panel.CreateTextBoxColumn_Date(sqlaricont.date, "Date");
            panel.CreateDecimalColumn(sqlaricont.amount, "amount", 80);
            // Called once the amount column exists; keep it after that column if the columns are
            // reordered.
            panel.ActivateSummary_Total();
            panel.CreateTextBoxColumn(sqlaricont.period, "period", 100);
            panel.CreateTextBoxColumn(sqlaricont.type, "type", 100);
            panel.CreateTextBoxColumn(sqlaricont.note, "note", 180);
            return;
        }
        /// <summary>
        /// Opens the AriMaster card, not an AriCont card, for intId after moving the root table to
        /// intRow, and launches it as an MDI form.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDeskNet.ExtDesk_Panel_Card newCard;
            ExtCore.ExtCore_SqlTable sqltableRoot;
            sqltableRoot = (ExtCore.ExtCore_SqlTable)sqlaricont.FindRootSqlTable();
            sqltableRoot.GetDataThruView(intRow);
            newCard = new TrlDesk_Card_AriMaster(context, sqltableRoot.panelformOwner_Actual);
            newCard.RecordID = intId;
            newCard.LaunchAsMDIForm(true);
        }
    }
}
