/*
 * Opens sign type records and lets the table react to edits. OpenExisting shows a sign type card
 * modally and registers the table's OnRecordUpdated handler with it. Updates made in the card
 * reach the table through that delegate instead of being copied back here.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_SignType : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_SignType(TrlCore_Context context,
	            TrlCore_SqlTable_SignType sqlsigntype)
			: base(context, sqlsigntype)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_SignType sqlsigntype
		{
			get	{ return (TrlCore_SqlTable_SignType) sqltable; }
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow,int intId)
		{
			ExtDesk_Panel_Card panelcard;

			panelcard = new TrlDesk_Card_SignType(context,
				sqlsigntype.panelformOwner);
			// The try starts right after construction, so FreeResources runs even if setting the
			// id, registering the handler or showing the dialog throws.
			try
			{
				panelcard.RecordID = intId;

				// Registered before the launch so that the handler is in place while the card is
				// open.
				panelcard.RegisterRecordUpdated(
					new ExtCore_Delegate_RecordUpdated(
					sqlsigntype.OnRecordUpdated));

				panelcard.LaunchAsModalDialog(true);
			}
			finally { panelcard.FreeResources(); }
		}
	} // TrlDesk_SqlTableExtension_SignType
}// namespace
