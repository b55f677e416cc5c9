using System ;
using System.IO ;
using System.Data.SqlClient ;
using System.Windows.Forms ;

using ExtCore ;
using TrlCore ;
using ExtDeskNet ;
using TrlDeskNet ; 

namespace TrlDeskNet
  {
  public class TrlDesk_Compact_LoadFecSenateCommittees : TrlDesk_Panel_Process
    {
    // ui elements

    public ExtDesk_Button ctlBrowse ;
    public ExtDesk_RichTextBox ctlMessage ;
    public ExtDesk_TextBox ctlFile ; 

    // other elements

    public DateTime DatetimeNow ;
    public string StrCandidateOffice ;
    public string StrCommitteeFECId ;
    public string StrName ;
    public string StrTreasurerName ;
    public string StrStreet1 ; 
    public string StrStreet2 ; 
    public string StrCity ; 
    public string StrState ; 
    public string StrZIP ; 
    public string StrFECDesignation ; 
    public string StrFECTypeDesignation ; 
    public string StrParty ; 
    public string StrFileFrequency ; 
    public string StrInterestGroupCategory ; 
    public string StrConnectedOrgName ; 
    public string StrCandidateFECId ; 

    public TrlCore_SqlTable_Voter sqlvoter ;
    public TrlCore_SqlTable_Voter sqlvotertreasurer ;
    public TrlCore_SqlTable_VoterRelation sqlvoterrelation ;
    public TrlCore_SqlTable_Address sqladdress ;
    TrlCore_SqlTable_Organization sqlorg ;
    public TrlCore_SqlTable_VoterAddress sqlvoteraddress ;
    public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment ;

    public TrlDesk_Compact_LoadFecSenateCommittees (TrlCore_Context context, Control controlOwner) : base(context,controlOwner)
      {
      WindowId = 52343 ;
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
      ExtCore_User.SetRegistry (context, 52344, ctlFile.Text) ;


            sqlorg = new TrlCore_SqlTable_Organization(context);
            sqlorg.SelectAll();
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.SelectAll();
            sqlvotertreasurer = new TrlCore_SqlTable_Voter(context);
            sqlvotertreasurer.SelectAll();
            sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
            sqlvoterrelation.SelectAll();
            sqladdress = new TrlCore_SqlTable_Address(context);
            sqladdress.SelectAll();
            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
            sqlvoteraddress.SelectAll();
            sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            sqlvoterattributeassignment.SelectAll();

              DatetimeNow = DateTime.Now.Date;


      file = fileinfo.OpenText() ;
      if (file == null) throw new ExtCore_Exception (null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_LoadFecSenateCommittees.CS", "ActionProcess", 102) ;

      ProgressBar_Overall.Maximum = intLines ; 
      try
        {
        while ((strLine = file.ReadLine()) != null)
          {
          Label_Overall.Text = "Loading FEC U.S. Senate committees -- " + intLoaded.ToString () + " committees loaded, " + intSkipped.ToString () + " committees skipped" ;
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

		ExtCore_Util.DisplayResult (context, this, "Operation complete -- " + intLoaded.ToString () + " committees loaded, " + intSkipped.ToString () + " committees skipped") ;
    	return DialogResult.OK ;
      }
      
    public int ActionProcess_Detail (string strLine)
      {

      char [] delimiters = {'|'} ;
      string [] fields = strLine.Split(delimiters) ;
      if (fields.Length != 15) throw new ExtCore_Exception (null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_LoadFecSenateCommittees.CS", "ActionProcess_Detail", 154) ;  
      ExtCore_SqlConn sqlconn = null ; 

      StrCommitteeFECId = fields[0] ; 
      StrName = fields[1] ; 
      StrTreasurerName =  fields[2] ; 
      StrStreet1 =  fields[3] ; 
      StrStreet2 =     fields[4]     ;
      StrCity =        fields[5]     ;
      StrState =       fields[6]     ;
      StrZIP =         fields[7]     ;
      StrFECDesignation =       fields[8]     ;
      StrFECTypeDesignation =       fields[9]     ;
      StrParty =       fields[10]     ;
      StrFileFrequency =       fields[11]     ;
      StrInterestGroupCategory =       fields[12]     ;
      StrConnectedOrgName =       fields[13]     ;
      StrCandidateFECId =       fields[14]     ;
      
      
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
      StrFECTypeDesignation = StrFECTypeDesignation.Trim () ;
      StrParty = StrParty.Trim () ;
      StrFileFrequency = StrFileFrequency.Trim () ;
      StrInterestGroupCategory = StrInterestGroupCategory.Trim () ;
      StrConnectedOrgName = ExtCore_Util.SetFirstLetterToUpper (context, StrConnectedOrgName.Trim ()) ;
      StrCandidateFECId = StrCandidateFECId.Trim () ;

      if (StrFileFrequency.ToUpper() == "T") return 1 ; 
      if (StrFileFrequency.ToUpper() == "A") return 1 ; 
      if (StrFECTypeDesignation != "S") return 1 ;
      if (StrFECDesignation != "P") return 1 ;

      StrCandidateOffice = "Senate" ; 

      sqlorg.AltWhere (sqlorg.FECNumber, "=", StrCommitteeFECId) ;
      if (sqlorg.IfFound (null, sqlorg.strWhere, sqlorg.sqlparmlistWhere)) return 1 ; 

      sqlvoter.BeginAuditTran (ref sqlconn, 0, 0, "Import FEC Committee") ;
      // create voter record
      sqlvoter.SqlInitialize () ;
      sqlvoter.ContributorTypeId.Data = 4 ;
      sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable ;
      sqlvoter.CreateDate.Data = DatetimeNow ;
      sqlvoter.FirstName.Assign_Truncate (StrName) ;
      sqlvoter.Party.Assign_Truncate (StrParty) ;
      sqlvoter.SqlInsert (sqlconn) ;

      // create voter attribute assignment : FEC Committee
      sqlvoterattributeassignment.SqlInitialize () ;
      sqlvoterattributeassignment.AttributeId.Data = 10259 ;
      sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data ;
      sqlvoterattributeassignment.DateTimeSet.Data = DatetimeNow ;
      sqlvoterattributeassignment.SqlInsert (sqlconn) ;

      // create voter attribute assignmetn : Republican Contributor
      if (StrParty == "REP")
        {
        sqlvoterattributeassignment.SqlInitialize () ;
        sqlvoterattributeassignment.AttributeId.Data = 10209 ;
        sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data ;
        sqlvoterattributeassignment.DateTimeSet.Data = DatetimeNow ;
        sqlvoterattributeassignment.SqlInsert (sqlconn) ;
        }

      // create address table if needed
      sqladdress.SqlInitialize () ;
      sqladdress.AddressTypeId.Data = 2 ;
      sqladdress.NationCode.Text = "US" ;
      sqladdress.City.Assign_Truncate (StrCity) ;
      sqladdress.State.Assign_Truncate (StrState) ;
      sqladdress.Street.Assign_Truncate (StrStreet1) ;
      sqladdress.Street2.Assign_Truncate (StrStreet2) ;
      sqladdress.ZipCode.Assign_Truncate (StrZIP) ;
      sqladdress.ZipCode5.Assign_Truncate (StrZIP) ;
      sqladdress.SqlInsertIfNotFound (sqlconn) ;

      // create voter address table
      sqlvoteraddress.SqlInitialize () ;
      sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data ;
      sqlvoteraddress.Flag_DefaultDisplay.Data = true ;
      sqlvoteraddress.Flag_Mailing.Data = true ;
      sqlvoteraddress.Flag_MainWork.Data = true ; 
      sqlvoteraddress.Flag_Registration.Data = true ;
      sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data ;
      sqlvoteraddress.SqlInsert (sqlconn) ;

      // store voter address record back in voter record
      sqlvoter.AddressDefaultDisplayId.Data = sqladdress.AddressId.Data ;
      sqlvoter.AddressMailingId.Data = sqladdress.AddressId.Data ;
      sqlvoter.AddressMainWorkId.Data = sqladdress.AddressId.Data ;
      sqlvoter.AddressRegistrationId.Data = sqladdress.AddressId.Data ;
      sqlvoter.SqlUpdate (sqlconn, sqlvoter.ContactId.Data) ;

      // create organization record       
      sqlorg.SqlInitialize () ;
      sqlorg.FECNumber.Assign_Truncate (StrCommitteeFECId);
      sqlorg.FECDesignation.Assign_Truncate (StrFECDesignation) ;
      sqlorg.FECTypeDesignation.Assign_Truncate (StrFECTypeDesignation) ;
      sqlorg.CandidateOffice.Assign_Truncate (StrCandidateOffice) ;
      sqlorg.FileFrequency.Assign_Truncate (StrFileFrequency) ;
      sqlorg.InterestGroupCategory.Assign_Truncate (StrInterestGroupCategory) ;
      sqlorg.ConnectedOrgName.Assign_Truncate (StrConnectedOrgName) ;
      sqlorg.CandidateFECNumber.Assign_Truncate (StrCandidateFECId) ;
      sqlorg.CandidateState.Text = StrState ;
      sqlorg.VoterId.Data = sqlvoter.ContactId.Data ;
      sqlorg.OrgTypeId.Data = 47777 ;
      sqlorg.OfficeTypeId.Data = 10518 ;
      sqlorg.NextOperationId.Data = 47711 ;
      sqlorg.NextOperationNote.Text = "FEC lead, send initial letter" ;
      sqlorg.DateNextOperation.Data = DateTime.Now.Date ;
      sqlorg.SqlInsert (sqlconn) ;


      // create treasurer voter table
      string strFirstName, strLastName, strMiddleName ;
      string strTitle ="", strNickName ="" ;
      strFirstName = "" ; strLastName = "" ; strMiddleName = "" ; strTitle = "" ; strNickName = "" ;
      ExtCore_Util.ExtractNameParts (context, StrTreasurerName, ref strTitle, ref strFirstName, ref strMiddleName, ref strLastName, ref strNickName) ;
      sqlvotertreasurer.SqlInitialize () ;
      sqlvotertreasurer.ContributorTypeId.Data = 1 ;
      sqlvotertreasurer.CreateContactId.Data = context.global.LogonUserIdFromVoterTable ;
      sqlvotertreasurer.CreateDate.Data = DatetimeNow ;
      sqlvotertreasurer.LastName.Text = strLastName ;
      sqlvotertreasurer.FirstName.Text = strFirstName ;
      sqlvotertreasurer.MiddleName.Text = strMiddleName ;
      sqlvotertreasurer.SqlInsert (sqlconn) ;

      // create relationship table
      TrlCore_SqlTable_VoterRelation.CreateRelationship (context, sqlconn, DatetimeNow, sqlvoter.ContactId.Data, sqlvotertreasurer.ContactId.Data, 85, 84) ;

      // commit it all
      sqlvoter.CommitAuditTran (ref sqlconn) ;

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
      TrlDesk_Compact_LoadFecSenateCommittees winprocess = new TrlDesk_Compact_LoadFecSenateCommittees (context, null) ;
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
      Text = "Load U.S. Senate Committees" ;
	  OverallLabelHeight += 10 ;
	  
      layout.OpenSection () ;
        layout.OpenColumn (60) ;
          ctlMessage = layout.CreateRichTextBox (320, 60, true) ;
          ctlMessage.SetFontBold () ;
          ctlMessage.Text = "Information will be loaded for each U.S. Senate committee not previously loaded." ;
          layout.NewLine () ;
          ctlFile = layout.CreateTextBox ("File", 280, 255, true) ;
          
          ctlFile.Text = ExtCore_User.GetRegistry (context, 52344, "E:\\FEC");
          
          layout.NewLine () ;
          ctlBrowse = layout.CreateButton ("Browse", OnClickBrowse) ;
          layout.NewHalfLine () ;
        layout.CloseColumn () ;
      layout.CloseSection () ;
      
      IncludeProgressBar = true ;
	    }
    }
  }
