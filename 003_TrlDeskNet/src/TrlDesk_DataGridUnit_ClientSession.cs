/*
 * Shows client logon sessions in a read-only grid whose layout depends on OrganizationView. With
 * OrganizationView true, it joins a voter directly and shows contact id and name columns.
 * Otherwise it joins the organization and its voter and shows one client column. Set
 * OrganizationView before Prepare, because both PrepareTable's joins and Prepare's columns branch
 * on it. Prepare builds the table once, binds it and creates the columns; no new or refresh button
 * is shown.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet {
	public class TrlDesk_DataGridUnit_ClientSession : TrlDesk_DataGridUnit {
		#region member variables
		public TrlCore_SqlTable_ClientSession sqlclientsession;
		#endregion
		#region construction
		public TrlDesk_DataGridUnit_ClientSession(TrlCore_Context context)
			:base(context) {
			// Export follows the global setting.
			AllowExport=context.global.AllowExport;
			ShowNewButton=false;
			ShowToolStrip = true;
			ShowRefreshButton = false;
			ShowSortFilterFormatButtons = true;
			ShowIncludeColumn = true;
			AllowFormatSave = true;
			AllowFormatDefault = true;
			ShowSummary = true;
			MultiSelect=true;
			PrepareBase();
		}
		#endregion
		#region preparation
		public void Prepare() {
			// Throws if the table already exists, so Prepare can run only once.
			PrepareTable();
			SetDataSource(sqlclientsession);
			CaptionText = "Logon Sessions";
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateTextBoxColumn(sqlclientsession.ClientSessionId,"Client Session Id",50);
			//<SPECIAL_OVERRIDES>
			if (OrganizationView) {
				// Width 0 keeps the contact id column present but hidden.
				CreateLinkColumn(sqlclientsession.sqlvoter.ContactId, "Contact ID", 0);
				CreateLinkColumn(sqlclientsession.sqlvoter.LastName, "Last Name", 80);
				CreateLinkColumn(sqlclientsession.sqlvoter.FirstName, "First Name", 80);
				CreateLinkColumn(sqlclientsession.sqlvoter.MiddleName, "Middle Name", 25);

			} else
				CreateLinkColumn(sqlclientsession.sqlorganization.sqlvoter.FirstName, "Client",270);
			//</SPECIAL_OVERRIDES>
			CreateTextBoxColumn_DateTime_HHMM(sqlclientsession.LoginTime, "Login Time");
			// Both times use the hours-and-minutes date format.
			CreateTextBoxColumn_DateTime_HHMM(sqlclientsession.LogoutTime, "Logout Time");

			CreateTextBoxColumn(sqlclientsession.sqlapplication.ApplicationName, "Application", 145);
			CreateTextBoxColumn(sqlclientsession.ApplVersion, "Appl Version", 100);

			CreateTextBoxColumn(sqlclientsession.sqlplatform.Description, "Platform", 95);
			CreateTextBoxColumn(sqlclientsession.ClientApplVersion, "Client Appl Version", 95);

			// Editing is switched off after all columns exist.
			ReadOnly = true;
			PrepareHandlers();
		}
		//<OPTIONAL_PARAMETERS>
		public bool OrganizationView = false;
		//</OPTIONAL_PARAMETERS>
		public void PrepareTable() {
			// A second call would discard the joins and selections, so it throws instead.
			if (sqlclientsession != null)
				throw new ExtCore_Exception("redundant Prepare Table request");
			sqlclientsession = new TrlCore_SqlTable_ClientSession(context);
			//<SPECIAL_OVERRIDES>
			if (OrganizationView)
				sqlclientsession.JoinOuter_Voter();
			else {
				// Join_Organization is not an outer join, unlike the voter, application and
				// platform joins used elsewhere here.
				sqlclientsession.Join_Organization();
				sqlclientsession.sqlorganization.Join_Voter();
			}
			//</SPECIAL_OVERRIDES>
			sqlclientsession.JoinOuter_Application();
			sqlclientsession.JoinOuter_Platform();
			// The selected columns must match the joins chosen above; voter columns come from the
			// direct voter join or through the organization, never both.
			sqlclientsession.SelectColumn(sqlclientsession.Include);
			sqlclientsession.SelectColumn(sqlclientsession.ClientSessionId);
			sqlclientsession.SelectColumn(sqlclientsession.ApplicationId);
			sqlclientsession.SelectColumn(sqlclientsession.LoginTime);
			sqlclientsession.SelectColumn(sqlclientsession.LogoutTime);
			sqlclientsession.SelectColumn(sqlclientsession.PlatformId);
			sqlclientsession.SelectColumn(sqlclientsession.ClientApplVersion);
			sqlclientsession.SelectColumn(sqlclientsession.SessionType);
			sqlclientsession.SelectColumn(sqlclientsession.ApplVersion);
			//<SPECIAL_OVERRIDES>
			if (OrganizationView) {
				sqlclientsession.SelectColumn(sqlclientsession.sqlvoter.ContactId);
				sqlclientsession.SelectColumn(sqlclientsession.sqlvoter.LastName);
				sqlclientsession.SelectColumn(sqlclientsession.sqlvoter.FirstName);
				sqlclientsession.SelectColumn(sqlclientsession.sqlvoter.MiddleName);
			} else {
				// ContactId is selected in this branch but only FirstName gets a grid column.
				sqlclientsession.SelectColumn(sqlclientsession.sqlorganization.sqlvoter.ContactId);
				sqlclientsession.SelectColumn(sqlclientsession.sqlorganization.sqlvoter.FirstName);
			}
			//</SPECIAL_OVERRIDES>
			sqlclientsession.SelectColumn(sqlclientsession.sqlapplication.ApplicationName);
			sqlclientsession.SelectColumn(sqlclientsession.sqlplatform.Description);

			// The data table is created only after every join and column is selected.
			sqlclientsession.CreateDataTable();
			sqlclientsession.SetOwner(panelformOwner);
		}
		#endregion
	}
}
