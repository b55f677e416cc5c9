/*
 * Describes SQL table TB020913 ("FEC Form 105") with the same pattern as the Form 10 table. It
 * holds eleven column ids with matching names, lazily built descriptor properties, a foreign key
 * from F105_RptId, and a static delete of one report's rows. Ids 20916 to 20924 follow the columns
 * F105_01 to F105_09, the identity and report-id columns take 20914 and 20915, and each name is
 * "CL" plus the id padded to six digits. Descriptors are created on the first read of their
 * property and cached in protected fields; SetTableInfo sets the names and modes before
 * SqlInitialize.
 */
using ExtCore;

namespace TrlCore
{
		[AutoUpdate]
		[SqlTable]
		public class TrlCore_SqlTable_FEC_Form105: TrlCore_SqlTable
		{
			public TrlCore_Context 						context
					{
					get
						{ 
						return base.context;
						}
						}	
			 
			/// <summary>
			/// Returns the single static-data object that all instances of this class share.
			/// </summary>
			public override ExtCore_SqlTableStaticData StaticData
				{
				get
					{
					return _StaticData;
					}
				}


			/// <summary>
			/// The numbered ids are consecutive and follow the table id 20913, after the identity
			/// (20914) and report-id (20915) columns.
			/// </summary>
			public const int _ID_F105_01										= 20916;
			public const int _ID_F105_02										= 20917;
			public const int _ID_F105_03										= 20918;
			public const int _ID_F105_04										= 20919;
			public const int _ID_F105_05										= 20920;
			public const int _ID_F105_06										= 20921;
			public const int _ID_F105_07										= 20922;
			public const int _ID_F105_08										= 20923;
			public const int _ID_F105_09										= 20924;
			public const int _ID_F105_Identity								= 20914;
			public const int _ID_F105_RptId									= 20915;
			/// <summary>
			/// Keep each name and its id in step, as in "CL020916" for 20916.
			/// </summary>
			public const string _CL_F105_01    								= "CL020916";
			public const string _CL_F105_02    								= "CL020917";
			public const string _CL_F105_03    								= "CL020918";
			public const string _CL_F105_04    								= "CL020919";
			public const string _CL_F105_05    								= "CL020920";
			public const string _CL_F105_06    								= "CL020921";
			public const string _CL_F105_07    								= "CL020922";
			public const string _CL_F105_08    								= "CL020923";
			public const string _CL_F105_09    								= "CL020924";
			public const string _CL_F105_Identity							= "CL020914";
			public const string _CL_F105_RptId 								= "CL020915";
			/// <summary>
			/// Fields are grouped by type: one date, one decimal, the identity and report-id
			/// integers, and seven strings, with no integer data column. Each stays null until its
			/// property is read.
			/// </summary>
			protected ExtCore_DescDateTime				_F105_03;
			protected ExtCore_DescDecimal    			_F105_06;
			protected ExtCore_DescInteger    			_F105_Identity;
			protected ExtCore_DescInteger    			_F105_RptId;
			protected ExtCore_DescString     			_F105_01;
			protected ExtCore_DescString     			_F105_02;
			protected ExtCore_DescString     			_F105_04;
			protected ExtCore_DescString     			_F105_05;
			protected ExtCore_DescString     			_F105_07;
			protected ExtCore_DescString     			_F105_08;
			protected ExtCore_DescString     			_F105_09;
	
			
			/// <summary>
			/// Constructors forward unchanged to the base class.
			/// </summary>
			public TrlCore_SqlTable_FEC_Form105(TrlCore_Context context): base(context)
				{
				}
			public TrlCore_SqlTable_FEC_Form105(TrlCore_Context context, bool flgSelect): base(context, flgSelect)
				{
				}
			public TrlCore_SqlTable_FEC_Form105(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase)
				{
				}
			public TrlCore_SqlTable_FEC_Form105(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect)
				{
				}
				
			/// <summary>
			/// Left empty because every descriptor is built by its own property.
			/// </summary>
			public override void CreateDescriptors()
				{
				}
			
			
			/// <summary>
			/// Points F105_RptId at the same table and column, TB010713 and CL010770, that the Form
			/// 10 table's report id uses.
			/// </summary>
			public override void DefineConstraints()
				{
					DefineConstraint_Foreign(F105_RptId, "TB010713", "CL010770");
				}


