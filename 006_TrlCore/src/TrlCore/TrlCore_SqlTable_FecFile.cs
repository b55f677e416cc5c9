/*
 * Maps one database table of FEC filing records: each column is a typed descriptor built lazily by
 * its property getter, with a fixed numeric ID and column name, and the overrides give the table's
 * names, foreign-key constraints, indexes, default order and joins to the organization and
 * competitor-software tables. Join_Organization and Join_Software fill the sqlorg and sqlsoftware
 * fields, and each may run only once per instance. SelectRowsForOrganization adds an OrgId filter
 * and returns the generated SELECT text. Three static helpers fetch a filing's raw text, either
 * over HTTP by ID or from a local file by ID or path, and return null instead of throwing when the
 * fetch or open fails.
 */
using ExtCore;
using System;
using System.IO;
using System.Net;

// 46001 FecFile
namespace TrlCore
  {
  [AutoUpdate()]
  [SqlTable()]
  public class TrlCore_SqlTable_FecFile : TrlCore_SqlTable
    { 
    /// <summary>
    /// Hides the inherited context member so callers get base.context typed as TrlCore_Context,
    /// with no cast at each use.
    /// </summary>
    public new
      TrlCore_Context             context
      { get { return(base.context); } }
    /// <summary>
    /// The new static field gives this class its own static-data object, separate from the one the
    /// base declares; every instance of this table class shares it through the StaticData override.
    /// </summary>
    private new
      static readonly ExtCore_SqlTableStaticData _StaticData =
          new ExtCore_SqlTableStaticData();
    public override
      ExtCore_SqlTableStaticData StaticData
      { get { return(_StaticData); } }

    //                                            // relative sql tables (to be populated)
    public TrlCore_SqlTable_FecCompetitorSoftware sqlsoftware;
                                                  // sql table instance of software
    public TrlCore_SqlTable_Organization sqlorg;
                                                  // sql table instance of organization

    protected ExtCore_DescBool _Amended;
    [ColumnDescriptor()]
    public ExtCore_DescBool Amended
      {
      get
        {
        // The descriptor is built on the first read and cached in the protected field, so every
        // later read returns the same object. Every column property in this class follows this
        // pattern, passing its _ID_ constant, its _CL_ constant and its property name.
        if (_Amended == null)
          _Amended = CreateDescBool (
              _ID_Amended, _CL_Amended, "Amended");
        return(_Amended);
        }
      }

    protected ExtCore_DescDateTime _ActivityDate;
    [ColumnDescriptor()]
    public ExtCore_DescDateTime ActivityDate
      {
      get
        {
        if (_ActivityDate == null)
          _ActivityDate = CreateDescDateTime (
              _ID_ActivityDate, _CL_ActivityDate, "ActivityDate");
        return(_ActivityDate);
        }
      }

    protected ExtCore_DescDateTime _PeriodEndDate;
    [ColumnDescriptor()]
    public ExtCore_DescDateTime PeriodEndDate
      {
      get
        {
        if (_PeriodEndDate == null)
          _PeriodEndDate = CreateDescDateTime (
              _ID_PeriodEndDate, _CL_PeriodEndDate, "PeriodEndDate");
        return(_PeriodEndDate);
        }
      }

    protected ExtCore_DescDateTime _PeriodStartDate;
    [ColumnDescriptor()]
    public ExtCore_DescDateTime PeriodStartDate
      {
      get
        {
        if (_PeriodStartDate == null)
          _PeriodStartDate = CreateDescDateTime (
              _ID_PeriodStartDate, _CL_PeriodStartDate, "PeriodStartDate");
        return(_PeriodStartDate);
        }
      }

    protected ExtCore_DescDateTime _SubmissionDate;
    [ColumnDescriptor()]
    public ExtCore_DescDateTime SubmissionDate
      {
      get
        {
        if (_SubmissionDate == null)
          _SubmissionDate = CreateDescDateTime (
              _ID_SubmissionDate, _CL_SubmissionDate, "SubmissionDate");
        return(_SubmissionDate);
        }
      }

    protected ExtCore_DescDecimal _CashOnHandBeginning;
    [ColumnDescriptor()]
    public ExtCore_DescDecimal CashOnHandBeginning
      {
      get
        {
        if (_CashOnHandBeginning == null)
          _CashOnHandBeginning = CreateDescDecimal (
              _ID_CashOnHandBeginning, _CL_CashOnHandBeginning, "CashOnHandBeginning", 2);
        return(_CashOnHandBeginning);
        }
      }

    protected ExtCore_DescDecimal _CashOnHandEnding;
    [ColumnDescriptor()]
    public ExtCore_DescDecimal CashOnHandEnding
      {
      get
        {
        if (_CashOnHandEnding == null)
          _CashOnHandEnding = CreateDescDecimal (
              _ID_CashOnHandEnding, _CL_CashOnHandEnding, "CashOnHandEnding", 2);
        return(_CashOnHandEnding);
        }
      }

    protected ExtCore_DescDecimal _Disbursements;
    [ColumnDescriptor()]
    public ExtCore_DescDecimal Disbursements
      {
      get
        {
        if (_Disbursements == null)
          _Disbursements = CreateDescDecimal (
              _ID_Disbursements, _CL_Disbursements, "Disbursements", 2);
        return(_Disbursements);
        }
      }

    protected ExtCore_DescDecimal _Receipts;
    [ColumnDescriptor()]
    public ExtCore_DescDecimal Receipts
      {
      get
        {
        if (_Receipts == null)
          _Receipts = CreateDescDecimal (
              _ID_Receipts, _CL_Receipts, "Receipts", 2);
        return(_Receipts);
        }
      }

    protected ExtCore_DescInteger _AmendmentNumber;
    [ColumnDescriptor()]
    public ExtCore_DescInteger AmendmentNumber
      {
      get
        {
        if (_AmendmentNumber == null)
          {
          // Size is set only inside this first-creation branch, so it is applied once to the
          // cached descriptor; later reads return that object with Size already 1.
          _AmendmentNumber = CreateDescInteger (
              _ID_AmendmentNumber, _CL_AmendmentNumber, "AmendmentNumber");
          _AmendmentNumber.Size = 1;
          }
        return(_AmendmentNumber);
        }
      }

    protected ExtCore_DescInteger _FecFileId;
    /// <summary>
    /// primary key
    /// </summary>
    [IdentityKey()]
    [ColumnDescriptor()]
    public ExtCore_DescInteger FecFileId
      {
      get
        {
        // Built with the identity variant and marked IdentityKey, so this is the primary key;
        // SetDefaultOrder sorts by it and the second index pairs it with OrgId.
        if (_FecFileId == null)
          _FecFileId = CreateDescInteger_Identity (
              _ID_FecFileId, _CL_FecFileId, "FecFileId");
        return(_FecFileId);
        }
      }

    protected ExtCore_DescInteger _OrgId;
    [ColumnDescriptor()]
    public ExtCore_DescInteger OrgId
      {
      get
        {
        if (_OrgId == null)
          _OrgId = CreateDescInteger (
              _ID_OrgId, _CL_OrgId, "OrgId");
        return(_OrgId);
        }
      }

    protected ExtCore_DescInteger _OriginalFecFileId;
    [ColumnDescriptor()]
    public ExtCore_DescInteger OriginalFecFileId
      {
      get
        {
        if (_OriginalFecFileId == null)
          {
          _OriginalFecFileId = CreateDescInteger (
              _ID_OriginalFecFileId, _CL_OriginalFecFileId, "OriginalFecFileId");
          // OriginalFecFileId is the only column in this class whose getter explicitly sets
          // NullAllowed to true; the rest keep whatever default the Create helpers give.
          _OriginalFecFileId.NullAllowed = true;
          }
        return(_OriginalFecFileId);
        }
      }

    protected ExtCore_DescInteger _SoftwareId;
    [ColumnDescriptor()]
    public ExtCore_DescInteger SoftwareId
      {
      get
        {
        if (_SoftwareId == null)
          _SoftwareId = CreateDescInteger (
              _ID_SoftwareId, _CL_SoftwareId, "SoftwareId");
        return(_SoftwareId);
        }
      }

    protected ExtCore_DescString _CommitteeCity;
    [ColumnDescriptor()]
    public ExtCore_DescString CommitteeCity
      {
      get
        {
        if (_CommitteeCity == null)
          _CommitteeCity = CreateDescString (
              _ID_CommitteeCity, _CL_CommitteeCity, "CommitteeCity", 255);
        return (_CommitteeCity);
        }
      }

    protected ExtCore_DescString _CommitteeEmail;
    [ColumnDescriptor()]
    public ExtCore_DescString CommitteeEmail
      {
      get
        {
        if (_CommitteeEmail == null)
          _CommitteeEmail = CreateDescString (
              _ID_CommitteeEmail, _CL_CommitteeEmail, "CommitteeEmail", 255);
        return (_CommitteeEmail);
        }
      }

    protected ExtCore_DescString _CommitteeState;
    [ColumnDescriptor()]
    public ExtCore_DescString CommitteeState
      {
      get
        {
        if (_CommitteeState == null)
          _CommitteeState = CreateDescString (
              _ID_CommitteeState, _CL_CommitteeState, "CommitteeState", 255);
        return (_CommitteeState);
        }
      }

    protected ExtCore_DescString _CommitteeStreet1;
    [ColumnDescriptor()]
    public ExtCore_DescString CommitteeStreet1
      {
      get
        {
        if (_CommitteeStreet1 == null)
          _CommitteeStreet1 = CreateDescString (
              _ID_CommitteeStreet1, _CL_CommitteeStreet1, "CommitteeStreet1", 255);
        return (_CommitteeStreet1);
        }
      }

    protected ExtCore_DescString _CommitteeStreet2;
    [ColumnDescriptor()]
    public ExtCore_DescString CommitteeStreet2
      {
      get
        {
        if (_CommitteeStreet2 == null)
          _CommitteeStreet2 = CreateDescString (
              _ID_CommitteeStreet2, _CL_CommitteeStreet2, "CommitteeStreet2", 255);
        return (_CommitteeStreet2);
        }
      }

    protected ExtCore_DescString _CommitteeURL;
    [ColumnDescriptor()]
    public ExtCore_DescString CommitteeURL
      {
      get
        {
        if (_CommitteeURL == null)
          _CommitteeURL = CreateDescString (
              _ID_CommitteeURL, _CL_CommitteeURL, "CommitteeURL", 255);
        return (_CommitteeURL);
        }
      }

    protected ExtCore_DescString _CommitteeZipCode;
    [ColumnDescriptor()]
    public ExtCore_DescString CommitteeZipCode
      {
      get
        {
        if (_CommitteeZipCode == null)
          _CommitteeZipCode = CreateDescString (
              _ID_CommitteeZipCode, _CL_CommitteeZipCode, "CommitteeZipCode", 255);
        return (_CommitteeZipCode);
        }
      }

    protected ExtCore_DescString _ReportType;
    [ColumnDescriptor()]
    public ExtCore_DescString ReportType
      {
      get
        {
        if (_ReportType == null)
          _ReportType = CreateDescString (
              _ID_ReportType, _CL_ReportType, "ReportType", 255);
        return(_ReportType);
        }
      }

    protected ExtCore_DescString _SoftwareVersion;
    [ColumnDescriptor()]
    public ExtCore_DescString SoftwareVersion
      {
      get
        {
        if (_SoftwareVersion == null)
          _SoftwareVersion = CreateDescString (
              _ID_SoftwareVersion, _CL_SoftwareVersion, "SoftwareVersion", 255);
        return(_SoftwareVersion);
        }
      }

    protected ExtCore_DescString _TreasurerCity;
    [ColumnDescriptor()]
    public ExtCore_DescString TreasurerCity
      {
      get
        {
        if (_TreasurerCity == null)
          _TreasurerCity = CreateDescString (
              _ID_TreasurerCity, _CL_TreasurerCity, "TreasurerCity", 255);
        return (_TreasurerCity);
        }
      }

    protected ExtCore_DescString _TreasurerFirstName;
    [ColumnDescriptor()]
    public ExtCore_DescString TreasurerFirstName
      {
      get
        {
        if (_TreasurerFirstName == null)
          _TreasurerFirstName = CreateDescString (
              _ID_TreasurerFirstName, _CL_TreasurerFirstName, "TreasurerFirstName", 255);
        return (_TreasurerFirstName);
        }
      }

    protected ExtCore_DescString _TreasurerLastName;
    [ColumnDescriptor()]
    public ExtCore_DescString TreasurerLastName
      {
      get
        {
        if (_TreasurerLastName == null)
          _TreasurerLastName = CreateDescString (
              _ID_TreasurerLastName, _CL_TreasurerLastName, "TreasurerLastName", 255);
        return (_TreasurerLastName);
        }
      }

    protected ExtCore_DescString _TreasurerMiddleName;
    [ColumnDescriptor()]
    public ExtCore_DescString TreasurerMiddleName
      {
      get
        {
        if (_TreasurerMiddleName == null)
          _TreasurerMiddleName = CreateDescString (
              _ID_TreasurerMiddleName, _CL_TreasurerMiddleName, "TreasurerMiddleName", 255);
        return (_TreasurerMiddleName);
        }
      }

    protected ExtCore_DescString _TreasurerPhone;
    [ColumnDescriptor()]
    public ExtCore_DescString TreasurerPhone
      {
      get
        {
        if (_TreasurerPhone == null)
          _TreasurerPhone = CreateDescString (
              _ID_TreasurerPhone, _CL_TreasurerPhone, "TreasurerPhone", 255);
        return (_TreasurerPhone);
        }
      }

    protected ExtCore_DescString _TreasurerPrefix;
    [ColumnDescriptor()]
    public ExtCore_DescString TreasurerPrefix
      {
      get
        {
        if (_TreasurerPrefix == null)
          _TreasurerPrefix = CreateDescString (
              _ID_TreasurerPrefix, _CL_TreasurerPrefix, "TreasurerPrefix", 255);
        return (_TreasurerPrefix);
        }
      }

    protected ExtCore_DescString _TreasurerState;
    [ColumnDescriptor()]
    public ExtCore_DescString TreasurerState
      {
      get
        {
        if (_TreasurerState == null)
          _TreasurerState = CreateDescString (
              _ID_TreasurerState, _CL_TreasurerState, "TreasurerState", 255);
        return (_TreasurerState);
        }
      }

    protected ExtCore_DescString _TreasurerStreet1;
    [ColumnDescriptor()]
    public ExtCore_DescString TreasurerStreet1
      {
      get
        {
        if (_TreasurerStreet1 == null)
          _TreasurerStreet1 = CreateDescString (
              _ID_TreasurerStreet1, _CL_TreasurerStreet1, "TreasurerStreet1", 255);
        return (_TreasurerStreet1);
        }
      }

    protected ExtCore_DescString _TreasurerStreet2;
    [ColumnDescriptor()]
    public ExtCore_DescString TreasurerStreet2
      {
      get
        {
        if (_TreasurerStreet2 == null)
          _TreasurerStreet2 = CreateDescString (
              _ID_TreasurerStreet2, _CL_TreasurerStreet2, "TreasurerStreet2", 255);
        return (_TreasurerStreet2);
        }
      }

    protected ExtCore_DescString _TreasurerSuffix;
    [ColumnDescriptor()]
    public ExtCore_DescString TreasurerSuffix
      {
      get
        {
        if (_TreasurerSuffix == null)
          _TreasurerSuffix = CreateDescString (
              _ID_TreasurerSuffix, _CL_TreasurerSuffix, "TreasurerSuffix", 255);
        return (_TreasurerSuffix);
        }
      }

    protected ExtCore_DescString _TreasurerZipCode;
    [ColumnDescriptor()]
    public ExtCore_DescString TreasurerZipCode
      {
      get
        {
        if (_TreasurerZipCode == null)
          _TreasurerZipCode = CreateDescString (
              _ID_TreasurerZipCode, _CL_TreasurerZipCode, "TreasurerZipCode", 255);
        return (_TreasurerZipCode);
        }
      }

    /// <summary>
    /// Column IDs for the descriptors; the original-filing columns use the 460xx range shared with
    /// TableId 46001, while the committee and treasurer address columns use the 523xx range.
    /// </summary>
    public const int _ID_ActivityDate          = 46019;
    public const int _ID_Amended               = 46017;
    public const int _ID_AmendmentNumber       = 46015;
    public const int _ID_CashOnHandBeginning   = 46010;
    public const int _ID_CashOnHandEnding      = 46011;
    public const int _ID_CommitteeCity         = 52360;
    public const int _ID_CommitteeEmail        = 52363;
    public const int _ID_CommitteeState        = 52361;
    public const int _ID_CommitteeStreet1      = 52358;
    public const int _ID_CommitteeStreet2      = 52359;
    public const int _ID_CommitteeURL          = 52364;
    public const int _ID_CommitteeZipCode      = 52362;
    public const int _ID_Disbursements         = 46013;
    public const int _ID_FecFileId             = 46002;
    public const int _ID_OrgId                 = 46007;
    public const int _ID_OriginalFecFileId     = 46014;
    public const int _ID_PeriodEndDate         = 46005;
    public const int _ID_PeriodStartDate       = 46004;
    public const int _ID_Receipts              = 46012;
    public const int _ID_ReportType            = 46003;
    public const int _ID_SoftwareId            = 46008;
    public const int _ID_SoftwareVersion       = 46009;
    public const int _ID_SubmissionDate        = 46018;
    public const int _ID_TreasurerCity         = 52354;
    public const int _ID_TreasurerFirstName    = 52348;
    public const int _ID_TreasurerLastName     = 52347;
    public const int _ID_TreasurerMiddleName   = 52349;
    public const int _ID_TreasurerPhone        = 52357;
    public const int _ID_TreasurerPrefix       = 52350;
    public const int _ID_TreasurerState        = 52355;
    public const int _ID_TreasurerStreet1      = 52352;
    public const int _ID_TreasurerStreet2      = 52353;
    public const int _ID_TreasurerSuffix       = 52351;
    public const int _ID_TreasurerZipCode      = 52356;

    /// <summary>
    /// Each column name is "CL" followed by the column ID padded to six digits, so _ID_ActivityDate
    /// 46019 gives "CL046019" and _ID_TreasurerCity 52354 gives "CL052354"; an ID and its name must
    /// change together.
    /// </summary>
    public const string _CL_ActivityDate     = "CL046019";
    public const string _CL_Amended          = "CL046017";
    public const string _CL_AmendmentNumber  = "CL046015";
    public const string _CL_CashOnHandBeginning = "CL046010";
    public const string _CL_CashOnHandEnding = "CL046011";
    public const string _CL_CommitteeCity    = "CL052360";
    public const string _CL_CommitteeEmail   = "CL052363";
    public const string _CL_CommitteeState   = "CL052361";
    public const string _CL_CommitteeStreet1 = "CL052358";
    public const string _CL_CommitteeStreet2 = "CL052359";
    public const string _CL_CommitteeURL     = "CL052364";
    public const string _CL_CommitteeZipCode = "CL052362";
    public const string _CL_Disbursements    = "CL046013";
    public const string _CL_FecFileId        = "CL046002";
    public const string _CL_OrgId            = "CL046007";
    public const string _CL_OriginalFecFileId = "CL046014";
    public const string _CL_PeriodEndDate    = "CL046005";
    public const string _CL_PeriodStartDate  = "CL046004";
    public const string _CL_Receipts         = "CL046012";
    public const string _CL_ReportType       = "CL046003";
    public const string _CL_SoftwareId       = "CL046008";
    public const string _CL_SoftwareVersion  = "CL046009";
    public const string _CL_SubmissionDate   = "CL046018";
    public const string _CL_TreasurerCity    = "CL052354";
    public const string _CL_TreasurerFirstName = "CL052348";
    public const string _CL_TreasurerLastName  = "CL052347";
    public const string _CL_TreasurerMiddleName = "CL052349";
    public const string _CL_TreasurerPhone   = "CL052357";
    public const string _CL_TreasurerPrefix  = "CL052350";
    public const string _CL_TreasurerState   = "CL052355";
    public const string _CL_TreasurerStreet1 = "CL052352";
    public const string _CL_TreasurerStreet2 = "CL052353";
    public const string _CL_TreasurerSuffix  = "CL052351";
    public const string _CL_TreasurerZipCode = "CL052356";
    /// <summary>
    /// All four constructors forward their arguments to the matching base constructor and add no
    /// setup of their own.
    /// </summary>
    public TrlCore_SqlTable_FecFile(
        TrlCore_Context context
        ) : base (context)
      {
      }
    public TrlCore_SqlTable_FecFile(
        TrlCore_Context context,
        bool            flgSelect
        ) : base (context, flgSelect) // flgSelect = select indicator
      {
      }
    public TrlCore_SqlTable_FecFile(
        TrlCore_Context context,
        ExtCore_SqlDatabase sqldatabase
        ) : base (context, sqldatabase)
      {
      }
    public TrlCore_SqlTable_FecFile(
        TrlCore_Context context,
        ExtCore_SqlDatabase sqldatabase,
        bool            flgSelect
        ) : base (context, sqldatabase, flgSelect) // flgSelect = select indicator
      {
      }
    
    /// <summary>
    /// Left empty because each column descriptor is created on demand by its property getter
    /// instead of up front.
    /// </summary>
    public override void CreateDescriptors()
      {
      }
    public override void DefineConstraints()
      {
      // OrgId and SoftwareId get foreign-key constraints to the named table and column; these are
      // the same two columns Join_Organization and Join_Software link on.
      DefineConstraint_Foreign(OrgId, "TB005181", "CL004940");
      DefineConstraint_Foreign(SoftwareId, "TB042691", "CL042724");
      }
    public override void DefineIndexes()
      {
      // The first index serves lookups of a filing's amendments by OriginalFecFileId and
      // AmendmentNumber; the second serves per-organization lists such as the filter in
      // SelectRowsForOrganization, ordered by FecFileId.
      DefineIndex(OriginalFecFileId, AmendmentNumber);
      DefineIndex(OrgId, FecFileId);
      }
    /// <summary>
    /// Downloads the full text of one filing by ID and returns it as a string, or null when the
    /// request fails with a WebException; the context argument is not read.
    /// </summary>
    public static string GetContentFromFECWebSite(
        TrlCore_Context context,
        int intFecFileID
        )
      {
      // The "########" format writes the ID's digits with no padding, so ID 329 yields a file name
      // of 329.fec after the fixed base path.
      string strContent,
             strURL = "http://query.nictusa.com/dcdev/posted/" +
               intFecFileID.ToString ("########") + ".fec";

      // ServicePointManager.SecurityProtocol is a process-wide setting, so this assignment also
      // applies to other web requests made later in the same process.
      ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
      try
        {
        HttpWebRequest    webrequest =
          (HttpWebRequest) HttpWebRequest.Create(strURL);
        // HttpWebRequest.Timeout is in milliseconds, so GetResponse waits at most two seconds; a
        // timeout raises a WebException and the method returns null.
        webrequest.Timeout   = 2000;

        HttpWebResponse   webresponse =
          (HttpWebResponse) webrequest.GetResponse ();
        Stream            stream = webresponse.GetResponseStream ();
        StreamReader       reader = new StreamReader(stream);

        strContent =
          reader.ReadToEnd ();

        // Closing the StreamReader also closes the response stream it wraps.
        reader.Close ();
        }
      catch (WebException)
        {
        // Only WebException is caught here; any other exception type thrown while building or
        // reading the request reaches the caller.
        strContent = null;
        }
      return (strContent);
      }
    /// <summary>
    /// Opens the local copy of a filing named by its ID and returns a reader, or null when opening
    /// fails; the caller owns the returned reader and must close it.
    /// </summary>
    public static StreamReader GetReaderFromFile(
        TrlCore_Context context,
        int intFecFileID
        )
      {
      StreamReader readerResult;

      //C:\FEC\FECFiles\329.fec
      string strPath =
          "C:\\FEC\\FECFiles\\" + intFecFileID.ToString ("######") + ".fec";

      FileInfo fileinfo =
        new FileInfo (strPath);

      try
        {
        // FileInfo.OpenText opens the file for reading as UTF-8 text; the file is only opened here
        // and not read.
        readerResult = fileinfo.OpenText ();
        }
      catch (Exception)
        {
        // Every exception from opening (missing file, no access, locked file) turns into a null
        // result, so callers must check for null before reading.
        readerResult = null;
        }
      return (readerResult);
      }
    /// <summary>
    /// Same as the ID overload, but opens the exact path given; the FileInfo is built before the
    /// try, so a null or malformed path throws from its constructor instead of returning null.
    /// </summary>
    public static StreamReader GetReaderFromFile(
        TrlCore_Context context,
        string strPath
        )
      {
      StreamReader readerResult;

      //C:\FEC\FECFiles\329.fec
      FileInfo fileinfo =
        new FileInfo (strPath);

      try
        {
        readerResult = fileinfo.OpenText ();
        }
      catch (Exception)
        {
        readerResult = null;
        }
      return (readerResult);
      }
    [AutoUpdate()]
    protected override(System.Reflection.PropertyInfo [], System.Reflection.FieldInfo []) 
        GetReflectionInfo()
      {
      // Returns the public properties and every public and non-public instance field, so the
      // protected descriptor fields and the sqlorg and sqlsoftware join fields are all included.
      return(GetType().GetProperties(), 
        GetType().GetFields(System.Reflection.BindingFlags.Instance |
          System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
      }
    [AutoUpdate()]
    [JoinInner()]
    [JoinLinkage("OrgId", "OrgId")]
    [JoinTableReference("sqlorg")]
    public TrlCore_SqlTable_Organization Join_Organization()
      {
      // A second call on the same instance throws, because sqlorg is already set and the join
      // would be added twice.
      if (sqlorg != null)
        throw new ExtCore_Exception (
            "redundant join request", 
            "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_FecFile.CS",
            "Join_Organization",
            653
          );

      // The joined table shares this table's context, and the instance is stored in sqlorg, which
      // the JoinTableReference attribute names.
      sqlorg = new TrlCore_SqlTable_Organization (context);
      // Links this table's OrgId to the organization table's OrgId, the same pair the JoinLinkage
      // attribute declares, as an inner join.
      Join (sqlorg, OrgId, sqlorg.OrgId);
      return(sqlorg);
      }
    [AutoUpdate()]
    [JoinInner()]
    [JoinLinkage("SoftwareId", "SoftwareId")]
    [JoinTableReference("sqlsoftware")]
    public TrlCore_SqlTable_FecCompetitorSoftware Join_Software()
      {
      // Same single-use guard as Join_Organization, keyed on sqlsoftware.
      if (sqlsoftware != null)
        throw new ExtCore_Exception (
            "redundant join request", 
            "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_FecFile.CS",
            "Join_Software",
            669
          );

      sqlsoftware = new TrlCore_SqlTable_FecCompetitorSoftware (context);
      // Inner join from SoftwareId to the software table's SoftwareId, matching the JoinLinkage
      // attribute.
      Join (sqlsoftware, SoftwareId, sqlsoftware.SoftwareId);
      return(sqlsoftware);
      }
    public override void JoinSearchTables()
      {
      // Calls both joins in turn, so calling this after either join has already run on the
      // instance throws the redundant-join exception.
      Join_Organization();
      Join_Software();
      }
    public string SelectRowsForOrganization(
        ExtCore_SqlParm sqlparmOrgId
        )
      {
      // The filter is added before SetSqlSelect builds the statement, and the value stays a
      // parameter rather than being pasted into the SQL text.
      Where (OrgId, "=", sqlparmOrgId);

      SetSqlSelect ();

      // Returns strSql, the inherited field that SetSqlSelect has just filled with the statement
      // text.
      return (strSql);
      }
    public override void SetDefaultOrder()
      {
      SetOrder (FecFileId);
      }
    public override void SetTableInfo()
      {
      // TableName uses "TB" plus the six-digit TableId, the same way column names pad their IDs,
      // so 46001 gives "TB046001".
      TableName                = "TB046001";
      TableId                  = 46001;
      ViewName                 = "viewFecFile";
      DisplayName              = "FecFile";
      SymbolicName             = "FecFile";
      TriggersSupplied         = true;

      // Restricts the table to registered databases, and "License" is the one database this table
      // registers.
      RegisteredDatabasesOnly  = true;
      RegisterDatabase ("License");

      // Called last so it runs after every table property and the database registration above are
      // set.
      SqlInitialize();
      }
  }
}
