using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_PledgeDocument : TrlCore_SqlTable_DocumentReference
	{
		/// <summary>
		/// The "as" cast yields null when the base context is not a TrlCore_Context.
		/// </summary>
		public new TrlCore_Context //1
			context => base.context as TrlCore_Context;

		//CMP_List listCommandAttribute

		//CID CLASS CODE STARTING POINT
		private static readonly ExtCore_SqlTableStaticData //2 code
			_StaticData =
				new ExtCore_SqlTableStaticData();

		/// <summary>
		/// A single static instance is shared by every instance of this table class.
		/// </summary>
		public override ExtCore_SqlTableStaticData //3 code
			StaticData => _StaticData;

		//CMP_List DescClassRefToColumnCode
		[ColumnDescriptor] //4b
		public override ExtCore_DescBool //5
			IsFolder => _IsFolder ??
				(_IsFolder = CreateDescBool(
					_ID_IsFolder,
					_CL_IsFolder,
					"IsFolder")); //6

		//CMP_List DescClassRefToVirtualColumnCode
		[VirtualColumnDescriptor]
		public override ExtCore_DescInteger //5
			ChildCount => _ChildCount ??
				(_ChildCount = CreateDescInteger(
					_ID_ChildCount,
					_CL_ChildCount,
					"ChildCount",
					GetDerivation_ChildCount)); //6

		[ColumnDescriptor] //4c
		public override ExtCore_DescInteger //5
			DocumentId => _DocumentId ??
				(_DocumentId = WithNullAllowed(
					CreateDescInteger(
						_ID_DocumentId,
						_CL_DocumentId,
						"DocumentId"))); //6

		/// <summary>
		/// The identity key is not passed through WithNullAllowed, unlike the nullable link
		/// columns.
		/// </summary>
		[IdentityKey] //4a
		[ColumnDescriptor] //4b
		public override ExtCore_DescInteger //5
			DocumentReferenceId => _DocumentReferenceId ??
				(_DocumentReferenceId = CreateDescInteger_Identity(
					_ID_DocumentReferenceId,
					_CL_DocumentReferenceId,
					"DocumentReferenceId")); //6

		[ColumnDescriptor] //4c
		public override ExtCore_DescInteger //5
			OwnerId => _OwnerId ??
				(_OwnerId = WithNullAllowed(
					CreateDescInteger(
						_ID_OwnerId,
						_CL_OwnerId,
						"OwnerId"))); //6

		/// <summary>
		/// Null is accepted for the parent link.
		/// </summary>
		[ColumnDescriptor] //4c
		public override ExtCore_DescInteger //5
			ParentDocumentReferenceId => _ParentDocumentReferenceId ??
				(_ParentDocumentReferenceId =
					WithNullAllowed(
						CreateDescInteger(
							_ID_ParentDocumentReferenceId,
							_CL_ParentDocumentReferenceId,
							"ParentDocumentReferenceId"))); //6

		[ColumnDescriptor] //4c
		public override ExtCore_DescString //5
			Name => _Name ??
				(_Name = CreateDescString(
					_ID_Name,
					_CL_Name,
					"Name",
					255)); //6

		/// <summary>
		/// Note allows up to 64000 characters, while Name allows 255.
		/// </summary>
		[ColumnDescriptor] //4c
		public override ExtCore_DescString //5
			Note => _Note ??
				(_Note = CreateDescString(
					_ID_Note,
					_CL_Note,
					"Note",
					64000)); //6

		/// <summary>
		/// Sets NullAllowed on the descriptor it is given and returns that same instance, so a
		/// column can be created and marked nullable in one expression.
		/// </summary>
		private static T WithNullAllowed<T>(T desc)
			where T : ExtCore_DescObj
		{
			desc.NullAllowed = true;
			return desc;
		}

		//CID CLASS DECLARATION STARTING POINT
		protected ExtCore_DescBool //4a
		_IsFolder;

		protected ExtCore_DescInteger //4a
		_ChildCount;

		protected ExtCore_DescInteger //4a
		_DocumentId;

		protected ExtCore_DescInteger //4a
		_DocumentReferenceId;

		protected ExtCore_DescInteger //4a
		_OwnerId;

		protected ExtCore_DescInteger //4a
		_ParentDocumentReferenceId;

		protected ExtCore_DescString //4a
		_Name;

		protected ExtCore_DescString //4a
		_Note;

		//CID INSERT_HERE

		//CLASS DECLARATIONS FINISHED -- FOLLOWING IMPLEMENTATIONS
		//CHanges will cause errors

		//CID CONSTRUCTOR IMPLEMENTATION STARTING POINT
		public TrlCore_SqlTable_PledgeDocument(
			TrlCore_Context context) //1
		: base(context) { } //a

		public TrlCore_SqlTable_PledgeDocument(
			TrlCore_Context context,
			bool flgSelect) //1
		: base(context, flgSelect) { } //a

		public TrlCore_SqlTable_PledgeDocument(
			TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase) //1
		: base(context, sqldatabase) { } //a

		public TrlCore_SqlTable_PledgeDocument(
			TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase,
			bool flgSelect) //1
		: base(
			context, sqldatabase, flgSelect) { } //a

		//CID CLASS SQLCOLUMN FUNCTIONS STARTING POINT

		//CID CLASS CORRECT FUNCTION STARTING POINT
		public override void Correct(ExtCore_SqlConn
			sqlconn) //1
		{
			base.Correct(sqlconn); //2
		} //6

		//CID CLASS SQLINITIALIZE FUNCTION STARTING POINT
		public override void SetTableInfo() //1
		{
			// The table name carries TableId, as in "TB052335" and 52335. Column names follow the
			// same rule, with "CL052338" for _ID_Name 52338, so keep each _ID_ and _CL_ pair in
			// step.
			TableName =
				"TB052335"; //2a
			TableId =
				52335; //2bb

			ViewName =
				"viewPledgeDocument"; //2a

			DisplayName =
				"Pledge Document"; //2a
			//CID INSERT_HERE
			SymbolicName =
				"PledgeDocument"; //2a
			TriggersSupplied =
				true; //2a

			// Called last, so it runs with the table, view and symbolic names already assigned.
			SqlInitialize(); //8
		} //9

		//CID CLASS CREATEDESCRIPTORS FUNCTION STARTING POINT
		public override void CreateDescriptors() //1
		{
			//CID INSERT_HERE
		} //3

		//CID CLASS DEFINE INDEXES FUNCTION STARTING POINT
		public override void DefineIndexes() //1
		{
			base.DefineIndexes(); //2
			//CMP_Insert Files
		} //5

		//CID CLASS DEFINECONSTRAINTS FUNCTION STARTING POINT
		public override void DefineConstraints() //1
		{
			// Base constraints are defined before this table's own foreign key.
			base.DefineConstraints(); //2

			// Links OwnerId to the owners' table. Because OwnerId allows null, a row without an
			// owner is not checked against that table.
			DefineConstraint_Foreign( //5
				OwnerId, //6a
				"TB044001", //6c
				"CL043998"); //6dd
		} //7

		public const int _ID_ChildCount =
			52926; //9b
		public const int _ID_DocumentId =
			52336; //9b
		public const int _ID_DocumentReferenceId =
			52337; //9b
		public const int _ID_IsFolder =
			52927; //9b
		public const int _ID_Name =
			52338; //9b
		public const int _ID_Note =
			52339; //9b
		public const int _ID_OwnerId =
			52340; //9b
		public const int
			_ID_ParentDocumentReferenceId =
			52928; //9b
		//CMP_List DescClassToColumnCode

		public const string _CL_ChildCount =
			"CL052926"; //a
		public const string _CL_DocumentId =
			"CL052336"; //a
		public const string _CL_DocumentReferenceId =
			"CL052337"; //a
		public const string _CL_IsFolder =
			"CL052927"; //a
		public const string _CL_Name =
			"CL052338"; //a
		public const string _CL_Note =
			"CL052339"; //a
		public const string _CL_OwnerId =
			"CL052340"; //a
		public const string
			_CL_ParentDocumentReferenceId =
			"CL052928"; //a

		//CID CLASS REGISTER ASSOCIATION FUNCTIONS STARTING POINT
		[AutoUpdate] //2
		public override void
		RegisterTableReferences() //1
		{
			//CID INSERT_HERE
		} //3

		//CID CLASS REFLECION INFORMATION STARTING POINT
		[AutoUpdate] //2
		protected override (
			System.Reflection.PropertyInfo[],
			System.Reflection.FieldInfo[]) //1
		GetReflectionInfo() //1
		{
			//CID INSERT_HERE

			return (
				GetType().GetProperties(),
				GetType().GetFields(
				System.Reflection.BindingFlags
					.NonPublic
				| System.Reflection.BindingFlags
					.Public
				| System.Reflection.BindingFlags
					.Instance)); //3
		} //5
	}
}
