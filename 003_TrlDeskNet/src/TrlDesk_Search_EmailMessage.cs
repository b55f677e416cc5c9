/*
 * Builds the search dialog for email messages, with a voter group page embedded alongside the
 * usual pages. PrepareControls adds favorites and a General unit, which is kept in a field and
 * selected. It then checks that sqlvoter and its sqlhousehold are both present before adding the
 * voter group page, followed by Column and, when AllowUpdate_Security is true, SQL.
 * CreateNewInstance prepares a new instance that carries the same table and search root.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_EmailMessage : TrlDesk_Search
    {
        public TrlCore_SqlTable_EmailMessage sqlemailmessage;

        /// <summary>
        /// Holds the General unit created in PrepareControls; it stays null until that method runs.
        /// </summary>
        public TrlDesk_SearchUnit_EmailMessage_General Searchunitemailmessagegeneral;

        public TrlDesk_Search_EmailMessage(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_EmailMessage searchEmailMessage;

            searchEmailMessage = new TrlDesk_Search_EmailMessage(context);

            searchEmailMessage.sqlemailmessage = sqlemailmessage;
            searchEmailMessage.searchrootMaster = searchrootMaster;

            searchEmailMessage.Prepare();

            return (searchEmailMessage);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.EmailMessage;

            return (eObjectClassParam);
        }


        public override void PrepareControls()
        {
            TrlDesk_Search_Voter searchVoter;

            base.CreateFavoritesPage(sqlemailmessage);

            //
            // Search General:  General
            //
            Searchunitemailmessagegeneral = new TrlDesk_SearchUnit_EmailMessage_General(context, sqlemailmessage);

            base.SelectedTab = CreateSearchPage(null, "General", Searchunitemailmessagegeneral);

            //
            // Search Column:  Group Page Voter
            //
            if (sqlemailmessage.sqlvoter == null)
            {
                // A missing sqlvoter or sqlvoter.sqlhousehold stops page building with an
                // ExtCore_Exception. By that point the favorites and General pages have already
                // been added, so the dialog is left with only those pages.
                throw new ExtCore_Exception(null);
            }

            if (sqlemailmessage.sqlvoter.sqlhousehold == null)
            {
                throw new ExtCore_Exception(null);
            }

            // Reached only when both checks pass. The nested voter search uses the message's voter
            // table, and IncludeGenericSearchUnits is switched off before the group page is
            // created with the VoterTitle caption.
            searchVoter = new TrlDesk_Search_Voter(context, null);
            searchVoter.sqlvoter = sqlemailmessage.sqlvoter;
            searchVoter.IncludeGenericSearchUnits = false;

            CreateSearchGroupPage(null, context.global.VoterTitle, searchVoter);


            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlemailmessage);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                // The SQL page requires AllowUpdate_Security to be true.
                CreateSearchPage_SQL(sqlemailmessage);
            }
        }
    }
}
