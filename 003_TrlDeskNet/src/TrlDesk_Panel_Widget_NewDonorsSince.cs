/*
 * Runs a "new donors since" dashboard widget: a grid of voters, their latest contribution amount
 * and date, and default address, limited to the top IntTopX rows. The criteria are a from-date, an
 * election id and the row limit. They are stored in the public fields, saved and restored through
 * the Serialize and Deserialize overrides, and changed through a modal search dialog. GetWhereStr
 * builds the contribution condition, and SetSqlVoter rebuilds the column and order setup of the
 * shared sqlvoter table. Both replace sqlvoter with a new instance, so code that keeps a reference
 * to the old one no longer sees later changes.
 */
namespace TrlDeskNet
{
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Threading.Tasks;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    public class TrlDesk_Panel_Widget_NewDonorsSince : TrlDesk_Panel_Form
    {
        /// <summary>
        /// Created in PrepareControls; the toolbar handlers and Prepare_GridStyle expect it to
        /// exist, so they must not run before that.
        /// </summary>
        public ExtDesk_DataGridUnit ctlCtrGrid;

        public ExtDesk_Panel_CollapseContainer Panelcollapsecontainer;

        /// <summary>
        /// DateContributionFrom counts only while BoolCtrDateBeginPicked is true;
        /// DateContributionTo is set only when properties are deserialized.
        /// </summary>
        public DateTime DateContributionFrom;
        public DateTime DateContributionTo;

        // SQL Tables
        TrlCore_SqlTable_Contribution sqlcontributionxx;
        /// <summary>
        /// Replaced with a new instance by the constructor, by GetWhereStr (in the UseQ branch) and
        /// by every SetSqlVoter call.
        /// </summary>
        TrlCore_SqlTable_Voter sqlvoter;

        /// <summary>
        /// True only when the matching date was supplied, either by deserialized properties or, for
        /// the begin date, by the criteria dialog's checkbox.
        /// </summary>
        public bool BoolCtrDateBeginPicked = false;
        public bool BoolCtrDateEndPicked = false;

        /// <summary>
        /// Set by OnClick_ChangeCriteria when any criterion changes; it decides whether GetWhereStr
        /// is re-run there.
        /// </summary>
        public bool BoolModifiedCriteria = false;

        public int IntElectionId = 0;

        /// <summary>
        /// Row limit copied into sqlvoter.strTop; the field starts at 5, but DeserializeProperties
        /// uses 10 when no "Top" element is stored.
        /// </summary>
        public int IntTopX = 5;

        public string StrDefaultTitle = "New Donors Since...";

        public TrlDesk_Panel_Widget_NewDonorsSince(TrlCore_Context context, object objOwner)
            : base(context, objOwner)
        {
            sqlvoter = new TrlCore_SqlTable_Voter(context);
        }


        /// <summary>
        /// The two date flags are reset first, so a missing element leaves that date unpicked
        /// instead of keeping an earlier value.
        /// </summary>
        public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementProperties)
        {
            BoolCtrDateBeginPicked = false;
            BoolCtrDateEndPicked = false;

            IntElectionId = xmlelementProperties.GetChildInteger("CL010572", 0);

            // "n/a" is the default for a missing element and marks the date as not picked; a
            // present but malformed value makes DateTime.Parse throw FormatException.
            string strdate = xmlelementProperties.GetChildString("CL010568_BEGIN", "n/a");
            if (strdate != "n/a")
            {
                BoolCtrDateBeginPicked = true;
                DateContributionFrom = DateTime.Parse(strdate);
            }

            strdate = xmlelementProperties.GetChildString("CL010568_END", "n/a");
            if (strdate != "n/a")
            {
                BoolCtrDateEndPicked = true;
                DateContributionTo = DateTime.Parse(strdate);
            }

            IntTopX = xmlelementProperties.GetChildInteger("Top", 10);

            Read();
        }

