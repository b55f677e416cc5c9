/*
 * Shows registry entries (key, subkey, section, value, user) in an editable grid with Update and
 * Apply buttons in place of the new and import actions. The registry table selects all of its
 * columns, shows a progress bar while loading and fills the grid when the panel opens. Editing a
 * cell through OnTextChanged enables both buttons. Apply steps through every row of the data view
 * under a progress dialog, disables the buttons, calls OnClickUpdate and returns OK to the parent
 * form.
 */
using ExtCore;
using ExtDeskNet;
using System.Data;
using System.Windows.Forms;
using System;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_List_Registry : TrlDesk_Panel_List
	{
		/// <summary>
		/// Both buttons start disabled, are enabled by OnTextChanged and are disabled again after a
		/// full Apply pass.
		/// </summary>
		public ExtDesk_Button ButtonApply;
		public ExtDesk_Button ButtonUpdate;

		private ExtCore_SqlTable_Registry sqlregistry { get; set; }

		public TrlDesk_List_Registry
		(
			TrlCore_Context context
		)
			: base(context)
		{
			sqlregistry = new ExtCore_SqlTable_Registry(context, true);
			sqlregistry.ShowProgressBarDuringLoad = true;
			LoadDataGridAtStartup = true;
			sqlregistry.SelectAll();

			AllowExport = context.global.AllowExport;

			sqltable = sqlregistry;

			this.LaunchTitle = "Reistry List";
			this.LaunchProgressMessage = "Preparing registry list...";
		}

		public override void ActionImport()
		{
		}

		public override void ActionOpenNew()
		{
		}

		public override void CreateAdditionalControlButtons()
		{
			// Close is relabelled Cancel so it reads as the alternative to Update and Apply.
			Button_Close.Text = "Cancel";

			ButtonUpdate = CreateControlButton("Update", OnClickUpdate);
			ButtonApply = CreateControlButton("Apply", OnClickApply);

			ButtonUpdate.Enabled = false;
			ButtonApply.Enabled = false;
		}

		public static void Launch
		(
			object sender,
			EventArgs eventargs
		)
		{
			TrlCore_Context context = (TrlCore_Context)((ExtDesk_Form)sender).GetContext();
			ExtDesk_Panel_List panel = new TrlDesk_List_Registry(context);
			panel.formCreator = (ExtDesk_Form)sender;
			panel.LaunchAsMDIForm();
		}

		public void OnClickApply(object sender, EventArgs evArgs)
		{
			// Opens the progress dialog sized from the table's view row count, one step per row
			// read below.
			ProgressOpen(sqlregistry.ViewRowCount);

			try
			{
				for (int i = 0; i < sqlregistry.dataview.Count; i++)
					{
					sqlregistry.GetDataThruView(i);
					DataRow drow = (DataRow)sqlregistry.drow;

					ProgressStep();
					// Cancelling returns at once: the buttons stay enabled, finally still closes
					// the progress dialog, and neither OnClickUpdate nor ReturnToParentForm runs.
					if (ProgressForm.Cancel)
						return;
				}

				ButtonApply.Enabled = false;
				ButtonUpdate.Enabled = false;
			}
			finally
			{
				ProgressClose();
			}
			// Reached only after an uncancelled pass and after the progress dialog is closed; the
			// form then returns OK to its parent.
			OnClickUpdate(sender, evArgs); 
			ReturnToParentForm(DialogResult.OK);
		}

        public void OnClickUpdate(object sender, EventArgs evArgs)
        {
        }

        public void OnClickUpdateCredit(object sender, System.EventArgs evArgs)
        {
        }

        public void OnClickUpdateCredit_Period(ExtCore_SqlConn sqlconn, DataView dataview, TrlCore_SqlTable_Expenditure sqlexpenditure, TrlCore_SqlTable_Payee sqlpayeelookup, DateTime datetime, int intAccountID)
        {
        }

        /// <summary>
        /// Any edit, whatever its row, column or text, enables both buttons.
        /// </summary>
        public void OnTextChanged(int intRow, int intCol, string strText)
		{
			ButtonApply.Enabled = true;
			ButtonUpdate.Enabled = true;
		}

		protected override void PrepareControls
		(
			ExtDesk_Panel panel,
			ExtDesk_Layout layout
		)
		{
			SetWindowTitle("Registry");
			AllowEdit = true;   // Allow the user to edit existing items.
		}

		// Event.
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		// Event.
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		public override void SetHeading()
		{
			DeleteAllColumns();

			CreateIncludeColumn();

			CreateTextBoxColumn(sqlregistry.Key, "Key", 100);
			CreateTextBoxColumn(sqlregistry.RegistryId, "RegistryID", 100);
			CreateTextBoxColumn(sqlregistry.SubKey, "SubKey", 100);
			CreateTextBoxColumn(sqlregistry.TableSection, "TableSection", 100);
			CreateTextBoxColumn(sqlregistry.ItemValue, "Text", 100);
			CreateTextBoxColumn(sqlregistry.UserId, "UserID", 100);
		}

		public override void SetSqlSelect()
		{
			SelectClear();

			// Calls the panel's SelectAll, then adds Include for the include column made in
			// SetHeading.
			base.SelectAll();
			SelectColumn(sqlregistry.Include);
		}
	}
}
