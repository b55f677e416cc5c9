using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM3x_Sch_H1 : TrlDesk_GridPanel
    {
        public ExtDesk_Layout layout;
        public TrlDesk_Card_Disclosure_Data_FEC Data;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_ScheduleH1 sqlschh1;

        public TrlDesk_GridPanel_Fec_FM3x_Sch_H1(TrlCore_Context context) : base(context)
        {
            DeleteMessage = "No message should show up";
            ShowSummaryGrid = true;
            ShowIncludeColumn = true;
            ShowButtonNew = false;
            ShowButtonDelete = false;
            context.global.GetLogonCommittee();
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
            sqlschh1.Include.Data = true;
            sqlschh1.SH1_RptId.Data = sqldisclosurereport.RecordID;
            sqlschh1.FormType.Text = "H1";
            sqlschh1.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlschh1.SH1_29.Text = "";
            sqlschh1.SH1_30.Text = "";
            sqlschh1.SH1_31.Text = "";
            sqlschh1.SH1_32.Text = "";
            sqlschh1.SH1_33.Text = "";
        }

        public void Create_Report()
        {
            Datagridunit.PrepareSummaryGrid_Calculate();
        }

        public override void PrepareGrid()
        {
            Datagridunit.SetCaptionText("Schedule H1 - Method of Allocation");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_RptId, "Rpt ID", 30);
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(sqlschh1.FormType, "SH1_01", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.FecNumber, "SH1_02", 50);
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_03, "SH1_03", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_04, "SH1_04", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_05, "SH1_05", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_06, "SH1_06", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_07, "SH1_07", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_08, "SH1_08", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_09, "SH1_09", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_10, "SH1_10", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_11, "SH1_11", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_12, "SH1_12", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_13, "SH1_13", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_14, "SH1_14", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_15, "SH1_15", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_16, "SH1_16", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_17, "SH1_17", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_18, "SH1_18", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_19, "SH1_19", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_20, "SH1_20", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_21, "SH1_21", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_22, "SH1_22", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_23, "SH1_23", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_24, "SH1_24", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_25, "SH1_25", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_26, "SH1_26", 50);
            Datagridunit.CreateTextBoxColumn_Format2(sqlschh1.SH1_27, "SH1_27", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_28, "SH1_28", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_29, "SH1_29", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_30, "SH1_30", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_31, "SH1_31", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_32, "SH1_32", 50);
            Datagridunit.CreateTextBoxColumn(sqlschh1.SH1_33, "SH1_33", 50);
            this.Datagridunit.Width = 515;
        }

        public override void PreparePanel()
        {
            layout = Layout_Ext_GridPanel;
            var text1 = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschh1.FormType, sqlschh1.SH1_29);
            layout.CtrlsCurrent.Add(text1);

            SetPanelWidth(250);
        }

        public override void PrepareTable()
        {
            sqlschh1 = (TrlCore_SqlTable_FEC_ScheduleH1)this.sqltable;
        }

        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            this.sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
