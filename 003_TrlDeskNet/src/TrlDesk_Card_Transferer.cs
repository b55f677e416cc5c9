/*
 * Provides a card for a transferer (names, entity type, filer ID, address and phone) with a
 * Transfers In tab that holds a grid of that transferer's transfer-in rows. The constructor builds
 * the master transferer table and a child transfer-in table outer-joined to committees.
 * PrepareControls binds the fields to the master table. It also passes the grid the child table,
 * its TransfererId key and the master RecordID. Read loads both tables in one SQL group by id. On
 * save, Update_Before lets the grid delete its pending rows first, and Update_After then writes
 * the grid rows against the master RecordID. ActionApply afterwards reloads the global caches and
 * re-reads the card.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Card_Transferer : TrlDesk_Panel_Card {

		ExtDesk_ComboBox ctlEntityType;
		public ExtDesk_GroupBox ctlGpAddress;
		public ExtDesk_GroupBox ctlGpCommittee;

		public ExtDesk_TextBox ctlCommitteeName;
		public ExtDesk_TextBox ctlFilerId;
		public ExtDesk_TextBox ctlFirstName;
		ExtDesk_TextBox ctlLastName;
		ExtDesk_TextBox ctlPhone;
		ExtDesk_TextBox ctlStreet;
		ExtDesk_TextBox ctlStreet2;
		ExtDesk_TextBox ctlCity;
		ExtDesk_TextBox ctlState;
		ExtDesk_TextBox ctlZipCode;

		TrlDesk_GridPanel_TransferIn ctlTransfersIn;

		public TrlCore_SqlTable_Transferer sqltransferer;
		TrlCore_SqlTable_TransferIn sqltransferin;

		public TrlDesk_Card_Transferer(TrlCore_Context context, object objCreator)
			: base(context, objCreator) {
			// These placeholders keep the fields non-null until PrepareControls replaces them with
			// the controls that the layout builds.
			this.ctlGpAddress = new ExtDesk_GroupBox(context);
			this.ctlGpCommittee = new ExtDesk_GroupBox(context);
			this.ctlFilerId = new ExtDesk_TextBox(context);
			this.ctlFirstName = new ExtDesk_TextBox(context);
			this.sqltransferer = new TrlCore_SqlTable_Transferer(context);
			this.sqltransferin = new TrlCore_SqlTable_TransferIn(context);

			this.WindowId = 52094;
			this.WindowPreferenceVersion = 1;
			this.IncludeTabControl = true;
			this.ShowSaveButton = true;
			this.ShowCancelButton = true;
			this.ShowSaveAndCloseButton = true;

			this.sqltransferer = new TrlCore_SqlTable_Transferer(context);
			// The master table selects every column and builds its data table, so each bound
			// control finds its column before the first Read.
			this.sqltransferer.SelectAll();
			this.sqltransferer.CreateDataTable();

			// Table must be defined after the master table
			this.sqltransferin = new TrlCore_SqlTable_TransferIn(context);
			// The outer join keeps transfer-in rows that have no matching committee.
			this.sqltransferin.JoinOuter_Committee();				// TransferIn  ->  Committee
			this.sqltransferin.SelectAll();

			// Committee id and name are added to the select only when the database has multiple
			// internal committees.
			if (this.sqltransferin.sqldatabase.MultipleInternalCommittees) {
				this.sqltransferin.SelectColumn(this.sqltransferin.sqlcommittee.CommitteeId); ;
				this.sqltransferin.SelectColumn(this.sqltransferin.sqlcommittee.CommitteeName); 
			}

			this.sqltransferin.CreateDataTable();

			this.sqltable = this.sqltransferer;
			this.TreeNodeImage = ExtDesk_Icon.bank_incoming16;
		}

		public override void ActionApply() {

			this.StandardApply();

			// The global transferer and transfer-in lists are reloaded. Read then refreshes both
			// the card and the grid from the database, using the saved RecordID.
			this.context.global.GetTransferers(true);
			this.context.global.GetTransfersIn(true);
			this.Read(this.sqltransferer.RecordID);
		}

		public override void ActionUpdate() {

			// ErrorsFound in this class always returns false, so every update here reaches
			// StandardUpdate.
			bool bError = this.ErrorsFound();
			if (bError)
				return;
			this.StandardUpdate();
		}

		/// <summary>
		/// Needs the controls built by PrepareControls. Besides the fields, it disables both save
		/// buttons so that no change can be stored.
		/// </summary>
		public void DisableControls() {

			this.ctlCommitteeName.ReadOnly = true;
			this.ctlFirstName.ReadOnly = true;
			this.ctlLastName.ReadOnly = true;
			this.ctlEntityType.ReadOnly = true;
			this.ctlFilerId.ReadOnly = true;
			this.ctlStreet.ReadOnly = true;
			this.ctlStreet2.ReadOnly = true;
			this.ctlZipCode.ReadOnly = true;
			this.ctlPhone.ReadOnly = true;

			this.Button_Save.Enabled = false;
			this.Button_SaveAndClose.Enabled = false;
		}

		public override bool ErrorsFound() {

			return false;
		}

		public override string GetTransactionDescription() {
			String strDescription;

			// Produces "Create Transfer In" for a new record and "Update Transfer In" otherwise.
			if (this.CreateNewFlag)
				strDescription = "Create ";
			else
				strDescription = "Update ";

			strDescription += "Transfer In";
			return strDescription;
		}

		public override void OnActivated_User(Object sender, EventArgs evArgs) {

			// The grid exists only after PrepareControls has run, so an earlier activation is
			// ignored.
			if (this.ctlTransfersIn != null)
				this.ctlTransfersIn.OnActivated_User(sender, evArgs);
		}

		/// <summary>
		/// Registered as the grid's update callback: a change in the grid marks the card as changed
		/// and refreshes the button states, so the save buttons can become enabled.
		/// </summary>
		public void OnUpdate() {

			this.BoundControlsUpdated = true;
			this.SetControlButtonsEnableState();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
			
			this.Text = "Transferer";
			layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

			layout.OpenSection();
			layout.OpenColumn();

			this.ctlGpCommittee = layout.OpenGroup("Transferer Name");
			this.ctlCommitteeName = layout.CreateTextBox("Committee Name", 225, this.sqltransferer.CommitteeName, true);
			this.ctlFirstName = layout.CreateTextBox("First Name", 225, this.sqltransferer.FirstName, true);
			this.ctlLastName = layout.CreateTextBox("Last Name", 225, this.sqltransferer.LastName, true);
			this.ctlEntityType = layout.CreateComboBox("Entity Type", 225, 255, this.sqltransferer.EntityTypeId);

			ExtCore_SqlConn sqlconn = null;
			// Loads every entity type with a null connection and adds each row to the combo box as
			// its description text, with its id as the value.
			TrlCore_SqlTable_EntityType sqltable = new TrlCore_SqlTable_EntityType(this.context, true);
			sqltable.SqlLoad(sqlconn);
			for (int i = 0; i < sqltable.dtable.Rows.Count; i++) {
				sqltable.GetData(i);
				this.ctlEntityType.Add(sqltable.EntityTypeDescription.Text, sqltable.EntityTypeId.Data);
			}
			// Widens only the drop-down list by 85, leaving the box width at 225.
			this.ctlEntityType.DropDownWidth += 85; 

			this.ctlFilerId = layout.CreateTextBox("Filer ID", 225, this.sqltransferer.FilerId, true);
			layout.CloseGroup();
			layout.CloseColumn();

			layout.OpenColumn();
			this.ctlGpAddress = layout.OpenGroup("Transferer Address");
			this.ctlStreet = layout.CreateTextBox("Address", 225, this.sqltransferer.Street, true);
			this.ctlStreet2 = layout.CreateTextBox("", 225, this.sqltransferer.Street2, true);
			this.ctlCity = layout.CreateTextBox_SmartLabel(context.globalLabel.General_CityStateZip, 100, sqltransferer.City, false);
			this.ctlState = layout.CreateTextBox(null, 48, this.sqltransferer.State, false);
			this.ctlZipCode = layout.CreateTextBox(null, 75, this.sqltransferer.ZipCode, true);
			this.ctlPhone = layout.CreatePhoneBox("Phone", 100, this.sqltransferer.Phone);
			layout.CloseGroup();
			layout.CloseColumn();

			layout.CloseSection();

			// Gives the name group and the address group the same height, so the two columns line
			// up.
			layout.SyncHeights(this.ctlGpCommittee, this.ctlGpAddress);

			ExtDesk_TabPage tabPage = this.CreateTabPage("Transfers In");
			this.ctlTransfersIn = new TrlDesk_GridPanel_TransferIn(this.context);
			tabPage.PlacePanel(this.ctlTransfersIn);
			// The grid shows the child rows whose TransfererId matches the master RecordID.
			this.ctlTransfersIn.SpecifyTable(this.sqltransferin, this.sqltransferin.TransfererId, this.sqltransferer.RecordID);
			this.ctlTransfersIn.SpecifyAdditionalTables(this.sqltransferer);
			this.ctlTransfersIn.SpecifyParentForm(this.formContainer);
			this.ctlTransfersIn.FormCardTransferer = this;
			this.ctlTransfersIn.AllowExport = this.context.global.AllowExport;
			// Connects grid edits to OnUpdate so that the card's save buttons follow changes made
			// in the grid.
			this.ctlTransfersIn.RegisterUpdate(OnUpdate);
			this.ctlTransfersIn.Launch();

			// Only users with financial update rights keep editable fields and enabled save
			// buttons.
			if (!this.context.global.AllowUpdate_Financial)
				DisableControls();
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi) {
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi) {
			bool bAdd = false;
		}

		public override int Read(int intId) {

			this.sqltransferer.SqlClear();
			this.sqltransferin.SqlClear();

			// An id of 0 means a new transferer: both tables are left empty, the period settings
			// are refreshed, and the method returns 0 without querying.
			if (intId==0) {
				this.RefreshPeriodSettings();
				return 0;
			}

			SqlGroupOpen();

			ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intId);
			// The master row and its transfer-in rows are read in the same group with the same id
			// parameter.
			SqlGroupRead(this.sqltransferer, this.sqltransferer.SelectID_New(parm));
			SqlGroupRead(this.sqltransferin, this.sqltransferin.SelectRowsForTransferer(parm));

			SqlGroupClose();
			this.sqltransferer.RecordID = this.sqltransferer.TransfererId.Data;

			int iStatus = 0;
			// Returns 1 when no transferer row was found and 0 otherwise; the child rows do not
			// affect the status.
			if (this.sqltransferer.dtable.Rows.Count == 0) {
				MessageBox.Show("Tranferer number " + intId.ToString() + " not found.");
				iStatus = 1;
			}

			return iStatus;
		}

		public void RefreshGridPanel() {
			string strWhere = "";
			bool bError = false;

			strWhere = "";
			bError = false;
			this.sqltransferin.SqlClear();
			// SetWhere builds a filter on the master RecordID into strWhere, and the child table
			// is then reloaded using that filter.
			ExtCore_SqlTable.SetWhere(context, "CL011567", this.sqltransferer.RecordID.ToString(), ref strWhere, ref bError);
			this.sqltransferin.strWhere = strWhere;
			this.sqltransferin.SqlLoad(null);

			this.ctlTransfersIn.Datagridunit.CaptionText = "Transfer In";
		}

		public override void Update_After(ExtCore_SqlConn sqlconn) {

			// Runs after the master row is saved. The grid writes its rows using the master
			// RecordID, and the refund button is then enabled.
			this.ctlTransfersIn.Update(sqlconn, this.sqltransferer.RecordID);

			this.ctlTransfersIn.ctlButtonRefund.Enabled = true;
		}

		public override void Update_Before(ExtCore_SqlConn sqlconn) {

			// The grid's pending deletions run on the same connection before the master update.
			this.ctlTransfersIn.DeleteSqlArray(sqlconn);
		}
	}
}
