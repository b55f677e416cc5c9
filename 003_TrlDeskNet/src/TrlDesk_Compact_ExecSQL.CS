using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ExecSQL : TrlDesk_Panel_Process
    {
        public ExtDesk_RichTextBox ctlSQL;

        public TrlDesk_Compact_ExecSQL(TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner)
            : base(context, controlOwner)
        {
            // Quasi-constructor
            WindowId = 51670;
            WindowPreferenceVersion = 1;
        }

        public override System.Windows.Forms.DialogResult ActionProcess(object sender, System.EventArgs evArgs)
        {
            var sqlvoter = new TrlCore.TrlCore_SqlTable_Voter(context);
            ExtCore_SqlConn conn = null;
            var Title = "Execute SQL Statements";

            sqlvoter.BeginBatchAuditTran(ref conn, 0, 0, Title);
            sqlvoter.BatchBuild(ctlSQL.Text + "\n");

            var IndTimeOut = sqlvoter.sqldatabase.CommandTimeout;
            sqlvoter.sqldatabase.CommandTimeout = 1800;
            try
            {
                sqlvoter.CommitBatchAuditTran(ref conn);
            }
            finally
            {
                sqlvoter.sqldatabase.CommandTimeout = IndTimeOut;
            }

            System.Windows.Forms.MessageBox.Show("Operation submitted -- don't know result since we are not capturing return text");

            return System.Windows.Forms.DialogResult.OK;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Execute SQL Statements";
            ctlSQL = layout.CreateRichTextBox(Width - 30, 300);
            ctlSQL.AnchorAllSides();
        }
        public override void VerifyParameters()
        {
        }
    }
  
}
