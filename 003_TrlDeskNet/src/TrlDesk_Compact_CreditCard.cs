/*
 * Adds or changes one stored credit card record for a committee. IntRecordId of zero means add; a
 * positive value names the record to load and update. PrepareControls builds the billing form,
 * fills the combo boxes and loads an existing record. Nation changes go through SetNation, which
 * swaps the state and postal labels and sets StrState, which in turn decides whether the state is
 * required. ActionProcess validates via CheckRequiredData, opens an audit transaction, copies
 * every control into sqlcreditcard, then inserts or updates and commits. The expiration date is
 * stored as month text, "/", year text, and LoadData splits it back apart at the slash.
 */
#region

using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using TrlCore;


#endregion

namespace TrlDeskNet {
    public class TrlDesk_Compact_CreditCard: TrlDesk_Panel_Process {
        #region Object Properties

        ExtDesk_ComboBox               ctlCity;
        public ExtDesk_ComboBox        ctlCreditCardExpMonth;
        public ExtDesk_ComboBox        ctlCreditCardExpYear;
        ExtDesk_ComboBox               ctlNation;
        public ExtDesk_ComboBox        ctlPaymentType;
        ExtDesk_GroupPanel             GroupPanelCC;

        ExtDesk_Label                  ctlLabelVisa;
        ExtDesk_Label                  ctlLabelMasterCard;
        ExtDesk_Label                  ctlLabelDiscover;
        ExtDesk_Label                  ctlLabelAmex;

        ExtDesk_TextBox                ctlStreet;
        ExtDesk_TextBox                ctlStreet2;
        ExtDesk_TextBox                ctlZipCode;
        public ExtDesk_TextBox         ctlFirstName;
        public ExtDesk_TextBox ctlLastName;
        ExtDesk_TextBox                ctlState;
        ExtDesk_TextBox                ctlCCV;
        public ExtDesk_TextBox         ctlCCNumber;

        /// <summary>
        /// 0 means a new card; a positive value selects the record to load and update. It must be
        /// set before PrepareControls, because the title and the initial LoadData depend on it.
        /// </summary>
        public int                           IntRecordId=0;
        
        /// <summary>
        /// Holds the current state label when the selected nation has one. An empty value makes the
        /// state field optional in CheckRequiredData. It starts empty, so the state is not required
        /// until SetNation sets a label.
        /// </summary>
        string StrState = "";
        public  TrlCore_SqlTable_ServiceCreditCard       sqlcreditcard;
        /// <summary>
        /// Supplies the CommitteeId written on save; it is not assigned in this class.
        /// </summary>
        public TrlCore_SqlTable_Committee       sqlcommittee;
        public  TrlDesk_Compact_CommitteeCardSetupRecharge  CompCommRecharge;
        #endregion

        #region Methods

        public TrlDesk_Compact_CreditCard(TrlCore_Context context,Control controlOwner): base(context,controlOwner) {

            sqlcreditcard = new TrlCore_SqlTable_ServiceCreditCard(context);
            this.WindowId = 51606;
            this.WindowPreferenceVersion = 1;
            sqlcreditcard = new TrlCore_SqlTable_ServiceCreditCard(context);
            sqlcreditcard.SelectAll();
            } //TrlDesk_Compact_CreditCard

