/*
 * Lets a precinct table search, link and open its rows. OpenExisting prepares a precinct card for
 * the record id and shows it modally. On an OK result without a deletion, it copies the card's
 * edited values back into this table and stores them, but only when something differed. The card
 * is freed in a finally block however the dialog ends.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_Precinct : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_Precinct(TrlCore_Context context,
	            TrlCore_SqlTable_Precinct sqlprecinct)
			: base(context, sqlprecinct)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_Precinct sqlprecinct
		{
			get	{ return (TrlCore_SqlTable_Precinct) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			TrlDesk_Search_Precinct precinctsearch;

			precinctsearch = new TrlDesk_Search_Precinct(context);
			precinctsearch.sqlprecinct = sqlprecinct;

			return precinctsearch;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow,int intId)
		{
			TrlDesk_Card_Precinct panelcard;
			bool bChanged;
			DialogResult dialogresult;

			panelcard = new TrlDesk_Card_Precinct(context,
				sqlprecinct.panelformOwner_Actual);
			
			// Starts false so that only CopySelectedIfDifferent can set it; if no difference is
			// reported, SetData is skipped.
			bChanged = false;

			panelcard.RecordID = intId;
			panelcard.Prepare();
			dialogresult = panelcard.LaunchAsModalDialog();
			try
			{
				// Cancel, or any result other than OK, leaves this table untouched.
				if (dialogresult != DialogResult.OK) return;

				// After a deletion in the card there is nothing to copy back, so the write is
				// skipped.
				if (panelcard.DeleteOccurredAlt)	return;

				sqlprecinct.CopySelectedIfDifferent(panelcard.sqlprecinct,
					true,ref bChanged);

				// Writes back only after an actual change, for example when the name was edited;
				// reopening and closing with OK and no edits stores nothing.
				if (bChanged) sqlprecinct.SetData();
			}
			finally { panelcard.FreeResources();   }
		}

		// ---------------------------------------------------------------
		public override void RegisterLinks()
		{
			sqlprecinct.PrecinctId.RegisterLink();
			sqlprecinct.PrecinctCode.RegisterLink();
			sqlprecinct.PrecinctName.RegisterLink();
		}
	} // TrlDesk_SqlTableExtension_Precinct
}// namespace
