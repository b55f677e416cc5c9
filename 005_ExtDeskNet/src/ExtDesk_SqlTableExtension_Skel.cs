using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Table extension for Skel table</summary>
    public class ExtDesk_SqlTableExtension_Skel : ExtDesk_SqlTableExtension
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        /// <param name="sqlskel"></param>
        public ExtDesk_SqlTableExtension_Skel(ExtCore_Context context, ExtCore_SqlTable_Skel sqlskel) : base(context, sqlskel)
        {
            // Skel is a template: no search panel, no card and no links.
            RegisterLinks();
        }

        /// <summary>
        /// Get table object</summary>
        public ExtCore_SqlTable_Skel sqlskel
        {
            get
            {
                return (ExtCore_SqlTable_Skel)sqltable;
            }
        }

        /// <summary>
        /// Get search panel</summary>
        /// <returns></returns>
        public override object GetSearch()
        {
            // Null means no search panel.
            return null;
        }

        /// <summary>
        /// Open existing record in grid</summary>
        /// <param name="intRow"></param>
        /// <param name="intId"></param>
        public override void OpenExisting(int intRow, int intId)
        {
        }

        /// <summary>
        /// Register links</summary>
        public override void RegisterLinks()
        {
        }
    }
}
