namespace TrlCore
{
    using System;
    using System.Data.SqlClient;

    using ExtCore;

    [ExtCore.AutoUpdateAttribute]
    [ExtCore.SqlTableAttribute()]
    public class TrlCore_SqlTable_Year : TrlCore_SqlTable
    {
        public TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }

        // SqlTable  Identification
        private readonly static ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        // Descriptor Property Identifications
        public const int _ID_Generated = 49614;
        public const int _ID_Year = 49588;

        // Descriptor Column Links
        public const string _CL_Generated = "CL049614";
        public const string _CL_Year = "CL049588";

        // Descriptor Definitions
        protected ExtCore_DescBool _Generated = null;
        protected ExtCore_DescInteger _Year = null;

        [ExtCore.ColumnDescriptorAttribute()]
        public ExtCore_DescBool Generated
        {
            get
            {
                if (_Generated == null)
                {
                    _Generated = CreateDescBool(_ID_Generated, _CL_Generated, "Generated");
                }
                return (_Generated);
            }
        }

        [ExtCore.IdentityKeyAttribute()]
        [ExtCore.ColumnDescriptorAttribute()]
        public ExtCore_DescInteger Year
        {
            get
            {
                if (_Year == null)
                {
                    _Year = CreateDescInteger_Identity(_ID_Year, _CL_Year, "Year");
                    _Year.RegisterLink();
                }
                return (_Year);
            }
        }

