/*
 * Maps one SQL table, with its view, to a typed row class, exposing each column as a lazily
 * created descriptor of decimal, integer or string kind, keyed by a numeric id and a "CL"-prefixed
 * column name. The base class drives the lifecycle: SetTableInfo supplies the table, view and
 * display names, DefineConstraints adds the foreign key on SH1_RptId, and GetReflectionInfo hands
 * back the properties and fields it inspects. Static helpers and the SelectRowsForReport overloads
 * then filter rows for one report, deleting them or building select SQL. All instances share one
 * static metadata object.
 */
using ExtCore;
using System.Data.SqlClient;

namespace TrlCore
{
   [AutoUpdate]
   [SqlTable]
   public class TrlCore_SqlTable_FEC_ScheduleH1 : TrlCore_SqlTable
   {

      //Class constants -- These should be the same as shown in the IDE Properties (Details) pane for each column.
      public const int _ID_FormType = 11419;
      /// <summary>
      /// Ids are not in the same order as the SH1 suffixes, for example SH1_03 is 19248 while
      /// SH1_05 is 11424, so look each one up by name rather than assuming a sequence.
      /// </summary>
      public const int _ID_FecNumber = 11418;
      public const int _ID_SH1_03 = 19248;
      public const int _ID_SH1_04 = 19249;
      public const int _ID_SH1_05 = 11424;
      public const int _ID_SH1_06 = 11425;
      public const int _ID_SH1_07 = 11420;
      public const int _ID_SH1_08 = 11421;
      public const int _ID_SH1_09 = 11422;
      public const int _ID_SH1_10 = 11444;
      public const int _ID_SH1_11 = 11445;
      public const int _ID_SH1_12 = 11441;
      public const int _ID_SH1_13 = 11442;
      public const int _ID_SH1_14 = 11443;
      public const int _ID_SH1_15 = 11429;
      public const int _ID_SH1_16 = 11436;
      public const int _ID_SH1_17 = 11435;
      public const int _ID_SH1_18 = 11432;
      public const int _ID_SH1_19 = 11427;
      public const int _ID_SH1_20 = 11428;
      public const int _ID_SH1_21 = 11431;
      public const int _ID_SH1_22 = 11430;
      public const int _ID_SH1_23 = 11438;
      public const int _ID_SH1_24 = 11437;
      public const int _ID_SH1_25 = 11433;
      public const int _ID_SH1_26 = 11434;
      public const int _ID_SH1_27 = 19250;
      public const int _ID_SH1_28 = 11417;
      public const int _ID_SH1_29 = 11440;
      public const int _ID_SH1_30 = 19251;
      public const int _ID_SH1_31 = 19252;
      public const int _ID_SH1_32 = 19253;
      public const int _ID_SH1_33 = 19254;
      public const int _ID_SH1_34 = 42770;
      public const int _ID_SH1_35 = 42771;
      public const int _ID_SH1_36 = 42772;
      public const int _ID_SH1_37 = 42773;
      public const int _ID_SH1_38 = 42774;
      public const int _ID_SH1_39 = 42775;
      /// <summary>
      /// The identity column and the report link column sit outside the SH1_nn numbering; both are
      /// integer descriptors further down.
      /// </summary>
      public const int _ID_SH1_Identity = 11439;
      public const int _ID_SH1_RptId = 11426;

