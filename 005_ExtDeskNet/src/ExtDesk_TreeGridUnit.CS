using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
    /// <summary>
    /// ExtDesk_TreeGridUnit : ExtDesk_Panel
    /// </summary>
    public class ExtDesk_TreeGridUnit : ExtDesk_Panel
    {
        public bool ShowSelectAllButton { get; set; } = true;

        public bool ShowClearAllButton { get; set; } = true;

        public bool ShowZoomButton { get; set; } = true;

        public bool ShowCheckedOnly { get; set; }

        public bool ShowHidden { get; set; }

        public bool ShowCheckedOnlyButton { get; set; }

        public bool ShowHiddenButton { get; set; }

        public bool ShowToolStrip_Right { get; set; } = true;

        public bool ShowToolStrip_Top { get; set; }

        public int ColumnWidth_Tree { get; set; } = 300;

        public ExtDesk_ContextMenuStrip ContextMenuStripAnchor { get; set; }

        public bool UpdatesHaveOccurred { get; set; }

        public ExtDesk_DataGridViewCalendarColumn CalendarDateLimitColumn
        {
            get { return this.treegridview.CalendarDateLimitColumn; }
            set { this.treegridview.CalendarDateLimitColumn = value; }
        }

        /// <summary>
        /// The column that receives set dates. This is a companion column to the
        /// Include column. This column is normally not visible
        /// </summary>
        public ExtDesk_DataGridViewCalendarColumn CalendarDateSetColumn
        {
            get { return this.treegridview.CalendarDateSetColumn; }
            set { this.treegridview.CalendarDateSetColumn = value; }
        }

        /// <summary>
        /// The column that notes whether an item is hidden.
        /// </summary>
        public ExtDesk_DataGridViewTextBoxColumn HiddenColumn
        {
            get { return this.treegridview.HiddenColumn; }
            set { this.treegridview.HiddenColumn = value; }
        }

        /// <summary>
        /// The column that holds the main checkboxes.
        /// </summary>
        public ExtDesk_DataGridViewCheckBoxColumn IncludeColumn
        {
            get { return this.treegridview.IncludeColumn; }
            set { this.treegridview.IncludeColumn = value; }
        }

        /// <summary>
        /// An included column to save dates, when required.
        /// </summary>
        public ExtDesk_DataGridViewCheckBoxColumn IncludeDateColumn
        {
            get { return this.treegridview.IncludeDateColumn; }
            set { this.treegridview.IncludeDateColumn = value; }
        }

        /// <summary>
        /// An included column to save custom text, where required.
        /// </summary>
        public ExtDesk_DataGridViewCheckBoxColumn IncludeValueColumn
        {
            get { return this.treegridview.IncludeNoteColumn; }
            set { this.treegridview.IncludeNoteColumn = value; }
        }

        /// <summary>
        /// The column where text is entered.
        /// </summary>
        public ExtDesk_DataGridViewTextBoxColumn ValueColumn
        {
            get { return this.treegridview.NoteColumn; }
            set { this.treegridview.NoteColumn = value; }
        }

        public ExtDesk_ToolStrip toolstripRight { get; set; }

        public ExtDesk_ToolStrip toolstripTop { get; set; }

        public ExtDesk_ToolStripButton toolstripbuttonClearAll { get; set; }

        public ExtDesk_ToolStripButton toolstripbuttonSelectAll { get; set; }

        public ExtDesk_ToolStripButton toolstripbuttonShowCheckedOnly { get; set; }

        public ExtDesk_ToolStripButton toolstripbuttonShowHidden { get; set; }

        public  ExtDesk_ToolStripButton toolstripbuttonZoom { get; set; } 

        public ExtDesk_TreeGridNodeCollection Nodes => this.treegridview.Nodes;

        public ExtDesk_TreeGridView treegridview { get; set; }

        public int ValueColumnMaxLength { get; set; }

        public ToolStripPanel toolstrippanelRight { get; set; }

        public ToolStripPanel toolstrippanelTop { get; set; }

        public int Stage { get; set; } = (int) ExtDesk_TreeGridUnitStages.unprepared;

        /// <summary>
        /// ExtDesk_TreeGridUnit
        /// </summary>
        /// <param name="context"></param>
        public ExtDesk_TreeGridUnit(ExtCore_Context context) : base(context)
        {
            this.treegridview = new ExtDesk_TreeGridView(context);
        }

        public virtual void ActionClearAll()
        {
        }

        public virtual void ActionSelectAll()
        {
        }

        public virtual void ActionShowCheckedOnly()
        {
            if (this.ShowCheckedOnly)
            {
                this.toolstripbuttonShowCheckedOnly.SetCheckedWithoutFiringEvents(false);
                this.ShowCheckedOnly = false;
            }
            else
            {
                this.toolstripbuttonShowCheckedOnly.SetCheckedWithoutFiringEvents(true);
                this.ShowCheckedOnly = true;
            }

            this.RebuildTree();

            this.context.@global.ShowCheckedAttributesOnly = ShowCheckedOnly;
        }

        public virtual void ActionShowHidden()
        {
            if (this.ShowHidden)
            {
                this.toolstripbuttonShowHidden.SetCheckedWithoutFiringEvents(false);
                this.ShowHidden = false;
                if (this.HiddenColumn != null)
                {
                    this.HiddenColumn.Visible = false;
                }
            }
            else
            {
                this.toolstripbuttonShowHidden.SetCheckedWithoutFiringEvents(true);
                this.ShowHidden = true;
                if (this.HiddenColumn != null)
                {
                    this.HiddenColumn.Visible = true;
                }
            }

            this.RebuildTree();

            this.context.@global.ShowHiddenAttributes = ShowHidden;
        }

        /// <summary>
        /// 
        /// </summary>
        ///
        /// <param name="disposing"> True to filter the dispose operation from user code or False if it
        ///                          is issued from the finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (this.ContextMenuStripAnchor != null)
                {
                    this.ContextMenuStripAnchor.Dispose();
                    this.ContextMenuStripAnchor = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <param name="sender">    Value passed.</param>
        /// <param name="eventargs"> Value passed.</param>
        public void OnClickClearAll(object sender, EventArgs eventargs)
        {
            this.ActionClearAll();
        }

        /// <param name="sender">    Value passed.</param>
        /// <param name="eventargs"> Value passed.</param>
        public void OnClickSelectAll(object sender, EventArgs eventargs)
        {
            this.ActionSelectAll();
        }

        /// <param name="sender">    Value passed.</param>
        /// <param name="eventargs"> Value passed.</param>
        public void OnClickShowCheckedOnly(object sender, EventArgs eventargs)
        {
            this.ShowCheckedOnly = this.toolstripbuttonShowCheckedOnly.Checked;
            this.ActionShowCheckedOnly();
        }

        /// <param name="sender">    Value passed.</param>
        /// <param name="eventargs"> Value passed.</param>
        public void OnClickShowHidden(object sender, EventArgs eventargs)
        {
            this.ActionShowHidden();
        }

        public override void OnClickZoom_After()
        {
            this.toolstripbuttonZoom.Enabled = true;

            this.toolstrippanelRight.Controls.Remove(this.toolstripRight);
            this.Controls.Remove(this.toolstrippanelRight);
            this.Controls.Add(this.toolstrippanelRight);
            this.toolstrippanelRight.Controls.Add(this.toolstripRight);
        }

        public override void OnClickZoom_Before()
        {
            this.toolstripbuttonZoom.Enabled = false;
        }

        public void Prepare_TreeGridUnit()
        {
            if (this.Stage != (int) ExtDesk_TreeGridUnitStages.unprepared)
            {
                throw new ExtCore_Exception("Prepare has already been performed.");
            }

            if (this.ShowToolStrip_Right)
            {
                this.treegridview.Width = this.Width - 27;
            }
            else
            {
                this.treegridview.Width = this.Width;
            }

            if (this.ShowToolStrip_Top)
            {
                this.treegridview.Top = 27;
                this.treegridview.Height = this.Height - 27;
            }
            else
            {
                this.treegridview.Height = this.Height;
            }

            this.treegridview.AnchorAllSides();
            this.treegridview.ShowLines = true;
            this.treegridview.ColumnWidth_Tree = this.ColumnWidth_Tree;
            this.Controls.Add(this.treegridview);

            this.Stage = (int) ExtDesk_TreeGridUnitStages.prepared;
        }

        public void PrepareAfter()
        {
            if (this.Stage == (int) ExtDesk_TreeGridUnitStages.unprepared)
            {
                throw new ExtCore_Exception("Prepare has not been issued.");
            }

            if (this.Stage == (int) ExtDesk_TreeGridUnitStages.preparedafter)
            {
                throw new ExtCore_Exception("PrepareAfter has already been issued.");
            }

            if (this.ShowToolStrip_Top)
            {
                this.toolstrippanelTop = new ToolStripPanel();
                this.toolstrippanelTop.Orientation = Orientation.Horizontal;
                this.toolstrippanelTop.Height = 25;
                this.toolstrippanelTop.Width = this.Width;
                this.toolstrippanelTop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.Controls.Add(this.toolstrippanelTop);

                this.toolstripTop = new ExtDesk_ToolStrip(this.context);
                this.toolstripTop.GripStyle = ToolStripGripStyle.Hidden;

                this.toolstripTop.Height = this.toolstrippanelTop.Height;
                this.toolstripTop.Width = this.toolstrippanelTop.Width;
                this.toolstripTop.AnchorAllSides();
                this.toolstrippanelTop.Controls.Add(this.toolstripTop);

                if (this.ShowHiddenButton)
                {
                    this.toolstripbuttonShowHidden = this.toolstripTop.AddButton("Show Hidden", "Include in the display below items that are flagged as hidden.", (System.Drawing.Image)null, this.OnClickShowHidden);
                    this.toolstripbuttonShowHidden.Checked = this.ShowHidden;
                }

                if (this.ShowCheckedOnlyButton)
                {
                    this.toolstripbuttonShowCheckedOnly = this.toolstripTop.AddButton("Show Checked Only", "Show only those attributes that are set.", (System.Drawing.Image)null, this.OnClickShowCheckedOnly);
                    this.toolstripbuttonShowCheckedOnly.Checked = this.ShowCheckedOnly;
                }
            }

            if (this.ShowToolStrip_Right)
            {
                this.toolstrippanelRight = new ToolStripPanel();
                this.toolstrippanelRight.Orientation = Orientation.Vertical;
                this.toolstrippanelRight.Width = 25;
                this.toolstrippanelRight.Height = this.Height;
                this.toolstrippanelRight.Left = this.treegridview.Right + 2;
                this.toolstrippanelRight.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                this.Controls.Add(this.toolstrippanelRight);

                this.toolstripRight = new ExtDesk_ToolStrip(this.context);
                this.toolstripRight.GripStyle = ToolStripGripStyle.Hidden;

                this.toolstripRight.Height = this.toolstrippanelRight.Height;
                this.toolstripRight.Width = this.toolstrippanelRight.Width;
                this.toolstripRight.AnchorAllSides();
                this.toolstrippanelRight.Controls.Add(this.toolstripRight);

                if (this.ShowSelectAllButton)
                {
                    this.toolstripbuttonSelectAll = this.toolstripRight.AddButton(null,"Select all", ExtDesk_Icon.select_all_16, this.OnClickSelectAll);
                }

                if (this.ShowClearAllButton)
                {
                    this.toolstripbuttonClearAll = this.toolstripRight.AddButton(null, "Clear all", ExtDesk_Icon.cleanup16, this.OnClickClearAll);
                }

                if (this.ShowZoomButton)
                {
                    this.toolstripbuttonZoom = this.toolstripRight.AddButton(null, "Expand this list into a larger pop-up form", ExtDesk_Icon.search16, this.OnClickZoom);
                }

                if (this.ShowHiddenButton)
                {
                    this.toolstripbuttonShowHidden = this.toolstripRight.AddButton(null, "Show hidden attributes.", ExtDesk_Icon.select16, this.OnClickShowHidden);
                    this.toolstripbuttonShowHidden.Checked = this.ShowHidden;
                }

                if (this.ShowCheckedOnlyButton)
                {
                    this.toolstripbuttonShowCheckedOnly = this.toolstripRight.AddButton(null, "Show only those attributes that are checked.", ExtDesk_Icon.checkbox_b16, this.OnClickShowCheckedOnly);
                    this.toolstripbuttonShowCheckedOnly.Checked = this.ShowCheckedOnly;
                }
            }

            this.Stage = (int) ExtDesk_TreeGridUnitStages.preparedafter;
        }

        public virtual void RebuildTree()
        {
        }
    }
}
