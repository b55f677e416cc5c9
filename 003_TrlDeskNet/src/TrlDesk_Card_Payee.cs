#region ================================================================= Using

using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;
#endregion
namespace TrlDeskNet
{	/// <summary>
	/// Card for a payee (a vendor or person the committee pays), with the payee's invoices in a tab;
	/// editing is locked without financial update rights.
	/// </summary>
	public class TrlDesk_Card_Payee : TrlDesk_Panel_Card
	{
		ExtDesk_ComboBox ctlEntityType ;
		ExtDesk_ComboBox ctlNation ;
		ExtDesk_PhoneBox ctlPhone ;
		ExtDesk_PhoneBox ctlFaxPhone ;

		ExtDesk_TabPage ctlTabPage ;

		public ExtDesk_TextBox ctlCompanyName ;
		public ExtDesk_TextBox ctlFirstName ;
		public ExtDesk_TextBox ctlLastName ;
		ExtDesk_TextBox ctlStreet ;
		ExtDesk_TextBox ctlStreet2 ;
		public ExtDesk_TextBox ctlCity ;
		public ExtDesk_TextBox ctlState ;
		ExtDesk_TextBox ctlZipCode ;
		ExtDesk_TextBox ctlEmail ;
		ExtDesk_TextBox ctlEIN_SSN ;
		ExtDesk_TextBox ctlPayeeFilerId ;

		public TrlDesk_DataGridUnit_Invoice Datagridunitinvoice ;

		private TrlCore_SqlTable_Payee sqlpayee ;
		private TrlCore_SqlTable_Invoice sqlinvoice ;

		public TrlDesk_Card_Payee(TrlCore_Context context, object objCreator ) : base(context, objCreator)
		{
			sqlpayee = new TrlCore_SqlTable_Payee(context);

			this.WindowId                = 52072 ;
			this.WindowPreferenceVersion = 1 ;

			this.IncludeTabControl     = true ;
			this.ShowSaveButton        = true ;
			this.ShowCancelButton      = true ;
			this.ShowSaveAndCloseButton = true ;

			this.sqltable  = sqlpayee ;
			this.TreeNodeImage = ExtDesk_Icon.bank_outgoing16;
		}
		///<summary>
		///--disables controls</summary>
		public void DisableControls()
		{
				ctlCompanyName.ReadOnly = true ;
 				ctlFirstName.ReadOnly = true ;
				ctlLastName.ReadOnly = true ;
				ctlStreet.ReadOnly = true ;
				ctlStreet2.ReadOnly = true ;
				ctlZipCode.ReadOnly  = true;
				ctlPhone.ReadOnly  = true;
				ctlFaxPhone.ReadOnly  = true;
				ctlEmail.ReadOnly  = true;
				ctlEntityType.ReadOnly = true ;
 				Button_Save.Enabled = false ;
				Button_SaveAndClose.Enabled = false ;
		}
		///<summary>
		///--Prepares the description of a transaction.
		///--</summary>
		public override string GetTransactionDescription()
		{	string strDescription ;
			if ( CreateNewFlag ) strDescription = "Create " ;
					        else strDescription = "Update " ;
			strDescription = strDescription + "Payee" ;
			return strDescription ;
		}
		///<summary>
		///--Event handler: the zipcode textbox has lost the focus.
		///--</summary>
		void OnLeave_ZipCode(object sender, EventArgs eventargs)
		{
			TrlDesk_SqlTableExtension_Address.GetCityStateByZipCode(context,null,ctlNation,ctlCity,ctlState,ctlZipCode,null);
		}
		///<summary>
		///--ignore initial selection event</summary>
		public void OnNationChanged(object sender,EventArgs evArgs)
		{
			if ( Initializing ) return ;
			SetNation();
		}
		///<summary>
		///--</summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			TrlCore_SqlTable_Nation sqlnation = context.global.GetNations();

			if ( CreateNewFlag ) Text = "Create New Payee" ;
			else Text = sqlpayee.GetPayeeName();
			layout.EventHandler_Activity = new EventHandler(ActionActivity) ;

			layout.OpenColumn();
			ExtDesk_GroupBox groupboxleft = layout.OpenGroup("General");
			ctlCompanyName        = layout.CreateTextBox("Company Name", 225, sqlpayee.CompanyName,true) ;
			ctlFirstName          = layout.CreateTextBox("First Name", 225, sqlpayee.FirstName,true) ;
			ctlLastName           = layout.CreateTextBox("Last Name", 225, sqlpayee.LastName,true) ;

			ctlNation = layout.CreateComboBox("Nation", 225, sqlpayee.NationCode,true);
			ctlNation.CodePresent = true ;
			TrlDesk_Util.LoadComboBox(context,sqlnation,sqlnation.NationName,sqlnation.NationCode,sqlnation.PrimaryDivision,false,"",ctlNation) ;
			ctlNation.AutoSizeDropDownWidth();
			ctlNation.RegisterSelectedIndexChanged(new EventHandler(OnNationChanged));
			ctlNation.Sorted = true ;
			ctlStreet             = layout.CreateTextBox("Street", 225, sqlpayee.Street,true) ;
			ctlStreet2            = layout.CreateTextBox("", 225, sqlpayee.Street2,true) ;
			ctlCity               = layout.CreateTextBox("City", 225, sqlpayee.City,true) ;
			ctlState = layout.CreateTextBox_SmartLabel(context.globalLabel.General_State, 225, sqlpayee.State) ;
			ctlState.ctlLabel.AutoEllipsis = true ;
			ctlZipCode            = layout.CreateTextBox_SmartLabel(context.globalLabel.General_Zip, 225, sqlpayee.ZipCode) ;
			ctlZipCode.RegisterLeave(new EventHandler(OnLeave_ZipCode));
			layout.CloseGroup();
			layout.CloseColumn();

