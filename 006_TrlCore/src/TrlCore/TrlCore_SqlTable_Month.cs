using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;
using Microsoft.Win32;


//Definitions
//------------
namespace TrlCore
{
///<summary>
///The TrlCore_Table_Month class defines the database table 'Month'.
///</summary>
    [SqlTable, AutoUpdate]
    public class TrlCore_SqlTable_Month : TrlCore_SqlTable
    {

/// <summary>Column _EndDate of data defined by this table</summary>
        protected ExtCore_DescDateTime _EndDate;
/// <summary>Column _StartDate of data defined by this table</summary>
        protected ExtCore_DescDateTime _StartDate;
/// <summary>Column _HoursAvailable_Personal of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursAvailable_Personal;
/// <summary>Column _HoursAvailable_Surplus of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursAvailable_Surplus;
/// <summary>Column _HoursAvailable_Vacation of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursAvailable_Vacation;
/// <summary>Column _HoursAwarded_Personal of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursAwarded_Personal;
/// <summary>Column _HoursAwarded_Vacation of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursAwarded_Vacation;
/// <summary>Column _HoursLogged of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursLogged;
/// <summary>Column _HoursLogged_Holiday of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursLogged_Holiday;
/// <summary>Column _HoursLogged_Other of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursLogged_Other;
/// <summary>Column _HoursLogged_Personal of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursLogged_Personal;
/// <summary>Column _HoursLogged_Vacation of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursLogged_Vacation;
/// <summary>Column _HoursLogged_Worked of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursLogged_Worked;
/// <summary>Column _HoursLogged_Worked_GaldaLia of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursLogged_Worked_GaldaLia;
/// <summary>Column _HoursLogged_Worked_Midwest of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursLogged_Worked_Midwest;
/// <summary>Column _HoursLogged_Worked_Net of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursLogged_Worked_Net;
/// <summary>Column _HoursRequired of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursRequired;
/// <summary>Column _HoursSurplus of data defined by this table</summary>
        protected ExtCore_DescDecimal _HoursSurplus;
/// <summary>Column _Month of data defined by this table</summary>
        protected ExtCore_DescInteger _Month;
/// <summary>Column _MonthId of data defined by this table</summary>
        protected ExtCore_DescInteger _MonthId;
/// <summary>Column _Year of data defined by this table</summary>
        protected ExtCore_DescInteger _Year;

/// <summary>
/// Constructor of the TrlCore_SqlTable_Month class
/// </summary>
/// <param name="context">The context of the TrlCore database</param>
        public TrlCore_SqlTable_Month(TrlCore_Context context) : base(context)
        { }

/// <summary>
/// Overloaded constructor of the TrlCore_SqlTable_Month class
/// </summary>
/// <param name="context">The context of the TrlCore database</param>
/// <param name="flgSelect">Flag that defines whether or not the statement will execute a select statement on the table and construct the objects</param>
        public TrlCore_SqlTable_Month(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        { }

/// <summary>
/// Overloaded constructor of the TrlCore_SqlTable_Month class
/// </summary>
/// <param name="context">The context of the TrlCore database</param>
/// <param name="sqldatabase">An ExtCore_SqlDatabase that this table works against</param>
        public TrlCore_SqlTable_Month(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        { }

/// <summary>
/// Overloaded constructor of the TrlCore_SqlTable_Month class
/// </summary>
/// <param name="context">The context of the TrlCore database</param>
/// <param name="sqldatabase">An ExtCore_SqlDatabase that this table works against</param>
/// <param name="flgSelect">Flag that defines whether or not the statement will execute a select statement on the table and construct the objects</param>
        public TrlCore_SqlTable_Month(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        { }


///<summary>Gets the value of column EndDate (DescDateTime) defined by this table</summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime EndDate
        {
            get
            {
                // The descriptor is built on first access and kept in the field, so later reads
                // return the same instance. Every column getter below follows this pattern.
                if (_EndDate == null)
                {
                    _EndDate = CreateDescDateTime(_ID_EndDate, _CL_EndDate, "EndDate");
                }
                return _EndDate;
            }
        }

///<summary>Gets the value of column StartDate (DescDateTime) defined by this table</summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime StartDate
        {
            get
            {
                if (_StartDate == null)
                {
                    _StartDate = CreateDescDateTime(_ID_StartDate, _CL_StartDate, "StartDate");
                }
                return _StartDate;
            }
        }

///<summary>Gets the value of column HoursAvailable_Personal (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursAvailable_Personal
        {
            get
            {
                if (_HoursAvailable_Personal == null)
                {
                    // A delegate is passed rather than a string. The SQL therefore comes from
                    // calling GetDerivation_HoursAvailable_Personal, and the voter filter at call
                    // time shapes it.
                    _HoursAvailable_Personal = CreateDescDecimal(_ID_HoursAvailable_Personal, _CL_HoursAvailable_Personal, "HoursAvailable_Personal", 2, this.GetDerivation_HoursAvailable_Personal);
                }
                return _HoursAvailable_Personal;
            }
        }

///<summary>Gets the value of column HoursAvailable_Surplus (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursAvailable_Surplus
        {
            get
            {
                if (_HoursAvailable_Surplus == null)
                {
                    _HoursAvailable_Surplus = CreateDescDecimal(_ID_HoursAvailable_Surplus, _CL_HoursAvailable_Surplus, "HoursAvailable_Surplus", 2, this.GetDerivation_HoursAvailable_Surplus);
                }
                return _HoursAvailable_Surplus;
            }
        }

///<summary>Gets the value of column HoursAvailable_Vacation (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursAvailable_Vacation
        {
            get
            {
                if (_HoursAvailable_Vacation == null)
                {
                    _HoursAvailable_Vacation = CreateDescDecimal(_ID_HoursAvailable_Vacation, _CL_HoursAvailable_Vacation, "HoursAvailable_Vacation", 2, this.GetDerivation_HoursAvailable_Vacation);
                }
                return _HoursAvailable_Vacation;
            }
        }

///<summary>Gets the value of column HoursAwarded_Personal (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursAwarded_Personal
        {
            get
            {
                if (_HoursAwarded_Personal == null)
                {
                    _HoursAwarded_Personal = CreateDescDecimal(_ID_HoursAwarded_Personal, _CL_HoursAwarded_Personal, "HoursAwarded_Personal", 2, this.GetDerivation_HoursAwarded_Personal);
                }
                return _HoursAwarded_Personal;
            }
        }

///<summary>Gets the value of column HoursAwarded_Vacation (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursAwarded_Vacation
        {
            get
            {
                if (_HoursAwarded_Vacation == null)
                {
                    _HoursAwarded_Vacation = CreateDescDecimal(_ID_HoursAwarded_Vacation, _CL_HoursAwarded_Vacation, "HoursAwarded_Vacation", 2, this.GetDerivation_HoursAwarded_Vacation);
                }
                return _HoursAwarded_Vacation;
            }
        }

///<summary>Gets the value of column HoursLogged (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursLogged
        {
            get
            {
                if (_HoursLogged == null)
                {
                    _HoursLogged = CreateDescDecimal(_ID_HoursLogged, _CL_HoursLogged, "HoursLogged", 2, this.GetDerivation_HoursLogged);
                }
                return _HoursLogged;
            }
        }

///<summary>Gets the value of column HoursLogged_Holiday (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursLogged_Holiday
        {
            get
            {
                if (_HoursLogged_Holiday == null)
                {
                    _HoursLogged_Holiday = CreateDescDecimal(_ID_HoursLogged_Holiday, _CL_HoursLogged_Holiday, "HoursLogged_Holiday", 2, this.GetDerivation_HoursLogged_Holiday);
                }
                return _HoursLogged_Holiday;
            }
        }

///<summary>Gets the value of column HoursLogged_Other (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursLogged_Other
        {
            get
            {
                if (_HoursLogged_Other == null)
                {
                    _HoursLogged_Other = CreateDescDecimal(_ID_HoursLogged_Other, _CL_HoursLogged_Other, "HoursLogged_Other", 2, this.GetDerivation_HoursLogged_Other);
                }
                return _HoursLogged_Other;
            }
        }

///<summary>Gets the value of column HoursLogged_Personal (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursLogged_Personal
        {
            get
            {
                if (_HoursLogged_Personal == null)
                {
                    _HoursLogged_Personal = CreateDescDecimal(_ID_HoursLogged_Personal, _CL_HoursLogged_Personal, "HoursLogged_Personal", 2, this.GetDerivation_HoursLogged_Personal);
                }
                return _HoursLogged_Personal;
            }
        }

///<summary>Gets the value of column HoursLogged_Vacation (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursLogged_Vacation
        {
            get
            {
                if (_HoursLogged_Vacation == null)
                {
                    _HoursLogged_Vacation = CreateDescDecimal(_ID_HoursLogged_Vacation, _CL_HoursLogged_Vacation, "HoursLogged_Vacation", 2, this.GetDerivation_HoursLogged_Vacation);
                }
                return _HoursLogged_Vacation;
            }
        }

///<summary>Gets the value of column HoursLogged_Worked (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursLogged_Worked
        {
            get
            {
                if (_HoursLogged_Worked == null)
                {
                    _HoursLogged_Worked = CreateDescDecimal(_ID_HoursLogged_Worked, _CL_HoursLogged_Worked, "HoursLogged_Worked", 2, this.GetDerivation_HoursLogged_Worked);
                }
                return _HoursLogged_Worked;
            }
        }

///<summary>Gets the value of column HoursLogged_Worked_GaldaLia (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursLogged_Worked_GaldaLia
        {
            get
            {
                if (_HoursLogged_Worked_GaldaLia == null)
                {
                    _HoursLogged_Worked_GaldaLia = CreateDescDecimal(_ID_HoursLogged_Worked_GaldaLia, _CL_HoursLogged_Worked_GaldaLia, "HoursLogged_Worked_GaldaLia", 2, this.GetDerivation_HoursLogged_Worked_GaldaLia);
                }
                return _HoursLogged_Worked_GaldaLia;
            }
        }

///<summary>Gets the value of column HoursLogged_Worked_Midwest (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursLogged_Worked_Midwest
        {
            get
            {
                if (_HoursLogged_Worked_Midwest == null)
                {
                    _HoursLogged_Worked_Midwest = CreateDescDecimal(_ID_HoursLogged_Worked_Midwest, _CL_HoursLogged_Worked_Midwest, "HoursLogged_Worked_Midwest", 2, this.GetDerivation_HoursLogged_Worked_Midwest);
                }
                return _HoursLogged_Worked_Midwest;
            }
        }

///<summary>Gets the value of column HoursLogged_Worked_Net (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursLogged_Worked_Net
        {
            get
            {
                if (_HoursLogged_Worked_Net == null)
                {
                    _HoursLogged_Worked_Net = CreateDescDecimal(_ID_HoursLogged_Worked_Net, _CL_HoursLogged_Worked_Net, "HoursLogged_Worked_Net", 2, this.GetDerivation_HoursLogged_Worked_Net);
                }
                return _HoursLogged_Worked_Net;
            }
        }

///<summary>Gets the value of column HoursRequired (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursRequired
        {
            get
            {
                if (_HoursRequired == null)
                {
                    _HoursRequired = CreateDescDecimal(_ID_HoursRequired, _CL_HoursRequired, "HoursRequired", 2, this.GetDerivation_HoursRequired);
                }
                return _HoursRequired;
            }
        }

///<summary>Gets the value of column HoursSurplus (DescDecimal) defined by this table</summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HoursSurplus
        {
            get
            {
                if (_HoursSurplus == null)
                {
                    _HoursSurplus = CreateDescDecimal(_ID_HoursSurplus, _CL_HoursSurplus, "HoursSurplus", 2, this.GetDerivation_HoursSurplus);
                }
                return _HoursSurplus;
            }
        }

///<summary>Gets the value of column Month (DescInteger) defined by this table</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger Month
        {
            get
            {
                if (_Month == null)
                {
                    _Month = CreateDescInteger(_ID_Month, _CL_Month, "Month");
                    // The size is set inside the null check, so it is applied once to the cached
                    // descriptor.
                    _Month.Size = 1;
                }
                return _Month;
            }
        }

///<summary>Gets the value of column MonthId (DescInteger) defined by this table</summary>
        [IdentityKey, ColumnDescriptor]
        public ExtCore_DescInteger MonthId
        {
            get
            {
                if (_MonthId == null)
                {
                    // The identity variant matches the IdentityKey attribute on this property.
                    _MonthId = CreateDescInteger_Identity(_ID_MonthId, _CL_MonthId, "MonthId");
                }
                return _MonthId;
            }
        }

///<summary>Gets the value of column Year (DescInteger) defined by this table</summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger Year
        {
            get
            {
                if (_Year == null)
                {
                    _Year = CreateDescInteger(_ID_Year, _CL_Year, "Year");
                    // As with Month, the size is set only when the descriptor is first created.
                    _Year.Size = 2;
                }
                return _Year;
            }
        }

        /// <summary>
        /// The default of 0 leaves every derivation summed over all voters. Any other value adds a
        /// VoterId equality to each subquery. The field is read whenever a GetDerivation_ method
        /// runs, so it must be set before the SQL text is built.
        /// </summary>
        public int FilterByVoterId;

        /// <summary>
        /// It is static, so every instance of this table class shares one StaticData object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>Id for column EndDate</summary>
        public const int _ID_EndDate = 49583;

        /// <summary>Id for column HoursAvailable_Personal</summary>
        public const int _ID_HoursAvailable_Personal = 49642;

        /// <summary>Id for column HoursAvailable_Surplus</summary>
        public const int _ID_HoursAvailable_Surplus = 53861;

        /// <summary>Id for column HoursAvailable_Vacation</summary>
        public const int _ID_HoursAvailable_Vacation = 49643;

        /// <summary>Id for column HoursAwarded_Personal</summary>
        public const int _ID_HoursAwarded_Personal = 49640;

        /// <summary>Id for column HoursAwarded_Vacation</summary>
        public const int _ID_HoursAwarded_Vacation = 49641;

        /// <summary>Id for column HoursLogged</summary>
        public const int _ID_HoursLogged = 49620;

        /// <summary>Id for column HoursLogged_Holiday</summary>
        public const int _ID_HoursLogged_Holiday = 49599;

        /// <summary>Id for column HoursLogged_Other</summary>
        public const int _ID_HoursLogged_Other = 49608;

        /// <summary>Id for column HoursLogged_Personal</summary>
        public const int _ID_HoursLogged_Personal = 49600;

        /// <summary>Id for column HoursLogged_Vacation</summary>
        public const int _ID_HoursLogged_Vacation = 49598;

        /// <summary>Id for column HoursLogged_Worked</summary>
        public const int _ID_HoursLogged_Worked = 49597;

        /// <summary>Id for column HoursLogged_Worked_GaldaLia</summary>
        public const int _ID_HoursLogged_Worked_GaldaLia = 49737;

        /// <summary>Id for column HoursLogged_Worked_Midwest</summary>
        public const int _ID_HoursLogged_Worked_Midwest = 49738;

        /// <summary>Id for column HoursLogged_Worked_Net</summary>
        public const int _ID_HoursLogged_Worked_Net = 49739;

        /// <summary>Id for column HoursRequired</summary>
        public const int _ID_HoursRequired = 53862;

        /// <summary>Id for column HoursSurplus</summary>
        public const int _ID_HoursSurplus = 53863;

        /// <summary>Id for column Month</summary>
        public const int _ID_Month = 49610;

        /// <summary>Id for column MonthId</summary>
        public const int _ID_MonthId = 49584;

        /// <summary>Id for column StartDate</summary>
        public const int _ID_StartDate = 49582;

        /// <summary>Id for column Year</summary>
        public const int _ID_Year = 49585;


        /// <summary>CUID for column EndDate</summary>
        public const string _CL_EndDate = "CL049583";

        /// <summary>CUID for column HoursAvailable_Personal</summary>
        public const string _CL_HoursAvailable_Personal = "CL049642";

        /// <summary>CUID for column HoursAvailable_Surplus</summary>
        public const string _CL_HoursAvailable_Surplus = "CL053861";

        /// <summary>CUID for column HoursAvailable_Vacation</summary>
        public const string _CL_HoursAvailable_Vacation = "CL049643";

        /// <summary>CUID for column HoursAwarded_Personal</summary>
        public const string _CL_HoursAwarded_Personal = "CL049640";

        /// <summary>CUID for column HoursAwarded_Vacation</summary>
        public const string _CL_HoursAwarded_Vacation = "CL049641";

        /// <summary>CUID for column HoursLogged</summary>
        public const string _CL_HoursLogged = "CL049620";

        /// <summary>CUID for column HoursLogged_Holiday</summary>
        public const string _CL_HoursLogged_Holiday = "CL049599";

        /// <summary>CUID for column HoursLogged_Other</summary>
        public const string _CL_HoursLogged_Other = "CL049608";

        /// <summary>CUID for column HoursLogged_Personal</summary>
        public const string _CL_HoursLogged_Personal = "CL049600";

        /// <summary>CUID for column HoursLogged_Vacation</summary>
        public const string _CL_HoursLogged_Vacation = "CL049598";

        /// <summary>CUID for column HoursLogged_Worked</summary>
        public const string _CL_HoursLogged_Worked = "CL049597";

        /// <summary>CUID for column HoursLogged_Worked_GaldaLia</summary>
        public const string _CL_HoursLogged_Worked_GaldaLia = "CL049737";

        /// <summary>CUID for column HoursLogged_Worked_Midwest</summary>
        public const string _CL_HoursLogged_Worked_Midwest = "CL049738";

        /// <summary>CUID for column HoursLogged_Worked_Net</summary>
        public const string _CL_HoursLogged_Worked_Net = "CL049739";

        /// <summary>CUID for column HoursRequired</summary>
        public const string _CL_HoursRequired = "CL053862";

        /// <summary>CUID for column HoursSurplus</summary>
        public const string _CL_HoursSurplus = "CL053863";

        /// <summary>CUID for column Month</summary>
        public const string _CL_Month = "CL049610";

        /// <summary>CUID for column MonthId</summary>
        public const string _CL_MonthId = "CL049584";

        /// <summary>CUID for column StartDate</summary>
        public const string _CL_StartDate = "CL049582";

        /// <summary>CUID for column Year</summary>
        public const string _CL_Year = "CL049585";

/// <summary>
/// Creates non-shared descriptors/members of the Month.cs file
/// </summary>
        public override void CreateDescriptors()
        {
        }

        /// <summary>
        /// Gets the context for this table object
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }

/// <summary>
/// Gets the instance of the TrlCore_SqlTableData configured for this table
/// </summary>
        #pragma warning disable CS0109
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        #pragma warning restore CS0109

/// <summary>
/// Defines constraints for the table
/// </summary>
        public override void DefineConstraints()
        {
            // Year and Month together are unique, so each calendar month has at most one row.
            // StartDate and EndDate are not part of this key.
            DefineConstraint_Unique(this.Year, this.Month);
        }

#region Derivations

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursAvailable_Personal()
        {
          string sHoursExpected = "";
          string sHoursUsed = "";
          string stbTL="";

          // These table objects only supply column names and the FROM clause for the SQL text
          // built below.
          TrlCore_SqlTable_TimeAward tblTA = new TrlCore_SqlTable_TimeAward(context);
          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

      //Calculate EXPECTED hours available
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTA.Date, "<=", EndDate);
          // The award side and the log side must use the same time type id. Here it is 49552,
          // which is also used by HoursAwarded_Personal and HoursLogged_Personal. If they differ,
          // the balance subtracts unrelated hours.
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTA.TimeTypeId, "=", 49552);
          // The filter is added only for a nonzero id, so 0 cannot be used to select a voter whose
          // id is 0.
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTA.VoterId, "=", FilterByVoterId);
          }
          sHoursExpected = "(ISNULL((SELECT SUM (" + tblTA.Hours.SqlColName + ") " + tblTA.GetSql_FromClause() + " WHERE " + stbTL + "),0.0))";
          
