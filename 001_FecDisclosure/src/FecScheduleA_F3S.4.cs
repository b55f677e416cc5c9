/*
 * Fills the shared SqlScheduleA record from one source transaction: GenerateOffsets_E uses the
 * payee on SqlExpenditure's invoice, GenerateOffsets_R uses the payee on SqlExpenditureRefund's
 * invoice, and GenerateOther uses SqlReceipt's payer. None of the methods saves or returns the
 * record; each only assigns its fields. The caller must set the inputs first: EntityType, strcity,
 * strstate, AggregateAmount and TranID, plus OffsetDate, OffsetAmount and OffsetMemo for the
 * offset methods. It then reads SqlScheduleA afterwards. All three methods also write the zipcode
 * field, and the offset methods write formType and FecCandidateOffice. Any record field a method
 * does not assign keeps the value SqlScheduleA already held.
 */
using System;
using ExtCore;

namespace FecDisclosure
{
  public partial class FecScheduleA_F3S : FecScheduleA_Base
  {
    /// <summary>
    /// Builds an SA14 line from the expenditure's payee. Amount, date and memo come from the offset
    /// fields rather than the expenditure itself, and a creditor type the method does not recognise
    /// produces a warning instead of a name.
    /// </summary>
    public void GenerateOffsets_E()
    {
      string ElectionCode = null;
      // formType is kept in the field as well as the record because the warning in the default
      // branch at the end reports it.
      formType = "SA14";
      SqlScheduleA.FormType.Text = formType;
      SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
      SqlScheduleA.EntityType.Text = EntityType;
      SqlScheduleA.Street.Text = SqlExpenditure.sqlinvoice.sqlpayee.Street.Text;
      SqlScheduleA.Street2.Text = SqlExpenditure.sqlinvoice.sqlpayee.Street2.Text;
      SqlScheduleA.City.Assign_Truncate(strcity);
      SqlScheduleA.State.Text = strstate;
      // Only the first five characters of a longer ZIP code are kept, so "123456789" and
      // "12345-6789" both become "12345". Shorter values, including an empty one, pass through
      // unchanged.
      if(SqlExpenditure.sqlinvoice.sqlpayee.ZipCode.Text.Length> 5)
      {
        zipcode = SqlExpenditure.sqlinvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
      }
      else
      {
        zipcode = SqlExpenditure.sqlinvoice.sqlpayee.ZipCode.Text;
      }
      SqlScheduleA.ZipCode.Text = zipcode;
      // The election code written here comes from the committee's election, but the name below is
      // looked up from the invoice's election, so the two can describe different elections.
      SqlScheduleA.ElectionCode.Text = SqlElection_Load.GetElectionCodePerformanceMode(context.global.sqlcommitteeMaster.ElectionId.Data);
      (string, string) ElectionData = SqlElection_Load.GetElectionCodeAndNamePerformanceMode(SqlExpenditure.sqlinvoice.ElectionId.Data);
      ElectionCode = ElectionData.Item1;
      string ElectionName = ElectionData.Item2;

      // Only the first letter of the invoice's election code is tested. Codes starting with G or P
      // get an empty name, and all other codes keep the looked-up name. An empty or null code
      // throws here.
      if (ElectionCode.Substring(0, 1) != "G" && ElectionCode.Substring(0, 1) != "P")
      {
        SqlScheduleA.ElectionName.Assign_Truncate(ElectionName);
      }
      else
      {
        SqlScheduleA.ElectionName.Assign_Truncate("");
      }
      
      // Employer and Occupation are blanked only when AggregateAmount is 200 or more. Below that
      // they keep whatever SqlScheduleA already held.
      if (AggregateAmount >= 200)
      {
        SqlScheduleA.Employer.Text = "";
        SqlScheduleA.Occupation.Text = "";
      }
      SqlScheduleA.AggregateAmount.Data = AggregateAmount;

      // Formatting the date as yyyyMMdd and parsing it gives an eight-digit integer equal to
      // year*10000 + month*100 + day.
      SqlScheduleA.ContributionDate.Data = int.Parse(OffsetDate.ToString("yyyyMMdd"));
      SqlScheduleA.Amount.Data = OffsetAmount;

      SqlScheduleA.TransactionDescription.Text = OffsetMemo.Trim();

      // CCM, PAC and PTY entities take the payee's filer id and company name. The candidate fields
      // are filled from SqlCandidate only for PTY, and only when the payee filer id is non-empty.
      if ((EntityType == "CCM") || (EntityType == "PAC") || (EntityType == "PTY"))
      {
        SqlScheduleA.CandidateCommitteeFilerId.Text = SqlExpenditure.sqlinvoice.sqlpayee.PayeeFilerId.Text;
        SqlScheduleA.CandidateCommitteeName.Text = BuildExpenditureName
                (90, SqlExpenditure.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");
        if (SqlExpenditure.sqlinvoice.sqlpayee.PayeeFilerId.Text != "" && (EntityType == "PTY"))
        {
          SqlScheduleA.CandidateFilerId.Text = SqlCandidate.CandidateFilerId.Text;
          SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
          SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
          if (SqlCandidate.CandidateOfficeDistrict.Text.Length > 0)
          {
            // int.Parse throws on a district that is not a plain integer. An empty district leaves
            // CandidateOfficeDistrict at its previous value.
            SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlCandidate.CandidateOfficeDistrict.Text);
          }
        }
      }
      else if(EntityType == "CAN")
      {
        SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
        // Three OfficeSought values map to H, S or P. Any other value leaves FecCandidateOffice as
        // it was before the call, and that value is still written to the record.
        switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
        {
          case 10519:
            FecCandidateOffice = "H";
            break;

          case 10518:
            FecCandidateOffice = "S";
            break;

          case 10526:
            FecCandidateOffice = "P";
            break;
        }
        SqlScheduleA.CandidateOffice.Text = FecCandidateOffice;
        SqlScheduleA.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
        if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
        {
          SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
        }
      }
 
 
      // The conduit, memo and back-reference fields are cleared on every call.
      SqlScheduleA.ConduitName.Text = "";
      SqlScheduleA.ConduitStreet.Text = "";
      SqlScheduleA.ConduitStreet2.Text = "";
      SqlScheduleA.ConduitCity.Text = "";
      SqlScheduleA.ConduitState.Text = "";
      SqlScheduleA.ConduitZipCode.Text = "";

      SqlScheduleA.MemoCode.Text = "";
      SqlScheduleA.MemoText.Text = "";

      SqlScheduleA.TransactionId.Text = TranID;

      SqlScheduleA.BackReferenceTransactionId.Text = "";
      SqlScheduleA.BackReferenceScheduleName.Text = "";
      SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

      // The name layout follows the payee's creditor type, not EntityType. EMP, OTH and CAN
      // produce a person name with middle name, title and suffix cleared, while ICV and UCV
      // produce an organization name. Neither branch clears the other branch's fields.
      switch (SqlExpenditure.sqlinvoice.sqlpayee.CreditorTypeCode.Text)
      {
        case "EMP":
        case "OTH":
        case "CAN":
          SqlScheduleA.LastName.Text = BuildExpenditureName
              (30, SqlExpenditure.sqlinvoice.sqlpayee.LastName.Text, "Last Name");
          SqlScheduleA.FirstName.Text = BuildExpenditureName
              (20, SqlExpenditure.sqlinvoice.sqlpayee.FirstName.Text, "First Name");
          SqlScheduleA.MiddleName.Text = "";
          SqlScheduleA.Title.Text = "";
          SqlScheduleA.Suffix.Text = "";
          break;

        case "ICV":
        case "UCV":
          SqlScheduleA.OrganizationName.Text = BuildExpenditureName
              (200, SqlExpenditure.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");
          break;

        // An unknown or empty creditor type writes no name at all. It only records a warning
        // naming the payee id and name, and the method then returns normally.
        default:
          string warnStr = "Error: Creditor type ID not set. Please verify Payee creditor id. "
              + SqlExpenditure.sqlinvoice.sqlpayee.PayeeId.Data.ToString()
              + " " + SqlExpenditure.sqlinvoice.sqlpayee.FirstName.Text + " "
              + SqlExpenditure.sqlinvoice.sqlpayee.LastName.Text;
          FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType
              , warnStr, SqlExpenditure.sqlinvoice.sqlpayee);
          break;
      }
    }

