/*
 * Opens an ESP IP address record in a modal card and frees the card after the dialog closes. The
 * card is owned by the actual panel form of the root table that FindRootSqlTable returns.
 */
namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    #region Sql table EspIPAddress
    public class TrlDesk_SqlTableExtension_EspIPAddress
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context              context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }

        public TrlDesk_SqlTableExtension_EspIPAddress(TrlCore_Context context, TrlCore_SqlTable_EspIPAddress sqlipaddress)
            : base(context, sqlipaddress)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_EspIPAddress            sqlespipaddress
        {
            get
            {
                return ((TrlCore_SqlTable_EspIPAddress)(sqltable));
            }
        }

        public override void            OpenExisting(int intRow, int intId)
        {
            // As in the ESP extension, the root table supplies the owner form rather than this
            // table.
            ExtCore_SqlTable        sqltableroot = sqlespipaddress.FindRootSqlTable();

            TrlDesk_Card_ESPIPAddress panelcard = new TrlDesk_Card_ESPIPAddress(context, sqltableroot.panelformOwner_Actual);

            panelcard.RecordID = intId;

            // The card is modal, so FreeResources runs only once it has closed.
            panelcard.LaunchAsModalDialog();

            panelcard.FreeResources();
        }

    }
    #endregion
}
