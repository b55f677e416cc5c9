/*
 * Shows and edits Schedule H5 rows in a grid with a side panel. PrepareTable casts the base
 * sqltable to the H5 table. PreparePanel and ActionNew_SqlTable both read that table through
 * sqlschh5, which this class assigns only in PrepareTable. New rows take their report id from the
 * disclosure report passed to SpecifyAdditionalTables, so that call must come before a row is
 * created. They also take their FEC number from the committee master in the context.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM3x_Sch_H5 : TrlDesk_GridPanel
    {
        public ExtDesk_Layout layout;

        public TrlDesk_Card_Disclosure_Data_FEC Data;

        public TrlDesk_Card_Disclosure_FEC formDisclosure;

        public TrlDesk_Compact_Disclosure_FEC formCompact;

        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;

        public TrlCore_SqlTable_FEC_ScheduleH5 sqlschh5;

        /// <summary>
        /// Hides the New and Delete buttons and shows the summary grid with an include column.
        /// </summary>
        public TrlDesk_GridPanel_Fec_FM3x_Sch_H5(TrlCore_Context context)
            : base(context)
        {
            ShowSummaryGrid = true;
            ShowIncludeColumn = true;
            ShowButtonNew = false;
            ShowButtonDelete = false;
        }

        public override int ActionNew_Edit()
        {
            int num = 0;
            return num;
        }

        public override void ActionNew_Panel()
        {
        }

        public override void ActionNew_SqlTable()
        {
            // Seeds a new row: it is included by default and linked to the current report's
            // RecordID.
            sqlschh5.Include.Data = true;
            sqlschh5.SH5_RptId.Data = sqldisclosurereport.RecordID;
            // Field 01 is fixed to "H5" and field 02 copies the committee's FEC number. Fields 03,
            // 10 and 11 are cleared, and the other fields are left untouched.
            sqlschh5.SH5_01.Text = "H5";
            sqlschh5.SH5_02.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlschh5.SH5_03.Text = "";
            sqlschh5.SH5_10.Text = "";
            sqlschh5.SH5_11.Text = "";
        }

        public void Create_Report()
        {
        }

        public override void PrepareGrid()
        {
            Datagridunit.SetCaptionText("Schedule H5 - Transfers from Non-Federal Account for Shared Federal Election Activity");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(20353, "CL020353", "SH3_Identity", "ID", 30);
            Datagridunit.CreateTextBoxColumn(20354, "CL020354", "SH3_RptId", "Rpt ID", 30);
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(20355, "CL020355", "SH3_01", "SH3_01", 50);
            Datagridunit.CreateTextBoxColumn(20356, "CL020356", "SH3_02", "SH3_02", 50);
            Datagridunit.CreateTextBoxColumn(20357, "CL020357", "SH3_03", "SH3_03", 50);
            Datagridunit.CreateTextBoxColumn(20358, "CL020358", "SH3_04", "SH3_04", 50);
            Datagridunit.CreateTextBoxColumn(20359, "CL020359", "SH3_05", "SH3_05", 50);
            Datagridunit.CreateTextBoxColumn(20360, "CL020360", "SH3_06", "SH3_06", 50);
            Datagridunit.CreateTextBoxColumn(20361, "CL020361", "SH3_07", "SH3_07", 50);
            Datagridunit.CreateTextBoxColumn(20362, "CL020362", "SH3_08", "SH3_08", 50);
            Datagridunit.CreateTextBoxColumn(20363, "CL020363", "SH3_09", "SH3_09", 50);
            Datagridunit.CreateTextBoxColumn(20364, "CL020364", "SH3_10", "SH3_10", 50);
            Datagridunit.CreateTextBoxColumn(20365, "CL020365", "SH3_11", "SH3_11", 50);
            Datagridunit.Width = 515;
        }

        public override void PreparePanel()
        {
            layout = base.Layout_Ext_GridPanel;
            // The form panel receives the disclosure form and the SH5_01 and SH5_11 fields of the
            // H5 table. It is added to the current controls of the grid-panel layout.
            TrlDesk_Panel_Fec_FormText_New item = new TrlDesk_Panel_Fec_FormText_New(base.context, formDisclosure, sqlschh5.SH5_01, sqlschh5.SH5_11);
            layout.CtrlsCurrent.Add(item);
            SetPanelWidth(250);
        }

        public override void PrepareTable()
        {
            // The cast throws InvalidCastException if sqltable is any other table type.
            sqlschh5 = (TrlCore_SqlTable_FEC_ScheduleH5)sqltable;
        }

        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            // This report is kept for ActionNew_SqlTable, which reads its RecordID.
            sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
