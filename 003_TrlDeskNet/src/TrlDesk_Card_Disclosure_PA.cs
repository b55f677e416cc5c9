using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Pennsylvania filing card: it fixes the disclosure rules in the constructor and writes the
	/// report as a comma-separated file, one line per transaction, each line starting with its
	/// record type (RECEIPT, EXPENSE, RECEIPT_RETURN, EXPENSE_REFUND).
	/// </summary>
	public class TrlDesk_Card_Disclosure_PA : TrlDesk_Card_Disclosure
	{
		public TrlDesk_Card_Disclosure_PA(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			WindowId = 52007;
			WindowPreferenceVersion = 1;
			Mode = 48865;
			StateID = 38;
			StateCode = "PA";
			ShowSaveButton = false;
			ShowSaveAndCloseButton = false;
			ShowPage_XSDResponse = false;
			ShowPage_ValidatorResponse = false;
			ShowPage_Upload = false;

			// Fixed specification values: comma-separated format, transaction upload, running
			// aggregates, and the 250 itemization threshold of the state's expense report.
			sqldisclosurespec.DisclosureSpecId.Data = 38;
			sqldisclosurespec.Format.Data = 47356;
			sqldisclosurespec.SubmissionType.Data = 47371;
			sqldisclosurespec.UseDepositDate.Data = false;
			sqldisclosurespec.UseRunningAggregate.Data = true;
			sqldisclosurespec.UseFullAggregate.Data = false;
			sqldisclosurespec.LimitAggregateToElection.Data = false;
			sqldisclosurespec.AggregateStartType.Data = 47695;
			sqldisclosurespec.ReportAllTransactions.Data = true;
			sqldisclosurespec.SubtractContributionRefunds.Data = true;
			sqldisclosurespec.ContributionItemizationTh.Data = (decimal)(250);
			sqldisclosurespec.EmployerRequiredThreshold.Data = (decimal)(250);
			sqldisclosurespec.ExpenditureItemizationTh.Data = (decimal)(250);
			TreeNodeImage = ExtDesk_Icon.balance16;
		}

		public override void ActionGenerate()
		{
			// Header line: filer id, committee name, period and the time the file was made.
			AppendTextQuoted("HEADER");
			AppendTextQuoted(context.global.sqlcommitteeMaster.FECNumber.Text);
			AppendTextQuoted(context.global.sqlcommitteeMaster.CommitteeName.Text);
			AppendDate(dtBeginPeriod, true);
			AppendDate(dtEndingPeriod, true);
			AppendTextQuoted(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
			FlushLine();

			Generate_Contributions(47589);
			Generate_Expenditures(47589);
			Generate_ContributionRefunds(47589);
			Generate_ExpenditureRefunds(47589);
		}

		public override void ActionOpenSOSLogin(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
		{
			string strURL = "https://www.campaignfinanceonline.pa.gov";
			System.Diagnostics.Process.Start(strURL);
		}

		public override void Generate_ContributionRefunds_Detail(int intPhase, TrlCore_SqlTable_DisclosureContributionRefund sqldisclosurecontributionrefund)
		{
			AppendTextQuoted("RECEIPT_RETURN");
			AppendTextQuoted("CR" + sqldisclosurecontributionrefund.ContributionRefundId.Data.ToString());
			AppendTextQuoted("CN" + sqldisclosurecontributionrefund.ContributionId.Data.ToString());
			AppendDate(sqldisclosurecontributionrefund.Date.Data, true);
			AppendDecimal(sqldisclosurecontributionrefund.Amount.Data, 2);
			AppendTextQuoted(sqldisclosurecontributionrefund.Description.Text);
			FlushLine();
		}

		public override void Generate_Contributions_Detail(int intPhase, TrlCore_SqlTable_DisclosureContribution sqldisclosurecontribution)
		{
			AppendTextQuoted("RECEIPT");
			AppendTextQuoted("CN" + sqldisclosurecontribution.ContributionId.Data.ToString());
			AppendTextQuoted(sqldisclosurecontribution.ContributionType.Text);
			AppendTextQuoted(sqldisclosurecontribution.ContributorType.Text);
			AppendTextQuoted(sqldisclosurecontribution.PaymentMethod.Text);
			AppendDate(sqldisclosurecontribution.ContributionDate.Data, true);
			AppendDecimal(sqldisclosurecontribution.Amount.Data, 2);
			AppendDecimal(sqldisclosurecontribution.CycleAggregateRunning.Data, 2);
			if (sqldisclosurecontribution.IsOrganization.Data)
			{
				// Organizations keep their name in FirstName; the person name fields stay empty.
				AppendTextQuoted(sqldisclosurecontribution.FirstName.Text);
				AppendTextQuoted("");
				AppendTextQuoted("");
				AppendTextQuoted("");
			}
			else
			{
				AppendTextQuoted("");
				AppendTextQuoted(sqldisclosurecontribution.FirstName.Text);
				AppendTextQuoted(sqldisclosurecontribution.MiddleName.Text);
				AppendTextQuoted(sqldisclosurecontribution.LastName.Text);
			}
			AppendTextQuoted(sqldisclosurecontribution.Street.Text);
			AppendTextQuoted(sqldisclosurecontribution.Street2.Text);
			AppendTextQuoted(sqldisclosurecontribution.City.Text);
			AppendTextQuoted(sqldisclosurecontribution.State.Text);
			AppendTextQuoted(sqldisclosurecontribution.ZipCode.Text);
			AppendTextQuoted(sqldisclosurecontribution.Employer.Text);
			AppendTextQuoted(sqldisclosurecontribution.Occupation.Text);
			AppendTextQuoted(sqldisclosurecontribution.NonMonetaryDescription.Text);
			FlushLine();
		}

		public override void Generate_ExpenditureRefunds_Detail(int intPhase, TrlCore_SqlTable_DisclosureExpenditureRefund sqldisclosureexpenditurerefund)
		{
			AppendTextQuoted("EXPENSE_REFUND");
			AppendTextQuoted("ER" + sqldisclosureexpenditurerefund.ExpenditureRefundId.Data.ToString());
			AppendTextQuoted(GetExpenditureIDForRefund());
			AppendDate(sqldisclosureexpenditurerefund.DepositDate.Data, true);
			AppendDecimal(sqldisclosureexpenditurerefund.Amount.Data, 2);
			AppendTextQuoted(sqldisclosureexpenditurerefund.Description.Text);
			FlushLine();
		}

		public override void Generate_Expenditures_Detail(int intPhase, TrlCore_SqlTable_DisclosureExpenditure sqldisclosureexpenditure)
		{
			AppendTextQuoted("EXPENSE");
			AppendTextQuoted("I" + sqldisclosureexpenditure.InvoiceId.Data.ToString() + "-EX" + sqldisclosureexpenditure.ExpenditureId.Data.ToString());
			AppendTextQuoted(sqldisclosureexpenditure.DisbursementType.Text);
			AppendTextQuoted(sqldisclosureexpenditure.ExpenditureCategory.Text);
			AppendTextQuoted(sqldisclosureexpenditure.PaymentType.Text);
			AppendDate(sqldisclosureexpenditure.ExpenditureDate.Data, true);
			AppendDecimal(sqldisclosureexpenditure.Amount.Data, 2);
			AppendTextQuoted("PY" + sqldisclosureexpenditure.PayeeId.Data.ToString());
			AppendTextQuoted(sqldisclosureexpenditure.PayeeType.Text);
			if (sqldisclosureexpenditure.IsOrganization.Data)
			{
				AppendTextQuoted(sqldisclosureexpenditure.CompanyName.Text);
				AppendTextQuoted("");
				AppendTextQuoted("");
			}
			else
			{
				AppendTextQuoted("");
				AppendTextQuoted(sqldisclosureexpenditure.FirstName.Text);
				AppendTextQuoted(sqldisclosureexpenditure.LastName.Text);
			}
			AppendTextQuoted(sqldisclosureexpenditure.Street.Text);
			AppendTextQuoted(sqldisclosureexpenditure.Street2.Text);
			AppendTextQuoted(sqldisclosureexpenditure.City.Text);
			AppendTextQuoted(sqldisclosureexpenditure.State.Text);
			AppendTextQuoted(sqldisclosureexpenditure.ZipCode.Text);
			AppendTextQuoted(sqldisclosureexpenditure.Description.Text);
			FlushLine();
		}

		/// <summary>
		/// Check is "CHK", cash "CSH", credit card "CC", in-kind "INK"; anything else "OTH".
		/// </summary>
		public override string GetContributionPaymentMethod()
		{
			string ret;
			switch (sqlcontributionxx.PaymentMethodId.Data)
			{
			case 2:
				ret = "CHK";
				break;
			case 1:
				ret = "CSH";
				break;
			case 3:
			case 11:
			case 13:
			case 14:
				ret = "CC";
				break;
			case 4:
				ret = "INK";
				break;
			default:
				ret = "OTH";
				break;
			}
			return ret;
		}

		/// <summary>
		/// In-kind contributions are "INKIND", the rest "MONETARY"; unitemized ones get a "_UNITEMIZED" suffix.
		/// </summary>
		public override string GetContributionType()
		{
			string ret;
			if (sqlcontributionxx.PaymentMethodId.Data == 4) ret = "INKIND";
			else ret = "MONETARY";
			if (!flgItemized) ret += "_UNITEMIZED";
			return ret;
		}

		public override string GetContributorType()
		{
			string ret;
			switch (sqlcontributionxx.sqlvoter.ContributorTypeId.Data)
			{
			case 1:
			case 5:
			case 9:
				ret = "IND";
				break;
			case 6:
				ret = "CAN";
				break;
			case 4:
			case 8:
			case 13:
			case 20:
				ret = "PAC";
				break;
			case 7:
				ret = "PTY";
				break;
			default:
				ret = "ORG";
				break;
			}
			return ret;
		}

		public override string GetExpenditureDisbursementType()
		{
			string ret;
			switch (sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data)
			{
				case 3:
				case 5:
					ret = "INKIND";
					break;
				default:
					ret = "MONETARY";
					break;
			}
			if (!flgItemized) ret += "_UNITEMIZED";
			return ret;
		}

		public override string GetExpenditureIDForRefund()
		{
			string ret;
			TrlCore_SqlTable_Expenditure sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);

			sqlexpenditure.SelectAll();
			sqlexpenditure.LoadRowsForInvoice(null, sqlexpenditurerefundxx.InvoiceId.Data);
			// "??" marks a refund whose invoice has no expenditure; otherwise the last one is used.
			if (sqlexpenditure.dtable.Rows.Count == 0) return "??";
			sqlexpenditure.GetData(sqlexpenditure.dtable.Rows.Count - 1);
			ret = "I" + sqlexpenditurerefundxx.InvoiceId.Data.ToString() + "-EX" + sqlexpenditure.ExpenditureId.Data.ToString();
			return ret;
		}

		public override string GetExpenditurePaymentType()
		{
			string ret;
			if (sqlexpenditure.CreditCardExpenditure.Data) ret = "CC";
			else if (sqlexpenditure.PaymentMethodTypeId.Data == 2) ret = "CHK";
			else ret = "OTH";
			return ret;
		}

		public override string GetPayeeType(TrlCore_SqlTable_Payee sqlpayee)
		{
			string ret;
			switch (sqlpayee.EntityTypeCode.Text)
			{
			case ("IND"):
				ret = "IND";
				break;
			case ("CAN"):
				ret = "CAN";
				break;
			case ("PAC"):
			case ("CCM"):
			case ("COM"):
				ret = "PAC";
				break;
			case ("PTY"):
				ret = "PTY";
				break;
			default:
				ret = "ORG";
				break;
			}
			return ret;
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			new TrlDesk_Card_Disclosure_PA(context, null).LaunchAsMDIForm(null);
		}
	}
}
