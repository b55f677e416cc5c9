/*
 * Manages the partner or conduit detail records attached to one owner contribution, as a grid of
 * child contribution rows plus an edit panel for picking a contact and splitting the amount. The
 * owner's FlagEarmarkIncoming value decides the mode. Earmarked owners get a conduit panel with a
 * fixed memo and the full amount at 100%, and they allow only one detail row. Other owners get a
 * partner panel where the amount and the percent are kept in step. New rows copy most fields from
 * the owner and link back through PartnerCtrId. Picking a name in the list writes its ContactId
 * into the partner row and copies the voter's display fields into sqlvoter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ExtDeskNet;
using ExtCore;

using TrlCore;

namespace TrlDeskNet {
    public class TrlDesk_GridPanel_Contribution_Partner : TrlDesk_GridPanel {

        /// <summary>
        /// Starts disabled in PreparePanel and is enabled by ActionNew_SqlTable and SetPanelData.
        /// DisableControls turns it off again when financial updates are not allowed.
        /// </summary>
        ExtDesk_Button ctlFindPartner;
        /// <summary>
        /// Created only for non-earmarked owners, so it stays null in conduit mode; DisableControls
        /// checks for null for this reason.
        /// </summary>
        ExtDesk_DecimalBox ctlPartnerAmount;
        /// <summary>
        /// Created only together with ctlPartnerAmount, so it is null in conduit mode. Holds a
        /// percent from 0 to 100 of the owner amount.
        /// </summary>
        ExtDesk_DecimalBox ctlPartnerPercent;

        /// <summary>
        /// Its Initializing flag is true while PreparePanel builds controls;
        /// OnNameListBoxIndexChange returns early while it is set.
        /// </summary>
        public ExtDesk_Layout Layout;

        public ExtDesk_LinkLabel ctlPartnerName;
        /// <summary>
        /// Each item carries a voter ContactId as its id, which OnNameListBoxIndexChange reads back
        /// with GetId.
        /// </summary>
        public ExtDesk_ListBox ctlNameListBox;
        /// <summary>
        /// Exists only for earmarked owners and is bound to the partner row's MemoText.
        /// </summary>
        ExtDesk_TextBox ctlEarmarkedMemoText;
        ExtDesk_TextBox ctlFirstName;
        ExtDesk_TextBox ctlLastName;
        ExtDesk_TextBox ctlMiddleName;

        public TrlDesk_Card_Contribution_Partner_ForGridPanel FormCardContribution_Partner;

        /// <summary>
        /// Parent contribution. ActionNew_Edit, ActionNew_SqlTable and PreparePanel all read it
        /// directly, so it must be assigned before any of them run.
        /// </summary>
        public TrlCore_SqlTable_Contribution sqlcontributionownerrecord;
        /// <summary>
        /// Same object as the base sqltable, cast in PrepareTable; each row is one partner or
        /// conduit share of the owner contribution.
        /// </summary>
        public TrlCore_SqlTable_Contribution sqlcontributionpartner;
        /// <summary>
        /// Holds the selected contact's name, suffix and street; LoadListBox(int) builds its single
        /// list entry from these fields.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;
        /// <summary>
        /// Search query for the name list, with its columns fixed once in the constructor;
        /// LoadListBox replaces only its where clause.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterlistbox;
        /// <summary>
        /// Built again on each list selection and used for one conditional read by ContactId.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterload;


        public TrlDesk_GridPanel_Contribution_Partner(TrlCore_Context context) : base(context) {

            // Default text; PreparePanel replaces it with the earmarked or partner wording once
            // the owner's flag is known.
            DeleteMessage = "Partner contribution will be deleted.";

            sqlvoterlistbox = new TrlCore_SqlTable_Voter(context);
            // Selects contact id, name parts and home street, exactly the fields LoadListBox puts
            // together into each list entry.
            sqlvoterlistbox.JoinOuter_HomeAddress_IfNormalized();
            sqlvoterlistbox.SelectColumn(sqlvoterlistbox.ContactId);
            sqlvoterlistbox.SelectColumn(sqlvoterlistbox.FirstName);
            sqlvoterlistbox.SelectColumn(sqlvoterlistbox.LastName);
            sqlvoterlistbox.SelectColumn(sqlvoterlistbox.Suffix);
            sqlvoterlistbox.SelectColumn(sqlvoterlistbox.sqladdressHome.Street);

            this.ShowSummaryGrid = true;
        }


        /// <summary>
        /// Blocks a second detail row for an earmarked owner by telling the user and returning 1
        /// when the partner table already has any row. It returns 0 in every other case, including
        /// for non-earmarked owners with any number of partners.
        /// </summary>
        public override int ActionNew_Edit() {
            if (sqlcontributionownerrecord.FlagEarmarkIncoming.Data) {
                if (sqlcontributionpartner.dtable.Rows.Count > 0) {
                    ExtCore_Util.DisplayInformation(context, "Trail Blazer allows only one detail record to accompany an earmarked contribution.");
                    return 1;
                }
            }

            return 0;
        }


        /// <summary>
        /// Fills a new partner row from the owner so the two stay consistent, after first raising
        /// UpdateEvent if anyone subscribed. Most fields are copied one to one. Nullable ids use
        /// AssignIfNotNull, so they are copied only when the owner has a value. Deposited is always
        /// set true and PaymentMethodId is always 10.
        /// </summary>
        public override void ActionNew_SqlTable() {
            if (UpdateEvent != null) UpdateEvent();

            ctlFindPartner.Enabled = true;

            sqlcontributionpartner.AccountFecTypeId.Data = sqlcontributionownerrecord.AccountFecTypeId.Data;

            // Earmarked: the conduit row takes the whole owner amount. Otherwise it starts at zero
            // until the user enters an amount or percent.
            if (sqlcontributionownerrecord.FlagEarmarkIncoming.Data) {
                sqlcontributionpartner.Amount.Data = sqlcontributionownerrecord.Amount.Data;
            } else sqlcontributionpartner.Amount.Data =decimal.Parse(".00");

            sqlcontributionpartner.CandidateXId.AssignIfNotNull(sqlcontributionownerrecord.CandidateXId);
            sqlcontributionpartner.CheckNumber.Text = sqlcontributionownerrecord.CheckNumber.Text;
            sqlcontributionpartner.CommitteeId.Data = sqlcontributionownerrecord.CommitteeId.Data;
            sqlcontributionpartner.ContributionDate.Data = sqlcontributionownerrecord.ContributionDate.Data;
            sqlcontributionpartner.GatewayConfirmMessage.Text = sqlcontributionownerrecord.GatewayConfirmMessage.Text;
            sqlcontributionpartner.CreditCardExpiration.Data = sqlcontributionownerrecord.CreditCardExpiration.Data;
            sqlcontributionpartner.CreditCardNumber.Text = sqlcontributionownerrecord.CreditCardNumber.Text;
            sqlcontributionpartner.CreditCardType.Text = sqlcontributionownerrecord.CreditCardType.Text;
            sqlcontributionpartner.Deposited.Data = true;
            sqlcontributionpartner.ElectionId.Data = sqlcontributionownerrecord.ElectionId.Data;
            sqlcontributionpartner.ExemptLegalServiceFlag.Data = sqlcontributionownerrecord.ExemptLegalServiceFlag.Data;
            sqlcontributionpartner.ExportDate.Data = sqlcontributionownerrecord.ExportDate.Data;
            sqlcontributionpartner.ExportFlag.Data = sqlcontributionownerrecord.ExportFlag.Data;
            sqlcontributionpartner.InsufficientFundsFlag.Data = sqlcontributionownerrecord.InsufficientFundsFlag.Data;
            // Matches the text PreparePanel puts into ctlEarmarkedMemoText, so a conduit row has
            // that memo even before the panel writes it.
            if (sqlcontributionownerrecord.FlagEarmarkIncoming.Data) sqlcontributionpartner.MemoText.Text 
                = "Total earmarked through conduit. PAC limit not affected.";
            
            
            sqlcontributionpartner.UserDecimal1.Data = sqlcontributionownerrecord.UserDecimal1.Data;
            sqlcontributionpartner.NonMonetaryItemQuantity.Data = sqlcontributionownerrecord.NonMonetaryItemQuantity.Data;
            sqlcontributionpartner.EarmarkGoingOutPassThroughFlag.Data = sqlcontributionownerrecord.EarmarkGoingOutPassThroughFlag.Data;
            sqlcontributionpartner.EarmarkGoingOutFlag.Data = sqlcontributionownerrecord.EarmarkGoingOutFlag.Data;
            sqlcontributionpartner.F3LBundleFlag.Data = sqlcontributionownerrecord.F3LBundleFlag.Data;
            sqlcontributionpartner.FECRecordNumber.Text = sqlcontributionownerrecord.FECRecordNumber.Text;
            sqlcontributionpartner.BatchCode.Text = sqlcontributionownerrecord.BatchCode.Text;
            sqlcontributionpartner.NameOnCreditCard.Text = sqlcontributionownerrecord.NameOnCreditCard.Text;
            sqlcontributionpartner.NonMonetaryDescription.Text = sqlcontributionownerrecord.NonMonetaryDescription.Text;
            sqlcontributionpartner.NonMonetaryRelationId.Data = sqlcontributionownerrecord.NonMonetaryRelationId.Data;
            sqlcontributionpartner.NonMonetaryTypeId.AssignIfNotNull(sqlcontributionownerrecord.NonMonetaryTypeId);
            sqlcontributionpartner.OriginalLiabilityDate.Data = sqlcontributionownerrecord.OriginalLiabilityDate.Data;
            // Links the child row to its owner through the owner's ContributionId.
            sqlcontributionpartner.PartnerCtrId.Data = sqlcontributionownerrecord.ContributionId.Data;

            // Paired with the amount above: earmarked rows are 100% of the owner, partner rows
            // start at 0%.
            if (sqlcontributionownerrecord.FlagEarmarkIncoming.Data) {
                sqlcontributionpartner.PartnerCtrPercentage.Data = decimal.Parse("100.00");
            } else sqlcontributionpartner.PartnerCtrPercentage.Data = decimal.Parse(".00");


            sqlcontributionpartner.PaymentMethodId.Data = 10;
            sqlcontributionpartner.PCRDate.Data = sqlcontributionownerrecord.PCRDate.Data;
            sqlcontributionpartner.PCRNumber.Text = sqlcontributionownerrecord.PCRNumber.Text;
            sqlcontributionpartner.Reattributed.Data = sqlcontributionownerrecord.Reattributed.Data;
            sqlcontributionpartner.ReattributedContribId.AssignIfNotNull(sqlcontributionownerrecord.ReattributedContribId);
            sqlcontributionpartner.Reattribution.Data = sqlcontributionownerrecord.Reattribution.Data;
            sqlcontributionpartner.ReattributionContribId.AssignIfNotNull(sqlcontributionownerrecord.ReattributionContribId);
            sqlcontributionpartner.ReattributionDate.Data = sqlcontributionownerrecord.ReattributionDate.Data;
            sqlcontributionpartner.Redesignated.Data = sqlcontributionownerrecord.Redesignated.Data;
            sqlcontributionpartner.RedesignatedContribId.AssignIfNotNull(sqlcontributionownerrecord.RedesignatedContribId);
            sqlcontributionpartner.Redesignation.Data = sqlcontributionownerrecord.Redesignation.Data;
            sqlcontributionpartner.RedesignationContribId.AssignIfNotNull(sqlcontributionownerrecord.RedesignationContribId);
            sqlcontributionpartner.Refunded.Data = sqlcontributionownerrecord.Refunded.Data;
            sqlcontributionpartner.Reported.Data = sqlcontributionownerrecord.Reported.Data;
            sqlcontributionpartner.ReturnedCheck.Data = sqlcontributionownerrecord.ReturnedCheck.Data;
            sqlcontributionpartner.ReturnedCheckContributionId.AssignIfNotNull(sqlcontributionownerrecord.ReturnedCheckContributionId);
            sqlcontributionpartner.ReturnedCheckTransactionId.AssignIfNotNull(sqlcontributionownerrecord.ReturnedCheckTransactionId);
            sqlcontributionpartner.SupportOpposeFlag.Data = sqlcontributionownerrecord.SupportOpposeFlag.Data;
            sqlcontributionpartner.ThankYouLetterSent.Data = sqlcontributionownerrecord.ThankYouLetterSent.Data;
            sqlcontributionpartner.TransferInId.AssignIfNotNull(sqlcontributionownerrecord.TransferInId);
        }


        /// <summary>
        /// Puts the panel in read-only mode when financial updates are not allowed. PreparePanel
        /// calls it after all controls exist, so only the amount and percent boxes, which may not
        /// exist, need null checks.
        /// </summary>
        public void DisableControls() {
            ctlFindPartner.Enabled = false;

            ctlLastName.ReadOnly = true;
            ctlFirstName.ReadOnly = true;
            ctlNameListBox.Enabled = false;
            
            if (ctlPartnerAmount != null) ctlPartnerAmount.ReadOnly = true;
            if (ctlPartnerPercent != null) ctlPartnerPercent.ReadOnly = true;

            ctlToolNew.Enabled = false;
            ctlToolDelete.Enabled = false;
        }


        /// <summary>
        /// Runs the name search. The three SetWhere calls build the filter in TempString from the
        /// first, last and middle name boxes and share the First flag between calls. The filter is
        /// then applied to sqlvoterlistbox and loaded. With no hits the user is offered a new
        /// contact. Otherwise each row becomes an entry of last name, first name, suffix, street
        /// and "ID: n", keyed by ContactId.
        /// </summary>
        public void LoadListBox() {

            this.ctlNameListBox.Clear();

            DialogResult Result;
            string TempString = "";
            bool First = false;

            ExtCore_SqlTable.SetWhere(context, sqlvoterlistbox.FirstName, this.ctlFirstName.Text, ref TempString, ref First);
            ExtCore_SqlTable.SetWhere(context, sqlvoterlistbox.LastName, this.ctlLastName.Text, ref TempString, ref First);
            ExtCore_SqlTable.SetWhere(context, sqlvoterlistbox.MiddleName, this.ctlMiddleName.Text, ref TempString, ref First);

            sqlvoterlistbox.strWhere = TempString;
            sqlvoterlistbox.SqlLoad();
            
            if (sqlvoterlistbox.dtable.Rows.Count == 0) {
                Result =
                    MessageBox.Show("No Contribution Partners Found with the last name\n" +
                    "starting with the letter(s) " + this.ctlLastName.Text + ".\n" +
                    "Would you like to create a new Partner(" + context.global.VoterTitle.ToLower() + ")?",
                    "No Partners Found",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                // Choosing Yes opens the new-contact card, which reruns this search itself when it
                // closes.
                if (Result == DialogResult.Yes) OnClickNewPartner();
            } else {
                // GetData(i) moves the table's field values to row i before the entry text is read
                // from them.
                for (int i = 0; i < sqlvoterlistbox.dtable.Rows.Count; i++) {
                    sqlvoterlistbox.GetData(i);
                    this.ctlNameListBox.Add(sqlvoterlistbox.LastName.Text + " " +
                                            sqlvoterlistbox.FirstName.Text + " " + 
                                            sqlvoterlistbox.Suffix.Text + ", " + 
                                            sqlvoterlistbox.sqladdressHome.Street.Text + ", " + 
                                            "ID: " + sqlvoterlistbox.ContactId.Data.ToString(),
                                            sqlvoterlistbox.ContactId.Data);
                }
            }
        }


        /// <summary>
        /// Shows the current partner's contact as the only list entry and selects it. A zero
        /// argument only clears the list. FindRow positions sqlcontributionpartner on the given id,
        /// and the entry text is then read from sqlvoter.
        /// </summary>
        public void LoadListBox(int TempInt) {

            this.ctlNameListBox.Clear();

            if (TempInt == 0) return;

            sqlcontributionpartner.FindRow(TempInt);

            this.ctlNameListBox.Add(
                sqlvoter.LastName.Text + " " +
                sqlvoter.FirstName.Text + " " +
                sqlvoter.Suffix.Text + ", " +
                sqlvoter.sqladdressHome.Street.Text + ", " +
                "ID: " + 
                sqlvoter.ContactId.Data.ToString(), 
                sqlvoter.ContactId.Data);

            // Selecting index 0 raises OnNameListBoxIndexChange. That handler returns early while
            // Layout.Initializing is set or while the partner row has no ContributionId.
            if (this.ctlNameListBox.ItemList.Count != 0)
                this.ctlNameListBox.SelectedIndex = 0;
        }


        /// <summary>
        /// Validates the search boxes before searching. Partner mode needs a last name; conduit
        /// mode accepts either a last or a first name. After the search, Apply and Update on the
        /// owning card are enabled.
        /// </summary>
        public void OnClickFindPartner(object sender, EventArgs evArgs) {
            this.ctlNameListBox.Enabled = true;
            if (!sqlcontributionownerrecord.FlagEarmarkIncoming.Data) {
                if (ctlLastName.Text == "") {
                    ExtCore_Util.DisplayInformation(context, "Last Name required.");
                    return;
                }
            } else {
                if (ctlLastName.Text == "" && ctlFirstName.Text == "") {
                    ExtCore_Util.DisplayInformation(context, "Last Name or First Name required.");
                    return;
                }
            }

            this.LoadListBox();

            this.FormCardContribution_Partner.ctlApply.Enabled = true;
            this.FormCardContribution_Partner.ctlUpdate.Enabled = true;
        }


        /// <summary>
        /// Starts a new partner row through the base ActionNew and then clears the previous search
        /// results and name boxes. Exceptions are passed to ProcessException_Core, unless a
        /// shutdown after a failed reconnect was requested, in which case they are rethrown.
        /// </summary>
        public override void OnClickNew(object sender, EventArgs evArgs) {
            try {
                ActionNew();
                this.ctlNameListBox.Clear();
                this.ctlLastName.Text = "";
                this.ctlFirstName.Text = "";
            }

            catch (Exception e) {
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException_Core(context, e);
            }
        }
                

        /// <summary>
        /// Opens a blank contact card (RecordID 0) as a modal dialog and prefills its last name
        /// from the search box. After the card closes, it frees the card and reruns the search so a
        /// newly saved contact can appear.
        /// </summary>
        public void OnClickNewPartner() {
            TrlDesk_Card_Voter Form = new TrlDesk_Card_Voter(context, null);
            Form.RecordID = 0;
            Form.Prepare();
            
            if (this.ctlLastName.Text != "") {
                string TempString = this.ctlLastName.Text;
                // Capitalizes only the first letter, so "smith" becomes "Smith"; a one-character
                // name is copied unchanged.
                if (TempString.Length > 1) {
                    string TempString1 = TempString.Substring(0, 1);
                    TempString1 = TempString1.ToUpper();
                    string TempString2 = TempString.Substring(1);
                    TempString = TempString1 + TempString2;
                }
                
                Form.ctlLastName.Text = TempString;
                // Marks the prefilled name as user-entered on the card.
                Form.ctlLastName.Modified = true;
            }

            Form.LaunchAsModalDialog();
            Form.FreeResources();

            this.LoadListBox();
        }


        /// <summary>
        /// Attaches the chosen list entry to the current partner row. It does nothing during panel
        /// setup, for a row with ContributionId 0, or when nothing is selected.
        /// </summary>
        public void OnNameListBoxIndexChange(object sender, EventArgs eventargs) {
            if (Layout.Initializing) return;
            if (sqlcontributionpartner.ContributionId.Data == 0) return;
            if (ctlNameListBox.SelectedIndex == -1) return;

            sqlvoterload = new TrlCore_SqlTable_Voter(context);
            sqlvoterload.JoinOuter_HomeAddress();
            sqlvoterload.SelectColumn(sqlvoterload.ContactId);
            sqlvoterload.SelectColumn(sqlvoterload.FirstName);
            sqlvoterload.SelectColumn(sqlvoterload.LastName);
            sqlvoterload.SelectColumn(sqlvoterload.Suffix);
            sqlvoterload.SelectColumn(sqlvoterload.sqladdressHome.Street);
            sqlvoterload.SelectColumn(sqlvoterload.ContributorTypeId);

            // Repositions the partner table on the current row before its ContactId is
            // overwritten.
            sqlcontributionpartner.FindRow(sqlcontributionpartner.ContributionId.Data);

            sqlcontributionpartner.ContactId.Data = 
                                ctlNameListBox.GetId();
            // Marking the field modified makes it part of what is saved.
            sqlcontributionpartner.ContactId.Modified = true;

            sqlvoterload.AltWhere(sqlvoterload.ContactId, "=", sqlcontributionpartner.ContactId.Data);
            sqlvoterload.Conditional = true;
            int TempInt;
            // A nonzero result from SqlRead means no contact matched the id. In that case the row
            // keeps the new ContactId but sqlvoter and SetData are left alone.
            TempInt = sqlvoterload.SqlRead();

            if (TempInt != 0) {
                MessageBox.Show(context.global.VoterTitle + " ID not found");
            } else {
                sqlvoterload.Conditional = false;
                // Copies the loaded contact into sqlvoter, the source LoadListBox(int) uses for
                // the list entry, before SetData pushes the row values.
                sqlvoter.ContactId.Data = sqlvoterload.ContactId.Data;
                sqlvoter.FirstName.Text = sqlvoterload.FirstName.Text;
                sqlvoter.LastName.Text = sqlvoterload.LastName.Text;
                sqlvoter.Suffix.Text = sqlvoterload.Suffix.Text;
                sqlvoter.sqladdressHome.Street.Text = sqlvoterload.sqladdressHome.Street.Text;
                sqlcontributionpartner.SetData();
            }
        }


        /// <summary>
        /// Runs when the amount box loses focus. It rejects amounts above the owner amount but
        /// accepts an equal one. A valid amount fills Amount and AmountAfterRefunds, rebuilds the
        /// memo and derives the percent: owner 200.00 and partner 50.00 give 50 / 200 * 100 = 25.
        /// </summary>
        public void OnTextChangeAmount(object sender, EventArgs evArgs) {
            decimal TempDec;

            if (ctlPartnerAmount.Data > sqlcontributionownerrecord.Amount.Data) {
                MessageBox.Show("Amount must be Less than the\n" +
                                "Contribution of " +
                                sqlcontributionownerrecord.Amount.Data.ToString("C"),
                                "Contribution Amount Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                // Keeps the user in the amount box; no values are changed on this path.
                ctlPartnerAmount.Focus();
            } else {
                TempDec = ctlPartnerAmount.Data / sqlcontributionownerrecord.Amount.Data * 100;
                sqlcontributionpartner.Amount.Data = ctlPartnerAmount.Data;
                sqlcontributionpartner.AmountAfterRefunds.Data = ctlPartnerAmount.Data;
                sqlcontributionpartner.MemoText.Text = 
                          sqlcontributionpartner.AmountAfterRefunds.Data.ToString("C") + " MEMO Partnership Attributed";
               
                ctlPartnerPercent.Data = TempDec;
                sqlcontributionpartner.PartnerCtrPercentage.Data = ctlPartnerPercent.Data;
                sqlcontributionpartner.PartnerCtrPercentage.Modified = true;
                sqlcontributionpartner.Amount.Modified = true;
                sqlcontributionpartner.SetData();
            }
        }


        /// <summary>
        /// Mirror of OnTextChangeAmount, run when the percent box loses focus. Any percent above
        /// 100 is rejected; otherwise the amount is derived: 25% of an owner amount of 200.00 gives
        /// 25 * (200 / 100) = 50.00, which then updates Amount, AmountAfterRefunds and the memo.
        /// </summary>
        public void OnTextChangePercent(object sender, EventArgs evArgs) {
            if (ctlPartnerPercent.Data > 100) {
                MessageBox.Show("Percent must be Less than\n" +
                                "100% of the Contribution",
                                "Contribution Percent Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                ctlPartnerPercent.Focus();
            } else {
                decimal TempDec = ctlPartnerPercent.Data * ((sqlcontributionownerrecord.Amount.Data) / 100);
                sqlcontributionpartner.PartnerCtrPercentage.Data = ctlPartnerPercent.Data;
                ctlPartnerAmount.Data = TempDec;
                sqlcontributionpartner.Amount.Data = ctlPartnerAmount.Data;
                sqlcontributionpartner.AmountAfterRefunds.Data = ctlPartnerAmount.Data;
                sqlcontributionpartner.MemoText.Text = sqlcontributionpartner.AmountAfterRefunds.Data.ToString("C") + 
                    " MEMO Partnership Attributed";
                sqlcontributionpartner.Amount.Modified = true;
                sqlcontributionpartner.PartnerCtrPercentage.Modified = true;
                sqlcontributionpartner.SetData();
            }
        }


        /// <summary>
        /// Sets up the summary grid of partner rows. ActivateSummary_Total is called straight after
        /// each of the two amount columns and not after the percent column.
        /// </summary>
        public override void PrepareGrid() {
            Datagridunit.CreateTextBoxColumn(sqlcontributionpartner.ContributionId, "ID", 25);
            Datagridunit.CreateTextBoxColumn_Date(sqlcontributionpartner.ContributionDate, "Date");
            Datagridunit.CreateTextBoxColumn_Format2(sqlcontributionpartner.AmountAfterRefunds, "Amount After Refund", 60);
            Datagridunit.ActivateSummary_Total();
            
            Datagridunit.CreateTextBoxColumn_Format2(sqlcontributionpartner.Amount, "Amount", 50);
            Datagridunit.ActivateSummary_Total();

            Datagridunit.CreateTextBoxColumn_Format2(sqlcontributionpartner.PartnerCtrPercentage, "Percent of Contribution", 75);

            // Name columns read from the partner table's own joined voter, not from the sqlvoter
            // field.
            Datagridunit.CreateTextBoxColumn(sqlcontributionpartner.sqlvoter.FirstName, "First Name", 100);
	        Datagridunit.CreateTextBoxColumn(sqlcontributionpartner.sqlvoter.LastName, "Last Name", 100);
            Datagridunit.CreateCheckBoxColumn(sqlcontributionpartner.Deposited, "Deposited", 65);
        }


        /// <summary>
        /// Builds the edit panel in a layout that depends on the owner's earmark flag. Captions,
        /// the delete message and the find button text switch between conduit and partner wording.
        /// The amount and percent boxes exist only for partners, and the memo box only for
        /// conduits.
        /// </summary>
        public override void PreparePanel() {
            Datagridunit.CaptionText = "";
            if (sqlcontributionownerrecord.FlagEarmarkIncoming.Data) DeleteMessage = "Earmarked contribution will be deleted.";
            else DeleteMessage = "Partner contribution will be deleted.";
            
            Layout = Layout_Ext_GridPanel;
            Layout.x += 5;
            Layout.y += 5;
            // Set before any control is created so that list-box events raised while building are
            // ignored by OnNameListBoxIndexChange.
            Layout.Initializing = true;

            ExtDesk_GroupBox GroupBoxPartner;
            if (sqlcontributionownerrecord.FlagEarmarkIncoming.Data) GroupBoxPartner = Layout.OpenGroup("Conduit Contributor");
                else GroupBoxPartner = Layout.OpenGroup("Partner Contributor");
 
            this.ctlLastName = Layout.CreateTextBox("Last Name", 65, 75, 75, false);
            Layout.x += 10;
            
            string Temp;
            if (sqlcontributionownerrecord.FlagEarmarkIncoming.Data) Temp = " Find Conduit";
                else Temp = " Find Partner";
            // Starts disabled; ActionNew_SqlTable or SetPanelData enables it once there is a row
            // to attach a contact to.
            this.ctlFindPartner = Layout.CreateButton(Temp, 100, new EventHandler(OnClickFindPartner));

            this.ctlFindPartner.ImageAlign = ContentAlignment.MiddleLeft;
            this.ctlFindPartner.Image = ExtDesk_Icon.customers16;
            this.ctlFindPartner.Enabled = false;

            Layout.NewLine();

            this.ctlFirstName = Layout.CreateTextBox("First Name", 65, 75, 75, false);
            // Created after the button, so swapping the tab indexes lets Tab go from the last name
            // to the first name before reaching the button.
            ExtDesk_Control.SwapTabIndexes(this.ctlFindPartner, this.ctlFirstName);

            Layout.NewLine();

            this.ctlMiddleName = Layout.CreateTextBox("Middle", 65, 75, 75, false);

            Layout.NewLine();
    
            Layout.y += 10;
            this.ctlNameListBox = Layout.CreateListBox(275, 58);
            this.ctlNameListBox.RegisterSelectedIndexChanged(new EventHandler(OnNameListBoxIndexChange));           
            // Stays disabled until OnClickFindPartner runs a search.
            this.ctlNameListBox.Enabled = false;
            
            Layout.CloseGroup();
            Layout.x += 5;
            ExtDesk_GroupBox GroupBoxAmounts;
            GroupBoxAmounts = Layout.OpenGroup("Contribution Amount");
            if (!sqlcontributionownerrecord.FlagEarmarkIncoming.Data) {
                this.ctlPartnerAmount = Layout.CreateDecimalBox("Amount", 75, sqlcontributionpartner.Amount, 2);
                // Both handlers run on Leave rather than on every keystroke, so the paired value
                // is recalculated once per edit.
                this.ctlPartnerAmount.RegisterLeave(new EventHandler(OnTextChangeAmount));
            }
            if (!sqlcontributionownerrecord.FlagEarmarkIncoming.Data) { 
                this.ctlPartnerPercent = Layout.CreateDecimalBox("Contribution", 75, sqlcontributionpartner.PartnerCtrPercentage, 2, false);
                this.ctlPartnerPercent.RegisterLeave(new EventHandler(OnTextChangePercent));
                Layout.CreateLabel(" %", 20);
            }
            if (sqlcontributionownerrecord.FlagEarmarkIncoming.Data) {
                Layout.NewLine();
                Layout.NewLine();
                this.ctlEarmarkedMemoText = Layout.CreateTextBox("Earkmarked Memo", 175, sqlcontributionpartner.MemoText,
                                                                     true);
                // Overwrites the bound memo with the fixed conduit text each time the panel is
                // built.
                this.ctlEarmarkedMemoText.Text = "Total earmarked through conduit. PAC limit not affected.";
            }
            Layout.CloseGroup();

            // After SyncWidths the partner group is narrowed by 30 and then widened by 50, a net
            // gain of 20, and the edit panel takes that final width.
            Layout.SyncWidths(GroupBoxPartner, GroupBoxAmounts);

            GroupBoxPartner.Width = GroupBoxPartner.Width - 30;
            // Runs while Initializing is still true, after every control that DisableControls
            // touches has been created.
            if (!context.global.AllowUpdate_Financial) DisableControls();

            Layout.Initializing = false;
            GroupBoxPartner.Width += 50;

            this.PanelEdit.Width = GroupBoxPartner.Width;
        }


        public override void PrepareTable() {
            // The cast assumes the base table was created as a contribution table; every other
            // method uses this typed reference.
            this.sqlcontributionpartner = (TrlCore_SqlTable_Contribution)this.sqltable;
        }


        /// <summary>
        /// Loads the current row into the panel between the base prolog and epilog. It re-enables
        /// the find button and shows the row's contact in the list when ContactId is positive, or
        /// clears the list otherwise.
        /// </summary>
        public override void SetPanelData() {

            SetPanelData_Prolog();
            
            ctlFindPartner.Enabled = true;
            // Passes the row's ContributionId, which LoadListBox(int) uses with FindRow before
            // building the entry from sqlvoter.
            if (sqlcontributionpartner.ContactId.Data > 0) LoadListBox(sqlcontributionpartner.ContributionId.Data);
                else ctlNameListBox.Clear();

            SetPanelData_Epilog();
        }
    }
}
