using System.Data.SqlClient;
using ExtCore;

//IDE required using declarations

namespace TrlCore
{
	/// <summary>
	/// Table class for disclosure contributions. It holds one lazily created descriptor per column
	/// and optional inner joins to the contribution, election and voter tables, whose tables are
	/// kept in sqlcontribution, sqlelection and sqlvoter.
	/// </summary>
	[ExtCore.AutoUpdateAttribute()]
	[ExtCore.SqlTableAttribute()]
	public class TrlCore_SqlTable_DisclosureContribution : TrlCore_SqlTable
	{
		protected ExtCore_DescBool _IsCommittee;
		protected ExtCore_DescBool _IsOrganization;
		protected ExtCore_DescBool _Itemized;
		protected ExtCore_DescBool _MonetaryContribution;
		protected ExtCore_DescBool _Submitted;
		protected ExtCore_DescDateTime _BirthDate;
		protected ExtCore_DescDateTime _ContributionDate;
		protected ExtCore_DescDateTime _DepositDate;
		protected ExtCore_DescDecimal _Amount;
		protected ExtCore_DescDecimal _CycleAggregateFull;
		protected ExtCore_DescDecimal _CycleAggregateRunning;
		protected ExtCore_DescDecimal _CycleMonAggregateFull;
		protected ExtCore_DescDecimal _CycleMonAggregateRunning;
		protected ExtCore_DescDecimal _CycleNonMonAggregateFull;
		protected ExtCore_DescDecimal _CycleNonMonAggregateRunning;
		protected ExtCore_DescDecimal _PeriodAggregateFull;
		protected ExtCore_DescDecimal _PeriodAggregateRunning;
		protected ExtCore_DescDecimal _PeriodMonAggregateFull;
		protected ExtCore_DescDecimal _PeriodMonAggregateRunning;
		protected ExtCore_DescDecimal _PeriodNonMonAggregateFull;
		protected ExtCore_DescDecimal _PeriodNonMonAggregateRunning;
		protected ExtCore_DescInteger _ContributionId;
		protected ExtCore_DescInteger _ContributionRefundId;
		protected ExtCore_DescInteger _ContributionSequenceNumber;
		protected ExtCore_DescInteger _CorporationTypeId;
		protected ExtCore_DescInteger _DepositAccountId;
		protected ExtCore_DescInteger _DisclosureContributionId;
		protected ExtCore_DescInteger _DisclosureReportId;
		protected ExtCore_DescInteger _ElectionId;
		protected ExtCore_DescInteger _PaymentMethodId;
		protected ExtCore_DescInteger _VoterId;
		protected ExtCore_DescInteger _VoterRelatedCommitteeId;
		protected ExtCore_DescString _CheckNumber;
		protected ExtCore_DescString _City;
		protected ExtCore_DescString _ContributionType;
		protected ExtCore_DescString _ContributorType;
		protected ExtCore_DescString _CountyName;
		protected ExtCore_DescString _DepositAccountName;
		protected ExtCore_DescString _DepositBankName;
		protected ExtCore_DescString _EmailAddress;
		protected ExtCore_DescString _Employer;
		protected ExtCore_DescString _EmployerCity;
		protected ExtCore_DescString _EmployerState;
		protected ExtCore_DescString _EmployerStreet;
		protected ExtCore_DescString _EmployerStreet2;
		protected ExtCore_DescString _EmployerZipCode;
		protected ExtCore_DescString _EntityFilerId;
		protected ExtCore_DescString _FirstName;
		protected ExtCore_DescString _JobTitle;
		protected ExtCore_DescString _LastName;
		protected ExtCore_DescString _MemoText;
		protected ExtCore_DescString _MiddleName;
		protected ExtCore_DescString _NationCode;
		protected ExtCore_DescString _NonMonetaryDescription;
		protected ExtCore_DescString _Occupation;
		protected ExtCore_DescString _OccupationCode;
		protected ExtCore_DescString _PaymentMethod;
		protected ExtCore_DescString _PhoneNumber;
		protected ExtCore_DescString _PhoneNumberExt;
		protected ExtCore_DescString _Sex;
		protected ExtCore_DescString _State;
		protected ExtCore_DescString _Street;
		protected ExtCore_DescString _Street2;
		protected ExtCore_DescString _Suffix;
		protected ExtCore_DescString _Title;
		protected ExtCore_DescString _VoterNumber;
		protected ExtCore_DescString _ZipCode;

