/*
 * Builds the SQL backup search window from one backup table object: Favorites, a General page
 * selected first, a column page and, when update security is allowed, an SQL page.
 * CreateNewInstance gives a new instance the same table and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;

namespace TrlDeskNet
{
    public class TrlDesk_Search_SqlBackup : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_SqlBackup sqlbackup;
        public TrlDesk_Search_Voter Searchvoter;
        /// <summary>
        /// Filled by PrepareControls and exposed to callers; it is null until then.
        /// </summary>
        public TrlDesk_SearchUnit_SqlBackup_General Searchunitsqlbackupgeneral;

        public TrlDesk_Search_SqlBackup(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_SqlBackup searchnew = new TrlDesk_Search_SqlBackup(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlbackup = sqlbackup;

            // Set before Prepare runs on the clone, because PrepareControls builds its pages from
            // sqlbackup.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (57524);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlbackup);
            Searchunitsqlbackupgeneral = new TrlDesk_SearchUnit_SqlBackup_General(context, sqlbackup);
            this.SelectedTab = CreateSearchPage(null, "General", Searchunitsqlbackupgeneral);
            CreateSearchPage_Column(sqlbackup);
            // The SQL page is added only when the global AllowUpdate_Security flag is on.
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlbackup);
        }

    }
}
