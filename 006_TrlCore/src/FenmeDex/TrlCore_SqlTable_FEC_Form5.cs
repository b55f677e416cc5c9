using ExtCore;
using System;
using System.Reflection;

namespace TrlCore {
    /// <summary>
    /// One row per Form 5 line item. Rows are tied to a parent report through F5_RptId and can be
    /// removed as a group with DeleteRowsForReport.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FEC_Form5 : TrlCore_SqlTable {
        /// <summary>
        /// Returns the base context as a TrlCore_Context.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }

        /// <summary>
        /// Each descriptor is created on the first read of its property and reused after that. The
        /// null check is what keeps it to one instance per table object.
        /// </summary>
        protected ExtCore_DescDateTime _F5_15;
        /// <summary>
        /// Each _CL name is "CL0" followed by the six-digit _ID, for example 20080 becomes
        /// "CL020080". Keep the two in step when adding or renumbering a column.
        /// </summary>
        public const int _ID_F5_15 = 20080;
        public const string _CL_F5_15 = "CL020080" ;
        [ColumnDescriptor]
        public ExtCore_DescDateTime F5_15   { get { if (_F5_15 == null) { _F5_15 = CreateDescDateTime(_ID_F5_15, _CL_F5_15, "F5_15"); };	return _F5_15; } }
        

        protected ExtCore_DescDateTime _F5_17;
        public const int _ID_F5_17 = 20082;
        public const string _CL_F5_17 = "CL020082" ;
        [ColumnDescriptor]
        public ExtCore_DescDateTime F5_17   { get { if (_F5_17 == null) { _F5_17 = CreateDescDateTime(_ID_F5_17, _CL_F5_17, "F5_17"); };	return _F5_17; } }
        

        protected ExtCore_DescDateTime _F5_18;
        public const int _ID_F5_18 = 20083;
        public const string _CL_F5_18 = "CL020083" ;
        [ColumnDescriptor]
        public ExtCore_DescDateTime F5_18   { get { if (_F5_18 == null) { _F5_18 = CreateDescDateTime(_ID_F5_18, _CL_F5_18, "F5_18"); };	return _F5_18; } }
        

        protected ExtCore_DescDateTime _F5_22;
        public const int _ID_F5_22 = 20087;
        public const string _CL_F5_22 = "CL020087" ;
        [ColumnDescriptor]
        public ExtCore_DescDateTime F5_22   { get { if (_F5_22 == null) { _F5_22 = CreateDescDateTime(_ID_F5_22, _CL_F5_22, "F5_22"); };	return _F5_22; } }
        

        protected ExtCore_DescDateTime _F5_23;
        public const int _ID_F5_23 = 20088;
        public const string _CL_F5_23 = "CL020088" ;
        [ColumnDescriptor]
        public ExtCore_DescDateTime F5_23   { get { if (_F5_23 == null) { _F5_23 = CreateDescDateTime(_ID_F5_23, _CL_F5_23, "F5_23"); };	return _F5_23; } }
        

        protected ExtCore_DescDateTime _F5_24;
        public const int _ID_F5_24 = 20089;
        public const string _CL_F5_24 = "CL020089" ;
        [ColumnDescriptor]
        public ExtCore_DescDateTime F5_24   { get { if (_F5_24 == null) { _F5_24 = CreateDescDateTime(_ID_F5_24, _CL_F5_24, "F5_24"); };	return _F5_24; } }
        

        protected ExtCore_DescDecimal _F5_19;
        public const int _ID_F5_19 = 20084;
        public const string _CL_F5_19 = "CL020084" ;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F5_19   { get { if (_F5_19 == null) { _F5_19 = CreateDescDecimal(_ID_F5_19, _CL_F5_19, "F5_19"); };	return _F5_19; } }
        

        protected ExtCore_DescDecimal _F5_20;
        public const int _ID_F5_20 = 20085;
        public const string _CL_F5_20 = "CL020085" ;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F5_20   { get { if (_F5_20 == null) { _F5_20 = CreateDescDecimal(_ID_F5_20, _CL_F5_20, "F5_20"); };	return _F5_20; } }
        

        protected ExtCore_DescInteger _F5_26;
        public const int _ID_F5_26 = 20091;
        public const string _CL_F5_26 = "CL020091" ;
        [ColumnDescriptor]
        public ExtCore_DescInteger F5_26   { get { if (_F5_26 == null) { _F5_26 = CreateDescInteger(_ID_F5_26, _CL_F5_26, "F5_26"); };	return _F5_26; } }
        

