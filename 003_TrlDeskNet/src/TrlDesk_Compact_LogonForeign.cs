using System;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.Drawing;

namespace TrlDeskNet
{
  public class TrlDesk_Compact_LogonForeign : TrlDesk_Panel_Process
  {
    private ExtDesk_RichTextBox ctlProgress;
    private ExtDesk_TextBox ctlPassword;
    private ExtDesk_TextBox ctlUser;

    public TrlCore_SqlDatabase sqldatabase = null;
    public TrlCore_SqlTable_Foreign sqlforeign = null;

    public TrlDesk_Compact_LogonForeign(TrlCore_Context context, Control controlOwner)
      : base(context,controlOwner)
    {
      WindowId = 51782;
      WindowPreferenceVersion = 1;
      this.AutoAccept = true;
    }

    public override DialogResult ActionProcess(object sender, EventArgs evArgs)
    {
      Button_Process.Enabled = false;

      TrlCore_SqlTable_User sqlUser = new TrlCore_SqlTable_User(context, sqldatabase);

      try
      {
        if (sqldatabase != context.global.sqldatabaseUSAMinnesota
              && sqldatabase != context.global.sqldatabaseUSAMissouri
              && sqldatabase != context.global.sqldatabaseUSAArkansas
              && sqldatabase != context.global.sqldatabaseUSAColorado
              && sqldatabase != context.global.sqldatabaseUSAIndiana
              && sqldatabase != context.global.sqldatabaseUSAFlorida
              && sqldatabase != context.global.sqldatabaseUSALouisiana
              && sqldatabase != context.global.sqldatabaseUSAOklahoma
              && sqldatabase != context.global.sqldatabaseUSAOhio
              && sqldatabase != context.global.sqldatabaseUSAMichigan
              && sqldatabase != context.global.sqldatabaseUSAAlaska
              && sqldatabase != context.global.sqldatabaseUSAIdaho
              && sqldatabase != context.global.sqldatabaseUSANewJersey
              && sqldatabase != context.global.sqldatabaseUSANewYork
              && sqldatabase != context.global.sqldatabaseUSANorthCarolina
              && sqldatabase != context.global.sqldatabaseUSAWashington
              && sqldatabase != context.global.sqldatabaseUSAVermont
              && sqldatabase != context.global.sqldatabaseUSADC
              && sqldatabase != context.global.sqldatabaseUSARhodeIsland)
        {
          if (ctlUser.Text == "")
          {
            MessageBox.Show("Logon User ID required");
            return DialogResult.Abort;
          }
        }

        sqlUser.SelectColumn(sqlUser.UserId);
        sqlUser.SelectColumn(sqlUser.EncryptionSalt);
        sqlUser.SelectColumn(sqlUser.AllowAccessWindows);
        sqlUser.SelectColumn(sqlUser.AllowAccessPolling);
        sqlUser.SelectColumn(sqlUser.LogonPassword);

        string logonmsg;

        string strUser = ctlUser.Text;

        if ((sqldatabase == context.global.sqldatabaseUSAMinnesota)
              || (sqldatabase == context.global.sqldatabaseUSAMississippi)
              || (sqldatabase == context.global.sqldatabaseUSAMissouri)
              || (sqldatabase == context.global.sqldatabaseUSAColorado)
              || (sqldatabase == context.global.sqldatabaseUSAOhio)
              || (sqldatabase == context.global.sqldatabaseUSAIndiana)
              || (sqldatabase == context.global.sqldatabaseUSAFlorida))
          strUser = "admin";

        else if ((sqldatabase == context.global.sqldatabaseUSAArkansas)
                   || (sqldatabase == context.global.sqldatabaseUSALouisiana)
                   || (sqldatabase == context.global.sqldatabaseUSAOklahoma)
                   || (sqldatabase == context.global.sqldatabaseUSAMichigan)
                   || (sqldatabase == context.global.sqldatabaseUSAIdaho))
          strUser = "admin";

        else if ((sqldatabase == context.global.sqldatabaseUSANewJersey)
              || (sqldatabase == context.global.sqldatabaseUSANewYork)
              || (sqldatabase == context.global.sqldatabaseUSANorthCarolina)
              || (sqldatabase == context.global.sqldatabaseUSAWashington)
              || (sqldatabase == context.global.sqldatabaseUSAAlaska)
              || (sqldatabase == context.global.sqldatabaseUSADC))
          strUser = "admin";

        else if ((sqldatabase == context.global.sqldatabaseUSAVermont)
              || (sqldatabase == context.global.sqldatabaseUSARhodeIsland))
          strUser = "admin";


        if (sqldatabase.DataSource.StartsWith("mssql1.campaignhost")
            || sqldatabase.DataSource.StartsWith("mssql2.campaignhost")
            || sqldatabase.DataSource == "campaignhost.example")
          sqldatabase.IsHosted = true;

        if (sqldatabase.IsTBData)
        { //Versions v7 and below
        }
        else
        {
          if (sqldatabase.IsHosted)
            sqldatabase.DataSource = context.global.sqldatabasePrimary.DataSource;          
        }

        sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;

        try
        {
          sqldatabase.RegisterLog(this.WriteProgress);
          sqldatabase.sqlconnPrimary = (ExtCore_SqlConnection)sqldatabase.OpenConnection(ExtCore.SqlConnectionType.Primary, ExtCore.SqlConnectionUsage.Interactive, false);
        }
        catch (Exception)
        {
          // Exception will already have been reported
          return DialogResult.Cancel;
        }
        finally
        {
          sqldatabase.EventHandler_Log = null;
        }

        sqlUser.Conditional = true;
        int ret = sqlUser.Read_ByLogonUserId(null, strUser);
        if (ret != 0)
        {
          logonmsg = "Unable to logon - user \"" + strUser + "\" not defined in database \"" + sqlforeign.DatabaseName.Text + "\".";
          WriteProgress(logonmsg);
          MessageBox.Show(logonmsg);
          return DialogResult.Abort;
        }
        else
        {
          if (sqldatabase != context.global.sqldatabaseUSAMinnesota
                && sqldatabase != context.global.sqldatabaseUSAMissouri
                && sqldatabase != context.global.sqldatabaseUSAMississippi
                && sqldatabase != context.global.sqldatabaseUSAColorado
                && sqldatabase != context.global.sqldatabaseUSAIndiana
                && sqldatabase != context.global.sqldatabaseUSAFlorida)
          {
            if (sqldatabase != context.global.sqldatabaseUSAArkansas
                  && sqldatabase != context.global.sqldatabaseUSALouisiana
                  && sqldatabase != context.global.sqldatabaseUSAOklahoma
                  && sqldatabase != context.global.sqldatabaseUSAOhio
                  && sqldatabase != context.global.sqldatabaseUSAMichigan
                  && sqldatabase != context.global.sqldatabaseUSAAlaska
                  && sqldatabase != context.global.sqldatabaseUSAIdaho)            
            {
              if (sqldatabase != context.global.sqldatabaseUSANewJersey
                    && sqldatabase != context.global.sqldatabaseUSANewYork
                    && sqldatabase != context.global.sqldatabaseUSANorthCarolina
                    && sqldatabase != context.global.sqldatabaseUSAWashington
                    && sqldatabase != context.global.sqldatabaseUSAVermont
                    && sqldatabase != context.global.sqldatabaseUSADC
                    && sqldatabase != context.global.sqldatabaseUSARhodeIsland)
              {
                if (sqlUser.LogonPassword.Text != ctlPassword.Text)
                {
                  logonmsg = "Unable to logon as user \"" + strUser + "\" to database \"" + sqlforeign.DatabaseName.Text + "\" - password is incorrect.";
                  WriteProgress(logonmsg);
                  MessageBox.Show(logonmsg);
                  return DialogResult.Abort;
                }
              }
            }
          }
        }

        sqldatabase.LoggedOn = true;
        WriteProgress("Loading cached data...");

        sqldatabase.LoadCached();

        switch (sqldatabase.DatabaseNameProperty.ToLower())
        {
          //Enable for multi committee non-affiliated (DTV) entities
          case "campaignalpha":
          case "campaignbeta":
          case "campaignbetacongressional":
          case "campaigngamma":
          case "mnip":
          case "campaigndelta":
            sqldatabase.MultipleNonAffiliatedCommittees = true;
            break;
        }
      }
      finally
      {
        Button_Process.Enabled = true;
      }

      return DialogResult.OK;
    }

