/*
 * Builds the name part of a payee search: a free-text box that searches many name and address
 * columns at once, plus company, last name, first name and ID boxes. GetSql starts from the
 * control-scan result and adds the ID clause and the free-text clause with AND. It then applies
 * GetSql_Common and marks the payee table as used when anything came out.
 */
using ExtCore;
using static ExtCore.ExtCore_SqlTable;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Payee_Name : TrlDesk_SearchUnit
    {
        public ExtDesk_TextBox ctlCompany, ctlFirstName, ctlID, ctlLastName, ctlSuperSearch;
        TrlCore_SqlTable_Payee sqlpayee;
        public TrlDesk_SearchUnit_Payee_Name(TrlCore_Context context, TrlCore_SqlTable_Payee sqlpayee)
            : base(context)
        {
            this.sqlpayee = sqlpayee;
            SearchPanelTypeId = 17611;
            SetWidth(600 ); 
        }
        public override void Clear()
        {
            base.Clear();
        }
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_Payee_Name(context, sqlpayee);
            return searchunit;
        }
        public override string GetSql()
        {
            string sql = "";
            sql = GetSql_ByControlScan();
            if (ctlID.Text != "")
                sql = StringFromAnd(context, sql, ctlID.GetSql(sqlpayee.PayeeId.SqlColName, true));
            // The typed text is wrapped in "%" and compared with LIKE against eight columns joined
            // by OR. So "oak" matches any payee with "oak" anywhere in company, names, streets,
            // city, state or zip. The OR group is then ANDed with the other conditions.
            if (ctlSuperSearch.Text != "")
            {
                string sqlcolumns = "";
                sqlcolumns = StringFromRelationOr(context, sqlcolumns, sqlpayee.CompanyName.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
                sqlcolumns = StringFromRelationOr(context, sqlcolumns, sqlpayee.LastName.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
                sqlcolumns = StringFromRelationOr(context, sqlcolumns, sqlpayee.FirstName.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
                sqlcolumns = StringFromRelationOr(context, sqlcolumns, sqlpayee.Street.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
                sqlcolumns = StringFromRelationOr(context, sqlcolumns, sqlpayee.Street2.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
                sqlcolumns = StringFromRelationOr(context, sqlcolumns, sqlpayee.City.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
                sqlcolumns = StringFromRelationOr(context, sqlcolumns, sqlpayee.State.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
                sqlcolumns = StringFromRelationOr(context, sqlcolumns, sqlpayee.ZipCode.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
                sql = StringFromAnd(context, sql, sqlcolumns);
            }
            sql = GetSql_Common(sql);
            if ((sql != ""))
                sqlpayee.UsedInSQLWhere = true;
            return sql;
        }
        public override void Prepare()
        {
            ExtDesk_Layout layout = Prepare_Prolog("Name", ExtDesk_Icon.bank_outgoing24);
            ExtDesk_Label ctllabel;

            layout.OpenColumn();
            // The caption is a separate label placed above the box, not the box's own built-in
            // label.
            ctllabel = layout.CreateLabel("Search all name/address parts (anywhere in the field)"
                , 100, 80);
            // Moves down 40 to place the box under the caption; the later subtraction restores the
            // height so the second column starts level with the first.
            layout.y += 40;
            ctlSuperSearch = layout.CreateTextBox(null, 120, 256);
            // The box is created without a label and then linked to the caption both ways, so a
            // click on the caption runs OnClickInternal with the box as its associated control.
            ctlSuperSearch.ctlLabel = ctllabel;
            ctllabel.AssociatedControl = ctlSuperSearch;
            ctllabel.RegisterClick(ctllabel.OnClickInternal);
            layout.y -= 40; 
            layout.CloseColumn();
            layout.OpenColumn();
            ctlCompany = layout.CreateSearchTextBox("Company ", 120, sqlpayee.CompanyName);
            ctlLastName = layout.CreateSearchTextBox("Last Name ", 120, sqlpayee.LastName);
            ctlFirstName = layout.CreateSearchTextBox("First Name ", 120, sqlpayee.FirstName);
            // The ID box is a plain text box with no column attached, and its clause is added
            // explicitly in GetSql.
            ctlID = layout.CreateTextBox("ID", 120, 256);
            layout.CloseColumn();
            Prepare_Epilog();
        }
    }
}
