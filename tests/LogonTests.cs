using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using ExtWinFNet;
using TrlCore;
using TrlDeskNet;
using Xunit;

/// <summary>A new database made by the README's command (003_TrlDeskNet/database/prepare.sh), and the logon card
/// built the way Program.Main builds it (with the argument dbname=NAME).</summary>
public class LogonFixture
{
    public string DatabaseName { get; } = "tblogon_" + Guid.NewGuid().ToString("N").Substring(0, 12);
    private bool sessionTypeWritten;

    public LogonFixture()
    {
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        string root = Path.GetFullPath(Path.Combine(bin, "..", "..", ".."));
        ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + root + "/003_TrlDeskNet/database/prepare.sh\" " + DatabaseName)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        start.EnvironmentVariables["TB_BIN"] = bin;
        using (Process process = Process.Start(start))
        {
            string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
            process.WaitForExit();
            Assert.True(process.ExitCode == 0, "prepare.sh: " + output);
        }
    }

    public TrlDesk_Card_Logon StartLogonCard()
    {
        TrlCore_Global globalTrl = new TrlCore_Global { PlatformType = ExtCore_PlatformType.Desktop, DesktopInterface = true };
        TrlCore_Context context = new TrlCore_Context(globalTrl);
        globalTrl.context = context;
        context.@global.ApplProductId = 1;
        context.@global.SolutionAssembly = typeof(TrlDesk_Card_Logon).Assembly;
        ExtCore_Assembly.SetApplVersionFields(context);
        TrlDesk_Global globalDeskNet = new TrlDesk_Global(context);
        context.Appl_Global_Object = globalDeskNet;
        context.@global.Injection = new ExtWinF_Injection_Core(context);
        globalDeskNet.Injection = new ExtWinF_Injection_Desk(context);
        ExtCore_Assembly.ProcessReflection(context);
        TrlCore_Assembly.ProcessReflection(context);
        context.@global.SolutionAssembly = typeof(TrlDesk_Card_Logon).Assembly;
        context.@global.Initialize();
        context.@global.Initialize_Desktop();
        context.@global.sqldatabaseDesktopTemplate = new TrlDesk_SqlDatabase(context);
        globalDeskNet.Initialize();
        context.@global.LoadingDatabase = true;
        context.@global.sqluserTemplate = new TrlCore_SqlTable_User(context);
        TrlDesk_Card_Logon cardLogon = new TrlDesk_Card_Logon(context, null) { StartupArgument_dbname = DatabaseName };
        cardLogon.Prepare();
        cardLogon.GetForm().Show();
        return cardLogon;
    }

    /// <summary>After a logon stopped at the licence: the steps of OnClickOK that follow it, without the licence
    /// database's (workspace name, session record, CheckLicense), with the module flags the test sets; then the main
    /// window as OnClickOK opens it.</summary>
    public TrlDesk_Form_Menu_AlroLor OpenMainWindow(TrlDesk_Card_Logon cardLogon, Action<TrlCore_Global> setModuleFlags)
    {
        TrlCore_Context context = cardLogon.context;
        TrlCore_SqlTable_User sqluser = context.@global.sqluserLogon;
        TrlCore_SqlDatabase sqldatabase = context.@global.sqldatabasePrimary;
        sqldatabase.sqlconnPrimary = (ExtCore_SqlConnection)sqldatabase.OpenConnection(SqlConnectionType.Primary, SqlConnectionUsage.Interactive, true, null, false);
        context.@global.ActiveProfileVoterId = 1;
        context.@global.LogonUserIdFromVoterTable = sqluser.VoterId.Data;
        context.@global.LogonUserIdFromUserTable = sqluser.UserId.Data;
        context.@global.LogonName = sqluser.sqlvoter.FirstName.Text + " " + sqluser.sqlvoter.LastName.Text;
        context.@global.FEC_Version = "fec_v8000";
        // The session record CreateSessionRecord writes at logon (its session type is a row only the licence database
        // feeds: test data here), so audited writes find their session.
        // Written without a session, its audit trigger is taken off meanwhile, as prepare.sh does for the seed.
        if (!sessionTypeWritten)
        {
            ExtCore_SqlTable_UserSessionType sqlsessiontype = new ExtCore_SqlTable_UserSessionType(context);
            sqlsessiontype.DeleteTrigger_All(null);
            ExtCore_SqlParmList sqlparmlist = new ExtCore_SqlParmList(context);
            sqldatabase.ExecuteNonQuery(null, "SET IDENTITY_INSERT TB057545 ON INSERT INTO TB057545 (CL057546, CL057547) VALUES ("
                + sqlparmlist.AddParm_Integer("@id", 53348).Name + ", " + sqlparmlist.AddParm_String("@description", "Desktop").Name
                + ") SET IDENTITY_INSERT TB057545 OFF", sqlparmlist);
            sqlsessiontype.CreateTrigger_All(null);
            sessionTypeWritten = true;
        }
        ExtCore_SqlConn sqlconn = null;
        ExtCore_SqlTable_UserSession sqlsession = new ExtCore_SqlTable_UserSession(context);
        sqlsession.BeginTran(ref sqlconn);
        sqlsession.SelectColumn(sqlsession.LoginTime);
        sqlsession.SelectColumn(sqlsession.UserId);
        sqlsession.SelectColumn(sqlsession.SessionType);
        sqlsession.LoginTime.Data = DateTime.Now;
        sqlsession.UserId.Data = sqluser.UserId.Data;
        sqlsession.SessionType.Data = 53348;
        sqlsession.SqlInsert(sqlconn);
        sqldatabase.SessionKey = (int)sqlsession.GetIdentity(sqlconn);
        sqlsession.CommitTran(ref sqlconn);
        cardLogon.SetSecurityUser(sqluser);
        context.@global.VoterCardLimitDisplay = sqluser.VoterCardLimitDisplay.Data;
        context.@global.LoadMaxRows = sqluser.LoadMaxRows.Data;
        context.@global.LoadCachedData();
        context.GlobalDesk().LoadCachedData();
        sqldatabase.LoadCached();
        TrlCore_Global_Registry.GetRegistry(context);
        cardLogon.SetSecurityTitles();
        context.globalLabel.GetLabel(context.@global.AllowUpdate_Security);
        context.@global.VoterTitle = context.globalLabel.Voter_Voter.Label;
        setModuleFlags(context.@global);
        context.@global.ShowVoterPage_Poll = sqluser.AllowAccessPolling.Data;
        TrlDesk_Form_Menu_AlroLor formMenu = new TrlDesk_Form_Menu_AlroLor(context, null) { Owner = null, Modeless = true };
        context.@global.LogonCompleted = true;
        formMenu.Show();
        return formMenu;
    }

    /// <summary>Runs an action that may open message boxes; each one is read and closed. Returns their texts.</summary>
    public static List<string> CloseMessageBoxes(Action action)
    {
        List<string> texts = new List<string>();
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
            {
                FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                texts.Add(field != null ? (string)field.GetValue(form) : form.Text);
                form.Close();
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Dispose();
        }
        return texts;
    }
}

