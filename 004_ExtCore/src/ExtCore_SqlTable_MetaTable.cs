/*
 * Maps the meta-table, which lists tables by id, name and title, plus thirteen virtual columns for
 * counts, error flags and status text. Only MetaTableId, Name and Title are regular column
 * descriptors. Every other property is marked virtual and gets a fixed Derivation when it is first
 * created: "0" for the eight flags and the two counts, and an empty string for the three status
 * columns. All descriptors are built on first read and cached per instance. SetTableInfo sets the
 * table name, id and view before calling SqlInitialize, but registers no database and sets
 * TriggersSupplied to false.
 */
using System.Collections.Generic;
using System.Reflection;

namespace ExtCore
{
    [AutoUpdate]
    [SqlTable]
    [Copyright("Copyright (c) Northwind Data Systems, Inc.  All rights reserved.")]
    public class ExtCore_SqlTable_MetaTable : ExtCore_SqlTable
    {
        /// <summary>
        /// Static, so every meta-table instance shares this object through StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// The backing fields are protected, which is why GetReflectionInfo asks for NonPublic
        /// fields. Each field stays null until its property is first read on that instance.
        /// </summary>
        protected ExtCore_DescBool _Error_ActiveColumnMissing = null;
        protected ExtCore_DescBool _Error_DerivedColumnFound = null;
        protected ExtCore_DescBool _Error_ExtraColumnFound = null;
        protected ExtCore_DescBool _Error_LegacyColumnFound = null;
        protected ExtCore_DescBool _Error_LegacyColumnMissing = null;
        protected ExtCore_DescBool _Error_MixedCaseNameFound = null;
        protected ExtCore_DescBool _Error_RetiredColumnFound = null;
        protected ExtCore_DescBool _RetiredColumnFound = null;
        protected ExtCore_DescInteger _BadReferenceCount = null;
        protected ExtCore_DescInteger _MetaTableId = null;
        protected ExtCore_DescInteger _RecordCount = null;
        protected ExtCore_DescString _Name = null;
        protected ExtCore_DescString _Status_Constraints = null;
        protected ExtCore_DescString _Status_Indexes = null;
        protected ExtCore_DescString _Status_Triggers = null;
        protected ExtCore_DescString _Title = null;
        /// <summary>
        /// Ids and labels pair up as in the KB table classes: the label is "CL" plus the id padded
        /// to six digits, so 8477 gives "CL008477" and 54038 gives "CL054038".
        /// </summary>
        public const int _ID_BadReferenceCount = 8477;
        public const int _ID_Error_ActiveColumnMissing = 8526;
        public const int _ID_Error_DerivedColumnFound = 8517;
        public const int _ID_Error_ExtraColumnFound = 8525;
        public const int _ID_Error_LegacyColumnFound = 8524;
        public const int _ID_Error_LegacyColumnMissing = 8518;
        public const int _ID_Error_MixedCaseNameFound = 54038;
        public const int _ID_Error_RetiredColumnFound = 8523;
        public const int _ID_MetaTableId = 8464;
        public const int _ID_Name = 8463;
        public const int _ID_RecordCount = 8970;
        public const int _ID_RetiredColumnFound = 8543;
        public const int _ID_Status_Constraints = 8471;
        public const int _ID_Status_Indexes = 46363;
        public const int _ID_Status_Triggers = 48120;
        public const int _ID_Title = 8462;
        public const string _CL_BadReferenceCount = "CL008477";
        public const string _CL_Error_ActiveColumnMissing = "CL008526";
        public const string _CL_Error_DerivedColumnFound = "CL008517";
        public const string _CL_Error_ExtraColumnFound = "CL008525";
        public const string _CL_Error_LegacyColumnFound = "CL008524";
        public const string _CL_Error_LegacyColumnMissing = "CL008518";
        public const string _CL_Error_MixedCaseNameFound = "CL054038";
        public const string _CL_Error_RetiredColumnFound = "CL008523";
        public const string _CL_MetaTableId = "CL008464";
        public const string _CL_Name = "CL008463";
        public const string _CL_RecordCount = "CL008970";
        public const string _CL_RetiredColumnFound = "CL008543";
        public const string _CL_Status_Constraints = "CL008471";
        public const string _CL_Status_Indexes = "CL046363";
        public const string _CL_Status_Triggers = "CL048120";
        public const string _CL_Title = "CL008462";
        /// <summary>
        /// Public access to the base context, matching the other table classes.
        /// </summary>
        public ExtCore_Context context { get { return base.context; } }
        /// <summary>
        /// Static list shared by all instances and returned through _TableReferenceList.
        /// </summary>
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        [VirtualColumnDescriptor]
        public ExtCore_DescBool Error_ActiveColumnMissing
        {
            get
            {
                // The descriptor is created once per instance, and the Derivation is set inside
                // the same null check, so it is assigned once and holds for every later read.
                if (_Error_ActiveColumnMissing == null)
                {
                // create bit
                _Error_ActiveColumnMissing = CreateDescBool(_ID_Error_ActiveColumnMissing, _CL_Error_ActiveColumnMissing, "Error_ActiveColumnMissing");
                // A constant derivation of "0", not a query like the one behind the category
                // article count.
                _Error_ActiveColumnMissing.Derivation = "0";
                }
                return _Error_ActiveColumnMissing;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescBool Error_DerivedColumnFound
        {
            get
            {
                if (_Error_DerivedColumnFound == null)
                {
                // create bit
                _Error_DerivedColumnFound = CreateDescBool(_ID_Error_DerivedColumnFound, _CL_Error_DerivedColumnFound, "Error_DerivedColumnFound");
                // Same literal "0" as the other flags; none of the eight flags here carries a
                // query.
                _Error_DerivedColumnFound.Derivation = "0";
                }
                return _Error_DerivedColumnFound;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescBool Error_ExtraColumnFound
        {
            get
            {
                if (_Error_ExtraColumnFound == null)
                {
                // create bit
                _Error_ExtraColumnFound = CreateDescBool(_ID_Error_ExtraColumnFound, _CL_Error_ExtraColumnFound, "Error_ExtraColumnFound");
                // Follows the same create-then-derive order as the flags above.
                _Error_ExtraColumnFound.Derivation = "0";
                }
                return _Error_ExtraColumnFound;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescBool Error_LegacyColumnFound
        {
            get
            {
                if (_Error_LegacyColumnFound == null)
                {
                // create bit
                _Error_LegacyColumnFound = CreateDescBool(_ID_Error_LegacyColumnFound, _CL_Error_LegacyColumnFound, "Error_LegacyColumnFound");
                // Shares the "0" derivation, even though it has its own id and label.
                _Error_LegacyColumnFound.Derivation = "0";
                }
                return _Error_LegacyColumnFound;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescBool Error_LegacyColumnMissing
        {
            get
            {
                if (_Error_LegacyColumnMissing == null)
                {
                // create bit
                _Error_LegacyColumnMissing = CreateDescBool(_ID_Error_LegacyColumnMissing, _CL_Error_LegacyColumnMissing, "Error_LegacyColumnMissing");
                // The legacy-missing flag has a separate id, 8518, from the legacy-found flag,
                // 8524, but the same constant derivation.
                _Error_LegacyColumnMissing.Derivation = "0";
                }
                return _Error_LegacyColumnMissing;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescBool Error_MixedCaseNameFound
        {
            get
            {
                if (_Error_MixedCaseNameFound == null)
                {
                // create bit
                _Error_MixedCaseNameFound = CreateDescBool(_ID_Error_MixedCaseNameFound, _CL_Error_MixedCaseNameFound, "Error_MixedCaseNameFound");
                // Same pattern as the other flags, though its id, 54038, lies outside the 85xx
                // range the other flags use.
                _Error_MixedCaseNameFound.Derivation = "0";
                }
                return _Error_MixedCaseNameFound;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescBool Error_RetiredColumnFound
        {
            get
            {
                if (_Error_RetiredColumnFound == null)
                {
                // create bit
                _Error_RetiredColumnFound = CreateDescBool(_ID_Error_RetiredColumnFound, _CL_Error_RetiredColumnFound, "Error_RetiredColumnFound");
                // Error_RetiredColumnFound and RetiredColumnFound below are separate descriptors,
                // with ids 8523 and 8543, that both take "0".
                _Error_RetiredColumnFound.Derivation = "0";
                }
                return _Error_RetiredColumnFound;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescBool RetiredColumnFound
        {
            get
            {
                if (_RetiredColumnFound == null)
                {
                // create bit
                _RetiredColumnFound = CreateDescBool(_ID_RetiredColumnFound, _CL_RetiredColumnFound, "RetiredColumnFound");
                // The only bool without the Error_ prefix, but built exactly like the seven error
                // flags.
                _RetiredColumnFound.Derivation = "0";
                }
                return _RetiredColumnFound;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger BadReferenceCount
        {
            get
            {
                // The counts are created with the plain integer call, not the identity variant, so
                // only MetaTableId is a key.
                if (_BadReferenceCount == null)
                {
                // create int
                _BadReferenceCount = CreateDescInteger(_ID_BadReferenceCount, _CL_BadReferenceCount, "BadReferenceCount");
                // The count also takes the literal "0", so this class gives it no per-row
                // calculation.
                _BadReferenceCount.Derivation = "0";
                }
                return _BadReferenceCount;
            }
        }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger MetaTableId
        {
            get
            {
                // MetaTableId is the only identity key in this table.
                if (_MetaTableId == null)
                {
                // create type int key identity
                _MetaTableId = CreateDescInteger_Identity(_ID_MetaTableId, _CL_MetaTableId, "MetaTableId");
                }
                return _MetaTableId;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger RecordCount
        {
            get
            {
                if (_RecordCount == null)
                {
                // create int
                _RecordCount = CreateDescInteger(_ID_RecordCount, _CL_RecordCount, "RecordCount");
                // Like BadReferenceCount, RecordCount is derived as the constant "0".
                _RecordCount.Derivation = "0";
                }
                return _RecordCount;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString Name
        {
            get
            {
                // Name and Title are both stored strings of length 255, with no NullAllowed set.
                if (_Name == null)
                {
                // create text string value
                _Name = CreateDescString(_ID_Name, _CL_Name, "Name", 255);
                }
                return _Name;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescString Status_Constraints
        {
            get
            {
                if (_Status_Constraints == null)
                {
                // create text string virtual
                _Status_Constraints = CreateDescString(_ID_Status_Constraints, _CL_Status_Constraints, "Status_Constraints", 255);
                // The status columns get an empty Derivation instead of "0", and they are still
                // created as strings of length 255.
                _Status_Constraints.Derivation = "";
                }
                return _Status_Constraints;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescString Status_Indexes
        {
            get
            {
                if (_Status_Indexes == null)
                {
                // create text string virtual
                _Status_Indexes = CreateDescString(_ID_Status_Indexes, _CL_Status_Indexes, "Status_Indexes", 255);
                // Same empty Derivation as Status_Constraints.
                _Status_Indexes.Derivation = "";
                }
                return _Status_Indexes;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescString Status_Triggers
        {
            get
            {
                if (_Status_Triggers == null)
                {
                // create text string virtual
                _Status_Triggers = CreateDescString(_ID_Status_Triggers, _CL_Status_Triggers, "Status_Triggers", 255);
                // The third status column, built the same way as the other two.
                _Status_Triggers.Derivation = "";
                }
                return _Status_Triggers;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString Title
        {
            get
            {
                if (_Title == null)
                {
                // create text string value
                _Title = CreateDescString(_ID_Title, _CL_Title, "Title", 255);
                }
                return _Title;
            }
        }
        protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }
        // constructors
        public ExtCore_SqlTable_MetaTable(ExtCore_Context context) : base (context) { }
        public ExtCore_SqlTable_MetaTable(ExtCore_Context context, bool flgSelect) : base (context, flgSelect) { }
        public ExtCore_SqlTable_MetaTable(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase) { }
        public ExtCore_SqlTable_MetaTable(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) { }
        //  override virtual functions
        public override void CreateDescriptors() { }
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Because the flags include Instance but not Static, the constants, _StaticData and
            // __TableReferenceList are excluded. All sixteen protected descriptor fields, thirteen
            // virtual and three regular, are returned.
            return (
                GetType().GetProperties(), // get properties
                GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) // get non-public fields (for descriptors)
            );
        }
        [AutoUpdate]
        public override void RegisterRelatedTables() { }
        [AutoUpdate]
        public override void RegisterTableReferences() { }
        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.MetaTable;
            TableId = 8461;
            DisplayName = "Meta-Table";
            SymbolicName = "Meta-Table";
            ViewName = "viewMetaTable";
            CreateManually = true;
            // TriggersSupplied is false here, and no RegisteredDatabasesOnly or RegisterDatabase
            // call appears, unlike the three KB tables.
            TriggersSupplied = false;
            // SqlInitialize still comes last, after the table name, id and view are set.
            SqlInitialize();
        }
    }
}