    /// <summary>
    /// Same steps as GenerateOffsets_E, but the payee comes from SqlExpenditureRefund and names are
    /// built with BuildRefundName. The election name is still looked up from SqlExpenditure's
    /// invoice. The candidate handling differs as noted below.
    /// </summary>
    public void GenerateOffsets_R()
    {
      string ElectionCode = null;
      formType = "SA14";
      SqlScheduleA.FormType.Text = formType;
      SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
      SqlScheduleA.EntityType.Text = EntityType;
      SqlScheduleA.Street.Text = SqlExpenditureRefund.sqlinvoice.sqlpayee.Street.Text;
      SqlScheduleA.Street2.Text = SqlExpenditureRefund.sqlinvoice.sqlpayee.Street2.Text;
      SqlScheduleA.City.Assign_Truncate(strcity);
      SqlScheduleA.State.Text = strstate;
      if (SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode.Text.Length > 5)
      {
        zipcode = SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
      }
      else
      {
        zipcode = SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode.Text;
      }
      SqlScheduleA.ZipCode.Text = zipcode;

      SqlScheduleA.ElectionCode.Text = SqlElection_Load.GetElectionCodePerformanceMode(context.global.sqlcommitteeMaster.ElectionId.Data);

      (string, string) ElectionData = SqlElection_Load.GetElectionCodeAndNamePerformanceMode(SqlExpenditure.sqlinvoice.ElectionId.Data);
      ElectionCode = ElectionData.Item1;
      string ElectionName = ElectionData.Item2;

      if (ElectionCode.Substring(0, 1) != "G" && ElectionCode.Substring(0, 1) != "P")
      {
        SqlScheduleA.ElectionName.Assign_Truncate(ElectionName);
      }
      else
      {
        SqlScheduleA.ElectionName.Assign_Truncate("");
      }
      if (AggregateAmount >= 200)
      {
        SqlScheduleA.Employer.Text = "";
        SqlScheduleA.Occupation.Text = "";
      }
      SqlScheduleA.AggregateAmount.Data = AggregateAmount;

      SqlScheduleA.ContributionDate.Data = int.Parse(OffsetDate.ToString("yyyyMMdd"));
      SqlScheduleA.Amount.Data = OffsetAmount;

      SqlScheduleA.TransactionDescription.Text = OffsetMemo.Trim();

      if ((EntityType == "CCM") || (EntityType == "PAC") || (EntityType == "PTY"))
      {
        SqlScheduleA.CandidateCommitteeFilerId.Text = SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeFilerId.Text;
        SqlScheduleA.CandidateCommitteeName.Text = BuildRefundName
                (90, SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");
        // Unlike GenerateOffsets_E, this branch runs for CCM and PAC rather than PTY, still
        // requires a non-empty payee filer id, and also copies the candidate's name parts.
        if (SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeFilerId.Text != "" && (EntityType != "PTY"))
        {
          SqlScheduleA.CandidateFilerId.Text = SqlCandidate.CandidateFilerId.Text;
          SqlScheduleA.CandidateLastName.Assign_Truncate(SqlCandidate.LastName.Text);
          SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlCandidate.FirstName.Text);
          SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlCandidate.MiddleName.Text);
          SqlScheduleA.CandidateTitle.Assign_Truncate(SqlCandidate.Title.Text);
          SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlCandidate.Suffix.Text);
          SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
          SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
          if (SqlCandidate.CandidateOfficeDistrict.Text.Length > 0)
          {
            SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlCandidate.CandidateOfficeDistrict.Text);
          }
        }
      }
      else if (EntityType == "CAN")
      {
        // CAN entities here also get the candidate name parts from SqlCandidate. Filer id, office,
        // state and district still come from the committee master.
        SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
        SqlScheduleA.CandidateLastName.Assign_Truncate(SqlCandidate.LastName.Text);
        SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlCandidate.FirstName.Text);
        SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlCandidate.MiddleName.Text);
        SqlScheduleA.CandidateTitle.Assign_Truncate(SqlCandidate.Title.Text);
        SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlCandidate.Suffix.Text);
        switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
        {
          case 10519:
            FecCandidateOffice = "H";
            break;

          case 10518:
            FecCandidateOffice = "S";
            break;

          case 10526:
            FecCandidateOffice = "P";
            break;
        }
        SqlScheduleA.CandidateOffice.Text = FecCandidateOffice;
        SqlScheduleA.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
        if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
        {
          SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
        }
      }


      SqlScheduleA.ConduitName.Text = "";
      SqlScheduleA.ConduitStreet.Text = "";
      SqlScheduleA.ConduitStreet2.Text = "";
      SqlScheduleA.ConduitCity.Text = "";
      SqlScheduleA.ConduitState.Text = "";
      SqlScheduleA.ConduitZipCode.Text = "";

      SqlScheduleA.MemoCode.Text = "";
      SqlScheduleA.MemoText.Text = "";

      SqlScheduleA.TransactionId.Text = TranID;

      SqlScheduleA.BackReferenceTransactionId.Text = "";
      SqlScheduleA.BackReferenceScheduleName.Text = "";
      SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

      switch (SqlExpenditureRefund.sqlinvoice.sqlpayee.CreditorTypeCode.Text)
      {
        case "EMP":
        case "OTH":
        case "CAN":
          SqlScheduleA.LastName.Text = BuildRefundName
              (30, SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text, "Last Name");
          SqlScheduleA.FirstName.Text = BuildRefundName
              (20, SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text, "First Name");
          SqlScheduleA.MiddleName.Text = "";
          SqlScheduleA.Title.Text = "";
          SqlScheduleA.Suffix.Text = "";
          break;

        case "ICV":
        case "UCV":
          SqlScheduleA.OrganizationName.Text = BuildRefundName
              (200, SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");
          break;

        default:
          // This message differs from the expenditure version only in its wording, which includes
          // an embedded newline.
          string warnStr = "Error: Creditor type ID not set\nPlease verify creditor id. "
              + SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeId.Data.ToString()
              + " " + SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text + " "
              + SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text;
          FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType
              , warnStr, SqlExpenditureRefund.sqlinvoice.sqlpayee);
          break;
      }
    }

    /// <summary>
    /// Builds the line from a receipt's payer rather than from an offset. It keeps formType as the
    /// caller set it, uses the receipt's own election, date, amount and description, and clears the
    /// candidate and committee fields.
    /// </summary>
    public void GenerateOther()
    {
      string ElectionCode = null;
      SqlScheduleA.FormType.Text = formType;
      SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
      SqlScheduleA.EntityType.Text = EntityType;
      SqlScheduleA.Street.Text = SqlReceipt.sqlpayer.Street.Text;
      SqlScheduleA.Street2.Text = SqlReceipt.sqlpayer.Street2.Text;
      SqlScheduleA.City.Assign_Truncate(strcity);
      SqlScheduleA.State.Text = strstate;
      if (SqlReceipt.sqlpayer.ZipCode.Text.Length > 5)
      {
        zipcode = SqlReceipt.sqlpayer.ZipCode.Text.Substring(0, 5);
      }
      else
      {
        zipcode = SqlReceipt.sqlpayer.ZipCode.Text;
      }
      SqlScheduleA.ZipCode.Text = zipcode;

      (string, string) ElectionData = SqlElection_Load.GetElectionCodeAndNamePerformanceMode(SqlReceipt.ElectionId.Data);
      ElectionCode = ElectionData.Item1;
      string ElectionName = ElectionData.Item2;
      
      // Here the election code written to the record is the receipt's own, the same code tested
      // just below.
      SqlScheduleA.ElectionCode.Text = ElectionCode;

      if (ElectionCode.Substring(0, 1) != "G" && ElectionCode.Substring(0, 1) != "P")
      {
        SqlScheduleA.ElectionName.Assign_Truncate(ElectionName);
      }
      else
      {
        SqlScheduleA.ElectionName.Assign_Truncate("");
      }
      // Unlike the offset methods, Employer and Occupation are cleared whatever the aggregate
      // amount.
      SqlScheduleA.Employer.Text = "";
      SqlScheduleA.Occupation.Text = "";
      SqlScheduleA.AggregateAmount.Data = AggregateAmount;

      SqlScheduleA.ContributionDate.Data = int.Parse(SqlReceipt.Date.Data.ToString("yyyyMMdd"));
      SqlScheduleA.Amount.Data = SqlReceipt.Amount.Data;

      // When the description is blank or only whitespace, the receipt type's text is used instead.
      // The result is trimmed in both cases.
      if (SqlReceipt.Description.Text.Trim() != "")
      {
        SqlScheduleA.TransactionDescription.Text = SqlReceipt.Description.Text;
      }
      else
      {
        SqlScheduleA.TransactionDescription.Text = SqlReceipt.sqlreceipttype.ReceiptType.Text;
      }
      SqlScheduleA.TransactionDescription.Text = SqlScheduleA.TransactionDescription.Text.Trim();

      // CandidateOfficeDistrict and the candidate name parts are not in this list, so they keep
      // any value already in SqlScheduleA.
      SqlScheduleA.CandidateCommitteeFilerId.Text = "";
      SqlScheduleA.CandidateCommitteeName.Text = "";
      SqlScheduleA.CandidateFilerId.Text = "";
      SqlScheduleA.CandidateOffice.Text = "";
      SqlScheduleA.CandidateOfficeState.Text = "";
      SqlScheduleA.ConduitName.Text = "";
      SqlScheduleA.ConduitStreet.Text = "";
      SqlScheduleA.ConduitStreet2.Text = "";
      SqlScheduleA.ConduitCity.Text = "";
      SqlScheduleA.ConduitState.Text = "";
      SqlScheduleA.ConduitZipCode.Text = "";
      SqlScheduleA.MemoCode.Text = "";
      SqlScheduleA.MemoText.Text = "";
      SqlScheduleA.TransactionId.Text = TranID;
      SqlScheduleA.BackReferenceTransactionId.Text = "";
      SqlScheduleA.BackReferenceScheduleName.Text = "";
      SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

      // A non-empty company name makes the payer an organization; otherwise a person name is
      // built. Only one of the two name groups is written, and the other keeps its previous
      // contents.
      if (SqlReceipt.sqlpayer.CompanyName.Text != "")
      {
        SqlScheduleA.OrganizationName.Text = BuildReceiptsName
               (200, SqlReceipt.sqlpayer.CompanyName.Text, "Company Name");
      }
      else
      {
        SqlScheduleA.LastName.Text = BuildReceiptsName
               (30, SqlReceipt.sqlpayer.LastName.Text, "Last Name");

        SqlScheduleA.FirstName.Text = BuildReceiptsName
               (20, SqlReceipt.sqlpayer.FirstName.Text, "First Name");
        SqlScheduleA.MiddleName.Text = "";
        SqlScheduleA.Title.Text = "";
        SqlScheduleA.Suffix.Text = "";
      }
    }
  }
}
