using ExtCore;
using TrlCore;
using System;

namespace FecDisclosure
{
    public class FecScheduleD_F3 : FecScheduleD_Base
    {
        private String strCity
        { get; set; }

        private decimal decBeginningPeriodBalance
        { get; set; }

        private decimal decIncurredThisPeriod
        { get; set; }

        private decimal decOutstandingCloseofPeriod
        { get; set; }

        private decimal decPaymentsThisPeriod
        { get; set; }

        private String formType
        { get; set; }

        private String strEntityType
        { get; set; }

        private String strFecCandidateDistrict
        { get; set; } = "";

        private String strFecCandidateID
        { get; set; } = "";

        private String strFecCandidateName
        { get; set; } = "";

        private String strFecCandidateOffice
        { get; set; } = "";

        private String strFecCandidateState
        { get; set; } = "";

        private String strFecCommitteeID
        { get; set; } = "";

        private String strName
        { get; set; }

        private String strState
        { get; set; }

        private String strTranID
        { get; set; }

        private String strZipCode
        { get; set; }

        public FecScheduleD_F3(TrlCore_Context context, FecForm3 fecform3) : base(context, fecform3)
        {
            context.global.GetLogonCommittee();
        }

        public override void Generate()
        {
            Get_Invoices();
        }

        public FecScheduleD_F3(TrlCore_Context context, FecForm3S_F3 fecform3s) : base(context, fecform3s)
        {
            context.global.GetLogonCommittee();
        }

        public void GenerateDetail()
        {
            switch (formType)
            {
                case "SB17":
                    GenerateInvoices();
                    break;

                default:
                    break;
            }
        }

