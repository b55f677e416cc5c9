/*
 * Declares shared enumerations, string and bool constants, and delegate types for the ExtCore
 * namespace, with no executable logic of its own. Several ExtCore_ enums repeat member for member
 * the values of the matching Windows Forms or System.Drawing.Drawing2D enums, so a cast through
 * int between the two keeps the meaning. Most other enums carry large stored codes whose numeric
 * order follows neither the declaration order nor the meaning. Many enums have no member equal to
 * 0, so a default-initialized field of such a type holds an unnamed value that Enum.IsDefined
 * rejects. Delegates with identical parameter lists are still distinct types, and one cannot be
 * assigned to another without wrapping.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml;
using System.Threading;
using System.Threading.Tasks;

using System.Drawing;

namespace ExtCore
{
    /// <summary>
    /// Numbering starts at 1, so default(AndOr) is 0 and matches neither member; a field left
    /// unassigned is neither And nor Or.
    /// </summary>
    public enum AndOr
    {
        And = 1,
        Or = 2
    }
    /// <summary>
    /// False is 0 and True is 1, so (Conditional)Convert.ToInt32(flag) turns a bool into the
    /// matching member, and the default value of the type is False.
    /// </summary>
    public enum Conditional
    {
        False = 0,
        True = 1
    }
    public static class ConstantStrings
    {
        /// <summary>
        /// A const string is copied into every assembly that uses it at compile time, so a changed
        /// value reaches other assemblies only after they are rebuilt; comparison with == is
        /// ordinal, so every character, including the leading '|', must match exactly.
        /// </summary>
        public const string ConditionalApprovalAuthorizeNet = "|253 conditiional";
    }
    /// <summary>
    /// No member is 0, so an unset DeleteType is neither Logical nor Physical, and a switch over it
    /// falls to its default branch.
    /// </summary>
    public enum DeleteType
    {
        Logical = 1,
        Physical = 2
    }

    /// <summary>
    /// Values equal those of System.Windows.Forms.DialogResult, None = 0 through No = 7, so casting
    /// through int converts either way; None is also the default value.
    /// </summary>
    public enum ExtCore_DialogResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }

    /// <summary>
    /// The four sides are distinct bits (Top 1, Bottom 2, Left 4, Right 8), matching
    /// System.Windows.Forms.AnchorStyles, so they combine with |: Top | Left is 5. The type has no
    /// [Flags] attribute, so ToString on such a combination prints the number 5 rather than member
    /// names.
    /// </summary>
    public enum ExtCore_AnchorStyles
    {
        None = 0,
        Left = 4,
        Top = 1,
        Right = 8,
        Bottom = 2,
    }

    public enum ExtCore_Appearance
    {
        Normal = 0,
        Button = 1,
    }

    public enum ExtCore_AutoCompleteMode
    {
        None = 0,
        Suggest = 1,
        Append = 2,
        SuggestAppend = 3,
    }

    /// <summary>
    /// The low members are bits that combine: AllUrl 6 is HistoryList 2 | RecentlyUsedList 4, and
    /// AllSystemSources 7 adds FileSystem 1. The values 32, 64, 128 and 256 stand alone, and None
    /// is 128 rather than 0, so default(ExtCore_AutoCompleteSource) is not None. The numbers match
    /// System.Windows.Forms.AutoCompleteSource.
    /// </summary>
    public enum ExtCore_AutoCompleteSource
    {
        AllSystemSources = 7,
        AllUrl = 6,
        CustomSource = 64,
        FileSystem = 1,
        FileSystemDirectories = 32,
        HistoryList = 2,
        ListItems = 256,
        None = 128,
        RecentlyUsedList = 4,
    }

    public enum ExtCore_AutoScaleMode
    {
        None = 0,
        Font = 1,
        Dpi = 2,
        Inherit = 3,
    }

    /// <summary>
    /// Composite styles are bitwise unions of an outer and an inner part: Raised 5 = RaisedOuter 1
    /// | RaisedInner 4, Sunken 10 = SunkenOuter 2 | SunkenInner 8, Etched 6 = SunkenOuter 2 |
    /// RaisedInner 4, and Bump 9 = RaisedOuter 1 | SunkenInner 8. The numbers match
    /// System.Windows.Forms.Border3DStyle, and no member is 0.
    /// </summary>
    public enum ExtCore_Border3DStyle
    {
        Adjust = 8192,
        Bump = 9,
        Etched = 6,
        Flat = 16394,
        Raised = 5,
        RaisedInner = 4,
        RaisedOuter = 1,
        Sunken = 10,
        SunkenInner = 8,
        SunkenOuter = 2,
    }

    public enum ExtCore_BorderStyle
    {
        None = 0,
        FixedSingle = 1,
        Fixed3D = 2,
    }

    public delegate void ExtCore_CancelEventHandler(Object objSender, ExtCore_CancelEventArgs canceleventargs);

    public enum ExtCore_CharacterCasing
    {
        Normal = 0,
        Upper = 1,
        Lower = 2,
    }

    public enum ExtCore_CheckState
    {
        Unchecked = 0,
        Checked = 1,
        Indeterminate = 2,
    }

    /// <summary>
    /// Values match System.Windows.Forms.CloseReason, None = 0 through ApplicationExitCall = 6, so
    /// None is the default and a cast carries the reason across.
    /// </summary>
    public enum ExtCore_CloseReason
    {
        None = 0,
        WindowsShutDown = 1,
        MdiFormClosing = 2,
        UserClosing = 3,
        TaskManagerClosing = 4,
        FormOwnerClosing = 5,
        ApplicationExitCall = 6,
    }

    /// <summary>
    /// Each member's value is its bit depth, 24 or 32, so (int)depth gives the bits per pixel
    /// directly; the default value 0 is no member.
    /// </summary>
    public enum ExtCore_ColorDepth
    {
        Depth24Bit = 24,
        Depth32Bit = 32,
    }

    public delegate void ExtCore_ColumnClickEventHandler(Object objSender, ExtCore_ColumnClickEventArgs columnclickeventargs);

    /// <summary>
    /// Both fields are compile-time bool constants, so the compiler folds them into each use, and
    /// an if on either becomes unconditional.
    /// </summary>
    public static class ExtCore_Correct
    {
        public const bool True = true;
        public const bool False = false;
    }

    /// <summary>
    /// Member values match System.Drawing.Drawing2D.DashStyle, Solid 0 through Custom 5, so a cast
    /// converts to the GDI+ type used by pens.
    /// </summary>
    public enum ExtCore_DashStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5,
    }

    public enum ExtCore_DateOption
    {
        None = 0,
        ConvertLocalToUtc = 2, //  Date and time convert to Universal time. Equivalent to: DateTime.Kind=DateTimeKind.Local;  DateTime.ToUniversalTime();  Inactive if coded in a SQL program (..._repl:#1 macro will be used instead)
    }

    public delegate void ExtCore_DateRangeEventHandler(Object objSender, ExtCore_DateRangeEventArgs daterangeeventargs);

    public delegate void ExtCore_Delegate_Bool(bool flgValue);

    /// <summary>
    /// Handlers receive the cell as row and column indices plus the new value;
    /// ExtCore_Delegate_BoolChanged_Include passes the DataRow itself in place of the row index.
    /// </summary>
    public delegate void ExtCore_Delegate_BoolChanged(int intRow, int intCol, bool flgValue);

    public delegate void ExtCore_Delegate_BoolChanged_Include(System.Data.DataRow datarow, int intCol, bool flgValue);

    public delegate void ExtCore_Delegate_Context(ExtCore_Context context);

    public delegate void ExtCore_Delegate_CreateProcedures(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn);

    public delegate void ExtCore_Delegate_CurrentRowChanged(int intRow);

    public delegate string ExtCore_Delegate_DataRow(System.Data.DataRow datarow);

    public delegate void ExtCore_Delegate_DecimalChanged(int intRow, int intCol, decimal decWork);

    public delegate void ExtCore_Delegate_Display(Object objContext, string strMessage);

    public delegate void ExtCore_Delegate_EmailSent(ExtCore_ArrayList arraylistTo, ExtCore_ArrayList arraylistCC, string strSubject, string strBody);

    public delegate void ExtCore_Delegate_Exception(System.Exception exception);

    /// <summary>
    /// When several handlers are combined into one multicast instance, invoking it runs them all in
    /// order and returns only the last handler's bool, dropping the earlier results; the same holds
    /// for every value-returning delegate declared here.
    /// </summary>
    public delegate bool ExtCore_Delegate_FavoriteInUse(ExtCore_SqlTable_FavoriteSearch sqlfavoritesearch);
    /* objValue will be string for datetime columns, int for integers, decimal for decimal and objValue.ToString for strings */

    public delegate bool ExtCore_Delegate_Filter(Object objValue);

    public delegate bool ExtCore_Delegate_FilterDescriptor(ExtCore_SqlTable sqltable, ExtCore_DescObj descobj);

    public delegate void ExtCore_Delegate_FormatFilter(ExtCore_DataTable datatable, System.Data.DataRow datarow);

    public delegate ExtCore_SqlDatabase ExtCore_Delegate_GetDatabaseObject(ExtCore_SqlTypes sqltype, string strDataSource, string strDatabase);

    public delegate string ExtCore_Delegate_GetDerivation();

    public delegate string ExtCore_Delegate_GetDerivationAdditional(ExtCore_DescObj descobj);

    public delegate string ExtCore_Delegate_GetDetailText(ExtCore_DataRecord datarecord);

    public delegate string ExtCore_Delegate_GetDisplayText(ExtCore_DataRecord datarecord);

    public delegate ExtCore_DataList ExtCore_Delegate_GetList();

    /// <summary>
    /// A handler must assign both out parameters on every path before it returns, or it does not
    /// compile; with several handlers combined, the caller sees the values written by the last one.
    /// </summary>
    public delegate void ExtCore_Delegate_GetLogonCredentials(ExtCore_Context context, out string strUser, out string strPassword);

    public delegate int ExtCore_Delegate_GetPropertyType();

    public delegate Object ExtCore_Delegate_GetSearch();

    public delegate ExtCore_ICompactSqlFill ExtCore_Delegate_ICompactSqlFill(ExtCore_Context context, Object objOwner);

    public delegate ExtCore_IProgressForm ExtCore_Delegate_IProgressForm(ExtCore_Context context, Object objOwner);

    public delegate void ExtCore_Delegate_Integer(int intValue);

    /// <summary>
    /// ExtCore_Delegate_IsAttributeDeletable, ExtCore_Delegate_IsAttributeDisabled and
    /// ExtCore_Delegate_IsAttributeInUse share one signature, context and attribute id to bool, but
    /// are three separate types, so one method can serve all three only through a separate instance
    /// of each.
    /// </summary>
    public delegate bool ExtCore_Delegate_IsAttributeDeletable(ExtCore_Context context, int intAttributeID);

    public delegate bool ExtCore_Delegate_IsAttributeDisabled(ExtCore_Context context, int intAttributeID);

    public delegate bool ExtCore_Delegate_IsAttributeInUse(ExtCore_Context context, int intAttributeID);

    public delegate void ExtCore_Delegate_LoadMenu(ExtCore_SqlConn sqlconn, int intParentID);

    /// <summary>
    /// Returns Task&lt;int&gt;, so a handler can be an async method returning int; invoking the
    /// delegate starts the work, the result is available only once the task completes, and an
    /// exception inside an async handler is stored in the task rather than thrown at the call.
    /// </summary>
    public delegate Task<int> ExtCore_Delegate_Logon();

    public delegate int ExtCore_Delegate_MessageBox(Object objContext, string strCaption, string strValue);

    /// <summary>
    /// Same signature as ExtCore_Delegate_MessageBox, yet a distinct type, so an instance of one
    /// cannot be passed where the other is expected.
    /// </summary>
    public delegate int ExtCore_Delegate_MessageBox_Show(Object objContext, string strCaption, string strValue);

    /// <summary>
    /// Unlike the Decimal and Int variants below, this one receives no dateBase or dateLimit; all
    /// three take the same transaction date type, period type, year, month and quarter.
    /// </summary>
    public delegate DateTime ExtCore_Delegate_MetricCalc_ReturnDateTime(ExtCore_DescDateTime datetimeTransaction, int intPeriodType, int intYear, int intMonth, int intQuarter);

    public delegate decimal ExtCore_Delegate_MetricCalc_ReturnDecimal(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter);

    public delegate int ExtCore_Delegate_MetricCalc_ReturnInt(ExtCore_DescDateTime datetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter);

    public delegate int ExtCore_Delegate_MoveAttribute(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intParentAttributeId, int intAttributeID);

    public delegate void ExtCore_Delegate_NoParms();

    /// <summary>
    /// Same shape as ExtCore_Delegate_Logon, Task&lt;int&gt; with no arguments, but a separate
    /// type.
    /// </summary>
    public delegate Task<int> ExtCore_Delegate_NoParmsAsync();


    public delegate ExtCore_ArrayList ExtCore_Delegate_NoParms_ReturnArrayList();

    public delegate bool ExtCore_Delegate_NoParms_ReturnBool();

    /// <summary>
    /// Identical in signature to ExtCore_Delegate_NoParms_ReturnBool; the two remain distinct types
    /// and do not convert into each other.
    /// </summary>
    public delegate bool ExtCore_Delegate_NoParms_ReturnBoolxxx();

    public delegate byte[] ExtCore_Delegate_NoParms_ReturnByteArray();

    /// <summary>
    /// Size is the System.Drawing struct and is returned by value, so a handler cannot return null.
    /// </summary>
    public delegate Size ExtCore_Delegate_NoParms_ReturnSize();

    public delegate string ExtCore_Delegate_NoParms_ReturnString();

    public delegate void ExtCore_Delegate_Object(Object objValue);

    public delegate void ExtCore_Delegate_ObjectValueChanged(int intRow, int intCol, Object objWork);

    public delegate void ExtCore_Delegate_ObjectWithContext(ExtCore_Context context, Object objValue);

    /// <summary>
    /// The OpenExisting delegates differ only in how the record is identified: row plus int id,
    /// int, long, object, string, or row plus two ints; each is its own type, so the caller must
    /// pick the one that matches its key.
    /// </summary>
    public delegate void ExtCore_Delegate_OpenExisting(int intRow, int intId);

    public delegate void ExtCore_Delegate_OpenExisting_Integer(int intId);

    public delegate void ExtCore_Delegate_OpenExisting_Long(long longId);

    public delegate void ExtCore_Delegate_OpenExisting_Object(Object objWork);

    public delegate void ExtCore_Delegate_OpenExisting_String(string strId);

    public delegate void ExtCore_Delegate_OpenExisting_TwoIntegers(int intRow, int intId, int intId2);

    /// <summary>
    /// A handler answers with one of the ExtCore_DialogResult values declared above, None through
    /// No.
    /// </summary>
    public delegate ExtCore_DialogResult ExtCore_Delegate_OpeningRecord();

    public delegate bool ExtCore_Delegate_PendingCheckAll(int intCount);

    public delegate void ExtCore_Delegate_PerformStep(int intStep);

    /// <summary>
    /// Same signature as ExtCore_Delegate_Exception, but a separate type.
    /// </summary>
    public delegate void ExtCore_Delegate_ProcessException(System.Exception exception);

    public delegate void ExtCore_Delegate_PropertiesSelected(int intAttributeID);

    /// <summary>
    /// Same parameter list as ExtCore_Delegate_CreateProcedures, yet a distinct type: one method
    /// fits both, but an instance of one cannot be assigned to the other without wrapping.
    /// </summary>
    public delegate void ExtCore_Delegate_Reconnect(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn);

    /// <summary>
    /// RecordCreated, RecordDeleted and RecordUpdated share one signature, a connection, the
    /// calling table and a second table, and are three separate types.
    /// </summary>
    public delegate void ExtCore_Delegate_RecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableCaller, ExtCore_SqlTable sqltable);
    public delegate void ExtCore_Delegate_RecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableCaller, ExtCore_SqlTable sqltable);

    public delegate void ExtCore_Delegate_RecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableCaller, ExtCore_SqlTable sqltable);

    public delegate string ExtCore_Delegate_ReplaceString(string strValue);

    public delegate bool ExtCore_Delegate_RowOKToProcess(ExtCore_SqlTable sqltable);

    public delegate void ExtCore_Delegate_Search(Object objSearch);

    public delegate void ExtCore_Delegate_SetText(string strValue);
    public delegate Task<int> ExtCore_Delegate_SpeechCommand(ExtCore_SpeechContext speechcontext, ExtCore_SpeechSentence speechsentence);

    /// <summary>
    /// The asynchronous transaction delegates mirror the synchronous pair below: the Independent
    /// form receives an ExtCore_SqlConn and the Nested form receives nothing, and both report a
    /// SqlResult, wrapped here in a Task.
    /// </summary>
    public delegate Task<SqlResult> ExtCore_Delegate_SqlAsyncTransaction_Independent(ExtCore_SqlConn sqlconn);

    public delegate Task<SqlResult> ExtCore_Delegate_SqlAsyncTransaction_Nested();

    public delegate void ExtCore_Delegate_SqlBuilder();

    public delegate void ExtCore_Delegate_SqlConn(ExtCore_SqlConn sqlconn);

    public delegate void ExtCore_Delegate_SqlConn_Key(ExtCore_SqlConn sqlconn, int intKey);

    public delegate void ExtCore_Delegate_SqlTable(ExtCore_SqlTable sqltable);

    public delegate SqlResult ExtCore_Delegate_SqlTransaction_Independent(ExtCore_SqlConn sqlconn);

    public delegate SqlResult ExtCore_Delegate_SqlTransaction_Nested();

    public delegate void ExtCore_Delegate_String(string strValue);

    public delegate void ExtCore_Delegate_StringIntegerBool(string strValue, int intValue, bool flgValue);

    public delegate void ExtCore_Delegate_StringString(string strValue1, string strValue2);

    /// <summary>
    /// Returns IEnumerable&lt;string&gt;, so a handler written with yield return runs lazily: its
    /// body executes only as the caller enumerates, and again on each new enumeration.
    /// </summary>
    public delegate IEnumerable<string> ExtCore_Delegate_StringString_ReturnEnumerable(string strValue1, string strValue2);

    public delegate string ExtCore_Delegate_StringUpdate(string strUrl);

    public delegate bool ExtCore_Delegate_String_ReturnBool(string strValue);

    /// <summary>
    /// The returned StreamReader here, like the StreamWriter below, holds an open stream, so the
    /// code receiving it is responsible for disposing it to release the underlying file or stream.
    /// </summary>
    public delegate StreamReader ExtCore_Delegate_String_ReturnStreamReader(string strValue);

    public delegate StreamWriter ExtCore_Delegate_String_ReturnStreamWriter(string strValue);

    public delegate string ExtCore_Delegate_String_ReturnString(string strValue);

    public delegate void ExtCore_Delegate_TableUpdated(ExtCore_SqlConn sqlconn);

    public delegate void ExtCore_Delegate_TextChanged(int intRow, int intCol, string strText);

    public delegate string ExtCore_Delegate_TranslateDecimal(decimal decWork);

    public delegate string ExtCore_Delegate_TranslateInteger(int intWork);

    public delegate string ExtCore_Delegate_TranslateInteger_withDatabase(ExtCore_SqlDatabase sqldatabase, int intWork);

    public delegate string ExtCore_Delegate_TranslateLong(long longWork);

    public delegate string ExtCore_Delegate_TranslateString(string strCode);

    public delegate int ExtCore_Delegate_VerifyIntent(Object objContext, string strValue);

    /// <summary>
    /// The event log type is a plain int, so no compile-time check limits it to any set of values.
    /// </summary>
    public delegate void ExtCore_Delegate_WriteEventLog(string strSourceLoc, string strMessage, int intEventLogType);

    /// <summary>
    /// Numbered from 1, so the default value 0 is no device type.
    /// </summary>
    public enum ExtCore_DeviceType
    {
        Phone = 1,
        Tablet = 2,
        Desktop = 3,
    }
    /// <summary>
    /// The statuses are plain strings rather than enum members, so they compare by ordinal string
    /// equality, and "pending" in another case does not equal Pending.
    /// </summary>
    public static class ExtCore_DirectoryStatus
    {
        public const string Pending = "Pending";
        public const string Processed = "Processed";
    }
    public enum ExtCore_Enum_Action
    {
        Cancel = 5605,
        Update = 5606,
    }
    public enum ExtCore_Enum_AggregateType
    {
        Total = 49996
    }
    /// <summary>
    /// All three members are negative, and 0, the type's default, is none of them; any non-negative
    /// value cast to this type is likewise unnamed.
    /// </summary>
    public enum ExtCore_Enum_AmountId
    {
        Maximum = -1,
        Minimum = -2,
        None = -3
    }
    /// <summary>
    /// Values are neither contiguous nor in declaration order: Appl_Internal 41936 is declared
    /// before Appl_MASPlus 41934, so numeric comparisons do not follow this list.
    /// </summary>
    public enum ExtCore_Enum_ApplId
    {
        Appl_Educate = 42416,
        Appl_Internal = 41936,
        Appl_MASPlus = 41934,
        Appl_TrailBlazer = 41935,
        Appl_TrailBlazerNonProfit = 43956,
        Appl_XPEditor = 42853,
        Appl_ClickCarts = 44309,
        Appl_Trace = 59864,
    }
    public enum ExtCore_Enum_ApplMode
    {
        CampaignManager = 43957,
        NonProfit = 43958,
        PACManager = 44182,
        ProfessionalEdition = 44184,
        PalisadesUmbrella = 59861,
        Production = 59862,
        Poll = 59865,
    }
    public enum ExtCore_Enum_ApplicationSecurityType
    {
        WebBrowser = 1,
        z_BrowserApp_Mobile = 2,
        NativeDesktop = 3,
        NativeMobile = 4,
        WebServer = 5,
    }
    /// <summary>
    /// Starts at 0, so an unset field of this type reads as Setting.
    /// </summary>
    public enum ExtCore_Enum_AttributeSubType
    {
        Setting = 0,
        Date = 1,
        Value = 2,
    }
    /// <summary>
    /// Its members hold the codes 53402 and 53403, unrelated to the values 1 and 2 of AndOr, so a
    /// cast through int between the two types yields unnamed values.
    /// </summary>
    public enum ExtCore_Enum_Boolean
    {
        Andxxx = 53402,
        Orxxx = 53403,
    }
    public enum ExtCore_Enum_CalendarOrFiscal
    {
        Calendar = 53127,
        Fiscal = 53128,
    }
    public enum ExtCore_Enum_CanvassingMode
    {
        Automatic = 53833,
        Offline = 53834,
    }
    /// <summary>
    /// This enum, ExtCore_Enum_DataType and ExtCore_Enum_SqlType name similar kinds with unrelated
    /// numbers; String is 51332, 8 and 22132 respectively, so a cast between them does not carry
    /// the meaning.
    /// </summary>
    public enum ExtCore_Enum_ColumnType
    {
        Bool = 51326,
        DateTime = 51327,
        Decimal = 51328,
        Image = 51329,
        Integer = 51330,
        Long = 51331,
        String = 51332,
        Xml = 51333,
    }

    /// <summary>
    /// The numbers are not in the order of the comparisons: GreaterThanOrEqual is 47186 and
    /// GreaterThan 47187, LessThan 47183 and LessThanOrEqual 47184. The same comparisons appear in
    /// ExtCore_Enum_SqlOperator with other numbers, so a cast between the two does not keep the
    /// meaning.
    /// </summary>
    public enum ExtCore_Enum_Condition
    {
        Equal = 47185,
        GreaterThan = 47187,
        GreaterThanOrEqual = 47186,
        Ignore = 47182,
        LessThan = 47183,
        LessThanOrEqual = 47184,
    }
    /// <summary>
    /// One type holds two groups, billing frequencies and card brands, so a variable of this type
    /// can hold either; the brand codes 50843 to 50846 also differ from the 1 to 4 of
    /// ExtCore_Enum_PaymentType and come in another order (Visa 50843 here, VISA 1 there; Discover
    /// 50846 here, 2 there).
    /// </summary>
    public enum ExtCore_Enum_CreditCardFreq
    {
        Annual = 49224,
        Annual_Sustaining = 49226,
        BiWeekly = 49221,
        BiWeekly_Sustaining = 49227,
        Monthly = 49222,
        Monthly_Sustaining = 49228,
        OneTime = 49225,
        Quarterly = 49223,
        Quarterly_Sustaining = 49229,
        SemiMonthly = 52858,
        SemiMonthly_Sustaining = 52859,
        Weekly = 49220,
        Weekly_Sustaining = 49230,

        AmericanExpress = 50845,
        Discover = 50846,
        Mastercard = 50844,
        Visa = 50843,
    }

    /// <summary>
    /// Among the three type-kind enums, only this one has Binary and Geography, and it has no
    /// member for the default value 0.
    /// </summary>
    public enum ExtCore_Enum_DataType
    {
        Binary = 1,
        Bool = 2,
        DateTime = 3,
        Decimal = 4,
        Geography = 5,
        Integer = 6,
        Long = 7,
        String = 8,
        Xml = 9,
    }
    /// <summary>
    /// Values are stored codes and are not contiguous, for example ALROLOR 10466 through VOTERS
    /// 10477. Never renumber a member or pick a new value by incrementing.
    /// </summary>
    public enum ExtCore_Enum_Database
    {
        MNSOS = 43194,

        TrailBlazer_FECContributions = 7710,
        TrailBlazer_USA_Alaska = 52293,
        TrailBlazer_USA_Arkansas = 46864,
        TrailBlazer_USA_Colorado = 52165,
        TrailBlazer_USA_CommonResources = 44691,
        TrailBlazer_USA_DC = 52319,
        TrailBlazer_USA_Florida = 52239,
        TrailBlazer_USA_Idaho = 52316,
        TrailBlazer_USA_Indiana = 52317,
        TrailBlazer_USA_Louisiana = 43695,
        TrailBlazer_USA_Michigan = 52275,
        TrailBlazer_USA_Minnesota = 43312,
        TrailBlazer_USA_Missouri = 44058,
        TrailBlazer_USA_NewJersey = 50238,
        TrailBlazer_USA_NewYork = 51374,
        TrailBlazer_USA_NorthCarolina = 51375,
        TrailBlazer_USA_Ohio = 52238,
        TrailBlazer_USA_Oklahoma = 45653,
        TrailBlazer_USA_RhodeIsland = 52631,
        TrailBlazer_USA_Vermont = 52292,
        TrailBlazer_USA_Washington = 52273,

        best_app = 11765,

        Educate_Master = 42417,
        Educate_User = 42418,

        ImportDataBase = 43612,

        CommunityAction_PAC = 48633,

        License = 10465,

        ProgramSource = 42936,

        TrailBlazer_License = 44955,

        /// <summary>
        /// The twelve codes ALROLOR through VOTERS run contiguously from 10466 to 10477, directly
        /// after License at 10465.
        /// </summary>
        ALROLOR = 10466,
        TRLBDATA = 10467,
        TRLBEFS = 10468,
        TRLBERR = 10469,
        TRLBLZR = 10470,
        TRLBPRTP = 10471,
        TRLBRC = 10472,
        TRLBSRCH = 10473,
        TRLBTYPE = 10474,
        TRLBUSER = 10475,
        TRLBZIP = 10476,
        VOTERS = 10477,
    }
    public enum ExtCore_Enum_DatabaseSizeClass
    {
        Small = 1,
        Medium = 2,
        Large = 3,
        ExtraLarge = 4,
    }
    /// <summary>
    /// Value 0, the default, is no status; the small values 1 and 2 and the larger codes share this
    /// type, so ordering by value puts NotYetCreated and Creating before all the others.
    /// </summary>
    public enum ExtCore_Enum_DatabaseStatus
    {
        NotYetCreated = 1,
        Creating = 2,

        // From Enum_Operational
        Active = 47100,
        Offline = 47101,
        Deleted = 47102,
        Provisioned = 56442,
    }
    /// <summary>
    /// The codes are scattered rather than grouped: Today is 49906 and Tomorrow 52588, so no range
    /// test on the number separates one kind of filter from another.
    /// </summary>
    public enum ExtCore_Enum_DateFilter
    {
        Custom = 49907,
        CustomGroup = 52677,
        Last10Days = 49914,
        Last30Days = 49915,
        Last365Days = 52298,
        Last60Days = 49916,
        Last90Days = 49917,
        LastMonth = 49911,
        LastQuarter = 49923,
        LastWeek = 49912,
        LastYear = 49913,
        Next10Days = 50051,
        Next30Days = 50052,
        Next365Days = 52299,
        Next60Days = 50053,
        Next90Days = 50054,
        NextMonth = 50055,
        NextQuarter = 50056,
        NextWeek = 50057,
        NextYear = 50058,
        Other10Days = 52581,
        Other30Days = 52582,
        Other365Days = 52583,
        Other60Days = 52584,
        Other90Days = 52585,
        OtherDay = 52576,
        OtherMonth = 52577,
        OtherQuarter = 52578,
        OtherWeek = 52579,
        OtherYear = 52580,
        OtherYTD = 52586,
        Since10DaysAgo = 53691,
        ThisMonth = 49909,
        ThisMonthLastYear = 49927,
        ThisMonthTwoYearsAgo = 49944,
        ThisQuarter = 49922,
        ThisQuarterLastYear = 49928,
        ThisQuarterTwoYearsAgo = 49947,
        ThisWeek = 49908,
        ThisYear = 49910,
        Today = 49906,
        Tomorrow = 52588,
        TwoYearsAgo = 50018,
        Yesterday = 49933,
        YTD = 49937,
        YTDLastYear = 49938,
        YTDTwoYearsAgo = 49941,
    }
    public enum ExtCore_Enum_DescSubType
    {
        Phone = 43644
    }
    /// <summary>
    /// Values run from 0 to 17 with 1, 3 and 6 unused, and the declaration order differs from the
    /// numeric order (TrailBlazerIQ 5 sits after Scheduler 8); Undefined, 0, is the default.
    /// </summary>
    public enum ExtCore_Enum_DeveloperApplication
    {
        Undefined = 0,
        BaseCamp_Browser = 2,
        BaseCamp_Native = 4,
        Desktop = 7,
        Scheduler = 8,
        TrailBlazerIQ = 5,
        WebService = 9,

        BackupService = 10,
        BackgroundService = 11,
        Monitor = 12,
        Security = 13,

        API = 14, 
        Hurricane = 15,
        KnowledgeBase = 16,
        TBWebsite = 17,
    }
    /// <summary>
    /// Values match System.Windows.Forms.FormStartPosition, Manual 0 through CenterParent 4, so
    /// Manual is also the default.
    /// </summary>
    public enum ExtCore_Enum_FormStartPosition
    {
        CenterParent = 4,
        CenterScreen = 1,
        Manual = 0,
        WindowsDefaultBounds = 3,
        WindowsDefaultLocation = 2,
    }
    public enum ExtCore_Enum_GenericTable
    {
        Attribute = 9165,
        AttributeAssignment = 9168,
        AttributeProfile = 53860,
    }
    public enum ExtCore_Enum_Join
    {
        AggregateDetail_AggregateHeader = 49995,
        Application_ApplicationType = 53565,
        ArticleCategory = 48146,
        FormatDetail_FormatHeader = 47114,
        SocialApplInfo_SocialApplication = 48667,
        SocialApplInfo_SocialSite = 48666,
        SocialReference_MetaDatabase = 48657,
        SocialReference_SocialApplication = 48659,
        SocialReference_SocialUser = 48658,
        SocialUser_SocialSite = 48656,
        UpdateTransaction = 53930,
        Category = 50224,

        UserSession_DeveloperApplication = 57553,
        UserSessionType = 57549,
    }
    public enum ExtCore_Enum_JoinType
    {
        Inner = 52741,
        Outer = 52742,
    }
    /// <summary>
    /// Window_Main_x, _y, _width, _height and _Maximized use the consecutive codes 41877 to 41882,
    /// and Window sits among them at 41881, so a numeric range over those keys takes in Window as
    /// well.
    /// </summary>
    public enum ExtCore_Enum_Key
    {
        ApplicationMode = 44183,

        ChartType = 49887,

        CheckoutPath = 56425,

        DataBaseLevel = 43328,
        DataBaseName = 10464,
        DataBaseSource = 10463,
        DataBaseType = 10462,

        DataGrid = 22106,

        Directory = 9128,
        Directory_Attachment = 47769,
        Directory_ErrorFile = 9127,
        Directory_Generic = 9118,
        Directory_PictureBox_SaveImage = 59866,

        ExportDirectory_General = 43488,
        ExportDirectory_Voter = 43823,

        ImportDirectory = 43748,

        InvokeByButton_GridColumnMenu = 53016,

        MinimumApplLevelAllowed = 8465,

        Password = 10461,

        PopServer = 11156,
        Site = 10459,

        ShowTabPage = 56339,
        SortPositioning = 53011,
        TrailBlazer = 21484,
        User = 10460,

        WebServer = 11462,
        WindowsRegistryRetired = 43325,

        Window = 41881,
        Window_Main_height = 41880,
        Window_Main_Maximized = 41882,
        Window_Main_width = 41879,
        Window_Main_x = 41877,
        Window_Main_y = 41878,
        Window_Menu_ApplHeightPct = 6062,
        Window_Menu_OpenWindowsHeightPct = 6063,
    }
    public enum ExtCore_Enum_Label
    {
        Message = 10663,
        Progress = 10479,
    }
    /// <summary>
    /// The codes follow the alphabetical order of the names, not the length: OneYear is 199693
    /// while FourYears is 199691, so comparing values does not compare durations.
    /// </summary>
    public enum ExtCore_Enum_LicenseLength
    {
        AllExceptFutureYear = 199689,
        FiveOrMoreYears = 199690,
        FourYears = 199691,
        FutureYear = 199692,
        OneYear = 199693,
        ThreeYears = 199694,
        TwoYears = 199695,
    }

    /// <summary>
    /// Numbered from 1, so an unset status, 0, is none of Current, Expired or Internal.
    /// </summary>
    public enum ExtCore_Enum_LicenseStatus
    {
        Current = 1,
        Expired = 2,
        Internal = 3
    }
    /// <summary>
    /// Small values 1 to 9 are mixed with large codes: Note 1, SignupComment 2, CombineComment 3,
    /// the three Grant members 4 to 6, TechnicalAssist 7, Hours 8 and WebEntry 9, while 0, the
    /// default, is no log type.
    /// </summary>
    public enum ExtCore_Enum_LogType
    {
        CanvassingComment = 51389,
        CombineComment = 3,
        Email = 44282,
        EmailBroadcast = 11129,
        Export = 11059,
        GrantApproved = 4,
        GrantDenied = 5,
        GrantPending = 6,
        Hours = 8,
        LeftMessage = 44284,
        Meeting = 44394,
        Note = 1,
        Phone = 44283,
        PrivateNote = 44143,
        SentMailing = 44285,
        SignupComment = 2,
        TechnicalAssist = 7,
        UpdateVoter = 43596,
        WebEntry = 9,
        COMMUNICATION_SUPPORT = 83513,
        COMMUNICATION_OPPOSE = 83514,
        COMMUNICATION_NAUTRAL = 83515,
    }
    public enum ExtCore_Enum_MetricsColType
    {
        Column_Primary = 59863,
    }
    public enum ExtCore_Enum_Metric_GroupType
    {
        Months_Years = 52673,

        Quarters_Years = 52672,

        Years = 52669,

        Years_Months = 52670,

        Years_Quarters = 52671,

        YTDs = 53065,
    }
    public enum ExtCore_Enum_MobileOpSys
    {
        Android = 53487,
        iOS = 53486,
    }
    public enum ExtCore_Enum_Name
    {
        DataGrid = 5619,
        ProgressBar = 9814,
        SqlDatabase = 5769,
        SqlTable = 5768,
        Text = 10662,
    }
    public enum ExtCore_Enum_PaymentType
    {
        ACHCheck = 6,

        AmericanExpress = 3,

        Discover = 2,

        MasterCard = 4,

        PurchaseOrder = 5,

        VISA = 1,
    }
    public enum ExtCore_Enum_PeriodSpecType
    {
        Group = 52651,

        Single = 52650,
    }
    /// <summary>
    /// Undefined is 0, the default; the codes do not follow period length, since Quarter is 52566
    /// and Month 52567, and YearToDate 52574 and Custom 52587 follow Year 52568.
    /// </summary>
    public enum ExtCore_Enum_PeriodType
    {
        Undefined = 0,

        Custom = 52587,

        Day = 52564,

        Month = 52567,

        Quarter = 52566,

        Week = 52565,

        Year = 52568,

        YearToDate = 52574,
    }
    public enum ExtCore_Enum_PhoneNumberStyle
    {
        GreatBritain = 48616,

        Text = 48617,

        USA = 48615,
    }
    public enum ExtCore_Enum_Platform
    {
        Desktop_Macintosh = 53572, // Device_OS_ID
        Desktop_Windows = 53573,
        IQ = 1, // Session_Type_ID = 1 -- Service
        /// <summary>
        /// Mobile_Android and Mobile_IOS reuse the exact codes of ExtCore_Enum_MobileOpSys.Android
        /// (53487) and iOS (53486), so a cast through int between those two pairs keeps the
        /// meaning; no other member here has a counterpart there.
        /// </summary>
        Mobile_Android = 53487,
        Mobile_IOS = 53486,
        Mobile_Macintosh = 56447,
        Mobile_Windows = 53488,
        WebBrowser = 53574,
    }
    /// <summary>
    /// The codes run New 53468, Deleted 53469, Updated 53470, Existing 53471, an order unlike the
    /// declaration.
    /// </summary>
    public enum ExtCore_Enum_RecordState
    {
        Deleted = 53469,
        Existing = 53471,
        New = 53468,
        Updated = 53470,
    }
    public enum ExtCore_Enum_Report
    {
        DataGridUnit = 199757,

        Labels_Generic_Avery5160 = 199758,

        Print_List = 199759,

        Print_Metric = 199760,
    }

    /// <summary>
    /// Service (1) and UndefinedApp (0, the default) are the only small values; the rest are large
    /// codes, among them Desktop 53348 through IQApp 53353, with 53351 unused.
    /// </summary>
    public enum ExtCore_Enum_SessionType
    {
        Service = 1,
        IQService = 53352,
        MobileApp = 53350,
        IQApp = 53353,
        NotUsed_OutlookSynchronization = 53349,
        Desktop = 53348,
        UndefinedApp = 0,
        API = 57548,
        DesktopService = 57562,
        Plugin = 57557,
        WebServices = 57561,
    }
    public enum ExtCore_Enum_SnapShot
    {
        EndOfPeriod = 52855,

        StartOfPeriod = 52854,
    }
    /// <summary>
    /// No parity or fixed offset tells direction: Desc 48683 is below Asc 48684, while DateAsc
    /// 57713 is below DateDesc 57714.
    /// </summary>
    public enum ExtCore_Enum_SortOrder
    {
        Asc = 48684,
        Desc = 48683,
        DateAsc = 57713,
        DateDesc = 57714,
        NameAsc = 57715,
        NameDesc = 57716,
    }

    public enum ExtCore_Enum_SortPosition
    {
        DefaultValue = 199663,
        Line = 199664,
        LineNumber = 199665,
    }
    /// <summary>
    /// Metric header ids that name no saved configuration: SpecialWide (-2) opens an empty one
    /// showing all the fixed columns, SpecialUndefined (0) an empty one the application may define.
    /// A saved configuration has a positive id; -1 is "no default found".
    /// </summary>
    public enum ExtCore_Enum_SpecialMetricHeaderId
    {
        SpecialUndefined = 0,
        SpecialWide = -2,
    }

    public enum ExtCore_Enum_SqlDirection
    {
        Input = 22128,
        Output = 22129,
    }

    public enum ExtCore_Enum_SqlOperator
    {
        Equal = 49113,
        GreaterThan = 49118,
        GreaterThanOrEqual = 49119,
        LessThan = 49116,
        LessThanOrEqual = 49117,
        Like = 49114,
        NotEqual = 49115,
    }

    /// <summary>
    /// Today and Tomorrow also exist in ExtCore_Enum_DateFilter with other codes (Today is 49891
    /// here and 49906 there), so the two enums cannot be converted by a cast.
    /// </summary>
    public enum ExtCore_Enum_SqlRepl
    {
        FirstDayOfLastMonth = 49893,

        FirstDayOfLastQuarter = 49924,

        FirstDayOfLastWeek = 49892,

        FirstDayOfLastYear = 49894,

        FirstDayOfMonth = 49895,

        FirstDayOfMonthAfterNext = 50059,

        FirstDayOfMonthLastYear = 49929,

        FirstDayOfMonthYearBeforeLast = 49945,

        FirstDayOfNextMonth = 49899,

        FirstDayOfNextMonthLastYear = 49931,

        FirstDayOfNextMonthYearBeforeLast = 49946,

        FirstDayOfNextQuarter = 49926,

        FirstDayOfNextQuarterLastYear = 49932,

        FirstDayOfNextQuarterYearBeforeLast = 49949,

        FirstDayOfNextWeek = 49898,

        FirstDayOfNextYear = 49900,

        FirstDayOfQuarter = 49925,

        FirstDayOfQuarterAfterNext = 50060,

        FirstDayOfQuarterLastYear = 49930,

        FirstDayOfQuarterYearBeforeLast = 49948,

        FirstDayOfWeek = 49896,

        FirstDayOfWeekAfterNext = 50061,

        FirstDayOfYear = 49897,

        FirstDayOfYearAfterNext = 50062,

        FirstDayOfYearBeforeLast = 49942,

        LastDayOfMonth = 49903,

        LastDayOfWeek = 49904,

        LastDayOfYear = 49905,

        Today = 49891,

        TodayMinus29 = 49919,

        TodayMinus364 = 52296,

        TodayMinus59 = 49920,

        TodayMinus89 = 49921,

        TodayMinus9 = 49918,

        TodayPlus10 = 50063,

        TodayPlus2 = 52589,

        TodayPlus30 = 50064,

        TodayPlus365 = 52297,

        TodayPlus60 = 50065,

        TodayPlus90 = 50066,

        Tomorrow = 49901,

        TomorrowTwoYearsAgo = 49943,

        TomorrowYearAgo = 49939,

        YearAgo = 49936,

        Yesterday = 49902,
    }

    public enum ExtCore_Enum_SqlRequestType
    {
        Count = 53410,
        Data = 53409,
        Summary = 53466,
    }
    public enum ExtCore_Enum_SqlType
    {
        Bool = 22130,

        Int = 22131,

        String = 22132,

        DateTime = 22133,

        Decimal = 22134,

        Long = 49143,
    }
    /// <summary>
    /// The codes ascend with the version, from Sql2000 49140 to Sql2016 53017, so a test such as
    /// version &gt;= Sql2012 works on the numbers.
    /// </summary>
    public enum ExtCore_Enum_SqlVersion
    {
        Sql2000 = 49140,
        Sql2005 = 49141,
        Sql2012 = 49142,
        Sql2016 = 53017,
    }
    /// <summary>
    /// Independent is 0 and thus the default; the other three are the codes 45808 to 45810 in
    /// reverse declaration order.
    /// </summary>
    public enum ExtCore_Enum_TableType
    {
        Independent = 0,
        Independent_LoadedFromLicense = 45810,

        LicenseCopy_Customized = 45809,

        LicenseCopy_Exact = 45808,
    }
    /// <summary>
    /// Lifetime (0) stands for "no year chosen": totals and counts then cover all years.
    /// </summary>
    public enum ExtCore_Enum_Year
    {
        Lifetime = 0,
    }
}
