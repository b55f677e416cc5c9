/*
 * Describes one SQL table, TB020892 ("FEC Form 10"), as a set of column descriptors. It holds
 * twenty column ids with matching column names, one lazily built descriptor property per column, a
 * foreign key from the report-id column, and a static helper that deletes the rows of one report.
 * Each column name is "CL" plus its id padded to six digits, as 20895 gives "CL020895". A
 * descriptor property creates its object on first read through the base class's Create methods and
 * caches it in the matching protected field. Later reads, including those made by
 * DefineConstraints and DeleteRowsForReport, reuse that one instance, and SetTableInfo sets the
 * names and application modes before calling SqlInitialize.
 */
using ExtCore;

namespace TrlCore
{
		[AutoUpdate]
		[SqlTable]
		public class TrlCore_SqlTable_FEC_Form10: TrlCore_SqlTable
		{
			/// <summary>
			/// Exposes the base class's context through a property typed as TrlCore_Context; it
			/// only reads base.context and stores nothing of its own.
			/// </summary>
			public TrlCore_Context 						context
					{
					get
						{ 
						return base.context;
						}
						}	
			 
			/// <summary>
			/// Returns the one ExtCore_SqlTableStaticData held in the static field, so every
			/// instance of this class shares the same object.
			/// </summary>
			public override ExtCore_SqlTableStaticData StaticData
				{
				get
					{
					return _StaticData;
					}
				}


			/// <summary>
			/// Ids 20895 to 20912 run in step with the column numbers F10_01 to F10_18; the
			/// identity and report-id columns take 20893 and 20894, just after the table id 20892.
			/// </summary>
			public const int _ID_F10_01										= 20895;
			public const int _ID_F10_02										= 20896;
			public const int _ID_F10_03										= 20897;
			public const int _ID_F10_04										= 20898;
			public const int _ID_F10_05										= 20899;
			public const int _ID_F10_06										= 20900;
			public const int _ID_F10_07										= 20901;
			public const int _ID_F10_08										= 20902;
			public const int _ID_F10_09										= 20903;
			public const int _ID_F10_10										= 20904;
			public const int _ID_F10_11										= 20905;
			public const int _ID_F10_12										= 20906;
			public const int _ID_F10_13										= 20907;
			public const int _ID_F10_14										= 20908;
			public const int _ID_F10_15										= 20909;
			public const int _ID_F10_16										= 20910;
			public const int _ID_F10_17										= 20911;
			public const int _ID_F10_18										= 20912;
			public const int _ID_F10_Identity								= 20893;
			public const int _ID_F10_RptId									= 20894;
			/// <summary>
			/// Each name repeats its id as "CL" plus six digits; when editing, change an id and its
			/// name together so they stay matched.
			/// </summary>
			public const string _CL_F10_01     								= "CL020895";
			public const string _CL_F10_02     								= "CL020896";
			public const string _CL_F10_03     								= "CL020897";
			public const string _CL_F10_04     								= "CL020898";
			public const string _CL_F10_05     								= "CL020899";
			public const string _CL_F10_06     								= "CL020900";
			public const string _CL_F10_07     								= "CL020901";
			public const string _CL_F10_08     								= "CL020902";
			public const string _CL_F10_09     								= "CL020903";
			public const string _CL_F10_10     								= "CL020904";
			public const string _CL_F10_11     								= "CL020905";
			public const string _CL_F10_12     								= "CL020906";
			public const string _CL_F10_13     								= "CL020907";
			public const string _CL_F10_14     								= "CL020908";
			public const string _CL_F10_15     								= "CL020909";
			public const string _CL_F10_16     								= "CL020910";
			public const string _CL_F10_17     								= "CL020911";
			public const string _CL_F10_18     								= "CL020912";
			public const string _CL_F10_Identity							= "CL020893";
			public const string _CL_F10_RptId  								= "CL020894";
			/// <summary>
			/// Backing fields for the descriptor properties, grouped by descriptor type rather than
			/// by column number; each stays null until its property is first read.
			/// </summary>
			protected ExtCore_DescDateTime				_F10_18;
			protected ExtCore_DescDecimal    			_F10_14;
			protected ExtCore_DescDecimal    			_F10_15;
			protected ExtCore_DescDecimal    			_F10_16;
			protected ExtCore_DescInteger    			_F10_07;
			protected ExtCore_DescInteger    			_F10_Identity;
			protected ExtCore_DescInteger    			_F10_RptId;
			protected ExtCore_DescString     			_F10_01;
			protected ExtCore_DescString     			_F10_02;
			protected ExtCore_DescString     			_F10_03;
			protected ExtCore_DescString     			_F10_04;
			protected ExtCore_DescString     			_F10_05;
			protected ExtCore_DescString     			_F10_06;
			protected ExtCore_DescString     			_F10_08;
			protected ExtCore_DescString     			_F10_09;
			protected ExtCore_DescString     			_F10_10;
			protected ExtCore_DescString     			_F10_11;
			protected ExtCore_DescString     			_F10_12;
			protected ExtCore_DescString     			_F10_13;
			protected ExtCore_DescString     			_F10_17;
	
			
			/// <summary>
			/// All four constructors only forward to the base class, passing flgSelect and
			/// sqldatabase on unchanged.
			/// </summary>
			public TrlCore_SqlTable_FEC_Form10(TrlCore_Context context): base(context)
				{
				}
			public TrlCore_SqlTable_FEC_Form10(TrlCore_Context context, bool flgSelect): base(context, flgSelect)
				{
				}
			public TrlCore_SqlTable_FEC_Form10(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase)
				{
				}
			public TrlCore_SqlTable_FEC_Form10(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect)
				{
				}
				
