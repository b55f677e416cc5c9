/*
 * Builds a search-phrase WHERE fragment from three check boxes, each created checked by Prepare,
 * and returns it after GetSql_Common. With those defaults only MonitorSearchRank = 1 applies,
 * because checking both type boxes adds no type restriction.
 */
using ExtCore;
using static ExtCore.ExtCore_SqlTable;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_SearchPhrase_General : TrlDesk_SearchUnit
    {
        public ExtDesk_CheckBox ctlMonitorRank;
        public ExtDesk_CheckBox ctlNonProfit;

        public ExtDesk_CheckBox ctlPolitical;
        /// <summary>
        /// Holds the table whose columns GetSql filters on and whose UsedInSQLWhere flag it sets.
        /// CreateNewInstance passes this same object to the clone.
        /// </summary>
        public TrlCore_SqlTable_SearchPhrase sqlsearchphrase;

        public TrlDesk_SearchUnit_SearchPhrase_General(TrlCore_Context context, TrlCore_SqlTable_SearchPhrase sqlsearchphrase) : base(context)
        {
            sqlsearchphrase = new TrlCore_SqlTable_SearchPhrase(context);
            this.sqlsearchphrase = sqlsearchphrase;
            SearchPanelTypeId = 17623;
            DeferPrepare = false;

            SetWidth(253);
        }

        public override void Clear()
        {
            base.Clear();
        }

        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit u = new TrlDesk_SearchUnit_SearchPhrase_General(context, sqlsearchphrase);
            return u;
        }

        public override string GetSql()
        {
            string sql = "";

            if (ctlMonitorRank.Checked)
                sql = StringFromRelationAnd(context, sql, sqlsearchphrase.MonitorSearchRank, "=", 1);

            // Checking both boxes, or neither, adds no type filter. Only when exactly one is
            // checked is that type required; for example, Political alone yields Type_Political =
            // 1.
            if (ctlNonProfit.Checked && ctlPolitical.Checked)
            {
            }
            else
            if (ctlNonProfit.Checked || ctlPolitical.Checked)
            {
                if (ctlNonProfit.Checked)
                    sql = StringFromRelationAnd(context, sql, sqlsearchphrase.Type_NonProfit, "=", 1);
                if (ctlPolitical.Checked)
                    sql = StringFromRelationAnd(context, sql, sqlsearchphrase.Type_Political, "=", 1);
            }

            // The flag is set only if the fragment is still non-empty after GetSql_Common.
            sql = GetSql_Common(sql);
            if (sql != "")
                sqlsearchphrase.UsedInSQLWhere = true;

            return sql;
        }

        public override void Prepare()
        {
            ExtDesk_Layout layout = Prepare_Prolog("Search Phrase", ExtDesk_Icon.bank_incoming24);

            layout.OpenColumn();
            ctlMonitorRank = layout.CreateCheckBox("Monitor Search Rank", 200, true); ctlMonitorRank.Checked = true;
            ctlNonProfit = layout.CreateCheckBox("Non-Profit", 200, true); ctlNonProfit.Checked = true;
            ctlPolitical = layout.CreateCheckBox("Political", 200, true); ctlPolitical.Checked = true;
            layout.CloseColumn();

            Prepare_Epilog();
        }

        public override void Prepare_After()
        {
        }
    }
}
