using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;

using ExtCore;

namespace TrlCore {
    /// <summary>
    /// Describes the table containing events - specific instances of meetings where a registration
    /// fee or "will you attend" source is attached to the meeting.
    /// </summary>

    [AutoUpdate]
    [SqlTable]
    [SqlTableStoredColumns]
    [SqlTableVirtualColumns]
    public class TrlCore_SqlTable_Event: TrlCore_SqlTable {

        /// <summary>
        /// This object is created once and shared by every instance through StaticData, never per
        /// row. It is readonly, so the reference cannot be replaced after type initialisation.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ();

        /// <summary>FenmeDex server context</summary>
        public new TrlCore_Context context {
            // Hides the base property so callers get the FenmeDex context type without casting; it
            // returns the same object as base.context.
            get { return base.context; }
        }

        /// <summary>Static data shared by all instances of this table</summary>
        public override ExtCore_SqlTableStaticData StaticData {
            get { return _StaticData; }
        }

        // constructor methods

        /// <summary>Constructor</summary>
        /// <param name="context">FenmeDex server context</param>  
        public TrlCore_SqlTable_Event (TrlCore_Context context): base (context) {
        }

        /// <summary>Constructor</summary>
        /// <param name="context">FenmeDex server context</param>  
        /// <param name="flgSelect">True to select all columns for the default select column group</param>  
        public TrlCore_SqlTable_Event (TrlCore_Context context, bool flgSelect): base (context, flgSelect) {
        }

