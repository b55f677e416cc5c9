/*
 * Attaches desktop behaviour to the internal email domain table. GetSearch returns null, so no
 * search panel is offered. A double-click opens the domain card for the record id as a modal
 * dialog and then frees its resources.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_EmailDomain : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		/// <summary>
		/// Takes the Internal variant of the email domain table; the sqlemaildomain property casts
		/// sqltable back to that type.
		/// </summary>
		public TrlDesk_Int_SqlTableExtension_EmailDomain(TrlCore_Context context, TrlCore_SqlTable_EmailDomainInternal sqlemaildomain) : base(context, sqlemaildomain)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_EmailDomainInternal sqlemaildomain { get { return (TrlCore_SqlTable_EmailDomainInternal) sqltable;}}

        public override object GetSearch()
        {
            return null;
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Panel_Card card = new TrlDesk_Int_Card_EmailDomain( context, sqltable.panelformOwner);
            card.RecordID = intId;
            card.LaunchAsModalDialog();
	        card.FreeResources();
        }
    }
}
