using System.Windows.Forms;

using ExtCore;


namespace ExtDeskNet
{
	public class ExtDesk_Card_UpdateHeader : ExtDesk_Panel_Card
	{
		private ExtCore_SqlTable_UpdateHeader sqlupdateheader { get; set; }

		public ExtDesk_RichTextBox RichTextBoxText;

		private ExtDesk_DataGridUnit_UpdateDetail Datagridupdatedetail;

		private ExtDesk_Panel_UpdateDetail Panelupdatedetail;

		private ExtCore_SqlTable_UpdateDetail sqlupdatedetail;

		public ExtDesk_Card_UpdateHeader(
			ExtCore_Context context,
			ExtDesk_Panel_Form panelformCreator)
			: base(context, panelformCreator)
		{
			WindowId                = 52127;
			WindowPreferenceVersion = 1;

			IncludeTabControl = true;
			
			ShowSaveButton = false;
			ShowCancelButton = true;
			ShowDeleteButton = false;
			ShowPrintButton = false;
			ShowSaveAndCloseButton = false;

			sqlupdateheader   = new ExtCore_SqlTable_UpdateHeader(context);
			sqltable        = sqlupdateheader; 
		} //*** ExtDesk_Card_UpdateHeader() ***//


		//-------------------------------------------------------------------------
		// Create the Detail page
		//-------------------------------------------------------------------------
		public void CreatePage_Detail()
		{
			ExtDesk_TabPage tabpage = CreateTabPage("Detail");

			Panelupdatedetail = new ExtDesk_Panel_UpdateDetail(context);
			tabpage.PlacePanel(Panelupdatedetail);

			Panelupdatedetail.DataGridUnitUpdateDetail = Datagridupdatedetail;
			Panelupdatedetail.sqlupdatedetail = sqlupdatedetail;
			Panelupdatedetail.Prepare();
		} //*** CreatePage_Detail() ***//



		//-------------------------------------------------------------------------
		// Prepare
		//-------------------------------------------------------------------------
		protected override void PrepareControls(
			ExtDesk_Panel panel,
			ExtDesk_Layout layout)
		{
			layout.OpenColumn();
			layout.x += 5;
				ExtDesk_GroupBox groupbox = layout.OpenGroup("");

					layout.CreateInfoBox("Update Header Id", 100, sqlupdateheader.UpdateHeaderKey);
					layout.CreateInfoBox("Table", 200, sqlupdateheader.SqlTableName);
					layout.CreateInfoBox("Operation", 200, sqlupdateheader.Operation);
					layout.CreateInfoBox("Row", 100, sqlupdateheader.RowKey);

				layout.CloseGroup();
			layout.CloseColumn();

			layout.OpenColumn();
			
				ExtDesk_GroupBox groupbox2 = layout.OpenGroup("");

				layout.CloseGroup();
			layout.CloseColumn();

			layout.SyncHeights(groupbox, groupbox2);

			CreatePage_Detail();

			BindDisplay();

			Text = $"Update Header {sqlupdateheader.UpdateHeaderKey.Data}";
		} //*** PrepareControls() ***//


		public override int Read(int intId)
		{
			context.global.LoadTables();

			sqlupdateheader.SelectColumn(sqlupdateheader.UpdateHeaderKey);
			sqlupdateheader.SelectColumn(sqlupdateheader.UpdateTransactionKey);
			sqlupdateheader.SelectColumn(sqlupdateheader.SqlTableName);
			sqlupdateheader.SelectColumn(sqlupdateheader.Operation);
			sqlupdateheader.SelectColumn(sqlupdateheader.RowKey);
			sqlupdateheader.CreateDataTable();

			Datagridupdatedetail = new ExtDesk_DataGridUnit_UpdateDetail(context);
			Datagridupdatedetail.Prepare();

			sqlupdatedetail = Datagridupdatedetail.sqlupdatedetail;

			if (intId == 0)
			{
				return 0;
			}

			SqlGroupOpen();

			ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlupdateheader, sqlupdateheader.SelectID_New(parm));
			SqlGroupRead(sqlupdatedetail, sqlupdatedetail.SelectRowsForHeader(parm));

			SqlGroupClose();

			sqlupdateheader.RecordIDLarge = sqlupdateheader.UpdateHeaderKey.Data;
			sqlupdateheader.RecordID      = (int)sqlupdateheader.RecordIDLarge;

			if (sqlupdateheader.UpdateHeaderKey.Data != intId)
			{
				throw new ExtCore_Exception(
					"Key Mismatch");
			}

			int result = 0;

			if (sqlupdateheader.dtable.Rows.Count == 0)
			{
				MessageBox.Show($"Session key {intId} not found.");

				result = 1;
			}

			ExtCore_SqlTable table = context.global.GetTable(sqlupdateheader.SqlTableName.Text);

			if (table != null)
			{
				sqlupdatedetail.CompleteTable(table);
			}

			return result;
		} //*** Read() ***//

	} //*** class ExtDesk_Card_UpdateHeader ***//
}