        /// <summary>
        /// Has no await, so it runs synchronously and returns a completed task; the finally block
        /// closes the progress dialog even when Prepare throws.
        /// </summary>
        static public async Task<ExtDesk_Panel_Form> GetDashboardInstance(ExtCore_Context context)
        {
            ExtDesk_Compact_Progress compactprogress = new ExtDesk_Compact_Progress((TrlCore_Context)context, null);
            compactprogress.LaunchAsModelessDialog();
            compactprogress.SetText("Preparing committee metrics...");

            TrlDesk_Panel_Widget_NewDonorsSince compactcommitteeinfo;

            try
            {
                compactcommitteeinfo = new TrlDesk_Panel_Widget_NewDonorsSince((TrlCore_Context)context, null);
                compactcommitteeinfo.Size = new Size(640, 440);
                compactcommitteeinfo.Prepare();
            }
            finally
            {
                compactprogress.formContainer.CloseInProgress = true;
                compactprogress.formContainer.Close();
            }
            return compactcommitteeinfo;
        }

        /// <summary>
        /// Rebuilds sqlvoter with SetSqlVoter, applies the top-N limit and ordering, builds a
        /// condition string into strCtrTotalAdHoc1Where and loads the table; its return value is
        /// always "". With IntTopX at 7, strTop becomes "7".
        /// </summary>
        public string GetWhereStr()
        {
            ExtCore_SqlConn sqlconn = null;
            string strcnd = "";

            string str1 = "";
            string str2 = "";

            string strnex1 = "";
            string strex1 = "";
            string strex1Not = "";


            // The contribution table is used here only as a source of column references for the
            // condition builders.
            sqlcontributionxx = new TrlCore_SqlTable_Contribution(context);

            // The empty argument keeps SetSqlVoter from calling back into this method, so the two
            // do not recurse.
            SetSqlVoter("");
            sqlvoter.strTop = this.IntTopX.ToString();
            sqlvoter.strWhere = "";
            sqlvoter.SetOrder(sqlvoter.LastName, sqlvoter.FirstName, sqlvoter.sqladdressDefaultDisplay.City, sqlvoter.sqladdressDefaultDisplay.State);
            sqlvoter.CreateDataTable();



            if (context.UseQ)
            {

                // The later load runs on this fresh instance rather than on the one set up above.
                sqlvoter = new TrlCore_SqlTable_Voter(context);

                // Relation on contribution date at or after DateContributionFrom, passed as its
                // default ToString text and ANDed onto the empty strcnd.
                strcnd = ExtCore_SqlTable.StringFromRelationAnd(context, strcnd, sqlcontributionxx.ContributionDate, ">=", this.DateContributionFrom.ToString());

                strex1 = sqlvoter.WhereExists(strcnd);

                str1 = ExtCore_SqlTable.StringFromRelationAnd(context, strcnd,sqlcontributionxx.ContributionDate, "<", DateContributionFrom.ToString());
                strex1Not = sqlvoter.WhereExists(str1);

                // The final condition is exists(on or after From) AND NOT exists(str1), where str1
                // adds a before-From date relation to strcnd.
                strnex1 = ExtCore_SqlTable.StringFromNot(context, strex1Not);
                str2 = ExtCore_SqlTable.StringFromAnd(context, strex1, strnex1);

                strcnd = str2;
            }
            else
            {
                sqlcontributionxx = new TrlCore_SqlTable_Contribution(context);

                // The flag column must equal 1; the date-from restriction is added only when a
                // begin date was picked.
                strcnd = ExtCore_SqlTable.StringFromRelationAnd(context, strcnd, "CL010796", "=", 1);
                if (this.BoolCtrDateBeginPicked)
                    strcnd = ExtCore_SqlTable.StringFromDateFromAnd(context, strcnd, "CL010568", this.DateContributionFrom);
            }



            // Writes the built condition to the console log file so it can be checked.
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strRel:  " + strcnd, ExtCore_Debug.GetSourceLoc());

            // The condition goes to the ad-hoc total where slot, not to strWhere.
            sqlvoter.strCtrTotalAdHoc1Where = strcnd;
            sqlvoter.SqlLoad(sqlconn);


            return "";
        }


