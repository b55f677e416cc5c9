using ExtCore;

namespace TrlCore
{
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_ImportLine : TrlCore_SqlTable
	{
		static
		private readonly
			ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public
		new
		TrlCore_Context context { get {
				return(base.context);
			} }

		public
		override
		ExtCore_SqlTableStaticData StaticData { get {
				return(_StaticData);
			} }

		public
		TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn { get; set; }


		public
		TrlCore_SqlTable_ImportLineStatus sqlimportlinestatus;

		protected
		ExtCore_DescBool
		_OriginalLineTextAssigned;
		public
		const
		int
		_ID_OriginalLineTextAssigned = 57469;
		public
		const
		string
		_CL_OriginalLineTextAssigned = "CL057469";
		[ColumnDescriptor]
		public
		ExtCore_DescBool
		OriginalLineTextAssigned { get {
				if ( _OriginalLineTextAssigned == null ) {
					_OriginalLineTextAssigned = CreateDescBool(
					       _ID_OriginalLineTextAssigned, _CL_OriginalLineTextAssigned,
					       nameof(OriginalLineTextAssigned) );
				}
				return(
				              _OriginalLineTextAssigned );
			} }

		protected
		ExtCore_DescInteger
		_ImportRunId;
		public
		const
		int
		_ID_ImportRunId = 54160;
		public
		const
		string
		_CL_ImportRunId = "CL054160";
		[ColumnDescriptor]
		public
		ExtCore_DescInteger
		ImportRunId { get {
				if ( _ImportRunId == null ) {
					_ImportRunId = CreateDescInteger(
					       _ID_ImportRunId, _CL_ImportRunId,
					       nameof(ImportRunId) );
					_ImportRunId.NullAllowed = true;
				}
				return(
				              _ImportRunId );
			} }

		protected
		ExtCore_DescInteger
		_ImportJobId;
		public
		const
		int
		_ID_ImportJobId = 51304;
		public
		const
		string
		_CL_ImportJobId = "CL051304";
		[ColumnDescriptor]
		public
		ExtCore_DescInteger
		ImportJobId { get {
				if ( _ImportJobId == null ) {
					_ImportJobId = CreateDescInteger(
					       _ID_ImportJobId, _CL_ImportJobId,
					       nameof(ImportJobId) );
				}
				return(
				              _ImportJobId );
			} }

		protected
		ExtCore_DescInteger
		_ImportLineId;
		public
		const
		int
		_ID_ImportLineId = 51301;
		public
		const
		string
		_CL_ImportLineId = "CL051301";
		[IdentityKey]
		[ColumnDescriptor]
		public
		ExtCore_DescInteger
		ImportLineId { get {
				if ( _ImportLineId == null ) {
					_ImportLineId = CreateDescInteger_Identity(
					       _ID_ImportLineId, _CL_ImportLineId,
					       nameof(ImportLineId) );
				}
				return(
				              _ImportLineId );
			} }

		protected
		ExtCore_DescInteger
		_ImportLineStatusId;
		public
		const
		int
		_ID_ImportLineStatusId = 51302;
		public
		const
		string
		_CL_ImportLineStatusId = "CL051302";
		[ColumnDescriptor]
		public
		ExtCore_DescInteger
		ImportLineStatusId { get {
				if ( _ImportLineStatusId == null ) {
					_ImportLineStatusId = CreateDescInteger(
					       _ID_ImportLineStatusId, _CL_ImportLineStatusId,
					       nameof(ImportLineStatusId) );
				}
				return(
				              _ImportLineStatusId );
			} }

		protected
		ExtCore_DescInteger
		_LineNumber;
		public
		const
		int
		_ID_LineNumber = 51305;
		public
		const
		string
		_CL_LineNumber = "CL051305";
		[ColumnDescriptor]
		public
		ExtCore_DescInteger
		LineNumber { get {
				if ( _LineNumber == null ) {
					_LineNumber = CreateDescInteger(
					       _ID_LineNumber, _CL_LineNumber,
					       nameof(LineNumber) );
				}
				return(
				              _LineNumber );
			} }

		protected
		ExtCore_DescString
		_ErrorText;
		public
		const
		int
		_ID_ErrorText = 51303;
		public
		const
		string
		_CL_ErrorText = "CL051303";
		[ColumnDescriptor]
		public
		ExtCore_DescString
		ErrorText { get {
				if ( _ErrorText == null ) {
					_ErrorText = CreateDescString(
					       _ID_ErrorText, _CL_ErrorText,
					       nameof(ErrorText), 64000 );
				}
				return(
				              _ErrorText );
			} }

		protected
		ExtCore_DescString
		_LineText;
		public
		const
		int
		_ID_LineText = 51306;
		public
		const
		string
		_CL_LineText = "CL051306";
		[ColumnDescriptor]
		public
		ExtCore_DescString
		LineText { get {
				if ( _LineText == null ) {
					_LineText = CreateDescString(
					       _ID_LineText, _CL_LineText,
					       nameof(LineText), 64000 );
				}
				return(
				              _LineText );
			} }

		protected
		ExtCore_DescString
		_OriginalLineText;
		public
		const
		int
		_ID_OriginalLineText = 57468;
		public
		const
		string
		_CL_OriginalLineText = "CL057468";
		[ColumnDescriptor]
		public
		ExtCore_DescString
		OriginalLineText { get {
				if ( _OriginalLineText == null ) {
					_OriginalLineText = CreateDescString(
					       _ID_OriginalLineText, _CL_OriginalLineText,
					       nameof(OriginalLineText), 64000 );
				}
				return(
				              _OriginalLineText );
			} }


		public
		string
		AddedNextLine="NewImportFeature";

		public
		TrlCore_SqlTable_ImportLine(TrlCore_Context context) :
		base( context ) {

		}

		public
		TrlCore_SqlTable_ImportLine(
		       TrlCore_Context context,
		       bool flgSelect) :

		base( context, flgSelect ) {

		}

		public
		TrlCore_SqlTable_ImportLine(
		       TrlCore_Context context,
		       ExtCore_SqlDatabase sqldatabase) :

		base( context, sqldatabase ) {

		}

		public
		TrlCore_SqlTable_ImportLine(
		       TrlCore_Context context,
		       ExtCore_SqlDatabase sqldatabase,
		       bool flgSelect) :

		base( context, sqldatabase, flgSelect ) {

		}

		public
		override
		void

		CreateTableExtension() {
			if ( _TableExtension == null ) {
				context.global.TableExtensions.GetInstance_ImportLine( this );
			}
		}


		public
		override
		void

		DefineConstraints() {

			DefineConstraint_Unique( ImportJobId, LineNumber );

			DefineConstraint_Foreign( ImportJobId, "TB051284",
			                          "CL051293" );

			DefineConstraint_Foreign( ImportRunId, "TB054149",
			                          "CL054150" );

			DefineConstraint_Foreign( ImportLineStatusId,
			                          "TB051307",
			                          "CL051312" );
		}

		public
		string
		GetOriginalText() {
			if ( OriginalLineTextAssigned.Data ) {
				return(OriginalLineText.Text);
			}
			return(LineText.Text);
		}

		[AutoUpdate]
		protected
		override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() {
			return(
			              GetType().GetProperties(),
			              GetType().GetFields(
			                     System.Reflection.BindingFlags.NonPublic |
			                     System.Reflection.BindingFlags.Public |
			                     System.Reflection.BindingFlags.Instance ) );

		}



		public
		bool

		IsImportable() {

			if ( (ImportLineStatusId.Data == 51317)
			     || (ImportLineStatusId.Data == 56426)
			     || (ImportLineStatusId.Data == 51319) ) {
				return(true);
			}
			else {
				return(false);
			}
		}




		public
		TrlCore_SqlTable_ImportLineStatus

		Join_ImportLineStatus() {
			if ( sqlimportlinestatus != null ) {
				throw
				new
				ExtCore_Exception(
				       "redundant join request" );
			}

			sqlimportlinestatus = new TrlCore_SqlTable_ImportLineStatus(
				context );
			Join( 54162, sqlimportlinestatus,
			      ImportLineStatusId, sqlimportlinestatus.ImportLineStatusId );
			return(sqlimportlinestatus);
		}

		[AutoUpdate]
		public
		override
		void
		RegisterTableReferences() {

			}


		public
		string
		SelectHeaderRowForImportFile(
		       ExtCore_SqlParm sqlparmImportFileId) {
			Where( ImportJobId, "=", sqlparmImportFileId );
			WhereAnd( LineNumber, "=", 1 );
			WhereAnd( ImportLineStatusId, "=", 54166 );

			SetSqlSelect();
			return(strSql);
		}

		public
		string
		SelectImportedRowsForImportFile(ExtCore_SqlParm sqlparmImportFileId) {
			Where( ImportJobId, "=", sqlparmImportFileId );
			WhereAnd( ImportLineStatusId, "=", 51318 );
			SetOrder( ImportLineId );
			SetSqlSelect();
			return(strSql);
		}

		public
		string

		SelectRowsForImportFile(ExtCore_SqlParm sqlparmImportFileId) {
			Where( ImportJobId, "=", sqlparmImportFileId );
			string strLineStatusFilter = "";
			strLineStatusFilter = StringFromRelationOr( context, strLineStatusFilter,
			                                            ImportLineStatusId, "=",
			                                            51319 );
			strLineStatusFilter = StringFromRelationOr( context, strLineStatusFilter,
			                                            ImportLineStatusId, "=",
			                                            56426 );
			strLineStatusFilter = StringFromRelationOr( context, strLineStatusFilter,
			                                            ImportLineStatusId, "=",
			                                            57466 );
			WhereAnd( strLineStatusFilter );
			SetOrder( ImportLineId );
			SetSqlSelect();
			return(strSql);
		}

		public
		string
		SelectRejectedRowsForImportFile(ExtCore_SqlParm sqlparmImportFileId) {
			Where( ImportJobId, "=", sqlparmImportFileId );
			WhereInAnd( ImportLineStatusId, 51319,
			            56426 );
			SetOrder( ImportLineId );
			SetSqlSelect();
			return(strSql);
		}

		public
		string
		SelectRowsForImportRun(ExtCore_SqlParm sqlparmImportRunId) {
			Where( ImportRunId, "=", sqlparmImportRunId );
			SetOrder( ImportLineId);
			SetSqlSelect();

			return(strSql);
		}

		public
		string
		SelectUploadedRowsForImportFile(ExtCore_SqlParm sqlparmImportFileId) {
			Where( ImportJobId, "=", sqlparmImportFileId );
			WhereAnd( ImportLineStatusId, "=", 51317 );
			SetOrder( ImportLineId );
			SetSqlSelect();
			return(strSql);
		}


		public
		override
		void SetTableInfo() {
			TableName = "TB051285";
			TableId   = 51285;
			ViewName  = "viewImportLine";

			DisplayName = "Import Line";
			SymbolicName = "ImportLine";

			TriggersSupplied = false;

			SqlInitialize();
		}

	}
}
