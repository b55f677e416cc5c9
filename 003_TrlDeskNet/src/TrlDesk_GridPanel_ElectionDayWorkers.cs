/*
 * Edits the election-day worker rows that belong to an invoice. The user searches voters by last
 * and first name, picks one from a list box, and that voter's id and names are written into the
 * current worker row. PrepareTable must run before PreparePanel, because PreparePanel binds the
 * amount box to sqlelectiondayworker.Amount. A search (OnClickFindWorker, then LoadListBox)
 * rebuilds sqlvoterlistbox, and OnIndexChange later looks the selected voter up in it; when
 * nothing matches, the user may create a voter in a modal dialog. Cardinvoice and sqlinvoice come
 * from outside the class and must be assigned before the find button or the amount handler runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_GridPanel_ElectionDayWorkers : TrlDesk_GridPanel
	{
		// controls
		ExtDesk_Button ctlFindWorkers;
		ExtDesk_DecimalBox ctlWorkerAmount;
		ExtDesk_GroupBox ctlGb1;
		ExtDesk_GroupBox ctlGb2;
		public ExtDesk_Layout Layout;

		public ExtDesk_ListBox ctlListBox;
		ExtDesk_TextBox ctlFirstName;
		ExtDesk_TextBox ctlLastName;

		// strings
		string StrFirstName;
		string StrLastName;
		string StrStreet;
		string StrSuffix;

		// other
		public TrlDesk_Card_Invoice Cardinvoice;
		/// <summary>
		/// The base sqltable, cast in PrepareTable; sqlvoter below is its joined voter table, so
		/// reading sqlvoter gives the current worker row's voter.
		/// </summary>
		public TrlCore.TrlCore_SqlTable_ElectionDayWorker sqlelectiondayworker ;
		public TrlCore.TrlCore_SqlTable_Invoice sqlinvoice ;
		public TrlCore.TrlCore_SqlTable_Voter sqlvoter ;
		/// <summary>
		/// Holds the result of the most recent name search; LoadListBox() creates it again on every
		/// search.
		/// </summary>
		public TrlCore.TrlCore_SqlTable_Voter sqlvoterlistbox ;
		public TrlCore.TrlCore_SqlTable_Voter sqlvoterload ;

		ExtDesk_Button ctlButtonClose { get; set; }

		public TrlDesk_GridPanel_ElectionDayWorkers(TrlCore.TrlCore_Context context)
			: base(context)
		{
			ctlButtonClose = new ExtDesk_Button(context);
			DeleteMessage = "Election Day Worker will be deleted.";
		}

		public void ActionNew_Edit()
		{
		}

		public override void ActionNew_Panel()
		{
		}

		public override void ActionNew_SqlTable()
		{
			// Ties each new worker row to its owning invoice by copying the panel's owner key into
			// InvoiceId.
			sqlelectiondayworker.InvoiceId.Data = this.DescintegerOwnerKey.Data;
		}

		/// <summary>
		/// Makes the panel read-only; PreparePanel calls this when AllowUpdate_Financial is false.
		/// </summary>
		public void DisableControls()
		{
			ctlLastName.ReadOnly = true;
			ctlFindWorkers.Enabled = false;
			ctlFirstName.ReadOnly = true;
			ctlListBox.Enabled = false;
			ctlWorkerAmount.ReadOnly = true;
			ctlToolNew.Enabled = false;
			ctlToolDelete.Enabled = false;
		}

		public void LoadListBox()
		{
			// While Initializing is true, OnIndexChange returns at once, so clearing, refilling
			// and preselecting the list cannot overwrite the worker row.
			Layout.Initializing = true;
			ctlListBox.Clear();
			{
				DialogResult SendBack;
				string strWhere = "";
				bool isString = false;

				sqlvoterlistbox = new TrlCore.TrlCore_SqlTable_Voter(context);

				sqlvoterlistbox.JoinOuter_HomeAddress();

				sqlvoterlistbox.SelectColumn(sqlvoterlistbox.ContactId);
				sqlvoterlistbox.SelectColumn(sqlvoterlistbox.Suffix);
				sqlvoterlistbox.SelectColumn(sqlvoterlistbox.LastName);
				sqlvoterlistbox.SelectColumn(sqlvoterlistbox.FirstName);
				sqlvoterlistbox.SelectColumn(sqlvoterlistbox.sqladdressHome.Street);

				sqlvoterlistbox.SqlClear();

				// Each call can add a condition for its column, built from the box text, to
				// strWhere; isString is passed by ref through both calls.
				ExtCore_SqlTable.SetWhere(context, sqlvoterlistbox.FirstName,ctlFirstName.Text, ref strWhere, ref isString);
				ExtCore_SqlTable.SetWhere(context, sqlvoterlistbox.LastName,ctlLastName.Text, ref strWhere, ref isString);

				sqlvoterlistbox.strWhere = strWhere;
				sqlvoterlistbox.SqlLoad();
				// With no match the user is offered a new voter; a created voter is added to the
				// list by OnClickNewWorker.
				if (sqlvoterlistbox.dtable.Rows.Count == 0)
				{
					SendBack = MessageBox.Show("No Workers Found with the last name\nstarting with the letter(s) "
						+ ctlLastName.Text + ".\nWould you like to create a new Worker?", "No Workers Found", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (SendBack == DialogResult.Yes)
					{
						OnClickNewWorker();
					}
				}
				else
				{
					// Each row becomes an item "Last First Suffix Street" keyed by ContactId,
					// which ctlListBox.GetId returns in OnIndexChange.
					for (int x = 0; x < sqlvoterlistbox.dtable.Rows.Count; x++)
					{
						sqlvoterlistbox.GetData(x);

						StrSuffix = sqlvoterlistbox.Suffix.Text;
						StrLastName = sqlvoterlistbox.LastName.Text;
						StrFirstName = sqlvoterlistbox.FirstName.Text;
						StrStreet = sqlvoterlistbox.sqladdressHome.Street.Text;

						ctlListBox.Add(StrLastName + " " + StrFirstName + " " + StrSuffix + " " + StrStreet
							, sqlvoterlistbox.ContactId.Data);
					}

					// This selection is made while Initializing is still true, so it does not
					// assign the first voter to the worker row.
					if (ctlListBox.ItemList.ToArray().Length != 0)
						ctlListBox.SelectedIndex = 0; //select first item by default
				}

				Layout.Initializing = false;
			}
		}

		/// <summary>
		/// Shows only the current worker's voter. TempInt is an InvVtrId, and 0 leaves the list
		/// empty; FindRow positions the worker table on that row, so the sqlvoter fields read next
		/// belong to it.
		/// </summary>
		public void LoadListBox(int TempInt)
		{
			ctlListBox.Clear();
			if (TempInt == 0)
				return;

			sqlelectiondayworker.FindRow(TempInt);

			ctlListBox.Add(sqlvoter.LastName.Text + " " + sqlvoter.FirstName.Text + " " + sqlvoter.Suffix.Text + ", " 
				+ sqlvoter.sqladdressHome.Street.Text, sqlvoter.ContactId.Data);

			if (ctlListBox.ItemList.ToArray().Length != 0)
				ctlListBox.SelectedIndex = 0; //select first item by default
		}

		public void OnClickFindWorker(object sender, EventArgs evArgs)
		{
			ctlListBox.Enabled = true;

			// The list box is enabled even when the last name is missing; the save buttons are
			// enabled only after a search runs.
			if (ctlLastName.Text == "")
			{
				MessageBox.Show("Last Name required.");
				return;
			}

			LoadListBox();
			Cardinvoice.Button_Save.Enabled = true;
			Cardinvoice.Button_SaveAndClose.Enabled = true;

		}

		public override void OnClickNew(object sender, EventArgs evArgs)
		{
			try
			{
				// The search fields are reset after base.ActionNew so a new row starts without the
				// previous search. Errors are reported through ProcessException_Core, except when
				// a shutdown was requested because reconnecting failed; then the exception is
				// rethrown.
				Layout.Initializing = true;
				base.ActionNew();
				ctlListBox.Clear();
				ctlLastName.Text = "";
				ctlFirstName.Text = "";
				Layout.Initializing = false;
			}
			catch (Exception e)
			{
				if (context.global.ShutdownRequested_UnableToReconnect)
					throw;
				ExtCore_Util.ProcessException_Core(context, e);
			}
		}

		public void OnClickNewWorker()
		{
			// declare and initialize variables
			DialogResult SendBack = DialogResult.None;
			TrlDesk_Compact_CreateVoter FormNew;
			TrlCore.TrlCore_SqlTable_Voter sqlvtr;

			// create the object instances that we will need
			FormNew = new TrlDesk_Compact_CreateVoter(context, this);
			// The dialog is prefilled with the typed names, first letter upper-cased. On OK the
			// new voter is added as a list item keyed by its ContactId. FreeResources runs in
			// finally, after the dialog's tables have been read.
			FormNew.Prepare();

			// populate the object instances data properties with data from this form
			FormNew.ctlLastName.AssignIfDifferent(ExtCore_Util.SetFirstLetterToUpper(context, ctlLastName.Text));
			FormNew.ctlFirstName.AssignIfDifferent(ExtCore_Util.SetFirstLetterToUpper(context, ctlFirstName.Text));

			// run the object method for presenting form to user as modal dialog to get data and process outcome
			SendBack = FormNew.LaunchAsModalDialog();

			try
			{
				// did the user press the OK button as the exit outtake?
				if (SendBack == DialogResult.OK)
				{
					sqlvtr = FormNew.sqlvoter;
					TrlCore_SqlTable_Address sqladdr;

					sqladdr = FormNew.sqladdress;

					ctlListBox.Add(sqlvtr.LastName.Text + " " + sqlvtr.FirstName.Text + " " + sqlvtr.Suffix.Text + " " + sqladdr.Street.Text
						, sqlvtr.ContactId.Data);
				}
			}
			finally
			{
				// cleanup the object instances we created
				FormNew.FreeResources();
			}

		}
		// end method OnClickNewWorker
		public void OnClosed_NewGuarantor(object objWork, EventArgs eventargs)
		{
			// Shows the invoice card again and reruns the name search so the list reflects the
			// current boxes.
			Cardinvoice.Show();
			LoadListBox();
		}
		// end method OnClosed_NewGuarantor

		public void OnIndexChange(object sender, EventArgs eventargs)
		{
			if (Layout.Initializing)
				return;

			// InvVtrId 0 means no worker row is positioned, so there is nothing to update.
			if (sqlelectiondayworker.InvVtrId.Data == 0)
				return;
			
			sqlvoterlistbox.FindRow(ctlListBox.GetId());

			// Modified is set explicitly so the voter id counts as changed. The names are copied
			// into the joined voter so the grid's name columns show the new voter before a reload.
			sqlelectiondayworker.VoterId.Data = ctlListBox.GetId();
			sqlelectiondayworker.VoterId.Modified = true;
			sqlelectiondayworker.sqlvoter.FirstName.Text = sqlvoterlistbox.FirstName.Text;
			sqlelectiondayworker.sqlvoter.LastName.Text = sqlvoterlistbox.LastName.Text;

			sqlelectiondayworker.SetData();
		}

		public void OnTextChangeAmount(object sender, EventArgs evArgs)
		{
			// Empty or ".00" counts as missing. An amount above the invoice's FinalAmount is
			// rejected; for example FinalAmount 500 and input 600 shows the error. SetData runs
			// after either message as well.
			if (ctlWorkerAmount.Text == "" || ctlWorkerAmount.Text == ".00")
			{
				MessageBox.Show("Please enter an Amount for Guarantor");
				ctlWorkerAmount.Focus();
			}
			else if (decimal.Parse(ctlWorkerAmount.Text) > sqlinvoice.FinalAmount.Data)
			{
				MessageBox.Show("Amount must be Less than the\nloan Amount of " + sqlinvoice.FinalAmount.Data.ToString("c"), "Loan Amount Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				ctlWorkerAmount.Focus();
			}

			sqlelectiondayworker.SetData();


		}

		public void OnTextChangePercent(object sender, EventArgs evArgs)
		{
		}

		public override void PrepareGrid()
		{
			// The name columns read from the joined voter table, which OnIndexChange keeps in step
			// with VoterId.
			Datagridunit.CreateTextBoxColumn(sqlelectiondayworker.InvVtrId, "ID", 20);
			Datagridunit.CreateTextBoxColumn(sqlelectiondayworker.VoterId, "Vtr", 25);
			Datagridunit.CreateTextBoxColumn(sqlelectiondayworker.Amount, "Amount", 65);
			Datagridunit.CreateTextBoxColumn(sqlelectiondayworker.sqlvoter.FirstName, "First Name", 85);
			Datagridunit.CreateTextBoxColumn(sqlelectiondayworker.sqlvoter.LastName, "Last Name", 85);
		}

		public override void PreparePanel()
		{
			PanelEdit.Width = PanelEdit.Width + 110;

			Layout = Layout_Ext_GridPanel;
			Layout.x = Layout.x + 5;
			Layout.Initializing = true;

			ctlGb1 = Layout.OpenGroup("Worker");

			ctlLastName = Layout.CreateTextBox("Last Name", 90, 90, false);
			Layout.x = Layout.x + 15;
			ctlFindWorkers = Layout.CreateButton("Find Worker(s)", 90, OnClickFindWorker);
			Layout.NewLine();

			ctlFirstName = Layout.CreateTextBox("First Name", 90, 90, false);
			Layout.NewLine();

			Layout.y = Layout.y + 10;
			// The list box stays disabled until OnClickFindWorker enables it.
			ctlListBox = Layout.CreateListBox(315, 58);
			ctlListBox.RegisterSelectedIndexChanged(OnIndexChange);

			ctlListBox.Enabled = false;
			Layout.CloseGroup();

			Layout.x = Layout.x + 5;

			ctlGb2 = Layout.OpenGroup("Worker Amount");

			// Bound to the worker row's Amount with 2 decimal places.
			ctlWorkerAmount = Layout.CreateDecimalBox("Amount", 75, sqlelectiondayworker.Amount, 2);

			Layout.CloseGroup();

			Layout.SyncWidths(ctlGb1, ctlGb2);

			if (context.global.AllowUpdate_Financial == false)
				DisableControls();

			Layout.Initializing = false;
		}

		public override void PrepareTable()
		{
			sqlelectiondayworker = (TrlCore.TrlCore_SqlTable_ElectionDayWorker)sqltable;
			// Must follow the cast, since sqlvoter is taken from the worker table.
			sqlvoter = sqlelectiondayworker.sqlvoter;
		}

		public override void SetPanelData()
		{
			SetPanelData_Prolog();
			// A worker with a voter shows just that voter; otherwise the list is cleared so a
			// previous row's voter does not linger.
			if (sqlelectiondayworker.VoterId.Data > 0)
				LoadListBox(sqlelectiondayworker.InvVtrId.Data);
			else
				ctlListBox.Clear();
			SetPanelData_Epilog();
		}

		public void SpecifyAdditionalTables(TrlCore.TrlCore_SqlTable_Invoice sqlinvoice)
		{
			this.sqlinvoice = sqlinvoice;
		}

	}
}
