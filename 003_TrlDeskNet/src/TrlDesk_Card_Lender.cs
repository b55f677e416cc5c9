using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
	/// <summary>
	/// Card for a lender with its loans in a tab; editing is locked without financial update rights.
	/// The loan grid opens the bank loan, guarantor and payment cards of the current loan.
	/// </summary>
	public class TrlDesk_Card_Lender : TrlDesk_Panel_Card {

		ExtDesk_ComboBox ctlNation;
		public ExtDesk_GroupBox ctlGpAddress;
		public ExtDesk_GroupBox ctlGpName;

		public ExtDesk_TextBox ctlCompanyName;
		public ExtDesk_TextBox ctlFirstName;
		public ExtDesk_TextBox ctlLastName;
		public ExtDesk_TextBox ctlTbStreet;
		public ExtDesk_TextBox ctlTbStreet2;
		public ExtDesk_TextBox ctlTbCity;
		public ExtDesk_TextBox ctlTbState;
		public ExtDesk_TextBox ctlTbZipCode;
		public ExtDesk_PhoneBox ctlTbPhone;
		ExtDesk_TextBox ctlEmployer;
		ExtDesk_TextBox ctlOccupation;

		public TrlDesk_GridPanel_Loan ctlLoans;

		public TrlCore_SqlTable_Lender sqllender;
		public TrlCore_SqlTable_Loan sqlloan { get; set; }

		public TrlDesk_Card_Lender(TrlCore_Context context, object objCreator)
			: base(context, objCreator) {

			this.WindowId = 52050;
			this.WindowPreferenceVersion = 1;
			this.IncludeTabControl = true;
			this.ShowSaveButton = true;
			this.ShowCancelButton = true;
			this.ShowSaveAndCloseButton = true;

			this.sqllender = new TrlCore_SqlTable_Lender(context);
			this.sqllender.SelectAll();
			this.sqllender.CreateDataTable();

			// Table must be defined after the master table
			this.sqlloan = new TrlCore_SqlTable_Loan(context);
			this.sqlloan.JoinOuter_Election();
			this.sqlloan.SelectAll();
			this.sqlloan.SelectColumn(this.sqlloan.sqlelection.ElectionName);
			this.sqlloan.CreateDataTable();

			this.sqltable = this.sqllender;
			this.TreeNodeImage = ExtDesk_Icon.bank_incoming16;
		}

		public override void ActionApply() {

			// After saving, the card is re-read so the loan grid shows the stored loans with their ids.
			this.StandardApply();

			this.Read(this.sqllender.RecordID);
		}

		public override void ActionUpdate() {

			bool bError = this.ErrorsFound();
			if (bError)
				return;
			this.StandardUpdate();
		}

		public void DisableControls() {

			this.ctlCompanyName.ReadOnly = true;
			this.ctlFirstName.ReadOnly = true;
			this.ctlLastName.ReadOnly = true;
			this.ctlTbStreet.ReadOnly = true;
			this.ctlTbStreet2.ReadOnly = true;
			this.ctlTbZipCode.ReadOnly = true;
			this.ctlTbPhone.ReadOnly = true;

			this.Button_Save.Enabled = false;
			this.Button_SaveAndClose.Enabled = false;
		}

		public override bool ErrorsFound() {

			// A lender needs a company name, or both a first and a last name.
			if (this.ctlCompanyName.Text.Trim() == "" && (this.ctlFirstName.Text.Trim() == "" || this.ctlLastName.Text.Trim() == "")) {
				ExtDesk_Util.DisplayError(this, "Please enter a company name, or a first and last name for the lender.");
				return true;
			}
			return false;
		}

		public override string GetTransactionDescription() {
			String strDescription;

			if (this.CreateNewFlag)
				strDescription = "Create ";
			else
				strDescription = "Update ";

			strDescription += "Lender";
			return strDescription;
		}

		public override void OnActivated_User(Object sender, EventArgs evArgs) {

			if (this.ctlLoans != null)
				this.ctlLoans.OnActivated_User(sender, evArgs);
		}

		void OnLeave_ZipCode(object sender, EventArgs eventargs) {
			TrlDesk_SqlTableExtension_Address.GetCityStateByZipCode(context, null, ctlNation, ctlTbCity, ctlTbState, ctlTbZipCode, null);
		}

		/// <summary>
		/// Called by the grid when its rows change, so the card counts as modified and Save becomes
		/// enabled.
		/// </summary>
		public void OnUpdate() {

			this.BoundControlsUpdated = true;
			this.SetControlButtonsEnableState();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {

			TrlCore_SqlTable_Nation sqlnation = context.global.GetNations();

			if (this.CreateNewFlag) this.Text = "Create New Lender";
			else this.Text = this.sqllender.GetLenderName();
			layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

			layout.OpenSection();
			layout.OpenColumn();

			this.ctlGpName = layout.OpenGroup("Lender Name");
			this.ctlCompanyName = layout.CreateTextBox("Company Name", 225, this.sqllender.CompanyName, true);
			this.ctlFirstName = layout.CreateTextBox("First Name", 225, this.sqllender.FirstName, true);
			this.ctlLastName = layout.CreateTextBox("Last Name", 225, this.sqllender.LastName, true);
			this.ctlEmployer = layout.CreateTextBox("Employer", 225, this.sqllender.Employer, true);
			this.ctlOccupation = layout.CreateTextBox("Occupation", 225, this.sqllender.Occupation, true);
			layout.CloseGroup();
			layout.CloseColumn();

			layout.OpenColumn();
			this.ctlGpAddress = layout.OpenGroup("Lender Address");
			this.ctlNation = layout.CreateComboBox("Nation", 225, this.sqllender.NationCode, true);
			this.ctlNation.CodePresent = true;
			TrlDesk_Util.LoadComboBox(context, sqlnation, sqlnation.NationName, sqlnation.NationCode, sqlnation.PrimaryDivision, false, "", ctlNation);
			this.ctlNation.AutoSizeDropDownWidth();
			this.ctlNation.Sorted = true;
			this.ctlTbStreet = layout.CreateTextBox("Address", 225, this.sqllender.Street, true);
			this.ctlTbStreet2 = layout.CreateTextBox("", 225, this.sqllender.Street2, true);
			this.ctlTbCity = layout.CreateTextBox_SmartLabel(context.globalLabel.General_CityStateZip, 100, sqllender.City, false);
			this.ctlTbState = layout.CreateTextBox(null, 48, this.sqllender.State, false);
			this.ctlTbZipCode = layout.CreateTextBox(null, 75, this.sqllender.ZipCode, true);
			this.ctlTbZipCode.RegisterLeave(new EventHandler(OnLeave_ZipCode));
			this.ctlTbPhone = layout.CreatePhoneBox("Phone", 100, this.sqllender.HomePhone);
			layout.CloseGroup();
			layout.CloseColumn();

			layout.CloseSection();

			layout.SyncHeights(this.ctlGpName, this.ctlGpAddress);

			ExtDesk_TabPage tabPage = this.CreateTabPage("Loans");
			this.ctlLoans = new TrlDesk_GridPanel_Loan(this.context);
			tabPage.PlacePanel(this.ctlLoans);
			// The grid filters loans by LenderId equal to this card's RecordID.
			this.ctlLoans.SpecifyTable(this.sqlloan, this.sqlloan.LenderId, this.sqllender.RecordID);
			this.ctlLoans.SpecifyAdditionalTables(this.sqllender);
			this.ctlLoans.SpecifyParentForm(this.formContainer);
			this.ctlLoans.FormCardLender = this;
			this.ctlLoans.AllowExport = this.context.global.AllowExport;
			this.ctlLoans.RegisterUpdate(OnUpdate);
			this.ctlLoans.Launch();

			if (!this.context.global.AllowUpdate_Financial)
				DisableControls();
		}

		protected override void PrepareControlsAfterBind() {
			if (RecordID == 0) {
				// New lenders default to the master committee's nation.
				ctlNation.SetIndex_Code(context.global.sqlcommitteeMaster.NationCode.Text, false);
			}
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi) {
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi) {
		}

		public override int Read(int intId) {

			this.sqllender.SqlClear();
			this.sqlloan.SqlClear();

			// ID 0 means a new lender: both tables stay cleared and nothing is read.
			if (intId == 0) {
				this.RefreshPeriodSettings();
				return 0;
			}

			SqlGroupOpen();

			ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intId);
			SqlGroupRead(this.sqllender, this.sqllender.SelectID_New(parm));
			SqlGroupRead(this.sqlloan, this.sqlloan.SelectRowsForLender(parm));

			SqlGroupClose();
			this.sqllender.RecordID = this.sqllender.LenderId.Data;

			int iStatus = 0;
			if (this.sqllender.dtable.Rows.Count == 0) {
				MessageBox.Show("Lender number " + intId.ToString() + " not found.");
				iStatus = 1;
			}

			return iStatus;
		}

		public override void SpecifyInitialFocus() {
			Control_Select = ctlCompanyName;
		}

		public override void Update_After(ExtCore_SqlConn sqlconn) {

			// Loan rows are saved after the master in the same connection, so they use the
			// master's RecordID.
			this.ctlLoans.Update(sqlconn, this.sqllender.RecordID);
		}

		public override void Update_Before(ExtCore_SqlConn sqlconn) {

			// Rows removed from the grid are deleted before the master update in the same
			// connection.
			this.ctlLoans.DeleteSqlArray(sqlconn);
		}
	}
}
