/*
 * Describes one database table of report rows and exposes each column as a descriptor object that
 * is built on first read and then cached in a protected field. Each column has a numeric id and a
 * column name, and the name is always "CL" followed by the id padded to six digits, so the two
 * constants must change together. SetTableInfo supplies the table's names and then calls
 * SqlInitialize. DefineConstraints ties the report-id column to another table, and the report
 * helpers filter on that same column to build select text or to delete rows.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_FEC_Form24 : TrlCore_SqlTable
	{
		/// <summary>
		/// Numeric column ids; each one is the first argument to the matching descriptor factory
		/// call in the property getters below.
		/// </summary>
		public const Int32 _ID_FM24_Identity = 19874;
		public const Int32 _ID_FM24_RptId = 19875;
		public const Int32 _ID_FormType = 19863;
		public const Int32 _ID_FilerCommitteeId = 19864;
		public const Int32 _ID_ReportType = 19865;
		public const Int32 _ID_OriginalOrMostRecentAmendmentDate = 49200;
		public const Int32 _ID_CommitteeName = 19867;
		public const Int32 _ID_CommitteeStreet1 = 19868;
		public const Int32 _ID_CommitteeStreet2 = 19869;
		public const Int32 _ID_CommitteeCity = 19870;
		public const Int32 _ID_CommitteeState = 19871;
		public const Int32 _ID_CommitteeZipCode = 49201;
		public const Int32 _ID_TreasurerLastName = 19873;
		public const Int32 _ID_TreasurerFirstName = 49195;
		public const Int32 _ID_TreasurerMiddleName = 49196;
		public const Int32 _ID_TreasurerPrefix = 49197;
		public const Int32 _ID_TreasurerSuffix = 49198;
		public const Int32 _ID_DateSigned = 49199;
		
		/// <summary>
		/// Physical column names, each "CL" plus its _ID_ value zero-padded to six digits, so 19875
		/// becomes "CL019875"; SelectRowsForReport repeats that report-id name as a literal.
		/// </summary>
		public const String _CL_FM24_Identity = "CL019874";
		public const String _CL_FM24_RptId = "CL019875";
		public const String _CL_FormType = "CL019863";
		public const String _CL_FilerCommitteeId = "CL019864";
		public const String _CL_ReportType = "CL019865";
		public const String _CL_OriginalOrMostRecentAmendmentDate = "CL049200";
		public const String _CL_CommitteeName = "CL019867";
		public const String _CL_CommitteeStreet1 = "CL019868";
		public const String _CL_CommitteeStreet2 = "CL019869";
		public const String _CL_CommitteeCity = "CL019870";
		public const String _CL_CommitteeState = "CL019871";
		public const String _CL_CommitteeZipCode = "CL049201";
		public const String _CL_TreasurerLastName = "CL019873";
		public const String _CL_TreasurerFirstName = "CL049195";
		public const String _CL_TreasurerMiddleName = "CL049196";
		public const String _CL_TreasurerPrefix = "CL049197";
		public const String _CL_TreasurerSuffix = "CL049198";
		public const String _CL_DateSigned = "CL049199";
		

		/// <summary>
		/// Hides the base context behind a typed view; every constructor here takes a
		/// TrlCore_Context and passes it to the base, and the cast would throw InvalidCastException
		/// if the base ever returned another type.
		/// </summary>
		public new TrlCore_Context context
		{
			get
			{
				return (TrlCore_Context)base.context;
			}
		}

		/// <summary>
		/// Returns one static instance shared by every object of this class; Form 2S declares its
		/// own, so the two tables never share it.
		/// </summary>
		public override ExtCore_SqlTableStaticData StaticData
		{
			get
			{
				return _StaticData;
			}
		}
		static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		/// <summary>
		/// Backing fields start null and are filled only by their property getters, so reading a
		/// field directly before its property has been read gives null.
		/// </summary>
		protected ExtCore_DescDateTime _OriginalOrMostRecentAmendmentDate = null;
		protected ExtCore_DescDateTime _DateSigned = null;
		protected ExtCore_DescInteger _FM24_Identity = null;
		protected ExtCore_DescInteger _FM24_RptId = null;
		protected ExtCore_DescString _FormType = null;
		protected ExtCore_DescString _FilerCommitteeId = null;
		protected ExtCore_DescString _ReportType = null;
		protected ExtCore_DescString _CommitteeName = null;
		protected ExtCore_DescString _CommitteeStreet1 = null;
		protected ExtCore_DescString _CommitteeStreet2 = null;
		protected ExtCore_DescString _CommitteeCity = null;
		protected ExtCore_DescString _CommitteeState = null;
		protected ExtCore_DescString _CommitteeZipCode = null;
		protected ExtCore_DescString _TreasurerLastName = null;
		protected ExtCore_DescString _TreasurerFirstName = null;
		protected ExtCore_DescString _TreasurerMiddleName = null;
		protected ExtCore_DescString _TreasurerPrefix = null;
		protected ExtCore_DescString _TreasurerSuffix = null;


		/// <summary>
		/// Pattern used by every column getter: build the descriptor on first read from the id, the
		/// column name and the property name, store it, and return that same object on every later
		/// read.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescDateTime OriginalOrMostRecentAmendmentDate
		{
			get
			{
				if (_OriginalOrMostRecentAmendmentDate == null)
				{
					_OriginalOrMostRecentAmendmentDate = CreateDescDateTime(_ID_OriginalOrMostRecentAmendmentDate, _CL_OriginalOrMostRecentAmendmentDate, "OriginalOrMostRecentAmendmentDate");
				}
				return _OriginalOrMostRecentAmendmentDate;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescDateTime DateSigned
		{
			get
			{
				if (_DateSigned == null)
				{
					_DateSigned = CreateDescDateTime(_ID_DateSigned, _CL_DateSigned, "DateSigned");
				}
				return _DateSigned;
			}
		}



		/// <summary>
		/// Identity column, built through the identity variant of the integer factory.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger FM24_Identity
		{
			get
			{
				if (_FM24_Identity == null)
				{
					_FM24_Identity = CreateDescInteger_Identity(_ID_FM24_Identity, _CL_FM24_Identity, "FM24_Identity");
				}
				return _FM24_Identity;
			}
		}



		/// <summary>
		/// Report-id column, the one DefineConstraints links to another table and both report
		/// helpers filter on.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger FM24_RptId
		{
			get
			{
				if (_FM24_RptId == null)
				{
					// The chained assignment also stores this descriptor in the base member
					// descintegerOwnerKey, and this getter sets it only on its first read.
					descintegerOwnerKey = _FM24_RptId = CreateDescInteger(_ID_FM24_RptId, _CL_FM24_RptId, "FM24_RptId");
				}
				return _FM24_RptId;
			}
		}



		/// <summary>
		/// String columns pass a fourth argument, the per-column size handed to CreateDescString: 4
		/// here, 9 for FilerCommitteeId and CommitteeZipCode, and 200 for CommitteeName.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString FormType
		{
			get
			{
				if (_FormType == null)
				{
					_FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 4);
				}
				return _FormType;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString FilerCommitteeId
		{
			get
			{
				if (_FilerCommitteeId == null)
				{
					_FilerCommitteeId = CreateDescString(_ID_FilerCommitteeId, _CL_FilerCommitteeId, "FilerCommitteeId", 9);
				}
				return _FilerCommitteeId;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString ReportType
		{
			get
			{
				if (_ReportType == null)
				{
					_ReportType = CreateDescString(_ID_ReportType, _CL_ReportType, "ReportType", 2);
				}
				return _ReportType;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString CommitteeName
		{
			get
			{
				if (_CommitteeName == null)
				{
					_CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 200);
				}
				return _CommitteeName;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString CommitteeStreet1
		{
			get
			{
				if (_CommitteeStreet1 == null)
				{
					_CommitteeStreet1 = CreateDescString(_ID_CommitteeStreet1, _CL_CommitteeStreet1, "CommitteeStreet1", 34);
				}
				return _CommitteeStreet1;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString CommitteeStreet2
		{
			get
			{
				if (_CommitteeStreet2 == null)
				{
					_CommitteeStreet2 = CreateDescString(_ID_CommitteeStreet2, _CL_CommitteeStreet2, "CommitteeStreet2", 34);
				}
				return _CommitteeStreet2;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString CommitteeCity
		{
			get
			{
				if (_CommitteeCity == null)
				{
					_CommitteeCity = CreateDescString(_ID_CommitteeCity, _CL_CommitteeCity, "CommitteeCity", 30);
				}
				return _CommitteeCity;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString CommitteeState
		{
			get
			{
				if (_CommitteeState == null)
				{
					_CommitteeState = CreateDescString(_ID_CommitteeState, _CL_CommitteeState, "CommitteeState", 2);
				}
				return _CommitteeState;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString CommitteeZipCode
		{
			get
			{
				if (_CommitteeZipCode == null)
				{
					_CommitteeZipCode = CreateDescString(_ID_CommitteeZipCode, _CL_CommitteeZipCode, "CommitteeZipCode", 9);
				}
				return _CommitteeZipCode;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString TreasurerLastName
		{
			get
			{
				if (_TreasurerLastName == null)
				{
					_TreasurerLastName = CreateDescString(_ID_TreasurerLastName, _CL_TreasurerLastName, "TreasurerLastName", 30);
				}
				return _TreasurerLastName;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString TreasurerFirstName
		{
			get
			{
				if (_TreasurerFirstName == null)
				{
					_TreasurerFirstName = CreateDescString(_ID_TreasurerFirstName, _CL_TreasurerFirstName, "TreasurerFirstName", 20);
				}
				return _TreasurerFirstName;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString TreasurerMiddleName
		{
			get
			{
				if (_TreasurerMiddleName == null)
				{
					_TreasurerMiddleName = CreateDescString(_ID_TreasurerMiddleName, _CL_TreasurerMiddleName, "TreasurerMiddleName", 20);
				}
				return _TreasurerMiddleName;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString TreasurerPrefix
		{
			get
			{
				if (_TreasurerPrefix == null)
				{
					_TreasurerPrefix = CreateDescString(_ID_TreasurerPrefix, _CL_TreasurerPrefix, "TreasurerPrefix", 10);
				}
				return _TreasurerPrefix;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString TreasurerSuffix
		{
			get
			{
				if (_TreasurerSuffix == null)
				{
					_TreasurerSuffix = CreateDescString(_ID_TreasurerSuffix, _CL_TreasurerSuffix, "TreasurerSuffix", 10);
				}
				return _TreasurerSuffix;
			}
		}
		
		
		/// <summary>
		/// The constructors only forward their arguments to the base; DeleteRowsForReport uses the
		/// flgSelect variant with true.
		/// </summary>
		public TrlCore_SqlTable_FEC_Form24(TrlCore_Context context)
		: base(context)
		{
		}

		public TrlCore_SqlTable_FEC_Form24(TrlCore_Context context, Boolean flgSelect)
		: base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_FEC_Form24(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
		: base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_FEC_Form24(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
		: base(context, sqldatabase, flgSelect)
		{
		}
		
		/// <summary>
		/// Declares FM24_RptId a foreign key to column CL010770 of table TB010713.
		/// </summary>
		public override void DefineConstraints()
		{
			DefineConstraint_Foreign(FM24_RptId, "TB010713", "CL010770");
		}

		/// <summary>
		/// Builds a throwaway instance, limits it with AltWhere to rows whose report id equals
		/// intId, and runs the delete on the caller's connection; intId 12 targets the rows where
		/// FM24_RptId is 12.
		/// </summary>
		public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, Int32 intId)
		{
			TrlCore_SqlTable_FEC_Form24 sql;
			sql = new TrlCore_SqlTable_FEC_Form24(context, true);
			sql.AltWhere(sql.FM24_RptId, "=", intId);
			sql.SqlDelete(sqlconn);
		}
		
		/// <summary>
		/// GetType gives the runtime type, so subclass members are included; the field flags take
		/// public and non-public instance fields only, which leaves out _StaticData and the const
		/// ids and names because they are static.
		/// </summary>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
		}

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}



		/// <summary>
		/// Writes the filter text straight into strWhere, replacing whatever was there, then builds
		/// the select and returns strSql; intId 42 gives the filter CL019875=42, and -3 gives
		/// CL019875=-3.
		/// </summary>
		public String SelectRowsForReport(Int32 intId)
		{
			strWhere = "CL019875=" + intId.ToString();
			SetSqlSelect();
			return strSql;
		}

		/// <summary>
		/// Reaches the same filter through a parameter, using Where on FM24_RptId instead of
		/// hand-built text, then builds and returns the select.
		/// </summary>
		public String SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
		{
			Where(FM24_RptId, "=", sqlparmReportId);
			SetSqlSelect();
			return strSql;
		}
		
		/// <summary>
		/// The table name is "TB" plus the zero-padded TableId; the two application mode ids are
		/// the same pair Form 2S adds. SqlInitialize runs last, after the names and modes are in
		/// place.
		/// </summary>
		public override void SetTableInfo()
		{
			TableName = "TB019862";
			TableId = 19862;
			ViewName = "viewFEC_Form24";
			DisplayName = "FEC Form 24";
			SymbolicName = "FECForm24";
			TriggersSupplied = false;

			ApplicationModes.AddIfNeeded(43957);
			ApplicationModes.AddIfNeeded(44182);

			SqlInitialize();
		}
	}
}
