/*
 * Builds the search dialog for events. PrepareControls adds favorites, a General page that becomes
 * the selected tab, a User page, and a Column page, all from sqlevent. Unlike most searches here,
 * the SQL page depends on AllowRead_Security rather than AllowUpdate_Security. CreateNewInstance
 * prepares a new instance that carries the same event table and search root.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Event : TrlDesk_Search
    {
        public TrlCore_SqlTable_Event sqlevent;
        
        public TrlDesk_Search_Event(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Event searchEvent;

            searchEvent = new TrlDesk_Search_Event(context);

            // The table and search root are copied over before Prepare, so the new instance is
            // configured before it is prepared.
            searchEvent.sqlevent = sqlevent;
            searchEvent.searchrootMaster = searchrootMaster;

            searchEvent.Prepare();

            return (searchEvent);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.Event;

            return (eObjectClassParam);
        }

        
        public override void PrepareControls()
        {
            // Logging call that passes a marker string and the current source location from
            // ExtCore_Debug.GetSourceLoc.
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "7/12/2016 ", ExtCore_Debug.GetSourceLoc());
            base.CreateFavoritesPage(sqlevent);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_Event_General(context, sqlevent));

            //
            // Search Column:  User
            //
            CreateSearchPage(null, "User", new TrlDesk_SearchUnit_Event_User(context, sqlevent));

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlevent);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowRead_Security == true)
            {
                // Read permission is enough to show the SQL page for events.
                CreateSearchPage_SQL(sqlevent);
            }
        }
    }
}
