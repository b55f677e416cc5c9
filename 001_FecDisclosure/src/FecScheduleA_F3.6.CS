//  Generate the data for Fed Form F3 


namespace FecDisclosure
{
    public partial class FecScheduleA_F3:FecScheduleA_Base
    {
        public void Get_Contributions_Detail()
        {
            if (SqlContribution.EarmarkGoingOutFlag.Data)
            {
                SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound(SqlContribution.CandidateXId.Data);
                strCanName = SqlCandidate.LastFirstMiddleName.Text;
                strCanState = SqlCandidate.CandidateOfficeState.Text;
                strCanOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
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
            switch (SqlContribution.sqlvoter.ContributorTypeId.Data )
            {
                case 1:
                case 5:
                    EntityType = "IND";
                    formTypex = "SA11Ai";
                    if (SqlContribution.ForceItemization.Data)
                    {
                        TranID = "SA11Ai-CN"+SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                        }
                    }
                    else if(AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data || ExtCore.ExtCore_Decimal.GetAbsolute(context, SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data)
                    {
                        TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                        }
                    }
                    else if (SqlContribution.ExemptLegalServiceFlag.Data)
                    {
                        TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                        }

                    }
                    else if (SqlContribution.Reattributed.Data || SqlContribution.Redesignated.Data)
                    {
                        if ((AggregateAmount + -(SqlContribution.Amount.Data)) >= SqlDisc.FECContributionItemizedLevel.Data)
                        {
                            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                            Get_Contributions_ActionNew();
                            if (SqlContribution.FlagEarmarkIncoming.Data)
                            {
                                strParentFormType = formTypex;
                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                            }

                        }

                    }
                    else if (SqlContribution.Amount.Data < 0)
                    {
                        if ((AggregateAmount + -(SqlContribution.Amount.Data)) >= SqlDisc.FECContributionItemizedLevel.Data)
                        {
                            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                            Get_Contributions_ActionNew();
                            if (SqlContribution.FlagEarmarkIncoming.Data)
                            {
                                strParentFormType = formTypex;
                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                            }

                        }

                    }
                    else if (SqlContribution.EarmarkGoingOutFlag.Data)
                    {
                        TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                        }

                    }

                    
                    break;
                case 2:
                    EntityType = "ORG";
                    formTypex = "SA11Ai";
                    if (SqlContribution.ForceItemization.Data)
                    {
                        TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                        
                    }
                    else if (AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)

                    {
                        TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(SqlContribution.ContributionId.Data);

                    }
                    else if (SqlContribution.ExemptLegalServiceFlag.Data)
                    {
                        TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(SqlContribution.ContributionId.Data);

                    }
                    else if (SqlContribution.Reattributed.Data || SqlContribution.Redesignated.Data)
                    {
                        if ((AggregateAmount + -(SqlContribution.Amount.Data)) >= SqlDisc.FECContributionItemizedLevel.Data)
                        {
                            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                            Get_Contributions_ActionNew();
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                        }

                    }
                    else if (SqlContribution.Amount.Data < 0)
                    {
                        if ((AggregateAmount + -(SqlContribution.Amount.Data)) >= SqlDisc.FECContributionItemizedLevel.Data)
                        {
                            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                            Get_Contributions_ActionNew();
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                        }

                    }
                    else if (SqlContribution.EarmarkGoingOutFlag.Data)
                    {
                        TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();

                    }


                    break;
                case 3:
                    EntityType = "ORG";
                    formTypex = "SA11Ai";
                    if (SqlContribution.ForceItemization.Data)
                    {
                        TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                        }


                    }
                    else if (AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
                    {
                        TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                        }

                    }
                    else if (SqlContribution.ExemptLegalServiceFlag.Data)
                    {
                        TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                        }

                    }
                    else if (SqlContribution.Reattributed.Data || SqlContribution.Redesignated.Data)
                    {
                        if ((AggregateAmount + -(SqlContribution.Amount.Data)) >= SqlDisc.FECContributionItemizedLevel.Data)

                            {
                            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                            Get_Contributions_ActionNew();
                            if (SqlContribution.FlagEarmarkIncoming.Data)
                            {
                                strParentFormType = formTypex;
                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                            }

                        }

                    }
                    else if (SqlContribution.EarmarkGoingOutFlag.Data)
                    {
                        TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                        }
                    }

                    break;
                case 6:
                    formTypex = "SA11D";
                    EntityType = "CAN";
                    TranID = "SA11D-CN" + SqlContribution.ContributionId.Data.ToString();
                    Get_Contributions_ActionNew();
                    if (SqlContribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                    }

                    break;
                case 8:
                    formTypex = "SA11C";
                    EntityType = "PAC";
                    TranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
                    Get_Contributions_ActionNew();
                    if (SqlContribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                    }

                    break;
                case 20:
                    formTypex = "SA11C";
                    EntityType = "COM";
                    TranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
                    Get_Contributions_ActionNew();
                    if (SqlContribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                    }

                    break;
                case 4:
                    formTypex = "SA11C";
                    EntityType = "CCM";
                    TranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
                    Get_Contributions_ActionNew();
                    if (SqlContribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                    }

                    break;

                case 7:
                    formTypex = "SA11B";
                    EntityType = "CCM";
                    TranID = "SA11B-CN" + SqlContribution.ContributionId.Data.ToString();
                    Get_Contributions_ActionNew();
                    if (SqlContribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                    }

                    break;
                default:
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc("Get_Contributions_Detail", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecScheduleA_F3.CS", 2937), formTypex, $"Error: Contributor type ID not set. Please verify voter", SqlContribution.sqlvoter);
                    break;
            }
        }
    }
}
