/*
 * Maps the link table that pairs articles with categories; each row holds its own identity key
 * plus an ArticleId and a CategoryId. Descriptors are created on first read and cached per
 * instance. DefineConstraints ties both ids to the key columns of the parent tables and forbids
 * the same pair twice. Join_Category attaches the category table through CategoryId, and
 * DeleteByArticle removes one article's links by setting a filter on ArticleId before the delete.
 */
using System.Collections.Generic;
using System.Reflection;

namespace ExtCore
{
    [AutoUpdate]
    [SqlTable]
    [Copyright("Copyright (c) Northwind Data Systems, Inc.  All rights reserved.")]
    public class ExtCore_SqlTable_KB_ArticleCategory : ExtCore_SqlTable
    {
        /// <summary>
        /// Set by Join_Category and null before that call; once it is set, a second join throws.
        /// </summary>
        public ExtCore_SqlTable_KB_Category sqlKBCategory = null;
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        protected ExtCore_DescInteger _ArticleCategoryKey = null;
        protected ExtCore_DescInteger _ArticleId = null;
        protected ExtCore_DescInteger _CategoryId = null;
        public const int _ID_ArticleCategoryKey = 43941;
        public const int _ID_ArticleId = 43942;
        public const int _ID_CategoryId = 43940;
        public const string _CL_ArticleCategoryKey = "CL043941";
        public const string _CL_ArticleId = "CL043942";
        public const string _CL_CategoryId = "CL043940";
        public ExtCore_Context context { get { return base.context; } }
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ArticleCategoryKey
        {
            get
            {
                // Identity key of the link row itself, separate from the two ids the row stores.
                if (_ArticleCategoryKey == null)
                {
                // create type int key identity
                _ArticleCategoryKey = CreateDescInteger_Identity(_ID_ArticleCategoryKey, _CL_ArticleCategoryKey, "ArticleCategoryKey");
                }
                return _ArticleCategoryKey;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ArticleId
        {
            get
            {
                // A plain int here, even though the article table creates its ArticleId as an
                // identity; the foreign key below connects the two.
                if (_ArticleId == null)
                {
                // create int
                _ArticleId = CreateDescInteger(_ID_ArticleId, _CL_ArticleId, "ArticleId");
                }
                return _ArticleId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger CategoryId
        {
            get
            {
                if (_CategoryId == null)
                {
                // create int
                _CategoryId = CreateDescInteger(_ID_CategoryId, _CL_CategoryId, "CategoryId");
                }
                return _CategoryId;
            }
        }
        protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }
        // constructors
        public ExtCore_SqlTable_KB_ArticleCategory(ExtCore_Context context) : base (context) { }
        public ExtCore_SqlTable_KB_ArticleCategory(ExtCore_Context context, bool flgSelect) : base (context, flgSelect) { }
        public ExtCore_SqlTable_KB_ArticleCategory(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase) { }
        public ExtCore_SqlTable_KB_ArticleCategory(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) { }
        //  override virtual functions
        public override void CreateDescriptors() { }
        public override void DefineConstraints()
        {
            // The referenced labels match the key columns of the other tables: "CL043943" is the
            // category table's _CL_CategoryId and "CL043946" is the article table's _CL_ArticleId.
            DefineConstraint_Foreign(CategoryId, ExtCore_TableNames.KBCategory, "CL043943");
            DefineConstraint_Foreign(ArticleId, ExtCore_TableNames.KBArticle, "CL043946");
            // Unique over the pair, so an article can be linked to a given category at most once,
            // though the same article may still appear with other categories.
            DefineConstraint_Unique(ArticleId,
                                    CategoryId);
        }
        public void DeleteByArticle(ExtCore_SqlConn sqlconn, int intId)
        {
            // The filter must be in place before SqlDelete runs. With intId 12 and links from
            // article 12 to categories 3 and 5, both rows match ArticleId = 12.
            AltWhere(ArticleId, "=", intId);
            SqlDelete(sqlconn);
        }
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // The flags match the other table classes: public properties, plus instance fields
            // both public and non-public, which reach the protected descriptor fields and skip the
            // static ones.
            return (
                GetType().GetProperties(), // get properties
                GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) // get non-public fields (for descriptors)
            );
        }
        /// <summary>
        /// The attributes describe the same inner join that the method body builds: CategoryId on
        /// both sides, with the result stored in sqlKBCategory.
        /// </summary>
        [JoinInner]
        [JoinLinkage("CategoryId", "CategoryId")]
        [JoinTableReference("sqlKBCategory")]
        [JoinIdentity("Category")]
        public ExtCore_SqlTable_KB_Category Join_Category()
        {
            if (sqlKBCategory != null)
                throw new ExtCore_Exception("redundant join request");
            sqlKBCategory = new ExtCore_SqlTable_KB_Category(context);
            // The joined category table is built with this table's context. Calling the method
            // again on the same instance throws, because sqlKBCategory is already set.
            Join(50224, sqlKBCategory, CategoryId.SqlColName, sqlKBCategory.CategoryId.SqlColName);
            return sqlKBCategory;
        }
        [AutoUpdate]
        public override void RegisterRelatedTables() { }
        [AutoUpdate]
        public override void RegisterTableReferences() { }
        public override void SetTableInfo()
        {
            // The table name is KBCategoryArticle, the same name that the category table's
            // article-count subquery reads from.
            TableName = ExtCore_TableNames.KBCategoryArticle;
            TableId = 43939;
            DisplayName = "KB Article Category";
            SymbolicName = "KBArticleCategory";
            ViewName = "viewKBArticleCategory";
            CreateManually = true;
            TriggersSupplied = true;
            RegisteredDatabasesOnly = true;
    
            RegisterDatabase("License");
            RegisterDatabase("clk_license");
            SqlInitialize();
        }
    }
}
