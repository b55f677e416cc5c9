/*
 * Holds the state of a voter contact card built on TrlDesk_Panel_Card: on/off flags, references to
 * the card's controls, SQL table objects and tab pages, all as auto-properties apart from Prefer.
 * Every bool here starts false, and every control, table and tab page reference starts null
 * because none has an initializer, so each must be assigned before it is used. Public members can
 * be set from outside the card, while the private ones can only be reached from within this class.
 * Prefer is the one computed member: it reads the shared context's ContactCardPreference on every
 * access instead of storing its own copy. The Label and LinkLabel aliases make those two simple
 * names mean the WinForms types, even if another imported namespace also declares a type with
 * either name.
 */
using ExtCore;
using ExtDeskNet;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TrlCore;
using Label = System.Windows.Forms.Label;
using LinkLabel = System.Windows.Forms.LinkLabel;
using Microsoft.VisualBasic;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
    {
        /// <summary>
        /// Both email flags start false, so a new card reports neither an available address nor
        /// loaded emails until code sets them; they are separate properties, and setting one leaves
        /// the other unchanged.
        /// </summary>
        public bool EmailAddressAvailable { get; set; } = false;
        public bool EmailsLoaded { get; set; } = false;
        /// <summary>
        /// Public and initially false, so a card does no reminder work driven by this flag unless a
        /// caller sets it first.
        /// </summary>
        public bool FlgDoReminder { get; set; } = false;
        /// <summary>
        /// Private, so only members of this class can read or change the lock state; it starts
        /// false on every new card.
        /// </summary>
        private bool FlgLocked { get; set; } = false;
        /// <summary>
        /// Starts false; any caller holding the card can switch it on, because the setter is
        /// public.
        /// </summary>
        public bool IsInternalMarketingMode { get; set; } = false;

        /// <summary>
        /// Each of the 35 page flags, ShowPage_Access through ShowPage_Work_Full, is a separate
        /// public bool that starts false; nothing in these declarations ties one flag to another.
        /// </summary>
        public bool ShowPage_Access { get; set; } = false;
        public bool ShowPage_Activity { get; set; } = false;
        public bool ShowPage_Address { get; set; } = false;
        public bool ShowPage_Attribute { get; set; } = false;
        public bool ShowPage_Contact { get; set; } = false;
        public bool ShowPage_Contribution { get; set; } = false;
        public bool ShowPage_Control { get; set; } = false;
        public bool ShowPage_EmailLog { get; set; } = false;
        public bool ShowPage_Event { get; set; } = false;
        public bool ShowPage_Filter { get; set; } = false;
        /// <summary>
        /// ShowPage_Household_Voters is independent of ShowPageGroup_Household further down, so
        /// setting either one leaves the other unchanged.
        /// </summary>
        public bool ShowPage_Household_Voters { get; set; } = false;
        public bool ShowPage_Gallery { get; set; } = false;
        public bool ShowPage_LawnSign { get; set; } = false;
        public bool ShowPage_Log { get; set; } = false;
        public bool ShowPage_Mail { get; set; } = false;
        /// <summary>
        /// ShowPage_Mail_BulkInfo is its own property, so turning ShowPage_Mail on does not turn
        /// this one on, and the reverse also holds.
        /// </summary>
        public bool ShowPage_Mail_BulkInfo { get; set; } = false;
        public bool ShowPage_Map { get; set; } = false;
        public bool ShowPage_Sales { get; set; } = false;
        public bool ShowPage_Membership { get; set; } = false;
        public bool ShowPage_Note { get; set; } = false;
        public bool ShowPage_Other { get; set; } = false;
        public bool ShowPage_Pledges { get; set; } = false;
        public bool ShowPage_Poll { get; set; } = false;
        public bool ShowPage_Profile { get; set; } = false;
        public bool ShowPage_Refund { get; set; } = false;
        public bool ShowPage_Relation { get; set; } = false;
        public bool ShowPage_Roles { get; set; } = false;
        public bool ShowPage_Settings { get; set; } = false;
        public bool ShowPage_Dashboard { get; set; } = false;
        public bool ShowPage_Time { get; set; } = false;
        public bool ShowPage_User { get; set; } = false;
        public bool ShowPage_Vote { get; set; } = false;
        public bool ShowPage_VoteHistory { get; set; } = false;
        /// <summary>
        /// ShowPage_Work and ShowPage_Work_Full are two independent flags, so both can be true at
        /// once and code reading them has to handle that combination.
        /// </summary>
        public bool ShowPage_Work { get; set; } = false;
        public bool ShowPage_Work_Full { get; set; } = false;

        /// <summary>
        /// The five group flags start false and are not derived from the page flags above, so
        /// setting a group flag changes no page flag, and the reverse also holds.
        /// </summary>
        public bool ShowPageGroup_Admin { get; set; } = false;
        public bool ShowPageGroup_Financial { get; set; } = false;
        public bool ShowPageGroup_General { get; set; } = false;
        public bool ShowPageGroup_Household { get; set; } = false;
        public bool ShowPageGroup_Log { get; set; } = false;

        /// <summary>
        /// Public bool with a false default, unrelated by declaration to the page or group flags.
        /// </summary>
        public bool TBData { get; set; } = false;
        /// <summary>
        /// A new card starts with DeleteType.Logical rather than any other member of DeleteType.
        /// Code that needs a different delete behaviour must assign it before a delete runs.
        /// </summary>
        public DeleteType DeleteType { get; set; } = DeleteType.Logical;
        /// <summary>
        /// The seven button references (send email, send text, and the five logon buttons) are
        /// private, so only this class can wire or press them; each is null until assigned.
        /// </summary>
        private ExtDesk_Button ctlSendEmail { get; set; }
        private ExtDesk_Button ctlSendTextButton { get; set; }
        private ExtDesk_Button ctlLogonRevokeAllAccess { get; set; }
        private ExtDesk_Button ctlLogonAdmin { get; set; }
        private ExtDesk_Button ctlLogonFinancial { get; set; }
        private ExtDesk_Button ctlLogonCommunications { get; set; }
        private ExtDesk_Button ctlLogonMassUpdates { get; set; }
        /// <summary>
        /// The check box references from here on are public, so outside code can read or set their
        /// state directly; each is null until the control is created and assigned.
        /// </summary>
        public ExtDesk_CheckBox ctlAllowBroadcast { get; set; }
        public ExtDesk_CheckBox ctlAllowCustomization_Ethnicity { get; set; }
        public ExtDesk_CheckBox ctlAllowCustomization_Group { get; set; }
        public ExtDesk_CheckBox ctlAllowCustomization_Issue { get; set; }
        public ExtDesk_CheckBox ctlAllowCustomization_Party { get; set; }
        public ExtDesk_CheckBox ctlAllowCustomization_Role { get; set; }
        public ExtDesk_CheckBox ctlAllowCustomization_Support { get; set; }
        public ExtDesk_CheckBox ctlAllowCustomization_Volunteer { get; set; }
        public ExtDesk_CheckBox ctlAllowExport { get; set; }
        public ExtDesk_CheckBox ctlAllowImport { get; set; }
        public ExtDesk_CheckBox ctlAllowMassupdate { get; set; }
        public ExtDesk_CheckBox ctlAllowMembershipAccess { get; set; }
        public ExtDesk_CheckBox ctlAllowPollingAccess { get; set; }
        public ExtDesk_CheckBox ctlAllowProfileAccess { get; set; }
        public ExtDesk_CheckBox ctlAllowRead_Calendar { get; set; }
        public ExtDesk_CheckBox ctlAllowRead_Contribution { get; set; }
        public ExtDesk_CheckBox ctlAllowRead_Financial { get; set; }
        public ExtDesk_CheckBox ctlAllowRead_Poll { get; set; }
        public ExtDesk_CheckBox ctlAllowRead_Security { get; set; }
        public ExtDesk_CheckBox ctlAllowRead_Voter { get; set; }
        public ExtDesk_CheckBox ctlAllowUpdate_Calendar { get; set; }
        public ExtDesk_CheckBox ctlAllowUpdate_Contribution { get; set; }
        public ExtDesk_CheckBox ctlAllowUpdate_Financial { get; set; }
        public ExtDesk_CheckBox ctlAllowUpdate_Poll { get; set; }
        public ExtDesk_CheckBox ctlAllowUpdate_Security { get; set; }
        public ExtDesk_CheckBox ctlAllowUpdate_Voter { get; set; }
        public ExtDesk_CheckBox ctlAllowWindowsAccess { get; set; }
        public ExtDesk_CheckBox ctlAltEMailAwaitingOptInConfirmation { get; set; }
        public ExtDesk_CheckBox ctlAltEmailBounced { get; set; }
        public ExtDesk_CheckBox ctlAltEmailEnabled { get; set; }
        public ExtDesk_CheckBox ctlAltEmailImportedAwaitingOptInConfirmation { get; set; }
        public ExtDesk_CheckBox ctlAltEmailImportedDoNotMail { get; set; }
        public ExtDesk_CheckBox ctlAltEmailListFlag { get; set; }
        public ExtDesk_CheckBox ctlAltEmailReportedAsAbuse { get; set; }
        public ExtDesk_CheckBox ctlAltEmailUnsubscribed { get; set; }
        public ExtDesk_CheckBox ctlApplyUserFilter { get; set; }
        public ExtDesk_CheckBox ctlAssignToCommittee { get; set; }
        public ExtDesk_CheckBox ctlDatabaseIsContained { get; set; }
        /// <summary>
        /// Primary email status check boxes, matched one to one with the ctlAltEmail set above
        /// apart from the bypass flag on the next line.
        /// </summary>
        public ExtDesk_CheckBox ctlEMailAwaitingOptInConfirmation { get; set; }
        public ExtDesk_CheckBox ctlEMailBounced { get; set; }
        public ExtDesk_CheckBox ctlEmailBypassOpenFilter { get; set; }
        public ExtDesk_CheckBox ctlEMailEnabled { get; set; }
        public ExtDesk_CheckBox ctlEMailImportedAwaitingOptInConfirmation { get; set; }
        public ExtDesk_CheckBox ctlEMailImportedDoNotMail { get; set; }
        public ExtDesk_CheckBox ctlEMailListFlag { get; set; }
        public ExtDesk_CheckBox ctlEmailReportedAsAbuse { get; set; }
        public ExtDesk_CheckBox ctlEMailUnsubscribed { get; set; }
        public ExtDesk_CheckBox ctlListAssignable { get; set; }
        public ExtDesk_CheckBox ctlLobbyist { get; set; }
        public ExtDesk_CheckBox ctlMatchContributions { get; set; }
        public ExtDesk_CheckBox ctlMatchWebEnable { get; set; }
        /// <summary>
        /// The 36 module check boxes, ctlModuleActive_Banking through
        /// ctlModuleActive_WebComponents, are independent controls; none of these declarations
        /// links one module's box to another's.
        /// </summary>
        public ExtDesk_CheckBox ctlModuleActive_Banking { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_Calendar { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_Canvassing { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_Dashboard { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_Disbursements { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_DonationManagement { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_EmailCampaign { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_EventManagement { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_FecFiler { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_Financial { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_FinancialReports { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_FullCRM { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_Future { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_Gallery { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_HouseholdManagement { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_IQ { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_LawnSigns { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_LogManagement { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_MetricDisplays { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_PledgeManagement { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_Polling { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_ProductSales { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_Receipts { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_RelationshipManagement { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_Reminders { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_SharedDatabases { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_SoftCredits { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_SqlSearch { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_StateFiler { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_StateVoterList { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_TaskManagement { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_Texting { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_TimeManagement { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_VenueCharting { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_VoteHistory { get; set; }
        public ExtDesk_CheckBox ctlModuleActive_WebComponents { get; set; }
        /// <summary>
        /// Three SMS status boxes, separate from both email sets, so a change to an email status
        /// leaves these unchanged.
        /// </summary>
        public ExtDesk_CheckBox ctlSmsListFlag { get; set; }
        public ExtDesk_CheckBox ctlSmsUnsubscribed { get; set; }
        public ExtDesk_CheckBox ctlSmsBounced { get; set; }
        public ExtDesk_CheckBox ctlUserCannotChangePassword { get; set; }
        public ExtDesk_CheckBox ctlExemptFromSalesTax { get; set; }
        public ExtDesk_CheckBox ctlTrailBlazerSupportRole { get; set; }
        /// <summary>
        /// Combo box references; most are public, but ctlCandidateX, ctlContactFrequency,
        /// ctlNextOperation and ctlPollAssigned are private and can only be reached from inside the
        /// class.
        /// </summary>
        public ExtDesk_ComboBox ctlBusCity { get; set; }
        public ExtDesk_ComboBox ctlBusCounty { get; set; }
        public ExtDesk_ComboBox ctlBusState { get; set; }
        private ExtDesk_ComboBox ctlCandidateX { get; set; }
        /// <summary>
        /// Home address combos (city, county, state) are separate properties from the ctlBus
        /// business address combos above, so the two addresses can hold different values.
        /// </summary>
        public ExtDesk_ComboBox ctlCity { get; set; }
        private ExtDesk_ComboBox ctlContactFrequency { get; set; }
        public ExtDesk_ComboBox ctlContributorType { get; set; }
        public ExtDesk_ComboBox ctlCorporationType { get; set; }
        public ExtDesk_ComboBox ctlCounty { get; set; }
        public ExtDesk_ComboBox ctlDatabaseName { get; set; }
        public ExtDesk_ComboBox ctlFilingStatus { get; set; }
        public ExtDesk_ComboBox ctlFilterFavorite { get; set; }
        public ExtDesk_ComboBox ctlNation { get; set; }
        private ExtDesk_ComboBox ctlNextOperation { get; set; }
        /// <summary>
        /// The five office combos (CD, LD, SD, State, Type) are independent properties, with no
        /// ordering or dependency expressed between them.
        /// </summary>
        public ExtDesk_ComboBox ctlOfficeCD { get; set; }
        public ExtDesk_ComboBox ctlOfficeLD { get; set; }
        public ExtDesk_ComboBox ctlOfficeSD { get; set; }
        public ExtDesk_ComboBox ctlOfficeState { get; set; }
        public ExtDesk_ComboBox ctlOfficeType { get; set; }
        public ExtDesk_ComboBox ctlOrganizationType { get; set; }
        private ExtDesk_ComboBox ctlPollAssigned { get; set; }
        public ExtDesk_ComboBox ctlSex { get; set; }
        public ExtDesk_ComboBox ctlSignature { get; set; }
        public ExtDesk_ComboBox ctlState { get; set; }
        public ExtDesk_ComboBox ctlStateOccupationType { get; set; }
        public ExtDesk_ComboBox ctlSuffix { get; set; }
        public ExtDesk_ComboBox ctlTitle { get; set; }
        public ExtDesk_ComboBox ctlUserCommittee { get; set; }
        public ExtDesk_ComboBox ctlVoterCommittee { get; set; }
        /// <summary>
        /// Six numbered voter combos, ctlVtrUser001 to ctlVtrUser006, each a separate public
        /// property with no shared list declared here.
        /// </summary>
        public ExtDesk_ComboBox ctlVtrUser001 { get; set; }
        public ExtDesk_ComboBox ctlVtrUser002 { get; set; }
        public ExtDesk_ComboBox ctlVtrUser003 { get; set; }
        public ExtDesk_ComboBox ctlVtrUser004 { get; set; }
        public ExtDesk_ComboBox ctlVtrUser005 { get; set; }
        public ExtDesk_ComboBox ctlVtrUser006 { get; set; }
        public ExtDesk_ComboBox ctlPayrollFrequency { get; set; }
        /// <summary>
        /// DatagridunitHousehold and Datagridupdatetransaction are private, while the time log grid
        /// is public and typed as the contact-card-specific time log unit rather than the general
        /// ExtDesk_DataGridUnit.
        /// </summary>
        private ExtDesk_DataGridUnit DatagridunitHousehold { get; set; }
        public TrlDesk_DataGridUnit_TimeLog_ForContactCard Datagridunittimelogforcontact { get; set; }
        private ExtDesk_DataGridUnit_UpdateTransaction Datagridupdatetransaction { get; set; }
        /// <summary>
        /// Date pickers start as null references; ctlLicenseEndDate and ctlLicenseEndDate2 are two
        /// distinct pickers, so each holds its own value.
        /// </summary>
        public ExtDesk_DateTimePicker ctlBirthday { get; set; }
        public ExtDesk_DateTimePicker ctlLicenseFirstRenewal { get; set; }
        public ExtDesk_DateTimePicker ctlLicenseEndDate { get; set; }
        public ExtDesk_DateTimePicker ctlLicenseEndDate2 { get; set; }
        public ExtDesk_DateTimePicker ctlLicenseStartDate { get; set; }
        public ExtDesk_DateTimePicker ctlMembershipExpirationDate { get; set; }
        /// <summary>
        /// ctlNextOperationDate is private like ctlNextOperation above, so both are reachable only
        /// from within this class.
        /// </summary>
        private ExtDesk_DateTimePicker ctlNextOperationDate { get; set; }
        public ExtDesk_DateTimePicker ctlOrganizationDate { get; set; }
        /// <summary>
        /// Decimal entry controls for the matching maximum and percentage and the sales tax rate,
        /// with no range or bounds declared on these properties.
        /// </summary>
        public ExtDesk_DecimalBox ctlMatchMaximum { get; set; }
        public ExtDesk_DecimalBox ctlMatchPercentage { get; set; }
        public ExtDesk_DecimalBox ctlSalesTaxRate { get; set; }
        /// <summary>
        /// Group box references are all public and start null, so reaching any of their child
        /// controls through them before assignment would throw a NullReferenceException.
        /// </summary>
        public ExtDesk_GroupBox ctlFilterGroup1 { get; set; }
        public ExtDesk_GroupBox ctlFilterGroup2 { get; set; }
        public ExtDesk_GroupBox GroupboxEmail { get; set; }
        public ExtDesk_GroupBox GroupboxPhone { get; set; }
        public ExtDesk_GroupBox ctlGroupBoxAutoResponder { get; set; }
        public ExtDesk_GroupBox ctlGroupBoxLimits { get; set; }
        public ExtDesk_GroupBox ctlGroupBoxLogon { get; set; }
        public ExtDesk_GroupBox ctlGroupBoxOther { get; set; }
        public ExtDesk_GroupBox ctlGroupBoxSettings { get; set; }
        /// <summary>
        /// Integer entry controls, all public, covering load limits and the actual and contracted
        /// record counts; no relation between the two counts is enforced by these declarations.
        /// </summary>
        public ExtDesk_IntegerBox ctlLoadMaxRows { get; set; }
        public ExtDesk_IntegerBox ctlLoadPollThreshold { get; set; }
        public ExtDesk_IntegerBox ctlActualRecordCount { get; set; }
        public ExtDesk_IntegerBox ctlContractedRecordCount { get; set; }
        /// <summary>
        /// These are ExtDesk_LinkLabel, a distinct type from the LinkLabel alias, which names the
        /// plain WinForms control.
        /// </summary>
        public ExtDesk_LinkLabel LinkLabelAddress { get; set; }
        public ExtDesk_LinkLabel LinkLabelEmailAddress { get; set; }
        public ExtDesk_LinkLabel LinkLabelAltEmailAddress { get; set; }
        /// <summary>
        /// Label and text box references are mixed here: ctlPrimaryContactName, TextboxName and
        /// TextboxPhone are text boxes, while ctlProgressLabel is a private label paired with the
        /// private ctlProgressBar below.
        /// </summary>
        public ExtDesk_Label ctlAgeLabel { get; set; }
        public ExtDesk_TextBox ctlPrimaryContactName { get; set; }
        private ExtDesk_Label ctlProgressLabel { get; set; }
        public ExtDesk_TextBox TextboxName { get; set; }
        public ExtDesk_TextBox TextboxPhone { get; set; }
        public ExtDesk_Label LabelEmailAddress { get; set; }
        public ExtDesk_Label LabelAddress4 { get; set; }
        /// <summary>
        /// PanelAddress and PanelPhone are public; Panelalbum is private, and Panelpallette is
        /// public but typed as ExtDesk_Panel_Pallette rather than a plain panel.
        /// </summary>
        public ExtDesk_Panel PanelAddress { get; set; }
        private ExtDesk_Panel_Album Panelalbum { get; set; }
        public ExtDesk_Panel PanelPhone { get; set; }
        public ExtDesk_Panel_Pallette Panelpallette { get; set; }
        /// <summary>
        /// Three separate phone entry controls for business, cell and home, each holding its own
        /// number.
        /// </summary>
        public ExtDesk_PhoneBox PhoneboxBusiness { get; set; }
        public ExtDesk_PhoneBox PhoneboxCell { get; set; }
        public ExtDesk_PhoneBox PhoneboxHome { get; set; }
        /// <summary>
        /// Public picture box tied by name to email status; no image or state is assigned by this
        /// declaration.
        /// </summary>
        public ExtDesk_PictureBox PictureboxEmailStatus { get; set; }
        /// <summary>
        /// Private progress bar, reachable only from within this class, together with
        /// ctlProgressLabel above.
        /// </summary>
        private ExtDesk_ProgressBar ctlProgressBar { get; set; }
        /// <summary>
        /// The notes editor is private, so outside code cannot reach the rich text directly through
        /// this property.
        /// </summary>
        private ExtDesk_RichTextPanel ctlNotes { get; set; }
        /// <summary>
        /// The email and alternate email tool strips and their hosting tool strip panels are all
        /// private, set up as one pair for each address.
        /// </summary>
        private ExtDesk_ToolStrip ToolstripEmail { get; set; }
        private ExtDesk_ToolStrip ToolstripAltEmail { get; set; }
        private ExtDesk_ToolStripPanel ToolStripPanelEmail { get; set; }
        private ExtDesk_ToolStripPanel ToolStripPanelAltEmail { get; set; }
        /// <summary>
        /// Expression-bodied, so each read goes through context.global and reflects whatever
        /// preference object is current at that moment; if context or global is null, reading it
        /// throws a NullReferenceException.
        /// </summary>
        public ContactCardPreference Prefer => context.global.ContactCardPreference;
        /// <summary>
        /// SQL table objects start null; sqlupdatetransaction is private, while the attribute
        /// assignment and the contribution format header and detail tables are public.
        /// </summary>
        public ExtCore_SqlTable_UserAttributeAssignment sqluserattributeassignment { get; set; }
        public ExtCore_SqlTable_FormatDetail sqlformatdetailContribution { get; set; }
        public ExtCore_SqlTable_FormatHeader sqlformatheaderContribution { get; set; }
        private ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction { get; set; }
        /// <summary>
        /// Eight public tab control references: contribute, general, groups, attachment, license,
        /// log, sales and soft credit.
        /// </summary>
        public ExtDesk_TabControl TabControlContribute { get; set; }
        public ExtDesk_TabControl TabControlGeneral { get; set; }
        public ExtDesk_TabControl TabControlGroups { get; set; }
        public ExtDesk_TabControl TabControlAttachment { get; set; }
        public ExtDesk_TabControl TabControlLicense { get; set; }
        public ExtDesk_TabControl TabControlLog { get; set; }
        public ExtDesk_TabControl TabControlSales { get; set; }
        public ExtDesk_TabControl TabControlSoftCredit { get; set; }
        /// <summary>
        /// Tab page references, each public, start null until assigned; pages with similar names,
        /// such as TabpageImage and TabpageImageOld or the SoftCredit Outer, Inner, Household and
        /// Match pages, are separate properties.
        /// </summary>
        public ExtDesk_TabPage TabpageAttribute { get; set; }
        public ExtDesk_TabPage TabpageAddress { get; set; }
        public ExtDesk_TabPage TabpageAdmin { get; set; }
        public ExtDesk_TabPage TabpageDocument { get; set; }
        public ExtDesk_TabPage TabpageClickedLinks { get; set; }
        public ExtDesk_TabPage TabpageClientSession { get; set; }
        public ExtDesk_TabPage TabpageClientUser { get; set; }
        public ExtDesk_TabPage TabpageContact { get; set; }
        public ExtDesk_TabPage TabpageContributionRefund { get; set; }
        public ExtDesk_TabPage TabpageContributeInner { get; set; }
        public ExtDesk_TabPage TabpageContributeOuter { get; set; }
        public ExtDesk_TabPage TabpageDemo { get; set; }
        public ExtDesk_TabPage TabpageEvent { get; set; }
        public ExtDesk_TabPage TabpageFilter { get; set; }
        public ExtDesk_TabPage TabpageGroups { get; set; }
        public ExtDesk_TabPage TabpageImageOld { get; set; }
        public ExtDesk_TabPage TabpageLawnSign { get; set; }
        public ExtDesk_TabPage TabpageGallery { get; set; }
        public ExtDesk_TabPage TabpageLicense { get; set; }
        public ExtDesk_TabPage TabpageLog { get; set; }
        public ExtDesk_TabPage TabpageLogEmail { get; set; }
        public ExtDesk_TabPage TabpageLogon { get; set; }
        public ExtDesk_TabPage TabpageModule { get; set; }
        public ExtDesk_TabPage TabpageNote { get; set; }
        public ExtDesk_TabPage TabpageNotion { get; set; }
        public ExtDesk_TabPage TabpageOrder { get; set; }
        public ExtDesk_TabPage TabpageOrderLine { get; set; }
        public ExtDesk_TabPage TabpageOther { get; set; }
        public ExtDesk_TabPage TabpageMembership { get; set; }
        public ExtDesk_TabPage TabpageName { get; set; }
        public ExtDesk_TabPage TabpageQuotation { get; set; }
        public ExtDesk_TabPage TabpageRelation { get; set; }
        public ExtDesk_TabPage TabpageRoles { get; set; }
        public ExtDesk_TabPage TabpageSettings { get; set; }
        public ExtDesk_TabPage TabpageDashboard { get; set; }
        public ExtDesk_TabPage TabpageTicket { get; set; }
        public ExtDesk_TabPage TabpageDate { get; set; }
        public ExtDesk_TabPage TabpageGeneral { get; set; }
        public ExtDesk_TabPage TabpageMonth { get; set; }
        public ExtDesk_TabPage TabpageImage { get; set; }
        public ExtDesk_TabPage TabpagePledge { get; set; }
        public ExtDesk_TabPage TabpagePoll { get; set; }
        public ExtDesk_TabPage TabpageProfile { get; set; }
        public ExtDesk_TabPage TabpageSoftCreditOuter { get; set; }
        public ExtDesk_TabPage TabpageSoftCreditInner { get; set; }
        public ExtDesk_TabPage TabpageSoftCreditHousehold { get; set; }
        public ExtDesk_TabPage TabpageSoftCreditMatch { get; set; }
        public ExtDesk_TabPage TabpageTimeLog { get; set; }
        /// <summary>
        /// TabpageDate, TabpageWeek and TabpageMonth are independent page references, with no
        /// shared state declared between them.
        /// </summary>
        public ExtDesk_TabPage TabpageWeek { get; set; }
        public ExtDesk_TabPage TabpageUser { get; set; }
        public ExtDesk_TabPage TabpageUserAttribute { get; set; }
        public ExtDesk_TabPage TabpageVoteHistory { get; set; }
        public ExtDesk_TabPage TabPageVoterLogs { get; set; }
        public ExtDesk_TabPage TabpageWork { get; set; }
        /// <summary>
        /// A public text box for the account email address, declared separately from the
        /// LinkLabelEmailAddress and LabelEmailAddress controls.
        /// </summary>
        public ExtDesk_TextBox ctlAccountEmailAddress { get; set; }
    }
}
