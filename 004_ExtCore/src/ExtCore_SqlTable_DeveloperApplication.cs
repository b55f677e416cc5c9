/*
 * Describes a developer-application lookup table and seeds it with a fixed list of thirteen id and
 * description pairs. Load turns identity insert on so that explicit DeveloperApplicationId values
 * can be written, and calls Load_Detail once per entry. It turns identity insert off in a finally
 * block even if an insert throws. Descriptions must be unique, and UpgradeContents hands off to
 * UpgradeContents_FromLicense.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;

namespace ExtCore
{
    [Copyright("Copyright (c) SybeTro Campaign Services, Inc.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]
    public class ExtCore_SqlTable_DeveloperApplication : ExtCore_SqlTable
    {
        #region Constructors

        public ExtCore_SqlTable_DeveloperApplication(ExtCore_Context context) : base(context)
        {
        }


        public ExtCore_SqlTable_DeveloperApplication(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }


        public ExtCore_SqlTable_DeveloperApplication(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }


        public ExtCore_SqlTable_DeveloperApplication(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// The empty override makes no corrections to this table.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
            // no corrections needed

        } // Correct()


        public override void DefineConstraints()
        {
            // The constraint covers Description alone, so a second row with the same text fails
            // even under a different id, which includes running Load against a table that already
            // holds these rows.
            this.DefineConstraint_Unique(Description);
        }


        /// <summary>
        /// Returns the runtime type's public properties and its public and non-public instance
        /// fields, which excludes static members and const values.
        /// </summary>
        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[])GetReflectionInfo()
        {
            return
            (
                GetType().GetProperties(),
                GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            );
        }


        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Turn off the IDENTITY functionality to permit loading an IDENTITY column.

            this.SetIdentityInsert(sqlconn, true);


            // The ids are listed out of order (4, 7, 5, 9, 16 and so on) and skip 1 to 3 and 6.
            // Each value is stored exactly as given because identity insert is on.
            try
            {
                Load_Detail(sqlconn, 4, "Mobile Base Camp");
                Load_Detail(sqlconn, 7, "SybeTro Desktop");
                Load_Detail(sqlconn, 5, "SybeTro IQ");
                Load_Detail(sqlconn, 9, "Web Services");
                Load_Detail(sqlconn, 16, "Knowledge Base");
                Load_Detail(sqlconn, 17, "TB Website");
                Load_Detail(sqlconn, 14, "API");
                Load_Detail(sqlconn, 15, "Hurricane Plugin");
                Load_Detail(sqlconn, 10, "Backup Service");
                Load_Detail(sqlconn, 11, "Background Service");
                Load_Detail(sqlconn, 12, "Monitor");
                Load_Detail(sqlconn, 8, "Scheduler Service");
                Load_Detail(sqlconn, 13, "Security Service");
            }

            finally
            {
                // Runs even when a Load_Detail call throws, so the connection is not left in
                // identity-insert mode for later inserts.
                this.SetIdentityInsert(sqlconn, false);
            }
        } // Load()


        /// <summary>
        /// Each call reuses this instance, so SqlInitialize runs first, then the id and description
        /// are set and SqlInsert writes the row. Writing the explicit id depends on identity insert
        /// having been turned on, as Load does.
        /// </summary>
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intDeveloperApplicationId, string strDescription)
        {
            this.SqlInitialize();

            this.DeveloperApplicationId.Data = intDeveloperApplicationId;
            this.Description.Text = strDescription;

            this.SqlInsert(sqlconn);

        } // Load_Detail()


        public override void SetTableInfo()
        {
            // Set immutable info.
            this.TableName = ExtCore_TableNames.DeveloperApplication;
            this.TableId = 57552;
            this.DisplayName = "DeveloperApplication";
            this.SymbolicName = "DeveloperApplication";
            this.ViewName= "viewDeveloperApplication";
            this.TriggersSupplied = true;
            // Stores the Independent value of ExtCore_Enum_TableType as an int; the other two
            // tables here do not set TableBuildType.
            this.TableBuildType = (int)ExtCore_Enum_TableType.Independent;

            this.SqlInitialize();

        } // SetTableInfo()

        public override void UpgradeContents()
        {
            // Leaves all content upgrading to UpgradeContents_FromLicense.
            this.UpgradeContents_FromLicense();
        }

        #endregion

        #region Methods - Normal

        #endregion


        #region Collections - Static

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        #endregion

        #region Collections - Instance

        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();

        protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }

        #endregion

        #region  Context

        public ExtCore_Context context { get { return base.context; } }

        #endregion

        #region Columns
        
        protected ExtCore_DescInteger _DeveloperApplicationId;

        public const int _ID_DeveloperApplicationId = 57550;

        public const string _CL_DeveloperApplicationId = "CL057550";

        /// <summary>
        /// An identity key like the other tables' id columns, yet Load supplies its values
        /// directly.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger DeveloperApplicationId
        {
            get
            {
                if (this._DeveloperApplicationId == null)
                {
                    this._DeveloperApplicationId = this.CreateDescInteger_Identity(_ID_DeveloperApplicationId, _CL_DeveloperApplicationId, "DeveloperApplicationId");
                }
                return this._DeveloperApplicationId;
            } // get
        } // DeveloperApplicationId

        protected ExtCore_DescString _Description;

        public const int _ID_Description = 57551;

        public const string _CL_Description = "CL057551";

        /// <summary>
        /// Description is size 255 and is the column that the unique constraint covers.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            {
                if (this._Description == null)
                {
                    this._Description = this.CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                }
                return this._Description;
            } // get
        } // Description

        #endregion
    } // ExtCore_SqlTable_DeveloperApplication
} // Namespace
