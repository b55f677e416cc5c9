/*
 * Describes the document category table for the ExtCore SQL layer and seeds it with four fixed
 * rows. The constructors pass straight through to the base table. SetTableInfo names the table and
 * its view, and two lazily created descriptors map the identity key and a 255-character
 * description onto columns. Load turns identity insert on, writes each row through Load_Detail
 * with an explicit key, and turns it off again in a finally block. The category ids 1 to 4 written
 * here are the values the extension and subcategory tables point at through their foreign keys on
 * this table's key column.
 */
using ExtCore;
using System;
using System.Reflection;

namespace TrlCore
{
    // TrlCore_SqlTable_DocumentCategory requires AutoUpdate

    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_DocumentCategory : TrlCore_SqlTable
    {
        #region Constants

        /// <summary>
        /// Each column label is "CL" followed by the matching _ID_ number padded to six digits, so
        /// 50156 becomes "CL050156"; the label and the id are passed together when the descriptor
        /// is created.
        /// </summary>
        public const string _CL_Description = "CL050156"; // 50156 Description
        public const string _CL_DocumentCategoryId = "CL050155"; // 50155 DocumentCategoryId

        public const int _ID_Description = 50156;
        public const int _ID_DocumentCategoryId = 50155;

        #endregion Constants

        #region Constructors

        public TrlCore_SqlTable_DocumentCategory(TrlCore_Context context) : base(context)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentCategory

        public TrlCore_SqlTable_DocumentCategory(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentCategory

        public TrlCore_SqlTable_DocumentCategory(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentCategory

        public TrlCore_SqlTable_DocumentCategory(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentCategory

        #endregion Constructors

        #region Properties

        public TrlCore_Context context
        {
            // Narrows the base context to the TrlCore type, so members of this table can use it
            // without casting.
            get { return((TrlCore_Context) base.context); }
        }

        protected ExtCore_DescString _Description;
        [ColumnDescriptorAttribute]
        public ExtCore_DescString Description
        {
            // Built on the first read and cached in the field, so every later read returns the
            // same descriptor object; 255 is the column length passed to CreateDescString.
            get 
        	{
                if (_Description == null)
                    _Description = CreateDescString(TrlCore_SqlTable_DocumentCategory._ID_Description, TrlCore_SqlTable_DocumentCategory._CL_Description, "Description", 255);
                
                return(_Description);
            }
        }
        
        protected ExtCore_DescInteger _DocumentCategoryId;
        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger DocumentCategoryId
        {
            // CreateDescInteger_Identity makes this the identity column, which is why Load must
            // enable identity insert before it writes explicit ids.
            get 
        	{
                if (_DocumentCategoryId == null)
                    _DocumentCategoryId = CreateDescInteger_Identity(TrlCore_SqlTable_DocumentCategory._ID_DocumentCategoryId, TrlCore_SqlTable_DocumentCategory._CL_DocumentCategoryId, "DocumentCategoryId");
                
                return(_DocumentCategoryId);
            }
        }

        /// <summary>
        /// One static instance per table class, shared through the StaticData override by every
        /// object of this class.
        /// </summary>
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return (_StaticData); }
        }

        #endregion Properties


        #region Methods

        /// <summary>
        /// Descriptors are created lazily by the property getters, so this override has nothing to
        /// build.
        /// </summary>
        public override void CreateDescriptors()
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentCategory


        public override void DefineConstraints()
        {
        }
        // ExtCore++ TrlCore_SqlTable_DocumentCategory


        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            PropertyInfo[] pia;
            FieldInfo[] fia;
            Type type;

            type = GetType();
            pia = type.GetProperties();
            // GetType returns the runtime type, so members of a subclass are included; the flags
            // add protected and private instance fields such as _Description to the public ones,
            // while GetProperties without flags yields only public properties.
            fia = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

            return((pia, fia));
        }
        // ExtCore++ ExtCore.AutoUpdate


        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert lets the explicit keys 1 to 4 be stored instead of generated values;
            // the finally block turns it off even when an insert throws.
            SetIdentityInsert(sqlconn, true);

            try
            {
                Load_Detail(sqlconn, 1, "Document");
                Load_Detail(sqlconn, 2, "Image");
                Load_Detail(sqlconn, 3, "Audio");
                Load_Detail(sqlconn, 4, "Video");
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }
        // ExtCore++ TrlCore_SqlTable_DocumentCategory

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intDocumentCategoryId, string strDescription)
        {
            // Resets the row state before this call's values are set; for example,
            // Load_Detail(sqlconn, 2, "Image") stores key 2 with description "Image".
            SqlInitialize();

            DocumentCategoryId.Data = intDocumentCategoryId;
            Description.Text = strDescription;

            SqlInsert(sqlconn);
        }
        // ExtCore++ TrlCore_SqlTable_DocumentCategory


        [AutoUpdateAttribute]
        public override void RegisterTableReferences()
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentCategory


        public override void SetTableInfo()
        {
            // The physical name is "TB" plus the table id padded to six digits, matching TableId
            // below and the "TB050154" that the extension and subcategory tables use in their
            // foreign keys. Unlike those two tables, this one sets no TableBuildType and has no
            // UpgradeContents override.
            TableName = "TB050154"; // 50154 DocumentCategory
            TableId = 50154;
            ViewName = "viewDocumentCategory";
            DisplayName = "Document Category";
            SymbolicName = "DocumentCategory";
            // ignore ColumnWithNameColumnValue
            // ignore TitledColumnValues
            TriggersSupplied = true;
            // ignore ValuesSupplied
            // ignore UserAccess
            // ignore UserAccess_FieldLevel
            // ignore Identity Insert
            // ignore IdentityKeyGrouping
            // ignore IdentityKeyGroupingND
            // ignore IdentityKeyGroupingTyped
            // local
            SqlInitialize();
        }
        #endregion Methods
    }
}
