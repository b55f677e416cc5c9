/*
 * Builds the loan schedule rows for the 3X report. Generate runs Get_Loans, which walks every
 * loaded loan row and drops three kinds of loan: those paid off before the period, those that are
 * all zero, and those dated after the period end. For each loan it keeps, it sets the lender and
 * form-type fields and calls GenerateDetail to fill SqlScheduleC and add a data row. The private
 * fields are state shared between these steps, so GenerateDetail must run only after Get_Loans has
 * set them for the current loan.
 */
using System;
using System.Data;
using TrlCore;
using ExtCore;


// **************************************************************
// ** Report Generation
// **************************************************************
namespace FecDisclosure
{
    public class FecScheduleC_F3X : FecScheduleC_Base 
{
  /// <summary>
  /// Set by Get_LoanBalance; it is true when the loan is dated before the period start and had a
  /// zero balance at that start, which makes Get_Loans skip the loan.
  /// </summary>
  bool flgPaidBeforePeriod;
  /// <summary>
  /// Period-end balance and principal paid through period end, both from Get_LoanBalance; they are
  /// used only for the skip test and to choose SC/9 or SC/10, while GenerateDetail reports the
  /// loan's own Balance.
  /// </summary>
  decimal decLoanBalance;
  decimal decLoanPayments;

  /// <summary>
  /// Filled for each loan by Get_Loans and read by GenerateDetail; FECEntityType becomes CAN, ORG
  /// or IND depending on the lender's creditor type code.
  /// </summary>
  string formType;
  string strCity;
  string strLenderFirstName;
  string strLenderLastName;
  string strLenderOrgName;
  string strState;
  string FECEntityType;

public FecScheduleC_F3X(TrlCore_Context context,FecForm3X fecform3x): base(context,fecform3x)
{
  // GenerateDetail later reads the committee number and the candidate and jurisdiction fields from
  // context.global.sqlcommitteeMaster.
  context.global.GetLogonCommittee();
}

  public override void Generate()
  {
    Get_Loans();
  }

public void GenerateDetail()
{
  // Starts a new output record for the current SqlLoan row; the name, city, state and entity
  // fields come from values Get_Loans computed, while street and zip are read straight from the
  // lender.
  SqlScheduleC.SqlInitialize();
  SqlScheduleC.Include.Data = true;
  SqlScheduleC.FormType.Text = formType;
  SqlScheduleC.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
  SqlScheduleC.EntityType.Text = FECEntityType;
  SqlScheduleC.LenderOrganizationName.Assign_Truncate(strLenderOrgName);
  SqlScheduleC.LenderFirstName.Assign_Truncate(strLenderFirstName);
  SqlScheduleC.LenderLastName.Assign_Truncate(strLenderLastName);
  SqlScheduleC.LenderStreet.Text = SqlLoan.sqllender.Street.Text;
  SqlScheduleC.LenderStreet2.Text = SqlLoan.sqllender.Street2.Text;
  SqlScheduleC.LenderCity.Assign_Truncate(strCity);
  SqlScheduleC.LenderState.Assign_Truncate(strState);

  string strzip;
  // Keeps only the first five characters, so 123456789 becomes 12345; codes of five characters or
  // fewer pass through unchanged.
  if (SqlLoan.sqllender.ZipCode.Text.Length > 5)
  	{ strzip = SqlLoan.sqllender.ZipCode.Text.Substring(0,5); }
  else
    { strzip = SqlLoan.sqllender.ZipCode.Text; }
  SqlScheduleC.LenderZipCode.Text = strzip;

  string strElectionCode;
  strElectionCode = SqlElection.GetElectionCode(SqlLoan.ElectionId.Data);
  SqlScheduleC.ElectionCode.Text = strElectionCode;
  SqlScheduleC.ElectionDescription.Text = "";
  // The description is cleared first and filled with the election name only when the election code
  // begins with S.
  if (strElectionCode.StartsWith("S"))
    { SqlScheduleC.ElectionDescription.Text = SqlLoan.sqlelection.ElectionName.Text; }
  // SqlScheduleC.ElectionDate is not used.

  SqlScheduleC.LoanAmount.Data = SqlLoan.Amount.Data;
  // Memo loans report zero payments and zero balance; otherwise payments are amount minus balance,
  // so an amount of 1000 with a balance of 400 gives payments of 600.
  if (SqlLoan.FECMemoFlag.Data)
  	{ SqlScheduleC.LoanPayments.Data = 0;
  	  SqlScheduleC.LoanBalance.Data = 0;
  	}
  else
  	{ SqlScheduleC.LoanPayments.Data = SqlLoan.Amount.Data - SqlLoan.Balance.Data;
  	  SqlScheduleC.LoanBalance.Data = SqlLoan.Balance.Data;
  	}
  // LoanDate is stored as the yyyyMMdd text parsed to an integer, while the due date stays as
  // text.
  if (SqlLoan.Date.Data.ToString("yyyyMMdd") != "")
  	{SqlScheduleC.LoanDate.Data = Int32.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));}
  SqlScheduleC.LoanDueDate.Text = SqlLoan.DateDue.Data.ToString("yyyyMMdd");
  SqlScheduleC.LoanInterestRate.Text = SqlLoan.InterestRate.Data.ToString();

