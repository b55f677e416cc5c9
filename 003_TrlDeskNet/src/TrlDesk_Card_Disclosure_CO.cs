/*
 * Builds the XML disclosure file for state code CO by overriding hooks of TrlDesk_Card_Disclosure.
 * The constructor fixes the window mode and presets the spec's format, thresholds and aggregation
 * flags. CreateTabPage_Parameters lays out the report-detail controls and seeds defaults for a new
 * report. ActionGenerate writes the header of a control element and then calls the inherited
 * Generate_* sections, while the *_Detail overrides each write one element for the row passed to
 * them. The Get* methods turn stored ids on the current row tables into two-digit output codes,
 * often split by the inherited flgItemized flag.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;
using System.Diagnostics;
using System.Resources;

namespace TrlDeskNet
{
	public class TrlDesk_Card_Disclosure_CO : TrlDesk_Card_Disclosure
	{
		public TrlDesk_Card_Disclosure_CO(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			WindowId = 51998;
			WindowPreferenceVersion = 1;
			// Mode 48865 is tested again in CreateTabPage_Parameters to leave out the amendment
			// and due/filed controls and to force the report type.
			Mode = 48865;
			StateID = 38;
			StateCode = "CO";
			ShowSaveButton = false;
			ShowSaveAndCloseButton = false;
			ShowPage_XSDResponse =false;
			ShowPage_ValidatorResponse = false;
			ShowPage_Upload = false;
			
			// These assignments overwrite the spec values held by the inherited sqldisclosurespec,
			// so this card runs with fixed settings. Its itemization thresholds are 20 for
			// contributions and expenditures, and the employer threshold is 100.
			sqldisclosurespec.DisclosureSpecId.Data = 6;
			sqldisclosurespec.Format.Data = 47355;
			sqldisclosurespec.SubmissionType.Data = 47371;
			sqldisclosurespec.UseDepositDate.Data = true;
			sqldisclosurespec.UseRunningAggregate.Data = true;
			sqldisclosurespec.UseFullAggregate.Data = false;
			sqldisclosurespec.LimitAggregateToElection.Data = false;
			sqldisclosurespec.AggregateStartType.Data = 47695;
			sqldisclosurespec.ReportAllTransactions.Data = true;
			sqldisclosurespec.SubtractContributionRefunds.Data = true;
			sqldisclosurespec.ContributionItemizationTh.Data = (decimal)(20);
			sqldisclosurespec.EmployerRequiredThreshold.Data = (decimal)(100);
			sqldisclosurespec.ExpenditureItemizationTh.Data = (decimal)(20);
			TreeNodeImage = ExtDesk_Icon.balance16;
		}
		
		protected override void CreateTabPage_Parameters(ExtDesk_Layout layout)
		{
			Text = "Report Details";
			layout.intLabelWidth += 20;
			layout.OpenColumn();
			
			// groupbox1 and groupbox2 are kept so SyncWidths can give both groups the same width
			// after they are filled.
			groupbox1 = layout.OpenGroup();
			ctlCommittee = layout.CreateComboBox("Committee",200,255,this.sqldisclosurereport.CommitteeId);
			ctlCommittee.Enabled = false;
			// In mode 48865 the amendment controls are not created here, which is why their
			// handler registrations at the end are guarded by null checks.
			if (Mode == 48865)
			{
				// do nothing
			}
			else
			{
				ctlAmend = layout.CreateCheckBox("Amend a previously filed report",250,sqldisclosurereport.AmendedReport,true);
				ctlOriginalReport = layout.CreateComboBox("Original Report",200,255,sqldisclosurereport.OriginalDisclosureReportId);
				ctlAmendmentNumber = layout.CreateIntegerBox("Amendment #",80,sqldisclosurereport.AmendmentNumber);
				ctlAmendmentNumber.ReadOnly = true;
			}

			layout.NewLine();
			layout.CloseGroup();
			
			groupbox2 = layout.OpenGroup();
			if (ShowReportType)
			{
				ctlReportType = layout.CreateComboBox("Report Type",200,255,sqldisclosurereport.ReportTypeId);
				ctlReportType.AutoSizeDropDownWidth();
			}
			ctlElectionCycle = layout.CreateComboBox("Election Cycle",200,255,sqldisclosurereport.ElectionId);
			ctlElectionCycle.AutoSizeDropDownWidth();
			layout.NewLine();
			ctlDateBegin = layout.CreateDateTimePicker("Period From",100,sqldisclosurereport.PeriodStartDate,false);
			ctlDateBegin.ShowCheckBox = false;
			layout.NewLine();
			ctlDateEnd = layout.CreateDateTimePicker("Period Through",100,sqldisclosurereport.PeriodEndDate,true);
			ctlDateEnd.ShowCheckBox = false;
			layout.NewLine();
			layout.CreateLabel("Note: Contributions");
			layout.NewLine();
			layout.CreateLabel("use deposit date.");
			layout.NewLine();
			// Moves the start date back one month at a time until it falls strictly before the end
			// date. If both show the same day, one step moves the start a month earlier. This runs
			// before the registry defaults below are applied.
			while (ctlDateEnd.Value <= ctlDateBegin.Value)
			{
				ctlDateBegin.Value = ctlDateBegin.Value.AddMonths(-1);
			}
			if (Mode == 48865)
			{
				// do nothing
			}
			else
			{
				ctlDateDue = layout.CreateDateTimePicker("Date Due",100,sqldisclosurereport.DateDue,true);
				ctlDateFiled = layout.CreateDateTimePicker("Date Filed",100,sqldisclosurereport.DateFiled,true);
			}
			layout.CloseGroup();
			// Lets the base class add state-specific controls inside the second group before the
			// column is closed and the widths are synced.
			CreateTabPage_Parameters_State(layout, groupbox2);

			layout.CloseColumn();
			layout.SyncWidths(groupbox1,groupbox2);
			
			LoadCommitteeControl();
			// For a new report the committee defaults to the master committee, and that committee
			// id chooses which earlier reports load into the original-report list.
			if (CreateNewFlag) sqldisclosurereport.CommitteeId.Data = context.global.sqlcommitteeMaster.CommitteeId.Data;
			LoadOriginalReportControl(sqldisclosurereport.CommitteeId.Data);
		
			LoadElectionCycleControl();
			if (CreateNewFlag) sqldisclosurereport.ElectionId.Data = context.global.sqlcommitteeMaster.ElectionId.Data;
		
			LoadReportTypeControl();
			// In mode 48865 with a logged-on committee in state CO, the report type is set to
			// 47799 even for existing reports. Otherwise only new reports take the registry value,
			// with -1 as the fallback.
			if (Mode == 48865 && context.global.sqlcommitteeLogon.State.Text == "CO") sqldisclosurereport.ReportTypeId.Data = 47799;
			else {
					if (CreateNewFlag) sqldisclosurereport.ReportTypeId.Data = context.global.GetSqlRegistryInt(null, 48863, 0, -1);
				}

			if (CreateNewFlag)
			{
					sqldisclosurereport.PeriodStartDate.Data = context.global.GetSqlRegistryDateTime(null, 46411,DateTime.Now);
					// The end date falls back to the start control's current value when the
					// registry has no entry; the start date falls back to the current time.
					sqldisclosurereport.PeriodEndDate.Data = context.global.GetSqlRegistryDateTime(null, 46412,ctlDateBegin.Value);
			}
			
			// ctlAmend and ctlOriginalReport exist only outside mode 48865, and ctlReportType
			// exists only when ShowReportType is set, so each registration is guarded to match.
			if (ctlAmend != null) ctlAmend.RegisterCheckedChanged(OnCheckedChanged_Amend);
			
			ctlCommittee.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Committee);
			if (ctlOriginalReport != null) ctlOriginalReport.RegisterSelectedIndexChanged(OnSelectedIndexChanged_OriginalReport);
			if (ShowReportType) ctlReportType.RegisterSelectedIndexChanged(OnSelectedIndexChanged_ReportType);
		}

		public override void ActionGenerate()
		{
			DateTime dt;
			string strDescription, strDateTime;

			
			dt = DateTime.Now;
			// The description is the report type text, a colon, then the inherited begin and end
			// dates in MM/dd/yyyy joined by " - ". The timestamp is yyyy-MM-dd, a literal T, then
			// 24-hour HH:mm:ss.
			strDescription = ctlReportType.Text + ": " + dtBeginPeriod.ToString("MM/dd/yyyy") + " - " + dtEndingPeriod.ToString("MM/dd/yyyy");
			strDateTime = dt.ToString("yyyy-MM-dd") + "T" + dt.ToString("HH:mm:ss");

			
			TrlCore_XmlTextWriter xmlwritertrl = this.xmlwritertrl;
			// The control element wraps the whole file, and committeeId is filled from the master
			// committee's FECNumber text.
			xmlwritertrl.WriteStartElement("control", true);
			xmlwritertrl.WriteAttributeString("xmlns", "http://tempuri.org/XMLSchema.xsd");
			xmlwritertrl.WriteElementString("committeeId", context.global.sqlcommitteeMaster.FECNumber.Text);
			xmlwritertrl.WriteElementString("committeeName", context.global.sqlcommitteeMaster.CommitteeName.Text);
			xmlwritertrl.WriteElementString("fileCreateDateTime", strDateTime);
			xmlwritertrl.WriteElementString("description", strDescription);

				// The four sections run in this order with the same phase value 47589, and the
				// control element is closed only after all four.
				Generate_Contributions(47589);
				Generate_Expenditures(47589);
				Generate_ContributionRefunds(47589);
				Generate_ExpenditureRefunds(47589);
			xmlwritertrl.WriteEndElement(true);
		}
		
		public override void ActionOpenKB57(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
		{
			string strURL = "https://www.vendor.example/kb/?action=view&kb=57&cat=3";
			System.Diagnostics.Process.Start(strURL);
		}
		
		public override void ActionOpenSOSLogin(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
		{
			string strURL = "https://tracer.sos.colorado.gov";
			System.Diagnostics.Process.Start(strURL);
		}
		
		/// <summary>
		/// Writes one lnGuarantor element for each sqlloanguaranteexx row whose LoanId equals
		/// intLoanId. A placeholder with single-space values is written only when the table has no
		/// rows and flgIsPrintElement is set. If rows exist but none match, nothing is written. The
		/// method returns true on every path.
		/// </summary>
		public bool Create_Report_Loan_Guarantor(TrlCore_XmlTextWriter xmlwritertrl, int intLoanId, bool flgIsPrintElement)
		{
			if (sqlloanguaranteexx.dtable.Rows.Count > 0)
			{
				for (int intRow = 0; intRow < sqlloanguaranteexx.dtable.Rows.Count; intRow++)
				{
					sqlloanguaranteexx.GetData(intRow);
					if (sqlloanguaranteexx.LoanId.Data == intLoanId)
					{
						xmlwritertrl.WriteStartElement("lnGuarantor");
						xmlwritertrl.WriteElementString("loanId", intLoanId.ToString(), true); 
						xmlwritertrl.WriteElementString("lnGrnName", sqlloanguaranteexx.sqlvoter.GetFullName(), true);
						xmlwritertrl.WriteElementString("lnAddress1", sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.Street.Text, true);
						xmlwritertrl.WriteElementString("lnAddress2", sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.Street2.Text, true);
						xmlwritertrl.WriteElementString("lnCity", sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.City.Text, true);
						xmlwritertrl.WriteElementString("lnState", sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.State.Text, true);
						xmlwritertrl.WriteElementString("lnZip", sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.ZipCode.Text, true);
						// The custom format has no separators and drops trailing zeros: 1500.50
						// becomes "1500.5", and 0 becomes an empty string.
						xmlwritertrl.WriteElementString("lnGrnAmount", sqlloanguaranteexx.Amount.Data.ToString("##########.##"));
						xmlwritertrl.WriteEndElement();
					}
				}
			}
			else if (flgIsPrintElement)
			{
				xmlwritertrl.WriteStartElement("lnGuarantor");
				xmlwritertrl.WriteElementString("loanId", " "); 
				xmlwritertrl.WriteElementString("lnGrnName", " ");
				xmlwritertrl.WriteElementString("lnAddress1", " ");
				xmlwritertrl.WriteElementString("lnAddress2", " ");
				xmlwritertrl.WriteElementString("lnCity", " ");
				xmlwritertrl.WriteElementString("lnState", " ");
				xmlwritertrl.WriteElementString("lnZip", " ");
				xmlwritertrl.WriteElementString("lnGrnAmount", " ");
				xmlwritertrl.WriteEndElement();
			}
			else
			{
				// do nothing.
			}
			return true;
		}
		
		/// <summary>
		/// Fills inherited loan fields from the current sqlloanxx row. Payments are PrincipalPaid
		/// and the balance is Amount minus payments, so Amount 1000 with PrincipalPaid 400 gives
		/// 600. flgPaidBeforePeriod becomes true only when principal paid before the period equals
		/// the loan amount exactly.
		/// </summary>
		public void Find_Balance_Loan()
		{
			decLoanBalance = 0;
			decLoanPayments = 0;
			flgPaidBeforePeriod = false;
			
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("Find_Balance_Loan") + " - totalbeginperiodpayments = " + sqlloanxx.TotalBeginPeriodPrincipalPayments.Data.ToString());
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("Find_Balance_Loan") + " - loan amount = " + sqlloanxx.Amount.Data.ToString());
			
			if (sqlloanxx.TotalBeginPeriodPrincipalPayments.Data == sqlloanxx.Amount.Data) flgPaidBeforePeriod = true;
			decLoanPayments = sqlloanxx.PrincipalPaid.Data;
			decLoanBalance = sqlloanxx.Amount.Data - decLoanPayments;
		}
		
		public override void Generate_ContributionRefunds_Detail(int intPhase, TrlCore_SqlTable_DisclosureContributionRefund sqldisclosurecontributionrefund)
		{
			TrlCore_XmlTextWriter xmlwritertrl = this.xmlwritertrl;
			xmlwritertrl.WriteStartElement("contributionReturn", true);
				// The return gets a CR id of its own, and its contributionId uses the same CN
				// prefix as the contribution element, so the two ids line up in the file.
				xmlwritertrl.WriteElementString("contributionReturnId", "CR" + sqldisclosurecontributionrefund.ContributionRefundId.Data.ToString(), true);
				xmlwritertrl.WriteElementString("contributionId", "CN" + sqldisclosurecontributionrefund.ContributionId.Data.ToString());
				xmlwritertrl.WriteElementString("crAmount", sqldisclosurecontributionrefund.Amount.Data, true);
				xmlwritertrl.WriteElementString("crDate", sqldisclosurecontributionrefund.Date.Data.ToString("yyyy-MM-dd"), true);
				xmlwritertrl.WriteElementString("crNSF", "N", true);
				xmlwritertrl.WriteElementString("crExplanation", sqldisclosurecontributionrefund.Description.Text, true);
			xmlwritertrl.WriteEndElement(true);
		}
		
		public override void Generate_Contributions_Detail(int intPhase, TrlCore_SqlTable_DisclosureContribution sqldisclosurecontribution)
		{
			TrlCore_XmlTextWriter xmlwritertrl = this.xmlwritertrl;
			TrlCore_SqlTable_Contribution sqlcontribution = sqlcontributionxx;
			TrlCore_SqlTable_Voter sqlvoter = sqldisclosurecontribution.sqlvoter;
			string str = "";
			xmlwritertrl.WriteStartElement("contribution", true);
				xmlwritertrl.WriteElementString("contributionId", "CN" + sqldisclosurecontribution.ContributionId.Data.ToString(), true);
				xmlwritertrl.WriteElementString("cbContributionType", sqldisclosurecontribution.ContributionType.Text, true);
				xmlwritertrl.WriteElementString("cbAmount", sqldisclosurecontribution.Amount.Data, true);
				xmlwritertrl.WriteElementString("cbCycleAmount", sqldisclosurecontribution.CycleAggregateRunning.Data, true);
				// The date written is the deposit date, which matches the UseDepositDate preset
				// and the note shown on the parameters tab.
				xmlwritertrl.WriteElementString("cbDate", sqldisclosurecontribution.DepositDate.Data.ToString("yyyy-MM-dd"), true);
				xmlwritertrl.WriteElementString("cbReceiptType", sqldisclosurecontribution.PaymentMethod.Text, true);
				xmlwritertrl.WriteElementString("cbAccountNumber", "", false);
				xmlwritertrl.WriteElementString("cbContributorId", sqldisclosurecontribution.VoterId.Data.ToString(), true);
				xmlwritertrl.WriteElementString("cbContributorType", sqldisclosurecontribution.ContributorType.Text, true);
				xmlwritertrl.WriteElementString("cbOrgId", sqldisclosurecontribution.EntityFilerId.Text, false);
				
				// For organizations the name held in FirstName goes into cbOrgName and the three
				// person-name elements are written empty. Individuals fill the person names
				// instead.
				if (sqldisclosurecontribution.IsOrganization.Data)
				{
					xmlwritertrl.WriteElementString("cbOrgName", sqldisclosurecontribution.FirstName.Text, true);
					xmlwritertrl.WriteElementString("cbFirstName", "", false);
					xmlwritertrl.WriteElementString("cbMiddleName", "", false);
					xmlwritertrl.WriteElementString("cbLastName", "", false);
				}
				
				else
				{
					xmlwritertrl.WriteElementString("cbOrgName", "", false);
					xmlwritertrl.WriteElementString("cbFirstName", sqldisclosurecontribution.FirstName.Text, true);
					xmlwritertrl.WriteElementString("cbMiddleName", sqldisclosurecontribution.MiddleName.Text, false);
					xmlwritertrl.WriteElementString("cbLastName", sqldisclosurecontribution.LastName.Text, true);
					if (sqlvoter.Suffix.Text != "") str = sqldisclosurecontribution.Suffix.Text;
				}

				// str stays empty for organizations, so cbNameSuffix is written for every row,
				// possibly with no value.
				xmlwritertrl.WriteElementString("cbNameSuffix", str, false);
				xmlwritertrl.WriteElementString("cbAddress1", sqldisclosurecontribution.Street.Text, false);
				xmlwritertrl.WriteElementString("cbAddress2", sqldisclosurecontribution.Street2.Text, false);
				xmlwritertrl.WriteElementString("cbCity", sqldisclosurecontribution.City.Text, true);
				xmlwritertrl.WriteElementString("cbState", sqldisclosurecontribution.State.Text, true);
				xmlwritertrl.WriteElementString("cbZip", sqldisclosurecontribution.ZipCode.Text, true);
				xmlwritertrl.WriteElementString("cbEmployer", sqldisclosurecontribution.Employer.Text);
				// An empty occupation code is written as the fixed value 30.
				if (sqldisclosurecontribution.OccupationCode.Text == "") xmlwritertrl.WriteElementString("cbOccupation", "30");
				else xmlwritertrl.WriteElementString("cbOccupation", sqldisclosurecontribution.OccupationCode.Text);
				xmlwritertrl.WriteElementString("cbElectioneering", "N", true);
				xmlwritertrl.WriteElementString("cbExplanation", sqldisclosurecontribution.NonMonetaryDescription.Text);
			xmlwritertrl.WriteEndElement(true);
		}

		public override void Generate_ExpenditureRefunds_Detail(int intPhase, TrlCore_SqlTable_DisclosureExpenditureRefund sqldisclosureexpenditurerefund)
		{
			TrlCore_XmlTextWriter xmlwritertrl = this.xmlwritertrl;
			xmlwritertrl.WriteStartElement("expenditureReturn", true);
				xmlwritertrl.WriteElementString("expenditureReturnId", "ER" + sqldisclosureexpenditurerefund.ExpenditureRefundId.Data.ToString(), true);
				// The id comes from GetExpenditureIDForRefund so it follows the same
				// I<invoice>-EX<expenditure> form that Generate_Expenditures_Detail writes.
				xmlwritertrl.WriteElementString("expenditureId", GetExpenditureIDForRefund(), true);
				xmlwritertrl.WriteElementString("erAmount", sqldisclosureexpenditurerefund.Amount.Data, true);
				xmlwritertrl.WriteElementString("erDate", sqldisclosureexpenditurerefund.DepositDate.Data.ToString("yyyy-MM-dd"), true);
				xmlwritertrl.WriteElementString("erExplanation", sqldisclosureexpenditurerefund.Description.Text, true);
			xmlwritertrl.WriteEndElement(true);
		
		}		
		
		public override void Generate_Expenditures_Detail(int intPhase, TrlCore_SqlTable_DisclosureExpenditure sqldisclosureexpenditure)
		{
			TrlCore_XmlTextWriter xmlwritertrl = this.xmlwritertrl;
			xmlwritertrl.WriteStartElement("expenditure", true);
				// Composite id: invoice 12 with expenditure 34 gives "I12-EX34".
				xmlwritertrl.WriteElementString("expenditureId", "I" + sqldisclosureexpenditure.InvoiceId.Data.ToString() + "-EX" + sqldisclosureexpenditure.ExpenditureId.Data.ToString(), true);
				xmlwritertrl.WriteElementString("exDisbursementType", sqldisclosureexpenditure.DisbursementType.Text, true);
				xmlwritertrl.WriteElementString("exExpenditureType", sqldisclosureexpenditure.ExpenditureCategory.Text, true);
				xmlwritertrl.WriteElementString("exAmount", sqldisclosureexpenditure.Amount.Data, true);
				xmlwritertrl.WriteElementString("exDate", sqldisclosureexpenditure.ExpenditureDate.Data.ToString("yyyy-MM-dd"), true);
				xmlwritertrl.WriteElementString("exPaymentType", sqldisclosureexpenditure.PaymentType.Text, true);
				xmlwritertrl.WriteElementString("exPayeeId", "PY" + sqldisclosureexpenditure.PayeeId.Data.ToString(), true);
				xmlwritertrl.WriteElementString("exPayeeType", sqldisclosureexpenditure.PayeeType.Text, true);
				// Organizations write only exOrgName, taken from CompanyName. Individuals write
				// first and last name and no exOrgName element.
				if (sqldisclosureexpenditure.IsOrganization.Data)
				{
					xmlwritertrl.WriteElementString("exOrgName", sqldisclosureexpenditure.CompanyName.Text, true);
				}
				else
				{
					xmlwritertrl.WriteElementString("exFirstName", sqldisclosureexpenditure.FirstName.Text, true);
					xmlwritertrl.WriteElementString("exLastName", sqldisclosureexpenditure.LastName.Text, true);
				}
				xmlwritertrl.WriteElementString("exAddress1", sqldisclosureexpenditure.Street.Text, false);
				xmlwritertrl.WriteElementString("exAddress2", sqldisclosureexpenditure.Street2.Text, false);
				xmlwritertrl.WriteElementString("exCity", sqldisclosureexpenditure.City.Text, true);
				xmlwritertrl.WriteElementString("exState", sqldisclosureexpenditure.State.Text, true);
				xmlwritertrl.WriteElementString("exZip", sqldisclosureexpenditure.ZipCode.Text, true);
				string strElectioneering = "N";
				xmlwritertrl.WriteElementString("exElectioneering", strElectioneering, true);
				string strIndependent = "N";
				xmlwritertrl.WriteElementString("exIndependent", strIndependent, true);

				if (strElectioneering == "Y")
				{
					xmlwritertrl.WriteElementString("exCommDates", "???", true);
					xmlwritertrl.WriteElementString("exCommMethod", "???", true);
				}
				
				if (strElectioneering == "Y" && strIndependent == "Y") xmlwritertrl.WriteElementString("exCommText", "???", true);

				if (strElectioneering == "Y" || strIndependent == "Y")
				{
					// do nothing
				}
				
				xmlwritertrl.WriteElementString("exExplanation", sqldisclosureexpenditure.Description.Text, false);
			xmlwritertrl.WriteEndElement(true);
		}
		
		public override string GetContributionPaymentMethod()
		{
			string ret;
			// Maps the current contribution's PaymentMethodId. Non-itemized rows give "07", except
			// method 4, which gives "06" either way. For example, id 2 itemized gives "01", id 13
			// itemized gives "03", and an unlisted id gives "07".
			int intPaymentMethodId = sqlcontributionxx.PaymentMethodId.Data;
			switch (intPaymentMethodId)
			{
			case 1:
				if (flgItemized) ret = "02"; else ret = "07";
				break;
			case 2:
				if (flgItemized) ret = "01"; else ret = "07";
				break;
			case 3:
			case 11:
			case 13:
			case 14:
				if (flgItemized) ret = "03"; else ret = "07";
				break;
			case 4:
				ret = "06";
				break;
			default:
				ret = "07";
				break;
			}
			return ret;
		}
		
		public override string GetContributionType()
		{
			string ret;
			
			// Method 4 from contributor type 100 or 101 gives "05" whatever the itemization. Other
			// method-4 rows give "03" itemized or "04" not. All other methods give "01" or "02"
			// the same way.
			if (sqlcontributionxx.PaymentMethodId.Data == 4)
			{
				if (sqlcontributionxx.sqlvoter.ContributorTypeId.Data == 100 || sqlcontributionxx.sqlvoter.ContributorTypeId.Data == 101)
				{
					ret = "05";
				}
				else
				{
					if (flgItemized) ret = "03"; else ret = "04";
				}
			}
			else
			{
				if (flgItemized) ret = "01"; else ret = "02";
			}
			return ret;
		}

		public override string GetContributorType()
		{
			string ret;

			// Several contributor type ids share a code: 1, 5 and 9 give "01"; 4 and 13 give "05";
			// 8 and 20 give "07"; 100 and 101 give "14". Any id not listed gives "16".
			switch(sqlcontributionxx.sqlvoter.ContributorTypeId.Data)
			{
			case 1:
			case 5:
			case 9:
				ret ="01";
				break;
			case 6:
				ret = "03";
				break;
			case 3:
				ret = "10";
				break;
			case 2:
				ret = "13";
				break;
			case 4:
			case 13:
				ret = "05";
				break;
			case 8:
			case 20:
				ret = "07";
				break;
			case 7:
				ret = "08";
				break;
			case 100:
			case 101:
				ret = "14";
				break;
			case 102:
				ret = "09";
				break;
			default:
				ret = "16";
				break;
			}
			return ret;
		}

		public override string GetExpenditureDisbursementType()
		{
			string ret;
			// Invoice expenditure types 3 and 5 give "03" itemized or "04" not. Every other type
			// gives "01" or "02" the same way.
			switch(sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data)
			{
				case 3:
				case 5:
					if (flgItemized) ret = "03"; else ret = "04";
					break;
				default:
					if (flgItemized) ret = "01"; else ret = "02";
					break;
			}
			return ret;
		}

		public override string GetExpenditureIDForRefund()
		{
			string ret;
			// A fresh table loads every expenditure on the refund's invoice, and the last loaded
			// row supplies ExpenditureId. An invoice with no expenditures yields "??".
			TrlCore_SqlTable_Expenditure sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
			
			sqlexpenditure.SelectAll();
			sqlexpenditure.LoadRowsForInvoice(null, sqlexpenditurerefundxx.InvoiceId.Data);
			if (sqlexpenditure.dtable.Rows.Count == 0) return "??";
			else
			{
				sqlexpenditure.GetData(sqlexpenditure.dtable.Rows.Count - 1);
				ret = "I" + sqlexpenditurerefundxx.InvoiceId.Data.ToString() + "-EX" + sqlexpenditure.ExpenditureId.Data.ToString();
				return ret;
			}
		}
		
		public override string GetExpenditurePaymentType()
		{
			string ret;

			// An expenditure aggregate below the spec's ContributionItemizationTh gives "06". At
			// or above it, credit-card expenditures give "03", payment method type 2 gives "01",
			// and anything else gives "06". With the preset value of 20, an aggregate of 19.99
			// yields "06".
			if (decAggregateAmount_Expenditure_Period < sqldisclosurespec.ContributionItemizationTh.Data) ret = "06";
			else
			{
				if (sqlexpenditure.CreditCardExpenditure.Data) ret = "03";
				else
				{
					if (sqlexpenditure.PaymentMethodTypeId.Data == 2) ret = "01";
					else ret = "06";
				}
			}
			return ret;
		}

		public override string GetPayeeType(TrlCore_SqlTable_Payee sqlpayee)
		{
			string ret;
			// Maps the payee's EntityTypeCode, with CCM and COM sharing "07" and unknown codes
			// giving "16". For ORG the subtype comes from the creditor code on
			// sqlexpenditure.sqlpayeeMemo, not from the sqlpayee argument: ICV gives "10", UCV
			// gives "11", and anything else gives "15".
			switch(sqlpayee.EntityTypeCode.Text)
			{
			case ("IND"):
				ret = "01";
				break;
			case ("CAN"):
				ret = "03";
				break;
			case ("PAC"):
				ret = "05";
				break;
			case ("CCM"):
			case ("COM"):
				ret = "07";
				break;
			case ("PTY"):
				ret = "08";
				break;
			case ("BAL"):
				ret = "06";
				break;
			case ("ORG"):
				switch(sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
				{
				case ("ICV"):
					ret = "10";
					break;
				case ("UCV"):
					ret = "11";
					break;
				default:
					ret = "15";
					break;
				}
				break;
			default:
				ret = "16";
				break;
			}
			return ret;
		}

		/// <summary>
		/// Event entry point: it takes the context from the sender and opens a new card of this
		/// type as an MDI form, passing null as the creator.
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			new TrlDesk_Card_Disclosure_CO(context,null).LaunchAsMDIForm(null);
		}	
	}
}
