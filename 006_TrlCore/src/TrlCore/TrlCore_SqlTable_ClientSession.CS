using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;
using ExtCore;

namespace TrlCore {
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_ClientSession : TrlCore_SqlTable {
		#region Descriptors
		protected ExtCore_DescDateTime _LastCheckpointTime;
		/// <summary>
		/// ClientSession table / 
		/// Last Checkpoint / 
		/// Last checkpoint time.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescDateTime LastCheckpointTime {
			get {
				if(_LastCheckpointTime == null) {
					_LastCheckpointTime = CreateDescDateTime(_ID_LastCheckpointTime, _CL_LastCheckpointTime, "LastCheckpointTime");
					_LastCheckpointTime.LargeDateTime = true;
					_LastCheckpointTime.DefaultDisplayFormat = "g";
				}
				return _LastCheckpointTime;
			}
		} //LastCheckpointTime
		public const int    _ID_LastCheckpointTime = 53288;
		public const string _CL_LastCheckpointTime = "CL053288";

		protected ExtCore_DescDateTime _LoginTime;
		/// <summary>
		/// ClientSession table / 
		/// Login / 
		/// Login time.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescDateTime LoginTime {
			get {
				if(_LoginTime == null) {
					_LoginTime = CreateDescDateTime(_ID_LoginTime, _CL_LoginTime, "LoginTime");
					_LoginTime.LargeDateTime = true;
					_LoginTime.DefaultDisplayFormat = "g";
				}
				return _LoginTime;
			}
		} //LoginTime
		public const int    _ID_LoginTime = 53260;
		public const string _CL_LoginTime = "CL053260";

		protected ExtCore_DescDateTime _LogoutTime;
		/// <summary>
		/// ClientSession table / 
		/// Logout / 
		/// Logout time.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescDateTime LogoutTime {
			get {
				if(_LogoutTime == null) {
					_LogoutTime = CreateDescDateTime(_ID_LogoutTime, _CL_LogoutTime, "LogoutTime");
					_LogoutTime.LargeDateTime = true;
					_LogoutTime.DefaultDisplayFormat = "g";
				}
				return _LogoutTime;
			}
		} //LogoutTime
		public const int    _ID_LogoutTime = 53261;
		public const string _CL_LogoutTime = "CL053261";

		protected ExtCore_DescDecimal _CheckpointSQLWaitTime;
		/// <summary>
		/// ClientSession table / 
		/// Checkpoint SQL Wait Ti / 
		/// SQL Wait time this checkpoint since reset
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescDecimal CheckpointSQLWaitTime {
			get {
				if(_CheckpointSQLWaitTime == null) {
					_CheckpointSQLWaitTime = CreateDescDecimal(_ID_CheckpointSQLWaitTime, _CL_CheckpointSQLWaitTime, "CheckpointSQLWaitTime", 2);
				}
				return _CheckpointSQLWaitTime;
			}
		} //CheckpointSQLWaitTime
		public const int    _ID_CheckpointSQLWaitTime = 53345;
		public const string _CL_CheckpointSQLWaitTime = "CL053345";

		protected ExtCore_DescDecimal _CheckpointSQLWaitTimePerOp;
		/// <summary>
		/// ClientSession table / 
		/// SQL Wait Time per Oper SP / 
		/// SQL wait time per operation during this checkpoint session segment. Beware of small counts; 
		/// the averages get large and misleading.
		/// </summary>
		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CheckpointSQLWaitTimePerOp {
			get {
				if(_CheckpointSQLWaitTimePerOp == null) {
					_CheckpointSQLWaitTimePerOp = CreateDescDecimal(_ID_CheckpointSQLWaitTimePerOp, _CL_CheckpointSQLWaitTimePerOp, "CheckpointSQLWaitTimePerOp", 2);
					_CheckpointSQLWaitTimePerOp.Derivation = "(0.0)";
				}
				return _CheckpointSQLWaitTimePerOp;
			}
		} //CheckpointSQLWaitTimePerOp
		public const int    _ID_CheckpointSQLWaitTimePerOp = 53493;
		public const string _CL_CheckpointSQLWaitTimePerOp = "CL053493";

		protected ExtCore_DescDecimal _SQLWaitTime;
		/// <summary>
		/// ClientSession table / 
		/// SQL Wait Time / 
		/// SQL wait time this session.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescDecimal SQLWaitTime {
			get {
				if(_SQLWaitTime == null) {
					_SQLWaitTime = CreateDescDecimal(_ID_SQLWaitTime, _CL_SQLWaitTime, "SQLWaitTime", 2);
				}
				return _SQLWaitTime;
			}
		} //SQLWaitTime
		public const int    _ID_SQLWaitTime = 53346;
		public const string _CL_SQLWaitTime = "CL053346";

		protected ExtCore_DescDecimal _SQLWaitTimePerOperation;
		/// <summary>
		/// ClientSession table / 
		/// SQL Wait Time per Op SP / 
		/// SQL wait time per operation during this session. Beware of small counts; the averages 
		/// get large and misleading.
		/// </summary>
		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal SQLWaitTimePerOperation {
			get {
				if(_SQLWaitTimePerOperation == null) {
					_SQLWaitTimePerOperation = CreateDescDecimal(_ID_SQLWaitTimePerOperation, _CL_SQLWaitTimePerOperation, "SQLWaitTimePerOperation", 2);
					_SQLWaitTimePerOperation.Derivation = "(0.0)";
				}
				return _SQLWaitTimePerOperation;
			}
		} //SQLWaitTimePerOperation
		public const int    _ID_SQLWaitTimePerOperation = 53494;
		public const string _CL_SQLWaitTimePerOperation = "CL053494";

		protected ExtCore_DescInteger _ApplicationId;
		/// <summary>
		/// ClientSession table / 
		/// Application RecId / 
		/// Record ID of App. References Application.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger ApplicationId {
			get {
				if(_ApplicationId == null) {
					_ApplicationId = CreateDescInteger(_ID_ApplicationId, _CL_ApplicationId, "ApplicationId");
					_ApplicationId.NullAllowed = true;
				}
				return _ApplicationId;
			}
		} //ApplicationId
		public const int    _ID_ApplicationId = 53567;
		public const string _CL_ApplicationId = "CL053567";

		protected ExtCore_DescInteger _CheckpointSQLOperCount;
		/// <summary>
		/// ClientSession table / 
		/// Checkpoint SQL Oper Cou / 
		/// Checkpoint SQL operation count since last checkpoint.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger CheckpointSQLOperCount {
			get {
				if(_CheckpointSQLOperCount == null) {
					_CheckpointSQLOperCount = CreateDescInteger(_ID_CheckpointSQLOperCount, _CL_CheckpointSQLOperCount, "CheckpointSQLOperCount");
					_CheckpointSQLOperCount.IsSummable = true;
				}
				return _CheckpointSQLOperCount;
			}
		} //CheckpointSQLOperCount
		public const int    _ID_CheckpointSQLOperCount = 53341;
		public const string _CL_CheckpointSQLOperCount = "CL053341";

		protected ExtCore_DescInteger _CheckpointTransactionCount;
		/// <summary>
		/// ClientSession table / 
		/// Checkpoint Trans Cou / 
		/// Checkpoint Transaction count since last checkpoint.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger CheckpointTransactionCount {
			get {
				if(_CheckpointTransactionCount == null) {
					_CheckpointTransactionCount = CreateDescInteger(_ID_CheckpointTransactionCount, _CL_CheckpointTransactionCount, "CheckpointTransactionCount");
					_CheckpointTransactionCount.IsSummable = true;
				}
				return _CheckpointTransactionCount;
			}
		} //CheckpointTransactionCount
		public const int    _ID_CheckpointTransactionCount = 53289;
		public const string _CL_CheckpointTransactionCount = "CL053289";

		protected ExtCore_DescInteger _ClientId;
		/// <summary>
		/// ClientSession table / 
		/// Organization RecId / 
		/// Client record ID. References the client (organization via org table).
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger ClientId {
			get {
				if(_ClientId == null) {
					_ClientId = CreateDescInteger(_ID_ClientId, _CL_ClientId, "ClientId");
				}
				return _ClientId;
			}
		} //ClientId
		public const int    _ID_ClientId = 53259;
		public const string _CL_ClientId = "CL053259";

		protected ExtCore_DescInteger _ClientUserId;
		/// <summary>
		/// ClientSession table / 
		/// UserId / 
		/// Numeric client internal user ID.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger ClientUserId {
			get {
				if(_ClientUserId == null) {
					_ClientUserId = CreateDescInteger(_ID_ClientUserId, _CL_ClientUserId, "ClientUserId");
				}
				return _ClientUserId;
			}
		} //ClientUserId
		public const int    _ID_ClientUserId = 53258;
		public const string _CL_ClientUserId = "CL053258";

		protected ExtCore_DescInteger _ContactId;
		/// <summary>
		/// ClientSession table / 
		/// Contact RecId / 
		/// Record ID of contact (agent, etc.) of this session.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger ContactId {
			get {
				if(_ContactId == null) {
					_ContactId = CreateDescInteger(_ID_ContactId, _CL_ContactId, "ContactId");
					_ContactId.NullAllowed = true;
				}
				return _ContactId;
			}
		} //ContactId
		public const int    _ID_ContactId = 53625;
		public const string _CL_ContactId = "CL053625";

		protected ExtCore_DescInteger _IPPort;
		/// <summary>
		/// ClientSession table / 
		/// IP port / 
		/// IP port number,
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger IPPort {
			get {
				if(_IPPort == null) {
					_IPPort = CreateDescInteger(_ID_IPPort, _CL_IPPort, "IPPort");
				}
				return _IPPort;
			}
		} //IPPort
		public const int    _ID_IPPort = 53272;
		public const string _CL_IPPort = "CL053272";

		protected ExtCore_DescInteger _LicenseUserId;
		/// <summary>
		/// ClientSession table / 
		/// License user ID / 
		/// License user ID. References User table.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger LicenseUserId {
			get {
				if(_LicenseUserId == null) {
					_LicenseUserId = CreateDescInteger(_ID_LicenseUserId, _CL_LicenseUserId, "LicenseUserId");
					_LicenseUserId.NullAllowed = true;
				}
				return _LicenseUserId;
			}
		} //LicenseUserId
		public const int    _ID_LicenseUserId = 53284;
		public const string _CL_LicenseUserId = "CL053284";

		protected ExtCore_DescInteger _OpenSessionCount;
		/// <summary>
		/// ClientSession table / 
		/// Session count / 
		/// Current count of open sessions (within this database).
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger OpenSessionCount {
			get {
				if(_OpenSessionCount == null) {
					_OpenSessionCount = CreateDescInteger(_ID_OpenSessionCount, _CL_OpenSessionCount, "OpenSessionCount");
					_OpenSessionCount.IsSummable = true;
				}
				return _OpenSessionCount;
			}
		} //OpenSessionCount
		public const int    _ID_OpenSessionCount = 53290;
		public const string _CL_OpenSessionCount = "CL053290";

		protected ExtCore_DescInteger _OSMonitorCount;
		/// <summary>
		/// ClientSession table / 
		/// Monitor count / 
		/// Number of monitors detected. -2 is Windows VM, MicroSoft has removed that documentation.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger OSMonitorCount {
			get {
				if(_OSMonitorCount == null) {
					_OSMonitorCount = CreateDescInteger(_ID_OSMonitorCount, _CL_OSMonitorCount, "OSMonitorCount");
				}
				return _OSMonitorCount;
			}
		} //OSMonitorCount
		public const int    _ID_OSMonitorCount = 53280;
		public const string _CL_OSMonitorCount = "CL053280";

		protected ExtCore_DescInteger _PlatformId;
		/// <summary>
		/// ClientSession table / 
		/// Platform RecId / 
		/// Platform Record ID. References Platform table.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger PlatformId {
			get {
				if(_PlatformId == null) {
					_PlatformId = CreateDescInteger(_ID_PlatformId, _CL_PlatformId, "PlatformId");
					_PlatformId.NullAllowed = true;
				}
				return _PlatformId;
			}
		} //PlatformId
		public const int    _ID_PlatformId = 53568;
		public const string _CL_PlatformId = "CL053568";

		protected ExtCore_DescInteger _SessionType;
		/// <summary>
		/// ClientSession table / 
		/// Session type / 
		/// Session type / 
		/// ND=0, Trusted=1, UserName=2, Windows=3, EMail=4.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger SessionType {
			get {
				if(_SessionType == null) {
					_SessionType = CreateDescInteger(_ID_SessionType, _CL_SessionType, "SessionType");
					_SessionType.TranslateIntegerEvent = ExtCore_SqlTable_UserSession.TranslateSessionType;
				}
				return _SessionType;
			}
		} //SessionType
		public const int    _ID_SessionType = 53344;
		public const string _CL_SessionType = "CL053344";

		protected ExtCore_DescInteger _SQLOperCount;
		/// <summary>
		/// ClientSession table / 
		/// SQL oper count / 
		/// SQL operation count this session.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger SQLOperCount {
			get {
				if(_SQLOperCount == null) {
					_SQLOperCount = CreateDescInteger(_ID_SQLOperCount, _CL_SQLOperCount, "SQLOperCount");
					_SQLOperCount.IsSummable = true;
				}
				return _SQLOperCount;
			}
		} //SQLOperCount
		public const int    _ID_SQLOperCount = 53340;
		public const string _CL_SQLOperCount = "CL053340";

		protected ExtCore_DescInteger _TransactionCount;
		/// <summary>
		/// ClientSession table / 
		/// Trans count / 
		/// Transaction count this session.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger TransactionCount {
			get {
				if(_TransactionCount == null) {
					_TransactionCount = CreateDescInteger(_ID_TransactionCount, _CL_TransactionCount, "TransactionCount");
					_TransactionCount.IsSummable = true;
				}
				return _TransactionCount;
			}
		} //TransactionCount
		public const int    _ID_TransactionCount = 53286;
		public const string _CL_TransactionCount = "CL053286";

		protected ExtCore_DescLong _ClientSessionId;
		/// <summary>
		/// ClientSession table / 
		/// ID / 
		/// CustomerPrimaryId.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescLong ClientSessionId {
			get {
				if(_ClientSessionId == null) {
					_ClientSessionId = CreateDescLong_Identity(_ID_ClientSessionId, _CL_ClientSessionId, "ClientSessionId");
				}
				return _ClientSessionId;
			}
		} //ClientSessionId
		public const int    _ID_ClientSessionId = 53257;
		public const string _CL_ClientSessionId = "CL053257";

		protected ExtCore_DescLong _ClientSessionKey;
		/// <summary>
		/// ClientSession table / 
		/// Client session key / 
		/// Client session key (ID) \n
		/// CustomerClientId
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescLong ClientSessionKey {
			get {
				if(_ClientSessionKey == null) {
					_ClientSessionKey = CreateDescLong(_ID_ClientSessionKey, _CL_ClientSessionKey, "ClientSessionKey");
				}
				return _ClientSessionKey;
			}
		} //ClientSessionKey
		public const int    _ID_ClientSessionKey = 53273;
		public const string _CL_ClientSessionKey = "CL053273";

		protected ExtCore_DescLong _NeverUsed2;
		/// <summary>
		/// ClientSession table / 
		/// NeverUsed2 / 
		/// Never used.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescLong NeverUsed2 {
			get {
				if(_NeverUsed2 == null) {
					_NeverUsed2 = CreateDescLong(_ID_NeverUsed2, _CL_NeverUsed2, "NeverUsed2");
				}
				return _NeverUsed2;
			}
		} //NeverUsed2
		public const int    _ID_NeverUsed2 = 53343;
		public const string _CL_NeverUsed2 = "CL053343";

		protected ExtCore_DescString _ApplVersion;
		/// <summary>
		/// ClientSession table / 
		/// Session appl version / 
		/// Application version buildup from util pk.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString ApplVersion {
			get {
				if(_ApplVersion == null) {
					_ApplVersion = CreateDescString(_ID_ApplVersion, _CL_ApplVersion, "ApplVersion", 255);
				}
				return _ApplVersion;
			}
		} //ApplVersion
		public const int    _ID_ApplVersion = 53269;
		public const string _CL_ApplVersion = "CL053269";

		protected ExtCore_DescString _ClientApplVersion;
		/// <summary>
		/// ClientSession table / 
		/// Client session appl vers / 
		/// Application version buildup from util pk.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString ClientApplVersion {
			get {
				if(_ClientApplVersion == null) {
					_ClientApplVersion = CreateDescString(_ID_ClientApplVersion, _CL_ClientApplVersion, "ClientApplVersion", 255);
				}
				return _ClientApplVersion;
			}
		} //ClientApplVersion
		public const int    _ID_ClientApplVersion = 53817;
		public const string _CL_ClientApplVersion = "CL053817";

		protected ExtCore_DescString _ClientLogonId;
		/// <summary>
		/// ClientSession table / 
		/// Client login ID / 
		/// Client username (Logonid) string.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString ClientLogonId {
			get {
				if(_ClientLogonId == null) {
					_ClientLogonId = CreateDescString(_ID_ClientLogonId, _CL_ClientLogonId, "ClientLogonId", 255);
				}
				return _ClientLogonId;
			}
		} //ClientLogonId
		public const int    _ID_ClientLogonId = 53266;
		public const string _CL_ClientLogonId = "CL053266";

		protected ExtCore_DescString _DatabaseName;
		/// <summary>
		/// ClientSession table / 
		/// DatabaseName / 
		/// Database Name.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString DatabaseName {
			get {
				if(_DatabaseName == null) {
					_DatabaseName = CreateDescString(_ID_DatabaseName, _CL_DatabaseName, "DatabaseName", 255);
				}
				return _DatabaseName;
			}
		} //DatabaseName
		public const int    _ID_DatabaseName = 53342;
		public const string _CL_DatabaseName = "CL053342";

		protected ExtCore_DescString _EmailAddress;
		/// <summary>
		/// ClientSession table / 
		/// E-mail / 
		/// Client email address.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString EmailAddress {
			get {
				if(_EmailAddress == null) {
					_EmailAddress = CreateDescString(_ID_EmailAddress, _CL_EmailAddress, "EmailAddress", 255);
				}
				return _EmailAddress;
			}
		} //EmailAddress
		public const int    _ID_EmailAddress = 53262;
		public const string _CL_EmailAddress = "CL053262";

		protected ExtCore_DescString _FirstName;
		/// <summary>
		/// ClientSession table / 
		/// First / 
		/// Authenticated first/given/Christian name.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString FirstName {
			get {
				if(_FirstName == null) {
					_FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 255);
				}
				return _FirstName;
			}
		} //FirstName
		public const int    _ID_FirstName = 53263;
		public const string _CL_FirstName = "CL053263";

		protected ExtCore_DescString _IPAddress;
		/// <summary>
		/// ClientSession table / 
		/// IP Address / 
		/// IP Address.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString IPAddress {
			get {
				if(_IPAddress == null) {
					_IPAddress = CreateDescString(_ID_IPAddress, _CL_IPAddress, "IPAddress", 255);
				}
				return _IPAddress;
			}
		} //IPAddress
		public const int    _ID_IPAddress = 53271;
		public const string _CL_IPAddress = "CL053271";

		protected ExtCore_DescString _LastName;
		/// <summary>
		/// ClientSession table / 
		/// Last / 
		/// Authenticated familyname / 
		/// Lastname/Surname.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString LastName {
			get {
				if(_LastName == null) {
					_LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 255);
				}
				return _LastName;
			}
		} //LastName
		public const int    _ID_LastName = 53265;
		public const string _CL_LastName = "CL053265";

		protected ExtCore_DescString _MiddleName;
		/// <summary>
		/// ClientSession table / 
		/// Middle / 
		/// Authenticated middlename or Middle Initial (no dot).
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString MiddleName {
			get {
				if(_MiddleName == null) {
					_MiddleName = CreateDescString(_ID_MiddleName, _CL_MiddleName, "MiddleName", 255);
				}
				return _MiddleName;
			}
		} //MiddleName
		public const int    _ID_MiddleName = 53264;
		public const string _CL_MiddleName = "CL053264";

		protected ExtCore_DescString _OSFrameworkVersion;
		/// <summary>
		/// ClientSession table / 
		/// .NET Framework / 
		/// The OS's .Net Framework Version. Example is: 4.0.30319.42000.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString OSFrameworkVersion {
			get {
				if(_OSFrameworkVersion == null) {
					_OSFrameworkVersion = CreateDescString(_ID_OSFrameworkVersion, _CL_OSFrameworkVersion, "OSFrameworkVersion", 255);
				}
				return _OSFrameworkVersion;
			}
		} //OSFrameworkVersion
		public const int    _ID_OSFrameworkVersion = 53279;
		public const string _CL_OSFrameworkVersion = "CL053279";

		protected ExtCore_DescString _OSPrimaryMonitorSize;
		/// <summary>
		/// ClientSession table / 
		/// Monitor Size / 
		/// Primary monitor size in pixels. Examples are: 3840x2160 1920x1080.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString OSPrimaryMonitorSize {
			get {
				if(_OSPrimaryMonitorSize == null) {
					_OSPrimaryMonitorSize = CreateDescString(_ID_OSPrimaryMonitorSize, _CL_OSPrimaryMonitorSize, "OSPrimaryMonitorSize", 255);
				}
				return _OSPrimaryMonitorSize;
			}
		} //OSPrimaryMonitorSize
		public const int    _ID_OSPrimaryMonitorSize = 53281;
		public const string _CL_OSPrimaryMonitorSize = "CL053281";

		protected ExtCore_DescString _OSUserName;
		/// <summary>
		/// ClientSession table / 
		/// User domain/name / 
		/// OS UserName with domain. Examples are: MACHINE\username or DOMAIN\username.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString OSUserName {
			get {
				if(_OSUserName == null) {
					_OSUserName = CreateDescString(_ID_OSUserName, _CL_OSUserName, "OSUserName", 255);
				}
				return _OSUserName;
			}
		} //OSUserName
		public const int    _ID_OSUserName = 53282;
		public const string _CL_OSUserName = "CL053282";

		protected ExtCore_DescString _OSVersion;
		/// <summary>
		/// ClientSession table / 
		/// OS version / 
		/// Operating System's short version name. Example is: Microsoft Windows NT 6.2.9200.0.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString OSVersion {
			get {
				if(_OSVersion == null) {
					_OSVersion = CreateDescString(_ID_OSVersion, _CL_OSVersion, "OSVersion", 255);
				}
				return _OSVersion;
			}
		} //OSVersion
		public const int    _ID_OSVersion = 53283;
		public const string _CL_OSVersion = "CL053283";

		protected ExtCore_DescString _PhoneCell;
		/// <summary>
		/// ClientSession table / 
		/// Cell Phone / 
		/// A cell or other primary phone number associated with this session.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString PhoneCell {
			get {
				if(_PhoneCell == null) {
					_PhoneCell = CreateDescString(_ID_PhoneCell, _CL_PhoneCell, "PhoneCell", 255);
				}
				return _PhoneCell;
			}
		} //PhoneCell
		public const int    _ID_PhoneCell = 53267;
		public const string _CL_PhoneCell = "CL053267";
		#endregion Descriptors


		#region Constructors
		// constructor
		public TrlCore_SqlTable_ClientSession(TrlCore_Context context) : base(context) { }

		// constructors, disable auto select with: false
		public TrlCore_SqlTable_ClientSession(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
		public TrlCore_SqlTable_ClientSession(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
		public TrlCore_SqlTable_ClientSession(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
		#endregion Constructors


		#region Methods
		public override void CreateDescriptors() {
			// do not touch identity keys in here
		} //CreateDescriptors

		public override void CreateTableExtension() {
			if(this._TableExtension == null) {
				this.context.global.TableExtensions.GetInstance_ClientSession(this);
			}
		} //CreateTableExtension

		// define foreign key constraints
		public override void DefineConstraints() {
			// define constraints - make sure the index has been created before trying to reference in foreign constraints
			DefineConstraint_Foreign(ApplicationId, ExtCore_TableNames.Application, "CL053532");

			DefineConstraint_Foreign(ClientId, "TB005181", "CL004940");

			DefineConstraint_Foreign(ContactId, "TB005498", "CL005500");

			DefineConstraint_Foreign(LicenseUserId, ExtCore_TableNames.User, "CL011072");

			DefineConstraint_Foreign(PlatformId, ExtCore_TableNames.Platform, "CL053570");

		} //DefineConstraints

		// define indexes used for joins - must do this before creating constraints
		public override void DefineIndexes() {
			this.DefineIndex(this.ContactId);
			this.DefineIndex(this.ClientId);
			this.DefineIndex(this.LoginTime, this.ClientSessionId);
		} //DefineIndexes

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));

		[JoinInner]
		[JoinIdentity("ClientSession_Organization")]
		[JoinTableReference(nameof(sqlorganization))]
		[JoinLinkage("ClientId", "OrgId")]
		public TrlCore_SqlTable_Organization Join_Organization() {
			// identity stuff
			if(sqlorganization != null) { throw new ExtCore_Exception("redundant join request"); }
			sqlorganization = new TrlCore_SqlTable_Organization(context);

			// perform the join
			Join(53285, sqlorganization, ClientId, sqlorganization.OrgId);

			// return the joined in table instance
			return sqlorganization;
		} //Join_Organization

		[JoinIdentity("ClientSession_Application")]
		[JoinTableReference(nameof(sqlapplication))]
		[JoinLinkage("ApplicationId", "ApplicationId")]
		[JoinOuter]
		public ExtCore_SqlTable_Application JoinOuter_Application() {
			// identity stuff
			if(sqlapplication != null) { throw new ExtCore_Exception("redundant join request"); }
			sqlapplication = new ExtCore_SqlTable_Application(context);

			// perform the join
			JoinOuter(53566, sqlapplication, ApplicationId, sqlapplication.ApplicationId);

			// return the joined in table instance
			return sqlapplication;
		} //JoinOuter_Application

		[JoinIdentity("ClientSession_Platform")]
		[JoinTableReference(nameof(sqlplatform))]
		[JoinLinkage("PlatformId", "PlatformId")]
		[JoinOuter]
		public ExtCore_SqlTable_Platform JoinOuter_Platform() {
			// identity stuff
			if(sqlplatform != null) { throw new ExtCore_Exception("redundant join request"); }
			sqlplatform = new ExtCore_SqlTable_Platform(context);

			// perform the join
			JoinOuter(53575, sqlplatform, PlatformId, sqlplatform.PlatformId);

			// return the joined in table instance
			return sqlplatform;
		} //JoinOuter_Platform

		[JoinIdentity("ClientSession_User")]
		[JoinTableReference(nameof(sqluser))]
		[JoinLinkage("LicenseUserId", "UserId")]
		[JoinOuter]
		public TrlCore_SqlTable_User JoinOuter_User() {
			// identity stuff
			if(sqluser != null) { throw new ExtCore_Exception("redundant join request"); }
			sqluser = new TrlCore_SqlTable_User(context);

			// perform the join
			JoinOuter(53287, sqluser, LicenseUserId, sqluser.UserId);

			// return the joined in table instance
			return sqluser;
		} //JoinOuter_User

		[JoinIdentity("ClientSession_Voter")]
		[JoinTableReference(nameof(sqlvoter))]
		[JoinLinkage("ContactId", "ContactId")]
		[AutoUpdate, JoinOuter]
		public TrlCore_SqlTable_Voter JoinOuter_Voter() {
			// identity stuff
			if(sqlvoter != null) { throw new ExtCore_Exception("redundant join request"); }
			sqlvoter = new TrlCore_SqlTable_Voter(context);

			// perform the join
			JoinOuter(53626, sqlvoter, ContactId, sqlvoter.ContactId);

			// return the joined in table instance
			return sqlvoter;
		} //JoinOuter_Voter

		public override void JoinSearchTables() {
			Join_Organization();
			sqlorganization.Join_Voter();	// autojoins to metadatabase, application, platform and user
			sqlorganization.JoinOuter_MetaDatabase();
			JoinOuter_Application();
			JoinOuter_Platform();
			JoinOuter_User();
			JoinOuter_Voter();
		} //JoinSearchTables

		public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId) {
			// resets sql command
			Where(this.ContactId, "=", sqlparmVoterId);

			// populate command object
			SetSqlSelect();

			// if no exceptions, sql operation successful
			return strSql;
		} //SelectRowsForVoter

		public override void SetTableInfo() {
			// basic table info
			this.TableName = "TB053256";
			this.TableId = 53256;
			this.ViewName = "viewClientSession";
			this.DisplayName = "Client Session";
			this.SymbolicName = "ClientSession";
			this.CreateManually = false;
			this.TriggersSupplied = false;

			// italize this table for sql operations
			RegisteredDatabasesOnly = true;
			RegisterDatabase("License");
			SqlInitialize();
		} //SetTableInfo

		// do not auto generate this method, it's too complicated
		public override void UpdateVirtualColumns() {
			for(var s = 0; s < this.dtable.Rows.Count; s++) {
				// get a row
				GetData(s);

				// modify
				if(SQLOperCount.Data == 0) {
					SQLWaitTimePerOperation.Data = 0.0M;
				}
				else {
					SQLWaitTimePerOperation.Data = SQLWaitTime.Data / SQLOperCount.Data;
				}

				if(CheckpointSQLOperCount.Data == 0) {
					CheckpointSQLWaitTimePerOp.Data = 0.0M;
				}
				else {
					CheckpointSQLWaitTimePerOp.Data = CheckpointSQLWaitTime.Data / CheckpointSQLOperCount.Data;
				}

				// put a row
				SetData();
			}
		} //UpdateVirtualColumns
		#endregion Methods


		#region Records
		// table instance
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		// meta table instances
		public ExtCore_SqlTable_Application sqlapplication;
		public TrlCore_SqlTable_Organization sqlorganization;
		public ExtCore_SqlTable_Platform sqlplatform;
		public TrlCore_SqlTable_User sqluser;
		public TrlCore_SqlTable_Voter sqlvoter;


		#region Properties
		public TrlCore_Context context {
			get { return base.context as TrlCore_Context; }
		} //context

		public override ExtCore_SqlTableStaticData StaticData {
			get { return _StaticData; }
		} //StaticData
		#endregion Properties
		#endregion Records
	} //TrlCore_SqlTable_ClientSession
} //TrlCore
