/*
 * Defines the import detail table. Its rows are keyed by the identity column ImportDetailId and
 * hold an ImportHeaderId, an ImportColumnId and a SourceColumnName string of length 255. Each
 * column descriptor is created on first access by its property getter and cached in its protected
 * field. DefineConstraints links ImportHeaderId to the import header table, using that class's
 * label constant, and links ImportColumnId to another table by name and label. SetTableInfo sets
 * the names and flags and then calls SqlInitialize.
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
    public class TrlCore_SqlTable_ImportDetail : TrlCore_SqlTable
    {
        /// <summary>
        /// Static, so all instances of this class share one object, and the StaticData override
        /// returns it.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected ExtCore_DescInteger _ImportColumnId;

        protected ExtCore_DescInteger _ImportDetailId;

        protected ExtCore_DescInteger _ImportHeaderId;

        protected ExtCore_DescString _SourceColumnName;

        /// <summary>
        /// The ids are grouped here and the labels below. Each label is CL plus the matching id
        /// padded to six digits, so 48673 gives CL048673.
        /// </summary>
        public const int _ID_ImportColumnId = 48677;
        public const int _ID_ImportDetailId = 48673;
        public const int _ID_ImportHeaderId = 48674;
        public const int _ID_SourceColumnName = 48675;

        public const string _CL_ImportColumnId = "CL048677";
        public const string _CL_ImportDetailId = "CL048673";
        public const string _CL_ImportHeaderId = "CL048674";
        public const string _CL_SourceColumnName = "CL048675";

        //
        // Constructors
        //

        public TrlCore_SqlTable_ImportDetail(TrlCore_Context context)
            : base(context)
        { }

        public TrlCore_SqlTable_ImportDetail(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        { }

        public TrlCore_SqlTable_ImportDetail(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        { }

        public TrlCore_SqlTable_ImportDetail(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        { }

        //
        // Convenience properties
        //

        public TrlCore_Context context
        {
            // The as cast gives null rather than an exception if the base context is some other
            // type.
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
        public ExtCore_DescInteger ImportColumnId
        {
            get
            {
                // The descriptor is created only while the field is null, so each later read
                // returns the same object; the other three getters follow this pattern.
                if (this._ImportColumnId == null)
                    this._ImportColumnId = CreateDescInteger(_ID_ImportColumnId, _CL_ImportColumnId, "ImportColumnId");

                return this._ImportColumnId;
            }
        }

        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ImportDetailId
        {
            get
            {
                // Only this column is built with the identity variant and marked
                // IdentityKeyAttribute; ImportHeaderId and ImportColumnId are plain integers set
                // by the caller.
                if (this._ImportDetailId == null)
                    this._ImportDetailId = CreateDescInteger_Identity(_ID_ImportDetailId, _CL_ImportDetailId, "ImportDetailId");

                return this._ImportDetailId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ImportHeaderId
        {
            get
            {
                if (this._ImportHeaderId == null)
                    this._ImportHeaderId = CreateDescInteger(_ID_ImportHeaderId, _CL_ImportHeaderId, "ImportHeaderId");

                return this._ImportHeaderId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString SourceColumnName
        {
            get
            {
                if (this._SourceColumnName == null)
                    this._SourceColumnName = CreateDescString(_ID_SourceColumnName, _CL_SourceColumnName, "SourceColumnName", 255);

                return this._SourceColumnName;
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
            DefineConstraint_Foreign(this.ImportHeaderId, "TB048670", TrlCore_SqlTable_ImportHeader._CL_ImportHeaderId);
            // The ImportHeaderId link names its target table by the string "TB048670", which
            // matches the TableName set by the import header class. This link gives both the table
            // and the column as literals.
            DefineConstraint_Foreign(this.ImportColumnId, "TB046163", "CL046162");
        }

        //
        // Methods - standard
        //
        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns the public properties and all instance fields, public and non-public. Static
            // and const members, such as _StaticData and the id constants, are left out.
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
            // The table name and TableId share the number 48671, in the same padded form as the
            // column labels.
            this.TableName = "TB048671";
            this.TableId = 48671;
            this.ViewName = "viewImportDetail";
            this.DisplayName = "Import Detail";
            this.SymbolicName = "Import Detail";

            this.TriggersSupplied = true;
            this.SkipExport = true;

            // Called last, after every table setting has been assigned.
            SqlInitialize();
        }
    }
}
