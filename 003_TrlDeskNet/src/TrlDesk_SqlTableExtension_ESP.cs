/*
 * Opens an ESP record in a modal ESP card and frees the card after the dialog closes. The card is
 * owned by the actual panel form of the root table that FindRootSqlTable returns for the ESP
 * table.
 */
namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;
    using TrlDeskNet;


    #region Sql table esp
    public class TrlDesk_SqlTableExtension_ESP
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context      context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public TrlDesk_SqlTableExtension_ESP(TrlCore_Context context, TrlCore_SqlTable_ESP sqlesp)
           : base(context, sqlesp)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_ESP        sqlesp
        {
            get
            {
                return ((TrlCore_SqlTable_ESP)(sqltable));
            }
        }

        public override void            OpenExisting(int intRow, int intId)
        {
            // The owner form comes from the root table rather than from sqlesp itself, so the card
            // opens on that table's form.
            ExtCore_SqlTable          sqltableroot = sqlesp.FindRootSqlTable();

            TrlDesk_Card_ESP                panelcard = new TrlDesk_Card_ESP(context, sqltableroot.panelformOwner_Actual);

             panelcard.RecordID = intId;
             
             panelcard.LaunchAsModalDialog();

             panelcard.FreeResources();
        }
    }
    #endregion
}
