/*
 * Builds and runs the desktop card that edits a single event record. The constructor makes
 * sqlevent the card's bound table, and Read loads the event row and its product rows in one
 * grouped query. PrepareControls then lays out the header controls and creates the tab groups.
 * Many tabs only register a build callback, so their grids, browsers and tables (sqlvenuechart
 * included) are still null until that callback runs. Event handlers keep dependent controls in
 * step and mark the card as changed. ActionDelete refuses to delete while dependent rows exist,
 * then removes the event and its child rows in one audit transaction.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

using Janus.Windows.TimeLine;

namespace TrlDeskNet
{
    public class TrlDesk_Card_Event : TrlDesk_Panel_Card
    {
        private ExtDesk_Button ctlButtonDisclaimer { get; set; }
        private ExtDesk_Button ctlInsertSecurityText { get; set; }
        private ExtDesk_ToolStripLabel ctlVenueChartLabel { get; set; }
        private ExtDesk_ComboBox ctlVenueChart { get; set; }
        private ExtDesk_PictureBoxScrollablePanel ctlPictureScrollablePanel { get; set; }
        private ExtDesk_WebBrowserPanel ctlWebbrowserPanel { get; set; }
        private ExtDesk_TabControl TabControlAuction { get; set; }
        private ExtDesk_TabControl TabControlTickets { get; set; }
        private ExtDesk_TabControl TabControlProduct { get; set; }
        private ExtDesk_Button ctlSaveAsDefaultAcknowledgement { get; set; }
        private ExtDesk_CheckBox ctlInvitation { get; set; }
        private ExtDesk_CheckBox ctlPaymentRequired { get; set; }
        private ExtDesk_CheckBox ctlPublicEvent { get; set; }
        private ExtDesk_CheckBox ctlPublishContactInfo { get; set; }
        private ExtDesk_CheckBox ctlPublishAddressInfo { get; set; }
        private ExtDesk_CheckBox ctlRSVP { get; set; }
        private ExtDesk_CheckBox ctlCloseBeforeEvent { get; set; }
        private ExtDesk_CheckBox ctlDisableDateTimeDisplay { get; set; }
        private ExtDesk_CheckBox ctlAttendeeIncludeEmployerRequired { get; set; }
        private ExtDesk_CheckBox ctlAttendeeIncludeJobTitleRequired { get; set; }
        private ExtDesk_CheckBox ctlAttendeeIncludeAddressRequired { get; set; }
        private ExtDesk_CheckBox ctlAttendeeIncludeDateOfBirthRequired { get; set; }
        private ExtDesk_CheckBox ctlAttendeeIncludeEmployer { get; set; }
        private ExtDesk_CheckBox ctlAttendeeIncludeJobTitle { get; set; }
        private ExtDesk_CheckBox ctlAttendeeIncludeAddress { get; set; }
        private ExtDesk_CheckBox ctlAttendeeIncludeDateOfBirth { get; set; }
        private ExtDesk_CheckBox ctlHide { get; set; }
        private ExtDesk_CheckBox ctlIncludeBuyerEmployer { get; set; }
        private ExtDesk_CheckBox ctlIncludeBuyerEmployerAddress { get; set; }
        private ExtDesk_CheckBox ctlIncludeBuyerEmployerRelationshipLink { get; set; }
        private ExtDesk_CheckBox ctlQuestion1Checkbox { get; set; }
        private ExtDesk_CheckBox ctlQuestion12Checkbox { get; set; }
        private ExtDesk_CheckBox ctlShowQuestion1 { get; set; }
        private ExtDesk_CheckBox ctlShowDisclaimerConfirmEligibility { get; set; }
        private ExtDesk_RadioButton ctlPaymentInstallmentsDisabled { get; set; }
        private ExtDesk_RadioButton ctlPaymentInstallmentsEnabled { get; set; }
        private ExtDesk_ComboBox ctlCategoryID { get; set; }
        private ExtDesk_ComboBox ctlAttribute { get; set; }
        private ExtDesk_ComboBox ctlCloseBeforeEventHours { get; set; }
        private ExtDesk_ComboBox ctlNation { get; set; }
        private ExtDesk_ComboBox ctlUTCSelect { get; set; }
        private ExtDesk_ComboBox ctlDescriptionLocationStyle { get; set; }
        private ExtDesk_ComboBox ctlEmailTemplate { get; set; }
        private ExtDesk_DateTimePicker ctlBeginTime { get; set; }
        private ExtDesk_DateTimePicker ctlEndTime { get; set; }
        private ExtDesk_DateTimePicker ctlInvitationSentby { get; set; }
        private ExtDesk_DateTimePicker ctlCloseRegistrationTime { get; set; }
        private ExtDesk_DecimalBox ctlEstimatedContributions { get; set; }
        private ExtDesk_DecimalBox ctlEstimatedCost { get; set; }
        private ExtDesk_DecimalBox ctlFundraisingGoal { get; set; }
        private ExtDesk_DecimalBox ctlLatitude { get; set; }
        private ExtDesk_DecimalBox ctlLongitude { get; set; }
        private ExtDesk_GroupBox ctlGpEventDesc { get; set; }
        private ExtDesk_GroupBox ctlGpEventInfo { get; set; }
        private ExtDesk_GroupBox ctlQuestion1Group { get; set; }
        private ExtDesk_GroupBox ctlQuestion2Group { get; set; }
        private ExtDesk_RadioButton ctlFixedTimeEventFalse { get; set; }
        private ExtDesk_RadioButton ctlFixedTimeEventTrue { get; set; }
        private ExtDesk_RichTextBox ctlAcknowledgementTitle { get; set; }
        private ExtDesk_RichTextBox ctlAcknowledgementExplanation { get; set; }
        private ExtDesk_RichTextBox ctlAcknowledgementText { get; set; }
        private ExtDesk_RichTextPanel ctlDescription { get; set; }
        private ExtDesk_TabPage TabpageAddress { get; set; }
        private ExtDesk_TabPage TabpageGallery { get; set; }
        private ExtDesk_TabPage TabpageAuction { get; set; }
        private ExtDesk_TabPage TabpageAuctionItems { get; set; }
        private ExtDesk_TabPage TabpageWebConfigLegacy { get; set; }
        private ExtDesk_TabPage TabpageWebConfigLogo { get; set; }
        private ExtDesk_TabPage TabpageEmailResponse { get; set; }
        private ExtDesk_TabPage TabpageFinancial { get; set; }
        private ExtDesk_TabPage TabpageFinancialSetup { get; set; }
        private ExtDesk_TabPage TabpageMembership { get; set; }
        private ExtDesk_TabPage TabpageMerchandise { get; set; }
        private ExtDesk_TabPage TabpageOrder { get; set; }
        private ExtDesk_TabPage TabpageOrderLine { get; set; }
        private ExtDesk_TabPage TabpagePromos { get; set; }
        private ExtDesk_TabPage TabpagePurchases { get; set; }
        private ExtDesk_TabPage TabpageProducts { get; set; }
        private ExtDesk_TabPage TabpageTicketTypes { get; set; }
        private ExtDesk_TabPage TabpageTimeLine { get; set; }
        private ExtDesk_TabPage TabpageParticipants { get; set; }
        private ExtDesk_TabPage TabpageWebCustomization { get; set; }
        private ExtDesk_TabPage TabpageDonationAmountLevels { get; set; }
        private ExtDesk_TabPage TabpageDonationRecurrenceType { get; set; }
        private ExtDesk_TabPage TabpageVenue { get; set; }
        private ExtDesk_TabPage TabpageVenueSeatStatus { get; set; }
        private ExtDesk_TabPage TabpageUser { get; set; }

        private ExtDesk_IntegerBox ctlAttendLimit { get; set; }
        private ExtDesk_TextBox ctlEventName { get; set; }
        private ExtDesk_TextBox ctlstate { get; set; }
        private ExtDesk_TextBox ctlZipCode { get; set; }
        private ExtDesk_TextBox ctlCounty { get; set; }
        private ExtDesk_TextBox ctlCity { get; set; }
        private ExtDesk_TextBox ctlRedirectUrl { get; set; }
        private ExtDesk_TextBox ctlRedirectUrlLabel { get; set; }

        private ExtDesk_ToolStripButton ctlViewDirectory { get; set; }
        private ExtDesk_ToolStripButton ctlViewPage { get; set; }

        /// <summary>
        /// Each grid unit is created either when its tab is built or, for membership, merchandise,
        /// ticket types and auction items, when its tab is registered. PrepareAfterLaunch hands all
        /// eleven to the static sizing helper whether or not their tabs have been built yet.
        /// </summary>
        public TrlDesk_DataGridUnit_AuctionItem Datagridunitauctionitem { get; set; }
        public TrlDesk_DataGridUnit_EventMembership Datagriduniteventmembership { get; set; }
        public TrlDesk_DataGridUnit_EventMerchandise Datagriduniteventmerchandise { get; set; }
        public TrlDesk_DataGridUnit_EventPromo Datagriduniteventpromo { get; set; }
        public TrlDesk_DataGridUnit_EventTicketType Datagriduniteventtickettype { get; set; }
        public TrlDesk_DataGridUnit_Order_ForEventCard Datagridunitorderforeventcard { get; set; }
        public TrlDesk_DataGridUnit_OrderLine_ForEventCard Datagridunitorderlineforeventcard { get; set; }
        public TrlDesk_DataGridUnit_VoterEventTicket_EventCard Datagridunitvotereventticket { get; set; }
        public TrlDesk_DataGridUnit_VoterEvent_ForEventCard Datagridunitvoterevent { get; set; }
        /// <summary>
        /// Stays null unless PrepareControls creates the internal timeline page, which it does only
        /// in developer sessions for two specific user ids.
        /// </summary>
        private Janus.Windows.TimeLine.TimeLine TimeLine { get; set; } = null;
        public TrlDesk_DataGridUnit_EventRecurrenceType Datagriduniteventrecurrencetype { get; set; }
        public TrlDesk_DataGridUnit_EventVenueSeatAndStatus Datagriduniteventvenueseatstatus { get; set; }

        public TrlDesk_Compact_GalleryBrowser Compactgallerybrowser { get; set; }

        /// <summary>
        /// The event row this card edits. The constructor also assigns it to the inherited sqltable
        /// field, so the inherited apply path and this class's handlers share one instance.
        /// </summary>
        private TrlCore_SqlTable_Event sqlevent { get; set; }
        /// <summary>
        /// Set only when the gallery tab is built. ActionDelete declares a local with the same
        /// name, so deleting never reads or changes this field.
        /// </summary>
        private TrlCore_SqlTable_EventDocument sqleventdocument { get; set; }
        /// <summary>
        /// Created in the constructor and given its joins and columns in Read, which fills it for
        /// the event id. ActionDelete uses a separate local with the same name.
        /// </summary>
        public TrlCore_SqlTable_EventProduct sqleventproduct { get; set; }
        /// <summary>
        /// Filled by CreatePage_Setup_Address_TimeZones, which loads every time zone into the
        /// Address tab's time-zone combo.
        /// </summary>
        private ExtCore_SqlTable_TimeZone sqltimezone { get; set; }
        /// <summary>
        /// OnChange_ThisItem writes timeline item times through this field. ActionDelete counts
        /// attendee rows through a separate local with the same name.
        /// </summary>
        public TrlCore_SqlTable_EventVoter sqlvoterevent { get; set; }
        /// <summary>
        /// Loaded when the Products tab is built. The venue combo, the seat map page and
        /// OnChange_VenueChart all look charts up in this table, so they depend on that build
        /// having run first.
        /// </summary>
        public TrlCore_SqlTable_VenueChart sqlvenuechart { get; set; }

        //
        //  CONSTRUCTOR
        //
        public TrlDesk_Card_Event(TrlCore_Context context, object objCreator) : base(context, objCreator)
        {
            // Only these three tables are created up front. Every other table this card uses is
            // created by a tab builder or by a handler when it needs it.
            sqlevent = new TrlCore_SqlTable_Event(context);
            sqleventproduct = new TrlCore_SqlTable_EventProduct(context);
            sqltimezone = new ExtCore_SqlTable_TimeZone(context);

            WindowId = 52030;
            WindowPreferenceVersion = 1;
            IncludeTabControl = true;
            ShowSaveButton = true;
            ShowCancelButton = true;
            ShowPrintButton = true;
            ShowDeleteButton = true;
            ShowSaveAndCloseButton = true;
            EnableMenuFile = true;
            
            // Pointing the inherited sqltable at sqlevent makes the inherited members that work
            // through sqltable operate on the event row this card binds.
            sqltable = sqlevent;
            TreeNodeImage = ExtDesk_Icon.events16;
        }


        //  ActionApply
        //
        public override void ActionApply()
        {
            // Delegates to the inherited apply routine with no event-specific steps here. The
            // event-specific work sits in the Insert_ and Update_ overrides further down.
            StandardApply();
        }


        //  ActionDelete
        //
        public override void ActionDelete()
        {
            // Asks for confirmation, then runs nine dependency checks in turn: contributions,
            // email campaigns, pledges, orders, invoices, receipts, transfers in, tickets and
            // attendees. The first non-zero count shows an error and returns before any
            // transaction opens, so nothing is deleted. Only when every count is zero are the
            // child rows and the event removed.
            DialogResult result;
            ExtCore_SqlConn sqltran = null;

            result = ExtDesk_MessageBox.VerifyIntent(this,
                "Event \"" + sqlevent.EventName.Text + "\" will be deleted.  Do you wish to proceed?");
            // Any answer other than OK cancels before a single query runs.
            if (result != DialogResult.OK) return;

            TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            // Each check filters its table by this event's id and only counts the rows. The order
            // of the checks decides which message the user sees when several kinds of dependent
            // rows exist.
            sqlcontribution.AltWhere(sqlcontribution.EventId, "=", sqlevent.EventId.Data);

            TrlCore_SqlTable_EmailCampaign sqlemailcampaign;
            TrlCore_SqlTable_Invoice sqlinvoice;
            TrlCore_SqlTable_PledgeHeader sqlpledges;
            TrlCore_SqlTable_Order sqlorder;
            TrlCore_SqlTable_EventDocument sqleventdocument;
            TrlCore_SqlTable_EventPromo sqleventpromo;
            TrlCore_SqlTable_EventProduct sqleventproduct;
            TrlCore_SqlTable_Product sqlproduct;
            TrlCore_SqlTable_Receipt sqlreceipt;
            TrlCore_SqlTable_TransferIn sqltransferin;
            TrlCore_SqlTable_EventVoter sqlvoterevent;
            TrlCore_SqlTable_EventTicket sqlvotereventticket;

            int count;
            count = sqlcontribution.GetCount();
            if (count != 0)
            {
                ExtDesk_Util.DisplayError(this,
                    "This event cannot be deleted -- contributions associated with this event are present.");
                return;
            }
            sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);
            sqlemailcampaign.AltWhere(sqlemailcampaign.EventId, "=", sqlevent.EventId.Data);
            count = sqlemailcampaign.GetCount();
            if (count != 0)
            {
                ExtDesk_Util.DisplayError(this,
                    "This event cannot be deleted -- " + count + " email campaign(s) are associated with this event.");
                return;
            }
            sqlpledges = new TrlCore_SqlTable_PledgeHeader(context);
            sqlpledges.AltWhere(sqlpledges.EventId, "=", sqlevent.EventId.Data);
            count = sqlpledges.GetCount();
            if (count != 0)
            {
                ExtDesk_Util.DisplayError(this,
                    "This event cannot be deleted -- pledges associated with this event are present.");
                return;
            }
            sqlorder = new TrlCore_SqlTable_Order(context);
            sqlorder.AltWhere(sqlorder.EventId, "=", sqlevent.EventId.Data);
            count = sqlorder.GetCount();
            if (count != 0)
            {
                ExtDesk_Util.DisplayError(this,
                    "This event cannot be deleted -- sales orders associated with this event are present.");
                return;
            }
            sqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlinvoice.AltWhere(sqlinvoice.EventId, "=", sqlevent.EventId.Data);
            count = sqlinvoice.GetCount();
            if (count != 0)
            {
                ExtDesk_Util.DisplayError(this,
                    "This event cannot be deleted -- invoices associated with this event are present.");
                return;
            }
            sqlreceipt = new TrlCore_SqlTable_Receipt(context);
            sqlreceipt.AltWhere(sqlreceipt.EventId, "=", sqlevent.EventId.Data);
            count = sqlreceipt.GetCount();
            if (count != 0)
            {
                ExtDesk_Util.DisplayError(this,
                    "This event cannot be deleted -- receipts associated with this event are present.");
                return;
            }
            sqltransferin = new TrlCore_SqlTable_TransferIn(context);
            sqltransferin.AltWhere(sqltransferin.EventId, "=", sqlevent.EventId.Data);
            count = sqltransferin.GetCount();
            if (count != 0)
            {
                ExtDesk_Util.DisplayError(this,
                    "This event cannot be deleted -- transfers in associated with this event are present.");
                return;
            }
            sqlvotereventticket = new TrlCore_SqlTable_EventTicket(context);
            sqlvotereventticket.AltWhere(sqlvotereventticket.EventId, "=", sqlevent.EventId.Data);
            count = sqlvotereventticket.GetCount();
            if (count != 0)
            {
                ExtDesk_Util.DisplayError(this,
                    "This event cannot be deleted -- tickets associated with this event are present.");
                return;
            }
            sqlvoterevent = new TrlCore_SqlTable_EventVoter(context);
            sqlvoterevent.AltWhere(sqlvoterevent.EventId, "=", sqlevent.EventId.Data);
            count = sqlvoterevent.GetCount();
            if (count != 0)
            {
                // The plural word for people comes from the global settings. The message sends the
                // user to the Summary tab, which CreatePage_Participant builds.
                ExtDesk_Util.DisplayError(this,
                    "This event cannot be deleted -- " + context.@global.VoterTitlePlural +
                    " are currently associated with this event.  See Summary tabpage for a listing.");
                return;
            }

            // Every delete from here to CommitAuditTran runs in one audit transaction labelled
            // with the event's description.
            sqlevent.BeginAuditTran(ref sqltran, sqlevent.TableId, sqlevent.EventId.Data,
                "Delete Event: " + sqlevent.GetDescription());

            sqleventdocument = new TrlCore_SqlTable_EventDocument(context);
            // Event documents are matched on OwnerId rather than EventId, because that is the
            // column linking this table to the event.
            sqleventdocument.AltWhere(sqleventdocument.OwnerId, "=", sqlevent.EventId.Data);
            sqleventdocument.SqlDelete(sqltran);

            sqleventpromo = new TrlCore_SqlTable_EventPromo(context);
            sqleventpromo.AltWhere(sqleventpromo.EventId, "=", sqlevent.EventId.Data);
            sqleventpromo.SqlDelete(sqltran);

            sqleventproduct = new TrlCore_SqlTable_EventProduct(context);
            sqleventproduct.AltWhere(sqleventproduct.EventId, "=", sqlevent.EventId.Data);
            sqleventproduct.SqlDelete(sqltran);

            sqlproduct = new TrlCore_SqlTable_Product(context);
            sqlproduct.AltWhere(sqlproduct.EventId, "=", sqlevent.EventId.Data);
            sqlproduct.SqlDelete(sqltran);

            // The event row itself goes last, after its documents, promos, event products and
            // products have been deleted in the same transaction.
            sqlevent.SqlDelete(sqltran, sqlevent.EventId.Data);

            sqlevent.CommitAuditTran(ref sqltran);

            // With PublishDelete set, the matching rows in related open lists are removed
            // directly. Otherwise only DeleteOccurred is set before the card returns OK to its
            // parent.
            if (PublishDelete) DeleteRowsInRelatedLists(); else DeleteOccurred = true;
            ReturnToParentForm(DialogResult.OK);
        }


        //  ActionMetrics
        //
        public override void ActionMetrics(int intMetricHeaderId)
        {
            // Opens the metrics view as its own MDI window. It shares this card's sqlevent
            // instance, so it reports on the row as currently loaded, and it starts at the metric
            // header passed in.
            TrlDesk_Compact_EventMetrics compactmetrics = new TrlDesk_Compact_EventMetrics(context, this);
            compactmetrics.ShowCloseButton = true;
            compactmetrics.sqlevent = sqlevent;
            compactmetrics.RequestedMetricHeaderId = intMetricHeaderId;
            compactmetrics.LaunchProgressMessage = "Preparing metric display...";
            compactmetrics.LaunchAsMDIForm();
            return;
        }


        //  ActionPrint
        //
        public override void ActionPrint()
        {
        }


        //  CreatePage_Gallery
        //
        //  Creates a tab page for displaying the gallery.
        //
        public void CreatePage_Gallery()
        {
            // Only registers the tab. The document table and the gallery browser are created in
            // the build callback, so Compactgallerybrowser stays null until the tab has been
            // built.
            TabpageGallery = CreateTabPage(DocsImagesLabel, 50138);
            TabpageGallery.RegisterBuildPage(CreatePage_Gallery_BuildPage);
        }


        //  CreatePage_Gallery_BuildPage
        //
        //  Creates  the "Gallery" tap page.  This method is registered as the method
        //  to use for actually constructing the page.  It gets called by the create page
        //  method when the Gallery tabpage is selected in the tab index.
        //
        public void CreatePage_Gallery_BuildPage(ExtDesk_TabPage tabpage)
        {
            //  Load the document table for the gallery.
            //
            sqleventdocument = new TrlCore_SqlTable_EventDocument(context);

            // The outer join keeps event-document rows even when no matching document row exists.
            // The columns selected below come from both the link table and the joined document
            // table.
            sqleventdocument.JoinOuter_Document();

            sqleventdocument.SelectColumn(sqleventdocument.DocumentId);
            sqleventdocument.SelectColumn(sqleventdocument.DocumentReferenceId);
            sqleventdocument.SelectColumn(sqleventdocument.OwnerId);
            sqleventdocument.SelectColumn(sqleventdocument.Name);
            sqleventdocument.SelectColumn(sqleventdocument.ParentDocumentReferenceId);
            sqleventdocument.SelectColumn(sqleventdocument.IsFolder);
            sqleventdocument.SelectColumn(sqleventdocument.sqldocument.DocumentId);
            sqleventdocument.SelectColumn(sqleventdocument.sqldocument.DocumentCategoryId);
            sqleventdocument.SelectColumn(sqleventdocument.sqldocument.DateCreatedUTC);
            sqleventdocument.SelectColumn(sqleventdocument.sqldocument.DateImportedUTC);
            sqleventdocument.SelectColumn(sqleventdocument.sqldocument.DateLastAccessedUTC);
            sqleventdocument.SelectColumn(sqleventdocument.sqldocument.DocumentSize);
            sqleventdocument.SelectColumn(sqleventdocument.sqldocument.Image32x32);
            sqleventdocument.SelectColumn(sqleventdocument.sqldocument.ImageWidth);
            sqleventdocument.SelectColumn(sqleventdocument.sqldocument.ImageHeight);
            sqleventdocument.SelectColumn(sqleventdocument.sqldocument.PublishOnWeb);
            sqleventdocument.SelectColumn(sqleventdocument.sqldocument.Name);
            // Only the table's shape is created here. The rows are filled by the modal loader
            // below, which receives this table and the event id.
            sqleventdocument.CreateDataTable();

            TrlDesk_Compact_LoadDocumentReferences compactloaddocref = new TrlDesk_Compact_LoadDocumentReferences(context, this);
            compactloaddocref.OwnerId = sqlevent.EventId.Data;
            compactloaddocref.sqldocumentreference = sqleventdocument;
            // The loader runs modally, so it has finished filling sqleventdocument before the
            // browser is prepared from the same table. Its resources are released straight
            // afterwards.
            compactloaddocref.LaunchAsModalDialog();
            compactloaddocref.FreeResources();

            // The browser shares the loader's table and owner id, so it shows the rows just loaded
            // and, with AllowUpdate on, can change them. For an unsaved event the owner id is 0
            // until Insert_AfterTransactionCommitted copies in the new id.
            Compactgallerybrowser = new TrlDesk_Compact_GalleryBrowser(context, this);
            Compactgallerybrowser.AllowUpdate = true;
            Compactgallerybrowser.OwnerId = sqlevent.EventId.Data;
            Compactgallerybrowser.sqldocumentreference = sqleventdocument;
            Compactgallerybrowser.SupportsFolders = true;
            Compactgallerybrowser.RootFolderId = 1;
            Compactgallerybrowser.Prepare();
            tabpage.PlacePanel(Compactgallerybrowser);
        }


        //  CreatePage_Participant
        //
        public void CreatePage_Participant()
        {
            // The "Summary" tab holds the attendee grid. Its grid is built only when the tab is
            // first selected.
            TabpageParticipants = CreateTabPage("Summary");
            TabpageParticipants.RegisterBuildPage(CreatePage_Participant_BuildPage);
        }


        //  CreatePage_Participant_BuildPage
        //
        //  Creates  the "Participants" tap page.  This method is registered as the method
        //  to use for actually constructing the page.  It gets called by the create page
        //  method when the Participants tabpage is selected in the tab index.
        //
        public void CreatePage_Participant_BuildPage(ExtDesk_TabPage tabpage)
        {
            // The grid is sized to the tab and anchored on all sides so it fills the page and
            // follows resizing. Prepare runs before the grid is added to the page and PrepareAfter
            // runs after; every grid builder in this class keeps that order.
            Datagridunitvoterevent = new TrlDesk_DataGridUnit_VoterEvent_ForEventCard(context);
            Datagridunitvoterevent.panelformOwner = this;
            Datagridunitvoterevent.Size = tabpage.Size;
            Datagridunitvoterevent.AnchorAllSides();
            // A new event passes 0 here. Insert_AfterTransactionCommitted later replaces it with
            // the saved id.
            Datagridunitvoterevent.EventId = sqlevent.EventId.Data;
            Datagridunitvoterevent.LocationId = 50497;
            Datagridunitvoterevent.Prepare();
            Datagridunitvoterevent.SpecifyParentForm(formContainer);
            tabpage.Controls.Add(Datagridunitvoterevent);
            Datagridunitvoterevent.PrepareAfter();
        }


        /// <summary>
        /// Builds an internal page holding a timeline control. Unlike most tabs, the control is
        /// created straight away rather than through a build callback. It shows month, day and hour
        /// tiers, with the hour tier set to a count of 15, plus one field with a fixed key.
        /// </summary>
        public void CreatePage_Participant_TimeLine()
        {
            TabpageTimeLine = CreateTabPage("Time Line [Internal]");
            ExtDesk_Layout layout = TabpageTimeLine.OpenLayout();

            TimeLine = new Janus.Windows.TimeLine.TimeLine();
            TimeLine.Width = TabpageTimeLine.Width - 10;
            TimeLine.Dock = DockStyle.Fill;

            //*****************************************************
            //  YOU'LL NEED TO SET THE STARTTIME AND ENDTIME
            //  INDIVIDUALLY SO THERE ISN'T AN ERROR CAUSED
            //  BY INCOMPATIBLE TIMES
            //*****************************************************

            TimeLine.WorkEndTime = new TimeSpan(7, 0, 0);
            TimeLine.WorkStartTime = new TimeSpan(19, 0, 0);

            // An unsaved event (id 0) starts the view at the current time; otherwise it starts at
            // the event's begin time. PrepareControls sets FirstDate again after this method
            // returns.
            if (sqlevent.EventId.Data == 0)
                TimeLine.FirstDate = System.DateTime.Now;
            else
                TimeLine.FirstDate = sqlevent.BeginTime.Data;

            TimeLine.TimescaleTiers = TimescaleTiers.Two;
            TimeLine.GridLines = GridLines.Full;
            TimeLine.BottomTier.Interval = TimeLineInterval.Hour;
            TimeLine.MiddleTier.Interval = TimeLineInterval.Day;
            TimeLine.TopTier.Interval = TimeLineInterval.Month;
            TimeLine.TopTier.Count = 1;
            TimeLine.MiddleTier.Count = 1;
            TimeLine.BottomTier.Count = 15;
            TimeLineField timefield;
            timefield = new Janus.Windows.TimeLine.TimeLineField("CL011285");
            timefield.Key = "CL011285";
            TimeLine.Fields.Add(timefield);

            layout.CtrlsCurrent.Add(TimeLine);
            return;
        }


        /// <summary>
        /// Unlike the lazily built grids, this one is created and prepared as soon as the tab is
        /// registered. The build callback only sizes it, adds it and finishes it, so
        /// Datagriduniteventmembership exists once the Products tab is built, even if this tab is
        /// never opened.
        /// </summary>
        public void CreatePage_Product_Membership(ExtDesk_TabControl tabcontrol)
        {
            TabpageMembership = tabcontrol.CreateTabPage("Membership");

            Datagriduniteventmembership = new TrlDesk_DataGridUnit_EventMembership(context);
            Datagriduniteventmembership.panelformOwner = this;
            Datagriduniteventmembership.EventId = sqlevent.EventId.Data;
            Datagriduniteventmembership.LocationId = 52522;
            Datagriduniteventmembership.Prepare();
            Datagriduniteventmembership.SpecifyParentForm(formContainer);

            TabpageMembership.RegisterBuildPage(CreatePage_Product_Membership_BuildPage);
        }

        /// <summary>
        /// Runs when the tab is selected and places the grid that CreatePage_Product_Membership has
        /// already prepared.
        /// </summary>
        public void CreatePage_Product_Membership_BuildPage(ExtDesk_TabPage tabpage)
        {
            Datagriduniteventmembership.Size = tabpage.Size;
            Datagriduniteventmembership.AnchorAllSides();
            tabpage.Controls.Add(Datagriduniteventmembership);
            Datagriduniteventmembership.PrepareAfter();
        }


        /// <summary>
        /// Follows the same create-early, place-later pattern as the membership tab. Update_After
        /// refreshes this grid's EventId after each update.
        /// </summary>
        public void CreatePage_Product_Merchandise(ExtDesk_TabControl tabcontrol)
        {
            TabpageMerchandise = tabcontrol.CreateTabPage("Merchandise");

            Datagriduniteventmerchandise = new TrlDesk_DataGridUnit_EventMerchandise(context);
            Datagriduniteventmerchandise.panelformOwner = this;
            Datagriduniteventmerchandise.EventId = sqlevent.EventId.Data;
            Datagriduniteventmerchandise.LocationId = 51490;
            Datagriduniteventmerchandise.Prepare();
            Datagriduniteventmerchandise.SpecifyParentForm(formContainer);

            TabpageMerchandise.RegisterBuildPage(CreatePage_Product_Merchandise_BuildPage);
        }

        public void CreatePage_Product_Merchandise_BuildPage(ExtDesk_TabPage tabpage)
        {
            Datagriduniteventmerchandise.Size = tabpage.Size;
            Datagriduniteventmerchandise.AnchorAllSides();
            tabpage.Controls.Add(Datagriduniteventmerchandise);
            Datagriduniteventmerchandise.PrepareAfter();
        }

        /// <summary>
        /// Builds the nested Tickets tab: a ticket-type grid, venue options, a seat map and seat
        /// status. The two venue pages are then removed again when no reserved-seating chart is
        /// selected. They are still created first, so OnChange_VenueChart can add the same page
        /// objects back later.
        /// </summary>
        public void CreatePage_Product_Ticket(ExtDesk_TabControl tabcontrol)
        {
            TabpageTicketTypes = tabcontrol.CreateTabPage("Tickets");

            TabControlTickets = TabpageTicketTypes.CreateTabControl();

            // The ticket-type grid is created here, at registration time, so OnChange_VenueChart
            // can call ClearVenuePriceLevels on it even if this tab was never opened.
            CreatePage_Product_Ticket_DataGrid(TabControlTickets);

            // Options must be built before the seat map, because CreatePage_Product_Venue reads
            // ctlVenueChart and this call creates it.
            CreatePage_Product_Ticket_Options(TabControlTickets);

            CreatePage_Product_Venue(TabControlTickets);

            CreatePage_Product_Venue_SeatStatus(TabControlTickets);

            // An id of 0 is the "<No Reserved Seating>" entry added by the options builder; a
            // chart id is above 0.
            if (ctlVenueChart.GetId() <= 0)
            {
                TabControlTickets.TabPages.Remove(TabpageVenue);
                TabControlTickets.TabPages.Remove(TabpageVenueSeatStatus);
            }
        }


        /// <summary>
        /// Reassigns TabpageTicketTypes. After CreatePage_Product_Ticket finishes, the field holds
        /// the last page the ticket builders assigned to it, which is the "Venue Options" page.
        /// </summary>
        public void CreatePage_Product_Ticket_DataGrid(ExtDesk_TabControl tabcontrol)
        {
            TabpageTicketTypes = tabcontrol.CreateTabPage("Tickets");

            Datagriduniteventtickettype = new TrlDesk_DataGridUnit_EventTicketType(context);
            Datagriduniteventtickettype.panelformOwner = this;
            // The grid receives the event table object itself rather than an id, so it sees the
            // same row the card is editing.
            Datagriduniteventtickettype.sqleventowner = sqlevent;
            Datagriduniteventtickettype.LocationId = 51491;
            Datagriduniteventtickettype.Prepare();

            TabpageTicketTypes.RegisterBuildPage(CreatePage_Product_Ticket_DataGrid_BuildPage);
        }

        public void CreatePage_Product_Ticket_DataGrid_BuildPage(ExtDesk_TabPage tabpage)
        {
            Datagriduniteventtickettype.Size = tabpage.Size;
            Datagriduniteventtickettype.AnchorAllSides();
            tabpage.Controls.Add(Datagriduniteventtickettype);
            Datagriduniteventtickettype.PrepareAfter();
        }


        /// <summary>
        /// Lays out the reserved-seating combo and the attendee limit, then fills the combo from
        /// sqlvenuechart. That table must already hold the charts loaded by the Products build
        /// page.
        /// </summary>
        public void CreatePage_Product_Ticket_Options(ExtDesk_TabControl tabcontrol)
        {
            TabpageTicketTypes = tabcontrol.CreateTabPage("Venue Options");

            ExtDesk_Layout layout = TabpageTicketTypes.OpenLayout();
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenColumn(140);

            layout.OpenGroup("");

            ctlVenueChart = layout.CreateComboBox("Reserved Seating Chart", 300, 200);

            layout.CreateLabel("Attendee Ticket Limit:", 140);
            // The integer box is bound to AttendeeLimit and also given the current value
            // explicitly. It is disabled while a chart is set, because OnChange_VenueChart
            // controls the limit then and sets it to 0 on every chart change.
            ctlAttendLimit = layout.CreateIntegerBox(null, 45, sqlevent.AttendeeLimit, false);
            ctlAttendLimit.Data = sqlevent.AttendeeLimit.Data;
            if (sqlevent.VenueChartId.Data != 0) ctlAttendLimit.Enabled = false;
            layout.CreateLabel("0 means unlimited.", 160, true);

            layout.CloseGroup();

            layout.CloseColumn();

            // Once any venue seat has been sold, the chart can no longer be changed from this
            // combo.
            if (sqlevent.VenueSeatsSold.Data > 0) ctlVenueChart.Enabled = false;
            // Entry 0 means no chart. The other entries read "venue / space / chart", so a venue
            // Hall with space Main and chart Gala shows as "Hall / Main / Gala".
            ctlVenueChart.Add("<No Reserved Seating>", 0);
            for (int i = 0; i < sqlvenuechart.dtable.Rows.Count; i++)
            {
                sqlvenuechart.GetData(i);
                String strVenue = sqlvenuechart.sqlvenue.VenueName.Text + " / " +
                        sqlvenuechart.sqlvenuespace.SpaceName.Text + " / " +
                        sqlvenuechart.ChartName.Text;
                ctlVenueChart.Add(strVenue, sqlvenuechart.VenueChartId.Data);
            }
            ctlVenueChart.AutoSizeDropDownWidth();
            // The saved chart is selected before the change handler is registered, so loading it
            // does not start the save-and-clear logic in OnChange_VenueChart.
            ctlVenueChart.SetIndex_Id(sqlevent.VenueChartId.Data);
            ctlVenueChart.RegisterSelectedIndexChanged(OnChange_VenueChart);
            return;
        }


        public void CreatePage_Product_TopMenu(ExtDesk_Layout layout)
        {
 
        }


        /// <summary>
        /// Builds the seat map page around an embedded browser panel. The method is async void, so
        /// CreatePage_Product_Ticket carries on, and may remove this page, while the browser is
        /// still preparing. ctlWebbrowserPanel is assigned before the await, but ctlVenueChartLabel
        /// and the map content are set only after PrepareAsync completes.
        /// </summary>
        public async void CreatePage_Product_Venue(ExtDesk_TabControl tabcontrol)
        {
            TabpageVenue = tabcontrol.CreateTabPage("Venue Seat Map");

            ExtDesk_Layout layout = TabpageVenue.OpenLayout();
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            ctlWebbrowserPanel = new ExtDesk_WebBrowserPanel((ExtCore_Context)context);
            ctlWebbrowserPanel.ShowBrowserToolBar = false;
            await ctlWebbrowserPanel.PrepareAsync();
            ctlWebbrowserPanel.Dock = DockStyle.Fill;

            if (ctlWebbrowserPanel == null) throw (new ExtCore_Exception(" ctlWebbrowserPanel = null"));
            layout.AddControl(ctlWebbrowserPanel);
            if (ctlWebbrowserPanel.ctlBrowser == null) throw (new ExtCore_Exception(" ctlWebbrowserPanel.ctlBrowser = null"));
            if (ctlWebbrowserPanel.ctlToolStrip == null) throw (new ExtCore_Exception(" ctlWebbrowserPanel.ctltoolstrip = null"));
            // The toolbar label shows which chart the map displays. OnChange_VenueChart rewrites
            // it when the chart changes.
            ctlVenueChartLabel = ctlWebbrowserPanel.ctlToolStrip.AddLabel("", "Venue Name");

            // Read after the await, so this reflects the combo selection at the moment the browser
            // became ready.
            int intChartId = ctlVenueChart.GetId();

            if (intChartId > 0)
            {
                sqlvenuechart.FindRow(intChartId);
                string strLabelVenue = sqlvenuechart.sqlvenue.VenueName.Text + " / " +
                       sqlvenuechart.sqlvenuespace.SpaceName.Text + " / " +
                       sqlvenuechart.ChartName.Text;
                ctlVenueChartLabel.Text = strLabelVenue;

                // Loads the seat id of every ticket recorded for this event. The ticket table's
                // helper then builds the map SVG from the chart drawing and those seat ids, and
                // the result is shown as an HTML preview.
                TrlCore_SqlTable_EventTicket sqlvotereventticketSOLD = new TrlCore_SqlTable_EventTicket(context);
                sqlvotereventticketSOLD.SelectColumn(sqlvotereventticketSOLD.VenueSeatId);
                sqlvotereventticketSOLD.Where(sqlvotereventticketSOLD.EventId, "=", sqlevent.EventId.Data);
                sqlvotereventticketSOLD.SqlLoad();
                string strSVG = sqlvotereventticketSOLD.OLDBuidSVGVenueMapSoldList(sqlvenuechart.ChartSVG.Text);
                await ctlWebbrowserPanel.ctlBrowser.NavigateToStringAsync(sqlvenuechart.GetHTMLPreview(strSVG));
            }
            TabpageVenue.CloseLayout();
        }


        /// <summary>
        /// Only registers the seat status tab. Its grid is created and prepared entirely in the
        /// build callback.
        /// </summary>
        public void CreatePage_Product_Venue_SeatStatus(ExtDesk_TabControl tabcontrol)
        {
            TabpageVenueSeatStatus = tabcontrol.CreateTabPage("Venue Seat Status");

            TabpageVenueSeatStatus.RegisterBuildPage(CreatePage_Product_Venue_SeatStatus_BuildPage);
        }

        /// <summary>
        /// Like the ticket-type grid, this grid receives the event table object rather than an id.
        /// </summary>
        public void CreatePage_Product_Venue_SeatStatus_BuildPage(ExtDesk_TabPage tabpage)
        {
            Datagriduniteventvenueseatstatus = new TrlDesk_DataGridUnit_EventVenueSeatAndStatus(context);
            Datagriduniteventvenueseatstatus.panelformOwner = this;
            Datagriduniteventvenueseatstatus.sqleventowner = sqlevent;
            Datagriduniteventvenueseatstatus.LocationId = 52432;
            Datagriduniteventvenueseatstatus.Prepare();

            Datagriduniteventvenueseatstatus.Size = tabpage.Size;
            Datagriduniteventvenueseatstatus.AnchorAllSides();
            tabpage.Controls.Add(Datagriduniteventvenueseatstatus);
            Datagriduniteventvenueseatstatus.PrepareAfter();
        }


        /// <summary>
        /// Registers the Promos tab. Its grid is created only when the tab is first selected.
        /// </summary>
        public void CreatePage_Promos(ExtDesk_TabControl tabcontrol)
        {
            TabpagePromos = tabcontrol.CreateTabPage("Promos");
            TabpagePromos.RegisterBuildPage(CreatePage_Promos_BuildPage);
        }


        /// <summary>
        /// The grid is filtered by the current event id, which is 0 for an unsaved event.
        /// </summary>
        public void CreatePage_Promos_BuildPage(ExtDesk_TabPage tabpage)
        {
            Datagriduniteventpromo = new TrlDesk_DataGridUnit_EventPromo(context);
            Datagriduniteventpromo.panelformOwner = this;
            Datagriduniteventpromo.Size = tabpage.Size;
            Datagriduniteventpromo.AnchorAllSides();
            Datagriduniteventpromo.EventId = sqlevent.EventId.Data;
            Datagriduniteventpromo.LocationId = 51496;
            Datagriduniteventpromo.Prepare();
            Datagriduniteventpromo.SpecifyParentForm(formContainer);
            tabpage.Controls.Add(Datagriduniteventpromo);
            Datagriduniteventpromo.PrepareAfter();
        }


        /// <summary>
        /// Registers the Orders tab inside the Sales group. Its grid is created when the tab is
        /// selected.
        /// </summary>
        public void CreatePage_Sales_Order(ExtDesk_TabControl tabcontrol)
        {
            TabpageOrder = tabcontrol.CreateTabPage("Orders");

            TabpageOrder.RegisterBuildPage(CreatePage_Sales_Order_BuildPage);
        }


        /// <summary>
        /// Builds the orders grid for this event with the same Prepare, add, PrepareAfter sequence
        /// as the other grids.
        /// </summary>
        public void CreatePage_Sales_Order_BuildPage(ExtDesk_TabPage tabpage)
        {
            Datagridunitorderforeventcard = new TrlDesk_DataGridUnit_Order_ForEventCard(context);
            Datagridunitorderforeventcard.panelformOwner = this;
            Datagridunitorderforeventcard.Size = tabpage.Size;
            Datagridunitorderforeventcard.AnchorAllSides();
            Datagridunitorderforeventcard.EventId = sqlevent.EventId.Data;
            Datagridunitorderforeventcard.LocationId = 51493;
            Datagridunitorderforeventcard.Prepare();
            Datagridunitorderforeventcard.SpecifyParentForm(formContainer);
            tabpage.Controls.Add(Datagridunitorderforeventcard);
            Datagridunitorderforeventcard.PrepareAfter();
        }


        /// <summary>
        /// Registers the Order Lines tab inside the Sales group.
        /// </summary>
        public void CreatePage_Sales_OrderLine(ExtDesk_TabControl tabcontrol)
        {
            TabpageOrderLine = tabcontrol.CreateTabPage("Order Lines");

            TabpageOrderLine.RegisterBuildPage(CreatePage_Sales_OrderLine_BuildPage);
        }


        /// <summary>
        /// Builds the order-line grid for this event when its tab is first selected.
        /// </summary>
        public void CreatePage_Sales_OrderLine_BuildPage(ExtDesk_TabPage tabpage)
        {
            Datagridunitorderlineforeventcard = new TrlDesk_DataGridUnit_OrderLine_ForEventCard(context);
            Datagridunitorderlineforeventcard.panelformOwner = this;
            Datagridunitorderlineforeventcard.Size = tabpage.Size;
            Datagridunitorderlineforeventcard.AnchorAllSides();
            Datagridunitorderlineforeventcard.EventId = sqlevent.EventId.Data;
            Datagridunitorderlineforeventcard.LocationId = 51494;
            Datagridunitorderlineforeventcard.Prepare();
            Datagridunitorderlineforeventcard.SpecifyParentForm(formContainer);
            tabpage.Controls.Add(Datagridunitorderlineforeventcard);
            Datagridunitorderlineforeventcard.PrepareAfter();
        }


        /// <summary>
        /// Registers the Sales "Tickets" tab.
        /// </summary>
        public void CreatePage_Sales_Tickets(ExtDesk_TabControl tabcontrol)
        {
            // Reuses TabpageParticipants. PrepareControls calls CreatePage_Participant after the
            // Sales group, so the field ends up holding the Summary page.
            TabpageParticipants = tabcontrol.CreateTabPage("Tickets");
            TabpageParticipants.RegisterBuildPage(CreatePage_Sales_Tickets_BuildPage);
        }


        /// <summary>
        /// Builds the issued-tickets grid for this event when its tab is selected.
        /// </summary>
        public void CreatePage_Sales_Tickets_BuildPage(ExtDesk_TabPage tabpage)
        {
            Datagridunitvotereventticket = new TrlDesk_DataGridUnit_VoterEventTicket_EventCard(context);
            Datagridunitvotereventticket.panelformOwner = this;
            Datagridunitvotereventticket.Size = tabpage.Size;
            Datagridunitvotereventticket.AnchorAllSides();
            Datagridunitvotereventticket.EventId = sqlevent.EventId.Data;
            Datagridunitvotereventticket.LocationId = 51495;
            Datagridunitvotereventticket.Prepare();
            Datagridunitvotereventticket.SpecifyParentForm(formContainer);
            tabpage.Controls.Add(Datagridunitvotereventticket);
            Datagridunitvotereventticket.PrepareAfter();
        }


        //  CreatePage_Setup_Address
        //
        public void CreatePage_Setup_Address(ExtDesk_TabControl tabcontrol)
        {
            // Lays out the address column and a second column for map coordinates and time zone.
            // The nation table comes from the global context and feeds the nation combo.
            TrlCore_SqlTable_Nation sqlnation = context.@global.GetNations();
            TabpageAddress = tabcontrol.CreateTabPage("Address");

            ExtDesk_Layout layout = TabpageAddress.OpenLayout();
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenSection();
            layout.OpenColumn();

            layout.OpenGroup("Address");

            ctlPublishAddressInfo = layout.CreateCheckBox("Publish Address Information",
                200, sqlevent.PublishAddressInformation);
            layout.CreateTextBox("Venue Name",
                200, sqlevent.VenueName, true);
            layout.y += 3;
            ctlNation = layout.CreateComboBox("Nation",
                200, sqlevent.NationCode, true);
            // The nation combo carries nation codes. PrepareControlsAfterBind relies on this when
            // it selects the committee's nation with SetIndex_Code.
            ctlNation.CodePresent = true;
            TrlDesk_Util.LoadComboBox(context, sqlnation, sqlnation.NationName, sqlnation.NationCode,
                                                    sqlnation.PrimaryDivision, false, "", ctlNation);
            ctlNation.AutoSizeDropDownWidth();
            // The handler is registered before sorting is switched on. OnNationChanged ignores
            // changes while the card is initializing.
            ctlNation.RegisterSelectedIndexChanged(OnNationChanged);
            ctlNation.Sorted = true;
            layout.CreateTextBox("Street", 200, sqlevent.Street, true);
            layout.CreateTextBox("", 200, sqlevent.Street2, true);
            ctlCity = layout.CreateTextBox("City", 200, sqlevent.City, true);
            ctlstate = layout.CreateTextBox(context.globalLabel.General_State.Label, 200, sqlevent.State, true);
            ctlstate.ctlLabel.AutoEllipsis = true;
            ctlZipCode = layout.CreateTextBox(context.globalLabel.General_Zip.Label, 200, sqlevent.ZipCode, true);
            // Leaving the zip box looks up the code together with the nation and fills the city,
            // state and county boxes from the result.
            ctlZipCode.RegisterLeave(OnLeave_ZipCode);
            ctlCounty = layout.CreateTextBox("County", 200, sqlevent.County, true);

            layout.CloseGroup();

            layout.CloseColumn();
            layout.OpenColumn();

            layout.OpenGroup("Precise Map Location");
            ctlLatitude = layout.CreateDecimalBox("Latitude", 200, sqlevent.Latitude);
            // Negative values are allowed so that latitudes south of the equator and longitudes
            // west of the prime meridian can be entered.
            ctlLatitude.AllowNegative = true;
            ctlLongitude = layout.CreateDecimalBox("Longitude", 200, sqlevent.Longitude);
            ctlLongitude.AllowNegative = true;
            layout.CloseGroup();

            layout.OpenGroup("Time Zone Location");
            // The time-zone list is filled right after the combo is created. A new event's zone is
            // defaulted in the same call.
            ctlUTCSelect = layout.CreateComboBox("Time Zone", 200, 200, sqlevent.TimeZoneId);
            CreatePage_Setup_Address_TimeZones();
            ctlUTCSelect.AutoSizeDropDownWidth();
            layout.CloseGroup();

            layout.CloseColumn();
            layout.CloseSection();

            TabpageAddress.CloseLayout();
            return;
        }


        /// <summary>
        /// Loads every time zone into ctlUTCSelect, keyed by its id, and logs each id to the
        /// context console. When the event has no zone yet (0), it then copies in the master
        /// committee's zone.
        /// </summary>
        public void CreatePage_Setup_Address_TimeZones()
        {
            sqltimezone.SelectColumn(sqltimezone.TimeZoneDisplayName);
            sqltimezone.SelectColumn(sqltimezone.TimeZoneId);
            sqltimezone.SqlLoad();

            for (int ii = 0; ii < sqltimezone.dtable.Rows.Count; ii++)
            {
                sqltimezone.GetData(ii);

                ctlUTCSelect.Add(sqltimezone.TimeZoneDisplayName.Text, sqltimezone.TimeZoneId.Data);
                ExtCore_Console.WriteLine(context, "Loop TimeZone=" + sqltimezone.TimeZoneId.Data.ToString());
            }
            ExtCore_Console.WriteLine(context, "Before TimeZone=" + context.@global.sqlcommitteeMaster.TimeZoneId.Data.ToString()
                + " RecordId=" + sqlevent.RecordID);

            // A zone id of 0 means unset. This default is written to sqlevent only, not to the
            // combo selection.
            if (sqlevent.TimeZoneId.Data == 0)
            {
                sqlevent.TimeZoneId.Data = context.@global.sqlcommitteeMaster.TimeZoneId.Data;
            }
        }


        //  CreatePage_Setup_Auction
        //
        public void CreatePage_Setup_Auction(ExtDesk_TabControl tabcontrol)
        {
            // Created only in developer sessions (see CreatePageGroup_Setup). Its nested tab
            // control is built when the tab is selected.
            TabpageAuction = tabcontrol.CreateTabPage("[Internal] Auction");

            TabpageAuction.RegisterBuildPage(CreatePage_Setup_Auction_BuildPage);
        }


        public void CreatePage_Setup_Auction_BuildPage(ExtDesk_TabPage tabpage)
        {
            // The nested tab control is placed 5 pixels in from the top and left and made 5 pixels
            // smaller in each direction than the page.
            TabControlAuction = new ExtDesk_TabControl(context);
            TabControlAuction.Left = 5;
            TabControlAuction.Top = 5;
            TabControlAuction.Width = tabpage.Width - 5;
            TabControlAuction.Height = tabpage.Height - 5;
            tabpage.PlaceControl(TabControlAuction);

            // General is registered before Items, so it comes first in the nested control.
            CreatePage_Setup_Auction_General(TabControlAuction);

            CreatePage_Setup_Auction_Items(TabControlAuction);
        }


        /// <summary>
        /// Also stores its page in TabpageAuctionItems. The Items builder, called right after,
        /// overwrites that field with its own page.
        /// </summary>
        public void CreatePage_Setup_Auction_General(ExtDesk_TabControl tabcontrol)
        {
            TabpageAuctionItems = tabcontrol.CreateTabPage("General");

            TabpageAuctionItems.RegisterBuildPage(CreatePage_Setup_Auction_General_BuildPage);
        }

        public void CreatePage_Setup_Auction_General_BuildPage(ExtDesk_TabPage tabpage)
        {
        }


        /// <summary>
        /// The auction item grid is created and prepared at registration. The build callback only
        /// sizes it, adds it and calls PrepareAfter.
        /// </summary>
        public void CreatePage_Setup_Auction_Items(ExtDesk_TabControl tabcontrol)
        {
            TabpageAuctionItems = tabcontrol.CreateTabPage("Items");

            Datagridunitauctionitem = new TrlDesk_DataGridUnit_AuctionItem(context);
            Datagridunitauctionitem.panelformOwner = this;
            Datagridunitauctionitem.EventId = sqlevent.EventId.Data;
            Datagridunitauctionitem.LocationId = 52467;
            Datagridunitauctionitem.Prepare();
            Datagridunitauctionitem.SpecifyParentForm(formContainer);

            TabpageAuctionItems.RegisterBuildPage(CreatePage_Setup_Auction_Items_BuildPage);
        }

        public void CreatePage_Setup_Auction_Items_BuildPage(ExtDesk_TabPage tabpage)
        {
            Datagridunitauctionitem.Size = tabpage.Size;
            Datagridunitauctionitem.AnchorAllSides();
            tabpage.Controls.Add(Datagridunitauctionitem);
            Datagridunitauctionitem.PrepareAfter();
        }


        /// <summary>
        /// Stores its page in TabpageAddress, so after CreatePageGroup_Setup that field holds the
        /// Contact page, not the Address page.
        /// </summary>
        public void CreatePage_Setup_Contact(ExtDesk_TabControl tabcontrol)
        {
            TabpageAddress = tabcontrol.CreateTabPage("Contact");

            ExtDesk_Layout layout = TabpageAddress.OpenLayout();
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenColumn();

            layout.OpenGroup("Contact");
            // The publish flag sits in the same group as the organizer fields it refers to.
            ctlPublishContactInfo = layout.CreateCheckBox("Publish Contact Information",
                200, sqlevent.PublishContactInformation);
            layout.CreateTextBox("Organizer Name", 200, sqlevent.OrganizerName, true);
            layout.CreateTextBox("Email", 200, sqlevent.OrganizerEmail, true);
            layout.CreatePhoneBox("Phone", 200, sqlevent.OrganizerPhone);
            layout.CloseGroup();

            layout.CloseColumn();

            TabpageAddress.CloseLayout();
        }


        //  CreatePage_Setup_Deprecated
        //
        public void CreatePage_Setup_Deprecated(ExtDesk_TabControl tabcontrol)
        {
            // Builds the "Legacy Settings" tab. The first column holds the old sign-up toggles and
            // the invitation date; the second holds the RSVP and payment checkboxes that
            // OnCheck_PublicEvent enables and disables.
            TabpageWebConfigLegacy = tabcontrol.CreateTabPage("Legacy Settings");

            ExtDesk_Layout layout = TabpageWebConfigLegacy.OpenLayout();
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenColumn(120);

            layout.OpenGroup("");
            
            layout.CreateTextBox("Click to Attend label", 240, sqlevent.ClickHereText, true);

            layout.CreateCheckBox("Disable, When Is Event", 300, sqlevent.DisableSignupWhenIsEvent);
            layout.CreateCheckBox("Disable, Will You Attend", 300, sqlevent.DisableSignupWillYouAttend);
            layout.CreateCheckBox("Disable, Participant Role", 300, sqlevent.DisableSignupParticipantRole);

            // The invitation checkbox has no label and is 15 wide. The label width is cut by 16
            // for the next picker and restored afterwards, so the picker's label starts beside the
            // small checkbox while later controls keep the normal width.
            ctlInvitation = layout.CreateCheckBox(null, 15, sqlevent.Invitation, false);
            ctlInvitation.RegisterCheckedChanged(OnCheckInvitation);

            layout.intLabelWidth -= 16;
            ctlInvitationSentby = layout.CreateDateTimePicker("Invitation, Sent",
                200, sqlevent.InvitationSent);
            ctlInvitationSentby.ShowCheckBox = false;
            layout.intLabelWidth += 16;

            // The picker starts enabled only when the stored invitation flag is set.
            // OnCheckInvitation keeps it in step after that.
            if (sqlevent.Invitation.Data)
                ctlInvitationSentby.Enabled = true;
            else
                ctlInvitationSentby.Enabled = false;

            layout.CloseGroup();

            layout.CloseColumn();

            //
            //  COLUMN 2
            //
            layout.OpenColumn(120);

            layout.OpenGroup("");

            // The two fixed-time radio buttons exist only in developer sessions. Insert_Before
            // treats a null ctlFixedTimeEventTrue as a non-developer session and forces
            // FixedTimeEvent to true on insert.
            if (context.@global.Developer)
            {
                layout.CreateLabel("Event Attendance [Internal]", 250, true);
                ctlFixedTimeEventTrue = layout.CreateRadioButton("Fixed Start Stop Time [Internal]", 250, true);
                ctlFixedTimeEventFalse = layout.CreateRadioButton("User Selectable Hours [Internal]", 250, true);
            }
            ctlRSVP = layout.CreateCheckBox("Registration required (RSVP)", 200,
                                            sqlevent.RegistrationRequiredRSVP, true);

            ctlPaymentRequired = layout.CreateCheckBox("Payment required before Attendee is Added",
                    280, sqlevent.PaymentRequired, true);

            // RSVP and payment-required can be edited only for events published on the web.
            // OnCheck_PublicEvent applies the same rule when the publish box changes.
            if (sqlevent.PublishEventOnWebsite.Data)
            {
                ctlRSVP.Enabled = true;
                ctlPaymentRequired.Enabled = true;
            }
            else
            {
                ctlRSVP.Enabled = false;
                ctlPaymentRequired.Enabled = false;
            }

            layout.CloseGroup();

            layout.CloseColumn();

            TabpageWebCustomization.CloseLayout();
            return;
        }


        //  CreatePage_Setup_Donation_Amounts
        //
        public void CreatePage_Setup_Donation_Amounts(ExtDesk_TabControl tabcontrol)
        {
            // Created only in developer sessions, as a page in the Financial group.
            TabpageDonationAmountLevels = tabcontrol.CreateTabPage("[int] P2P + Donation Levels");

            ExtDesk_Layout layout = TabpageDonationAmountLevels.OpenLayout();
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            TabpageDonationAmountLevels.CloseLayout();
        }


        //  CreatePage_Setup_Donation_RecurType
        //
        public void CreatePage_Setup_Donation_RecurType(ExtDesk_TabControl tabcontrol)
        {
            // Registers the Recurrence tab in the Financial group. Its grid is created when the
            // tab is selected.
            TabpageDonationRecurrenceType = tabcontrol.CreateTabPage("Recurrence");

            TabpageDonationRecurrenceType.RegisterBuildPage(CreatePage_Setup_Donation_RecurType_BuildPage);
        }


        public void CreatePage_Setup_Donation_RecurType_BuildPage(ExtDesk_TabPage tabpage)
        {
            // Builds the recurrence-type grid for this event with the usual Prepare, add,
            // PrepareAfter sequence.
            Datagriduniteventrecurrencetype = new TrlDesk_DataGridUnit_EventRecurrenceType(context);
            Datagriduniteventrecurrencetype.panelformOwner = this;
            Datagriduniteventrecurrencetype.Size = tabpage.Size;
            Datagriduniteventrecurrencetype.AnchorAllSides();
            Datagriduniteventrecurrencetype.EventId = sqlevent.EventId.Data;
            Datagriduniteventrecurrencetype.LocationId = 51497;
            Datagriduniteventrecurrencetype.Prepare();
            Datagriduniteventrecurrencetype.SpecifyParentForm(formContainer);
            tabpage.Controls.Add(Datagriduniteventrecurrencetype);
            Datagriduniteventrecurrencetype.PrepareAfter();
        }


        public void CreatePage_Setup_EmailResponse(ExtDesk_TabControl tabcontrol)
        {
            TabpageEmailResponse = tabcontrol.CreateTabPage("Email Response");
            // The build callback is async void. The tab's browser and template combo are created
            // only after the callback's await completes, so ctlEmailTemplate stays null until
            // then.
            TabpageEmailResponse.RegisterBuildPage(CreatePage_Setup_EmailResponse_BuildPageAsync);
        }

        /// <summary>
        /// Creates the preview browser, fills it with the saved template, and adds a top panel
        /// holding the template combo.
        /// </summary>
        public async void CreatePage_Setup_EmailResponse_BuildPageAsync(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout = tabpage.OpenLayout();
            // Initializing is set here and cleared in
            // CreatePage_Setup_EmailResponse_BuildPage_Panel just before BindDisplay, so it covers
            // the combo fill.
            layout.Initializing = true;

            ExtDesk_WebBrowser webbrowser = await layout.CreateWebBrowserAsync(tabpage.Width, tabpage.Height);
            webbrowser.Dock = DockStyle.Fill;

            // With a saved template id, the preview shows that template's HTML body. With 0,
            // nothing is loaded into the browser.
            if (sqlevent.EmailResponseTemplateId.Data != 0)
            {
                TrlCore_SqlTable_EmailTemplate sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);
                sqlemailtemplate.SelectColumn(sqlemailtemplate.EmailTemplateId);
                sqlemailtemplate.SelectColumn(sqlemailtemplate.BodyHtml);
                sqlemailtemplate.SqlRead((ExtCore_SqlConn)null, sqlevent.EmailResponseTemplateId.Data);

                webbrowser.NavigateToString(sqlemailtemplate.BodyHtml.Text);
            }

            // The panel is as wide as the card, 100 high and docked to the top, while the browser
            // is docked to fill the rest of the page.
            ExtDesk_Panel panelTop = layout.CreatePanel(this.Width, 100);
            panelTop.Dock = DockStyle.Top;
            CreatePage_Setup_EmailResponse_BuildPage_Panel(panelTop.OpenLayout(), webbrowser);
        }

        public void CreatePage_Setup_EmailResponse_BuildPage_Panel(ExtDesk_Layout layout, ExtDesk_WebBrowser webbrowser)
        {
            ctlEmailTemplate = layout.CreateComboBox("Template", 200, 400, sqlevent.EmailResponseTemplateId, false);
            // The combo carries the browser in its Tag, so OnChange_EmailTemplate can reach the
            // preview from the sender alone.
            ctlEmailTemplate.Tag = webbrowser;

            TrlCore_SqlTable_EmailTemplate sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);
            sqlemailtemplate.SelectColumn(sqlemailtemplate.EmailTemplateId);
            sqlemailtemplate.SelectColumn(sqlemailtemplate.Name);
            // Templates are ordered by name and then by id, so templates sharing a name keep a
            // stable order.
            sqlemailtemplate.SetOrder(sqlemailtemplate.Name, sqlemailtemplate.EmailTemplateId);
            sqlemailtemplate.SqlLoad();

            // BeginUpdate and EndUpdate in try/finally suspend repainting during the fill and
            // resume it even if loading throws.
            ctlEmailTemplate.BeginUpdate();
            try {
                // Id 0 is the no-template choice. OnChange_EmailTemplate acts only on ids above 0,
                // so choosing it leaves the last preview in place.
                ctlEmailTemplate.Add("< No Email Template >", 0);
                for (int ii = 0; ii < sqlemailtemplate.dtable.Rows.Count; ii++)
                {
                    sqlemailtemplate.GetData(ii);
                    ctlEmailTemplate.Add(sqlemailtemplate.Name.Text, sqlemailtemplate.EmailTemplateId.Data);
                }
            }
            finally {
                ctlEmailTemplate.EndUpdate();
            }

            ctlEmailTemplate.AutoSizeDropDownWidth();
            layout.NewLine();

            layout.y += 3;
            layout.CreateLabel("(Template Preview) Email Receipt - " + 
                "Note: The 'store copy' is the same as Template or if <No Email Template> the default receipt.",
                    700,  true);

            layout.Initializing = false;
            layout.BindDisplay();
            // The handler is registered after BindDisplay, so binding the saved template id does
            // not fire it or its warning.
            ctlEmailTemplate.RegisterSelectedIndexChanged(OnChange_EmailTemplate);
        }


        /// <summary>
        /// Builds the same Email Response tab as CreatePage_Setup_EmailResponse, with the same
        /// async build callback.
        /// </summary>
        public void CreatePage_Setup_EmailResponse_General(ExtDesk_TabControl tabcontrol)
        {
            TabpageEmailResponse = tabcontrol.CreateTabPage("Email Response");
            TabpageEmailResponse.RegisterBuildPage(CreatePage_Setup_EmailResponse_BuildPageAsync);
        }


        public void CreatePage_Setup_Financial(ExtDesk_TabControl tabcontrol)
        {
            // Lays out donation exclusion, the fundraising goal, installment payments and the
            // merchant fee option, then syncs the installment radios with the stored flag.
            TabpageFinancialSetup = tabcontrol.CreateTabPage("Setup");

            ExtDesk_Layout layout = TabpageFinancialSetup.OpenLayout();
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenColumn(330);

            layout.OpenGroup("Remove This Event From Donation Query Results (Deduct from Donations)");
            layout.y += 3;
            layout.CreateCheckBox("Receipts from this event are ELIGIBLE for exclusion from donation query results.",
                    430, sqlevent.ExcludeEventFromDonations, true);
            layout.CloseGroup();

            layout.OpenGroup("Financial");
            layout.CreateLabel("Note: Fundraising Goal is used for",  200, true);
            layout.CreateLabel("  event \"Money Bomb Tickers\"", 200, true);
            layout.y += 3;
            ctlFundraisingGoal = layout.CreateDecimalBox("Fundraising Goal", 100, sqlevent.FundraisingGoal);
            // The purchase order id and the two estimates appear only in developer sessions.
            if (context.@global.Developer)
            {
                layout.CreateTextBox("[int] PO Request ID", 100, sqlevent.PO_CheckRequestId, true);
                ctlEstimatedContributions = layout.CreateDecimalBox("Estimated Contributions",
                    100, sqlevent.EstimatedContributions);
                ctlEstimatedCost = layout.CreateDecimalBox("Estimated Cost",
                    100, sqlevent.EstimatedCost);
            }
            layout.CloseGroup();

            //
            //  OPEN PAYMENT PART: INSTALLMENTS
            //
            layout.OpenGroup("Allowed payment type for event");
            string strWarning = "";
            strWarning += "Warning: Take caution when configuring this feature. ";
            strWarning += "Mixing donations WITH tickets/products when recurring ";
            strWarning += "payments are enabled for example: weekly, monthly, annually etc. ";
            strWarning += "will result in unwanted LARGE credit card payments. The intention ";
            strWarning += "of this option is to allow an entire order of tickets/products ";
            strWarning += "to be divided into monthly payments. An example of this would be for "; 
            strWarning += "registration or memberships, paid over a period of time.";

            layout.CreateLabel(strWarning,  425, 100);
            layout.NewLine();
            layout.y += 3;
            // The two radios form the installment choice and share OnCheck_PaymentInstallments.
            // That handler writes PaymentInstallmentsAllowed from the "enabled" radio.
            ctlPaymentInstallmentsEnabled = layout.CreateRadioButton("All purchasable items and donations will be eligible for installment payments.",
                    425, true);
            ctlPaymentInstallmentsEnabled.RegisterCheckedChanged(OnCheck_PaymentInstallments);

            ctlPaymentInstallmentsDisabled = layout.CreateRadioButton("(System Default) No installment payments are allowed on this event.",
                    425, true);
            ctlPaymentInstallmentsDisabled.RegisterCheckedChanged(OnCheck_PaymentInstallments);

            layout.CloseGroup();
            //
            //  CLOSE PAYMENT PART
            //
            layout.CloseColumn();

            layout.OpenColumn(330);

            layout.OpenGroup("Merchant Fee Option");
            layout.CreateCheckBox("Merchant Fee Pay."
                    + " The payer can optionally add X percent to the total transaction to cover the processing fees.",
                  430, 35, sqlevent.IncludeGatewayFeePay, true);

            layout.CloseGroup();

            layout.CloseColumn();

            TabpageFinancialSetup.CloseLayout();
            // Runs after the layout closes, so both radios exist before they are checked from the
            // stored flag. During initialization it returns before marking the card changed.
            SetCheckedControls_PaymentInstallments();
            return;
        }


        //  CreatePage_Setup_Products
        //
        public void CreatePage_Setup_Products(ExtDesk_TabControl tabcontrol)
        {
            // Registers the Products tab. The venue charts and the nested product pages are built
            // only when the tab is selected.
            TabpageProducts = tabcontrol.CreateTabPage("Products");
            TabpageProducts.RegisterBuildPage(CreatePage_Setup_Products_BuildPage);
        }


        public void CreatePage_Setup_Products_BuildPage(ExtDesk_TabPage tabpage)
        {
            // Prepares sqlvenuechart with the venue and space joins and the chart SVG. The ticket
            // pages created below read this table, so it must be filled before
            // CreatePage_Product_Ticket runs.
            sqlvenuechart = new TrlCore_SqlTable_VenueChart(context);
            sqlvenuechart.Join_Venue();
            sqlvenuechart.Join_VenueSpace();
            sqlvenuechart.SelectColumn(sqlvenuechart.sqlvenuespace.SpaceName);
            sqlvenuechart.SelectColumn(sqlvenuechart.sqlvenue.VenueName);
            sqlvenuechart.SelectColumn(sqlvenuechart.VenueId);
            sqlvenuechart.SelectColumn(sqlvenuechart.VenueChartId);
            sqlvenuechart.SelectColumn(sqlvenuechart.VenueSpaceId);
            sqlvenuechart.SelectColumn(sqlvenuechart.ChartName);
            sqlvenuechart.SelectColumn(sqlvenuechart.ChartSVG);
            sqlvenuechart.CreateDataTable();

            TrlDesk_Compact_LoadVenueChartsAll compactloadvenues = new TrlDesk_Compact_LoadVenueChartsAll(context, this);
            compactloadvenues.sqlvenuechart = sqlvenuechart;
            // The modal loader fills sqlvenuechart with every chart before the product pages are
            // created.
            compactloadvenues.LaunchAsModalDialog();
            compactloadvenues.FreeResources();

            CreatePage_Product_TopMenu(tabpage.OpenLayout());

            // The nested product tab control is created here and filled with the merchandise,
            // membership and ticket pages below.
            TabControlProduct = new ExtDesk_TabControl(context);
            tabpage.PlaceControl(TabControlProduct);

            CreatePage_Product_Merchandise(TabControlProduct);
            CreatePage_Product_Membership(TabControlProduct);

            // Tickets are created last. That call builds the venue combo, the seat map and the
            // ticket-type grid that OnChange_VenueChart depends on.
            CreatePage_Product_Ticket(TabControlProduct);
            return;
        }


        //  CreatePage_Setup_WebConfig
        //
        public void CreatePage_Setup_WebConfig(ExtDesk_TabControl tabcontrol)
        {
            // Builds three columns whose group boxes are made equal in height: buyer and attendee
            // form options, page options with labels, and acknowledgement text.
            TabpageWebCustomization = tabcontrol.CreateTabPage("Web Customization");

            ExtDesk_Layout layout = TabpageWebCustomization.OpenLayout();
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenSection();

            //
            //  COLUMN 1
            //
            layout.OpenColumn();

            //
            //  GROUP BOX OPEN (Header1)
            //
            ExtDesk_GroupBox Header1 = layout.OpenGroup();

            layout.CreateLabel("Post Signup Redirect Page", 150, false);
            // The button fills the redirect boxes with this event's own page address; see
            // OnClick_CopyEventUrltoRedirectPageToUrl.
            layout.CreateButton("Copy Event Url", 120, OnClick_CopyEventUrltoRedirectPageToUrl);
            layout.NewLine();
            layout.y += 3;
            layout.x += 3;
            ctlRedirectUrlLabel = layout.CreateTextBox("Link Descripton", 200, sqlevent.RedirectThankYouUrlDescription, true);
            layout.x += 3;
            ctlRedirectUrl = layout.CreateTextBox("Page Url", 200, sqlevent.RedirectThankYouUrl, true);
            ctlRedirectUrl.Text = "http://";

            layout.CreateLabel("Optional Buyer Form Fields", 290, true);
            layout.x += 5;
            ctlIncludeBuyerEmployer = layout.CreateCheckBox("Include Employer", 115, sqlevent.IncludeBuyerEmployer, true);
            // The employer address box, the relationship-link box and the employer checkbox
            // handler exist only in developer sessions. SetCheckedControls guards its use of them
            // with the same Developer check.
            if (context.@global.Developer)
            {
                ctlIncludeBuyerEmployer.RegisterCheckedChanged(OnCheck_IncludeBuyerEmployer);
                layout.x += 18;
                ctlIncludeBuyerEmployerAddress = layout.CreateCheckBox("[int] Include Address", 200, sqlevent.IncludeBuyerEmployerAddress, true);
                layout.x += 18;
                ctlIncludeBuyerEmployerRelationshipLink = layout.CreateCheckBox("[int] Link Relationship Record", 200, sqlevent.IncludeBuyerEmployerRelationLink, true);
                ctlIncludeBuyerEmployerRelationshipLink.RegisterCheckedChanged(OnCheck_IncludeBuyerRelationshipWithOrganizatn);
            }

            layout.x += 5;
            layout.CreateCheckBox("Include Job Title", 200, sqlevent.IncludeBuyerJobTitle, true);

            layout.x += 5;
            layout.CreateCheckBox("Include Comments", 200, sqlevent.IncludeBuyerComment, true);

            layout.x += 5;
            layout.CreateCheckBox("Require Phone", 115, sqlevent.RequireBuyerHomePhone, true);
            
            layout.CreateTextBox("Alt Comment label", 240, sqlevent.AlternativeCommentLabel, true);

            layout.x += 5;
            // A new event defaults PreCheckEmailOptIn to true before the checkbox is bound to it.
            if (sqlevent.EventId.Data == 0)
            {
                sqlevent.PreCheckEmailOptIn.Data = true;
            }
            var val = layout.CreateCheckBox("Pre-check Email Opt-In", 300, sqlevent.PreCheckEmailOptIn);
            val.Enabled = true;
            
            layout.x += 5;
            layout.CreateCheckBox("International Address", 200, sqlevent.InternationalAddress, true);

            layout.CreateLabel("Optional Attendee Form Fields", 290, true);
            layout.x += 5;
            // Each "Include" checkbox is paired with a "* Required" box. Its handler clears and
            // disables the required box when the include box is unchecked, so a form field is
            // never required while it is hidden.
            ctlAttendeeIncludeEmployer = layout.CreateCheckBox("Include Employer", 115, sqlevent.IncludeAttendeeEmployer, false);
            ctlAttendeeIncludeEmployer.RegisterCheckedChanged(OnCheck_AttendeeIncludeEmployer);
            ctlAttendeeIncludeEmployerRequired = layout.CreateCheckBox("* Required", 120, sqlevent.RequireAttendeeEmployer, true);
           
            layout.x += 5;
            ctlAttendeeIncludeJobTitle = layout.CreateCheckBox("Include Job Title", 115, sqlevent.IncludeAttendeeJobTitle, false);
            ctlAttendeeIncludeJobTitle.RegisterCheckedChanged(OnCheck_AttendeeIncludeJobTitle);
            ctlAttendeeIncludeJobTitleRequired = layout.CreateCheckBox("* Required", 120, sqlevent.RequireAttendeeJobTitle, true);
            
            layout.x += 5;
            ctlAttendeeIncludeAddress = layout.CreateCheckBox("Include Address", 115, sqlevent.IncludeAttendeeAddress, false);
            ctlAttendeeIncludeAddress.RegisterCheckedChanged(OnCheck_AttendeeIncludeAddress);
            ctlAttendeeIncludeAddressRequired = layout.CreateCheckBox("* Required", 120, sqlevent.RequireAttendeeAddress, true);

            layout.x += 5;
            ctlAttendeeIncludeDateOfBirth = layout.CreateCheckBox("Include DOB", 115, sqlevent.IncludeAttendeeDateOfBirth, false);
            ctlAttendeeIncludeDateOfBirth.RegisterCheckedChanged(OnCheck_AttendeeIncludeDateOfBirth);
            ctlAttendeeIncludeDateOfBirthRequired = layout.CreateCheckBox("* Required", 120, sqlevent.RequireAttendeeDateOfBirth, true);

            layout.x += 5;
            layout.CreateCheckBox("Include Ticket \"Will Call\" Box Office Pick Up", 300, sqlevent.IncludeWillCallByTicket, true);

            layout.CloseGroup();

            layout.CloseColumn();

            //
            //  COLUMN 2
            //
            layout.OpenColumn();

            //
            //  GROUP BOX OPEN (Header2)
            //
            ExtDesk_GroupBox Header2 = layout.OpenGroup();

            layout.CreateLabel("Attribute Folder to Include on Event Signup Page", 290, true);
            layout.y += 3;
            layout.x += 3;
            // The folder combo is filled right after it is created; only folder attributes are
            // listed.
            ctlAttribute = layout.CreateComboBox("Folder Name", 200, 0, null, sqlevent.ScriptAttributeId);
            CreatePage_Setup_WebConfig_Attributes();
            ctlDisableDateTimeDisplay = layout.CreateCheckBox("Disable Date/Time Display",
                250, sqlevent.DisableTimeDisplay, true);
            // Checking this box can clear Close Registration after a prompt; see
            // OnCheck_DisableDateTimeDisplay.
            ctlDisableDateTimeDisplay.RegisterCheckedChanged(OnCheck_DisableDateTimeDisplay);
            layout.CreateCheckBox("Disable Attendee Auto Responder Email",
                250, sqlevent.DisableAttendeeAutoResponderEmail, true);
            layout.CreateCheckBox("Disable Register Now Link",
                250, sqlevent.DisableEventRegisterLink, true);

            layout.y += 2;
            layout.CreateLabel("Emailed Receipt Instructions for Ticket Attendees", 395, true);
            layout.y += 2;
            layout.CreateRichTextBox(395, 65, sqlevent.EmailInstructionsAttendee);
            layout.NewLine();

            layout.CreateLabel("Emailed Receipt Instructions for Purchase Orders", 395, true);
            layout.y += 2;
            layout.CreateRichTextBox(395, 65, sqlevent.EmailInstructionsPurchaseOrder);
            layout.NewLine();

            layout.y += 2;
            layout.CreateLabel("Optional Alternate Labels", 250, true);
            layout.CreateLabel("Ticket Description", 120);
            layout.CreateTextBox(null, 270, sqlevent.AlternativeTicketLabel, true);
            layout.CreateLabel("Product Description", 120);
            layout.CreateTextBox(null, 270, sqlevent.AlternativeProductLabel, true);
            layout.CreateLabel("Venue Ticket Closed", 120);
            layout.CreateTextBox(null, 270, sqlevent.AlternativeTicketVenueClosedLabel, true);
            layout.CreateLabel("Employer Description", 120);
            layout.CreateTextBox(null, 270, sqlevent.AlternativeEmployerLabel, true);

            layout.CloseGroup();

            layout.CloseColumn();

            //
            //  COLUMN 3
            //
            layout.OpenColumn();

            //
            //  GROUP BOX OPEN (Header3)
            //
            ExtDesk_GroupBox Header3 = layout.OpenGroup();

            // ctlShowQuestion1 is the Include Acknowledgement box. Its handler enables the three
            // text boxes and either loads or clears the default text.
            ctlShowQuestion1 = layout.CreateCheckBox("Include Acknowledgement", 300, sqlevent.ShowAcknowledgement, true);
            ctlShowQuestion1.RegisterCheckedChanged(OnCheckShowAcknowledgement);

            layout.y += 4;

            layout.CreateLabel("Title:", 250, true);
            ctlAcknowledgementTitle = layout.CreateRichTextBox(370, 50, sqlevent.AcknowledgementTitle);
            ctlAcknowledgementTitle.SetFixedWidthFont8();
            layout.NewLine();

            layout.CreateLabel("Explanation:", 250, true);
            ctlAcknowledgementExplanation = layout.CreateRichTextBox(370, 100, sqlevent.AcknowledgementExplanation);
            ctlAcknowledgementExplanation.SetFixedWidthFont8();
            layout.NewLine();

            layout.y += 4;
            layout.CreateLabel("Acknowledgement Text:", 250, true);
            ctlAcknowledgementText = layout.CreateRichTextBox(370, 50, sqlevent.AcknowledgementText);
            ctlAcknowledgementText.SetFixedWidthFont8();
            layout.NewLine();

            layout.y += 8;
            layout.CreateLabel("To use the above acknowledgement values as the default values for future events, press:", 370, 30, true);
            layout.y += 4;
            // Saves the three acknowledgement texts as defaults for future events; see
            // OnClick_SaveAcknowledgementDefault.
            ctlSaveAsDefaultAcknowledgement = layout.CreateButton("Save as default", 150, OnClick_SaveAcknowledgementDefault);            
            
            layout.CloseGroup();

            layout.CloseColumn();

            layout.CloseSection();

            // The three group boxes are made equal in height after all columns have been laid out.
            layout.SyncHeights(Header1, Header2, Header3);

            TabpageWebCustomization.CloseLayout();

            // The initial enabled state follows the stored ShowAcknowledgement flag. This block
            // does not touch the save-as-default button; OnCheckShowAcknowledgement sets its state
            // when the box is toggled.
            if (sqlevent.ShowAcknowledgement.Data)
            {
                ctlAcknowledgementTitle.Enabled = true;
                ctlAcknowledgementExplanation.Enabled = true;
                ctlAcknowledgementText.Enabled = true;
            }
            else
            {
                ctlAcknowledgementTitle.Enabled = false;
                ctlAcknowledgementExplanation.Enabled = false;
                ctlAcknowledgementText.Enabled = false;
            }
            return;
        }


        public void CreatePage_Setup_WebConfig_Attributes()
        {
            // Reads rows from the primary database's attribute table, which is already loaded, and
            // lists only the folder rows. "<no folder>" carries id 0.
            TrlCore_SqlTable_VoterAttribute sqlvoterattribute = context.@global.sqldatabasePrimary.sqlvoterattribute;
            // BeginUpdate and EndUpdate in try/finally keep the combo from repainting during the
            // fill, even if a row fails.
            ctlAttribute.BeginUpdate();
            try {
                ctlAttribute.Add("<no folder>", 0);
                for (int ii = 0; ii < sqlvoterattribute.dtable.Rows.Count; ii++)
                {
                    sqlvoterattribute.GetData(ii);
                    if (!sqlvoterattribute.IsFolder.Data) continue;
                    ctlAttribute.Add(sqlvoterattribute.AttributeName.Text, sqlvoterattribute.AttributeId.Data);
                }
            }
            finally
            {
                ctlAttribute.EndUpdate();
            }
        }


        public void CreatePage_Setup_WebConfig_BannerLogo(ExtDesk_TabControl tabcontrol)
        {
            TabpageWebConfigLogo = tabcontrol.CreateTabPage("Logo / Banner");

            ExtDesk_Layout layout = TabpageWebConfigLogo.OpenLayout();
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            //
            //  PICTURE PAGE
            //
            ctlPictureScrollablePanel = new ExtDesk_PictureBoxScrollablePanel(context);
            ctlPictureScrollablePanel.Prepare();
            // Shows the image joined in by the outer document join in Read, taken from the event's
            // own row.
            ctlPictureScrollablePanel.AddImage(sqlevent.sqldocument.Document.GetImage());

            ctlPictureScrollablePanel.Dock = DockStyle.Fill;

            // Select opens the system gallery picker, and Clear drops the image reference after a
            // prompt.
            ctlPictureScrollablePanel.ToolStrip.AddButton("Select Image", "Select image", null, OnClick_SelectImage);
            ctlPictureScrollablePanel.ToolStrip.AddButton("Clear", "Clear image", ExtDesk_Icon.paste_clipboard16, OnClick_ClearImage);

            layout.AddControl(ctlPictureScrollablePanel);

            TabpageWebConfigLogo.CloseLayout();
            return;
        }


        public void CreatePage_User()
        {
            // Registers the User tab, which holds four labelled user fields.
            TabpageUser = CreateTabPage("User");
            TabpageUser.RegisterBuildPage(CreatePage_User_BuildPage);
        }


        public void CreatePage_User_BuildPage(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout = tabpage.OpenLayout();
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenColumn();
            layout.OpenGroup("User");
            // Each label comes from the global label settings, so the captions follow however
            // those fields are named there.
            layout.CreateTextBox_SmartLabel(context.globalLabel.Event_UserField01,
                    250, sqlevent.User01, true);
            layout.CreateTextBox_SmartLabel(context.globalLabel.Event_UserField02,
                    250, sqlevent.User02, true);
            layout.CreateTextBox_SmartLabel(context.globalLabel.Event_UserField03,
                    250, sqlevent.User03, true);
            layout.CreateTextBox_SmartLabel(context.globalLabel.Event_UserField04,
                    250, sqlevent.User04, true);
            layout.CloseGroup();
            layout.CloseColumn();
            tabpage.CloseLayout();

            // BindDisplay runs once the layout is closed, binding the four boxes to the event's
            // user fields.
            layout.BindDisplay();
        }


        public void CreatePageGroup_Sales()
        {
            // Creates the Sales group with Orders, Order Lines and Tickets as nested tabs.
            TabpagePurchases = CreateTabPage("Sales", 49206);
            ExtDesk_TabControl tabcontrol = TabpagePurchases.CreateTabControl();
            CreatePage_Sales_Order(tabcontrol);
            CreatePage_Sales_OrderLine(tabcontrol);
            CreatePage_Sales_Tickets(tabcontrol);
        }


        public void CreatePageGroup_Setup()
        {
            // TabpageProducts first holds the Setup page. CreatePage_Setup_Products then
            // overwrites it with the Products page.
            TabpageProducts = CreateTabPage("Setup", 49511);
            ExtDesk_TabControl tabcontrol = TabpageProducts.CreateTabControl();
            CreatePage_Setup_Address(tabcontrol);
            CreatePage_Setup_Contact(tabcontrol);
            CreatePage_Setup_Products(tabcontrol);
            CreatePage_Promos(tabcontrol);
            // The auction tab is added only in developer sessions, between Promos and Web
            // Customization.
            if (context.@global.Developer) CreatePage_Setup_Auction(tabcontrol);
            CreatePage_Setup_WebConfig(tabcontrol);
            CreatePage_Setup_WebConfig_BannerLogo(tabcontrol);
            CreatePage_Setup_EmailResponse(tabcontrol);

            // Financial has its own nested tab control for Setup, the developer-only donation
            // levels page, and Recurrence.
            TabpageFinancial = tabcontrol.CreateTabPage("Financial", 51122);
            ExtDesk_TabControl tabcontrol1 = TabpageFinancial.CreateTabControl();
            CreatePage_Setup_Financial(tabcontrol1);
            if (context.@global.Developer) CreatePage_Setup_Donation_Amounts(tabcontrol1);
            CreatePage_Setup_Donation_RecurType(tabcontrol1);

            // Legacy Settings is the last Setup sub-tab created.
            CreatePage_Setup_Deprecated(tabcontrol);
        }


        //  ErrorsFound
        //
        public override bool ErrorsFound()
        {
            // A name that is empty after trimming is rejected outright. For a new event, or a name
            // edited in its box, the card queries events with exactly the typed name. The value
            // SqlReadConditional returns decides the outcome: 0 shows the duplicate-name message
            // and blocks the save, while any other value lets it through.
            int intItemCount = 0;
            ExtCore_SqlConn sqlconn = null;

            if (ctlEventName.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show(
                    "Please give your Event a unique name before saving.");
                return true;
            }
            if (sqlevent.EventId.Data == 0 || ctlEventName.Modified)
            {
                // If an existing event's name box was edited back to the stored name, the method
                // returns false without running the lookup.
                if (sqlevent.EventId.Data != 0 && ctlEventName.Text == sqlevent.EventName.Text) return false;
                TrlCore_SqlTable_Event sqlcheck = new TrlCore_SqlTable_Event(context);
                sqlcheck.SelectColumn(sqlcheck.EventName);
                sqlcheck.SelectColumn(sqlcheck.EventId);
                sqlcheck.CreateDataTable();

                sqlcheck.AltWhere(sqlcheck.EventName, "=", ctlEventName.Text);
                intItemCount = sqlcheck.SqlReadConditional(sqlconn);

                if (intItemCount == 0)
                {
                    ExtDesk_Util.DisplayError("An event named \"" + ctlEventName.Text + "\" already exists.  " +
                        "Please give your event a unique name.");
                    return true;
                }
            }
            return false;
        }


        public override string GetTransactionDescription()
        {
            // Returns "Create Event" for a new card and "Update Event" otherwise.
            string strDescription;

            if (CreateNewFlag) strDescription = "Create "; else strDescription = "Update ";
            strDescription += "Event";
            return strDescription;
        }


        public override void Insert_AfterTransactionCommitted()
        {
            // Only after the insert commits is the new id known. The attendee grid and gallery,
            // which were set up with id 0, are then pointed at it. The event cache is cleared so
            // that cached event lists include the new row.
            if (Datagridunitvoterevent != null) Datagridunitvoterevent.EventId = sqlevent.EventId.Data;
            if (Compactgallerybrowser != null) Compactgallerybrowser.OwnerId = sqlevent.EventId.Data;

            context.@global.ClearEventCache();
        }


        public override void Insert_Before(ExtCore_SqlConn sqlconn)
        {
            // Non-developer sessions never create the fixed-time radios, so a null control forces
            // FixedTimeEvent to true on every insert. Developer sessions leave the value as it is.
            if (ctlFixedTimeEventTrue == null) sqlevent.FixedTimeEvent.Data = true;
        }


        //  OnChange_EmailTemplate
        //
        public void OnChange_EmailTemplate(Object sender, System.EventArgs evArgs)
        {
            // Shows the chosen template in the preview browser stored in the combo's Tag. If the
            // body lacks the order-receipt merge field, it warns without changing the selection.
            string strTemplateBody = "";
            string mergeLeft = "«";
            string mergeRight = "»";
            // The merge field is the name wrapped in guillemets, giving «OrderReceipt». The check
            // further down needs this exact token.
            string mergeOrder = mergeLeft + "OrderReceipt" + mergeRight;

            ExtDesk_ComboBox comboboxTemplateId = (ExtDesk_ComboBox)sender;
            ExtDesk_WebBrowser webbrowser = (ExtDesk_WebBrowser)comboboxTemplateId.Tag;
            int intTemplate = comboboxTemplateId.GetId();
            if (intTemplate > 0)
            {
                TrlCore_SqlTable_EmailTemplate sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);
                sqlemailtemplate.SelectColumn(sqlemailtemplate.EmailTemplateId);
                sqlemailtemplate.SelectColumn(sqlemailtemplate.BodyHtml);
                sqlemailtemplate.SqlReadIgnoringEvents((ExtCore_SqlConn)null, intTemplate);

                webbrowser.NavigateToString(sqlemailtemplate.BodyHtml.Text);

                // A template without the token only triggers an advisory warning; the selection
                // still stands and is saved with the event.
                if (sqlemailtemplate.BodyHtml.Text.IndexOf(mergeOrder) == -1)
                {
                    strTemplateBody += "We detected a custom email template is being used without ";
                    strTemplateBody += "displaying the \"Order Receipt\" merged in the template body. ";
                    strTemplateBody += "This is not a requirement but order purchases will NOT show a receipt without this merge field.";
                    ExtCore_Util.DisplayWarning(this.context, this, strTemplateBody);
                }
            }
        }


        public void OnChange_EventHoursRegistration(Object sender, System.EventArgs evArgs) 
        {
            // Sets the close time to the start minus the chosen hours. For example, a start of
            // 18:00 with "2 Days" (48) gives 18:00 two days earlier, and "Exact Time" (0) gives
            // the start itself. SkipEventProcessing surrounds the assignment, the same guard
            // OnDateChanged uses when it changes pickers.
            int intHours = ctlCloseBeforeEventHours.GetId();
            ctlCloseRegistrationTime.SkipEventProcessing = true;
            ctlCloseRegistrationTime.Value = ctlBeginTime.Value.AddHours(-intHours);
            ctlCloseRegistrationTime.SkipEventProcessing = false;

            // Both times are copied into sqlevent so that SetCloseEventIndexByTimeSpan derives the
            // combo selection from the new values.
            sqlevent.BeginTime.Data = ctlBeginTime.Value;
            sqlevent.CloseRegistrationTime.Data = ctlCloseRegistrationTime.Value;
            SetCloseEventIndexByTimeSpan();
        }


        //  OnChange_ThisItem
        //
        public void OnChange_ThisItem(Object sender, Object objParm2)
        {
            // Copies a moved or resized timeline item's new start and end onto the attendee row
            // behind it, then refreshes the bound display.
            ItemChangeEventArgs ea = (ItemChangeEventArgs)objParm2;
            try
            {
                System.DateTime startNew = ea.Item.StartTime;
                System.DateTime endNew = ea.Item.EndTime;
                // The row behind the item is loaded into sqlvoterevent before its dates are
                // overwritten. Modified is set explicitly so both dates count as edited.
                sqlvoterevent.GetData((System.Data.DataRowView)ea.Item.DataRow);
                sqlvoterevent.DateStart.Data = startNew;
                sqlvoterevent.DateStop.Data = endNew;
                sqlvoterevent.DateStart.Modified = true;
                sqlvoterevent.DateStop.Modified = true;
                sqlvoterevent.SetData();
                BindDisplay();
            }
            catch (Exception err)
            {
                // During a shutdown caused by a failed reconnect, the exception is rethrown
                // unchanged. Otherwise it goes to the shared exception processor and the handler
                // returns.
                if (context.@global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException(context, err);
            }
        }


        //  OnChange_VenueChart
        //
        public void OnChange_VenueChart(Object sender, EventArgs evArgs)
        {
            // Changing the chart writes to the database at once, rather than waiting for Save, and
            // rewrites the ticket types' venue price levels.
            int intVenueChartId;
            intVenueChartId = ctlVenueChart.GetId();

            // The write is refused for an unsaved or edited card. The combo is reset to the stored
            // chart without firing this handler again.
            if (CreateNewFlag || IsUpdated())
            {
                ExtCore_Util.DisplayInformation(context, "Please save event before setting venue chart");
                ctlVenueChart.SetIndex_Id_WithoutFiringEvents(sqlevent.VenueChartId.Data);
                return;
            }

            // Replacing or removing an existing chart needs a Yes. Any other answer restores the
            // combo silently.
            if (sqlevent.VenueChartId.Data > 0)
            {
                DialogResult result;
                string str;
                str = "Changing or Removing a Venue Map will delete all previously assigned Event Ticket Price Levels -- would you like to continue?";
                result = System.Windows.Forms.MessageBox.Show(str, "Change the Venue Seat Map",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result != System.Windows.Forms.DialogResult.Yes)
                {
                    ctlVenueChart.SetIndex_Id_WithoutFiringEvents(sqlevent.VenueChartId.Data);
                    return;
                }                
            }

            // Choosing "<No Reserved Seating>" (id 0) does the following in one audit transaction:
            // clears the venue price levels, sets the three venue ids to null and updates the
            // event row. The map is then blanked, both venue pages are removed, and the attendee
            // limit is reset to 0 (unlimited) and unlocked.
            if (intVenueChartId == 0)
            {
                ExtCore_SqlConn sqltran = null;
                sqlevent.BeginAuditTran(ref sqltran, sqlevent.TableId, sqlevent.EventId.Data, "Clear Reserved Seating");
                Datagriduniteventtickettype.ClearVenuePriceLevels(sqltran, 0);
                sqlevent.VenueId.NullValue = true;
                sqlevent.VenueChartId.NullValue = true;
                sqlevent.VenueSpaceId.NullValue = true;
                sqlevent.SqlUpdate(sqltran, sqlevent.EventId.Data);
                sqlevent.CommitAuditTran(ref sqltran);
                ctlWebbrowserPanel.ctlBrowser.NavigateToString("");
                TabControlTickets.TabPages.Remove(TabpageVenue);
                TabControlTickets.TabPages.Remove(TabpageVenueSeatStatus);

                ctlAttendLimit.Data = 0;
                ctlAttendLimit.Enabled = true;
            }
            else
            {
                // Any other id must exist in sqlvenuechart; a missing row throws.
                sqlvenuechart.FindRow(intVenueChartId);
                if (sqlvenuechart.drow == null) throw (new ExtCore_Exception());

                ExtCore_SqlConn sqltran = null;
                sqlevent.BeginAuditTran(ref sqltran, sqlevent.TableId, sqlevent.EventId.Data, "Update Reserved Seating");
                // Uses the same transaction shape as the clear path. It passes the new chart id to
                // ClearVenuePriceLevels and copies the chart's venue, chart and space ids onto the
                // event.
                Datagriduniteventtickettype.ClearVenuePriceLevels(sqltran, intVenueChartId);
                sqlevent.VenueId.Data = sqlvenuechart.VenueId.Data;
                sqlevent.VenueChartId.Data = sqlvenuechart.VenueChartId.Data;
                sqlevent.VenueSpaceId.Data = sqlvenuechart.VenueSpaceId.Data;
                sqlevent.SqlUpdate(sqltran, sqlevent.EventId.Data);
                sqlevent.CommitAuditTran(ref sqltran);
                string strLabelVenue = sqlvenuechart.sqlvenue.VenueName.Text + " / " +
                       sqlvenuechart.sqlvenuespace.SpaceName.Text + " / " +
                       sqlvenuechart.ChartName.Text;
                ctlVenueChartLabel.Text = strLabelVenue;
                // This preview is built from the chart alone, without the ticket seat list that
                // CreatePage_Product_Venue passes in.
                ctlWebbrowserPanel.ctlBrowser.NavigateToString(sqlvenuechart.GetHTMLPreview());
                // Pages removed earlier are added back only if they are absent, so repeated
                // changes do not duplicate them. Re-adding the seat map also selects it.
                if (TabControlTickets.TabPages.IndexOf(TabpageVenue) == -1)
                {
                    TabControlTickets.TabPages.Add(TabpageVenue);
                    TabControlTickets.SelectedTab = TabpageVenue;
                }
                if (TabControlTickets.TabPages.IndexOf(TabpageVenueSeatStatus) == -1)
                {
                    TabControlTickets.TabPages.Add(TabpageVenueSeatStatus);
                }

                // With a chart set, the limit is zeroed and locked, matching the disabled state
                // the options page uses for events that have a chart.
                ctlAttendLimit.Data = 0;
                ctlAttendLimit.Enabled = false;
            }
        }


        public void OnCheck_AttendeeIncludeAddress(Object sender, EventArgs evArgs)
        {
            // While address is included, its "Required" box can be used. Unchecking include also
            // unchecks and disables that box.
            if (ctlAttendeeIncludeAddress.Checked)
            {
                ctlAttendeeIncludeAddressRequired.Enabled = true;
            }
            else
            {
                ctlAttendeeIncludeAddressRequired.Checked = false;
                ctlAttendeeIncludeAddressRequired.Enabled = false;
            }
        }


        public void OnCheck_AttendeeIncludeDateOfBirth(Object sender, EventArgs evArgs)
        {
            // Works the same way as the address pair, for date of birth and its required box.
            if (ctlAttendeeIncludeDateOfBirth.Checked)
            {
                ctlAttendeeIncludeDateOfBirthRequired.Enabled = true;
            }
            else
            {
                ctlAttendeeIncludeDateOfBirthRequired.Checked = false;
                ctlAttendeeIncludeDateOfBirthRequired.Enabled = false;
            }
        }


        public void OnCheck_AttendeeIncludeEmployer(Object sender, EventArgs evArgs)
        {
            // Works the same way, for employer and its required box.
            if (ctlAttendeeIncludeEmployer.Checked)
            {
                ctlAttendeeIncludeEmployerRequired.Enabled = true;
            }
            else
            {
                ctlAttendeeIncludeEmployerRequired.Checked = false;
                ctlAttendeeIncludeEmployerRequired.Enabled = false;
            }
        }


        public void OnCheck_AttendeeIncludeJobTitle(Object sender, EventArgs evArgs)
        {
            // Works the same way, for job title and its required box.
            if (ctlAttendeeIncludeJobTitle.Checked)
            {
                ctlAttendeeIncludeJobTitleRequired.Enabled = true;
            }
            else
            {
                ctlAttendeeIncludeJobTitleRequired.Checked = false;
                ctlAttendeeIncludeJobTitleRequired.Enabled = false;
            }
        }


        //  OnCheck_CloseRegistration
        //
        public void OnCheck_CloseRegistration(Object sender, EventArgs evArgs)
        {
            // Enables or disables the hours combo and the close-time picker together with the
            // checkbox, then resets the close time to the start minus the chosen hours; for
            // example, 24 gives one day before start. Checking the box also unchecks Disable
            // Date/Time Display, the counterpart of OnCheck_DisableDateTimeDisplay.
            int intHours = 0;
            ctlCloseBeforeEventHours.Enabled = ctlCloseRegistrationTime.Enabled = ctlCloseBeforeEvent.Checked;
            intHours = ctlCloseBeforeEventHours.GetId();
            ctlCloseRegistrationTime.Value = ctlBeginTime.Value.AddHours(-intHours);

            if (ctlCloseBeforeEvent.Checked)
            {
                ctlDisableDateTimeDisplay.Checked = false;    
            }
        }

        public void OnCheck_DisableDateTimeDisplay(Object sender, EventArgs evArgs)
        {
            // The two options exclude each other. Checking this while Close Registration is on
            // asks first, with No as the default. No unchecks this box again, which re-enters the
            // handler harmlessly; otherwise Close Registration is cleared. Unchecking does
            // nothing.
            if (ctlDisableDateTimeDisplay.Checked)
            {
                if (ctlCloseBeforeEvent.Checked)
                {
                    DialogResult result = System.Windows.Forms.MessageBox.Show(
                            @"By Checking ""Disable Date/Time Display"" will Uncheck ""Close Registration"". Would you like to continue?",
                            "Question", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2
                    );
                    if (result == DialogResult.No)
                    {
                        ctlDisableDateTimeDisplay.Checked = false;
                        return;
                    }
                }
                ctlCloseBeforeEvent.Checked = false;
            }
        }

        //
        //  OnCheck_IncludeBuyerEmployer
        //
        public void OnCheck_IncludeBuyerEmployer(Object sender, EventArgs evArgs)
        {
            // Registered only in developer sessions. Whichever way the employer box goes, the
            // relationship-link box ends up enabled and unchecked.
            if (ctlIncludeBuyerEmployer.Checked)
            {
                ctlIncludeBuyerEmployerRelationshipLink.Enabled = true;
                ctlIncludeBuyerEmployerRelationshipLink.Checked = false;
            }
            else 
            { 
                ctlIncludeBuyerEmployerRelationshipLink.Enabled = true;
                ctlIncludeBuyerEmployerRelationshipLink.Checked = false;
            }
        }

        //
        //  OnCheck_IncludeBuyerRelationshipWithOrganizatn
        //
        public void OnCheck_IncludeBuyerRelationshipWithOrganizatn(Object sender, EventArgs evArgs)
        {
            // Checking the link box asks for confirmation, with No as the default. No unchecks the
            // box, which re-enters this handler with the box unchecked and does nothing further.
            if (ctlIncludeBuyerEmployerRelationshipLink.Checked)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                    @"Note: By checking 'Include Relationship Link' we will automatically create relationships records for the buyer. Would you like to continue?",
                    "Include Organization?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                    );
                if (result == DialogResult.No)
                {
                    ctlIncludeBuyerEmployerRelationshipLink.Checked = false;
                }
            }
        }

        public void OnCheck_PaymentInstallments(Object sender, EventArgs evArgs)
        {
            // Both radios share this handler. The flag follows the "enabled" radio and is marked
            // modified so it is saved. The resync below settles, because WinForms raises
            // CheckedChanged only when a value actually changes.
            if (ctlPaymentInstallmentsEnabled.Checked) sqlevent.PaymentInstallmentsAllowed.Data = true;
            else sqlevent.PaymentInstallmentsAllowed.Data = false;
            sqlevent.PaymentInstallmentsAllowed.Modified = true;
            SetCheckedControls_PaymentInstallments();
        }


        public void OnPushDefaultDisclaimer(Object sender, EventArgs evArgs)
        {
            // Fills the explanation with a default disclaimer only when the box is enabled and
            // empty. The application mode value chosen here selects which of two texts is used,
            // and both insert the logged-on committee's name.
            if (!ctlAcknowledgementExplanation.Enabled)
            {
                System.Windows.Forms.MessageBox.Show("Disclaimer needs to be enabled.");
            }
            else if (ctlAcknowledgementExplanation.Text.Length > 0)
            {
                System.Windows.Forms.MessageBox.Show("Disclaimer needs to be blank to fill in with default.");
            }
            else
            {
                if (context.@global.ApplMode == 43958)
                {
                    ctlAcknowledgementExplanation.Text =
                        @"<b>Disclaimer:</b><br>" +
                        @"<ul>" +
                        @"<li>Donations to " + context.@global.sqlcommitteeLogon.CommitteeName.Text + " are non-refundable.</li>" +
                        @"<li>Donors explicitly release " + context.@global.sqlcommitteeLogon.CommitteeName.Text +
                        " from any restrictions on how to use funds donated.</li>" +
                        @"</ul>";
                }
                else
                {
                    ctlAcknowledgementExplanation.Text =
                        @"<b>Disclaimer:</b><br>" +
                        @"<ul>" +
                        @"<li>The Federal Election Commission requires that all of these statements are true for anyone contributing to the campaign." +
                        @"<br>I am a US Citizen or Permanent Resident" +
                        @"<br>I am donating my own money" +
                        @"<br>I am not under contract to the Federal Government" +
                        @"<br>I am not making this contribution in the name of another person" +
                        @"<br>I am 18 years of age or older" +
                        @"<br><br></li>" +
                        @"<li>If there is an occupation/employer: Federal law requires political committees to use " +
                        "their best efforts to obtain and report the name, mailing address, " +
                        "occupation, and employer for each individual whose contributions aggregate in excess of $200 " +
                        "in an election cycle.<br /><br /></li>" +
                        @"<li>Contributions to " + context.@global.sqlcommitteeLogon.CommitteeName.Text +
                        @" are not deductible as charitable donations for " +
                        @"federal income tax purposes. Federal law limits contributions to $6,600 per person " +
                        @"($3,300 for the primary election + $3,300 for the general election). " +
                        @"Contributions can be drawn individually or jointly from personal funds only. " +
                        @"Joint contributions are attributed to each contributor equally. " +
                        @"Corporate checks are prohibited. Cash contributions cannot be accepted. " +
                        @"Contributions from foreign nationals are prohibited.</li>" +
                        @"</ul>";
                }
                // Modified is set by hand because the text was assigned in code rather than typed.
                ctlAcknowledgementExplanation.Modified = true;
            }
        }


        public void OnPushInsertSecurityText(Object sender, EventArgs evArgs)
        {
            // After an OK/Cancel prompt, the method builds an HTML block that includes the primary
            // database name. The block is appended to the explanation, keeping the existing text,
            // but only when the box is enabled.
            DialogResult result;
            result = MessageBox.Show("Security Text appends (added to) to the end of whatever is existing. " +
                System.Environment.NewLine + "OK to continue and append the security text.", "Update text warning", MessageBoxButtons.OKCancel);
            if (result != DialogResult.OK) return;

            string strText =
@"<img alt="""" src=""https://www.eventhost.example/demo/doc/Padlock.png"" style=""float:left; height:144px; margin-left:10px; margin-right:10px; width:100px"" /></p><p><strong>For the security conscious</strong> - You may notice this page does not display the padlock or https in the address bar.&nbsp; However, the portion of the page above that captures your name and credit card information is connected by secure server to our database provider (Event Host Services).&nbsp; <strong>Their server IS securing your credit card transaction</strong>. If you would like to see the actual page processing this transaction, click <a href=""https://www.eventhost.example/" +
context.@global.sqldatabasePrimary.DatabaseNameProperty + "/donations.aspx?banner=0\" target=\"_blank\">this link</a>.</p>";

            if (!ctlAcknowledgementExplanation.Enabled)
            {
                System.Windows.Forms.MessageBox.Show("Disclaimer needs to be enabled.");
            }
            else
            {
                ctlAcknowledgementExplanation.Text += strText;
                ctlAcknowledgementExplanation.Modified = true;
            }
        }

        public override void OnFormClosing_Cleanup()
        {
            // Only the gallery browser needs cleanup, and only if its tab was built.
            if (Compactgallerybrowser != null) Compactgallerybrowser.OnParentFormClosing_Cleanup();
        }

        private void OnLeave_ZipCode(Object sender, System.EventArgs eventargs)
        {
            TrlDesk_SqlTableExtension_Address.GetCityStateByZipCode(context, null, ctlNation, ctlCity,
                              ctlstate, ctlZipCode, ctlCounty);
        }

        public void OnNationChanged(Object sender, System.EventArgs evArgs)
        {
            // Ignored while the card initializes. PrepareControlsAfterBind calls SetNation itself
            // once binding is done.
            if (Initializing) return;

            SetNation();
        }


        //
        //  OnDateChanged
        //
        public void OnDateChanged(Object sender, System.EventArgs eventargs)
        {
            // Shared by the start, end and close pickers. When start falls after end, end is moved
            // to start plus one hour and close to one minute before start; for example, start
            // 14:00 gives end 15:00 and close 13:59. SkipEventProcessing around each change keeps
            // this handler from re-entering.
            if (ctlBeginTime.Value > ctlEndTime.Value)
            {
                ctlEndTime.SkipEventProcessing = true;
                ctlEndTime.Value = ctlBeginTime.Value.AddHours(1);
                ctlEndTime.SkipEventProcessing = false;
                ctlCloseRegistrationTime.SkipEventProcessing = true;
                ctlCloseRegistrationTime.Value = ctlBeginTime.Value.AddMinutes(-1);
                ctlCloseRegistrationTime.SkipEventProcessing = false;
                // The message mentions the close time only when Close Registration is checked,
                // although the close time is reset either way.
                if (ctlCloseBeforeEvent.Checked)
                    System.Windows.Forms.MessageBox.Show("Your \"End Time\" & \"Close Time\" were reset.  Please verify and adjust as needed.", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    System.Windows.Forms.MessageBox.Show("Your \"End Time\" was reset.  Please verify and adjust as needed.", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // With Close Registration on, a close time at or after the end is reset to one
                // minute before start. Otherwise the close time is stored and the hours combo is
                // derived again from it.
                if (ctlCloseBeforeEvent.Checked)
                {
                    if (ctlCloseRegistrationTime.Value >= ctlEndTime.Value)
                    {
                        ctlCloseRegistrationTime.SkipEventProcessing = true;
                        ctlCloseRegistrationTime.Value = ctlBeginTime.Value.AddMinutes(-1);
                        ctlCloseRegistrationTime.SkipEventProcessing = false;
                        System.Windows.Forms.MessageBox.Show("Please select a \"Close Time\" for registration, before the event \"End Start\" time.", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        sqlevent.CloseRegistrationTime.Data = ctlCloseRegistrationTime.Value;
                        SetCloseEventIndexByTimeSpan();
                    }
                }
            }
            return;
        }


        //  OnCheckInvitation
        //
        public void OnCheckInvitation(Object sender, EventArgs evArgs)
        {
            // The invitation date can be edited only while the invitation box is checked.
            ctlInvitationSentby.Enabled = ctlInvitation.Checked;
        }


        //  OnCheckShowAcknowledgement
        //
        public void OnCheckShowAcknowledgement(Object sender, EventArgs evArgs)
        {
            // Checking the box enables the three text boxes and the save button, then loads the
            // defaults from the web-config row with id 1, the same row
            // OnClick_SaveAcknowledgementDefault writes. Unchecking disables them and empties all
            // three texts. ModifyTextIfDifferent changes each box only when the text differs.
            if (ctlShowQuestion1.Checked)
            {
                ctlAcknowledgementTitle.Enabled = true;
                ctlAcknowledgementExplanation.Enabled = true;
                ctlAcknowledgementText.Enabled = true;
                ctlSaveAsDefaultAcknowledgement.Enabled = true;

                TrlCore_SqlTable_WebConfig sqlwebconfig = new TrlCore_SqlTable_WebConfig(context);
                sqlwebconfig.SelectColumn(sqlwebconfig.WebConfigId);
                sqlwebconfig.SelectColumn(sqlwebconfig.Default_AcknowledgementTitle);
                sqlwebconfig.SelectColumn(sqlwebconfig.Default_AcknowledgementExplanation);
                sqlwebconfig.SelectColumn(sqlwebconfig.Default_AcknowledgementText);
                sqlwebconfig.SqlRead((ExtCore_SqlConn)null, 1);

                ctlAcknowledgementTitle.ModifyTextIfDifferent(sqlwebconfig.Default_AcknowledgementTitle.Text);
                ctlAcknowledgementExplanation.ModifyTextIfDifferent(sqlwebconfig.Default_AcknowledgementExplanation.Text);
                ctlAcknowledgementText.ModifyTextIfDifferent(sqlwebconfig.Default_AcknowledgementText.Text);
            }
            else
            {
                ctlAcknowledgementTitle.Enabled = false;
                ctlAcknowledgementExplanation.Enabled = false;
                ctlAcknowledgementText.Enabled = false;
                ctlSaveAsDefaultAcknowledgement.Enabled = false;

                ctlAcknowledgementTitle.ModifyTextIfDifferent("");
                ctlAcknowledgementExplanation.ModifyTextIfDifferent("");
                ctlAcknowledgementText.ModifyTextIfDifferent("");
            }
        }


        public void OnCheck_PublicEvent(Object sender, EventArgs evArgs)
        {
            // Publishing asks for confirmation first, with No as the default, and No reverts the
            // box. This handler reads controls from the Legacy Settings tab and the user
            // toolstrip, so those must already exist.
            if (ctlPublicEvent.Checked)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                    "Note: By select 'Public Event' you will be publishing this\ninformation to the Internet. Would you like to continue?",
                    "Publish this Event?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                    );
                if (result == DialogResult.No)
                {
                    ctlPublicEvent.Checked = false;
                    ctlCloseRegistrationTime.Enabled = false;
                    ctlCloseBeforeEvent.Enabled = false;
                }
            }

            // RSVP, payment-required, the close controls and the two web buttons follow the
            // publish box. Unpublishing also unchecks Close Registration.
            if (ctlPublicEvent.Checked)
            {
                ctlRSVP.Enabled = true;
                ctlPaymentRequired.Enabled = true;
                ctlCloseRegistrationTime.Enabled = true;
                ctlCloseBeforeEvent.Enabled = true;
                ctlViewDirectory.Enabled = true;
                ctlViewPage.Enabled = true;
            }
            else
            {
                ctlRSVP.Enabled = false;
                ctlPaymentRequired.Enabled = false;
                ctlCloseRegistrationTime.Enabled = false;
                ctlCloseBeforeEvent.Checked = ctlCloseBeforeEvent.Enabled = false;
                ctlViewDirectory.Enabled = false;
                ctlViewPage.Enabled = false;
            }
            // Whatever branch ran, the close-time picker ends up enabled only when Close
            // Registration is checked.
            ctlCloseRegistrationTime.Enabled = ctlCloseBeforeEvent.Checked;
        }


        //  OnChecked
        //
        //
        public void OnChecked(Object sender, EventArgs evArgs)
        {
            // Re-applies the dependent checkbox rules from the stored flags and, outside
            // initialization, marks the card changed.
            SetCheckedControls();
        }


        public async Task<int> OnClick_ThemeBuilder(Object sender, EventArgs evArgs)
        {
            TrlCore_SqlTable_WebConfig sqlwebconfig;

            //
            //  IF THEME IS BLANK LOAD THE DEFAULT TO STARTOUT
            //
            string strOriginal;
            // An event with no theme CSS starts from the default in web-config row 1, with the
            // "original" recorded as empty, so cancelling returns the field to empty.
            if (string.IsNullOrEmpty(sqlevent.PageThemeCSS.Text))
            {
                sqlwebconfig = new TrlCore_SqlTable_WebConfig(context);
                sqlwebconfig.SelectColumn(sqlwebconfig.Default_PageThemeCss);
                sqlwebconfig.CreateDataTable();
                sqlwebconfig.SqlRead((ExtCore_SqlConn)null, 1);
                sqlevent.PageThemeCSS.Text = sqlwebconfig.Default_PageThemeCss.Text;
                strOriginal = "";
            }
            else
            {
                strOriginal = sqlevent.PageThemeCSS.Text;
            }

            // The builder receives the event's PageThemeCSS field itself and edits it in place.
            // That is why cancelling has to restore the text saved above.
            TrlDesk_Compact_ThemeBuilder compactthemebuilder = 
                new TrlDesk_Compact_ThemeBuilder(context, sqlevent.PageThemeCSS, this);
            await compactthemebuilder.PrepareAsync();
            compactthemebuilder.LaunchAsModalDialog();
            compactthemebuilder.FreeResources();
            if (compactthemebuilder.DialogResult != DialogResult.OK)
            {
                sqlevent.PageThemeCSS.Text = strOriginal;
            }
            else
            {
                // On OK, both this card and its container are marked changed so the new CSS is
                // saved with the event. The method returns 0 on every path.
                BoundControlsUpdated = true;
                BoundControlTextChanged();  // force an event save
                formContainer.BoundControlsUpdated = true;
                formContainer.BoundControlTextChanged();
            }
            return 0;
        }


        public void OnClick_ViewDirectory(Object sender, EventArgs evArgs)
        {
            // Refused while there are unsaved edits. Otherwise it opens the public event directory
            // page for this database in the default browser, using the database name lower-cased
            // and trimmed as the path segment.
            if (BoundControlsUpdated)
            {
                ExtDesk_Util.DisplayError("Please 'Save' the event before displaying web directory page.");
                return;
            }
            string lowerDBName = ((ExtCore_SqlDatabase)context.@global.sqldatabasePrimary).DatabaseNameProperty.ToLower();
            lowerDBName = lowerDBName.Trim();
            string url = "https://www.eventhost.example/" + lowerDBName + "/eventdirectory.aspx";
            System.Diagnostics.Process.Start(url);
        }


        public void OnClick_ViewPage(Object sender, EventArgs evArgs)
        {
            // Same rule as View Directory, but opens this event's own page, with the event id
            // passed as a query parameter.
            if (BoundControlsUpdated)
            {
                ExtDesk_Util.DisplayError("Please 'Save' the event before displaying web page.");
                return;
            }
            string lowerDBName = ((ExtCore_SqlDatabase)context.@global.sqldatabasePrimary).DatabaseNameProperty.ToLower();
            lowerDBName = lowerDBName.Trim();
            string url = "https://www.eventhost.example/" + lowerDBName + "/eventcomplete.aspx?eventid=" + sqlevent.EventId.Data.ToString();
            System.Diagnostics.Process.Start(url);
        }


        public void OnClick_CopyEventUrltoRedirectPageToUrl(Object sender, EventArgs evArgs)
        {
            // Requires a saved record (RecordID not 0) rather than an unchanged card. It fills the
            // redirect address with this event's page address and the link text with the event
            // name.
            if (sqlevent.RecordID == 0)
            {
                ExtDesk_Util.DisplayError("Please 'Save' the event before copying Url.");
                return;
            }
            string lowerDBName = ((ExtCore_SqlDatabase)context.@global.sqldatabasePrimary).DatabaseNameProperty.ToLower();
            lowerDBName = lowerDBName.Trim();
            string url = "https://www.eventhost.example/" + lowerDBName + "/eventcomplete.aspx?eventid=" + sqlevent.EventId.Data.ToString();
            ctlRedirectUrl.Text = url;
            ctlRedirectUrlLabel.Text = ctlEventName.Text;
        }


        //  OnClick_Duplicate
        //
        public void OnClick_Duplicate(Object sender, EventArgs evArgs)
        {
            // Duplication works from the saved row, so unsaved edits block it. The dialog receives
            // sqlevent as its source.
            if (IsUpdated())
            {
                ExtDesk_Util.DisplayError(this, "Please press 'Save' before attempting to duplicate this event.");
                return;
            }
            TrlDesk_Compact_DuplicateEvent compact_event = new TrlDesk_Compact_DuplicateEvent(context, this);
            compact_event.sqleventsource = sqlevent;
            compact_event.LaunchAsModalDialog();
            compact_event.FreeResources();
        }


        //  OnClick_NewVenueChart
        //
        public void OnClick_NewVenueChart(Object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
        {
            // Opens the venue list as its own MDI window, owned by this card's form container.
            ExtDesk_Panel_List list = new TrlDesk_List_Venue(context, this.formContainer);
            list.LaunchAsMDIForm();
        }


        //  OnClick_RefreshWeb
        //
        public void OnClick_RefreshWeb(Object sender, EventArgs evArgs)
        {
            // Refused while there are unsaved edits. The current tick count is appended as a
            // clearcache value, so each request carries a different address.
            if (BoundControlsUpdated)
            {
                ExtDesk_Util.DisplayError("Please 'Save' the event before refreshing web contents.");
                return;
            }
            string strTicks = System.DateTime.Now.Ticks.ToString();
            string lowerDBName = ((ExtCore_SqlDatabase)context.@global.sqldatabasePrimary).DatabaseNameProperty.ToLower();
            lowerDBName = lowerDBName.Trim();
            string url = "https://www.eventhost.example/" + lowerDBName + "/events.aspx?clearcache=" + strTicks;
            System.Diagnostics.Process.Start(url);
        }

        //  OnClick_SaveAcknowledgementDefault
        //
        public void OnClick_SaveAcknowledgementDefault(Object sender, EventArgs args)
        {
            // Reads web-config row 1 and copies the three texts into it. AssignIfDifferent raises
            // chgFlag on any difference, and the row is updated in an audit transaction only then;
            // if nothing differs, the method warns and writes nothing.
            ExtCore_SqlConn sqlconn = null;
            bool chgFlag = false;
            DialogResult result = ExtDesk_MessageBox.VerifyIntent(this,
                "The above values will be saved as a default for use in future events.  Do you wish to proceed?");
            if (result != DialogResult.OK) return;

            TrlCore_SqlTable_WebConfig sqlwebconfig = new TrlCore_SqlTable_WebConfig(context);
            sqlwebconfig.SelectColumn(sqlwebconfig.WebConfigId);
            sqlwebconfig.SelectColumn(sqlwebconfig.Default_AcknowledgementTitle);
            sqlwebconfig.SelectColumn(sqlwebconfig.Default_AcknowledgementExplanation);
            sqlwebconfig.SelectColumn(sqlwebconfig.Default_AcknowledgementText);
            sqlwebconfig.SqlRead(sqlconn, 1);

            sqlwebconfig.Default_AcknowledgementTitle.AssignIfDifferent(ctlAcknowledgementTitle.Text, ref chgFlag);
            sqlwebconfig.Default_AcknowledgementExplanation.AssignIfDifferent(ctlAcknowledgementExplanation.Text, ref chgFlag);
            sqlwebconfig.Default_AcknowledgementText.AssignIfDifferent(ctlAcknowledgementText.Text, ref chgFlag);

            if (chgFlag)
            {
                sqlwebconfig.BeginAuditTran(ref sqlconn, sqlwebconfig.TableId, 1, "Update default event acknowledgement values");
                sqlwebconfig.SqlUpdate(sqlconn, sqlwebconfig.WebConfigId.Data);
                sqlwebconfig.CommitAuditTran(ref sqlconn);

                ExtDesk_MessageBox.DisplayResult(this, "The above values have been saved as the ackowledgement default.");
            }
            else ExtDesk_MessageBox.DisplayWarning(this, "The above values had already been saved as the acknowledgement default -- save operation ignored.");
        }


        //  OnClick_SelectImage
        //
        public void OnClick_SelectImage(Object sender, EventArgs evArgs)
        {
            // Opens the system gallery as a picker. It returns unchanged on cancel, on no
            // selection (id 0), or when the image is already in use. Otherwise it reads the
            // document, shows it, points DocumentImageId at it and marks the card changed. The
            // finally frees the gallery on every return path.
            TrlDesk_Compact_GalleryBrowser trlGallerybrowser = new TrlDesk_Compact_GalleryBrowser(context, this);
            trlGallerybrowser.AllowUpdate = context.@global.AllowUpdate_SystemGallery;
            trlGallerybrowser.PrepareSettings_SystemGallery();
            trlGallerybrowser.CalledAsSelector = true;
            trlGallerybrowser.Prepare();
            trlGallerybrowser.LaunchAsModalDialog();
            try {
                if (trlGallerybrowser.DialogResult != System.Windows.Forms.DialogResult.OK) return;
                if (trlGallerybrowser.CurrentDocumentID == 0)
                {
                    return;
                }
                if (trlGallerybrowser.CurrentDocumentID == sqlevent.DocumentImageId.Data)
                {
                    return;
                }
                TrlCore_SqlTable_Document sqldocument = new TrlCore_SqlTable_Document(context);
                sqldocument.SelectColumn(sqldocument.Document);
                sqldocument.SelectColumn(sqldocument.DocumentId);
                sqldocument.SqlRead(null, trlGallerybrowser.CurrentDocumentID);
                ctlPictureScrollablePanel.AddImage(sqldocument.Document.GetImage());
                sqlevent.DocumentImageId.Data = sqldocument.DocumentId.Data;
                BoundControlsUpdated = true;
                SetControlButtonsEnableState();
            }
            finally {
                trlGallerybrowser.FreeResources();
            }
        }


        //  OnClick_ClearImage
        //
        public void OnClick_ClearImage(Object sender, EventArgs evArgs)
        {
            // Passes 0 to AssignIfDifferent_NullIfZero to drop the image reference, clears the
            // display and marks the card changed. The document itself stays in the system gallery.
            DialogResult result = ExtDesk_MessageBox.VerifyIntent(this,
                "The image selection will be cleared.  The image itself will remain in the system gallery, and will be available for future selection.  Do you wish to proceed?");
            if (result != DialogResult.OK) return;
            sqlevent.DocumentImageId.AssignIfDifferent_NullIfZero(0);
            ctlPictureScrollablePanel.ClearImage();
            BoundControlsUpdated = true;
            SetControlButtonsEnableState();
        }


        //  OnUpdate
        //
        public void OnUpdate()
        {
            // Marks the card as changed and refreshes the enabled state of the save and cancel
            // buttons.
            BoundControlsUpdated = true;
            SetControlButtonsEnableState();
        }


        //  PrepareAfterLaunch
        //
        public override void PrepareAfterLaunch()
        {
            // Runs the static sizing helper over all eleven grid fields, whether or not their tabs
            // have been built yet.
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitauctionitem);
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagriduniteventmembership);
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagriduniteventmerchandise);
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagriduniteventpromo);
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagriduniteventrecurrencetype);
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagriduniteventtickettype);
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagriduniteventvenueseatstatus);
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitorderforeventcard);
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitorderlineforeventcard);
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitvoterevent);
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitvotereventticket);
        }


        //  PrepareControls
        //
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            //
            //  Logic to set times when creating new card
            //
            if (sqlevent.RecordID == 0)
            {
                // For a new record, start is now, end is 30 minutes later and close is 24 hours
                // before start. For example, a card opened at 10:00 gets end 10:30 and close 10:00
                // the previous day, which matches the "24 Hours" default of the hours combo.
                Text = "Create New Event Card";
                sqlevent.BeginTime.Data = System.DateTime.Now;
                sqlevent.EndTime.Data = System.DateTime.Now.AddMinutes(30);
                sqlevent.CloseRegistrationTime.Data = sqlevent.BeginTime.Data.AddHours(-24);
            }
            else Text = sqlevent.EventName.Text;

            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.x += 5;
            layout.OpenSection();
            layout.OpenColumn(105);

            //
            //  OPEN GROUP 1
            //
            ctlGpEventDesc = layout.OpenGroup("Event");

            ctlEventName = layout.CreateTextBox("Event Name", 200, sqlevent.EventName, true);
            ctlCategoryID = layout.CreateComboBox("Calendar Category", 200, 200, sqlevent.CategoryId);
            // Fills the calendar category combo right after it is created: "(none)" with id 0
            // first, then the categories by name.
            PrepareControls_AppointmentCat();

            layout.CreateCheckBox("Enable assignment of contributions and expenses", 275, sqlevent.AccountingEvent, true);
            
            layout.y -= 5;
            ctlPublicEvent = layout.CreateCheckBox("Public Event (Publish to web site)",
                                                    275, sqlevent.PublishEventOnWebsite, true);
            // Publishing asks for confirmation and toggles the RSVP, payment and
            // close-registration controls; see OnCheck_PublicEvent.
            ctlPublicEvent.RegisterCheckedChanged(OnCheck_PublicEvent);
            layout.NewLine();
            layout.y += 5;
            ctlBeginTime = layout.CreateDateTimePicker_Time("Start Time", 200, sqlevent.BeginTime);
            ctlBeginTime.ShowCheckBox = false;
            // Start, end and close pickers all share OnDateChanged, which keeps end after start
            // and close before end.
            ctlBeginTime.RegisterValueChanged(OnDateChanged);
            ctlEndTime = layout.CreateDateTimePicker_Time("End Time", 200, sqlevent.EndTime);
            ctlEndTime.ShowCheckBox = false;
            ctlEndTime.RegisterValueChanged(OnDateChanged);

            layout.y += 6;

            // The combo's entry ids are hours before start, so "2 Days" is 48. "Exact Time" is 0,
            // which is also the fallback in SetCloseEventIndexByTimeSpan.
            ctlCloseBeforeEvent = layout.CreateCheckBox("Close Registration ", 116, sqlevent.CloseRegistrationBeforeEvent, false);
            ctlCloseBeforeEvent.RegisterCheckedChanged(OnCheck_CloseRegistration);
            ctlCloseBeforeEventHours = layout.CreateComboBox(null, 80, 80, false);
            ctlCloseBeforeEventHours.Enabled = false;
            ctlCloseBeforeEventHours.Add("12 Hours", 12);
            ctlCloseBeforeEventHours.Add("24 Hours", 24);
            ctlCloseBeforeEventHours.Add("2 Days", 48);
            ctlCloseBeforeEventHours.Add("3 Days", 72);
            ctlCloseBeforeEventHours.Add("4 Days", 96);
            ctlCloseBeforeEventHours.Add("5 Days", 120);
            ctlCloseBeforeEventHours.Add("6 Days", 144);
            ctlCloseBeforeEventHours.Add("7 Days", 168);
            ctlCloseBeforeEventHours.Add("Exact Time", 0);
            ctlCloseBeforeEventHours.AutoSizeDropDownWidth();
            // 24 is selected before the change handler is registered, so setting the default does
            // not change the close time.
            ctlCloseBeforeEventHours.SetIndex_Id(24);
            ctlCloseBeforeEventHours.RegisterSelectedIndexChanged(OnChange_EventHoursRegistration);
            layout.CreateLabel("  Before Event", true);
            ctlCloseRegistrationTime = layout.CreateDateTimePicker_Time("Close Time", 135, sqlevent.CloseRegistrationTime, true);
            ctlCloseRegistrationTime.Enabled = false;
            ctlCloseRegistrationTime.ShowCheckBox = false;
            ctlCloseRegistrationTime.FlgIgnoreFormatChange = true;
            ctlCloseRegistrationTime.RegisterValueChanged(OnDateChanged);

            // For an event with Close Registration on, the controls are enabled and the combo
            // selection is derived from the stored start and close times.
            if (sqlevent.CloseRegistrationBeforeEvent.Data)
            {
                ctlCloseRegistrationTime.Enabled = true;
                ctlCloseBeforeEventHours.Enabled = true;

                SetCloseEventIndexByTimeSpan();
            }
            ctlHide = layout.CreateCheckBox("Hide (so it won't display in event lists)", 275, sqlevent.Hide, true);

            layout.CloseGroup();
            //
            //  CLOSE GROUP 1
            //

            layout.CloseColumn();

            layout.OpenColumn();

            //
            //  OPEN GROUP 2
            //
            ctlGpEventInfo = layout.OpenGroup("Published Event Description");
            ctlDescription = layout.CreateRichTextPanel(410, 180, sqlevent.DescriptionOfEvent);
            layout.NewLine();

            layout.y += 3;
            ctlDescriptionLocationStyle = layout.CreateComboBox("Publish Location", 306, 350, sqlevent.DescriptionOfEventLocationId, true);
            ctlDescriptionLocationStyle.Add("Display Description on Default Bottom", 53076);
            ctlDescriptionLocationStyle.Add("Display Description on Event Page Top", 53077);
            layout.NewLine();
            layout.y += 10;
            layout.CloseGroup();
            //
            //  CLOSE GROUP 2
            //
            layout.CloseColumn();
            layout.CloseSection();

            // The two header group boxes are made equal in height once both columns are laid out.
            layout.SyncHeights(ctlGpEventDesc, ctlGpEventInfo);

            // The tab groups are created after the header controls, which several tab handlers
            // read; for example, OnCheck_PublicEvent uses ctlCloseBeforeEvent.
            CreatePageGroup_Sales();

            CreatePage_Participant();

            CreatePage_Gallery();

            CreatePageGroup_Setup();

            CreatePage_User();
            // Runs after the Setup group, so the buyer and attendee checkboxes it adjusts already
            // exist.
            PrepareControls_Checked();

            //
            //  INTERNAL DEVELOPERS ONLY PAGES
            //

            if (context.@global.Developer)
            {
                // Within developer sessions, the timeline page is created only for two specific
                // user ids.
                if (context.@global.UserId == 5 || context.@global.UserId == 2)
                {
                    CreatePage_Participant_TimeLine();
                    if (sqlevent.RecordID == 0) TimeLine.FirstDate = System.DateTime.Now;
                    else
                    {
                        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc()
                            + " BeginTime:" + sqlevent.BeginTime.Data.ToString());
                        TimeLine.FirstDate = sqlevent.BeginTime.Data;
                    }
                }
            }
        }


        private void PrepareControls_AppointmentCat()
        {
            // Categories are loaded sorted by name and added after a "(none)" entry with id 0.
            TrlCore_SqlTable_AppointmentCategory sqlcompanycat = new TrlCore_SqlTable_AppointmentCategory(context, true);
            sqlcompanycat.SetOrder(sqlcompanycat.Name);
            sqlcompanycat.SqlLoad(null, true);
            ctlCategoryID.Add("(none)", 0);
            for (int ii = 0; ii < sqlcompanycat.dtable.Rows.Count; ii++)
            {
                sqlcompanycat.GetData(ii);
                ctlCategoryID.Add(sqlcompanycat.Name.Text, sqlcompanycat.ApptCatId.Data);
            }

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());
        }


        public void PrepareControls_Checked()
        {
            SetCheckedControls();
        }


        protected override void PrepareControlsAfterBind()
        {
            // A new record gets the master committee's nation selected by code. SetNation then
            // adjusts the state box and the address labels for new and existing cards alike.
            if (RecordID == 0)
            {
                ctlNation.SetIndex_Code(context.@global.sqlcommitteeMaster.NationCode.Text);
            }
            SetNation();
        }


        //  PrepareMenu_Edit
        //
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {

        }


        //  PrepareMenu_File
        //
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,
            ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // Adds a single File entry that opens the duplicate dialog through OnClick_Duplicate.
            menufile.Add("Duplicate...", OnClick_Duplicate);
        }

        //  PrepareToolStrip_User
        //
        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
            // Adds the web view buttons, the theme builder and a bold label showing "New Event" or
            // the event description. The view buttons start disabled for unpublished events, and
            // OnCheck_PublicEvent toggles them later.
            toolstrip.AddSeparator();

            string strTooltip = "Display event directory web page.";
            ctlViewDirectory = toolstrip.AddButton("View Directory", strTooltip, ExtDesk_Icon.web_upload16, OnClick_ViewDirectory);

            strTooltip = "Display event web page.";
            ctlViewPage = toolstrip.AddButton("View Page", strTooltip, ExtDesk_Icon.web_upload16, OnClick_ViewPage);

            toolstrip.AddSeparator();
            toolstrip.AddButton("Theme Builder", "Theme Builder", ExtDesk_Icon.colour_wheel_16, OnClick_ThemeBuilder);

            toolstrip.AddSeparator();
            ExtDesk_ToolStripLabel toollabel;
            if (sqlevent.EventId.Data == 0)
                toollabel = toolstrip.AddLabel("New Event", null);
            else
                toollabel = toolstrip.AddLabel(sqlevent.GetDescription(), null);
            toollabel.SetFontBold();

            if (!sqlevent.PublishEventOnWebsite.Data)
            {
                ctlViewDirectory.Enabled = false;
                ctlViewPage.Enabled = false;
            }
        }


        public void PrintTimeLine(Object sender, EventArgs evArgs)
        {
        }


        //  Read
        //
        public override int Read(int intId)
        {
            // Declares every event column the card binds, plus the joined document used by the
            // logo tab, and the event-product rows with their product and product-type columns.
            // For id 0 only the empty table shapes are created and 0 is returned.
            int intWarnings = 0;

            sqlevent.JoinOuter_Document();
            sqlevent.SelectColumn(sqlevent.sqldocument.DocumentId);
            sqlevent.SelectColumn(sqlevent.sqldocument.Document);
            sqlevent.SelectColumn(sqlevent.sqldocument.Name);
            
            sqlevent.SelectColumn(sqlevent.AlternativeTicketLabel);
            sqlevent.SelectColumn(sqlevent.AlternativeProductLabel);
            sqlevent.SelectColumn(sqlevent.AlternativeEmployerLabel);
            sqlevent.SelectColumn(sqlevent.AlternativeTicketVenueClosedLabel);
            sqlevent.SelectColumn(sqlevent.DocumentImageId);
            sqlevent.SelectColumn(sqlevent.PaymentRequired);
            sqlevent.SelectColumn(sqlevent.CloseRegistrationTime);
            sqlevent.SelectColumn(sqlevent.CloseRegistrationBeforeEvent);
            sqlevent.SelectColumn(sqlevent.DescriptionOfEventLocationId);
            sqlevent.SelectColumn(sqlevent.AccountingEvent);
            sqlevent.SelectColumn(sqlevent.ScriptAttributeId);

            sqlevent.SelectColumn(sqlevent.BeginTime);
            sqlevent.SelectColumn(sqlevent.Budget);
            sqlevent.SelectColumn(sqlevent.CategoryId);
            sqlevent.SelectColumn(sqlevent.City);
            sqlevent.SelectColumn(sqlevent.County);
            sqlevent.SelectColumn(sqlevent.EmailInstructionsAttendee);
            sqlevent.SelectColumn(sqlevent.EmailInstructionsPurchaseOrder);
            sqlevent.SelectColumn(sqlevent.EmailResponseTemplateId);
            sqlevent.SelectColumn(sqlevent.EndTime);
            sqlevent.SelectColumn(sqlevent.EstimatedContributions);
            sqlevent.SelectColumn(sqlevent.EstimatedCost);
            sqlevent.SelectColumn(sqlevent.EventId);
            sqlevent.SelectColumn(sqlevent.ExcludeEventFromDonations);
            sqlevent.SelectColumn(sqlevent.IncludeGatewayFeePay);
            sqlevent.SelectColumn(sqlevent.RequireBuyerHomePhone);
            sqlevent.SelectColumn(sqlevent.IncludeBuyerEmployer);
            sqlevent.SelectColumn(sqlevent.IncludeBuyerJobTitle);
            sqlevent.SelectColumn(sqlevent.IncludeBuyerComment);
            sqlevent.SelectColumn(sqlevent.IncludeAttendeeEmployer);
            sqlevent.SelectColumn(sqlevent.IncludeAttendeeJobTitle);
            sqlevent.SelectColumn(sqlevent.IncludeAttendeeAddress);
            sqlevent.SelectColumn(sqlevent.IncludeAttendeeDateOfBirth);
            sqlevent.SelectColumn(sqlevent.IncludeWillCallByTicket);         
            sqlevent.SelectColumn(sqlevent.IncludeBuyerEmployerAddress);
            sqlevent.SelectColumn(sqlevent.IncludeBuyerEmployerRelationLink);
            sqlevent.SelectColumn(sqlevent.Hide);
            sqlevent.SelectColumn(sqlevent.PreCheckEmailOptIn);
            sqlevent.SelectColumn(sqlevent.RequireAttendeeEmployer);
            sqlevent.SelectColumn(sqlevent.RequireAttendeeJobTitle);
            sqlevent.SelectColumn(sqlevent.RequireAttendeeDateOfBirth);
            sqlevent.SelectColumn(sqlevent.RequireAttendeeAddress);
            sqlevent.SelectColumn(sqlevent.EventName);
            sqlevent.SelectColumn(sqlevent.FundraisingGoal);
            sqlevent.SelectColumn(sqlevent.InternationalAddress);
            sqlevent.SelectColumn(sqlevent.Invitation);
            sqlevent.SelectColumn(sqlevent.InvitationSent);
            sqlevent.SelectColumn(sqlevent.DescriptionOfEvent);
            sqlevent.SelectColumn(sqlevent.Latitude);
            sqlevent.SelectColumn(sqlevent.Longitude);
            sqlevent.SelectColumn(sqlevent.AcknowledgementExplanation);
            sqlevent.SelectColumn(sqlevent.AcknowledgementText);
            sqlevent.SelectColumn(sqlevent.AcknowledgementTitle);
            sqlevent.SelectColumn(sqlevent.RedirectThankYouUrl);
            sqlevent.SelectColumn(sqlevent.RedirectThankYouUrlDescription);
            sqlevent.SelectColumn(sqlevent.OrganizerName);
            sqlevent.SelectColumn(sqlevent.OrganizerPhone);
            sqlevent.SelectColumn(sqlevent.OrganizerEmail);
            sqlevent.SelectColumn(sqlevent.PO_CheckRequestId);
            sqlevent.SelectColumn(sqlevent.PageThemeCSS);
            sqlevent.SelectColumn(sqlevent.PaymentInstallmentsAllowed);
            sqlevent.SelectColumn(sqlevent.PublishEventOnWebsite);
            sqlevent.SelectColumn(sqlevent.PublishContactInformation);
            sqlevent.SelectColumn(sqlevent.PublishAddressInformation);
            sqlevent.SelectColumn(sqlevent.RegistrationRequiredRSVP);
            sqlevent.SelectColumn(sqlevent.AttendeeLimit);
            sqlevent.SelectColumn(sqlevent.FixedTimeEvent);
            sqlevent.SelectColumn(sqlevent.TimeZoneId);
            sqlevent.SelectColumn(sqlevent.ShowAcknowledgement);
            sqlevent.SelectColumn(sqlevent.StafferVoterId);
            sqlevent.SelectColumn(sqlevent.State);
            sqlevent.SelectColumn(sqlevent.VenueName);
            sqlevent.SelectColumn(sqlevent.Street);
            sqlevent.SelectColumn(sqlevent.Street2);
            sqlevent.SelectColumn(sqlevent.NationCode);
            sqlevent.SelectColumn(sqlevent.ZipCode);
            sqlevent.SelectColumn(sqlevent.ClickHereText);
            sqlevent.SelectColumn(sqlevent.AlternativeCommentLabel);
            sqlevent.SelectColumn(sqlevent.DisableSignupWhenIsEvent);
            sqlevent.SelectColumn(sqlevent.DisableSignupWillYouAttend);
            sqlevent.SelectColumn(sqlevent.DisableSignupParticipantRole);
            sqlevent.SelectColumn(sqlevent.DisableAttendeeAutoResponderEmail);
            sqlevent.SelectColumn(sqlevent.DisableTimeDisplay);
            sqlevent.SelectColumn(sqlevent.DisableEventRegisterLink);
            sqlevent.SelectColumn(sqlevent.VenueId);
            sqlevent.SelectColumn(sqlevent.VenueChartId);
            sqlevent.SelectColumn(sqlevent.VenueSpaceId);
            sqlevent.SelectColumn(sqlevent.VenueSeatsSold);
            sqlevent.SelectColumn(sqlevent.User01);
            sqlevent.SelectColumn(sqlevent.User02);
            sqlevent.SelectColumn(sqlevent.User03);
            sqlevent.SelectColumn(sqlevent.User04);
            sqlevent.CreateDataTable();
            
            
            sqleventproduct.Join_Product();
            sqleventproduct.sqlproduct.JoinOuter_ProductType();
            sqleventproduct.SelectColumn(sqleventproduct.EventId);
            sqleventproduct.SelectColumn(sqleventproduct.EventProductId);
            sqleventproduct.SelectColumn(sqleventproduct.ProductId);
            sqleventproduct.SelectColumn(sqleventproduct.Sequence);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Code);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Image_Will_Retire_this_PRH);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Description);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ProductId);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.UnitCost);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.UnitPrice);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Capacity);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.MaxOrderQuantity);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ProductTypeId);
            sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.sqlproducttype.Description);
            sqleventproduct.CreateDataTable();

            if (intId == 0)
            {
                return 0;
            }
            // Both reads run as one SQL group that shares a single integer parameter holding the
            // id.
            SqlGroupOpen();
            ExtCore_SqlParm PARM1;
            PARM1 = SqlGroupAddParm_Integer(intId);
            SqlGroupRead(sqlevent, sqlevent.SelectID_New(PARM1));
            SqlGroupRead(sqleventproduct, sqleventproduct.SelectRowsForEvent(PARM1));
            SqlGroupClose();           
            // RecordID is taken from the loaded EventId. Other members check it to tell a saved
            // event from a new one.
            sqlevent.RecordID = sqlevent.EventId.Data;

            intWarnings = 0;
            // A missing event shows a message and returns one warning instead of throwing.
            if (sqlevent.dtable.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Event " + intId + " not found.");
                intWarnings = 1;
            }
            return intWarnings;
        }


        //  ReleaseResources
        //
        //
        public void ReleaseResources()
        {

        }


        //  SetCheckedControls
        //
        //
        public void SetCheckedControls()
        {
            // Applies the dependency rules from the stored flags in sqlevent, not from the
            // checkbox states. An unsaved event keeps Close Registration disabled.
            if (sqlevent.RecordID == 0)
            {
                ctlCloseBeforeEvent.Enabled = false;
            }

            // The buyer employer sub-options exist only in developer sessions, so they are touched
            // only under the same check.
            if (context.@global.Developer)
            {
                if (sqlevent.IncludeBuyerEmployer.Data)
                {
                    ctlIncludeBuyerEmployerRelationshipLink.Enabled = true;
                    ctlIncludeBuyerEmployerAddress.Enabled = true;
                }
                else
                {
                    ctlIncludeBuyerEmployerRelationshipLink.Enabled = false;
                    ctlIncludeBuyerEmployerRelationshipLink.Checked = false;
                    ctlIncludeBuyerEmployerAddress.Checked = false;
                    ctlIncludeBuyerEmployerAddress.Enabled = false;
                }
            }

            //
            //  ADD ATTENDEE INFORMATION
            //
            if (sqlevent.IncludeAttendeeEmployer.Data)
            {
                ctlAttendeeIncludeEmployerRequired.Enabled = true;
            }
            else
            {
                ctlAttendeeIncludeEmployerRequired.Checked = false;
                ctlAttendeeIncludeEmployerRequired.Enabled = false;
            }

            if (sqlevent.IncludeAttendeeJobTitle.Data)
            {
                ctlAttendeeIncludeJobTitleRequired.Enabled = true;
            }
            else
            {
                ctlAttendeeIncludeJobTitleRequired.Checked = false;
                ctlAttendeeIncludeJobTitleRequired.Enabled = false;
            }

            if (sqlevent.IncludeAttendeeAddress.Data)
            {
                ctlAttendeeIncludeAddressRequired.Enabled = true;
            }
            else
            {
                ctlAttendeeIncludeAddressRequired.Checked = false;
                ctlAttendeeIncludeAddressRequired.Enabled = false;
            }

            if (sqlevent.IncludeAttendeeDateOfBirth.Data)
            {
                ctlAttendeeIncludeDateOfBirthRequired.Enabled = true;
            }
            else
            {
                ctlAttendeeIncludeDateOfBirthRequired.Checked = false;
                ctlAttendeeIncludeDateOfBirthRequired.Enabled = false;
            }
            //
            //  END ADD ATTENDEE INFO
            //

            if (Layout_Card.Initializing) return;

            BoundControlsUpdated = true;
            BoundControlTextChanged();
        }


        public void SetCheckedControls_PaymentInstallments()
        {
            // Checks exactly one radio from the stored flag. Outside initialization it also marks
            // the card changed.
            if (sqlevent.PaymentInstallmentsAllowed.Data)
            {
                ctlPaymentInstallmentsEnabled.Checked = true;
                ctlPaymentInstallmentsDisabled.Checked = false;
            }
            else
            {
                ctlPaymentInstallmentsEnabled.Checked = false;
                ctlPaymentInstallmentsDisabled.Checked = true;
            }
            if (Layout_Card.Initializing) return;

            BoundControlsUpdated = true;
            BoundControlTextChanged();
        }


        //  SetCloseEventIndexByTimeSpan
        //
        public void SetCloseEventIndexByTimeSpan()
        {
            // Selects the combo entry that matches how far close time falls before start. The gap
            // is close minus start, negated, and hours equal gap.Hours plus gap.Days × 24; closing
            // three days before start gives 72, which is "3 Days". Leftover minutes, such as
            // 23h30m, select "Exact Time" (0), and an unlisted whole-hour gap such as 36 falls
            // back to 0. SkipEventProcessing keeps OnChange_EventHoursRegistration from firing.
            TimeSpan spanNegate;
            TimeSpan span;
            DateTime dttEventTime;
            int intHours = 0;
            ctlCloseBeforeEventHours.SkipEventProcessing = true;

            span = sqlevent.CloseRegistrationTime.Data.Subtract(sqlevent.BeginTime.Data);
            spanNegate = span.Negate();
            intHours += spanNegate.Hours;
            intHours += (spanNegate.Days * 24);
            dttEventTime = sqlevent.CloseRegistrationTime.Data;
            dttEventTime = dttEventTime.AddDays(spanNegate.Days);
            dttEventTime = dttEventTime.AddHours(spanNegate.Hours);
            dttEventTime = dttEventTime.AddMinutes(spanNegate.Minutes);
            dttEventTime = dttEventTime.AddSeconds(spanNegate.Seconds);

            // Seconds are ignored, so a gap of 24h 0m 30s still selects "24 Hours". A close time
            // after the start gives a negative hour count, which then falls back to 0.
            if (spanNegate.Minutes > 0) ctlCloseBeforeEventHours.SetIndex_Id(0);
            else ctlCloseBeforeEventHours.SetIndex_Id(intHours);

            if (ctlCloseBeforeEventHours.SelectedIndex == -1) ctlCloseBeforeEventHours.SetIndex_Id(0);

            ctlCloseBeforeEventHours.SkipEventProcessing = false;
        }


        public void SetNation()
        {
            // Canada and the US get a state-list overlay on the state box; other nations have any
            // overlay removed. A blank or "none" state label hides the state caption and labels
            // the zip box "Postal Code:".
            string strNationCode = "";
            string strStateLabel = "";

            TrlDesk_ComboBox.GetNationCodeAndStateLabel(ctlNation, out strNationCode,
                                                out strStateLabel);

            switch (strNationCode)
            {
                case "CA":
                case "US":
                    TrlDesk_TextBox.SetupComboboxOverlay_States(context, ctlstate, strNationCode);
                    break;

                default:
                    ctlstate.DeleteComboBoxOverlayIfPresent();
                    break;
            }
            if (strStateLabel == "" || strStateLabel == "none")
            {
                ctlstate.ctlLabel.Text = "";
                ctlZipCode.ctlLabel.Text = "Postal Code:";
            }
            else
            {
                ctlstate.ctlLabel.Text = strStateLabel + ":";
                // The zip box reads "Zip Code:" for the US, or when no nation is selected and the
                // master committee is in the US; everywhere else it reads "Postal Code:".
                if (strNationCode == "US" ||
                    (context.@global.sqlcommitteeMaster.NationCode.Text == "US" && strNationCode == ""))
                    ctlZipCode.ctlLabel.Text = "Zip Code:";
                else
                    ctlZipCode.ctlLabel.Text = "Postal Code:";
            }
            return;
        }


        public void SetVenueControls()
        {
            return;
        }


        public override void Update_After(ExtCore_SqlConn sqlconn)
        {
            // After an update, only the merchandise grid is given the event id again.
            if (Datagriduniteventmerchandise != null) Datagriduniteventmerchandise.EventId = sqlevent.EventId.Data;
        }


        public override void Update_AfterTransactionCommitted()
        {
            // The event cache is cleared only when the name, the hide flag or the accounting flag
            // was modified in this save.
            if (sqlevent.Hide.Modified || sqlevent.AccountingEvent.Modified || sqlevent.EventName.Modified)
                context.@global.ClearEventCache();
            return;
        }

        public override void Update_Before(ExtCore_SqlConn sqlconn)
        {

        }

        //  Validate
        //
        public override int Validate()
        {
            // Maps ErrorsFound to a result of 1 (errors present) or 0 (none).
            if (ErrorsFound()) return 1;
            return 0;
        }
    }
}
