/*
 * Maps the activity table onto a TrlCore_SqlTable subclass with ten columns: four bool flags, two
 * decimal percentages, three strings and an identity integer key. Each column descriptor is
 * created lazily by its property getter and cached in a protected field. FindActivityType reloads
 * the table and scans its rows for a matching ActivityId. Load seeds six named rows through
 * Load_Detail, and SetTableInfo sets the table, view and display names before calling
 * SqlInitialize. The static _StaticData instance is shared by every object of this class.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;
using ExtCore;
using static ExtCore.ExtCore_Format;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_Activity : TrlCore_SqlTable
    {
        // internal primary attributes definition
        public const int    _ID_ActivityAdministrativeFlag = 11384;
        public const int    _ID_ActivityDirectSupportFlag = 11385;
        public const int    _ID_ActivityExemptFlag = 11386;
        public const int    _ID_ActivityFederalPercent = 11387;
        public const int    _ID_ActivityFundraisingFlag = 11388;
        public const int    _ID_ActivityId = 11389;
        public const int    _ID_ActivityName = 11390;
        public const int    _ID_ActivityNonFederalPercent = 11391;
        public const int    _ID_ActivityRatioCode = 11392;
        public const int    _ID_ActivityType = 11393;

        // attribute column names
        public const string _CL_ActivityAdministrativeFlag = "CL011384";
        /// <summary>
        /// Each column name is "CL" plus the matching _ID_ value padded to six digits, so
        /// _ID_ActivityId 11389 pairs with "CL011389". Keep both blocks in step when a column is
        /// added or renumbered.
        /// </summary>
        public const string _CL_ActivityDirectSupportFlag = "CL011385";
        public const string _CL_ActivityExemptFlag = "CL011386";
        public const string _CL_ActivityFederalPercent = "CL011387";
        public const string _CL_ActivityFundraisingFlag = "CL011388";
        public const string _CL_ActivityId = "CL011389";
        public const string _CL_ActivityName = "CL011390";
        public const string _CL_ActivityNonFederalPercent = "CL011391";
        public const string _CL_ActivityRatioCode = "CL011392";
        public const string _CL_ActivityType = "CL011393";

        /// <summary>
        /// Each field stays null until its property is first read. The getter then fills it once
        /// and returns that same object on every later read.
        /// </summary>
        protected ExtCore_DescBool _ActivityAdministrativeFlag;    //Activity Administrative Flag
        protected ExtCore_DescBool _ActivityDirectSupportFlag;    //Activity Direct Support Flag
        protected ExtCore_DescBool _ActivityExemptFlag;    //Activity Exempt Flag
        protected ExtCore_DescDecimal _ActivityFederalPercent;    //Activity Federal Percent
        protected ExtCore_DescBool _ActivityFundraisingFlag;    //Activity Fundraising Flag
        protected ExtCore_DescInteger _ActivityId;    //Activity Id
        protected ExtCore_DescString _ActivityName;    //Activity Name
        protected ExtCore_DescDecimal _ActivityNonFederalPercent;    //Activity Non-Federal Percent
        protected ExtCore_DescString _ActivityRatioCode;    //Activity Ratio Code
        protected ExtCore_DescString _ActivityType;    //Activity Type

        public new TrlCore_Context context
        {
            // Casts the base context to TrlCore_Context. This throws InvalidCastException if the
            // base holds a context of another type.
            get { return (TrlCore_Context) base.context; }
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            // The same static instance is returned for every Activity object, so anything stored
            // in it is shared across all of them.
            get { return _StaticData; }
        }

        // internal list of primary key values (flags that descriptors have been set)
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public TrlCore_SqlTable_Activity(TrlCore_Context context) :
            base (context) { }
        public TrlCore_SqlTable_Activity(TrlCore_Context context, bool flgSelect) :
            base (context, flgSelect) { }
        public TrlCore_SqlTable_Activity(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) :
            base (context, sqldatabase) { }
        public TrlCore_SqlTable_Activity(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
            base (context, sqldatabase, flgSelect) { }

        [ColumnDescriptor]
        public ExtCore_DescBool ActivityAdministrativeFlag
        {
            get
            {
                if (_ActivityAdministrativeFlag == null)
                {
                    // The flag, decimal, string and identity getters below all follow this
                    // pattern: a null check, one factory call with the id, column name and
                    // property name, then the cached field.
                    _ActivityAdministrativeFlag = CreateDescBool(_ID_ActivityAdministrativeFlag, _CL_ActivityAdministrativeFlag, "ActivityAdministrativeFlag");
                }
                return _ActivityAdministrativeFlag;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool ActivityDirectSupportFlag
        {
            get
            {
                if (_ActivityDirectSupportFlag == null)
                {
                    _ActivityDirectSupportFlag = CreateDescBool(_ID_ActivityDirectSupportFlag, _CL_ActivityDirectSupportFlag, "ActivityDirectSupportFlag");
                }
                return _ActivityDirectSupportFlag;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool ActivityExemptFlag
        {
            get
            {
                if (_ActivityExemptFlag == null)
                {
                    _ActivityExemptFlag = CreateDescBool(_ID_ActivityExemptFlag, _CL_ActivityExemptFlag, "ActivityExemptFlag");
                }
                return _ActivityExemptFlag;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool ActivityFundraisingFlag
        {
            get
            {
                if (_ActivityFundraisingFlag == null)
                {
                    _ActivityFundraisingFlag = CreateDescBool(_ID_ActivityFundraisingFlag, _CL_ActivityFundraisingFlag, "ActivityFundraisingFlag");
                }
                return _ActivityFundraisingFlag;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal ActivityFederalPercent
        {
            get
            {
                if (_ActivityFederalPercent == null)
                {
                    _ActivityFederalPercent = CreateDescDecimal(_ID_ActivityFederalPercent, _CL_ActivityFederalPercent, "ActivityFederalPercent", 3);
                }
                return _ActivityFederalPercent;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal ActivityNonFederalPercent
        {
            get
            {
                if (_ActivityNonFederalPercent == null)
                {
                    _ActivityNonFederalPercent = CreateDescDecimal(_ID_ActivityNonFederalPercent, _CL_ActivityNonFederalPercent, "ActivityNonFederalPercent", 3);
                }
                return _ActivityNonFederalPercent;
            }
        }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ActivityId
        {
            get
            {
                if (_ActivityId == null)
                {
                    // This is the only column built by the identity factory and marked
                    // [IdentityKey]. Load_Detail never sets it, and FindActivityType compares
                    // against it.
                    _ActivityId = CreateDescInteger_Identity(_ID_ActivityId, _CL_ActivityId, "ActivityId");
                }
                return _ActivityId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString ActivityName
        {
            get
            {
                if (_ActivityName == null)
                {
                    _ActivityName = CreateDescString(_ID_ActivityName, _CL_ActivityName, "ActivityName", 38);
                }
                return _ActivityName;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString ActivityRatioCode
        {
            get
            {
                if (_ActivityRatioCode == null)
                {
                    _ActivityRatioCode = CreateDescString(_ID_ActivityRatioCode, _CL_ActivityRatioCode, "ActivityRatioCode", 1);
                }
                return _ActivityRatioCode;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString ActivityType
        {
            get
            {
                if (_ActivityType == null)
                {
                    _ActivityType = CreateDescString(_ID_ActivityType, _CL_ActivityType, "ActivityType", 15);
                }
                return _ActivityType;
            }
        }

        /// <summary>
        /// Left empty because the descriptors are created on demand by their getters.
        /// </summary>
        public override void CreateDescriptors()
        {
            // nothing to do here
        }
        /// <summary>
        /// Returns the ActivityName (not the ActivityType) of the first row whose ActivityId equals
        /// intActivityId. For example, asking for id 4 returns that row's name string. It returns
        /// an empty string when nothing matches.
        /// </summary>
        public string FindActivityType(int intActivityId)
        {
            // SqlClear and SqlLoad(null) run on every call, before the scan, so each lookup
            // repeats the load and then walks every row of dtable.
            SqlClear();
            SqlLoad(null);
            for (int x = 0; x < dtable.Rows.Count; x++)
            {
                // Each row is fetched with GetData(x) before ActivityId and ActivityName are read.
                // The loop returns on the first match, so when ids repeat, only the lowest row
                // index counts.
                GetData(x);
                if (ActivityId.Data == intActivityId)
                {
                    return ActivityName.Text;
                }
            }
            // Reached when no row matched, which includes the case where dtable has no rows at
            // all.
            return "";
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // The field query takes public and non-public instance fields but no static ones. That
            // leaves out the constants and _StaticData and keeps the protected descriptor fields.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic));
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Inserts six rows in this order with only ActivityName set. The flags, percentages,
            // ratio code, type and identity id are not assigned here, and unlike the FEC type
            // table no code id is passed.
            Load_Detail(sqlconn, "Admin/Voter Drive");
            Load_Detail(sqlconn, "Administrative Only");
            Load_Detail(sqlconn, "Generic Voter Drive Only");
            Load_Detail(sqlconn, "Direct Fundraising");
            Load_Detail(sqlconn, "Exempt Activity");
            Load_Detail(sqlconn, "Direct Candidate Support");
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, string strName)
        {
            // Called once per row, before the name is assigned, because the same object and
            // descriptors carry all six inserts.
            SqlInitialize();
            ActivityName.Text = strName;
            SqlInsert(sqlconn);
        }

        // create global reference objects in the context
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        // set descriptive information about the table
        public override void SetTableInfo()
        {
            // Follows the same padding rule as the column names: TableId 11383 gives "TB011383".
            TableName = "TB011383";
            TableId = 11383;
            ViewName = "viewActivity";
            DisplayName = "Activity";
            SymbolicName = "Activity";
            TriggersSupplied = true;
            // Placed last, after every table property has been assigned.
            SqlInitialize();
        }

    }

}
