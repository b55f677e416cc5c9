using System;
using System.Windows.Forms;
using TrlCore;
using TrlDeskNet;
using System.Data;
using ExtCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Summary description for TrlDesk_GridPanel_Fec_FM3_Sch_A.
	/// </summary>
	public partial class TrlDesk_GridPanel_Fec_FM3_Sch_A : TrlDesk_GridPanel_Fec
	{
		public string BuildName_Expenditure(int intLength, string str, string strColumnName)
		{
			string s = "";

			ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "line 3  ", ExtCore_Debug.GetSourceLoc());
			switch (FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.ContributorTypeId.Data)
			{
				case 4: //= Individual
				case 8: //= Individual(Foreign National)
				case 20: //= Onetime - Individual
				case 3: //= Onetime - Organization
				case 7: //= Onetime - Trust
					return "";
				default:
					s = str;
					break;
			}

			if (s.Length > intLength)
			{
				ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "line 17  ", ExtCore_Debug.GetSourceLoc());
				s = s.Substring(0, intLength - 1);
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for " + FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.FirstName.Text + " " + FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.LastName.Text + " is too long.", FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter);
			}
			if ((s.Length == 0) && ( FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.FirstName.Text.Length == 0  || FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.LastName.Text.Length == 0))
			{
				ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "line 26  ", ExtCore_Debug.GetSourceLoc());
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for voter " + FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.FirstName.Text + " " + FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.LastName.Text + " is too short.", FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter);
			}
			return s;
		}

		public string BuildName_Lender()
		{
			TrlDesk_Card_Disclosure_Line sbTemp = new TrlDesk_Card_Disclosure_Line(context);

			if ((FECData.sqlloan.sqllender.CreditorTypeCode.Text == "ICV") || (FECData.sqlloan.sqllender.CreditorTypeCode.Text == "UCV"))
			{

				// candidate lenders
				if (FECData.sqllender.CompanyName.Text != "")
					sbTemp.Append_Name(FECData.sqllender.CompanyName.Text, true);
				else
				{
					sbTemp.Append_Name(FECData.sqllender.LastName.Text, true);
					sbTemp.Append_Name(FECData.sqllender.FirstName.Text, true);
				}
			}
			else
			{
				if ((FECData.sqllender.FirstName.Text != "") || (FECData.sqllender.LastName.Text != ""))
				{
					sbTemp.Append_Name(FECData.sqllender.LastName.Text, true);
					sbTemp.Append_Name(FECData.sqllender.FirstName.Text, true);
				}
				else
					sbTemp.Append_Name(FECData.sqllender.CompanyName.Text, true);
			}
			return sbTemp.ToString();
		}

		public string BuildName_Lender(string str)
		{
			string strLast = "";
			string strFirst = "";
			string strMI = "";
			string strTitle = "";
			string strSuffix = "";

			ExtCore_Util.ExtractNameParts(context, str, ref strLast, ref strFirst, ref strMI, ref strTitle, ref strSuffix);

			TrlDesk_Card_Disclosure_Line sbTemp = new TrlDesk_Card_Disclosure_Line(context);
			sbTemp.Append_Name(strTitle, true);
			sbTemp.Append_Name(strFirst, true);
			sbTemp.Append_Name(strMI, false);
			sbTemp.Append_Name(strLast, true);
			sbTemp.Append_Name(strSuffix, true);

			return sbTemp.ToString();
		}

		public string BuildName_Lender(int intLength, string str, string strColumnName)
		{
			if (str.Length > intLength)
			{
				str = str.Substring(0, intLength - 1);
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for " + FECData.sqllender.CompanyName.Text + " " + FECData.sqllender.FirstName.Text + " " + FECData.sqllender.LastName.Text + " Id=" + FECData.sqllender.LenderId.Data.ToString() + " is too long.", FECData.sqllender);
			}
			if ((str.Length == 0) && ((FECData.sqllender.CompanyName.Text.Length == 0) || (FECData.sqllender.FirstName.Text.Length == 0) || (FECData.sqllender.LastName.Text.Length == 0)))
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for lender " + FECData.sqllender.CompanyName.Text + " " + FECData.sqllender.FirstName.Text + " " + FECData.sqllender.LastName.Text + " Id=" + FECData.sqllender.LenderId.Data.ToString() + " is too short.", FECData.sqllender);
			return str;
		}

		public string BuildName_OriginalMemo()
		{
			TrlDesk_Card_Disclosure_Line sbTemp = new TrlDesk_Card_Disclosure_Line(context);
			switch (sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data)
			{
				case 1: //= Candidate
				case 5: //= Committee 
				case 6: //= Party 
					sbTemp.Append_Name(sqlcontribution_OriginalRE.sqlvoter.LastName.Text, true);
					sbTemp.Append_Name(sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, true);
					sbTemp.Append_Name(sqlcontribution_OriginalRE.sqlvoter.MiddleName.Text, false);
					sbTemp.Append_Name(sqlcontribution_OriginalRE.sqlvoter.Title.Text, true);
					sbTemp.Append_Name(sqlcontribution_OriginalRE.sqlvoter.Suffix.Text, true);
					break;
				case 2: //= Individual (Unknown)
				case 3: //= Onetime - Organization
				case 8: //= Individual (Foreign National)
					sbTemp.Append_Name(sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, true);
					break;
				case 4: //= Individual
				case 20: //= Onetime - Individual
					sbTemp.Append_Name(sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, true);
					break;
				case 7: //= Onetime - Trust
					sbTemp.Append_Name(sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, true);
					break;

				default:
					formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Contributor-Partnership type ID=(" + sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data.ToString() + ") not set\nPlease verify voter id. " + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text, sqlcontribution_OriginalRE.sqlvoter);
					break;
			}
			return sbTemp.ToString();
		}

		public string BuildName_OriginalMemo(string str)
		{
			string strLast = "";
			string strFirst = "";
			string strMI = "";
			string strTitle = "";
			string strSuffix = "";

			ExtCore_Util.ExtractNameParts(context, str, ref strLast, ref strFirst, ref strMI, ref strTitle, ref strSuffix);

			TrlDesk_Card_Disclosure_Line sbTemp = new TrlDesk_Card_Disclosure_Line(context);
			sbTemp.Append_Name(strTitle, true);
			sbTemp.Append_Name(strFirst, true);
			sbTemp.Append_Name(strMI, false);
			sbTemp.Append_Name(strLast, true);
			sbTemp.Append_Name(strSuffix, true);

			return sbTemp.ToString();
		}

		public string BuildName_OriginalMemo(int intLength, string str, string strColumnName)
		{
			if (str.Length > intLength)
			{
				str = str.Substring(0, intLength - 1);
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text + " Id=" + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " is too long.", sqlcontribution_OriginalRE.sqlvoter);
			}
			if ((str.Length == 0) && ((sqlcontribution_OriginalRE.sqlvoter.FirstName.Text.Length == 0) || (sqlcontribution_OriginalRE.sqlvoter.LastName.Text.Length == 0)))
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for voter " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text + " Id=" + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " is too short.", sqlcontribution_OriginalRE.sqlvoter);
			return str;
		}

		public string BuildName_Partnership()
		{
			TrlDesk_Card_Disclosure_Line sbTemp = new TrlDesk_Card_Disclosure_Line(context);
			switch (sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data)
			{
				case 1: //= Candidate
				case 5: //= Committee 
				case 6: //= Party 
					sbTemp.Append_Name(sqlcontribution_Partnership.sqlvoter.LastName.Text, true);
					sbTemp.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
					sbTemp.Append_Name(sqlcontribution_Partnership.sqlvoter.MiddleName.Text, false);
					sbTemp.Append_Name(sqlcontribution_Partnership.sqlvoter.Title.Text, true);
					sbTemp.Append_Name(sqlcontribution_Partnership.sqlvoter.Suffix.Text, true);
					break;
				case 2: //= Individual (Unknown) 
				case 3: //= Onetime - Organization
				case 8: //= Individual (Foreign National)
					sbTemp.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
					break;
				case 4: //= Individual
				case 20: //= Onetime - Individual
					sbTemp.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
					break;
				case 7: //= Onetime - Trust
					sbTemp.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
					break;

				default:
					formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Contributor-Partnership type ID=(" + sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data.ToString() + ") not set\nPlease verify voter id. " + sqlcontribution_Partnership.sqlvoter.ContactId.Data.ToString() + " " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text, sqlcontribution_Partnership.sqlvoter);
					break;
			}
			return sbTemp.ToString();
		}

		public string BuildName_Partnership(string str)
		{
			string strLast = "";
			string strFirst = "";
			string strMI = "";
			string strTitle = "";
			string strSuffix = "";

			ExtCore_Util.ExtractNameParts(context, str, ref strLast, ref strFirst, ref strMI, ref strTitle, ref strSuffix);

			TrlDesk_Card_Disclosure_Line sbTemp = new TrlDesk_Card_Disclosure_Line(context);
			sbTemp.Append_Name(strTitle, true);
			sbTemp.Append_Name(strFirst, true);
			sbTemp.Append_Name(strMI, false);
			sbTemp.Append_Name(strLast, true);
			sbTemp.Append_Name(strSuffix, true);

			return sbTemp.ToString();
		}

		public string BuildName_Partnership(int intLength, string str, string strColumnName)
		{
			if (str.Length > intLength)
			{
				str = str.Substring(0, intLength - 1);
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text + " Id=" + sqlcontribution_Partnership.sqlvoter.ContactId.Data.ToString() + " is too long.", sqlcontribution_Partnership.sqlvoter);
			}
			if ((str.Length == 0) && ((sqlcontribution_Partnership.sqlvoter.FirstName.Text.Length == 0) || (sqlcontribution_Partnership.sqlvoter.LastName.Text.Length == 0)))
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for voter " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text + " Id=" + sqlcontribution_Partnership.sqlvoter.ContactId.Data.ToString() + " is too short.", sqlcontribution_Partnership.sqlvoter);
			return str;
		}

		public string BuildName_Receipts()
		{
			TrlDesk_Card_Disclosure_Line sbTemp = new TrlDesk_Card_Disclosure_Line(context);


			if (FECData.sqlreceipt.sqlpayer.CompanyName.Text != "")
			{
				EntityType = "ORG";
				sbTemp.Append_Name(FECData.sqlreceipt.sqlpayer.CompanyName.Text, true);
			}
			else
			{
				EntityType = "IND";
				sbTemp.Append_Name(FECData.sqlreceipt.sqlpayer.LastName.Text, true);
				sbTemp.Append_Name(FECData.sqlreceipt.sqlpayer.FirstName.Text, true);
			}
			return sbTemp.ToString();
		}

		public string BuildName_Receipts(int intLength, string str, string strColumnName)
		{
			if (str.Length > intLength)
			{
				str = str.Substring(0, intLength - 1);
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for " + FECData.sqlreceipt.sqlpayer.CompanyName.Text + " " + FECData.sqlreceipt.sqlpayer.FirstName.Text + " " + FECData.sqlreceipt.sqlpayer.LastName.Text + " Id=" + FECData.sqlreceipt.sqlpayer.PayerId.Data.ToString() + " is too long.", FECData.sqlreceipt.sqlpayer);
			}
			if ((str.Length == 0) && ((FECData.sqlreceipt.sqlpayer.CompanyName.Text.Length == 0) || (FECData.sqlreceipt.sqlpayer.FirstName.Text.Length == 0) || (FECData.sqlreceipt.sqlpayer.LastName.Text.Length == 0)))
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for payer " + FECData.sqlreceipt.sqlpayer.CompanyName.Text + " " + FECData.sqlreceipt.sqlpayer.FirstName.Text + " " + FECData.sqlreceipt.sqlpayer.LastName.Text + " Id=" + FECData.sqlreceipt.sqlpayer.PayerId.Data.ToString() + " is too short.", FECData.sqlreceipt.sqlpayer);
			return str;
		}

		public string BuildName_Refunds()
		{
			TrlDesk_Card_Disclosure_Line sbTemp = new TrlDesk_Card_Disclosure_Line(context);

			if (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text != "")
			{
				sbTemp.Append_Name(FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text, true);
			}
			else
			{
				sbTemp.Append_Name(FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text, true);
				sbTemp.Append_Name(FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text, true);
			}
			return sbTemp.ToString();
		}

		public string BuildName_Refunds(string str)
		{
			string strLast = "";
			string strFirst = "";
			string strMI = "";
			string strTitle = "";
			string strSuffix = "";

			ExtCore_Util.ExtractNameParts(context, str, ref strLast, ref strFirst, ref strMI, ref strTitle, ref strSuffix);

			TrlDesk_Card_Disclosure_Line sbTemp = new TrlDesk_Card_Disclosure_Line(context);
			sbTemp.Append_Name(strTitle, true);
			sbTemp.Append_Name(strFirst, true);
			sbTemp.Append_Name(strMI, false);
			sbTemp.Append_Name(strLast, true);
			sbTemp.Append_Name(strSuffix, true);

			return sbTemp.ToString();
		}

		public string BuildName_Refunds(int intLength, string str, string strColumnName)
		{
			if (str.Length > intLength)
			{
				str = str.Substring(0, intLength - 1);
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text + " " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text + " " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text + " Id=" + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " is too long.", FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee);
			}
			if ((str.Length == 0) && ((FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text.Length == 0) || (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text.Length == 0) || (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text.Length == 0)))
			{
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for payee " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text + " " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text + " " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text + " Id=" + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " is too short.", FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee);
			}
			return str;
		}

		public string BuildName_Transferer()
		{
			TrlDesk_Card_Disclosure_Line sbTemp = new TrlDesk_Card_Disclosure_Line(context);

			if (FECData.sqltransferin.sqltransferer.CommitteeName.Text != "")
				sbTemp.Append_Name(FECData.sqltransferin.sqltransferer.CommitteeName.Text, true);
			else
			{
				sbTemp.Append_Name(FECData.sqltransferin.sqltransferer.LastName.Text, true);
				sbTemp.Append_Name(FECData.sqltransferin.sqltransferer.FirstName.Text, true);
			}
			return sbTemp.ToString();
		}

		public string BuildName_Transferer(int intLength, string str, string strColumnName)
		{
			if (str.Length > intLength)
			{
				str = str.Substring(0, intLength - 1);
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for " + FECData.sqltransferin.sqltransferer.CommitteeName.Text + " " + FECData.sqltransferin.sqltransferer.FirstName.Text + " " + FECData.sqltransferin.sqltransferer.LastName.Text + " Id=" + FECData.sqltransferin.sqltransferer.TransfererId.Data.ToString() + " is too long.");
			}
			if ((str.Length == 0) && ((FECData.sqltransferin.sqltransferer.CommitteeName.Text.Length == 0) || (FECData.sqltransferin.sqltransferer.FirstName.Text.Length == 0) || (FECData.sqltransferin.sqltransferer.LastName.Text.Length == 0)))
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex,
					strColumnName + " for transferer " + FECData.sqltransferin.sqltransferer.CommitteeName.Text + " " + FECData.sqltransferin.sqltransferer.FirstName.Text + " " + FECData.sqltransferin.sqltransferer.LastName.Text + " Id=" + FECData.sqltransferin.sqltransferer.TransfererId.Data.ToString() + " is too short.");
			return str;
		}

		public void Create_Report()
		{
			Console.WriteLine(ExtCore_Debug.GetSourceLoc());
			dtBeginning = DateTime.Parse(formCompact.ctlBeginPeriod.Value.ToString("MM/dd/yyyy 00:00:00"));
			Get_Contributions();
			Get_Loans();
			Get_TransfersFromOtherCommittees();
			Get_Other();
			Get_Offsets();
			Get_Expenditures();
			if (FECData.PerformanceMode)
			{
				for (int ii = 0; ii < sqlscha.dtable.Rows.Count; ii++)
				{
					DataRow dataRow = sqlscha.dtable.Rows[ii];
					sqlscha.SAIdentity.SetData(dataRow, -(ii + 1));
				}
				base.SyncWithTable();
			}
			Datagridunit.PrepareSummaryGrid_Calculate();
			Console.WriteLine(ExtCore_Debug.GetSourceLoc());
		}

		public void FindAggregate()
		{
			if (LastvoterId == FECData.sqlcontribution.ContactId.Data)
			{
				if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
					return;
				AggregateAmount += FECData.sqlcontribution.Amount.Data;
				AggregateAmount_AfterRefunds += FECData.sqlcontribution.AmountAfterRefunds.Data;
			}
			else
			{
				if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
				{
					AggregateAmount = 0;
					AggregateAmount_AfterRefunds=0;
				}
				else
				{
					AggregateAmount = FECData.sqlcontribution.Amount.Data;
					AggregateAmount_AfterRefunds = FECData.sqlcontribution.AmountAfterRefunds.Data;
				}
			}
			LastvoterId = FECData.sqlcontribution.ContactId.Data;
		}

		public void FindAggregate(DataRow dataRow)
		{
			if (LastvoterId == FECData.sqlcontribution.ContactId.GetData(dataRow))
			{
				if (FECData.sqlcontribution.ExemptLegalServiceFlag.GetData(dataRow))
					return;
				AggregateAmount += FECData.sqlcontribution.Amount.GetData(dataRow);
				AggregateAmount_AfterRefunds += FECData.sqlcontribution.AmountAfterRefunds.GetData(dataRow);
			}
			else
			{
				if (FECData.sqlcontribution.ExemptLegalServiceFlag.GetData(dataRow))
				{
					AggregateAmount = 0;
					AggregateAmount_AfterRefunds = 0;
				}
				else
				{
					AggregateAmount = FECData.sqlcontribution.Amount.GetData(dataRow);
					AggregateAmount_AfterRefunds = FECData.sqlcontribution.AmountAfterRefunds.GetData(dataRow);
				}
			}
			LastvoterId = FECData.sqlcontribution.ContactId.GetData(dataRow);
		}

		public void FindAggregate_Expenditure(ref int intLastID)
		{
			if (intLastID == FECData.sqlexpenditure.sqlinvoice.sqlpayee.VoterId.Data)
				AggregateAmountExpenditure += FECData.sqlexpenditure.Amount.Data;
			else
				AggregateAmountExpenditure = FECData.sqlexpenditure.Amount.Data;
			intLastID = FECData.sqlexpenditure.sqlinvoice.sqlpayee.VoterId.Data;
		}

		public void FindAggregate_OriginalRE()
		{
			if (sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data)
				return;
			AggregateAmountOriginalRe = sqlcontribution_OriginalRE.Amount.Data;
			AggregateAmountOriginalRe_AfterRefunds = sqlcontribution_OriginalRE.AmountAfterRefunds.Data;
		}
	}
}
