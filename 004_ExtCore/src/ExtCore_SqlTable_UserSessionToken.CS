namespace ExtCore
{
  [AutoUpdate] [SqlTable] public class ExtCore_SqlTable_UserSessionToken : ExtCore_SqlTable
  {
    public ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction;
    public ExtCore_SqlTable_UserSession sqlusersession;

    protected ExtCore_DescBool _RevokedAccess;
    protected ExtCore_DescDateTime _RefreshTokenExpiresUtc;
    protected ExtCore_DescDateTime _RefreshTokenLastRequestUtc;
    protected ExtCore_DescInteger _Id;
    protected ExtCore_DescInteger _NumberOfRefreshRequests;
    protected ExtCore_DescInteger _UserId;
    protected ExtCore_DescLong _SessionId;
    protected ExtCore_DescString _IpAddress;
    protected ExtCore_DescString _RefreshToken;

    public const int _ID_Id = 54022;
    public const int _ID_IpAddress = 54016;
    public const int _ID_NumberOfRefreshRequests = 54020;
    public const int _ID_RefreshToken = 54017;
    public const int _ID_RefreshTokenExpiresUtc = 54018;
    public const int _ID_RefreshTokenLastRequestUtc = 54019;
    public const int _ID_RevokedAccess = 54024;
    public const int _ID_SessionId = 54023;
    public const int _ID_UserId = 54025;

    public const string _CL_Id = "CL054022";
    public const string _CL_IpAddress = "CL054016";
    public const string _CL_NumberOfRefreshRequests = "CL054020";
    public const string _CL_RefreshToken = "CL054017";
    public const string _CL_RefreshTokenExpiresUtc = "CL054018";
    public const string _CL_RefreshTokenLastRequestUtc = "CL054019";
    public const string _CL_RevokedAccess = "CL054024";
    public const string _CL_SessionId = "CL054023";
    public const string _CL_UserId = "CL054025";

//### TABLE PROPERTIES

//   .###.....######.##.....##.########.#### ########..########
//   ####....##......##.....##....##.....##.##.....##.##......
//  .####....##......##.....##....##.....##.##......##.##......
//  .####....######.##.....##....##.....##.########..######..
//   ####.....##......##.....##....##.....##.##...##...##......
//   ####....##......##.....##....##.....##.##....##..##......
//   .###.....######...#######.....##....#### ##.....##.########

    public new ExtCore_Context context { get { return base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } } static readonly ExtCore_SqlTableStaticData _StaticData = new();

    [ColumnDescriptor] public ExtCore_DescBool          RevokedAccess           { get { if (_RevokedAccess         == null) { _RevokedAccess         = CreateDescBool     (_ID_RevokedAccess, _CL_RevokedAccess   , "RevokedAccess"                           ); } return _RevokedAccess         ; } }
    [ColumnDescriptor] public ExtCore_DescDateTime      RefreshTokenExpiresUtc   { get { if (_RefreshTokenExpiresUtc  == null) { _RefreshTokenExpiresUtc  = CreateDescDateTime (_ID_RefreshTokenExpiresUtc, _CL_RefreshTokenExpiresUtc, "RefreshTokenExpiresUtc"); _RefreshTokenExpiresUtc.LargeDateTime = true; } return _RefreshTokenExpiresUtc  ; } }
    [ColumnDescriptor] public ExtCore_DescDateTime      RefreshTokenLastRequestUtc { get { if (_RefreshTokenLastRequestUtc == null) { _RefreshTokenLastRequestUtc = CreateDescDateTime (_ID_RefreshTokenLastRequestUtc, _CL_RefreshTokenLastRequestUtc, "RefreshTokenLastRequestUtc"); _RefreshTokenLastRequestUtc.LargeDateTime = true; } return _RefreshTokenLastRequestUtc; } }
    [ColumnDescriptor] [IdentityKey] public ExtCore_DescInteger Id                            { get { if (_Id                           == null) { _Id                           = CreateDescInteger_Identity (_ID_Id, _CL_Id                            , "Id"                                       ); } return _Id                           ; } }
    [ColumnDescriptor] public ExtCore_DescInteger NumberOfRefreshRequests { get { if (_NumberOfRefreshRequests == null) { _NumberOfRefreshRequests = CreateDescInteger  (_ID_NumberOfRefreshRequests, _CL_NumberOfRefreshRequests, "NumberOfRefreshRequests"                 ); } return _NumberOfRefreshRequests; } set { } }
    [ColumnDescriptor] public ExtCore_DescInteger       UserId                  { get { if (_UserId                 == null) { _UserId                 = CreateDescInteger  (_ID_UserId, _CL_UserId            , "UserId"                                   ); } return _UserId                 ; } }
    [ColumnDescriptor] public ExtCore_DescLong          SessionId               { get { if (_SessionId              == null) { _SessionId              = CreateDescLong     (_ID_SessionId, _CL_SessionId          , "SessionId"                                ); } return _SessionId              ; } }
    [ColumnDescriptor] public ExtCore_DescString        IpAddress               { get { if (_IpAddress              == null) { _IpAddress              = CreateDescString   (_ID_IpAddress, _CL_IpAddress      , "IpAddress"                      , 255     ); } return _IpAddress              ; } }
    [ColumnDescriptor] public ExtCore_DescString        RefreshToken            { get { if (_RefreshToken           == null) { _RefreshToken           = CreateDescString   (_ID_RefreshToken, _CL_RefreshToken, "RefreshToken"                   , 255     ); } return _RefreshToken           ; } }

//   ########..########.########...#######..########.########
//   ##.....##.##.......##.....##.##.....##....##....##......
//   ##.....##.##.......##.....##.##.....##....##....##......
//   ##.....##.######...########..##.....##....##....######..
//   ##.....##.##.......##...##...##.....##....##....##......
//   ##.....##.##.......##....##..##.....##....##....##......
//   ########..########.##.....##..#######.....##....########

    public ExtCore_SqlTable_UserSessionToken(ExtCore_Context context                                        ) : base(context                   ) {}
    public ExtCore_SqlTable_UserSessionToken(ExtCore_Context context, bool flgSelect                           ) : base(context, flgSelect        ) {}
    public ExtCore_SqlTable_UserSessionToken(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase          ) : base(context, sqldatabase      ) {}
    public ExtCore_SqlTable_UserSessionToken(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {}

//   .##....##.########.##......##
//   .##...##.....##....##..##..##
//   .##..##......##....##..##..##
//   .#####.......##....##..##..##
//   .##..##......##....##..##..##
//   .##...##.....##....##..##..##
//   .##....##....##.....###..###.

    public override void CreateDescriptors() { return; }

    public override ExtCore_SqlTable CreateExportTable()
    { return (ExtCore_SqlTable_UserSessionToken)context.global.SessionTableClassTemplate.CreateNewInstance(sqldatabase); }

    public override void DefineConstraints()
    {
      DefineConstraint_Foreign(SessionId, ExtCore_TableNames.UserSession, "CL043150");
      DefineConstraint_Foreign(UserId   , ExtCore_TableNames.User       , "CL011072");
      return;
    }

    public override string GetDescription() 
    { return "Session Token: ["+Id.Data+"]"; }

    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      var ar1 = GetType().GetProperties();
      var ar2 = GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
      return (ar1, ar2);
    }
    
    public ExtCore_SqlTable_UserSession JoinOuter_UserSession()
    {
      if (sqlusersession != null) throw new ExtCore_Exception("redundant join request");
      sqlusersession = (ExtCore_SqlTable_UserSession)context.global.UserTableClassTemplate.CreateNewInstance(sqldatabase);
      JoinOuter(sqlusersession, SessionId, sqlusersession.SessionKey);
      return sqlusersession;
    }

    public override void SetDefaultOrder()
    { SetOrder(Id, SessionId); return; }

    public override void SetTableInfo()
    {
      TableName                 = ExtCore_TableNames.UserSessionToken;
      TableId                   = 54021;
      ViewName                  = "viewSessionToken";
      SymbolicName              = "SessionToken";
      DisplayName               = "Session Token";
      SkipExport                = true;
      SqlInitialize();
      return;
    }
  }
}
