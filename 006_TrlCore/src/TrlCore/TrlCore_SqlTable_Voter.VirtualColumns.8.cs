/*
 * Builds SQL text for derived voter columns, mostly as correlated scalar subqueries that tie a
 * related table's voter or contact column to this row's ContactId (or HouseholdId) column. Each
 * method creates new table objects for the related tables and builds a WHERE string by chaining
 * ExtCore_SqlTable helpers, each taking the previous string. It then concatenates a SELECT TOP
 * (1), SUM or COUNT around that string. When context.UseQ is true, column names come from the
 * table objects; otherwise literal column codes are written. Nothing is kept between calls, and
 * OpenPledgeTotal reuses three other derivations.
 */
using System;
using ExtCore;
using int_AddrType = System.Int32;
using int_CompareLength = System.Int32;
using int_Contact = System.Int32;
using int_CountRelationShip = System.Int32;
using int_FileType = System.Int32;
using int_FinPledge = System.Int32;
using int_HouseholdId = System.Int32;
using int_Ind = System.Int32;
using int_IntegrationStatus = System.Int32;
using int_Mode = System.Int32;
using int_RelTypeId = System.Int32;
using int_Seq = System.Int32;
using str_CompareOperator = System.String;
using str_Contact = System.String;
using str_Description = System.String;
namespace TrlCore
{
    public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
    {
        /// <summary>
        /// Returns the ProductId from one order line for this voter: among lines whose order
        /// belongs to the voter and that pass the MembershipStartDate condition, the one with the
        /// latest MembershipEndDate.
        /// </summary>
        public string GetDerivation_MembershipProductID()
        {
            string ret = default(string);
            string strWhere = default(string);
            TrlCore_SqlTable_OrderLine lclOrderLine = new TrlCore_SqlTable_OrderLine(this.context);
            // Sets the alias before the joins and before any FROM or column text is built from
            // this table object.
            lclOrderLine.TableNameAs = "TB052533";
            //ALIAS    Grp_OrderLine|TB052533
            lclOrderLine.Join_Order();
            // Join_Product is needed because the selected column, sqlproduct.ProductId, lives on
            // the joined product table; Join_Order likewise supplies sqlorder.VoterId for the
            // filter.
            lclOrderLine.Join_Product();
            // The outer side is passed as ContactId's SqlColName string, so the subquery is
            // correlated and runs once per outer voter row.
            strWhere = ExtCore_SqlTable.StringFromRelation(this.context, lclOrderLine.sqlorder.VoterId, "=", this.ContactId.SqlColName, false);
            // StringFromNotNullAnd takes the relation built so far and adds a condition on
            // MembershipStartDate, so only lines carrying that column take part.
            strWhere = ExtCore_SqlTable.StringFromNotNullAnd(this.context, strWhere, lclOrderLine.MembershipStartDate);
            // For example, with lines A (end E1) and B (end E2), where E2 is later than E1, B's
            // product is returned. If two lines share E2, the one with the larger OrderLineId
            // wins. With no matching lines the subquery yields NULL.
            ret = "(SELECT TOP " + "(1) " + "(" + lclOrderLine.sqlproduct.ProductId.SqlColName + ") " + lclOrderLine.GetSql_FromClause() + " " + lclOrderLine.SetSqlSelect_Table_Join() + " WHERE " + strWhere + " ORDER BY " + lclOrderLine.MembershipEndDate.SqlColName + " DESC " + " , " + lclOrderLine.OrderLineId.SqlColName + " DESC " + " )";
            // Passes the finished SQL and a source-location tag to the derivation marker before
            // returning, as most methods here do.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_MembershipProductID", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7478));
            return ret;
        }

        /// <summary>
        /// Returns the earliest MembershipStartDate among this voter's order lines. It uses the
        /// same voter and start-date filters as the product derivation, but does not join Product.
        /// </summary>
        public string GetDerivation_MembershipSinceDate()
        {
            string ret = default(string);
            string strWhere = default(string);
            TrlCore_SqlTable_OrderLine lclOrderLine = new TrlCore_SqlTable_OrderLine(this.context);
            lclOrderLine.TableNameAs = "TB052533";
            //ALIAS    Grp_OrderLine|TB052533
            lclOrderLine.Join_Order();
            strWhere = ExtCore_SqlTable.StringFromRelation(this.context, lclOrderLine.sqlorder.VoterId, "=", this.ContactId.SqlColName, false);
            strWhere = ExtCore_SqlTable.StringFromNotNullAnd(this.context, strWhere, lclOrderLine.MembershipStartDate);
            // Ascending start date puts the earliest first. The OrderLineId tie-break only picks
            // between rows that share that start date, so the returned value is the same either
            // way.
            ret = "(SELECT TOP " + "(1) " + "(" + lclOrderLine.MembershipStartDate.SqlColName + ") " + lclOrderLine.GetSql_FromClause() + " " + lclOrderLine.SetSqlSelect_Table_Join() + " WHERE " + strWhere + " ORDER BY " + lclOrderLine.MembershipStartDate.SqlColName + " ASC " + " , " + lclOrderLine.OrderLineId.SqlColName + " DESC " + " )";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_MembershipSinceDate", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7496));
            return ret;
        }

        /// <summary>
        /// Returns the start date from the same line that GetDerivation_MembershipProductID picks,
        /// the one with the latest end date, not the earliest start as in
        /// GetDerivation_MembershipSinceDate.
        /// </summary>
        public string GetDerivation_MembershipStartDate()
        {
            string ret = default(string);
            string strWhere = default(string);
            TrlCore_SqlTable_OrderLine lclOrderLine = new TrlCore_SqlTable_OrderLine(this.context);
            lclOrderLine.TableNameAs = "TB052533";
            //ALIAS    Grp_OrderLine|TB052533
            lclOrderLine.Join_Order();
            strWhere = ExtCore_SqlTable.StringFromRelation(this.context, lclOrderLine.sqlorder.VoterId, "=", this.ContactId.SqlColName, false);
            strWhere = ExtCore_SqlTable.StringFromNotNullAnd(this.context, strWhere, lclOrderLine.MembershipStartDate);
            ret = "(SELECT TOP " + "(1) " + "(" + lclOrderLine.MembershipStartDate.SqlColName + ") " + lclOrderLine.GetSql_FromClause() + " " + lclOrderLine.SetSqlSelect_Table_Join() + " WHERE " + strWhere + " ORDER BY " + lclOrderLine.MembershipEndDate.SqlColName + " DESC " + " , " + lclOrderLine.OrderLineId.SqlColName + " DESC " + " )";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_MembershipStartDate", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7515));
            return ret;
        }

        /// <summary>
        /// Returns the BuyerComment of the voter's order with the highest OrderId. No alias is set
        /// here, so the FROM clause names TB049160 directly.
        /// </summary>
        public string GetDerivation_MostRecentBuyerCommentSalesOrder()
        {
            string ret = "";
            // Both branches give the same query shape. The true branch asks the table object for
            // column names, while the else branch writes the column codes as literals.
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_Order lclOrder = new TrlCore_SqlTable_Order(this.context);
                string strWhere = ExtCore_SqlTable.StringFromRelation(this.context, lclOrder.VoterId, "=", this.ContactId.SqlColName, false);
                ret = "(SELECT TOP " + "(1) " + lclOrder.BuyerComment.SqlColName + " FROM " + "TB049160 WHERE " + strWhere + " ORDER BY " + lclOrder.OrderId.SqlColName + " DESC)";
            }
            else
            {
                // The literal branch passes a column-code string rather than a column object as
                // the left side of the relation.
                string strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL049164", "=", this.ContactId.SqlColName, false);
                ret = "(SELECT TOP " + "(1) " + "CL050002 FROM " + "TB049160 WHERE " + strWhere + " ORDER BY " + "CL049162 DESC)";
            }
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_MostRecentBuyerCommentSalesOrder", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7555));
            return ret;
        }

