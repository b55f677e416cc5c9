/*
 * Builds SQL text for derived committee figures. Each public GetDer_ method returns a
 * parenthesized scalar subquery: a COUNT(*) of demo rows, a SUM of expenditure amounts, or a voter
 * count, which a larger select can embed as a column. Demo counts start from a
 * TrlCore_SqlTable_Demo aliased TB050009 and take their base filter from GetDer_FilteredDemo with
 * a demo descriptor. They then AND on a product id, a DateLicenseStart test on the voter's
 * organization, and EXISTS or NOT EXISTS subqueries over TB043304 keyed by CL043307 and CL043305.
 * Expenditure totals share GetDer_FilteredExpenditure, and GetDer_FilteredContribution turns a
 * descriptor's committee, event, election and date settings into a WHERE fragment for contribution
 * queries.
 */
#pragma warning disable 1591

namespace TrlCore
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ExtCore;

    public partial class TrlCore_SqlTable_Committee : TrlCore_SqlTable
    {
        /// <summary>
        /// Products a demo is booked for (Demo.ProductId): the product ids of the three editions.
        /// </summary>
        public enum ENUMProductType
        {
            TCM = 43957,
            TCP = 43958,
            PAC = 44182,
        }

        /// <summary>
        /// Preference attributes of a demo's contact, as AttributeId (CL043305) of the voter
        /// attribute assignment table TB043304.
        /// </summary>
        public enum ENUMVoterPreferenceValues
        {
            Support = 59871,
            LeaningSupport = 59872,
            Undecided = 59873,
            LeaningOppose = 59874,
            Other = 59875,
        }

        // prime derivations

        public string GetDer_DemosConverted_NonProfitManager_Capterra()
        {
            // Each call builds its own demo table object, aliased TB050009. The voter join and the
            // outer organization join make sqlvoter.sqlorg available for the license test below.
            TrlCore_SqlTable_Demo sqldemo1 = new TrlCore_SqlTable_Demo(context);
            sqldemo1.TableNameAs = "TB050009";
            sqldemo1.Join_Voter();
            // The organization join is outer, so its columns are null when a voter has no
            // organization row. The not-null test on DateLicenseStart then drops such demos along
            // with those whose organization has no license start.
            sqldemo1.sqlvoter.JoinOuter_Organization();

            // The base condition comes from GetDer_FilteredDemo with the DemosCompleted
            // descriptor. Every later StringFrom...And call appends one more condition to it.
            string strderdemosconverted = GetDer_FilteredDemo(sqldemo1, DemosCompleted);
            strderdemosconverted = StringFromRelationAnd(context, strderdemosconverted, sqldemo1.ProductId, "=", (int)ENUMProductType.TCP);
            strderdemosconverted = StringFromNotNullAnd(context, strderdemosconverted, sqldemo1.sqlvoter.sqlorg.DateLicenseStart);

            // The subquery's WHERE begins by matching column CL043307 to the outer demo's VoterId.
            // The false argument is passed as in every such call in this file.
            String strderwhere2 = StringFromRelation(context, sqldemo1.VoterId, "=", "CL043307", false);

            List<int> intList = new List<int>();
            intList.Add((int)ENUMVoterPreferenceValues.Support);
            intList.Add((int)ENUMVoterPreferenceValues.LeaningSupport);
            // Attribute must be Support or LeaningSupport, giving CL043305 IN (59871, 59872).
            strderwhere2 = StringFromInAnd(context, strderwhere2, "CL043305", intList);

            // A demo counts only if its voter has at least one TB043304 row carrying one of those
            // attributes.
            string strderexists = StringFromExists(context, "TB043304", strderwhere2);

            strderdemosconverted = StringFromAnd(context, strderdemosconverted, strderexists);

            // The FROM clause is followed by the join text from SetSqlSelect_Table_Join, so the
            // voter and organization columns used in the WHERE are in scope. COUNT(*) yields 0
            // when nothing matches.
            return "(SELECT COUNT (*) " + sqldemo1.GetSql_FromClause() + " " + sqldemo1.SetSqlSelect_Table_Join() + " WHERE " + strderdemosconverted + ")";
        }

        /// <summary>
        /// Uses the same demo, product and license filter as the Capterra variant, but excludes
        /// voters instead of requiring them.
        /// </summary>
        public string GetDer_DemosConverted_NonProfitManager_Other()
        {
            TrlCore_SqlTable_Demo sqldemo1 = new TrlCore_SqlTable_Demo(context);
            sqldemo1.TableNameAs = "TB050009";
            sqldemo1.Join_Voter();
            sqldemo1.sqlvoter.JoinOuter_Organization();

            string strderdemosconverted = GetDer_FilteredDemo(sqldemo1, DemosCompleted);
            strderdemosconverted = StringFromRelationAnd(context, strderdemosconverted, sqldemo1.ProductId, "=", (int)ENUMProductType.TCP);
            strderdemosconverted = StringFromNotNullAnd(context, strderdemosconverted, sqldemo1.sqlvoter.sqlorg.DateLicenseStart);

            // Correlation and IN list for the subquery that is negated below.
            string strderwhere = StringFromRelation(context, sqldemo1.VoterId, "=", "CL043307", false);

            List<int> intList = new List<int>();
            intList.Add((int)ENUMVoterPreferenceValues.LeaningOppose);
            intList.Add((int)ENUMVoterPreferenceValues.Support);
            intList.Add((int)ENUMVoterPreferenceValues.LeaningSupport);
            strderwhere = StringFromInAnd(context, strderwhere, "CL043305", intList);

            string strderexists = StringFromExists(context, "TB043304", strderwhere);

            // NOT EXISTS means a demo counts only when its voter has no LeaningOppose, Support or
            // LeaningSupport row. For example, a voter whose attributes are {Undecided} counts,
            // {Undecided, Support} does not, and a voter with no attribute rows at all counts.
            string strdernotexists = StringFromNot(context, strderexists);

            strderdemosconverted = StringFromAnd(context, strderdemosconverted, strdernotexists);

            return "(SELECT COUNT (*) " + sqldemo1.GetSql_FromClause() + " " + sqldemo1.SetSqlSelect_Table_Join() + " WHERE " + strderdemosconverted + ")";
        }

        /// <summary>
        /// Same converted-demo filter, but requires a LeaningOppose attribute.
        /// </summary>
        public string GetDer_DemosConverted_NonProfitManager_SA()
        {
            TrlCore_SqlTable_Demo sqldemo1 = new TrlCore_SqlTable_Demo(context);
            sqldemo1.TableNameAs = "TB050009";
            sqldemo1.Join_Voter();
            sqldemo1.sqlvoter.JoinOuter_Organization();

            string strderdemosconverted = GetDer_FilteredDemo(sqldemo1, DemosCompleted);
            strderdemosconverted = StringFromRelationAnd(context, strderdemosconverted, sqldemo1.ProductId, "=", (int)ENUMProductType.TCP);
            strderdemosconverted = StringFromNotNullAnd(context, strderdemosconverted, sqldemo1.sqlvoter.sqlorg.DateLicenseStart);

            String strderwhere = StringFromRelation(context, sqldemo1.VoterId, "=",
                "CL043307", false);
            // A single equality on LeaningOppose (59874) is used here instead of an IN list.
            strderwhere = StringFromRelationAnd(context, strderwhere, "CL043305", "=", (int)ENUMVoterPreferenceValues.LeaningOppose);

            string strderexists = StringFromExists(context, "TB043304", strderwhere);
            strderdemosconverted = StringFromAnd(context, strderdemosconverted, strderexists);

            return "(SELECT COUNT (*) " + sqldemo1.GetSql_FromClause() + " " + sqldemo1.SetSqlSelect_Table_Join() + " WHERE " + strderdemosconverted + ")";
        }

        /// <summary>
        /// Counts completed PAC-product demos whose voter's organization has a license start. No
        /// attribute test is applied.
        /// </summary>
        public string GetDer_DemosConverted_PacManager()
        {
            TrlCore_SqlTable_Demo sqldemoconverted = new TrlCore_SqlTable_Demo(context);
            sqldemoconverted.TableNameAs = "TB050009";
            sqldemoconverted.Join_Voter();
            sqldemoconverted.sqlvoter.JoinOuter_Organization();

            string strderdemosconverted = GetDer_FilteredDemo(sqldemoconverted, DemosCompleted);
            // PAC product id instead of TCP.
            strderdemosconverted = StringFromRelationAnd(context, strderdemosconverted, sqldemoconverted.ProductId, "=", (int)ENUMProductType.PAC);
            strderdemosconverted = StringFromNotNullAnd(context, strderdemosconverted, sqldemoconverted.sqlvoter.sqlorg.DateLicenseStart);

            return "(SELECT COUNT (*) " + sqldemoconverted.GetSql_FromClause() + " " + sqldemoconverted.SetSqlSelect_Table_Join() + " WHERE " + strderdemosconverted + ")";
        }

        /// <summary>
        /// Counts completed demos whose voter has an Undecided or Other attribute and an
        /// organization row with no license start. No product filter is applied here, unlike the
        /// other Undecided variants.
        /// </summary>
        public string GetDer_DemosUndecided()
        {
            TrlCore_SqlTable_Demo sqldemoundecided = new TrlCore_SqlTable_Demo(context);
            // No voter or organization join is made. The organization test is a separate EXISTS,
            // so the FROM clause is used on its own in the return.
            sqldemoundecided.TableNameAs = "TB050009";

            // Uses the DemosCompleted descriptor, whereas the other Undecided variants pass
            // DemosCompleted_NonProfitManager.
            string strderdemosundecided = GetDer_FilteredDemo(sqldemoundecided, DemosCompleted);

            List<int> intList = new List<int>();
            intList.Add((int)ENUMVoterPreferenceValues.Undecided);
            intList.Add((int)ENUMVoterPreferenceValues.Other);
            String strderwhere2 = StringFromRelation(context, sqldemoundecided.VoterId, "=", "CL043307", false);
            // Attribute must be Undecided or Other (59873, 59875).
            strderwhere2 = StringFromInAnd(context, strderwhere2, "CL043305", intList);

            string strderexists = StringFromExists(context, "TB043304", strderwhere2);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            TrlCore_SqlTable_Organization sqlorg = new TrlCore_SqlTable_Organization(context);
            // Correlates the organization table's VoterId with the outer demo's VoterId. This call
            // takes no false argument, unlike the TB043304 correlations.
            String strderwhereExists = StringFromRelation(context, sqlorg.VoterId, "=", sqldemoundecided.VoterId);
            // The license start must be null, the opposite of the converted counts. A voter with
            // no TB005181 row fails the EXISTS and is not counted.
            strderwhereExists = StringFromNullAnd(context, strderwhereExists, sqlorg.DateLicenseStart);
            string strderexists2 = StringFromExists(context, "TB005181", strderwhereExists);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists2);

            // COUNT(*) over the bare FROM clause. Both EXISTS subqueries refer back to the
            // TB050009 row.
            return "(SELECT COUNT (*) " + sqldemoundecided.GetSql_FromClause() + " WHERE " + strderdemosundecided + ")";
        }


        /// <summary>
        /// Same as GetDer_DemosUndecided but with the DemosCompleted_NonProfitManager descriptor
        /// and the TCM product.
        /// </summary>
        public string GetDer_DemosUndecided_CampaignManager()
        {
            TrlCore_SqlTable_Demo sqldemoundecided = new TrlCore_SqlTable_Demo(context);
            sqldemoundecided.TableNameAs = "TB050009";

            string strderdemosundecided = GetDer_FilteredDemo(sqldemoundecided, DemosCompleted_NonProfitManager);
            // Only TCM-product demos count.
            strderdemosundecided = StringFromRelationAnd(context, strderdemosundecided, sqldemoundecided.ProductId, "=", (int)ENUMProductType.TCM);

            List<int> intList = new List<int>();          
            intList.Add((int)ENUMVoterPreferenceValues.Undecided);
            intList.Add((int)ENUMVoterPreferenceValues.Other);
            String strderwhere2 = StringFromRelation(context, sqldemoundecided.VoterId, "=", "CL043307", false);
            strderwhere2 = StringFromInAnd(context, strderwhere2, "CL043305", intList);

            string strderexists = StringFromExists(context, "TB043304", strderwhere2);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            TrlCore_SqlTable_Organization sqlorg = new TrlCore_SqlTable_Organization(context);
            String strderwhereExists = StringFromRelation(context, sqlorg.VoterId, "=", sqldemoundecided.VoterId);
            strderwhereExists = StringFromNullAnd(context, strderwhereExists, sqlorg.DateLicenseStart);
            string strderexists2 = StringFromExists(context, "TB005181", strderwhereExists);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists2);

            return "(SELECT COUNT (*) " + sqldemoundecided.GetSql_FromClause() + " WHERE " + strderdemosundecided + ")";
        }

        /// <summary>
        /// Same as GetDer_DemosUndecided but with the DemosCompleted_NonProfitManager descriptor
        /// and the TCP product.
        /// </summary>
        public string GetDer_DemosUndecided_NonProfitManager()
        {
            TrlCore_SqlTable_Demo sqldemoundecided = new TrlCore_SqlTable_Demo(context);
            sqldemoundecided.TableNameAs = "TB050009";

            string strderdemosundecided = GetDer_FilteredDemo(sqldemoundecided, DemosCompleted_NonProfitManager);
            strderdemosundecided = StringFromRelationAnd(context, strderdemosundecided, sqldemoundecided.ProductId, "=", (int)ENUMProductType.TCP);

            List<int> intList = new List<int>();        
            intList.Add((int)ENUMVoterPreferenceValues.Undecided);
            intList.Add((int)ENUMVoterPreferenceValues.Other);
            String strderwhere2 = StringFromRelation(context, sqldemoundecided.VoterId, "=", "CL043307", false);
            strderwhere2 = StringFromInAnd(context, strderwhere2, "CL043305", intList);

            string strderexists = StringFromExists(context, "TB043304", strderwhere2);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            TrlCore_SqlTable_Organization sqlorg = new TrlCore_SqlTable_Organization(context);
            String strderwhereExists = StringFromRelation(context, sqlorg.VoterId, "=", sqldemoundecided.VoterId);
            strderwhereExists = StringFromNullAnd(context, strderwhereExists, sqlorg.DateLicenseStart);
            string strderexists2 = StringFromExists(context, "TB005181", strderwhereExists);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists2);

            return "(SELECT COUNT (*) " + sqldemoundecided.GetSql_FromClause() + " WHERE " + strderdemosundecided + ")";
        }

        /// <summary>
        /// Undecided TCP count that also requires a Support or LeaningSupport attribute.
        /// </summary>
        public string GetDer_DemosUndecided_NonProfitManager_Capterra()
        {
            TrlCore_SqlTable_Demo sqldemoundecided = new TrlCore_SqlTable_Demo(context);
            sqldemoundecided.TableNameAs = "TB050009";

            string strderdemosundecided = GetDer_FilteredDemo(sqldemoundecided, DemosCompleted_NonProfitManager);
            strderdemosundecided = StringFromRelationAnd(context, strderdemosundecided, sqldemoundecided.ProductId, "=", (int)ENUMProductType.TCP);

            String strderwhere = StringFromRelation(context, sqldemoundecided.VoterId, "=",
                  "CL043307", false);

            List<int> intList = new List<int>();
            intList.Add((int)ENUMVoterPreferenceValues.Support);
            intList.Add((int)ENUMVoterPreferenceValues.LeaningSupport);           
            strderwhere = StringFromInAnd(context, strderwhere, "CL043305",  intList);

            string strderexists = StringFromExists(context, "TB043304", strderwhere);
            // Two separate EXISTS clauses are ANDed, so different TB043304 rows may satisfy them.
            // The voter needs at least one Support/LeaningSupport row and at least one
            // Undecided/Other row. For example, {LeaningSupport, Other} counts, while {Support}
            // alone does not.
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            // The list and WHERE variables are rebuilt for the second EXISTS, on Undecided or
            // Other.
            intList = new List<int>();
            intList.Add((int)ENUMVoterPreferenceValues.Undecided);
            intList.Add((int)ENUMVoterPreferenceValues.Other);
            strderwhere = StringFromRelation(context, sqldemoundecided.VoterId, "=", "CL043307", false);
            strderwhere = StringFromInAnd(context, strderwhere, "CL043305", intList);
            strderexists = StringFromExists(context, "TB043304", strderwhere);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            TrlCore_SqlTable_Organization sqlorg = new TrlCore_SqlTable_Organization(context);
            String strderwhereExists = StringFromRelation(context, sqlorg.VoterId, "=", sqldemoundecided.VoterId);
            strderwhereExists = StringFromNullAnd(context, strderwhereExists, sqlorg.DateLicenseStart);
            // The organization test reuses strderexists, which has already been appended above.
            strderexists = StringFromExists(context, "TB005181", strderwhereExists);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            return "(SELECT COUNT (*) " + sqldemoundecided.GetSql_FromClause() + " WHERE " + strderdemosundecided + ")";
        }

        /// <summary>
        /// Undecided TCP count restricted to voters with no LeaningOppose, Support or
        /// LeaningSupport attribute.
        /// </summary>
        public string GetDer_DemosUndecided_NonProfitManager_Other()
        {
            TrlCore_SqlTable_Demo sqldemoundecided = new TrlCore_SqlTable_Demo(context);
            sqldemoundecided.TableNameAs = "TB050009";

            string strderdemosundecided = GetDer_FilteredDemo(sqldemoundecided, DemosCompleted_NonProfitManager);
            strderdemosundecided = StringFromRelationAnd(context, strderdemosundecided, sqldemoundecided.ProductId, "=", (int)ENUMProductType.TCP);

            String strderwhere = StringFromRelation(context, sqldemoundecided.VoterId, "=",
                  "CL043307", false);

            List<int> intList = new List<int>();
            intList.Add((int)ENUMVoterPreferenceValues.LeaningOppose);
            intList.Add((int)ENUMVoterPreferenceValues.Support);        
            intList.Add((int)ENUMVoterPreferenceValues.LeaningSupport);     
            strderwhere = StringFromInAnd(context, strderwhere, "CL043305",  intList);

            string strderexists = StringFromExists(context, "TB043304", strderwhere);
            // Combined with the EXISTS below, {Undecided} counts while {Other, LeaningOppose} does
            // not.
            string strdersnot = StringFromNot(context, strderexists);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strdersnot);

            intList = new List<int>();
            intList.Add((int)ENUMVoterPreferenceValues.Undecided);
            intList.Add((int)ENUMVoterPreferenceValues.Other);
            strderwhere = StringFromRelation(context, sqldemoundecided.VoterId, "=", "CL043307", false);
            strderwhere = StringFromInAnd(context, strderwhere, "CL043305", intList);
            strderexists = StringFromExists(context, "TB043304", strderwhere);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            TrlCore_SqlTable_Organization sqlorg = new TrlCore_SqlTable_Organization(context);
            String strderwhereExists = StringFromRelation(context, sqlorg.VoterId, "=", sqldemoundecided.VoterId);
            strderwhereExists = StringFromNullAnd(context, strderwhereExists, sqlorg.DateLicenseStart);
            strderexists = StringFromExists(context, "TB005181", strderwhereExists);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            return "(SELECT COUNT (*) " + sqldemoundecided.GetSql_FromClause() + " WHERE " + strderdemosundecided + ")";
        }

        /// <summary>
        /// Undecided TCP count that also requires a LeaningOppose attribute.
        /// </summary>
        public string GetDer_DemosUndecided_NonProfitManager_SA()
        {
            TrlCore_SqlTable_Demo sqldemoundecided = new TrlCore_SqlTable_Demo(context);
            sqldemoundecided.TableNameAs = "TB050009";

            string strderdemosundecided = GetDer_FilteredDemo(sqldemoundecided, DemosCompleted_NonProfitManager);
            strderdemosundecided = StringFromRelationAnd(context, strderdemosundecided, sqldemoundecided.ProductId, "=", (int)ENUMProductType.TCP);

            String strderwhere = StringFromRelation(context, sqldemoundecided.VoterId, "=",
                  "CL043307", false);
            strderwhere = StringFromRelationAnd(context, strderwhere, "CL043305", "=", (int)ENUMVoterPreferenceValues.LeaningOppose);

            string strderexists = StringFromExists(context, "TB043304", strderwhere);
            // As in the Capterra variant, the LeaningOppose row and the Undecided/Other row are
            // tested by separate EXISTS clauses, so both kinds of row must be present.
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            List<int> intList = new List<int>();
            intList.Add((int)ENUMVoterPreferenceValues.Undecided);
            intList.Add((int)ENUMVoterPreferenceValues.Other);
            strderwhere = StringFromRelation(context, sqldemoundecided.VoterId, "=", "CL043307", false);
            strderwhere = StringFromInAnd(context, strderwhere, "CL043305", intList);
            strderexists = StringFromExists(context, "TB043304", strderwhere);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            TrlCore_SqlTable_Organization sqlorg = new TrlCore_SqlTable_Organization(context);
            String strderwhereExists = StringFromRelation(context, sqlorg.VoterId, "=", sqldemoundecided.VoterId);
            strderwhereExists = StringFromNullAnd(context, strderwhereExists, sqlorg.DateLicenseStart);
            strderexists = StringFromExists(context, "TB005181", strderwhereExists);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            return "(SELECT COUNT (*) " + sqldemoundecided.GetSql_FromClause() + " WHERE " + strderdemosundecided + ")";
        }

        /// <summary>
        /// Undecided count for PAC-product demos, using the DemosCompleted_NonProfitManager
        /// descriptor.
        /// </summary>
        public string GetDer_DemosUndecided_PACManager()
        {
            TrlCore_SqlTable_Demo sqldemoundecided = new TrlCore_SqlTable_Demo(context);
            sqldemoundecided.TableNameAs = "TB050009";

            string strderdemosundecided = GetDer_FilteredDemo(sqldemoundecided, DemosCompleted_NonProfitManager);
            strderdemosundecided = StringFromRelationAnd(context, strderdemosundecided, sqldemoundecided.ProductId, "=", (int)ENUMProductType.PAC);

            List<int> intList = new List<int>();
            intList.Add((int)ENUMVoterPreferenceValues.Undecided);
            intList.Add((int)ENUMVoterPreferenceValues.Other);
            String strderwhere2 = StringFromRelation(context, sqldemoundecided.VoterId, "=", "CL043307", false);
            strderwhere2 = StringFromInAnd(context, strderwhere2, "CL043305", intList);

            string strderexists = StringFromExists(context, "TB043304", strderwhere2);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists);

            TrlCore_SqlTable_Organization sqlorg = new TrlCore_SqlTable_Organization(context);
            String strderwhereExists = StringFromRelation(context, sqlorg.VoterId, "=", sqldemoundecided.VoterId);
            strderwhereExists = StringFromNullAnd(context, strderwhereExists, sqlorg.DateLicenseStart);
            string strderexists2 = StringFromExists(context, "TB005181", strderwhereExists);
            strderdemosundecided = StringFromAnd(context, strderdemosundecided, strderexists2);

            return "(SELECT COUNT (*) " + sqldemoundecided.GetSql_FromClause() + " WHERE " + strderdemosundecided + ")";
        }

        /// <summary>
        /// Total amount spent.
        /// </summary>
        public string GetDer_ExpenditureTotal()
        {
            TrlCore_SqlTable_Expenditure sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            // The invoice and memo-payee joins are added before the filter is built, because
            // GetDer_FilteredExpenditure is handed this table object.
            sqlexpenditure.TableNameAs = "TB052682";
            sqlexpenditure.Join_Invoice();
            sqlexpenditure.Join_MemoPayee();

            // The filter comes from the ExpenditureTotal descriptor and may be an empty string.
            string strwhere = GetDer_FilteredExpenditure(sqlexpenditure, ExpenditureTotal);

            // Sums the Amount column. In SQL, SUM over no matching rows yields NULL, not 0.
            string strderexpendituretotal = "(SELECT SUM (" + sqlexpenditure.Amount.SqlColName + ") " + sqlexpenditure.GetSql_FromClause();

            // WHERE is added only for a non-empty filter, so an empty filter sums every row the
            // FROM clause yields.
            if (strwhere != "")
            {
                strderexpendituretotal = strderexpendituretotal + " WHERE " + strwhere;
            }

            strderexpendituretotal = strderexpendituretotal + ")";

            // The finished text and the caller's source location go to
            // SQLDerivationStringToTextFile_MarkOnly before the text is returned.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strderexpendituretotal, ExtCore_Debug.GetSourceLoc());
            return strderexpendituretotal;
        }

        /// <summary>
        /// Total user-defined expenditure.
        /// </summary>
        public string GetDer_ExpenditureTotalUser(ExtCore_DescDecimal descdecimal)
        {
            // Builds the same table setup as GetDer_ExpenditureTotal, but the filter comes from
            // the caller's descriptor.
            TrlCore_SqlTable_Expenditure sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlexpenditure.TableNameAs = "TB052682";
            sqlexpenditure.Join_Invoice();
            sqlexpenditure.Join_MemoPayee();

            string strwhere = GetDer_FilteredExpenditure(sqlexpenditure, descdecimal);

            // WHERE is appended here without checking the filter text.
            string strderexpendituretotaluser = "(SELECT SUM (" + sqlexpenditure.Amount.SqlColName + ") " + sqlexpenditure.GetSql_FromClause() + " WHERE " + strwhere + ")";

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strderexpendituretotaluser, ExtCore_Debug.GetSourceLoc());
            return strderexpendituretotaluser;
        }

        public string GetDer_ExpenditureTotalUser01()
        {
            // Each numbered wrapper passes its own descriptor field to
            // GetDer_ExpenditureTotalUser. This one passes ExpenditureTotalUser01.
            return GetDer_ExpenditureTotalUser(ExpenditureTotalUser01);
        }

        public string GetDer_ExpenditureTotalUser02()
        {
            return GetDer_ExpenditureTotalUser(ExpenditureTotalUser02);
        }

        public string GetDer_ExpenditureTotalUser03()
        {
            return GetDer_ExpenditureTotalUser(ExpenditureTotalUser03);
        }

        public string GetDer_ExpenditureTotalUser04()
        {
            return GetDer_ExpenditureTotalUser(ExpenditureTotalUser04);
        }

        /// <summary>
        /// Counts voters with no DeleteDate who have at least one attribute assignment whose
        /// attribute has FavorablesIndicator set to true.
        /// </summary>
        public string GetDer_FavorablesIdentified()
        {
            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

            TrlCore_SqlTable_VoterAttributeAssignment sqlvoterfavorablesassign = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            // Join_Attribute returns the attribute table, whose FavorablesIndicator column the
            // subquery filters on.
            TrlCore_SqlTable_VoterAttribute sqlvoterattribute0 = sqlvoterfavorablesassign.Join_Attribute();
            // Correlates each assignment's ContactId with the outer voter's ContactId, so the
            // EXISTS is evaluated per voter.
            sqlvoterfavorablesassign.Where(sqlvoterfavorablesassign.ContactId, "=", sqlvoter.ContactId);
            sqlvoterfavorablesassign.WhereAnd(sqlvoterattribute0.FavorablesIndicator, "=", true);
            // The EXISTS is built from the assignment table's select text plus the where string
            // accumulated on it by the two calls above.
            string strderexists = StringFromExists(context, sqlvoterfavorablesassign.SetSqlSelect_Table(), sqlvoterfavorablesassign.strWhere);
            // The null test comes first and the EXISTS is then appended to it with WhereAnd.
            sqlvoter.WhereNull(sqlvoter.DeleteDate);
            sqlvoter.WhereAnd(strderexists);

            // GetDerivation_Count turns the filtered voter table into the count text that is
            // returned.
            return sqlvoter.GetDerivation_Count();
        }

        // support derivations

        public string GetDer_FilteredContribution(TrlCore_SqlTable_Contribution sqlcontribution, ExtCore_DescObj descobj)
        {
            // The fragment starts empty, and each helper call appends one condition.
            string strderwhere = "";

            // A WhereCommitteeID of 0 falls back to this committee's own CommitteeId, so a
            // committee condition is always present.
            if (descobj.WhereCommitteeID == 0)
            {
                strderwhere = ExtCore_SqlTable.StringFromRelationAnd(context, strderwhere, sqlcontribution.CommitteeId, "=", CommitteeId);
            }
            else
            {
                strderwhere = ExtCore_SqlTable.StringFromRelationAnd(context, strderwhere, sqlcontribution.CommitteeId, "=", descobj.WhereCommitteeID);
            }

            // Event and election conditions are added only for non-zero ids. Zero means no
            // restriction.
            if (descobj.WhereEventID != 0)
            {
                strderwhere = ExtCore_SqlTable.StringFromRelationAnd(context, strderwhere, sqlcontribution.EventId, "=", descobj.WhereEventID);
            }

            if (descobj.WhereElectionID != 0)
            {
                strderwhere = ExtCore_SqlTable.StringFromRelationAnd(context, strderwhere, sqlcontribution.ElectionId, "=", descobj.WhereElectionID);
            }

            // With fixed dates, each bound is applied only when its null flag is false. .Date
            // drops the time of day. For example, WhereDateFrom set and WhereDateTo flagged null
            // gives only a lower bound on ContributionDate.
            if (descobj.WhereDateFixed == true)
            {
                if (descobj.WhereDateFromNullValue == false)
                {
                    strderwhere = ExtCore_SqlTable.StringFromDateFromAnd(context, strderwhere, sqlcontribution.ContributionDate, descobj.WhereDateFrom.Date);
                }
                if (descobj.WhereDateToNullValue == false)
                {
                    strderwhere = ExtCore_SqlTable.StringFromDateToAnd(context, strderwhere, sqlcontribution.ContributionDate, descobj.WhereDateTo.Date);
                }
            }
            else
            {
                // WhereDateSelection is cast to the filter enum. Value 0 and the custom and
                // "Other" selections listed here use the explicit from/to dates, just as the fixed
                // branch does.
                switch ((ExtCore_Enum_DateFilter)descobj.WhereDateSelection)
                {
                    case 0:
                    case ExtCore_Enum_DateFilter.Custom:
                    case ExtCore_Enum_DateFilter.Other365Days:
                    case ExtCore_Enum_DateFilter.OtherYear:
                    case ExtCore_Enum_DateFilter.OtherYTD:
                    case ExtCore_Enum_DateFilter.CustomGroup:
                    case ExtCore_Enum_DateFilter.OtherQuarter:
                    case ExtCore_Enum_DateFilter.OtherMonth:
                        {
                            if (descobj.WhereDateFromNullValue == false)
                            {
                                strderwhere = ExtCore_SqlTable.StringFromDateFromAnd(context, strderwhere, sqlcontribution.ContributionDate, descobj.WhereDateFrom.Date);
                            }
                            if (descobj.WhereDateToNullValue == false)
                            {
                                strderwhere = ExtCore_SqlTable.StringFromDateToAnd(context, strderwhere, sqlcontribution.ContributionDate, descobj.WhereDateTo.Date);
                            }
                        }
                        break;
                    default:
                        {
                            // Any other selection is turned into SQL by ExtCore_DateRange from the
                            // contribution date column name. Its variables are then replaced
                            // before the result is ANDed in.
                            string strder1 = ExtCore_DateRange.GetSql_Selection(context,
                              sqlcontribution.ContributionDate.SqlColName,
                              descobj.WhereDateSelection);

                            strder1 = ExtCore_DateRange.GetSql_ReplaceVariables(context, strder1);

                            strderwhere = ExtCore_SqlTable.StringFromAnd(context, strderwhere, strder1);
                        }
                        break;
                }
            }

            // The fragment is passed to SQLDerivationStringToTextFile_MarkOnly before
            // descobj.Where is appended, so that text never includes the extra condition.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strderwhere, ExtCore_Debug.GetSourceLoc());

            // A non-null raw Where string on the descriptor is ANDed in last.
            if (descobj.Where != null)
            {
                strderwhere = ExtCore_SqlTable.StringFromAnd(context, strderwhere, descobj.Where);
            }

            return strderwhere;
        }
    }
}
#pragma warning restore 1591