        public TrlCore_SqlTable_Year(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_Year(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_Year(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_Year(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        public static void CreateDates(
            TrlCore_Context context,
            ExtCore_SqlConn sqlconn,
            int intYear,
            int intMonth,
            int intMonthId,
            ref int intDayOfYear)
        {
            int intDay;
            int intLastDay;

            TrlCore_SqlTable_Date tbDate = new TrlCore_SqlTable_Date(context);
            tbDate.SelectAll();

            TrlCore_SqlTable_Week tbWeek = new TrlCore_SqlTable_Week(context);
            tbWeek.SelectColumn(tbWeek.WeekId);

            intLastDay = DateTime.DaysInMonth(intYear, intMonth);
            for (intDay = 1; intDay <= intLastDay; intDay++)
            {
                intDayOfYear = intDayOfYear + 1;

                tbDate.SqlInitialize();
                tbDate.Year.Data = intYear;
                tbDate.Month.Data = intMonth;
                tbDate.Day.Data = intDay;
                tbDate.MonthId.Data = intMonthId;
                tbDate.Date.Data = new DateTime(intYear, intMonth, intDay);
                tbDate.DayOfYear.Data = intDayOfYear;
                tbDate.DayOfWeek.Data = ((int)tbDate.Date.Data.DayOfWeek) + 1;

                DateTime dtFirstDayOfWeek = ExtCore_DateTime.GetFirstDayOfWeek(context, tbDate.Date.Data);
                tbWeek.AltWhere(tbWeek.StartDate, "=", dtFirstDayOfWeek);
                tbWeek.SqlRead(sqlconn);
                tbDate.WeekId.Data = tbWeek.WeekId.Data;

                tbDate.SqlInsert(sqlconn);
            }
        }

        public override void CreateDescriptors()
        {
        }

        public static void CreateMonths(
            TrlCore_Context context,
            ExtCore_SqlConn sqlconn,
            int intYear)
        {
            int intMonth;
            int intDayOfYear = 0;

            TrlCore_SqlTable_Month tbMonth = new TrlCore_SqlTable_Month(context);
            tbMonth.SelectAll();

            for (intMonth = 1; intMonth <= 12; intMonth++)
            {
                tbMonth.SqlInitialize();
                tbMonth.Year.Data = intYear;
                tbMonth.Month.Data = intMonth;
                tbMonth.StartDate.Data = new DateTime(intYear, intMonth, 1);
                tbMonth.EndDate.Data = new DateTime(intYear, intMonth, DateTime.DaysInMonth(intYear, intMonth));
                tbMonth.SqlInsert(sqlconn);

                CreateDates(context, sqlconn, intYear, intMonth, tbMonth.MonthId.Data, ref intDayOfYear);
            }
        }

        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_Year(this);
            }
        }

        public static void CreateWeeks(
            TrlCore_Context context,
            ExtCore_SqlConn sqlconn,
            int intYear)
        {
            int intDaysInYear = 0;
            int intMonth;
            int intDayOfWeek;
            int intWeekNbr = 0;
            DateTime dtCur;
            DateTime dtWk;

            TrlCore_SqlTable_Week tbWeek = new TrlCore_SqlTable_Week(context);
            tbWeek.SelectColumn(tbWeek.WeekId);
            tbWeek.SelectColumn(tbWeek.Year);
            tbWeek.SelectColumn(tbWeek.StartDate);
            tbWeek.SelectColumn(tbWeek.EndDate);
            tbWeek.SelectColumn(tbWeek.WeekOfYear);

            dtCur = new DateTime(intYear, 1, 1);
            if (dtCur.DayOfWeek != DayOfWeek.Sunday)
            {
                dtWk = ExtCore_DateTime.GetFirstDayOfWeek(context, dtCur);
                tbWeek.AltWhere(tbWeek.StartDate, "=", dtWk);

                if (tbWeek.SqlReadConditional(sqlconn) != 0)
                {
                    tbWeek.SqlInitialize();
                    tbWeek.Year.Data = dtWk.Year;
                    tbWeek.StartDate.Data = dtWk;
                    tbWeek.EndDate.Data = dtWk.AddDays(6);
                    tbWeek.SqlInsert(sqlconn);
                }

                Console.WriteLine(ExtCore_Debug.GetSourceLoc("CreateWeeks", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Year.CS", 164));
            }

            for (intMonth = 1; intMonth <= 12; intMonth++)
            {
                intDaysInYear = intDaysInYear + DateTime.DaysInMonth(intYear, intMonth);
            }

            for (intDayOfWeek = 1; intDayOfWeek <= 7; intDayOfWeek++)
            {
                dtCur = new DateTime(intYear, 1, intDayOfWeek);
                if (dtCur.DayOfWeek == DayOfWeek.Sunday) break;
            }

            if (intDayOfWeek > 7)
            {
                ExtCore_Exception exCoreEx = new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Year.CS", "CreateWeeks", 182);
                throw exCoreEx;
            }

            for (; intDayOfWeek <= intDaysInYear; intDayOfWeek += 7)
            {
                intWeekNbr++;
                dtWk = ExtCore_DateTime.GetDateFromDayOfYear(context, intYear, intDayOfWeek);
                tbWeek.AltWhere(tbWeek.StartDate, "=", dtWk);
                if (tbWeek.SqlReadConditional(sqlconn) == 0)
                {
                    tbWeek.WeekOfYear.Data = intWeekNbr;
                    tbWeek.SqlUpdate(sqlconn, tbWeek.WeekId.Data);
                }
                else
                {
                    tbWeek.SqlInitialize();
                    tbWeek.Year.Data = intYear;
                    tbWeek.StartDate.Data = dtWk;
                    tbWeek.EndDate.Data = dtWk.AddDays(6);
                    tbWeek.WeekOfYear.Data = intWeekNbr;
                    tbWeek.SqlInsert(sqlconn);
                }
            }
        }

        public static void CreateYear(
            TrlCore_Context context,
            ExtCore_SqlConn sqlconn,
            int intYear)
        {
            CreateWeeks(context, sqlconn, intYear);
            CreateMonths(context, sqlconn, intYear);
        }

        public override void DefineConstraints()
        {
        }

        [ExtCore.AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) 
            GetReflectionInfo() => 
                ( GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            SetIdentityInsert(sqlconn, true);
            try
            {
                for (int intYear = 1900; intYear <= 2099; intYear++)
                {
                    Load_Detail(sqlconn, intYear);
                }
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intYear)
        {
            SqlInitialize();
            this.Year.Data = intYear;
            SqlInsert(sqlconn);
        }

        [ExtCore.AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            TableName = "TB049571";
            TableId = 49571;
            ViewName = "viewYear";
            DisplayName = "Year";
            SymbolicName = "Year";
            TriggersSupplied = true;
            TableBuildType = 45808;
            SkipExport = true;
            SqlInitialize();
        }

        public override void UpgradeContents()
        {
            UpgradeContents_FromLicense();
        }
    }
}