        public override DialogResult ActionProcess(object sender,EventArgs evArgs) {
            int ierr;
            ExtCore_SqlConn sqlconn = null;


			// CheckRequiredData has already shown its messages, so a failure just aborts.
			if (!CheckRequiredData()) {
                return  DialogResult.Abort;
                }
            if (IntRecordId == 0) {
                // A new card needs no lookup; the transaction opens straight away.
                sqlcreditcard.BeginAuditTran(((ExtCore_SqlDatabase)sqlcreditcard.sqldatabase).CheckpointMaximum, ref sqlconn, 0, 0, "Add Credit Card");
                }
            else {
                // For a change, the record is re-read by id into a fresh table object. If the row
                // is gone, a generic error is shown and Abort is returned before any transaction
                // is opened.
                sqlcreditcard= new TrlCore_SqlTable_ServiceCreditCard(context);
	            sqlcreditcard.AltWhere(sqlcreditcard.CreditCardId,  "=", IntRecordId);
                sqlcreditcard.SelectAll();
                sqlcreditcard.SqlLoad(null);
	            if (sqlcreditcard.dtable.Rows.Count == 0) {
                	ExtDesk_Util.DisplayError("Trail Blazer encountered an unexpected error.  Please try again.");
                    return  DialogResult.Abort;
                    }

                ierr = sqlcreditcard.GetData(0);
                sqlcreditcard.BeginAuditTran(((ExtCore_SqlDatabase)sqlcreditcard.sqldatabase).CheckpointMaximum, ref sqlconn, 0, 0, "Change Credit Card");
                }
            // All columns below are filled from the form controls, so what is saved matches what
            // the user sees.
            sqlcreditcard.SqlInitialize();
            
            sqlcreditcard.CommitteeId.Data = sqlcommittee.CommitteeId.Data;
            sqlcreditcard.FirstName.Text = ctlFirstName.Text;
            sqlcreditcard.LastName.Text = ctlLastName.Text;
            sqlcreditcard.NationCode.Text = ctlNation.GetCode();
            sqlcreditcard.Street.Text = ctlStreet.Text;
            sqlcreditcard.Street2.Text = ctlStreet2.Text;
            sqlcreditcard.City.Text = ctlCity.GetText();
            sqlcreditcard.State.Text = ctlState.Text;
            sqlcreditcard.ZipCode.Text = ctlZipCode.Text;
            sqlcreditcard.CreditCardNumber.Text = ctlCCNumber.Text;
            sqlcreditcard.CreditCardCode.Text = ctlCCV.Text;
            // For example, month "03" and year "2027" give "03/2027". Validation has already
            // rejected the "Month"/"Year" placeholders, whose id is 0.
            sqlcreditcard.ExpirationDate.Text = ctlCreditCardExpMonth.Text + "/" + ctlCreditCardExpYear.Text;
            // Uses the ids assigned in PrepareControls_LoadComboBoxes.
            sqlcreditcard.PaymentTypeId.Data = ctlPaymentType.GetId();
            // Saving always marks the record as not deleted.
            sqlcreditcard.FlgDeleted.Data = false;

            // audit/save
            if (IntRecordId == 0) {
                sqlcreditcard.SqlInsert(sqlconn);
                }
            else {
                sqlcreditcard.SqlUpdate(sqlconn);
                }
            sqlcreditcard.CommitAuditTran(ref sqlconn);
            if (IntRecordId == 0) {
                ExtCore_Util.DisplayInformation(context, "This credit card has been added");
                }
            else {
                ExtCore_Util.DisplayInformation(context, "This credit card has been updated");
                }

            return  DialogResult.OK;
            } //ActionProcess

