namespace TrlDeskNet
{
	using ExtCore;
	using ExtDeskNet;
	using System;
	using System.Data;
	using System.Text;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Threading.Tasks;
	using System.IO;
	using System.Net;
	using TrlCore;
	using System.Diagnostics;

	//---------------------------------------------------------------------

	public class TrlDesk_Card_WebSiteConfiguration : TrlDesk_Panel_Card
	{
		// pages
		private ExtDesk_TabPage TabpageWebConfigLogo;

		// controls
		private ExtDesk_PictureBoxScrollablePanel ctlPictureScrollablePanel = null;
		private ExtDesk_Button ctlButtonDisclaimer = null;
		private ExtDesk_Button ctlInsertSecurityText { get; set; } = null;
		private ExtDesk_CheckBox ctlShowAttributeComponent = null;
		private ExtDesk_CheckBox ctlShowDisclaimer = null;
		private ExtDesk_CheckBox ctlShowDisclaimerConfirmEligibility = null;
		private ExtDesk_CheckBox ctlShowDonationTicker = null;
		private ExtDesk_CheckBox ctlSupportRecurring = null;
		private ExtDesk_CheckBox ctlWebPostRedirect = null;
		private ExtDesk_ComboBox ctlAmountLocationStyle=null;
		private ExtDesk_ComboBox ctlFrequencyStyle = null;
		private ExtDesk_ComboBox ctlDonationAttributeFolder1 = null;
		private ExtDesk_ComboBox ctlDonationAttributeFolder2 = null;
		private ExtDesk_ComboBox ctlDonationAttributeFolder3 = null;
		private ExtDesk_ComboBox ctlDonationAttributeFolder4 = null;
		private ExtDesk_ComboBox ctlDonationVersionNumber = null;
		private ExtDesk_DataGridUnit GridAmounts = null;
		private ExtDesk_DataGridUnit GridFrequency = null;
		private ExtDesk_DataGridUnit GridPartType = null;
		private ExtDesk_DateTimePicker ctlDonationTickerStartDate = null;
		private ExtDesk_IntegerBox ctlDonationTickerSize = null;
		private ExtDesk_TextBox ctlDonationFrequencyLabel { get; set; } =null;
		private ExtDesk_TextBox ctlDonationAmountBoxLabel { get; set; } = null;
		private ExtDesk_TextBox ctlDonationDisclaimerBoxLabel { get; set; } = null;
		private ExtDesk_TextBox ctlDonationContactBoxLabel { get; set; } = null;
		private ExtDesk_TextBox ctlDonationHonorBoxLabel { get; set; } = null;
		public ExtDesk_Label ctlWebPostAccessKeyHelp = null;
		public ExtDesk_Label ctlWebPostAccessKeyHelp2 = null;
		private ExtDesk_RichTextBox ctlDisclaimer = null;
		private ExtCore_SqlTable_CreditCardProvider sqlcreditcard = null;
		private ExtDesk_TabPage TabpageLivePreview=null;
		private ExtDesk_TextBox ctlGatewayRecurringUrl = null;
		private ExtDesk_TextBox ctlWebPostAccessKey = null;
		private TrlCore_SqlTable_DonationType sqldonationtype = null;
		private TrlCore_SqlTable_EmailTemplate sqlemailtemplate = null;
		private TrlCore_SqlTable_EventParticipantType sqleventparticipanttype = null;
		private TrlCore_SqlTable_RecurrenceType sqlfrequency = null;
		private TrlCore_SqlTable_WebConfig sqlwebconfig = null;
		private TrlCore_SqlTable_WebGroup sqlwebgroup = null;
		private ExtDesk_TreeGridColumn TreeColumn;
		private ExtDesk_TreeGridView TreeGridView1;
		private ExtDesk_TreeView ctlTreeSite = null;
		private ExtDesk_DataGridViewTextBoxColumn DescriptionColumn;
		private ExtDesk_DataGridViewTextBoxColumn NameColumn;
		private ImageList ImageList1;
		//---------------------------------------------------------------------

		public TrlDesk_Card_WebSiteConfiguration(TrlCore_Context context
      , ExtDesk_Panel_Form panelformCreator)
    : base(context
        , panelformCreator)
		{
			this.sqlcreditcard = new ExtCore_SqlTable_CreditCardProvider(context);
			this.sqldonationtype = new TrlCore_SqlTable_DonationType(context);
			this.sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);
			this.sqleventparticipanttype = new TrlCore_SqlTable_EventParticipantType(context);
      this.sqlfrequency = new TrlCore_SqlTable_RecurrenceType(context);
      this.sqlwebconfig = new TrlCore_SqlTable_WebConfig(context);
      this.sqlwebgroup = new TrlCore_SqlTable_WebGroup(context);

      WindowId = 52108;
      WindowPreferenceVersion = 1;

      Text = "Web Site Configuration";

      IncludeTabControl = true;
      
      ShowSaveButton = true;
      ShowCancelButton = true;
      ShowDeleteButton = false;
      ShowPrintButton = false;
      ShowSaveAndCloseButton = true;
      
      EnableMenuFileInternal = true;
      
      sqltable = this.sqlwebconfig;
      TreeNodeImage=ExtDesk_Icon.web_server16;
		}

    public override void ActionApply()
    {
      base.StandardApply();
      String strMessage= "Note: To view the changes you just made on your\n"
        + "website. You must click the [Click here to refresh your web pages...] link above.";
      
      MessageBox.Show(strMessage
        , "Information: Refresh Website Cache"
        , MessageBoxButtons.OK
        , MessageBoxIcon.Information
        , MessageBoxDefaultButton.Button1);
    }

    public void CreatePage_BannerLogo()
		{

      TabpageWebConfigLogo = CreateTabPage("[int] Logo / Banner");

			ExtDesk_Layout layout = TabpageWebConfigLogo.OpenLayout();

			layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

      ctlPictureScrollablePanel = new ExtDesk_PictureBoxScrollablePanel(context);
			ctlPictureScrollablePanel.Prepare();
			ctlPictureScrollablePanel.AddImage(
        ExtDesk_DescImage_Extend.GetImage(sqlwebconfig.sqldocument.Document));

			ctlPictureScrollablePanel.Dock = DockStyle.Fill;

			ctlPictureScrollablePanel.ToolStrip.AddButton(
         "Select Image"
        , "Select image"
        ,(Image) null
        ,new EventHandler(OnClick_SelectImage));

			ctlPictureScrollablePanel.ToolStrip.AddButton(
         "Clear"
        , "Clear image"
        , ExtDesk_Icon.paste_clipboard16
				, new EventHandler(OnClick_ClearImage));

			layout.AddControl(ctlPictureScrollablePanel);
			TabpageWebConfigLogo.CloseLayout();
		}

		//---------------------------------------------------------------------

		public async Task<int> CreatePage_Donation()
    {
			ExtDesk_TabPage tabpage = CreateTabPage("Donations");
			ExtDesk_Layout layout = tabpage.OpenLayout();
			layout.Initializing = true;

      ExtDesk_TabControl tabcontrol = layout.CreateTabControl(tabpage.Width,tabpage.Height);
      tabcontrol.Dock = DockStyle.Fill;

      tabcontrol.RegisterSelected(this.OnSelected_Refresh_LivePreview);

      CreatePage_Donation_PageSetup(tabcontrol);
      CreatePage_Donation_Amounts(tabcontrol);
      CreatePage_Donation_Frequency(tabcontrol);
      CreatePage_Donation_RelatedList(tabcontrol);
      await CreatePage_Donation_EmailResponseAsync(tabcontrol);
      await CreatePage_LivePreviewTabs(tabcontrol, "Donations.aspx?ver=2");
      
			layout.Initializing = false;

      return 0;
		}

    public void CreatePage_Donation_Amounts(ExtDesk_TabControl ctlDonation)
    {
			ExtDesk_TabPage tabpage = ctlDonation.CreateTabPage("Donation Amounts");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;

			//---------------------------------

			GridAmounts =
      layout.CreateDataGridUnit(tabpage.Width,tabpage.Height);
      GridAmounts.Dock=DockStyle.Fill;

			GridAmounts.AllowEdit = true;
			GridAmounts.PrepareBase();
			GridAmounts.SetDataSource(this.sqldonationtype);
			GridAmounts.DeleteAllColumns();
			GridAmounts.CaptionText = "Donation Amounts";
			GridAmounts.CreateTextBoxColumn(this.sqldonationtype.DonationId, "ID", 35);
			GridAmounts.CreateCheckBoxColumn(this.sqldonationtype.Enabled, "Enabled", 75);
			GridAmounts.RegisterBoolChanged(this.OnChange_DonationEnabled);
			GridAmounts.CreateDecimalColumn(this.sqldonationtype.DonationAmount, "Amount", 100);
			GridAmounts.RegisterDecimalChanged(this.OnChange_DonationAmount);
			GridAmounts.CreateTextBoxColumn(this.sqldonationtype.DonationDesc, "Description", 300);
			GridAmounts.RegisterTextChanged_Custom(this.OnChange_Description);
			GridAmounts.EnableColumnEdit();
			GridAmounts.datagridview.ReadOnly = false;
			GridAmounts.PrepareHandlers();

			layout.Initializing = false;
		}

    public async Task<ExtDesk_TabPage> CreatePage_Donation_EmailResponseAsync(ExtDesk_TabControl ctlDonation)
    {
			ExtDesk_TabPage tabpage = ctlDonation.CreateTabPage("Email Response");
			ExtDesk_Layout layout = tabpage.OpenLayout();
			layout.Initializing = true;
			layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

			ExtDesk_WebBrowser webbrowser = await layout.CreateWebBrowserAsync(this.Width,this.Height,null);
			webbrowser.Dock = DockStyle.Fill;

			if (sqlwebconfig.DonationEmailTemplateId.Data>0)
      {
				int intWork = sqlemailtemplate.FindTemplate(sqlwebconfig.DonationEmailTemplateId.Data);
				if (intWork>0) webbrowser.NavigateToString(
          sqlemailtemplate.BodyHtml.Text);
			}

			ExtDesk_Panel panelTop = layout.CreatePanel(this.Width,100);
			panelTop.Dock = DockStyle.Top;
			CreatePage_Donation_EmailResponse_PanelTop(panelTop.OpenLayout(), webbrowser);

      return tabpage;
		}

    public void CreatePage_Donation_EmailResponse_PanelTop(
        ExtDesk_Layout layout,ExtDesk_WebBrowser ctlWebBrowser)
		{
			ExtDesk_ComboBox ctlComboEmailId
          = layout.CreateComboBox("Template",200,400,sqlwebconfig.DonationEmailTemplateId, false);

			ctlComboEmailId.Tag=ctlWebBrowser;
			ctlComboEmailId.BeginUpdate();

			try
			{
				ctlComboEmailId.Add("< No Email Template >",0);

				for (int inx=0; inx<sqlemailtemplate.dtable.Rows.Count; inx++)
				{
					sqlemailtemplate.GetData(inx);
					ctlComboEmailId.Add(sqlemailtemplate.Name.Text,sqlemailtemplate.EmailTemplateId.Data);
				}
			}
			finally
			{
				ctlComboEmailId.EndUpdate();
			}
      ctlComboEmailId.AutoSizeDropDownWidth();

			layout.NewLine();
			layout.y+=3;
			layout.CreateLabel("(Template Preview) Emailed, Thank you Letter", 500, true);
			layout.Initializing = false;

			layout.BindDisplay();

			ctlComboEmailId.RegisterSelectedIndexChanged(this.OnTemplateChanged);
		}

    public void CreatePage_Donation_Frequency(ExtDesk_TabControl ctlDonation)
    {
			ExtDesk_TabPage tabpage = ctlDonation.CreateTabPage("Recurring Frequency");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;

			if (sqlcreditcard.ProviderTypeId.Data==ExtCore_SqlTable_CreditCardProvider.c_Vanco
         || sqlcreditcard.ProviderTypeId.Data==ExtCore_SqlTable_CreditCardProvider.c_AuthNet
         || sqlcreditcard.ProviderTypeId.Data==3
         || context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower()
             == "demononprofitmark")
      {
				GridFrequency=
          layout.CreateDataGridUnit(tabpage.Width,tabpage.Height);
        GridFrequency.Dock = DockStyle.Fill;

				GridFrequency.AllowEdit = true;
				GridFrequency.PrepareBase();
				GridFrequency.SetDataSource(this.sqlfrequency);
				GridFrequency.DeleteAllColumns();

				GridFrequency.CreateTextBoxColumn(this.sqlfrequency.RecurrenceTypeId, "ID", 50);
				GridFrequency.CreateCheckBoxColumn(this.sqlfrequency.Enabled, "Enabled", 55);
				GridFrequency.RegisterBoolChanged(this.OnChange_FrequencyEnabled);
				GridFrequency.CreateTextBoxColumn(this.sqlfrequency.Sequence, "Sort Order", 45);
				GridFrequency.RegisterTextChanged_Custom(this.OnChange_FrequencySort);
				GridFrequency.CreateTextBoxColumn(this.sqlfrequency.WebDescription, "Description", 275);
				GridFrequency.RegisterTextChanged_Custom(this.OnChange_FrequencyDescription);
				GridFrequency.CreateTextBoxColumn(this.sqlfrequency.DescriptionDefault, "Description Default", 150);
				GridFrequency.CreateTextBoxColumn(this.sqlfrequency.VancoFrequencyCode, "Code", 50);
				GridFrequency.EnableColumnEdit();
				GridFrequency.datagridview.ReadOnly=false;
				GridFrequency.PrepareHandlers();
			}
      else
      {
				layout.CreateLabel("Your payment gateway does not support Recurring Frequency types.", 400);
			}

			layout.Initializing = false;
		}