        public void GenerateInvoices()
        {
            // Generate SD
            SqlScheduleD.SqlInitialize();
            SqlScheduleD.Include.Data = true;
            SqlScheduleD.FormType.Text = "SD10";
            String STRFloc = SqlScheduleD.FormType.Text;
            if (decOutstandingCloseofPeriod <= Decimal.Zero && decBeginningPeriodBalance <= Decimal.Zero)
            {
                SqlScheduleD.FormType.Text = "SD9";
                STRFloc = SqlScheduleD.FormType.Text;
                decOutstandingCloseofPeriod = Decimal.Negate(decOutstandingCloseofPeriod);
            }
            SqlScheduleD.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (SqlScheduleD.FecNumber.Text == "") FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            SqlScheduleD.EntityType.Text = strEntityType;
            if (strEntityType != "IND" && strEntityType != "CAN")
            {
                if (SqlInvoice.sqlpayee.CompanyName.Text.Trim() == "") FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Error: Payee company name is required", SqlInvoice.sqlpayee);
                if (SqlScheduleD.CreditorOrganizationName.Assign_Truncate(SqlInvoice.sqlpayee.CompanyName.Text))
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee company name truncated", SqlInvoice.sqlpayee);
                }
            }
            else
            {
                if (SqlScheduleD.CreditorLastName.Assign_Truncate(SqlInvoice.sqlpayee.LastName.Text))
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee last name truncated", SqlInvoice.sqlpayee);
                }
                if (SqlScheduleD.CreditorFirstName.Assign_Truncate(SqlInvoice.sqlpayee.FirstName.Text))
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee first name truncated", SqlInvoice.sqlpayee);
                }
            }
            SqlScheduleD.CreditorMiddleName.Text = "";
            SqlScheduleD.CreditorPrefix.Text = "";
            SqlScheduleD.CreditorSuffix.Text = "";
            if (SqlInvoice.sqlpayee.Street.Text.Trim() == "") FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee street missing", SqlInvoice.sqlpayee);
            if (strCity.Trim() == "") FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee City missing", SqlInvoice.sqlpayee);
            if (strState.Trim() == "") FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee State missing", SqlInvoice.sqlpayee);
            if (SqlScheduleD.CreditorStreet1.Assign_Truncate(SqlInvoice.sqlpayee.Street.Text))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee Street truncated", SqlInvoice.sqlpayee);
            }
            if (SqlScheduleD.CreditorStreet2.Assign_Truncate(SqlInvoice.sqlpayee.Street2.Text))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee Street2 truncated", SqlInvoice.sqlpayee);
            }
            if (SqlScheduleD.CreditorCity.Assign_Truncate(strCity))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee city truncated", SqlInvoice.sqlpayee);
            }
            if (SqlScheduleD.CreditorState.Assign_Truncate(strState))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee state truncated", SqlInvoice.sqlpayee);
            }
            if (SqlInvoice.sqlpayee.ZipCode.Text.Length > 5)
            {
                strZipCode = SqlInvoice.sqlpayee.ZipCode.Text;
                strZipCode = strZipCode.Replace("-", "");
                if (strZipCode.Length > 9)
                {
                    strZipCode = SqlInvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee ZIP truncated", SqlInvoice.sqlpayee);
                }
                else if (strZipCode.Length > 5 && strZipCode.Length != 9)
                {
                    strZipCode = SqlInvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee ZIP truncated", SqlInvoice.sqlpayee);
                }
            }
            else
            {
                strZipCode = SqlInvoice.sqlpayee.ZipCode.Text;
                if (strZipCode.Trim() == "") FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee Zip Code missing", SqlInvoice.sqlpayee);
                else if (strZipCode.Length < 5)
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee ZIP is less than 5 digits in length", SqlInvoice.sqlpayee);

                }
            }
            SqlScheduleD.CreditorZipCode.Text = strZipCode;
            String strDesc = "Invoice: " + SqlInvoice.Description.Text + " ";
            if (SqlScheduleD.Description.Assign_Truncate(strDesc))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), STRFloc, "Warning: Payee Invoice Description truncated", SqlInvoice.sqlpayee);
            }
            SqlScheduleD.PeriodBeginBalance.Data = decBeginningPeriodBalance;
            SqlScheduleD.IncurredThisPeriod.Data = decIncurredThisPeriod;
            SqlScheduleD.PaymentsThisPeriod.Data = decPaymentsThisPeriod;
            SqlScheduleD.PeriodEndBalance.Data = decOutstandingCloseofPeriod;
            SqlScheduleD.TransactionId.Text = strTranID;

            SqlScheduleD.CreateDataRow();
        }

        public String BuildName()
        {
            FecLine strName = new FecLine(context);
            switch (SqlInvoice.sqlpayee.CreditorTypeCode.Text)
            {
                case "CAN":
                case "OTH":
                case "EMP":
                    strName.Append_Name(SqlInvoice.sqlpayee.LastName.Text, true);
                    strName.Append_Name(SqlInvoice.sqlpayee.FirstName.Text, true);
                    if (strName.ToString() == "") strName.Append_Name(SqlInvoice.sqlpayee.CompanyName.Text, true);
                    break;

                case "ICV":
                    strName.Append_Name(SqlInvoice.sqlpayee.CompanyName.Text, true);
                    if (strName.ToString() == "")
                    {
                        strName.Append_Name(SqlInvoice.sqlpayee.LastName.Text, true);
                        strName.Append_Name(SqlInvoice.sqlpayee.FirstName.Text, true);
                    }
                    break;

                case "UCV":
                    if (SqlInvoice.sqlpayee.CompanyName.Text.Length > 0) strName.Append_Name(SqlInvoice.sqlpayee.CompanyName.Text, true);
                    else
                    {
                        strName.Append_Name(SqlInvoice.sqlpayee.LastName.Text, true);
                        strName.Append_Name(SqlInvoice.sqlpayee.FirstName.Text, true);
                    }
                    break;

                default:
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Payee type ID not set. Please verify payee id", SqlInvoice.sqlpayee);
                    break;
            }
            return (strName.ToString());
        }

        public void FigureInvoiceNumbers(int intInvoiceId)
        {
            decIncurredThisPeriod = (SqlInvoice.OriginalAmountThisPeriod.Data - SqlInvoice.DeductionsThisPeriod.Data);
            decBeginningPeriodBalance = SqlInvoice.BalanceAtPeriodStart.Data;
            decPaymentsThisPeriod = (SqlInvoice.NonMemoExpendituresThisPeriod.Data - SqlInvoice.ExpenditureRefundsThisPeriod.Data);
            decOutstandingCloseofPeriod = SqlInvoice.BalanceAtPeriodEnd.Data;
        }

        public void Get_Invoices()
        {
            if (SqlInvoice.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Schedule D", SqlInvoice.dtable.Rows.Count);
                for (int i = 0; i < SqlInvoice.dtable.Rows.Count; i++)
                {
                    ResetVariables();

                    FecReport.GetProgress_Current();

                    decBeginningPeriodBalance = Decimal.Zero;
                    decIncurredThisPeriod = Decimal.Zero;
                    decPaymentsThisPeriod = Decimal.Zero;
                    decOutstandingCloseofPeriod = Decimal.Zero;

                    SqlInvoice.GetData(i);

                    // if the invoice date is after the period end date skip it
                    if (SqlInvoice.InvoiceDate.Data > SqlDisc.PeriodEndDate.Data) continue;

                    // ignore it if there is zero for the original amount and it is paid
                    if (SqlInvoice.OriginalAmount.Data == Decimal.Zero && SqlInvoice.Paid.Data) continue;

                    // ignore if it is a returned check
                    if (SqlInvoice.ReturnedCheck.Data == true) continue;

                    if (SqlInvoice.sqlpayee.City.Text.Trim() == "") strCity = SqlInvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.City.Text;
                    else strCity = SqlInvoice.sqlpayee.City.Text;

                    if (SqlInvoice.sqlpayee.State.Text.Trim() == "") strState = SqlInvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.State.Text;
                    else strState = SqlInvoice.sqlpayee.State.Text;

                    formType = "SB17";
                    strName = BuildName();
                    FigureInvoiceNumbers(SqlInvoice.InvoiceId.Data);
                    strTranID = "SD10-INV" + SqlInvoice.InvoiceId.Data.ToString();
                    if (decOutstandingCloseofPeriod <= Decimal.Zero && decBeginningPeriodBalance <= Decimal.Zero) strTranID = "SD9-INV" + SqlInvoice.InvoiceId.Data.ToString();
                    if (SqlInvoice.sqlpayee.EntityTypeCode.Text == "")
                    {
                        switch (SqlInvoice.sqlpayee.CreditorTypeCode.Text)
                        {
                            case "CAN":
                                strEntityType = "CAN";
                                break;

                            case "ICV":
                            case "UCV":
                                strEntityType = "ORG";
                                break;

                            case "OTH":
                            case "EMP":
                                strEntityType = "IND";
                                break;

                            default:
                                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Creditor Type Code not set\nPlease verify Payee", SqlInvoice.sqlpayee);
                                break;
                        }
                    }
                    else
                    {
                        strEntityType = SqlInvoice.sqlpayee.EntityTypeCode.Text;
                    }
                    if (decOutstandingCloseofPeriod != Decimal.Zero)
                    {
                        if (SqlInvoice.CandidateXId.Data > 0)
                        {
                            strFecCandidateID = SqlCandidate.FindFECbyID(SqlInvoice.CandidateXId.Data);
                            switch (SqlCandidate.CandidateOfficeTypeCode.Text)
                            {
                                case "H":
                                case "S":
                                case "P":
                                    strFecCandidateOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
                                    strFecCandidateName = SqlCandidate.LastFirstMiddleName.Text;
                                    strFecCandidateState = SqlCandidate.CandidateOfficeState.Text;
                                    strFecCandidateDistrict = SqlCandidate.CandidateOfficeDistrict.Text;
                                    strFecCommitteeID = SqlInvoice.sqlpayee.PayeeFilerId.Text;
                                    break;

                                case "C":
                                    strFecCandidateName = "";
                                    strFecCommitteeID = SqlCandidate.CandidateFilerId.Text;
                                    strFecCandidateID = "";
                                    break;

                                case "O":
                                    strFecCandidateID = "";
                                    break;
                            }
                        }
                        GenerateDetail();
                    }
                    else if (decBeginningPeriodBalance != Decimal.Zero)
                    {
                        if (SqlInvoice.CandidateXId.Data > 0)
                        {
                            strFecCandidateID = SqlCandidate.FindFECbyID(SqlInvoice.CandidateXId.Data);
                            switch (SqlCandidate.CandidateOfficeTypeCode.Text)
                            {
                                case "H":
                                case "S":
                                case "P":
                                    strFecCandidateOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
                                    strFecCandidateName = SqlCandidate.LastFirstMiddleName.Text;
                                    strFecCandidateState = SqlCandidate.CandidateOfficeState.Text;
                                    strFecCandidateDistrict = SqlCandidate.CandidateOfficeDistrict.Text;
                                    strFecCommitteeID = SqlInvoice.sqlpayee.PayeeFilerId.Text;
                                    break;

                                case "C":
                                    strFecCandidateName = "";
                                    strFecCommitteeID = SqlCandidate.CandidateFilerId.Text;
                                    strFecCandidateID = "";
                                    break;

                                case "O":
                                    strFecCandidateID = "";
                                    break;
                            }
                        }
                        GenerateDetail();
                    }
                }
            }
        }

        public void ResetVariables()
        {
            formType = "";
            strEntityType = "";
            strCity = "";
            strState = "";
            strZipCode = "";
            strFecCommitteeID = "";
            strFecCandidateID = "";
            strFecCandidateName = "";
            strFecCandidateOffice = "";
            strFecCandidateState = "";
            strFecCandidateDistrict = "";
            strTranID = "";
        }
    }
}
