/*
 * Adds election-period fields and a database-name qualifier to the shared SQL table base class.
 * Derived tables must supply SetTableInfo. CompleteFieldInitialization copies the election ID and
 * period bounds from the context's global settings into instance fields. The date helpers build
 * calendar boundaries from those fields or from the current clock. GetDBQualifier chooses a
 * bracketed prefix by checking which global database object this table is bound to. SetDatabase
 * keeps the typed database reference in step with the base class, except on the Extract platform.
 */
using ExtCore;
using System;
using System.Data.SqlClient;

namespace TrlCore
{
    public abstract class TrlCore_SqlTable : ExtCore_SqlTable
    {
        #region DOMAIN-SPECIFIC FIELD DECLARATIONS
        /// <summary>
        /// These three are filled by CompleteFieldInitialization. Until that runs they hold default
        /// values.
        /// </summary>
        public int intElectionID;
        public DateTime datetimePeriodEnd;
        public DateTime datetimePeriodStart;

        public const string _CL_IdentityKey = "CL053032";

        public abstract override void SetTableInfo();

        /// <summary>
        /// Casts the base context to the project type. It throws if the table was built with some
        /// other context type.
        /// </summary>
        public TrlCore_Context context => (TrlCore_Context)base.context;
        /// <summary>
        /// Uses only the year of datetimePeriodStart, so it depends on CompleteFieldInitialization
        /// having run first.
        /// </summary>
        public DateTime datetimePeriodStartOfYear => new DateTime(datetimePeriodStart.Year, 1, 1); // Jan 1 of period start year
        /// <summary>
        /// Rebuilds the current date at midnight, which drops the time of day so date-only
        /// comparisons behave.
        /// </summary>
        public DateTime datetimeToday => new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day); // today
        /// <summary>
        /// This and the next three boundaries come from the system clock, not from the election
        /// period fields.
        /// </summary>
        public DateTime datetimePeriodStartOfLastYear => new DateTime(DateTime.Now.Year - 1, 1, 1); // Jan 1 of last year
        public DateTime datetimePeriodEndOfLastYear => new DateTime(DateTime.Now.Year - 1, 12, 31); // Dec 31 of last year
        public DateTime datetimePeriodStartOfThisYear => new DateTime(DateTime.Now.Year, 1, 1); // Jan 1 of this year
        public DateTime datetimePeriodEndOfThisYear => new DateTime(DateTime.Now.Year, 12, 31); // Dec 31 of this year
        #endregion //DOMAIN-SPECIFIC

        /// <summary>
        /// The getter casts the base reference to the project type, and the setter stores the value
        /// straight into the base class.
        /// </summary>
        public TrlCore_SqlDatabase sqldatabase { 
            get { return (TrlCore_SqlDatabase)base.sqldatabase; }
            set { base.sqldatabase = value; }
        }

        // Constructors
        public TrlCore_SqlTable() : base() { }
        public TrlCore_SqlTable(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        #region DOMAIN-SPECIFIC METHODS
        // CompleteFieldInitialization
        public override void CompleteFieldInitialization()
        {
            // Copies these values from context.global, so every table initialised under one
            // context shares the same period and election.
            datetimePeriodEnd = context.global.datetimePeriodEnd;
            datetimePeriodStart = context.global.datetimePeriodStart;
            intElectionID = context.global.intElectionID;
        }

        // GetDBQualifier
        public override string GetDBQualifier()
        {
            string DBQualifier;
            // ReferenceEquals compares object identity. A database object with identical settings
            // but a separate instance falls through to the default branch.
            if (ReferenceEquals(base.sqldatabase, context.global.sqldatabasePrimary))
            {
                // The primary database gets an empty qualifier, so its names stay unqualified.
                DBQualifier = "";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAAlaska))
            {
                DBQualifier = "[TB Alaska]";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAArkansas))
            {
                DBQualifier = "[TB Arkansas]";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAColorado))
            {
                DBQualifier = "[TB Colorado] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSADC))
            {
                DBQualifier = "[TB Washington D.C.] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAFlorida))
            {
                DBQualifier = "[TB Florida] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAIdaho))
            {
                DBQualifier = "[TB Idaho] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAIndiana))
            {
                DBQualifier = "[TB Indiana] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSALouisiana))
            {
                DBQualifier = "[TB Louisiana] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAMichigan))
            {
                DBQualifier = "[TB Michigan] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAMinnesota))
            {
                DBQualifier = "[TB Minnesota] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAMississippi))
            {
                DBQualifier = "[TB Mississippi] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAMissouri))
            {
                DBQualifier = "[TB Missouri] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSANewJersey))
            {
                DBQualifier = "[TB New Jersey]";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSANorthCarolina))
            {
                DBQualifier = "[TB North Carolina]";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSANewYork))
            {
                DBQualifier = "[TB New York]";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAOklahoma))
            {
                DBQualifier = "[TB Oklahoma] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAOhio))
            {
                DBQualifier = "[TB Ohio] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSARhodeIsland))
            {
                DBQualifier = "[TB Rhode Island] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAVermont))
            {
                DBQualifier = "[TB Vermont] ";
            }
            else if (ReferenceEquals(base.sqldatabase, context.global.sqldatabaseUSAWashington))
            {
                DBQualifier = "[TB Washington] ";
            }
            else
            {
                // Any database not listed above gets its ShortName in brackets. This reads the
                // typed sqldatabase property, which casts base.sqldatabase.
                DBQualifier = "[" + sqldatabase.ShortName + "] ";
            }
            return DBQualifier;
        }

        // SetDatabase
        public override void SetDatabase(ExtCore_Database database)
        {
            // Set database for this table
            base.SetDatabase(database);

            // Set sqldatabase for this table
            if (context.global.PlatformType != ExtCore_PlatformType.Extract)
            {
                // Here the typed property's setter writes the cast value into base.sqldatabase. If
                // the passed database is not a TrlCore_SqlDatabase, the cast throws
                // InvalidCastException. On the Extract platform the step is skipped, and only
                // base.SetDatabase applies.
                sqldatabase = (TrlCore_SqlDatabase)database;
            }
        }
        #endregion //DOMAIN-SPECIFIC
    }
}
