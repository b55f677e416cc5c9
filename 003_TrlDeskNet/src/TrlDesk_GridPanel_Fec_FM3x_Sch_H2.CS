using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM3x_Sch_H2 : TrlDesk_GridPanel
    {
        public ExtDesk_Layout layout;
        public TrlDesk_Card_Disclosure_Data_FEC Data;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_ScheduleH2 sqlschh2;

        public TrlDesk_GridPanel_Fec_FM3x_Sch_H2(TrlCore_Context context) : base(context)
        {
            ShowSummaryGrid = true;
            ShowIncludeColumn = true;
            ShowButtonNew = false;
            ShowButtonDelete = false;
        }

        public override int ActionNew_Edit()
        {
            int intError = 0;

            return intError;
        }

        public override void ActionNew_Panel()
        {
        }

        public override void ActionNew_SqlTable()
        {
            sqlschh2.Include.Data = true;
            sqlschh2.SH2_RptId.Data = sqldisclosurereport.RecordID;
            sqlschh2.SH2_01.Text = "H2";
            sqlschh2.SH2_02.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlschh2.SH2_03.Text = "";
            sqlschh2.SH2_04.Text = "";
            sqlschh2.SH2_05.Text = "";
            sqlschh2.SH2_06.Text = "";
            sqlschh2.SH2_07.Text = "";
            sqlschh2.SH2_10.Text = "";
            sqlschh2.SH2_11.Text = "";
        }

        public void Create_Report()
        {
        }

        public override void PrepareGrid()
        {
            Datagridunit.SetCaptionText("Schedule H2 - Allocation Ratios");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschh2.SH2_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschh2.SH2_RptId, "Rpt ID", 30);
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(sqlschh2.SH2_01, "SH2_01", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh2.SH2_02, "SH2_02", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh2.SH2_03, "SH2_03", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh2.SH2_04, "SH2_04", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh2.SH2_05, "SH2_05", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh2.SH2_06, "SH2_06", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh2.SH2_07, "SH2_07", 50);
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh2.SH2_08, "SH2_08", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh2.SH2_09, "SH2_09", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlschh2.SH2_10, "SH2_10", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh2.SH2_11, "SH2_11", 50);
            this.Datagridunit.Width = 515;
        }

        public override void PreparePanel()
        {
            layout = Layout_Ext_GridPanel;
            var text1 = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschh2.SH2_01, sqlschh2.SH2_11);
            layout.CtrlsCurrent.Add(text1);

            SetPanelWidth(250);
        }

        public override void PrepareTable()
        {
            sqlschh2 = (TrlCore_SqlTable_FEC_ScheduleH2)this.sqltable;
        }

        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            this.sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