        protected ExtCore_DescInteger _F5_Identity;
        public const int _ID_F5_Identity = 20092;
        public const string _CL_F5_Identity = "CL020092" ;
        /// <summary>
        /// This is the identity key. It is the only column built with CreateDescInteger_Identity
        /// instead of CreateDescInteger.
        /// </summary>
        [ColumnDescriptor, IdentityKey]
        public ExtCore_DescInteger F5_Identity   { get { if (_F5_Identity == null) { _F5_Identity = CreateDescInteger_Identity(_ID_F5_Identity, _CL_F5_Identity, "F5_Identity"); };	return _F5_Identity; } }
        

        protected ExtCore_DescInteger _F5_RptId;
        public  const int _ID_F5_RptId = 20093 ;
        public const string _CL_F5_RptId  = "CL020093" ;
        /// <summary>
        /// Reading this property for the first time also stores the descriptor in
        /// descintegerOwnerKey, so any access, including the constraint setup below, makes F5_RptId
        /// this table's owner key.
        /// </summary>
        [ColumnDescriptor]
        public  ExtCore_DescInteger F5_RptId   { get { if  (_F5_RptId == null)  { descintegerOwnerKey = _F5_RptId = CreateDescInteger(_ID_F5_RptId, _CL_F5_RptId, "F5_RptId"); }; return _F5_RptId; } } 

        protected ExtCore_DescString _F5_01;
        public const int _ID_F5_01 = 20066;
        public const string _CL_F5_01 = "CL020066" ;
        /// <summary>
        /// The last argument is the column size in characters. Here it is 8. Sizes across the
        /// string columns range from 1 (F5_09, F5_10) to 90 (F5_03).
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString F5_01   { get { if (_F5_01 == null) { _F5_01 = CreateDescString(_ID_F5_01, _CL_F5_01, "F5_01", 8); };	return _F5_01; } }
        

        protected ExtCore_DescString _F5_02;
        public const int _ID_F5_02 = 20067;
        public const string _CL_F5_02 = "CL020067" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_02   { get { if (_F5_02 == null) { _F5_02 = CreateDescString(_ID_F5_02, _CL_F5_02, "F5_02", 9); };	return _F5_02; } }
        

        protected ExtCore_DescString _F5_03;
        public const int _ID_F5_03 = 20068;
        public const string _CL_F5_03 = "CL020068" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_03   { get { if (_F5_03 == null) { _F5_03 = CreateDescString(_ID_F5_03, _CL_F5_03, "F5_03", 90); };	return _F5_03; } }
        

        protected ExtCore_DescString _F5_04;
        public const int _ID_F5_04 = 20069;
        public const string _CL_F5_04 = "CL020069" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_04   { get { if (_F5_04 == null) { _F5_04 = CreateDescString(_ID_F5_04, _CL_F5_04, "F5_04", 34); };	return _F5_04; } }
        

        protected ExtCore_DescString _F5_05;
        public const int _ID_F5_05 = 20070;
        public const string _CL_F5_05 = "CL020070" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_05   { get { if (_F5_05 == null) { _F5_05 = CreateDescString(_ID_F5_05, _CL_F5_05, "F5_05", 34); };	return _F5_05; } }
        

        protected ExtCore_DescString _F5_06;
        public const int _ID_F5_06 = 20071;
        public const string _CL_F5_06 = "CL020071" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_06   { get { if (_F5_06 == null) { _F5_06 = CreateDescString(_ID_F5_06, _CL_F5_06, "F5_06", 18); };	return _F5_06; } }
        

        protected ExtCore_DescString _F5_07;
        public const int _ID_F5_07 = 20072;
        public const string _CL_F5_07 = "CL020072" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_07   { get { if (_F5_07 == null) { _F5_07 = CreateDescString(_ID_F5_07, _CL_F5_07, "F5_07", 2); };	return _F5_07; } }
        

        protected ExtCore_DescString _F5_08;
        public const int _ID_F5_08 = 20073;
        public const string _CL_F5_08 = "CL020073" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_08   { get { if (_F5_08 == null) { _F5_08 = CreateDescString(_ID_F5_08, _CL_F5_08, "F5_08", 9); };	return _F5_08; } }
        

        protected ExtCore_DescString _F5_09;
        public const int _ID_F5_09 = 20074;
        public const string _CL_F5_09 = "CL020074" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_09   { get { if (_F5_09 == null) { _F5_09 = CreateDescString(_ID_F5_09, _CL_F5_09, "F5_09", 1); };	return _F5_09; } }
        

        protected ExtCore_DescString _F5_10;
        public const int _ID_F5_10 = 20075;
        public const string _CL_F5_10 = "CL020075" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_10   { get { if (_F5_10 == null) { _F5_10 = CreateDescString(_ID_F5_10, _CL_F5_10, "F5_10", 1); };	return _F5_10; } }
        

