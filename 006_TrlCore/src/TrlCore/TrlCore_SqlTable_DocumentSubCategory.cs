/*
 * Describes the document subcategory table, where each subcategory belongs to one document
 * category, and seeds it with two rows. The getters create the descriptors lazily, and a foreign
 * key ties the category column to the category table's key. Load writes the rows with explicit ids
 * under identity insert. The ids 50171 and 50172 seeded here are the values the extension table's
 * rows refer to. SetTableInfo uses the same license-and-update-on-start build type as the
 * extension table, and UpgradeContents hands refreshing to UpgradeContents_FromLicense.
 */
using ExtCore;
using System;
using System.Reflection;

namespace TrlCore
{
    // TrlCore_SqlTable_DocumentSubCategory requires AutoUpdate

    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_DocumentSubCategory : TrlCore_SqlTable
    {
        #region Constants

        /// <summary>
        /// Labels follow the ids below as "CL" plus the id padded to six digits; for example, 50170
        /// gives "CL050170", the label the extension table uses in its foreign key to this table.
        /// </summary>
        public const string _CL_Description = "CL050168"; // 50168 Description
        public const string _CL_DocumentCategoryId = "CL050169"; // 50169 DocumentCategoryId
        public const string _CL_DocumentSubCategoryId = "CL050170"; // 50170 DocumentSubCategoryId

        public const int _ID_Description = 50168;
        public const int _ID_DocumentCategoryId = 50169;
        public const int _ID_DocumentSubCategoryId = 50170;

        #endregion Constants

        #region Constructors

        public TrlCore_SqlTable_DocumentSubCategory(TrlCore_Context context) : base(context)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentSubCategory

        public TrlCore_SqlTable_DocumentSubCategory(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentSubCategory

        public TrlCore_SqlTable_DocumentSubCategory(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentSubCategory

        public TrlCore_SqlTable_DocumentSubCategory(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentSubCategory

        #endregion Constructors

        #region Properties

        public TrlCore_Context context
        {
            // Narrows the base context to the TrlCore type for code working with this table.
            get { return((TrlCore_Context) base.context); }
        }

        protected ExtCore_DescString _Description;
        [ColumnDescriptorAttribute]
        public ExtCore_DescString Description
        {
            get 
        	{
                // Created on the first read and cached; 255 is the length passed for the text.
                if (_Description == null)
                    _Description = CreateDescString(TrlCore_SqlTable_DocumentSubCategory._ID_Description, TrlCore_SqlTable_DocumentSubCategory._CL_Description, "Description", 255);
                
                return(_Description);
            }
        }
        
        protected ExtCore_DescInteger _DocumentCategoryId;
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger DocumentCategoryId
        {
            get 
        	{
                // An ordinary integer column; because of the foreign key in DefineConstraints,
                // each value must match a category key.
                if (_DocumentCategoryId == null)
                    _DocumentCategoryId = CreateDescInteger(TrlCore_SqlTable_DocumentSubCategory._ID_DocumentCategoryId, TrlCore_SqlTable_DocumentSubCategory._CL_DocumentCategoryId, "DocumentCategoryId");
                
                return(_DocumentCategoryId);
            }
        }
        
        protected ExtCore_DescInteger _DocumentSubCategoryId;
        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger DocumentSubCategoryId
        {
            get 
        	{
                // The identity key; Load writes 50171 and 50172 explicitly, which needs identity
                // insert to be on.
                if (_DocumentSubCategoryId == null)
                    _DocumentSubCategoryId = CreateDescInteger_Identity(TrlCore_SqlTable_DocumentSubCategory._ID_DocumentSubCategoryId, TrlCore_SqlTable_DocumentSubCategory._CL_DocumentSubCategoryId, "DocumentSubCategoryId");
                
                return(_DocumentSubCategoryId);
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
        // ExtCore++ TrlCore_SqlTable_DocumentSubCategory


        public override void DefineConstraints()
        {
            // "TB050154" and "CL050155" are the category table's name and key label, so category
            // 1, used by both seeded rows, must exist there.
            DefineConstraint_Foreign(DocumentCategoryId, "TB050154", "CL050155");
        }
        // ExtCore++ TrlCore_SqlTable_DocumentSubCategory


        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            PropertyInfo[] pia;
            FieldInfo[] fia;
            Type type;

            type = GetType();
            pia = type.GetProperties();
            // GetType returns the runtime type, so a subclass's members are included; the flags
            // add protected and private instance fields to the public ones, while GetProperties
            // without flags yields only public properties.
            fia = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

            return((pia, fia));
        }
        // ExtCore++ ExtCore.AutoUpdate


        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert lets the explicit ids be stored; the finally block turns it off even
            // when an insert throws.
            SetIdentityInsert(sqlconn, true);

            try
            {
                // Both seeded subcategories belong to category 1; the extension table maps ".csv",
                // ".xls" and ".xlsx" to 50171, and ".doc" and ".docx" to 50172.
                Load_Detail(sqlconn, 50171 /* DocumentSubCategoryId   */,     1 /* DocumentCategoryId        */, "Excel" /* Description              */);
                Load_Detail(sqlconn, 50172 /* DocumentSubCategoryId   */,     1 /* DocumentCategoryId        */, "Word" /* Description              */);
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }
        // ExtCore++ TrlCore_SqlTable_DocumentSubCategory

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intDocumentSubCategoryId, int intDocumentCategoryId, string strDescription)
        {
            // Resets the row state before the values are set; for example, (50172, 1, "Word")
            // stores id 50172 under category 1.
            SqlInitialize();

            DocumentSubCategoryId.Data = intDocumentSubCategoryId;
            DocumentCategoryId.Data = intDocumentCategoryId;
            Description.Text = strDescription;

            SqlInsert(sqlconn);
        }
        // ExtCore++ TrlCore_SqlTable_DocumentSubCategory


        [AutoUpdateAttribute]
        public override void RegisterTableReferences()
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentSubCategory


        public override void SetTableInfo()
        {
            // The physical name is "TB" plus the id 50167 padded to six digits, matching TableId
            // and the name the extension table's foreign key uses.
            TableName = "TB050167"; // 50167 DocumentSubCategory
            TableId = 50167;
            ViewName = "viewDocumentSubCategory";
            DisplayName = "Document SubCategory";
            SymbolicName = "DocumentSubCategory";
            // ignore ColumnWithNameColumnValue
            // ignore TitledColumnValues
            TriggersSupplied = true;
            // 45808 is the build type that the trailing comment names LicenseAndUpdateOnStart, the
            // same value the extension table sets.
            TableBuildType = 45808 /* LicenseAndUpdateOnStart */;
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
        // ExtCore++ TrlCore_SqlTable_DocumentSubCategory

        public override void UpgradeContents()
        {
            // Delegates entirely to UpgradeContents_FromLicense; nothing specific to this table
            // happens here.
            UpgradeContents_FromLicense();
        }
        // ExtCore++ TrlCore_SqlTable_DocumentSubCategory

        #endregion Methods
    }
}
