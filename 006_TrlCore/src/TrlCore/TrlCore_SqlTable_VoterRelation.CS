using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{

	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_VoterRelation : TrlCore_SqlTable
	{
		protected ExtCore_DescBool _PrimaryContact;
		protected ExtCore_DescDateTime _ClientSessionFirstLoginDate;
		protected ExtCore_DescDateTime _ClientSessionLastLoginDate;
		protected ExtCore_DescDateTime _DateCreated;
		protected ExtCore_DescDateTime _DateEnded;
		protected ExtCore_DescDateTime _DateStarted;
		protected ExtCore_DescDateTime _DateUpdated;
		protected ExtCore_DescDecimal _Hours;
		protected ExtCore_DescDecimal _Units;
		protected ExtCore_DescInteger _ClientSessionCount;
		protected ExtCore_DescInteger _ObjectVoterKey;
		protected ExtCore_DescInteger _ReciprocalVoterRelationKey;
		protected ExtCore_DescInteger _RelationKey;
		protected ExtCore_DescInteger _SubjectVoterKey;
		protected ExtCore_DescInteger _VoterRelationKey;
		protected ExtCore_DescString _Note;
		protected ExtCore_DescString _User001;
		protected ExtCore_DescString _User002;
		protected ExtCore_DescString _User003;

		public const int _ID_ClientSessionCount = 53640;
		public const int _ID_ClientSessionFirstLoginDate = 53641;
		public const int _ID_ClientSessionLastLoginDate = 53642;
		public const int _ID_DateCreated = 43214;
		public const int _ID_DateEnded = 44145;
		public const int _ID_DateStarted = 44144;
		public const int _ID_DateUpdated = 43216;
		public const int _ID_Hours = 50463;
		public const int _ID_Note = 52545;
		public const int _ID_ObjectVoterKey = 43217;
		public const int _ID_PrimaryContact = 53902;
		public const int _ID_ReciprocalVoterRelationKey = 43218;
		public const int _ID_RelationKey = 43219;
		public const int _ID_SubjectVoterKey = 43220;
		public const int _ID_Units = 50464;
		public const int _ID_User001 = 50460;
		public const int _ID_User002 = 50461;
		public const int _ID_User003 = 50462;
		public const int _ID_VoterRelationKey = 43222;

		public const string _CL_ClientSessionCount = "CL053640";
		public const string _CL_ClientSessionFirstLoginDate = "CL053641";
		public const string _CL_ClientSessionLastLoginDate = "CL053642";
		public const string _CL_DateCreated = "CL043214";
		public const string _CL_DateEnded = "CL044145";
		public const string _CL_DateStarted = "CL044144";
		public const string _CL_DateUpdated = "CL043216";
		public const string _CL_Hours = "CL050463";
		public const string _CL_Note = "CL052545";
		public const string _CL_ObjectVoterKey = "CL043217";
		public const string _CL_PrimaryContact = "CL053902";
		public const string _CL_ReciprocalVoterRelationKey = "CL043218";
		public const string _CL_RelationKey = "CL043219";
		public const string _CL_SubjectVoterKey = "CL043220";
		public const string _CL_Units = "CL050464";
		public const string _CL_User001 = "CL050460";
		public const string _CL_User002 = "CL050461";
		public const string _CL_User003 = "CL050462";
		public const string _CL_VoterRelationKey = "CL043222";

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public TrlCore_SqlTable_Relation sqlrelation;
		public TrlCore_SqlTable_Voter sqlvoterObject;
		public TrlCore_SqlTable_Voter sqlvoterSubject;

		public new TrlCore_Context context
		{
			get
			{
				return base.context;
			}
		}

		public override ExtCore_SqlTableStaticData StaticData
		{
			get
			{
				return _StaticData;
			}
		}

		#region Columns and Table Values

		[ColumnDescriptor]
		public ExtCore_DescBool PrimaryContact
		{
			get
			{
				if (_PrimaryContact == null)
				{
					_PrimaryContact = CreateDescBool(_ID_PrimaryContact, _CL_PrimaryContact, "PrimaryContact");
				} return _PrimaryContact;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescDateTime ClientSessionFirstLoginDate
		{
			get
			{
				if (_ClientSessionFirstLoginDate == null)
				{
					_ClientSessionFirstLoginDate = CreateDescDateTime(_ID_ClientSessionFirstLoginDate, _CL_ClientSessionFirstLoginDate, "ClientSessionFirstLoginDate", GetDerivation_ClientSessionFirstLoginDate);
					_ClientSessionFirstLoginDate.LicenseDatabaseOnly = true;
				} return _ClientSessionFirstLoginDate;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescDateTime ClientSessionLastLoginDate
		{
			get
			{
				if (_ClientSessionLastLoginDate == null)
				{
					_ClientSessionLastLoginDate = CreateDescDateTime(_ID_ClientSessionLastLoginDate, _CL_ClientSessionLastLoginDate, "ClientSessionLastLoginDate", GetDerivation_ClientSessionLastLoginDate);
					_ClientSessionLastLoginDate.LicenseDatabaseOnly = true;
				} return _ClientSessionLastLoginDate;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime DateCreated
		{
			get
			{
				if (_DateCreated == null)
				{
					_DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
				} return _DateCreated;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime DateEnded
		{
			get
			{
				if (_DateEnded == null)
				{
					_DateEnded = CreateDescDateTime(_ID_DateEnded, _CL_DateEnded, "DateEnded");
				} return _DateEnded;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime DateStarted
		{
			get
			{
				if (_DateStarted == null)
				{
					_DateStarted = CreateDescDateTime(_ID_DateStarted, _CL_DateStarted, "DateStarted");
				} return _DateStarted;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime DateUpdated
		{
			get
			{
				if (_DateUpdated == null)
				{
					_DateUpdated = CreateDescDateTime(_ID_DateUpdated, _CL_DateUpdated, "DateUpdated");
				} return _DateUpdated;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDecimal Hours
		{
			get
			{
				if (_Hours == null)
				{
					_Hours = CreateDescDecimal(_ID_Hours, _CL_Hours, "Hours", 2, true);
				} return _Hours;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDecimal Units
		{
			get
			{
				if (_Units == null)
				{
					_Units = CreateDescDecimal(_ID_Units, _CL_Units, "Units", 2, true);
				} return _Units;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger ClientSessionCount
		{
			get
			{
				if (_ClientSessionCount == null)
				{
					_ClientSessionCount = CreateDescInteger(_ID_ClientSessionCount, _CL_ClientSessionCount, "ClientSessionCount", GetDerivation_ClientSessionCount);
					_ClientSessionCount.LicenseDatabaseOnly = true;
				} return _ClientSessionCount;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ObjectVoterKey
		{
			get
			{
				if (_ObjectVoterKey == null)
				{
					_ObjectVoterKey = CreateDescInteger(_ID_ObjectVoterKey, _CL_ObjectVoterKey, "ObjectVoterKey");
					_ObjectVoterKey.DisplayLabel = "Object" + context.global.VoterTitle + "Key"; ;
					_ObjectVoterKey.LabelLong = "Object" + context.global.VoterTitle + "Key"; ;
				} return _ObjectVoterKey;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ReciprocalVoterRelationKey
		{
			get
			{
				if (_ReciprocalVoterRelationKey == null)
				{
					_ReciprocalVoterRelationKey = CreateDescInteger(_ID_ReciprocalVoterRelationKey, _CL_ReciprocalVoterRelationKey, "ReciprocalVoterRelationKey");
					_ReciprocalVoterRelationKey.NullAllowed = true;
				} return _ReciprocalVoterRelationKey;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger RelationKey
		{
			get
			{
				if (_RelationKey == null)
				{
					_RelationKey = CreateDescInteger(_ID_RelationKey, _CL_RelationKey, "RelationKey");
				} return _RelationKey;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger SubjectVoterKey
		{
			get
			{
				if (_SubjectVoterKey == null)
				{
					_SubjectVoterKey = CreateDescInteger(_ID_SubjectVoterKey, _CL_SubjectVoterKey, "SubjectVoterKey");
					_SubjectVoterKey.DisplayLabel = "Subject" + context.global.VoterTitle + "Key";
					_SubjectVoterKey.LabelLong = "Subject" + context.global.VoterTitle + "Key";
				} return _SubjectVoterKey;
			}
		}

		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger VoterRelationKey
		{
			get
			{
				if (_VoterRelationKey == null)
				{
					_VoterRelationKey = CreateDescInteger_Identity(_ID_VoterRelationKey, _CL_VoterRelationKey, "VoterRelationKey");
				} return _VoterRelationKey;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Note
		{
			get
			{
				if (_Note == null)
				{
					_Note = CreateDescString(_ID_Note, _CL_Note, "Note", 255, true, true);
				} return _Note;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString User001
		{
			get
			{
				if (_User001 == null)
				{
					_User001 = CreateDescString(_ID_User001, _CL_User001, "User001", 255, 255, true);
				} return _User001;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString User002
		{
			get
			{
				if (_User002 == null)
				{
					_User002 = CreateDescString(_ID_User002, _CL_User002, "User002", 255, 255, true);
				} return _User002;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString User003
		{
			get
			{
				if (_User003 == null)
				{
					_User003 = CreateDescString(_ID_User003, _CL_User003, "User003", 255, 255, true);
				} return _User003;
			}
		}
		#endregion
		#region Constructors

		public TrlCore_SqlTable_VoterRelation(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_VoterRelation(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_VoterRelation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_VoterRelation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}
		#endregion
		#region Custom Methods
		public override void Correct(ExtCore_SqlConn sqlconn)
		{
		}
		public override void CreateDescriptors()
		{
		}

		public TrlCore_SqlTable_EmailSelection CreateEmailSelectionTable()
		{
			TrlCore_SqlTable_EmailSelection sqlemailselection = new TrlCore_SqlTable_EmailSelection(context);

			sqlemailselection.SelectAll();
			sqlemailselection.CreateDataTable();
			return sqlemailselection;
		}

		public override ExtCore_SqlTable CreateExportTable()
		{
			TrlCore_SqlTable_VoterRelation sqltable = new TrlCore_SqlTable_VoterRelation(context);
			sqltable.Join_Relation();
			sqltable.Join_VoterObject();
			sqltable.Join_VoterSubject();
			return sqltable;
		}

		public static void CreateRelationship(TrlCore_Context context, ExtCore_SqlConn sqlconn, DateTime datetimeCreate, int intSubjectVoterKey, int intObjectVoterKey, int intSubjectRelationKey, int intObjectRelationKey)
		{
			CreateRelationship(context, sqlconn, datetimeCreate, intSubjectVoterKey, intObjectVoterKey, intSubjectRelationKey, intObjectRelationKey, false);
		}

		public static void CreateRelationship(TrlCore_Context context, ExtCore_SqlConn sqlconn, DateTime datetimeCreate, int intSubjectVoterKey, int intObjectVoterKey, int intSubjectRelationKey, int intObjectRelationKey, bool flgPrimaryContact)
		{
			if (intSubjectVoterKey == intObjectVoterKey)
				throw new ExtCore_Exception(null);

			int intSubjectVoterRelationKey;
			int intObjectVoterRelationKey;

			TrlCore_SqlTable_VoterRelation sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
			sqlvoterrelation.SelectAll();

			if (sqlvoterrelation.sqldatabase.sqlrelation != null)
			{
				TrlCore_SqlTable_Relation sqlrelation = sqlvoterrelation.sqldatabase.sqlrelation;

				sqlrelation.FindRow(intSubjectRelationKey);

				if (sqlrelation.drow == null)
					throw new ExtCore_Exception(null);

				if (sqlrelation.ReciprocalRelationKey.Data != intObjectRelationKey)
					throw new ExtCore_Exception("Subject and Object relation keys are not reciprocal.");
			}

			sqlvoterrelation.SqlInitialize();
			sqlvoterrelation.DateCreated.Data = datetimeCreate;
			sqlvoterrelation.ObjectVoterKey.Data = intObjectVoterKey;
			sqlvoterrelation.RelationKey.Data = intSubjectRelationKey;
			sqlvoterrelation.SubjectVoterKey.Data = intSubjectVoterKey;

			if (flgPrimaryContact == true)
				sqlvoterrelation.PrimaryContact.Data = true;

			sqlvoterrelation.SqlInsert(sqlconn);
			intSubjectVoterRelationKey = sqlvoterrelation.VoterRelationKey.Data;

			sqlvoterrelation.SqlInitialize();
			sqlvoterrelation.DateCreated.Data = datetimeCreate;
			sqlvoterrelation.ObjectVoterKey.Data = intSubjectVoterKey;
			sqlvoterrelation.ReciprocalVoterRelationKey.Data = intSubjectVoterRelationKey;
			sqlvoterrelation.RelationKey.Data = intObjectRelationKey;
			sqlvoterrelation.SubjectVoterKey.Data = intObjectVoterKey;
			sqlvoterrelation.SqlInsert(sqlconn);
			intObjectVoterRelationKey = sqlvoterrelation.VoterRelationKey.Data;

			sqlvoterrelation.SqlInitialize();
			sqlvoterrelation.ReciprocalVoterRelationKey.Data = intObjectVoterRelationKey;
			sqlvoterrelation.SqlUpdate(sqlconn, intSubjectVoterRelationKey);
		}

		public override void CreateTableExtension()
		{
			if (_TableExtension == null)
				context.global.TableExtensions.GetInstance_VoterRelation(this);
		}

		public override void DefineConstraints()
		{
			const string strConstraint = _CL_SubjectVoterKey + " <> " + _CL_ObjectVoterKey;

			DefineConstraint_Check(SubjectVoterKey, strConstraint, "20090429_01");
			DefineConstraint_Foreign(RelationKey, "TB043207", "CL043212");
			DefineConstraint_Foreign(SubjectVoterKey, "TB005498", "CL005500");
			DefineConstraint_Foreign(ObjectVoterKey, "TB005498", "CL005500");
			DefineConstraint_Foreign(ReciprocalVoterRelationKey, "TB043206", _CL_VoterRelationKey);
		}

		public override void DefineIndexes()
		{
			DefineIndex(ObjectVoterKey, SubjectVoterKey, RelationKey);
			DefineIndex(SubjectVoterKey, VoterRelationKey);
			DefineIndex(RelationKey, VoterRelationKey);

			string strCondition = StringFromRelation(context, _CL_PrimaryContact, "=", 1);
			
			DefineIndex_Unique_Filtered(strCondition, SubjectVoterKey);
		}

		public string DeleteRowsForObject_Batch(ExtCore_SqlParm sqlparmVoterId)
		{
			Where(ObjectVoterKey, "=", sqlparmVoterId);
			return SqlDelete_Batch();
		}

		public string DeleteRowsForSubject_Batch(ExtCore_SqlParm sqlparmVoterId)
		{
			Where(SubjectVoterKey, "=", sqlparmVoterId);
			return SqlDelete_Batch();
		}

		public int Find(int intSubjectVoterKey, int intRelationKey, int intObjectVoterKey)
		{
			for (int N = 0; N < dtable.Rows.Count; N++)
			{
				GetData(N);
				if (SubjectVoterKey.Data == intSubjectVoterKey &&
					RelationKey.Data == intRelationKey &&
					ObjectVoterKey.Data == intObjectVoterKey)
					return 0;
			}
			SqlInitialize();
			drow = null;
			return -1;
		}

		public string GetDerivation_ClientSessionCount()
		{
			string strSQL;
			TrlCore_SqlTable_ClientSession sqlclientsession = new TrlCore_SqlTable_ClientSession(context);

			string strRelation = StringFromRelation(context, sqlclientsession.ContactId, "=", ObjectVoterKey);
			strSQL ="(SELECT COUNT (*) " + sqlclientsession.GetSql_FromClause() + " WHERE " + strRelation + ")";
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore_Debug.GetSourceLoc());
			return strSQL;
		}

		public string GetDerivation_ClientSessionFirstLoginDate()
		{
			string strSQL;
			TrlCore_SqlTable_ClientSession sqlclientsession = new TrlCore_SqlTable_ClientSession(context);

			string strRelation = StringFromRelation(context, sqlclientsession.ContactId, "=", ObjectVoterKey);
			strSQL = "(SELECT TOP (1) (" + sqlclientsession.LoginTime.SqlColName + ") " + sqlclientsession.GetSql_FromClause() +
				" WHERE " + strRelation + " ORDER BY " + sqlclientsession.LoginTime.SqlColName + ")";
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore_Debug.GetSourceLoc());
			return strSQL;
		}

		public string GetDerivation_ClientSessionLastLoginDate()
		{
			string strSQL;
			TrlCore_SqlTable_ClientSession sqlclientsession = new TrlCore_SqlTable_ClientSession(context);

			string strRelation = StringFromRelation(context, sqlclientsession.ContactId, "=", ObjectVoterKey);
			strSQL = "(SELECT TOP (1) (" + sqlclientsession.LoginTime.SqlColName + ") " + sqlclientsession.GetSql_FromClause() +
				" WHERE " + strRelation + " ORDER BY " + sqlclientsession.LoginTime.SqlColName + " DESC)";
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore_Debug.GetSourceLoc());
			return strSQL;
		}


		[AutoUpdate]
		protected override(PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
		}

		public TrlCore_SqlTable_Relation Join_Relation()
		{
			if (sqlrelation != null)
				throw new ExtCore_Exception("redundant join request");

			sqlrelation = new TrlCore_SqlTable_Relation(context);

			string strCondition = StringFromRelation(context, _CL_RelationKey, "=", "CL043212", false);

			Join(50207, sqlrelation, strCondition);
			return sqlrelation;
		}
		public TrlCore_SqlTable_Voter Join_VoterObject()
		{
			return Join_VoterObject(null);
		}

		public TrlCore_SqlTable_Voter Join_VoterObject(string strNameAs)
		{
			if (sqlvoterObject != null)
				throw new ExtCore_Exception("redundant join request");

			sqlvoterObject = new TrlCore_SqlTable_Voter(context);
			sqlvoterObject.TableNameAs = strNameAs;

			string strCondition;
			if (context.UseQ == true)
				strCondition = StringFromRelation(context, ObjectVoterKey, "=", sqlvoterObject.ContactId);
			else
			{
				string strTable = "";

				if (strNameAs != null)
					strTable += strNameAs + ".";

				strTable += GetName(context, "CL005500");

				strCondition = StringFromRelation(context, _CL_ObjectVoterKey, "=", strTable, false);
			}

			Join(47223, sqlvoterObject, strCondition);
			return sqlvoterObject;
		}
		public TrlCore_SqlTable_Voter Join_VoterSubject()
		{
			return Join_VoterSubject(null);
		}

		public TrlCore_SqlTable_Voter Join_VoterSubject(string strNameAs)
		{
			if (sqlvoterSubject != null)
				throw new ExtCore_Exception("redundant join request");

			sqlvoterSubject = new TrlCore_SqlTable_Voter(context);
			sqlvoterSubject.TableNameAs = strNameAs;

			string strCondition;

			if (context.UseQ == true)
				strCondition = StringFromRelation(context, SubjectVoterKey, "=", sqlvoterSubject.ContactId);
			else
			{
				string strTable = "";

				if (strNameAs != null)
					strTable += strNameAs + ".";

				strTable += GetName(context, "CL005500");

				strCondition = StringFromRelation(context, _CL_SubjectVoterKey, "=", strTable, false);
			}

			Join(50206, sqlvoterSubject, strCondition);
			return sqlvoterSubject;
		}

		public TrlCore_SqlTable_Voter JoinOuter_VoterObject()
		{
			return JoinOuter_VoterObject(null);
		}

		public TrlCore_SqlTable_Voter JoinOuter_VoterObject(string strNameAs)
		{
			if (sqlvoterObject != null)
				throw new ExtCore_Exception("redundant join request");

			sqlvoterObject = new TrlCore_SqlTable_Voter(context);
			sqlvoterObject.TableNameAs = strNameAs;

			string strCondition;
			if (context.UseQ == true)
				strCondition = StringFromRelation(context, ObjectVoterKey, "=", sqlvoterObject.ContactId);
			else
			{
				string strTable = "";

				if (strNameAs != null)
					strTable += strNameAs + ".";

				strTable += GetName(context, "CL005500");

				strCondition = StringFromRelation(context, _CL_ObjectVoterKey, "=", strTable, false);
			}

			JoinOuter(47223, sqlvoterObject, strCondition);
			return sqlvoterObject;
		}
		public TrlCore_SqlTable_Voter JoinOuter_VoterSubject()
		{
			return JoinOuter_VoterSubject(null);
		}

		public TrlCore_SqlTable_Voter JoinOuter_VoterSubject(string strNameAs)
		{
			if (sqlvoterSubject != null)
				throw new ExtCore_Exception("redundant join request");

			sqlvoterSubject = new TrlCore_SqlTable_Voter(context);
			sqlvoterSubject.TableNameAs = strNameAs;

			string strCondition;

			if (context.UseQ == true)
				strCondition = StringFromRelation(context, SubjectVoterKey, "=", sqlvoterSubject.ContactId);
			else
			{
				string strTable = "";

				if (strNameAs != null)
					strTable += strNameAs + ".";

				strTable += GetName(context, "CL005500");

				strCondition = StringFromRelation(context, _CL_SubjectVoterKey, "=", strTable, false);
			}

			JoinOuter(50206, sqlvoterSubject, strCondition);
			return sqlvoterSubject;
		}

		public override void JoinSearchTables()
		{
			Join_Relation();
			Join_VoterObject("TB052437");
			sqlvoterObject.LinksEnabled = true;
			sqlvoterObject.JoinOuter_DefaultDisplayAddress("TB046815");

			Join_VoterSubject("TB052436");
			sqlvoterSubject.LinksEnabled = true;
			sqlvoterSubject.JoinOuter_DefaultDisplayAddress("TB046795");
		}

		public override void JoinTableGroup(int intJoinTableGroup)
		{
			switch (intJoinTableGroup)
			{
				case 131811:
					JoinTableGroup_1();
					break;
				default:
					throw new ExtCore_Exception(null);
			}
		}

		public void JoinTableGroup_1()
		{
			if (TableGroupJoined != 0)
				ThrowError_TableGroupAlreadyJoined(ExtCore_Debug.GetSourceLoc());

			Join_VoterObject();
			Join_Relation();

			TableGroupJoined = 131811;
		}

		public void LoadEmailSelectionTable(TrlCore_SqlTable_EmailSelection sqlemailselection, string strEmail)
		{
			int i;
			DataRow drowHold = drow;

			for (i = 0; i < dtable.Rows.Count; i++)
			{
				if (GetData(i) == 0 && RowIncluded == true && sqlvoterObject.EmailAddress.Text != "")
				{
					sqlemailselection.FindRow(sqlemailselection.EmailAddress, sqlvoterObject.EmailAddress.Text);

					if (sqlemailselection.drow == null)
					{
						sqlemailselection.SqlInitialize();
						sqlemailselection.EmailAddress.Text = sqlvoterObject.EmailAddress.Text;
						sqlemailselection.FirstName.Text = sqlvoterObject.FirstName.Text;
						sqlemailselection.LastName.Text = sqlvoterObject.LastName.Text;
						sqlemailselection.MiddleName.Text = sqlvoterObject.MiddleName.Text;
						sqlemailselection.Role.Text = sqlrelation.Description.Text;

						if (sqlemailselection.EmailAddress.Text == strEmail)
							sqlemailselection.Send.Data = true;
						else
							sqlemailselection.Copy.Data = true;

						sqlemailselection.CreateDataRow();
					}
				}
			}
			if (drowHold != null)
				GetData(drowHold);
		}

		public int Read(ExtCore_SqlConn sqlconn, int intSubjectKey, int intObjectKey, int intRelationKey)
		{
			AltWhere(SubjectVoterKey, "=", intSubjectKey);
			AltWhereAnd(ObjectVoterKey, "=", intObjectKey);
			AltWhereAnd(RelationKey, "=", intRelationKey);
			return SqlRead(sqlconn);
		}

		public int ReadConditional(ExtCore_SqlConn sqlconn, int intSubjectKey, int intObjectKey, int intRelationKey)
		{
			Conditional = true;
			int intResult = Read(sqlconn, intSubjectKey, intObjectKey, intRelationKey);
			Conditional = false;
			return intResult;
		}
		public override void RegisterTableNameAliases()
		{
			RegisterTableNameAlias(47594, "CampaignManager");
			RegisterTableNameAlias(47595, "Candidate");
			RegisterTableNameAlias(52437, "Object");
			RegisterTableNameAlias(52546, "RelationDerivation");			
			RegisterTableNameAlias(52436, "Subject");			
			RegisterTableNameAlias(47217, "Treasurer");
		}

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		public override void SelectColumnGroup(int intSelectColumnGroup)
		{
			switch (intSelectColumnGroup)
			{
				case 131814:
					SelectColumnGroup_1();
					break;
				default:
					throw new ExtCore_Exception(null);
			}
		}

		public void SelectColumnGroup_1()
		{
			//	Purpose:	All the Voter data plus other common data from the Voter Relation (Join required).

			if (ColumnGroupSelected != 0)
				ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());

			SelectColumn(VoterRelationKey);
			SelectColumn(ObjectVoterKey);
			SelectColumn(DateStarted);
			SelectColumn(DateEnded);
			SelectColumn(Note);

			SelectColumn(sqlvoterObject.ContactId);
			SelectColumn(sqlvoterObject.LastName);
			SelectColumn(sqlvoterObject.FirstName);
			SelectColumn(sqlvoterObject.MiddleName);

			SelectColumn(sqlrelation.RelationKey);
			SelectColumn(sqlrelation.Description);

			ColumnGroupSelected = 131814;
		}

		public string SelectRowsForObject(ExtCore_SqlParm sqlparmVoterId)
		{
			Where(ObjectVoterKey, "=", sqlparmVoterId);
			SetSqlSelect();
			return strSql;
		}

		public string SelectRowsForSubject(ExtCore_SqlParm sqlparmVoterId)
		{
			Where(SubjectVoterKey, "=", sqlparmVoterId);
			SetSqlSelect();
			return strSql;
		}

		public string SelectRowsForSubject_ExcludeTBUserAndClient(ExtCore_SqlParm sqlparmVoterId)
		{
			Where(SubjectVoterKey, "=", sqlparmVoterId);

			if(sqldatabase.IsLicense == true)
			{
				WhereAnd(RelationKey, "<>", 20054);	// TrailBlazer User
				WhereAnd(RelationKey, "<>", 20053);	// Client
			}
			WhereAndNull(sqlvoterObject.DeleteDate);
			SetSqlSelect();
			return strSql;
		}

		public override void SetTableInfo()
		{
			TableName = "TB043206";
			TableId = 43206;
			ViewName = "viewContactRelation";
			SymbolicName = "ContactRelation";
			DisplayName = context.global.VoterTitle + " Relation";
			sqldatabase = context.global.sqldatabasePrimary;
			TriggersSupplied = true;

			SqlInitialize();
		}

		public int VerifyExistence(ExtCore_SqlConn sqlconn, int intSubjectKey, int intObjectKey, int intRelationKey)
		{
			TrlCore_SqlTable_VoterRelation sqlvoterrelationCheck = new TrlCore_SqlTable_VoterRelation(context);
			sqlvoterrelationCheck.SelectColumn(sqlvoterrelationCheck.VoterRelationKey);

			return sqlvoterrelationCheck.ReadConditional(sqlconn, intSubjectKey, intObjectKey, intRelationKey);
		}
		#endregion
	}
}
