/*
 * Desktop extension for the voter attribute assignment table. It only exposes the typed context
 * and table. Opening, searching and links are left to the ExtCore_SqlTableExtension base class.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_SqlTableExtension_VoterAttributeAssignment : ExtCore_SqlTableExtension
    {
        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlDesk_SqlTableExtension_VoterAttributeAssignment(TrlCore_Context context, TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment) : base(context, sqlvoterattributeassignment)
        {
            this.RegisterLinks();
        }

        public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment
        {
            get
            {
                // The cast succeeds because the constructor passes this same table type to the
                // base class.
                return (TrlCore_SqlTable_VoterAttributeAssignment)this.sqltable;
            }
        }
    }
}
