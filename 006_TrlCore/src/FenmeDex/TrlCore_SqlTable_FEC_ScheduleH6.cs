using System.Reflection;
using System.Runtime.CompilerServices;
using ExtCore;

#nullable disable warnings

namespace TrlCore
{
    /// <summary>
    /// One row is one schedule H6 entry belonging to a report. SH6_RptId holds the report, and
    /// SH6_Identity is the generated key. Each column is a typed descriptor that is created lazily
    /// and cached per instance.
    /// </summary>
    [AutoUpdate, SqlTable]
    public class TrlCore_SqlTable_FEC_ScheduleH6 : TrlCore_SqlTable
    {

        /// <summary>
        /// Hides the base property so callers get the typed context. The "as" cast returns null if
        /// the base context is not a TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context
        { get { return base.context as TrlCore_Context; } }

        // Define tables and columns.

        public override ExtCore_SqlTableStaticData StaticData
        { get { return _StaticData; } }
        /// <summary>
        /// Static, so every instance of this table class shares one StaticData object. It is not
        /// per instance or per context.
        /// </summary>
        static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();


        // Constructors.

        public TrlCore_SqlTable_FEC_ScheduleH6(TrlCore_Context context) : base (context) { }
        /// <summary>
        /// flgSelect is passed unchanged to the base. DeleteRowsForReport passes true when it
        /// builds its filter-only instance.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleH6(TrlCore_Context context, bool flgSelect) : base (context, flgSelect) { }
        /// <summary>
        /// Takes an explicit database instead of the one the base would use for the context alone.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleH6(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase) { }
        public TrlCore_SqlTable_FEC_ScheduleH6(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) { }

        // Constraints.

        public override void DefineConstraints()
        {
            // Reading SH6_RptId here runs its getter, so the owner key is assigned by the time the
            // foreign key is declared. The referenced table and column are given only by their
            // generated names.
            this.DefineConstraint_Foreign(this.SH6_RptId, "TB010713", "CL010770");
        }

        // Deletions.

        public static void DeleteRowsForReport (TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // The table object is built here just to carry the filter. Rows are not loaded into it
            // first.
            TrlCore_SqlTable_FEC_ScheduleH6 sqltable = new TrlCore_SqlTable_FEC_ScheduleH6(context, true);
            // The filter has to be set before SqlDelete runs, so that only rows whose SH6_RptId
            // equals intId are targeted. No other condition is added, so every row of that report
            // is included.
            sqltable.AltWhere(sqltable.SH6_RptId, "=", intId);
            // The delete runs on the caller's connection, not on one this method opens.
            sqltable.SqlDelete(sqlconn);
        }

        // Data model info.

        #region Data model

        protected ExtCore_DescBool _SH6_17;
        protected ExtCore_DescBool _SH6_18;
        protected ExtCore_DescBool _SH6_19;
        protected ExtCore_DescBool _SH6_20;
        protected ExtCore_DescBool _SH6_36;
        protected ExtCore_DescDateTime _SH6_04;
        protected ExtCore_DescDateTime _SH6_13;
        protected ExtCore_DescDecimal _SH6_05;
        protected ExtCore_DescDecimal _SH6_06;
        protected ExtCore_DescDecimal _SH6_07;
        protected ExtCore_DescDecimal _SH6_08;
        protected ExtCore_DescDecimal _SH6_09;
        protected ExtCore_DescDecimal _SH6_14;
        protected ExtCore_DescDecimal _SH6_15;
        protected ExtCore_DescDecimal _SH6_16;
        protected ExtCore_DescDecimal _SH6_21;
        protected ExtCore_DescInteger _SH6_28;
        protected ExtCore_DescInteger _SH6_Identity;
        protected ExtCore_DescInteger _SH6_RptId;
        protected ExtCore_DescString _SH6_01;
        protected ExtCore_DescString _SH6_02;
        protected ExtCore_DescString _SH6_03;
        protected ExtCore_DescString _SH6_10;
        protected ExtCore_DescString _SH6_11;
        protected ExtCore_DescString _SH6_12;
        protected ExtCore_DescString _SH6_22;
        protected ExtCore_DescString _SH6_23;
        protected ExtCore_DescString _SH6_24;
        protected ExtCore_DescString _SH6_25;
        protected ExtCore_DescString _SH6_26;
        protected ExtCore_DescString _SH6_27;
        protected ExtCore_DescString _SH6_29;
        protected ExtCore_DescString _SH6_30;
        protected ExtCore_DescString _SH6_31;
        protected ExtCore_DescString _SH6_32;
        protected ExtCore_DescString _SH6_33;
        protected ExtCore_DescString _SH6_34;
        protected ExtCore_DescString _SH6_35;
        protected ExtCore_DescString _SH6_37;
        protected ExtCore_DescString _SH6_38;
        protected ExtCore_DescString _SH6_39;
        protected ExtCore_DescString _SH6_40;
        protected ExtCore_DescString _SH6_41;