		/// <summary>
		/// Each _ID_ constant pairs with a _CL_ constant that is "CL" plus the id padded to six
		/// digits; for example, 47517 gives "CL047517". Changing one requires the same change to
		/// the other.
		/// </summary>
		public const int _ID_Amount = 47517;
		public const int _ID_BirthDate = 52409;
		public const int _ID_CheckNumber = 52399;
		public const int _ID_City = 47540;
		public const int _ID_ContributionDate = 47518;
		public const int _ID_ContributionId = 47520;
		public const int _ID_ContributionRefundId = 47788;
		public const int _ID_ContributionSequenceNumber = 47691;
		public const int _ID_ContributionType = 47522;
		public const int _ID_ContributorType = 47523;
		public const int _ID_CorporationTypeId = 52635;
		public const int _ID_CountyName = 52410;
		public const int _ID_CycleAggregateFull = 51271;
		public const int _ID_CycleAggregateRunning = 47524;
		public const int _ID_CycleMonAggregateFull = 51359;
		public const int _ID_CycleMonAggregateRunning = 51361;
		public const int _ID_CycleNonMonAggregateFull = 51360;
		public const int _ID_CycleNonMonAggregateRunning = 51362;
		public const int _ID_DepositAccountId = 52395;
		public const int _ID_DepositAccountName = 52396;
		public const int _ID_DepositBankName = 52397;
		public const int _ID_DepositDate = 47521;
		public const int _ID_DisclosureContributionId = 47519;
		public const int _ID_DisclosureReportId = 47547;
		public const int _ID_ElectionId = 47530;
		public const int _ID_EmailAddress = 52412;
		public const int _ID_Employer = 47583;
		public const int _ID_EmployerCity = 51274;
		public const int _ID_EmployerState = 51275;
		public const int _ID_EmployerStreet = 51276;
		public const int _ID_EmployerStreet2 = 51277;
		public const int _ID_EmployerZipCode = 51278;
		public const int _ID_EntityFilerId = 47586;
		public const int _ID_FirstName = 47535;
		public const int _ID_IsCommittee = 52441;
		public const int _ID_IsOrganization = 47526;
		public const int _ID_Itemized = 47525;
		public const int _ID_JobTitle = 52413;
		public const int _ID_LastName = 47534;
		public const int _ID_MemoText = 47531;
		public const int _ID_MiddleName = 47536;
		public const int _ID_MonetaryContribution = 51282;
		public const int _ID_NationCode = 52411;
		public const int _ID_NonMonetaryDescription = 47532;
		public const int _ID_Occupation = 47584;
		public const int _ID_OccupationCode = 47585;
		public const int _ID_PaymentMethod = 47527;
		public const int _ID_PaymentMethodId = 51273;
		public const int _ID_PeriodAggregateFull = 51272;
		public const int _ID_PeriodAggregateRunning = 47528;
		public const int _ID_PeriodMonAggregateFull = 51363;
		public const int _ID_PeriodMonAggregateRunning = 51365;
		public const int _ID_PeriodNonMonAggregateFull = 51364;
		public const int _ID_PeriodNonMonAggregateRunning = 51366;
		public const int _ID_PhoneNumber = 52402;
		public const int _ID_PhoneNumberExt = 52403;
		public const int _ID_Sex = 52490;
		public const int _ID_State = 47541;
		public const int _ID_Street = 47538;
		public const int _ID_Street2 = 47539;
		public const int _ID_Submitted = 47529;
		public const int _ID_Suffix = 47537;
		public const int _ID_Title = 52414;
		public const int _ID_VoterId = 47533;
		public const int _ID_VoterNumber = 52406;
		public const int _ID_VoterRelatedCommitteeId = 52745;
		public const int _ID_ZipCode = 47542;

