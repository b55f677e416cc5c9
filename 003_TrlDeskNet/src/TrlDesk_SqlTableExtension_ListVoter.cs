/*
 * Wraps the list-voter table with a typed context and a typed table accessor only. It adds no
 * search or card, and its RegisterLinks override is empty, so construction registers no links.
 */
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ListVoter: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_ListVoter(TrlCore_Context context, TrlCore_SqlTable_ListVoter sqllistvoter): base(context, sqllistvoter)
        {
            RegisterLinks();
        }
        public TrlCore_SqlTable_ListVoter sqllistvoter
        {
            get
            {
                return (TrlCore_SqlTable_ListVoter) sqltable;
            }
        }

        public override void RegisterLinks()
        {
        }
    }
}
