/*
 * Builds the search dialog for email templates. PrepareControls adds a favorites page, a General
 * page that becomes the selected tab, a Column page, and an SQL page only when
 * AllowUpdate_Security is true, each built from sqlemailtemplate. CreateNewInstance copies the
 * template table and search root into a new instance before preparing it, and GetClassId returns
 * the EmailTemplate class value.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_EmailTemplate : TrlDesk_Search
    {
        /// <summary>
        /// Shared source for every page; it has to be set before PrepareControls runs.
        /// </summary>
        public TrlCore_SqlTable_EmailTemplate sqlemailtemplate;

        public TrlDesk_Search_EmailTemplate(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_EmailTemplate searchEmailTemplate;

            searchEmailTemplate = new TrlDesk_Search_EmailTemplate(context);

            // Assigned before Prepare so the new instance is already configured when it is
            // prepared.
            searchEmailTemplate.sqlemailtemplate = sqlemailtemplate;
            searchEmailTemplate.searchrootMaster = searchrootMaster;

            searchEmailTemplate.Prepare();

            return (searchEmailTemplate);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.EmailTemplate;

            return (eObjectClassParam);
        }


        public override void PrepareControls()
        {

            base.CreateFavoritesPage(sqlemailtemplate);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_EmailTemplate_General(context, sqlemailtemplate));

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlemailtemplate);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                CreateSearchPage_SQL(sqlemailtemplate);
            }
        }
    }
}
