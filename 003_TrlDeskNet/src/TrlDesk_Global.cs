using System;
using System.Reflection;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Desktop global object of the application (context.Appl_Global_Object): the ExtDesk
    /// desktop state plus the application's hooks, window look-ups and session bookkeeping.
    /// </summary>
    public class TrlDesk_Global : ExtDesk_Global
    {
        public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

        // Cached tables of the core global, reached from the desktop global.
        public TrlCore_SqlTable_User                  sqluserLogon            { get { return context.global.sqluserLogon; } }
        public TrlCore_SqlTable_Committee             sqlcommitteeLogon       { get { return context.global.sqlcommitteeLogon; } }
        public TrlCore_SqlTable_Committee             sqlcommitteeMaster      { get { return context.global.sqlcommitteeMaster; } }
        public TrlCore_SqlTable_OfficeType            sqlofficetype           { get { return context.global.sqlofficetype; } }
        public TrlCore_SqlTable_OrganizationType      sqlorganizationtype     { get { return context.global.sqlorganizationtype; } }
        public TrlCore_SqlTable_Project               sqlproject              { get { return context.global.sqlproject; } }
        public TrlCore_SqlTable_CongressionalDistrict sqlcongressionaldistrict{ get { return context.global.sqlcongressionaldistrict; } }
        public TrlCore_SqlTable_StateHouseDistrict    sqlstatehousedistrict   { get { return context.global.sqlstatehousedistrict; } }
        public TrlCore_SqlTable_StateSenateDistrict   sqlstatesenatedistrict  { get { return context.global.sqlstatesenatedistrict; } }
        public TrlCore_SqlTable_StateOccupationType   sqlstateoccupationtype  { get { return context.global.sqlstateoccupationtype; } }
        public TrlCore_SqlDatabase                    sqldatabaseALROLOR      { get { return (TrlCore_SqlDatabase) context.global.sqldatabasePrimary; } }

        public TrlDesk_Global(TrlCore_Context context) : base(context)
        {
            context.TrlDesk_Global_Object = this;
        }

        /// <summary>
        /// Runs the desktop initialization, then hooks the application in: its compact forms, its
        /// help menu and its exception window.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            context.global.TableExtensions = new TrlDesk_SqlTableExtensions(context);
            Injection_Application = new TrlDesk_Injection_Application(context);
            context.global.EventHandler_CreateHelpMenu = new ExtCore_Delegate_ObjectWithContext(TrlDesk_Form.CreateHelpMenu);
            context.global.Delegate_ProcessException = new ExtCore_Delegate_ProcessException(ProcessException);
        }

        /// <summary>
        /// Refreshes every open dashboard; called from the main menu's timer.
        /// </summary>
        public void AutoRefreshDashboards()
        {
            if (formMain == null)
                return;
            AutoRefreshDashboards(formMain.ctlOpenWindows.Nodes);
        }

        private void AutoRefreshDashboards(TreeNodeCollection treenodecollection)
        {
            for (int intI = 0; intI < treenodecollection.Count; intI++)
            {
                ExtDesk_WindowTreeNode treenodeCurrent = (ExtDesk_WindowTreeNode) treenodecollection[intI];
                if (treenodeCurrent.Status == ExtDesk_WindowTreeNodeStatus.Placeholder)
                    continue;
                ExtDesk_Panel_Form panelformCurrent = treenodeCurrent.WindowForm.panelform;
                if (panelformCurrent is ExtDesk_Panel_Pallette)
                    panelformCurrent.RefreshDashboardData();
                if (treenodeCurrent.Nodes.Count > 0)
                    AutoRefreshDashboards(treenodeCurrent.Nodes);
            }
        }

        /// <summary>
        /// Writes the session's checkpoint (time and transaction counts) to its client session
        /// record. Does nothing when the logon registered no client session.
        /// </summary>
        public void Checkpoint()
        {
            TrlCore_SqlDatabase sqldatabaseLicense = (TrlCore_SqlDatabase) context.global.sqldatabaseLicense;
            if (sqldatabaseLicense == null || sqldatabaseLicense.LicenseSessionKey == 0)
                return;
            ExtCore_SqlDatabase sqldatabase = context.global.sqldatabasePrimary;
            TrlCore_SqlTable_ClientSession sqlclientsession = new TrlCore_SqlTable_ClientSession(context);
            sqlclientsession.sqldatabase = sqldatabaseLicense;
            sqlclientsession.SelectColumn(sqlclientsession.ClientSessionId);
            sqlclientsession.SelectColumn(sqlclientsession.LastCheckpointTime);
            sqlclientsession.SelectColumn(sqlclientsession.CheckpointTransactionCount);
            sqlclientsession.SelectColumn(sqlclientsession.TransactionCount);
            sqlclientsession.LastCheckpointTime.AssignServerDate();
            sqlclientsession.CheckpointTransactionCount.Data = sqldatabase.CheckpointTransactionCount;
            sqlclientsession.TransactionCount.Data = sqldatabase.SessionTransactionCount;
            sqlclientsession.SqlUpdate(null, sqldatabaseLicense.LicenseSessionKey);
            sqldatabase.CheckpointTransactionCount = 0;
        }

        public ExtDesk_Form FindWindow_Address(int intAddressId)
        {
            return FindWindow(panelform => panelform is TrlDesk_Card_Address && ((TrlDesk_Card_Address) panelform).RecordID == intAddressId);
        }

        /// <summary>
        /// Finds the open dashboard restored from the menu node whose id is intId.
        /// </summary>
        public ExtDesk_Form FindWindow_Dashboard(int intId)
        {
            return FindWindow(panelform => panelform is ExtDesk_Panel_Pallette panelpallette
                                           && panelpallette.TreeNode is ExtDesk_TreeNode treenode
                                           && treenode.TagAlternate is int intTag
                                           && intTag == intId);
        }

        /// <summary>
        /// Finds the open time log list; listTimeLog is null when none is open.
        /// </summary>
        public ExtDesk_Form FindWindow_TimeLog(out TrlDesk_List_TimeLog listTimeLog)
        {
            ExtDesk_Form form = FindWindow(panelform => panelform is TrlDesk_List_TimeLog);
            listTimeLog = (form == null) ? null : (TrlDesk_List_TimeLog) form.panelform;
            return form;
        }

        public ExtDesk_Form FindWindow_Voter(int intVoterId)
        {
            return FindWindow(panelform => panelform is TrlDesk_Card_Voter && ((TrlDesk_Card_Voter) panelform).RecordID == intVoterId);
        }

        /// <summary>
        /// Walks the open-window tree and returns the first form whose panel passes the test, or
        /// null when the main menu is not open or nothing matches.
        /// </summary>
        private ExtDesk_Form FindWindow(Func<ExtDesk_Panel_Form, bool> funcMatch)
        {
            if (formMain == null)
                return null;
            return FindWindow(formMain.ctlOpenWindows.Nodes, funcMatch);
        }

        private ExtDesk_Form FindWindow(TreeNodeCollection treenodecollection, Func<ExtDesk_Panel_Form, bool> funcMatch)
        {
            for (int intI = 0; intI < treenodecollection.Count; intI++)
            {
                ExtDesk_WindowTreeNode treenodeCurrent = (ExtDesk_WindowTreeNode) treenodecollection[intI];
                if (treenodeCurrent.Status == ExtDesk_WindowTreeNodeStatus.Placeholder)
                    continue;
                ExtDesk_Form form = treenodeCurrent.WindowForm;
                if (form != null && form.panelform != null && funcMatch(form.panelform))
                    return form;
                if (treenodeCurrent.Nodes.Count > 0)
                {
                    form = FindWindow(treenodeCurrent.Nodes, funcMatch);
                    if (form != null)
                        return form;
                }
            }
            return null;
        }

        /// <summary>
        /// Makes a dashboard panel from the serialization name written with it (the class's
        /// SerializationName constant), built with the context alone.
        /// </summary>
        public override Control GetInstanceBySerializationName(string strClassName)
        {
            foreach (Assembly assembly in new Assembly[] { typeof(TrlDesk_Global).Assembly, typeof(ExtDesk_Global).Assembly })
            {
                foreach (Type type in assembly.GetTypes())
                {
                    if (type.IsAbstract || !typeof(Control).IsAssignableFrom(type))
                        continue;
                    FieldInfo fieldinfo = type.GetField("SerializationName", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                    if (fieldinfo == null || !fieldinfo.IsLiteral || (string) fieldinfo.GetRawConstantValue() != strClassName)
                        continue;
                    return (Control) assembly.CreateInstance(type.FullName, false, BindingFlags.Default, null, new object[] { context }, null, null);
                }
            }
            throw new ExtCore_Exception("No panel class has the serialization name " + strClassName + ".");
        }

        /// <summary>
        /// Loads the desktop's own cached data for the logged-on user: the window preferences.
        /// </summary>
        public void LoadCachedData()
        {
            ExtCore_SqlGroupRead sqlgroupread = new ExtCore_SqlGroupRead(context);
            ExtCore_SqlParm sqlparmUserId = sqlgroupread.AddParm_Integer(context.global.LogonUserIdFromUserTable);
            GetWindowPreferenceRecords(sqlgroupread, sqlparmUserId);
            sqlgroupread.Send();
        }

        public static void LoadCheckedListPanel_InternalCommittees(TrlCore_Context context, ExtDesk_CheckedListPanel checkedlistpanel)
        {
            TrlDesk_SqlTableExtension_Committee.PrepareCheckedListPanelForCommitteeSelect(context, checkedlistpanel, true);
        }

        public static void LoadComboBox_InternalCommittees(TrlCore_Context context, ExtDesk_ComboBox combobox)
        {
            TrlDesk_SqlTableExtension_Committee.PrepareComboBoxForCommitteeSelection(context, combobox, true);
        }

        /// <summary>
        /// Fills the payer's "relation to candidate" list (North Carolina) with the family
        /// relations the state's disclosure codes, after an empty entry (id 0) for none.
        /// </summary>
        public static void LoadComboBox_NC_Relations(TrlCore_Context context, ExtDesk_ComboBox combobox)
        {
            combobox.Add("", 0);
            combobox.Add("Brother", (int) TrlCore_Enum_NC_FamilyRelation.Brother);
            combobox.Add("Child",   (int) TrlCore_Enum_NC_FamilyRelation.Child);
            combobox.Add("Parent",  (int) TrlCore_Enum_NC_FamilyRelation.Parent);
            combobox.Add("Self",    (int) TrlCore_Enum_NC_FamilyRelation.SelfValue);
            combobox.Add("Sister",  (int) TrlCore_Enum_NC_FamilyRelation.Sister);
            combobox.Add("Spouse",  (int) TrlCore_Enum_NC_FamilyRelation.Spouse);
        }

        /// <summary>
        /// Closes the session: stamps the logoff time on the session record of the primary
        /// database and the logout time on the client session record, where they exist.
        /// </summary>
        public void Logoff()
        {
            ExtCore_SqlDatabase sqldatabase = context.global.sqldatabasePrimary;
            if (sqldatabase != null && sqldatabase.SessionKey != 0)
            {
                ExtCore_SqlTable_UserSession sqlusersession = new ExtCore_SqlTable_UserSession(context);
                sqlusersession.SelectColumn(sqlusersession.LogoffTime);
                sqlusersession.SelectColumn(sqlusersession.SessionKey);
                sqlusersession.LogoffTime.Data = DateTime.Now;
                sqlusersession.SqlUpdate(null, sqldatabase.SessionKey);
            }
            TrlCore_SqlDatabase sqldatabaseLicense = (TrlCore_SqlDatabase) context.global.sqldatabaseLicense;
            if (sqldatabaseLicense != null && sqldatabaseLicense.LicenseSessionKey != 0)
            {
                TrlCore_SqlTable_ClientSession sqlclientsession = new TrlCore_SqlTable_ClientSession(context);
                sqlclientsession.sqldatabase = sqldatabaseLicense;
                sqlclientsession.SelectColumn(sqlclientsession.ClientSessionId);
                sqlclientsession.SelectColumn(sqlclientsession.LogoutTime);
                sqlclientsession.LogoutTime.AssignServerDate();
                sqlclientsession.SqlUpdate(null, sqldatabaseLicense.LicenseSessionKey);
            }
        }

        /// <summary>
        /// Shows the error report window for an exception the program did not handle.
        /// </summary>
        public void ProcessException(Exception exception)
        {
            string strException = exception.GetMessage() + "\n\n" + exception.StackTrace;
            if (exception.InnerException != null)
                strException += "\n\n-- Inner Exception:\n\n" + exception.InnerException.Message + "\n\n" + exception.InnerException.StackTrace;
            ExtDesk_Compact_SoftwareSendErrors compact = new ExtDesk_Compact_SoftwareSendErrors(context, null, strException);
            compact.LaunchAsModalDialog();
            compact.FreeResources();
        }
    }
}
