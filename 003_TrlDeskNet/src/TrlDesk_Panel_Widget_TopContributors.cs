/*
 * Shows a grid of the contributors with the highest contribution totals, filtered by election, by
 * a contribution date range and by a row count (IntTopX). OnClick_ChangeCriteria edits these
 * criteria through a modal financial search dialog and sets BoolModifiedCriteria when any of them
 * changes. It then calls GetWhereStr, which writes the contribution filter into
 * sqlvoter.strCtrTotalAdHoc1Where, and ReRead, which rebuilds the query through SetSqlVoter and
 * reloads it. SetSqlVoter fixes the selected columns and sorts by contribution total, descending,
 * then by name, city and state. The static handlers create the widget and place it on a collapse
 * container.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
	/// <summary>
	/// Committee Contribution Statistics panel
	/// </summary>
	public class TrlDesk_Panel_Widget_TopContributors : TrlDesk_Panel_Form
	{
		/// <summary>
		/// Read filters this grid to rows whose contribution total is above zero, and
		/// OnClick_ChangeCriteria suspends its layout while the dialog is open.
		/// </summary>
		public ExtDesk_DataGridUnit                        ctlCtrGrid;		     /* Highest Contribution from a voter list    */
		/// <summary>
		/// OnClick_CreateWidget stores the container from GetCollapseContainer here; the drag
		/// handler keeps its container in a local variable instead.
		/// </summary>
		public ExtDesk_Panel_CollapseContainer             Panelcollapsecontainer;

    /// <summary>
    /// GetWhereStr creates a new instance on each call; in the UseQ branch its column objects and
    /// table alias name the filter columns.
    /// </summary>
    private TrlCore_SqlTable_Contribution                 sqlcontribution;       /* SQL table for the contributions            */
    /// <summary>
    /// Query state shared by Read, ReRead, SetSqlVoter and GetWhereStr: strTop, strWhere and
    /// strCtrTotalAdHoc1Where all live on this object.
    /// </summary>
    private TrlCore_SqlTable_Voter                        sqlvoter;                   /* SQL table to load in voters                 */
		/// <summary>
		/// These flags decide whether each date bound is added to the where clause, passed to the
		/// dialog and serialized; while a flag is false its DateTime field is ignored.
		/// </summary>
		public bool                                        BoolCtrDateBeginPicked = false;	   /* TRUE when the dateBegin is selected*/
		public bool                                        BoolCtrDateEndPicked = false;	   /* TRUE when the dateEnd is selected*/
    /// <summary>
    /// OnClick_ChangeCriteria sets this to true when a criterion changes and decides from it
    /// whether to reload; no method in this class sets it back to false.
    /// </summary>
    public bool                                        BoolModifiedCriteria = false;
		/// <summary>
		/// Zero means no election filter, because GetWhereStr adds the election condition only when
		/// this is greater than zero.
		/// </summary>
		public int                                         IntElectionId = 0;				   /* Election for SQL selection criteria       */
		/// <summary>
		/// Copied into sqlvoter.strTop by Read and ReRead; it changes only when the dialog reports
		/// a valid, different value.
		/// </summary>
		public int                                         IntTopX = 5;								 /* Default TopX display value                 */
		public string                                      StrDefaultTitle = "Top Contributors";			/* Title to publish if no others selected    */
		/// <summary>
		/// Holds DateTime.MinValue until the dialog assigns it, and is only used while
		/// BoolCtrDateBeginPicked is true.
		/// </summary>
		public DateTime                                    DateContributionFrom;			 /* Contribution date begin                     */
		public DateTime                                    DateContributionTo;			   /* Contribution date end                       */



		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="context">Panel context</param>
		/// <param name="objOwner">Panel owner</param>
		public TrlDesk_Panel_Widget_TopContributors(
      TrlCore_Context context,
      object objOwner)
      : base(context,objOwner)
		{
		}

		/// <summary>
		/// Deserialize the properties of this object from xml  
		/// </summary>
		/// <param name="panelContainer"></param>
		/// <param name="xmlelementProperties"></param>
		public override void DeserializeProperties(
			ExtDesk_Panel panelContainer,
			ExtCore_XmlElement xmlelementProperties)
		{
			// Only the two flags are reset, so no date bound applies after loading until the user
			// picks dates again; the election and top count are not read back here.
			this.BoolCtrDateBeginPicked = false;
			this.BoolCtrDateEndPicked = false;
    }

    /// <summary>
    /// Prepare Dashboard Voter Cts 
    /// </summary>
		public static async Task<ExtDesk_Panel_Form> GetDashboardInstance(
      ExtCore_Context 								       context)
		{
      // The context must be a TrlCore_Context, or the cast throws before the progress dialog
      // opens.
      ExtDesk_Compact_Progress                     compactProgress = new ExtDesk_Compact_Progress((ExtCore_Context)(TrlCore_Context)context, null);
      TrlDesk_Panel_Widget_TopContributors         compactCommitteeInfo;

      compactProgress.LaunchAsModelessDialog();  
      compactProgress.SetText("Preparing committee metrics...");

      try
      {
        // Setup the widget
        compactCommitteeInfo = new TrlDesk_Panel_Widget_TopContributors((TrlCore_Context)context, null);
        compactCommitteeInfo.Size = new Size(640,440);
        compactCommitteeInfo.Prepare();
      }
      finally
      {
        // Running in finally, CloseInProgress is set before Close, so the progress window closes
        // even when construction or Prepare throws; the exception then propagates and the return
        // is skipped.
        compactProgress.formContainer.CloseInProgress = true;
        compactProgress.formContainer.Close();
      }
      return compactCommitteeInfo;
		}


		/// <summary>
		/// Formulate the where clause for Committee Voter Contribution Totals
    /// Create the data for the grid
		/// </summary>
		/// <returns></returns>
		public string GetWhereStr()
		{
			// Each StringFrom...And call takes the string built so far and returns it with one
			// more condition added, so the conditions accumulate in order.
			string strWhere = "";

      // Both branches add the same conditions: committee id equal to 1, then election, begin date
      // and end date when present. UseQ names the columns through the aliased table's column
      // objects, and the other branch uses literal column-name strings. Example: IntElectionId 0
      // with only a begin date picked gives the committee condition plus a from-date condition on
      // the contribution date.
      if (this.context.UseQ)
      {
        this.sqlcontribution = new TrlCore_SqlTable_Contribution(context);
        this.sqlcontribution.TableNameAs = "TB047927";

        // Mandatory
        strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere,this.sqlcontribution.CommitteeId, "=", 1);   // CLP010053  

        // Optional
        if (this.IntElectionId > 0) 
          strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere,this.sqlcontribution.ElectionId, "=", this.IntElectionId);   // CLP010386  
        if (this.BoolCtrDateBeginPicked)  
          strWhere = ExtCore_SqlTable.StringFromDateFromAnd(context, strWhere,this.sqlcontribution.ContributionDate, this.DateContributionFrom);  // CLD010568  
        if (this.BoolCtrDateEndPicked)  
          strWhere = ExtCore_SqlTable.StringFromDateToAnd(context, strWhere,this.sqlcontribution.ContributionDate,this.DateContributionTo);        // CLD010568
      }

      else
      {
        this.sqlcontribution = new TrlCore_SqlTable_Contribution(context);

        // Mandatory
        strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, "CL010796", "=", 1);   // CLP010053  

        // Optional
        if (this.IntElectionId > 0) 
          strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, "CL010572", "=", this.IntElectionId);   // CLP010386  
        if (this.BoolCtrDateBeginPicked)  
          strWhere = ExtCore_SqlTable.StringFromDateFromAnd(context, strWhere, "CL010568", this.DateContributionFrom);  // CLD010568  
        if (this.BoolCtrDateEndPicked)  
          strWhere = ExtCore_SqlTable.StringFromDateToAnd(context, strWhere, "CL010568",this.DateContributionTo);        // CLD010568
      }

			// The filter is stored on sqlvoter rather than returned, and the method returns an
			// empty string, so callers that use the return value as a where string receive "".
			this.sqlvoter.strCtrTotalAdHoc1Where = strWhere;
			return "";
		}


		/// <summary>
		/// Request to change search criteria
		/// </summary>
		public void OnClick_ChangeCriteria(object sender, EventArgs eventargs)
		{
			string                                                strElection;
			string                                                strWhere;
			TrlDesk_Compact_Widget_FinancialSearch                compactFinancialSearch;

			strElection = "";

			// Display the filter control
			compactFinancialSearch = new TrlDesk_Compact_Widget_FinancialSearch(this.context,this.formContainer);

			// Layout stays suspended while the modal dialog is open and is resumed right after it
			// closes, whatever the dialog result.
			this.ctlCtrGrid.datagridview.SuspendLayout();

			// The dialog is pre-filled with the current criteria; dates go in as ToString text and
			// only when their flag is set.
			compactFinancialSearch.SetElectionId(this.IntElectionId);
			if (this.BoolCtrDateBeginPicked)  compactFinancialSearch.SetFromDate(this.BoolCtrDateBeginPicked  ,this.DateContributionFrom.ToString());
			if (this.BoolCtrDateEndPicked)    compactFinancialSearch.SetToDate(this.BoolCtrDateEndPicked      ,this.DateContributionTo.ToString());
			compactFinancialSearch.SetTopX(this.IntTopX);

			compactFinancialSearch.LaunchAsModalDialog();
			try
			{
				// Resume layout
				this.ctlCtrGrid.datagridview.ResumeLayout(true);
				// Cancel returns with every criterion unchanged, and the finally block still frees
				// the dialog.
				if (compactFinancialSearch.DialogResult == DialogResult.Cancel)
					return;

				// Detect & process changes to criteria

				if (!(this.IntElectionId == compactFinancialSearch.GetSelectedElectionId()))
				{
					this.IntElectionId = compactFinancialSearch.GetSelectedElectionId();
					strElection = strElection + " " + compactFinancialSearch.ctlElection.GetText_Id(this.IntElectionId);
          this.BoolModifiedCriteria = true;
				}
				// Dates are copied even when unchecked, and the checked state sets the flag. A
				// checked date always counts as a change, even if it is the same date as before,
				// while an unchecked date counts only if it was picked before. Example: begin date
				// picked earlier and now unchecked gives flag false and modified true.
				this.DateContributionFrom                 = compactFinancialSearch.GetSelectedFromDate();
				if (compactFinancialSearch.GetSelectedFromDateChecked())
				{
				  this.BoolCtrDateBeginPicked = compactFinancialSearch.GetSelectedFromDateChecked();
          this.BoolModifiedCriteria = true;
        } else {
				  if (this.BoolCtrDateBeginPicked) {
				    this.BoolCtrDateBeginPicked = false;
            this.BoolModifiedCriteria = true;
          }
        }

				this.DateContributionTo                   = compactFinancialSearch.GetSelectedToDate();
				if (compactFinancialSearch.GetSelectedToDateChecked())
				{
				  this.BoolCtrDateEndPicked = compactFinancialSearch.GetSelectedToDateChecked();
          this.BoolModifiedCriteria = true;
        } else {
				  if (this.BoolCtrDateEndPicked) {
				    this.BoolCtrDateEndPicked   = false;
            this.BoolModifiedCriteria = true;
          }
        }

				// Top count is taken only when the dialog marks it valid and it differs from the
				// current value.
				if (compactFinancialSearch.BoolValidTopX)
				{
				  if (!(this.IntTopX == compactFinancialSearch.IntTopX))
				  {
            this.BoolModifiedCriteria = true;
            this.IntTopX = compactFinancialSearch.IntTopX;
	  			  System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + "   intTopX = " + this.IntTopX);
          }
				}

        // GetWhereStr runs first so that strCtrTotalAdHoc1Where is current when ReRead passes it
        // to SetSqlVoter.
        if (this.BoolModifiedCriteria)
        {
          // Detect changes & reRead
          strWhere = this.GetWhereStr();
          this.ReRead(strWhere);
        }
			}
			finally
			{
				// Runs on every path, including the early return on Cancel.
				compactFinancialSearch.FreeResources();
			}
		}


		/// <summary>
		/// OnClick create a widget 
		/// </summary>
		public static void OnClick_CreateWidget(
			object sender, 
			EventArgs evArgs)
		{
			TrlCore_Context	                  context = (TrlCore_Context)sender.GetContext();
			TrlDesk_Panel_Widget_TopContributors    panel = new TrlDesk_Panel_Widget_TopContributors(context,null);

			// Header text comes from StrDefaultTitle; GetDashboardInstance uses a 640x440 size
			// instead.
			panel.Size               = new Size(620,200);
			panel.Panelcollapsecontainer = panel.GetCollapseContainer();
			panel.Panelcollapsecontainer.HeaderText  = panel.StrDefaultTitle;
			panel.Panelcollapsecontainer.PlaceOnDefaultPallette();
			panel.Panelcollapsecontainer.SetupContextMenu();
			panel.Prepare();
		}


		/// <summary>
		/// OnClick refresh this panel
		/// </summary>
		public void OnClick_Refresh(object sender,EventArgs eventargs)
		{
      // Reloads with the where string from the last load, so the criteria stay unchanged.
      this.ReRead(this.sqlvoter.strWhere);
		}


		/// <summary>
		/// Drag a clone of this to the design screen. Supplement from control toolbox.
		/// </summary>
		public static void OnMouseMove_Drag(
			object sender, 
			MouseEventArgs mouseeventargs)
		{
      TrlCore_Context				                  context;
      ExtDesk_Panel_CollapseContainer			    panelCollapsecontainer;
			TrlDesk_Panel_Widget_TopContributors          panel;

			context = (TrlCore_Context)sender.GetContext();

			panel = new TrlDesk_Panel_Widget_TopContributors(context,null);
			// Unlike OnClick_CreateWidget, Prepare runs before the collapse container is set up,
			// and the header is a fixed string.
			panel.Prepare();
			panelCollapsecontainer				 = panel.GetCollapseContainer();
			panelCollapsecontainer.HeaderText	 = "Top Contributor Stats";
			panelCollapsecontainer.PlaceOnDefaultPallette();
			panelCollapsecontainer.SetupContextMenu();
		}


		/// <summary>
		/// Prepare the grid style
		/// </summary>
		public void Prepare_GridStyle()
		{
			// Styling applies only when RenderWithVisualStyles is true; otherwise the grid keeps
			// its default styles.
			if (this.context.global.Application.RenderWithVisualStyles != true) return;

			this.ctlCtrGrid.datagridview.RowTemplate.Height = 20;	

			DataGridViewCellStyle	cellStyle = new DataGridViewCellStyle();
			cellStyle.Font											= ExtDesk_Font.Arial_8pt_Regular;
			cellStyle.Padding										= new Padding(0,0,0,0);
			this.ctlCtrGrid.datagridview.DefaultCellStyle	= cellStyle;

			cellStyle = new DataGridViewCellStyle();
			cellStyle.Padding	    = new Padding(0, 0, 0, 0);

			this.ctlCtrGrid.datagridview.AlternatingRowsDefaultCellStyle = cellStyle;		// This allows color changes to take effect

			this.ctlCtrGrid.datagridview.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;
		}



		/// <summary>
		/// OnFormatting
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="datagridviewcellformattingeventargs"></param>
		private void Prepare_OnGridFormating(
			object sender,
			DataGridViewCellFormattingEventArgs datagridviewcellformattingeventargs)
		{
			ExtDesk_DataGridViewRow row = (ExtDesk_DataGridViewRow)this.ctlCtrGrid.datagridview.Rows[datagridviewcellformattingeventargs.RowIndex];
    }


		/// <summary>
		/// Prepare controls
		/// </summary>
		/// <param name="panel"></param>
		/// <param name="layout"></param>
		protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
		{
    }


		/// <summary>
		/// Execute a select statement.
		/// </summary>
		public void Read()
		{
			string							strWhere;

      // Read applies the criteria and then filters the grid, while ReRead only reloads.
      strWhere = this.GetWhereStr();

      this.sqlvoter.Clear();
      this.sqlvoter.strTop   = this.IntTopX.ToString();
      this.sqlvoter.strWhere = strWhere;

      // SetSqlVoter may replace the strWhere assigned above with GetWhereStr's result when the
      // string it is given is not empty.
      this.SetSqlVoter(strWhere);
      
      // Execute the load
      this.sqlvoter.SqlLoad(null, true);

      // Apply the filter for only those voters with contributions
      if (this.context.UseQ)
      {
        // The greater-than-zero filter uses the grid column name in UseQ mode and a literal column
        // name otherwise; it filters grid rows after the load and does not change the query.
        strWhere = ExtCore_SqlTable.StringFromRelation(context,this.sqlvoter.ContributionTotalAdHoc1.GridColName, " > ", 0);
        this.ctlCtrGrid.Filter(strWhere);
      }
      else
      {
        strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL047845", " > ", 0);
        this.ctlCtrGrid.Filter(strWhere);
      }
		}


		/// <summary>
		/// Execute a select statement. Resync grid data adapter with results from select.
		/// </summary>
		/// <param name="strNewWhere"></param>
		public void ReRead(string strNewWhere)
		{
      // strNewWhere is assigned after SetSqlVoter, so it overrides any strWhere that SetSqlVoter
      // writes; no grid filter is applied here.
      this.sqlvoter.Clear();
      this.sqlvoter.strTop = this.IntTopX.ToString();

      // Execute the load
      this.SetSqlVoter(this.sqlvoter.strCtrTotalAdHoc1Where);
      this.sqlvoter.strWhere = strNewWhere;
      this.sqlvoter.SqlLoad(null, true);
    }


    /// <summary>
    /// Substitution values in panel properties
    /// </summary>
    /// <param name="xmlwriter"></param>
    public override void SerializeProperties(
			ExtCore_XmlTextWriter xmlwriter)
		{
			// Element names match the column-name strings used in GetWhereStr; dates are written
			// only when picked, and Top is always written.
			xmlwriter.WriteElementInteger("CL010572", this.IntElectionId);

			// Criteria for refresh
			if (this.BoolCtrDateBeginPicked == true)  xmlwriter.WriteElementDateTime("CL010568_BEGIN", this.DateContributionFrom);
			if (this.BoolCtrDateEndPicked == true)    xmlwriter.WriteElementDateTime("CL010568_END", this.DateContributionTo);
			xmlwriter.WriteElementInteger("Top", this.IntTopX);
		}


    /// <summary>
    /// Setup the columns and order of the voter query
    /// </summary>
    private void SetSqlVoter(string strCtrTotalWhere)
    {
      // Clear out the selected records
      this.sqlvoter.DeselectAll();

      // DeselectAll ran first, so only these columns are selected, and the contribution total is
      // added last.
      this.sqlvoter.SelectColumn(this.sqlvoter.ContactId            );
      this.sqlvoter.SelectColumn(this.sqlvoter.LastName             );
      this.sqlvoter.SelectColumn(this.sqlvoter.FirstName            );
      this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressDefaultDisplay.Street        );
      this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressDefaultDisplay.Street2       );
      this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressDefaultDisplay.City          );
      this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressDefaultDisplay.State         );
      this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressDefaultDisplay.ZipCode       );

      // The descending flag is set before SetOrder lists the total first, so the largest totals
      // come first and strTop keeps those.
      this.sqlvoter.ContributionTotalAdHoc1.SortDescending = true;

      // A non-empty argument makes strWhere be rebuilt through GetWhereStr, which also rewrites
      // strCtrTotalAdHoc1Where.
      if (strCtrTotalWhere != "")
        this.sqlvoter.strWhere = this.GetWhereStr();
      this.sqlvoter.SelectColumn(this.sqlvoter.ContributionTotalAdHoc1);

      // Ties on the total are broken by last name, first name, city and state.
      this.sqlvoter.SetOrder(
        this.sqlvoter.ContributionTotalAdHoc1,
        this.sqlvoter.LastName,
        this.sqlvoter.FirstName,
        this.sqlvoter.sqladdressDefaultDisplay.City,
        this.sqlvoter.sqladdressDefaultDisplay.State);

      // Create the data table
      this.sqlvoter.CreateDataTable();
    }
	}
}
