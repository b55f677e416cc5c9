/*
 * Fifteen static click handlers open the voter list form, each bound to one regional database kept
 * on the shared context's global object. Each handler takes the context and the creating form from
 * the sender, copies the primary database's DataPort onto the regional database, and shows a modal
 * foreign-logon dialog only when that database is not yet logged on. A Cancel result ends the
 * handler with no list; any other result, or an existing logon, creates a new list form and
 * launches it as an MDI child. Because the regional databases live on context.global, a region
 * that reports LoggedOn skips the dialog on later clicks.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;
using TrlDeskNet;

#pragma warning disable CS0626
namespace TrlDeskNet
{
	public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
		{
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSAAlaska (object sender, EventArgs eventargs)
		{
		// The sender supplies both the context and, further down, the creating form, so these
		// handlers only run through when raised by an ExtDesk_Form. The explicit cast throws
		// InvalidCastException if GetContext returns a non-null object of another type.
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		// This same sender, cast to ExtDesk_Form, becomes the logon dialog's second constructor
		// argument and the list form's formCreator; a sender of any other type makes this cast
		// throw.
		ExtDesk_Form form = (ExtDesk_Form) sender;

		// Only this assignment and the matching field read when building the list tie the handler
		// to Alaska; the other handlers differ only in which global field they use and in the Name
		// text.
		sqldatabase = context.global.sqldatabaseUSAAlaska;
		// DataPort is copied from the primary database on every click, before the logon check, so
		// it is refreshed even when the regional database is already logged on.
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		// When LoggedOn is already true, the whole logon block is skipped and control goes
		// straight to creating the list form.
		if (!sqldatabase.LoggedOn)
			{
			// A fresh foreign-table record is created on each click that needs a logon; the second
			// constructor argument is true in every handler in this file.
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			// Name is the only one of the three texts that changes from handler to handler; User
			// and Password carry the same literals everywhere.
			sqlforeign.Name.Text = "Trail Blazer Alaska";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			// The database and the foreign record are assigned to the logon form's fields before
			// LaunchAsModalDialog is called, so the dialog has both from the moment it starts.
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			// DialogResult is read only after this call returns, and the try below starts after
			// it.
			formLogon.LaunchAsModalDialog ();

			// The finally makes FreeResources run on both exits from this block: the early return
			// on Cancel and the fall-through to the list form.
			try
				{
				// Only Cancel stops the launch. Tracing the other cases: OK, or any other result
				// such as None, leaves the block and opens the list, and LoggedOn is not checked
				// again.
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				formLogon.FreeResources ();
				}
			}

		// The list form is built only after the logon step has finished or been skipped; it gets
		// the same context the logon dialog received.
		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		// The database is read again from the same global field used at the start rather than from
		// the local variable.
		formList.sqldatabase = context.global.sqldatabaseUSAAlaska;

		// Format is set to 1 in every handler in this file.
		formList.Format = 1;
		
		// ShowAll is assigned only when ActivateIncludeFeature is true; otherwise it keeps
		// whatever value the new form starts with.
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		// The handler ends right after this launch, and unlike the logon form, nothing here calls
		// FreeResources on the list form.
		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSAArkansas (object sender, EventArgs eventargs)
		{
		// Same flow as the Alaska handler, bound to sqldatabaseUSAArkansas; an unsuitable sender
		// makes the casts throw before any database is touched.
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		sqldatabase = context.global.sqldatabaseUSAArkansas;
		// The primary DataPort is copied here on every click, including clicks where Arkansas is
		// already logged on.
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			// The Name text is the only per-region value in the foreign record.
			sqlforeign.Name.Text = "Trail Blazer Arkansas";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				// On Cancel the finally still frees the logon form before the return; any other
				// result goes on to open the list.
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		formList.sqldatabase = context.global.sqldatabaseUSAArkansas;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSAColorado (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		sqldatabase = context.global.sqldatabaseUSAColorado;
		// Colorado takes the primary DataPort before its LoggedOn check, as the other regions do.
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			sqlforeign.Name.Text = "Trail Blazer Colorado";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				// Cancel is the only result that stops the list from opening, and it is tested
				// after the modal call has returned.
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		// This global field is the same one read at the start of the handler, so the list is bound
		// to the Colorado database that went through the logon check.
		formList.sqldatabase = context.global.sqldatabaseUSAColorado;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSADC (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		// The field for this region is sqldatabaseUSADC; the Name text below is written out in a
		// longer form than the field name.
		sqldatabase = context.global.sqldatabaseUSADC;
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			// Only this Name text differs from the other handlers' foreign records; the remaining
			// setup matches them line for line.
			sqlforeign.Name.Text = "Trail Blazer Washington D.C.";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		formList.sqldatabase = context.global.sqldatabaseUSADC;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSAFlorida (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		sqldatabase = context.global.sqldatabaseUSAFlorida;
		// The Florida database receives the primary DataPort on each click before the LoggedOn
		// test decides whether a logon is needed.
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			sqlforeign.Name.Text = "Trail Blazer Florida";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				// FreeResources runs both when the Florida logon is cancelled and when it is not,
				// because it sits in the finally.
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		formList.sqldatabase = context.global.sqldatabaseUSAFlorida;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSAIdaho (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		sqldatabase = context.global.sqldatabaseUSAIdaho;
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		// A logged-on Idaho database skips straight to the list form with no dialog.
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			sqlforeign.Name.Text = "Trail Blazer Idaho";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		formList.sqldatabase = context.global.sqldatabaseUSAIdaho;

		formList.Format = 1;
		
		// Whether the list shows all entries depends only on the global ActivateIncludeFeature
		// flag, not on the region.
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSALouisiana (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		sqldatabase = context.global.sqldatabaseUSALouisiana;
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		// Louisiana reopens the logon dialog on each click for as long as LoggedOn stays false.
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			sqlforeign.Name.Text = "Trail Blazer Louisiana";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				// The logon form is freed here whatever the dialog returned, before the handler
				// either returns or builds the list.
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		formList.sqldatabase = context.global.sqldatabaseUSALouisiana;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSAMichigan (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		sqldatabase = context.global.sqldatabaseUSAMichigan;
		// As in the other handlers, the DataPort copy happens before the logon check, so it is
		// applied even when no dialog is shown.
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			sqlforeign.Name.Text = "Trail Blazer Michigan";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				// A Cancel ends the Michigan handler with no list form created; the finally frees
				// the logon form first.
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		formList.sqldatabase = context.global.sqldatabaseUSAMichigan;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSAMinnesota (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		sqldatabase = context.global.sqldatabaseUSAMinnesota;
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		// The Minnesota database goes through the logon dialog only while LoggedOn is false.
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			sqlforeign.Name.Text = "Trail Blazer Minnesota";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		// The list is bound to the same Minnesota field read at the top of the handler.
		formList.sqldatabase = context.global.sqldatabaseUSAMinnesota;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSAMississippi (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		sqldatabase = context.global.sqldatabaseUSAMississippi;
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		if (!sqldatabase.LoggedOn)
			{
			// A new foreign record is built per click for Mississippi; nothing keeps it once the
			// logon form is freed within this handler.
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			sqlforeign.Name.Text = "Trail Blazer Mississippi";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				// The finally frees the Mississippi logon form on both the cancel and the continue
				// path.
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		formList.sqldatabase = context.global.sqldatabaseUSAMississippi;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSAMissouri (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		sqldatabase = context.global.sqldatabaseUSAMissouri;
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		// Only the not-logged-on case builds a foreign record and logon form for Missouri.
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			sqlforeign.Name.Text = "Trail Blazer Missouri";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		formList.sqldatabase = context.global.sqldatabaseUSAMissouri;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		// The Missouri list opens as an MDI child with the same arguments every handler passes.
		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSANewJersey (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		sqldatabase = context.global.sqldatabaseUSANewJersey;
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			// The Name text is written with a space, while the field name sqldatabaseUSANewJersey
			// has none; only this text changes between handlers.
			sqlforeign.Name.Text = "Trail Blazer New Jersey";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				// Any DialogResult other than Cancel lets the New Jersey handler fall through to
				// the list form.
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		formList.sqldatabase = context.global.sqldatabaseUSANewJersey;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSANewYork (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		// The New York database receives the primary DataPort before the LoggedOn check, as in
		// every other handler.
		sqldatabase = context.global.sqldatabaseUSANewYork;
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			sqlforeign.Name.Text = "Trail Blazer New York";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		formList.sqldatabase = context.global.sqldatabaseUSANewYork;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		// Launching the New York list is the last step; the list form gets the same Format and
		// ShowAll settings as every other region.
		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSANorthCarolina (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		sqldatabase = context.global.sqldatabaseUSANorthCarolina;
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			// Only this Name text marks the foreign record as North Carolina's; User and Password
			// match the other handlers.
			sqlforeign.Name.Text = "Trail Blazer North Carolina";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				// FreeResources is reached whether the North Carolina logon was cancelled or not.
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		formList.sqldatabase = context.global.sqldatabaseUSANorthCarolina;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		formList.LaunchAsMDIForm (true, null);
		}
		
		/// <summary>
		/// Activate the form by pressing the button on the ribbon or toolbar.
		/// </summary>
		public static void OnClickLaunch_TBUSAOhio (object sender, EventArgs eventargs)
		{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
		
		TrlDesk_Compact_LogonForeign formLogon;
		TrlCore.TrlCore_SqlTable_Foreign sqlforeign;
		TrlCore.TrlCore_SqlDatabase sqldatabase;
		
		TrlDesk_List_Voter formList;
		
		ExtDesk_Form form = (ExtDesk_Form) sender;

		// Ohio follows the same order as the other fourteen handlers: copy DataPort, check
		// LoggedOn, then log on or skip.
		sqldatabase = context.global.sqldatabaseUSAOhio;
		sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
								
		if (!sqldatabase.LoggedOn)
			{
			sqlforeign = new TrlCore.TrlCore_SqlTable_Foreign (context, true);
			sqlforeign.Name.Text = "Trail Blazer Ohio";
			sqlforeign.User.Text = "Trail Blazer Guest";
			sqlforeign.Password.Text = "********";
		
			formLogon = new TrlDesk_Compact_LogonForeign (context, form);
			formLogon.sqldatabase = sqldatabase;
			formLogon.sqlforeign = sqlforeign;

			formLogon.LaunchAsModalDialog ();

			try
				{
				if (formLogon.DialogResult == DialogResult.Cancel)
					return;
				}
			finally
				{
				formLogon.FreeResources ();
				}
			}

		formList = new TrlDesk_List_Voter (context);
		formList.formCreator = form;
		// The list form reads sqldatabaseUSAOhio again here rather than using the local variable
		// set at the top.
		formList.sqldatabase = context.global.sqldatabaseUSAOhio;

		formList.Format = 1;
		
		if (context.global.ActivateIncludeFeature) formList.ShowAll = true;

		// As in every handler, nothing runs after the launch, so the list form's lifetime is left
		// to the form itself.
		formList.LaunchAsMDIForm (true, null);
		}
	}
}
