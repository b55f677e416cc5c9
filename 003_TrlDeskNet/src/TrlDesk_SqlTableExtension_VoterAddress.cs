/*
 * Desktop extension for the voter address table. It exposes the table in its typed form and offers
 * a static click handler that removes duplicate address rows.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using FecDisclosure;
    using System;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_SqlTableExtension_VoterAddress : ExtCore_SqlTableExtension
    {
        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlDesk_SqlTableExtension_VoterAddress(TrlCore_Context context, TrlCore_SqlTable_VoterAddress sqlvoteraddress) : base(context, sqlvoteraddress)
        {
            this.RegisterLinks();
        }

        public TrlCore_SqlTable_VoterAddress sqlvoteraddress
        {
            get
            {
                return (TrlCore_SqlTable_VoterAddress)this.sqltable;
            }
        }

        /// <summary>
        /// Click handler with no instance state. It takes the context from the sender and builds a
        /// fresh table object. DeleteDuplicates gets the ContactId and AddressId columns, so the
        /// work does not depend on any open grid.
        /// </summary>
        public static void OnClick_DeleteDuplicates(object sender, EventArgs evArgs)
        {
            TrlCore_Context globalContext = (TrlCore_Context)sender.GetContext();
            TrlCore_SqlTable_VoterAddress voteraddress = new TrlCore_SqlTable_VoterAddress(globalContext);
            voteraddress.DeleteDuplicates(voteraddress.ContactId, voteraddress.AddressId);
        }

        /// <summary>
        /// The constructor calls this, and it registers no links for this table.
        /// </summary>
        public override void RegisterLinks()
        {
        }
    }
}
