/*
 * Declares the shared vocabulary of the ExtCore namespace: enums, string and integer constant
 * tables, interfaces and two event delegates, with no executable logic. Many enum members carry
 * explicit numbers, and several enums repeat the member values of WinForms, System.Drawing and
 * System.Diagnostics types, so an int cast carries a value between the two. Other code can compare
 * or store these numbers and strings, so renumbering or renaming a member can change behaviour
 * beyond this file. C# enums do not check casts, so an int with no declared member still converts
 * without error.
 */
namespace ExtCore
{
    /// <summary>
    /// Members are listed alphabetically, but their values form one unbroken run from 47992 up to
    /// 48091, one number per member and none repeated. Source order therefore differs from numeric
    /// order: Dateline_Standard_Time has the lowest value and Tonga_Standard_Time the highest.
    /// Sorting by value gives a different sequence from sorting by name.
    /// </summary>
    public enum ExtCore_Enum_TimeZone : int
    {
        Afghanistan_Standard_Time = 48056,
        Alaskan_Standard_Time = 47996,
        Arab_Standard_Time = 48047,
        Arabian_Standard_Time = 48050,
        Arabic_Standard_Time = 48045,
        Argentina_Standard_Time = 48017,
        Atlantic_Standard_Time = 48011,
        AUS_Central_Standard_Time = 48078,
        AUS_Eastern_Standard_Time = 48080,
        Azerbaijan_Standard_Time = 48051,
        Azores_Standard_Time = 48023,
        Bangladesh_Standard_Time = 48063,
        Canada_Central_Standard_Time = 48005,
        Cape_Verde_Standard_Time = 48024,
        Caucasus_Standard_Time = 48055,
        Cen_Australia_Standard_Time = 48077,
        Central_America_Standard_Time = 48002,
        Central_Asia_Standard_Time = 48062,
        Central_Brazilian_Standard_Time = 48012,
        Central_Europe_Standard_Time = 48030,
        Central_European_Standard_Time = 48032,
        Central_Pacific_Standard_Time = 48084,
        Central_Standard_Time = 48003,
        Central_Standard_Time_Mexico = 48004,
        China_Standard_Time = 48068,
        Dateline_Standard_Time = 47992,
        E_Africa_Standard_Time = 48048,
        E_Australia_Standard_Time = 48079,
        E_Europe_Standard_Time = 48044,
        E_South_America_Standard_Time = 48016,
        Eastern_Standard_Time = 48007,
        Egypt_Standard_Time = 48038,
        Ekaterinburg_Standard_Time = 48064,
        Fiji_Standard_Time = 48088,
        FLE_Standard_Time = 48041,
        Georgian_Standard_Time = 48054,
        GMT_Standard_Time = 48027,
        Greenland_Standard_Time = 48019,
        Greenwich_Standard_Time = 48028,
        GTB_Standard_Time = 48036,
        Hawaiian_Standard_Time = 47995,
        India_Standard_Time = 48059,
        Iran_Standard_Time = 48049,
        Israel_Standard_Time = 48043,
        Jordan_Standard_Time = 48035,
        Kaliningrad_Standard_Time = 48046,
        Kamchatka_Standard_Time = 48090,
        Korea_Standard_Time = 48076,
        Magadan_Standard_Time = 48089,
        Mauritius_Standard_Time = 48053,
        Mid_Atlantic_Standard_Time = 48022,
        Middle_East_Standard_Time = 48037,
        Montevideo_Standard_Time = 48020,
        Morocco_Standard_Time = 48025,
        Mountain_Standard_Time = 48001,
        Mountain_Standard_Time_Mexico = 48000,
        Myanmar_Standard_Time = 48065,
        N_Central_Asia_Standard_Time = 48067,
        Namibia_Standard_Time = 48034,
        Nepal_Standard_Time = 48061,
        New_Zealand_Standard_Time = 48086,
        Newfoundland_Standard_Time = 48015,
        North_Asia_East_Standard_Time = 48074,
        North_Asia_Standard_Time = 48069,
        Pacific_SA_Standard_Time = 48014,
        Pacific_Standard_Time = 47998,
        Pacific_Standard_Time_Mexico = 47997,
        Pakistan_Standard_Time = 48057,
        Paraguay_Standard_Time = 48010,
        Romance_Standard_Time = 48031,
        Russian_Standard_Time = 48052,
        SA_Eastern_Standard_Time = 48018,
        SA_Pacific_Standard_Time = 48006,
        SA_Western_Standard_Time = 48013,
        Samoa_Standard_Time = 47994,
        SE_Asia_Standard_Time = 48066,
        Singapore_Standard_Time = 48070,
        South_Africa_Standard_Time = 48040,
        Sri_Lanka_Standard_Time = 48060,
        Syria_Standard_Time = 48039,
        Taipei_Standard_Time = 48072,
        Tasmania_Standard_Time = 48082,
        Tokyo_Standard_Time = 48075,
        Tonga_Standard_Time = 48091,
        Turkey_Standard_Time = 48042,
        Ulaanbaatar_Standard_Time = 48073,
        US_Eastern_Standard_Time = 48008,
        US_Mountain_Standard_Time = 47999,
        UTC = 48026,
        UTC_Minus_02 = 48021,
        UTC_Minus_11 = 47993,
        UTC_Plus_12 = 48087,
        Venezuela_Standard_Time = 48009,
        Vladivostok_Standard_Time = 48085,
        W_Australia_Standard_Time = 48071,
        W_Central_Africa_Standard_Time = 48033,
        W_Europe_Standard_Time = 48029,
        West_Asia_Standard_Time = 48058,
        West_Pacific_Standard_Time = 48081,
        Yakutsk_Standard_Time = 48083,
    }
    /// <summary>
    /// Numeric order is Closed (53387), ShowCheckedOnly (53388), ShowAll (53389), so a numeric
    /// comparison does not follow the declared order.
    /// </summary>
    public enum ExtCore_Enum_TreeFolderOpenStatus : int
    {
        Closed = 53387,
        ShowAll = 53389,
        ShowCheckedOnly = 53388,
    }
    /// <summary>
    /// There is no zero member, so default(ExtCore_Enum_UpdateHeader_Operation) names no operation.
    /// Numerically the order is Create 1, Modify 2, Delete 3.
    /// </summary>
    public enum ExtCore_Enum_UpdateHeader_Operation : int
    {
        Create = 1,
        Delete = 3,
        Modify = 2,
    }
    /// <summary>
    /// Complete is 0, so an unassigned field or default(...) of this type reads as Complete rather
    /// than Processing.
    /// </summary>
    public enum ExtCore_Enum_UpdateTransaction_Status : int
    {
        Complete = 0,
        Processing = 2,
        RolledBack = 1,
    }
    /// <summary>
    /// List (53096) sorts below Details (53097), even though Details is declared first.
    /// </summary>
    public enum ExtCore_Enum_ViewType : int
    {
        Details = 53097,
        List = 53096,
    }
    /// <summary>
    /// This enum and ExtCore_Enum_YearLimitType share one consecutive run, 53129 to 53133, so no
    /// value appears in both. Both have an Explicit member, with 53130 here and 53131 there, so a
    /// cast by value between the two enums does not map Explicit to Explicit.
    /// </summary>
    public enum ExtCore_Enum_YearBaseType : int
    {
        Explicit = 53130,
        NumberYears = 53129,
    }
    public enum ExtCore_Enum_YearLimitType : int
    {
        CurrentPlusUpcomingYears = 53133,
        CurrentYear = 53132,
        Explicit = 53131,
    }
    /// <summary>
    /// Error (1) and Information (4) match the values of System.Diagnostics.EventLogEntryType, so a
    /// cast carries either one across. Casting 2 gives a value with no name here.
    /// </summary>
    public enum ExtCore_EventLogEntryType : int
    {
        Error = 1,
        Information = 4,
    }
    /// <summary>
    /// The three values run consecutively from 54108 to 54110 in the reverse of their declared
    /// order.
    /// </summary>
    public enum ExtCore_ExceptionType : int
    {
        Deadlock = 54110,
        ExecutionTimeout = 54109,
        SqlConnection = 54108,
    }
    public static class ExtCore_FolderNames
    {
        /// <summary>
        /// The folder names are code strings rather than display text, and code elsewhere may
        /// compare against these exact values.
        /// </summary>
        public const string AttributeFolders = "AR047890";
        public const string AttributeFolders_Donation = "AR050247";
        public const string AttributeFolders_SignupGroup = "AR050248";
    }
    /// <summary>
    /// Each _CL_ string is "CL" followed by the six-digit, zero-padded form of the _ID_ int with
    /// the same suffix. For example, _CL_AttributeID "CL043651" pairs with _ID_AttributeId 43651,
    /// and _CL_ColumnDescription "CL010913" pairs with _ID_ColumnDescription 10913. There are 43 of
    /// each, so adding or renumbering one entry means changing its partner to keep the digits in
    /// step.
    /// </summary>
    public static class ExtCore_Format
    {
        public const string _CL_AttributeID = "CL043651";
        public const string _CL_AttributeSubtype = "CL048627";
        public const string _CL_ChartDecimalPositions = "CL053358";
        public const string _CL_ChartShowCurrencySymbol = "CL053359";
        public const string _CL_ColumnDescription = "CL010913";
        public const string _CL_ColumnName = "CL043655";
        public const string _CL_ColumnNameInternal = "CL049842";
        public const string _CL_ColumnType = "CL043652";
        public const string _CL_DataGridViewColumn = "CL043964";
        public const string _CL_DataLabelFormat = "CL053357";
        public const string _CL_Derivation = "CL052759";
        public const string _CL_DescObj = "CL021146";
        public const string _CL_EditDerivation = "CL052762";
        public const string _CL_Filter = "CL049053";
        public const string _CL_FormatButton = "CL043648";
        public const string _CL_FormatCode = "CL010914";
        public const string _CL_FormatString = "CL043638";
        public const string _CL_Frozen = "CL043643";
        public const string _CL_GroupRelation = "CL043650";
        public const string _CL_GroupTableID = "CL043659";
        public const string _CL_Heading = "CL043617";
        public const string _CL_Quoted = "CL042371";
        public const string _CL_SeparatorNeeded = "CL052853";
        public const string _CL_ShowDataLabel = "CL053356";
        public const string _CL_Sort = "CL011086";
        public const string _CL_SubType = "CL043647";
        public const string _CL_Type = "CL043646";
        public const string _CL_Updatable = "CL043614";
        public const string _CL_Visible = "CL010917";
        public const string _CL_VisibleInChart = "CL053339";
        public const string _CL_Where = "CL049035";
        public const string _CL_WhereCommitteeID = "CL049032";
        public const string _CL_WhereDateFixed = "CL054007";
        public const string _CL_WhereDateFrom = "CL049030";
        public const string _CL_WhereDateSelection = "CL049934";
        public const string _CL_WhereDateTo = "CL049031";
        public const string _CL_WhereElectionID = "CL049033";
        public const string _CL_WhereEmailCampaignID = "CL051105";
        public const string _CL_WhereEventID = "CL049034";
        public const string _CL_WhereLicenseLength = "CL052869";
        public const string _CL_WhereSnapshot = "CL052856";
        public const string _CL_Width = "CL043615";
        public const string _CL_WordWrap = "CL052884";
        /// <summary>
        /// The integer half of each pair sometimes differs in case from its string partner, such as
        /// _ID_AttributeId against _CL_AttributeID and _ID_GroupTableId against _CL_GroupTableID,
        /// so searching by name must ignore case to find both halves.
        /// </summary>
        public const int _ID_AttributeId = 43651;
        public const int _ID_AttributeSubtype = 48627;
        public const int _ID_ChartDecimalPositions = 53358;
        public const int _ID_ChartShowCurrencySymbol = 53359;
        public const int _ID_ColumnDescription = 10913;
        public const int _ID_ColumnName = 43655;
        public const int _ID_ColumnNameInternal = 49842;
        public const int _ID_ColumnType = 43652;
        public const int _ID_DataGridViewColumn = 43964;
        public const int _ID_DataLabelFormat = 53357;
        public const int _ID_Derivation = 52759;
        public const int _ID_DescObj = 21146;
        public const int _ID_EditDerivation = 52762;
        public const int _ID_Filter = 49053;
        public const int _ID_FormatButton = 43648;
        public const int _ID_FormatCode = 10914;
        public const int _ID_FormatString = 43638;
        public const int _ID_Frozen = 43643;
        public const int _ID_GroupRelation = 43650;
        public const int _ID_GroupTableId = 43659;
        public const int _ID_Heading = 43617;
        public const int _ID_Quoted = 42371;
        public const int _ID_SeparatorNeeded = 52853;
        public const int _ID_ShowDataLabel = 53356;
        public const int _ID_Sort = 11086;
        public const int _ID_SubType = 43647;
        public const int _ID_Type = 43646;
        public const int _ID_Updatable = 43614;
        public const int _ID_Visible = 10917;
        public const int _ID_VisibleInChart = 53339;
        public const int _ID_Where = 49035;
        public const int _ID_WhereCommitteeId = 49032;
        public const int _ID_WhereDateFixed = 54007;
        public const int _ID_WhereDateFrom = 49030;
        public const int _ID_WhereDateSelection = 49934;
        public const int _ID_WhereDateTo = 49031;
        public const int _ID_WhereElectionId = 49033;
        public const int _ID_WhereEmailCampaignId = 51105;
        public const int _ID_WhereEventId = 49034;
        public const int _ID_WhereLicenseLength = 52869;
        public const int _ID_WhereSnapshot = 52856;
        public const int _ID_Width = 43615;
        public const int _ID_WordWrap = 52884;
    }
    /// <summary>
    /// The values are not consecutive. Column (43653) and Attribute (43654) are adjacent, while
    /// Button and History lie elsewhere.
    /// </summary>
    public enum ExtCore_FormatColumnType : int
    {
        Attribute = 43654,
        Button = 43698,
        Column = 43653,
        History = 51405,
    }
    /// <summary>
    /// ExtCore_IComboBox and ExtCore_ILabelControl each expose only Text, and ExtCore_IForm exposes
    /// only Enabled. This lets shared code read and set that one property without knowing which UI
    /// type stands behind it.
    /// </summary>
    public interface ExtCore_IComboBox
    {
        string Text { get; set; }
    }
    /// <summary>
    /// An implementer must supply a table, a connection and a row count, plus
    /// LaunchAsModalDialog_Core, which returns an ExtCore_DialogResult, and FreeResources. The
    /// interface itself sets no required order for calling these members.
    /// </summary>
    public interface ExtCore_ICompactSqlFill
    {
        ExtCore_SqlTable sqltable { get; set; }
        ExtCore_SqlConn sqlconn { get; set; }
        int RowsInSelection { get; set; }
        ExtCore_DialogResult LaunchAsModalDialog_Core();
        void FreeResources();
    }
    /// <summary>
    /// Exposes a grid through a System.Data.DataView, plus calls that filter rows, position or
    /// resize rows by index and prepare a summary grid in three separate steps. A caller chooses
    /// which of the refresh, size and calculate steps to invoke, since none of them calls another
    /// by contract.
    /// </summary>
    public interface ExtCore_IDataGridUnit
    {
        int CurrentRowIndex { get; }
        bool Enabled { get; set; }
        bool WordWrapActive { get; set; }
        System.Data.DataView dataview { get; set; }
        string CaptionText { get; set; }
        void Filter(string strFilter);
        void PositionRow(int intRow);
        void PositionRowByCurrentSqlTableRow();
        void PrepareSummaryGrid_Refresh();
        void PrepareSummaryGrid_Size();
        void PrepareSummaryGrid_Calculate();
        void Reset();
        void ResizeRow(int intRow);
        void SetCaptionWithCount(string strCaption);
    }
    public interface ExtCore_IForm
    {
        bool Enabled { get; set; }
    }
    public interface ExtCore_ILabelControl
    {
        string Text { get; set; }
    }
    /// <summary>
    /// Unlike ExtCore_ICompactSqlFill, LaunchAsModalDialog here returns nothing, and its release
    /// method is named as freeing the form container as well.
    /// </summary>
    public interface ExtCore_IPanelProcess
    {
        int RowsInSelection { get; set; }
        void LaunchAsModalDialog();
        void FreeResourcesIncludingFormContainer();
    }
    /// <summary>
    /// Progress is driven through setter methods (SetMaximum, SetValue, SetStep) and Step overloads
    /// rather than properties. Code written against ExtCore_IProgressBar therefore cannot take an
    /// ExtCore_IProgress, even though the two cover similar ground.
    /// </summary>
    public interface ExtCore_IProgress
    {
        bool CancelFlag { get; }
        void Initialize(string strText, int intMax);
        void Reset(int intMax);
        void SetMaximum(int intMax);
        void SetStep(int intStep);
        void SetText(string strText);
        void SetValue(int intValue);
        void Step();
        void Step(string strMessage);
    }
    /// <summary>
    /// ExtCore_IProgressBar and ExtCore_IProgressPanel declare exactly the same ten members, but
    /// they are separate types. An object is usable as both only if its class lists both
    /// interfaces.
    /// </summary>
    public interface ExtCore_IProgressBar
    {
        bool CancelFlag { get; }
        int Maximum { get; set; }
        int Minimum { get; set; }
        int Step { get; set; }
        string Text { get; set; }
        int Value { get; set; }
        void Initialize(string strText, int intMax);
        void Reset(int intMax);
        void PerformStep();
        void PerformStep(string strMessage);
    }
    /// <summary>
    /// This is the smallest of the progress interfaces: it has numeric range and stepping only,
    /// with no Text, CancelFlag, Initialize or Reset.
    /// </summary>
    public interface ExtCore_IProgressBarControl
    {
        int Maximum { get; set; }
        int Minimum { get; set; }
        int Step { get; set; }
        int Value { get; set; }
        void PerformStep();
    }
    /// <summary>
    /// Has the same members as ExtCore_IProgressBar except CancelFlag, so a caller holding only
    /// this interface cannot detect a cancel request.
    /// </summary>
    public interface ExtCore_IProgressBarControlSet
    {
        int Maximum { get; set; }
        int Minimum { get; set; }
        int Step { get; set; }
        string Text { get; set; }
        int Value { get; set; }
        void Initialize(string strText, int intMax);
        void Reset(int intMax);
        void PerformStep();
        void PerformStep(string strMessage);
    }
    /// <summary>
    /// Cancellation is exposed here as Cancel rather than the CancelFlag used by the other progress
    /// interfaces. GetControlSet_Overall hands out an ExtCore_ControlSet_Progress_Base, so the form
    /// and its control set are reached through separate objects.
    /// </summary>
    public interface ExtCore_IProgressForm
    {
        bool Cancel { get; }
        ExtCore_Enum_FormStartPosition StartPosition_Core { get; set; }
        void Close();
        ExtCore_ControlSet_Progress_Base GetControlSet_Overall();
        void LaunchAsModelessDialog();
        void Prepare();
    }
    public interface ExtCore_IProgressPanel
    {
        bool CancelFlag { get; }
        int Maximum { get; set; }
        int Minimum { get; set; }
        int Step { get; set; }
        string Text { get; set; }
        int Value { get; set; }
        void Initialize(string strText, int intMax);
        void Reset(int intMax);
        void PerformStep();
        void PerformStep(string strMessage);
    }
    /// <summary>
    /// One request object goes in and one response object comes back, and nothing else passes
    /// through the call.
    /// </summary>
    public interface ExtCore_Interface_CreditCard
    {
        ExtCore_Soap_AuthorizationResponse WebMethod_Process(ExtCore_Soap_AuthorizationRequest authorizationRequest);
    }
    /// <summary>
    /// Every method returns a bool. Each WebMethod_ call takes the customer id string first, then
    /// an int campaign, message or batch id, and the schedule methods add a System.DateTime last.
    /// SubmitJob takes the same string-then-int shape under different parameter names.
    /// </summary>
    public interface ExtCore_Interface_SendMail
    {
        bool WebMethod_Delete(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID);
        bool WebMethod_Reschedule(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID, System.DateTime WebMethodParam_dateScheduled);
        bool WebMethod_ScheduleMassEmail(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID, System.DateTime WebMethodParam_dateScheduled);
        bool WebMethod_SendEmailSingle(string WebMethodParam_strCustomerID, int WebMethodParam_intMessageID);
        bool WebMethod_SendEmailMass(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID);
        bool WebMethod_SendEmailBatch(string WebMethodParam_strCustomerID, int WebMethodParam_intBatchID);
        bool SubmitJob(string CustomerId, int JobId);
    }
    /// <summary>
    /// Follows the same string-id-first, bool-returning pattern as ExtCore_Interface_SendMail, but
    /// it has no batch or job method.
    /// </summary>
    public interface ExtCore_Interface_SendSMS
    {
        bool WebMethod_Delete(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID);
        bool WebMethod_Reschedule(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID, System.DateTime WebMethodParam_dateScheduled);
        bool WebMethod_ScheduleMassSms(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID, System.DateTime WebMethodParam_dateScheduled);
        bool WebMethod_SendSmsMass(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID);
        bool WebMethod_SendSmsSingle(string WebMethodParam_strCustomerID, int WebMethodParam_intMessageID);
    }
    /// <summary>
    /// Takes thirteen string parameters by position. Because all of them share one type, the
    /// compiler will not catch two swapped arguments, so a call site must follow the declared order
    /// exactly.
    /// </summary>
    public interface ExtCore_Interface_SoftwareSendErrors
    {
        bool WebMethod_SendError(string WebMethodParam_strCustomerID, string WebMethodParam_strUserName, string WebMethodParam_strApplication, string WebMethodParam_strVersion, string WebMethodParam_strMachineName, string WebMethodParam_strOperatingSystem, string WebMethodParam_strDatabase, string WebMethodParam_strMessage, string WebMethodParam_strSource, string WebMethodParam_strStackTrace, string WebMethodParam_strInnerException, string WebMethodParam_strTargetSite, string WebMethodParam_strAdditionalInfo);
    }
    public delegate void ExtCore_ItemCheckEventHandler(object objSender, ExtCore_ItemCheckEventArgs itemcheckeventargs);
    /// <summary>
    /// The values match those of System.Windows.Forms.MergeAction (Append 0, Insert 1, Replace 2,
    /// Remove 3, MatchOnly 4). Append is 0 and so is the default, and the declared order differs
    /// from the numeric order.
    /// </summary>
    public enum ExtCore_MergeAction : int
    {
        Append = 0,
        Insert = 1,
        MatchOnly = 4,
        Remove = 3,
        Replace = 2,
    }
    /// <summary>
    /// The values match System.Windows.Forms.MessageBoxButtons, from OK 0 through RetryCancel 5, so
    /// a direct int cast converts between the two.
    /// </summary>
    public enum ExtCore_MessageBoxButtons : int
    {
        AbortRetryIgnore = 2,
        OK = 0,
        OKCancel = 1,
        RetryCancel = 5,
        YesNo = 4,
        YesNoCancel = 3,
    }
    /// <summary>
    /// Uses the same 0, 256 and 512 values as System.Windows.Forms.MessageBoxDefaultButton, which
    /// lets these values be combined by addition with icon and option values without overlap.
    /// </summary>
    public enum ExtCore_MessageBoxDefaultButton : int
    {
        Button1 = 0,
        Button2 = 256,
        Button3 = 512,
    }
    /// <summary>
    /// Several names share one value: Error, Hand and Stop are all 16; Exclamation and Warning are
    /// both 48; Asterisk and Information are both 64. Comparing values cannot tell the aliases
    /// apart, and Enum.ToString on such a value may return any one of its names.
    /// </summary>
    public enum ExtCore_MessageBoxIcon : int
    {
        Asterisk = 64,
        Error = 16,
        Exclamation = 48,
        Hand = 16,
        Information = 64,
        None = 0,
        Question = 32,
        Stop = 16,
        Warning = 48,
    }
    /// <summary>
    /// Each non-zero value is a distinct single bit (131072, 524288, 1048576, 2097152). The enum
    /// has no Flags attribute, though, so ToString on a combined value such as 524288 + 1048576
    /// prints the number rather than a list of names.
    /// </summary>
    public enum ExtCore_MessageBoxOptions : int
    {
        DefaultDesktopOnly = 131072,
        None = 0,
        RightAlign = 524288,
        RtlReading = 1048576,
        ServiceNotification = 2097152,
    }
    public enum ExtCore_Orientation : int
    {
        Horizontal = 0,
        Vertical = 1,
    }
    /// <summary>
    /// DebitCard, CreditCard and PurchaseOrder are consecutive (49517 to 49519), while ACHCheck is
    /// 53099, so no single numeric range covers all four categories.
    /// </summary>
    public enum ExtCore_PaymentType_Category : int
    {
        ACHCheck = 53099,
        CreditCard = 49518,
        DebitCard = 49517,
        PurchaseOrder = 49519,
    }
    /// <summary>
    /// Values run 1 to 15 with no 0, so default(ExtCore_PlatformType) matches no platform.
    /// </summary>
    public enum ExtCore_PlatformType : int
    {
        BackgroundServices = 10,
        BackupServices = 11,
        /// <summary>
        /// Numeric order differs from declared order: Desktop is 1 and Mobile 2, while the members
        /// listed before them run from 7 to 11.
        /// </summary>
        BlazorServerApp = 9,
        Desktop = 1,
        HurricanePlugin = 7,
        IQ = 8,
        Mobile = 2,
        Monitor = 12,
        Security = 13,
        WebServer = 3,
        WebClient = 4,
        Scheduler = 6,
        SqlProc = 5,
        Extract = 14,
        AuxDB = 15,
    }
    /// <summary>
    /// These are stored procedure code names, not readable procedure text, so any call must pass
    /// the exact string.
    /// </summary>
    public static class ExtCore_ProcName
    {
        public const string BeginAuditTran = "PR043203";
        public const string CommitAuditTran = "PR043262";
        public const string Outlook_InsertAppointment = "PR044642";
    }
    /// <summary>
    /// Api is 0, so an unset field of this type reads as Api.
    /// </summary>
    public enum ExtCore_ProviderType : int
    {
        Api = 0,
        Sql = 1,
    }
    public delegate void ExtCore_QuestionEventHandler(object objSender, ExtCore_QuestionEventArgs questioneventargs);
    /// <summary>
    /// Success and OK are both 0, so the two compare equal, and Enum.ToString(0) may print either
    /// name.
    /// </summary>
    public enum ExtCore_ReturnCode : int
    {
        Success = 0,
        OK = 0,
        Cancel = 1,
        Failure = 2,
    }
    /// <summary>
    /// The values match System.Windows.Forms.RightToLeft (No 0, Yes 1, Inherit 2). Inherit is not
    /// the default, since default(...) is No.
    /// </summary>
    public enum ExtCore_RightToLeft : int
    {
        Inherit = 2,
        No = 0,
        Yes = 1,
    }
    /// <summary>
    /// Most codes are six-digit strings with leading zeros. They are kept as strings so those zeros
    /// survive comparison and storage. Internal and Temp ("1") do not follow the six-digit pattern,
    /// so code that checks length or parses the digits must allow for them.
    /// </summary>
    public static class ExtCore_Site
    {
        public const string RennoLor = "000526";
        public const string VelmeVan = "006474";
        public const string Daltelix = "023705";
        public const string Cyvetix = "016054";
        public const string Eltalor = "023790";
        public const string Zalmevan = "023623";
        public const string JalbeRio = "015669";
        public const string BeltaNex = "015576";
        public const string SolraVia = "015530";
        public const string Branoza = "000095";
        public const string MelvoVio = "015655";
        public const string ComputerS = "000185";
        public const string VELBEMEX = "023657";
        public const string Ixterix = "015672";
        public const string GarmeRio = "011458";
        public const string ZalbeRen = "009003";
        public const string Demo = "021063";
        public const string ValriTia = "000230";
        public const string CynoTro = "016012";
        public const string Obrovel = "000183";
        public const string Calvano = "023794";
        public const string Internal = "Internal";
        public const string IP = "009988";
        public const string TorneVo = "000681";
        public const string ZenraZo = "016112";
        public const string AlraTro = "006909";
        public const string BrasaTo = "015633";
        public const string DalteZa = "016257";
        public const string Galdaza = "023720";
        public const string MDU = "000799";
        public const string Talleria = "023758";
        public const string MYB = "023783";
        public const string ElvoTor = "001040";
        public const string New1 = "012476";
        public const string New2 = "015542";
        public const string New3 = "015543";
        public const string ZendaRa = "016057";
        public const string Tordadex = "023590";
        public const string PASS = "009735";
        public const string RalviRio = "015642";
        public const string Renbebex = "016045";
        public const string Mivitec = "000295";
        public const string PrineVex = "000344";
        public const string ZalveNor = "016234";
        public const string Obnetro = "000410";
        public const string Temp = "1";
        public const string FenveTro = "006992";
        public const string BravaBex = "000929";
        public const string Welberix = "023723";
    }
    /// <summary>
    /// The values match System.Windows.Forms.SortOrder. None is 0 and is therefore the default.
    /// </summary>
    public enum ExtCore_SortOrder : int
    {
        Ascending = 1,
        Descending = 2,
        None = 0,
    }
    /// <summary>
    /// Numbering starts at 1, so default(ExtCore_SqlTypes) matches no database kind.
    /// </summary>
    public enum ExtCore_SqlTypes : int
    {
        SqlTypes_SqlServer = 1,
        SqlTypes_Access = 2,
        SqlTypes_Other = 3,
        SqlTypes_DBF = 4,
        SqlTypes_Access2007 = 5,
    }
    /// <summary>
    /// Many names here also appear in ExtCore_TableIds, but with different numbers; for example,
    /// Application is 16064 here and 53531 there. A value from one enum must never be cast into the
    /// other. Some shared concepts are also spelled differently, such as KB_Article here against
    /// KBArticle there.
    /// </summary>
    public enum ExtCore_TableClassIds : int
    {
        Application = 16064,
        ApplicationSecurityType = 16066,
        ClientAddress = 15147,
        ConnectionAudit = 15135,
        CreditCardProvider = 6150,
        Dashboard = 13215,
        DashboardLayout = 15642,
        FavoriteSearch = 13273,
        FormatDefault = 15400,
        FormatDetail = 12754,
        FormatHeader = 12753,
        KB_Article = 9128,
        KB_ArticleCategory = 9127,
        KB_Category = 9125,
        MetaDatabase = 13302,
        MetaDatabaseStatus = 14342,
        MetaTable = 13347,
        MetricColumn = 14965,
        MetricCrossTab = 15551,
        MetricDefault = 15548,
        MetricHeader = 14964,
        MetricInfo = 14966,
        MetricPeriod = 14963,
        MetricPeriodGroup = 15527,
        MetricPeriodHeader_notused = 14962,
        PaymentType = 14820,
        Pivot = 13984,
        Platform = 16067,
        Registry = 8351,
        ReportPreference = 15659,
        SysColumns = 13343,
        SysColumnsSQL2000 = 6134,
        SysIndexes = 14025,
        SysMemoryCacheCounters = 14736,
        SysObjects = 6133,
        SysRoutines = 15077,
        SysTableConstraints = 14461,
        SysTables = 13342,
        SysTriggers = 14473,
        TimeZone = 14468,
        TreePreference = 15800,
        TreeState = 15821,
        UpdateDetail = 12637,
        UpdateHeader = 12636,
        UpdateTransaction = 12635,
        User = 10312,
        UserAttribute = 8354,
        UserAttributeAssignment = 13482,
        UserSession = 6377,
        WindowPreference = 15416,
    }
    /// <summary>
    /// These ids are a separate number space from ExtCore_TableClassIds. Names with suffixes, such
    /// as User_Creator, User_Owner and TimeZone_Committee, carry their own values, distinct from
    /// the base User and TimeZone entries.
    /// </summary>
    public enum ExtCore_TableIds : int
    {
        Application = 53531,
        BimElem = 9094,
        BimFunc = 9054,
        BimHelp = 9749,
        BimInclude = 9757,
        BimMssg = 6103,
        BimNote = 9753,
        BimSyml = 9110,
        BimType = 9072,
        ClientAddress = 50594,
        ConnectionAudit = 50571,
        CreditCardProvider = 43135,
        Dashboard = 7618,
        DashboardLayout = 53104,
        DialogPreference = 53091,
        DeveloperApplication = 57552,
        FavoriteSearch = 6069,
        FormatDefault = 51480,
        FormatDetail = 43619,
        FormatHeader = 43618,
        GridColumn = 22114,
        KBArticle = 43937,
        KBCategory = 43938,
        KBCategoryArticle = 43939,
        LogType = 44299,
        MetaDatabase = 8435,
        MetaDatabaseStatus = 47097,
        MetaTable = 8461,
        MetricColumn = 49980,
        MetricDefault = 52807,
        MetricHeader = 49981,
        MetricInfo = 49997,
        MetricPeriod = 49967,
        MetricPeriodGroup = 52639,
        PaymentType = 49513,
        PeriodHeader = 49966,
        Pivot = 45972,
        Platform = 53569,
        Registry = 10838,
        ReportPreference = 53141,
        SecurityType = 53561,
        Skel = 10003,
        SysCheckConstraints = 8420,
        SysColumns = 8438,
        SysColumnsSQL2000 = 5740,
        SysIndexes = 46152,
        SysMemoryCacheCounters = 49021,
        SysObjects = 5736,
        SysRoutines = 50298,
        SysTableConstraints = 8422,
        SysTables = 8423,
        SysTriggers = 48121,
        TimeZone = 47986,
        TimeZone_Committee = 52537,
        UpdateDetail = 43146,
        UpdateHeader = 43167,
        UpdateTransaction = 43145,
        User = 42562,
        User_Creator = 6064,
        User_Owner = 6058,
        UserAttribute = 9167,
        UserAttributeAssignment = 9166,
        UserSession = 43144,
        UserSessionToken = 54021,
        UserSessionType = 57545,
        WindowPreference = 51546,
    }
    /// <summary>
    /// Html is 3, the same as System.Windows.Forms.TextDataFormat.Html, so a cast carries it
    /// across.
    /// </summary>
    public enum ExtCore_TextDataFormat : int
    {
        Html = 3,
    }
    /// <summary>
    /// The three values match System.Drawing.Text.TextRenderingHint. Values 0 to 2 exist there but
    /// have no name here.
    /// </summary>
    public enum ExtCore_TextRenderingHint : int
    {
        AntiAlias = 4,
        AntiAliasGridFit = 3,
        ClearTypeGridFit = 5,
    }
    /// <summary>
    /// Backspace is 8, the ASCII code of the backspace control character, which allows a comparison
    /// against a key character cast to int.
    /// </summary>
    public enum ExtCore_Ascii : int
    {
        Backspace = 8,
    }
    /// <summary>
    /// Two members share the value 17, so a lookup from the number back to a name cannot tell which
    /// of the two was meant. Values range from 1 up to the five-digit range.
    /// </summary>
    public enum ExtCore_UserId : int
    {
        Barb = 10,
        Beth = 1,
        Brian = 3,
        Selmevo = 42557,
        Chad = 43697,
        Dan = 47701,
        Dave = 4,
        Miteren = 11,
        Renvirel = 43288,
        Gale = 12,
        Herb = 8,
        James = 59867,
        TorvoNia = 42847,
        Jane = 50453,
        Jim = 5,
        Jalmera = 48883,
        DalnoVio = 18,
        Seldador = 50107,
        Alvivio = 53019,
        Pellazo = 13,
        Mark = 43955,
        Master = 10839,
        Teldaza = 17,
        Mike = 14,
        Neal = 9,
        Lanvovan = 42844,
        Evtator = 2,
        Rich = 6,
        Lorveza = 15,
        Sue = 47672,
        Tim = 16,
        Tom = 17,
        Unassigned = 7,
    }
    /// <summary>
    /// The values match System.Windows.Forms.View, from LargeIcon 0 through Tile 4.
    /// </summary>
    public enum ExtCore_View : int
    {
        Details = 1,
        LargeIcon = 0,
        List = 3,
        SmallIcon = 2,
        Tile = 4,
    }
    /// <summary>
    /// The values match Tile (0) and TileFlipX (1) in System.Drawing.Drawing2D.WrapMode, so a cast
    /// carries them across.
    /// </summary>
    public enum ExtCore_WrapMode : int
    {
        Tile = 0,
        TileFlipX = 1,
    }
    /// <summary>
    /// None is 0 and is therefore the default, which leaves an unassigned column as None rather
    /// than Basic.
    /// </summary>
    public enum ImportColumnType : int
    {
        None = 0,
        Basic = 1,
        Builder = 2,
        Compound = 3,
    }
    /// <summary>
    /// Numbering starts at 1, so default(SqlConnectionType) matches none of the three connection
    /// kinds.
    /// </summary>
    public enum SqlConnectionType : int
    {
        Primary = 1,
        Dynamic = 2,
        SqlProc = 3,
    }
    /// <summary>
    /// NotSet is 0, so an unassigned usage reads as NotSet rather than Interactive.
    /// </summary>
    public enum SqlConnectionUsage : int
    {
        NotSet = 0,
        Interactive = 1,
        Bulk = 2,
    }
    /// <summary>
    /// CreateDescriptors (1) and SelectAll (2) are separate bits, but the enum has no Flags
    /// attribute. Combining them gives 3, which has no name and prints as the number.
    /// </summary>
    public enum SqlOptions : int
    {
        None = 0,
        CreateDescriptors = 1,
        SelectAll = 2,
    }
    /// <summary>
    /// NotSet is -1 and OK is 0, so default(SqlResult), or any unassigned field, reads as OK rather
    /// than NotSet. Any code that must detect an unset result has to assign NotSet explicitly.
    /// </summary>
    public enum SqlResult : int
    {
        NotSet = -1,
        OK = 0,
        Cancel = 1,
        NotFound = 2,
        Fail = 3,
        SqlConnNotOpen = 4,
        DeadlockDetection = 5,
    }
}
