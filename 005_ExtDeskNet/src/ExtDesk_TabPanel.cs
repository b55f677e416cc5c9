/*
 * Arranges a list of pages in one of four layouts and sizes itself to fit: a tab control, a
 * horizontal row of bordered tab forms, a vertical stack of them, or a two-column grid. Pages join
 * Pages through AddPage, InsertPage or CreatePage. Each Action method clears panelData, puts every
 * visible page into a tab page or a cached tab form, sets Width and Height, stores a code in
 * Style, syncs the view buttons and calls ResizeContainer. Rebuild repeats the current Action from
 * Style, while Resize only refits forms that already exist. PrepareDoNotRename must run first,
 * since it creates the buttons and the Show Hidden checkbox the Action methods read.
 */
using System;
using ExtCore;
using System.Drawing;
using System.Windows.Forms;


using ExtCore;

namespace ExtDeskNet
{
#pragma warning disable 1591

public class ExtDesk_TabPanel : ExtDesk_TabPanelPage
{
    /// <summary>
    /// Ordered list of pages; this order is the left-to-right, top-to-bottom and tab order in every
    /// layout.
    /// </summary>
    public ExtCore.ExtCore_ArrayList                Pages {get; set;}
    /// <summary>
    /// Created only when AllowHide is true; every visibility test checks AllowHide first, so it is
    /// read only when it exists.
    /// </summary>
    public ExtDesk_CheckBox                         checkboxShowHidden;
    public ExtDesk_Panel                            panelData;
    public ExtDesk_TabControl                       tabcontrol;
    /// <summary>
    /// Selection remembered by SetSelectedTab and applied again each time ActionTab rebuilds the
    /// tabs.
    /// </summary>
    public ExtDesk_TabPanelPage                     tabpanelpageSelected;
    public ExtDesk_ToolStripButton                  toolstripbuttonHorizontal;
    public ExtDesk_ToolStripButton                  toolstripbuttonTab;
    public ExtDesk_ToolStripButton                  toolstripbuttonTile;
    public ExtDesk_ToolStripButton                  toolstripbuttonVertical;
    
