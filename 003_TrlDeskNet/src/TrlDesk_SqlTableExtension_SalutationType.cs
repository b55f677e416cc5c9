/*
 * Opens salutation type records. OpenExisting builds a voter salutation type card owned by the
 * table's panelformOwner, sets the record id, prepares the card, shows it modally and frees it. No
 * search or link override is made here, so the base class versions apply.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_SalutationType : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_SalutationType(TrlCore_Context context,
	            TrlCore_SqlTable_SalutationType sqlsalutationtype)
			: base(context, sqlsalutationtype)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_SalutationType sqlsalutationtype
		{
			get	{ return (TrlCore_SqlTable_SalutationType) sqltable; }
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow,int intId)
		{
			ExtDesk_Panel_Card panelcard;

			panelcard = new TrlDesk_Card_VoterSalutationType(context,
				sqlsalutationtype.panelformOwner);
			panelcard.RecordID = intId;

			// Prepare runs after RecordID is set and before the launch, the same order the phone
			// number and precinct extensions use.
			panelcard.Prepare();
			panelcard.LaunchAsModalDialog();
			panelcard.FreeResources();
		}
	} // TrlDesk_SqlTableExtension_SalutationType
}// namespace
