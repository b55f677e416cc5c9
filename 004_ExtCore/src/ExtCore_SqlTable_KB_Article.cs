/*
 * Maps the knowledge-base article table to column descriptor objects. Each column property builds
 * its descriptor on first read and caches it in a protected field, passing a numeric id, a column
 * label and a name to the base class's Create methods. SetTableInfo sets the table name, id, view
 * and the two databases the table is registered in, then calls SqlInitialize once those settings
 * are in place. Join_CategoryArticle links this table to the article-category link table through
 * ArticleId, and Load_Detail inserts one new row with a given title. Static data and the reference
 * list are shared by every instance, while the descriptors and the join target belong to one
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ExtCore
{
    [AutoUpdate]
    [SqlTable]
    [Copyright("Copyright (c) Northwind Data Systems, Inc.  All rights reserved.")]
    public class ExtCore_SqlTable_KB_Article : ExtCore_SqlTable
    {
        /// <summary>
        /// Holds the link table created by Join_CategoryArticle. It stays null until that call, and
        /// once it is set, a second join request throws.
        /// </summary>
        public ExtCore_SqlTable_KB_ArticleCategory sqlKBArticleCategory = null;
        /// <summary>
        /// Static, so one object is shared by every article table instance and returned through
        /// StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        protected ExtCore_DescBool _Published = null;
        protected ExtCore_DescDateTime _CreateDate = null;
        protected ExtCore_DescDateTime _UpdateDate = null;
        protected ExtCore_DescInteger _ArticleId = null;
        protected ExtCore_DescInteger _ViewedCount = null;
        protected ExtCore_DescString _Content = null;
        protected ExtCore_DescString _Keywords = null;
        protected ExtCore_DescString _Title = null;
        /// <summary>
        /// Each _CL_ label is "CL" followed by the matching _ID_ value padded to six digits, so
        /// 6004 becomes "CL006004". The id and the label are passed together to the Create call for
        /// that column.
        /// </summary>
        public const int _ID_ArticleId = 43946;
        public const int _ID_Content = 43949;
        public const int _ID_CreateDate = 49784;
        public const int _ID_Keywords = 6004;
        public const int _ID_Published = 43948;
        public const int _ID_Title = 43951;
        public const int _ID_UpdateDate = 43947;
        public const int _ID_ViewedCount = 43952;
        public const string _CL_ArticleId = "CL043946";
        public const string _CL_Content = "CL043949";
        public const string _CL_CreateDate = "CL049784";
        public const string _CL_Keywords = "CL006004";
        public const string _CL_Published = "CL043948";
        public const string _CL_Title = "CL043951";
        public const string _CL_UpdateDate = "CL043947";
        public const string _CL_ViewedCount = "CL043952";
        /// <summary>
        /// Exposes the base context publicly. Join_CategoryArticle builds the joined table with it,
        /// so both tables share one context.
        /// </summary>
        public ExtCore_Context context { get { return base.context; } }
        /// <summary>
        /// Static list shared by all instances and handed to the base class through
        /// _TableReferenceList.
        /// </summary>
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        [ColumnDescriptor]
        public ExtCore_DescBool Published
        {
            get
            {
                // The descriptor is created on first read and reused afterwards, so every later
                // access on this instance returns the same object. The other column properties
                // follow the same pattern.
                if (_Published == null)
                {
                // create bit
                _Published = CreateDescBool(_ID_Published, _CL_Published, "Published");
                }
                return _Published;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime CreateDate
        {
            get
            {
                if (_CreateDate == null)
                {
                // create datetime
                _CreateDate = CreateDescDateTime(_ID_CreateDate, _CL_CreateDate, "CreateDate");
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
                // create datetime
                _UpdateDate = CreateDescDateTime(_ID_UpdateDate, _CL_UpdateDate, "UpdateDate");
                }
                return _UpdateDate;
            }
        }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ArticleId
        {
            get
            {
                // Built with the identity variant, which makes ArticleId the key that the link
                // table's foreign key and Join_CategoryArticle refer to.
                if (_ArticleId == null)
                {
                // create type int key identity
                _ArticleId = CreateDescInteger_Identity(_ID_ArticleId, _CL_ArticleId, "ArticleId");
                }
                return _ArticleId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ViewedCount
        {
            get
            {
                if (_ViewedCount == null)
                {
                // create int
                _ViewedCount = CreateDescInteger(_ID_ViewedCount, _CL_ViewedCount, "ViewedCount");
                }
                return _ViewedCount;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString Content
        {
            get
            {
                // Content is created with a length of 64000000, far above the 255 used for Title
                // and Keywords.
                if (_Content == null)
                {
                // create text string value
                _Content = CreateDescString(_ID_Content, _CL_Content, "Content", 64000000);
                }
                return _Content;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString Keywords
        {
            get
            {
                if (_Keywords == null)
                {
                // create text string value
                _Keywords = CreateDescString(_ID_Keywords, _CL_Keywords, "Keywords", 255);
                // Keywords is the only article column marked NullAllowed. The flag is set inside
                // the null check, right after creation, so it is already in place before any
                // caller gets the descriptor.
                _Keywords.NullAllowed = true;
                }
                return _Keywords;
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
        public ExtCore_SqlTable_KB_Article(ExtCore_Context context) : base (context) { }
        public ExtCore_SqlTable_KB_Article(ExtCore_Context context, bool flgSelect) : base (context, flgSelect) { }
        public ExtCore_SqlTable_KB_Article(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase) { }
        public ExtCore_SqlTable_KB_Article(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) { }
        //  override virtual functions
        public override void Correct(ExtCore_SqlConn sqlconn) { }
        public override void CreateDescriptors() { }
        public override void DefineConstraints() { }
        public override void DefineIndexes()
        {
            // The index covers Title first and then ArticleId.
            DefineIndex(Title, ArticleId);
        }
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties returns the public properties, which include the column descriptors.
            // The field lookup adds NonPublic so the protected backing fields such as _Title are
            // found. Static members such as _StaticData and the constants are left out, because
            // Static is not in the flags.
            return (
                GetType().GetProperties(), // get properties
                GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) // get non-public fields (for descriptors)
            );
        }
        public ExtCore_SqlTable_KB_ArticleCategory Join_CategoryArticle()
        {
            // The guard makes the join one-shot per instance: a second call finds
            // sqlKBArticleCategory already set and throws.
            if (sqlKBArticleCategory != null)
                throw new ExtCore_Exception("redundant join request");
            sqlKBArticleCategory = new ExtCore_SqlTable_KB_ArticleCategory(context);
            // Joins this table's ArticleId to the link table's ArticleId. Reading either
            // SqlColName also creates that descriptor if it does not exist yet.
            Join(48146, sqlKBArticleCategory, ArticleId.SqlColName, sqlKBArticleCategory.ArticleId.SqlColName);
            return sqlKBArticleCategory;
        }
        /// <summary>
        /// Empty override, so Load adds no article rows; Load_Detail is the method that inserts
        /// one.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn) { }
        public void Load_Detail(ExtCore_SqlConn sqlconn, String strLabel)
        {
            // Title is set between SqlInitialize and SqlInsert, so the inserted row carries
            // strLabel as its title, and the other columns stay as SqlInitialize leaves them. Each
            // call inserts another row, with no check here for an existing title.
            SqlInitialize();
            Title.Text = strLabel;
            SqlInsert(sqlconn);
        }
        [AutoUpdate]
        public override void RegisterRelatedTables() { }
        [AutoUpdate]
        public override void RegisterTableReferences() { }
        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.KBArticle;
            TableId = 43937;
            DisplayName = "KB Article";
            SymbolicName = "KBArticle";
            ViewName = "viewKBArticle";
            CreateManually = true;
            TriggersSupplied = true;
            RegisteredDatabasesOnly = true;
    
            RegisterDatabase("License");
            RegisterDatabase("clk_license");
            // SqlInitialize comes last, so it runs after the table name, id and database
            // registrations have been set.
            SqlInitialize();
        }
    }
}
