/*
 * Builds a three-tab panel for configuring a metrics display: a Metrics grid backed by an
 * in-memory table, a Periods grid of period groups and an Options tab of checkboxes. The user adds
 * metrics through a column-selection dialog, then clones, edits, filters and reorders them with
 * toolbar buttons or by dragging rows. Each change re-enables the process button, and structural
 * changes also set RebuildRequired, which picks the longer path in ActionProcess. Every row
 * handler reads DatatableFormat at the grid's current row index and then calls
 * SetControlsEnableState to refresh the move and clone buttons. sqltableBase and
 * sqlmetricperiodgroup must be assigned before PrepareControls builds the tabs, because the
 * Periods grid and the metric dialogs read them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using ExtCore;
namespace ExtDeskNet
{	
    /// <summary>
    /// Hosts the metric, period and option controls inside a process panel. It inherits the OK and
    /// cancel handling, the progress bar and the Button_Process and Button_Cancel buttons from
    /// ExtDesk_Panel_Process.
    /// </summary>
    public class ExtDesk_Compact_MetricsConfig : ExtDesk_Panel_Process
    {		
        /// <summary>
        /// Created only when the primary database reports IsLicense as true. Otherwise it stays
        /// null, so any code that reads it must check for null first.
        /// </summary>
        public ExtDesk_CheckBox				ctlPublishForClientUse;
        public ExtDesk_CheckBox				ctlShowInclude;
        public ExtDesk_CheckBox				ctlShowPeriodDescription;
        public ExtDesk_CheckBox				ctlShowPeriodDates;

        /// <summary>
        /// Grid of period groups, created in CreatePage_Periods. RefreshRequired reads it, so that
        /// property can only be used after the tabs are built.
        /// </summary>
        public ExtDesk_DataGridUnit_PeriodGroup ctlPeriods;

        /// <summary>
        /// Grid bound to DatatableFormat. Its CurrentRowIndex is used directly as a row index into
        /// DatatableFormat throughout this class.
        /// </summary>
        public ExtDesk_DataGridUnit			DatagridunitFormat;
        public ExtDesk_DataGridUnit			DatagridunitOwner;			
        public ExtDesk_DataGridViewLinkColumn ctlFilterLinkColumn;
        /// <summary>
        /// Backing table for the Metrics grid. Its columns are created in CreatePage_Metrics, and
        /// its rows are added, inserted and moved by the button and drag handlers.
        /// </summary>
        public ExtCore.ExtCore_DataTable	DatatableFormat;
        /// <summary>
        /// Passed to the period grid in CreatePage_Periods. It must be set before PrepareControls
        /// runs, or the grid receives null.
        /// </summary>
        public ExtCore.ExtCore_SqlTable_MetricPeriodGroup sqlmetricperiodgroup;
        /// <summary>
        /// Source of the metric edit and filter dialogs and of the table list in the New dialog. It
        /// must be assigned before any of those handlers run.
        /// </summary>
        public ExtCore.ExtCore_SqlTable		sqltableBase;
        /// <summary>
        /// Only used here to request cancellation of a load while processing is in progress.
        /// </summary>
        public ExtCore.ExtCore_SqlTable		sqltableCurrent;
        public ExtDesk_ToolStripButton		ctlClone;
        public ExtDesk_ToolStripButton		ctlNew;

        public ExtDesk_ToolStripButton ctlUp;
        public ExtDesk_ToolStripButton ctlDown;

        /// <summary>
        /// Set by adding, cloning and some edits. ActionProcess reads it to choose between
        /// regenerating the display and only reassigning column attributes.
        /// </summary>
        public bool RebuildRequired { get; set; }
        public bool RefreshRequired
        {
            get { return ctlPeriods.RefreshRequired; }
        }
        /// <summary>
        /// Defaults to true. This panel never changes it.
        /// </summary>
        public bool AllowFormatSave { get; set; } = true;

        public ExtDesk_Compact_MetricsConfig
            (
            ExtCore.ExtCore_Context context,
            Control controlOwner
            )
            :
            base(context, controlOwner)
        {
            // Sets the window identity and preference version for the base panel.
            // IncludeProgressBar turns on the progress display that Reset and Step drive in
            // ActionProcess.
            WindowId = 51916;
            WindowPreferenceVersion = 1;
            IncludeProgressBar = true;
        }

        /// <summary>
        /// While a process is running, this asks sqltableCurrent to stop loading and returns
        /// without closing the panel. Otherwise it falls through to the base panel's standard
        /// cancel.
        /// </summary>
        public override async System.Threading.Tasks.Task<int> ActionCancel()
        {
            if (this.Button_Process.Extension.Processing == true)
            {
                this.sqltableCurrent.CancelLoad = true;
                return 0;
            }

            StandardCancel();
            return 0;
        }

        /// <summary>
        /// Refuses to run unless both the metric grid and the period grid have at least one row,
        /// and returns Abort so the panel stays open. It then runs the processing callback on one
        /// of two paths, chosen by RebuildRequired.
        /// </summary>
        public override DialogResult ActionProcess
            (
            object sender,
            System.EventArgs evArgs
            )
        {
            if (this.DatagridunitFormat.Rows.Count == 0)
            {
                ExtDesk_Util.DisplayError("Please specify at least one metric.");
                return System.Windows.Forms.DialogResult.Abort;
            }

            if (this.ctlPeriods.Rows.Count == 0)
            {
                ExtDesk_Util.DisplayError("Please specify at least one period group.");
                return System.Windows.Forms.DialogResult.Abort;
            }

            // Stops the cancel button from being locked and disables the process button while work
            // runs. The finally block restores both, even if the callback throws.
            Button_Cancel.Extension.PerformLockProcessing = false;
            Button_Process.Enabled = false;
            try
            {
                // A rebuild resets progress to a larger step count than the attribute-only path,
                // before the same callback is invoked.
                if (RebuildRequired)
                {
                    Reset(4);
                    Step("Generating metrics display...");
                    EventHandler_ActionProcessCallBack();
                }
                else
                {
                    Reset(2);
                    Step("Assigning column attributes...");
                    EventHandler_ActionProcessCallBack();
                }
            }
            finally
            {
                Button_Cancel.Extension.PerformLockProcessing = true;
                Button_Process.Enabled = true;
            }

            return DialogResult.OK;
        }

        /// <summary>
        /// Defines the table schema first, because the grid columns created below bind to these
        /// column names through SetDataSource.
        /// </summary>
        public void CreatePage_Metrics
            (
            ExtDesk_TabControl tabcontrol
            )
        {			
            this.DatatableFormat = new ExtCore.ExtCore_DataTable(this.context);
            this.DatatableFormat.CreateColumn("CL043652", typeof(int));
            this.DatatableFormat.CreateColumn("CL043655", typeof(string));
            this.DatatableFormat.CreateColumn("CL010913", typeof(string));
            this.DatatableFormat.CreateColumn("CL043617", typeof(string));
            this.DatatableFormat.CreateColumn("CL043646", typeof(string));
            this.DatatableFormat.CreateColumn("CL010914", typeof(int));
            this.DatatableFormat.CreateColumn("CL043638", typeof(string));
            this.DatatableFormat.CreateColumn("CL052853", typeof(bool));
            this.DatatableFormat.CreateColumn("CL010917", typeof(bool));
            this.DatatableFormat.CreateColumn("CL053339", typeof(bool));
            this.DatatableFormat.CreateColumn("CL053359", typeof(bool));
            this.DatatableFormat.CreateColumn("CL053356", typeof(bool));
            this.DatatableFormat.CreateColumn("CL043964", typeof(object));
            this.DatatableFormat.CreateColumn("CL021146", typeof(object));
            this.DatatableFormat.CreateColumn("CL053358", typeof(int));
            this.DatatableFormat.CreateColumn("CL043615", typeof(int));
            this.DatatableFormat.CreateColumn("CL052759", typeof(string));
            this.DatatableFormat.CreateColumn("CL049053", typeof(string));
            this.DatatableFormat.CreateColumn("CL049032", typeof(int));
            this.DatatableFormat.CreateColumn("CL051105", typeof(int));
            this.DatatableFormat.CreateColumn("CL049033", typeof(int));
            this.DatatableFormat.CreateColumn("CL049034", typeof(int));
            this.DatatableFormat.CreateColumn("CL052856", typeof(int));
            this.DatatableFormat.CreateColumn("CL052869", typeof(int));
            this.DatatableFormat.CreateColumn("CL049035", typeof(string));

            ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Metrics");
            
            ExtDesk_Layout layout = tabpage.OpenLayout();
            layout.y = layout.y + 3;

            ExtDesk_GroupPanel ctlGroupPanel = layout.OpenGroupPanel("Metrics", ExtDesk_Icon.grid_24, (tabpage.Width - 10), (tabpage.Height - 10));

            // The toolstrip is prepared manually, so the New, Clone, Up and Down buttons added at
            // the end of this method are its only custom buttons.
            DatagridunitFormat = new ExtDesk_DataGridUnit(this.context);
            DatagridunitFormat.ShowToolStrip = true;
            DatagridunitFormat.PrepareToolStripManually = true;
            DatagridunitFormat.ShowPivotButton = false;
            DatagridunitFormat.PrepareBase();

            DatagridunitFormat.Width = ctlGroupPanel.panel.Width - 10;
            DatagridunitFormat.Height = ctlGroupPanel.panel.Height - 10;
            DatagridunitFormat.Top = 5;
            DatagridunitFormat.Left = 5;
            DatagridunitFormat.SetDataSource(DatatableFormat);
            DatagridunitFormat.AnchorAllSides();
            DatagridunitFormat.CaptionText = "Metrics";
            DatagridunitFormat.ReadOnly = false;
            DatagridunitFormat.PrepareHandlers();

            // Only six of the table's columns are shown. Width 1 keeps the internal-name column
            // effectively hidden, and the remaining columns carry values set by SetType and the
            // dialogs.
            DatagridunitFormat.CreateTextBoxColumn(43655, "CL043655", "Internal Column", 1);
            DatagridunitFormat.CreateLinkColumn(10913, "CL010913", "Metric", 160);
            // A click on the Metric link column opens the edit dialog for the current row through
            // OnClick_Edit.
            DatagridunitFormat.RegisterOpenExisting(OnClick_Edit);
            DatagridunitFormat.CreateTextBoxColumn(43617, "CL043617", "Heading", 200);
            DatagridunitFormat.CreateCheckBoxColumn(10917, "CL010917", "Visible", 50);
            DatagridunitFormat.CreateCheckBoxColumn(53339, "CL053339", "Visible in Chart", 50);            
            DatagridunitFormat.CreateTextBoxColumn(43615, "CL043615", "Width", 50);            

            ctlGroupPanel.panel.Controls.Add(DatagridunitFormat);
            
            layout.CloseGroupPanel();
            ctlGroupPanel.HeaderOnly = true;
            ctlGroupPanel.AnchorAllSides();
            tabpage.CloseLayout();

            // Disabling sorting keeps the displayed row order the same as the table's row order.
            // The handlers depend on that when they index DatatableFormat.Rows by grid row index.
            DatagridunitFormat.SetSortMode(DataGridViewColumnSortMode.NotSortable);

            // Prepare for drag-n-drop
            DatagridunitFormat.datagridview.AllowDrop = true;
            DatagridunitFormat.RegisterDragDrop(OnDragDrop);
            DatagridunitFormat.RegisterDragOver(OnDragOver);
            DatagridunitFormat.RegisterMouseDown(OnMouseDown);
            DatagridunitFormat.RegisterMouseMove(OnMouseMove);
            DatagridunitFormat.RegisterMouseUp(OnMouseUp);

            ctlNew = DatagridunitFormat.toolstripbuttonNew = DatagridunitFormat.toolstrip.AddButton("New", "Create a new record.",
                                                        ExtDesk_Icon.field_insertb16,
                                                        new System.EventHandler(this.OnClick_New));
            DatagridunitFormat.toolstrip.AddSeparator();
            ctlClone = DatagridunitFormat.toolstripbuttonNew = DatagridunitFormat.toolstrip.AddButton("Clone", "Duplicate the current line", 
                                                        ExtDesk_Icon.copy_clipboard16,
                                                        new System.EventHandler(this.OnClick_Clone));
            DatagridunitFormat.toolstrip.AddSeparator();
            ctlUp = DatagridunitFormat.toolstrip.AddButton(null, "Move line up",
                                                        ExtDesk_Icon.arrowup_green16,
                                                        new System.EventHandler(this.OnClick_MoveUp));
            ctlDown = DatagridunitFormat.toolstrip.AddButton(null, "Move line down",
                                                        ExtDesk_Icon.arrowdown_green16,
                                                        new System.EventHandler(this.OnClick_MoveDown));

            // Every change of the current row refreshes which move and clone buttons are enabled.
            DatagridunitFormat.CurrentRowChanged += new ExtCore.ExtCore_Delegate_CurrentRowChanged(OnCurrentRowChanged);
        }

        /// <summary>
        /// The internal publishing checkbox is created only for licensed databases. The other three
        /// checkboxes are always created, which PrepareControls_After relies on when it hooks their
        /// events.
        /// </summary>
        public void CreatePage_Options
            (
            ExtDesk_TabControl tabcontrol
            )
        {
            ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Options");

            ExtDesk_Layout layout = tabpage.OpenLayout();
            layout.y += 3;

            ExtDesk_GroupPanel ctlGroupPanel = layout.OpenGroupPanel("Options", ExtDesk_Icon.properties24, (tabpage.Width - 10), (tabpage.Height - 10));
            this.ctlShowInclude = layout.CreateCheckBox("Show 'include' column", 250);
            this.ctlShowPeriodDescription = layout.CreateCheckBox("Show period description column", 250);
            this.ctlShowPeriodDates = layout.CreateCheckBox("Show period start and end date columns", 250);
            if ( this.context.global.sqldatabasePrimary.IsLicense == true)
            {
                this.ctlPublishForClientUse = layout.CreateCheckBox("[Internal] Publish for client use", 250);
            }
            layout.CloseGroupPanel();
            ctlGroupPanel.HeaderOnly = true;
            ctlGroupPanel.AnchorAllSides();
            tabpage.CloseLayout();
        }

        /// <summary>
        /// The period grid is given sqlmetricperiodgroup before Prepare is called, so that value
        /// must already be set on this panel.
        /// </summary>
        public void CreatePage_Periods
            (
            ExtDesk_TabControl tabcontrol
            )
        {
            ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Periods");

            ExtDesk_Layout layout = tabpage.OpenLayout();
            layout.y = layout.y + 3;

            ExtDesk_GroupPanel ctlGroupPanel = layout.OpenGroupPanel("Periods", ExtDesk_Icon.calendar24, tabpage.Width - 10, tabpage.Height - 10);                        
            ctlPeriods = new ExtDesk_DataGridUnit_PeriodGroup(this.context);            
            ctlPeriods.sqlmetricperiodgroup = this.sqlmetricperiodgroup;
            ctlPeriods.Prepare();
            ctlPeriods.Width = ctlGroupPanel.panel.Width - 10;
            ctlPeriods.Height = ctlGroupPanel.panel.Height - 10;
            ctlPeriods.Top = 5;
            ctlPeriods.Left = 5;
            ctlPeriods.AnchorAllSides();
            ctlGroupPanel.panel.Controls.Add(ctlPeriods);            
            layout.CloseGroupPanel();
            
            ctlGroupPanel.HeaderOnly = true;
            ctlGroupPanel.AnchorAllSides();
            tabpage.CloseLayout();
        }

        /// <summary>
        /// Runs the period grid's post-preparation step on each user activation of the panel.
        /// </summary>
        public override void OnActivated_User(object sender, EventArgs eventargs)
        {
            ctlPeriods.PrepareAfter();
        }

        /// <summary>
        /// Keeps at least one of the two period display options checked. Unchecking dates while
        /// description is already unchecked turns description back on. The value is assigned
        /// without firing events, so the paired handler does not run in turn.
        /// </summary>
        public void OnCheckedChanged_ShowPeriodDates
            (
            object sender,
            System.EventArgs evArgs
            )
        {
            if (this.ctlShowPeriodDates.Checked == false
                && this.ctlShowPeriodDescription.Checked == false)
            {
                this.ctlShowPeriodDescription.AssignWithoutFiringEvents(true);
            }
        }

        /// <summary>
        /// Mirror of the dates handler. Unchecking description while dates is off turns dates back
        /// on, so the two options can never both be off.
        /// </summary>
        public void OnCheckedChanged_ShowPeriodDescription
            (
            object sender,
            System.EventArgs evArgs
            )
        {
            if (this.ctlShowPeriodDescription.Checked == false
                && this.ctlShowPeriodDates.Checked == false)
            {
                this.ctlShowPeriodDates.AssignWithoutFiringEvents(true);
            }
        }

        /// <summary>
        /// Copies the current row into a new row and opens the metric edit dialog on the copy, with
        /// the clone flag set to true. Only if the dialog returns OK is the copy inserted directly
        /// below the source. For example, cloning row 2 inserts the new row at index 3 and selects
        /// it.
        /// </summary>
        public void OnClick_Clone
            (
            object sender,
            System.EventArgs evArgs
            )
        {
            int intCurrentRowIndex = DatagridunitFormat.CurrentRowIndex;
            // An index past the last table row means the grid and the table disagree, so this
            // throws instead of indexing out of range.
            if (intCurrentRowIndex > (DatatableFormat.Rows.Count - 1))
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_MetricsConfig.CS", "OnClick_Clone", 310);
            }

            bool success;
            bool classChange;
            bool classNameChange;

            System.Data.DataRow datarowSource = DatatableFormat.Rows[intCurrentRowIndex];
            System.Data.DataRow datarow = DatatableFormat.NewRow();
            // ItemArray copies every column value, including the descriptor object in CL021146.
            // That value is replaced below.
            datarow.ItemArray = datarowSource.ItemArray;

            if (sqltableBase.OnMetricEdit
                (
                    DatatableFormat,
                    datarow,
                    true,
                    out success,
                    out classChange,
                    out classNameChange
                ) != ExtCore.ExtCore_DialogResult.OK)
            {
                return;
            }

            // Gives the clone its own descriptor instance, derived from the source row's
            // descriptor, instead of sharing the object copied from the source row.
            var descobj = ((ExtCore.ExtCore_DescObj)datarowSource["CL021146"]).GetAdditionalInstance();
            datarow["CL021146"] = descobj;            
            int indexInsert = intCurrentRowIndex + 1;
            DatatableFormat.Rows.InsertAt(datarow, indexInsert);
            DatagridunitFormat.PositionRow(indexInsert);
            RebuildRequired = true;
            Button_Process.Enabled = true;
            SetControlsEnableState();
        }

        /// <summary>
        /// Opens the metric edit dialog on the current row. A cancelled dialog leaves all state
        /// unchanged. On OK, a grid change or a class change marks the display for rebuild, while
        /// other edits only re-enable processing. The link text passed in is not used.
        /// </summary>
        public void OnClick_Edit(string strValue)
        {
            bool changegrid;
            bool classChange;
            bool classNameChange;

            DataRow datarow = DatatableFormat.Rows[this.DatagridunitFormat.CurrentRowIndex];
            ExtCore_DescObj descobj = ((ExtCore_DescObj)datarow["CL021146"]);

            if (sqltableBase.OnMetricEdit
                (
                    DatatableFormat,
                    datarow,
                    false,
                    out changegrid,
                    out classChange,
                    out classNameChange
                ) != ExtCore.ExtCore_DialogResult.OK)
            {
                return;
            }

            if (changegrid == true)
            {
                RebuildRequired = true;
            }

            if (classChange == true)
            {
                RebuildRequired = true;
            }

            SetControlsEnableState();
            Button_Process.Enabled = true;
        }

        /// <summary>
        /// Refuses descriptors that do not support user filters, then opens the filter dialog for
        /// the current row. An OK result only re-enables processing and does not request a rebuild.
        /// </summary>
        public void OnClick_Filter(string strValue)
        {
            DataRow datarow = DatatableFormat.Rows[this.DatagridunitFormat.CurrentRowIndex];
            ExtCore_DescObj descobj = ((ExtCore_DescObj)datarow["CL021146"]);

            if (descobj.SupportsUserFilter == false)
            {
                ExtDesk_Util.DisplayError("Sorry, this column does not support user filters.  Generally, user filters apply to calculated fields such as total fields.");
                return;
            }

            if (sqltableBase.OnMetricFilter
                (
                    DatatableFormat,
                    datarow
                ) != ExtCore.ExtCore_DialogResult.OK)
            {
                return;
            }

            Button_Process.Enabled = true;
        }

        public void OnClick_Load
            (
            object sender,
            System.EventArgs evArgs
            )
        {
            
        }

        /// <summary>
        /// Moves the current row one place down and keeps it selected. For example, row 1 of 4
        /// becomes row 2. The guards reject a negative index or one past the table. The last row
        /// itself is kept out by SetControlsEnableState, which disables the Down button there.
        /// </summary>
        public void OnClick_MoveDown
            (
            object sender,
            System.EventArgs evArgs
            )
        {
            int currentindex = DatagridunitFormat.CurrentRowIndex;
            if (currentindex < 0)
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_MetricsConfig.CS", "OnClick_MoveDown", 407);
            }
            if (currentindex > (DatatableFormat.Rows.Count - 1))
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_MetricsConfig.CS", "OnClick_MoveDown", 409);
            }

            int newindex = currentindex + 1;
            // MoveRow takes the destination index first and the source index second, the same
            // order used by OnClick_MoveUp and OnDragDrop.
            this.DatatableFormat.MoveRow(newindex, currentindex);            
            this.DatagridunitFormat.PositionRow(newindex);
            Button_Process.Enabled = true;
            SetControlsEnableState();
        }

        /// <summary>
        /// Moves the current row one place up. Row 0 is rejected by the guard and also has the Up
        /// button disabled. For example, row 3 becomes row 2.
        /// </summary>
        public void OnClick_MoveUp
            (
            object sender,
            System.EventArgs evArgs
            )
        {
            int currentindex = DatagridunitFormat.CurrentRowIndex;
            if (currentindex < 1)
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_MetricsConfig.CS", "OnClick_MoveUp", 427);
            }

            int newindex = currentindex - 1;
            this.DatatableFormat.MoveRow(newindex, currentindex);            
            this.DatagridunitFormat.PositionRow(newindex);
            Button_Process.Enabled = true;
            SetControlsEnableState();
        }

        /// <summary>
        /// Shows the column-selection dialog over the single base table and adds one metric row for
        /// each checked item, in checked order. Any checked item marks the display for rebuild. The
        /// dialog's resources are freed in the finally block, including on the cancel path that
        /// returns early.
        /// </summary>
        public void OnClick_New
            (
            object sender,
            System.EventArgs evArgs
            )
        {
            ExtDesk_Compact_SelectColumns dialog = new ExtDesk_Compact_SelectColumns(context, this);
            // Tells the dialog how many columns already exist, computed as the row count minus
            // four.
            dialog.NumberColumnsAlreadyExisting = DatatableFormat.Rows.Count - 4;
            dialog.Prepare();

            dialog.LoadTables_Single(sqltableBase);
            dialog.ctlTables.SelectedIndex = 0;

            DialogResult dialogresult = dialog.LaunchAsModalDialog();
            try
            {
                if (dialogresult != DialogResult.OK)
                {
                    return;
                }

                ArrayList arrayCheckedItems = dialog.GetCheckedItems();

                for (int a = 0; a < arrayCheckedItems.Count; a++)
                {
                    ExtDesk_ListBoxItem listboxitem = (ExtDesk_ListBoxItem)arrayCheckedItems[a];
                    OnClick_New_Detail(listboxitem);
                }

                SetControlsEnableState();
                RebuildRequired = true;
            }
            finally
            {
                dialog.FreeResources();
            }
        }

        /// <summary>
        /// Builds one metric row from a descriptor held in a list item's Tag and appends it as the
        /// selected last row. A missing descriptor throws.
        /// </summary>
        public void OnClick_New_Detail
            (
            ExtDesk_ListBoxItem listboxitem
            )
        {
            ExtCore.ExtCore_DescObj descobj = ((ExtCore.ExtCore_DescObj)listboxitem.Tag);
            if (descobj == null)
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_MetricsConfig.CS", "OnClick_New_Detail", 490);
            }

            bool confirm = false;
            // Comparison is by object reference. If this exact descriptor already backs a row, an
            // additional instance is used instead, so no two rows share one descriptor.
            for (int scan = 0; scan < this.DatatableFormat.Rows.Count; scan++)
            {
                System.Data.DataRow datarowScan = this.DatatableFormat.Rows[scan];
                if (datarowScan["CL021146"] == descobj)
                {
                    confirm = true;
                    ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc("OnClick_New_Detail", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_MetricsConfig.CS", 499) + " - will create additional instance");                    
                    break;
                }
            }

            if (confirm == true)
            {
                descobj = descobj.GetAdditionalInstance();
            }

            System.Data.DataRow datarow = this.DatatableFormat.NewRow();
            datarow["CL043652"] = ExtCore.ExtCore_FormatColumnType.Column;
            datarow["CL043655"] = descobj.Name;
            datarow["CL010913"] = descobj.GetQualifiedDisplayLabel();
            // Provisional heading. It is overwritten below by the unique heading computed from the
            // spaced display label.
            datarow["CL043617"] = descobj.DisplayLabel;

            // Create a heading which doesn't exist
            string strHeading = ExtCore.ExtCore_String.SplitAddSpaceBeforeCapitals(context, descobj.DisplayLabel).Trim();            
            int number;
            // Finds a heading not already used in CL043617. The spaced label is tried first, then
            // "label - 2", "label - 3" and so on. For example, if "Total Sales" and "Total Sales -
            // 2" both exist, the row gets "Total Sales - 3".
            for (number = 2; number < 200; number++)
            {
                System.Data.DataRow datarowHeading = this.DatatableFormat.FindRow_String(
                    "CL043617", strHeading);
                if (datarowHeading == null)
                {
                    break;
                }
                strHeading = ExtCore.ExtCore_String.SplitAddSpaceBeforeCapitals(context, descobj.DisplayLabel).Trim();
                strHeading = strHeading + " - " + number.ToString();
            }

            // The loop only reaches 200 when every candidate it tried was taken, and that is
            // treated as an error.
            if (number == 200)
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_MetricsConfig.CS", "OnClick_New_Detail", 530);
            }

            datarow["CL043617"] = strHeading;

            // Only descriptors that support user filters get the "Filter" text in CL049053. Other
            // rows leave it empty.
            if (descobj.SupportsUserFilter == true)
            {
                datarow["CL049053"] = "Filter";
            }

            datarow["CL021146"] = descobj;
            // Default flags for a new metric. CL010917 and CL053339 back the Visible and Visible
            // in Chart columns, so a new metric starts out visible in both.
            datarow["CL052853"] = false;
            datarow["CL010917"] = true;
            datarow["CL053339"] = true;
            datarow["CL053356"] = true;
            datarow["CL053358"] = 0;
            datarow["CL053359"] = false;
            // SetType fills the type, format and width columns. The derivation template is added
            // only when the descriptor allows derivation updates.
            SetType(descobj, datarow);
            if (descobj.AllowDerivationUpdate)
            {
                SetTemplateDerivation(datarow);
            }
            this.DatatableFormat.Rows.Add(datarow);
            // Links the descriptor back to the row it now populates.
            descobj.Tag = datarow;
            this.DatagridunitFormat.PositionRow(this.DatatableFormat.Rows.Count - 1);
        }

        public void OnClick_Save
            (
            object sender,
            System.EventArgs evArgs
            )
        {
            
        }        

        /// <summary>
        /// Called by the grid on each current-row change.
        /// </summary>
        public void OnCurrentRowChanged(int intRow)
        {
            SetControlsEnableState();
        }

        /// <summary>
        /// Moves the dragged row to the row under the drop point and selects it there. The global
        /// Processing flag blocks re-entry while a move is in progress. The finally block clears it
        /// only on the path that set it, because the early return happens before the try block.
        /// </summary>
        public void OnDragDrop(object sender, DragEventArgs drageventargs)
        {
            if (this.context.global.Processing == true)
            {
                return;
            }

            this.context.global.Processing = true;
            try
            {
                ExtDesk_DataGridView dgv = DatagridunitFormat.datagridview;
                // Drop coordinates arrive in screen space and are converted to grid client space
                // before hit-testing. A drop outside any row gives a negative row index and is
                // ignored.
                System.Drawing.Point point = dgv.PointToClient(new System.Drawing.Point(drageventargs.X, drageventargs.Y));
                DataGridView.HitTestInfo info = dgv.HitTest(point.X, point.Y);
                if (info.RowIndex < 0)
                {
                    return;
                }

                int newIndex = info.RowIndex;
                if (newIndex < 0)
                {
                    return;
                }

                // The source index was recorded in OnMouseDown. Dropping a row onto itself does
                // nothing.
                int oldIndex = DatagridunitFormat.DragSourceRowIndex;
                if (newIndex == oldIndex)
                {
                    return;
                }

                DatatableFormat.MoveRow(newIndex, oldIndex);
                DatagridunitFormat.PositionRow(newIndex);
                Button_Process.Enabled = true;
            }
            finally
            {
                this.context.global.Processing = false;
            }
        }
        public void OnDragOver(object sender, DragEventArgs drageventargs)
        {
            // This prevents the + being shown when dragging a row.
            drageventargs.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// Selects the first metric when rows exist, so the button states computed next reflect a
        /// real current row.
        /// </summary>
        public override void OnFirstActivated()
        {
            if (this.DatatableFormat.Rows.Count > 0
                && this.DatagridunitFormat.Rows.Count > 0)
            {
                this.DatagridunitFormat.PositionRow(0);
            }

            SetControlsEnableState();
        }
        /// <summary>
        /// Records a drag-start rectangle the size of the system drag size, centered on the press
        /// point. For example, with a drag size of 4 by 4, a press at (100,50) gives a rectangle
        /// from (98,48) that is 4 by 4. A press on a header row, or on a link, button or checkbox
        /// cell, clears the rectangle, so those cells keep their normal click behavior.
        /// </summary>
        public void OnMouseDown(object sender, MouseEventArgs mouseeventargs)
        {
            Size dragSize = this.context.global.SystemInformation.DragSize;
            ExtDesk_DataGridView dgv = DatagridunitFormat.datagridview;
            DataGridView.HitTestInfo info = dgv.HitTest(mouseeventargs.X, mouseeventargs.Y);
            if (info.RowIndex == -1)
            {
                DatagridunitFormat.rectangleDragFromMouseDown = System.Drawing.Rectangle.Empty;

                DatagridunitFormat.DragSourceObject = null;
                return;
            }

            if (info.ColumnIndex >= 0)
            {
                DataGridViewColumn column = dgv.Columns[info.ColumnIndex];
                if (column is ExtDesk_DataGridViewLinkColumn
                    || column is ExtDesk_DataGridViewButtonColumn
                    || column is ExtDesk_DataGridViewCheckBoxColumn)
                {
                    DatagridunitFormat.rectangleDragFromMouseDown = System.Drawing.Rectangle.Empty;

                    DatagridunitFormat.DragSourceObject = null;
                    return;
                }
            }

            DatagridunitFormat.rectangleDragFromMouseDown = new Rectangle(new Point(mouseeventargs.X - (dragSize.Width / 2),
                                                           mouseeventargs.Y - (dragSize.Height / 2)),
                                              dragSize);

            // The drag payload is a placeholder. OnDragDrop uses the row index stored below, not
            // this object.
            DatagridunitFormat.DragSourceObject = 0;
            DatagridunitFormat.DragSourceRowIndex = info.RowIndex;
            DatagridunitFormat.DragSourceColIndex = info.ColumnIndex;
        }
        /// <summary>
        /// Starts the row drag only while the left button is held and a drag-start rectangle was
        /// recorded on mouse down, testing the pointer against that rectangle.
        /// </summary>
        public void OnMouseMove(object sender, MouseEventArgs mouseeventargs)
        {
            if (mouseeventargs.Button == MouseButtons.Left)
            {
                Rectangle rectangle = DatagridunitFormat.rectangleDragFromMouseDown;
                if (rectangle != Rectangle.Empty)                
                {
                    if (rectangle.Contains(mouseeventargs.X, mouseeventargs.Y))
                    {
                        ExtDesk_DataGridView dgv = DatagridunitFormat.datagridview;
                        dgv.DoDragDrop(DatagridunitFormat.DragSourceObject, DragDropEffects.Copy | DragDropEffects.Move);
                    }
                }
            }
        }
        /// <summary>
        /// Clearing the rectangle on release means a later mouse move cannot start a drag until the
        /// next qualifying press.
        /// </summary>
        public void OnMouseUp(object sender, MouseEventArgs mouseeventargs)
        {
            DatagridunitFormat.rectangleDragFromMouseDown = System.Drawing.Rectangle.Empty;
        }

        /// <summary>
        /// Builds the tab control and its three pages in Metrics, Periods, Options order. All grids
        /// and checkboxes used by the handlers and by PrepareControls_After are created here.
        /// </summary>
        protected override void PrepareControls
		    (
			    ExtDesk_Panel panel,
			    ExtDesk_Layout layout
		    )
		{
			this.Text = "Metrics Configuration";
			this.SupportsResizing = true;

			layout.OpenSection();

			ExtDesk_TabControl tabcontrol = new ExtDesk_TabControl(this.context);
			layout.PlaceControl(tabcontrol, 600, 340);

			CreatePage_Metrics(tabcontrol);
            CreatePage_Periods(tabcontrol);
            CreatePage_Options(tabcontrol);
			
			tabcontrol.AnchorAllSides();

			layout.CloseSection();
			layout.NewHalfLine();			
		}

        /// <summary>
        /// Hooks the two period checkbox handlers only after the Options page has created those
        /// checkboxes.
        /// </summary>
        public override void PrepareControls_After()
        {
            SetText("Please make desired changes, and then press OK...");
            ctlShowPeriodDescription.RegisterCheckedChanged(OnCheckedChanged_ShowPeriodDescription);
            ctlShowPeriodDates.RegisterCheckedChanged(OnCheckedChanged_ShowPeriodDates);
        }

        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            
        }

        /// <summary>
        /// Enables Up, Down and Clone according to the current row's position. With no current row,
        /// all three are off. On row 0, Up is off, and Down is on only when more than one row
        /// exists. On the last row, Down is off. For example, with 3 rows, row 1 enables all three
        /// buttons.
        /// </summary>
        public void SetControlsEnableState()
        {
            if (DatagridunitFormat.CurrentRowIndex < 0)
            {
                ctlUp.Enabled = false;
                ctlDown.Enabled = false;
                ctlClone.Enabled = false;
            }
            else if (this.DatagridunitFormat.CurrentRowIndex == 0)
            {
                this.ctlUp.Enabled = false;
                if (this.DatatableFormat.Rows.Count == 1)
                {
                    this.ctlDown.Enabled = false;
                }
                else
                {
                    this.ctlDown.Enabled = true;
                }
                this.ctlClone.Enabled = true;
            }
            else if (this.DatagridunitFormat.CurrentRowIndex == (this.DatatableFormat.Rows.Count - 1))
            {
                this.ctlUp.Enabled = true;
                this.ctlDown.Enabled = false;
                this.ctlClone.Enabled = true;
            }
            else
            {
                this.ctlUp.Enabled = true;
                this.ctlDown.Enabled = true;
                this.ctlClone.Enabled = true;
            }
        }

        /// <summary>
        /// Stores a fixed SQL subquery template in CL052759. The bracketed period placeholders are
        /// left unreplaced.
        /// </summary>
        public void SetTemplateDerivation(System.Data.DataRow datarow)
        {
            string strDerivation = "(SELECT SUM (CL010557) FROM TB010611 WHERE CL010568 >= [PERIOD_START_DATE] AND CL010568 < [DAY_AFTER_PERIOD_END_DATE])";
            datarow["CL052759"] = strDerivation;
        }
        /// <summary>
        /// Sets the type name, a zero in CL010914, a format and a default column width from the
        /// descriptor's class, and the first matching type wins. Widths are 65 for dates, 50 for
        /// booleans, 75 for decimals and 60 for integers. Unrecognized types get width 100 and no
        /// type name.
        /// </summary>
        public void SetType(ExtCore.ExtCore_DescObj descobj, System.Data.DataRow datarow)
        {
            if (descobj is ExtCore.ExtCore_DescDateTime)
            {
                datarow["CL043646"] = "DateTime";
                datarow["CL010914"] = 0;
                datarow["CL043638"] = "MM/DD/YYYY";
                datarow["CL043615"] = 65;
            }
            else if (descobj is ExtCore.ExtCore_DescBool)
            {
                datarow["CL043646"] = "Boolean";
                datarow["CL010914"] = 0;
                datarow["CL043638"] = "";
                datarow["CL043615"] = 50;
            }
            else if (descobj is ExtCore.ExtCore_DescDecimal)
            {
                datarow["CL043646"] = "Decimal";
                datarow["CL010914"] = 0;
                datarow["CL043638"] = "";
                datarow["CL043615"] = 75;
            }
            else if (descobj is ExtCore.ExtCore_DescInteger)
            {
                datarow["CL043646"] = "Integer";
                datarow["CL010914"] = 0;
                datarow["CL043638"] = "";
                datarow["CL043615"] = 60;
            }
            else if (descobj is ExtCore.ExtCore_DescString)
            {
                ExtCore.ExtCore_DescString descstring = (ExtCore.ExtCore_DescString)descobj;
                datarow["CL043646"] = "Text";
                // Phone subtypes get a fixed width of 100. Other strings are sized from MaxLength:
                // up to 20 gives 50, up to 50 gives 100, and anything longer gives 150. For
                // example, a MaxLength of 30 gives 100.
                if (descobj.SubType == (int)ExtCore_Enum_DescSubType.Phone)
                {
                    datarow["CL043647"] = "Phone Number";
                    datarow["CL043615"] = 100;
                }
                else
                {
                    int maxwidth;
                    if (descstring.MaxLength <= 20)
                    {
                        maxwidth = 50;
                    }
                    else if (descstring.MaxLength <= 50)
                    {
                        maxwidth = 100;
                    }
                    else
                    {
                        maxwidth = 150;
                    }
                    datarow["CL043615"] = maxwidth;
                }
                datarow["CL010914"] = 0;
                datarow["CL043638"] = "";
            }
            else
            {
                datarow["CL010914"] = 0;
                datarow["CL043638"] = "";
                datarow["CL043615"] = 100;
            }
        }        
    }
}
