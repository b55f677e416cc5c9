using System;
using System.Data;
using System.Windows.Forms;

using ExtCore;


namespace ExtDeskNet
{
	public class ExtDesk_Card_Session : ExtDesk_Panel_Card
	{
		private ExtDesk_DataGridUnit_UpdateTransaction Datagridupdatetransaction { get; set; }

		private ExtCore_SqlTable_UserSession sqlusersession { get; set; }

		private ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction { get; set; }

		public ExtDesk_Card_Session(
			ExtCore_Context context,
			ExtDesk_Panel_Form panelformCreator)
			: base(context, panelformCreator)
		{
			WindowId                = 52123;
			WindowPreferenceVersion = 1;
			
			IncludeTabControl = true;

			ShowCancelButton = true;
			ShowDeleteButton = false;
			ShowPrintButton = false;
			ShowSaveButton = false;
			ShowSaveAndCloseButton = false;

			//
			// Specify that the file menu should be shown.
			//
			EnableMenuFile = true;

			sqlusersession   = (ExtCore_SqlTable_UserSession)context.global.SessionTableClassTemplate.CreateNewInstance();
			sqltable        = sqlusersession;
		} //*** ExtDesk_Card_Session() ***//



		//
		// Create the Transactions tab page.  It doesn't return anything.
		// RegisterBuildPage specifies a event handler (aka "callback") that will create the components
		// on the tab page only when the tab page is rendered.  The goal here is to prevent doing
		// stuff like SQL to make the components when the card is created; we do the stuff only when the
		// person wants to see it.
		//
		public void CreatePage_Transactions()
		{
			CreateTabPage(
				"Transactions").RegisterBuildPage(
					new ExtDesk_Delegate_TabPage(
						CreatePage_Transactions_BuildPage));

		} //*** CreatePage_Transactions() ***//


		//
		// The event handler for CreatePage_Transactions.  This contains the SQL statements that will issue when
		// the tab page is rendered.
		//
		public void CreatePage_Transactions_BuildPage(ExtDesk_TabPage tabpage)
		{
			sqlupdatetransaction.AltWhere(sqlupdatetransaction.SessionKey, "=", sqlusersession.SessionKey.Data);
			sqlupdatetransaction.SetOrder(sqlupdatetransaction.UpdateTransactionKey);
			sqlupdatetransaction.SqlLoad();

			tabpage.PlacePanel(Datagridupdatetransaction);

			Datagridupdatetransaction.SpecifyOwner(this);
			Datagridupdatetransaction.SetCaptionWithCount("Transactions");
		} //*** CreatePage_Transactions_BuildPage() ***//

		

		public void OnClickRollback(object sender, EventArgs evArgs)
		{
			string                   str;
			int                      countFail;
			int                      countSuccess;
			int                      countProcessed;
			int                      countIncluded = 0;
			ExtCore_SqlConn          sqlconn;

			str = "SybeTro will attempt to roll back all included transactions in this session, reversing all update activity.  Do you wish to proceed?";

			if (ExtDesk_MessageBox.VerifyIntent(this, str) == System.Windows.Forms.DialogResult.Cancel)
			{
				return;
			}


			for (int i = sqlupdatetransaction.dtable.Rows.Count - 1; i >= 0; i--)
			{
				sqlupdatetransaction.GetData(i);
				if (sqlupdatetransaction.Include.Data)
				{
					countIncluded++;
				}
			}

			countFail       = 0;
			countSuccess    = 0;
			countProcessed  = 0;

			str  = "Are you absolutely sure?  ";
			str += countIncluded.ToString();
			str += " transactions may be rolled back.";

			if (ExtDesk_MessageBox.VerifyIntent(this, str) == System.Windows.Forms.DialogResult.Cancel)
			{
				return;
			}

			//
			// Open the safety door.  Set the developer thing to Yes, otherwise there's an
			// error trying to go past production.
			//
			sqlconn = null;
			bool saveDeveloper = context.global.Developer;
			context.global.Developer = true;
			try
			{
				sqlconn = OpenBulkConnection(context.global.sqldatabasePrimary, $"Rollback user session: {sqlusersession.SessionKey.Data}");

				if (sqlconn == null)
				{
					return;
				}
			}
			finally
			{
				context.global.Developer = saveDeveloper;
			}

			//
			// Go through the updates, be thorough, keep track of stuff.
			//
			try
			{
				ProgressOpen(sqlupdatetransaction.dtable.ActiveRowCount);

				try
				{
					for (int i = sqlupdatetransaction.dtable.Rows.Count - 1; i >= 0; i--)
					{
						sqlupdatetransaction.GetData(i);
						countProcessed++;

						ProgressStep();
						if (ProgressCancel) break;

						str = $"Rolling back transactions -- {countProcessed} transactions processed, {countSuccess} transactions rolled back.";
						ProgressMessage(str);

						if (sqlupdatetransaction.Include.Data && sqlupdatetransaction.Status.Data == 0)
						{
							str = sqlupdatetransaction.Rollback_CallSQLProcedure(sqlconn, true);

							if (str == null)
							{
								sqlupdatetransaction.Status.Data = 1;
								sqlupdatetransaction.SetData();
								countSuccess++;
							}
							else
							{
								countFail++;
							}
						}
					}
				}
				finally
				{
					ProgressClose();
				}
			}
			finally
			{
				sqlconn.Close();
			}


			//
			// Report what got rolled back.
			//
			str = $"{countSuccess} transactions rolled back.";

			if (countFail != 0)
			{
				str += $"  Unable to rollback {countFail} transactions -- ";
				str += "subsequent update activity may have prevented successful rollbacks.";
			}

			MessageBox.Show(str);
		} //*** OnClickRollback ***//