      /// <summary>
      /// Each _CL string is "CL" followed by the matching _ID value zero-padded to six digits, so
      /// 11419 gives "CL011419"; both constants go into every Create call together, so keep each
      /// pair in step.
      /// </summary>
      public const string _CL_FormType = "CL011419";
      public const string _CL_FecNumber = "CL011418";
      public const string _CL_SH1_03 = "CL019248";
      public const string _CL_SH1_04 = "CL019249";
      public const string _CL_SH1_05 = "CL011424";
      public const string _CL_SH1_06 = "CL011425";
      public const string _CL_SH1_07 = "CL011420";
      public const string _CL_SH1_08 = "CL011421";
      public const string _CL_SH1_09 = "CL011422";
      public const string _CL_SH1_10 = "CL011444";
      public const string _CL_SH1_11 = "CL011445";
      public const string _CL_SH1_12 = "CL011441";
      public const string _CL_SH1_13 = "CL011442";
      public const string _CL_SH1_14 = "CL011443";
      public const string _CL_SH1_15 = "CL011429";
      public const string _CL_SH1_16 = "CL011436";
      public const string _CL_SH1_17 = "CL011435";
      public const string _CL_SH1_18 = "CL011432";
      public const string _CL_SH1_19 = "CL011427";
      public const string _CL_SH1_20 = "CL011428";
      public const string _CL_SH1_21 = "CL011431";
      public const string _CL_SH1_22 = "CL011430";
      public const string _CL_SH1_23 = "CL011438";
      public const string _CL_SH1_24 = "CL011437";
      public const string _CL_SH1_25 = "CL011433";
      public const string _CL_SH1_26 = "CL011434";
      public const string _CL_SH1_27 = "CL019250";
      public const string _CL_SH1_28 = "CL011417";
      public const string _CL_SH1_29 = "CL011440";
      public const string _CL_SH1_30 = "CL019251";
      public const string _CL_SH1_31 = "CL019252";
      public const string _CL_SH1_32 = "CL019253";
      public const string _CL_SH1_33 = "CL019254";
      public const string _CL_SH1_34 = "CL042770";
      public const string _CL_SH1_35 = "CL042771";
      public const string _CL_SH1_36 = "CL042772";
      public const string _CL_SH1_37 = "CL042773";
      public const string _CL_SH1_38 = "CL042774";
      public const string _CL_SH1_39 = "CL042775";
      public const string _CL_SH1_Identity = "CL011439";
      public const string _CL_SH1_RptId = "CL011426";

      #region Implementation

      /// <summary>
      /// Re-exposes the base class context under the same name, so callers holding this type get it
      /// as TrlCore_Context.
      /// </summary>
      public new TrlCore_Context context { get { return base.context; } }

      /// <summary>
      /// Returns a single static instance, so every object of this class reads and writes the same
      /// table metadata.
      /// </summary>
      public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

      #endregion Implementation

      #region ValueProperties

