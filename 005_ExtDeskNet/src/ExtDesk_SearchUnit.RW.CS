using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public partial class ExtDesk_SearchUnit : ExtDesk_SearchPanel
    {

        // *** *** *** *** *** Checkpoint All *** *** *** *** ***

        /// <summary>
        /// Checkpoint all controls captured by this searchpanel.<br/>
        /// </summary>
        public override void Checkpoint()
        {
            Checkpoint(Controls);
        }

        // *** *** *** *** *** Checkpoint All #2 *** *** *** *** ***

        /// <summary>
        /// Checkpoint all controls in the control collection.<br/>
        /// </summary>
        public override void Checkpoint(System.Windows.Forms.Control.ControlCollection controlcollection)
        {
            for (int i = 0; i < controlcollection.Count; i++)
            {
                Control control = controlcollection[i];
                if (control is ExtDesk_CheckBox)
                    ((ExtDesk_CheckBox)control).Checkpoint();
                else if (control is ExtDesk_CheckedListPanel)
                    ((ExtDesk_CheckedListPanel)control).Checkpoint();
                else if (control is ExtDesk_CheckedListDropDown)
                    ((ExtDesk_CheckedListDropDown)control).Checkpoint();
                else if (control is ExtDesk_DateRangeSelector)
                    ((ExtDesk_DateRangeSelector)control).Checkpoint();
                else if (control is ExtDesk_DateTimePicker)
                    ((ExtDesk_DateTimePicker)control).Checkpoint();
                else if (control is ExtDesk_ComboBox)
                    ((ExtDesk_ComboBox)control).Checkpoint();
                else if (control is ExtDesk_GroupBox)
                    Checkpoint(control.Controls);
                else if (control is ExtDesk_NumericUpDown)
                    ((ExtDesk_NumericUpDown)control).Checkpoint();
                else if (control is ExtDesk_Panel)
                    Checkpoint(control.Controls);
                else if (control is ExtDesk_RadioButton)
                    ((ExtDesk_RadioButton)control).Checkpoint();
                else if (control is ExtDesk_RichTextBox)
                    ((ExtDesk_RichTextBox)control).Checkpoint();
                else if (control is ExtDesk_TabControl)
                    Checkpoint(control.Controls);
                else if (control is ExtDesk_TabPage)
                    Checkpoint(control.Controls);
                else if (control is ExtDesk_TextBox)
                    ((ExtDesk_TextBox)control).Checkpoint();
            }
        }

        // *** *** *** *** *** Clear All *** *** *** *** ***

        /// <summary>
        /// Clear all controls -- set to initial state.<br/>
        /// </summary>
        public override void Clear()
        {
            base.Clear();
        }

        // *** *** *** *** *** Clear *** *** *** *** ***

        public void Clear_Common()
        {
            ctlNot.Checked = false;
        }

        // *** *** *** *** *** Clear #2 *** *** *** *** ***

        public override void Clear_User()
        {
            if (search != null)
            {
                Clear_Common();
                search.Clear();
                search.ShowInactivePages();
                ctlShowActiveOnly.Checked = false;
                if (ExplicitIncludeRequired)
                {
                    if (ctlInclude.Checked)
                    {
                        ctlInclude.Checked = false;
                        SetEnabledStatus();
                    }
                }
                else
                {
                    if (ctlInclude.Checked == false)
                    {
                        ctlInclude.Checked = true;
                        SetEnabledStatus();
                    }
                }
                search.SetTabPageIcons();
                return;
            }

            Restore();
            ctlNot.Checked = false;
            if (ExplicitIncludeRequired)
            {
                if (ctlInclude.Checked)
                {
                    ctlInclude.Checked = false;
                    SetEnabledStatus();
                }
            }
            else
            {
                if (ctlInclude.Checked == false)
                {
                    ctlInclude.Checked = true;
                    SetEnabledStatus();
                }
            }
            Size = DesignSize;
        }

        // *** *** *** *** *** CreateNewInstance *** *** *** *** ***

        /// <summary>
        /// Create derivative of search unit.<br/>
        /// </summary>
        public virtual ExtDesk_SearchUnit CreateNewInstance()
        {
            if (search != null)
            {
                ExtDesk_SearchUnit searchunit = new ExtDesk_SearchUnit(context);
                searchunit.BorderStyle = BorderStyle.None;
                searchunit.Width = this.Width;
                searchunit.Height = this.Height;

                searchunit.search = search.CreateNewInstance();
                searchunit.search.Width = search.Width;
                searchunit.search.Height = search.Height;
                return searchunit;
            }

            throw new ExtCore_Exception("should be overridden.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Search\\ExtDesk_SearchUnit\\ExtDesk_SearchUnit.CS", "CreateNewInstance", 225);
        }

        // *** *** *** *** *** DisableBeforeZoom *** *** *** *** ***

        public override void DisableBeforeZoom()
        {
            ctlAnd.Enabled = false;
            ctlOr.Enabled = false;
            ctlDelete.Enabled = false;
            ctlCreateGroup.Enabled = false;
            if (ctlZoom != null)
                ctlZoom.Enabled = false;
        }

        // *** *** *** *** *** EnableAfterZoom *** *** *** *** ***

        public override void EnableAfterZoom()
        {
            ctlAnd.Enabled = true;
            ctlOr.Enabled = true;
            ctlDelete.Enabled = true;
            ctlCreateGroup.Enabled = true;
            if (ctlZoom != null)
                ctlZoom.Enabled = true;
        }

        // *** *** *** *** *** GetMaxSize *** *** *** *** ***

        /// <summary>
        /// Compute the amount of space needed to display all search pages.<br/>
        ///  Includes 30 vertical space for tabs.<br/>
        /// </summary>
        /// <returns>Size.</returns>
        public Size GetMaxSize()
        {
            if (search == null)
                return Size;

            Size size = search.GetMaxSize();

            size.Height += 30;

            return size;
        }

        // *** *** *** *** *** GetSearchRoot *** *** *** *** ***

        /// <summary>
        /// Set the focus to the root.<br/>
        /// </summary>
        /// <returns>ExtDesk_SearchRoot.</returns>
        public ExtDesk_SearchRoot GetSearchRoot()
        {
            ExtDesk_SearchRoot searchroot = new ExtDesk_SearchRoot(context, this);

            searchroot.Size = Size;

            searchroot.AddSearchPanel(this);

            return searchroot;
        }

        // *** *** *** *** *** GetSql *** *** *** *** ***

        public override string GetSql()
        {
            return GetSql_User();
        }

        // *** *** *** *** *** GetSql_ByControlScan *** *** *** *** ***

        /// <summary>
        /// Return extended filter clause string (where cflname in ...) scanning the panel.<br/>
        /// </summary>
        /// <returns>string.</returns>
        public string GetSql_ByControlScan()
        {
            return GetSql_ByControlScan(PanelMain.Controls);
        }

        // *** *** *** *** *** GetSql_ByControlScan #2 *** *** *** *** ***

        /// <summary>
        /// Return extended filter clause string (where cflname in ...) scanning the specified controls.<br/>
        /// </summary>
        /// <returns>string.</returns>
        public string GetSql_ByControlScan(Control.ControlCollection controlcollection)
        {
            ExtDesk_CheckBox checkbox;
            ExtDesk_ComboBox combobox;
            ExtDesk_RichTextBox richtextbox;
            ExtDesk_TextBox textbox;

            string strWhere = "";
            for (int i = 0; i < controlcollection.Count; i++)
            {
                Control control = controlcollection[i];
                if (control is ExtDesk_CheckBox)
                {
                    checkbox = (ExtDesk_CheckBox)control;
                    if (checkbox.Dobj != null
                        && checkbox.Checked)
                        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, checkbox.GetSql());
                }
                else if (control is ExtDesk_ComboBox)
                {
                    combobox = (ExtDesk_ComboBox)control;
                    if (combobox.dobj != null
                        && combobox.Text != "")
                        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, combobox.GetSql());
                }
                else if (control is ExtDesk_RichTextBox)
                {
                    richtextbox = (ExtDesk_RichTextBox)control;
                    if (richtextbox.Dobj != null
                        && richtextbox.Text != "")
                        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, richtextbox.GetSql());
                }
                else if (control is ExtDesk_TextBox)
                {
                    textbox = (ExtDesk_TextBox)control;
                    if (textbox.dobj != null
                        && textbox.Text != "")
                        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, textbox.GetSql());
                }
            }

            return strWhere;
        }

        // *** *** *** *** *** GetSql_Common *** *** *** *** ***

        public string GetSql_Common(string strWhere)
        {
            if (strWhere != "")
            {
                if (ctlNot.Checked)
                    strWhere = "(NOT " + strWhere + ")";

                string strType = ExtCore_Type.GetClassName(context, this);
                // ***
                // *** Show comment only for the specified user name ***
                // ***

                if (context.global.User.ToLower() == "internal/debuguser")
                    strWhere = "\n-- " + strType + " [" + "\n" + strWhere + "\n-- ] " + strType + "\n";
                else
                    Console.WriteLine(ExtCore_Debug.GetSourceLoc("GetSql_Common", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Search\\ExtDesk_SearchUnit\\ExtDesk_SearchUnit.CS", 412) + " Removed comment from GetSQL() example: '-- " + strType + " ['");
            }

            return strWhere;
        }

        // *** *** *** *** *** GetSql_User *** *** *** *** ***

        public override string GetSql_User()
        {
            if (search != null)
            {
                string strWhere = search.GetSql();
                strWhere = GetSql_Common(strWhere);
                return strWhere;
            }

            return "";
        }

        // *** *** *** *** *** OnActivatePage *** *** *** *** ***

        /// <summary>
        /// Capture event as search page becomes active.<br/>
        /// </summary>
        /// <param name="sender">System.Object.</param>
        /// <param name="evArgs">EventArgs.</param>
        public void OnActivatePage(object sender, EventArgs evArgs)
        {
            if (!PrepareCalled)  // *** means that a new page is being added ***
                return;

            if (Disposing)
                return;

            SetParentTabPageIcons();
        }

        // *** *** *** *** *** OnAdvancedStateChanged *** *** *** *** ***

        /// <summary>
        /// Capture advanced state changed, e.g. when checkbox control checked.<br/>
        /// </summary>
        /// <param name="sender">System.Object.</param>
        /// <param name="evArgs">EventArgs.</param>
        public void OnAdvancedStateChanged(object sender, System.EventArgs evArgs)
        {
            ExtDesk_SearchSettings searchsettings = GetSearchSettings();
            searchsettings.IsAdvancedToolStrip = ToolStrip.ctlShowAdvanced.Checked;
            if (searchsettings.IsAdvancedToolStrip)
                searchroot.ShowAllAdvancedUnitToolStrips();
            else
                searchroot.HideAllAdvancedUnitToolStrips();
        }

        // *** *** *** *** *** OnCheckedCountChanged *** *** *** *** ***

        /// <summary>
        /// Search unit event when checked count changed.<br/>
        /// Now just called when Include is modified.<br/> 
        /// </summary>
        public void OnCheckedCountChanged()
        {
            SetParentTabPageIcons();
        }

        // *** *** *** *** *** OnClickDelete *** *** *** *** ***

        /// <summary>
        /// Capture event when delete button is clicked.<br/>
        /// </summary>
        /// <param name="sender">System.Object.</param>
        /// <param name="evArgs">EventArgs.</param>
        public void OnClickDelete(object sender, EventArgs evArgs)
        {
            ExtDesk_SearchGroup searchgroup = searchgroupOwner;

            if (searchgroup == null)
                return;

            if (searchgroup.Pages.Count == 1)
                return;

            int intActive = searchgroup.GetPageIndex(this);
            searchgroup.RemoveSearchPanel(this);

            if (intActive == searchgroup.Pages.Count)
                --intActive;

            searchgroup.SetSelectedTab(intActive);

            if (intActive == 0)
            {
                ExtDesk_SearchPanel searchpanel = (ExtDesk_SearchPanel)searchgroup.Pages[intActive];

                searchpanel.SetImage(null);
                searchpanel.intOper = 6003;
            }

            searchroot.Verify();
            SetParentTabPageIcons();
        }

        // *** *** *** *** *** OnClickGetRequiredWidth *** *** *** *** ***

        /// <summary>
        /// Capture event when GetRequiredWidth button is clicked.<br/>
        /// </summary>
        /// <param name="sender">System.Object.</param>
        /// <param name="evArgs">EventArgs.</param>
        public void OnClickGetRequiredWidth(object sender, EventArgs evArgs)
        {
            ExtCore_Util.DisplayResult(context, "Required width = " + RequiredWidth.ToString());
        }

        // *** *** *** *** *** OnClickInclude *** *** *** *** ***

        /// <summary>
        /// Capture event when Include checkbox clicked.<br/>
        /// </summary>
        /// <param name="sender">System.Object.</param>
        /// <param name="evArgs">EventArgs.</param>
        public void OnClickInclude(object sender, EventArgs evArgs)
        {
            SetEnabledStatus();

            SetParentTabPageIcons();
        }

        // *** *** *** *** *** OnClickReset *** *** *** *** ***

        /// <summary>
        /// Capture event when search unit reset button is clicked.<br/>
        /// </summary>
        /// <param name="sender">System.Object.</param>
        /// <param name="evArgs">EventArgs.</param>
        public void OnClickReset(object sender, EventArgs evArgs)
        {
            Clear();

            searchroot.Verify();
            SetParentTabPageIcons();
        }

        // *** *** *** *** *** OnClickShowActiveOnly *** *** *** *** ***

        /// <summary>
        /// Capture event when show active pages state changes.<br/>
        /// </summary>
        /// <param name="sender">System.Object.</param>
        /// <param name="evArgs">EventArgs.</param>
        public void OnClickShowActiveOnly(object sender, EventArgs evArgs)
        {
            if (ctlShowActiveOnly.Checked)
                search.HideInactivePages();
            else
                search.ShowInactivePages();
        }

        // *** *** *** *** *** OnLostFocus *** *** *** *** ***

        /// <summary>
        /// Capture event when lost focus.<br/> 
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="evArgs">EventArgs.</param>
        public void OnLostFocus(object sender, System.EventArgs evArgs)
        {
            SetParentTabPageIcons();
        }

        // *** *** *** *** *** OnPaint *** *** *** *** ***

        /// <summary>
        /// OnPaint event handler.<br/>
        /// </summary>
        /// <param name="painteventargs">PaintEventArgs.</param>
        protected override void OnPaint(PaintEventArgs painteventargs)
        {
            if (OnPaintActive)
            {
                base.OnPaint(painteventargs);
                return;
            }
            OnPaintActive = true;

            try
            {
                if (UnitBuilt == false)
                {
                    if (EventHandler_BuildUnit != null)
                    {
                        try
                        {
                            EventHandler_BuildUnit();
                        }
                        finally
                        {
                            UnitBuilt = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                    throw;

                ExtCore_Util.ProcessException_Core(context, exception);
            }
            finally
            {
                OnPaintActive = false;
            }
        }

        // *** *** *** *** *** Prepare *** *** *** *** ***

        /// <summary>
        /// Must be overridden within derivative.<br/>
        /// </summary>
        public override void Prepare()
        {
            if (search != null)
            {
                Prepare_Search();
                return;
            }

            throw new ExtCore_Exception("method should be overridden.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Search\\ExtDesk_SearchUnit\\ExtDesk_SearchUnit.CS", "Prepare", 623);
        }

        // *** *** *** *** *** Prepare_After *** *** *** *** ***

        public virtual void Prepare_After()
        {
        }

        // *** *** *** *** *** Prepare_Common *** *** *** *** ***

        /// <summary>
        /// Called as part of Prepare().<br/>
        /// </summary>
        /// <param name="bitmap">Bitmap.</param>
        public void Prepare_Common(Bitmap bitmap)
        {
            ExtDesk_Layout layout = Layout_Panel;
            layout.OpenColumn();
            if (bitmap == null)
                layout.y += 20;
            else
            {
                layout.y += 5;
                ExtDesk_PictureBox picturebox = layout.CreatePictureBox(24, 24);
                picturebox.ImageExt = bitmap;
                layout.NewLine();
            }
            layout.CloseColumn();        // *** adds main vertical separator ***
        }

        // *** *** *** *** *** Prepare_Epilog *** *** *** *** ***

        /// <summary>
        /// Closes the layout form.  Performs final sizing, etc.<br/>
        /// Does not include prepare epilog unit code, here Prepare_EpilogUnit().<br/>
        /// </summary>
        public void Prepare_Epilog()
        {
            ExtDesk_Layout layout = Layout_Panel;
            layout.SizeVerticalSeparators();

            RequiredWidth = layout.x;
            if (Width == 0)
                Width = layout.x;

            // *** *** *** Save Design Size
            // *** *** *** This allows a "Clear()" to restore the window to its initial design size.
            // *** *** *** This is important in cases where controls have been resized.
            DesignSize = Size;

            CloseLayoutForm_Protected();

            if (EventHandler_SetInitialValues != null)
                EventHandler_SetInitialValues();

            Checkpoint(Controls);
            SetEnabledStatus();
            Clear();

            ZoomSize = new Size(Size.Width, 400);

            PrepareCalled = true;
        }

        // *** *** *** *** *** Prepare_IfNeeded *** *** *** *** ***

        public void Prepare_IfNeeded()
        {
            if (UnitBuilt)
                return;

            Prepare();
            Prepare_After();
            UnitBuilt = true;
        }

        // *** *** *** *** *** Prepare_Prolog *** *** *** *** ***

        /// <summary>
        /// Called as first part of Prepare().<br/>
        /// </summary>
        /// <param name="strHeading">String.</param>
        /// <param name="bitmap">Bitmap.</param>
        /// <returns>ExtDesk_Layout.</returns>
        public ExtDesk_Layout Prepare_Prolog(String strHeading, Bitmap bitmap)
        {
            PrepareToolStrip(ToolStrip);
            ToolStrip.Width += 150;
            ExtDesk_Layout layout = OpenLayoutForm_Protected();
            layout.EventHandler_ActivatePage = new EventHandler(OnActivatePage);

            HeadingText = strHeading;
            Text = strHeading;

            Prepare_Common(bitmap);

            return layout;
        }

        // *** *** *** *** *** Prepare_Search *** *** *** *** ***

        public void Prepare_Search()
        {
            ExtDesk_Panel datapanel = (ExtDesk_Panel)GetDataPanel();

            PrepareToolStrip(ToolStrip);

            search.Left = MarginLeft;
            search.Top = MarginTop;


            Size size = search.GetMaxSize();
            size.Width += 10;  // *** Add room on right margin ***
            size.Height += 10;

            search.Size = size;
            search.DesignSize = size;
            datapanel.Controls.Add(search);

            Width = search.Width + 10;
            Height = search.Top + search.Height + DifferenceInHeightBetweenPanels;

            search.AnchorAllSides();
            DesignSize = Size;

            search.SetSearchUnitChainback(this);
            search.SetInitialSql();
        }

        // *** *** *** *** *** Prepare_WhenFirstPainted *** *** *** *** ***

        public void Prepare_WhenFirstPainted()
        {
            Prepare();
            Prepare_After();
        }

        // *** *** *** *** *** PrepareToolStrip *** *** *** *** ***

        /// <summary>
        /// Prepare tool strip -- derivatives can override.<br/>
        /// </summary>
        /// <param name="toolstrip">ExtDesk_ToolStrip.</param>
        public void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            if (TabText != "Global")
                toolstrip.HideText = true;

            if (ExplicitIncludeRequired)
            {
                ctlInclude = toolstrip.AddButton(null, "Connect/disconnect search unit -- when connected, include in search.", null, ExtDesk_Icon.disconnect16, ExtDesk_Icon.connect16, new EventHandler(OnClickInclude));
                ctlInclude.Checked = false;
            }

            toolstrip.AddSeparator();

            toolstrip.AddButton_ShowAdvanced();
            toolstrip.RegisterAdvancedStateChanged(new EventHandler(OnAdvancedStateChanged));

            if (ExplicitIncludeRequired == false)
            {
                ctlInclude = toolstrip.AddButton(null, "Connect/disconnect search unit -- when connected, include in search.", null, ExtDesk_Icon.disconnect16, ExtDesk_Icon.connect16, new EventHandler(OnClickInclude));
                ctlInclude.Checked = true;
            }

            if (search != null)
            {
                toolstrip.AddSeparator();
                ctlShowActiveOnly = toolstrip.AddButton(null, "Show active pages only", ExtDesk_Icon.select16, new EventHandler(OnClickShowActiveOnly));
                ctlShowActiveOnly.CheckOnClick = true;
            }

            toolstrip.AddSeparator();
            ctlAnd = toolstrip.AddButton(null, "Narrow your search (Create new search block and perform logical 'And' with prior blocks).", ExtDesk_Icon.orange_font_ascii_char38_16, new EventHandler(OnClickAnd));
            ctlOr = toolstrip.AddButton(null, "Expand your search (Create new search block and perform logical 'Or' with prior blocks).", ExtDesk_Icon.green_font_ascii_char124_16, new EventHandler(OnClickOr));

            toolstrip.AddSeparator();
            PrepareToolStrip_ToggleAndOr(toolstrip);

            toolstrip.AddSeparator();
            ctlReset = toolstrip.AddButton(null, "Reset search criteria.", ExtDesk_Icon.cleanup16, new EventHandler(OnClickReset));

            ctlDelete = toolstrip.AddButton(null, "Delete this search unit.", ExtDesk_Icon.delete_x16, new EventHandler(OnClickDelete));

            toolstrip.AddSeparator();
            ctlNot = toolstrip.AddButton(null, "Activate/inactivate NOT condition.  Red X indicates records are retrieved only if the following criteria are NOT true.", null, ExtDesk_Icon.contact_add16a, ExtDesk_Icon.contact_delete16a, new EventHandler(ExtCore_Util.DummyEvent));

            toolstrip.AddSeparator();
            ctlCreateGroup = toolstrip.AddButton(null, "Create a search group, and cause this search unit to be part of that search group.", ExtDesk_Icon.increase_indent16, new EventHandler(OnClickCreateGroup));

            toolstrip.AddSeparator();
            if (ShowLoadButton)
                PrepareToolStrip_Load(toolstrip);

            PrepareToolStrip_Save(toolstrip);

            if (ShowZoomButton)
            {
                toolstrip.AddSeparator();
                PrepareToolStrip_Zoom(toolstrip);
            }

            PrepareToolStrip_Help();

            toolstrip.AddSeparator();

            toolstrip.AddSeparator();
            ctlSQL = toolstrip.AddButton("SQL", "Display generated SQL.", null, new EventHandler(OnClickSql));

            PrepareToolStrip_Debug();

            if (context.global.Developer)
            {
                toolstrip.AddButton("[Int] Req W", "Display Required Width", null, new EventHandler(OnClickGetRequiredWidth));
            }

            PrepareToolStrip_User(toolstrip);

            if (GetSearchSettings().IsAdvancedToolStrip)
                ToolStrip.ShowAdvancedToolStrip();
        }

        // *** *** *** *** *** PrepareToolStrip_User *** *** *** *** ***

        public virtual void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
        }

        // *** *** *** *** *** Refresh_User *** *** *** *** ***

        /// <summary>
        /// Method containing search and refresh code specific to the search unit.<br/>
        /// </summary>
        public override void Refresh_User()
        {
            if (search != null)
                search.Refresh();
        }

        // *** *** *** *** *** RegisterBuildUnit *** *** *** *** ***

        /// <summary>
        /// Invokes Unit Building delegate within OnPaint, when unit building is deferred (DeferPrepare == true).<br/>
        /// Enables unit building to be delayed as long as possible.<br/>
        /// </summary>
        /// <param name="delegatenoparms">ExtCore_Delegate_NoParms.</param>
        public void RegisterBuildUnit(ExtCore_Delegate_NoParms delegatenoparms)
        {
            if (EventHandler_BuildUnit != null)
                throw new ExtCore_Exception("Handler already registerd", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Search\\ExtDesk_SearchUnit\\ExtDesk_SearchUnit.CS", "RegisterBuildUnit", 845);
            EventHandler_BuildUnit = delegatenoparms;
        }

        // *** *** *** *** *** RegisterSetInitialValues *** *** *** *** ***

        /// <summary>
        /// Invokes SetInitialValues delegate within Prepare_Epilog().<br/>
        /// </summary>
        /// <param name="delegatenoparms">ExtCore_Delegate_NoParms.</param>
        public void RegisterSetInitialValues(ExtCore_Delegate_NoParms delegatenoparms)
        {
            if (EventHandler_SetInitialValues != null)
                throw new ExtCore_Exception("Handler already registerd", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Search\\ExtDesk_SearchUnit\\ExtDesk_SearchUnit.CS", "RegisterSetInitialValues", 853);
            EventHandler_SetInitialValues = delegatenoparms;
        }

        // *** *** *** *** *** Restore All *** *** *** *** ***

        /// <summary>
        /// Restore all controls to initial values. Uses recursion to scan control collections.<br/>
        ///  
        /// </summary>
        public override void Restore()
        {
            Restore(Controls);
        }

        // *** *** *** *** *** Restore All #2 *** *** *** *** ***

        /// <summary>
        /// Restore all controls in the control collection.<br/>
        /// </summary>
        public override void Restore(System.Windows.Forms.Control.ControlCollection controlcollection)
        {
            for (int i = 0; i < controlcollection.Count; i++)
            {
                Control control = controlcollection[i];
                if (control is ExtDesk_CheckBox)
                    ((ExtDesk_CheckBox)control).Restore();
                else if (control is ExtDesk_CheckedListPanel)
                    ((ExtDesk_CheckedListPanel)control).Restore();
                else if (control is ExtDesk_CheckedListBox)
                    ((ExtDesk_CheckedListBox)control).Restore();
                else if (control is ExtDesk_CheckedListDropDown)
                    ((ExtDesk_CheckedListDropDown)control).Restore();
                else if (control is ExtDesk_DateRangeSelector)
                    ((ExtDesk_DateRangeSelector)control).Restore();
                else if (control is ExtDesk_DateTimePicker)
                    ((ExtDesk_DateTimePicker)control).Restore();
                else if (control is ExtDesk_ComboBox)
                    ((ExtDesk_ComboBox)control).Restore();
                else if (control is ExtDesk_GroupBox)
                    Restore(control.Controls);
                else if (control is ExtDesk_NumericUpDown)
                    ((ExtDesk_NumericUpDown)control).Restore();
                else if (control is ExtDesk_Panel)
                    Restore(control.Controls);
                else if (control is ExtDesk_RadioButton)
                    ((ExtDesk_RadioButton)control).Restore();
                else if (control is ExtDesk_RichTextBox)
                    ((ExtDesk_RichTextBox)control).Restore();
                else if (control is ExtDesk_TabControl)
                    Restore(control.Controls);
                else if (control is ExtDesk_TabPage)
                    Restore(control.Controls);
                else if (control is ExtDesk_TextBox)
                    ((ExtDesk_TextBox)control).Restore();
            }
        }

        // *** *** *** *** *** RestoreSizeFromDesignSize *** *** *** *** ***

        public void RestoreSizeFromDesignSize()
        {
            if (DesignSize.Width == 0)
                return;

            Size = DesignSize;

            if (search != null)
                search.Size = search.DesignSize;
        }

        // *** *** *** *** *** SetEnabledStatus *** *** *** *** ***

        /// <summary>
        /// Set enabled status of available buttons based on status of controls.<br/>
        /// </summary>
        public override void SetEnabledStatus()
        {
            if (ctlInclude.Checked)
            {
                PanelMain.Enabled = true;

                ctlAnd.Enabled = true;
                ctlOr.Enabled = true;
                if (intOper == 6003)
                    ctlToggleAndOr.Enabled = false;
                else
                    ctlToggleAndOr.Enabled = true;

                ctlNot.Enabled = true;
                ctlReset.Enabled = true;
                ctlCreateGroup.Enabled = true;
                if (ctlSQL != null)
                    ctlSQL.Enabled = true;

                ctlDelete.Enabled = false;
                if (searchgroupOwner != null)
                {
                    if (searchgroupOwner.Pages.Count > 1)
                        ctlDelete.Enabled = true;
                }
                return;
            }

            PanelMain.Enabled = false;

            ctlAnd.Enabled = false;
            ctlOr.Enabled = false;
            ctlToggleAndOr.Enabled = false;
            ctlNot.Enabled = false;
            ctlReset.Enabled = false;
            ctlCreateGroup.Enabled = false;
            if (ctlSQL != null)
                ctlSQL.Enabled = false;

            ctlDelete.Enabled = false;
        }

        // *** *** *** *** *** SetParentTabPageIcons *** *** *** *** ***

        /// <summary>
        /// Set search page icons associated with the page id onto the parent tab page, if parent is an ExtDesk_TabPage.<br/>
        /// </summary>
        public void SetParentTabPageIcons()
        {
            if (searchroot.Parent is ExtDesk_TabPage)
            {
                ExtDesk_TabPage tabpage = (ExtDesk_TabPage)searchroot.Parent;
                tabpage.DrawTabItemIfNeeded();
            }
        }

        // *** *** *** *** *** SetWidth *** *** *** *** ***

        /// <summary>
        /// Set the width of this search unit within its parent.  The height will adjust as needed for search unit.<br/> 
        /// Assumes parent's search unit width will adjust accordingly.<br/>
        /// </summary>
        /// <param name="intWidth">Integer.</param>
        public void SetWidth(int intWidth)
        {
            if (intWidth < MinimumWidth)  // *** Minimum width of search unit ***
                intWidth = MinimumWidth;

            Width = intWidth;
        }

        // *** *** *** *** *** WillGenerateSql *** *** *** *** ***

        public override bool WillGenerateSql()
        {
            if (Disposing)
                return false;

            string strWhere = GetSql();

            if (strWhere == null)
                return false;

            if (strWhere != "")
                return true;

            return false;
        }

    }
}
