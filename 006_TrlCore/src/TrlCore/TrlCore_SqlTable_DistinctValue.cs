/*
 * Maps a SQL table of distinct values, where each row pairs a column id with one string value, a
 * count and an identity key. Column descriptors are built lazily on first property access through
 * base-class factory calls, keyed by the numeric id and CL-prefixed name constants. SetTableInfo
 * assigns the table, view and display names and the flags, then calls SqlInitialize.
 * DefineConstraints declares the column id and value unique together. GetValues walks the rows
 * held in dtable and collects the values stored under one column id.
 */
using ExtCore;
using System.Reflection;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_DistinctValue : TrlCore_SqlTable
    {
        /// <summary>
        /// Being static, one instance is shared by every object of this class and handed out
        /// through the StaticData property.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData(); // must be different for each class

        // constants must be different for each class: _ID_TableName1, _CL_TableName1
        public const int _ID_ColumnId = 43708;
        public const int _ID_ColumnValue = 43709;
        public const int _ID_Count = 43760;
        public const int _ID_DistinctValueId = 43707;
        public const string _CL_ColumnId = "CL" + "043708";
        public const string _CL_ColumnValue = "CL" + "043709";
        public const string _CL_Count = "CL" + "043760";
        public const string _CL_DistinctValueId = "CL" + "043707";

        /// <summary>
        /// These backing fields stay null until their property is first read, which then creates
        /// and caches the descriptor.
        /// </summary>
        protected ExtCore_DescInteger _ColumnId;
        protected ExtCore_DescInteger _Count;
        protected ExtCore_DescInteger _DistinctValueId;
        protected ExtCore_DescString _ColumnValue;
        // must be different for each class

        public new TrlCore_Context context { get { return base.context; } } // replaces base class context

        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } } // static fields index to this

        public TrlCore_SqlTable_DistinctValue(TrlCore_Context context) : base(context) { }                                              // with all html input controls
        public TrlCore_SqlTable_DistinctValue(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }                    // with select input controls
        public TrlCore_SqlTable_DistinctValue(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { } // alternative db
        public TrlCore_SqlTable_DistinctValue(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        //==========================================================
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // NonPublic is included so that the protected backing fields above are returned along
            // with the public members.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        //==========================================================
        public override void SetTableInfo()
        {
            // The table name follows the same pattern as the column names: "TB" plus the six-digit
            // TableId, 43706 giving "TB043706".
            TableName = "TB043706";
            TableId = 43706;
            ViewName = "viewDistinctValue";
            DisplayName = "Distinct Value";
            SymbolicName = "DistinctValue";

            TriggersSupplied = true;
            SkipExport = true;
            // Called last, after every name and flag above has been assigned.
            SqlInitialize();
        }

        //==========================================================
        public override void DefineConstraints()
        {
            // The same string may appear under different column ids, but the pair of column id and
            // value is declared unique.
            DefineConstraint_Unique(ColumnId, ColumnValue);
        }

        //==========================================================
        [ColumnDescriptor]
        public ExtCore_DescInteger ColumnId
        {
            get
            {
                if (_ColumnId == null)
                {
                    // EntityName is set only here, when the descriptor is first created; later
                    // reads return the cached object unchanged.
                    _ColumnId = CreateDescInteger(_ID_ColumnId, _CL_ColumnId, "ColumnId");
                    _ColumnId.EntityName = "ColumnKey";
                }
                return _ColumnId;
            }
        }

        //==========================================================
        [ColumnDescriptor]
        public ExtCore_DescInteger Count
        {
            get
            {
                if (_Count == null) _Count = CreateDescInteger(_ID_Count, _CL_Count, "Count");
                return _Count;
            }
        }

        //==========================================================
        [IdentityKey]                       // both needed for Identity column
        [ColumnDescriptor]
        public ExtCore_DescInteger DistinctValueId
        {
            get
            {
                // Unlike the other columns, this one is built with the identity variant of the
                // factory.
                if (_DistinctValueId == null) _DistinctValueId = CreateDescInteger_Identity(_ID_DistinctValueId, _CL_DistinctValueId, "DistinctValueId");
                return _DistinctValueId;
            }
        }

        //==========================================================
        [ColumnDescriptor]
        public ExtCore_DescString ColumnValue
        {
            get
            {
                // 255 is the length passed for this string column.
                if (_ColumnValue == null) _ColumnValue = CreateDescString(_ID_ColumnValue, _CL_ColumnValue, "ColumnValue", 255);
                return _ColumnValue;
            }
        }

        //==========================================================
        public override void CreateDescriptors()
        {
        }
        //===============================================================================================================================================
        public List<string> GetValues(int intColumnId)
        {
            // The result follows the row order of dtable; if no row has the id, an empty list is
            // returned rather than null.
            List<string> slist = new List<string>();
            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                // GetData is called before each read so that ColumnId and ColumnValue are read for
                // row i and not for an earlier row.
                GetData(i);
                if (ColumnId.Data == intColumnId)
                {
                    // Text supplies the value in string form for the list.
                    slist.Add(ColumnValue.Text);
                }
            }
            return slist;
        }
        //===============================================================================================================================================
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
    }
}
