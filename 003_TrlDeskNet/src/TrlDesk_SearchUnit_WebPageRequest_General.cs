/*
 * Offers a single request-date range for web page requests. GetSql turns the chosen range into a
 * condition on the RequestTime column, passes it through the base GetSql_Common, and flags the
 * table as used when any clause results.
 */
using ExtCore;
using ExtDeskNet;
using System;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_WebPageRequest_General : TrlDesk_SearchUnit
    {
        public ExtDesk_DateRangeSelector ctlDateRange;
        //------ Search Unit built from sqlwebpagerequest
        public TrlCore_SqlTable_WebPageRequest sqlwebpagerequest;

        /// <summary>
        /// The table passed in is the one kept and used by GetSql and CreateNewInstance.
        /// </summary>
        public TrlDesk_SearchUnit_WebPageRequest_General(TrlCore_Context context, TrlCore_SqlTable_WebPageRequest sqlwebpagerequestParameter) : base(context)
        {
            this.sqlwebpagerequest = new TrlCore_SqlTable_WebPageRequest(context);
            this.sqlwebpagerequest = sqlwebpagerequestParameter;

            this.SearchPanelTypeId = 17671;
            this.SetWidth(920);

            this.DeferPrepare = false;
        }

        public override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// The copy shares the same sqlwebpagerequest table object.
        /// </summary>
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_WebPageRequest_General(this.context, this.sqlwebpagerequest);

            return searchunit;
        }

        public override string GetSql()
        {
            //------ WHERE clause accumulator
            string sql = "";
            // An empty string here means no date range was entered, so nothing is added.
            string strInner = this.ctlDateRange.GetSql(this.sqlwebpagerequest.RequestTime);
            if (strInner != "")
                sql = ExtCore_SqlTable.StringFromAnd(this.context, sql, strInner);

            sql = base.GetSql_Common(sql);

            // UsedInSQLWhere is set only for a non-empty clause.
            if (sql != "")
                this.sqlwebpagerequest.UsedInSQLWhere = true;

            return sql;
        }

        /// <summary>
        /// The date-range selector is created here, so GetSql needs Prepare to have run first.
        /// </summary>
        public override void Prepare()
        {
            ExtDesk_Layout layout;

            layout = this.Prepare_Prolog("Web Page Request", ExtDesk_Icon.calendar24);

            layout.OpenColumn();
            this.ctlDateRange = layout.CreateDateRangeSelector("Request Date", DateTimeKind.Local);
            layout.CloseColumn();

            this.Prepare_Epilog();
        }

        public override void Prepare_After()
        {

        }
    }
}