		public const string _CL_Amount = "CL047517";
		public const string _CL_BirthDate = "CL052409";
		public const string _CL_CheckNumber = "CL052399";
		public const string _CL_City = "CL047540";
		public const string _CL_ContributionDate = "CL047518";
		public const string _CL_ContributionId = "CL047520";
		public const string _CL_ContributionRefundId = "CL047788";
		public const string _CL_ContributionSequenceNumber = "CL047691";
		public const string _CL_ContributionType = "CL047522";
		public const string _CL_ContributorType = "CL047523";
		public const string _CL_CorporationTypeId = "CL052635";
		public const string _CL_CountyName = "CL052410";
		public const string _CL_CycleAggregateFull = "CL051271";
		public const string _CL_CycleAggregateRunning = "CL047524";
		public const string _CL_CycleMonAggregateFull = "CL051359";
		public const string _CL_CycleMonAggregateRunning = "CL051361";
		public const string _CL_CycleNonMonAggregateFull = "CL051360";
		public const string _CL_CycleNonMonAggregateRunning = "CL051362";
		public const string _CL_DepositAccountId = "CL052395";
		public const string _CL_DepositAccountName = "CL052396";
		public const string _CL_DepositBankName = "CL052397";
		public const string _CL_DepositDate = "CL047521";
		public const string _CL_DisclosureContributionId = "CL047519";
		public const string _CL_DisclosureReportId = "CL047547";
		public const string _CL_ElectionId = "CL047530";
		public const string _CL_EmailAddress = "CL052412";
		public const string _CL_Employer = "CL047583";
		public const string _CL_EmployerCity = "CL051274";
		public const string _CL_EmployerState = "CL051275";
		public const string _CL_EmployerStreet = "CL051276";
		public const string _CL_EmployerStreet2 = "CL051277";
		public const string _CL_EmployerZipCode = "CL051278";
		public const string _CL_EntityFilerId = "CL047586";
		public const string _CL_FirstName = "CL047535";
		public const string _CL_IsCommittee = "CL052441";
		public const string _CL_IsOrganization = "CL047526";
		public const string _CL_Itemized = "CL047525";
		public const string _CL_JobTitle = "CL052413";
		public const string _CL_LastName = "CL047534";
		public const string _CL_MemoText = "CL047531";
		public const string _CL_MiddleName = "CL047536";
		public const string _CL_MonetaryContribution = "CL051282";
		public const string _CL_NationCode = "CL052411";
		public const string _CL_NonMonetaryDescription = "CL047532";
		public const string _CL_Occupation = "CL047584";
		public const string _CL_OccupationCode = "CL047585";
		public const string _CL_PaymentMethod = "CL047527";
		public const string _CL_PaymentMethodId = "CL051273";
		public const string _CL_PeriodAggregateFull = "CL051272";
		public const string _CL_PeriodAggregateRunning = "CL047528";
		public const string _CL_PeriodMonAggregateFull = "CL051363";
		public const string _CL_PeriodMonAggregateRunning = "CL051365";
		public const string _CL_PeriodNonMonAggregateFull = "CL051364";
		public const string _CL_PeriodNonMonAggregateRunning = "CL051366";
		public const string _CL_PhoneNumber = "CL052402";
		public const string _CL_PhoneNumberExt = "CL052403";
		public const string _CL_Sex = "CL052490";
		public const string _CL_State = "CL047541";
		public const string _CL_Street = "CL047538";
		public const string _CL_Street2 = "CL047539";
		public const string _CL_Submitted = "CL047529";
		public const string _CL_Suffix = "CL047537";
		public const string _CL_Title = "CL052414";
		public const string _CL_VoterId = "CL047533";
		public const string _CL_VoterNumber = "CL052406";
		public const string _CL_VoterRelatedCommitteeId = "CL052745";
		public const string _CL_ZipCode = "CL047542";

		/// <summary>
		/// Narrows the base context to TrlCore_Context; the cast throws if the base holds a context
		/// of another type.
		/// </summary>
		new public TrlCore_Context context
		{
			get { return (TrlCore_Context)base.context; }
		}

		/// <summary>
		/// Static, so one set of table data is shared by all instances of this class. It hides the
		/// base member, and the StaticData override is what hands it to base code.
		/// </summary>
		private new static readonly ExtCore_SqlTableStaticData _StaticData =
			new ExtCore_SqlTableStaticData();

		/// <summary>
		/// Each reference stays null until its Join method runs. A non-null value is what makes a
		/// second request for the same join throw.
		/// </summary>
		public TrlCore_SqlTable_Contribution sqlcontribution;
		public TrlCore_SqlTable_Election sqlelection;
		public TrlCore_SqlTable_Voter sqlvoter;

