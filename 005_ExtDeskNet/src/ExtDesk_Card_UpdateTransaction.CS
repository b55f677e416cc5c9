using System;
using System.Windows.Forms;

using ExtCore;


namespace ExtDeskNet
{
	public class ExtDesk_Card_UpdateTransaction : ExtDesk_Panel_Card
	{
		public ExtDesk_DataGridUnit_UpdateHeader Datagridupdateheader;

		private ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction { get; set; }

		public ExtCore_SqlTable_UpdateHeader sqlupdateheader;

		public ExtDesk_Compact_UpdateHeader Panelupdateheader;

		private ExtDesk_TextBox TextboxRollback;
		
		private ExtDesk_Button ButtonRollback;
		
		public ExtDesk_Card_UpdateTransaction(
			ExtCore_Context context,
			ExtDesk_Panel_Form panelformCreator)
			: base(context, panelformCreator)
		{
			WindowId                = 52128;
			WindowPreferenceVersion = 1;

			IncludeTabControl = true;

			ShowSaveButton = false;
			ShowCancelButton = true;
			ShowDeleteButton = false;
			ShowPrintButton = false;
			ShowSaveAndCloseButton = false;

			sqlupdatetransaction   = new ExtCore_SqlTable_UpdateTransaction(context);
			sqltable        = sqlupdatetransaction; 
		} //*** ExtDesk_Card_UpdateTransaction() ***//


		//-------------------------------------------------------------------------
		// Create the Rows page
		//-------------------------------------------------------------------------
		public void CreatePage_Rows()
		{
			CreateTabPage("Rows").PlacePanel(Datagridupdateheader);
		} //*** CreatePage_Rows() ***//


		public void OnClickRollback(object sender, EventArgs evArgs)
		{
			var dlg = new ExtDesk_Compact_RollbackTransaction(context, this);

			dlg.sqlupdatetransaction = sqlupdatetransaction;

			if (dlg.LaunchAsModalDialog() == DialogResult.OK)
			{
				ButtonRollback.Enabled = false;
			}

			dlg.FreeResources();
		} //*** OnClickRollback() ***//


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

					layout.CreateInfoBox("Transaction Key", 100, sqlupdatetransaction.UpdateTransactionKey);
					layout.CreateInfoBox("Description", 200, sqlupdatetransaction.Description);
					layout.CreateInfoBox("Transaction Type", 100, 100);
					layout.CreateInfoBox("Time", 150, sqlupdatetransaction.UpdateTime);
					layout.CreateInfoBox("Reference Type", 100, sqlupdatetransaction.ReferenceType);
					layout.CreateInfoBox("Reference Key", 100, sqlupdatetransaction.ReferenceKey);
					TextboxRollback = layout.CreateInfoBox("Rollback Key", 100, sqlupdatetransaction.RollbackTransactionKey);

				layout.CloseGroup();
			layout.CloseColumn();

			CreatePage_Rows();

			BindDisplay();

			Text = $"Update Transaction {sqlupdatetransaction.UpdateTransactionKey.Data}";

			ButtonRollback = CreateControlButton("Rollback", OnClickRollback);

			if (sqlupdatetransaction.RollbackTransactionKey.Data != 0)
			{
				ButtonRollback.Enabled = false;
			}
		} //*** PrepareControls() ***//


		public override int Read(int intId)
		{
			sqlupdatetransaction.SelectColumn(sqlupdatetransaction.UpdateTransactionKey);
			sqlupdatetransaction.SelectColumn(sqlupdatetransaction.RollbackTransactionKey);
			sqlupdatetransaction.SelectColumn(sqlupdatetransaction.Description);
			sqlupdatetransaction.SelectColumn(sqlupdatetransaction.UpdateTime);
			sqlupdatetransaction.SelectColumn(sqlupdatetransaction.ReferenceType);
			sqlupdatetransaction.SelectColumn(sqlupdatetransaction.ReferenceKey);
			sqlupdatetransaction.SelectColumn(sqlupdatetransaction.Status);
			sqlupdatetransaction.CreateDataTable();

			Datagridupdateheader = new ExtDesk_DataGridUnit_UpdateHeader(context);
			Datagridupdateheader.SpecifyOwner(this);
			Datagridupdateheader.Prepare();

			sqlupdateheader = Datagridupdateheader.sqlupdateheader;

			if (intId == 0)
			{
				return 0;
			}

			SqlGroupOpen();

			ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlupdatetransaction, sqlupdatetransaction.SelectID_New(parm));
			SqlGroupRead(sqlupdateheader, sqlupdateheader.SelectRowsForTransaction(parm));

			SqlGroupClose();

			sqlupdatetransaction.RecordIDLarge = sqlupdatetransaction.UpdateTransactionKey.Data;
			sqlupdatetransaction.RecordID      = (int)sqlupdatetransaction.RecordIDLarge;

			if (sqlupdatetransaction.UpdateTransactionKey.Data != intId)
			{
				throw new ExtCore_Exception(
					"Key Mismatch - " + sqlupdatetransaction.UpdateTransactionKey.Data.ToString() + ", " + intId.ToString());
			}

			int result = 0;

			if (sqlupdatetransaction.dtable.Rows.Count == 0)
			{
				MessageBox.Show($"Update Transaction key {intId} not found.");

				result = 1;
			}

			if (context.global.TableList == null)
			{
				context.global.LoadTables();
			}

			sqlupdateheader.CompleteTable();

			return result;
		} //*** Read() ***//

	} //*** class ExtDesk_Card_UpdateTransaction ***//
}
