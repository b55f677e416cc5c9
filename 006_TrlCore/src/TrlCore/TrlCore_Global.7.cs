/*
 * Turns each enabled foreign-database row into a read-only SQL Server database object tagged onto
 * that row, re-reads the master committee, routes rollbacks by connection type and sets the
 * application ID and version text. These methods share the sqlforeign, sqldatabasePrimary and
 * sqlcommitteeMaster fields.
 */
using ExtCore;
using System;
using System.Data;

namespace TrlCore {
	public partial class TrlCore_Global : ExtCore_Global {

		public void PrepareForeignDatabases() {
			TrlCore_SqlDatabase trlSqlDatabase;
			for (int rowN = 0; rowN < sqlforeign.dtable.Rows.Count; rowN++) {
				// Loads row rowN into the field objects, so Disabled and Location below describe
				// that row.
				sqlforeign.GetData(rowN);
				if (!sqlforeign.Disabled.Data) {
					trlSqlDatabase = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, sqlforeign.Location.Text, 0, sqlforeign.DatabaseName.Text);
					// The foreign database reuses the primary database's port.
					trlSqlDatabase.DataPort = sqldatabasePrimary.DataPort;
					trlSqlDatabase.ShortName = sqlforeign.ShortName.Text;
					trlSqlDatabase.ForeignDatabaseID = sqlforeign.ForeignId.Data;
					trlSqlDatabase.ReadOnlyOpt = true;
					sqlforeign.SetDataRowTag(trlSqlDatabase);
				}
			}
		}

		public void RefreshMasterCommittee(ExtCore_SqlConn sqlconn) {
			sqlcommitteeMaster.SqlRead(sqlconn, sqlcommitteeMaster.CommitteeId.Data);
		}

		public void RollbackDynamicTran(ExtCore_SqlConn sqlconn) {
			sqldatabasePrimary.RollbackDynamicTran(sqlconn);
		}
		public void RollbackTran(ExtCore_SqlConn sqlconn) {
			// Primary and Dynamic connections use the dynamic rollback; every other type uses the
			// plain one.
			if (sqlconn.ConnectionType == SqlConnectionType.Primary || sqlconn.ConnectionType == SqlConnectionType.Dynamic) {
				RollbackDynamicTran(sqlconn);
			} else {
				sqldatabasePrimary.RollbackTran(sqlconn);
			}
		}
		public void RollbackTran(ref ExtCore_SqlConn sqlconn) {
			sqldatabasePrimary.RollbackTran(ref sqlconn);
		}

		public string SetApplInfo() {
			context.global.ApplID = 41935;
			// Desktop gets the formatted version, Mobile a fixed label, and any other platform an
			// empty string.
			string versionNumber = (context.global.PlatformType == ExtCore_PlatformType.Desktop) ? ("Version " + context.global.ApplVersionNumber_Format_0_0_zzz0_zzzz0) : (context.global.PlatformType == ExtCore_PlatformType.Mobile ? "Version <Mobile>" : "");
			return (versionNumber);
		}

		public void SetDebugText() {
		}
	}
}
