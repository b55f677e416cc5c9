/*
 * Builds the WHERE clause for a voter list panel and normalises voter names in bulk or for one
 * record. SetSqlWhere takes one of three paths: dashboard hosting, disabled search, or a full
 * path. The full path starts from the search text returned by GetSql, adds include, committee,
 * user and DeleteDate conditions to it, and stores the result in sqlvoter.strWhere. The committee
 * and user filter helpers are used by both SetSqlWhere and FixVoterNames, so both apply the same
 * restrictions. In its bulk case FixVoterNames reads its rows through sqlvoter, and it writes each
 * changed row back through a second voter table object.
 */
using FecDisclosure;
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
    {
        public override void SetSqlWhere()
        {
            string sql, strwhereInclude;
            TrlCore_SqlTable_User su = context.global.sqluserLogon;

            // When hosted on a dashboard, the base clause is kept and only the DeleteDate
            // condition is added, so the include, committee and user filters are never applied
            // here.
            if (DashboardHosting)
            {
                base.SetSqlWhere();
                sqlvoter.strWhere = ExtCore_SqlTable.StringFromNullAnd(context, sqlvoter.strWhere, sqlvoter.DeleteDate);
                return;
            }
            else if (DisableSearch)
            {
                // With search disabled, any search text is discarded and the DeleteDate condition
                // alone becomes the clause.
                sqlvoter.strWhere = ExtCore_SqlTable.StringFromNull(context, sqlvoter.DeleteDate);
                return;
            }

            sql = GetSql();

            if (context.global.ActivateIncludeFeature)
            {
                // Include

                if (sqlvoter.sqldatabase == context.global.sqldatabasePrimary)
                {
                    // The include restriction applies only on the primary database and only while
                    // ShowAll is off. It keeps rows that have a TB043201 row whose CL043205 equals
                    // ActiveProfileVoterId and whose CL043202 equals the outer row's CL005500.
                    if (!ShowAll)
                    {
                        strwhereInclude = "(EXISTS (SELECT * "
                            + "FROM TB043201 "
                            + "WHERE "
                            + ExtCore_SqlTable.GetName(context, "CL043205") + "=" + context.global.ActiveProfileVoterId + " "
                            + "AND " + ExtCore_SqlTable.GetName(context, "CL043202") + "=" + ExtCore_SqlTable.GetName(context, "CL005500")
                            + "))";
                        sql = ExtCore_SqlTable.StringFromAnd(context, strwhereInclude, sql);
                    } //if
                } //if
            }
            if (context.global.sqlcommitteeLogon.ApplyCommitteeFilter.Data)
                sql = ExtCore_SqlTable.StringFromAnd(context, SetSqlWhere_GetCommitteeFilter(), sql);

            // must go last
            if (su.ApplyUserFilter.Data)
                sql = ExtCore_SqlTable.StringFromAnd(context, SetSqlWhere_GetUserFilter(), sql);

            // Developers choose the rows through the two menu items. Active alone adds the null
            // DeleteDate condition and deleted alone adds the not-null one. With both checked no
            // DeleteDate condition is added, so every row shows. With neither checked the code
            // falls back to active rows and re-checks the active item so the menu matches the
            // query.
            if (context.global.Developer)
            {
                if (menuitemShowActive.Checked)
                {
                    if (!menuitemShowDeleted.Checked)
                        sql = ExtCore_SqlTable.StringFromNullAnd(context, sql, sqlvoter.DeleteDate);
                } //if
                else
                {
                    if (menuitemShowDeleted.Checked)
                        sql = ExtCore_SqlTable.StringFromNotNullAnd(context, sql, sqlvoter.DeleteDate);
                    else
                    {
                        sql = ExtCore_SqlTable.StringFromNullAnd(context, sql, sqlvoter.DeleteDate);
                        menuitemShowActive.Checked = true;
                    }
                } //else
            } //Developer
            else
                sql = ExtCore_SqlTable.StringFromNullAnd(context, sql, sqlvoter.DeleteDate);

            sqlvoter.strWhere = sql;
        } //method

        /// <summary>
        /// Returns an OR of two EXISTS tests: one on TB046105, matching the logon committee id and
        /// the voter's ContactId column, and one on TB044698 joined to TB044697, built from the
        /// committee's non-empty address filter fields. When every filter field is empty, only the
        /// first test is returned.
        /// </summary>
        public string SetSqlWhere_GetCommitteeFilter()
        {
            string sql;
            string strW1, strW2;
            string strFrom;
            string strSql2;
            TrlCore_SqlTable_Committee scomm = context.global.sqlcommitteeLogon;

            strW1 = ExtCore_SqlTable.StringFromRelation(context, "CL046108", "=", scomm.CommitteeId.Data);
            strW1 = ExtCore_SqlTable.StringFromRelationAnd(context, strW1, "CL046107", "=", sqlvoter.ContactId.SqlColName, false);
            sql = "(EXISTS (SELECT * FROM TB046105 WHERE " + strW1 + "))";

            strW2 = "";
            if (scomm.FilterState.Text != "")
                strW2 = ExtCore_SqlTable.StringFromRelationAnd(context, strW2, "CL044706", "=", scomm.FilterState.Text);
            if (scomm.FilterCity.Text != "")
                strW2 = ExtCore_SqlTable.StringFromRelationAnd(context, strW2, "CL044700", "=", scomm.FilterCity.Text);
            if (scomm.FilterCounty.Text != "")
                strW2 = ExtCore_SqlTable.StringFromRelationAnd(context, strW2, "CL044712", "=", scomm.FilterCounty.Text);
            if (scomm.FilterCD.Text != "")
                strW2 = ExtCore_SqlTable.StringFromRelationAnd(context, strW2, "CL044705", "=", scomm.FilterCD.Text);
            if (scomm.FilterSD.Text != "")
                strW2 = ExtCore_SqlTable.StringFromRelationAnd(context, strW2, "CL044734", "=", scomm.FilterSD.Text);
            if (scomm.FilterLD.Text != "")
                strW2 = ExtCore_SqlTable.StringFromRelationAnd(context, strW2, "CL044720", "=", scomm.FilterLD.Text);
            if (scomm.FilterWard.Text != "")
                strW2 = ExtCore_SqlTable.StringFromRelationAnd(context, strW2, "CL044740", "=", scomm.FilterWard.Text);
            if (scomm.FilterPrecinctCode.Text != "")
                strW2 = ExtCore_SqlTable.StringFromRelationAnd(context, strW2, "CL044730", "=", scomm.FilterPrecinctCode.Text);
            if (scomm.FilterPrecinctName.Text != "")
                strW2 = ExtCore_SqlTable.StringFromRelationAnd(context, strW2, "CL044731", "=", scomm.FilterPrecinctName.Text);

            // Non-empty filter fields are ANDed together, so setting State and City gives
            // conditions on CL044706 and CL044700. The CL044787 = 0 test and the voter link are
            // added only here, so an empty strW2 never yields a second EXISTS.
            if (strW2 != "")
            {
                strW2 = ExtCore_SqlTable.StringFromRelationAnd(context, strW2, "CL044787", "=", 0);
                strW2 = ExtCore_SqlTable.StringFromRelationAnd(context, strW2, "CL044743", "=", sqlvoter.ContactId.SqlColName, false);

                strFrom = "INNER JOIN TB044697 ON CL044699=CL044741";

                strSql2 = "(EXISTS (SELECT * "
                    + "FROM TB044698 "
                    + strFrom + " "
                    + "WHERE "
                    + strW2
                    + "))";
                sql = ExtCore_SqlTable.StringFromOr(context, sql, strSql2);
            } //if
            return sql;
        }

        /// <summary>
        /// Delegates to the voter table's static builder with this list's ContactId column name, so
        /// the same user filter text can be built against any column holding a contact id.
        /// </summary>
        public string SetSqlWhere_GetUserFilter()
        {
            string sql;
            sql = TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlvoter.ContactId.SqlColName);
            return sql;
        }//method

        /// <summary>
        /// Returns how many records had a name changed and saved. A non-null _contactid reads that
        /// one record; null walks every non-deleted record that passes the committee and user
        /// filters, inside one transaction.
        /// </summary>
        public int FixVoterNames(long? _contactid)
        {
            TrlCore_SqlTable_Voter sqlvoterSingle;
            int? intContactId;
            ExtCore_SqlConn sqlconn = new ExtCore_SqlConn(context);
            int intRecordsUpdated = 0;

            // Local function sharing sqlvoterSingle, sqlconn and intRecordsUpdated with the
            // method. It re-reads the record for sqlvoter's current ContactId and returns that
            // read's result, counting only records it actually updated.
            SqlResult sqlresult()
            {
                bool boolAssigned = false;

                SqlResult sqlres = (SqlResult)sqlvoterSingle.SqlReadConditional(sqlconn, sqlvoter.ContactId.Data);
                if (sqlres != SqlResult.OK)
                    return sqlres; // get out, probably because no records

                // boolAssigned turns true only if some AssignIfDifferent call changes a value, so
                // a record that is already normalised is neither updated nor counted.
                sqlvoterSingle.FirstName.AssignIfDifferent(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterSingle.FirstName.Text.Trim()), ref boolAssigned);
                sqlvoterSingle.MiddleName.AssignIfDifferent(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterSingle.MiddleName.Text.Trim()), ref boolAssigned);
                sqlvoterSingle.LastName.AssignIfDifferent(sqlvoterSingle.LastName.Text.Trim(), ref boolAssigned);

                // The last name is trimmed, then conformed, then re-cased, so SetCase_LastName
                // works on whatever Conform_Name_Last leaves.
                sqlvoterSingle.Conform_Name_Last();

                sqlvoterSingle.LastName.AssignIfDifferent(ExtCore_Util.SetCase_LastName(context, sqlvoterSingle.LastName.Text), ref boolAssigned);
                sqlvoterSingle.NickName.AssignIfDifferent(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterSingle.NickName.Text.Trim()), ref boolAssigned);

                if (!boolAssigned)
                    return sqlres; // no changes, get out

                sqlvoterSingle.UpdateDate.Data = DateTime.Now;
                sqlvoterSingle.UpdateContactId.Data = context.global.LogonUserIdFromVoterTable;

                sqlvoterSingle.BeginAuditTran(sqlconn, sqlvoterSingle.TableId, sqlvoterSingle.ContactId.Data, "Fix Name: " + sqlvoterSingle.GetDescription());
                sqlvoterSingle.SqlUpdate(sqlconn, (long)sqlvoterSingle.ContactId.Data);
                sqlvoterSingle.CommitAuditTran(sqlconn); // commit before set data in order to flow correctly without nesting transaction
                // The committed values are copied back into sqlvoter, which the bulk loop is
                // reading from.
                sqlvoter.CopySelected(sqlvoterSingle, true, false);
                sqlvoter.SetData();

                intRecordsUpdated++;

                return sqlres;
            } //method

            sqlconn.Open();
            sqlvoterSingle = new TrlCore_SqlTable_Voter(context, sqlvoter.sqldatabase);

            if (_contactid != null)
            {
                // fix only one record
                intContactId = (int)_contactid;
                sqlvoterSingle.SqlRead_WhereDesc(sqlconn, sqlvoterSingle.ContactId, (int)intContactId);
                sqlresult();
            } // if
            else
            {
                // fix all records with requested filter
                sqlconn.BeginTran();

                // The bulk path replaces sqlvoter.strWhere with its own clause, so the list's
                // search text is not used here, and the replacement is still in place after the
                // method returns.
                sqlvoter.ShowProgressBarDuringLoad = false;
                sqlvoter.strWhere = ExtCore_SqlTable.StringFromNull(context, sqlvoter.DeleteDate);

                if (context.global.sqlcommitteeLogon.ApplyCommitteeFilter.Data) sqlvoter.strWhere = ExtCore_SqlTable.StringFromAnd(context, SetSqlWhere_GetCommitteeFilter(), sqlvoter.strWhere);
                if (context.global.sqluserLogon.ApplyUserFilter.Data) sqlvoter.strWhere = ExtCore_SqlTable.StringFromAnd(context, SetSqlWhere_GetUserFilter(), sqlvoter.strWhere);

                sqlvoter.SqlRead(sqlconn);
                while (sqlvoter.ReadNext(sqlconn))
                    sqlresult();

                // Only the bulk path opens a transaction on sqlconn; it commits once, after every
                // record has been processed.
                sqlconn.CommitTran();
                context.DebugMes("Records Updated: " + intRecordsUpdated);
            } //else

            sqlconn.Close();
            return intRecordsUpdated;
        } //method
    } // class
} // namespace
