/*
 * Connects a poll table to the desktop UI. GetSearch returns a poll search bound to this table.
 * OpenExisting opens the poll card for a record id as an MDI form instead of a modal dialog.
 * RegisterLinks, called from the constructor, makes the id and name columns links.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_Poll : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_Poll(TrlCore_Context context,
	            TrlCore_SqlTable_Poll sqlpoll)
			: base(context, sqlpoll)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_Poll sqlpoll
		{
			get	{ return (TrlCore_SqlTable_Poll) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			TrlDesk_Search_Poll pollsearch;

			pollsearch = new TrlDesk_Search_Poll(context);
			pollsearch.sqlpoll = sqlpoll;

			return pollsearch;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow, int intId)
		{
			ExtDesk_Panel_Card panelcard;

			panelcard = new TrlDesk_Card_Poll(context,
				sqlpoll.panelformOwner_Actual);
			panelcard.RecordID = intId;
			// Unlike the modal launches in the other extensions, this call is not followed by
			// FreeResources and the method does not read a dialog result.
			panelcard.LaunchAsMDIForm(true, null);
		}

		// ---------------------------------------------------------------
		public override void RegisterLinks()
		{
			// Runs from the constructor, so both columns are linked as soon as the extension
			// exists.
			sqlpoll.PollId.RegisterLink();
			sqlpoll.PollName.RegisterLink();
		}
	} // TrlDesk_SqlTableExtension_Poll
}// namespace
