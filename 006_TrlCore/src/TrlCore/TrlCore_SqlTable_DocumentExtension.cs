/*
 * Describes the file extension table and seeds it with twelve rows. Each row maps an extension
 * such as ".docx" to a category, an optional subcategory, a description and two run flags. The
 * property getters create the descriptors lazily. DefineConstraints makes the extension unique and
 * ties the category and subcategory columns to the keys of the category and subcategory tables.
 * Load writes rows with explicit ids under identity insert and turns it off again in a finally
 * block. SetTableInfo marks the table as license-and-update-on-start, and UpgradeContents hands
 * the content refresh to UpgradeContents_FromLicense.
 */
using ExtCore;
using System;
using System.Reflection;

namespace TrlCore
{
    // TrlCore_SqlTable_DocumentExtension requires AutoUpdate

    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_DocumentExtension : TrlCore_SqlTable
    {
        #region Constants

        /// <summary>
        /// Labels pair with the _ID_ numbers below as "CL" plus the id padded to six digits, so
        /// 54148 gives "CL054148".
        /// </summary>
        public const string _CL_AllowRunOnAppServer = "CL054148"; // 54148 AllowRunOnAppServer
        public const string _CL_AllowRunOnDesktop = "CL054147"; // 54147 AllowRunOnDesktop
        public const string _CL_Description = "CL050166"; // 50166 Description
        public const string _CL_DocumentCategoryId = "CL050165"; // 50165 DocumentCategoryId
        public const string _CL_DocumentExtensionId = "CL050164"; // 50164 DocumentExtensionId
        public const string _CL_DocumentSubCategoryId = "CL050173"; // 50173 DocumentSubCategoryId
        public const string _CL_Extension = "CL050163"; // 50163 Extension

        public const int _ID_AllowRunOnAppServer = 54148;
        public const int _ID_AllowRunOnDesktop = 54147;
        public const int _ID_Description = 50166;
        public const int _ID_DocumentCategoryId = 50165;
        public const int _ID_DocumentExtensionId = 50164;
        public const int _ID_DocumentSubCategoryId = 50173;
        public const int _ID_Extension = 50163;

        #endregion Constants

        #region Constructors

        public TrlCore_SqlTable_DocumentExtension(TrlCore_Context context) : base(context)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentExtension

        public TrlCore_SqlTable_DocumentExtension(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentExtension

        public TrlCore_SqlTable_DocumentExtension(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentExtension

        public TrlCore_SqlTable_DocumentExtension(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentExtension

        #endregion Constructors

        #region Properties

        public TrlCore_Context context
        {
            // Narrows the base context to the TrlCore type for code working with this table.
            get { return((TrlCore_Context) base.context); }
        }

        protected ExtCore_DescBool _AllowRunOnAppServer;
        [ColumnDescriptorAttribute]
        public ExtCore_DescBool AllowRunOnAppServer
        {
            get 
        	{
                // Created once on the first read and reused afterwards; CreateDescBool gives a
                // boolean column, set per row by Load_Detail.
                if (_AllowRunOnAppServer == null)
                    _AllowRunOnAppServer = CreateDescBool(TrlCore_SqlTable_DocumentExtension._ID_AllowRunOnAppServer, TrlCore_SqlTable_DocumentExtension._CL_AllowRunOnAppServer, "AllowRunOnAppServer");
                
                return(_AllowRunOnAppServer);
            }
        }
        
        protected ExtCore_DescBool _AllowRunOnDesktop;
        [ColumnDescriptorAttribute]
        public ExtCore_DescBool AllowRunOnDesktop
        {
            get 
        	{
                if (_AllowRunOnDesktop == null)
                    _AllowRunOnDesktop = CreateDescBool(TrlCore_SqlTable_DocumentExtension._ID_AllowRunOnDesktop, TrlCore_SqlTable_DocumentExtension._CL_AllowRunOnDesktop, "AllowRunOnDesktop");
                
                return(_AllowRunOnDesktop);
            }
        }
        
        protected ExtCore_DescString _Description;
        [ColumnDescriptorAttribute]
        public ExtCore_DescString Description
        {
            get 
        	{
                // Created on the first read and cached; 255 is the maximum length passed for the
                // description text.
                if (_Description == null)
                    _Description = CreateDescString(TrlCore_SqlTable_DocumentExtension._ID_Description, TrlCore_SqlTable_DocumentExtension._CL_Description, "Description", 255);
                
                return(_Description);
            }
        }
        
        protected ExtCore_DescInteger _DocumentCategoryId;
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger DocumentCategoryId
        {
            get 
        	{
                // An ordinary integer column, not the identity; because of the foreign key in
                // DefineConstraints, its values must match a key of the category table.
                if (_DocumentCategoryId == null)
                    _DocumentCategoryId = CreateDescInteger(TrlCore_SqlTable_DocumentExtension._ID_DocumentCategoryId, TrlCore_SqlTable_DocumentExtension._CL_DocumentCategoryId, "DocumentCategoryId");
                
                return(_DocumentCategoryId);
            }
        }
        
        protected ExtCore_DescInteger _DocumentExtensionId;
        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger DocumentExtensionId
        {
            get 
        	{
                // The identity key; explicit values such as 50174 can only be written while
                // identity insert is on, as Load arranges.
                if (_DocumentExtensionId == null)
                    _DocumentExtensionId = CreateDescInteger_Identity(TrlCore_SqlTable_DocumentExtension._ID_DocumentExtensionId, TrlCore_SqlTable_DocumentExtension._CL_DocumentExtensionId, "DocumentExtensionId");
                
                return(_DocumentExtensionId);
            }
        }

        protected ExtCore_DescInteger _DocumentSubCategoryId;
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger DocumentSubCategoryId
        {
            get 
        	{
                if (_DocumentSubCategoryId == null)
                {
                    // This is the only column of this table that is made nullable, so an extension
                    // may have no subcategory; Load_Detail relies on this by leaving the column
                    // unset when it is given 0.
                    _DocumentSubCategoryId = CreateDescInteger(TrlCore_SqlTable_DocumentExtension._ID_DocumentSubCategoryId, TrlCore_SqlTable_DocumentExtension._CL_DocumentSubCategoryId, "DocumentSubCategoryId");

                    _DocumentSubCategoryId.NullAllowed = true;
                }

                return(_DocumentSubCategoryId);
            }
        }

        protected ExtCore_DescString _Extension;
        [ColumnDescriptorAttribute]
        public ExtCore_DescString Extension
        {
            get 
        	{
                // The extension text includes the leading dot, as in ".pdf", and the unique
                // constraint stops the same text from being stored twice.
                if (_Extension == null)
                    _Extension = CreateDescString(TrlCore_SqlTable_DocumentExtension._ID_Extension, TrlCore_SqlTable_DocumentExtension._CL_Extension, "Extension", 255);
                
                return(_Extension);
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

        public override void DefineConstraints()
        {
            // A second row with ".docx" would be rejected by this constraint, which is why each
            // extension appears only once in Load.
            DefineConstraint_Unique(Extension);

            // "TB050154" with "CL050155" are the table name and key label of the document category
            // table, and "TB050167" with "CL050170" are those of the subcategory table, so each id
            // stored here must exist there.
            DefineConstraint_Foreign(DocumentCategoryId, "TB050154", "CL050155");
            DefineConstraint_Foreign(DocumentSubCategoryId, "TB050167", "CL050170");
        }
        // ExtCore++ TrlCore_SqlTable_DocumentExtension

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
            // Identity insert is on only while the try block runs; the finally block switches it
            // off even if one of the twelve inserts fails.
            SetIdentityInsert(sqlconn, true);

            try
            {
                // The arguments are id, category, subcategory, extension, description, desktop
                // flag and app server flag. The ids need not be in ascending order because each
                // one is written explicitly. A subcategory of 0 means none, as for ".wav". The
                // category ids 1 to 4 and subcategory ids 50171 and 50172 used here are the rows
                // inserted by the Load methods of those two tables.
                Load_Detail(sqlconn, 50184 /* DocumentExtensionId        */,     3 /* DocumentCategoryId        */,   0 /* DocumentSubCategoryId       */, ".wav", "WAVE audio file", true, false);
                Load_Detail(sqlconn, 50174 /* DocumentExtensionId        */,     1 /* DocumentCategoryId        */,   50171 /* DocumentSubCategoryId       */, ".csv", "Comma-separated value", true, false);
                Load_Detail(sqlconn, 50175 /* DocumentExtensionId        */,     1 /* DocumentCategoryId        */,   50172 /* DocumentSubCategoryId       */, ".doc", "Word", true, false);
                Load_Detail(sqlconn, 50176 /* DocumentExtensionId        */,     1 /* DocumentCategoryId        */,   50172 /* DocumentSubCategoryId       */, ".docx", "Word", true, false);
                // ".pdf" is the only seeded extension with AllowRunOnAppServer set to true, while
                // every seeded row allows running on the desktop.
                Load_Detail(sqlconn, 50177 /* DocumentExtensionId        */,     1 /* DocumentCategoryId        */,   0 /* DocumentSubCategoryId       */, ".pdf", "Pdf file", true, true);
                Load_Detail(sqlconn, 50178 /* DocumentExtensionId        */,     1 /* DocumentCategoryId        */,   50171 /* DocumentSubCategoryId       */, ".xls", "Excel", true, false);
                Load_Detail(sqlconn, 50179 /* DocumentExtensionId        */,     1 /* DocumentCategoryId        */,   50171 /* DocumentSubCategoryId       */, ".xlsx", "Excel", true, false);
                Load_Detail(sqlconn, 50180 /* DocumentExtensionId        */,     2 /* DocumentCategoryId        */,   0 /* DocumentSubCategoryId       */, ".bmp", "", true, false);
                Load_Detail(sqlconn, 50181 /* DocumentExtensionId        */,     2 /* DocumentCategoryId        */,   0 /* DocumentSubCategoryId       */, ".gif", "", true, false);
                Load_Detail(sqlconn, 50182 /* DocumentExtensionId        */,     2 /* DocumentCategoryId        */,   0 /* DocumentSubCategoryId       */, ".jpg", "", true, false);
                Load_Detail(sqlconn, 50183 /* DocumentExtensionId        */,     2 /* DocumentCategoryId        */,   0 /* DocumentSubCategoryId       */, ".png", "", true, false);
                Load_Detail(sqlconn, 50185 /* DocumentExtensionId        */,     4 /* DocumentCategoryId        */,   0 /* DocumentSubCategoryId       */, ".wmv", "Windows media file", true, false);
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }
        // ExtCore++ TrlCore_SqlTable_DocumentExtension

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intDocumentExtensionID, int intDocumentCategoryId, int intDocumentSubCategoryId, string strExtension, string strDescription, bool flgAllowRunOnDesktop, bool flgAllowRunOnAppServer)
        {
            // SqlInitialize runs first so that each row starts from the table's initial state;
            // because the subcategory is assigned only when it is nonzero, rows given 0 keep that
            // start state and leave the nullable column unset.
            SqlInitialize();

            DocumentExtensionId.Data = intDocumentExtensionID;
            DocumentCategoryId.Data = intDocumentCategoryId;

            // For example, ".csv" passes 50171 and gets that subcategory, while ".bmp" passes 0
            // and skips this assignment.
            if (intDocumentSubCategoryId != 0)
                DocumentSubCategoryId.Data = intDocumentSubCategoryId;

            Extension.Text = strExtension;
            Description.Text = strDescription;
            AllowRunOnDesktop.Data = flgAllowRunOnDesktop;
            AllowRunOnAppServer.Data = flgAllowRunOnAppServer;

            // One insert per call, using whatever values the descriptors now hold.
            SqlInsert(sqlconn);
        }
        // ExtCore++ TrlCore_SqlTable_DocumentExtension


        [AutoUpdateAttribute]
        public override void RegisterTableReferences()
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentExtension


        public override void SetTableInfo()
        {
            // The physical name is "TB" plus the id 50162 padded to six digits, matching TableId.
            TableName = "TB050162"; // 50162 DocumentExtension
            TableId = 50162;
            ViewName = "viewDocumentExtension";
            DisplayName = "Document Extension";
            SymbolicName = "DocumentExtension";
            // ignore ColumnWithNameColumnValue
            // ignore TitledColumnValues
            TriggersSupplied = true;
            // 45808 is the build type that the trailing comment names LicenseAndUpdateOnStart; the
            // subcategory table sets the same value and the same UpgradeContents override.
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
        // ExtCore++ TrlCore_SqlTable_DocumentExtension

        public override void UpgradeContents()
        {
            // Delegates entirely to UpgradeContents_FromLicense; nothing specific to this table
            // happens here.
            UpgradeContents_FromLicense();
        }
        // ExtCore++ TrlCore_SqlTable_DocumentExtension

        #endregion Methods
    }
}
