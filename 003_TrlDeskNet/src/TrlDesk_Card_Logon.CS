using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using GalmeRex;


namespace TrlDeskNet
{
// ------------------------------------------------------------------------- Summary
// class
// constructor
// properties
public class TrlDesk_Card_Logon : TrlDesk_Panel_Form
{

    // class members
    public static bool FirstTimeLogon = true;
    private System.Reflection.Assembly Assembly = System.Reflection.Assembly.GetCallingAssembly();

    // constructor
    public TrlDesk_Card_Logon (TrlCore_Context context, object objCreator) : base(context, objCreator)
    {

        // prepare main sql table objects
        sqlregistry = new ExtCore_SqlTable_Registry(context, context.global.sqldatabasePrimary, true);

        // prepare data
        this.WindowId = 52060;
        this.WindowPreferenceVersion = 3;

        // build local objects
        sqldatabasetrl = context.global.sqldatabasePrimary;
    }


    // properties
    public string StartupArgument_dbname { get; set; }
    public ExtDesk_Button ctlSetup { get; set; }
    public ExtDesk_CheckBox ctlBypassAutoStartSessions { get; set; }
    public ExtDesk_CheckBox ctlBypassUpgrade { get; set; }
    public ExtDesk_CheckBox ctlNonDeveloper { get; set; }
    public ExtDesk_CheckBox ctlShowPassword { get; set; }
    public ExtDesk_ComboBox ctlDatabase { get; set; }
    public ExtDesk_ComboBox ctlSource { get; set; }
    public ExtDesk_GroupBox groupboxProgress { get; set; }
    public ExtDesk_PictureBox pictureBox1 { get; set; }
    public ExtDesk_PictureBox pictureBox2 { get; set; }
    public ExtDesk_RichTextBox ctlProgress { get; set; }
    private bool RegistryUpdateNeededApplicationMode { get; set; } = false;
    private bool RegistryUpdateNeededDatabaseLevel { get; set; } = false;
    private bool Upgraded { get; set; } = false;
    private ExtCore_SqlTable_Registry sqlregistry { get; set; }
    public ExtDesk_TextBox ctlLicenseUser { get; set; }
    public ExtDesk_TextBox ctlPassword { get; set; }
    public ExtDesk_TextBox ctlUser { get; set; }
    private TrlCore_SqlDatabase sqldatabasetrl { get; set; }

    // methods

    public DialogResult ActionSetup ()
    {

        // resources
        var _enumPrevStyle = globalDesk.WindowManagementStyle; // var

        // open setup dialog
        try
        {
            globalDesk.WindowManagementStyle = ExtDesk_Enum_WindowManagementStyle.MDI;
            var s = new TrlDesk_Compact_Setup(context, this); // var
            s.LaunchAsModalDialog();
            try
            {
                if (s.DialogResult != DialogResult.OK)
                    return s.DialogResult;

                // disable fields
                if (s.AdvancedConfigurationCompleted)
                {
                    Button_OK.Enabled = false;
                    ctlUser.Enabled = false;
                    ctlPassword.Enabled = false;
                    ctlShowPassword.Enabled = false;
                    if (ctlSource != null)
                        ctlSource.Enabled = false;
                    if (ctlDatabase != null)
                        ctlDatabase.Enabled = false;
                    ExtCore_Util.DisplayInformation(context, "Please shut down and restart SybeTro in order to activate the advanced database selection function.");
                }
            }
            finally
            {
                s.FreeResources();
            }

        }
        finally
        {
            globalDesk.WindowManagementStyle = _enumPrevStyle;
        }

        // apply settings
        context.global.sqldatabasePrimary.DataSource = context.global.Settings.DBSource;
        context.global.sqldatabasePrimary.DataPort = context.global.Settings.DBPort;
        context.global.sqldatabasePrimary.DatabaseNameProperty = context.global.Settings.DBName;
        context.global.sqldatabaseLicense.DataPort = context.global.Settings.DBPort;

        // adjust settings for developers
        if (context.global.Developer == true)
        {
            ctlSource.Text = context.global.Settings.DBSource;
            ctlDatabase.SetIndex_Code(context.global.Settings.DBName);
        }

        // return ok
        return DialogResult.OK;
    }


    public void AutoStartSessions ()
    {

        // legacy method
        if (context.global.IsInternalMarketingMode == false)
            return;

        // resources
        TrlDesk_List_Voter view;
        switch (context.global.UserId)
        {

            case 5:

                // show call batches
                view = new TrlDesk_List_Voter(context);
                view.formCreator = globalDesk.formMain;
                view.FormatHeaderId = 41;
                view.LaunchAsMDIForm(null);
                break;

        }
    }


