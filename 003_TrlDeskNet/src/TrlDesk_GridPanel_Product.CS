using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// ***************************************************************************
	// ***************************************************************************
	public class TrlDesk_GridPanel_Product : TrlDesk_GridPanel
	{
		public      ExtDesk_ComboBox            ctlMarketingNotionType;
		private     ExtDesk_CheckBox            ctlFilled { get; set; }
		public      ExtDesk_ComboBox            ctlStatus;
		private     ExtDesk_DateTimePicker      ctlDateFilled;
		private     ExtDesk_DateTimePicker      ctlDateRequested;
		private     ExtDesk_DecimalBox          ctlExtension;
		private     ExtDesk_DecimalBox          ctlPrice;
		private     ExtDesk_DecimalBox          ctlQuantity;
		public      ExtDesk_Layout              Layout;
		public      ExtDesk_TabControl          ctlTabControl;
		public      ExtDesk_TabPage             TabpageMain;
		public      ExtDesk_TabPage             TabpageNote;
		public      ExtDesk_TabPage             TabpageStatus;

		public      TrlDesk_Card_Voter          FormCardVoter;
		public      TrlCore_SqlTable_Voter      sqlvoter;
		public      TrlCore.TrlCore_SqlTable_Legacy_VoterNotion     sqlvoterproduct;

		// ***********************************************************************
		// ***********************************************************************
		public TrlDesk_GridPanel_Product(TrlCore.TrlCore_Context context)
			: base(context)
		{
			this.DeleteMessage = "Marketing Notion Request will be deleted.";
			this.ShowIncludeColumn = true;
			this.ShowSummaryGrid = true;
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void ActionDelete()
		{
			StandardDelete();
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void ActionNew_Panel()
		{
			ctlDateFilled.Enabled = false;
			this.ctlMarketingNotionType.SelectedIndex = 0;
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void ActionNew_SqlTable()
		{
			sqlvoterproduct.DateRequested.Data = System.DateTime.Now;
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void GetPanelData()
		{
			// ***********************************************************************
			// ***********************************************************************
			Layout_Ext_GridPanel.BindUpdate();
			// ***********************************************************************
			// ***********************************************************************
			sqlvoterproduct.sqlproduct.ProductId.AssignIfDifferent(ctlMarketingNotionType.GetId());
			sqlvoterproduct.sqlproduct.Description.AssignIfDifferent(ctlMarketingNotionType.Text);
		}
		// ***********************************************************************
		// ***********************************************************************
		public void OnDateFilledCheckChanged(Object sender, EventArgs evArgs)
		{
			this.sqlvoterproduct.FilledFlag.Data = ctlDateFilled.Checked;
			this.sqlvoterproduct.FilledFlag.Modified = true;
		}
		// ***********************************************************************
		// ***********************************************************************
		public void OnLeave_Price(Object sender, EventArgs eventargs)
		{
			ctlExtension.AssignIfDifferent(ctlQuantity.Data * ctlPrice.Data);
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void PrepareGrid()
		{
			Datagridunit.CreateIncludeColumn();
			// ***********************************************************************
			// ***********************************************************************
			Datagridunit.CreateTextBoxColumn(sqlvoterproduct.VoterNotionId, "ID", 1);
			Datagridunit.CreateTextBoxColumn(sqlvoterproduct.sqlproduct.ProductId, "Notion ID", 50);
			Datagridunit.CreateTextBoxColumn(sqlvoterproduct.sqlproduct.Description, "Marketing Notion", 180);
			Datagridunit.Freeze();

			Datagridunit.CreateTextBoxColumn_Date(sqlvoterproduct.DateRequested, "Date Requested");
			Datagridunit.CreateTextBoxColumn_Date(sqlvoterproduct.DateFilled, "Date Filled");
			Datagridunit.CreateDecimalColumn_Format(sqlvoterproduct.Quantity, "Quantity", 60, "N0");
			Datagridunit.CreateDecimalColumn_Format(sqlvoterproduct.UnitPrice, "Unit Price", 60, "N2");
			Datagridunit.CreateDecimalColumn_Format(sqlvoterproduct.Extension, "Extension", 60, "N2");

			Datagridunit.ActivateSummary_Total();
			Datagridunit.Height = 75;
		}
		// ***********************************************************************
		// ***********************************************************************
		public string PrepareGrid_Status(int intStatus)
		{
			switch (intStatus)
			{
				case 1:
					return "Requested";
				case 2:
					return "Installed";
				case 3:
					return "Removed";
				default:
					return "";
			}
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void PreparePanel()
		{
			PanelEdit.Width = 300;

			Layout = Layout_Ext_GridPanel;
			Layout.EventHandler_Activity = this.EventHandler_Activity;
			// ***********************************************************************
			ctlMarketingNotionType = Layout.CreateComboBox("Notion Type", 190, 0, null, sqlvoterproduct.ProductId, true);
			for (int i = 0; i < context.@global.sqlnotion.dtable.Rows.Count; i++)
			{
				context.@global.sqlnotion.GetData(i);
				ctlMarketingNotionType.Add(context.@global.sqlnotion.Description.Text, context.@global.sqlnotion.ProductId.Data);
				ctlMarketingNotionType.Sorted = true;
			}
			ctlDateRequested = Layout.CreateDateTimePicker("Requested", 190, sqlvoterproduct.DateRequested, true);
			ctlDateRequested.ShowCheckBox = false;
			ctlDateFilled = Layout.CreateDateTimePicker("Date Filled", 190, sqlvoterproduct.DateFilled, true);
			ctlDateFilled.ShowCheckBox = true;
			ctlDateFilled.Enabled = true;
			ctlDateFilled.RegisterValueChanged(new EventHandler(this.OnDateFilledCheckChanged));

			ctlQuantity = Layout.CreateDecimalBox("Quantity", 60, sqlvoterproduct.Quantity, 0);
			ctlPrice = Layout.CreateDecimalBox("Price", 60, sqlvoterproduct.UnitPrice, 2);
			ctlExtension = Layout.CreateDecimalBox("Extension", 60, sqlvoterproduct.Extension, 2);
			ctlExtension.ReadOnly = true;

			Layout.CreateTextBox("Note", 190, sqlvoterproduct.Note, true);
			// ***********************************************************************
			// ***********************************************************************
			ctlPrice.RegisterLeave(new EventHandler(this.OnLeave_Price));
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void PrepareTable()
		{
			sqlvoterproduct = (TrlCore_SqlTable_Legacy_VoterNotion)base.sqltable;
		}
		// ***********************************************************************
		public void SpecifyAdditionalTables(TrlCore_SqlTable_Voter sqlvoter)
		{
			this.sqlvoter = sqlvoter;
		}
	}
}
