/*
 * Creates or edits a single voter lawn sign record. The record is held in a VoterLawnSign table
 * that is outer-joined to a Voter row and an Address row. The constructor builds those joins and
 * hands the lawn sign table to the base card as sqltable. Read selects the lawn sign and joined
 * columns and loads a row by id, and PrepareControls then builds the contact and address panel
 * plus the Order and Notes tabs, filling in defaults when CreateNewFlag is set. Link handlers open
 * modal finder dialogs and copy what is chosen into the joined rows and the info boxes. After a
 * committed insert, update or delete, the opener's table and grid are synced through the Caller
 * fields, so the opener must set those fields before saving or deleting.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_LawnSign : TrlDesk_Panel_Card
	{
		public int InitialVoterId;

		ExtDesk_ComboBox ctlElection;
		ExtDesk_ComboBox ctlSignType;
		ExtDesk_ComboBox ctlStatus;
		/// <summary>
		/// Grid of the opening list. It is refreshed after a committed insert or delete, so it must
		/// be non-null whenever those hooks run.
		/// </summary>
		public ExtDesk_DataGridUnit datagridunitCaller;

		ExtDesk_DateTimePicker ctlDateChecked;
		ExtDesk_DateTimePicker ctlDateInstalled;
		ExtDesk_DateTimePicker ctlDateRemoved;
		ExtDesk_DateTimePicker ctlDateRequested;

		ExtDesk_IntegerBox ctlQuantity;

		public ExtDesk_LinkLabel ctlContactLink;
		public ExtDesk_LinkLabel ctlAddressUpdateLink;

		ExtDesk_RichTextBox ctlNote;

		ExtDesk_TabPage pageOrderDetails;
		ExtDesk_TabPage pageNote;

		ExtDesk_TextBox ctlCity;
		ExtDesk_TextBox ctlNationCode;
		ExtDesk_TextBox ctlContact;
		ExtDesk_TextBox ctlState;
		ExtDesk_TextBox ctlStreet;
		ExtDesk_TextBox ctlStreet2;
		ExtDesk_TextBox ctlStreet3;
		ExtDesk_TextBox ctlZipCode;

		TrlCore_SqlTable_Address sqladdress;
		/// <summary>
		/// Read only when a new sign is created from a voter card. FindRow positions it on the
		/// voter's main home address so that address can be copied into the new sign.
		/// </summary>
		public TrlCore_SqlTable_VoterAddress sqlvoteraddressCaller;
		TrlCore_SqlTable_Voter sqlvoter;
		/// <summary>
		/// The opening voter card's voter row. It is dereferenced whenever InvokedFromVoterCard is
		/// true, and in create mode its id, name and selected columns seed the new sign.
		/// </summary>
		public TrlCore_SqlTable_Voter sqlvoterCaller;
		TrlCore_SqlTable_VoterLawnSign sqllawnsign;
		/// <summary>
		/// The opener's lawn sign table, whose current row stands for this sign in the grid. The
		/// commit hooks copy values into it, append rows to it and remove rows from it.
		/// </summary>
		public TrlCore_SqlTable_VoterLawnSign sqllawnsignCaller;

		/// <summary>
		/// When true, the contact is fixed by the opening voter card and no contact link is built,
		/// so ctlContactLink stays unassigned.
		/// </summary>
		public bool InvokedFromVoterCard { get; set; }
		public bool InvokedFromLawnSignList { get; set; }
		public TrlDesk_Card_LawnSign(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base(context, panelformCreator)
		{
			WindowId = 52049;
			WindowPreferenceVersion = 1;
			sqlvoter = new TrlCore_SqlTable_Voter(context);

			IncludeTabControl = true;
			ShowSaveButton = true;
			ShowCancelButton = true;
			ShowDeleteButton = true;
			ShowSaveAndCloseButton = true;
			PublishDelete = false;

			sqllawnsign = new TrlCore_SqlTable_VoterLawnSign(context);

			/////////////
			// Assign
			/////////////
			sqlvoter = sqllawnsign.JoinOuter_Voter();
			// The joined voter and address tables must exist before Read calls SelectColumn on
			// their columns.
			sqladdress = sqllawnsign.JoinOuter_Address();
			sqltable = (ExtCore_SqlTable)sqllawnsign;
		}

		public override void ActionApply()
		{
			StandardApply();
		}

		public override void ActionDelete()
		{
			StandardDelete();
		}

		public override void ActionPrint()
		{
		}

		public override void ActionUpdate()
		{
			StandardUpdate();
		}

		public void CreatePage_Notes()
		{
			pageNote = CreateTabPage("Notes");
			ExtDesk_Layout layout = pageNote.OpenLayout();

			layout.OpenSection();
			layout.OpenColumn();
			layout.OpenGroup();

			ctlNote = layout.CreateRichTextBox(420, 100, sqllawnsign.Note);

			layout.CloseGroup();
			layout.CloseColumn();
			layout.CloseSection();
			pageNote.CloseLayout();
		}

		/// <summary>
		/// Derives status from which optional date pickers are checked: none gives 1 (Requested),
		/// Installed gives 2, and Removed gives 3. Removed is tested last, so with both Installed
		/// and Removed checked the status is 3. Date Inspected only triggers a recompute and never
		/// changes the result. The combo is left alone when it already holds the derived id.
		/// </summary>
		private void OnValueChanged_Date(object sender, EventArgs args)
		{
			int status = 1;
			if (ctlDateInstalled.Checked)
				status = 2;

			if (ctlDateRemoved.Checked)
				status = 3;

			if (ctlStatus.GetId() == status)
				return;

			ctlStatus.SetIndex_Id((int)status);
		}

		/// <summary>
		/// Removes the row matching the caller's current SignId from the caller's table and redraws
		/// the grid. This assumes the caller's current row is the sign that was just deleted.
		/// </summary>
		public override void Delete_AfterTransactionCommitted()
		{
			sqllawnsignCaller.DeleteDataRow(sqllawnsignCaller.SignId.Data);
			datagridunitCaller.PrepareSummaryGrid_Refresh();
		}

		/// <summary>
		/// Produces "Create Lawn Sign" for a new record and "Update Lawn Sign" otherwise.
		/// </summary>
		public override string GetTransactionDescription()
		{
			string description;

			if (CreateNewFlag)
				description = "Create ";
			else description = "Update ";

			description += "Lawn Sign";

			return description;
		}

		public void CreatePage_OrderDetails()
		{
			pageOrderDetails = CreateTabPage("Order");
			ExtDesk_Layout layout = pageOrderDetails.OpenLayout();

			layout.OpenGroup();
			layout.OpenColumn(80);

			ctlQuantity = layout.CreateIntegerBox("Quantity", 120, sqllawnsign.Quantity);
			ctlSignType = layout.CreateComboBox("Sign Type", 120, 0, null, sqllawnsign.SignTypeId);
			// GetData(i) moves the shared global sign type table onto row i before its description
			// and id are read, so the loop leaves that table positioned on its last row. An empty
			// table yields an empty combo, which Validate then rejects.
			for (int i = 0; i < context.global.sqlsigntype.dtable.Rows.Count; i++)
			{
				context.global.sqlsigntype.GetData(i);
				ctlSignType.Add(context.global.sqlsigntype.Description.Text, context.global.sqlsigntype.SignTypeId.Data);
			}
			 
			ctlElection = layout.CreateComboBox("Election", 120, 0, null, sqllawnsign.ElectionId);
			// Elections are loaded the same way from the shared global election table, using the
			// election name as text and ElectionId as value.
			for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
			{
				context.global.sqlelection.GetData(i);
				ctlElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data);
			}
			
			ctlStatus = layout.CreateComboBox("Status", 120, 0, null, sqllawnsign.Status);
			// These ids must match the values derived in OnValueChanged_Date and the default of 1
			// set in PrepareControls.
			ctlStatus.Add("Requested", 1);
			ctlStatus.Add("Installed", 2);
			ctlStatus.Add("Removed", 3);
			layout.CloseColumn();

			layout.OpenColumn();
			ctlDateRequested = layout.CreateDateTimePicker("Date Requested", 120, sqllawnsign.DateRequested);
			// Date Requested has no checkbox, so it always carries a value. The other three can be
			// unchecked, and their checked state drives the status.
			ctlDateRequested.ShowCheckBox = false;

			ctlDateInstalled = layout.CreateDateTimePicker("Date Installed", 120, sqllawnsign.DateInstalled);

			ctlDateChecked = layout.CreateDateTimePicker("Date Inspected", 120, sqllawnsign.DateChecked);

			ctlDateRemoved = layout.CreateDateTimePicker("Date Removed", 120, sqllawnsign.DateRemoved);
			layout.CloseColumn();
			layout.CloseGroup();

			// Handlers are attached only to the three optional dates, so editing Date Requested
			// never changes the status.
			ctlDateInstalled.RegisterValueChanged(OnValueChanged_Date);
			ctlDateChecked.RegisterValueChanged(OnValueChanged_Date);
			ctlDateRemoved.RegisterValueChanged(OnValueChanged_Date);
		}

		/// <summary>
		/// SqlInitialize readies the caller's table, the lawn sign, address and voter values are
		/// copied in, and CreateDataRow appends them as a new grid row. The grid is then refreshed
		/// and positioned on its last row.
		/// </summary>
		public override void Insert_AfterTransactionCommitted()
		{
			sqllawnsignCaller.SqlInitialize();
			sqllawnsignCaller.CopySelected(sqllawnsign);
			sqllawnsignCaller.sqladdress.CopySelected(sqllawnsign.sqladdress);
			sqllawnsignCaller.sqlvoter.CopySelected(sqllawnsign.sqlvoter);

			// Grid Information
			sqllawnsignCaller.sqlsigntype.Description.Text = ctlSignType.Text;
			sqllawnsignCaller.sqlelection.ElectionName.Text = ctlElection.Text;
			sqllawnsignCaller.sqllawnsignstatus.Status.Text = ctlStatus.Text;

			sqllawnsignCaller.CreateDataRow();
			datagridunitCaller.PrepareSummaryGrid_Refresh();
			datagridunitCaller.PositionLastRowIfNormalDateSequence();
		}

		/// <summary>
		/// Opens a voter card for the joined voter's ContactId, with this card passed as the
		/// creator.
		/// </summary>
		public void OnClickOpenVoter(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			TrlDesk_Card_Voter form = new TrlDesk_Card_Voter(context, this);
			form.RecordID = sqlvoter.ContactId.Data;
			form.LaunchAsMDIForm(true, null);
		}

		/// <summary>
		/// Passes the sign's own joined address table to the dialog, so the dialog's choice lands
		/// in that table. IsNew is set when the sign has no address id yet, and IsCorrect
		/// otherwise.
		/// </summary>
		public void OnClickSelectAddress(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			TrlDesk_Compact_LawnSignAddress form = new TrlDesk_Compact_LawnSignAddress(context, this);
			form.ShowCurrentAddress = false;
			form.CurrentAddressID = sqllawnsign.AddressId.Data;
			form.sqladdress = sqllawnsign.sqladdress;

			if (sqllawnsign.AddressId.Data == 0)
				form.IsNew = true;
			else form.IsCorrect = true;

			form.LaunchAsModalDialog();

			// The finally block frees the dialog on both the cancel path and the accept path. The
			// results are read afterward from the shared address table, not from the form.
			try
			{
				if (form.DialogResult == DialogResult.Cancel)
					return;
			}
			finally
			{
				form.FreeResources();
			}

			sqllawnsign.AddressId.Data = sqladdress.AddressId.Data;
			ctlStreet.Text = sqllawnsign.sqladdress.Street.Text;
			ctlStreet2.Text = sqllawnsign.sqladdress.Street2.Text;
			ctlStreet3.Text = sqllawnsign.sqladdress.Street3.Text;
			ctlCity.Text = sqllawnsign.sqladdress.City.Text;
			ctlState.Text = sqllawnsign.sqladdress.State.Text;
			ctlZipCode.Text = sqllawnsign.sqladdress.ZipCode.Text;
			ctlNationCode.Text = sqllawnsign.sqladdress.NationCode.Text;

			// Only the link text changes here; the click handler attached when the link was built
			// stays the same.
			ctlAddressUpdateLink.Text = "Update";

			BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}

		/// <summary>
		/// The chosen voter id is stored both as the sign's VoterId and as the joined ContactId,
		/// and the name and phone fields are copied for display.
		/// </summary>
		public void OnClickSelectContact(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			TrlDesk_Compact_FindVoter form = new TrlDesk_Compact_FindVoter(context, this);
			form.Prepare();
			form.LaunchAsModalDialog();

			try
			{
				if (form.DialogResult == DialogResult.Cancel)
					return;

				sqllawnsign.VoterId.Data = form.VoterID;
				sqllawnsign.sqlvoter.ContactId.Data = form.VoterID;
				sqllawnsign.sqlvoter.LastName.Text = form.sqlvoter.LastName.Text;
				sqllawnsign.sqlvoter.FirstName.Text = form.sqlvoter.FirstName.Text;
				sqllawnsign.sqlvoter.MiddleName.Text = form.sqlvoter.MiddleName.Text;
				sqllawnsign.sqlvoter.PhoneHome.Text = form.sqlvoter.PhoneHome.Text;
				sqllawnsign.sqlvoter.PhoneCell.Text = form.sqlvoter.PhoneCell.Text;
				ctlContact.Text = form.sqlvoter.GetLastFirstMiddle();
				ctlContactLink.Text = "Update";

				TrlCore_SqlTable_Address sqladdresshome = form.sqlvoter.sqladdressHome;
				// The voter's home address replaces the sign's address only when its id is
				// nonzero. A voter without a home address leaves the current address untouched.
				if (sqladdresshome.AddressId.Data != 0)
				{
					sqllawnsign.AddressId.Data = sqladdresshome.AddressId.Data;
					sqllawnsign.sqladdress.Street.Text = sqladdresshome.Street.Text;
					sqllawnsign.sqladdress.Street2.Text = sqladdresshome.Street2.Text;
					sqllawnsign.sqladdress.Street3.Text = sqladdresshome.Street3.Text;
					sqllawnsign.sqladdress.City.Text = sqladdresshome.City.Text;
					sqllawnsign.sqladdress.State.Text = sqladdresshome.State.Text;
					sqllawnsign.sqladdress.ZipCode.Text = sqladdresshome.ZipCode.Text;
					sqllawnsign.sqladdress.NationCode.Text = sqladdresshome.NationCode.Text;
					ctlStreet.Text = sqladdresshome.Street.Text;
					ctlStreet2.Text = sqladdresshome.Street2.Text;
					ctlStreet3.Text = sqladdresshome.Street3.Text;
					ctlCity.Text = sqladdresshome.City.Text;
					ctlState.Text = sqladdresshome.State.Text;
					ctlZipCode.Text = sqladdresshome.ZipCode.Text;
					ctlNationCode.Text = sqladdresshome.NationCode.Text;
					ctlAddressUpdateLink.Text = "Update";
				}
			}
			finally
			{
				form.FreeResources();
			}

			BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}

		/// <summary>
		/// Unlike OnClickSelectAddress, this shows the current address and always opens in
		/// correction mode. It leaves the link text as it is.
		/// </summary>
		public void OnClickUpdateAddress(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			TrlDesk_Compact_LawnSignAddress form = new TrlDesk_Compact_LawnSignAddress(context, this);
			form.ShowCurrentAddress = true;
			form.CurrentAddressID = sqllawnsign.AddressId.Data;
			form.sqladdress = sqllawnsign.sqladdress;
			form.IsCorrect = true;

			form.LaunchAsModalDialog();

			try
			{
				if (form.DialogResult == DialogResult.Cancel)
					return;
			}
			finally
			{
				form.FreeResources();
			}

			sqllawnsign.AddressId.Data = sqladdress.AddressId.Data;
			ctlStreet.Text = sqllawnsign.sqladdress.Street.Text;
			ctlStreet2.Text = sqllawnsign.sqladdress.Street2.Text;
			ctlStreet3.Text = sqllawnsign.sqladdress.Street3.Text;
			ctlCity.Text = sqllawnsign.sqladdress.City.Text;
			ctlState.Text = sqllawnsign.sqladdress.State.Text;
			ctlZipCode.Text = sqllawnsign.sqladdress.ZipCode.Text;
			ctlNationCode.Text = sqllawnsign.sqladdress.NationCode.Text;

			BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}

		/// <summary>
		/// Replaces the contact exactly as OnClickSelectContact does, but never touches the sign's
		/// address.
		/// </summary>
		public void OnClickUpdateContact(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			TrlDesk_Compact_FindVoter form = new TrlDesk_Compact_FindVoter(context, this);
			form.Prepare();
			form.LaunchAsModalDialog();

			try
			{
				if (form.DialogResult == DialogResult.Cancel)
					return;

				sqllawnsign.VoterId.Data = form.VoterID;
				sqllawnsign.sqlvoter.ContactId.Data = form.VoterID;
				sqllawnsign.sqlvoter.LastName.Text = form.sqlvoter.LastName.Text;
				sqllawnsign.sqlvoter.FirstName.Text = form.sqlvoter.FirstName.Text;
				sqllawnsign.sqlvoter.MiddleName.Text = form.sqlvoter.MiddleName.Text;
				sqllawnsign.sqlvoter.PhoneHome.Text = form.sqlvoter.PhoneHome.Text;
				sqllawnsign.sqlvoter.PhoneCell.Text = form.sqlvoter.PhoneCell.Text;
				ctlContact.Text = form.sqlvoter.GetLastFirstMiddle();
			}
			finally
			{
				form.FreeResources();
			}

			BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SupportsResizing = true;
			layout.EventHandler_Activity = new EventHandler(ActionActivity);

			if (CreateNewFlag)
			{
				if (InvokedFromVoterCard)
				{
					// A zero AddressMainHomeId means the voter has no main home address. The new
					// sign then starts without an address and gets a Select link.
					if (sqlvoterCaller.AddressMainHomeId.Data != 0)
					{
						sqlvoteraddressCaller.FindRow(sqlvoteraddressCaller.AddressId, sqlvoterCaller.AddressMainHomeId.Data);
						sqllawnsign.sqladdress.AddressId.Data = sqlvoteraddressCaller.sqladdress.AddressId.Data;
						sqllawnsign.sqladdress.Street.Text = sqlvoteraddressCaller.sqladdress.Street.Text;
						sqllawnsign.sqladdress.Street2.Text = sqlvoteraddressCaller.sqladdress.Street2.Text;
						sqllawnsign.sqladdress.Street3.Text = sqlvoteraddressCaller.sqladdress.Street3.Text;
						sqllawnsign.sqladdress.City.Text = sqlvoteraddressCaller.sqladdress.City.Text;
						sqllawnsign.sqladdress.State.Text = sqlvoteraddressCaller.sqladdress.State.Text;
						sqllawnsign.sqladdress.ZipCode.Text = sqlvoteraddressCaller.sqladdress.ZipCode.Text;
						sqllawnsign.sqladdress.NationCode.Text = sqlvoteraddressCaller.sqladdress.NationCode.Text;
						sqllawnsign.AddressId.Data = sqlvoteraddressCaller.sqladdress.AddressId.Data;
					}
				}

				// These defaults are set before the bound controls below are created: quantity 1,
				// the logged-on committee's election, status 1 (Requested), and today's date with
				// the time removed.
				sqllawnsign.Quantity.Data = 1;
				sqllawnsign.ElectionId.Data = context.global.sqlcommitteeLogon.ElectionId.Data;
				sqllawnsign.Status.Data = 1;
				sqllawnsign.DateRequested.Data = DateTime.Now.Date;
			}

			layout.OpenSection();
			layout.OpenColumn();
			ExtDesk_GroupBox GroupBoxAddress = layout.OpenGroup();
			// There are three contact layouts. From a voter card the contact is shown read-only
			// with no link. A new sign from elsewhere gets a Select link, and an existing sign
			// gets an Update link.
			if (InvokedFromVoterCard)
			{
				ctlContact = layout.CreateInfoBox(context.global.VoterTitle, 240, 225);
				if (CreateNewFlag)
				{
					ctlContact.Text = sqlvoterCaller.GetLastFirstMiddle();
					sqllawnsign.VoterId.Data = sqlvoterCaller.ContactId.Data;
					sqllawnsign.sqlvoter.CopySelected(sqlvoterCaller);
				}
				else ctlContact.Text = sqllawnsign.sqlvoter.GetLastFirstMiddle();
			}
			else
			{
				if (CreateNewFlag)
				{
					ctlContact = layout.CreateInfoBox(context.global.VoterTitle, 240, 225);
					// Leaves a 5-unit gap between the info box and its link.
					layout.x += 5;

					ctlContactLink = layout.CreateLinkLabel("Select", 45, OnClickSelectContact);
				}
				else
				{
					ctlContact = layout.CreateInfoBox("Contact", 240, 225);
					ctlContact.Text = sqllawnsign.sqlvoter.GetLastFirstMiddle();
					layout.x += 5;

					ctlContactLink = layout.CreateLinkLabel("Update", 45, OnClickUpdateContact);
				}
			}
			layout.NewLine();
			layout.CloseGroup();

			ExtDesk_GroupBox GroupBoxInsideAddress = layout.OpenGroup();
			layout.OpenColumn();

			ctlStreet = layout.CreateInfoBox("Address", 240, sqllawnsign.sqladdress.Street);
			ctlStreet2 = layout.CreateInfoBox("", 240, sqllawnsign.sqladdress.Street2);
			ctlStreet3 = layout.CreateInfoBox("", 240, sqllawnsign.sqladdress.Street3);
			ctlCity = layout.CreateInfoBox_SmartLabel(context.globalLabel.General_CityStateZip, 110, sqllawnsign.sqladdress.City);
			ctlState = layout.CreateInfoBox(null, 060, sqllawnsign.sqladdress.State);
			ctlZipCode = layout.CreateInfoBox(null, 068, sqllawnsign.sqladdress.ZipCode);
			ctlNationCode = layout.CreateInfoBox("Nation", 240, sqllawnsign.sqladdress.NationCode);

			layout.CloseColumn();
			layout.OpenColumn();
			// Select appears only for a new sign that still has no address id. An address
			// prefilled from the voter card, or an existing sign, gets Update. Either link is
			// aligned with the third street line.
			if (CreateNewFlag && sqllawnsign.AddressId.Data == 0)
			{
				ctlAddressUpdateLink = layout.CreateLinkLabel("Select", 45, OnClickSelectAddress);
				ctlAddressUpdateLink.Top = ctlStreet3.Top;
			}
			else
			{
				ctlAddressUpdateLink = layout.CreateLinkLabel("Update", 45, OnClickUpdateAddress);
				ctlAddressUpdateLink.Top = ctlStreet3.Top;
			}
			layout.CloseColumn();
			layout.CloseGroup();
			layout.CloseColumn();
			layout.CloseSection();

			// Gives the contact group and the address group matching widths.
			layout.SyncWidths(GroupBoxAddress, GroupBoxInsideAddress);

			CreatePage_OrderDetails();
			CreatePage_Notes();

			// A new card is marked changed immediately so Save is enabled without any edit. An
			// existing card is titled with the street and record id, for example "Main St (42)
			// Lawn Sign Card".
			if (CreateNewFlag)
			{
				BoundControlsUpdated = true;
				SetControlButtonsEnableState();
				Text = "Create New Lawn Sign Card";
			}
			else Text = sqllawnsign.sqladdress.Street.Text + " (" + sqllawnsign.RecordID.ToString() + ") Lawn Sign Card";
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		/// <summary>
		/// Selects every lawn sign column plus the joined voter and address columns. An id of 0
		/// means a new record, so nothing is read and 0 is returned. Otherwise SqlReadConditional's
		/// result is passed back unchanged.
		/// </summary>
		public override int Read(int intId)
		{
			int iResult = 0;

			sqllawnsign.SelectAll();
			sqllawnsign.SelectColumn(sqlvoter.ContactId);
			sqllawnsign.SelectColumn(sqlvoter.LastName);
			sqllawnsign.SelectColumn(sqlvoter.FirstName);
			sqllawnsign.SelectColumn(sqlvoter.MiddleName);
			sqllawnsign.SelectColumn(sqlvoter.PhoneHome);
			sqllawnsign.SelectColumn(sqlvoter.PhoneCell);
			sqllawnsign.SelectColumn(sqladdress.AddressId);
			sqllawnsign.SelectColumn(sqladdress.Street);
			sqllawnsign.SelectColumn(sqladdress.Street2);
			sqllawnsign.SelectColumn(sqladdress.Street3);
			sqllawnsign.SelectColumn(sqladdress.City);
			sqllawnsign.SelectColumn(sqladdress.State);
			sqllawnsign.SelectColumn(sqladdress.ZipCode);
			sqllawnsign.SelectColumn(sqladdress.NationCode);

			if (intId != 0)
			{
				iResult = sqllawnsign.SqlReadConditional(null, intId);

				if (iResult != 0)
					return iResult;
			}

			return iResult;
		}

		/// <summary>
		/// Copies this card's values into the caller's current row and writes them back with
		/// SetData. Unlike insert and delete, no grid refresh is requested here.
		/// </summary>
		public override void Update_AfterTransactionCommitted()
		{
			sqllawnsignCaller.CopySelected(sqllawnsign);
			sqllawnsignCaller.sqladdress.CopySelected(sqllawnsign.sqladdress);
			sqllawnsignCaller.sqlvoter.CopySelected(sqllawnsign.sqlvoter);

			// Grid Information
			sqllawnsignCaller.sqlsigntype.Description.Text = ctlSignType.Text;
			sqllawnsignCaller.sqlelection.ElectionName.Text = ctlElection.Text;
			sqllawnsignCaller.sqllawnsignstatus.Status.Text = ctlStatus.Text;

			sqllawnsignCaller.SetData();
		}

		/// <summary>
		/// Shows a message and returns 1 on the first failed rule, or returns 0 when all pass. The
		/// contact and address checks read the joined tables' ids, not the sign's own VoterId or
		/// AddressId. A sign is allowed when either one is set.
		/// </summary>
		public override int Validate()
		{
			if (ctlSignType.SelectedIndex == -1)
			{
				ExtDesk_MessageBox.DisplayError(this, "Please select a sign type.");
				return 1;
			}

			if ((sqlvoter.ContactId.Data == 0)
			&&
				(sqladdress.AddressId.Data == 0))
			{
				ExtDesk_MessageBox.DisplayError(this, "At a minimum, either the " + context.global.VoterTitle.ToLower() + " or address must be selected.");
				return 1;
			}
			
			return 0;
		}
	}
}