  // Secured is Y when any of the three collateral flags is set and N only when none of them is.
  if (SqlLoan.LoanCollateralTraditional.Data)
    { SqlScheduleC.Secured.Text = "Y"; }
  else if (SqlLoan.LoanCollateralFutureReceipts.Data)
    { SqlScheduleC.Secured.Text = "Y"; }
  else if (SqlLoan.LoanCollateralOther.Data)
    { SqlScheduleC.Secured.Text = "Y"; }
  else
    { SqlScheduleC.Secured.Text = "N"; }

  // Looks up the lender's creditor type code again by LenderId; CAN, EMP and OTH mark the loan as
  // personal funds.
  string personaltype = new TrlCore_SqlTable_Lender(context, true).GetCreditorTypeCode(SqlLoan.LenderId.Data);
  if (personaltype == "CAN" || personaltype=="EMP" || personaltype=="OTH")
    { SqlScheduleC.PersonalFunds.Text = "Y"; }
  else
    { SqlScheduleC.PersonalFunds.Text = "N"; }

  // A lender that is not a candidate gets its filer id; a candidate lender instead gets the
  // committee's candidate FEC number, name, office, state and district.
  if (FECEntityType != "CAN")
  	{ SqlScheduleC.LenderFecCommitteeId.Text = SqlLoan.sqllender.EntityFilerId.Text; }
  else
  	{
    SqlScheduleC.LenderCandidateFecId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

    TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
    sqlvoter.SelectColumn(sqlvoter.FirstName);
    sqlvoter.SelectColumn(sqlvoter.LastName);
    sqlvoter.SelectColumn(sqlvoter.MiddleName);
    sqlvoter.SelectColumn(sqlvoter.Title);
    sqlvoter.SelectColumn(sqlvoter.Suffix);
    sqlvoter.strWhere = sqlvoter.ContactId.SqlColName +
                               "=" +
                               context.global.sqlcommitteeMaster.CandidateContactId.Data;
    sqlvoter.Conditional = true;
    // A result of zero is taken to mean a voter record was found for the candidate contact;
    // otherwise the name parts are split out of the committee's CandidateName text.
    if (sqlvoter.SqlRead() == 0)
      { SqlScheduleC.LenderCandidateLastName.Text = sqlvoter.LastName.Text;
        SqlScheduleC.LenderCandidateFirstName.Text = sqlvoter.FirstName.Text;
        SqlScheduleC.LenderCandidateMiddleName.Text = sqlvoter.MiddleName.Text;
        SqlScheduleC.LenderCandidatePrefix.Text = sqlvoter.Title.Text;
        SqlScheduleC.LenderCandidateSuffix.Text = sqlvoter.Suffix.Text; }
    else
      { string strprefix = "";
        string strfirst = "";
        string strmiddle = "";
        string strlast = "";
        string strsuffix = "";

        ExtCore_Util.ExtractNameParts(context,
                              context.global.sqlcommitteeMaster.CandidateName.Text,
                              ref strprefix,
                              ref strfirst,
                              ref strmiddle,
                              ref strlast,
                              ref strsuffix);
        SqlScheduleC.LenderCandidateLastName.Assign_Truncate(strlast);
        SqlScheduleC.LenderCandidateFirstName.Assign_Truncate(strfirst);
        SqlScheduleC.LenderCandidateMiddleName.Assign_Truncate(strmiddle);
        SqlScheduleC.LenderCandidatePrefix.Assign_Truncate(strprefix);
        SqlScheduleC.LenderCandidateSuffix.Assign_Truncate(strsuffix);
      }
    // Three office codes map to H, S and P; any other value leaves the office blank.
    switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
      { 
        case 10519:
          SqlScheduleC.LenderCandidateOffice.Text = "H";
          break;
        case 10518:
          SqlScheduleC.LenderCandidateOffice.Text = "S";
          break;
        case 10526:
          SqlScheduleC.LenderCandidateOffice.Text = "P";
          break;
        default:
          SqlScheduleC.LenderCandidateOffice.Text = "";
          break;
      }
    SqlScheduleC.LenderCandidateState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
    // The district is parsed only when the jurisdiction text is non-empty, so a blank district
    // leaves the field unset.
    if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
      {SqlScheduleC.LenderCandidateDistrict.Data = Int32.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);}
    }

  // For example, LoanId 42 gives the transaction id SC10-LN42.
  SqlScheduleC.TransactionId.Text = "SC10-LN" + SqlLoan.LoanId.Data.ToString();

  if (SqlLoan.FECMemoFlag.Data)
    { SqlScheduleC.MemoCode.Text = "X"; }
  SqlScheduleC.MemoText.Assign_Truncate(SqlLoan.MemoText.Text);

  SqlScheduleC.CreateDataRow();
}

