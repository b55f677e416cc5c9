/*
 * Builds the search dialog for email domains. PrepareControls creates a favorites page, a General
 * page that becomes the selected tab, a Column page, and an SQL page only when
 * AllowUpdate_Security is true, all from sqlemaildomain. CreateNewInstance hands the table and
 * search root to a new instance and prepares it, and GetClassId reports the EmailDomain search
 * class.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_EmailDomain : TrlDesk_Search
    {
        /// <summary>
        /// Every page reads this table, so it is set before the pages are built.
        /// </summary>
        public TrlCore_SqlTable_EmailDomain sqlemaildomain;

        public TrlDesk_Search_EmailDomain(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_EmailDomain searchEmailDomain;

            searchEmailDomain = new TrlDesk_Search_EmailDomain(context);

            // Both values are set ahead of Prepare so the new instance matches this one.
            searchEmailDomain.sqlemaildomain = sqlemaildomain;
            searchEmailDomain.searchrootMaster = searchrootMaster;

            searchEmailDomain.Prepare();

            return (searchEmailDomain);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.EmailDomain;

            return (eObjectClassParam);
        }


        public override void PrepareControls()
        {

            base.CreateFavoritesPage(sqlemaildomain);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_EmailDomain_General(context, sqlemaildomain));

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlemaildomain);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                CreateSearchPage_SQL(sqlemaildomain);
            }
        }
    }
}
