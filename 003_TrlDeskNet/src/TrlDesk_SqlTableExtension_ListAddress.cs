/*
 * Wraps a list address table with the typed context and table accessors. Its RegisterLinks
 * override is empty, so the constructor's RegisterLinks call adds no links to this table.
 */
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ListAddress : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_ListAddress(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ListAddress sqllistaddress)
               : base(context, sqllistaddress)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_ListAddress sqllistaddress { get { return (TrlCore.TrlCore_SqlTable_ListAddress)sqltable; } }
     
       
        public override void RegisterLinks()
        {

        }

    }
}
