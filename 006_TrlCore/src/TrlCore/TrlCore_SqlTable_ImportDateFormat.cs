/*
 * Defines the import date format table. Each row pairs a Description with a Format string and is
 * keyed by the identity column ImportDateFormatId. Each column descriptor is built on first access
 * by its property getter and cached in its protected field. Load fills the table with six fixed
 * rows, calling Load_Detail once per row between two SetIdentityInsert calls. DefineConstraints
 * makes Format unique, and the six loaded formats are all different.
 */
using System.IO.Compression;
using System.Reflection;
using System.Xml.Serialization;
using ExtCore;

namespace TrlCore
{
    //
    // Table - *** UNSECURED ***
    //
    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_ImportDateFormat : TrlCore_SqlTable
    {
        /// <summary>
        /// Static, so every instance of this class shares one object, and the StaticData override
        /// returns it.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected ExtCore_DescInteger _ImportDateFormatId;

        public const int _ID_ImportDateFormatId = 54213;
        /// <summary>
        /// Each column label is CL followed by the column id padded to six digits, so 54213 gives
        /// CL054213; the Description and Format pairs follow the same pattern.
        /// </summary>
        public const string _CL_ImportDateFormatId = "CL054213";

        protected ExtCore_DescString _Description;

        public const int _ID_Description = 54221;
        public const string _CL_Description = "CL054221";

        protected ExtCore_DescString _Format;

        public const int _ID_Format = 54214;
        public const string _CL_Format = "CL054214";

        //
        // Constructors
        //

        public TrlCore_SqlTable_ImportDateFormat(TrlCore_Context context)
            : base(context)
        { }

        public TrlCore_SqlTable_ImportDateFormat(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        { }

        public TrlCore_SqlTable_ImportDateFormat(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        { }

        public TrlCore_SqlTable_ImportDateFormat(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        { }

        //
        // Convenience properties
        //

        public TrlCore_Context context
        {
            // The as cast yields null rather than throwing if the base context is not a
            // TrlCore_Context.
            get { return base.context as TrlCore_Context; }
        }

        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }

        //
        // Properties - column descriptors
        //

        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ImportDateFormatId
        {
            get
            {
                // Only the first read creates the descriptor, and later reads return the cached
                // one. Description and Format below work the same way, with a length argument of
                // 255.
                if (this._ImportDateFormatId == null)
                    this._ImportDateFormatId = CreateDescInteger_Identity(_ID_ImportDateFormatId, _CL_ImportDateFormatId, "ImportDateFormatId");

                return this._ImportDateFormatId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Description
        {
            get
            {
                if (this._Description == null)
                    this._Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);

                return this._Description;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Format
        {
            get
            {
                if (this._Format == null)
                    this._Format = CreateDescString(_ID_Format, _CL_Format, "Format", 255);

                return this._Format;
            }
        }

        //
        // Define constraints
        //

        public override void DefineConstraints()
        {
            // Unique constraint

            base.DefineConstraint_Unique(this.Format);
        }

        //
        // Methods - standard
        //
        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties without flags returns public properties only. The field query covers
            // instance fields, so it includes the protected descriptor fields but not the static
            // _StaticData or the const ids and labels.
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        //
        // Methods - Load the file
        //

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Each row below sets the identity column ImportDateFormatId to a fixed value, so this
            // switch is turned on before the first insert.
            base.SetIdentityInsert(sqlconn, true);

            try
            {
                // Each call passes a description, a format and an id; for example, "dd/mm/yyyy" is
                // stored with format "dd/MM/yyyy" and id 54215. The descriptions write the month
                // as mm, while the formats use MM, which in .NET custom date formats means month
                // (mm means minutes).
                Load_Detail(sqlconn, "ddmmyyyy", "ddMMyyyy", 54217);
                Load_Detail(sqlconn, "dd/mm/yyyy", "dd/MM/yyyy", 54215);
                Load_Detail(sqlconn, "mmddyyyy", "MMddyyyy", 54216);
                Load_Detail(sqlconn, "mm/dd/yyyy", "MM/dd/yyyy", 54218);
                Load_Detail(sqlconn, "yyyymmdd", "yyyyMMdd", 54219);
                Load_Detail(sqlconn, "yyyy", "yyyy", 54220);
            }

            finally
            {
                // Runs even if an insert throws, so the switch is turned back off before Load
                // returns or rethrows.
                base.SetIdentityInsert(sqlconn, false);
            }
        }

        /// <summary>
        /// Reuses this table object for every row: it overwrites the three column values and then
        /// inserts them through sqlconn.
        /// </summary>
        public void Load_Detail(ExtCore_SqlConn sqlconn, string strDescription, string strFormat, int intImportDateFormatId)
        {
            base.SqlInitialize();

            this.Description.Text = strDescription;
            this.Format.Text = strFormat;
            this.ImportDateFormatId.Data = intImportDateFormatId;

            base.SqlInsert(sqlconn);
        }

        //
        // Register table references
        //

        [AutoUpdateAttribute]
        public override void RegisterTableReferences()
        { }

        //
        // Methods - standard
        //

        public override void SetDefaultOrder()
        {
            // Description is not a key, so ImportDateFormatId comes second to give rows with equal
            // descriptions a fixed order.
            base.SetOrder(this.Description, this.ImportDateFormatId);
        }

        //
        // Set table information
        //

        public override void SetTableInfo()
        {
            // The table name and TableId carry the same number, 54212, in the TB-plus-six-digits
            // form.
            this.TableName = "TB054212";
            this.TableId = 54212;
            this.ViewName = "viewImportDateFormat";
            this.DisplayName = "Import Date Format";
            this.SymbolicName = "ImportDateFormat";

            this.TriggersSupplied = true;
            this.TableBuildType = 45808;
            this.SkipExport = true;

            SqlInitialize();
        }

        //
        // Upgrade contents
        //

        public override void UpgradeContents()
        {
            UpgradeContents_FromLicense();
        }
    }
}