		//-------------------------------------------------------------------------
		// Prepare the controls (aka "the meat")
		//-------------------------------------------------------------------------
		protected override void PrepareControls(
			ExtDesk_Panel panel,
			ExtDesk_Layout layout)
		{
			SetSizeAbsolute(800, 600);

			layout.OpenSection();

				layout.OpenColumn();
				layout.x += 5;
					ExtDesk_GroupBox groupbox = layout.OpenGroup("");

						layout.CreateInfoBox("Session Id", 100, sqlusersession.SessionKey);
						layout.CreateInfoBox("Voter Id", 100, sqlusersession.UserId);
						layout.CreateInfoBox("Name", 200, sqlusersession.sqluser.UserName);

					layout.CloseGroup();
				layout.CloseColumn();

				layout.OpenColumn();
				
					ExtDesk_GroupBox groupbox2 = layout.OpenGroup("");

						layout.CreateInfoBox("Login Time", 100, sqlusersession.LoginTime);
						layout.CreateInfoBox("Logoff Time", 100, sqlusersession.LogoffTime);

					layout.CloseGroup();
				layout.CloseColumn();

				layout.SyncHeights(groupbox, groupbox2);

			layout.CloseSection();

				layout.OpenSection();

				layout.OpenColumn();
				layout.x += 5;

					groupbox2 = layout.OpenGroup("Device Access");

						layout.CreateInfoBox("Token Lifetime", 225, sqlusersession.JwtRefreshTokenExpiresUtc);
						layout.CreateCheckBox("Revoked", 225, sqlusersession.JwtRevoked);

					layout.CloseGroup();

				layout.CloseColumn();

			layout.CloseSection();

			CreatePage_Transactions();

			BindDisplay();

			Text = $"Session {sqlusersession.SessionKey.Data}";

			if (context.global.TableList == null)
			{
				context.global.LoadTables();
			}
		} //*** PrepareControls() ***//


		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			menufile.Add("Rollback", OnClickRollback);

			menufile.Add("Cancel", OnClickCancel);
		} //*** PrepareMenu_File() ***//


		public override int Read(int intId)
		{
			sqlusersession.JoinOuter_User();

			sqlusersession.SelectColumn(sqlusersession.LoginTime);
			sqlusersession.SelectColumn(sqlusersession.LogoffTime);
			sqlusersession.SelectColumn(sqlusersession.JwtRefreshTokenExpiresUtc);
			sqlusersession.SelectColumn(sqlusersession.JwtRevoked);

			sqlusersession.SelectColumn(sqlusersession.SessionKey);
			sqlusersession.SelectColumn(sqlusersession.UserId);
			sqlusersession.SelectColumn(sqlusersession.sqluser.UserName);

			sqlusersession.CreateDataTable();

			Datagridupdatetransaction = new ExtDesk_DataGridUnit_UpdateTransaction(context);
			Datagridupdatetransaction.panelformOwner = this;
			Datagridupdatetransaction.Prepare();

			sqlupdatetransaction = Datagridupdatetransaction.sqlupdatetransaction;

			if (intId == 0)
			{
				return 0;
			}

			SqlGroupOpen();

			ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlusersession, sqlusersession.SelectID_New(parm));

			SqlGroupClose();

			sqlusersession.RecordIDLarge = sqlusersession.SessionKey.Data;
			sqlusersession.RecordID      = (int)sqlusersession.RecordIDLarge;

			if (sqlusersession.SessionKey.Data != intId)
			{
				throw new ExtCore_Exception(
					"Session Key Mismatch");
			}

			int result = 0;

			if (sqlusersession.dtable.Rows.Count == 0)
			{
				MessageBox.Show($"Session key {intId} not found.");

				result = 1;
			}

			return result;
		} //*** Read() ***//

	} //*** class ExtDesk_Card_Session ***//
}
