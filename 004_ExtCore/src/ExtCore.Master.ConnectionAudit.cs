/*
 * Holds connection audit rows: login time, whether logon succeeded, SQL user and original SQL
 * user, database name and id, process id, and client address and port. Every column descriptor is
 * created in its property getter on first read and then cached, and a few getters adjust the new
 * descriptor before caching it. DefineIndexes adds two composite indexes, both ending in the
 * identity LoginAuditId, for lookups by time and by client address. CreateTableExtension fetches
 * an extension only while none is attached.
 */
namespace ExtCore
{
    [Copyright("Copyright (c) Example Vendor Corp.  All rights reserved.")]
    [SqlTable()]
    [AutoUpdate()]
    public class ExtCore_SqlTable_ConnectionAudit : ExtCore_SqlTable
    {
        // Accessors

        public ExtCore_Context context { get { return base.context; } }
        /// <summary>
        /// Returns the class-level static instance, so all ConnectionAudit objects share one
        /// StaticData.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        // Columns

        public const int _ID_ClientAddress = 50579;
        public const int _ID_ClientPort = 50580;
        public const int _ID_DataBaseName = 50576;
        public const int _ID_LoginAuditId = 50572;
        public const int _ID_LoginTime = 50577;
        public const int _ID_LogonSucceeded = 50584;
        public const int _ID_MetaDatabaseId = 50575;
        public const int _ID_OriginalSqlUser = 50578;
        public const int _ID_SPID = 50574;
        public const int _ID_SqlUser = 50573;

        /// <summary>
        /// Codes are CL plus the six-digit column ID, so 50579 becomes CL050579.
        /// </summary>
        public const string _CL_ClientAddress = "CL050579";
        public const string _CL_ClientPort = "CL050580";
        public const string _CL_DataBaseName = "CL050576";
        public const string _CL_LoginAuditId = "CL050572";
        public const string _CL_LoginTime = "CL050577";
        public const string _CL_LogonSucceeded = "CL050584";
        public const string _CL_MetaDatabaseId = "CL050575";
        public const string _CL_OriginalSqlUser = "CL050578";
        public const string _CL_SPID = "CL050574";
        public const string _CL_SqlUser = "CL050573";

        protected ExtCore_DescBool _LogonSucceeded;
        protected ExtCore_DescDateTime _LoginTime;
        protected ExtCore_DescInteger _ClientPort;
        protected ExtCore_DescInteger _LoginAuditId;
        protected ExtCore_DescInteger _MetaDatabaseId;
        protected ExtCore_DescInteger _SPID;
        protected ExtCore_DescString _ClientAddress;
        protected ExtCore_DescString _DataBaseName;
        protected ExtCore_DescString _OriginalSqlUser;
        protected ExtCore_DescString _SqlUser;

