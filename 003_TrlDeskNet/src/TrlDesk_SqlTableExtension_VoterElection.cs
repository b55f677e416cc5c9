/*
 * Desktop extension for the voter election table. It opens a chosen election record in a modal
 * card.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_SqlTableExtension_VoterElection : ExtCore_SqlTableExtension
    {
        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlDesk_SqlTableExtension_VoterElection(TrlCore_Context context, TrlCore_SqlTable_VoterElection sqlvoterelection) : base(context, sqlvoterelection)
        {
            this.RegisterLinks();
        }

        public TrlCore_SqlTable_VoterElection sqlvoterelection
        {
            get
            {
                return (TrlCore_SqlTable_VoterElection)this.sqltable;
            }
        }

        /// <summary>
        /// The card is owned by this table's own panelformOwner, not by the root table's owner.
        /// Prepare runs before the modal launch, and FreeResources runs after the dialog closes
        /// whatever the result. intId becomes the card's RecordID.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Panel_Card card = new TrlDesk_Card_VoterElection(this.context, this.sqlvoterelection.panelformOwner) {
                RecordID = intId
            };
            card.Prepare();
            card.LaunchAsModalDialog();
            card.FreeResources();
        }
    }
}