        /// <summary>
        /// Checks every field and gathers all problems into one message instead of stopping at the
        /// first. Returns false if any field failed. Text fields are tested only for null or empty,
        /// so whitespace passes.
        /// </summary>
        bool CheckRequiredData() {
            bool flgret = true;
            string ErrorMsg = "";
            if ( (ctlFirstName.Text == null) || (ctlFirstName.Text == "" ) ) {
                flgret = false;
                ErrorMsg += "First Name on Card required.\n";
                }
            if ((ctlLastName.Text == null) || (ctlLastName.Text == "")) {
                flgret = false;
                ErrorMsg += "Last Name on Card required.\n";
                }

            if ((ctlStreet.Text == null) || (ctlStreet.Text == "" ) ) {
                flgret=false;
                ErrorMsg+="First address line required.\n";
                }
            // The check uses ctlCity.Text, while ActionProcess saves ctlCity.GetText().
            if ((ctlCity.Text == null) || (ctlCity.Text == "" ) ) {
                flgret=false;
                ErrorMsg+="City is required.\n";
                }
            // The state is required only when SetNation found a state label for the selected
            // nation.
            if (StrState!=null && StrState.Trim()!="" ) { 
                if((ctlState.Text==null) || (ctlState.Text=="") ) {
                    flgret=false;
                    // The field name in the message is cut from the control's current label, so it
                    // follows whatever label SetNation last set.
                    ErrorMsg+=ExtCore_String.Substring(context,ctlState.ctlLabel.Text,1,ctlState.ctlLabel.Text.Length - 2) + " required.\n";
                    }
                }
            if ((ctlZipCode.Text == null) || (ctlZipCode.Text == ""))  {
                flgret=false;
                ErrorMsg+=ExtCore_String.Substring(context,ctlZipCode.ctlLabel.Text,1,ctlZipCode.ctlLabel.Text.Length - 2) + " required.\n";
                }
            // Id 0 is the blank first entry of the payment type list.
            if (ctlPaymentType.GetId() == 0)  {
                flgret=false;
                ErrorMsg+="Payment type required.\n";
                }
            if ((ctlCCV.Text==null) || (ctlCCV.Text=="") ) {
                flgret = false;
                ErrorMsg += "Card CVV required (usually last numeric grouping on card back).\n";
                }
            if ((ctlCCNumber.Text==null) || (ctlCCNumber.Text=="") ) {
                flgret=false;
                ErrorMsg+="Card Number required.\n";
                }
            // Id 0 is the "Month"/"Year" placeholder entry added first to each list.
            if (ctlCreditCardExpMonth.GetId()==0) {
                flgret=false;
                ErrorMsg+="Card expiration month required.\n";
                }
            if (ctlCreditCardExpYear.GetId()==0) {
                flgret=false;
                ErrorMsg+="Card expiration year required.\n";
                }
            // All collected problems are shown together in a single error dialog.
            if (ErrorMsg != "") { 
                ExtDesk_Util.DisplayError(ErrorMsg);
                }
            return flgret;
            }


/// <summary>
/// Builds the same month/year text that ActionProcess stores.
/// </summary>
public string GetExpirationDateStr() {
    return (ctlCreditCardExpMonth.Text + "/" + ctlCreditCardExpYear.Text);
    }//GetExpirationDateStr

        /// <summary>
        /// Reloads the record named by IntRecordId into the controls. If no row matches, it returns
        /// and leaves the controls as they are.
        /// </summary>
        public void LoadData() {
            sqlcreditcard = new TrlCore_SqlTable_ServiceCreditCard(context);
            sqlcreditcard.AltWhere(sqlcreditcard.CreditCardId, "=", IntRecordId);
            sqlcreditcard.SelectAll();
            sqlcreditcard.SqlLoad(null);
            if (sqlcreditcard.dtable.Rows.Count == 0) {
                return;
                }
            
            int ierr = sqlcreditcard.GetData(0);
            ctlFirstName.Text = sqlcreditcard.FirstName.Text;
            ctlLastName.Text = sqlcreditcard.LastName.Text;
            ctlNation.SetIndex_Code(sqlcreditcard.NationCode.Text,false);
            ctlStreet.Text = sqlcreditcard.Street.Text;
            ctlStreet2.Text = sqlcreditcard.Street2.Text;
            ctlCity.Text = sqlcreditcard.City.Text;
            ctlState.Text = sqlcreditcard.State.Text;
            ctlZipCode.Text = sqlcreditcard.ZipCode.Text;
            ctlPaymentType.SetIndex_Id(sqlcreditcard.PaymentTypeId.Data);
            ctlCCNumber.Text = sqlcreditcard.CreditCardNumber.Text;
            ctlCCV.Text = sqlcreditcard.CreditCardCode.Text;
            // Splits at the first "/", so "03/2027" gives "03" and "2027". The stored text must
            // contain a slash: without one, IndexOf returns -1 and Substring(0, -1) throws.
            string str = sqlcreditcard.ExpirationDate.Text;
            int indx = str.IndexOf("/");
            ctlCreditCardExpMonth.Text = str.Substring(0, indx);
            ctlCreditCardExpYear.Text = str.Substring(indx + 1);
            } //LoadData

