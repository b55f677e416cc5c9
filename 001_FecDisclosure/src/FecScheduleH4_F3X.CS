using System;
using System.Text;
using System.Data;
using ExtCore;
using TrlCore;


namespace FecDisclosure
{
     public class FecScheduleH4_F3X : FecSchedule
    {

        private string formType { get; set; } = "";

        private decimal CycleToDateRunningBalance { get; set; }
        private decimal ExpenditureAmount { get; set; }
        private decimal FederalShare { get; set; }
        private decimal NonFederalShare { get; set; }
        private ExtCore_ArrayList CreditCardInvoices { get; set; }
  
        // Details
        private int ElectionID { get; set; }
        private int lastPayeeId { get; set; }
        private string BackRefSchedName { get; set; }
        private string BackRefTranID { get; set; }
        private string CategoryCode { get; set; }
        private string EntityType { get; set; }
        private string ExpenditureDate { get; set; }
        private string ExpType { get; set; }
        private string FecCommitteeID { get; set; }
        private string strCity { get; set; }
        private string strExpCatDescription { get; set; }
        private string strMemo { get; set; }
        private string strMemoCode { get; set; }
        private string strName { get; set; }
        private string strNameCompany { get; set; }
        private string strNameFirst { get; set; }
        private string strNameLast { get; set; }
        private string strNameMiddle { get; set; }
        private string strNamePrefix { get; set; }
        private string strNameSuffix { get; set; }
        private string strState { get; set; }
        private string strStreet1 { get; set; }
        private string strStreet2 { get; set; }
        private string strTransDescription { get; set; }
        private string TranCode { get; set; }
        private string TranID { get; set; }
        private string ZipCode { get; set; }

        public TrlCore_SqlTable_Expenditure sqlCCexpenditure { get; set; }

        public FecScheduleH4_F3X(TrlCore_Context context, FecForm3X fecform3x) : base(context, fecform3x)
        {
            CreditCardInvoices = new ExtCore_ArrayList(context);
            context.global.GetLogonCommittee();
        }

        public override void Generate()
        {
            if (SqlDisc.ScheduleH4AllocatedActivCycleToDateLastPer.Data != 0)
            {
                CycleToDateRunningBalance = SqlDisc.ScheduleH4AllocatedActivCycleToDateLastPer.Data;
            }
            else
            {
                CycleToDateRunningBalance = 0;
            }
            EntityType = "";
            BackRefTranID = "";
            BackRefSchedName = "";

            Get_OperatingExpenditures();
        }

        public void GenerateDetail()
        {
            ActionNew_SqlTable_AllOthers();
        }


        public void ActionNew_SqlTable_AllOthers()
        {
            
            SqlScheduleH4.SqlInitialize();
            SqlScheduleH4.Include.Data = true;
            SqlScheduleH4.FormType.Text = formType;
            SqlScheduleH4.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

            if (SqlScheduleH4.FecNumber.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            }
            
            SqlScheduleH4.EntityType.Text = EntityType;
            

            if (strStreet1.Length > 34)
            {
                if (strStreet2 != "")
                {
                    SqlScheduleH4.PayeeStreet1.Assign_Truncate(strStreet1);
                    SqlScheduleH4.PayeeStreet2.Text = strStreet2;
                }
                else
                {
                    SqlScheduleH4.PayeeStreet1.Text = strStreet1.Substring(0, 34);
                    strStreet2 = strStreet1.Substring(34, strStreet1.Length - 34);
                    SqlScheduleH4.PayeeStreet2.Text = strStreet2;
                }
            }
            else
            {
                SqlScheduleH4.PayeeStreet1.Text = strStreet1;
                SqlScheduleH4.PayeeStreet2.Text = strStreet2;
            }
            SqlScheduleH4.PayeeCity.Assign_Truncate(strCity);

            if (strState.Length > 2)
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (" + strState + ")");
            }
            else
            {
                SqlScheduleH4.PayeeState.Text = strState;
            }