        /// <summary>
        /// Column ids follow the table id 20462. The identity column is 20463 and SH6_RptId is
        /// 20464. SH6_nn is 20464 + nn, so SH6_01 is 20465, SH6_17 is 20481 and SH6_41 is 20505.
        /// They follow the number in the name, not the order in which the fields are declared.
        /// </summary>
        public const int _ID_SH6_01 = 20465;
        public const int _ID_SH6_02 = 20466;
        public const int _ID_SH6_03 = 20467;
        public const int _ID_SH6_04 = 20468;
        public const int _ID_SH6_05 = 20469;
        public const int _ID_SH6_06 = 20470;
        public const int _ID_SH6_07 = 20471;
        public const int _ID_SH6_08 = 20472;
        public const int _ID_SH6_09 = 20473;
        public const int _ID_SH6_10 = 20474;
        public const int _ID_SH6_11 = 20475;
        public const int _ID_SH6_12 = 20476;
        public const int _ID_SH6_13 = 20477;
        public const int _ID_SH6_14 = 20478;
        public const int _ID_SH6_15 = 20479;
        public const int _ID_SH6_16 = 20480;
        public const int _ID_SH6_17 = 20481;
        public const int _ID_SH6_18 = 20482;
        public const int _ID_SH6_19 = 20483;
        public const int _ID_SH6_20 = 20484;
        public const int _ID_SH6_21 = 20485;
        public const int _ID_SH6_22 = 20486;
        public const int _ID_SH6_23 = 20487;
        public const int _ID_SH6_24 = 20488;
        public const int _ID_SH6_25 = 20489;
        public const int _ID_SH6_26 = 20490;
        public const int _ID_SH6_27 = 20491;
        public const int _ID_SH6_28 = 20492;
        public const int _ID_SH6_29 = 20493;
        public const int _ID_SH6_30 = 20494;
        public const int _ID_SH6_31 = 20495;
        public const int _ID_SH6_32 = 20496;
        public const int _ID_SH6_33 = 20497;
        public const int _ID_SH6_34 = 20498;
        public const int _ID_SH6_35 = 20499;
        public const int _ID_SH6_36 = 20500;
        public const int _ID_SH6_37 = 20501;
        public const int _ID_SH6_38 = 20502;
        public const int _ID_SH6_39 = 20503;
        public const int _ID_SH6_40 = 20504;
        public const int _ID_SH6_41 = 20505;
        public const int _ID_SH6_Identity = 20463;
        public const int _ID_SH6_RptId = 20464;

        /// <summary>
        /// Each column name is "CL" followed by the column id padded to six digits, so 20481
        /// becomes "CL020481". If you change an id, change its name to match.
        /// </summary>
        public const string _CL_SH6_01 = "CL020465";
        public const string _CL_SH6_02 = "CL020466";
        public const string _CL_SH6_03 = "CL020467";
        public const string _CL_SH6_04 = "CL020468";
        public const string _CL_SH6_05 = "CL020469";
        public const string _CL_SH6_06 = "CL020470";
        public const string _CL_SH6_07 = "CL020471";
        public const string _CL_SH6_08 = "CL020472";
        public const string _CL_SH6_09 = "CL020473";
        public const string _CL_SH6_10 = "CL020474";
        public const string _CL_SH6_11 = "CL020475";
        public const string _CL_SH6_12 = "CL020476";
        public const string _CL_SH6_13 = "CL020477";
        public const string _CL_SH6_14 = "CL020478";
        public const string _CL_SH6_15 = "CL020479";
        public const string _CL_SH6_16 = "CL020480";
        public const string _CL_SH6_17 = "CL020481";
        public const string _CL_SH6_18 = "CL020482";
        public const string _CL_SH6_19 = "CL020483";
        public const string _CL_SH6_20 = "CL020484";
        public const string _CL_SH6_21 = "CL020485";
        public const string _CL_SH6_22 = "CL020486";
        public const string _CL_SH6_23 = "CL020487";
        public const string _CL_SH6_24 = "CL020488";
        public const string _CL_SH6_25 = "CL020489";
        public const string _CL_SH6_26 = "CL020490";
        public const string _CL_SH6_27 = "CL020491";
        public const string _CL_SH6_28 = "CL020492";
        public const string _CL_SH6_29 = "CL020493";
        public const string _CL_SH6_30 = "CL020494";
        public const string _CL_SH6_31 = "CL020495";
        public const string _CL_SH6_32 = "CL020496";
        public const string _CL_SH6_33 = "CL020497";
        public const string _CL_SH6_34 = "CL020498";
        public const string _CL_SH6_35 = "CL020499";
        public const string _CL_SH6_36 = "CL020500";
        public const string _CL_SH6_37 = "CL020501";
        public const string _CL_SH6_38 = "CL020502";
        public const string _CL_SH6_39 = "CL020503";
        public const string _CL_SH6_40 = "CL020504";
        public const string _CL_SH6_41 = "CL020505";
        public const string _CL_SH6_Identity = "CL020463";
        public const string _CL_SH6_RptId = "CL020464";