/// <summary>The tests that run the program's windows share one database and one thread after another (Mono's Windows
/// Forms takes one at a time).</summary>
[CollectionDefinition("Program")]
public class ProgramCollection : ICollectionFixture<LogonFixture> { }

[Collection("Program")]
public class LogonTests
{
    private readonly LogonFixture fixture;

    public LogonTests(LogonFixture fixture) { this.fixture = fixture; }

    [Fact]
    public void WrongPasswordIsRefusedAndRightOneStopsAtTheLicence()
    {
        TrlDesk_Card_Logon cardLogon = fixture.StartLogonCard();
        cardLogon.ctlUser.Text = "organizer";
        cardLogon.ctlPassword.Text = "not-the-password";
        List<string> messages = LogonFixture.CloseMessageBoxes(() => cardLogon.OnClickOK(null, EventArgs.Empty));
        Assert.Contains("Incorrect password.", messages);

        cardLogon.ctlUser.Text = "organizer";
        cardLogon.ctlPassword.Text = "Campaign-2026";
        Exception licence = Record.Exception(() => LogonFixture.CloseMessageBoxes(() => cardLogon.OnClickOK(null, EventArgs.Empty)));
        Assert.NotNull(licence);
        Assert.Contains("GetWorkspaceName", licence.StackTrace);
        Assert.Equal("organizer", ((TrlCore_Context)cardLogon.context).global.sqluserLogon.LogonUserId.Text);
    }

    [Fact]
    public void MainWindowBehindTheLicenceShowsTheBranchesTheModulesAllow()
    {
        TrlDesk_Card_Logon cardLogon = fixture.StartLogonCard();
        cardLogon.ctlUser.Text = "organizer";
        cardLogon.ctlPassword.Text = "Campaign-2026";
        Assert.NotNull(Record.Exception(() => LogonFixture.CloseMessageBoxes(() => cardLogon.OnClickOK(null, EventArgs.Empty))));

        TrlDesk_Form_Menu_AlroLor formMenu = null;
        LogonFixture.CloseMessageBoxes(() => formMenu = fixture.OpenMainWindow(cardLogon, global =>
        {
            global.FinancialModuleActive = true;
            global.BankingModuleActive = true;
            global.DisbursementsModuleActive = false;
        }));
        List<string> branches = new List<string>();
        Action<TreeNodeCollection> walk = null;
        walk = nodes => { foreach (TreeNode node in nodes) { branches.Add(node.Text.TrimEnd()); walk(node.Nodes); } };
        walk(formMenu.TreeView.Nodes);
        Assert.Contains("Banking", branches);
        Assert.Contains("Deposits", branches);
        Assert.DoesNotContain("Disbursements", branches);
        Assert.DoesNotContain("Payees (Invoicing)", branches);
    }
}
