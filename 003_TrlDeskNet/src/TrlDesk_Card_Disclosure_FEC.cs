using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// The FEC report card: one FEC disclosure report with its parameters, the generated filing
	/// text, the warnings found while generating, the text records attached to it and the result of
	/// the FEC's validation. The FEC grid panels and dialogs report warnings and progress through it.
	/// Tab order matters: the text grid must stay on tab 3 (the text grid selects it).
	/// </summary>
	public class TrlDesk_Card_Disclosure_FEC : TrlDesk_Panel_Card
	{
		public FecData FecData { get; }
		public FecReport FecReport { get; set; }

		public TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc { get { return FecData.SqlDisc; } }
		public TrlCore_SqlTable_FEC_ScheduleA sqlscha { get { return FecData.SqlScheduleA; } }
		public TrlCore_SqlTable_FEC_ScheduleC sqlschc { get { return FecData.SqlScheduleC; } }

		public ExtDesk_TabPage TabpageReport;
		public ExtDesk_TabPage TabpageFecFile;
		public ExtDesk_TabPage TabpageWarnings;
		public ExtDesk_TabPage TabpageText;
		public ExtDesk_TabPage TabpageTextRecords;
		public ExtDesk_TabPage TabpageValidation;

		public TrlDesk_GridPanel_Fec_FMText ctlGridFMText;
		public TrlDesk_Panel_FecTextRecordGroup ctlTextRecords;
		public ExtDesk_RichTextBox ctlValidationResults;
		public ExtDesk_RichTextBox ctlFecFileContent;
		public ExtDesk_RichTextBox ctlWarnings;
		public ExtDesk_Label ctlProgressLabel;
		public ExtDesk_ProgressBar ctlProgressBar;

		public ExtDesk_Button ctlGenerate;
		public ExtDesk_Button ctlValidate;
		public ExtDesk_Button ctlUpload;
		public ExtDesk_Button ctlSetFecReportId;

		private ExtCore_IProgressBarControlSet progressCurrent;
		private int intWarningId = 0;

		/// <summary>
		/// The .fec file written for validation and upload, one per report.
		/// </summary>
		public string FilePathFec
		{
			get { return Path.Combine(GetReportFolder(), "Report_" + SqlDisc.DisclosureReportId.Data.ToString() + ".fec"); }
		}

		/// <summary>
		/// The file the FEC upload utility writes its feedback (the receipt) into.
		/// </summary>
		public string FileNameReceipt
		{
			get { return Path.Combine(GetReportFolder(), "Report_" + SqlDisc.DisclosureReportId.Data.ToString() + "_Receipt.txt"); }
		}

		public TrlDesk_Card_Disclosure_FEC(TrlCore_Context context, object objCreator, TrlCore_SqlTable_FEC_Disclosure_Report sqldiscCaller, DataRow drowCaller)
			: base(context, objCreator)
		{
			WindowId = 51999;
			WindowPreferenceVersion = 1;
			IncludeTabControl = true;
			ShowSaveButton = true;
			ShowCancelButton = true;
			ShowSaveAndCloseButton = true;
			ShowDeleteButton = false;

			FecData = new FecData(context);
			FecReport = new FecReport(context, FecData);

			// The list's table and row are kept so the list row is refreshed after a save.
			if (sqldiscCaller != null)
			{
				sqltableCaller = ExtCore_SqlTable.GetReference_Static(context, sqldiscCaller);
				CallerDataRow = drowCaller;
			}

			sqltable = FecData.SqlDisc;
			TreeNodeImage = ExtDesk_Icon.balance16;
		}

		// ------------------------------------------------------------------ warnings and progress

		public void AddWarning(string strSource, string strCode, string strMessage)
		{
			AddWarning(strSource, strCode, strMessage, (ExtCore_SqlTable)null);
		}

		/// <summary>
		/// Adds one warning row to the report's warning table; the record it is about (a voter,
		/// payee, lender, committee...) is kept by table id and record id so it can be opened.
		/// </summary>
		public void AddWarning(string strSource, string strCode, string strMessage, ExtCore_SqlTable sqltableRecord)
		{
			TrlCore_SqlTable_VirtualError sqlwarnings = FecData.SqlWarnings;

			intWarningId++;
			sqlwarnings.SqlInitialize();
			if (sqltableRecord != null && sqltableRecord.RecordID != 0)
			{
				sqlwarnings.IdentityValue.Data = sqltableRecord.RecordID;
				sqlwarnings.BackReferenceTableId.Data = sqltableRecord.TableId;
			}
			sqlwarnings.AutoId.Data = intWarningId;
			sqlwarnings.DisclosureReportId.Data = SqlDisc.DisclosureReportId.Data;
			sqlwarnings.SourceLocation.Text = strSource;
			sqlwarnings.DescriptionCode.Text = strCode;
			sqlwarnings.DescriptionFull.Text = strMessage;
			sqlwarnings.CreateDataRow();

			if (ctlWarnings != null) ctlWarnings.AppendText(FormatWarning(strCode, strMessage) + Environment.NewLine);
		}

		public string FormatWarning(string strCode, string strMessage)
		{
			if (strCode == "") return strMessage;
			return strCode + ": " + strMessage;
		}

		/// <summary>
		/// Steps the current progress bar by one and lets the window repaint.
		/// </summary>
		public void GetProgress_Current()
		{
			if (progressCurrent == null) return;
			if (progressCurrent.Value < progressCurrent.Maximum) progressCurrent.PerformStep();
			ExtCore_Application.DoEvents(context);
		}

		/// <summary>
		/// Starts the current progress bar for intCount steps under the given label.
		/// </summary>
		public void SetProgress_Current(string strLabelText, int intCount)
		{
			if (progressCurrent == null) return;
			progressCurrent.Text = strLabelText;
			progressCurrent.Minimum = 0;
			progressCurrent.Maximum = intCount > 0 ? intCount - 1 : 0;
			progressCurrent.Step = 1;
			progressCurrent.Value = 0;
		}

		// ------------------------------------------------------------------ actions

		/// <summary>
		/// Runs the FEC's checking tool on the report's .fec file and shows what it reports.
		/// </summary>
		public void Fec_CheckFromOnClick()
		{
			if (SqlDisc.FecFileContent.Text == "")
			{
				ctlValidationResults.Text = "The report has not been generated yet.";
				return;
			}

			JavaAndFEC javaandfec = new JavaAndFEC(context);
			if (!javaandfec.EnsureJavaAndFECToolAreInstalled()) return;

			WriteFecFile();

			StringBuilder sbResult = new StringBuilder();
			System.Diagnostics.Process pid = new System.Diagnostics.Process();
			pid.StartInfo.WorkingDirectory = context.global.Application.StartupPath + "\\FEC\\" + context.global.FEC_VersionFolder + "\\FECCheck\\";
			pid.StartInfo.FileName = "java";
			pid.StartInfo.Arguments = "-Xmx1024m -jar FECCheck.jar \"" + FilePathFec + "\"";
			pid.StartInfo.CreateNoWindow = true;
			pid.StartInfo.UseShellExecute = false;
			pid.StartInfo.RedirectStandardOutput = true;
			pid.StartInfo.RedirectStandardError = true;
			try
			{
				pid.Start();
				sbResult.Append(pid.StandardOutput.ReadToEnd());
				sbResult.Append(pid.StandardError.ReadToEnd());
				pid.WaitForExit();
			}
			catch (Exception ex)
			{
				sbResult.AppendLine("The FEC checking tool could not be run: " + ex.Message);
			}

			ctlValidationResults.Text = sbResult.ToString();
			SqlDisc.ValidationResults.Text = ctlValidationResults.Text;
			TabControl.SelectedTab = TabpageValidation;
		}

		public void OnClick_Generate(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn sqlconn = null;

			if (BoundControlsUpdated) ActionApply();
			if (SqlDisc.DisclosureReportId.Data == 0) return;

			ctlWarnings.Text = "";
			FecData.SqlWarnings.SqlClear();
			intWarningId = 0;
			FecReport.ctlProgressCurrent = progressCurrent;

			try
			{
				string strReason = string.Format("FEC Report Generated: Report ID {0}", SqlDisc.DisclosureReportId.Data);
				SqlDisc.BeginAuditTran(ref sqlconn, SqlDisc.TableId, SqlDisc.DisclosureReportId.Data, strReason);
				FecReport.Generate(sqlconn);
				SqlDisc.ReportStatusId.Data = (int)TrlCore.FecReportStatus.Generated;
				SqlDisc.ReportGenerationTime.Data = DateTime.Now;
				SqlDisc.SqlUpdate(sqlconn, SqlDisc.DisclosureReportId.Data);
				SqlDisc.CommitAuditTran(ref sqlconn);
				SqlDisc.ResetModifiedFlags();
			}
			catch (Exception ex)
			{
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, ex);
				return;
			}

			ctlFecFileContent.Text = SqlDisc.FecFileContent.Text;
			Fec_CheckFromOnClick();
			SaveValidationResults();
			SetControlsEnableState();
		}

		public void OnClick_SaveFORMText(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn sqlconn = null;

			SqlDisc.TextRecordSet.Text = ctlTextRecords.Serialize();
			SqlDisc.LineCount_FormText.Data = ctlTextRecords.RecordsSerialized;

			string strReason = string.Format("FEC Report Text Saved: Report ID {0}", SqlDisc.DisclosureReportId.Data);
			SqlDisc.BeginAuditTran(ref sqlconn, SqlDisc.TableId, SqlDisc.DisclosureReportId.Data, strReason);
			SqlDisc.SqlUpdate(sqlconn, SqlDisc.DisclosureReportId.Data);
			SqlDisc.CommitAuditTran(ref sqlconn);
			SqlDisc.ResetModifiedFlags();

			ExtDesk_MessageBox.DisplayResult(this, "The report text has been saved.");
		}

		public void OnClick_SetFecReportId(object sender, EventArgs evArgs)
		{
			TrlDesk_Compact_SetFecReportId dialog = new TrlDesk_Compact_SetFecReportId(context, this);
			dialog.LaunchAsModalDialog();
			dialog.FreeResources();
			SetControlsEnableState();
		}

		public void OnClick_Upload(object sender, EventArgs evArgs)
		{
			WriteFecFile();
			TrlDesk_Compact_UploadFecReport dialog = new TrlDesk_Compact_UploadFecReport(context, this);
			dialog.LaunchAsModalDialog();
			dialog.FreeResources();
			SetControlsEnableState();
		}

		public void OnClick_Validate(object sender, EventArgs evArgs)
		{
			Fec_CheckFromOnClick();
			SaveValidationResults();
		}

		public void OnUpdate()
		{
			BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}

		// ------------------------------------------------------------------ card

		public string GetReportFolder()
		{
			string strFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "FEC Reports");
			if (!Directory.Exists(strFolder)) Directory.CreateDirectory(strFolder);
			return strFolder;
		}

		public override string GetTransactionDescription()
		{
			string strDescription = CreateNewFlag ? "Create " : "Update ";
			return strDescription + "FEC Disclosure Report";
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			if (CreateNewFlag) Text = "Create New FEC Report";
			else Text = "[" + SqlDisc.DisclosureReportId.Data.ToString() + "] FEC Report " + SqlDisc.ReportTypeCode.Text;

			layout.EventHandler_Activity = ActionActivity;

			// 0 - report parameters
			TabpageReport = CreateTabPage("Report");
			ExtDesk_Layout lo = TabpageReport.OpenLayout();
			lo.OpenColumn();
			ExtDesk_GroupBox groupboxReport = lo.OpenGroup("Report");
			lo.CreateInfoBox("Committee", 250, SqlDisc.CommitteeName);
			lo.CreateTextBox("Report Type", 80, SqlDisc.ReportTypeCode, true);
			lo.CreateDateTimePicker("Cycle Begins", 110, SqlDisc.CycleBeginDate);
			lo.CreateDateTimePicker("Period From", 110, SqlDisc.PeriodStartDate);
			lo.CreateDateTimePicker("Period Through", 110, SqlDisc.PeriodEndDate);
			lo.CreateDateTimePicker("Date Due", 110, SqlDisc.DateDue);
			lo.CreateDateTimePicker("Date Filed", 110, SqlDisc.DateFiled);
			lo.CreateCheckBox("Amended Report", 200, SqlDisc.AmendedReport);
			lo.CreateTextBox("Amendment Of", 120, SqlDisc.AmendmentID, true);
			lo.CloseGroup();
			lo.CloseColumn();

			lo.OpenColumn();
			ExtDesk_GroupBox groupboxStatus = lo.OpenGroup("Status");
			lo.CreateInfoBox("FEC Report ID", 120, SqlDisc.FecReportId);
			lo.CreateDateTimeInfoBox("Generated", 150, SqlDisc.ReportGenerationTime);
			lo.CreateDecimalBox("Beginning Cash", 110, SqlDisc.BeginReportCash);
			lo.CreateDecimalBox("Receipts", 110, SqlDisc.ReportReciepts);
			lo.CreateDecimalBox("Disbursements", 110, SqlDisc.ReportDisbursements);
			lo.CreateDecimalBox("Closing Cash", 110, SqlDisc.CloseReportCash);
			ctlProgressLabel = lo.CreateLabel("", 250, true);
			ctlProgressBar = lo.CreateProgressBar(250, 15);
			lo.CloseGroup();
			lo.CloseColumn();
			lo.SyncHeights(groupboxReport, groupboxStatus);
			TabpageReport.CloseLayout();

			progressCurrent = new ExtCore_IProgressBarControlSetInstance(ctlProgressBar, ctlProgressLabel);

			// 1 - the generated filing text
			TabpageFecFile = CreateTabPage("FEC File");
			lo = TabpageFecFile.OpenLayout();
			ctlFecFileContent = lo.CreateRichTextBox(760, 420, "FecFileContent");
			ctlFecFileContent.ReadOnly = true;
			ctlFecFileContent.WordWrap = false;
			ctlFecFileContent.Text = SqlDisc.FecFileContent.Text;
			TabpageFecFile.CloseLayout();

			// 2 - warnings found while generating
			TabpageWarnings = CreateTabPage("Warnings");
			lo = TabpageWarnings.OpenLayout();
			ctlWarnings = lo.CreateRichTextBox(760, 420, "Warnings");
			ctlWarnings.ReadOnly = true;
			TabpageWarnings.CloseLayout();
			for (int intRow = 0; intRow < FecData.SqlWarnings.dtable.Rows.Count; intRow++)
			{
				FecData.SqlWarnings.GetData(intRow);
				ctlWarnings.AppendText(FormatWarning(FecData.SqlWarnings.DescriptionCode.Text, FecData.SqlWarnings.DescriptionFull.Text) + Environment.NewLine);
			}

			// 3 - text records (the FEC "TEXT" lines)
			TabpageText = CreateTabPage("Text");
			ctlGridFMText = new TrlDesk_GridPanel_Fec_FMText(context);
			TabpageText.PlacePanel(ctlGridFMText);
			ctlGridFMText.SpecifyTable(FecData.SqlFormText, FecData.SqlFormText.FMTXT_RptId, SqlDisc.RecordID);
			ctlGridFMText.SpecifyAdditionalTables(SqlDisc);
			ctlGridFMText.SpecifyParentForm(formContainer);
			ctlGridFMText.formDisclosure = this;
			ctlGridFMText.RegisterUpdate(OnUpdate);
			ctlGridFMText.Launch();

			// 4 - memo text attached to the report
			TabpageTextRecords = CreateTabPage("Report Text");
			ctlTextRecords = new TrlDesk_Panel_FecTextRecordGroup(context, this, FecData);
			TabpageTextRecords.PlacePanel(ctlTextRecords);
			ctlTextRecords.PrepareControls();

			// 5 - FEC validation
			TabpageValidation = CreateTabPage("Validation");
			lo = TabpageValidation.OpenLayout();
			ctlValidationResults = lo.CreateRichTextBox(760, 420, "ValidationResults");
			ctlValidationResults.ReadOnly = true;
			ctlValidationResults.Text = SqlDisc.ValidationResults.Text;
			TabpageValidation.CloseLayout();

			ctlGenerate = CreateControlButton("Generate", new EventHandler(OnClick_Generate));
			ctlValidate = CreateControlButton("Validate", new EventHandler(OnClick_Validate));
			ctlUpload = CreateControlButton("Upload", new EventHandler(OnClick_Upload));
			ctlSetFecReportId = CreateControlButton("FEC Report ID", new EventHandler(OnClick_SetFecReportId));

			SetControlsEnableState();
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		public override int Read(int intId)
		{
			if (intId == 0)
			{
				CreateNewFlag = true;
				SqlDisc.SqlInitialize();
				SqlDisc.CommitteeId.Data = context.global.sqlcommitteeMaster.CommitteeId.Data;
				SqlDisc.CommitteeName.Text = context.global.sqlcommitteeMaster.CommitteeName.Text;
				SqlDisc.DateCreate.Data = DateTime.Now;
				RefreshPeriodSettings();
				return 0;
			}

			if (SqlDisc.SqlRead(null, intId) != 0 || SqlDisc.dtable.Rows.Count == 0)
			{
				MessageBox.Show("FEC report " + intId.ToString() + " not found.");
				return 1;
			}
			SqlDisc.RecordID = SqlDisc.DisclosureReportId.Data;

			// The rows saved by the last generation (forms, schedules, text, warnings) come with
			// the report.
			FecData.LoadRowsForReport(null, FecData);
			intWarningId = FecData.SqlWarnings.dtable.Rows.Count;
			return 0;
		}

		public void SaveValidationResults()
		{
			ExtCore_SqlConn sqlconn = null;
			string strReason = string.Format("FEC Report Validated: Report ID {0}", SqlDisc.DisclosureReportId.Data);
			SqlDisc.BeginAuditTran(ref sqlconn, SqlDisc.TableId, SqlDisc.DisclosureReportId.Data, strReason);
			SqlDisc.ValidationResults.Text = ctlValidationResults.Text;
			SqlDisc.SqlUpdate(sqlconn, SqlDisc.DisclosureReportId.Data);
			SqlDisc.CommitAuditTran(ref sqlconn);
			SqlDisc.ResetModifiedFlags();
		}

		/// <summary>
		/// Generate needs a stored report; validation and upload need generated filing text.
		/// </summary>
		public void SetControlsEnableState()
		{
			bool flgStored = SqlDisc.DisclosureReportId.Data != 0;
			bool flgGenerated = SqlDisc.FecFileContent.Text != "";

			ctlGenerate.Enabled = flgStored;
			ctlValidate.Enabled = flgGenerated;
			ctlUpload.Enabled = flgGenerated;
			ctlSetFecReportId.Enabled = flgGenerated;
		}

		public override void Update_After(ExtCore_SqlConn sqlconn)
		{
			ctlGridFMText.Update(sqlconn, SqlDisc.RecordID);
			SetControlsEnableState();
		}

		public override void Update_Before(ExtCore_SqlConn sqlconn)
		{
			ctlGridFMText.DeleteSqlArray(sqlconn);
		}

		public override int Validate()
		{
			if (SqlDisc.PeriodEndDate.Data < SqlDisc.PeriodStartDate.Data)
			{
				ExtDesk_Util.DisplayError(this, "The period end date is before the period start date.");
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Writes the generated filing text to the report's .fec file.
		/// </summary>
		public void WriteFecFile()
		{
			File.WriteAllText(FilePathFec, SqlDisc.FecFileContent.Text, Encoding.ASCII);
		}
	}
}