        protected ExtCore_DescString _F5_11;
        public const int _ID_F5_11 = 20076;
        public const string _CL_F5_11 = "CL020076" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_11   { get { if (_F5_11 == null) { _F5_11 = CreateDescString(_ID_F5_11, _CL_F5_11, "F5_11", 38); };	return _F5_11; } }
        

        protected ExtCore_DescString _F5_12;
        public const int _ID_F5_12 = 20077;
        public const string _CL_F5_12 = "CL020077" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_12   { get { if (_F5_12 == null) { _F5_12 = CreateDescString(_ID_F5_12, _CL_F5_12, "F5_12", 38); };	return _F5_12; } }
        

        protected ExtCore_DescString _F5_13;
        public const int _ID_F5_13 = 20078;
        public const string _CL_F5_13 = "CL020078" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_13   { get { if (_F5_13 == null) { _F5_13 = CreateDescString(_ID_F5_13, _CL_F5_13, "F5_13", 3); };	return _F5_13; } }
        

        protected ExtCore_DescString _F5_14;
        public const int _ID_F5_14 = 20079;
        public const string _CL_F5_14 = "CL020079" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_14   { get { if (_F5_14 == null) { _F5_14 = CreateDescString(_ID_F5_14, _CL_F5_14, "F5_14", 5); };	return _F5_14; } }
        

        protected ExtCore_DescString _F5_16;
        public const int _ID_F5_16 = 20081;
        public const string _CL_F5_16 = "CL020081" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_16   { get { if (_F5_16 == null) { _F5_16 = CreateDescString(_ID_F5_16, _CL_F5_16, "F5_16", 2); };	return _F5_16; } }
        

        protected ExtCore_DescString _F5_21;
        public const int _ID_F5_21 = 20086;
        public const string _CL_F5_21 = "CL020086" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_21   { get { if (_F5_21 == null) { _F5_21 = CreateDescString(_ID_F5_21, _CL_F5_21, "F5_21", 38); };	return _F5_21; } }
        

        protected ExtCore_DescString _F5_25;
        public const int _ID_F5_25 = 20090;
        public const string _CL_F5_25 = "CL020090" ;
        [ColumnDescriptor]
        public ExtCore_DescString F5_25   { get { if (_F5_25 == null) { _F5_25 = CreateDescString(_ID_F5_25, _CL_F5_25, "F5_25", 38); };	return _F5_25; } }
        

        public TrlCore_SqlTable_FEC_Form5(TrlCore_Context context) : base(context)  {}

        /// <summary>
        /// flgSelect is passed to the base constructor unchanged. The overloads differ only in
        /// whether a database and this flag are supplied.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form5(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)  {}

        public TrlCore_SqlTable_FEC_Form5(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)  {}

        public TrlCore_SqlTable_FEC_Form5(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)  {}


        /// <summary>
        /// The static data is held in a static field, so every instance of this table class shares
        /// it.
        /// </summary>
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData() ;
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        public override void DefineConstraints()
        {
            // F5_RptId is a foreign key to column CL010770 of table TB010713. Reading the property
            // here also sets the owner key as a side effect.
            DefineConstraint_Foreign(F5_RptId, "TB010713", "CL010770" );

        }


        /// <summary>
        /// Deletes every row whose F5_RptId equals intId, using the caller's connection rather than
        /// one opened here. If no row has that value, no row is removed.
        /// </summary>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            TrlCore_SqlTable_FEC_Form5 tbl = new TrlCore_SqlTable_FEC_Form5(context) ;
            // This filter is the only condition set before SqlDelete. It is what limits the delete
            // to one report's rows.
            tbl.AltWhere(tbl.F5_RptId, "=", intId) ;
            tbl.SqlDelete(sqlconn) ;
        }


        [AutoUpdate]
        protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo()
        {
            // GetProperties returns only public properties. The field query adds the protected
            // backing fields through NonPublic. The _ID and _CL constants are static, so the
            // Instance flag leaves them out.
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) ;
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }


        public override void SetTableInfo()
        {
            // The table name follows the same pattern as the column names. TableId 20065 gives
            // "TB020065".
            TableName = "TB020065";
            TableId = 20065;
            ViewName = "viewFEC_Form5";
            DisplayName = "FEC Form 5";
            SymbolicName = "FECForm5";
            TriggersSupplied = false ;
            ApplicationModes.AddIfNeeded(43957) ;
            ApplicationModes.AddIfNeeded(44182) ;
            // This call follows all the assignments above, so it runs with the names, IDs and
            // modes already set.
            SqlInitialize();

        }


    }

}
