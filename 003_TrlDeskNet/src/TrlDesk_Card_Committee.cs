/*
 * Builds and runs the committee record card, a tabbed editor whose controls bind to the columns of
 * one committee row held in sqlcommittee, which is also the base card's sqltable. Read loads that
 * row and its related-committee, phone-number, invoice and payment rows in one grouped query, and
 * it creates the grids that show them. PrepareControls then builds the main panel and every tab,
 * so those grids must exist before it runs. Whole tabs and many controls appear only for
 * developers, for certain database names or for two application modes. Officer and candidate
 * pickers copy a chosen contact into committee columns and mark them modified. Validate blocks a
 * save, and the Update hooks fill default dates, save related committees and copy the saved values
 * into the global logon and master committee objects.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System;
using System.Data;
using System.Net.Http;
using System.Web;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Diagnostics;
using System.Text.Json;
using System.Linq;

namespace TrlDeskNet
{
  public class TrlDesk_Card_Committee : TrlDesk_Panel_Card
  {
	/// <summary>
	/// Values of context.global.ApplMode that gate the candidate, party type, organization type,
	/// leadership PAC, office-sought and Officers controls. Both values are treated alike wherever
	/// they are tested.
	/// </summary>
	private const int ApplModeDefault   = 43957;
	private const int ApplModeDeuterium = 44182;

	private ExtDesk_CheckBox        ctlEnableEmailAddressesDuringImport = null;
	private ExtDesk_CheckBox        ctlflgLeadershipPAC = null;
	private ExtDesk_Button          ctlFindCandidate { get; set;} = null;
	private ExtDesk_Button          ctlCreateTwilioSubAccount { get; set;} = null;
	private ExtDesk_Button          ctlChargeCommunications { get; set;} = null;
	private ExtDesk_Button          ctlSetSmsKeyword { get; set;} = null;
	private ExtDesk_Button          ctlPurchaseTexts { get; set;} = null;
	private ExtDesk_Label           ctlCurrencyLabel { get; set;} = null;
	private ExtDesk_Label           ctlNationCodeLabel { get; set;} = null;
	private ExtDesk_CheckBox        ctlActivateEmailConfirmationFeature { get; set;} = null;
	private ExtDesk_CheckBox        ctlAffiliatedCommittee { get; set;} = null;
	private ExtDesk_CheckBox        ctlApplyFilter { get; set;} = null;
	private ExtDesk_CheckBox        ctlDisplayPoliticalFields { get; set;} = null;
	private ExtDesk_CheckBox        ctlDuplicateUnsubscribeAtTop { get; set;} = null;
	private ExtDesk_CheckBox        ctlElectIncLimitedVersion { get; set;} = null;
	private ExtDesk_CheckBox        ctlExternalCommittee { get; set;} = null;
	private ExtDesk_CheckBox        ctlHIPAA { get; set;} = null;
	private ExtDesk_CheckBox        ctlLargeDatabaseOptimization { get; set;} = null;
	private ExtDesk_CheckBox        ctlPollingOn { get; set;} = null;
	private ExtDesk_CheckBox        ctlProvideAccessToStateVoterList { get; set;} = null;
	private ExtDesk_CheckBox        ctlSkipEmailBodyStyling { get; set;} = null;
	private ExtDesk_CheckBox        ctlSmsStoreActive { get; set;} = null;
	private ExtDesk_CheckBox        ctlSmtpAuth { get; set;} = null;
	private ExtDesk_CheckBox        ctlSmtpEnableSsl { get; set;} = null;
	private ExtDesk_CheckBox        ctlSmtpUseServerSideEmail { get; set;} = null;
	private ExtDesk_CheckBox        ctlSuppressElection { get; set;} = null;
	private ExtDesk_CheckBox        ctlSuppressInactiveEmail { get; set;} = null;
	private ExtDesk_ComboBox        ctlAccount { get; set;} = null;
	private ExtDesk_ComboBox        ctlAddressConformMethod { get; set;} = null;
	private ExtDesk_ComboBox        ctlAffiliatedRelationshipCode { get; set;} = null;
	private ExtDesk_ComboBox        ctlCommitteeType { get; set;} = null;
	private ExtDesk_ComboBox        ctlNation { get; set;} = null;
	private ExtDesk_ComboBox        ctlCurrencySymbol { get; set;} = null;
	private ExtDesk_ComboBox        ctlElection { get; set;} = null;
	private ExtDesk_ComboBox        ctlElectionNext { get; set;} = null;
	private ExtDesk_ComboBox        ctlElectionPrevGen { get; set;} = null;
	private ExtDesk_ComboBox        ctlEvent { get; set;} = null;
	private ExtDesk_ComboBox        ctlFilingFrequency { get; set;} = null;
	private ExtDesk_ComboBox        ctlNoThankYouAttribute { get; set;} = null;
	private ExtDesk_ComboBox        ctlOfficeSought { get; set;} = null;
	private ExtDesk_ComboBox        ctlOrganizationType { get; set;} = null;
	private ExtDesk_ComboBox        ctlPartyCode { get; set;} = null;
	private ExtDesk_ComboBox        ctlPartyType { get; set;} = null;
	private ExtDesk_ComboBox        ctlTargetedAttribute { get; set;} = null;
	private ExtDesk_ComboBox        ctlTwilioPhoneNumber { get; set;} = null;
	private ExtDesk_ComboBox        ctlUTCSelect { get; set;} = null;
	private ExtDesk_DateTimePicker  ctlBeginDate { get; set;} = null;
	private ExtDesk_DateTimePicker  ctlEndDate { get; set;} = null;
	private ExtDesk_GroupBox        ctlFilterGroup { get; set;} = null;
	private ExtDesk_IntegerBox      ctlMessagesPerHour { get; set;}
	private ExtDesk_IntegerBox      ctlSMTPPort { get; set;}
	private ExtDesk_IntegerBox      ctlUnopenedMessagesDefault { get; set;}
	private ExtDesk_IntegerBox      ctlUnopenedMessagesLimit { get; set;}
	private ExtDesk_IntegerBox      ctlMaxGalleryAudioSize { get; set;}
	private ExtDesk_IntegerBox      ctlMaxGalleryDocumentSize { get; set;}
	private ExtDesk_IntegerBox      ctlMaxGalleryImageSize { get; set;}
	private ExtDesk_IntegerBox      ctlMaxGalleryVideoSize { get; set;}
	private ExtDesk_IntegerBox      ctlMaxVoterRecords { get; set;}
	private ExtDesk_IntegerBox      ctlHistogramContributionAmount { get; set;}
	private ExtDesk_Label           ctlAffOrg { get; set;} = null;
	private ExtDesk_Label           ctlBalanceRemainTextLabel { get; set;} = null;
	private ExtDesk_Label           ctlBalanceRemainBillLabel { get; set;} = null;
	private ExtDesk_Label           ctlTextsRemainTextLabel { get; set;} = null;
	/// <summary>
	/// Holds the layout of the Billing Overview page after CreatePage_BillingOverview runs. Unlike
	/// the other pages, which use a local layout, this one is kept in a field.
	/// </summary>
	private ExtDesk_Layout          Layout { get; set;} = null;
	private ExtDesk_MaskedTextBox   ctlTreasurerZipCode { get; set;} = null;
	private ExtCore_SqlTable_TimeZone sqltimezone { get; set;} = null;
	
  private ExtDesk_TabPage    TabOfficers { get; set;} = null;
  private ExtDesk_TabPage    TabpageEmail { get; set;} = null;
  private ExtDesk_TabPage    TabpageSettings { get; set;} = null;
  private ExtDesk_TabPage    TabpageCommunications { get; set;} = null;
  private ExtDesk_TabPage    TabpageTelephony_Text { get; set;} = null;
  private ExtDesk_TabPage    TabpageTelephony_Phone { get; set;} = null;
  private ExtDesk_TextBox    ctlAsstTreasurerName { get; set;} = null;
  private ExtDesk_TextBox    ctlAsstTreasurerVoterID { get; set;} = null;
  private ExtDesk_TextBox    ctlCandidateName { get; set;} = null;
  private ExtDesk_TextBox    ctlCandidateVoterID { get; set;} = null;
  private ExtDesk_TextBox    ctlCity { get; set;} = null;
  private ExtDesk_TextBox    ctlChairPersonName { get; set;} = null;
  private ExtDesk_TextBox    ctlChairPersonVoterID { get; set;} = null;
  private ExtDesk_TextBox    ctlCmmtTextBox { get; set;} = null;
  private ExtDesk_TextBox    ctlCnddTextBox { get; set;} = null;
  private ExtDesk_TextBox    ctlCustOfRecordsName { get; set;} = null;
  private ExtDesk_TextBox    ctlCustOfRecordsVoterID { get; set;} = null;
  private ExtDesk_TextBox    ctlForwardURL { get; set;} = null;
  private ExtDesk_TextBox    ctlJurisdictionCD { get; set;} = null;
  private ExtDesk_TextBox    ctlJurisdictionCity { get; set;} = null;
  private ExtDesk_TextBox    ctlJurisdictionCounty { get; set;} = null;
  private ExtDesk_TextBox    ctlJurisdictionLD { get; set;} = null;
  private ExtDesk_TextBox    ctlJurisdictionState { get; set;} = null;
  private ExtDesk_TextBox    ctlJurisdictionWard { get; set;} = null;
  private ExtDesk_TextBox    ctlName { get; set;} = null;
  public  ExtDesk_TextBox    ctlSmsKeyword { get; set;} = null;
  private ExtDesk_TextBox    ctlSmtpFromAddress { get; set;} = null;
  private ExtDesk_TextBox    ctlSmtpPassWord { get; set;} = null;
  private ExtDesk_TextBox    ctlSMTPServer { get; set;} = null;
  private ExtDesk_TextBox    ctlSmtpUserName { get; set;} = null;
  private ExtDesk_TextBox    ctlState { get; set;} = null;
  private ExtDesk_TextBox    ctlStateCommitteeNumber { get; set;} = null;
  private ExtDesk_TextBox    ctlTreasurerName { get; set;} = null;
  private ExtDesk_TextBox    ctlTreasurerVoterID { get; set;} = null;
  private ExtDesk_TextBox    ctlTwilioAccountSid { get; set;} = null;
  private ExtDesk_TextBox    ctlTwilioAuthToken { get; set;} = null;
  private ExtDesk_TextBox    ctlUnsubscibeURL { get; set;} = null;
  private ExtDesk_TextBox    ctlZipCode { get; set;} = null;
  /// <summary>
  /// Contact id picked in the most recent search dialog. Each picker handler overwrites it, and a
  /// cancelled dialog returns before it is assigned, so it keeps the previous pick.
  /// </summary>
  private int                VoterID { get; set;} = 0;

	/// <summary>
	/// Name seeds passed to every contact search dialog. Only ActionFindName sets them, from the
	/// candidate box, so the officer pickers reuse whatever was last parsed there.
	/// </summary>
	private string StrFirstName { get; set;} = "";
	private string StrLastName { get; set;} = "";
	/// <summary>
	/// The grids are created in Read, not here. Their sql tables then replace the phone, invoice
	/// and payment table fields declared below.
	/// </summary>
	private TrlDesk_GridPanel_RelatedCommittee GridRelatedCommittee { get; set;} = null;
	private TrlDesk_DataGridUnit_PhoneNumber GridPhoneNumber { get; set;} = null;
	private TrlDesk_DataGridUnit_ServicePayment GridServicePayment { get; set;} = null;
	private TrlDesk_DataGridUnit_ServiceInvoice GridServiceInvoice { get; set;} = null;
	/// <summary>
	/// Caption word for elections, taken from global settings and used in tab, group and message
	/// text.
	/// </summary>
	private string ElectionWord { get; set; } = "";

	private TrlCore_SqlTable_Account        sqlaccount { get; set;} = null;
    public  TrlCore_SqlTable_Committee      sqlcommittee { get; set;} = null;
	private TrlCore_SqlTable_CommitteeRelated sqlcommitteerelated { get; set;} = null;
	private TrlCore_SqlTable_CommitteeType  sqlcommitteetype { get; set;} = null;
	private TrlCore_SqlTable_Office         sqloffice { get; set;} = null;
	private TrlCore_SqlTable_PartyType      sqlpartytype { get; set;} = null;
	public  TrlCore_SqlTable_PhoneNumber    sqlphonenumber { get; set;} = null;
	public  TrlCore_SqlTable_ServicePayment sqlservicepayment { get; set;} = null;
	public  TrlCore_SqlTable_ServiceInvoice sqlserviceinvoice { get; set;} = null;

	/// <summary>
	/// Sets up the table objects, the window identity and which toolbar buttons appear. It also
	/// shapes the committee query that Read later runs.
	/// </summary>
	public TrlDesk_Card_Committee(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
	{
	  // One table object per lookup or child table, created once per card. The PrepareControls_*
	  // loaders and Read fill them later.
	  sqltimezone   = new ExtCore_SqlTable_TimeZone( context) ;
      sqlaccount                = new TrlCore_SqlTable_Account(context,             true);
      sqlcommittee              = new TrlCore_SqlTable_Committee(context);
      sqlcommitteerelated       = new TrlCore_SqlTable_CommitteeRelated(context);
      sqlcommitteetype          = new TrlCore_SqlTable_CommitteeType(context,       true);
      sqloffice                 = new TrlCore_SqlTable_Office(context,              true);
      sqlpartytype              = new TrlCore_SqlTable_PartyType(context,           true);
      sqlphonenumber            = new TrlCore_SqlTable_PhoneNumber(context);
      sqlservicepayment         = new TrlCore_SqlTable_ServicePayment(context);
      sqlserviceinvoice         = new TrlCore_SqlTable_ServiceInvoice(context);

	  WindowId                  = 51985;
	  WindowPreferenceVersion   = 1;

	  ElectionWord = context.global.GetElectionLabel();

	  IncludeTabControl = true;

	  ShowSaveButton            = true;
      ShowCancelButton          = true;
      // Only developers get the Delete button.
      if (context.global.Developer)
          ShowDeleteButton      = true;
      ShowMetricsButton         = true;
      ShowPrintButton           = false;
      ShowSaveAndCloseButton    = true;
      EnableMenuFileInternal    = true;

	  // An outer join keeps a committee with no SMS keyword row loadable, leaving the keyword
	  // empty. The extra selected columns feed the balance, text-credit and keyword controls on
	  // the billing and text tabs.
	  sqlcommittee.JoinOuter_SmsKeyword();
	  sqlcommittee.SelectAll();
	  sqlcommittee.SelectColumn( sqlcommittee.ServiceBalance);
	  sqlcommittee.SelectColumn( sqlcommittee.SmsPurchased);
	  sqlcommittee.SelectColumn( sqlcommittee.SmsAvailable);
	  sqlcommittee.SelectColumn( sqlcommittee.SmsStoreActive);
	  sqlcommittee.SelectColumn( sqlcommittee.TwilioAccountDefined);
	  sqlcommittee.SelectColumn( sqlcommittee.sqlsmskeyword.SmsKeywordId);
	  sqlcommittee.SelectColumn( sqlcommittee.sqlsmskeyword.Keyword);
	  // Makes the committee table the main table that the base card's Standard* actions work on.
	  sqltable = sqlcommittee;

	  TreeNodeImage = ExtDesk_Icon.pricelist16;
    }

    // ----------------------------------------------------------------------
    // ActionApply()
    // ----------------------------------------------------------------------
    public override void ActionApply()
    {
        // Runs the base apply, then has the primary database reload its cached committee list so
        // later lookups see the edited record.
        StandardApply();
        context.global.sqldatabasePrimary.LoadCached_GetCommittees( null, true);
    }

       // ----------------------
       // ActionDelete()
       //
       // Functionality:
       // 1) Executes StandardDelete
       // ----------------------
       public override void ActionDelete()
       {
        StandardDelete();
       }

	/// <summary>
	/// Splits the text of a name box into StrFirstName and StrLastName, which seed the search
	/// dialogs. Both are cleared first, so an empty box leaves both empty. One word becomes the
	/// last name, so "Lee" gives last name Lee. Two words become first and last, so "Ann Lee" gives
	/// Ann and Lee.
	/// </summary>
	public  void ActionFindName( ExtDesk_TextBox textbox)
	  {
	  string[] arrStrCandidateName;

	  string textval = textbox.Text;
	  // A null separator array makes Split break on any whitespace character.
	  arrStrCandidateName = textval.Split((char[])null);

	  // default to empty...
	  StrLastName = "";
	  StrFirstName = "";

	  if (textval == "")
	  	return;

	  if (arrStrCandidateName.Length == 0)
	    return;
	  else if (arrStrCandidateName.Length == 1)
		StrLastName = textval;
	  else if (arrStrCandidateName.Length == 2)
	    {
		StrFirstName = arrStrCandidateName[0];
		StrLastName = arrStrCandidateName[1];
	    }
	  else
	    {
	    if (StrLastName == "")
	      return;
	    else if (arrStrCandidateName.Length > 2)
		{
	  	StrFirstName = arrStrCandidateName[0];
		StrLastName = arrStrCandidateName[1];
		}
	    }
	  }

   		// ----------------------------------------------------------------------
   		// ActionMetrics()
   		// ----------------------------------------------------------------------
		public override void ActionMetrics( int intMetricHeaderId)
		{
			TrlDesk_Compact_CommitteeMetrics formMetrics;

			// Opens the metrics window as an MDI child. It gets the loaded committee table and the
			// metric header id chosen by the caller.
			formMetrics = new TrlDesk_Compact_CommitteeMetrics( context, this);
			formMetrics.ShowCloseButton = true;
			formMetrics.sqlcommittee = sqlcommittee;
			formMetrics.RequestedMetricHeaderId = intMetricHeaderId;
			formMetrics.LaunchProgressMessage = "Preparing metric display...";
			formMetrics.LaunchAsMDIForm( true, null);
		}

  public void ActionOpenExistingOffice()
    {
    }
	
	public  override void ActionPrint()
	  {
	StandardPrint();
	  }

	public override void ActionUpdate()
	{
	StandardUpdate();
	}

        public void AddSymbol(string strLabel, string strCode, string strTag)
        {
            ExtDesk_ListBoxItem item;
            
            item = new ExtDesk_ListBoxItem(context, strLabel, 0, strCode, strTag);
            
            ctlCurrencySymbol.Add( item);
        }

	/// <summary>
	/// Builds the Billing Overview tab, shown only to developers. A bold balance row with recharge
	/// and add-funds buttons sits above a nested tab control holding the payment and invoice
	/// history grids.
	/// </summary>
	public  void CreatePage_BillingOverview()
	  {
	  ExtDesk_TabControl       tabcontrol;
	  ExtDesk_TabPage          tabpage;

	  tabpage = CreateTabPage( "Billing Overview");
	  tabpage.Height = 420;
	  tabpage.AnchorAllSides();
	  // The page layout goes into the Layout field rather than a local variable.
	  Layout = tabpage.OpenLayout();
	  Layout.EventHandler_Activity = ActionActivity;

	  Layout.OpenSection();
          Layout.y += 15;
          Layout.OpenColumn();
	  Layout.y += 3;
	  ExtDesk_Label label =Layout.CreateLabel( "Remaining Balance: ", 200); 
	  label.Font = new System.Drawing.Font( System.Drawing.SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
	  ctlBalanceRemainBillLabel = Layout.CreateLabel( "", 120, true); 
	  ctlBalanceRemainBillLabel.Font = new System.Drawing.Font( System.Drawing.SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
	  ctlBalanceRemainBillLabel.TextAlign = ContentAlignment.MiddleRight;
	  // Shows the balance loaded with the committee row. RefreshAvailableBalance rewrites this
	  // label after a payment or recharge adds funds.
	  DisplayBalanceForBilling(sqlcommittee.ServiceBalance.Data);
	  Layout.CloseColumn();
	  Layout.OpenColumn();
          Layout.CreateButton( "Maintain Self Service Account", 170, OnClick_ChargeCommunications);
          Layout.CreateButton( "Add Funds", 90, OnClick_SelfService_OneTimePayment);
	  Layout.CloseColumn();
	  Layout.CloseSection();
	  Layout.OpenSection();
	  // The nested tab control takes the full panel width and the panel height less 325 pixels,
	  // which leaves room for the balance row.
	  tabcontrol = Layout.CreateTabControl( Layout.panelLayout.Width, Layout.panelLayout.Height - 325);
	  tabcontrol.AnchorAllSides();

	  // Both history pages place grids that Read created and filled, so Read must have run first.
	  CreatePage_BillingOverView_PaymentHistory( tabcontrol, " Payment History");
	  CreatePage_BillingOverView_InvoiceHistory( tabcontrol, " Invoice History");
	  Layout.CloseSection();
	  tabpage.CloseLayout();
	  }

	  /// <summary>
	  /// Adds an invoice sub-tab holding GridServiceInvoice. The grid is docked to fill the tab.
	  /// </summary>
	  public void CreatePage_BillingOverView_InvoiceHistory( ExtDesk_TabControl tabcontrol, string strPage)
	  {
		  ExtDesk_TabPage     tabpage;
		  ExtDesk_Layout      layout;

		  tabpage = tabcontrol.CreateTabPage( strPage);
	      layout = tabpage.OpenLayout();
          GridServiceInvoice.Size = new Size( tabpage.PanelForm.Width - 330, tabpage.PanelForm.Height - 350);
		  GridServiceInvoice.Dock = DockStyle.Fill;
		  layout.PlaceControl(GridServiceInvoice);
          tabpage.CloseLayout();
	  }

	  /// <summary>
	  /// Adds a payment sub-tab holding GridServicePayment. The grid is docked to fill the tab, as
	  /// in the invoice page.
	  /// </summary>
	  public void CreatePage_BillingOverView_PaymentHistory( ExtDesk_TabControl tabcontrol, string strPage)
	    {
		  ExtDesk_TabPage     tabpage;
		  ExtDesk_Layout      layout;

		  tabpage = tabcontrol.CreateTabPage( strPage);
	      layout = tabpage.OpenLayout();
          GridServicePayment.Size = new Size( tabpage.PanelForm.Width - 330, tabpage.PanelForm.Height - 350);
		  GridServicePayment.Dock = DockStyle.Fill;
		  layout.PlaceControl(GridServicePayment);
          tabpage.CloseLayout();
	    }

	  /// <summary>
	  /// Builds the developer-only Communications tab as a nested tab control. Email is always its
	  /// first sub-tab.
	  /// </summary>
	  public void CreatePage_Communications()
	  {
	  ExtDesk_TabControl       tabcontrol;

          if (!context.global.Developer)
	      return;

 	  TabpageCommunications = CreateTabPage( "Communications");
	  tabcontrol = TabpageCommunications.CreateTabControl();

	  CreatePage_Communications_EmailSettings( tabcontrol);
	  // Text and Phone sub-tabs are built only when the primary database name, lower-cased, is one
	  // of three fixed names. Elsewhere Communications holds only the Email sub-tab.
	  if(   (context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() == "testingdatabase" )
             || (context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() == "license" )
             || (context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() == "devdatabase" ) )
	      {
	      CreatePage_Communications_TextSettings( tabcontrol);
	      CreatePage_Communications_PhoneSettings( tabcontrol);
	      }

	  }

            /// <summary>
            /// Builds Email as a top-level tab, the path PrepareControls takes for non-developers.
            /// The overload taking a tab control builds the same controls as a Communications
            /// sub-tab, so a change to one must be repeated in the other. Either way the From
            /// address, server, port, SSL, authentication, user, password and URL controls are
            /// created, and PrepareControls and Validate rely on them.
            /// </summary>
            public void CreatePage_Communications_EmailSettings()
	    {
	    ExtDesk_Layout layout;
	    ExtDesk_TabPage tabpage = CreateTabPage( "Email");
 	    layout = tabpage.OpenLayout();
	    layout.EventHandler_Activity = ActionActivity;

	  // Column 1
	  layout.OpenColumn();

	    ExtDesk_GroupBox MailOptionGrp = layout.OpenGroup( "Outgoing (SMTP) E-Mail Settings");
	    layout.CreateLabel( "Organization Name", 175);
	    layout.CreateTextBox( null, 205, sqlcommittee.SmtpOrganizationName, true);
	    layout.CreateLabel( "Your Name", 175);
	    layout.CreateTextBox( null, 205, sqlcommittee.SmtpSenderName, true);

            layout.CreateLabel( "Note: Please provide valid email address(s) from your organization.", 350, true);
	    
	    layout.y += 3;
	    layout.CreateLabel( "From Address", 175);
	    ctlSmtpFromAddress = layout.CreateTextBox( null, 205, sqlcommittee.SmtpFromAddress, true);
	    // The From address is checked on every key release and again when focus leaves the box. A
	    // blocked domain is cut back as soon as it is typed.
	    ctlSmtpFromAddress.RegisterKeyUp( OnKeyUpFromEmailAddress);
	    ctlSmtpFromAddress.RegisterLeave( OnLeaveFromEmailAddress);

	    // Developer-only tools read the domain from the From address text when clicked.
	    if ( context.global.Developer)
		{
		layout.NewLine();
		layout.CreateButton( "[int] From Address DNS Text Record...", 225, OnClick_CheckDNSForEmails);
		layout.CreateButton( "[int] Mxtoolbox.com...", 151, OnClick_CheckMxToolBox);
		layout.NewLine();
		layout.CreateButton( "[int] Create Hurricane DKIM Key...", 225, OnClick_CreateHurricanDKIMKey);
		layout.NewLine();
		}
	    layout.CreateLabel( "Reply Address", 175);
	    layout.CreateTextBox( null, 205, sqlcommittee.SmtpReplyAddress, true);
            if ( context.global.Developer)
		{
		layout.y += 3;
		// Toggling server-side email locks or unlocks the SMTP controls and fills or clears
		// default connection values; see OnCheckSmtpUseServerSideEmail.
		ctlSmtpUseServerSideEmail = layout.CreateCheckBox( "Server Side Email (Hosting Service's Required) [Internal]", 350, sqlcommittee.SmtpUseServerSideEmail, true);
		ctlSmtpUseServerSideEmail.RegisterCheckedChanged( OnCheckSmtpUseServerSideEmail);
		layout.CreateCheckBox( " [Int] Send emails \"on behalf of\" aka: Sender: > DKIM", 350, sqlcommittee.SmtpSendOnBehalfOf, true);
		layout.CreateCheckBox( "DKIM Key Setup [Internal]", 350, sqlcommittee.SmtpDKIMSetup);
		layout.CreateCheckBox( "SPF Setup [Internal]", 350, sqlcommittee.SmtpSPFSetup);
		layout.CreateCheckBox( "Yahoo Feedback Loop Setup [Internal]", 350, sqlcommittee.SmtpYahooFeedbackLoopSetup);
		layout.y += 3;
		}
	    layout.CreateLabel( "Outgoing (SMTP) Server / Port", 175);
	    ctlSMTPServer = layout.CreateTextBox( null, 174, sqlcommittee.SmtpServer, false);
	    ctlSMTPPort = layout.CreateIntegerBox( null, 30, sqlcommittee.SmtpPort);
	    layout.y += 5;
	    ctlSmtpEnableSsl = layout.CreateCheckBox( null, 20, sqlcommittee.SmtpEnableSsl, false);
	    layout.CreateLabel( "This Server Requires An Encrypted Connection (SSL)", 335);
	    layout.NewLine();
	    layout.y += 3;
	    ctlSmtpAuth = layout.CreateCheckBox( null, 20, sqlcommittee.SmtpRequiresAuthentication, false);
	    // Checking authentication enables the user and password boxes through OnCheckSmtpAuth.
	    ctlSmtpAuth.RegisterCheckedChanged( OnCheckSmtpAuth);
	    layout.CreateLabel( "My outgoing server (SMTP) requires authentication", 335);
	    layout.NewLine();
	    layout.y += 3;
	    layout.CreateLabel( "User Name", 175);
	    ctlSmtpUserName = layout.CreateTextBox( null, 205, sqlcommittee.SmtpUserName, true);
	    layout.CreateLabel( "Password", 175);
	    ctlSmtpPassWord = layout.CreateTextBox( null, 205, sqlcommittee.SmtpUserPassword, true);
	    ctlSmtpPassWord.PasswordChar =  '*';

	    // Sets the starting state from the saved flag, since the handler only runs on later
	    // changes.
	    if ( sqlcommittee.SmtpRequiresAuthentication.Data == false)
		{
    	    ctlSmtpUserName.Enabled = false;
	    ctlSmtpPassWord.Enabled = false;
		}
	    layout.CloseGroup();
	    layout.CloseColumn();
	    layout.OpenColumn();
	    ExtDesk_GroupBox MassEmailGrp = layout.OpenGroup( "Mass Email");
	    layout.OpenColumn(180);
	    ctlUnsubscibeURL = layout.CreateTextBox( "Unsubscribe URL", 205, sqlcommittee.EmailUnsubscibeURL, true);
	    ctlForwardURL = layout.CreateTextBox( "Forward URL", 205, sqlcommittee.EmailForwardURL, true);
	    layout.CreateCheckBox( "Center Header/Footer", 200, sqlcommittee.EmailCenterHeaderFooter, true);
	    if (context.global.Developer)
		{
		ctlEnableEmailAddressesDuringImport = layout.CreateCheckBox( "[Internal] Enable e-mail addresses during import", 350, sqlcommittee.EnableEmailAddressesDuringImport, true);
		// For any user id other than the two listed, the import checkbox is shown but disabled.
		if ((context.global.UserId!=5) && (context.global.UserId != 43955))
		    ctlEnableEmailAddressesDuringImport.Enabled = false;
		ctlDuplicateUnsubscribeAtTop = layout.CreateCheckBox( "[Internal] Duplicate unsubscribe at top of message", 350, sqlcommittee.DuplicateUnsubscribeAtTop, true);
		ctlSuppressInactiveEmail = layout.CreateCheckBox( "[Internal] Suppress inactive email", 350, sqlcommittee.SuppressInactiveEmail, true);
		ctlActivateEmailConfirmationFeature = layout.CreateCheckBox( "[Internal] Activate email confirmation feature", 350, sqlcommittee.EmailConfirmationFeatureActive, true);
		ctlSkipEmailBodyStyling = layout.CreateCheckBox( "[Internal] Skip email body styling", 350, sqlcommittee.SkipEmailBodyStyling, true);
		ctlUnopenedMessagesLimit = layout.CreateIntegerBox( "[Internal] Max unread messages", 80, sqlcommittee.UnopenedMessagesLimit);
		ctlUnopenedMessagesDefault = layout.CreateIntegerBox( "[Internal] Default unread messages", 80, sqlcommittee.UnopenedMessagesDefault);
		ctlMessagesPerHour = layout.CreateIntegerBox( "[Internal] Messages per hour", 80, sqlcommittee.MessagesPerHour);
	    }
	    layout.CloseColumn();
	    layout.CloseGroup();
	    layout.CloseColumn();
	    // Makes both group boxes the same height once both are laid out.
	    layout.SyncHeights( MailOptionGrp, MassEmailGrp);
	    tabpage.CloseLayout();
	    }

            // ----------------------------
            // CreatePage_Communications_EmailSettings()
            // ----------------------------
            public void CreatePage_Communications_EmailSettings(ExtDesk_TabControl tabcontrol)
	    {
	    ExtDesk_Layout layout;

	    TabpageEmail = tabcontrol.CreateTabPage( "Email");
 	    layout = TabpageEmail.OpenLayout();
	    layout.EventHandler_Activity = ActionActivity;
	    layout.x += 5;
	    layout.y += 5;

	  // Column 1
	  layout.OpenColumn();

	    ExtDesk_GroupBox MailOptionGrp = layout.OpenGroup( "Outgoing (SMTP) E-Mail Settings");
	    layout.CreateLabel( "Organization Name", 175);
	    layout.CreateTextBox( null, 205, sqlcommittee.SmtpOrganizationName, true);
	    layout.CreateLabel( "Your Name", 175);
	    layout.CreateTextBox( null, 205, sqlcommittee.SmtpSenderName, true);

            layout.CreateLabel( "Note: Please provide valid email address(s) from your organization.", 350, true);
	    
	    layout.y += 3;
	    layout.CreateLabel( "From Address", 175);
	    ctlSmtpFromAddress = layout.CreateTextBox( null, 205, sqlcommittee.SmtpFromAddress, true);
	    ctlSmtpFromAddress.RegisterKeyUp( OnKeyUpFromEmailAddress);
	    ctlSmtpFromAddress.RegisterLeave( OnLeaveFromEmailAddress);

	    if ( context.global.Developer)
		{
		layout.NewLine();
		layout.CreateButton( "[int] From Address DNS Text Record...", 225, OnClick_CheckDNSForEmails);
		layout.CreateButton( "[int] Mxtoolbox.com...", 125, OnClick_CheckMxToolBox);
		layout.NewLine();
		layout.CreateButton( "[int] Create Hurricane DKIM Key...", 225, OnClick_CreateHurricanDKIMKey);
		layout.NewLine();
		}
	    layout.CreateLabel( "Reply Address", 175);
	    layout.CreateTextBox( null, 205, sqlcommittee.SmtpReplyAddress, true);
            if ( context.global.Developer)
		{
		layout.y += 3;
		ctlSmtpUseServerSideEmail = layout.CreateCheckBox( "Server Side Email (Hosting Service's Required) (Internal)", 350, sqlcommittee.SmtpUseServerSideEmail, true);
		ctlSmtpUseServerSideEmail.RegisterCheckedChanged( OnCheckSmtpUseServerSideEmail);
		layout.CreateCheckBox( "Send emails \"on behalf of\" [Internal]", 350, sqlcommittee.SmtpSendOnBehalfOf, true);
		layout.CreateCheckBox( "DKIM Key Setup [Internal]", 350, sqlcommittee.SmtpDKIMSetup);
		layout.CreateCheckBox( "SPF Setup [Internal]", 350, sqlcommittee.SmtpSPFSetup);
		layout.CreateCheckBox( "Yahoo Feedback Loop Setup [Internal]", 350, sqlcommittee.SmtpYahooFeedbackLoopSetup);
		layout.y += 3;
		}
	    layout.CreateLabel( "Outgoing (SMTP) Server / Port", 175);
	    ctlSMTPServer = layout.CreateTextBox( null, 174, sqlcommittee.SmtpServer, false);
	    ctlSMTPPort = layout.CreateIntegerBox( null, 30, sqlcommittee.SmtpPort);
	    layout.y += 5;
	    ctlSmtpEnableSsl = layout.CreateCheckBox( null, 20, sqlcommittee.SmtpEnableSsl, false);
	    layout.CreateLabel( "This Server Requires An Encrypted Connection (SSL)", 335);
	    layout.NewLine();
	    layout.y += 3;
	    ctlSmtpAuth = layout.CreateCheckBox( null, 20, sqlcommittee.SmtpRequiresAuthentication, false);
	    ctlSmtpAuth.RegisterCheckedChanged( OnCheckSmtpAuth);
	    layout.CreateLabel( "My outgoing server (SMTP) requires authentication", 335);
	    layout.NewLine();
	    layout.y += 3;
	    layout.CreateLabel( "User Name", 175);
	    ctlSmtpUserName = layout.CreateTextBox( null, 205, sqlcommittee.SmtpUserName, true);
	    layout.CreateLabel( "Password", 175);
	    ctlSmtpPassWord = layout.CreateTextBox( null, 205, sqlcommittee.SmtpUserPassword, true);
	    ctlSmtpPassWord.PasswordChar =  '*';

	    if ( sqlcommittee.SmtpRequiresAuthentication.Data == false)
		{
    	    ctlSmtpUserName.Enabled = false;
	    ctlSmtpPassWord.Enabled = false;
		}
	    layout.CloseGroup();
	    layout.CloseColumn();
	    layout.OpenColumn();
	    ExtDesk_GroupBox MassEmailGrp = layout.OpenGroup( "Mass Email");
	    layout.OpenColumn(180);
	    ctlUnsubscibeURL = layout.CreateTextBox( "Unsubscribe URL", 205, sqlcommittee.EmailUnsubscibeURL, true);
	    ctlForwardURL = layout.CreateTextBox( "Forward URL", 205, sqlcommittee.EmailForwardURL, true);
	    layout.CreateCheckBox( "Center Header/Footer", 200, sqlcommittee.EmailCenterHeaderFooter, true);
	    if (context.global.Developer)
		{
		ctlEnableEmailAddressesDuringImport = layout.CreateCheckBox( "[Internal] Enable e-mail addresses during import", 350, sqlcommittee.EnableEmailAddressesDuringImport, true);
		if ((context.global.UserId!=5) && (context.global.UserId != 43955))
		    ctlEnableEmailAddressesDuringImport.Enabled = false;
		ctlDuplicateUnsubscribeAtTop = layout.CreateCheckBox( "[Internal] Duplicate unsubscribe at top of message", 350, sqlcommittee.DuplicateUnsubscribeAtTop, true);
		ctlSuppressInactiveEmail = layout.CreateCheckBox( "[Internal] Suppress inactive email", 350, sqlcommittee.SuppressInactiveEmail, true);
		ctlActivateEmailConfirmationFeature = layout.CreateCheckBox( "[Internal] Activate email confirmation feature", 350, sqlcommittee.EmailConfirmationFeatureActive, true);
		ctlSkipEmailBodyStyling = layout.CreateCheckBox( "[Internal] Skip email body styling", 350, sqlcommittee.SkipEmailBodyStyling, true);
		ctlUnopenedMessagesLimit = layout.CreateIntegerBox( "[Internal] Max unread messages", 80, sqlcommittee.UnopenedMessagesLimit);
		ctlUnopenedMessagesDefault = layout.CreateIntegerBox( "[Internal] Default unread messages", 80, sqlcommittee.UnopenedMessagesDefault);
		ctlMessagesPerHour = layout.CreateIntegerBox( "[Internal] Messages per hour", 80, sqlcommittee.MessagesPerHour);
	    }
	    layout.CloseColumn();
	    layout.CloseGroup();
	    layout.CloseColumn();
	    layout.SyncHeights( MailOptionGrp, MassEmailGrp);
	    TabpageEmail.CloseLayout();
	    }

	  // ----------------------------
	  // CreatePage_Communications_PhoneSettings()
	  // ----------------------------
	  public void CreatePage_Communications_PhoneSettings( ExtDesk_TabControl tabcontrol)
	    {
	    ExtDesk_Layout layout;
	    ExtDesk_GroupBox PhoneGroupPhoneRecords;

	    TabpageTelephony_Phone = tabcontrol.CreateTabPage( "Phone");
	    layout = TabpageTelephony_Phone.OpenLayout();
	    layout.EventHandler_Activity = ActionActivity;
	    layout.OpenColumn(390);
	    PhoneGroupPhoneRecords = layout.OpenGroup( "Provisioned Phone Numbers");
	    GridPhoneNumber.Size = new Size( 370, 400);
	    GridPhoneNumber.Dock = DockStyle.Fill;
	    GridPhoneNumber.AnchorAllButRight();
	    GridPhoneNumber.sqlcommittee = sqlcommittee;
	    layout.PlaceControl(GridPhoneNumber);
	    layout.CloseGroup();
	    layout.CloseColumn();

	    if (context.global.Developer)
		{
		Layout.OpenColumn();
		ExtDesk_GroupBox internalPhoneGroup = Layout.OpenGroup( "Internal");
		Layout.OpenColumn(200);
		ctlTwilioAccountSid = Layout.CreateTextBox( "Twilio Account SID", 225, sqlcommittee.TwilioAccountSid, true);
		ctlTwilioAccountSid.ReadOnly = true;
		ctlTwilioAuthToken = Layout.CreateTextBox( "Twilio Account Auth Token", 225, sqlcommittee.TwilioAuthToken, true);
		ctlTwilioAuthToken.ReadOnly = true;
		Layout.CloseColumn();
		Layout.CloseGroup();
		Layout.CloseColumn();
		}
	TabpageTelephony_Phone.CloseLayout();
	    }


	  // ----------------------------
	  // CreatePage_Communications_TextSettings()
	  // ----------------------------
	  public void CreatePage_Communications_TextSettings(ExtDesk_TabControl tabcontrol)
	  {
	  ExtDesk_Layout layout;
	  ExtDesk_GroupBox TextGroupKeyword = null;
	  ExtDesk_GroupBox TextGroupFunds = null;

	  TabpageTelephony_Text = tabcontrol.CreateTabPage( "Text");
	  layout = TabpageTelephony_Text.OpenLayout();
	  layout.EventHandler_Activity = ActionActivity;

          if(context.global.Developer)
	      {
	      layout.OpenColumn();
	      TextGroupFunds = layout.OpenGroup( "Funds");
	      layout.OpenColumn(300);
	      ExtDesk_Label label = layout.CreateLabel( "Available Text Credits: ", 210);
	      label.Font = new System.Drawing.Font( System.Drawing.SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
	      ctlTextsRemainTextLabel = layout.CreateLabel( "", 150, true); 
	      ctlTextsRemainTextLabel.Font = new System.Drawing.Font( System.Drawing.SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
	      ctlTextsRemainTextLabel.TextAlign = ContentAlignment.MiddleRight;
	      ctlTextsRemainTextLabel.Font = new System.Drawing.Font( System.Drawing.SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
	      ctlTextsRemainTextLabel.TextAlign = ContentAlignment.MiddleRight;
	      layout.y += 5;

	      label = layout.CreateLabel( "Self Service Balance: ", 210);
	      label.Font = new System.Drawing.Font( System.Drawing.SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
	      ctlBalanceRemainTextLabel = layout.CreateLabel( "", 150, true); 
	      ctlBalanceRemainTextLabel.Font = new System.Drawing.Font( System.Drawing.SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
	      ctlBalanceRemainTextLabel.TextAlign = ContentAlignment.MiddleRight;

   	      // Shows the values loaded with the committee row. RefreshAvailableBalance writes the
   	      // same labels after a purchase or payment.
   	      DisplayAvailTexts(sqlcommittee.SmsAvailable.Data);
	      DisplayBalanceForText(sqlcommittee.ServiceBalance.Data);
	      layout.y += 5;

	      ctlChargeCommunications = layout.CreateButton( "Maintain Self Service Funds", 180, OnClick_ChargeCommunications);
	      ctlPurchaseTexts = layout.CreateButton( "Purchase Text Credits", 180, OnClick_SelfService_PurchaseTexts);
              // A committee with no keyword row loads an empty keyword through the outer join. In
              // that case text credits cannot be purchased.
              if (sqlcommittee.sqlsmskeyword.Keyword.Text == "")
		  ctlPurchaseTexts.Enabled = false;
	      layout.NewLine();
	      layout.CloseColumn();
	      layout.CloseGroup();
	      TextGroupKeyword = layout.OpenGroup( "Keyword");
	    
		layout.OpenColumn(300);
	      layout.intLabelWidth = 184;
	      ctlSmsKeyword = layout.CreateTextBox( "Text Keyword", 181, sqlcommittee.sqlsmskeyword.Keyword, true);
	      ctlSmsKeyword.ReadOnly = true;
	      ctlSmsStoreActive = layout.CreateCheckBox( "SMS Store Active", 200, sqlcommittee.SmsStoreActive);
	      ctlSmsStoreActive.Enabled = false;
	      layout.y += 5;
	      ctlSetSmsKeyword = layout.CreateButton( "Setup Texting", 180, OnClick_SetSmsKeyword);
	      layout.NewLine();
	      layout.CloseColumn();
	      layout.CloseGroup();
	      layout.CloseColumn();
	      layout.SyncWidths( TextGroupFunds, TextGroupKeyword);
		}
	
	    TabpageTelephony_Text.CloseLayout();
	    SetTelephony_Text();
	    }


	/// <summary>
	/// Builds the Dates tab: current, previous and next election combos, a special-use date range,
	/// a special-use event and the time zone. Captions are built from ElectionWord.
	/// </summary>
	public void CreatePage_Dates()
	{
	ExtDesk_Layout layout;
	ExtDesk_TabPage tabpage;

	tabpage = CreateTabPage( "Dates and " + ElectionWord + "s");
 	layout = tabpage.OpenLayout();
	layout.EventHandler_Activity = ActionActivity;

	// Column 1
	layout.OpenColumn();

	    layout.OpenGroup( "Current " + ElectionWord);
	    layout.CreateLabel( "Current " + ElectionWord, 150);
	    // Each election combo is created empty, and PrepareControls_Election then adds the
	    // election names from global settings.
	    ctlElection = layout.CreateComboBox( null, 190, 100, sqlcommittee.ElectionId);
	    ctlElection = PrepareControls_Election(ctlElection);
	    layout.CloseGroup();

	    layout.OpenGroup( "Previous and Next " + ElectionWord + "s");
	    layout.CreateLabel( "Complete even if you did not run in the past ", 330, true);
	    layout.CreateLabel( "or don't plan on running in the future.", 330, true);
	    layout.y += 5;
	    layout.CreateLabel( "Previous " + ElectionWord, 150);
	    ctlElectionPrevGen = layout.CreateComboBox( null, 190, 100, sqlcommittee.ElectionPrevGenId);
	    ctlElectionPrevGen = PrepareControls_Election(ctlElectionPrevGen);
	    layout.CreateLabel( "Next " + ElectionWord, 150);
	    ctlElectionNext = layout.CreateComboBox( null, 190, 100, sqlcommittee.ElectionNextId);
	    ctlElectionNext = PrepareControls_Election(ctlElectionNext);
	    layout.CloseGroup();

	layout.CloseColumn();

	// Column 2
	layout.OpenColumn();

	    layout.OpenGroup( "Current Date Range for Special Use");
	    layout.CreateLabel( "Complete if Date Range Value value is not based", 280, true);
	    layout.CreateLabel( "on " + ElectionWord + " dates", 280, true);
	    layout.y += 5;
	    // Dates left empty here get a wide default range from Update_Before when the card is
	    // saved.
	    ctlBeginDate = layout.CreateDateTimePicker( "Begin Date", 100, sqlcommittee.Date_Special_Start);
	    ctlEndDate = layout.CreateDateTimePicker( "End Date", 100, sqlcommittee.Date_Special_End);
	    layout.CloseGroup();

	    layout.OpenGroup( "Current Event for Special Use");
	    ctlEvent = layout.CreateComboBox( "Event", 180, 180, sqlcommittee.EventId_Special);
	    layout.CloseGroup();

	    layout.OpenGroup( "Time Zone Settings");
	    ctlUTCSelect = layout.CreateComboBox( "Time Zone", 180, 180, sqlcommittee.TimeZoneId);
	    PrepareControls_TimeZones();
	    ctlUTCSelect.AutoSizeDropDownWidth();
	    layout.CloseGroup();
	layout.CloseColumn();

	tabpage.CloseLayout();

	// Events load after the layout closes. The change handler is registered last so that loading
	// and the first selection do not run the refresh logic.
	LoadEvents();
	ctlEvent.AutoSizeDropDownWidth();

	ctlEvent.RegisterSelectedIndexChanged ( OnSelectedIndexChanged_Event);
	}

  /// <summary>
  /// Builds the Disclosure Settings tab. The left group holds filing ids, filing credentials, party
  /// and filing frequency. The right group holds committee flags, candidate, committee type and, in
  /// the two application modes, party type, organization type, leadership PAC and office sought.
  /// Outside those modes the mode-gated fields stay null.
  /// </summary>
  public ExtDesk_TabPage CreatePage_DisclosureSettings()
  {
      ExtDesk_TabPage tabpage;
      ExtDesk_Layout layout;
      ExtDesk_GroupBox FilerInfoGrp, CommitteeOptionGrp;
      string strCommitteeLabel = context.global.GetCommitteeLabel();

      tabpage = CreateTabPage("Disclosure Settings");
      layout = tabpage.OpenLayout();
      layout.EventHandler_Activity = ActionActivity;

      // Column 1
      layout.OpenColumn(120);

      FilerInfoGrp = layout.OpenGroup("FEC/State Filing Information");
      // The ID boxes are URL text boxes. CreateUrlFromFECNumber becomes their ReplaceDelegate at
      // the end of this method.
      ctlCmmtTextBox = layout.CreateTextBox_Url("FEC Committee ID", 100, sqlcommittee.FECNumber);
      ctlCmmtTextBox.RegisterKeyUp(OnKeyUpCommitteeID);

      ctlCnddTextBox = layout.CreateTextBox_Url("FEC Candidate ID", 100, sqlcommittee.CandidateFECNumber);

      // The state committee number box is created only when the jurisdiction state is blank, NC or
      // PA. For any other state ctlStateCommitteeNumber stays null.
      switch (sqlcommittee.JurisdictionState.Text)
          {
            case "":
            case "NC":
            case "PA":
                ctlStateCommitteeNumber = layout.CreateTextBox( "State Committee ID", 100, sqlcommittee.StateCommitteeNumber, true);
                break;
            default:
                break;
          }
      
      layout.CreateTextBox("Elec Filing UserID", 100, sqlcommittee.ElectronicFilingUserId, true);
      layout.CreateTextBox("Elec Filing Psswd", 100, sqlcommittee.ElectronicFilingPassword, true);
      layout.CreateTextBox("Security Code", 100, sqlcommittee.ElectronicFilingSecurityCode, true);

      // The party combo's drop-down is widened 25 pixels beyond its default.
      ctlPartyCode = layout.CreateComboBox("Party", 225 , 225, sqlcommittee.PartyCommitteePartyTypeCode);
      ctlPartyCode.DropDownWidth = ctlPartyCode.DropDownWidth + 25;
      PrepareControls_PartyTypes();

      ctlFilingFrequency = layout.CreateComboBox("Filing Frequency",  225, 225, sqlcommittee.FecFilingFrequency);
	  // Filing frequency is stored as the code M or Q.
	  ctlFilingFrequency.Add( "Monthly", "M");
      ctlFilingFrequency.Add( "Quarterly", "Q");

      // Internal Options
      if (context.global.Developer)
          ctlSuppressElection = layout.CreateCheckBox("[Internal] Suppress schedule B election fields", 300, sqlcommittee.FecOption_SuppressElection);

      layout.CloseGroup();

       // Column 1             
       layout.CloseColumn();

       // Column 2
       layout.OpenColumn();

       CommitteeOptionGrp = layout.OpenGroup("Committee Settings");
       ctlExternalCommittee = layout.CreateCheckBox("External " + strCommitteeLabel, 200, sqlcommittee.ExternalCommittee, false);
       ctlAffiliatedCommittee = layout.CreateCheckBox("Affiliated " +  strCommitteeLabel, 200, sqlcommittee.AffiliatedCommittee);

       layout.y += 3;

       // Sub-Account Candidate Info
       if (context.global.ApplMode == ApplModeDefault || context.global.ApplMode == ApplModeDeuterium)
       {
           // Candidate name and id are read-only here. They change only through this button
           // (OnClick_FindCandidate) or when OnCommitteeTypeChanged clears them.
           ctlFindCandidate = layout.CreateButton("Candidate Name", 97, OnClick_FindCandidate);
           ctlCandidateName = layout.CreateTextBox(null, 185, sqlcommittee.CandidateName);
           ctlCandidateName.ReadOnly = true;
           ctlCandidateVoterID = layout.CreateTextBox(null, 40, sqlcommittee.CandidateContactId, true);
           ctlCandidateVoterID.ReadOnly = true;
       }

       layout.y += 3;
       // Committee type ids drive OnCommitteeTypeChanged, which enables or clears the candidate,
       // organization and party type controls.
       ctlCommitteeType = layout.CreateComboBox(strCommitteeLabel + " Type", 250, 100, sqlcommittee.CommitteeTypeId);
       PrepareControls_CommitteeType();
       ctlCommitteeType.AutoSizeDropDownWidth();

       if (context.global.ApplMode == ApplModeDefault || context.global.ApplMode == ApplModeDeuterium)
       {
           ctlPartyType = layout.CreateComboBox("Party Type", 250, 100, sqlcommittee.PartyCommitteeLevelTypeCode);
           // Party type codes, with an empty first entry for no party type.
           ctlPartyType.Add("", "");
           ctlPartyType.Add("National", "NAT");
           ctlPartyType.Add("State", "STA");
           ctlPartyType.Add("Subordinate", "SUB");
           ctlOrganizationType = layout.CreateComboBox("Organization Type", 250, 100, sqlcommittee.OrganizationType);
           PrepareControls_OrganizationType();
           ctlOrganizationType.AutoSizeDropDownWidth();
           // Indents the leadership PAC checkbox 100 pixels.
           layout.x += 100;
           ctlflgLeadershipPAC = layout.CreateCheckBox("Leadership PAC?", 300, sqlcommittee.flgLeadershipPAC);
           ctlOfficeSought = layout.CreateComboBox("Office Sought", 250, 100, sqlcommittee.OfficeSought);
           PrepareControls_OfficeSought();
       }

       layout.CloseGroup();

       // Column 2
       layout.CloseColumn();

       layout.SyncHeights(FilerInfoGrp, CommitteeOptionGrp);

       tabpage.CloseLayout();

       // Handlers and URL delegates are attached after the layout closes and the combos hold their
       // saved values.
       ctlCommitteeType.RegisterSelectedIndexChanged( OnCommitteeTypeChanged);
       ctlCmmtTextBox.ReplaceDelegate = CreateUrlFromFECNumber;
       ctlCnddTextBox.ReplaceDelegate = CreateUrlFromFECNumber;

       return tabpage;

	}  

  /// <summary>
  /// Builds the Officers tab for treasurer, campaign chair, agent/assistant treasurer and custodian
  /// of records, plus an affiliated organization block. Each officer has a name button that opens
  /// the contact search, read-only name and id boxes, and editable address and phone boxes. The
  /// page is returned so PrepareControls can keep it in TabOfficers, which the Set* handlers
  /// rebind.
  /// </summary>
  public ExtDesk_TabPage CreatePage_Officers()
    {
    ExtDesk_TabPage  tabpage;
    ExtDesk_Layout   layout;

    tabpage = CreateTabPage( "Officers");
    layout = tabpage.OpenLayout();
    layout.EventHandler_Activity = ActionActivity;

    // ----- Column 1
    layout.OpenColumn();

	// ----- ----- Column 1, FEC Committee Information
	layout.OpenGroup( "FEC Report Information");

	// ----- ----- Column 1, General FEC, Treasurer
	layout.CreateLabel( "Treasurer", true);
	layout.y += 2;
	// SetTreasurer fills every treasurer column from the chosen contact.
	layout.CreateButton( "Treasurer Name", 97, SetTreasurer);
	ctlTreasurerName = layout.CreateTextBox( null, 185, sqlcommittee.TreasurerName);
	ctlTreasurerName.ReadOnly = true;

	// The contact id box is read-only and changes only when a contact is picked.
	ctlTreasurerVoterID = layout.CreateTextBox( null, 40, sqlcommittee.TreasurerContactId, true);
	ctlTreasurerVoterID.ReadOnly = true;
	layout.CreateTextBox( "Address ", 100, sqlcommittee.TreasurerAddress, true);
	layout.CreateTextBox( "Address2", 100, sqlcommittee.TreasurerAddress2, true);
	layout.CreateTextBox_SmartLabel( context.globalLabel.General_CityStateZip, 100, sqlcommittee.TreasurerCity, false);
	layout.CreateTextBox( null, 25, sqlcommittee.TreasurerState, false);
	ctlTreasurerZipCode = layout.CreateMaskedTextBox( null, 70, sqlcommittee.TreasurerZipCode);
	ctlTreasurerZipCode.InputMask = 0;		// Zip code
	ctlTreasurerZipCode.DebugOpt = false;
	layout.CreateTextBox( "Phone   ", 100, sqlcommittee.TreasurerPhone, true);
	layout.CloseGroup();

	// Column 1, General FEC, Campaign Chair
	layout.OpenGroup( "Campaign Chair");
	layout.CreateButton( "Chair Name", 97, SetChairPerson);
	ctlChairPersonName = layout.CreateTextBox( null, 185, sqlcommittee.ChairPersonName);
	ctlChairPersonName.ReadOnly = true;
	ctlChairPersonVoterID = layout.CreateTextBox( null, 40, sqlcommittee.ChairPersonContactId, true);
	ctlChairPersonVoterID.ReadOnly = true;
	layout.CreateTextBox( "Address ", 100, sqlcommittee.ChairPersonAddress, true);
	layout.CreateTextBox( "Address2", 100, sqlcommittee.ChairPersonAddress2, true);
	layout.CreateTextBox_SmartLabel( context.globalLabel.General_CityStateZip, 100, sqlcommittee.ChairPersonCity, false);
	layout.CreateTextBox( null, 25, sqlcommittee.ChairPersonState, false);
	layout.CreateTextBox( null, 50, sqlcommittee.ChairPersonZipCode, true);
	layout.CreateTextBox( "Phone   ", 100, sqlcommittee.ChairPersonPhone, true);
	layout.CloseGroup();

	layout.CloseColumn();

    // ----- Column 2
    layout.OpenColumn();

	layout.OpenGroup( "More FEC Information");
	layout.CreateLabel( "Agent/Asst Treasurer", 250, true);
	layout.y += 5;
	layout.CreateButton( "Agent Name", 97, SetAsstTreasurer);
	ctlAsstTreasurerName = layout.CreateTextBox( null, 185, sqlcommittee.AsstTreasurerName);
	ctlAsstTreasurerName.ReadOnly = true;
	ctlAsstTreasurerVoterID = layout.CreateTextBox( null, 40, sqlcommittee.AsstTreasurerContactId, true);
	ctlAsstTreasurerVoterID.ReadOnly = true;
	layout.CreateTextBox( "Address ", 100, sqlcommittee.AsstTreasurerAddress, true);
	layout.CreateTextBox( "Address2", 100, sqlcommittee.AsstTreasurerAddress2, true);
	layout.CreateTextBox_SmartLabel( context.globalLabel.General_CityStateZip, 100, sqlcommittee.AsstTreasurerCity, false);
	layout.CreateTextBox( null, 25, sqlcommittee.AsstTreasurerState, false);
	layout.CreateTextBox( null, 50, sqlcommittee.AsstTreasurerZipCode, true);
	layout.CreateTextBox( "Phone   ", 100, sqlcommittee.AsstTreasurerPhone, true);
	layout.CreateLabel( "Preparer/Custodian Of Records", 250, true);
	layout.y += 5;
	layout.CreateButton( "Custodian Name", 97, SetCustodianOfRecords);
	ctlCustOfRecordsName = layout.CreateTextBox( null, 185, sqlcommittee.CustodianOfRecordsName);
	ctlCustOfRecordsName.ReadOnly = true;
	ctlCustOfRecordsVoterID = layout.CreateTextBox( null, 40, sqlcommittee.CustodianofRecordsVoterId, true);
	ctlCustOfRecordsVoterID.ReadOnly = true;
	layout.CreateTextBox( "Address ", 100, sqlcommittee.CustodianOfRecordsAddress, true);
	layout.CreateTextBox( "Address2", 100, sqlcommittee.CustodianOfRecordsAddress2, true);
	layout.CreateTextBox_SmartLabel( context.globalLabel.General_CityStateZip, 100, sqlcommittee.CustodianOfRecordsCity, false);
	layout.CreateTextBox( null, 25, sqlcommittee.CustodianOfRecordsState, false);
	layout.CreateTextBox( null, 50, sqlcommittee.CustodianOfRecordsZipCode, true);
	layout.CreateTextBox( "Phone   ", 100, sqlcommittee.CustodianOfRecordsPhone, true);
	ctlAffOrg = layout.CreateLabel( "Affiliated Organization", 250, true);
	ctlAffOrg.Font = new Font( ctlAffOrg.Font, FontStyle.Bold);
	layout.y += 5;
	layout.CreateTextBox( "Affil. Org ID", 100, sqlcommittee.AffiliatedOrgId, true);
	layout.CreateTextBox( "Name", 100, sqlcommittee.AffiliatedOrgName, true);
	layout.CreateTextBox( "Address ", 100, sqlcommittee.AffiliatedOrgAddress, true);
	layout.CreateTextBox( "Address2", 100, sqlcommittee.AffiliatedOrgAddress2, true);
	layout.CreateTextBox_SmartLabel( context.globalLabel.General_CityStateZip, 100, sqlcommittee.AffiliatedOrgCity, false);
	layout.CreateTextBox( null, 25, sqlcommittee.AffiliatedOrgState, false);
	layout.CreateTextBox( null, 50, sqlcommittee.AffiliatedOrgZip, true);
	ctlAffiliatedRelationshipCode = layout.CreateComboBox( "Affiliated Code", 100, 3, sqlcommittee.AffiliatedOrgType);
	ctlAffiliatedRelationshipCode.Add( "Connected Organization", "ORG");
	ctlAffiliatedRelationshipCode.Add( "Affiliated Committee", "AFF");
	ctlAffiliatedRelationshipCode.Add( "Leadership PAC Sponser", "LPS");
	ctlAffiliatedRelationshipCode.Add( "Joint Fundraising Participant", "JFR");
	ctlAffiliatedRelationshipCode.AutoSizeDropDownWidth();
	// Selects the saved relationship code through a code lookup. The items carry codes such as ORG
	// or JFR rather than numeric ids.
	ctlAffiliatedRelationshipCode.SelectedIndex = ctlAffiliatedRelationshipCode.FindIndex_Code( sqlcommittee.AffiliatedOrgType.Text, false);
	layout.CloseGroup();

	layout.CloseColumn();

    tabpage.CloseLayout();
    return tabpage;
    }

  /// <summary>
  /// Builds the related-committees tab around a grid panel. The grid holds the rows whose parent id
  /// is this committee, loaded by Read.
  /// </summary>
  public void CreatePage_RelatedCommittees()
  {
  ExtDesk_TabPage tabpage;
      
  GridRelatedCommittee = new TrlDesk_GridPanel_RelatedCommittee( context);
  tabpage = CreateTabPage("Related Committee(s)", GridRelatedCommittee);

      // Binds the grid to sqlcommitteerelated, filtered by ParentCommitteeId equal to this
      // committee's id.
      GridRelatedCommittee.SpecifyTable(sqlcommitteerelated,
				    sqlcommitteerelated.ParentCommitteeId,
				    sqlcommittee.CommitteeId.Data);
      GridRelatedCommittee.sqlcommittee = sqlcommittee;
      GridRelatedCommittee.SpecifyParentForm( formContainer);
      GridRelatedCommittee.FrmCmmt = this;
      GridRelatedCommittee.AllowExport = context.global.AllowExport;
      // Grid edits call OnUpdate to enable saving. Update_After writes the grid's rows.
      GridRelatedCommittee.RegisterUpdate(OnUpdate);

	  GridRelatedCommittee.BorderStyle = BorderStyle.Fixed3D;
	  GridRelatedCommittee.Launch();
	
  }

       /// <summary>
       /// Builds the itemization tab: contribution and expense thresholds as two-decimal boxes,
       /// plus a checkbox for hiding memos.
       /// </summary>
       public void CreatePage_ReportingItemizedDetailLevels()
        {
	    ExtDesk_TabPage tabpage;
	    ExtDesk_Layout layout;

	    tabpage = CreateTabPage("Reporting Itemized Detail Levels");
	    layout  = tabpage.OpenLayout();

	    // Column 1
	    layout.OpenColumn();

		// Column 1, Reporting Itemized Detail Levels
		layout.OpenGroup();
		layout.CreateLabel( "Itemize Contributions Over", 150);
		layout.CreateDecimalBox( null, 100, sqlcommittee.FECContributionItemizedLevel, 2);
		layout.CreateLabel( "Itemize Expenses Over", 150); 
		layout.CreateDecimalBox( null, 100, sqlcommittee.FECExpenseItemizedLevel, 2); 
		layout.CreateCheckBox( "Hide Ethic Memo if Payee Under Itemized Level", 300, sqlcommittee.FECHideMemosIfPayeeUndItemizedLevel); 
		layout.CloseGroup();

	    layout.CloseColumn();

	    tabpage.CloseLayout();
        }

  /// <summary>
  /// Builds the Representing/Active in tab: country, currency and the jurisdiction boxes that
  /// SetRepresentingControls enables per office sought.
  /// </summary>
  public void CreatePage_Representing()
    {
    ExtDesk_TabPage tabpage;
    ExtDesk_Layout layout;

    tabpage = CreateTabPage( "Representing/Active in");
    layout  = tabpage.OpenLayout();

    layout.OpenColumn();

	// ----- ----- Column 1, Electoral Options
	layout.OpenGroup();
	TrlCore_SqlTable_Nation nation = context.global.GetNations();
	// Each item carries the nation code. With CodePresent, SearchUsingCode and SearchExact set,
	// the combo is matched by exact code rather than by name.
	ctlNation = layout.CreateComboBox( "Country", 210, sqlcommittee.NationCode, false);
	ctlNation.CodePresent = true;
	ctlNation.Sorted = true;
	LoadNations();
	ctlNation.AutoSizeDropDownWidth();
	ctlNation.RegisterSelectedIndexChanged( OnChange_Nation);
	ctlNation.SearchUsingCode = true;
	ctlNation.SearchExact = true;
	ctlNationCodeLabel = layout.CreateLabel( sqlcommittee.NationCode.Text, 45, true);
	ctlNationCodeLabel.Font = ExtDesk_Font.Arial_12pt_Bold;

	// Currency items are keyed by nation id (see LoadNationsCurrency), so CountryCurrencyId holds
	// a nation id.
	ctlCurrencySymbol = layout.CreateComboBox( "Currency", 210, 255, sqlcommittee.CountryCurrencyId, false);

	ctlCurrencySymbol.RegisterSelectedIndexChanged( OnChange_Currency);
	ctlCurrencySymbol.Sorted = true;
	
	LoadNationsCurrency();
	ctlCurrencySymbol.AutoSizeDropDownWidth();
	ctlCurrencyLabel = layout.CreateLabel( "", 45, true);
	ctlCurrencyLabel.Font = ExtDesk_Font.Arial_12pt_Bold;

	// The saved currency is selected only after ctlCurrencyLabel exists, because OnChange_Currency
	// writes to that label.
	ctlCurrencySymbol.SetIndex_Id(sqlcommittee.CountryCurrencyId.Data);

	ctlJurisdictionState = layout.CreateTextBox( "State", 250, sqlcommittee.JurisdictionState, true);
	ctlJurisdictionState.ctlLabel.AutoEllipsis = true;
	ctlJurisdictionCD = layout.CreateTextBox( "CD", 100, sqlcommittee.JurisdictionCD, true);
	ctlJurisdictionLD = layout.CreateTextBox( "Local District", 250, sqlcommittee.JurisdictionLocalDistrict, true);
	ctlJurisdictionCounty = layout.CreateTextBox( "County", 250, sqlcommittee.JurisdictionCounty, true);
	ctlJurisdictionCity = layout.CreateTextBox( "City", 250, sqlcommittee.JurisdictionCity, true);
	ctlJurisdictionWard = layout.CreateTextBox( "Ward", 250, sqlcommittee.JurisdictionWard, true);

	// The saved nation is selected last, once ctlJurisdictionState exists, because OnChange_Nation
	// can relabel it through SetNation.
	ctlNation.SetIndex_Code( sqlcommittee.NationCode.Text, false);
	layout.CloseGroup();


   layout.CloseColumn();

  tabpage.CloseLayout();
  }

	  /// <summary>
	  /// Builds the Settings tab with three sub-tabs in the order Options, Filter, Notes.
	  /// </summary>
	  public void CreatePage_Settings()
	  {
	  ExtDesk_TabControl tabcontrol;

 	  TabpageSettings = CreateTabPage( "Settings");
	  tabcontrol = TabpageSettings.CreateTabControl();

	  CreatePage_Settings_Options( tabcontrol);
	  CreatePage_Settings_Filter( tabcontrol);	
	  CreatePage_Settings_Notes( tabcontrol);
	  }

	  /// <summary>
	  /// Builds the Filter sub-tab: an apply checkbox and a group of state, city, county, district,
	  /// ward and precinct filter boxes.
	  /// </summary>
	  public void CreatePage_Settings_Filter (ExtDesk_TabControl tabcontrol)
	    {
	    ExtDesk_TabPage tabpage;
	    ExtDesk_Layout layout;

	    tabpage = tabcontrol.CreateTabPage( "Filter");
	    layout = tabpage.OpenLayout();
	    layout.EventHandler_Activity = ActionActivity;

	    // Column 1
	    layout.OpenColumn();

	    ctlApplyFilter = layout.CreateCheckBox( "Apply database filter", 200, sqlcommittee.ApplyCommitteeFilter);
	    layout.x += 20;
	    ctlFilterGroup = layout.OpenGroup( "Database Filter");

	    layout.CreateTextBox( "State", 160, sqlcommittee.FilterState, true);
	    layout.CreateTextBox( "City", 160, sqlcommittee.FilterCity, true);
	    layout.CreateTextBox( "County", 160, sqlcommittee.FilterCounty, true);
	    layout.CreateTextBox( "CD", 160, sqlcommittee.FilterCD, true);
	    layout.CreateTextBox( "SD", 160, sqlcommittee.FilterSD, true);
	    layout.CreateTextBox( "LD", 160, sqlcommittee.FilterLD, true);
	    layout.CreateTextBox( "Ward", 160, sqlcommittee.FilterWard, true);
	    layout.CreateTextBox( "Precinct Code", 160, sqlcommittee.FilterPrecinctCode, true);
	    layout.CreateTextBox( "Precinct Name", 160, sqlcommittee.FilterPrecinctName, true);
	    layout.CloseGroup();

	    layout.CloseColumn();
	    tabpage.CloseLayout();

	    // The filter group starts disabled when the saved flag is off. The handler registered next
	    // keeps the group in step with the checkbox.
	    if (!sqlcommittee.ApplyCommitteeFilter.Data)
	  	ctlFilterGroup.Enabled = false;

	    ctlApplyFilter.RegisterCheckedChanged( OnCheckedChanged_ApplyFilter);
	    }

	  /// <summary>
	  /// Builds the Notes sub-tab, a rich text box docked to fill the page and bound to the
	  /// committee notes.
	  /// </summary>
	  public void CreatePage_Settings_Notes( ExtDesk_TabControl tabcontrol)
	    {
	    ExtDesk_TabPage tabpage;
	    ExtDesk_Layout layout;
	    ExtDesk_RichTextBox rtbNotes;

	    tabpage = tabcontrol.CreateTabPage( "Notes");
	    layout = tabpage.OpenLayout();
	    layout.EventHandler_Activity = ActionActivity;
	    layout.OpenColumn();
	    rtbNotes = layout.CreateRichTextBox( 600, 150, sqlcommittee.Notes);
	    rtbNotes.Dock = DockStyle.Fill;
	    layout.CloseColumn();

	    tabpage.CloseLayout();
	    }

	  /// <summary>
	  /// Builds the Options sub-tab. General options and the thank-you attribute are shown to
	  /// everyone; developers also get internal option flags and gallery and record limits.
	  /// </summary>
	  public void CreatePage_Settings_Options( ExtDesk_TabControl tabcontrol)
	    {
	    ExtDesk_TabPage tabpage;
	    ExtDesk_Layout layout;

	    tabpage = tabcontrol.CreateTabPage( "Options");
	    layout = tabpage.OpenLayout();

	    layout.OpenColumn(210);
	    GroupBox OptionGrp = layout.OpenGroup( "Options");
	    // Widens labels in this group to 195 pixels so the longer captions fit.
	    layout.intLabelWidth = 195;
	    ctlAddressConformMethod = layout.CreateComboBox( "Address Conform Method", 250, 255, sqlcommittee.AddressConformMethod);
	    layout.CreateTextBox( "Spouse", 250, sqlcommittee.Spouse, true);
	    layout.CreateTextBox( "Family", 250, sqlcommittee.Family, true);
	    ctlPollingOn = layout.CreateCheckBox( "Turn Polling On", 200, sqlcommittee.isPollingOn, true);
	    ctlDisplayPoliticalFields = layout.CreateCheckBox( "Display Political Search Fields (affects non-profits only)", 300, sqlcommittee.DisplayPoliticalFields, true);
		ctlHistogramContributionAmount = layout.CreateIntegerBox( "Contribution Histogram Bin Size", 80, sqlcommittee.Histogram_Contribution_Amount);
	    layout.CloseGroup();

	    GroupBox ctSpctOptionGrp = layout.OpenGroup( "Attribute Selection");
	    ctlNoThankYouAttribute = layout.CreateComboBox( "Thank-you-not-needed", 200, 255, sqlcommittee.NoThankYouAttributeId);
	    layout.CloseGroup();
	    layout.SyncWidths( OptionGrp, ctSpctOptionGrp);

	    layout.CloseColumn();

	    // Developers get a second column of internal flags and size limits. The record-limit
	    // caption uses the global voter title.
	    if (context.global.Developer)
	    {
		layout.OpenColumn();
		GroupBox ctCommitteItemsGrp = layout.OpenGroup( "[Internal] Options");
		layout.CreateCheckBox( "[Internal] Allow edit of committee contributions", 280, sqlcommittee.flgCanEditCommitteeContribs);
		ctlHIPAA = layout.CreateCheckBox( "[Internal] Enforce HIPAA safeguards", 280, sqlcommittee.HIPAA, true);
		ctlLargeDatabaseOptimization = layout.CreateCheckBox( "[Internal] Optimize for large database", 280, sqlcommittee.LargeDatabaseOptimization, true);
	   	layout.CreateCheckBox( "[Internal] Use new receipt-system logic", 280, sqlcommittee.UseNewReceiptLogic, true);
		ctlElectIncLimitedVersion = layout.CreateCheckBox( "[Internal] Elect, Inc. Limited Version", 280, sqlcommittee.ElectIncLimitedVersion, true);
		ctlProvideAccessToStateVoterList = layout.CreateCheckBox( "[Internal] Provide state voter list (affects non-profits only)", 320, sqlcommittee.ProvideAccessToStateVoterList, true);
	    	layout.CloseGroup();
		GroupBox ctCommitteeLimitsGrp = layout.OpenGroup( "[Internal] Limits");
		layout.intLabelWidth = 195;
		ctlMaxGalleryAudioSize = layout.CreateIntegerBox( "[Internal] Max Gallery Audio Size", 80, sqlcommittee.MaxGalleryAudioSize);
		ctlMaxGalleryDocumentSize = layout.CreateIntegerBox( "[Internal] Max Gallery Document Size", 80, sqlcommittee.MaxGalleryDocumentSize);
		ctlMaxGalleryImageSize = layout.CreateIntegerBox( "[Internal] Max Gallery Image Size", 80, sqlcommittee.MaxGalleryImageSize);
		ctlMaxGalleryVideoSize = layout.CreateIntegerBox( "[Internal] Max Gallery Video Size", 80, sqlcommittee.MaxGalleryVideoSize);
		ctlMaxVoterRecords = layout.CreateIntegerBox( "[Internal] Max " + context.global.VoterTitle + " Records", 80, sqlcommittee.MaxVoterRecords);
		layout.CloseGroup();
		layout.SyncWidths( ctCommitteItemsGrp, ctCommitteeLimitsGrp);
		layout.CloseColumn();
	    }

		tabpage.CloseLayout();

	    // Address conform choices are added after the layout closes. Id 0 disables conforming, and
	    // the other two ids are the street-direction styles named in their captions.
	    ctlAddressConformMethod.Add( "<Disable Address Conform>", 0);
	    ctlAddressConformMethod.Add( "Street direction on right (123 Main St E)", 46063);
	    ctlAddressConformMethod.Add( "Street direction on left (123 E Main St)", 46639);
	    ctlAddressConformMethod.AutoSizeDropDownWidth();
	    LoadThankYouAttributeList();
	    ctlNoThankYouAttribute.AutoSizeDropDownWidth();
	  }

	  private void LoadTargetedList()
	  {
  	  int                                  I;
	  TrlCore_SqlTable_VoterAttribute      sql;

	  sql = context.global.sqldatabasePrimary.LoadCached_GetAttributes(true);
      ctlTargetedAttribute.BeginUpdate();
	  try
	    {
		ctlTargetedAttribute.Add( "<not selected>", 0);
		for ( I=0; I < sql.dtable.Rows.Count; I++)
		    {
		    sql.GetData(I);
		    if ( sql.IsFolder.Data == false && sql.AttributeName.Text.ToLower().Contains("target"))
		        ctlTargetedAttribute.Add( sql.AttributeName.Text, sql.AttributeId.Data);
		    }
		}
	   finally
	    {
	    ctlTargetedAttribute.EndUpdate();
	    }
	  }

    /// <summary>
    /// ReplaceDelegate for the FEC ID boxes. It copies the box text to the clipboard, shows a
    /// message and returns a fixed disclosure page address in place of the ID.
    /// </summary>
    private string CreateUrlFromFECNumber(string strUrl)
    {
        Clipboard.SetText(strUrl);
        MessageBox.Show("The ID has been copied to your clipboard for quicker pasting into the FEC web site that will open after you click OK.");
        strUrl = "http://www.fec.gov/finance/disclosure/candcmte_info.shtml";
        return strUrl;
    }

    /// <summary>
    /// Shows available text credits with digit grouping and no decimals, colouring them green above
    /// zero and red otherwise.
    /// </summary>
    public void DisplayAvailTexts( int IntParm )
	{
	// The pattern groups thousands, so 1234567 shows as "1,234,567" with the culture's group
	// separator, and 0 shows as "0".
	ctlTextsRemainTextLabel.Text = IntParm.ToString("##,###,##0");

	if( IntParm > 0 )
		ctlTextsRemainTextLabel.ForeColor = Color.DarkGreen;
	    else
		ctlTextsRemainTextLabel.ForeColor = Color.DarkRed;
	}

	/// <summary>
	/// Writes a balance to the billing label using the current culture's currency format.
	/// </summary>
	public void DisplayBalanceForBilling(decimal Dec)
	{
	ctlBalanceRemainBillLabel.Text = Dec.ToString("c");

   	if (sqlcommittee.ServiceBalance.Data > 0)
		ctlBalanceRemainBillLabel.ForeColor = Color.DarkGreen;
	    else
		ctlBalanceRemainBillLabel.ForeColor = Color.DarkRed;
	}

    public void DisplayBalanceForText(decimal Dec)
	{
	ctlBalanceRemainTextLabel.Text = Dec.ToString("c");

   	if (sqlcommittee.ServiceBalance.Data > 0)
		ctlBalanceRemainTextLabel.ForeColor = Color.DarkGreen;
	    else
		ctlBalanceRemainTextLabel.ForeColor = Color.DarkRed;
	}

	/// <summary>
	/// Returns "Create Committee " for a new record and "Update Committee " otherwise, trailing
	/// space included.
	/// </summary>
	public override string GetTransactionDescription()
	  {
	  string strDesc;

	  if (CreateNewFlag)
	      strDesc = "Create ";
	  else
	      strDesc = "Update ";
	  strDesc += "Committee ";

	  return strDesc;
	  }

	/// <summary>
	/// Menu entry point. It takes the context from the sender and opens the card on committee
	/// record 1 as an MDI form with no creating form.
	/// </summary>
	public static   void Launch(
				    object sender,
				    EventArgs eventargs)
 	  {
	  TrlCore_Context context=(TrlCore_Context)(sender.GetContext());
	  ExtDesk_Panel_Card form_custom = new TrlDesk_Card_Committee(context, null);
	  form_custom.RecordID = 1;
	  form_custom.LaunchAsMDIForm( true, null);
	  }

	  /// <summary>
	  /// Fills the special-use event combo from the global event cache.
	  /// </summary>
	  private void LoadEvents()
	  {
	      ctlEvent.BeginUpdate();
	      try
		{
		// Two fixed entries come first: id 0 for no event, and id -1, which
		// OnSelectedIndexChanged_Event treats as a request to reload.
		ctlEvent.Add( "(none)", 0);
		ctlEvent.Add( "(refresh list)", -1);
                TrlCore_SqlTable_Event sqlevent = context.global.GetEvents();
                // LoadSqlTable gets the name, id and hide columns together with the saved event
                // id.
                ctlEvent.LoadSqlTable(sqlevent, sqlevent.EventName, sqlevent.EventId, sqlevent.Hide, sqlcommittee.EventId_Special.Data);
		ctlEvent.AutoSizeDropDownWidth();
		}
	      finally
	      {
	      ctlEvent.EndUpdate();
	      }
	  }

  /// <summary>
  /// Fills the country combo from the global nation table, one item per nation keyed by nation
  /// code.
  /// </summary>
  public void LoadNations()
  {
      int I;
      ExtDesk_ListBoxItem item;

      TrlCore_SqlTable_Nation sql = context.global.GetNations();

      ctlNation.BeginUpdate();
      try
        {
        for (I = 0; I < sql.dtable.Rows.Count; I++)
            {
            sql.GetData(I);

            item = new ExtDesk_ListBoxItem(context, sql.NationName.Text, sql.NationCode.Text);
            // The tag holds the nation's primary division caption. SetNation uses it to relabel
            // the state boxes.
            item.Tag = sql.PrimaryDivision.Text;
            ctlNation.Add(item);
            }
        }
      finally
      {
      ctlNation.EndUpdate();
      }
   }

        /// <summary>
        /// Fills the currency combo with one item per nation, captioned "NationName (CurrencyName)"
        /// and keyed by nation id.
        /// </summary>
        public void LoadNationsCurrency()
        {
            int I;

            TrlCore_SqlTable_Nation sql = context.global.GetNations();

            for (I = 0; I < sql.dtable.Rows.Count; I++)
            {
                sql.GetData(I);

                ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(context, sql.NationName.Text + " (" + sql.CurrencyName.Text + ")", sql.NationId.Data);
                // The tag holds the currency's Unicode hex text, which OnChange_Currency turns
                // into a display character.
                item.Tag = sql.CurrencyUnicodeHex.Text;

                ctlCurrencySymbol.Add( item);
            }
        }

    public void LoadTwilioPhoneNumbers()
    {
    int intI;

    for( intI=0; intI < sqlphonenumber.dtable.Rows.Count; intI++)
       	{
	sqlphonenumber.GetData( intI);
	ctlTwilioPhoneNumber.Add( sqlphonenumber.PhoneNumber.Text, sqlphonenumber.PhoneNumberId.Data);
	}
    }

	/// <summary>
	/// Converts the selected item's hex tag through ExtCore_Char.HexCurrencyUnicodeToString and
	/// shows the result beside the combo.
	/// </summary>
	private void OnChange_Currency(object sender, EventArgs evArgs)
	      {
	      bool isSymbol;
	      string textval = (string)ctlCurrencySymbol.GetTag();
	      ctlCurrencyLabel.Text = ExtCore_Char.HexCurrencyUnicodeToString( context, textval, out isSymbol);
	      }
            
	  /// <summary>
	  /// Shows the selected nation code. For developers it also relabels the state boxes through
	  /// SetNation.
	  /// </summary>
	  private void OnChange_Nation(object sender, EventArgs evArgs)
	      {
	      ctlNationCodeLabel.Text = ctlNation.GetCode();
		if( context.global.Developer == true )
		{
	      		SetNation();
		}
	      }

	  public void OnCheckedChanged_ApplyFilter( object sender, EventArgs evArgs)
	    {
	    if ( ctlApplyFilter.Checked == true)
	        ctlFilterGroup.Enabled = true;
	      else
		ctlFilterGroup.Enabled = false;
	    }

	  public void OnCheckSmtpAuth( object sender, EventArgs evArgs)
	    {
	    if ( ctlSmtpAuth.Checked == true)
		{
    	        ctlSmtpUserName.Enabled = true;
	        ctlSmtpPassWord.Enabled = true;
		}
	      else
		{
    	        ctlSmtpUserName.Enabled = false;
	        ctlSmtpPassWord.Enabled = false;
		}
	    }

	  /// <summary>
	  /// When checked, it locks the SMTP server, port, SSL, authentication and both URL boxes. It
	  /// fills a default server and port if the server is blank, and default credentials if the
	  /// user name is blank, turning authentication on. When unchecked, it unlocks the same boxes
	  /// and clears server, user and password only if they still hold those defaults, so typed
	  /// values survive.
	  /// </summary>
	  public void OnCheckSmtpUseServerSideEmail( object sender, EventArgs evArgs)
	    {
	    if ( ctlSmtpUseServerSideEmail.Checked == true)
		{
		ctlSmtpAuth.Enabled = false;
		ctlSMTPPort.Enabled = false;
		ctlSmtpEnableSsl.Enabled = false;
		ctlSMTPServer.Enabled = false;
		ctlUnsubscibeURL.Enabled = false;
		ctlForwardURL.Enabled = false;
		if (ctlSMTPServer.Text == "")
		    {
		    ctlSMTPServer.Assign( "mail2.host.example");
		    ctlSMTPPort.Assign( "25");
		    }
		if (ctlSmtpUserName.Text == "")
		    {
		    ctlSmtpUserName.Assign( "sharedsender");
		    ctlSmtpPassWord.Assign( "<SMTP_PASSWORD>");
		    // Setting Checked raises OnCheckSmtpAuth, which enables user and password. They are
		    // disabled again just below, so this order matters.
		    ctlSmtpAuth.Checked = true;
		    }
		ctlSmtpUserName.Enabled = false;
		ctlSmtpPassWord.Enabled = false;
		}
	      else
		{
		ctlSmtpAuth.Enabled = true;
		ctlSMTPPort.Enabled = true;
		ctlSmtpEnableSsl.Enabled = true;
		ctlSMTPServer.Enabled = true;
		ctlUnsubscibeURL.Enabled = true;
		ctlForwardURL.Enabled = true;
		// Only the exact default server value is cleared, so a server the user typed in is kept.
		if (ctlSMTPServer.Text == "mail2.host.example")
		    ctlSMTPServer.Assign( "");
		if (ctlSmtpUserName.Text == "sharedsender")
		    {
		    ctlSmtpUserName.Assign( "");
		    ctlSmtpPassWord.Assign( "");
		    ctlSmtpAuth.Checked = false;
		    }
    	        ctlSmtpUserName.Enabled = true;
	        ctlSmtpPassWord.Enabled = true;
		}
	    }

          /// <summary>
          /// Opens the recharge setup dialog on the shared committee table, then reacts to what the
          /// dialog changed.
          /// </summary>
          public void OnClick_ChargeCommunications(object sender, EventArgs evArgs)
            {
            TrlDesk_Compact_CommitteeCardSetupRecharge formpanel;

	    if (sqlcommittee == null)
	       throw new ExtCore_Exception(" sqlcmmt is Null");

   	    formpanel = new TrlDesk_Compact_CommitteeCardSetupRecharge(context, globalDesk.formMain);
	    formpanel.sqlcommittee = sqlcommittee;
  	    formpanel.LaunchAsModalDialog();

	    // The dialog edits the recharge columns directly, without going through this card's bound
	    // controls. If any of them is flagged modified, the save buttons are enabled by hand.
	    if ((sqlcommittee.RechargeEnabled.Modified == true) ||
		(sqlcommittee.RechargeCreditCardId.Modified == true) ||
		(sqlcommittee.RechargeThreshold.Modified == true) ||
		(sqlcommittee.RechargeAmount.Modified == true))
		    {
	    	    Button_Save.Enabled = true;
	      	    Button_SaveAndClose.Enabled = true;
		    }

	    // Balances are re-queried only when the dialog reports that funds were added.
	    if (formpanel.FlgAddedFunds == true)
	         RefreshAvailableBalance();
   	    }



      /// <summary>
      /// Checks the From address domain for mass-email authentication and shows the validator's
      /// message, as an error when validation fails.
      /// </summary>
      public void OnClick_CheckDNSForEmails( object sender, EventArgs evArgs)
	{
	ExtCore_EmailAuthenticationValidator emailAuthValidator = new ExtCore_EmailAuthenticationValidator(context);

	// validate your email auth
	bool validateresult;
	ExtCore_EmailAuthenticationValidator.EmailAuthenticationResult emailauthentication;

	validateresult = emailAuthValidator.ValidateDomainForMassEmail(ctlSmtpFromAddress.Text, "", out emailauthentication);

	// output validate result
	if (!validateresult)
	{
		ExtDesk_MessageBox.DisplayError(this, emailauthentication.Message);
	}
	else
		ExtDesk_MessageBox.DisplayResult(this, emailauthentication.Message);
	}

      /// <summary>
      /// Takes the domain after the single "@" in the From address and opens an external SPF lookup
      /// page for it.
      /// </summary>
      public void OnClick_CheckMxToolBox( object sender, EventArgs evArgs)
      {
      string strAddress;
      string strDomain = "";

      strAddress = ctlSmtpFromAddress.Text;
      if (strAddress.IndexOf("@") > -1)
      {
          string[] arrBrokenUpDomain = strAddress.Split('@');
          if (arrBrokenUpDomain.Length == 2)
              strDomain = arrBrokenUpDomain[1];
      }
      if( strDomain == "" )
	  {
	  MessageBox.Show( "Invalid domain for email address \"" + strAddress + "\"");
	  return;
	  }
      try
          {
	  // The domain is escaped before it is appended to the query string, and the address is passed
	  // to Process.Start.
	  Process.Start("http://mxtoolbox.com/SuperTool.aspx?action=spf%3a"+ Uri.EscapeDataString(strDomain));
	  }
      catch (System.Exception xcp)
	  {
	  // Any launch failure is rethrown as ExtCore_Exception with the original message.
	  throw new ExtCore_Exception("\n\n" + xcp.GetMessage());
	  }
      }

      public void OnClick_CreateHurricanDKIMKey( object sender, EventArgs evArgs)
      {
      string strAddress;
      string strDomain = "";

      strAddress = ctlSmtpFromAddress.Text;
      if (strAddress.IndexOf("@") > -1)
      {
          string[] arrBrokenUpDomain = strAddress.Split('@');
          if (arrBrokenUpDomain.Length == 2)
              strDomain = arrBrokenUpDomain[1];
      }

      if( strDomain == "" )
	  {
	  MessageBox.Show( "Invalid domain for email address \"" + strAddress + "\"");
	  return;
	  }
      try
          {
	  // Shows the fixed selector "tbz" and the domain first, then opens two external DKIM key
	  // generation pages, the first pre-filled with both values.
	  ExtCore_Util.DisplayInformation(context, "Selector: tbz, Key Domain: " + strDomain);
	  Process.Start( "http://www.socketlabs.com/services/dkwiz?"
				+ "key_selector=tbz"
				+ "&key_domain=" + Uri.EscapeDataString(strDomain));
	  Process.Start("http://www.socketlabs.com/domainkey-dkim-generation-wizard/");
	  }
	catch (Exception xcp)
	  {
	  throw new ExtCore_Exception("\n\n" + xcp.GetMessage());
	  }
      }

	  public void OnClick_CreateNewTwilioSubAccount( object sender, EventArgs evArgs)
	    {
	    }

	  public void OnClick_CreateTwilioSubAccount( object sender, EventArgs evArgs)
	    {
	    }

	  /// <summary>
	  /// Callback for the click event of the Find Candidate button.
	  /// </summary>
	  public void OnClick_FindCandidate( object sender, EventArgs evArgs)
	    {
	    // Parses the candidate box into name seeds, lets the user pick a contact, and stores that
	    // contact as the committee's candidate. Contributor types on the old and new contacts are
	    // adjusted inside one audit transaction.
	    ExtCore_SqlConn sqlconn = null;
	    TrlCore_SqlTable_Voter sqlvoter;

	    // Seeds the search dialog from the words already in the candidate box.
	    ActionFindName(ctlCandidateName);
            TrlDesk_Compact_FindVoter findvoterform = new TrlDesk_Compact_FindVoter(context, this);
	    findvoterform.StrFirstName = StrFirstName;
	    findvoterform.StrLastName = StrLastName;
	    findvoterform.LaunchAsModalDialog();
	    // The finally block frees the dialog on every path, including the early return on Cancel.
	    try
		{
	        if( findvoterform.DialogResult == DialogResult.Cancel )
	    	    return;
	    	VoterID = findvoterform.VoterID;
		}
	    finally
		{
		findvoterform.FreeResources();
		}

	    sqlvoter = new TrlCore_SqlTable_Voter(context);
	    sqlvoter.JoinOuter_HomeAddress_IfNormalized();
	    SelectForFind( ref sqlvoter);

	    // The contributor-type updates below share one audit transaction with the commit at the
	    // end. The commit runs even when the dialog returned contact 0.
	    sqlcommittee.BeginAuditTran( ref sqlconn, 0, 0, "Committee Set Candidate");

	    if (VoterID != 0)
	    {
		int     lastcandidate;

	    // Work on the previous candidate happens only when the pick differs from the stored
	    // candidate and a previous candidate exists.
	    if (sqlcommittee.CandidateContactId.Data != VoterID)
		{
		if (sqlcommittee.CandidateContactId.Data != 0)
		    {
		    // A conditional read result of 0 means the previous contact was found. If its
		    // contributor type is 6, it is set back to 1 and saved.
		    lastcandidate = sqlvoter.SqlReadConditional( sqlconn, sqlcommittee.CandidateContactId.Data);
		    if ( lastcandidate == 0)
			{
			if (sqlvoter.ContributorTypeId.Data == 6)
			    {
			    sqlvoter.ContributorTypeId.Data = 1;
			    sqlvoter.SqlUpdate( sqlconn, sqlcommittee.CandidateContactId.Data);
			    }
			}
		    }
		}

	    // The same table object is then read for the new contact, replacing the previous contact's
	    // data.
	    sqlvoter.SqlRead( sqlconn, VoterID);

	    // Candidate info...
	    ctlCandidateName.Text = sqlvoter.FirstName.Text;
	    // The display name joins first, optional middle, last and optional suffix, so Ann, B, Lee,
	    // Jr gives "Ann B Lee, Jr".
	    if( sqlvoter.MiddleName.Text != "" )
	      ctlCandidateName.Text += " " + sqlvoter.MiddleName.Text;
	    ctlCandidateName.Text += " " + sqlvoter.LastName.Text;
	    if( sqlvoter.Suffix.Text != "" )
	      ctlCandidateName.Text += ", " + sqlvoter.Suffix.Text;

	    // The chosen contact gets contributor type 6, saved in the same transaction.
	    sqlvoter.ContributorTypeId.Data = 6;
	    sqlvoter.SqlUpdate( sqlconn, VoterID);

	    ctlCandidateVoterID.Text = VoterID.ToString();

	    // These boxes are read-only and filled in code, so they are flagged modified by hand and
	    // the card is told an update occurred.
	    ctlCandidateName.Modified = true;
	    ctlCandidateVoterID.Modified = true;
	    IndicateUpdateOccurred();
	    }
		  sqlcommittee.CommitAuditTran( ref sqlconn);
	    }


	  public void OnClick_FindCommitteeVoters(Object sender, EventArgs evArgs)
	      {
              ExtDesk_Button buttonclicked = (ExtDesk_Button)sender;
              TrlDesk_Compact_FindVoter findvoterform;
              TrlCore_SqlTable_Voter sqlvoter;

              MessageBox.Show("Button text not set correctly");

              findvoterform = new TrlDesk_Compact_FindVoter(context, this);
              findvoterform.StrFirstName = StrFirstName;
              findvoterform.StrLastName = StrLastName;
              findvoterform.LaunchAsModalDialog();
              try
                  {
                  if (findvoterform.DialogResult == DialogResult.Cancel)
                      return;
                  VoterID = findvoterform.VoterID;
                  }
              finally
                  {
                  findvoterform.FreeResources();
                  }

              sqlvoter = new TrlCore_SqlTable_Voter(context);
              sqlvoter.JoinOuter_HomeAddress_IfNormalized();
              SelectForFind(ref sqlvoter);
              if (VoterID != 0)
                  {
                  sqlvoter.SqlRead( null, VoterID);

                  MessageBox.Show("Button text not set correctly");
                  TabOfficers.layout.BindDisplay();
                  }
	      }

      public void OnClick_MiscellaneousTwilioOperation(object sender, EventArgs evArgs)
      {
      }

      public void OnClick_MoveTwilioPhoneNumber(object sender, EventArgs evArgs)
	{
	}

	/// <summary>
	/// Opens the one-time payment dialog on the committee table. Balances are refreshed only if the
	/// dialog reports a charge.
	/// </summary>
	protected void OnClick_SelfService_OneTimePayment( object sender, EventArgs evArgs)
	    {
	    TrlDesk_Compact_CommitteeCardPayment formpanel;

   	    formpanel = new TrlDesk_Compact_CommitteeCardPayment( context, globalDesk.formMain);
	    formpanel.sqlcommitteexxxx = sqlcommittee;
  	    formpanel.LaunchAsModalDialog();
	    if (formpanel.FlgCharged == true)
		 RefreshAvailableBalance();
	    }
	  /// <summary>
	  /// Opens the text-credit purchase dialog and refreshes balances and credits only if it
	  /// reports a charge. A missing committee table raises an exception first.
	  /// </summary>
	  public void OnClick_SelfService_PurchaseTexts(object sender, EventArgs evArgs)
	    {
	    TrlDesk_Compact_CommitteeSMSPurchase formpanel;

	    if (sqlcommittee == null)
	       throw new ExtCore_Exception(" sqlcmmt is Null");

   	    formpanel = new TrlDesk_Compact_CommitteeSMSPurchase(context, globalDesk.formMain);
	    formpanel.sqlcommittee = sqlcommittee;

  	    formpanel.LaunchAsModalDialog();
	    if (formpanel.FlgCharged == true)
		 RefreshAvailableBalance();
	    }

	  /// <summary>
	  /// Points the text service's callback at this database's handler after three checks.
	  /// </summary>
	  public void OnClick_SetSmsCallback(object sender, EventArgs evArgs)
	    {
		string strReturnVal;
		string strResultCode;
		string strResultMessage;
		ExtCore_XmlElement xmlroot;

	// Refuses while the card has unsaved edits, then asks for confirmation, then requires an
	// existing keyword.
	if( IsUpdated() )
		{
		ExtDesk_Util.DisplayError( this, "Please save committee record before setting SMS keyword.");
		return;
		}
		DialogResult dlgresult = ExtDesk_MessageBox.VerifyIntent( this, "This function will set the callback URL used by CRMText.  Do you wish to proceed?");
		if (dlgresult != DialogResult.OK)
		    return;
	if( sqlcommittee.sqlsmskeyword.Keyword.Text == "")
		{
		ExtDesk_Util.DisplayError( this, "Please create the SMS store first.");
		return;
		}
	    TrlCore_CrmText crmtext = new TrlCore_CrmText(context);
            crmtext.sqlmasterLicense = context.global.GetMasterRecordFromLicense();
  	    crmtext.ClientKeyword = sqlcommittee.sqlsmskeyword.Keyword.Text;

	    // The callback address embeds the committee table's database name, so each database gets
	    // its own handler path.
	    string callbackUrl = "https://service.host.example/"
                                + ((TrlCore_SqlTable)sqlcommittee).sqldatabase.DatabaseNameProperty
                                + "/crmtext.ashx";
	    xmlroot = crmtext.SetCallback(callbackUrl);
	    strResultCode = xmlroot.GetAttributeString("status");
	    // Any status attribute other than the string "200" raises an exception carrying the status
	    // and the message attribute.
	    if( strResultCode != "200")
		{
  	  	strResultMessage = xmlroot.GetAttributeString("message");
		throw new ExtCore_Exception("unable to set callback - status = \""
			 + strResultCode +  ", message = \"" + strResultMessage + "\"");
		}
	    strReturnVal = "The callback URL has been set";
	    ExtCore_Util.DisplayResult( context, this, strReturnVal);
	    }

      public void OnClick_SetSmsKeyword(object sender, EventArgs evArgs)
	    {

	if( IsUpdated() )
		{
		ExtDesk_MessageBox.DisplayError( this, "Please save committee record before setting SMS keyword.");
		return;
		}

	// Refuses while there are unsaved edits, then opens the texting setup dialog with a reference
	// back to this card.
	TrlDesk_Compact_SetupSms setupsmsform = new TrlDesk_Compact_SetupSms( context, this);
	setupsmsform.CardCommittee = this;
  	setupsmsform.LaunchAsModalDialog();
	}

	public override void OnClickMetrics_LaunchNew( object sender, EventArgs evArgs)
	   {
	   TrlDesk_Compact_CommitteeMetrics.LaunchNew_Process( context, this);
	   }
	/// <summary>
	/// Predefined and saved metrics both go through Launch and differ only in the boolean passed.
	/// </summary>
	public override void OnClickMetrics_LaunchPredefined( object sender, EventArgs evArgs)
	   {
	   TrlDesk_Compact_CommitteeMetrics.Launch( context, this, true);
	   }
	public override void OnClickMetrics_LaunchSaved( object sender, EventArgs evArgs)
	   {
	   TrlDesk_Compact_CommitteeMetrics.Launch( context, this, false);
	   }
	  /// <summary>
	  /// Keeps candidate and organization controls consistent with the chosen committee type id.
	  /// </summary>
	  public void OnCommitteeTypeChanged(
                            object sender, EventArgs evArgs)
	  {
  	  int    intCmmtTypeId;

	  // Example: switching to type 5 while a candidate is stored skips the first branch and clears
	  // the candidate name and id through the else-if. It then enables organization type and
	  // leadership PAC. Party type is disabled because the id is not 4.
	  intCmmtTypeId = ctlCommitteeType.GetId();

	  // Individual, Office Holder, Campaign Co.
	  if (intCmmtTypeId >= 1 && intCmmtTypeId <= 3)
	    {
		// Types 1 to 3 clear and lock organization type and leadership PAC, and ask for a
		// candidate when the candidate id box shows "0".
		if (context.global.ApplMode == ApplModeDefault || context.global.ApplMode == ApplModeDeuterium)
		{
		    ctlOrganizationType.SetIndex_Id(-1);
		    ctlflgLeadershipPAC.Checked = false;
		    ctlOrganizationType.Enabled = false;
		    ctlflgLeadershipPAC.Enabled = false;

		    // Displays a Warning if the Candidate name is not set
		    if (ctlCandidateVoterID.Text == "0")
		        MessageBox.Show("Select a Candidate");
		}
	    }
	  else if (sqlcommittee.CandidateContactId.Data > 0)
		{
		    // Any other type drops a stored candidate: the name box is blanked and flagged
		    // modified, and the id is reset through AssignNullIfZero(0).
		    ExtCore_Util.DisplayInformation( context, this, "Changing Candidate ID to 0 and Candidate Name to Blank");
		    if( ctlCandidateName != null )
		    {
		        ctlCandidateName.Text = "";
		        ctlCandidateName.Modified = true;
		    }
		    sqlcommittee.CandidateContactId.AssignNullIfZero(0);
		}

	  // Types 5 and 6 unlock organization type and leadership PAC in the two application modes.
	  if (intCmmtTypeId == 5 || intCmmtTypeId == 6)
	    {
		if (context.global.ApplMode == ApplModeDefault || context.global.ApplMode == ApplModeDeuterium)
		{
		    ctlOrganizationType.Enabled = true;
		    ctlflgLeadershipPAC.Enabled = true;
		}
	    }

	  // Party type is editable only for type 4 and locked for all other types in those modes.
	  if (intCmmtTypeId == 4)
	    {
		if (context.global.ApplMode == ApplModeDefault || context.global.ApplMode == ApplModeDeuterium)
		{
		    ctlPartyType.Enabled = true;
		}
	    }
	  else if (context.global.ApplMode == ApplModeDefault || context.global.ApplMode == ApplModeDeuterium)
	    {
		    ctlPartyType.Enabled = false;
	    }
        }  

      private void OnKeyUpCommitteeID( object sender, KeyEventArgs keyeventargs)
      {
     // The caret position is saved because replacing the Text below would move the caret to the
     // start.
     int sstart = ctlCmmtTextBox.SelectionStart;

          string strCmmt;

          strCmmt = ctlCmmtTextBox.Text.Trim();

          if (strCmmt.Length == 0)
              return;
          // The ID check depends on office sought, so an empty office selection stops here with a
          // message.
          if (ctlOfficeSought.SelectedIndex < 0)
          {
              MessageBox.Show("You need to select office sought before entering Committee ID.");
              return;
          }

          int intId;
          intId = ctlOfficeSought.GetId();
		  
          switch (intId)
           {
              case 10518:   // U.S., Senator
              case 10519:   // U.S., Representative
              case 10526:   // U.S., President
              case 11467:   // Federal party committees
              case 11468:
              case 11469:
              case 11470:
              case 11471:
              case 11472:
              case 11473:

                  // For the federal offices and party committees listed above, an ID longer than 9
                  // characters is rejected and the box cleared. For example, a 10-character entry
                  // is cleared while "C00123456" is kept.
                  if (strCmmt.Length > 9)
                  {
                      MessageBox.Show("( " + strCmmt + " ) is an invalid Filer ID number for ( " + ctlOfficeSought.Text + " ).");
                      ctlCmmtTextBox.Text = "";
                  }
                  break;
              default:
                  break;
          }

          // Upper-cases the text in place and restores the caret, so typing "c00" shows "C00" with
          // the caret still at the end.
          ctlCmmtTextBox.Focus();
          ctlCmmtTextBox.Text = ctlCmmtTextBox.Text.ToUpper();
	 ctlCmmtTextBox.SelectionStart = sstart ;
      }

      private void OnKeyUpFromEmailAddress( object sender, KeyEventArgs keyeventargs)
      {
	  ValidateFromEmailAddress();
      }

      /// <summary>
      /// Fills the committee's blank city or state from the zip code table when focus leaves the
      /// zip box.
      /// </summary>
      private void OnLeave_ZipCode(object sender, EventArgs eventargs)
      {
      TrlCore_SqlTable_ZipCode         sqlzipcode;

      sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
      sqlzipcode.SelectColumn( sqlzipcode.City);
      sqlzipcode.SelectColumn( sqlzipcode.State);
      sqlzipcode.SelectColumn( sqlzipcode.County);

      // The lookup runs only when city or state is empty; filled fields are never overwritten.
      if ( ctlCity.Text == "" || ctlState.Text == "")
	  {
	  string strZipCode;
	  int intReadResult;

	  // Only the first 5 characters are looked up, so "12345-6789" is read as "12345".
	  strZipCode = ExtCore_String.Truncate( context, ctlZipCode.Text, 5);
	  sqlzipcode.DoEvents = false;
	  sqlzipcode.Conditional = true;
	  intReadResult = sqlzipcode.Read(strZipCode);
	  sqlzipcode.Conditional = false;
	  // A result of 0 means a zip row was found. Only blank fields are filled, and a country is
	  // set to US only when none is selected.
	  if (intReadResult == 0)
	      {
	      if( ctlCity.Text.Trim() == "")
	          ctlCity.Assign( sqlzipcode.City.Text);
	      if( ctlState.Text.Trim() == "")
	          ctlState.Assign( sqlzipcode.State.Text);
		  if( ctlNation.SelectedIndex == -1 )
		  {
		       ctlNation.SetIndex_Code("US", false);
		  }
	      }
	  }
      }

      public void OnLeaveFromEmailAddress( object sender, EventArgs evArgs)
      {
	  ValidateFromEmailAddress();
      }

      public void OnOfficeSoughtChanged( object sender, EventArgs evArgs)
      {
          // Ignored while the card is initializing, so filling and selecting the combo does not
          // run it.
          if (Initializing == true)
	      return;
	  
	  if (context.global.ApplMode == ApplModeDefault || context.global.ApplMode == ApplModeDeuterium)
	      SetRepresentingControls();
      }

        /// <summary>
        /// Rebuilds the event list when the "(refresh list)" entry (id -1) is chosen.
        /// </summary>
        private void OnSelectedIndexChanged_Event(object sender, EventArgs args)
        {
            // Clearing the items leaves no selection, which arrives here with index -1 and is
            // ignored.
            if (ctlEvent.SelectedIndex == -1)
                return;

            if (ctlEvent.GetId() == -1)
            {
                ctlEvent.Items.Clear();
                context.global.ClearEventCache();
                LoadEvents();
                // Selecting index 0, the "(none)" entry with id 0, raises this handler again but
                // falls through without another reload.
                ctlEvent.SelectedIndex = 0;
                ctlEvent.AutoSizeDropDownWidth();
                MessageBox.Show("The events list has been refreshed.");
            }
        }

    // ------------------------------
    // OnUpdate()
    // Called when part of the related committee grid
    // gets updated...
    // ------------------------------
    public void OnUpdate()
	{
	// Marks bound data as changed and refreshes the toolbar button states. Update_After clears the
	// flag after saving.
	BoundControlsUpdated = true;
	SetControlButtonsEnableState();
	}

  /// <summary>
  /// Builds the main panel and then every tab, in the order the tabs appear. It ends by setting the
  /// window title and the SMTP controls' enabled state.
  /// </summary>
  protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {
      layout.EventHandler_Activity = ActionActivity;

      ExtDesk_GroupBox CommitteeInfoGrp, PhoneGrp;
      ExtDesk_TextBox txtctTwilioPhoneNumber;
      string strCommitteeLabel = context.global.GetCommitteeLabel();

      // Column 1
      layout.OpenSection();
      layout.OpenColumn();
      CommitteeInfoGrp = layout.OpenGroup(strCommitteeLabel + " Information");
      ctlName = layout.CreateTextBox("Name", 250, sqlcommittee.CommitteeName, true);
	  // Non-developers cannot rename committee record 1.
	  if (!context.global.Developer)
	  {
	      if (sqlcommittee.CommitteeId.Data == 1)
		  ctlName.Enabled = false;
	  }
      layout.CreateTextBox("Address", 250, sqlcommittee.Address1, true);
      layout.CreateTextBox(" ", 250, sqlcommittee.Address2, true);
      ctlCity = layout.CreateTextBox("City", 250, sqlcommittee.City, true);
      ctlState = layout.CreateTextBox_SmartLabel(context.globalLabel.General_State, 250, sqlcommittee.State, true);
	ctlState.ctlLabel.AutoEllipsis = true;
      ctlZipCode = layout.CreateTextBox_SmartLabel(context.globalLabel.General_Zip, 250, sqlcommittee.ZipCode, true);
      // Leaving the zip box may fill city, state and country; see OnLeave_ZipCode.
      ctlZipCode.RegisterLeave(OnLeave_ZipCode);

	  // Close Column 1
      layout.CloseGroup();

      // Column 1
      layout.CloseColumn();

      // Column 2
      layout.OpenColumn();
      PhoneGrp = layout.OpenGroup(strCommitteeLabel + " Continued");
      layout.CreatePhoneBox("Phone", 100, sqlcommittee.Phone);
      layout.CreatePhoneBox("Fax", 100, sqlcommittee.Fax);
      layout.CreateTextBox_Url("Web Site", 250, sqlcommittee.WebSite);
      layout.CreateTextBox_Url("Alt Web Site", 250, sqlcommittee.AltWebSite);
      layout.CreateTextBox_MailTo("E-Mail", 250, sqlcommittee.EMail);
      layout.CreateDateTimePicker("Date Organized", 100, sqlcommittee.DateOrganized);
      // The bank account combo is filled and set to the saved account by
      // PrepareControls_GetBankAccounts.
      ctlAccount = layout.CreateComboBox("Bank Account", 190, 100, sqlcommittee.AccountId);
      PrepareControls_GetBankAccounts();
      layout.y += 20;
	  if (context.global.Developer)
          txtctTwilioPhoneNumber = layout.CreateTextBox("[Internal] Cust. ID", 190, sqlcommittee.InternalCustomerId, true);

      // Close Column 2
      layout.CloseGroup();

      // Column 2
      layout.CloseColumn();
	  
	  layout.CloseSection();

	  // Makes both group boxes the same height.
	  layout.SyncHeights( CommitteeInfoGrp, PhoneGrp);

      // Developers get Billing Overview and a Communications tab with Email as a sub-tab. Everyone
      // else gets a top-level Email tab. Both paths create the SMTP controls used at the end of
      // this method.
      if (context.global.Developer)
      {
          CreatePage_BillingOverview();
          CreatePage_Communications();
      }
      else
          CreatePage_Communications_EmailSettings();

      // Tab order follows these calls. Officers and itemized levels are added only in the two
      // application modes.
      CreatePage_Representing();
      CreatePage_RelatedCommittees();
      CreatePage_DisclosureSettings();

      if (context.global.ApplMode == ApplModeDefault || context.global.ApplMode == ApplModeDeuterium)
      {
          TabOfficers = CreatePage_Officers();
          CreatePage_ReportingItemizedDetailLevels();
      }
      CreatePage_Dates();
      CreatePage_Settings();

	  // Sets the starting enabled state of the jurisdiction boxes from the saved office sought.
	  if (context.global.ApplMode == ApplModeDefault || context.global.ApplMode == ApplModeDeuterium)
	      SetRepresentingControls();

	  PrepareControls_Offices();
	  // Record id 0 means a new committee, which gets a create title. Otherwise the title is the
	  // committee name with its id in parentheses.
	  if (sqlcommittee.RecordID == 0)
	      Text = "Create New Committee Card";
	    else
	      Text = sqlcommittee.CommitteeName.Text + " (" + sqlcommittee.RecordID.ToString() + ") Committee Card";

	  // Applies the saved server-side email flag to the SMTP controls. Later toggles go through
	  // OnCheckSmtpUseServerSideEmail.
	  if( sqlcommittee.SmtpUseServerSideEmail.Data == true)
		{
		ctlSmtpAuth.Enabled = false;
		ctlSMTPPort.Enabled = false;
		ctlSmtpEnableSsl.Enabled = false;
		ctlSMTPServer.Enabled = false;
    	ctlSmtpUserName.Enabled = false;
	    ctlSmtpPassWord.Enabled = false;
		ctlUnsubscibeURL.Enabled = false;
		ctlForwardURL.Enabled = false;
		}
	   	else
		{
		ctlSmtpAuth.Enabled = true;
		ctlSMTPPort.Enabled = true;
		ctlSmtpEnableSsl.Enabled = true;
		ctlSMTPServer.Enabled = true;
    	ctlSmtpUserName.Enabled = true;
	    ctlSmtpPassWord.Enabled = true;
		ctlUnsubscibeURL.Enabled = true;
		ctlForwardURL.Enabled = true;
		}
	   
  }

  /// <summary>
  /// Fills the thank-you attribute combo from the cached attribute list, after a "&lt;not
  /// selected&gt;" entry with id 0.
  /// </summary>
  private void LoadThankYouAttributeList()
  {
  int                                  I;
  TrlCore_SqlTable_VoterAttribute      sql;

  sql = context.global.sqldatabasePrimary.LoadCached_GetAttributes(true);

  ctlNoThankYouAttribute.BeginUpdate();
  try
    {
    ctlNoThankYouAttribute.Add( "<not selected>", 0);
    for ( I=0; I < sql.dtable.Rows.Count; I++)
	{
	sql.GetData(I);
	// Keeps only non-folder attributes whose name contains "thank" in any case, so "Thank You
	// Sent" is listed and a folder named "Thanks" is not.
	if( sql.IsFolder.Data == false && sql.AttributeName.Text.ToLower().Contains("thank"))
	    ctlNoThankYouAttribute.Add( sql.AttributeName.Text, sql.AttributeId.Data);
	}
       }
    finally
    {
    ctlNoThankYouAttribute.EndUpdate();
    }
  }

  /// <summary>
  /// Adds each global election name to the given combo, using its array index as the item id, and
  /// returns the same combo.
  /// </summary>
  public ExtDesk_ComboBox PrepareControls_Election( ExtDesk_ComboBox TempctlElection)
  {
      int I;
      string name;

      // Starts at index 1 and skips null slots. For example, names {x, "A", null, "B"} give items
      // A with id 1 and B with id 3.
      for (I = 1; I < context.global.Elections.Length; I++)
      {
          name = context.global.Elections[I];
          if (name == null)
              continue;
          TempctlElection.Add(name, I);
      }
      TempctlElection.SelectedIndex = TempctlElection.FindIndex_Id(sqlcommittee.ElectionId.Data);
      return TempctlElection;
  }
	    
	    
    /// <summary>
    /// Reloads the account table and lists each account by bank name and account id, then selects
    /// the saved account.
    /// </summary>
    public void PrepareControls_GetBankAccounts()
    {
    int intI;

    sqlaccount.SqlClear();
    sqlaccount.SqlLoad();
    for( intI=0; intI < sqlaccount.dtable.Rows.Count; intI++)
	{
	sqlaccount.GetData( intI);
	ctlAccount.Add( sqlaccount.BankName.Text, sqlaccount.AccountId.Data);
	}
    if (sqlaccount != null)
	{
    	ctlAccount.SetIndex_Id(sqlcommittee.AccountId.Data);
	}
}
    public void PrepareControls_Offices()
    {
    }

    /// <summary>
    /// Fills the office-sought combo from a fixed list chosen by the global nation code, selects
    /// the saved office and then wires the change handler.
    /// </summary>
    public void PrepareControls_OfficeSought()
    {
    ctlOfficeSought.BeginUpdate();
    try
      {
	// Nation code IE gets four offices; every other code gets the long list below.
	switch( context.global.NationCode)
	  {
	  case "IE":
	    ctlOfficeSought.Add( "Councillor", 8450);
	    ctlOfficeSought.Add( "TD", 8448);
	    ctlOfficeSought.Add( "Senator", 8449);
	    ctlOfficeSought.Add( "President", 8484);
	    break;
	  default:
	    ctlOfficeSought.Add( "City, Commissioner", 51351);
	    ctlOfficeSought.Add( "City, Controller", 51352);
	    ctlOfficeSought.Add( "City, Council Member", 10525);
	    ctlOfficeSought.Add( "City, Mayor", 10521);
	    ctlOfficeSought.Add( "City, Police Chief", 46341);
	    // County offices use the global county label as their caption prefix.
	    ctlOfficeSought.Add( context.globalLabel.Address_County.Label + ", Commissioner(Supervisor)", 10522);
	    ctlOfficeSought.Add( context.globalLabel.Address_County.Label + ", Council", 45612);
	    ctlOfficeSought.Add( context.globalLabel.Address_County.Label + ", President", 49159);
	    ctlOfficeSought.Add( "State, Attorney General", 10530);
	    ctlOfficeSought.Add( "State, Auditor", 10532);
	    ctlOfficeSought.Add( "State, Commissioner of Agriculture", 44114);
	    ctlOfficeSought.Add( "State, Governor", 10520);
	    ctlOfficeSought.Add( "State, Lieutenant Governor", 51345);
	    ctlOfficeSought.Add( "State, Representative", 10524);
	    ctlOfficeSought.Add( "State, Secretary", 10531);
	    ctlOfficeSought.Add( "State, Senator", 10523);
	    ctlOfficeSought.Add( "State, Treasurer", 10533);
	    ctlOfficeSought.Add( "State, Supreme Court Justice", 10536);
	    ctlOfficeSought.Add( "State, Ballot Question", 43311);
	    ctlOfficeSought.Add( "State, Slate Mailer", 45118);
	    ctlOfficeSought.Add( "U.S., Representative", 10519);
	    ctlOfficeSought.Add( "U.S., Senator", 10518);
	    ctlOfficeSought.Add( "U.S., President", 10526);
	    ctlOfficeSought.Add( "Other, Assessor", 100002);
	    ctlOfficeSought.Add( "Other, Board of Education Member", 10528);
	    ctlOfficeSought.Add( "Other, Clerk of Court", 100001);
	    ctlOfficeSought.Add( "Other, Clerk of Quarter Sessions", 51354);
	    ctlOfficeSought.Add( "Other, District Attorney", 51168);
	    ctlOfficeSought.Add( "Other, Judge of Common Pleas", 51348);
	    ctlOfficeSought.Add( "Other, Judge of Commonwealth Court", 51347);
	    ctlOfficeSought.Add( "Other, Judge of Municipal Court", 51349);
	    ctlOfficeSought.Add( "Other, Judge of Superior Court", 51346);
	    ctlOfficeSought.Add( "Other, Judge of Traffic Court", 51350);
	    ctlOfficeSought.Add( "Other, Judge", 42327);
	    ctlOfficeSought.Add( "Other, Library Board Member", 10527);
	    ctlOfficeSought.Add( "Other, Park Board Member", 10529);
	    ctlOfficeSought.Add( "Other, Register of Wills", 51353);
	    ctlOfficeSought.Add( "Other, Sheriff", 47979);
	    // Federal Party, Other than Presidential, in "party" section
	    ctlOfficeSought.Add( "Federal, National Party Committee", 11467);
	    ctlOfficeSought.Add( "Federal, House Party Committee", 11468);
	    ctlOfficeSought.Add( "Federal, Senate Party Committee", 11469);
	    ctlOfficeSought.Add( "Federal, Separate Segregated Funds", 11470);
	    ctlOfficeSought.Add( "Federal, Non-Connected Committee", 11471);
	    ctlOfficeSought.Add( "Federal, State Party Committee", 11472);
	    ctlOfficeSought.Add( "Federal, Local Party Committee", 11473);
	    // Non-Federal Party, in "party" section
	    ctlOfficeSought.Add( "Non-Federal, House Party Committee", 44398);
	    ctlOfficeSought.Add( "Non-Federal, Senate Party Committee", 44401);
	    ctlOfficeSought.Add( "Non-Federal, Separate Segregated Funds", 44402);
	    ctlOfficeSought.Add( "Non-Federal, Non-Connected Committee", 44400);
	    ctlOfficeSought.Add( "Non-Federal, State Party Committee", 44403);
	    ctlOfficeSought.Add( "Non-Federal, Local Party Committee", 44399);
	    break;
	  }
      }
    finally
    {
    ctlOfficeSought.EndUpdate();
    }

    // The handler is registered after the saved office is selected, so that selection does not
    // call SetRepresentingControls here.
    ctlOfficeSought.SelectedIndex = ctlOfficeSought.FindIndex_Id(sqlcommittee.OfficeSought.Data);
    ctlOfficeSought.RegisterSelectedIndexChanged( OnOfficeSoughtChanged); 
    }

  /// <summary>
  /// Loads committee types into the combo with id and code; the combo binds to CommitteeTypeId.
  /// </summary>
  public void PrepareControls_CommitteeType()
    {
    sqlcommitteetype.SqlLoad();
    for ( int I=0; I < sqlcommitteetype.dtable.Rows.Count; I++)
	{
	sqlcommitteetype.GetData(I);
	ctlCommitteeType.Add(sqlcommitteetype.CommitteeType.Text, sqlcommitteetype.CommitteeTypeId.Data, sqlcommitteetype.CommitteeTypeCode.Text);
	}
    }

    public void PrepareControls_OrganizationType()
    {
      ctlOrganizationType.Add("Corporation", "C");
      ctlOrganizationType.Add("Trade Association", "T");
      ctlOrganizationType.Add("Labor Organization", "L");
      ctlOrganizationType.Add("Membership Organization", "M");
      ctlOrganizationType.Add("Cooperative", "V");
      ctlOrganizationType.Add("Corporation w/o Capital Stock", "W");
    }

    /// <summary>
    /// Loads party types keyed by code, then selects the saved party code.
    /// </summary>
    public void PrepareControls_PartyTypes()
    {
    int intI;

    sqlpartytype.SqlLoad();
    for( intI=0; intI < sqlpartytype.dtable.Rows.Count; intI++)
      {
	  sqlpartytype.GetData( intI);
	  ctlPartyCode.Add(sqlpartytype.PartyType.Text, sqlpartytype.PartyTypeCode.Text);
      }
      ctlPartyCode.SelectedIndex = ctlPartyCode.FindIndex_Code(sqlcommittee.PartyCommitteePartyTypeCode.Text, false);
    }

    /// <summary>
    /// Loads time zone display names keyed by time zone id.
    /// </summary>
    public void PrepareControls_TimeZones()
    {
          sqltimezone.SelectColumn(sqltimezone.TimeZoneDisplayName);
          sqltimezone.SelectColumn(sqltimezone.TimeZoneId);
          sqltimezone.SqlLoad();

          ctlUTCSelect.BeginUpdate();
          try
            {
            for (int I = 0; I < sqltimezone.dtable.Rows.Count; I++)
            {
                sqltimezone.GetData(I);
                ctlUTCSelect.Add(sqltimezone.TimeZoneDisplayName.Text, sqltimezone.TimeZoneId.Data);
            }
	}
        finally
	{
	ctlUTCSelect.EndUpdate();
	}
    }

  protected override void PrepareControlsAfterBind()
  {
  }

	  public override void PrepareMenu_Edit(
				    ExtDesk_ToolStripDropDownButton menuedit,
				    ExtDesk_ToolStripMenuItem menueditinternalsi)
	    {
	    }
	  /// <summary>
	  /// Developers get two internal File menu entries for telephony operations.
	  /// </summary>
	  public override void PrepareMenu_File(
				    ExtDesk_ToolStripDropDownButton menufile,
				    ExtDesk_ToolStripMenuItem menufileinternalsi)
	    {
            if (context.global.Developer)
                {
                menufileinternalsi.Add("[Internal] Create Twilio account",
                    "Create Twilio account in order to support telephone and texting features", ExtDesk_Icon.telephone_16,
                    OnClick_CreateTwilioSubAccount);
                menufileinternalsi.Add("[Internal] Miscellanous ad-hoc Twilio operation",
                    "See TrlDesk_Card_Committee.OnClick/MiscellaneousTwilioOperation method", ExtDesk_Icon.telephone_16, OnClick_MiscellaneousTwilioOperation);
                }
	    }

  /// <summary>
  /// Creates the grids and, for a non-zero id, reads the committee and all its child tables in one
  /// grouped query. It returns 1 when the committee does not exist and 0 otherwise.
  /// </summary>
  public override int Read( int intId)
  {
// Related-committee rows are joined to the child committee's name and the relationship description
// shown in the grid.
sqlcommitteerelated.Join_ChildCommittee();
sqlcommitteerelated.JoinOuter_CommitteeRelationship();

sqlcommitteerelated.SelectColumn( sqlcommitteerelated.Id);
sqlcommitteerelated.SelectColumn( sqlcommitteerelated.ParentCommitteeId);
sqlcommitteerelated.SelectColumn( sqlcommitteerelated.RelatedChildCommitteeId);
sqlcommitteerelated.SelectColumn( sqlcommitteerelated.CommitteeRelationshipId);
sqlcommitteerelated.SelectColumn( sqlcommitteerelated.sqlcommitteeChild.CommitteeName);
sqlcommitteerelated.SelectColumn( sqlcommitteerelated.sqlcommitteerelationship.RelationshipDescription);
sqlcommitteerelated.CreateDataTable();

  // Initialize states...
                   GridPhoneNumber = new TrlDesk_DataGridUnit_PhoneNumber( context);
                   // The grids are created before the zero-id return, so a new record still has
                   // the grids that the billing and phone pages place.
                   GridPhoneNumber.Prepare();
		   GridPhoneNumber.FrmCmmt = this;
		   // The card's phone, invoice and payment table fields become the grids' own tables, so
		   // the grouped reads below fill the grids directly.
		   sqlphonenumber = GridPhoneNumber.sqlphonenumber;
                   GridServiceInvoice = new TrlDesk_DataGridUnit_ServiceInvoice( context);
                   GridServiceInvoice.Prepare();
		   sqlserviceinvoice = GridServiceInvoice.sqlserviceinvoice;
                   GridServicePayment = new TrlDesk_DataGridUnit_ServicePayment( context);
                   GridServicePayment.Prepare();
		   sqlservicepayment = GridServicePayment.sqlservicepayment;

	    // Id 0 means a new committee: nothing is read and 0 is returned.
	    if ( intId == 0 )
	        return 0;


	// The committee row and four child row sets are read in one group, all bound to the same
	// integer id parameter.
	base.SqlGroupOpen();
	  ExtCore_SqlParm sqlparm;

	  sqlparm  = base.SqlGroupAddParm_Integer( intId);
	  base.SqlGroupRead(
			    (ExtCore_SqlTable)sqlcommittee,
			    sqlcommittee.SelectID_New(sqlparm));
      base.SqlGroupRead((ExtCore_SqlTable) sqlcommitteerelated, sqlcommitteerelated.SelectRowsForParentCommittee(sqlparm));
      ((ExtCore_SqlTable) sqlphonenumber).SetOrder(sqlphonenumber.PhoneNumber);
      // Phone numbers come back ordered by number, as set on the line above.
      base.SqlGroupRead((ExtCore_SqlTable) sqlphonenumber, sqlphonenumber.SelectRowsForCommittee(sqlparm));
      base.SqlGroupRead((ExtCore_SqlTable) sqlservicepayment, sqlservicepayment.SelectRowsForCommittee( sqlparm));
      base.SqlGroupRead((ExtCore_SqlTable) sqlserviceinvoice, sqlserviceinvoice.SelectRowsForCommittee( sqlparm));
	base.SqlGroupClose();

	  // RecordID is taken from the committee id that was read.
	  sqlcommittee.RecordID = sqlcommittee.CommitteeId.Data;

      int rstatus = 0;
      // An empty result shows a message and returns 1.
      if (((ExtCore_SqlTable) sqlcommittee).dtable.Rows.Count == 0)
	  {
	  MessageBox.Show("Committee number " + intId.ToString() + " not found.");
	  rstatus = 1;
	  }

      return rstatus;
  }

  public override void Read_After()
  {
  }

      /// <summary>
      /// Re-queries the committee's balance, invoice and payment totals and available texts, then
      /// updates the billing and text labels.
      /// </summary>
      public void RefreshAvailableBalance()
        {
        int valid;
        TrlCore_SqlTable_Committee  sqlservpurchase;

        // A separate table object is used so the card's loaded committee row and its modified
        // flags are left untouched.
        sqlservpurchase = new TrlCore_SqlTable_Committee(context);
        sqlservpurchase.SelectColumn(sqlservpurchase.ServiceBalance);
        sqlservpurchase.SelectColumn(sqlservpurchase.CommitteeId);
        sqlservpurchase.SelectColumn(sqlservpurchase.ServiceInvoiceTotal);
        sqlservpurchase.SelectColumn(sqlservpurchase.ServicePaymentTotal);
        sqlservpurchase.SelectColumn(sqlservpurchase.SmsAvailable);
        // Filters on the card's committee id, so exactly one row is expected.
        sqlservpurchase.AltWhere(sqlservpurchase.CommitteeId, "=", sqlcommittee.CommitteeId.Data);
        sqlservpurchase.Clear();
        sqlservpurchase.SqlLoad();
        // No row or a failed GetData raises an exception instead of showing stale values.
        if (sqlservpurchase.dtable.Rows.Count == 0)
	    throw new ExtCore_Exception("Problems refreshing self service balance - zero rows returned. Contact SybeTro.");
        valid = sqlservpurchase.GetData(0);
        if (valid != 0)
	    throw new ExtCore_Exception("Problems refreshing self service balance - anable to obtain data. Contact SybeTro.");
        DisplayBalanceForBilling(sqlservpurchase.ServiceBalance.Data);
        DisplayBalanceForText(sqlservpurchase.ServiceBalance.Data);
        DisplayAvailTexts( sqlservpurchase.SmsAvailable.Data);
        sqlservpurchase = null;
        }

    /// <summary>
    /// Chooses the contact columns the officer and candidate pickers read: name parts, home
    /// address, phones, employer, filer ids and ContributorTypeId, which OnClick_FindCandidate
    /// updates.
    /// </summary>
    public void SelectForFind( ref TrlCore_SqlTable_Voter sqlvoter)
    {
    sqlvoter.SelectColumn( sqlvoter.ContactId);
    sqlvoter.SelectColumn( sqlvoter.LastName);
    sqlvoter.SelectColumn( sqlvoter.FirstName);
    sqlvoter.SelectColumn( sqlvoter.MiddleName);
    sqlvoter.SelectColumn( sqlvoter.sqladdressHome.Street);
    sqlvoter.SelectColumn( sqlvoter.sqladdressHome.Street2);
    sqlvoter.SelectColumn( sqlvoter.sqladdressHome.City);
    sqlvoter.SelectColumn( sqlvoter.sqladdressHome.State);
    sqlvoter.SelectColumn( sqlvoter.sqladdressHome.ZipCode);
    sqlvoter.SelectColumn( sqlvoter.sqladdressHome.County);
    sqlvoter.SelectColumn( sqlvoter.sqladdressHome.Street3);                    
    sqlvoter.SelectColumn( sqlvoter.Title);                    
    sqlvoter.SelectColumn( sqlvoter.Suffix);                    
    sqlvoter.SelectColumn( sqlvoter.Occupation);     
    sqlvoter.SelectColumn( sqlvoter.PhoneBus);     
    sqlvoter.SelectColumn( sqlvoter.PhoneHome);                   
    sqlvoter.SelectColumn( sqlvoter.Employer);
    sqlvoter.SelectColumn( sqlvoter.NickName); 
    sqlvoter.SelectColumn( sqlvoter.ContributorTypeId); 
    sqlvoter.SelectColumn( sqlvoter.EntityFilerId);
    sqlvoter.SelectColumn( sqlvoter.CandidateXid);
    }

  /// <summary>
  /// Lets the user pick a contact and copies its name, home address and business phone into the
  /// agent/assistant treasurer columns. The name is first plus last only.
  /// </summary>
  public void SetAsstTreasurer(object sender, EventArgs evArgs)
    {
    TrlCore_SqlTable_Voter sqlvoter;

    TrlDesk_Compact_FindVoter findvoterform = new TrlDesk_Compact_FindVoter(context, this);
    findvoterform.StrFirstName = StrFirstName;
    findvoterform.StrLastName = StrLastName;
    findvoterform.LaunchAsModalDialog();
    try
        {
        if (findvoterform.DialogResult == DialogResult.Cancel)
            return;
        VoterID = findvoterform.VoterID;
        }
    finally
        {
        findvoterform.FreeResources();
        }

    sqlvoter = new TrlCore_SqlTable_Voter(context);
    sqlvoter.JoinOuter_HomeAddress_IfNormalized();
    SelectForFind( ref sqlvoter);

    if( VoterID != 0 )
	sqlvoter.SqlRead( null, VoterID);

    // The values go into the committee columns, not the boxes. Each is then flagged modified so
    // the save includes it.
    sqlcommittee.AsstTreasurerName.Text = sqlvoter.FirstName.Text + " "
		+ sqlvoter.LastName.Text;
    sqlcommittee.AsstTreasurerContactId.Data = VoterID;
    sqlcommittee.AsstTreasurerAddress.Text = sqlvoter.sqladdressHome.Street.Text;
    sqlcommittee.AsstTreasurerAddress2.Text = sqlvoter.sqladdressHome.Street2.Text;
    sqlcommittee.AsstTreasurerCity.Text = sqlvoter.sqladdressHome.City.Text;
    sqlcommittee.AsstTreasurerState.Text = sqlvoter.sqladdressHome.State.Text;
    sqlcommittee.AsstTreasurerZipCode.Text = sqlvoter.sqladdressHome.ZipCode.Text;
    sqlcommittee.AsstTreasurerPhone.Text = sqlvoter.PhoneBus.Text;
	    sqlcommittee.AsstTreasurerName.Modified = true;
	    sqlcommittee.AsstTreasurerContactId.Modified = true;
   	    sqlcommittee.AsstTreasurerAddress.Modified = true;
	    sqlcommittee.AsstTreasurerAddress2.Modified = true;
	    sqlcommittee.AsstTreasurerCity.Modified = true;
	    sqlcommittee.AsstTreasurerState.Modified = true;
	    sqlcommittee.AsstTreasurerZipCode.Modified = true;
	    sqlcommittee.AsstTreasurerPhone.Modified = true;
    // Rebinding the Officers layout shows the new column values, and the card is told an update
    // occurred.
    TabOfficers.layout.BindDisplay();
    IndicateUpdateOccurred();
    }


  /// <summary>
  /// Same flow as SetAsstTreasurer, writing the campaign chair columns.
  /// </summary>
  public void SetChairPerson(object sender, EventArgs evArgs)
    {
    TrlCore_SqlTable_Voter sqlvoter;

    TrlDesk_Compact_FindVoter findvoterform = new TrlDesk_Compact_FindVoter(context, this);
    findvoterform.StrFirstName = StrFirstName;
    findvoterform.StrLastName = StrLastName;
    findvoterform.LaunchAsModalDialog();
    try
        {
        if (findvoterform.DialogResult == DialogResult.Cancel)
            return;
        VoterID = findvoterform.VoterID;
        }
    finally
        {
        findvoterform.FreeResources();
        }
    sqlvoter = new TrlCore_SqlTable_Voter(context);
    sqlvoter.JoinOuter_HomeAddress_IfNormalized();
    SelectForFind( ref sqlvoter);

    if( VoterID != 0 )
	sqlvoter.SqlRead( null, VoterID);

    sqlcommittee.ChairPersonName.Text = sqlvoter.FirstName.Text + " "
		+ sqlvoter.LastName.Text;
    sqlcommittee.ChairPersonContactId.Data = VoterID;
    sqlcommittee.ChairPersonAddress.Text = sqlvoter.sqladdressHome.Street.Text;
    sqlcommittee.ChairPersonAddress2.Text = sqlvoter.sqladdressHome.Street2.Text;
    sqlcommittee.ChairPersonCity.Text = sqlvoter.sqladdressHome.City.Text;
    sqlcommittee.ChairPersonState.Text = sqlvoter.sqladdressHome.State.Text;
    sqlcommittee.ChairPersonZipCode.Text = sqlvoter.sqladdressHome.ZipCode.Text;
    sqlcommittee.ChairPersonPhone.Text = sqlvoter.PhoneBus.Text;
    sqlcommittee.ChairPersonName.Modified = true;
    sqlcommittee.ChairPersonContactId.Modified = true;
    sqlcommittee.ChairPersonAddress.Modified = true;
    sqlcommittee.ChairPersonAddress2.Modified = true;
    sqlcommittee.ChairPersonCity.Modified = true;
    sqlcommittee.ChairPersonState.Modified = true;
    sqlcommittee.ChairPersonZipCode.Modified = true;
    sqlcommittee.ChairPersonPhone.Modified = true;

	    TabOfficers.layout.BindDisplay();
    IndicateUpdateOccurred();
    }


  /// <summary>
  /// Same flow as SetAsstTreasurer, writing the custodian of records columns and its voter id.
  /// </summary>
  public void SetCustodianOfRecords(object sender, EventArgs evArgs)
  {
    TrlCore_SqlTable_Voter sqlvoter;

    TrlDesk_Compact_FindVoter findvoterform = new TrlDesk_Compact_FindVoter(context, this);
    findvoterform.StrFirstName = StrFirstName;
    findvoterform.StrLastName = StrLastName;
    findvoterform.LaunchAsModalDialog();
    try
        {
        if (findvoterform.DialogResult == DialogResult.Cancel)
            return;
        VoterID = findvoterform.VoterID;
        }
    finally
        {
        findvoterform.FreeResources();
        }

    sqlvoter = new TrlCore_SqlTable_Voter(context);
    sqlvoter.JoinOuter_HomeAddress_IfNormalized();
    SelectForFind( ref sqlvoter);

    if (VoterID != 0)
        sqlvoter.SqlRead( null, VoterID);

    sqlcommittee.CustodianOfRecordsName.Text = sqlvoter.FirstName.Text + " "
        + sqlvoter.LastName.Text;
    sqlcommittee.CustodianofRecordsVoterId.Data = VoterID;
    sqlcommittee.CustodianOfRecordsAddress.Text = sqlvoter.sqladdressHome.Street.Text;
    sqlcommittee.CustodianOfRecordsAddress2.Text = sqlvoter.sqladdressHome.Street2.Text;
    sqlcommittee.CustodianOfRecordsCity.Text = sqlvoter.sqladdressHome.City.Text;
    sqlcommittee.CustodianOfRecordsState.Text = sqlvoter.sqladdressHome.State.Text;
    sqlcommittee.CustodianOfRecordsZipCode.Text = sqlvoter.sqladdressHome.ZipCode.Text;
    sqlcommittee.CustodianOfRecordsPhone.Text = sqlvoter.PhoneBus.Text;
    sqlcommittee.CustodianOfRecordsName.Modified = true;
    sqlcommittee.CustodianofRecordsVoterId.Modified = true;
    sqlcommittee.CustodianOfRecordsAddress.Modified = true;
    sqlcommittee.CustodianOfRecordsAddress2.Modified = true;
    sqlcommittee.CustodianOfRecordsCity.Modified = true;
    sqlcommittee.CustodianOfRecordsState.Modified = true;
    sqlcommittee.CustodianOfRecordsZipCode.Modified = true;
    sqlcommittee.CustodianOfRecordsPhone.Modified = true;
	    TabOfficers.layout.BindDisplay();
    IndicateUpdateOccurred();
    }

    /// <summary>
    /// Relabels the committee and jurisdiction state boxes from the selected nation's division
    /// caption, stored in the item tag by LoadNations.
    /// </summary>
    public void SetNation()
    {
        string strNationCode = "";
        string strNationTag = "";
        
        strNationCode = ctlNation.GetCode();

        strNationTag = (string)ctlNation.GetTag();

	  // An empty tag or "none" clears the committee state text and both labels. Any other tag
	  // becomes the caption with a colon, so "Province" shows "Province:".
	  if( strNationTag == "" || strNationTag == "none" )
          {
	      ctlState.Text = "";
	      ctlState.ctlLabel.Text = "";
	      ctlJurisdictionState.ctlLabel.Text = "";
        }
       else
	   {
	   ctlState.ctlLabel.Text = strNationTag + ":";
	   ctlJurisdictionState.ctlLabel.Text = strNationTag + ":";
	   }
    }


    /// <summary>
    /// Enables the jurisdiction boxes that apply to the selected office. With no selection, or an
    /// office not listed below, every box is enabled.
    /// </summary>
    public void SetRepresentingControls()
    {
	int                   officeSoughtSelectedIndex;
	ExtDesk_ListBoxItem item;

	officeSoughtSelectedIndex = ctlOfficeSought.SelectedIndex;
		if( officeSoughtSelectedIndex == -1 )
		{
		ctlJurisdictionState.Enabled = true;
		ctlJurisdictionCD.Enabled = true;
		ctlJurisdictionLD.Enabled = true;
		ctlJurisdictionCounty.Enabled = true;
		ctlJurisdictionCity.Enabled = true;
		ctlJurisdictionWard.Enabled = true;
		}
		else
		{
		// Matches on the selected item's id, the office id given to Add in
		// PrepareControls_OfficeSought.
		item = (ExtDesk_ListBoxItem)ctlOfficeSought.Items[officeSoughtSelectedIndex];
		switch( item.ID )
		    {
  		    case 10526:   // U.S., President
			ctlJurisdictionState.Enabled = false;
			ctlJurisdictionCD.Enabled = false;
			ctlJurisdictionLD.Enabled = false;
			ctlJurisdictionCounty.Enabled = false;
			ctlJurisdictionCity.Enabled = false;
			ctlJurisdictionWard.Enabled = false;
			break;
		    case 10518:   // U.S., Senator
		    case 10520:   // State, Governor
		    case 10530:   // State, Attorney General
		    case 10531:   // State, Secretary
		    case 10532:   // State, Auditor
		    case 10533:   // State, Treasurer
		    case 43311:   // State, Ballot Question
		    case 44114:   // State, Commissioner of Agriculture
			ctlJurisdictionState.Enabled = true;
			ctlJurisdictionCD.Enabled = false;
			ctlJurisdictionLD.Enabled = false;
			ctlJurisdictionCounty.Enabled = false;
			ctlJurisdictionCity.Enabled = false;
			ctlJurisdictionWard.Enabled = false;
			break;
		    case 10519:   // U.S., Representative
			ctlJurisdictionState.Enabled = true;
			ctlJurisdictionCD.Enabled = true;
			ctlJurisdictionLD.Enabled = false;
			ctlJurisdictionCounty.Enabled = false;
			ctlJurisdictionCity.Enabled = false;
			ctlJurisdictionWard.Enabled = false;
			break;
		    case 10523:   // State, Senator
		    case 10524:   // State, Representative
			ctlJurisdictionState.Enabled = true;
			ctlJurisdictionCD.Enabled = false;
			ctlJurisdictionLD.Enabled = true;
			// County is also enabled for state legislative seats only when the committee's address
			// state is CA, in any letter case.
			if(ctlState.Text.ToUpper() != "CA")
			    ctlJurisdictionCounty.Enabled = false;
			else
			    ctlJurisdictionCounty.Enabled = true;
			ctlJurisdictionCity.Enabled = false;
			ctlJurisdictionWard.Enabled = false;
			break;
		    case 10522:   // County, Commissioner(Supervisor)
			ctlJurisdictionState.Enabled = true;
			ctlJurisdictionCD.Enabled = false;
			ctlJurisdictionLD.Enabled = false;
			ctlJurisdictionCounty.Enabled = true;
			ctlJurisdictionCity.Enabled = false;
			ctlJurisdictionWard.Enabled = false;
			break;
		    case 10521:   // City, Mayor
		    case 10525:   // City, Council Member
			ctlJurisdictionState.Enabled = true;
			ctlJurisdictionCD.Enabled = true;
			ctlJurisdictionLD.Enabled = true;
			ctlJurisdictionCounty.Enabled = true;
			ctlJurisdictionCity.Enabled = true;
			ctlJurisdictionWard.Enabled = true;
			break;
		    case 42327:   // Other, Judge
			ctlJurisdictionState.Enabled = true;
			ctlJurisdictionCD.Enabled = true;
			ctlJurisdictionLD.Enabled = true;
			ctlJurisdictionCounty.Enabled = true;
			ctlJurisdictionCity.Enabled = true;
			ctlJurisdictionWard.Enabled = true;

			// Only an exact "LA" in the committee's address state shows the warning and moves
			// focus to City.
			if( ctlState.Text == "LA")
			{
			    ExtCore_Util.DisplayWarning( context, "In LA, the office title is stored in the \"City\" field of the tab named \"Representing/Active in\".");
			    ctlJurisdictionCity.Focus();
			}
			break;
		    default:
			ctlJurisdictionState.Enabled = true;
			ctlJurisdictionCD.Enabled = true;
			ctlJurisdictionLD.Enabled = true;
			ctlJurisdictionCounty.Enabled = true;
			ctlJurisdictionCity.Enabled = true;
			ctlJurisdictionWard.Enabled = true;
			break;
		    }
		}
	}
        private void SetTelephony_Text()
        {
            
	  
          if (context.global.Developer == true &&
	      context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() == "testingdatabase" )
            {
            }

	}


    /// <summary>
    /// Lets the user pick a contact and copies it into the treasurer columns, each flagged
    /// modified. The Officers layout is then rebound and the card told an update occurred.
    /// </summary>
    public void SetTreasurer(object sender, EventArgs evArgs)
    {
        TrlCore_SqlTable_Voter sqlvoter;

        TrlDesk_Compact_FindVoter findvoterform = new TrlDesk_Compact_FindVoter(context, this);
        findvoterform.StrFirstName = StrFirstName;
        findvoterform.StrLastName = StrLastName;
        findvoterform.LaunchAsModalDialog();
        try
        {
            if (findvoterform.DialogResult == DialogResult.Cancel)
                return;
            VoterID = findvoterform.VoterID;
        }
        finally
        {
            findvoterform.FreeResources();
        }

        sqlvoter = new TrlCore_SqlTable_Voter(context);
        sqlvoter.JoinOuter_HomeAddress_IfNormalized();
        SelectForFind(ref sqlvoter);

        if (VoterID != 0)
            sqlvoter.SqlRead( null, VoterID);

        // The treasurer name comes from GetFullNameWithSuffix; the other officer pickers join
        // first and last names.
        sqlcommittee.TreasurerName.Text = sqlvoter.GetFullNameWithSuffix();
        sqlcommittee.TreasurerContactId.Data = VoterID;
        sqlcommittee.TreasurerAddress.Text = sqlvoter.sqladdressHome.Street.Text;
        sqlcommittee.TreasurerAddress2.Text = sqlvoter.sqladdressHome.Street2.Text;
        sqlcommittee.TreasurerCity.Text = sqlvoter.sqladdressHome.City.Text;
        sqlcommittee.TreasurerState.Text = sqlvoter.sqladdressHome.State.Text;
        sqlcommittee.TreasurerZipCode.Text = sqlvoter.sqladdressHome.ZipCode.Text;
        sqlcommittee.TreasurerPhone.Text = sqlvoter.PhoneBus.Text;
        sqlcommittee.TreasurerName.Modified = true;
        sqlcommittee.TreasurerContactId.Modified = true;
        sqlcommittee.TreasurerAddress.Modified = true;
        sqlcommittee.TreasurerAddress2.Modified = true;
        sqlcommittee.TreasurerCity.Modified = true;
        sqlcommittee.TreasurerState.Modified = true;
        sqlcommittee.TreasurerZipCode.Modified = true;
        sqlcommittee.TreasurerPhone.Modified = true;
            TabOfficers.layout.BindDisplay();
        IndicateUpdateOccurred();
    }

        // ========================================================================
        // Update_After
   public override void Update_After(ExtCore_SqlConn sqlconn)
    {
    // Saves the related-committee grid inside the same connection as the committee record, keyed
    // by the record id. It then clears the flag that OnUpdate set.
    GridRelatedCommittee.Update(sqlconn, sqlcommittee.RecordID);

    BoundControlsUpdated = false;
   }

   public override void Update_AfterTransactionCommitted()
   {
       // Set the global values for the logged on committee
       if (sqlcommittee.CommitteeId.Data == context.global.sqlcommitteeLogon.CommitteeId.Data)
       {
           // When the saved committee is the logged-on one, the global logon object takes its
           // values. The US flag, nation code and histogram bin size are refreshed too.
           context.global.sqlcommitteeLogon.CopySelected(sqlcommittee);
           if (sqlcommittee.NationCode.Text == "US")
               context.global.IsUnitedStates = true;
           else
               context.global.IsUnitedStates = false;
           context.global.NationCode = sqlcommittee.NationCode.Text;
		   context.global.Histogram_Contribution_Amount =sqlcommittee.Histogram_Contribution_Amount.Data;

       }
       
       // Set the global values for the master committee record...
       if (sqlcommittee.CommitteeId.Data == context.global.sqlcommitteeMaster.CommitteeId.Data)
       {
           // Logon and master can be one object. That object was already updated above, so the
           // copy is skipped then.
           if (context.global.sqlcommitteeMaster != context.global.sqlcommitteeLogon)
               context.global.sqlcommitteeMaster.CopySelected(sqlcommittee);

		// Reset the TimeZone Object...
          	if (sqlcommittee.TimeZoneId.Modified)
		    {
		    // A changed time zone is read again by id, and the master committee's time zone object
		    // takes its values.
		    ExtCore_SqlTable_TimeZone newrecord = new ExtCore_SqlTable_TimeZone( context, true);
		    newrecord.SqlRead( null, sqlcommittee.TimeZoneId.Data);
		    context.global.sqlcommitteeMaster.sqltimezone.CopySelected( newrecord);
				}
            }

        }

	  /// <summary>
	  /// Adjusts values just before the record is written.
	  /// </summary>
	  public override void Update_Before(ExtCore_SqlConn sqlconn)
	    {
	    if ( ctlCandidateVoterID != null )
		{
		// A candidate id box showing "0" clears the stored candidate id through
		// AssignNullIfZero(0).
		if (ctlCandidateVoterID.Text == "0" )
            sqlcommittee.CandidateContactId.AssignNullIfZero(0);
		}

	    // Empty special-use dates get a wide default range: start 1990-01-01, end 2049-12-31.
	    if (sqlcommittee.Date_Special_Start.NullValue == true)
		    sqlcommittee.Date_Special_Start.Data = new DateTime(1990, 1, 1);
	    if (sqlcommittee.Date_Special_End.NullValue == true)
		    sqlcommittee.Date_Special_End.Data = new DateTime(2049, 12, 31);
	    }

	  /// <summary>
	  /// Returns 1 to block the save and 0 to allow it. It checks in order for a current election,
	  /// a committee type and an accepted From address, and stops at the first failure.
	  /// </summary>
	  public override int Validate()
	    {
	    if( ctlElection.SelectedIndex == -1 )
		{
		MessageBox.Show( "Please set your \"current " + ElectionWord + "\" under [Dates and Elections] tab before saving.");
		return 1;
		}
	    if( ctlCommitteeType.SelectedIndex == -1 )
		{
		MessageBox.Show( "Your committee type must be set before saving.");
		return 1;
		}
	    // ValidateFromEmailAddress returns true when it found a blocked domain, so true blocks the
	    // save.
	    if( ValidateFromEmailAddress() == true )
	      return 1;
	    return 0;
	    }

	    public bool ValidateFromEmailAddress()
	      {
		bool blFoundBad;
		string strTextVal;
		string strExampleAddress;

	      blFoundBad = false;
	      if( ctlSmtpFromAddress.Text.Length == 0 )
		  return false;

	      strTextVal = ctlSmtpFromAddress.Text.ToLower();

	      if( strTextVal.IndexOf("@hotmail.") != -1 )
		  blFoundBad = true;
		if (strTextVal.IndexOf("@yahoo.") != -1)
		    blFoundBad = true;
		if (strTextVal.IndexOf("@gmail.") != -1)
		    blFoundBad = true;
		if (strTextVal.IndexOf("@aol.") != -1)
		    blFoundBad = true;
		if (strTextVal.IndexOf("@juno.") != -1)
		    blFoundBad = true;
		if (strTextVal.IndexOf("@cox.") != -1)
		    blFoundBad = true;
		if (strTextVal.IndexOf("@charter.") != -1)
		    blFoundBad = true;
		if (strTextVal.IndexOf("@comcast.") != -1)
		    blFoundBad = true;
		if (strTextVal.IndexOf("@embarqmail.") != -1)
		    blFoundBad = true;
		if (strTextVal.IndexOf("@fastmail.") != -1)
		    blFoundBad = true;
		if (strTextVal.IndexOf("@earthlink.") != -1)
		    blFoundBad = true;
		if (strTextVal.IndexOf("@prodigy.") != -1)
		    blFoundBad = true;
		if (strTextVal.IndexOf("@frontiernet.") != -1)
		    blFoundBad = true;

	      if( blFoundBad == true )
	        {
	    	if ( strTextVal.IndexOf( "@" ) != -1 )
		    ctlSmtpFromAddress.Text = ctlSmtpFromAddress.Text.Substring( 0, strTextVal.IndexOf( "@" ) + 1 );
		  // The example address in the warning depends on whether the application mode is the
		  // default one.
		  if (context.global.ApplMode == ApplModeDefault)
		      strExampleAddress = "newsletter@candidate.example";
		  else
		      strExampleAddress = "newsletter@charity.example";
		  MessageBox.Show( "Please provide an email address from your organization's domain.\n\nInvalid address:   newsletter@yahoo.com\nCorrect Address: " + strExampleAddress,
				     "Invalid domain address entered", MessageBoxButtons.OK,
				    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 );
		  ctlSmtpFromAddress.Focus();
		  }

	      return blFoundBad;
	      }
  }
}
