/*
 * Builds the search dialog for links between events and voters. PrepareControls adds favorites and
 * a General page (selected), then a nested voter search as a group page, then Column, and finally
 * SQL when AllowRead_Security is true, all rooted at sqlvoterevent. The nested search is stored in
 * the public Searchvoter field. CreateNewInstance copies only sqlvoterevent and searchrootMaster,
 * because Searchvoter is rebuilt each time PrepareControls runs.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Event_Voter : TrlDesk_Search
    {
        public TrlCore_SqlTable_EventVoter sqlvoterevent;
        /// <summary>
        /// Nested voter search, which is created anew in PrepareControls and is null until then.
        /// </summary>
        public TrlDesk_Search_Voter Searchvoter;

        public TrlDesk_Search_Event_Voter(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Event_Voter searchEvent;

            searchEvent = new TrlDesk_Search_Event_Voter(context);

            searchEvent.sqlvoterevent = sqlvoterevent;
            searchEvent.searchrootMaster = searchrootMaster;

            searchEvent.Prepare();

            return (searchEvent);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.Event_Voter;

            return (eObjectClassParam);
        }
        
        public override void PrepareControls()
        {
            // Logging call with a marker string and the source location, made before any page is
            // built.
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "7/12/2016 ", ExtCore_Debug.GetSourceLoc());
            base.CreateFavoritesPage(sqlvoterevent);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_Events_Voter_General(context, sqlvoterevent));

            //
            // Search Column:  Group Page Voter
            //
            Searchvoter = new TrlDesk_Search_Voter(context, null);
            // The nested search works on the voter table reached through sqlvoterevent. Both
            // IncludeGenericSearchUnits and IncludeHouseholdSearch are switched off before
            // CreateSearchGroupPage receives it.
            Searchvoter.sqlvoter = sqlvoterevent.sqlvoter;
            Searchvoter.IncludeGenericSearchUnits = false;
            Searchvoter.IncludeHouseholdSearch = false;

            // String concatenation writes each table object's ToString text into the log, once for
            // sqlvoterevent and once for its sqlvoter.
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sqlvoterevent:  " + sqlvoterevent, ExtCore_Debug.GetSourceLoc());
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sqlvoter:  " + sqlvoterevent.sqlvoter, ExtCore_Debug.GetSourceLoc());

            CreateSearchGroupPage(null, context.global.VoterTitle, Searchvoter);

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlvoterevent);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowRead_Security == true)
            {
                // The SQL page here is gated by AllowRead_Security.
                CreateSearchPage_SQL(sqlvoterevent);
            }
        }
    }
}