      //Calculate USED hours available
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, "<=", EndDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.TimeTypeId, "=", 49552);
          // The voter filter must be applied on both sides. If only one side had it, one voter's
          // usage would be subtracted from everyone's awards.
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          sHoursUsed = "(ISNULL((SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + "),0.0))";
          // This is a running balance, not a monthly one. It takes awards and logs of one time
          // type dated on or before EndDate, with no lower bound. ISNULL turns a side with no rows
          // into 0. The result goes negative when more is logged than awarded. Example: 80 awarded
          // and 24 logged through EndDate gives 56.
          return "(" + sHoursExpected + " - " + sHoursUsed + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursAvailable_Surplus()
        {
          string sHoursExpected = "";
          string sHoursUsed = "";
          string stbTL="";
          TrlCore_SqlTable_TimeRequirement tblTR;

          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

      //Calculate EXPECTED hours available
          tblTR = new TrlCore_SqlTable_TimeRequirement(context);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, "<=", EndDate);
          // These three exclusions repeat those in GetDerivation_HoursLogged and
          // GetDerivation_HoursLogged_Worked_Net. If one list changes and the others do not, this
          // running balance stops matching the sum of the monthly HoursSurplus values.
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.ProjectId, "<>", 2);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.ProjectId, "<>", 17);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.ProjectId, "<>", 3);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          sHoursExpected = "(ISNULL((SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + "),0.0))";
          
      //Calculate USED hours available
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTR.Date, "<=", EndDate);
          // The required side takes the same voter filter as the logged side, so the running
          // surplus stays per voter.
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTR.VoterId, "=", FilterByVoterId);
          }
          sHoursUsed = "(ISNULL((SELECT SUM (" + tblTR.Hours.SqlColName + ") " + tblTR.GetSql_FromClause() + " WHERE " + stbTL + "),0.0))";
          // Neither sum has a StartDate bound, so this is a running balance up to EndDate and not
          // a monthly figure. The first sum is logged hours outside projects 2, 17 and 3 of every
          // time type. The second is all required hours. Example: 1000 logged and 960 required
          // through EndDate gives 40. ISNULL on each side lets the result still compute when one
          // side has no rows.
          return "(" + sHoursExpected + " - " + sHoursUsed + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursAvailable_Vacation()
        {
          string sHoursExpected = "";
          string sHoursUsed = "";
          string stbTL="";

          TrlCore_SqlTable_TimeAward tblTA = new TrlCore_SqlTable_TimeAward(context);
          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

      //Calculate EXPECTED hours available
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTA.Date, "<=", EndDate);
          // 49551 must match the id on the log side and the id in HoursAwarded_Vacation and
          // HoursLogged_Vacation. Otherwise the available, awarded and logged vacation columns no
          // longer describe the same hours.
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTA.TimeTypeId, "=", 49551);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTA.VoterId, "=", FilterByVoterId);
          }
          sHoursExpected = "(ISNULL((SELECT SUM (" + tblTA.Hours.SqlColName + ") " + tblTA.GetSql_FromClause() + " WHERE " + stbTL + "),0.0))";
          
      //Calculate USED hours available
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, "<=", EndDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.TimeTypeId, "=", 49551);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          sHoursUsed = "(ISNULL((SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + "),0.0))";
          return "(" + sHoursExpected + " - " + sHoursUsed + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursAwarded_Personal()
        {
          string stbTA = "";

          TrlCore_SqlTable_TimeAward tblTA = new TrlCore_SqlTable_TimeAward(context);

          // The award window is inclusive on both ends, like the log derivations.
          stbTA = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTA.Date, ">=", StartDate);
          stbTA = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTA, tblTA.Date, "<=", EndDate);
          stbTA = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTA, tblTA.TimeTypeId, "=", 49552);
          if (FilterByVoterId != 0) {
            stbTA = ExtCore_SqlTable.StringFromRelationAnd(context, stbTA, tblTA.VoterId, "=", FilterByVoterId);
          }
          // SUM over no rows is NULL in SQL, so a month with no matching awards shows NULL rather
          // than 0. Callers that add or compare this column must allow for that.
          return "(SELECT SUM (" + tblTA.Hours.SqlColName + ") " + tblTA.GetSql_FromClause() + " WHERE " + stbTA + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursAwarded_Vacation()
        {
          string stbTA="";

          TrlCore_SqlTable_TimeAward tblTA = new TrlCore_SqlTable_TimeAward(context);

          stbTA = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTA.Date, ">=", StartDate);
          stbTA = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTA, tblTA.Date, "<=", EndDate);
          stbTA = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTA, tblTA.TimeTypeId, "=", 49551);
          if (FilterByVoterId != 0) {
            stbTA = ExtCore_SqlTable.StringFromRelationAnd(context, stbTA, tblTA.VoterId, "=", FilterByVoterId);
          }
          return "(SELECT SUM (" + tblTA.Hours.SqlColName + ") " + tblTA.GetSql_FromClause() + " WHERE " + stbTA + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursLogged()
        {
          string stbTL="";

          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

          // Both date bounds are inclusive, so a log dated exactly on StartDate or EndDate counts
          // in this month. Two months that share a boundary date would both count rows on that
          // date.
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, ">=", StartDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.Date, "<=", EndDate);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.ProjectId, "<>", 2);
          stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.ProjectId, "<>", 17);
          stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.ProjectId, "<>", 3);
          // There is no TimeTypeId filter, so logged hours of every type in the month count,
          // except projects 2, 17 and 3. No ISNULL is applied, so a month with no matching rows
          // yields NULL.
          return "(SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursLogged_Holiday()
        {
          string stbTL="";

          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, ">=", StartDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.Date, "<=", EndDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.TimeTypeId, "=", 49550);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          return "(SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursLogged_Other()
        {
          string stbTL="";

          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, ">=", StartDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.Date, "<=", EndDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.TimeTypeId, "=", 49553);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          return "(SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursLogged_Personal()
        {
          string stbTL="";

          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, ">=", StartDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.Date, "<=", EndDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.TimeTypeId, "=", 49552);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          return "(SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursLogged_Vacation()
        {
          string stbTL="";

          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, ">=", StartDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.Date, "<=", EndDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.TimeTypeId, "=", 49551);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          return "(SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursLogged_Worked()
        {
          string stbTL="";

          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, ">=", StartDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.Date, "<=", EndDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.TimeTypeId, "=", 49549);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          return "(SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursLogged_Worked_GaldaLia()
        {
          string stbTL="";

          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, ">=", StartDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.Date, "<=", EndDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.TimeTypeId, "=", 49549);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          // This column, Midwest and Net split worked hours by project: project 3 here, projects 2
          // and 17 in Midwest, and everything else in Net. For rows with a non-NULL ProjectId the
          // three add up to HoursLogged_Worked. Example: 100 worked splits into 30 on project 3,
          // 50 on 2 or 17, and 20 elsewhere.
          stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.ProjectId, "=", 3);
          return "(SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursLogged_Worked_Midwest()
        {
          string stbTL="";

          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, ">=", StartDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.Date, "<=", EndDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.TimeTypeId, "=", 49549);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          // The list holds the projects that the other worked derivations exclude one by one.
          var lstProjectIds = new List<int>() { 2, 17 };
          // This appends an IN test on ProjectId against 2 and 17. Those are the two projects that
          // the Net and HoursLogged derivations exclude with <>.
          stbTL = ExtCore_SqlTable.StringFromInAnd(context, stbTL, tblTL.ProjectId, lstProjectIds);
          return "(SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursLogged_Worked_Net()
        {
          string stbTL="";

          TrlCore_SqlTable_TimeLog tblTL = new TrlCore_SqlTable_TimeLog(context);

          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTL.Date, ">=", StartDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.Date, "<=", EndDate);
          stbTL = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.TimeTypeId, "=", 49549);
          if (FilterByVoterId != 0) {
            stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.VoterId, "=", FilterByVoterId);
          }
          // In SQL, a row whose ProjectId is NULL fails every <> test. Such rows are left out here
          // and out of GaldaLia and Midwest too, yet they still count in HoursLogged_Worked.
          stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.ProjectId, "<>", 2);
          stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.ProjectId, "<>", 17);
          stbTL = ExtCore_SqlTable.StringFromRelationAnd(context, stbTL, tblTL.ProjectId, "<>", 3);
          return "(SELECT SUM (" + tblTL.Hours.SqlColName + ") " + tblTL.GetSql_FromClause() + " WHERE " + stbTL + ")";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursRequired()
        {
          string stbTR="";

          TrlCore_SqlTable_TimeRequirement tblTR = new TrlCore_SqlTable_TimeRequirement(context);

          // This uses the same inclusive window as the logged columns, so HoursSurplus compares
          // hours over identical dates.
          stbTR = ExtCore.ExtCore_SqlTable.StringFromRelation(context, tblTR.Date, ">=", StartDate);
          stbTR = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, stbTR, tblTR.Date, "<=", EndDate);
          if (FilterByVoterId != 0) {
            stbTR = ExtCore_SqlTable.StringFromRelationAnd(context, stbTR, tblTR.VoterId, "=", FilterByVoterId);
          }
          // ISNULL makes a month with no requirement rows read 0, so HoursSurplus never receives
          // NULL from this side.
          return "(ISNULL ((SELECT SUM (" + tblTR.Hours.SqlColName + ") " + tblTR.GetSql_FromClause() + " WHERE " + stbTR + "),0.0))";
        }