      /// <summary>
      /// Each column property builds its descriptor on first read and caches it in the protected
      /// backing field, so later reads return the same object and columns nobody touches are never
      /// created.
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_03 { get { if (_SH1_03 == null) { _SH1_03 = CreateDescDecimal(_ID_SH1_03, _CL_SH1_03, nameof(SH1_03)); } return _SH1_03; } }
      protected ExtCore_DescDecimal _SH1_03;

      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_04 { get { if (_SH1_04 == null) { _SH1_04 = CreateDescDecimal(_ID_SH1_04, _CL_SH1_04, nameof(SH1_04)); } return _SH1_04; } }
      protected ExtCore_DescDecimal _SH1_04;

      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_05 { get { if (_SH1_05 == null) { _SH1_05 = CreateDescDecimal(_ID_SH1_05, _CL_SH1_05, nameof(SH1_05)); } return _SH1_05; } }
      protected ExtCore_DescDecimal _SH1_05;

      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_06 { get { if (_SH1_06 == null) { _SH1_06 = CreateDescDecimal(_ID_SH1_06, _CL_SH1_06, nameof(SH1_06)); } return _SH1_06; } }
      protected ExtCore_DescDecimal _SH1_06;

      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_07 { get { if (_SH1_07 == null) { _SH1_07 = CreateDescDecimal(_ID_SH1_07, _CL_SH1_07, nameof(SH1_07)); } return _SH1_07; } }
      protected ExtCore_DescDecimal _SH1_07;

      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_08 { get { if (_SH1_08 == null) { _SH1_08 = CreateDescDecimal(_ID_SH1_08, _CL_SH1_08, nameof(SH1_08)); } return _SH1_08; } }
      protected ExtCore_DescDecimal _SH1_08;

      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_09 { get { if (_SH1_09 == null) { _SH1_09 = CreateDescDecimal(_ID_SH1_09, _CL_SH1_09, nameof(SH1_09)); } return _SH1_09; } }
      protected ExtCore_DescDecimal _SH1_09;

      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_10 { get { if (_SH1_10 == null) { _SH1_10 = CreateDescDecimal(_ID_SH1_10, _CL_SH1_10, nameof(SH1_10)); } return _SH1_10; } }
      protected ExtCore_DescDecimal _SH1_10;

      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_11 { get { if (_SH1_11 == null) { _SH1_11 = CreateDescDecimal(_ID_SH1_11, _CL_SH1_11, nameof(SH1_11)); } return _SH1_11; } }
      protected ExtCore_DescDecimal _SH1_11;

      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_12 { get { if (_SH1_12 == null) { _SH1_12 = CreateDescDecimal(_ID_SH1_12, _CL_SH1_12, nameof(SH1_12)); } return _SH1_12; } }
      protected ExtCore_DescDecimal _SH1_12;

      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_13 { get { if (_SH1_13 == null) { _SH1_13 = CreateDescDecimal(_ID_SH1_13, _CL_SH1_13, nameof(SH1_13)); } return _SH1_13; } }
      protected ExtCore_DescDecimal _SH1_13;

      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_14 { get { if (_SH1_14 == null) { _SH1_14 = CreateDescDecimal(_ID_SH1_14, _CL_SH1_14, nameof(SH1_14)); } return _SH1_14; } }
      protected ExtCore_DescDecimal _SH1_14;

      /// <summary>
      /// SH1_27 is declared with the decimal columns even though its number falls among the integer
      /// ones; its type comes from CreateDescDecimal, not from its position.
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescDecimal SH1_27 { get { if (_SH1_27 == null) { _SH1_27 = CreateDescDecimal(_ID_SH1_27, _CL_SH1_27, nameof(SH1_27)); } return _SH1_27; } }
      protected ExtCore_DescDecimal _SH1_27;

