using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// List of the saved FEC report records. A report link opens the FEC report card; the New
	/// button opens the card on a new report record.
	/// </summary>
	public class TrlDesk_List_FEC_Disclosure : TrlDesk_Panel_List
	{
		public TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport { get; set; }

		TrlDesk_Search_FecDisclosure Searchfecdisclosure;

		public TrlDesk_List_FEC_Disclosure(TrlCore_Context context) : base(context)
		{
			sqlfecdisclosurereport = new TrlCore_SqlTable_FEC_Disclosure_Report(context);
			sqlfecdisclosurereport.Join_Election();
			sqlfecdisclosurereport.JoinOuter_FecReportStatus();

			EnableMenuFile = true;
			ShowIncludeColumn = true;
			AllowExport = context.global.AllowExport;

			Searchfecdisclosure = (TrlDesk_Search_FecDisclosure)sqlfecdisclosurereport.GetSearch();
			sqlfecdisclosurereport.search = Searchfecdisclosure;
			sqltable = sqlfecdisclosurereport;

			TreeNodeImage = ExtDesk_Icon.balance16;
			LaunchTitle = "FEC Report List";
			LaunchProgressMessage = "Preparing FEC report list...";
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlDesk_List_FEC_Disclosure list = new TrlDesk_List_FEC_Disclosure(context);
			list.formCreator = (ExtDesk_Form)sender;
			list.LaunchAsMDIForm(true);
		}

		public override void ActionOpenNew()
		{
			TrlDesk_Card_Disclosure_FEC card = new TrlDesk_Card_Disclosure_FEC(context, this, new TrlCore_SqlTable_FEC_Disclosure_Report(context), null);
			card.RecordID = 0;
			card.LaunchAsMDIForm(true);
		}

		public override void ActionRefresh()
		{
			StandardRefresh();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("FEC Reporting");
		}

		public override void PrepareGrid()
		{
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			menufile.Add("Close", "Close this window", ExtDesk_Icon.close_window_16, OnClickClose);
		}

		/// <summary>
		/// Same status wording as the state disclosure report list.
		/// </summary>
		public string SetHeading_ErrorLevel(int intStatus)
		{
			switch (intStatus)
			{
				case 0: return "Passed";
				case 1: return "Not Tested";
				case 4: return "Warning(s)";
				case 8: return "Error(s)";
				case 12:
				case 16: return "Failed";
				case 32: return "Generating";
				case 64: return "Fec File Created";
				default: return "Unknown";
			}
		}

		public override void SetHeading()
		{
			sqlfecdisclosurereport.formOwner = (ExtCore_IForm)formContainer;

			DeleteAllColumns();

			CreateIncludeColumn();
			CreateLinkColumn(sqlfecdisclosurereport.DisclosureReportId, "ID", 40);
			CreateLinkColumn(sqlfecdisclosurereport.ReportTypeCode, "Report Type", 60);
			CreateTextBoxColumn(sqlfecdisclosurereport.ReportType, "Report", 150);
			CreateTextBoxColumn(sqlfecdisclosurereport.CommitteeName, "Committee Name", 150);
			CreateTextBoxColumn(sqlfecdisclosurereport.SqlElection.ElectionName, context.global.GetElectionLabel(), 100);
			CreateTextBoxColumn_Date(sqlfecdisclosurereport.DateCreate, "Date Created");
			CreateTextBoxColumn_Date(sqlfecdisclosurereport.PeriodStartDate, "Period From");
			CreateTextBoxColumn_Date(sqlfecdisclosurereport.PeriodEndDate, "Period To");
			CreateTextBoxColumn_Date(sqlfecdisclosurereport.DateDue, "Date Due");
			CreateTextBoxColumn_TranslateInteger(sqlfecdisclosurereport.ErrorLevel, "Validation", 80, SetHeading_ErrorLevel);
			CreateTextBoxColumn(sqlfecdisclosurereport.SqlFecReportStatus.ReportStatus, "Status", 100);
			CreateTextBoxColumn(sqlfecdisclosurereport.FecReportId, "FEC Report ID", 80);
			CreateTextBoxColumn_Date(sqlfecdisclosurereport.DateFiled, "Date Filed");
			CreateCheckBoxColumn(sqlfecdisclosurereport.AmendedReport, "Amend -ment", 45);
			CreateTextBoxColumn(sqlfecdisclosurereport.AmendmentNumber, "Amend -ment #", 40);
		}

		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqlfecdisclosurereport.Include);
			SelectColumn(sqlfecdisclosurereport.DisclosureReportId);
			SelectColumn(sqlfecdisclosurereport.ReportTypeCode);
			SelectColumn(sqlfecdisclosurereport.ReportType);
			SelectColumn(sqlfecdisclosurereport.CommitteeId);
			SelectColumn(sqlfecdisclosurereport.CommitteeName);
			SelectColumn(sqlfecdisclosurereport.ElectionId);
			SelectColumn(sqlfecdisclosurereport.DateCreate);
			SelectColumn(sqlfecdisclosurereport.PeriodStartDate);
			SelectColumn(sqlfecdisclosurereport.PeriodEndDate);
			SelectColumn(sqlfecdisclosurereport.DateDue);
			SelectColumn(sqlfecdisclosurereport.ErrorLevel);
			SelectColumn(sqlfecdisclosurereport.ReportStatusId);
			SelectColumn(sqlfecdisclosurereport.FecReportId);
			SelectColumn(sqlfecdisclosurereport.DateFiled);
			SelectColumn(sqlfecdisclosurereport.AmendedReport);
			SelectColumn(sqlfecdisclosurereport.AmendmentNumber);
			SelectColumn(sqlfecdisclosurereport.SqlElection.ElectionName);
			SelectColumn(sqlfecdisclosurereport.SqlFecReportStatus.ReportStatus);
		}
	}
}
