/*
 * Describes a table of per-event recurrence rows to the ExtCore table framework. Each column gets
 * a numeric id, a column-name constant and a descriptor that is built on first use. SetTableInfo
 * names the table, view and display text, then calls SqlInitialize. DefineConstraints ties EventId
 * and RecurrenceTypeId to columns of other tables. Join_RecurrenceType adds one inner join to the
 * recurrence-type table, and LoadRowsForEvent filters on an event and loads over a given
 * connection. GetShoppingCartLabel turns a frequency id into a short label and throws on any id it
 * does not list.
 */
#pragma warning disable IDE1006        // remove "field must begin with upper-case letter"
#pragma warning disable IDE0044 // Make field readonly [in partial]

using ExtCore;
using System;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_EventRecurrenceType : TrlCore_SqlTable
    {
        /// <summary>
        /// Exposes the base class's context as a TrlCore_Context, which is the type
        /// Join_RecurrenceType needs when it builds the joined table.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }


        //-- table identification

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// This field is static, so every instance of this table class shares one StaticData
        /// object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //-- descriptor declarations
        protected ExtCore_DescInteger _EventId;
        /// <summary>
        /// Each backing field stays null until its property getter first runs; the getter then
        /// builds the descriptor and keeps it.
        /// </summary>
        protected ExtCore_DescInteger _EventRecurrenceTypeId;
        protected ExtCore_DescInteger _NumberPayments;
        protected ExtCore_DescInteger _RecurrenceTypeId;
        protected ExtCore_DescInteger _Sequence;
        protected ExtCore_DescString _Description;

        // identification fields
        public const int _ID_Description = 51131;
        /// <summary>
        /// Each _ID_ number pairs with a _CL_ column name made from the same number, zero-padded to
        /// six digits after CL. For example, 51129 pairs with CL051129.
        /// </summary>
        public const int _ID_EventId = 51129;
        public const int _ID_EventRecurrenceTypeId = 51128;
        public const int _ID_NumberPayments = 51130;
        public const int _ID_RecurrenceTypeId = 51132;
        public const int _ID_Sequence = 51134;

        // column access
        public const String _CL_Description = "CL051131";
        public const String _CL_EventId = "CL051129";
        public const String _CL_EventRecurrenceTypeId = "CL051128";
        public const String _CL_NumberPayments = "CL051130";
        public const String _CL_RecurrenceTypeId = "CL051132";
        public const String _CL_Sequence = "CL051134";

        // descriptor access
        [ColumnDescriptor]
        public ExtCore_DescInteger EventId
        {
            // The first read creates the descriptor from its id, column name and symbolic name.
            // Every later read returns that same object.
            get { if (_EventId == null)
                    _EventId = CreateDescInteger(_ID_EventId, _CL_EventId, "EventId");
                return _EventId; }
        }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger EventRecurrenceTypeId
        {
            get
            {
                // This is the only column built with CreateDescInteger_Identity and marked
                // IdentityKey. GetDescription appends its value in brackets.
                if (_EventRecurrenceTypeId == null)
                    _EventRecurrenceTypeId = CreateDescInteger_Identity(_ID_EventRecurrenceTypeId, _CL_EventRecurrenceTypeId, "EventRecurrenceTypeId");
                return _EventRecurrenceTypeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger NumberPayments
        {
            get
            {
                if (_NumberPayments == null)
                    _NumberPayments = CreateDescInteger(_ID_NumberPayments, _CL_NumberPayments, "NumberPayments");
                return _NumberPayments;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger RecurrenceTypeId
        {
            get { if (_RecurrenceTypeId == null)
                    _RecurrenceTypeId = CreateDescInteger(_ID_RecurrenceTypeId, _CL_RecurrenceTypeId, "RecurrenceTypeId");
                return _RecurrenceTypeId; }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger Sequence
        {
            get { if (_Sequence == null)
                    _Sequence = CreateDescInteger(_ID_Sequence, _CL_Sequence, "Sequence");
                return _Sequence; }
        }
        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            { if (_Description == null)
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                return _Description; }
        }
        /// <summary>
        /// Stays null until Join_RecurrenceType assigns it. Once it is set, a second join call
        /// throws.
        /// </summary>
        public TrlCore_SqlTable_RecurrenceType sqlrecurrencetype;


        //-- constructors

        public TrlCore_SqlTable_EventRecurrenceType(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_EventRecurrenceType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_EventRecurrenceType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase) { }
        public TrlCore_SqlTable_EventRecurrenceType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect) { }


        /// <summary>
        /// Left empty because the property getters create the descriptors lazily.
        /// </summary>
        public override void CreateDescriptors()
        {
        }
        public override void DefineConstraints()
        {
            // Reading EventId and RecurrenceTypeId here creates their descriptors if they do not
            // yet exist. Each one is then linked to a foreign column, given by its table and
            // column name strings.
            base.DefineConstraint_Foreign(EventId, "TB011277", "CL011279");
            base.DefineConstraint_Foreign(RecurrenceTypeId, "TB049219", "CL049215");
        }


        //-- methods

        public override String GetDescription()
        { return (Description.Text + " [" + EventRecurrenceTypeId.Data.ToString() + "]"); }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns all public properties and every instance field, public and non-public, of
            // the runtime type. A subclass's members are therefore included as well.
            return ( GetType().GetProperties(),
                     GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public) );
        }



        /// <summary>
        /// Two groups of ids can map to the same text. The first six cover "one time" through
        /// "annually". The five subscription ids repeat those labels except "one time". For
        /// example, 49222 and 49228 both return "monthly".
        /// </summary>
        public string GetShoppingCartLabel(int intFrequencyId)
        {
            // The empty initial value is never returned, because every listed case assigns a label
            // and the default case throws.
            string
            strResult = "";

            switch (intFrequencyId)
            {
                case 49225:
                    strResult = "one time";
                    break;

                case 49220:
                    strResult = "weekly";
                    break;

                case 49221:
                    strResult = "biweekly";
                    break;

                case 49222:
                    strResult = "monthly";
                    break;

                case 49223:
                    strResult = "quarterly";
                    break;

                case 49224:
                    strResult = "annually";
                    break;


                // Subscriptions

                case 49230:
                    strResult = "weekly";
                    break;

                case 49227:
                    strResult = "biweekly";
                    break;

                case 49228:
                    strResult = "monthly";
                    break;

                case 49229:
                    strResult = "quarterly";
                    break;

                case 49226:
                    strResult = "annually";
                    break;


                default:
                    // Any unlisted id, including 0 or a negative value, throws ExtCore_Exception
                    // with a null message instead of returning an empty label.
                    throw new ExtCore_Exception((string)null);
            }

            return strResult;
        }

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("RecurrenceTypeId", "RecurrenceTypeId")]
        [JoinTableReference("sqlrecurrencetype")]
        [JoinIdentity("EventRecurType_RecurrenceType")]
        public TrlCore_SqlTable_RecurrenceType Join_RecurrenceType()
        {
            //-- prevent redundant joins

            if (sqlrecurrencetype != null)
                throw new ExtCore_Exception("redundant join request");

            //-- join member table onto me

            sqlrecurrencetype = new TrlCore_SqlTable_RecurrenceType(context);

            // Links this table's RecurrenceTypeId to the same-named column of the new table, which
            // matches the JoinLinkage attribute on this method.
            Join(51133, sqlrecurrencetype, RecurrenceTypeId, sqlrecurrencetype.RecurrenceTypeId);

            //-- return mangaged table reference

            return sqlrecurrencetype;
        }


        public void LoadRowsForEvent(ExtCore_SqlConn sqlconn, int intEventId)
        {
            // The EventId filter must be set before SqlLoad runs, so that the load on sqlconn
            // returns only rows for intEventId.
            AltWhere(EventId, "=", intEventId);
            SqlLoad(sqlconn);
        }

        //-- sql implementation

        public override void SetTableInfo()
        {
            // The table name follows the same pattern as the columns: TB plus the zero-padded
            // TableId, so 51125 becomes TB051125.
            TableName = "TB051125";
            TableId = 51125;

            ViewName = "viewEventRecurrenceType";

            DisplayName = "Event Recurrence Type";

            SymbolicName = "EventRecurrenceType";

            TriggersSupplied = true;

            // SqlInitialize is called only after every name and flag above has been set.
            SqlInitialize();
        }
    }
}
