using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using ExtCore;

namespace TrlCore
{
     public partial class TrlCore_SqlTable_Committee : TrlCore_SqlTable
     {

          public string GetDer_NewContributionTotal(ExtCore.ExtCore_DescObj descobj)
          {
               string strDerivation;

               TrlCore_SqlTable_Contribution data_contribution = new TrlCore_SqlTable_Contribution(context);
               data_contribution.TableNameAs = "TB047927";
               data_contribution.Join_Voter();

               string strWhere = GetDer_FilteredContribution(data_contribution, descobj);

               strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, data_contribution.RenewalPayment, "=", false);

               strDerivation = "(SELECT SUM (" + data_contribution.AmountAfterRefunds.SqlColName + ") " + data_contribution.GetSql_FromClause();
               if (strWhere != "")
               {
                    strDerivation = strDerivation + " WHERE " + strWhere;
               }

               strDerivation = strDerivation + ")";

               TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strDerivation, ExtCore.ExtCore_Debug.GetSourceLoc());


               return strDerivation;
          }

          public string GetDer_NewContributionTotal_CampaignManager(ExtCore.ExtCore_DescObj descobj)
          // Campaign Manager, AccountTypeId in (47838 <--Candidate Campaign Non-Incumbent, 47777 <--Candidate Campaign Incumbent, 47781 <--Ballot Question Campaign) and contribution Renewal payment=0. Sum the amount after refunds in the TB047927 table for these committees
          {
               string strDerivation;
               List<int> listIntAccount = new List<int>();
               TrlCore_SqlTable_Contribution data_contribution = new TrlCore_SqlTable_Contribution(context);
               data_contribution.TableNameAs = "TB047927";
               data_contribution.Join_Voter();
               data_contribution.sqlvoter.Join_Organization();

               string strWhere = GetDer_FilteredContribution(data_contribution, descobj);

               strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, data_contribution.RenewalPayment, "=", false);

               listIntAccount.Add(47838);
               listIntAccount.Add(47777);
               listIntAccount.Add(47781);
               String strAccountFilter = ExtCore_SqlTable.StringFromIn(context, "CL004957", listIntAccount);
               strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strAccountFilter);

               strDerivation = "(SELECT SUM (" + data_contribution.AmountAfterRefunds.SqlColName + ") " + data_contribution.GetSql_FromClause();
               strDerivation = strDerivation + " " + data_contribution.SetSqlSelect_Table_Join();
               if (strWhere != "")
               {
                    strDerivation = strDerivation + " WHERE " + strWhere;
               }

               strDerivation = strDerivation + ")";


               ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + "\n" + strDerivation);



               TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strDerivation, ExtCore.ExtCore_Debug.GetSourceLoc());
               return strDerivation;
          }

          public string GetDer_NewContributionTotal_NonProfitManager(ExtCore.ExtCore_DescObj descobj)
          // AccountTypeId in (47839 <--Independent Expenditure:, 47782 <--Independent Expenditure with Entity Contrib, 47776 <--Independent Expenditure with Limited Contrib)
          // Non-Profit Manager, AccountTypeId in (Independent Expenditure: = 47839, Independent Expenditure with Entity Contrib = 47782, Independent Expenditure with Limited Contrib = 47776) and contribution Renewal payment=0. Sum the amount after refunds in the TB047927 table for these committees
          {
               string strDerivation;
               List<int> listIntAccount = new List<int>();
               TrlCore_SqlTable_Contribution data_contribution = new TrlCore_SqlTable_Contribution(context);
               data_contribution.TableNameAs = "TB047927";
               data_contribution.Join_Voter();
               data_contribution.sqlvoter.Join_Organization();

               string strWhere = GetDer_FilteredContribution(data_contribution, descobj);

               strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, data_contribution.RenewalPayment, "=", false);

               listIntAccount.Add(47839);
               listIntAccount.Add(47782);
               listIntAccount.Add(47776);
               String strAccountFilter = ExtCore_SqlTable.StringFromIn(context, "CL004957", listIntAccount);
               strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strAccountFilter);

               strDerivation = "(SELECT SUM (" + data_contribution.AmountAfterRefunds.SqlColName + ") " + data_contribution.GetSql_FromClause();
               strDerivation = strDerivation + " " + data_contribution.SetSqlSelect_Table_Join();
               if (strWhere != "")
               {
                    strDerivation = strDerivation + " WHERE " + strWhere;
               }

               strDerivation = strDerivation + ")";

               TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strDerivation, ExtCore.ExtCore_Debug.GetSourceLoc());
               return strDerivation;
          }

          public string GetDer_NewContributionTotal_Other(ExtCore.ExtCore_DescObj descobj)
          // AccountTypeId not in (47839, 47782, 47776, 47779, 47838, 47777, 47781, 47780) or AccountTypeId is null

          {
               string strDerivation;
               string strAccountFilterNot, strAccountFilterNull;
               List<int> listIntAccount = new List<int>();

               TrlCore_SqlTable_Contribution data_contribution = new TrlCore_SqlTable_Contribution(context);
               data_contribution.TableNameAs = "TB047927";
               data_contribution.Join_Voter();
               data_contribution.sqlvoter.JoinOuter_Organization();

               string strWhere = GetDer_FilteredContribution(data_contribution, descobj);

               strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, data_contribution.RenewalPayment, "=", false);

               strAccountFilterNull = ExtCore_SqlTable.StringFromNull(context, "CL004957");

               listIntAccount.Add(47839);
               listIntAccount.Add(47782);
               listIntAccount.Add(47776);
               listIntAccount.Add(47779);
               listIntAccount.Add(47838);
               listIntAccount.Add(47777);
               listIntAccount.Add(47781);
               listIntAccount.Add(47780);

               strAccountFilterNot = ExtCore_SqlTable.StringFromNotIn(context, "CL004957", listIntAccount);
               strAccountFilterNull = ExtCore_SqlTable.StringFromOr(context, strAccountFilterNull, strAccountFilterNot);

               strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strAccountFilterNull);

               strDerivation = "(SELECT SUM (" + data_contribution.AmountAfterRefunds.SqlColName + ") " + data_contribution.GetSql_FromClause();
               strDerivation = strDerivation + " " + data_contribution.SetSqlSelect_Table_Join();
               if (strWhere != "")
               {
                    strDerivation = strDerivation + " WHERE " + strWhere;
               }

               strDerivation = strDerivation + ")";

               ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + "\n" + strDerivation);
               TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strDerivation, ExtCore.ExtCore_Debug.GetSourceLoc());
               return strDerivation;
          }

          public string GetDer_NewContributionTotal_PacManager(ExtCore.ExtCore_DescObj descobj)
          // Pac Manager, AccountTypeId in (47779 <--Large Contributor: PAC sponsored by an entity, 47780 <--Small Contributor PAC) and contribution Renewal payment=0. Sum the amount after refunds in the TB047927 table for these committees
          {
               string strDerivation;
               List<int> listIntAccount = new List<int>();

               TrlCore_SqlTable_Contribution data_contribution = new TrlCore_SqlTable_Contribution(context);
               data_contribution.TableNameAs = "TB047927";
               data_contribution.Join_Voter();
               data_contribution.sqlvoter.Join_Organization();

               string strWhere = GetDer_FilteredContribution(data_contribution, descobj);

               strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, data_contribution.RenewalPayment, "=", false);

               listIntAccount.Add(47779);
               listIntAccount.Add(47780);
               String strAccountFilter = ExtCore_SqlTable.StringFromIn(context, "CL004957", listIntAccount);
               strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strAccountFilter);

               strDerivation = "(SELECT SUM (" + data_contribution.AmountAfterRefunds.SqlColName + ") " + data_contribution.GetSql_FromClause();
               strDerivation = strDerivation + " " + data_contribution.SetSqlSelect_Table_Join();
               if (strWhere != "")
               {
                    strDerivation = strDerivation + " WHERE " + strWhere;
               }

               strDerivation = strDerivation + ")";

               TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strDerivation, ExtCore.ExtCore_Debug.GetSourceLoc());
               return strDerivation;

          }

          public string GetDer_NewContributorCount(ExtCore.ExtCore_DescObj descobj)
          {
               string strDerivation;
               string strWhere;

               TrlCore_SqlTable_Voter vendor = new TrlCore_SqlTable_Voter(context);
               vendor.TableNameAs = "TB052830";

               strWhere = "";

               strWhere = vendor.GetDerivation_ContributionCount() + " >= 1";

               if (descobj.WhereDateFromNullValue == false)
               {
                    string strWhere2;
                    strWhere2 = "(" + vendor.GetDerivation_ContributionFirstDate() + " >= '" + descobj.WhereDateFrom.ToString("yyyyMMdd") + "')";
                    strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strWhere2);
               }
               if (descobj.WhereDateToNullValue == false)
               {
                    string strWhere2;
                    DateTime d_Tommorow = descobj.WhereDateTo.AddDays(1);
                    strWhere2 = "(" + vendor.GetDerivation_ContributionFirstDate() + " < '" + d_Tommorow.ToString("yyyyMMdd") + "')";
                    strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strWhere2);
               }

               strDerivation = "(SELECT COUNT (*) " + vendor.GetSql_FromClause();
               if (strWhere != "")
               {
                    strDerivation = strDerivation + " WHERE " + strWhere;
               }
               strDerivation = strDerivation + ")";

               TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strDerivation, ExtCore.ExtCore_Debug.GetSourceLoc());
               return strDerivation;
          }

          public string GetDer_NewLicenseeCount(ExtCore.ExtCore_DescObj descobj)

          {
               string strDerivation;
               string strWhere;
               TrlCore_SqlTable_Voter vendor = new TrlCore_SqlTable_Voter(context);
               vendor.JoinOuter_Organization();
               strWhere = GetDer_FilteredVoter_LicenseStart(vendor, descobj);

               strDerivation = "(SELECT COUNT (*) " + vendor.GetSql_FromClause() + " " + vendor.SetSqlSelect_Table_Join();
               strDerivation = strDerivation + " WHERE " + strWhere + ")";

               return strDerivation;
          }

          public string GetDer_NewLicenseeCount_CampaignManager(ExtCore.ExtCore_DescObj descobj)
          // “Campaign Manager”
          {
               string strDerivation;
               List<int> listIntAccount = new List<int>();
               string strWhere;
               TrlCore_SqlTable_Voter vendor = new TrlCore_SqlTable_Voter(context);
               vendor.JoinOuter_Organization();
               strWhere = GetDer_FilteredVoter_LicenseStart(vendor, descobj);
               listIntAccount.Add(47838);
               listIntAccount.Add(47777);
               listIntAccount.Add(47781);
               strWhere = ExtCore_SqlTable.StringFromInAnd(context, strWhere, vendor.sqlorg.OrgTypeId, listIntAccount);
               strDerivation = "(SELECT COUNT (*) " + vendor.GetSql_FromClause() + " " + vendor.SetSqlSelect_Table_Join();
               strDerivation = strDerivation + " WHERE " + strWhere + ")";

               return strDerivation;
          }

          public string GetDer_NewLicenseeCount_NonProfitManager(ExtCore.ExtCore_DescObj descobj)
          // “Non-Profit Manager”
          {
               string strDerivation;
               List<int> listIntAccount = new List<int>();
               string strWhere;
               TrlCore_SqlTable_Voter vendor = new TrlCore_SqlTable_Voter(context);
               vendor.JoinOuter_Organization();
               strWhere = GetDer_FilteredVoter_LicenseStart(vendor, descobj);
               listIntAccount.Add(47839);
               listIntAccount.Add(47782);
               listIntAccount.Add(47776);
               strWhere = ExtCore_SqlTable.StringFromInAnd(context, strWhere, vendor.sqlorg.OrgTypeId, listIntAccount);
               strDerivation = "(SELECT COUNT (*) " + vendor.GetSql_FromClause() + " " + vendor.SetSqlSelect_Table_Join();
               strDerivation = strDerivation + " WHERE " + strWhere + ")";

               return strDerivation;
          }

          public string GetDer_NewLicenseeCount_PacManager(ExtCore.ExtCore_DescObj descobj)
          // “PAC Manager”
          {
               string strDerivation;
               List<int> listIntAccount = new List<int>();
               string strWhere;
               TrlCore_SqlTable_Voter vendor = new TrlCore_SqlTable_Voter(context);
               vendor.JoinOuter_Organization();
               strWhere = GetDer_FilteredVoter_LicenseStart(vendor, descobj);
               listIntAccount.Add(47779);
               listIntAccount.Add(47780);
               strWhere = ExtCore_SqlTable.StringFromInAnd(context, strWhere, vendor.sqlorg.OrgTypeId, listIntAccount);
               strDerivation = "(SELECT COUNT (*) " + vendor.GetSql_FromClause() + " " + vendor.SetSqlSelect_Table_Join();
               strDerivation = strDerivation + " WHERE " + strWhere + ")";

               return strDerivation;
          }
          public string GetDer_NonRenewalCount(ExtCore.ExtCore_DescObj descobj)

          {
               string strDerivation;
               string strWhere;
               TrlCore_SqlTable_Voter vendor = new TrlCore_SqlTable_Voter(context);
               vendor.JoinOuter_Organization();
               strWhere = GetDer_FilteredVoter_NonRenewal(vendor, descobj);
               strDerivation = "(SELECT COUNT (*) " + vendor.GetSql_FromClause() + " " + vendor.SetSqlSelect_Table_Join();
               strDerivation = strDerivation + " WHERE " + strWhere + ")";

               return strDerivation;
          }

          public string GetDer_NonRenewalCount_CampaignManager(ExtCore.ExtCore_DescObj descobj)

          {
               string strDerivation;
               List<int> listIntAccount = new List<int>();
               string strWhere;
               TrlCore_SqlTable_Voter vendor = new TrlCore_SqlTable_Voter(context);
               vendor.JoinOuter_Organization();
               strWhere = GetDer_FilteredVoter_NonRenewal(vendor, descobj);
               listIntAccount.Add(47838);
               listIntAccount.Add(47777);
               listIntAccount.Add(47781);
               strWhere = ExtCore_SqlTable.StringFromInAnd(context, strWhere, vendor.sqlorg.OrgTypeId, listIntAccount);
               strDerivation = "(SELECT COUNT (*) " + vendor.GetSql_FromClause() + " " + vendor.SetSqlSelect_Table_Join();
               strDerivation = strDerivation + " WHERE " + strWhere + ")";

               return strDerivation;
          }

          public string GetDer_NonRenewalCount_NonProfitManager(ExtCore.ExtCore_DescObj descobj)

          {
               string strDerivation;
               List<int> listIntAccount = new List<int>();
               string strWhere;
               TrlCore_SqlTable_Voter vendor = new TrlCore_SqlTable_Voter(context);
               vendor.JoinOuter_Organization();
               strWhere = GetDer_FilteredVoter_NonRenewal(vendor, descobj);
               listIntAccount.Add(47839);
               listIntAccount.Add(47782);
               listIntAccount.Add(47776);
               strWhere = ExtCore_SqlTable.StringFromInAnd(context, strWhere, vendor.sqlorg.OrgTypeId, listIntAccount);
               strDerivation = "(SELECT COUNT (*) " + vendor.GetSql_FromClause() + " " + vendor.SetSqlSelect_Table_Join();
               strDerivation = strDerivation + " WHERE " + strWhere + ")";

               return strDerivation;
          }

          public string GetDer_NonRenewalCount_PacManager(ExtCore.ExtCore_DescObj descobj)

          {
               string strDerivation;
               List<int> listIntAccount = new List<int>();
               string strWhere;
               TrlCore_SqlTable_Voter vendor = new TrlCore_SqlTable_Voter(context);
               vendor.JoinOuter_Organization();
               strWhere = GetDer_FilteredVoter_NonRenewal(vendor, descobj);
               listIntAccount.Add(47779);
               listIntAccount.Add(47780);
               strWhere = ExtCore_SqlTable.StringFromInAnd(context, strWhere, vendor.sqlorg.OrgTypeId, listIntAccount);
               strDerivation = "(SELECT COUNT (*) " + vendor.GetSql_FromClause() + " " + vendor.SetSqlSelect_Table_Join();
               strDerivation = strDerivation + " WHERE " + strWhere + ")";

               return strDerivation;
          }

          public string GetDer_PetitionsSigned()

          {
               string strDerivation;

               TrlCore_SqlTable_Voter data = new TrlCore_SqlTable_Voter(context);
               data.JoinOuter_HomeAddress();

               TrlCore_SqlTable_VoterAttributeAssignment assignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);

               TrlCore_SqlTable_VoterAttribute attribute = assignment.Join_Attribute();

               assignment.Where(assignment.ContactId, "=", data.ContactId);
               assignment.WhereAnd(attribute.PetitionsSigned, "=", true);
               String strWhere1 = StringFromExists(context, assignment.SetSqlSelect_Table(), assignment.strWhere);

               data.WhereNull(data.DeleteDate);
               data.WhereAnd(strWhere1);

               strDerivation = data.GetDerivation_Count();


               return strDerivation;
          }

          public string GetDer_PledgesDue(ExtCore.ExtCore_DescObj descobj)
          {
               string strDerivation;
               string strWhere = "";
               string strWhere2;
               TrlCore_SqlTable_PledgeDetail data_pledgedetail = new TrlCore_SqlTable_PledgeDetail(context);
               data_pledgedetail.TableNameAs = "TB052839";
               data_pledgedetail.Join_PledgeHeader();

               if (descobj.WhereEventID != 0)
               {
                    strWhere = StringFromRelationAnd(context, strWhere, data_pledgedetail.sqlpledgeheader.EventId, "=", descobj.WhereEventID);
               }

               if (descobj.WhereDateFixed == true)
               {
                    if (descobj.WhereDateFromNullValue == false)
                    {
                         strWhere = StringFromDateFromAnd(context, strWhere, data_pledgedetail.DateDue, descobj.WhereDateFrom.Date);
                    }
                    if (descobj.WhereDateToNullValue == false)
                    {
                         strWhere = StringFromDateToAnd(context, strWhere, data_pledgedetail.DateDue, descobj.WhereDateTo.Date);
                    }
               }
               else if (descobj.WhereDateSelection == (int)ExtCore.ExtCore_Enum_DateFilter.Custom
                      || descobj.WhereDateSelection == (int)ExtCore.ExtCore_Enum_DateFilter.CustomGroup
                      || descobj.WhereDateSelection == (int)ExtCore.ExtCore_Enum_DateFilter.OtherDay
                      || descobj.WhereDateSelection == (int)ExtCore.ExtCore_Enum_DateFilter.OtherWeek
                      || descobj.WhereDateSelection == (int)ExtCore.ExtCore_Enum_DateFilter.OtherMonth
                      || descobj.WhereDateSelection == (int)ExtCore.ExtCore_Enum_DateFilter.OtherQuarter
                      || descobj.WhereDateSelection == (int)ExtCore.ExtCore_Enum_DateFilter.OtherYear
                      || descobj.WhereDateSelection == (int)ExtCore.ExtCore_Enum_DateFilter.OtherYTD
                      )
               {
                    if (descobj.WhereDateFromNullValue == false)
                    {
                         strWhere = StringFromDateFromAnd(context, strWhere, data_pledgedetail.DateDue, descobj.WhereDateFrom.Date);
                    }
                    if (descobj.WhereDateToNullValue == false)
                    {
                         strWhere = StringFromDateToAnd(context, strWhere, data_pledgedetail.DateDue, descobj.WhereDateTo.Date);
                    }
               }
               else
               {
                    strWhere2 = ExtCore.ExtCore_DateRange.GetSql_Selection(this.context, data_pledgedetail.DateDue.SqlColName, descobj.WhereDateSelection);
                    strWhere2 = ExtCore.ExtCore_DateRange.GetSql_ReplaceVariables(this.context, strWhere2);
                    strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strWhere2);
               }
               if (descobj.Where != null)
               {
                    strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, descobj.Where);
               }

               strDerivation = "(SELECT SUM (" + data_pledgedetail.Amount.SqlColName + "-" + data_pledgedetail.AmountReceived.SqlColName + "-" + data_pledgedetail.AmountWrittenOff.SqlColName + ") " + data_pledgedetail.GetSql_FromClause() + " " + data_pledgedetail.SetSqlSelect_Table_Join();
               if (strWhere != "")
               {
                    strDerivation = strDerivation + " WHERE " + strWhere;
               }

               strDerivation = strDerivation + ")";
               ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - strDerivation = \"" + strDerivation + "\"");
               TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strDerivation, ExtCore.ExtCore_Debug.GetSourceLoc());

               return strDerivation;
          }

          public string GetDer_PurchasedLeads_Capterra()
          {
               string strDerivation;
               string strWhere1;
               string strWhere2;


               TrlCore_SqlTable_Voter data = new TrlCore_SqlTable_Voter(context);

               strWhere1 = GetDer_FilteredVoter_CreateDate(data, PurchasedLeads_Capterra);

               strWhere2 = StringFromRelation(context, data.ContactId, "=", "CL043307", false);
               strWhere2 = StringFromRelationAnd(context, strWhere2, "CL043305", "=", 10421);
               strWhere2 = StringFromExists(context, "TB043304", strWhere2);

               strWhere1 = StringFromAnd(context, strWhere1, strWhere2);

               strDerivation = "(SELECT COUNT (*) " + data.GetSql_FromClause() + " WHERE " + strWhere1 + ")";

               return strDerivation;
          }

          public string GetDer_PurchasedLeads_SoftwareAdvice()
          {
               string strDerivation;
               string strWhere1;
               string strWhere2;


               TrlCore_SqlTable_Voter data = new TrlCore_SqlTable_Voter(context);

               strWhere1 = GetDer_FilteredVoter_CreateDate(data, PurchasedLeads_Capterra);

               strWhere2 = StringFromRelation(context, data.ContactId, "=", "CL043307", false);
               strWhere2 = StringFromRelationAnd(context, strWhere2, "CL043305", "=", 10422);
               strWhere2 = StringFromExists(context, "TB043304", strWhere2);

               strWhere1 = StringFromAnd(context, strWhere1, strWhere2);


               strDerivation = "(SELECT COUNT (*) " + data.GetSql_FromClause() + " WHERE " + strWhere1 + ")";

               return strDerivation;
          }

          public string GetDer_RenewContributionTotal(ExtCore.ExtCore_DescObj descobj)
          {
               string strDerivation;

               TrlCore_SqlTable_Contribution data_contribution = new TrlCore_SqlTable_Contribution(context);
               data_contribution.TableNameAs = "TB047927";
               data_contribution.Join_Voter();

               string strWhere = GetDer_FilteredContribution(data_contribution, descobj);

               strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, data_contribution.RenewalPayment, "=", true);

               strDerivation = "(SELECT SUM (" + data_contribution.AmountAfterRefunds.SqlColName + ") " + data_contribution.GetSql_FromClause();
               if (strWhere != "")
               {
                    strDerivation = strDerivation + " WHERE " + strWhere;
               }

               strDerivation = strDerivation + ")";

               TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strDerivation, ExtCore.ExtCore_Debug.GetSourceLoc());
               return strDerivation;
          }

          public string GetDer_RenewContributionTotal_CampaignManager(ExtCore.ExtCore_DescObj descobj)
          // Campaign Manager, AccountTypeId in (47838 <--Candidate Campaign Non-Incumbent, 47777 <--Candidate Campaign Incumbent, 47781 <--Ballot Question Campaign) and contribution Renewal payment=1. Sum the amount after refunds in the TB047927 table for these committees
          {
               string strDerivation;
               List<int> listIntAccount = new List<int>();
               TrlCore_SqlTable_Contribution data_contribution = new TrlCore_SqlTable_Contribution(context);
               data_contribution.TableNameAs = "TB047927";
               data_contribution.Join_Voter();
               data_contribution.sqlvoter.Join_Organization();

               string strWhere = GetDer_FilteredContribution(data_contribution, descobj);

               strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, data_contribution.RenewalPayment, "=", true);

               listIntAccount.Add(47838);
               listIntAccount.Add(47777);
               listIntAccount.Add(47781);
               String strAccountFilter = ExtCore_SqlTable.StringFromIn(context, "CL004957", listIntAccount);
               strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strAccountFilter);

               ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + "\n" + strWhere);

               strDerivation = "(SELECT SUM (" + data_contribution.AmountAfterRefunds.SqlColName + ") " + data_contribution.GetSql_FromClause();
               strDerivation = strDerivation + " " + data_contribution.SetSqlSelect_Table_Join();
               if (strWhere != "")
               {
                    strDerivation = strDerivation + " WHERE " + strWhere;
               }

               strDerivation = strDerivation + ")";

               ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + "\n" + strDerivation);

               TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strDerivation, ExtCore.ExtCore_Debug.GetSourceLoc());
               return strDerivation;
          }

          public string GetDer_RenewContributionTotal_NonProfitManager(ExtCore.ExtCore_DescObj descobj)
          // AccountTypeId in (47839 <--Independent Expenditure:, 47782 <--Independent Expenditure with Entity Contrib, 47776 <--Independent Expenditure with Limited Contrib)
          // Non-Profit Manager, AccountTypeId in (Independent Expenditure: = 47839, Independent Expenditure with Entity Contrib = 47782, Independent Expenditure with Limited Contrib = 47776) and contribution Renewal payment=1. Sum the amount after refunds in the TB047927 table for these committees

          {
               string strDerivation;
               List<int> listIntAccount = new List<int>();
               TrlCore_SqlTable_Contribution data_contribution = new TrlCore_SqlTable_Contribution(context);
               data_contribution.TableNameAs = "TB047927";
               data_contribution.Join_Voter();
               data_contribution.sqlvoter.Join_Organization();

               string strWhere = GetDer_FilteredContribution(data_contribution, descobj);

               strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, data_contribution.RenewalPayment, "=", true);

               listIntAccount.Add(47839);
               listIntAccount.Add(47782);
               listIntAccount.Add(47776);
               String strAccountFilter = ExtCore_SqlTable.StringFromIn(context, "CL004957", listIntAccount);
               strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strAccountFilter);

               strDerivation = "(SELECT SUM (" + data_contribution.AmountAfterRefunds.SqlColName + ") " + data_contribution.GetSql_FromClause();
               strDerivation = strDerivation + " " + data_contribution.SetSqlSelect_Table_Join();
               if (strWhere != "")
               {
                    strDerivation = strDerivation + " WHERE " + strWhere;
               }

               strDerivation = strDerivation + ")";

               TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strDerivation, ExtCore.ExtCore_Debug.GetSourceLoc());
               return strDerivation;
          }
     }
}