/// <summary>
/// Computes the period figures for the current SqlLoan row into the shared fields, so it must
/// follow SqlLoan.GetData to read the right row.
/// </summary>
public void Get_LoanBalance()
  {
    flgPaidBeforePeriod = false;
    if (SqlLoan.Date.Data < SqlDisc.PeriodStartDate.Data &&
        SqlLoan.BalanceAtPeriodStart.Data == 0 )
      { flgPaidBeforePeriod = true; }
    decLoanPayments = SqlLoan.PrincipalPaidThruPeriodEnd.Data;
    decLoanBalance = SqlLoan.BalanceAtPeriodEnd.Data;
  }


  public void Get_Loans()
  {
    if (SqlLoan.dtable.Rows.Count<1)
      { return; }   // there are no Loans

    FecReport.SetProgress_Current("New Loans", SqlLoan.dtable.Rows.Count);
    for (int i = 0; i < SqlLoan.dtable.Rows.Count; i++)
      {
        FecReport.GetProgress_Current();
        // Loads row i into SqlLoan's fields, which Get_LoanBalance and GenerateDetail both read.
        SqlLoan.GetData(i);

        Get_LoanBalance();
        // Skips loans settled before the period, loans whose amount, balance and payments are all
        // zero, and loans dated after the period end.
        if (flgPaidBeforePeriod)
          { continue; }
        if (SqlLoan.Amount.Data==0 &&
            decLoanBalance==0 &&
              decLoanPayments ==0)
          { continue; }
        if (SqlLoan.Date.Data > SqlDisc.PeriodEndDate.Data)
          {continue;}

        formType = "SC/10";
        strCity = SqlLoan.sqllender.City.Text;
        strState = SqlLoan.sqllender.State.Text;
        // Chooses the entity type and lender name from the creditor type: CAN, OTH and EMP use
        // first and last name, while ICV and UCV use the company name, or first and last name
        // joined by a space when it is empty.
        switch (SqlLoan.sqllender.CreditorTypeCode.Text)
          {
            case "CAN":
              FECEntityType = "CAN";
              strLenderOrgName = "";
              strLenderFirstName = SqlLoan.sqllender.FirstName.Text;
              strLenderLastName = SqlLoan.sqllender.LastName.Text;
              break;
            case "ICV":
            case "UCV":
              FECEntityType = "ORG";
              strLenderOrgName = SqlLoan.sqllender.CompanyName.Text;
              if (strLenderOrgName.Length < 1)
                {strLenderOrgName = SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text;}
              strLenderFirstName = "";
              strLenderLastName = "";
              break;
            case "OTH":
            case "EMP":
              FECEntityType = "IND";
              strLenderOrgName = "";
              strLenderFirstName = SqlLoan.sqllender.FirstName.Text;
              strLenderLastName = SqlLoan.sqllender.LastName.Text;
              if (strLenderOrgName.Length > 1)
                { strLenderOrgName = SqlLoan.sqllender.CompanyName.Text;
                  strLenderFirstName = "";
                  strLenderLastName = ""; }
              break;
            // An unknown code adds a warning, but the loan still goes on to GenerateDetail.
            default:
              FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),
                                      formType,
                                      "Error: Creditor Type Code not set. Please verify lender",
                                      SqlLoan.sqllender);
              break;
          }  // end switch

        // A negative period-end balance switches the form type to SC/9; otherwise the form type is
        // SC/10.
        if (decLoanBalance < 0) //  That is this is a refund of a loan
          { formType = "SC/9"; }  //do not report it as a new SC/10
        else
          { formType = "SC/10"; }

        GenerateDetail();
      }  //   end of lender loop
  }
}
}
