/*
 * Builds an SMS campaign WHERE fragment from a name box, two date ranges and a test-exclusion
 * check box, ANDed together after a committee restriction taken from the logged-on user. GetSql
 * reads controls that only Prepare creates, so Prepare must run first. The result passes through
 * GetSql_Common, and the campaign table is flagged whenever that result is non-empty.
 */
using ExtCore;
using static ExtCore.ExtCore_SqlTable;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_SmsCampaign_General : TrlDesk_SearchUnit
    {
        public ExtDesk_CheckBox ctlExcludeTest;
        public ExtDesk_DateRangeSelector ctlDateRangeCreated;
        public ExtDesk_DateRangeSelector ctlDateRangeStarted;
        public ExtDesk_TextBox ctlName;
        public TrlCore_SqlTable_SmsCampaign sqlsmscampaign;

        public TrlDesk_SearchUnit_SmsCampaign_General(TrlCore_Context context, TrlCore_SqlTable_SmsCampaign sqlsmscampaign) : base(context)
        {
            this.sqlsmscampaign = sqlsmscampaign;
            SearchPanelTypeId = 17624;

            SetWidth(391);
        }

        public override void Clear()
        {
            base.Clear();
        }

        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit u = new TrlDesk_SearchUnit_SmsCampaign_General(context, sqlsmscampaign);
            return u;
        }

        public override string GetSql()
        {
            string sql = "";
            string tsql;
            bool didOne = false;

            // When the logged-on user has a committee, campaigns are limited to that committee or
            // to CommitteeId 0. For example, committee 7 gives CommitteeId = 7 OR CommitteeId = 0,
            // and this applies even when every control is left blank.
            if (!context.@global.sqluserLogon.CommitteeId.NullValue)
            {
                tsql = StringFromRelation(context, sqlsmscampaign.CommitteeId, "=", context.@global.sqluserLogon.CommitteeId.Data);
                tsql = StringFromRelationOr(context, tsql, sqlsmscampaign.CommitteeId, "=", 0);
                sql = StringFromAnd(context, sql, tsql);
            }

            SetWhere(context, ctlName.GetSql(sqlsmscampaign.CampaignName), ref sql, ref didOne);

            // Each range is added only when its selector returns text. Date Created tests
            // DateCreated and Date Started tests DateSubmissionStarted.
            tsql = ctlDateRangeCreated.GetSql(sqlsmscampaign.DateCreated);
            if (tsql != "")
                sql = StringFromAnd(context, sql, tsql);

            tsql = ctlDateRangeStarted.GetSql(sqlsmscampaign.DateSubmissionStarted);
            if (tsql != "")
                sql = StringFromAnd(context, sql, tsql);

            // Prepare checks this box by default, so rows with a non-zero TestRun are left out
            // unless the user unchecks it.
            if (ctlExcludeTest.Checked)
            {
                tsql = StringFromRelation(context, sqlsmscampaign.TestRun, "=", 0);
                sql = StringFromAnd(context, sql, tsql);
            }

            sql = GetSql_Common(sql);

            if (sql != "")
                sqlsmscampaign.UsedInSQLWhere = true;

            return sql;
        }

        public override void Prepare()
        {
            ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.calendar24);

            layout.OpenColumn();

            ctlName = layout.CreateTextBox("Name", 224, 256);
            // Moves the layout cursor down one unit before the date selectors are placed.
            layout.y += 1;
            ctlDateRangeCreated = layout.CreateDateRangeSelector("Date Created", DateTimeKind.Local);
            ctlDateRangeStarted = layout.CreateDateRangeSelector("Date Started", DateTimeKind.Local);
            ctlExcludeTest = layout.CreateCheckBox("Exclude test campaigns", 200); ctlExcludeTest.Checked = true;
            layout.CloseColumn();

            Prepare_Epilog();
        }
    }
}
