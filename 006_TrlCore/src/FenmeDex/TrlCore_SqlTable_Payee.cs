using ExtCore;
using System;
using System.Data;
using System.Data.SqlClient;

namespace TrlCore
{
	[SqlTable, SqlTableStoredColumns, SqlTableVirtualColumns]
	[SqlTableRetiredColumns]
	[AutoUpdate]

	public class TrlCore_SqlTable_Payee: TrlCore_SqlTable
	{
		#region PUBLIC INITIALIZATION

		/// <summary>
		/// Public so a caller can widen or narrow the cycle-through-period window. Both fields
		/// start as the global period at construction.
		/// </summary>
		public DateTime datetimeCycleStartforDerivation_cyclethurperiod;
		public DateTime datetimePeriodEndforDerivation_cyclethurperiod;

		public TrlCore_Context context
		{
			get
			{
				return (TrlCore_Context)base.context;
			}
		}

		public TrlCore_SqlTable_Payee(TrlCore_Context context) : base(context)
		{
			// The period is copied when the object is made. Later changes to the global period are
			// not seen by this instance.
			datetimeCycleStartforDerivation_cyclethurperiod = context.global.datetimePeriodStart;
			datetimePeriodEndforDerivation_cyclethurperiod = context.global.datetimePeriodEnd;
		}