    public void OnPasswordChanged(object sender, EventArgs evArgs)
    {
      SetUpdateButtonsEnableState();
    }

    public void OnUserChanged(object sender, EventArgs evArgs)
    {
      SetUpdateButtonsEnableState();
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      this.Text = "Logon - " + sqlforeign.Name.Text;

      layout.OpenColumn(70);
      layout.y += 10;

      ExtDesk_GroupPanel grpLogon = layout.OpenGroupPanel("Logon Information", ExtDesk_Icon.key_24, 340, 80);
      layout.y += 5;

      ctlUser = layout.CreateTextBox("User ID", 200, 50);
      ctlUser.Text = sqlforeign.User.Text;

      ctlPassword = layout.CreateTextBox("Password", 200, 50);
      ctlPassword.PasswordChar = '*';
      ctlPassword.Text = sqlforeign.Password.Text;

      layout.CloseGroupPanel();
      grpLogon.HeaderOnly = true;


      ExtDesk_GroupPanel grpProgress = layout.OpenGroupPanel("Progress", ExtDesk_Icon.progress_bar_24, 340, 80);

      layout.y += 5;

      ctlProgress = layout.CreateRichTextBox(200 + layout.intLabelWidth + layout.intLabelPad, 50, true);
      ctlProgress.ReadOnly = true;
      ctlProgress.BackColor = ColorTranslator.FromHtml("#FFFFFF");

      layout.CloseGroupPanel();
      grpProgress.HeaderOnly = true;
      layout.CloseColumn();

      if (sqldatabase == context.global.sqldatabaseUSALouisiana)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAColorado)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSADC)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAMinnesota)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAFlorida)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAIdaho)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAIndiana)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAMississippi)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAMissouri)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAAlaska)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAArkansas)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSANewJersey)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSANewYork)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSANorthCarolina)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAOhio)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAOklahoma)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAWashington)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAMichigan)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSAVermont)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      if (sqldatabase == context.global.sqldatabaseUSARhodeIsland)
      {
        ctlUser.Enabled = false;
        ctlPassword.Enabled = false;
      }

      SetUpdateButtonsEnableState();

      ctlUser.RegisterTextChanged(this.OnUserChanged);
      ctlPassword.RegisterTextChanged(this.OnPasswordChanged);
    }

    public void SetUpdateButtonsEnableState()
    {
      if (sqldatabase == context.global.sqldatabaseUSAMinnesota)      
        this.Button_Process.Enabled = true;      
      else if (sqldatabase == context.global.sqldatabaseUSALouisiana)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAOklahoma)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAMississippi)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAMissouri)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAArkansas)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAAlaska)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAColorado)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSADC)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAFlorida)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAIdaho)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAIndiana)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAMichigan)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSANewJersey)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSANewYork)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSANorthCarolina)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAOhio)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSARhodeIsland)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAVermont)
        this.Button_Process.Enabled = true;
      else if (sqldatabase == context.global.sqldatabaseUSAWashington)
        this.Button_Process.Enabled = true;
      else
      {
        if (ctlUser.Text == "")
          this.Button_Process.Enabled = false;
        else
          this.Button_Process.Enabled = true;
      }
    }

    public override void VerifyParameters()
    {
      if (sqldatabase == null)
        ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "sqldatabase");

      if (sqlforeign == null)
        ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "sqlforeign");

      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - readonlyopt = " + sqldatabase.ReadOnlyOpt.ToString());
    }

    public void WriteProgress(string strLine)
    {
      if (ctlProgress.Text.Length != 0)
        ctlProgress.Text += "\n";

      ctlProgress.Text += strLine;
      ctlProgress.SelectionStart = ctlProgress.Text.Length;
      ctlProgress.ScrollToCaret();
      ExtCore_Application.DoEvents(context);
    }

  }
}
