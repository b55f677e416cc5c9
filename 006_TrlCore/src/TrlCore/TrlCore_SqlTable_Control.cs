/*
 * Describes the Control table and binds it to the license database rather than a database passed
 * in. SetTableInfo takes sqldatabase from context.global.sqldatabaseLicense, flags the table for
 * registered databases only and registers "License", all before SqlInitialize. Columns are lazily
 * created descriptors held in protected fields, and every date-time column gets LargeDateTime
 * switched on when it is created. Two backup columns survive only as retired fields that carry
 * their old id and code. Load inserts one row stamped with the current local time.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    //	("Table", "Define");
    //	("Load", "All");
    [SqlTable, AutoUpdate]
    public class TrlCore_SqlTable_Control : TrlCore_SqlTable
    {
        /// <summary>
        /// One instance per class, shared by every Control object and returned by StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //      ("Constants", "Begin");
        public const int    _ID_MonitorEnabled_IIS01                  = 56460;
        public const int    _ID_MonitorEnabled_IIS02                  = 56462;
        public const int    _ID_MonitorEnabled_IIS03                  = 56450;
        public const int    _ID_MonitorEnabled_IIS04                  = 56451;
        /// <summary>
        /// The _CL_ codes repeat their _ID_ values as "CL" plus six digits, so 56460 gives
        /// "CL056460". The IIS ids are not in declaration order (56460, 56462, 56450, 56451), so
        /// don't derive one from another.
        /// </summary>
        public const string _CL_MonitorEnabled_IIS01                  = "CL056460";
        public const string _CL_MonitorEnabled_IIS02                  = "CL056462";
        public const string _CL_MonitorEnabled_IIS03                  = "CL056450";
        public const string _CL_MonitorEnabled_IIS04                  = "CL056451";
        /// <summary>
        /// The backup ids span 57508 to 57513. Within each pair the numbering is not
        /// start-then-end: Data start is 57508 and Data end is 57509. The Full pair, 57510 and
        /// 57511, belongs to the retired fields further down.
        /// </summary>
        public const int    _ID_BackupDataEndTime                     = 57509;
        public const int    _ID_BackupDataStartTime                   = 57508;
        public const int    _ID_BackupFullEndTime                     = 57510;
        public const int    _ID_BackupFullStartTime                   = 57511;
        public const int    _ID_BackupLogEndTime                      = 57512;
        public const int    _ID_BackupLogStartTime                    = 57513;
        public const string _CL_BackupDataEndTime                     = "CL057509";
        public const string _CL_BackupDataStartTime                   = "CL057508";
        public const string _CL_BackupFullEndTime                     = "CL057510";
        public const string _CL_BackupFullStartTime                   = "CL057511";
        public const string _CL_BackupLogEndTime                      = "CL057512";
        public const string _CL_BackupLogStartTime                    = "CL057513";
        /// <summary>
        /// ControlId (48190) and SchedulerLastDispatchTime (48191) sit just above the table id
        /// 48189 set in SetTableInfo. The pacing ids form a separate block in the 56382 to 56404
        /// range, except ContactImport, which is 55307.
        /// </summary>
        public const int    _ID_ControlId                             = 48190;
        public const int    _ID_DatabaseProvisioning_NonProfit        = 56445;
        public const int    _ID_DatabaseProvisioning_Political        = 56444;
        public const int    _ID_DefaultPacing_AddressMerge            = 56384;
        public const int    _ID_DefaultPacing_ContactImport           = 55307;
        public const int    _ID_DefaultPacing_ContactMerge            = 56383;
        public const int    _ID_DefaultPacing_ContributionImport      = 56382;
        public const int    _ID_DefaultTransactionPacing_ContactMerge = 56404;
        public const string _CL_ControlId                             = "CL048190";
        public const string _CL_DatabaseProvisioning_NonProfit        = "CL056445";
        public const string _CL_DatabaseProvisioning_Political        = "CL056444";
        public const string _CL_DefaultPacing_AddressMerge            = "CL056384";
        public const string _CL_DefaultPacing_ContactMerge            = "CL056383";
        public const string _CL_DefaultPacing_ContactImport           = "CL055307";
        public const string _CL_DefaultPacing_ContributionImport      = "CL056382";
        public const string _CL_DefaultTransactionPacing_ContactMerge = "CL056404";
        public const int    _ID_SchedulerLastDispatchComp             = 50976;
        public const int    _ID_SchedulerLastDispatchTime             = 48191;
        public const string _CL_SchedulerLastDispatchComp             = "CL050976";
        public const string _CL_SchedulerLastDispatchTime             = "CL048191";
        //	("Constants", "End");

        protected ExtCore_DescBool     _MonitorEnabled_IIS01;
        /// <summary>
        /// These backing fields stay null until the matching property is first read. Code in this
        /// class should read through the property, not the field, or it may see null.
        /// </summary>
        protected ExtCore_DescBool     _MonitorEnabled_IIS02;
        protected ExtCore_DescBool     _MonitorEnabled_IIS03;
        protected ExtCore_DescBool     _MonitorEnabled_IIS04;
        protected ExtCore_DescDateTime _BackupDataEndTime;
        protected ExtCore_DescDateTime _BackupDataStartTime;

        /// <summary>
        /// Retired columns keep only a readonly field whose attribute repeats the old id and code
        /// (57510/"CL057510" and 57511/"CL057511"). No property or factory call exists for them,
        /// and no constructor here assigns them, so they stay null. GetReflectionInfo's non-public
        /// field scan still returns them.
        /// </summary>
        [RetiredColumnDescriptor(57510, "CL057510")] readonly ExtCore_DescDateTime BackupFullEndTime;
        [RetiredColumnDescriptor(57511, "CL057511")] readonly ExtCore_DescDateTime BackupFullStartTime;

        protected ExtCore_DescDateTime _BackupLogEndTime;
        protected ExtCore_DescDateTime _BackupLogStartTime;
        protected ExtCore_DescInteger  _ControlId;
        protected ExtCore_DescInteger  _DatabaseProvisioning_NonProfit;
        protected ExtCore_DescInteger  _DatabaseProvisioning_Political;
        protected ExtCore_DescInteger  _DefaultPacing_AddressMerge;
        protected ExtCore_DescInteger  _DefaultPacing_ContactImport;
        protected ExtCore_DescInteger  _DefaultPacing_ContactMerge;
        protected ExtCore_DescInteger  _DefaultPacing_ContributionImport;
        protected ExtCore_DescInteger  _DefaultTransactionPacing_ContactMerge;
        protected ExtCore_DescDateTime _SchedulerLastDispatchTime;
        protected ExtCore_DescString   _SchedulerLastDispatchComp;

        /// <summary>
        /// Each of the four constructors only forwards its arguments to the matching base
        /// constructor. SetTableInfo assigns the sqldatabase member itself, so a database passed to
        /// an overload here may be replaced when that method runs.
        /// </summary>
        public    TrlCore_SqlTable_Control(TrlCore_Context context) : base(context)
        {}

        public    TrlCore_SqlTable_Control(TrlCore_Context context, 
            bool flgSelect) : base(context, flgSelect)
        {}

        public    TrlCore_SqlTable_Control(TrlCore_Context context, 
            ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {}

        public    TrlCore_SqlTable_Control(TrlCore_Context context, 
            ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
            base(context, sqldatabase, flgSelect)
        {}

        /// <summary>
        /// Typed view of the base context. SetTableInfo needs it to reach
        /// context.global.sqldatabaseLicense, and the cast throws InvalidCastException if
        /// base.context is another context type.
        /// </summary>
        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        //	("Descriptors", "Begin");
        //	("Descriptors", "End");

        //	("Foreign", "Begin");
        //	("Foreign", "End");

        public override ExtCore_SqlTableStaticData StaticData
        {
            get {
                return _StaticData;
            }
        }

        //	("FactoryMethods", "Begin");

       [ColumnDescriptor] public ExtCore_DescBool MonitorEnabled_IIS01
        {
            get
            {
                // Built on first access with CreateDescBool and cached. The other three IIS
                // monitor flags follow the same pattern.
                if (_MonitorEnabled_IIS01 == null) _MonitorEnabled_IIS01 = CreateDescBool(_ID_MonitorEnabled_IIS01,  _CL_MonitorEnabled_IIS01, "MonitorEnabled_IIS01"); 
                return _MonitorEnabled_IIS01;
            }
        }

       [ColumnDescriptor] public ExtCore_DescBool MonitorEnabled_IIS02
        {
            get
            {
                if (_MonitorEnabled_IIS02 == null) _MonitorEnabled_IIS02 = CreateDescBool(_ID_MonitorEnabled_IIS02,  _CL_MonitorEnabled_IIS02, "MonitorEnabled_IIS02"); 
                return _MonitorEnabled_IIS02;
            }
        }

       [ColumnDescriptor] public ExtCore_DescBool MonitorEnabled_IIS03
        {
            get
            {
                if (_MonitorEnabled_IIS03 == null) _MonitorEnabled_IIS03 = CreateDescBool(_ID_MonitorEnabled_IIS03,  _CL_MonitorEnabled_IIS03, "MonitorEnabled_IIS03"); 
                return _MonitorEnabled_IIS03;
            }
        }

       [ColumnDescriptor] public ExtCore_DescBool MonitorEnabled_IIS04
        {
            get
            {
                if (_MonitorEnabled_IIS04 == null) _MonitorEnabled_IIS04 = CreateDescBool(_ID_MonitorEnabled_IIS04,  _CL_MonitorEnabled_IIS04, "MonitorEnabled_IIS04"); 
                return _MonitorEnabled_IIS04;
            }
        }

       [ColumnDescriptor] public ExtCore_DescDateTime BackupDataEndTime
        {
            get
            {
                // The null check wraps both steps, so LargeDateTime is set exactly once, right
                // after creation, and every later read gets a descriptor with the flag already on.
                // The other date-time getters below do the same.
                if (_BackupDataEndTime == null) {
                    _BackupDataEndTime = CreateDescDateTime(_ID_BackupDataEndTime,  _CL_BackupDataEndTime, "BackupDataEndTime"); 
                    _BackupDataEndTime.LargeDateTime = true;
                } 
                return _BackupDataEndTime;
            }
        }

       [ColumnDescriptor] public ExtCore_DescDateTime BackupDataStartTime
        {
            get
            {
                if (_BackupDataStartTime == null) {
                    _BackupDataStartTime = CreateDescDateTime(_ID_BackupDataStartTime,  _CL_BackupDataStartTime, "BackupDataStartTime"); 
                    _BackupDataStartTime.LargeDateTime = true;
                } 
                return _BackupDataStartTime;
            }
        }

       [ColumnDescriptor] public ExtCore_DescDateTime BackupLogEndTime
        {
            get
            {
                if (_BackupLogEndTime == null) {
                    _BackupLogEndTime = CreateDescDateTime(_ID_BackupLogEndTime,  _CL_BackupLogEndTime, "BackupLogEndTime"); 
                    _BackupLogEndTime.LargeDateTime = true;
                } 
                return _BackupLogEndTime;
            }
        }

       [ColumnDescriptor] public ExtCore_DescDateTime BackupLogStartTime
        {
            get
            {
                if (_BackupLogStartTime == null) {
                    _BackupLogStartTime = CreateDescDateTime(_ID_BackupLogStartTime,  _CL_BackupLogStartTime, "BackupLogStartTime"); 
                    _BackupLogStartTime.LargeDateTime = true;
                } 
                return _BackupLogStartTime;
            }
        }

       [IdentityKey, ColumnDescriptor] public ExtCore_DescInteger ControlId
        {
            get
            {
                // ControlId is the only column built with the identity factory and marked
                // IdentityKey.
                if (_ControlId == null) _ControlId = CreateDescInteger_Identity(_ID_ControlId,  _CL_ControlId, "ControlId"); 
                return _ControlId;
            }
        }

       /// <summary>
       /// The integer columns use CreateDescInteger with only id, code and name, with no size
       /// argument, unlike the string column at the end.
       /// </summary>
       [ColumnDescriptor] public ExtCore_DescInteger DatabaseProvisioning_NonProfit
        {
            get
            {
                if (_DatabaseProvisioning_NonProfit == null) _DatabaseProvisioning_NonProfit = CreateDescInteger(_ID_DatabaseProvisioning_NonProfit,  _CL_DatabaseProvisioning_NonProfit, "DatabaseProvisioning_NonProfit"); 
                return _DatabaseProvisioning_NonProfit;
            }
        }

       [ColumnDescriptor] public ExtCore_DescInteger DatabaseProvisioning_Political
        {
            get
            {
                if (_DatabaseProvisioning_Political == null) _DatabaseProvisioning_Political = CreateDescInteger(_ID_DatabaseProvisioning_Political,  _CL_DatabaseProvisioning_Political, "DatabaseProvisioning_Political"); 
                return _DatabaseProvisioning_Political;
            }
        }

       [ColumnDescriptor] public ExtCore_DescInteger DefaultPacing_AddressMerge
        {
            get
            {
                if (_DefaultPacing_AddressMerge == null) _DefaultPacing_AddressMerge = CreateDescInteger(_ID_DefaultPacing_AddressMerge,  _CL_DefaultPacing_AddressMerge, "DefaultPacing_AddressMerge"); 
                return _DefaultPacing_AddressMerge;
            }
        }

       [ColumnDescriptor] public ExtCore_DescInteger DefaultPacing_ContactImport
        {
            get
            {
                if (_DefaultPacing_ContactImport == null) _DefaultPacing_ContactImport = CreateDescInteger(_ID_DefaultPacing_ContactImport,  _CL_DefaultPacing_ContactImport, "DefaultPacing_ContactImport"); 
                return _DefaultPacing_ContactImport;
            }
        }

       [ColumnDescriptor] public ExtCore_DescInteger DefaultPacing_ContactMerge
        {
            get
            {
                if (_DefaultPacing_ContactMerge == null) _DefaultPacing_ContactMerge = CreateDescInteger(_ID_DefaultPacing_ContactMerge,  _CL_DefaultPacing_ContactMerge, "DefaultPacing_ContactMerge"); 
                return _DefaultPacing_ContactMerge;
            }
        }

       [ColumnDescriptor] public ExtCore_DescInteger DefaultPacing_ContributionImport
        {
            get
            {
                if (_DefaultPacing_ContributionImport == null) _DefaultPacing_ContributionImport = CreateDescInteger(_ID_DefaultPacing_ContributionImport,  _CL_DefaultPacing_ContributionImport, "DefaultPacing_ContributionImport"); 
                return _DefaultPacing_ContributionImport;
            }
        }

       [ColumnDescriptor] public ExtCore_DescInteger DefaultTransactionPacing_ContactMerge
        {
            get
            {
                if (_DefaultTransactionPacing_ContactMerge == null) _DefaultTransactionPacing_ContactMerge = CreateDescInteger(_ID_DefaultTransactionPacing_ContactMerge,  _CL_DefaultTransactionPacing_ContactMerge, "DefaultTransactionPacing_ContactMerge"); 
                return _DefaultTransactionPacing_ContactMerge;
            }
        }

       [ColumnDescriptor] public ExtCore_DescDateTime SchedulerLastDispatchTime
        {
            get
            {
                if (_SchedulerLastDispatchTime == null) {
                    // Load reads this property to stamp each new row, so its getter creates the
                    // descriptor with LargeDateTime on if it does not exist yet.
                    _SchedulerLastDispatchTime = CreateDescDateTime(_ID_SchedulerLastDispatchTime,  _CL_SchedulerLastDispatchTime, "SchedulerLastDispatchTime"); 
                    _SchedulerLastDispatchTime.LargeDateTime = true;
                } 
                return _SchedulerLastDispatchTime;
            }
        }

       [ColumnDescriptor] public ExtCore_DescString SchedulerLastDispatchComp
        {
            get
            {
                // The last argument gives this string column a size of 255.
                if (_SchedulerLastDispatchComp == null) _SchedulerLastDispatchComp = CreateDescString(_ID_SchedulerLastDispatchComp,  _CL_SchedulerLastDispatchComp, "SchedulerLastDispatchComp", 255); 
                return _SchedulerLastDispatchComp;
            }
        }

//	("FactoryMethods", "End");

        public override void CreateDescriptors()
        {
            //	("FactoryCalls", "Begin");
            //	(_CL, "Begin");
            //	(_CL, "End");
            //	("FactoryCalls", "End");
        }

        //	("Overrides", "Begin");

        //	("Overrides", "End");

        //	("Constraints", "Begin");
        //	("Constraints", "End");


        //	("Virtuals", "Begin");

       [AutoUpdate] protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Public properties come from the default GetProperties(). Fields come from every
            // instance field, public or not, which includes the protected backing fields and the
            // two retired readonly fields.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        /// <summary>
        /// Inserts one row on the caller's connection. SqlInitialize runs first, then only
        /// SchedulerLastDispatchTime gets a value, then SqlInsert. Identity insert is never enabled
        /// here and ControlId is not assigned, unlike CorporationType.Load. Each call issues
        /// another SqlInsert.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            SqlInitialize();

            // DateTime.Now is the machine's local time, not UTC, so the stored value depends on
            // the server's time zone.
            SchedulerLastDispatchTime.Data = DateTime.Now;

            SqlInsert(sqlconn);
        }

//	("Virtuals", "End");

//	("Build", "Begin");

       [AutoUpdate] public override void RegisterTableReferences()
        {}

        /// <summary>
        /// sqldatabase is switched to the license database and "License" is registered before
        /// SqlInitialize runs, so both settings are in place when it is called. TableName is "TB"
        /// plus the six-digit id, so 48189 gives "TB048189". Unlike the type tables, no ViewName is
        /// assigned and TriggersSupplied is false.
        /// </summary>
        public override void SetTableInfo()
        {
            //	("SetTableInfo", "Begin");
            sqldatabase              = context.global.sqldatabaseLicense;
            TableName                = "TB048189";
            TableId                  = 48189;
            DisplayName              = "Control";
            SymbolicName             = "Control";
            TriggersSupplied         = false;
            // Paired with the RegisterDatabase call below: the table is flagged for registered
            // databases only, and "License" is the one name registered here.
            RegisteredDatabasesOnly  = true;
            RegisterDatabase("License");
            //	("SetTableInfo", "End");
            SqlInitialize();
        }

//	("Build", "End");

        #region Virtuals

        #endregion Virtuals

        #region Overrides
        #endregion Overrides
    }
}
