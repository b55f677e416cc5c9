/*
 * Wraps a list assignment table with the typed context and table accessors. Its RegisterLinks
 * override is empty, so the constructor's call to it registers no links for this table.
 */
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ListAssignment : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_ListAssignment(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ListAssignment sqllistassignment)
               : base(context, sqllistassignment)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_ListAssignment sqllistassignment { get { return (TrlCore.TrlCore_SqlTable_ListAssignment)sqltable; } }
     
       
        public override void RegisterLinks()
        {

        }

    }
}