    public int                                      HeightWhileTabbed;
    /// <summary>
    /// Margins set the extra width in the vertical and tab layouts, and PrepareDoNotRename uses
    /// them to inset and shorten panelData.
    /// </summary>
    public int                                      MarginBottom;
    public int                                      MarginLeft;
    public int                                      MarginRight;
    /// <summary>
    /// Layout code stored by the last Action method; Rebuild and Resize cast it to
    /// ExtDesk_Enum_TabPanel_Style, do nothing for Undefined and throw for any code they do not
    /// list.
    /// </summary>
    public int                                      Style;
    public int                                      WidthWhileTabbed;
    /// <summary>
    /// When false, every page is shown whatever its Hidden flag, and no Show Hidden checkbox is
    /// created.
    /// </summary>
    public bool                                     AllowHide = true;
    /// <summary>
    /// When false the tile button is never created, so the other view methods check this flag
    /// before they touch toolstripbuttonTile.
    /// </summary>
    public bool                                     AllowTile = true;
    //--------------------------------------------------other members
    public ExtCore.ExtCore_Delegate_NoParms         ResizeContainer;
    //--------------------------------------------------constructors
    public ExtDesk_TabPanel (ExtCore.ExtCore_Context context) : base (context)
    {
        //-----active code
        this.Pages           = new ExtCore.ExtCore_ArrayList (context);
        // The toolstrip must be shown because PrepareDoNotRename places the view buttons on it.
        this.ShowToolStrip   = true;
        this.ShowControlPanel = false;
    }
    //--------------------------------------------------other methods
    public void ActionPanelHorizontal ()
        {
        //--------------------statements

        ClearControls ();

        if (this.tabcontrol != null)
            {
            this.tabcontrol.Dispose ();
            this.tabcontrol        = null;
            }

        // Height fits the tallest visible page plus fixed chrome; with panelData.Top 30 and the 80
        // minimum it is 30 + 3 + 108 + 10 + 3 + 2 = 156.
        this.Height = (panelData.Top + 3 + (GetMaxPageHeight () + 25 + 3) + 10 + 3 + 2);

        // x is the running left edge; visible forms 200 and 300 wide get Left 0 and 210, x ends at
        // 520, and the extra 10 below gives Width 530.
        int x = 0;
        for (int y = 0; y < this.Pages.Count; y++)
            {
            //-------local vars
            ExtDesk_TabPanelPage 
                      tabpanelpage;
            ExtDesk_TabForm
                      tabform;

            tabpanelpage  = (ExtDesk_TabPanelPage)this.Pages [y];
            // ClearControls has taken every page out of the tab control, so the old tab page link
            // is dropped.
            tabpanelpage.tabpage = null;
            // A page is shown when hiding is disabled, when Show Hidden is checked, or when the
            // page is not hidden.
            if (!this.AllowHide || checkboxShowHidden.Checked || !tabpanelpage.Hidden)
                {
                tabform  = tabpanelpage.tabform;
                // Forms are cached on the page and reused across rebuilds; a new one gets Refresh
                // wired to Rebuild, so the form can make the whole panel lay itself out again.
                if (tabform == null)
                    {
                    tabform  = new ExtDesk_TabForm (context);
                    tabform.tabpanelpage   = tabpanelpage;
                    tabform.AllowHide      = AllowHide;
                    tabform.Prepare ();
                    tabform.BorderStyle    = BorderStyle.FixedSingle;
                    tabform.Refresh        = new ExtCore.ExtCore_Delegate_NoParms (Rebuild);
                    tabpanelpage.tabform   = tabform;
                    }

                tabform.Top  = 2;
                tabform.Left = x;
                panelData.Controls.Add (tabform);
                x+= tabform.Width + 10;
                }
            }
    
        x+= 10;
        this.Width = x;

        //-----update
        Style                             = 5697;
        // The active button is checked without firing events so its handler does not run this
        // layout a second time; the other buttons are just unchecked.
        toolstripbuttonHorizontal.SetCheckedWithoutFiringEvents (true);
        toolstripbuttonTab       .Checked = false;
        toolstripbuttonVertical  .Checked = false;
        if (this.AllowTile)
                toolstripbuttonTile.Checked = false;

        //-----resize container
        if (this.ResizeContainer != null)
            this.ResizeContainer ();
        }
    /// <summary>
    /// Works in two passes over the visible pages, first to total the panel size and then to place
    /// each form, with layout suspended until both are done.
    /// </summary>
    public void ActionPanelTile ()
        {
        //------------------local vars
        ExtDesk_TabPanelPage 
                  tabpanelpage;
        ExtDesk_TabForm
                  tabform;

        // Fixed grid of two columns: colindex = xpos / 2 picks the grid row and rowindex = xpos %
        // 2 the column, so visible pages fill left, right, then the next row.
        int       cols = 2;
        int       xpos;
        int       ypos_accum, xpos_accum;
        int       width,  height;
        int       colindex, rowindex;

        //----------------------statements
        this.SuspendLayout ();

        //-----reset
        ClearControls ();

        if (this.tabcontrol != null)
            {
            this.tabcontrol.Dispose ();
            this.tabcontrol   = null;
            }

        //-----set width and height
        ypos_accum       = panelData.Top + 2;
        xpos_accum       = 0;
        width            = GetMaxPageWidth ();
        height           = GetMaxPageHeight ();
        xpos             = 0;
        for (int y = 0; y < this.Pages.Count; y++)
            {
            tabpanelpage = (ExtDesk_TabPanelPage)this.Pages [y];
            tabpanelpage.tabpage = null;
            if (!this.AllowHide || checkboxShowHidden.Checked || !tabpanelpage.Hidden)
                {
                // With three visible pages, xpos 0 adds a row and a column, xpos 1 adds only a
                // second column, and xpos 2 (colindex 1, rowindex 0) adds a second row; at width
                // 200 that is Width 420.
                colindex     = xpos / cols;
                rowindex     = xpos % cols;

                // Each new grid row adds the tallest page height, the assumed toolstrip height and
                // a 13-pixel gap.
                if (rowindex == 0)
                    ypos_accum += height + ExtDesk_ToolStripPanel.AssumedHeight_Static + 3 + 10;

                if (colindex == 0)
                    xpos_accum += width + 10;

                xpos++;
                }
            }

        this.Height = ypos_accum;
        this.Width  = xpos_accum;

        //-----now position them
        xpos           = 0;
        for(int y = 0; y < this.Pages.Count; y++)
            {
            tabpanelpage = (ExtDesk_TabPanelPage)this.Pages [y];
            if (!this.AllowHide || checkboxShowHidden.Checked || !tabpanelpage.Hidden)
                {
                //-------local vars

                colindex     = xpos / cols;
                rowindex     = xpos % cols;

                tabform      = tabpanelpage.tabform;
                if (tabform == null)
                    {
                    tabform   = new ExtDesk_TabForm (context);
                    tabform.tabpanelpage    = tabpanelpage;
                    tabform.Prepare ();
                    tabform.BorderStyle     = BorderStyle.FixedSingle;
                    tabform.Refresh         = new ExtCore.ExtCore_Delegate_NoParms (Rebuild);
                    tabpanelpage.tabform    = tabform;
                    }

                // Placement uses this page's own size rather than the maximum, so Left is 0 in the
                // first column and Width + 10 in the second.
                tabform.Left                = rowindex * (tabpanelpage.Width + 10);
                // The +2 matches the 2-pixel start of ypos_accum in the sizing pass.
                tabform.Top                 = colindex * (tabpanelpage.Height + ExtDesk_ToolStripPanel.AssumedHeight_Static + 3 + 10) + 2;

                panelData.Controls.Add (tabform);

                xpos++;
                }
            }

        Style               = 5725;
        toolstripbuttonTile.SetCheckedWithoutFiringEvents (true);
        toolstripbuttonTab       .Checked = false;
        toolstripbuttonHorizontal.Checked = false;
        toolstripbuttonVertical  .Checked = false;

        //-----resize container
        if (this.ResizeContainer != null)
            this.ResizeContainer ();
        // Pairs with SuspendLayout at the start, so the layout held back while forms were added
        // runs once here.
        this.ResumeLayout ();
        }
    /// <summary>
    /// Stacks visible forms top to bottom at Left 0, with x used as the running top edge.
    /// </summary>
    public void ActionPanelVertical ()
        {
        //----------------------statements

        //-----take care of other possible style
        ClearControls ();

        if (this.tabcontrol != null)
            {
            this.tabcontrol.Dispose ();
            this.tabcontrol        = null;
            }

        // Width fits the widest visible page, at least 200, plus both margins.
        this.Width  = GetMaxPageWidth () + MarginLeft + MarginRight;

        int x = 2;
        for (int y = 0; y < this.Pages.Count; y++)
            {
            //-------local vars
            ExtDesk_TabPanelPage 
                      tabpanelpage;
            ExtDesk_TabForm
                      tabform;

            tabpanelpage  = (ExtDesk_TabPanelPage)this.Pages [y];
            tabpanelpage.tabpage = null;
            if (!this.AllowHide || checkboxShowHidden.Checked || !tabpanelpage.Hidden)
                {
                tabform  = tabpanelpage.tabform;
                if (tabform == null)
                    {
                    tabform  = new ExtDesk_TabForm (context);
                    tabform.tabpanelpage   = tabpanelpage;
                    tabform.AllowHide      = AllowHide;
                    tabform.Prepare ();
                    tabform.BorderStyle    = BorderStyle.FixedSingle;
                    tabform.Refresh        = new ExtCore.ExtCore_Delegate_NoParms (Rebuild);
                    tabpanelpage.tabform   = tabform;
                    }

                tabform.Left = 0;
                tabform.Top  = x;
                panelData.Controls.Add (tabform);
                x+= tabform.Height + 10;
                }
            }

        // Forms 100 and 150 high get Top 2 and 112, x ends at 272, and Height becomes
        // panelData.Top + 277.
        this.Height = panelData.Top + x + 5;

        Style                                     = 5722;
        toolstripbuttonVertical.SetCheckedWithoutFiringEvents (true);
        toolstripbuttonTab       .Checked = false;
        toolstripbuttonHorizontal.Checked = false;
        if (this.AllowTile)
                toolstripbuttonTile.Checked = false;

        //-----resize container
        if (this.ResizeContainer != null)
            this.ResizeContainer ();
        }
    /// <summary>
    /// Puts each visible page straight into a tab page instead of a tab form, and restores the
    /// remembered selection.
    /// </summary>
    public void ActionTab ()
        {
        //------------------local vars
        ExtDesk_TabPage  tabpage;

        //----------------------statements

        ClearControls ();

        // With no visible page wider than 200 and zero margins, Width is 210; Height is the
        // tallest page (at least 80) plus MarginBottom plus 61.
        this.Width  = GetMaxPageWidth  () + MarginLeft + MarginRight + 10;
        this.Height = GetMaxPageHeight () + MarginBottom + 60 + 1;

        if (this.tabcontrol == null)
            {
            // Sized to panelData and anchored on all sides so it follows panelData when that
            // resizes.
            this.tabcontrol = new ExtDesk_TabControl (context);
            this.tabcontrol.Text   = "Tab Control";
            this.tabcontrol.Top    = 1;
            this.tabcontrol.Width  = panelData.Width;
            this.tabcontrol.Height = panelData.Height - 1;
            this.tabcontrol.AnchorAllSides ();
            panelData.Controls.Add (this.tabcontrol);
            }
        else
            {
            this.tabcontrol.Controls.Clear ();
            }

        //--------------------------
        for (int x = 0; x < this.Pages.Count; x++)
            {
            ExtDesk_TabPanelPage 
                      tabpanelpage;

            tabpanelpage  = (ExtDesk_TabPanelPage)this.Pages [x];
            tabpanelpage.tabpage = null;
            if (!this.AllowHide || checkboxShowHidden.Checked || !tabpanelpage.Hidden)
                {
                // The tab takes its caption from TabText and is created with the page ID.
                tabpage = this.tabcontrol.CreateTabPage (tabpanelpage.TabText, tabpanelpage.ID);
                if (tabpanelpage.bitmap != null)
                    tabpage.ImageIndex = this.tabcontrol.AddImageIfNeeded (tabpanelpage.bitmap);
                // The page is borderless at 0,0 because the tab page is now its frame.
                tabpanelpage.BorderStyle             = BorderStyle.None;
                tabpanelpage.Top                     = 0;
                tabpanelpage.Left                    = 0;
                tabpage.Controls.Add (tabpanelpage);
                tabpanelpage.tabpage                 = tabpage;
                // Dropping the form link means a later panel layout builds a new form for this
                // page.
                tabpanelpage.tabform                 = null;
                // Matches by reference against the page stored by SetSelectedTab.
                if (tabpanelpage == tabpanelpageSelected)
                    {
                    this.tabcontrol.SelectedTab      = tabpage;
                    }
                }
            }

        //-----update
        Style                             = 5699;
        toolstripbuttonTab       .SetCheckedWithoutFiringEvents (true);
        toolstripbuttonHorizontal.Checked = false;
        toolstripbuttonVertical  .Checked = false;
        if (this.AllowTile)
                toolstripbuttonTile.Checked = false;

        //-----resize container
        if (this.ResizeContainer != null)
            this.ResizeContainer ();
        }
    /// <summary>
    /// Throws if the page already has an owner; otherwise claims it, lays out again in the current
    /// style and subscribes to its size changes.
    /// </summary>
    public virtual void AddPage (ExtDesk_TabPanelPage tabpanelpage)
        {
        //--------------------statements
        if (tabpanelpage.tabpanel != null) throw new ExtCore.ExtCore_Exception ("TabPanelPage already part of a TabPanel.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "AddPage", 354);

        this.Pages.Add     (tabpanelpage);
        tabpanelpage.tabpanel = this;

        // Throws if Style holds a code Rebuild does not list.
        Rebuild ();

        //-----so we know when a panel changes size
        tabpanelpage.RegisterSizeChanged (this.PageSizeChanged);
        }
    /// <summary>
    /// Empties panelData, throwing away the tab control if there is one, while every page and its
    /// cached form stay alive for the next layout.
    /// </summary>
    public void ClearControls ()
        {
        //--------------------statements
        if (this.tabcontrol != null)
            {
            foreach (ExtDesk_TabPage x in this.tabcontrol.Controls)
                {
                // Pages are detached first because disposing a WinForms control also disposes its
                // child controls.
                x.Controls.Clear ();
                }
            panelData.Controls.Remove (this.tabcontrol);
            this.tabcontrol.Dispose ();
            this.tabcontrol = null;
            }
        // Also removes the tab forms of a panel layout; they stay cached on their pages.
        panelData.Controls.Clear ();
        }
    public ExtDesk_TabPanelPage CreatePage (string strLabel)
        {
        //--------------------statements
        return CreatePage (strLabel, 0);
        }
    /// <summary>
    /// Adds the new page to Pages without setting its owner, registering for its size changes or
    /// laying out, so it appears only at the next Rebuild or Action call.
    /// </summary>
    public ExtDesk_TabPanelPage CreatePage (string strLabel, int intId)
        {
        //--------------------local vars
        ExtDesk_TabPanelPage
                      tabpanelpage;

        //----------------------statements
        tabpanelpage          = new ExtDesk_TabPanelPage (context);
        tabpanelpage.TabText  = strLabel;
        tabpanelpage.ID       = intId;

        //-----manually set size until panel is in container
        tabpanelpage.Width    = this.ClientSize.Width;
        tabpanelpage.Height   = this.ClientSize.Height;

        this.Pages.Add (tabpanelpage);
        return (tabpanelpage);
        }
    /// <summary>
    /// Tile button is guarded because it exists only when AllowTile is true.
    /// </summary>
    public void DisableViewControls ()
        {
        //--------------------statements
        toolstripbuttonHorizontal.Enabled = false;
        toolstripbuttonTab.Enabled        = false;
        if (this.AllowTile)
                toolstripbuttonTile .Enabled      = false;
        toolstripbuttonVertical.Enabled   = false;
        }
    /// <summary>
    /// The IsDisposed check turns repeated Dispose calls into no-ops.
    /// </summary>
    protected override void Dispose (bool disposing)
        {
        //--------------------statements
        if (IsDisposed) return;

        base.Dispose (disposing);
        }
    public void EnableViewControls ()
        {
        //--------------------statements
        toolstripbuttonHorizontal.Enabled = true;
        toolstripbuttonTab.Enabled        = true;
        if (this.AllowTile)
                toolstripbuttonTile .Enabled      = true;
        toolstripbuttonVertical.Enabled   = true;
        }
    /// <summary>
    /// Only visible pages count, and the result is never below 80; pages 50 and 60 high give 80.
    /// </summary>
    public int GetMaxPageHeight ()
        {
        //--------------------local vars
        int                      maxheight = 0;
        ExtDesk_TabPanelPage 
                      tabpanelpage;

        //--------------------statements
        for (int x = 0; x < this.Pages.Count; x++)
            {
            tabpanelpage         = (ExtDesk_TabPanelPage)this.Pages [x];
            if (!this.AllowHide || checkboxShowHidden.Checked || !tabpanelpage.Hidden)
                {
                if (tabpanelpage.Height > maxheight)
                    maxheight = tabpanelpage.Height;
                }
            }

        //--------------------reset small values
        if (maxheight < 80) maxheight = 80;

        return (maxheight);
        }
    /// <summary>
    /// Same rule as GetMaxPageHeight with a floor of 200; pages 150 and 320 wide give 320.
    /// </summary>
    public int GetMaxPageWidth ()
        {
        //--------------------local vars
        int                      maxwidth = 0;
        ExtDesk_TabPanelPage 
                      tabpanelpage;

        //--------------------statements
        for (int x = 0; x < this.Pages.Count; x++)
            {
            tabpanelpage         = (ExtDesk_TabPanelPage)this.Pages [x];
            if (!this.AllowHide || checkboxShowHidden.Checked || !tabpanelpage.Hidden)
                {
                if (tabpanelpage.Width > maxwidth)
                    maxwidth = tabpanelpage.Width;
                }
            }

        //--------------------reset small values
        if (maxwidth < 200) maxwidth = 200;

        return (maxwidth);
        }
    /// <summary>
    /// Compares by reference and throws instead of returning -1 when the page is not in Pages.
    /// </summary>
    public int GetPageIndex (ExtDesk_TabPanelPage tabpanelpage)
        {
        //--------------------statements
        for (int x = 0; x < this.Pages.Count; x++)
            {
            if (this.Pages [x] == tabpanelpage)
                return (x);
            }

        throw new ExtCore.ExtCore_Exception (null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "GetPageIndex", 501);
        }
    /// <summary>
    /// Same as AddPage except that the page goes in at intIndex, which sets its place in every
    /// layout.
    /// </summary>
    public virtual void InsertPage (int intIndex, ExtDesk_TabPanelPage tabpanelpage)
        {
        //--------------------statements
        if (tabpanelpage.tabpanel != null) throw new ExtCore.ExtCore_Exception ("TabPanelPage already part of a TabPanel.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "InsertPage", 508);

        this.Pages.Insert (intIndex, tabpanelpage);
        tabpanelpage.tabpanel = this;

        Rebuild ();

        //-----so we know when a panel changes size
        tabpanelpage.RegisterSizeChanged (this.PageSizeChanged);
        }
    /// <summary>
    /// If the button reads unchecked here, the user toggled off the active layout; it is checked
    /// again with event processing skipped so the layout stays, otherwise the horizontal layout is
    /// built.
    /// </summary>
    public void OnClickPanelHorizontal (object sender, EventArgs eventargs)
        {
        //--------------------statements
        if (!toolstripbuttonHorizontal.Checked)
            {
            toolstripbuttonHorizontal.Extension.SkipEventProcessing = true;
            toolstripbuttonHorizontal.Checked                       = true;
            toolstripbuttonHorizontal.Extension.SkipEventProcessing = false;
            }
        else
            {
            ActionPanelHorizontal ();
            }
        }
    /// <summary>
    /// Same toggle handling as OnClickPanelHorizontal, for the tile layout.
    /// </summary>
    public void OnClickPanelTile (object sender, EventArgs eventargs)
        {
        //--------------------statements
        if (!toolstripbuttonTile.Checked)
            {
            toolstripbuttonTile.Extension.SkipEventProcessing = true;
            toolstripbuttonTile.Checked                       = true;
            toolstripbuttonTile.Extension.SkipEventProcessing = false;
            }
        else
            {
            ActionPanelTile ();
            }
        }
    /// <summary>
    /// Same toggle handling as OnClickPanelHorizontal, for the vertical layout.
    /// </summary>
    public void OnClickPanelVertical (object sender, EventArgs eventargs)
        {
        //--------------------statements
        if (!toolstripbuttonVertical.Checked)
            {
            toolstripbuttonVertical.Extension.SkipEventProcessing = true;
            toolstripbuttonVertical.Checked                       = true;
            toolstripbuttonVertical.Extension.SkipEventProcessing = false;
            }
        else
            {
            ActionPanelVertical ();
            }
        }
    /// <summary>
    /// Changing Show Hidden changes which pages are visible, so the current layout is built again.
    /// </summary>
    public void OnClickShowHidden (object sender, EventArgs eventargs)
        {
        //--------------------statements
        Rebuild ();
        }
    /// <summary>
    /// Same toggle handling as OnClickPanelHorizontal, for the tab layout.
    /// </summary>
    public void OnClickTab (object sender, EventArgs eventargs)
        {
        //--------------------statements
        if (!toolstripbuttonTab.Checked)
            {
            toolstripbuttonTab.Extension.SkipEventProcessing = true;
            toolstripbuttonTab.Checked                       = true;
            toolstripbuttonTab.Extension.SkipEventProcessing = false;
            }
        else
            {
            ActionTab ();
            }
        }
    /// <summary>
    /// A page size change only refits the current layout through Resize, then gives subclasses the
    /// user hook.
    /// </summary>
    public void PageSizeChanged (object sender, EventArgs eventargs)
        {
        Resize ();
        this.PageSizeChanged_User ();
        }
    /// <summary>
    /// By default only writes a source-location line to the console; override it to react to page
    /// size changes.
    /// </summary>
    public virtual void PageSizeChanged_User ()
        {
        ExtCore.ExtCore_Console.WriteLine (context, ExtCore.ExtCore_Debug.GetSourceLoc ("PageSizeChanged_User", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", 589));
        }
    /// <summary>
    /// Hook for subclasses to add controls to panelData; PrepareDoNotRename calls it between
    /// OpenLayout and CloseLayout.
    /// </summary>
    public virtual void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
        }
    /// <summary>
    /// May run once, as PrepareCalled guards it; the toolstrip is built before panelData is set up
    /// because the layout methods need its buttons.
    /// </summary>
    public void PrepareDoNotRename ()
        {
        //--------------------statements
        if (PrepareCalled) throw new ExtCore.ExtCore_Exception ("Prepare method has already been called.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "PrepareDoNotRename", 601);

        PrepareExtended ();
        PrepareToolStrip (ToolStrip);
        // Widens the toolstrip by 150 pixels for the added view buttons.
        ToolStrip.Width = ToolStrip.Width + 150;

        panelData                              = PanelMain;
        // MarginRight is applied here only when MarginLeft is nonzero.
        if (this.MarginLeft != 0)
            {
            panelData.Left                     = MarginLeft;
            panelData.Width                    = this.Width - MarginLeft - MarginRight;
            }
        panelData.Height = panelData.Height - MarginBottom;

        ExtDesk_Layout layout;
        // Layout is opened before PrepareControls and closed after it, so subclass controls are
        // added inside it.
        layout                                 = panelData.OpenLayout ();

        this.PrepareControls (panelData, layout);

        panelData.CloseLayout ();

        //-----set to initialize call
        PrepareCalled = true;
        }
    /// <summary>
    /// Builds the view group first, then the help and debug groups.
    /// </summary>
    public virtual void PrepareToolStrip (ExtDesk_ToolStrip toolstrip)
        {
        PrepareToolStrip_View (ToolStrip);
        PrepareToolStrip_Help ();
        PrepareToolStrip_Debug ();
        }
    /// <summary>
    /// Creates the four view buttons as check-on-click toggles, with tile only under AllowTile,
    /// then the Show Hidden checkbox only under AllowHide.
    /// </summary>
    public void PrepareToolStrip_View (ExtDesk_ToolStrip toolstrip)
        {
        //-----second group of 3 buttons
        toolstrip.AddSeparator           ();
        toolstripbuttonTab        = toolstrip.AddButton (null, "Show data in a tab control.",     ExtDesk_Icon.tabs_b_16,    new EventHandler (OnClickTab));
        toolstripbuttonTab.ImageAlign     = ContentAlignment.MiddleLeft;
        toolstripbuttonTab.TextAlign      = ContentAlignment.MiddleCenter;
        toolstripbuttonTab.CheckOnClick   = true;
        toolstripbuttonHorizontal = toolstrip.AddButton (null, "Show data in panels arranged horizontally.", ExtDesk_Icon.mdi_tilevert16,    new EventHandler (OnClickPanelHorizontal));
        toolstripbuttonHorizontal.ImageAlign    = ContentAlignment.MiddleLeft;
        toolstripbuttonHorizontal.TextAlign     = ContentAlignment.MiddleCenter;
        toolstripbuttonHorizontal.CheckOnClick  = true;
        toolstripbuttonVertical = toolstrip.AddButton (null, "Show data in panels arranged vertically.",   ExtDesk_Icon.mdi_tilehztl16,    new EventHandler (OnClickPanelVertical));
        toolstripbuttonVertical.ImageAlign    = ContentAlignment.MiddleLeft;
        toolstripbuttonVertical.TextAlign     = ContentAlignment.MiddleCenter;
        toolstripbuttonVertical.CheckOnClick  = true;
        if (this.AllowTile)
            {
            toolstripbuttonTile     = toolstrip.AddButton (null, "Show data in panels arranged in rows and columns.", ExtDesk_Icon.small_icons16,    new EventHandler (OnClickPanelTile));
            toolstripbuttonTile.ImageAlign    = ContentAlignment.MiddleLeft;
            toolstripbuttonTile.TextAlign     = ContentAlignment.MiddleCenter;
            toolstripbuttonTile.CheckOnClick  = true;
            }
        toolstrip.AddSeparator           ();

        //-----show hidden option
        if (this.AllowHide)
            {
            ExtDesk_ToolStripCheckBox
                              tsb;
            tsb = toolstrip.AddCheckBox ("Show Hidden", "Cause hidden pages to be visible.");
            checkboxShowHidden = tsb.CheckBox;
            // Toggling the checkbox rebuilds the layout through OnClickShowHidden.
            checkboxShowHidden.RegisterCheckedChanged (this.OnClickShowHidden);
            }
        }
    /// <summary>
    /// Builds the layout for the current Style again; Undefined does nothing and an unlisted code
    /// throws.
    /// </summary>
    public void Rebuild ()
        {
        switch ((ExtDesk_Enum_TabPanel_Style)Style)
            {
            case ExtDesk_Enum_TabPanel_Style.Horizontal : ActionPanelHorizontal (); break;
            case ExtDesk_Enum_TabPanel_Style.Vertical   : ActionPanelVertical   (); break;
            case ExtDesk_Enum_TabPanel_Style.Tile       : ActionPanelTile       (); break;
            case ExtDesk_Enum_TabPanel_Style.Tabxxx     : ActionTab             (); break;
            default                                     : throw new ExtCore.ExtCore_Exception (null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "Rebuild", 693);
            case ExtDesk_Enum_TabPanel_Style.Undefined  : break;
            }
        }
    /// <summary>
    /// Checks ownership, unsubscribes from size changes, removes the page, clears its owner, lays
    /// out again, and returns the index the page had.
    /// </summary>
    public virtual int RemovePage (ExtDesk_TabPanelPage tabpanelpage)
        {
        //--------------------statements
        if (tabpanelpage.tabpanel != this)                         throw new ExtCore.ExtCore_Exception ("TabPanelPage is not part of this TabPanel.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "RemovePage", 705);
        tabpanelpage.DeregisterSizeChanged (this.PageSizeChanged);
        int intIndex = this.Pages.IndexOf (tabpanelpage);
        // Throws when the page names this panel as owner but is missing from Pages.
        if (intIndex == -1) throw new ExtCore.ExtCore_Exception (null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "RemovePage", 711);
        this.Pages.Remove (tabpanelpage);
        tabpanelpage.tabpanel = null;

        Rebuild ();

        return (intIndex);
        }
    /// <summary>
    /// Refits without rebuilding, so the Action method for the current Style must already have run
    /// and given each visible page in a panel layout its tab form.
    /// </summary>
    public void Resize ()
        {
        switch ((ExtDesk_Enum_TabPanel_Style)Style)
            {
            case ExtDesk_Enum_TabPanel_Style.Horizontal : Resize_PanelHorizontal  (); break;
            case ExtDesk_Enum_TabPanel_Style.Vertical   : Resize_PanelVertical    (); break;
            case ExtDesk_Enum_TabPanel_Style.Tile       : Resize_PanelTile        (); break;
            case ExtDesk_Enum_TabPanel_Style.Tabxxx     : Resize_Tab              (); break;
            default                                     : throw new ExtCore.ExtCore_Exception (null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "Resize", 744);
            case ExtDesk_Enum_TabPanel_Style.Undefined  : break;
            }
        }
    /// <summary>
    /// Each form resizes itself first; widths 200 and 300 give Lefts 0 and 210 and a Width of 520,
    /// with no trailing gap.
    /// </summary>
    public void Resize_PanelHorizontal ()
        {
        //--------------------statements
        this.Height = panelData.Top + 3 + (GetMaxPageHeight () + 25 + 3) + 10 + 3;

        int x = 0;
        for (int y = 0; y < this.Pages.Count; y++)
            {
            //-------local vars
            ExtDesk_TabPanelPage 
                      tabpanelpage;
            ExtDesk_TabForm tabform;

            tabpanelpage  = (ExtDesk_TabPanelPage)this.Pages [y];
            if (!this.AllowHide || checkboxShowHidden.Checked || !tabpanelpage.Hidden)
                {
                tabform  = tabpanelpage.tabform;
                tabform.SetSize ();
                tabform.Top  = 0;
                tabform.Left = x;
                x+= tabform.Width + 10;
                }
            }
    
        this.Width = x;
        }
    /// <summary>
    /// Same two passes as ActionPanelTile, calling SetSize on each existing form; this version
    /// starts at panelData.Top and places forms with no 2-pixel offset.
    /// </summary>
    public void Resize_PanelTile ()
        {
        //------------------local vars
        ExtDesk_TabPanelPage 
                  tabpanelpage;
        ExtDesk_TabForm
                  tabform;

        int       cols = 2;
        int       xpos;
        int       ypos_accum, xpos_accum;
        int       width,  height;
        int       colindex, rowindex;

        //----------------------statements
        this.SuspendLayout ();

        //-----set width and height
        ypos_accum       = panelData.Top;
        xpos_accum       = 0;
        width            = GetMaxPageWidth ();
        height           = GetMaxPageHeight ();
        xpos             = 0;
        for (int y = 0; y < this.Pages.Count; y++)
            {
            tabpanelpage = (ExtDesk_TabPanelPage)this.Pages [y];
            tabpanelpage.tabpage = null;
            if (!this.AllowHide || checkboxShowHidden.Checked || !tabpanelpage.Hidden)
                {
                //-------local vars
                tabform      = tabpanelpage.tabform;
                tabform.SetSize ();

                colindex     = xpos / cols;
                rowindex     = xpos % cols;

                if (rowindex == 0)
                    ypos_accum += height + ExtDesk_ToolStripPanel.AssumedHeight_Static + 3 + 10;

                if (colindex == 0)
                    xpos_accum += width + 10;

                xpos++;
                }
            }

        this.Height = ypos_accum;
        this.Width  = xpos_accum;

        //-----now position them
        xpos           = 0;
        for (int y = 0; y < this.Pages.Count; y++)
            {
            tabpanelpage = (ExtDesk_TabPanelPage)this.Pages [y];
            if (!this.AllowHide || checkboxShowHidden.Checked || !tabpanelpage.Hidden)
                {
                colindex     = xpos / cols;
                rowindex     = xpos % cols;

                tabform      = tabpanelpage.tabform;
                tabform.Left = rowindex * (tabpanelpage.Width + 10);
                tabform.Top  = colindex * (tabpanelpage.Height + ExtDesk_ToolStripPanel.AssumedHeight_Static + 3 + 10);

                panelData.Controls.Add (tabform);
                xpos++;
                }
            }
        this.ResumeLayout ();
        }
    /// <summary>
    /// Throws rather than skipping when Pages is null, when AllowHide is on but no checkbox exists,
    /// or when a visible page has no tab form.
    /// </summary>
    public void Resize_PanelVertical ()
        {
        //--------------------statements
        this.Width  = GetMaxPageWidth () + MarginLeft + MarginRight;

        //----------------------statements
        if (this.Pages == null) throw new ExtCore.ExtCore_Exception (null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "Resize_PanelVertical", 890);

        // Stacks from 0 here, while ActionPanelVertical starts at 2.
        int x = 0;
        for (int y = 0; y < this.Pages.Count; y++)
            {
            //-------local vars
            ExtDesk_TabPanelPage 
                      tabpanelpage;
            ExtDesk_TabForm
                      tabform;

            tabpanelpage  = (ExtDesk_TabPanelPage)this.Pages [y];
            if (this.AllowHide)
                {
                if (this.checkboxShowHidden == null)                    throw new ExtCore.ExtCore_Exception (null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "Resize_PanelVertical", 903);
                if (!this.checkboxShowHidden.Checked && tabpanelpage.Hidden)    continue;
                }

            tabform  = tabpanelpage.tabform;
            if (tabform == null)                                        throw new ExtCore.ExtCore_Exception (null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "Resize_PanelVertical", 915);
            tabform.SetSize ();
            tabform.Left = 0;
            tabform.Top  = x;
            x+= tabform.Height + 10;
            }

        this.Height = panelData.Top + x + 5;
        }
    /// <summary>
    /// In tab layout only the panel size changes, since the anchored tab control follows it; the
    /// height here has no extra pixel.
    /// </summary>
    public void Resize_Tab ()
        {
        this.Width  = GetMaxPageWidth  () + MarginLeft + MarginRight + 10;
        this.Height = GetMaxPageHeight () + MarginBottom + 60;
        }
    /// <summary>
    /// The selection is stored even when no tab control exists, so ActionTab applies it later; with
    /// a tab control, the page's parent is taken to be its tab page.
    /// </summary>
    public void SetSelectedTab (ExtDesk_TabPanelPage tabpanelpage)
        {
        //--------------------local vars
        ExtDesk_TabPage    tabpage;

        //--------------------statements
        tabpanelpageSelected = tabpanelpage;

        if (tabcontrol != null)
            {
            tabpage = (ExtDesk_TabPage)tabpanelpage.Parent;
            tabcontrol.SelectedTab = tabpage;
            }
        }
    /// <summary>
    /// Throws for an index outside 0 to Pages.Count - 1; otherwise selects that page.
    /// </summary>
    public void SetSelectedTab (int intIndex)
        {
        //--------------------local vars
        ExtDesk_TabPanelPage
                tabpanelpage;

        //--------------------statements
        if (intIndex < 0 || intIndex >= this.Pages.Count) throw new ExtCore.ExtCore_Exception ("Invalid page index value = " + intIndex.ToString (), "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabPanel.CS", "SetSelectedTab", 950);
        tabpanelpage  = (ExtDesk_TabPanelPage)this.Pages [intIndex];

        SetSelectedTab (tabpanelpage);
        }
	}

}