        /// <summary>
        /// Opens the criteria dialog preset with the current election id, the from-date if one is
        /// picked, and the row limit, then copies back only the values that changed. Example:
        /// IntTopX 5 and a valid dialog value of 10 set IntTopX to 10, mark the criteria modified
        /// and reload through GetWhereStr.
        /// </summary>
        public void OnClick_ChangeCriteria(object sender, System.EventArgs eventargs)
        {
            DialogResult dialogresult;

            // Setup and Launch Commi Search modal panel to allow the user to choose from it.
            TrlDesk_Compact_Widget_NewDonorsSearch refDesk_NewDonorsSearch
                = new TrlDesk_Compact_Widget_NewDonorsSearch(this.context, this.formContainer);

            // Grid layout is suspended while the modal dialog is open and resumed only once OK is
            // returned.
            ctlCtrGrid.datagridview.SuspendLayout();

            refDesk_NewDonorsSearch.SetElectionId(this.IntElectionId);
            if (this.BoolCtrDateBeginPicked)
                refDesk_NewDonorsSearch.SetFromDate(BoolCtrDateBeginPicked, this.DateContributionFrom.ToString());
            refDesk_NewDonorsSearch.SetTopX(IntTopX);

            dialogresult = refDesk_NewDonorsSearch.LaunchAsModalDialog();

            // Checks the dialog's own DialogResult property rather than the value
            // LaunchAsModalDialog returned.
            if (refDesk_NewDonorsSearch.DialogResult != DialogResult.OK)
                return;

            try
            {
                ctlCtrGrid.datagridview.ResumeLayout(true);

                // month calendar
                DateContributionFrom = refDesk_NewDonorsSearch.GetSelectedFromDate();

                // A checked from-date marks the criteria modified even if the date itself is
                // unchanged, and puts the date into the grid caption.
                if (refDesk_NewDonorsSearch.GetSelectedFromDateChecked())
                {
                    this.BoolCtrDateBeginPicked = refDesk_NewDonorsSearch.GetSelectedFromDateChecked();
                    BoolModifiedCriteria = true;

                    ctlCtrGrid.CaptionText = "New Donors Since..." + refDesk_NewDonorsSearch.ctlFromDate.Value.ToShortDateString();

                }
                else
                {
                    // Unchecking counts as a change only when a begin date was picked before.
                    if (this.BoolCtrDateBeginPicked)
                    {
                        BoolCtrDateBeginPicked = false;
                        BoolModifiedCriteria = true;
                    }
                }

                // The row limit is taken only when the dialog says its value is valid and it
                // differs from the current one.
                if (refDesk_NewDonorsSearch.BoolValidTopX)
                {
                    if (IntTopX != refDesk_NewDonorsSearch.IntTopX)
                    {
                        BoolModifiedCriteria = true;
                        IntTopX = refDesk_NewDonorsSearch.IntTopX;
                        Console.WriteLine(ExtCore_Debug.GetSourceLoc() + "   intTopX = " + IntTopX.ToString());
                    }
                }

                // Reloads through GetWhereStr, which replaces sqlvoter and loads it with the new
                // criteria.
                if (BoolModifiedCriteria)
                    GetWhereStr();
            }
            finally
            {
                // Frees the dialog's resources on every path after OK, including when the reload
                // throws.
                refDesk_NewDonorsSearch.FreeResources();
            }
        }