		public override ExtCore_SqlTableStaticData StaticData
		{
			get { return _StaticData; }
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescBool IsCommittee
		{
			get
			{
				// Every column property follows this pattern: the descriptor is created on the
				// first read and the same instance is returned afterwards.
				if (_IsCommittee == null)
				{
					_IsCommittee = CreateDescBool(_ID_IsCommittee, _CL_IsCommittee, "IsCommittee");
				}

				return _IsCommittee;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescBool IsOrganization
		{
			get
			{
				if (_IsOrganization == null)
				{
					_IsOrganization = CreateDescBool(_ID_IsOrganization, _CL_IsOrganization, "IsOrganization");
				}

				return _IsOrganization;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescBool Itemized
		{
			get
			{
				if (_Itemized == null)
				{
					_Itemized = CreateDescBool(_ID_Itemized, _CL_Itemized, "Itemized");
				}

				return _Itemized;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescBool MonetaryContribution
		{
			get
			{
				if (_MonetaryContribution == null)
				{
					_MonetaryContribution = CreateDescBool(_ID_MonetaryContribution, _CL_MonetaryContribution, "MonetaryContribution");
				}

				return _MonetaryContribution;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescBool Submitted
		{
			get
			{
				if (_Submitted == null)
				{
					_Submitted = CreateDescBool(_ID_Submitted, _CL_Submitted, "Submitted");
				}

				return _Submitted;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDateTime BirthDate
		{
			get
			{
				if (_BirthDate == null)
				{
					_BirthDate = CreateDescDateTime(_ID_BirthDate, _CL_BirthDate, "BirthDate");
				}

				return _BirthDate;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDateTime ContributionDate
		{
			get
			{
				if (_ContributionDate == null)
				{
					_ContributionDate = CreateDescDateTime(_ID_ContributionDate, _CL_ContributionDate, "ContributionDate");
				}

				return _ContributionDate;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDateTime DepositDate
		{
			get
			{
				if (_DepositDate == null)
				{
					_DepositDate = CreateDescDateTime(_ID_DepositDate, _CL_DepositDate, "DepositDate");
				}

				return _DepositDate;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal Amount
		{
			get
			{
				if (_Amount == null)
				{
					// Created with 2 as the last argument, as are all the aggregate decimal
					// columns that follow.
					_Amount = CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount", 2);
				}

				return _Amount;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal CycleAggregateFull
		{
			get
			{
				if (_CycleAggregateFull == null)
				{
					_CycleAggregateFull = CreateDescDecimal(_ID_CycleAggregateFull, _CL_CycleAggregateFull, "CycleAggregateFull", 2);
				}

				return _CycleAggregateFull;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal CycleAggregateRunning
		{
			get
			{
				if (_CycleAggregateRunning == null)
				{
					_CycleAggregateRunning = CreateDescDecimal(_ID_CycleAggregateRunning, _CL_CycleAggregateRunning, "CycleAggregateRunning", 2);
				}

				return _CycleAggregateRunning;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal CycleMonAggregateFull
		{
			get
			{
				if (_CycleMonAggregateFull == null)
				{
					_CycleMonAggregateFull = CreateDescDecimal(_ID_CycleMonAggregateFull, _CL_CycleMonAggregateFull, "CycleMonAggregateFull", 2);
				}

				return _CycleMonAggregateFull;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal CycleMonAggregateRunning
		{
			get
			{
				if (_CycleMonAggregateRunning == null)
				{
					_CycleMonAggregateRunning = CreateDescDecimal(_ID_CycleMonAggregateRunning, _CL_CycleMonAggregateRunning, "CycleMonAggregateRunning", 2);
				}

				return _CycleMonAggregateRunning;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal CycleNonMonAggregateFull
		{
			get
			{
				if (_CycleNonMonAggregateFull == null)
				{
					_CycleNonMonAggregateFull = CreateDescDecimal(_ID_CycleNonMonAggregateFull, _CL_CycleNonMonAggregateFull, "CycleNonMonAggregateFull", 2);
				}

				return _CycleNonMonAggregateFull;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal CycleNonMonAggregateRunning
		{
			get
			{
				if (_CycleNonMonAggregateRunning == null)
				{
					_CycleNonMonAggregateRunning = CreateDescDecimal(_ID_CycleNonMonAggregateRunning, _CL_CycleNonMonAggregateRunning, "CycleNonMonAggregateRunning", 2);
				}

				return _CycleNonMonAggregateRunning;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal PeriodAggregateFull
		{
			get
			{
				if (_PeriodAggregateFull == null)
				{
					_PeriodAggregateFull = CreateDescDecimal(_ID_PeriodAggregateFull, _CL_PeriodAggregateFull, "PeriodAggregateFull", 2);
				}

				return _PeriodAggregateFull;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal PeriodAggregateRunning
		{
			get
			{
				if (_PeriodAggregateRunning == null)
				{
					_PeriodAggregateRunning = CreateDescDecimal(_ID_PeriodAggregateRunning, _CL_PeriodAggregateRunning, "PeriodAggregateRunning", 2);
				}

				return _PeriodAggregateRunning;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal PeriodMonAggregateFull
		{
			get
			{
				if (_PeriodMonAggregateFull == null)
				{
					_PeriodMonAggregateFull = CreateDescDecimal(_ID_PeriodMonAggregateFull, _CL_PeriodMonAggregateFull, "PeriodMonAggregateFull", 2);
				}

				return _PeriodMonAggregateFull;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal PeriodMonAggregateRunning
		{
			get
			{
				if (_PeriodMonAggregateRunning == null)
				{
					_PeriodMonAggregateRunning = CreateDescDecimal(_ID_PeriodMonAggregateRunning, _CL_PeriodMonAggregateRunning, "PeriodMonAggregateRunning", 2);
				}

				return _PeriodMonAggregateRunning;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal PeriodNonMonAggregateFull
		{
			get
			{
				if (_PeriodNonMonAggregateFull == null)
				{
					_PeriodNonMonAggregateFull = CreateDescDecimal(_ID_PeriodNonMonAggregateFull, _CL_PeriodNonMonAggregateFull, "PeriodNonMonAggregateFull", 2);
				}

				return _PeriodNonMonAggregateFull;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal PeriodNonMonAggregateRunning
		{
			get
			{
				if (_PeriodNonMonAggregateRunning == null)
				{
					_PeriodNonMonAggregateRunning = CreateDescDecimal(_ID_PeriodNonMonAggregateRunning, _CL_PeriodNonMonAggregateRunning, "PeriodNonMonAggregateRunning", 2);
				}

				return _PeriodNonMonAggregateRunning;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescInteger ContributionId
		{
			get
			{
				if (_ContributionId == null)
				{
					_ContributionId = CreateDescInteger(_ID_ContributionId, _CL_ContributionId, "ContributionId");
				}

				return _ContributionId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescInteger ContributionRefundId
		{
			get
			{
				if (_ContributionRefundId == null)
				{
					_ContributionRefundId = CreateDescInteger(_ID_ContributionRefundId, _CL_ContributionRefundId, "ContributionRefundId");
				}

				return _ContributionRefundId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescInteger ContributionSequenceNumber
		{
			get
			{
				if (_ContributionSequenceNumber == null)
				{
					_ContributionSequenceNumber = CreateDescInteger(_ID_ContributionSequenceNumber, _CL_ContributionSequenceNumber, "ContributionSequenceNumber");
				}

				return _ContributionSequenceNumber;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescInteger CorporationTypeId
		{
			get
			{
				if (_CorporationTypeId == null)
				{
					_CorporationTypeId = CreateDescInteger(_ID_CorporationTypeId, _CL_CorporationTypeId, "CorporationTypeId");
					// One of six columns here marked NullAllowed, along with DepositAccountId,
					// VoterRelatedCommitteeId, CheckNumber, DepositAccountName and
					// DepositBankName. Every other descriptor keeps what its Create call sets.
					_CorporationTypeId.NullAllowed = true;
				}

				return _CorporationTypeId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescInteger DepositAccountId
		{
			get
			{
				if (_DepositAccountId == null)
				{
					_DepositAccountId = CreateDescInteger(_ID_DepositAccountId, _CL_DepositAccountId, "DepositAccountId");
					_DepositAccountId.NullAllowed = true;
				}

				return _DepositAccountId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		[ExtCore.IdentityKeyAttribute()]
		public ExtCore_DescInteger DisclosureContributionId
		{
			get
			{
				if (_DisclosureContributionId == null)
				{
					// Built through the identity factory and marked IdentityKey. It is the value
					// FindContribution matches and GetDescription shows in brackets.
					_DisclosureContributionId = CreateDescInteger_Identity(_ID_DisclosureContributionId, _CL_DisclosureContributionId, "DisclosureContributionId");
				}

				return _DisclosureContributionId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescInteger DisclosureReportId
		{
			get
			{
				if (_DisclosureReportId == null)
				{
					_DisclosureReportId = CreateDescInteger(_ID_DisclosureReportId, _CL_DisclosureReportId, "DisclosureReportId");
				}

				return _DisclosureReportId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescInteger ElectionId
		{
			get
			{
				if (_ElectionId == null)
				{
					_ElectionId = CreateDescInteger(_ID_ElectionId, _CL_ElectionId, "ElectionId");
				}

				return _ElectionId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescInteger PaymentMethodId
		{
			get
			{
				if (_PaymentMethodId == null)
				{
					_PaymentMethodId = CreateDescInteger(_ID_PaymentMethodId, _CL_PaymentMethodId, "PaymentMethodId");
				}

				return _PaymentMethodId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescInteger VoterId
		{
			get
			{
				if (_VoterId == null)
				{
					_VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
					// The entity name differs from the property name and matches the ContactId
					// column that the voter joins link to.
					_VoterId.EntityName = "ContactId";
				}

				return _VoterId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescInteger VoterRelatedCommitteeId
		{
			get
			{
				if (_VoterRelatedCommitteeId == null)
				{
					_VoterRelatedCommitteeId = CreateDescInteger(_ID_VoterRelatedCommitteeId, _CL_VoterRelatedCommitteeId, "VoterRelatedCommitteeId");
					_VoterRelatedCommitteeId.NullAllowed = true;
					// Like VoterId, this column is exposed under a Contact-based entity name
					// rather than its property name.
					_VoterRelatedCommitteeId.EntityName = "ContactRelatedCommitteeId";
				}

				return _VoterRelatedCommitteeId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString CheckNumber
		{
			get
			{
				if (_CheckNumber == null)
				{
					_CheckNumber = CreateDescString(_ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 255);
					_CheckNumber.NullAllowed = true;
				}

				return _CheckNumber;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString City
		{
			get
			{
				if (_City == null)
				{
					_City = CreateDescString(_ID_City, _CL_City, "City", 255);
				}

				return _City;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString ContributionType
		{
			get
			{
				if (_ContributionType == null)
				{
					_ContributionType = CreateDescString(_ID_ContributionType, _CL_ContributionType, "ContributionType", 255);
				}

				return _ContributionType;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString ContributorType
		{
			get
			{
				if (_ContributorType == null)
				{
					_ContributorType = CreateDescString(_ID_ContributorType, _CL_ContributorType, "ContributorType", 255);
				}

				return _ContributorType;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString CountyName
		{
			get
			{
				if (_CountyName == null)
				{
					_CountyName = CreateDescString(_ID_CountyName, _CL_CountyName, "CountyName", 255);
				}

				return _CountyName;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString DepositAccountName
		{
			get
			{
				if (_DepositAccountName == null)
				{
					_DepositAccountName = CreateDescString(_ID_DepositAccountName, _CL_DepositAccountName, "DepositAccountName", 255);
					_DepositAccountName.NullAllowed = true;
				}

				return _DepositAccountName;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString DepositBankName
		{
			get
			{
				if (_DepositBankName == null)
				{
					_DepositBankName = CreateDescString(_ID_DepositBankName, _CL_DepositBankName, "DepositBankName", 255);
					_DepositBankName.NullAllowed = true;
				}

				return _DepositBankName;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString EmailAddress
		{
			get
			{
				if (_EmailAddress == null)
				{
					_EmailAddress = CreateDescString(_ID_EmailAddress, _CL_EmailAddress, "EmailAddress", 255);
				}

				return _EmailAddress;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString Employer
		{
			get
			{
				if (_Employer == null)
				{
					_Employer = CreateDescString(_ID_Employer, _CL_Employer, "Employer", 255);
				}

				return _Employer;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString EmployerCity
		{
			get
			{
				if (_EmployerCity == null)
				{
					_EmployerCity = CreateDescString(_ID_EmployerCity, _CL_EmployerCity, "EmployerCity", 255);
				}

				return _EmployerCity;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString EmployerState
		{
			get
			{
				if (_EmployerState == null)
				{
					_EmployerState = CreateDescString(_ID_EmployerState, _CL_EmployerState, "EmployerState", 255);
				}

				return _EmployerState;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString EmployerStreet
		{
			get
			{
				if (_EmployerStreet == null)
				{
					_EmployerStreet = CreateDescString(_ID_EmployerStreet, _CL_EmployerStreet, "EmployerStreet", 255);
				}

				return _EmployerStreet;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString EmployerStreet2
		{
			get
			{
				if (_EmployerStreet2 == null)
				{
					_EmployerStreet2 = CreateDescString(_ID_EmployerStreet2, _CL_EmployerStreet2, "EmployerStreet2", 255);
				}

				return _EmployerStreet2;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString EmployerZipCode
		{
			get
			{
				if (_EmployerZipCode == null)
				{
					_EmployerZipCode = CreateDescString(_ID_EmployerZipCode, _CL_EmployerZipCode, "EmployerZipCode", 255);
				}

				return _EmployerZipCode;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString EntityFilerId
		{
			get
			{
				if (_EntityFilerId == null)
				{
					_EntityFilerId = CreateDescString(_ID_EntityFilerId, _CL_EntityFilerId, "EntityFilerId", 255);
				}

				return _EntityFilerId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString FirstName
		{
			get
			{
				if (_FirstName == null)
				{
					_FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 255);
				}

				return _FirstName;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString JobTitle
		{
			get
			{
				if (_JobTitle == null)
				{
					_JobTitle = CreateDescString(_ID_JobTitle, _CL_JobTitle, "JobTitle", 255);
				}

				return _JobTitle;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString LastName
		{
			get
			{
				if (_LastName == null)
				{
					_LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 255);
				}

				return _LastName;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString MemoText
		{
			get
			{
				if (_MemoText == null)
				{
					_MemoText = CreateDescString(_ID_MemoText, _CL_MemoText, "MemoText", 255);
					// Exposed under the entity name Memo, not MemoText.
					_MemoText.EntityName = "Memo";
				}

				return _MemoText;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString MiddleName
		{
			get
			{
				if (_MiddleName == null)
				{
					_MiddleName = CreateDescString(_ID_MiddleName, _CL_MiddleName, "MiddleName", 255);
				}

				return _MiddleName;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString NationCode
		{
			get
			{
				if (_NationCode == null)
				{
					_NationCode = CreateDescString(_ID_NationCode, _CL_NationCode, "NationCode", 255);
				}

				return _NationCode;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString NonMonetaryDescription
		{
			get
			{
				if (_NonMonetaryDescription == null)
				{
					// This column's length is 200, unlike the 255 used by every other string
					// column here.
					_NonMonetaryDescription = CreateDescString(_ID_NonMonetaryDescription, _CL_NonMonetaryDescription, "NonMonetaryDescription", 200);
				}

				return _NonMonetaryDescription;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString Occupation
		{
			get
			{
				if (_Occupation == null)
				{
					_Occupation = CreateDescString(_ID_Occupation, _CL_Occupation, "Occupation", 255);
				}

				return _Occupation;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString OccupationCode
		{
			get
			{
				if (_OccupationCode == null)
				{
					_OccupationCode = CreateDescString(_ID_OccupationCode, _CL_OccupationCode, "OccupationCode", 255);
				}

				return _OccupationCode;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString PaymentMethod
		{
			get
			{
				if (_PaymentMethod == null)
				{
					_PaymentMethod = CreateDescString(_ID_PaymentMethod, _CL_PaymentMethod, "PaymentMethod", 255);
				}

				return _PaymentMethod;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString PhoneNumber
		{
			get
			{
				if (_PhoneNumber == null)
				{
					_PhoneNumber = CreateDescString(_ID_PhoneNumber, _CL_PhoneNumber, "PhoneNumber", 255);
				}

				return _PhoneNumber;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString PhoneNumberExt
		{
			get
			{
				if (_PhoneNumberExt == null)
				{
					_PhoneNumberExt = CreateDescString(_ID_PhoneNumberExt, _CL_PhoneNumberExt, "PhoneNumberExt", 255);
				}

				return _PhoneNumberExt;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString Sex
		{
			get
			{
				if (_Sex == null)
				{
					_Sex = CreateDescString(_ID_Sex, _CL_Sex, "Sex", 255);
				}

				return _Sex;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString State
		{
			get
			{
				if (_State == null)
				{
					_State = CreateDescString(_ID_State, _CL_State, "State", 255);
				}

				return _State;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString Street
		{
			get
			{
				if (_Street == null)
				{
					_Street = CreateDescString(_ID_Street, _CL_Street, "Street", 255);
				}

				return _Street;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString Street2
		{
			get
			{
				if (_Street2 == null)
				{
					_Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 255);
				}

				return _Street2;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString Suffix
		{
			get
			{
				if (_Suffix == null)
				{
					_Suffix = CreateDescString(_ID_Suffix, _CL_Suffix, "Suffix", 255);
				}

				return _Suffix;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString Title
		{
			get
			{
				if (_Title == null)
				{
					_Title = CreateDescString(_ID_Title, _CL_Title, "Title", 255);
				}

				return _Title;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString VoterNumber
		{
			get
			{
				if (_VoterNumber == null)
				{
					_VoterNumber = CreateDescString(_ID_VoterNumber, _CL_VoterNumber, "VoterNumber", 255);
				}

				return _VoterNumber;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString ZipCode
		{
			get
			{
				if (_ZipCode == null)
				{
					_ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 255);
				}

				return _ZipCode;
			}
		}

		public TrlCore_SqlTable_DisclosureContribution(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_DisclosureContribution(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_DisclosureContribution(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_DisclosureContribution(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}

		public override void Correct(ExtCore_SqlConn sqlconn)
		{
		}

		/// <summary>
		/// Left empty because each descriptor is created on first access through its property.
		/// </summary>
		public override void CreateDescriptors()
		{
		}

		/// <summary>
		/// The joins are made on a fresh instance, so the redundant-join checks cannot trip even if
		/// this instance already has joins.
		/// </summary>
		public override ExtCore_SqlTable CreateExportTable()
		{
			var sqltable = new TrlCore_SqlTable_DisclosureContribution(context);
			sqltable.Join_Contribution();
			sqltable.Join_Election();
			sqltable.Join_Voter();
			return sqltable;
		}

		public override void CreateTableExtension()
		{
			// The null check keeps an extension that already exists from being requested again.
			if (_TableExtension == null)
			{
				context.global.TableExtensions.GetInstance_DisclosureContribution(this);
			}
		}

		/// <summary>
		/// Only DisclosureReportId and ElectionId get foreign keys here. ContributionId is indexed
		/// instead, and VoterId gets neither.
		/// </summary>
		public override void DefineConstraints()
		{
			DefineConstraint_Foreign(DisclosureReportId, "TB047249", "CL047242");
			DefineConstraint_Foreign(ElectionId, "TB010656", "CL010653");
		}

		public override void DefineIndexes()
		{
			DefineIndex(ContributionId);
		}

		/// <summary>
		/// Scans rows in order, loading each through GetData, and stops at the first row whose
		/// DisclosureContributionId equals the argument; ContributionId is not compared. Nothing is
		/// returned, so after a miss the descriptors hold whatever the last GetData call loaded,
		/// and an empty table loads nothing at all.
		/// </summary>
		public void FindContribution(int intContributionId)
		{
			for (int i = 0; i < dtable.Rows.Count; i++)
			{
				GetData(i);
				if (DisclosureContributionId.Data == intContributionId)
				{
					// Returning here leaves the matching row loaded as the current data.
					return;
				}
			}
		}


		/// <summary>
		/// The voter name appears only after Join_Voter or Join_Voter_AsPrimary has run. Without it
		/// the result begins with a space; for example, id 12 gives " [12]".
		/// </summary>
		public override string GetDescription()
		{
			string strResult = "";

			if (sqlvoter != null)
			{
				strResult += sqlvoter.GetFullNameIfSelected();
			}

			// The id is appended whether or not a voter name was added.
			strResult += " [" + DisclosureContributionId.Data + "]";

			return strResult;
		}

		[ExtCore.AutoUpdateAttribute()]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			// Non-public instance fields are included so that the protected descriptor backing
			// fields are reported along with the public join references.
			return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.NonPublic | 
				System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance));
		}

		/// <summary>
		/// Builds the name from this row's own name columns, not from the joined voter table, so it
		/// needs no join. For example, LastName "Last", FirstName "First", MiddleName "M" and
		/// VoterId 7 give "Last, First M [7]". With an empty MiddleName the result is "Last, First
		/// [7]".
		/// </summary>
		public string GetVoterName()
		{
			string strResult = LastName.Text + ", " + FirstName.Text;

			// Only an exact empty string skips the middle name; any other text, blanks included,
			// is appended after a space.
			if (MiddleName.Text != "")
			{
				strResult += " " + MiddleName.Text;
			}
			strResult += " [" + VoterId.Data + "]";

			return strResult;
		}

		[ExtCore.AutoUpdateAttribute()]
		[ExtCore.JoinInnerAttribute()]
		[ExtCore.JoinLinkageAttribute("ContributionId", "ContributionId")]
		[ExtCore.JoinTableReferenceAttribute("sqlcontribution")]
		[ExtCore.JoinIdentityAttribute("DiscContribution_Contribution")]
		public TrlCore_SqlTable_Contribution Join_Contribution()
		{
			// The reference doubles as the join-done flag; without this check a second call would
			// replace the table already held in sqlcontribution.
			if (sqlcontribution != null)
			{
				throw new ExtCore_Exception("redundant join request");
			}

			sqlcontribution = new TrlCore_SqlTable_Contribution(context);
			Join(47544, sqlcontribution, ContributionId, sqlcontribution.ContributionId);
			return sqlcontribution;
		}

		[ExtCore.AutoUpdateAttribute()]
		[ExtCore.JoinInnerAttribute()]
		[ExtCore.JoinLinkageAttribute("ElectionId", "ElectionId")]
		[ExtCore.JoinTableReferenceAttribute("sqlelection")]
		[ExtCore.JoinIdentityAttribute("DiscContribution_Election")]
		public TrlCore_SqlTable_Election Join_Election()
		{
			// Same guard as the contribution join, keyed on sqlelection.
			if (sqlelection != null)
			{
				throw new ExtCore_Exception("redundant join request");
			}

			sqlelection = new TrlCore_SqlTable_Election(context);
			Join(47543, sqlelection, ElectionId, sqlelection.ElectionId);
			return sqlelection;
		}

		[ExtCore.AutoUpdateAttribute()]
		[ExtCore.JoinInnerAttribute()]
		[ExtCore.JoinLinkageAttribute("VoterId", "ContactId")]
		[ExtCore.JoinTableReferenceAttribute("sqlvoter")]
		[ExtCore.JoinIdentityAttribute("DiscContribution_Voter")]
		public TrlCore_SqlTable_Voter Join_Voter()
		{
			// Same guard, keyed on sqlvoter, which Join_Voter_AsPrimary also fills.
			if (sqlvoter != null)
			{
				throw new ExtCore_Exception("redundant join request");
			}

			sqlvoter = new TrlCore_SqlTable_Voter(context);
			Join(47545, sqlvoter, VoterId, sqlvoter.ContactId);
			return sqlvoter;
		}

		/// <summary>
		/// Shares the sqlvoter slot, join id 47545 and join identity with Join_Voter, so only one
		/// of the two can run on an instance; whichever runs second throws. The only difference is
		/// the table alias.
		/// </summary>
		[ExtCore.AutoUpdateAttribute()]
		[ExtCore.JoinInnerAttribute()]
		[ExtCore.JoinLinkageAttribute("VoterId", "ContactId")]
		[ExtCore.JoinTableReferenceAttribute("sqlvoter")]
		[ExtCore.JoinIdentityAttribute("DiscContribution_Voter")]
		[ExtCore.JoinTableNameAsAttribute("Voter_Primary")]
		public TrlCore_SqlTable_Voter Join_Voter_AsPrimary()
		{
			// Trips if Join_Voter has already run, because both methods fill sqlvoter.
			if (sqlvoter != null)
			{
				throw new ExtCore_Exception("redundant join request");
			}

			sqlvoter = new TrlCore_SqlTable_Voter(context);
			// The alias is assigned before Join so that the join is built under that name.
			sqlvoter.TableNameAs = "TB008485";
			Join(47545, sqlvoter, VoterId, sqlvoter.ContactId);
			return sqlvoter;
		}

		/// <summary>
		/// Uses the aliased voter join, unlike CreateExportTable. Every join throws when its slot
		/// is already filled, so this must run on an instance that has no joins yet.
		/// </summary>
		public override void JoinSearchTables()
		{
			Join_Contribution();
			Join_Election();
			Join_Voter_AsPrimary();
		}

		public override void SetTableInfo()
		{
			ApplicationModes.AddIfNeeded(43957);
			ApplicationModes.AddIfNeeded(44182);

			// Follows the same naming rule as the columns: TableId 47483 gives "TB047483".
			TableName = "TB047483";
			TableId = 47483;
			ViewName = "viewDisclosureContribution";
			SymbolicName = "DisclosureContribution";
			DisplayName = "Disclosure Contribution";
			TriggersSupplied = true;

			// Runs last, after the table name, id and view name are assigned, so it sees the final
			// values.
			SqlInitialize();
		}
	}
}
