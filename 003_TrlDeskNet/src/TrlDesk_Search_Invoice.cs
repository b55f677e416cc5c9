/*
 * Builds the search dialog for invoices. PrepareControls adds favorites, a General unit that is
 * kept in a field and selected, an Other page, and Name and Address pages bound to
 * sqlinvoice.sqlpayee, then Column and, when AllowUpdate_Security is true, SQL. GetSql takes the
 * base query and passes it, together with the relation InvoiceId <> 0, to StringFromRelationAnd.
 * CreateNewInstance prepares a new instance with the same table and search root.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Invoice : TrlDesk_Search
    {
        /// <summary>
        /// Holds the General unit once PrepareControls has run.
        /// </summary>
        public TrlDesk_SearchUnit_Invoice_General Searchunitinvoicegeneral;
        public TrlCore_SqlTable_Invoice sqlinvoice;
        
        public TrlDesk_Search_Invoice(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Invoice searchInvoice;

            searchInvoice = new TrlDesk_Search_Invoice(context);

            searchInvoice.sqlinvoice = sqlinvoice;
            searchInvoice.searchrootMaster = searchrootMaster;

            searchInvoice.Prepare();

            return (searchInvoice);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.Invoice;

            return (eObjectClassParam);
        }

        /// <summary>
        /// Starts from the base query, so every filter the user sets stays in place before the
        /// invoice condition is applied.
        /// </summary>
        public override string GetSql()
        {
            string strSqlResults = "";

            strSqlResults = base.GetSql();

            // The result is what StringFromRelationAnd builds from the base SQL and the relation
            // sqlinvoice.InvoiceId <> 0.
            strSqlResults = ExtCore_SqlTable.StringFromRelationAnd(context, strSqlResults, sqlinvoice.InvoiceId, "<>", 0);

            return (strSqlResults);
        }

        /// <summary>
        /// The Name and Address pages take the payee table sqlinvoice.sqlpayee rather than
        /// sqlinvoice itself.
        /// </summary>
        public override void PrepareControls()
        {


            base.CreateFavoritesPage(sqlinvoice);

            //
            // Search General:  General
            //
            Searchunitinvoicegeneral = new TrlDesk_SearchUnit_Invoice_General(context, sqlinvoice);

            base.SelectedTab = CreateSearchPage(null, "General", Searchunitinvoicegeneral);

            //
            // Search Other:  Other
            //
            CreateSearchPage(null, "Other", new TrlDesk_SearchUnit_Invoice_Other(context, sqlinvoice));

            //
            // Search Name:  Name
            //
            CreateSearchPage(null, "Name", new TrlDesk_SearchUnit_Payee_Name(context, sqlinvoice.sqlpayee));

            //
            // Search Address:  Address
            //
            CreateSearchPage(null, "Address", new TrlDesk_SearchUnit_Payee_Address(context, sqlinvoice.sqlpayee));

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlinvoice);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                CreateSearchPage_SQL(sqlinvoice);
            }
        }
    }
}