        /// <summary>
        /// The collapse container is set up and placed before Prepare builds the controls and loads
        /// data; the container is kept in Panelcollapsecontainer.
        /// </summary>
        static public void OnClick_CreateWidget(object sender, System.EventArgs evArgs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Panel_Widget_NewDonorsSince refPanel = new TrlDesk_Panel_Widget_NewDonorsSince(context, null);

            refPanel.Size = new Size(620, 200);


            refPanel.Panelcollapsecontainer = refPanel.GetCollapseContainer();
            refPanel.Panelcollapsecontainer.HeaderText = refPanel.StrDefaultTitle;

            refPanel.Panelcollapsecontainer.PlaceOnDefaultPallette();
            refPanel.Panelcollapsecontainer.SetupContextMenu();
            refPanel.Prepare();

        }


        public void OnClick_Refresh(object sender, System.EventArgs eventargs)
        {
            ReRead(this.sqlvoter.strWhere);
        }

        /// <summary>
        /// Each call builds, prepares and places a new widget titled "Top Contributor Stats"; no
        /// drag-and-drop operation is started here.
        /// </summary>
        static public void OnMouseMove_Drag(object sender, MouseEventArgs mouseeventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            ExtDesk_Panel_CollapseContainer collapsecontainer;

            TrlDesk_Panel_Widget_NewDonorsSince refPanel = new TrlDesk_Panel_Widget_NewDonorsSince(context, null);
            refPanel.Prepare();

            collapsecontainer = refPanel.GetCollapseContainer();
            collapsecontainer.HeaderText = "Top Contributor Stats";

            collapsecontainer.PlaceOnDefaultPallette();
            collapsecontainer.SetupContextMenu();
        }

        public void Prepare_GridStyle()
        {


            // All styling is skipped when the application is not rendering with visual styles,
            // leaving the grid's defaults.
            if (!context.global.Application.RenderWithVisualStyles)
                return;


            // 20-pixel rows, Arial 8 pt, zero padding on normal and alternating rows, and
            // single-line cell borders.
            this.ctlCtrGrid.datagridview.RowTemplate.Height = 20;

            DataGridViewCellStyle datagridviewcellstyle = new DataGridViewCellStyle();
            datagridviewcellstyle.Font = ExtDesk_Font.Arial_8pt_Regular;
            datagridviewcellstyle.Padding = new Padding(0, 0, 0, 0);
            this.ctlCtrGrid.datagridview.DefaultCellStyle = datagridviewcellstyle;

            datagridviewcellstyle = new DataGridViewCellStyle();
            datagridviewcellstyle.Padding = new Padding(0, 0, 0, 0);
            this.ctlCtrGrid.datagridview.AlternatingRowsDefaultCellStyle = datagridviewcellstyle;

            this.ctlCtrGrid.datagridview.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;

        }

        /// <summary>
        /// Builds the grid inside one layout column. The order matters: PrepareBase creates the
        /// tool strip before buttons are added to it, and the columns are created after
        /// SetDataSource so each one binds to a sqlvoter column.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // CONTROLS
            layout.OpenColumn();

            ctlCtrGrid = layout.CreateDataGridUnit(Width, Height);
            ctlCtrGrid.Dock = DockStyle.Fill;

            ctlCtrGrid.ShowSummary = false;
            ctlCtrGrid.ShowCaption = false;

            ctlCtrGrid.ShowPivotButton = false;
            ctlCtrGrid.AllowExport = true;

            ctlCtrGrid.ShowToolStrip = true;
            ctlCtrGrid.PrepareBase();

            ctlCtrGrid.toolstripbuttonPrint.Visible = false;

            ctlCtrGrid.toolstrip.AddButton("Change Criteria", "Change Criteria and Search", ExtDesk_Icon.binoc16, OnClick_ChangeCriteria);

            ctlCtrGrid.toolstrip.AddButton("Refresh", "Refresh Data in the Grid", ExtDesk_Icon.refresh_square16, OnClick_Refresh);

            ctlCtrGrid.datagridview.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ctlCtrGrid.datagridview.RowHeadersVisible = false;
            ctlCtrGrid.datagridview.ColumnHeadersVisible = true;

            // GetWhereStr returns "", so strrel is empty and the filter and strWhere below are set
            // to empty strings.
            string strrel = GetWhereStr();

