/*
 * Builds a search panel over connection-audit records and turns its controls into a SQL filter
 * string. Prepare lays out a date range, a user combo, an address box and an approval combo.
 * GetSql later reads those controls and joins each active condition with AND over the audit table
 * columns held in sqlconnectionaudit. Prepare must run before GetSql, because the controls are
 * only created there. GetSql_Common gets the combined filter last.
 */
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_SearchUnit_ConnectionAudit : ExtDesk_SearchUnit
	{
		public ExtDesk_CheckedListPanel ctlStatus;
		public ExtDesk_ComboBox ctlApproval;
		public ExtDesk_ComboBox ctlUser;
		public ExtDesk_DateRangeSelector ctlDateRange;
		public ExtCore_SqlTable_ConnectionAudit sqlconnectionaudit;
		public ExtDesk_TextBox ctlClientAddress;

		#region ExtDesk_SearchUnit_ConnectionAudit
		public ExtDesk_SearchUnit_ConnectionAudit(ExtCore_Context context, ExtCore_SqlTable_ConnectionAudit sqlconnectionaudit)
			: base(context)
		{
			this.sqlconnectionaudit = sqlconnectionaudit;
			this.SearchPanelTypeId = (int)ExtDesk_SearchUnitClassIds.ConnectionAudit;
			SetWidth(700);
		}
		#endregion

		public override void Clear()
		{
			base.Clear();
		}
		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			// The new panel shares the same audit table object, but its controls stay null until
			// Prepare runs on it.
			return (new ExtDesk_SearchUnit_ConnectionAudit(context, sqlconnectionaudit));
		}
		public override string GetSql()
		{

			string strSql = "";

			string strSubSql;
			bool flag = false;

			// An empty string from the date selector means no range is set, so nothing is added
			// and flag stays false.
			strSubSql = ctlDateRange.GetSql(sqlconnectionaudit.LoginTime);
			if (strSubSql != "")
			{
				strSql = ExtCore_SqlTable.StringFromAnd(context, strSql, strSubSql);
				flag = true;
			}

			// Index 0 is the "<ignore>" row added first in Prepare, so only a real selection adds
			// a condition on the OriginalSqlUser column, built from the combo as text-box input.
			switch (ctlUser.SelectedIndex)
			{
				case 0: break;

				default:
					{
						ExtCore_SqlTable.SetWhere_Core (context, ctlUser.GetSql_AsTextBox(sqlconnectionaudit.OriginalSqlUser.SqlColName, false, false), ref strSql, ref flag);
						break;
					}
			}

			ExtCore_SqlTable.SetWhere_Core(context, ctlClientAddress.GetSql(sqlconnectionaudit.ClientAddress), ref strSql, ref flag);

			// Approval entries carry ids 1 and 2 from Prepare. Id 1 requires LogonSucceeded to be
			// true, id 2 requires it to be false, and any other id throws.
			if (ctlApproval.SelectedIndex != 0)
			{
				switch (ctlApproval.GetId())
				{
					case 1:
						{
							strSql = ExtCore_SqlTable.StringFromRelationAnd(context, strSql, sqlconnectionaudit.LogonSucceeded, "=", true);
							break;
						}

					case 2:
						{
							strSql = ExtCore_SqlTable.StringFromRelationAnd(context, strSql, sqlconnectionaudit.LogonSucceeded, "=", false);
							break;
						}

					default:
						throw (new ExtCore_Exception());
				}
			}

			strSql = GetSql_Common(strSql);

			return (strSql);
		}
		public override void Prepare()
		{
			ExtDesk_Layout ctlLayout = Prepare_Prolog("Database", ExtDesk_Icon.databases24);

			/* columns */
			ctlLayout.OpenColumn();
            ctlDateRange = ctlLayout.CreateDateRangeSelector("Date Range", System.DateTimeKind.Local);
			ctlLayout.CloseColumn();

			ctlLayout.OpenColumn();
			ctlUser = ctlLayout.CreateComboBox("SQL User", 200, 0);

			ctlClientAddress = ctlLayout.CreateTextBox("IP Address", 200, 255);

			ctlApproval = ctlLayout.CreateComboBox("Approval", 200, 0);
			ctlLayout.CloseColumn();


			/* rows */
			ctlUser.Add("<ignore>", -1);
			ctlUser.Add("AlrolorUser", 1);
			ctlUser.Add("AlroLorUserReadOnly", 2);
			ctlUser.Add("AlroLorUserReadWrite", 3);
			ctlUser.Add("AlroLorUserInternal", 4);
			ctlUser.Add("AlroLorUserClient", 5);
			ctlUser.Add("AlroLorUserNew", 6);
			ctlUser.Add("AlroLorUserAdmin", 7);
			// Selecting id -1 puts each combo on its first row, "<ignore>", at index 0, which
			// GetSql reads as no filter.
			ctlUser.SetIndex_Id(-1);

			ctlApproval.Add("<ignore>", -1);
			ctlApproval.Add("Connection approved", 1);
			ctlApproval.Add("Connection rejected", 2);
			ctlApproval.SetIndex_Id(-1);

			Prepare_Epilog();

		}
		public override void Prepare_After()
		{
		}
	}
}
