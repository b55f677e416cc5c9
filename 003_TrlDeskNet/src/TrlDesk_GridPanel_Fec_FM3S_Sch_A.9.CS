namespace TrlDeskNet
{
  using System.Data;

  using ExtCore;
  using TrlCore;

  public partial class TrlDesk_GridPanel_Fec_FM3S_Sch_A : TrlDesk_GridPanel_Fec
  {
    public void Get_Contributions_Partnership(int intId, bool flg)
    {

      //creates new sql table for contributions
      sqlcontribution_Partnership = new TrlCore_SqlTable_Contribution(context);

      sqlcontribution_Partnership.Join_Voter();
      sqlcontribution_Partnership.JoinOuter_Election();
      //Adds a voter address table to the search as an optional join
      sqlcontribution_Partnership.sqlvoter.JoinOuter_HomeAddress();

      //Ok this is very important what is does is build a out query that looks sorta like a sequal query 
      // We say select voter.ContactID,  voter.EntityFilerID, Voter.CandidateXID, etc. From contributions join Voter join election where FilterCandidateXID. 
      // In addition it can all do the join for you so that if you access a join it actualy exists.  its a big dynamic query. 

      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.ContactId);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.EntityFilerId);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.CandidateXid);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.ConduitFlag);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.ContributorTypeId);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Employer);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Occupation);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.FirstName);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.LastName);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Suffix);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Title);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.MiddleName);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street3);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.City);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.State);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Amount);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.AmountAfterRefunds);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.CandidateXId);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.CheckNumber);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.CommitteeId);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ContributionDate);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ContributionId);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ElectionId);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ForceItemization);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.MemoText);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.NonMonetaryDescription);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PartnerCtrId);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PartnerCtrPercentage);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PaymentMethodId);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ContactId);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Reattributed);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Redesignated);
      if (FECData.PerformanceMode)
      {
        sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Disclosure_CycleAggregate);
        sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Disclosure_PostElectionAggregate);
      }
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.ElectionFECCode);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.ElectionName);
      sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.IsRecountCycleFund);
      
      if (FECData.PerformanceMode)
      {
        sqlcontribution_Partnership.CreateDataTable();
        DataRowView[] drvRows = FECData.ContributionsByPartnerCtrId.FindRows(intId);
        for (int i = 0; i < drvRows.Length; ++i)
        {
          DataRowView drv = drvRows[i];
          DataRow drow = drv.Row;
          if (FECData.sqlcontribution.CommitteeId.GetData(drow) > 1)
            continue;
          sqlcontribution_Partnership.sqlvoter.ContactId.CopyData(FECData.sqlcontribution.sqlvoter.ContactId, drow);
          sqlcontribution_Partnership.sqlvoter.ContributorTypeId.CopyData(FECData.sqlcontribution.sqlvoter.ContributorTypeId, drow);
          sqlcontribution_Partnership.sqlvoter.Employer.CopyText(FECData.sqlcontribution.sqlvoter.Employer, drow);
          sqlcontribution_Partnership.sqlvoter.Occupation.CopyText(FECData.sqlcontribution.sqlvoter.Occupation, drow);
          sqlcontribution_Partnership.sqlvoter.FirstName.CopyText(FECData.sqlcontribution.sqlvoter.FirstName, drow);
          sqlcontribution_Partnership.sqlvoter.LastName.CopyText(FECData.sqlcontribution.sqlvoter.LastName, drow);
          sqlcontribution_Partnership.sqlvoter.Suffix.CopyText(FECData.sqlcontribution.sqlvoter.Suffix, drow);
          sqlcontribution_Partnership.sqlvoter.Title.CopyText(FECData.sqlcontribution.sqlvoter.Title, drow);
          sqlcontribution_Partnership.sqlvoter.EntityFilerId.CopyText(FECData.sqlcontribution.sqlvoter.EntityFilerId, drow);
          sqlcontribution_Partnership.sqlvoter.CandidateXid.CopyData(FECData.sqlcontribution.sqlvoter.CandidateXid, drow);
          sqlcontribution_Partnership.sqlvoter.MiddleName.CopyText(FECData.sqlcontribution.sqlvoter.MiddleName, drow);
          sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street, drow);
          sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2, drow);
          sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street3.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street3, drow);
          sqlcontribution_Partnership.sqlvoter.sqladdressHome.City.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.City, drow);
          sqlcontribution_Partnership.sqlvoter.sqladdressHome.State.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.State, drow);
          sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode, drow);
          sqlcontribution_Partnership.Amount.CopyData(FECData.sqlcontribution.Amount, drow);
          sqlcontribution_Partnership.AmountAfterRefunds.CopyData(FECData.sqlcontribution.AmountAfterRefunds, drow);
          sqlcontribution_Partnership.CandidateXId.CopyData(FECData.sqlcontribution.CandidateXId, drow);
          sqlcontribution_Partnership.CheckNumber.CopyText(FECData.sqlcontribution.CheckNumber, drow);
          sqlcontribution_Partnership.CommitteeId.CopyData(FECData.sqlcontribution.CommitteeId, drow);
          sqlcontribution_Partnership.ContributionDate.CopyData(FECData.sqlcontribution.ContributionDate, drow);
          sqlcontribution_Partnership.ContributionId.CopyData(FECData.sqlcontribution.ContributionId, drow);
          sqlcontribution_Partnership.ElectionId.CopyData(FECData.sqlcontribution.ElectionId, drow);
          sqlcontribution_Partnership.ForceItemization.CopyData(FECData.sqlcontribution.ForceItemization, drow);
          sqlcontribution_Partnership.MemoText.CopyText(FECData.sqlcontribution.MemoText, drow);
          sqlcontribution_Partnership.NonMonetaryDescription.CopyText(FECData.sqlcontribution.NonMonetaryDescription, drow);
          sqlcontribution_Partnership.PartnerCtrId.CopyData(FECData.sqlcontribution.PartnerCtrId, drow);
          sqlcontribution_Partnership.PartnerCtrPercentage.CopyData(FECData.sqlcontribution.PartnerCtrPercentage, drow);
          sqlcontribution_Partnership.PaymentMethodId.CopyData(FECData.sqlcontribution.PaymentMethodId, drow);
          sqlcontribution_Partnership.ContactId.CopyData(FECData.sqlcontribution.ContactId, drow);
          sqlcontribution_Partnership.Reattributed.CopyData(FECData.sqlcontribution.Reattributed, drow);
          sqlcontribution_Partnership.Redesignated.CopyData(FECData.sqlcontribution.Redesignated, drow);
          sqlcontribution_Partnership.Disclosure_CycleAggregate.CopyData(FECData.sqlcontribution.Disclosure_CycleAggregate, drow);
          sqlcontribution_Partnership.Disclosure_PostElectionAggregate.CopyData(FECData.sqlcontribution.Disclosure_PostElectionAggregate, drow);
          sqlcontribution_Partnership.sqlelection.ElectionFECCode.CopyText(FECData.sqlcontribution.sqlelection.ElectionFECCode, drow);
          sqlcontribution_Partnership.sqlelection.ElectionName.CopyText(FECData.sqlcontribution.sqlelection.ElectionName, drow);
          sqlcontribution_Partnership.sqlelection.IsRecountCycleFund.CopyData(FECData.sqlcontribution.sqlelection.IsRecountCycleFund, drow);
          sqlcontribution_Partnership.CreateDataRow();
        }
      }
      else
      {
        sqlcontribution_Partnership.strWhere = "CL011198 = " + intId.ToString();
        sqlcontribution_Partnership.strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlcontribution_Partnership.strWhere, sqlcontribution_Partnership.CommitteeId, "<=", 1);
        sqlcontribution_Partnership.SqlLoad(null);
      }

      Partnership_AggregateAmount = 0;
      this.formType = "PARTNERSHIP";

      int i2;


      //determines if there are any contribution records for the grid fill to work
      if (sqlcontribution_Partnership.dtable.Rows.Count > 0)  // Fill only when there are contributions on file.
      {
        for (i2 = 0; i2 < sqlcontribution_Partnership.dtable.Rows.Count; ++i2)
        {
          // flg is now indicative if its a pre or post election grid fill to get individual data
          //fills to variables with sql information
          sqlcontribution_Partnership.GetData(i2);
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("Get_Contributions_Partnership", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS", 3896) + " - contributionid = " + sqlcontribution_Partnership.ContributionId.Data);

          EntityType = "";
          if (FECData.PerformanceMode)
          {
            if (flg)
              Partnership_AggregateAmount = sqlcontribution_Partnership.Disclosure_CycleAggregate.Data;
            else
              Partnership_AggregateAmount = sqlcontribution_Partnership.Disclosure_PostElectionAggregate.Data;
          }
          else
          {
            FindAggregate_Partnership();
            if (flg)
              Partnership_AggregateAmount = Partnership_PreAggregateAmount;
            else
              Partnership_AggregateAmount = Partnership_PostAggregateAmount;
          }

          if (sqlcontribution_Partnership.ContributionDate.Data.Date >= dtBeginning)  // These are the contributions since the last election
          {
            switch (sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data)
            {
              case 1:
              case 5:                    // INDIVIDUAL SA-11A
                this.formType = "PARTNERSHIP";
                EntityType = "IND";
                TranID = "SA11Ai-CN" + sqlcontribution_Partnership.ContributionId.Data;
                if (Partnership_AggregateAmount > this.formCompact.FECContributionItemizedLevel || sqlcontribution_Partnership.ForceItemization.Data)
                {
                  if (FECData.PerformanceMode)
                    Get_Contributions_CreateRecord();
                  else
                    base.ActionNew();

                }
                break;
              case 3:                    // Business / Commercial enterprise SA11A
                this.formType = "PARTNERSHIP";
                EntityType = "ORG";
                TranID = "SA11Ai-CN" + sqlcontribution_Partnership.ContributionId.Data;
                if (FECData.PerformanceMode)
                  Get_Contributions_CreateRecord();
                else
                  base.ActionNew();

                break;
              case 6:                    // CANDIDATE SA-11D
                this.formType = "PARTNERSHIP";
                EntityType = "CAN";
                TranID = "SA11D-CN" + sqlcontribution_Partnership.ContributionId.Data;
                if (FECData.PerformanceMode)
                  Get_Contributions_CreateRecord();
                else
                  base.ActionNew();

                break;
              case 8:                    // PAC SA-11C 
                this.formType = "PARTNERSHIP";
                EntityType = "PAC";
                TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data;
                if (FECData.PerformanceMode)
                  Get_Contributions_CreateRecord();
                else
                  base.ActionNew();

                break;
              case 4:                    // Political Committee SA-11C
                this.formType = "PARTNERSHIP";
                EntityType = "CCM";
                TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data;
                if (FECData.PerformanceMode)
                  Get_Contributions_CreateRecord();
                else
                  base.ActionNew();

                break;
              case 7:                    // Cash on hand SA-11C
                this.formType = "PARTNERSHIP";
                EntityType = "CCM";
                TranID = "SA11B-CN" + sqlcontribution_Partnership.ContributionId.Data;
                if (FECData.PerformanceMode)
                  Get_Contributions_CreateRecord();
                else
                  base.ActionNew();

                break;
              default:
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("Get_Contributions_Partnership", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS", 3988), this.formType, "Error: Contributor type ID=(" + sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data + ") not set Please verify voter", sqlcontribution_Partnership.sqlvoter);
                break;
            }

          }
        }
      }
    }

    public void Get_Contributions_Post()
    {

      flgPreGeneral = false;



      if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data)
      {
        FECData.sqlcandidate.FindCandidatebyID_ReturnZeroOnNotFound(FECData.sqlcontribution.CandidateXId.Data);
        this.strCanName = FECData.sqlcandidate.LastFirstMiddleName.Text;
        this.strCanState = FECData.sqlcandidate.CandidateOfficeState.Text;
        this.strCanOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;

        switch (strCanOffice)
        {
          case "H":
            strCanOffice = "House"; break;
          case "S":
            strCanOffice = "Senate"; break;
          case "P":
            strCanOffice = "President"; break;
          case "C":
            strCanOffice = "Committee"; break;
          default:
            strCanOffice = ""; break;
        }
      }

      switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
      {
        case 1:
        case 5:                    // INDIVIDUAL SA-11A
          if (FECData.sqlcontribution.ForceItemization.Data == true)
          {
            formType = "SA11Ai";
            EntityType = "IND";
            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
            Get_Contributions_ActionNew();
            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
            {
              this.strParentFormType = formType;
              this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
            }
          }
          else
          if (this.PostAggregateAmount > this.formCompact.FECContributionItemizedLevel)
          {
            formType = "SA11Ai";
            EntityType = "IND";
            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
            Get_Contributions_ActionNew();
            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
            {
              this.strParentFormType = formType;
              this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
            }
          }
          else
          if (FECData.sqlcontribution.Reattributed.Data == true || FECData.sqlcontribution.Redesignated.Data == true)
          {
            if ((this.PostAggregateAmount - FECData.sqlcontribution.Amount.Data) >= this.formCompact.FECContributionItemizedLevel)
            {
              formType = "SA11Ai";
              EntityType = "IND";
              TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
              Get_Contributions_ActionNew();
              if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
              {
                this.strParentFormType = formType;
                this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
              }
            }
          }
          else
          if (FECData.sqlcontribution.Amount.Data < 0)
          {
            if ((this.PostAggregateAmount - FECData.sqlcontribution.Amount.Data) >= this.formCompact.FECContributionItemizedLevel)
            {
              formType = "SA11Ai";
              EntityType = "IND";
              TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
              Get_Contributions_ActionNew();
              if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
              {
                this.strParentFormType = formType;
                this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
              }
            }
          }
          else
          if (FECData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data == true)
          {
            formType = "SA11Ai";
            EntityType = "IND";
            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
            Get_Contributions_ActionNew();
            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
            {
              this.strParentFormType = formType;
              this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
            }
          }
          else
          {
          }
          break;
        case 2:                    // PERSONAL CONTRIBUTION SA-11A
          if (FECData.sqlcontribution.ForceItemization.Data)
          {
            formType = "SA11Ai";
            EntityType = "ORG";
            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
            Get_Contributions_ActionNew();
            this.strParentFormType = formType;
            this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
          }
          else
          if (this.PostAggregateAmount > this.formCompact.FECContributionItemizedLevel)
          {
            formType = "SA11Ai";
            EntityType = "ORG";
            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
            Get_Contributions_ActionNew();
            this.strParentFormType = formType;
            this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
          }
          else
          {
            if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
            {
              formType = "SA11Ai";
              EntityType = "ORG";
              TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
              Get_Contributions_ActionNew();
              this.strParentFormType = formType;
              this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
            }
            else
              if (FECData.sqlcontribution.Reattributed.Data == true || FECData.sqlcontribution.Redesignated.Data == true)
            {
              if ((this.PostAggregateAmount - FECData.sqlcontribution.Amount.Data) >= this.formCompact.FECContributionItemizedLevel)
              {
                formType = "SA11Ai";
                EntityType = "ORG";
                TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                Get_Contributions_ActionNew();
                this.strParentFormType = formType;
                this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
              }
            }
            else
            if (FECData.sqlcontribution.Amount.Data < 0)
            {
              if ((this.PostAggregateAmount - FECData.sqlcontribution.Amount.Data) >= this.formCompact.FECContributionItemizedLevel)
              {
                formType = "SA11Ai";
                EntityType = "ORG";
                TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                Get_Contributions_ActionNew();
                this.strParentFormType = formType;
                this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
              }
            }
            else
              if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
            {
              formType = "SA11Ai";
              EntityType = "ORG";
              TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
              Get_Contributions_ActionNew();
            }
            else
            {
            }
          }
          break;
        case 3:                    // Business / Commercial enterprise SA11A
          if (FECData.sqlcontribution.ForceItemization.Data)
          {
            formType = "SA11Ai";
            EntityType = "ORG";
            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
            Get_Contributions_ActionNew();
            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
            {
              this.strParentFormType = formType;
              this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
            }
          }
          else
          if (this.PostAggregateAmount > this.formCompact.FECContributionItemizedLevel)
          {
            formType = "SA11Ai";
            EntityType = "ORG";
            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
            Get_Contributions_ActionNew();
            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
            {
              this.strParentFormType = formType;
              this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
            }
          }
          else
            if (FECData.sqlcontribution.Reattributed.Data == true || FECData.sqlcontribution.Redesignated.Data == true)
          {
            if ((this.PostAggregateAmount - FECData.sqlcontribution.Amount.Data) >= this.formCompact.FECContributionItemizedLevel ||
                 (this.PostAggregateAmount - FECData.sqlcontribution.Amount.Data) >= this.formCompact.FECContributionItemizedLevel)
            {
              formType = "SA11Ai";
              EntityType = "ORG";
              TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
              Get_Contributions_ActionNew();
              if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
              {
                this.strParentFormType = formType;
                this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
              }
            }
          }
          else
          {
            if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
            {
              formType = "SA11Ai";
              EntityType = "ORG";
              TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
              Get_Contributions_ActionNew();
              if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
              {
                this.strParentFormType = formType;
                this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
              }
            }
            else
            {
            }
          }
          break;
        case 6:                    // CANDIDATE SA-11D
          formType = "SA11D";
          EntityType = "CAN";
          TranID = "SA11D-CN" + FECData.sqlcontribution.ContributionId.Data;
          Get_Contributions_ActionNew();
          if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
          {
            this.strParentFormType = formType;
            this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
          }
          break;
        case 8:                    // PAC SA-11C 
          formType = "SA11C";
          EntityType = "PAC";
          TranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data;
          Get_Contributions_ActionNew();
          if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
          {
            this.strParentFormType = formType;
            this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
          }
          break;
        case 20:                    // Unknown committee as PAC 
          formType = "SA11C";
          EntityType = "COM";
          TranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data;
          Get_Contributions_ActionNew();
          if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
          {
            this.strParentFormType = formType;
            this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
          }
          break;
        case 4:                    // Political Committee SA-11C
          formType = "SA11C";
          EntityType = "CCM";
          TranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data;
          if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
          {
            this.strParentFormType = formType;
            this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
          }
          Get_Contributions_ActionNew();
          break;
        case 7:                    // Cash on hand SA-11C
          formType = "SA11B";
          EntityType = "CCM";
          TranID = "SA11B-CN" + FECData.sqlcontribution.ContributionId.Data;
          Get_Contributions_ActionNew();
          if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
          {
            this.strParentFormType = formType;
            this.Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, false);
          }
          break;
        default:
          this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("Get_Contributions_Post", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS", 4301), "FM3S Sch_A", "Error: Contributor type ID not set. Please verify voter", FECData.sqlcontribution.sqlvoter);
          break;
      }
    }
  }
}
