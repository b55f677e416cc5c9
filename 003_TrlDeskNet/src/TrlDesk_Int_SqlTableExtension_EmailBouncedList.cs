/*
 * Connects the bounced-email list table to desktop UI actions. GetSearch returns a search panel
 * pointed at this table. OpenExisting shows the card for the clicked record id as a modal dialog.
 * RegisterLinks, which the constructor calls, registers the link on the EmailBounceId column.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_EmailBouncedList : ExtCore_SqlTableExtension
	{
		/// <summary>
		/// Gives a typed view of the base context, hiding the base member; the cast throws
		/// InvalidCastException if the stored object is not a TrlCore_Context.
		/// </summary>
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_EmailBouncedList(TrlCore_Context context, TrlCore_SqlTable_EmailBouncedList sqlemailbounce) : base(context, sqlemailbounce)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_EmailBouncedList sqlemailbounce { get { return (TrlCore_SqlTable_EmailBouncedList) sqltable;}}

        public override object GetSearch()
        {
            TrlDesk_Search_EmailBounce searchpanel = new TrlDesk_Search_EmailBounce( context);
            searchpanel.sqlemailbounce = sqlemailbounce;
            return searchpanel;
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Panel_Card card = new TrlDesk_Int_Card_EmailBounce( context, sqltable.panelformOwner);
            card.RecordID = intId;
            card.LaunchAsModalDialog();
	        // This runs only after LaunchAsModalDialog returns, so the card's resources are
	        // released once the dialog call ends.
	        card.FreeResources();
        }
        // used in maintaining hotlink to me
        public override void RegisterLinks()
        {
            sqlemailbounce.EmailBounceId.RegisterLink();
        }

    }
}
