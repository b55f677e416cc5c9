/*
 * Edits one membership item for an event, which is stored as an event-product row joined to its
 * product row, and creates, updates and deletes the two together. Insert_Before fills the
 * product's event, type, order limit and completion flag, inserts the product first, and copies
 * its ProductId onto the event-product row. Update_After writes the product only when its fields
 * changed. Select lists the columns read from both tables, SetDefaultValues seeds the duration
 * fields, and Validate blocks saves that lack a description, a duration unit or a non-zero
 * quantity. Delete is refused while an order line or a voter notion uses the product; otherwise
 * both rows are removed in one audited transaction.
 */
namespace TrlDeskNet {
    public class TrlDesk_Card_EventProduct_Membership : TrlDesk_Panel_Card {
        public ExtDeskNet.ExtDesk_ComboBox ctlProductType;
        public ExtDeskNet.ExtDesk_CheckBox ctlMembershipPortal;
        public ExtDeskNet.ExtDesk_CheckBox ctlMembershipOnBehalfOfOrg;
        public ExtDeskNet.ExtDesk_ComboBox ctlDurationUnit;
        public ExtDeskNet.ExtDesk_DecimalBox ctlUnitPrice;
        public ExtDeskNet.ExtDesk_IntegerBox ctlDurationQuantity;
        public ExtDeskNet.ExtDesk_IntegerBox ctlSequence;
        public ExtDeskNet.ExtDesk_TextBox ctlDescription;
        public ExtDeskNet.ExtDesk_TextBox ctlCode;

