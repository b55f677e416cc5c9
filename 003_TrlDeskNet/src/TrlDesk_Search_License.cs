/*
 * Builds a search whose General, Session, Demo and FEC pages all query the voter table object
 * passed to the constructor. Unlike the other searches here, it adds no Favorites, column or SQL
 * page and leaves the selected tab unset.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;
using System.Data.SqlClient;

namespace TrlDeskNet
{
    public class TrlDesk_Search_License : TrlDesk_Search
    {
        /// <summary>
        /// Holds the General unit built in PrepareControls so other code can reach it; it is null
        /// until PrepareControls has run.
        /// </summary>
        public TrlDesk_SearchUnit_License_General Searchunitlicensegeneral;
        public TrlCore.TrlCore_SqlTable_Voter sqlvoter;

        /// <summary>
        /// sqlvoterParm has to be given here, because every page built in PrepareControls takes
        /// sqlvoter.
        /// </summary>
        public TrlDesk_Search_License(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoterParm) : base(context)
        {
            sqlvoter = sqlvoterParm;
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Voter searchnew = new TrlDesk_Search_Voter(context, sqlvoter.sqldatabase);
            
            // Make new copies of objects passed by value
            searchnew.sqlvoter = sqlvoter;

            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17513);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            Searchunitlicensegeneral = new TrlDesk_SearchUnit_License_General(context, sqlvoter);
            CreateSearchPage(null, "General", Searchunitlicensegeneral);
            CreateSearchPage(null, "Session", new TrlDesk_SearchUnit_License_ClientSession(context, sqlvoter));
            CreateSearchPage(null, "Demo", new TrlDesk_SearchUnit_License_Demo(context, sqlvoter));
            CreateSearchPage(null, "FEC", new TrlDesk_SearchUnit_License_FEC(context, sqlvoter));
        }

    }
}