        /// <summary>
        /// When focus leaves the zip box, the city and state controls are filled from a lookup on
        /// the entered code.
        /// </summary>
        void OnLeave_ZipCode(object sender,EventArgs eventargs) {
            TrlDesk_SqlTableExtension_Address.GetCityStateByZipCode(context,null,null,ctlCity,ctlState,ctlZipCode,null);
            } //OnLeave_ZipCode

        public void OnNationChanged(object sender,EventArgs evArgs) {
            // Selection events raised while the form is still being built or filled are ignored.
            if (Initializing) {
                return;
                }
            SetNation();
            } //OnNationChanged

        protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout) {
            // The window title depends on IntRecordId, so the record id must be set before this
            // runs.
            if (IntRecordId == 0) {
                this.Text = "Create New Credit Card Info";
            }
            else
            {
                this.Text = "Change Existing Credit Card Info";
            }

            layout.y = layout.y + 2;
            layout.OpenSection();
            layout.OpenColumn();
            GroupPanelCC = layout.OpenGroupPanel("Billing Information",ExtDesk_Icon.credit_card_16,460,370);
            layout.intLabelWidth = 120;

            ctlNation = layout.CreateComboBox("Nation",255,255,true);
            ctlNation.AutoSizeDropDownWidth();
            ctlNation.RegisterSelectedIndexChanged(new EventHandler(OnNationChanged));
            ctlNation.SearchUsingCode = true;
            ctlNation.SearchExact = true;

            ctlFirstName = layout.CreateTextBox("*First Name on Card",255,255,true);
            ctlLastName = layout.CreateTextBox("*Last Name on Card",255,255,true);
            ctlStreet = layout.CreateTextBox("*Address",255,255,true);
            ctlStreet2 = layout.CreateTextBox("",255,255,true);
            ctlCity = layout.CreateComboBox("*City",255,255,true);
            ctlState = layout.CreateTextBox("*State",255,255,true);
            ctlZipCode = layout.CreateTextBox("*Zip Code",255,255,true);
            // City and state are filled when the user leaves the zip box.
            ctlZipCode.RegisterLeave(new EventHandler(OnLeave_ZipCode));

            layout.y = layout.y + 25;

            // The four card-brand labels only show logos and hold no data.
            ctlLabelVisa = layout.CreateLabel("",49,30);
            ctlLabelVisa.Image = ExtDesk_Icon.visa49x30;
            ctlLabelVisa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

            ctlLabelMasterCard = layout.CreateLabel("",49,30);
            ctlLabelMasterCard.Image = ExtDesk_Icon.mastercard49x30;
            ctlLabelMasterCard.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

            ctlLabelDiscover = layout.CreateLabel("",49,30);
            ctlLabelDiscover.Image = ExtDesk_Icon.discover49x30;
            ctlLabelDiscover.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

            ctlLabelAmex = layout.CreateLabel("",49,30);
            ctlLabelAmex.Image = ExtDesk_Icon.amex49x30;
            ctlLabelAmex.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

            layout.NewLine();
            layout.y = layout.y + 15;
            ctlPaymentType = 
                layout.CreateComboBox("*Payment Type",255,100,true);
            ctlCCV = layout.CreateTextBox("*Card CVV",65,10,true);
            ctlCCNumber = layout.CreateTextBox("*Card Number",255,100,true);
            ctlCreditCardExpMonth = 
                layout.CreateComboBox("*Expiration",127,127,false);
            // Created with no label, so the year combo sits beside the month combo under the
            // "*Expiration" caption.
            ctlCreditCardExpYear = layout.CreateComboBox(null,127,127,true);
            layout.NewLine();
            layout.CreateLabel("* - required",120,true);

            layout.CloseGroupPanel();
            layout.CloseColumn();
            layout.CloseSection();
            // The combos are filled before LoadData, so loaded values can select existing entries.
            PrepareControls_LoadComboBoxes();
            if (IntRecordId > 0) LoadData(); 
            } //PrepareControls

