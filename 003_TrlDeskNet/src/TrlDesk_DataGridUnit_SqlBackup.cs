/*
 * Lists the SQL backups of one database in a grid, with toolbar checkboxes choosing which backup
 * types appear. The caller sets sqlmetadatabase, then calls Prepare to create the table, build the
 * columns and attach handlers. PrepareToolStrip creates the checkboxes that ActionRefresh reads,
 * and any change to them reruns ActionRefresh. Each refresh rebuilds the query for that database's
 * undeleted backups and adds a type filter unless all three types are checked. It then orders,
 * loads, and updates the totals and the caption.
 */
using System;
using System.Windows.Forms;

namespace TrlDeskNet {
    public class TrlDesk_DataGridUnit_SqlBackup : TrlDesk_DataGridUnit {
        /// <summary>
        /// Created in PrepareToolStrip. ActionRefresh reads their Checked state, so the toolbar
        /// must exist before any refresh.
        /// </summary>
        public ExtDeskNet.ExtDesk_ToolStripCheckBox ctlIncludeFull {get; set;}
        public ExtDeskNet.ExtDesk_ToolStripCheckBox ctlIncludeDifferential {get; set;}
        public ExtDeskNet.ExtDesk_ToolStripCheckBox ctlIncludeLog {get; set;}

        /// <summary>
        /// Supplied by the caller; its DatabaseId limits the rows to one database.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_MetaDatabase sqlmetadatabase {get; set;}
        public TrlCore.TrlCore_SqlTable_SqlBackup sqlbackup {get; set;}

        public TrlDesk_DataGridUnit_SqlBackup( TrlCore.TrlCore_Context context ) :
                        base(context) {
            AllowExport = true;
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowToolStrip = true;
            ShowNewButton = false;
            ShowRefreshButton = true;
            ShowIncludeColumn = true;
            ShowPivotButton = false;
            ShowSummary = true;

            ShowSortFilterFormatButtons = true;
            ShowWrapButton = false;

            MultiSelect = true;

            PrepareBase();
        }

        public override void ActionRefresh() {
            sqlbackup.SqlClear();   
            sqlbackup.VerifyColumnsInSyncWithDescriptors();
            sqlbackup.ClearUsedInSQLWhereSetting();
            sqlbackup.SelectRebuild();
            sqlbackup.VerifyColumnsInSyncWithDescriptors();

            // Base filter: only rows for the chosen database whose Deleted flag is false. The
            // previous where settings were cleared above, so filters do not pile up across
            // refreshes.
            sqlbackup.AltWhere(sqlbackup.DatabaseId, "=", sqlmetadatabase.DatabaseId.Data);
            sqlbackup.AltWhereAnd(sqlbackup.Deleted, "=", false);
            
            // Filters
            if ( ctlIncludeFull.Checked && ctlIncludeDifferential.Checked && ctlIncludeLog.Checked )
                ;
            else {
                // With all three types checked, no type filter is added. Otherwise s collects one
                // relation per checked type, joined by OR, and that expression is ANDed onto the
                // where clause. For example, Full and Log checked yields type = Full OR type =
                // Log.
                string s;

                s = "";
                
                if ( ctlIncludeFull.Checked ) s = ExtCore.ExtCore_SqlTable.StringFromRelation(context,sqlbackup.SqlBackupTypeId.SqlColName, "=", (int)TrlCore.TrlCore_Enum_SqlBackupType.Full);
                if ( ctlIncludeDifferential.Checked ) s = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context,s, sqlbackup.SqlBackupTypeId.SqlColName, "=", (int)TrlCore.TrlCore_Enum_SqlBackupType.Differential);
                if ( ctlIncludeLog.Checked ) s = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context,s, sqlbackup.SqlBackupTypeId.SqlColName, "=", (int)TrlCore.TrlCore_Enum_SqlBackupType.Log);
                
                sqlbackup.WhereAnd(s);
            }
                