      /// <summary>
      /// From here the SH1 columns are created with CreateDescInteger rather than
      /// CreateDescDecimal, so they hold integer values.
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_15 { get { if (_SH1_15 == null) { _SH1_15 = CreateDescInteger(_ID_SH1_15, _CL_SH1_15, nameof(SH1_15)); } return _SH1_15; } }
      protected ExtCore_DescInteger _SH1_15;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_16 { get { if (_SH1_16 == null) { _SH1_16 = CreateDescInteger(_ID_SH1_16, _CL_SH1_16, nameof(SH1_16)); } return _SH1_16; } }
      protected ExtCore_DescInteger _SH1_16;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_17 { get { if (_SH1_17 == null) { _SH1_17 = CreateDescInteger(_ID_SH1_17, _CL_SH1_17, nameof(SH1_17)); } return _SH1_17; } }
      protected ExtCore_DescInteger _SH1_17;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_18 { get { if (_SH1_18 == null) { _SH1_18 = CreateDescInteger(_ID_SH1_18, _CL_SH1_18, nameof(SH1_18)); } return _SH1_18; } }
      protected ExtCore_DescInteger _SH1_18;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_19 { get { if (_SH1_19 == null) { _SH1_19 = CreateDescInteger(_ID_SH1_19, _CL_SH1_19, nameof(SH1_19)); } return _SH1_19; } }
      protected ExtCore_DescInteger _SH1_19;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_20 { get { if (_SH1_20 == null) { _SH1_20 = CreateDescInteger(_ID_SH1_20, _CL_SH1_20, nameof(SH1_20)); } return _SH1_20; } }
      protected ExtCore_DescInteger _SH1_20;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_21 { get { if (_SH1_21 == null) { _SH1_21 = CreateDescInteger(_ID_SH1_21, _CL_SH1_21, nameof(SH1_21)); } return _SH1_21; } }
      protected ExtCore_DescInteger _SH1_21;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_22 { get { if (_SH1_22 == null) { _SH1_22 = CreateDescInteger(_ID_SH1_22, _CL_SH1_22, nameof(SH1_22)); } return _SH1_22; } }
      protected ExtCore_DescInteger _SH1_22;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_23 { get { if (_SH1_23 == null) { _SH1_23 = CreateDescInteger(_ID_SH1_23, _CL_SH1_23, nameof(SH1_23)); } return _SH1_23; } }
      protected ExtCore_DescInteger _SH1_23;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_24 { get { if (_SH1_24 == null) { _SH1_24 = CreateDescInteger(_ID_SH1_24, _CL_SH1_24, nameof(SH1_24)); } return _SH1_24; } }
      protected ExtCore_DescInteger _SH1_24;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_25 { get { if (_SH1_25 == null) { _SH1_25 = CreateDescInteger(_ID_SH1_25, _CL_SH1_25, nameof(SH1_25)); } return _SH1_25; } }
      protected ExtCore_DescInteger _SH1_25;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_26 { get { if (_SH1_26 == null) { _SH1_26 = CreateDescInteger(_ID_SH1_26, _CL_SH1_26, nameof(SH1_26)); } return _SH1_26; } }
      protected ExtCore_DescInteger _SH1_26;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_35 { get { if (_SH1_35 == null) { _SH1_35 = CreateDescInteger(_ID_SH1_35, _CL_SH1_35, nameof(SH1_35)); } return _SH1_35; } }
      protected ExtCore_DescInteger _SH1_35;

      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_36 { get { if (_SH1_36 == null) { _SH1_36 = CreateDescInteger(_ID_SH1_36, _CL_SH1_36, nameof(SH1_36)); } return _SH1_36; } }
      protected ExtCore_DescInteger _SH1_36;

      /// <summary>
      /// The identity column is built through CreateDescInteger_Identity and carries [IdentityKey],
      /// which sets it apart from the plain integer columns.
      /// </summary>
      [IdentityKey]
      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_Identity { get { if (_SH1_Identity == null) { _SH1_Identity = CreateDescInteger_Identity(_ID_SH1_Identity, _CL_SH1_Identity, nameof(SH1_Identity)); } return _SH1_Identity; } }
      protected ExtCore_DescInteger _SH1_Identity;

      /// <summary>
      /// Besides caching the descriptor, the first read stores it in the inherited
      /// descintegerOwnerKey, so that field is set only once SH1_RptId has been read;
      /// DefineConstraints and DeleteRowsForReport both read it.
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescInteger SH1_RptId { get { if (_SH1_RptId == null) { descintegerOwnerKey = _SH1_RptId = CreateDescInteger(_ID_SH1_RptId, _CL_SH1_RptId, nameof(SH1_RptId)); } return _SH1_RptId; } }
      protected ExtCore_DescInteger _SH1_RptId;

      #endregion ValueProperties

      #region StringProperties

      /// <summary>
      /// String descriptors take a length as their last argument: 8 for FormType, 9 for FecNumber,
      /// 20 for SH1_29 and 1 for every other string column.
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescString FormType { get { if (_FormType == null) { _FormType = CreateDescString(_ID_FormType, _CL_FormType, nameof(FormType), 8); } return _FormType; } }
      protected ExtCore_DescString _FormType;

      [ColumnDescriptor]
      public ExtCore_DescString FecNumber { get { if (_FecNumber == null) { _FecNumber = CreateDescString(_ID_FecNumber, _CL_FecNumber, nameof(FecNumber), 9); } return _FecNumber; } }
      protected ExtCore_DescString _FecNumber;

      /// <summary>
      /// SH1_28 and the SH1_30 to SH1_39 string columns are all created with length 1.
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescString SH1_28 { get { if (_SH1_28 == null) { _SH1_28 = CreateDescString(_ID_SH1_28, _CL_SH1_28, nameof(SH1_28), 1); } return _SH1_28; } }
      protected ExtCore_DescString _SH1_28;

