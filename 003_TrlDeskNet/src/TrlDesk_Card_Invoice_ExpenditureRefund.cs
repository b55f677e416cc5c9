/*
 * Shows an invoice together with its refunds on a tab page named "Invoice Refunds". The invoice
 * table is the card's main table. Read selects all columns of both tables, then loads the invoice
 * row and the refund rows for it in one SQL group. PrepareControls adds no fields of its own, only
 * the tab page. Saving goes through the base class's standard update.
 */
#pragma warning disable CA1305
#pragma warning disable CA1063 // Implement IDisposable Correctly
#pragma warning disable IDE0008 // Use explicit type
#pragma warning disable IDE0052 // Remove unread private members
#pragma warning disable IDE0058 // Expression value is never used
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.SymbolStore;
using system = System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Card_Invoice_ExpenditureRefund : TrlDesk_Panel_Card
    {
        #region private members
        private ExtDesk_TabPage ctlTabPage;
        /// <summary>
        /// Holds every refund row of the invoice, loaded by SelectRowsforInvoice in Read.
        /// </summary>
        private TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund;
        private TrlCore_SqlTable_Invoice sqlinvoice;

        #endregion
        #region constructor
        public TrlDesk_Card_Invoice_ExpenditureRefund(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base(context, panelformCreator)
        {
            sqlexpenditurerefund = new TrlCore_SqlTable_ExpenditureRefund(context, true);
            sqlinvoice = new TrlCore_SqlTable_Invoice(context);

            this.WindowId = 52043;
            this.WindowPreferenceVersion = 1;
            this.IncludeTabControl = true;
            this.ShowSaveButton = true;
            this.ShowCancelButton = true;
            this.ShowSaveAndCloseButton = true;

            // The invoice, not the refund table, is the record this card saves and identifies.
            this.sqltable = sqlinvoice;
        }

        #endregion
        #region action
        public override void ActionApply()
        {
        }
        #region ActionUpdate
        /// <summary>
        /// Saving is left entirely to the base class's standard update path.
        /// </summary>
        public override void ActionUpdate()
        {
            base.StandardUpdate();
        }

        #endregion
        #region GetTransactionDescription
        /// <summary>
        /// Gives "Create Expenditure Refund" for a new record, otherwise "Update Expenditure
        /// Refund".
        /// </summary>
        public override string GetTransactionDescription()
        {
            string lrstrSqlExtra;

            if (CreateNewFlag == true) lrstrSqlExtra = "Create ";
            else lrstrSqlExtra = "Update ";


            lrstrSqlExtra += "Expenditure Refund";

            return lrstrSqlExtra;
        }

        #endregion
        #endregion

        #region PrepareControls
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            #region define controls on card
            layout.EventHandler_Activity = ActionActivity;

            layout.OpenColumn();
            layout.CloseColumn();
            #endregion
            this.ctlTabPage = this.CreateTabPage("Invoice Refunds");
        }
        #endregion
        #region methods

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }
        #region Read function

        /// <summary>
        /// Id zero returns 0 with both data tables created but empty. Otherwise both reads share
        /// the one integer parameter and run in a single SQL group. It returns 1 only when no
        /// invoice row comes back.
        /// </summary>
        public override int Read(int intId)
        {
            #region define columns from sql tables

            sqlinvoice.SelectAll();
            sqlinvoice.CreateDataTable();

            sqlexpenditurerefund.SelectAll();
            sqlexpenditurerefund.CreateDataTable();
            #endregion
            if (intId == 0) return 0;
            SqlGroupOpen();
            int intStatus;
            ExtCore_SqlParm parm;

            parm = SqlGroupAddParm_Integer(intId);
            SqlGroupRead(sqlinvoice, sqlinvoice.SelectID_New(parm));
            SqlGroupRead(sqlexpenditurerefund, sqlexpenditurerefund.SelectRowsforInvoice(parm));
            SqlGroupClose();

            sqlinvoice.RecordID = sqlinvoice.InvoiceId.Data;

            intStatus = 0;
            if (sqlinvoice.dtable.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Invoice number " + intId.ToString() + " not found.");
                intStatus = 1;
            }
            return intStatus;
        }
        #endregion

        #endregion

    }
}
