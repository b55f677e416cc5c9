/*
 * Supplies the committee table's derived columns as SQL text: a set of lazily created integer
 * descriptors, plus GetDer_ methods that each return a parenthesised scalar subquery to be
 * embedded as a column expression. Most builders create a fresh helper table object (contribution,
 * voter or demo) under a fixed alias, optionally chain joins, get a base filter from a shared
 * GetDer_Filtered helper fed with a descriptor that carries the filter settings, then AND on extra
 * criteria with the ExtCore_SqlTable string helpers. Contribution builders return COUNT or SUM
 * subqueries, sometimes narrowed by an organization code on column CL004957. Demo builders return
 * COUNT subqueries narrowed by product id, by related source rows or by a license start date.
 * Several builders pass the finished string to TrlCore_Util, with the source location, before
 * returning it.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ExtCore;


namespace TrlCore
{
    // ======================================================
    public partial class TrlCore_SqlTable_Committee : TrlCore_SqlTable
    {

        /// <summary>
        /// Each VotersCreated_ property follows the same pattern: the descriptor is built on the
        /// first get and cached in its backing field, so later reads return that same instance. The
        /// matching GetDer_ method is handed over as a method group and is not invoked by this
        /// getter.
        /// </summary>
        [LicenseDatabaseOnly]
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VotersCreated_WebReqDemo_Ad_Google
        {
            get
            {
                // The backing field is null only until the first read; after that this branch is
                // skipped.
                if (_VotersCreated_WebReqDemo_Ad_Google == null)
                { 
                    // The name literal repeats the property name, so renaming one without the
                    // other leaves them out of step.
                    _VotersCreated_WebReqDemo_Ad_Google = CreateDescInteger(_ID_VotersCreated_WebReqDemo_Ad_Google, _CL_VotersCreated_WebReqDemo_Ad_Google, "VotersCreated_WebReqDemo_Ad_Google", GetDer_VotersCreated_WebReqDemo_Ad_Google, true);
                }
                return (_VotersCreated_WebReqDemo_Ad_Google);
            }
        }

        /// <summary>
        /// Same create-on-first-read pattern, with its own backing field, id, label field and
        /// derivation callback.
        /// </summary>
        [LicenseDatabaseOnly]
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VotersCreated_WebReqDemo_Campaign
        {
            get
            {
                if (_VotersCreated_WebReqDemo_Campaign == null)
                { 
                    _VotersCreated_WebReqDemo_Campaign = CreateDescInteger(_ID_VotersCreated_WebReqDemo_Campaign, _CL_VotersCreated_WebReqDemo_Campaign, "VotersCreated_WebReqDemo_Campaign", GetDer_VotersCreated_WebReqDemo_Campaign, true);
                }
                return (_VotersCreated_WebReqDemo_Campaign);
            }
        }

        /// <summary>
        /// Same lazy pattern as above; only the field, id, label and callback differ.
        /// </summary>
        [LicenseDatabaseOnly]
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VotersCreated_WebReqDemo_ContactUs
        {
            get
            {
                if (_VotersCreated_WebReqDemo_ContactUs == null)
                { 
                    _VotersCreated_WebReqDemo_ContactUs = CreateDescInteger(_ID_VotersCreated_WebReqDemo_ContactUs, _CL_VotersCreated_WebReqDemo_ContactUs, "VotersCreated_WebReqDemo_ContactUs", GetDer_VotersCreated_WebReqDemo_ContactUs, true);
                }
                return (_VotersCreated_WebReqDemo_ContactUs);
            }
        }

        /// <summary>
        /// Same lazy pattern; the descriptor is cached after the first read.
        /// </summary>
        [LicenseDatabaseOnly]
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VotersCreated_WebReqDemo_Legacy
        {
            get
            {
                if (_VotersCreated_WebReqDemo_Legacy == null)
                { 
                    _VotersCreated_WebReqDemo_Legacy = CreateDescInteger(_ID_VotersCreated_WebReqDemo_Legacy, _CL_VotersCreated_WebReqDemo_Legacy, "VotersCreated_WebReqDemo_Legacy", GetDer_VotersCreated_WebReqDemo_Legacy, true);
                }
                return (_VotersCreated_WebReqDemo_Legacy);
            }
        }

        /// <summary>
        /// Same lazy pattern; the descriptor is cached after the first read.
        /// </summary>
        [LicenseDatabaseOnly]
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VotersCreated_WebReqDemo_Lori
        {
            get
            {
                if (_VotersCreated_WebReqDemo_Lori == null)
                { 
                    _VotersCreated_WebReqDemo_Lori = CreateDescInteger(_ID_VotersCreated_WebReqDemo_Lori, _CL_VotersCreated_WebReqDemo_Lori, "VotersCreated_WebReqDemo_Lori", GetDer_VotersCreated_WebReqDemo_Lori, true);
                }
                return (_VotersCreated_WebReqDemo_Lori);
            }
        }

        /// <summary>
        /// Same lazy pattern, with its own id, label field and derivation callback.
        /// </summary>
        [LicenseDatabaseOnly]
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VotersCreated_WebReqDemo_NonProfit
        {
            get
            {
                if (_VotersCreated_WebReqDemo_NonProfit == null)
                { 
                    _VotersCreated_WebReqDemo_NonProfit = CreateDescInteger(_ID_VotersCreated_WebReqDemo_NonProfit, _CL_VotersCreated_WebReqDemo_NonProfit, "VotersCreated_WebReqDemo_NonProfit", GetDer_VotersCreated_WebReqDemo_NonProfit, true);
                }
                return (_VotersCreated_WebReqDemo_NonProfit);
            }
        }

        /// <summary>
        /// Same lazy pattern, and the last of the seven VotersCreated_ descriptors.
        /// </summary>
        [LicenseDatabaseOnly]
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VotersCreated_WebReqDemo_PAC
        {
            get
            {
                if (_VotersCreated_WebReqDemo_PAC == null)
                { 
                    _VotersCreated_WebReqDemo_PAC = CreateDescInteger(_ID_VotersCreated_WebReqDemo_PAC, _CL_VotersCreated_WebReqDemo_PAC, "VotersCreated_WebReqDemo_PAC", GetDer_VotersCreated_WebReqDemo_PAC, true);
                }
                return (_VotersCreated_WebReqDemo_PAC);
            }
        }


        /// <summary>
        /// Divides the SUM subquery by the COUNT subquery and rounds to two places. NULLIF turns a
        /// zero count into NULL, so the division yields NULL instead of raising a divide-by-zero
        /// error. For example, a total of 250.00 over 3 contributions gives 83.33, while no
        /// matching contributions gives NULL.
        /// </summary>
        public string GetDer_AverageContribution(ExtCore_DescObj descobj)
        {
            string s;

            // Both helper subqueries are generated from the AverageContribution descriptor, so
            // their filters come from the same settings.
            string derContributionTotal = GetDer_ContributionTotal(this.AverageContribution);
            string derContributionCount = GetDer_ContributionCount(this.AverageContribution);
            s = "(SELECT (ROUND (" + derContributionTotal + " / NULLIF (" + derContributionCount + ",0), 2)))";
            // The finished expression is passed to the utility with the caller's source location
            // before it is returned; most builders below end with the same call.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, s, ExtCore_Debug.GetSourceLoc());


            return (s);
        }

        /// <summary>
        /// Counts voters that have at least one list-voter row pointing at them with
        /// ListDispositionId 1. The correlated condition ties the list voter's VoterId to the outer
        /// voter's ContactId column, and the EXISTS places that condition against table alias
        /// TB048928.
        /// </summary>
        public string GetDer_CanvassingCompleted()
        {
            TrlCore_SqlTable_Voter sqlVoter = new TrlCore_SqlTable_Voter(this.context);

            TrlCore_SqlTable_ListVoter sqlListVoter = new TrlCore_SqlTable_ListVoter(this.context);

            string stringListVoter = ExtCore_SqlTable.StringFromRelation(context, sqlListVoter.VoterId, "=", sqlVoter.ContactId.SqlColName);
            stringListVoter = ExtCore_SqlTable.StringFromRelationAnd(context, stringListVoter, sqlListVoter.ListDispositionId, "=", 1);
            string stringExistsListVoter = ExtCore_SqlTable.StringFromExists(context, "TB048928", stringListVoter);

            
            
            // The EXISTS test must be set as the voter table's WHERE before GetDerivation_Count
            // renders the configured table as the counting subquery; otherwise the count would not
            // be filtered.
            sqlVoter.Where(stringExistsListVoter);
            return sqlVoter.GetDerivation_Count();
        }

        /// <summary>
        /// Counts contribution rows that pass the descriptor's filter. No join is added, so the
        /// filter is built against the contribution table alone.
        /// </summary>
        public string GetDer_ContributionCount(ExtCore_DescObj descobj)
        {
            string s;
            string sWhere;


            TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(this.context);
            // The alias is assigned before the filter is built, so the filter is generated against
            // the already aliased table; every contribution builder here uses this same alias.
            sqlContribution.TableNameAs = "TB047927";
            
            sWhere = this.GetDer_FilteredContribution(sqlContribution, descobj);

            s = "(SELECT COUNT (*) " + sqlContribution.GetSql_FromClause();
            // An empty filter means no restriction, so WHERE is emitted only when there is filter
            // text; a bare WHERE would not be valid SQL.
            if (sWhere != "")
            {
                s += " WHERE " + sWhere;
            }
            s += ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, s, ExtCore_Debug.GetSourceLoc());
            return (s);
        }

        /// <summary>
        /// Sums AmountAfterRefunds over the filtered contributions. In SQL, SUM over zero matching
        /// rows yields NULL rather than 0, and that NULL passes through into the average above.
        /// </summary>
        public string GetDer_ContributionTotal(ExtCore_DescObj descobj)
        {
            string s;
            string sWhere;

            TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(this.context);
            sqlContribution.TableNameAs = "TB047927";
      
            // The voter join is registered on the table object before the filter is built, so the
            // filter helper receives a table that already carries the join.
            sqlContribution.Join_Voter();
            sWhere = this.GetDer_FilteredContribution(sqlContribution, descobj);

            s = "(SELECT SUM (" + sqlContribution.AmountAfterRefunds.SqlColName + ") " + sqlContribution.GetSql_FromClause();
            if (sWhere != "")
            {
                s += " WHERE " + sWhere;
            }
            s += ")";
            
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, s, ExtCore_Debug.GetSourceLoc());


            return (s);
        }

        /// <summary>
        /// Sums contributions whose voter's organization has one of three codes in CL004957. A
        /// contribution whose CL004957 value is NULL can never satisfy the IN test, so it is left
        /// out of this total.
        /// </summary>
        public string GetDer_ContributionTotal_CampaignManager(ExtCore_DescObj descobj)
        {
            string s;
            string sWhere;
            string sCriteria;
            List<int> listIndustry = new List<int>();


            TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(this.context);
            sqlContribution.TableNameAs = "TB047927";
            sqlContribution.Join_Voter();
            sqlContribution.sqlvoter.Join_Organization();
            sWhere = this.GetDer_FilteredContribution(sqlContribution, descobj);
            
            listIndustry.Add(47838); // Association
            listIndustry.Add(47777); // Labor Union
            listIndustry.Add(47781); // Political Org
            // The three codes become an IN test on CL004957, which is ANDed onto the descriptor
            // filter. The result is the filtered total limited to those codes.
            sCriteria = ExtCore_SqlTable.StringFromIn( context, "CL004957", listIndustry);
            sWhere = ExtCore_SqlTable.StringFromAnd( context, sWhere, sCriteria);

            s = "(SELECT SUM (" + sqlContribution.AmountAfterRefunds.SqlColName + ") " + sqlContribution.GetSql_FromClause();
            // The join text is placed right after the FROM clause and before WHERE, so that the
            // filter can reach the voter and organization columns.
            s += " " + sqlContribution.SetSqlSelect_Table_Join();
            if (sWhere != "")
            {
                s += " WHERE " + sWhere;
            }
            s += ")";
            
            // Besides the utility mark, this variant also writes the source location and the SQL
            // text to the console.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + "\n" + s);

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, s, ExtCore_Debug.GetSourceLoc());


            return (s);
        }

        /// <summary>
        /// Same shape as the campaign total but with three other codes. The campaign, non-profit
        /// and PAC code lists share no value, so a contribution with a single CL004957 value can
        /// fall into at most one of those three totals.
        /// </summary>
        public string GetDer_ContributionTotal_NonProfitManager(ExtCore_DescObj descobj)
        {
            string s;
            string sWhere;
            string sCriteria;
            List<int> listIndustry = new List<int>();


            TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(this.context);
            sqlContribution.TableNameAs = "TB047927";
            sqlContribution.Join_Voter();
            sqlContribution.sqlvoter.Join_Organization();
            sWhere = this.GetDer_FilteredContribution(sqlContribution, descobj);
            
            listIndustry.Add(47839); // Non Profit Organization
            listIndustry.Add(47782); // Not-for-Profit Tax Exempt
            listIndustry.Add(47776); // PBC
            sCriteria = ExtCore_SqlTable.StringFromIn( context, "CL004957",  listIndustry);
            // ANDing keeps both the descriptor filter and the code restriction in force.
            sWhere = ExtCore_SqlTable.StringFromAnd( context, sWhere, sCriteria);

            s = "(SELECT SUM (" + sqlContribution.AmountAfterRefunds.SqlColName + ") " + sqlContribution.GetSql_FromClause();
            s += " " + sqlContribution.SetSqlSelect_Table_Join();
            if (sWhere != "")
            {
                s += " WHERE " + sWhere;
            }
            s += ")";
            

            
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, s, ExtCore_Debug.GetSourceLoc());

            return (s);
        }

        /// <summary>
        /// Sums what the three manager totals leave out. The NOT IN list is exactly the union of
        /// their eight codes (three plus three plus two), and the organization is joined with
        /// JoinOuter_Organization rather than Join_Organization.
        /// </summary>
        public string GetDer_ContributionTotal_Other(ExtCore_DescObj descobj)
        {
            string s;
            string sWhere;
            string sNull;
            string sNotIn;
            List<int> listIndustry = new List<int>();

            TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(this.context);
            sqlContribution.TableNameAs = "TB047927";
            sqlContribution.Join_Voter();
            sqlContribution.sqlvoter.JoinOuter_Organization();
            sWhere = this.GetDer_FilteredContribution(sqlContribution, descobj);
             
            // For contributions without an organization the outer join leaves CL004957 NULL, and
            // NOT IN on a NULL value is never true. The separate null test is therefore what keeps
            // those rows; for example, a contribution from a voter with no organization passes
            // only through sNull.
            sNull = ExtCore_SqlTable.StringFromNull( context, "CL004957");
            listIndustry.Add(47839); // Non Profit Organization
            listIndustry.Add(47782); // Not-for-Profit Tax Exempt
            listIndustry.Add(47776); // PBC
            listIndustry.Add(47779); // PAC
            listIndustry.Add(47838); // Asssociation
            listIndustry.Add(47777); // Labor Union
            listIndustry.Add(47781); // Political Org
            listIndustry.Add(47780); // Political Party
            sNotIn = ExtCore_SqlTable.StringFromNotIn(context, "CL004957", listIndustry);

            // The null test and the NOT IN test are combined with OR first, and that pair is then
            // ANDed as one piece onto the descriptor filter.
            sNull = ExtCore_SqlTable.StringFromOr(context, sNull, sNotIn);

            sWhere = ExtCore_SqlTable.StringFromAnd(context, sWhere, sNull);

            
            s = "(SELECT SUM ("+ sqlContribution.AmountAfterRefunds.SqlColName + ") " + sqlContribution.GetSql_FromClause();
            s += " " + sqlContribution.SetSqlSelect_Table_Join();
            if (sWhere != "")
            {
                s += " WHERE " + sWhere;
            }
            s += ")";
            
            // Like the campaign total, this variant echoes its SQL to the console as well as
            // marking it.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + "\n" + s);

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());


            return (s);
        }

        /// <summary>
        /// Limits the filtered total to two codes. The joins and the assembly of the statement are
        /// the same as in the campaign and non-profit totals.
        /// </summary>
        public string GetDer_ContributionTotal_PacManager(ExtCore_DescObj descobj)
        {
            string s;
            string sWhere;
            string sCriteria;
            List<int> listIndustry = new List<int>();

            TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(this.context);
            sqlContribution.TableNameAs = "TB047927";
            sqlContribution.Join_Voter();
            sqlContribution.sqlvoter.Join_Organization();
            sWhere = this.GetDer_FilteredContribution(sqlContribution, descobj);

            listIndustry.Add(47779); // PAC
            listIndustry.Add(47780); // Political Party
            sCriteria = ExtCore_SqlTable.StringFromIn( context, "CL004957", listIndustry);
            sWhere = ExtCore_SqlTable.StringFromAnd( context, sWhere, sCriteria);

            s = "(SELECT SUM (" + sqlContribution.AmountAfterRefunds.SqlColName + ") " + sqlContribution.GetSql_FromClause();
            s += " " + sqlContribution.SetSqlSelect_Table_Join();
            if (sWhere != "")
            {
                s += " WHERE " + sWhere;
            }
            s += ")";

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());


            return (s);
        }



        /// <summary>
        /// Returns a constant parenthesised decimal literal, so this column evaluates to 0.00
        /// whatever the data.
        /// </summary>
        public string GetDer_ContributionTotal_Reconcile()
        {

            return "(0.00)";

        }

        /// <summary>
        /// Shared body for the four ContributionTotalUser columns. The descriptor passed in carries
        /// that column's own filter settings, so each wrapper yields a differently filtered sum. No
        /// join is added.
        /// </summary>
        public string GetDer_ContributionTotalUser(ExtCore_DescDecimal descdecimal)
        {
            string s;
            string sWhere;

            TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(this.context);
            sqlContribution.TableNameAs = "TB047927";
           
            sWhere = this.GetDer_FilteredContribution(sqlContribution, descdecimal);

            s = "(SELECT SUM (" + sqlContribution.AmountAfterRefunds.SqlColName + ") " + sqlContribution.GetSql_FromClause() + " WHERE " + sWhere + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());


            return (s);
        }

        /// <summary>
        /// Wrappers 01 to 04 differ only in which descriptor they pass to the shared builder.
        /// </summary>
        public string GetDer_ContributionTotalUser01()
        {
            return (this.GetDer_ContributionTotalUser(this.ContributionTotalUser01));
        }


        public string GetDer_ContributionTotalUser02()
        {
            return (this.GetDer_ContributionTotalUser(this.ContributionTotalUser02));
        }

        public string GetDer_ContributionTotalUser03()
        {
            return (this.GetDer_ContributionTotalUser(this.ContributionTotalUser03));
        }

        public string GetDer_ContributionTotalUser04()
        {
            return (this.GetDer_ContributionTotalUser(this.ContributionTotalUser04));
        }

        /// <summary>
        /// Counts voters, not contributions: a voter with three qualifying contributions adds 1 to
        /// the count, and a voter with none adds 0.
        /// </summary>
        public string GetDer_ContributorCount(ExtCore_DescObj descobj)
        {
            string s;
            string sWhere;


            TrlCore_SqlTable_Voter sqlVoter = new TrlCore_SqlTable_Voter(this.context);
            sqlVoter.TableNameAs = "TB052830";
            // The eight filter settings are copied from this committee's ContributorCount
            // descriptor onto the voter table's ContributionCount descriptor before its derivation
            // is generated. The derivation is captured as a string at once, so settings changed
            // afterwards would not reach this query.
            sqlVoter.ContributionCount.WhereCommitteeID = this.ContributorCount.WhereCommitteeID;
            sqlVoter.ContributionCount.WhereDateFrom = this.ContributorCount.WhereDateFrom;
            sqlVoter.ContributionCount.WhereDateFromNullValue = this.ContributorCount.WhereDateFromNullValue;
            sqlVoter.ContributionCount.WhereDateTo = this.ContributorCount.WhereDateTo;
            sqlVoter.ContributionCount.WhereDateToNullValue = this.ContributorCount.WhereDateToNullValue;
            sqlVoter.ContributionCount.WhereElectionID = this.ContributorCount.WhereElectionID;
            sqlVoter.ContributionCount.WhereEmailCampaignID = this.ContributorCount.WhereEmailCampaignID;
            sqlVoter.ContributionCount.WhereEventID = this.ContributorCount.WhereEventID;

            // The per-voter count subquery is compared with 1 to keep voters that have at least
            // one matching contribution. Because this text is never empty, the WHERE check below
            // always passes.
            sWhere = sqlVoter.GetDerivation_ContributionCount() + " >= 1"; ;

            s = "(SELECT COUNT (*) " + sqlVoter.GetSql_FromClause();
            if (sWhere != "")
            {
                s += " WHERE " + sWhere;
            }
            s += ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());

            return (s);
        }


        /// <summary>
        /// This and each of the conversion-rate derivations that follow return the same constant
        /// literal, so those columns read 0.00 on every row.
        /// </summary>
        public string GetDer_DemoConversionRate()
        {
            string s = "(0.00)";
            return (s);
        }

        public string GetDer_DemoConversionRate_CampaignManager()
        {
            string s = "(0.00)";
            return (s);
        }

        public string GetDer_DemoConversionRate_NonProfitManager()
        {
            string s = "(0.00)";
            return (s);
        }

        /// <summary>
        /// Returns the constant directly instead of through a local; the result is the same
        /// literal.
        /// </summary>
        public string GetDer_DemoConversionRate_NonProfitManager_Capt()
        {
           
            return "(0.00)";
        }

        public string GetDer_DemoConversionRate_NonProfitManager_Other()
        {

            return "(0.00)";
        }

        public string GetDer_DemoConversionRate_NonProfitManager_SA()
        {
         
            return "(0.00)";
        }

        public string GetDer_DemoConversionRate_PacManager()
        {
            string s = "(0.00)";
            return (s);
        }

        // NUMBER of completed demos (all products)
        public string GetDer_DemosCompleted()
        {
            string sFilter;

            // Counts demo rows that pass the DemosCompleted descriptor's filter. No product
            // restriction and no join is added.
            TrlCore_SqlTable_Demo sqlDemo = new TrlCore_SqlTable_Demo(this.context);
            sqlDemo.TableNameAs = "TB050009";

            sFilter = this.GetDer_FilteredDemo(sqlDemo, this.DemosCompleted);

            // The filter is placed after WHERE without an emptiness check, so GetDer_FilteredDemo
            // has to return a non-empty condition for this SQL to be valid.
            return ("(SELECT COUNT (*) " + sqlDemo.GetSql_FromClause() + " WHERE " + sFilter + ")");


        }

        // NUMBER of completed demos (just Campaign Manager)
        public string GetDer_DemosCompleted_CampaignManager()
        {
            string sFilter;

            TrlCore_SqlTable_Demo sqlDemo = new TrlCore_SqlTable_Demo(this.context);
            sqlDemo.TableNameAs = "TB050009";

            // Each per-product variant uses its own descriptor for the base filter.
            sFilter = this.GetDer_FilteredDemo(sqlDemo, this.DemosCompleted_CampaignManager);
            // Product id 43957 is ANDed onto the descriptor filter. The sibling variants differ
            // only in descriptor and id (43958 or 44182).
            sFilter = ExtCore_SqlTable.StringFromRelationAnd(context, sFilter, sqlDemo.ProductId, "=", 43957);

            return ("(SELECT COUNT (*) " + sqlDemo.GetSql_FromClause() + " WHERE " + sFilter + ")");


        }

        // NUMBER of completed demos (just Non Profit Manager)
        public string GetDer_DemosCompleted_NonProfitManager()
        {
            string sFilter;

            TrlCore_SqlTable_Demo sqlDemo = new TrlCore_SqlTable_Demo(this.context);
            sqlDemo.TableNameAs = "TB050009";

            // Same as the previous variant but with product id 43958, which is also used by the
            // three source-split variants below.
            sFilter = this.GetDer_FilteredDemo(sqlDemo, this.DemosCompleted_NonProfitManager);
            sFilter = ExtCore_SqlTable.StringFromRelationAnd(context, sFilter, sqlDemo.ProductId, "=", 43958);

            return ("(SELECT COUNT (*) " + sqlDemo.GetSql_FromClause() + " WHERE " + sFilter + ")");


        }

        // NUMBER of completed demos (just Non Profit Manager -- Capterra)
        public string GetDer_DemosCompleted_NonProfitManager_Capterra()
        {
            string sFilterDemo;
            string sFilterVoterA;
            string sExists;
            List<int> listCapterraSources;

            TrlCore_SqlTable_Demo sqlDemo = new TrlCore_SqlTable_Demo(this.context);
            sqlDemo.TableNameAs = "TB050009";

            // The base filter comes from this variant's own descriptor and is then narrowed to
            // product id 43958.
            sFilterDemo = this.GetDer_FilteredDemo(sqlDemo, this.DemosCompleted_NonProfitManager_Cpt);
            sFilterDemo = ExtCore_SqlTable.StringFromRelationAnd(context, sFilterDemo, sqlDemo.ProductId, "=", 43958); // Nonprofit Manager

            // Correlates a TB043304 row to the outer demo by matching its CL043307 column to the
            // demo's VoterId.
            sFilterVoterA = ExtCore_SqlTable.StringFromRelation(context, sqlDemo.VoterId, "=", "CL043307");
            listCapterraSources = new List<int>();
            listCapterraSources.Add(10968); // Capterra Nonprofit Manager
            listCapterraSources.Add(10421); // Capterra Web Site
            // The row must also carry one of two source ids in CL043305. Because EXISTS only tests
            // for presence, a voter with several such rows still counts each of its demos once.
            sFilterVoterA = ExtCore_SqlTable.StringFromInAnd(context, sFilterVoterA, "CL043305", listCapterraSources);
            sExists = ExtCore_SqlTable.StringFromExists(context, "TB043304", sFilterVoterA);

            sFilterDemo = ExtCore_SqlTable.StringFromAnd(context, sFilterDemo, sExists);

            return ("(SELECT COUNT (*) " + sqlDemo.GetSql_FromClause() + " WHERE " + sFilterDemo + ")");


        }

        // NUMBER of completed demos (just Non Profit Manager -- other)
        public string GetDer_DemosCompleted_NonProfitManager_Other()
        {
            string sFilterDemo;
            string sFilterVoterA;
            string sExists;
            string sNot;
            List<int> listOtherSources;

            TrlCore_SqlTable_Demo sqlDemo = new TrlCore_SqlTable_Demo(this.context);
            sqlDemo.TableNameAs = "TB050009";

            sFilterDemo = this.GetDer_FilteredDemo(sqlDemo, this.DemosCompleted_NonProfitManager_Oth);
            sFilterDemo = ExtCore_SqlTable.StringFromRelationAnd(context, sFilterDemo, sqlDemo.ProductId, "=", 43958); // Nonprofit Manager

            // Builds the same correlated link to TB043304 as in the variant above.
            sFilterVoterA = ExtCore_SqlTable.StringFromRelation(context, sqlDemo.VoterId, "=", "CL043307");
            listOtherSources = new List<int>();
            // The three ids cover the two used by the variant above plus 10422, the id used by the
            // variant below.
            listOtherSources.Add(10422);
            listOtherSources.Add(10968); // Capterra Nonprofit Manager
            listOtherSources.Add(10421); // Capterra Web Site
            sFilterVoterA = ExtCore_SqlTable.StringFromInAnd(context, sFilterVoterA, "CL043305", listOtherSources);
            sExists = ExtCore_SqlTable.StringFromExists(context, "TB043304", sFilterVoterA);
            // Negating the whole EXISTS excludes a demo whose voter has any row with one of the
            // three ids. A voter with no source rows at all passes.
            sNot = ExtCore_SqlTable.StringFromNot(context, sExists);

            sFilterDemo = ExtCore_SqlTable.StringFromAnd(context, sFilterDemo, sNot);

            return ("(SELECT COUNT (*) " + sqlDemo.GetSql_FromClause() + " WHERE " + sFilterDemo + ")");


        }

        // NUMBER of completed demos (just Non Profit Manager -- Software Advice)
        public string GetDer_DemosCompleted_NonProfitManager_SA()
        {
            string sFilterDemo;
            string sFilterVoterA;
            string sExists;

            TrlCore_SqlTable_Demo sqlDemo = new TrlCore_SqlTable_Demo(this.context);
            sqlDemo.TableNameAs = "TB050009";

            sFilterDemo = this.GetDer_FilteredDemo(sqlDemo, this.DemosCompleted_NonProfitManager_SA);
            sFilterDemo = ExtCore_SqlTable.StringFromRelationAnd(context, sFilterDemo, sqlDemo.ProductId, "=", 43958); // Nonprofit Manager

            // Same correlated link as above, but tested against a single source id.
            sFilterVoterA = ExtCore_SqlTable.StringFromRelation(context, sqlDemo.VoterId, "=", "CL043307");
            // With one id, an equality relation replaces the IN list used by the sibling variants.
            sFilterVoterA = ExtCore_SqlTable.StringFromRelationAnd(context, sFilterVoterA, "CL043305", "=", 10422);
            sExists = ExtCore_SqlTable.StringFromExists(context, "TB043304", sFilterVoterA);

            sFilterDemo = ExtCore_SqlTable.StringFromAnd(context, sFilterDemo, sExists);

            return ("(SELECT COUNT (*) " + sqlDemo.GetSql_FromClause() + " WHERE " + sFilterDemo + ")");


        }

        // NUMBER of completed demos (just PAC Manager)
        public string GetDer_DemosCompleted_PacManager()
        {
            string sFilter;

            TrlCore_SqlTable_Demo sqlDemo = new TrlCore_SqlTable_Demo(this.context);
            sqlDemo.TableNameAs = "TB050009";

            // Same as the other per-product counts, with product id 44182 and its own descriptor.
            sFilter = this.GetDer_FilteredDemo(sqlDemo, this.DemosCompleted_PacManager);
            sFilter = ExtCore_SqlTable.StringFromRelationAnd(context, sFilter, sqlDemo.ProductId, "=", 44182);

            return ("(SELECT COUNT (*) " + sqlDemo.GetSql_FromClause() + " WHERE " + sFilter + ")");


        }

        // NUMBER of completed demos that are really converted
        public string GetDer_DemosConverted()
        {
            string sFilter;

            TrlCore_SqlTable_Demo sqlDemo = new TrlCore_SqlTable_Demo(this.context);
            sqlDemo.TableNameAs = "TB050009";
            // The voter join and the outer organization join make the organization's
            // DateLicenseStart reachable. A demo whose voter has no organization gets NULL there
            // and is dropped by the not-null test, so only demos tied to an organization with a
            // license start date are counted.
            sqlDemo.Join_Voter();
            sqlDemo.sqlvoter.JoinOuter_Organization();

            sFilter = this.GetDer_FilteredDemo(sqlDemo, this.DemosCompleted);
            sFilter = ExtCore_SqlTable.StringFromNotNullAnd(context, sFilter, sqlDemo.sqlvoter.sqlorg.DateLicenseStart);

            // Here the join text sits between FROM and WHERE, unlike the demo counts above, which
            // use the FROM clause alone.
            return ("(SELECT COUNT (*) " + sqlDemo.GetSql_FromClause() + " " + sqlDemo.SetSqlSelect_Table_Join() + " WHERE " + sFilter + ")");


        }

        // NUMBER of completed demos that are really converted (just campaign manager)
        public string GetDer_DemosConverted_CampaignManager()
        {
            string sFilter;

            TrlCore_SqlTable_Demo sqlDemo = new TrlCore_SqlTable_Demo(this.context);
            sqlDemo.TableNameAs = "TB050009";
            sqlDemo.Join_Voter();
            sqlDemo.sqlvoter.JoinOuter_Organization();

            // Conditions are ANDed in order: the DemosCompleted descriptor filter, product id
            // 43957, then the license-start test.
            sFilter = this.GetDer_FilteredDemo(sqlDemo, this.DemosCompleted);
            sFilter = ExtCore_SqlTable.StringFromRelationAnd(context, sFilter, sqlDemo.ProductId, "=", 43957);
            sFilter = ExtCore_SqlTable.StringFromNotNullAnd(context, sFilter, sqlDemo.sqlvoter.sqlorg.DateLicenseStart);

            return ("(SELECT COUNT (*) " + sqlDemo.GetSql_FromClause() + " " + sqlDemo.SetSqlSelect_Table_Join() + " WHERE " + sFilter + ")");

           
        }

        // NUMBER of completed demos that are really converted (just non profit manager)
        public string GetDer_DemosConverted_NonProfitManager()
        {
            string sFilter;

            TrlCore_SqlTable_Demo sqlDemo = new TrlCore_SqlTable_Demo(this.context);
            sqlDemo.TableNameAs = "TB050009";
            sqlDemo.Join_Voter();
            sqlDemo.sqlvoter.JoinOuter_Organization();

            // Same three conditions as the previous variant, with product id 43958 in place of
            // 43957.
            sFilter = this.GetDer_FilteredDemo(sqlDemo, this.DemosCompleted);
            sFilter = ExtCore_SqlTable.StringFromRelationAnd(context, sFilter, sqlDemo.ProductId, "=", 43958);
            sFilter = ExtCore_SqlTable.StringFromNotNullAnd(context, sFilter, sqlDemo.sqlvoter.sqlorg.DateLicenseStart);

            // Assembly matches the other converted counts: FROM clause, join text, then the
            // combined WHERE.
            return ("(SELECT COUNT (*) " + sqlDemo.GetSql_FromClause() + " " + sqlDemo.SetSqlSelect_Table_Join() + " WHERE " + sFilter + ")");

        }
    }


}
