/*
 * Maps the knowledge-base category table: an identity CategoryId, a parent id, a name, and a
 * virtual article count worked out by a subquery on the link table. Column descriptors are created
 * on first read and cached per instance. Load inserts one category named "Default" through
 * Load_Detail. FindCategory walks the rows already held in dtable, loading each one with GetData
 * until it reaches the requested id.
 */
using System.Collections.Generic;
using System.Reflection;

namespace ExtCore
{
    [AutoUpdate]
    [SqlTable]
    [Copyright("Copyright (c) Northwind Data Systems, Inc.  All rights reserved.")]
    public class ExtCore_SqlTable_KB_Category : ExtCore_SqlTable
    {
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        protected ExtCore_DescInteger _CategoryArticleCount = null;
        protected ExtCore_DescInteger _CategoryId = null;
        protected ExtCore_DescInteger _CategoryParentId = null;
        protected ExtCore_DescString _CategoryName = null;
        public const int _ID_CategoryArticleCount = 43981;
        public const int _ID_CategoryId = 43943;
        public const int _ID_CategoryName = 43944;
        public const int _ID_CategoryParentId = 43945;
        public const string _CL_CategoryArticleCount = "CL043981";
        public const string _CL_CategoryId = "CL043943";
        public const string _CL_CategoryName = "CL043944";
        public const string _CL_CategoryParentId = "CL043945";
        public ExtCore_Context context { get { return base.context; } }
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        /// <summary>
        /// Marked virtual and given a Derivation, instead of being created as a plain column value
        /// like the other three.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger CategoryArticleCount
        {
            get
            {
                if (_CategoryArticleCount == null)
                {
                // create int
                _CategoryArticleCount = CreateDescInteger(_ID_CategoryArticleCount, _CL_CategoryArticleCount, "CategoryArticleCount");
                // The subquery counts link-table rows whose CL043940 column (the link table's
                // _CL_CategoryId) equals this table's CL043943 (its _CL_CategoryId). A category
                // linked to three articles gives 3, and one with no links gives 0.
                _CategoryArticleCount.Derivation = "(SELECT COUNT(*) FROM " + ExtCore_TableNames.KBCategoryArticle + " WHERE CL043940 = CL043943)";
                }
                return _CategoryArticleCount;
            }
        }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger CategoryId
        {
            get
            {
                if (_CategoryId == null)
                {
                // create type int key identity
                _CategoryId = CreateDescInteger_Identity(_ID_CategoryId, _CL_CategoryId, "CategoryId");
                }
                return _CategoryId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger CategoryParentId
        {
            get
            {
                // CategoryParentId is a plain int, and this class sets no foreign key or
                // NullAllowed on it.
                if (_CategoryParentId == null)
                {
                // create int
                _CategoryParentId = CreateDescInteger(_ID_CategoryParentId, _CL_CategoryParentId, "CategoryParentId");
                }
                return _CategoryParentId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString CategoryName
        {
            get
            {
                if (_CategoryName == null)
                {
                // create text string value
                _CategoryName = CreateDescString(_ID_CategoryName, _CL_CategoryName, "CategoryName", 255);
                }
                return _CategoryName;
            }
        }
        protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }
        // constructors
        public ExtCore_SqlTable_KB_Category(ExtCore_Context context) : base (context) { }
        public ExtCore_SqlTable_KB_Category(ExtCore_Context context, bool flgSelect) : base (context, flgSelect) { }
        public ExtCore_SqlTable_KB_Category(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase) { }
        public ExtCore_SqlTable_KB_Category(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) { }
        //  override virtual functions
        public override void CreateDescriptors() { }
        public override void DefineConstraints() { }
        public void FindCategory(int intId)
        {
            // Linear scan from row 0. For rows with ids 4, 7 and 9 and intId 7, GetData loads row
            // 0 and then row 1, and the loop stops with row 1's values in the descriptors. If no
            // row matches, the last row stays loaded; if there are no rows, GetData is never
            // called.
            for (int f = 0; f < dtable.Rows.Count; f++)
            {
                GetData(f);
                if (CategoryId.Data == intId)
                    break;
            }
        }
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (
                GetType().GetProperties(), // get properties
                GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) // get non-public fields (for descriptors)
            );
        }
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Each Load call inserts a new category named "Default"; Load_Detail does no existence
            // check.
            Load_Detail(sqlconn, "Default");
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, string strLabel)
        {
            // CategoryName is set between SqlInitialize and SqlInsert, so the new row carries
            // strLabel as its name.
            SqlInitialize();
            CategoryName.Text = strLabel;
            SqlInsert(sqlconn);
        }
        [AutoUpdate]
        public override void RegisterRelatedTables() { }
        [AutoUpdate]
        public override void RegisterTableReferences() { }
        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.KBCategory;
            TableId = 43938;
            DisplayName = "KBCategory";
            SymbolicName = "KBCategory";
            ViewName = "viewKBCategory";
            CreateManually = true;
            TriggersSupplied = true;
            RegisteredDatabasesOnly = true;
    
            RegisterDatabase("License");
            RegisterDatabase("clk_license");
            // SqlInitialize runs after the name, id, view and database registrations are set.
            SqlInitialize();
        }
    }
}
