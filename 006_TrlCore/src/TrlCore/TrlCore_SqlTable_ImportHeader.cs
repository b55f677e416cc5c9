/*
 * Defines the import header table. Its rows are keyed by the identity column ImportHeaderId and
 * record an ImportDate, an ImportTypeId and a UserId. Each column descriptor is built on first
 * access by its property getter and cached in its protected field. DefineConstraints ties
 * ImportTypeId and UserId to other tables. The import detail table points back here through this
 * class's table name and its _CL_ImportHeaderId constant.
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
    public class TrlCore_SqlTable_ImportHeader : TrlCore_SqlTable
    {
        /// <summary>
        /// A single static object shared by every instance of this class and returned by the
        /// StaticData override.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected ExtCore_DescDateTime _ImportDate;

        protected ExtCore_DescInteger _ImportHeaderId;

        protected ExtCore_DescInteger _ImportTypeId;

        protected ExtCore_DescInteger _UserId;

        /// <summary>
        /// Each label below is CL plus the matching id padded to six digits; for example, 48693
        /// gives CL048693.
        /// </summary>
        public const int _ID_ImportDate = 48678;
        public const int _ID_ImportHeaderId = 48672;
        public const int _ID_ImportTypeId = 48679;
        public const int _ID_UserId = 48693;

        public const string _CL_ImportDate = "CL048678";
        public const string _CL_ImportHeaderId = "CL048672";
        public const string _CL_ImportTypeId = "CL048679";
        public const string _CL_UserId = "CL048693";

        //
        // Constructors
        //

        public TrlCore_SqlTable_ImportHeader(TrlCore_Context context)
            : base(context)
        { }

        public TrlCore_SqlTable_ImportHeader(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        { }

        public TrlCore_SqlTable_ImportHeader(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        { }

        public TrlCore_SqlTable_ImportHeader(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        { }

        //
        // Convenience properties
        //

        public TrlCore_Context context
        {
            // The as cast returns null rather than throwing when the base context is not a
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

        [ColumnDescriptorAttribute]
        public ExtCore_DescDateTime ImportDate
        {
            get
            {
                if (this._ImportDate == null)
                {
                    // LargeDateTime is set inside the null check, so it is applied once, when the
                    // descriptor is created, and every later read gets the same flagged object.
                    this._ImportDate = CreateDescDateTime(_ID_ImportDate, _CL_ImportDate, "ImportDate");
                    this._ImportDate.LargeDateTime = true;
                }

                return this._ImportDate;
            }
        }

        /// <summary>
        /// This is the identity key that the detail table's ImportHeaderId refers to. The getter
        /// creates the descriptor once and caches it.
        /// </summary>
        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ImportHeaderId
        {
            get
            {
                if (this._ImportHeaderId == null)
                    this._ImportHeaderId = CreateDescInteger_Identity(_ID_ImportHeaderId, _CL_ImportHeaderId, "ImportHeaderId");

                return this._ImportHeaderId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ImportTypeId
        {
            get
            {
                if (this._ImportTypeId == null)
                    this._ImportTypeId = CreateDescInteger(_ID_ImportTypeId, _CL_ImportTypeId, "ImportTypeId");

                return this._ImportTypeId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger UserId
        {
            get
            {
                if (this._UserId == null)
                    this._UserId = CreateDescInteger(_ID_UserId, _CL_UserId, "UserId");

                return this._UserId;
            }
        }

        //
        // Methods - descriptors
        //

        public override void CreateDescriptors()
        {
        }

        //
        // Define constraints
        //

        public override void DefineConstraints()
        {
            // Foreign key constraints

            // Foreign key constraints - links
            DefineConstraint_Foreign(this.ImportTypeId, "TB048688", "CL048689");
            // UserId is checked against the table named by ExtCore_TableNames.User, using the
            // label CL011072.
            DefineConstraint_Foreign(this.UserId, ExtCore_TableNames.User, "CL011072");
        }

        //
        // Methods - standard
        //
        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties without flags returns only public properties. The field query takes
            // instance fields of any visibility, which includes the protected descriptor fields.
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        //
        // Register table references
        //

        [AutoUpdateAttribute]
        public override void RegisterTableReferences()
        {
        }

        //
        // Set table information
        //

        public override void SetTableInfo()
        {
            // The detail table's foreign key refers to this name as the literal "TB048670", so it
            // must change along with this value.
            this.TableName = "TB048670";
            this.TableId = 48670;
            this.ViewName = "viewImportHeader";
            this.DisplayName = "Import Header";
            this.SymbolicName = "Import Header";

            this.TriggersSupplied = true;
            this.SkipExport = true;

            // Called after all table settings have been assigned.
            SqlInitialize();
        }
    }
}
