/*
 * Builds the time award search panel: a person list, a time type list and a date range, turned
 * into an SQL WHERE fragment on the shared time award table. Prepare creates three columns, fills
 * types from the global time type table, loads the person list and pre-checks the logged-on user.
 * GetSql ANDs the type, person and date range conditions with the base-class common part, and
 * flags the table when the result is non-empty.
 */
using System;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_TimeAward_General : TrlDesk_SearchUnit
    {
        public ExtDeskNet.ExtDesk_CheckedListPanel ctlVoter;
        public ExtDeskNet.ExtDesk_CheckedListPanel ctlType;
        public ExtDeskNet.ExtDesk_DateRangeSelector ctlDateRange;
        /// <summary>
        /// Table shared with the caller; GetSql reads its columns and sets UsedInSQLWhere on it.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_TimeAward   sqltimeaward;

        public TrlDesk_SearchUnit_TimeAward_General(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_TimeAward sqltimeawardParameter)
            : base(context)
        {
            sqltimeaward = new TrlCore.TrlCore_SqlTable_TimeAward(context);
            sqltimeaward = sqltimeawardParameter;
            SearchPanelTypeId = 17628;
            SetWidth(710);
        }
        public override void Clear()
        {
            base.Clear();
        }
        public override ExtDeskNet.ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDeskNet.ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_TimeAward_General(context, sqltimeaward);
            return unit;
        }
        /// <summary>
        /// Conditions are ANDed in this order: type, person, then the date range only when
        /// non-empty, then the common part. A cleared range therefore adds no date bound.
        /// </summary>
        public override string GetSql()
        {
            string str = "";
            str = ExtCore.ExtCore_SqlTable.StringFromAnd(context, str, ctlType.GetSql(sqltimeaward.TimeTypeId.SqlColName));
            str = ExtCore.ExtCore_SqlTable.StringFromAnd(context, str, ctlVoter.GetSql(sqltimeaward.VoterId.SqlColName));
            string str2 = ctlDateRange.GetSql(sqltimeaward.Date);
            if (str2 != "") str = ExtCore.ExtCore_SqlTable.StringFromAnd(context, str, str2);
            str = GetSql_Common(str);
            if (str != "") sqltimeaward.UsedInSQLWhere = true;
            return str;
        }
        public override void Prepare()
        {
            TrlCore.TrlCore_SqlTable_Project sqlTable1 = context.global.GetProjects();
            TrlCore.TrlCore_SqlTable_TimeType sqlTable2 = context.global.sqltimetype;
            ExtDeskNet.ExtDesk_Layout layout = Prepare_Prolog("Time Award", ExtDeskNet.ExtDesk_Icon.bank_incoming24);
            layout.OpenColumn();
            // The label passed here is "Employee", but Caption is then set to "Person".
            ctlVoter = layout.CreateCheckedListPanel("Employee", null, 180, 120, true);
            ctlVoter.Caption = "Person";
            layout.CloseColumn();
            layout.OpenColumn();
            ctlType = layout.CreateCheckedListPanel("Type", null, 120, 120, true);
            ctlType.Caption = "Type";
            ctlType.LoadSqlTable(sqlTable2, sqlTable2.Description, sqlTable2.TimeTypeId);
            layout.CloseColumn();
            layout.OpenColumn();
            ctlDateRange = layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);
            layout.CloseColumn();
            // Fills the person list and checks the logged-on user, so a fresh panel searches that
            // user's awards.
            TrlDesk_SqlTableExtension_Voter.LoadCheckedListPanel_TrailBlazerEmployees(context, ctlVoter);
            ctlVoter.CheckId(context.global.LogonUserIdFromVoterTable);
            Prepare_Epilog();
        }
        /// <summary>
        /// Finalizes only the two checked lists; the date range selector gets no after-step here.
        /// </summary>
        public override void Prepare_After()
        {
            ctlType.PrepareAfter();
            ctlVoter.PrepareAfter();
        }
    }
}
