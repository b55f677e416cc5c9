/*
 * Builds a dialog where the user picks grid columns from a checklist to form an ordered list of
 * sort columns, each with a descending flag, and turns that list into an SQL order-by string.
 * PrepareControls builds one tab holding the column checklist, filled from the owner grid's
 * columns in display order, and an editable sort grid backed by DatatableSelect. It then preloads
 * the list either from a previous ArraySort or from the grid's current DataView sort. Checking or
 * unchecking a column adds or removes its row, and the descriptor's Tag points at that row so
 * removal can find it. On OK, ActionProcess calls GetSortString, which rebuilds strSortLine and
 * ArraySort from the rows in order; datagridunitOwner and sqltableCurrent must be set before the
 * controls are prepared.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
    
    /// <summary>
    /// Dialog used to create sorts.
    /// </summary>
    public class ExtDesk_Compact_Sort : ExtDesk_Panel_Process
    {
        /// <summary>
        /// Just a flag that's true by default.
        /// There used to be more but the options has been removed.
        /// </summary>
        public bool AllowUpdates;
        /// <summary>
        /// True while LoadFromArray or LoadFromStandardSort is running, so OnCheckItem returns at
        /// once and does not add rows of its own next to the rows those methods build.
        /// </summary>
        bool FlgLoadFrom;
        
        /// <summary>
        /// Control used to select the columns (in a checklist).
        /// </summary>
        public ExtDesk_CheckedListPanel ctlColumnListPanel;
        
        /// <summary>
        /// Control that displays actual grid with current collection of sort settings.
        /// </summary>
        public ExtDesk_DataGridUnit ctlSortListPanel;
        
        /// <summary>
        /// Reference to grid from which open in invoked.
        /// Update behaviors are based on property set in this grid.
        /// </summary>
        public ExtDesk_DataGridUnit datagridunitOwner;
        
        /// <summary>
        /// Current sort settings; managed in the grid control.
        /// </summary>
        public ExtCore_DataTable DatatableSelect;
        
        /// <summary>
        /// Reference to sql info from which the sort is beginning.
        /// </summary>
        public ExtCore_SqlTable sqltableCurrent;
        
        /// <summary>
        /// Stores result of sort column prompting (ExtCore_Tuple objects).
        /// </summary>
        public ArrayList ArraySort;
        
        /// <summary>
        /// Resulting sort string.
        /// </summary>
        public string strSortLine = "";

        /// <summary>
        /// This sets the window ids and assigns the controlOwner (a grid) for usage later.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="controlOwner">Reference to grid</param>
        public ExtDesk_Compact_Sort(
            ExtCore_Context context,
            Control controlOwner
            ) : base(context, controlOwner)
        {
            WindowId = 51960;
            WindowPreferenceVersion = 2;
        }

        // ------------------------
        // get custom data entered
        // ------------------------
        
        /// <summary>
        /// When you click "OK", we get string that can be used as SQL order-by comand.
        /// Parent window might use that, or may decide to do something else with the results.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="evArgs">Not used</param>
        /// <returns>OK means try to process; other values lead to no further action</returns>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            // GetSortString also refreshes ArraySort, so a later run of this dialog can hand
            // ArraySort back and have LoadFromArray restore the same selection.
            strSortLine = GetSortString();
            return DialogResult.OK;
        }
        
        /// <summary>
        /// Get the results from the dialog as a string that can be used in an SQL order-by command.
        /// </summary>
        /// <returns></returns>
        public string GetSortString()
        {
            bool flgDescending = false;
            ExtCore_DescObj descobjSort;
            string result = "";

            // ArraySort is replaced on every call, so calling this twice does not duplicate the
            // tuples.
            ArraySort = new ArrayList();

            ExtCore_Tuple tuple;
            // Rows are read in table order, which is the order in which they were added, and that
            // order is the sort priority. For example, a row for A left ascending followed by a
            // row for B marked descending gives "A, B DESC".
            foreach (DataRow datarow in DatatableSelect.Rows)
            {
                // CL043780 is bound to the editable Descending check box column, so what the user
                // ticks in the grid is read here.
                flgDescending = (bool)datarow["CL043780"];
                descobjSort = (ExtCore_DescObj)datarow["CL043819"];

                if (result != "")
                    result += ", ";
                // The string uses SqlGridColName rather than a display label, so it names columns
                // as the grid's data knows them.
                result += descobjSort.SqlGridColName;
                
                if (flgDescending)
                    result += " DESC";

                // Each tuple pairs the descriptor (Object1) with the descending flag (Object2),
                // which is the shape LoadFromArray reads back.
                tuple = new ExtCore_Tuple(context, descobjSort, flgDescending);
                ArraySort.Add(tuple);
            }

            // With no rows the result is "", although SetEnableStatus keeps OK disabled in that
            // case.
            return result;
        }
        
        /// <summary>
        /// Loads columns to be displayed (in check list) for use in definition of sort.
        /// </summary>
        /// <param name="checkedlistpanel">The check list control</param>
        private void Load(ExtDesk_CheckedListPanel checkedlistpanel)
        {
            DataGridViewColumn datagridviewcolumn;
            ExtCore_DescObj descobj;
            string strText;
            
            int j;
            // Walks the owner grid's columns by display index from 0 until Find_ByDisplayIndex
            // returns null, so the checklist follows the on-screen column order. The loop also
            // stops after 5000 indexes.
            for(j = 0; j < 5000; j++) 
            {			
                datagridviewcolumn = datagridunitOwner.Find_ByDisplayIndex(j);
                if (datagridviewcolumn == null)
                    break;
                        
                strText = datagridviewcolumn.HeaderText;
                // Removes every "- " from the header, so "- Amount" is listed as "Amount".
                strText = strText.Replace("- ", "");

                // Locate descriptor
                descobj = sqltableCurrent.FindColumnByGridColName(datagridviewcolumn.DataPropertyName);
                // A grid column whose DataPropertyName has no descriptor in sqltableCurrent stops
                // loading with an exception. As a result, every listed item carries a non-null
                // descriptor in its Tag, which later handlers cast without checking.
                if (descobj == null)
                {
                    throw new ExtCore_Exception(
                        "unable to find descriptor \"" + datagridviewcolumn.DataPropertyName + "\"; Header.Text = \"" + datagridviewcolumn.HeaderText + "\"",
                        "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_Sort.CS",
                        "Load",
                        116);
                }
                    
                // The table's Include descriptor is listed under a fixed label instead of its
                // header text.
                if (descobj == sqltableCurrent.Include)
                {
                    strText = "<include column>";
                }
                // Items are added unchecked, and the descriptor goes into the item's Tag, which is
                // how OnCheckItem and both preload methods find it.
                checkedlistpanel.AddFull(strText, descobj.ColumnId, descobj, false);
            }
            checkedlistpanel.ShowAll();
        }
        
        /// <summary>
        /// Load data from previous run back into dialog.
        /// </summary>
        public void LoadFromArray()
        {
            // Set before any checklist item is checked so that OnCheckItem stays out of the way,
            // and cleared at the end.
            FlgLoadFrom = true;
            DataRow datarow;
                
            ExtCore_DescObj descobj;
            ExtCore_Tuple tuple;
            // Gives item a value before the inner loop, because it is read after that loop even
            // when the checklist has no items.
            ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(context, "Temp", 0);
            {
                int k;
                int j;
                // Each saved tuple, in saved order, must match a checklist item whose Tag equals
                // the saved descriptor; otherwise an exception is thrown.
                for(j = 0; j < ArraySort.Count; j++)
                {
                    tuple = (ExtCore_Tuple)ArraySort[j];
                    descobj = (ExtCore_DescObj)tuple.Object1;

                    for(int i = 0; i < ctlColumnListPanel.Items.Count; i++)
                    {
                        item = (ExtDesk_ListBoxItem)ctlColumnListPanel.Items[i];
                        if ((ExtCore_DescObj)item.Tag == descobj)
                        {
                            item.Checked = true;
                            // The matched item is looked up again by ID to get the index
                            // SetItemChecked needs. Not finding it throws an exception instead of
                            // continuing.
                            k = ctlColumnListPanel.FindIndex_Id(item.ID);
                            if (k != -1)
                            {
                                ctlColumnListPanel.SetItemChecked(k, true);
                                break;
                            }

                            throw new ExtCore_Exception(
                                " -column might not be part of current selected list",
                                "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_Sort.CS",
                                "LoadFromArray",
                                161);
                        }
                    }
                    // item is the one the scan ended on; if it is not checked, no match was found
                    // for the saved column and loading stops with an exception.
                    if (!item.Checked)
                    {
                        throw new ExtCore_Exception(
                            " -column might not be part of current selected list",
                            "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_Sort.CS",
                            "LoadFromArray",
                            168);
                    }

                    // The rebuilt row holds what GetSortString reads: the descriptor in CL043819
                    // and the saved flag in CL043780. descobj.Tag points back to the row so that a
                    // later uncheck can remove it.
                    datarow = DatatableSelect.NewRow();
                    datarow["CL043776"] = descobj.GetQualifiedDisplayName();
                    datarow["CL043782"] = descobj.DisplayName;
                    datarow["CL043781"] = true;
                    datarow["CL043780"] = (bool)tuple.Object2;
                        
                    datarow["CL043819"] = descobj;
                    DatatableSelect.Rows.Add(datarow);
                    descobj.Tag = datarow;
                }
            }
            // Enables OK only if at least one row was restored.
            SetEnableStatus();
            FlgLoadFrom = false;
        }
        
        /// <summary>
        /// Load data from previous run back into dialog based on last standard sort.
        /// </summary>
        public void LoadFromStandardSort()
        {
            // Each checklist item is compared with the owner grid's DataView.Sort. A match needs
            // that string to be exactly one bracketed column name, alone or followed by " DESC".
            // For example, a Sort of "[Amount] DESC" matches the item whose name is Amount and
            // adds it as a descending row, while a sort on two columns matches nothing.
            FlgLoadFrom = true;
            {
                ExtDesk_ListBoxItem item;
                ExtCore_DescObj descobj;
                int i;
                int j;
                DataRow datarow;
                
                // Every match ends with a break, so at most one row is added.
                for(j = 0; j < ctlColumnListPanel.Items.Count; j++)
                {
                    item = (ExtDesk_ListBoxItem)ctlColumnListPanel.Items[j];
                    descobj = (ExtCore_DescObj)item.Tag;
                    
                    // context.UseQ decides whether SqlGridColName or SqlColName is compared with
                    // the sort string; otherwise the two branches are the same.
                    if (context.UseQ)
                    {
                        // Descending
                        if ("[" + descobj.SqlGridColName + "] DESC" == ((ExtDesk_DataGridUnit)sqltableCurrent.GridControl).dataview.Sort)
                        {
                            item.Checked = true;
                            i = ctlColumnListPanel.FindIndex_Id(item.ID);
                            if (i != -1)
                                ctlColumnListPanel.SetItemChecked(i, true);
                            else
                            {
                                throw new ExtCore_Exception(
                                    " -column might not be part of current selected list",
                                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_Sort.CS",
                                    "LoadFromStandardSort",
                                    233);
                            }
                            datarow = DatatableSelect.NewRow();
                            datarow["CL043776"] = descobj.GetQualifiedDisplayLabel();
                            datarow["CL043782"] = descobj.DisplayLabel;
                            datarow["CL043781"] = true;
                            // True here and false in the ascending branch record which form of the
                            // sort string matched.
                            datarow["CL043780"] = true;
                            
                            datarow["CL043819"] = descobj;
                            DatatableSelect.Rows.Add(datarow);
                            descobj.Tag = datarow;
                            break;
                        }
                        
                        // Ascending
                        if ("[" + descobj.SqlGridColName + "]" == ((ExtDesk_DataGridUnit)sqltableCurrent.GridControl).dataview.Sort)
                        {
                            item.Checked = true;
                            i = ctlColumnListPanel.FindIndex_Id(item.ID);
                            if (i != -1)
                                ctlColumnListPanel.SetItemChecked(i, true);
                            else
                            {
                                throw new ExtCore_Exception(
                                    " -column might not be part of current selected list",
                                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_Sort.CS",
                                    "LoadFromStandardSort",
                                    211);
                            }
                            datarow = DatatableSelect.NewRow();
                            datarow["CL043776"] = descobj.GetQualifiedDisplayLabel();
                            datarow["CL043782"] = descobj.DisplayLabel;
                            datarow["CL043781"] = true;
                            datarow["CL043780"] = false;
                            
                            datarow["CL043819"] = descobj;
                            DatatableSelect.Rows.Add(datarow);
                            descobj.Tag = datarow;
                            break;
                        }
                    }
                    else
                    {
                        // Descending
                        if ("[" + descobj.SqlColName + "] DESC" == ((ExtDesk_DataGridUnit)sqltableCurrent.GridControl).dataview.Sort)
                        {
                            item.Checked = true;
                            i = ctlColumnListPanel.FindIndex_Id(item.ID);
                            if (i != -1)
                                ctlColumnListPanel.SetItemChecked(i, true);
                            else
                            {
                                throw new ExtCore_Exception(
                                    " -column might not be part of current selected list",
                                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_Sort.CS",
                                    "LoadFromStandardSort",
                                    281);
                            }
                            datarow = DatatableSelect.NewRow();
                            datarow["CL043776"] = descobj.GetQualifiedDisplayLabel();
                            datarow["CL043782"] = descobj.DisplayLabel;
                            datarow["CL043781"] = true;
                            datarow["CL043780"] = true;
                            
                            datarow["CL043819"] = descobj;
                            DatatableSelect.Rows.Add(datarow);
                            descobj.Tag = datarow;
                            break;
                        }
                        
                        // Ascending
                        if ("[" + descobj.SqlColName + "]" == ((ExtDesk_DataGridUnit)sqltableCurrent.GridControl).dataview.Sort)
                        {
                            item.Checked = true;
                            i = ctlColumnListPanel.FindIndex_Id(item.ID);
                            if (i != -1)
                                ctlColumnListPanel.SetItemChecked(i, true);
                            else
                            {
                                throw new ExtCore_Exception(
                                    " -column might not be part of current selected list",
                                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_Sort.CS",
                                    "LoadFromStandardSort",
                                    259);
                            }
                            datarow = DatatableSelect.NewRow();
                            datarow["CL043776"] = descobj.GetQualifiedDisplayLabel();
                            datarow["CL043782"] = descobj.DisplayLabel;
                            datarow["CL043781"] = true;
                            datarow["CL043780"] = false;
                            
                            datarow["CL043819"] = descobj;
                            DatatableSelect.Rows.Add(datarow);
                            descobj.Tag = datarow;
                            break;
                        }
                    }
                }
            }
            SetEnableStatus();
            FlgLoadFrom = false;
        }
        
        /// <summary>
        /// Handle the user selecting a new column to add to the sort.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="itemcheckeventargs">Index and current check state of the item</param>
        public void OnCheckItem(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            // Skips check events while a preload method builds the rows itself.
            if (FlgLoadFrom)
                return;
                
            DataRow datarow;
            ExtDesk_ListBoxItem item = (ExtDesk_ListBoxItem)ctlColumnListPanel.Items[itemcheckeventargs.Index];
            ExtCore_DescObj descobj = (ExtCore_DescObj)item.Tag;
            
            // ItemCheck is raised before the state changes, so CurrentValue is the old state:
            // Checked means the user is unchecking this column.
            if (itemcheckeventargs.CurrentValue == CheckState.Checked)
            {
                // check is being cleared

                datarow = (DataRow)descobj.Tag;
                // The row is found through descobj.Tag, which was set when the row was added.
                // Clearing Tag keeps it from pointing at a removed row.
                DatatableSelect.Rows.Remove(datarow);
                descobj.Tag = null;
            }
            else
            {
                // New rows are appended, so sort priority follows the order in which columns are
                // checked. The descending flag starts false and is changed in the grid.
                datarow = DatatableSelect.NewRow();
                datarow["CL043776"] = item.Text;
                datarow["CL043781"] = true;
                datarow["CL043780"] = false;
                
                datarow["CL043819"] = descobj;
                DatatableSelect.Rows.Add(datarow);
                descobj.Tag = datarow;
            }
            // Follows the same rule as SetEnableStatus: OK is enabled only while the sort list has
            // rows.
            if (DatatableSelect.Rows.Count > 0)
                Button_Process.Enabled = true;
            else
                Button_Process.Enabled = false;
        }

        /// <summary>
        /// Opens the dialog for configuring sort options.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="eventargs">Not used</param>
        public void OnClick_Configure(object sender, EventArgs eventargs)
        {
            // Opens the positioning options dialog modally, with this dialog as its owner, and
            // frees it after it closes.
            ExtDesk_Compact_SortConfig sortconfig = new ExtDesk_Compact_SortConfig(context, this);
            sortconfig.LaunchAsModalDialog();
            sortconfig.FreeResources();
        }
        
        /// <summary>
        /// Makes the "Columns" tab that contains the column check list and the sort list.
        /// </summary>
        /// <param name="tabcontrol">Tab control that receives the tab</param>
        public void PrepareCheckList(ExtDesk_TabControl tabcontrol)
        {
            ExtDesk_TabPage tabpage;
            ExtDesk_Layout layout;
            
            // The checklist is filled before PrepareSortList creates DatatableSelect. The preload
            // methods run later, from PrepareControls, after both controls exist.
            tabpage = tabcontrol.CreateTabPage("Columns");
            layout = tabpage.OpenLayout();
            {
                layout.OpenColumn();
                
                layout.y += 5;
                ctlColumnListPanel = layout.CreateCheckedListPanel(320, 200);
                ctlColumnListPanel.Caption = "Columns";
                ctlColumnListPanel.PrepareAfter();
                // The check handler is registered here and filters itself through FlgLoadFrom
                // while a preload is running.
                ctlColumnListPanel.RegisterItemCheck_Legacy(new ItemCheckEventHandler(this.OnCheckItem));
                Load(ctlColumnListPanel);

                ctlSortListPanel = layout.CreateDataGridUnit(320, 180);
                ctlSortListPanel.AllowExport = true;
                ctlSortListPanel.PrepareBase();
                ctlSortListPanel.CaptionText = " Sort List";
                PrepareSortList(ctlSortListPanel);
                // Header clicks cannot reorder the rows, so the grid keeps showing them in the
                // table order that GetSortString uses as priority.
                ctlSortListPanel.SetSortMode(DataGridViewColumnSortMode.NotSortable);
                
                layout.NewLine();
                layout.CloseColumn();
            }
            ctlColumnListPanel.AnchorAllSides();
            ctlSortListPanel.AnchorAllButTop();
            tabpage.CloseLayout();
        }
        
        /// <summary>
        /// Make visual elements that make up dialog
        /// </summary>
        /// <param name="panel">The panel control that will be the parent of the controls we are creating</param>
        /// <param name="layout">Layout object used for placing controls on the panel</param>
        protected override void PrepareControls(
            ExtDesk_Panel panel, 
            ExtDesk_Layout layout
            )
        {
            Text = "Sort Selection";
            SupportsResizing = true;

            layout.OpenSection();
            {
                ExtDesk_TabControl tabcontrol = new ExtDesk_TabControl(context);
                
                tabcontrol.AnchorAllSides();
                layout.PlaceControl(tabcontrol, 340, 420);
                // Builds the checklist and the sort grid before either preload method runs,
                // because both need those controls.
                PrepareCheckList(tabcontrol);
            }
            layout.CloseSection();

            // A previous result in ArraySort takes precedence over the grid's current sort. When
            // there is neither, the sort list starts empty.
            if (ArraySort != null)
            {
                LoadFromArray();
                return;
            }

            ExtDesk_DataGridUnit exttable = (ExtDesk_DataGridUnit)sqltableCurrent.GridControl;

            // A null DataView or an empty Sort string means there is no current sort to load.
            if (exttable.dataview != null && exttable.dataview.Sort != "")
            {
                LoadFromStandardSort();
                return;
            }
        }
        
        //----------------------------------
        // ctlSortListPanel

        public void PrepareSortList(ExtDesk_DataGridUnit datagridunit)
        {
            // DatatableSelect is created fresh here, so any earlier rows are dropped. Of its
            // columns, only CL043776 and CL043780 get visible grid columns below, and the
            // descriptor itself rides along in CL043819.
            DatatableSelect = new ExtCore_DataTable(context);
            DatatableSelect.CreateColumn("CL043776", typeof(string));
            DatatableSelect.CreateColumn("CL043782", typeof(string));
            DatatableSelect.CreateColumn("CL043780", typeof(bool));
            DatatableSelect.CreateColumn("CL043778", typeof(int));
            DatatableSelect.CreateColumn("CL043777", typeof(string));
            DatatableSelect.CreateColumn("CL043779", typeof(int));
            DatatableSelect.CreateColumn("CL043781", typeof(bool));
            DatatableSelect.CreateColumn("CL043819", typeof(ExtCore_DescObj));

            datagridunit.SetDataSource(DatatableSelect);
            datagridunit.AnchorAllSides();
            datagridunit.ReadOnly = false;
            datagridunit.PrepareHandlers();
            
            datagridunit.CreateTextBoxColumn(43776, "CL043776", "Column", 200).Frozen = true;
            // The Descending column is left editable so the user can set the flag that
            // GetSortString reads.
            datagridunit.CreateCheckBoxColumn(43780, "CL043780", "Descending", 70, false).ReadOnly = false;
        }

        /// <summary>
        /// OK is enabled only while at least one sort row exists. The preload methods call this
        /// once they finish.
        /// </summary>
        public override void SetEnableStatus()
        {
            if (DatatableSelect.Rows.Count > 0)

                Button_Process.Enabled = true;

            else

                Button_Process.Enabled = false;
        }
    }
}
