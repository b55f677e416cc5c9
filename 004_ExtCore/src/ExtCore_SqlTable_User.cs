/*
 * Describes the user table for the data layer: each column has a numeric id and column-name
 * constant pair, plus a descriptor that its property creates on first read. The overridden hooks
 * supply the table metadata, a unique constraint on the logon id, seed rows and a few lookups.
 * SetTableInfo fixes the table, view and display names and then calls SqlInitialize. GetValues
 * shows the pattern for rows: GetData(i) is called before a descriptor such as UserName is read.
 * Filters are held in shared state (strWhere, sqlparmlistWhere or AltWhere) that must be set
 * before the following SqlLoad or SqlRead call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ExtCore
{
    /// <summary>
    /// Abstract, so only derived classes are instantiated. Because a static field in a non-generic
    /// base exists once, every derived class shares the reference list declared below.
    /// </summary>
    [Copyright("Copyright (c) Example Software Ltd.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]
    public abstract class ExtCore_SqlTable_User : ExtCore_SqlTable
    {
        /// <summary>
        /// Numeric column ids. Each pairs with a _CL_ name that is "CL" plus the id padded to six
        /// digits, so 9217 gives "CL009217" and 43514 gives "CL043514". Adding a column takes both
        /// constants, a backing field and a property that passes them to a Create* call.
        /// </summary>
        public const int _ID_CreateDate = 43514;
        public const int _ID_EmailAddress_AutoResponder = 42382;
        public const int _ID_EmailAddress_FromSingle = 9217;
        public const int _ID_EmailAddress_PasswordReset = 9218;
        public const int _ID_EncryptionSalt = 43364;
        public const int _ID_LogonPassword = 11076;
        public const int _ID_LogonUserId = 11074;
        public const int _ID_PasswordResetInfo = 54123;
        public const int _ID_Pop3Checked = 43354;
        public const int _ID_Pop3InboxId = 43355;
        public const int _ID_Pop3Server = 43356;
        public const int _ID_Pop3ServerUserName = 43357;
        public const int _ID_Pop3ServerUserPassword = 43358;
        public const int _ID_SMTPNetworkCredentialRequired = 42384;
        public const int _ID_SMTPPort = 43350;
        public const int _ID_SMTPServer = 43351;
        public const int _ID_SMTPUserName = 43352;
        public const int _ID_SMTPUserPassword = 43353;
        public const int _ID_UpdateDate = 43531;
        public const int _ID_UserApiKey = 53843;
        public const int _ID_UserCannotChangePassword = 54124;
        public const int _ID_UserId = 11072;
        public const int _ID_UserName = 43530;
        public const string _CL_CreateDate = "CL043514";
        public const string _CL_EmailAddress_AutoResponder = "CL042382";
        public const string _CL_EmailAddress_FromSingle = "CL009217";
        public const string _CL_EmailAddress_PasswordReset = "CL009218";
        public const string _CL_EncryptionSalt = "CL043364";
        public const string _CL_LogonPassword = "CL011076";
        public const string _CL_LogonUserId = "CL011074";
        public const string _CL_PasswordResetInfo = "CL054123";
        public const string _CL_Pop3Checked = "CL043354";
        public const string _CL_Pop3InboxId = "CL043355";
        public const string _CL_Pop3Server = "CL043356";
        public const string _CL_Pop3ServerUserName = "CL043357";
        public const string _CL_Pop3ServerUserPassword = "CL043358";
        public const string _CL_SMTPNetworkCredentialRequired = "CL042384";
        public const string _CL_SMTPPort = "CL043350";
        public const string _CL_SMTPServer = "CL043351";
        public const string _CL_SMTPUserName = "CL043352";
        public const string _CL_SMTPUserPassword = "CL043353";
        public const string _CL_UpdateDate = "CL043531";
        public const string _CL_UserApiKey = "CL053843";
        public const string _CL_UserCannotChangePassword = "CL054124";
        public const string _CL_UserId = "CL011072";
        public const string _CL_UserName = "CL043530";
        /// <summary>
        /// One list for the whole type hierarchy, returned by _TableReferenceList to the base
        /// class; RegisterTableReferences adds nothing to it here.
        /// </summary>
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
        /// <summary>
        /// Backing fields stay null until the matching property is first read. They are protected,
        /// so a derived class can tell whether a descriptor has been created yet.
        /// </summary>
        protected ExtCore_DescBool _Pop3Checked;
        protected ExtCore_DescBool _SMTPNetworkCredentialRequired;
        protected ExtCore_DescBool _UserCannotChangePassword;
        protected ExtCore_DescDateTime _CreateDate;
        protected ExtCore_DescDateTime _UpdateDate;
        protected ExtCore_DescInteger _EncryptionSalt;
        protected ExtCore_DescInteger _Pop3InboxId;
        protected ExtCore_DescInteger _SMTPPort;
        protected ExtCore_DescInteger _UserId;
        protected ExtCore_DescString _EmailAddress_AutoResponder;
        protected ExtCore_DescString _EmailAddress_FromSingle;
        protected ExtCore_DescString _EmailAddress_PasswordReset;
        protected ExtCore_DescString _LogonPassword;
        protected ExtCore_DescString _LogonUserId;
        protected ExtCore_DescString _PasswordResetInfo;
        protected ExtCore_DescString _Pop3Server;
        protected ExtCore_DescString _Pop3ServerUserName;
        protected ExtCore_DescString _Pop3ServerUserPassword;
        protected ExtCore_DescString _SMTPServer;
        protected ExtCore_DescString _SMTPUserName;
        protected ExtCore_DescString _SMTPUserPassword;
        protected ExtCore_DescString _UserApiKey;
        protected ExtCore_DescString _UserName;

        /// <summary>
        /// Re-declares context with the ExtCore_Context type and returns the base value unchanged.
        /// </summary>
        public new ExtCore_Context context
        {
            get { return base.context; }
        }

        protected override List<ExtCore_SqlTableReference> _TableReferenceList => __TableReferenceList;

        [ColumnDescriptor]
        public ExtCore_DescBool Pop3Checked
        {
            get
            {
                // The descriptor is created on first access and cached. Every later read returns
                // the same object, so any setting applied in this block lasts for the life of the
                // instance.
                if (_Pop3Checked == null) _Pop3Checked = CreateDescBool(_ID_Pop3Checked, _CL_Pop3Checked, "Pop3Checked");
                return _Pop3Checked;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool UserCannotChangePassword
        {
            get
            {
                if (_UserCannotChangePassword == null)
                    _UserCannotChangePassword = CreateDescBool(_ID_UserCannotChangePassword,
                        _CL_UserCannotChangePassword, "UserCannotChangePassword");
                return _UserCannotChangePassword;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool SMTPNetworkCredentialRequired
        {
            get
            {
                if (_SMTPNetworkCredentialRequired == null)
                    _SMTPNetworkCredentialRequired = CreateDescBool(_ID_SMTPNetworkCredentialRequired,
                        _CL_SMTPNetworkCredentialRequired, "SMTPNetworkCredentialRequired");
                return _SMTPNetworkCredentialRequired;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime CreateDate
        {
            get
            {
                if (_CreateDate == null)
                {
                    _CreateDate = CreateDescDateTime(_ID_CreateDate, _CL_CreateDate, "CreateDate");
                    // The column is marked nullable, so a row may be inserted without a create
                    // date; Load_Detail still fills it with DateTime.Now.
                    _CreateDate.NullAllowed = true;
                }

                return _CreateDate;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime UpdateDate
        {
            get
            {
                if (_UpdateDate == null)
                {
                    _UpdateDate = CreateDescDateTime(_ID_UpdateDate, _CL_UpdateDate, "UpdateDate");
                    // Nullable like CreateDate; nothing in this class assigns UpdateDate.
                    _UpdateDate.NullAllowed = true;
                }

                return _UpdateDate;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger EncryptionSalt
        {
            get
            {
                if (_EncryptionSalt == null)
                {
                    _EncryptionSalt = CreateDescInteger(_ID_EncryptionSalt, _CL_EncryptionSalt, "EncryptionSalt");
                    // Gives the descriptor to the base class's descintegerSalt field. That link
                    // exists only after this property has been read once, so code that uses
                    // descintegerSalt depends on EncryptionSalt being touched first.
                    descintegerSalt = _EncryptionSalt;
                    _EncryptionSalt.Hidden = true;
                }

                return _EncryptionSalt;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger Pop3InboxId
        {
            get
            {
                if (_Pop3InboxId == null)
                    _Pop3InboxId = CreateDescInteger(_ID_Pop3InboxId, _CL_Pop3InboxId, "Pop3InboxId");
                return _Pop3InboxId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger SMTPPort
        {
            get
            {
                if (_SMTPPort == null)
                {
                    _SMTPPort = CreateDescInteger(_ID_SMTPPort, _CL_SMTPPort, "SMTPPort");
                    // Size is set to 2 for the port column, while the other integer descriptors
                    // keep the default from CreateDescInteger.
                    _SMTPPort.Size = 2;
                }

                return _SMTPPort;
            }
        }

        /// <summary>
        /// The identity key is built with CreateDescInteger_Identity rather than CreateDescInteger.
        /// GetDescription prints its value in brackets.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger UserId
        {
            get
            {
                if (_UserId == null) _UserId = CreateDescInteger_Identity(_ID_UserId, _CL_UserId, "UserId");
                return _UserId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString EmailAddress_AutoResponder
        {
            get
            {
                if (_EmailAddress_AutoResponder == null)
                    _EmailAddress_AutoResponder = CreateDescString(_ID_EmailAddress_AutoResponder,
                        _CL_EmailAddress_AutoResponder, "EmailAddress_AutoResponder", 255);
                return _EmailAddress_AutoResponder;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString EmailAddress_FromSingle
        {
            get
            {
                if (_EmailAddress_FromSingle == null)
                    _EmailAddress_FromSingle = CreateDescString(_ID_EmailAddress_FromSingle,
                        _CL_EmailAddress_FromSingle, "EmailAddress_FromSingle", 255);
                return _EmailAddress_FromSingle;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString EmailAddress_PasswordReset
        {
            get
            {
                if (_EmailAddress_PasswordReset == null)
                    _EmailAddress_PasswordReset = CreateDescString(_ID_EmailAddress_PasswordReset,
                        _CL_EmailAddress_PasswordReset, "EmailAddress_PasswordReset", 255).SetEntityName("EmailAddress_FromMass");
                return _EmailAddress_PasswordReset;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString LogonPassword
        {
            get
            {
                if (_LogonPassword == null)
                {
                    _LogonPassword = CreateDescString(_ID_LogonPassword, _CL_LogonPassword, "LogonPassword", 255)
                        .SetEntityName("UserPassword");
                    // PrepareForEncryption is called once, when the descriptor is created. Only
                    // LogonPassword, PasswordResetInfo, Pop3ServerUserPassword and
                    // SMTPUserPassword are prepared this way; the other string columns are not.
                    _LogonPassword.PrepareForEncryption();
                }

                return _LogonPassword;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString LogonUserId
        {
            get
            {
                if (_LogonUserId == null)
                    _LogonUserId = CreateDescString(_ID_LogonUserId, _CL_LogonUserId, "LogonUserId", 255)
                        .SetEntityName("UserName");
                return _LogonUserId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PasswordResetInfo
        {
            get
            {
                if (_PasswordResetInfo == null)
                {
                    _PasswordResetInfo = CreateDescString(_ID_PasswordResetInfo, _CL_PasswordResetInfo,
                        "PasswordResetInfo", 64000);
                    _PasswordResetInfo.PrepareForEncryption();
                }

                return _PasswordResetInfo;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Pop3Server
        {
            get
            {
                if (_Pop3Server == null)
                    _Pop3Server = CreateDescString(_ID_Pop3Server, _CL_Pop3Server, "Pop3Server", 255);
                return _Pop3Server;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Pop3ServerUserName
        {
            get
            {
                if (_Pop3ServerUserName == null)
                    _Pop3ServerUserName = CreateDescString(_ID_Pop3ServerUserName, _CL_Pop3ServerUserName,
                        "Pop3ServerUserName", 255);
                return _Pop3ServerUserName;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Pop3ServerUserPassword
        {
            get
            {
                if (_Pop3ServerUserPassword == null)
                {
                    _Pop3ServerUserPassword = CreateDescString(_ID_Pop3ServerUserPassword,
                        _CL_Pop3ServerUserPassword,
                        "Pop3ServerUserPassword", 255);
                    _Pop3ServerUserPassword.PrepareForEncryption();
                }

                return _Pop3ServerUserPassword;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString SMTPServer
        {
            get
            {
                if (_SMTPServer == null)
                    _SMTPServer = CreateDescString(_ID_SMTPServer, _CL_SMTPServer, "SMTPServer", 255);
                return _SMTPServer;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString SMTPUserName
        {
            get
            {
                if (_SMTPUserName == null)
                    _SMTPUserName = CreateDescString(_ID_SMTPUserName, _CL_SMTPUserName, "SMTPUserName", 255);
                return _SMTPUserName;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString SMTPUserPassword
        {
            get
            {
                if (_SMTPUserPassword == null)
                {
                    _SMTPUserPassword =
                        CreateDescString(_ID_SMTPUserPassword, _CL_SMTPUserPassword, "SMTPUserPassword", 255);
                    _SMTPUserPassword.PrepareForEncryption();
                }

                return _SMTPUserPassword;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString UserApiKey
        {
            get
            {
                if (_UserApiKey == null)
                    _UserApiKey = CreateDescString(_ID_UserApiKey, _CL_UserApiKey, "UserApiKey", 255);
                return _UserApiKey;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString UserName
        {
            get
            {
                if (_UserName == null)
                    _UserName = CreateDescString(_ID_UserName, _CL_UserName, "UserName", 255)
                        .SetEntityName("ContactName");
                return _UserName;
            }
        }

        /// <summary>
        /// All four constructors only forward to the base. The optional database and select flag
        /// pass through unchanged.
        /// </summary>
        public ExtCore_SqlTable_User(ExtCore_Context context) : base(context)
        {
        }

        public ExtCore_SqlTable_User(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public ExtCore_SqlTable_User(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context,
            sqldatabase)
        {
        }

        public ExtCore_SqlTable_User(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(
            context,
            sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Left empty: the descriptors are built lazily by their properties, not here.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        public override ExtCore_SqlTable CreateExportTable()
        {
            // The explicit cast throws InvalidCastException if CreateNewInstance returns an object
            // that is not an ExtCore_SqlTable_User.
            return (ExtCore_SqlTable_User) CreateNewInstance(sqldatabase);
        }

        public override void CreateTableExtension()
        {
            // GetInstance_User is called only while _TableExtension is still null, so repeated
            // calls after an extension exists do nothing.
            if (_TableExtension == null) context.global.TableExtensions.GetInstance_User(this);
        }

        public override void DefineConstraints()
        {
            // No two rows may share a logon id. Load keeps the logon ids within one run distinct
            // so its seed inserts do not collide.
            DefineConstraint_Unique(LogonUserId);
        }

        public override string GetDescription()
        {
            // Combines the name and the identity, so a row named "Administrator" with UserId 1
            // gives "Administrator [1]".
            return UserName.Text + " [" + UserId.Data.ToString() + "]";
        }

        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Always throws an ExtCore_Exception naming this method. A caller of GetReflectionInfo
            // gets a result only from a subclass that overrides it.
            throw new ExtCore_Exception("Method GetReflectionInfo should have been overridden.",
                @"C:\Users\devuser\source\repos\Ext.SybeTro\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable\ExtCore_SqlTable_User.CS", //lgtm[cs/leak/file-content]
                "GetReflectionInfo", 450);
        }

        public ExtCore_ArrayList GetValues(int intColumnId)
        {
            // Walks every row of dtable and loads each one with GetData before reading UserName.
            // Only the UserName column id produces values; any other id, or an empty table,
            // returns an empty list.
            ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);
            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                GetData(i);
                if (intColumnId == _ID_UserName)
                    arraylist.Add(UserName.Text);
            }

            return arraylist;
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // The administrator row is always inserted. Its password is the database name, then
            // that name's length, then "Admin", so a DBName of "Shop" gives "Shop4Admin".
            Load_Detail(sqlconn, "Admin", "Administrator",
                sqlconn.context.global.DBName + sqlconn.context.global.DBName.Length + "Admin");

            // Extra seed users are added only for these two ApplID values. The two checks cannot
            // both match, so a logon id listed under both is still inserted at most once per run.
            if (context.global.ApplID == 41934)
            {
                Load_Detail(sqlconn, "asmith", "Alex Smith", "CHANGE_ME");
                Load_Detail(sqlconn, "bjones", "Blake Jones", "CHANGE_ME");
                Load_Detail(sqlconn, "cbrown", "Casey Brown", "CHANGE_ME");
                Load_Detail(sqlconn, "dmiller", "Dana Miller", "CHANGE_ME");
                Load_Detail(sqlconn, "ewilson", "Evan Wilson", "CHANGE_ME");
                Load_Detail(sqlconn, "unassigned", "Unassigned", "CHANGE_ME");


                Load_Detail(sqlconn, "coach", "Frank Taylor", "CHANGE_ME");
                Load_Detail(sqlconn, "gmoore", "Glen", "CHANGE_ME");
                Load_Detail(sqlconn, "hclark", "Hana Clark", "CHANGE_ME");
                Load_Detail(sqlconn, "ilewis", "Iris Lewis", "CHANGE_ME");
                Load_Detail(sqlconn, "jade", "Jade", "CHANGE_ME");
                Load_Detail(sqlconn, "kwalker", "Kim Walker", "CHANGE_ME");
                Load_Detail(sqlconn, "lhall", "Lee Hall", "CHANGE_ME");
                Load_Detail(sqlconn, "myoung", "Max Young", "CHANGE_ME");
                Load_Detail(sqlconn, "nking", "Nora King", "CHANGE_ME");
                Load_Detail(sqlconn, "owright", "Owen Wright", "CHANGE_ME");
            }

            if (context.global.ApplID == 42853)
            {
                Load_Detail(sqlconn, "dmiller", "Dana Miller", "CHANGE_ME");
                Load_Detail(sqlconn, "asmith", "Alex Smith", "CHANGE_ME");
                Load_Detail(sqlconn, "pscott", "Paul Scott", "CHANGE_ME");
                Load_Detail(sqlconn, "qadams", "Quinn Adams", "CHANGE_ME");
                Load_Detail(sqlconn, "newuser1", "New User 1", "CHANGE_ME");
                Load_Detail(sqlconn, "newuser2", "New User 2", "CHANGE_ME");
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, string strLogonUserId, string strName, string strPassword)
        {
            // SqlInitialize runs before the assignments on each call, as it does at the end of
            // SetTableInfo. Only these four columns are supplied here; the rest keep whatever
            // SqlInitialize leaves before SqlInsert.
            SqlInitialize();
            LogonUserId.Text = strLogonUserId;
            UserName.Text = strName;
            LogonPassword.Text = strPassword;
            // Uses local time from DateTime.Now, not UTC.
            CreateDate.Data = DateTime.Now;
            SqlInsert(sqlconn);
        }

        public void LoadRowsForAttribute(ExtCore_SqlConn sqlconn, int intAttributeKey)
        {
            // Replaces any earlier parameter list, so parameters from a previous filter do not
            // carry into this load.
            sqlparmlistWhere = new ExtCore_SqlParmList(context);

            // The parameter is added first so that its generated ParmName can be placed in the
            // relation two lines below.
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Integer(intAttributeKey);
            string strSubWhere =
                StringFromRelation(context, "CL009169", "=", UserId);
            strSubWhere = StringFromRelationAnd(context, strSubWhere, "CL009170", "=", sqlparm.ParmName);
            // Keeps users that have at least one assignment row whose CL009169 column equals this
            // UserId and whose CL009170 column equals the attribute key. A user with several
            // matching rows still appears once, because EXISTS does not multiply the outer rows.
            strWhere = "EXISTS (SELECT * FROM " + ExtCore_TableNames.UserAttributeAssignment + " WHERE " + strSubWhere +
                       ")";

            SqlLoad(sqlconn);
        }

        public int Read_ByLogonUserId(ExtCore_SqlConn sqlconn, string strUser)
        {
            // Sets the logon id filter through AltWhere and returns the int result of SqlRead. The
            // unique constraint on LogonUserId allows at most one matching row.
            AltWhere(LogonUserId, "=", strUser);
            return SqlRead(sqlconn);
        }

        /// <summary>
        /// These registration hooks are left empty, so no related tables, references or view models
        /// are registered for this table.
        /// </summary>
        [AutoUpdate]
        public override void RegisterRelatedTables()
        {
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        [AutoUpdate]
        public override void RegisterViewModels()
        {
        }

        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.User;
            TableId = 42562;
            ViewName = "viewUser";
            SymbolicName = "User";
            DisplayName = "User";
            TriggersSupplied = true;
            // The table is flagged to be skipped on export and to have its triggers supplied;
            // SqlInitialize then runs after all the metadata above is set.
            SkipExport = true;
            SqlInitialize();
        }
    }
}
