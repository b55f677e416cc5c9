/*
 * Supplies the search object for an event voter table and a static click handler that deletes
 * duplicate rows. OpenExisting and RegisterLinks are both overridden to return at once. As a
 * result, opening a row of this table shows no card, and the constructor's RegisterLinks call adds
 * no links.
 */
using System;
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_EventVoter : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_EventVoter(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_EventVoter sqleventvoter)
               : base(context, sqleventvoter)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_EventVoter sqleventvoter { get { return (TrlCore.TrlCore_SqlTable_EventVoter)sqltable; } }

	    public override Object GetSearch()
		{
			    TrlDesk_Search_Event_Voter oSearch = new TrlDesk_Search_Event_Voter(context);
    			oSearch.sqlvoterevent = sqleventvoter;
			    return oSearch;
		}
       


        /// <summary>
        /// Being static, this handler does not depend on any open grid. It builds a fresh event
        /// voter table from the context found on the sender and passes that table's VoterId and
        /// EventId columns to DeleteDuplicates.
        /// </summary>
        public static void OnClick_DeleteDuplicates(Object sender, EventArgs evArgs)
        {

            TrlCore.TrlCore_Context oContext = (TrlCore.TrlCore_Context)sender.GetContext();

            TrlCore.TrlCore_SqlTable_EventVoter oSqlVoterEvent = new TrlCore.TrlCore_SqlTable_EventVoter(oContext);

            oSqlVoterEvent.DeleteDuplicates(oSqlVoterEvent.VoterId, oSqlVoterEvent.EventId);





        }
        public override void OpenExisting(int intRow, int intId)
        {
            return;



        }
        public override void RegisterLinks()
        {
            return;
        }

    }
}
