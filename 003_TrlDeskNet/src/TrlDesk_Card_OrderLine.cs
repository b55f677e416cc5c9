/*
 * Runs a form card for creating or editing one order line, and keeps its order, product, ticket
 * and portal-user side effects consistent. PrepareControls seeds a new line from the caller's
 * order, builds the layout and wires handlers according to CreateNewFlag and OrderStatus. Picking
 * a product type reloads the product list, and picking a product reads it into sqlproductSelected.
 * Validate checks the inputs and, for portal-access memberships, may collect logon credentials
 * that Insert_After then uses to create or update the user. For ticket lines, Insert_After records
 * the purchaser's event response and adds tickets, and Delete_Before removes them from the
 * caller's ticket table.
 */
using System; // for DateTime
using System.Data; // for DataColumn, DataRow

using System.ComponentModel;
using System.Windows.Forms;

using TrlCore;
using TrlDeskNet;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet {
    /// <summary>
    /// The caller must set sqlorderCaller, sqlorderlineCaller and OrderStatus before the card
    /// prepares its controls. New-line setup, Validate, Insert_After and Delete_Before read them
    /// without null checks.
    /// </summary>
    public class TrlDesk_Card_OrderLine : TrlDesk_Panel_Card {
        // Common Properties

        public ExtDesk_Button ctlShippedComplete;
        /// <summary>
        /// The controls are assigned in PrepareControls and stay null until then. The
        /// shipped-complete button declared above is created only while the order is Open, which is
        /// why CalculateQuantityOpen checks it for null.
        /// </summary>
        public ExtDesk_CheckBox ctlMembershipDatesReconciled;
        public ExtDesk_ComboBox ctlProductType;
        public ExtDesk_ComboBox ctlProduct;
        public ExtDesk_DateTimePicker ctlOrderDate, ctlMembershipStartDate, ctlMembershipEndDate;
        public ExtDesk_DecimalBox ctlUnitPrice, ctlExtension, ctlQuantityOrdered, ctlQuantityShipped, ctlQuantityOpen;

        public ExtDesk_LinkLabel ctlAttendeeLink;
        public ExtDesk_RichTextBox ctlNote;
        public ExtDesk_TextBox ctlAttendee, ctlEvent, ctlOrderId, ctlPurchaser;
        

        // Local
        public int OrderId;

        /// <summary>
        /// Set only by Validate from the logon dialog and read by Insert_After. Null means no value
        /// was collected: for a new or all-flags-off account that is an error, and when changing an
        /// existing account it means keep the current value.
        /// </summary>
        public string MembershipLogonUserID;
        public string MembershipLogonPassword;

        /// <summary>
        /// Status of the parent order. It decides which controls are editable and whether the
        /// shipped-complete button exists, and OnSelectedIndexChanged_ProductType throws unless it
        /// is Open.
        /// </summary>
        public TrlCore_Enum_OrderStatus OrderStatus;
        /// <summary>
        /// Set by LoadProducts only when the order has an event. Insert_Before scans its rows to
        /// confirm that a membership product belongs to that event.
        /// </summary>
        public TrlCore_SqlTable_EventProduct sqleventproduct { get; set; }
        /// <summary>
        /// Parent order row supplied by the caller, with its voter and event nodes. It provides the
        /// order id, date, purchaser and event for a new line.
        /// </summary>
        public TrlCore_SqlTable_Order sqlorderCaller { get; set; }
        /// <summary>
        /// The edited row, bound to the controls, with order, event, voter, product and product
        /// type nodes joined in the constructor.
        /// </summary>
        public TrlCore_SqlTable_OrderLine sqlorderline { get; set; }
        /// <summary>
        /// The caller's order line table. Its sqleventticket rows are added and removed in place,
        /// and the table is passed to the record-created, -updated and -deleted notifications.
        /// </summary>
        public TrlCore_SqlTable_OrderLine sqlorderlineCaller { get; set; }
        /// <summary>
        /// Replaced on every product selection and null before the first one. Validate and
        /// Insert_After branch on its type, portal access and available quantity.
        /// </summary>
        public TrlCore_SqlTable_Product sqlproductSelected { get; set; }
        /// <summary>
        /// Created by Validate only for membership products with portal access. Insert_After reuses
        /// that same instance, so Validate must run before the insert.
        /// </summary>
        public TrlCore_SqlTable_User sqluser { get; set; }

        /// <summary>
        /// Builds the join graph once, so Select and PrepareControls can address order, event,
        /// voter, product and product type fields through sqlorderline.
        /// </summary>
        public TrlDesk_Card_OrderLine(TrlCore_Context context, object objCreator) : base(context, objCreator) {
            WindowId = 52070;
            WindowPreferenceVersion = 1;

            // No Save button; PrepareControls makes Save-and-Close the accept button instead.
            ShowSaveButton = false;
            ShowDeleteButton = true;

            sqlorderline = new TrlCore_SqlTable_OrderLine(context);
            sqlorderline.Join_Order();
            sqlorderline.sqlorder.JoinOuter_Event();
            sqlorderline.sqlorder.Join_Voter();
            sqlorderline.Join_Product();
            sqlorderline.sqlproduct.JoinOuter_ProductType();
            // Hands the order line table to the base card as its working table.
            sqltable = sqlorderline;
        } //^

        public override void ActionApply() {
            if (CreateNewFlag) {
                base.ActionApply();
            } else {
                base.ActionApply();
            }
        } // ^

        /// <summary>
        /// Ticket rows tied to this line are removed in Delete_Before, not here.
        /// </summary>
        public override void ActionDelete() {
            StandardDelete();
        } // ^

        /// <summary>
        /// Extension is unit price times quantity ordered, for example 12.50 x 3 = 37.50. It is
        /// called on leaving the price or quantity box and after a product is selected.
        /// </summary>
        public void CalculateExtension() {
            ctlExtension.Assign(ctlUnitPrice.Data * ctlQuantityOrdered.Data);
        } // ^

        /// <summary>
        /// Open quantity is ordered minus shipped, for example 5 - 2 = 3. Zero open disables the
        /// shipped-complete button because nothing is left to mark. A negative result, where
        /// shipped exceeds ordered, is written as it is and leaves the button enabled.
        /// </summary>
        public void CalculateQuantityOpen() {
            ctlQuantityOpen.AssignIfDifferent(ctlQuantityOrdered.Data - ctlQuantityShipped.Data);
            // auto-adjust the status
            if (ctlShippedComplete != null) {
                if (ctlQuantityOpen.Data == 0)
                    ctlShippedComplete.Enabled = false; else
                    ctlShippedComplete.Enabled = true;
            }
        } // ^

        /// <summary>
        /// Notifies the caller on the same connection after the row is deleted, passing the
        /// caller's table and this one.
        /// </summary>
        public override void Delete_After(ExtCore_SqlConn sqlconn) {
            RaiseRecordDeleted(sqlconn, sqlorderlineCaller, sqlorderline);
        } // ^

        /// <summary>
        /// For lines whose product type id is the one the type combo lists as Ticket, deletes every
        /// ticket in the caller's table whose OrderLineId matches this line. Each ticket is removed
        /// from the database and from memory before the line itself is removed.
        /// </summary>
        public override void Delete_Before(ExtCore_SqlConn sqlconn) {
            TrlCore_SqlTable_EventTicket sqleventticket = sqlorderlineCaller.sqleventticket;
            if (sqlorderline.sqlproduct.ProductTypeId.Data == 49188) {
                // Walks backwards because RemoveCurrentDataRow drops the row just read. Going
                // forward from index 1 of rows 0 to 2, removing row 1 would slide row 2 into index
                // 1 and the loop would skip it.
                for (int x = sqleventticket.dtable.Rows.Count - 1; x >= 0; x--) {
                    // GetData makes row x current, so the id check, SqlDelete and
                    // RemoveCurrentDataRow all act on that row.
                    sqleventticket.GetData(x);
                    if (sqleventticket.OrderLineId.Data == sqlorderline.OrderLineId.Data) {
                        sqleventticket.SqlDelete(sqlconn, sqleventticket.EventTicketId.Data);
                        sqleventticket.RemoveCurrentDataRow();
                    } //^
                } //^
            } //^
        } // ^

        /// <summary>
        /// Runs after the line is inserted, on the same connection. It provisions portal access for
        /// membership products, records attendance and creates tickets for ticket products, then
        /// refreshes the product nodes and notifies the caller.
        /// </summary>
        public override void Insert_After(ExtCore_SqlConn sqlconn) {
            if (sqlproductSelected.ProductTypeId.Data == 52512) {
                if (sqlproductSelected.MembershipPortalAccess.Data) {
                    // A voter with UserId 0 has no account yet, so a user row is inserted and its
                    // new id is written back to the voter.
                    if (sqlorderCaller.sqlvoter.UserId.Data == 0) {
                        // Insert new user
                        this.sqluser.VoterId.Data = sqlorderCaller.VoterId.Data;
                        this.sqluser.AllowAccessMembership.Data = true;
                        // Validate fills both credentials when it shows the dialog for a voter
                        // without an account. If either is still null, the insert stops with an
                        // exception.
                        if (this.MembershipLogonUserID == null || this.MembershipLogonPassword == null)
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_OrderLine.CS", "Insert_After", 150);
                        sqluser.LogonUserId.Text = this.MembershipLogonUserID;
                        sqluser.LogonPassword.Text = this.MembershipLogonPassword;
                        // The voter update below reads UserId from this row after the insert.
                        sqluser.SqlInsert(sqlconn);
                        // Update Voter.UserId
                        TrlCore_SqlTable_Voter sqlVoter = new TrlCore_SqlTable_Voter(context);
                        // Only UserId is selected before the update, which is keyed by the caller
                        // voter's ContactId.
                        sqlVoter.SelectColumn(sqlVoter.UserId);
                        sqlVoter.UserId.Data = sqluser.UserId.Data;
                        sqlVoter.SqlUpdate(sqlconn, sqlorderCaller.sqlvoter.ContactId.Data);
                    } else {
                        // An account that already allows membership access is left untouched.
                        // Otherwise, an account with every access flag off takes both new
                        // credentials, which are required; an account used for other access
                        // changes only the credentials the dialog returned.
                        if (!sqluser.AllowAccessMembership.Data) {
                            if (sqluser.AllAccessFlagsOff) {
                                if (this.MembershipLogonUserID == null || this.MembershipLogonPassword == null)
                                    throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_OrderLine.CS", "Insert_After", 170);
                                sqluser.LogonUserId.AssignIfDifferent(this.MembershipLogonUserID);
                                sqluser.LogonPassword.AssignIfDifferent(this.MembershipLogonPassword);
                            } else {
                                // Change the membership credentials
                                if (this.MembershipLogonUserID != null)
                                    sqluser.LogonUserId.AssignIfDifferent(this.MembershipLogonUserID);
                                if (this.MembershipLogonPassword != null)
                                    sqluser.LogonPassword.AssignIfDifferent(this.MembershipLogonPassword);
                            } //^
                            // Both branches grant membership access, and the row is updated by its
                            // own UserId.
                            sqluser.AllowAccessMembership.Data = true;
                            sqluser.SqlUpdate(sqlconn, sqluser.UserId.Data);
                        } //^
                    } //^
                } //^
            } //^

            // Update Event Voter
            if (sqlproductSelected.ProductTypeId.Data == 49188) {
                TrlCore_SqlTable_EventVoter sqleventvoter = new TrlCore_SqlTable_EventVoter(context);
                sqleventvoter.SelectColumn(sqleventvoter.VoterEventId);
                sqleventvoter.SelectColumn(sqleventvoter.VoterId);
                sqleventvoter.SelectColumn(sqleventvoter.EventId);
                sqleventvoter.SelectColumn(sqleventvoter.DateCreated);
                sqleventvoter.SelectColumn(sqleventvoter.ParticipantRoleType);
                sqleventvoter.SelectColumn(sqleventvoter.ResponseTypeId);
                sqleventvoter.SelectColumn(sqleventvoter.DateResponded);
                sqleventvoter.AltWhere(sqleventvoter.VoterId, "=", sqlorderCaller.VoterId.Data);
                sqleventvoter.AltWhereAnd(sqleventvoter.EventId, "=", sqlorderCaller.EventId.Data);
                // A return of 0 takes the update path with the row just read; any other value
                // inserts a new row.
                int rc = sqleventvoter.SqlReadConditional(sqlconn);
                if (rc == 0) {
                    // Update
                    if (sqleventvoter.ResponseTypeId.Data != 1) {
                        sqleventvoter.ResponseTypeId.Data = 1;
                        sqleventvoter.DateResponded.AssignServerDate();
                        sqleventvoter.SqlUpdate(sqlconn, sqleventvoter.VoterEventId.Data);
                    } //^
                } else {
                    // Insert (as RSVP = Accepted)
                    sqleventvoter.VoterId.Data = sqlorderCaller.VoterId.Data;
                    sqleventvoter.EventId.Data = sqlorderCaller.EventId.Data;
                    sqleventvoter.DateCreated.AssignServerDate();
                    sqleventvoter.ParticipantRoleType.Data = 5;
                    sqleventvoter.ResponseTypeId.Data = 1;
                    sqleventvoter.DateResponded.AssignServerDate();
                    sqleventvoter.SqlInsert(sqlconn);
                } //^

                // QuantityOrdered is decimal and the cast truncates, so 2.7 ordered makes 2
                // tickets, and 0 or less makes none.
                int intQuantity = (int) sqlorderline.QuantityOrdered.Data;
                // Tickets are added to the caller's ticket table, so its in-memory rows match the
                // database; Delete_Before later finds them there by OrderLineId.
                TrlCore_SqlTable_EventTicket sqleventticket = sqlorderlineCaller.sqleventticket;
                for (int intCounter = 0; intCounter < intQuantity; intCounter++) {
                    // Each ticket starts from SqlInitialize. Only the first one gets the orderer's
                    // voter id and name fields here.
                    sqleventticket.SqlInitialize();
                    sqleventticket.Include.Data = true;
                    sqleventticket.EventId.Data = sqlorderCaller.EventId.Data;
                    sqleventticket.OrderId.Data = sqlorderCaller.OrderId.Data;
                    sqleventticket.OrderLineId.Data = sqlorderline.OrderLineId.Data;
                    if (intCounter == 0) { // the 1st ticket is the orderer, others are co-recipients
                        sqleventticket.VoterId.Data = sqlorderCaller.VoterId.Data;
                        sqleventticket.sqlvoter.ContactId.Data = sqlorderCaller.sqlvoter.ContactId.Data;
                        sqleventticket.sqlvoter.LastName.Text = sqlorderCaller.sqlvoter.LastName.Text;
                        sqleventticket.sqlvoter.FirstName.Text = sqlorderCaller.sqlvoter.FirstName.Text;
                        sqleventticket.sqlvoter.MiddleName.Text = sqlorderCaller.sqlvoter.MiddleName.Text;
                        sqleventticket.sqlvoter.EmailAddress.Text = sqlorderCaller.sqlvoter.EmailAddress.Text;
                    }
                    // Price and product description are copied onto the ticket's joined order line
                    // and product nodes, so the new row carries them.
                    sqleventticket.sqlorderline.UnitPrice.Data = sqlorderline.UnitPrice.Data;
                    sqleventticket.sqlorderline.sqlproduct.Description.Text = sqlorderline.sqlproduct.Description.Text;
                    sqleventticket.SqlInsert(sqlconn);
                    // After SqlInsert, CreateDataRow adds the ticket to the in-memory table as
                    // well.
                    sqleventticket.CreateDataRow();
                } //^
            } //^

            // Ensure that the object nodes are populated with current data
            sqlorderline.sqlproduct.sqlproducttype.ProductTypeId.Data = ctlProductType.GetId();
            sqlorderline.sqlproduct.sqlproducttype.Description.Text = ctlProductType.Text;
            sqlorderline.sqlproduct.ProductId.Data = ctlProduct.GetId();
            sqlorderline.sqlproduct.Description.Text = ctlProduct.Text;
            sqlorderline.sqlproduct.ProductTypeId.Data = ctlProductType.GetId();

            RaiseRecordCreated(sqlconn, sqlorderlineCaller, sqlorderline);
        } // ^

        /// <summary>
        /// For membership lines, rejects a product that is not among the event products loaded by
        /// LoadProducts. This depends on sqleventproduct, which LoadProducts sets only for orders
        /// with an event.
        /// </summary>
        public override void Insert_Before(ExtCore_SqlConn sqlconn) {
            if (ctlProductType.GetId() == 52512) {
                // Ensure that the selected product belongs to the event
                int intProductId = ctlProduct.GetId();
                TrlCore_SqlTable_Product sqlproduct = sqleventproduct.sqlproduct;
                int intRowCounter;
                // Linear search; a match breaks out with the counter below the row count. With 3
                // rows and no match the counter ends at 3, equals Count and throws.
                for (intRowCounter = 0; intRowCounter < sqleventproduct.dtable.Rows.Count; intRowCounter++) {
                    sqleventproduct.GetData(intRowCounter);
                    if (sqlproduct.ProductId.Data == intProductId)
                        break;
                } //^
                if (intRowCounter == sqleventproduct.dtable.Rows.Count)
                    throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_OrderLine.CS", "Insert_Before", 273);
            } //^
        } // ^

        /// <summary>
        /// Refills the product combo for one product type. Without an event it lists products of
        /// that type whose EventId is null, sorted by description. With an event it lists that
        /// event's products of that type, ordered by sequence then description, and keeps the table
        /// in sqleventproduct. Each item shows the description and carries the product id.
        /// </summary>
        public void LoadProducts(int intProductTypeId) {
            TrlCore_SqlTable_Product sqlProduct;
            // An EventId of 0 means the order has no event.
            if (sqlorderline.sqlorder.EventId.Data == 0) {
                sqlProduct = new TrlCore_SqlTable_Product(context);
                sqlProduct.SelectColumn(sqlProduct.ProductId);
                sqlProduct.SelectColumn(sqlProduct.Description);
                sqlProduct.AltWhere(sqlProduct.ProductTypeId, "=", intProductTypeId);
                sqlProduct.WhereAndNull(sqlProduct.EventId);
                sqlProduct.SetOrder(sqlProduct.Description);
                ExtDesk_SqlTable.SqlLoadUsingDialog(context, sqlProduct, null);

                // Fill the ComboBox
                ctlProduct.Items.Clear();
                ctlProduct.BeginUpdate();
                // BeginUpdate and EndUpdate in try/finally suspend repainting during the fill and
                // make sure repainting resumes even if adding an item throws.
                try {
                    for (int intRowCounter = 0; intRowCounter < sqlProduct.dtable.Rows.Count; intRowCounter++) {
                        sqlProduct.GetData(intRowCounter);
                        ctlProduct.Add(sqlProduct.Description.Text, sqlProduct.ProductId.Data);
                    } //^
                } finally {
                    ctlProduct.EndUpdate();
                } //^
            } else {
                sqleventproduct = new TrlCore_SqlTable_EventProduct(context);
                sqleventproduct.Join_Product();
                sqleventproduct.SelectColumn(sqleventproduct.EventProductId);
                sqleventproduct.SelectColumn(sqleventproduct.ProductId);
                sqleventproduct.SelectColumn(sqleventproduct.Sequence);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ProductId);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Description);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.DurationUnitId);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.DurationQuantity);
                sqleventproduct.SetOrder(sqleventproduct.Sequence, sqleventproduct.sqlproduct.Description);
                sqleventproduct.AltWhere(sqleventproduct.EventId, "=", sqlorderline.sqlorder.EventId.Data);
                sqleventproduct.AltWhereAnd(sqleventproduct.sqlproduct.ProductTypeId, "=", intProductTypeId);
                ExtDesk_SqlTable.SqlLoadUsingDialog(context, sqleventproduct, null);

                // Fill the ComboBox
                ctlProduct.Items.Clear();
                ctlProduct.BeginUpdate();
                try {
                    for (int intRowCounter = 0; intRowCounter < sqleventproduct.dtable.Rows.Count; intRowCounter++) {
                        sqleventproduct.GetData(intRowCounter);
                        ctlProduct.Add(sqleventproduct.sqlproduct.Description.Text, sqleventproduct.sqlproduct.ProductId.Data);
                    } //^
                } finally {
                    ctlProduct.EndUpdate();
                } //^
            } //^
        } // ^

        /// <summary>
        /// Sets shipped equal to ordered; for example, 4 ordered and 1 shipped becomes 4 shipped
        /// and 0 open, which also disables the button. It then marks the bound controls changed and
        /// refreshes the command buttons so the change can be saved. Nothing happens if the two are
        /// already equal.
        /// </summary>
        public void OnClick_ShippedComplete(object sender, EventArgs evArgs) {
            if (ctlQuantityShipped.Data != ctlQuantityOrdered.Data) {
                ctlQuantityShipped.Assign(ctlQuantityOrdered.Data);
                CalculateQuantityOpen();
                BoundControlsUpdated = true;
                SetControlButtonsEnableState();
            } //^
        } // ^

        /// <summary>
        /// An existing ticket line keeps its quantity because its tickets were generated one per
        /// unit. In every other case the extension and open quantity are recalculated.
        /// </summary>
        public void OnLeave_QuantityOrdered(object sender, EventArgs evArgs) {
            if (!CreateNewFlag) {
                if (sqlorderline.sqlproduct.ProductTypeId.Data == 49188)
                    return; // readonly
            } //^
            CalculateExtension();
            CalculateQuantityOpen();
        } // ^

        /// <summary>
        /// Only the open quantity depends on shipped; the extension does not.
        /// </summary>
        public void OnLeave_QuantityShipped(object sender, EventArgs evArgs) {
            CalculateQuantityOpen();
        } // ^

        /// <summary>
        /// A price change affects only the extension.
        /// </summary>
        public void OnLeave_UnitPrice(object sender, EventArgs evArgs) {
            CalculateExtension();
        } // ^

        /// <summary>
        /// Reads the chosen product's price, type, membership, duration and availability columns
        /// into a fresh sqlproductSelected. With no selection (index -1, as set by the type
        /// handler) it returns before reading, leaving a non-null but unread table.
        /// </summary>
        public void OnSelectedIndexChanged_Product(object sender, EventArgs evArgs) {
            sqlproductSelected = new TrlCore_SqlTable_Product(context);
            sqlproductSelected.SelectColumn(sqlproductSelected.UnitPrice);
            sqlproductSelected.SelectColumn(sqlproductSelected.ProductTypeId);
            sqlproductSelected.SelectColumn(sqlproductSelected.MembershipPortalAccess);
            sqlproductSelected.SelectColumn(sqlproductSelected.MembershipBackDateGracePeriod);
            sqlproductSelected.SelectColumn(sqlproductSelected.DurationUnitId);
            sqlproductSelected.SelectColumn(sqlproductSelected.DurationQuantity);
            sqlproductSelected.SelectColumn(sqlproductSelected.QuantityAvailable);
            if (ctlProduct.SelectedIndex == -1)
                return;
            sqlproductSelected.SqlRead(null, ctlProduct.GetId(), true);
            // A blank quantity becomes 1 so the extension is not zero; a quantity already entered
            // is kept.
            if (ctlQuantityOrdered.Data == 0) {
                ctlQuantityOrdered.Assign(1);
                ctlQuantityOpen.Assign(1);
            } //^
            ctlUnitPrice.Assign(sqlproductSelected.UnitPrice.Data);
            CalculateExtension();
            // Membership products get a suggested period from GetMembershipDateRange for the
            // purchaser's contact. Both pickers are checked, because Validate rejects unchecked
            // membership dates.
            if (sqlproductSelected.ProductTypeId.Data == 52512) {
                DateTime newFrom, newThru;
                sqlproductSelected.GetMembershipDateRange(null, sqlorderCaller.sqlvoter.ContactId.Data, out newFrom, out newThru, out string document);
                ctlMembershipStartDate.AssignCheckedIfDifferent(true);
                ctlMembershipStartDate.Assign(newFrom);
                ctlMembershipEndDate.AssignCheckedIfDifferent(true);
                ctlMembershipEndDate.Assign(newThru);
            } //^
        } // ^

        /// <summary>
        /// The type can change only on a new line of an open order; otherwise it throws. It reloads
        /// the products, clears the selection and amounts, defaults ordered and shipped to 1, and
        /// reapplies editability for the new type.
        /// </summary>
        public void OnSelectedIndexChanged_ProductType(object sender, EventArgs evArgs) {
            if (!CreateNewFlag)
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_OrderLine.CS", "OnSelectedIndexChanged_ProductType", 440);
            if (OrderStatus != TrlCore_Enum_OrderStatus.Open)
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_OrderLine.CS", "OnSelectedIndexChanged_ProductType", 442);
            LoadProducts(ctlProductType.GetId());
            ctlProduct.SelectedIndex = -1;
            // After these steps the quantity is 1, shipped is 1, open is 0, and price and
            // extension are 0 until a product is chosen.
            ctlQuantityOrdered.Assign(0);
            ctlUnitPrice.Assign(0);
            ctlExtension.Assign(0);
            ctlQuantityOpen.Assign(0);
            // apply simple defaults
            ctlQuantityOrdered.Assign(1);
            ctlQuantityShipped.Assign(1);
            SetControlsEnableState();
        } // ^

        /// <summary>
        /// Builds a single-column layout and wires the handlers. Handlers differ by mode: new lines
        /// react to type, product, quantity and price; existing open lines react to price and to
        /// quantity for non-ticket types; shipped quantity is watched in every case.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            AcceptButton = Button_SaveAndClose;
            CancelButton = Button_Cancel;

            if (CreateNewFlag)
                Text = "Create New Order Line";
            else
                Text = "Order Line [" + sqlorderline.OrderLineId.Data.ToString() + "]";

            // A new line copies the order id, date, purchaser name and event onto its joined
            // nodes, so the info boxes bound to them show values before any save.
            if (CreateNewFlag) {
                sqlorderline.OrderId.Data = sqlorderCaller.OrderId.Data;

                sqlorderline.sqlorder.OrderId.Data = sqlorderCaller.OrderId.Data;

                sqlorderline.sqlorder.OrderDate.Data = sqlorderCaller.OrderDate.Data;
                sqlorderline.sqlorder.sqlvoter.LastFirstMiddleName.Text = sqlorderCaller.sqlvoter.GetLastFirstMiddle();

                if (sqlorderCaller.EventId.Data != 0) {
                    sqlorderline.sqlorder.EventId.Data = sqlorderCaller.EventId.Data;
                    sqlorderline.sqlorder.sqlevent.EventName.Text = sqlorderCaller.sqlevent.EventName.Text;
                } //^
            } //^

            layout.EventHandler_Activity = new EventHandler(ActionActivity); // for enabling/disabling certain command buttons
            layout.OpenColumn();
            ctlOrderId = layout.CreateInfoBox("Order ID", 80, sqlorderline.sqlorder.OrderId);
            ctlOrderDate = layout.CreateDateTimeInfoBox("Order Date", 80, sqlorderline.sqlorder.OrderDate);
            // Purchaser and event boxes are unbound and are filled below from either the caller's
            // order or the joined order.
            ctlPurchaser = layout.CreateInfoBox("Purchaser", 250, 255);
            ctlEvent = layout.CreateInfoBox("Event", 250, 255);
            ctlProductType = layout.CreateComboBox("Product Type", 250, 255);
            ctlProduct = layout.CreateComboBox("Product", 250, 255, sqlorderline.ProductId);
            ctlMembershipStartDate = layout.CreateDateTimePicker("Period", 100, sqlorderline.MembershipStartDate, false);
            ctlMembershipStartDate.SetFormatNormal();
            layout.CreateLabel("to", 15);
            ctlMembershipEndDate = layout.CreateDateTimePicker(null, 100, sqlorderline.MembershipEndDate);
            ctlMembershipEndDate.SetFormatNormal();
            ctlMembershipDatesReconciled = layout.CreateCheckBox("Membership period reconciled", 200, sqlorderline.MembershipPeriodReconciled);
            ctlQuantityOrdered = layout.CreateDecimalBox("Quantity Ordered", 80, sqlorderline.QuantityOrdered);
            ctlUnitPrice = layout.CreateDecimalBox("Unit Price", 80, sqlorderline.UnitPrice);
            ctlExtension = layout.CreateDecimalInfoBox("Extension", 80, sqlorderline.Extension);
            ctlQuantityShipped = layout.CreateDecimalBox("Quantity Shipped", 80, sqlorderline.QuantityShipped, false);
            if (ReadOnlyFlag)
                ctlQuantityShipped.ReadOnly = true;
            // The shipped-complete button starts disabled when everything ordered is already
            // shipped.
            if (OrderStatus == TrlCore_Enum_OrderStatus.Open) {
                layout.x += 2;
                ctlShippedComplete = layout.CreateButton("<- Shipped Complete", 120, OnClick_ShippedComplete);
                if (ctlQuantityShipped.Data == ctlQuantityOrdered.Data)
                    ctlShippedComplete.Enabled = false;
            } //^
            layout.NewLine();
            ctlQuantityOpen = layout.CreateDecimalInfoBox("Quantity Open", 80, sqlorderline.QuantityOpen);
            ExtDesk_Label ctlLabel = layout.CreateLabel("Note:", layout.intLabelWidth);
            ctlNote = layout.CreateRichTextBox(250, 50, sqlorderline.Note);
            ctlNote.ctlLabel = ctlLabel;
            ctlLabel.AssociateControl(ctlNote);
            layout.CloseColumn();

            // Ticket is offered only when the caller's order has an event, or when no caller order
            // is given.
            ctlProductType.Add("Membership", 52512);
            ctlProductType.Add("Merchandise", 49187);
            if (sqlorderCaller != null) {
                if (sqlorderCaller.EventId.Data != 0)
                    ctlProductType.Add("Ticket", 49188);
            } else
                ctlProductType.Add("Ticket", 49188);

            // Initially populate the greyed-out controls
            if (CreateNewFlag) {
                ctlPurchaser.Text = sqlorderCaller.sqlvoter.GetLastFirstMiddle();
                ctlEvent.Text = sqlorderCaller.sqlevent.EventName.Text;
            } else {
                ctlPurchaser.Text = sqlorderline.sqlorder.sqlvoter.GetLastFirstMiddle();
                ctlEvent.Text = sqlorderline.sqlorder.sqlevent.EventName.Text;
                ctlProductType.SetIndex_Id(sqlorderline.sqlproduct.ProductTypeId.Data);
            } //^

            // A new event-less order goes straight to Merchandise and its type is locked below. A
            // new event order waits for the user to pick a type, which loads products through the
            // type handler.
            if (CreateNewFlag) {
                if (sqlorderCaller.EventId.Data == 0) {
                    ctlProductType.SetIndex_Id(49187);
                    LoadProducts(49187);
                    ctlProduct.AutoSizeDropDownWidth();
                }
            } else {
                LoadProducts(sqlorderline.sqlproduct.ProductTypeId.Data);
                ctlProduct.AutoSizeDropDownWidth();
            } //^

            if (CreateNewFlag) {
                if (sqlorderCaller.EventId.Data == 0)
                    ctlProductType.ReadOnly = true;
                ctlProduct.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Product);
                ctlProductType.RegisterSelectedIndexChanged(OnSelectedIndexChanged_ProductType);
                ctlQuantityOrdered.RegisterLeave(OnLeave_QuantityOrdered);
                ctlUnitPrice.RegisterLeave(OnLeave_UnitPrice);
            } else {
                // An existing line never changes type. A ticket line of an open order keeps its
                // quantity read-only by not wiring the quantity handler.
                ctlProductType.ReadOnly = true;
                if (OrderStatus == TrlCore_Enum_OrderStatus.Open) {
                    if (sqlorderline.sqlproduct.ProductTypeId.Data == 49188) {
                        // All greyed out
                    } else {
                        ctlQuantityOrdered.RegisterLeave(OnLeave_QuantityOrdered);
                    } //^
                    ctlUnitPrice.RegisterLeave(OnLeave_UnitPrice);
                } else {
                    ctlNote.ReadOnly = true;
                } //^
            } //^
            ctlQuantityShipped.RegisterLeave(OnLeave_QuantityShipped);

            // Delete is disabled when voter updates are not allowed globally or when the order is
            // Completed.
            if (!context.global.AllowUpdate_Voter)
                DisableDeleteButton();
            if (OrderStatus == TrlCore_Enum_OrderStatus.Completed)
                DisableDeleteButton();
        } // ^

        /// <summary>
        /// Runs after binding, so the enable rules see bound values such as the quantities.
        /// </summary>
        protected override void PrepareControlsAfterBind() {
            SetControlsEnableState();
        } // ^

        /// <summary>
        /// Columns read for an existing line. The joined product ProductTypeId drives the ticket
        /// read-only rules, and the voter name parts feed the purchaser box.
        /// </summary>
        public override void Select() {
            sqlorderline.SelectColumn(sqlorderline.OrderLineId);
            sqlorderline.SelectColumn(sqlorderline.OrderId);
            sqlorderline.SelectColumn(sqlorderline.UnitPrice);
            sqlorderline.SelectColumn(sqlorderline.Extension);
            sqlorderline.SelectColumn(sqlorderline.Note);
            sqlorderline.SelectColumn(sqlorderline.MembershipStartDate);
            sqlorderline.SelectColumn(sqlorderline.MembershipEndDate);
            sqlorderline.SelectColumn(sqlorderline.MembershipPeriodReconciled);
            sqlorderline.SelectColumn(sqlorderline.QuantityOrdered);
            sqlorderline.SelectColumn(sqlorderline.QuantityShipped);
            sqlorderline.SelectColumn(sqlorderline.QuantityOpen);
            sqlorderline.SelectColumn(sqlorderline.ProductId);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.EventId);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.OrderId);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.OrderDate);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.sqlevent.EventName);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.sqlvoter.LastName);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.sqlvoter.MiddleName);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.sqlvoter.FirstName);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.ProductId);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.Description);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.ProductTypeId);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.sqlproducttype.ProductTypeId);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.sqlproducttype.Description);
        } // ^

        /// <summary>
        /// Type and product are editable only on new lines. Membership: dates, reconciled flag and
        /// price are editable when Open, and quantities are always locked. Ticket: quantities and
        /// price are editable only on new lines of open orders. Merchandise: fields are editable
        /// when Open. Any other type id disables only the membership fields.
        /// </summary>
        public void SetControlsEnableState() {
            if (CreateNewFlag) {
                ctlProductType.ReadOnly = false;
                ctlProduct.ReadOnly = false;
            } else {
                ctlProductType.ReadOnly = true;
                ctlProduct.ReadOnly = true;
            }
            switch (ctlProductType.GetIdConditional()) {
                case 52512:
                    if (OrderStatus == TrlCore_Enum_OrderStatus.Open) {
                        ctlMembershipStartDate.ReadOnly = false;
                        ctlMembershipEndDate.ReadOnly = false;
                        ctlMembershipStartDate.Enabled = true;
                        ctlMembershipEndDate.Enabled = true;
                        ctlMembershipDatesReconciled.Enabled = true;
                        ctlUnitPrice.ReadOnly = false;
                    } else {
                        ctlMembershipStartDate.ReadOnly = true;
                        ctlMembershipEndDate.ReadOnly = true;
                        ctlMembershipStartDate.Enabled = false;
                        ctlMembershipEndDate.Enabled = false;
                        ctlMembershipDatesReconciled.Enabled = false;
                        ctlUnitPrice.ReadOnly = true;
                    } //^
                    ctlQuantityOrdered.ReadOnly = true;
                    ctlQuantityShipped.ReadOnly = true;
                    break;
                case 49188:
                    ctlMembershipStartDate.Enabled = false;
                    ctlMembershipEndDate.Enabled = false;
                    ctlMembershipDatesReconciled.Enabled = false;
                    if (OrderStatus == TrlCore_Enum_OrderStatus.Open) {
                        ctlNote.ReadOnly = false;
                        if (CreateNewFlag) {
                            ctlQuantityOrdered.ReadOnly = false;
                            ctlUnitPrice.ReadOnly = false;
                            ctlQuantityShipped.ReadOnly = false;
                        } else {
                            ctlQuantityOrdered.ReadOnly = true;
                            ctlUnitPrice.ReadOnly = true;
                            ctlQuantityShipped.ReadOnly = true;
                        } //^
                    } else {
                        ctlQuantityOrdered.ReadOnly = true;
                        ctlUnitPrice.ReadOnly = true;
                        ctlQuantityShipped.ReadOnly = true;
                        ctlNote.ReadOnly = true;
                    } //^
                    break;
                case 49187:
                    ctlMembershipStartDate.Enabled = false;
                    ctlMembershipEndDate.Enabled = false;
                    ctlMembershipDatesReconciled.Enabled = false;
                    if (OrderStatus == TrlCore_Enum_OrderStatus.Open) {
                        ctlQuantityOrdered.ReadOnly = false;
                        ctlUnitPrice.ReadOnly = false;
                        ctlQuantityShipped.ReadOnly = false;
                        // For example, 3 ordered and 1 shipped enables the button, while 0 ordered
                        // or 3 shipped disables it.
                        if (ctlQuantityOrdered.Data != 0 && ctlQuantityShipped.Data != ctlQuantityOrdered.Data)
                            ctlShippedComplete.Enabled = true;
                        else
                            ctlShippedComplete.Enabled = false;
                        ctlNote.ReadOnly = false;
                    } else {
                        ctlQuantityOrdered.ReadOnly = true;
                        ctlUnitPrice.ReadOnly = true;
                        ctlQuantityShipped.ReadOnly = true;
                        ctlNote.ReadOnly = true;
                    } //^
                    break;
                default:
                    ctlMembershipStartDate.Enabled = false;
                    ctlMembershipEndDate.Enabled = false;
                    ctlMembershipDatesReconciled.Enabled = false;
                    break;
            } //^
        } // ^

        /// <summary>
        /// Delete is off for a record that has not been saved yet and on otherwise.
        /// </summary>
        public override void SetToolStripButtonStatus() {
            // single record maintenance
            if (StripButton_Delete != null) {
                if (CreateNewFlag)
                    DisableDeleteButton();
                else {
                    StripButton_Delete.Enabled = true;
                }
            } //^
        } // ^

        /// <summary>
        /// Refreshes the product nodes from the combos, as Insert_After does, so the caller's
        /// update notification sees the product now shown.
        /// </summary>
        public override void Update_After(ExtCore_SqlConn sqlconn) {
            // Ensure that the object nodes are populated with current data
            sqlorderline.sqlproduct.sqlproducttype.ProductTypeId.Data = ctlProductType.GetId();
            sqlorderline.sqlproduct.sqlproducttype.Description.Text = ctlProductType.Text;
            sqlorderline.sqlproduct.ProductId.Data = ctlProduct.GetId();
            sqlorderline.sqlproduct.Description.Text = ctlProduct.Text;
            sqlorderline.sqlproduct.ProductTypeId.Data = ctlProductType.GetId();

            RaiseRecordUpdated(sqlconn, sqlorderlineCaller, sqlorderline);
        } // ^

        /// <summary>
        /// Returns 1 after showing an error and 0 when saving may proceed. For new lines it also
        /// checks the product, a nonzero quantity and the stock available, and for portal-access
        /// memberships it may show the logon dialog; cancelling that dialog returns 1.
        /// </summary>
        public override int Validate() {
            if (ctlProductType.SelectedIndex == -1) {
                ExtDesk_Util.DisplayError(this, "Please specify the product type.");
                return 1;
            } //^

            if (ctlProductType.GetId() == 52512) {
                if (ctlMembershipStartDate.Checked == false || ctlMembershipEndDate.Checked == false) {
                    ExtDesk_Util.DisplayError(this, "Please specify the membership period start and end dates.");
                    return 1;
                } //^
                // Compares dates only, so start and end on the same day pass, and an end one day
                // before the start fails.
                if (ctlMembershipEndDate.Value.Date < ctlMembershipStartDate.Value.Date) {
                    ExtDesk_Util.DisplayError(this, "The membership end date must occur on or after the membership start date.");
                    return 1;
                } //^
            } //^

            if (CreateNewFlag) {
                if (ctlProduct.SelectedIndex == -1) {
                    ExtDesk_Util.DisplayError(this, "Please specify the product requested.");
                    return 1;
                } //^

                if (ctlQuantityOrdered.Data == 0) {
                    ExtDesk_Util.DisplayError(this, "Please supply an order quantity.");
                    return 1;
                } //^

                // Ensure quantity allowed
                if (sqlorderCaller.EventId.Data != 0) {
                    // Stock is checked only on event orders and for non-membership products. For
                    // example, 5 ordered with 3 available fails.
                    if (sqlproductSelected.ProductTypeId.Data != 52512) { // membership doesn't consume the events quantity field
                        if (ctlQuantityOrdered.Data > sqlproductSelected.QuantityAvailable.Data) {
                            // The format shows digit grouping, for example 1234 as 1,234, using
                            // the current culture's separator.
                            if (ctlProductType.GetId() == 49188)
                                ExtDesk_Util.DisplayError(this, "There are only " + sqlproductSelected.QuantityAvailable.Data.ToString("###,###,##0") + " ticket(s) of this type available.");
                            else
                                ExtDesk_Util.DisplayError(this, "There are only " + sqlproductSelected.QuantityAvailable.Data.ToString("###,###,##0") + " unit(s) of this product available.");
                            return 1;
                        } //^ 
                    } //^
                } //^

                // Launch data collection for the new user, or if modifying, for user credentials
                if (sqlproductSelected.ProductTypeId.Data == 52512) {
                    if (sqlproductSelected.MembershipPortalAccess.Data) {
                        // Insert or Update pmu_User ...
                        sqluser = new TrlCore_SqlTable_User(context);
                        sqluser.SelectColumn(sqluser.UserId);
                        sqluser.SelectColumn(sqluser.VoterId);
                        sqluser.SelectColumn(sqluser.AllowAccessBrowser);
                        sqluser.SelectColumn(sqluser.AllowAccessMembership);
                        sqluser.SelectColumn(sqluser.AllowAccessPolling);
                        sqluser.SelectColumn(sqluser.AllowAccessProfile);
                        sqluser.SelectColumn(sqluser.AllowAccessWindows);
                        sqluser.SelectColumn(sqluser.LogonUserId);
                        sqluser.SelectColumn(sqluser.LogonPassword);
                        sqluser.SelectColumn(sqluser.EncryptionSalt);
                        // The dialog is needed when the voter has no user or the user lacks
                        // membership access. An account that already has membership access needs
                        // nothing, and the insert hook leaves it untouched.
                        bool blnIsInsert = false;
                        if (sqlorderCaller.sqlvoter.UserId.Data == 0)
                            blnIsInsert = true;
                        else {
                            // Verify that the existing user account is for membership portal access
                            sqluser.SqlRead(null, sqlorderCaller.sqlvoter.UserId.Data);
                            if (sqluser.AllowAccessMembership.Data == false)
                                blnIsInsert = true;
                        } //^

                        // The dialog will only be displayed if it is an insert
                        if (blnIsInsert) {
                            // A brand-new or all-flags-off account suggests the voter's email as
                            // the logon. An account used for other access shows its current logon
                            // and a masked password.
                            TrlDesk_Compact_GetLogonInfo ctlLogonInfo = new TrlDesk_Compact_GetLogonInfo(context, this);
                            ctlLogonInfo.UserId = sqluser.UserId.Data;
                            if (sqlorderCaller.sqlvoter.UserId.Data == 0) {
                                if (sqlorderCaller.sqlvoter.EmailAddress.Text != "")
                                    ctlLogonInfo.DefaultUser = sqlorderCaller.sqlvoter.EmailAddress.Text;
                            } else {
                                if (sqluser.AllAccessFlagsOff) {
                                    if (sqlorderCaller.sqlvoter.EmailAddress.Text != "")
                                        ctlLogonInfo.DefaultUser = sqlorderCaller.sqlvoter.EmailAddress.Text;
                                } else {
                                    ctlLogonInfo.DefaultUser = sqluser.LogonUserId.Text;
                                    ctlLogonInfo.DefaultPassword = "********";
                                } //^
                            } //^
                            DialogResult LogonDialogResult = ctlLogonInfo.LaunchAsModalDialog();
                            // FreeResources runs in every case, whether the dialog is cancelled,
                            // confirmed or throws.
                            try {
                                if (LogonDialogResult != DialogResult.OK)
                                    return 1;
                                if (sqlorderCaller.sqlvoter.UserId.Data == 0) {
                                    MembershipLogonUserID = ctlLogonInfo.ctlUser.Text;
                                    MembershipLogonPassword = ctlLogonInfo.ctlPassword.Text;
                                } else {
                                    if (sqluser.AllAccessFlagsOff) {
                                        MembershipLogonUserID = ctlLogonInfo.ctlUser.Text;
                                        MembershipLogonPassword = ctlLogonInfo.ctlPassword.Text;
                                    } else {
                                        // For an account used for other access, only the fields
                                        // the user edited are kept. Unedited fields stay null,
                                        // which Insert_After treats as keep the current value.
                                        if (ctlLogonInfo.ctlUser.Modified) MembershipLogonUserID = ctlLogonInfo.ctlUser.Text;
                                        if (ctlLogonInfo.ctlPassword.Modified) MembershipLogonPassword = ctlLogonInfo.ctlPassword.Text;
                                    } //^
                                } //^
                            } finally {
                                ctlLogonInfo.FreeResources();
                            } //^
                        } //^
                    } //^
                } //^
            } //^

            return 0;
        } // ^

        public override void VerifyParameters() {

        } // ^
    } // *class
} // *namespace
//^
