/*
 * Describes a self-referencing tree of user attributes. Each row has an identity key, an optional
 * parent key pointing at another row of the same table, a name unique among its siblings, a folder
 * flag and a computed Expanded flag. CreateDescriptors and PrepareAsGeneric both pass the same
 * four descriptors to PrepareAsGenericAttributeTable. Load seeds two top-level rows through
 * Load_Detail, and ReadConditional looks rows up by name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ExtCore
{
    [Copyright("Copyright (c) Example Software Ltd.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]
    public class ExtCore_SqlTable_UserAttribute : ExtCore_SqlTable
    {
        /// <summary>
        /// One static-data object is shared by every instance of this table type and is returned
        /// through StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList =
            new List<ExtCore_SqlTableReference>();

        protected ExtCore_DescBool _Expanded;
        protected ExtCore_DescBool _IsFolder;
        protected ExtCore_DescInteger _AttributeKey;
        protected ExtCore_DescInteger _ParentKey;
        protected ExtCore_DescString _Name;
        public const int _ID_AttributeKey = 9163;
        public const int _ID_Expanded = 9172;
        public const int _ID_IsFolder = 9222;
        public const int _ID_Name = 9173;
        public const int _ID_ParentKey = 9171;
        public const string _CL_AttributeKey = "CL009163";
        public const string _CL_Expanded = "CL009172";
        public const string _CL_IsFolder = "CL009222";
        public const string _CL_Name = "CL009173";
        public const string _CL_ParentKey = "CL009171";

        public new ExtCore_Context context
        {
            get { return base.context; }
        }

        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }
        
        /// <summary>
        /// A virtual column rather than a stored one: its value comes from the derivation "(0)", so
        /// it always reads as false.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescBool Expanded
        {
            get
            {
                if (_Expanded == null)
                {
                    _Expanded = CreateDescBool(_ID_Expanded, _CL_Expanded, "Expanded");
                    _Expanded.Derivation = "(0)";
                }

                return _Expanded;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool IsFolder
        {
            get
            {
                if (_IsFolder == null) _IsFolder = CreateDescBool(_ID_IsFolder, _CL_IsFolder, "IsFolder");
                return _IsFolder;
            }
        }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger AttributeKey
        {
            get
            {
                if (_AttributeKey == null)
                    _AttributeKey = CreateDescInteger_Identity(_ID_AttributeKey, _CL_AttributeKey, "AttributeKey");
                return _AttributeKey;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger ParentKey
        {
            get
            {
                if (_ParentKey == null)
                {
                    _ParentKey = CreateDescInteger(_ID_ParentKey, _CL_ParentKey, "ParentKey");
                    // A nullable parent key lets top-level rows carry no parent.
                    _ParentKey.NullAllowed = true;
                }

                return _ParentKey;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Name
        {
            get
            {
                if (_Name == null) _Name = CreateDescString(_ID_Name, _CL_Name, "Name", 255);
                return _Name;
            }
        }

        protected override List<ExtCore_SqlTableReference> _TableReferenceList => __TableReferenceList;

        public ExtCore_SqlTable_UserAttribute(ExtCore_Context context) : base(context)
        {
        }

        public ExtCore_SqlTable_UserAttribute(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public ExtCore_SqlTable_UserAttribute(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context,
            sqldatabase)
        {
        }

        public ExtCore_SqlTable_UserAttribute(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context,
                sqldatabase, flgSelect)
        {
        }

        public override void CreateDescriptors()
        {
            // Here the descriptors are prepared up front, unlike the user table, and in the same
            // order PrepareAsGeneric uses.
            PrepareAsGenericAttributeTable(ParentKey, Name, IsFolder, Expanded);
        }

        public override void DefineConstraints()
        {
            // The parent key must refer to an AttributeKey in this same table, which forms the
            // tree.
            DefineConstraint_Foreign(ParentKey, ExtCore_TableNames.UserAttribute, _CL_AttributeKey);
            
            // Names must be unique only among rows with the same parent, so "Access" may appear
            // under two different folders.
            DefineConstraint_Unique(ParentKey, Name);
        }

        public override string GetDescription()
        {
            return Name.Text + " [" + RecordID.ToString() + "]";
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties() returns public properties, and the field query returns instance
            // fields only, so constants and static fields are left out.
            return (GetType().GetProperties(),
                GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Both seed rows are top level because their parent key is 0.
            Load_Detail(sqlconn, 0, "Access");
            Load_Detail(sqlconn, 0, "Auto-Responders");
        }

        public int Load_Detail(ExtCore_SqlConn sqlconn, int intParentKey, string strName)
        {
            SqlInitialize();
            // A parent key of 0 means no parent, so ParentKey is left unset rather than being set
            // to 0.
            if (intParentKey != 0) ParentKey.Data = intParentKey;
            Name.Text = strName;

            SqlInsert(sqlconn);
            // The key is read after SqlInsert, so a caller can pass it back in as the parent of a
            // child row.
            return AttributeKey.Data;
        }

        protected override void PrepareAsGeneric()
        {
            PrepareAsGenericAttributeTable(ParentKey, Name, IsFolder, Expanded);
        }

        public int ReadConditional(ExtCore_SqlConn sqlconn, string strName)
        {
            // Matching is on Name alone, so the same name under different parents can match more
            // than one row.
            AltWhere(Name, "=", strName);
            return SqlReadConditional(sqlconn);
        }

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
            TableName = ExtCore_TableNames.UserAttribute;
            TableId = 9167;
            ViewName = "viewUserAttribute";
            SymbolicName = "UserAttribute";
            DisplayName = "User Attribute";
            TriggersSupplied = true;
            SkipExport = true;
            // The identity seed is set to 1000000 before SqlInitialize runs.
            SeedValue = 1000000;
            SqlInitialize();
        }
    }
}