        /// <summary>
        /// The caller must set EventId before a new item is saved, because Insert_Before copies it
        /// onto both the event-product row and the product row.
        /// </summary>
        public int EventId;
        public TrlCore.TrlCore_SqlTable_EventProduct sqleventproduct;
        public TrlCore.TrlCore_SqlTable_EventProduct sqleventproductcaller;
        public TrlCore.TrlCore_SqlTable_Product sqlproduct;
        public TrlDesk_Card_EventProduct_Membership(TrlCore.TrlCore_Context context, object objCreator) : base(context, objCreator) {
            WindowId = 52527;
            WindowPreferenceVersion = 1;

            ShowSaveButton = false;
            ShowDeleteButton = true;

            sqleventproduct = new TrlCore.TrlCore_SqlTable_EventProduct(context);
            // Most controls bind to the joined product table, while sqltable points at the
            // event-product row.
            sqlproduct = sqleventproduct.Join_Product();
            sqltable = sqleventproduct;
        }
        public override void ActionApply() {
            base.ActionApply();
        }
        public override void ActionDelete() {
            ExtCore.ExtCore_SqlConn sqlconn = null;
            string strDescription;

            // Nothing is checked or deleted unless the user answers OK.
            System.Windows.Forms.DialogResult dr = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, "Event product record will be deleted.  Do you wish to proceed?");
            if (dr != System.Windows.Forms.DialogResult.OK) {
                return;
            }
            TrlCore.TrlCore_SqlTable_OrderLine sqlorderline = new TrlCore.TrlCore_SqlTable_OrderLine(context);
            // Both usage counts are taken with a null connection, so they run before, and outside,
            // the audited delete transaction.
            sqlorderline.AltWhere(sqlorderline.ProductId, "=", sqlproduct.ProductId.Data);
            TrlCore.TrlCore_SqlTable_Legacy_VoterNotion sqlvoternotion;
            int intCount = sqlorderline.GetCount(null);
            if (intCount != 0) {
                ExtDeskNet.ExtDesk_Util.DisplayError("Membership item \"" + sqleventproduct.sqlproduct.Description.Text + "\" has already been used in an order.  Cannot delete.");
            } else {
                // Voter notions are counted only when no order line uses the product, and any
                // non-zero count stops the delete with an error that names the item.
                sqlvoternotion = new TrlCore.TrlCore_SqlTable_Legacy_VoterNotion(context);
                sqlvoternotion.AltWhere(sqlvoternotion.ProductId, "=", sqlproduct.ProductId.Data);
                intCount = sqlvoternotion.GetCount(null);
                if (intCount != 0) {
                    ExtDeskNet.ExtDesk_Util.DisplayError("Membership item \"" + sqleventproduct.sqlproduct.Description.Text + "\" is referenced by a voter notion record.  Cannot delete.");
                } else {
                    strDescription = "Event Product Record Deleted: " + sqleventproduct.GetDescription();
                    // BeginAuditTran opens the connection that both deletes use, logging the
                    // description against the event-product id, and CommitAuditTran below
                    // completes them as one unit.
                    sqleventproduct.BeginAuditTran(ref sqlconn, 13322, sqleventproduct.EventProductId.Data, strDescription);
                    sqleventproduct.SqlDelete(sqlconn, sqleventproduct.EventProductId.Data);
                    // The product row is deleted too only when its EventId equals the event
                    // product's EventId; otherwise only the link is removed. For example, 12 and
                    // 12 deletes both rows, while 9 and 12 deletes only the event-product row.
                    if (sqlproduct.EventId.Data == sqleventproduct.EventId.Data) {
                        sqlproduct.SqlDelete(sqlconn, sqlproduct.ProductId.Data);
                    }

                    sqleventproduct.CommitAuditTran(ref sqlconn);
                    // DeleteOccurred is set before the card closes with OK, so the parent can tell
                    // that the record was removed.
                    DeleteOccurred = true;
                    ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
                }
            }
        }
        public override void Insert_Before(ExtCore.ExtCore_SqlConn sqlconn) {
            sqleventproduct.EventId.Data = EventId;
            sqleventproduct.sqlproduct.EventId.Data = EventId;
            // 52512 is the value the developer-only Toggle Type combo labels Membership, so every
            // item created here is stored as that type, can be ordered once per order line and
            // counts as complete once ordered.
            sqleventproduct.sqlproduct.ProductTypeId.Data = 52512;
            sqleventproduct.sqlproduct.MaxOrderQuantity.Data = 1;
            sqleventproduct.sqlproduct.ConsiderCompleteWhenOrdered.Data = true;
            // The product is inserted first so that its ProductId, read back after SqlInsert, can
            // be copied onto the event-product row before that row is saved.
            sqleventproduct.sqlproduct.SqlInsert(sqlconn);
            sqleventproduct.ProductId.Data = sqleventproduct.sqlproduct.ProductId.Data;
        }
        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout) {
            int intX;
            ExtDeskNet.ExtDesk_GroupBox grpBox = null;


            // A ProductId of 0 marks a new item and gives the create caption; otherwise the
            // product description becomes the window title.
            if (sqlproduct.ProductId.Data == 0) {
                Text = "Create New Event Membership Item";
            } else {
                Text = sqlproduct.Description.Text;
            }
            AcceptButton = Button_SaveAndClose;
            CancelButton = Button_Cancel;
            layout.EventHandler_Activity = new System.EventHandler(ActionActivity);
            layout.OpenColumn();
            // The type combo appears only for developers and only for a product that already
            // exists, so they can switch the stored type among the three listed values.
            if (context.global.Developer) {
                if (sqlproduct.ProductId.Data > 0) {
                    ctlProductType = layout.CreateComboBox("[Int] Toggle Type", 240, 240, sqleventproduct.sqlproduct.ProductTypeId, true);
                    ctlProductType.Add("Membership", 52512);
                    ctlProductType.Add("Merchandise", 49187);
                    ctlProductType.Add("Ticket", 49188);
                }
            }
            // The label width is widened again before Duration Quantity because its label is
            // longer. The x and y nudges that follow pull the check boxes and the wrapped
            // grace-period text into line.
            layout.intLabelWidth = 85;
            grpBox = layout.OpenGroup("Membership Item");
            ctlDescription = layout.CreateTextBox("Description", 240, sqlproduct.Description, true);
            ctlCode = layout.CreateTextBox("Product Code", 70, sqlproduct.Code, true);
            ctlSequence = layout.CreateIntegerBox("Sequence", 70, sqleventproduct.Sequence);
            ctlUnitPrice = layout.CreateDecimalBox("Unit Price", 70, sqlproduct.UnitPrice);
            layout.y += 3;
            ctlDurationUnit = layout.CreateComboBox("Duration Unit", 70, 240, sqlproduct.DurationUnitId, false);
            layout.intLabelWidth = 95;
            ctlDurationQuantity = layout.CreateIntegerBox("Duration Quantity", 66, sqlproduct.DurationQuantity);
            layout.x += 5;
            ctlMembershipPortal = layout.CreateCheckBox("Provide membership logon access", 300, sqlproduct.MembershipPortalAccess);
            layout.NewLine();
            layout.y -= 5;
            layout.x += 5;
            ctlMembershipOnBehalfOfOrg = layout.CreateCheckBox("Membership On Behalf Of Organization", 300, sqlproduct.MembershipOnBehalfOfOrganization);
            layout.NewLine();
            layout.y -= 5;
            layout.x += 5;
            layout.CreateCheckBox("This product is private and is not to be displayed on web", 350, sqleventproduct.sqlproduct.PrivateDoNotShowOnWeb, true);
            layout.y += 3;
            layout.CreateLabel("Reinstate prior membership if the renewal falls within the allowed", 335);
            layout.NewLine();
            layout.CreateLabel("grace period of", 80);
            // Passing a null label places the box between the two labels, so the grace period
            // reads as part of the sentence, for example "grace period of 30 days".
            layout.CreateIntegerBox(null, 30, sqlproduct.MembershipBackDateGracePeriod, false);
            layout.CreateLabel(" days. Note: This will backdate the renewal", 220);
            layout.NewLine();
            layout.CreateLabel("start date to the end of the previous expiration date.", 335);
            layout.CloseGroup();
            layout.CloseColumn();

            // The duration-unit combo is filled after it is created, with one entry per row of the
            // shared table, showing Description with DurationUnitId as the value.
            TrlCore.TrlCore_SqlTable_DurationUnit sqlduration = context.global.GetDurationUnits();
            for (intX = 0; intX < sqlduration.dtable.Rows.Count; intX++) {
                sqlduration.GetData(intX);
                ctlDurationUnit.Add(sqlduration.Description.Text, sqlduration.DurationUnitId.Data);
            }
        }
        protected override void PrepareControlsAfterBind() {
        }
        public override void Select() {
            sqleventproduct.SelectColumn(sqleventproduct.EventProductId);
            sqleventproduct.SelectColumn(sqleventproduct.EventId);
            sqleventproduct.SelectColumn(sqleventproduct.ProductId);
            sqleventproduct.SelectColumn(sqleventproduct.Sequence);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.EventId);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ProductId);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ProductTypeId);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.DurationUnitId);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.DurationQuantity);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.MaxOrderQuantity);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Description);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Code);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.MembershipPortalAccess);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.MembershipOnBehalfOfOrganization);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.MembershipBackDateGracePeriod);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.UnitPrice);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ConsiderCompleteWhenOrdered);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.PrivateDoNotShowOnWeb);
        }
        public override void SetDefaultValues() {
            // New items start with duration unit 52519 and a duration quantity of 1.
            sqlproduct.DurationUnitId.AssignWithoutModify(52519);
            sqlproduct.DurationQuantity.AssignWithoutModify(1);
        }
        public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn) {
            // The product is written only when one of its fields changed, and the flags are
            // cleared afterwards so a later save does not write it again unchanged.
            if (sqleventproduct.sqlproduct.IsModified()) {
                sqleventproduct.sqlproduct.SqlUpdate(sqlconn, sqleventproduct.sqlproduct.ProductId.Data);
                sqleventproduct.sqlproduct.ResetModifiedFlags();
            }
        }
        public override void Update_Before(ExtCore.ExtCore_SqlConn sqlconn) {
        }
        /// <summary>
        /// Validate shows a message and returns 1 at the first failed check, and returns 0 when all
        /// checks pass. It reads the controls rather than the table, and only a quantity of exactly
        /// 0 fails the last check.
        /// </summary>
        public override int Validate() {
            if (ctlDescription.Text.Trim() == "") {
                ExtDeskNet.ExtDesk_Util.DisplayError("Please enter a description.");
                return 1;
            }
            if (ctlDurationUnit.SelectedIndex == -1) {
                ExtDeskNet.ExtDesk_Util.DisplayError("Please select a duration unit.");
                return 1;
            }
            if (ctlDurationQuantity.Data == 0) {
                ExtDeskNet.ExtDesk_Util.DisplayError("Please enter a positive value for the duration quantity.");
                return 1;
            }
            return 0;
        }
    }
}
