/*
 * Gives the email message table a search panel, opens messages in an MDI message card and makes
 * MessageId a link.
 */
namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    #region Sql table EmailMessage
    public class TrlDesk_SqlTableExtension_EmailMessage
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public TrlDesk_SqlTableExtension_EmailMessage(TrlCore_Context context, TrlCore_SqlTable_EmailMessage sqlemailmessage)
           : base(context, sqlemailmessage)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_EmailMessage            sqlemailmessage
        {
            get
            {
                return ((TrlCore_SqlTable_EmailMessage)(sqltable));
            }
        }

        /// <summary>
        /// A new search panel is built on each call and handed this table before it is returned.
        /// </summary>
        public override object GetSearch()
        {
            TrlDesk_Search_EmailMessage             panelsearch = new TrlDesk_Search_EmailMessage(context);

            panelsearch.sqlemailmessage = sqlemailmessage;

            return panelsearch;
        }

        /// <summary>
        /// The card's owner is the table's panelformOwner. It is launched as an MDI child, so it is
        /// not freed here, and intRow is unused.
        /// </summary>
        public override void            OpenExisting(int intRow, int intId)
        {
            TrlDesk_Card_Email_Message              panelcard = new TrlDesk_Card_Email_Message(context, sqlemailmessage.panelformOwner);

            panelcard.RecordID = intId;

            panelcard.LaunchAsMDIForm(true);
        }

        public override void            RegisterLinks()
        {
            // Only MessageId is registered. This override runs from the constructor in place of
            // the base RegisterLinks.
            sqlemailmessage.MessageId.RegisterLink();
        }
        
    }
    #endregion
}
