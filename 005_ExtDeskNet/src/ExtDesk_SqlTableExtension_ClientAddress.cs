/*
 * Connects the client address table to its record card. On construction it registers links on the
 * id and address columns. Following either link opens the card as a modal dialog for the clicked
 * record's id, then frees it.
 */
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Table extension for ClientAddress table</summary>
    public class ExtDesk_SqlTableExtension_ClientAddress : ExtDesk_SqlTableExtension
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        /// <param name="sqlclientaddress"></param>
        public ExtDesk_SqlTableExtension_ClientAddress(ExtCore_Context context, ExtCore_SqlTable_ClientAddress sqlclientaddress) : base(context, sqlclientaddress)
        {
            RegisterLinks();
        }

        /// <summary>
        /// Get table object</summary>
        public ExtCore_SqlTable_ClientAddress sqlclientaddress
        {
            get
            {
                // Casts the base table back to its concrete type; the cast throws if the extension
                // was given another table type.
                return (ExtCore_SqlTable_ClientAddress)sqltable;
            }
        }

        /// <summary>
        /// Open existing record in grid</summary>
        /// <param name="intRow"></param>
        /// <param name="intId"></param>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Card_ClientAddress formparameter = new ExtDesk_Card_ClientAddress(context, sqlclientaddress.panelformOwner, sqlclientaddress);
            formparameter.RecordID = intId;
            formparameter.LaunchAsModalDialog();
            formparameter.FreeResources();
        }

        /// <summary>
        /// Register links</summary>
        public override void RegisterLinks()
        {
            // Both links pass ClientAddressId as the key column, so the address text opens the
            // same record as the id.
            sqlclientaddress.ClientAddressId.RegisterLink(new ExtCore_Delegate_OpenExisting(this.OpenExisting), sqlclientaddress.ClientAddressId);
            sqlclientaddress.ClientAddress.RegisterLink(new ExtCore_Delegate_OpenExisting(this.OpenExisting), sqlclientaddress.ClientAddressId);
        }
    }
}
