using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
	public abstract partial class TrlDesk_Card_Disclosure : TrlDesk_Panel_Card
	{
		void OnClickGenerate(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn sqlconn = null;

			if (ctlAmend != null) {
				if (ctlAmend.Checked) {
					if (ctlOriginalReport.SelectedIndex == -1) {
						ExtDesk_Util.DisplayError("Please specify original report.");
						return;
					}
				}
			}

			if (ShowReportType == true && ctlReportType.SelectedIndex == -1) {
				ExtDesk_Util.DisplayError("Please specify report type.");
				return;
			}
	
			if (ctlElectionCycle != null) {
				if (ctlElectionCycle.SelectedIndex == -1) {
					ExtDesk_Util.DisplayError("Please specify election.");
					return;
				}
			}

			Initialize();

			// switch to summary tab page to show beginning clicks and a busy icon (this is desirable if we're regenerating an existing report)
			if (tabpageSummary != null)
				TabControl.SelectedTab = tabpageSummary;
	
			context.global.sqldatabasePrimary.BeginAuditTran (ref sqlconn, 0, 0, "Set Registry");
			if (ShowReportType == true) context.global.SetRegistryInt (sqlconn, 0xBEDF, 0 ,ctlReportType.GetId());
			context.global.SetRegistryInt (sqlconn, 0xBEE0, 0 ,ctlElectionCycle.GetId());
			
			context.global.SetRegistryDateTime (sqlconn, 0xB54B, 0, ctlDateBegin.Value);
			context.global.SetRegistryDateTime (sqlconn, 0xB54C, 0, ctlDateEnd.Value);
			context.global.sqldatabasePrimary.CommitAuditTran (ref sqlconn);

			ExtDesk_Layout.BindUpdateStatic(context, tabpageParameters.Controls);

			if (sqldisclosurereport.ReportTypeId.Data == 0)
				sqldisclosurereport.sqldisclosurereporttype.SqlInitialize();
			else if (ShowReportType == true) {
				sqldisclosurereporttypeLoad.FindRow (sqldisclosurereport.ReportTypeId.Data);
				if (sqldisclosurereporttypeLoad.drow == null) throw new ExtCore_Exception (null);
				sqldisclosurereport.sqldisclosurereporttype.CopySelected (sqldisclosurereporttypeLoad);
			}
			else
				CopyReportTypeDetailsIntoReport();

			if (sqldisclosurereport.ElectionId.Data == 0) {
				sqldisclosurereport.sqlelection.SqlInitialize();
			} else {
				context.global.sqlelection.FindRow (sqldisclosurereport.ElectionId.Data);
				if (context.global.sqlelection.drow == null) throw new ExtCore_Exception (null);
				sqldisclosurereport.sqlelection.CopySelected (context.global.sqlelection);
				if (sqldisclosurereport.sqlelection.StateElectionTypeId.Data == 0) {
					sqldisclosurereport.sqlelection.sqlstateelectiontype.SqlInitialize();
				} else {
					context.global.sqlstateelectiontype.FindRow(sqldisclosurereport.sqlelection.StateElectionTypeId.Data);
					if (context.global.sqlstateelectiontype.drow == null) throw new ExtCore_Exception (null);
					sqldisclosurereport.sqlelection.sqlstateelectiontype.CopySelected (context.global.sqlstateelectiontype);
				}
			}
			
			dtBeginPeriod = ExtCore_Util.GetDateAtStart (context, ctlDateBegin.Value);
			sqldisclosurereport.PeriodStartDate.Data = dtBeginPeriod;
			context.global.datetimePeriodStart = dtBeginPeriod;

			dtEndingPeriod = ExtCore_Util.GetDateAtEnd (context, ctlDateEnd.Value);
			sqldisclosurereport.PeriodEndDate.Data = dtEndingPeriod;
			context.global.datetimePeriodEnd = dtEndingPeriod;

			dtBeginCycle = ExtCore_Util.GetDateAtStart (context, context.global.sqlelection.CycleStartDate.Data);

			ClearTotals();

			
			ExtDesk_Compact_Progress uif = new ExtDesk_Compact_Progress (context, null, 10);
			uif.Launch();
			uif.SetText("Beginning");

			try
			{
				if  (flgAbortGeneration == true) return;
				
				// step 1 - pull info from the database and place it into the appropriate sql table objects we've set up
				GetSqlBankAccounts();
				GetSqlContributions();
				GetSqlContributionRefunds();
				GetSqlExpenditures();
				GetSqlExpenditureRefunds();
				GetSqlInvoices();
				GetSqlReceipts();
				GetSqlLoans();
				GetSqlLoanPayments();
				GetSqlCommittee();
				GetSqlAccountTransfers();
				GetSqlLoanGuarantees();

				// step 2 - calculate period and cycle totals before any content is written.  we need this information in order to populate the beginning of the report with these totals
				bool response;
				
				response = Generate_Accounts_Calculate();
				if (response == false) return;
				
				response = Generate_Contributions_Calculate();
				if (response == false) return;

				response = Generate_ContributionRefunds_Calculate();
				if (response == false) return;

				response = Generate_Expenditures_Calculate();
				if (response == false) return;

				response = Generate_ExpenditureRefunds_Calculate();
				if (response == false) return;

				// step 3 - pull required info from the database into the content stream. see action generate
				if (flgAbortGeneration == true) return;
				
				OpenOutputStream();
				ActionGenerate();
				CloseOutputStream();
				if (flgAbortGeneration == true) return;
				
				// we prepare these controls on subsequent generates if they've already been set up
				PrepareControls_TabPages();
				
				switch (sqldisclosurespec.Format.Data)
				{
					case 47355:
						strReportContent = xmlwritertrl.ToText();
						strReportContent = strReportContent.Replace("utf-16","utf-8");
						ctlContent.ModifyText (strReportContent);
						break;
					case 47356:
						ctlContent.ModifyText (sbContent.ToString());
						break;
					default:
						throw new ExtCore_Exception (null);
				}

				SetValues_TabPageSummary();
			}
			finally
			{
				uif.Close();
			}

			TrlDesk_Export_Utilities ult = new TrlDesk_Export_Utilities (context);
			if (strContributionErrorMessage != "")
			{
				MessageBox.Show ("Warning Message(s) found");
				ult.Launch_SaveInStateReport (strContributionErrorMessage, "warning.txt");
				ctlMsgNotes.Text = strContributionErrorMessage;
			}
			if (xmlwritertrl != null)
			{
				if (xmlwritertrl.strErrors != "")
				{
					// write the error file
					MessageBox.Show ("Error Message(s) found");
					ult.Launch_SaveInStateReport (xmlwritertrl.strErrors, "error.csv");
					if (ctlValidateNotes != null)
						ctlValidateNotes.Text = xmlwritertrl.strErrors;
					else
						ctlMsgNotes.Text += "\n" + xmlwritertrl.strErrors;
				}
			}
			
			TabControl.SelectedTab = tabpageSummary;

			ExtCore_Util.DisplayResult (context, "Report generation complete -- please see individual tab pages for results.");
		}

		#region "OnClickSaveReport"

			void OnClickSaveReport(object sender, EventArgs evArgs)
			{		
				SaveReport();
			}
			
		#endregion
		#region "OnSelectedIndexChanged_Committee"

			public void OnSelectedIndexChanged_Committee (object sender, EventArgs eventargs)
			{
				// let's see if there are any reports we could ammend
				int iid = ctlCommittee.GetId();
				LoadOriginalReportControl (iid);
			}
			
		#endregion
		#region "OnSelectedIndexChanged_OriginalReport"
			
			public void OnSelectedIndexChanged_OriginalReport (object sender, EventArgs eventargs)
			{
				// when original report is selected, the rest of the fields should change
				if (ctlOriginalReport.SelectedIndex == -1) return;
				
				// process new selected original report
				int iid = ctlOriginalReport.GetId();

				TrlCore_SqlTable_DisclosureReport sqlreport = new TrlCore_SqlTable_DisclosureReport (context);
				sqlreport.SelectColumn (sqlreport.ReportTypeId);
				sqlreport.SelectColumn (sqlreport.ElectionId);
				sqlreport.SelectColumn (sqlreport.PeriodStartDate);
				sqlreport.SelectColumn (sqlreport.PeriodEndDate);
				sqlreport.SelectColumn (sqlreport.AmendmentCount);
				sqlreport.SqlRead (null, iid);
		
				ctlReportType.SetIndex_Id (sqlreport.ReportTypeId.Data);
				ctlElectionCycle.SetIndex_Id (sqlreport.ElectionId.Data);
				ctlDateBegin.Value = sqlreport.PeriodStartDate.Data;
				ctlDateEnd.Value = sqlreport.PeriodEndDate.Data;
				ctlAmendmentNumber.ModifyData (sqlreport.AmendmentCount.Data + 1);
			}
			
			#endregion
		#region "OnSelectedIndexChanged_ReportType"

			public virtual void OnSelectedIndexChanged_ReportType (object sender, EventArgs eventargs)
			{
			}
			
			#endregion
		
		#region "OpenOutputStream"
		
			public void OpenOutputStream()
			{
				switch (sqldisclosurespec.Format.Data)
				{
					case 47355:
						xmlwritertrl = new TrlCore_XmlTextWriter (context);
						xmlwritertrl.WriteStartDocument();
						break;
					case 47356:
						sbContent = new StringBuilder (512000);
						break;
					default:
						throw new ExtCore_Exception ("Disclosure format not supported, only XML and CSV supported.");
				}
			}

		#endregion
		#region "PrepareControls"
			protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
			{				
				VerifySpecificationFullySet();
				
				tabpageParameters = CreateTabPage ("Parameters");
				layout = tabpageParameters.OpenLayout();
				CreateTabPage_Parameters (layout);
				tabpageParameters.CloseLayout();

				ctlSaveReport = CreateControlButton ("Save Report", new EventHandler (OnClickSaveReport));
				ctlGenerate = CreateControlButton ("Generate", new EventHandler (OnClickGenerate));

				if (sqldisclosurereport.DateFiled.NullValue == false)
					DisableDeleteButton();

				// prepare all pages if data is available, otherwise the individual generate calls will deal with it
				if (CreateNewFlag == false)
					PrepareControls_TabPages();
			}
			

			public void PrepareControls_TabPages()
			{
				if (tabpageReceipts != null) return;
				
				tabpageSummary = CreateTabPage ("Summary");
				CreateTabPage_Summary (tabpageSummary);
				
				tabpageReceipts = CreateTabPage ("Receipts");
				CreateTabPage_Receipts (tabpageReceipts);

				tabpageExpendituresGroup = CreateTabPage ("Expenditures");
				CreateTabPage_ExpendituresGroup (tabpageExpendituresGroup);
								
				if (ShowPage_XSDResponse == true)
				{
					ExtDesk_TabPage tabpage = CreateTabPage ("XSD Response");
					CreateTabPage_XSD (tabpage);
				}
				
				CreateTabPage_StateSpecific();
				
				ExtDesk_TabPage tabpageWarnings = CreateTabPage ("Warning");
				CreateTabPage_Warning (tabpageWarnings);
				
				ExtDesk_TabPage tabpageGeneral = CreateTabPage ("Content");
				CreateTabPage_Content (tabpageGeneral);

				if (ShowPage_ValidatorResponse == true)
				{
					ExtDesk_TabPage tabpageConsole = CreateTabPage ("Validator Response");
					CreateTabPage_Validator (tabpageConsole);
				}

				ExtDesk_TabPage tabpageUpload = CreateTabPage ("Upload");
				CreateTabPage_Upload (tabpageUpload);
			}

		#endregion
		#region "PrepareControlsAfterBind"
		
			protected override void PrepareControlsAfterBind()
			{
				// This should be a universal function to set the enabled states that we need
				SetEnabledState_Parameters();
			}
		#endregion
		#region "Read_After"
			
			public override void Read_After()
			{
				// Load the line items for this report
				if (CreateNewFlag == true) return;

				sqldisclosurecontributionxx.AltWhere(sqldisclosurecontributionxx.DisclosureReportId, "=",
					sqldisclosurereport.DisclosureReportId.Data);
				sqldisclosurecontributionxx.SqlLoad(null);

				sqldisclosure_ctr_refund.AltWhere(sqldisclosure_ctr_refund.DisclosureReportId, "=",
					sqldisclosurereport.DisclosureReportId.Data);
				sqldisclosure_ctr_refund.SqlLoad(null);

				sqldisclosureexpenditurexx.AltWhere(sqldisclosureexpenditurexx.DisclosureReportId, "=",
					sqldisclosurereport.DisclosureReportId.Data);
				sqldisclosureexpenditurexx.SqlLoad(null);

				sqldisclosureexpenditurerefund.AltWhere(sqldisclosureexpenditurerefund.DisclosureReportId, "=",
					sqldisclosurereport.DisclosureReportId.Data);
				sqldisclosureexpenditurerefund.SqlLoad(null);

			}

		#endregion
		#region "Run_Validate"
			public string Run_Validate()
			{
				string validatorfilepath = context.global.Application.StartupPath + "\\xsd\\cpf_request.xsd";
                ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("Run_Validate") + "XSDfilepath: " + validatorfilepath);
                string targetns = "http://www.sos.state.co.us";
				return (TrlCore_Util_CO.Validate_XSD_Static (context, XMLFilePath, validatorfilepath, targetns));
			}

		#endregion
		#region "SaveDisclosureReportFields"

			// A helper routine to save the key fields from the form, combined with some
			// of the other information that we populated into the Report content
			
			protected void SaveDisclosureReportFields()
			{
				sqldisclosurereport.CommitteeName.Text = ctlCommittee.GetText();
				sqldisclosurereport.ReportDate.Data = DateTime.Now;
				sqldisclosurereport.ElectionId.Data = ctlElectionCycle.GetId();
				sqldisclosurereport.PeriodStartDate.Data = ctlDateBegin.Value;
				sqldisclosurereport.PeriodEndDate.Data = ctlDateEnd.Value;
				sqldisclosurereport.ReportContent.Text = ctlContent.Text;
			}
			
		#endregion
		#region "SaveReport"

			public virtual void SaveReport ()
			{
			
				string savepath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Trail Blazer\\StateRpts";
				if (System.IO.Directory.Exists(savepath) == false)
					System.IO.Directory.CreateDirectory(savepath);	
				
				System.IO.TextWriter rweset;	
				SaveFileDialog rweLoad = new SaveFileDialog();
				rweLoad.Filter = "XML File (*.xml)|*.xml";
				rweLoad.Title = "Colorado Disclosure Report - Save As"; 
				rweLoad.FilterIndex = 0;
				rweLoad.RestoreDirectory = true;
				rweLoad.InitialDirectory = savepath;
				rweLoad.FileName = StateCode + DateTime.Now.ToString("MMddyy");
				
				DialogResult result = rweLoad.ShowDialog();
				if (result != DialogResult.OK) return;

				string stroutputFile = rweLoad.FileName;
				string strext = System.IO.Path.GetExtension(stroutputFile);
				if (strext == "") stroutputFile = stroutputFile + ".xml";
				
				if (StateCode == "CO") 
				{
					XMLFilePath = stroutputFile;
					ctlFileLocation.Text = XMLFilePath;
				}
				
				System.IO.FileInfo rwe = new System.IO.FileInfo(rweLoad.FileName);
				rweset = rwe.CreateText();
				rweset.WriteLine(strReportContent);
				rweset.Close();
				
				SaveDisclosureReportFields();

				ctlFileLocation.SetText (stroutputFile);
			}	
			
		#endregion
		#region "SetEnabledState_Parameters"
			public void SetEnabledState_Parameters()
			{
				if (ctlDateFiled != null)
				{
					if (ctlDateFiled.Checked == true)
					{
						ctlCommittee.ReadOnly = true;
						ctlAmend.Enabled = false;
						ctlOriginalReport.ReadOnly = true;
						ctlReportType.ReadOnly = true;
						ctlElectionCycle.ReadOnly = true;
						ctlDateBegin.ReadOnly = true;
						ctlDateEnd.ReadOnly = true;
						ctlDateDue.ReadOnly = true;
						
						// if there are no amendments to this report, the filedflag can be removed, so we need to open the data in select cases
						if (sqldisclosurereport.AmendmentCount.Data == 0)
							ctlDateFiled.ReadOnly = false;
						else
							ctlDateFiled.ReadOnly = true;
							
						return;
					}
				}
				
				if (ctlAmend != null)
					ctlAmend.Enabled = true;

				if (ctlDateDue != null)
					ctlDateDue.ReadOnly = false;
				
				if (ctlAmend != null)
				{
					if (ctlAmend.Checked == true)
					{
						ctlCommittee.ReadOnly = true;
						ctlOriginalReport.ReadOnly = false;
						ctlReportType.ReadOnly = true;
						ctlElectionCycle.ReadOnly = true;
						ctlDateBegin.ReadOnly = true;
						ctlDateEnd.ReadOnly = true;
					}
					else
					{
						ctlCommittee.ReadOnly = false;
						ctlOriginalReport.ReadOnly = true;
						ctlReportType.ReadOnly = false;
						ctlElectionCycle.ReadOnly = false;
						ctlDateBegin.ReadOnly = false;
						ctlDateEnd.ReadOnly = false;
					}
				}

			}
		#endregion
		#region "SetUpReadOnlyReport"
			
			public virtual void SetUpReadOnlyReport()
			{
			}
			
			#endregion
		#region "SetValues_TabPageSummary"

			public virtual void SetValues_TabPageSummary()
			{
				decboxPeriodItemizedContributions.Data = decPeriodItemizedContributions;
				decboxPeriodNonItemizedContributions.Data = decPeriodNonItemizedContributions;
				decboxPeriodTotalContributions.Data = decPeriodItemizedContributions + decPeriodNonItemizedContributions;
	
				decboxPeriodMonetaryItemizedContributions.Data = decPeriodMonItemizedContributions;
				decboxPeriodMonetaryNonItemizedContributions.Data = decPeriodMonNonItemizedContributions;
				decboxPeriodMonetaryTotalContributions.Data = decPeriodMonItemizedContributions + decPeriodMonNonItemizedContributions;
	
				decboxPeriodNonMonetaryItemizedContributions.Data = decPeriodNonMonItemizedContributions;
				decboxPeriodNonMonetaryNonItemizedContributions.Data = decPeriodNonMonNonItemizedContributions;
				decboxPeriodNonMonetaryTotalContributions.Data = decPeriodNonMonItemizedContributions + decPeriodNonMonNonItemizedContributions;
				
				decboxPeriodMonetaryExpenditureRefunds.Data = decPeriodMonetaryExpenditureRefunds;
				decboxPeriodNonMonetaryExpenditureRefunds.Data = decPeriodNonMonetaryExpenditureRefunds;
				decboxPeriodExpenditureRefunds.Data = decPeriodExpenditureRefunds;
				
				decboxPeriodMonetaryTotalReceipts.Data = decboxPeriodMonetaryTotalContributions.Data + decboxPeriodMonetaryExpenditureRefunds.Data;
				decboxPeriodNonMonetaryTotalReceipts.Data = decboxPeriodNonMonetaryTotalContributions.Data + decboxPeriodNonMonetaryExpenditureRefunds.Data;
				decboxPeriodTotalReceipts.Data = decboxPeriodTotalContributions.Data + decPeriodExpenditureRefunds;
				
				decboxCycleTotalContributions.Data = decCycleTotalContributions;
				decboxCycleMonetaryTotalContributions.Data = decCycleTotalMonContributions;
				decboxCycleNonMonetaryTotalContributions.Data = decCycleTotalNonMonContributions;
				decboxCycleTotalReceipts.Data = decboxCycleTotalContributions.Data + decCycleExpenditureRefunds;


				decboxPeriodItemizedExpenditures.Data = decPeriodItemizedExpenditures;
				decboxPeriodNonItemizedExpenditures.Data = decPeriodNonItemizedExpenditures;
				decboxPeriodExpenditures.Data = decPeriodExpenditures;
				
				// these go on the content line AMounts Refunded--Monetary Aggregate of Contribution Refund Receipts Line (7)
				decboxPeriodContributionRefunds.Data = decContributionRefunds;		// calc refund receipts
				decboxPeriodTotalExpenditures.Data = decPeriodTotalExpenditures;	// calc total expenditures
			}
			
			#endregion
		#region "StartLine"
		
			public virtual void StartLine()
			{			
				if (sbLine == null)
					sbLine = new StringBuilder (4096);
				sbLine.Clear();
				
				StartLine_AppendInitialText();
			}
			
			public virtual void StartLine_AppendInitialText()
			{
				// do not start off with a quote mark!  SOS system rejects it.
			}
			
		#endregion
		#region "Update_After"

			public override void Update_After (ExtCore_SqlConn sqlconn)
			{
				// Clear all line items for this report
				sqldisclosurecontributionxx.SqlInitialize();
				sqldisclosurecontributionxx.AltWhere(sqldisclosurecontributionxx.DisclosureReportId, "=",
					sqldisclosurereport.DisclosureReportId.Data);
				sqldisclosurecontributionxx.SqlDelete(sqlconn);

				sqldisclosure_ctr_refund.SqlInitialize();
				sqldisclosure_ctr_refund.AltWhere(sqldisclosure_ctr_refund.DisclosureReportId, "=",
					sqldisclosurereport.DisclosureReportId.Data);
				sqldisclosure_ctr_refund.SqlDelete(sqlconn);

				sqldisclosureexpenditurexx.SqlInitialize();
				sqldisclosureexpenditurexx.AltWhere(sqldisclosureexpenditurexx.DisclosureReportId, "=",
					sqldisclosurereport.DisclosureReportId.Data);
				sqldisclosureexpenditurexx.SqlDelete(sqlconn);

				sqldisclosureexpenditurerefund.SqlInitialize();
				sqldisclosureexpenditurerefund.AltWhere(sqldisclosureexpenditurerefund.DisclosureReportId, "=",
					sqldisclosurereport.DisclosureReportId.Data);
				sqldisclosureexpenditurerefund.SqlDelete(sqlconn);

				// Refresh the line item information
				for (int i = 0; i < sqldisclosurecontributionxx.dtable.Rows.Count; i++)
				{
					sqldisclosurecontributionxx.GetData(i);
					sqldisclosurecontributionxx.DisclosureReportId.Data = sqldisclosurereport.DisclosureReportId.Data;
					sqldisclosurecontributionxx.SqlInsert(sqlconn);
				}

				for (int i = 0; i < sqldisclosure_ctr_refund.dtable.Rows.Count; i++)
				{
					sqldisclosure_ctr_refund.GetData(i);
					sqldisclosure_ctr_refund.DisclosureReportId.Data = sqldisclosurereport.DisclosureReportId.Data;
					sqldisclosure_ctr_refund.SqlInsert(sqlconn);
				}

				for (int i = 0; i < sqldisclosureexpenditurexx.dtable.Rows.Count; i++)
				{
					sqldisclosureexpenditurexx.GetData(i);
					sqldisclosureexpenditurexx.DisclosureReportId.Data = sqldisclosurereport.DisclosureReportId.Data;
					sqldisclosureexpenditurexx.SqlInsert(sqlconn);
				}

				for (int i = 0; i < sqldisclosureexpenditurerefund.dtable.Rows.Count; i++)
				{
					sqldisclosureexpenditurerefund.GetData(i);
					sqldisclosureexpenditurerefund.DisclosureReportId.Data = sqldisclosurereport.DisclosureReportId.Data;
					sqldisclosureexpenditurerefund.SqlInsert(sqlconn);
				}
			}
			
		#endregion
		#region "Update_Before"

			public override void Update_Before (ExtCore_SqlConn sqlconn)
			{
				if (CreateNewFlag == true)
					sqldisclosurereport.DateCreated.Data = DateTime.Now;
				else
				{
					if (sqldisclosurereport.OriginalDisclosureReportId.Data == -1)
					{
						sqldisclosurereport.OriginalDisclosureReportId.Data = 0;
						sqldisclosurereport.OriginalDisclosureReportId.NullValue = true;
					}
				}
			}
			
		#endregion
		#region "Validate"

			public override int Validate()
			{
				if (ctlReportType.SelectedIndex == -1)
				{
					ExtDesk_Util.DisplayError ("Please select a report type.");
					return 1;
				}
				return 0;
			}

		#endregion
		#region "Verify"
		
			public void VerifySpecificationFullySet()
			{
			}
			
			
		#endregion
	}
}