        [ColumnDescriptor()]
        public ExtCore_DescBool LogonSucceeded
        {
            get
            {
                if ((_LogonSucceeded == null))
                {
                    // This is a plain bool with no trailing argument, unlike the two flags in
                    // ClientAddress.
                    _LogonSucceeded = CreateDescBool(_ID_LogonSucceeded, _CL_LogonSucceeded, "LogonSucceeded");
                }
                return _LogonSucceeded;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDateTime LoginTime
        {
            get
            {
                if ((_LoginTime == null))
                {
                    _LoginTime = CreateDescDateTime(_ID_LoginTime, _CL_LoginTime, "LoginTime");
                    // LargeDateTime is set only when the descriptor is first built, so every later
                    // read returns a descriptor that already carries the flag.
                    _LoginTime.LargeDateTime = true;
                }
                return _LoginTime;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger ClientPort
        {
            get
            {
                if ((_ClientPort == null))
                {
                    _ClientPort = CreateDescInteger(_ID_ClientPort, _CL_ClientPort, "ClientPort");
                }
                return _ClientPort;
            }
        }

        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore_DescInteger LoginAuditId
        {
            get
            {
                if ((_LoginAuditId == null))
                {
                    // LoginAuditId is the identity key, and both indexes use it as their last
                    // column.
                    _LoginAuditId = CreateDescInteger_Identity(_ID_LoginAuditId, _CL_LoginAuditId, "LoginAuditId");
                }
                return _LoginAuditId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger MetaDatabaseId
        {
            get
            {
                if ((_MetaDatabaseId == null))
                {
                    _MetaDatabaseId = CreateDescInteger(_ID_MetaDatabaseId, _CL_MetaDatabaseId, "MetaDatabaseId");
                    // MetaDatabaseId is the only column in this class marked NullAllowed. The
                    // other descriptors keep whatever their create call sets.
                    _MetaDatabaseId.NullAllowed = true;
                }
                return _MetaDatabaseId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger SPID
        {
            get
            {
                if ((_SPID == null))
                {
                    _SPID = CreateDescInteger(_ID_SPID, _CL_SPID, "SPID");
                    // The entity name differs from the column name only in case: the column is
                    // SPID, the entity name is SPId.
                    _SPID.EntityName = "SPId";
                }
                return _SPID;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString ClientAddress
        {
            get
            {
                if ((_ClientAddress == null))
                {
                    // Nothing in this class links this column to ExtCore_SqlTable_ClientAddress,
                    // because RegisterRelatedTables and RegisterTableReferences are both empty.
                    _ClientAddress = CreateDescString(_ID_ClientAddress, _CL_ClientAddress, "ClientAddress", 255);
                }
                return _ClientAddress;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString DataBaseName
        {
            get
            {
                if ((_DataBaseName == null))
                {
                    _DataBaseName = CreateDescString(_ID_DataBaseName, _CL_DataBaseName, "DataBaseName", 255);
                }
                return _DataBaseName;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString OriginalSqlUser
        {
            get
            {
                if ((_OriginalSqlUser == null))
                {
                    // OriginalSqlUser and SqlUser are separate columns, each up to 255 characters.
                    _OriginalSqlUser = CreateDescString(_ID_OriginalSqlUser, _CL_OriginalSqlUser, "OriginalSqlUser", 255);
                }
                return _OriginalSqlUser;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SqlUser
        {
            get
            {
                if ((_SqlUser == null))
                {
                    _SqlUser = CreateDescString(_ID_SqlUser, _CL_SqlUser, "SqlUser", 255);
                }
                return _SqlUser;
            }
        }

        protected override System.Collections.Generic.List<ExtCore_SqlTableReference> _TableReferenceList
        {
            get { return __TableReferenceList; }
        }

        // Constructors

        public ExtCore_SqlTable_ConnectionAudit(ExtCore_Context context) : 
                base(context)
        {
        }

        public ExtCore_SqlTable_ConnectionAudit(ExtCore_Context context, bool flgSelect) : 
                base(context, flgSelect)
        {
        }

        public ExtCore_SqlTable_ConnectionAudit(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
                base(context, sqldatabase)
        {
        }

        public ExtCore_SqlTable_ConnectionAudit(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
                base(context, sqldatabase, flgSelect)
        {
        }

        // Derived methods

        public override void CreateDescriptors()
        {
        }

        public override void CreateTableExtension()
        {
            // The guard means the global TableExtensions lookup happens only while this instance
            // has no extension. The call receives this table object.
            if ((_TableExtension == null))
            {
                context.global.TableExtensions.GetInstance_ConnectionAudit(this);
            }
        }

        /// <summary>
        /// There are no constraints, so unlike ClientAddress the same address may appear in any
        /// number of audit rows.
        /// </summary>
        public override void DefineConstraints()
        {
        }

        public override void DefineIndexes()
        {
            // Both indexes end with LoginAuditId, so entries with equal LoginTime or equal
            // ClientAddress are ordered by the identity value. For example, two logins at the same
            // time with ids 7 and 12 appear as 7 then 12.
            DefineIndex(LoginTime, LoginAuditId);
            DefineIndex(ClientAddress, LoginAuditId);
        }

        [AutoUpdate()]
        protected override System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo()
        {
            // Returns the runtime type's public properties with its public and non-public instance
            // fields, so the protected descriptor backing fields are included.
            return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Public | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)));
        }

        [AutoUpdate()]
        public override void RegisterRelatedTables()
        {
        }

        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }

        [AutoUpdate()]
        public override void RegisterViewModels()
        {
        }

        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.ConnectionAudit;
            TableId = 50571;
            ViewName = "viewConnectionAudit";
            DisplayName = "Connection Audit";
            SymbolicName = "ConnectionAudit";
            SkipExport = true;
            // SkipExport is set, and TriggersSupplied is false here, while the other two tables
            // set it to true.
            TriggersSupplied = false;
            // As in the other tables, SqlInitialize runs after all table settings have been
            // assigned.
            SqlInitialize();
        }

        // Global variables

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// This list is static and shared by all instances. Nothing shown here adds entries to it.
        /// </summary>
        private static readonly System.Collections.Generic.List<ExtCore_SqlTableReference> __TableReferenceList = new System.Collections.Generic.List<ExtCore_SqlTableReference>();
    }
}

#pragma warning disable
