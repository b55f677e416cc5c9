using System;
using System.Data;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;

using TrlCore;

namespace TrlDeskNet {
    public class TrlDesk_Compact_SetSqlBackupDeleteFlag : TrlDesk_Panel_Process {
        ExtDesk_CheckBox ctlLog;
        ExtDesk_CheckBox ctlDifferential;
        ExtDesk_CheckBox ctlFull;
        ExtDesk_RadioButton ctlSet;
        ExtDesk_RadioButton ctlClear;
        public TrlCore_SqlTable_SqlBackup sqlbackup { get; set; }
        public TrlDesk_Compact_SetSqlBackupDeleteFlag (TrlCore_Context context, ExtDesk_Form frmPar)
        : base (context, frmPar)  {
            base.WindowId = 57584;
            base.WindowPreferenceVersion = 1;
        }
        public override DialogResult ActionProcess (object sender, EventArgs evArgs) {
            if (ctlLog.Checked == false &&
                ctlDifferential.Checked == false &&
                ctlFull.Checked == false)  {
                ExtDesk_Util.DisplayError ("Please select one or more of the SQL backup types");
                return DialogResult.Abort;
            }
            if (ctlSet.Checked == false &&
                ctlClear.Checked == false)  {
                ExtDesk_Util.DisplayError ("Please select whether you want to set or clear delete flag.");
                return DialogResult.Abort;
            }
            DialogResult result = ExtDesk_MessageBox.VerifyIntent (this, sqlbackup.IncludedCount + " SQL backup records may be updated.  Do you wish to proceed?");
            if (result == DialogResult.Cancel)
                return DialogResult.Abort;
            sqlbackup.EnsureDataPresentOpen ();
            sqlbackup.EnsureSelected (sqlbackup.SqlBackupId);
            sqlbackup.EnsureSelected (sqlbackup.SqlBackupTypeId);
            sqlbackup.EnsureSelected (sqlbackup.Deleted);
            sqlbackup.EnsureSelected (sqlbackup.sqlmetadatabase.LastFullSqlBackupId);
            sqlbackup.EnsureDataPresentClose ();
            if (sqlbackup.EnsureDataPresentCancelled)  
                return DialogResult.Cancel;
            if (ctlSet.Checked == true) 
                ActionProcess_Set ();
            else
                ActionProcess_Clear ();
            return DialogResult.OK;
        }
        public DialogResult ActionProcess_Set () {
            int intRow;
            int intProcessed = 0;
            SqlResult sqlresult = SqlResult.OK;
            ProgressOpen (sqlbackup.dtable.Rows.Count);
            ProgressStep ("Processing...");
            try {
                ExtCore_SqlConn sqlconn = OpenBulkConnection (sqlbackup.sqldatabase, "Set SQL delete flags");
                if (sqlconn == null)
                    return DialogResult.Cancel;
                try {
                    for (intRow = 0;  intRow < sqlbackup.dtable.Rows.Count;  intRow++)  {
                        if (ProgressForm.Cancel == true) {
                            break;
                        }
                        sqlbackup.GetData (intRow);
                        if (sqlbackup.RowIncluded == false)
                            continue;
                        if (!(sqlbackup.SqlBackupTypeId.Data == 3 && ctlLog.Checked == true) &&
                            !(sqlbackup.SqlBackupTypeId.Data == 2 && ctlDifferential.Checked == true) &&
                            !(sqlbackup.SqlBackupTypeId.Data == 1 && ctlFull.Checked == true))
                            goto NextBackup;
                        if (sqlbackup.SqlBackupTypeId.Data != 1) {
                            if (sqlbackup.sqlmetadatabase.LastFullSqlBackupId.Data == sqlbackup.SqlBackupId.Data)
                                goto NextBackup;
                        }
                        sqlresult = ExtDesk_SqlRecovery.Execute (context, this, sqlconn, (sqlconn0) => {
                            bool changed = false;
                            TrlCore_SqlTable_SqlBackup snapPriorSqlBackup = new TrlCore_SqlTable_SqlBackup (context);
                            snapPriorSqlBackup.SelectColumn (snapPriorSqlBackup.SqlBackupId);
                            snapPriorSqlBackup.SelectColumn (snapPriorSqlBackup.SqlBackupTypeId);
                            snapPriorSqlBackup.SelectColumn (snapPriorSqlBackup.Deleted);
                            snapPriorSqlBackup.SqlRead (sqlconn0, sqlbackup.SqlBackupId.Data);
                            if (snapPriorSqlBackup.SqlBackupId.Data != sqlbackup.SqlBackupId.Data)
                                throw new ExtCore_Exception ();
                            snapPriorSqlBackup.Deleted.AssignIfDifferent (true, ref changed);
                            if (changed == true) {
                                snapPriorSqlBackup.BeginAuditTran (sqlconn0, 0, 0, "Set SqlBackup delete flag");
                                snapPriorSqlBackup.SqlUpdate (sqlconn0, snapPriorSqlBackup.SqlBackupId.Data);
                                snapPriorSqlBackup.CommitAuditTran (sqlconn0);
                                bool Changed = false;
                                sqlbackup.CopySelectedIfDifferent (snapPriorSqlBackup, true, ref Changed);
                                sqlbackup.SetData ();
                            }
                            return SqlResult.OK;
                        });
                        if (sqlresult == SqlResult.Cancel)
                            break;
                        ProgressStep ("Processing...");
                        intProcessed++;
                     NextBackup:
                        ;
                    }
                }
                finally {
                    sqlconn.Close ();
                }
            }
            finally {
                ProgressClose ();
            }

            ExtCore_Util.DisplayResult (context, this, intProcessed + " SQL backup records processed.");
            return DialogResult.OK;
        }
        public DialogResult ActionProcess_Clear () {
            int intRow;
            int intProcessed = 0;
            SqlResult sqlresult = SqlResult.OK;
            ProgressOpen (sqlbackup.dtable.Rows.Count);
            ProgressStep ("Processing...");
            try {
                ExtCore_SqlConn sqlconn = OpenBulkConnection (sqlbackup.sqldatabase, "Clear SQL Backup Delete Flags");
                if (sqlconn == null)
                    return DialogResult.Cancel;
                try {
                    for (intRow = 0;  intRow < sqlbackup.dtable.Rows.Count;  intRow++)  {
                        if (ProgressForm.Cancel == true) { 
                            break;
                        }
                        sqlbackup.GetData (intRow);
                        if (sqlbackup.RowIncluded == false)
                            continue;
                        if (!(sqlbackup.SqlBackupTypeId.Data == 3 && ctlLog.Checked == true) &&
                            !(sqlbackup.SqlBackupTypeId.Data == 2 && ctlDifferential.Checked == true) &&
                            !(sqlbackup.SqlBackupTypeId.Data == 1 && ctlFull.Checked == true))
                            goto NextBackup;
                        sqlresult = ExtDesk_SqlRecovery.Execute (context, this, sqlconn, (sqlconn0) => {
                            bool changed = false;
                            TrlCore_SqlTable_SqlBackup snapPriorSqlBackup = new TrlCore_SqlTable_SqlBackup (context);
                            snapPriorSqlBackup.SelectColumn (snapPriorSqlBackup.SqlBackupId);
                            snapPriorSqlBackup.SelectColumn (snapPriorSqlBackup.Deleted);
                            snapPriorSqlBackup.SqlRead (sqlconn0, sqlbackup.SqlBackupId.Data);
                            if (snapPriorSqlBackup.SqlBackupId.Data != sqlbackup.SqlBackupId.Data)
                                throw new ExtCore_Exception ();
                            snapPriorSqlBackup.Deleted.AssignIfDifferent (false, ref changed);
                            if (changed == true) {
                                snapPriorSqlBackup.BeginAuditTran (sqlconn0, 0, 0, "Clear SqlBackup delete flag");
                                snapPriorSqlBackup.SqlUpdate (sqlconn0, snapPriorSqlBackup.SqlBackupId.Data);
                                snapPriorSqlBackup.CommitAuditTran (sqlconn0);
                                bool Changed = false;
                                sqlbackup.CopySelectedIfDifferent (snapPriorSqlBackup, true, ref Changed);
                                sqlbackup.SetData ();
                            }
                            return SqlResult.OK;
                        });
                        if (sqlresult == SqlResult.Cancel)
                            break;
                        ProgressStep ("Processing...");
                        intProcessed++;
                     NextBackup:
                        ;
                    }
                }
                finally {
                    sqlconn.Close ();
                }
            }
            finally {
                ProgressClose ();
            }

            ExtCore_Util.DisplayResult (context, this, intProcessed + " SQL backup records processed.");
            return DialogResult.OK;
        }
        protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout) {
            SetWindowTitle ("Set SQL Backup Flags");
            this.SupportsResizing = true;
            layout.OpenColumn (160);
                ///////////////////////////////////////// Column in
                layout.x += 5;  layout.xLeftMargin = layout.x;
                layout.y += 10;
                ctlSet = layout.CreateRadioButton ("Set selected SQL backup delete flags", 130, true);
                ctlSet.Height += 5;
                layout.y += 10;
                ctlClear = layout.CreateRadioButton ("Clear selected SQL backup delete flags", 130, true);
                ctlClear.Height += 25;
            layout.CloseColumn ();
            layout.OpenColumn ();
                layout.y += 5;
                layout.OpenGroup ("SQL Backup Type");
                    ctlLog = layout.CreateCheckBox ("Log", 160);
                    ctlDifferential = layout.CreateCheckBox ("Differential", 160);
                    ctlFull = layout.CreateCheckBox ("Full", 160);
                layout.CloseGroup ();
            layout.CloseColumn ();
           }
    }
}
