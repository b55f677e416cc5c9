using System;
using System.Data;
using ExtCore;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_GridPanel_Fec_FM3x_Sch_D : TrlDesk_GridPanel_Fec
  {

    private decimal decBeginningPeriodBalance;
    private decimal decIncurredThisPeriod;
    private decimal decOutstandingCloseofPeriod;
    private decimal decPaymentsThisPeriod;
    public  ExtDeskNet.ExtDesk_Layout layout;
    
    private  string formType { get; set; }
    private string strCity { get; set; }
    private string strEntityType { get; set; }
    private string strName { get; set; }
    private string strState { get; set; }
    private string strTranID { get; set; }
    private string strZipCode { get; set; }
    
    public TrlDesk_Card_Disclosure_Data_FEC FECData;
    public TrlDesk_Card_Disclosure_FEC formDisclosure;
    public TrlDesk_Compact_Disclosure_FEC formCompact;
    public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
    public TrlCore_SqlTable_FEC_ScheduleD sqlschd;

    private string strFecCandidateDistrict { get; set; } = "";
    private string strFecCandidateID { get; set; } = "";
    private string strFecCandidateName { get; set; } = "";
    private string strFecCandidateOffice { get; set; } = "";
    private string strFecCandidateState { get; set; } = "";
    private string strFecCommitteeID { get; set; } = "";

    #region Constructors and Destructors

    public TrlDesk_GridPanel_Fec_FM3x_Sch_D(TrlCore_Context context) : base(context)
    {

      DeleteMessage = "No message should show up";
      ShowSummaryGrid = true;
      ShowIncludeColumn = true;
      ShowButtonNew = false;
      ShowButtonDelete = false;

      context.global.GetLogonCommittee();

    }

    #endregion

    #region Methods

    public override int ActionNew_Edit()
    {
      int tmpReturn = 0;
     

      return tmpReturn;
    }

    public override void ActionNew_Panel()
    {
    }

    public override void ActionNew_SqlTable()
    {
      switch (formType)
      {
        case "SD9":
          ActionNew_SqlTable_Invoices_SD9();
          break;


        case "SD10":
          ActionNew_SqlTable_Invoices_SD10();
          break;
      }
    }

    public void ActionNew_SqlTable_Invoices_SD10()
    {
      sqlschd.Include.Data = true;
      sqlschd.SD_RptId.Data = sqldisclosurereport.RecordID;
      sqlschd.FormType.Text = "SD10";
      sqlschd.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
      if (sqlschd.FecNumber.Text == "")
        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
      sqlschd.EntityType.Text = strEntityType;
      if ((strEntityType != "IND") && (strEntityType != "CAN"))
      {
        if (FECData.sqlinvoicefor.sqlpayee.CompanyName.Text.Trim() == "")
          formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3x Sch_D", "Error: Payee company name is required", FECData.sqlinvoicefor.sqlpayee);
        if (sqlschd.CreditorOrganizationName.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.CompanyName.Text))
          formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee company name truncated", FECData.sqlinvoicefor.sqlpayee);
      }
      else
      {
        if (sqlschd.CreditorLastName.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.LastName.Text))
          formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee last name truncated", FECData.sqlinvoicefor.sqlpayee);
        if (sqlschd.CreditorFirstName.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.FirstName.Text))
          formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee first name truncated", FECData.sqlinvoicefor.sqlpayee);
      }
      sqlschd.CreditorMiddleName.Text = "";
      sqlschd.CreditorPrefix.Text = "";
      sqlschd.CreditorSuffix.Text = "";
      if (sqlschd.CreditorStreet1.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.Street.Text))
        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee Street truncated", FECData.sqlinvoicefor.sqlpayee);
      if (sqlschd.CreditorStreet2.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.Street2.Text))
        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee Street2 truncated", FECData.sqlinvoicefor.sqlpayee);
      if (sqlschd.CreditorCity.Assign_Truncate(strCity))
        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee city truncated", FECData.sqlinvoicefor.sqlpayee);
      sqlschd.CreditorState.Text = strState;
     
      if (FECData.sqlinvoicefor.sqlpayee.ZipCode.Text.Length > 5)
        strZipCode = FECData.sqlinvoicefor.sqlpayee.ZipCode.Text.Substring(0, 5);
      else
        strZipCode = FECData.sqlinvoicefor.sqlpayee.ZipCode.Text;

      sqlschd.CreditorZipCode.Text = strZipCode;

      string e = "Invoice: " + FECData.sqlinvoicefor.Description.Text + " ";

      e += FECData.sqlinvoicefor.sqlexpenditurecategory.ExpenditureCategoryFECDescription.Text;

      if (e.Length > 40)
        e = e.Substring(0, 40);

      sqlschd.Description.Text = e;
      sqlschd.PeriodBeginBalance.Data = decBeginningPeriodBalance;
      sqlschd.IncurredThisPeriod.Data = decIncurredThisPeriod;
      sqlschd.PaymentsThisPeriod.Data = decPaymentsThisPeriod;
      sqlschd.PeriodEndBalance.Data = decOutstandingCloseofPeriod;
      sqlschd.TransactionId.Text = strTranID;
    }

    public void ActionNew_SqlTable_Invoices_SD9()
    {
      sqlschd.Include.Data = true;
      sqlschd.SD_RptId.Data = sqldisclosurereport.RecordID;
      sqlschd.FormType.Text = "SD9";

      if (decOutstandingCloseofPeriod <= 0.0M)
        decOutstandingCloseofPeriod = decOutstandingCloseofPeriod * -1;

      if (decBeginningPeriodBalance == 0.0M)
      {
        decIncurredThisPeriod = decOutstandingCloseofPeriod;
        decPaymentsThisPeriod = 0.0M;
      }
      else if (decBeginningPeriodBalance <= 0.0M)
      {
        decBeginningPeriodBalance = decBeginningPeriodBalance * -1;

        if (decOutstandingCloseofPeriod <= 0.0M)
          decOutstandingCloseofPeriod = decOutstandingCloseofPeriod * -1;

        if (decPaymentsThisPeriod <= 0.0m)
          decPaymentsThisPeriod = decPaymentsThisPeriod * -1;
      }
      else
      {

      }

      sqlschd.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

      sqlschd.EntityType.Text = strEntityType;
      if ((strEntityType != "IND") && (strEntityType != "CAN"))
      {
        if (sqlschd.CreditorOrganizationName.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.CompanyName.Text))
          formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee company name truncated", FECData.sqlinvoicefor.sqlpayee);
      }
      else
      {
        if (sqlschd.CreditorLastName.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.LastName.Text))
          formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee last name truncated", FECData.sqlinvoicefor.sqlpayee);
        if (sqlschd.CreditorFirstName.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.FirstName.Text))
          formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee first name truncated", FECData.sqlinvoicefor.sqlpayee);
      }
      sqlschd.CreditorMiddleName.Text = "";
      sqlschd.CreditorPrefix.Text = "";
      sqlschd.CreditorSuffix.Text = "";
      if (sqlschd.CreditorStreet1.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.Street.Text))
        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee Street truncated", FECData.sqlinvoicefor.sqlpayee);
      if (sqlschd.CreditorStreet2.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.Street2.Text))
        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee Street2 truncated", FECData.sqlinvoicefor.sqlpayee);
      if (sqlschd.CreditorCity.Assign_Truncate(strCity))
        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning: Payee city truncated", FECData.sqlinvoicefor.sqlpayee);
      sqlschd.CreditorState.Text = strState;

      if (FECData.sqlinvoicefor.sqlpayee.ZipCode.Text.Length > 5)
        strZipCode = FECData.sqlinvoicefor.sqlpayee.ZipCode.Text.Substring(0, 5);
      else
        strZipCode = FECData.sqlinvoicefor.sqlpayee.ZipCode.Text;

      sqlschd.CreditorZipCode.Text = strZipCode;

      string e = "Invoice: " + FECData.sqlinvoicefor.Description.Text + " ";

      e += FECData.sqlinvoicefor.sqlexpenditurecategory.ExpenditureCategoryFECDescription.Text;

      if (e.Length > 40)
        e = e.Substring(0, 40);

      sqlschd.Description.Text = e;
      sqlschd.PeriodBeginBalance.Data = decBeginningPeriodBalance;
      sqlschd.IncurredThisPeriod.Data = decIncurredThisPeriod;
      sqlschd.PaymentsThisPeriod.Data = decPaymentsThisPeriod;
      sqlschd.PeriodEndBalance.Data = decOutstandingCloseofPeriod;
      sqlschd.TransactionId.Text = strTranID;
    }

    public string BuildName()
    {
      TrlDesk_Card_Disclosure_Line to_append = new TrlDesk_Card_Disclosure_Line(context);
      switch (FECData.sqlinvoicefor.sqlpayee.CreditorTypeCode.Text)
      {
        case "OTH":
        case "EMP":
        case "CAN":
          to_append.Append_Name(FECData.sqlinvoicefor.sqlpayee.LastName.Text, true);
          to_append.Append_Name(FECData.sqlinvoicefor.sqlpayee.FirstName.Text, true);
          if (to_append.ToString() == "")
            to_append.Append_Name(FECData.sqlinvoicefor.sqlpayee.CompanyName.Text, true);
          break;

        case "ICV":
          to_append.Append_Name(FECData.sqlinvoicefor.sqlpayee.CompanyName.Text, true);
          if (to_append.ToString() == "")
          {
            to_append.Append_Name(FECData.sqlinvoicefor.sqlpayee.LastName.Text, true);
            to_append.Append_Name(FECData.sqlinvoicefor.sqlpayee.FirstName.Text, true);
          }
          break;
        case "UCV":
          if (FECData.sqlinvoicefor.sqlpayee.CompanyName.Text.Length > 0)
          {
            to_append.Append_Name(FECData.sqlinvoicefor.sqlpayee.CompanyName.Text, true);
          }
          else
          {
            to_append.Append_Name(FECData.sqlinvoicefor.sqlpayee.LastName.Text, true);
            to_append.Append_Name(FECData.sqlinvoicefor.sqlpayee.FirstName.Text, true);
          }
          break;
        default:
          formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Payee type ID not set" + "\n" + "Please verify payee id. " + FECData.sqlinvoicefor.sqlpayee.PayeeId.Data.ToString());
          break;
      }
      return to_append.ToString();
    }

    public void Create_Report()
    {
      Get_Invoices();
      Datagridunit.PrepareSummaryGrid_Calculate();
    }

    public void FigureInvoiceNumbers(int intOwnerKey)
    {

      decIncurredThisPeriod = FECData.sqlinvoicefor.OriginalAmountThisPeriod.Data - FECData.sqlinvoicefor.DeductionsThisPeriod.Data;

      decBeginningPeriodBalance = FECData.sqlinvoicefor.BalanceAtPeriodStart.Data;

      decPaymentsThisPeriod = FECData.sqlinvoicefor.NonMemoExpendituresThisPeriod.Data - FECData.sqlinvoicefor.ExpenditureRefundsThisPeriod.Data;

      decOutstandingCloseofPeriod = FECData.sqlinvoicefor.BalanceAtPeriodEnd.Data;
    }

    public void Get_Invoices()
    {
      if (FECData.sqlinvoicefor.dtable.Rows.Count > 0)
      {

        formDisclosure.SetProgress_Current("Invoice Totals", FECData.sqlinvoicefor.dtable.Rows.Count);
        for (int intLooper = 0; intLooper < FECData.sqlinvoicefor.dtable.Rows.Count; intLooper++)
        {
          ResetVariables();
          formDisclosure.GetProgress_Current();
          decBeginningPeriodBalance = 0.0M;
          decIncurredThisPeriod = 0.0M;
          decPaymentsThisPeriod = 0.0M;
          decOutstandingCloseofPeriod = 0.0M;

          FECData.sqlinvoicefor.GetData(intLooper);
          if (FECData.sqlinvoicefor.InvoiceDate.Data > FECData.dtEndingPeriod  )
          {
            //don't use for this REPORT
          } //end if date >
          else
          {
            if ((FECData.sqlinvoicefor.OriginalAmount.Data == 0 && FECData.sqlinvoicefor.Paid.Data) || FECData.sqlinvoicefor.ReturnedCheck.Data)
            {
              //transaction is zeroed out - do nothing with it.
            }
            else
            {
              if (FECData.sqlinvoicefor.sqlpayee.City.Text.Trim() == "")
                strCity = FECData.sqlinvoicefor.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.City.Text;
              else
                strCity = FECData.sqlinvoicefor.sqlpayee.City.Text;

              if (FECData.sqlinvoicefor.sqlpayee.State.Text.Trim() == "")
                strState = FECData.sqlinvoicefor.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.State.Text;
              else
                strState = FECData.sqlinvoicefor.sqlpayee.State.Text;

              strName = BuildName();


              FigureInvoiceNumbers(FECData.sqlinvoicefor.InvoiceId.Data);


              strTranID = "SD10-INV" + FECData.sqlinvoicefor.InvoiceId.Data.ToString();
              formType = "SD10";

              if ((decPaymentsThisPeriod < 0) || (decBeginningPeriodBalance < 0) || (decOutstandingCloseofPeriod < 0))
              {
                formType = "SD9";
                strTranID = "SD9-INV" + FECData.sqlinvoicefor.InvoiceId.Data.ToString();
              }

              if (FECData.sqlinvoicefor.sqlpayee.EntityTypeCode.Text == "")
              {
                switch (FECData.sqlinvoicefor.sqlpayee.CreditorTypeCode.Text)
                {
                  case "CAN" :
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
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor Type Code not set" + "\n" + "Please verify Payee id. " + FECData.sqlinvoicefor.sqlpayee.PayeeId.Data.ToString());
                    break;
                }
              }
              else
                strEntityType = FECData.sqlinvoicefor.sqlpayee.EntityTypeCode.Text;


              if (decOutstandingCloseofPeriod != 0)
              {
                if (FECData.sqlinvoicefor.CandidateXId.Data > 0)
                {
                  strFecCandidateID = FECData.sqlcandidate.FindFECbyID(FECData.sqlinvoicefor.CandidateXId.Data);
                  switch (FECData.sqlcandidate.CandidateOfficeTypeCode.Text)
                  {
                    case "H":
                    case "S":
                    case "P":
                      strFecCandidateOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                      strFecCandidateName = FECData.sqlcandidate.LastFirstMiddleName.Text;
                      strFecCandidateState = FECData.sqlcandidate.CandidateOfficeState.Text;
                      strFecCandidateDistrict = FECData.sqlcandidate.CandidateOfficeDistrict.Text;
                      strFecCommitteeID = FECData.sqlinvoicefor.sqlpayee.PayeeFilerId.Text;
                      break;
                    case "C":
                      strFecCandidateName = "";
                      strFecCommitteeID = FECData.sqlcandidate.CandidateFilerId.Text;
                      strFecCandidateID = "";
                      break;
                    case "O":
                      strFecCandidateID = "";
                      break;
                  }
                }
                ActionNew();
              }
              else if (decBeginningPeriodBalance != 0)
              {
                if (FECData.sqlinvoicefor.CandidateXId.Data > 0)
                {
                  strFecCandidateID = FECData.sqlcandidate.FindFECbyID(FECData.sqlinvoicefor.CandidateXId.Data);
                  switch (FECData.sqlcandidate.CandidateOfficeTypeCode.Text)
                  {
                    case "H":
                    case "S":
                    case "P":
                      strFecCandidateOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                      strFecCandidateName = FECData.sqlcandidate.LastFirstMiddleName.Text;
                      strFecCandidateState = FECData.sqlcandidate.CandidateOfficeState.Text;
                      strFecCandidateDistrict = FECData.sqlcandidate.CandidateOfficeDistrict.Text;
                      strFecCommitteeID = FECData.sqlinvoicefor.sqlpayee.PayeeFilerId.Text;
                      break;
                    case "C":
                      strFecCandidateName = "";
                      strFecCommitteeID = FECData.sqlcandidate.CandidateFilerId.Text;
                      strFecCandidateID = "";
                      break;
                    case "O":
                      strFecCandidateID = "";
                      break;
                  }
                }
                ActionNew();
              }
              else
              {
              }
            }
          }

        }
      }
    } //end function

    public override void PrepareGrid()
    {
      PrepareGrid_Schedule_D(sqlschd);
    }

    public override void PreparePanel()
    {
      layout = Layout_Ext_GridPanel;
      TrlDesk_Panel_Fec_FormText_New text_new= new TrlDesk_Panel_Fec_FormText_New(context,formDisclosure,sqlschd.FormType,sqlschd.TransactionId);
      layout.CtrlsCurrent.Add(text_new);

      SetPanelWidth(250);
    }

    public override void PrepareTable()
    {
      sqlschd = (TrlCore_SqlTable_FEC_ScheduleD)sqltable;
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

    public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
    {
      sqldisclosurereport = sqlfecdisclosurereport;
    }

    #endregion
  }//end of class  
}//end of namespace