    public void CreatePage_Donation_PageSetup(ExtDesk_TabControl ctlDonation)
		{
			ExtDesk_TextBox mColLabelDonationFrequency,
        mColLabelDonationFund;
	
			//-----------Page Setup Tab -------------

			ExtDesk_TabPage tabpage     = ctlDonation.CreateTabPage("Page Setup");
			ExtDesk_Layout  layoutSetup = tabpage.OpenLayout();
			layoutSetup.Initializing = true;
			layoutSetup.EventHandler_Activity   = new EventHandler(this.ActionActivity);

			layoutSetup.OpenColumn();
			layoutSetup.CreateCheckBox("Is Federal (Employer / Occupation) *Required", 350, this.sqlwebconfig.DonationIsFederalRequired, true);
			layoutSetup.CreateCheckBox("Is Email Address *Required",                  350, this.sqlwebconfig.DonationIsEmailRequired,   true);
					
			ExtDesk_CheckBox ctlDonationPreCheckEmailOptIn
				= layoutSetup.CreateCheckBox("Pre-Check Email Opt-In"
          , 350
          , this.sqlwebconfig.DonationPreCheckEmailOptIn
          , true);

			ctlDonationPreCheckEmailOptIn.Enabled = true;

			layoutSetup.CreateCheckBox("Is Phone Number *Required"      , 350, this.sqlwebconfig.DonationIsPhoneRequired, true);

			if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.NonProfit)
      {
				layoutSetup.CreateCheckBox(
          "Include Restricted Funds (Allocations) Dropdown Style"
          , 350
          , this.sqlwebconfig.DonationShowOrigDpDnRestrictFunds
          , true);
      }
      else if (context.global.Developer)
      {
				layoutSetup.CreateCheckBox(
          "[Int] Include Restricted Funds (Allocations) Dropdown Style"
          , 350
          , this.sqlwebconfig.DonationShowOrigDpDnRestrictFunds
          , true);
			}

			layoutSetup.CreateCheckBox("Disable Captcha"                , 350, this.sqlwebconfig.DonationDisableCaptcha, true);

			layoutSetup.CreateCheckBox("Include Merchant Fee Pay Option"       , 350, this.sqlwebconfig.DonationIncludeGatewayFeePay,          true);
			layoutSetup.CreateCheckBox("Include Comments"                      , 350, this.sqlwebconfig.DonationShowAddComment,                true);
			layoutSetup.CreateCheckBox("Include Honor of"                      , 350, this.sqlwebconfig.DonationShowHonorOf,                   true);
			layoutSetup.CreateCheckBox("Include Title"                         , 350, this.sqlwebconfig.DonationShowTitle,                     true);
			layoutSetup.CreateCheckBox("Include Middle Name"                   , 350, this.sqlwebconfig.DonationShowMiddleName,                true);
			layoutSetup.CreateCheckBox("Include Suffix"                        , 350, this.sqlwebconfig.DonationShowSuffix,                    true);
			layoutSetup.CreateCheckBox("Include Nick Name"                     , 350, this.sqlwebconfig.DonationShowNickName,                  true);
			layoutSetup.CreateCheckBox("Include Lawn Sign Component"           , 350, this.sqlwebconfig.DonationShowLawnSignComponent,                  true);
			layoutSetup.CreateCheckBox("Include Donation Other Amount"         , 350, this.sqlwebconfig.DonationShowOtherAmount,               true);
			layoutSetup.CreateCheckBox("Do Not Preselect a Default Amount"     , 350, this.sqlwebconfig.DonationNoDefaultAmount,               true);
			layoutSetup.CreateCheckBox("Include Donation Level Description(s)" , 300, this.sqlwebconfig.DonationShowDonationDescription,         true);


			ctlShowDonationTicker=
			layoutSetup.CreateCheckBox("Include Donation Ticker",350,this.sqlwebconfig.DonationEnableDonationTicker,         true);

			layoutSetup.x+=20;
			ctlDonationTickerSize=layoutSetup.CreateIntegerBox("Ticker Size",40,this.sqlwebconfig.DonationDonationTickerSize);

			layoutSetup.x+=20;
			ctlDonationTickerStartDate=
			layoutSetup.CreateDateTimePicker("Ticker Start Date",110,this.sqlwebconfig.DonationDonationTickerStartDate);

			layoutSetup.CreateLabel("Display Position of Donation Amount(s)", 350, true);
			layoutSetup.x+=20;
			layoutSetup.intLabelWidth=80;

			ctlAmountLocationStyle =
        layoutSetup.CreateComboBox("Location",220,350,this.sqlwebconfig.DonationStyleAmountLocationId,true);

			ctlAmountLocationStyle.Add(
        "Display Donations after Contact" ,(int)TrlCore_Enum_DonationLocationStyle.Original);

			ctlAmountLocationStyle.Add(
        "Display Donations at Page Top"    ,(int)TrlCore_Enum_DonationLocationStyle.PageTop);

			if (sqlcreditcard.ProviderTypeId.Data==ExtCore_SqlTable_CreditCardProvider.c_Vanco
        || sqlcreditcard.ProviderTypeId.Data==ExtCore_SqlTable_CreditCardProvider.c_AuthNet
        || context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower()
        == "demononprofitmark")
      {
				ctlSupportRecurring=
				layoutSetup.CreateCheckBox("Include Recurring Donations",350,this.sqlwebconfig.DonationShowDonationFreq_EndDate, true);
				ctlSupportRecurring.RegisterCheckedChanged(OnCheckedChanged_SupportRecurring);
				layoutSetup.x+=20;
				layoutSetup.intLabelWidth=80;

				ctlFrequencyStyle =
        layoutSetup.CreateComboBox("Style",220,350,this.sqlwebconfig.DonationFrequencyStyleId,true);

				ctlFrequencyStyle.Add("Classic Radio Button"	,(int)TrlCore_Enum_DonationFrequencyStyle.ClassicRadio);
				ctlFrequencyStyle.Add("Single Dropdown Box"		,(int)TrlCore_Enum_DonationFrequencyStyle.DropDown);

				layoutSetup.intLabelWidth=layoutSetup.intLabelWidthDefault;

				if (sqlcreditcard.ProviderTypeId.Data==ExtCore_SqlTable_CreditCardProvider.c_Vanco)
        {
					ctlGatewayRecurringUrl = layoutSetup.CreateTextBox("Vanco Post Url",190,500,false);
					ctlGatewayRecurringUrl.Text = "https://www.webpages.example/"
            + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim()
            + "/Vanco/EFTTransactionActivity.ashx";
					ctlGatewayRecurringUrl.ReadOnly = true;

					layoutSetup.x+=5;
					ExtDesk_Button ctlCopyVancoUrl = layoutSetup.CreateButton(null,24,OnClickCopyGatewayRecurringUrl);
					ctlCopyVancoUrl.Image       = ExtDesk_Icon.paste_clipboard16;
					ctlCopyVancoUrl.ImageAlign  = ContentAlignment.MiddleLeft;
					ctlCopyVancoUrl.TextAlign   = ContentAlignment.MiddleCenter;

					layoutSetup.NewLine();
				}
				else if (sqlcreditcard.ProviderTypeId.Data==ExtCore_SqlTable_CreditCardProvider.c_AuthNet)
        {
					ctlGatewayRecurringUrl = layoutSetup.CreateTextBox("AuthNet Post Url",190,500,false);
					ctlGatewayRecurringUrl.Text = "https://www.webpages.example/"
            + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim()
            + "/Authorizenet/TransactionListRequest.ashx";
					ctlGatewayRecurringUrl.ReadOnly = true;

					layoutSetup.x+=5;
					ExtDesk_Button ctlAuthNetUrlCopy = layoutSetup.CreateButton(null,24,OnClickCopyGatewayRecurringUrl);
					ctlAuthNetUrlCopy.Image       = ExtDesk_Icon.paste_clipboard16;
					ctlAuthNetUrlCopy.ImageAlign  = ContentAlignment.MiddleLeft;
					ctlAuthNetUrlCopy.TextAlign   = ContentAlignment.MiddleCenter;
				}

				if (context.global.Developer)
        {
					if (sqlcreditcard.ProviderTypeId.Data==ExtCore_SqlTable_CreditCardProvider.c_Vanco
						|| sqlcreditcard.ProviderTypeId.Data==ExtCore_SqlTable_CreditCardProvider.c_AuthNet)
          {
						layoutSetup.NewLine();
						layoutSetup.CreateButton("[Int] Sync Missing Credit Cards Transactions"
              , 325
              , OnClick_CreditCardGatewayBackFill);
					}
				}

				layoutSetup.NewLine();
				layoutSetup.y+=3;
			}
			
			layoutSetup.CloseColumn();
			//
			// disclaimer
			//

			layoutSetup.OpenColumn();

			ctlShowDisclaimer=
			layoutSetup.CreateCheckBox("Include Disclaimer",120,this.sqlwebconfig.DonationShowDisclaimer,false);
			ctlShowDisclaimer.RegisterCheckedChanged(this.OnCheckShowDisclaimer);

			ctlButtonDisclaimer =
			layoutSetup.CreateButton("     Default Disclaimer",120,this.OnPushDefaultDisclaimer);
			ctlButtonDisclaimer.Image = ExtDesk_Icon.journal16;
			ctlButtonDisclaimer.ImageAlign = ContentAlignment.MiddleLeft;
			ctlButtonDisclaimer.TextAlign  = ContentAlignment.MiddleCenter;

			ctlInsertSecurityText =
			layoutSetup.CreateButton("Insert Security Text",120,this.OnPushInsertSecurityText);

			layoutSetup.NewLine();
			layoutSetup.y+=3;

			ctlShowDisclaimerConfirmEligibility=
			layoutSetup.CreateCheckBox("Include *Required Confirm Eligibility Checkbox", 350,this.sqlwebconfig.DonationIsDisclaimerRequired, true);
		
			layoutSetup.y+=5;

			ctlDisclaimer =
			layoutSetup.CreateRichTextBox(370,150,this.sqlwebconfig.DonationDisclaimer);
			ctlDisclaimer.SetFixedWidthFont8();
			ctlDisclaimer.Enabled=false;

			layoutSetup.NewLine();
			layoutSetup.NewHalfLine();
			
			ctlShowAttributeComponent=
			layoutSetup.CreateCheckBox("Include Attributes Component",350,this.sqlwebconfig.DonationShowAttributeComponent,true);
			
			layoutSetup.x+=20;
			
			ctlDonationAttributeFolder1 =
			layoutSetup.CreateComboBox("Attribute Folder 1",220,0,null,this.sqlwebconfig.DonationAttributeFolderId1);

			LoadVoterAttributeFolders(ctlDonationAttributeFolder1);
			ctlDonationAttributeFolder1.AutoSizeDropDownWidth();

			layoutSetup.x+=20;

			ctlDonationAttributeFolder2 =
			layoutSetup.CreateComboBox("Attribute Folder 2",220,0,null,this.sqlwebconfig.DonationAttributeFolderId2);

			LoadVoterAttributeFolders(ctlDonationAttributeFolder2);
			ctlDonationAttributeFolder2.AutoSizeDropDownWidth();

			layoutSetup.x+=20;

			ctlDonationAttributeFolder3 =
			layoutSetup.CreateComboBox("Attribute Folder 3",220,0,null,this.sqlwebconfig.DonationAttributeFolderId3);

			LoadVoterAttributeFolders(ctlDonationAttributeFolder3);
			ctlDonationAttributeFolder3.AutoSizeDropDownWidth();

			layoutSetup.x+=20;

			ctlDonationAttributeFolder4 =
			layoutSetup.CreateComboBox("Attribute Folder 4",220,0,null,this.sqlwebconfig.DonationAttributeFolderId4);

			LoadVoterAttributeFolders(ctlDonationAttributeFolder4);
			ctlDonationAttributeFolder4.AutoSizeDropDownWidth();

			if (context.global.Developer)
      {
				ctlDonationVersionNumber =
					layoutSetup.CreateComboBox("[Int] Page Version",220,0,null,this.sqlwebconfig.DonationVersionControlNumber);

				ctlDonationVersionNumber.Add("Version 1",1);
				ctlDonationVersionNumber.Add("Version 2",2);
			}

			//
			// labels
			//

			layoutSetup.OpenGroup("Labels");

			ctlDonationContactBoxLabel = 
				layoutSetup.CreateTextBox("Contact Box",220,this.sqlwebconfig.DonationContactBoxLabel,true,0,0);

			ctlDonationAmountBoxLabel =
				layoutSetup.CreateTextBox("Amount Box",220,this.sqlwebconfig.DonationAmountBoxLabel,true,0,0);

