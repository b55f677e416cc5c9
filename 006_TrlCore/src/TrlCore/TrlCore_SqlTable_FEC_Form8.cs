/*
 * Maps one SQL table of Form 8 data, whose rows are tied to a report through F8_RptId, onto typed
 * column descriptor objects built on TrlCore_SqlTable. Each column has a protected backing field,
 * a property that creates its descriptor lazily on first read, an _ID constant and a _CL column
 * name string, and the four must stay in step. SetTableInfo gives the table its name, ID and
 * application modes, DefineConstraints adds the foreign key on F8_RptId, and GetReflectionInfo
 * hands the base class the properties and fields to inspect. Rows for one report are selected by
 * building a where clause and SQL text on the instance, or deleted through the static
 * DeleteRowsForReport on a throwaway instance. All instances share one static StaticData object.
 */
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;
using TrlCore;

namespace TrlCore
{
	/******************* TrlCore_SqlTable_FEC_Form8 ******************/

	/// <summary>
	///
	/// This table stores basic data for FEC Form 8s for each report. For electronic filing, the FEC requires a specific version
	/// of one of their proprietary Common Data Format files, XML files with FEC-specific tags:
	/// see https://www.fec.gov/help-candidates-and-committees/filing-house-senate-paper-reports/efiling-requirements/
	///
	/// </summary>
	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_FEC_Form8 : TrlCore_SqlTable
	{
		/*  _DescObj Protected Variables  */

		protected ExtCore_DescDateTime		_newF8_10_oldF8_10;
		/// <summary>
		/// These are the three date-time descriptors. Like every backing field below, each stays
		/// null until its property is first read.
		/// </summary>
		protected ExtCore_DescDateTime		_newF8_21_oldF8_21;
		protected ExtCore_DescDateTime		_newF8_36_oldF8_32;
		/// <summary>
		/// Decimal columns. The fields are grouped by descriptor type, not by the numbering in
		/// their names, and each is paired with an _ID constant and a _CL column name further down.
		/// </summary>
		protected ExtCore_DescDecimal		_newF8_09_oldF8_09;
		protected ExtCore_DescDecimal		_newF8_11_oldF8_11;
		protected ExtCore_DescDecimal		_newF8_12_oldF8_12;
		protected ExtCore_DescDecimal		_newF8_13_oldF8_13;
		protected ExtCore_DescDecimal		_newF8_14_oldF8_14;
		protected ExtCore_DescDecimal		_newF8_15_oldF8_15;
		protected ExtCore_DescDecimal		_newF8_18_oldF8_18;
		protected ExtCore_DescDecimal		_newF8_19_oldF8_19;
		/// <summary>
		/// Backing field for the identity key column. Its getter fills it through the
		/// identity-specific factory rather than the plain integer one.
		/// </summary>
		protected ExtCore_DescInteger		_F8_Identity;
		/// <summary>
		/// Backing field for the report link. Its getter also stores the same descriptor in the
		/// inherited descintegerOwnerKey.
		/// </summary>
		protected ExtCore_DescInteger		_F8_RptId;
		protected ExtCore_DescInteger		_newF8_16_oldF8_16;
		protected ExtCore_DescInteger		_newF8_17_oldF8_17;
		/// <summary>
		/// String columns. Each getter passes an extra integer to CreateDescString, and the value
		/// varies per column, from 1 up to 300.
		/// </summary>
		protected ExtCore_DescString		_newF8_01_oldF8_01;
		protected ExtCore_DescString		_newF8_02_oldF8_02;
		protected ExtCore_DescString		_newF8_03_oldF8_03;
		protected ExtCore_DescString		_newF8_04_oldF8_04;
		protected ExtCore_DescString		_newF8_05_oldF8_05;
		protected ExtCore_DescString		_newF8_06_oldF8_06;
		protected ExtCore_DescString		_newF8_07_oldF8_07;
		protected ExtCore_DescString		_newF8_08_oldF8_08;
		protected ExtCore_DescString		_newF8_20_oldF8_20;
		protected ExtCore_DescString		_newF8_22_oldF8_22;
		protected ExtCore_DescString		_newF8_23_oldF8_23;
		protected ExtCore_DescString		_newF8_24_oldF8_24;
		protected ExtCore_DescString		_newF8_25_oldF8_25;
		protected ExtCore_DescString		_newF8_26_oldF8_26;
		protected ExtCore_DescString		_newF8_27_oldF8_27;
		protected ExtCore_DescString		_newF8_28_oldF8_28;
		protected ExtCore_DescString		_newF8_29_oldF8_29;
		protected ExtCore_DescString		_newF8_30_oldF8_30;
		/// <summary>
		/// These five share the _derived suffix and take IDs 44562 to 44566, outside the 20233 to
		/// 20266 range used by the rest of the table.
		/// </summary>
		protected ExtCore_DescString		_newF8_31_oldF8_31_derived;
		protected ExtCore_DescString		_newF8_32_oldF8_31_derived;
		protected ExtCore_DescString		_newF8_33_oldF8_31_derived;
		protected ExtCore_DescString		_newF8_34_oldF8_31_derived;
		protected ExtCore_DescString		_newF8_35_oldF8_31_derived;
		/// <summary>
		/// Holds ID 20265, between newF8_30_oldF8_30 (20264) and newF8_36_oldF8_32 (20266) in the
		/// ID sequence.
		/// </summary>
		protected ExtCore_DescString		_newF8Unu_oldF8_31;

		/*  TrlCore_Context Property  */

		public new TrlCore_Context context
		{
			// The new modifier hides the inherited context member. This getter hands back the base
			// value unchanged, typed as TrlCore_Context.
			get { return base.context; }
		}


		/*  SqlTableStaticData Property  */

		public override ExtCore_SqlTableStaticData StaticData
		{
			// Returns the single static instance declared further down, so every
			// TrlCore_SqlTable_FEC_Form8 object shares one StaticData.
			get { return _StaticData;}
		}

		/*  Constructors  */

		public TrlCore_SqlTable_FEC_Form8
			(
			TrlCore_Context context
			) : base(context)
		{
		}
		/// <summary>
		/// The flgSelect flag is only forwarded to the base constructor. DeleteRowsForReport builds
		/// its table through this overload with true.
		/// </summary>
		public TrlCore_SqlTable_FEC_Form8
			(
			TrlCore_Context context,
			bool flgSelect
			) : base(context, flgSelect)
		{
		}
		/// <summary>
		/// Takes an explicit ExtCore_SqlDatabase and forwards it to the base constructor.
		/// </summary>
		public TrlCore_SqlTable_FEC_Form8
			(
			TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase
			) : base(context, sqldatabase)
		{
		}
		/// <summary>
		/// Combines the database and flgSelect overloads. Each of the four constructors does
		/// nothing beyond calling the matching base constructor.
		/// </summary>
		public TrlCore_SqlTable_FEC_Form8
			(
			TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase,
			bool flgSelect
			) : base(context, sqldatabase, flgSelect)
		{
		}

		/*  _DescObj Property Members  */

		[ColumnDescriptor]
		public ExtCore_DescDateTime		newF8_10_oldF8_10
		{
			get	{
				// The descriptor is built once, on first read, from the column's _ID and _CL
				// constants and cached in the field, so later reads return the same object. nameof
				// keeps the passed name in step if the property is renamed.
				if (_newF8_10_oldF8_10 == null)
					_newF8_10_oldF8_10 = CreateDescDateTime(_ID_newF8_10_oldF8_10, _CL_newF8_10_oldF8_10, nameof(newF8_10_oldF8_10));
				return _newF8_10_oldF8_10;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescDateTime		newF8_21_oldF8_21
		{
			get	{
				if (_newF8_21_oldF8_21 == null)
					_newF8_21_oldF8_21 = CreateDescDateTime(_ID_newF8_21_oldF8_21, _CL_newF8_21_oldF8_21, nameof(newF8_21_oldF8_21));
				return _newF8_21_oldF8_21;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescDateTime		newF8_36_oldF8_32
		{
			get	{
				if (_newF8_36_oldF8_32 == null)
					_newF8_36_oldF8_32 = CreateDescDateTime(_ID_newF8_36_oldF8_32, _CL_newF8_36_oldF8_32, nameof(newF8_36_oldF8_32));
				return _newF8_36_oldF8_32;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescDecimal		newF8_09_oldF8_09
		{
			get	{
				if (_newF8_09_oldF8_09 == null)
					_newF8_09_oldF8_09 = CreateDescDecimal(_ID_newF8_09_oldF8_09, _CL_newF8_09_oldF8_09, nameof(newF8_09_oldF8_09));
				return _newF8_09_oldF8_09;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescDecimal		newF8_11_oldF8_11
		{
			get	{
				if (_newF8_11_oldF8_11 == null)
					_newF8_11_oldF8_11 = CreateDescDecimal(_ID_newF8_11_oldF8_11, _CL_newF8_11_oldF8_11, nameof(newF8_11_oldF8_11));
				return _newF8_11_oldF8_11;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescDecimal		newF8_12_oldF8_12
		{
			get	{
				if (_newF8_12_oldF8_12 == null)
					_newF8_12_oldF8_12 = CreateDescDecimal(_ID_newF8_12_oldF8_12, _CL_newF8_12_oldF8_12, nameof(newF8_12_oldF8_12));
				return _newF8_12_oldF8_12;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescDecimal		newF8_13_oldF8_13
		{
			get	{
				if (_newF8_13_oldF8_13 == null)
					_newF8_13_oldF8_13 = CreateDescDecimal(_ID_newF8_13_oldF8_13, _CL_newF8_13_oldF8_13, nameof(newF8_13_oldF8_13));
				return _newF8_13_oldF8_13;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescDecimal		newF8_14_oldF8_14
		{
			get	{
				if (_newF8_14_oldF8_14 == null)
					_newF8_14_oldF8_14 = CreateDescDecimal(_ID_newF8_14_oldF8_14, _CL_newF8_14_oldF8_14, nameof(newF8_14_oldF8_14));
				return _newF8_14_oldF8_14;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescDecimal		newF8_15_oldF8_15
		{
			get	{
				if (_newF8_15_oldF8_15 == null)
					_newF8_15_oldF8_15 = CreateDescDecimal(_ID_newF8_15_oldF8_15, _CL_newF8_15_oldF8_15, nameof(newF8_15_oldF8_15));
				return _newF8_15_oldF8_15;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescDecimal		newF8_18_oldF8_18
		{
			get	{
				if (_newF8_18_oldF8_18 == null)
					_newF8_18_oldF8_18 = CreateDescDecimal(_ID_newF8_18_oldF8_18, _CL_newF8_18_oldF8_18, nameof(newF8_18_oldF8_18));
				return _newF8_18_oldF8_18;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescDecimal		newF8_19_oldF8_19
		{
			get	{
				if (_newF8_19_oldF8_19 == null)
					_newF8_19_oldF8_19 = CreateDescDecimal(_ID_newF8_19_oldF8_19, _CL_newF8_19_oldF8_19, nameof(newF8_19_oldF8_19));
				return _newF8_19_oldF8_19;
			}
			}
		/// <summary>
		/// IdentityKey marks this as the table's identity column. Its getter calls
		/// CreateDescInteger_Identity instead of CreateDescInteger.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger		F8_Identity
		{
			get	{
				if (_F8_Identity == null)
					_F8_Identity = CreateDescInteger_Identity(_ID_F8_Identity, _CL_F8_Identity, nameof(F8_Identity));
				return _F8_Identity;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger		F8_RptId
		{
			get	{
				if (_F8_RptId == null)
					descintegerOwnerKey = _F8_RptId = CreateDescInteger(_ID_F8_RptId, _CL_F8_RptId, nameof(F8_RptId));
				return _F8_RptId;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger		newF8_16_oldF8_16
		{
			get	{
				if (_newF8_16_oldF8_16 == null)
					_newF8_16_oldF8_16 = CreateDescInteger(_ID_newF8_16_oldF8_16, _CL_newF8_16_oldF8_16, nameof(newF8_16_oldF8_16));
				return _newF8_16_oldF8_16;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger		newF8_17_oldF8_17
		{
			get	{
				if (_newF8_17_oldF8_17 == null)
					_newF8_17_oldF8_17 = CreateDescInteger(_ID_newF8_17_oldF8_17, _CL_newF8_17_oldF8_17, nameof(newF8_17_oldF8_17));
				return _newF8_17_oldF8_17;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_01_oldF8_01
		{
			get	{
				if (_newF8_01_oldF8_01 == null)
					_newF8_01_oldF8_01 = CreateDescString(_ID_newF8_01_oldF8_01, _CL_newF8_01_oldF8_01, nameof(newF8_01_oldF8_01), 8);
				return _newF8_01_oldF8_01;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_02_oldF8_02
		{
			get	{
				if (_newF8_02_oldF8_02 == null)
					_newF8_02_oldF8_02 = CreateDescString(_ID_newF8_02_oldF8_02, _CL_newF8_02_oldF8_02, nameof(newF8_02_oldF8_02), 9);
				return _newF8_02_oldF8_02;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_03_oldF8_03
		{
			get	{
				if (_newF8_03_oldF8_03 == null)
					_newF8_03_oldF8_03 = CreateDescString(_ID_newF8_03_oldF8_03, _CL_newF8_03_oldF8_03, nameof(newF8_03_oldF8_03), 90);
				return _newF8_03_oldF8_03;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_04_oldF8_04
		{
			get	{
				if (_newF8_04_oldF8_04 == null)
					_newF8_04_oldF8_04 = CreateDescString(_ID_newF8_04_oldF8_04, _CL_newF8_04_oldF8_04, nameof(newF8_04_oldF8_04), 34);
				return _newF8_04_oldF8_04;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_05_oldF8_05
		{
			get	{
				if (_newF8_05_oldF8_05 == null)
					_newF8_05_oldF8_05 = CreateDescString(_ID_newF8_05_oldF8_05, _CL_newF8_05_oldF8_05, nameof(newF8_05_oldF8_05), 34);
				return _newF8_05_oldF8_05;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_06_oldF8_06
		{
			get	{
				if (_newF8_06_oldF8_06 == null)
					_newF8_06_oldF8_06 = CreateDescString(_ID_newF8_06_oldF8_06, _CL_newF8_06_oldF8_06, nameof(newF8_06_oldF8_06), 18);
				return _newF8_06_oldF8_06;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_07_oldF8_07
		{
			get	{
				if (_newF8_07_oldF8_07 == null)
					_newF8_07_oldF8_07 = CreateDescString(_ID_newF8_07_oldF8_07, _CL_newF8_07_oldF8_07, nameof(newF8_07_oldF8_07), 2);
				return _newF8_07_oldF8_07;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_08_oldF8_08
		{
			get	{
				if (_newF8_08_oldF8_08 == null)
					_newF8_08_oldF8_08 = CreateDescString(_ID_newF8_08_oldF8_08, _CL_newF8_08_oldF8_08, nameof(newF8_08_oldF8_08), 9);
				return _newF8_08_oldF8_08;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_20_oldF8_20
		{
			get	{
				if (_newF8_20_oldF8_20 == null)
					_newF8_20_oldF8_20 = CreateDescString(_ID_newF8_20_oldF8_20, _CL_newF8_20_oldF8_20, nameof(newF8_20_oldF8_20), 1);
				return _newF8_20_oldF8_20;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_22_oldF8_22
		{
			get	{
				if (_newF8_22_oldF8_22 == null)
					_newF8_22_oldF8_22 = CreateDescString(_ID_newF8_22_oldF8_22, _CL_newF8_22_oldF8_22, nameof(newF8_22_oldF8_22), 1);
				return _newF8_22_oldF8_22;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_23_oldF8_23
		{
			get	{
				if (_newF8_23_oldF8_23 == null)
					_newF8_23_oldF8_23 = CreateDescString(_ID_newF8_23_oldF8_23, _CL_newF8_23_oldF8_23, nameof(newF8_23_oldF8_23), 300);
				return _newF8_23_oldF8_23;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_24_oldF8_24
		{
			get	{
				if (_newF8_24_oldF8_24 == null)
					_newF8_24_oldF8_24 = CreateDescString(_ID_newF8_24_oldF8_24, _CL_newF8_24_oldF8_24, nameof(newF8_24_oldF8_24), 1);
				return _newF8_24_oldF8_24;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_25_oldF8_25
		{
			get	{
				if (_newF8_25_oldF8_25 == null)
					_newF8_25_oldF8_25 = CreateDescString(_ID_newF8_25_oldF8_25, _CL_newF8_25_oldF8_25, nameof(newF8_25_oldF8_25), 100);
				return _newF8_25_oldF8_25;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_26_oldF8_26
		{
			get	{
				if (_newF8_26_oldF8_26 == null)
					_newF8_26_oldF8_26 = CreateDescString(_ID_newF8_26_oldF8_26, _CL_newF8_26_oldF8_26, nameof(newF8_26_oldF8_26), 1);
				return _newF8_26_oldF8_26;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_27_oldF8_27
		{
			get	{
				if (_newF8_27_oldF8_27 == null)
					_newF8_27_oldF8_27 = CreateDescString(_ID_newF8_27_oldF8_27, _CL_newF8_27_oldF8_27, nameof(newF8_27_oldF8_27), 1);
				return _newF8_27_oldF8_27;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_28_oldF8_28
		{
			get	{
				if (_newF8_28_oldF8_28 == null)
					_newF8_28_oldF8_28 = CreateDescString(_ID_newF8_28_oldF8_28, _CL_newF8_28_oldF8_28, nameof(newF8_28_oldF8_28), 100);
				return _newF8_28_oldF8_28;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_29_oldF8_29
		{
			get	{
				if (_newF8_29_oldF8_29 == null)
					_newF8_29_oldF8_29 = CreateDescString(_ID_newF8_29_oldF8_29, _CL_newF8_29_oldF8_29, nameof(newF8_29_oldF8_29), 1);
				return _newF8_29_oldF8_29;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_30_oldF8_30
		{
			get	{
				if (_newF8_30_oldF8_30 == null)
					_newF8_30_oldF8_30 = CreateDescString(_ID_newF8_30_oldF8_30, _CL_newF8_30_oldF8_30, nameof(newF8_30_oldF8_30), 100);
				return _newF8_30_oldF8_30;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_31_oldF8_31_derived
		{
			get	{
				if (_newF8_31_oldF8_31_derived == null)
					_newF8_31_oldF8_31_derived = CreateDescString(_ID_newF8_31_oldF8_31_derived, _CL_newF8_31_oldF8_31_derived, nameof(newF8_31_oldF8_31_derived), 30);
				return _newF8_31_oldF8_31_derived;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_32_oldF8_31_derived
		{
			get	{
				if (_newF8_32_oldF8_31_derived == null)
					_newF8_32_oldF8_31_derived = CreateDescString(_ID_newF8_32_oldF8_31_derived, _CL_newF8_32_oldF8_31_derived, nameof(newF8_32_oldF8_31_derived), 20);
				return _newF8_32_oldF8_31_derived;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_33_oldF8_31_derived
		{
			get	{
				if (_newF8_33_oldF8_31_derived == null)
					_newF8_33_oldF8_31_derived = CreateDescString(_ID_newF8_33_oldF8_31_derived, _CL_newF8_33_oldF8_31_derived, nameof(newF8_33_oldF8_31_derived), 20);
				return _newF8_33_oldF8_31_derived;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_34_oldF8_31_derived
		{
			get	{
				if (_newF8_34_oldF8_31_derived == null)
					_newF8_34_oldF8_31_derived = CreateDescString(_ID_newF8_34_oldF8_31_derived, _CL_newF8_34_oldF8_31_derived, nameof(newF8_34_oldF8_31_derived), 10);
				return _newF8_34_oldF8_31_derived;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8_35_oldF8_31_derived
		{
			get	{
				if (_newF8_35_oldF8_31_derived == null)
					_newF8_35_oldF8_31_derived = CreateDescString(_ID_newF8_35_oldF8_31_derived, _CL_newF8_35_oldF8_31_derived, nameof(newF8_35_oldF8_31_derived), 10);
				return _newF8_35_oldF8_31_derived;
			}
			}
		[ColumnDescriptor]
		public ExtCore_DescString		newF8Unu_oldF8_31
		{
			get	{
				if (_newF8Unu_oldF8_31 == null)
					_newF8Unu_oldF8_31 = CreateDescString(_ID_newF8Unu_oldF8_31, _CL_newF8Unu_oldF8_31, nameof(newF8Unu_oldF8_31), 38);
				return _newF8Unu_oldF8_31;
			}
			}

		/*  Public Constant Member Declarations  */

		public const int _ID_F8_Identity = 20233;
		/// <summary>
		/// IDs run one per column from 20233 for F8_Identity, directly after the table ID 20232 set
		/// in SetTableInfo. Each getter passes its ID to the Create call.
		/// </summary>
		public const int _ID_F8_RptId = 20234;
		public const int _ID_newF8_01_oldF8_01 = 20235;
		public const int _ID_newF8_02_oldF8_02 = 20236;
		public const int _ID_newF8_03_oldF8_03 = 20237;
		public const int _ID_newF8_04_oldF8_04 = 20238;
		public const int _ID_newF8_05_oldF8_05 = 20239;
		public const int _ID_newF8_06_oldF8_06 = 20240;
		public const int _ID_newF8_07_oldF8_07 = 20241;
		public const int _ID_newF8_08_oldF8_08 = 20242;
		public const int _ID_newF8_09_oldF8_09 = 20243;
		public const int _ID_newF8_10_oldF8_10 = 20244;
		public const int _ID_newF8_11_oldF8_11 = 20245;
		public const int _ID_newF8_12_oldF8_12 = 20246;
		public const int _ID_newF8_13_oldF8_13 = 20247;
		public const int _ID_newF8_14_oldF8_14 = 20248;
		public const int _ID_newF8_15_oldF8_15 = 20249;
		public const int _ID_newF8_16_oldF8_16 = 20250;
		public const int _ID_newF8_17_oldF8_17 = 20251;
		public const int _ID_newF8_18_oldF8_18 = 20252;
		public const int _ID_newF8_19_oldF8_19 = 20253;
		public const int _ID_newF8_20_oldF8_20 = 20254;
		public const int _ID_newF8_21_oldF8_21 = 20255;
		public const int _ID_newF8_22_oldF8_22 = 20256;
		public const int _ID_newF8_23_oldF8_23 = 20257;
		public const int _ID_newF8_24_oldF8_24 = 20258;
		public const int _ID_newF8_25_oldF8_25 = 20259;
		public const int _ID_newF8_26_oldF8_26 = 20260;
		public const int _ID_newF8_27_oldF8_27 = 20261;
		public const int _ID_newF8_28_oldF8_28 = 20262;
		public const int _ID_newF8_29_oldF8_29 = 20263;
		public const int _ID_newF8_30_oldF8_30 = 20264;
		/// <summary>
		/// The five _derived IDs jump to 44562 through 44566. Changing any ID here means changing
		/// its _CL string further down to match.
		/// </summary>
		public const int _ID_newF8_31_oldF8_31_derived = 44562;
		public const int _ID_newF8_32_oldF8_31_derived = 44563;
		public const int _ID_newF8_33_oldF8_31_derived = 44564;
		public const int _ID_newF8_34_oldF8_31_derived = 44565;
		public const int _ID_newF8_35_oldF8_31_derived = 44566;
		/// <summary>
		/// 20266 here and 20265 below are listed out of numeric order. The order of declaration has
		/// no effect on the values.
		/// </summary>
		public const int _ID_newF8_36_oldF8_32 = 20266;
		public const int _ID_newF8Unu_oldF8_31 = 20265;

		/*  Public Constant Column Name Definitions  */

		public const string _CL_F8_Identity = "CL020233";
		/// <summary>
		/// Each column name is "CL" followed by its _ID padded to six digits, so 20234 becomes
		/// CL020234, a string that SelectRowsForReport(int) also writes out literally.
		/// </summary>
		public const string _CL_F8_RptId = "CL020234";
		public const string _CL_newF8_01_oldF8_01 = "CL020235";
		public const string _CL_newF8_02_oldF8_02 = "CL020236";
		public const string _CL_newF8_03_oldF8_03 = "CL020237";
		public const string _CL_newF8_04_oldF8_04 = "CL020238";
		public const string _CL_newF8_05_oldF8_05 = "CL020239";
		public const string _CL_newF8_06_oldF8_06 = "CL020240";
		public const string _CL_newF8_07_oldF8_07 = "CL020241";
		public const string _CL_newF8_08_oldF8_08 = "CL020242";
		public const string _CL_newF8_09_oldF8_09 = "CL020243";
		public const string _CL_newF8_10_oldF8_10 = "CL020244";
		public const string _CL_newF8_11_oldF8_11 = "CL020245";
		public const string _CL_newF8_12_oldF8_12 = "CL020246";
		public const string _CL_newF8_13_oldF8_13 = "CL020247";
		public const string _CL_newF8_14_oldF8_14 = "CL020248";
		public const string _CL_newF8_15_oldF8_15 = "CL020249";
		public const string _CL_newF8_16_oldF8_16 = "CL020250";
		public const string _CL_newF8_17_oldF8_17 = "CL020251";
		public const string _CL_newF8_18_oldF8_18 = "CL020252";
		public const string _CL_newF8_19_oldF8_19 = "CL020253";
		public const string _CL_newF8_20_oldF8_20 = "CL020254";
		public const string _CL_newF8_21_oldF8_21 = "CL020255";
		public const string _CL_newF8_22_oldF8_22 = "CL020256";
		public const string _CL_newF8_23_oldF8_23 = "CL020257";
		public const string _CL_newF8_24_oldF8_24 = "CL020258";
		public const string _CL_newF8_25_oldF8_25 = "CL020259";
		public const string _CL_newF8_26_oldF8_26 = "CL020260";
		public const string _CL_newF8_27_oldF8_27 = "CL020261";
		public const string _CL_newF8_28_oldF8_28 = "CL020262";
		public const string _CL_newF8_29_oldF8_29 = "CL020263";
		public const string _CL_newF8_30_oldF8_30 = "CL020264";
		/// <summary>
		/// The same rule gives CL044562 for ID 44562.
		/// </summary>
		public const string _CL_newF8_31_oldF8_31_derived = "CL044562";
		public const string _CL_newF8_32_oldF8_31_derived = "CL044563";
		public const string _CL_newF8_33_oldF8_31_derived = "CL044564";
		public const string _CL_newF8_34_oldF8_31_derived = "CL044565";
		public const string _CL_newF8_35_oldF8_31_derived = "CL044566";
		public const string _CL_newF8_36_oldF8_32 = "CL020266";
		public const string _CL_newF8Unu_oldF8_31 = "CL020265";

		/*  Table StaticData  */

		private static readonly ExtCore_SqlTableStaticData	_StaticData = new ExtCore_SqlTableStaticData();
		/*  Corrections  */

		public override void Correct
			(
			ExtCore_SqlConn sqlconn
			)
		{
		}
		/**************************************************************************/

		/*  DefineConstraints  */

		/// <summary>
		///
		/// This table stores basic data for FEC Form 8s for each report. For electronic filing, the FEC requires a specific version
		/// of one of their proprietary Common Data Format files, XML files with FEC-specific tags:
		/// see https://www.fec.gov/help-candidates-and-committees/filing-house-senate-paper-reports/efiling-requirements/
		///
		/// </summary>
		public override void DefineConstraints()
		/*.	Remarks:

		This table stores basic data for FEC Form 8s for each report. For electronic filing, the FEC requires a specific version
		of one of their proprietary Common Data Format files, XML files with FEC-specific tags:
		see https://www.fec.gov/help-candidates-and-committees/filing-house-senate-paper-reports/efiling-requirements/
		;*/
		{
			// Declares a foreign key from F8_RptId to column CL010770 of table TB010713. Reading
			// F8_RptId here also creates that descriptor if it does not exist yet.
			base.DefineConstraint_Foreign(F8_RptId,"TB010713","CL010770");
		}
		/**************************************************************************/

		/*  DeleteRowsForReport  */

		public static void DeleteRowsForReport
			(
			TrlCore_Context
			context,
			ExtCore_SqlConn
			sqlconn,
			int
			intId
			)
		{
			// A fresh instance is used, so the filter set below stays on this throwaway object. It
			// is created with flgSelect true.
			TrlCore_SqlTable_FEC_Form8	tblFEC_Form8 = new TrlCore_SqlTable_FEC_Form8(context, true);

			// Restricts the delete to rows whose F8_RptId equals intId. With intId 42, the delete
			// targets rows whose report link is 42.
			tblFEC_Form8.AltWhere(tblFEC_Form8.F8_RptId,"=",intId);
			// The delete uses the connection passed in by the caller.
			tblFEC_Form8.SqlDelete(sqlconn);
		}

		/**************************************************************************/

		/*  GetReflectionInfo  */

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// GetType() returns the runtime type, so a subclass instance reports its own members.
			// GetProperties() with no flags yields public properties, including every descriptor
			// property.
			PropertyInfo[]	properties = this.GetType().GetProperties();
			// Public and non-public instance fields are both returned, which takes in the
			// protected descriptor backing fields. Static members such as _StaticData and the _ID
			// and _CL constants are left out because BindingFlags.Static is absent.
			FieldInfo[]	fields = this.GetType().GetFields(	BindingFlags.NonPublic |
								BindingFlags.Public |
								BindingFlags.Instance);
			return (properties, fields);
		}
		/**************************************************************************/

		/*  RegisterTableReferences  */

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}
		/*  SelectAdditionalColumns  */

		public override void SelectAdditionalColumns()
		{
			// Passes this.Include to the base SelectColumn.
			base.SelectColumn(this.Include);
		}
		/**************************************************************************/

		/*  SelectRowsForReport  */

		public string SelectRowsForReport
			(
			int
			intId
			)
		{
			// Writes the report filter as literal text against CL020234, the same column as
			// _CL_F8_RptId. For intId 42, strWhere becomes CL020234=42. If that column name
			// constant changes, this literal has to change with it.
			this.strWhere = "CL020234="+intId.ToString();
			// SetSqlSelect builds strSql after the filter is assigned, so the filter has to be set
			// first. The filter also stays on this instance afterwards.
			this.SetSqlSelect();
			return this.strSql;
		}
		/**************************************************************************/

		/*  SelectRowsForReport  */

		public string SelectRowsForReport
			(
			ExtCore_SqlParm
			sqlparmReportId
			)
		{
			// Unlike the int overload, this one binds the report id through Where with an
			// ExtCore_SqlParm, so the caller supplies the value through sqlparmReportId instead of
			// literal text.
			this.Where(this.F8_RptId,"=",sqlparmReportId);
			this.SetSqlSelect();
			return this.strSql;
		}
		/**************************************************************************/

		/*  SetTableInfo  */

		public override void SetTableInfo()
		{			this.TableName="TB020232";
			// TableId 20232 matches the digits of TableName TB020232, and the column IDs start
			// right after it at 20233.
			this.TableId=20232;
			// ViewName, DisplayName and SymbolicName give the table its other names besides
			// TB020232.
			this.ViewName="viewFEC_Form8";
			this.DisplayName="FEC Form 8";
			this.SymbolicName="FECForm8";
			this.TriggersSupplied=false;
			this.ApplicationModes.AddIfNeeded(43957);	/*  Test  */
			this.ApplicationModes.AddIfNeeded(44182);	/*  Production  */
			// Called last, after every property above is assigned, so any of them it reads are
			// already in place.
			SqlInitialize();
		}

	}
}
