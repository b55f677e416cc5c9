/*
 * Describes a SQL table of voter-include links, where each row pairs a SubjectKey with an
 * ObjectKey and has an identity key. Both keys are tied by foreign-key constraints to the same
 * column of table TB005498, and the pair is declared unique. Helpers insert one link or delete
 * links by pair, by subject or by object, either running the SQL on a connection or returning its
 * text for a batch. Descriptors are built lazily and cached in their backing fields, as in the
 * other table classes.
 */
using ExtCore;
using System.Data.SqlClient;
using System.Reflection;

namespace TrlCore
{
	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_VoterInclude : TrlCore_SqlTable
	{
		/// <summary>
		/// Static, so one instance is shared by every object of this class.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		public new TrlCore_Context context { get { return ((TrlCore_Context) base.context); } }

		public const int _ID_ObjectKey = 43202;
		public const int _ID_SubjectKey = 43205;
		public const int _ID_VoterAssignKey = 43204;

		public const string _CL_ObjectKey = "CL043202";
		public const string _CL_SubjectKey = "CL043205";
		public const string _CL_VoterAssignKey = "CL043204";

		protected ExtCore_DescInteger _ObjectKey;
		[ColumnDescriptor]
		public ExtCore_DescInteger ObjectKey 
		{ get {
			if (_ObjectKey == null)
				_ObjectKey = CreateDescInteger(_ID_ObjectKey, _CL_ObjectKey, "ObjectKey");
			return _ObjectKey;
		} }

		protected ExtCore_DescInteger _SubjectKey;
		[ColumnDescriptor]
		public ExtCore_DescInteger SubjectKey 
		{ get {
			if (_SubjectKey == null)
				_SubjectKey = CreateDescInteger(_ID_SubjectKey, _CL_SubjectKey, "SubjectKey");
			return _SubjectKey;
		} }

		protected ExtCore_DescInteger _VoterAssignKey;
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger VoterAssignKey 
		{ get {
			if (_VoterAssignKey == null)
				_VoterAssignKey = CreateDescInteger_Identity(_ID_VoterAssignKey, _CL_VoterAssignKey, "VoterAssignKey");
			return _VoterAssignKey;
		} }

		public TrlCore_SqlTable_VoterInclude(TrlCore_Context context) : 
				base(context)
		{
		}

		public TrlCore_SqlTable_VoterInclude(TrlCore_Context context,
				bool flgSelect ) : 
				base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_VoterInclude(TrlCore_Context context,
				ExtCore_SqlDatabase sqldatabase) : 
				base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_VoterInclude(TrlCore_Context context,
				ExtCore_SqlDatabase sqldatabase, 
				bool flgSelect) : 
				base(context, sqldatabase, flgSelect)
		{
		}

		/// <summary>
		/// Includes public and non-public instance fields but no static ones, so the consts and
		/// _StaticData are left out.
		/// </summary>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() 
		{ return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)); }

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		/// <summary>
		/// Unlike the image table, this method does not assign sqldatabase before calling
		/// SqlInitialize.
		/// </summary>
		public override void SetTableInfo()
		{
			this.TableName = "TB043201";
			this.TableId = 43201;
			this.ViewName = "viewContactInclude";
			this.SymbolicName = "ContactInclude";
			this.DisplayName = this.context.@global.VoterTitle + " Include";
			this.TriggersSupplied = true;
			SqlInitialize();
		}

		public override void CreateDescriptors()
		{
		}

		/// <summary>
		/// The referenced column name is resolved through ExtCore_SqlTable.GetName, not passed as
		/// the raw "CL005500" text. The unique constraint covers the pair, so the same subject may
		/// link to many objects.
		/// </summary>
		public override void DefineConstraints()
		{
			base.DefineConstraint_Foreign(ObjectKey, "TB005498",
					ExtCore_SqlTable.GetName(context, "CL005500"));
			base.DefineConstraint_Foreign(SubjectKey, "TB005498",
					ExtCore_SqlTable.GetName(context, "CL005500"));
			base.DefineConstraint_Unique(SubjectKey, ObjectKey);
		}

		/// <summary>
		/// Uses AltWhere and AltWhereAnd, so only the row that matches both keys is deleted.
		/// </summary>
		public void DeleteRow(ExtCore_SqlConn sqlconn, int intSubjectKey,
				int intObjectKey)
		{
			AltWhere(this.SubjectKey, "=", intSubjectKey);
			AltWhereAnd(this.ObjectKey, "=", intObjectKey);
			SqlDelete(sqlconn);
		}

		/// <summary>
		/// Builds the filter text from the integer, then deletes every link whose ObjectKey
		/// matches.
		/// </summary>
		public void DeleteRowsForObject(ExtCore_SqlConn sqlconn, 
				int intObjectKey)
		{
			strWhere = ObjectKey.SqlColName + "=" + intObjectKey.ToString();
			SqlDelete(sqlconn);
		}

		/// <summary>
		/// Despite its name, the parameter is compared with ObjectKey. Returns the delete SQL for
		/// batching without running it.
		/// </summary>
		public string DeleteRowsForObject_Batch(ExtCore_SqlParm sqlparmVoterId)
		{
			Where(ObjectKey, "=", sqlparmVoterId);
			return SqlDelete_Batch();
		}

		/// <summary>
		/// Deletes every link whose SubjectKey matches, using a raw text filter.
		/// </summary>
		public void DeleteRowsForSubject(ExtCore_SqlConn sqlconn, 
				int intSubjectKey)
		{
			strWhere = SubjectKey.SqlColName + "=" + intSubjectKey.ToString();
			SqlDelete(sqlconn);
		}

		/// <summary>
		/// Compares the parameter with ObjectKey and returns the select text without running it.
		/// </summary>
		public string SelectRowsForObject(ExtCore_SqlParm sqlparmVoterId)
		{
			Where(ObjectKey, "=", sqlparmVoterId);
			SetSqlSelect();
			return strSql;
		}

		/// <summary>
		/// SqlInitialize runs before the two keys are set. VoterAssignKey is not assigned here,
		/// because it is the identity column.
		/// </summary>
		public void CreateRow(ExtCore_SqlConn sqlconn, 
				int intSubjectKey, int intObjectKey)
		{
			SqlInitialize();
			SubjectKey.Data = intSubjectKey;
			ObjectKey.Data = intObjectKey;
			base.SqlInsert(sqlconn);
		}

	}
}
