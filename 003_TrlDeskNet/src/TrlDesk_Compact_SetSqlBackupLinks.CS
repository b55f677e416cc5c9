using System;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;

using TrlCore;

namespace TrlDeskNet {
    public class TrlDesk_Compact_SetSqlBackupLinks : TrlDesk_Panel_Process {
        ExtDesk_CheckBox ctlMSSQL01;
        ExtDesk_CheckBox ctlMSSQL02;
        ExtDesk_CheckBox ctlJGIBSON;
        ExtDesk_CheckBox ctlJGIBSON_ExternalDisk1;
        ExtDesk_CheckBox ctlJGIBSON_ExternalDisk2;
        ExtDesk_CheckBox ctlJGIBSON_ExternalDisk3;
        ExtDesk_RadioButton ctlSet;
        ExtDesk_RadioButton ctlClear;
        string strRef1 = "BackupFunction";
        public TrlDesk_Compact_SetSqlBackupLinks (TrlCore_Context context, ExtDesk_Form frmPar)
        : base (context, frmPar)  {
            base.WindowId = 57539;
            base.WindowPreferenceVersion = 1;
        }
        public override DialogResult ActionProcess (object sender, EventArgs evArgs) {
            ExtDesk_MessageBox.DisplayWarning (this, "Review TrlDesk_Compact_SetSqlBackupLinks before using this code.");
            return DialogResult.Abort;
        }
        protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout) {
            SetWindowTitle ("Set SQL Backup Links");
            this.SupportsResizing = true;
            layout.OpenColumn (160);
                ///////////////////////////////////////// Column in
            layout.CloseColumn ();
            layout.OpenColumn ();
                ///////////////////////////////////////// Old Column 1  
            layout.CloseColumn ();
           }
    }
}
