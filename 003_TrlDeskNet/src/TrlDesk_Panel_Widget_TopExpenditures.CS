using ExtCore;
using ExtDeskNet;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Panel_Widget_TopExpenditures : TrlDesk_Panel_Form
	{
		public TrlDesk_Panel_Widget_TopExpenditures(TrlCore_Context context, object objOwner) : base(context, objOwner)
		{
		}

		public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementProperties)
		{
			this.BoolCtrDateBeginPicked = false;
			this.BoolCtrDateEndPicked = false;
			this.intElectionId =  xmlelementProperties.GetChildInteger("CL016242", 0);
			string s =  xmlelementProperties.GetChildString("CL011011_BEGIN", "n/a");
			if (s != "n/a")
			{
				this.BoolCtrDateBeginPicked = true;
				this.DateExpenditureFrom = DateTime.Parse(s);
			}
			s =  xmlelementProperties.GetChildString("CL011011_END", "n/a");
			if (s != "n/a")
			{
				this.BoolCtrDateEndPicked = true;
				this.DateExpenditureTo = DateTime.Parse(s);
			}
			this.intTopX =  xmlelementProperties.GetChildInteger("Top", 10);
			this.Read();
		}

		public string GetWhereStr()
		{
			string str = "";
			if (this.context.UseQ)
			{
				this.sqlexpenditures = new TrlCore_SqlTable_Expenditure(this.context);
				this.sqlexpenditures. TableNameAs = "TB011007";
				if (this.intElectionId > 0)
				{
					str =  ExtCore_SqlTable.StringFromRelationAnd(this.context, str,this.sqlexpenditures.ElectionId, "=", this.intElectionId);
				}
				if (this.BoolCtrDateBeginPicked)
				{
					str =  ExtCore_SqlTable.StringFromDateFromAnd(this.context, str,this.sqlexpenditures.ExpenditureDate, this.DateExpenditureFrom);
				}
				if (this.BoolCtrDateEndPicked)
				{
					str =  ExtCore_SqlTable.StringFromDateToAnd(this.context, str,this.sqlexpenditures.ExpenditureDate, this.DateExpenditureTo);
				}
			}
			else
			{
				this.sqlexpenditures = new TrlCore_SqlTable_Expenditure(this.context);
				if (this.intElectionId > 0)
				{
					str =  ExtCore_SqlTable.StringFromRelationAnd(this.context, str, "CL016242", "=", this.intElectionId);
				}
				if (this.BoolCtrDateBeginPicked)
				{
					str =  ExtCore_SqlTable.StringFromDateFromAnd(this.context, str, "CL011011",  this.DateExpenditureFrom);
				}
				if (this.BoolCtrDateEndPicked)
				{
					str =  ExtCore_SqlTable.StringFromDateToAnd(this.context, str, "CL011011",  this.DateExpenditureTo);
				}
			}
			if ( this.context.global.Developer)
			{
				if ( this.context.global.User.ToLower() == "internal/devuser")
				{
					StreamWriter streamwriter = new StreamWriter("c:\\temp\\derivedColumns.txt", true);
					streamwriter.WriteLine( ExtCore_Debug.GetSourceLoc("GetWhereStr", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Panel\\TrlDesk_Panel_Widget_TopExpenditures.CS", 105));
					streamwriter.WriteLine("\r\n");
					streamwriter.Flush();
					streamwriter.Close();
				}
			}
			this.sqlpayee.strAmountAdHoc1Where = str;
			return "";
		}

		public void OnClick_ChangeCriteria(object sender, EventArgs eventargs)
		{
			string str = "";
			TrlDesk_Compact_Widget_FinancialSearch searchform = new TrlDesk_Compact_Widget_FinancialSearch(this.context, this.formContainer);
			this.ctlCtrGrid.datagridview.SuspendLayout();
			searchform.SetElectionId(this.intElectionId);
			if (this.BoolCtrDateBeginPicked)
			{
				searchform.SetFromDate(this.BoolCtrDateBeginPicked, this.DateExpenditureFrom.ToString());
			}
			if (this.BoolCtrDateEndPicked)
			{
				searchform.SetToDate(this.BoolCtrDateEndPicked, this.DateExpenditureTo.ToString());
			}
			searchform.SetTopX(this.intTopX);
			searchform.LaunchAsModalDialog();
			try
			{
				this.ctlCtrGrid.datagridview.ResumeLayout(true);
				if (searchform.DialogResult == DialogResult.Cancel)
				{
					return;
				}
				if (this.intElectionId != searchform.GetSelectedElectionId())
				{
					this.intElectionId = searchform.GetSelectedElectionId();
					str = str + " " + searchform.ctlElection.GetText_Id(this.intElectionId);
					this.BoolModifiedCriteria = true;
				}
				this.DateExpenditureFrom = searchform.GetSelectedFromDate();
				if (searchform.GetSelectedFromDateChecked())
				{
					this.BoolCtrDateBeginPicked = searchform.GetSelectedFromDateChecked();
					this.BoolModifiedCriteria = true;
				}
				else if (this.BoolCtrDateBeginPicked)
				{
					this.BoolCtrDateBeginPicked = false;
					this.BoolModifiedCriteria = true;
				}
				this.DateExpenditureTo = searchform.GetSelectedToDate();
				if (searchform.GetSelectedToDateChecked())
				{
					this.BoolCtrDateEndPicked = searchform.GetSelectedToDateChecked();
					this.BoolModifiedCriteria = true;
				}
				else if (this.BoolCtrDateEndPicked)
				{
					this.BoolCtrDateEndPicked = false;
					this.BoolModifiedCriteria = true;
				}
				if (searchform.BoolValidTopX)
				{
					if (this.intTopX != searchform.IntTopX)
					{
						this.BoolModifiedCriteria = true;
						this.intTopX = searchform.IntTopX;
						Console.WriteLine(ExtCore_Debug.GetSourceLoc("OnClick_ChangeCriteria", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Panel\\TrlDesk_Panel_Widget_TopExpenditures.CS", 199) + "   intTopX = " + this.intTopX.ToString());
					}
				}
				if (this.BoolModifiedCriteria)
				{
					string whrstr = this.GetWhereStr();
					this.ReRead(whrstr);
				}
			}
			finally
			{
				 searchform.FreeResources();
			}
		}

		public static void OnClick_CreateWidget(object sender, EventArgs evArgs)
		{
			TrlCore_Context trlCoreContext = (TrlCore_Context)sender.GetContext();
			TrlDesk_Panel_Widget_TopExpenditures TrlDeskPanelWidgetTopExpenditure = new TrlDesk_Panel_Widget_TopExpenditures(trlCoreContext, null);
			TrlDeskPanelWidgetTopExpenditure. Size = new Size(725, 200);
			TrlDeskPanelWidgetTopExpenditure. Panelcollapsecontainer1 =  TrlDeskPanelWidgetTopExpenditure.GetCollapseContainer();
			TrlDeskPanelWidgetTopExpenditure.Panelcollapsecontainer1. HeaderText =  TrlDeskPanelWidgetTopExpenditure.StrDefaultTitle;
			TrlDeskPanelWidgetTopExpenditure.Panelcollapsecontainer1.PlaceOnDefaultPallette();
			TrlDeskPanelWidgetTopExpenditure.Panelcollapsecontainer1.SetupContextMenu();
			TrlDeskPanelWidgetTopExpenditure.Prepare();
		}

		public void OnClick_Refresh(object sender, EventArgs eventargs)
		{
			this.ReRead(this.sqlpayee.strWhere);
		}

		public static void OnMouseMove_Drag(object sender, MouseEventArgs mouseeventargs)
		{
			TrlCore_Context trlCoreContext = (TrlCore_Context)sender.GetContext();
			TrlDesk_Panel_Widget_TopExpenditures widget_TopExpenditures = new TrlDesk_Panel_Widget_TopExpenditures(trlCoreContext, null);
			 widget_TopExpenditures.Prepare();
			ExtDesk_Panel_CollapseContainer collapseContainer =  widget_TopExpenditures.GetCollapseContainer();
			collapseContainer. HeaderText = "Top Expenditure Stats";
			collapseContainer.PlaceOnDefaultPallette();
			collapseContainer.SetupContextMenu();
		}

		public void Prepare_GridStyle(ExtDesk_DataGridUnit datagridunit)
		{
			if ( !this.context.global.Application.RenderWithVisualStyles)
			{
				return;
			}
			datagridunit.datagridview.RowTemplate.Height = 20;
			DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle()
			{
				Font =  ExtDesk_Font.Arial_8pt_Regular,
				Padding = new Padding(0, 0, 0, 0)
			};
			datagridunit.datagridview.DefaultCellStyle = defaultCellStyle;
			defaultCellStyle = new DataGridViewCellStyle()
			{
				Padding = new Padding(0, 0, 0, 0)
			};
			datagridunit.datagridview.AlternatingRowsDefaultCellStyle = defaultCellStyle;
			datagridunit.datagridview.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;
		}

		private void Prepare_OnGridFormating(object sender, DataGridViewCellFormattingEventArgs DGVcellFormat)
		{
			ExtDesk_DataGridViewRow item = (ExtDesk_DataGridViewRow)this.ctlCtrGrid.datagridview.Rows[DGVcellFormat.RowIndex];
		}

		protected override void PrepareControls(ExtDesk_Panel panel,  ExtDesk_Layout layout)
		{
			this.sqlpayee = new TrlCore_SqlTable_Payee(this.context);
			this.sqlpayee.SelectColumn(this.sqlpayee.PayeeId);
			this.sqlpayee.SelectColumn(this.sqlpayee.CompanyName);
			this.sqlpayee.SelectColumn(this.sqlpayee.LastName);
			this.sqlpayee.SelectColumn(this.sqlpayee.FirstName);
			this.sqlpayee.SelectColumn(this.sqlpayee.Street);
			this.sqlpayee.SelectColumn(this.sqlpayee.Street2);
			this.sqlpayee.SelectColumn(this.sqlpayee.City);
			this.sqlpayee.SelectColumn(this.sqlpayee.State);
			this.sqlpayee.SelectColumn(this.sqlpayee.ZipCode);
			this.sqlpayee.SelectColumn(this.sqlpayee.AmountAdHoc1);
			this.sqlpayee.strTop = Convert.ToString(this.intTopX);
			this.sqlpayee.strWhere = "";
			this.SetSqlPayee("");
			this.sqlpayee.SetOrder(this.sqlpayee.AmountAdHoc1, this.sqlpayee.CompanyName, this.sqlpayee.LastName, this.sqlpayee.FirstName, this.sqlpayee.City, this.sqlpayee.State);
			this.sqlpayee.CreateDataTable();
			layout.OpenColumn();

			this.ctlCtrGrid = layout.CreateDataGridUnit(Width, Height);
			ctlCtrGrid.Dock = DockStyle.Fill;
			ctlCtrGrid.ShowSummary = false;
			ctlCtrGrid.ShowCaption = false;
			ctlCtrGrid.AllowExport = true;
			ctlCtrGrid.ShowPivotButton = false;
			ctlCtrGrid.ShowToolStrip = true;
			ctlCtrGrid.PrepareBase();
			ctlCtrGrid.toolstripbuttonPrint.Visible = false;
			ctlCtrGrid.toolstrip.AddButton("Change Criteria", "Change Criteria and Search", ExtDesk_Icon.binoc16, new EventHandler(OnClick_ChangeCriteria));
			ctlCtrGrid.toolstrip.AddButton("Refresh", "Refresh Data in the Grid", ExtDesk_Icon.refresh_square16, new EventHandler(OnClick_Refresh));
			ctlCtrGrid.datagridview.BorderStyle = BorderStyle.None;
			ctlCtrGrid.datagridview.RowHeadersVisible = false;
			ctlCtrGrid.datagridview.ColumnHeadersVisible = true;
			ctlCtrGrid.datagridview.Register_CellFormatting(new DataGridViewCellFormattingEventHandler(Prepare_OnGridFormating));
			ctlCtrGrid.SetDataSource(sqlpayee);
			ctlCtrGrid.CaptionText = "Top Expenditures";
			ExtDesk_DataGridViewTextBoxColumn TBsqlpayeePayeeId = ctlCtrGrid.CreateTextBoxColumn( sqlpayee.PayeeId, "ID", 60);
			TBsqlpayeePayeeId = ctlCtrGrid.CreateTextBoxColumn( sqlpayee.CompanyName, "Company Name", 125);
			TBsqlpayeePayeeId = ctlCtrGrid.CreateTextBoxColumn( sqlpayee.FirstName, "First Name", 150);
			TBsqlpayeePayeeId = ctlCtrGrid.CreateTextBoxColumn( sqlpayee.LastName, "Last Name", 130);
			TBsqlpayeePayeeId = ctlCtrGrid.CreateTextBoxColumn( sqlpayee.City, "City", 95);
			TBsqlpayeePayeeId = ctlCtrGrid.CreateTextBoxColumn( sqlpayee.State, "State", 50);
			TBsqlpayeePayeeId = ctlCtrGrid.CreateTextBoxColumn( sqlpayee.ZipCode, "ZIP", 50);
			TBsqlpayeePayeeId = ctlCtrGrid.CreateTextBoxColumn( sqlpayee.AmountAdHoc1, "Total Expenditures", 90);
			TBsqlpayeePayeeId.SetDecimalFormat(2);
			ctlCtrGrid.PrepareHandlers();
			this.Prepare_GridStyle(ctlCtrGrid);
			layout.CloseColumn();
			this.Read();
		}

		public void Read()
		{
			string whrstr =  this.GetWhereStr();
			this.sqlpayee.Clear();
			this.sqlpayee.strTop =  Convert.ToString(this.intTopX);
			this.sqlpayee.strWhere =  whrstr;
			this.SetSqlPayee(whrstr);
			this.sqlpayee.SqlLoad(null, true);
			if (context.UseQ)
			{
				whrstr = ExtCore_SqlTable.StringFromRelation(context, sqlpayee.AmountAdHoc1.GridColName, " > ", 0);
				ctlCtrGrid.Filter(whrstr);
			}
			else
			{
				whrstr = ExtCore_SqlTable.StringFromRelation(context, "CL048131", " > ", 0);
				ctlCtrGrid.Filter(whrstr);
			}
		}

		public void ReRead(string str1)
		{
			this.sqlpayee.Clear();
			this.sqlpayee.strTop =  Convert.ToString(this.intTopX);
			this.SetSqlPayee( this.sqlpayee.strAmountAdHoc1Where);
			this.sqlpayee.strWhere = str1;
			this.sqlpayee.SqlLoad(null, true);
		}

		public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
		{
			xmlwriter.WriteElementInteger("CL016242", this.intElectionId);
			if (this.BoolCtrDateBeginPicked)
			{
				xmlwriter.WriteElementDateTime("CL011011_BEGIN", this.DateExpenditureFrom);
			}
			if (this.BoolCtrDateEndPicked)
			{
				xmlwriter.WriteElementDateTime("CL011011_END", this.DateExpenditureTo);
			}
			xmlwriter.WriteElementInteger("Top", this.intTopX);

		}

		private void SetSqlPayee(string strCtrTotalWhere)
		{
			this.sqlpayee.DeselectAll();
			this.sqlpayee.SelectColumn(this.sqlpayee.PayeeId);
			this.sqlpayee.SelectColumn(this.sqlpayee.CompanyName);
			this.sqlpayee.SelectColumn(this.sqlpayee.LastName);
			this.sqlpayee.SelectColumn(this.sqlpayee.FirstName);
			this.sqlpayee.SelectColumn(this.sqlpayee.Street);
			this.sqlpayee.SelectColumn(this.sqlpayee.Street2);
			this.sqlpayee.SelectColumn(this.sqlpayee.City);
			this.sqlpayee.SelectColumn(this.sqlpayee.State);
			this.sqlpayee.SelectColumn(this.sqlpayee.ZipCode);
			this.sqlpayee.AmountAdHoc1.SortDescending = true;
			if (strCtrTotalWhere != "")
			{
				this.sqlpayee.strWhere = GetWhereStr();
			}
			this.sqlpayee.SelectColumn(this.sqlpayee.AmountAdHoc1);
			this.sqlpayee.SetOrder(this.sqlpayee.AmountAdHoc1, this.sqlpayee.CompanyName, this.sqlpayee.LastName, this.sqlpayee.FirstName, this.sqlpayee.City, this.sqlpayee.State);
			this.sqlpayee.CreateDataTable();
		}

		public bool BoolCtrDateBeginPicked = false;

		public bool BoolCtrDateEndPicked = false;

		public bool BoolModifiedCriteria = false;

		public int intElectionId = 0;

		public int intTopX = 5;

		public ExtDesk_DataGridUnit ctlCtrGrid;

		public ExtDesk_Panel_CollapseContainer Panelcollapsecontainer1;

		public string StrDefaultTitle = "Top Expenditures";

		public DateTime DateExpenditureFrom;

		public DateTime DateExpenditureTo;

		private TrlCore_SqlTable_Expenditure sqlexpenditures;

		private TrlCore_SqlTable_Payee sqlpayee;
	}
}
