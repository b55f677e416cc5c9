/*
 * Maps the Aristotle batch import table onto ExtCore column descriptors: a date, an ID, two
 * amounts and a name, on top of the import base class. Each descriptor is created on first read
 * and cached in a protected field. The identity column ImportRecordId is also stored in the base
 * class's member. SetTableInfo runs the base setup first and then sets the stored name, view name,
 * import name and display names. This table defines no constraints or indexes of its own.
 */
using ExtCore;
using System.Data.SqlClient;
using System.Reflection;
#pragma warning disable 1591

namespace TrlCore
{
    [ExtCore.AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_AriBatch : TrlCore_SqlTable_AriImport
    {
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        /// <summary>
        /// Static and private to this class, so every AriBatch instance shares one instance.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected ExtCore_DescDateTime _batch_date=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescDateTime batch_date
        {
            get
            {
                if (_batch_date == null)
                { _batch_date = CreateDescDateTime(_ID_batch_date, _CL_batch_date, "batch_date"); }
                return _batch_date;
            }
        }

        protected ExtCore_DescDecimal _batch_id=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescDecimal batch_id
        {
            get
            {
                if (_batch_id == null)
                { _batch_id = CreateDescDecimal(_ID_batch_id, _CL_batch_id, "batch_id"); }
                return _batch_id;
            }
        }

        protected ExtCore_DescDecimal _cont_amt=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescDecimal cont_amt
        {
            get
            {
                // cont_amt and exp_amt pass 2 as an extra argument, which batch_id, the other
                // decimal column, does not.
                if (_cont_amt == null)
                { _cont_amt = CreateDescDecimal(_ID_cont_amt, _CL_cont_amt, "cont_amt", 2); }
                return _cont_amt;
            }
        }

        protected ExtCore_DescDecimal _exp_amt=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescDecimal exp_amt
        {
            get
            {
                if (_exp_amt == null)
                { _exp_amt = CreateDescDecimal(_ID_exp_amt, _CL_exp_amt, "exp_amt", 2); }
                return _exp_amt;
            }
        }

        protected ExtCore_DescInteger _ImportRecordId=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger ImportRecordId
        {
            get
            {
                if (_ImportRecordId == null)
                { base.ImportRecordId = _ImportRecordId = CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId"); }
                return _ImportRecordId;
            }
        }

        protected ExtCore_DescString _batch_name=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString batch_name
        {
            get
            {
                if (_batch_name == null)
                { _batch_name = CreateDescString(_ID_batch_name, _CL_batch_name, "batch_name", 255); }
                return _batch_name;
            }
        }

        /// <summary>
        /// Each ID pairs with a CL code below made of CL plus the ID padded to six digits, so 8778
        /// gives CL008778.
        /// </summary>
        public const int _ID_batch_date = 8778;
        public const int _ID_batch_id = 8694;
        public const int _ID_batch_name = 8779;
        public const int _ID_cont_amt = 8641;
        public const int _ID_exp_amt = 8642;
        public const int _ID_ImportRecordId = 8762;

        public const string _CL_batch_date = "CL008778";
        public const string _CL_batch_id = "CL008694";
        public const string _CL_batch_name = "CL008779";
        public const string _CL_cont_amt = "CL008641";
        public const string _CL_exp_amt = "CL008642";
        public const string _CL_ImportRecordId = "CL008762";

        /// <summary>
        /// The constructors only pass their arguments on to the import base class.
        /// </summary>
        public TrlCore_SqlTable_AriBatch(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_AriBatch(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_AriBatch(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_AriBatch(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        public override void CreateDescriptors()
        {
        }

        [ExtCore.AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // base.GetType() returns the runtime type, so the reflected properties and fields,
            // including non-public instance fields, are those of the actual class.
            return (base.GetType().GetProperties(), base.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        public override bool IsColumnPresent(ExtCore_DescObj descobj)
        {
            // Returns true for VendorVersion 9022, 9062 and every other value, so every column
            // counts as present.
            switch (VendorVersion)
            {
                case 9022:
                return true;

                case 9062:
                return true;

                default:
                return true;
            }
        }

        [ExtCore.AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            // Runs the base setup first so the assignments that follow decide any property that
            // both set.
            base.SetTableInfo();
            TableName = "TB008643";
            TableId = 8643;
            ViewName = "viewAriBatch";
            // The import name BATCH is kept separately from the stored table name TB008643 and the
            // view name viewAriBatch.
            ImportName = "BATCH";
            DisplayName = "Aristotle Batch";
            SymbolicName = "AriBatch";
        }
    }
}
