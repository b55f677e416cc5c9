/*
 * Turns soft-credit filters into a WHERE fragment: two checked-list selections, a contribution
 * date range and two notify combo boxes, each ANDed in before GetSql_Common. The soft-credit table
 * is flagged when the result is non-empty. Columns are named by literal strings, except the date,
 * which comes from the soft-credit table's joined contribution table.
 */
using ExtCore;
using static ExtCore.ExtCore_SqlTable;
using TrlCore;
using ExtDeskNet;
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_SoftCredit_General : TrlDesk_SearchUnit
    {
        public ExtDesk_CheckedListDropDown ctlNotifyReason;
        public ExtDesk_CheckedListDropDown ctlSoftCreditType;
        public ExtDesk_ComboBox ctlNotifyRequested;

        public ExtDesk_ComboBox ctlNotifySent;

        public ExtDesk_DateRangeSelector ctlDateRange;
        /// <summary>
        /// This is the caller's table, shared unchanged with clones from CreateNewInstance.
        /// </summary>
        private TrlCore_SqlTable_SoftCredit sqlsoftcredit;

        public TrlDesk_SearchUnit_SoftCredit_General(TrlCore_Context context, TrlCore_SqlTable_SoftCredit sqlsoftcredit) : base(context)
        {
            this.sqlsoftcredit = sqlsoftcredit;
            SearchPanelTypeId = 17625;

            SetWidth(440);
        }

        public override void Clear()
        {
            base.Clear();
        }

        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit u = new TrlDesk_SearchUnit_SoftCredit_General(context, sqlsoftcredit);
            return u;
        }

        public override string GetSql()
        {
            string sql = "";

            // The checked list builds its own condition for the named column, and its result is
            // ANDed in without an emptiness check.
            sql = StringFromAnd(context, sql, ctlSoftCreditType.GetSql("CL053778"));

            string s;

            s = ctlDateRange.GetSql(sqlsoftcredit.sqlcontribution.ContributionDate);
            if (s != "")
                sql = StringFromAnd(context, sql, s);

            // A notify filter applies whenever any item is selected, since only index -1 means no
            // selection. It compares the column with that item's GetId.
            if (ctlNotifyRequested.SelectedIndex != -1)
            {
                s = StringFromRelation(context, "CL053804", "=", ctlNotifyRequested.GetId());
                sql = StringFromAnd(context, sql, s);
            }

            if (ctlNotifySent.SelectedIndex != -1)
            {
                s = StringFromRelation(context, "CL046789", "=", ctlNotifySent.GetId());
                sql = StringFromAnd(context, sql, s);
            }

            // The notify-reason list is handled the same way as the soft-credit type list, against
            // its own column name.
            sql = StringFromAnd(context, sql, ctlNotifyReason.GetSql("CL046802"));

            sql = GetSql_Common(sql);

            if (sql != "")
                sqlsoftcredit.UsedInSQLWhere = true;
            return sql;
        }

        public override void Prepare_After()
        {
        }
    }
}
