/*
 * Describes a per-event seat table where each row pairs an event with a venue seat and holds a
 * status id and a hold date-time. Column descriptors are built on first property read.
 * DefineConstraints adds foreign keys for the seat and the event, plus a unique constraint on that
 * pair. SetTableInfo names the table and view, then calls SqlInitialize. JoinOuter_VenueSeat adds
 * a single outer join to the venue-seat table from a relation string. The query helpers set WHERE
 * conditions on EventId, and optionally VenueSeatId. They then either load rows over a connection
 * or return the built SELECT text.
 */
#pragma warning disable IDE1006        // remove "field must begin with upper-case letter"
#pragma warning disable IDE0044 // Make field readonly [in partial]
#pragma warning disable CA1814  // Prefer jagged arrays over multidimensional
#pragma warning disable IDE0017

using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_EventSeatStatus : TrlCore_SqlTable
    {
        public TrlCore_Context context { get { return base.context; } }


        //-- table identification

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// This field is static, so every instance of this class shares one StaticData object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //-- descriptor declarations

        // table fields
        protected ExtCore_DescDateTime _CurrentSeatHoldDateTime;
        protected ExtCore_DescInteger _CurrentSeatStatusId;
        protected ExtCore_DescInteger _EventId;
        protected ExtCore_DescInteger _EventSeatStatusId;
        protected ExtCore_DescInteger _VenueSeatId;

        // identification fields
        public const int _ID_CurrentSeatHoldDateTime = 52439;
        public const int _ID_CurrentSeatStatusId     = 52424;
        public const int _ID_EventId                 = 52422;
        public const int _ID_EventSeatStatusId       = 52423;
        public const int _ID_VenueSeatId             = 52425;

        // column access
        public const String _CL_CurrentSeatHoldDateTime = "CL052439";
        public const String _CL_CurrentSeatStatusId     = "CL052424";
        public const String _CL_EventId                 = "CL052422";
        public const String _CL_EventSeatStatusId       = "CL052423";
        public const String _CL_VenueSeatId             = "CL052425";

        // descriptor access

        [ColumnDescriptor]
        public ExtCore_DescDateTime CurrentSeatHoldDateTime
        {
            get 
            { if (_CurrentSeatHoldDateTime == null)
                {
                    _CurrentSeatHoldDateTime = CreateDescDateTime(_ID_CurrentSeatHoldDateTime, _CL_CurrentSeatHoldDateTime, "CurrentSeatHoldDateTime");
                    // LargeDateTime is set only once, right after creation. Every later read
                    // therefore gets a descriptor that already has the flag.
                    _CurrentSeatHoldDateTime.LargeDateTime = true;
                }
                return _CurrentSeatHoldDateTime;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger CurrentSeatStatusId
        {
            get { if (_CurrentSeatStatusId == null)
                    _CurrentSeatStatusId = CreateDescInteger(_ID_CurrentSeatStatusId, _CL_CurrentSeatStatusId, "CurrentSeatStatusId");
                return _CurrentSeatStatusId; }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger EventId
        {
            get { if (_EventId == null)
                    _EventId = CreateDescInteger(_ID_EventId, _CL_EventId, "EventId");
                return _EventId; }
        }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger EventSeatStatusId
        {
            // Marked IdentityKey and built with the identity variant of CreateDescInteger, unlike
            // the other integer columns.
            get { if (_EventSeatStatusId == null)
                    _EventSeatStatusId = CreateDescInteger_Identity(_ID_EventSeatStatusId, _CL_EventSeatStatusId, "EventSeatStatusId");
                return _EventSeatStatusId; }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger VenueSeatId
        {
            get { if (_VenueSeatId == null)
                    _VenueSeatId = CreateDescInteger(_ID_VenueSeatId, _CL_VenueSeatId, "VenueSeatId"); 
                return _VenueSeatId; }
        }
        /// <summary>
        /// Stays null until JoinOuter_VenueSeat assigns it. A second join call then throws.
        /// </summary>
        public TrlCore_SqlTable_VenueSeat sqlvenueseat;


        //-- constructors

        public TrlCore_SqlTable_EventSeatStatus(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_EventSeatStatus(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_EventSeatStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase) { }
        public TrlCore_SqlTable_EventSeatStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect) { }


        /// <summary>
        /// Left empty because the property getters create the descriptors lazily.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            base.DefineConstraint_Foreign(VenueSeatId, "TB052172", "CL052176");
            base.DefineConstraint_Foreign(EventId, "TB011277", "CL011279");
            // The unique constraint on (EventId, VenueSeatId) allows one row per seat per event.
            // As a result, SelectSeatIdForEvent, which filters on exactly that pair, matches at
            // most one row.
            base.DefineConstraint_Unique(EventId, VenueSeatId);
        }

        public override void DefineIndexes()
        {
        }


        //-- methods

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns public properties and every instance field, public and non-public, of the
            // runtime type.
            return (GetType().GetProperties(),
                     GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public TrlCore_SqlTable_VenueSeat JoinOuter_VenueSeat()
        {
            String
            strLinkage;

            //-- prevent redundant joins

            if (sqlvenueseat != null)
                throw new ExtCore_Exception("redundant join request");

            //-- join member table onto me

            strLinkage = StringFromRelation(context, "CL052176", "=", VenueSeatId.SqlColName, false);

            // The linkage string built just above compares column CL052176 of the joined table
            // with this table's VenueSeatId column. That is the same target column used by the
            // foreign constraint in DefineConstraints.
            sqlvenueseat = new TrlCore_SqlTable_VenueSeat(context);

            // Unlike a descriptor-to-descriptor join, this passes the prebuilt linkage string to
            // JoinOuter. The number 52427 is passed through as the join's first argument.
            JoinOuter(52427, sqlvenueseat, strLinkage);

            //-- return managed table reference

            return sqlvenueseat;
        }

        public void LoadRowsForEvent(ExtCore_SqlConn sqlconn, int intEventId)
        {
            // The EventId filter must be set before SqlLoad runs, so that only that event's rows
            // are loaded over sqlconn.
            AltWhere(EventId, "=", intEventId);
            SqlLoad(sqlconn);
        }

        /// <summary>
        /// Left empty, so this table registers no table references here.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }


        /// <summary>
        /// Builds the query without running it. SetSqlSelect composes the statement with the
        /// EventId filter into strSql, and that text is returned.
        /// </summary>
        public string SelectRowsForEvent(int intId)
        {
            AltWhere(EventId, "=", intId);
            SetSqlSelect();
            return strSql;
        }

        public string SelectSeatIdForEvent(
        int
        intEventId,
        int
        intSeatId)
        {
            // AltWhere starts the condition and AltWhereAnd appends the second term. Together they
            // give EventId = intEventId AND VenueSeatId = intSeatId.
            AltWhere(EventId, "=", intEventId);
            AltWhereAnd(VenueSeatId, "=", intSeatId);
            SetSqlSelect();
            return strSql;
        }

        //-- sql implementation

        public override void SetTableInfo()
        {
            // TB plus the zero-padded TableId, so 52421 becomes TB052421, matching the CL pattern
            // used for column names.
            TableName = "TB052421";
            TableId = 52421;

            ViewName = "viewEventSeatStatus";

            DisplayName = "Event Seat Status";

            SymbolicName = "EventSeatStatus";

            TriggersSupplied = true;

            // SqlInitialize is called only after the names and flags above have been set.
            SqlInitialize();
        }

        public void UpdateHoldStatus()
        {
        }
    }
}
