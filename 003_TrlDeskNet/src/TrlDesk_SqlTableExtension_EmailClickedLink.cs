/*
 * Gives the email clicked link table a search panel, while its rows can be neither opened nor
 * followed as links.
 */
namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    #region Sql table EmailClickedLink
    public class TrlDesk_SqlTableExtension_EmailClickedLink
        : ExtCore_SqlTableExtension
    {
        public new  TrlCore_Context context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public TrlDesk_SqlTableExtension_EmailClickedLink(TrlCore_Context context, TrlCore_SqlTable_EmailClickedLink sqlemailclickedlink)
           : base(context, sqlemailclickedlink)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_EmailClickedLink            sqlemailclickedlink
        {
            get
            {
                return ((TrlCore_SqlTable_EmailClickedLink)(sqltable));
            }
        }

        /// <summary>
        /// The search panel gets this table through sqlemailclickedlink before it is returned to
        /// the caller.
        /// </summary>
        public override object GetSearch()
        {
            TrlDesk_Search_EmailClickedLink panelsearch = new TrlDesk_Search_EmailClickedLink(context);

            panelsearch.sqlemailclickedlink = sqlemailclickedlink;

            return panelsearch;
        }

       public override void OpenExisting(int intRow, int intId)
        {
            // don't allow open
        }
       
        /// <summary>
        /// This override is empty, so the constructor's RegisterLinks call registers no links here.
        /// With OpenExisting empty as well, no row can be opened from this table.
        /// </summary>
        public override void RegisterLinks()
        {
          
        }
       

    }
    #endregion
}
