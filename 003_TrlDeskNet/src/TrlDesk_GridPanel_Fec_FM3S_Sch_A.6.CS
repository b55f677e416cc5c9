using System;

using Trl = TrlCore;

using TrlCore;

using ExtCore;

namespace TrlDeskNet
{
    // Schedule A and Memo Schedule A.
    public partial class TrlDesk_GridPanel_Fec_FM3S_Sch_A : TrlDesk_GridPanel_Fec
    {
        public void ActionNew_SqlTable_Transfers()
        {
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "ENTERED  ",
                ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Transfers", 
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                    2267));

            string TranElectionCode = "";
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formType;
            sqlscha.FecNumber.Text = context.@global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityType;

            // Not for employer or occupation.
            if (boolTransferer)
            {
                sqlscha.Street.Text = FECData.sqltransferin.sqltransferer.Street.Text;
                sqlscha.Street2.Text = FECData.sqltransferin.sqltransferer.Street2.Text;
                if (FECData.sqltransferin.sqltransferer.ZipCode.Text.Length > 5)
                    zipcode = FECData.sqltransferin.sqltransferer.ZipCode.Text.Substring(0, 5);
                else
                    zipcode = FECData.sqltransferin.sqltransferer.ZipCode.Text;
            }
            else
            {
                sqlscha.Street.Text = FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text;
                sqlscha.Street2.Text = FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text;
                if (FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                    zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
                else
                    zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            }
            sqlscha.City.Assign_Truncate(strcity);
            sqlscha.State.Text = strstate;
            sqlscha.ZipCode.Text = zipcode;

            if (FECData.PerformanceMode)
            {
                var engName = FECData.sqlelectionLoad.GetElectionCodeAndNamePerformanceMode(FECData.sqltransferin.ElectionId.Data);
                TranElectionCode = engName.Item1;
                var by = engName.Item2;

                sqlscha.ElectionCode.Text = TranElectionCode;

                if (TranElectionCode.Substring(0, 1) != "G" && TranElectionCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(by);
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqltransferin.ElectionId.Data);
                TranElectionCode = FECData.sqlelection.GetElectionCode(FECData.sqltransferin.ElectionId.Data);
                if (TranElectionCode.Substring(0, 1) != "G" && TranElectionCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.@global.sqlelection.GetElectionName(FECData.sqltransferin.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }

            if (!boolTransferer)
            {
                if (AggregateAmount >= 200M)
                {
                    sqlscha.Employer.Text = BuildName(38, FECData.sqlcontribution.sqlvoter.Employer.Text, "Employer");
                    sqlscha.Occupation.Text = BuildName(38, FECData.sqlcontribution.sqlvoter.Occupation.Text, "Occupation");
                }
                else
                {
                    sqlscha.Employer.Text = "";
                    sqlscha.Occupation.Text = "";
                }
            }
            else
            {
                sqlscha.Employer.Text = "";
                sqlscha.Occupation.Text = "";
            }

            // Already filtered for date range.
            if (boolTransferer)
            {
                if (FECData.sqltransferin.TransferDate.Data.Date > dtElection)
                    sqlscha.AggregateAmount.Data = AggregateAmountTransfererPost;
                else
                    sqlscha.AggregateAmount.Data = AggregateAmountTransfererPre;
            }
            else
                sqlscha.AggregateAmount.Data = AggregateAmount;

            if (boolTransferer)
            {
                sqlscha.ContributionDate.Data = Int32.Parse(FECData.sqltransferin.TransferDate.Data.ToString("yyyyMMdd")); 
                sqlscha.Amount.Data = FECData.sqltransferin.Amount.Data;
            }
            else // Change to the contribution date or transfer from another election cycle.
            {
                if (FECData.sqlcontribution.PaymentMethodId.Data != 9)
                {
                    if (FECData.sqlcontribution.ContributionDate.Data.ToString() != "")
                        sqlscha.ContributionDate.Data = Int32.Parse(FECData.sqltransferin.TransferDate.Data.ToString("yyyyMMdd"));
                    sqlscha.Amount.Data = FECData.sqltransferin.Amount.Data;
                }
                else
                {
                    if (FECData.sqlcontribution.ContributionDate.Data.ToString() != "")
                        sqlscha.ContributionDate.Data = Int32.Parse(FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd"));
                    sqlscha.Amount.Data = FECData.sqlcontribution.Amount.Data;
                }
            }

            // Memo transaction text.
            if (boolTransferer)
                sqlscha.TransactionDescription.Text = "Transfer In Affiliated";
            else
            {
                if (FECData.sqlcontribution.MemoText.Text != "")
                    sqlscha.TransactionDescription.Text = FECData.sqlcontribution.MemoText.Text; // Usually blank
                else
                    sqlscha.TransactionDescription.Text = "Transfer In Affiliated";
            }
            sqlscha.TransactionDescription.Text = sqlscha.TransactionDescription.Text.Trim();
            sqlscha.CandidateCommitteeFilerId.Text = "";
            sqlscha.CandidateCommitteeName.Text = "";

            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "boolTransferer  " + boolTransferer,
                ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Transfers", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS", 2385));

            // Candidate committee or PAC that transferred the funds.
            if (boolTransferer)
            {
                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "ENTERED if statement  ",
                    ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Transfers",
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                    2409));

                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "FECData.sqlcontribution.sqlvoter  " + FECData.sqlcontribution.sqlvoter.ContactId.Data,
                    ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Transfers",
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                    2410));

                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "FECData.sqltransferin.sqltransferer.FilerId  " + FECData.sqltransferin.sqltransferer.FilerId.Text,
                    ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Transfers",
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                    2411));

                sqlscha.CandidateCommitteeFilerId.Text = FECData.sqltransferin.sqltransferer.FilerId.Text;

                sqlscha.CandidateCommitteeName.Text = FECData.sqltransferin.sqltransferer.CommitteeName.Text;
            }

            sqlscha.CandidateFilerId.Text = "";
            sqlscha.CandidateOffice.Text = "";
            sqlscha.CandidateOfficeState.Text = "";
            sqlscha.CandidateOfficeDistrict.Data = 0;
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";

            if (FECData.sqlcontribution.PaymentMethodId.Data != 9)
            {
                sqlscha.MemoCode.Text = "";
                sqlscha.MemoText.Text = "";
            }
            else
            {
                sqlscha.MemoCode.Text = "X";
                sqlscha.MemoText.Text = BuildName_Transferer();
                sqlscha.MemoText.Text = sqlscha.MemoText.Text.Trim();
            }

            sqlscha.TransactionId.Text = TranID;

            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";

            // Valid field not checked.
            if (boolTransferer)
            {
                switch (FECData.sqltransferin.sqltransferer.EntityTypeId.Data) // Contributor Type (e.g. Individual, Organiztion, etc.)
                {
                    case 1: // Individual
                    case 4://Organization
                        sqlscha.LastName.Text = BuildName_Transferer(30, FECData.sqltransferin.sqltransferer.LastName.Text, "Last Name");
                        sqlscha.FirstName.Text = BuildName_Transferer(20, FECData.sqltransferin.sqltransferer.FirstName.Text, "First Name");
                        sqlscha.MiddleName.Text = "";
                        sqlscha.Title.Text = "";
                        sqlscha.Suffix.Text = "";
                        break;
                    case 2: // Candidate
                    case 3: // PAC
                    case 5: // Sm Donor
                    case 6: // Super Donor
                    case 7: // Party
                        sqlscha.OrganizationName.Text = BuildName_Transferer(200, FECData.sqltransferin.sqltransferer.CommitteeName.Text, "Committee Name");
                        break;
                    default:
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Transfers",
                            "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                            2475), formType, "Error: Transferer type ID not set\nPlease verify transferer id. "
                            + FECData.sqltransferin.sqltransferer.TransfererId.Data.ToString() + " "
                            + FECData.sqltransferin.sqltransferer.CommitteeName.Text);
                        break;
                }
            }
            else
            {
                switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data) // Contributor Type (e.g. Individual, Organiztion, etc.)
                {
                    case 1: // Individual
                    case 5: // small
                    case 6: // super
                        sqlscha.LastName.Text = BuildName(30, FECData.sqlcontribution.sqlvoter.LastName.Text, "Last Name");
                        sqlscha.FirstName.Text = BuildName(20, FECData.sqlcontribution.sqlvoter.FirstName.Text, "First Name");
                        sqlscha.MiddleName.Text = BuildName(20, FECData.sqlcontribution.sqlvoter.MiddleName.Text, "Middle Name");
                        sqlscha.Title.Text = BuildName(10, FECData.sqlcontribution.sqlvoter.Title.Text, "Title");
                        sqlscha.Suffix.Text = BuildName(10, FECData.sqlcontribution.sqlvoter.Suffix.Text, "Suffix");
                        break;
                    case 2: // Candidate
                    case 3: // PAC
                    case 4: // Committee
                    case 7: // Party
                    case 8: // Org
                        sqlscha.OrganizationName.Text = BuildName(200, FECData.sqlcontribution.sqlvoter.FirstName.Text, "Organization Name");
                        break;
                    default:
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Transfers",
                            "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                            2503), formType, "Error: Contributor type ID not set\nPlease verify voter id. "
                            + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + " "
                            + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " 
                            + FECData.sqlcontribution.sqlvoter.LastName.Text,
                            FECData.sqlcontribution.sqlvoter);
                        break;
                }
            }
        }
        public string BuildExpenditureName()
        {
            TrlDesk_Card_Disclosure_Line str = new TrlDesk_Card_Disclosure_Line(context);

            if (FECData.sqlexpenditure.sqlinvoice.sqlpayee.CompanyName.Text != "")
                str.Append_Name(FECData.sqlexpenditure.sqlinvoice.sqlpayee.CompanyName.Text, true);
            else
            {
                str.Append_Name(FECData.sqlexpenditure.sqlinvoice.sqlpayee.LastName.Text, true);
                str.Append_Name(FECData.sqlexpenditure.sqlinvoice.sqlpayee.FirstName.Text, true);
            }
            return (str.ToString());
        }
        public string BuildExpenditureName(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildExpenditureName",
                        "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                        2530), formType, strColumnName + " for " + FECData.sqlexpenditure.sqlinvoice.sqlpayee.CompanyName.Text
                        + " " + FECData.sqlexpenditure.sqlinvoice.sqlpayee.FirstName.Text + " "
                        + FECData.sqlexpenditure.sqlinvoice.sqlpayee.LastName.Text
                        + " Id=" + FECData.sqlexpenditure.sqlinvoice.sqlpayee.PayeeId.Data.ToString()
                        + " is too long.",
                        FECData.sqlexpenditure.sqlinvoice.sqlpayee);
            }
            if (str.Length == 0 && (FECData.sqlexpenditure.sqlinvoice.sqlpayee.CompanyName.Text.Length == 0
                || FECData.sqlexpenditure.sqlinvoice.sqlpayee.FirstName.Text.Length == 0
                || FECData.sqlexpenditure.sqlinvoice.sqlpayee.LastName.Text.Length == 0)
                )
            {
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildExpenditureName",
                        "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                        2534), formType, strColumnName + " for payee " + FECData.sqlexpenditure.sqlinvoice.sqlpayee.CompanyName.Text
                        + " " + FECData.sqlexpenditure.sqlinvoice.sqlpayee.FirstName.Text + " "
                        + FECData.sqlexpenditure.sqlinvoice.sqlpayee.LastName.Text
                        + " Id=" + FECData.sqlexpenditure.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " is too short.",
                        FECData.sqlexpenditure.sqlinvoice.sqlpayee);

            }
            return (str);
        }
        public string BuildLenderName()
        {
            TrlDesk_Card_Disclosure_Line str = new TrlDesk_Card_Disclosure_Line(context);

            if (FECData.sqlloan.sqllender.CreditorTypeCode.Text == "ICV" || FECData.sqlloan.sqllender.CreditorTypeCode.Text == "UCV")
            {
                if (FECData.sqlloan.sqllender.CompanyName.Text != "")
                    str.Append_Name(FECData.sqlloan.sqllender.CompanyName.Text, true);
                else
                {
                    str.Append_Name(FECData.sqlloan.sqllender.LastName.Text, true);
                    str.Append_Name(FECData.sqlloan.sqllender.FirstName.Text, true);
                }
            }
            else
            {
                if (FECData.sqlloan.sqllender.FirstName.Text != "" || FECData.sqlloan.sqllender.LastName.Text != "")
                {
                    str.Append_Name(FECData.sqlloan.sqllender.LastName.Text, true);
                    str.Append_Name(FECData.sqlloan.sqllender.FirstName.Text, true);
                }
                else
                    str.Append_Name(FECData.sqlloan.sqllender.CompanyName.Text, true);
            }
            return (str.ToString());
        }
        public string BuildLenderName(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildLenderName",
                        "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                        2572), formType, strColumnName + " for lender "
                        + FECData.sqlloan.sqllender.CompanyName.Text + " " + FECData.sqlloan.sqllender.FirstName.Text + " "
                        + FECData.sqlloan.sqllender.LastName.Text
                        + " is too long.",
                        FECData.sqlloan.sqllender);
            }
            if (str.Length==0 && (FECData.sqlloan.sqllender.CompanyName.Text.Length==0
                || FECData.sqlloan.sqllender.FirstName.Text.Length==0
                || FECData.sqlloan.sqllender.LastName.Text.Length == 0)
                )
            {
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildLenderName",
                        "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                        2576), formType, strColumnName + " for " + FECData.sqlloan.sqllender.CompanyName.Text
                        + " " + FECData.sqlloan.sqllender.FirstName.Text + " " + FECData.sqlloan.sqllender.LastName.Text
                        + " is too short.",
                        FECData.sqlloan.sqllender);
            }
            return (str);
        }

        public string BuildName()
        {
            TrlDesk_Card_Disclosure_Line str = new TrlDesk_Card_Disclosure_Line(context);

            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1: // Individual
                case 5: // Small donor
                case 6: // Super donor
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.LastName.Text, true);
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.FirstName.Text, true);
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.MiddleName.Text, false);
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.Title.Text, true);
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.Suffix.Text, true);
                    break;
                case 2: // Candidate
                case 3: // PAC
                case 8: // Org
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.FirstName.Text, true);
                    break;
                case 4: // Committee
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.FirstName.Text, true);
                    break;
                case 7: // Party
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.FirstName.Text, true);
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName",
                            "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                            2613), formType, "Error: Contributor type (" + FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data.ToString() + ") not set\nPlease verify voter id. "
                            + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + " "
                            + FECData.sqlcontribution.sqlvoter.FirstName.Text + " "
                            + FECData.sqlcontribution.sqlvoter.LastName.Text,
                            FECData.sqlcontribution.sqlvoter);
                    break;
            }

            return (str.ToString());
        }
        public string BuildName(string str)
        {
            string strLast = "";
            string strMiddle = "";
            string strSuffix = "";
            string strTitle = "";
            string strFirst = "";

            ExtCore_Util.ExtractNameParts(context, str, ref strLast, ref strMiddle, ref strSuffix, ref strTitle, ref strFirst);


            TrlDesk_Card_Disclosure_Line tempText = new TrlDesk_Card_Disclosure_Line(context);

            tempText.Append_Name(strTitle, true);
            tempText.Append_Name(strMiddle, true);
            tempText.Append_Name(strSuffix, false);
            tempText.Append_Name(strLast, true);
            tempText.Append_Name(strFirst, true);

            return tempText.ToString();
        }
        public string BuildName_Contributor()
        {
            TrlDesk_Card_Disclosure_Line str = new TrlDesk_Card_Disclosure_Line(context);

            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1: // Individual
                case 5: // small
                case 6: // super
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.LastName.Text, true);
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.FirstName.Text, true);
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.MiddleName.Text, false);
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.Title.Text, true);
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.Suffix.Text, true);
                    break;
                case 2: // Candidate
                case 3: // PAC
                case 8: // Org
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.FirstName.Text, true);
                    break;
                case 4: // Committee
                case 20: // PAC under construction
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.FirstName.Text, true);
                    break;
                case 7: // Party
                    str.Append_Name(FECData.sqlcontribution.sqlvoter.FirstName.Text, true);
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_Contributor",
                            "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                            2698), formType, "Error: Contributor type ID not set. Please verify voter id. "
                            + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + " "
                            + FECData.sqlcontribution.sqlvoter.FirstName.Text + " "
                            + FECData.sqlcontribution.sqlvoter.LastName.Text,
                            FECData.sqlcontribution.sqlvoter);
                    break;
            }
            return (str.ToString());
        }
        public string BuildName_Contributor(string str)
        {
            string strLast = "";
            string strMiddle = "";
            string strSuffix = "";
            string strTitle = "";
            string strFirst = "";

            ExtCore_Util.ExtractNameParts(context, str, ref strLast, ref strMiddle, ref strSuffix, ref strTitle, ref strFirst);

            TrlDesk_Card_Disclosure_Line tempText = new TrlDesk_Card_Disclosure_Line(context);

            tempText.Append_Name(strTitle, true);
            tempText.Append_Name(strMiddle, true);
            tempText.Append_Name(strSuffix, false);
            tempText.Append_Name(strLast, true);
            tempText.Append_Name(strFirst, true);

            return tempText.ToString();
        }
        public string BuildName_OriginalMemo()
        {
            TrlDesk_Card_Disclosure_Line str = new TrlDesk_Card_Disclosure_Line(context);

            switch (sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data)
            {
                case 1: // Individual
                case 5: // small
                case 6: // super
                    str.Append_Name(sqlcontribution_OriginalRE.sqlvoter.LastName.Text, true);
                    str.Append_Name(sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, true);
                    str.Append_Name(sqlcontribution_OriginalRE.sqlvoter.MiddleName.Text, false);
                    str.Append_Name(sqlcontribution_OriginalRE.sqlvoter.Title.Text, true);
                    str.Append_Name(sqlcontribution_OriginalRE.sqlvoter.Suffix.Text, true);
                    break;
                case 2: // Candidate
                case 3: // PAC
                case 8: // Organization
                    str.Append_Name(sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, true);
                    break;
                case 4: // Committee
                case 20: // PAC under construction
                    str.Append_Name(sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, true);
                    break;
                case 7: // Party
                    str.Append_Name(sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, true);
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_OriginalMemo",
                         "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                         2806), formType, "Error: Contributor-Partnership type ID=(" + sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data.ToString()
                         + ") not set\nPlease verify voter id. "
                         + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " "
                         + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " "
                         + sqlcontribution_OriginalRE.sqlvoter.LastName.Text,
                         sqlcontribution_OriginalRE.sqlvoter);
                    break;
            }
            return (str.ToString());
        }
        public string BuildName_OriginalMemo(string str)
        {
            string strLast = "";
            string strMiddle = "";
            string strSuffix = "";
            string strTitle = "";
            string strFirst = "";

            ExtCore_Util.ExtractNameParts(context, str, ref strLast, ref strMiddle, ref strSuffix, ref strTitle, ref strFirst);


            TrlDesk_Card_Disclosure_Line tempText = new TrlDesk_Card_Disclosure_Line(context);

            tempText.Append_Name(strTitle, true);
            tempText.Append_Name(strMiddle, true);
            tempText.Append_Name(strSuffix, false);
            tempText.Append_Name(strLast, true);
            tempText.Append_Name(strFirst, true);

            return tempText.ToString();
        }
    }
}