        /// <summary>Constructor</summary>
        /// <param name="context">FenmeDex server context</param>  
        /// <param name="sqldatabase">SQL server environment for this instance</param>  
        public TrlCore_SqlTable_Event (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base (context, sqldatabase) {
        }

        /// <summary>Constructor</summary>
        /// <param name="context">FenmeDex server context</param>  
        /// <param name="sqldatabase">SQL server environment for this instance</param>  
        /// <param name="flgSelect">True to select all columns for the default select column group</param>  
        public TrlCore_SqlTable_Event (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect): base (context, sqldatabase, flgSelect) {
        }

        /// <summary>Corrects data errors readying the instance for commitment to SQL server.</summary>
        /// <param name="sqlconn">SQL server connection</param>  
        public override void Correct (ExtCore_SqlConn sqlconn) {
        }

        /// <summary>Creates table extension object if not exists</summary>
        public override void CreateTableExtension () {
            // This method may be called repeatedly; it acts only while no extension exists.
            if (_TableExtension == null) context.global.TableExtensions.GetInstance_Event (this);
        }

        /// <summary>Identifies unique or foreign key constraints for then underlying SQL Server table.</summary>  
        public override void DefineConstraints () {
            // GetEventID, Read and ReadByName look events up by name and take the first match, so
            // names are kept unique here.
            DefineConstraint_Unique (EventName);
            // Each foreign key names the target table and column by code. The local column is
            // nullable, so an event may have no linked row.
            DefineConstraint_Foreign (DocumentImageId, "TB008605", "CL008607");
            DefineConstraint_Foreign (EmailResponseTemplateId, "TB011062", "CL011064");
            DefineConstraint_Foreign (VenueId, "TB052168", "CL052166");
            DefineConstraint_Foreign (VenueSpaceId, "TB052205", "CL052207");
            DefineConstraint_Foreign (VenueChartId, "TB052204", "CL052212");
            // The composite key ties VenueId, VenueSpaceId and VenueChartId together to a single
            // row of TB052204. The chart must therefore belong to the same venue and space stored
            // on the event. The three local columns pair, in order, with the three target columns
            // that follow the table name.
            DefineConstraint_Foreign (VenueId, VenueSpaceId, VenueChartId, "TB052204", "CL052250", "CL052211", "CL052212");
        }

        /// <summary>Describes indexes for the table</summary>  
        public override void DefineIndexes () {
            // The index on EventName serves the name lookups in Read, ReadByName and
            // GetEventID_CreateIfNotFound.
            DefineIndex (EventName);
        }

        /// <summary>Deletes the venue spaces belonging to this row.</summary>
        /// <param name="sqlconn">SQL server connection</param>  
        public override void DeleteChildren (ExtCore_SqlConn sqlconn) {
            TrlCore_SqlTable_VenueSpace venuespace = new TrlCore_SqlTable_VenueSpace (context);
            venuespace.SelectColumn (venuespace.VenueSpaceId);
            // Only VenueSpaceId is selected because the loop needs nothing else to delete each
            // row.
            venuespace.AltWhere (venuespace.VenueId, "=", EventId.Data);
            venuespace.SqlLoad (sqlconn);
            // GetData(intRow) loads row intRow into the column descriptors, so VenueSpaceId.Data
            // below belongs to the current row. Each space's own children are deleted before the
            // space row, so rows pointing at it are already gone when it is removed.
            for (int intRow = 0; intRow < venuespace.dtable.Rows.Count; intRow++) {
                venuespace.GetData (intRow);
                venuespace.DeleteChildren (sqlconn);
                venuespace.SqlDelete (sqlconn, venuespace.VenueSpaceId.Data);
            }
        }

        /// <summary>Returns the event name followed by its id.</summary>
        public override string GetDescription () {
            // For example, a row named "Spring Gala" with id 42 gives "Spring Gala [42]".
            return EventName.Text + " [" + EventId.Data.ToString () + "]";
        }

        /// <summary>Returns the id of the named event among the loaded rows, zero if not found.</summary>
        /// <param name="strEvent">Event name</param>  
        public int GetEventID (string strEvent) {
            // This searches only the rows already loaded in this instance, not the database. Zero
            // is returned when no loaded row matches.
            FindRow (EventName, strEvent);
            if (drow == null) return 0;
            return EventId.Data;
        }

        /// <summary>Returns the id of the named event, creating the event if it does not exist.</summary>
        /// <param name="context">FenmeDex server context</param>  
        /// <param name="sqlconn">SQL server connection</param>  
        /// <param name="strEvent">Event name</param>  
        public static int GetEventID_CreateIfNotFound (TrlCore_Context context, ExtCore_SqlConn sqlconn, string strEvent) {
            TrlCore_SqlTable_Event sqlevent = new TrlCore_SqlTable_Event (context);
            sqlevent.SelectAll ();
            sqlevent.Conditional = true;
            // Conditional is switched on only around this read and cleared before the insert, so
            // it never applies to SqlInsert. A nonzero result from Read is taken to mean no row
            // with this name was found.
            int intResult = sqlevent.Read (sqlconn, strEvent);
            sqlevent.Conditional = false;
            // Only the name is filled in before inserting; every other column keeps whatever
            // SelectAll and the empty instance left in it.
            if (intResult != 0) {
                sqlevent.EventName.Text = strEvent;
                sqlevent.SqlInsert (sqlconn);
            }
            // In both branches this returns EventId.Data: the id of the row read, or the value
            // held after SqlInsert.
            return sqlevent.EventId.Data;
        }

        /// <summary>Returns the name of the event among the loaded rows, empty if not found.</summary>
        /// <param name="intEventId">Event id</param>  
        public string GetEventName (int intEventId) {
            // Like GetEventID, this looks only at loaded rows; an id not among them gives "".
            FindRow (intEventId);
            if (drow == null) return "";
            return EventName.Text;
        }

        /// <summary>Returns the number of pages for the current filter.</summary>
        /// <param name="intPageSize">Rows per page</param>  
        public int GetPager_PageCount (int intPageSize) {
            // The GetCount(ExtCore_SqlConn, ...) overload is picked by casting null, and it counts
            // rows under the current strWhere. The division is done in double so the last partial
            // page counts: 45 rows at 20 per page gives 2.25, which rounds up to 3 pages. Zero
            // rows give 0 pages. intPageSize must be positive. Zero gives an infinite or NaN
            // quotient, and Convert.ToInt32 then throws OverflowException.
            return Convert.ToInt32 (Math.Ceiling ((double) GetCount ((ExtCore_SqlConn) null, strWhere) / intPageSize));
        }

        /// <summary>Returns a reference instance of this table</summary>
        public TrlCore_SqlTable_Event GetReference () {
            // The shared static helper returns the base type, and the cast holds because it is
            // handed this instance's own type.
            return (TrlCore_SqlTable_Event) GetReference_Static (context, this);
        }

        /// <summary>Returns the properties and fields of this instance</summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo () {
            // The non-public instance fields are included so the protected backing fields such as
            // _EventName are reported along with the public ones.
            return (GetType ().GetProperties (), GetType ().GetFields (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        /// <summary>Formats the event address as html</summary>
        public string HtmlFormatAddress () {
            return HtmlFormatAddress (false);
        }

        /// <summary>Formats the event address as html</summary>
        /// <param name="flgBreakOnCity">True to start the city on a new line</param>  
        public string HtmlFormatAddress (bool flgBreakOnCity) {
            // Empty parts are skipped. Street, Street2 and City are joined with "<br />" or a
            // space, and the city is always followed by ", ". With "12 Main St", "Springfield",
            // "IL" and "62701", the result is "12 Main St Springfield,  IL 62701", with two spaces
            // after the comma because State adds its own leading space. Only the outer whitespace
            // is removed by the final Trim.
            string strAddress = "";
            if (Street.Text != "") strAddress += Street.Text;
            if (Street2.Text != "") strAddress = strAddress + "<br />" + Street2.Text;
            if (City.Text != "") {
                // With flgBreakOnCity, the same input gives "12 Main St<br />Springfield,  IL
                // 62701".
                if (flgBreakOnCity)
                    strAddress += "<br />";
                else
                    strAddress += " ";
                strAddress = strAddress + City.Text + ", ";
            }
            if (State.Text != "") strAddress = strAddress + " " + State.Text;
            if (ZipCode.Text != "") strAddress = strAddress + " " + ZipCode.Text;
            return strAddress.Trim ();
        }

        /// <summary>Formats the event address for a map search query</summary>
        public string HtmlFormatAddressGoogle () {
            // Each part is trimmed, and an empty part adds neither text nor separator, so the
            // result never starts with "+" or ",". Street, Street2 and City are joined with "+",
            // while State and ZipCode are joined with ",". For the same address, the result is
            // "12+Main+St+Springfield,IL,62701". All fields empty give "".
            string strAddress = "";
            if (Street.Text.Trim () != "") strAddress += Street.Text.Trim ();
            if (Street2.Text.Trim () != "") {
                if (strAddress == "")
                    strAddress += Street2.Text.Trim ();
                else
                    strAddress = strAddress + "+" + Street2.Text.Trim ();
            }
            if (City.Text.Trim () != "") {
                if (strAddress == "")
                    strAddress += City.Text.Trim ();
                else
                    strAddress = strAddress + "+" + City.Text.Trim ();
            }
            if (State.Text.Trim () != "") {
                if (strAddress == "")
                    strAddress += State.Text.Trim ();
                else
                    strAddress = strAddress + "," + State.Text.Trim ();
            }
            if (ZipCode.Text.Trim () != "") {
                if (strAddress == "")
                    strAddress += ZipCode.Text.Trim ();
                else
                    strAddress = strAddress + "," + ZipCode.Text.Trim ();
            }
            strAddress = strAddress.Trim ();
            // Spaces inside parts become "+" as well; no other character is encoded here.
            strAddress = strAddress.Replace (" ", "+");
            return strAddress;
        }

        /// <summary>Indicates whether registration for the event is closed at the given client time.</summary>
        /// <param name="datetimeClient">Client date and time</param>  
        public bool IsEventRegistrationClosed (DateTime datetimeClient) {
            // DisableTimeDisplay overrides both closing rules: with it set, registration is
            // reported open whatever the times are.
            if (DisableTimeDisplay.Data) return false;
            // When CloseRegistrationBeforeEvent is set, EndTime is not consulted at all; only
            // CloseRegistrationTime decides.
            if (CloseRegistrationBeforeEvent.Data) {
                // The comparison is strictly greater, so at exactly the closing time registration
                // is still open. With a close of 18:00, a client time of 18:00 returns false and
                // 18:01 returns true. The values are compared as plain DateTime with no time zone
                // conversion, so datetimeClient must be expressed in the same zone as the stored
                // times.
                if (datetimeClient > CloseRegistrationTime.Data) return true;
                return false;
            }
            // Without an early close, registration stays open until the event's end time has
            // passed, using the same strict comparison.
            if (datetimeClient > EndTime.Data) return true;
            return false;
        }

        /// <summary>Joins the document table for the publicity image</summary>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage ("DocumentImageId", "DocumentId")]
        [JoinTableReference ("sqldocument")]
        [JoinIdentity ("Document")]
        public TrlCore_SqlTable_Document JoinOuter_Document () {
            // Each join can be made once per instance. The field is assigned before JoinOuter
            // runs, so any later call finds it set and throws. JoinSearchTables makes this join
            // itself, so calling this method after it throws.
            if (sqldocument != null) throw new ExtCore_Exception ("redundant join request");
            sqldocument = new TrlCore_SqlTable_Document (context);
            // An outer join keeps events whose DocumentImageId is null or unmatched, with the
            // joined columns empty. The strings in the attributes above must match the field name
            // and the linked property names exactly.
            JoinOuter (49673, sqldocument, DocumentImageId, sqldocument.DocumentId);
            return sqldocument;
        }

        /// <summary>Joins the email template table for the response template</summary>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage ("EmailResponseTemplateId", "EmailTemplateId")]
        [JoinTableReference ("sqlemailtemplate")]
        [JoinIdentity ("Event_EmailTemplate")]
        public TrlCore_SqlTable_EmailTemplate JoinOuter_EmailTemplate () {
            // Like every join here, this throws on a second call for the same instance. The
            // attribute strings must name sqlemailtemplate and the two linked properties as
            // written.
            if (sqlemailtemplate != null) throw new ExtCore_Exception ("redundant join request");
            sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate (context);
            JoinOuter (52633, sqlemailtemplate, EmailResponseTemplateId, sqlemailtemplate.EmailTemplateId);
            return sqlemailtemplate;
        }

        /// <summary>Joins the appointment category table for the event category</summary>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage ("CategoryId", "ApptCatId")]
        [JoinTableReference ("sqlappointmentcategory")]
        [JoinIdentity ("AppointmentCategory")]
        public TrlCore_SqlTable_AppointmentCategory JoinOuter_EventCategory () {
            // Called from JoinSearchTables, so a search setup already holds this join; a second
            // request throws.
            if (sqlappointmentcategory != null) throw new ExtCore_Exception ("redundant join request");
            sqlappointmentcategory = new TrlCore_SqlTable_AppointmentCategory (context);
            JoinOuter (49212, sqlappointmentcategory, CategoryId, sqlappointmentcategory.ApptCatId);
            return sqlappointmentcategory;
        }

        /// <summary>Joins the time zone table</summary>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage ("TimeZoneId", "TimeZoneId")]
        [JoinTableReference ("sqltimezone")]
        [JoinIdentity ("Committee_TimeZone")]
        public ExtCore_SqlTable_TimeZone JoinOuter_TimeZone () {
            // An outer join, so events with a null TimeZoneId, or one with no matching row, still
            // appear.
            if (sqltimezone != null) throw new ExtCore_Exception ("redundant join request");
            sqltimezone = new ExtCore_SqlTable_TimeZone (context);
            JoinOuter (48187, sqltimezone, TimeZoneId, sqltimezone.TimeZoneId);
            return sqltimezone;
        }

        /// <summary>Joins the venue chart table</summary>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage ("VenueChartId", "VenueChartId")]
        [JoinTableReference ("sqlvenuechart")]
        [JoinIdentity ("VenueChart")]
        public TrlCore_SqlTable_VenueChart JoinOuter_VenueChart () {
            // Events without a chart keep their row; the chart columns come back empty.
            if (sqlvenuechart != null) throw new ExtCore_Exception ("redundant join request");
            sqlvenuechart = new TrlCore_SqlTable_VenueChart (context);
            JoinOuter (52329, sqlvenuechart, VenueChartId, sqlvenuechart.VenueChartId);
            return sqlvenuechart;
        }

        /// <summary>Joins the tables used when searching</summary>
        public override void JoinSearchTables () {
            // This is the only join search adds; a caller that also wants the category join must
            // not request it again.
            JoinOuter_EventCategory ();
        }

        /// <summary>Loads dependent data</summary>
        /// <param name="sqlconn">SQL server connection</param>  
        public override void Load (ExtCore_SqlConn sqlconn) {
        }

        /// <summary>Reads the event with the given name</summary>
        /// <param name="sqlconn">SQL server connection</param>  
        /// <param name="strEvent">Event name</param>  
        public int Read (ExtCore_SqlConn sqlconn, string strEvent) {
            AltWhere (EventName, "=", strEvent);
            // The return value is SqlRead's result; GetEventID_CreateIfNotFound treats any nonzero
            // value as "no such event".
            return SqlRead (sqlconn);
        }

        /// <summary>Reads the event with the given name</summary>
        /// <param name="sqlconn">SQL server connection</param>  
        /// <param name="strName">Event name</param>  
        public int ReadByName (ExtCore_SqlConn sqlconn, string strName) {
            // The filter is the same as in Read; both depend on EventName being unique to find a
            // single row.
            AltWhere (EventName, "=", strName);
            return SqlRead (sqlconn);
        }

        /// <summary>Selects the columns of the given column group</summary>
        /// <param name="intSelectColumnGroup">Column group id</param>  
        public override void SelectColumnGroup (int intSelectColumnGroup) {
            // 132594 is the only column group this table accepts; any other id throws. The same
            // constant is stored in ColumnGroupSelected by SelectColumnGroup_1, and the two must
            // stay equal.
            if (intSelectColumnGroup == 132594) {
                SelectColumnGroup_1 ();
                return;
            }
            throw new ExtCore_Exception ((string) null);
        }

        /// <summary>Selects the default column group</summary>
        public void SelectColumnGroup_1 () {
            // A second column group on the same instance throws, because ColumnGroupSelected is
            // set only after the columns below are selected.
            if (ColumnGroupSelected != 0) ThrowError_ColumnGroupAlreadySelected (ExtCore_Debug.GetSourceLoc ());
            SelectColumn (EventId);
            SelectColumn (EventName);
            SelectColumn (AccountingEvent);
            SelectColumn (BeginTime);
            SelectColumn (CloseRegistrationTime);
            SelectColumn (EndTime);
            // This assignment must stay last; setting it earlier would make the guard above reject
            // a group that was never fully selected.
            ColumnGroupSelected = 132594;
        }

        /// <summary>Sets the row bands for the requested page</summary>
        /// <param name="intPageSize">Rows per page</param>  
        /// <param name="intCurrentPage">Current page, starting with 1</param>  
        public void SelectPagerBands (int intPageSize, int intCurrentPage) {
            DebugOpt = false;
            // The lower band is the number of rows on earlier pages, and the upper band is one
            // past the last row of this page. Page 3 at 20 per page gives 40 and 61, so the page
            // covers rows 41 to 60. Page 1 gives 0 and 21. intCurrentPage starts at 1; a value of
            // 0 produces a negative lower band.
            int intLower = (intCurrentPage - 1) * intPageSize;
            int intUpper = intCurrentPage * intPageSize + 1;
            intLowerBand = intLower;
            intUpperBand = intUpper;
        }

        /// <summary>Sets the default row order</summary>
        public override void SetDefaultOrder () {
            // EventId breaks ties, so rows with equal names still come back in a fixed order and
            // paging through them stays stable.
            SetOrder (EventName, EventId);
        }

        /// <summary>Sets the table information</summary>
        public override void SetTableInfo () {
            // The table code and the id are the same number: "TB" plus 11277 padded to six digits.
            TableName = "TB011277";
            TableId = 11277;
            ViewName = "viewEvent";
            SymbolicName = "Event";
            DisplayName = "Event";
            TriggersSupplied = true;
            // SqlInitialize runs last, so every name and id above is already set when it starts.
            SqlInitialize ();
        }

        // selected data columns and parallel arrays

        public int intEventId;

        // join tables

        public TrlCore_SqlTable_AppointmentCategory sqlappointmentcategory;
        /// <summary>
        /// Each join field stays null until its JoinOuter_ method runs, and that method refuses to
        /// run twice.
        /// </summary>
        public TrlCore_SqlTable_Document sqldocument;
        public TrlCore_SqlTable_EmailTemplate sqlemailtemplate;
        public ExtCore_SqlTable_TimeZone sqltimezone;
        public TrlCore_SqlTable_VenueChart sqlvenuechart;

        // database columns

        protected ExtCore_DescBool _AccountingEvent;
        protected ExtCore_DescBool _CloseRegistrationBeforeEvent;
        protected ExtCore_DescBool _DisableAttendeeAutoResponderEmail;
        protected ExtCore_DescBool _DisableEventRegisterLink;
        protected ExtCore_DescBool _DisableSignupParticipantRole;
        protected ExtCore_DescBool _DisableSignupWhenIsEvent;
        protected ExtCore_DescBool _DisableSignupWillYouAttend;
        protected ExtCore_DescBool _DisableTimeDisplay;
        protected ExtCore_DescBool _ExcludeEventFromDonations;
        protected ExtCore_DescBool _FixedTimeEvent;
        protected ExtCore_DescBool _Hide;
        protected ExtCore_DescBool _IncludeAttendeeAddress;
        protected ExtCore_DescBool _IncludeAttendeeDateOfBirth;
        protected ExtCore_DescBool _IncludeAttendeeEmployer;
        protected ExtCore_DescBool _IncludeAttendeeJobTitle;
        protected ExtCore_DescBool _IncludeBuyerComment;
        protected ExtCore_DescBool _IncludeBuyerEmployer;
        protected ExtCore_DescBool _IncludeBuyerEmployerAddress;
        protected ExtCore_DescBool _IncludeBuyerEmployerRelationLink;
        protected ExtCore_DescBool _IncludeBuyerJobTitle;
        protected ExtCore_DescBool _IncludeGatewayFeePay;
        protected ExtCore_DescBool _IncludeWillCallByTicket;
        protected ExtCore_DescBool _InternationalAddress;
        protected ExtCore_DescBool _Invitation;
        protected ExtCore_DescBool _PaymentInstallmentsAllowed;
        protected ExtCore_DescBool _PaymentRequired;
        protected ExtCore_DescBool _PreCheckEmailOptIn;
        protected ExtCore_DescBool _PublishAddressInformation;
        protected ExtCore_DescBool _PublishContactInformation;
        protected ExtCore_DescBool _PublishEventOnWebsite;
        protected ExtCore_DescBool _RegistrationRequiredRSVP;
        protected ExtCore_DescBool _RequireAttendeeAddress;
        protected ExtCore_DescBool _RequireAttendeeDateOfBirth;
        protected ExtCore_DescBool _RequireAttendeeEmployer;
        protected ExtCore_DescBool _RequireAttendeeJobTitle;
        protected ExtCore_DescBool _RequireBuyerHomePhone;
        protected ExtCore_DescBool _ShowAcknowledgement;

        protected ExtCore_DescDateTime _BeginTime;
        protected ExtCore_DescDateTime _CloseRegistrationTime;
        protected ExtCore_DescDateTime _EndTime;
        protected ExtCore_DescDateTime _InvitationSent;

        protected ExtCore_DescDecimal _Budget;
        protected ExtCore_DescDecimal _EstimatedContributions;
        protected ExtCore_DescDecimal _EstimatedCost;
        protected ExtCore_DescDecimal _FundraisingGoal;
        protected ExtCore_DescDecimal _Latitude;
        protected ExtCore_DescDecimal _Longitude;

        protected ExtCore_DescInteger _AttendeeLimit;
        protected ExtCore_DescInteger _CategoryId;
        protected ExtCore_DescInteger _DescriptionOfEventLocationId;
        protected ExtCore_DescInteger _DocumentImageId;
        protected ExtCore_DescInteger _EmailResponseTemplateId;
        protected ExtCore_DescInteger _EventId;
        protected ExtCore_DescInteger _ScriptAttributeId;
        protected ExtCore_DescInteger _StafferVoterId;
        protected ExtCore_DescInteger _TableSection;
        protected ExtCore_DescInteger _TimeZoneId;
        protected ExtCore_DescInteger _VenueChartId;
        protected ExtCore_DescInteger _VenueId;
        protected ExtCore_DescInteger _VenueSpaceId;

        protected ExtCore_DescString _AlternativeCommentLabel;
        protected ExtCore_DescString _AlternativeEmployerLabel;
        protected ExtCore_DescString _AlternativeProductLabel;
        protected ExtCore_DescString _AlternativeTicketLabel;
        protected ExtCore_DescString _AlternativeTicketVenueClosedLabel;
        protected ExtCore_DescString _City;
        protected ExtCore_DescString _ClickHereText;
        protected ExtCore_DescString _County;
        protected ExtCore_DescString _DescriptionOfEvent;
        protected ExtCore_DescString _EmailInstructionsAttendee;
        protected ExtCore_DescString _EmailInstructionsPurchaseOrder;
        protected ExtCore_DescString _EventName;
        protected ExtCore_DescString _NationCode;
        protected ExtCore_DescString _OrganizerEmail;
        protected ExtCore_DescString _OrganizerName;
        protected ExtCore_DescString _OrganizerPhone;
        protected ExtCore_DescString _PageThemeCSS;
        protected ExtCore_DescString _PO_CheckRequestId;
        protected ExtCore_DescString _AcknowledgementExplanation;
        protected ExtCore_DescString _AcknowledgementText;
        protected ExtCore_DescString _AcknowledgementTitle;
        protected ExtCore_DescString _RedirectThankYouUrl;
        protected ExtCore_DescString _RedirectThankYouUrlDescription;
        protected ExtCore_DescString _State;
        protected ExtCore_DescString _Street;
        protected ExtCore_DescString _Street2;
        protected ExtCore_DescString _User01;
        protected ExtCore_DescString _User02;
        protected ExtCore_DescString _User03;
        protected ExtCore_DescString _User04;
        protected ExtCore_DescString _VenueName;
        protected ExtCore_DescString _ZipCode;

        /// <summary>
        /// Each _ID value pairs with a _CL code formed as "CL" plus the id padded to six digits;
        /// for example, 42406 becomes "CL042406". Keep the two lists in step when adding a column.
        /// </summary>
        public const int _ID_AccountingEvent           = 42406;
        public const int _ID_AlternativeCommentLabel   = 45249;
        public const int _ID_AlternativeEmployerLabel  = 53043;
        public const int _ID_AlternativeProductLabel   = 49885;
        public const int _ID_AlternativeTicketLabel    = 49710;
        public const int _ID_AlternativeTicketVenueClosedLabel = 52430;
        public const int _ID_AttendeeLimit             = 47375;
        public const int _ID_BeginTime                 = 42433;
        public const int _ID_Budget                    = 42440;
        public const int _ID_CategoryId                = 42405;
        public const int _ID_City                      = 11289;
        public const int _ID_ClickHereText             = 45248;
        public const int _ID_CloseRegistrationBeforeEvent = 49380;
        public const int _ID_CloseRegistrationTime     = 49379;
        public const int _ID_County                    = 11292;
        public const int _ID_DescriptionOfEvent        = 11296;
        public const int _ID_DescriptionOfEventLocationId = 53078;
        public const int _ID_DisableAttendeeAutoResponderEmail = 49883;
        public const int _ID_DisableEventRegisterLink  = 53067;
        public const int _ID_DisableSignupParticipantRole = 48203;
        public const int _ID_DisableSignupWhenIsEvent  = 48201;
        public const int _ID_DisableSignupWillYouAttend= 48202;
        public const int _ID_DisableTimeDisplay        = 49884;
        public const int _ID_DocumentImageId           = 49194;
        public const int _ID_EmailInstructionsAttendee = 11295;
        public const int _ID_EmailInstructionsPurchaseOrder = 11297;
        public const int _ID_EmailResponseTemplateId   = 52614;
        public const int _ID_EndTime                   = 42434;
        public const int _ID_EstimatedContributions    = 42441;
        public const int _ID_EstimatedCost             = 42439;
        public const int _ID_EventId                   = 11279;
        public const int _ID_EventName                 = 11281;
        public const int _ID_ExcludeEventFromDonations = 51355;
        public const int _ID_FixedTimeEvent            = 44141;
        public const int _ID_FundraisingGoal           = 48186;
        public const int _ID_Hide                      = 54237;
        public const int _ID_IncludeAttendeeAddress    = 49706;
        public const int _ID_IncludeAttendeeDateOfBirth= 53039;
        public const int _ID_IncludeAttendeeEmployer   = 49704;
        public const int _ID_IncludeAttendeeJobTitle   = 49705;
        public const int _ID_IncludeBuyerComment       = 50003;
        public const int _ID_IncludeBuyerEmployer      = 49661;
        public const int _ID_IncludeBuyerEmployerAddress = 52550;
        public const int _ID_IncludeBuyerEmployerRelationLink = 52549;
        public const int _ID_IncludeBuyerJobTitle      = 49662;
        public const int _ID_IncludeGatewayFeePay      = 53378;
        public const int _ID_IncludeWillCallByTicket   = 52492;
        public const int _ID_InternationalAddress      = 42438;
        public const int _ID_Invitation                = 42435;
        public const int _ID_InvitationSent            = 42436;
        public const int _ID_Latitude                  = 52763;
        public const int _ID_Longitude                 = 52764;
        public const int _ID_NationCode                = 50604;
        public const int _ID_OrganizerEmail            = 49512;
        public const int _ID_OrganizerName             = 11293;
        public const int _ID_OrganizerPhone            = 11294;
        public const int _ID_PageThemeCSS              = 52942;
        public const int _ID_PaymentInstallmentsAllowed= 51135;
        public const int _ID_PaymentRequired           = 8416;
        public const int _ID_PO_CheckRequestId         = 42442;
        public const int _ID_PreCheckEmailOptIn        = 52553;
        public const int _ID_PublishAddressInformation = 49213;
        public const int _ID_PublishContactInformation = 49193;
        public const int _ID_PublishEventOnWebsite     = 42494;
        public const int _ID_AcknowledgementTitle      = 57636;
        public const int _ID_AcknowledgementExplanation= 57635;
        public const int _ID_AcknowledgementText       = 57564;
        public const int _ID_RedirectThankYouUrl       = 49354;
        public const int _ID_RedirectThankYouUrlDescription = 49527;
        public const int _ID_RegistrationRequiredRSVP  = 42437;
        public const int _ID_RequireAttendeeAddress    = 49707;
        public const int _ID_RequireAttendeeDateOfBirth= 53042;
        public const int _ID_RequireAttendeeEmployer   = 49708;
        public const int _ID_RequireAttendeeJobTitle   = 49709;
        public const int _ID_RequireBuyerHomePhone     = 53929;
        public const int _ID_ScriptAttributeId         = 49529;
        public const int _ID_ShowAcknowledgement       = 57637;
        public const int _ID_StafferVoterId            = 11286;
        public const int _ID_State                     = 11290;
        public const int _ID_Street                    = 11287;
        public const int _ID_Street2                   = 11288;
        public const int _ID_TableSection              = 11280;
        public const int _ID_TimeZoneId                = 52790;
        public const int _ID_User01                    = 52615;
        public const int _ID_User02                    = 52616;
        public const int _ID_User03                    = 52617;
        public const int _ID_User04                    = 52618;
        public const int _ID_VenueChartId              = 52249;
        public const int _ID_VenueId                   = 52247;
        public const int _ID_VenueName                 = 49886;
        public const int _ID_VenueSpaceId              = 52248;
        public const int _ID_ZipCode                   = 11291;

        public const string _CL_AccountingEvent           = "CL042406";
        public const string _CL_AlternativeCommentLabel   = "CL045249";
        public const string _CL_AlternativeEmployerLabel  = "CL053043";
        public const string _CL_AlternativeProductLabel   = "CL049885";
        public const string _CL_AlternativeTicketLabel    = "CL049710";
        public const string _CL_AlternativeTicketVenueClosedLabel = "CL052430";
        public const string _CL_AttendeeLimit             = "CL047375";
        public const string _CL_BeginTime                 = "CL042433";
        public const string _CL_Budget                    = "CL042440";
        public const string _CL_CategoryId                = "CL042405";
        public const string _CL_City                      = "CL011289";
        public const string _CL_ClickHereText             = "CL045248";
        public const string _CL_CloseRegistrationBeforeEvent = "CL049380";
        public const string _CL_CloseRegistrationTime     = "CL049379";
        public const string _CL_County                    = "CL011292";
        public const string _CL_DescriptionOfEvent        = "CL011296";
        public const string _CL_DescriptionOfEventLocationId = "CL053078";
        public const string _CL_DisableAttendeeAutoResponderEmail = "CL049883";
        public const string _CL_DisableEventRegisterLink  = "CL053067";
        public const string _CL_DisableSignupParticipantRole = "CL048203";
        public const string _CL_DisableSignupWhenIsEvent  = "CL048201";
        public const string _CL_DisableSignupWillYouAttend= "CL048202";
        public const string _CL_DisableTimeDisplay        = "CL049884";
        public const string _CL_DocumentImageId           = "CL049194";
        public const string _CL_EmailInstructionsAttendee = "CL011295";
        public const string _CL_EmailInstructionsPurchaseOrder = "CL011297";
        public const string _CL_EmailResponseTemplateId   = "CL052614";
        public const string _CL_EndTime                   = "CL042434";
        public const string _CL_EstimatedContributions    = "CL042441";
        public const string _CL_EstimatedCost             = "CL042439";
        public const string _CL_EventId                   = "CL011279";
        public const string _CL_EventName                 = "CL011281";
        public const string _CL_ExcludeEventFromDonations = "CL051355";
        public const string _CL_FixedTimeEvent            = "CL044141";
        public const string _CL_FundraisingGoal           = "CL048186";
        public const string _CL_Hide                      = "CL054237";
        public const string _CL_IncludeAttendeeAddress    = "CL049706";
        public const string _CL_IncludeAttendeeDateOfBirth= "CL053039";
        public const string _CL_IncludeAttendeeEmployer   = "CL049704";
        public const string _CL_IncludeAttendeeJobTitle   = "CL049705";
        public const string _CL_IncludeBuyerComment       = "CL050003";
        public const string _CL_IncludeBuyerEmployer      = "CL049661";
        public const string _CL_IncludeBuyerEmployerAddress = "CL052550";
        public const string _CL_IncludeBuyerEmployerRelationLink = "CL052549";
        public const string _CL_IncludeBuyerJobTitle      = "CL049662";
        public const string _CL_IncludeGatewayFeePay      = "CL053378";
        public const string _CL_IncludeWillCallByTicket   = "CL052492";
        public const string _CL_InternationalAddress      = "CL042438";
        public const string _CL_Invitation                = "CL042435";
        public const string _CL_InvitationSent            = "CL042436";
        public const string _CL_Latitude                  = "CL052763";
        public const string _CL_Longitude                 = "CL052764";
        public const string _CL_NationCode                = "CL050604";
        public const string _CL_OrganizerEmail            = "CL049512";
        public const string _CL_OrganizerName             = "CL011293";
        public const string _CL_OrganizerPhone            = "CL011294";
        public const string _CL_PageThemeCSS              = "CL052942";
        public const string _CL_PaymentInstallmentsAllowed= "CL051135";
        public const string _CL_PaymentRequired           = "CL008416";
        public const string _CL_PO_CheckRequestId         = "CL042442";
        public const string _CL_PreCheckEmailOptIn        = "CL052553";
        public const string _CL_PublishAddressInformation = "CL049213";
        public const string _CL_PublishContactInformation = "CL049193";
        public const string _CL_PublishEventOnWebsite     = "CL042494";
        public const string _CL_RedirectThankYouUrl       = "CL049354";
        public const string _CL_RedirectThankYouUrlDescription = "CL049527";
        public const string _CL_RegistrationRequiredRSVP  = "CL042437";
        public const string _CL_RequireAttendeeAddress    = "CL049707";
        public const string _CL_RequireAttendeeDateOfBirth= "CL053042";
        public const string _CL_RequireAttendeeEmployer   = "CL049708";
        public const string _CL_RequireAttendeeJobTitle   = "CL049709";
        public const string _CL_RequireBuyerHomePhone     = "CL053929";
        public const string _CL_Question2Answer           = "CL057639";
        public const string _CL_Question1AffirmativeAnswerRequired = "CL057634";
        public const string _CL_Question2AffirmativeAnswerRequired = "CL057640";
        public const string _CL_Question1Answer           = "CL057563";
        public const string _CL_AcknowledgementTitle      = "CL057636";
        public const string _CL_AcknowledgementExplanation= "CL057635";
        public const string _CL_Question2Explanation      = "CL057642";
        public const string _CL_AcknowledgementText       = "CL057564";
        public const string _CL_Question2Text             = "CL057641";
        public const string _CL_Question2Title            = "CL057643";
        public const string _CL_ScriptAttributeId         = "CL049529";
        public const string _CL_ShowQuestionBlock         = "CL057565";
        public const string _CL_ShowAcknowledgement       = "CL057637";
        public const string _CL_ShowQuestion2             = "CL057638";
        public const string _CL_StafferVoterId            = "CL011286";
        public const string _CL_State                     = "CL011290";
        public const string _CL_Street                    = "CL011287";
        public const string _CL_Street2                   = "CL011288";
        public const string _CL_TableSection              = "CL011280";
        public const string _CL_TimeZoneId                = "CL052790";
        public const string _CL_User01                    = "CL052615";
        public const string _CL_User02                    = "CL052616";
        public const string _CL_User03                    = "CL052617";
        public const string _CL_User04                    = "CL052618";
        public const string _CL_VenueChartId              = "CL052249";
        public const string _CL_VenueId                   = "CL052247";
        public const string _CL_VenueName                 = "CL049886";
        public const string _CL_VenueSpaceId              = "CL052248";
        public const string _CL_ZipCode                   = "CL011291";

        /// <summary>This column contains with 'Yes' if this is an accounting event.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool AccountingEvent {
            // Every column property follows this pattern. The descriptor is created on first read
            // and reused afterwards, so any extra setting made next to CreateDesc* is applied only
            // once.
            get {
                if (_AccountingEvent == null)
                    _AccountingEvent = CreateDescBool (_ID_AccountingEvent, _CL_AccountingEvent, "AccountingEvent");
                return _AccountingEvent;
            }
        }

        /// <summary>This column indicates the boolean state of the 'CloseRegistrationBeforeEvent' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool CloseRegistrationBeforeEvent {
            get {
                if (_CloseRegistrationBeforeEvent == null)
                    _CloseRegistrationBeforeEvent = CreateDescBool (_ID_CloseRegistrationBeforeEvent, _CL_CloseRegistrationBeforeEvent, "CloseRegistrationBeforeEvent");
                return _CloseRegistrationBeforeEvent;
            }
        }

        /// <summary>This column indicates the boolean state of the 'DisableAttendeeAutoResponderEmail' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool DisableAttendeeAutoResponderEmail {
            get {
                if (_DisableAttendeeAutoResponderEmail == null) {
                    _DisableAttendeeAutoResponderEmail = CreateDescBool (_ID_DisableAttendeeAutoResponderEmail, _CL_DisableAttendeeAutoResponderEmail, "DisableAttendeeAutoResponderEmail");
                    // The entity name set here differs from the column name and is kept exactly as
                    // written; anything matching this column by entity name must use that string.
                    _DisableAttendeeAutoResponderEmail.EntityName = "DisableAttendeeAutoRepsonderEmail";
                }
                return _DisableAttendeeAutoResponderEmail;
            }
        }