        /// <summary>
        /// Returns the Content of the log row with the highest LogId among rows whose OwnerId is
        /// this contact, whose OwnerType is 6022 and whose LogTypeId is 1.
        /// </summary>
        public string GetDerivation_MostRecentNote()
        {
            string ret = default(string);
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_Log lclLog = new TrlCore_SqlTable_Log(this.context);
                string strWhere = ExtCore_SqlTable.StringFromRelation(this.context, lclLog.OwnerId, "=", this.ContactId.SqlColName, false);
                // Each StringFromRelationAnd call takes the WHERE built so far and appends one
                // more equality. The order of these calls only changes the order of the terms.
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, lclLog.OwnerType, "=", 6022);
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, lclLog.LogTypeId, "=", 1);
                ret = "(SELECT TOP " + "(1) " + lclLog.Content.SqlColName + " FROM " + "TB010616 WHERE " + strWhere + " ORDER BY " + lclLog.LogId.SqlColName + " DESC)";
            }
            else
            {
                string strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL010624", "=", this.ContactId.SqlColName, false);
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, "CL010632", "=", 6022);
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, "CL010634", "=", 1);
                ret = "(SELECT TOP " + "(1) " + "CL010623 FROM " + "TB010616 WHERE " + strWhere + " ORDER BY " + "CL010625 DESC)";
            }
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_MostRecentNote", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7582));
            return ret;
        }

        /// <summary>
        /// Same query as GetDerivation_MostRecentNote except that the LogTypeId filter is 2, so it
        /// returns the newest log row of that type.
        /// </summary>
        public string GetDerivation_MostRecentSignUpComment()
        {
            string ret = default(string);
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_Log lclLog = new TrlCore_SqlTable_Log(this.context);
                string strWhere = ExtCore_SqlTable.StringFromRelation(this.context, lclLog.OwnerId, "=", this.ContactId.SqlColName, false);
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, lclLog.OwnerType, "=", 6022);
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, lclLog.LogTypeId, "=", 2);
                ret = "(SELECT TOP " + "(1) " + lclLog.Content.SqlColName + " FROM " + "TB010616 WHERE " + strWhere + " ORDER BY " + lclLog.LogId.SqlColName + " DESC)";
            }
            else
            {
                string strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL010624", "=", this.ContactId.SqlColName, false);
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, "CL010632", "=", 6022);
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, "CL010634", "=", 2);
                ret = "(SELECT TOP " + "(1) " + "CL010623 FROM " + "TB010616 WHERE " + strWhere + " ORDER BY " + "CL010625 DESC)";
            }
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_MostRecentSignUpComment", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7609));
            return ret;
        }

        /// <summary>
        /// Builds arithmetic SQL, not a subquery: pledge total minus contributions applied to
        /// pledges minus pledge amount written off. For example, 500 pledged, 200 applied and 50
        /// written off give 500 - 200 - 50 = 250.
        /// </summary>
        public string GetDerivation_OpenPledgeTotal()
        {
            string ret = default(string);
            // PledgeTotal and PledgeTotalWrittenOff come back wrapped in ISNULL(..., 0.0), so
            // those two terms read 0.0 rather than NULL when the voter has no matching pledge
            // rows.
            ret = GetDerivation_PledgeTotal() + "-" + GetDerivation_ContributionTotalAppliedToPledges() + "-" + GetDerivation_PledgeTotalWrittenOff();
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_OpenPledgeTotal", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7620));
            return ret;
        }

        /// <summary>
        /// Sums Amount over the orders that GetDerivation_FilteredOrder selects for this voter's
        /// OrderTotal column.
        /// </summary>
        public string GetDerivation_OrderTotal()
        {
            string ret = default(string);
            string strWhere = default(string);
            TrlCore_SqlTable_Order lclOrder = new TrlCore_SqlTable_Order(this.context);
            lclOrder.TableNameAs = "TB056422";
            //ALIAS    Grp_Order|TB056422
            strWhere = GetDerivation_FilteredOrder(lclOrder, this.OrderTotal);
            // SUM over zero rows yields NULL, so a voter without matching orders gets NULL here
            // rather than 0.
            ret = "(SELECT SUM " + "(" + lclOrder.Amount.SqlColName + ") " + lclOrder.GetSql_FromClause() + " WHERE " + strWhere + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_OrderTotal", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7636));
            return ret;
        }

        /// <summary>
        /// Same shape as GetDerivation_OrderTotal, but sums AmountPaid and passes OrderTotalPaid to
        /// the filter helper.
        /// </summary>
        public string GetDerivation_OrderTotalPaid()
        {
            string ret = default(string);
            string strWhere = default(string);
            TrlCore_SqlTable_Order lclOrder = new TrlCore_SqlTable_Order(this.context);
            lclOrder.TableNameAs = "TB056422";
            //ALIAS    Grp_Order|TB056422
            strWhere = GetDerivation_FilteredOrder(lclOrder, this.OrderTotalPaid);
            ret = "(SELECT SUM " + "(" + lclOrder.AmountPaid.SqlColName + ") " + lclOrder.GetSql_FromClause() + " WHERE " + strWhere + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_OrderTotalPaid", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7651));
            return ret;
        }

        /// <summary>
        /// Same shape again, summing AmountOpen with OrderTotalUnpaid passed to the filter helper.
        /// </summary>
        public string GetDerivation_OrderTotalUnpaid()
        {
            string ret = default(string);
            string strWhere = default(string);
            TrlCore_SqlTable_Order lclOrder = new TrlCore_SqlTable_Order(this.context);
            lclOrder.TableNameAs = "TB056422";
            //ALIAS    Grp_Order|TB056422
            strWhere = GetDerivation_FilteredOrder(lclOrder, this.OrderTotalUnpaid);
            ret = "(SELECT SUM " + "(" + lclOrder.AmountOpen.SqlColName + ") " + lclOrder.GetSql_FromClause() + " WHERE " + strWhere + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_OrderTotalUnpaid", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7666));
            return ret;
        }

        /// <summary>
        /// Totals AmountAfterRefunds over contributions from other contacts in this voter's
        /// household, after GetDerivation_FilteredHouseholdContribution narrows them further.
        /// </summary>
        public string GetDerivation_OtherHouseholdContributionTotal()
        {
            string ret = default(string);
            string strWhere = default(string);
            string strFn = default(string);
            TrlCore_SqlTable_Contribution lclOtherHouseholdContributions = new TrlCore_SqlTable_Contribution(this.context);
            lclOtherHouseholdContributions.TableNameAs = "TB047927";
            //ALIAS    Grp_ContributionOther|TB047927
            lclOtherHouseholdContributions.Join_Voter();
            // This overload receives the HouseholdId column object itself rather than its
            // SqlColName string.
            strWhere = ExtCore_SqlTable.StringFromRelation(this.context, lclOtherHouseholdContributions.sqlvoter.HouseholdId, "=", this.HouseholdId);
            // The <> condition leaves out this voter's own contributions, so only the other
            // household members are counted.
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, lclOtherHouseholdContributions.ContactId, "<>", this.ContactId);
            // The household filter helper receives the WHERE built so far and the
            // HouseholdContributionTotal column, and returns the extended condition.
            strWhere = GetDerivation_FilteredHouseholdContribution(strWhere, lclOtherHouseholdContributions, this.HouseholdContributionTotal);
            // This builds FROM from SetSqlSelect_Table() on the aliased object instead of
            // GetSql_FromClause().
            strFn = "(SELECT SUM " + "(" + lclOtherHouseholdContributions.AmountAfterRefunds.SqlColName + ") FROM " + lclOtherHouseholdContributions.SetSqlSelect_Table() + " WHERE " + strWhere + ")";
            // When the outer HouseholdId is NULL the equality above can match no rows, so the CASE
            // returns 0.00 directly. A household with no other contributing members still reaches
            // the SUM and yields NULL.
            ret = "CASE WHEN " + this.HouseholdId.SqlColName + " IS NULL THEN 0.00 ELSE " + strFn + " END";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_OtherHouseholdContributionTotal", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", _ID_ContributionTotalForeign));
            return ret;
        }

        /// <summary>
        /// Returns the Amount of this voter's pledge detail with the latest DateDue. A tie on
        /// DateDue is broken by the larger PledgeDetailId.
        /// </summary>
        public string GetDerivation_PledgeLastPaymentAmount()
        {
            string ret = default(string);
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_PledgeDetail lclPledgeDetail = new TrlCore_SqlTable_PledgeDetail(this.context);
                string strWhere = ExtCore_SqlTable.StringFromRelation(this.context, lclPledgeDetail.VoterId, "=", this.ContactId.SqlColName, false);
                // For example, details due D1 and D2, with D2 the later, give D2's amount. Two
                // details both due on D2 give the amount of the one with the higher
                // PledgeDetailId.
                ret = "(SELECT TOP " + "(1) " + "(" + lclPledgeDetail.Amount.SqlColName + ") " + lclPledgeDetail.GetSql_FromClause() + " WHERE " + strWhere + " ORDER BY " + lclPledgeDetail.DateDue.SqlColName + " DESC," + lclPledgeDetail.PledgeDetailId.SqlColName + " DESC " + " )";
            }
            else
            {
                string strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL044008", "=", this.ContactId.SqlColName, false);
                ret = "(SELECT TOP " + "(1) " + "(CL044056) FROM " + "TB044002 WHERE " + strWhere + " ORDER BY " + "CL044009 DESC,CL044006 DESC " + " )";
            }
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_PledgeLastPaymentAmount", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7711));
            return ret;
        }

        /// <summary>
        /// Returns the latest DateDue among this voter's pledge details, or NULL if there are none.
        /// </summary>
        public string GetDerivation_PledgeLastPaymentDueDate()
        {
            string ret = default(string);
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_PledgeDetail lclPledgeDetail = new TrlCore_SqlTable_PledgeDetail(this.context);
                string strWhere = ExtCore_SqlTable.StringFromRelation(this.context, lclPledgeDetail.VoterId, "=", this.ContactId.SqlColName, false);
                // The PledgeHeaderId tie-break only orders rows that share the top DateDue, so the
                // value returned is that date whichever row is picked.
                ret = "(SELECT TOP " + "(1) " + "(" + lclPledgeDetail.DateDue.SqlColName + ") " + lclPledgeDetail.GetSql_FromClause() + " WHERE " + strWhere + " ORDER BY " + lclPledgeDetail.DateDue.SqlColName + " DESC " + " , " + lclPledgeDetail.PledgeHeaderId.SqlColName + " DESC " + " )";
            }
            else
            {
                string strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL044008", "=", this.ContactId.SqlColName, false);
                ret = "(SELECT TOP " + "(1) " + "(CL044009) FROM " + "TB044002 WHERE " + strWhere + " ORDER BY " + "CL044009 DESC " + " , " + "CL044007 DESC " + " )";
            }
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_PledgeLastPaymentDueDate", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7735));
            return ret;

        }

        /// <summary>
        /// Sums pledge detail Amount over the rows that GetDerivation_FilteredPledge selects for
        /// the PledgeTotal column. It is also the first term of GetDerivation_OpenPledgeTotal.
        /// </summary>
        public string GetDerivation_PledgeTotal()
        {
            string ret = default(string);
            string strJoin = default(string);
            string strWhere = default(string);
            TrlCore_SqlTable_PledgeDetail lclPledgeDetail = new TrlCore_SqlTable_PledgeDetail(this.context);
            // Join_PledgeHeader returns the header table object. Here it is only used for its
            // PledgeHeaderId column name in the hand-written INNER JOIN text.
            TrlCore_SqlTable_PledgeHeader lclPledgeHeader = lclPledgeDetail.Join_PledgeHeader();
            strJoin = "INNER JOIN TB044001 ON " + lclPledgeHeader.PledgeHeaderId.SqlColName + " = " + lclPledgeDetail.PledgeHeaderId.SqlColName;
            strWhere = GetDerivation_FilteredPledge(lclPledgeDetail, PledgeTotal);
            // ISNULL turns the SUM's NULL on zero rows into 0.0, so the subtraction in
            // GetDerivation_OpenPledgeTotal still gets a number for this term.
            ret = "(ISNULL((SELECT SUM " + "(" + lclPledgeDetail.Amount.SqlColName + ") FROM " + "TB044002 " + strJoin + " WHERE " + strWhere + ")" + ",0.0))";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_PledgeTotal", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7774));
            return ret;
        }

        /// <summary>
        /// Sums OriginalAmountLegacy over pledge details whose header belongs to this voter and
        /// carries the given event id. The id is an int under the int_FinPledge alias.
        /// </summary>
        public string GetDerivation_PledgeTotalForEvent(int_FinPledge intEventId)
        {
            string ret = default(string);
            string strWhere = default(string);
            string strJoin = default(string);
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_PledgeDetail lclPledgeDetail = new TrlCore_SqlTable_PledgeDetail(this.context);
                TrlCore_SqlTable_PledgeHeader lclPledgeHeader = lclPledgeDetail.Join_PledgeHeader();
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, lclPledgeHeader.VoterId, "=", this.ContactId.SqlColName, false);
                // The event id is passed as a value, not a column name, so the total is fixed to
                // one event for every outer row.
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, lclPledgeHeader.EventId, "=", intEventId);
                strJoin = "INNER JOIN TB044001 ON " + lclPledgeHeader.PledgeHeaderId.SqlColName + " = " + lclPledgeDetail.PledgeHeaderId.SqlColName;
                // There is no ISNULL here, so a voter with no pledges for the event gets NULL.
                ret = "(SELECT SUM " + "(" + lclPledgeDetail.OriginalAmountLegacy.SqlColName + ") FROM " + "TB044002 " + strJoin + " WHERE " + strWhere + ")";
            }
            else
            {
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL044000", "=", this.ContactId.SqlColName, false);
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, "CL044004", "=", intEventId);
                strJoin = "INNER JOIN TB044001 ON " + "CL043998 = CL044007";
                ret = "(SELECT SUM " + "(CL044010) FROM " + "TB044002 " + strJoin + " WHERE " + strWhere + ")";
            }
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_PledgeTotalForEvent", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7804));
            return ret;
        }

        /// <summary>
        /// Sums AmountWrittenOff over the details selected by the PledgeTotalWrittenOff filter,
        /// defaulting to 0.0. In this method strWhere holds the INNER JOIN text and strJoin holds
        /// the WHERE condition, and each is placed by position in the final string.
        /// </summary>
        public string GetDerivation_PledgeTotalWrittenOff()
        {
            string ret = default(string);
            string strWhere = default(string);
            string strJoin = default(string);
            TrlCore_SqlTable_PledgeDetail lclPledgeDetail = new TrlCore_SqlTable_PledgeDetail(this.context);
            TrlCore_SqlTable_PledgeHeader lclPledgeHeader = lclPledgeDetail.Join_PledgeHeader();
            strWhere = "INNER JOIN TB044001 ON " + lclPledgeHeader.PledgeHeaderId.SqlColName + " = " + lclPledgeDetail.PledgeHeaderId.SqlColName;
            strJoin = GetDerivation_FilteredPledge(lclPledgeDetail, PledgeTotalWrittenOff);
            ret = "(ISNULL((SELECT SUM " + "(" + lclPledgeDetail.AmountWrittenOff.SqlColName + ") FROM " + "TB044002 " + strWhere + " WHERE " + strJoin + ")" + ",0.0))";
            return ret;
        }

        /// <summary>
        /// NEWID() gives a new GUID on every evaluation. Casting it through VARBINARY to INT and
        /// taking ABS turns it into an integer, so the column varies between rows and between runs.
        /// </summary>
        public string GetDerivation_RandomNumber()
        {
            string ret = default(string);
            ret = "(SELECT ABS(CAST(CAST(NEWID() AS VARBINARY) AS INT)) AS [RandomNumber])";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, ret, ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_RandomNumber", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Voter.VirtualColumns.CS", 7839));
            return ret;
        }

        /// <summary>
        /// Counts address rows for this contact. COUNT(*) yields 0, not NULL, when there are none.
        /// The record-count methods return their text without the marker call.
        /// </summary>
        public string GetDerivation_RecordCount_Address()
        {
            string strWhere = null;
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_VoterAddress tblVoterAddress = new TrlCore_SqlTable_VoterAddress(this.context);
                // The right side is the ContactId column object, not its SqlColName string as in
                // the TOP (1) derivations above.
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, tblVoterAddress.ContactId, "=", this.ContactId);
            }
            else
            {
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL044743", "=", this.ContactId);
            }
            return "(SELECT COUNT (*) FROM " + "TB044698 WHERE " + strWhere + ")";
        }

        /// <summary>
        /// Counts attribute assignment rows whose contact column matches this contact, using
        /// TB043304.
        /// </summary>
        public string GetDerivation_RecordCount_AttributeAssignment()
        {
            string strWhere = null;
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_VoterAttributeAssignment tblVoterAttributeAssignment = new TrlCore_SqlTable_VoterAttributeAssignment(this.context);
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, tblVoterAttributeAssignment.ContactId, "=", this.ContactId);
            }
            else
            {
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL043307", "=", this.ContactId);
            }
            return "(SELECT COUNT (*) FROM " + "TB043304 WHERE " + strWhere + ")";
        }

        /// <summary>
        /// Counts client session rows for this contact in TB053256, with the same branch split as
        /// the other counts.
        /// </summary>
        public string GetDerivation_RecordCount_ClientSession()
        {
            string strWhere = null;
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_ClientSession tblClientSession = new TrlCore_SqlTable_ClientSession(this.context);
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, tblClientSession.ContactId, "=", this.ContactId);
            }
            else
            {
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL053625", "=", this.ContactId);
            }
            return "(SELECT COUNT (*) FROM " + "TB053256 WHERE " + strWhere + ")";
        }

        /// <summary>
        /// Counts only demo rows with Completed status for this voter. Unlike
        /// GetDerivation_RecordCount_Demo it has no UseQ branch and always builds column names from
        /// the Demo table object.
        /// </summary>
        public string GetDerivation_RecordCount_CompletedDemo()
        {
            string strWhere = null;
            TrlCore_SqlTable_Demo tblDemo = new TrlCore_SqlTable_Demo(this.context);
            strWhere = ExtCore_SqlTable.StringFromRelation(this.context, tblDemo.VoterId, "=", this.ContactId);
            // The enum member is cast to int so the relation compares against its integer value.
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, tblDemo.Status, "=", (int)TrlCore_Enum_DemoStatus.Completed);
            return "(SELECT COUNT (*) FROM " + "TB048214 WHERE " + strWhere + ")";
        }

        /// <summary>
        /// Counts contribution rows in TB010611 whose contact column matches this voter.
        /// </summary>
        public string GetDerivation_RecordCount_Contribution()
        {
            string strWhere = null;
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_Contribution tblContribution = new TrlCore_SqlTable_Contribution(this.context);
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, tblContribution.ContactId, "=", this.ContactId);
            }
            else
            {
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL010595", "=", this.ContactId);
            }
            return "(SELECT COUNT (*) FROM " + "TB010611 WHERE " + strWhere + ")";
        }

        /// <summary>
        /// Counts all demo rows for this voter, whatever their status.
        /// </summary>
        public string GetDerivation_RecordCount_Demo()
        {
            string strWhere = null;
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_Demo tblDemo = new TrlCore_SqlTable_Demo(this.context);
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, tblDemo.VoterId, "=", this.ContactId);
            }
            else
            {
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL048218", "=", this.ContactId);
            }
            return "(SELECT COUNT (*) FROM " + "TB048214 WHERE " + strWhere + ")";
        }

        /// <summary>
        /// Counts clicked-link rows in TB043240 whose voter column matches this contact.
        /// </summary>
        public string GetDerivation_RecordCount_EmailClickedLink()
        {
            string strWhere = null;
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_EmailClickedLink tblEmailClickedLink = new TrlCore_SqlTable_EmailClickedLink(this.context);
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, tblEmailClickedLink.VoterId, "=", this.ContactId);
            }
            else
            {
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL043740", "=", this.ContactId);
            }
            return "(SELECT COUNT (*) FROM " + "TB043240 WHERE " + strWhere + ")";

        }

        /// <summary>
        /// Counts email message rows in TB011157 whose voter column matches this contact.
        /// </summary>
        public string GetDerivation_RecordCount_EmailMessage()
        {
            string strWhere = null;
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_EmailMessage tblEmailMessage = new TrlCore_SqlTable_EmailMessage(this.context);
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, tblEmailMessage.VoterId, "=", this.ContactId);
            }
            else
            {
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL011169", "=", this.ContactId);
            }
            return "(SELECT COUNT (*) FROM " + "TB011157 WHERE " + strWhere + ")";

        }

        /// <summary>
        /// Counts event ticket rows in TB049098 whose voter column matches this contact.
        /// </summary>
        public string GetDerivation_RecordCount_EventTicket()
        {
            string strWhere = null;
            if(this.context.UseQ)
            {
                TrlCore_SqlTable_EventTicket tblEventTicket = new TrlCore_SqlTable_EventTicket(this.context);
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, tblEventTicket.VoterId, "=", this.ContactId);
            }
            else
            {
                strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL049106", "=", this.ContactId);
            }
            return "(SELECT COUNT (*) FROM " + "TB049098 WHERE " + strWhere + ")";
        }
    }
}