      [ColumnDescriptor]
      public ExtCore_DescString SH1_29 { get { if (_SH1_29 == null) { _SH1_29 = CreateDescString(_ID_SH1_29, _CL_SH1_29, nameof(SH1_29), 20); } return _SH1_29; } }
      protected ExtCore_DescString _SH1_29;

      [ColumnDescriptor]
      public ExtCore_DescString SH1_30 { get { if (_SH1_30 == null) { _SH1_30 = CreateDescString(_ID_SH1_30, _CL_SH1_30, nameof(SH1_30), 1); } return _SH1_30; } }
      protected ExtCore_DescString _SH1_30;

      [ColumnDescriptor]
      public ExtCore_DescString SH1_31 { get { if (_SH1_31 == null) { _SH1_31 = CreateDescString(_ID_SH1_31, _CL_SH1_31, nameof(SH1_31), 1); } return _SH1_31; } }
      protected ExtCore_DescString _SH1_31;

      [ColumnDescriptor]
      public ExtCore_DescString SH1_32 { get { if (_SH1_32 == null) { _SH1_32 = CreateDescString(_ID_SH1_32, _CL_SH1_32, nameof(SH1_32), 1); } return _SH1_32; } }
      protected ExtCore_DescString _SH1_32;

      [ColumnDescriptor]
      public ExtCore_DescString SH1_33 { get { if (_SH1_33 == null) { _SH1_33 = CreateDescString(_ID_SH1_33, _CL_SH1_33, nameof(SH1_33), 1); } return _SH1_33; } }
      protected ExtCore_DescString _SH1_33;

      [ColumnDescriptor]
      public ExtCore_DescString SH1_34 { get { if (_SH1_34 == null) { _SH1_34 = CreateDescString(_ID_SH1_34, _CL_SH1_34, nameof(SH1_34), 1); } return _SH1_34; } }
      protected ExtCore_DescString _SH1_34;

      [ColumnDescriptor]
      public ExtCore_DescString SH1_37 { get { if (_SH1_37 == null) { _SH1_37 = CreateDescString(_ID_SH1_37, _CL_SH1_37, nameof(SH1_37), 1); } return _SH1_37; } }
      protected ExtCore_DescString _SH1_37;

      [ColumnDescriptor]
      public ExtCore_DescString SH1_38 { get { if (_SH1_38 == null) { _SH1_38 = CreateDescString(_ID_SH1_38, _CL_SH1_38, nameof(SH1_38), 1); } return _SH1_38; } }
      protected ExtCore_DescString _SH1_38;

      [ColumnDescriptor]
      public ExtCore_DescString SH1_39 { get { if (_SH1_39 == null) { _SH1_39 = CreateDescString(_ID_SH1_39, _CL_SH1_39, nameof(SH1_39), 1); } return _SH1_39; } }
      protected ExtCore_DescString _SH1_39;

      #endregion StringProperties

      /// <summary>
      /// Passes the context straight to the base; the overloads below also forward a flgSelect flag
      /// and/or a specific ExtCore_SqlDatabase unchanged.
      /// </summary>
      public TrlCore_SqlTable_FEC_ScheduleH1(TrlCore_Context context) : base(context) { }

