/*
 * Attaches desktop behaviour to the organization table. GetSearch returns null, so no search panel
 * is offered. A double-click builds the organization card for the record id inside the owning
 * panel form's container, then passes it to that form's CallDialogDepending.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_Organization : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_Organization(TrlCore_Context context, TrlCore_SqlTable_Organization sqlorganization) : base(context, sqlorganization)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_Organization sqlorganization { get { return (TrlCore_SqlTable_Organization) sqltable;}}
        public override object GetSearch()
        {
			return null;
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Form card;
            ExtDesk_Panel_Form panelform;
            // This cast throws InvalidCastException if panelformOwner is not an
            // ExtDesk_Panel_Form.
            panelform = (ExtDesk_Panel_Form)  sqltable.panelformOwner;
            card = new TrlDesk_Int_Card_Organization( context, intId, panelform.formContainer);
            panelform.CallDialogDepending( card);
        }
    }
}