		public TrlCore_SqlTable_Payee(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
		{
			datetimeCycleStartforDerivation_cyclethurperiod = context.global.datetimePeriodStart;
			datetimePeriodEndforDerivation_cyclethurperiod = context.global.datetimePeriodEnd;
		}

		public TrlCore_SqlTable_Payee(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
			datetimeCycleStartforDerivation_cyclethurperiod = context.global.datetimePeriodStart;
			datetimePeriodEndforDerivation_cyclethurperiod = context.global.datetimePeriodEnd;
		}

		public TrlCore_SqlTable_Payee(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
		{
			datetimeCycleStartforDerivation_cyclethurperiod = context.global.datetimePeriodStart;
			datetimePeriodEndforDerivation_cyclethurperiod = context.global.datetimePeriodEnd;
		}

		#endregion // PUBLIC INITIALIZATION
		
		#region SQLTABLE INITIALIZATION

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public TrlCore_SqlTable_Account sqlaccount;
		public TrlCore_SqlTable_AriMaster sqlarimaster;
		public TrlCore_SqlTable_Candidate sqlcandidate;
		public TrlCore_SqlTable_Voter sqlvoter;
		public TrlCore_SqlTable_ZipCode sqlzipcode_REMOVE_THIS_JOIN;

      public override ExtCore_SqlTableStaticData StaticData
      {
         get
         {
            return _StaticData;
         }
      }

		public override void CreateDescriptors()
		{
		}

		public override void CreateTableExtension()
		{
			// The extension is created only once. The call is expected to attach it to this
			// instance.
			if (_TableExtension == null)
				context.global.TableExtensions.GetInstance_Payee(this);
		}

		/// <summary>
		/// Setting up constraints while a committee is logged on fails unless that committee's id
		/// is exactly 1. With no logon, the check and the Aristotle constraint are both skipped.
		/// </summary>
		public override void DefineConstraints()
		{
			DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");

			if (context.global.sqlcommitteeLogon != null)
			{
				if (context.global.sqlcommitteeLogon.CommitteeId.Data != 1)
					throw new ExtCore_Exception((String)null);

				// The import key foreign key is only enforced while the logged-on committee has
				// the Aristotle conversion flag set.
				if (context.global.sqlcommitteeLogon.AristotleConversion.Data)
					DefineConstraints_Aristotle();
			}

			// Passive constraints are registered after the enforced ones and whatever the logon
			// state is, so every build has them.
			DefinePassiveConstraint_Foreign(AccountId, "TB011331", "CL01135 ");
			DefinePassiveConstraint_Foreign(OfficeTypeId, "TB045787", "CL045790");
			DefinePassiveConstraint_Foreign(PartyTypeId, "TB017485", "CL017488");
			DefinePassiveConstraint_Foreign(PayeeFilerEntityId, "TB017475", "CL017483");
		}

		public void DefineConstraints_Aristotle()
		{
			DefineConstraint_Foreign(ImportReferenceKey, "TB008650", "CL008729");
		}

		public override void DefineIndexes()
		{
			// VoterId allows nulls, so the index covers only rows that have a voter.
			DefineIndex_FilteredOnNonNull(VoterId);
			DefineIndex(CompanyName, LastName, FirstName);
		}

		/// <summary>
		/// Walks every loaded row and calls GetData on each, so the current row is left on the
		/// match, or on the last row when nothing matches. It returns the id when found and 0 when
		/// not found or when no rows are loaded.
		/// </summary>
		public int FindPayee (int intPayeeID)
		{
			for (int j = 0; j < dtable.Rows.Count; j++)
			{
				GetData(j);
				if (PayeeId.Data == intPayeeID)
					return PayeeId.Data;
			}
			return 0;
		}

		/// <summary>
		/// A blank company name falls back to the person's name. For example, first "Ann", last
		/// "Lee", id 42 gives "Ann Lee [42]".
		/// </summary>
		public override string GetDescription()
		{
			String scratch;
			if (CompanyName.Text == "")
				scratch = FirstName.Text + " " + LastName.Text;
			else
				scratch = CompanyName.Text;
			scratch = scratch + " [" + PayeeId.Data.ToString() + "]";
			return scratch;
		}

		/// <summary>
		/// Counts expenditures for the current row's PayeeId, so a row must be loaded first.
		/// </summary>
		public int GetExpenditureCount (ExtCore_SqlConn sqlconn)
		{
			TrlCore_SqlTable_Expenditure sqlexp = new TrlCore_SqlTable_Expenditure(context);
			sqlexp.AltWhere(sqlexp.PayeeId, "=", PayeeId.Data);
			return sqlexp.GetCount(sqlconn);
		}

		/// <summary>
		/// Counts invoices for the current row's PayeeId, the same way as the expenditure count.
		/// </summary>
		public int GetInvoiceCount (ExtCore_SqlConn sqlconn)
		{
			TrlCore_SqlTable_Invoice sqlinv = new TrlCore_SqlTable_Invoice(context);
			sqlinv.AltWhere(sqlinv.PayeeId, "=", PayeeId.Data);
			return sqlinv.GetCount(sqlconn);
		}

		/// <summary>
		/// A company name wins whenever it is non-empty. Otherwise the result is "Last, First",
		/// which is ", " alone when both name parts are empty.
		/// </summary>
		public String GetPayeeName()
		{
			if (CompanyName.Text != "")
				return CompanyName.Text;
			return LastName.Text + ", " + FirstName.Text;
		}

		/// <summary>
		/// Same rule as the parameterless form, but it reads from the given row instead of the
		/// current one.
		/// </summary>
		public String GetPayeeName(DataRow datarow)
		{
			if (CompanyName.GetText(datarow) != "")
				return CompanyName.GetText(datarow);
         return LastName.GetText(datarow) + ", " + FirstName.GetText(datarow);
		}

		/// <summary>
		/// Non-public instance fields are included so the protected descriptor backing fields are
		/// found by reflection.
		/// </summary>
		[AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			Type type = GetType();
			return (type.GetProperties(), type.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
		}

		/// <summary>
		/// Company, city and street are always compared, so an empty string there matches only
		/// empty values. Last and first names are compared only when not null. An empty string
		/// still adds an "= ''" condition.
		/// </summary>
		public int Imp_ReadbyNameCityStreet(ExtCore_SqlConn sqlconn, String strCompanyName,
			String strLastName, String strFirstName, String strCity, String strStreet)
		{
			strWhere = CompanyName.SqlColName + "=" + ExtCore_String.GetLiteral(context, strCompanyName) +
				" AND " + City.SqlColName + "=" + ExtCore_String.GetLiteral(context, strCity) + " AND "
				+ Street.SqlColName + "=" + ExtCore_String.GetLiteral(context, strStreet);
			
			if (strLastName != null)
				strWhere = strWhere + " AND " + LastName.SqlColName + "=" + ExtCore_String.GetLiteral(context, strLastName);
			if (strFirstName != null)
				strWhere = strWhere + " AND " + FirstName.SqlColName + "=" + ExtCore_String.GetLiteral(context, strFirstName);
			
			// Overwrites strWhere, so any earlier filter on this instance is lost.
			return SqlRead(sqlconn);
		}

		/// <summary>
		/// Compares company, city and street only; name columns are not checked at all.
		/// </summary>
		public int Imp_ReadbyNameCityStreet(ExtCore_SqlConn sqlconn, String strCompanyName,
			String strCity, String strStreet)
		{
			strWhere = CompanyName.SqlColName + "=" + ExtCore_String.GetLiteral(context, strCompanyName) +
				" AND " + City.SqlColName + "=" + ExtCore_String.GetLiteral(context, strCity) + " AND "
				+ Street.SqlColName + "=" + ExtCore_String.GetLiteral(context, strStreet);
			return SqlRead(sqlconn);
		}

		/// <summary>
		/// Each join may be requested once per instance. A second call throws rather than joining
		/// the same table twice.
		/// </summary>
		[AutoUpdate, JoinOuter, JoinLinkage("AccountId", "AccountId"), JoinTableReference("sqlaccount"), JoinIdentity("Payee_Account")]
		public TrlCore_SqlTable_Account JoinOuter_Account()
		{
			if (sqlaccount != null)
				throw new ExtCore_Exception("redundant join request");
			sqlaccount = new TrlCore_SqlTable_Account(context);
			JoinOuter(47153, sqlaccount, AccountId.SqlColName, sqlaccount.AccountId.SqlColName);
			return sqlaccount;
		}

		[JoinOuter, JoinLinkage("ImportReferenceKey", "ImportRecordId"), JoinTableReference("sqlarimaster"), JoinIdentity("Payee_AriMaster")]
		public TrlCore_SqlTable_AriMaster JoinOuter_AriMaster()
		{
			if (sqlarimaster != null)
				throw new ExtCore_Exception("redundant join request");
			sqlarimaster = new TrlCore_SqlTable_AriMaster(context);
			JoinOuter(47154, sqlarimaster, ImportReferenceKey, sqlarimaster.ImportRecordId);
			return sqlarimaster;
		}

		[AutoUpdate, JoinOuter, JoinLinkage("PayeeFilerEntityId", "CandidateXId"), JoinTableReference("sqlcandidate"), JoinIdentity("Payee_FilerEntity")]
		public TrlCore_SqlTable_Candidate JoinOuter_FilerEntity()
		{
			if (sqlcandidate != null)
				throw new ExtCore_Exception("redundant join request");
			sqlcandidate = new TrlCore_SqlTable_Candidate(context);
			JoinOuter(47152, sqlcandidate, PayeeFilerEntityId.SqlColName, sqlcandidate.CandidateXId.SqlColName);
			return sqlcandidate;
		}

		[AutoUpdate, JoinOuter, JoinLinkage("VoterId", "ContactId"), JoinTableReference("sqlvoter"), JoinIdentity("Payee_Voter")]
		public TrlCore_SqlTable_Voter JoinOuter_Voter()
		{
			if (sqlvoter != null)
				throw new ExtCore_Exception("redundant join request");
			sqlvoter = new TrlCore_SqlTable_Voter(context);
			JoinOuter(48232, sqlvoter, VoterId.SqlColName, sqlvoter.ContactId.SqlColName);
			return sqlvoter;
		}

		[AutoUpdate, JoinOuter, JoinLinkage("ZipCode", "ZipCode"), JoinTableReference("sqlzipcode_REMOVE_THIS_JOIN")]
		public TrlCore_SqlTable_ZipCode JoinOuter_ZipCode()
		{
			if (sqlzipcode_REMOVE_THIS_JOIN != null)
				throw new ExtCore_Exception("redundant join request");
			// Writes a console line on every call before joining.
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + "REMOVE-THIS-JOIN use Payee.City.Text and Payee.State.Text instead 10-12-09 ABC");
			sqlzipcode_REMOVE_THIS_JOIN = new TrlCore_SqlTable_ZipCode(context);
			// Unlike the other joins, this one passes no join id and is not named with
			// JoinIdentity.
			JoinOuter(sqlzipcode_REMOVE_THIS_JOIN, ZipCode.SqlColName, sqlzipcode_REMOVE_THIS_JOIN.ZipCode.SqlColName);
			return sqlzipcode_REMOVE_THIS_JOIN;
		}

		/// <summary>
		/// Order matters here. JoinOuter_FilerEntity is what assigns sqlcandidate, so the office
		/// type join on it must come after, or sqlcandidate is still null.
		/// </summary>
		public override void JoinSearchTables()
		{
			JoinOuter_Account();
			JoinOuter_FilerEntity();
			sqlcandidate.JoinOuter_OfficeType();
			JoinOuter_Voter();
			// The && short-circuits. sqlcommitteeLogon is only dereferenced when this table is on
			// the primary database, so a secondary database never touches it.
			if ((sqldatabase == context.global.sqldatabasePrimary) &&
				(context.global.sqlcommitteeLogon.AristotleConversion.Data))
				JoinOuter_AriMaster();
		}

		/// <summary>
		/// Inserts one sample vendor row. The phone is empty when no local support number is
		/// configured.
		/// </summary>
		public override void Load(ExtCore_SqlConn sqlconn)
		{
			Load_Detail(sqlconn, "Sample Vendor Company", "100 Example Avenue",
				"Suite 1", "12345", context.global.SupportLocalPhoneNumber ?? "");
		}

		public void Load_Detail(ExtCore_SqlConn sqlconn, String strName, String strStreet,
			String strStreet2, String strZipCode, String strPhone)
		{
			// SqlInitialize comes first so values from a previously read or inserted row are not
			// carried into the new insert.
			SqlInitialize();
			CompanyName.Text = strName;
			Street.Text = strStreet;
			Street2.Text = strStreet2;
			ZipCode.Text = strZipCode;
			Phone.Text = strPhone;
			// Every row made through this path is fixed as an organisation with creditor type ICV,
			// whatever the name passed in.
			EntityTypeCode.Text = "ORG";
			CreditorTypeCode.Text = "ICV";
			SqlInsert(sqlconn);
		}

		/// <summary>
		/// Returns the SQL text only, with the voter id left as a parameter. It does not run the
		/// query.
		/// </summary>
		public String SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
		{
			Where(VoterId, "=", sqlparmVoterId);
			SetSqlSelect();
			return strSql;
		}

      public override void SetDefaultOrder()
      {
         // PayeeId comes last as a tie-breaker, so rows with identical names still sort in a
         // stable order.
         SetOrder(LastName, FirstName, CompanyName, PayeeId);
      }
      
      public override void SetTableInfo()
		{
			TableName = "TB010966";
			TableId = 10966;
			ViewName = "viewPayee";
			SymbolicName = "Payee";
			DisplayName = "Payee";
			TriggersSupplied = true;
			// Reset runs last, after the table identity is set, so the initialised fields belong
			// to this table.
			SqlInitialize();
		}

		#endregion // SQLTABLE INITIALIZATION

		#region DESCRIPTORS

		public ExtCore_DescString _deleted_158217_MemoPayeeName;

		protected ExtCore_DescBool _Bank;
		protected ExtCore_DescBool _CreditCard;
		protected ExtCore_DescDateTime _DateAdHoc1;
		protected ExtCore_DescInteger _AccountId;
		protected ExtCore_DescInteger _CorporationTypeId;
		protected ExtCore_DescInteger _EncryptionSalt;
		protected ExtCore_DescInteger _ImportReferenceKey;
		protected ExtCore_DescInteger _OfficeTypeId;
		protected ExtCore_DescInteger _PartyTypeId;
		protected ExtCore_DescInteger _PayeeFilerEntityId;
		protected ExtCore_DescInteger _PayeeId;
		protected ExtCore_DescInteger _RelatedCommitteeId;
		protected ExtCore_DescInteger _StateRelationId;
		protected ExtCore_DescInteger _VoterId;
		protected ExtCore_DescInteger _VoterKeyFromAristotleImport;
		protected ExtCore_DescString _BallotJurisdiction;
		protected ExtCore_DescString _BallotNumber;
		protected ExtCore_DescString _City;
		protected ExtCore_DescString _CompanyName;
		protected ExtCore_DescString _CreditorTypeCode;
		protected ExtCore_DescString _EIN_SSN;
		protected ExtCore_DescString _Email;
		protected ExtCore_DescString _EmployerIDNumber;
		protected ExtCore_DescString _EntityTypeCode;
		protected ExtCore_DescString _FaxPhone;
		protected ExtCore_DescString _FirstName;
		protected ExtCore_DescString _LastName;
		protected ExtCore_DescString _NationCode;
		protected ExtCore_DescString _PayeeFilerId;
		protected ExtCore_DescString _Phone;
		protected ExtCore_DescString _PhoneExt;
		protected ExtCore_DescString _SocialSecurityNumber_Legacy;
		protected ExtCore_DescString _State;
		protected ExtCore_DescString _Street;
		protected ExtCore_DescString _Street2;
		protected ExtCore_DescString _Street3;
		protected ExtCore_DescString _User001;
		protected ExtCore_DescString _User002;
		protected ExtCore_DescString _User003;
		protected ExtCore_DescString _User004;
		protected ExtCore_DescString _ZipCode;

		// Members
		[ColumnDescriptor]
		public ExtCore_DescBool Bank
		{
			get
			{
				if (_Bank == null)
					_Bank = CreateDescBool(_ID_Bank, _CL_Bank, "Bank");
				return _Bank;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool CreditCard
		{
			get
			{
				if (_CreditCard == null)
					_CreditCard = CreateDescBool(_ID_CreditCard, _CL_CreditCard, "CreditCard");
				return _CreditCard;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime DateAdHoc1
		{
			 get
			 {
					if (_DateAdHoc1 == null)
						 _DateAdHoc1 = CreateDescDateTime(_ID_DateAdHoc1, _CL_DateAdHoc1, "DateAdHoc1");
					return _DateAdHoc1;
			 }
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger AccountId
		{
			get
			{
				if (_AccountId == null)
					_AccountId = CreateDescInteger(_ID_AccountId, _CL_AccountId, "AccountId");
				return (ExtCore_DescInteger)_AccountId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger CorporationTypeId
		{
			get
			{
				if (_CorporationTypeId == null)
				{
					_CorporationTypeId = CreateDescInteger(_ID_CorporationTypeId, _CL_CorporationTypeId, "CorporationTypeId");
               // NullAllowed is set only when the descriptor is first created. Every later access
               // returns that same object.
               _CorporationTypeId.NullAllowed = true;
				}
				return (ExtCore_DescInteger)_CorporationTypeId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger EncryptionSalt
		{
			get
			{
				if (_EncryptionSalt == null)
				{
					_EncryptionSalt = CreateDescInteger(_ID_EncryptionSalt, _CL_EncryptionSalt, "EncryptionSalt");
					// Also registers this descriptor as the table's salt column, which the
					// encrypted EIN_SSN column relies on. The column stays hidden from display.
					descintegerSalt = _EncryptionSalt;
               _EncryptionSalt.Hidden = true;
				}
				return (ExtCore_DescInteger)_EncryptionSalt;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ImportReferenceKey
		{
			get
			{
				if (_ImportReferenceKey == null)
				{
					_ImportReferenceKey = CreateDescInteger(_ID_ImportReferenceKey, _CL_ImportReferenceKey, "ImportReferenceKey");
               _ImportReferenceKey.NullAllowed = true;
				}
				return (ExtCore_DescInteger)_ImportReferenceKey;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger OfficeTypeId
		{
			get
			{
				if (_OfficeTypeId == null)
				{
					_OfficeTypeId = CreateDescInteger(_ID_OfficeTypeId, _CL_OfficeTypeId, "OfficeTypeId", true);
               _OfficeTypeId.NullAllowed = true;
				}
				return (ExtCore_DescInteger)_OfficeTypeId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger PartyTypeId
		{
			get
			{
				if (_PartyTypeId == null)
				{
					_PartyTypeId = CreateDescInteger(_ID_PartyTypeId, _CL_PartyTypeId, "PartyTypeId");
               _PartyTypeId.NullAllowed = true;
				}
				return (ExtCore_DescInteger)_PartyTypeId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger PayeeFilerEntityId
		{
			get
			{
				if (_PayeeFilerEntityId == null)
					{
						_PayeeFilerEntityId = CreateDescInteger(_ID_PayeeFilerEntityId, _CL_PayeeFilerEntityId, "PayeeFilerEntityId");
					}
					return _PayeeFilerEntityId;
			}
		}

		[ColumnDescriptor, IdentityKey]
		public ExtCore_DescInteger PayeeId
		{
			get
			{
					if (_PayeeId == null)
					{
						_PayeeId = CreateDescInteger_Identity(_ID_PayeeId, _CL_PayeeId, "PayeeId");
					}
					return _PayeeId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger RelatedCommitteeId
		{
			get
			{
					if (_RelatedCommitteeId == null)
					{
						_RelatedCommitteeId = CreateDescInteger(_ID_RelatedCommitteeId, _CL_RelatedCommitteeId, "RelatedCommitteeId");
                  _RelatedCommitteeId.NullAllowed = true;
					}
					return _RelatedCommitteeId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger StateRelationId
		{
			get
			{
					if (_StateRelationId == null)
					{
						_StateRelationId = CreateDescInteger(_ID_StateRelationId, _CL_StateRelationId, "StateRelationId");
                  _StateRelationId.NullAllowed = true;
					}
					return _StateRelationId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger VoterId
		{
			get
			{
					if (_VoterId == null)
					{
						_VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
                  _VoterId.NullAllowed = true;
					}
					return _VoterId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger VoterKeyFromAristotleImport
		{
			get
			{
				if (_VoterKeyFromAristotleImport == null)
				{
					_VoterKeyFromAristotleImport = CreateDescInteger(_ID_VoterKeyFromAristotleImport, _CL_VoterKeyFromAristotleImport, "VoterKeyFromAristotleImport");
               _VoterKeyFromAristotleImport.NullAllowed = true;
					// The entity name differs from the property name, so lookups by entity use
					// ContactKeyFromAristotleImport.
					_VoterKeyFromAristotleImport.EntityName = "ContactKeyFromAristotleImport";
				}
				return _VoterKeyFromAristotleImport;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString BallotJurisdiction
		{
			get
			{
				if (_BallotJurisdiction == null)
				{
					_BallotJurisdiction = CreateDescString(_ID_BallotJurisdiction, _CL_BallotJurisdiction, "BallotJurisdiction", 40);
				}
				return (ExtCore_DescString)_BallotJurisdiction;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString BallotNumber
		{
			 get
			 {
				 if (_BallotNumber == null)
				 {
					 _BallotNumber = CreateDescString(_ID_BallotNumber, _CL_BallotNumber, "BallotNumber", 7);
				 }
				 return (ExtCore_DescString)_BallotNumber;
			 }
		}

		[ColumnDescriptor]
		public ExtCore_DescString City
		{
			get
			{
				if (_City == null)
				{
					_City = CreateDescString(_ID_City, _CL_City, "City", 30, true);
				}
				return (ExtCore_DescString)_City;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString CompanyName
		{
			get
			{
				if (_CompanyName == null)
					_CompanyName = CreateDescString(_ID_CompanyName, _CL_CompanyName, "CompanyName", 200, true, false);
				return (ExtCore_DescString)_CompanyName;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString CreditorTypeCode
		{
			get
			{
				if (_CreditorTypeCode == null)
				{
					_CreditorTypeCode = CreateDescString(_ID_CreditorTypeCode, _CL_CreditorTypeCode, "CreditorTypeCode", 3);
					// Editing this code is switched on only in developer mode. Otherwise it keeps
					// the descriptor's default edit setting.
					if (context.global.Developer)
                  _CreditorTypeCode.AllowEdit = true;
				}
				return (ExtCore_DescString)_CreditorTypeCode;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescString EIN_SSN
		{
			get
			{
				if (_EIN_SSN == null)
				{
					_EIN_SSN = CreateDescString(_ID_EIN_SSN, _CL_EIN_SSN, "EIN_SSN", 255);
					// Stored at 255 characters to hold the prepared encrypted value. It is exposed
					// under the entity name SocialSecurityNumber, not EIN_SSN.
					_EIN_SSN.PrepareForEncryption();
					_EIN_SSN.EntityName = "SocialSecurityNumber";
				}
				return (ExtCore_DescString)_EIN_SSN;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Email
		{
			 get
			 {
					if (_Email == null)
						 _Email = CreateDescString(_ID_Email, _CL_Email,
                                                "Email", 255, true);
					return (ExtCore_DescString)_Email;
			 }
		}

		[ColumnDescriptor]
		public ExtCore_DescString EntityTypeCode
		{
			get
			{
				if (_EntityTypeCode == null)
				{
					_EntityTypeCode = CreateDescString(_ID_EntityTypeCode, _CL_EntityTypeCode, "EntityTypeCode", 3);
					if (context.global.Developer)
						_EntityTypeCode.AllowEdit = true;
				}
				return (ExtCore_DescString)_EntityTypeCode;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescString FaxPhone
		{
			get
			{
				if (_FaxPhone == null)
					_FaxPhone = CreateDescString(_ID_FaxPhone, _CL_FaxPhone, "FaxPhone", 20, 43644);
				return (ExtCore_DescString)_FaxPhone;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString FirstName
		{
			get
			{
				if (_FirstName == null)
					_FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 50, true, false);
				return (ExtCore_DescString)_FirstName;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString LastName
		{
			get
			{
				if (_LastName == null)
					_LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 50);
				return (ExtCore_DescString)_LastName;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString NationCode
		{
			get
			{
				if (_NationCode == null)
				{
					_NationCode = CreateDescString(_ID_NationCode, _CL_NationCode, "NationCode", 255, true);
				}
				return (ExtCore_DescString)_NationCode;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString PayeeFilerId
		{
			get
			{
				if (_PayeeFilerId == null)
				{
					_PayeeFilerId = CreateDescString(_ID_PayeeFilerId, _CL_PayeeFilerId, "PayeeFilerId", 9);
				}
				return (ExtCore_DescString)_PayeeFilerId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Phone
		{
			get
			{
				if (_Phone == null)
					_Phone = CreateDescString(_ID_Phone, _CL_Phone, "Phone", 20, 43644);
				return (ExtCore_DescString)_Phone;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString PhoneExt
		{
			get
			{
				if (_PhoneExt == null)
					_PhoneExt = CreateDescString(_ID_PhoneExt, _CL_PhoneExt, "PhoneExt", 50);
				return (ExtCore_DescString)_PhoneExt;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString SocialSecurityNumber_Legacy
		{
			get
			{
				if (_SocialSecurityNumber_Legacy == null)
				{
					_SocialSecurityNumber_Legacy = CreateDescString(_ID_SocialSecurityNumber_Legacy, _CL_SocialSecurityNumber_Legacy, "SocialSecurityNumber_Legacy", 15);
					// Left out when SQL builders are created, so generated statements do not read
					// or write this column.
					_SocialSecurityNumber_Legacy.SkipWhenCreatingSqlBuilder = true;
				}
				return (ExtCore_DescString)_SocialSecurityNumber_Legacy;
			}
		}

		[ColumnDescriptor]
		
		public ExtCore_DescString State
		{
			get
			{
				if (_State == null)
				{
					_State = CreateDescString(_ID_State, _CL_State, "State", 2, true);
				}
				return (ExtCore_DescString)_State;
			}
		}

		[ColumnDescriptor]
						public ExtCore_DescString Street
		{
			get
			{
				if (_Street == null)
					_Street = CreateDescString(_ID_Street, _CL_Street, "Street", 50, true, true);
				return (ExtCore_DescString)_Street;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Street2
		{
			get
			{
				if (_Street2 == null)
					_Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 50, true, true);
				return (ExtCore_DescString)_Street2;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Street3
		{
			get
			{
				if (_Street3 == null)
					_Street3 = CreateDescString(_ID_Street3, _CL_Street3, "Street3", 50, true, true);
				return (ExtCore_DescString)_Street3;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString User001
		{
			get
			{
				if (_User001 == null)
				{
					_User001 = CreateDescString(_ID_User001, _CL_User001, "User001", 255, true);
				}
				return (ExtCore_DescString)_User001;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString User002
		{
			get
			{
				if (_User002 == null)
				{
					_User002 = CreateDescString(_ID_User002, _CL_User002, "User002", 255, true);
				}
				return (ExtCore_DescString)_User002;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString User003
		{
			get
			{
				if (_User003 == null)
				{
					_User003 = CreateDescString(_ID_User003, _CL_User003, "User003", 255, true);
				}
				return (ExtCore_DescString)_User003;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString User004
		{
			get
			{
				if (_User004 == null)
				{
					_User004 = CreateDescString(_ID_User004, _CL_User004, "User004", 255, true);
				}
				return (ExtCore_DescString)_User004;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString ZipCode
		{
			get
			{
				if (_ZipCode == null)
				{
					_ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 10, true);
				}
				return (ExtCore_DescString)_ZipCode;
			}
		}

		// Virtual Members
		protected ExtCore_DescDecimal _AmountAdHoc1;
		protected ExtCore_DescDecimal _CashExpenditures;
		protected ExtCore_DescDecimal _CashExpendituresBeforePeriod;
		protected ExtCore_DescDecimal _CashExpendituresLastYear;
		protected ExtCore_DescDecimal _CashExpendituresPriorYears;
		protected ExtCore_DescDecimal _CashExpendituresThisPeriod;
		protected ExtCore_DescDecimal _CashExpendituresThisYear;
		protected ExtCore_DescDecimal _CashExpendituresThruPeriodEnd;
		protected ExtCore_DescDecimal _CreditCardExpenditures;
		protected ExtCore_DescDecimal _CreditCardExpendituresLastYear;
		protected ExtCore_DescDecimal _CreditCardExpendituresPriorYears;
		protected ExtCore_DescDecimal _CreditCardExpendituresThisYear;
		protected ExtCore_DescDecimal _Expenditures;
		protected ExtCore_DescDecimal _ExpendituresBeforePeriod;
		protected ExtCore_DescDecimal _ExpendituresCycleThruPeriodEnd;
		protected ExtCore_DescDecimal _ExpendituresThisPeriod;
		protected ExtCore_DescDecimal _ExpendituresThruPeriodEnd;
		protected ExtCore_DescDecimal _Invoices;
		protected ExtCore_DescDecimal _InvoicesBeforePeriod;
		protected ExtCore_DescDecimal _InvoicesThisPeriod;
		protected ExtCore_DescDecimal _InvoicesThruPeriodEnd;
		protected ExtCore_DescDecimal _MemoExpenditures;
		protected ExtCore_DescDecimal _MemoExpendituresLastYear;
		protected ExtCore_DescDecimal _MemoExpendituresPriorYears;
		protected ExtCore_DescDecimal _MemoExpendituresThisYear;
		protected ExtCore_DescDecimal _NonMemoExpenditures;
		protected ExtCore_DescDecimal _NonMemoExpendituresLastYear;
		protected ExtCore_DescDecimal _NonMemoExpendituresPriorYears;
		protected ExtCore_DescDecimal _NonMemoExpendituresThisYear;
		protected ExtCore_DescDecimal _TotalDateRangeExpenditures;
		protected ExtCore_DescString _LastFirstCompany;

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal AmountAdHoc1
		{
			get
			{
					if (_AmountAdHoc1 == null)
						 _AmountAdHoc1 = CreateDescDecimal(_ID_AmountAdHoc1, _CL_AmountAdHoc1, "AmountAdHoc1", 2, GetDerivation_AmountAdHoc1_Expenditures);
					return _AmountAdHoc1;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CashExpenditures
		{
			get
			{
				if (_CashExpenditures == null)
					_CashExpenditures = CreateDescDecimal(_ID_CashExpenditures, _CL_CashExpenditures, "CashExpenditures", 2, GetDerivation_CashExpenditures);
				return (ExtCore_DescDecimal)_CashExpenditures;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CashExpendituresBeforePeriod
		{
			get
			{
				if (_CashExpendituresBeforePeriod == null)
					_CashExpendituresBeforePeriod = CreateDescDecimal(_ID_CashExpendituresBeforePeriod, _CL_CashExpendituresBeforePeriod, "CashExpendituresBeforePeriod", 2, GetDerivation_CashExpendituresBeforePeriod);
				return (ExtCore_DescDecimal)_CashExpendituresBeforePeriod;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CashExpendituresLastYear
		{
			get
			{
				if (_CashExpendituresLastYear == null)
					_CashExpendituresLastYear = CreateDescDecimal(_ID_CashExpendituresLastYear, _CL_CashExpendituresLastYear, "CashExpendituresLastYear", 2, GetDerivation_CashExpenditures_LastYear);
				return (ExtCore_DescDecimal)_CashExpendituresLastYear;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CashExpendituresPriorYears
		{
			get
			{
				if (_CashExpendituresPriorYears == null)
					_CashExpendituresPriorYears = CreateDescDecimal(_ID_CashExpendituresPriorYears, _CL_CashExpendituresPriorYears, "CashExpendituresPriorYears", 2, GetDerivation_CashExpenditures_PriorYears);
				return (ExtCore_DescDecimal)_CashExpendituresPriorYears;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CashExpendituresThisPeriod
		{
			get
			{
				if (_CashExpendituresThisPeriod == null)
					_CashExpendituresThisPeriod = CreateDescDecimal(_ID_CashExpendituresThisPeriod, _CL_CashExpendituresThisPeriod, "CashExpendituresThisPeriod", 2, GetDerivation_CashExpendituresThisPeriod);
				return (ExtCore_DescDecimal)_CashExpendituresThisPeriod;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CashExpendituresThisYear
		{
			get
			{
				if (_CashExpendituresThisYear == null)
					_CashExpendituresThisYear = CreateDescDecimal(_ID_CashExpendituresThisYear, _CL_CashExpendituresThisYear, "CashExpendituresThisYear", 2, GetDerivation_CashExpenditures_ThisYear);
				return (ExtCore_DescDecimal)_CashExpendituresThisYear;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CashExpendituresThruPeriodEnd
		{
			get
			{
				if (_CashExpendituresThruPeriodEnd == null)
					_CashExpendituresThruPeriodEnd = CreateDescDecimal(_ID_CashExpendituresThruPeriodEnd, _CL_CashExpendituresThruPeriodEnd, "CashExpendituresThruPeriodEnd", 2, GetDerivation_CashExpendituresThruPeriodEnd);
				return (ExtCore_DescDecimal)_CashExpendituresThruPeriodEnd;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CreditCardExpenditures
		{
			get
			{
				if (_CreditCardExpenditures == null)
					_CreditCardExpenditures = CreateDescDecimal(_ID_CreditCardExpenditures, _CL_CreditCardExpenditures, "CreditCardExpenditures", 2, GetDerivation_CreditCardExpenditures);
				return (ExtCore_DescDecimal)_CreditCardExpenditures;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CreditCardExpendituresLastYear
		{
			get
			{
				if (_CreditCardExpendituresLastYear == null)
					_CreditCardExpendituresLastYear = CreateDescDecimal(_ID_CreditCardExpendituresLastYear, _CL_CreditCardExpendituresLastYear, "CreditCardExpendituresLastYear", 2, GetDerivation_CreditCardExpenditures_LastYear);
				return (ExtCore_DescDecimal)_CreditCardExpendituresLastYear;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CreditCardExpendituresPriorYears
		{
			get
			{
				if (_CreditCardExpendituresPriorYears == null)
					_CreditCardExpendituresPriorYears = CreateDescDecimal(_ID_CreditCardExpendituresPriorYears, _CL_CreditCardExpendituresPriorYears, "CreditCardExpendituresPriorYears", 2, GetDerivation_CreditCardExpenditures_PriorYears);
				return (ExtCore_DescDecimal)_CreditCardExpendituresPriorYears;
			}

		}
		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal CreditCardExpendituresThisYear
		{
			get
			{
				if (_CreditCardExpendituresThisYear == null)
					_CreditCardExpendituresThisYear = CreateDescDecimal(_ID_CreditCardExpendituresThisYear, _CL_CreditCardExpendituresThisYear, "CreditCardExpendituresThisYear", 2, GetDerivation_CreditCardExpenditures_ThisYear);
				return (ExtCore_DescDecimal)_CreditCardExpendituresThisYear;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal Expenditures
		{
			get
			{
				if (_Expenditures == null)
					_Expenditures = CreateDescDecimal(_ID_Expenditures, _CL_Expenditures, "Expenditures", 2, GetDerivation_Expenditures);
				return (ExtCore_DescDecimal)_Expenditures;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal ExpendituresBeforePeriod
		{
			get
			{
				if (_ExpendituresBeforePeriod == null)
					_ExpendituresBeforePeriod = CreateDescDecimal(_ID_ExpendituresBeforePeriod, _CL_ExpendituresBeforePeriod, "ExpendituresBeforePeriod", 2, GetDerivation_ExpendituresBeforePeriod);
				return (ExtCore_DescDecimal)_ExpendituresBeforePeriod;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal ExpendituresCycleThruPeriodEnd
		{
			 get
			 {
					if (_ExpendituresCycleThruPeriodEnd == null)
						 _ExpendituresCycleThruPeriodEnd = CreateDescDecimal(_ID_ExpendituresCycleThruPeriodEnd, _CL_ExpendituresCycleThruPeriodEnd, "ExpendituresCycleThruPeriodEnd", 2, GetDerivation_ExpendituresCycleThruPeriodEnd);
					return _ExpendituresCycleThruPeriodEnd;
			 }
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal ExpendituresThisPeriod
		{
			get
			{
				if (_ExpendituresThisPeriod == null)
					_ExpendituresThisPeriod = CreateDescDecimal(_ID_ExpendituresThisPeriod, _CL_ExpendituresThisPeriod, "ExpendituresThisPeriod", 2, GetDerivation_ExpendituresThisPeriod);
				return (ExtCore_DescDecimal)_ExpendituresThisPeriod;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal ExpendituresThruPeriodEnd
		{
			get
			{
				if (_ExpendituresThruPeriodEnd == null)
					_ExpendituresThruPeriodEnd = CreateDescDecimal(_ID_ExpendituresThruPeriodEnd, _CL_ExpendituresThruPeriodEnd, "ExpendituresThruPeriodEnd", 2, GetDerivation_ExpendituresThruPeriodEnd);
				return (ExtCore_DescDecimal)_ExpendituresThruPeriodEnd;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal Invoices
		{
			get
			{
				if (_Invoices == null)
						_Invoices = CreateDescDecimal(_ID_Invoices, _CL_Invoices, "Invoices", 2, GetDerivation_Invoices);
				return _Invoices;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal InvoicesBeforePeriod
		{
			get
			{
				if (_InvoicesBeforePeriod == null)
					 _InvoicesBeforePeriod = CreateDescDecimal(_ID_InvoicesBeforePeriod, _CL_InvoicesBeforePeriod, "InvoicesBeforePeriod", 2, GetDerivation_InvoicesBeforePeriod);
				return (ExtCore_DescDecimal)_InvoicesBeforePeriod;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal InvoicesThisPeriod
		{
			get
			{
				if (_InvoicesThisPeriod == null)
					_InvoicesThisPeriod = CreateDescDecimal(_ID_InvoicesThisPeriod, _CL_InvoicesThisPeriod, "InvoicesThisPeriod", 2, GetDerivation_InvoicesThisPeriod);
				return (ExtCore_DescDecimal)_InvoicesThisPeriod;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal InvoicesThruPeriodEnd
		{
			get
			{
				if (_InvoicesThruPeriodEnd == null)
					_InvoicesThruPeriodEnd = CreateDescDecimal(_ID_InvoicesThruPeriodEnd, _CL_InvoicesThruPeriodEnd, "InvoicesThruPeriodEnd", 2, GetDerivation_InvoicesThruPeriodEnd);
				return (ExtCore_DescDecimal)_InvoicesThruPeriodEnd;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal MemoExpenditures
		{
			get
			{
				if (_MemoExpenditures == null)
					_MemoExpenditures = CreateDescDecimal(_ID_MemoExpenditures, _CL_MemoExpenditures, "MemoExpenditures", 2, GetDerivation_MemoExpenditures);
				return (ExtCore_DescDecimal)_MemoExpenditures;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal MemoExpendituresLastYear
		{
			get
			{
				if (_MemoExpendituresLastYear == null)
					_MemoExpendituresLastYear = CreateDescDecimal(_ID_MemoExpendituresLastYear, _CL_MemoExpendituresLastYear, "MemoExpendituresLastYear", 2, GetDerivation_MemoExpenditures_LastYear);
				return (ExtCore_DescDecimal)_MemoExpendituresLastYear;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal MemoExpendituresPriorYears
		{
			get
			{
				if (_MemoExpendituresPriorYears == null)
					_MemoExpendituresPriorYears = CreateDescDecimal(_ID_MemoExpendituresPriorYears, _CL_MemoExpendituresPriorYears, "MemoExpendituresPriorYears", 2, GetDerivation_MemoExpenditures_PriorYears);
				return (ExtCore_DescDecimal)_MemoExpendituresPriorYears;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal MemoExpendituresThisYear
		{
			get
			{
				if (_MemoExpendituresThisYear == null)
					_MemoExpendituresThisYear = CreateDescDecimal(_ID_MemoExpendituresThisYear, _CL_MemoExpendituresThisYear, "MemoExpendituresThisYear", 2, GetDerivation_MemoExpenditures_ThisYear);
				return (ExtCore_DescDecimal)_MemoExpendituresThisYear;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal NonMemoExpenditures
		{
			get
			{
				if (_NonMemoExpenditures == null)
					_NonMemoExpenditures = CreateDescDecimal(_ID_NonMemoExpenditures, _CL_NonMemoExpenditures, "NonMemoExpenditures", 2, GetDerivation_NonMemoExpenditures);
				return (ExtCore_DescDecimal)_NonMemoExpenditures;
			}

		}
		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal NonMemoExpendituresLastYear
		{
			get
			{
				if (_NonMemoExpendituresLastYear == null)
					_NonMemoExpendituresLastYear = CreateDescDecimal(_ID_NonMemoExpendituresLastYear, _CL_NonMemoExpendituresLastYear, "NonMemoExpendituresLastYear", 2, GetDerivation_NonMemoExpenditures_LastYear);
				return (ExtCore_DescDecimal)_NonMemoExpendituresLastYear;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal NonMemoExpendituresPriorYears
		{
			get
			{
				if (_NonMemoExpendituresPriorYears == null)
					_NonMemoExpendituresPriorYears = CreateDescDecimal(_ID_NonMemoExpendituresPriorYears, _CL_NonMemoExpendituresPriorYears, "NonMemoExpendituresPriorYears", 2, GetDerivation_NonMemoExpenditures_PriorYears);
				return (ExtCore_DescDecimal)_NonMemoExpendituresPriorYears;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal NonMemoExpendituresThisYear
		{
			get
			{
				if (_NonMemoExpendituresThisYear == null)
					_NonMemoExpendituresThisYear = CreateDescDecimal(_ID_NonMemoExpendituresThisYear, _CL_NonMemoExpendituresThisYear, "NonMemoExpendituresThisYear", 2, GetDerivation_NonMemoExpenditures_ThisYear);
				return (ExtCore_DescDecimal)_NonMemoExpendituresThisYear;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal TotalDateRangeExpenditures
		{
			get
			{
					if (_TotalDateRangeExpenditures == null)
					{
						_TotalDateRangeExpenditures = CreateDescDecimal(_ID_TotalDateRangeExpenditures, _CL_TotalDateRangeExpenditures, "TotalDateRangeExpenditures", 2);
						// This derivation is built once as a string with the widest DateTime
						// bounds, so it effectively has no date limit. Other columns pass a method
						// instead.
						_TotalDateRangeExpenditures.Derivation = GetDerivation_TotalDateRangeExpenditures(DateTime.MinValue, DateTime.MaxValue);
					}
					return _TotalDateRangeExpenditures;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescString LastFirstCompany
		{
			get
			{
					if (_LastFirstCompany == null)
					{
						 _LastFirstCompany = CreateDescString(_ID_LastFirstCompany,
							  _CL_LastFirstCompany, "LastFirstCompany", 255, true, false,
							  GetDerivation_LastFirstCompanyName);
						 // The derived name doubles as a link that opens the existing record keyed
						 // by PayeeId.
						 _LastFirstCompany.RegisterLink(OpenExisting, PayeeId);
					}
					return _LastFirstCompany;
			}
		}

		#endregion // DESCRIPTORS

		#region IDENTIFIERS

		/// <summary>
		/// Each id matches its column code zero-padded to six digits. For example, 43290 pairs with
		/// "CL043290" and 9001 with "CL009001". Keep both in step when adding columns.
		/// </summary>
		public const int _ID_AccountId = 43290;
		public const int _ID_BallotJurisdiction = 45786;
		public const int _ID_BallotNumber = 45785;
		public const int _ID_Bank = 43289;
		public const int _ID_City = 43479;
		public const int _ID_CompanyName = 10967;
		public const int _ID_CorporationTypeId = 52678;
		public const int _ID_CreditCard = 43291;
		public const int _ID_CreditorTypeCode = 10968;
		public const int _ID_DateAdHoc1 = 48183;
		public const int _ID_EIN_SSN = 51411;
		public const int _ID_Email = 46381;
		public const int _ID_EncryptionSalt = 51412;
		public const int _ID_EntityTypeCode = 41801;
		public const int _ID_FaxPhone = 46380;
		public const int _ID_FirstName = 10969;
		public const int _ID_ImportReferenceKey = 9001;
		public const int _ID_LastName = 10970;
		public const int _ID_NationCode = 50603;
		public const int _ID_OfficeTypeId = 52748;
		public const int _ID_PartyTypeId = 52747;
		public const int _ID_PayeeFilerEntityId = 11217;
		public const int _ID_PayeeFilerId = 10971;
		public const int _ID_PayeeId = 10972;
		public const int _ID_Phone = 10973;
		public const int _ID_PhoneExt = 10974;
		public const int _ID_RelatedCommitteeId = 52749;
		public const int _ID_SocialSecurityNumber_Legacy = 42316;
		public const int _ID_State = 43480;
		public const int _ID_StateRelationId = 52734;
		public const int _ID_Street = 10975;
		public const int _ID_Street2 = 10976;
		public const int _ID_Street3 = 9003;
		public const int _ID_User001 = 52157;
		public const int _ID_User002 = 52158;
		public const int _ID_User003 = 52159;
		public const int _ID_User004 = 52160;
		public const int _ID_VoterId = 48195;
		public const int _ID_VoterKeyFromAristotleImport = 9005;
		public const int _ID_ZipCode = 10977;

		public const String _CL_AccountId = "CL043290";
		public const String _CL_BallotJurisdiction = "CL045786";
		public const String _CL_BallotNumber = "CL045785";
		public const String _CL_Bank = "CL043289";
		public const String _CL_City = "CL043479";
		public const String _CL_CompanyName = "CL010967";
		public const String _CL_CorporationTypeId = "CL052678";
		public const String _CL_CreditCard = "CL043291";
		public const String _CL_CreditorTypeCode = "CL010968";
		public const String _CL_DateAdHoc1 = "CL048183";
		public const String _CL_EIN_SSN = "CL051411";
		public const String _CL_Email = "CL046381";
		public const String _CL_EncryptionSalt = "CL051412";
		public const String _CL_EntityTypeCode = "CL041801";
		public const String _CL_FaxPhone = "CL046380";
		public const String _CL_FirstName = "CL010969";
		public const String _CL_ImportReferenceKey = "CL009001";
		public const String _CL_LastName = "CL010970";
		public const String _CL_NationCode = "CL050603";
		public const String _CL_OfficeTypeId = "CL052748";
		public const String _CL_PartyTypeId = "CL052747";
		public const String _CL_PayeeFilerEntityId = "CL011217";
		public const String _CL_PayeeFilerId = "CL010971";
		public const String _CL_PayeeId = "CL010972";
		public const String _CL_Phone = "CL010973";
		public const String _CL_PhoneExt = "CL010974";
		public const String _CL_RelatedCommitteeId = "CL052749";
		public const String _CL_SocialSecurityNumber_Legacy = "CL042316";
		public const String _CL_State = "CL043480";
		public const String _CL_StateRelationId = "CL052734";
		public const String _CL_Street = "CL010975";
		public const String _CL_Street2 = "CL010976";
		public const String _CL_Street3 = "CL009003";
		public const String _CL_User001 = "CL052157";
		public const String _CL_User002 = "CL052158";
		public const String _CL_User003 = "CL052159";
		public const String _CL_User004 = "CL052160";
		public const String _CL_VoterId = "CL048195";
		public const String _CL_VoterKeyFromAristotleImport = "CL009005";
		public const String _CL_ZipCode = "CL010977";

		/// <summary>
		/// Kept as a retired column so its id and column code stay reserved and are not reused.
		/// </summary>
		[RetiredColumnDescriptor(51410, "CL051410")]
		readonly ExtCore_DescString EmployerIDNumber;
		public const String _CL_EmployerIDNumber = "CL051410";
		public const int _ID_EmployerIDNumber = 51410;


		public const int _ID_AmountAdHoc1 = 48131;
		public const int _ID_CashExpenditures = 45966;
		public const int _ID_CashExpendituresBeforePeriod = 45967;
		public const int _ID_CashExpendituresLastYear = 50539;
		public const int _ID_CashExpendituresPriorYears = 51445;
		public const int _ID_CashExpendituresThisPeriod = 45968;
		public const int _ID_CashExpendituresThisYear = 50538;
		public const int _ID_CashExpendituresThruPeriodEnd = 45969;
		public const int _ID_CreditCardExpenditures = 51446;
		public const int _ID_CreditCardExpendituresLastYear = 51447;
		public const int _ID_CreditCardExpendituresPriorYears = 51448;
		public const int _ID_CreditCardExpendituresThisYear = 51449;
		public const int _ID_Expenditures = 45958;
		public const int _ID_ExpendituresBeforePeriod = 45959;
		public const int _ID_ExpendituresCycleThruPeriodEnd = 48113;
		public const int _ID_ExpendituresThisPeriod = 45960;
		public const int _ID_ExpendituresThruPeriodEnd = 45961;
		public const int _ID_Invoices = 45962;
		public const int _ID_InvoicesBeforePeriod = 45963;
		public const int _ID_InvoicesThisPeriod = 45964;
		public const int _ID_InvoicesThruPeriodEnd = 45965;
		public const int _ID_LastFirstCompany = 47193;
		public const int _ID_MemoExpenditures = 51450;
		public const int _ID_MemoExpendituresLastYear = 51451;
		public const int _ID_MemoExpendituresPriorYears = 51452;
		public const int _ID_MemoExpendituresThisYear = 51453;
		public const int _ID_NonMemoExpenditures = 51454;
		public const int _ID_NonMemoExpendituresLastYear = 51455;
		public const int _ID_NonMemoExpendituresPriorYears = 51456;
		public const int _ID_NonMemoExpendituresThisYear = 51457;
		public const int _ID_TotalDateRangeExpenditures = 45726;

		public const String _CL_AmountAdHoc1 = "CL048131";
		public const String _CL_CashExpenditures = "CL045966";
		public const String _CL_CashExpendituresBeforePeriod = "CL045967";
		public const String _CL_CashExpendituresLastYear = "CL050539";
		public const String _CL_CashExpendituresPriorYears = "CL051445";
		public const String _CL_CashExpendituresThisPeriod = "CL045968";
		public const String _CL_CashExpendituresThisYear = "CL050538";
		public const String _CL_CashExpendituresThruPeriodEnd = "CL045969";
		public const String _CL_CreditCardExpenditures = "CL051446";
		public const String _CL_CreditCardExpendituresLastYear = "CL051447";
		public const String _CL_CreditCardExpendituresPriorYears = "CL051448";
		public const String _CL_CreditCardExpendituresThisYear = "CL051449";
		public const String _CL_Expenditures = "CL045958";
		public const String _CL_ExpendituresBeforePeriod = "CL045959";
		public const String _CL_ExpendituresCycleThruPeriodEnd = "CL048113";
		public const String _CL_ExpendituresThisPeriod = "CL045960";
		public const String _CL_ExpendituresThruPeriodEnd = "CL045961";
		public const String _CL_Invoices = "CL045962";
		public const String _CL_InvoicesBeforePeriod = "CL045963";
		public const String _CL_InvoicesThisPeriod = "CL045964";
		public const String _CL_InvoicesThruPeriodEnd = "CL045965";
		public const String _CL_LastFirstCompany = "CL047193";
		public const String _CL_MemoExpenditures = "CL051450";
		public const String _CL_MemoExpendituresLastYear = "CL051451";
		public const String _CL_MemoExpendituresPriorYears = "CL051452";
		public const String _CL_MemoExpendituresThisYear = "CL051453";
		public const String _CL_NonMemoExpenditures = "CL051454";
		public const String _CL_NonMemoExpendituresLastYear = "CL051455";
		public const String _CL_NonMemoExpendituresPriorYears = "CL051456";
		public const String _CL_NonMemoExpendituresThisYear = "CL051457";
		public const String _CL_TotalDateRangeExpenditures = "CL045726";

		#endregion // IDENTIFIERS

		#region SEARCH-RESULT DERIVATION

		public String strAmountAdHoc1Where = "";
		public String strDateAdHoc1Where = "";

		/// <summary>
		/// A null or empty ad hoc filter passes null, so the sum covers all of the payee's
		/// expenditures.
		/// </summary>
		public String GetDerivation_AmountAdHoc1_Expenditures()
		{
			if ((strAmountAdHoc1Where == null) || (strAmountAdHoc1Where == ""))
				return GetSql_Sum("TB011007", "CL011008", "CL011028", null);
			return GetSql_Sum("TB011007", "CL011008", "CL011028", strAmountAdHoc1Where);
		}

		/// <summary>
		/// Sums invoice balances for the current payee row rather than expenditure amounts. It is
		/// not wired to the AmountAdHoc1 descriptor here; that descriptor uses the expenditure sum.
		/// Callers must swap the derivation in themselves.
		/// </summary>
		public String GetDerivation_AmountAdHoc1_InvoiceBalance()
		{
			// Balances of Invoices
			String scratch;
			// UseQ picks between two ways of naming the same invoice columns: descriptor names
			// from the invoice table, or fixed column codes. Both branches must build the same
			// query, so change them together.
			if (context.UseQ)
			{
				TrlCore_SqlTable_Invoice sqlinv = new TrlCore_SqlTable_Invoice(context);
				String strPayeeId = StringFromRelation(context, sqlinv.PayeeId, "=", PayeeId.SqlColName, false);
				// When no ad hoc filter is set, only the payee match limits the sum. A set filter
				// is appended with AND and is not parenthesised here, so a filter containing OR
				// must carry its own parentheses.
				if ((strAmountAdHoc1Where == null) || (strAmountAdHoc1Where == ""))
					scratch = "(SELECT SUM (" + sqlinv.Balance.SqlColName + ") " + sqlinv.GetSql_FromClause() + " WHERE " + strPayeeId + ")";
				else
					scratch = "(SELECT SUM (" + sqlinv.Balance.SqlColName + ") " + sqlinv.GetSql_FromClause() + " WHERE " + strPayeeId + " AND "
						+ strAmountAdHoc1Where + ")";
			}
			else
			{
				String strPayeeId = StringFromRelation(context, "CL010996", "=", PayeeId.SqlColName, false);
				if ((strAmountAdHoc1Where == null) || (strAmountAdHoc1Where == ""))
					scratch = "(SELECT SUM (CL010981) FROM TB010978 WHERE " + strPayeeId + ")";
				else
					scratch = "(SELECT SUM (CL010981) FROM TB010978 WHERE " + strPayeeId + " AND "
						+ strAmountAdHoc1Where + ")";
			}
			return scratch;
		}

		/// <summary>
		/// Cash means the memo flag is 0. No account join is used here, so rows are kept whatever
		/// their account type is.
		/// </summary>
		public String GetDerivation_CashExpenditures()
		{
			String scratch = StringFromRelation(context, "CL007848", "=", 0);
			return GetSql_Sum("TB011007", "CL011008", "CL011028", scratch);
		}

		public String GetDerivation_CashExpenditures_LastYear()
		{
			String scratch;
			scratch = StringFromRelation(context, "CL007848", "=", 0);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimePeriodStartOfLastYear, datetimePeriodEndOfLastYear));
			scratch = GetSql_Sum("TB011007", "CL011008", "CL011028", scratch);
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, scratch, ExtCore_Debug.GetSourceLoc());
			return scratch;
		}

		/// <summary>
		/// "Prior years" ends the day before last year's start. For example, if last year starts
		/// Jan 1, everything through Dec 31 of the year before that is counted.
		/// </summary>
		public String GetDerivation_CashExpenditures_PriorYears()
		{
			String scratch;
			scratch = StringFromRelation(context, "CL007848", "=", 0);
			// The date bound is built with "this" passed in, unlike the before-period form. Keep
			// the variants as they are when copying, since the overloads differ.
			scratch = StringFromAnd(context, scratch, StringFromDateTo(context, this, "CL011011", datetimePeriodStartOfLastYear.AddDays(-1)));
			scratch = GetSql_Sum("TB011007", "CL011008", "CL011028", scratch);
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, scratch, ExtCore_Debug.GetSourceLoc());
			return scratch;
		}

		public String GetDerivation_CashExpenditures_ThisYear()
		{
			String scratch;
			scratch = StringFromRelation(context, "CL007848", "=", 0);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimePeriodStartOfThisYear, datetimePeriodEndOfThisYear));
			return GetSql_Sum("TB011007", "CL011008", "CL011028", scratch);
		}

		/// <summary>
		/// "Before period" runs up to the day before the period start. For example, a period
		/// starting Apr 1 sums every dated expenditure through Mar 31.
		/// </summary>
		public String GetDerivation_CashExpendituresBeforePeriod()
		{
			String scratch = StringFromRelation(context, "CL011028", "=", PayeeId.SqlColName, false);
			scratch = StringFromAnd(context, scratch, StringFromDateTo(context, "CL011011", datetimePeriodStart.AddDays(-1)));
			scratch = StringFromRelationAnd(context, scratch, "CL007848", "=", 0);
			return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + scratch + ")";
		}

		public String GetDerivation_CashExpendituresThisPeriod()
		{
			String scratch;
			scratch = StringFromRelation(context, "CL011028", "=", PayeeId.SqlColName, false);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimePeriodStart, datetimePeriodEnd));
			scratch = StringFromRelationAnd(context, scratch, "CL007848", "=", 0);
			scratch = "(SELECT SUM (CL011008) FROM TB011007 WHERE " + scratch + ")";
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, scratch, ExtCore_Debug.GetSourceLoc());
			return scratch;
		}

		public String GetDerivation_CashExpendituresThruPeriodEnd()
		{
			String scratch = StringFromRelation(context, "CL011028", "=", PayeeId.SqlColName, false);
			scratch = StringFromAnd(context, scratch, StringFromDateTo(context, "CL011011", datetimePeriodEnd));
			scratch = StringFromRelationAnd(context, scratch, "CL007848", "=", 0);
			return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + scratch + ")";
		}

		/// <summary>
		/// Credit card totals go through the account table join and select account type 4. An
		/// expenditure whose account has no matching row is dropped by the INNER JOIN.
		/// </summary>
		public String GetDerivation_CreditCardExpenditures()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL01138 ", "=", 4);
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}

		public String GetDerivation_CreditCardExpenditures_LastYear()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL01138 ", "=", 4);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimePeriodStartOfLastYear, datetimePeriodEndOfLastYear));
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}

		public String GetDerivation_CreditCardExpenditures_PriorYears()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL01138 ", "=", 4);
			scratch = StringFromAnd(context, scratch, StringFromDateTo(context, this, "CL011011", datetimePeriodStartOfLastYear.AddDays(-1)));
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}

		public String GetDerivation_CreditCardExpenditures_ThisYear()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL01138 ", "=", 4);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimePeriodStartOfThisYear, datetimePeriodEndOfThisYear));
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}
		
		/// <summary>
		/// Finds the earliest invoice date among this payee's invoices whose balance is above zero.
		/// When no such invoice exists, SQL MIN yields NULL, not a date.
		/// </summary>
		public String GetDerivation_DateAdHoc1_EarliestUnpdInvDt()
		{
			String scratch;
			TrlCore_SqlTable_Invoice sqlinv = new TrlCore_SqlTable_Invoice(context);
			if (context.UseQ)
			{
				String strPayeeId = StringFromRelation(context, sqlinv.PayeeId, "=", PayeeId.SqlColName, false);
				// The strict "> 0.00" test leaves out fully paid invoices, and invoices with a
				// negative balance, from the earliest date.
				strPayeeId = StringFromRelationAnd(context, strPayeeId, sqlinv.Balance, ">", "0.00");
				// strDateAdHoc1Where is ANDed on unbracketed, the same as strAmountAdHoc1Where in
				// the balance derivation.
				if ((strDateAdHoc1Where == null) || (strDateAdHoc1Where == ""))
					scratch = "(SELECT MIN (" + sqlinv.InvoiceDate.SqlColName + ") " + sqlinv.GetSql_FromClause() + " WHERE " + strPayeeId + ")";
				else
					scratch = "(SELECT MIN (" + sqlinv.InvoiceDate.SqlColName + ") " + sqlinv.GetSql_FromClause() + " WHERE " + strPayeeId + " AND "
						+ strDateAdHoc1Where + ")";
			}
			else
			{
				String strPayeeId = StringFromRelation(context, "CL010996", "=", PayeeId.SqlColName, false);
				strPayeeId = StringFromRelationAnd(context, strPayeeId, "CL010981", ">", "0.00");
				if ((strDateAdHoc1Where == null) || (strDateAdHoc1Where == ""))
					scratch = "(SELECT MIN (CL010986) FROM TB010978 WHERE " + strPayeeId + ")";
				else
					scratch = "(SELECT MIN (CL010986) FROM TB010978 WHERE " + strPayeeId + " AND "
						+ strDateAdHoc1Where + ")";
			}
			return scratch;
		}

		/// <summary>
		/// Unlike the cash and credit card totals, this sum takes strAmountAdHoc1Where as its
		/// filter. Setting that ad hoc filter also narrows the plain Expenditures column.
		/// </summary>
		public String GetDerivation_Expenditures()
		{
			return GetSql_Sum("TB011007", "CL011008", "CL011028", strAmountAdHoc1Where);
		}

		public String GetDerivation_ExpendituresBeforePeriod()
		{
			String scratch = StringFromRelation(context, "CL011028", "=", PayeeId.SqlColName, false);
			scratch = StringFromAnd(context, scratch, StringFromDateTo(context, "CL011011", datetimePeriodStart.AddDays(-1)));
			return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + scratch + ")";
		}

		/// <summary>
		/// Uses the two fields captured at construction, not the live period values. A caller can
		/// move the window by assigning those fields before the derivation is built.
		/// </summary>
		public String GetDerivation_ExpendituresCycleThruPeriodEnd()
		{
			String scratch = StringFromRelation(context, "CL011028", "=", PayeeId.SqlColName, false);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimeCycleStartforDerivation_cyclethurperiod, datetimePeriodEndforDerivation_cyclethurperiod));
			return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + scratch + ")";
		}

		public String GetDerivation_ExpendituresThisPeriod()
		{
			String scratch = StringFromRelation(context, "CL011028", "=", PayeeId.SqlColName, false);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimePeriodStart, datetimePeriodEnd));
			return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + scratch + ")";
		}

		public String GetDerivation_ExpendituresThruPeriodEnd()
		{
			String scratch = StringFromRelation(context, "CL011028", "=", PayeeId.SqlColName, false);
			scratch = StringFromAnd(context, scratch, StringFromDateTo(context, "CL011011", datetimePeriodEnd));
			return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + scratch + ")";
		}

		/// <summary>
		/// Covers all invoices for the payee, with no date or ad hoc filter.
		/// </summary>
		public String GetDerivation_Invoices()
		{
			return GetSql_Sum("TB010978", "CL010980", "CL010996", null);
		}

		public String GetDerivation_InvoicesBeforePeriod()
		{
			String scratch = StringFromRelation(context, "CL010996", "=", PayeeId.SqlColName, false);
			scratch = StringFromAnd(context, scratch, StringFromDateTo(context, "CL010986", datetimePeriodStart.AddDays(-1)));
			// As with the other SUM subqueries, a payee with no matching rows gets NULL rather
			// than 0.
			return "(SELECT SUM (CL010980) FROM TB010978 WHERE " + scratch + ")";
		}

		public String GetDerivation_InvoicesThisPeriod()
		{
			String scratch = StringFromRelation(context, "CL010996", "=", PayeeId.SqlColName, false);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL010986", datetimePeriodStart, datetimePeriodEnd));
			return "(SELECT SUM (CL010980) FROM TB010978 WHERE " + scratch + ")";
		}

		public String GetDerivation_InvoicesThruPeriodEnd()
		{
			String scratch = StringFromRelation(context, "CL010996", "=", PayeeId.SqlColName, false);
			scratch = StringFromAnd(context, scratch, StringFromDateTo(context, "CL010986", datetimePeriodEnd));
			return "(SELECT SUM (CL010980) FROM TB010978 WHERE " + scratch + ")";
		}

		/// <summary>
		/// LTRIM strips the leading spaces left by empty name parts. For example, last '' + ' ' +
		/// first '' + ' ' + company 'Acme' gives 'Acme', not '  Acme'. Under SQL Server's default
		/// settings a NULL in any of the three parts makes the whole value NULL.
		/// </summary>
		public String GetDerivation_LastFirstCompanyName()
		{
			String scratch;
			scratch = "(SELECT LTRIM(" + LastName.SqlColName + "+' '+" + FirstName.SqlColName + "+' '+" + CompanyName.SqlColName + "))";
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, scratch, ExtCore_Debug.GetSourceLoc());
			return scratch;
		}

		/// <summary>
		/// Memo means the memo flag is 1 and the account type is not 4. Keep this in step with the
		/// non-memo rule so each row lands in exactly one of the two totals.
		/// </summary>
		public String GetDerivation_MemoExpenditures()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL007848", "=", 1);
			scratch = StringFromRelationAnd(context, scratch, "CL01138 ", "<>", 4);
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}

		public String GetDerivation_MemoExpenditures_LastYear()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL007848", "=", 1);
			scratch = StringFromRelationAnd(context, scratch, "CL01138 ", "<>", 4);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimePeriodStartOfLastYear, datetimePeriodEndOfLastYear));
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}

		public String GetDerivation_MemoExpenditures_PriorYears()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL007848", "=", 1);
			scratch = StringFromRelationAnd(context, scratch, "CL01138 ", "<>", 4);
			scratch = StringFromAnd(context, scratch, StringFromDateTo(context, this, "CL011011", datetimePeriodStartOfLastYear.AddDays(-1)));
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}

		public String GetDerivation_MemoExpenditures_ThisYear()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL007848", "=", 1);
			scratch = StringFromRelationAnd(context, scratch, "CL01138 ", "<>", 4);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimePeriodStartOfThisYear, datetimePeriodEndOfThisYear));
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}

		/// <summary>
		/// Non-memo covers rows with the memo flag at 0, plus every row whose account type is 4,
		/// which is the value the credit card totals select on. Memo totals exclude type 4. So a
		/// type 4 row flagged as memo counts as non-memo, not memo.
		/// </summary>
		public String GetDerivation_NonMemoExpenditures()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL007848", "=", 0);
			scratch = StringFromRelationOr(context, scratch, "CL01138 ", "=", 4);
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}

		public String GetDerivation_NonMemoExpenditures_LastYear()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL007848", "=", 0);
			scratch = StringFromRelationOr(context, scratch, "CL01138 ", "=", 4);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimePeriodStartOfLastYear, datetimePeriodEndOfLastYear));
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}

		public String GetDerivation_NonMemoExpenditures_PriorYears()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL007848", "=", 0);
			scratch = StringFromRelationOr(context, scratch, "CL01138 ", "=", 4);
			scratch = StringFromAnd(context, scratch, StringFromDateTo(context, this, "CL011011", datetimePeriodStartOfLastYear.AddDays(-1)));
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}

		public String GetDerivation_NonMemoExpenditures_ThisYear()
		{
			String scratch;
			String tablename = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
			scratch = StringFromRelation(context, "CL007848", "=", 0);
			scratch = StringFromRelationOr(context, scratch, "CL01138 ", "=", 4);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimePeriodStartOfThisYear, datetimePeriodEndOfThisYear));
			return GetSql_Sum(tablename, "CL011008", "CL011028", scratch);
		}

		/// <summary>
		/// Matches the payee by the PayeeId descriptor itself rather than by its column name
		/// string, as the other period sums do.
		/// </summary>
		public String GetDerivation_TotalDateRangeExpenditures(DateTime datetimeStart, DateTime datetimeEnd)
		{
			String scratch = StringFromRelation(context, "CL011028", "=", PayeeId);
			scratch = StringFromAnd(context, scratch, StringFromDateRange(context, this, "CL011011", datetimeStart, datetimeEnd));
			return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + scratch + ")";
		}

		#endregion // SEARCH-RESULT DERIVATION
	}
}
