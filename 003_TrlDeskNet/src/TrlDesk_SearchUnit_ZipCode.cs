/*
 * Offers text-box search on zip code, city, state and county. Each box is created bound to a
 * column of sqlzipcode, and GetSql leaves building the conditions to the base
 * GetSql_ByControlScan, then applies GetSql_Common. The table's UsedInSQLWhere flag is set only
 * when the result is non-empty.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    //------ Search interface for the zip code table.
    public class TrlDesk_SearchUnit_ZipCode : TrlDesk_SearchUnit
    {
        public ExtDesk_TextBox ctlCity;
        public ExtDesk_TextBox ctlCounty;
        public ExtDesk_TextBox ctlState;
        public ExtDesk_TextBox ctlZipCode;

        public TrlCore_SqlTable_ZipCode sqlzipcode;

        public TrlDesk_SearchUnit_ZipCode(TrlCore_Context context, TrlCore_SqlTable_ZipCode sqlzipcode) : base(context)
        {
            this.sqlzipcode = sqlzipcode;
            this.SearchPanelTypeId = 17672;
            // The width works out to 278.
            this.SetWidth(250 + 28);
        }

        public override void Clear()
        {
            base.Clear();
        }

        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_ZipCode(this.context, this.sqlzipcode);
            return searchunit;
        }

        public override string GetSql()
        {
            string sql = "";
            // The conditions come from the base class scanning its controls, not from these fields
            // directly.
            sql = base.GetSql_ByControlScan();
            sql = base.GetSql_Common(sql);
            if (sql != "")
                this.sqlzipcode.UsedInSQLWhere = true;
            return sql;
        }

        public override void Prepare()
        {
            ExtDesk_Layout layout = this.Prepare_Prolog("Zip Code", ExtDesk_Icon.core2properties24);

            layout.OpenColumn();
            // Each search box is bound to its column when created; those bindings are what the
            // control scan in GetSql uses.
            this.ctlZipCode = layout.CreateSearchTextBox("Zip Code", 120, this.sqlzipcode.ZipCode);
            this.ctlCity = layout.CreateSearchTextBox("City", 120, this.sqlzipcode.City);
            this.ctlState = layout.CreateSearchTextBox("State", 120, this.sqlzipcode.State);
            this.ctlCounty = layout.CreateSearchTextBox("County", 120, this.sqlzipcode.County);
            layout.CloseColumn();

            this.Prepare_Epilog();
        }
    }
}
