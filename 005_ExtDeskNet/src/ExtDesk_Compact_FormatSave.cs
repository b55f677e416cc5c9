/*
 * Lets the user save the current column layout of a compact grid as a named format, or load a
 * saved format back into it, scoped to one owner table and location. PrepareControls lists the
 * existing formats from the format header table, and picking a list item copies its name into the
 * combo box, where the Save or Load button or a double-click picks it up. Saving writes one header
 * row and one detail row per row of datatableFormat inside an audit transaction. Loading unchecks
 * every column in compactformat, then re-checks the columns named by the detail rows and fills the
 * rows that checking appends to datatableFormat. SaveAs, TableId, LocationId, compactformat,
 * datatableFormat and sqldatabase are never assigned here, so they have to be set before the panel
 * is prepared or a format is loaded or saved.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Windows.Forms ;
using System.Data;
using ExtCore ;

namespace ExtDeskNet
{
    public class ExtDesk_Compact_FormatSave : ExtDesk_Panel_Form
    {
        /// <summary>
        /// Selects the mode. True gives a "Save Format" window with a Save button and makes
        /// double-click save; false gives "Load Format" with a Load button and makes double-click
        /// load. PrepareControls reads it, so it must be set before the controls are built.
        /// </summary>
        public bool SaveAs ;
        public ExtDesk_CheckBox ctlDetails ;
        public ExtDesk_ComboBox ctlFormatName ;
        /// <summary>
        /// Holds the grid's checked column lists, attribute tree and voter history list. Load
        /// relies on checking an item there appending a row to datatableFormat, which it then reads
        /// back as the last row.
        /// </summary>
        public ExtDesk_Compact_Format compactformat ;
        /// <summary>
        /// One row per grid column, in display order. OnClickSave_Detail saves each row with
        /// Sequence equal to its row index. CL043652 holds the column type and CL021146 the
        /// column's descriptor object.
        /// </summary>
        public ExtCore_DataTable datatableFormat ;
        public ExtDesk_ListView ctlFormatList ;

        /// <summary>
        /// Compared by reference with the context's primary database. When it is a different
        /// database, attribute and voter history columns are skipped on load and attribute columns
        /// are skipped on save.
        /// </summary>
        public ExtCore_SqlDatabase sqldatabase ;
        /// <summary>
        /// Both SQL tables are replaced with fresh instances on each Save or Load click. Load and
        /// OnClickSave_Detail read them, so they must be set before either runs.
        /// </summary>
        public ExtCore_SqlTable_FormatDetail sqlformatdetail ;
        public ExtCore_SqlTable_FormatHeader sqlformatheader ;

        public ExtDesk_ToolStripMenuItem ctlAssignGlobalDefault ;
        public ExtDesk_ToolStripMenuItem ctlAssignMyDefault ;
        public ExtDesk_ToolStripMenuItem ctlUnassignGlobalDefault ;
        public ExtDesk_ToolStripMenuItem ctlUnassignMyDefault ;
        /// <summary>
        /// Together with TableId, this scopes every lookup: the format list and the name lookups on
        /// save and load all match on this location and on OwnerTableId equal to TableId.
        /// </summary>
        public int LocationId ;
        public int TableId ;

        public ExtDesk_Compact_FormatSave(ExtCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51919 ;
            WindowPreferenceVersion = 1 ;
        }
        /// <summary>
        /// Rebuilds compactformat and datatableFormat from the header already read into
        /// sqlformatheader. First every checked column, attribute and election is unchecked, and
        /// the leftover rows are validated. Then the detail rows are read in order and each one is
        /// checked back on, which appends a row that is filled from the detail record. The
        /// unchecking must come first, because the re-check loop only ever reads the last row of
        /// datatableFormat.
        /// </summary>
        public void Load()
        {
            int intPosit ;

            ExtDesk_TreeGridNode treenodeFind ;

            ExtDesk_ListBoxItem itemCheck ;
            ExtDesk_ListBoxItem itemFind ;

            ExtDesk_CheckedListBox checkedlistboxColumns ;
            int intPosInList;
            string strJoinPath ;

            DataRow rowTypeLoad;

            ExtCore_DescObj descobjLoad ;
            int intCount ;

            // The data table and the checked lists are checked against each other at the start,
            // after each uncheck, after each stage and at the end. A mismatch is therefore
            // reported with the place where it first appears.
            compactformat.VerifyDataTableInSyncWithCheckedLists(ExtCore_Debug.GetSourceLoc("Load", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", 61)) ;


            // Uncheck currenty checked items

            compactformat.BypassIdentityColumnCheck = true ;

            // Checked state is read from FullList, but the uncheck goes through the Items index
            // found by ID. Both must refer to the same item object; a missing ID or a different
            // object throws.
            foreach (ExtDesk_GroupPanel_GeneralExport_Columns groupToUncheck in compactformat.GroupPanelColumnsList)              {
                checkedlistboxColumns = groupToUncheck.ctlColumns.checkedlistbox ;

                for (intPosInList=0 ; intPosInList<checkedlistboxColumns.FullList.Count ; intPosInList++) {
                    itemCheck = (ExtDesk_ListBoxItem) checkedlistboxColumns.FullList[intPosInList] ;

                    if (itemCheck.Checked) {
                        intPosit = checkedlistboxColumns.FindIndex_Id(itemCheck.ID) ;
                        if (intPosit == -1) {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  80) ;
                        }
                        if (checkedlistboxColumns.Items[intPosit] != itemCheck) {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  84) ;
                        }

                        // After unchecking, the item's own Checked flag is refreshed from the list
                        // box and must now be false, or an exception is thrown.
                        checkedlistboxColumns.SetItemChecked(intPosit, false) ;
                        itemCheck.Checked = checkedlistboxColumns.GetItemChecked(intPosit) ;
                        if (itemCheck.Checked)  {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  88) ;
                        }
                        compactformat.VerifyDataTableInSyncWithCheckedLists(ExtCore_Debug.GetSourceLoc("Load", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", 89) + "\n" + itemCheck.GetDescription()) ;
                    }
                }
            }
            compactformat.VerifyDataTableInSyncWithCheckedLists(ExtCore_Debug.GetSourceLoc("Load", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", 114)) ;


            compactformat.BypassIdentityColumnCheck = false ;

            // The unchecked handlers are cleared, attached only for the UnCheckAll call, then
            // cleared again. compactformat therefore sees these unchecks, and later unchecks no
            // longer reach it through these delegates.
            if (compactformat.ctlAttributes != null) {
                compactformat.ctlAttributes.treegridview.NodeUnchecked = null ;
                compactformat.ctlAttributes.treegridview.NodeUnchecked_IncludeDate = null ;
                compactformat.ctlAttributes.treegridview.NodeUnchecked_IncludeNote = null ;

                compactformat.ctlAttributes.treegridview.NodeUnchecked += compactformat.OnNodeUnchecked ;
                compactformat.ctlAttributes.treegridview.NodeUnchecked_IncludeDate += compactformat.OnNodeUnchecked_IncludeDate ;
                compactformat.ctlAttributes.treegridview.NodeUnchecked_IncludeNote += compactformat.OnNodeUnchecked_IncludeNote ;

                compactformat.ctlAttributes.UnCheckAll();

                compactformat.ctlAttributes.treegridview.NodeUnchecked = null ;
                compactformat.ctlAttributes.treegridview.NodeUnchecked_IncludeDate = null ;
                compactformat.ctlAttributes.treegridview.NodeUnchecked_IncludeNote = null ;
            }
            if (compactformat.ctlVoterHistory != null)  {
                compactformat.ctlVoterHistory.UnCheckAll() ;
            }


            compactformat.VerifyDataTableInSyncWithCheckedLists(ExtCore_Debug.GetSourceLoc("Load", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", 144)) ;


            // compactformat events are switched off before the saved columns are checked back on.
            compactformat.EnableEvents = false ;

            // Once everything is unchecked, each remaining row must hold 43698 in CL043652. Any
            // other value throws with the row's CL043655 text, the format name and the row count.
            foreach (DataRow rowColumn in datatableFormat.Rows) {
                if ((int) rowColumn["CL043652"] != 43698) {
                    throw new ExtCore_Exception("column = " + (string) rowColumn["CL043655"] + ", formatheader.name = " + sqlformatheader.Name.Text + ", count = " + datatableFormat.Rows.Count.ToString(), "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  151) ;
                }
            }


            compactformat.VerifyAllColumnsInRemoveList() ;

            // Preset Event Handlers

            if (compactformat.ctlAttributes != null) {
                // Attached for the re-check loop, so that checking an attribute node adds its row
                // to datatableFormat. The loop's end sets them back to null.
                compactformat.ctlAttributes.treegridview.NodeChecked += compactformat.OnNodeChecked ;
                compactformat.ctlAttributes.treegridview.NodeChecked_IncludeDate += compactformat.OnNodeChecked_IncludeDate ;
                compactformat.ctlAttributes.treegridview.NodeChecked_IncludeNote += compactformat.OnNodeChecked_IncludeNote ;
            }

            // Load Detail Columns

            sqlformatdetail.AltWhere(sqlformatdetail.FormatHeaderId, "=", sqlformatheader.FormatHeaderId.Data) ;

            sqlformatdetail.strOrder = "CL043630" ;
            sqlformatdetail.SqlLoad(null) ;

            // Carries the descriptor found by the case below into the shared row-filling code
            // after the switch.
            descobjLoad = null ;

            for (intCount=0 ; intCount<sqlformatdetail.dtable.Rows.Count ; intCount++) {
                sqlformatdetail.GetData(intCount) ;

                switch ((ExtCore_FormatColumnType) sqlformatdetail.ColumnType.Data) {
                // Fixed Column Type ---------------------------
                case ExtCore_FormatColumnType.Button :
                    continue;

                // Standard Column Type ------------------------
                case ExtCore_FormatColumnType.Column :

                    // An empty JoinPath is passed as null. CheckId returning null means the column
                    // is not available, and that detail row is dropped without error.
                    strJoinPath = null ;
                    if (sqlformatdetail.JoinPath.Text != "" ) {
                        strJoinPath = sqlformatdetail.JoinPath.Text ;
                    }

                    itemFind = compactformat.CheckId(strJoinPath, sqlformatdetail.ColumnId.Data) ;
                    if (itemFind == null) {
                        continue ;
                    }

                    // The last row of datatableFormat is taken as the row for this column, and its
                    // descriptor comes from the found item's Tag.
                    rowTypeLoad = datatableFormat.Rows[datatableFormat.Rows.Count-1] ;

                    descobjLoad = (ExtCore_DescObj) itemFind.Tag ;
                    break ;

                // Attribute Column Type -----------------------
                case ExtCore_FormatColumnType.Attribute :
                    // Attribute columns load only against the primary database and only when the
                    // attribute tree exists; otherwise the row is dropped. A GroupTableId other
                    // than 43303 throws.
                    if (sqldatabase != context.global.sqldatabasePrimary) { continue ; }
                    if (compactformat.ctlAttributes == null) { continue ; }
                    if (sqlformatdetail.GroupTableId.Data != 43303) {
                        throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  197) ;
                    }

                    // Attribute IDs with no node in the tree, or that point at a folder, are
                    // dropped.
                    treenodeFind = compactformat.ctlAttributes.treegridview.FindNode(sqlformatdetail.AttributeId.Data) ;
                    if (treenodeFind == null || treenodeFind.IsFolder) {
                        continue ;
                    }

                    // The subtype picks which checkbox of the node is set and which node tag
                    // identifies the field descriptor: Setting uses Check and Tag2, Date uses
                    // Check_IncludeDate and Tag3, and Value uses Check_IncludeValue and Tag4. In
                    // each case the appended row's CL043651 must equal AttributeId. Any other
                    // subtype throws.
                    switch ((ExtCore_Enum_AttributeSubType) sqlformatdetail.AttributeSubType.Data) {
                    case ExtCore_Enum_AttributeSubType.Setting :
                        treenodeFind.Check(true) ;
                        rowTypeLoad = datatableFormat.Rows[datatableFormat.Rows.Count-1] ;
                        if ((int) rowTypeLoad["CL043651"] != sqlformatdetail.AttributeId.Data) {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  209) ;
                        }

                        // Linear search of sqltableCurrent.FieldList for the descriptor whose Tag
                        // is the very object in the node's tag. The casts to object make ==
                        // compare references.
                        for (intPosit=0 ; intPosit<compactformat.sqltableCurrent.FieldList.Count ; intPosit++) {
                            descobjLoad = compactformat.sqltableCurrent.FieldList[intPosit] ;
                            if ((object) descobjLoad.Tag == (object) treenodeFind.Tag2) {
                                break ;
                            }
                        }
                        break ;
                    case ExtCore_Enum_AttributeSubType.Date :
                        treenodeFind.Check_IncludeDate(true) ;
                        rowTypeLoad = datatableFormat.Rows[datatableFormat.Rows.Count-1] ;
                        if ((int) rowTypeLoad["CL043651"] != sqlformatdetail.AttributeId.Data) {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  222) ;
                        }

                        for (intPosit=0 ; intPosit<compactformat.sqltableCurrent.FieldList.Count ; intPosit++) {
                            descobjLoad = compactformat.sqltableCurrent.FieldList[intPosit] ;
                            if ((object) descobjLoad.Tag == (object) treenodeFind.Tag3) {
                                break ;
                            }
                        }
                        break ;
                    case ExtCore_Enum_AttributeSubType.Value :
                        treenodeFind.Check_IncludeValue(true) ;
                        rowTypeLoad = datatableFormat.Rows[datatableFormat.Rows.Count-1] ;
                        if ((int) rowTypeLoad["CL043651"] != sqlformatdetail.AttributeId.Data) {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  236) ;
                        }

                        for (intPosit=0 ; intPosit<compactformat.sqltableCurrent.FieldList.Count ; intPosit++) {
                            descobjLoad = compactformat.sqltableCurrent.FieldList[intPosit] ;
                            if ((object) descobjLoad.Tag == (object) treenodeFind.Tag4) {
                                break ;
                            }
                        }
                        break ;
                    default :
                        throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  246) ;
                    }
                    break ;
                // Voter History Column Type -------------------
                case ExtCore_FormatColumnType.History :
                    // History columns have the same gating as attributes: primary database only,
                    // voter history list present, and a GroupTableId of exactly 5869, or an
                    // exception is thrown.
                    if(sqldatabase != context.global.sqldatabasePrimary) { continue ; }
                    if(compactformat.ctlVoterHistory == null) { continue ; }
                    if (sqlformatdetail.GroupTableId.Data != 5869) {
                        throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  256) ;
                    }

                    // An election not in the list is dropped. After the check, the descriptor is
                    // read from compactformat.descobjSetOnCheck, and the appended row's CL043651
                    // must equal ElectionId.
                    intPosit = compactformat.ctlVoterHistory.FindIndex_Id(sqlformatdetail.ElectionId.Data) ;

                    if (intPosit == -1)  {
                        continue ;
                    }

                    compactformat.ctlVoterHistory.SetItemChecked(intPosit, true) ;
                    descobjLoad = compactformat.descobjSetOnCheck ;

                    rowTypeLoad = datatableFormat.Rows[datatableFormat.Rows.Count-1] ;
                    if ((int) rowTypeLoad["CL043651"] != sqlformatdetail.ElectionId.Data) {
                        throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  266) ;
                    }
                    break ;
                // Unknown -------------------------------------
                default :
                    // Unknown column types throw rather than being skipped, so a detail row of a
                    // newer type stops the whole load.
                    throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "Load",  270) ;
                }

                // Shared fill for every type that reaches here: the descriptor goes into CL021146
                // and is passed to SetType. The detail fields then go into the same columns that
                // OnClickSave_Detail reads back.
                rowTypeLoad["CL021146"] = descobjLoad ;

                compactformat.SetType(descobjLoad, rowTypeLoad) ;
                rowTypeLoad["CL043652"] = sqlformatdetail.ColumnType.Data ;
                rowTypeLoad["CL010914"] = sqlformatdetail.FormatCode.Data ;

                // Three stored date patterns become .NET standard format strings: "MM/DD/YYYY" to
                // "d" (short date), "MM/DD/YY HH:MM" to "g" (short date, short time) and "MM/DD/YY
                // HH:MM:SS" to "G" (short date, long time). Anything else is used as stored.
                // Saving writes CL043638 unchanged, so a loaded "MM/DD/YYYY" is saved back as "d".
                if (sqlformatdetail.FormatString.Text == "MM/DD/YYYY") {
                    rowTypeLoad["CL043638"] = "d" ;
                }
                else if (sqlformatdetail.FormatString.Text == "MM/DD/YY HH:MM") {
                    rowTypeLoad["CL043638"] = "g" ;
                }
                else if (sqlformatdetail.FormatString.Text == "MM/DD/YY HH:MM:SS") {
                    rowTypeLoad["CL043638"] = "G" ;
                }
                else {
                    rowTypeLoad["CL043638"] = sqlformatdetail.FormatString.Text ;
                }
                rowTypeLoad["CL043659"] = sqlformatdetail.GroupTableId.Data ;

                // CL043651 holds the election ID for history columns and the attribute ID for
                // every other type. OnClickSave_Detail reads it back into ElectionId or
                // AttributeId depending on the type.
                if (sqlformatdetail.ColumnType.Data == (int) ExtCore_FormatColumnType.History) {
                    rowTypeLoad["CL043651"] = sqlformatdetail.ElectionId.Data ;
                }
                else {
                    rowTypeLoad["CL043651"] = sqlformatdetail.AttributeId.Data ;
                }

                rowTypeLoad["CL048627"] = sqlformatdetail.AttributeSubType.Data ;
                rowTypeLoad["CL043617"] = sqlformatdetail.Heading.Text;
                rowTypeLoad["CL043643"] = sqlformatdetail.Frozen.Data;
                rowTypeLoad["CL010917"] = sqlformatdetail.Visible.Data ;
                rowTypeLoad["CL052884"] = sqlformatdetail.Wrap.Data ;
                rowTypeLoad["CL043614"] = sqlformatdetail.Updatable.Data;
                rowTypeLoad["CL043615"] = sqlformatdetail.Width.Data;

                // Filter settings are loaded only when the descriptor supports a user filter. Null
                // dates, zero IDs and empty SQL are not copied into the row, and
                // OnClickSave_Detail writes a filter column only when it is not DBNull.
                if (descobjLoad.SupportsUserFilter) {
                    rowTypeLoad["CL049053"] = "Filter" ;

                    rowTypeLoad["CL049934"] = sqlformatdetail.WhereDateSelection.Data ;
                    rowTypeLoad["CL054007"] = sqlformatdetail.WhereDateFixed.Data ;
                    if (!sqlformatdetail.WhereDateFrom.NullValue) { rowTypeLoad["CL049030"] = sqlformatdetail.WhereDateFrom.Data ; }
                    if (!sqlformatdetail.WhereDateTo.NullValue) { rowTypeLoad["CL049031"] = sqlformatdetail.WhereDateTo.Data ; }
                    if (sqlformatdetail.WhereCommitteeId.Data != 0) { rowTypeLoad["CL049032"] = sqlformatdetail.WhereCommitteeId.Data ; }
                    if (sqlformatdetail.WhereEmailCampaignId.Data != 0) { rowTypeLoad["CL051105"] = sqlformatdetail.WhereEmailCampaignId.Data ; }
                    if (sqlformatdetail.WhereElectionId.Data != 0) { rowTypeLoad["CL049033"] = sqlformatdetail.WhereElectionId.Data ; }
                    if (sqlformatdetail.WhereEventId.Data != 0) { rowTypeLoad["CL049034"] = sqlformatdetail.WhereEventId.Data ; }
                    if (sqlformatdetail.WhereSQL.Text != "") { rowTypeLoad["CL049035"] = sqlformatdetail.WhereSQL.Text ; }
                }

                if (sqlformatdetail.Derivation.Text != "") { rowTypeLoad["CL052759"] = sqlformatdetail.Derivation.Text ; }
            }

            // The checked handlers are released after the loop, so later checks by the user no
            // longer call them through these delegates.
            if (compactformat.ctlAttributes != null) {
                compactformat.ctlAttributes.treegridview.NodeChecked = null ;
                compactformat.ctlAttributes.treegridview.NodeChecked_IncludeDate = null ;
                compactformat.ctlAttributes.treegridview.NodeChecked_IncludeNote = null ;
            }
            compactformat.VerifyDataTableInSyncWithCheckedLists(ExtCore_Debug.GetSourceLoc("Load", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", 338)) ;
        }

        /// <summary>
        /// Details view shows all three headers (name, created, usage); List view shows only the
        /// names.
        /// </summary>
        public void OnCheckChanged(object sender, EventArgs evArgs)
        {
            if (ctlDetails.Checked) {
                ctlFormatList.View = View.Details ;
            }   else    {
                ctlFormatList.View = View.List ;
            }
        }
        /// <summary>
        /// Deletes the format selected in the list after three checks: it still exists, no user has
        /// it as their default, and the user confirms.
        /// </summary>
        public void OnClickDelete(object sender, EventArgs evArgs)
        {
            ExtCore_SqlConn sqlconn ;
            ExtCore_SqlTable_FormatHeader formatheader ;
            ExtCore_SqlTable_FormatDetail formatdetail ;
            ListViewItem litem;
            string sarrData;
            int intId;
            int intCount;

            sqlconn = null;

            litem = ctlFormatList.GetItem();
            if (litem == null) {
                return;
            }

            // The Tag is the FormatHeaderId stored by PrepareControls_AddFormatItems_Detail.
            intId = (int) litem.Tag ;

            formatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary) ;

            formatheader.SelectColumn(formatheader.FormatHeaderId);
            formatheader.SelectColumn(formatheader.UseCount);
            formatheader.SelectColumn(formatheader.Name);

            // SqlReadConditional returns 0 when the row is found. Any other value is reported as
            // already deleted, which can happen if the row was removed after the list was filled.
            intCount = formatheader.SqlReadConditional(null, intId);
            if (intCount != 0) {
                ExtDesk_Util.DisplayError("Format \"" + litem.Text + "\" appears to have already been deleted.");
                return ;
            }

            // A non-zero UseCount blocks the delete. The list shows the same count as "Default for
            // N user(s)".
            if (formatheader.UseCount.Data != 0)
            {
                ExtDesk_Util.DisplayError("Format \"" + formatheader.Name.Text + "\" is currently in use -- cannot be deleted.") ;
                return ;
            }

            if (ExtDesk_MessageBox.VerifyIntent(this, "Format \"" + litem.Text + "\" will be deleted.") == DialogResult.Cancel)
            {
                return ;
            }

            formatdetail = new ExtCore_SqlTable_FormatDetail(context, context.global.sqldatabasePrimary);

            sarrData = "Delete Format: " + formatheader.Name.Text + " [" + formatheader.FormatHeaderId.Data.ToString() + "]";
            // The audit description names the format and its ID: a format "Weekly" with ID 12
            // gives "Delete Format: Weekly [12]". The detail rows and then the header are deleted
            // on the connection opened here, before CommitAuditTran.
            formatheader.BeginAuditTran(ref sqlconn, 43618, formatheader.FormatHeaderId.Data, sarrData);

            formatdetail.DeleteRowsForHeader(sqlconn, formatheader.FormatHeaderId.Data);

            formatheader.SqlDelete(sqlconn, formatheader.FormatHeaderId.Data);

            formatheader.CommitAuditTran(ref sqlconn);

            // The list view is updated only after the commit has returned.
            ctlFormatList.Items.Remove(litem) ;
        }
        public void OnClickLoad(object sender, EventArgs evArgs)
        {
            if (ctlFormatName.Text == "") {
                System.Windows.Forms.MessageBox.Show("Please select an existing format specification or click Cancel.");
                return ;
            }

            // The name is looked up within this TableId and LocationId. ReadConditional returns 0
            // when a header is found and leaves it in sqlformatheader for Load.
            sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary, true) ;

            if (sqlformatheader.ReadConditional(null, TableId, LocationId, ctlFormatName.Text) != 0) {
                System.Windows.Forms.MessageBox.Show("Format specification \"" + ctlFormatName.Text + "\" not found.");
                return ;
            }

            // A fresh detail table is made before Load, which queries it for this header's rows.
            sqlformatdetail = new ExtCore_SqlTable_FormatDetail(context, context.global.sqldatabasePrimary, true) ;

            Load();

            ReturnToParentForm(DialogResult.OK);
        }
        public void OnClickRename(object sender, EventArgs evArgs)
        {
            ExtDesk_Compact_FormatRename formatrename ;
            ListViewItem litem;

            litem = ctlFormatList.GetItem() ;
            if (litem == null) {
                return ;
            }

            // The rename dialog receives the selected list item and the same table and location
            // scope. Its resources are freed once the modal dialog returns.
            formatrename = new ExtDesk_Compact_FormatRename(context, this, litem, TableId, LocationId) ;
            formatrename.LaunchAsModalDialog() ;
            formatrename.FreeResources() ;
        }
        /// <summary>
        /// Saves datatableFormat under the name in the combo box. An existing name is replaced
        /// after confirmation by updating its header and rewriting all of its detail rows; a new
        /// name gets a new header row. Both paths run in one audit transaction.
        /// </summary>
        public void OnClickSave(object sender, EventArgs evArgs)
        {
            ExtCore_SqlConn sqlconn ;

            DialogResult dialogresult;
            bool blUpdate ;
            string strData ;

            sqlconn = null ;

            if (ctlFormatName.Text == "") {
                System.Windows.Forms.MessageBox.Show("Format name required.");
                return ;
            }

            sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary, true) ;

            blUpdate = false ;

            // A 0 result means the name already exists. The user must confirm the replace, and
            // Cancel returns before anything is written.
            if (sqlformatheader.ReadConditional(null, TableId, LocationId, ctlFormatName.Text) == 0) {
                dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "Format \"" + ctlFormatName.Text + "\" already exists.  Do you want to replace existing format?") ;
                if (dialogresult == DialogResult.Cancel) {
                    return ;
                }

                blUpdate = true ;
            }

            sqlformatdetail = new ExtCore_SqlTable_FormatDetail(context, context.global.sqldatabasePrimary, true) ;

            // The name is read again on the transaction's connection. If the format disappeared
            // after the prompt, blUpdate falls back to false and a new format is created instead.
            sqlformatheader.BeginAuditTran(ref sqlconn, 0, 0, null) ;

            if (sqlformatheader.ReadConditional(sqlconn, TableId, LocationId, ctlFormatName.Text) != 0) {
                blUpdate = false ;
            }

            // The header keeps its ID. Every old detail row is deleted before the rows are
            // rewritten, so columns no longer in datatableFormat do not linger.
            if (blUpdate) {
                sqlformatheader.SqlUpdate(sqlconn, sqlformatheader.FormatHeaderId.Data) ;
                sqlformatdetail.DeleteRowsForHeader(sqlconn, sqlformatheader.FormatHeaderId.Data) ;

                OnClickSave_Detail(sqlconn) ;

                strData = "Updated Format: " + sqlformatheader.GetDescription() ;
                sqlformatheader.CommitAuditTran(ref sqlconn, 43618, sqlformatheader.FormatHeaderId.Data, strData) ;
            }   else    {
                // The owner, location, name, creation time and creating user are filled before the
                // insert. OnClickSave_Detail runs after SqlInsert because every detail row takes
                // sqlformatheader.FormatHeaderId.
                sqlformatheader.OwnerTableId.Data = TableId ;
                sqlformatheader.LocationId.Data = LocationId ;
                sqlformatheader.Name.Text = ctlFormatName.Text ;
                sqlformatheader.DateCreated.Data = System.DateTime.Now ;
                sqlformatheader.CreateUserId.Data = context.global.LogonUserIdFromUserTable ;

                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnClickSave", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", 493) + " - user = " + sqlformatheader.CreateUserId.Data.ToString()) ;

                sqlformatheader.SqlInsert(sqlconn) ;

                OnClickSave_Detail(sqlconn) ;

                strData = "Created Format: " + sqlformatheader.GetDescription() ;
                sqlformatheader.CommitAuditTran(ref sqlconn, 43618, sqlformatheader.FormatHeaderId.Data, strData) ;
            }

            // The result is reported and the window closes with OK only after the commit.
            ExtCore_Util.DisplayResult(context, "Format \"" + ctlFormatName.Text + "\" saved.") ;

            ReturnToParentForm(DialogResult.OK);
        }
        /// <summary>
        /// Writes one detail record per datatableFormat row on the caller's transaction connection,
        /// using sqlformatheader.FormatHeaderId as the parent ID.
        /// </summary>
        public void OnClickSave_Detail(ExtCore_SqlConn sqlconn)
        {
            int intColNum;
            int intType;

            DataRow rowColumn;
            ExtCore_DescObj descobj;

            for (intColNum=0 ; intColNum<datatableFormat.Rows.Count ; intColNum++)
            {
                rowColumn = datatableFormat.Rows[intColNum];

                intType = (int) rowColumn["CL043652"];

                // Attribute rows are not saved when sqldatabase is not the primary database,
                // matching Load, which drops them in that case.
                if (intType == (int) ExtCore_FormatColumnType.Attribute && sqldatabase != context.global.sqldatabasePrimary) {
                    continue;
                }

                // JoinPath, the attribute and election fields and the filter fields are set only
                // for some rows, so the record is initialised again before each row is filled.
                sqlformatdetail.SqlInitialize();

                // Button rows have no descriptor and carry only their type, header ID and layout
                // fields. Every other row must have a descriptor with an OwnerTable, or an
                // exception is thrown.
                if (intType != (int) ExtCore_FormatColumnType.Button) {
                    descobj = (ExtCore_DescObj) rowColumn["CL021146"];
                    if (descobj == null) {
                        throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "OnClickSave_Detail", 526) ;
                    }
                    if (descobj.OwnerTable == null) {
                        throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_FormatSave.CS", "OnClickSave_Detail", 528) ;
                    }

                    // Rows whose descriptor is flagged TemporaryUse_DoNotSaveInFormat are skipped.
                    // Sequence still uses the row index, so if row 1 is skipped, rows 0 and 2 are
                    // saved with Sequence 0 and 2.
                    if (descobj.TemporaryUse_DoNotSaveInFormat) {
                        continue ;
                    }

                    if (descobj.OwnerTable.JoinPath != null) {
                        sqlformatdetail.JoinPath.Text = descobj.OwnerTable.JoinPath ;
                    }

                    // JoinPath and ColumnId are the pair that Load hands back to CheckId to find
                    // the column again.
                    sqlformatdetail.ColumnId.Data = descobj.ColumnId ;
                }
                sqlformatdetail.ColumnType.Data = intType ;

                sqlformatdetail.FormatHeaderId.Data = sqlformatheader.FormatHeaderId.Data;

                // These columns are cast directly, so they must be filled in every row; a DBNull
                // value there makes the cast throw InvalidCastException.
                sqlformatdetail.FormatCode.Data = (int) rowColumn["CL010914"];
                sqlformatdetail.FormatString.Text = (string) rowColumn["CL043638"];

                if (intType == (int) ExtCore_FormatColumnType.Attribute) {
                    sqlformatdetail.GroupTableId.Data = (int) rowColumn["CL043659"];
                    sqlformatdetail.AttributeId.Data = (int) rowColumn["CL043651"];
                    sqlformatdetail.AttributeSubType.Data = (int) rowColumn["CL048627"];
                }
                else if (intType == (int) ExtCore_FormatColumnType.History) {
                    sqlformatdetail.GroupTableId.Data = (int) rowColumn["CL043659"];
                    sqlformatdetail.ElectionId.Data = (int) rowColumn["CL043651"];
                }
                sqlformatdetail.Heading.Text = (string) rowColumn["CL043617"];
                // The row index is stored as Sequence, which keeps the column display order.
                sqlformatdetail.Sequence.Data = intColNum;
                sqlformatdetail.Frozen.Data = (bool) rowColumn["CL043643"];
                sqlformatdetail.Updatable.Data = (bool) rowColumn["CL043614"];
                sqlformatdetail.Visible.Data = (bool) rowColumn["CL010917"];
                sqlformatdetail.Wrap.Data = (bool) rowColumn["CL052884"];
                sqlformatdetail.Width.Data = (int) rowColumn["CL043615"];

                // Filter and derivation columns are copied only when they are not DBNull,
                // mirroring Load, which leaves them unset when empty.
                if (rowColumn["CL049934"] != System.DBNull.Value) { sqlformatdetail.WhereDateSelection.Data = (int) rowColumn["CL049934"] ; }
                if (rowColumn["CL054007"] != System.DBNull.Value) { sqlformatdetail.WhereDateFixed.Data = (bool) rowColumn["CL054007"] ; }
                if (rowColumn["CL049030"] != System.DBNull.Value) { sqlformatdetail.WhereDateFrom.Data = (DateTime) rowColumn["CL049030"] ; }
                if (rowColumn["CL049031"] != System.DBNull.Value) { sqlformatdetail.WhereDateTo.Data = (DateTime) rowColumn["CL049031"] ; }
                if (rowColumn["CL049032"] != System.DBNull.Value) { sqlformatdetail.WhereCommitteeId.Data = (int) rowColumn["CL049032"] ; }
                if (rowColumn["CL051105"] != System.DBNull.Value) { sqlformatdetail.WhereEmailCampaignId.Data = (int) rowColumn["CL051105"] ; }
                if (rowColumn["CL049033"] != System.DBNull.Value) { sqlformatdetail.WhereElectionId.Data = (int) rowColumn["CL049033"] ; }
                if (rowColumn["CL049034"] != System.DBNull.Value) { sqlformatdetail.WhereEventId.Data = (int) rowColumn["CL049034"] ; }
                if (rowColumn["CL049035"] != System.DBNull.Value) { sqlformatdetail.WhereSQL.Text = (string) rowColumn["CL049035"] ; }

                if (rowColumn["CL052759"] != System.DBNull.Value) { sqlformatdetail.Derivation.Text = (string) rowColumn["CL052759"] ; }

                sqlformatdetail.SqlInsert(sqlconn);
            }
        }
        public void OnColumnClick(object sender, ExtCore_ColumnClickEventArgs columnclickeventargs)
        {

        }
        /// <summary>
        /// Double-click acts on the name already copied into the combo box by
        /// OnSelectedIndexChanged: it saves in SaveAs mode and loads otherwise.
        /// </summary>
        public void OnDoubleClick(object sender, EventArgs evArgs)
        {
            if (SaveAs) {
                OnClickSave(sender, evArgs);
            }   else    {
                OnClickLoad(sender, evArgs);
            }
        }
        /// <summary>
        /// Loads the format named in the combo box, like OnClickLoad, but without the check for an
        /// empty name and without creating a new sqlformatdetail.
        /// </summary>
        public void OnDoubleClick_Open(object sender, EventArgs evArgs)
        {
            sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary, true) ;

            if (sqlformatheader.ReadConditional(null, TableId, LocationId, ctlFormatName.Text) != 0) {
                System.Windows.Forms.MessageBox.Show("Format \"" + ctlFormatName.Text + "\" not found.");
                return ;
            }

            Load();

            ReturnToParentForm(DialogResult.OK);
        }
        /// <summary>
        /// MultiSelect is off, so at most one item is selected. SubItems[0] is the item's own text,
        /// the format name, and copying it lets Save and Load act on the selection.
        /// </summary>
        public void OnSelectedIndexChanged(object sender, EventArgs eventargs)
        {
            if (ctlFormatList.SelectedItems.Count == 0) {
                return ;
            }
            System.Windows.Forms.ListViewItem.ListViewSubItem lvsiName = ctlFormatList.SelectedItems[0].SubItems[0];

            ctlFormatName.Text = lvsiName.Text;
        }
        /// <summary>
        /// Builds a title and accept button that depend on SaveAs, a name combo box over a list of
        /// existing formats, a Details toggle and a Delete or Rename context menu on the list.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ImageList imagelistSmall ;

            imagelistSmall = new System.Windows.Forms.ImageList() ;

            if (SaveAs) {
                Text = "Save Format" ;
            }   else    {
                Text = "Load Format" ;
            }
            SupportsResizing = true ;

            // New Row

            layout.OpenColumn(60);

            // The combo box is editable, so Save can take a new name. Its autocomplete suggests
            // from its own items, which PrepareControls_AddFormatItems_Detail fills with each
            // format name.
            ctlFormatName = layout.CreateComboBox("Name", 225, 255);
            ctlFormatName.DropDownStyle = ComboBoxStyle.DropDown;
            ctlFormatName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            ctlFormatName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            ctlFormatName.Sorted = true;

            layout.y+=5;

            // Single-selection, full-row list anchored on all sides, so it grows with the window
            // since SupportsResizing is on. It opens in List view until Details is ticked.
            ctlFormatList = layout.CreateListView(360, 160) ;
            ctlFormatList.AnchorAllSides();
            ctlFormatList.FullRowSelect = true;
            ctlFormatList.HideSelection = false;
            ctlFormatList.AllowColumnReorder = true;
            ctlFormatList.MultiSelect = false;
            ctlFormatList.Name = "listviewFormatSave" ;
            ctlFormatList.TabIndex = 0 ;

            ctlFormatList.View = System.Windows.Forms.View.List;
            ctlFormatList.Scrollable = true;
            ctlFormatList.GridLines = true ;
            ctlFormatList.AddHeader("Format Name",150);
            ctlFormatList.AddHeader("Created",80);
            ctlFormatList.AddHeader("Usage",120);

            // The one icon added here is image index 0, which every format item uses.
            imagelistSmall.Images.Add(ExtDesk_Icon.table16) ;
            ctlFormatList.SmallImageList = imagelistSmall ;

            // Items are added before sorting is prepared and before the double-click and selection
            // handlers are registered.
            PrepareControls_AddFormatItems();
            ctlFormatList.PrepareSorting();
            ctlFormatList.RegisterDoubleClick(OnDoubleClick);
            ctlFormatList.RegisterSelectedIndexChanged(OnSelectedIndexChanged);

            // New Row
            layout.NewLine() ;

            ctlDetails = layout.CreateCheckBox("Details") ;
            ctlDetails.AnchorBottomLeft() ;
            ctlDetails.RegisterCheckedChanged(OnCheckChanged) ;

            layout.CloseColumn();

            // The Save or Load button becomes AcceptButton, so Enter triggers the mode's action.
            CreateControlButton_Cancel();
            if (SaveAs) {
                AcceptButton = CreateControlButton("Save", OnClickSave) ;
            }   else    {
                AcceptButton = CreateControlButton("Load", OnClickLoad) ;
            }

            PrepareControls_ContextMenu() ;
        }
        /// <summary>
        /// Reads the five needed columns of every header for this TableId and LocationId, sorted by
        /// CL043623, and adds one list item and one combo box entry for each.
        /// </summary>
        public void PrepareControls_AddFormatItems()
        {
            string strDate ;
            string strUsage;
            int intRow ;
            ExtCore_SqlTable_FormatHeader formatheader ;

            formatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary) ;
            formatheader.SelectColumn(formatheader.FormatHeaderId) ;
            formatheader.SelectColumn(formatheader.Name) ;
            formatheader.SelectColumn(formatheader.DateCreated) ;
            formatheader.SelectColumn(formatheader.GlobalDefault);
            formatheader.SelectColumn(formatheader.UseCount);
            formatheader.strOrder = "CL043623";

            formatheader.AltWhere(formatheader.OwnerTableId, "=", TableId);
            formatheader.AltWhereAnd(formatheader.LocationId, "=", LocationId);

            formatheader.SqlLoad(null);

            for (intRow=0 ; intRow<formatheader.dtable.Rows.Count ; intRow++)
            {
                formatheader.GetData(intRow);

                strDate = formatheader.DateCreated.Text ;
                strUsage = "";

                // A global default shows as "Global default" even if users also use it. Otherwise
                // a UseCount of 3 shows "Default for 3 user(s)", and 0 leaves the usage blank.
                if (formatheader.GlobalDefault.Data)
                {
                    strUsage = "Global default" ;
                }
                else if (formatheader.UseCount.Data != 0)
                {
                    strUsage = "Default for " + formatheader.UseCount.Data.ToString() + " user(s)" ;
                }

                PrepareControls_AddFormatItems_Detail(formatheader.Name.Text, strDate, strUsage, formatheader.FormatHeaderId.Data) ;
            }
        }
        /// <summary>
        /// Adds one format as a list item with created and usage sub-items, and also adds its name
        /// to the combo box.
        /// </summary>
        public void PrepareControls_AddFormatItems_Detail(string strText, string strDate, string strUsage, int intId)
        {
            ListViewItem lvitem ;

            lvitem = new ListViewItem("") ;
            lvitem.ImageIndex= 0;
            lvitem.Text = strText;

            lvitem.SubItems.Add(strDate);
            lvitem.SubItems.Add(strUsage);

            // The header ID is boxed as an int in the Tag, which OnClickDelete casts back to int.
            lvitem.Tag = intId;

            ctlFormatList.Items.Add(lvitem);
            ctlFormatList.Refresh();

            ctlFormatName.Add(strText);
        }
        /// <summary>
        /// Attaches a context menu to the format list with Delete and Rename. Both act on the
        /// selected list item, not on the combo box text.
        /// </summary>
        public void PrepareControls_ContextMenu()
        {
            ExtDesk_ContextMenuStrip contextmenustrip;

            contextmenustrip = new ExtDesk_ContextMenuStrip(context) ;
            ctlFormatList.SetContextMenuStrip(contextmenustrip) ;

            contextmenustrip.CreateMenuItem(ExtDesk_Icon.delete_x16, "Delete", null, OnClickDelete);

            contextmenustrip.CreateMenuItem(ExtDesk_Icon.properties16, "Rename", null, OnClickRename);
        }
    }
}