            sqlvoter.Clear();
            sqlvoter.strWhere = strrel;

            // With an empty argument this rebuilds the columns and order without calling
            // GetWhereStr.
            SetSqlVoter(strrel);

            ctlCtrGrid.Filter(strrel);

            ctlCtrGrid.SetDataSource(sqlvoter);
            ctlCtrGrid.CaptionText = "New Donors Since...";

            ExtDesk_DataGridViewTextBoxColumn dgvtextbox;
            // Column widths are in pixels; Most Recent Date takes the default width from
            // CreateTextBoxColumn_Date.
            dgvtextbox =  ctlCtrGrid.CreateTextBoxColumn(sqlvoter.ContactId, "ID", 60);
            dgvtextbox = ctlCtrGrid.CreateTextBoxColumn(sqlvoter.FirstName, "First Name", 150);
            dgvtextbox = ctlCtrGrid.CreateTextBoxColumn(sqlvoter.LastName, "Last Name", 130);
            dgvtextbox = ctlCtrGrid.CreateTextBoxColumn_Format2(sqlvoter.ContributionLastAmount, "Most Recent Amount", 90);
            dgvtextbox = ctlCtrGrid.CreateTextBoxColumn_Date(sqlvoter.ContributionLastDate, "Most Recent Date");
            dgvtextbox.SetDecimalFormat(2);

            // Handlers are attached only after every column exists.
            ctlCtrGrid.PrepareHandlers();
            Prepare_GridStyle();

            layout.CloseColumn();

            // Runs the condition build and load once more after the grid is set up.
            GetWhereStr();
        }


        public void Read()
        {
        }


        public void ReRead(string str1)
        {
        }

        /// <summary>
        /// Writes the election id, the begin date only when picked, and the row limit. No END
        /// element is written, so reading these properties back leaves BoolCtrDateEndPicked false.
        /// </summary>
        public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
        {
            xmlwriter.WriteElementInteger("CL010572", IntElectionId);
            if (this.BoolCtrDateBeginPicked)
                xmlwriter.WriteElementDateTime("CL010568_BEGIN", DateContributionFrom);

            xmlwriter.WriteElementInteger("Top", this.IntTopX);
        }


        #region internal methods

        /// <summary>
        /// Replaces sqlvoter with a new table selecting ID, names, last contribution amount and
        /// date, and default address fields. It sorts by latest contribution date descending, then
        /// last and first name. A non-empty argument makes it call GetWhereStr, which calls back
        /// with "" and so goes only one level deep.
        /// </summary>
        void SetSqlVoter(string StrCtrTotalWhere)
        {
            sqlvoter = new TrlCore_SqlTable_Voter(context);

            sqlvoter.DeselectAll();
            sqlvoter.SelectColumn(sqlvoter.ContactId);
            // Outer join, so voters without a default display address still appear, with empty
            // address columns.
            sqlvoter.JoinOuter_DefaultDisplayAddress();

            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.ContributionLastAmount);
            sqlvoter.SelectColumn(sqlvoter.ContributionLastDate);

            sqlvoter.SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street);
            sqlvoter.SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street2);
            sqlvoter.SelectColumn(sqlvoter.sqladdressDefaultDisplay.City);
            sqlvoter.SelectColumn(sqlvoter.sqladdressDefaultDisplay.State);
            sqlvoter.SelectColumn(sqlvoter.sqladdressDefaultDisplay.ZipCode);

            // Set before SetOrder so the first sort key is descending; the name keys keep their
            // own direction.
            sqlvoter.ContributionLastDate.SortDescending = true;
            if (StrCtrTotalWhere != "")
                sqlvoter.strWhere = GetWhereStr();
            sqlvoter.SetOrder(sqlvoter.ContributionLastDate, sqlvoter.LastName, sqlvoter.FirstName);
            sqlvoter.CreateDataTable();
        }

        #endregion
    }
}
