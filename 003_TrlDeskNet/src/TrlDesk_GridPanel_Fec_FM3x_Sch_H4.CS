using System;
using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
   public class TrlDesk_GridPanel_Fec_FM3x_Sch_H4 : TrlDesk_GridPanel_Fec
   {
      int ElectionID { get; set; }
      decimal CycleToDateRunningBalance;
      decimal ExpenditureAmount;

      decimal FederalShare;
      decimal NonFederalShare;

      int lastPayeeId { get; set; }
      ExtCore_ArrayList CreditCardInvoices;
      String ExpType { get; set; }
      String FecCommitteeID { get; set; }
      public ExtDesk_Layout layout;
      String strName { get; set; }
      public TrlDesk_Card_Disclosure_Data_FEC FECData;
      public TrlDesk_Card_Disclosure_FEC formDisclosure;
      public TrlDesk_Compact_Disclosure_FEC formCompact;

      DateTime dtBeginning;
      String BackRefSchedName;
      String BackRefTranID;
      String CategoryCode;
      String EntityType;
      String ExpenditureDate;
      String TranCode;
      String TranID;
      public TrlCore_SqlTable_Expenditure sqlCCexpenditure;
      public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
      public TrlCore_SqlTable_FEC_ScheduleH4 sqlschh4;
      String strCity;
      String strExpCatDescription;
      String strMemo;
      String strMemoCode;
      String strNameCompany;
      String strNameFirst;
      String strNameLast;
      String strNameMiddle;
      String strNamePrefix;
      String strNameSuffix;
      String strState;
      String strStreet1;
      String strStreet2;
      String strTransDescription;
      String ZipCode;

      public TrlDesk_GridPanel_Fec_FM3x_Sch_H4(TrlCore_Context context)
      : base(context)
      {
         CreditCardInvoices = new ExtCore_ArrayList(context);

         DeleteMessage = "No message should show up";
         ShowSummaryGrid = true;
         ShowIncludeColumn = true;
         ShowButtonNew = false;
         ShowButtonDelete = false;

         context.global.GetLogonCommittee();
      }

      String formType = "";

      //===================================================
      //  ActionNew SqlTable
      //===================================================
      public override int ActionNew_Edit()
      {
         int intCount = 0;

         return intCount;
      }


      public override void ActionNew_Panel()
      {
      }


      public override void ActionNew_SqlTable()
      {
         ActionNew_SqlTable_AllOthers();
      }


      public void ActionNew_SqlTable_AllOthers()
      {
         sqlschh4.Include.Data = true;
         sqlschh4.SH4_RptId.Data = sqldisclosurereport.RecordID;
         sqlschh4.FormType.Text = formType;


         sqlschh4.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
         if (sqlschh4.FecNumber.Text == "")
            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);

         sqlschh4.EntityType.Text = EntityType;

         if (strStreet1.Length > 34)
         {
            if (strStreet2 != "")
            {
               sqlschh4.PayeeStreet1.Assign_Truncate(strStreet1);
               sqlschh4.PayeeStreet2.Text = strStreet2;
            }
            else
            {
               sqlschh4.PayeeStreet1.Text = strStreet1.Substring(0, 34);
               strStreet2 = strStreet1.Substring(34, strStreet1.Length - 34);
               sqlschh4.PayeeStreet2.Text = strStreet2;
            }
         }
         else
         {
            sqlschh4.PayeeStreet1.Text = strStreet1;
            sqlschh4.PayeeStreet2.Text = strStreet2;
         }

         sqlschh4.PayeeCity.Assign_Truncate(strCity);
         if (strState.Length > 2)
            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (" + strState + ")");
         else
            sqlschh4.PayeeState.Text = strState;

         sqlschh4.PayeeZipCode.Text = ZipCode;

         sqlschh4.ExpenditurePurpose.Text = strTransDescription;

         if (ExpenditureDate.Length > 0)
            sqlschh4.ExpenditureDate.Data = int.Parse(ExpenditureDate);

         FindCycleToDateRunningBal_OperatingExpenditures(ExpenditureAmount);
         sqlschh4.TotalExpenditure.Data = ExpenditureAmount;
         sqlschh4.FederalShare.Data = FederalShare;
         sqlschh4.NonFederalShare.Data = NonFederalShare;
         sqlschh4.ActivityExpenditureYTD.Data = CycleToDateRunningBalance;
         sqlschh4.ActivityIsAdministrative.Text = "X";
         sqlschh4.MemoCode.Text = strMemoCode;
         sqlschh4.MemoText.Text = strMemo.Trim();
         sqlschh4.TransactionId.Text = TranID;
         sqlschh4.BackReferenceTransactionId.Text = BackRefTranID;
         sqlschh4.BackReferenceScheduleName.Text = BackRefSchedName;
         sqlschh4.CategoryCode.Text = CategoryCode;
         sqlschh4.PayeeOrganizationName.Assign_Truncate(strNameCompany);
         sqlschh4.PayeeLastName.Text = strNameLast;
         sqlschh4.PayeeFirstName.Text = strNameFirst;
         sqlschh4.PayeeMiddleName.Text = strNameMiddle;
         sqlschh4.PayeePrefix.Text = strNamePrefix;
         sqlschh4.PayeeSuffix.Text = strNameSuffix;
      }


      public void BuildName_Payee()
      {
         strNameFirst = "";
         strNameLast = "";
         strNameCompany = "";

         switch (FECData.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
         {
            case "EMP":
            case "OTH":
            case "CAN":
               strNameFirst = FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text;
               strNameLast = FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text;
               if ((strNameFirst == "") || (strNameLast == ""))
                  formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for payee " + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data + ". Both fields are required for FEC reporting.", FECData.sqlexpenditure.sqlpayeeMemo);

               strNameFirst = BuildName_Payee(20, strNameFirst, "First Name");
               strNameLast = BuildName_Payee(30, strNameLast, "Last Name");
               break;

            case "ICV":
            case "UCV":
               strNameCompany = FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text;
               if (strNameCompany == "")
                  formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Company name is missing for payee " + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data + ". This field is required for FEC reporting.", FECData.sqlexpenditure.sqlpayeeMemo);

               strNameCompany = BuildName_Payee(90, strNameCompany, "Company Name");
               break;

            default:
               formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type ID not set. Please verify creditor type for payee " + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data + " " + FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text + " " + FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text + " " + FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text, FECData.sqlexpenditure.sqlpayeeMemo);
               break;
         }
      }


      public String BuildName_Payee(int intLength, String strTemp, String strColumnName)
      {
         if (strTemp.Length > intLength)
         {
            strTemp = strTemp.Substring(0, intLength - 1);
            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for payee " + FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text + " " + FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text + ", Id=" + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data + " is too long.", FECData.sqlexpenditure.sqlpayeeMemo);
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
               if ((strNameFirst == "") || (strNameLast == ""))
                  formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data + ".\nBoth fields are required for FEC reporting.");
               strNameFirst = BuildName_Payee_CreditCard(20, strNameFirst, "First Name");
               strNameLast = BuildName_Payee_CreditCard(30, strNameLast, "Last Name");
               break;

            case "ICV":
            case "UCV":
               strNameCompany = sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text;
               if (strNameCompany == "")
                  formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Company name is missing for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data + ".\nThis field is required for FEC reporting.");
               strNameCompany = BuildName_Payee_CreditCard(90, strNameCompany, "Company Name");
               break;

            default:
               formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type ID not set.\nPlease verify creditor type for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data + " " + sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.FirstName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.LastName.Text);
               break;
         }
      }


      public String BuildName_Payee_CreditCard(int intLength, String strTemp, String strColumnName)
      {
         if (strTemp.Length > intLength)
         {
            strTemp = strTemp.Substring(0, intLength - 1);
            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for payee " + sqlCCexpenditure.sqlpayeeMemo.FirstName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.LastName.Text + ", Id=" + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data + " is too long.");
         }

         return strTemp;
      }


      public void CalculateFederalAndNonFederalShares()
      {
         decimal fedPct = new decimal(0.36);
         FederalShare = ExtCore_Decimal.Multiply(context, ExpenditureAmount, fedPct, 2);
         NonFederalShare = ExpenditureAmount - FederalShare;
      }

      
      public void Create_Report()
      {
         if (formCompact.ctlScheduleH4AllocatedActivCycleToDateLastPer != null)
            CycleToDateRunningBalance = formCompact.ctlScheduleH4AllocatedActivCycleToDateLastPer.Data;
         else
            CycleToDateRunningBalance = 0;

         dtBeginning = DateTime.Parse(formCompact.ctlBeginPeriod.Value.ToString("MM/dd/yyyy 00:00:00"));

         EntityType = "";
         BackRefTranID = "";
         BackRefSchedName = "";

         Get_OperatingExpenditures();
         Datagridunit.PrepareSummaryGrid_Calculate();
      }

      
      public Boolean FindBackReferenceID(String strTemp)
      {
         Boolean blnResult = false;

         for (int i = 0; i < formDisclosure.sqlscha.dtable.Rows.Count; i++)
         {
            formDisclosure.sqlscha.GetData(i);
            if (formDisclosure.sqlscha.TransactionId.Text == strTemp)
            {
               blnResult = true;
            }
         }
         return blnResult;
      }


      public void FindCycleToDateRunningBal_OperatingExpenditures(decimal decAmount)
      {
         CycleToDateRunningBalance += decAmount;
      }


      public void Get_OperatingExpenditures()
      {
         int intInvoiceId = 0;
         Boolean blnPass = false;
         ExpenditureAmount = 0;

         lastPayeeId = 0;

         formDisclosure.SetProgress_Current("Expenditures Total", FECData.sqlexpenditure.dtable.Rows.Count);
         for (int i = 0; i < FECData.sqlexpenditure.dtable.Rows.Count; ++i)
         {
            formDisclosure.GetProgress_Current();
            ResetVariables();
            blnPass = false;
            FECData.sqlexpenditure.GetData(i);

            //==========================================================
            //  Only expenditure type 9 is reported on this schedule
            //==========================================================
            if (FECData.sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data != 9)
               continue;

            //==========================================================
            //  Do not pass this to FEC if the source is Credit card expenditure
            //==========================================================
            if (FECData.sqlexpenditure.CreditCardExpenditure.Data)
               continue;

            //==========================================================
            //  Reimbursement Logic
            //==========================================================
            if (FECData.sqlexpenditure.FECMemoFlag.Data)
            {
               if (intInvoiceId == FECData.sqlexpenditure.InvoiceId.Data)
               {
                  blnPass = true;
               }
            }

            if ((FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginning) || (blnPass))           //  Skips pre-period transactions
            {
               intInvoiceId = FECData.sqlexpenditure.InvoiceId.Data;
               blnPass = false;

               ExpType = FECData.sqlexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;

               if (FECData.sqlexpenditure.Description.Text == "Bank Service Charge")
               {
                  strExpCatDescription = FECData.sqlexpenditure.Description.Text;
                  strTransDescription = FECData.sqlexpenditure.Description.Text;
                  CategoryCode = "001";
               }
               else
               {
                  CategoryCode = FECData.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
                  strExpCatDescription = FECData.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
                  strTransDescription = FECData.sqlexpenditure.Description.Text;
               }

               BuildName_Payee();
               Get_OperatingExpenditures_SetEntityType();

               formType = "H4";

               strStreet1 = FECData.sqlexpenditure.sqlpayeeMemo.Street.Text;
               strStreet2 = FECData.sqlexpenditure.sqlpayeeMemo.Street2.Text;

               if (FECData.sqlexpenditure.sqlpayeeMemo.Street.Text.Trim() == "")
                  formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (Street Line 1)", FECData.sqlexpenditure.sqlpayeeMemo);

               if (FECData.sqlexpenditure.sqlpayeeMemo.City.Text.Trim() == "")
                  formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (City)", FECData.sqlexpenditure.sqlpayeeMemo);

               if (FECData.sqlexpenditure.sqlpayeeMemo.State.Text.Trim() == "")
                  formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (State)", FECData.sqlexpenditure.sqlpayeeMemo);

               if (FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Trim() == "")
                  formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (Zipcode)", FECData.sqlexpenditure.sqlpayeeMemo);

               strCity = FECData.sqlexpenditure.sqlpayeeMemo.City.Text.Trim();
               strState = FECData.sqlexpenditure.sqlpayeeMemo.State.Text.Trim();
               TranID = "SH421a-EX" + FECData.sqlexpenditure.ExpenditureId.Data;

               ExpenditureDate = FECData.sqlexpenditure.ExpenditureDate.Data.ToString("yyyyMMdd");
               ExpenditureAmount = FECData.sqlexpenditure.Amount.Data;
               CalculateFederalAndNonFederalShares();
               strMemoCode = "";
               if (FECData.sqlexpenditure.Description.Text.Trim() != "")
                  strMemo = FECData.sqlexpenditure.GetFECMemoText();
               else
                  strMemo = strExpCatDescription;

               if (FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)
                  ZipCode = FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
               else
                  ZipCode = FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text;

               ElectionID = FECData.sqlexpenditure.sqlinvoice.ElectionId.Data;

               //==========================================================
               //  Reimbursement Logic
               //==========================================================
               if (FECData.sqlexpenditure.FECMemoFlag.Data)
               {
                  strMemoCode = "X";
                  strMemo = FECData.sqlexpenditure.GetFECMemoText();
                  if (FECData.sqlexpenditure.ExpenditureDate.Data < dtBeginning)
                     strMemo = "Reimbursement reported on earlier filing:" + FECData.sqlexpenditure.Memo.Text;
               }

               ActionNew();

               if (FECData.sqlexpenditure.sqlinvoice.CreditCardPayment.Data)
               {
                  Get_OperatingExpenditures_CreditCard(FECData.sqlexpenditure.sqlinvoice.InvoiceId.Data);
               }
            }
         }
      }


      public void Get_OperatingExpenditures_CreditCard(int intId)
      {
         int i;

         if (CreditCardInvoices.Contains(intId))
            return;
         CreditCardInvoices.Add(intId);

         //=============================================
         // Load First
         //=============================================

         // Switch to SqlCCExpenditure table and do the equivalent of selectall
         this.sqlCCexpenditure = new TrlCore_SqlTable_Expenditure(context);
         // Join before selectcolumn so that the ctable structures are in place
         sqlCCexpenditure.Join_Invoice();
         sqlCCexpenditure.Join_ExpenditureCategory();
         sqlCCexpenditure.Join_ExpenditureType();
         sqlCCexpenditure.Join_MemoPayee();
         sqlCCexpenditure.sqlpayeeMemo.JoinOuter_ZipCode();
         sqlCCexpenditure.Join_Account();
         sqlCCexpenditure.sqlAccount.Join_AccountType();
         sqlCCexpenditure.sqlinvoice.JoinOuter_Election();

         sqlCCexpenditure.SelectAll();

         // since selectall no longer gets columns of joined (outer and straight) tables, specify the ones we need for query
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

         sqlCCexpenditure.strWhere = sqlCCexpenditure.CreditCardExpenditureInvoiceId.SqlColName + "=" + intId;
         sqlCCexpenditure.strOrder = sqlCCexpenditure.ExpenditureDate.SqlColName;
         sqlCCexpenditure.SqlLoad(null);

         for (i = 0; i < sqlCCexpenditure.dtable.Rows.Count; ++i)
         {
            ResetVariables();
            sqlCCexpenditure.GetData(i);

            //==========================================================
            //  Only expenditure type 9 is reported on this schedule
            //==========================================================
            if (sqlCCexpenditure.sqlinvoice.ExpenditureTypeId.Data != 9)
               continue;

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
                     formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "",
                        "Entity type match not found for\nPayee ID:" + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data);
                     break;
               }
            }
            else
               EntityType = sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text;
            
            formType = "H4";

            strStreet1 = sqlCCexpenditure.sqlpayeeMemo.Street.Text;
            strStreet2 = sqlCCexpenditure.sqlpayeeMemo.Street2.Text;
            strCity = sqlCCexpenditure.sqlpayeeMemo.City.Text.Trim();
            strState = sqlCCexpenditure.sqlpayeeMemo.State.Text.Trim();
            TranID = "SB421a-EX" + sqlCCexpenditure.ExpenditureId.Data;

            ExpenditureDate = sqlCCexpenditure.ExpenditureDate.Data.ToString("yyyyMMdd");
            ExpenditureAmount = sqlCCexpenditure.Amount.Data;

            strMemoCode = "";

            if (sqlCCexpenditure.Description.Text.Trim() != "")
               strMemo = sqlCCexpenditure.Description.Text;
            else
               strMemo = strExpCatDescription;

            if (sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)
               ZipCode = sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
            else
               ZipCode = sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text;

            ElectionID = sqlCCexpenditure.sqlinvoice.ElectionId.Data;

            strMemoCode = "X";
            formType = "CREDIT";
            ActionNew();
         }
      }


      public void Get_OperatingExpenditures_SetEntityType()
      {
         if (FECData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "")
         {
            switch (FECData.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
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
                  formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "",
                     "Entity type match not found for\nPayee ID:" + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data);
                  break;
            }
         }
         else
            EntityType = FECData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text;
      }


      public override void PrepareGrid()
      {
         PrepareGrid_Schedule_H4(sqlschh4);
      }
      public void PrepareGrid_Schedule_H4(TrlCore_SqlTable_FEC_ScheduleH4 sqlschh4)
      {
         Datagridunit.SetCaptionText("Schedule H4 - Itemized Disbursements for Allocated Federal/Non-Federal Activity");

         Datagridunit.CreateIncludeColumn();
         Datagridunit.CreateTextBoxColumn(sqlschh4.SH4_Identity, "ID", 30);
         Datagridunit.CreateTextBoxColumn(sqlschh4.SH4_RptId, "Rpt ID", 30);
         Datagridunit.CreateTextBoxColumn(sqlschh4.FormType, "Form Type [Col=1]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.FecNumber, "FEC Committee ID [Col=2]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.TransactionId, "Tran ID [Col=3]", 90);
         Datagridunit.Freeze();
         Datagridunit.CreateTextBoxColumn(sqlschh4.BackReferenceTransactionId, "Back Tran ID [Col=4]", 80);
         Datagridunit.CreateTextBoxColumn(sqlschh4.BackReferenceScheduleName, "Back Ref Schedule Name [Col=5]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.EntityType, "Entity Type [Col=6]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.PayeeOrganizationName, "Payee Org Name [Col=7]", 100);
         Datagridunit.CreateTextBoxColumn(sqlschh4.PayeeLastName, "Payee Last Name [Col=8]", 80);
         Datagridunit.CreateTextBoxColumn(sqlschh4.PayeeFirstName, "Payee First Name [Col=9]", 80);
         Datagridunit.CreateTextBoxColumn(sqlschh4.PayeeMiddleName, "Payee Middle Name [Col=10]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.PayeePrefix, "Payee Prefix [Col=11]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.PayeeSuffix, "Payee Suffix [Col=12]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.PayeeStreet1, "Payee Street 1 [Col=13]", 120);
         Datagridunit.CreateTextBoxColumn(sqlschh4.PayeeStreet2, "Payee Street 2 [Col=14]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.PayeeCity, "Payee City [Col=15]", 80);
         Datagridunit.CreateTextBoxColumn(sqlschh4.PayeeState, "Payee State [Col=16]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.PayeeZipCode, "Payee Zip Code [Col=17]", 70);
         Datagridunit.CreateTextBoxColumn(sqlschh4.AccountOrEventIdentifier, "Account / Event ID [Col=18]", 80);
         Datagridunit.CreateTextBoxColumn(sqlschh4.ExpenditureDate, "Expenditure Date [Col=19]", 80);
         Datagridunit.CreateTextBoxColumn_Format2(sqlschh4.TotalExpenditure, "Amount [Col=20]", 80);
         Datagridunit.ActivateSummary_Total();
         Datagridunit.CreateTextBoxColumn_Format2(sqlschh4.FederalShare, "Federal Share [Col=21]", 80);
         Datagridunit.ActivateSummary_Total();
         Datagridunit.CreateTextBoxColumn_Format2(sqlschh4.NonFederalShare, "Non-Federal Share [Col=22]", 80);
         Datagridunit.ActivateSummary_Total();
         Datagridunit.CreateTextBoxColumn_Format2(sqlschh4.ActivityExpenditureYTD, "Activity / Event YTD Total [Col=23]", 80);
         Datagridunit.ActivateSummary_Total();
         Datagridunit.CreateTextBoxColumn(sqlschh4.ExpenditurePurpose, "Expenditure Purpose Description [Col=24]", 80);
         Datagridunit.CreateTextBoxColumn(sqlschh4.CategoryCode, "Category Code [Col=25]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.ActivityIsAdministrative, "Administrative Activity Only [Col=26]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.ActivityIsDirectFundraising, "Direct Fundraising Activity [Col=27]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.ActivityIsExempt, "Exempt Activity [Col=28]", 80);
         Datagridunit.CreateTextBoxColumn(sqlschh4.ActivityIsGenericVoterDrive, "Generic Voter Drive Activity [Col=29]", 80);
         Datagridunit.CreateTextBoxColumn(sqlschh4.ActivityIsDirectCandidateSupport, "Direct Candidate Support Activity [Col=30]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.ActivityIsPublicCommunications, "Public Communications Activity [Col=31]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.MemoCode, "Memo Code [Col=32]", 50);
         Datagridunit.CreateTextBoxColumn(sqlschh4.MemoText, "Memo Text [Col=33]", 50);
         Datagridunit.Width = 515;
      }


      public override void PreparePanel()
      {
         layout = Layout_Ext_GridPanel;
         TrlDesk_Panel_Fec_FormText_New panelFormText = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschh4.FormType, sqlschh4.TransactionId);
         layout.CtrlsCurrent.Add(panelFormText);
         SetPanelWidth(250);
      }


      public override void PrepareTable()
      {
         sqlschh4 = (TrlCore_SqlTable_FEC_ScheduleH4)sqltable;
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


      public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
      {
         sqldisclosurereport = sqlfecdisclosurereport;
      }
   }
}
