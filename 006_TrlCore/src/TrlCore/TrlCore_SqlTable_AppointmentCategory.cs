/*
 * Describes the appointment category table to the ExtCore SQL layer and seeds its fixed rows. Each
 * column is a descriptor object built on first read from a numeric ID, a column code and a name,
 * then kept in a protected field. SetTableInfo fills in the table's stored name, numeric ID, view
 * name and display name. Load turns identity insert on and calls Load_Detail once for each of
 * seven categories. Each call fills ApptCatId, Name, Note and SuppliesNeeded and inserts the row,
 * and identity insert is turned off again in a finally block.
 */
using ExtCore;
using System.Reflection;
#pragma warning disable 1591

namespace TrlCore
{
    [ExtCore.AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_AppointmentCategory : TrlCore_SqlTable
    {
        /// <summary>
        /// Hides the base context with the TrlCore type; the cast throws InvalidCastException if
        /// the base holds a context of any other type.
        /// </summary>
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        /// <summary>
        /// Static, so one instance is shared by every object of this class, while each table class
        /// declares its own separate field.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Every column follows the same pattern: the field starts null, and the getter creates the
        /// descriptor on the first read and returns the cached one after that.
        /// </summary>
        protected ExtCore_DescBool _MiscBoolean1=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescBool MiscBoolean1
        {
            get
            {
                if (_MiscBoolean1 == null)
                { _MiscBoolean1 = CreateDescBool(_ID_MiscBoolean1, _CL_MiscBoolean1, "MiscBoolean1"); }
                return _MiscBoolean1;
            }
        }

        protected ExtCore_DescBool _MiscBoolean2=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescBool MiscBoolean2
        {
            get
            {
                if (_MiscBoolean2 == null)
                { _MiscBoolean2 = CreateDescBool(_ID_MiscBoolean2, _CL_MiscBoolean2, "MiscBoolean2"); }
                return _MiscBoolean2;
            }
        }

        protected ExtCore_DescInteger _ApptCatId=null;
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger ApptCatId
        {
            get
            {
                // Built with the identity variant and marked IdentityKey; Load writes explicit
                // values into this column, which is why identity insert is turned on around the
                // seed rows.
                if (_ApptCatId == null)
                { _ApptCatId = CreateDescInteger_Identity(_ID_ApptCatId, _CL_ApptCatId, "ApptCatId"); }
                return _ApptCatId;
            }
        }

        protected ExtCore_DescInteger _MiscInt1=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger MiscInt1
        {
            get
            {
                if (_MiscInt1 == null)
                { _MiscInt1 = CreateDescInteger(_ID_MiscInt1, _CL_MiscInt1, "MiscInt1"); }
                return _MiscInt1;
            }
        }

        protected ExtCore_DescInteger _MiscInt2=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger MiscInt2
        {
            get
            {
                if (_MiscInt2 == null)
                { _MiscInt2 = CreateDescInteger(_ID_MiscInt2, _CL_MiscInt2, "MiscInt2"); }
                return _MiscInt2;
            }
        }

        protected ExtCore_DescInteger _TableSection=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger TableSection
        {
            get
            {
                // Size is set to 2 only when the descriptor is created, so later reads return the
                // same resized descriptor.
                if (_TableSection == null)
                { _TableSection = CreateDescInteger(_ID_TableSection, _CL_TableSection, "TableSection"); _TableSection.Size=2; }
                return _TableSection;
            }
        }

        protected ExtCore_DescString _MiscString1=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString MiscString1
        {
            get
            {
                // The short string columns pass 50 as the last argument, where Note and
                // SuppliesNeeded pass 64000.
                if (_MiscString1 == null)
                { _MiscString1 = CreateDescString(_ID_MiscString1, _CL_MiscString1, "MiscString1", 50); }
                return _MiscString1;
            }
        }

        protected ExtCore_DescString _MiscString2=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString MiscString2
        {
            get
            {
                if (_MiscString2 == null)
                { _MiscString2 = CreateDescString(_ID_MiscString2, _CL_MiscString2, "MiscString2", 50); }
                return _MiscString2;
            }
        }

        protected ExtCore_DescString _Name=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString Name
        {
            get
            {
                if (_Name == null)
                { _Name = CreateDescString(_ID_Name, _CL_Name, "Name", 50); }
                return _Name;
            }
        }

        protected ExtCore_DescString _Note=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString Note
        {
            get
            {
                if (_Note == null)
                { _Note = CreateDescString(_ID_Note, _CL_Note, "Note", 64000); }
                return _Note;
            }
        }

        protected ExtCore_DescString _SuppliesNeeded=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString SuppliesNeeded
        {
            get
            {
                if (_SuppliesNeeded == null)
                { _SuppliesNeeded = CreateDescString(_ID_SuppliesNeeded, _CL_SuppliesNeeded, "SuppliesNeeded", 64000); }
                return _SuppliesNeeded;
            }
        }

        /// <summary>
        /// The column IDs run from 42391 to 42401, right after the table's own ID of 42390.
        /// </summary>
        public const int _ID_ApptCatId = 42395;
        public const int _ID_MiscBoolean1 = 42400;
        public const int _ID_MiscBoolean2 = 42401;
        public const int _ID_MiscInt1 = 42396;
        public const int _ID_MiscInt2 = 42397;
        public const int _ID_MiscString1 = 42398;
        public const int _ID_MiscString2 = 42399;
        public const int _ID_Name = 42391;
        public const int _ID_Note = 42392;
        public const int _ID_SuppliesNeeded = 42393;
        public const int _ID_TableSection = 42394;

        /// <summary>
        /// Each column code is CL followed by the column ID padded to six digits, so 42395 becomes
        /// CL042395.
        /// </summary>
        public const string _CL_ApptCatId = "CL042395";
        public const string _CL_MiscBoolean1 = "CL042400";
        public const string _CL_MiscBoolean2 = "CL042401";
        public const string _CL_MiscInt1 = "CL042396";
        public const string _CL_MiscInt2 = "CL042397";
        public const string _CL_MiscString1 = "CL042398";
        public const string _CL_MiscString2 = "CL042399";
        public const string _CL_Name = "CL042391";
        public const string _CL_Note = "CL042392";
        public const string _CL_SuppliesNeeded = "CL042393";
        public const string _CL_TableSection = "CL042394";

        /// <summary>
        /// The four constructors only pass the context, and the optional database and select flag,
        /// on to the base class.
        /// </summary>
        public TrlCore_SqlTable_AppointmentCategory(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_AppointmentCategory(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_AppointmentCategory(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_AppointmentCategory(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Correct, CreateDescriptors and DefineConstraints are overridden with empty bodies, so
        /// this table adds no correction step, no eagerly built descriptors and no constraints.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
        }

        public override string GetDescription()
        {
            // Joins the category name with RecordID; a name of Fundraiser with a RecordID of 5
            // gives "Fundraiser [5]".
            return Name.Text + " [" + RecordID.ToString() + "]";
        }

        [ExtCore.AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // base.GetType() still returns the runtime type, so both lists cover the actual class;
            // GetProperties() returns only public properties, while the field lookup also includes
            // non-public instance fields such as the cached descriptor fields.
            return (base.GetType().GetProperties(), base.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Turned on before the inserts so the explicit ApptCatId values 1 to 7 set by
            // Load_Detail can go into the identity column.
            SetIdentityInsert(sqlconn, true);
            try
            {
                // Each call inserts one row; Note is always empty, and the last argument goes into
                // SuppliesNeeded, which is empty for four of the seven categories.
                Load_Detail(sqlconn, 1, "Staff Meeting", "", "");
                Load_Detail(sqlconn, 2, "Forum / Debate", "", "Name Tag for Candidate");
                Load_Detail(sqlconn, 3, "Office Activities", "", "");
                Load_Detail(sqlconn, 4, "Field Activities", "", "Flyers");
                Load_Detail(sqlconn, 5, "Fundraiser", "", "");
                Load_Detail(sqlconn, 6, "Fair / Parade", "", "Lawn Signs, Tent, Lit");
                Load_Detail(sqlconn, 7, "Education / Training", "", "");
            }
            finally
            {
                // Runs even when an insert throws, so identity insert is turned off again for the
                // connection either way.
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intApptCatId, string strName, string strNote, string strItem)
        {
            // Called before each row's columns are assigned; the MiscBoolean, MiscInt, MiscString
            // and TableSection columns are never set here.
            SqlInitialize();
            ApptCatId.Data=intApptCatId;
            Name.Text = strName;
            Note.Text = strNote;
            SuppliesNeeded.Text = strItem;
            // Inserts through the given connection and depends on the caller having turned
            // identity insert on, as Load does.
            SqlInsert(sqlconn);
        }


        [ExtCore.AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            // The table name follows the same pattern as the column codes: TB plus the table ID
            // 42390 padded to six digits.
            TableName = "TB042390";
            TableId = 42390;
            ViewName = "viewAppointmentCategory";
            SymbolicName = "AppointmentCategory";
            DisplayName = "Appointment Category";
            TriggersSupplied = true;
            // This override does not call base.SetTableInfo, and it runs SqlInitialize only after
            // all the names are set.
            SqlInitialize();
        }
    }
}
