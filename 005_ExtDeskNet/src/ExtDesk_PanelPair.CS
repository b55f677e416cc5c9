using ExtCore;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_PanelPair : ExtDesk_Panel
    {
        public ExtDesk_Panel Panel_Body { get; set; }
        public ExtDesk_Panel Panel_Detail { get; set; }
        public ExtDesk_Panel Panel_Summary { get; set; }

        public ExtDesk_ToolStrip ToolStrip { get; set; }

        public ExtDesk_ToolStripButton StripButton_Detail { get; set; }
        public ExtDesk_ToolStripButton StripButton_Export { get; set; }
        public ExtDesk_ToolStripButton StripButton_LeftRight { get; set; }
        public ExtDesk_ToolStripButton StripButton_Print { get; set; }
        public ExtDesk_ToolStripButton StripButton_Summary { get; set; }
        public ExtDesk_ToolStripButton StripButton_TopBottom { get; set; }
        public ExtDesk_ToolStripButton StripButton_Wrap { get; set; }

        public ExtDesk_ToolStripPanel ToolStripPanel { get; set; }

        public ExtDesk_ToolStripDropDownButton StripDropDownButton_Format { get; set; }
        public ExtDesk_ToolStripSplitButton StripSplitButton_Format { get; set; }

        //
        // Constructor
        //

        public ExtDesk_PanelPair(ExtCore_Context context) : base(context)
        { }

        //
        // Public Methods
        //

        public void ActivateDetail()
        {
            if (Panel_Detail == null)
                throw new ExtCore_Exception("panelDetail is not set");

            if (!StripButton_Detail.Checked)
            {
                StripButton_Detail.Checked = true;
                return;
            }

            Panel_Body.Controls.Clear();

            Panel_Detail.Top    = 0;
            Panel_Detail.Left   = 0;
            Panel_Detail.Width  = Panel_Body .Width;
            Panel_Detail.Height = Panel_Body.Height;
            Panel_Detail.AnchorAllSides();

            Panel_Body.Controls.Add(Panel_Detail);

            StripButton_Summary  .Checked = false;
            StripButton_LeftRight.Checked = false;
            StripButton_TopBottom.Checked = false;
        }

        public void ActivateSplitLeftRight()
        {
            if (Panel_Detail   == null)
                throw new ExtCore_Exception("panelDetail is not set");

            if (Panel_Summary == null)
                throw new ExtCore_Exception("panelSummary is not set");

            if (!StripButton_LeftRight.Checked)
            {
                StripButton_LeftRight.Checked = true;
                return;
            }

            Panel_Body.Controls.Clear();

            Panel_Detail.Width = (Panel_Body.Width - 3) / 2;

            Panel_Body.SetupSplit_SideBySide(Panel_Detail, Panel_Summary);

            StripButton_Detail   .Checked = false;
            StripButton_Summary  .Checked = false;
            StripButton_TopBottom.Checked = false;
        }

        public void ActivateSplitTopBottom()
        {
            if (Panel_Detail == null)
                throw new ExtCore_Exception("panelDetail is not set");

            if (Panel_Summary == null)
                throw new ExtCore_Exception("panelSummary is not set");

            if (!StripButton_TopBottom.Checked)
            {
                StripButton_TopBottom.Checked = true;
                return;
            }

            Panel_Body.Controls.Clear();

            Panel_Detail.Height = (Panel_Body.Height - 3) / 2;

            Panel_Body.SetupSplit_OverUnder(Panel_Detail, Panel_Summary);

            StripButton_Detail   .Checked = false;
            StripButton_Summary  .Checked = false;
            StripButton_LeftRight.Checked = false;
        }

        public void ActivateSummary()
        {
            if (Panel_Summary == null)
                throw new ExtCore_Exception("panelSummary is not set");

            if (!StripButton_Summary.Checked)
            {
                StripButton_Summary.Checked = true;
                return;
            }

            Panel_Body.Controls.Clear();

            Panel_Summary.Top    = 0;
            Panel_Summary.Left   = 0;
            Panel_Summary.Width  = Panel_Body .Width;
            Panel_Summary.Height = Panel_Body.Height;
            Panel_Summary.AnchorAllSides();

            Panel_Body.Controls.Add(Panel_Summary);

            StripButton_Detail   .Checked = false;
            StripButton_LeftRight.Checked = false;
            StripButton_TopBottom.Checked = false;
        }

        public override ExtDesk_ContextMenuStrip CreateContextMenuStrip()
        {
            ExtDesk_ContextMenuStrip cmStrip = new ExtDesk_ContextMenuStrip(context);

            if (context.global.Developer)
            {
                ExtDesk_ToolStripMenuItem toosStripMenuItem = cmStrip.CreateMenuItem("[Internal] PanelGroup Properties...", null, OnControlProperties);
                toosStripMenuItem.Image = ExtDesk_Icon.properties16;
            }

            return cmStrip;
        }

        //
        // Disposable Overrides
        //
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            if (disposing)
            {
                if (Panel_Detail != null && Panel_Detail.Parent == null)
                {
                    Panel_Detail.Dispose();
                    Panel_Detail = null;
                }

                if (Panel_Summary != null && Panel_Summary.Parent == null)
                {
                    Panel_Summary.Dispose();
                    Panel_Summary = null;
                }
            }

            base.Dispose(disposing);
        }

        //
        // Event Handlers
        //

        public void OnClickDetail(object sender, System.EventArgs evArgs)
        {
            ActivateDetail();
        }

        public void OnClickSplitLeftRight(object sender, EventArgs evArgs)
        {
            ActivateSplitLeftRight();
        }

        public void OnClickSplitTopBottom(object sender, EventArgs evArgs)
        {
            ActivateSplitTopBottom();
        }

        public void OnClickSummary(object sender, System.EventArgs evArgs)
        {
            ActivateSummary();
        }

        public void OnControlProperties(object sender, EventArgs eventargs)
        {
            ExtDesk_Compact_PropertyGrid property_grid = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)this.TopLevelControl, this);
            property_grid.LaunchAsModalDialog();
            property_grid.FreeResources();
            return;
        }

        public void Prepare(int intWidth, int intHeight, ExtDesk_DataGridUnit datagridunit, bool flgAllowEdit, bool flgAllowExport)
        {
            Width  = intWidth;
            Height = intHeight;

            //
            // DETAIL PANEL SETUP
            //

            Panel_Detail = datagridunit;

            //
            // TOOLSTRIP SETUP
            //

            ToolStrip = new ExtDesk_ToolStrip(context);
            ToolStrip.AnchorRight();
            ToolStrip.GripStyle = ToolStripGripStyle.Hidden;

            // IMMEDIATE GRID UPDATE
            if (flgAllowEdit)
            {
                datagridunit.toolstripbuttonEdit = ToolStrip.AddButton("Edit", "Allow Updates", ExtDesk_Icon.properties16, datagridunit.OnClickEdit);
                datagridunit.toolstripbuttonEdit.CheckOnClick = true;
                datagridunit.toolstripbuttonEdit.Checked = false;
                ToolStrip.AddSeparator();
            }

            // SORT/FILTER/FORMAT
            ToolStrip.AddSeparator();
            ToolStrip.AddButton("Sort", "Specify sort of display (columns, order, etc.).", ExtDesk_Icon.table_b16, datagridunit.OnClickSort);

            if (context.global.Developer)
            {
                ExtDesk_ToolStripButton StripButton_Filter = ToolStrip.AddButton("[Int] Filter", "Limit prior search results to those records matching specified criteria", ExtDesk_Icon.binoc16, datagridunit.OnClickFilter);
                if (!datagridunit.SearchPanelAvailable)
                    StripButton_Filter.Enabled = false;
            }

            StripDropDownButton_Format = ToolStrip.AddDropDownButton("Format", "Specify layout of display (columns, formatting, visibility, etc.).", ExtDesk_Icon.table16);
            datagridunit.toolstripdropdownbuttonFormat = StripDropDownButton_Format;
            datagridunit.LoadFormatDropDown();

            StripButton_Wrap = ToolStrip.AddButton("Wrap", "Wrap text onto multiple lines (note - you can set the initial default via the Settings drop-down menu).", ExtDesk_Icon.word_wrap_grid16, datagridunit.OnClickWrap);
            StripButton_Wrap.CheckOnClick = true;
            StripButton_Wrap.Checked = datagridunit.WordWrapSetting;

            // EXPORT/PRINT
            ToolStrip.AddSeparator();
            StripButton_Export = ToolStrip.AddButton("Export", "Export Contents of List", ExtDesk_Icon.export16, datagridunit.OnClickExport);
            if (!flgAllowExport)
                StripButton_Export.Enabled = false;

            StripButton_Print = ToolStrip.AddButton("Print", "Print Contents of List", ExtDesk_Icon.print16, datagridunit.OnClickPrint);


            // DISPLAY MODE
            ToolStrip.AddSeparator();
            StripButton_Detail = ToolStrip.AddButton("Detail", "Display Detail view.", ExtDesk_Icon.grid_16, OnClickDetail);
            StripButton_Detail.CheckOnClick = true;
            StripButton_Detail.Checked = true;

            StripButton_Summary = ToolStrip.AddButton("Summary", "Display Summary view.", ExtDesk_Icon.statistics16, OnClickSummary);
            StripButton_Summary.CheckOnClick = true;

            StripButton_LeftRight = ToolStrip.AddButton("", "Display units left/right on a single panel.", ExtDesk_Icon.mdi_tilevert16, OnClickSplitLeftRight);
            StripButton_LeftRight.CheckOnClick = true;

            StripButton_TopBottom = ToolStrip.AddButton("", "Display units top/bottom on a single panel.", ExtDesk_Icon.mdi_tilehztl16, OnClickSplitTopBottom);
            StripButton_TopBottom.CheckOnClick = true;

            // PIVOT
            ToolStrip.AddSeparator();
            ToolStrip.AddButton("Pivot", "Create pivot table.", ExtDesk_Icon.grid_16, datagridunit.OnClickPivot);


            // ADD TO STRIPPANEL

            ToolStripPanel = new ExtDesk_ToolStripPanel(context);
            ToolStripPanel.Left = 2;
            ToolStripPanel.Dock = DockStyle.Top;
            ToolStripPanel.Controls.Add(ToolStrip);

            Controls.Add(ToolStripPanel);


            //
            // PANEL BODY SETUP
            //

            Panel_Body = new ExtDesk_Panel(context);
            Panel_Body.Top = ToolStripPanel.Bottom + 3;
            Panel_Body.Height = Height - Panel_Body.Top;
            Panel_Body.Width = Width;
            Panel_Body.AnchorAllSides();

            Controls.Add(Panel_Body);
        }

        public void SetupContextMenu()
        {
            if (context.global.Developer)
                this.SetContextMenuStrip(CreateContextMenuStrip());
        }
    }
}
