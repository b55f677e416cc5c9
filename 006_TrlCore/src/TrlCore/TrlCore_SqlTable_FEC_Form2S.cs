/*
 * Describes the Form 2S table of report rows. Each column is a descriptor created on first read
 * and cached in a protected field, and each column name is "CL" plus the six-digit id. The
 * report-id column F2S_RptId serves as the foreign key, as the delete filter and as the select
 * filter. This class also overrides SelectAdditionalColumns to add one more column to its selects.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_FEC_Form2S : TrlCore_SqlTable
	{
		/// <summary>
		/// Ids run consecutively from 49074 to 49084, one past the table id 49073; each _CL_ name
		/// below is "CL" plus the matching id padded to six digits.
		/// </summary>
		public const Int32 _ID_F2S_Identity = 49074;
		public const Int32 _ID_F2S_RptId = 49075;
		public const Int32 _ID_FormType = 49076;
		public const Int32 _ID_CandidateFecNumber = 49077;
		public const Int32 _ID_AuthCommitteeFecNumber = 49078;
		public const Int32 _ID_AuthCommitteeName = 49079;
		public const Int32 _ID_AuthCommitteeStreet1 = 49080;
		public const Int32 _ID_AuthCommitteeStreet2 = 49081;
		public const Int32 _ID_AuthCommitteeCity = 49082;
		public const Int32 _ID_AuthCommitteeState = 49083;
		public const Int32 _ID_AuthCommitteeZipCode = 49084;
		
		public const String _CL_F2S_Identity = "CL049074";
		public const String _CL_F2S_RptId = "CL049075";
		public const String _CL_FormType = "CL049076";
		public const String _CL_CandidateFecNumber = "CL049077";
		public const String _CL_AuthCommitteeFecNumber = "CL049078";
		public const String _CL_AuthCommitteeName = "CL049079";
		public const String _CL_AuthCommitteeStreet1 = "CL049080";
		public const String _CL_AuthCommitteeStreet2 = "CL049081";
		public const String _CL_AuthCommitteeCity = "CL049082";
		public const String _CL_AuthCommitteeState = "CL049083";
		public const String _CL_AuthCommitteeZipCode = "CL049084";
		

		/// <summary>
		/// Typed view of the base context; every constructor takes a TrlCore_Context, and the cast
		/// would throw InvalidCastException if the base returned another type.
		/// </summary>
		public new TrlCore_Context context
		{
			get
			{
				return (TrlCore_Context)base.context;
			}
		}

		/// <summary>
		/// One static instance per class, shared by every Form 2S object and separate from the one
		/// Form 24 declares.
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
		/// Fields stay null until their property is first read.
		/// </summary>
		protected ExtCore_DescInteger _F2S_Identity = null;
		protected ExtCore_DescInteger _F2S_RptId = null;
		protected ExtCore_DescString _FormType = null;
		protected ExtCore_DescString _CandidateFecNumber = null;
		protected ExtCore_DescString _AuthCommitteeFecNumber = null;
		protected ExtCore_DescString _AuthCommitteeName = null;
		protected ExtCore_DescString _AuthCommitteeStreet1 = null;
		protected ExtCore_DescString _AuthCommitteeStreet2 = null;
		protected ExtCore_DescString _AuthCommitteeCity = null;
		protected ExtCore_DescString _AuthCommitteeState = null;
		protected ExtCore_DescString _AuthCommitteeZipCode = null;


		/// <summary>
		/// Identity column; like the other getters, it is created on first read and the same
		/// descriptor is returned afterwards.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger F2S_Identity
		{
			get
			{
				if (_F2S_Identity == null)
				{
					_F2S_Identity = CreateDescInteger_Identity(_ID_F2S_Identity, _CL_F2S_Identity, "F2S_Identity");
				}
				return _F2S_Identity;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescInteger F2S_RptId
		{
			get
			{
				if (_F2S_RptId == null)
				{
					// Besides caching, the first read stores this descriptor in the base member
					// descintegerOwnerKey.
					descintegerOwnerKey = _F2S_RptId = CreateDescInteger(_ID_F2S_RptId, _CL_F2S_RptId, "F2S_RptId");
				}
				return _F2S_RptId;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString FormType
		{
			get
			{
				if (_FormType == null)
				{
					// FormType gets size 3 here against 4 in Form 24; the other sizes are 9 for
					// both FEC numbers and the zip code, 200 for the name, and 34, 30 and 2 for
					// street, city and state.
					_FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 3);
				}
				return _FormType;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString CandidateFecNumber
		{
			get
			{
				if (_CandidateFecNumber == null)
				{
					_CandidateFecNumber = CreateDescString(_ID_CandidateFecNumber, _CL_CandidateFecNumber, "CandidateFecNumber", 9);
				}
				return _CandidateFecNumber;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString AuthCommitteeFecNumber
		{
			get
			{
				if (_AuthCommitteeFecNumber == null)
				{
					_AuthCommitteeFecNumber = CreateDescString(_ID_AuthCommitteeFecNumber, _CL_AuthCommitteeFecNumber, "AuthCommitteeFecNumber", 9);
				}
				return _AuthCommitteeFecNumber;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString AuthCommitteeName
		{
			get
			{
				if (_AuthCommitteeName == null)
				{
					_AuthCommitteeName = CreateDescString(_ID_AuthCommitteeName, _CL_AuthCommitteeName, "AuthCommitteeName", 200);
				}
				return _AuthCommitteeName;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString AuthCommitteeStreet1
		{
			get
			{
				if (_AuthCommitteeStreet1 == null)
				{
					_AuthCommitteeStreet1 = CreateDescString(_ID_AuthCommitteeStreet1, _CL_AuthCommitteeStreet1, "AuthCommitteeStreet1", 34);
				}
				return _AuthCommitteeStreet1;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString AuthCommitteeStreet2
		{
			get
			{
				if (_AuthCommitteeStreet2 == null)
				{
					_AuthCommitteeStreet2 = CreateDescString(_ID_AuthCommitteeStreet2, _CL_AuthCommitteeStreet2, "AuthCommitteeStreet2", 34);
				}
				return _AuthCommitteeStreet2;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString AuthCommitteeCity
		{
			get
			{
				if (_AuthCommitteeCity == null)
				{
					_AuthCommitteeCity = CreateDescString(_ID_AuthCommitteeCity, _CL_AuthCommitteeCity, "AuthCommitteeCity", 30);
				}
				return _AuthCommitteeCity;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString AuthCommitteeState
		{
			get
			{
				if (_AuthCommitteeState == null)
				{
					_AuthCommitteeState = CreateDescString(_ID_AuthCommitteeState, _CL_AuthCommitteeState, "AuthCommitteeState", 2);
				}
				return _AuthCommitteeState;
			}
		}



		[ColumnDescriptor]
		public ExtCore_DescString AuthCommitteeZipCode
		{
			get
			{
				if (_AuthCommitteeZipCode == null)
				{
					_AuthCommitteeZipCode = CreateDescString(_ID_AuthCommitteeZipCode, _CL_AuthCommitteeZipCode, "AuthCommitteeZipCode", 9);
				}
				return _AuthCommitteeZipCode;
			}
		}
		
		
		/// <summary>
		/// Constructors only forward to the base; DeleteRowsForReport uses the flgSelect variant
		/// with true.
		/// </summary>
		public TrlCore_SqlTable_FEC_Form2S(TrlCore_Context context)
		: base(context)
		{
		}

		public TrlCore_SqlTable_FEC_Form2S(TrlCore_Context context, Boolean flgSelect)
		: base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_FEC_Form2S(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
		: base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_FEC_Form2S(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
		: base(context, sqldatabase, flgSelect)
		{
		}
		
		public override void DefineConstraints()
		{
			// Declares F2S_RptId a foreign key to column CL010770 of table TB010713, the same
			// target Form 24 uses.
			DefineConstraint_Foreign(F2S_RptId, "TB010713", "CL010770");
		}

		/// <summary>
		/// A fresh instance is limited with AltWhere to rows whose report id equals intId, then the
		/// delete runs on the caller's connection.
		/// </summary>
		public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, Int32 intId)
		{
			TrlCore_SqlTable_FEC_Form2S sql;
			sql = new TrlCore_SqlTable_FEC_Form2S(context, true);
			sql.AltWhere(sql.F2S_RptId, "=", intId);
			sql.SqlDelete(sqlconn);
		}
		
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// Runtime type, public properties, and instance fields of any visibility; the static
			// _StaticData and the consts are not included.
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
		}

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}


		public override void SelectAdditionalColumns()
		{
			// Adds the base member Include as one more selected column on top of the descriptor
			// columns.
			SelectColumn(Include);
		}


		public String SelectRowsForReport(Int32 intId)
		{
			// Overwrites strWhere instead of going through Where; intId 5 gives CL049075=5, the
			// literal matching _CL_F2S_RptId.
			strWhere = "CL049075=" + intId.ToString();
			SetSqlSelect();
			return strSql;
		}

		public String SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
		{
			// Parameter form of the same report-id filter.
			Where(F2S_RptId, "=", sqlparmReportId);
			SetSqlSelect();
			return strSql;
		}
		
		public override void SetTableInfo()
		{
			// TB049073 is "TB" plus the padded TableId; SqlInitialize is called last, so the names
			// and both mode ids are already set.
			TableName = "TB049073";
			TableId = 49073;
			ViewName = "viewFEC_Form2S";
			DisplayName = "FEC Form 2S";
			SymbolicName = "FECForm2S";
			TriggersSupplied = false;

			ApplicationModes.AddIfNeeded(43957);
			ApplicationModes.AddIfNeeded(44182);

			SqlInitialize();
		}
	}
}
