/*
 * Opens project records from a project table. OpenExisting creates a project card owned by the
 * table's panelformOwner, loads the given record id, shows it modally and then frees it. The
 * dialog result is not inspected, so nothing is copied back into the table here.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_Project : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_Project(TrlCore_Context context,
	            TrlCore_SqlTable_Project sqlproject)
			: base(context, sqlproject)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_Project sqlproject
		{
			get	{ return (TrlCore_SqlTable_Project) sqltable; }
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow, int intId)
		{
			ExtDesk_Panel_Card panel;

			panel = new TrlDesk_Card_Project(context,
				sqlproject.panelformOwner);
			panel.RecordID = intId;

			panel.LaunchAsModalDialog();
			panel.FreeResources();
		}
	} // TrlDesk_SqlTableExtension_Project
}// namespace
