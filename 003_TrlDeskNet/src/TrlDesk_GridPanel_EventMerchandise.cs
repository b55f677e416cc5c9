/*
 * Lists an event's merchandise items in a grid panel. New items are added by picking products in a
 * search dialog rather than by typing a row. OnClickNew copies each included product into a new
 * event-product row, skips products already on the event, and restores the earlier position when
 * nothing was added. PrepareTable binds sqleventnotion from the base table, and
 * SpecifyAdditionalTables supplies sqlevent, whose EventId ActionNew_SqlTable copies into new
 * rows. The edit panel leaves only the sequence editable; code, name, price, cost and image are
 * read-only.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_GridPanel_EventMerchandise : TrlDesk_GridPanel
	{
		ExtDesk_DecimalBox ctlCost;
		ExtDesk_DecimalBox ctlPrice;
		ExtDesk_IntegerBox ctlSequence;
		ExtDesk_PictureBox ctlImage;
		ExtDesk_TextBox ctlCode;
		ExtDesk_TextBox ctlName;

		public TrlCore.TrlCore_SqlTable_Event sqlevent ;
		/// <summary>
		/// The base sqltable, cast in PrepareTable; its sqlproduct holds the joined product's
		/// fields shown in the grid and panel.
		/// </summary>
		public TrlCore.TrlCore_SqlTable_EventProduct sqleventnotion;
	
		public TrlDesk_GridPanel_EventMerchandise(TrlCore.TrlCore_Context context)
			: base(context)
		{
			ShowButtonPrint = false;
			ShowButtonExport = false;
			DeleteMessage = "Selected item will be deleted.";
		}

		public override void ActionNew_SqlTable()
		{
			// Links each new item row to the current event.
			sqleventnotion.EventId.Data = sqlevent.EventId.Data;
		}

		public override void OnClickNew(object sender, EventArgs evArgs)
		{
			DataRow drow = null;
			TrlDesk_Compact_FindNotion formSearchrec;
			TrlCore_SqlTable_Product sqlnotion;
			bool SomeIncluded = false;

			formSearchrec = new TrlDesk_Compact_FindNotion(context, globalDesk.formMain);
			formSearchrec.LaunchAsModalDialog();
			try
			{
				// Cancel leaves the table untouched. sqlnotion is read inside try so the dialog's
				// table is taken before FreeResources runs.
				if (formSearchrec.DialogResult == DialogResult.Cancel)
					return;
				 sqlnotion = formSearchrec.sqlnotion;
			}
			finally
			{
				formSearchrec.FreeResources();
			}

			int stt;
			
			// Saves the current row position so Restore can return to it if no product gets added.
			sqleventnotion.Save(ref drow);

			for (int x = 0; x < sqlnotion.dtable.Rows.Count; x++)
			{
				stt = sqlnotion.GetData(x);

				// Rows whose GetData status is not 0 are skipped, and so are products without
				// Include checked.
				if (stt != 0)
					continue;

				if (sqlnotion.Include.Data == false)
					continue;

				// A hit on ProductId means the product is already on this event, so it is skipped,
				// keeping each product once per event.
				sqleventnotion.FindRow(sqleventnotion.ProductId, sqlnotion.ProductId.Data);

				if (sqleventnotion.drow != null)
					continue;

				ActionNew();

				// Product fields are copied into the joined product so the grid and panel show
				// them without a reload; SetData writes the row and SetPanelData refreshes the
				// edit panel.
				sqleventnotion.ProductId.Data = sqlnotion.ProductId.Data;
				sqleventnotion.sqlproduct.Code.Text = sqlnotion.Code.Text;
				sqleventnotion.sqlproduct.Description.Text = sqlnotion.Description.Text;
				sqleventnotion.sqlproduct.UnitPrice.Data = sqlnotion.UnitPrice.Data;
				sqleventnotion.sqlproduct.UnitCost.Data = sqlnotion.UnitCost.Data;
				sqleventnotion.sqlproduct.Image_Will_Retire_this_PRH.SetImage(sqlnotion.Image_Will_Retire_this_PRH.GetImage());
				sqleventnotion.SetData();
				SetPanelData();
				SomeIncluded = true;
			}

			if (SomeIncluded == false)
				sqleventnotion.Restore(ref drow);

		}

		public override void PrepareGrid()
		{
			Datagridunit.CreateTextBoxColumn(sqleventnotion.EventProductId, "ID", 25);
			Datagridunit.CreateTextBoxColumn(sqleventnotion.Sequence, "Seq- uence", 1);
			Datagridunit.CreateTextBoxColumn(sqleventnotion.ProductId, "Notion ID", 1);
			Datagridunit.CreateTextBoxColumn(sqleventnotion.sqlproduct.sqlproducttype.Description, "Merchandise Type", 75);
			Datagridunit.CreateTextBoxColumn(sqleventnotion.sqlproduct.Code, "Code", 60);
			Datagridunit.CreateTextBoxColumn(sqleventnotion.sqlproduct.Description, "Name", 180);
			Datagridunit.CreateTextBoxColumn(sqleventnotion.sqlproduct.Capacity, "Capacity", 50);
			Datagridunit.CreateTextBoxColumn(sqleventnotion.sqlproduct.MaxOrderQuantity, "Max Order Quantity", 50);
			Datagridunit.CreateTextBoxColumn_Format2(sqleventnotion.sqlproduct.UnitPrice, "Price", 60);
			Datagridunit.CreateTextBoxColumn_Format2(sqleventnotion.sqlproduct.UnitCost, "Cost", 60);
		}

		public override void PreparePanel()
		{
			ExtDesk_GroupBox ctlgb1;
			ExtDesk_GroupBox ctlgb2;  // Image
			ExtDesk_Layout Layout = Layout_Ext_GridPanel;

			PanelEdit.Visible = true;
			PanelEdit.Width = 320;

			// Label width starts at 90 and is cut to 70 inside the first group.
			Layout.intLabelWidth = 90;

			Layout.Initializing = true;

			Layout.x = Layout.x + 5;
			Layout.y = Layout.y + 5;

			Layout.EventHandler_Activity = EventHandler_Activity;

			Layout.OpenSection();
			Layout.OpenColumn();
			ctlgb1 = Layout.OpenGroup();
				
			// Narrower labels for the sequence, code, name, price and cost fields.
			Layout.intLabelWidth = Layout.intLabelWidth - 20;
			ctlSequence = Layout.CreateIntegerBox("Sequence", 100, sqleventnotion.Sequence);

			ctlCode = Layout.CreateTextBox("Code", 180, sqleventnotion.sqlproduct.Code, true);
			ctlCode.ReadOnly = true;
			ctlName = Layout.CreateTextBox("Name", 180, sqleventnotion.sqlproduct.Description, true);
			ctlName.ReadOnly = true;

			ctlPrice = Layout.CreateDecimalBox("Price", 100, sqleventnotion.sqlproduct.UnitPrice, 2);
			ctlPrice.ReadOnly = true;
			ctlCost = Layout.CreateDecimalBox("Cost", 100, sqleventnotion.sqlproduct.UnitCost, 2);
			ctlCost.ReadOnly = true;
			Layout.CloseGroup();

			ctlgb2 = Layout.OpenGroup();

			// Bound to the product image; Zoom scales it to fit the box while keeping its
			// proportions.
			ctlImage = Layout.CreatePictureBox(260, 180, sqleventnotion.sqlproduct.Image_Will_Retire_this_PRH);
			ctlImage.SizeMode = PictureBoxSizeMode.Zoom;

			Layout.CloseGroup();

			Layout.SyncWidths(ctlgb1, ctlgb2);

			Layout.CloseColumn();
			Layout.CloseSection();

			// Binding runs after all bound controls have been created.
			Layout_Ext_GridPanel.BindDisplay();

			Layout.Initializing = false;
		}

		public override void PrepareTable()
		{
			sqleventnotion = (TrlCore.TrlCore_SqlTable_EventProduct)sqltable;
		}

		public void SpecifyAdditionalTables(TrlCore.TrlCore_SqlTable_Event sqlevent)
		{
			this.sqlevent = sqlevent;
		}
	}
}
