namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;
    using TrlDeskNet;

    using System.Windows.Forms.DataVisualization.Charting;

    #region Sql table Election
    /// <summary>
    /// Desk-side extension for elections; existing records open in a modal card.
    /// </summary>
    public class TrlDesk_SqlTableExtension_Election
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context              context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }

        public TrlDesk_SqlTableExtension_Election(TrlCore_Context context, TrlCore_SqlTable_Election sqlelection)
           : base(context, sqlelection)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_Election              sqlelection
        {
            get
            {
                return ((TrlCore_SqlTable_Election)(sqltable));
            }
        }

        public override void OpenExisting(int intRow, int intId)
        {
            TrlDesk_Card_Election         panelcard = new TrlDesk_Card_Election(context, sqlelection.panelformOwner_Actual);

            panelcard.RecordID = intId;

            // Prepare runs after RecordID is set, so the card can use the id while it prepares.
            panelcard.Prepare();

            panelcard.LaunchAsModalDialog();

            // Resources are freed only after the modal dialog has returned.
            panelcard.FreeResources();
        }

    }
    #endregion
}