        // Properties.

        [ColumnDescriptor] public ExtCore_DescBool SH6_17
        { get {
            // The descriptor is created on first read and kept in the backing field. Later reads
            // on the same instance return that same object. Every getter below follows this
            // pattern with its own id, name and type.
            if ((this._SH6_17 == null)) { this._SH6_17 = this.CreateDescBool(_ID_SH6_17, _CL_SH6_17, "SH6_17"); }
            return this._SH6_17; } }

        [ColumnDescriptor] public ExtCore_DescBool SH6_18
        { get {
            if ((this._SH6_18 == null)) { this._SH6_18 = this.CreateDescBool(_ID_SH6_18, _CL_SH6_18, "SH6_18"); }
            return this._SH6_18; } }

        [ColumnDescriptor] public ExtCore_DescBool SH6_19
        { get {
            if ((this._SH6_19 == null)) { this._SH6_19 = this.CreateDescBool(_ID_SH6_19, _CL_SH6_19, "SH6_19"); }
            return this._SH6_19; } }

        [ColumnDescriptor] public ExtCore_DescBool SH6_20
        { get {
            if ((this._SH6_20 == null)) { this._SH6_20 = this.CreateDescBool(_ID_SH6_20, _CL_SH6_20, "SH6_20"); }
            return this._SH6_20; } }

        [ColumnDescriptor] public ExtCore_DescBool SH6_36
        { get {
            if ((this._SH6_36 == null)) { this._SH6_36 = this.CreateDescBool(_ID_SH6_36, _CL_SH6_36, "SH6_36"); }
            return this._SH6_36; } }

        [ColumnDescriptor] public ExtCore_DescDateTime SH6_04
        { get {
            if ((this._SH6_04 == null)) { this._SH6_04 = this.CreateDescDateTime(_ID_SH6_04, _CL_SH6_04, "SH6_04"); }
            return this._SH6_04; } }

        [ColumnDescriptor] public ExtCore_DescDateTime SH6_13
        { get {
            if ((this._SH6_13 == null)) { this._SH6_13 = this.CreateDescDateTime(_ID_SH6_13, _CL_SH6_13, "SH6_13"); }
            return this._SH6_13; } }

        [ColumnDescriptor] public ExtCore_DescDecimal SH6_05
        { get {
            if ((this._SH6_05 == null)) { this._SH6_05 = this.CreateDescDecimal(_ID_SH6_05, _CL_SH6_05, "SH6_05"); }
            return this._SH6_05; } }

        [ColumnDescriptor] public ExtCore_DescDecimal SH6_06
        { get {
            if ((this._SH6_06 == null)) { this._SH6_06 = this.CreateDescDecimal(_ID_SH6_06, _CL_SH6_06, "SH6_06"); }
            return this._SH6_06; } }

        [ColumnDescriptor] public ExtCore_DescDecimal SH6_07
        { get {
            if ((this._SH6_07 == null)) { this._SH6_07 = this.CreateDescDecimal(_ID_SH6_07, _CL_SH6_07, "SH6_07"); }
            return this._SH6_07; } }

        [ColumnDescriptor] public ExtCore_DescDecimal SH6_08
        { get {
            if ((this._SH6_08 == null)) { this._SH6_08 = this.CreateDescDecimal(_ID_SH6_08, _CL_SH6_08, "SH6_08"); }
            return this._SH6_08; } }

        [ColumnDescriptor] public ExtCore_DescDecimal SH6_09
        { get {
            if ((this._SH6_09 == null)) { this._SH6_09 = this.CreateDescDecimal(_ID_SH6_09, _CL_SH6_09, "SH6_09"); }
            return this._SH6_09; } }