            // Order
            sqlbackup.SetOrder(sqlbackup.SqlBackupId, 48683);
         
            // Load data into the flatview (after select, after order, after where)
            sqlbackup.SqlLoad(null);
         
            // Row sizing, summary totals and the record count in the caption are updated only
            // after the load.
            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Calculate();
            PrepareSummaryGrid_Size();
            SetTitle();
        }
        /***********************************************************************
        * Initialization
        ***********************************************************************/
        public void Prepare() {
            Prepare_CreateTable();
            Prepare_Format(sqlbackup);

            SetTitle();

            PrepareHandlers();
        }
        public override ExtCore.ExtCore_SqlTable Prepare_CreateTable() {
            // The backup type join supplies the Type description column.
            sqlbackup = new TrlCore.TrlCore_SqlTable_SqlBackup(context);
            sqlbackup.Join_SqlBackupType();

            sqlbackup.SetOwner(panelformOwner);

            return sqlbackup;   
        }
        public override void Prepare_SystemFormat() {
            DeleteAllColumns();

            CreateIncludeColumn();

            // File Length is the only column with a summary total.
            CreateLinkColumn(sqlbackup.SqlBackupId, "ID", 50);
	    CreateTextBoxColumn(sqlbackup.sqlbackuptype.Description, "Type", 70);
	    CreateTextBoxColumn_DateTime(sqlbackup.DateUsedInPathName, "Time");
	    CreateTextBoxColumn(sqlbackup.BackupFileName, "File Name", 400);
	    CreateTextBoxColumn_Format0(sqlbackup.FileLength, "File Length", 90);
	    ActivateSummary_Total();
        }

        public void OnCheckedChanged_BackupType( System.Object sender, System.EventArgs e) {
            // Any checkbox change reloads the list with the new type filter.
            ActionRefresh();
        }

        public override void Prepare_SystemSelect() {
            // Each selected column besides Include backs one of the grid columns built in
            // Prepare_SystemFormat.
            sqlbackup.SelectColumn(sqlbackup.Include);

            sqlbackup.SelectColumn(sqlbackup.SqlBackupId);
            sqlbackup.SelectColumn(sqlbackup.DateUsedInPathName);
            sqlbackup.SelectColumn(sqlbackup.BackupFileName);
            sqlbackup.SelectColumn(sqlbackup.FileLength);
            sqlbackup.SelectColumn(sqlbackup.sqlbackuptype.Description);
        }
        public override void PrepareToolStrip( ExtDeskNet.ExtDesk_ToolStrip toolstrip ) {
            base.PrepareToolStrip(toolstrip);
           
            //------------------------------------------------------------------
   
            base.toolstrip.AddSeparator();

            //------------------------------------------------------------------

            base.toolstrip.AddLabel("Backup Type:", "");
            ctlIncludeFull = base.toolstrip.AddCheckBox("Full", "Include full backups in list.");
            ctlIncludeDifferential = base.toolstrip.AddCheckBox("Differential", "Include differential backups in list.");
            ctlIncludeLog = base.toolstrip.AddCheckBox("Log", "Include log backups in list");

            // Log starts unchecked, so the first load shows only full and differential backups.
            // Checked is set before the handlers are registered, so these assignments do not
            // trigger a refresh.
            ctlIncludeFull.Checked = true;
            ctlIncludeDifferential.Checked = true;
            
            ctlIncludeFull.RegisterCheckedChanged    ( new System.EventHandler(OnCheckedChanged_BackupType) );
            ctlIncludeDifferential.RegisterCheckedChanged    ( new System.EventHandler(OnCheckedChanged_BackupType) );
            ctlIncludeLog.RegisterCheckedChanged ( new System.EventHandler(OnCheckedChanged_BackupType) );
        }

        public void SetTitle() {
            // For example, 5 loaded rows gives "SQL Backups [5 records found]".
            SetCaptionText("SQL Backups [" + sqlbackup.dataview.Count + " records found]");
        }
    }
}
