/*
 * Opens a disclosure spec record in a spec card shown as a modal dialog owned by the table's panel
 * form, then frees the card once the dialog closes.
 */
namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;
    using TrlDeskNet;
    using System.Windows.Forms;

    #region Sql table Disclosure Spec
    public class TrlDesk_SqlTableExtension_DisclosureSpec
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public TrlDesk_SqlTableExtension_DisclosureSpec(TrlCore_Context context, TrlCore_SqlTable_DisclosureSpec sqldisclosurespec)
           : base(context, sqldisclosurespec)
        {
            RegisterLinks();
        }
        public TrlCore_SqlTable_DisclosureSpec sqldisclosurespec
        {
            get
            {
                return ((TrlCore_SqlTable_DisclosureSpec)(sqltable));
            }
        }
        public override void            OpenExisting(int intRow, int intId)
        {
            // The owner is this table's panelformOwner, not the root table's owner that the ESP
            // and event extensions use.
            TrlDesk_Card_DisclosureSpec     panelcard = new TrlDesk_Card_DisclosureSpec(context, sqldisclosurespec.panelformOwner);

            panelcard.RecordID = intId;

            // This call blocks until the card closes, so FreeResources runs only after the user is
            // done.
            panelcard.LaunchAsModalDialog();

            panelcard.FreeResources();
        }
        
    }
    #endregion
}
