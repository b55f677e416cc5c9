/*
 * Holds the voter card's members and the constructors that bind them to a database, plus the save
 * and cancel actions. Every constructor overload forwards to the six-argument one, which fills in
 * what the caller left out: the primary database, no progress controls, and true for flgFull. The
 * full constructor builds the SQL table objects against the chosen database and picks which tab
 * pages and toolbar buttons to show. It then makes sqlvoter the card's sqltable, so the base
 * card's StandardApply and StandardCancel work on the voter record. ActionApply stamps audit
 * fields before that shared save and refreshes child controls after it, while ActionCancel refuses
 * to cancel while a single-email writer card is still held.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text.Json;

using TrlCore;
using ExtCore;
using ExtDeskNet;
using Janus.Windows.Schedule;

namespace TrlDeskNet {
    public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card {
        /// <summary>
        /// Default height, 100, paired with the default width of 80 below; both are plain settable
        /// properties with no checks in this file.
        /// </summary>
        public int  MaxPictureBoxHeight { get; set; } = 100;
        public int  MaxPictureBoxWidth { get; set; } = 80;

        /// <summary>
        /// ActionCancel reads this reference: while it is non-null, cancelling is refused with an
        /// error message.
        /// </summary>
        public TrlDesk_Card_Email_Writer_Single Cardemailwritersingle { get; set; }
        public TrlDesk_Card_VoterBatch Cardvoterbatch { get; set; }
        public TrlDesk_Compact_ContactContribution Compactcontactcontribution { get; set; }
        public TrlDesk_Compact_ContactEmail Compactcontactemail { get; set; }
        public TrlDesk_Compact_GalleryBrowser Compactgallerybrowser { get; set; }
        public TrlDesk_Dash_Contribution Dashcontribution { get; set; }
        /// <summary>
        /// ActionApply re-enables this grid's New button after a save, but only when the grid has
        /// been assigned.
        /// </summary>
        public TrlDesk_DataGridUnit_Contribution Datagridunitcontribution { get; set; }
        TrlDesk_DataGridUnit_ContributionNotify Datagridunitcontributionnotify { get; set; }
        TrlDesk_DataGridUnit_ClientSession Datagridunitclientsession { get; set; }
        TrlDesk_DataGridUnit_ClientUser Datagridunitclientuser { get; set; }
        TrlDesk_DataGridUnit_Demo Datagridunitdemo { get; set; }
        TrlDesk_DataGridUnit_FECFile Datagridunitfecfile { get; set; }
        TrlDesk_DataGridUnit_LawnSign gridLawnSign { get; set; }
        TrlDesk_DataGridUnit_Order_ForVoterCard Datagridunitorderforvotercard { get; set; }
        TrlDesk_DataGridUnit_OrderLine_ForVoterCard Datagridunitorderlineforvotercard { get; set; }
        TrlDesk_DataGridUnit_Quotation Datagridunitquotation { get; set; }
        TrlDesk_DataGridUnit_SoftCreditHousehold Datagridunitsoftcredithousehold { get; set; }
        TrlDesk_DataGridUnit_SoftCredit Datagridunitsoftcredit { get; set; }
        TrlDesk_DataGridUnit_TimeLogSummary_ByDate Datagridunittimelogsummarybydate { get; set; }
        TrlDesk_DataGridUnit_TimeLogSummary_ByMonth Datagridunittimelogsummarybymonth { get; set; }
        TrlDesk_DataGridUnit_TimeLogSummary_ByWeek Datagridunittimelogsummarybyweek { get; set; }
        TrlDesk_DataGridUnit_VoterEvent_ForVoterCard Datagridunitvotereventforvotercard { get; set; }
        TrlDesk_DataGridUnit_VoterEventTicket_VoterCard Datagridunitvotereventticketforvotercard { get; set; }
        TrlDesk_DataGridUnit_VoterPollAnswer Datagridunitvoterpollanswer { get; set; }
        TrlDesk_DataGridUnit_VoterRelation Datagridunitvoterrelation { get; set; }
        public TrlDesk_GridPanel_Contribution ctlContribution { get; set; }
        TrlDesk_GridPanel_ContributionRefund ctlContributionRefund { get; set; }
        TrlDesk_GridPanel_LawnSign ctlLawn { get; set; }
        TrlDesk_GridPanel_Log_Email ctlLogEmail { get; set; }
        TrlDesk_GridPanel_Log ctlLog { get; set; }
        TrlDesk_GridPanel_Product ctlMarketingNotion { get; set; }
        TrlDesk_GridPanel_Pledges ctlPledges { get; set; }
        TrlDesk_GridPanel_VoterHistory ctlVoterHist { get; set; }
        /// <summary>
        /// This property and the photo, address and relation panels are declared here but assigned
        /// elsewhere; the constructor in this file sets none of them.
        /// </summary>
        public TrlDesk_GridPanel_VoterImage GridPanelVoterImage { get; set; }
        TrlDesk_GroupBox_Voter_Address Groupboxvoteraddress { get; set; }
        TrlCore_SqlTable_Organization sqlorganization { get; set; }
        public TrlCore_SqlTable_YearEndHistory sqlyearendhistory { get; set; }
        TrlDesk_Panel_VoterAddress Panelvoteraddress { get; set; }
        TrlDesk_Panel_VoterAddressTopCardGrid PanelAddressOld { get; set; }
        public TrlDesk_Panel_VoterPhoto Panelvoterphoto { get; set; }
        TrlDesk_Panel_VoterRelation Panelvoterrelation { get; set; }
        /// <summary>
        /// ActionApply clears this tree's UpdatesHaveOccurred flag after each save, when the tree
        /// exists.
        /// </summary>
        TrlDesk_TreeGridUnit_Attribute_Card Treegridunitattributecard { get; set; }
        ExtDesk_TreeGridUnit_Attribute_Card TreegridunitattributecardUser { get; set; }
        ExtDesk_TreeView TreeviewAttributes { get; set; }

        public int YPrimaryContactName { get; set; }
        public int YLinkLabelEmailAddress { get; set; }
        public int YPanelPhone { get; set; }

        public System.Data.DataRow DatarowDefaultVoterAddress { get; set; }
        public System.Data.DataRow DatarowVoterBatchDetail { get; set; }

        public ExtDesk_TextBox ctlAddressEmailAutoResponder { get; set; }
        public ExtDesk_TextBox ctlAddressEmailSingle { get; set; }
        public ExtDesk_TextBox ctlAltEMail { get; set; }
        public ExtDesk_TextBox ctlAltEMailNote { get; set; }
        public ExtDesk_TextBox ctlBusZip { get; set; }
        public ExtDesk_TextBox ctlCD { get; set; }
        public ExtDesk_TextBox ctlContactId { get; set; }
        public ExtDesk_TextBox ctlEMail { get; set; }
        ExtDesk_TextBox ctlCodeEmailBcc { get; set; }
        ExtDesk_TextBox ctlCodeEmailFwd { get; set; }
        ExtDesk_Button ctlCodeEmailCopyBcc { get; set; }
        ExtDesk_Button ctlCodeEmailCopyFwd { get; set; }
        public ExtDesk_TextBox ctlEMailNote { get; set; }
        public ExtDesk_TextBox ctlEmployer { get; set; }
		public ExtDesk_TextBox ctlEntityFilerId { get; set; }
        public ExtDesk_TextBox ctlFamilySize { get; set; }
        public ExtDesk_TextBox ctlFECNumber { get; set; }
        public ExtDesk_TextBox ctlFilterCD { get; set; }
        public ExtDesk_TextBox ctlFilterCity { get; set; }
        public ExtDesk_TextBox ctlFilterCounty { get; set; }
        public ExtDesk_TextBox ctlFilterLD { get; set; }
        public ExtDesk_TextBox ctlFilterPrecinctCode { get; set; }
        public ExtDesk_TextBox ctlFilterPrecinctName { get; set; }
        public ExtDesk_TextBox ctlFilterSD { get; set; }
        public ExtDesk_TextBox ctlFilterState { get; set; }
        public ExtDesk_TextBox ctlFilterWard { get; set; }
        public ExtDesk_TextBox ctlFirstName { get; set; }
        public ExtDesk_TextBox ctlLastName { get; set; }
        public ExtDesk_TextBox ctlPriorLastName { get; set; }
        public ExtDesk_TextBox ctlNickName { get; set; }
        public ExtDesk_TextBox ctlLD { get; set; }
        public ExtDesk_TextBox ctlMiddleName { get; set; }
        ExtDesk_TextBox ctlNextOperationNote { get; set; }
        public ExtDesk_TextBox ctlOccupation { get; set; }
        public ExtDesk_TextBox ctlPassword { get; set; }
        public ExtDesk_TextBox ctlPopServer { get; set; }
        public ExtDesk_TextBox ctlPrecinctCode { get; set; }
        public ExtDesk_TextBox ctlPrecinctName { get; set; }
        public ExtDesk_TextBox ctlSMTP { get; set; }
        public ExtDesk_TextBox ctlSMTPUserPassword { get; set; }
        public ExtDesk_TextBox ctlStreet { get; set; }
        public ExtDesk_TextBox ctlStreet2 { get; set; }
        public ExtDesk_TextBox ctlStreet3 { get; set; }
        public ExtDesk_TextBox ctlStreetFraction { get; set; }
        public ExtDesk_TextBox ctlStreetName { get; set; }
        public ExtDesk_TextBox ctlStreetNumber { get; set; }
        public ExtDesk_TextBox ctlTreasurerVoterID { get; set; }
        public ExtDesk_TextBox ctlUser { get; set; }
        public ExtDesk_TextBox ctlVoterWardCode { get; set; }
        public ExtDesk_TextBox ctlZipCode { get; set; }
        public ExtDesk_ToolStripButton ctlDeleteEmail { get; set; }
        public ExtDesk_ToolStripButton ctlDeleteAltEmail { get; set; }
        public ExtDesk_ToolStripButton ctlSwapEmail { get; set; }
        public ExtDesk_ToolStripButton ctlSwapAltEmail { get; set; }
        public ExtDesk_ToolStripButton ctlSendEmailViaTB { get; set; }
        public ExtDesk_ToolStripButton ctlSendText { get; set; }
        public ExtDesk_ToolStripMenuItem ctlSendEmailAddressItem { get; set; }
        public ExtDesk_ToolStripMenuItem ctlSendAltEmailAddressItem { get; set; }
        public ExtDesk_ToolStripMenuItem ctlSendEmailThruTB { get; set; }
        public ExtDesk_ToolStripMenuItem ctlSendEmailThruEmailProgram { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Dashboard { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_General { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Household { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Gallery { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_VoteHistory { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Attribute { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Poll { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Relation { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Contribute { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Pledge { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Time { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Event { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Logs { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Lawn { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Sales { get; set; }
        public ExtDesk_ToolStripMenuItem ctlShowPage_Admin { get; set; }
        public ExtDesk_ToolStripSplitButton ctlSendEmailSplit { get; set; }


        TrlCore_SqlTable_Voter sqlvoterHousehold { get; set; }
        TrlCore_SqlTable_Voter sqlvoterJoin { get; set; }
        TrlCore_SqlTable_Voter sqlvoterJoinLog { get; set; }
        /// <summary>
        /// This table is declared here but not built by the constructor in this file; only
        /// sqlvoterJoin and sqlvoterJoinLog are created as extra voter tables.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterPrimaryContact { get; set; }
        /// <summary>
        /// This is the card's main voter table: the constructor builds it on the chosen database
        /// and then makes it the base card's sqltable.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter { get; set; }
        public TrlCore_SqlTable_VoterAddress sqlvoteraddress { get; set; }
        TrlCore_SqlTable_VoterAddress sqlvoteraddressOther { get; set; }
        /// <summary>
        /// The attribute tables start out null; the constructor builds only the assignment table,
        /// and it does so with the context alone rather than the chosen database.
        /// </summary>
        TrlCore_SqlTable_VoterAttribute sqlvoterattribute { get; set; } = null;
        TrlCore_SqlTable_VoterAttributeProfile sqlvoterattributeprofile { get; set; } = null;
        TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment { get; set; } = null;
        TrlCore_SqlTable_VoterDocument sqlvoterdocument { get; set; }
        TrlCore_SqlTable_VoterHistory sqlvoterhistory { get; set; }
        TrlCore_SqlTable_VoterImage sqlvoterimage { get; set; }
        TrlCore_SqlTable_VoterInclude sqlvoterinclude { get; set; }
        TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign { get; set; }
        TrlCore_SqlTable_VoterMatch sqlvotermatch { get; set; }
        TrlCore_SqlTable_Legacy_VoterNotion sqlvotermarketingnotion { get; set; }
        TrlCore_SqlTable_VoterPoll sqlvoterpoll { get; set; }
        public TrlCore_SqlTable_VoterRelation sqlvoterrelation { get; set; }
        public TrlCore_SqlTable_VoterRelation sqlvoterrelationPrimaryContact { get; set; }
        TrlCore_SqlTable_ZipCode sqlzipcode { get; set; }
        TrlCore_SqlTable_Address sqladdress { get; set; }
        public TrlCore_SqlTable_Address sqladdressHome { get; set; }
        public TrlCore_SqlTable_Address sqladdressWork { get; set; }
        public TrlCore_SqlTable_Address sqladdressMailing { get; set; }
        public TrlCore_SqlTable_Address sqladdressRegistration { get; set; }
        TrlCore_SqlTable_Committee sqlcommittee { get; set; }
        /// <summary>
        /// This table is created only when the application mode or the receipt flag checked in the
        /// constructor allows it; otherwise the constructor leaves it unset.
        /// </summary>
        public TrlCore_SqlTable_Contribution sqlcontribution { get; set; }
        TrlCore_SqlTable_ContributionRefund sqlcontributionrefund { get; set; }
        TrlCore_SqlTable_Deposit sqldeposit { get; set; }
        TrlCore_SqlTable_Document sqldocument { get; set; }
        TrlCore_SqlTable_EmailCampaign sqlemailcampaign { get; set; }
        TrlCore_SqlTable_EmailMessage sqlemailmessage { get; set; }
        TrlCore_SqlTable_EmailMessage sqlemailmessageDash { get; set; }
        public TrlCore_SqlTable_Log sqllog { get; set; }
        TrlCore_SqlTable_PledgeContribution sqlpledgecontribution { get; set; }
        public TrlCore_SqlTable_PledgeDetail sqlpledgedetail { get; set; }
        public TrlCore_SqlTable_PledgeHeader sqlpledgeheader { get; set; }
        TrlCore_SqlTable_Poll sqlpoll { get; set; }
        TrlCore_SqlTable_TimeLog sqltimelog { get; set; }
        TrlCore_SqlTable_User sqluser { get; set; }

        /// <summary>
        /// Uses the context's primary database, and through the chained overloads passes no
        /// progress controls and true for flgFull.
        /// </summary>
        public TrlDesk_Card_Voter(TrlCore_Context context, object objCreator) : this(context, objCreator, context.@global.sqldatabasePrimary) { }
        /// <summary>
        /// Keeps the caller's flgFull but defaults the database to the primary one.
        /// </summary>
        public TrlDesk_Card_Voter(TrlCore_Context context, object objCreator, bool flgFull) : this(context, objCreator, context.@global.sqldatabasePrimary, flgFull) { }
        /// <summary>
        /// Keeps the caller's progress controls and passes true for flgFull.
        /// </summary>
        public TrlDesk_Card_Voter(TrlCore_Context context, object objCreator, TrlCore_SqlDatabase sqldatabasetrl, ExtDesk_ProgressBar ctlProgressBar, ExtDesk_Label ctlProgressLabel) : this(context, objCreator, sqldatabasetrl, ctlProgressBar, ctlProgressLabel, true) { }
        public TrlDesk_Card_Voter(TrlCore_Context context, object objCreator, TrlCore_SqlDatabase sqldatabasetrl) : this(context, objCreator, sqldatabasetrl, true) { }
        /// <summary>
        /// Passes null for both progress controls; the full constructor stores these nulls
        /// unchanged.
        /// </summary>
        public TrlDesk_Card_Voter(TrlCore_Context context, object objCreator, TrlCore_SqlDatabase sqldatabasetrl, bool flgFull) : this(context, objCreator, sqldatabasetrl, null, null, flgFull) { }
        /// <summary>
        /// Every other overload ends here. The base constructor runs first, then the SQL tables are
        /// built, then the tab pages and toolbar are configured, and finally sqlvoter becomes
        /// sqltable.
        /// </summary>
        public TrlDesk_Card_Voter(TrlCore_Context context, object objCreator, TrlCore_SqlDatabase sqldatabasetrl, ExtDesk_ProgressBar ctlProgressBar, ExtDesk_Label ctlProgressLabel, bool flgFull) : base(context, objCreator) {



            // The poll table comes from the context's global poll table through GetReference
            // instead of being constructed here.
            sqlpoll = context.global.sqlpoll.GetReference();
            sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context, true);
            sqlzipcode = new TrlCore_SqlTable_ZipCode(context, true);


            this.WindowId = 52098;
            this.WindowPreferenceVersion = 1;

            // Construction stops with an ExtCore_Exception when the primary database's voter
            // attribute table has no dataview, even when the card is bound to another database.
            if (context.global.sqldatabasePrimary.sqlvoterattribute.dataview == null) throw new ExtCore.ExtCore_Exception(null);

            // The context's marketing-mode flag is kept only when the bound database's name,
            // lower-cased, equals "license". For example, a database named "License" keeps the
            // flag, while any other name turns it off for this card.
            this.IsInternalMarketingMode = context.global.IsInternalMarketingMode;
            if (this.IsInternalMarketingMode == true) {
                if (sqldatabasetrl.DatabaseNameProperty.ToLower() != "license") this.IsInternalMarketingMode = false;
            }
            // For a database whose IsLicense flag is set, the card uses physical deletes.
            if (sqldatabasetrl.IsLicense == true) this.DeleteType = DeleteType.Physical;

            this.sqlvoter = new TrlCore_SqlTable_Voter(context, sqldatabasetrl);
            this.sqlvoter.TableNameAs = "TB008485";
            this.sqlvoterJoinLog = new TrlCore_SqlTable_Voter(context, sqldatabasetrl);
            this.sqlvoterinclude = new TrlCore_SqlTable_VoterInclude(context, sqldatabasetrl, true);
            // The document outer join is added to sqlvoter before it is assigned as sqltable at
            // the end of the constructor.
            this.sqlvoter.JoinOuter_Document();
            this.sqlvoterimage = new TrlCore_SqlTable_VoterImage(context, sqldatabasetrl, true);
            this.sqlvoterhistory = new TrlCore_SqlTable_VoterHistory(context, sqldatabasetrl);
            this.sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context, sqldatabasetrl);
            this.sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context, sqldatabasetrl);
            this.sqlemailmessageDash = new TrlCore_SqlTable_EmailMessage(context, sqldatabasetrl);
            this.sqlcommittee = new TrlCore_SqlTable_Committee(context, sqldatabasetrl, true);

            // PRIMARY CONTACT OPERATIONS
            this.sqlvoterJoin = new TrlCore_SqlTable_Voter(context, sqldatabasetrl);

            // PLEDGE GRID OPERATIONS
            this.sqlpledgecontribution = new TrlCore_SqlTable_PledgeContribution(context, sqldatabasetrl);
            // The pledge contribution table is joined to pledge detail right after it is created,
            // before anything else uses it.
            this.sqlpledgecontribution.Join_PledgeDetail();


            // CONTRIBUTION GRID OPERATIONS
            if (context.global.ApplMode == 43958 || context.global.UseNewReceiptLogic) {
                // This happens when the application mode equals the value tested here or
                // UseNewReceiptLogic is set. The table comes from the contribution grid's static
                // preparer and is then registered with this card through RegisterReference.
                this.sqlcontribution = TrlDesk_DataGridUnit_Contribution.Prepare_CreateTable_Static(context, sqldatabasetrl);
                this.sqlcontribution.RegisterReference(this);
            }

            this.sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund(context, sqldatabasetrl, true);
            this.sqllog = new TrlCore_SqlTable_Log(context, true);

            // This zip code table is built against the chosen database. Because it comes after the
            // earlier assignment, it is the instance the card keeps.
            this.sqlzipcode = new TrlCore_SqlTable_ZipCode(context, sqldatabasetrl, true);

            // POLL GRID OPERATIONS
            this.sqlvoterpoll = new TrlCore_SqlTable_VoterPoll(context, sqldatabasetrl);

            // VOTER CARD ADDRESS OPERATIONS
            this.sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, sqldatabasetrl, false);

            // PLEDGE LINK
            this.sqlpledgeheader = new TrlCore_SqlTable_PledgeHeader(context, sqldatabasetrl, false);
            // This relies on the flag already being narrowed by the database-name check above. The
            // pledge header's own DeletePledgeDocuments is attached to its
            // CommitUpdates_BeforeDelete event, so it runs before a header delete is committed.
            if (IsInternalMarketingMode == true) {
                sqlpledgeheader.CommitUpdates_BeforeDelete += new ExtCore_Delegate_SqlConn_Key(this.sqlpledgeheader.DeletePledgeDocuments);
            }
            this.sqlpledgedetail = new TrlCore_SqlTable_PledgeDetail(context, sqldatabasetrl, false);
  


            // OPEN TOOLSTRIP
            this.ShowToolStrip = true;

            // CONTROL TABPAGES
            if (sqldatabasetrl == context.global.sqldatabasePrimary) {
                this.TBData = false;
                if (context.global.VoterCardLimitDisplay == true) {
                    this.ShowLimited();
                } else {
                    this.ShowAll();
                }
            } else {
                this.TBData = true;
                this.ShowTBPages();
            }

            this.IncludeTabControl = true;

            // CONTROL TOOLSTRIP
            this.ShowSaveButton = true;
            // When TBData is set, the Save and Save-and-Close buttons are hidden, while the Cancel
            // and Delete buttons stay shown.
            if (this.TBData == true) ShowSaveButton = false;
            this.ShowCancelButton = true;
            this.ShowDeleteButton = true;
            this.ShowSaveAndCloseButton = true;
            if (this.TBData == true) ShowSaveAndCloseButton = false;
            this.EnableMenuFileInternal = true;
            this.EnableMenuFile = true;

            // SET GLOBALS
            this.ctlProgressBar = ctlProgressBar;
            // Both progress controls may be null here when the card was created through an
            // overload that does not take them.
            this.ctlProgressLabel = ctlProgressLabel;

            // ASSIGN SQL TABLE
            this.sqltable = sqlvoter;

            // PERSONALIZE SHELL
            this.TreeNodeImage = ExtDesk_Icon.contact16a;

            // SPLASH MESSAGE
            this.LaunchProgressMessage = "Loading data from server...";
        }

        /// <summary>
        /// A ContactId of 0 marks a new record. For example, a fresh card with ContactId 0 gets
        /// CreateContactId and CreateDate and sets flgCreate, while a loaded record with ContactId
        /// 1234 gets UpdateContactId and UpdateDate instead. The stamps are written before
        /// StandardApply, so they are in the row when it is saved.
        /// </summary>
        public override void ActionApply() {
            Boolean flgCreate = false;
            if (sqlvoter.ContactId.Data == 0) {
                sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
                sqlvoter.CreateDate.Data = DateTime.Now;
                flgCreate = true;
            } else {
                sqlvoter.UpdateContactId.Data = context.global.LogonUserIdFromVoterTable;
                sqlvoter.UpdateDate.Data = DateTime.Now;
            }
            this.StandardApply();

            //resets Contactid
            if (flgCreate == true) {
                // This runs after StandardApply, so the photo panel's DocumentId and the contact
                // id text box both get the ContactId value the save left in sqlvoter. Only new
                // records take this path.
                Panelvoterphoto.DocumentId = sqlvoter.ContactId.Data;
                ctlContactId.SetTextFromInteger(sqlvoter.ContactId.Data);
            }

            // The album is rebuilt after every save whenever the album panel exists.
            if (Panelalbum != null) BuildAlbum();

            if (ctlLobbyist != null) {
                // The checkbox's checkpoint is moved to its current checked state, so after the
                // save the two values match again.
                if (ctlLobbyist.Checkpoint_Checked != ctlLobbyist.Checked) {
                    ctlLobbyist.Checkpoint_Checked = ctlLobbyist.Checked;
                }
            }

            // The New buttons on the contribution and demo grids are turned on after a save, but
            // only for the grids that exist.
            if (this.Datagridunitcontribution != null) this.Datagridunitcontribution.toolstripbuttonNew.Enabled = true;
            if (this.Datagridunitdemo != null) this.Datagridunitdemo.toolstripbuttonNew.Enabled = true;
            if (Treegridunitattributecard != null) Treegridunitattributecard.UpdatesHaveOccurred = false;
        }

        /// <summary>
        /// While a single-email writer card is held, the user gets an error and StandardCancel is
        /// skipped, so the record stays open until that email is sent or cancelled.
        /// </summary>
        public override void ActionCancel() {
            // CONFIRM CHANGES SAVED OR CANCELED ON CHILD CARDS
            if (Cardemailwritersingle != null) {
                ExtCore_Util.DisplayError(context, "Please cancel or send your pending email message before attempting to close this record.");
            } else this.StandardCancel();
        }

    }
}
