/*
 * Describes the MetricInfo table to the ExtCore_SqlTable base with lazily created descriptors for
 * period dates, label, year, quarter and month, and adds cross-tab queries over the rows already
 * loaded in dtable. Each cross-tab method walks the rows by moving the current row with
 * GetData(i), tests the column values, and restores the caller's current row in a finally block.
 * IsCrossTabPossible decides whether the loaded rows can be laid out by year; GetCrossTabYears,
 * GetCrossTabQuarters and GetCrossTabMonths collect the matching years or rows. DenyCrossTab is a
 * public switch that makes IsCrossTabPossible return false without scanning.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Reflection;

namespace ExtCore
{
// MetricInfo table definition

	[Copyright("Copyright (c) Example Outreach Co.  All rights reserved.")]
	[AutoUpdate]
	[SqlTable]
	public class ExtCore_SqlTable_MetricInfo : ExtCore_SqlTable
	{

		public new ExtCore_Context context {get {return base.context;}}

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData {get {return _StaticData;}}

		protected ExtCore_DescBool _RowSeparator;
		protected ExtCore_DescDateTime _BaseDate;
		protected ExtCore_DescDateTime _LimitDate;
		protected ExtCore_DescInteger _MetricInfoId;
		protected ExtCore_DescInteger _Month;
		protected ExtCore_DescInteger _Quarter;
		protected ExtCore_DescInteger _Year;
		protected ExtCore_DescString _PeriodLabel;

		public new const	int		_ID_BaseDate      =    49998;
		public new const	int		_ID_LimitDate     =    50000;
		public new const	int		_ID_MetricInfoId  =    49999;
		public new const	int		_ID_Month         =    52833;
		public new const	int		_ID_PeriodLabel   =    50001;
		public new const	int		_ID_Quarter       =    52834;
		public new const	int		_ID_RowSeparator  =    50011;
		public new const	int		_ID_Year          =    52832;

		public new const	string	_CL_BaseDate      =    "CL049998";
		public new const	string	_CL_LimitDate     =    "CL050000";
		public new const	string	_CL_MetricInfoId  =    "CL049999";
		public new const	string	_CL_Month         =    "CL052833";
		public new const	string	_CL_PeriodLabel   =    "CL050001";
		public new const	string	_CL_Quarter       =    "CL052834";
		public new const	string	_CL_RowSeparator  =    "CL050011";
		public new const	string	_CL_Year          =    "CL052832";

		/// <summary>
		/// Not a column; when set, IsCrossTabPossible returns false before looking at any row.
		/// </summary>
		public bool DenyCrossTab;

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
		public ExtCore_DescDateTime BaseDate
		{
			get
			{
				if (_BaseDate == null)
				{
					_BaseDate = CreateDescDateTime(_ID_BaseDate, _CL_BaseDate, "BaseDate");
				}
				return _BaseDate;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDateTime LimitDate
		{
			get
			{
				if (_LimitDate == null)
				{
					_LimitDate = CreateDescDateTime(_ID_LimitDate, _CL_LimitDate, "LimitDate");
				}
				return _LimitDate;
			}
		}

		[ColumnDescriptor()]
		[IdentityKey()]
		public ExtCore_DescInteger MetricInfoId
		{
			get
			{
				if (_MetricInfoId == null)
				{
					_MetricInfoId = CreateDescInteger_Identity(_ID_MetricInfoId, _CL_MetricInfoId, "MetricInfoId");
				}
				return _MetricInfoId;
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
					_PeriodLabel = CreateDescString(_ID_PeriodLabel, _CL_PeriodLabel, "PeriodLabel", 255);
				}
				return _PeriodLabel;
			}
		}

		private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
		protected override List<ExtCore_SqlTableReference> _TableReferenceList {get {return __TableReferenceList;}}

		public ExtCore_SqlTable_MetricInfo(ExtCore_Context context) : base(context) {}

		public ExtCore_SqlTable_MetricInfo(ExtCore_Context context, bool flgSelect) : base (context, flgSelect) {}

		public ExtCore_SqlTable_MetricInfo(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}

		public ExtCore_SqlTable_MetricInfo(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) {}

		public override void CreateDescriptors() {}



		public override void DefineConstraints()
		{
		}



		public override ExtCore_ArrayList GetCrossTabMonths(int intYear)
		{
			ExtCore_ArrayList arrOut = new ExtCore_ArrayList(context);

			// GetData(i) changes the current row that the descriptors read from, so the caller's
			// row is saved here and put back in finally, even if a read throws.
			DataRow drowSave = drow;
			try
			{
			for (int i = 0; i < dtable.Rows.Count; i++)
				{
				GetData(i);
				// A row counts when RowIncluded is set, its Year equals intYear and its Month is
				// non-zero; the DataRow itself is added to the result.
				if (RowIncluded  &&  Year.Data == intYear  &&  Month.Data != 0)
					{
					arrOut.Add(drow);
					}
				}
			}
			finally
			{
			GetData(drowSave);
			}

		return arrOut;
		}




		public override ExtCore_ArrayList GetCrossTabQuarters(int intYear)
		{
			ExtCore_ArrayList arrOut = new ExtCore_ArrayList(context);

			DataRow drowSave = drow;
			try
			{
			for (int i = 0; i < dtable.Rows.Count; i++)
				{
				GetData(i);
				// Same walk as GetCrossTabMonths, but a row qualifies by a non-zero Quarter
				// instead of Month, so a row with both set appears in both results.
				if (RowIncluded  &&  Year.Data == intYear  &&  Quarter.Data != 0)
					{
					arrOut.Add(drow);
					}
				}
			}
			finally
			{
			GetData(drowSave);
			}

		return arrOut;
		}



		public override ExtCore_ArrayList GetCrossTabYears()
		{
			ExtCore_ArrayList arrOut = new ExtCore_ArrayList(context);

			DataRow drowSave = drow;
			try
			{
			for (int i = 0; i < dtable.Rows.Count; i++)
				{
				GetData(i);
				if (RowIncluded)
					{
					if (Year.Data == 0)
						{
						// An included row with Year 0 stops the scan with an exception; otherwise
						// the year value, not the row, goes to AddIfNeeded.
						throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.SybeTro\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable\ExtCore_SqlTable_MetricInfo.CS", "GetCrossTabYears", 251);
						}
					arrOut.AddIfNeeded(Year.Data);
					}
				}
			}
			finally
			{
			GetData(drowSave);
			}

		return arrOut;
		}



		[AutoUpdate()]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// Public properties plus instance fields of any visibility, so DenyCrossTab is
			// included and the static _StaticData is not.
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}



		public override bool IsCrossTabPossible()
		{
		if (DenyCrossTab)
			{
			return false;
			}

		// Starting values above any year and month the checks below expect, so the first
		// qualifying row replaces each.
		int intBaseYear = 2199;
		int intMinMonth = 99;

		DataRow drowSave = drow;
		try
		{
		for (int i = 0; i < dtable.Rows.Count; i++)
			{
			// First pass, over rows where GetData returns 0 and Include is set: any such row with
			// Year 0, or with both Month and Quarter 0, makes the answer false; otherwise the
			// smallest year is kept.
			if (GetData(i) == 0  &&  Include.Data)
				{
				if (Year.Data == 0)
					{
					return false;
				}

				if (Month.Data == 0  &&  Quarter.Data == 0)
					{
					return false;
				}

				if (Year.Data < intBaseYear)
					{
					intBaseYear = Year.Data;
				}
			}
		}

		// Second pass finds the smallest Month among qualifying rows in that earliest year. E.g.
		// rows 2023/11, 2023/12, 2024/1 give base year 2023 and minimum 11, so false; rows 2024/1
		// to 2024/12 give 1, so true.
		for (int i = 0; i < dtable.Rows.Count; i++)
			{
			if (GetData(i) == 0  &&  Include.Data  &&  Year.Data == intBaseYear)
				{
				if (Month.Data < intMinMonth)
					{
					intMinMonth = Month.Data;
				}
			}
		}

		// Only a minimum month of exactly 1 passes. With no qualifying rows the minimum stays 99,
		// and a base-year row with Month 0 brings it to 0; both give false.
		if (intMinMonth != 1)
			{
			return false;
		}

			return true;
		}
		finally
		{
		// Runs for every return above, so the early false results also restore the caller's
		// current row.
		GetData(drowSave);
		}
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
	 		// Unlike MetricHeader, no SeedValue is set; SqlInitialize is called after the other
	 		// settings.
	 		TableName        = ExtCore_TableNames.MetricInfo;
			TableId          = 49997;
			ViewName         = "viewMetricInfo";
			DisplayName      = "Metric Info";
			SymbolicName     = "MetricInfo";
			TriggersSupplied = true;
			SqlInitialize();
		}
	}
}    // end of namespace