            SqlScheduleH4.PayeeZipCode.Text = ZipCode;
            SqlScheduleH4.ExpenditurePurpose.Text = strTransDescription;
            if (ExpenditureDate.Length > 0)
            {
                SqlScheduleH4.ExpenditureDate.Data = int.Parse(ExpenditureDate);
            }
            FindCycleToDateRunningBal_OperatingExpenditures(ExpenditureAmount);
            SqlScheduleH4.TotalExpenditure.Data = ExpenditureAmount;
            SqlScheduleH4.FederalShare.Data = FederalShare;
            SqlScheduleH4.NonFederalShare.Data = NonFederalShare;
            SqlScheduleH4.ActivityExpenditureYTD.Data = CycleToDateRunningBalance;
            SqlScheduleH4.ActivityIsAdministrative.Text = "X";
            SqlScheduleH4.MemoCode.Text = strMemoCode;
            SqlScheduleH4.MemoText.Text = strMemo.Trim();
            SqlScheduleH4.TransactionId.Text = TranID;
            SqlScheduleH4.BackReferenceTransactionId.Text = BackRefTranID;
            SqlScheduleH4.BackReferenceScheduleName.Text = BackRefSchedName;
            SqlScheduleH4.CategoryCode.Text = CategoryCode;
            SqlScheduleH4.PayeeOrganizationName.Assign_Truncate(strNameCompany);
            SqlScheduleH4.PayeeLastName.Text = strNameLast;
            SqlScheduleH4.PayeeFirstName.Text = strNameFirst;
            SqlScheduleH4.PayeeMiddleName.Text = strNameMiddle;
            SqlScheduleH4.PayeePrefix.Text = strNamePrefix;
            SqlScheduleH4.PayeeSuffix.Text = strNameSuffix;

            SqlScheduleH4.CreateDataRow();
        }


