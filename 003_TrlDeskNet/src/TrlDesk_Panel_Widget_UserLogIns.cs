/*
 * Builds a dashboard widget that lists users with their last logon time, newest first, in a grid
 * with export and a Refresh button. PrepareControls creates the shared sqlvoter query (columns, an
 * outer join to the user table, a derived login-time column, sort order), builds a grid bound to
 * it, and ends by calling Read. Read and ReRead clear the query, rebuild its selection through
 * SetSqlVoter and reload it, and Read also recomputes the row filter through GetWhereStr. Every
 * method that touches sqlvoter needs PrepareControls to have run first, because that is where the
 * query object is created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Last Logon Time Widget
	/// </summary>
	public class TrlDesk_Panel_Widget_UserLogIns: TrlDesk_Panel_Form
	{
		/// <summary>
		/// Header text given to the collapse container by OnClick_CreateWidget; the drag handler
		/// sets its own literal instead.
		/// </summary>
		public string StrDefaultTitle = "User Last Logon";

		public ExtDesk_DataGridUnit ctlCtrGrid;
		public ExtDesk_Panel_CollapseContainer Panelcollapsecontainer;
		/// <summary>
		/// Query shared by every data method here; null until PrepareControls creates it, and its
		/// strWhere and strAdHocWhere fields carry the filter between GetWhereStr, Read, ReRead and
		/// SetSqlVoter.
		/// </summary>
		TrlCore_SqlTable_Voter sqlvoter;

		/// <summary>
		/// Ctr   .ctor
		/// </summary>
		public TrlDesk_Panel_Widget_UserLogIns(TrlCore_Context context, object objOwner): base(context, objOwner)
		{
		}

		/// <summary>
		/// metDeser props
		/// </summary>
		public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementProperties)
		{
			// The XML properties are not read; restoring the widget just reloads the data, which
			// matches SerializeProperties writing nothing.
			Read();
		}

		/// <summary>
		/// Get WhereStr
		/// use where based on user login, to eliminate view restricted users
		/// </summary>
		public string GetWhereStr()
		{
			// Starts empty so the first StringFromRelationAnd call has no earlier condition; each
			// later call passes the string back in, so the two conditions accumulate.
			string StrRel = "";

			// UseQ picks between the query's column objects and column names given as string
			// literals; both branches compare an id with > 1 and an access flag with = 1.
			if (context.UseQ)
			{
				StrRel = ExtCore_SqlTable.StringFromRelationAnd(context, StrRel, sqlvoter.UserId, ">", 1); // eliminate id of 0 or negative
				StrRel = ExtCore_SqlTable.StringFromRelationAnd(context, StrRel, sqlvoter.sqluser.AllowAccessWindows, "=", 1); // allow access only
			}
			else
			{
				StrRel = ExtCore_SqlTable.StringFromRelationAnd(context, StrRel, "CL043359", ">", 1); // eliminate id of 0 or negative
				StrRel = ExtCore_SqlTable.StringFromRelationAnd(context, StrRel, "CL043332", "=", 1); // allow access only
			}

			if (context.global.Developer)
			{
				// Developer-only trace: when the developer flag is set and the lowered user name
				// equals this one account, the built filter is written out with the source
				// location.
				if (context.global.User.ToLower() == "internal/devuser") TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, "strRel:   " + StrRel, ExtCore_Debug.GetSourceLoc());
			}

			// Side effect: the filter is also stored on the query as strAdHocWhere, so calling
			// this method changes sqlvoter even when the return value is ignored.
			sqlvoter.strAdHocWhere = StrRel;

			return StrRel;
		}

		/// <summary>
		/// OnClick Create Widget for User Last Login - defaults to 560x200 size
		/// </summary>
		public static void OnClick_CreateWidget(object sender, System.EventArgs evArgs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();

			TrlDesk_Panel_Widget_UserLogIns PanelWidgetUser = new TrlDesk_Panel_Widget_UserLogIns(context, null);
			PanelWidgetUser.Size = new Size(560, 200);

			// Header, palette placement and context menu are set on the container before Prepare;
			// OnMouseMove_Drag does the same steps after Prepare.
			PanelWidgetUser.Panelcollapsecontainer = PanelWidgetUser.GetCollapseContainer();
			PanelWidgetUser.Panelcollapsecontainer.HeaderText = PanelWidgetUser.StrDefaultTitle;

			PanelWidgetUser.Panelcollapsecontainer.PlaceOnDefaultPallette();
			PanelWidgetUser.Panelcollapsecontainer.SetupContextMenu();

			PanelWidgetUser.Prepare();
		}

		public void OnClick_Refresh(object sender, System.EventArgs eventargs)
		{
			// Reloads with the filter already on the query; ReRead assigns its argument after
			// SetSqlVoter, so this string is the one the load uses.
			ReRead(sqlvoter.strWhere);
		}

		public static void OnMouseMove_Drag(object sender, MouseEventArgs mouseeventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();

			TrlDesk_Panel_Widget_UserLogIns PanelWidgetUser = new TrlDesk_Panel_Widget_UserLogIns(context, null);
			PanelWidgetUser.Prepare();

			ExtDesk_Panel_CollapseContainer PanelContainer = PanelWidgetUser.GetCollapseContainer();
			PanelContainer.HeaderText = "User Last Logins";

			PanelContainer.PlaceOnDefaultPallette();
			PanelContainer.SetupContextMenu();
		}

		/// <summary>
		/// mtPrepareBase
		/// </summary>
		public void Prepare_GridStyle()
		{
			// Styling applies only when the application renders with visual styles; otherwise the
			// grid keeps its default row height, font and borders.
			if (!context.global.Application.RenderWithVisualStyles) return;

			ctlCtrGrid.datagridview.RowTemplate.Height = 20;

			DataGridViewCellStyle WinStyleDefaultRow = new DataGridViewCellStyle();
			WinStyleDefaultRow.Font = ExtDesk_Font.Arial_8pt_Regular;
			WinStyleDefaultRow.Padding = new Padding(0, 0, 0, 0);
			ctlCtrGrid.datagridview.DefaultCellStyle = WinStyleDefaultRow;

			// The alternating style sets padding only, so alternating rows take their font from
			// the default style set above.
			DataGridViewCellStyle WinStyleAltRow = new DataGridViewCellStyle();
			WinStyleAltRow.Padding = new Padding(0, 0, 0, 0);
			ctlCtrGrid.datagridview.AlternatingRowsDefaultCellStyle = WinStyleAltRow;

			ctlCtrGrid.datagridview.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;
		}

		/// <summary>
		/// cell formatting handler
		/// </summary>
		void Prepare_OnGridFormating(object sender, DataGridViewCellFormattingEventArgs datagridviewcellformattingeventargs)
		{
			// Casts the row being formatted to ExtDesk_DataGridViewRow; the cast throws if the
			// grid holds rows of another type.
			ExtDesk_DataGridViewRow WinGridRow = (ExtDesk_DataGridViewRow)ctlCtrGrid.datagridview.Rows[datagridviewcellformattingeventargs.RowIndex];
		}

		/// <summary>
		/// metInitializeComponent
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			//======set up sql table
			sqlvoter = new TrlCore_SqlTable_Voter(context);
			// Initial selection; SetSqlVoter below deselects everything and reselects these
			// columns plus AllowAccessWindows, the flag GetWhereStr filters on.
			sqlvoter.SelectColumn(sqlvoter.ContactId);

			sqlvoter.JoinOuter_User();

			sqlvoter.SelectColumn(sqlvoter.LastName);
			sqlvoter.SelectColumn(sqlvoter.FirstName);
			sqlvoter.SelectColumn(sqlvoter.sqluser.LogonUserId);
			sqlvoter.SelectColumn(sqlvoter.AdHocDateTime1);
			// The generic AdHocDateTime1 column gets GetDerivation_UserLastLoginTime as its
			// derivation handler; it becomes the Last Login column and the primary sort key.
			sqlvoter.AdHocDateTime1.Handler_GetDerivation = sqlvoter.GetDerivation_UserLastLoginTime;

			sqlvoter.strWhere = "";
			// With an empty argument SetSqlVoter leaves strWhere untouched, so this first
			// definition stays unfiltered until Read applies GetWhereStr.
			SetSqlVoter("");

			//===============

			sqlvoter.AdHocDateTime1.SortDescending = true;
			// Descending login time puts the most recent logon first; last name, then first name,
			// break ties.
			sqlvoter.SetOrder(sqlvoter.AdHocDateTime1, sqlvoter.LastName, sqlvoter.FirstName);

			sqlvoter.CreateDataTable();

			//===============

			layout.OpenColumn();

			this.ctlCtrGrid = layout.CreateDataGridUnit(base.Width, base.Height);
			ctlCtrGrid.Dock = DockStyle.Fill;

			ctlCtrGrid.ShowSummary = false;
			ctlCtrGrid.ShowCaption = false;
			ctlCtrGrid.ShowPivotButton = false;
			ctlCtrGrid.AllowExport = true;

			ctlCtrGrid.ShowToolStrip = true;

			ctlCtrGrid.PrepareBase();

			ctlCtrGrid.toolstripbuttonPrint.Visible = false;
			ctlCtrGrid.toolstrip.AddButton("Refresh", "Refresh Data in the Grid", (global::System.Drawing.Image)ExtDesk_Icon.refresh_square16, new System.EventHandler(this.OnClick_Refresh));

			ctlCtrGrid.datagridview.BorderStyle = BorderStyle.None;
			ctlCtrGrid.datagridview.RowHeadersVisible = false;
			ctlCtrGrid.datagridview.ColumnHeadersVisible = true;

			this.ctlCtrGrid.datagridview.Register_CellFormatting(new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.Prepare_OnGridFormating));

			// The grid is bound to the query before its columns are created from that query's
			// column objects.
			ctlCtrGrid.SetDataSource(sqlvoter);

			ctlCtrGrid.CaptionText = "User Last Logins";

			//col
			ExtDesk_DataGridViewTextBoxColumn WinGridCol;

			WinGridCol = ctlCtrGrid.CreateTextBoxColumn(sqlvoter.ContactId, "ID", 60);
			WinGridCol = ctlCtrGrid.CreateTextBoxColumn(sqlvoter.FirstName, "First Name", 150);
			WinGridCol = ctlCtrGrid.CreateTextBoxColumn(sqlvoter.LastName, "Last Name", 130);
			WinGridCol = ctlCtrGrid.CreateTextBoxColumn(sqlvoter.sqluser.LogonUserId, "Login ID", 140);
			WinGridCol = ctlCtrGrid.CreateTextBoxColumn(sqlvoter.AdHocDateTime1, "Last Login", 85);

			ctlCtrGrid.PrepareHandlers();
			//====================

			Prepare_GridStyle();

			layout.CloseColumn();

			// Loads the filtered data once the grid is bound and styled.
			Read();
		}

		//==========
		public void Read()
		{
			string strWhere = GetWhereStr();

			//================

			sqlvoter.Clear();
			sqlvoter.strWhere = strWhere;
			// With the non-empty filter SetSqlVoter calls GetWhereStr again and assigns strWhere
			// itself, giving the same value as the line above.
			SetSqlVoter(strWhere);

			sqlvoter.SqlLoad(null, true);
		}

		//==========
		public void ReRead(string str1)
		{
			sqlvoter.Clear();

			// strCtrTotalAdHoc1Where only decides whether SetSqlVoter recomputes the filter;
			// strWhere is overwritten with str1 right after, so str1 is what the load uses.
			SetSqlVoter(sqlvoter.strCtrTotalAdHoc1Where);
			sqlvoter.strWhere = str1;

			sqlvoter.SqlLoad(null, true);
		}

		/// <summary>
		/// metSer props
		/// </summary>
		public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
		{
		}

		/// <summary>
		/// Rebuilds the query definition from scratch: deselects all, reselects the shown columns
		/// plus AllowAccessWindows, reapplies the descending sort and recreates the data table. The
		/// argument is only tested for emptiness; when it is non-empty, strWhere is replaced by
		/// GetWhereStr's result.
		/// </summary>
		private void SetSqlVoter(string StrCtrTotalWhere)
		{
			sqlvoter.DeselectAll();
			sqlvoter.SelectColumn(sqlvoter.ContactId);
			sqlvoter.SelectColumn(sqlvoter.LastName);
			sqlvoter.SelectColumn(sqlvoter.FirstName);
			sqlvoter.SelectColumn(sqlvoter.sqluser.LogonUserId);
			sqlvoter.SelectColumn(sqlvoter.AdHocDateTime1);
			sqlvoter.SelectColumn(sqlvoter.sqluser.AllowAccessWindows);

			sqlvoter.AdHocDateTime1.SortDescending = true;

			if (StrCtrTotalWhere != "") sqlvoter.strWhere = GetWhereStr();

			sqlvoter.SetOrder(sqlvoter.AdHocDateTime1, sqlvoter.LastName, sqlvoter.FirstName);

			sqlvoter.CreateDataTable();
		}
	}
}