        [ColumnDescriptor] public ExtCore_DescDecimal SH6_14
        { get {
            if ((this._SH6_14 == null)) { this._SH6_14 = this.CreateDescDecimal(_ID_SH6_14, _CL_SH6_14, "SH6_14"); }
            return this._SH6_14; } }

        [ColumnDescriptor] public ExtCore_DescDecimal SH6_15
        { get {
            if ((this._SH6_15 == null)) { this._SH6_15 = this.CreateDescDecimal(_ID_SH6_15, _CL_SH6_15, "SH6_15"); }
            return this._SH6_15; } }

        [ColumnDescriptor] public ExtCore_DescDecimal SH6_16
        { get {
            if ((this._SH6_16 == null)) { this._SH6_16 = this.CreateDescDecimal(_ID_SH6_16, _CL_SH6_16, "SH6_16"); }
            return this._SH6_16; } }

        [ColumnDescriptor] public ExtCore_DescDecimal SH6_21
        { get {
            if ((this._SH6_21 == null)) { this._SH6_21 = this.CreateDescDecimal(_ID_SH6_21, _CL_SH6_21, "SH6_21"); }
            return this._SH6_21; } }

        [ColumnDescriptor] public ExtCore_DescInteger SH6_28
        { get {
            if ((this._SH6_28 == null)) { this._SH6_28 = this.CreateDescInteger(_ID_SH6_28, _CL_SH6_28, "SH6_28"); }
            return this._SH6_28; } }

        [IdentityKey, ColumnDescriptor] public ExtCore_DescInteger SH6_Identity
        { get {
            // Created through the identity variant, unlike the other integer columns, and marked
            // [IdentityKey]. It is the only key attribute in this class.
            if ((this._SH6_Identity == null)) { this._SH6_Identity = this.CreateDescInteger_Identity(_ID_SH6_Identity, _CL_SH6_Identity, "SH6_Identity"); }
            return this._SH6_Identity; } }