        public void BuildName_Payee()
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            switch (SqlExpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
            {
                case "EMP":
                case "OTH":
                case "CAN":
                    strNameFirst = SqlExpenditure.sqlpayeeMemo.FirstName.Text;
                    strNameLast = SqlExpenditure.sqlpayeeMemo.LastName.Text;
                    if (strNameFirst == "" || strNameLast == "")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for payee " + SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + ". Both fields are required for FEC reporting.", SqlExpenditure.sqlpayeeMemo);
                    }
                    strNameFirst = BuildName_Payee(20, strNameFirst, "First Name");
                    strNameLast = BuildName_Payee(30, strNameLast, "Last Name");
                    break;
                case "ICV":
                case "UCV":
                    strNameCompany = SqlExpenditure.sqlpayeeMemo.CompanyName.Text;
                    if (strNameCompany == "")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Company name is missing for payee " + SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + ". This field is required for FEC reporting.", SqlExpenditure.sqlpayeeMemo);
                    }
                    strNameCompany = BuildName_Payee(90, strNameCompany, "Company Name");
                    break;
                default:
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type ID not set. Please verify creditor type for payee " + SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " " + SqlExpenditure.sqlpayeeMemo.CompanyName.Text + " " + SqlExpenditure.sqlpayeeMemo.FirstName.Text + " " + SqlExpenditure.sqlpayeeMemo.LastName.Text, SqlExpenditure.sqlpayeeMemo);
                    break;
            }
        }

        public string BuildName_Payee(int intLength, string strTemp, string strColumnName)
        {
            // cut off as necessary, create warning if so
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for payee " + SqlExpenditure.sqlpayeeMemo.FirstName.Text + " " + SqlExpenditure.sqlpayeeMemo.LastName.Text + ", Id=" + SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " is too long.", SqlExpenditure.sqlpayeeMemo);
            }
            return strTemp;
        }

        public void BuildName_Payee_CreditCard(TrlCore_SqlTable_Expenditure sqlCCexpenditure)
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            switch (sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
            {
                case "EMP":
                case "OTH":
                case "CAN":
                    strNameFirst = sqlCCexpenditure.sqlpayeeMemo.FirstName.Text;
                    strNameLast = sqlCCexpenditure.sqlpayeeMemo.LastName.Text;
                    if (strNameFirst == "" || strNameLast == "")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + ".\nBoth fields are required for FEC reporting.");
                    }
                    strNameFirst = BuildName_Payee_CreditCard(20, strNameFirst, "First Name");
                    strNameLast = BuildName_Payee_CreditCard(30, strNameLast, "Last Name");
                    break;
                case "ICV":
                case "UCV":
                    strNameCompany = sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text;
                    if (strNameCompany == "")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Company name is missing for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + ".\nThis field is required for FEC reporting.");
                    }
                    strNameCompany = BuildName_Payee_CreditCard(90, strNameCompany, "Company Name");
                    break;
                default:
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type ID not set.\nPlease verify creditor type for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " " + sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.FirstName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.LastName.Text);
                    break;
            }
        }

        public string BuildName_Payee_CreditCard(int intLength, string strTemp, string strColumnName)
        {
            // cut off as necessary, create warning if so
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for payee " + sqlCCexpenditure.sqlpayeeMemo.FirstName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.LastName.Text + ", Id=" + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " is too long.");
            }
            return strTemp;
        }

        public void CalculateFederalAndNonFederalShares()
        {
            decimal dec1 = 0.36m;
            FederalShare = ExtCore_Decimal.Multiply(context, ExpenditureAmount, dec1, 2);
            NonFederalShare = ExpenditureAmount - FederalShare;
        }

        public bool FindBackReferenceID(string strTemp)
        {
            bool result = false;
            for (int x = 0; x < SqlScheduleA.dtable.Rows.Count; x++)
            {
                SqlScheduleA.GetData(x);
                if (SqlScheduleA.TransactionId.Text == strTemp)
                {
                    result = true;
                }
            }
            return result;
        }

        public void FindCycleToDateRunningBal_OperatingExpenditures(Decimal decAmount)
        {
            CycleToDateRunningBalance += decAmount;
        }


        public void Get_OperatingExpenditures()
        {
            int i;
            int intInvoiceId = 0;
            bool blnPassThru = false;
            ExpenditureAmount = 0;
            lastPayeeId = 0;
            FecReport.SetProgress_Current("Expenditures Total", SqlExpenditure.dtable.Rows.Count);
            for (i = 0; i < SqlExpenditure.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                this.ResetVariables();
                blnPassThru = false;
                SqlExpenditure.GetData(i);
                if (SqlExpenditure.sqlinvoice.ExpenditureTypeId.Data == 9 & SqlExpenditure.CreditCardExpenditure.Data == false)
                {
                    if (SqlExpenditure.FECMemoFlag.Data & intInvoiceId == SqlExpenditure.InvoiceId.Data)
                    {
                        blnPassThru = true;
                    }
                    if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data | blnPassThru == true)
                    {
                        intInvoiceId = SqlExpenditure.InvoiceId.Data;
                        blnPassThru = false;
                        ExpType = SqlExpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
                        if (SqlExpenditure.Description.Text == "Bank Service Charge")
                        {
                            strExpCatDescription = SqlExpenditure.Description.Text;
                            strTransDescription = SqlExpenditure.Description.Text;
                            CategoryCode = "001";
                        }
                        else
                        {
                            CategoryCode = SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
                            strExpCatDescription = SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
                            strTransDescription = SqlExpenditure.Description.Text;
                        }
                       

                        BuildName_Payee();
                        Get_OperatingExpenditures_SetEntityType();
                        formType = "H4";
                        strStreet1 = SqlExpenditure.sqlpayeeMemo.Street.Text;
                        strStreet2 = SqlExpenditure.sqlpayeeMemo.Street2.Text;
                        if (SqlExpenditure.sqlpayeeMemo.Street.Text.Trim() == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (Street Line 1)", SqlExpenditure.sqlpayeeMemo);
                        }
                        if (SqlExpenditure.sqlpayeeMemo.City.Text.Trim() == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (City)", SqlExpenditure.sqlpayeeMemo);
                        }
                        if (SqlExpenditure.sqlpayeeMemo.State.Text.Trim() == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (State)", SqlExpenditure.sqlpayeeMemo);
                        }
                        if (SqlExpenditure.sqlpayeeMemo.ZipCode.Text.Trim() == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (Zipcode)", SqlExpenditure.sqlpayeeMemo);
                        }
                        strCity = SqlExpenditure.sqlpayeeMemo.City.Text.Trim();
                        strState = SqlExpenditure.sqlpayeeMemo.State.Text.Trim();
                        TranID = "SH421a-EX" + SqlExpenditure.ExpenditureId.Data.ToString();
                        ExpenditureDate = SqlExpenditure.ExpenditureDate.Data.ToString("yyyyMMdd");
                        ExpenditureAmount = SqlExpenditure.Amount.Data;
                        CalculateFederalAndNonFederalShares();
                        strMemoCode = "";
                        if (SqlExpenditure.Description.Text.Trim() != "")
                        {
                            strMemo = SqlExpenditure.GetFECMemoText();
                        }
                        else
                        {
                            strMemo = strExpCatDescription;
                        }
                        if (SqlExpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)
                        {
                            ZipCode = SqlExpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
                        }
                        else
                        {
                            ZipCode = SqlExpenditure.sqlpayeeMemo.ZipCode.Text;
                        }
                        ElectionID = SqlExpenditure.sqlinvoice.ElectionId.Data;
                        if (SqlExpenditure.FECMemoFlag.Data == true)
                        {
                            strMemoCode = "X";
                            strMemo = SqlExpenditure.GetFECMemoText();
                            if (SqlExpenditure.ExpenditureDate.Data < SqlDisc.PeriodStartDate.Data)
                            {
                                strMemo = "Reimbursement reported on earlier filing:" + SqlExpenditure.Memo.Text;
                            }
                        }
                        GenerateDetail();
                        //Go to credit card charges on this invoice
                        if (SqlExpenditure.sqlinvoice.CreditCardPayment.Data == true)
                        {
                            Get_OperatingExpenditures_CreditCard(SqlExpenditure.sqlinvoice.InvoiceId.Data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the credit card charges of an invoice.
        /// </summary>
        /// <param name="intId"></param>
        public void Get_OperatingExpenditures_CreditCard(int intId)
        {

            if (CreditCardInvoices.Contains(intId)== true)
            {
                return;    
            }
            else
            {
                CreditCardInvoices.Add(intId);
            }
            sqlCCexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlCCexpenditure.Join_Invoice();
            sqlCCexpenditure.Join_ExpenditureCategory();
            sqlCCexpenditure.Join_ExpenditureType();
            sqlCCexpenditure.Join_MemoPayee();
            sqlCCexpenditure.sqlpayeeMemo.JoinOuter_ZipCode();
            sqlCCexpenditure.Join_Account();
            sqlCCexpenditure.sqlAccount.Join_AccountType();
            sqlCCexpenditure.sqlinvoice.JoinOuter_Election();

            sqlCCexpenditure.SelectAll();
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.ElectionId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.CandidateXId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.InvoiceId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpendituretype.ItemizedTransactionCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PayeeId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.FirstName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.LastName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.CompanyName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Street);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Street2);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.ZipCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.City);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.State);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Phone);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PhoneExt);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PayeeFilerId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.City);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.State);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlAccount.sqlAccountType.CreditCard);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionFECCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.IsRecountCycleFund);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionTypeId);

            sqlCCexpenditure.strWhere = sqlCCexpenditure.CreditCardExpenditureInvoiceId.SqlColName + "=" + intId.ToString();
            sqlCCexpenditure.strOrder = sqlCCexpenditure.ExpenditureDate.SqlColName;

            sqlCCexpenditure.SqlLoad(null);

            for (int i = 0; i < sqlCCexpenditure.dtable.Rows.Count; i++)
            {
                this.ResetVariables();
                sqlCCexpenditure.GetData(i);
                if (sqlCCexpenditure.sqlinvoice.ExpenditureTypeId.Data == 9)
                {
                    ExpType = sqlCCexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
                    if (sqlCCexpenditure.Description.Text == "Bank Service Charge")
                    {
                        strExpCatDescription = sqlCCexpenditure.Description.Text;
                        strTransDescription = sqlCCexpenditure.Description.Text;
                        CategoryCode = "001";
                    }
                    else
                    {
                        CategoryCode = sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
                        strExpCatDescription = sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
                        strTransDescription = sqlCCexpenditure.Description.Text;
                    }
                    BuildName_Payee_CreditCard(sqlCCexpenditure);
                    if (sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "")
                    {
                        switch (sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                        {
                            case "ICV":
                            case "UCV":
                                EntityType = "ORG";
                                break;
                            case "CAN":
                                EntityType = "CAN";
                                break;
                            case "EMP":
                            case "OTH":
                                EntityType = "IND";
                                break;
                            default:
                                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Entity type match not found for\nPayee ID:" + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString());
                                break;
                        }
                    }
                    else
                    {
                        EntityType = sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text;
                    }
                    formType = "H4";
                    strStreet1 = sqlCCexpenditure.sqlpayeeMemo.Street.Text;
                    strStreet2 = sqlCCexpenditure.sqlpayeeMemo.Street2.Text;
                    strCity = sqlCCexpenditure.sqlpayeeMemo.City.Text.Trim();
                    strState = sqlCCexpenditure.sqlpayeeMemo.State.Text.Trim();
                    TranID = "SB421a-EX" + sqlCCexpenditure.ExpenditureId.Data.ToString();
                    ExpenditureDate = sqlCCexpenditure.ExpenditureDate.Data.ToString("yyyyMMdd");
                    ExpenditureAmount = sqlCCexpenditure.Amount.Data;
                    strMemoCode = "";
                    if (sqlCCexpenditure.Description.Text.Trim() != "")
                    {
                        strMemo = sqlCCexpenditure.Description.Text;
                    }
                    else
                    {
                        strMemo = strExpCatDescription;
                    }
                    if (sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)
                    {
                        ZipCode = sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
                    }
                    else
                    {
                        ZipCode = sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text;
                    }
                    ElectionID = sqlCCexpenditure.sqlinvoice.ElectionId.Data;
                    strMemoCode = "X";
                    formType = "CREDIT";
                    GenerateDetail();
                }
            }
        }

        
        public void Get_OperatingExpenditures_SetEntityType()
        {
            if (SqlExpenditure.sqlpayeeMemo.EntityTypeCode.Text == "")
            {
                switch (SqlExpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                {
                    case "ICV":
                    case "UCV":
                        EntityType = "ORG";
                        break;
                    case "CAN":
                        EntityType = "CAN";
                        break;
                    case "EMP":
                    case "OTH":
                        EntityType = "IND";
                        break;
                    default:
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Entity type match not found for\nPayee ID:" + SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString());
                        break;
                }
            }
            else
            {
                EntityType = SqlExpenditure.sqlpayeeMemo.EntityTypeCode.Text;
            }
        }

        public override string GetFecText()
        {
            StringBuilder sb = new StringBuilder();
            for (int x = 0; x < SqlScheduleH4.dtable.Rows.Count; x++)
            {
                SqlScheduleH4.GetData(x);
                FecLine fecLine = new FecLine(context);
                fecLine.flgNewFECDelimitor = true;
                fecLine.AppendColumn(1, SqlScheduleH4.FormType.Text);
                fecLine.AppendColumn(2, SqlScheduleH4.FecNumber.Text);
                fecLine.AppendColumn(3, SqlScheduleH4.TransactionId.Text);
                fecLine.AppendColumn(4, SqlScheduleH4.BackReferenceTransactionId.Text);
                fecLine.AppendColumn(5, SqlScheduleH4.BackReferenceScheduleName.Text);
                fecLine.AppendColumn(6, SqlScheduleH4.EntityType.Text);
                fecLine.AppendColumn(7, SqlScheduleH4.PayeeOrganizationName.Text);
                fecLine.AppendColumn(8, SqlScheduleH4.PayeeLastName.Text);
                fecLine.AppendColumn(9, SqlScheduleH4.PayeeFirstName.Text);
                fecLine.AppendColumn(10, SqlScheduleH4.PayeeMiddleName.Text);
                fecLine.AppendColumn(11, SqlScheduleH4.PayeePrefix.Text);
                fecLine.AppendColumn(12, SqlScheduleH4.PayeeSuffix.Text);
                fecLine.AppendColumn(13, SqlScheduleH4.PayeeStreet1.Text);
                fecLine.AppendColumn(14, SqlScheduleH4.PayeeStreet2.Text);
                fecLine.AppendColumn(15, SqlScheduleH4.PayeeCity.Text);
                fecLine.AppendColumn(16, SqlScheduleH4.PayeeState.Text);
                fecLine.AppendColumn(17, SqlScheduleH4.PayeeZipCode.Text);
                fecLine.AppendColumn(18, SqlScheduleH4.AccountOrEventIdentifier.Text);
                fecLine.AppendColumn(19, SqlScheduleH4.ExpenditureDate.Data, false);
                fecLine.AppendColumn(20, SqlScheduleH4.TotalExpenditure.Data, false);
                fecLine.AppendColumn(21, SqlScheduleH4.FederalShare.Data, false);
                fecLine.AppendColumn(22, SqlScheduleH4.NonFederalShare.Data, false);
                fecLine.AppendColumn(23, SqlScheduleH4.ActivityExpenditureYTD.Data, false);
                fecLine.AppendColumn(24, SqlScheduleH4.ExpenditurePurpose.Text);
                fecLine.AppendColumn(25, SqlScheduleH4.CategoryCode.Text);
                fecLine.AppendColumn(26, SqlScheduleH4.ActivityIsAdministrative.Text);
                fecLine.AppendColumn(27, SqlScheduleH4.ActivityIsDirectFundraising.Text);
                fecLine.AppendColumn(28, SqlScheduleH4.ActivityIsExempt.Text);
                fecLine.AppendColumn(29, SqlScheduleH4.ActivityIsGenericVoterDrive.Text);
                fecLine.AppendColumn(30, SqlScheduleH4.ActivityIsDirectCandidateSupport.Text);
                fecLine.AppendColumn(31, SqlScheduleH4.ActivityIsPublicCommunications.Text);
                fecLine.AppendColumn(32, SqlScheduleH4.MemoCode.Text);
                fecLine.AppendColumn(33, SqlScheduleH4.MemoText.Text);
                fecLine.Append();
                sb.Append(fecLine.ToString());
            }
            return sb.ToString();
        }

        public void ResetVariables()
        {
            formType = "";
            EntityType = "";
            CategoryCode = "";
            strName = "";
            strNameCompany = "";
            strNameFirst = "";
            strNameLast = "";
            strNameMiddle = "";
            strNamePrefix = "";
            strNameSuffix = "";
            strStreet1 = "";
            strStreet2 = "";
            ExpType = "";
            strCity = "";
            strState = "";
            ZipCode = "";
            TranCode = "";
            strTransDescription = "";
            ExpenditureDate = "";
            strExpCatDescription = "";
            FecCommitteeID = "";
            TranID = "";
            strMemoCode = "";
            strMemo = "";
            BackRefTranID = "";
            BackRefSchedName = "";
        }

        public override void Save(ExtCore_SqlConn sqlconn)
        {
            for (int x = 0; x < SqlScheduleH4.dtable.Rows.Count; x++)
            {
                SqlScheduleH4.GetData(x);
                SqlScheduleH4.SH4_RptId.Data = SqlDisc.DisclosureReportId.Data;
                SqlScheduleH4.SetData();
                SqlScheduleH4.SqlInsert(sqlconn);
            }
        }

    }
}