    public static bool CheckLicense (TrlCore_Context context, bool flgCheckExpiration)
    {

        // resources
        string strInstructions = "Please contact SybeTro at 555-0100 or 555-0101 to renew or make payment at https://www.vendor-site.example/Support/MakeAPayment.";

        // begin locate
        string strLoc = ExtCore_Debug.GetSourceLoc("CheckLicense");

        // begin try
        try
        {

            // check
            TrlCore_SqlTable_Committee sqlcommittee = context.global.sqlcommitteeMaster; // var
            strLoc = ExtCore_Debug.GetSourceLoc("CheckLicense");
            if (sqlcommittee == null)
                throw new ExtCore_Exception(null);

            // check database
            strLoc = ExtCore_Debug.GetSourceLoc("CheckLicense");
            if (context.global.sqldatabasePrimary == null)
                throw new ExtCore_Exception(null);

            // verify license
            strLoc = ExtCore_Debug.GetSourceLoc("CheckLicense");
            if (context.global.sqldatabasePrimary.IsLicense == true)
            {
                context.global.CalendarModuleActive = true;
                context.global.CanvassingModuleActive = false;
                context.global.DashboardModuleActive = true;
                context.global.DonationManagementModuleActive = true;
                context.global.EmailCampaignModuleActive = true;
                context.global.EventManagementModuleActive = true;
                context.global.FecFilingModuleActive = false;
                context.global.FinancialModuleActive = false;
                context.global.BankingModuleActive = false;
                context.global.FutureModuleActive = false;
                context.global.GalleryModuleActive = true;
                context.global.HouseholdManagementModuleActive = false;
                context.global.LawnSignModuleActive = false;
                context.global.LogManagementModuleActive = true;
                context.global.MetricDisplaysModuleActive = true;
                context.global.PledgeManagementModuleActive = true;
                context.global.RelationshipManagementModuleActive = true;
                context.global.SharedDatabasesModuleActive = true;
                context.global.SoftCreditsModuleActive = false;
                context.global.SqlSearchModuleActive = true;
                context.global.StateFilingModuleActive = false;
                context.global.IQModuleActive = true;
                context.global.PollingModuleActive = false;
                context.global.ProductSalesModuleActive = false;
                context.global.RemindersModuleActive = false;
                context.global.StateVoterListModuleActive = true;
                context.global.TaskManagementModuleActive = true;
                context.global.TextingModuleActive = false;
                context.global.TimeManagementModuleActive = true;
                context.global.VenueChartingModuleActive = false;
                context.global.VoteHistoryModuleActive = false;
                context.global.WebsiteComponentsModuleActive = true;
                return true;
            }

            // get license
            strLoc = ExtCore_Debug.GetSourceLoc("CheckLicense");
            var sqlorganization = new TrlCore_SqlTable_Organization(context); // var
            if (context.global.sqldatabaseLicense == null)
                throw new ExtCore_Exception(null);
            strLoc = ExtCore_Debug.GetSourceLoc("CheckLicense");
            sqlorganization.sqldatabase = context.global.sqldatabaseLicense;
            strLoc = ExtCore_Debug.GetSourceLoc("CheckLicense");
            sqlorganization.SelectColumn(sqlorganization.DateDatabaseEnd);
            sqlorganization.SelectColumn(sqlorganization.IsExpired);
            sqlorganization.SelectColumn(sqlorganization.IsExpiring);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Banking);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Calendar);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Canvassing);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Dashboard);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Disbursements);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_DonationManagement);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_EmailCampaign);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_EventManagement);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_FecFiling);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Financial);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_FinancialReports);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_FullCRM);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Future);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Gallery);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_HouseholdManagement);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_IQ);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_LawnSign);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_LogManagement);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_MetricDisplays);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_PledgeManagement);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Polling);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_ProductSales);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Receipts);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_RelationshipManagement);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Reminders);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_SharedDatabases);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_SoftCredits);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_SqlSearch);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_StateFiling);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_StateVoterList);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_TaskManagement);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_Texting);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_TimeManagement);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_VenueCharting);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_VoteHistory);
            sqlorganization.SelectColumn(sqlorganization.ModuleActive_WebsiteComponents);

            // check id
            strLoc = ExtCore_Debug.GetSourceLoc("CheckLicense");
            if (sqlcommittee.InternalCustomerId.Text == "")
            {
                if (flgCheckExpiration == true)
                {
                    ExtDesk_Util.DisplayError("Customer ID has not been set in committee record.  Please contact SybeTro.");
                    return false;
                }
                ExtDesk_Util.DisplayError("Customer ID has not been set in committee record.  As an internal user, access will nonetheless be allowed.  Please set the customer ID after logon completes.");
                return true;
            }

            // check id
            strLoc = ExtCore_Debug.GetSourceLoc("CheckLicense");
            var r = ExtCore_Int32.Parse(context, sqlcommittee.InternalCustomerId.Text, out var flgException); // var
            strLoc = ExtCore_Debug.GetSourceLoc("CheckLicense");
            if (flgException == true)
            {
                if (flgCheckExpiration == true)
                {
                    ExtDesk_Util.DisplayError("Customer ID has not been set correctly in committee record.  Please contact SybeTro.");
                    return false;
                }
                ExtDesk_Util.DisplayError("Unable to parse customer ID in the committee record.  As an internal user, access will nonetheless be allowed.  Please correct the customer ID after logon completes.");
                return true;
            }

            // load license
            try
            {
                var rc = sqlorganization.SqlReadConditional(null, r); // var
                if (rc != 0)
                {
                    if (flgCheckExpiration == false)
                    {
                        ExtDesk_Util.DisplayError("Organization record " + r.ToString() + " not found.  Check setting in committee record.");
                        return true;
                    }
                    else
                    {
                        ExtDesk_Util.DisplayError("Organization record " + r.ToString() + " not found.  Please contact SybeTro.");
                        return false;
                    }
                }

                // check globally
                if (flgCheckExpiration == true)
                {
                    if (sqlorganization.IsExpired == null)
                        throw new ExtCore_Exception(null);
                    if (sqlorganization.IsExpired.Data == true)
                    {
                        ExtDesk_Util.DisplayError("Your SybeTro license expired on " + sqlorganization.DateDatabaseEnd.Data.ToString("MM/dd/yyyy") + ".  " + strInstructions);
                        return false;
                    }
                    if (sqlorganization.IsExpiring == null)
                        throw new ExtCore_Exception(null);
                    if (sqlorganization.IsExpiring.Data == true)
                        ExtCore_Util.DisplayWarning(context, "Your SybeTro license will expire on " + sqlorganization.DateDatabaseEnd.Data.ToString("MM/dd/yyyy") + ".  " + strInstructions);
                }

                // move modules
                context.global.BankingModuleActive = sqlorganization.ModuleActive_Banking.Data;
                context.global.CalendarModuleActive = sqlorganization.ModuleActive_Calendar.Data;
                context.global.CanvassingModuleActive = sqlorganization.ModuleActive_Canvassing.Data;
                context.global.DashboardModuleActive = sqlorganization.ModuleActive_Dashboard.Data;
                context.global.DisbursementsModuleActive = sqlorganization.ModuleActive_Disbursements.Data;
                context.global.DonationManagementModuleActive = sqlorganization.ModuleActive_DonationManagement.Data;
                context.global.EmailCampaignModuleActive = sqlorganization.ModuleActive_EmailCampaign.Data;
                context.global.EventManagementModuleActive = sqlorganization.ModuleActive_EventManagement.Data;
                context.global.FecFilingModuleActive = sqlorganization.ModuleActive_FecFiling.Data;
                context.global.FinancialModuleActive = sqlorganization.ModuleActive_Financial.Data;
                context.global.FinancialReportsModuleActive = sqlorganization.ModuleActive_FinancialReports.Data;
                context.global.FutureModuleActive = sqlorganization.ModuleActive_Future.Data;
                context.global.GalleryModuleActive = sqlorganization.ModuleActive_Gallery.Data;
                context.global.HouseholdManagementModuleActive = sqlorganization.ModuleActive_HouseholdManagement.Data;
                context.global.LawnSignModuleActive = sqlorganization.ModuleActive_LawnSign.Data;
                context.global.LogManagementModuleActive = sqlorganization.ModuleActive_LogManagement.Data;
                context.global.MetricDisplaysModuleActive = sqlorganization.ModuleActive_MetricDisplays.Data;
                context.global.PledgeManagementModuleActive = sqlorganization.ModuleActive_PledgeManagement.Data;
                context.global.ReceiptsModuleActive = sqlorganization.ModuleActive_Receipts.Data;
                context.global.RelationshipManagementModuleActive = sqlorganization.ModuleActive_RelationshipManagement.Data;
                context.global.SharedDatabasesModuleActive = sqlorganization.ModuleActive_SharedDatabases.Data;
                context.global.SoftCreditsModuleActive = sqlorganization.ModuleActive_SoftCredits.Data;
                context.global.SqlSearchModuleActive = sqlorganization.ModuleActive_SqlSearch.Data;
                context.global.StateFilingModuleActive = sqlorganization.ModuleActive_StateFiling.Data;
                context.global.IQModuleActive = sqlorganization.ModuleActive_IQ.Data;
                context.global.PollingModuleActive = sqlorganization.ModuleActive_Polling.Data;
                context.global.ProductSalesModuleActive = sqlorganization.ModuleActive_ProductSales.Data;
                context.global.RemindersModuleActive = sqlorganization.ModuleActive_Reminders.Data;
                context.global.StateVoterListModuleActive = sqlorganization.ModuleActive_StateVoterList.Data;
                context.global.TaskManagementModuleActive = sqlorganization.ModuleActive_TaskManagement.Data;
                context.global.TextingModuleActive = sqlorganization.ModuleActive_Texting.Data;
                context.global.TimeManagementModuleActive = sqlorganization.ModuleActive_TimeManagement.Data;
                context.global.VenueChartingModuleActive = sqlorganization.ModuleActive_VenueCharting.Data;
                context.global.VoteHistoryModuleActive = sqlorganization.ModuleActive_VoteHistory.Data;
                context.global.WebsiteComponentsModuleActive = sqlorganization.ModuleActive_WebsiteComponents.Data;
            }
            finally
            {
                if (sqlorganization.sqldatabase == null)
                    throw new ExtCore_Exception(null);
                var flgTransient = false; // var
                if (sqlorganization.sqldatabase.sqlconnPrimary == null)
                    throw new ExtCore_Exception(null);
                sqlorganization.sqldatabase.sqlconnPrimary.Close();
            }

        }
        catch (Exception)
        {
            throw;
        }

        // return status
        return true;
    }


    public void CreateSessionRecord (TrlCore_SqlTable_User sqluser, int intUserId, int intAuthenticationLicenseUserId)
    {

        // resources
        var ct = new ExtCore_SqlTable_UserSession(context); // var
        var ct2 = new TrlCore_SqlTable_ClientSession(context); // var
        ExtCore_SqlConn conn = null;
        bool flgFirstTime, fg;
        string str;

        // client session is kept in the license database
        ct2.sqldatabase = context.global.sqldatabaseLicense;

        // defer processing
        ct.BeginDeferEventProcessing();
        ct2.BeginDeferEventProcessing();
        try
        {

            // prepare data
            ct.SelectColumn(ct.LoginTime);
            ct.SelectColumn(ct.UserId);
            ct.SelectColumn(ct.AuthenticationLicenseUserId);
            ct.SelectColumn(ct.ApplicationId);
            ct.SelectColumn(ct.ApplVersion);
            ct.SelectColumn(ct.OSMonitorCount);
            ct.SelectColumn(ct.OSPrimaryMonitorSize);
            ct.SelectColumn(ct.OSUserName);
            ct.SelectColumn(ct.OSVersion);
            ct.SelectColumn(ct.OSFrameworkVersion);
            ct.SelectColumn(ct.PlatformId);
            ct.SelectColumn(ct.SessionType);

            // start conn
            ct.BeginTran(ref conn);

            // verify
            if (conn != ct.sqldatabase.sqlconnPrimary)
                throw new ExtCore_Exception(null);

            // prepare row
            ct.LoginTime.Data = DateTime.Now;
            ct.UserId.Data = intUserId;
            if (intAuthenticationLicenseUserId != 0)
                ct.AuthenticationLicenseUserId.Data = intAuthenticationLicenseUserId;
            ct.SessionType.Data = 53348;
            ct.ApplicationId.Data = 7;
            ct.PlatformId.Data = 53573;
            ct.ApplVersion.Text = context.global.ApplVersionNumber_Format_0_0_0000_00000;
            ct.OSVersion.Text = Environment.OSVersion.VersionString;
            ct.OSUserName.Text = context.global.SystemInformation.UserName;
            ct.OSMonitorCount.Data = context.global.SystemInformation.MonitorCount;
            ct.OSPrimaryMonitorSize.Text = context.global.SystemInformation.PrimaryMonitorSize.Width + "x" + context.global.SystemInformation.PrimaryMonitorSize.Height;
            ct.OSFrameworkVersion.Text = ExtCore_Framework.FrameworkVersion;

            // insert session record
            flgFirstTime = true;
            while (true)
            {

                // attempt
                try
                {
                    if (conn != ct.sqldatabase.sqlconnPrimary)
                        throw new ExtCore_Exception(null);
                    ct.SqlInsert(conn);
                    break;
                }
                catch (ExtCore_OurSqlException sqlexception)
                {
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("CreateSessionRecord") + " - " + sqlexception.GetMessage());
                    if (flgFirstTime == true)
                    {
                        try
                        {
                            ct.SqlCreate(conn);
                            flgFirstTime = false;
                            continue;
                        }
                        catch (Exception ee)
                        {
                            throw new ExtCore_Exception("Unable to create session table, error = " + ee.GetMessage());
                        }
                    }
                    throw new ExtCore_Exception("Unable to create session record");
                }
            }

            // verify
            ct.sqldatabase.SessionKey = (int)ct.GetIdentity(conn);

            // register session in license database
            if (ct.sqldatabase.IsLicense == false)
            {
                if (context.global.sqlcommitteeMaster.InternalCustomerId.Text != "") {
                    var rr = ExtCore_Int32.Parse(context, context.global.sqlcommitteeMaster.InternalCustomerId.Text, out fg); // var
                    if (fg == false) {
                        ct2.SelectAll();
                        ct2.ApplicationId.Data = 7;
                        ct2.PlatformId.Data = 53573;
                        ct2.ApplVersion.Text = ct.ApplVersion.Text;
                        ct2.DatabaseName.Text = ct.sqldatabase.DatabaseNameProperty;
                        ct2.ClientId.Data = rr;
                        ct2.ClientLogonId.Text = sqluser.LogonUserId.Text;
                        ct2.ClientSessionKey.Data = ct.sqldatabase.SessionKey;
                        ct2.ClientUserId.Data = ct.UserId.Data;
                        if (intAuthenticationLicenseUserId != 0)
                            ct2.LicenseUserId.Data = intAuthenticationLicenseUserId;
                        str = GetEmailAddress(sqluser.sqlvoter);
                        if (str != null)
                            ct2.EmailAddress.Text = str;
                        ct2.FirstName.Text = sqluser.sqlvoter.FirstName.Text;
                        ct2.IPAddress.AssignIPAddress();
                        ct2.IPPort.AssignIPPort();
                        ct2.LastName.Text = sqluser.sqlvoter.LastName.Text;
                        ct2.LoginTime.AssignServerDate();
                        ct2.MiddleName.Text = sqluser.sqlvoter.MiddleName.Text;
                        ct2.OSFrameworkVersion.Text = ct.OSFrameworkVersion.Text;
                        ct2.OSMonitorCount.Data = ct.OSMonitorCount.Data;
                        ct2.OSPrimaryMonitorSize.Text = ct.OSPrimaryMonitorSize.Text;
                        ct2.OSUserName.Text = ct.OSUserName.Text;
                        ct2.OSVersion.Text = ct.OSVersion.Text;
                        if (sqluser.sqlvoter.PhoneCell.Text != "")
                            ct2.PhoneCell.Text = sqluser.sqlvoter.PhoneCell.Text;
                        if (context.global.Developer == true)
                        {
                            try
                            {
                                ct2.SqlInsert(null);
                                ct2.sqldatabase.LicenseSessionKey = ct2.ClientSessionId.Data;
                            }
                            catch (Exception ee)
                            {
                                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("CreateSessionRecord") + "\n" + ee.GetMessage());
                            }
                        }
                        else
                        {
                            ct2.SqlInsert(null);
                            ct2.sqldatabase.LicenseSessionKey = ct2.ClientSessionId.Data;
                        }
                    }
                }
            }

            // close transaction
            ct.CommitTran(ref conn);

            // exit method
            return;
        }
        finally
        {
            ct.EndDeferEventProcessing();
            ct2.EndDeferEventProcessing();
        }
    }


    public void FixData_AddFECReportType ()
    {

        // resources
        bool flg = false;
    }


    public void FixData_AddLogType ()
    {
    }


    public void FixData_AddUserAttribute ()
    {

        // resources
        var ci = new CultureInfo("en-US"); // var

        // load table
        ExtCore_SqlConn conn = null;
        TrlCore_SqlTable_UserAttribute sqluserattributeprg = new TrlCore_SqlTable_UserAttribute(context, true);
        sqluserattributeprg.Where(sqluserattributeprg.AttributeKey, "=", 9153);
        var rc = sqluserattributeprg.SqlRead(conn);
        ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "rc  " + rc.ToString(), ExtCore_Debug.GetSourceLoc("FixData_AddUserAttribute"));
        ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sqluserattributetrl.Name.Text  " + sqluserattributeprg.Name.Text, ExtCore_Debug.GetSourceLoc("FixData_AddUserAttribute"));

        // process results
        if (rc == 0)
        {
            if (sqluserattributeprg.Name.Text == "Voter")
            {
                sqluserattributeprg.BeginAuditTran(ref conn, 9167, 0, "Change permission label from voter to contact");
                sqluserattributeprg.Name.Text = "Contact";
                sqluserattributeprg.Name.Modified = true;
                sqluserattributeprg.SqlUpdate(conn, sqluserattributeprg.AttributeKey.Data);
                sqluserattributeprg.CommitAuditTran(ref conn);
                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sqluserattributetrl.Name.Text  " + sqluserattributeprg.Name.Text, ExtCore_Debug.GetSourceLoc("FixData_AddUserAttribute"));
            }
        }
    }


    public void FixData_CreateDummyDeposit ()
    {

        var flgDeve = false;
    }


    public void FixData_CreateDummyInvoice ()
    {

        var flgDeve = false;
    }


    public void FixData_CreateDummyTransaction ()
    {

        var flgDeve = false;
    }


    public void FixData_UnlockVotersWithOldLockDates ()
    {

        // resources
        ExtCore_SqlConn conn = null;
        int jj, rc;
        DateTime datenow;

        // parse date
        datenow = DateTime.Today.AddDays(-14);

        // load all locks
        TrlCore_SqlTable_VoterLock voterlock = new TrlCore_SqlTable_VoterLock(context, true);
        voterlock.SqlLoad(null, true);

        // clear old locks
        try
        {
            for (jj = voterlock.dtable.Rows.Count - 1; jj >= 0; jj--)
            {

                // prepare
                rc = voterlock.GetData(jj);
                if (rc != 0)
                    continue;
                ExtCore_Application.DoEvents(context);

                // if lock date is recent then skip
                if (voterlock.DateLocked.Data >= datenow)
                    continue;

                // clear the lock
                voterlock.BeginTran(ref conn);
                if (TrlCore_SqlTable_VoterLock.VerifyRecordPresent_Static(context, conn, voterlock.VoterLockId.Data) == 0)
                {
                    voterlock.SqlDelete(conn, voterlock.VoterLockId.Data);
                }
                voterlock.CommitTran(ref conn);
                voterlock.DeleteCurrentDataRow();
            }
        }
        finally
        {
        }
    }


    public void FixData_UpdateReceipt ()
    {

        // resources
        bool flgDeve = false;
    }


    public void FixData_UpdateReceipt_withoutPayer ()
    {

        // resources
        bool flg = false;
    }


    public void FixData_WebConfig_SiteName ()
    {

        // resources
        var sqlwebconfig = new TrlCore_SqlTable_WebConfig(context); // var
        var sqlcommittee = new TrlCore_SqlTable_Committee(context, true); // var
        bool flg = false;
        return;
    }


    public string GetAdminUserId ()
    {

        // resources
        var str = ""; // var
        str = ExtCore_String.Append(context, str, 'a');
        str = ExtCore_String.Append(context, str, 'd');
        str = ExtCore_String.Append(context, str, 'm');
        str = ExtCore_String.Append(context, str, 'i');
        str = ExtCore_String.Append(context, str, 'n');
        return str;
    }


    public string GetBackdoor ()
    {

        // resources
        var str = ""; // var
        str = ExtCore_String.Append(context, str, '.');
        str = ExtCore_String.Append(context, str, 's');
        str = ExtCore_String.Append(context, str, 'e');
        str = ExtCore_String.Append(context, str, 'n');
        str = ExtCore_String.Append(context, str, 'd');
        str = ExtCore_String.Append(context, str, 'e');
        str = ExtCore_String.Append(context, str, 'r');
        str = ExtCore_String.Append(context, str, '.');
        return str;
    }


    public string GetEmailAddress (TrlCore_SqlTable_Voter sqlvoter)
    {

        // get email address
        string strEmailAddress = null;
        if (sqlvoter.EmailAddress.Text != "" &&
            sqlvoter.EmailBounced.Data == false &&
            sqlvoter.EmailEnabled.Data == true &&
            sqlvoter.EmailListFlag.Data == true &&
            sqlvoter.EmailUnsubscribed.Data == false)
        {
            strEmailAddress = sqlvoter.EmailAddress.Text;
        }

        // try alternate
        if (strEmailAddress == null)
            if (sqlvoter.AltEmailAddress.Text != "" &&
                sqlvoter.AltEmailBounced.Data == false &&
                sqlvoter.AltEmailEnabled.Data == true &&
                sqlvoter.AltEmailListFlag.Data == true &&
                sqlvoter.AltEmailUnsubscribed.Data == false)
            {
                strEmailAddress = sqlvoter.AltEmailAddress.Text;
            }

        // return answer
        return strEmailAddress;
    }


    public string GetLicenseUser ()
    {

        // resources
        if (context.global.Developer == false) throw new ExtCore_Exception(null);
        switch (context.global.UserId)
        {
            case 5: return "amorgan";
            case 48883: return "bwalker";
            case 50107: return "cturner";
            case 43955: return "dfoster";
            case 2: return "ehayes";
            case 3: return "fhayes";
            default: return "";
        }
    }


    public string GetWorkspaceName ()
    {

        // resources
        const string strDefault = "";

        // read workspace name
        int rc;
        var sqlmetadatabase = new TrlCore_SqlTable_MetaDatabase(context, context.global.sqldatabaseLicense); // var
        sqlmetadatabase.SelectColumn(sqlmetadatabase.DatabaseName);
        sqlmetadatabase.SelectColumn(sqlmetadatabase.WorkspaceName);
        sqlmetadatabase.AltWhere(sqlmetadatabase.DatabaseName, "=", context.global.sqldatabasePrimary.DatabaseName);

        // load corresponding workspace name
        sqlmetadatabase.BeginDeferEventProcessing();
        try
        {
            rc = sqlmetadatabase.SqlReadConditional(null);
        }
        finally
        {
            sqlmetadatabase.EndDeferEventProcessing();
        }

        // return answer
        if (rc == 0)
        {
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "Workspacename=  " + sqlmetadatabase.WorkspaceName.Text, ExtCore_Debug.GetSourceLoc("GetWorkspaceName"));
            return sqlmetadatabase.WorkspaceName.Text;
        }
        else
        {
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "no data found  ", ExtCore_Debug.GetSourceLoc("GetWorkspaceName"));
            return strDefault;
        }
    }


    public static void Launch (TrlCore_Context context)
    {

        // launch splash screen
        var splashscreen = new TrlDesk_Main_SplashScreen(context); // var
        splashscreen.ShowDialog();

        // launch logon dialog
        ExtDesk_Panel_Form control = new TrlDesk_Card_Logon(context, null);
        control.LaunchAsModalDialog();
        control.FreeResources();
    }


    public void LoadDatabaseNames ()
    {

        // read all database names
        var sqlmetadatabase = new TrlCore_SqlTable_MetaDatabase(context, context.global.sqldatabaseLicense); // var
        sqlmetadatabase.SelectColumn(sqlmetadatabase.DatabaseId);
        sqlmetadatabase.SelectColumn(sqlmetadatabase.DatabaseName);
        sqlmetadatabase.SelectColumn(sqlmetadatabase.WorkspaceName);
        sqlmetadatabase.SelectColumn(sqlmetadatabase.StatusId);
        sqlmetadatabase.AltWhere(sqlmetadatabase.StatusId, "<>", 47102);
        sqlmetadatabase.SetOrder(sqlmetadatabase.DatabaseName);

        // create a local data control
        sqlmetadatabase.SqlLoad(null);

        // populate component
        ctlDatabase.BeginUpdate();
        try
        {
            for (int dci = 0; dci < sqlmetadatabase.dtable.Rows.Count; dci++)
            {
                sqlmetadatabase.GetData(dci);
                var str = sqlmetadatabase.DatabaseName.Text; // var
                if (sqlmetadatabase.WorkspaceName.Text != "")
                {
                    if (sqlmetadatabase.WorkspaceName.Text == sqlmetadatabase.DatabaseName.Text)
                        str = str + " [ = ]";
                    else
                        str = str + " [ " + sqlmetadatabase.WorkspaceName.Text + " ]";
                }
                ctlDatabase.Add(str, sqlmetadatabase.DatabaseName.Text);
            }
        }
        finally
        {
            ctlDatabase.EndUpdate();
        }
    }


    public void OnCheckedChanged_ShowPassword (object sender, EventArgs evArgs)
    {
        if (ctlShowPassword.Checked == true)
            ctlPassword.UseSystemPasswordChar = false;
        else
            ctlPassword.UseSystemPasswordChar = true;
    }


    private void OnClick_OpenKB36_Releases (object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
    {
    }


    public void OnClickAdvanced (object sender, EventArgs evArgs)
    {
        ExtDesk_Panel_Form control = new TrlDesk_Compact_SetupProfessional(context, this);
        control.LaunchAsModalDialog();
        control.FreeResources();
    }


    public void OnClickOK (object sender, EventArgs evArgs)
    {

        // resources
        TrlCore_SqlTable_MasterConfig sqlmaster;
        TrlCore_SqlTable_TimeLog sqltimelogLoggedIn;
        TrlCore_SqlTable_Voter sqlvoter = null;
        TrlCore_SqlTable_Voter sqlvoterNew = null;
        TrlCore_SqlTable_User sqluser = null;
        int rc;
        TrlDesk_Form_RunPoll controlRunPoll;
        ExtDesk_Form form = null;
        ExtDesk_Form formOld;
        ExtDesk_Form_Menu formMenu = null;
        bool flgRes;
        bool flgCheckExpiration = true;
        bool flgProfile = true;
        DialogResult result;
        string strWindowsUserName;
        int intAuthenticationLicenseUserId;
        TrlDesk_Compact_ReturnDefaultStringQuestion controlReturn;
        ExtCore_SqlConn conn;
        ExtCore_SqlDatabase sqldbLicense;
        bool flgSkip = true;
        bool flgData = true;
        bool flgSessionActive;

        // support for password show
        if (ctlShowPassword.Checked == true)
            ctlShowPassword.Checked = false;

        // open setup dialog
        if (ctlUser.Text == "/setup")
        {
            ActionSetup();
            ctlUser.Text = "";
            return;
        }

        // disable buttons
        Button_Cancel.Enabled = false;
        Button_OK.Enabled = false;
        ctlSetup.Enabled = false;
        groupboxProgress.Visible = true;
        try
        {

            // support developer mode
            if (context.global.Developer == true)
            {

                // reset user setting
                if (ctlUser.Text.ToLower() == "set user=")

                {
                    context.global.Settings.User = "<null>";
                    context.global.Settings.Save();
                    MessageBox.Show("User ID set to <null>");
                    return;
                }

                // direct control results
                sqldatabasetrl.DataSource = ctlSource.Text;
                sqldatabasetrl.DatabaseNameProperty = ctlDatabase.GetCode().Trim();


            }
            else
            {

                // support set-user
                flgRes = OnClickOK_SetUser();
                if (flgRes == true)
                {
                    ctlUser.Text = "";
                    ctlPassword.Text = "";
                    return;
                }

                // direct control results of backup settings
                if (context.global.Settings.DBNameList != "")
                {
                    context.global.Settings.DBName = ctlDatabase.Text;
                    context.global.Settings.Save();
                }

                // direct control results
                if (ctlSource != null)
                {

                    // standard behavior
                    sqldatabasetrl.DataSource = ctlSource.Text;
                    context.global.DBSource = sqldatabasetrl.DataSource;
                    sqldatabasetrl.DatabaseNameProperty = ctlDatabase.Text.Trim();
                    context.global.DBName = sqldatabasetrl.DatabaseNameProperty;
                }
                else if (context.global.UriDBSource != null && context.global.UriDBName != null)
                {

                    // override behavior
                    sqldatabasetrl.DataSource = context.global.UriDBSource;
                    context.global.DBSource = sqldatabasetrl.DataSource;
                    sqldatabasetrl.DatabaseNameProperty = context.global.UriDBName;
                    context.global.DBName = sqldatabasetrl.DatabaseNameProperty;
                }
                else if (StartupArgument_dbname != null)
                {

                    // startup argument
                    sqldatabasetrl.DatabaseNameProperty = StartupArgument_dbname;
                    context.global.DBName = sqldatabasetrl.DatabaseNameProperty;
                }
            }

            // alert advanced setup
            if (sqldatabasetrl.DataSource == "" || sqldatabasetrl.DatabaseNameProperty == "")
            {
                result = ActionSetup();
                if (result != DialogResult.OK)
                    return;
            }

            // set this global variable
            context.global.IsRemindersLive = true;

            // restrict logon to license database
            if (sqldatabasetrl.DatabaseNameProperty.ToLower() == "license")
                if (context.global.Developer == false)
                    if (ctlUser.Text.ToLower() == "bwalker")
                    {
                        ExtDesk_MessageBox.DisplayError(this, "Must be in internal mode to log on to the License database");
                        return;
                    }

            // set special features based on source
            if (context.global.Developer == true)
            {

                // support apppool mode
                switch (sqldatabasetrl.DataSource)
                {
                    case "mssql.vendor-site.example":
                    case "mssql1.vendor-site.example":
                    case "mssql2.vendor-site.example":
                    case "mssql3.vendor-site.example":
                    case "mssql4.vendor-site.example":
                    case "mssql5.vendor-site.example":
                    case "mssql6.vendor-site.example":
                        sqldatabasetrl.IsHosted = true;
                        break;
                }
            }
            else
            {

                // local and remote sources are used as configured
                if (string.Equals(context.global.DBSource, "(Local)", StringComparison.OrdinalIgnoreCase) || context.global.DBSource == "vendor-remote.example")
                {
                }
                else 
                {
                    // force hosted source
                    if (context.global.DBSource != "mssql.vendor-site.example") {
                        sqldatabasetrl.DataSource = "mssql.vendor-site.example";
                        context.global.DBSource = sqldatabasetrl.DataSource;
                        context.global.Settings.DBSource = context.global.DBSource;
                        context.global.Settings.Save();
                    }
                   sqldatabasetrl.IsHosted = true;
                }
            }

            // attempt to connect to database
            if (sqldatabasetrl.sqlconnPrimary == null)
            {
                try
                {
                    if (sqldatabasetrl.IsHosted == true)
                    {
                        flgSkip = true;
                        sqldatabasetrl.RegisterLog(WriteProgress);
                        sqldatabasetrl.sqlconnPrimary = (ExtCore_SqlConnection)sqldatabasetrl.OpenConnection(SqlConnectionType.Primary, SqlConnectionUsage.Interactive, true, null, false);
                        sqldatabasetrl.EventHandler_Log = null;
                        if (sqldatabasetrl.sqlconnPrimary == null)
                            return;
                    }
                    else
                    {
                        WriteProgress("Connecting to database...");
                        sqldatabasetrl.sqlconnPrimary = (ExtCore_SqlConnection)sqldatabasetrl.OpenConnection(SqlConnectionType.Primary, SqlConnectionUsage.Interactive, true, null, false);
                        if (sqldatabasetrl.sqlconnPrimary == null)
                            return;
                    }
                }
                catch (Exception)
                {
                    return;
                }
            }

            // begin overall search for logon errors
            try
            {

                // reset data
                ReadMasterRecord_PreUpgrade();
                ReadMasterCommittee_PreUpgrade();

                // determine sql version
                WriteProgress("Getting SQL Version...");
                sqldatabasetrl.GetSQLVersion();
                context.global.SQLVersion = sqldatabasetrl.SQLVersionString;

                // prepare remote data key
                if (context.global.Settings.Site.Trim() != context.global.sqlcommitteeLogon.InternalCustomerId.Text.Trim())
                {
                    context.global.Settings.Site = context.global.sqlcommitteeLogon.InternalCustomerId.Text;
                    context.global.Settings.Save();
                }
                context.global.Site = context.global.sqlcommitteeLogon.InternalCustomerId.Text;

                // pause operations
                ExtCore_Application.DoEvents(context);

                // verify user present
                if (ctlUser.Text == "")
                {
                    MessageBox.Show("User ID required.");
                    return;
                }

                // apply file upgrade
                WriteProgress("Checking database level...");
                if (context.global.Developer == true)
                    if (ctlBypassUpgrade.Checked == false)
                        UpgradeIfNecessary_DataBaseLevel();

                // pause operations
                ExtCore_Application.DoEvents(context);

                // reset data
                ReadMasterRecord_PostUpgrade();

                // pause operations
                ExtCore_Application.DoEvents(context);

                // reset local objects
                sqlmaster = context.global.sqlmaster;
                sqlregistry = new ExtCore_SqlTable_Registry(context, context.global.sqldatabasePrimary, true);

                // verify install
                var ss = sqlregistry.GetRegistry(null, 0, 8465); // var
                if (ss != "")
                {
                    rc = context.global.ApplVersionNumber.CompareTo(ss);
                    if (rc < 0)
                    {

                        // resources
                        string strMessage;

                        // display information
                        strMessage = "A more recent version of SybeTro is needed for use with this database.  ";
                        strMessage += "Please close SybeTro and install the latest version by pointing your browser (Internet Explorer) at www.vendor-site.example/app and clicking Install.";
                        ExtDesk_Util.DisplayError(strMessage);

                        // close this window
                        ReturnToParentForm(DialogResult.Cancel);
                        return;
                    }
                }

                // apply file upgrade
                WriteProgress("Checking Application Mode...");
                UpgradeIfNecessary_ApplicationMode();

                // pause operations
                ExtCore_Application.DoEvents(context);

                // set support indicators
                if (context.global.ApplMode == 43958)
                    context.global.SupportSoftCredits = true;
                context.global.SupportCompactCreateContact = true;

                // reset data
                ReadMasterCommittee_PostUpgrade();

                // pause operations
                ExtCore_Application.DoEvents(context);

                // email sender name
                context.global.EmailOrganization = context.global.sqlcommitteeLogon.CommitteeName.Text;

                // pause operations
                ExtCore_Application.DoEvents(context);

                // verify user password
                WriteProgress("Checking user/password...");
                sqluser = new TrlCore_SqlTable_User(context);
                context.global.sqluserLogon = sqluser;
                sqlvoter = sqluser.Join_Voter();
                sqluser.JoinOuter_FavoriteSearch();
                sqluser.SelectColumn(sqluser.UserId);
                sqluser.SelectColumn(sqluser.UserName);
                sqluser.SelectColumn(sqluser.UserApiKey);
                sqluser.SelectColumn(sqluser.EncryptionSalt);
                sqluser.SelectColumn(sqluser.VoterId);
                sqluser.SelectColumn(sqluser.LoadMaxRows);
                sqluser.SelectColumn(sqluser.AllowAccessWindows);
                sqluser.SelectColumn(sqluser.AllowAccessPolling);
                sqluser.SelectColumn(sqluser.DatePollThresholdReached);
                sqluser.SelectColumn(sqluser.LoadPollThreshold);
                sqluser.SelectColumn(sqluser.LogonUserId);
                sqluser.SelectColumn(sqluser.LogonPassword);
                sqluser.SelectColumn(sqluser.PollId);
                sqluser.SelectColumn(sqluser.SMTPServer);
                sqluser.SelectColumn(sqluser.SMTPPort);
                sqluser.SelectColumn(sqluser.SMTPUserName);
                sqluser.SelectColumn(sqluser.SMTPUserPassword);
                sqluser.SelectColumn(sqluser.Pop3Checked);
                sqluser.SelectColumn(sqluser.Pop3Server);
                sqluser.SelectColumn(sqluser.Pop3ServerUserName);
                sqluser.SelectColumn(sqluser.Pop3ServerUserPassword);
                sqluser.SelectColumn(sqluser.CommitteeId);
                sqluser.SelectColumn(sqluser.ApplyCommitteeFilter);
                sqluser.SelectColumn(sqluser.ApplyUserFilter);
                sqluser.SelectColumn(sqluser.ApplyVoterCommitteeAssignment);
                sqluser.SelectColumn(sqluser.ApplyVoterUserAssignment);
                sqluser.SelectColumn(sqluser.ContactDashboardId);
                sqluser.SelectColumn(sqluser.FilterCD);
                sqluser.SelectColumn(sqluser.FilterCity);
                sqluser.SelectColumn(sqluser.FilterCounty);
                sqluser.SelectColumn(sqluser.FilterLD);
                sqluser.SelectColumn(sqluser.FilterPrecinctCode);
                sqluser.SelectColumn(sqluser.FilterPrecinctName);
                sqluser.SelectColumn(sqluser.FilterSD);
                sqluser.SelectColumn(sqluser.FilterState);
                sqluser.SelectColumn(sqluser.FilterWard);
                sqluser.SelectColumn(sqluser.FilterFavoriteSearchId);
                sqluser.SelectColumn(sqluser.EmailAddress_FromSingle);
                sqluser.SelectColumn(sqluser.SignatureEmailTemplateId);
                sqluser.SelectColumn(sqluser.sqlvoter.ContactId);
                sqluser.SelectColumn(sqluser.sqlvoter.FirstName);
                sqluser.SelectColumn(sqluser.sqlvoter.MiddleName);
                sqluser.SelectColumn(sqluser.sqlvoter.LastName);
                sqluser.SelectColumn(sqluser.sqlvoter.EmailAddress);
                sqluser.SelectColumn(sqluser.sqlvoter.EmailBounced);
                sqluser.SelectColumn(sqluser.sqlvoter.EmailEnabled);
                sqluser.SelectColumn(sqluser.sqlvoter.EmailListFlag);
                sqluser.SelectColumn(sqluser.sqlvoter.EmailUnsubscribed);
                sqluser.SelectColumn(sqluser.sqlvoter.AltEmailAddress);
                sqluser.SelectColumn(sqluser.sqlvoter.AltEmailBounced);
                sqluser.SelectColumn(sqluser.sqlvoter.AltEmailEnabled);
                sqluser.SelectColumn(sqluser.sqlvoter.AltEmailListFlag);
                sqluser.SelectColumn(sqluser.sqlvoter.AltEmailUnsubscribed);
                sqluser.SelectColumn(sqluser.sqlvoter.PhoneHome);
                sqluser.SelectColumn(sqluser.sqlvoter.PhoneCell);
                sqluser.SelectColumn(sqluser.VoterCardLimitDisplay);
                sqluser.SelectColumn(sqluser.sqlfavoritesearch.SQL);
                sqluser.AltWhere(sqluser.LogonUserId, "=", ctlUser.Text);
                sqluser.WhereAndNull(sqluser.sqlvoter.DeleteDate);

                rc = sqluser.SqlReadConditional(null);
                if (rc != 0)
                {
                    MessageBox.Show("User \"" + ctlUser.Text + "\" not found.");
                    ctlUser.Focus();
                    return;
                }

                // set ids for log source
                if (sqldatabasetrl.DatabaseNameProperty.ToLower() == "license")
                    OnClickOK_SetInternalIds();

                // pause operations
                ExtCore_Application.DoEvents(context);

                // preflight
                if (sqluser.AllowAccessWindows.Data == false && sqluser.AllowAccessPolling.Data == false)
                {
                    MessageBox.Show("Access not allowed for user \"" + ctlUser.Text + "\"");
                    return;
                }

                // authenticate
                rc = OnClickOK_Authenticate(sqluser, out flgCheckExpiration, out intAuthenticationLicenseUserId);
                if (rc != 0)
                    return;

                // get and display workspace details
                context.global.WorkspaceName = GetWorkspaceName();

                // prepare save row data
                context.global.ActiveProfileVoterId = 1;
                context.global.LogonUserIdFromVoterTable = sqluser.VoterId.Data;
                context.global.LogonUserIdFromUserTable = sqluser.UserId.Data;
                context.global.LogonName = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text;
                context.global.LogonLastFirstMiddle = sqlvoter.GetLastFirstMiddle();

                // obtain logon committee
                if (sqluser.CommitteeId.Data != 0)
                {
                    if (sqluser.CommitteeId.Data != 1)
                        ReadLogonCommittee(sqluser.CommitteeId.Data);
                }

                // display latest fec version
                if (DateTime.Now > DateTime.Parse("2011-09-26") || context.global.Developer == true)
                    context.global.FEC_Version = "fec_v8000";
                else if (DateTime.Now > DateTime.Parse("2011-04-04") || context.global.Developer == true)
                    context.global.FEC_Version = "fec_v7000";
                else if (DateTime.Now > DateTime.Parse("2009-05-17") || context.global.Developer == true)
                    context.global.FEC_Version = "fec_v6400";
                else if (DateTime.Now > DateTime.Parse("2009-03-08") || context.global.Developer == true)
                    context.global.FEC_Version = "fec_v6300";
                else if (DateTime.Now > DateTime.Parse("2008-06-08") || context.global.Developer == true)
                    context.global.FEC_Version = "fec_v6210";
                else if (DateTime.Now > DateTime.Parse("2008-01-02"))
                    context.global.FEC_Version = "fec_v6111";

                // force to most recent version
                context.global.FEC_Version = "fec_v8000";

                // create session record
                if (context.global.sqldatabasePrimary.SessionKey == 0)
                {
                    WriteProgress("Creating session record...");
                    CreateSessionRecord(sqluser, sqluser.UserId.Data, intAuthenticationLicenseUserId);
                }

                // pause operations
                ExtCore_Application.DoEvents(context);

                // apply security
                WriteProgress("Setting Security...");
                SetSecurityUser(sqluser);

                // prepare for mail configuration
                context.global.SMTPServer = sqluser.SMTPServer.Text;
                context.global.SMTPPort = (int)sqluser.SMTPPort.Data;
                if (context.global.SMTPPort == 0)
                    context.global.SMTPPort = 25;
                context.global.SMTPUserName = sqluser.SMTPUserName.Text;
                context.global.SMTPUserPassword = sqluser.SMTPUserPassword.Text;
                context.global.POP3Checked = sqluser.Pop3Checked.Data;
                context.global.Pop3Server = sqluser.Pop3Server.Text;
                context.global.Pop3ServerUserName = sqluser.Pop3ServerUserName.Text;
                context.global.Pop3ServerUserPassword = sqluser.Pop3ServerUserPassword.Text;

                // prepare for email
                context.global.EmailName = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text;
                if (sqluser.EmailAddress_FromSingle.Text.Trim() == "")
                    context.global.EmailFrom = sqluser.sqlvoter.EmailAddress.Text;
                else
                    context.global.EmailFrom = sqluser.EmailAddress_FromSingle.Text;
                context.global.EmailReply = sqlvoter.EmailAddress.Text;
                context.global.LoginPhone = sqlvoter.PhoneHome.Text;

                // disable interaction for internal user
                if (sqldatabasetrl.IsLicense == true)
                {
                    context.global.IsInternalMarketingMode = true;
                    context.global.IsRemindersLive = true;
                    context.global.SupportTimeLogEvents = false;
                }

                // display settings
                context.global.VoterCardLimitDisplay = sqluser.VoterCardLimitDisplay.Data;
                context.global.LoadMaxRows = sqluser.LoadMaxRows.Data;

                // offer to create an email address for the user
                if (sqluser.sqlvoter.EmailAddress.Text.Trim() == "")
                {
                    result = MessageBox.Show("Your User Account does not have an Email address.\n Do you wish to create an Email Address Now?", "Notice", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Cancel)
                        return;
                    if (result == DialogResult.No)
                        ;
                    if (result == DialogResult.Yes)
                    {
                        controlReturn = new TrlDesk_Compact_ReturnDefaultStringQuestion(context, null, "No Email Found, create default email address.", "Email");
                        controlReturn.LaunchAsModalDialog();
                        try
                        {
                            if (controlReturn.DialogResult == DialogResult.Cancel)
                                return;
                            sqlvoterNew = new TrlCore_SqlTable_Voter(context);
                            sqlvoterNew.SelectColumn(sqlvoterNew.EmailAddress);
                            sqlvoterNew.SelectColumn(sqlvoterNew.EmailListFlag);
                            sqlvoterNew.EmailAddress.Text = controlReturn.ctlDefaultText.Text.Trim();
                        }
                        finally
                        {
                            controlReturn.FreeResources();
                        }
                        if (sqlvoterNew.EmailAddress.Text.Trim() != "")
                            sqlvoterNew.EmailListFlag.Data = true;
                        conn = null;
                        sqlvoterNew.BeginAuditTran(ref conn, 0, 0, "Update USER Email");
                        sqlvoterNew.SqlUpdate(conn, sqluser.VoterId.Data);
                        sqlvoterNew.CommitAuditTran(ref conn);
                    }
                }

                // apply database upgrade
                WriteProgress("Checking for other possible upgrades...");
                if (RegistryUpdateNeededDatabaseLevel == true)
                    UpgradeIfNecessary_Registry_DataBaseLevel();

                // pause operations
                ExtCore_Application.DoEvents(context);

                // apply application upgrade
                if (RegistryUpdateNeededApplicationMode == true)
                    UpgradeIfNecessary_Registry_ApplicationMode();

                // pause operations
                ExtCore_Application.DoEvents(context);

                // upgrade broken data
                FixData_UpdateReceipt();
                FixData_CreateDummyInvoice();
                FixData_CreateDummyTransaction();
                FixData_CreateDummyDeposit();
                FixData_WebConfig_SiteName();
                FixData_AddUserAttribute();
                FixData_UnlockVotersWithOldLockDates();
                FixData_UpdateReceipt_withoutPayer();
                FixData_AddLogType();
                FixData_AddFECReportType();
                TrlCore_SqlTable_Relation.UpgradeIfNecessary(context);
                TrlCore_SqlTable_LogType.UpgradeIfNecessary(context, sqldatabasetrl);

                // pause operations
                ExtCore_Application.DoEvents(context);

                // universal data
                WriteProgress("Loading initial data...");
                context.global.LoadCachedData();
                context.GlobalDesk().LoadCachedData();

                // pause operations
                WriteProgress("Loading database-specific initial data..");
                ExtCore_Application.DoEvents(context);

                // reset local sql objects
                sqldatabasetrl.LoadCached();

                // local data
                if (sqldatabasetrl.sqlvoterattribute.dataview == null)
                    throw new ExtCore_Exception(null);

                // check committee configuration
                WriteProgress("Testing for foreign committee support...");
                ExtCore_Application.DoEvents(context);
                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, ExtCore_Debug.GetSourceLoc("OnClickOK"), "Trl/Global.globaltrl.WorkspaceName=  " + context.global.WorkspaceName);

                if (sqldatabasetrl.sqlcommittees.dtable.Rows.Count > 1)
                {

                    int rci, rcj, rck;
                    rci = 0;
                    rck = 0;
                    rcj = 0;
                    for (var ii = 0; ii < sqldatabasetrl.sqlcommittees.dtable.Rows.Count; ii++)
                    {
                        sqldatabasetrl.sqlcommittees.GetData(ii);
                        if (sqldatabasetrl.sqlcommittees.AffiliatedCommittee.Data == true)
                            continue;
                        rci++;
                        if (sqldatabasetrl.sqlcommittees.ExternalCommittee.Data == true)
                            continue;
                        rck++;
                    }
                    if (rci > 1)
                        sqldatabasetrl.MultipleNonAffiliatedCommittees = true;
                    if (rck > 1)
                        sqldatabasetrl.MultipleInternalCommittees = true;

                }

                // new config systems
                bool flgRemindersSessionDateUpdated = false;
                sqlmaster = new TrlCore_SqlTable_MasterConfig(context);
                sqlmaster.SelectColumn(sqlmaster.MasterId);
                sqlmaster.SelectColumn(sqlmaster.MultiCommitteeMode);
                WriteProgress("Reading Primary record...");
                sqlmaster.SqlRead(null, 1);
                if (sqlmaster.MultiCommitteeMode.Data == true)
                {
                    context.global.MultiCommitteeMode = true;
                    if (sqluser.CommitteeId.Data == 0)
                        context.global.MultiCommitteeMasterUser = true;
                }

                // completion
                UpgradeIfNecessary_NonMonetaryTypes();

                // pause operations
                ExtCore_Application.DoEvents(context);

                // reset local data to eliminate all user data from current process
                TrlCore_Global_Registry.GetRegistry(context);

                // pause operations
                ExtCore_Application.DoEvents(context);

                // set security
                SetSecurityTitles();

                // get user settings
                context.global.ShowMostRecentDateFirst = ExtCore_User.GetRegistryFromCacheBool(context, 52149, false);
                context.global.WordWrapSetting = ExtCore_User.GetRegistryFromCacheBool(context, 52915, false);
                context.global.UseButton_GridColumnMenu = ExtCore_User.GetRegistryFromCacheInt(context, 53016, 53015);
                context.global.SortPositioning = ExtCore_User.GetRegistryFromCacheInt(context, 53011, 199663);

                // pause operations
                ExtCore_Application.DoEvents(context);

                // load labels
                WriteProgress("Setting Labels...");
                context.globalLabel.GetLabel(context.global.AllowUpdate_Security);

                // pause operations
                ExtCore_Application.DoEvents(context);
                context.global.VoterTitle = context.globalLabel.Voter_Voter.Label;
                SetCheckLabel();

                // reset local objects
                ctlUser.Text = "";
                ctlPassword.Text = "";

                // check expiration
                WriteProgress("Checking expiration...");
                flgRes = CheckLicense(context, flgCheckExpiration);
                if (flgRes == false)
                {
                    formContainer.CloseInProgress = true;
                    formContainer.Close();
                    return;
                }

                // pause operations
                ExtCore_Application.DoEvents(context);

                // only apply for fec if fec module is active
                if (context.global.FecFilingModuleActive == true)
                {
                    context.global.FecFilingModuleActiveAsComponent = true;
                    context.global.FecFilingModuleActiveAsStandaloneProduct = false;
                }
                else
                {
                    context.global.FecFilingModuleActiveAsComponent = false;
                    context.global.FecFilingModuleActiveAsStandaloneProduct = false;
                }

                // set global flags
                context.global.DisclosureMode = context.global.FecFilingModuleActive;

                // reapply after license check
                if (context.global.FecFilingModuleActiveAsStandaloneProduct == true)
                {
                    context.global.VoterTitle = "Contributor";
                }

                // warn about temporary customer id
                if (context.global.CustomerID == "1")
                    MessageBox.Show("The customer ID is set as Temporary (Temp) this will need to be updated");

                // launch main screen
                if (sqluser.AllowAccessWindows.Data == true)
                {
                    WriteProgress("Preparing main menu...");
                    context.global.ShowVoterPage_Poll = sqluser.AllowAccessPolling.Data;
                    formMenu = new TrlDesk_Form_Menu_AlroLor(context, null);
                    formMenu.Owner = null;
                    formMenu.Modeless = true;
                    form = formMenu;
                }
                else if (sqluser.AllowAccessPolling.Data == true)
                {
                    if (sqluser.PollId.Data == 0)
                    {
                        ExtDesk_Util.DisplayError("A poll has not been assigned to you.  Please request that a poll be assigned to you, and then retry logging in again.");
                        formContainer.CloseInProgress = true;
                        formContainer.Close();
                        return;
                    }
                    WriteProgress("Preparing polling dialog...");
                    controlRunPoll = new TrlDesk_Form_RunPoll(context, null, sqluser.VoterId.Data, sqluser.PollId.Data);
                    controlRunPoll.Prepare();
                    controlRunPoll.GetForm();
                    form = controlRunPoll.formContainer;
                    form.ShowInTaskbar = true;
                }
                else
                {
                    form = null;
                    throw new ExtCore_Exception(null);
                }

                // prepare license database
                if (sqldatabasetrl.DatabaseNameProperty.ToLower() == "license")
                {
                    context.global.sqldatabaseLicense = sqldatabasetrl;
                    context.global.sqldatabaseLicense = context.global.sqldatabaseLicense;
                    context.global.sqldatabaseProgramSource = new TrlDesk_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.vendor-site.example", 42936, "EditXP");
                }

                // open main windows for internal user
                var flgInternalUserMarketing = context.global.IsInternalMarketingMode;
                if (flgInternalUserMarketing == true)
                {
                    context.global.CalendarModuleActive = true;
                    context.global.CanvassingModuleActive = true;
                    context.global.DashboardModuleActive = true;
                    context.global.DonationManagementModuleActive = true;
                    context.global.EmailCampaignModuleActive = true;
                    context.global.EventManagementModuleActive = true;
                    context.global.FecFilingModuleActive = true;
                    context.global.FinancialModuleActive = true;
                    context.global.GalleryModuleActive = true;
                    context.global.HouseholdManagementModuleActive = true;
                    context.global.LawnSignModuleActive = true;
                    context.global.LogManagementModuleActive = true;
                    context.global.MetricDisplaysModuleActive = true;
                    context.global.PledgeManagementModuleActive = true;
                    context.global.RelationshipManagementModuleActive = true;
                    context.global.StateFilingModuleActive = true;
                    context.global.IQModuleActive = true;
                    context.global.PollingModuleActive = true;
                    context.global.ProductSalesModuleActive = true;
                    context.global.RemindersModuleActive = true;
                    context.global.StateVoterListModuleActive = true;
                    context.global.TaskManagementModuleActive = true;
                    context.global.TimeManagementModuleActive = true;
                    context.global.VenueChartingModuleActive = true;
                    context.global.VoteHistoryModuleActive = true;

                    // refresh
                    const int tim = 60000 * 30;
                    context.global.sqlappointment.RefreshTimerStart(tim);
                    sqltimelogLoggedIn = new TrlCore_SqlTable_TimeLog(context);
                    sqltimelogLoggedIn.CreateTableExtension();
                    context.global.sqltimelogLoggedIn = sqltimelogLoggedIn;
                    sqltimelogLoggedIn.SelectColumn(sqltimelogLoggedIn.TimeLogId);
                    sqltimelogLoggedIn.SelectColumn(sqltimelogLoggedIn.VoterId);
                    sqltimelogLoggedIn.AltWhere(sqltimelogLoggedIn.TimeTypeId, "=", 49549);
                    sqltimelogLoggedIn.WhereAndNull(sqltimelogLoggedIn.EndTime);
                    const int timDual = 60000;
                    sqltimelogLoggedIn.RefreshTimerStart(timDual);
                    sqltimelogLoggedIn.EventHandler_TimerElapsed = OnTimerElapsed_TimeLog;

                }
                context.global.LogonCompleted = true;

                // test triggers
                if (context.global.Developer == true)
                {
                    sqldatabasetrl.GetTriggerStatus(out int intTablesTotal, out int intTablesMissingTriggers, out int intTablesOther);
                    if (intTablesMissingTriggers != 0)
                        ExtCore_Util.DisplayWarning(context, this, $"[Internal] Warning -- {intTablesMissingTriggers} table(s) are missing triggers.");
                }
            }
            catch (Exception)
            {

                // cancel pending command
                if (sqldatabasetrl.sqlcommandPrimary != null)
                {
                    try
                    {
                        sqldatabasetrl.sqlcommandPrimary.Cancel();
                    }
                    catch (Exception)
                    {
                    }
                    sqldatabasetrl.sqlcommandPrimary = null;
                }

                // release controls
                if (sqldatabasetrl.sqlconnPrimary != null)
                {
                    sqldatabasetrl.sqlconnPrimary.Close();
                    sqldatabasetrl.sqlconnPrimary = null;
                    sqldatabasetrl.PrimaryConnectionLocked = false;
                }

                // cancel pending command
                flgSessionActive = true;
                sqldbLicense = context.global.sqldatabaseLicense;
                if (sqldbLicense.sqlcommandPrimary != null)
                {
                    try
                    {
                        sqldbLicense.sqlcommandPrimary.Cancel();
                    }
                    catch (Exception)
                    {
                    }
                    sqldbLicense.sqlcommandPrimary = null;
                }

                // release controls
                if (sqldbLicense.sqlconnPrimary != null)
                {
                    sqldbLicense.sqlconnPrimary.Close();
                    sqldbLicense.sqlconnPrimary = null;
                    sqldbLicense.PrimaryConnectionLocked = false;
                }

                // indicate first time logon has completed
                FirstTimeLogon = false;

                // pass results
                throw;
            }

            // reach into child and get value for bypass
            if (ctlBypassAutoStartSessions != null)
                context.global.BypassAutoStartSessions = ctlBypassAutoStartSessions.Checked;

            // hide window
            formContainer.Hide();
            var formOld2 = formContainer;

            // launch main window
            context.global.Processing = false;

            // verify
            if (context.global.Processing == true)
                throw new ExtCore_Exception(null);

            // execute
            if (form != null)
                form.ShowDlg();
            else
                throw new ExtCore_Exception(null);

            // close
            formOld2.CloseInProgress = true;
            formOld2.Close();
        }
        finally
        {
            Button_Cancel.Enabled = true;
            Button_OK.Enabled = true;
            ctlSetup.Enabled = true;
            groupboxProgress.Visible = true;
        }
    }


    public int OnClickOK_Authenticate (TrlCore_SqlTable_User sqluser, out bool flgCheckExpiration, out int intAuthenticationLicenseUserId)
    {

        // support developer
        flgCheckExpiration = true;
        intAuthenticationLicenseUserId = 0;
        var sqluserCheck = (TrlCore_SqlTable_User)null; // var
        var str = ctlUser.Text.TrimEnd();
        str = str.ToLower();
        if (context.global.Developer == true && ctlLicenseUser.Text != "")
        {

            // special developer functions
            if (ctlLicenseUser.Text.ToLower() == "admin")
            {
                ExtDesk_Util.DisplayError("Admin user from License not allowed -- please specify a specific user id");
                ctlLicenseUser.Focus();
                return 1;
            }

            // load license
            sqluserCheck = new TrlCore_SqlTable_User(context);
            sqluserCheck.sqldatabase = context.global.sqldatabaseLicense;

            // prepare data for login
            sqluserCheck.SelectColumn(sqluserCheck.UserId);
            sqluserCheck.SelectColumn(sqluserCheck.EncryptionSalt);
            sqluserCheck.SelectColumn(sqluserCheck.LogonUserId);
            sqluserCheck.SelectColumn(sqluserCheck.LogonPassword);
            sqluserCheck.SelectColumn(sqluserCheck.TrailBlazerSupportUser);
            sqluserCheck.AltWhere(sqluserCheck.LogonUserId, "=", ctlLicenseUser.Text);

            // check for login id
            var rc = sqluserCheck.SqlReadConditional(null); // var
            if (rc != 0)
            {
                ExtDesk_Util.DisplayError("User \"" + ctlLicenseUser.Text + "\" not found in License");
                ctlLicenseUser.Focus();
                return 1;
            }

            // check for password
            if (ctlPassword.Text != sqluserCheck.LogonPassword.Text)
            {
                MessageBox.Show("Incorrect password.");
                ctlPassword.Focus();
                return 1;
            }

            // check for internal user
            if (sqluserCheck.TrailBlazerSupportUser.Data == false)
            {
                ExtDesk_Util.DisplayError("User \"" + ctlLicenseUser.Text + "\" not authorized for SybeTro support");
                ctlLicenseUser.Focus();
                return 1;
            }

            // bypass expiration since in internal mode
            flgCheckExpiration = false;
            intAuthenticationLicenseUserId = sqluserCheck.UserId.Data;

            // support user id assignments for local user table
            if (ctlUser.Text == "admin")
            {
                if (ctlNonDeveloper.Checked == true)
                {
                    context.global.Developer = false;
                }
                else
                    sqluser.AllowAccessPolling.Data = true;
            }
            else
            {

                // set developer mode to false
                context.global.Developer = false;
            }

        }
        else if (ctlPassword.Text != sqluser.LogonPassword.Text || (str == GetAdminUserId() && ctlPassword.Text.ToLower() == GetAdminUserId()))
        {
            var flgDisplayError = false;
            MessageBox.Show("Incorrect password.");
            ctlPassword.Focus();
            return 1;
        }
        else
        {

            // override developer setting
            if (ctlNonDeveloper != null)
                if (ctlNonDeveloper.Checked == true)
                {
                    context.global.Developer = false;
                }
        }

        // return okay
        return 0;
    }


    public void OnClickOK_SetInternalIds ()
    {

        // support internal test features
        if (ctlUser.Text.ToLower() == "gprice")
        {
            context.global.Developer = false;
            context.global.UserId = 43697;
            context.global.User = "Internal/Gary";
            context.global.IsInternalMarketingGroup = true;
        }
        if (ctlUser.Text.ToLower() == "cturner")
        {
            context.global.Developer = true;
            context.global.UserId = 50107;
            context.global.User = "Internal/Carl";
        }

        // done
        return;
    }


    public bool OnClickOK_SetUser ()
    {

        // support set-user
        var flgDone = false; // var
        var struser = ctlUser.Text.ToLower(); // var
        if (struser.StartsWith("set user=internal/") == false)
            return false;

        // verify allowed
        if (context.global.IsRunningOnAppServer() == true)
        {
            ExtDesk_Util.DisplayError("Set-user function not allowed while running on application server");
            return true;
        }

        // prepare warning message
        var strMessage = "Setting the internal user ID will cause SybeTro to run in Developer mode.  ";
        strMessage += "Developer mode can be used only within SybeTro's internal network.  Therefore, please proceed with caution.  ";
        strMessage += "If the internal user ID is set, and if this computer is not within SybeTro's internal network, ";
        strMessage += "you will not be able to start SybeTro, and will need to uninstall and reinstall to recover.  ";
        strMessage += "Do you wish to proceed?";
        var result = ExtDesk_MessageBox.VerifyIntent(this, strMessage); // var
        if (result != DialogResult.OK)
            return true;

        // apply changes
        switch (struser)
        {
            case "set user=internal/adam":
                context.global.Settings.User = "Internal/Adam";
                flgDone = true;
                break;
            case "set user=internal/carl":
                context.global.Settings.User = "Internal/Carl";
                flgDone = true;
                break;
            case "set user=internal/frank":
                context.global.Settings.User = "Internal/Frank";
                flgDone = true;
                break;
            case "set user=internal/gary":
                context.global.Settings.User = "Internal/Gary";
                flgDone = true;
                break;
            case "set user=internal/hank":
                context.global.Settings.User = "Internal/Hank";
                flgDone = true;
                break;
            case "set user=internal/dean":
                context.global.Settings.User = "Internal/Dean";
                flgDone = true;
                break;
            case "set user=internal/evan": case "set user=internal/ev":
                context.global.Settings.User = "Internal/Evan";
                flgDone = true;
                break;
        }
        if (flgDone == true)
        {
            context.global.Settings.Save();
            ExtCore_Util.DisplayResult(context, this, "User ID set");
            return true;
        }

        // return false
        return false;
    }


    public void OnClickSetup (object sender, EventArgs evArgs)
    {
        ActionSetup();
    }


    public void OnSelectedIndexChanged_Database (object sender, EventArgs evArgs)
    {

        // reset
        if (ctlDatabase.SelectedIndex == -1)
            return;

        // update ui for selected database
        if (ctlDatabase.GetCode().ToLower() == "license")
        {
            ctlUser.Text = GetLicenseUser();
            ctlLicenseUser.Text = "";
            ctlLicenseUser.Enabled = false;
        }
        else
        {
            ctlUser.Text = "admin";
            ctlLicenseUser.Text = GetLicenseUser();
            ctlLicenseUser.Enabled = true;
        }
    }


    public void OnTimerElapsed_TimeLog ()
    {
        var ctl = context.GlobalDesk().FindWindow_TimeLog(out TrlDesk_List_TimeLog listTimeLog); // var
        if (ctl == null)
            return;
        listTimeLog = (TrlDesk_List_TimeLog)ctl.panelform;
        listTimeLog.RefreshClockInStatus_Detail(context.global.sqltimelogLoggedIn);
    }


    protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
    {

        // display title
        Text = "SybeTro " + context.global.ApplVersionString;

        // set colors
        panel.BackColor = Color.White;
        ControlPanel.BackColor = Color.White;

        // show picture box
        pictureBox1 = layout.CreatePictureBox(385, 88);
        pictureBox1.ImageExt = TrlDesk_Resource.GetImage(context, "tb_logo_v2.bmp");

        // new line
        layout.NewLine();

        // reposition
        layout.x += 40;
        layout.y += 7;

        // open column container
        layout.OpenColumn();

        // if internal, show alternate controls
        if (context.global.Developer == true)
        {
            ctlSource = layout.CreateComboBox("Source", 320, 255);
            ctlSource.DropDownStyle = ComboBoxStyle.DropDown;
            ctlSource.Add("(local)", 0);
            ctlSource.Add(context.global.Settings.DBSource);
            ctlSource.Add("mssql.vendor-site.example");
            ctlSource.Add("mssql1.vendor-site.example");
            ctlSource.Add("mssql2.vendor-site.example");
            ctlSource.Add("vendor-remote.example");

            ctlSource.Text = sqldatabasetrl.DataSource;

            ctlDatabase = layout.CreateComboBox("Database", 320, 255);
            ctlDatabase.DropDownStyle = ComboBoxStyle.DropDown;
            ctlDatabase.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            ctlDatabase.AutoCompleteSource = AutoCompleteSource.ListItems;
            LoadDatabaseNames();
            ctlDatabase.AutoSizeDropDownWidth();

            ctlDatabase.SetIndex_Code(sqldatabasetrl.DatabaseNameProperty);

            // activate remote server mode for testing
            if (context.global.UriDBSource != null && context.global.UriDBName != null)
            {
                ctlSource.Text = context.global.DBSource;
                ctlDatabase.SetIndex_Code(context.global.DBName);
            }

            // do the same for startup arg
            if (StartupArgument_dbname != null)
            {
                ctlDatabase.SetIndex_Code(StartupArgument_dbname);
            }

            ctlDatabase.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Database);

            ctlBypassUpgrade = layout.CreateCheckBox("Bypass Upgrade", 125);
            ctlBypassUpgrade.Checked = true;

            ctlBypassAutoStartSessions = layout.CreateCheckBox("Bypass Auto-Session-Start", 200);

            ctlNonDeveloper = layout.CreateCheckBox("Enter in Non-Developer Mode", 200);

            layout.y += 5;

        }
        else
        {

            // load remote data
            if (context.global.Settings.DBNameList != "")
            {
                ctlSource = layout.CreateComboBox("Source", 200, 255);
                ctlSource.DropDownStyle = ComboBoxStyle.DropDown;
                ctlSource.Add("(local)", 0);
                ctlSource.Add("vendor-site.example");
                if (context.global.Settings.DBSource != "(local)" && context.global.Settings.DBSource != "vendor-site.example")
                    ctlSource.Add(context.global.Settings.DBSource);
                if (context.global.Settings.DBSourceList != "")
                {
                    var arystr = ExtCore_Util.ParseDelimited(context, context.global.Settings.DBSourceList, ','); // var
                    for (var ii = 0; ii < arystr.Length; ii++)
                    {
                        ctlSource.Add(arystr[ii]);
                    }
                }
                ctlSource.Text = sqldatabasetrl.DataSource;

                ctlDatabase = layout.CreateComboBox("Database", 200, 255);
                ctlDatabase.DropDownStyle = ComboBoxStyle.DropDown;
                ctlDatabase.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                ctlDatabase.AutoCompleteSource = AutoCompleteSource.ListItems;
                if (context.global.Settings.DBNameList != "")
                {
                    var arystr = ExtCore_Util.ParseDelimited(context, context.global.Settings.DBNameList, ','); // var
                    for (var ii = 0; ii < arystr.Length; ii++)
                    {
                        ctlDatabase.Add(arystr[ii]);
                    }
                }
                ctlDatabase.Text = sqldatabasetrl.DatabaseNameProperty;

                // activate remote server mode for testing
                if (context.global.UriDBSource != null && context.global.UriDBName != null)
                {
                    ctlSource.Text = context.global.DBSource;
                    ctlDatabase.Text = context.global.DBName;
                }
            }

        }

        var ctrl = layout.CreateLabel("Please enter your user id and password:"); // var
        ctrl.Width = 300;

        // begin first row
        layout.NewLine();

        // differentiate depending on who is logging on, internal or external
        if (context.global.Developer == true)
            layout.y += 10;
        else
            layout.y += 5;

        // create controls
        ctlUser = layout.CreateTextBox("User ID", 200, 50);

        // support developer mode with flexible logon
        if (context.global.Developer == true)
        {

            // support direct verification against alternative source
            ctlLicenseUser = layout.CreateTextBox("License User ID", 200, 50);

            // preset user ids
            if (ctlDatabase.SelectedIndex == -1)
            {
                ctlUser.Text = "admin";
                ctlLicenseUser.Text = GetLicenseUser();
                ctlLicenseUser.Enabled = true;
            }
            else
            {
                if (ctlDatabase.GetCode().ToLower() == "license")
                {
                    ctlUser.Text = GetLicenseUser();
                    ctlLicenseUser.Text = "";
                    ctlLicenseUser.Enabled = false;
                }
                else
                {
                    ctlUser.Text = "admin";
                    ctlLicenseUser.Text = GetLicenseUser();
                    ctlLicenseUser.Enabled = true;
                }
            }
        }
        ctlPassword = layout.CreateTextBox("Password", 200, 50);
        ctlPassword.UseSystemPasswordChar = true;
        layout.x = ctlPassword.Left + 10;
        ctlShowPassword = layout.CreateCheckBox("Show password", 150);
        ctlShowPassword.RegisterCheckedChanged(OnCheckedChanged_ShowPassword);

        // testing user preset
        if (context.global.User == "Frank/Hayes") { ctlUser.Text = "frank hayes"; }

        // progress
        layout.y += 10;
        groupboxProgress = layout.OpenGroup("Progress");
        ctlProgress = layout.CreateRichTextBox(290, 60, true);
        ctlProgress.BorderStyle = BorderStyle.None;
        ctlProgress.ReadOnly = true;
        ctlProgress.BackColor = ColorTranslator.FromHtml("#FFFFFF");
        if (Environment.Is64BitProcess)
            WriteProgress("Running 64Bit ");
        else
            WriteProgress("Running 32Bit ");
        if (StartupArgument_dbname != null)
            WriteProgress("AppArgs: " + StartupArgument_dbname);
        else
            WriteProgress("AppArgs: None");
        if (context.global.Developer == true)
        {
            if (context.global.ApplMode == 43957)
                WriteProgress("AppMode: Campaign Manager");
            else if (context.global.ApplMode == 43958)
                WriteProgress("AppMode: Non Profit");
            else if (context.global.ApplMode == 44182)
                WriteProgress("AppMod: PAC Manager");
            else if (context.global.ApplMode == 44184)
                WriteProgress("AppMode: Professional Edition");
            else
                WriteProgress("AppMode: *** Unknown ***");
        }
        layout.CloseGroup();
        groupboxProgress.Visible = true;

        // new line
        layout.NewLine();

        // close column container
        layout.CloseColumn();

        // activity buttons
        CreateControlButton_Cancel();
        Button_Cancel.Image = ExtDesk_Icon.exit16;
        Button_OK = CreateControlButton("OK", ExtDesk_Icon.login16, OnClickOK);
        Button_OK.SetToolTip("Logon", "Click [OK] to logon.", ToolTipIcon.Info);
        if (context.global.Developer == true)
            Control_Select = ctlDatabase;
        else
            Control_Select = ctlUser;
        AcceptButton = Button_OK;
        ctlSetup = CreateControlButton("Setup", OnClickSetup);

        // disable for appserver
        if (context.global.IsRunningOnAppServer() == true)
            ctlSetup.Enabled = false;

        ctlSetup.SetToolTip("Update Logon Settings", "Click [Setup] to change logon settings.", ToolTipIcon.Info);

    }


    public void PrepareNation (TrlCore_SqlTable_Committee sqlcommittee)
    {
        switch (sqlcommittee.NationCode.Text)
        {
            // UK
            case "GB":
                context.global.IsUnitedStates = false;
                globalDesk.CurrencyIcon = ExtDesk_Icon.currency_pound16;
                break;
            default:
                globalDesk.CurrencyIcon = ExtDesk_Icon.currency_dollar16;
                context.global.IsUnitedStates = false;
                break;
            case "US":
                context.global.IsUnitedStates = true;
                globalDesk.CurrencyIcon = ExtDesk_Icon.currency_dollar16;
                break;

        }
        context.global.NationCode = sqlcommittee.NationCode.Text;
    }


    public void ReadLogonCommittee (int intCommitteeId)
    {
        TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context, true);
        sqlcommittee.SqlRead(null, intCommitteeId);

        PrepareNation(sqlcommittee);

        context.global.sqlcommitteeLogon = sqlcommittee;


    }


    public void ReadMasterCommittee_PostUpgrade ()
    {

        // prepare data controls
        var sqlcommittee = new TrlCore_SqlTable_Committee(context, true); // var
        sqlcommittee.JoinOuter_TimeZone();
        sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.GMTOffset);
        sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.TimeZoneDisplayName);
        sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.TimeZoneId);
        sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.TimeZoneName);
        sqlcommittee.SelectColumn(sqlcommittee.FirstCycleStartDate);

        // read record
        sqlcommittee.SqlRead(null, 1);

        PrepareNation(sqlcommittee);

        // reset local data
        context.global.sqlcommitteeMaster = sqlcommittee;
        context.global.sqlcommitteeLogon = sqlcommittee;



        // reset local data
        context.global.sqlregistry = new ExtCore_SqlTable_Registry(context, context.global.sqldatabasePrimary, true);
        context.global.sqlregistryCache = new ExtCore_SqlTable_Registry(context, context.global.sqldatabasePrimary, true);

        // reset global flags
        context.global.UseNewFinancialLogic = sqlcommittee.UseNewFinancialLogic.Data;
        bool flgReceiptLogic = true;
        context.global.UseNewReceiptLogic = sqlcommittee.UseNewReceiptLogic.Data;
        if (context.global.ApplMode == 43958)
            context.global.UseNewReceiptLogic = true;
        context.global.HomeBaseNationCode = sqlcommittee.NationCode.Text;
        context.global.Histogram_Contribution_Amount = sqlcommittee.Histogram_Contribution_Amount.Data;

        // fiscal 
        context.global.FiscalStartMonth = sqlcommittee.GetFiscalStartMonth();
    }


    public bool ReadMasterCommittee_PreUpgrade ()
    {

        // prepare data controls
        var sqlcommittee = new TrlCore_SqlTable_Committee(context); // var
        context.global.sqlcommitteeLogon = sqlcommittee;
        sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
        sqlcommittee.SelectColumn(sqlcommittee.AristotleConversion);
        sqlcommittee.SelectColumn(sqlcommittee.InternalCustomerId);

        // read record
        WriteProgress("Reading Committee...");
        sqlcommittee.SqlRead(null, 1);

        // capture temp
        return true;
    }


    public bool ReadMasterRecord_PostUpgrade ()
    {

        // prepare data controls
        var sqlmaster = new TrlCore_SqlTable_MasterConfig(context); // var
        context.global.sqlmaster = sqlmaster;
        sqlmaster.SelectColumn(sqlmaster.CrmTextPassword);
        sqlmaster.SelectColumn(sqlmaster.CrmTextUserId);
        sqlmaster.SelectColumn(sqlmaster.EncryptionSalt);
        sqlmaster.SelectColumn(sqlmaster.ExperimentalColors);
        sqlmaster.SelectColumn(sqlmaster.ExperimentalFonts);
        sqlmaster.SelectColumn(sqlmaster.ExperimentalMenu);
        sqlmaster.SelectColumn(sqlmaster.ExperimentalTabControl);
        sqlmaster.SelectColumn(sqlmaster.HideReminders);
        sqlmaster.SelectColumn(sqlmaster.MasterId);
        sqlmaster.SelectColumn(sqlmaster.MultiCommitteeMode);
        sqlmaster.SelectColumn(sqlmaster.OutsideAccessAllowed);
        sqlmaster.SelectColumn(sqlmaster.TwilioAccountSid);
        sqlmaster.SelectColumn(sqlmaster.TwilioAuthToken);
        sqlmaster.SelectColumn(sqlmaster.TwilioTestAccountSid);
        sqlmaster.SelectColumn(sqlmaster.UseCKEditor);
        sqlmaster.SelectColumn(sqlmaster.CKEditorDelay1);
        sqlmaster.SelectColumn(sqlmaster.CKEditorDelay2);
        sqlmaster.SelectColumn(sqlmaster.CKEditorDelay3);
        sqlmaster.SelectColumn(sqlmaster.CKEditorDelay4);
        sqlmaster.SelectColumn(sqlmaster.CKEditorVersionId);

        // print margins
        sqlmaster.SelectColumn(sqlmaster.DefaultPrintMarginLeft); sqlmaster.SelectColumn(sqlmaster.DefaultPrintMarginRight);
        sqlmaster.SelectColumn(sqlmaster.DefaultPrintMarginTop); sqlmaster.SelectColumn(sqlmaster.DefaultPrintMarginBottom);
        sqlmaster.SelectColumn(sqlmaster.UseSystemDefaultPrintMargins);

        // sql optimizer
        sqlmaster.SelectColumn(sqlmaster.RecordCount_Contact);
        sqlmaster.SelectColumn(sqlmaster.RecordCount_ContAttrAssignment);

        // upgrade flags
        sqlmaster.SelectColumn(sqlmaster.AllowNonMonRedesigReattrib);
        sqlmaster.SelectColumn(sqlmaster.SupportCompactCreateContact);
        sqlmaster.SelectColumn(sqlmaster.SupportTrackingHoursThruRelation);

        sqlmaster.SelectColumn(sqlmaster.TrailBlazerAppDataFolder);

        // read record
        WriteProgress("Reading Primary Record, Post Upgrade...");
        sqlmaster.SqlRead(null, 1);

        return true;
    }


    public bool ReadMasterRecord_PreUpgrade ()
    {

        // prepare data controls
        TrlCore_SqlTable_MasterConfig sqlmaster = new TrlCore_SqlTable_MasterConfig(context);
        context.global.sqlmaster = sqlmaster;

        // only the core items
        bool flgNothing = false;
        sqlmaster.SelectColumn(sqlmaster.MasterId);
        bool flgPlaceholders = false;

        WriteProgress("Reading Primary Record, Pre-Upgrade...");
        sqlmaster.SqlRead(null, 1);

        // capture temp
        return true;
    }


    public void SetCheckLabel ()
    {
        context.global.PaymentMethods[2] = context.globalLabel.General_Check.Label;
    }


    public void SetSecurityTitles ()
    {

        // use primary security attributes
        context.global.GetUserAttributes();

        // resources
        var flgTitles = false; // var
        var flgTitles2 = false; // var
    }


    public void SetSecurityTitles_Detail (String strName, int intAttributeKey)
    {

        // locate branch
        context.global.sqluserattribute.FindRow(context.global.sqluserattribute.AttributeKey, intAttributeKey);
        if (context.global.sqluserattribute.drow != null)
        {
            context.global.sqluserattribute.Name.Text = strName;
            context.global.sqluserattribute.SetData();
        }
        else
            throw new ExtCore_Exception("sqluserAttribute could not be found.");
    }


    public void SetSecurityUser (TrlCore_SqlTable_User sqluser)
    {

        // resources
        var sqluserattributeassignment = new ExtCore_SqlTable_UserAttributeAssignment(context); // var

        // read user attributes for user
        sqluserattributeassignment.SelectAll();
        sqluserattributeassignment.LoadRowsForUser(null, sqluser.UserId.Data);

        // primary assignments
        context.global.AllowApproval_TimeLog = SetSecurityUser_Detail(sqluserattributeassignment, 53754);
        context.global.AllowRead_Calendar = SetSecurityUser_Detail(sqluserattributeassignment, 9150);
        context.global.AllowRead_Contribution = SetSecurityUser_Detail(sqluserattributeassignment, 9155);
        context.global.AllowRead_Security = SetSecurityUser_Detail(sqluserattributeassignment, 9193);
        context.global.AllowRead_Financial = SetSecurityUser_Detail(sqluserattributeassignment, 9161);
        context.global.AllowRead_Poll = SetSecurityUser_Detail(sqluserattributeassignment, 9210);
        context.global.AllowRead_SystemGallery = SetSecurityUser_Detail(sqluserattributeassignment, 54002);
        context.global.AllowRead_TimeLog = SetSecurityUser_Detail(sqluserattributeassignment, 53749);
        context.global.AllowRead_Voter = SetSecurityUser_Detail(sqluserattributeassignment, 9160);
        context.global.AllowUpdate_Calendar = SetSecurityUser_Detail(sqluserattributeassignment, 9177);
        context.global.AllowUpdate_Contribution = SetSecurityUser_Detail(sqluserattributeassignment, 9156);
        context.global.AllowUpdate_Security = SetSecurityUser_Detail(sqluserattributeassignment, 9195);
        context.global.AllowUpdate_Security = context.global.AllowUpdate_Security;
        context.global.AllowSettingGlobalFormatDefault = context.global.AllowUpdate_Security;
        context.global.AllowUpdate_Financial = SetSecurityUser_Detail(sqluserattributeassignment, 9159);
        context.global.AllowUpdate_Poll = SetSecurityUser_Detail(sqluserattributeassignment, 9204);
        context.global.AllowUpdate_LogDate = SetSecurityUser_Detail(sqluserattributeassignment, 9179);
        context.global.AllowUpdate_SystemGallery = SetSecurityUser_Detail(sqluserattributeassignment, 54003);
        context.global.AllowUpdate_TimeLog = SetSecurityUser_Detail(sqluserattributeassignment, 53750);
        context.global.AllowUpdate_Voter = SetSecurityUser_Detail(sqluserattributeassignment, 9157);
        bool flgDerived = true;

        // derived assignments
        context.global.AllowRead_Calendar |= context.global.AllowUpdate_Calendar;
        context.global.AllowRead_Contribution |= context.global.AllowUpdate_Contribution;
        context.global.AllowRead_Security |= context.global.AllowUpdate_Security;
        context.global.AllowRead_Financial |= context.global.AllowUpdate_Financial;
        context.global.AllowRead_Poll |= context.global.AllowUpdate_Poll;
        context.global.AllowRead_SystemGallery |= context.global.AllowUpdate_SystemGallery;
        context.global.AllowRead_TimeLog |= context.global.AllowUpdate_TimeLog;
        context.global.AllowRead_Voter |= context.global.AllowUpdate_Voter;

        // secondary assignments
        context.global.AllowImport = SetSecurityUser_Detail(sqluserattributeassignment, 9189);
        context.global.AllowExport = SetSecurityUser_Detail(sqluserattributeassignment, 9191);
        context.global.AllowMassUpdate = SetSecurityUser_Detail(sqluserattributeassignment, 9178);
        context.global.AllowBroadcast = SetSecurityUser_Detail(sqluserattributeassignment, 9187);
        context.global.AllowSingleEmails = SetSecurityUser_Detail(sqluserattributeassignment, 9213);
        context.global.AllowTextBroadcast = SetSecurityUser_Detail(sqluserattributeassignment, 50826);
        context.global.AllowSingleTexts = SetSecurityUser_Detail(sqluserattributeassignment, 50827);
        context.global.AllowCustomization_Attributes = SetSecurityUser_Detail(sqluserattributeassignment, 9190);
        context.global.SuppressHumor = SetSecurityUser_Detail(sqluserattributeassignment, 47985);

        if (context.global.Developer == true)
        {
            if (sqluser.UserId.Data == 1)
            {
                context.global.AllowApproval_TimeLog = true;
                context.global.AllowRead_Calendar = true;
                context.global.AllowRead_Contribution = true;
                context.global.AllowRead_TimeLog = true;
                context.global.AllowRead_Security = true;
                context.global.AllowRead_Financial = true;
                context.global.AllowRead_Poll = true;
                context.global.AllowRead_SystemGallery = true;
                context.global.AllowRead_Voter = true;
                context.global.AllowSingleEmails = true;
                context.global.AllowSingleTexts = true;
                context.global.AllowUpdate_Calendar = true;
                context.global.AllowUpdate_Contribution = true;
                context.global.AllowUpdate_TimeLog = true;
                context.global.AllowUpdate_Security = true;
                context.global.AllowUpdate_Financial = true;
                context.global.AllowUpdate_LogDate = true;
                context.global.AllowUpdate_Poll = true;
                context.global.AllowUpdate_Security = true;
                context.global.AllowUpdate_SystemGallery = true;
                context.global.AllowUpdate_Voter = true;
                context.global.AllowCustomization_Party = true;
                context.global.AllowCustomization_Issue = true;
                context.global.AllowCustomization_Ethnicity = true;
                context.global.AllowCustomization_Group = true;
                context.global.AllowCustomization_Role = true;
                context.global.AllowCustomization_Volunteer = true;
                context.global.AllowCustomization_Support = true;
                context.global.AllowImport = true;
                context.global.AllowExport = true;
                context.global.AllowMassUpdate = true;
                context.global.AllowBroadcast = true;
                context.global.AllowTextBroadcast = true;
                context.global.sqluserLogon.ApplyCommitteeFilter.Data = false;
                context.global.sqluserLogon.ApplyUserFilter.Data = false;
            }
        }

    }


    public bool SetSecurityUser_Detail (ExtCore_SqlTable_UserAttributeAssignment sqluserattributeassignment, int intAttributeKey)
    {
        sqluserattributeassignment.FindRow(sqluserattributeassignment.AttributeKey, intAttributeKey);
        if (sqluserattributeassignment.drow == null)
            return false;
        return true;
    }


    public void TestPorts ()
    {

        // wipe display
        ctlProgress.Text = "";

        // check internet connection
        if (ExtCore_Util.IsConnectionAvailable(context, "www.google.com", 80))
            WriteProgress("Your internet connection is available...");
        else
            WriteProgress("Your internet connection not available...");

        // check db port path free
        if (context.global.sqldatabasePrimary.DataSource.ToLower() == "(local)")
        {
            if (ExtCore_Util.IsConnectionAvailable(context, "127.0.0.1", 1433))
                WriteProgress("Your SQL port on 127.0.0.1 is available...");
            else
                WriteProgress("Your SQL port on 127.0.0.1 is not available...");
        }
        else
        {
            if (ExtCore_Util.IsConnectionAvailable(context, context.global.sqldatabasePrimary.DataSource, 1433))
                WriteProgress("Your SQL port is available...");
            else
                WriteProgress("Your SQL port is not available...");
        }
    }


    public void UpgradeIfNecessary_ApplicationMode ()
    {

        // get information
        ExtCore_SqlTable_Registry sqlregistry = context.global.sqlregistry;
        context.global.ApplMode = sqlregistry.GetRegistryInt(null, 0, 44183);

        // verify
        var intApplMode = context.global.ApplMode; // var
        switch (intApplMode)
        {
            case 43957:
            case 43958:
            case 44182:
            case 44184:
                return;
            default:
                throw new ExtCore_Exception("Invalid ApplMode setting");
        }
    }


    public void UpgradeIfNecessary_DataBaseLevel ()
    {

        // resources
        if (Upgraded)
            return;

        // examine database level
        var sqlregistry = context.global.sqlregistry; // var
        var strDatabaseLevel = sqlregistry.GetRegistry(null, 0, 43328); // var
        var intDatabaseLevelComparison = strDatabaseLevel.CompareTo(context.global.ApplVersionNumber); // var
        if (intDatabaseLevelComparison < 0)
        {

            // display message
            WriteProgress("Upgrading database...");

            // signal upgrade
            sqldatabasetrl.Upgrade(null);
            RegistryUpdateNeededDatabaseLevel = true;

            // remember
            Upgraded = true;
        }
    }


    public void UpgradeIfNecessary_NonMonetaryTypes ()
    {

        // load non-monetary types
        var sqlnonmonetarytype = context.global.sqldatabasePrimary.sqlnonmonetarytype; // var
        ExtCore_SqlConn conn = null;
        if (sqlnonmonetarytype.dtable.Rows.Count == 0)
        {
            sqlnonmonetarytype.BeginAuditTran(ref conn, 0, 0, "Upgrade Non-Monetary Type table");
            sqlnonmonetarytype.LoadPostUpgrade(conn, context.global.ApplMode);
            sqlnonmonetarytype.SqlLoad(conn);
            sqlnonmonetarytype.CommitAuditTran(ref conn);
        }
    }


    public void UpgradeIfNecessary_Registry_ApplicationMode ()
    {

        // get information
        var sqlregistry = context.global.sqlregistry; // var

        // store settings
        sqlregistry.OpenForUpdate();
        try
        {
            sqlregistry.SetRegistryInt(0, 44183, context.global.ApplMode);
            sqlregistry.Close();
        }
        finally
        {
            sqlregistry.Cleanup();
        }
    }


    public void UpgradeIfNecessary_Registry_DataBaseLevel ()
    {

        // get information
        var sqlregistry = context.global.sqlregistry; // var

        // store settings
        sqlregistry.OpenForUpdate();
        try
        {
            sqlregistry.SetRegistry(0, 43328, context.global.ApplVersionNumber);
            sqlregistry.Close();
        }
        finally
        {
            sqlregistry.Cleanup();
        }
    }


    public void WriteProgress (string strLine)
    {

        // prepare for user information
        if (ctlProgress.Text.Length != 0)
            ctlProgress.Text = ctlProgress.Text + "\n";
        ctlProgress.Text = ctlProgress.Text + strLine;
        ctlProgress.SelectionStart = ctlProgress.Text.Length;
        ctlProgress.ScrollToCaret();
        ExtCore_Application.DoEvents(context);
    }


}

}