/// <summary>
/// Custom Script member that cannot be automatically upgraded
/// </summary>
        public string GetDerivation_HoursSurplus()
        {
          // Both full subqueries are pasted in, so the surplus uses the same project exclusions
          // and voter filter as HoursLogged and HoursRequired. HoursRequired is wrapped in ISNULL
          // and HoursLogged is not. SQL SUM over no rows is NULL, so a month with no matching log
          // rows makes this difference NULL, not minus the requirement. Example: 168 logged minus
          // 160 required gives 8.
          return "(" + GetDerivation_HoursLogged() + " - " + GetDerivation_HoursRequired() + ")";
        }
#endregion Derivations

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        { return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)); }


        [AutoUpdate]
        public override void RegisterTableReferences() {}

/// <summary>
/// Sets computed properties of the TrlCore_SqlTable_Month class instance
/// </summary>
        public override void SetTableInfo()
        {
            // The table name carries the same number as TableId.
            TableName = "TB049570";
            TableId = 49570;
            ViewName = "viewMonth";
            DisplayName = "Month";
            SymbolicName = "Month";
            TriggersSupplied = true;
            TableBuildType = 45808;
            SkipExport = true;
            // This is called last, so the name, id and view name above are already assigned when
            // it runs.
            SqlInitialize();
        }

/// <summary>
/// Upgrades the contents of the TrlCore_SqlTable_Month instance
/// </summary>
        public override void UpgradeContents()
        {
            UpgradeContents_FromLicense();
        }
    } //End of class TrlCore_SqlTable_Month

} //End of namespace TrlCore
