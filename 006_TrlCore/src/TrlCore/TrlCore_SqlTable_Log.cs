/*
 * Describes a log table of the ExtCore SQL layer. Each column is a descriptor built on first
 * access and cached in a field, and is keyed by a numeric id and the matching "CL" column code.
 * The raw SQL fragments further down use those same codes. Join methods create sibling table
 * objects, keep them in public fields, and refuse a second request for the same join. Query
 * helpers set where and order state on the instance, then either run it through SqlLoad or
 * SqlDelete or return the generated SQL text. Three virtual columns split DateTimeCreated into
 * day, month and year.
 */
namespace TrlCore
	{
	using System.Reflection;
	using ExtCore;

	[AutoUpdate,SqlTable] public class TrlCore_SqlTable_Log:TrlCore_SqlTable
		{
		/// <summary>
		/// Static, so every instance of this class shares one descriptor data object; StaticData
		/// hands out this shared object rather than per-instance state.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public override ExtCore_SqlTableStaticData StaticData => _StaticData;
		/// <summary>
		/// Hides the base context with a typed view; the cast throws if the base context is not a
		/// TrlCore_Context.
		/// </summary>
		public new TrlCore_Context context                    => (TrlCore_Context)(base.context);

		/// <summary>
		/// Backing fields for the column properties below; each stays null until its getter first
		/// runs.
		/// </summary>
		protected ExtCore_DescBool _notInUse_TaskCompleted;
		protected ExtCore_DescDateTime _DateTimeCreated;
		protected ExtCore_DescDateTime _DateTimeUpdated;
		protected ExtCore_DescDateTime _notInUse_TaskReminderDate;
		protected ExtCore_DescDecimal _UserDecimal001;
		protected ExtCore_DescInteger _CreateId;
		protected ExtCore_DescInteger _ImageValue;
		protected ExtCore_DescInteger _ImportReferenceKey;
		protected ExtCore_DescInteger _ListContactId;
		protected ExtCore_DescInteger _LogdateDay;
		protected ExtCore_DescInteger _LogdateMonth;
		protected ExtCore_DescInteger _LogdateYear;
		protected ExtCore_DescInteger _LogId;
		protected ExtCore_DescInteger _LogTypeId;
		protected ExtCore_DescInteger _notInUse_TaskReminderType;
		protected ExtCore_DescInteger _OwnerId;
		protected ExtCore_DescInteger _OwnerType;
		protected ExtCore_DescInteger _TableSection;
		protected ExtCore_DescInteger _UpdateId;
		protected ExtCore_DescString _Content;
		protected ExtCore_DescString _Description;

		/// <summary>
		/// Each _CL code below is "CL" followed by the matching id padded to six digits, for
		/// example 8980 gives "CL008980". The literal codes in the SQL strings further down
		/// (CL010621, CL010624, CL010632, CL053816) repeat these values, so changing an id means
		/// changing those strings too.
		/// </summary>
		public const int _ID_Content              = 10623;
		public const int _ID_CreateId             = 10626;
		public const int _ID_DateTimeCreated      = 10621;
		public const int _ID_DateTimeUpdated      = 10622;
		public const int _ID_Description          = 10633;
		public const int _ID_ImageValue           = 44922;
		public const int _ID_ImportReferenceKey   = 8980;
		public const int _ID_ListContactId        = 53816;
		public const int _ID_LogdateDay           = 46939;
		public const int _ID_LogdateMonth         = 46938;
		public const int _ID_LogdateYear          = 46937;
		public const int _ID_LogId                = 10625;
		public const int _ID_LogTypeId            = 10634;
		public const int _ID_notInUse_TaskCompleted = 44657;
		public const int _ID_notInUse_TaskReminderDate = 44655;
		public const int _ID_notInUse_TaskReminderType = 44658;
		public const int _ID_OwnerId              = 10624;
		public const int _ID_OwnerType            = 10632;
		public const int _ID_TableSection         = 10807;
		public const int _ID_UpdateId             = 10627;
		public const int _ID_UserDecimal001       = 9232;

		public const string _CL_Content              = "CL010623";
		public const string _CL_CreateId             = "CL010626";
		public const string _CL_DateTimeCreated      = "CL010621";
		public const string _CL_DateTimeUpdated      = "CL010622";
		public const string _CL_Description          = "CL010633";
		public const string _CL_ImageValue           = "CL044922";
		public const string _CL_ImportReferenceKey   = "CL008980";
		public const string _CL_ListContactId        = "CL053816";
		public const string _CL_LogdateDay           = "CL046939";
		public const string _CL_LogdateMonth         = "CL046938";
		public const string _CL_LogdateYear          = "CL046937";
		public const string _CL_LogId                = "CL010625";
		public const string _CL_LogTypeId            = "CL010634";
		public const string _CL_notInUse_TaskCompleted = "CL044657";
		public const string _CL_notInUse_TaskReminderDate = "CL044655";
		public const string _CL_notInUse_TaskReminderType = "CL044658";
		public const string _CL_OwnerId              = "CL010624";
		public const string _CL_OwnerType            = "CL010632";
		public const string _CL_TableSection         = "CL010807";
		public const string _CL_UpdateId             = "CL010627";
		public const string _CL_UserDecimal001       = "CL009232";

		/// <summary>
		/// Each getter builds its descriptor once and then returns the cached instance. Here
		/// EntityName is set to a name that differs from the property name.
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescBool notInUse_TaskCompleted { get
			{
				if (_notInUse_TaskCompleted==null)
					{
					_notInUse_TaskCompleted = CreateDescBool(_ID_notInUse_TaskCompleted,_CL_notInUse_TaskCompleted,"notInUse_TaskCompleted");
					_notInUse_TaskCompleted.EntityName = "TaskCompleted";
					}
				return _notInUse_TaskCompleted;
				} }
		[ColumnDescriptor] public ExtCore_DescDateTime DateTimeCreated { get
			{
				if (_DateTimeCreated==null)
					{
					// DateTimeCreated is the basis for default ordering, display text and the
					// three Logdate virtual columns, and it may not be null.
					_DateTimeCreated = CreateDescDateTime(_ID_DateTimeCreated,_CL_DateTimeCreated,"DateTimeCreated");
					_DateTimeCreated.LargeDateTime = true;
					_DateTimeCreated.NullAllowed = false;
					_DateTimeCreated.DefaultDisplayFormat = "g";
					}
				return _DateTimeCreated;
				} }
		[ColumnDescriptor] public ExtCore_DescDateTime DateTimeUpdated { get
			{
				if (_DateTimeUpdated==null)
					{
					_DateTimeUpdated = CreateDescDateTime(_ID_DateTimeUpdated,_CL_DateTimeUpdated,"DateTimeUpdated");
					_DateTimeUpdated.LargeDateTime = true;
					}
				return _DateTimeUpdated;
				} }
		[ColumnDescriptor] public ExtCore_DescDateTime notInUse_TaskReminderDate { get
			{
				if (_notInUse_TaskReminderDate==null)
					{
					_notInUse_TaskReminderDate = CreateDescDateTime(_ID_notInUse_TaskReminderDate,_CL_notInUse_TaskReminderDate,"notInUse_TaskReminderDate");
					_notInUse_TaskReminderDate.EntityName = "TaskReminderDate";
					}
				return _notInUse_TaskReminderDate;
				} }
		[ColumnDescriptor] public ExtCore_DescDecimal UserDecimal001 { get
			{
				if (_UserDecimal001==null)
					{
					_UserDecimal001 = CreateDescDecimal(_ID_UserDecimal001,_CL_UserDecimal001,"UserDecimal001",2,true);
					}
				return _UserDecimal001;
				} }
		[ColumnDescriptor] public ExtCore_DescInteger CreateId { get
			{
				if (_CreateId==null)
					{
					_CreateId = CreateDescInteger(_ID_CreateId,_CL_CreateId,"CreateId");
					_CreateId.EntityName = "CreateContactId";
					}
				return _CreateId;
				} }
		/// <summary>
		/// Virtual column whose derivation is the constant expression "0" rather than a stored
		/// value.
		/// </summary>
		[VirtualColumnDescriptor] public ExtCore_DescInteger ImageValue { get
			{
				if (_ImageValue==null)
					{
					_ImageValue = CreateDescInteger(_ID_ImageValue,_CL_ImageValue,"ImageValue");
					_ImageValue.Derivation = "0";
					}
				return _ImageValue;
				} }
		[ColumnDescriptor] public ExtCore_DescInteger ImportReferenceKey { get
			{
				if (_ImportReferenceKey==null)
					{
					_ImportReferenceKey = CreateDescInteger(_ID_ImportReferenceKey,_CL_ImportReferenceKey,"ImportReferenceKey");
					_ImportReferenceKey.NullAllowed = true;
					}
				return _ImportReferenceKey;
				} }
		[ColumnDescriptor] public ExtCore_DescInteger ListContactId { get
			{
				if (_ListContactId==null)
					{
					_ListContactId = CreateDescInteger(_ID_ListContactId,_CL_ListContactId,"ListContactId");
					_ListContactId.NullAllowed = true;
					}
				return _ListContactId;
				} }
		[VirtualColumnDescriptor] public ExtCore_DescInteger LogdateDay { get
			{
				if (_LogdateDay==null)
					{
					// The delegate supplies the SQL expression for this virtual column. It reads
					// CL010621, which is DateTimeCreated, so the day value follows the creation
					// time.
					_LogdateDay = CreateDescInteger(_ID_LogdateDay,_CL_LogdateDay,"LogdateDay",GetDerivation_LogDateDay);
					}
				return _LogdateDay;
				} }
		[VirtualColumnDescriptor] public ExtCore_DescInteger LogdateMonth { get
			{
				if (_LogdateMonth==null)
					{
					_LogdateMonth = CreateDescInteger(_ID_LogdateMonth,_CL_LogdateMonth,"LogdateMonth",GetDerivation_LogDateMonth);
					}
				return _LogdateMonth;
				} }
		[VirtualColumnDescriptor] public ExtCore_DescInteger LogdateYear { get
			{
				if (_LogdateYear==null)
					{
					_LogdateYear = CreateDescInteger(_ID_LogdateYear,_CL_LogdateYear,"LogdateYear",GetDerivation_LogDateYear);
					}
				return _LogdateYear;
				} }
		[IdentityKey,ColumnDescriptor] public ExtCore_DescInteger LogId { get
			{
				if (_LogId==null)
					{
					// Identity key of the table. It serves as the tie-breaker in both ordering
					// methods and as the second column of the owner and creator indexes.
					_LogId = CreateDescInteger_Identity(_ID_LogId,_CL_LogId,"LogId");
					}
				return _LogId;
				} }
		[ColumnDescriptor] public ExtCore_DescInteger LogTypeId { get
			{
				if (_LogTypeId==null)
					{
					// LogTypeId is the column tied to the LogType table by DefineConstraints and
					// JoinOuter_LogType.
					_LogTypeId = CreateDescInteger(_ID_LogTypeId,_CL_LogTypeId,"LogTypeId",true);
					_LogTypeId.EntityName = "TypeId";
					}
				return _LogTypeId;
				} }
		[ColumnDescriptor] public ExtCore_DescInteger notInUse_TaskReminderType { get
			{
				if (_notInUse_TaskReminderType==null)
					{
					_notInUse_TaskReminderType = CreateDescInteger(_ID_notInUse_TaskReminderType,_CL_notInUse_TaskReminderType,"notInUse_TaskReminderType");
					_notInUse_TaskReminderType.EntityName = "TaskReminderType";
					}
				return _notInUse_TaskReminderType;
				} }
		[ColumnDescriptor] public ExtCore_DescInteger OwnerId { get
			{
				if (_OwnerId==null)
					{
					_OwnerId = CreateDescInteger(_ID_OwnerId,_CL_OwnerId,"OwnerId");
					_OwnerId.EntityName = "ContactId";
					}
				return _OwnerId;
				} }
		[ColumnDescriptor] public ExtCore_DescInteger OwnerType { get
			{
				if (_OwnerType==null)
					{
					_OwnerType = CreateDescInteger(_ID_OwnerType,_CL_OwnerType,"OwnerType");
					_OwnerType.EntityName = "OwnerTypeId";
					}
				return _OwnerType;
				} }
		[ColumnDescriptor] public ExtCore_DescInteger TableSection { get
			{
				if (_TableSection==null)
					{
					_TableSection = CreateDescInteger(_ID_TableSection,_CL_TableSection,"TableSection");
					_TableSection.Size = 2;
					}
				return _TableSection;
				} }
		[ColumnDescriptor] public ExtCore_DescInteger UpdateId { get
			{
				if (_UpdateId==null)
					{
					_UpdateId = CreateDescInteger(_ID_UpdateId,_CL_UpdateId,"UpdateId");
					}
				return _UpdateId;
				} }
		[ColumnDescriptor] public ExtCore_DescString Content { get
			{
				if (_Content==null)
				  {
					_Content = CreateDescString(_ID_Content,_CL_Content,"Content",64000,true,false);
					}
				return _Content;
				} }
		[ColumnDescriptor] public ExtCore_DescString Description { get
			{
				if (_Description==null)
				  {
					_Description = CreateDescString(_ID_Description,_CL_Description,"Description",30);
					}
				return _Description;
				} }

		public int intItemId;
		/// <summary>
		/// Join targets stay null until their join method runs, and each join method throws if its
		/// field is already set.
		/// </summary>
		public TrlCore_SqlTable_ListVoter sqllistvoter;
		public TrlCore_SqlTable_LogType sqllogtype;
		public TrlCore_SqlTable_Reminder sqlreminder;
		public TrlCore_SqlTable_Voter sqlvoter;
		public TrlCore_SqlTable_Voter sqlvoter_creator;

		public TrlCore_SqlTable_Log(TrlCore_Context context):base(context)
			{
			}
		public TrlCore_SqlTable_Log(TrlCore_Context context,bool flgSelect):base(context,flgSelect)
			{
			}
		public TrlCore_SqlTable_Log(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase):base(context,sqldatabase)
			{
			}
		public TrlCore_SqlTable_Log(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,bool flgSelect):base(context,sqldatabase,flgSelect)
			{
			}

		public override void Correct(ExtCore_SqlConn sqlconn)
			{
			}

		public override void CreateDescriptors()
			{
			}

		public override void CreateTableExtension()
			{
			if (_TableExtension==null)  //We want the first request to override any others caused by Context.Initialize().
				{
				context.global.TableExtensions.GetInstance_Log(this);
				}
			}

		public override void DefineConstraints()
			{
			// LogTypeId is only a passive foreign reference to the LogType column CL044301, while
			// ListContactId gets an enforced foreign constraint to TB048928.CL048932.
			DefinePassiveConstraint_Foreign(LogTypeId,ExtCore_TableNames.LogType,"CL044301");
			DefineConstraint_Foreign(ListContactId,"TB048928","CL048932");
			}

		public override void DefineIndexes()
			{
			// Both indexes end with LogId, which matches lookups by creator or owner that are then
			// ordered or narrowed by id.
			DefineIndex(CreateId,LogId);
			DefineIndex(OwnerId,LogId);

			// The filter string names CL053816, which is ListContactId. Uniqueness therefore
			// applies only among rows where it is set: any number of rows may leave it null, but
			// each non-null value may appear once.
			string strWhere = "(CL053816 IS NOT NULL)";
			DefineIndex_Unique_Filtered(strWhere,ListContactId);
			}

		public void DeleteRowsForOwner(ExtCore_SqlConn sqlconn,int intOwnerType,int intOwnerKey)  //Batch capability
			{
			// Both values are ints, so they can be concatenated without quoting; owner type 6022
			// with key 15 gives "(CL010632=6022 AND CL010624=15)". This overwrites any previous
			// strWhere before the delete runs.
			strWhere = "(CL010632=" + intOwnerType.ToString() + " AND " + "CL010624=" + intOwnerKey.ToString() + ")";
			SqlDelete(sqlconn);
			}

		public string DeleteRowsForOwner_Batch(int intOwnerType,ExtCore_SqlParm sqlparmVoterId)
			{
			// Batch form of DeleteRowsForOwner: the owner id arrives as a SQL parameter, and the
			// delete statement is returned as text instead of being executed.
			Where(OwnerType,"=",intOwnerType);
			WhereAnd(OwnerId,"=",sqlparmVoterId);
			return SqlDelete_Batch();
			}

		public string GetDerivation_LogDateDay()
			{
			// SQL date-part functions applied to CL010621 (DateTimeCreated); LogdateMonth and
			// LogdateYear use the same pattern.
			return("(Day(CL010621))");
			}
		public string GetDerivation_LogDateMonth()
			{
			return("(Month(CL010621))");
			}
		public string GetDerivation_LogDateYear()
			{
			return("(Year(CL010621))");
			}

		[AutoUpdate] protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
			{
			// Returns all public properties plus public and non-public instance fields, so the
			// backing descriptor fields and join fields are included.
			return(GetType().GetProperties(),GetType().GetFields(BindingFlags.NonPublic|BindingFlags.Instance|BindingFlags.Public));
			}

		public TrlCore_SqlTable_Voter Join_Creator()
			{
			return(Join_Creator(null));
			}
		/// <summary>
		/// The creator join links CreateId to column CL005500 of a voter table, optionally under an
		/// alias. With alias "TB047787" the right side becomes "TB047787." plus the name of that
		/// column.
		/// </summary>
		public TrlCore_SqlTable_Voter Join_Creator(string strNameAs)
			{
			if (sqlvoter_creator!=null)
				throw new ExtCore_Exception("redundant join request");
			sqlvoter_creator = new TrlCore_SqlTable_Voter(context);
			sqlvoter_creator.TableNameAs = strNameAs;
			// The alias prefix is added only when one is given; without it the column name stays
			// unqualified.
			string strNameQualified = "";
			if (strNameAs!=null)
				strNameQualified += strNameAs + ".";
			strNameQualified += ExtCore_SqlTable.GetName(context,"CL005500");
			string strJoin = ExtCore_SqlTable.StringFromRelation(context,CreateId,"=",strNameQualified);
			JoinOuter(47141,sqlvoter_creator,strJoin);
			return(sqlvoter_creator);
			}

		[AutoUpdate] [JoinOuter] [JoinLinkage("LogTypeId","LogTypeKeyId")] [JoinTableReference("sqllogtype")] [JoinIdentity("Log_LogType")]
			public TrlCore_SqlTable_ListVoter JoinOuter_ListVoter()
			{
			if (sqllistvoter!=null)
				throw new ExtCore_Exception("redundant join request");
			sqllistvoter = new TrlCore_SqlTable_ListVoter(context,context.global.sqldatabasePrimary);  //To clarify the "pk" and "fk" relationship, the custodial table should be the first table named.
			// Links ListContactId to ListVoterId, using the primary database for the joined table.
			JoinOuter(54228,sqllistvoter,ListContactId.SqlColName,sqllistvoter.ListVoterId.SqlColName);
			return(sqllistvoter);
			}

		[AutoUpdate] [JoinOuter] [JoinLinkage("LogTypeId","LogTypeKeyId")] [JoinTableReference("sqllogtype")] [JoinIdentity("Log_LogType")]
			public TrlCore_SqlTable_LogType JoinOuter_LogType()
			{
			if (sqllogtype!=null)
				throw new ExtCore_Exception("redundant join request");
			sqllogtype = new TrlCore_SqlTable_LogType(context,context.global.sqldatabasePrimary);  //To clarify the "pk" and "fk" relationship, the custodial table should be the first table named.
			// Links LogTypeId to the LogType table's LogTypeKeyId, in the primary database.
			JoinOuter(47140,sqllogtype,LogTypeId.SqlColName,sqllogtype.LogTypeKeyId.SqlColName);
			return(sqllogtype);
			}

		public TrlCore_SqlTable_Reminder JoinOuter_Reminder()
			{
			if (sqlreminder!=null)
				throw new ExtCore_Exception("redundant join request");
			sqlreminder = new TrlCore_SqlTable_Reminder(context);  //To clarify the "pk" and "fk" relationship, the custodial table should be the first table named.
			// The reminder join needs two conditions: the reminder's owner-table column must equal
			// this table's TableId, and its SourceRecordId must equal LogId. Only reminders
			// attached to log rows match. TableId comes from SetTableInfo, which must have run
			// first.
			string strJoin = ExtCore_SqlTable.StringFromRelation(context,sqlreminder.SourceTbl_OwnerTbl.SqlColName,"=",TableId);
			strJoin = ExtCore_SqlTable.StringFromRelationAnd(context,strJoin,LogId.SqlColName,"=",sqlreminder.SourceRecordId.SqlColName);
			JoinOuter(47139,sqlreminder,strJoin);
			return(sqlreminder);
			}

		public TrlCore_SqlTable_Voter JoinOuter_Voter()
			{
			return(JoinOuter_Voter(null));
			}
		/// <summary>
		/// Same pattern as the creator join, but links OwnerId instead of CreateId; alias handling
		/// matches Join_Creator.
		/// </summary>
		public TrlCore_SqlTable_Voter JoinOuter_Voter(string strNameAs)
			{
			if (sqlvoter!=null)
				throw new ExtCore_Exception("redundant join request");
			sqlvoter = new TrlCore_SqlTable_Voter(context);
			sqlvoter.TableNameAs = strNameAs;
			string strNameQualified = "";
			if (strNameAs!=null)
				strNameQualified += strNameAs + ".";
			strNameQualified += ExtCore_SqlTable.GetName(context,"CL005500");
			string strJoin = ExtCore_SqlTable.StringFromRelation(context,OwnerId,"=",strNameQualified);
			JoinOuter(47138,sqlvoter,strJoin);
			return(sqlvoter);
			}

		public override void JoinSearchTables()
			{
			// Order matters here: each parent join has to run before its child join, because
			// HomeAddress, User and ListHeader are called on fields that those parent joins fill.
			// Calling this after any of these joins already exists throws "redundant join
			// request".
			JoinOuter_Voter("TB008485");
			sqlvoter.JoinOuter_HomeAddress();  //Ancestor tables should be linked before descendant tables -- otherwise, display writes problems.
			sqlvoter.JoinOuter_User();
			Join_Creator("TB047787");
			// Both voter joins show a voter table, so the creator's display name gets a suffix to
			// tell it apart.
			sqlvoter_creator.DisplayName += " [Creator]";
			JoinOuter_ListVoter();
			sqllistvoter.Join_ListHeader();
			JoinOuter_LogType();
			JoinOuter_Reminder();
			}

		public override void JoinTableGroup(int intJoinTableGroup)
			{
			// Only group 1 is defined; any other number throws.
			if (intJoinTableGroup==1)
				JoinTableGroup_1();
			else
				throw new ExtCore_Exception(null);
			}

		public void JoinTableGroup_1()
			{
  		JoinOuter_LogType();
			// Records which group is joined, after the LogType join has succeeded.
			TableGroupJoined = 1;
			}

		public void LoadRowsForVoter(ExtCore_SqlConn sqlconn,int intVoterId)  //Batch capability
			{
			// Uses the Alt where variants. Owner type 6022 is the same constant used by
			// SelectRowsForVoter and SelectRowsForVoter_HideSuppressed, so keep all three in step.
			AltWhere(OwnerType,"=",6022);
			AltWhereAnd(OwnerId,"=",intVoterId);
			SqlLoad(sqlconn);
			}

		public string SelectRowsForOwner(int intOwnerType,ExtCore_SqlParm sqlparmOwnerKey)  //Batch capability
			{
			// Sorts by DateTimeCreated only; the _DateSequence variant below adds LogId as a
			// tie-breaker for rows with equal creation times.
			Where(OwnerType,"=",intOwnerType);
			WhereAnd(OwnerId,"=",sqlparmOwnerKey);
			SetOrder(DateTimeCreated);
			// SetSqlSelect fills strSql, which is returned as text for the caller to run in a
			// batch.
			SetSqlSelect();
			return(strSql);
			}
		public string SelectRowsForOwner_DateSequence(int intOwnerType,ExtCore_SqlParm sqlparmOwnerKey)  //Batch capability
			{
			Where(OwnerType,"=",intOwnerType);
			WhereAnd(OwnerId,"=",sqlparmOwnerKey);
			SetDateSequenceOrder(DateTimeCreated,LogId);
			SetSqlSelect();
			return(strSql);
			}

		public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)  //Batch capability
			{
			Where(OwnerType,"=",6022);
			WhereAnd(OwnerId,"=",sqlparmVoterId);
			SetOrder(DateTimeCreated);
			SetSqlSelect();
			return(strSql);
			}

		public string SelectRowsForVoter_HideSuppressed(ExtCore_SqlParm sqlparmVoterId)  //Batch capability
			{
			Where(OwnerType,"=",6022);
			WhereAnd(OwnerId,"=",sqlparmVoterId);
			// Reads sqllogtype, so JoinOuter_LogType or JoinTableGroup(1) must be called first;
			// otherwise sqllogtype is null here. No ordering is set in this method.
			WhereAnd(sqllogtype.SuppressDisplay,"=",false);
			SetSqlSelect();
			return(strSql);
			}

		public override void SetDefaultListOrder()
			{
			// List order uses the date-sequence form, while SetDefaultOrder uses a plain
			// two-column order on the same columns.
			SetDateSequenceOrder(DateTimeCreated,LogId);
			}

		public override void SetDefaultOrder()
			{
			SetOrder(DateTimeCreated,LogId);
			}

		public override void SetTableInfo()
			{
			TableName = "TB010616";
			// TableId is what JoinOuter_Reminder compares against the reminder's owner-table
			// column.
			TableId = 10616;
			ViewName = "viewLog";
			SymbolicName = "Log";  //Changeable
			DisplayName = "Log";  //Changeable

			TriggersSupplied = true;

			// Runs after the names and flags are assigned, so initialization sees the final table
			// name, id and view.
			SqlInitialize();
			}

		public void Where_RowsForOwner(int intOwnerType,int intOwnerKey)
			{
			// Only sets the Alt where conditions; the caller runs the load or delete afterwards.
			AltWhere(OwnerType,"=",intOwnerType);
			AltWhereAnd(OwnerId,"=",intOwnerKey);
			}

		public override string XmrGetDetailText()
			{
			// The parameterless overloads use the current record. Detail text is the Content
			// column, and display text is the creation time formatted for the context's culture.
			return(XmrGetDetailText(datarecordCurrent));
			}
		public override string XmrGetDetailText(ExtCore_DataRecord datarecord)
			{
			return(Content.GetGenericData(datarecord));
			}

		public override string XmrGetDisplayText()
			{
			return(XmrGetDisplayText(datarecordCurrent));
			}
		public override string XmrGetDisplayText(ExtCore_DataRecord datarecord)
			{
			return(ExtCore_DateTime.ToString_CultureSensitive(context,DateTimeCreated.GetGenericData(datarecord)));
			}
  }
}