        [ColumnDescriptor] public ExtCore_DescInteger SH6_RptId
        { get {
            // Besides creating the descriptor, the first read also stores it as this table's owner
            // key, which ties each row to its parent report. This only happens when the getter
            // first runs with the field still null. Set the field directly and the owner key stays
            // unassigned.
            if ((this._SH6_RptId == null)) { this.descintegerOwnerKey = this._SH6_RptId = this.CreateDescInteger(_ID_SH6_RptId, _CL_SH6_RptId, "SH6_RptId"); }
            return this._SH6_RptId; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_01
        { get {
            // The last argument is the column size, 8 here. Values longer than the size a column
            // declares do not fit that column.
            if ((this._SH6_01 == null)) { this._SH6_01 = this.CreateDescString(_ID_SH6_01, _CL_SH6_01, "SH6_01", 8); }
            return this._SH6_01; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_02
        { get {
            if ((this._SH6_02 == null)) { this._SH6_02 = this.CreateDescString(_ID_SH6_02, _CL_SH6_02, "SH6_02", 9); }
            return this._SH6_02; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_03
        { get {
            if ((this._SH6_03 == null)) { this._SH6_03 = this.CreateDescString(_ID_SH6_03, _CL_SH6_03, "SH6_03", 3); }
            return this._SH6_03; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_10
        { get {
            if ((this._SH6_10 == null)) { this._SH6_10 = this.CreateDescString(_ID_SH6_10, _CL_SH6_10, "SH6_10", 3); }
            return this._SH6_10; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_11
        { get {
            if ((this._SH6_11 == null)) { this._SH6_11 = this.CreateDescString(_ID_SH6_11, _CL_SH6_11, "SH6_11", 3); }
            return this._SH6_11; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_12
        { get {
            if ((this._SH6_12 == null)) { this._SH6_12 = this.CreateDescString(_ID_SH6_12, _CL_SH6_12, "SH6_12", 40); }
            return this._SH6_12; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_22
        { get {
            if ((this._SH6_22 == null)) { this._SH6_22 = this.CreateDescString(_ID_SH6_22, _CL_SH6_22, "SH6_22", 100); }
            return this._SH6_22; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_23
        { get {
            if ((this._SH6_23 == null)) { this._SH6_23 = this.CreateDescString(_ID_SH6_23, _CL_SH6_23, "SH6_23", 9); }
            return this._SH6_23; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_24
        { get {
            if ((this._SH6_24 == null)) { this._SH6_24 = this.CreateDescString(_ID_SH6_24, _CL_SH6_24, "SH6_24", 9); }
            return this._SH6_24; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_25
        { get {
            if ((this._SH6_25 == null)) { this._SH6_25 = this.CreateDescString(_ID_SH6_25, _CL_SH6_25, "SH6_25", 38); }
            return this._SH6_25; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_26
        { get {
            // Size 1, so this column holds a single character. SH6_38 has the same size.
            if ((this._SH6_26 == null)) { this._SH6_26 = this.CreateDescString(_ID_SH6_26, _CL_SH6_26, "SH6_26", 1); }
            return this._SH6_26; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_27
        { get {
            if ((this._SH6_27 == null)) { this._SH6_27 = this.CreateDescString(_ID_SH6_27, _CL_SH6_27, "SH6_27", 2); }
            return this._SH6_27; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_29
        { get {
            if ((this._SH6_29 == null)) { this._SH6_29 = this.CreateDescString(_ID_SH6_29, _CL_SH6_29, "SH6_29", 9); }
            return this._SH6_29; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_30
        { get {
            if ((this._SH6_30 == null)) { this._SH6_30 = this.CreateDescString(_ID_SH6_30, _CL_SH6_30, "SH6_30", 90); }
            return this._SH6_30; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_31
        { get {
            if ((this._SH6_31 == null)) { this._SH6_31 = this.CreateDescString(_ID_SH6_31, _CL_SH6_31, "SH6_31", 34); }
            return this._SH6_31; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_32
        { get {
            if ((this._SH6_32 == null)) { this._SH6_32 = this.CreateDescString(_ID_SH6_32, _CL_SH6_32, "SH6_32", 34); }
            return this._SH6_32; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_33
        { get {
            if ((this._SH6_33 == null)) { this._SH6_33 = this.CreateDescString(_ID_SH6_33, _CL_SH6_33, "SH6_33", 18); }
            return this._SH6_33; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_34
        { get {
            if ((this._SH6_34 == null)) { this._SH6_34 = this.CreateDescString(_ID_SH6_34, _CL_SH6_34, "SH6_34", 2); }
            return this._SH6_34; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_35
        { get {
            if ((this._SH6_35 == null)) { this._SH6_35 = this.CreateDescString(_ID_SH6_35, _CL_SH6_35, "SH6_35", 9); }
            return this._SH6_35; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_37
        { get {
            if ((this._SH6_37 == null)) { this._SH6_37 = this.CreateDescString(_ID_SH6_37, _CL_SH6_37, "SH6_37", 100); }
            return this._SH6_37; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_38
        { get {
            if ((this._SH6_38 == null)) { this._SH6_38 = this.CreateDescString(_ID_SH6_38, _CL_SH6_38, "SH6_38", 1); }
            return this._SH6_38; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_39
        { get {
            if ((this._SH6_39 == null)) { this._SH6_39 = this.CreateDescString(_ID_SH6_39, _CL_SH6_39, "SH6_39", 20); }
            return this._SH6_39; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_40
        { get {
            if ((this._SH6_40 == null)) { this._SH6_40 = this.CreateDescString(_ID_SH6_40, _CL_SH6_40, "SH6_40", 20); }
            return this._SH6_40; } }

        [ColumnDescriptor] public ExtCore_DescString SH6_41
        { get {
            if ((this._SH6_41 == null)) { this._SH6_41 = this.CreateDescString(_ID_SH6_41, _CL_SH6_41, "SH6_41", 8); }
            return this._SH6_41; } }

        #endregion

        // Data model changes.

        #region Data model changes

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetType() reflects the runtime type, so a subclass's members are also returned. The
            // field flags ask for instance members only, so the _ID_ and _CL_ constants, which are
            // static, are left out. The protected _SH6_ backing fields are included.
            // GetProperties() with no flags returns public properties only.
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        #endregion

        // Foreign key references.

        #region Key references

        [AutoUpdate]
        public override void RegisterTableReferences()
        {

        }

        #endregion

        // Other data.

        public override void SetTableInfo()
        {
            // Built the same way as the column names: "TB" followed by TableId 20462 padded to six
            // digits.
            this.TableName = "TB020462";
            // This number appears in TableName and is one less than the identity column id. Keep
            // all three consistent.
            this.TableId = 20462;
            this.ViewName = "viewFEC_ScheduleH6";
            this.DisplayName = "FEC Schedule H6";
            this.SymbolicName = "FECScheduleH6";
            this.TriggersSupplied = false;
            this.ApplicationModes.AddIfNeeded(43957);
            this.ApplicationModes.AddIfNeeded(44182);

            // Runs last, after the names, id and modes above are set, so those values are already
            // in place when it is called.
            this.SqlInitialize();
        }
    }
}

// End of file.
