/*
 * Describes the task-document table for the ExtCore SQL layer. It extends the document-reference
 * table class and overrides each column descriptor with one tied to this table's own column ids
 * and names. Each descriptor is built by its property getter on first read, cached in a protected
 * field, and returned unchanged on later reads. SetTableInfo fixes the table's name, id and view
 * before calling SqlInitialize, and DefineConstraints adds an owner foreign key on top of the base
 * constraints.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
	[SqlTable()]
	[AutoUpdate()]
	public class TrlCore_SqlTable_TaskDocument : TrlCore_SqlTable_DocumentReference
	{
		#region Descriptors

		/// <summary>
		/// Each descriptor field stays null until its property is first read; the getter then
		/// creates and caches it.
		/// </summary>
		protected ExtCore_DescBool _IsFolder = null;
		protected ExtCore_DescInteger _ChildCount = null;
		protected ExtCore_DescInteger _DocumentId = null;
		protected ExtCore_DescInteger _DocumentReferenceId = null;
		protected ExtCore_DescInteger _OwnerId = null;
		protected ExtCore_DescInteger _ParentDocumentReferenceId = null;
		protected ExtCore_DescString _Name = null;
		protected ExtCore_DescString _Note = null;

		/// <summary>
		/// Hides the base context with the typed one; the cast throws if the base holds a context
		/// of another type.
		/// </summary>
		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

		/// <summary>
		/// Each column id pairs with a column name made of CL plus the id padded to six digits,
		/// e.g. 52924 gives CL052924.
		/// </summary>
		public const int _ID_ChildCount = 52924;
		public const int _ID_DocumentId = 50232;
		public const int _ID_DocumentReferenceId = 50233;
		public const int _ID_IsFolder = 52923;
		public const int _ID_Name = 50234;
		public const int _ID_Note = 50235;
		public const int _ID_OwnerId = 50236;
		public const int _ID_ParentDocumentReferenceId = 52925;

		public const string _CL_ChildCount = "CL052924";
		public const string _CL_DocumentId = "CL050232";
		public const string _CL_DocumentReferenceId = "CL050233";
		public const string _CL_IsFolder = "CL052923";
		public const string _CL_Name = "CL050234";
		public const string _CL_Note = "CL050235";
		public const string _CL_OwnerId = "CL050236";
		public const string _CL_ParentDocumentReferenceId = "CL052925";

		[ColumnDescriptor()]
		public override ExtCore_DescBool IsFolder
		{
			get
			{
				if (_IsFolder == null) 
					_IsFolder = base.CreateDescBool(_ID_IsFolder, _CL_IsFolder, "IsFolder");
				return _IsFolder;
			}
		}

		/// <summary>
		/// Marked as a virtual column rather than a stored one, and its descriptor is handed
		/// GetDerivation_ChildCount for working out its value.
		/// </summary>
		[VirtualColumnDescriptor()]
		public override ExtCore_DescInteger ChildCount
		{
			get
			{
				if (_ChildCount == null) 
					_ChildCount = base.CreateDescInteger(_ID_ChildCount, _CL_ChildCount, "ChildCount", GetDerivation_ChildCount);
				return _ChildCount;
			}
		}

		[ColumnDescriptor()]
		public override ExtCore_DescInteger DocumentId
		{
			get
			{
				// NullAllowed is set only once, right after creation, so the cached descriptor
				// keeps it on every later read.
				if (_DocumentId == null) 
				{
					_DocumentId = base.CreateDescInteger(_ID_DocumentId, _CL_DocumentId, "DocumentId");
					_DocumentId.NullAllowed = true;
				}
				return _DocumentId;
			}
		}

		/// <summary>
		/// Built with the identity variant, so the database supplies this key's value on insert.
		/// </summary>
		[IdentityKey()]
		[ColumnDescriptor()]
		public override ExtCore_DescInteger DocumentReferenceId
		{
			get
			{
				if (_DocumentReferenceId == null) 
					_DocumentReferenceId = base.CreateDescInteger_Identity(_ID_DocumentReferenceId, _CL_DocumentReferenceId, "DocumentReferenceId");
				return _DocumentReferenceId;
			}
		}

		[ColumnDescriptor()]
		public override ExtCore_DescInteger OwnerId
		{
			get
			{
				if (_OwnerId == null) 
				{
					_OwnerId = base.CreateDescInteger(_ID_OwnerId, _CL_OwnerId, "OwnerId");
					_OwnerId.NullAllowed = true;
				}
				return _OwnerId;
			}
		}

		[ColumnDescriptor()]
		public override ExtCore_DescInteger ParentDocumentReferenceId
		{
			get
			{
				if (_ParentDocumentReferenceId == null) 
				{
					_ParentDocumentReferenceId = base.CreateDescInteger(_ID_ParentDocumentReferenceId, _CL_ParentDocumentReferenceId, "ParentDocumentReferenceId");
					_ParentDocumentReferenceId.NullAllowed = true;
				}
				return _ParentDocumentReferenceId;
			}
		}

		[ColumnDescriptor()]
		public override ExtCore_DescString Name
		{
			get
			{
				if (_Name == null) 
					_Name = base.CreateDescString(_ID_Name, _CL_Name, "Name", 255);
				return _Name;
			}
		}

		[ColumnDescriptor()]
		public override ExtCore_DescString Note
		{
			get
			{
				if (_Note == null) 
					_Note = base.CreateDescString(_ID_Note, _CL_Note, "Note", 64000);
				return _Note;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Each overload only forwards its arguments to the matching base constructor.
		/// </summary>
		public TrlCore_SqlTable_TaskDocument(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_TaskDocument(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_TaskDocument(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_TaskDocument(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}

		#endregion

		#region Methods

		public override void Correct(ExtCore_SqlConn sqlconn)
		{
			base.Correct(sqlconn);
		}

		/// <summary>
		/// Empty because the descriptors are created on demand by the getters above.
		/// </summary>
		public override void CreateDescriptors()
		{
		}

		/// <summary>
		/// Base constraints come first, then OwnerId is tied as a foreign key to column CL021503 of
		/// table TB021502.
		/// </summary>
		public override void DefineConstraints()
		{
			base.DefineConstraints();
			this.DefineConstraint_Foreign(OwnerId, "TB021502", "CL021503");
		}

		public override void DefineIndexes()
		{
			base.DefineIndexes();
		}

		[AutoUpdate()]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// GetType() reads the runtime type, so a subclass's properties and its public and
			// non-public instance fields are included.
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}

		[AutoUpdate()]
		public override void RegisterTableReferences()
		{
		}

		public override void SetTableInfo()
		{
			// The table name is the id with a TB prefix, padded to six digits: 50231 gives
			// TB050231.
			base.TableName = "TB050231";
			base.TableId = 50231;
			base.ViewName = "viewTaskDocument";
			base.DisplayName = "Task Document";
			base.SymbolicName = "TaskDocument";
			base.TriggersSupplied = true;

			base.SqlInitialize();
		}

		#endregion

		#region Static

		/// <summary>
		/// Static, so one metadata object is shared by every instance of this class and returned by
		/// StaticData.
		/// </summary>
		private static ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		#endregion
	}
}
