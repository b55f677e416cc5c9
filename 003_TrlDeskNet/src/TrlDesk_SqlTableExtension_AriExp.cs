/*
 * Desktop extension for the AriExp table whose only added behaviour is laying out a generic list
 * panel. The panel gets name columns from the joined master table, an editable Skip Import check
 * box, then date, check number, amount, period, kind and purpose. OpenExisting and RegisterLinks
 * are not overridden, so the base versions apply.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_AriExp :
    ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_AriExp(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_AriExp sqlariexp)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqlariexp)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_AriExp sqlariexp
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_AriExp)sqltable;
            }
        }
        /// <summary>
        /// The panel is passed as object and cast straight to ExtDesk_Panel_List; any other type
        /// throws InvalidCastException.
        /// </summary>
        public void ListGeneric_SetHeading(object objPanelList)
        {
            ExtDeskNet.ExtDesk_Panel_List panel;
            panel = (ExtDeskNet.ExtDesk_Panel_List)objPanelList;
            panel.CreateTextBoxColumn(sqlariexp.idnumber, "idnumber", 60);
            panel.CreateTextBoxColumn(sqlariexp.sqlarimaster.last_name, "Last Name", 100);
            panel.CreateTextBoxColumn(sqlariexp.sqlarimaster.first_name, "First Name", 100);
            ExtDesk_DataGridViewCheckBoxColumn column2;
            column2 = panel.CreateCheckBoxColumn(sqlariexp.SkipImport, "Skip Import", 50);
            // Made editable so rows can be flagged to skip import from the list; the other columns
            // keep their defaults.
            column2.ReadOnly = false;
            panel.CreateTextBoxColumn_Date(sqlariexp.date, "Date");
            panel.CreateTextBoxColumn(sqlariexp.check_no, "check_no", 80);
            panel.CreateDecimalColumn(sqlariexp.amount, "amount", 80);
            // Called once the amount column exists; keep it after that column if the order
            // changes.
            panel.ActivateSummary_Total();
            panel.CreateTextBoxColumn(sqlariexp.period, "period", 100);
            panel.CreateTextBoxColumn(sqlariexp.kind, "kind", 100);
            panel.CreateTextBoxColumn(sqlariexp.purpose, "purpose", 180);
            return;
        }
    }
}
