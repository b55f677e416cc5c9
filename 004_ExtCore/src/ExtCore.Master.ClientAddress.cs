/*
 * Describes the client address table: an identity id, an address string, a description and two
 * flags named allow access and deny access. Each column descriptor is built on the first read of
 * its property and cached in a protected field. DefineConstraints makes the address unique, and
 * SetDefaultOrder sorts by it. CreateTableExtension asks the global context for an extension
 * object only while none is attached.
 */
namespace ExtCore
{
    [Copyright("Copyright (c) Example Vendor Corp.  All rights reserved.")]
    [SqlTable()]
    [AutoUpdate()]
    public class ExtCore_SqlTable_ClientAddress : ExtCore_SqlTable
    {
        // Accessors

        public ExtCore_Context context { get { return base.context; } }
        /// <summary>
        /// Returns the class-level static instance, so every ClientAddress object shares one
        /// StaticData.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        // Columns

        public const int _ID_AllowAccess = 50597;
        public const int _ID_ClientAddress = 50596;
        public const int _ID_ClientAddressId = 50595;
        public const int _ID_DenyAccess = 50598;
        public const int _ID_Description = 50601;

        /// <summary>
        /// Column codes follow the same pattern as the IDs above: 50597 becomes CL050597.
        /// </summary>
        public const string _CL_AllowAccess = "CL050597";
        public const string _CL_ClientAddress = "CL050596";
        public const string _CL_ClientAddressId = "CL050595";
        public const string _CL_DenyAccess = "CL050598";
        public const string _CL_Description = "CL050601";

        protected ExtCore_DescBool _AllowAccess;
        protected ExtCore_DescBool _DenyAccess;
        protected ExtCore_DescInteger _ClientAddressId;
        protected ExtCore_DescString _ClientAddress;
        protected ExtCore_DescString _Description;

        [ColumnDescriptor()]
        public ExtCore_DescBool AllowAccess
        {
            get
            {
                if ((_AllowAccess == null))
                {
                    // Both flag columns pass a trailing true to CreateDescBool, while
                    // ConnectionAudit's LogonSucceeded passes none.
                    _AllowAccess = CreateDescBool(_ID_AllowAccess, _CL_AllowAccess, "AllowAccess", true);
                }
                return _AllowAccess;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescBool DenyAccess
        {
            get
            {
                if ((_DenyAccess == null))
                {
                    _DenyAccess = CreateDescBool(_ID_DenyAccess, _CL_DenyAccess, "DenyAccess", true);
                }
                return _DenyAccess;
            }
        }

        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore_DescInteger ClientAddressId
        {
            get
            {
                if ((_ClientAddressId == null))
                {
                    // ClientAddressId is the identity key and the second sort key in
                    // SetDefaultOrder.
                    _ClientAddressId = CreateDescInteger_Identity(_ID_ClientAddressId, _CL_ClientAddressId, "ClientAddressId");
                }
                return _ClientAddressId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString ClientAddress
        {
            get
            {
                if ((_ClientAddress == null))
                {
                    // Address and description are 255-character strings created with an extra true
                    // argument to CreateDescString, which ApplicationSecurityType's Description
                    // does not pass.
                    _ClientAddress = CreateDescString(_ID_ClientAddress, _CL_ClientAddress, "ClientAddress", 255, true);
                }
                return _ClientAddress;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString Description
        {
            get
            {
                if ((_Description == null))
                {
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255, true);
                }
                return _Description;
            }
        }

        protected override System.Collections.Generic.List<ExtCore_SqlTableReference> _TableReferenceList
        {
            get { return __TableReferenceList; }
        }

        // Constructors

        public ExtCore_SqlTable_ClientAddress(ExtCore_Context context) : 
                base(context)
        {
        }

        public ExtCore_SqlTable_ClientAddress(ExtCore_Context context, bool flgSelect) : 
                base(context, flgSelect)
        {
        }

        public ExtCore_SqlTable_ClientAddress(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
                base(context, sqldatabase)
        {
        }

        public ExtCore_SqlTable_ClientAddress(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
                base(context, sqldatabase, flgSelect)
        {
        }

        // Derived methods

        public override void CreateDescriptors()
        {
        }

        public override void CreateTableExtension()
        {
            // The guard means the lookup in the global TableExtensions runs only while no
            // extension is set on this instance. The call receives this table object.
            if ((_TableExtension == null))
            {
                context.global.TableExtensions.GetInstance_ClientAddress(this);
            }
        }

        public override void DefineConstraints()
        {
            // A unique constraint on ClientAddress means the same address string can appear in
            // only one row.
            DefineConstraint_Unique(ClientAddress);
        }

        [AutoUpdate()]
        protected override System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo()
        {
            // Returns the runtime type's public properties with its public and non-public instance
            // fields, including the protected descriptor backing fields.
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

        public override void SetDefaultOrder()
        {
            // Rows sort by the address text first, then by ClientAddressId as a second key.
            SetOrder(ClientAddress, ClientAddressId);
        }

        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.ClientAddress;
            TableId = 50594;
            ViewName = "viewClientAddress";
            DisplayName = "Client Address";
            SymbolicName = "ClientAddress";
            TriggersSupplied = true;
            // SkipExport is set here. Like ApplicationSecurityType and unlike ConnectionAudit,
            // TriggersSupplied is true.
            SkipExport = true;
            SqlInitialize();
        }

        // Global variables

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// This list is static and shared by all instances. Nothing shown here adds to it, since
        /// RegisterTableReferences is empty.
        /// </summary>
        private static readonly System.Collections.Generic.List<ExtCore_SqlTableReference> __TableReferenceList = new System.Collections.Generic.List<ExtCore_SqlTableReference>();
    }
}

#pragma warning disable
