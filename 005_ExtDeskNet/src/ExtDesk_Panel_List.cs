namespace ExtDeskNet
{
    /// <summary><para>This panel serves as the basis for all list panels</para>
    /// <para>A panel is a control which is placed within a Window.  It provides functionality above and beyond a basic Control (or UserControl)</para>
    /// <para>A panel can typically be exported/imported into a panel pallette on a dashboard, allowing users to maintain their own customized
    /// dashboards</para></summary>
    public abstract class ExtDesk_Panel_List : ExtDesk_Panel_Form
    {
        /// <summary>Source file named in the exceptions this class throws</summary>
        private const string THIS_FILE = "ExtDesk_Panel_List.cs";

        /// <summary>Serialization key for the dashboard favorite id</summary>
        private const string SerializationName_DashboardFavoriteId = "_QD156540";

        /// <summary>Serialization key for the format header id</summary>
        private const string SerializationName_FormatHeaderId = "_QD125105";

        /// <summary>Subclass implements this to establish the column headings of the grid</summary>
        public abstract void SetHeading();

        /// <summary>Optionally casued to override default height for its search panel</summary>
        public int MinimumSearchPanelHeight { get; set; } = 360;

        /// <summary>Refers to target table</summary>
        public ExtCore.ExtCore_SqlTable sqltable { get; set; }

        /// <summary>Format header currently applied to the list</summary>
        public ExtCore.ExtCore_SqlTable_FormatHeader sqlformatheader { get; set; }

        /// <summary>Format detail rows currently applied to the list</summary>
        public ExtCore.ExtCore_SqlTable_FormatDetail sqlformatdetail { get; set; }

        #region Basic Settings...

        /// <summary>Determines whether or not edits are allowed within database.  If so, the
        /// search results are displayed then with check boxes and drop down list boxes that can
        /// edited by the user.</summary>
        public bool AllowEdit { get; set; }

        /// <summary>Can be set prior to PrepareBase to cause multi-line selection to be allowed</summary>
        public bool AllowMultiLineSelect { get; set; }

        /// <summary>When true, allows user to export data within list to Excel</summary>
        /// <remarks>Default value = true</remarks>
        public bool AllowExport { get; set; } = true;

        /// <summary>Always defaults to true.  When false, arrangements need to be made for end user to
        /// add/remove filtering they wish through some other means.  As of this writing, only used within
        /// ExtForm_iCam_Attendance_Assigned_Form.</summary>
        /// <remarks>Default value = true</remarks>
        public bool AllowFormatSave { get; set; } = true;

        /// <summary>When true (and when a search panel is included), this will cause the list to be built
        /// upon launch.  When false, the user will have to click "Search" after launching the screen
        /// in order for the list to be built.</summary>
        /// <remarks>Default value = true</remarks>
        public bool LoadDataGridAtStartup { get; set; } = true;

        /// <summary>LoadDataGridAtStartup defaults to true only when ...
        /// (1) no search panel is specified or (2) "DisableSearch" is set by the client,
        /// By default, this variable is true, allowing list to be arranged as per the condition above.
        /// When DD actually passes a value, it requires that LoadDataGridAtStartup always be set to the
        /// specified value.  In this case, the value should be set to false.</summary>
        /// <remarks>Default value = true</remarks>
        public bool LoadDataGridAtStartup_AutoSetLogic { get; set; } = true;

        /// <summary>When true, the Hide column will be shown at lower left of list.</summary>
        /// <remarks>Default value = true</remarks>
        public bool ShowIncludeColumn { get; set; } = true;

        /// <summary>When true, the logon label will be shown at the bottom of the list.</summary>
        public bool ShowLogonLabel { get; set; } = true;

        /// <summary>When true, the [New] button will be added to the control buttons and tool strip.</summary>
        /// <remarks>Default value = true</remarks>
        public bool ShowNewButton { get; set; } = true;

        public bool ShowSummaryPanel { get; set; }

        /// <summary>Refers to search root.  If null, no search panel presented until set by client.</summary>
        public ExtDesk_SearchRoot SearchRoot { get; set; }

        /// <summary>Indicates whether a clone button should be shown.</summary>
        public bool ShowCloneButton { get; set; }

        /// <summary>Always true.</summary>
        /// <remarks>Default value = true</remarks>
        public bool UseGenericSearchIfNeeded { get; set; } = true;

        #endregion Basic Settings...

        #region Auto created controls...

        /// <summary>Instance of panel pair, when it happens to be used</summary>
        public ExtDesk_PanelPair PanelPair { get; set; }

        /// <summary>A data grid unit refers to a tab control with two tabs: A tab page on which the user can enter
        /// search criteria and a tab page on which the search results are displayed.</summary>
        public ExtDesk_DataGridUnit DataGridUnit { get; set; }


        /// <summary>Refers to the button responsible to reading changes made to the settings of search panel</summary>
        public ExtDesk_Button Button_SearchButton { get; set; }

        /// <summary>Splitter between search panel and grid control(s)</summary>
        public ExtDesk_Splitter Splitter_List { get; set; }

        /// <summary>Tab control is used only when a dashboard panel includes both "List of Names" and
        /// a detail view on a tab control with two tabs (e.g., Delegation) where user can see a list of names on one, and detail
        /// for the current person on the other.</summary>
        public ExtDesk_TabControl TabControl { get; set; }

        /// <summary>Tab control is used only when a dashboard panel includes both "List of Names" and
        /// a detail view on a tab control with two tabs (e.g., Delegation) where user can see a list of names on one, and detail
        /// for the current person on the other.</summary>
        public ExtDesk_TabPage TabPage_Detail { get; set; }

        /// <summary>Panel containing search settings</summary>
        public ExtDesk_Panel Panel_Search { get; set; }

        #region ToolStrip buttons that are potentially present...

        /// <summary>[Clone] is used to clone the present form, leaving existing form intact</summary>
        private ExtDesk_ToolStripButton StripButton_Clone { get; set; }

        /// <summary>[Count] is used to display a count of records within list with the presence of search criteria</summary>
        private ExtDesk_ToolStripButton StripButton_Count { get; set; }

        /// <summary>[Criteria] button used with a regular mode list</summary>
        private ExtDesk_ToolStripButton StripButton_CriteriaRegular { get; set; }

        /// <summary>Used to dynamically retrieve, create/manage options to select criteria for affecting a dashboard list panel</summary>
        private ExtDesk_ToolStripDropDownButton StripDropDownButton_Criteria { get; set; }

        /// <summary>[Distinct] is used with enabled developer switch only.</summary>
        private ExtDesk_ToolStripButton StripButton_Distinct { get; set; }

        /// <summary>[Format] button used with a regular mode list</summary>
        private ExtDesk_ToolStripButton StripButton_FormatRegular { get; set; }

        /// <summary>[Lock] is used primarily on a dashboard, allowing the user to lock a list from being accidentally closed.</summary>
        public ExtDesk_ToolStripButton StripButton_Lock { get; set; }

        /// <summary>[Reset] is used with present search criteria</summary>
        public ExtDesk_ToolStripButton StripButton_Reset { get; set; }

        /// <summary>[Search] is the primary button used to perform a search.</summary>
        private ExtDesk_ToolStripButton StripButton_Search { get; set; }

        /// <summary>[Close] is used to close the present list</summary>
        private ExtDesk_ToolStripButton StripButton_ToolStripClose { get; set; }

        /// <summary>[New] is used to create a new record in this file</summary>
        public ExtDesk_ToolStripButton StripButton_ToolStripNew { get; set; }

        /// <summary>"[Save]" is used primarily on search results grid where user can edit values, etc.</summary>
        private ExtDesk_ToolStripButton StripButton_ToolStripSave { get; set; }

        /// <summary>User clicks this button to hide search results (changing on panel has no affect), allowing user to re-view search results</summary>
        private ExtDesk_ToolStripButton StripButton_ViewDatagrid { get; set; }

        /// <summary>User clicks this button to hide search results (changing on panel has no affect), allowing user to re-view search results</summary>
        private ExtDesk_ToolStripButton StripButton_ViewSearchPanel { get; set; }

        /// <summary>User clicks this button to hide search results (changing on panel has no affect), allowing user to re-view search results</summary>
        private ExtDesk_ToolStripButton StripButton_ViewSplit { get; set; }

        /// <summary>Button used only in dashboard mode to populate title of the list</summary>
        private ExtDesk_ToolStripButton StripButton_WindowTitle { get; set; }
        #endregion ToolStrip buttons that are potentially present...

        #region ToolStrip drop down menu items...

        /// <summary>Used with Panel/List/PanelPair</summary>
        private ExtDesk_ToolStripMenuItem StripMenuItem_CriteriaAll { get; set; }

        /// <summary>Used with Panel/List/PanelPair</summary>
        private ExtDesk_ToolStripMenuItem StripMenuItem_CriteriaSelected { get; set; }

        /// <summary>Common dropdown on the toolstrip for use with dashboard</summary>
        private ExtDesk_ToolStripSplitButton StripSplitButton_Refresh { get; set; }


        /// <summary>Sorting [Format] dropdown on toolstrip of a list</summary>
        private ExtDesk_ToolStripDropDownButton StripDropDownButton_FormatDashboard { get; set; }

        /// <summary>Contains All the standard view layouts on the toolstrip of a list</summary>
        private ExtDesk_ToolStripMenuItem StripMenuItem_FormatDefault { get; set; }

        /// <summary>Contains the currently selected standard view layouts on the toolstrip of a Regular mode list</summary>
        private ExtDesk_ToolStripMenuItem StripMenuItem_FormatSelected { get; set; }
        #endregion ToolStrip drop down menu items...

        #endregion Auto created controls...

        /// <summary>Reserved as potential constructor in future releases</summary>
        public ExtDesk_Panel_List(
          ExtCore.ExtCore_Context context,
          object objOwner)
          : base(context, objOwner)
        {
            // Both constructors set the same defaults; multi-line selection is on unless the
            // subclass turns it off before Prepare.
            TopLevelPanelForm = true;

            ShowToolStrip = true;
            ShowGridToolStrip = true;
            AllowMultiLineSelect = true;

            this.RegisterSizeChanged(OnSizeChanged);
        }

        /// <summary>Constructs class for Normal and Designammer mode lists, typically associated with
        /// the Workspace application, but potentially also with the Dashboard application (in Designammer
        /// mode only)</summary>
        public ExtDesk_Panel_List(ExtCore.ExtCore_Context context)
          : base(context)
        {
            TopLevelPanelForm = true;
            ShowToolStrip = true;
            ShowGridToolStrip = true;
            AllowMultiLineSelect = true;

            // Developer mode?
            if (context.global.Developer)
            {
                // Yes
                // Allow file activity/save to file
                EnableMenuFile = true;
                // Only developers get the file menu, including its internal entries.
                EnableMenuFileInternal = true;
            }

            this.RegisterSizeChanged(OnSizeChanged);
        }

        #region Dashboard hosting related items...

        /// <summary>Hosting dashboard include stored (and owned) category.  This is used to establish display of a
        /// specific favorite search within search results on a dashboard panel.</summary>
        public int DashboardFavoriteId { get; set; } = -1;

        /// <summary>
        /// @summary When set, it indicates that this list is being loaded within a
        /// Workstation dashboard.  In this configuration, the client is responsible for
        /// handling all search criteria, filtering, build-up SQL, etc.
        ///
        /// Prepare detects whether or not this flag is set, and, if so, call the ..._Dashboard
        /// versions of its support functions (e.g. toolstrip).  Overridden methods may also
        /// test this condition, and act accordingly.</summary>
        public bool DashboardHosting { get; set; }

        /// <summary>Hosting dashboard includes stored (and owned) category.  We need the
        /// actual SQL where clause</summary>

        public string DashboardFavoriteSql { get; set; } = "";
        #endregion Dashboard hosting related items...

        /// <summary>The following boolean causes GenericSearch to be used for the table.</summary>
        public bool UseGenericSearch { get; set; }

        /// <summary>Additional pair of integers needed to open a specific object within a list panel</summary>
        public bool IdentifyByTwoIntegers { get; set; }

        /// <summary>Determines whether search settings panel can be altered by user</summary>
        public bool DisableSearch { get; set; }

        /// <summary>When/If invoked by client, tab control will be prepared on list panel, covering entire area where
        /// search results are displayed.</summary>
        public bool IncludeTabControl { get; set; }

        /// <summary>Covers whether or not the present search results has updates, not saved</summary>
        public bool SessionUpdated { get; set; }

        /// <summary>Determines whether or not the [Save] button needs to be re-enabled by code</summary>
        public bool ShowGridToolStrip { get; set; }

        /// <summary>Totalize 'subtotals,' 'minimums,' 'maximums,' and 'averages' of all columns of list.  Panel must be serialized to recognize these
        /// summaries on target search results grid.</summary>
        public bool ShowSummary_All { get => false; set { ShowSummary_Total = value; ShowSummary_Minimum = value; ShowSummary_Maximum = value; ShowSummary_Average = value; } }

        /// <summary>Include a summary 'average' line beneath all records in the list.</summary>
        public bool ShowSummary_Average { get; set; }

        /// <summary>Include a summary 'maximum' line beneath all records in the list.</summary>
        public bool ShowSummary_Maximum { get; set; }

        /// <summary>Include a summary 'minimum' line beneath all records in the list.</summary>
        public bool ShowSummary_Minimum { get; set; }

        /// <summary>Include a summary 'total' line beneath all records in the list.</summary>
        public bool ShowSummary_Total { get; set; }

        /// <summary>When the panel pair feature is used, this should be cliented to true
        /// as part of the Setup/Prepare routine of the list.  This will cause the two
        /// panels to be redisplayed to allow editting if the user chooses.</summary>
        public bool UsePanelPair { get; set; }


        /// <summary>"Apply" is used to push updates in list to database</summary>
        public ExtDesk_Button Button_Save { get; set; }

        /// <summary>"Close" is used to close the list</summary>
        public ExtDesk_Button Button_Close { get; set; }

        /// <summary>"New" is used to create a new record</summary>
        public ExtDesk_Button Button_New { get; set; }

        /// <summary>"Print" is used to print the list</summary>
        public ExtDesk_Button Button_Print { get; set; }

        /// <summary>"Save and Close" is used to save updates and then close the list</summary>
        public ExtDesk_Button Button_SaveAndClose { get; set; }

        /// <summary>Identifies the display format applied to the list (0 = default format)</summary>
        public int FormatHeaderId { get; set; }

        /// <summary>Name of the display format applied to the list</summary>
        public string FormatHeaderName { get; set; }

        /// <summary>Page settings used to support ActionPrintSetup when user has selected to -- set up printer to
        /// print the contents of the present list</summary>
        public System.Drawing.Printing.PageSettings PageSettings { get; set; }

        #region Menu item actions...

        #region Absolutely standard processing functions...
        /// <summary>Subclass may override this if appropriate.  Otherwise, the control panel's
        /// apply button will be bound to this processing logic.</summary>
        public virtual void ActionApply()
        {
            // Perform the standard logic.
            StandardApply();
        }

        /// <summary>Subclass may override this if appropriate.  Otherwise, the control panel's clear button
        /// will be bound to the above method.</summary>
        public virtual void ActionClear()
        {
            StandardClear();
        }

        /// <summary>Subclass may override this if appropriate.  It is used to create a replica
        /// of the current window.</summary>
        public virtual void ActionClone()
        {
            // Note that the parameter passed to CreateInstance must be the
            // final descendant's class name (e.g. not ExtDesk_Panel_Form), so
            // we make do with the type of "this."
            ExtDesk_Panel_List panellist = (ExtDesk_Panel_List)System.Activator.CreateInstance
              (this.GetType().Assembly.GetType(this.GetType().FullName), context);

            // Associate with target form -- needed to support proper naming of the window too.
            panellist.formCreator = this.formCreator;

            // Launch as MDI form
            panellist.LaunchAsMDIForm(true, null);
        }

        /// <summary>Subclass may override this to save contents to database file</summary>
        public virtual void ActionClose()
        {
        }

        /// <summary>Subclass may override this is appropriate.  Otherwise, the standard logic within
        /// ActionClear() will be popped up used to refresh the list.</summary>
        public virtual void ActionCount()
        {
            // Perform the standard logic.
            StandardCount();
        }

        /// <summary>Upon clicking "Criteria" on menu toolstrip, this function will be invoked.
        /// Generally, it is overridden on the descendant class, if it supports a custom criteria
        /// dialog.</summary>
        public virtual void ActionCriteria()
        {
        }

        /// <summary>Action intended to overridden.  Included here because we need to
        /// support some generic code.</summary>
        public virtual void ActionExport()
        {
            System.Windows.Forms.MessageBox.Show("ExtDesk_Form/List.Export not overridden -- unable to perform function.");
        }

        /// <summary>Upon clicking "Criteria" on menu toolstrip, this function will be invoked.
        /// Generally, it is overridden on the descendant class, if it supports a custom criteria
        /// dialog.</summary>
        public virtual void ActionFormat()
        {
        }

        public void ActionHideColumn()
        {
        }

        /// <summary>Subclass may override this is appropriate.</summary>
        public virtual void ActionImport()
        {
            System.Windows.Forms.MessageBox.Show("ExtDesk_Form/List.Import not overridden -- unable to perform function.");
        }

        /// <summary>Subclass may overwrite this if appropriate</summary>
        public virtual void ActionOpenExisting(int intRow, int intId)
        {
            // v3.35: Was virtual.
            System.Windows.Forms.MessageBox.Show("ExtDesk_Panel_List.ActionOpenExisting not overwritten.  Unable to perform function.");
        }

        /// <summary>Subclass may overwrite this if appropriate</summary>
        public virtual void ActionOpenExisting_TwoIntegers(int intRow, int intId, int intId2)
        {
            System.Windows.Forms.MessageBox.Show("ExtDesk_Form/List.OpenExisting/two integers not overwritten.  Unable to perform function.");
        }

        /// <summary>Subclass may overwrite this if appropriate</summary>
        public virtual void ActionOpenNew()
        {
            System.Windows.Forms.MessageBox.Show("ExtDesk_Panel_List.ActionOpenNew not overwritten -- unable to perform function.");
        }

        /// <summary>Subclass may overwrite this if appropriate</summary>
        public virtual void ActionPrint()
        {
            StandardPrint();
        }

        /// <summary>Subclass may overwrite this to display a preview routine</summary>
        public virtual void ActionPrintPreview()
        {
            StandardPrintPreview();
        }
        #endregion Absolutely standard processing functions...

        #region Not-to-be-overridden processing functions...
        /// <summary>If subclass will overwrite, it should first 'base.ActionRefresh' and
        /// then add its custom logic.  If this method doesn't suit subclass's needs,
        /// subclass should look to StandardRefresh that does not call ActionRefresh_AfterLoad.</summary>
        public override void ActionRefresh()
        {
            // @note We use ActionRefresh_AfterLoad instead of an event handler in order
            // to force the user to call "base.ActionRefresh (as the first line of code)."
            // This call is not made within this method, in order to allow the refresh to
            // occur /after/ (or perhaps during the middle) of the refresh routine.

            // Perform standard logic.
            StandardRefresh();
        }

        /// <summary>Upon clicking [Search] on menu toolstrip, this method will be invoked.  After
        /// calling StandardRefresh, this will be called.  Generally, it is overridden on the
        /// descendant class, if it supports custom functionality after refreshing search results.</summary>
        public virtual void ActionRefresh_AfterLoad()
        {
            // Perform the standard logic.
            DataGridUnit.SetAutoSizeRowsAsAppropriate();
            DataGridUnit.PrepareSummaryGrid_Size();
            // After each load, the include header is reset to checked, matching new rows, which
            // all start included.
            DataGridUnit.SetIncludeHeader(System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal);
        }

        /// <summary>Subclass overwrites this</summary>
        public virtual void ActionRefreshSummary()
        {
        }

        /// <summary>Subclass overwrites this if appropriate</summary>
        public void ActionShowAllColumns()
        {

            // Start on first column
            foreach (System.Windows.Forms.DataGridViewColumn _datagridviewcolumn in DataGridUnit.Columns)
            {
                // Every column is made visible again, including columns hidden by the format or by
                // the user.
                _datagridviewcolumn.Visible = true;
            }

        }
        #endregion Not-to-be-overridden processing functions...
        #endregion Menu item actions...

        #region Standard summary activation...
        /// <summary>Prepares summary grid according to Average algorithm</summary>
        public void ActivateSummary_Average()
        {
            DataGridUnit.ActivateSummary_Average();
        }

        /// <summary>Prepares summary grid according to Maximum algorithm</summary>
        public void ActivateSummary_Maximum()
        {
            DataGridUnit.ActivateSummary_Maximum();
        }

        /// <summary>Prepares summary grid according to Minimum algorithm</summary>
        public void ActivateSummary_Minimum()
        {
            DataGridUnit.ActivateSummary_Minimum();
        }

        /// <summary>Prepares summary grid according to percentage algorithm</summary>
        public void ActivateSummary_Percent(ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnNumerator, ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnDenominator)
        {
            DataGridUnit.ActivateSummary_Percent(datagridviewtextboxcolumnNumerator, datagridviewtextboxcolumnDenominator);
        }

        /// <summary>Prepares summary grid according to quotient algorithm</summary>
        public void ActivateSummary_Quotient(ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnNumerator, ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnDenominator)
        {
            DataGridUnit.ActivateSummary_Quotient(datagridviewtextboxcolumnNumerator, datagridviewtextboxcolumnDenominator);
        }

        /// <summary>Prepares summary grid according to Total algorithm</summary>
        public void ActivateSummary_Total()
        {
            DataGridUnit.ActivateSummary_Total();
        }
        #endregion Standard summary activation...

        /// <summary>Subclass overrides this to add "additional" columns to its datagrid
        /// that cannot otherwise be directly mapped back to source columns</summary>
        public virtual void CreateAdditionalColumns()
        {
        }

        /// <summary>Subclass overrides this to add control buttons beneath the
        /// search results grid.</summary>
        public virtual void CreateAdditionalControlButtons()
        {
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewButtonColumn CreateButtonColumn(string strHeading, int intWidth, ExtDesk_Delegate_DataGridViewButtonCell delegatedatagridviewbuttoncell)
        {
            return DataGridUnit.CreateButtonColumn(strHeading, intWidth, delegatedatagridviewbuttoncell);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewCalendarColumn CreateCalanderColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateCalendarColumn(descobj, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewCalendarColumn CreateCalanderColumn(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateCalendarColumn(intId, strName, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewCheckBoxColumn CreateCheckBoxColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateCheckBoxColumn(descobj, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewCheckBoxColumn CreateCheckBoxColumn(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateCheckBoxColumn(intId, strName, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateDecimalColumn(descobj, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgHyperlink)
        {
            return DataGridUnit.CreateDecimalColumn(descobj, strHeading, intWidth);
        }


        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn_Format0(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            // "N0" shows numbers with group separators and no decimals, e.g. 1234.5 as "1,235" in
            // an English culture; "N2" below shows "1,234.50".
            return DataGridUnit.CreateDecimalColumn_Format(descobj, strHeading, intWidth, "N0");
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn_Format0(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgHyperlink)
        {
            return DataGridUnit.CreateDecimalColumn_Format(descobj, strHeading, intWidth, "N0");
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn_Format0(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateDecimalColumn_Format(intId, strName, strHeading, intWidth, "N0");
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn_Format0(int intId, string strName, string strHeading, int intWidth, bool flgHyperlink)
        {
            return DataGridUnit.CreateDecimalColumn_Format(intId, strName, strHeading, intWidth, "N0");
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn_Format2(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateDecimalColumn_Format(descobj, strHeading, intWidth, "N2");
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn_Format2(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgHyperlink)
        {
            return DataGridUnit.CreateDecimalColumn_Format(descobj, strHeading, intWidth, "N2");
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn_Format2(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateDecimalColumn_Format(intId, strName, strHeading, intWidth, "N2");
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn_Format2(int intId, string strName, string strHeading, int intWidth, bool flgHyperlink)
        {
            return DataGridUnit.CreateDecimalColumn_Format(intId, strName, strHeading, intWidth, "N2");
        }

        /// <summary>Subclass may override this to add another menu to the end of the toolstrip</summary>
        public virtual void CreateHelpMenu()
        {
        }

        /// <summary>Subclass may override this to add another menu to the end of the toolstrip</summary>
        public void CreateHelpMenuInternal()
        {
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewImageColumn CreateImageColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateImageColumn(descobj, descobj.SqlGridColName, strHeading, intWidth, null, false);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewImageColumn CreateImageColumn(ExtCore.ExtCore_DescObj descobj, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateImageColumn(descobj, strName, strHeading, intWidth, null, false);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewImageColumn CreateImageColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, System.Drawing.Image[] images)
        {
            return DataGridUnit.CreateImageColumn(descobj, strHeading, intWidth, images, false);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewImageColumn CreateImageColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, System.Drawing.Image[] images, bool flgTrueFalse)
        {
            return DataGridUnit.CreateImageColumn(descobj, strHeading, intWidth, images, flgTrueFalse);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewImageColumn CreateImageColumn(string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateImageColumn(null, strName, strHeading, intWidth, null, false);
        }

        /// <summary>Subclass may override this if it wants to include "Remove From List" or "Include On Selections" check box column</summary>
        public ExtDesk_DataGridViewCheckBoxColumn CreateIncludeColumn()
        {
            return DataGridUnit.CreateIncludeColumn();
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgWordWrap)
        {
            return DataGridUnit.CreateLinkColumn(descobj, strHeading, intWidth, flgWordWrap);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgWordWrap, ExtCore.ExtCore_Delegate_OpenExisting delegateopenexisting, ExtCore.ExtCore_DescObj descobjRefx)
        {
            return DataGridUnit.CreateLinkColumn(descobj, strHeading, intWidth, flgWordWrap, delegateopenexisting, descobjRefx);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgWordWrap, ExtCore.ExtCore_Delegate_OpenExisting_Integer delegateopenexistinginteger, ExtCore.ExtCore_DescObj descobjRefx)
        {
            return DataGridUnit.CreateLinkColumn(descobj, strHeading, intWidth, flgWordWrap, delegateopenexistinginteger, descobjRefx);
        }


        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(int intId, string strName, string strHeading, int intWidth, bool flgWordWrap)
        {
            return DataGridUnit.CreateLinkColumn(intId, strName, strHeading, intWidth, flgWordWrap);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateLinkColumn(descobj, strHeading, intWidth);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore.ExtCore_Delegate_OpenExisting delegateopenexisting, ExtCore.ExtCore_DescObj descobjRefx)
        {
            return DataGridUnit.CreateLinkColumn(descobj, strHeading, intWidth, delegateopenexisting, descobjRefx);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore.ExtCore_Delegate_OpenExisting_Integer delegateopenexistinginteger, ExtCore.ExtCore_DescObj descobjRefx)
        {
            return DataGridUnit.CreateLinkColumn(descobj, strHeading, intWidth, delegateopenexistinginteger, descobjRefx);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateLinkColumn(intId, strName, strHeading, intWidth);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn_DateTime(ExtCore.ExtCore_DescObj descobj, string strHeading)
        {
            return DataGridUnit.CreateLinkColumn_DateTime(descobj, strHeading);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn_DateTime(int intId, string strName, string strHeading)
        {
            return DataGridUnit.CreateLinkColumn_DateTime(intId, strName, strHeading);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn_DateTime_HHMM(ExtCore.ExtCore_DescObj descobj, string strHeading)
        {
            // "g" is the .NET general short date-time format: date plus hours and minutes, no
            // seconds.
            return DataGridUnit.CreateLinkColumn_DateTime("g", descobj, strHeading);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public void CreateLinkOrTextBoxColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            if (descobj.OwnerTable.IsMaster)
            {
                // Columns of master tables become links, others plain text boxes.
                CreateLinkColumn(descobj, strHeading, intWidth);
            }
            else
            {
                CreateTextBoxColumn(descobj, strHeading, intWidth);
            }
        }

        /// <summary>Subclass may override this if it wants a logon label shown at the bottom of list</summary>
        public virtual void CreateLogonLabel()
        {
        }

        /// <summary>Subclass may override this if it wants "File" and "Help" to be included in menu bar on list.</summary>
        public void CreateMenuBar()
        {
        }

        /// <summary>Subclass may override this if it implements a tab control with a "something" and "system" tab.</summary>
        public void CreateMenuStrip_Net20()
        {
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewPhoneColumn CreatePhoneColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreatePhoneColumn(descobj, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewPhoneColumn CreatePhoneColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgHyperlink)
        {
            return DataGridUnit.CreatePhoneColumn(descobj, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewPhoneColumn CreatePhoneColumn(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreatePhoneColumn(intId, strName, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewPhoneColumn CreatePhoneColumn(int intId, string strName, string strHeading, int intWidth, bool flgHyperlink)
        {
            return DataGridUnit.CreatePhoneColumn(intId, strName, strHeading, intWidth);
        }

        /// <summary>In some cases, the last column in its list is intended simply a filler,
        /// and deletable should the user so choose.  In these cases, subclass will call
        /// this method.</summary>
        public void CreateSeparator()
        {
            DataGridUnit.CreateSeparator();
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgWordWrap)
        {
            return DataGridUnit.CreateTextBoxColumn(descobj, strHeading, intWidth, flgWordWrap);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(int intId, string strName, string strHeading, int intWidth, bool flgWordWrap)
        {
            return DataGridUnit.CreateTextBoxColumn(intId, strName, strHeading, intWidth, flgWordWrap);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn(descobj, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn(intId, strName, strHeading, intWidth);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public void CreateTextBoxColumn_Date(ExtCore.ExtCore_DescObj descobj, string strHeading)
        {
            DataGridUnit.CreateTextBoxColumn_Date(descobj, strHeading);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public void CreateTextBoxColumn_Date(int intId, string strName, string strHeading)
        {
            DataGridUnit.CreateTextBoxColumn_Date(intId, strName, strHeading);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public void CreateTextBoxColumn_DateTime(string strFormat, ExtCore.ExtCore_DescObj descobj, string strHeading)
        {
            DataGridUnit.CreateTextBoxColumn_DateTime(strFormat, descobj, strHeading);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public void CreateTextBoxColumn_DateTime(ExtCore.ExtCore_DescObj descobj, string strHeading)
        {
            DataGridUnit.CreateTextBoxColumn_DateTime(descobj, strHeading);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public void CreateTextBoxColumn_DateTime(int intId, string strName, string strHeading)
        {
            DataGridUnit.CreateTextBoxColumn_DateTime(intId, strName, strHeading);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public void CreateTextBoxColumn_DateTime_HHMM(ExtCore.ExtCore_DescObj descobj, string strHeading)
        {
            DataGridUnit.CreateTextBoxColumn_DateTime_HHMM(descobj, strHeading);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, string strFormat)
        {
            return DataGridUnit.CreateTextBoxColumn_Format(descobj, strHeading, intWidth, strFormat);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, string strFormat, bool flgHyperlink)
        {
            return DataGridUnit.CreateTextBoxColumn_Format(descobj, strHeading, intWidth, strFormat);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format(int intId, string strName, string strHeading, int intWidth, string strFormat)
        {
            return DataGridUnit.CreateTextBoxColumn_Format(intId, strName, strHeading, intWidth, strFormat);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format(int intId, string strName, string strHeading, int intWidth, string strFormat, bool flgHyperlink)
        {
            return DataGridUnit.CreateTextBoxColumn_Format(intId, strName, strHeading, intWidth, strFormat);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format0(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn_Format0(descobj, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format0(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn_Format0(intId, strName, strHeading, intWidth);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format2(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn_Format2(descobj, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format2(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn_Format2(intId, strName, strHeading, intWidth);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format3(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn_Format3(descobj, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format3(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn_Format3(intId, strName, strHeading, intWidth);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format4(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn_Format4(descobj, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format4(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn_Format4(intId, strName, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Key(ExtCore.ExtCore_DescObj descobj, string strHeading)
        {
            return DataGridUnit.CreateTextBoxColumn_Key(descobj, strHeading);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Phone(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn_Phone(descobj, strHeading, intWidth);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Phone(int intId, string strName, string strHeading, int intWidth)
        {
            return DataGridUnit.CreateTextBoxColumn_Phone(intId, strName, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateInteger(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore.ExtCore_Delegate_TranslateInteger translateintegerhandler)
        {
            return DataGridUnit.CreateTextBoxColumn_TranslateInteger(descobj, strHeading, intWidth, translateintegerhandler);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateInteger(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore.ExtCore_Delegate_TranslateInteger translateintegerhandler, bool flgHyperlink)
        {
            return DataGridUnit.CreateTextBoxColumn_TranslateInteger(descobj, strHeading, intWidth, translateintegerhandler);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateInteger(int intId, string strName, string strHeading, int intWidth, ExtCore.ExtCore_Delegate_TranslateInteger translateintegerhandler)
        {
            return DataGridUnit.CreateTextBoxColumn_TranslateInteger(intId, strName, strHeading, intWidth, translateintegerhandler);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateInteger(int intId, string strName, string strHeading, int intWidth, ExtCore.ExtCore_Delegate_TranslateInteger translateintegerhandler, bool flgHyperlink)
        {
            return DataGridUnit.CreateTextBoxColumn_TranslateInteger(intId, strName, strHeading, intWidth, translateintegerhandler);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateString(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore.ExtCore_Delegate_StringUpdate translatestringhandler)
        {
            return DataGridUnit.CreateTextBoxColumn_TranslateString(descobj, strHeading, intWidth, translatestringhandler);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateString(ExtCore.ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore.ExtCore_Delegate_StringUpdate translatestringhandler, bool flgHyperlink)
        {
            return DataGridUnit.CreateTextBoxColumn_TranslateString(descobj, strHeading, intWidth, translatestringhandler);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateString(int intId, string strName, string strHeading, int intWidth, ExtCore.ExtCore_Delegate_StringUpdate translatestringhandler)
        {
            return DataGridUnit.CreateTextBoxColumn_TranslateString(intId, strName, strHeading, intWidth, translatestringhandler);

        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateString(int intId, string strName, string strHeading, int intWidth, ExtCore.ExtCore_Delegate_StringUpdate translatestringhandler, bool flgHyperlink)
        {
            return DataGridUnit.CreateTextBoxColumn_TranslateString(intId, strName, strHeading, intWidth, translatestringhandler);

        }

        /// <summary>A panel containing a view can be added to (exported) a panel pallette in one
        /// pallette control on a dashboard.  Panels can later be removed, again fitting on the
        /// pallette onto the dashboard as a whole, or onto another dashboard </summary>
        public override void CutToPallette_User()
        {
            // Once moved to a palette, the table and grid take the new form container as their
            // owner.
            sqltable.formOwner = (ExtCore.ExtCore_IForm)formContainer;
            DataGridUnit.frmParent = formContainer;
        }

        /// <summary>Subclass overwrites this</summary>
        public void DeleteAllColumns()
        {
            // Start on first column
            DataGridUnit.datagridview.Columns.Clear();
        }

        /// <summary>Subclass may override this if it wants to delete a row by its ID</summary>
        public void DeleteRowByID(int intId)
        {
            // Current row?
            if (sqltable.descintegerIdentity.Data == intId)
            {
                // Yes, delete it now.
                // Sanity test
                if (((int)sqltable.drow[sqltable.descintegerIdentity.DataTableCol]) != intId)
                {
                    // The current row's identity descriptor and its data row must agree. A
                    // mismatch means the descriptor holds a row other than drow, and deleting
                    // would remove the wrong record.
                    throw new ExtCore.ExtCore_Exception(null, THIS_FILE, "DeleteRowByID");
                }

                sqltable.DeleteCurrentDataRow();
                SetGridCaption();
                DataGridUnit.PrepareSummaryGrid_Size();
                DataGridUnit.PrepareSummaryGrid_Calculate();
                // Summary size and totals are recomputed because the row count changed.
                return;
            }

            // Process each row to locate it
            for (int intRow = 0; intRow < sqltable.dtable.Rows.Count; intRow++)
            {
                // GetData(intRow) loads that row into the descriptors and returns 0 on success, so
                // the identity compare that follows reads that row.
                if (sqltable.GetData(intRow) == 0)
                {
                    if (sqltable.descintegerIdentity.Data == intId)
                    {
                        sqltable.DeleteCurrentDataRow();
                        SetGridCaption();
                        // Identities are taken to be unique, so the scan stops at the first match.
                        // An id not in the list deletes nothing, but the summary is still
                        // recalculated.
                        break;
                    }
                }
            }
            DataGridUnit.PrepareSummaryGrid_Size();
            DataGridUnit.PrepareSummaryGrid_Calculate();
        }

        /// <summary>Subclass may override this if it serializes something within its specification</summary>
        public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore.ExtCore_XmlElement xmlelementProperties)
        {
        }

        /// <summary>All lists are -capable of serialization within a dashboard (as well as the dashboard)</summary>
        public override void DeserializePropertiesBefore(ExtCore.ExtCore_XmlElement xmlelementProperties)
        {
            // Both values are read before the rest of the panel is restored, so that Prepare sees
            // the saved favorite and format.
            DashboardFavoriteId = xmlelementProperties.GetChildInteger(SerializationName_DashboardFavoriteId, DashboardFavoriteId);
            FormatHeaderId = xmlelementProperties.GetChildInteger(SerializationName_FormatHeaderId, FormatHeaderId);
        }

        /// <summary>During testing, if data entered improperly into required controls, this results
        /// in emptiness after logoff and log back in.  For developer tools of a dashboard to assist,
        /// this call can be made to disable the [New] button</summary>
        public void DisableNewButton()
        {
            if (Button_New != null)
            {
                Button_New.Enabled = false;
            }
        }

        /// <summary>Overridden to free up external resources, especially sqltable instances</summary>
        protected override void Dispose(bool disposing)
        {
            // Dispose of global resources
            if (this.IsDisposed)
            {
                // A second Dispose call does nothing.
                return;
            }

            if (disposing)
            {
                // The table's back-reference to the grid is cleared so that the table does not
                // hold on to a disposed grid.
                sqltable.GridControl = null;
            }

            // Dispose of local and base class resources
            base.Dispose(disposing);
        }

        /// <summary>This call is used to assist list of library thumbnails, but has utility elsewhere too</summary>
        public virtual void EnsureSelected()
        {
            // Override if needed.
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public void FreezeColumn()
        {
            DataGridUnit.Freeze();
        }

        /// <summary>
        /// All lists may or may not be operated within a tab control.  If so, we must
        /// always use this function to retrieve the data grid of the list.  This is implemented
        /// in this class (to communicate intent to the subclass), but the subclass must add
        /// the appropriate setup in its override.</summary>
        public virtual void GetDataGridUnit(ExtCore.ExtCore_Context context)
        {
            // Allocate list unit
            DataGridUnit = new ExtDesk_DataGridUnit(context);
        }

        /// <summary>Subclass may override this if appropriate</summary>
        public override void GetForm_User()
        {
            sqltable.formOwner = (ExtCore.ExtCore_IForm)formContainer;
            DataGridUnit.frmParent = formContainer;
        }

        /// <summary>
        /// @summary Call this method to get the appropriate control which is below
        /// the search panel.  This facilitates control handling externally to this class.
        /// The following are potential controls on a list:
        /// - DataGridUnit (within a tab control)
        /// - DataGridUnit (within a panel pair)
        /// - TabControl (which contains a tab page with a DataGridUnit)
        /// - DataGridUnit (not within a tab control)
        /// </summary>
        public System.Windows.Forms.Control GetLowerControl()
        {
            if (UsePanelPair)
            {
                // The pair takes precedence over the tab control when both flags are set.
                return PanelPair;
            }

            if (IncludeTabControl)
            {
                return TabControl;
            }

            return DataGridUnit;
        }

        /// <summary>Returns the search object of the search panel</summary>
        public ExtDesk_Search GetSearch()
        {
            // Search panel required
            if (SearchRoot == null)
            {
                throw new ExtCore.ExtCore_Exception(null, THIS_FILE, "GetSearch");
            }

            // The search object comes from the original search unit, not from a copy.
            return SearchRoot.searchunitOriginal.search;
        }

        /// <summary>Returns the SQL where clause built from the search panel, with date variables replaced</summary>
        public virtual string GetSql()
        {
            if (SearchRoot != null)
            {
                if (SearchRoot.flgIncludeSQL)
                {
                    string strSql = SearchRoot.GetSql();
                    // Date variables in the search SQL are replaced at call time, so relative
                    // ranges resolve against the current date.
                    strSql = ExtCore.ExtCore_DateRange.GetSql_ReplaceVariables(context, strSql);
                    return strSql;
                }

                return "";
            }

            return "";
        }

        /// <summary>Hides the search results grid</summary>
        public new void Hide()
        {
            DataGridUnit.Hide();
        }

        /// <summary>Subclass may use this to hide a column by name</summary>
        public void HideColumn(string strName)
        {
        }

        /// <summary>Handler for size changes of the list; nothing is done while initializing</summary>
        public void OnSizeChanged(object sender, System.EventArgs eventargs)
        {
            // Are we initializing?
            if (Initializing)
            {
                // Yes, we're done.
                return;
            }
        }

        /// <summary>Intended to be overridden: Override to add additional searching criteria</summary>
        public virtual bool IsGroupItemValid(int intTableID, int intGroupId)
        {
            // Valid
            return true;
        }

        /// <summary>Intended to be overridden: Normally, simply executes sqltable.list</summary>
        public virtual void LoadData(ExtCore.ExtCore_SqlConn sqlconn)
        {
            // An auto refresh reloads through the table's auto-refresh path on the supplied
            // connection.
            if (ProcessingAutoRefresh)
            {
                sqltable.SqlLoadList_AutoRefresh(sqlconn);
            }
            else
            {
                sqltable.SqlLoadList(sqlconn);
            }
        }

        /// <summary>Upon clicking "Add" on menu toolstrip, this will cause the menu [format] dropdown
        /// to be populated with list of extant formats for this object.  This is called
        /// upon selecting [Format] from the ToolStrip.</summary>
        public void LoadDropdown_Criteria()
        {
            StripMenuItem_CriteriaSelected = null;
            ExtDesk_ToolStripMenuItem menuitem;
            // The refresh item is not checkable, so it never becomes the selected criteria.
            menuitem = StripSplitButton_Refresh.AddMenuItem("<refresh this list>", OnCheckedChanged_Criteria, -1);
            menuitem.CheckOnClick = false;

            menuitem = StripSplitButton_Refresh.AddMenuItem("<all>", OnCheckedChanged_Criteria, 0);
            menuitem.CheckOnClick = true;
            // "<all>" is checked only when the stored id is exactly 0. With -1, no item starts
            // checked.
            if (DashboardFavoriteId == 0)
            {
                menuitem.Checked = true;
                StripMenuItem_CriteriaSelected = menuitem;
            }
            StripMenuItem_CriteriaAll = menuitem;

            ExtCore.ExtCore_SqlTable_FavoriteSearch sqltable_favoritesearch = new ExtCore.ExtCore_SqlTable_FavoriteSearch(context);
            sqltable_favoritesearch.SelectColumn(sqltable_favoritesearch.FavoriteSearchId);
            sqltable_favoritesearch.SelectColumn(sqltable_favoritesearch.Name);
            sqltable_favoritesearch.SetOrder(sqltable_favoritesearch.Name, sqltable_favoritesearch.FavoriteSearchId);
            // Only favorites saved for this list's table are offered, ordered by name and then id.
            sqltable_favoritesearch.AltWhere(sqltable_favoritesearch.SearchTableId, "=", sqltable.TableId);
            sqltable_favoritesearch.SqlLoad();

            for (int intRow = 0; intRow < sqltable_favoritesearch.dtable.Rows.Count; intRow++)
            {
                sqltable_favoritesearch.GetData(intRow);
                menuitem = StripSplitButton_Refresh.AddMenuItem(sqltable_favoritesearch.Name.Text, OnCheckedChanged_Criteria, sqltable_favoritesearch.FavoriteSearchId.Data);
                menuitem.CheckOnClick = true;
                if (sqltable_favoritesearch.FavoriteSearchId.Data == DashboardFavoriteId)
                {
                    menuitem.Checked = true;
                    // The checked item is the one whose id equals the stored favorite; when no id
                    // matches, nothing is checked.
                    StripMenuItem_CriteriaSelected = menuitem;
                }
            }
        }

        /// <summary>Upon clicking "Add" on menu toolstrip, this will cause the menu [format] dropdown
        /// to be populated with list of extant formats for this object.  This is called
        /// upon selecting [Format] from the ToolStrip.</summary>
        public void LoadDropdown_Format()
        {
            StripMenuItem_FormatSelected = null;
            ExtDesk_ToolStripMenuItem menuitem;
            menuitem = StripDropDownButton_FormatDashboard.Add("<refresh this list>", OnCheckedChanged_Format, -1);
            menuitem.CheckOnClick = false;

            menuitem = StripDropDownButton_FormatDashboard.Add("<default format>", OnCheckedChanged_Format, 0);
            StripMenuItem_FormatDefault = menuitem;
            // The default item becomes checkable only when it is the current format. Otherwise it
            // acts as a plain command until the user selects it.
            if (FormatHeaderId == 0)
            {
                menuitem.CheckOnClick = true;
                menuitem.Checked = true;
                StripMenuItem_FormatSelected = menuitem;
            }

            ExtCore.ExtCore_SqlTable_FormatHeader sqltable_formatheader = new ExtCore.ExtCore_SqlTable_FormatHeader(context);
            sqltable_formatheader.SelectColumn(sqltable_formatheader.FormatHeaderId);
            sqltable_formatheader.SelectColumn(sqltable_formatheader.Name);
            sqltable_formatheader.SetOrder(sqltable_formatheader.Name, sqltable_formatheader.FormatHeaderId);
            // Only formats owned by this list's table are offered.
            sqltable_formatheader.AltWhere(sqltable_formatheader.OwnerTableId, "=", sqltable.TableId);
            sqltable_formatheader.SqlLoad();
            for (int intRow = 0; intRow < sqltable_formatheader.dtable.Rows.Count; intRow++)
            {
                sqltable_formatheader.GetData(intRow);
                menuitem = StripDropDownButton_FormatDashboard.Add(sqltable_formatheader.Name.Text, OnCheckedChanged_Format, sqltable_formatheader.FormatHeaderId.Data);
                menuitem.CheckOnClick = true;
                if (sqltable_formatheader.FormatHeaderId.Data == FormatHeaderId)
                {
                    menuitem.Checked = true;
                    // The checked item is the one whose id equals the current format.
                    StripMenuItem_FormatSelected = menuitem;
                }
            }
        }

        /// <summary>Lock the list control to prevent auto-close (e.g. if the dashboard object is destroyed, this
        /// list object will not be destroyed.</summary>
        public void LockSession()
        {
            StripButton_Lock.Checked = true;
            OnClickLock(null, null);
        }

        /// <summary>Custom event handler for BoolChanged event -- used to dynamically enable/disable actions
        /// dependent upon the condition of the present session (e.g., if the user has changed the contents of
        /// the present list, he/she will likely need to be presented with alternative actions</summary>
        public void OnBoolChanged(int intRow, int intCol, bool flgValue)
        {
            // Allowed to edit?
            if (!AllowEdit)
            {
                return;
            }

            // Hide column?
            if (((ExtDesk_DataGridViewCheckBoxColumn)DataGridUnit.Columns[intCol]).IncludeColumn)
            {
                // Yes, we can ignore
                // Assumes that no actual updates are made to table.
                return;
            }

            Button_Save.Enabled = true;

            // Locked?
            if (!Locked)
            {
                // Save-and-Close stays disabled while the list is locked, since it would close the
                // list.
                Button_SaveAndClose.Enabled = true;
            }

            // Always allow save to datafile
            StripButton_ToolStripSave.Enabled = true;

            // Table updated
            SessionUpdated = true;
        }

        /// <summary>Event handler for criteria selected on submenu</summary>
        public void OnCheckedChanged_Criteria(object sender, System.EventArgs evArgs)
        {
            ExtDesk_ToolStripMenuItem menuitemClicked = (ExtDesk_ToolStripMenuItem)sender;
            // Menu item tags carry -1 for "<refresh this list>", 0 for "<all>" and a favorite id
            // otherwise, as set by LoadDropdown_Criteria.
            int intTableGroupId = (int)menuitemClicked.Tag;

            // Refresh list?
            if (intTableGroupId == -1)
            {
                // Yes
                // Reget the list each time a master file is dynamically
                //   added by the user.
                StripSplitButton_Refresh.DropDownItems.Clear();
                // The dropdown is cleared first because LoadDropdown_Criteria only appends items.
                LoadDropdown_Criteria();
                ExtCore.ExtCore_Util.DisplayResult(context, "The criteria list has been refreshed.");
                return;
            }

            // Trying to turn off?
            if (!menuitemClicked.Checked)
            {
                // Yes
                // Just leave it checked
                menuitemClicked.Checked = true;
                // Clicking the checked item again would uncheck it. Re-checking keeps exactly one
                // criteria item checked.
                return;
            }

            ExtCore.ExtCore_SqlTable_FavoriteSearch sqltable_favoritesearch = new ExtCore.ExtCore_SqlTable_FavoriteSearch(context);
            sqltable_favoritesearch.SelectColumn(sqltable_favoritesearch.FavoriteSearchId);
            sqltable_favoritesearch.SelectColumn(sqltable_favoritesearch.SQL);


            // Turn off any currently selected
            if (StripMenuItem_CriteriaSelected != null)
            {
                StripMenuItem_CriteriaSelected.Checked = false;
            }

            // Apply new one?
            if (intTableGroupId == 0)
            {
                // No
                // Copy request into application layer
                DashboardFavoriteSql = "";
                sqltable.strWhere = "";

                // Perform refresh
                ActionRefresh();
                // The id is updated only after ActionRefresh returns, so a refresh that throws
                // leaves the previous favorite id in place.
                DashboardFavoriteId = 0;
                menuitemClicked.Checked = false;
                StripMenuItem_CriteriaSelected = StripMenuItem_CriteriaAll;
                StripMenuItem_CriteriaSelected.Checked = true;

                // We're done.
                return;
            }

            // Attempt to read
            if (sqltable_favoritesearch.SqlReadConditional(null, intTableGroupId) != 0)
            {
                // Not there
                ExtDesk_Util.DisplayError("Favorite search \"" + menuitemClicked.Text + "\" not found.  Will load all records.");

                // Copy request into application layer
                DashboardFavoriteSql = "";
                sqltable.strWhere = "";

                // Perform refresh
                ActionRefresh();
                DashboardFavoriteId = 0;
                menuitemClicked.Checked = false;
                StripMenuItem_CriteriaSelected = StripMenuItem_CriteriaAll;
                StripMenuItem_CriteriaSelected.Checked = true;
                return;
            }

            // Copy request into application layer
            DashboardFavoriteSql = sqltable_favoritesearch.SQL.Text;
            // The favorite's SQL is applied as stored. Date variables are replaced later by
            // SetSqlWhere during the refresh.
            sqltable.strWhere = sqltable_favoritesearch.SQL.Text;

            // Perform the refresh
            ActionRefresh();
            DashboardFavoriteId = intTableGroupId;
            StripMenuItem_CriteriaSelected = menuitemClicked;

        }

        /// <summary>Event handler for format selected on submenu</summary>
        public void OnCheckedChanged_Format(object sender, System.EventArgs evArgs)
        {
            ExtDesk_ToolStripMenuItem menuitemClicked = (ExtDesk_ToolStripMenuItem)sender;
            // Format menu tags follow the same scheme: -1 refreshes the list, 0 selects the
            // default format, and anything else is a FormatHeaderId.
            int intFormatHeaderId = (int)menuitemClicked.Tag;

            // Refresh list?
            if (intFormatHeaderId == -1)
            {
                // Yes
                StripDropDownButton_FormatDashboard.DropDownItems.Clear();
                LoadDropdown_Format();
                ExtCore.ExtCore_Util.DisplayResult(context, "The format list has been refreshed.");
                return;
            }

            // Trying to turn off?
            if (!menuitemClicked.Checked)
            {
                // Yes
                if (StripMenuItem_FormatSelected != menuitemClicked)
                {
                    // Only the selected item can be unchecked by a click. Any other unchecked item
                    // reaching this point breaks the single-selection state.
                    throw new ExtCore.ExtCore_Exception(null, THIS_FILE, "OnCheckedChanged_Format");
                }

                // Just leave it checked
                menuitemClicked.Checked = true;
                return;
            }

            ExtCore.ExtCore_SqlTable_FormatHeader sqltable_formatheader = new ExtCore.ExtCore_SqlTable_FormatHeader(context);
            sqltable_formatheader.SelectColumn(sqltable_formatheader.FormatHeaderId);

            // Default format?
            if (intFormatHeaderId == 0)
            {
                // Yes
                if (StripMenuItem_FormatSelected != null)
                {
                    if (StripMenuItem_FormatSelected == menuitemClicked)
                    {
                        throw new ExtCore.ExtCore_Exception(null, THIS_FILE, "OnCheckedChanged_Format");
                    }
                    // Turn off currently selected
                    StripMenuItem_FormatSelected.Checked = false;
                }

                // Set the format to that being requested (the default)
                FormatHeaderId = 0;

                // Remember the new setting
                StripMenuItem_FormatSelected = menuitemClicked;

                // Cause the data grid to be reset
                DataGridUnit.DeleteAllColumns();
                // Switching to the default format rebuilds everything from scratch: columns, SQL
                // state, select list, data table, binding and headings, in that order, before the
                // refresh reloads data.
                sqltable.SqlClear();
                sqltable.Reset();
                SetSqlSelect();
                sqltable.CreateDataTable();
                DataGridUnit.SetDataSource(sqltable);
                SetHeading();
                DataGridUnit.PrepareSummaryGrid();
                ActionRefresh();
                return;
            }

            // Select the format requested
            if (sqltable_formatheader.SqlReadConditional(null, intFormatHeaderId) != 0)
            {
                // Not there?
                ExtDesk_Util.DisplayError("Format \"" + menuitemClicked.Text + "\" not found.  Must have been recently deleted.");
                // A format that has vanished leaves the current format and checked item unchanged.
                return;
            }

            // Turn on newly requested
            if (StripMenuItem_FormatSelected != null)
            {
                StripMenuItem_FormatSelected.Checked = false;
            }

            // Remember the new setting
            FormatHeaderId = intFormatHeaderId;

            StripMenuItem_FormatSelected = menuitemClicked;

            // Cause the data grid to be reset
            DataGridUnit.DeleteAllColumns();
            sqltable.Reset();
            sqltable.SqlClear();

            // SetFormat_Select rebuilds both the select list and the grid columns, so no
            // SetHeading call follows here.
            SetFormat_Select();
            DataGridUnit.PrepareSummaryGrid();
            ActionRefresh();
        }

        /// <summary>Event handler for Apply event selected on submenu or control</summary>
        public void OnClickApply(object sender, System.EventArgs evArgs)
        {
            try
            {
                ActionApply();
            }
            finally
            {
            }
        }

        /// <summary>Event handler for Clear event selected on submenu or control</summary>
        public void OnClickClear(object sender, System.EventArgs evArgs)
        {
            ActionClear();
        }

        /// <summary>Event handler for Clone event selected on submenu or control</summary>
        public void OnClickClone(object sender, System.EventArgs evArgs)
        {
            ActionClone();
        }

        /// <summary>Event handler for Close event selected on submenu or control</summary>
        public virtual void OnClickClose(object sender, System.EventArgs evArgs)
        {
            // Pending updates?
            if (SessionUpdated)
            {
                // Yes
                // Confirm intent
                if (System.Windows.Forms.MessageBox.Show("Updates will be discarded.  Do you wish to proceed?", "Warning",
                  System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning,
                  System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Abandon close
                    return;
                }

                // Once the user confirms the discard, the flag is cleared so that OnFormClosing
                // does not block the close that follows.
                SessionUpdated = false;
            }

            // Perform custom processing
            ActionClose();

            // Close
            ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
        }

        /// <summary>Event handler for Count event selected on submenu or control</summary>
        public virtual void OnClickCount(object sender, System.EventArgs evArgs)
        {
            StandardCount();
        }

        /// <summary>Event handler for Criteria event selected on submenu or control</summary>
        public void OnClickCriteria(object sender, System.EventArgs evArgs)
        {
            ActionCriteria();
        }

        /// <summary>Event handler for distinct event selected on submenu or control</summary>
        public void OnClickDistinct(object sender, System.EventArgs evArgs)
        {
        }

        /// <summary>Event handler for Export event selected on submenu or control</summary>
        public void OnClickExport(object sender, System.EventArgs evArgs)
        {
            ActionExport();
        }

        /// <summary>Event handler for Format event selected on submenu or control</summary>
        public void OnClickFormat(object sender, System.EventArgs evArgs)
        {
            ActionFormat();
        }

        /// <summary>Event handler for HideColumn event selected on the menu or control</summary>
        public void OnClickHideColumn(object sender, System.EventArgs evArgs)
        {
            ActionHideColumn();
        }

        /// <summary>Event handler for Import event selected on submenu or control</summary>
        public void OnClickImport(object sender, System.EventArgs evArgs)
        {
            ActionImport();
        }

        /// <summary> Event handler for Lock event selected on submenu or control</summary>
        public void OnClickLock(object sender, System.EventArgs evArgs)
        {
            // Locking?
            if (StripButton_Lock.Checked)
            {
                // Yes
                // Disable closing
                Button_Close.Enabled = false;
                if (Button_SaveAndClose != null)
                {
                    Button_SaveAndClose.Enabled = false;
                }

                StripButton_ToolStripClose.Enabled = false;
                // Locked drives the save handlers and OnFormClosing, not only the button states.
                Locked = true;
            }
            else
            {
                // Reenable closing
                Button_Close.Enabled = true;
                if (Button_Save != null)
                {
                    if (Button_Save.Enabled)
                    {
                        // Save-and-Close is re-enabled on unlock only when there are unsaved
                        // edits, i.e. when [Save] is enabled.
                        Button_SaveAndClose.Enabled = true;
                    }
                }
                StripButton_ToolStripClose.Enabled = true;
                Locked = false;
            }
        }

        /// <summary>Event handler for New event selected on submenu or control</summary>
        public void OnClickNew(object sender, System.EventArgs evArgs)
        {
            ActionOpenNew();
        }

        /// <summary>Generic page setup routine</summary>
        public void OnClickPageSetup(object sender, System.EventArgs eventargs)
        {
            System.Windows.Forms.PageSetupDialog pagesetupdialog = new System.Windows.Forms.PageSetupDialog();

            if (PageSettings == null)
            {
                PageSettings = new System.Drawing.Printing.PageSettings();
            }

            pagesetupdialog.PageSettings = PageSettings;

            try
            {
                pagesetupdialog.ShowDialog();
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("Error Opening Page Setup, Please contact Support");

            }


        }

        /// <summary>Event handler for Print event selected on submenu or control</summary>
        public void OnClickPrint(object sender, System.EventArgs evArgs)
        {
            ActionPrint();
        }

        /// <summary>Event handler for Print event selected on submenu or control</summary>
        public void OnClickPrintPreview(object sender, System.EventArgs evArgs)
        {
            ActionPrintPreview();
        }

        /// <summary>Event handler for Refresh event selected on submenu or control</summary>
        public virtual void OnClickRefresh(object sender, System.EventArgs evArgs)
        {
            // Show warning?
            if (SessionUpdated)
            {
                // Yes, show warning to confirm intent
                if (System.Windows.Forms.MessageBox.Show("Searching will cause record updates to be discarded.  Click [OK] if you'd\n" +
                  "still like to continue.  Otherwise, click [Cancel], and then [Save] or [Save and Close]\n" +
                  "before reattempting the Search operation.", "Warning",
                  System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning,
                  System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Abandon Refresh
                    return;
                }
            }

            // Perform custom processing
            ActionRefresh();

            // Perform custom processing (after refresh)
            ActionRefresh_AfterLoad();
        }

        /// <summary>This should never occur, if appropriately handled.
        /// (if Datagrid button already down, button settings not toggled)
        /// (if Splitview button already down, remaining buttons not toggled)</summary>
        public void OnClickSetView_Datagrid(object sender, System.EventArgs evArgs)
        {
            // If enabling 'datagrid only'
            if (StripButton_ViewDatagrid.Checked)
            {
                // If 'split' is presently selected
                if (StripButton_ViewSplit.Checked)
                {
                    // The grid is already docked to fill from the split layout, so hiding the
                    // search panel and splitter is enough here.
                    Panel_Search.Visible = false;
                    Splitter_List.Visible = false;
                    StripButton_ViewSplit.Checked = false;
                }
                else
                {
                    System.Windows.Forms.Control controlHidden = GetLowerControl();

                    Panel_Search.Dock = System.Windows.Forms.DockStyle.Top;
                    Splitter_List.Dock = System.Windows.Forms.DockStyle.Top;
                    controlHidden.Dock = System.Windows.Forms.DockStyle.Fill;
                    controlHidden.Visible = true;
                    Panel_Search.Visible = false;
                    Splitter_List.Visible = false;

                    StripButton_ViewSplit.Checked = false;
                    StripButton_ViewSearchPanel.Checked = false;
                }
            }
            else
            {
                // A click on the already-active view would uncheck it. Re-checking keeps one view
                // button always down.
                StripButton_ViewDatagrid.Checked = true;
            }
        }

        /// <summary>This should never occur, if appropriately handled.
        /// (if searchpanel button already down, button settings not toggled)
        /// (if Splitview button already down, remaining buttons not toggled)</summary>
        public void OnClickSetView_SearchPanel(object sender, System.EventArgs evArgs)
        {
            // If enabling 'panel only'
            if (StripButton_ViewSearchPanel.Checked)
            {
                System.Windows.Forms.Control controlHidden = GetLowerControl();

                Panel_Search.Dock = System.Windows.Forms.DockStyle.Fill;
                Splitter_List.Dock = System.Windows.Forms.DockStyle.Bottom;
                // The lower control is docked to the bottom and hidden so that the search panel,
                // docked to fill, takes the whole area.
                controlHidden.Dock = System.Windows.Forms.DockStyle.Bottom;
                controlHidden.Visible = false;
                Panel_Search.Visible = true;
                Splitter_List.Visible = false;

                StripButton_ViewSplit.Checked = false;
                StripButton_ViewDatagrid.Checked = false;

            }
            else
            {
                StripButton_ViewSearchPanel.Checked = true;
            }
        }

        /// <summary>This should never occur, if appropriately handled.
        /// (if Splitview button already down, button settings not toggled)
        /// (if Splitview button already down, remaining buttons not toggled)</summary>
        public void OnClickSetView_Split(object sender, System.EventArgs evArgs)
        {
            // If enabling 'split'
            if (StripButton_ViewSplit.Checked)
            {
                // If 'datagrid' is presently selected
                if (StripButton_ViewDatagrid.Checked)
                {
                    // Coming from grid-only view, the docking is already in place, so the search
                    // panel and splitter only need to be shown.
                    Panel_Search.Visible = true;
                    Splitter_List.Visible = true;
                    StripButton_ViewDatagrid.Checked = false;
                }
                else
                {
                    Panel_Search.Dock = System.Windows.Forms.DockStyle.Top;
                    Splitter_List.Dock = System.Windows.Forms.DockStyle.Top;
                    System.Windows.Forms.Control controlHidden = GetLowerControl();

                    // Top docking is restored for the search panel and splitter, and Fill for the
                    // lower control, before all three are shown.
                    controlHidden.Dock = System.Windows.Forms.DockStyle.Fill;

                    Panel_Search.Visible = true;
                    controlHidden.Visible = true;
                    Splitter_List.Visible = true;

                    StripButton_ViewSearchPanel.Checked = false;
                    StripButton_ViewDatagrid.Checked = false;

                }
            }
            else
            {
                StripButton_ViewSplit.Checked = true;
            }
        }

        /// <summary>Event handler for ShowAllColumns event selected on submenu or control</summary>
        public void OnClickShowAllColumns(object sender, System.EventArgs evArgs)
        {
            ActionShowAllColumns();
        }

        /// <summary>Event handler for ShowSQLWhere event selected on submenu or control</summary>
        public void OnClickShowSQLWhere(object sender, System.EventArgs evArgs)
        {
            string strResult = GetSql();
            // The WHERE clause is both copied to the clipboard and shown, and it is empty when
            // there is no search root or the root excludes SQL.
            System.Windows.Forms.Clipboard.SetDataObject(strResult);
            System.Windows.Forms.MessageBox.Show(strResult);
        }

        /// <summary>Event handler for Sort event selected on submenu or control</summary>
        public void OnClickSort(object sender, System.EventArgs evArgs)
        {
            // Anything already sorted?
            if (DataGridUnit.dataview != null)
            {
                ExtCore.ExtCore_Console.WriteLine(context, "Sort=" + DataGridUnit.dataview.Sort);
            }
            else
            {
                ExtCore.ExtCore_Console.WriteLine(context, "Datagridunit data view is null Sort=");
            }

            if (sqltable.GroupRelationList == null)
            {
                // Group relations are defined lazily, on the first sort dialog only.
                sqltable.DefineGroupRelations();
            }

            ExtDesk_Compact_Sort compactsort = new ExtDesk_Compact_Sort(context, this);
            compactsort.sqltableCurrent = sqltable;
            compactsort.datagridunitOwner = DataGridUnit;

            compactsort.AllowUpdates = AllowEdit;

            // Do it
            compactsort.LaunchAsModalDialog();

            // Anything selected?
            if (compactsort.strSortLine != "")
            {
                // An empty sort line means the dialog made no choice, so the current sort is kept.
                DataGridUnit.Sort(compactsort.strSortLine);
            }

            // Free up sql resources
            compactsort.FreeResources();
        }

        /// <summary>Event handler for Update event selected on submenu or control</summary>
        public void OnClickUpdate(object sender, System.EventArgs evArgs)
        {
            try
            {
                ActionApply();
            }
            finally
            {
            }

            // The list closes only if the save cleared SessionUpdated. A failed save keeps the
            // list open with its updates.
            if (!SessionUpdated)
            {
                ActionClose();
                ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
            }
        }

        /// <summary>Event handler for Update event selected on submenu or control</summary>
        public void OnClickUpgrade(object sender, System.EventArgs eventargs)
        {
            // Check
            if (sqltable.TableBuildType != 45808)
            {
                // Upgrading is allowed only for tables of this build type; any other table is
                // refused before the user is asked.
                throw new ExtCore.ExtCore_Exception("table \"" + sqltable.SymbolicName + "\" is not configured to be an exact copy of the equivalent table in the License database.", THIS_FILE, "OnClickUpgrade");
            }

            // Verify intent
            if (ExtDesk_MessageBox.VerifyIntent(this, "The contents of table \"" + sqltable.SymbolicName + "\" will be upgraded to the the most current Trail Blazer level.  Do you wish to proceed?"
              ) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            sqltable.UpgradeContents();
            // The subclass cache is refreshed before the grid reloads, so the refreshed list
            // reflects the upgraded contents.
            UpgradeCache();

            ActionRefresh();

            ExtCore.ExtCore_Util.DisplayResult(context, this, "The contents of the table \"" + sqltable.SymbolicName + "\" have been upgraded.");
        }


        /// <summary>Custom event handler for DecimalChanged event -- used to dynamically enable/disable actions
        /// dependent upon the condition of the present session (e.g., if the user has changed the contents of
        /// the present list, he/she will likely need to be presented with alternative actions</summary>
        public void OnDecimalChanged(int intRow, int intCol, decimal decWork)
        {
            // Allowed to edit?
            if (!AllowEdit)
            {
                return;
            }

            Button_Save.Enabled = true;

            // Locked?
            if (!Locked)
            {
                Button_SaveAndClose.Enabled = true;
            }

            // Always allow save to datafile
            StripButton_ToolStripSave.Enabled = true;

            // Table updated
            SessionUpdated = true;
        }

        /// <summary>Form-owner-specific version of closing routine</summary>
        public override void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs formclosingeventargs)
        {
            if (Locked)
            {
                // A locked list refuses every close, including one started outside its own
                // buttons.
                ExtDesk_Util.DisplayError("This list cannot be closed while in its current state.  In order to close the list, you'll need to first unlock the session by clicking the Lock icon on the tool strip.");
                formclosingeventargs.Cancel = true;
                return;
            }

            if (SessionUpdated)
            {
                // Unsaved edits also block the close. Only OnClickClose, after confirmation,
                // clears SessionUpdated first.
                ExtDesk_Util.DisplayError("Updates have occurred to this list.  If you'd like to save these updates, please select either Save or Save-and-Close.  Otherwise, please select Cancel.");
                formclosingeventargs.Cancel = true;
                return;
            }

            base.OnFormClosing(sender, formclosingeventargs);
        }

        /// <summary>Custom event handler for TextChanged event -- used to dynamically enable/disable actions
        /// dependent upon the condition of the present session (e.g., if the user has changed the contents of
        /// the present list, he/she will likely need to be presented with alternative actions</summary>
        public void OnTextChanged(int intRow, int intCol, string strText)
        {
            // Allowed to edit?
            if (!AllowEdit)
            {
                return;
            }

            Button_Save.Enabled = true;

            // Locked?
            if (!Locked)
            {
                Button_SaveAndClose.Enabled = true;
            }

            // Always allow save to datafile
            StripButton_ToolStripSave.Enabled = true;

            // Table updated
            SessionUpdated = true;
        }

        /// <summary>Prepare calls must be overridden and call this method in order to establish
        /// desrired control hierarchy functionality.</summary>
        public sealed override void Prepare()
        {
            // Dashboard hosting?
            if (DashboardHosting)
            {
                // Yes
                PrepareDashboard();
                // A dashboard-hosted list takes a separate preparation path, so nothing below runs
                // for it, including the PrepareCalled guard.
                return;
            }

            // Called already?
            // Ensure that Prepare is not called twice
            if (PrepareCalled)
            {
                // Prepare must run only once: a second pass would add a second search panel,
                // splitter, grid and set of control buttons to PanelMain and register the closing
                // and activation handlers again.
                throw new ExtCore.ExtCore_Exception("Prepare has already been called.", THIS_FILE, "Prepare");
            }

            // Prepare form for initializing
            Initializing = true;

            // Verify parameters set up properly
            VerifyParameters();

            // Subclass?
            // Prepare initial records
            // Reserved for subclass to specify custom data source prior to the .Prepare call
            PrepareData();

            // PrepareData is the subclass's only chance to assign sqltable, and every step below
            // reads it.
            if (sqltable == null)
            {
                throw new ExtCore.ExtCore_Exception("Class " + this.GetType().ToString() + " should have assigned its sqltable instance to base.sqltable.",
                  THIS_FILE, "Prepare");
            }

            // Not license database?
            if (context.global.ApplID != 42853 && context.global.ApplID != 42416 && FormatHeaderId == 0 && sqltable.sqldatabase == context.global.sqldatabasePrimary)
            {
                // Only when no format was deserialized or set beforehand (FormatHeaderId == 0) and
                // the table lives in the primary database is a stored default format looked up. A
                // nonzero FormatHeaderId from DeserializePropertiesBefore always wins.
                FormatHeaderId = ExtCore.ExtCore_SqlTable_FormatDefault.GetDefaultFormat(context, null, sqltable.TableId, 0);
            }

            // Remember the present list as the list panel owner
            sqltable.panelformOwner_Actual = this;

            // Build up the main list
            // Reserved for subclass to read any needed data
            ReadData();
            // ReadData runs after sqltable.panelformOwner_Actual is set, so subclass reads can
            // already reach this list through the table.
            PrepareExtended();

            // Must always draw if porting template to .NET 3.0
            DoubleBuffered = true;
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);

            // Editable lists always show the grid tool strip
            if (AllowEdit)
            {
                // An editable list always forces the grid tool strip on, whatever the subclass
                // chose, so that [Save] stays reachable.
                ShowGridToolStrip = true;
            }

            // Setup default context menu support
            SetupContextMenu();

            // Prepare search panel
            // @add_p25_comment - declare search panel
            Panel_Search = new ExtDesk_Panel(context);
            Panel_Search.Text = "panelSearchContainer";
            Panel_Search.BorderStyle = System.Windows.Forms.BorderStyle.None;
            Panel_Search.AutoScroll = false;
            Panel_Search.Width = ClientRectangle.Width;
            // The initial height is only a starting value. ResizeSearchPanel replaces it near the
            // end of Prepare, once the search root knows its real size.
            Panel_Search.Height = MinimumSearchPanelHeight;
            Panel_Search.Dock = System.Windows.Forms.DockStyle.Top;

            // Summarize: subclass overrides select with any totals

            // User has one or more 'totals' been setup to be shown?
            if (ShowSummary_Total || ShowSummary_Minimum || ShowSummary_Maximum || ShowSummary_Average)
            {
                // Yes, must have been become activated during the course of the processing
                // above.  Just present it.
                ShowSummaryPanel = true;
            }

            // Within a pair, there should be no need to provide anythingm to toggle the summary panel display
            if (UsePanelPair)
            {
                // Inside a panel pair the grid tool strip is turned off even when AllowEdit turned
                // it on above, because this check comes later.
                ShowGridToolStrip = false;
            }

            // Attempt to prepare search panel
            if (DisableSearch)
            {
                // DisableSearch discards any SearchRoot the client assigned. As a result, every
                // later "SearchRoot != null" branch is skipped for such a list.
                SearchRoot = null;
            }
            else
            {
                // These flags are copied onto the table before GetSearchRoot, which builds the
                // search root from the table.
                sqltable.UseGenericSearch = UseGenericSearch;
                sqltable.UseGenericSearchIfNeeded = UseGenericSearchIfNeeded;
                if (SearchRoot == null)
                {
                    // Yes, populate it.
                    SearchRoot = ExtDesk_SqlTable.GetSearchRoot(sqltable);
                }
            }

            // Prepare the list control, rows/columns, etc.
            // v3.63 - (23-jun-10) - Get the appropriate datagridunit handler
            GetDataGridUnit(context);

            // Set common options, such as allow edit, caption, etc.
            SetGridOptions();

            // These options are copied into the grid unit before PrepareBase, which is where the
            // grid unit builds itself from them.
            DataGridUnit.ShowCaption = true;
            DataGridUnit.ShowToolStrip = ShowGridToolStrip;
            DataGridUnit.AllowEdit = AllowEdit;
            DataGridUnit.AllowFormatSave = AllowFormatSave;
            DataGridUnit.ShowSortFilterFormatButtons = true;
            DataGridUnit.EnsureSelected = new ExtCore.ExtCore_Delegate_NoParms(EnsureSelected);

            if (SearchRoot != null)
            {
                DataGridUnit.SearchPanelAvailable = true;
            }

            DataGridUnit.ShowSummary = ShowSummaryPanel;
            DataGridUnit.AllowExport = AllowExport;
            DataGridUnit.ShowIncludeColumn = ShowIncludeColumn;
            // The grid unit calls back into SetHeading and SetSqlSelect when it rebuilds its
            // columns (for example on a format change), so both must be wired before PrepareBase.
            DataGridUnit.EventHandler_SetHeading += SetHeading;

            DataGridUnit.EventHandler_SetSqlSelect += SetSqlSelect;

            // Prepare usability of the main list
            DataGridUnit.PrepareBase();

            // User can select more than one row now.
            if (AllowMultiLineSelect)
            {
                // MultiSelect is set after PrepareBase because datagridview is only usable once
                // PrepareBase has run.
                DataGridUnit.datagridview.MultiSelect = true;
            }
            // user can do multi-line selection
            // Prepare delegates
            if (AllowEdit)
            {
                // The change handlers are attached only for editable lists. A read-only list
                // therefore never marks SessionUpdated through grid edits.
                DataGridUnit.BoolChanged += OnBoolChanged;
                DataGridUnit.TextChanged += OnTextChanged;
                DataGridUnit.DecimalChanged += OnDecimalChanged;
            }

            // @add_p2 - declare splitter
            // Prepare the splitter object
            Splitter_List = new ExtDesk_Splitter(context);
            Splitter_List.Dock = System.Windows.Forms.DockStyle.Top;

            // Within a panel pair, without any need to toggle the search panel display
            if (UsePanelPair)
            {
                PanelPair = new ExtDesk_PanelPair(context);

                // configuration
                PanelPair.Prepare(800, 600, DataGridUnit, AllowEdit, AllowExport);

                // Add onto the main panel
                DataGridUnit.Text = "Detail";
                // In pair mode, the grid becomes the pair's detail panel and the pair, not the
                // grid, fills PanelMain. GetLowerControl returns the pair for the same reason.
                PanelPair.Panel_Detail = DataGridUnit;

                // Favor the datagrid part of panel pair
                PanelPair.ActivateDetail();

                // Cause the panel pair object to fit the data area
                PanelPair.Dock = System.Windows.Forms.DockStyle.Fill;
                // Add into the visible list area
                PanelMain.Controls.Add(PanelPair);
            }
            else
            {
                // Cause the control to fit the data area
                DataGridUnit.Dock = System.Windows.Forms.DockStyle.Fill;

                // Should we include a tab control?
                if (IncludeTabControl)
                {
                    // Yes
                    TabControl = new ExtDesk_TabControl(context);
                    TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
                    PanelMain.Controls.Add(TabControl);

                    // Prepare the first tap page
                    TabPage_Detail = TabControl.CreateTabPage("Detail");
                    // With a tab control, the grid sits on the "Detail" page and the tab control
                    // is the lower control that the view buttons dock and hide.
                    TabPage_Detail.Controls.Add(DataGridUnit);
                }
                else
                {
                    // Add into the visible list area
                    PanelMain.Controls.Add(DataGridUnit);
                }
            }

            // Order of addition matters for docking. Controls added later dock first, so the
            // top-docked search panel (added last) sits above the top-docked splitter, and the
            // Fill control takes what remains.
            PanelMain.Controls.Add(Splitter_List);
            PanelMain.Controls.Add(Panel_Search);

            // @add_p2 - type: 3 -- xfer special dim to panel
            if (context.global.ApplID == 44309)
            {
                // This application id gets a thicker splitter coloured like the desk background;
                // every other application keeps the default splitter.
                Splitter_List.Height = 6;
                Splitter_List.BackColor = globalDesk.BackColor;
            }

            if (SearchRoot != null)
            {
                // If no records coming in within WHERE conditions, and the file is not configured
                // to allow all records to be shown (yet the button is checked) cause only the
                // search panel to be show.

                if (SearchRoot.searchrootMaster != null)
                {
                    // A list's search root must be a master root with no master of its own. A
                    // nested root here would indicate misuse by the subclass.
                    throw new ExtCore.ExtCore_Exception(null, THIS_FILE, "Prepare");
                }

                if (!SearchRoot.IsMasterRoot)
                {
                    throw new ExtCore.ExtCore_Exception(null, THIS_FILE, "Prepare");

                }

                // Customize the scroll panel
                SearchRoot.sqltable = sqltable;
                // The search root starts at the size of its container and is anchored on all
                // sides, so it follows later resizes of Panel_Search.
                SearchRoot.Size = Panel_Search.Size;

                // Resize, etc.
                SearchRoot.InformParentOfSizeChange = SearchPanelSizeChanged;

                // @add_p2 - type: 3 -- xfer special dim to panel
                SearchRoot.AnchorAllSides();

                // Add the panel to the main panel
                Panel_Search.Controls.Add(SearchRoot);
            }
            // Create "deafult" APPLY button for the panel
            Button_SearchButton = new ExtDesk_Button(context, "AcceptButton");
            // A 1x1 button serves as the form's AcceptButton, so pressing Enter anywhere on the
            // list runs OnClickRefresh without a visible button.
            Button_SearchButton.Top = 50;
            Button_SearchButton.Left = 50;
            Button_SearchButton.Width = 1;
            Button_SearchButton.Height = 1;
            PanelMain.Controls.Add(Button_SearchButton);
            // Enter therefore takes the same path as [Search], including the discard-updates
            // warning when SessionUpdated is set.
            Button_SearchButton.RegisterClick(OnClickRefresh);

            // Establish apply button (accept button)
            AcceptButton = Button_SearchButton;

            if (ShowLogonLabel)
            {
                CreateLogonLabel();
            }

            // Prepare the tool strip
            PrepareToolStrip(ToolStrip);

            // Prepare controls and handlers
            // Reserved for the client to prepare controls and register handlers at the
            // time nested panels are ready and "Ordained" has been called.
            PrepareControls(null, null);

            // Anchor the side edges only
            // 
            if (!SizeExplicitlySet)
            {
                // Anchors are cleared while PanelMain is resized. Otherwise anchored children
                // would stretch with the size change and then be restored at the wrong size.
                ExtCore.ExtCore_ArrayList arraylistAnchor = ExtDesk_Control.SaveClearAnchor(context, PanelMain.Controls);

                // Set operative size of list area...
                System.Drawing.Size sizedeltaWanted = new System.Drawing.Size(800, 600);
                // Ensure not opening the window larger than the list
                System.Drawing.Size sizeMin = GetMinRestoreSize();
                System.Drawing.Size sizeMax = GetMaxRestoreSize();

                // The wanted size starts at 800x600 and is clamped to the restore limits. For
                // example, with a maximum of 700x500 it becomes 700x500.
                sizedeltaWanted = ExtCore.ExtCore_Size.EnsureWithinMinMaxConstraints(context, sizedeltaWanted, sizeMin, sizeMax);

                // When form is first popped up, limit the width of the form to equal the target search results grid
                PanelMain.Size = sizedeltaWanted;

                // Restore Anchor modes
                ExtDesk_Control.RestoreAnchor(arraylistAnchor);
            }

            // PanelMain is anchored top-left while the panel's own size changes, so the resize of
            // "this" does not stretch it. It is then re-anchored on all sides to follow later user
            // resizes.
            PanelMain.AnchorTopLeft();

            // Resize invisible
            System.Drawing.Size size = new System.Drawing.Size(PanelMain.Width, PanelMain.Height + DifferenceInHeightBetweenPanels);
            // The panel is sized as PanelMain plus the fixed height difference between the two,
            // e.g. 600 + DifferenceInHeightBetweenPanels.
            this.Size = size;

            PanelMain.AnchorAllSides();

            // Prepare control buttons on the bottom of the main list  
            // @add_p2 - call candidate: _closebutton -- was sqf-toolstripandcontrolpanel6
            Button_Close = CreateControlButton("Close", new System.EventHandler(OnClickClose));

            if (ShowNewButton)
            {
                Button_New = CreateControlButton("New", new System.EventHandler(OnClickNew));
            }

            Button_Print = CreateControlButton("   Reports", new System.EventHandler(OnClickPrint));

            if (AllowEdit)
            {
                Button_SaveAndClose = CreateControlButton("   Save and Close",
                  115, new System.EventHandler(OnClickUpdate));
                // Both save buttons start disabled. Only OnBoolChanged, OnTextChanged or
                // OnDecimalChanged enable them, once the user has edited a cell.
                Button_SaveAndClose.Enabled = false;
                Button_SaveAndClose.SetToolTip("Generic Help",
                  "Clicking [Save and Close] saves all updates\nand returns to the previous screen",
                  System.Windows.Forms.ToolTipIcon.Info);

                Button_Save = CreateControlButton(" Save", new System.EventHandler(OnClickApply));
                Button_Save.Enabled = false;
                Button_Save.SetToolTip("Generic Help",
                  "Clicking [Save] saves all updates\nwithout closing the current screen.",
                  System.Windows.Forms.ToolTipIcon.Info);
            }

            // Subclass buttons are created after the standard ones, so they follow them in the
            // control button row.
            CreateAdditionalControlButtons();

            // Create basic clear of null table
            ActionClear();

            if (context.global.Developer)
            {
                if (sqltable.FullSelectList.Count != 0)
                {
                    // In developer mode, any column already selected at this point means a
                    // subclass selected columns outside SetSqlSelect. That would be duplicated
                    // once SetSqlSelect runs below.
                    throw new ExtCore.ExtCore_Exception(null, "Column selection for table should occur only within SetSqlSelect method.", "Prepare");
                }
            }

            if (FormatHeaderId == 0)
            {
                // Prepare list on the basis of the normal column set
                SetSqlSelect();
                // Without a format, the data table is built from the SetSqlSelect columns plus any
                // CreateAdditionalColumns columns. With a format, SetFormat_Select builds both the
                // table and the grid columns itself.
                sqltable.CreateDataTable();
                CreateAdditionalColumns();

                // Formatting not in effect
                DataGridUnit.SetFormatName(0, null);
            }
            else
            {
                // Prepare list on the basis of a formatting selection
                SetSqlSelect();
                SetFormat_Select();

                // Formatting in effect
                DataGridUnit.SetFormatName(FormatHeaderId, FormatHeaderName);
            }

            // The order and the WHERE clause are set after the select list. PrepareSearch runs
            // before SetSqlWhere so a subclass can adjust the search before its SQL is read.
            SetSqlOrder();

            // Establish where (panel resize clipped extraneous areas)?
            PrepareSearch();
            SetSqlWhere();

            // LoadDataGridAtStartup defaults to true only when ...
            // (1) no search panel is specified or (2) "DisableSearch" is set by the client,
            // Ok, we can drop the load of the list here.
            if (LoadDataGridAtStartup_AutoSetLogic)
            {
                if (!DisableSearch)
                {
                    if (SearchRoot == null)
                    {
                        // With search enabled but no search root available, nothing could ever be
                        // entered, so the list is loaded at once. Clients that need the exact
                        // value they set must clear LoadDataGridAtStartup_AutoSetLogic.
                        LoadDataGridAtStartup = true;
                    }
                }
            }

            // Conditionally load the list
            if (LoadDataGridAtStartup)
            {
                // When loading is skipped, the table stays empty and SetDataGrid shows the "enter
                // search criteria" caption instead of a record count.
                sqltable.SqlLoad();
                UpdateVirtualColumns();
            }

            if (FormatHeaderId == 0)
            {
                // For the default format, the grid columns are rebuilt from SetHeading after
                // binding. A formatted list already got its columns inside SetFormat_Select.
                SetDataGrid();
                DataGridUnit.DeleteAllColumns();
                SetHeading();
            }

            // Prepare list on the basis of the generated SQL

            // Data now loaded (hopefully)...
            // This describes the values used during
            // the seed (above) as well as what will
            // will render the data (below).

            PrepareGrid();

            DataGridUnit.AllowFormatDefault = true;
            // A trailing dummy column is added only after PrepareGrid, so it stays last after any
            // subclass column changes.
            DataGridUnit.SetLastColumnDummyDividerIfAppropriate();

            // Process generated (from search results) SQL            
            DataGridUnit.datatable = sqltable.dtable;
            // An empty filter shows all rows of the newly attached data table.
            DataGridUnit.Filter("");

            // Set the data view object
            SetDataView();

            ActionRefresh_AfterLoad();

            if (ShowSummaryPanel)
            {
                DataGridUnit.PrepareSummaryGrid();
            }

            SetGridCaption();

            // Set default focus
            SetButtonIcons();

            // The following must be defered until after search panel is finished resizing
            if (SearchRoot != null)
            {
                // The search panel height can be measured only after the search root has finished
                // laying out. That is why this call is deferred to the end.
                ResizeSearchPanel();
            }

            // Specify main panel as wanting the formclosing event
            DataGridUnit.PrepareHandlers();

            // Specify initial focus
            SpecifyInitialFocus();

            // Establish main panel for the closing event
            Register_FormClosing(Wrap_FormClosing);

            // Register for activation
            RegisterActivated(OnActivated);

            // Done Initializing
            Initializing = false;

            // PrepareControls_After runs after Initializing is cleared, so size-change handling is
            // live again by then.
            PrepareControls_After();

            // General cleanup
            PrepareCalled = true;

            DoubleBuffered = true;
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);

            // Pending paint and layout messages are pumped before control returns to the caller.
            ExtCore.ExtCore_Application.DoEvents(context);
        }
        public override void PrepareControls_After()
        {
        }

        /// <summary>
        /// When the dashboard is hosting this list, we must handle the preparation, which
        /// includes most notably, the upper toolstrip which is address through
        /// GetToolBarOverlap
        /// </summary>
        public void PrepareDashboard()
        {
            if (PrepareCalled)
            {
                // The dashboard path has its own guard against a second call, because Prepare
                // returns to it before its own check.
                throw new ExtCore.ExtCore_Exception("Prepare has already been called.", THIS_FILE, "PrepareDashboard");
            }
            Initializing = true;

            VerifyParameters();

            // A dashboard-hosted list is always read-only, whatever the subclass set. AllowEdit is
            // forced off before PrepareData, and the grid unit is also set read-only below.
            AllowEdit = false;

            // Reserved for subclass to specify custom data source prior to the .Prepare call
            PrepareData();

            if (sqltable == null)
            {
                throw new ExtCore.ExtCore_Exception("sqltable has not been set by subclass.", THIS_FILE, "PrepareDashboard");
            }


            // Remember the present list as the list panel owner
            sqltable.panelformOwner_Actual = this;

            // Build up the main list
            // Reserved for subclass to read any needed data
            ReadData();

            // The main panel is always just a normal control panel,
            // hiding it removes the shadow seen previously in the Trail
            // Blazer POC.  The dashboard package should include a gripper
            // outside the control panel to facilitate manipulation.
            ShowControlPanel = false;

            PrepareExtended();

            // Must always draw if porting template to .NET 3.0
            DoubleBuffered = true;
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);

            // Setup default context menu support
            SetupContextMenu();

            // Summarize: subclass overrides select with any totals

            // User has one or more 'totals' been setup to be shown?
            if (ShowSummary_Total || ShowSummary_Minimum || ShowSummary_Maximum || ShowSummary_Average)
            {
                // Yes, must have been become activated during the course of the processing
                // above.  Just present it.
                ShowSummaryPanel = true;
            }

            // Prepare the list control, rows/columns, etc.
            DataGridUnit = new ExtDesk_DataGridUnit(context);

            DataGridUnit.ShowCaption = true;

            // No native menubar on this object in dashboard configuration (dashboard has a menubar)
            DataGridUnit.ShowToolStrip = false;

            DataGridUnit.AllowEdit = false;

            DataGridUnit.AllowFormatSave = AllowFormatSave;
            DataGridUnit.ShowSortFilterFormatButtons = true;

            DataGridUnit.EnsureSelected = new ExtCore.ExtCore_Delegate_NoParms(EnsureSelected);

            if (SearchRoot != null)
            {
                DataGridUnit.SearchPanelAvailable = true;
            }

            DataGridUnit.ShowSummary = ShowSummaryPanel;
            DataGridUnit.AllowExport = AllowExport;

            DataGridUnit.ShowIncludeColumn = ShowIncludeColumn;

            // Prepare usability of the main list
            DataGridUnit.PrepareBase();

            // User can select more than one row now.
            if (AllowMultiLineSelect)
            {
                DataGridUnit.datagridview.MultiSelect = true;
            }
            // user can do multi-line selection
            // Cause the control to fit the data area
            DataGridUnit.Dock = System.Windows.Forms.DockStyle.Fill;

            // Add into the visible list area
            PanelMain.Controls.Add(DataGridUnit);

            // Prepare the tool strip
            // Call will add its elements onto our tool strip but
            // will avoid doing such a call to create a local replica.
            PrepareToolStrip(ToolStrip);

            // Prepare controls and handlers
            // Reserved for the client to prepare controls and register handlers at the
            // time nested panels are ready and "Ordained" has been called.
            PrepareControls(null, null);

            // Set list area...
            if (!SizeExplicitlySet)
            {
                ExtCore.ExtCore_ArrayList arraylistAnchor = ExtDesk_Control.SaveClearAnchor(context, PanelMain.Controls);

                System.Drawing.Size sizedeltaWanted = new System.Drawing.Size(800, 600);
                // Ensure not opening the window larger than the list
                System.Drawing.Size sizeMin = GetMinRestoreSize();
                System.Drawing.Size sizeMax = GetMaxRestoreSize();

                sizedeltaWanted = ExtCore.ExtCore_Size.EnsureWithinMinMaxConstraints(context, sizedeltaWanted, sizeMin, sizeMax);

                // When form is first popped up, limit the width of the form to equal the target search results grid
                PanelMain.Size = sizedeltaWanted;

                // Restore Anchor modes
                ExtDesk_Control.RestoreAnchor(arraylistAnchor);
            }

            PanelMain.AnchorTopLeft();

            // Resize invisible
            System.Drawing.Size size = new System.Drawing.Size(PanelMain.Width, PanelMain.Height + DifferenceInHeightBetweenPanels);
            this.Size = size;

            PanelMain.AnchorAllSides();

            ActionClear();
            if (IdentifyByTwoIntegers)
            {
                // Row opening goes to either the one-integer or the two-integer handler, never
                // both.
                DataGridUnit.OpenExisting_TwoIntegers += ActionOpenExisting_TwoIntegers;
            }
            else
            {
                DataGridUnit.OpenExisting += ActionOpenExisting;
            }

            // Prepare list on the basis of the normal column set
            if (FormatHeaderId == 0)
            {
                // Unlike Prepare, the formatted branch here does not call SetSqlSelect before
                // SetFormat_Select, so the format alone decides the selected columns.
                SetSqlSelect();
                sqltable.CreateDataTable();
                CreateAdditionalColumns();
            }
            else
            {
                // Prepare list on the basis of a formatting selection
                SetFormat_Select();
            }

            // Assure that this list matches the list we're in
            SetSqlOrder();

            // Establish where (panel resize clipped extraneous areas)?
            SetSqlWhere();

            // Process hosting case
            // User will never have the opportunity to alter the search panel
            // in this case, so it's the operative property for running the data out.

            // -1 = list; lacks favorites; menuitem will not be registered
            // =0 = favorites; favorite=none; menuitem registered with value of 0
            // >0 = favorite=selected favorite identified with value > 0
            if (DashboardFavoriteId != -1)
            {
                // Reset for the list
                PrepareDashboard_GetSql();

                // Restore the operative setting, since we have a given settting to run with
                if (DashboardFavoriteId != -1)
                {
                    LoadDataGridAtStartup = true;
                }
            }

            // Conditionally load the list
            if (LoadDataGridAtStartup)
            {
                sqltable.SqlLoad();
                UpdateVirtualColumns();
            }

            if (FormatHeaderId == 0)
            {
                SetDataGrid();
                DataGridUnit.DeleteAllColumns();
                SetHeading();
            }

            // Prepare list on the basis of the generated SQL


            // Data now loaded (hopefully)...
            // This describes the values used during
            // the seed (above) as well as what will
            // will render the data (below).

            PrepareGrid();

            // Process generated (from search results) SQL            
            DataGridUnit.datatable = sqltable.dtable;
            DataGridUnit.Filter("");

            // Set the data view object
            SetDataView();

            // No sorting at this time
            DataGridUnit.SetSortMode(System.Windows.Forms.DataGridViewColumnSortMode.Programmatic);

            ActionRefresh_AfterLoad();

            if (ShowSummaryPanel)
            {
                DataGridUnit.PrepareSummaryGrid();
            }

            SetGridCaption();

            // Set default focus
            SetButtonIcons();

            // Specify main panel as wanting the formclosing event
            DataGridUnit.PrepareHandlers();

            // Specify initial focus
            SpecifyInitialFocus();

            // Establish main panel for the closing event
            Register_FormClosing(Wrap_FormClosing);

            // Register for activation
            RegisterActivated(OnActivated);

            // Done Initializing
            Initializing = false;

            // General cleanup
            PrepareCalled = true;

            DoubleBuffered = true;
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);

            ExtCore.ExtCore_Application.DoEvents(context);
        }

        /// <summary>Prepares DashboardFavoriteSql from DashboardFavoriteId</summary>
        public void PrepareDashboard_GetSql()
        {
            // No Favorite established?
            if (DashboardFavoriteId == 0)
            {
                // Yes, use existing SQL
                return;
            }

            ExtCore.ExtCore_SqlTable_FavoriteSearch sqltable_favoritesearch = new ExtCore.ExtCore_SqlTable_FavoriteSearch(context);
            sqltable_favoritesearch.SelectColumn(sqltable_favoritesearch.FavoriteSearchId);
            sqltable_favoritesearch.SelectColumn(sqltable_favoritesearch.SQL);

            // Attempt to select
            // No match?
            if (sqltable_favoritesearch.SqlReadConditional(null, DashboardFavoriteId) != 0)
            {
                // Re-establish no favorite selected
                DashboardFavoriteId = -1;
                sqltable.strWhere = "";

                return;
            }

            // Establish good choice
            // Now apply it.
            DashboardFavoriteSql = sqltable_favoritesearch.SQL.Text;

            // Sensitive to runtime dates, dates relative to present date/hour, etc.
            DashboardFavoriteSql = ExtCore.ExtCore_DateRange.GetSql_ReplaceVariables(context, DashboardFavoriteSql);

            // Apply it
            sqltable.strWhere = DashboardFavoriteSql;
        }

        /// <summary>Subclass overwrites this</summary>
        public virtual void PrepareData()
        {

        }

        public virtual void PrepareGrid()
        {
        }

        /// <summary>Subclass may override this to add the desired menu items to the menu's "Edit" dropdown</summary>
        public virtual void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        /// <summary>Generic utility called from subclass, once it has registered new health summaries</summary>
        public void PrepareMenu_Edit_Standard(ExtDesk_ToolStripDropDownButton toolstripdropdownbutton, ExtDesk_ToolStripMenuItem toolstripdropdownbuttonInternal)
        {
            // Register the handler which lazy loads this option within the menu edit
            toolstripdropdownbutton.RegisterClick(delegate (object sender, System.EventArgs eventargs)
            {
                // The edit menu is filled on first click only; the item count is zero only before
                // that.
                if (MenuButton_Edit.DropDownItems.Count == 0)
                {
                    // Create internal menu for edit item (first time called)
                    if (context.global.Developer == true)
                    {
                        // This call is for all developer stuff
                        PrepareToolStrip_EditInternal();
                    }

                    // Call reserved method for subclass to prepare its standard edit menuitems
                    PrepareMenu_Edit(MenuButton_Edit, MenuItem_EditInternal);
                }

                toolstripdropdownbutton.ShowDropDown();
            });
        }

        /// <summary>Subclass may override this to add the desired menu items to the menu's "File" dropdown</summary>
        public virtual void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }
        /// <summary>Generic utility called from subclass, once it has registered new health summaries</summary>
        public void PrepareMenu_File_Standard(ExtDesk_ToolStripDropDownButton toolstripdropdownbutton, ExtDesk_ToolStripMenuItem toolstripdropdownbuttonInternal)
        {
            // Register the handler which lazy loads this option within the menu file
            toolstripdropdownbutton.RegisterClick(delegate (object sender, System.EventArgs eventargs)
            {
                // The file menu is likewise built once, on first click; developers also get the
                // transfer-to-dashboard entry.
                if (MenuButton_File.DropDownItems.Count == 0)
                {
                    // Create internal menu for file item (first time called)
                    if (context.global.Developer == true)
                    {
                        // This call is for all developer stuff
                        PrepareToolStrip_FileInternal();
                        MenuButton_File.Add("[Internal] Transfer to dashboard", "Transfer this window to the current dashboard.",
                          ExtDesk_Icon.views16, OnClickCutToPallette);
                        MenuButton_File.CreateDivider();
                    }

                    // Call reserved method for subclass to prepare its standard file menuitems
                    PrepareMenu_File(MenuButton_File, MenuItem_FileInternal);
                }

                toolstripdropdownbutton.ShowDropDown();
            });
        }

        /// <summary>Subclass may override this to perform custom loading operations</summary>
        public virtual void PrepareMenu_View(ExtDesk_ToolStripDropDownButton toolstripdropdownbutton)
        {
        }

        /// <summary>Subclass may override this to perform custom loading operations</summary>
        public virtual void PrepareSearch()
        {
        }

        /// <summary>Prepares the standard toolstrip layout for panel/list/panelpair</summary>
        public void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            // Dashboard hosting?
            if (DashboardHosting)
            {
                // Yes
                PrepareToolStrip_Dashboard(toolstrip);
                return;
            }

            toolstrip.Text = ExtCore.ExtCore_Debug.GetSourceLoc("PrepareToolStrip");

            // Perform exit...
            StripButton_Search = toolstrip.AddButton("Search", "Search database for results matching specified criteria.",
              ExtDesk_Icon.binoc16, OnClickRefresh);
            StripButton_Search.SetFontBold();

            StripButton_Count = toolstrip.AddButton("Count", "Display count of records matching specified criteria.",
              null, OnClickCount);

            StripButton_Reset = toolstrip.AddButton("Reset", "Remove search criteria.",
              null, OnClickClear);

            toolstrip.AddSeparator();

            StripButton_ToolStripNew = toolstrip.AddButton("New", "Create new record.",
              ExtDesk_Icon.plus16, OnClickNew);

            // Process toggle of [New] button
            if (!ShowNewButton)
            {
                // Without ShowNewButton, [New] remains on the tool strip but disabled, keeping the
                // positions of later items stable.
                StripButton_ToolStripNew.Enabled = false;
            }

            // There is often a need for subclass to add additional buttons (usually
            // 'house' keeping operations such as 'insert master file', following the new button
            PrepareToolStrip_User_AfterNewButton(toolstrip);

            toolstrip.AddSeparator();

            StripButton_ViewSplit = toolstrip.AddButton(null, "When set, both search panel and search results grid are visible.",
              ExtDesk_Icon.mdi_tilehztl16, OnClickSetView_Split);
            StripButton_ViewSplit.CheckOnClick = true;

            StripButton_ViewDatagrid = toolstrip.AddButton(null, "When set, search results grid is visible while search panel is hidden.",
              ExtDesk_Icon.grid_16, OnClickSetView_Datagrid);
            StripButton_ViewDatagrid.CheckOnClick = true;

            StripButton_ViewSearchPanel = toolstrip.AddButton(null, "When set, search panel is visible while search results grid is hidden.",
              ExtDesk_Icon.tabs_b_16, OnClickSetView_SearchPanel);
            StripButton_ViewSearchPanel.CheckOnClick = true;

            // Default to datagrid only if no search panel
            if (SearchRoot != null)
            {
                StripButton_ViewSplit.Checked = true;
            }
            else
            {
                StripButton_ViewDatagrid.Checked = true;
                // Without a search root, the list opens in grid-only view, and the split,
                // search-panel and reset buttons are disabled since there is nothing to show or
                // clear.
                OnClickSetView_Datagrid(null, null);

                // Also disable related controls
                StripButton_ViewSplit.Enabled = false;
                StripButton_ViewSearchPanel.Enabled = false;
                StripButton_Reset.Enabled = false;
            }

            // Prepare disk activity buttons
            // And control panel
            // Will only be relevant if any updatable results on search results
            toolstrip.AddSeparator();

            StripButton_ToolStripSave = toolstrip.AddButton(null, "Save updates.",
              ExtDesk_Icon.save16, OnClickApply);
            // [Save] starts disabled and is enabled only by a grid edit.
            StripButton_ToolStripSave.Enabled = false;

            StripButton_ToolStripClose = toolstrip.AddButton(null, "Close this window.",
              ExtDesk_Icon.close_window_16, OnClickClose);

            // Lock
            StripButton_Lock = toolstrip.AddButton(null, "Lock this list so that it cannot be accidentally closed.",
              ExtDesk_Icon.lock16, OnClickLock);
            StripButton_Lock.CheckOnClick = true;

            StripButton_Clone = toolstrip.AddButton(null, "Open a new list, while leaving this one intact.",
              ExtDesk_Icon.pricelist16, OnClickClone);

            toolstrip.AddSeparator();

            PrepareToolStrip_FileEdit();

            // File Exists?
            if (ShowMenuFile)
            {
                PrepareMenu_File_Standard(MenuButton_File, MenuItem_FileInternal);
            }

            // Edit Exists?
            if (ShowMenuEdit)
            {
                PrepareMenu_Edit_Standard(MenuButton_Edit, MenuItem_EditInternal);
            }

            SetMenuStatus();

            toolstrip.AddSeparator();

            // Finish the toolstrip
            PrepareToolStrip_Help();

            toolstrip.AddSeparator();
            // A separator follows the subclass items only when it actually added items.
            int intBeforeCount = toolstrip.Items.Count;
            PrepareToolStrip_User(toolstrip);
            // Anything added?
            if (toolstrip.Items.Count != intBeforeCount)
            {
                // Yes -- so separate these items
                toolstrip.AddSeparator();
            }

            toolstrip.AddSeparator();
            StripButton_WindowTitle = toolstrip.AddButton("Rename", "Rename Window...",
              null, OnClickUpdateWindowTitle);
            StripButton_WindowTitle.SetFontBold();

            // Final location for developer
            PrepareToolStrip_Debug();
        }



        ///<summary>Prepare the tool strip version for dashboard hosting.  Specifically, we
        /// begin with then Search | Refresh item, then go to the Format menu, and then
        /// change if criteria application across the tool strip.
        /// 
        /// The items added from the control are appropriately spaced and aligned, a
        /// group of controls ending with the favorites criteria item.
        /// 
        /// From there, the user is expected to add a 'view' attribute.
        ///</summary>  
        public void PrepareToolStrip_Dashboard(ExtDesk_ToolStrip toolstrip)
        {
            toolstrip.Text = ExtCore.ExtCore_Debug.GetSourceLoc("PrepareToolStrip_Dashboard");

            // Do a refresh of the control to retrieve desired content in list
            StripSplitButton_Refresh = toolstrip.AddSplitButton("Refresh", "Search database for results matching specified criteria.", ExtDesk_Icon.refresh_square16,
              OnClickRefresh);

            // Prepare main search criteria button
            LoadDropdown_Criteria();

            toolstrip.AddSeparator();

            // Customize format
            StripDropDownButton_FormatDashboard = toolstrip.AddDropDownButton("Format", "Select display format.");
            StripDropDownButton_FormatDashboard.Image = ExtDesk_Icon.table16;
            LoadDropdown_Format();

        }

        ///<summary>Subclass may override this to create any special toolstrip items which it needs</summary>
        public virtual void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
        }

        ///<summary>Subclass may override this to create any special toolstrip items which it needs</summary>
        public virtual void PrepareToolStrip_User_AfterNewButton(ExtDesk_ToolStrip toolstrip)
        {
        }

        /// <summary>Subclass overwrites this</summary>
        public virtual void ReadData()
        {
        }

        /// <summary>Subclass may call this in order to register an BoolChanged for the list</summary>
        public void RegisterBoolChanged()
        {
            DataGridUnit.RegisterBoolChanged(OnBoolChanged);
        }

        /// <summary>Subclass may call this in order to register custom BoolChanged for the list</summary>
        public void RegisterBoolChanged(ExtCore.ExtCore_Delegate_BoolChanged boolchangedhandler)
        {
            DataGridUnit.RegisterBoolChanged(boolchangedhandler);
        }

        /// <summary>Subclass may call this in order to register an DecimalChanged for the list</summary>
        public void RegisterDecimalChanged()
        {
            DataGridUnit.RegisterDecimalChanged(OnDecimalChanged);
        }

        /// <summary>Subclass may call this in order to register custom DecimalChanged for the list</summary>
        public void RegisterDecimalChanged(ExtCore.ExtCore_Delegate_DecimalChanged decimalchangedhandler)
        {
            DataGridUnit.RegisterDecimalChanged(decimalchangedhandler);
        }

        /// <summary>Subclass may call this in order to register an TextChanged for the list</summary>
        public void RegisterTextChanged_Custom()
        {
            DataGridUnit.RegisterTextChanged_Custom(OnTextChanged);
        }

        /// <summary>Subclass may call this in order to register custom TextChanged for the list</summary>
        public void RegisterTextChanged_Custom(ExtCore.ExtCore_Delegate_TextChanged textchangedhandler)
        {
            DataGridUnit.RegisterTextChanged_Custom(textchangedhandler);
        }

        /// <summary>Customizes the height of the panel based on requirement for display</summary>
        public void ResizeSearchPanel()
        {
            // Cause it to be resized
            if (SearchRoot.searchpanel == null)
            {
                // A search root without a search panel has nothing to measure, so the height stays
                // unchanged.
                return;
            }

            // Wanted height is the search root's maximum height plus 10 for a margin and 7 for the
            // top border. For example, 250 becomes 267.
            int intHeightLargest = SearchRoot.GetMaxSize().Height + 10;

            // Account for border on top
            intHeightLargest += 7;

            // If the result is too tall, back it off
            if ((PanelMain.Height - intHeightLargest) < 100)
            {
                // At least 100 pixels are kept for the grid. For example, a PanelMain of 300 with
                // a wanted 267 gives 200. That value is then used only if it does not exceed the
                // current Panel_Search height; otherwise the current height stays.
                intHeightLargest = PanelMain.Height - 100;

                // If forced by screen real estate to exceeed desired limit, leave it alone
                if (intHeightLargest > Panel_Search.Height)
                {
                    // Cause it to be resized
                    return;
                }
            }

            Panel_Search.Height = intHeightLargest;
        }

        /// <summary>Event handler called when search panel wants to resize itself</summary>
        public void SearchPanelSizeChanged(object sender, System.EventArgs eventargs)
        {
            ResizeSearchPanel();
        }
        /// <summary>Marks all records as selected</summary>
        public void SelectAll()
        {
            SelectClear();
            sqltable.SelectAll();
        }

        /// <summary>Marks all records as not selected</summary>
        public void SelectClear()
        {
            sqltable.DeselectAll();
        }

        /// <summary>Subclass overrides this to select particular columns</summary>
        public void SelectColumn(int intSymId)
        {
            sqltable.SelectColumn(intSymId);
        }

        /// <summary>Subclass overrides this to select particular columns</summary>
        public void SelectColumn(ExtCore.ExtCore_DescObj descobj)
        {
            sqltable.SelectColumn(descobj);
        }

        /// <summary>Subclass overrides this to select particular columns, optionally hidden</summary>
        public void SelectColumn(ExtCore.ExtCore_DescObj descobj, bool flgHidden)
        {
            sqltable.SelectColumn(descobj, flgHidden);
        }

        /// <summary> NEW for v3.68: In some cases, the LIST may need to also remember additional
        /// settings, such as whether or not the LIST is in 'PairedPanel' mode, and whether
        /// or not the splitbar should be active.  This information can be stored within
        /// the .xml dashboard file, from the following overrideable virtual method.
        /// </summary>
        public override void SerializeProperties(ExtCore.ExtCore_XmlTextWriter xmlwriter)
        {
            // Serialize detail of this LIST panel
            xmlwriter.WriteElementInteger(SerializationName_DashboardFavoriteId, DashboardFavoriteId);
            // These two values are what DeserializePropertiesBefore reads back under the same
            // keys.
            xmlwriter.WriteElementInteger(SerializationName_FormatHeaderId, FormatHeaderId);
        }

        /// <summary>Subclass may override this as needed</summary>
        public virtual void SetButtonIcons()
        {
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public void SetColumnHeading(string strName, string strHeading, int intWidth)
        {
            DataGridUnit.SetColumnHeading(strName, strHeading, intWidth);
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public void SetColumnHeading_Date(string strName, string strHeading)
        {
            DataGridUnit.SetColumnHeading_Date(strName, strHeading);
        }

        /// <summary>Subclass may override this to form the target DataGrid instance</summary>
        public virtual void SetDataGrid()
        {
            if (sqltable != null)
            {
                DataGridUnit.SetDataSource(sqltable);
                DataGridUnit.sqltable = sqltable;

                // Conditionally set caption for this instance of the list (panel list)
                if (LoadDataGridAtStartup)
                {
                    // The record count is taken from rows already loaded; without a startup load
                    // the caption tells the user to search instead.
                    DataGridUnit.CaptionText = sqltable.GetDBQualifier() + sqltable.DisplayName + " List [ " + sqltable.dtable.Rows.Count.ToString() + " records found ]";
                }
                else
                {
                    // !LoadDataGridAtStartup -  no data loaded, leave instructions in the caption area...
                    DataGridUnit.CaptionText = sqltable.GetDBQualifier() + sqltable.DisplayName + " List [ -- enter search criteria above, then press \"Search\" -- ]";
                }
            }

            // Establish the caption to allow 2-way access between data and
            // the UI.
            if (sqltable != null)
            {
                // The table keeps a reference to the grid for two-way updates; Dispose clears it.
                sqltable.GridControl = (ExtCore.ExtCore_IDataGridUnit)DataGridUnit;
            }
        }

        /// <summary>Subclass may override this to attach a view to the control</summary>
        public virtual void SetDataView()
        {
        }

        /// <summary>Generates any custom select (and formatting) for the list</summary>
        public void SetFormat_Select()
        {
            // Locate format
            ExtCore.ExtCore_ArrayList arraylistDesc;
            ExtCore.ExtCore_DescObj descobj = null;

            // Ensure virtual descriptors are (or have been) fleshed out; including huge user+shared sets
            if (sqltable.UserVirtualDescriptorsCreated == false)
            {
                // User virtual descriptors are created once per table, before the format is
                // resolved, because format detail rows may refer to them.
                sqltable.CreateUserVirtualDescriptors();
            }

            sqlformatheader = new ExtCore.ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary, true);
            sqlformatdetail = new ExtCore.ExtCore_SqlTable_FormatDetail(context, context.global.sqldatabasePrimary, true);
            ExtCore.ExtCore_SqlGroupRead sqlgroupread = new ExtCore.ExtCore_SqlGroupRead(context);

            // Read the desired format header/detail set
            ExtCore.ExtCore_SqlParm parmFormatHeaderID = sqlgroupread.AddParm_Integer(FormatHeaderId);

            // The header and the detail rows are queued with the same parameter and fetched in one
            // Send, so both describe the same FormatHeaderId.
            sqlgroupread.Read(sqlformatheader, sqlformatheader.SelectID_New(parmFormatHeaderID));
            sqlgroupread.Read(sqlformatdetail, sqlformatdetail.SelectRowsForHeader(parmFormatHeaderID));

            // @note The following call is needed, as a re-entrant read will occur from within the format retrieval.
            try
            {
                // DoEvents is switched off while the group read is sent because a re-entrant read
                // occurs during format retrieval. The finally block restores it even if Send
                // throws.
                sqlformatheader.DoEvents = false;
                sqlformatdetail.DoEvents = false;
                sqlgroupread.Send();
            }
            finally
            {
                sqlformatheader.DoEvents = true;
                sqlformatdetail.DoEvents = true;
            }

            // Pigment the core object in question
            DataGridUnit.sqlformatheader = sqlformatheader;
            DataGridUnit.sqlformatdetail = sqlformatdetail;
            DataGridUnit.sqltable = sqltable;

            // Extract the specified select list
            arraylistDesc = DataGridUnit.Prepare_CustomFormat_Select(false);

            // Allow subclass to prepare its own custom core selection columns
            SetFormat_Select_User();

            // Generate the edit table
            sqltable.CreateDataTable();

            // Create the grid
            // Establish the caption to allow 2-way access between data and
            // the UI.
            SetDataGrid();
            // Prepare_CustomFormat_Select returns one entry per format detail row, in the same
            // order, so arraylistDesc[intRow] describes detail row intRow. A null entry means no
            // grid column for that row.
            for (int intRow = 0; intRow < sqlformatdetail.dtable.Rows.Count; intRow++)
            {
                // Examine this column
                sqlformatdetail.GetData(intRow);

                // Grid controls only to follow on...
                descobj = (ExtCore.ExtCore_DescObj)arraylistDesc[intRow];
                if (descobj != null)
                {
                    // Can reference columns (incorporating heading and width)
                    SetFormat_Select_CreateGridColumn(descobj);
                }
            }

            // Make immediately visible
            sqltable.SelectRebuild();

            // Set the remembered name
            FormatHeaderName = sqlformatheader.Name.Text;
        }

        /// <summary>Generates any custom column for the datagrid selection list</summary>
        public void SetFormat_Select_CreateGridColumn(ExtCore.ExtCore_DescObj descobj)
        {
            ExtCore.ExtCore_DescString descstring;
            ExtCore.ExtCore_DescInteger descinteger;
            ExtCore.ExtCore_DescLong desclong;
            ExtCore.ExtCore_DescBool descbool;
            ExtCore.ExtCore_DescDateTime descdatetime;
            ExtCore.ExtCore_DescDecimal descdecimal;
            System.Windows.Forms.DataGridViewColumn datagridviewcolumn = null;

            // Source files must be configured for such specifications
            if (descobj.SupportsUserFilter)
            {
                // User popup filters will be respected
                descobj.WhereDateSelection = sqlformatdetail.WhereDateSelection.Data;
                descobj.WhereDateFixed = sqlformatdetail.WhereDateFixed.Data;

                // A null date bound in the format leaves the descriptor's existing bound and null
                // flag untouched.
                if (!sqlformatdetail.WhereDateFrom.NullValue)
                {
                    descobj.WhereDateFrom = sqlformatdetail.WhereDateFrom.Data;
                    descobj.WhereDateFromNullValue = false;
                }

                if (!sqlformatdetail.WhereDateTo.NullValue)
                {
                    descobj.WhereDateTo = sqlformatdetail.WhereDateTo.Data;
                    descobj.WhereDateToNullValue = false;
                }

                // Optionally apply only if a reference has been assigned
                if (sqlformatdetail.WhereCommitteeId.Data != 0)
                {
                    descobj.WhereCommitteeID = sqlformatdetail.WhereCommitteeId.Data;
                }

                if (sqlformatdetail.WhereElectionId.Data != 0)
                {
                    descobj.WhereElectionID = sqlformatdetail.WhereElectionId.Data;
                }

                if (sqlformatdetail.WhereEventId.Data != 0)
                {
                    descobj.WhereEventID = sqlformatdetail.WhereEventId.Data;
                }

                if (sqlformatdetail.WhereSQL.Text != "")
                {
                    descobj.Where = sqlformatdetail.WhereSQL.Text;
                }
            }

            if (sqlformatdetail.Derivation.Text != "")
            {
                descobj.Derivation = sqlformatdetail.Derivation.Text;
            }

            // Derived object
            if (descobj.Handler_GetDerivation != null)
            {
                // Derivations are applied in order: the stored derivation, then the descriptor's
                // handler, then the additional handler. The last one present wins.
                descobj.Derivation = descobj.Handler_GetDerivation();
            }

            if (descobj.Handler_GetDerivationAdditional != null)
            {
                descobj.Derivation = descobj.Handler_GetDerivationAdditional(descobj);
            }

            // Hyperlink
            // Enable linking?
            if (!descobj.OwnerTable.LinksRegistered)
            {
                // Prepare links for this table
                descobj.OwnerTable.RegisterLinks();
            }

            // Hyperlink has been prepared for this descriptor?
            if (descobj.OwnerTable.LinksEnabled && descobj.LinkDelegate != null)
            {
                // Yes
                if (descobj is ExtCore.ExtCore_DescString)
                {
                    descstring = (ExtCore.ExtCore_DescString)descobj;
                    ExtDesk_DataGridViewLinkColumn datagridviewlinkcolumn = DataGridUnit.CreateLinkColumn(descstring, sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
                    datagridviewcolumn = datagridviewlinkcolumn;

                    // Use existing special open existing call
                    datagridviewlinkcolumn.OpenExisting = descobj.LinkDelegate;
                    // The link opens its record by the referenced integer column when there is
                    // one, otherwise by the column's own name.
                    if (descobj.descintegerReference == null)
                    {
                        datagridviewlinkcolumn.OpenExisting_ColumnReference = descobj.Name;
                    }
                    else
                    {
                        datagridviewlinkcolumn.OpenExisting_ColumnReference = descobj.descintegerReference.SqlGridColName;
                    }
                }
                else if (descobj is ExtCore.ExtCore_DescInteger)
                {
                    descinteger = (ExtCore.ExtCore_DescInteger)descobj;
                    ExtDesk_DataGridViewLinkColumn datagridviewlinkcolumn = DataGridUnit.CreateLinkColumn(descinteger, sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
                    datagridviewcolumn = datagridviewlinkcolumn;

                    // Use existing special open existing call
                    datagridviewlinkcolumn.OpenExisting = descobj.LinkDelegate;
                    if (descobj.descintegerReference == null)
                    {
                        datagridviewlinkcolumn.OpenExisting_ColumnReference = descobj.Name;
                    }
                    else
                    {
                        datagridviewlinkcolumn.OpenExisting_ColumnReference = descobj.descintegerReference.SqlGridColName;
                    }
                }
                else if (descobj is ExtCore.ExtCore_DescDateTime)
                {
                    // Mutually exclusive with extension of 'String'
                    descdatetime = (ExtCore.ExtCore_DescDateTime)descobj;
                    ExtDesk_DataGridViewLinkColumn datagridviewlinkcolumn = DataGridUnit.CreateLinkColumn(descdatetime, sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
                    datagridviewcolumn = datagridviewlinkcolumn;

                    // Use existing special open existing call
                    datagridviewlinkcolumn.OpenExisting = descobj.LinkDelegate;

                    if (descobj.descintegerReference == null)
                    {
                        // A date link column has no value of its own to open a record by, so it
                        // requires an integer reference column.
                        throw new ExtCore.ExtCore_Exception("An integer reference column missing for column " + descobj.DisplayName,
                          THIS_FILE, "SetFormat_Select_CreateGridColumn");
                    }

                    datagridviewlinkcolumn.OpenExisting_ColumnReference = ((ExtCore.ExtCore_DescObj)descobj.descintegerReference).SqlGridColName;
                }
                else
                {
                    throw new ExtCore.ExtCore_Exception(null, THIS_FILE, "SetFormat_Select_CreateGridColumn");
                }
            }
            // Or treat normally?
            else if (descobj is ExtCore.ExtCore_DescString)
            {
                descstring = (ExtCore.ExtCore_DescString)descobj;
                datagridviewcolumn = DataGridUnit.CreateTextBoxColumn(descstring,
                  sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
            }
            else if (descobj is ExtCore.ExtCore_DescInteger)
            {
                descinteger = (ExtCore.ExtCore_DescInteger)descobj;
                datagridviewcolumn = DataGridUnit.CreateTextBoxColumn(descinteger,
                  sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);

                // Integer, long and decimal columns each activate the grid's total summary.
                DataGridUnit.ActivateSummary_Total();
            }
            else if (descobj is ExtCore.ExtCore_DescLong)
            {
                desclong = (ExtCore.ExtCore_DescLong)descobj;
                datagridviewcolumn = DataGridUnit.CreateTextBoxColumn(desclong,
                  sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);

                DataGridUnit.ActivateSummary_Total();
            }
            else if (descobj is ExtCore.ExtCore_DescBool)
            {
                descbool = (ExtCore.ExtCore_DescBool)descobj;

                // Including the table always shows on the far left?
                if (sqlformatdetail.ColumnId.Data == sqltable.TableId)
                {
                    // Yes
                    // Such a column is configured which ignores the AllowEdit condition -- always allow user to hide rows.
                    datagridviewcolumn = DataGridUnit.CreateIncludeColumn();
                }
                else
                {
                    // No
                    datagridviewcolumn = DataGridUnit.CreateCheckBoxColumn(descbool,
                      sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
                }
            }
            else if (descobj is ExtCore.ExtCore_DescDecimal)
            {
                descdecimal = (ExtCore.ExtCore_DescDecimal)descobj;
                datagridviewcolumn = DataGridUnit.CreateDecimalColumn(descdecimal,
                  sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);

                DataGridUnit.ActivateSummary_Total();
            }
            else if (descobj is ExtCore.ExtCore_DescDateTime)
            {
                descdatetime = (ExtCore.ExtCore_DescDateTime)descobj;
                datagridviewcolumn = DataGridUnit.CreateTextBoxColumn_Date(descdatetime, sqlformatdetail.Heading.Text);

                // Modify the format?
                if ("MM/DD/YYYY" == sqlformatdetail.FormatString.Text)
                {
                    // Stored date patterns map to .NET standard formats: "MM/DD/YYYY" becomes "d"
                    // (short date), "MM/DD/YYYY HH:MM" becomes "g" and "MM/DD/YYYY HH:MM:SS"
                    // becomes "G". Any other text is used as a .NET format string as is.
                    datagridviewcolumn.DefaultCellStyle.Format = "d";
                }
                else if ("MM/DD/YYYY HH:MM" == sqlformatdetail.FormatString.Text)
                {
                    datagridviewcolumn.DefaultCellStyle.Format = "g";
                }
                else if ("MM/DD/YYYY HH:MM:SS" == sqlformatdetail.FormatString.Text)
                {
                    datagridviewcolumn.DefaultCellStyle.Format = "G";
                }
                else
                {
                    datagridviewcolumn.DefaultCellStyle.Format = sqlformatdetail.FormatString.Text;
                }

                datagridviewcolumn.Width = sqlformatdetail.Width.Data;
            }
            else
            {
                throw new ExtCore.ExtCore_Exception(null, THIS_FILE, "SetFormat_Select_CreateGridColumn");
            }

            // Frozen?
            datagridviewcolumn.Frozen = sqlformatdetail.Frozen.Data;

            // Updatable?
            if (sqlformatdetail.Updatable.Data)
            {
                (datagridviewcolumn.GetExtension()).ReadOnlyPrescribedOpt = false;
            }
            else
            {
                (datagridviewcolumn.GetExtension()).ReadOnlyPrescribedOpt = true;
            }

            // Visible?
            datagridviewcolumn.Visible = sqlformatdetail.Visible.Data;

            // Wrap?
            if (sqlformatdetail.Wrap.Data)
            {
                (datagridviewcolumn.GetExtension()).WordWrap = true;

                // @v3.64
                // If value contains a space character, and is greater in length than a given amount,
                // and we're on the basis of a high-fidelity display card, assert word wrap
                if (DataGridUnit.WordWrapSetting)
                {
                    // Cell wrapping is switched on only when the grid allows it and the column is
                    // at least the grid's minimum word-wrap width. Narrower columns keep only the
                    // extension's WordWrap flag.
                    if (sqlformatdetail.Width.Data >= DataGridUnit.datagridview.MinColWidthForWordWrap)
                    {
                        datagridviewcolumn.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                    }
                }
            }
        }

        /// <summary>Generates any custom joins for the custom select list</summary>
        public void SetFormat_Select_Group()
        {
        }

        /// <summary>Subclass may override this to generate any custom select (and formatting) for the list</summary>
        public virtual void SetFormat_Select_User()
        {
        }

        /// <summary>Subclass may override this to attach a caption to the grid</summary>
        public virtual void SetGridCaption()
        {
            // Default caption
            string strCaption = Text;

            if (formContainer != null)
            {
                strCaption = formContainer.Text;
            }

            if (sqltable != null)
            {
                if (sqltable.dtable != null)
                {
                    // The caption counts active rows, so rows removed through DeleteRowByID are no
                    // longer counted.
                    strCaption += " [ " + sqltable.dtable.ActiveRowCount.ToString() + " records found ]";
                }
            }

            DataGridUnit.CaptionText = strCaption;
        }

        /// <summary>Subclass may override this to customize the grid options</summary>
        public virtual void SetGridOptions()
        {
        }

        /// <summary>Subclass may override this if it uses the DataGrid control (instead of a list box)</summary>
        public void SetIncludeHeader_All()
        {
            DataGridUnit.SetIncludeHeader_All();
        }

        /// <summary>Subclass may override this to customize the search-results grid order</summary>
        public virtual void SetSqlOrder()
        {
            sqltable.SetDefaultListOrder();
        }

        /// <summary>Subclass overwrites this</summary>
        public virtual void SetSqlSelect()
        {
            // Select all columns from table
            sqltable.SelectAll();
        }

        /// <summary>Subclass may override this to customize the search-results grid WHERE conditions</summary>
        public virtual void SetSqlWhere()
        {
            // Within DisableSearch, the SqlAsk / Ask / SqlReadAsk is inoperative
            if (DisableSearch)
            {
                return;
            }

            // Dashboard hosting with a favorite?
            if (DashboardHosting)
            {
                // Yes
                // (DashboardHosting and a FavoriteId === -1 does not auto execute the list)
                // Add additional conditions if necessary
                sqltable.strWhere = ExtCore.ExtCore_DateRange.GetSql_ReplaceVariables(context, DashboardFavoriteSql);
            }
            else
            {
                // No (search panel is available)
                sqltable.strWhere = "";
                // Without a search root the WHERE clause stays empty, so all records load.
                if (SearchRoot != null)
                {
                    sqltable.strWhere = GetSql();
                }
                // If no search panel given, nothing to be done
            }
        }

        /// <summary>Called from within the panel's refreshing window title
        /// caption</summary>
        public override void SetWindowTitle_Extended(string strTitle)
        {
            // Undefined during setup dialogs
            if (DataGridUnit != null)
            {
                // Cause the window title to refersh
                SetGridCaption();
            }

            // Undefined at this time?
            if (StripButton_WindowTitle != null)
            {
                StripButton_WindowTitle.Text = strTitle;
            }
        }

        /// <summary>Called to give the panel an opportunity to set the initial focus for the control.
        /// For the lists, we allow the search area to provide guidance.</summary>
        public override void SpecifyInitialFocus()
        {
            if (SearchRoot != null)
            {
                // Initial focus goes to the control suggested by the search; lists without a
                // search root keep the default focus.
                Control_Select = ((ExtDesk_Search)SearchRoot.searchunitOriginal.search).SpecifyInitialFocus();
            }
        }

        /// <summary>Subclass may override this as needed</summary>
        public void SpecifyTable(ExtCore.ExtCore_SqlTable sqltableParm)
        {
            sqltable = sqltableParm;
            // Each list that adopts a table increments its reference count.
            sqltable.ReferenceCount++;
        }


        /// <summary>When [Apply] is chosen, the application is expected to push datagrid updates
        /// into the database.  Subclass may override this to alter the standard behavior.</summary>
        public virtual void StandardApply()
        {
            // Default connection
            ExtCore.ExtCore_SqlConn sqlconn = null;

            // Allow subclass to do prep work outside of main update logic
            Update_Before(sqlconn);

            // Preliminary palid
            // Perform standard logic
            if (DataGridUnit.ActionApply() == true)
            {
                // Now disable apply
                Button_Save.Enabled = false;
                // Once a save succeeds, all three save controls are disabled together and the
                // session is marked clean. After a failed save, they stay enabled.
                Button_SaveAndClose.Enabled = false;
                StripButton_ToolStripSave.Enabled = false;

                // Session purged
                SessionUpdated = false;
            }

            // Perform custom file processing
            Update_After(sqlconn);
        }

        /// <summary>Resets the grid and search criteria to their original state</summary>
        public void StandardClear()
        {
            // Clear the current search criteria
            // Does not apply to DD lists, and DD does not currently call this method.
            if (SearchRoot != null)
            {
                // Clearing resets only the search criteria; rows already loaded stay in the grid
                // until the next search.
                SearchRoot.Clear();
                SearchRoot.Invalidate(true);
                return;
            }
        }

        /// <summary>Launches the device dependent context's standard print setup</summary>
        public void StandardPrint()
        {
            DataGridUnit.ActionPrint();
        }

        /// <summary>Launches the device dependent context's standard print preview routine within the list context</summary>
        public void StandardPrintPreview()
        {
            // Specify preview
            PreviewBeforePrinting = true;
            // The preview flag is cleared in finally, so a failing print does not leave later
            // prints in preview mode.
            try
            {
                ActionPrint();
            }
            finally
            {
                // Reset preview
                PreviewBeforePrinting = false;
            }
        }

        public void StandardCount()
        {
            if (!IsValid())
            {
                return;
            }

            SetSqlWhere();

            // The count uses the same WHERE clause as a search would, rebuilt just above, without
            // loading any rows.
            int intRecords = sqltable.GetCount(null);

            System.Windows.Forms.MessageBox.Show(ExtCore.ExtCore_Int32.GetFormatted(context, intRecords)
              + " records matching the specified criteria were found.", "Record Count");
        }

        /// <summary>Subclass may override this to customize behavior; typically subclass's
        /// override will invoke these methods</summary>
        public void StandardRefresh()
        {
            // Default connection
            ExtCore.ExtCore_SqlConn sqlconn = null;

            // Validate search criteria
            if (!IsValid())
            {
                return;
            }

            // Start with fresh overhead
            sqltable.SqlClear();

            // Columns are checked against their descriptors both before and after the select list
            // is rebuilt.
            sqltable.VerifyColumnsInSyncWithDescriptors();

            // Unless the subclass overrides it, we'll follow 'UsedInSqlWhere'

            // ActionRefresh called from 'search' grid -- doesn't call this function
            // Turn off...
            // Start out with 'UsedInSqlWhere' set to False for all columns
            sqltable.ClearUsedInSQLWhereSetting();

            // Recover columns from above, simultaneously deselected...
            sqltable.SelectRebuild();

            // @back_port
            sqltable.VerifyColumnsInSyncWithDescriptors();

            // Assure that this list matches the list we're in
            SetSqlOrder();

            // Establish where
            SetSqlWhere();

            // Within an event?
            bool flgSupressLockPrimaryConnection = false;

            if (ProcessingAutoRefresh)
            {
                // During an auto refresh, the palette's connection is reused and the
                // primary-connection lock is skipped. The finally block then leaves that
                // connection alone.
                sqlconn = PallettePanel.sqlconn;
                flgSupressLockPrimaryConnection = true;
            }

            // Lock shared connection
            if (!flgSupressLockPrimaryConnection)
            {
                // When the shared connection is locked here, the finally block releases it even if
                // LoadData throws.
                sqltable.LockPrimaryConnection(ref sqlconn);
            }

            // No matter which, must unlock on error
            try
            {
                LoadData(sqlconn);
            }
            catch (System.Exception exception)
            {
                // Applicable?  Only for query editor previews?
                if (sqltable.search is ExtDesk_Search)
                {
                    ExtDesk_Search search = (ExtDesk_Search)sqltable.search;
                    if (search.IsCustomSqlPresent())
                    {
                        // Pass exception user message if present
                        string strMessage = ExtCore.ExceptionExtensions.GetMessage(exception);
                        // The database message is shown only for a search with custom SQL. The
                        // caption is marked with the error in every case, and the exception is
                        // rethrown.
                        ExtDesk_MessageBox.DisplayError(this, strMessage);
                    }
                }
                // Abend
                DataGridUnit.CaptionText = sqltable.GetDBQualifier() + "-- Error loading table --";
                // Bounce up
                throw;
            }
            finally
            {
                // Unlock shared connection
                if (!flgSupressLockPrimaryConnection)
                {
                    if (sqltable.sqldatabase.PrimaryConnectionLocked)
                    {
                        sqltable.UnlockPrimaryConnection(ref sqlconn);
                    }
                }
            }

            // Update the list...
            UpdateVirtualColumns();

            // Establish the caption to allow 2-way access between data and
            // the UI.
            SetGridCaption();

            // Size the rows to fit the text
            DataGridUnit.SetAutoSizeRowsAsAppropriate();

            // Must calculate totals following all load of data for grid
            // ie grid.dt is set so .dv can also be set
            // @bugfix_p3 - (948) was only being done on ShowSummaryPanel - Person list does not show totals but wants to calculate them
            if (UsePanelPair)
            {
                // Summaries are calculated even when the summary panel is hidden; panel-pair lists
                // first get their own summary refresh.
                ActionRefreshSummary();
            }

            DataGridUnit.PrepareSummaryGrid_Calculate();
            DataGridUnit.PrepareSummaryGrid_Size();
            DataGridUnit.PrepareSummaryGrid_Align();

            // Force focus to the maximized grid
            DataGridUnit.Focus();
        }

        /// <summary>Subclass may override this for use in direct connection file save
        /// (e.g. Grilling Builder)</summary>
        public virtual void Update_After(ExtCore.ExtCore_SqlConn sqlconn)
        {
        }

        /// <summary>Subclass may override this for use in direct connection file save
        /// (e.g. Grilling Builder)</summary>
        public virtual void Update_Before(ExtCore.ExtCore_SqlConn sqlconn)
        {
        }

        /// <summary>Subclass may override this if it wants to update a row by its ID</summary>
        public void UpdateRowByID(ExtCore.ExtCore_SqlTable sqltableSource)
        {
            // Each row in the destination may not match the symbol count of the source,
            // which is fine.
            int intId = sqltableSource.descintegerIdentity.Data;

            // If the source is the current row, no need to search for it
            if (sqltable.descintegerIdentity.Data == intId)
            {
                // Sanity test
                if (((int)sqltable.drow[sqltable.descintegerIdentity.DataTableCol]) != intId)
                {
                    // Same consistency check as in DeleteRowByID, before the source's selected
                    // columns are copied over the current row.
                    throw new ExtCore.ExtCore_Exception(null, THIS_FILE, "UpdateRowByID");
                }

                sqltable.CopySelected(sqltableSource, true, true);
                // CopySelected only fills the descriptors; SetData writes them back into the data
                // row shown by the grid.
                sqltable.SetData();
                DataGridUnit.PrepareSummaryGrid_Calculate();
                return;
            }

            // Process each row to locate it
            for (int intRow = 0; intRow < sqltable.dtable.Rows.Count; intRow++)
            {
                if (sqltable.GetData(intRow) == 0)
                {
                    if (sqltable.descintegerIdentity.Data == intId)
                    {
                        sqltable.CopySelected(sqltableSource, true, true);
                        sqltable.SetData();
                        // The first row with a matching identity is updated. If none matches, the
                        // list is left unchanged apart from recalculated totals.
                        break;
                    }
                }
            }

            // v3.63 - 9-jun-10
            DataGridUnit.PrepareSummaryGrid_Calculate();
        }

        /// <summary>Subclass may override this to save description variables to the datatable</summary>
        public virtual void UpdateVirtualColumns()
        {
        }

        /// <summary>Subclass may override this if it has cache-maintenance serviceability</summary>
        public virtual void UpgradeCache()
        {
        }

        /// <summary>Prepare calls (implemented from the close$/admin.license$ database</summary>
        public override void VerifyParameters()
        {
        }

    }

}
