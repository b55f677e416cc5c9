using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
	//	SECTION {16F3F6EB-BC84-47df-A7BA-57DC2B8B1B64}
	public partial class TrlDesk_List_Voter
		: TrlDesk_Panel_List {

		public void OnClickRefreshRegistered_BirthDate(object sender, EventArgs evArgs) {
			int		status;
			int	countUpdated = 0;
			string	strMessage;
			String	strTransactionMessage;

			ExtCore_SqlConn rcNested = null;
			ExtCore_SqlConn rcJoin = null;

			if (sqlvoter.ViewRowCount == 0) {
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}

			TrlCore_SqlTable_Voter	sqliteVoterOld = new TrlCore_SqlTable_Voter(context);
			sqliteVoterOld.JoinOuter_HomeAddress_IfNormalized();

			strMessage = "";
			strMessage += context.global.VoterTitle + " Birth Date information will be refreshed based upon LA state's old registered " + context.global.VoterTitle.ToLower() + " database. ";
			strMessage += " Do you wish to proceed?";

			DialogResult	dlgresult;
			dlgresult = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
			if (dlgresult == DialogResult.Cancel)
				return;

			switch (context.global.sqlcommitteeLogon.State.Text) {
			case "LA":
				sqliteVoterOld.sqldatabase = new TrlDesk_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_Other, "legacy-voters.example", 43695, "TrailBlazer.USA.Louisiana_v1");
				break;
			default:
				MessageBox.Show("For LA only, using old LA database to get birth dates");
				return;
			} //	switch

			rcJoin = sqliteVoterOld.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.CountyCode);
			sqlvoter.EnsureSelected(sqlvoter.BirthDate);
			sqlvoter.EnsureDataPresentClose();

			sqliteVoterOld.SelectColumn(sqliteVoterOld.ContactId);
			sqliteVoterOld.SelectColumn(sqliteVoterOld.VoterNumber);
			sqliteVoterOld.SelectColumn(sqliteVoterOld.sqladdressHome.CountyCode);
			sqliteVoterOld.SelectColumn(sqliteVoterOld.BirthDate);
			sqliteVoterOld.CreateDataTable();

			ProgressOpen(sqlvoter.ViewRowCount);
			try {
				for (int rownum = 0 ; rownum < sqlvoter.ViewRowCount ; rownum++) {
					sqlvoter.GetDataThruView(rownum);

					ProgressStep();
					if (ProgressForm.Cancel) {
						break;
					}

					if (sqlvoter.RowIncluded == false)
						continue;

					strMessage = "Refreshing " + context.global.VoterTitlePlural;
					strMessage += " -- " + rownum.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed";
					strMessage += ", " + countUpdated.ToString() + " updates occurred.";
					ProgressMessage(strMessage);

					//	Match voter by SOS voter number!
					if (sqlvoter.VoterNumber.Text == "")
						continue;

					sqliteVoterOld.Conditional = true;

					switch (context.global.sqlcommitteeLogon.State.Text) {
					case "MN":
						status = sqliteVoterOld.ReadBySOS(rcJoin, sqlvoter.VoterNumber.Text);
						break;

					case "MO":
						status = sqliteVoterOld.ReadBySOSCounty(rcJoin, sqlvoter.VoterNumber.Text, sqlvoter.sqladdressHome.County.Text);
						break;

					case "LA":
						status = sqliteVoterOld.ReadBySOSCountyCode(rcJoin, sqlvoter.VoterNumber.Text, sqlvoter.sqladdressHome.CountyCode.Text);
						break;

					default:
						status = 1;
						throw new ExtCore_Exception("Not a state we can refresh.");
					} //	switch
					if (status != 0)
						continue;

					sqlvoter.BirthDate.AssignIfDifferent(sqliteVoterOld.BirthDate);

					//	Did the join update anything
					if (sqlvoter.IsModified() == false)
						continue;

					//	Start transaction for audit-trail
					strTransactionMessage = "Refresh Birth Date for Registered " + context.global.VoterTitle;
					strTransactionMessage += ": " + sqlvoter.GetDescription();
					sqlvoter.BeginAuditTran(ref rcNested, sqlvoter.TableId, sqlvoter.ContactId.Data, strTransactionMessage);

					//	Refresh the database (reload from old db)
					sqlvoter.SqlUpdate(rcNested, sqlvoter.ContactId.Data);

					sqlvoter.SetData();

					sqlvoter.CommitAuditTran(ref rcNested);

					countUpdated++;
				} //	for
			} finally {
				ProgressClose();
				rcJoin.Close();
			}

			strMessage = "Refresh operation complete, " + countUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
			ExtCore_Util.DisplayResult(context, this, strMessage);
		}	//	OnClickRefreshRegistered_BirthDate


		public void OnClickRefreshRegisteredAdHoc(object sender, EventArgs evArgs) {
			if (sqlvoter.ViewRowCount == 0) {
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}

			TrlDesk_Compact_RefreshRegisteredAdHoc dia = new TrlDesk_Compact_RefreshRegisteredAdHoc(context, this);
			dia.sqlvoter = sqlvoter;
			dia.LaunchAsModalDialog();
			dia.FreeResources();
		} //	OnClickRefreshRegisteredAdHoc


		public void OnClickRefreshRegisteredFull(object sender, EventArgs evArgs) {
			TrlDesk_Compact_RefreshRegisteredFull dia = new TrlDesk_Compact_RefreshRegisteredFull(context, this);
			dia.LaunchAsModalDialog();
			dia.FreeResources();
		} //	OnClickRefreshRegisteredFull


		public void OnClickRestoreDeleted(object sender, EventArgs evArgs) {
			TrlCore_VoterDelete		process;
			int		count = 0;	//	count of rows recovered
			int		countOfRowsToRecover = 0;
			string	strMessage;
			System.Text.StringBuilder	summary = new StringBuilder(250);

			if (sqlvoter.ViewRowCount == 0) {
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}

			for (int rowIndex = 0 ; rowIndex < sqlvoter.ViewRowCount ; rowIndex++) {
				sqlvoter.GetDataThruView(rowIndex);
				if (sqlvoter.DeleteDate.NullValue == false)
					countOfRowsToRecover++;
			} //	for rowIndex

			DialogResult result;
			strMessage = countOfRowsToRecover.ToString();
			strMessage += " " + context.global.VoterTitlePlural + " will be restored.  Do you wish to proceed?";
			result = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
			if (result == DialogResult.Cancel)
				return;

			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.LastName);
			sqlvoter.EnsureSelected(sqlvoter.FirstName);
			sqlvoter.EnsureSelected(sqlvoter.MiddleName);
			sqlvoter.EnsureSelected(sqlvoter.UserId);
			sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
			sqlvoter.EnsureDataPresentClose();
			if (sqlvoter.EnsureDataPresentCancelled)
				return;

			process = new TrlCore_VoterDelete(context);
			ProgressOpen(sqlvoter.ViewRowCount);
			string strNumRows = ExtCore_Int32.GetFormatted(context, sqlvoter.ViewRowCount);	//	using commas
			try {
				ExtCore_SqlConn rc = OpenBulkConnection(sqlvoter.sqldatabase, "Restore deleted " + context.global.VoterTitlePlural.ToLower());
				if (rc == null)
					return;
				try {
					for (int rownum = 0 ; rownum < sqlvoter.ViewRowCount ; rownum++) {
						sqlvoter.GetDataThruView(rownum);

						ProgressStep();
						if (ProgressCancel)
							break;

						if (sqlvoter.RowIncluded == false)
							continue;

						if (sqlvoter.DeleteDate.NullValue)
							continue;

						ProgressMessage("Restoring " + sqlvoter.GetDescription());
						SqlResult sqlresult = ExtDesk_SqlRecovery.Execute(context, this, rc, delegate (ExtCore_SqlConn sqlconn) {
							sqlvoter.BeginAuditTran(sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Restore " + context.global.VoterTitle.ToLower() + " : " + sqlvoter.GetDescription());
							sqlvoter.ResetModifiedFlags();
							sqlvoter.DeleteDate.SetNull();	//	set to null for restore
							sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
							sqlvoter.CommitAuditTran(sqlconn);
							sqlvoter.SetData();
							return SqlResult.OK;
						});

						//	The only thing left is canceled or out-of-disk-space problem
						if (sqlresult == SqlResult.Fail) {
							break;
						} //	if sqlresult

						//	Increment number of recovered rows
						count++;
					} //	for rownum
				} finally {
					rc.Close();
				}
			} finally {
				ProgressClose();
			}

			ExtCore_Util.DisplayResult(context, this, ExtCore_Int32.GetFormatted(context, count) + " " + context.global.VoterTitlePlural + " restored.");
		} //	OnClickRestoreDeleted


		public void OnClickSelectRandomRows(object sender, EventArgs evArgs) {
			if (sqlvoter.ViewRowCount == 0) {
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}

			//	Launch Compact
			TrlDesk_Compact_SelectRandomVoterFromList	compact = new TrlDesk_Compact_SelectRandomVoterFromList(context, this);
			compact.IntTotal = sqlvoter.dtable.Rows.Count;
			compact.LaunchAsModalDialog();

			//	Cancel or Okay
			int	limit;
			Random rnd;
			try {
				if (compact.DialogResult == DialogResult.Cancel)
					return;
				DataGridUnit.ExcludeAll();

				//	Create random object
				rnd = new Random();

				limit = compact.ctlLimit.Data;
			} finally {
				compact.FreeResources();
			}

			//	Safeguard against too many required
			if (limit > sqlvoter.dtable.Rows.Count) limit = sqlvoter.dtable.Rows.Count;

			//	Do update
			int count = 0;
			int loopCount = 0;
			while (count < limit) {
				if (loopCount >= limit) {
					break;
				}

				int randomNum = rnd.Next(sqlvoter.dtable.Rows.Count);
				DataRow sqlRow = sqlvoter.dtable.Rows[randomNum];
				if (sqlRow.RowState == DataRowState.Deleted) {
					continue;
				}
				bool include = (bool)sqlRow[sqlvoter.Include.DataTableCol];
				if (include) {
					loopCount++;
					continue;
				}

				ExtCore_Console.WriteLine(context, "Random=" + randomNum.ToString() + " count=" + count.ToString());
				sqlRow[sqlvoter.Include.DataTableCol] = true;
				count++;
			} //	while do

			DataGridUnit.PrepareSummaryGrid_Calculate();
			MessageBox.Show("Random " + count.ToString() + " was selected from a limit of, " + limit.ToString());
		} //	OnClickSelectRandomRows


		public void OnClickSendSMS(object sender, EventArgs evArgs) {
			TrlDesk_Card_SmsCampaign dia;
			Boolean	sendsms = false;

			dia = new TrlDesk_Card_SmsCampaign(context, this);
			dia.sqlvoter = sqlvoter;
			dia.LaunchAsModalDialog();
			dia.FreeResources();
		} //	OnClickSendSMS


		public void OnClickSetAKRegisteredVoterId(object sender, EventArgs evArgs) {
			int		status;
			int		countUpdated = 0;
			string	strMessage;
			string	strTransactionMessage;
			TrlCore_VoterMergeTable_NameAddress	voterMerge;

			ExtCore_SqlConn		rcTransaction = null;
			ExtCore_SqlConn		rcJoin = null;

			if (sqlvoter.ViewRowCount == 0) {
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}

			TrlCore_SqlTable_Voter	sqlvoterDupl = new TrlCore_SqlTable_Voter(context);
			sqlvoterDupl.JoinOuter_HomeAddress();

			strMessage = "";
			strMessage += "Using name and address information, Trail Blazer will attempt to find and set the Alaska registered voter id for all included " + context.global.VoterTitlePlural.ToLower() + " in the current list.";
			strMessage += "  Do you wish to proceed?";

			DialogResult	dlgresult;
			dlgresult = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
			if (dlgresult == DialogResult.Cancel)
				return;

			sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSAAlaska;
			rcJoin = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
			sqlvoter.EnsureSelected(sqlvoter.LastName);
			sqlvoter.EnsureSelected(sqlvoter.FirstName);
			sqlvoter.EnsureSelected(sqlvoter.MiddleName);
			sqlvoter.EnsureSelected(sqlvoter.NickName);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street3);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
			sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
			sqlvoter.EnsureSelected(sqlvoter.BirthDate);
			sqlvoter.EnsureDataPresentClose();

			//	Compare by address, include ID exclusion clause
			sqlvoter.sqladdress = sqlvoter.sqladdressHome;
			sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;
			voterMerge = new TrlCore_VoterMergeTable_NameAddress_Home(context);
			voterMerge.sqlvoter = sqlvoter;
			voterMerge.sqlvoterDupl = sqlvoterDupl;

			sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.LastName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.FirstName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.MiddleName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.NickName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street2);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street3);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.ZipCode);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumber);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.BirthDate);
			sqlvoterDupl.CreateDataTable();

			ProgressOpen(sqlvoter.ViewRowCount);
			try {
				for (int rownum = 0 ; rownum < sqlvoter.ViewRowCount ; rownum++) {
					sqlvoter.GetDataThruView(rownum);

					ProgressStep();
					if (ProgressForm.Cancel) {
						break;
					}

					if (sqlvoter.RowIncluded == false)
						continue;

					strMessage = "Find/set registered voter id";
					strMessage += " -- " + rownum.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed";
					strMessage += ", " + countUpdated.ToString() + " updates occurred.";
					ProgressMessage(strMessage);

					//	Only empty voter numbers
					if (sqlvoter.VoterNumber.Text != "")
						continue;

					//	Try to merge
					status = voterMerge.ReadDuplicate(rcTransaction);
					if (status != 0)
						continue;

					sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;

					//	Start transaction for audit-trail
					strTransactionMessage = "Set Registered Voter ID: " + sqlvoter.GetDescription();
					sqlvoter.BeginAuditTran(ref rcTransaction, sqlvoter.TableId, sqlvoter.ContactId.Data, strTransactionMessage);

					//	Update the database
					sqlvoter.SqlUpdate(rcTransaction, sqlvoter.ContactId.Data);

					sqlvoter.SetData();

					sqlvoter.CommitAuditTran(ref rcTransaction);

					countUpdated++;
				} //	for rownum
			} finally {
				ProgressClose();
				rcJoin.Close();
				sqlvoter.sqladdress = null;
			}

			strMessage = "Find/set registered voter id operation complete, " + countUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
			ExtCore_Util.DisplayResult(context, this, strMessage);
		}	//	OnClickSetAKRegisteredVoterId



		public void OnClickSetARRegisteredVoterId(object sender, EventArgs evArgs) {
			int		status;
			int		countUpdated = 0;
			string	strMessage;
			string	strTransactionMessage;
			TrlCore_VoterMergeTable_NameAddress	voterMerge;

			ExtCore_SqlConn		rcTransaction = null;
			ExtCore_SqlConn		rcJoin = null;

			if (sqlvoter.ViewRowCount == 0) {
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}

			TrlCore_SqlTable_Voter	sqlvoterDupl = new TrlCore_SqlTable_Voter(context);
			sqlvoterDupl.JoinOuter_HomeAddress();

			strMessage = "";
			strMessage += "Using name and address information, Trail Blazer will attempt to find and set the Arkansas registered voter id for all included " + context.global.VoterTitlePlural.ToLower() + " in the current list.";
			strMessage += "  Do you wish to proceed?";

			DialogResult	dlgresult;
			dlgresult = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
			if (dlgresult == DialogResult.Cancel)
				return;

			sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSAArkansas;
			rcJoin = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
			sqlvoter.EnsureSelected(sqlvoter.LastName);
			sqlvoter.EnsureSelected(sqlvoter.FirstName);
			sqlvoter.EnsureSelected(sqlvoter.MiddleName);
			sqlvoter.EnsureSelected(sqlvoter.NickName);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street3);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
			sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
			sqlvoter.EnsureSelected(sqlvoter.BirthDate);
			sqlvoter.EnsureDataPresentClose();

			//	Compare by address, include ID exclusion clause
			sqlvoter.sqladdress = sqlvoter.sqladdressHome;
			sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;
			voterMerge = new TrlCore_VoterMergeTable_NameAddress_Home(context);
			voterMerge.sqlvoter = sqlvoter;
			voterMerge.sqlvoterDupl = sqlvoterDupl;

			sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.LastName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.FirstName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.MiddleName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.NickName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street2);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street3);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.ZipCode);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumber);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.BirthDate);
			sqlvoterDupl.CreateDataTable();

			ProgressOpen(sqlvoter.ViewRowCount);
			try {
				for (int rownum = 0 ; rownum < sqlvoter.ViewRowCount ; rownum++) {
					sqlvoter.GetDataThruView(rownum);

					ProgressStep();
					if (ProgressForm.Cancel) {
						break;
					}

					if (sqlvoter.RowIncluded == false)
						continue;

					strMessage = "Find/set registered voter id";
					strMessage += " -- " + rownum.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed";
					strMessage += ", " + countUpdated.ToString() + " updates occurred.";
					ProgressMessage(strMessage);

					//	Only empty voter numbers
					if (sqlvoter.VoterNumber.Text != "")
						continue;

					//	Try to merge
					status = voterMerge.ReadDuplicate(rcTransaction);
					if (status != 0)
						continue;

					sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;

					//	Start transaction for audit-trail
					strTransactionMessage = "Set Registered Voter ID: " + sqlvoter.GetDescription();
					sqlvoter.BeginAuditTran(ref rcTransaction, sqlvoter.TableId, sqlvoter.ContactId.Data, strTransactionMessage);

					//	Update the database
					sqlvoter.SqlUpdate(rcTransaction, sqlvoter.ContactId.Data);

					sqlvoter.SetData();

					sqlvoter.CommitAuditTran(ref rcTransaction);

					countUpdated++;
				} //	for rownum
			} finally {
				ProgressClose();
				rcJoin.Close();
				sqlvoter.sqladdress = null;
			}

			strMessage = "Find/set registered voter id operation complete, " + countUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
			ExtCore_Util.DisplayResult(context, this, strMessage);
		}	//	OnClickSetARRegisteredVoterId


	} //	TrlDesk_List_Voter
} //	TrlDeskNet
