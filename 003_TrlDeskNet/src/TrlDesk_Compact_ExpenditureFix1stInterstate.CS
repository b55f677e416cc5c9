using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ExpenditureFix1stInterstate : TrlDesk_Panel_Process
    {
        ExtDesk_IntegerBox ctlExpenditureID;
        ExtDesk_IntegerBox ctlInvoiceID;
        TrlCore.TrlCore_SqlTable_Expenditure sqlexpenditure;

        public TrlDesk_Compact_ExpenditureFix1stInterstate(TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner)
            : base(context, controlOwner)
        {
            // Quasi-constructur
            sqlexpenditure = new TrlCore.TrlCore_SqlTable_Expenditure(context, true);
            WindowId = 51671;
            WindowPreferenceVersion = 1;
        }

        public override System.Windows.Forms.DialogResult ActionProcess(object sender, System.EventArgs evArgs)
        {
            sqlexpenditure.SqlRead(null, ctlExpenditureID.Data);
            if (sqlexpenditure.ExpenditureId.Data == ctlExpenditureID.Data)
            {
             var rc = ExtDesk_MessageBox.VerifyIntent(this, "About to update sqlexpenditure.  Current Value for Invoice ID:"
                    + sqlexpenditure.InvoiceId.Data.ToString()
                    + " New Value for Invoice ID:" + ctlInvoiceID.Data.ToString());
                if (rc == System.Windows.Forms.DialogResult.Cancel)
                    return System.Windows.Forms.DialogResult.Abort;

                ExtCore_SqlConn conn = null;
                sqlexpenditure.BeginAuditTran(ref conn, 0, 0, ExtCore_Debug.GetSourceLoc());
                sqlexpenditure.InvoiceId.Data = ctlInvoiceID.Data;
                sqlexpenditure.SqlUpdate(conn, sqlexpenditure.ExpenditureId.Data);
                sqlexpenditure.CommitAuditTran(ref conn);
            }
            return System.Windows.Forms.DialogResult.OK;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.OpenColumn();
            layout.CreateLabel("enter the expenditure id that you want to change the invoice id for");
            layout.NewLine();
            ctlExpenditureID = layout.CreateIntegerBox("Expenditure ID", 50);
            ctlInvoiceID = layout.CreateIntegerBox("Invoice ID", 50);
            layout.CloseColumn();
        }

        public override void VerifyParameters()
        {
        }
    }
  
}
