/*
 * Wraps a first-name table with the typed context and table accessors only. It adds no search,
 * card or link overrides, so that behaviour comes from the base extension.
 */
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_FirstName : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_FirstName(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_FirstName sqlfirstname)
               : base(context, sqlfirstname)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_FirstName sqlfirstname { get { return (TrlCore.TrlCore_SqlTable_FirstName)sqltable; } }

    }
}
