/*
 * Gives the disclosure report table a search object and opens a disclosure card as an MDI form
 * rather than a modal dialog. OpenExisting passes the table itself and its current drow to the
 * card's constructor. It loads nothing through a view first and does not free the card after the
 * launch.
 */
using System;
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_FEC_Disclosure_Report : ExtCore_SqlTableExtension
    {
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_FEC_Disclosure_Report(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report sqlDisc)
               : base(context, sqlDisc)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc { get { return (TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report)sqltable; } }

	    public override Object GetSearch()
		{
			    TrlDesk_Search_FecDisclosure oSearch = new TrlDesk_Search_FecDisclosure(context);
    			oSearch.SqlDisc = SqlDisc;
			    return oSearch;
		}
       
        public override void OpenExisting(int intRow, int intId)
        {

            // No GetDataThruView call runs here, so the card receives whatever row drow holds when
            // OpenExisting is called, and intId sets only RecordID.
            TrlDesk_Card_Disclosure_FEC oPanelCard_Disclosure_FEC = new TrlDesk_Card_Disclosure_FEC(context, SqlDisc.panelformOwner,SqlDisc,SqlDisc.drow);
            oPanelCard_Disclosure_FEC.RecordID = intId;

          
            oPanelCard_Disclosure_FEC.LaunchAsMDIForm(true);
      
        }
     
    }
}
