/*
 * Describes the MetricPeriod table to the ExtCore_SqlTable base as thirteen columns, each exposed
 * as a descriptor that is built on first access through the base Create* helpers and cached in a
 * protected field. It carries the same year, quarter, month, date and label columns as MetricInfo,
 * plus selection, group, header, type and sequence columns. DefineConstraints links PeriodHeaderId
 * and PeriodGroupId to other tables by foreign key. SetTableInfo sets the table name, ID, view and
 * names before calling SqlInitialize.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace ExtCore
{
// MetricPeriod table definition

	[Copyright("Copyright (c) Example Outreach Co.  All rights reserved.")]
	[AutoUpdate]
	[SqlTable]
	public class ExtCore_SqlTable_MetricPeriod : ExtCore_SqlTable
	{

		/// <summary>
		/// Re-exposes base.context, hiding the base member with new, under the ExtCore_Context
		/// type.
		/// </summary>
		public new ExtCore_Context context {get {return base.context;}}

		/// <summary>
		/// Static, so every MetricPeriod object shares this one instance, separate from the
		/// instances the other table classes declare.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData {get {return _StaticData;}}

		/// <summary>
		/// Each field is null until the matching property is first read; the property then creates
		/// and stores the descriptor.
		/// </summary>
		protected ExtCore_DescBool _RowSeparator;
		protected ExtCore_DescDateTime _DateBase;
		protected ExtCore_DescDateTime _DateLimit;
		protected ExtCore_DescInteger _DateSelectionId;
		protected ExtCore_DescInteger _MetricPeriodId;
		protected ExtCore_DescInteger _Month;
		protected ExtCore_DescInteger _PeriodGroupId;
		protected ExtCore_DescInteger _PeriodHeaderId;
		protected ExtCore_DescInteger _PeriodType;
		protected ExtCore_DescInteger _Quarter;
		protected ExtCore_DescInteger _Sequence;
		protected ExtCore_DescInteger _Year;
		protected ExtCore_DescString _PeriodLabel;

		/// <summary>
		/// Column IDs; each _CL_ constant below is "CL" plus the same ID padded to six digits, e.g.
		/// 49976 becomes "CL049976".
		/// </summary>
		public new const	int		_ID_DateBase        =    49976;
		public new const	int		_ID_DateLimit       =    49977;
		public new const	int		_ID_DateSelectionId =    49975;
		public new const	int		_ID_MetricPeriodId  =    49974;
		public new const	int		_ID_Month           =    52836;
		public new const	int		_ID_PeriodGroupId   =    52665;
		public new const	int		_ID_PeriodHeaderId  =    49973;
		public new const	int		_ID_PeriodLabel     =    49978;
		public new const	int		_ID_PeriodType      =    53103;
		public new const	int		_ID_Quarter         =    52837;
		public new const	int		_ID_RowSeparator    =    50010;
		public new const	int		_ID_Sequence        =    49979;
		public new const	int		_ID_Year            =    52835;

		public new const	string	_CL_DateBase        =    "CL049976";
		public new const	string	_CL_DateLimit       =    "CL049977";
		public new const	string	_CL_DateSelectionId =    "CL049975";
		public new const	string	_CL_MetricPeriodId  =    "CL049974";
		public new const	string	_CL_Month           =    "CL052836";
		public new const	string	_CL_PeriodGroupId   =    "CL052665";
		public new const	string	_CL_PeriodHeaderId  =    "CL049973";
		public new const	string	_CL_PeriodLabel     =    "CL049978";
		public new const	string	_CL_PeriodType      =    "CL053103";
		public new const	string	_CL_Quarter         =    "CL052837";
		public new const	string	_CL_RowSeparator    =    "CL050010";
		public new const	string	_CL_Sequence        =    "CL049979";
		public new const	string	_CL_Year            =    "CL052835";

		[ColumnDescriptor()]
		public ExtCore_DescBool RowSeparator
		{
			get
			{
				if (_RowSeparator == null)
				{
					_RowSeparator = CreateDescBool(_ID_RowSeparator, _CL_RowSeparator, "RowSeparator");
				}
				return _RowSeparator;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDateTime DateBase
		{
			get
			{
				if (_DateBase == null)
				{
					_DateBase = CreateDescDateTime(_ID_DateBase, _CL_DateBase, "DateBase");
				}
				return _DateBase;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDateTime DateLimit
		{
			get
			{
				if (_DateLimit == null)
				{
					_DateLimit = CreateDescDateTime(_ID_DateLimit, _CL_DateLimit, "DateLimit");
				}
				return _DateLimit;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger DateSelectionId
		{
			get
			{
				if (_DateSelectionId == null)
				{
					_DateSelectionId = CreateDescInteger(_ID_DateSelectionId, _CL_DateSelectionId, "DateSelectionId");
				}
				return _DateSelectionId;
			}
		}

		[ColumnDescriptor()]
		[IdentityKey()]
		public ExtCore_DescInteger MetricPeriodId
		{
			get
			{
				if (_MetricPeriodId == null)
				{
					// The identity variant marks this as the key column, in line with the
					// IdentityKey attribute above.
					_MetricPeriodId = CreateDescInteger_Identity(_ID_MetricPeriodId, _CL_MetricPeriodId, "MetricPeriodId");
				}
				return _MetricPeriodId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger Month
		{
			get
			{
				if (_Month == null)
				{
					_Month = CreateDescInteger(_ID_Month, _CL_Month, "Month");
				}
				return _Month;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger PeriodGroupId
		{
			get
			{
				if (_PeriodGroupId == null)
				{
					// Read by DefineConstraints for the foreign key to the MetricPeriodGroup
					// table.
					_PeriodGroupId = CreateDescInteger(_ID_PeriodGroupId, _CL_PeriodGroupId, "PeriodGroupId");
				}
				return _PeriodGroupId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger PeriodHeaderId
		{
			get
			{
				if (_PeriodHeaderId == null)
				{
					// Read by DefineConstraints for the foreign key to the PeriodHeader table.
					_PeriodHeaderId = CreateDescInteger(_ID_PeriodHeaderId, _CL_PeriodHeaderId, "PeriodHeaderId");
				}
				return _PeriodHeaderId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger PeriodType
		{
			get
			{
				if (_PeriodType == null)
				{
					_PeriodType = CreateDescInteger(_ID_PeriodType, _CL_PeriodType, "PeriodType");
				}
				return _PeriodType;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger Quarter
		{
			get
			{
				if (_Quarter == null)
				{
					_Quarter = CreateDescInteger(_ID_Quarter, _CL_Quarter, "Quarter");
				}
				return _Quarter;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger Sequence
		{
			get
			{
				if (_Sequence == null)
				{
					_Sequence = CreateDescInteger(_ID_Sequence, _CL_Sequence, "Sequence");
				}
				return _Sequence;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger Year
		{
			get
			{
				if (_Year == null)
				{
					_Year = CreateDescInteger(_ID_Year, _CL_Year, "Year");
				}
				return _Year;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescString PeriodLabel
		{
			get
			{
				if (_PeriodLabel == null)
				{
					// The 255 is passed to CreateDescString as its size argument, as for the other
					// string columns in these tables.
					_PeriodLabel = CreateDescString(_ID_PeriodLabel, _CL_PeriodLabel, "PeriodLabel", 255);
				}
				return _PeriodLabel;
			}
		}

		/// <summary>
		/// Static and shared by all instances; RegisterTableReferences below is empty, so nothing
		/// here adds to it.
		/// </summary>
		private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
		protected override List<ExtCore_SqlTableReference> _TableReferenceList {get {return __TableReferenceList;}}

		/// <summary>
		/// Each constructor forwards its arguments unchanged to the base constructor of the same
		/// shape.
		/// </summary>
		public ExtCore_SqlTable_MetricPeriod(ExtCore_Context context) : base(context) {}

		public ExtCore_SqlTable_MetricPeriod(ExtCore_Context context, bool flgSelect) : base (context, flgSelect) {}

		public ExtCore_SqlTable_MetricPeriod(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}

		public ExtCore_SqlTable_MetricPeriod(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) {}

		/// <summary>
		/// Empty; the descriptors come from the lazy property getters above.
		/// </summary>
		public override void CreateDescriptors() {}



		public override void DefineConstraints()
		{
			// PeriodHeaderId refers to the PeriodHeader table using this table's own column name
			// _CL_PeriodHeaderId as the referenced column; PeriodGroupId refers to
			// MetricPeriodGroup column "CL052664". Reading each property here also creates its
			// descriptor if it was not yet built.
			DefineConstraint_Foreign(PeriodHeaderId,  ExtCore_TableNames.PeriodHeader,     _CL_PeriodHeaderId);
			DefineConstraint_Foreign(PeriodGroupId,   ExtCore_TableNames.MetricPeriodGroup, "CL052664");
		}



		[AutoUpdate()]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// Public properties and instance fields of every visibility; the static _StaticData
			// and __TableReferenceList fall outside these flags.
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}



		[AutoUpdate()]
		public override void RegisterRelatedTables()
		{
		}



		[AutoUpdate()]
		public override void RegisterTableReferences()
		{
		}



		public override void SetTableInfo()
		{

	 		// The table's name, ID 49967, view and names are all assigned before SqlInitialize,
	 		// which is called last.
	 		TableName        = ExtCore_TableNames.MetricPeriod;
			TableId          = 49967;
			ViewName         = "viewMetricPeriod";
			SymbolicName     = "MetricPeriod";
			DisplayName      = "Metric Period";
			TriggersSupplied = true;
			SqlInitialize();
		}
	}
}    // end of namespace