			ctlDonationFrequencyLabel =
				layoutSetup.CreateTextBox("Frequency",220,this.sqlwebconfig.DonationFrequencyLabel,true,0,0);

			mColLabelDonationFrequency =
				layoutSetup.CreateTextBox("Button",220,this.sqlwebconfig.DonationButtonLabel,true,0,0);

			mColLabelDonationFund =
				layoutSetup.CreateTextBox("Fund Box",220,this.sqlwebconfig.DonationFundLabel,true,0,0);

			ctlDonationHonorBoxLabel =
				layoutSetup.CreateTextBox("Honor Box",220,this.sqlwebconfig.DonationHonorLabel,true,0,0);

			ctlDonationDisclaimerBoxLabel =
				layoutSetup.CreateTextBox("Disclaimer Box",220,this.sqlwebconfig.DonationDisclaimerBoxLabel,true,0,0);

			layoutSetup.CloseGroup();

			//-----------

			layoutSetup.CloseColumn();

			layoutSetup.Initializing = false;

			//------------

			SetControlsEnableState_Donation();
			ctlShowAttributeComponent.RegisterCheckedChanged(this.OnCheckedChanged_ShowAttributeComponent);
			ctlShowDonationTicker.RegisterCheckedChanged(this.OnCheckedChanged_ShowDonationTicker);
		}

    public void CreatePage_Donation_RelatedList(ExtDesk_TabControl ctlDonation)
    {
			ExtDesk_TabPage tabpage = ctlDonation.CreateTabPage("Related Lists");
			ExtDesk_Layout layout   = tabpage.OpenLayout();
			layout.Initializing = true;

			//--------

			ExtDesk_LinkLabel ctlLinkLabel;

			ctlLinkLabel=
			layout.CreateLinkLabel("Open Funds...",200,OnClick_OpenFundsList);

			layout.NewLine();

			ctlLinkLabel=
			layout.CreateLinkLabel("Open Payment Types...",200,OnClick_OpenPaymentTypeList);
			
			layout.Initializing = false;
		}

    public async Task<int> CreatePage_Events()
    {
			ExtDesk_TabPage tabpage = CreateTabPage("Calendar Events");
			ExtDesk_Layout layout = tabpage.OpenLayout();
			layout.Initializing = true;

      ExtDesk_TabControl tabcontrol = layout.CreateTabControl(tabpage.Width,tabpage.Height);
      tabcontrol.Dock = DockStyle.Fill;

      tabcontrol.RegisterSelected(this.OnSelected_Refresh_LivePreview);

      CreatePage_Events_PageSetup(tabcontrol);
      CreatePage_Events_EmailReponse(tabcontrol);
      CreatePage_Events_ParticipantType(tabcontrol);
      await CreatePage_LivePreviewTabs(tabcontrol, "EventDirectory.aspx");
      await CreatePage_LivePreviewTabs(tabcontrol, "Deprecated - Events.aspx", "Events.aspx");

			layout.Initializing = false;

      return 0;
		}

    public void CreatePage_Events_EmailReponse(ExtDesk_TabControl tabcontrol)
    {
			//----------------------------------
			//	Email Response
			//----------------------------------
			ExtDesk_TabPage tabpageEmail      = tabcontrol.CreateTabPage("Email Response");
  		ExtDesk_Layout  layoutEmailResponse = tabpageEmail.OpenLayout();
			layoutEmailResponse.Initializing  = true;

			layoutEmailResponse.OpenColumn();
			layoutEmailResponse.CreateLabel("No email reponse for form Events",250, true);
			layoutEmailResponse.CloseColumn();

			layoutEmailResponse.Initializing = false;
		}

    public void CreatePage_Events_PageSetup(ExtDesk_TabControl tabcontrol)
    {
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Page Setup");
			ExtDesk_Layout  layout  = tabpage.OpenLayout();
			layout.Initializing = true;

			layout.OpenColumn();
			layout.CreateLabel("Note: To create or edit an existing event, goto [Events] from the 'Application menu'.", 500, true);
			layout.CloseColumn();
			layout.Initializing = false;
		}

    public void CreatePage_Events_ParticipantType(ExtDesk_TabControl tabcontrol)
    {
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Participant Types");
			ExtDesk_Layout  layout=tabpage.OpenLayout();
			layout.Initializing = true;


			GridPartType=
      layout.CreateDataGridUnit(tabpage.Width,tabpage.Height);
      GridPartType.Dock = DockStyle.Fill;

			GridPartType.AllowEdit = true;
			GridPartType.PrepareBase();
			GridPartType.SetDataSource(this.sqleventparticipanttype);
			GridPartType.DeleteAllColumns();
			GridPartType.CaptionText = "Event Participant Type";
			GridPartType.CreateTextBoxColumn(this.sqleventparticipanttype.ParticipantTypeId, "ID", 35);
			GridPartType.CreateCheckBoxColumn(this.sqleventparticipanttype.ParticipantTypeWebEnabled, "Enabled", 75);
			GridPartType.RegisterBoolChanged(this.OnChange_WebEnabled);
			GridPartType.CreateTextBoxColumn(this.sqleventparticipanttype.ParticipantTypeDescription, "Name", 150);
			GridPartType.RegisterTextChanged_Custom(this.OnChange_Name);
			GridPartType.EnableColumnEdit();
			GridPartType.datagridview.ReadOnly=false;
			GridPartType.PrepareHandlers();

			layout.Initializing = false;
		}

    public async Task<int> CreatePage_LivePreviewTabs(
        ExtDesk_TabControl tabcontrol
      , String strPage)
    {
      String strLabel = strPage;

      await CreatePage_LivePreviewTabs(tabcontrol, strLabel, strPage);
    
      return 0;
    }

    public async Task<int> CreatePage_LivePreviewTabs(
        ExtDesk_TabControl tabcontrol
			, String strLabel
      , String strPage)
		{
      string strWork;

      ExtDeskNet.ExtDesk_TabPage     tabpage     = tabcontrol.CreateTabPage("Live Preview (" + strLabel + ")"
        , 46076);
      ExtDeskNet.ExtDesk_Layout      layout      = tabpage.OpenLayout();
			layout.Initializing = true;

      ExtDeskNet.ExtDesk_WebBrowserPanel panelwebbrowser 
        =  new ExtDeskNet.ExtDesk_WebBrowserPanel(context);

      panelwebbrowser.Text = "Page Preview - " + strPage;

      panelwebbrowser.Size = new System.Drawing.Size(800, 600);
      await panelwebbrowser.PrepareAsync();

      layout.PlaceControl(panelwebbrowser, 800, 600);
			panelwebbrowser.Dock = DockStyle.Fill;

			strWork = "https://www.webpages.example/" + sqlwebconfig.sqldatabase.DatabaseNameProperty.Trim() + "/" + strPage;
			panelwebbrowser.Navigate(strWork);
      tabpage.Tag = panelwebbrowser.ctlBrowser;
      tabpage.Tag2 = strPage; //url actually

			layout.Initializing = false;

      return 0;
		}

    public async Task<int> CreatePage_SignupEmail()
    {
			ExtDesk_TabPage tabpage = CreateTabPage("Signup Email");
			ExtDesk_Layout layout= tabpage.OpenLayout();
			layout.Initializing = true;

      ExtDesk_TabControl tabcontrol = layout.CreateTabControl(tabpage.Width,tabpage.Height);
      tabcontrol.Dock = DockStyle.Fill;

      tabcontrol.RegisterSelected(this.OnSelected_Refresh_LivePreview);

      CreatePage_SignupEmail_PageSetup(tabcontrol);
      await CreatePage_SignupEmail_EmailResponseAsync(tabcontrol);
      await CreatePage_LivePreviewTabs(tabcontrol, "SignupEmail.aspx?ver=2");

			layout.Initializing = false;

      return 0;
		}

    public async Task<ExtDesk_TabPage> CreatePage_SignupEmail_EmailResponseAsync(ExtDesk_TabControl tabcontrol)
    {
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Email Response");
			ExtDesk_Layout  layout  = tabpage.OpenLayout();
			layout.Initializing = true;
			layout.EventHandler_Activity   = new EventHandler(this.ActionActivity);

			ExtDesk_WebBrowser ctlEmailResponseBrowser = await layout.CreateWebBrowserAsync(this.Width,this.Height,null);
			ctlEmailResponseBrowser.Dock = DockStyle.Fill;


			if (sqlwebconfig.SignupEmailTemplateId.Data>0)
      {
				int intWork = sqlemailtemplate.FindTemplate(sqlwebconfig.SignupEmailTemplateId.Data);
				if (intWork>0) ctlEmailResponseBrowser.NavigateToString(
          sqlemailtemplate.BodyHtml.Text);
			}

			ExtDesk_Panel ctlPanelTop = layout.CreatePanel(this.Width,100);
			ctlPanelTop.Dock = DockStyle.Top;

      CreatePage_SignupEmail_EmailResponse_PanelTop(
        ctlPanelTop.OpenLayout(),
        ctlEmailResponseBrowser);

			return tabpage;
		}

    public void CreatePage_SignupEmail_EmailResponse_PanelTop(
        ExtDesk_Layout layout
      ,ExtDesk_WebBrowser ctlWebBrowser)
		{
			ExtDesk_ComboBox ctlComboEmailId =
        layout.CreateComboBox("Template",200,400,sqlwebconfig.SignupEmailTemplateId, false);
			ctlComboEmailId.Tag=ctlWebBrowser;

			ctlComboEmailId.Add("< No Email Template >",0);

			for (int inx=0; inx<sqlemailtemplate.dtable.Rows.Count; inx++)
      {
				sqlemailtemplate.GetData(inx);
				ctlComboEmailId.Add(sqlemailtemplate.Name.Text
          ,sqlemailtemplate.EmailTemplateId.Data);
			}

      ctlComboEmailId.AutoSizeDropDownWidth();

			layout.NewLine();
			layout.y+=3;

			layout.CreateLabel("(Template Preview) Emailed, Thank you Letter" , 500, true);
			layout.Initializing = false;
			layout.BindDisplay();

			ctlComboEmailId.RegisterSelectedIndexChanged(this.OnTemplateChanged);
		}

    public void CreatePage_SignupEmail_PageSetup(ExtDesk_TabControl tabcontrol)
    {
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Page Setup");
			ExtDesk_Layout layout = tabpage.OpenLayout();
			layout.Initializing = true;
			layout.EventHandler_Activity   = new EventHandler(this.ActionActivity);

			layout.OpenColumn();
			layout.CreateCheckBox("Disable Captcha"         ,200 ,this.sqlwebconfig.SignupEmailDisableCaptcha, true);
			layout.CreateCheckBox("Show Comment"            ,200 ,this.sqlwebconfig.SignupEmailShowAddComment, true);
			layout.CreateCheckBox("Show Zip Code"           ,200 ,this.sqlwebconfig.SignupEmailShowZipCode, true);
			layout.CloseColumn();

			layout.Initializing = false;
		}

    public async Task<int> CreatePage_SignupGroups()
		{
			ExtDesk_TabPage tabpage = CreateTabPage("Signup Attributes");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;

      ExtDesk_TabControl tabcontrol = layout.CreateTabControl(tabpage.Width,tabpage.Height);
      tabcontrol.Dock = DockStyle.Fill;

      tabcontrol.RegisterSelected(this.OnSelected_Refresh_LivePreview);
      CreatePage_SignupGroups_PageSetup(tabcontrol);
      await CreatePage_SignupGroups_EmailResponseAsync(tabcontrol);
      await CreatePage_LivePreviewTabs(tabcontrol,"SignupGroups.aspx?ver=2");

			layout.Initializing = false;

      return 0;
		}

    public async Task<ExtDesk_TabPage> CreatePage_SignupGroups_EmailResponseAsync(ExtDesk_TabControl tabcontrol)
    {
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Email Response");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;
			layout.EventHandler_Activity   = new EventHandler(this.ActionActivity);

			ExtDesk_WebBrowser ctlEmailResponseBrowser =await layout.CreateWebBrowserAsync(this.Width,this.Height,null);
			ctlEmailResponseBrowser.Dock = DockStyle.Fill;

			if (sqlwebconfig.SignupGroupEmailTemplateId.Data>0)
      {
				int intWork = sqlemailtemplate.FindTemplate(sqlwebconfig.SignupGroupEmailTemplateId.Data);
				if (intWork>0) ctlEmailResponseBrowser.NavigateToString(
          sqlemailtemplate.BodyHtml.Text);
			}

      ExtDesk_Panel ctlPanelTop = layout.CreatePanel(this.Width,100);
			ctlPanelTop.Dock = DockStyle.Top;

			CreatePage_SignupGroups_EmailResponse_PanelTop(ctlPanelTop.OpenLayout(),ctlEmailResponseBrowser);

			return tabpage;
		}

    public void CreatePage_SignupGroups_EmailResponse_PanelTop(
        ExtDesk_Layout layout,ExtDesk_WebBrowser ctlWebBrowser)
		{
			ExtDesk_ComboBox ctlComboEmailId =
        layout.CreateComboBox("Template",200,400,sqlwebconfig.SignupGroupEmailTemplateId, false);
			ctlComboEmailId.Tag=ctlWebBrowser;
			ctlComboEmailId.BeginUpdate();

			try
			{
				ctlComboEmailId.Add("< No Email Template >",0);

				for (int inx=0; inx<sqlemailtemplate.dtable.Rows.Count; inx++)
				{
					sqlemailtemplate.GetData(inx);
					ctlComboEmailId.Add(sqlemailtemplate.Name.Text
            ,sqlemailtemplate.EmailTemplateId.Data);
				}
			}
			finally
			{
				ctlComboEmailId.EndUpdate();
			}
      ctlComboEmailId.AutoSizeDropDownWidth();

			layout.NewLine();
			layout.y+=3;

			layout.CreateLabel("(Template Preview) Emailed, Thank you Letter" , 500, true);
			layout.Initializing = false;

			layout.BindDisplay();

			ctlComboEmailId.RegisterSelectedIndexChanged(this.OnTemplateChanged);
		}

    public void CreatePage_SignupGroups_PageSetup(ExtDesk_TabControl tabcontrol)
    {
			//------------ Page Setup ------------
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Page Setup");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;
			layout.EventHandler_Activity   = new EventHandler(this.ActionActivity);

			layout.OpenColumn();
			layout.CreateCheckBox("Disable Captcha"                ,390,this.sqlwebconfig.SignupGroupDisableCaptcha, true);
			layout.CreateCheckBox("Show Lawn Sign Component"				 ,200,this.sqlwebconfig.SignupGroupShowLawnSign, true);

			layout.CreateCheckBox("Show Comments"                  ,200,this.sqlwebconfig.SignupGroupShowAddComment, true);
			layout.CreateCheckBox("Show Employer"                  ,200,this.sqlwebconfig.SignupGroupShowEmployer, true);
			layout.CreateCheckBox("Show Occupation"                ,200,this.sqlwebconfig.SignupGroupShowOccupation, true);

			layout.CreateCheckBox("Required *Email"                ,200,this.sqlwebconfig.SignupGroupIsRequiredEmail, true);

			ExtDesk_CheckBox ctlSignupGroupPreCheckEmailOptIn
				= layout.CreateCheckBox("Pre-Check Email Opt-In"     ,200,this.sqlwebconfig.SignupGroupPreCheckEmailOptIn, true);

			if (context.global.Developer == false)
      {
				ctlSignupGroupPreCheckEmailOptIn.Enabled=false;
			}

			layout.CreateCheckBox("Required *Cell/Home Phone"      ,390,this.sqlwebconfig.SignupGroupIsRequiredCellOrHomePh, true);
			layout.CreateCheckBox("Disable Work Phone  (V=1)"      ,390,this.sqlwebconfig.SignupGroupDisableWorkPhone, true);

			layout.CreateCheckBox("Disable Required *Address"			,200,this.sqlwebconfig.SignupGroupDisableAddressRequired, true);

			//------ Selector -----

			ExtDesk_ComboBox ctlAttributeFolder;

			ctlAttributeFolder=
			layout.CreateComboBox("Attribute Folder 1",220,0,null,this.sqlwebconfig.SignupGroupAttributeFolderId1);
			LoadVoterAttributeFolders(ctlAttributeFolder);
			ctlAttributeFolder.AutoSizeDropDownWidth();

			ctlAttributeFolder=
			layout.CreateComboBox("Attribute Folder 2",220,0,null,this.sqlwebconfig.SignupGroupAttributeFolderId2);
			LoadVoterAttributeFolders(ctlAttributeFolder);
			ctlAttributeFolder.AutoSizeDropDownWidth();

			ctlAttributeFolder=
			layout.CreateComboBox("Attribute Folder 3",220,0,null,this.sqlwebconfig.SignupGroupAttributeFolderId3);
			LoadVoterAttributeFolders(ctlAttributeFolder);
			ctlAttributeFolder.AutoSizeDropDownWidth();

			ctlAttributeFolder=
			layout.CreateComboBox("Attribute Folder 4",220,0,null,this.sqlwebconfig.SignupGroupAttributeFolderId4);
			LoadVoterAttributeFolders(ctlAttributeFolder);
			ctlAttributeFolder.AutoSizeDropDownWidth();

			layout.CloseColumn();
			layout.Initializing = false;
		}

    public async Task<int> CreatePage_SignupNoGroups()
		{
			ExtDesk_TabPage tabpage = CreateTabPage("Signup Without Attributes");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;

      ExtDesk_TabControl tabcontrol = layout.CreateTabControl(tabpage.Width,tabpage.Height);
      tabcontrol.Dock = DockStyle.Fill;

      tabcontrol.RegisterSelected(this.OnSelected_Refresh_LivePreview);

      CreatePage_SignupNoGroups_PageSetup(tabcontrol);
      await CreatePage_SignupNoGroups_EmailResponseAsync(tabcontrol);
      await CreatePage_LivePreviewTabs(tabcontrol,"SignupNoGroups.aspx?ver=2");

			layout.Initializing = false;

      return 0;
		}

    public async Task<ExtDesk_TabPage> CreatePage_SignupNoGroups_EmailResponseAsync(ExtDesk_TabControl tabcontrol)
    {
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Email Response");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;
			layout.EventHandler_Activity   = new EventHandler(this.ActionActivity);

			ExtDesk_WebBrowser ctlEmailResponseBrowser =await layout.CreateWebBrowserAsync(this.Width,this.Height,null);
			ctlEmailResponseBrowser.Dock = DockStyle.Fill;

			if (sqlwebconfig.SignupNoGroupEmailTemplateId.Data>0)
      {
				int intWork = sqlemailtemplate.FindTemplate(sqlwebconfig.SignupNoGroupEmailTemplateId.Data);
				if (intWork>0) ctlEmailResponseBrowser.NavigateToString(
          sqlemailtemplate.BodyHtml.Text);

			}

			ExtDesk_Panel panelTop = layout.CreatePanel(this.Width,100);
			panelTop.Dock = DockStyle.Top;

			CreatePage_SignupNoGroups_EmailResponse_PanelTp(panelTop.OpenLayout(),ctlEmailResponseBrowser);

			return tabpage;
		}

    public void CreatePage_SignupNoGroups_EmailResponse_PanelTp(
        ExtDesk_Layout layout
      , ExtDesk_WebBrowser ctlWebBrowser)
		{
			ExtDesk_ComboBox ctlComboEmailId =
        layout.CreateComboBox("Template",200,400,sqlwebconfig.SignupNoGroupEmailTemplateId, false);

			ctlComboEmailId.Tag=ctlWebBrowser;
			ctlComboEmailId.BeginUpdate();

			try
			{
				ctlComboEmailId.Add("< No Email Template >",0);

				for (int inx=0; inx<sqlemailtemplate.dtable.Rows.Count; inx++)
				{
					sqlemailtemplate.GetData(inx);
					ctlComboEmailId.Add(sqlemailtemplate.Name.Text
            ,sqlemailtemplate.EmailTemplateId.Data);
				}
			}
			finally
			{
				ctlComboEmailId.EndUpdate();
			}
      ctlComboEmailId.AutoSizeDropDownWidth();

			layout.NewLine();
			layout.y+=3;

			layout.CreateLabel("(Template Preview) Emailed, Thank you Letter" , 500, true);
			layout.Initializing = false;

			layout.BindDisplay();

			ctlComboEmailId.RegisterSelectedIndexChanged(this.OnTemplateChanged);
		}

    public void CreatePage_SignupNoGroups_PageSetup(ExtDesk_TabControl tabcontrol)
    {
			//------------ Page Setup ------------
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Page Setup");
			ExtDesk_Layout  layout  = tabpage.OpenLayout();
			layout.Initializing = true;
			layout.EventHandler_Activity   = new EventHandler(this.ActionActivity);

			layout.OpenColumn();
			layout.CreateCheckBox("Disable Captcha", 390, this.sqlwebconfig.SignupNoGroupDisableCaptcha, true);
			layout.CreateCheckBox("Show Lawn Sign Component",200,this.sqlwebconfig.SignupNoGroupShowLawnSign, true);

			ExtDesk_CheckBox ctlSignupNoGroupPreCheckEmailOptIn =
				layout.CreateCheckBox("Pre-Check Email Opt-In",200,this.sqlwebconfig.SignupNoGroupPreCheckEmailOptIn, true);

			if (context.global.Developer == false)
      {
				ctlSignupNoGroupPreCheckEmailOptIn.Enabled=false;
			}
			layout.CloseColumn();
			layout.Initializing = false;
		}

    public async Task<int> CreatePage_SignupPost()
    {
			ExtDesk_TabPage tabpage = CreateTabPage("Signup Post");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;

      ExtDesk_TabControl tabcontrol = layout.CreateTabControl(tabpage.Width,tabpage.Height);
      tabcontrol.Dock = DockStyle.Fill;

      tabcontrol.RegisterSelected(this.OnSelected_Refresh_LivePreview);

      CreatePage_SignupPost_PageSetup(tabcontrol);
      await CreatePage_SignupPost_EmailResponseAsync(tabcontrol);

			layout.Initializing = false;

			return 0;
		}

   public async Task<ExtDesk_TabPage> CreatePage_SignupPost_EmailResponseAsync(ExtDesk_TabControl tabcontrol)
   {
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Email Response");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;
			layout.EventHandler_Activity   = new EventHandler(this.ActionActivity);

			ExtDesk_WebBrowser ctlEmailResponseBrowser =  await layout.CreateWebBrowserAsync(this.Width,this.Height,null);

			ctlEmailResponseBrowser.Dock = DockStyle.Fill;

			if (sqlwebconfig.SignupPostEmailTemplateId.Data>0)
      {
				int intWork = sqlemailtemplate.FindTemplate(sqlwebconfig.SignupPostEmailTemplateId.Data);
				if (intWork>0) ctlEmailResponseBrowser.NavigateToString(
          sqlemailtemplate.BodyHtml.Text);
			}

			ExtDesk_Panel panelTop = layout.CreatePanel(this.Width,100);
			panelTop.Dock = DockStyle.Top;

			CreatePage_SignupPost_EmailResponse_PanelTop(panelTop.OpenLayout(),ctlEmailResponseBrowser);

			return tabpage;
		}

    public void CreatePage_SignupPost_EmailResponse_PanelTop(
        ExtDesk_Layout layout
      , ExtDesk_WebBrowser ctlWebBrowser)
		{
			ExtDesk_ComboBox ctlComboEmailId
        = layout.CreateComboBox("Template",200,400,sqlwebconfig.SignupPostEmailTemplateId, false);

			ctlComboEmailId.Tag=ctlWebBrowser;
			ctlComboEmailId.BeginUpdate();

			try
			{
				ctlComboEmailId.Add("< No Email Template >",0);

				for (int inx=0; inx<sqlemailtemplate.dtable.Rows.Count; inx++)
				{
					sqlemailtemplate.GetData(inx);
					ctlComboEmailId.Add(sqlemailtemplate.Name.Text
            ,sqlemailtemplate.EmailTemplateId.Data);
				}
			}
			finally
			{
				ctlComboEmailId.EndUpdate();
			}
      ctlComboEmailId.AutoSizeDropDownWidth();

			layout.NewLine();
			layout.y+=3;

			layout.CreateLabel("(Template Preview) Emailed, Thank you Letter", 500, true);
			layout.Initializing = false;

			layout.BindDisplay();

			ctlComboEmailId.RegisterSelectedIndexChanged(this.OnTemplateChanged);
		}

    public void CreatePage_SignupPost_PageSetup(ExtDesk_TabControl tabcontrol)
		{
			//------------ Page Setup ------------
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Page Setup");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;
			layout.EventHandler_Activity   = new EventHandler(this.ActionActivity);

			layout.OpenGroup("Security");
			layout.OpenColumn(440);
			ctlWebPostAccessKey =
				layout.CreateTextBox("Access Key (optional)",100,this.sqlwebconfig.WebPostAccessKey,true,0,150);

			ctlWebPostAccessKey.RegisterTextChanged(this.OnTextChanged_WebPostAccessKey);
			ctlWebPostAccessKeyHelp =
				layout.CreateLabel
				("*Insert parameter in post as follows -> accesskey=_yourkey_ ",400,40);
			layout.NewLine();
			layout.CreateLabel("You can add the value, as above, to the URL or add hidden value to your form.",400,40);
			layout.NewLine();
			ctlWebPostAccessKeyHelp2 =
				layout.CreateLabel
				("<input name=\"accesskey\" type=\"hidden\" value=\"_yourkey_\" />",400,40);
			layout.NewLine();

			ctlWebPostRedirect = 
				layout.CreateCheckBox("Redirect to validation form",300,this.sqlwebconfig.WebPostRedirect);
			if (context.global.Developer == false)
				ctlWebPostRedirect.Enabled = false;

			layout.CloseColumn();
			layout.CloseGroup();

			layout.Initializing = false;
		}

    public async Task<int> CreatePage_SignupShort()
		{
			ExtDesk_TabPage tabpage = CreateTabPage("Signup Short");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;

      ExtDesk_TabControl tabcontrol = layout.CreateTabControl(tabpage.Width,tabpage.Height);
      tabcontrol.Dock = DockStyle.Fill;

      tabcontrol.RegisterSelected(this.OnSelected_Refresh_LivePreview);

      CreatePage_SignupShort_PageSetup(tabcontrol);
      await CreatePage_SignupShort_EmailResponseAsync(tabcontrol);
      await CreatePage_LivePreviewTabs(tabcontrol, "SignupShort.aspx?ver=2");

			layout.Initializing = false;

      return 0;
		}

    public async Task<ExtDesk_TabPage> CreatePage_SignupShort_EmailResponseAsync(ExtDesk_TabControl tabcontrol)
    {
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Email Response");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;

			ExtDesk_WebBrowser ctlEmailResponseBrowser = await layout.CreateWebBrowserAsync(this.Width,this.Height,null);
      ctlEmailResponseBrowser.Dock = DockStyle.Fill;

			if (sqlwebconfig.SignupShortEmailTemplateId.Data>0)
      {
				int intWork = sqlemailtemplate.FindTemplate(sqlwebconfig.SignupShortEmailTemplateId.Data);
				if (intWork>0) ctlEmailResponseBrowser.NavigateToString(
          sqlemailtemplate.BodyHtml.Text);
			}

			ExtDesk_Panel ctlPanelTop = layout.CreatePanel(this.Width,100);
			ctlPanelTop.Dock = DockStyle.Top;

      CreatePage_SignupShort_EmailResponse_PanelTop(ctlPanelTop.OpenLayout(),ctlEmailResponseBrowser);

      return tabpage;
		}

    public void CreatePage_SignupShort_EmailResponse_PanelTop(
        ExtDesk_Layout layout
      ,ExtDesk_WebBrowser ctlWebBrowser)
		{
			ExtDesk_ComboBox ctlComboEmailId
        = layout.CreateComboBox("Template",200,400,sqlwebconfig.SignupShortEmailTemplateId, false);

			ctlComboEmailId.Tag=ctlWebBrowser;
			ctlComboEmailId.BeginUpdate();

			try
			{
				ctlComboEmailId.Add("< No Email Template >",0);

				for (int inx=0; inx<sqlemailtemplate.dtable.Rows.Count; inx++)
				{
					sqlemailtemplate.GetData(inx);
					ctlComboEmailId.Add(sqlemailtemplate.Name.Text
            , sqlemailtemplate.EmailTemplateId.Data);
				}
			}
			finally
			{
				ctlComboEmailId.EndUpdate();
			}
      ctlComboEmailId.AutoSizeDropDownWidth();

			layout.NewLine();
			layout.y+=3;

			layout.CreateLabel("(Template Preview) Emailed, Thank you Letter" , 500, true);
			layout.Initializing = false;

			layout.BindDisplay();
			ctlComboEmailId.RegisterSelectedIndexChanged(this.OnTemplateChanged);
		}

    public void CreatePage_SignupShort_PageSetup(ExtDesk_TabControl tabcontrol)
		{
			//------------ Page Setup ------------
			ExtDesk_TabPage ctlTabpageSetup = tabcontrol.CreateTabPage("Page Setup");
			ExtDesk_Layout layoutSetup=ctlTabpageSetup.OpenLayout();
			layoutSetup.Initializing = true;

			layoutSetup.OpenColumn();
			layoutSetup.CreateCheckBox("Disable Captcha", 200, this.sqlwebconfig.SignupShortDisableCaptcha, true);
			layoutSetup.CloseColumn();

			layoutSetup.Initializing = false;
		}

    public void CreatePage_SiteSettings()
		{
			ExtDesk_TabPage tabpage = CreateTabPage("Site Settings");
			ExtDesk_Layout layout=tabpage.OpenLayout();
			layout.Initializing = true;

			layout.OpenColumn();
			ExtDesk_GroupBox ctlLawnSignOptions = null;
      ExtDesk_GroupBox ctlMerchantGroup = null;

      if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.CampaignManager
        || context.global.ApplMode == (int)ExtCore_Enum_ApplMode.PACManager)
      {
        ctlLawnSignOptions = layout.OpenGroup("Lawn Sign Component Options");
        layout.CreateTextBox("Component Label"    , 200, this.sqlwebconfig.LawnSignComponentLabel, true);
			  layout.CreateTextBox("Instructions Label" , 200, this.sqlwebconfig.LawnSignNoteLabel, true);
			  layout.NewLine();
			  layout.CreateLinkLabel("Open Lawn Signs...", 200, OnClick_OpenLawnSignList);
			  layout.CloseGroup();
      }
      else
      {
        if (context.global.Developer == true)
        {
          layout.CreateLabel(
            "Internal - The Lawn Sign component is available in Campaign and PAC only."
            , 600);
        }
        else
        {
          layout.CreateLabel("No components are available.", 600);
        }
      }

			ctlMerchantGroup =	layout.OpenGroup("Merchant Fee Option");

			layout.CreateLabel(
         "Set a fixed percent to cover your transaction costs. If selected by the payer this will add  X  percent to the total transaction."
        , 320
        , 40);

			layout.NewLine();

			layout.x+=5;
			layout.intLabelWidth=75;

			 layout.CreateDecimalBox("I want to add", 65, this.sqlwebconfig.MerchantGatewayFee, false);
			 layout.CreateLabel(" % to cover transaction costs."													, 155);
			 layout.intLabelWidth=layout.intLabelWidthDefault;

			 layout.CreateLabel("Note: To enabled this feature, donation and events need to have 'Merchant Fee Pay Option' enabled.", 320, 40);

			layout.CloseGroup();

      if (ctlLawnSignOptions != null)
      {
        ctlLawnSignOptions.Width = ctlMerchantGroup.Width;
      }
			layout.CloseColumn();

			layout.Initializing = false;
		}


    public void CreatePage_SiteTree()
    {
			ExtDesk_TabPage tabpage = CreateTabPage("[Int] Site Tree");

			ExtDesk_Layout layout = tabpage.OpenLayout();

			//=============
			ctlTreeSite = layout.CreateTreeView(300,tabpage.Height-10);
			ctlTreeSite.Dock = DockStyle.Fill;

			ctlTreeSite.CheckBoxes=true;
			ctlTreeSite.MouseUp += new MouseEventHandler(this.xxOnClick_SiteTreeContextMenu);

			ctlTreeSite.RegisterDragDrop(this.OnDragDrop);
			ctlTreeSite.RegisterDragEnter(this.OnDragEnter);
			ctlTreeSite.RegisterDragOver(this.OnDragOver);

			ctlTreeSite.ImageList = null;

			ExtDesk_TreeNode treenodeParent;
			ExtDesk_TreeNode treenodeChild;
			int intChild;

			treenodeParent = ctlTreeSite.CreateGroup("HOME");
			treenodeParent.CreateGroup("Sub-HOME-1");
			treenodeParent.CreateGroup("Sub-HOME-2");
			ctlTreeSite.CreateGroup("Child-Home");

			for (int inx=0;inx<sqlwebgroup.dtable.Rows.Count;inx++)
      {
				sqlwebgroup.GetData(inx);

				if (sqlwebgroup.ParentId.Data!=0) continue;

				treenodeChild = ctlTreeSite.CreateGroup(sqlwebgroup.Label.Text, sqlwebgroup.GroupId.Data,
						new System.Windows.Forms.MouseEventHandler(xxOnClick_SiteTreeContextMenu), null);

				treenodeChild.EventHandler_DragDrop += this.OnDragDrop_TreeNode;

				intChild = sqlwebgroup.GroupId.Data;

				CreatePage_SiteTree_Attribute(
          treenodeChild, intChild);
			} //for each branch

			ctlTreeSite.RegisterAfterCheck(this.OnAfterCheck);
		}
		//--------------

    public void CreatePage_SiteTree_Attribute(ExtDesk_TreeNode treenodeParent, int intParent)
    {
			ExtDesk_TreeNode treenodeChild;

			for (int inx=0;inx<sqlwebgroup.dtable.Rows.Count;inx++)
      {
				sqlwebgroup.GetData(inx);

				if (sqlwebgroup.ParentId.Data!=intParent) continue;

				treenodeChild = treenodeParent.Create(
          sqlwebgroup.Label.Text,sqlwebgroup.GroupId.Data);

				treenodeChild.TagAlternate2 
					= new System.Windows.Forms.MouseEventHandler(this.xxOnClick_SiteTreeContextMenu);

				treenodeChild.EventHandler_DragDrop += this.OnDragDrop_TreeNode;

				int intChild = sqlwebgroup.GroupId.Data;

				CreatePage_SiteTree_Attribute(
          treenodeChild, intChild);
				
				if (treenodeChild.Nodes.Count==0)
        {
					treenodeChild.NodeFont=ctlTreeSite.Font;
				}
        else
        {
					treenodeChild.NodeFont=ctlTreeSite.HeadingFont;
				}
        treenodeChild.ForeColor   = System.Drawing.Color.Black;
			}
		}
		//-------------

		public ExtDesk_ContextMenuStrip CreatePage_SiteTree_ContextMenu()
		{
			ExtDesk_ContextMenuStrip ContextMenu_SiteTree=new ExtDesk_ContextMenuStrip(context);

			ImageList images = new ImageList();
			images.Images.Add(ExtDesk_Icon.delete_x16);

			ContextMenu_SiteTree.ImageList = images;

			ContextMenu_SiteTree.CreateMenuItem(0,"New",null,this.OnClick_Menu_New);
			ContextMenu_SiteTree.CreateMenuItem(0,"Delete",null,this.OnClick_Menu_Delete);

			return ContextMenu_SiteTree;
		}

	public void CreatePage_TreeGridView()
    {
		
		ExtDesk_TabPage tabpage = this.CreateTabPage("[Int] Site Tree");
		ExtDesk_Layout layout = tabpage.OpenLayout();
		
		TreeGridView1 = new ExtDesk_TreeGridView(context);
		TreeColumn = new ExtDesk_TreeGridColumn(context);
		NameColumn = new ExtDesk_DataGridViewTextBoxColumn(context);
		DescriptionColumn = new ExtDesk_DataGridViewTextBoxColumn(context);
		ImageList1 = new ImageList();
	
		this.SuspendLayout();
        // 
        // treeGridView1
        // 
		TreeGridView1.AllowUserToAddRows = false;
		TreeGridView1.AllowUserToDeleteRows = false;
		TreeGridView1.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
		TreeGridView1.Columns.AddRange(new DataGridViewColumn[] {
            TreeColumn,
            NameColumn,
            DescriptionColumn});
        this.TreeGridView1.Width = this.Width;
        this.TreeGridView1.Height = this.Height;
		TreeGridView1.Dock = DockStyle.Fill;

		TreeGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
		TreeGridView1.ImageList = ImageList1;
		TreeGridView1.Location = new System.Drawing.Point(0, 0);
		TreeGridView1.Name = "treeGridView1";
		TreeGridView1.RowHeadersVisible = true;
		TreeGridView1.Size = new System.Drawing.Size(292, 266);
		TreeGridView1.TabIndex = 0;
        // 
        // treeColumn
        // 
		TreeColumn.DefaultNodeImage = null;
		TreeColumn.HeaderText = "Tree";
		TreeColumn.Name = "treeColumn";
		TreeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // nameColumn
        // 
		NameColumn.HeaderText = "Name";
		NameColumn.Name = "nameColumn";
		NameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // descriptionColumn
        // 
		DescriptionColumn.HeaderText = "Description";
		DescriptionColumn.Name = "descriptionColumn";
		DescriptionColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // imageList1
        // 
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		ImageList1.Images.Add(ExtDesk_Icon.folder_closed16);
		
		layout.CtrlsCurrent.Add(TreeGridView1);

		}
		//--------------

		public static async Task<int> Launch(object sender, EventArgs eventargs)
		{
      // Just moved this here because the initial launch, all the other tabs were loaded in asynchronously
      // and then the form actually lauched, the webviews were going blank because the form was rendered after the tabs lauched.
      // causing the web view controls to go blank for some reason.
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      if (context.global.WebView2FailedInitialization == true)
      {
        ExtDesk_Compact_WebView2RunTimeMessage panelCompact 
          = new ExtDesk_Compact_WebView2RunTimeMessage(context, (Control)sender);
        panelCompact.LaunchAsModalDialog();
        return 0;
      }
      
      TrlDesk_Card_WebSiteConfiguration panelcard = new TrlDesk_Card_WebSiteConfiguration(context, null);
      
      panelcard.RecordID = 1;
      await panelcard.PrepareAsync();

			panelcard.LaunchAsMDIForm(true, null);

			return 0;
		} //Launch

		//---------------------------------------------------------------------

    public void LoadVoterAttributeFolders(ExtDesk_ComboBox combobox)
    {
			//
			// some record types require a sub-classification
			// this procedure will allow you to select any type-record
			// as defined by sqlbio
			//

      TrlCore_SqlTable_VoterAttribute sqlvoterattribute
        = context.global.sqldatabasePrimary.sqlvoterattribute;

			combobox.BeginUpdate();

			try
			{
				// always add a <none> option
				// not used if required, but the item must exist
				combobox.Add("<no folder>", 0);

				for (int inx=0;inx<sqlvoterattribute.dtable.Rows.Count;inx++)
				{
					sqlvoterattribute.GetData(inx);

					if (!sqlvoterattribute.IsFolder.Data) continue;

					combobox.Add(sqlvoterattribute.GetFullName(),sqlvoterattribute.AttributeId.Data);
				}
			}
			finally
			{
				combobox.EndUpdate();
			}
		}
		//--------------

		//---------------------------------------------------------------------

    public void OnAfterCheck(Object sender, TreeViewEventArgs treevieweventargs)
    {
			ExtDesk_TreeNode treenode = (ExtDesk_TreeNode)treevieweventargs.Node;

			base.BoundControlsUpdated= true;
			SetControlButtonsEnableState();
		} //OnAfterCheck

    public void OnChange_Description(Int32 intRow, Int32 intCol, String strWork)
    {
			base.BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		} //OnChange_Description

    public void OnChange_DonationAmount(Int32 intRow, Int32 intCol, decimal decWork)
    {
			base.BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}

    public void OnChange_DonationEnabled(Int32 intRow, Int32 intCol, Boolean flgValue)
    {
			base.BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		} //OnChange_DonationEnbled

    public void OnChange_FrequencyDescription(Int32 intRow, Int32 intCol, String strWork)
    {
			base.BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		} //OnChange_FrequencyDescription

    public void OnChange_FrequencyEnabled(Int32 intRow, Int32 intCol, Boolean flgValue)
    {
			base.BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		} //OnChange_FrequencyChange

    public void OnChange_FrequencySort(Int32 intRow, Int32 intCol, String strWork)
    {
			base.BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		} //OnChange_FrequencySort

    public void OnChange_Name(Int32 intRow, Int32 intCol, String strWork)
    {
			base.BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		} //OnChange_Name

    public void OnChange_WebEnabled(Int32 intRow, Int32 intCol, Boolean flgValue)
    {
			base.BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		} //OnChange_WebEnabled

		//---------------------------------------------------------------------

    public void OnCheckedChanged_ShowAttributeComponent(object sender, System.EventArgs evArgs)
    {
			SetControlsEnableState_Donation();
		}

    public void OnCheckedChanged_ShowDonationTicker(object sender, System.EventArgs evArgs)
    {
			SetControlsEnableState_Donation();
			if (ctlShowDonationTicker.Checked)
			{
				if (ctlDonationTickerSize.Data==0) ctlDonationTickerSize.ModifyData(10);
			}
		}

    public void OnCheckedChanged_SupportRecurring(object sender, System.EventArgs evArgs)
    {
			//
			// the logic is as follows
			// if you do not support frequency
			// then the style has to be blank
			//
			// if you support frequency
			// the style will auto default to radio button
			// 
			// only the user can change from default to drop down
			//

			if (ctlSupportRecurring.Checked)
			{
				ctlFrequencyStyle.Enabled=true;
				ctlFrequencyStyle.SetIndex_Id((int)TrlCore_Enum_DonationFrequencyStyle.ClassicRadio);
			}
			else
			{
				ctlFrequencyStyle.Enabled=false;
				ctlFrequencyStyle.SelectedIndex=-1;
			}
		}

    public void OnCheckShowDisclaimer(object sender, System.EventArgs evArgs)
    {
			if (ctlShowDisclaimer.Checked)
			{
				ctlDisclaimer.Enabled = true;
				ctlShowDisclaimerConfirmEligibility.Enabled=true;
			}
			else
			{
				ctlShowDisclaimerConfirmEligibility.Checked = false;
				ctlShowDisclaimerConfirmEligibility.Enabled=false;
				ctlDisclaimer.Text = "";
				ctlDisclaimer.Enabled = false;
			}
		}
		//-------------

    private void OnClick_ClearCache(Object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
      System.Text.StringBuilder sbMessage = new System.Text.StringBuilder("");

      if (base.IsUpdated())
			{
				ExtDesk_Util.DisplayError(@"Please save your updates before attempting to refresh web pages.");
				return;
			}

			sbMessage.Append
				("For performance reasons, the specifications for web pages are held in ");
			sbMessage.Append
				("memory on the web server.  This function will clear that memory, forcing a reloading ");
			sbMessage.Append
				("of the web page specifications held in your database, thus causing web pages to be refreshed.");

      String strMessage = sbMessage.ToString();
      DialogResult dialogresult
        = ExtDesk_MessageBox.VerifyIntent(this
        , strMessage);

      if (dialogresult!=DialogResult.OK)
			{
				return;
			}

      string strCurrent = System.DateTime.Now.Ticks.ToString();
      string strDatabase = context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower();
      string strURL = "https://www.webpages.example/" + strDatabase + "/default.aspx?ClearCache=" + strCurrent;

      // Modern TLS protection
      ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
      using (var http = new System.Net.Http.HttpClient())
      {
        // ---- Identity Headers ----
        http.DefaultRequestHeaders.UserAgent.ParseAdd(
            "Mozilla/5.0 (compatible; SybeTroInc/1.0)");

        // ---- Send GET Request ----
        var response = http.GetStringAsync(strURL).Result;
      }

      strMessage = "Web pages have been refreshed based on your new specifications.";
      
      ExtCore_Util.DisplayResult(context, strMessage);

      if (TabpageLivePreview!=null)
      {
        ExtDesk_WebBrowser ctlWebBrowser = (ExtDesk_WebBrowser)TabpageLivePreview.Tag;
        ctlWebBrowser.Refresh();
      }
		}

    public void OnClick_ClearImage(object sender, EventArgs evArgs)
    {
      DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent
          (this, "The image selection will be cleared.  The image itself will remain in the system gallery, and will be available for future selection.  Do you wish to proceed?");

			if (dialogresult!=DialogResult.OK)
			{
				return;
			}

			//
			// clear the object
			//
			sqlwebconfig.DocumentImageId.AssignIfDifferent_NullIfZero(0);

			ctlPictureScrollablePanel.ClearImage();

			base.BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}

    public void OnClick_CreditCardGatewayBackFill(Object sender, EventArgs evArgs)
    {
			string strWarning =
				"WARNING: This could create duplicate donation records. Proceed with caution.";
			DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, strWarning);

			if (dialogresult!=DialogResult.OK)
			{
				return;
			}

			TrlDesk_Compact_CreditCardGatewayBackfill ctlLauncher
				= new TrlDesk_Compact_CreditCardGatewayBackfill(context, this);
			ctlLauncher.sqlcreditcard = sqlcreditcard;

			ctlLauncher.LaunchAsModalDialog();
			ctlLauncher.FreeResources();

			if (ctlLauncher.DialogResult!=DialogResult.OK)
			{
				return;
			}
		}


    public void OnClick_EditNew_Template(Object sender, System.EventArgs evArgs)
    {
			if (context.global.WebView2FailedInitialization == true)
			{
				ExtDesk_Compact_WebView2RunTimeMessage ctlMessage = new ExtDesk_Compact_WebView2RunTimeMessage(context, (Control)sender);
				ctlMessage.LaunchAsModalDialog();
				return;
			}
      TrlDesk_Card_Email_TemplateEditor ctlEditor
        = new TrlDesk_Card_Email_TemplateEditor(context, this.formContainer);

      ctlEditor.RecordID=0;
      ctlEditor.MergeWordsAllowed=false;
      ctlEditor.LaunchAsMDIForm(true, null);
		}

    public async Task<int> OnClick_IframeWizard(Object sender, EventArgs evArgs)
    {
			//
			// Calls the Iframe Wizard
			//

			ExtDesk_Panel_Popup ctlSiteCheckup
        = new TrlDesk_Card_IframeWizard(context, this.formContainer);

      await ctlSiteCheckup.PrepareAsync();
			ctlSiteCheckup.LaunchAsMDIForm(true, null);

      return 0;
		} // OnClick_IframeWizard 


    public void OnClick_Menu_Delete(object sender, EventArgs evArgs)
    {
		}

    public void OnClick_Menu_New(object sender, EventArgs evArgs)
    {
		}

    private void OnClick_OpenBrowser_Contribute(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
    {
      String strCurrent = System.DateTime.Now.Ticks.ToString();

      string strDatabase = context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower();
      string strURL = "https://www.webpages.example/" + strDatabase + "/donations.aspx?session=" + strCurrent;

			System.Diagnostics.Process.Start(strURL);
		}

    private void OnClick_OpenBrowser_Events(Object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
    {
      String strCurrent = System.DateTime.Now.Ticks.ToString();

      string strDatabase = context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower();
      string strURL = "https://www.webpages.example/" + strDatabase + "/events.aspx?session=" + strCurrent;

			System.Diagnostics.Process.Start(strURL);
		}

    private void OnClick_OpenBrowser_Signup(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			String strCurrent = System.DateTime.Now.Ticks.ToString();

      string strDatabase = context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower();
			string strURL = "https://www.webpages.example/" + strDatabase + "/signup.aspx?session=" + strCurrent;

			System.Diagnostics.Process.Start(strURL);
		}
		//--------------

    private void OnClick_OpenFundsList(Object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			ExtDesk_Panel_List panellist = new TrlDesk_List_Fund(context, this.formContainer);
			panellist.LaunchAsMDIForm(true, null);
		}
		//--------------

		private void OnClick_OpenLawnSignList(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			ExtDesk_Panel_List panellist = new TrlDesk_List_LawnSignType(context);
			panellist.formCreator = this.formContainer;
			panellist.LaunchAsMDIForm(true, null);
		}
		//--------------

		private void OnClick_OpenPaymentTypeList(Object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
      ExtDesk_Panel_List panellist = new ExtDesk_List_PaymentType(context);
			panellist.formCreator = this.formContainer;
			panellist.LaunchAsMDIForm(true, null);
		}
		//--------------

    public void OnClick_SelectImage(object sender, EventArgs evArgs)
    {
			TrlDesk_Compact_GalleryBrowser ctlLauncher
				= new TrlDesk_Compact_GalleryBrowser(context, this);
			ctlLauncher.AllowUpdate = context.global.AllowUpdate_SystemGallery;
			ctlLauncher.PrepareSettings_SystemGallery();
			ctlLauncher.CalledAsSelector=true;
			ctlLauncher.Prepare();

			ctlLauncher.LaunchAsModalDialog();

			try
			{
				if (ctlLauncher.DialogResult!=DialogResult.OK)
				{
					return;
				}

				if (ctlLauncher.CurrentDocumentID==0)
				{
					return;
				}

				if (ctlLauncher.CurrentDocumentID==this.sqlwebconfig.DocumentImageId.Data)
				{
					return;
				}

				TrlCore_SqlTable_Document sqldocument
				  = new TrlCore_SqlTable_Document(context);


				sqldocument.SelectColumn(sqldocument.Document);
				sqldocument.SelectColumn(sqldocument.DocumentId);

				sqldocument.SqlRead(null, ctlLauncher.CurrentDocumentID);

				ctlPictureScrollablePanel.AddImage(ExtDesk_DescImage_Extend.GetImage(sqldocument.Document));
				this.sqlwebconfig.DocumentImageId.Data = sqldocument.DocumentId.Data;

				this.BoundControlsUpdated= true;
				SetControlButtonsEnableState();
			} // after image selected
			finally
			{
				ctlLauncher.FreeResources();
			}
		}

		//--------------

    public async Task<int> OnClick_ThemeBuilder(object sender, EventArgs evArgs)
    {
			String strOriginal = this.sqlwebconfig.Default_PageThemeCss.Text ;

			TrlDesk_Compact_ThemeBuilder ctlBuilder = new TrlDesk_Compact_ThemeBuilder
				(context, this.sqlwebconfig.Default_PageThemeCss, this);
      await ctlBuilder.PrepareAsync(); //prepare after init
			ctlBuilder.LaunchAsModalDialog();
			ctlBuilder.FreeResources();

			if (ctlBuilder.DialogResult!=DialogResult.OK)
			{
				this.sqlwebconfig.Default_PageThemeCss.Text = strOriginal;
				return 0;
			}

			this.BoundControlsUpdated= true;
			BoundControlTextChanged();

			//
			// Update our 'container' also.
			//
			this.formContainer.BoundControlsUpdated= true;
			this.formContainer.BoundControlTextChanged();

      return 0;
		}
		//-------------

    public void OnClickCopyGatewayRecurringUrl(object sender, EventArgs evArgs)
		{
			Clipboard.SetDataObject(this.ctlGatewayRecurringUrl.Text);
			string strGateway="Vanco";

			if (sqlcreditcard.ProviderTypeId.Data==ExtCore_SqlTable_CreditCardProvider.c_AuthNet)
				strGateway="Authorize.Net";
			else if (sqlcreditcard.ProviderTypeId.Data==ExtCore_SqlTable_CreditCardProvider.c_Vanco)
				strGateway="Vanco";
			else
				strGateway="Gateway";
			MessageBox.Show
				("Copied "+strGateway+" Recurring URL to Clipboard.","Clipboard"
				, MessageBoxButtons.OK
				, MessageBoxIcon.Information
				, MessageBoxDefaultButton.Button1); 
		}

    public void OnClickNewTree(object sender, EventArgs evArgs)
    {
			//add
			sqlwebgroup.SqlInitialize();

			sqlwebgroup.Label.Text="Home";
			sqlwebgroup.ParentId.Data = 0;
			sqlwebgroup.WebConfigId.Data= 1;
			sqlwebgroup.SqlInsert(null);

			sqlwebgroup.SqlInitialize();
			sqlwebgroup.Label.Text="News";
			sqlwebgroup.ParentId.Data = 1;
			sqlwebgroup.WebConfigId.Data= 1;
			sqlwebgroup.SqlInsert(null);

			sqlwebgroup.SqlInitialize();
			sqlwebgroup.Label.Text="Campaigns";
			sqlwebgroup.ParentId.Data = 1;
			sqlwebgroup.WebConfigId.Data= 1;
			sqlwebgroup.SqlInsert(null);

			sqlwebgroup.SqlInitialize();
			sqlwebgroup.Label.Text="Today";
			sqlwebgroup.ParentId.Data = 2;
			sqlwebgroup.WebConfigId.Data= 1;
			sqlwebgroup.SqlInsert(null);

			sqlwebgroup.SqlInitialize();
			sqlwebgroup.Label.Text="Current Events";
			sqlwebgroup.ParentId.Data = 0;
			sqlwebgroup.WebConfigId.Data= 1;
			sqlwebgroup.SqlInsert(null);

		}
		//------------

    protected void OnClose_EditNew_Template(Object sender, EventArgs evArgs)
    {
		} // OnClose_EditTemplate
		//---------------

    public void OnDragDrop(Object sender, DragEventArgs drageventargs)
    {
			//--------------------------------------------------------------
			// OnDragDrop is called when a dragged object is dropped
			// on a treenode NOT on this tree.
			//--------------------------------------------------------------
		} // OnDragDrop

    public void OnDragDrop_TreeNode(Object sender, DragEventArgs drageventargs)
    {
			//-------------------------------------------------------
			// the 'sender' here is the node on which you are dropping.
			//-------------------------------------------------------
			ExtDesk_TreeNode dragtreenodeDragParentNode = (ExtDesk_TreeNode)sender;

			ExtCore_Console.WriteLine(context,
          ExtCore_Debug.GetSourceLoc("OnDragDrop_TreeNode"
            , "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\ElvitroDesk_Card\\ElvitroDesk_Card_WebSiteConfiguration.CS"
            , 2423) 
          + " - SiteTree.OnDragDrop/TreeNode " );

			if (dragtreenodeDragParentNode==null) ExtCore_Console.WriteLine(context,
          ExtCore_Debug.GetSourceLoc("OnDragDrop_TreeNode"
          , "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\ElvitroDesk_Card\\ElvitroDesk_Card_WebSiteConfiguration.CS"
          , 2426) + " - DragParentNode==null \n");
			else ExtCore_Console.WriteLine(context,
				ExtCore_Debug.GetSourceLoc("OnDragDrop_TreeNode"
          , "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\ElvitroDesk_Card\\ElvitroDesk_Card_WebSiteConfiguration.CS"
          , 2428) + " - DragParentNode IS GOOD \n" );

			ExtDesk_TreeNode treenodeAt;
			System.Drawing.Point pt = ctlTreeSite.PointToClient(new System.Drawing.Point(drageventargs.X, drageventargs.Y));
			treenodeAt = (ExtDesk_TreeNode)ctlTreeSite.GetNodeAt(pt.X, pt.Y);

			if (treenodeAt==null) ExtCore_Console.WriteLine(context,
				  ExtCore_Debug.GetSourceLoc("OnDragDrop_TreeNode"
          , "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\ElvitroDesk_Card\\ElvitroDesk_Card_WebSiteConfiguration.CS"
          , 2435) + " - node not found");
			else ExtCore_Console.WriteLine(context,
				ExtCore_Debug.GetSourceLoc("OnDragDrop_TreeNode"
          , "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\ElvitroDesk_Card\\ElvitroDesk_Card_WebSiteConfiguration.CS"
          , 2437) + " DragParentNode - treenode node not found");
		}

    public void OnDragEnter(Object sender, DragEventArgs drageventargs)
    {
			//------------------------------------------
			drageventargs.Effect = DragDropEffects.Move;
			//------------------------------------------
		} //OnDragEnter

    public void OnDragOver(Object sender, DragEventArgs drageventargs)
    {
			//------------------------------------------------------------
			// OnDragOver is the event when an item is dragged over this control.
			// It is this event at which you determine where that
			// dragged item can be dropped.
			//------------------------------------------------------------
			ExtCore_Console.WriteLine(context,
            ExtCore_Debug.GetSourceLoc("OnDragOver"
            , "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\ElvitroDesk_Card\\ElvitroDesk_Card_WebSiteConfiguration.CS"
            , 2447) + " - SiteTree.OnDragOver");

			drageventargs.Effect = DragDropEffects.Move;
		} //OnDragOver

    public void OnMouseDownTree(object sender, MouseEventArgs mouseeventargs)
    {
			//------ Right Button Menu -----
			if (mouseeventargs.Button != MouseButtons.Right)
			{
				return;
			}
			
			Point pt = new Point();
			pt.X = mouseeventargs.X;
			pt.Y = mouseeventargs.Y;

			ExtDesk_TreeNode treenodeSelectedNode;
			treenodeSelectedNode = (ExtDesk_TreeNode)ctlTreeSite.GetNodeAt(mouseeventargs.X,mouseeventargs.Y);

			if (treenodeSelectedNode!=null) ctlTreeSite.SelectedNode = treenodeSelectedNode;
		} // OnMouseDownTree

    public void OnPushDefaultDisclaimer(object sender, System.EventArgs evArgs)
    {
			if (ctlDisclaimer.Enabled==false)
			{
				MessageBox.Show("Disclaimer needs to be enabled.");
				return;
			}

			if (ctlDisclaimer.Text.Length>0)
			{
				MessageBox.Show("Disclaimer needs to be blank to fill in with default.");
				return;
			}

      if (context.global.ApplMode==(int)ExtCore_Enum_ApplMode.NonProfit)
			{
				ctlDisclaimer.Text =
					"<b>Disclaimer:</b><br><ul><li>Donations to "
					+ context.global.sqlcommitteeLogon.CommitteeName.Text
					+ " are non-refundable.</li><li>Donors explicitly release "
					+ context.global.sqlcommitteeLogon.CommitteeName.Text
					+ " from any restrictions on how to use funds donated.</li></ul>";
			}
			else
			{
				ctlDisclaimer.Text =
					"<b>Disclaimer:</b><br><ul><li>The Federal Election Commission requires that"
          +" all of these statements are true for anyone contributing to the campaign."
          +"<br>I am a US Citizen or Permanent Resident"
          +"<br>I am donating my own money"
          +"<br>I am not under contract to the Federal Government"
          +"<br>I am not making this contribution in the name of another person"
          +"<br>I am 18 years of age or older"
          +"<br><br></li><li>If there is an occupation/employer:"
          +" Federal law requires political committees to use their best efforts"
          +" to obtain and report the name, mailing address, occupation, and employer"
          +" for each individual whose contributions aggregate in excess of $200 in an election cycle."
          +"<br /><br /></li>" //li1
          +"<li>Contributions to "
          + context.global.sqlcommitteeLogon.CommitteeName.Text
          +" are not deductible as charitable donations for federal income tax purposes."
          +" Federal law limits contributions to $6,600 per person ($3,300 for the primary"
          +" election + $3,300 for the general election). Contributions can be drawn"
          +" individually or jointly from personal funds only. Joint contributions are"
          +" attributed to each contributor equally. Corporate checks are prohibited."
          +" Cash contributions cannot be accepted. Contributions from"
          +" foreign nationals are prohibited.</li></ul>";
			}

			ctlDisclaimer.Modified=true;
		}

    public void OnPushInsertSecurityText(object sender, System.EventArgs evArgs)
    {
			DialogResult dialogresult =
				MessageBox.Show("Security Text appends (added to) to the end of whatever is existing. "
          + Environment.NewLine + "OK to continue and append the security text."
					, "Update text warning"
					, MessageBoxButtons.OKCancel);

			if (dialogresult!=DialogResult.OK) return;
			else
      {
				String strWork=
					@"<img alt="""" src=""https://www.webpages.example/DemoNonProfitMark"
					+ @"/doc/MwAwADQANgA4ADgANAAwAC0AMQAwADEAMgA0AA2/Padlock.png"" "
					+ @"style=""float:left; height:144px; margin-left:10px; margin-right:10px; "
					+ @"width:100px"" /></p>"
					+ @"<p><strong>For the security conscious</strong> - You may notice this "
          + @"page does not display the padlock or https in the address bar.&nbsp; However, "
          +@"the portion of the page above that captures your name and credit card "
          + @"information is connected by secure server to our database provider (SybeTro)."
          + @"&nbsp; <strong>Their server IS securing your credit card transaction</strong>. "
					+ @"If you would like to see the actual page processing this transaction, click "
					+ @"<a href=""https://www.webpages.example/"
					+ @context.global.sqldatabasePrimary.DatabaseNameProperty
					+ @"/donations.aspx?banner=0"" target=""_blank"">"
					+ @"this link</a>.</p>";

				if (ctlDisclaimer.Enabled==false)
				{
					MessageBox.Show("Disclaimer needs to be enabled.");
					return;
				}

				ctlDisclaimer.Text += strWork;
				ctlDisclaimer.Modified=true;
			}
		}

    public void OnSelected_Refresh_LivePreview(object sender, TabControlEventArgs tabcontroleventargs)
    {
      // If we have a live preview tab we refresh the web browser when it is selected
      ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
      if (tabpage.TabPageId == 46076)
      {
        ExtDesk_WebBrowser ctlWebBrowser = (ExtDesk_WebBrowser)tabpage.Tag;
        String strUrl = (String)tabpage.Tag2;
        String strFullUrl = "https://www.webpages.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() + "/" + strUrl;

        ctlWebBrowser.Navigate(strFullUrl);
        ctlWebBrowser.Refresh();

        this.TabpageLivePreview = tabpage;
      }
    }

    public void OnTemplateChanged(object sender, System.EventArgs evArgs)
    {
      ExtDesk_ComboBox ctlComboBox = (ExtDesk_ComboBox)sender;
      ExtDesk_WebBrowser ctlWebBrowser = (ExtDesk_WebBrowser)ctlComboBox.Tag;

      int intWork = sqlemailtemplate.FindTemplate(ctlComboBox.GetId());
      
      if (intWork>0) ctlWebBrowser.NavigateToString(
        sqlemailtemplate.BodyHtml.Text);
    }

    public void OnTextChanged_WebPostAccessKey(object sender, EventArgs evArgs)
    {
			SetAccessKeyHelpLabel();
		}

    protected override async Task<int> PrepareControlsAsync(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      if (this.sqlwebconfig.WebConfigId.Data==0)
        base.Text="New Website Configuration";
      else
        base.Text="Update Website Configuration";

      layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

			//-----------------------------

			layout.OpenColumn(120);

			layout.CreateTextBox ("Site Title",250 ,this.sqlwebconfig.SiteTitle, true);
			layout.CreateTextBox ("Permitted Domains"	,250 ,this.sqlwebconfig.PermittedDomains, true);
			layout.CreateTextBox ("Meta Description"	,250 ,this.sqlwebconfig.MetaDescription, true);
			layout.CreateTextBox ("Meta Keywords"			,250 ,this.sqlwebconfig.MetaKeywords, true);
			layout.CreateTextBox ("Theme Name"				,250 ,this.sqlwebconfig.ThemeName, true);

			//
			// Selling options
			//

			layout.y+=3;
			layout.CreateDecimalBox ("Flat Shipping Fee"				      , 50 ,this.sqlwebconfig.FlatShippingFee, true);

			layout.y+=3;
			layout.CreateCheckBox ("Enable double Opt-In for all forms" , 250 ,this.sqlwebconfig.EmailDoubleOptInAllForms, true);

			//-----------------

			layout.CloseColumn();

			//-----------------

			layout.OpenColumn();

			layout.OpenGroup("Refresh web pages");

			layout.CreateLinkLabel("Click here to refresh your web pages using updated specifications.",250,40,OnClick_ClearCache);
			layout.NewLine();

			layout.CloseGroup();

			layout.CloseColumn();

			//---------------------------------

			CreatePage_SiteSettings();



			if (context.global.Developer == true) CreatePage_BannerLogo();

      await CreatePage_Events();
			await CreatePage_Donation();
			await CreatePage_SignupEmail();
			await CreatePage_SignupShort();
			await CreatePage_SignupNoGroups();
			await CreatePage_SignupGroups();
			await CreatePage_SignupPost();

      //---------------------------

			if (this.sqlwebconfig.DonationShowDisclaimer.Data) ctlDisclaimer.Enabled = true;
			else ctlDisclaimer.Enabled = false;

			SetControlsEnableState_Donation();

			return 0;
		} //PrepeareControls

    protected override void PrepareControlsAfterBind()
    {
			//---------------------------------------------------------------
			// Sometimes you have to order your controls after the bind
			// has completed, for this you override the base function
			// PrepareControlsAfterBind()
			//---------------------------------------------------------------


			if (ctlWebPostAccessKey!=null) SetAccessKeyHelpLabel();

		} //PrepareControlsAfterBind

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
		}

    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
			if (context.global.Developer) menufileinternalsi.Add("[Internal] Insert Node", new System.EventHandler(OnClickNewTree));
		} //PrepareMenu_File


    public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
    {
			toolstrip.AddButton("Iframe Wizard", "Iframe Wizard"
        , ExtDesk_Icon.wizard16
        ,  this.OnClick_IframeWizard);

			toolstrip.AddButton("Theme Builder", "Theme Builder"
        , ExtDesk_Icon.colour_wheel_16
        , this.OnClick_ThemeBuilder);

		}

    public override int Read(Int32 intId)
    {
      //-------- Credit Card Section ----------
      
      //-----------
			sqlcreditcard.SelectColumn(sqlcreditcard.ProviderTypeId);

			sqlcreditcard.CreateDataTable();
			sqlcreditcard.SqlRead(null,1);

			//---------- Frequency -----
			sqlfrequency.SelectColumn(sqlfrequency.RecurrenceTypeId);
			sqlfrequency.SelectColumn(sqlfrequency.WebDescription);
			sqlfrequency.SelectColumn(sqlfrequency.DescriptionDefault);
			sqlfrequency.SelectColumn(sqlfrequency.Enabled);
			sqlfrequency.SelectColumn(sqlfrequency.Sequence);
			sqlfrequency.SelectColumn(sqlfrequency.VancoFrequencyCode);

			sqlfrequency.CreateDataTable();
			sqlfrequency.SetOrder(sqlfrequency.Sequence, sqlfrequency.WebDescription);
			sqlfrequency.SqlLoad(null);

			//---------------------------

			sqldonationtype.SelectColumn(sqldonationtype.DonationAmount);
			sqldonationtype.SelectColumn(sqldonationtype.DonationDesc);
			sqldonationtype.SelectColumn(sqldonationtype.DonationId);
			sqldonationtype.SelectColumn(sqldonationtype.Enabled);
			sqldonationtype.CreateDataTable();
			sqldonationtype.SqlLoad(null);

			sqleventparticipanttype.SelectColumn(sqleventparticipanttype.ParticipantTypeDescription);
			sqleventparticipanttype.SelectColumn(sqleventparticipanttype.ParticipantTypeId);
			sqleventparticipanttype.SelectColumn(sqleventparticipanttype.ParticipantTypeWebEnabled);

			sqleventparticipanttype.CreateDataTable();
			sqleventparticipanttype.Where(sqleventparticipanttype.ParticipantTypeId, ">", 0);
			sqleventparticipanttype.SqlLoad(null);

			sqlwebgroup.SelectColumn(sqlwebgroup.GroupId);
			sqlwebgroup.SelectColumn(sqlwebgroup.Label);
			sqlwebgroup.SelectColumn(sqlwebgroup.ParentId);
			sqlwebgroup.SelectColumn(sqlwebgroup.WebConfigId);

			sqlwebgroup.CreateDataTable();
			sqlwebgroup.SqlLoad(null);
			//----------------------------
			//	WebConfig
			//----------------------------
			//	Refresh needed to update our document connection.

			sqlwebconfig.JoinOuter_Document();

			//----------------------------
			//	Columns Section.
			//----------------------------

			//---------------

      //joined docuement table is cached in sqldatabase for actual document

			sqlwebconfig.SelectColumn(this.sqlwebconfig.sqldocument.DocumentId);
      sqlwebconfig.SelectColumn(this.sqlwebconfig.sqldocument.Name);
      sqlwebconfig.SelectColumn(this.sqlwebconfig.sqldocument.Document);
      sqlwebconfig.SelectColumn(this.sqlwebconfig.DocumentImageId);

			//-----------
      sqlwebconfig.SelectColumn(this.sqlwebconfig.MetaDescription);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.MetaKeywords);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.MerchantGatewayFee);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.EmailDoubleOptInAllForms);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.PermittedDomains);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SiteTitle);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationStyleAmountLocationId);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.ThemeName);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.WebConfigId);

			//------- Signup w Groups
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupDisableCaptcha);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupIsRequiredEmail);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupIsRequiredCellOrHomePh);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupEmailTemplateId);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.LawnSignComponentLabel);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.LawnSignNoteLabel);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupAttributeFolderId1);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupAttributeFolderId2);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupAttributeFolderId3);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupAttributeFolderId4);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupShowAddComment);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupShowEmployer);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupShowOccupation);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupShowLawnSign);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupPreCheckEmailOptIn);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupDisableAddressRequired);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupGroupDisableWorkPhone);

			//------- Signup no Group
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupNoGroupDisableCaptcha);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupNoGroupShowLawnSign);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupNoGroupEmailTemplateId);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupNoGroupPreCheckEmailOptIn);
			
			//----- Binding's for Donations
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationAttributeFolderId1);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationAttributeFolderId2);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationAttributeFolderId3);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationAttributeFolderId4);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationDisclaimer);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.Default_PageThemeCss);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationFrequencyStyleId);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationButtonLabel);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationIncludeGatewayFeePay);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationAmountBoxLabel);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationContactBoxLabel);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationDisclaimerBoxLabel);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationFrequencyLabel);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationFundLabel);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationDisableCaptcha);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationHonorLabel);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationIsFederalRequired);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationIsEmailRequired);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationIsPhoneRequired);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationIsDisclaimerRequired);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationEmailSubject);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationEmailTemplateId);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationNoDefaultAmount);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationPreCheckEmailOptIn);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowDisclaimer);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowOtherAmount);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowAddComment);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowHonorOf);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowDonationFreq_EndDate);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowDonationDescription);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowTitle);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowMiddleName);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowSuffix);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowNickName);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowOrigDpDnRestrictFunds);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowAttributeComponent);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationShowLawnSignComponent);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationVersionControlNumber);

			//----- Events.aspx
			sqlwebconfig.SelectColumn(this.sqlwebconfig.Events_DisableCaptcha);

			//----- Sign up Email Page
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupEmailDisableCaptcha);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupEmailTemplateId);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupEmailEmailSubject);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupEmailShowAddComment);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupEmailShowZipCode);

			//------- Signup Post
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupPostEmailTemplateId);

			//----- Signip Short Page
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupShortDisableCaptcha);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.SignupShortEmailTemplateId);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.CCEmail_Group);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.CCEmail_Newsletter);

			//------ Shipping Fee
			sqlwebconfig.SelectColumn(this.sqlwebconfig.FlatShippingFee);

	    //------ Donation Ticker
	    sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationEnableDonationTicker);
	    sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationDonationTickerSize);
	    sqlwebconfig.SelectColumn(this.sqlwebconfig.DonationDonationTickerStartDate);

			//------ Web Post
			sqlwebconfig.SelectColumn(this.sqlwebconfig.WebPostAccessKey);
			sqlwebconfig.SelectColumn(this.sqlwebconfig.WebPostRedirect);

			//----------- Create Datatable -------
			sqlwebconfig.CreateDataTable();

			//-------- Attach Email Template Section --------

			sqlemailtemplate.SelectColumn(sqlemailtemplate.EmailTemplateId);
			sqlemailtemplate.SelectColumn(sqlemailtemplate.Name);
			sqlemailtemplate.SelectColumn(sqlemailtemplate.BodyHtml);
  
			sqlemailtemplate.CreateDataTable();

			//-----------

			sqlemailtemplate.SelectHtml();

			//---------------
			sqlemailtemplate.SqlLoad(null);
			//-------------

			if (intId==0) return 0;
			else
			{
				base.SqlGroupOpen();
				ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intId);
				base.SqlGroupRead(sqlwebconfig, sqlwebconfig.SelectID_New(sqlparm));

				base.SqlGroupClose();

				//-----
				sqlwebconfig.RecordID = sqlwebconfig.WebConfigId.Data;
				int intReturn = 0;

				if (sqlwebconfig.dtable.Rows.Count==0)
				{
					sqlwebconfig.Load(null);
					MessageBox.Show("An existing configuration for SybeTro\nwas not found, so I created on for you. Click link again to open.");
					intReturn=1;
				}

				return intReturn;
			}

		} //Read

		//-----

    public void SetAccessKeyHelpLabel()
    {
      System.Text.StringBuilder sbHtml=new System.Text.StringBuilder(
				"** Insert parameter in post as follows -> accesskey=_yourkey_");
			System.Text.StringBuilder sbHtml2=new System.Text.StringBuilder(
				"<input name=\"accesskey\" type=\"hidden\" value=\"_yourkey_\" />");

			if (ctlWebPostAccessKey.Text=="")
			{
				ctlWebPostAccessKeyHelp.Text = sbHtml.ToString();
				ctlWebPostAccessKeyHelp2.Text = sbHtml2.ToString();
			}
			else
			{
				ctlWebPostAccessKeyHelp.Text = sbHtml.Replace("_yourkey_",ctlWebPostAccessKey.Text).ToString();
				ctlWebPostAccessKeyHelp2.Text = sbHtml2.Replace("_yourkey_",ctlWebPostAccessKey.Text).ToString();			
			}
		} // SetAccessKeyHelpLabel

    public void SetControlsEnableState_Donation()
    {
			if (ctlShowDonationTicker.Checked)
			{
				ctlDonationTickerSize.Enabled=true;
				ctlDonationTickerStartDate.Enabled=true;
			}
			else
			{
				ctlDonationTickerSize.Enabled=false;
				ctlDonationTickerStartDate.Enabled=false;
			}

			//------------------

			if (ctlSupportRecurring!=null)
			{
				if (ctlSupportRecurring.Checked) ctlFrequencyStyle.Enabled=true;
				else ctlFrequencyStyle.Enabled=false;
			}

			//-----------------

			if (ctlShowAttributeComponent!=null)
			if (ctlShowAttributeComponent.Checked)
			{
				ctlDonationAttributeFolder1.Enabled	=true;
				ctlDonationAttributeFolder2.Enabled	=true;
				ctlDonationAttributeFolder3.Enabled	=true;
				ctlDonationAttributeFolder4.Enabled	=true;
			}
			else
			{
				ctlDonationAttributeFolder1.Enabled	=false;
				ctlDonationAttributeFolder2.Enabled	=false;
				ctlDonationAttributeFolder3.Enabled	=false;
				ctlDonationAttributeFolder4.Enabled	=false;
			}
		}

    public void TreeGridView()
    {
			//-----------------
  		ExtDesk_TreeGridNode gridnodeChild;
			
			for (int inx=0;inx<sqlwebgroup.dtable.Rows.Count;inx++)
			{
				sqlwebgroup.GetData(inx);

				gridnodeChild = TreeGridView1.Nodes.Add(sqlwebgroup.Label.Text);

				TreeGridView_Attribute(gridnodeChild, sqlwebgroup.GroupId.Data);
			} //for each branch
		   //---------------------
		}
		//--------------

    public void TreeGridView_Attribute(ExtDesk_TreeGridNode treegridnodeParent, int intParent)
    {
			ExtDesk_TreeGridNode gridnodeChild;

			for (int inx=0;inx<sqlwebgroup.dtable.Rows.Count;inx++)
			{
				sqlwebgroup.GetData(inx);

				if (sqlwebgroup.ParentId.Data!=intParent) continue;

				gridnodeChild = treegridnodeParent.Nodes.Add(sqlwebgroup.Label.Text);

				TreeGridView_Attribute(gridnodeChild, sqlwebgroup.GroupId.Data);
			}
		}
		//-------------
		//--------------

    public override void Update_After(ExtCore_SqlConn sqlconn)
    {
			sqldonationtype.NeedIdentityColumnUpdated    = true;
			sqldonationtype       .CommitUpdates(sqlconn);
			sqlfrequency.NeedIdentityColumnUpdated       = true;
			sqlfrequency          .CommitUpdates(sqlconn);
			sqleventparticipanttype.NeedIdentityColumnUpdated   = true;
			sqleventparticipanttype          .CommitUpdates(sqlconn);
		}
		//--------------

    public void xxOnClick_SiteTreeContextMenu(Object sender, System.Windows.Forms.MouseEventArgs mouseeventargs)
    {
			if (mouseeventargs.Button!=MouseButtons.Right) return;

			ctlTreeSite.SelectedNode = ctlTreeSite.GetNodeAt(mouseeventargs.Location);

			ExtDesk_ContextMenuStrip ContextMenu_SiteTree=new ExtDesk_ContextMenuStrip(context);

			ImageList images = new ImageList();

			images.Images.Add(ExtDesk_Icon.delete_x16);

			ContextMenu_SiteTree.ImageList = images;

			ExtDesk_TreeNode treenodeContextMenuSelected;
			treenodeContextMenuSelected = (ExtDesk_TreeNode)ctlTreeSite.GetNodeAt(mouseeventargs.X,mouseeventargs.Y);

			if (treenodeContextMenuSelected==null) ContextMenu_SiteTree.CreateMenuItem(0,"treenode=null",null,this.OnClick_Menu_New);
			else ContextMenu_SiteTree.CreateMenuItem(0,treenodeContextMenuSelected.Text,null,OnClick_Menu_New);

			ContextMenu_SiteTree.CreateMenuItem(0,"NEW...",null,OnClick_Menu_New);
			ContextMenu_SiteTree.CreateMenuItem(0,"Delete...",null,OnClick_Menu_Delete);


			ContextMenu_SiteTree.Show(ctlTreeSite,mouseeventargs.Location);
		}
    }
}
