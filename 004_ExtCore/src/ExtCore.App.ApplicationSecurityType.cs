/*
 * Describes a lookup table of application security types and seeds it with fixed rows. Each column
 * is a descriptor object built the first time its property is read and then cached in a protected
 * field. SetTableInfo supplies the table-wide names and flags. Load turns identity insert on,
 * writes four rows with explicit ids through Load_Detail, and turns identity insert off again in a
 * finally block.
 */
namespace ExtCore
{
    [Copyright("Copyright (c) Example Vendor Corp.  All rights reserved.")]
    [SqlTable()]
    [AutoUpdate()]
    public class ExtCore_SqlTable_ApplicationSecurityType : ExtCore_SqlTable
    {
        // Accessors

        public ExtCore_Context context { get { return base.context; } }
        /// <summary>
        /// Returns the class-level static instance, so every ApplicationSecurityType object shares
        /// one StaticData.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        // Columns

        public const int _ID_Description = 53562;
        public const int _ID_SecurityTypeId = 53563;

        /// <summary>
        /// Each column code is CL followed by the column ID padded to six digits, so 53562 gives
        /// CL053562.
        /// </summary>
        public const string _CL_Description = "CL053562";
        public const string _CL_SecurityTypeId = "CL053563";

        protected ExtCore_DescInteger _SecurityTypeId;
        protected ExtCore_DescString _Description;

        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore_DescInteger SecurityTypeId
        {
            get
            {
                // The descriptor is built on the first read and reused after that.
                // CreateDescriptors is empty, so a descriptor exists only once its property has
                // been read.
                if ((_SecurityTypeId == null))
                {
                    _SecurityTypeId = CreateDescInteger_Identity(_ID_SecurityTypeId, _CL_SecurityTypeId, "SecurityTypeId");
                }
                return _SecurityTypeId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString Description
        {
            get
            {
                if ((_Description == null))
                {
                    // Description holds up to 255 characters.
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                }
                return _Description;
            }
        }

        protected override System.Collections.Generic.List<ExtCore_SqlTableReference> _TableReferenceList
        {
            get { return __TableReferenceList; }
        }

        // Constructors

        public ExtCore_SqlTable_ApplicationSecurityType(ExtCore_Context context) : 
                base(context)
        {
        }

        public ExtCore_SqlTable_ApplicationSecurityType(ExtCore_Context context, bool flgSelect) : 
                base(context, flgSelect)
        {
        }

        public ExtCore_SqlTable_ApplicationSecurityType(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
                base(context, sqldatabase)
        {
        }

        public ExtCore_SqlTable_ApplicationSecurityType(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
                base(context, sqldatabase, flgSelect)
        {
        }

        // Derived methods

        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
        }

        [AutoUpdate()]
        protected override System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo()
        {
            // Returns the runtime type's public properties together with its public and non-public
            // instance fields, which includes the protected descriptor backing fields.
            return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Public | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)));
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert must be on because the ids 1, 3, 4 and 5 are written into the
            // identity column directly. The finally block switches it off even if one of the
            // inserts throws.
            SetIdentityInsert(sqlconn, true);
            try
            {
                Load_Detail(sqlconn, 1, "Web Browser");
                Load_Detail(sqlconn, 3, "Native Desktop");
                Load_Detail(sqlconn, 4, "Native Mobile");
                Load_Detail(sqlconn, 5, "Web Server");
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intApplicationTypeId, string strDescription)
        {
            // SqlInitialize runs once per row, before the id and text are set and SqlInsert writes
            // the row.
            SqlInitialize();
            SecurityTypeId.Data = intApplicationTypeId;
            Description.Text = strDescription;
            SqlInsert(sqlconn);
        }

        [AutoUpdate()]
        public override void RegisterRelatedTables()
        {
        }

        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.SecurityType;
            TableId = 53561;
            DisplayName = "Application Security Type";
            SymbolicName = "SecurityType";
            TriggersSupplied = true;
            // With RegisteredDatabasesOnly set, License is the one database registered for this
            // table.
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            SqlInitialize();
        }

        // Global variables

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// This list is static and shared by all instances. Nothing shown here adds entries, since
        /// RegisterTableReferences is empty.
        /// </summary>
        private static readonly System.Collections.Generic.List<ExtCore_SqlTableReference> __TableReferenceList = new System.Collections.Generic.List<ExtCore_SqlTableReference>();
    }
}

#pragma warning disable