			/// <summary>
			/// Left empty because each descriptor is built on demand by its own property.
			/// </summary>
			public override void CreateDescriptors()
				{
				}
			
			
			/// <summary>
			/// Links F10_RptId to column CL010770 of table TB010713; reading F10_RptId here also
			/// creates that descriptor and sets descintegerOwnerKey if no earlier read has done so.
			/// </summary>
			public override void DefineConstraints()
				{
					DefineConstraint_Foreign(F10_RptId, "TB010713", "CL010770");
				}


			/// <summary>
			/// Builds a throwaway table object with flgSelect true, limits it to one equality test
			/// on F10_RptId, and runs SqlDelete on the caller's connection; for intId 7 the
			/// condition is F10_RptId = 7, and no other column narrows it.
			/// </summary>
			public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
				{
				TrlCore_SqlTable_FEC_Form10 table = new TrlCore_SqlTable_FEC_Form10(context, true);
				table.AltWhere(table.F10_RptId,  "=", intId);
				table.SqlDelete(sqlconn);
				}


			/// <summary>
			/// Returns the public properties, plus the public and non-public instance fields, of
			/// the object's runtime type; base.GetType() is the same call as GetType(). The
			/// NonPublic flag is what brings in the protected descriptor fields.
			/// </summary>
			[AutoUpdate]
			protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
				{
				return (base.GetType().GetProperties(), base.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance));
				}