      public TrlCore_SqlTable_FEC_ScheduleH1(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

      public TrlCore_SqlTable_FEC_ScheduleH1
         (
         TrlCore_Context context,
         ExtCore_SqlDatabase sqldatabase
         )
         : base(context, sqldatabase)
      {
      }

      public TrlCore_SqlTable_FEC_ScheduleH1
         (
         TrlCore_Context context,
         ExtCore_SqlDatabase sqldatabase,
         bool flgSelect
         )
         : base(context, sqldatabase, flgSelect)
      {
      }

      /// <summary>
      /// Declares the single foreign key on this table, tying the report link column to a column of
      /// another table.
      /// </summary>
      public override void DefineConstraints()
      {
         // Reading SH1_RptId here also creates the descriptor and sets descintegerOwnerKey as a
         // side effect; the other table and column are named in the same TB/CL form as this
         // table's own TableName and _CL constants.
         DefineConstraint_Foreign(SH1_RptId, "TB010713", "CL010770");
      }

      /// <summary>
      /// Deletes every row whose SH1_RptId equals intId through the caller's connection; for intId
      /// 42 all rows with SH1_RptId 42 go, and none are removed if no row matches.
      /// </summary>
      public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
      {
         // A fresh instance is built on each call, so no filter state from another object carries
         // into the delete.
         var tbl = new TrlCore_SqlTable_FEC_ScheduleH1(context);
         // AltWhere filters on SH1_RptId, not on FecNumber as the SelectRowsForReport overloads
         // do.
         tbl.AltWhere(tbl.SH1_RptId, "=", intId);
         // The delete runs on the supplied sqlconn, so the caller controls the connection and any
         // transaction around it.
         tbl.SqlDelete(sqlconn);
      }

      /// <summary>
      /// Supplies the reflection data the base class inspects for this table.
      /// </summary>
      [AutoUpdate]
      protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo
      (
      )
      {
         // GetProperties() with no flags returns the public properties, which includes the column
         // properties; the fields call adds instance fields of any visibility, so protected
         // backing fields such as _SH1_03 are included.
         return
            (
            GetType().GetProperties(),
            GetType().GetFields
               (
               System.Reflection.BindingFlags.Instance |
               System.Reflection.BindingFlags.NonPublic |
               System.Reflection.BindingFlags.Public
               )
            );
      }

      /// <summary>
      /// This table registers no references, so the override is deliberately empty.
      /// </summary>
      [AutoUpdate]
      public override void RegisterTableReferences()
      {
      }

      /// <summary>
      /// Adds the inherited Include column to the selected columns alongside the declared ones.
      /// </summary>
      public override void SelectAdditionalColumns()
      {
         SelectColumn(Include);
      }

      /// <summary>
      /// Builds select SQL for rows whose FecNumber column equals intId and returns the text
      /// without running it.
      /// </summary>
      public string SelectRowsForReport(int intId)
      {
         // CL011418 is the FecNumber column name from _CL_FecNumber, and the integer goes into the
         // text as a literal: intId 7 yields "CL011418=7"; strWhere is assigned outright,
         // replacing any earlier filter text.
         strWhere = "CL011418=" + intId.ToString();
         // SetSqlSelect must run after strWhere is set so that strSql contains this filter.
         SetSqlSelect();
         return strSql;
      }

      /// <summary>
      /// Same FecNumber filter as the integer overload, but the value is passed as an SQL parameter
      /// rather than written into the SQL text.
      /// </summary>
      public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
      {
         // Where takes the descriptor and parameter object, so the SQL text holds no literal
         // report id.
         Where(FecNumber, "=", sqlparmReportId);
         SetSqlSelect();
         return strSql;
      }

      /// <summary>
      /// Sets the table, view and display identity that the base class uses for this table.
      /// </summary>
      public override void SetTableInfo()
      {
         TableName = "TB011416";
         // TableId matches the digits of TableName, in the same way as the column ids and _CL
         // names.
         TableId = 11416;
         ViewName = "viewFEC_ScheduleH1";
         DisplayName = "FEC Schedule H1";
         SymbolicName = "FECScheduleH1";
         // TriggersSupplied is false for this table.
         TriggersSupplied = false;
         // Registers two application mode ids with ApplicationModes.
         ApplicationModes.AddIfNeeded(43957);
         ApplicationModes.AddIfNeeded(44182);
         // SqlInitialize runs only after all names, ids and modes above are assigned, so it starts
         // with them in place.
         SqlInitialize();
      }

   }
}
