/*
 * Describes the user session table as typed column descriptors and uses it to write new session
 * rows. Each column property builds its descriptor on first read and caches it in the matching
 * protected field, so settings such as nullability or date size are applied once per table
 * instance. The static metadata and reference list are shared by every instance. The
 * session-creation methods pick their columns, open or join a transaction, insert one row and read
 * back the generated key. Join methods attach related tables at most once each, and
 * TranslateSessionType turns a session type number into display text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ExtCore
    {
    [AutoUpdate]
    [Copyright ("Copyright (c) Contoso Ltd.  All rights reserved.")]
    [SqlTable]
    public class ExtCore_SqlTable_UserSession : ExtCore_SqlTable
        {
        /// <summary>
        /// Each _ID_ constant pairs with a _CL_ constant that is "CL" followed by the same number
        /// padded to six digits, e.g. 5907 gives "CL005907"; the descriptor factories take both.
        /// </summary>
        public const int _ID_ApplicationId = 53545;
        public const int _ID_ApplVersion = 5907;
        public const int _ID_AuthenticationLicenseUserId = 53139;
        public const int _ID_ClientApplVersion = 53818;
        public const int _ID_JwtIpAddress = 53984;
        public const int _ID_JwtRefreshToken = 53982;
        public const int _ID_JwtRefreshTokenExpiresUtc = 53981;
        public const int _ID_JwtRefreshTokenLastRequestUtc = 53985;
        public const int _ID_JwtRevoked = 53983;
        public const int _ID_LoginTime = 43147;
        public const int _ID_LogoffTime = 43148;
        public const int _ID_Note = 54111;
        public const int _ID_OSDeviceFamily = 53986;
        public const int _ID_OSFrameworkVersion = 46835;
        public const int _ID_OSMonitorCount = 46833;
        public const int _ID_OSPrimaryMonitorSize = 46834;
        public const int _ID_OSUserName = 46832;
        public const int _ID_OSVersion = 46831;
        public const int _ID_PlatformId = 53576;
        public const int _ID_SessionKey = 43150;
        public const int _ID_SessionType = 44639;
        public const int _ID_TransactionCount = 48128;
        public const int _ID_UserId = 43151;
        public const string _CL_ApplicationId = "CL053545";
        public const string _CL_ApplVersion = "CL005907";
        public const string _CL_AuthenticationLicenseUserId = "CL053139";
        public const string _CL_ClientApplVersion = "CL053818";
        public const string _CL_JwtIpAddress = "CL053984";
        public const string _CL_JwtRefreshToken = "CL053982";
        public const string _CL_JwtRefreshTokenExpiresUtc = "CL053981";
        public const string _CL_JwtRefreshTokenLastRequestUtc = "CL053985";
        public const string _CL_JwtRevoked = "CL053983";
        public const string _CL_LoginTime = "CL043147";
        public const string _CL_LogoffTime = "CL043148";
        public const string _CL_Note = "CL054111";
        public const string _CL_OSDeviceFamily = "CL053986";
        public const string _CL_OSFrameworkVersion = "CL046835";
        public const string _CL_OSMonitorCount = "CL046833";
        public const string _CL_OSPrimaryMonitorSize = "CL046834";
        public const string _CL_OSUserName = "CL046832";
        public const string _CL_OSVersion = "CL046831";
        public const string _CL_PlatformId = "CL053576";
        public const string _CL_SessionKey = "CL043150";
        public const string _CL_SessionType = "CL044639";
        public const string _CL_TransactionCount = "CL048128";
        public const string _CL_UserId = "CL043151";
        /// <summary>
        /// These values are strings, while the SessionType descriptor is an integer column.
        /// </summary>
        public const string SessionType_Normal = "0";
        public const string SessionType_OutlookSync = "1";
        /// <summary>
        /// Hides the base property only to expose the context as ExtCore_Context; it returns the
        /// same object as base.context.
        /// </summary>
        public new ExtCore_Context context
            {
            get
                {
                return base.context;
                }
            }
        /// <summary>
        /// Backed by a static field, so every instance of this table returns the same metadata
        /// object.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData
            {
            get
                {
                return _StaticData;
                }
            }
        /// <summary>
        /// Each column property below follows the same pattern: a null backing field means the
        /// descriptor has not been built yet for this instance. Later reads return the cached
        /// object, so configuration set here stays in place.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool JwtRevoked
            {
            get
                {
                if (_JwtRevoked == null)
                    {
                    _JwtRevoked = CreateDescBool (_ID_JwtRevoked, _CL_JwtRevoked, "JwtRevoked");
                    }
                return _JwtRevoked;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescDateTime JwtRefreshTokenExpiresUtc
            {
            get
                {
                if (_JwtRefreshTokenExpiresUtc == null)
                    {
                    _JwtRefreshTokenExpiresUtc = CreateDescDateTime (_ID_JwtRefreshTokenExpiresUtc, _CL_JwtRefreshTokenExpiresUtc, "JwtRefreshTokenExpiresUtc");
                    // LargeDateTime is set only inside the creation branch, so it is applied once
                    // when the descriptor is built.
                    _JwtRefreshTokenExpiresUtc.LargeDateTime = true;
                    }
                return _JwtRefreshTokenExpiresUtc;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescDateTime JwtRefreshTokenLastRequestUtc
            {
            get
                {
                if (_JwtRefreshTokenLastRequestUtc == null)
                    {
                    _JwtRefreshTokenLastRequestUtc = CreateDescDateTime (_ID_JwtRefreshTokenLastRequestUtc, _CL_JwtRefreshTokenLastRequestUtc, "JwtRefreshTokenLastRequestUtc");
                    _JwtRefreshTokenLastRequestUtc.LargeDateTime = true;
                    }
                return _JwtRefreshTokenLastRequestUtc;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescDateTime LoginTime
            {
            get
                {
                if (_LoginTime == null)
                    {
                    _LoginTime = CreateDescDateTime (_ID_LoginTime, _CL_LoginTime, "LoginTime");
                    _LoginTime.LargeDateTime = true;
                    // "g" is the .NET general short date and time pattern, so login times display
                    // without seconds.
                    _LoginTime.DefaultDisplayFormat = "g";
                    }
                return _LoginTime;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescDateTime LogoffTime
            {
            get
                {
                if (_LogoffTime == null)
                    {
                    _LogoffTime = CreateDescDateTime (_ID_LogoffTime, _CL_LogoffTime, "LogoffTime");
                    _LogoffTime.LargeDateTime = true;
                    _LogoffTime.DefaultDisplayFormat = "g";
                    }
                return _LogoffTime;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescInteger ApplicationId
            {
            get
                {
                if (_ApplicationId == null)
                    {
                    _ApplicationId = CreateDescInteger (_ID_ApplicationId, _CL_ApplicationId, "ApplicationId");
                    // ApplicationId is marked NullAllowed, which matches the session methods below
                    // that leave it unassigned when the caller passes 0.
                    _ApplicationId.NullAllowed = true;
                    }
                return _ApplicationId;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescInteger AuthenticationLicenseUserId
            {
            get
                {
                if (_AuthenticationLicenseUserId == null)
                    {
                    _AuthenticationLicenseUserId = CreateDescInteger (_ID_AuthenticationLicenseUserId, _CL_AuthenticationLicenseUserId, "AuthenticationLicenseUserId");
                    _AuthenticationLicenseUserId.NullAllowed = true;
                    }
                return _AuthenticationLicenseUserId;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescInteger OSMonitorCount
            {
            get
                {
                if (_OSMonitorCount == null)
                    {
                    // Unlike ApplicationId, AuthenticationLicenseUserId and PlatformId, this
                    // integer column does not set NullAllowed.
                    _OSMonitorCount = CreateDescInteger (_ID_OSMonitorCount, _CL_OSMonitorCount, "OSMonitorCount");
                    }
                return _OSMonitorCount;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescInteger PlatformId
            {
            get
                {
                if (_PlatformId == null)
                    {
                    _PlatformId = CreateDescInteger (_ID_PlatformId, _CL_PlatformId, "PlatformId");
                    _PlatformId.NullAllowed = true;
                    }
                return _PlatformId;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescInteger SessionType
            {
            get
                {
                if (_SessionType == null)
                    {
                    _SessionType = CreateDescInteger (_ID_SessionType, _CL_SessionType, "SessionType");
                    }
                return _SessionType;
                }
            }
        /// <summary>
        /// Marked as a virtual column: it is created with a derivation delegate, so
        /// GetDerivation_TransactionCount supplies its SQL instead of a stored column.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger TransactionCount
            {
            get
                {
                if (_TransactionCount == null)
                    {
                    // The delegate is bound to this instance, so the derived SQL uses this table's
                    // own SessionKey descriptor.
                    _TransactionCount = CreateDescInteger (_ID_TransactionCount, _CL_TransactionCount, "TransactionCount", new ExtCore_Delegate_GetDerivation (GetDerivation_TransactionCount));
                    }
                return _TransactionCount;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescInteger UserId
            {
            get
                {
                if (_UserId == null)
                    {
                    _UserId = CreateDescInteger (_ID_UserId, _CL_UserId, "UserId");
                    }
                return _UserId;
                }
            }
        /// <summary>
        /// The identity key; the database generates its value on insert, and the create methods
        /// read it back with GetIdentity.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescLong SessionKey
            {
            get
                {
                if (_SessionKey == null)
                    {
                    // SetEntityName returns the descriptor, which allows the chained call; the
                    // entity name "SessionId" differs from the property name SessionKey.
                    _SessionKey = CreateDescLong_Identity (_ID_SessionKey, _CL_SessionKey, "SessionKey").SetEntityName ("SessionId");
                    }
                return _SessionKey;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescString ApplVersion
            {
            get
                {
                if (_ApplVersion == null)
                    {
                    // All string columns in this table are created with a length of 255.
                    _ApplVersion = CreateDescString (_ID_ApplVersion, _CL_ApplVersion, "ApplVersion", 255);
                    }
                return _ApplVersion;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescString ClientApplVersion
            {
            get
                {
                if (_ClientApplVersion == null)
                    {
                    _ClientApplVersion = CreateDescString (_ID_ClientApplVersion, _CL_ClientApplVersion, "ClientApplVersion", 255);
                    }
                return _ClientApplVersion;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescString JwtIpAddress
            {
            get
                {
                if (_JwtIpAddress == null)
                    {
                    _JwtIpAddress = CreateDescString (_ID_JwtIpAddress, _CL_JwtIpAddress, "JwtIpAddress", 255);
                    }
                return _JwtIpAddress;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescString JwtRefreshToken
            {
            get
                {
                if (_JwtRefreshToken == null)
                    {
                    _JwtRefreshToken = CreateDescString (_ID_JwtRefreshToken, _CL_JwtRefreshToken, "JwtRefreshToken", 255);
                    }
                return _JwtRefreshToken;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescString Note
            {
            get
                {
                if (_Note == null)
                    {
                    _Note = CreateDescString (_ID_Note, _CL_Note, "Note", 255);
                    }
                return _Note;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescString OSDeviceFamily
            {
            get
                {
                if (_OSDeviceFamily == null)
                    {
                    _OSDeviceFamily = CreateDescString (_ID_OSDeviceFamily, _CL_OSDeviceFamily, "OSDeviceFamily", 255);
                    }
                return _OSDeviceFamily;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescString OSFrameworkVersion
            {
            get
                {
                if (_OSFrameworkVersion == null)
                    {
                    _OSFrameworkVersion = CreateDescString (_ID_OSFrameworkVersion, _CL_OSFrameworkVersion, "OSFrameworkVersion", 255);
                    }
                return _OSFrameworkVersion;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescString OSPrimaryMonitorSize
            {
            get
                {
                if (_OSPrimaryMonitorSize == null)
                    {
                    _OSPrimaryMonitorSize = CreateDescString (_ID_OSPrimaryMonitorSize, _CL_OSPrimaryMonitorSize, "OSPrimaryMonitorSize", 255);
                    }
                return _OSPrimaryMonitorSize;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescString OSUserName
            {
            get
                {
                if (_OSUserName == null)
                    {
                    _OSUserName = CreateDescString (_ID_OSUserName, _CL_OSUserName, "OSUserName", 255);
                    }
                return _OSUserName;
                }
            }
        [ColumnDescriptor]
        public ExtCore_DescString OSVersion
            {
            get
                {
                if (_OSVersion == null)
                    {
                    _OSVersion = CreateDescString (_ID_OSVersion, _CL_OSVersion, "OSVersion", 255);
                    }
                return _OSVersion;
                }
            }
        /// <summary>
        /// Returns the shared static list, so references registered through any instance are
        /// visible to all instances.
        /// </summary>
        protected override List<ExtCore_SqlTableReference> _TableReferenceList
            {
            get
                {
                return __TableReferenceList;
                }
            }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// Static and readonly: the list object is never replaced, but its contents are shared
        /// across instances.
        /// </summary>
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
        /// <summary>
        /// Backing fields for the lazy column properties; they are null until the matching property
        /// is first read.
        /// </summary>
        protected ExtCore_DescBool _JwtRevoked;
        protected ExtCore_DescDateTime _JwtRefreshTokenExpiresUtc;
        protected ExtCore_DescDateTime _JwtRefreshTokenLastRequestUtc;
        protected ExtCore_DescDateTime _LoginTime;
        protected ExtCore_DescDateTime _LogoffTime;
        protected ExtCore_DescInteger _ApplicationId;
        protected ExtCore_DescInteger _AuthenticationLicenseUserId;
        protected ExtCore_DescInteger _OSMonitorCount;
        protected ExtCore_DescInteger _PlatformId;
        protected ExtCore_DescInteger _SessionType;
        protected ExtCore_DescInteger _TransactionCount;
        protected ExtCore_DescInteger _UserId;
        protected ExtCore_DescLong _SessionKey;
        protected ExtCore_DescString _ApplVersion;
        protected ExtCore_DescString _ClientApplVersion;
        protected ExtCore_DescString _JwtIpAddress;
        protected ExtCore_DescString _JwtRefreshToken;
        protected ExtCore_DescString _Note;
        protected ExtCore_DescString _OSDeviceFamily;
        protected ExtCore_DescString _OSFrameworkVersion;
        protected ExtCore_DescString _OSPrimaryMonitorSize;
        protected ExtCore_DescString _OSUserName;
        protected ExtCore_DescString _OSVersion;
        public const string _CL_TableSection = "CL043149";
        public const int _ID_SessionType_Normal = 44640;
        public const int _ID_SessionType_OutlookSync = 44641;
        public const int _ID_TableSection = 43149;
        /// <summary>
        /// These join partners are null until the matching Join method runs; a non-null value is
        /// what makes a second join request throw.
        /// </summary>
        public ExtCore_SqlTable_DeveloperApplication sqldeveloperapplication { get; set; }
        public ExtCore_SqlTable_User sqluser { get; set; }
        public ExtCore_SqlTable_UserSessionType sqlusersessiontype { get; set; }
        public ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction { get; set; }
        /// <summary>
        /// The four constructors differ only in whether a database and the flgSelect flag are
        /// passed on to the base table.
        /// </summary>
        public ExtCore_SqlTable_UserSession (ExtCore_Context context)
            : base (context)
            {
            }
        public ExtCore_SqlTable_UserSession (ExtCore_Context context, bool flgSelect)
            : base (context, flgSelect)
            {
            }
        public ExtCore_SqlTable_UserSession (ExtCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base (context, sqldatabase)
            {
            }
        public ExtCore_SqlTable_UserSession (ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base (context, sqldatabase, flgSelect)
            {
            }
        /// <summary>
        /// Builds the export table from the session class template instead of calling new, so a
        /// template-supplied subclass is used. The new instance shares this table's sqldatabase and
        /// already has the user table outer-joined.
        /// </summary>
        public override ExtCore_SqlTable CreateExportTable ()
            {
            ExtCore_SqlTable_UserSession sqltable;
            sqltable = (ExtCore_SqlTable_UserSession)this.context.global.SessionTableClassTemplate.CreateNewInstance (sqldatabase);
            sqltable.JoinOuter_User ();
            return sqltable;
            }
        /// <summary>
        /// Records a login for the given user. The steps run in a fixed order: select the columns,
        /// begin a transaction, fill values, insert, read the identity, then commit. The new key is
        /// stored on sqldatabase so later work on that database can refer to this session.
        /// </summary>
        public static void CreateSessionStatic (ExtCore_Context context,
                                                int intUserId)
            {
            ExtCore_SqlTable_UserSession sqltable = new ExtCore_SqlTable_UserSession (context);
            ExtCore_SqlConn sqlconn = null;
            // Selects exactly the two columns that are given values below.
            sqltable.SelectColumn (sqltable.LoginTime);
            sqltable.SelectColumn (sqltable.UserId);
            // BeginTran takes the connection by ref, so sqlconn is filled in here before the
            // insert uses it.
            sqltable.BeginTran (ref sqlconn);
            sqltable.LoginTime.Data = DateTime.Now;
            sqltable.UserId.Data = intUserId;
            sqltable.SqlInsert (sqlconn);
            // The identity is read through the same connection before the commit, and the long
            // value is cast to int.
            sqltable.sqldatabase.SessionKey = (int)sqltable.GetIdentity (sqlconn);
            sqltable.CommitTran (ref sqlconn);
            }
        /// <summary>
        /// Instance version of the setup session: it uses this table's own descriptors and database
        /// rather than a new table. UserId is always 1 here, whatever the caller's context.
        /// </summary>
        public void CreateSetupSession (int intSessionType,
                                        int intApplicationId = 0)
            {
            ExtCore_SqlConn sqlconn = null;
            SelectColumn (LoginTime);
            SelectColumn (UserId);
            SelectColumn (SessionType);
            SelectColumn (ApplicationId);
            BeginTran (ref sqlconn);
            try
                {
                LoginTime.Data = DateTime.Now;
                UserId.Data = 1;
                SessionType.Data = intSessionType;
                // A value of 0 means no application, e.g. CreateSetupSession(2) leaves
                // ApplicationId unassigned while CreateSetupSession(2, 7) writes 7.
                if (intApplicationId != 0)
                    {
                    ApplicationId.Data = intApplicationId;
                    }
                SqlInsert (sqlconn);
                sqldatabase.SessionKey = (int)GetIdentity (sqlconn);
                CommitTran (ref sqlconn);
                }
            catch (Exception)
                {
                ExtCore_Util.Cleanup (context, sqldatabase, ref sqlconn);
                throw;
                }
            }
        /// <summary>
        /// Static form of CreateSetupSession that works on a fresh table and opens its own
        /// transaction. Besides the session key, it also stores the user id (always 1) on
        /// sqldatabase as SessionUserId.
        /// </summary>
        public static void CreateSetupSessionStatic (ExtCore_Context context,
                                                     int intSessionType,
                                                     int intApplicationId = 0)
            {
            ExtCore_SqlTable_UserSession sqltable = new ExtCore_SqlTable_UserSession (context);
            ExtCore_SqlConn sqlconn = null;
            sqltable.SelectColumn (sqltable.LoginTime);
            sqltable.SelectColumn (sqltable.UserId);
            sqltable.SelectColumn (sqltable.SessionType);
            sqltable.SelectColumn (sqltable.ApplicationId);
            sqltable.BeginTran (ref sqlconn);
            try
                {
                sqltable.LoginTime.Data = DateTime.Now;
                sqltable.UserId.Data = 1;
                sqltable.SessionType.Data = intSessionType;
                if (intApplicationId != 0)
                    {
                    sqltable.ApplicationId.Data = intApplicationId;
                    }
                sqltable.SqlInsert (sqlconn);
                sqltable.sqldatabase.SessionKey = (int)sqltable.GetIdentity (sqlconn);
                // Reads back the value assigned above rather than a value from the database.
                sqltable.sqldatabase.SessionUserId = sqltable.UserId.Data;
                sqltable.CommitTran (ref sqlconn);
                }
            catch (Exception)
                {
                ExtCore_Util.Cleanup (context, sqltable.sqldatabase, ref sqlconn);
                }
            }
        /// <summary>
        /// Overload that runs inside the caller's connection: BeginTran and CommitTran take sqlconn
        /// by value. The new key is stored on the connection instead of on sqldatabase.
        /// </summary>
        public static void CreateSetupSessionStatic (ExtCore_Context context,
                                                     ExtCore_SqlConn sqlconn,
                                                     int intSessionType,
                                                     int intApplicationId = 0)
            {
            ExtCore_SqlTable_UserSession sqltable = new ExtCore_SqlTable_UserSession (context);
            sqltable.SelectColumn (sqltable.LoginTime);
            sqltable.SelectColumn (sqltable.UserId);
            sqltable.SelectColumn (sqltable.SessionType);
            sqltable.SelectColumn (sqltable.ApplicationId);
            sqltable.BeginTran (sqlconn);
            try
                {
                sqltable.LoginTime.Data = DateTime.Now;
                sqltable.UserId.Data = 1;
                sqltable.SessionType.Data = intSessionType;
                if (intApplicationId != 0)
                    {
                    sqltable.ApplicationId.Data = intApplicationId;
                    }
                sqltable.SqlInsert (sqlconn);
                // The key is held in a local and assigned to sqlconn only after CommitTran
                // returns, so the connection gets a key only once the commit has succeeded.
                int sessionKey = (int)sqltable.GetIdentity (sqlconn);
                sqltable.CommitTran (sqlconn);
                sqlconn.SessionKey = sessionKey;
                }
            catch (Exception)
                {
                sqltable.RollbackTran (sqlconn);
                }
            }
        /// <summary>
        /// Asks the global extension registry for this table's extension only while _TableExtension
        /// is still null, so repeated calls do not request it again.
        /// </summary>
        public override void CreateTableExtension ()
            {
            if (_TableExtension == null)
                {
                context.global.TableExtensions.GetInstance_UserSession (this);
                }
            }
        /// <summary>
        /// Declares three foreign keys: ApplicationId, SessionType and UserId, each pointing to its
        /// related table by table name and constraint name.
        /// </summary>
        public override void DefineConstraints ()
            {
            DefineConstraint_Foreign (ApplicationId, ExtCore_TableNames.DeveloperApplication, "CL057550");
            DefineConstraint_Foreign (SessionType, ExtCore_TableNames.UserSessionType, "CL057546");
            DefineConstraint_Foreign (UserId, ExtCore_TableNames.User, "CL011072");
            }
        /// <summary>
        /// Builds the SQL for the virtual TransactionCount column as a correlated subquery. It
        /// counts rows in the update transaction table whose column named by the given "CL" string
        /// equals this row's SessionKey. The result has the form "(SELECT COUNT (*) FROM
        /// &lt;table&gt; WHERE &lt;relation&gt;)", wrapped in parentheses so it can be embedded as
        /// a column expression.
        /// </summary>
        public string GetDerivation_TransactionCount ()
            {
            string sqlrelation = ExtCore_SqlTable.StringFromRelation (context, SessionKey, "=", "CL043155");
            return "(SELECT COUNT (*) FROM " + ExtCore_TableNames.UpdateTransaction + " " +
                    "WHERE " + sqlrelation + ")";
            }
        /// <summary>
        /// Reads SessionKey.Data directly, e.g. a key of 42 gives "Session: [42]".
        /// </summary>
        public override string GetDescription ()
            {
            string description = "Session: [" + SessionKey.Data.ToString () + "]";
            return description;
            }
        /// <summary>
        /// GetType() returns the runtime type, so a subclass's public properties and all of its
        /// instance fields, public or not, are included.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo ()
            {
            return (properties: GetType ().GetProperties (), fields: GetType ().GetFields (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
            }
        /// <summary>
        /// Outer-joins the developer application table on ApplicationId. A second call on the same
        /// instance throws, because sqldeveloperapplication is already set.
        /// </summary>
        public ExtCore_SqlTable_DeveloperApplication JoinOuter_DeveloperApplication ()
            {
            if (sqldeveloperapplication != null)
                {
                throw new ExtCore_Exception ("redundant join request");
                }
            sqldeveloperapplication = new ExtCore_SqlTable_DeveloperApplication (context);
            JoinOuter (57553, sqldeveloperapplication, ApplicationId, sqldeveloperapplication.DeveloperApplicationId);
            return sqldeveloperapplication;
            }
        [JoinOuter]
        [JoinLinkage ("UserId", "UserId")]
        [JoinTableReference ("sqluser")]
        public ExtCore_SqlTable_User JoinOuter_User ()
            {
            if (sqluser != null)
                {
                throw new ExtCore_Exception ("redundant join request");
                }
            // Created through the user class template, like CreateExportTable, so a
            // template-supplied subclass of the user table is joined. It shares this table's
            // sqldatabase.
            sqluser = (ExtCore_SqlTable_User)context.global.UserTableClassTemplate.CreateNewInstance (sqldatabase);
            JoinOuter (sqluser, UserId, sqluser.UserId);
            return sqluser;
            }
        /// <summary>
        /// Unlike the other join methods, this one calls Join rather than JoinOuter. It links the
        /// update transaction table through the two SessionKey columns.
        /// </summary>
        public ExtCore_SqlTable_UpdateTransaction JoinUpdateTransaction ()
            {
            if (sqlupdatetransaction != null)
                {
                throw new ExtCore_Exception ("redundant join request");
                }
            sqlupdatetransaction = new ExtCore_SqlTable_UpdateTransaction (context);
            Join (53930, sqlupdatetransaction, SessionKey, sqlupdatetransaction.SessionKey);
            return sqlupdatetransaction;
            }
        /// <summary>
        /// Outer-joins the session type table, matching SessionType to UserSessionTypeId, and
        /// returns it so the caller can select its columns.
        /// </summary>
        public ExtCore_SqlTable_UserSessionType JoinOuter_UserSessionType ()
            {
            if (sqlusersessiontype != null)
                {
                throw new ExtCore_Exception ("redundant join request");
                }
            sqlusersessiontype = new ExtCore_SqlTable_UserSessionType (context);
            JoinOuter (57549, sqlusersessiontype, SessionType, sqlusersessiontype.UserSessionTypeId);
            return sqlusersessiontype;
            }
        /// <summary>
        /// These three registration overrides are empty, so this table adds no related tables,
        /// table references or view models.
        /// </summary>
        [AutoUpdate]
        public override void RegisterRelatedTables ()
            {
            }
        [AutoUpdate]
        public override void RegisterTableReferences ()
            {
            }
        [AutoUpdate]
        public override void RegisterViewModels ()
            {
            }
        /// <summary>
        /// Sorts by LoginTime, and SessionKey gives a fixed order between sessions with the same
        /// login time.
        /// </summary>
        public override void SetDefaultOrder ()
            {
            SetOrder (LoginTime, SessionKey);
            }
        /// <summary>
        /// Assigns the table's names and id first and calls SqlInitialize last. SkipExport is set
        /// to true for this table.
        /// </summary>
        public override void SetTableInfo ()
            {
            TableName = ExtCore_TableNames.UserSession;
            TableId = 43144;
            ViewName = "viewSession";
            SymbolicName = "Session";
            DisplayName = "Session";
            SkipExport = true;
            SqlInitialize ();
            }
        /// <summary>
        /// Casts the integer to the session type enum and maps each known member to a label. Values
        /// with no matching case fall to the default branch and come back as their number, e.g. 99
        /// gives "99".
        /// </summary>
        public static string TranslateSessionType (int intSessionType)
            {
            string strSessionType;
            switch ((ExtCore_Enum_SessionType)intSessionType)
                {
                case ExtCore_Enum_SessionType.UndefinedApp:
                    strSessionType = "<not set>";
                    break;
                case ExtCore_Enum_SessionType.IQApp:
                    strSessionType = "IQ App";
                    break;
                case ExtCore_Enum_SessionType.Desktop:
                    strSessionType = "Desktop App";
                    break;
                case ExtCore_Enum_SessionType.MobileApp:
                    strSessionType = "Mobile App";
                    break;
                case ExtCore_Enum_SessionType.Service:
                    strSessionType = "Service";
                    break;
                case ExtCore_Enum_SessionType.WebServices:
                    strSessionType = "Web Services";
                    break;
                case ExtCore_Enum_SessionType.NotUsed_OutlookSynchronization:
                    strSessionType = "Outlook Synchronization";
                    break;
                default:
                    strSessionType = intSessionType.ToString ();
                    break;
                }
            return strSessionType;
            }
        }
    }