        /// <summary>This column indicates the boolean state of the 'DisableEventRegisterLink' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool DisableEventRegisterLink {
            get {
                if (_DisableEventRegisterLink == null)
                    _DisableEventRegisterLink = CreateDescBool (_ID_DisableEventRegisterLink, _CL_DisableEventRegisterLink, "DisableEventRegisterLink");
                return _DisableEventRegisterLink;
            }
        }

        /// <summary>This column indicates the boolean state of the 'DisableSignupParticipantRole' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool DisableSignupParticipantRole {
            get {
                if (_DisableSignupParticipantRole == null)
                    _DisableSignupParticipantRole = CreateDescBool (_ID_DisableSignupParticipantRole, _CL_DisableSignupParticipantRole, "DisableSignupParticipantRole");
                return _DisableSignupParticipantRole;
            }
        }

        /// <summary>This column indicates the boolean state of the 'DisableSignupWhenIsEvent' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool DisableSignupWhenIsEvent {
            get {
                if (_DisableSignupWhenIsEvent == null)
                    _DisableSignupWhenIsEvent = CreateDescBool (_ID_DisableSignupWhenIsEvent, _CL_DisableSignupWhenIsEvent, "DisableSignupWhenIsEvent");
                return _DisableSignupWhenIsEvent;
            }
        }

        /// <summary>This column indicates the boolean state of the 'DisableSignupWillYouAttend' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool DisableSignupWillYouAttend {
            get {
                if (_DisableSignupWillYouAttend == null)
                    _DisableSignupWillYouAttend = CreateDescBool (_ID_DisableSignupWillYouAttend, _CL_DisableSignupWillYouAttend, "DisableSignupWillYouAttend");
                return _DisableSignupWillYouAttend;
            }
        }

        /// <summary>This column indicates the boolean state of the 'DisableTimeDisplay' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool DisableTimeDisplay {
            get {
                if (_DisableTimeDisplay == null)
                    _DisableTimeDisplay = CreateDescBool (_ID_DisableTimeDisplay, _CL_DisableTimeDisplay, "DisableTimeDisplay");
                return _DisableTimeDisplay;
            }
        }

        /// <summary>This column indicates the boolean state of the 'ExcludeEventFromDonations' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool ExcludeEventFromDonations {
            get {
                if (_ExcludeEventFromDonations == null)
                    _ExcludeEventFromDonations = CreateDescBool (_ID_ExcludeEventFromDonations, _CL_ExcludeEventFromDonations, "ExcludeEventFromDonations");
                return _ExcludeEventFromDonations;
            }
        }

        /// <summary>Indicates a fixed time event which cannot be resized in time.  Used for calendar display only.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool FixedTimeEvent {
            get {
                if (_FixedTimeEvent == null)
                    _FixedTimeEvent = CreateDescBool (_ID_FixedTimeEvent, _CL_FixedTimeEvent, "FixedTimeEvent");
                return _FixedTimeEvent;
            }
        }

        /// <summary>This column indicates the boolean state of the 'Hide' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool Hide {
            get {
                if (_Hide == null)
                    _Hide = CreateDescBool (_ID_Hide, _CL_Hide, "Hide");
                return _Hide;
            }
        }

        /// <summary>This column indicates the boolean state of the 'IncludeAttendeeAddress' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeAttendeeAddress {
            get {
                if (_IncludeAttendeeAddress == null)
                    _IncludeAttendeeAddress = CreateDescBool (_ID_IncludeAttendeeAddress, _CL_IncludeAttendeeAddress, "IncludeAttendeeAddress");
                return _IncludeAttendeeAddress;
            }
        }

        /// <summary>This column indicates the boolean state of the 'IncludeAttendeeDateOfBirth' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeAttendeeDateOfBirth {
            get {
                if (_IncludeAttendeeDateOfBirth == null)
                    _IncludeAttendeeDateOfBirth = CreateDescBool (_ID_IncludeAttendeeDateOfBirth, _CL_IncludeAttendeeDateOfBirth, "IncludeAttendeeDateOfBirth");
                return _IncludeAttendeeDateOfBirth;
            }
        }

        /// <summary>This column indicates the boolean state of the 'IncludeAttendeeEmployer' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeAttendeeEmployer {
            get {
                if (_IncludeAttendeeEmployer == null)
                    _IncludeAttendeeEmployer = CreateDescBool (_ID_IncludeAttendeeEmployer, _CL_IncludeAttendeeEmployer, "IncludeAttendeeEmployer");
                return _IncludeAttendeeEmployer;
            }
        }

        /// <summary>This column indicates the boolean state of the 'IncludeAttendeeJobTitle' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeAttendeeJobTitle {
            get {
                if (_IncludeAttendeeJobTitle == null)
                    _IncludeAttendeeJobTitle = CreateDescBool (_ID_IncludeAttendeeJobTitle, _CL_IncludeAttendeeJobTitle, "IncludeAttendeeJobTitle");
                return _IncludeAttendeeJobTitle;
            }
        }

        /// <summary>This column indicates the boolean state of the 'IncludeBuyerComment' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeBuyerComment {
            get {
                if (_IncludeBuyerComment == null)
                    _IncludeBuyerComment = CreateDescBool (_ID_IncludeBuyerComment, _CL_IncludeBuyerComment, "IncludeBuyerComment");
                return _IncludeBuyerComment;
            }
        }

        /// <summary>This column indicates the boolean state of the 'IncludeBuyerEmployer' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeBuyerEmployer {
            get {
                if (_IncludeBuyerEmployer == null)
                    _IncludeBuyerEmployer = CreateDescBool (_ID_IncludeBuyerEmployer, _CL_IncludeBuyerEmployer, "IncludeBuyerEmployer");
                return _IncludeBuyerEmployer;
            }
        }

        /// <summary>This column indicates the boolean state of the 'IncludeBuyerEmployerAddress' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeBuyerEmployerAddress {
            get {
                if (_IncludeBuyerEmployerAddress == null) {
                    _IncludeBuyerEmployerAddress = CreateDescBool (_ID_IncludeBuyerEmployerAddress, _CL_IncludeBuyerEmployerAddress, "IncludeBuyerEmployerAddress");
                    // The entity name "IncludeOrganizationAddress" replaces the column name for
                    // this flag.
                    _IncludeBuyerEmployerAddress.EntityName = "IncludeOrganizationAddress";
                }
                return _IncludeBuyerEmployerAddress;
            }
        }

        /// <summary>This column indicates the boolean state of the 'IncludeBuyerEmployerRelationLink' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeBuyerEmployerRelationLink {
            get {
                if (_IncludeBuyerEmployerRelationLink == null) {
                    _IncludeBuyerEmployerRelationLink = CreateDescBool (_ID_IncludeBuyerEmployerRelationLink, _CL_IncludeBuyerEmployerRelationLink, "IncludeBuyerEmployerRelationLink");
                    // The entity name "IncludeOrganizationName" replaces the column name for this
                    // flag.
                    _IncludeBuyerEmployerRelationLink.EntityName = "IncludeOrganizationName";
                }
                return _IncludeBuyerEmployerRelationLink;
            }
        }

        /// <summary>This column indicates the boolean state of the 'IncludeBuyerJobTitle' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeBuyerJobTitle {
            get {
                if (_IncludeBuyerJobTitle == null)
                    _IncludeBuyerJobTitle = CreateDescBool (_ID_IncludeBuyerJobTitle, _CL_IncludeBuyerJobTitle, "IncludeBuyerJobTitle");
                return _IncludeBuyerJobTitle;
            }
        }

        /// <summary>This column indicates if the gateway transaction fee is passed on to the event registrant</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeGatewayFeePay {
            get {
                if (_IncludeGatewayFeePay == null)
                    _IncludeGatewayFeePay = CreateDescBool (_ID_IncludeGatewayFeePay, _CL_IncludeGatewayFeePay, "IncludeGatewayFeePay");
                return _IncludeGatewayFeePay;
            }
        }

        /// <summary>This column indicates the boolean state of the 'IncludeWillCallByTicket' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeWillCallByTicket {
            get {
                if (_IncludeWillCallByTicket == null)
                    _IncludeWillCallByTicket = CreateDescBool (_ID_IncludeWillCallByTicket, _CL_IncludeWillCallByTicket, "IncludeWillCallByTicket");
                return _IncludeWillCallByTicket;
            }
        }

        /// <summary>This column indicates the flag identifying an international address</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool InternationalAddress {
            get {
                if (_InternationalAddress == null)
                    _InternationalAddress = CreateDescBool (_ID_InternationalAddress, _CL_InternationalAddress, "InternationalAddress");
                return _InternationalAddress;
            }
        }

        /// <summary>This column indicates the flag identifying a party invitation</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool Invitation {
            get {
                if (_Invitation == null)
                    _Invitation = CreateDescBool (_ID_Invitation, _CL_Invitation, "Invitation");
                return _Invitation;
            }
        }

        /// <summary>This column indicates the boolean state of the 'PaymentInstallmentsAllowed' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool PaymentInstallmentsAllowed {
            get {
                if (_PaymentInstallmentsAllowed == null)
                    _PaymentInstallmentsAllowed = CreateDescBool (_ID_PaymentInstallmentsAllowed, _CL_PaymentInstallmentsAllowed, "PaymentInstallmentsAllowed");
                return _PaymentInstallmentsAllowed;
            }
        }

        /// <summary>This column indicates the boolean state of the 'PaymentRequired' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool PaymentRequired {
            get {
                if (_PaymentRequired == null)
                    _PaymentRequired = CreateDescBool (_ID_PaymentRequired, _CL_PaymentRequired, "PaymentRequired");
                return _PaymentRequired;
            }
        }

        /// <summary>This column indicates the boolean state of the 'PreCheckEmailOptIn' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool PreCheckEmailOptIn {
            get {
                if (_PreCheckEmailOptIn == null)
                    _PreCheckEmailOptIn = CreateDescBool (_ID_PreCheckEmailOptIn, _CL_PreCheckEmailOptIn, "PreCheckEmailOptIn");
                return _PreCheckEmailOptIn;
            }
        }

        /// <summary>This column indicates the boolean state of the 'PublishAddressInformation' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool PublishAddressInformation {
            get {
                if (_PublishAddressInformation == null)
                    _PublishAddressInformation = CreateDescBool (_ID_PublishAddressInformation, _CL_PublishAddressInformation, "PublishAddressInformation");
                return _PublishAddressInformation;
            }
        }

        /// <summary>This column indicates the boolean state of the 'PublishContactInformation' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool PublishContactInformation {
            get {
                if (_PublishContactInformation == null)
                    _PublishContactInformation = CreateDescBool (_ID_PublishContactInformation, _CL_PublishContactInformation, "PublishContactInformation");
                return _PublishContactInformation;
            }
        }

        /// <summary>This column indicates the boolean state of the 'PublishEventOnWebsite' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool PublishEventOnWebsite {
            get {
                if (_PublishEventOnWebsite == null)
                    _PublishEventOnWebsite = CreateDescBool (_ID_PublishEventOnWebsite, _CL_PublishEventOnWebsite, "PublishEventOnWebsite");
                return _PublishEventOnWebsite;
            }
        }

        /// <summary>This column indicates the boolean state of the 'RegistrationRequiredRSVP' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool RegistrationRequiredRSVP {
            get {
                if (_RegistrationRequiredRSVP == null) {
                    _RegistrationRequiredRSVP = CreateDescBool (_ID_RegistrationRequiredRSVP, _CL_RegistrationRequiredRSVP, "RegistrationRequiredRSVP");
                    // The flag is known by the entity name "RSVP" rather than its column name.
                    _RegistrationRequiredRSVP.EntityName = "RSVP";
                }
                return _RegistrationRequiredRSVP;
            }
        }

        /// <summary>This column indicates the boolean state of the 'RequireAttendeeAddress' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool RequireAttendeeAddress {
            get {
                if (_RequireAttendeeAddress == null)
                    _RequireAttendeeAddress = CreateDescBool (_ID_RequireAttendeeAddress, _CL_RequireAttendeeAddress, "RequireAttendeeAddress");
                return _RequireAttendeeAddress;
            }
        }

        /// <summary>This column indicates the boolean state of the 'RequireAttendeeDateOfBirth' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool RequireAttendeeDateOfBirth {
            get {
                if (_RequireAttendeeDateOfBirth == null)
                    _RequireAttendeeDateOfBirth = CreateDescBool (_ID_RequireAttendeeDateOfBirth, _CL_RequireAttendeeDateOfBirth, "RequireAttendeeDateOfBirth");
                return _RequireAttendeeDateOfBirth;
            }
        }

        /// <summary>This column indicates the boolean state of the 'RequireAttendeeEmployer' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool RequireAttendeeEmployer {
            get {
                if (_RequireAttendeeEmployer == null)
                    _RequireAttendeeEmployer = CreateDescBool (_ID_RequireAttendeeEmployer, _CL_RequireAttendeeEmployer, "RequireAttendeeEmployer");
                return _RequireAttendeeEmployer;
            }
        }

        /// <summary>This column indicates the boolean state of the 'RequireAttendeeJobTitle' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool RequireAttendeeJobTitle {
            get {
                if (_RequireAttendeeJobTitle == null)
                    _RequireAttendeeJobTitle = CreateDescBool (_ID_RequireAttendeeJobTitle, _CL_RequireAttendeeJobTitle, "RequireAttendeeJobTitle");
                return _RequireAttendeeJobTitle;
            }
        }

        /// <summary>This column indicates the boolean state of the 'RequireBuyerHomePhone' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool RequireBuyerHomePhone {
            get {
                if (_RequireBuyerHomePhone == null)
                    _RequireBuyerHomePhone = CreateDescBool (_ID_RequireBuyerHomePhone, _CL_RequireBuyerHomePhone, "RequireBuyerHomePhone");
                return _RequireBuyerHomePhone;
            }
        }

        /// <summary>This column indicates the boolean state of the 'ShowAcknowledgement' flag.</summary>
        [ColumnDescriptor]
        public ExtCore_DescBool ShowAcknowledgement {
            get {
                if (_ShowAcknowledgement == null)
                    _ShowAcknowledgement = CreateDescBool (_ID_ShowAcknowledgement, _CL_ShowAcknowledgement, "ShowAcknowledgement");
                return _ShowAcknowledgement;
            }
        }

        /// <summary>Indicates event begin time, if event spans a single date.</summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime BeginTime {
            get {
                if (_BeginTime == null) {
                    _BeginTime = CreateDescDateTime (_ID_BeginTime, _CL_BeginTime, "BeginTime");
                    // LargeDateTime is set on BeginTime, CloseRegistrationTime and EndTime, the
                    // three times used by IsEventRegistrationClosed, but not on InvitationSent.
                    _BeginTime.LargeDateTime = true;
                }
                return _BeginTime;
            }
        }

        /// <summary>This column contains the closing timestamp (if any) for event registrations.</summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime CloseRegistrationTime {
            get {
                if (_CloseRegistrationTime == null) {
                    _CloseRegistrationTime = CreateDescDateTime (_ID_CloseRegistrationTime, _CL_CloseRegistrationTime, "CloseRegistrationTime");
                    _CloseRegistrationTime.LargeDateTime = true;
                    // "g" is the .NET general short date and short time pattern, so the closing
                    // time shows without seconds.
                    _CloseRegistrationTime.DefaultDisplayFormat = "g";
                }
                return _CloseRegistrationTime;
            }
        }

        /// <summary>Indicates end time of event</summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime EndTime {
            get {
                if (_EndTime == null) {
                    _EndTime = CreateDescDateTime (_ID_EndTime, _CL_EndTime, "EndTime");
                    _EndTime.LargeDateTime = true;
                }
                return _EndTime;
            }
        }

        /// <summary>This column indicates when the event invitation was sent.</summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime InvitationSent {
            get {
                if (_InvitationSent == null)
                    _InvitationSent = CreateDescDateTime (_ID_InvitationSent, _CL_InvitationSent, "InvitationSent");
                return _InvitationSent;
            }
        }

        /// <summary>This column contains the budget for the event.</summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal Budget {
            get {
                if (_Budget == null)
                    _Budget = CreateDescDecimal (_ID_Budget, _CL_Budget, "Budget", 2);
                return _Budget;
            }
        }

        /// <summary>This column contains the estimated contributions for the event.</summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal EstimatedContributions {
            get {
                if (_EstimatedContributions == null)
                    _EstimatedContributions = CreateDescDecimal (_ID_EstimatedContributions, _CL_EstimatedContributions, "EstimatedContributions", 2);
                return _EstimatedContributions;
            }
        }

        /// <summary>This column contains the estimated cost of the event.</summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal EstimatedCost {
            get {
                if (_EstimatedCost == null)
                    _EstimatedCost = CreateDescDecimal (_ID_EstimatedCost, _CL_EstimatedCost, "EstimatedCost", 2);
                return _EstimatedCost;
            }
        }

        /// <summary>This column contains a viable fundraising goal for this event.</summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal FundraisingGoal {
            get {
                if (_FundraisingGoal == null)
                    _FundraisingGoal = CreateDescDecimal (_ID_FundraisingGoal, _CL_FundraisingGoal, "FundraisingGoal", 2);
                return _FundraisingGoal;
            }
        }

        /// <summary>This column can be used to over-ride the postion returned by a map request - when that is appropriate.</summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal Latitude {
            get {
                if (_Latitude == null)
                    _Latitude = CreateDescDecimal (_ID_Latitude, _CL_Latitude, "Latitude", 8, true);
                return _Latitude;
            }
        }

        /// <summary>This column can be used to over-ride the postion returned by a map request - when that is appropriate.</summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal Longitude {
            get {
                if (_Longitude == null)
                    _Longitude = CreateDescDecimal (_ID_Longitude, _CL_Longitude, "Longitude", 8, true);
                return _Longitude;
            }
        }

        /// <summary>This column contains the maximum number of attendees permitted (zero if unlimited).</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger AttendeeLimit {
            get {
                if (_AttendeeLimit == null)
                    _AttendeeLimit = CreateDescInteger (_ID_AttendeeLimit, _CL_AttendeeLimit, "AttendeeLimit");
                return _AttendeeLimit;
            }
        }

        /// <summary>Category for event, if any</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger CategoryId {
            get {
                if (_CategoryId == null) {
                    _CategoryId = CreateDescInteger (_ID_CategoryId, _CL_CategoryId, "CategoryId");
                    // Null is allowed on the optional link columns. The matching joins are outer,
                    // so an event with no category still appears.
                    _CategoryId.NullAllowed = true;
                }
                return _CategoryId;
            }
        }

        /// <summary>This column contains the id of the subform identifying attendee signup locations.</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger DescriptionOfEventLocationId {
            get {
                if (_DescriptionOfEventLocationId == null) {
                    _DescriptionOfEventLocationId = CreateDescInteger (_ID_DescriptionOfEventLocationId, _CL_DescriptionOfEventLocationId, "DescriptionOfEventLocationId");
                    _DescriptionOfEventLocationId.NullAllowed = true;
                }
                return _DescriptionOfEventLocationId;
            }
        }

        /// <summary>This column contains the id linking this event to the Document table to display a publicity image.</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger DocumentImageId {
            get {
                if (_DocumentImageId == null) {
                    _DocumentImageId = CreateDescInteger (_ID_DocumentImageId, _CL_DocumentImageId, "DocumentImageId");
                    _DocumentImageId.NullAllowed = true;
                }
                return _DocumentImageId;
            }
        }

        /// <summary>This column contains the id of the email template used to acknowledge signups to this event.</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger EmailResponseTemplateId {
            get {
                if (_EmailResponseTemplateId == null) {
                    _EmailResponseTemplateId = CreateDescInteger (_ID_EmailResponseTemplateId, _CL_EmailResponseTemplateId, "EmailResponseTemplateId");
                    _EmailResponseTemplateId.NullAllowed = true;
                }
                return _EmailResponseTemplateId;
            }
        }

        /// <summary>Identifies each row consecutively as created.</summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger EventId {
            get {
                if (_EventId == null)
                    _EventId = CreateDescInteger_Identity (_ID_EventId, _CL_EventId, "EventId");
                return _EventId;
            }
        }

        /// <summary>This column contains the script attribute id identifying the attributes this event is configured for.</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger ScriptAttributeId {
            get {
                if (_ScriptAttributeId == null) {
                    _ScriptAttributeId = CreateDescInteger (_ID_ScriptAttributeId, _CL_ScriptAttributeId, "ScriptAttributeId");
                    _ScriptAttributeId.NullAllowed = true;
                }
                return _ScriptAttributeId;
            }
        }

        /// <summary>This column contains the voter ID of the staffer assigned to the event.</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger StafferVoterId {
            get {
                if (_StafferVoterId == null) {
                    _StafferVoterId = CreateDescInteger (_ID_StafferVoterId, _CL_StafferVoterId, "StafferVoterId");
                    // The entity name "StafferContactId" replaces the column name StafferVoterId.
                    _StafferVoterId.EntityName = "StafferContactId";
                }
                return _StafferVoterId;
            }
        }

        /// <summary>Supports subsection of the event for history reporting.</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger TableSection {
            get {
                if (_TableSection == null) {
                    _TableSection = CreateDescInteger (_ID_TableSection, _CL_TableSection, "TableSection");
                    _TableSection.Size = 2;
                    _TableSection.SkipWhenCreatingSqlBuilder = true;
                }
                return _TableSection;
            }
        }

        /// <summary>Specifies the timezone applicable to this event, if that is not the same as the organization</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger TimeZoneId {
            get {
                if (_TimeZoneId == null) {
                    _TimeZoneId = CreateDescInteger (_ID_TimeZoneId, _CL_TimeZoneId, "TimeZoneId");
                    _TimeZoneId.NullAllowed = true;
                }
                return _TimeZoneId;
            }
        }

        /// <summary>This column contains the id of the venue room chart, if any</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger VenueChartId {
            get {
                if (_VenueChartId == null) {
                    _VenueChartId = CreateDescInteger (_ID_VenueChartId, _CL_VenueChartId, "VenueChartId");
                    _VenueChartId.NullAllowed = true;
                }
                return _VenueChartId;
            }
        }

        /// <summary>Identifies the venue physical location where this event will be held</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger VenueId {
            get {
                if (_VenueId == null) {
                    _VenueId = CreateDescInteger (_ID_VenueId, _CL_VenueId, "VenueId");
                    _VenueId.NullAllowed = true;
                }
                return _VenueId;
            }
        }

        /// <summary>Specifies the venue auditorium, if any, which applies to this event.</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger VenueSpaceId {
            get {
                if (_VenueSpaceId == null) {
                    _VenueSpaceId = CreateDescInteger (_ID_VenueSpaceId, _CL_VenueSpaceId, "VenueSpaceId");
                    _VenueSpaceId.NullAllowed = true;
                    // The entity name "VenueAuditoriumId" replaces the column name VenueSpaceId.
                    _VenueSpaceId.EntityName = "VenueAuditoriumId";
                }
                return _VenueSpaceId;
            }
        }

        /// <summary>This column contains alternative label text for the event</summary>
        [ColumnDescriptor]
        public ExtCore_DescString AlternativeCommentLabel {
            get {
                if (_AlternativeCommentLabel == null)
                    _AlternativeCommentLabel = CreateDescString (_ID_AlternativeCommentLabel, _CL_AlternativeCommentLabel, "AlternativeCommentLabel", 64000);
                return _AlternativeCommentLabel;
            }
        }

        /// <summary>This column contains alternative label text for the event</summary>
        [ColumnDescriptor]
        public ExtCore_DescString AlternativeEmployerLabel {
            get {
                if (_AlternativeEmployerLabel == null)
                    _AlternativeEmployerLabel = CreateDescString (_ID_AlternativeEmployerLabel, _CL_AlternativeEmployerLabel, "AlternativeEmployerLabel", 64000);
                return _AlternativeEmployerLabel;
            }
        }

        /// <summary>This column contains alternative product label text for the event</summary>
        [ColumnDescriptor]
        public ExtCore_DescString AlternativeProductLabel {
            get {
                if (_AlternativeProductLabel == null)
                    _AlternativeProductLabel = CreateDescString (_ID_AlternativeProductLabel, _CL_AlternativeProductLabel, "AlternativeProductLabel", 64000);
                return _AlternativeProductLabel;
            }
        }

        /// <summary>This column contains alternative label text for the event</summary>
        [ColumnDescriptor]
        public ExtCore_DescString AlternativeTicketLabel {
            get {
                if (_AlternativeTicketLabel == null)
                    _AlternativeTicketLabel = CreateDescString (_ID_AlternativeTicketLabel, _CL_AlternativeTicketLabel, "AlternativeTicketLabel", 64000);
                return _AlternativeTicketLabel;
            }
        }

        /// <summary>This column contains alternative label text for the event</summary>
        [ColumnDescriptor]
        public ExtCore_DescString AlternativeTicketVenueClosedLabel {
            get {
                if (_AlternativeTicketVenueClosedLabel == null)
                    _AlternativeTicketVenueClosedLabel = CreateDescString (_ID_AlternativeTicketVenueClosedLabel, _CL_AlternativeTicketVenueClosedLabel, "AlternativeTicketVenueClosedLabel", 64000);
                return _AlternativeTicketVenueClosedLabel;
            }
        }

        /// <summary>This column contains the city where the event is to be held</summary>
        [ColumnDescriptor]
        public ExtCore_DescString City {
            get {
                if (_City == null)
                    _City = CreateDescString (_ID_City, _CL_City, "City", 64000);
                return _City;
            }
        }

        /// <summary>This column contains the 'click here' text for the event</summary>
        [ColumnDescriptor]
        public ExtCore_DescString ClickHereText {
            get {
                if (_ClickHereText == null)
                    _ClickHereText = CreateDescString (_ID_ClickHereText, _CL_ClickHereText, "ClickHereText", 64000);
                return _ClickHereText;
            }
        }

        /// <summary>This field contains the single line title for the acknowledgement.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString AcknowledgementTitle {
            get {
                if (_AcknowledgementTitle == null)
                    _AcknowledgementTitle = CreateDescString (_ID_AcknowledgementTitle, _CL_AcknowledgementTitle, "AcknowledgementTitle", 255);
                return _AcknowledgementTitle;
            }
        }

        /// <summary>This field contains the text which explains the context and purpose for the acknowledgement</summary>
        [ColumnDescriptor]
        public ExtCore_DescString AcknowledgementExplanation {
            get {
                if (_AcknowledgementExplanation == null)
                    _AcknowledgementExplanation = CreateDescString (_ID_AcknowledgementExplanation, _CL_AcknowledgementExplanation, "AcknowledgementExplanation", 64000);
                return _AcknowledgementExplanation;
            }
        }

        /// <summary>This field contains the text of the acknowledgement.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString AcknowledgementText {
            get {
                if (_AcknowledgementText == null)
                    _AcknowledgementText = CreateDescString (_ID_AcknowledgementText, _CL_AcknowledgementText, "AcknowledgementText", 8000);
                return _AcknowledgementText;
            }
        }

        /// <summary>This column contains the county where the event is to be held</summary>
        [ColumnDescriptor]
        public ExtCore_DescString County {
            get {
                if (_County == null)
                    _County = CreateDescString (_ID_County, _CL_County, "County", 64000);
                return _County;
            }
        }

        /// <summary>This column contains the description for the event to display on registration pages</summary>
        [ColumnDescriptor]
        public ExtCore_DescString DescriptionOfEvent {
            get {
                if (_DescriptionOfEvent == null) {
                    _DescriptionOfEvent = CreateDescString (_ID_DescriptionOfEvent, _CL_DescriptionOfEvent, "DescriptionOfEvent", 64000);
                    // The entity name "Description" replaces the column name.
                    _DescriptionOfEvent.EntityName = "Description";
                }
                return _DescriptionOfEvent;
            }
        }

        /// <summary>This column contains the instructions and directions sent to attendees</summary>
        [ColumnDescriptor]
        public ExtCore_DescString EmailInstructionsAttendee {
            get {
                if (_EmailInstructionsAttendee == null) {
                    _EmailInstructionsAttendee = CreateDescString (_ID_EmailInstructionsAttendee, _CL_EmailInstructionsAttendee, "EmailInstructionsAttendee", 64000);
                    // The entity name "Directions" replaces the column name.
                    _EmailInstructionsAttendee.EntityName = "Directions";
                }
                return _EmailInstructionsAttendee;
            }
        }

        /// <summary>This column contains the email instructions for purchase orders for the event</summary>
        [ColumnDescriptor]
        public ExtCore_DescString EmailInstructionsPurchaseOrder {
            get {
                if (_EmailInstructionsPurchaseOrder == null)
                    _EmailInstructionsPurchaseOrder = CreateDescString (_ID_EmailInstructionsPurchaseOrder, _CL_EmailInstructionsPurchaseOrder, "EmailInstructionsPurchaseOrder", 64000);
                return _EmailInstructionsPurchaseOrder;
            }
        }

        /// <summary>This column contains the name of the event as it appears on lists and invitations.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString EventName {
            get {
                if (_EventName == null)
                    _EventName = CreateDescString (_ID_EventName, _CL_EventName, "EventName", 850, true, false);
                return _EventName;
            }
        }

        /// <summary>This column contains the nation code for the event</summary>
        [ColumnDescriptor]
        public ExtCore_DescString NationCode {
            get {
                if (_NationCode == null)
                    _NationCode = CreateDescString (_ID_NationCode, _CL_NationCode, "NationCode", 64000);
                return _NationCode;
            }
        }

        /// <summary>Email address of the event organizer</summary>
        [ColumnDescriptor]
        public ExtCore_DescString OrganizerEmail {
            get {
                if (_OrganizerEmail == null)
                    _OrganizerEmail = CreateDescString (_ID_OrganizerEmail, _CL_OrganizerEmail, "OrganizerEmail", 255);
                return _OrganizerEmail;
            }
        }

        /// <summary>Name of the event organizer</summary>
        [ColumnDescriptor]
        public ExtCore_DescString OrganizerName {
            get {
                if (_OrganizerName == null)
                    _OrganizerName = CreateDescString (_ID_OrganizerName, _CL_OrganizerName, "OrganizerName", 64000);
                return _OrganizerName;
            }
        }

        /// <summary>Phone number of the event organizer</summary>
        [ColumnDescriptor]
        public ExtCore_DescString OrganizerPhone {
            get {
                if (_OrganizerPhone == null)
                    _OrganizerPhone = CreateDescString (_ID_OrganizerPhone, _CL_OrganizerPhone, "OrganizerPhone", 20);
                return _OrganizerPhone;
            }
        }

        /// <summary>This column contain the theme css for the web registration page</summary>
        [ColumnDescriptor]
        public ExtCore_DescString PageThemeCSS {
            get {
                if (_PageThemeCSS == null)
                    _PageThemeCSS = CreateDescString (_ID_PageThemeCSS, _CL_PageThemeCSS, "PageThemeCSS", 64000);
                return _PageThemeCSS;
            }
        }

        /// <summary>This column contains the purchase order check request id.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString PO_CheckRequestId {
            get {
                if (_PO_CheckRequestId == null) {
                    _PO_CheckRequestId = CreateDescString (_ID_PO_CheckRequestId, _CL_PO_CheckRequestId, "PO_CheckRequestId", 50);
                    _PO_CheckRequestId.EntityName = "PO_CheckRequestId";
                }
                return _PO_CheckRequestId;
            }
        }

        /// <summary>This column contains web url for the thank you page redirect</summary>
        [ColumnDescriptor]
        public ExtCore_DescString RedirectThankYouUrl {
            get {
                if (_RedirectThankYouUrl == null)
                    _RedirectThankYouUrl = CreateDescString (_ID_RedirectThankYouUrl, _CL_RedirectThankYouUrl, "RedirectThankYouUrl", 64000);
                return _RedirectThankYouUrl;
            }
        }

        /// <summary>This column contains the description of the thank you page redirect</summary>
        [ColumnDescriptor]
        public ExtCore_DescString RedirectThankYouUrlDescription {
            get {
                if (_RedirectThankYouUrlDescription == null)
                    _RedirectThankYouUrlDescription = CreateDescString (_ID_RedirectThankYouUrlDescription, _CL_RedirectThankYouUrlDescription, "RedirectThankYouUrlDescription", 64000);
                return _RedirectThankYouUrlDescription;
            }
        }

        /// <summary>This column identifies the state where the event is to be held.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString State {
            get {
                if (_State == null)
                    _State = CreateDescString (_ID_State, _CL_State, "State", 2);
                return _State;
            }
        }

        /// <summary>This column contains the street address where the event is to be held.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString Street {
            get {
                if (_Street == null)
                    _Street = CreateDescString (_ID_Street, _CL_Street, "Street", 64000);
                return _Street;
            }
        }

        /// <summary>This column contains the second street address line.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString Street2 {
            get {
                if (_Street2 == null)
                    _Street2 = CreateDescString (_ID_Street2, _CL_Street2, "Street2", 64000);
                return _Street2;
            }
        }

        /// <summary>This column contains user information.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString User01 {
            get {
                if (_User01 == null)
                    _User01 = CreateDescString (_ID_User01, _CL_User01, "User01", 64000);
                return _User01;
            }
        }

        /// <summary>This column contains user information.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString User02 {
            get {
                if (_User02 == null)
                    _User02 = CreateDescString (_ID_User02, _CL_User02, "User02", 64000);
                return _User02;
            }
        }

        /// <summary>This column contains user information.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString User03 {
            get {
                if (_User03 == null)
                    _User03 = CreateDescString (_ID_User03, _CL_User03, "User03", 64000);
                return _User03;
            }
        }

        /// <summary>This column contains user information.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString User04 {
            get {
                if (_User04 == null)
                    _User04 = CreateDescString (_ID_User04, _CL_User04, "User04", 64000);
                return _User04;
            }
        }

        /// <summary>This column contains the name of the venue where the event is to be held.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString VenueName {
            get {
                if (_VenueName == null)
                    _VenueName = CreateDescString (_ID_VenueName, _CL_VenueName, "VenueName", 64000);
                return _VenueName;
            }
        }

        /// <summary>This column contains the zipcode where the event is to be held.</summary>
        [ColumnDescriptor]
        public ExtCore_DescString ZipCode {
            get {
                if (_ZipCode == null)
                    _ZipCode = CreateDescString (_ID_ZipCode, _CL_ZipCode, "ZipCode", 64000);
                return _ZipCode;
            }
        }

        // note - these have to be virtual columns so as to be refreshed on demand.

        protected ExtCore_DescDecimal _ContribMinusExpense;
        protected ExtCore_DescDecimal _ContributionTotal;
        protected ExtCore_DescDecimal _ExpenseTotal;
        protected ExtCore_DescDecimal _OpenPledgeTotal;
        protected ExtCore_DescDecimal _OpenPledgeTotalPLUSContribTotal;
        protected ExtCore_DescInteger _AttendeeSummaryCount;
        protected ExtCore_DescInteger _TicketTotalQtySold;
        protected ExtCore_DescInteger _VenueSeatsSold;

        /// <summary>
        /// The same pairing holds for the virtual columns; for example, 47201 becomes "CL047201".
        /// </summary>
        public const int _ID_AttendeeSummaryCount            = 47201;
        public const int _ID_ContribMinusExpense             = 51418;
        public const int _ID_ContributionTotal               = 46154;
        public const int _ID_ExpenseTotal                    = 51417;
        public const int _ID_OpenPledgeTotal                 = 46155;
        public const int _ID_OpenPledgeTotalPLUSContribTotal = 48680;
        public const int _ID_TicketTotalQtySold              = 53123;
        public const int _ID_VenueSeatsSold                  = 52386;

        public const string _CL_AttendeeSummaryCount            = "CL047201";
        public const string _CL_ContribMinusExpense             = "CL051418";
        public const string _CL_ContributionTotal               = "CL046154";
        public const string _CL_ExpenseTotal                    = "CL051417";
        public const string _CL_OpenPledgeTotal                 = "CL046155";
        public const string _CL_OpenPledgeTotalPLUSContribTotal = "CL048680";
        public const string _CL_TicketTotalQtySold              = "CL053123";
        public const string _CL_VenueSeatsSold                  = "CL052386";

        /// <summary>Contributions minus expenses for the event</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContribMinusExpense {
            get {
                if (_ContribMinusExpense == null)
                    _ContribMinusExpense = CreateDescDecimal (_ID_ContribMinusExpense, _CL_ContribMinusExpense, "ContribMinusExpense", 2, GetDerivation_ContribMinusExpense);
                return _ContribMinusExpense;
            }
        }
        public string GetDerivation_ContribMinusExpense () {

            // Contributions minus expenses for a specific event

            string strDerivation;
            // Each of the two sums is wrapped in ISNULL(..., 0.0) because SQL SUM over no rows
            // yields NULL, and NULL minus anything is NULL. With contributions of 500.00 and no
            // matching expense rows, the result is 500.00 - 0.0 = 500.00. Without the wrapping,
            // that event would show NULL.
            string strWhere = StringFromRelation (context, "CL042407", "=", EventId);
            strDerivation = "(ISNULL" +
               " (" +
               "  (SELECT SUM (CL010666) FROM TB010611 WHERE " + strWhere + "), 0.0))" +
               "  ";
            // These are the same two sums that ContributionTotal and ExpenseTotal build, but
            // without the user filters those columns add. With a filter active, this value need
            // not equal ContributionTotal minus ExpenseTotal. Keep the table, column and relation
            // here in step with those two derivations.
            strWhere = StringFromRelation (context, "CL042410", "=", EventId);
            strDerivation = strDerivation + " - " +
            " (ISNULL" +
            "(" +
            "  (SELECT SUM (CL010980) FROM TB010978 WHERE " + strWhere + ") , 0.0))" +
             "";
            ExtCore_Util.SQLDerivationStringToTextFile_MarkOnly (context, strDerivation, ExtCore_Debug.GetSourceLoc ());
            return strDerivation;
        }

        /// <summary>Total contributions for the event</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotal {
            get {
                if (_ContributionTotal == null) {
                    _ContributionTotal = CreateDescDecimal (_ID_ContributionTotal, _CL_ContributionTotal, "ContributionTotal", 2, GetDerivation_ContributionTotal);
                    // With the user filter enabled, GetDerivation_ContributionTotal ANDs the
                    // contribution table's filter into the sum.
                    _ContributionTotal.SupportsUserFilter = true;
                }
              return _ContributionTotal;
            }
        }
        public string GetDerivation_ContributionTotal () {

            string strDerivation;
            string strWhere = "";
            strWhere = StringFromRelation (context, "CL042407", "=", EventId);
            TrlCore_SqlTable_Contribution contrib = new TrlCore_SqlTable_Contribution (context);
            // Reading ContributionTotal inside its own derivation relies on the derivation being
            // called only after the property has stored its descriptor. If it ran inside
            // CreateDescDecimal, the getter would re-enter with the field still null and recurse
            // without end.
            strWhere = StringFromAnd (context, strWhere, contrib.GetFilter (ContributionTotal));
            // The sum is not wrapped in ISNULL, so an event with no matching rows gets NULL here.
            // ContribMinusExpense and OpenPledgeTotalPLUSContribTotal count the same case as 0.0.
            strDerivation = "(SELECT SUM (CL010666) FROM TB010611 WHERE " + strWhere + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly (context, strDerivation, ExtCore_Debug.GetSourceLoc ());
            return strDerivation;
        }

        /// <summary>Includes expense invoice totals for a given event</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenseTotal {
            get {
                if (_ExpenseTotal == null) {
                    _ExpenseTotal = CreateDescDecimal (_ID_ExpenseTotal, _CL_ExpenseTotal, "ExpenseTotal", 2, GetDerivation_ExpenseTotal);
                    // With the user filter enabled, GetDerivation_ExpenseTotal ANDs the invoice
                    // table's filter into the sum.
                    _ExpenseTotal.SupportsUserFilter = true;
                }
                return _ExpenseTotal;
            }
        }
        public string GetDerivation_ExpenseTotal () {

            string strDerivation;
            string strWhere = StringFromRelation (context, "CL042410", "=", EventId);
            TrlCore_SqlTable_Invoice invoice = new TrlCore_SqlTable_Invoice (context);
            // Same rule as ContributionTotal: the invoice filter for this column is ANDed onto the
            // event relation. Reading ExpenseTotal here depends on the descriptor already being
            // stored when the derivation runs. With no matching rows, the unwrapped SUM gives
            // NULL.
            strWhere = StringFromAnd (context, strWhere, invoice.GetFilter (ExpenseTotal));
            strDerivation = "(SELECT SUM (CL010980) FROM TB010978 WHERE " + strWhere + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly (context, strDerivation, ExtCore_Debug.GetSourceLoc ());
            return strDerivation;
        }

        /// <summary>Open pledge total plus contribution total for the event</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OpenPledgeTotalPLUSContribTotal {
            get {
                if (_OpenPledgeTotalPLUSContribTotal == null)
                    _OpenPledgeTotalPLUSContribTotal = CreateDescDecimal (_ID_OpenPledgeTotalPLUSContribTotal, _CL_OpenPledgeTotalPLUSContribTotal, "OpenPledgeTotalPLUSContribTotal", 2, GetDerivation_OpenPldgPLUSTotalContrib);
                return _OpenPledgeTotalPLUSContribTotal;
            }
        }
        public string GetDerivation_OpenPldgPLUSTotalContrib () {

            string strDerivation;

            string strWhere = StringFromRelation (context, "CL044004", "=", EventId);
            string strFrom  = "INNER JOIN TB044001 ON CL043998 = CL044007";

            // The subtraction happens per row before summing. A row with 100, 30 and 10 in the
            // three columns adds 100 - 30 - 10 = 60. If any of the three is NULL in a row, that
            // row's difference is NULL and SUM leaves the row out. The INNER JOIN drops rows with
            // no partner in the joined table, so those rows never reach the sum.
            strDerivation =
              "(ISNULL((SELECT SUM (CL044056 - CL046023 - CL048923) FROM TB044002 " + strFrom +
              " WHERE " + strWhere + "),0.0))";

            strWhere = StringFromRelation (context, "CL042407", "=", EventId);

            // The contribution sum is added with its own ISNULL, so either part may be empty
            // without making the total NULL. For example, 60 open plus 500.00 contributed gives
            // 560.00, and an event with neither gives 0.0. No user filter is applied here, unlike
            // ContributionTotal.
            strDerivation = strDerivation +
              " + (ISNULL((SELECT SUM (CL010666) FROM TB010611 WHERE " + strWhere + "),0.0))";

            // Developer-only echo of the generated SQL. It runs only on the Windows platform with
            // the Developer flag set, and only when the folder exists. Each call appends the
            // source location, the SQL text and a blank separator to console.txt. When the folder
            // is absent nothing is written, and the returned derivation is the same either way.
            if (context.global.PlatformType == ExtCore_PlatformType.Desktop)
                if (context.global.Developer) {
                    string filePath = "c:\\temp\\TBZConsole";
                    if (Directory.Exists (filePath)) {
                        StreamWriter sw = new StreamWriter (filePath + "\\console.txt", true);
                        sw.WriteLine (ExtCore_Debug.GetSourceLoc ());
                        sw.WriteLine (strDerivation);
                        sw.WriteLine ("\r\n");
                        sw.Flush ();
                        sw.Close ();
                    }
                }
            return strDerivation;
        }

        /// <summary>Open pledge total for the event</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OpenPledgeTotal {
            get {
                if (_OpenPledgeTotal == null)
                    _OpenPledgeTotal = CreateDescDecimal (_ID_OpenPledgeTotal, _CL_OpenPledgeTotal, "OpenPledgeTotal", 2, GetDerivation_OpenPledgeTotal);
                return _OpenPledgeTotal;
            }
        }
        public string GetDerivation_OpenPledgeTotal () {

            string strDerivation;

            string strWhere = StringFromRelation (context, "CL044004", "=", EventId);
            string strFrom = "INNER JOIN TB044001 ON CL043998 = CL044007";
    
            // The expression is identical to the first half of
            // GetDerivation_OpenPldgPLUSTotalContrib. A change to the columns, join or relation
            // here must be made there too, or the two columns will disagree.
            strDerivation = 
              "(ISNULL((SELECT SUM (CL044056 - CL046023 - CL048923) FROM TB044002 " + strFrom + 
              " WHERE " + strWhere + "),0.0))";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly (context, strDerivation, ExtCore_Debug.GetSourceLoc ());
            return strDerivation;
        }

        /// <summary>Number of attendees for the event</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger AttendeeSummaryCount {
            get {
                if (_AttendeeSummaryCount == null) {
                    _AttendeeSummaryCount = CreateDescInteger (_ID_AttendeeSummaryCount, _CL_AttendeeSummaryCount, "AttendeeSummaryCount", GetDerivation_SummaryCount);
                    // This count may be summed across events, for example for a total at the foot
                    // of a list.
                    _AttendeeSummaryCount.IsSummable = true;
              }
              return _AttendeeSummaryCount;
            }
        }
        public string GetDerivation_SummaryCount () {

            string strDerivation;
            string strWhere = StringFromRelation (context, "CL011282", "=", EventId);
            // COUNT(*) is never NULL, so an event with no matching rows reports 0, not NULL. That
            // 0 still adds correctly when the column is summed.
            strDerivation = "(SELECT COUNT (*) FROM TB011278 WHERE " + strWhere + ")";
            return strDerivation;
        }

        /// <summary>Total quantity of tickets sold for the event</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger TicketTotalQtySold {
            get {
                if (_TicketTotalQtySold == null)
                    _TicketTotalQtySold = CreateDescInteger (_ID_TicketTotalQtySold, _CL_TicketTotalQtySold, "TicketTotalQtySold", GetDerivation_TicketQtySoldTotal);
              return _TicketTotalQtySold;
            }
        }
        public string GetDerivation_TicketQtySoldTotal () {

            string strDerivation;
            string strWhere;
            TrlCore_SqlTable_OrderLine orderline = new TrlCore_SqlTable_OrderLine (context);
            // The joins must come first. The relations below read orderline.sqlorder and
            // orderline.sqlproduct, and the FROM and join clauses are generated from those joins.
            orderline.Join_Order ();
            orderline.Join_Product ();
            strWhere = StringFromRelation (context, orderline.sqlorder.EventId, "=", EventId);
            // Only order lines whose product has ProductTypeId 49188 are counted. Quantities on
            // lines of any other product type are left out of the total.
            strWhere = StringFromRelationAnd (context, strWhere, orderline.sqlproduct.ProductTypeId, "=", 49188);   
        
            // ISNULL turns "no matching lines" into 0, and CONVERT makes the result an int to suit
            // the integer descriptor. A summed quantity above 2,147,483,647 makes the CONVERT fail
            // in SQL Server.
            strDerivation = "(CONVERT (int, (ISNULL((SELECT SUM (" + orderline.QuantityOrdered.SqlColName + ") " +
               orderline.GetSql_FromClause () + " " + orderline.SetSqlSelect_Table_Join () +
               " WHERE " + strWhere + "),0))))";
            ExtCore_Util.SQLDerivationStringToTextFile_MarkOnly (context, strDerivation, ExtCore_Debug.GetSourceLoc ());
            return strDerivation;
        }

        /// <summary>Calculates the number of seat sold for the event</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VenueSeatsSold {
            get {
                if (_VenueSeatsSold == null)
                    _VenueSeatsSold = CreateDescInteger (_ID_VenueSeatsSold, _CL_VenueSeatsSold, "VenueSeatsSold", GetDerivation_VenueSeatsSold);
                return _VenueSeatsSold;
            }
        }
        public string GetDerivation_VenueSeatsSold () {

            // Calculates the number of seat sold for the event

            string strWhere = StringFromRelation (context, "CL049102", "=", EventId);
            // Rows whose CL052264 is NULL are not counted, even when they carry this event's id.
            strWhere = StringFromNotNullAnd (context, strWhere, "CL052264");
            // COUNT(*) returns 0 for an event with no qualifying rows.
            return "(SELECT COUNT (*) FROM TB049098 WHERE " + strWhere + ")";
        }


    } // TrlCore_SqlTable_Event

} // Fenmedex
