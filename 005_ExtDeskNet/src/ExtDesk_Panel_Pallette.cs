using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Dashboard: a panel form whose main panel holds collapse containers (each hosting a panel
    /// form) placed on a snap grid. Its layout is serialized to XML and kept in a dashboard row
    /// (sqldashboard): Save writes the current row, SaveAs a new one, Restore loads one. The year
    /// settings give the period the hosted metrics show.
    /// </summary>
    public class ExtDesk_Panel_Pallette : ExtDesk_Panel_Form
    {
        public const int SnapGrid = 10;

        public ExtCore_SqlTable_Dashboard sqldashboard { get; set; }
        public ExtCore_SqlConn sqlconn { get; set; }
        public int TableId { get; set; }
        public TreeNode TreeNode { get; set; }
        public string DashBoardTitle { get; set; }
        public string LaunchTitle { get; set; }
        public bool ProfileMode { get; set; }
        public bool BoldCollapsableCaptions { get; set; }
        public bool ShowLastRefreshLabel { get; set; }
        public bool ShowPeriodControls { get; set; }
        public bool ShowRefreshDialog { get; set; }
        public bool ShowSaveAndLockControls { get; set; }

        // ----- period shown by the hosted metrics
        public ExtCore_Enum_CalendarOrFiscal CalendarOrFiscal { get; set; }
        public int CurrentPeriodType { get; set; }
        public int YearBaseType { get; set; }
        public int YearBaseNumberYears { get; set; }
        public int YearBaseSpecific { get; set; }
        public int YearLimitType { get; set; }
        public int YearLimitNumberUpcoming { get; set; }
        public int YearLimitSpecific { get; set; }

        public ExtDesk_ToolStripMenuItem toolStripMenuItemSave { get; set; }
        public ExtDesk_ToolStripLabel toolStripLabelTitle { get; set; }

        public ExtDesk_Delegate_PanelPallette EventHandler_SaveCached;
        public ExtDesk_Delegate_PanelPallette EventHandler_DashboardSaved;
        public ExtDesk_Delegate_PanelPallette EventHandler_DashboardSelected;
        public ExtDesk_Delegate_PanelPallette EventHandler_AssignDefaultDashboard;
        public ExtDesk_Delegate_PanelPallette EventHandler_LoadSystemDashboard;

        public ExtDesk_Panel_Pallette(ExtCore_Context context) : base(context)
        {
            sqldashboard = new ExtCore_SqlTable_Dashboard(context, context.global.sqldatabasePrimary);
            ShowControlPanel = false;
        }

        /// <summary>
        /// The first year shown: a specific year, or the number of years back from this one.
        /// </summary>
        public int YearBase
        {
            get { return YearBaseSpecific != 0 ? YearBaseSpecific : DateTime.Now.Year - Math.Max(YearBaseNumberYears - 1, 0); }
        }

        /// <summary>
        /// The last year shown: a specific year, or the number of years ahead of this one.
        /// </summary>
        public int YearLimit
        {
            get { return YearLimitSpecific != 0 ? YearLimitSpecific : DateTime.Now.Year + YearLimitNumberUpcoming; }
        }

        public ExtCore_Enum_CalendarOrFiscal GetCalendarOrFiscalSetting()
        {
            return CalendarOrFiscal;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            panel.AutoScroll = true;
        }

        public void PrepareTable()
        {
            sqldashboard.SelectColumn(sqldashboard.DashboardId);
            sqldashboard.SelectColumn(sqldashboard.Name);
            sqldashboard.SelectColumn(sqldashboard.Type);
            sqldashboard.SelectColumn(sqldashboard.TableType);
            sqldashboard.SelectColumn(sqldashboard.UserId);
            sqldashboard.SelectColumn(sqldashboard.XML);
            sqldashboard.SelectColumn(sqldashboard.DateCreated);
            sqldashboard.SelectColumn(sqldashboard.DateUpdated);
        }

        public void SetToolStripLabels()
        {
            string strTitle = DashBoardTitle ?? LaunchTitle ?? "";
            Text = strTitle;
            if (toolStripLabelTitle != null)
            {
                toolStripLabelTitle.Text = strTitle;
            }
        }

        /// <summary>
        /// Refreshes every hosted panel form.
        /// </summary>
        public void RefreshContents()
        {
            foreach (Control control in PanelMain.Controls)
            {
                ExtDesk_Panel_CollapseContainer collapsecontainer = control as ExtDesk_Panel_CollapseContainer;
                if (collapsecontainer != null && collapsecontainer.PanelProcessing is ExtDesk_Panel_Form)
                {
                    ((ExtDesk_Panel_Form)collapsecontainer.PanelProcessing).ActionRefresh();
                }
            }
        }

        // ----- placing containers on the grid

        public void AddToPallette(ExtDesk_Panel_CollapseContainer collapsecontainer)
        {
            collapsecontainer.PanelPallette = this;
            if (collapsecontainer.Parent != PanelMain)
            {
                PanelMain.Controls.Add(collapsecontainer);
            }
        }

        public Size GetSnapSize(Size size)
        {
            return new Size(Snap(size.Width), Snap(size.Height));
        }

        public Point GetSnapLocation(Point point)
        {
            return GetSnapLocation(point.X, point.Y);
        }

        public Point GetSnapLocation(int intX, int intY)
        {
            return new Point(Snap(intX), Snap(intY));
        }

        private static int Snap(int intValue)
        {
            return (int)Math.Round(intValue / (double)SnapGrid) * SnapGrid;
        }

        /// <summary>
        /// A place for a new container: at the left, below the lowest container already placed.
        /// </summary>
        public Point GetNewLocation()
        {
            int intBottom = 0;
            foreach (Control control in PanelMain.Controls)
            {
                if (control is ExtDesk_Panel_CollapseContainer && control.Bottom > intBottom)
                {
                    intBottom = control.Bottom;
                }
            }
            return GetSnapLocation(SnapGrid, intBottom + SnapGrid);
        }

        // ----- saving and restoring

        /// <summary>
        /// Writes the current layout into the dashboard row last read or saved.
        /// </summary>
        public void Save(ExtCore_SqlConn sqlconnSave)
        {
            sqldashboard.XML.Text = Serialize();
            sqldashboard.DateUpdated.Data = DateTime.Now;
            sqldashboard.SqlUpdate(sqlconnSave);
            EventHandler_DashboardSaved?.Invoke(this);
        }

        /// <summary>
        /// Saves the current layout as a new dashboard of the logged-on user named strName.
        /// </summary>
        public void SaveAs(string strName)
        {
            sqldashboard.Name.Text = strName;
            sqldashboard.UserId.Data = context.global.LogonUserIdFromUserTable;
            sqldashboard.TableType.Data = TableId;
            sqldashboard.XML.Text = Serialize();
            sqldashboard.DateCreated.Data = DateTime.Now;
            sqldashboard.DateUpdated.Data = DateTime.Now;
            sqldashboard.SqlInsert(null);
            DashBoardTitle = strName;
            SetToolStripLabels();
            EventHandler_DashboardSaved?.Invoke(this);
        }

        /// <summary>
        /// Shows the dashboard of a row just read elsewhere.
        /// </summary>
        public async void SelectSaved(ExtCore_SqlTable_Dashboard sqldashboardSelected)
        {
            sqldashboard = sqldashboardSelected;
            DashBoardTitle = sqldashboard.Name.Text;
            await Restore(LoadXml(sqldashboard.XML.Text));
            SetToolStripLabels();
            EventHandler_DashboardSelected?.Invoke(this);
        }

        /// <summary>
        /// Reads dashboard intDashboardId and shows its layout.
        /// </summary>
        public async Task<int> Restore(int intDashboardId)
        {
            PrepareTable();
            if (sqldashboard.SqlRead(null, intDashboardId) != 0)
            {
                return 1;
            }
            DashBoardTitle = sqldashboard.Name.Text;
            await Restore(LoadXml(sqldashboard.XML.Text));
            SetToolStripLabels();
            return 0;
        }

        /// <summary>
        /// Replaces the containers on the dashboard with those of the layout document.
        /// </summary>
        public async Task<int> Restore(ExtCore_XmlDocument xmldocument)
        {
            for (int i = PanelMain.Controls.Count - 1; i >= 0; i--)
            {
                Control control = PanelMain.Controls[i];
                if (control is ExtDesk_Panel_CollapseContainer)
                {
                    PanelMain.Controls.RemoveAt(i);
                    control.Dispose();
                }
            }
            if (xmldocument != null && xmldocument.DocumentElement != null)
            {
                await Deserialize(PanelMain, (ExtCore_XmlElement)xmldocument.DocumentElement);
            }
            return 0;
        }

        private ExtCore_XmlDocument LoadXml(string strXml)
        {
            if (string.IsNullOrEmpty(strXml))
            {
                return null;
            }
            ExtCore_XmlDocument xmldocument = new ExtCore_XmlDocument(context);
            xmldocument.LoadXml(strXml);
            return xmldocument;
        }
    }
}