            /// <summary>
            /// Loads the saved record again once preparation has finished, and only for an existing
            /// record.
            /// </summary>
            public override void PrepareControls_After() {
                if (IntRecordId > 0) LoadData();
            }

        public void PrepareControls_LoadComboBoxes() {
            ctlCreditCardExpMonth.Add("Month",0);
            // Month text is always two digits while the id is the plain number; for example, 3
            // gives "03" with id 3.
            for (var i = 1;i <= 12;i++) {
                if (i < 10) {
                    ctlCreditCardExpMonth.Add("0" + i.ToString(),i);
                    }
                else {
                    ctlCreditCardExpMonth.Add(i.ToString(),i);
                    }
                }
            ctlCreditCardExpMonth.SetIndex_Id(0); //no selection

            // Offers 12 consecutive years starting with the current year. If the current year is
            // Y, the entries run from Y to Y+11, each with its parsed year as id.
            DateTime beginDt = DateTime.Now;
            ctlCreditCardExpYear.Add("Year",0);
            for (var i = 1;i <= 12;i++) {
                string str_value = beginDt.Year.ToString("0000");
                ctlCreditCardExpYear.Add(str_value,ExtCore_Int32.Parse(context,str_value,out bool parsed));
                beginDt = beginDt.AddYears(1);
                }
            ctlCreditCardExpYear.SetIndex_Id(0); //no selection

            // The ids do not follow display order: Visa 1, Discover 2, American Express 3,
            // MasterCard 4. Saved PaymentTypeId values rely on this mapping, which LoadData uses
            // to reselect them.
            ctlPaymentType.Add("",0);
            ctlPaymentType.Add("Visa",1);
            ctlPaymentType.Add("MasterCard",4);
            ctlPaymentType.Add("American Express",3);
            ctlPaymentType.Add("Discover",2);
            ctlPaymentType.SetIndex_Id(0); //no selection

            ctlCity.PrepareAutoFill(context.global.sqldatabasePrimary.Cities);

            TrlDesk_ComboBox.LoadNations(context, ctlNation);
            // The default nation comes from the master committee record.
            ctlNation.SetIndex_Code(context.global.sqlcommitteeMaster.NationCode.Text, false);
            }

        /// <summary>
        /// Reworks the state and zip fields for the selected nation. US and CA get a states
        /// combobox overlay on the state box; every other nation has any overlay removed.
        /// </summary>
        public void SetNation() {
            string nationcode = "";
            string statelabel = "";
            TrlDesk_ComboBox.GetNationCodeAndStateLabel(ctlNation,out nationcode,out statelabel);
            switch (nationcode) {
                case "CA":
                case "US":
                    TrlDesk_TextBox.SetupComboboxOverlay_States(context, ctlState, nationcode);
                    break;
                default:
                    ctlState.DeleteComboBoxOverlayIfPresent();
                    break;
                }

            // With no state label, or "none", the state label is cleared and StrState is emptied,
            // so the state becomes optional. The zip label then reads Postal Code.
            if (statelabel == "" || statelabel == "none") {
                ctlState.ctlLabel.Text = "";
                ctlZipCode.ctlLabel.Text = "*Postal Code:";
                StrState = "";
                }
            else {
                ctlState.ctlLabel.Text = "*" + statelabel + ":";
                StrState = ctlState.ctlLabel.Text;
                //For now whatever nation isn't US will have Postal Code label, until we
                //discover something bad about it.
                if (nationcode == "US" || (context.global.sqlcommitteeMaster.NationCode.Text == "US" && nationcode == "")) {
                    ctlZipCode.ctlLabel.Text = "*Zip Code:";
                    }
                else {
                    ctlZipCode.ctlLabel.Text = "*Postal Code:";
                    }
                }
            } //SetNation

        #endregion

        //TrlDesk_Compact_CreditCard
        }
    } //Namespace
