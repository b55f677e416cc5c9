using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_Compact_ClearAuditTrail
        : ExtDesk_Panel_Process
    {
        public ExtDesk_CheckBox ctlUnderstand;

        public ExtDesk_Compact_ClearAuditTrail
            (
            ExtCore_Context context,
            Control controlOwner
            )
            : base(context, controlOwner)
        {
            WindowId = 51902;
            WindowPreferenceVersion = 1;
        }

        #region ActionProcess
        public override DialogResult ActionProcess
    (
        object sender,
        System.EventArgs eventargs
    )
        {
            if (ctlUnderstand.Checked == false)
            {
                ExtDesk_Util.DisplayError("This operation irreversably clears the audit trail.  If you wish to proceed, please check the acknowledgement.");
                return DialogResult.Abort;
            }

            ExtCore_SqlTable_UpdateDetail sqltableDetail = new ExtCore_SqlTable_UpdateDetail(context);
            ExtCore_SqlTable_UpdateHeader sqltableHeader = new ExtCore_SqlTable_UpdateHeader(context);
            ExtCore_SqlTable_UpdateTransaction sqltableTransaction = new ExtCore_SqlTable_UpdateTransaction(context);

            try
            {
                string strSql = "DROP TABLE TB043256";
                sqltableTransaction.sqldatabase.ExecuteNonQuery
                (
                    null,
                    strSql
                );
            }
            catch (System.Exception)
            { }

            sqltableDetail.SqlDrop(null);
            sqltableHeader.SqlDrop(null);
            sqltableTransaction.SqlDrop(null);
            sqltableTransaction.SqlCreate(null);
            sqltableHeader.SqlCreate(null);
            sqltableDetail.SqlCreate(null);
            sqltableTransaction.CreateConstraints(null, false);
            sqltableHeader.CreateConstraints(null, false);
            sqltableDetail.CreateConstraints(null, false);
            sqltableTransaction.CreateIndexes(null, false);
            sqltableHeader.CreateIndexes(null, false);
            sqltableDetail.CreateIndexes(null, false);

            ExtCore_Util.DisplayResult(context, "The audit trail has been cleared.");

            return DialogResult.OK;
        }
        #endregion

        #region PrepareControls
        protected override void PrepareControls
        (
            ExtDesk_Panel panel,
            ExtDesk_Layout layout
        )
        {
            this.Text = "Clear Audit Trail";

            layout.OpenColumn();
            ctlUnderstand = layout.CreateCheckBox
            (
                "I understand that this operation clears the audit trails, and that this operation cannot be reversed",
                300,
                50,
                false,
                true
            );
            layout.CloseColumn();
        }
        #endregion
    }
}
