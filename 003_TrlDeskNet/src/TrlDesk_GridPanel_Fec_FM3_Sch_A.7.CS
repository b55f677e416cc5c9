using System.Data;
using System.Windows.Forms;
using System.Web;
using ExtCore;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3_Sch_A : TrlDesk_GridPanel_Fec
    {
        public void Get_Contributions_OriginalRE()
        {
            sqlcontribution_OriginalRE = new TrlCore_SqlTable_Contribution(context);
            sqlcontribution_OriginalRE.Join_Voter();
            sqlcontribution_OriginalRE.sqlvoter.JoinOuter_HomeAddress();

            sqlcontribution_OriginalRE.JoinOuter_Election();

            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.ContactId);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Employer);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Occupation);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.FirstName);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.LastName);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Suffix);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Title);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.EntityFilerId);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.CandidateXid);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.MiddleName);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street2);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street3);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.City);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.State);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.SD);
            sqlcontribution_OriginalRE.SelectColumn(10557);
            sqlcontribution_OriginalRE.SelectColumn(10666);
            sqlcontribution_OriginalRE.SelectColumn(10558);
            sqlcontribution_OriginalRE.SelectColumn(10559);
            sqlcontribution_OriginalRE.SelectColumn(10796);
            sqlcontribution_OriginalRE.SelectColumn(10568);
            sqlcontribution_OriginalRE.SelectColumn(10562);
            sqlcontribution_OriginalRE.SelectColumn(10572);
            sqlcontribution_OriginalRE.SelectColumn(10576);
            sqlcontribution_OriginalRE.SelectColumn(10578);
            sqlcontribution_OriginalRE.SelectColumn(11198);
            sqlcontribution_OriginalRE.SelectColumn(11189);
            sqlcontribution_OriginalRE.SelectColumn(10582);
            sqlcontribution_OriginalRE.SelectColumn(10595);

            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ExemptLegalServiceFlag);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.EarmarkGoingOutFlag);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.FlagEarmarkIncoming);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.Reattributed);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.Redesignated);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ForceItemization);

            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlelection.ElectionFECCode);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlelection.ElectionName);
            sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlelection.IsRecountCycleFund);

            int iiid;
            if (FECData.sqlcontribution.Reattributed.Data) iiid = FECData.sqlcontribution.ReattributedContribId.Data;
            else if (FECData.sqlcontribution.Redesignated.Data) iiid = FECData.sqlcontribution.RedesignatedContribId.Data;
            else return;

            sqlcontribution_OriginalRE.AltWhere(sqlcontribution_OriginalRE.ContributionId, "=", iiid);



            sqlcontribution_OriginalRE.AltWhereAnd(sqlcontribution_OriginalRE.CommitteeId, "<=", 1);
            int irows = sqlcontribution_OriginalRE.SqlReadConditional();
            if (irows != 0) return;

            if (sqlcontribution_OriginalRE.ContributionDate.Data.Date >= dtBeginning) return;
            if (sqlcontribution_OriginalRE.ContributionDate.Data.Date < FECData.dtBeginCycle)
            {
                formTypex = "ORIGINALMEMO";
                switch (sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data)
                {
                    case 1:
                    case 5:
                        EntityTypeOriginalRE = "IND";
                        strOriginalREFormType = "SA11Ai";
                        TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                        Get_Contributions_CreateRecord();
                        break;
                    case 2:
                        EntityTypeOriginalRE = "ORG";
                        strOriginalREFormType = "SA11Ai";
                        TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                        Get_Contributions_CreateRecord();
                        break;
                    case 3:
                        EntityTypeOriginalRE = "ORG";
                        strOriginalREFormType = "SA11Ai";
                        TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                        Get_Contributions_CreateRecord();
                        break;
                    case 6:
                        strOriginalREFormType = "SA11D";
                        EntityTypeOriginalRE = "CAN";
                        TranID = "SA11D" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                        Get_Contributions_CreateRecord();
                        break;
                    case 8:
                        strOriginalREFormType = "SA11C";
                        EntityTypeOriginalRE = "PAC";
                        TranID = "SA11C" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                        Get_Contributions_CreateRecord();
                        break;
                    case 20:
                        strOriginalREFormType = "SA11C";
                        EntityTypeOriginalRE = "COM";
                        TranID = "SA11C" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                        Get_Contributions_CreateRecord();
                        break;
                    case 4:
                        strOriginalREFormType = "SA11C";
                        EntityTypeOriginalRE = "CCM";
                        TranID = "SA11C" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                        Get_Contributions_CreateRecord();
                        break;
                    case 7:
                        strOriginalREFormType = "SA11B";
                        EntityTypeOriginalRE = "CCM";
                        TranID = "SA11B" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                        Get_Contributions_CreateRecord();
                        break;

                    default:
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Contributor type ID not set. Please verify voter", sqlcontribution_OriginalRE.sqlvoter);
                        break;
                }

            }
            else
            {
                sqlcontribution_OriginalRE.AltWhereDateRange(sqlcontribution_OriginalRE.ContributionDate, FECData.dtBeginCycle, FECData.dtEndingPeriod);
                sqlcontribution_OriginalRE.AltWhereAnd(sqlcontribution_OriginalRE.CommitteeId, "=", 1);
                sqlcontribution_OriginalRE.AltWhereAnd(sqlcontribution_OriginalRE.ContactId, "=", sqlcontribution_OriginalRE.ContactId.Data);

                sqlcontribution_OriginalRE.strOrder = sqlcontribution_OriginalRE.sqlvoter.LastName.SqlColName + "," + sqlcontribution_OriginalRE.sqlvoter.FirstName.SqlColName + ",CL010595,CL010568,CL010562";
                sqlcontribution_OriginalRE.SqlLoad(null, true);
                AggregateAmountOriginalRe = 0.00M;
                for (int ii = 0; ii < sqlcontribution_OriginalRE.dtable.Rows.Count; ii++)
                {
                    sqlcontribution_OriginalRE.GetData(ii);
                    FindAggregate_OriginalRE();
                    if (sqlcontribution_OriginalRE.ContributionId.Data == iiid)
                    {

                        //This is the one we are looking for
                        formTypex = "ORIGINALMEMO";
                        //To do this we need look up the candidate name and office sought                       

                        if (sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data)
                        {
                            FECData.sqlcandidate.FindCandidatebyID_ReturnZeroOnNotFound(sqlcontribution_OriginalRE.CandidateXId.Data);
                            strCanName = FECData.sqlcandidate.LastFirstMiddleName.Text;
                            strCanState = FECData.sqlcandidate.CandidateOfficeState.Text;
                            strCanOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                            switch (strCanOffice)
                            {
                                case "H":
                                    strCanOffice = "House";
                                    break;
                                case "S":
                                    strCanOffice = "Senate";
                                    break;
                                case "P":
                                    strCanOffice = "President";
                                    break;
                                case "C":
                                    strCanOffice = "Committee";
                                    break;
                                default:
                                    strCanOffice = "";
                                    break;
                            }

                        }


                        switch (sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data)
                        {
                            case 1:
                            case 5:
                                EntityTypeOriginalRE = "IND";
                                strOriginalREFormType = "SA11Ai";

                                if (AggregateAmountOriginalRe > formCompact.FECContributionItemizedLevel)
                                {

                                    TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    Get_Contributions_CreateRecord();

                                    if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                    {
                                        strParentFormType = strOriginalREFormType;
                                    }

                                }
                                else if (sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data)
                                {
                                    TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    Get_Contributions_CreateRecord();
                                    if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                    {
                                        strParentFormType = strOriginalREFormType;
                                    }
                                }
                                else if (sqlcontribution_OriginalRE.Reattributed.Data || sqlcontribution_OriginalRE.Redesignated.Data)
                                {
                                    if (AggregateAmountOriginalRe + -(sqlcontribution_OriginalRE.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                                    {
                                        TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                        Get_Contributions_CreateRecord();
                                        if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                        {
                                            strParentFormType = strOriginalREFormType;
                                        }
                                    }
                                }
                                else if (sqlcontribution_OriginalRE.Amount.Data < 0.00M)
                                {
                                    if (AggregateAmountOriginalRe + -(sqlcontribution_OriginalRE.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                                    {
                                        TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                        Get_Contributions_CreateRecord();
                                        if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                        {
                                            strParentFormType = strOriginalREFormType;
                                        }
                                    }
                                }
                                else if (sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data)
                                {
                                    TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    Get_Contributions_CreateRecord();
                                    if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                    {
                                        strParentFormType = strOriginalREFormType;
                                    }
                                }
                                else
                                {
                                    //don't add it
                                }
                                break;
                            case 2:
                                EntityTypeOriginalRE = "ORG";
                                strOriginalREFormType = "SA11Ai";
                                if (AggregateAmountOriginalRe > formCompact.FECContributionItemizedLevel)
                                {
                                    TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    Get_Contributions_CreateRecord();
                                    strParentFormType = strOriginalREFormType;
                                }
                                else if (sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data)
                                {
                                    TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    Get_Contributions_CreateRecord();
                                    strParentFormType = strOriginalREFormType;
                                }
                                else if (sqlcontribution_OriginalRE.Reattributed.Data || sqlcontribution_OriginalRE.Redesignated.Data)
                                {
                                    if (AggregateAmountOriginalRe + -(sqlcontribution_OriginalRE.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                                    {
                                        TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                        Get_Contributions_CreateRecord();
                                        strParentFormType = strOriginalREFormType;
                                    }
                                }
                                else if (sqlcontribution_OriginalRE.Amount.Data < 0.00M)
                                {
                                    if (AggregateAmountOriginalRe + -(sqlcontribution_OriginalRE.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                                    {
                                        TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                        Get_Contributions_CreateRecord();
                                        strParentFormType = strOriginalREFormType;
                                    }
                                }
                                else if (sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data)
                                {
                                    TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    Get_Contributions_CreateRecord();
                                }
                                else
                                {
                                    //don't add it
                                }
                                break;
                            case 3:
                                EntityTypeOriginalRE = "ORG";
                                strOriginalREFormType = "SA11Ai";

                                if (AggregateAmountOriginalRe > formCompact.FECContributionItemizedLevel)
                                {
                                    TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    Get_Contributions_CreateRecord();
                                    if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                    {
                                        strParentFormType = strOriginalREFormType;
                                    }
                                }
                                else if (sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data)
                                {
                                    TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    Get_Contributions_CreateRecord();
                                    if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                    {
                                        strParentFormType = strOriginalREFormType;
                                    }
                                }
                                else if (sqlcontribution_OriginalRE.Reattributed.Data || sqlcontribution_OriginalRE.Redesignated.Data)
                                {
                                    if (AggregateAmountOriginalRe + -(sqlcontribution_OriginalRE.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                                    {

                                        TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                        Get_Contributions_CreateRecord();
                                        if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                        {
                                            strParentFormType = strOriginalREFormType;
                                        }
                                    }
                                }
                                else if (sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data)
                                {
                                    TranID = "SA11Ai" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    Get_Contributions_CreateRecord();
                                    if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                    {
                                        strParentFormType = strOriginalREFormType;
                                    }
                                }
                                else
                                {
                                    //don't add it
                                }
                                break;
                            case 6:
                                strOriginalREFormType = "SA11D";
                                EntityTypeOriginalRE = "CAN";
                                TranID = "SA11D" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                Get_Contributions_CreateRecord();
                                if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                {
                                    strParentFormType = strOriginalREFormType;
                                }
                                break;
                            case 8:
                                strOriginalREFormType = "SA11C";
                                EntityTypeOriginalRE = "PAC";
                                TranID = "SA11C" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                Get_Contributions_CreateRecord();
                                if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                {
                                    strParentFormType = strOriginalREFormType;
                                }
                                break;
                            case 20:
                                strOriginalREFormType = "SA11C";
                                EntityTypeOriginalRE = "COM";
                                TranID = "SA11C" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                Get_Contributions_CreateRecord();
                                if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                {
                                    strParentFormType = strOriginalREFormType;
                                }
                                break;
                            case 4:
                                strOriginalREFormType = "SA11C";
                                EntityTypeOriginalRE = "CCM";
                                TranID = "SA11C" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                Get_Contributions_CreateRecord();
                                if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                {
                                    strParentFormType = strOriginalREFormType;
                                }
                                break;
                            case 7:
                                strOriginalREFormType = "SA11B";
                                EntityTypeOriginalRE = "CCM";
                                TranID = "SA11B" + "-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                Get_Contributions_CreateRecord();
                                if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data)
                                {
                                    strParentFormType = strOriginalREFormType;
                                }
                                break;

                            default:
                                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Contributor type ID not set. Please verify voter", sqlcontribution_OriginalRE.sqlvoter);
                                break;
                        }

                        return;
                    }
                }
            }

            return;
        }
    }
}
