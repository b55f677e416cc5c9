/*
 * Lets a user pick phone numbers from a checked list and a number of months, and shows the
 * resulting charge. It also collects billing details and an agreement to the terms, then inserts
 * one phone number row per checked item for the committee held by FrmCmmt. PrepareControls builds
 * the phone panel, the billing panel, the terms text and the agreement box, and fills the combo
 * boxes last. Checking an item or changing the month count both run ComposePurchaseText, which
 * recomputes IntTotalCharges and locks or unlocks the billing panel. Checking the agreement box
 * enables the process button, and ActionProcess writes all inserts inside one audit transaction.
 * FrmCmmt must be assigned before ActionProcess runs, because the inserts use its table object and
 * its committee id.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Drawing;
using System.Net.Mail;
using System.Runtime.InteropServices.ComTypes;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_PhoneNumber : TrlDesk_Panel_Process
    {
        ExtDesk_CheckBox ctlTerms;

        ExtDesk_ComboBox ctlCity;
        ExtDesk_ComboBox ctlCreditCardExpMonth;
        ExtDesk_ComboBox ctlCreditCardExpYear;
        ExtDesk_ComboBox ctlMonthsPhone;
        ExtDesk_ComboBox ctlPaymentType;

        ExtDesk_GroupPanel GroupPanelCC;

        ExtDesk_Label ctlLabelAmex;
        ExtDesk_Label ctlLabelDiscover;
        ExtDesk_Label ctlLabelMasterCard;
        ExtDesk_Label ctlLabelVisa;
        ExtDesk_Label ctlInstructions;
        ExtDesk_Label ctlMnSalesTaxDisclaimer;

        ExtDesk_TextBox ctlState;
        private ExtDesk_TextBox ctlStreet { get; set; }
        private ExtDesk_TextBox ctlStreet2 { get; set; }
        ExtDesk_TextBox ctlZipCode;

        ExtDesk_Label ctlSummary;
        ExtDesk_Label ctlSummary2;
        ExtDesk_Label ctlSummaryPrefix;

        private ExtDesk_TextBox ctlAreaCode { get; set; }

        /// <summary>
        /// Monthly price per number in whole dollars. It is used for IntTotalCharges and for the
        /// fee line of the terms text, which is built once in PrepareControls, so a new value must
        /// be set before the controls are prepared for both to agree.
        /// </summary>
        public int IntPhoneMonthlyRate = 3;
        /// <summary>
        /// Last total from ComposePurchaseText (checked count × monthly rate × months), or 0 when
        /// nothing is checked.
        /// </summary>
        public int IntTotalCharges = 0;

        ExtDesk_CheckedListBox ctlPhoneList;
        ExtDesk_RichTextBox RtbTermDetail;

        /// <summary>
        /// Source of the table object and committee id used by ActionProcess; it must be set by the
        /// caller before processing.
        /// </summary>
        public TrlDesk_Card_Committee FrmCmmt;
        /// <summary>
        /// This panel's own table instance; it is only read in PrepareControls to choose the title
        /// from RecordID, while the inserts go through FrmCmmt's instance.
        /// </summary>
        TrlCore_SqlTable_PhoneNumber sqlphonenumber;
        public TrlCore_SqlTable_Committee sqlcommittee;

        public TrlDesk_Compact_PhoneNumber(
                TrlCore_Context context,
                System.Windows.Forms.Control controlOwner
            ) : base(context, controlOwner)
        {
            this.sqlphonenumber = new TrlCore_SqlTable_PhoneNumber(this.context);
            this.WindowId = (int)TrlCore_Enum_CompactWin.PhoneNumber;
            this.WindowPreferenceVersion = 1;
        }

        public override System.Windows.Forms.DialogResult ActionProcess(
                Object sender,
                EventArgs evArgs
            )
        {
            int x;
            int intPhonesAdded = 0;
            ExtCore_SqlConn sqlconn = null;
            ExtDeskNet.ExtDesk_ListBoxItem listboxitem = default;

            // The committee form's table object is used, not this.sqlphonenumber, so the rows are
            // tied to FrmCmmt.sqlcommittee.
            TrlCore_SqlTable_PhoneNumber sqlphonenumber = this.FrmCmmt.sqlphonenumber;
            // One audit transaction covers the whole batch and every SqlInsert gets the same
            // sqlconn. Because the commit sits after the loop, an exception from any insert leaves
            // before CommitAuditTran is reached.
            sqlphonenumber.BeginAuditTran(sqlphonenumber.sqldatabase.CheckpointMaximum,
                ref sqlconn, 0, 0, "Add Provisioned Phone Numbers"
            );

            // FullList is walked and unchecked items are skipped. With nothing checked, the
            // transaction is still begun and committed with no inserts, and the count stays 0.
            for (x = 0; x < this.ctlPhoneList.FullList.Count; x++)
            {
                listboxitem = (ExtDeskNet.ExtDesk_ListBoxItem)this.ctlPhoneList.FullList[x];
                if (!listboxitem.Checked)
                {
                    continue;
                }

                intPhonesAdded++;
                
                // Each row is set up with SqlInitialize, then gets the committee id, the item's
                // display text as the number and the current local time.
                sqlphonenumber.SqlInitialize();
                sqlphonenumber.CommitteeId.Data = FrmCmmt.sqlcommittee.CommitteeId.Data;
                sqlphonenumber.PhoneNumber.Text = listboxitem.Text;
                sqlphonenumber.DateAssigned.Data = DateTime.Now;
                sqlphonenumber.SqlInsert(sqlconn);
                sqlphonenumber.CreateDataRow();
            }

            sqlphonenumber.CommitAuditTran(ref sqlconn);

            // The count message appears only in developer mode.
            if (this.context.global.Developer) ExtDesk_Compact_MessageBox.Launch(
                        this.context, "A total of " + intPhonesAdded.ToString() + " phone numbers were added.");

            
            // Returns OK in every case, including when no number was checked.
            return System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// GetLogonCommittee is called first so sqlcommitteeLogon is filled before its State is
        /// read. Trimming and upper-casing make a value such as " mn " match. Only that state gets
        /// the disclaimer; any other value, including empty, clears the label.
        /// </summary>
        public void ComposeMnSalesTaxText()
        {
            this.context.global.GetLogonCommittee();
            string strState = this.context.global.sqlcommitteeLogon.State.Text;
            strState = strState.Trim();
            strState = strState.ToUpper();

            if (strState == "MN")
            {
                this.ctlMnSalesTaxDisclaimer.Text = "You will be charged X.XXX% " + strState + " sales tax on the total listed above.";
            }
            else
            {
                this.ctlMnSalesTaxDisclaimer.Text = "";
            }
        }

        /// <summary>
        /// Example: 2 checked numbers × rate 3 × 12 months gives IntTotalCharges = 72 and the text
        /// "totalling $72." via GetFormatted.
        /// </summary>
        private void ComposePurchaseText()
        {
            // The null and count checks come first, so the months combo is only read when items
            // are checked. During PrepareControls the list is still empty and the months combo is
            // not yet loaded, so this else branch is the one taken there.
            if (this.ctlPhoneList.FullList is not null &&
                this.ctlPhoneList.FullList.Count > 0 &&
                this.ctlPhoneList.GetCheckedItemCount() > 0)
            {
                this.IntTotalCharges = this.ctlPhoneList.GetCheckedItemCount() * this.IntPhoneMonthlyRate * this.ctlMonthsPhone.GetId();

                this.ctlSummaryPrefix.Text = "I would like to purchase (" + this.ctlPhoneList.GetCheckedItemCount().ToString() + ") numbers for";
                this.ctlSummary2.Text = "totalling $" +
                    ExtCore_Int32.GetFormatted(this.context, this.IntTotalCharges) + ".";

                // The months combo starts at id 0, giving a total of 0. In that case the summary
                // updates, but the billing panel's read-only state is left as it was, since only a
                // positive total unlocks it.
                if (this.IntTotalCharges > 0)
                {
                    this.GroupPanelCC.SetReadOnly(false);
                }
            }
            else
            {
                // With no checked items, the total is zeroed, the billing panel is relocked and
                // the process button is disabled.
                this.IntTotalCharges = 0;
                this.ctlSummaryPrefix.Text = "I would like to purchase (0) numbers for";
                this.ctlSummary2.Text = "totalling $0.";
                this.GroupPanelCC.SetReadOnly(true);

                this.DisableProcessButton();
            }
        }

        public void OnCheck_PhoneNumber(Object sender, System.Windows.Forms.ItemCheckEventArgs itemcheckeventargs)
        {
            this.ComposePurchaseText();
        }

        /// <summary>
        /// This runs on every CheckedChanged, so unchecking the box also enables the button. The
        /// button is disabled again only by ComposePurchaseText's empty branch or by
        /// PrepareControls.
        /// </summary>
        protected void OnClick_AgreeWithTerms(Object sender, EventArgs evArgs)
        {
            this.EnableProcessButton();
        }

        public void OnClick_FindTwilioAPIPhoneNumbers(Object sender, EventArgs evArgs)
        {
        }

        /// <summary>
        /// When focus leaves the zip box, the city and state for the entered zip are written into
        /// ctlCity and ctlState; null is passed for the remaining arguments.
        /// </summary>
        private void OnLeave_ZipCode(Object sender, EventArgs eventargs)
        {
            TrlDesk_SqlTableExtension_Address.GetCityStateByZipCode(
                this.context,
                null, null,
                this.ctlCity,
                this.ctlState,
                this.ctlZipCode,
                null
            );
        }

        public void OnSelectIndex_MonthsPhoneChanged(Object sender, EventArgs evArgs)
        {
            this.ComposePurchaseText();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // RecordID 0 on this panel's own table selects the "Create New" title.
            if (this.sqlphonenumber.RecordID == 0) this.Text = "Create New - Phone Number";
            else this.Text = "Phone Number";

            layout.intLabelWidth = 75;
            layout.y += 5;
            layout.OpenSection();

            layout.OpenColumn();

            ExtDesk_GroupPanel GroupPanelPhone = layout.OpenGroupPanel("Phone Numbers", ExtDesk_Icon.mobile_phone16, 390, 300);
            layout.y += 5;

            this.ctlInstructions = layout.CreateLabel("", 300, 30);
            this.ctlInstructions.Text = "Enter the Area Code to search for avialible phone numbers for ";
            this.ctlInstructions.Text += "texting or make outgoing calls via Trail Blazer.";
            layout.NewLine();
            ctlAreaCode = layout.CreateTextBox("Area Code", 60, 120, false);
            layout.CreateButton("Search...", 100, this.OnClick_FindTwilioAPIPhoneNumbers);
            layout.NewLine();

            // Each user check change runs OnCheck_PhoneNumber, which keeps the summary and total
            // in step with the selection.
            this.ctlPhoneList = layout.CreateCheckedListBox(300, 125);
            this.ctlPhoneList.RegisterItemCheckUser_After(this.OnCheck_PhoneNumber);

            this.ctlSummaryPrefix = layout.CreateLabel("", 209, false);

            layout.intLabelWidth = 0;
            this.ctlMonthsPhone = layout.CreateComboBox("", 40, 40, false);
            // Changing the month count recomputes the total through ComposePurchaseText.
            this.ctlMonthsPhone.RegisterSelectedIndexChanged(this.OnSelectIndex_MonthsPhoneChanged);
            this.ctlSummary = layout.CreateLabel("", 45);
            this.ctlSummary.Text = "months,";
            this.ctlSummary2 = layout.CreateLabel("", 200);

            this.ctlMnSalesTaxDisclaimer = layout.CreateLabel("", 300, 40);

            layout.CloseGroupPanel();
            layout.CloseColumn();

            layout.OpenColumn();

            // The billing panel is kept in GroupPanelCC because ComposePurchaseText locks and
            // unlocks it. It is set read-only right after it is built and again at the end of
            // PrepareControls.
            this.GroupPanelCC = layout.OpenGroupPanel("Billing Information", ExtDesk_Icon.credit_card_16, 390, 300);
            layout.y += 5;
            layout.intLabelWidth = 85;
            this.ctlStreet = layout.CreateTextBox("Address", 200, 255);
            this.ctlStreet2 = layout.CreateTextBox("", 200, 255);
            this.ctlCity = layout.CreateComboBox("City", 200, 255);
            this.ctlState = layout.CreateTextBox("State", 200, 255);
            this.ctlZipCode = layout.CreateTextBox("Zip Code", 200, 255);
            // Leaving the zip box fills city and state through OnLeave_ZipCode.
            this.ctlZipCode.RegisterLeave(this.OnLeave_ZipCode);

            layout.y += 25;
            int intHeightTemp = layout.Height;

            this.ctlLabelVisa = layout.CreateLabel("", 49, 30);
            this.ctlLabelVisa.Image = ExtDesk_Icon.visa49x30;
            this.ctlLabelVisa.ImageAlign = ContentAlignment.MiddleLeft;

            this.ctlLabelMasterCard = layout.CreateLabel("", 49, 30);
            this.ctlLabelMasterCard.Image = ExtDesk_Icon.mastercard49x30;
            this.ctlLabelMasterCard.ImageAlign = ContentAlignment.MiddleLeft;

            this.ctlLabelDiscover = layout.CreateLabel("", 49, 30);
            this.ctlLabelDiscover.Image = ExtDesk_Icon.discover49x30;
            this.ctlLabelDiscover.ImageAlign = ContentAlignment.MiddleLeft;

            this.ctlLabelAmex = layout.CreateLabel("", 49, 30);
            this.ctlLabelAmex.Image = ExtDesk_Icon.amex49x30;
            this.ctlLabelAmex.ImageAlign = ContentAlignment.MiddleLeft;

            layout.NewLine();
            layout.y += 15;
            this.ctlPaymentType = layout.CreateComboBox("Payment Type", 200, 100); 
            layout.CreateTextBox("Card CVV", 60, 10);
            layout.CreateTextBox("Credit Number", 200, 100);
            this.ctlCreditCardExpMonth = layout.CreateComboBox("Expiration", 100, 100, false);
            this.ctlCreditCardExpYear = layout.CreateComboBox(null, 100, 100);

            layout.NewLine();
            layout.CreateLabel("", 100);

            layout.CloseGroupPanel();
            this.GroupPanelCC.SetReadOnly(true);
            layout.CloseColumn();

            layout.CloseSection();

            layout.NewLine();
            string strTerms = "By clicking the 'Agree to terms' box below, I agree to have my organization charged:\n";
            // The fee line is built from IntPhoneMonthlyRate at this point, so it shows the same
            // rate used in the total.
            strTerms += "  1) A $" + this.IntPhoneMonthlyRate.ToString() + " monthly fee  for reserving each phone number selected.\n";
            strTerms += "  2) A fee for each text sent per person.\n";
            strTerms += "  3) A per minute charge for outbound phone calls made using these numbers.\n";
            strTerms += "\n";
            strTerms += "Text and telephone credits are purchased seperately. Texts and telephone credits are prepaid only.  They are purchased seperately.  ";
            strTerms += "Unused text messages and phone minutes carry over to the next month.\n\n";
            strTerms += "At the end of your Trail Blazer licensing period, any unused text and phone credits are unrefundable.";

            layout.y += 10;
            layout.x += 30;
            this.RtbTermDetail = layout.CreateRichTextBox(740,125);
            this.RtbTermDetail.SetText(strTerms);

            layout.y += 10;
            layout.x += 20;
            this.ctlTerms = layout.CreateCheckBox("I agree to the terms listed above and charges will apply.", 600);
            // Any change of this box calls OnClick_AgreeWithTerms.
            this.ctlTerms.RegisterCheckedChanged(this.OnClick_AgreeWithTerms);

            // Order of setup: the process button is disabled and the summary is composed while the
            // list is empty (zero branch). Then the tax disclaimer is set, the combo boxes are
            // filled, and the billing panel is made read-only once more.
            this.DisableProcessButton();
            this.ComposePurchaseText();
            this.ComposeMnSalesTaxText();

            this.PrepareControls_LoadComboBoxes();
            GroupPanelCC.SetReadOnly(true);
        }

        public void PrepareControls_LoadComboBoxes()
        {
            // The months list holds "0" (id 0) and then 3 through 24, with each id equal to its
            // month count: 23 entries in all. Selecting id 0 makes the initial total 0.
            this.ctlMonthsPhone.Add("0", 0);
            for (int x = 3; x <= 24; x++)
            {
                this.ctlMonthsPhone.Add(x.ToString(), x);
            }

            this.ctlMonthsPhone.SetIndex_Id(0);

            // Id 0 marks the "Month" placeholder; the real months 1–12 use their own number as id.
            this.ctlCreditCardExpMonth.Add("Month", 0);
            for (int x = 1; x <= 12; x++)
            {
                this.ctlCreditCardExpMonth.Add(x.ToString(), x);
            }

            this.ctlCreditCardExpMonth.SetIndex_Id(0);

            this.ctlCreditCardExpYear.Add("Year", 0);

            // Twelve year entries start with the current year. Each id is the four-digit year
            // parsed back to an int, and id 0 is the "Year" placeholder.
            DateTime dt = DateTime.Now;
            for (int x = 1; x <= 12; x++)
            {
                string strItem = dt.Year.ToString("0000");
                this.ctlCreditCardExpYear.Add(strItem,
                    ExtCore_Int32.Parse(this.context, strItem, out _));
                dt = dt.AddYears(1);
            }

            this.ctlCreditCardExpYear.SetIndex_Id(0);

            // Payment types use ids 1–4 in the listed order.
            this.ctlPaymentType.Add("Visa", 1);
            this.ctlPaymentType.Add("MasterCard", 2);
            this.ctlPaymentType.Add("American Express", 3);
            this.ctlPaymentType.Add("Discover", 4);

            // The city combo autofills from the primary database's Cities.
            this.ctlCity.PrepareAutoFill(this.context.global.sqldatabasePrimary.Cities);
        }
    }
}
