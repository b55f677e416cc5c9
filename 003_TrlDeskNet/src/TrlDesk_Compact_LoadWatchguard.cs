using System ;
using System.IO ;
using System.Windows.Forms ;

using ExtCore ;
using TrlCore ;
using ExtDeskNet ;

namespace TrlDeskNet
  {
  /// <summary>
  /// Loads the organizations of a Watchguard list into the contact table, like the FEC committee
  /// loaders: a comma-separated file whose first row is a heading and whose rows give name,
  /// street, street 2, city, state and ZIP code. An organization already present under the same
  /// name is skipped; every other row becomes an organization contact with its work address.
  /// </summary>
  public class TrlDesk_Compact_LoadWatchguard : TrlDesk_Panel_Process
    {
    // ui elements

    public ExtDesk_Button ctlBrowse ;
    public ExtDesk_RichTextBox ctlMessage ;
    public ExtDesk_TextBox ctlFile ;

    // other elements

    public DateTime DatetimeNow ;

    public TrlCore_SqlTable_Voter sqlvoter ;
    public TrlCore_SqlTable_Address sqladdress ;
    public TrlCore_SqlTable_VoterAddress sqlvoteraddress ;

    public TrlDesk_Compact_LoadWatchguard (TrlCore_Context context, Control controlOwner) : base(context,controlOwner)
      {
      WindowId = (int) TrlCore_Enum_CompactWin.LoadWatchguard ;
      WindowPreferenceVersion = 1 ;
      }

    // event handlers

    public override DialogResult ActionProcess (object sender, EventArgs evArgs)
      {
      FileInfo fileinfo ;
      StreamReader file ;
      string strLine ;
      int intLines = 0 ;
      int intSkipped = 0 ;
      int intLoaded = 0 ;

      if (ctlFile.Text == "")
        {
        ExtDesk_Util.DisplayError ("Please enter a file name") ;
        return DialogResult.Abort ;
        }

      fileinfo = new FileInfo (ctlFile.Text) ;
      if (! fileinfo.Exists)
        {
        ExtDesk_Util.DisplayError (this, "Unable to open file \"" + ctlFile.Text + "\"") ;
        return DialogResult.Abort ;
        }
      ExtCore_User.SetRegistry (context, (int) TrlCore_Enum_Key.LoadWatchguard, ctlFile.Text) ;

      file = fileinfo.OpenText () ;
      try
        {
        while (file.ReadLine () != null) intLines ++ ;
        }
      finally
        {
        file.Close () ;
        }

      sqlvoter = new TrlCore_SqlTable_Voter (context) ;
      sqlvoter.SelectAll () ;
      sqladdress = new TrlCore_SqlTable_Address (context) ;
      sqladdress.SelectAll () ;
      sqlvoteraddress = new TrlCore_SqlTable_VoterAddress (context) ;
      sqlvoteraddress.SelectAll () ;
      DatetimeNow = DateTime.Now.Date ;

      ProgressBar_Overall.Maximum = intLines ;
      file = fileinfo.OpenText () ;
      try
        {
        // The first row is the heading.
        file.ReadLine () ;
        while ((strLine = file.ReadLine ()) != null)
          {
          Label_Overall.Text = "Loading Watchguard organizations -- " + intLoaded.ToString () + " loaded, " + intSkipped.ToString () + " skipped" ;
          ProgressBar_Overall.PerformStep () ;
          ExtCore_Application.DoEvents (context) ;
          if (CancelFlag) break ;
          if (ActionProcess_Detail (strLine) != 0) intSkipped ++ ;
          else intLoaded ++ ;
          }
        }
      finally
        {
        file.Close () ;
        }

      ExtCore_Util.DisplayResult (context, this, "Operation complete -- " + intLoaded.ToString () + " organizations loaded, " + intSkipped.ToString () + " organizations skipped") ;
      return DialogResult.OK ;
      }

    public int ActionProcess_Detail (string strLine)
      {
      ExtCore_SqlConn sqlconn = null ;
      string [] fields = ExtCore_Util.ParseDelimited (context, strLine, ',', false) ;
      if (fields.Length < 6) return 1 ;

      string strName = ExtCore_Util.SetFirstLetterToUpper (context, fields[0].Trim ()) ;
      if (strName == "") return 1 ;

      sqlvoter.AltWhere (sqlvoter.FirstName, "=", strName) ;
      sqlvoter.WhereAnd (sqlvoter.ContributorTypeId, "=", 4) ;
      if (sqlvoter.IfFound (null, sqlvoter.strWhere, sqlvoter.sqlparmlistWhere)) return 1 ;

      sqlvoter.BeginAuditTran (ref sqlconn, 0, 0, "Import Watchguard organization") ;
      // create voter record
      sqlvoter.SqlInitialize () ;
      sqlvoter.ContributorTypeId.Data = 4 ;
      sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable ;
      sqlvoter.CreateDate.Data = DatetimeNow ;
      sqlvoter.FirstName.Assign_Truncate (strName) ;
      sqlvoter.SqlInsert (sqlconn) ;

      // create address table if needed
      sqladdress.SqlInitialize () ;
      sqladdress.AddressTypeId.Data = 2 ;
      sqladdress.NationCode.Text = "US" ;
      sqladdress.Street.Assign_Truncate (ExtCore_Util.SetFirstLetterToUpperAddress (context, fields[1].Trim ())) ;
      sqladdress.Street2.Assign_Truncate (ExtCore_Util.SetFirstLetterToUpperAddress (context, fields[2].Trim ())) ;
      sqladdress.City.Assign_Truncate (ExtCore_Util.SetFirstLetterToUpper (context, fields[3].Trim ())) ;
      sqladdress.State.Assign_Truncate (fields[4].Trim ()) ;
      sqladdress.ZipCode.Assign_Truncate (fields[5].Trim ()) ;
      sqladdress.ZipCode5.Assign_Truncate (fields[5].Trim ()) ;
      sqladdress.SqlInsertIfNotFound (sqlconn) ;

      // create voter address table
      sqlvoteraddress.SqlInitialize () ;
      sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data ;
      sqlvoteraddress.Flag_DefaultDisplay.Data = true ;
      sqlvoteraddress.Flag_Mailing.Data = true ;
      sqlvoteraddress.Flag_MainWork.Data = true ;
      sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data ;
      sqlvoteraddress.SqlInsert (sqlconn) ;

      // store voter address record back in voter record
      sqlvoter.AddressDefaultDisplayId.Data = sqladdress.AddressId.Data ;
      sqlvoter.AddressMailingId.Data = sqladdress.AddressId.Data ;
      sqlvoter.AddressMainWorkId.Data = sqladdress.AddressId.Data ;
      sqlvoter.SqlUpdate (sqlconn, sqlvoter.ContactId.Data) ;

      // commit it all
      sqlvoter.CommitAuditTran (ref sqlconn) ;

      return 0 ;
      }

    public static void Launch (object sender, EventArgs eventargs)
      {
      TrlCore_Context context = (TrlCore_Context) sender.GetContext () ;
      TrlDesk_Compact_LoadWatchguard winprocess = new TrlDesk_Compact_LoadWatchguard (context, null) ;
      winprocess.LaunchAsModalDialog () ;
      winprocess.FreeResources () ;
      }

    public void OnClickBrowse (object sender, EventArgs eventargs)
      {
      OpenFileDialog dlgOpen = new OpenFileDialog () ;
      if (ctlFile.Text != "") dlgOpen.InitialDirectory = Path.GetDirectoryName (ctlFile.Text) ;
      dlgOpen.RestoreDirectory = true ;
      if (dlgOpen.ShowDialog () != DialogResult.OK) return ;
      ctlFile.Text = dlgOpen.FileName ;
      }

    protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
      Text = "Load Watchguard" ;
      OverallLabelHeight += 10 ;

      layout.OpenSection () ;
        layout.OpenColumn (60) ;
          ctlMessage = layout.CreateRichTextBox (320, 60, true) ;
          ctlMessage.SetFontBold () ;
          ctlMessage.Text = "Each organization of the file not previously loaded will be added as a contact." ;
          layout.NewLine () ;
          ctlFile = layout.CreateTextBox ("File", 280, 255, true) ;
          ctlFile.Text = ExtCore_User.GetRegistry (context, (int) TrlCore_Enum_Key.LoadWatchguard, "") ;
          layout.NewLine () ;
          ctlBrowse = layout.CreateButton ("Browse", OnClickBrowse) ;
          layout.NewHalfLine () ;
        layout.CloseColumn () ;
      layout.CloseSection () ;

      IncludeProgressBar = true ;
      }
    }
  }
