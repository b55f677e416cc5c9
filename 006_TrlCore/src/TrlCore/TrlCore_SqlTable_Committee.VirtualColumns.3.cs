/*
 * Builds SQL text for computed columns of the committee table; nothing here runs a query, each
 * method only returns a parenthesized expression or scalar subquery for a caller to embed in a
 * SELECT. The contribution totals set up a Contribution helper with an alias and joins to voter
 * and organization. They take a base filter from GetDer_FilteredContribution, AND on extra
 * conditions, and wrap the result in SUM. The voter-created counts pair a create-date filter from
 * GetDer_FilteredVoter_CreateDate with an EXISTS test on TB043304 and wrap that in COUNT(*). The
 * service and SMS figures combine base.GetSql_Sum subqueries and this row's columns with
 * arithmetic or CASE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using ExtCore;
//**// IMPORTS_REPLACE_POINT

namespace TrlCore
   {
   public partial class TrlCore_SqlTable_Committee : TrlCore_SqlTable
      { // Virtual columns
      /// <summary>
      /// Sums AmountAfterRefunds over renewal contributions whose organization value in CL004957 is
      /// null or outside the eight codes listed below. For example, a renewal row with 47779 is
      /// excluded and one with no organization value is included. The optional descobj is passed
      /// through to GetDer_FilteredContribution.
      /// </summary>
      public String GetDer_RenewContributionTotal_Other(/*opt*/ ExtCore_DescObj descobj)
         {
         String retval
            ,a2
            ,t2
            ,t3
            ;
         List<int> a3 = new List<int>();
         TrlCore_SqlTable_Contribution tcon = new TrlCore_SqlTable_Contribution(this.context);
         // The alias is set before any column or clause text is read from tcon, so every string
         // built from tcon below is produced with the alias in place.
         tcon.TableNameAs = "TB047927";
         tcon.Join_Voter(); 
         tcon.sqlvoter.JoinOuter_Organization();
         a2 = GetDer_FilteredContribution(tcon
            ,descobj
            );
         // ANDs RenewalPayment = true onto the base filter, so only renewal payments are summed.
         a2 = StringFromRelationAnd(this.context, a2, tcon.RenewalPayment, "=", true);//For FY1920 only to fix issue.
         t2 = StringFromNull(this.context, "CL004957");
         a3.Add(Convert.ToInt32("47839")); // Partnership-Forprofit
         a3.Add(Convert.ToInt32("47782")); // PA Non-Profit
         a3.Add(Convert.ToInt32("47776")); // For Profit
         a3.Add(Convert.ToInt32("47779")); // PAC (fed or state)
         a3.Add(Convert.ToInt32("47838")); // Sole Proprietor
         a3.Add(Convert.ToInt32("47777")); // Federal Government
         a3.Add(Convert.ToInt32("47781")); // PA Gov or Muni
         a3.Add(Convert.ToInt32("47780")); // Political Party
         // In SQL, a NOT IN test on a NULL value is unknown rather than true, so rows with a null
         // CL004957 would be dropped without the null branch ORed in next.
         t3 = StringFromNotIn(this.context, "CL004957", a3);
         t2 = StringFromOr(this.context, t2, t3);
         // The combined organization test is ANDed onto the filter; with an empty base filter the
         // result depends on how StringFromAnd treats an empty operand.
         a2 = StringFromAnd(this.context, a2, t2);
         retval = "(SELECT SUM (" + tcon.AmountAfterRefunds.SqlColName + ") " + tcon.GetSql_FromClause();
         retval = retval + " " + tcon.SetSqlSelect_Table_Join();
         // When the filter string is empty, no WHERE is added and the SUM covers every row of the
         // FROM clause and joins.
         if(a2 != "")
            { // attach search condition
            retval = retval + " WHERE " + a2;
            }
         retval += ")";
         ExtCore_Console.WriteLine(this.context, ExtCore_Debug.GetSourceLoc() + "\n" + retval); //debug only
         TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(this.context, retval, ExtCore_Debug.GetSourceLoc()); //debug only
         return retval;
         }//GetDer_RenewContributionTotal_Other

      /// <summary>
      /// Same SUM over renewal contributions as the method above, but it keeps only rows whose
      /// CL004957 is one of the two listed codes. It uses Join_Organization rather than the outer
      /// join, and an IN test cannot match a null value in any case.
      /// </summary>
      public String GetDer_RenewContributionTotal_PacManager(/*opt*/ ExtCore_DescObj descobj)
         {
         String retval
            ,a2
            ,t3
            ;
         List<int> a3 = new List<int>();
         TrlCore_SqlTable_Contribution tcon = new TrlCore_SqlTable_Contribution(this.context);
         tcon.TableNameAs = "TB047927";
         tcon.Join_Voter(); 
         tcon.sqlvoter.Join_Organization();
         a2 = GetDer_FilteredContribution(tcon
            ,descobj
            );
         a2 = StringFromRelationAnd(this.context, a2, tcon.RenewalPayment, "=", true);//For FY1920 only to fix issue.
         a3.Add(Convert.ToInt32("47779")); // PAC (fed or state)
         a3.Add(Convert.ToInt32("47780")); // Political Party
         // StringFromIn gives the opposite test to the NOT IN in the method above, so a code that
         // appears in both lists is counted here and not there.
         t3 = StringFromIn(this.context, "CL004957", a3);
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT SUM (" + tcon.AmountAfterRefunds.SqlColName + ") " + tcon.GetSql_FromClause();
         retval = retval + " " + tcon.SetSqlSelect_Table_Join();
         if(a2 != "")
            { // attach search condition
            retval = retval + " WHERE " + a2;
            }
         retval += ")";
         TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(this.context, retval, ExtCore_Debug.GetSourceLoc()); //debug only
         return retval;
         }//GetDer_RenewContributionTotal_PacManager

      public String GetDer_ServiceBalance()
         {
         // Payments minus invoices, each built as its own sum subquery. For example, payments of
         // 500 and invoices of 320 give 180.
         String retval = ("(" + this.GetDer_ServicePaymentTotal() + " - " + this.GetDer_ServiceInvoiceTotal() + ")");
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(this.context, retval, ExtCore_Debug.GetSourceLoc()); //debug only
         return retval;
         }//GetDer_ServiceBalance()

      public String GetDer_ServiceInvoiceTotal()
         {
         // Delegates to the base class sum builder with table TB050870 and two of its columns; the
         // last argument is passed as null.
         String retval = base.GetSql_Sum("TB050870"
            ,"CL050877"
            ,"CL050873"
            ,null
            );
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(this.context, retval, ExtCore_Debug.GetSourceLoc()); //debug only
         return retval;
         }//GetDer_ServiceInvoiceTotal()

      public String GetDer_ServicePaymentTotal()
         {
         // Built the same way as the invoice total, but over table TB050889 and its columns.
         String retval = base.GetSql_Sum("TB050889"
            ,"CL050890"
            ,"CL050892"
            ,null
            );
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(this.context, retval, ExtCore_Debug.GetSourceLoc()); //debug only
         return retval;
         }//GetDer_ServicePaymentTotal()

      public String GetDer_SmsAvailable()
         {
         // Purchased total minus this row's used, reserved and pending counts. For example, 1000
         // purchased with 200 used, 50 reserved and 30 pending gives 720.
         return "(" + this.GetDer_SmsPurchased() + "-" + this.SmsUsed.SqlColName 
            + "-" + this.SmsReserved.SqlColName + "-" + this.SmsPending.SqlColName 
            + ")";
         }//GetDer_SmsAvailable()

      public String GetDer_SmsPurchased()
         {
         // The sum subquery over TB050799 supplies the purchased figure used by
         // GetDer_SmsAvailable.
         return base.GetSql_Sum("TB050799"
            ,"CL050802"
            ,"CL050803",null
            );
         }//GetDer_SmsPurchased()

      public String GetDer_SmsStoreActive()
         {
         // Gives 1 when the row has a store id and 0 when it is NULL.
         return "(CASE WHEN " + this.SmsStoreId.SqlColName + " IS NULL THEN 0 ELSE 1 END)";
         }//GetDer_SmsStoreActive()

      /// <summary>
      /// Counts voters without a delete date that have at least one attribute assignment whose
      /// attribute has TargetAudience set.
      /// </summary>
      public String GetDerivation_TargetContactCount() 
         {
         String retval;
         TrlCore_SqlTable_Voter ttc = new TrlCore_SqlTable_Voter(this.context);
         TrlCore_SqlTable_VoterAttributeAssignment ttaa = new TrlCore_SqlTable_VoterAttributeAssignment(this.context);
         TrlCore_SqlTable_VoterAttribute tta = ttaa.Join_Attribute();
         ttaa.Where(ttaa.ContactId,"=",ttc.ContactId);
         ttaa.WhereAnd(tta.TargetAudience,"=",true);
         // The EXISTS string only tests for a match, so a voter with several target attributes is
         // still counted once.
         retval = ExtCore_SqlTable.StringFromExists(this.context,ttaa.SetSqlSelect_Table(),ttaa.strWhere);
         ttc.WhereNull(ttc.DeleteDate);
         // The EXISTS condition is ANDed after the delete-date null test, so both conditions apply
         // to the voter count built next.
         ttc.WhereAnd(retval);
         retval = ttc.GetDerivation_Count();
         return retval;
         }//GetDerivation_TargetContactCount()

      public String GetDer_TwilioAccountDefined()
         {
         // Gives 0 only when CL050685 equals the empty string, and 1 in every other case.
         return "(CASE WHEN CL050685 = '' THEN 0 ELSE 1 END)";
         }//GetDer_TwilioAccountDefined()

      public String GetDer_VotersCreated()
         {
         String retval
            ,a2
            ;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         // The create-date filter is built against tv and this row's VotersCreated column.
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated);
         // WHERE is appended without checking the filter, so this relies on
         // GetDer_FilteredVoter_CreateDate returning a non-empty condition; the contribution
         // methods check for an empty filter instead.
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated()

      public String GetDer_VotersCreated_Consultant()
         {
         String retval
            ,a2, t2, t3
            ;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated_WebReqDemo_Campaign);
         // Links a TB043304 row to the counted voter by matching CL043307 to the voter's
         // ContactId.
         t2 = StringFromRelation(this.context, tv.ContactId, "=", "CL043307", false);
         t2 = StringFromRelationAnd(this.context, t2, "CL043305","=",Convert.ToInt32("10353"));//REQUESTED DEMO - CONSULTANT EMAIL
         // Wraps the link and code tests in EXISTS, so a voter with several matching TB043304 rows
         // still counts once.
         t3 = StringFromExists(this.context, "TB043304", t2);
         // The date filter and the EXISTS test must both hold for a voter to be counted.
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated_Consultant()

      public String GetDer_VotersCreated_PhoneCall()
         {
         String retval
            ,a2, t2, t3
            ;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         // Same pattern as the method above, with a different single code required in CL043305.
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated_WebReqDemo_Campaign);
         t2 = StringFromRelation(this.context, tv.ContactId, "=", "CL043307", false);
         t2 = StringFromRelationAnd(this.context, t2, "CL043305","=",Convert.ToInt32("10349"));//REQUESTED DEMONSTRATION - FACEBOOK/INSTAGRAM
         t3 = StringFromExists(this.context, "TB043304", t2);
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated_PhoneCall()

      public String GetDer_VotersCreated_WebReqDemo_Ad_Bing()
         {
         String retval
            ,a2
            ,t2, t3
            ;
         List<int> a3;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         // Like the single-code counts, but CL043305 may hold any of the three codes listed below.
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated_WebReqDemo_Ad_Bing);
         t2 = StringFromRelation(this.context, tv.ContactId, "=", "CL043307", false);
         a3 = new List<int>();
         a3.Add(Convert.ToInt32("10992"));     // Bing.com - Solvino - 202 131
         a3.Add(Convert.ToInt32("10994"));     // Bing.com - CampaignElements, 18747, CodeGen - 202 041
         a3.Add(Convert.ToInt32("10993"));     // Bing.com - CampaignElements, 18747, CodeGen - 202 040
         // StringFromInAnd ANDs the IN list onto the contact link, so the matching TB043304 row
         // must belong to the voter and carry one of the listed codes.
         t2 = StringFromInAnd(this.context,t2, "CL043305", a3);
         t3 = StringFromExists(this.context, "TB043304", t2);
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated_WebReqDemo_Ad_Bing()

      public String GetDer_VotersCreated_WebReqDemo_Ad_Capterra()
         {
         String retval
            ,a2
            ,t2, t3
            ;
         List<int> a3;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         // Same pattern as the Bing count, with a two-code list.
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated_WebReqDemo_Ad_Capterr);
         t2 = StringFromRelation(this.context, tv.ContactId, "=", "CL043307", false);
         a3 = new List<int>();
         a3.Add(Convert.ToInt32("10968"));     // capterra.com - Solvino - 202 131
         a3.Add(Convert.ToInt32("10967"));     // capterra.com - Capterra, 13709, CodeGen - 202 040
         t2 = StringFromInAnd(this.context,t2, "CL043305", a3);
         t3 = StringFromExists(this.context, "TB043304", t2);
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated_WebReqDemo_Ad_Capterra()

      public String GetDer_VotersCreated_WebReqDemo_Ad_Google()
         {
         String retval
            ,a2
            ,t2, t3
            ;
         List<int> a3;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         // Same pattern as the Bing count, with seven codes; a voter matching any one of them is
         // counted.
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated_WebReqDemo_Ad_Google);
         t2 = StringFromRelation(this.context, tv.ContactId, "=", "CL043307", false);
         a3 = new List<int>();
         a3.Add(Convert.ToInt32("10332"));     // google - Solvino - 202 131
         a3.Add(Convert.ToInt32("10412"));     // google - annual Compliance Reporting - Solvino - 202 127
         a3.Add(Convert.ToInt32("10413"));     // google - annual Compliance Reporting - Solvino - 202 128
         a3.Add(Convert.ToInt32("10414"));     // google - annual Compliance Reporting - Solvino - 202 129
         a3.Add(Convert.ToInt32("10333"));     // google - annual Compliance Reporting - Solvino - 202 133
         a3.Add(Convert.ToInt32("10292"));     // google - CampaignElements, 13707, CodeGen - 202 041
         a3.Add(Convert.ToInt32("10290"));     // google - CampaignElements, 13707, CodeGen - 202 040
         t2 = StringFromInAnd(this.context,t2, "CL043305", a3);
         t3 = StringFromExists(this.context, "TB043304", t2);
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated_WebReqDemo_Ad_Google()

      public String GetDer_VotersCreated_WebReqDemo_Campaign()
         {
         String retval
            ,a2
            ,t2, t3
            ;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         // Single-code variant with code 10341, built the same way as the consultant count.
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated_WebReqDemo_Campaign);
         t2 = StringFromRelation(this.context, tv.ContactId, "=", "CL043307", false);
         t2 = StringFromRelationAnd(this.context, t2, "CL043305","=",Convert.ToInt32("10341"));//REQUESTED DEMO - CAMPAIGN STAFF
         t3 = StringFromExists(this.context, "TB043304", t2);
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated_WebReqDemo_Campaign()

      public String GetDer_VotersCreated_WebReqDemo_ContactUs()
         {
         String retval
            ,a2
            ,t2, t3
            ;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         // Single-code variant with code 10364 and its own date column.
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated_WebReqDemo_ContactUs);
         t2 = StringFromRelation(this.context, tv.ContactId, "=", "CL043307", false);
         t2 = StringFromRelationAnd(this.context, t2, "CL043305","=",Convert.ToInt32("10364"));//Contact Us
         t3 = StringFromExists(this.context, "TB043304", t2);
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated_WebReqDemo_ContactUs()

      public String GetDer_VotersCreated_WebReqDemo_Legacy()
         {
         String retval
            ,a2
            ,t2, t3
            ;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         // Single-code variant with code 10352 and its own date column.
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated_WebReqDemo_Legacy);
         t2 = StringFromRelation(this.context, tv.ContactId, "=", "CL043307", false);
         t2 = StringFromRelationAnd(this.context, t2, "CL043305","=",Convert.ToInt32("10352"));//REQUESTED DEMONSTRATION - LEGACY
         t3 = StringFromExists(this.context, "TB043304", t2);
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated_WebReqDemo_Legacy()

      public String GetDer_VotersCreated_WebReqDemo_Lori()
         {
         String retval
            ,a2
            ,t2, t3
            ;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         // Single-code variant with code 10393 and its own date column.
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated_WebReqDemo_Lori);
         t2 = StringFromRelation(this.context, tv.ContactId, "=", "CL043307", false);
         t2 = StringFromRelationAnd(this.context, t2, "CL043305","=",Convert.ToInt32("10393"));//REQUESTED DEMO
         t3 = StringFromExists(this.context, "TB043304", t2);
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated_WebReqDemo_Lori()

      public String GetDer_VotersCreated_WebReqDemo_NonProfit()
         {
         String retval
            ,a2
            ,t2, t3
            ;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         // Single-code variant with code 10343 and its own date column.
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated_WebReqDemo_NonProfit);
         t2 = StringFromRelation(this.context, tv.ContactId, "=", "CL043307", false);
         t2 = StringFromRelationAnd(this.context, t2, "CL043305","=",Convert.ToInt32("10343"));//REQUESTED DEMONSTRATION - NONPROFIT STAFF
         t3 = StringFromExists(this.context, "TB043304", t2);
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated_WebReqDemo_NonProfit()

      public String GetDer_VotersCreated_WebReqDemo_PAC()
         {
         String retval
            ,a2
            ,t2, t3
            ;
         TrlCore_SqlTable_Voter tv = new TrlCore_SqlTable_Voter(this.context);
         // Single-code variant with code 10342 and its own date column.
         a2 = this.GetDer_FilteredVoter_CreateDate(tv,this.VotersCreated_WebReqDemo_PAC);
         t2 = StringFromRelation(this.context, tv.ContactId, "=", "CL043307", false);
         t2 = StringFromRelationAnd(this.context, t2, "CL043305","=",Convert.ToInt32("10342"));//REQUESTED DEMO - PAC STAFF
         t3 = StringFromExists(this.context, "TB043304", t2);
         a2 = StringFromAnd(this.context, a2, t3);
         retval = "(SELECT COUNT (*) " + tv.GetSql_FromClause() + " WHERE " + a2 + ")";
         return retval;
         }//GetDer_VotersCreated_WebReqDemo_PAC()
      #region StaticData
      /// <summary>
      /// Static, so one instance is shared by every committee table object; readonly only keeps the
      /// reference from being reassigned.
      /// </summary>
      static readonly private ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
      
      #endregion StaticData
      }//TrlCore_SqlTable_Committee
   }//Namespace
