/*
 * Describes the Lender SQL table for the ExtCore table layer. Each column is exposed as a
 * descriptor that is built the first time it is asked for, keyed by a numeric id and a matching
 * "CL" column code. Five decimal columns are virtual: they are computed by SUM subqueries over
 * table TB011608, filtered by period dates. SetTableInfo supplies the table code and names and
 * then calls SqlInitialize. Lookups set the inherited strWhere, call SqlRead and then read
 * descriptor texts. Outer joins to the Nation, Voter and ZipCode tables are built on demand, kept
 * in public fields, and each may be requested only once per instance.
 */
using System;
using System.Reflection;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
  {
  [AutoUpdate] [SqlTable]
  public class TrlCore_SqlTable_Lender : TrlCore_SqlTable
    {
    /// <summary>
    /// Narrows the base context to TrlCore_Context so members such as global.TableExtensions can be
    /// reached without a cast at each use.
    /// </summary>
    public TrlCore_Context                   context              { get { return (TrlCore_Context)base.context; } }
    /// <summary>
    /// Static, so one ExtCore_SqlTableStaticData object is shared by every Lender table instance;
    /// the StaticData override hands out that shared object rather than a per-instance copy.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData        StaticData  { get { return _StaticData; } }

    /// <summary>
    /// Backing fields for the descriptor properties below; each stays null until its property is
    /// first read.
    /// </summary>
    protected ExtCore_DescBool    _CandidateFlag;  
    protected ExtCore_DescDecimal _Loans , _LoansBeforePeriod , _LoansThisPeriod , _LoansThruPeriodEnd , _LoansYearThruPeriodEnd;  
    protected ExtCore_DescInteger _CorporationTypeId , _LenderId , _StateRelationId , _VoterId;  
    protected ExtCore_DescString  _AuthTitle , _BusCity , _BusFaxPhone , _BusNationCode , _BusState , _BusStreet , _BusStreet2 , _BusZipCode , _City , _CompanyName , _CreditorTypeCode , _Employer , _EntityFilerId , _EntityTypeCode , _FaxPhone , _FirstName , _HomePhone , _LastName , _NationCode , _Occupation , _State , _Street , _Street2 , _WorkPhone , _ZipCode;  
    
    /// <summary>
    /// Each column has a numeric id and a string code. The code is "CL" followed by the id
    /// zero-padded to six digits, so 21035 becomes "CL021035". An id and its code must be changed
    /// together.
    /// </summary>
    public const int    _ID_AuthTitle                =    21035;
    public const int    _ID_BusCity                  =    50608;
    public const int    _ID_BusFaxPhone              =    11475;
    public const int    _ID_BusNationCode            =    50609;
    public const int    _ID_BusState                 =    50607;
    public const int    _ID_BusStreet                =    11476;
    public const int    _ID_BusStreet2               =    50606;
    public const int    _ID_BusZipCode               =    11477;
    public const int    _ID_CandidateFlag            =    11478;
    public const int    _ID_City                     =    49788;
    public const int    _ID_CompanyName              =    11479;
    public const int    _ID_CorporationTypeId        =    52702;
    public const int    _ID_CreditorTypeCode         =    11480;
    public const int    _ID_Employer                 =    11481;
    public const int    _ID_EntityFilerId            =    16081;
    public const int    _ID_EntityTypeCode           =    41930;
    public const int    _ID_FaxPhone                 =    11482;
    public const int    _ID_FirstName                =    11483;
    public const int    _ID_HomePhone                =    11484;
    public const int    _ID_LastName                 =    11485;
    public const int    _ID_LenderId                 =    11486;
    public const int    _ID_Loans                    =    45849;
    public const int    _ID_LoansBeforePeriod        =    45850;
    public const int    _ID_LoansThisPeriod          =    45851;
    public const int    _ID_LoansThruPeriodEnd       =    45852;
    public const int    _ID_LoansYearThruPeriodEnd   =    45853;
    public const int    _ID_NationCode               =    50605;
    public const int    _ID_Occupation               =    11487;
    public const int    _ID_State                    =    49789;
    public const int    _ID_StateRelationId          =    52733;
    public const int    _ID_Street                   =    11488;
    public const int    _ID_Street2                  =    11489;
    public const int    _ID_VoterId                  =    45825;
    public const int    _ID_WorkPhone                =    11490;
    public const int    _ID_ZipCode                  =    11491;
    public const string _CL_AuthTitle                = "CL021035";
    public const string _CL_BusCity                  = "CL050608";
    public const string _CL_BusFaxPhone              = "CL011475";
    public const string _CL_BusNationCode            = "CL050609";
    public const string _CL_BusState                 = "CL050607";
    public const string _CL_BusStreet                = "CL011476";
    public const string _CL_BusStreet2               = "CL050606";
    public const string _CL_BusZipCode               = "CL011477";
    public const string _CL_CandidateFlag            = "CL011478";
    public const string _CL_City                     = "CL049788";
    public const string _CL_CompanyName              = "CL011479";
    public const string _CL_CorporationTypeId        = "CL052702";
    public const string _CL_CreditorTypeCode         = "CL011480";
    public const string _CL_Employer                 = "CL011481";
    public const string _CL_EntityFilerId            = "CL016081";
    public const string _CL_EntityTypeCode           = "CL041930";
    public const string _CL_FaxPhone                 = "CL011482";
    public const string _CL_FirstName                = "CL011483";
    public const string _CL_HomePhone                = "CL011484";
    public const string _CL_LastName                 = "CL011485";
    public const string _CL_LenderId                 = "CL011486";
    public const string _CL_Loans                    = "CL045849";
    public const string _CL_LoansBeforePeriod        = "CL045850";
    public const string _CL_LoansThisPeriod          = "CL045851";
    public const string _CL_LoansThruPeriodEnd       = "CL045852";
    public const string _CL_LoansYearThruPeriodEnd   = "CL045853";
    public const string _CL_NationCode               = "CL050605";
    public const string _CL_Occupation               = "CL011487";
    public const string _CL_State                    = "CL049789";
    public const string _CL_StateRelationId          = "CL052733";
    public const string _CL_Street                   = "CL011488";
    public const string _CL_Street2                  = "CL011489";
    public const string _CL_VoterId                  = "CL045825";
    public const string _CL_WorkPhone                = "CL011490";
    public const string _CL_ZipCode                  = "CL011491";
    
    /// <summary>
    /// Every descriptor property follows the same pattern: on first access it creates the
    /// descriptor with its id, code and name and caches it in the backing field; later reads return
    /// the cached object.
    /// </summary>
    [ColumnDescriptor] public ExtCore_DescBool CandidateFlag { get { if(_CandidateFlag == null) { _CandidateFlag = CreateDescBool(_ID_CandidateFlag, _CL_CandidateFlag, "CandidateFlag"); } return _CandidateFlag; } }
    /// <summary>
    /// Virtual column: the derivation delegate supplies a SQL expression instead of a stored
    /// column. The argument 2 is passed the same way to all five decimal descriptors.
    /// </summary>
    [VirtualColumnDescriptor] public ExtCore_DescDecimal Loans { get { if(_Loans == null) { _Loans = CreateDescDecimal(_ID_Loans, _CL_Loans, "Loans", 2 , GetDerivation_Loans); } return _Loans; } }
    [VirtualColumnDescriptor] public ExtCore_DescDecimal LoansBeforePeriod { get { if(_LoansBeforePeriod == null) { _LoansBeforePeriod = CreateDescDecimal(_ID_LoansBeforePeriod, _CL_LoansBeforePeriod, "LoansBeforePeriod", 2 , GetDerivation_LoansBeforePeriod); } return _LoansBeforePeriod; } }
    [VirtualColumnDescriptor] public ExtCore_DescDecimal LoansThisPeriod { get { if(_LoansThisPeriod == null) { _LoansThisPeriod = CreateDescDecimal(_ID_LoansThisPeriod, _CL_LoansThisPeriod, "LoansThisPeriod", 2 , GetDerivation_LoansThisPeriod); } return _LoansThisPeriod; } }
    [VirtualColumnDescriptor] public ExtCore_DescDecimal LoansThruPeriodEnd { get { if(_LoansThruPeriodEnd == null) { _LoansThruPeriodEnd = CreateDescDecimal(_ID_LoansThruPeriodEnd, _CL_LoansThruPeriodEnd, "LoansThruPeriodEnd", 2 , GetDerivation_LoansThruPeriodEnd); } return _LoansThruPeriodEnd; } }
    [VirtualColumnDescriptor] public ExtCore_DescDecimal LoansYearThruPeriodEnd { get { if(_LoansYearThruPeriodEnd == null) { _LoansYearThruPeriodEnd = CreateDescDecimal(_ID_LoansYearThruPeriodEnd, _CL_LoansYearThruPeriodEnd, "LoansYearThruPeriodEnd", 2 , GetDerivation_LoansYearThruPeriodEnd); } return _LoansYearThruPeriodEnd; } }
    /// <summary>
    /// NullAllowed is set right after creation and inside the null check, so it is applied once, on
    /// the same object that is cached.
    /// </summary>
    [ColumnDescriptor] public ExtCore_DescInteger CorporationTypeId { get { if(_CorporationTypeId == null) { _CorporationTypeId = CreateDescInteger(_ID_CorporationTypeId, _CL_CorporationTypeId, "CorporationTypeId", true); _CorporationTypeId.NullAllowed = true; } return _CorporationTypeId; } }
    /// <summary>
    /// LenderId is built with the identity factory and marked IdentityKey. Its code CL011486 is the
    /// one GetCreditorTypeCode filters on, and the derivation subqueries correlate on its
    /// SqlColName.
    /// </summary>
    [ColumnDescriptor] [IdentityKey] public ExtCore_DescInteger LenderId { get { if(_LenderId == null) { _LenderId = CreateDescInteger_Identity(_ID_LenderId, _CL_LenderId, "LenderId"); } return _LenderId; } }
    [ColumnDescriptor] public ExtCore_DescInteger StateRelationId { get { if(_StateRelationId == null) { _StateRelationId = CreateDescInteger(_ID_StateRelationId, _CL_StateRelationId, "StateRelationId", true); _StateRelationId.NullAllowed = true; } return _StateRelationId; } }
    [ColumnDescriptor] public ExtCore_DescInteger VoterId { get { if(_VoterId == null) { _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId", true); _VoterId.NullAllowed = true; } return _VoterId; } }
    /// <summary>
    /// The number after the name is the string length given to the descriptor, for example 20 here
    /// and 255 for several address fields.
    /// </summary>
    [ColumnDescriptor] public ExtCore_DescString AuthTitle { get { if(_AuthTitle == null) { _AuthTitle = CreateDescString(_ID_AuthTitle, _CL_AuthTitle, "AuthTitle", 20); } return _AuthTitle; } }
    [ColumnDescriptor] public ExtCore_DescString BusCity { get { if(_BusCity == null) { _BusCity = CreateDescString(_ID_BusCity, _CL_BusCity, "BusCity", 255); } return _BusCity; } }
    /// <summary>
    /// The four phone descriptors (BusFaxPhone, FaxPhone, HomePhone, WorkPhone) share length 14 and
    /// the same extra numeric argument.
    /// </summary>
    [ColumnDescriptor] public ExtCore_DescString BusFaxPhone { get { if(_BusFaxPhone == null) { _BusFaxPhone = CreateDescString(_ID_BusFaxPhone, _CL_BusFaxPhone, "BusFaxPhone", 14 , 43644); } return _BusFaxPhone; } }
    [ColumnDescriptor] public ExtCore_DescString BusNationCode { get { if(_BusNationCode == null) { _BusNationCode = CreateDescString(_ID_BusNationCode, _CL_BusNationCode, "BusNationCode", 255); } return _BusNationCode; } }
    [ColumnDescriptor] public ExtCore_DescString BusState { get { if(_BusState == null) { _BusState = CreateDescString(_ID_BusState, _CL_BusState, "BusState", 255); } return _BusState; } }
    [ColumnDescriptor] public ExtCore_DescString BusStreet { get { if(_BusStreet == null) { _BusStreet = CreateDescString(_ID_BusStreet, _CL_BusStreet, "BusStreet", 30 , true , false); } return _BusStreet; } }
    [ColumnDescriptor] public ExtCore_DescString BusStreet2 { get { if(_BusStreet2 == null) { _BusStreet2 = CreateDescString(_ID_BusStreet2, _CL_BusStreet2, "BusStreet2", 255 , true , false); } return _BusStreet2; } }
    [ColumnDescriptor] public ExtCore_DescString BusZipCode { get { if(_BusZipCode == null) { _BusZipCode = CreateDescString(_ID_BusZipCode, _CL_BusZipCode, "BusZipCode", 5); } return _BusZipCode; } }
    [ColumnDescriptor] public ExtCore_DescString City { get { if(_City == null) { _City = CreateDescString(_ID_City, _CL_City, "City", 255); } return _City; } }
    [ColumnDescriptor] public ExtCore_DescString CompanyName { get { if(_CompanyName == null) { _CompanyName = CreateDescString(_ID_CompanyName, _CL_CompanyName, "CompanyName", 200 , true , false); } return _CompanyName; } }
    [ColumnDescriptor] public ExtCore_DescString CreditorTypeCode { get { if(_CreditorTypeCode == null) { _CreditorTypeCode = CreateDescString(_ID_CreditorTypeCode, _CL_CreditorTypeCode, "CreditorTypeCode", 3); } return _CreditorTypeCode; } }
    [ColumnDescriptor] public ExtCore_DescString Employer { get { if(_Employer == null) { _Employer = CreateDescString(_ID_Employer, _CL_Employer, "Employer", 30 , true , false); } return _Employer; } }
    [ColumnDescriptor] public ExtCore_DescString EntityFilerId { get { if(_EntityFilerId == null) { _EntityFilerId = CreateDescString(_ID_EntityFilerId, _CL_EntityFilerId, "EntityFilerId", 30); } return _EntityFilerId; } }
    [ColumnDescriptor] public ExtCore_DescString EntityTypeCode { get { if(_EntityTypeCode == null) { _EntityTypeCode = CreateDescString(_ID_EntityTypeCode, _CL_EntityTypeCode, "EntityTypeCode", 3); } return _EntityTypeCode; } }
    [ColumnDescriptor] public ExtCore_DescString FaxPhone { get { if(_FaxPhone == null) { _FaxPhone = CreateDescString(_ID_FaxPhone, _CL_FaxPhone, "FaxPhone", 14 , 43644); } return _FaxPhone; } }
    [ColumnDescriptor] public ExtCore_DescString FirstName { get { if(_FirstName == null) { _FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 30 , true , true); } return _FirstName; } }
    [ColumnDescriptor] public ExtCore_DescString HomePhone { get { if(_HomePhone == null) { _HomePhone = CreateDescString(_ID_HomePhone, _CL_HomePhone, "HomePhone", 14 , 43644); } return _HomePhone; } }
    /// <summary>
    /// LastName passes a single trailing true, while FirstName passes true, true and several other
    /// fields pass true, false; the overloads differ only in these flags.
    /// </summary>
    [ColumnDescriptor] public ExtCore_DescString LastName { get { if(_LastName == null) { _LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 30 , true); } return _LastName; } }
    [ColumnDescriptor] public ExtCore_DescString NationCode { get { if(_NationCode == null) { _NationCode = CreateDescString(_ID_NationCode, _CL_NationCode, "NationCode", 255); } return _NationCode; } }
    [ColumnDescriptor] public ExtCore_DescString Occupation { get { if(_Occupation == null) { _Occupation = CreateDescString(_ID_Occupation, _CL_Occupation, "Occupation", 30 , true , false); } return _Occupation; } }
    [ColumnDescriptor] public ExtCore_DescString State { get { if(_State == null) { _State = CreateDescString(_ID_State, _CL_State, "State", 255); } return _State; } }
    [ColumnDescriptor] public ExtCore_DescString Street { get { if(_Street == null) { _Street = CreateDescString(_ID_Street, _CL_Street, "Street", 255 , true , false); } return _Street; } }
    [ColumnDescriptor] public ExtCore_DescString Street2 { get { if(_Street2 == null) { _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 255 , true , false); } return _Street2; } }
    [ColumnDescriptor] public ExtCore_DescString WorkPhone { get { if(_WorkPhone == null) { _WorkPhone = CreateDescString(_ID_WorkPhone, _CL_WorkPhone, "WorkPhone", 14 , 43644); } return _WorkPhone; } }
    [ColumnDescriptor] public ExtCore_DescString ZipCode { get { if(_ZipCode == null) { _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 255); } return _ZipCode; } }
        
    /// <summary>
    /// The four constructors only forward to the base class; the overloads take an optional
    /// explicit database and a flgSelect flag.
    /// </summary>
    public TrlCore_SqlTable_Lender(TrlCore_Context context) : base(context) {}
    public TrlCore_SqlTable_Lender(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {}
    public TrlCore_SqlTable_Lender(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}
    public TrlCore_SqlTable_Lender(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {}
    
    /// <summary>
    /// Left empty because the descriptors are created lazily by their properties rather than up
    /// front.
    /// </summary>
    override public void CreateDescriptors()
      {
      }
    
    override public void CreateTableExtension()
      {
      // The call is skipped whenever _TableExtension is already set, so repeated calls do not ask
      // the global registry again after an extension is attached.
      if (_TableExtension == null) context.global.TableExtensions.GetInstance_Lender(this); 
      }
    
    override public void DefineConstraints()
      {
      // Declares that VoterId refers to column CL005500 of table TB005498. Because VoterId allows
      // nulls, a lender need not have a voter.
      DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
      }
    
    /// <summary>
    /// Replaces any filter already in strWhere with an equality on the LenderId column code, then
    /// reads and returns the CreditorTypeCode text of the row that was loaded. Callers that had set
    /// their own filter on this instance lose it. For intId 7 the filter is "CL011486=7".
    /// </summary>
    public string GetCreditorTypeCode(int intId)
      {
      strWhere = "CL011486=" + intId.ToString();
      SqlRead();
      return CreditorTypeCode.Text;
      }
    
    public string GetDerivation_Loans()
      {
      // Correlates the subquery: rows of TB011608 whose CL011624 matches this row's LenderId
      // column.
      string strSubQuery = StringFromRelation(context, "CL011624", "=", LenderId.SqlColName);
      // Summed across all dates with no period filter. In SQL, SUM over no matching rows gives
      // NULL, not 0, so a lender with no such rows reads as null.
      return "(SELECT SUM (" + "CL011609" + ") FROM " + "TB011608" + " WHERE " + strSubQuery + ")";
      }

    public string GetDerivation_LoansBeforePeriod()
      {
      string strSubQuery = StringFromRelation(context, "CL011624", "=", LenderId.SqlColName);
        // The upper date bound is the day before datetimePeriodStart. For a period starting on the
        // 1st of a month, the bound is the last day of the previous month.
        strSubQuery = StringFromAnd (context, strSubQuery, StringFromDateTo(context, "CL011613", datetimePeriodStart.AddDays(-1) ) );
      return "(SELECT SUM (" + "CL011609" + ") FROM " + "TB011608" + " WHERE " + strSubQuery + ")";
      }

    public string GetDerivation_LoansThisPeriod()
      {
      string strSubQuery = StringFromRelation(context, "CL011624", "=", LenderId.SqlColName);
        // Uses the range from datetimePeriodStart to datetimePeriodEnd. It passes this table to
        // StringFromDateRange, which the single-bound StringFromDateTo calls do not.
        strSubQuery = StringFromAnd (context, strSubQuery, StringFromDateRange(context, this, "CL011613", datetimePeriodStart, datetimePeriodEnd) );
      return "(SELECT SUM (" + "CL011609" + ") FROM " + "TB011608" + " WHERE " + strSubQuery + ")";
      }

    public string GetDerivation_LoansThruPeriodEnd()
      {
      string strSubQuery = StringFromRelation(context, "CL011624", "=", LenderId.SqlColName);
        // Only an upper bound at datetimePeriodEnd, so all earlier rows are included as well.
        strSubQuery = StringFromAnd (context, strSubQuery, StringFromDateTo(context, "CL011613", datetimePeriodEnd ) );
      return "(SELECT SUM (" + "CL011609" + ") FROM " + "TB011608" + " WHERE " + strSubQuery + ")";
      }

    public string GetDerivation_LoansYearThruPeriodEnd()
      {
      string strSubQuery = StringFromRelation(context, "CL011624", "=", LenderId.SqlColName);
        // Same shape as LoansThisPeriod, but the range starts at datetimePeriodStartOfYear instead
        // of datetimePeriodStart.
        strSubQuery = StringFromAnd (context, strSubQuery, StringFromDateRange(context, this, "CL011613", datetimePeriodStartOfYear, datetimePeriodEnd) );
      return "(SELECT SUM (" + "CL011609" + ") FROM " + "TB011608" + " WHERE " + strSubQuery + ")";
      }

    override public string GetDescription()
      {
      // Produces company name plus the identity in parentheses, for example "North Bank (42)".
      // When CompanyName is empty the result starts with a space, such as " (42)".
      return CompanyName.Text + " (" +  LenderId.Data.ToString() + ")";
      }
    
    /// <summary>
    /// Returns the company name when one is present; otherwise it builds the name from the first
    /// and last name.
    /// </summary>
    public string GetLenderName()
      {
      string strResult = CompanyName.Text;
      if(strResult == "") {
        // The joining space is always added, so a missing part would leave a leading or trailing
        // blank; the Trim below removes it. FirstName "" with LastName "Lee" gives "Lee", and both
        // empty gives "".
        strResult = FirstName.Text + " " + LastName.Text;
        strResult = strResult.Trim(); // remove leading & trailing spaces
        }
      return strResult;
      }

    [AutoUpdate] protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
      {
      // Uses the runtime type, so a subclass gets its own properties as well. Fields include
      // non-public instance ones, which covers the protected descriptor backing fields and the
      // public join fields.
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
      }

    [AutoUpdate] [JoinTableReference("sqlnation")]  [JoinOuter] [JoinLinkage("NationCode","NationCode")]
    public TrlCore_SqlTable_Nation JoinOuter_Nation()
      {
      // Each join may be made once per instance: a second call throws instead of replacing the
      // joined table that is already stored in sqlnation.
      if(sqlnation != null) throw new ExtCore_Exception("redundant join request");
      sqlnation = new TrlCore_SqlTable_Nation(context);
      // This overload links the two NationCode descriptors directly and passes no numeric join id,
      // unlike the Voter and ZipCode joins.
      JoinOuter(sqlnation, NationCode, sqlnation.NationCode);
      return sqlnation;
      }

    [AutoUpdate] [JoinTableReference("sqlvoter")]  [JoinOuter] [JoinIdentity("Lender_Voter")] [JoinLinkage("VoterId","ContactId")]
    public TrlCore_SqlTable_Voter JoinOuter_Voter()
      {
      if(sqlvoter != null) throw new ExtCore_Exception("redundant join request");
      sqlvoter = new TrlCore_SqlTable_Voter(context);
      // Links this table's VoterId to the voter table's ContactId, matching the JoinLinkage
      // attribute. The first argument is passed as given.
      JoinOuter(47163, sqlvoter, VoterId, sqlvoter.ContactId);
      return sqlvoter;
      }

    [AutoUpdate] [JoinTableReference("sqlzipcode")]  [JoinOuter] [JoinIdentity("Lender_ZipCode")] [JoinLinkage("ZipCode","ZipCode")]
    public TrlCore_SqlTable_ZipCode JoinOuter_ZipCode()
      {
      if(sqlzipcode != null) throw new ExtCore_Exception("redundant join request");
      sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
      // Joins on the two column names as strings via SqlColName rather than on the descriptor
      // objects.
      JoinOuter(47164, sqlzipcode, ZipCode.SqlColName, sqlzipcode.ZipCode.SqlColName);
      return sqlzipcode;
      }

    /// <summary>
    /// Null until the matching JoinOuter_ method runs; after that they hold the joined table, and
    /// their being non-null is what blocks a second join.
    /// </summary>
    public TrlCore_SqlTable_Nation   sqlnation;  
    public TrlCore_SqlTable_Voter    sqlvoter;  
    public TrlCore_SqlTable_ZipCode  sqlzipcode;  
    
    override public void JoinSearchTables()
      {
      // Only the Voter and ZipCode joins are made for searches; Nation is not joined here. Calling
      // this twice on one instance throws, because both fields are already set.
      JoinOuter_Voter();
      JoinOuter_ZipCode();
      }
    
    override public void SetDefaultOrder()
      {
      // Orders by company name, with LenderId breaking ties so rows that share a name still come
      // back in a fixed order.
      SetOrder(CompanyName, LenderId);
      }
    
    override public void SetTableInfo()
      {
      // TableName matches the "TB" plus six-digit form of TableId (11474 gives "TB011474"), so the
      // two values should be changed together.
      TableName = "TB011474";
      TableId = 11474;
      ViewName = "viewLender";
      DisplayName = "Lender";
      SymbolicName = "Lender";
      TriggersSupplied = true;
      // Called after all table identity fields are set, so anything SqlInitialize reads from them
      // sees the final values.
      SqlInitialize();
      }
    }
  }
