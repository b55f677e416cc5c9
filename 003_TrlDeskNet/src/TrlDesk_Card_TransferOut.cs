/*
 * Edits one transferee on a card that shows its name and address fields plus a tab with a grid of
 * that transferee's transfer-out rows. Read loads the transferee and its transfer rows by id.
 * PrepareControls binds the fields to the transferee table and links the grid to the transfer
 * table through the transferee's RecordID. In the save hooks, Update_Before has the grid delete
 * the rows it queued. Update_After saves the grid rows and then copies each transfer row into a
 * transaction record. A row with no transaction gets a new one, and the new id is written back to
 * the row.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
    public class TrlDesk_Card_TransferOut : TrlDesk_Panel_Card {

        private ExtDesk_ComboBox ctlEntityType;
        private ExtDesk_GroupBox ctlGpAddress;
        private ExtDesk_GroupBox ctlGpCommittee;
        private ExtDesk_TabPage ctlTabPage;
        public ExtDesk_TextBox ctlFilerID;
        public ExtDesk_TextBox ctlFirstName;
        private ExtDesk_TextBox ctlLastName;
        private ExtDesk_TextBox ctlPhone;
        private ExtDesk_TextBox ctlStreet;
        private ExtDesk_TextBox ctlStreet2;
        private ExtDesk_TextBox ctlTbCommitteeName;
        private ExtDesk_TextBox ctlZip;
        private TrlDesk_GridPanel_TransferOut ctlTransfersOut;
        private TrlCore_SqlTable_Transaction sqltransaction;
        private TrlCore_SqlTable_Transferee sqltransferee;
        private TrlCore_SqlTable_TransferOut sqltransferout;
        public System.Collections.ArrayList TransToDelete = new System.Collections.ArrayList();

        /// <summary>
        /// Only some controls are created here, and PrepareControls replaces them with the controls
        /// the layout builds. The transferee table becomes the card's main sqltable, so the
        /// standard apply and update work on the transferee row.
        /// </summary>
        public TrlDesk_Card_TransferOut(TrlCore_Context context, object objCreator) : base(context, objCreator) {
            ctlGpAddress = new ExtDesk_GroupBox(context);
            ctlGpCommittee = new ExtDesk_GroupBox(context);
            ctlTabPage = new ExtDesk_TabPage(context);
            ctlFilerID = new ExtDesk_TextBox(context);
            ctlFirstName = new ExtDesk_TextBox(context);
            ctlTbCommitteeName = new ExtDesk_TextBox(context);
            sqltransaction = new TrlCore_SqlTable_Transaction(context, true);
            sqltransferee = new TrlCore_SqlTable_Transferee(context);
            sqltransferout = new TrlCore_SqlTable_TransferOut(context);
            WindowId                   = 52095;
            WindowPreferenceVersion    = 1;
            IncludeTabControl          = true;
            ShowSaveButton             = true;
            ShowCancelButton           = true;
            ShowSaveAndCloseButton     = true;
            sqltable                   = (ExtCore_SqlTable) sqltransferee;
            TreeNodeImage              = ExtDesk_Icon.bank_outgoing16;
        }
        public override void ActionApply() {
            StandardApply();
        }
        public override void ActionUpdate() {
            // ErrorsFound in this class always returns false, so every update reaches
            // StandardUpdate.
            bool error = ErrorsFound();
            if (error) {
                return;
            }
            StandardUpdate();
        }
        /// <summary>
        /// ctlLastName, ctlEntityType, ctlStreet, ctlStreet2, ctlZip and ctlPhone are assigned only
        /// in PrepareControls, so this must run after it.
        /// </summary>
        public void DisableControls() {
            ctlTbCommitteeName.ReadOnly = true;
            ctlFirstName.ReadOnly = true;
            ctlLastName.ReadOnly = true;
            ctlEntityType.ReadOnly = true;
            ctlFilerID.ReadOnly = true;
            ctlStreet.ReadOnly = true;
            ctlStreet2.ReadOnly = true;
            ctlZip.ReadOnly = true;
            ctlPhone.ReadOnly = true;
            Button_Save.Enabled = false;
            Button_SaveAndClose.Enabled = false;
        }
        public override bool ErrorsFound() {
            bool error_found = false;
            return error_found;
        }
        /// <summary>
        /// For a new record this returns "Create Transfer Out"; otherwise it returns "Update
        /// Transfer Out".
        /// </summary>
        public override string GetTransactionDescription() {
            string strtransactiondescription;
            if (CreateNewFlag) {
                strtransactiondescription = "Create ";
            } else  {
                strtransactiondescription = "Update ";
            }
            strtransactiondescription += "Transfer Out";
            return strtransactiondescription;
        }
        /// <summary>
        /// This is registered with the grid through RegisterUpdate, so an edit in the transfer rows
        /// marks the card as changed and refreshes the button states even if no transferee field
        /// changed.
        /// </summary>
        public void OnUpdate() {
            BoundControlsUpdated = true;
            SetControlButtonsEnableState();
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            Text = "Transfers Out";
            layout.EventHandler_Activity = ActionActivity;
            layout.OpenSection();
                layout.OpenColumn();
                    ctlGpCommittee = layout.OpenGroup("Transferee Name");
                    ctlTbCommitteeName = layout.CreateTextBox("Committee Name", 300, sqltransferee.CommitteeName,true);
                    ctlFirstName = layout.CreateTextBox("First Name", 300, sqltransferee.FirstName,true);
                    ctlLastName = layout.CreateTextBox("Last Name", 300, sqltransferee.LastName,true);
                    // The item ids 1 to 7 are what is stored in the bound EntityTypeId field.
                    ctlEntityType = layout.CreateComboBox("Entity Type", 300, 300, sqltransferee.EntityTypeId);
                    ctlEntityType.Add("Candidate", 1);
                    ctlEntityType.Add("Candidate Committee", 2);
                    ctlEntityType.Add("Committee", 3);
                    ctlEntityType.Add("Individual", 4);
                    ctlEntityType.Add("Organization (not a committee and not a person)", 5);
                    ctlEntityType.Add("Political Action Committee", 6);
                    ctlEntityType.Add("Party Organization", 7);
                    ctlEntityType.DropDownWidth += 85;
                    ctlFilerID = layout.CreateTextBox("Filer Id", 150, sqltransferee.FilerId,true);
                    layout.CloseGroup();
                layout.CloseColumn();
                layout.OpenColumn();
                    ctlGpAddress = layout.OpenGroup("Transferee Address");
                    ctlStreet = layout.CreateTextBox("Address", 150, sqltransferee.Street,true);
                    ctlStreet2 = layout.CreateTextBox("", 150, sqltransferee.Street2,true);
                    ctlZip = layout.CreateTextBox(context.globalLabel.General_Zip.Label, 150, sqltransferee.ZipCode, true);
                    ctlPhone = layout.CreateTextBox("Phone Number", 150, sqltransferee.Phone,true);
                    layout.CloseGroup();
                layout.CloseColumn();
            layout.CloseSection();
            layout.SyncHeights(ctlGpCommittee, ctlGpAddress);
            ctlTabPage = CreateTabPage("Transfers Out");
            ctlTransfersOut = new TrlDesk_GridPanel_TransferOut(context);
            ctlTabPage.PlacePanel(ctlTransfersOut);
            // The grid's rows are tied to the transferee through sqltransferout.TransfereeId,
            // matched against the RecordID that Read copies from the loaded transferee row.
            ctlTransfersOut.SpecifyTable(sqltransferout, sqltransferout.TransfereeId, sqltransferee.RecordID);
            ctlTransfersOut.SpecifyParentForm(formContainer);
            // This gives the grid a reference back to this card.
            ctlTransfersOut.FormCardTransfersOut = this;
            ctlTransfersOut.AllowExport = context.global.AllowExport;
            ctlTransfersOut.RegisterUpdate(OnUpdate);
            ctlTransfersOut.Launch();
            // This runs after the grid is launched. A loaded transferee, with an id above 0, shows
            // its stored entity type. A new one gets the default written into the bound field
            // instead.
            if (sqltransferee.TransfereeId.Data > 0) {
                ctlEntityType.SetIndex_Id(sqltransferee.EntityTypeId.Data);
            } else {
                sqltransferee.EntityTypeId.Data = 2;  //  Candidate Committee
            }
            // Without financial update permission, every transferee field is read-only and both
            // save buttons are disabled.
            if (!context.global.AllowUpdate_Financial) DisableControls();
        }
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi) {
        }
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi) {
        }
        public override int Read(int intId) {
            // Both tables get their data tables before the id check, so a new record (intId 0)
            // still has empty tables to bind to.
            sqltransferee.SelectAll();
            sqltransferee.CreateDataTable();
            sqltransferout.SelectAll();
            sqltransferout.CreateDataTable();
            // An id of 0 means a new record: period settings are refreshed, 0 is returned and
            // nothing is queried.
            if (intId == 0) {
                RefreshPeriodSettings();
                return 0;
            }
            SqlGroupOpen();
                // The transferee query and the transfer-row query share this one integer parameter
                // inside a single SQL group.
                ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intId);
                SqlGroupRead(sqltransferee, sqltransferee.SelectID_New(parm));
                SqlGroupRead(sqltransferout, sqltransferout.SelectRowsForTransferee(parm));
            SqlGroupClose();
            sqltransferee.RecordID = sqltransferee.TransfereeId.Data;
            int intret_val = 0;
            // Returns 1 after a message when no transferee row matched the id; otherwise it
            // returns 0.
            if (sqltransferee.dtable.Rows.Count == 0) {
                System.Windows.Forms.MessageBox.Show("Tranferee number " + intId.ToString() + " not found.");
                intret_val = 1;
            }
            return intret_val;
        }
        public override void Update_After(ExtCore_SqlConn sqlconn) {
            // The grid writes its rows under the transferee's RecordID before Update_Transactions
            // goes through the transfer rows to sync their transactions.
            ctlTransfersOut.Update(sqlconn, sqltransferee.RecordID);
            Update_Transactions(sqlconn);
        }
        public override void Update_Before(ExtCore_SqlConn sqlconn) {
            // This applies the deletions the grid has queued before the main save.
            ctlTransfersOut.DeleteSqlArray(sqlconn);
        }
        /// <summary>
        /// Each transfer row is checked by its TransactionId. At 0, a transaction is inserted and
        /// linked back. Above 0, the existing transaction is overwritten with the row's current
        /// values. Below 0, only a message is shown and the row is not synced. The memo is set only
        /// for transfer types 1 and 2.
        /// </summary>
        public void Update_Transactions(ExtCore_SqlConn sqlconn) {
            string strpayee;
            int i;
            for (i = 0; i < sqltransferout.dtable.Rows.Count; i++) {
                // This loads row i into the transfer table's field objects, which the code below
                // reads.
                sqltransferout.GetData(i);
                // The payee joins the three names with single spaces even when some are empty. For
                // example, first "A", last "B" and an empty committee name give "A B ".
                strpayee = sqltransferee.FirstName.Text + " " + sqltransferee.LastName.Text + " " + sqltransferee.CommitteeName.Text;
                if (sqltransferout.TransactionId.Data == 0) {
                    sqltransaction.SqlInitialize();
                    sqltransaction.AccountId.Data = sqltransferout.PaymentAccountId.Data;
                    sqltransaction.Date.Data = sqltransferout.Date.Data;
                    sqltransaction.CheckNumber.Text = sqltransferout.CheckNumber.Text;
                    sqltransaction.Payee.Text = strpayee;
                    sqltransaction.PaymentAmount.Data = sqltransferout.Amount.Data;
                    sqltransaction.TransactionTypeId.Data = 2;
                    if (sqltransferout.TransferTypeId.Data == 1) sqltransaction.Memo.Text = "Transfer to Party/Constituted Committees";
                    if (sqltransferout.TransferTypeId.Data == 2) sqltransaction.Memo.Text = "Transfer to Committee Solely Supporting Same Candidate";
                    sqltransaction.SqlInsert(sqlconn);
                    // The identity of the row just inserted becomes the transaction id.
                    sqltransaction.TransactionId.Data = (int)sqltransaction.GetIdentity(sqlconn);
                    sqltransferout.TransactionId.Data = sqltransaction.TransactionId.Data;
                    // Writing the new id back to the transfer row means the next save takes the
                    // update branch instead of inserting again.
                    sqltransferout.SqlUpdate(sqlconn, sqltransferout.TransferOutId.Data);
                }  else if (sqltransferout.TransactionId.Data < 0) {
                    System.Windows.Forms.MessageBox.Show("The TransferOut Transaction ID number is Less than 0, call Example Support 555-0100");
                } else if (sqltransferout.TransactionId.Data > 0) {
                    sqltransaction.SqlInitialize();
                    sqltransaction.AccountId.Data = sqltransferout.PaymentAccountId.Data;
                    sqltransaction.Date.Data = sqltransferout.Date.Data;
                    sqltransaction.CheckNumber.Text = sqltransferout.CheckNumber.Text;
                    sqltransaction.Payee.Text = strpayee;
                    sqltransaction.PaymentAmount.Data = sqltransferout.Amount.Data;
                    sqltransaction.TransactionTypeId.Data = 2;
                    if (sqltransferout.TransferTypeId.Data == 1) sqltransaction.Memo.Text = "Transfer to Party/Constituted Committees";
                    if (sqltransferout.TransferTypeId.Data == 2) sqltransaction.Memo.Text = "Transfer to Committee Solely Supporting Same Candidate";
                    // This updates the transaction whose id is stored on the transfer row.
                    sqltransaction.SqlUpdate(sqlconn, sqltransferout.TransactionId.Data);
                }
            }
        }
    }
}
