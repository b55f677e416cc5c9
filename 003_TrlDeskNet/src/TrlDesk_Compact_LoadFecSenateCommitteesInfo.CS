using System ;
using System.IO ;
using System.Data ;
using System.Data.SqlClient ;
using System.Windows.Forms ;

using ExtCore ;
using TrlCore ;
using ExtDeskNet ;
using TrlDeskNet;

namespace TrlDeskNet
  {
  public class TrlDesk_Compact_LoadFecSenateCommitteesInfo : TrlDesk_Panel_Process
    {
    // ui elements

    public ExtDesk_Button ctlBrowse ;
    public ExtDesk_RichTextBox ctlMessage ;
    public ExtDesk_TextBox ctlFile ; 

    // other elements

    public string StrAffiliatedCommitteeName ;
    public string StrCommitteeType ; 
    public string StrOrganizationType ; 
    public string StrReceiptDate ; 
    public string StrEmail ;
    public string StrUrl ;
    public string StrCommitteeFECId ;
    public string StrName ;
    public string StrTreasurerName ; 
    public string StrStreet1 ;
    public string StrStreet2 ;
    public string StrCity ;
    public string StrState ;
    public string StrZIP ;
    public string StrFECDesignation ;
    public string StrFileFrequency ;

    public TrlCore_SqlTable_Voter sqlvoter ;
    public TrlCore_SqlTable_Voter sqlvotertreasurer ;
    public TrlCore_SqlTable_VoterRelation sqlvoterrelation ;
    TrlCore_SqlTable_Organization sqlorg ;

    public TrlDesk_Compact_LoadFecSenateCommitteesInfo (TrlCore_Context context, Control controlOwner) : base(context,controlOwner)
      {
      WindowId = 52346 ;
      WindowPreferenceVersion = 1 ;
      }

    // event handlers

    public override DialogResult ActionProcess (object sender, EventArgs evArgs)
      {
      FileInfo fileinfo ;
      int result ;
      StreamReader file ;
      string strLine ; 
      int intSkipped = 0 ;
      int intLoaded = 0 ;

      if (ctlFile.Text == "")
        {
        ExtDesk_Util.DisplayError ("Please enter a file name") ;
        return DialogResult.Abort ;
        }

      // open file
      fileinfo = new FileInfo (ctlFile.Text) ;
      int intLines ;
      result = ActionProcess_VerifyFormat (fileinfo, out intLines) ;
      if (result != 0) return DialogResult.Abort ;

      ExtCore_User.SetRegistry (context, 52345, ctlFile.Text) ;

            sqlorg = new TrlCore_SqlTable_Organization(context);
            sqlorg.SelectAll();
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.SelectAll();
            sqlvotertreasurer = new TrlCore_SqlTable_Voter(context);
            sqlvotertreasurer.SelectAll();
            sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
            sqlvoterrelation.SelectAll();

      file = fileinfo.OpenText() ;

      if (file == null) throw new ExtCore_Exception (null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_LoadFecSenateCommitteesInfo.CS", "ActionProcess", 86) ;


      ProgressBar_Overall.Maximum = intLines ; 
      try
        {
        while ((strLine = file.ReadLine()) != null)
          {
          Label_Overall.Text = "Loading FEC U.S. Senate committees additional info -- " + intLoaded.ToString () + " committees loaded, " + intSkipped.ToString () + " committees skipped" ;
          ProgressBar_Overall.PerformStep () ;
          ExtCore_Application.DoEvents (context) ;
          if (CancelFlag) break ;
          result = ActionProcess_Detail (strLine) ; 
          if (result != 0) intSkipped ++ ;
          else intLoaded ++ ;
          }
        }
      finally
        {
        file.Close () ;
        }

		ExtCore_Util.DisplayResult (context, this, "Operation complete -- " + intLoaded.ToString () + " committees additional info loaded, " + intSkipped.ToString () + " committees skipped") ;
    	return DialogResult.OK ;
      }
      
    public int ActionProcess_Detail (string strLine)
      {
      string [] fields = ExtCore_Util.ParseDelimited (context, strLine, ',') ;
      if (fields.Length != 17) throw new ExtCore_Exception (null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_LoadFecSenateCommitteesInfo.CS", "ActionProcess_Detail", 134) ;
      ExtCore_SqlConn sqlconn = null ; 

      StrCommitteeFECId = fields[0] ; 
      StrName = fields[1] ; 
      StrStreet1 =  fields[2] ; 
      StrStreet2 =     fields[3]     ;
      StrCity =        fields[4]     ;
      StrState =       fields[5]     ;
      StrZIP =         fields[6]     ;
      StrAffiliatedCommitteeName = fields[7] ; 
      StrCommitteeType =  fields[8] ; 
      StrFECDesignation =       fields[9]     ;
      StrFileFrequency =       fields[10]     ;
      StrOrganizationType =       fields[11]     ;
      StrTreasurerName =       fields[12]     ;
      StrReceiptDate =       fields[13]     ;
      StrEmail =       fields[14]     ;
      StrEmail = StrEmail.ToLower () ;
      StrUrl =    fields[15]     ;
      
      
      StrCommitteeFECId = StrCommitteeFECId.Trim () ;
      StrName = ExtCore_Util.SetFirstLetterToUpper (context, StrName.Trim ()) ;
      StrName = StrName.Replace ("Us Senate", "US Senate") ;
      StrTreasurerName = ExtCore_Util.SetFirstLetterToUpper (context, StrTreasurerName.Trim ()) ;
      StrStreet1 = ExtCore_Util.SetFirstLetterToUpperAddress (context, StrStreet1.Trim ()) ;
      StrStreet2 = ExtCore_Util.SetFirstLetterToUpperAddress (context, StrStreet2.Trim ()) ;
      StrCity = ExtCore_Util.SetFirstLetterToUpper (context, StrCity.Trim ()) ;
      StrState = StrState.Trim () ;
      StrZIP = StrZIP.Trim () ;
      StrFECDesignation = StrFECDesignation.Trim () ;
      StrFileFrequency = StrFileFrequency.Trim () ;
      StrAffiliatedCommitteeName = ExtCore_Util.SetFirstLetterToUpper (context, StrAffiliatedCommitteeName.Trim ()) ;

      if (StrFileFrequency.ToUpper() == "T") return 1 ; 
      if (StrFileFrequency.ToUpper() == "A") return 1 ; 
      if (StrCommitteeType != "S") return 1 ;
      if (StrFECDesignation != "P") return 1 ;

      // retrieve FEC committee record
      sqlorg.AltWhere (sqlorg.FECNumber, "=", StrCommitteeFECId) ;
      int intrc = sqlorg.SqlReadConditional (null) ;
      if (intrc != 0) return 1 ;
      if (! sqlorg.DateOrganized.NullValue) return 1 ;
      DateTime datetimeReceived = ExtCore_DateTime.ParseMMddyyyy (context, StrReceiptDate) ;

      // get voter record
      sqlvoter.SqlRead (sqlconn, sqlorg.VoterId.Data) ;

      // get relationship record
      sqlvoterrelation.AltWhere (sqlvoterrelation.SubjectVoterKey, "=", sqlvoter.ContactId.Data) ;
      sqlvoterrelation.AltWhereAnd (sqlvoterrelation.RelationKey, "=", 85) ;
      sqlvoterrelation.SqlLoad (null, true) ;
      if (sqlvoterrelation.dtable.Rows.Count != 1) throw new ExtCore_Exception ("either missing or extra relation records for voter record \"" + sqlvoter.FirstName.Text + "\"", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_LoadFecSenateCommitteesInfo.CS", "ActionProcess_Detail", 197) ;
      sqlvoterrelation.GetData(0) ;

      // update FEC committee record
      sqlorg.BeginAuditTran (ref sqlconn, 0, 0, "Load FEC Senate Committee Info") ;
      sqlorg.DateOrganized.Data = datetimeReceived ;
      sqlorg.SqlUpdate (sqlconn, sqlorg.OrgId.Data) ;

      // update voter record
      sqlvoter.EmailAddress.Text = StrEmail ;
      sqlvoter.WebSite.Text = StrUrl ;
      sqlvoter.SqlUpdate (sqlconn, sqlvoter.ContactId.Data) ;

      // update treasurer record
      sqlvotertreasurer.SqlRead (sqlconn, sqlvoterrelation.ObjectVoterKey.Data) ;
      sqlvotertreasurer.EmailAddress.Text = StrEmail ;
      sqlvotertreasurer.SqlUpdate (sqlconn, sqlvotertreasurer.ContactId.Data) ;

      // commit it all
      sqlorg.CommitAuditTran (ref sqlconn) ;

      return 0 ; 
      }

    public int ActionProcess_VerifyFormat (FileInfo fileinfo, out int intLines)
      {
      string strLine = "" ;
      intLines = 0 ;
      
      StreamReader file = fileinfo.OpenText() ;
      if (file == null) 
        {
        ExtDesk_Util.DisplayError (this, "Unable to open file \"" + ctlFile.Text + "\"") ;
        return 1 ;
        }
      try
        {
        strLine = file.ReadLine () ; // skip first line -- header
        while ((strLine = file.ReadLine()) != null)
          {
          if (strLine.Length < 283) strLine = strLine.PadRight (283) ; 
          bool blnerror = false ;
          if (! blnerror)
            {
            if (! (strLine [0] == 'C')) blnerror = true ;
            }
          if (! blnerror)
            {
            if (! ExtCore_String.IsNumeric (context, strLine.Substring(1,8))) blnerror = true ;
            }
          if (blnerror) 
            {
            ExtDesk_Util.DisplayError ("File \"" + ctlFile.Text + "\" is not of correct format.") ;
            return 1 ;
            }
          intLines ++ ;
          }
        }
      finally
        {
        file.Close () ;
        }
      return 0 ; 
    	}

	  public static void Launch (object sender, EventArgs eventargs)
	    {
	    TrlCore_Context context = (TrlCore_Context) sender.GetContext () ;
      TrlDesk_Compact_LoadFecSenateCommitteesInfo winprocess  = new TrlDesk_Compact_LoadFecSenateCommitteesInfo (context, null) ;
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
      Text = "Load U.S. Senate Committees Additional Info" ;
	  OverallLabelHeight += 10 ;

      layout.OpenSection () ;
        layout.OpenColumn (60) ;
          ctlMessage = layout.CreateRichTextBox (320, 60, true) ;
          ctlMessage.SetFontBold () ;
          ctlMessage.Text = "Additonal information will be loaded for each U.S. Senate committee where not previously loaded." ;
          layout.NewLine () ;
          ctlFile = layout.CreateTextBox ("File", 280, 255, true) ;
          ctlFile.Text = ExtCore_User.GetRegistry (context, 52345, "E:\\FEC");
          
          layout.NewLine () ;
          ctlBrowse = layout.CreateButton ("Browse", OnClickBrowse) ;
          layout.NewHalfLine () ;
        layout.CloseColumn () ;
      layout.CloseSection () ;

      IncludeProgressBar = true ;
    	}
    }
  }