			layout.OpenColumn();
			ExtDesk_GroupBox groupboxright = layout.OpenGroup("More Information");
			ctlPhone            = layout.CreatePhoneBox("Phone Number",150,sqlpayee.Phone);
			ctlFaxPhone         = layout.CreatePhoneBox("Fax Number",150,sqlpayee.FaxPhone);
			ctlEmail            = layout.CreateTextBox("Email", 225, sqlpayee.Email,true) ;

			// Payee type codes as the disclosure reports read them (see GetPayeeType of the state cards).
			ctlEntityType = layout.CreateComboBox("Payee Type",150,240,this.sqlpayee.EntityTypeCode);
			ctlEntityType.Add("",                               "");
			ctlEntityType.Add("Individual",                     "IND");
			ctlEntityType.Add("Candidate",                      "CAN");
			ctlEntityType.Add("Candidate Committee",            "CCM");
			ctlEntityType.Add("Political Action Committee",     "PAC");
			ctlEntityType.Add("Committee",                      "COM");
			ctlEntityType.Add("Political Party",                "PTY");
			ctlEntityType.Add("Ballot Committee",               "BAL");
			ctlEntityType.Add("Organization",                   "ORG");
			ctlEntityType.AutoSizeDropDownWidth();

			ctlEIN_SSN          = layout.CreateTextBox("EIN", 150, sqlpayee.EIN_SSN,true) ;
			ctlPayeeFilerId     = layout.CreateTextBox("Filer ID", 150, sqlpayee.PayeeFilerId,true) ;
			layout.CreateCheckBox("Bank", 150, sqlpayee.Bank);
			layout.CreateCheckBox("Credit Card Company", 150, sqlpayee.CreditCard);
			layout.CloseGroup();
			layout.CloseColumn();

			layout.SyncHeights(groupboxleft,groupboxright);

			ctlTabPage = CreateTabPage("Invoices");
			Datagridunitinvoice.SetCaptionWithCount("Invoices");
			Datagridunitinvoice.AllowExport = context.global.AllowExport ;
			ctlTabPage.PlacePanel(Datagridunitinvoice);

		    // DisableControls runs after every control exists, because it touches the Save buttons.
		    if (!context.global.AllowUpdate_Financial)
		    {	DisableControls();
		    }
		}
		///<summary>
		///--</summary>
		protected override void PrepareControlsAfterBind()
		{
      		if ( RecordID == 0 )
			{
				// New payees default to the master committee's nation.
				ctlNation.SetIndex_Code(context.global.sqlcommitteeMaster.NationCode.Text,false);
			}
      		SetNation();
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}
		///<summary>
		///--</summary>
		public override int Read(int intId)
		{
			sqlpayee.SelectAll();
			sqlpayee.CreateDataTable();

			// The invoice grid is built before the early return for a new payee, so the tab always
			// has a grid; its New button stays off until the payee has an id.
			Datagridunitinvoice = new TrlDesk_DataGridUnit_Invoice(context);
			Datagridunitinvoice.sqlpayeeowner = sqlpayee;
			Datagridunitinvoice.Prepare();
			sqlinvoice = Datagridunitinvoice.sqlinvoice;

			if ( intId == 0 )
			{
				CreateNewFlag = true;
				RefreshPeriodSettings() ;
				return 0 ;
			}

			SqlGroupOpen();

			ExtCore_SqlParm sqlparmId = SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlpayee,sqlpayee.SelectID_New(sqlparmId));
			SqlGroupRead(sqlinvoice,sqlinvoice.SelectRowsForPayee(sqlparmId));

			SqlGroupClose();

			int intResult = 0 ;
			if (sqlpayee.dtable.Rows.Count == 0)
			{   MessageBox.Show("Payee number " + intId.ToString() + " not found.");
			    return 1 ;
			}
			sqlpayee.RecordID = sqlpayee.PayeeId.Data ;
			return intResult ;
		}
		///<summary>
		///--prepares page controls to reflect the nation</summary>
		public void SetNation()
		{
			string strNationCode,strLabel;
			strNationCode = "";
			strLabel = "" ;
			TrlDesk_ComboBox.GetNationCodeAndStateLabel(ctlNation,out strNationCode,out strLabel) ;

			switch ( strNationCode )
			{
				case "CA" :
				case "US" :
					TrlDesk_TextBox.SetupComboboxOverlay_States(context,ctlState,strNationCode);
					break;
				default :
					ctlState.DeleteComboBoxOverlayIfPresent();
					break;
			}
			if ( strLabel == "" || strLabel == "none" )
			{
				ctlState.ctlLabel.Text = "" ;
				ctlZipCode.ctlLabel.Text = "Postal Code:" ;
			}
			else
			{
				ctlState.ctlLabel.Text = strLabel + ":" ;
				if ( strNationCode == "US" || ( context.global.sqlcommitteeMaster.NationCode.Text == "US" && strNationCode == "" )) ctlZipCode.ctlLabel.Text = "Zip Code:" ;
					else ctlZipCode.ctlLabel.Text = "Postal Code:" ;
			}
		}
		///<summary>
		///--</summary>
		public override void SpecifyInitialFocus()
		{
			Control_Select = ctlCompanyName ;
		}
		///<summary>
		///--</summary>
		public override int Validate()
		{
			// A payee needs a company name, or both a first and a last name.
			if ( ctlCompanyName.Text.Trim() == "" && ( ctlFirstName.Text.Trim() == "" || ctlLastName.Text.Trim() == "" ))
			{
				ExtDesk_Util.DisplayError(this, "Please enter a company name, or a first and last name.");
				ctlCompanyName.Focus();
				return 1 ;
			}
			return 0 ;
		}
	}
}
