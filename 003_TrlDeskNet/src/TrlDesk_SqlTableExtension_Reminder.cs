/*
 * Opens reminders from a reminder table. OpenExisting loads the row at intRow and dispatches on
 * its SourceTbl_OwnerTbl value. Only 10616 leads anywhere, to OpenExisting_Log; every other value
 * returns without showing anything. OpenExisting_Log shows a compact reminder note form for the
 * reminder's log entry and saves the reminder row with SetData unless the form was cancelled.
 */
using System.Windows.Forms;

using ExtCore;

using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_Reminder : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_Reminder(TrlCore_Context context,
	            TrlCore_SqlTable_Reminder sqlreminder)
			: base(context, sqlreminder)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_Reminder sqlreminder
		{
			get	{ return (TrlCore_SqlTable_Reminder) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			TrlDesk_Search_Reminder remindersearch;

			remindersearch = new TrlDesk_Search_Reminder(context);
			remindersearch.sqlreminder = sqlreminder;

			return remindersearch;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow,int intId)
		{
			// Loads the row first because the switch and OpenExisting_Log read its columns,
			// including the nested sqllog values.
			sqlreminder.GetData(intRow);

			switch(sqlreminder.SourceTbl_OwnerTbl.Data)
			{
			case 10616 :
				OpenExisting_Log();
				break;
			default :
				break;
			}

			return;
		}

		// ----------------------------------------------------------
		public void OpenExisting_Log()
		{
			TrlDesk_Compact_ReminderNote form;
			DialogResult dialogresult;

			// A ReminderId above zero is passed to the form as a fifth argument. Zero or a
			// negative id uses the constructor that takes only the log table and log id.
			if (sqlreminder.ReminderId.Data > 0)
			{
				form = new TrlDesk_Compact_ReminderNote(context,
					sqlreminder.panelformOwner,
					sqlreminder.sqllog.TableId,sqlreminder.sqllog.LogId.Data,
					sqlreminder.ReminderId.Data);
			}
			else
			{
				form = new TrlDesk_Compact_ReminderNote(context,
					sqlreminder.panelformOwner,
					sqlreminder.sqllog.TableId,sqlreminder.sqllog.LogId.Data);
			}
		
			dialogresult = form.LaunchAsModalDialog();
			try
			{
				// Only Cancel skips the save; any other result, not just OK, reaches SetData. The
				// form is freed in the finally block either way.
				if (form.DialogResult == DialogResult.Cancel)	return;

				sqlreminder.SetData();
			}
			finally { form.FreeResources(); }
		}

		// ---------------------------------------------------------------
		public override void RegisterLinks()
		{
			sqlreminder.ReminderId.RegisterLink();
		}
	} // TrlDesk_SqlTableExtension_Reminder
}// namespace
