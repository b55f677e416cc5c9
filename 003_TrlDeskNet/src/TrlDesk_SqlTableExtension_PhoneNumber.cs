/*
 * Connects a phone number table to the desktop UI. OpenExisting finds the root table of the chain
 * this table belongs to, then opens a phone number card for the given record id. The card is owned
 * by the root table's actual owner form, is shown as a modal dialog and is freed when the dialog
 * returns.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_PhoneNumber : ExtCore_SqlTableExtension
	{
		/// <summary>
		/// Hides the base context with a typed view; the cast relies on the base holding the
		/// TrlCore_Context passed to the constructor.
		/// </summary>
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_PhoneNumber(TrlCore_Context context,
	            TrlCore_SqlTable_PhoneNumber sqlphonenumber)
			: base(context, sqlphonenumber)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_PhoneNumber sqlphonenumber
		{
			get	{ return (TrlCore_SqlTable_PhoneNumber) sqltable; }
		}

		// ---------------------------------------------------------------
		public override void OpenExisting(int intRow,int intId)
		{
			ExtDesk_Panel_Card panelcard;

			// The owner form comes from the root table, not from this one, so a nested table still
			// places the card over its top-level form.
			ExtCore_SqlTable rootSqlTable = sqlphonenumber.FindRootSqlTable();

			panelcard = new TrlDesk_Card_PhoneNumber(context,
				rootSqlTable.panelformOwner_Actual);

			panelcard.RecordID = intId;

			panelcard.Prepare();
			panelcard.LaunchAsModalDialog();
			panelcard.FreeResources();
		}
	} // TrlDesk_SqlTableExtension_PhoneNumber
}// namespace
