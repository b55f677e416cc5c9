/*
 * Lists a voter's lawn sign records in a grid and edits the selected record in a tabbed panel
 * below it. PrepareTable casts the base table to the lawn sign table. SpecifyAdditionalTables and
 * the public FormCardVoter field must supply the voter before the panel is built or a record is
 * added, because building, new-record defaults and address copying all read the voter. Grid
 * columns and combo boxes are filled from the same global election and sign type tables. The
 * status combo is kept in step with the installed and removed dates.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using Janus.Windows.Schedule;

namespace TrlDeskNet
{
	/// <summary>
	/// <para>Manages the Lawn Sign grid for recording and viewing lawn signs.</para>
	/// </summary>

	public class TrlDesk_GridPanel_LawnSign : TrlDesk_GridPanel
	{
		ExtDesk_ComboBox ctlCity;
		public ExtDesk_ComboBox ctlElection;
		ExtDesk_ComboBox ctlNation;
		public ExtDesk_ComboBox ctlSignType;
		ExtDesk_ComboBox ctlState;
		public ExtDesk_ComboBox ctlStatus;

		ExtDesk_DateTimePicker ctlDateChecked;
		ExtDesk_DateTimePicker ctlDateInstalled;
		ExtDesk_DateTimePicker ctlDateRemoved;
		ExtDesk_DateTimePicker ctlDateRequested;
		ExtDesk_IntegerBox ctlQuantity;

		public ExtDesk_Layout Layout;
		ExtDesk_RichTextPanel ctlNote;
		public ExtDesk_TabControl ctlTabControl;
		public ExtDesk_TabPage TabpageMain;
		public ExtDesk_TabPage TabpageNote;
		public ExtDesk_TabPage TabpageStatus;
		ExtDesk_TextBox ctlName;
		ExtDesk_TextBox ctlStreet;
		ExtDesk_TextBox ctlStreet2;
		ExtDesk_TextBox ctlStreet3;
		ExtDesk_TextBox ctlZipCode;

		/// <summary>
		/// Assigned from outside this class. The name copy and the new-record check read its first
		/// and last name boxes.
		/// </summary>
		public TrlDesk_Card_Voter FormCardVoter;
		public TrlCore_SqlTable_Voter sqlvoter;
		public TrlCore_SqlTable_VoterLawnSign sqllawnsign;

		/// <summary>
		/// Returns base.context unchanged, typed so that members such as global and globalLabel can
		/// be used here.
		/// </summary>
		public new TrlCore_Context context
		{
			get { return base.context; }
		}

// class constructors

		public TrlDesk_GridPanel_LawnSign(TrlCore_Context context) : base(context)
		{
		DeleteMessage = "Lawn sign will be deleted.";
		ShowButtonCopy = true;
		ShowSummaryGrid = true;

		Format = 199706;
		}

// class methods

		//Copy the Voters home address to the Lawn Sign.
		public override void ActionCopy()
		{
		// A negative SignId skips the confirmation and copies at once. Any other id asks first,
		// and Cancel leaves the record untouched.
		if (sqllawnsign.SignId.Data < 0)
			ActionCopyVoterAddress();
		else
			{
			string strMessage = "Address for lawn signs will be set to " + context.global.VoterTitlePlural + " Home Address.  Do you wish to proceed?";
			DialogResult drdialog = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
			if (drdialog == DialogResult.Cancel)
				return;
			ActionCopyVoterAddress();
			}
		}
		public void ActionCopyVoterAddress()
		{
		// The name is first and last joined by one space, so "Ann" and "Lee" give "Ann Lee". Two
		// blank boxes give a single space.
		sqllawnsign.Legacy_Name.Text = FormCardVoter.ctlFirstName.Text + " " + FormCardVoter.ctlLastName.Text;
		sqllawnsign.sqladdress.Street.Text = sqlvoter.sqladdressHome.Street.Text;
		sqllawnsign.sqladdress.Street2.Text = sqlvoter.sqladdressHome.Street2.Text;
		sqllawnsign.sqladdress.Street3.Text = sqlvoter.sqladdressHome.Street3.Text;
		sqllawnsign.sqladdress.City.Text = sqlvoter.sqladdressHome.City.Text;
		sqllawnsign.sqladdress.State.Text = sqlvoter.sqladdressHome.State.Text;
		sqllawnsign.sqladdress.ZipCode.Text = sqlvoter.sqladdressHome.ZipCode.Text;
		sqllawnsign.sqladdress.NationCode.Text = sqlvoter.sqladdressHome.NationCode.Text;

		// Status 1 shows as Requested in the grid. SetData and SetPanelData run only after every
		// field is assigned, so they see the copied values.
		sqllawnsign.Status.Data = 1;
		sqllawnsign.SetData();
		SetPanelData();
		}
		//Delete the lawn sign.
		public override void ActionDelete()
		{
		StandardDelete();

		// With no rows left there is nothing to copy an address into, so the Copy button is turned
		// off. ActionNew_SqlTable turns it back on.
		if (sqltable.dtable.ActiveRowCount == 0)
			ctlToolCopy.Enabled = false;
		}
		/// <summary>Validates the Voter's name and home city and fails if they are not present for Lawn Signs.</summary>
		public override int ActionNew_Edit()
		{
		// A nonzero return rejects the new record. Only the first sign is checked, when the grid
		// has no active rows, and only first name and home city are tested.
		int eReturn = 0;
		if (sqltable.dtable.ActiveRowCount == 0)
			{
			// When OwnerKey is 0 the first name comes from the voter card's text box rather than
			// the voter table.
			if (OwnerKey == 0)
				{
				if (FormCardVoter.ctlFirstName.Text == "" || sqlvoter.sqladdressHome.City.Text == "")
					eReturn = 1;
				}
			else
				{
				if (sqlvoter.FirstName.Text == "" || sqlvoter.sqladdressHome.City.Text == "")
					eReturn = 1;
				}
			}
		if (eReturn != 0)
			ExtDesk_Util.DisplayError(context.global.VoterTitle + " name and home address must be filled in before creating lawn sign record.");
		return eReturn;
		}
		/// <summary>Sets the items to read-only on the panel.</summary>
		public override void ActionNew_Panel()
		{
		ctlNation.ReadOnly = true;
		}
		/// <summary>Sets the defaults of a new lawn sign record.</summary>
		public override void ActionNew_SqlTable()
		{
		// Every new record gets today's request date, quantity 1 and status Requested. Only a
		// record that leaves exactly one active row also gets the voter's name and home address.
		sqllawnsign.DateRequested.Data = DateTime.Now;

		if (sqltable.dtable.ActiveRowCount == 1)
			{
			// This runs before the copy below, so the copied name and address are those after the
			// card's update.
			if (UpdateEvent != null)  // update details in Form cardvoter
				UpdateEvent();

			sqllawnsign.Legacy_Name.Text = FormCardVoter.ctlFirstName.Text + " " + FormCardVoter.ctlLastName.Text;
			sqllawnsign.sqladdress.Street.Text = sqlvoter.sqladdressHome.Street.Text;
			sqllawnsign.sqladdress.Street2.Text = sqlvoter.sqladdressHome.Street2.Text;
			sqllawnsign.sqladdress.Street3.Text = sqlvoter.sqladdressHome.Street3.Text;
			sqllawnsign.sqladdress.City.Text = sqlvoter.sqladdressHome.City.Text;
			sqllawnsign.sqladdress.State.Text = sqlvoter.sqladdressHome.State.Text;
			sqllawnsign.sqladdress.ZipCode.Text = sqlvoter.sqladdressHome.ZipCode.Text;
			sqllawnsign.sqladdress.NationCode.Text = sqlvoter.sqladdressHome.NationCode.Text;
			ctlToolCopy.Enabled = true;
			}

		sqllawnsign.Quantity.Data = 1;
		sqllawnsign.Status.Data = 1;
		}

// event handlers

		public void OnDateChanged_Status(Object sender, EventArgs evArgs)
		{
		// Returning during layout initialization keeps the loading of a record's dates from
		// rewriting or questioning its status.
		if (Layout.Initializing == true)
			return;
		DialogResult drMessageBox;
		int Index_Id = 0;
		// The status is read before the dates change it, so the tests below use the earlier
		// status.
		Index_Id = ctlStatus.GetId();		// get ID not INDEX

		if (ctlDateInstalled.Checked == true)
			ctlStatus.SetIndex_Id(2);
		// Removed is applied after Installed, so with both dates checked the status ends as 3.
		if (ctlDateRemoved.Checked == true)
			ctlStatus.SetIndex_Id(3);

		// Trace: status Installed (2), the user unchecks Installed while Removed is unchecked.
		// Index_Id is 2, so the prompt appears, and Yes sets Requested (1). No sets nothing,
		// leaving 2.
		if (Index_Id > 1)
			{
			if (ctlDateInstalled.Checked == false && ctlDateRemoved.Checked == false)
				{
				drMessageBox = MessageBox.Show("The Lawn Sign Status is out of sync with the remaining information.  Would you like to change the status to Requested?" +
					"\nNOTE: Choosing yes will set status to Requested.", "Change Lawn Sign Status", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (drMessageBox == DialogResult.Yes)
					ctlStatus.SetIndex_Id(1);
				}
			}
		// A status of 0, meaning nothing selected, falls back to Requested.
		if (Index_Id < 1)
			ctlStatus.SetIndex_Id(1);
		}
		public void OnLeaveStreet(Object sender, EventArgs evArgs)
		{
		// Only user edits trigger conforming. The call may rewrite Street and Street 2, and its
		// three extra outputs are discarded.
		if (ctlStreet.Modified == true)
			{
			string strStreet = ctlStreet.Text;
			string strStreet2 = ctlStreet2.Text;
			string x = "";
			string y = "";
			string z = "";
			TrlCore_SqlTable_Address.Conform_Street_Static(context, ref strStreet, ref strStreet2, ref x, ref y, ref z);
			ctlStreet.Text = strStreet;
			// Modified is cleared and then set again only if the text differs from UndoText. That
			// way it reports a real change from the original value, not the rewrite itself.
			ctlStreet.Modified = false;
			if (ctlStreet.Text != ctlStreet.UndoText)
				ctlStreet.Modified = true;
			ctlStreet2.Text = strStreet2;
			ctlStreet2.Modified = false;
			if (ctlStreet2.Text != ctlStreet2.UndoText)
				ctlStreet2.Modified = true;
			}
		}

		public override void PrepareFinal()
		{
		// The Copy button is relabeled Address and stays disabled until the grid has a row.
		ctlToolCopy.Text = "Address";

		if (sqltable.dtable.ActiveRowCount == 0)
			ctlToolCopy.Enabled = false;
		}
		/// <summary>Creates the datagridview columns.</summary>
		public override void PrepareGrid()
		{
		// Each translate handler is registered right after its column is created, so the pairing
		// depends on this order. Street 3 and Nation are given width 0.
		Datagridunit.CreateTextBoxColumn(sqllawnsign.SignId, "ID", 30);
		Datagridunit.CreateTextBoxColumn(sqllawnsign.sqladdress.Street, "Street", 150);
		Datagridunit.CreateTextBoxColumn(sqllawnsign.sqladdress.Street2, "Street 2", 50);
		Datagridunit.CreateTextBoxColumn(sqllawnsign.sqladdress.Street3, "Street 3", 0);
		Datagridunit.CreateTextBoxColumn(sqllawnsign.sqladdress.City, "City", 80);
		Datagridunit.CreateTextBoxColumn(sqllawnsign.sqladdress.State, "State", 50);
		Datagridunit.CreateTextBoxColumn(sqllawnsign.sqladdress.NationCode, "Nation", 0);
		Datagridunit.CreateTextBoxColumn(sqllawnsign.Status, "Status", 80);
		Datagridunit.RegisterTranslateIntegerHandler(this.PrepareGrid_Status);
		Datagridunit.CreateTextBoxColumn(sqllawnsign.SignTypeId, "Sign Type", 80);
		Datagridunit.RegisterTranslateIntegerHandler(this.PrepareGrid_SignType);
		Datagridunit.CreateTextBoxColumn_Format(sqllawnsign.Quantity, "Quantity", 50, "N0");
		// Registered directly after Quantity, the column whose total the summary grid is enabled
		// for in the constructor.
		Datagridunit.ActivateSummary_Total();
		Datagridunit.CreateTextBoxColumn(sqllawnsign.ElectionId, "Election", 80);
		Datagridunit.RegisterTranslateIntegerHandler(this.PrepareGrid_Election);

		// The grid width is fitted to its visible columns, and the height is fixed at 75.
		Datagridunit.Width = Datagridunit.GetCompletelyVisibleWidth();
		Datagridunit.Height = 75;
		}
		public string PrepareGrid_Election(int intId)
		{
		// A linear scan of the shared global election table. GetData moves that table's current
		// fields, so they are left at the matching row or the last row. An unmatched id, such as
		// 0, shows "unknown".
		for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
			{
			context.global.sqlelection.GetData(i);
			if (context.global.sqlelection.ElectionId.Data == intId)
				return context.global.sqlelection.ElectionName.Text;
			}
		return "unknown";
		}
		public string PrepareGrid_SignType(int intId)
		{
		// Same scan as for elections, over the global sign type table.
		for (int i = 0; i < context.global.sqlsigntype.dtable.Rows.Count; i++)
			{
			context.global.sqlsigntype.GetData(i);
			if (context.global.sqlsigntype.SignTypeId.Data == intId)
				return context.global.sqlsigntype.Description.Text;
			}
		return "unknown";
		}
		public string PrepareGrid_Status(int intStatus)
		{
		// The ids match the items added to ctlStatus in PreparePanel_Status. Any other value shows
		// as blank.
		switch (intStatus)
			{
			case 1:
				return "Requested";
			case 2:
				return "Installed";
			case 3:
				return "Removed";
			default:
				return "";
			}
		}
		/// <summary>Prepare the panel for lawn sign editing.</summary>
		public override void PreparePanel()
		{
		// The tab control is 500 high inside this 250-high panel and anchored on all sides, so the
		// sizes are not tied to each other. Tabs are created in the order Main, Status, Note.
		PanelEdit.Height = 250;		// this is the bottom panel

		Layout = Layout_Ext_GridPanel;
		Layout.DisplayOnly = this.DisplayOnly;
		Layout.EventHandler_Activity = this.EventHandler_Activity;

       	Layout.OpenSection();
		int intHeight = 500;

		ctlTabControl = Layout.CreateTabControl(PanelEdit.Width - 40, intHeight);
		ctlTabControl.AnchorAllSides();
		ctlTabControl.DataPresentSupport = true;
		PreparePanel_Main(ctlTabControl);
		PreparePanel_Status(ctlTabControl);
		PreparePanel_Note(ctlTabControl);

       	Layout.CloseSection();
		}
		/// <summary>Prepares the Main tabpage.</summary>
		public void PreparePanel_Main(ExtDesk_TabControl tabcontrol)
		{
		TabpageMain = tabcontrol.CreateTabPage("Main");
		ExtDesk_Layout LayoutPage_Main = TabpageMain.OpenLayout();
		LayoutPage_Main.EventHandler_Activity = this.EventHandler_Activity;

		LayoutPage_Main.OpenColumn();
		ExtDesk_GroupBox GroupLocation = LayoutPage_Main.OpenGroup("Location");
		ctlName = LayoutPage_Main.CreateTextBox("Name", 240, sqllawnsign.Legacy_Name, true);
		ctlStreet = LayoutPage_Main.CreateTextBox("Address", 240, sqllawnsign.sqladdress.Street, true);
		// Street conforming happens when the field is left; see OnLeaveStreet.
		ctlStreet.RegisterLeave(OnLeaveStreet);

		ctlStreet2 = LayoutPage_Main.CreateTextBox("", 240, sqllawnsign.sqladdress.Street2, true);
		ctlStreet2.ctlLabel.AssociateControl(ctlStreet2);
		// Street 2 and Street 3 have empty captions and share the Address label.
		ctlStreet2.ShareLabel(ctlStreet);

		ctlStreet3 = LayoutPage_Main.CreateTextBox("", 240, sqllawnsign.sqladdress.Street3, true);
		ctlStreet3.ctlLabel.AssociateControl(ctlStreet3);
		ctlStreet3.ShareLabel(ctlStreet);

		// City, state and zip share one label. The city list autofills from the voter database's
		// cities, so sqlvoter must already be set here.
		ctlCity = LayoutPage_Main.CreateComboBox_SmartLabel(context.globalLabel.General_CityStateZip, 110, sqllawnsign.sqladdress.City, false);
		ctlCity.PrepareAutoFill(sqlvoter.sqldatabase.Cities);
		ctlState = LayoutPage_Main.CreateComboBox(null, 60, sqllawnsign.sqladdress.State, false);
		// The state choices follow the logged-on committee's nation code, not this record's
		// nation.
		ctlState.PrepareForStateSelection(context.global.sqlcommitteeLogon.NationCode.Text);
		ctlState.ShareLabel(ctlCity);
		ctlZipCode = LayoutPage_Main.CreateTextBox(null, 68, sqllawnsign.sqladdress.ZipCode, true);
		ctlZipCode.CharacterCasing = CharacterCasing.Upper;
		ctlZipCode.ShareLabel(ctlCity);
		ctlNation = LayoutPage_Main.CreateComboBox("Nation", 240, sqllawnsign.sqladdress.NationCode);
		ctlNation.PrepareForCountrySelection();
		// Nation is read-only here and again in ActionNew_Panel.
		ctlNation.ReadOnly = true;

		LayoutPage_Main.CloseGroup();

		LayoutPage_Main.CloseColumn();
		TabpageMain.CloseLayout();
		}
		/// <summary>Prepares the Note tabpage.</summary>
		public void PreparePanel_Note(ExtDesk_TabControl tabcontrol)
		{
		TabpageNote = tabcontrol.CreateTabPage("Note");
		ExtDesk_Layout LayoutPage_Note = TabpageNote.OpenLayout();
		LayoutPage_Note.EventHandler_Activity = this.EventHandler_Activity;
		LayoutPage_Note.OpenColumn();

		LayoutPage_Note.OpenGroup("Notes:");
		ctlNote = LayoutPage_Note.CreateRichTextPanel(250, 130, sqllawnsign.Note);
		LayoutPage_Note.CloseGroup();

		LayoutPage_Note.CloseColumn();
		TabpageNote.CloseLayout();
		}
		/// <summary>Prepares the Status tabpage.</summary>
		public void PreparePanel_Status(ExtDesk_TabControl tabcontrol)
		{
		TabpageStatus = tabcontrol.CreateTabPage("Status");
		ExtDesk_Layout LayoutPage_Status = TabpageStatus.OpenLayout();
		LayoutPage_Status.EventHandler_Activity = this.EventHandler_Activity;

       	LayoutPage_Status.OpenColumn();
		LayoutPage_Status.OpenGroup("Status");
		ctlQuantity = LayoutPage_Status.CreateIntegerBox("Quantity", 120, sqllawnsign.Quantity);
		// Ids 1 to 3 must match PrepareGrid_Status and the ids used by OnDateChanged_Status.
		ctlStatus = LayoutPage_Status.CreateComboBox("Status", 120, 0, null, sqllawnsign.Status, true);
		ctlStatus.Add("Requested", 1);
		ctlStatus.Add("Installed", 2);
		ctlStatus.Add("Removed", 3);

		ctlElection = LayoutPage_Status.CreateComboBox("Election", 120, 0, null, sqllawnsign.ElectionId, true);
		int intPointer = 0;
		// The combo items come from the same global tables that the grid's translate handlers
		// scan, with ids cast to int.
		for (intPointer = 0; intPointer < context.global.sqlelection.dtable.Rows.Count; intPointer++)
			{
			context.global.sqlelection.GetData(intPointer);
			ctlElection.Add(context.global.sqlelection.ElectionName.Text, (int)context.global.sqlelection.ElectionId.Data);
			}

		ctlSignType = LayoutPage_Status.CreateComboBox("Sign Type", 120, 0, null, sqllawnsign.SignTypeId, true);
		for (intPointer = 0; intPointer < context.global.sqlsigntype.dtable.Rows.Count; intPointer++)
			{
			context.global.sqlsigntype.GetData(intPointer);
			ctlSignType.Add(context.global.sqlsigntype.Description.Text, (int)context.global.sqlsigntype.SignTypeId.Data);
			}
		LayoutPage_Status.CloseGroup();
		LayoutPage_Status.CloseColumn();

       	LayoutPage_Status.OpenColumn();
		LayoutPage_Status.OpenGroup("Status");
		ctlDateRequested = LayoutPage_Status.CreateDateTimePicker("Requested", 120, sqllawnsign.DateRequested, true);
		ctlDateRequested.RegisterValueChanged(OnDateChanged_Status);
		// Requested has no check box, so it always holds a date.
		ctlDateRequested.ShowCheckBox = false;
		ctlDateInstalled = LayoutPage_Status.CreateDateTimePicker("Installed", 120, sqllawnsign.DateInstalled, true);
		ctlDateInstalled.RegisterValueChanged(OnDateChanged_Status);

		// Changing Checked does not set a status, but it still runs the handler and can raise the
		// out-of-sync prompt.
		ctlDateChecked = LayoutPage_Status.CreateDateTimePicker("Checked", 120, sqllawnsign.DateChecked, true);
		ctlDateChecked.RegisterValueChanged(OnDateChanged_Status);
		ctlDateRemoved = LayoutPage_Status.CreateDateTimePicker("Removed", 120, sqllawnsign.DateRemoved, true);
		ctlDateRemoved.RegisterValueChanged(OnDateChanged_Status);
		LayoutPage_Status.CloseGroup();

		LayoutPage_Status.CloseColumn();
		TabpageStatus.CloseLayout();
		}
		/// <summary>Associates the lawn sign SqlTable with the panel.</summary>
		public override void PrepareTable()
		{
		// The cast throws InvalidCastException if the base table is of another type.
		sqllawnsign = (TrlCore_SqlTable_VoterLawnSign) sqltable;
		}
		/// <summary>Specifies the voter table whose home address is used for the lawn signs.</summary>
		public void SpecifyAdditionalTables(TrlCore_SqlTable_Voter sqlvoter)
		{
		// This must be called before PreparePanel, which reads sqlvoter while building the Main
		// tab.
		this.sqlvoter = sqlvoter;
		}
		}
	}
