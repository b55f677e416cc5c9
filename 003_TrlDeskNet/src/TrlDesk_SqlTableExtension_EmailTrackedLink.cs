/*
 * Gives the email tracked link table a search panel and opens links in a links card shown as an
 * MDI child. It registers links on LinkId, Description and RedirectURL, and routes the last of
 * these to the table's own OpenExisting_RedirectUrl.
 */
namespace TrlDeskNet
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;


    using ExtCore;
    using ExtDeskNet;
    using TrlCore;
  
    #region Sql table EmailTrackedLink
    public class TrlDesk_SqlTableExtension_EmailTrackedLink
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context              context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public TrlDesk_SqlTableExtension_EmailTrackedLink(TrlCore_Context context, TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink)
           : base(context, sqlemailtrackedlink)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_EmailTrackedLink            sqlemailtrackedlink
        {
            get
            {
                return ((TrlCore_SqlTable_EmailTrackedLink)(sqltable));
            }
        }

        public override object GetSearch()
        {
            TrlDesk_Search_EmailTrackedLink             panelsearch = new TrlDesk_Search_EmailTrackedLink(context);

            panelsearch.sqlemailtrackedlink = sqlemailtrackedlink;

            return panelsearch;
        }

        /// <summary>
        /// Because this is async void, the caller returns at the await on PrepareAsync, before the
        /// card opens.
        /// </summary>
        public override async void            OpenExisting(int intRow, int intId)
        {
            TrlDesk_Card_Email_Links          panelcard =new TrlDesk_Card_Email_Links(context, sqlemailtrackedlink.panelformOwner_Actual);

            panelcard.RecordID = intId;

            // PrepareAsync is awaited after RecordID is set and before the card is launched.
            await panelcard.PrepareAsync();
            
            panelcard.LaunchAsMDIForm(true);
        }

        public override void RegisterLinks()
        {
            sqlemailtrackedlink.LinkId.RegisterLink();
            sqlemailtrackedlink.Description.RegisterLink();
            // RedirectURL clicks go to the table's OpenExisting_RedirectUrl handler, not to the
            // parameterless registration used for LinkId and Description.
            sqlemailtrackedlink.RedirectURL.RegisterLink(sqlemailtrackedlink.OpenExisting_RedirectUrl);
        }
        
    }
    #endregion
}