			/// <summary>
			/// Deletes the rows whose F105_RptId equals intId on the given connection. It uses a
			/// fresh table object built with flgSelect true and a single equality condition.
			/// </summary>
			public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
				{
				TrlCore_SqlTable_FEC_Form105 table = new TrlCore_SqlTable_FEC_Form105(context, true);
				table.AltWhere(table.F105_RptId,  "=", intId);
				table.SqlDelete(sqlconn);
				}


			/// <summary>
			/// Reports the runtime type's public properties and its public and non-public instance
			/// fields, which include the protected descriptor fields.
			/// </summary>
			[AutoUpdate]
			protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
				{
				return (base.GetType().GetProperties(), base.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance));
				}


			/// <summary>
			/// Built on first read and cached, so repeated reads return one descriptor.
			/// </summary>
			[ColumnDescriptor]
			public ExtCore_DescDateTime F105_03
				{
				get
					{
					return _F105_03 == null ? _F105_03 = CreateDescDateTime(_ID_F105_03, _CL_F105_03, "F105_03") : _F105_03;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescDecimal F105_06
				{
				get
					{
					return _F105_06 == null ? _F105_06 = CreateDescDecimal(_ID_F105_06, _CL_F105_06, "F105_06") : _F105_06;
					}
				}


			/// <summary>
			/// The identity column, created through CreateDescInteger_Identity.
			/// </summary>
			[IdentityKey]
			[ColumnDescriptor]
			public ExtCore_DescInteger F105_Identity
				{
				get
					{
					return _F105_Identity == null ? _F105_Identity = CreateDescInteger_Identity(_ID_F105_Identity, _CL_F105_Identity, "F105_Identity") : _F105_Identity;
					}
				}


			/// <summary>
			/// The first read also stores the descriptor in descintegerOwnerKey; later reads only
			/// return the cached field.
			/// </summary>
			[ColumnDescriptor]
			public ExtCore_DescInteger F105_RptId
				{
				get
					{
					if (_F105_RptId == null)
						descintegerOwnerKey = _F105_RptId = CreateDescInteger(_ID_F105_RptId, _CL_F105_RptId, "F105_RptId");
					return _F105_RptId;
					}
				}


			/// <summary>
			/// The trailing number differs per string column: 8 here, then 9, 5, 20, 1, 1 and 20.
			/// </summary>
			[ColumnDescriptor]
			public ExtCore_DescString F105_01
				{
				get
					{
					return _F105_01 == null ? _F105_01 = CreateDescString(_ID_F105_01, _CL_F105_01, "F105_01", 8) : _F105_01;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F105_02
				{
				get
					{
					return _F105_02 == null ? _F105_02 = CreateDescString(_ID_F105_02, _CL_F105_02, "F105_02", 9) : _F105_02;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F105_04
				{
				get
					{
					return _F105_04 == null ? _F105_04 = CreateDescString(_ID_F105_04, _CL_F105_04, "F105_04", 5) : _F105_04;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F105_05
				{
				get
					{
					return _F105_05 == null ? _F105_05 = CreateDescString(_ID_F105_05, _CL_F105_05, "F105_05", 20) : _F105_05;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F105_07
				{
				get
					{
					return _F105_07 == null ? _F105_07 = CreateDescString(_ID_F105_07, _CL_F105_07, "F105_07", 1) : _F105_07;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F105_08
				{
				get
					{
					return _F105_08 == null ? _F105_08 = CreateDescString(_ID_F105_08, _CL_F105_08, "F105_08", 1) : _F105_08;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F105_09
				{
				get
					{
					return _F105_09 == null ? _F105_09 = CreateDescString(_ID_F105_09, _CL_F105_09, "F105_09", 20) : _F105_09;
					}
				}
			
			/// <summary>
			/// Registers no references; the foreign key in DefineConstraints is this table's only
			/// link to another table.
			/// </summary>
			[AutoUpdate]
			public override void RegisterTableReferences()
				{
				}
			
			/// <summary>
			/// Sets the names, the id 20913 and the two application modes, turns off
			/// TriggersSupplied, and calls SqlInitialize after all of these are set.
			/// </summary>
			public override void SetTableInfo()
				{
				TableName = "TB020913";
				TableId = 20913;
				ViewName = "viewFEC_Form105";
				DisplayName = "FEC Form 105";
				SymbolicName = "FECForm105";
				TriggersSupplied = false;
				ApplicationModes.AddIfNeeded(43957);
				ApplicationModes.AddIfNeeded(44182);
				SqlInitialize();
				}
				
				
			/// <summary>
			/// One shared instance for the class, created at type initialization.
			/// </summary>
			static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
			}
	}
