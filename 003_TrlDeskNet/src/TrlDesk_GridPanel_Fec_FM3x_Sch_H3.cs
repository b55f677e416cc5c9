/*
 * Grid-and-panel screen for Schedule H3 rows that belong to one disclosure report. PrepareTable
 * casts the base sqltable into sqlschh3, which the grid, panel and new-row methods all read.
 * SpecifyAdditionalTables stores the disclosure report whose RecordID each new row copies, so it
 * has to be called before ActionNew_SqlTable. PrepareGrid builds the columns with running totals
 * on SH3_08 and SH3_09. PreparePanel adds a single form panel covering SH3_01 through SH3_11.
 */
using ExtCore;
using ExtDeskNet;
using System.Linq;
using TrlCore;
namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM3x_Sch_H3 : TrlDesk_GridPanel
    {
        public ExtDesk_Layout layout;

        public TrlDesk_Card_Disclosure_Data_FEC Data;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_ScheduleH3 sqlschh3;

        public TrlDesk_GridPanel_Fec_FM3x_Sch_H3(TrlCore_Context context) : base(context)
        {
            // New and delete buttons are hidden, while the summary row and the include column are
            // switched on for the grid.
            ShowButtonNew = false;
            ShowButtonDelete = false;
            ShowSummaryGrid = true;
            ShowIncludeColumn = true;
        }

        public override int ActionNew_Edit()
        {
            int   e;

            e = 0;  //  No Edit

            return e;
        }

        public override void ActionNew_Panel()
        {
            //  Skip for this one.
        }

        public override void ActionNew_SqlTable()
        {
            // Seeds a new row: it is marked included, linked to the stored report by its RecordID,
            // typed "H3", and given the committee's FEC number from the global committee master.
            // Fields SH3_03 to SH3_06, SH3_10 and SH3_11 are blanked, and SH3_07 to SH3_09 are not
            // touched here.
            sqlschh3.Include.Data = true;
            sqlschh3.SH3_RptId.Data = sqldisclosurereport.RecordID;
            sqlschh3.SH3_01.Text = "H3";
            sqlschh3.SH3_02.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlschh3.SH3_03.Text = "";
            sqlschh3.SH3_04.Text = "";
            sqlschh3.SH3_05.Text = "";
            sqlschh3.SH3_06.Text = "";
            sqlschh3.SH3_10.Text = "";
            sqlschh3.SH3_11.Text = "";
        }

        public void Create_Report()
        {
        }

        public override void PrepareGrid()
        {

            Datagridunit.SetCaptionText("Schedule H3 - Transfers from Non-Federal Accounts");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschh3.SH3_Identity,                                         "ID",               30);
            Datagridunit.CreateTextBoxColumn(sqlschh3.SH3_RptId,                                            "Rpt ID",           30);
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(sqlschh3.SH3_01,                                               "SH3_01",           50);
            Datagridunit.CreateTextBoxColumn(sqlschh3.SH3_02,                                               "SH3_02",           50);
            Datagridunit.CreateTextBoxColumn(sqlschh3.SH3_03,                                               "SH3_03",           50);
            Datagridunit.CreateTextBoxColumn(sqlschh3.SH3_04,                                               "SH3_04",           50);
            Datagridunit.CreateTextBoxColumn(sqlschh3.SH3_05,                                               "SH3_05",           50);
            Datagridunit.CreateTextBoxColumn(sqlschh3.SH3_06,                                               "SH3_06",           50);
            Datagridunit.CreateTextBoxColumn(sqlschh3.SH3_07,                                               "SH3_07",           50);
            // ActivateSummary_Total is called straight after each Format2 column is created, so
            // moving these calls would change which column gets the total.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh3.SH3_08,                                       "SH3_08",           50);      Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh3.SH3_09,                                       "SH3_09",           50);      Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlschh3.SH3_10,                                               "SH3_10",           50);
            Datagridunit.CreateTextBoxColumn(sqlschh3.SH3_11,                                               "SH3_11",           50);

            Datagridunit.Width = 515;
        }

        public override void PreparePanel()
        {
            layout = Layout_Ext_GridPanel;

            TrlDesk_Panel_Fec_FormText_New newformdecreasein;
            // The panel is handed the first and last schedule fields, SH3_01 and SH3_11, along
            // with the disclosure card.
            newformdecreasein = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschh3.SH3_01, sqlschh3.SH3_11);
            layout.CtrlsCurrent.Add(newformdecreasein);

            SetPanelWidth(250);
        }

        public override void PrepareTable()
        {
            // The cast throws if the base table is not a ScheduleH3 table, and it must run before
            // any method that reads sqlschh3.
            sqlschh3 = (TrlCore_SqlTable_FEC_ScheduleH3)sqltable;
        }

        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            // Only a reference is kept, so ActionNew_SqlTable reads whatever RecordID the report
            // holds at the moment a row is created.
            sqldisclosurereport = sqlfecdisclosurereport; 
        }

    }
}
