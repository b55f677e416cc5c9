/*
 * Gives the legacy voter notion table a search object, and it overrides nothing else. GetSearch
 * builds a voter marketing notion search and points it at this table, so searches run against this
 * table.
 */
using System;
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Legacy_VoterNotion : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Legacy_VoterNotion(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Legacy_VoterNotion sqlvoternotion)
               : base(context, sqlvoternotion)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_Legacy_VoterNotion sqlvoternotion { get { return (TrlCore.TrlCore_SqlTable_Legacy_VoterNotion)sqltable; } }

	    public override Object GetSearch()
		{
			    TrlDesk_Search_VoterMarketingNotion oSearch = new TrlDesk_Search_VoterMarketingNotion(context);
    			oSearch.sqlvotermarketingnotion = sqlvoternotion;
			    return oSearch;
		}
       

    }
}