			/// <summary>
			/// On the first read the ternary creates the descriptor, stores it in _F10_18 and
			/// returns it in one expression; every later read returns the stored object.
			/// </summary>
			[ColumnDescriptor]
			public ExtCore_DescDateTime F10_18
				{
				get
					{
					return _F10_18 == null ? _F10_18 = CreateDescDateTime(_ID_F10_18, _CL_F10_18, "F10_18") : _F10_18;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescDecimal F10_14
				{
				get
					{
					return _F10_14 == null ? _F10_14 = CreateDescDecimal(_ID_F10_14, _CL_F10_14, "F10_14") : _F10_14;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescDecimal F10_15
				{
				get
					{
					return _F10_15 == null ? _F10_15 = CreateDescDecimal(_ID_F10_15, _CL_F10_15, "F10_15") : _F10_15;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescDecimal F10_16
				{
				get
					{
					return _F10_16 == null ? _F10_16 = CreateDescDecimal(_ID_F10_16, _CL_F10_16, "F10_16") : _F10_16;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescInteger F10_07
				{
				get
					{
					return _F10_07 == null ? _F10_07 = CreateDescInteger(_ID_F10_07, _CL_F10_07, "F10_07") : _F10_07;
					}
				}


			/// <summary>
			/// The only column built with CreateDescInteger_Identity, and the only one marked
			/// IdentityKey.
			/// </summary>
			[IdentityKey]
			[ColumnDescriptor]
			public ExtCore_DescInteger F10_Identity
				{
				get
					{
					return _F10_Identity == null ? _F10_Identity = CreateDescInteger_Identity(_ID_F10_Identity, _CL_F10_Identity, "F10_Identity") : _F10_Identity;
					}
				}


			/// <summary>
			/// Unlike the other getters, the first read also stores the new descriptor in the
			/// inherited descintegerOwnerKey through a chained assignment. Later reads leave
			/// descintegerOwnerKey untouched.
			/// </summary>
			[ColumnDescriptor]
			public ExtCore_DescInteger F10_RptId
				{
				get
					{
					if (_F10_RptId == null)
						descintegerOwnerKey = _F10_RptId = CreateDescInteger(_ID_F10_RptId, _CL_F10_RptId, "F10_RptId");
					return _F10_RptId;
					}
				}


			/// <summary>
			/// String descriptors take one more argument, a number that differs by column (3 here;
			/// 9, 38, 1, 2 and 90 elsewhere), passed after the id, column name and property name.
			/// </summary>
			[ColumnDescriptor]
			public ExtCore_DescString F10_01
				{
				get
					{
					return _F10_01 == null ? _F10_01 = CreateDescString(_ID_F10_01, _CL_F10_01, "F10_01", 3) : _F10_01;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_02
				{
				get
					{
					return _F10_02 == null ? _F10_02 = CreateDescString(_ID_F10_02, _CL_F10_02, "F10_02", 9) : _F10_02;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_03
				{
				get
					{
					return _F10_03 == null ? _F10_03 = CreateDescString(_ID_F10_03, _CL_F10_03, "F10_03", 38) : _F10_03;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_04
				{
				get
					{
					return _F10_04 == null ? _F10_04 = CreateDescString(_ID_F10_04, _CL_F10_04, "F10_04", 9) : _F10_04;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_05
				{
				get
					{
					return _F10_05 == null ? _F10_05 = CreateDescString(_ID_F10_05, _CL_F10_05, "F10_05", 1) : _F10_05;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_06
				{
				get
					{
					return _F10_06 == null ? _F10_06 = CreateDescString(_ID_F10_06, _CL_F10_06, "F10_06", 2) : _F10_06;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_08
				{
				get
					{
					return _F10_08 == null ? _F10_08 = CreateDescString(_ID_F10_08, _CL_F10_08, "F10_08", 90) : _F10_08;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_09
				{
				get
					{
					return _F10_09 == null ? _F10_09 = CreateDescString(_ID_F10_09, _CL_F10_09, "F10_09", 34) : _F10_09;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_10
				{
				get
					{
					return _F10_10 == null ? _F10_10 = CreateDescString(_ID_F10_10, _CL_F10_10, "F10_10", 34) : _F10_10;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_11
				{
				get
					{
					return _F10_11 == null ? _F10_11 = CreateDescString(_ID_F10_11, _CL_F10_11, "F10_11", 18) : _F10_11;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_12
				{
				get
					{
					return _F10_12 == null ? _F10_12 = CreateDescString(_ID_F10_12, _CL_F10_12, "F10_12", 2) : _F10_12;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_13
				{
				get
					{
					return _F10_13 == null ? _F10_13 = CreateDescString(_ID_F10_13, _CL_F10_13, "F10_13", 9) : _F10_13;
					}
				}


			[ColumnDescriptor]
			public ExtCore_DescString F10_17
				{
				get
					{
					return _F10_17 == null ? _F10_17 = CreateDescString(_ID_F10_17, _CL_F10_17, "F10_17", 38) : _F10_17;
					}
				}
			
			/// <summary>
			/// Registers no references; in this class the link to another table is made only by the
			/// foreign key in DefineConstraints.
			/// </summary>
			[AutoUpdate]
			public override void RegisterTableReferences()
				{
				}
			
			/// <summary>
			/// Sets the table's name and id, which use the same "TB" plus six-digit form as the
			/// column names, and its view, display and symbolic names. It also turns off
			/// TriggersSupplied and adds two application modes. SqlInitialize is called last, so it
			/// runs after every value above is set.
			/// </summary>
			public override void SetTableInfo()
				{
				TableName = "TB020892";
				TableId = 20892;
				ViewName = "viewFEC_Form10";
				DisplayName = "FEC Form 10";
				SymbolicName = "FECForm10";
				TriggersSupplied = false;
				ApplicationModes.AddIfNeeded(43957);
				ApplicationModes.AddIfNeeded(44182);
				SqlInitialize();
				}
				
				
			/// <summary>
			/// Created once, when the class is initialized, and handed out by StaticData.
			/// </summary>
			static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
			}
	}
