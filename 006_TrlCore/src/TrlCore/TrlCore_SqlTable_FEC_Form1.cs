#pragma warning disable 1591

namespace TrlCore
{
	using System;
	using ExtCore;
 
	/// <summary>Provides an object representation of the 'FEC Form 1' table and access to table data.</summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_FEC_Form1 : TrlCore_SqlTable
	{
		#region Private data

		/// <summary>
		/// One descriptor-data object for the whole class, because the field is static and
		/// readonly. The StaticData override returns it, so whatever the base class keeps there is
		/// shared by every instance of this table, whichever constructor built it.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// Each backing field stays null until its property is first read. The property then calls
		/// the matching Create method with the id constant, the "CL" constant and the property
		/// name, and stores the result. Later reads on the same instance return that stored object.
		/// The fields are protected, so they appear in GetReflectionInfo's field list whether or
		/// not they have been created yet.
		/// </summary>
		protected ExtCore_DescBool _CommitteeNameChanged;
		protected ExtCore_DescBool _CommitteeAddressChanged;
		protected ExtCore_DescBool _CommitteeEmailChanged;
		protected ExtCore_DescBool _CommitteeWebsiteChanged;
		/// <summary>
		/// The 5e and 5f flags take their ids from _ID_v6_3_035 and _ID_v6_3_036 rather than from
		/// constants named after them. Their properties have empty setters, so assigning them
		/// changes nothing and the getter keeps returning the lazily created descriptor.
		/// </summary>
		protected ExtCore_DescBool _LobbyistRegistrantPac_5e;
		protected ExtCore_DescBool _LobbyistRegistrantPac_5f;
		protected ExtCore_DescBool _LobbyistRegistrantPac_5g;
		/// <summary>
		/// Unlike the other ids, those for 5g and 5h are declared beside their fields. Their
		/// properties have no setter and pass these constants straight to CreateDescBool.
		/// </summary>
		public const int _ID_LobbyistRegistrantPac_5g = 54232;
		/// <summary>
		/// This string follows the pattern every column uses: "CL" followed by the id padded to six
		/// digits, so 54232 gives "CL054232". If the id above changes, this value must change with
		/// it, because the two are passed together.
		/// </summary>
		public const string _CL_LobbyistRegistrantPac_5g = "CL054232";
		/// <summary>
		/// Declared the same way as 5g and pairing 54233 with "CL054233".
		/// </summary>
		protected ExtCore_DescBool _LobbyistRegistrantPac_5h;
		public const int _ID_LobbyistRegistrantPac_5h = 54233;
		public const string _CL_LobbyistRegistrantPac_5h = "CL054233";
		/// <summary>
		/// Date columns are built by CreateDescDateTime and, unlike the string columns, take no
		/// length argument.
		/// </summary>
		protected ExtCore_DescDateTime _EffectiveDate;
		protected ExtCore_DescDateTime _SignatureDate;
		/// <summary>
		/// FM1RptId is the column that DefineConstraints, both DeleteRowsForReport overloads and
		/// SelectRowsForReport work on. On first read its getter assigns the new descriptor to
		/// descintegerOwnerKey as well as to this field, through a chained assignment. That extra
		/// store happens only while this field is null.
		/// </summary>
		protected ExtCore_DescInteger _FM1RptId;
		/// <summary>
		/// Identity is the one column built by CreateDescInteger_Identity rather than
		/// CreateDescInteger, and its property alone carries [IdentityKey].
		/// </summary>
		protected ExtCore_DescInteger _Identity;
		/// <summary>
		/// CandidateDistrict is created as an integer descriptor, while CandidateState beside it is
		/// a string of length 2.
		/// </summary>
		protected ExtCore_DescInteger _CandidateDistrict;
		/// <summary>
		/// AgentZipCode is an integer descriptor, while every other zip code column here is a
		/// string of length 9. Code that reads it gets ExtCore_DescInteger, not ExtCore_DescString.
		/// </summary>
		protected ExtCore_DescInteger _AgentZipCode;
		/// <summary>
		/// The retired columns are still created like any other string column. The first five and
		/// _064 get length 38, _065 gets length 1 and the Cmmt_Fax column gets length 12.
		/// </summary>
		protected ExtCore_DescString _Retired_v6_1_new_Unused_v6_0_014;
		protected ExtCore_DescString _Retired_v6_1_new_Unused_v6_0_029;
		protected ExtCore_DescString _Retired_v6_1_new_Unused_v6_0_037;
		protected ExtCore_DescString _Retired_v6_1_new_Unused_v6_0_045;
		protected ExtCore_DescString _Retired_v6_1_new_Unused_v6_0_059;
		/// <summary>
		/// These two keep read-only properties and their own named id constants, 19769 and 19770,
		/// like the v6_1 ones above.
		/// </summary>
		protected ExtCore_DescString _Retired_v6_2_Not_v6_1_064;
		protected ExtCore_DescString _Retired_v6_2_Not_v6_1_065;
		/// <summary>
		/// Passed length 12 when its descriptor is created, and its id constant is 19805.
		/// </summary>
		protected ExtCore_DescString _Retired_v6_3_Not_v6_2_013_Cmmt_Fax;
		/// <summary>
		/// String columns give their maximum length as the last argument to CreateDescString. For
		/// example, FormType gets 3, FecNumber gets 9 and CommitteeName gets 200.
		/// </summary>
		protected ExtCore_DescString _FormType;
		protected ExtCore_DescString _FecNumber;
		protected ExtCore_DescString _CommitteeName;
		/// <summary>
		/// Every address block here uses the same street, city and state lengths: 34 for each
		/// street line, 30 for city and 2 for state. The zip is a 9-character string everywhere
		/// except AgentZipCode.
		/// </summary>
		protected ExtCore_DescString _Street1;
		protected ExtCore_DescString _Street2;
		protected ExtCore_DescString _City;
		protected ExtCore_DescString _State;
		protected ExtCore_DescString _ZipCode;
		/// <summary>
		/// CommitteeEmail and CommitteeWebsite are both length 90. The bool columns named after
		/// them, CommitteeEmailChanged and CommitteeWebsiteChanged, take their ids from
		/// _ID_v6_3_011 and _ID_v6_3_013.
		/// </summary>
		protected ExtCore_DescString _CommitteeEmail;
		protected ExtCore_DescString _CommitteeWebsite;
		/// <summary>
		/// The signature, candidate, affiliated, custodian, treasurer and agent name parts all use
		/// the same lengths: last name 30, first and middle name 20, prefix and suffix 10. Each of
		/// these properties takes its id from a _ID_v6_3_ constant and has an empty setter.
		/// </summary>
		protected ExtCore_DescString _SignatureLastName;
		protected ExtCore_DescString _SignatureFirstName;
		protected ExtCore_DescString _SignatureMiddleName;
		protected ExtCore_DescString _SignaturePrefix;
		protected ExtCore_DescString _SignatureSuffix;
		/// <summary>
		/// CommitteeType, CandidateOffice, OrganizationType and LeadershipPAC are length 1, while
		/// PartyCode, PartyType and AffiliatedRelationshipCode are length 3.
		/// </summary>
		protected ExtCore_DescString _CommitteeType;
		/// <summary>
		/// Every FEC-number column here is length 9: FecNumber, CandidateFecNumber,
		/// AffiliatedCommitteeFecNumber and AffiliatedCandidateFecNumber.
		/// </summary>
		protected ExtCore_DescString _CandidateFecNumber;
		/// <summary>
		/// The candidate name parts use ids 44593 to 44597, in the order last, first, middle,
		/// prefix, suffix.
		/// </summary>
		protected ExtCore_DescString _CandidateLastName;
		protected ExtCore_DescString _CandidateFirstName;
		protected ExtCore_DescString _CandidateMiddleName;
		protected ExtCore_DescString _CandidatePrefix;
		protected ExtCore_DescString _CandidateSuffix;
		protected ExtCore_DescString _CandidateOffice;
		protected ExtCore_DescString _CandidateState;
		protected ExtCore_DescString _PartyCode;
		protected ExtCore_DescString _PartyType;
		/// <summary>
		/// OrganizationType and LeadershipPAC take their ids from _ID_v6_3_034_v6_2_033 and
		/// _ID_v6_3_037_v6_2_034 and have empty setters.
		/// </summary>
		protected ExtCore_DescString _OrganizationType;
		protected ExtCore_DescString _LeadershipPAC;
		/// <summary>
		/// The affiliated committee number and name use named id constants and read-only
		/// properties. The affiliated candidate number and name parts that follow use _ID_v6_3_
		/// constants instead.
		/// </summary>
		protected ExtCore_DescString _AffiliatedCommitteeFecNumber;
		/// <summary>
		/// AffiliatedCommitteeName allows 90 characters, less than the 200 given to CommitteeName,
		/// BankName and Bank2Name.
		/// </summary>
		protected ExtCore_DescString _AffiliatedCommitteeName;
		protected ExtCore_DescString _AffiliatedCandidateFecNumber;
		/// <summary>
		/// The affiliated name-part ids are not ascending: last 7736, first 7739, middle 7734,
		/// prefix 7732, suffix 7729. Match them by constant name, not by number.
		/// </summary>
		protected ExtCore_DescString _AffiliatedLastName;
		protected ExtCore_DescString _AffiliatedFirstName;
		protected ExtCore_DescString _AffiliatedMiddleName;
		protected ExtCore_DescString _AffiliatedPrefix;
		protected ExtCore_DescString _AffiliatedSuffix;
		/// <summary>
		/// The affiliated address has read-only properties and named ids from 19764 to 19768.
		/// </summary>
		protected ExtCore_DescString _AffiliatedStreet1;
		protected ExtCore_DescString _AffiliatedStreet2;
		protected ExtCore_DescString _AffiliatedCity;
		protected ExtCore_DescString _AffiliatedState;
		protected ExtCore_DescString _AffiliatedZipCode;
		/// <summary>
		/// Length 3, with its id from _ID_v6_3_051_v6_2_042 and an empty setter.
		/// </summary>
		protected ExtCore_DescString _AffiliatedRelationshipCode;
		/// <summary>
		/// The custodian name parts use ids 44603 to 44607, while the custodian address, title and
		/// telephone below use named ids from 19772 to 19778.
		/// </summary>
		protected ExtCore_DescString _CustodianLastName;
		protected ExtCore_DescString _CustodianFirstName;
		protected ExtCore_DescString _CustodianMiddleName;
		protected ExtCore_DescString _CustodianPrefix;
		protected ExtCore_DescString _CustodianSuffix;
		protected ExtCore_DescString _CustodianStreet1;
		protected ExtCore_DescString _CustodianStreet2;
		protected ExtCore_DescString _CustodianCity;
		protected ExtCore_DescString _CustodianState;
		protected ExtCore_DescString _CustodianZipCode;
		/// <summary>
		/// For custodian, treasurer and agent alike, the title is length 20 and the telephone is
		/// length 10.
		/// </summary>
		protected ExtCore_DescString _CustodianTitle;
		protected ExtCore_DescString _CustodianTelephone;
		/// <summary>
		/// The treasurer block mirrors the custodian's. Name parts use ids 44608 to 44612 and empty
		/// setters, and the address, title and telephone use named ids from 19780 to 19786.
		/// </summary>
		protected ExtCore_DescString _TreasurerLastName;
		protected ExtCore_DescString _TreasurerFirstName;
		protected ExtCore_DescString _TreasurerMiddleName;
		protected ExtCore_DescString _TreasurerPrefix;
		protected ExtCore_DescString _TreasurerSuffix;
		protected ExtCore_DescString _TreasurerStreet1;
		protected ExtCore_DescString _TreasurerStreet2;
		protected ExtCore_DescString _TreasurerCity;
		protected ExtCore_DescString _TreasurerState;
		protected ExtCore_DescString _TreasurerZipCode;
		protected ExtCore_DescString _TreasurerTitle;
		protected ExtCore_DescString _TreasurerTelephone;
		/// <summary>
		/// The agent name parts use ids 44613 to 44617. The agent address, title and telephone use
		/// named ids from 19788 to 19794, and the zip among them is the integer column.
		/// </summary>
		protected ExtCore_DescString _AgentLastName;
		protected ExtCore_DescString _AgentFirstName;
		protected ExtCore_DescString _AgentMiddleName;
		protected ExtCore_DescString _AgentPrefix;
		protected ExtCore_DescString _AgentSuffix;
		protected ExtCore_DescString _AgentStreet1;
		protected ExtCore_DescString _AgentStreet2;
		protected ExtCore_DescString _AgentCity;
		protected ExtCore_DescString _AgentState;
		protected ExtCore_DescString _AgentTitle;
		protected ExtCore_DescString _AgentTelephone;
		/// <summary>
		/// The first bank block has read-only properties and named ids from 19795 to 19800.
		/// </summary>
		protected ExtCore_DescString _BankName;
		protected ExtCore_DescString _BankStreet1;
		protected ExtCore_DescString _BankStreet2;
		protected ExtCore_DescString _BankCity;
		protected ExtCore_DescString _BankState;
		protected ExtCore_DescString _BankZipCode;
		/// <summary>
		/// The second bank block takes ids 44618 to 44623 from _ID_v6_3_ constants, in the order
		/// name, street 1, street 2, city, state, zip. Each of these properties has an empty
		/// setter.
		/// </summary>
		protected ExtCore_DescString _Bank2Name;
		protected ExtCore_DescString _Bank2Street1;
		protected ExtCore_DescString _Bank2Street2;
		protected ExtCore_DescString _Bank2City;
		protected ExtCore_DescString _Bank2State;
		protected ExtCore_DescString _Bank2ZipCode;

		/// <summary>
		/// Numeric column ids, each passed to a Create method together with the _CL_ string of the
		/// same suffix and the property name. They are const, so callers in other assemblies
		/// compile the value in and must be rebuilt if one changes.
		/// </summary>
		public const int _ID_FM1RptId = 19807;
		/// <summary>
		/// This is the id of the column marked [IdentityKey].
		/// </summary>
		public const int _ID_Identity = 19806;
		/// <summary>
		/// The retired ids keep their constants because the retired descriptor properties still
		/// pass them when creating the column.
		/// </summary>
		public const int _ID_Retired_v6_1_new_Unused_v6_0_014 = 19756;
		public const int _ID_Retired_v6_1_new_Unused_v6_0_029 = 19771;
		public const int _ID_Retired_v6_1_new_Unused_v6_0_037 = 19779;
		public const int _ID_Retired_v6_1_new_Unused_v6_0_045 = 19787;
		public const int _ID_Retired_v6_1_new_Unused_v6_0_059 = 19801;
		public const int _ID_Retired_v6_2_Not_v6_1_064 = 19769;
		public const int _ID_Retired_v6_2_Not_v6_1_065 = 19770;
		public const int _ID_Retired_v6_3_Not_v6_2_013_Cmmt_Fax = 19805;
		/// <summary>
		/// Declaration order here is not id order. FormType is 19743 and ZipCode is 19750, while
		/// CommitteeNameChanged (19752) and CommitteeAddressChanged (19753) come after
		/// EffectiveDate (19751). Nothing in this class relies on ids being sequential.
		/// </summary>
		public const int _ID_FormType = 19743;
		public const int _ID_FecNumber = 19744;
		public const int _ID_CommitteeNameChanged = 19752;
		public const int _ID_CommitteeName = 19745;
		public const int _ID_CommitteeAddressChanged = 19753;
		public const int _ID_Street1 = 19746;
		public const int _ID_Street2 = 19747;
		public const int _ID_City = 19748;
		public const int _ID_State = 19749;
		public const int _ID_ZipCode = 19750;
		/// <summary>
		/// Constants named only by version and position carry the ids for columns whose properties
		/// have other names. _ID_v6_3_011 goes to CommitteeEmailChanged and _ID_v6_3_013 to
		/// CommitteeWebsiteChanged. Renaming a property leaves these names unchanged, so trace a
		/// column through its property's getter.
		/// </summary>
		public const int _ID_v6_3_011 = 7725;
		public const int _ID_CommitteeEmail = 19803;
		public const int _ID_v6_3_013 = 7728;
		public const int _ID_CommitteeWebsite = 19804;
		public const int _ID_EffectiveDate = 19751;
		/// <summary>
		/// These five are the SignatureLastName, SignatureFirstName, SignatureMiddleName,
		/// SignaturePrefix and SignatureSuffix ids, 44598 to 44602 in that order.
		/// </summary>
		public const int _ID_v6_3_016_v6_2_015 = 44598;
		public const int _ID_v6_3_017_v6_2_016 = 44599;
		public const int _ID_v6_3_018_v6_2_017 = 44600;
		public const int _ID_v6_3_019_v6_2_018 = 44601;
		public const int _ID_v6_3_020_v6_2_019 = 44602;
		/// <summary>
		/// SignatureDate is the second DateTime column, with a named id unlike the signature name
		/// parts above it.
		/// </summary>
		public const int _ID_SignatureDate = 19802;
		public const int _ID_CommitteeType = 19754;
		public const int _ID_CandidateFecNumber = 19755;
		/// <summary>
		/// These five are the candidate last, first, middle, prefix and suffix ids, 44593 to 44597.
		/// </summary>
		public const int _ID_v6_3_024_v6_2_023 = 44593;
		public const int _ID_v6_3_025_v6_2_024 = 44594;
		public const int _ID_v6_3_026_v6_2_025 = 44595;
		public const int _ID_v6_3_027_v6_2_026 = 44596;
		public const int _ID_v6_3_028_v6_2_027 = 44597;
		public const int _ID_CandidateOffice = 19757;
		public const int _ID_CandidateState = 19758;
		public const int _ID_CandidateDistrict = 19759;
		public const int _ID_PartyCode = 19760;
		public const int _ID_PartyType = 19761;
		/// <summary>
		/// _034_033 goes to OrganizationType, _035 and _036 to the 5e and 5f flags, and _037_034 to
		/// LeadershipPAC.
		/// </summary>
		public const int _ID_v6_3_034_v6_2_033 = 44985;
		public const int _ID_v6_3_035 = 7743;
		public const int _ID_v6_3_036 = 7745;
		public const int _ID_v6_3_037_v6_2_034 = 44986;
		public const int _ID_AffiliatedCommitteeFecNumber = 19762;
		public const int _ID_AffiliatedCommitteeName = 19763;
		/// <summary>
		/// _040 is AffiliatedCandidateFecNumber, and _041 to _045 are the affiliated last name,
		/// first name, middle name, prefix and suffix.
		/// </summary>
		public const int _ID_v6_3_040 = 7744;
		public const int _ID_v6_3_041 = 7736;
		public const int _ID_v6_3_042 = 7739;
		public const int _ID_v6_3_043 = 7734;
		public const int _ID_v6_3_044 = 7732;
		public const int _ID_v6_3_045 = 7729;
		public const int _ID_AffiliatedStreet1 = 19764;
		public const int _ID_AffiliatedStreet2 = 19765;
		public const int _ID_AffiliatedCity = 19766;
		public const int _ID_AffiliatedState = 19767;
		public const int _ID_AffiliatedZipCode = 19768;
		/// <summary>
		/// _051_042 belongs to AffiliatedRelationshipCode, and _052_043 to _056_047 (44603 to
		/// 44607) are the custodian name parts.
		/// </summary>
		public const int _ID_v6_3_051_v6_2_042 = 44987;
		public const int _ID_v6_3_052_v6_2_043 = 44603;
		public const int _ID_v6_3_053_v6_2_044 = 44604;
		public const int _ID_v6_3_054_v6_2_045 = 44605;
		public const int _ID_v6_3_055_v6_2_046 = 44606;
		public const int _ID_v6_3_056_v6_2_047 = 44607;
		/// <summary>
		/// These named custodian ids are used by read-only properties.
		/// </summary>
		public const int _ID_CustodianStreet1 = 19772;
		public const int _ID_CustodianStreet2 = 19773;
		public const int _ID_CustodianCity = 19774;
		public const int _ID_CustodianState = 19775;
		public const int _ID_CustodianZipCode = 19776;
		public const int _ID_CustodianTitle = 19777;
		public const int _ID_CustodianTelephone = 19778;
		/// <summary>
		/// These are the treasurer name-part ids, 44608 to 44612, in the order last, first, middle,
		/// prefix, suffix.
		/// </summary>
		public const int _ID_v6_3_064_v6_2_055 = 44608;
		public const int _ID_v6_3_065_v6_2_056 = 44609;
		public const int _ID_v6_3_066_v6_2_057 = 44610;
		public const int _ID_v6_3_067_v6_2_058 = 44611;
		public const int _ID_v6_3_068_v6_2_059 = 44612;
		/// <summary>
		/// The treasurer address, title and telephone ids run from 19780 to 19786.
		/// </summary>
		public const int _ID_TreasurerStreet1 = 19780;
		public const int _ID_TreasurerStreet2 = 19781;
		public const int _ID_TreasurerCity = 19782;
		public const int _ID_TreasurerState = 19783;
		public const int _ID_TreasurerZipCode = 19784;
		public const int _ID_TreasurerTitle = 19785;
		public const int _ID_TreasurerTelephone = 19786;
		/// <summary>
		/// These are the agent name-part ids, 44613 to 44617, in the same order as the other name
		/// blocks.
		/// </summary>
		public const int _ID_v6_3_076_v6_2_067 = 44613;
		public const int _ID_v6_3_077_v6_2_068 = 44614;
		public const int _ID_v6_3_078_v6_2_069 = 44615;
		public const int _ID_v6_3_079_v6_2_070 = 44616;
		public const int _ID_v6_3_080_v6_2_071 = 44617;
		/// <summary>
		/// _ID_AgentZipCode goes to the integer descriptor, not a string one.
		/// </summary>
		public const int _ID_AgentStreet1 = 19788;
		public const int _ID_AgentStreet2 = 19789;
		public const int _ID_AgentCity = 19790;
		public const int _ID_AgentState = 19791;
		public const int _ID_AgentZipCode = 19792;
		public const int _ID_AgentTitle = 19793;
		public const int _ID_AgentTelephone = 19794;
		/// <summary>
		/// These are the first bank block's ids, 19795 to 19800.
		/// </summary>
		public const int _ID_BankName = 19795;
		public const int _ID_BankStreet1 = 19796;
		public const int _ID_BankStreet2 = 19797;
		public const int _ID_BankCity = 19798;
		public const int _ID_BankState = 19799;
		public const int _ID_BankZipCode = 19800;
		/// <summary>
		/// These are the Bank2 ids, 44618 to 44623, for name, two street lines, city, state and
		/// zip.
		/// </summary>
		public const int _ID_v6_3_094_v6_2_085 = 44618;
		public const int _ID_v6_3_095_v6_2_086 = 44619;
		public const int _ID_v6_3_096_v6_2_087 = 44620;
		public const int _ID_v6_3_097_v6_2_088 = 44621;
		public const int _ID_v6_3_098_v6_2_089 = 44622;
		public const int _ID_v6_3_099_v6_2_090 = 44623;
		/// <summary>
		/// Column-name strings. Each one is "CL" plus its id padded with zeros to six digits: 19807
		/// gives "CL019807" and 7725 gives "CL007725". A new or changed column needs both constants
		/// kept in step.
		/// </summary>
		public const string _CL_FM1RptId = "CL019807";
		public const string _CL_Identity = "CL019806";
		public const string _CL_Retired_v6_1_new_Unused_v6_0_014 = "CL019756";
		public const string _CL_Retired_v6_1_new_Unused_v6_0_029 = "CL019771";
		public const string _CL_Retired_v6_1_new_Unused_v6_0_037 = "CL019779";
		public const string _CL_Retired_v6_1_new_Unused_v6_0_045 = "CL019787";
		public const string _CL_Retired_v6_1_new_Unused_v6_0_059 = "CL019801";
		public const string _CL_Retired_v6_2_Not_v6_1_064 = "CL019769";
		public const string _CL_Retired_v6_2_Not_v6_1_065 = "CL019770";
		/// <summary>
		/// The Cmmt_Fax id 19805 becomes "CL019805", following the same padding rule.
		/// </summary>
		public const string _CL_Retired_v6_3_Not_v6_2_013_Cmmt_Fax = "CL019805";
		public const string _CL_FormType = "CL019743";
		public const string _CL_FecNumber = "CL019744";
		public const string _CL_CommitteeNameChanged = "CL019752";
		public const string _CL_CommitteeName = "CL019745";
		public const string _CL_CommitteeAddressChanged = "CL019753";
		public const string _CL_Street1 = "CL019746";
		public const string _CL_Street2 = "CL019747";
		public const string _CL_City = "CL019748";
		public const string _CL_State = "CL019749";
		public const string _CL_ZipCode = "CL019750";
		/// <summary>
		/// A four-digit id gets two leading zeros: 7725 becomes "CL007725".
		/// </summary>
		public const string _CL_v6_3_011 = "CL007725";
		public const string _CL_CommitteeEmail = "CL019803";
		public const string _CL_v6_3_013 = "CL007728";
		public const string _CL_CommitteeWebsite = "CL019804";
		public const string _CL_EffectiveDate = "CL019751";
		/// <summary>
		/// The signature name-part strings run from "CL044598" to "CL044602", matching their ids.
		/// </summary>
		public const string _CL_v6_3_016_v6_2_015 = "CL044598";
		public const string _CL_v6_3_017_v6_2_016 = "CL044599";
		public const string _CL_v6_3_018_v6_2_017 = "CL044600";
		public const string _CL_v6_3_019_v6_2_018 = "CL044601";
		public const string _CL_v6_3_020_v6_2_019 = "CL044602";
		public const string _CL_SignatureDate = "CL019802";
		public const string _CL_CommitteeType = "CL019754";
		public const string _CL_CandidateFecNumber = "CL019755";
		public const string _CL_v6_3_024_v6_2_023 = "CL044593";
		public const string _CL_v6_3_025_v6_2_024 = "CL044594";
		public const string _CL_v6_3_026_v6_2_025 = "CL044595";
		public const string _CL_v6_3_027_v6_2_026 = "CL044596";
		public const string _CL_v6_3_028_v6_2_027 = "CL044597";
		public const string _CL_CandidateOffice = "CL019757";
		public const string _CL_CandidateState = "CL019758";
		public const string _CL_CandidateDistrict = "CL019759";
		public const string _CL_PartyCode = "CL019760";
		public const string _CL_PartyType = "CL019761";
		/// <summary>
		/// The strings for OrganizationType, the 5e and 5f flags and LeadershipPAC follow here.
		/// </summary>
		public const string _CL_v6_3_034_v6_2_033 = "CL044985";
		public const string _CL_v6_3_035 = "CL007743";
		public const string _CL_v6_3_036 = "CL007745";
		public const string _CL_v6_3_037_v6_2_034 = "CL044986";
		public const string _CL_AffiliatedCommitteeFecNumber = "CL019762";
		public const string _CL_AffiliatedCommitteeName = "CL019763";
		/// <summary>
		/// The affiliated candidate and name-part strings. Like their ids, they are out of numeric
		/// order.
		/// </summary>
		public const string _CL_v6_3_040 = "CL007744";
		public const string _CL_v6_3_041 = "CL007736";
		public const string _CL_v6_3_042 = "CL007739";
		public const string _CL_v6_3_043 = "CL007734";
		public const string _CL_v6_3_044 = "CL007732";
		public const string _CL_v6_3_045 = "CL007729";
		public const string _CL_AffiliatedStreet1 = "CL019764";
		public const string _CL_AffiliatedStreet2 = "CL019765";
		public const string _CL_AffiliatedCity = "CL019766";
		public const string _CL_AffiliatedState = "CL019767";
		public const string _CL_AffiliatedZipCode = "CL019768";
		/// <summary>
		/// The custodian name-part strings, "CL044603" to "CL044607", follow after
		/// AffiliatedRelationshipCode's string.
		/// </summary>
		public const string _CL_v6_3_051_v6_2_042 = "CL044987";
		public const string _CL_v6_3_052_v6_2_043 = "CL044603";
		public const string _CL_v6_3_053_v6_2_044 = "CL044604";
		public const string _CL_v6_3_054_v6_2_045 = "CL044605";
		public const string _CL_v6_3_055_v6_2_046 = "CL044606";
		public const string _CL_v6_3_056_v6_2_047 = "CL044607";
		public const string _CL_CustodianStreet1 = "CL019772";
		public const string _CL_CustodianStreet2 = "CL019773";
		public const string _CL_CustodianCity = "CL019774";
		public const string _CL_CustodianState = "CL019775";
		public const string _CL_CustodianZipCode = "CL019776";
		public const string _CL_CustodianTitle = "CL019777";
		public const string _CL_CustodianTelephone = "CL019778";
		public const string _CL_v6_3_064_v6_2_055 = "CL044608";
		public const string _CL_v6_3_065_v6_2_056 = "CL044609";
		public const string _CL_v6_3_066_v6_2_057 = "CL044610";
		public const string _CL_v6_3_067_v6_2_058 = "CL044611";
		public const string _CL_v6_3_068_v6_2_059 = "CL044612";
		public const string _CL_TreasurerStreet1 = "CL019780";
		public const string _CL_TreasurerStreet2 = "CL019781";
		public const string _CL_TreasurerCity = "CL019782";
		public const string _CL_TreasurerState = "CL019783";
		public const string _CL_TreasurerZipCode = "CL019784";
		public const string _CL_TreasurerTitle = "CL019785";
		public const string _CL_TreasurerTelephone = "CL019786";
		public const string _CL_v6_3_076_v6_2_067 = "CL044613";
		public const string _CL_v6_3_077_v6_2_068 = "CL044614";
		public const string _CL_v6_3_078_v6_2_069 = "CL044615";
		public const string _CL_v6_3_079_v6_2_070 = "CL044616";
		public const string _CL_v6_3_080_v6_2_071 = "CL044617";
		public const string _CL_AgentStreet1 = "CL019788";
		public const string _CL_AgentStreet2 = "CL019789";
		public const string _CL_AgentCity = "CL019790";
		public const string _CL_AgentState = "CL019791";
		public const string _CL_AgentZipCode = "CL019792";
		public const string _CL_AgentTitle = "CL019793";
		public const string _CL_AgentTelephone = "CL019794";
		public const string _CL_BankName = "CL019795";
		public const string _CL_BankStreet1 = "CL019796";
		public const string _CL_BankStreet2 = "CL019797";
		public const string _CL_BankCity = "CL019798";
		public const string _CL_BankState = "CL019799";
		public const string _CL_BankZipCode = "CL019800";
		/// <summary>
		/// The Bank2 strings, "CL044618" to "CL044623", close the list.
		/// </summary>
		public const string _CL_v6_3_094_v6_2_085 = "CL044618";
		public const string _CL_v6_3_095_v6_2_086 = "CL044619";
		public const string _CL_v6_3_096_v6_2_087 = "CL044620";
		public const string _CL_v6_3_097_v6_2_088 = "CL044621";
		public const string _CL_v6_3_098_v6_2_089 = "CL044622";
		public const string _CL_v6_3_099_v6_2_090 = "CL044623";

		#endregion

		#region Public properties

		/// <summary>
		/// Hides the base context with a typed view of it. Each constructor here passes a
		/// TrlCore_Context to the base. If base.context held any other type, the cast would throw
		/// InvalidCastException, and a null value stays null.
		/// </summary>
		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

		/// <summary>
		/// Returns the static _StaticData, so every instance reports the same object.
		/// </summary>
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescBool CommitteeNameChanged { get { return (_CommitteeNameChanged == null ? _CommitteeNameChanged = CreateDescBool(_ID_CommitteeNameChanged, _CL_CommitteeNameChanged, "CommitteeNameChanged") : _CommitteeNameChanged); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescBool CommitteeAddressChanged { get { return (_CommitteeAddressChanged == null ? _CommitteeAddressChanged = CreateDescBool(_ID_CommitteeAddressChanged, _CL_CommitteeAddressChanged, "CommitteeAddressChanged") : _CommitteeAddressChanged); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescBool CommitteeEmailChanged { get { return (_CommitteeEmailChanged == null ? _CommitteeEmailChanged = CreateDescBool(_ID_v6_3_011, _CL_v6_3_011, "CommitteeEmailChanged") : _CommitteeEmailChanged); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescBool CommitteeWebsiteChanged { get { return (_CommitteeWebsiteChanged == null ? _CommitteeWebsiteChanged = CreateDescBool(_ID_v6_3_013, _CL_v6_3_013, "CommitteeWebsiteChanged") : _CommitteeWebsiteChanged); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescBool LobbyistRegistrantPac_5e { get { return (_LobbyistRegistrantPac_5e == null ? _LobbyistRegistrantPac_5e = CreateDescBool(_ID_v6_3_035, _CL_v6_3_035, "LobbyistRegistrantPac_5e") : _LobbyistRegistrantPac_5e); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescBool LobbyistRegistrantPac_5f { get { return (_LobbyistRegistrantPac_5f == null ? _LobbyistRegistrantPac_5f = CreateDescBool(_ID_v6_3_036, _CL_v6_3_036, "LobbyistRegistrantPac_5f") : _LobbyistRegistrantPac_5f); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescBool LobbyistRegistrantPac_5g { get { return (_LobbyistRegistrantPac_5g == null ? _LobbyistRegistrantPac_5g = CreateDescBool(_ID_LobbyistRegistrantPac_5g, _CL_LobbyistRegistrantPac_5g, "LobbyistRegistrantPac_5g") : _LobbyistRegistrantPac_5g); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescBool LobbyistRegistrantPac_5h { get { return (_LobbyistRegistrantPac_5h == null ? _LobbyistRegistrantPac_5h = CreateDescBool(_ID_LobbyistRegistrantPac_5h, _CL_LobbyistRegistrantPac_5h, "LobbyistRegistrantPac_5h") : _LobbyistRegistrantPac_5h); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescDateTime EffectiveDate { get { return (_EffectiveDate == null ? _EffectiveDate = CreateDescDateTime(_ID_EffectiveDate, _CL_EffectiveDate, "EffectiveDate") : _EffectiveDate); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescDateTime SignatureDate { get { return (_SignatureDate == null ? _SignatureDate = CreateDescDateTime(_ID_SignatureDate, _CL_SignatureDate, "SignatureDate") : _SignatureDate); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger FM1RptId { get { return (_FM1RptId == null ? descintegerOwnerKey = _FM1RptId = CreateDescInteger(_ID_FM1RptId, _CL_FM1RptId, "FM1RptId") : _FM1RptId); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger Identity { get { return (_Identity == null ? _Identity = CreateDescInteger_Identity(_ID_Identity, _CL_Identity, "Identity") : _Identity); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger CandidateDistrict { get { return (_CandidateDistrict == null ? _CandidateDistrict = CreateDescInteger(_ID_CandidateDistrict, _CL_CandidateDistrict, "CandidateDistrict") : _CandidateDistrict); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger AgentZipCode { get { return (_AgentZipCode == null ? _AgentZipCode = CreateDescInteger(_ID_AgentZipCode, _CL_AgentZipCode, "AgentZipCode") : _AgentZipCode); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Retired_v6_1_new_Unused_v6_0_014 { get { return (_Retired_v6_1_new_Unused_v6_0_014 == null ? _Retired_v6_1_new_Unused_v6_0_014 = CreateDescString(_ID_Retired_v6_1_new_Unused_v6_0_014, _CL_Retired_v6_1_new_Unused_v6_0_014, "Retired_v6_1_new_Unused_v6_0_014", 38) : _Retired_v6_1_new_Unused_v6_0_014); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Retired_v6_1_new_Unused_v6_0_029 { get { return (_Retired_v6_1_new_Unused_v6_0_029 == null ? _Retired_v6_1_new_Unused_v6_0_029 = CreateDescString(_ID_Retired_v6_1_new_Unused_v6_0_029, _CL_Retired_v6_1_new_Unused_v6_0_029, "Retired_v6_1_new_Unused_v6_0_029", 38) : _Retired_v6_1_new_Unused_v6_0_029); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Retired_v6_1_new_Unused_v6_0_037 { get { return (_Retired_v6_1_new_Unused_v6_0_037 == null ? _Retired_v6_1_new_Unused_v6_0_037 = CreateDescString(_ID_Retired_v6_1_new_Unused_v6_0_037, _CL_Retired_v6_1_new_Unused_v6_0_037, "Retired_v6_1_new_Unused_v6_0_037", 38) : _Retired_v6_1_new_Unused_v6_0_037); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Retired_v6_1_new_Unused_v6_0_045 { get { return (_Retired_v6_1_new_Unused_v6_0_045 == null ? _Retired_v6_1_new_Unused_v6_0_045 = CreateDescString(_ID_Retired_v6_1_new_Unused_v6_0_045, _CL_Retired_v6_1_new_Unused_v6_0_045, "Retired_v6_1_new_Unused_v6_0_045", 38) : _Retired_v6_1_new_Unused_v6_0_045); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Retired_v6_1_new_Unused_v6_0_059 { get { return (_Retired_v6_1_new_Unused_v6_0_059 == null ? _Retired_v6_1_new_Unused_v6_0_059 = CreateDescString(_ID_Retired_v6_1_new_Unused_v6_0_059, _CL_Retired_v6_1_new_Unused_v6_0_059, "Retired_v6_1_new_Unused_v6_0_059", 38) : _Retired_v6_1_new_Unused_v6_0_059); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Retired_v6_2_Not_v6_1_064 { get { return (_Retired_v6_2_Not_v6_1_064 == null ? _Retired_v6_2_Not_v6_1_064 = CreateDescString(_ID_Retired_v6_2_Not_v6_1_064, _CL_Retired_v6_2_Not_v6_1_064, "Retired_v6_2_Not_v6_1_064", 38) : _Retired_v6_2_Not_v6_1_064); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Retired_v6_2_Not_v6_1_065 { get { return (_Retired_v6_2_Not_v6_1_065 == null ? _Retired_v6_2_Not_v6_1_065 = CreateDescString(_ID_Retired_v6_2_Not_v6_1_065, _CL_Retired_v6_2_Not_v6_1_065, "Retired_v6_2_Not_v6_1_065", 1) : _Retired_v6_2_Not_v6_1_065); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Retired_v6_3_Not_v6_2_013_Cmmt_Fax { get { return (_Retired_v6_3_Not_v6_2_013_Cmmt_Fax == null ? _Retired_v6_3_Not_v6_2_013_Cmmt_Fax = CreateDescString(_ID_Retired_v6_3_Not_v6_2_013_Cmmt_Fax, _CL_Retired_v6_3_Not_v6_2_013_Cmmt_Fax, "Retired_v6_3_Not_v6_2_013_Cmmt_Fax", 12) : _Retired_v6_3_Not_v6_2_013_Cmmt_Fax); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString FormType { get { return (_FormType == null ? _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 3) : _FormType); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString FecNumber { get { return (_FecNumber == null ? _FecNumber = CreateDescString(_ID_FecNumber, _CL_FecNumber, "FecNumber", 9) : _FecNumber); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CommitteeName { get { return (_CommitteeName == null ? _CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 200) : _CommitteeName); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Street1 { get { return (_Street1 == null ? _Street1 = CreateDescString(_ID_Street1, _CL_Street1, "Street1", 34) : _Street1); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Street2 { get { return (_Street2 == null ? _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 34) : _Street2); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString City { get { return (_City == null ? _City = CreateDescString(_ID_City, _CL_City, "City", 30) : _City); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString State { get { return (_State == null ? _State = CreateDescString(_ID_State, _CL_State, "State", 2) : _State); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString ZipCode { get { return (_ZipCode == null ? _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 9) : _ZipCode); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CommitteeEmail { get { return (_CommitteeEmail == null ? _CommitteeEmail = CreateDescString(_ID_CommitteeEmail, _CL_CommitteeEmail, "CommitteeEmail", 90) : _CommitteeEmail); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CommitteeWebsite { get { return (_CommitteeWebsite == null ? _CommitteeWebsite = CreateDescString(_ID_CommitteeWebsite, _CL_CommitteeWebsite, "CommitteeWebsite", 90) : _CommitteeWebsite); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString SignatureLastName { get { return (_SignatureLastName == null ? _SignatureLastName = CreateDescString(_ID_v6_3_016_v6_2_015, _CL_v6_3_016_v6_2_015, "SignatureLastName", 30) : _SignatureLastName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString SignatureFirstName { get { return (_SignatureFirstName == null ? _SignatureFirstName = CreateDescString(_ID_v6_3_017_v6_2_016, _CL_v6_3_017_v6_2_016, "SignatureFirstName", 20) : _SignatureFirstName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString SignatureMiddleName { get { return (_SignatureMiddleName == null ? _SignatureMiddleName = CreateDescString(_ID_v6_3_018_v6_2_017, _CL_v6_3_018_v6_2_017, "SignatureMiddleName", 20) : _SignatureMiddleName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString SignaturePrefix { get { return (_SignaturePrefix == null ? _SignaturePrefix = CreateDescString(_ID_v6_3_019_v6_2_018, _CL_v6_3_019_v6_2_018, "SignaturePrefix", 10) : _SignaturePrefix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString SignatureSuffix { get { return (_SignatureSuffix == null ? _SignatureSuffix = CreateDescString(_ID_v6_3_020_v6_2_019, _CL_v6_3_020_v6_2_019, "SignatureSuffix", 10) : _SignatureSuffix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CommitteeType { get { return (_CommitteeType == null ? _CommitteeType = CreateDescString(_ID_CommitteeType, _CL_CommitteeType, "CommitteeType", 1) : _CommitteeType); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CandidateFecNumber { get { return (_CandidateFecNumber == null ? _CandidateFecNumber = CreateDescString(_ID_CandidateFecNumber, _CL_CandidateFecNumber, "CandidateFecNumber", 9) : _CandidateFecNumber); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CandidateLastName { get { return (_CandidateLastName == null ? _CandidateLastName = CreateDescString(_ID_v6_3_024_v6_2_023, _CL_v6_3_024_v6_2_023, "CandidateLastName", 30) : _CandidateLastName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CandidateFirstName { get { return (_CandidateFirstName == null ? _CandidateFirstName = CreateDescString(_ID_v6_3_025_v6_2_024, _CL_v6_3_025_v6_2_024, "CandidateFirstName", 20) : _CandidateFirstName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CandidateMiddleName { get { return (_CandidateMiddleName == null ? _CandidateMiddleName = CreateDescString(_ID_v6_3_026_v6_2_025, _CL_v6_3_026_v6_2_025, "CandidateMiddleName", 20) : _CandidateMiddleName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CandidatePrefix { get { return (_CandidatePrefix == null ? _CandidatePrefix = CreateDescString(_ID_v6_3_027_v6_2_026, _CL_v6_3_027_v6_2_026, "CandidatePrefix", 10) : _CandidatePrefix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CandidateSuffix { get { return (_CandidateSuffix == null ? _CandidateSuffix = CreateDescString(_ID_v6_3_028_v6_2_027, _CL_v6_3_028_v6_2_027, "CandidateSuffix", 10) : _CandidateSuffix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CandidateOffice { get { return (_CandidateOffice == null ? _CandidateOffice = CreateDescString(_ID_CandidateOffice, _CL_CandidateOffice, "CandidateOffice", 1) : _CandidateOffice); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CandidateState { get { return (_CandidateState == null ? _CandidateState = CreateDescString(_ID_CandidateState, _CL_CandidateState, "CandidateState", 2) : _CandidateState); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString PartyCode { get { return (_PartyCode == null ? _PartyCode = CreateDescString(_ID_PartyCode, _CL_PartyCode, "PartyCode", 3) : _PartyCode); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString PartyType { get { return (_PartyType == null ? _PartyType = CreateDescString(_ID_PartyType, _CL_PartyType, "PartyType", 3) : _PartyType); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString OrganizationType { get { return (_OrganizationType == null ? _OrganizationType = CreateDescString(_ID_v6_3_034_v6_2_033, _CL_v6_3_034_v6_2_033, "OrganizationType", 1) : _OrganizationType); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString LeadershipPAC { get { return (_LeadershipPAC == null ? _LeadershipPAC = CreateDescString(_ID_v6_3_037_v6_2_034, _CL_v6_3_037_v6_2_034, "LeadershipPAC", 1) : _LeadershipPAC); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedCommitteeFecNumber { get { return (_AffiliatedCommitteeFecNumber == null ? _AffiliatedCommitteeFecNumber = CreateDescString(_ID_AffiliatedCommitteeFecNumber, _CL_AffiliatedCommitteeFecNumber, "AffiliatedCommitteeFecNumber", 9) : _AffiliatedCommitteeFecNumber); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedCommitteeName { get { return (_AffiliatedCommitteeName == null ? _AffiliatedCommitteeName = CreateDescString(_ID_AffiliatedCommitteeName, _CL_AffiliatedCommitteeName, "AffiliatedCommitteeName", 90) : _AffiliatedCommitteeName); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedCandidateFecNumber { get { return (_AffiliatedCandidateFecNumber == null ? _AffiliatedCandidateFecNumber = CreateDescString(_ID_v6_3_040, _CL_v6_3_040, "AffiliatedCandidateFecNumber", 9) : _AffiliatedCandidateFecNumber); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedLastName { get { return (_AffiliatedLastName == null ? _AffiliatedLastName = CreateDescString(_ID_v6_3_041, _CL_v6_3_041, "AffiliatedLastName", 30) : _AffiliatedLastName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedFirstName { get { return (_AffiliatedFirstName == null ? _AffiliatedFirstName = CreateDescString(_ID_v6_3_042, _CL_v6_3_042, "AffiliatedFirstName", 20) : _AffiliatedFirstName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedMiddleName { get { return (_AffiliatedMiddleName == null ? _AffiliatedMiddleName = CreateDescString(_ID_v6_3_043, _CL_v6_3_043, "AffiliatedMiddleName", 20) : _AffiliatedMiddleName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedPrefix { get { return (_AffiliatedPrefix == null ? _AffiliatedPrefix = CreateDescString(_ID_v6_3_044, _CL_v6_3_044, "AffiliatedPrefix", 10) : _AffiliatedPrefix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedSuffix { get { return (_AffiliatedSuffix == null ? _AffiliatedSuffix = CreateDescString(_ID_v6_3_045, _CL_v6_3_045, "AffiliatedSuffix", 10) : _AffiliatedSuffix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedStreet1 { get { return (_AffiliatedStreet1 == null ? _AffiliatedStreet1 = CreateDescString(_ID_AffiliatedStreet1, _CL_AffiliatedStreet1, "AffiliatedStreet1", 34) : _AffiliatedStreet1); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedStreet2 { get { return (_AffiliatedStreet2 == null ? _AffiliatedStreet2 = CreateDescString(_ID_AffiliatedStreet2, _CL_AffiliatedStreet2, "AffiliatedStreet2", 34) : _AffiliatedStreet2); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedCity { get { return (_AffiliatedCity == null ? _AffiliatedCity = CreateDescString(_ID_AffiliatedCity, _CL_AffiliatedCity, "AffiliatedCity", 30) : _AffiliatedCity); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedState { get { return (_AffiliatedState == null ? _AffiliatedState = CreateDescString(_ID_AffiliatedState, _CL_AffiliatedState, "AffiliatedState", 2) : _AffiliatedState); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedZipCode { get { return (_AffiliatedZipCode == null ? _AffiliatedZipCode = CreateDescString(_ID_AffiliatedZipCode, _CL_AffiliatedZipCode, "AffiliatedZipCode", 9) : _AffiliatedZipCode); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AffiliatedRelationshipCode { get { return (_AffiliatedRelationshipCode == null ? _AffiliatedRelationshipCode = CreateDescString(_ID_v6_3_051_v6_2_042, _CL_v6_3_051_v6_2_042, "AffiliatedRelationshipCode", 3) : _AffiliatedRelationshipCode); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianLastName { get { return (_CustodianLastName == null ? _CustodianLastName = CreateDescString(_ID_v6_3_052_v6_2_043, _CL_v6_3_052_v6_2_043, "CustodianLastName", 30) : _CustodianLastName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianFirstName { get { return (_CustodianFirstName == null ? _CustodianFirstName = CreateDescString(_ID_v6_3_053_v6_2_044, _CL_v6_3_053_v6_2_044, "CustodianFirstName", 20) : _CustodianFirstName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianMiddleName { get { return (_CustodianMiddleName == null ? _CustodianMiddleName = CreateDescString(_ID_v6_3_054_v6_2_045, _CL_v6_3_054_v6_2_045, "CustodianMiddleName", 20) : _CustodianMiddleName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianPrefix { get { return (_CustodianPrefix == null ? _CustodianPrefix = CreateDescString(_ID_v6_3_055_v6_2_046, _CL_v6_3_055_v6_2_046, "CustodianPrefix", 10) : _CustodianPrefix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianSuffix { get { return (_CustodianSuffix == null ? _CustodianSuffix = CreateDescString(_ID_v6_3_056_v6_2_047, _CL_v6_3_056_v6_2_047, "CustodianSuffix", 10) : _CustodianSuffix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianStreet1 { get { return (_CustodianStreet1 == null ? _CustodianStreet1 = CreateDescString(_ID_CustodianStreet1, _CL_CustodianStreet1, "CustodianStreet1", 34) : _CustodianStreet1); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianStreet2 { get { return (_CustodianStreet2 == null ? _CustodianStreet2 = CreateDescString(_ID_CustodianStreet2, _CL_CustodianStreet2, "CustodianStreet2", 34) : _CustodianStreet2); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianCity { get { return (_CustodianCity == null ? _CustodianCity = CreateDescString(_ID_CustodianCity, _CL_CustodianCity, "CustodianCity", 30) : _CustodianCity); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianState { get { return (_CustodianState == null ? _CustodianState = CreateDescString(_ID_CustodianState, _CL_CustodianState, "CustodianState", 2) : _CustodianState); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianZipCode { get { return (_CustodianZipCode == null ? _CustodianZipCode = CreateDescString(_ID_CustodianZipCode, _CL_CustodianZipCode, "CustodianZipCode", 9) : _CustodianZipCode); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianTitle { get { return (_CustodianTitle == null ? _CustodianTitle = CreateDescString(_ID_CustodianTitle, _CL_CustodianTitle, "CustodianTitle", 20) : _CustodianTitle); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString CustodianTelephone { get { return (_CustodianTelephone == null ? _CustodianTelephone = CreateDescString(_ID_CustodianTelephone, _CL_CustodianTelephone, "CustodianTelephone", 10) : _CustodianTelephone); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerLastName { get { return (_TreasurerLastName == null ? _TreasurerLastName = CreateDescString(_ID_v6_3_064_v6_2_055, _CL_v6_3_064_v6_2_055, "TreasurerLastName", 30) : _TreasurerLastName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerFirstName { get { return (_TreasurerFirstName == null ? _TreasurerFirstName = CreateDescString(_ID_v6_3_065_v6_2_056, _CL_v6_3_065_v6_2_056, "TreasurerFirstName", 20) : _TreasurerFirstName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerMiddleName { get { return (_TreasurerMiddleName == null ? _TreasurerMiddleName = CreateDescString(_ID_v6_3_066_v6_2_057, _CL_v6_3_066_v6_2_057, "TreasurerMiddleName", 20) : _TreasurerMiddleName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerPrefix { get { return (_TreasurerPrefix == null ? _TreasurerPrefix = CreateDescString(_ID_v6_3_067_v6_2_058, _CL_v6_3_067_v6_2_058, "TreasurerPrefix", 10) : _TreasurerPrefix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerSuffix { get { return (_TreasurerSuffix == null ? _TreasurerSuffix = CreateDescString(_ID_v6_3_068_v6_2_059, _CL_v6_3_068_v6_2_059, "TreasurerSuffix", 10) : _TreasurerSuffix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerStreet1 { get { return (_TreasurerStreet1 == null ? _TreasurerStreet1 = CreateDescString(_ID_TreasurerStreet1, _CL_TreasurerStreet1, "TreasurerStreet1", 34) : _TreasurerStreet1); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerStreet2 { get { return (_TreasurerStreet2 == null ? _TreasurerStreet2 = CreateDescString(_ID_TreasurerStreet2, _CL_TreasurerStreet2, "TreasurerStreet2", 34) : _TreasurerStreet2); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerCity { get { return (_TreasurerCity == null ? _TreasurerCity = CreateDescString(_ID_TreasurerCity, _CL_TreasurerCity, "TreasurerCity", 30) : _TreasurerCity); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerState { get { return (_TreasurerState == null ? _TreasurerState = CreateDescString(_ID_TreasurerState, _CL_TreasurerState, "TreasurerState", 2) : _TreasurerState); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerZipCode { get { return (_TreasurerZipCode == null ? _TreasurerZipCode = CreateDescString(_ID_TreasurerZipCode, _CL_TreasurerZipCode, "TreasurerZipCode", 9) : _TreasurerZipCode); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerTitle { get { return (_TreasurerTitle == null ? _TreasurerTitle = CreateDescString(_ID_TreasurerTitle, _CL_TreasurerTitle, "TreasurerTitle", 20) : _TreasurerTitle); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString TreasurerTelephone { get { return (_TreasurerTelephone == null ? _TreasurerTelephone = CreateDescString(_ID_TreasurerTelephone, _CL_TreasurerTelephone, "TreasurerTelephone", 10) : _TreasurerTelephone); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AgentLastName { get { return (_AgentLastName == null ? _AgentLastName = CreateDescString(_ID_v6_3_076_v6_2_067, _CL_v6_3_076_v6_2_067, "AgentLastName", 30) : _AgentLastName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AgentFirstName { get { return (_AgentFirstName == null ? _AgentFirstName = CreateDescString(_ID_v6_3_077_v6_2_068, _CL_v6_3_077_v6_2_068, "AgentFirstName", 20) : _AgentFirstName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AgentMiddleName { get { return (_AgentMiddleName == null ? _AgentMiddleName = CreateDescString(_ID_v6_3_078_v6_2_069, _CL_v6_3_078_v6_2_069, "AgentMiddleName", 20) : _AgentMiddleName); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AgentPrefix { get { return (_AgentPrefix == null ? _AgentPrefix = CreateDescString(_ID_v6_3_079_v6_2_070, _CL_v6_3_079_v6_2_070, "AgentPrefix", 10) : _AgentPrefix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AgentSuffix { get { return (_AgentSuffix == null ? _AgentSuffix = CreateDescString(_ID_v6_3_080_v6_2_071, _CL_v6_3_080_v6_2_071, "AgentSuffix", 10) : _AgentSuffix); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AgentStreet1 { get { return (_AgentStreet1 == null ? _AgentStreet1 = CreateDescString(_ID_AgentStreet1, _CL_AgentStreet1, "AgentStreet1", 34) : _AgentStreet1); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AgentStreet2 { get { return (_AgentStreet2 == null ? _AgentStreet2 = CreateDescString(_ID_AgentStreet2, _CL_AgentStreet2, "AgentStreet2", 34) : _AgentStreet2); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AgentCity { get { return (_AgentCity == null ? _AgentCity = CreateDescString(_ID_AgentCity, _CL_AgentCity, "AgentCity", 30) : _AgentCity); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AgentState { get { return (_AgentState == null ? _AgentState = CreateDescString(_ID_AgentState, _CL_AgentState, "AgentState", 2) : _AgentState); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AgentTitle { get { return (_AgentTitle == null ? _AgentTitle = CreateDescString(_ID_AgentTitle, _CL_AgentTitle, "AgentTitle", 20) : _AgentTitle); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString AgentTelephone { get { return (_AgentTelephone == null ? _AgentTelephone = CreateDescString(_ID_AgentTelephone, _CL_AgentTelephone, "AgentTelephone", 10) : _AgentTelephone); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString BankName { get { return (_BankName == null ? _BankName = CreateDescString(_ID_BankName, _CL_BankName, "BankName", 200) : _BankName); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString BankStreet1 { get { return (_BankStreet1 == null ? _BankStreet1 = CreateDescString(_ID_BankStreet1, _CL_BankStreet1, "BankStreet1", 34) : _BankStreet1); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString BankStreet2 { get { return (_BankStreet2 == null ? _BankStreet2 = CreateDescString(_ID_BankStreet2, _CL_BankStreet2, "BankStreet2", 34) : _BankStreet2); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString BankCity { get { return (_BankCity == null ? _BankCity = CreateDescString(_ID_BankCity, _CL_BankCity, "BankCity", 30) : _BankCity); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString BankState { get { return (_BankState == null ? _BankState = CreateDescString(_ID_BankState, _CL_BankState, "BankState", 2) : _BankState); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString BankZipCode { get { return (_BankZipCode == null ? _BankZipCode = CreateDescString(_ID_BankZipCode, _CL_BankZipCode, "BankZipCode", 9) : _BankZipCode); } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Bank2Name { get { return (_Bank2Name == null ? _Bank2Name = CreateDescString(_ID_v6_3_094_v6_2_085, _CL_v6_3_094_v6_2_085, "Bank2Name", 200) : _Bank2Name); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Bank2Street1 { get { return (_Bank2Street1 == null ? _Bank2Street1 = CreateDescString(_ID_v6_3_095_v6_2_086, _CL_v6_3_095_v6_2_086, "Bank2Street1", 34) : _Bank2Street1); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Bank2Street2 { get { return (_Bank2Street2 == null ? _Bank2Street2 = CreateDescString(_ID_v6_3_096_v6_2_087, _CL_v6_3_096_v6_2_087, "Bank2Street2", 34) : _Bank2Street2); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Bank2City { get { return (_Bank2City == null ? _Bank2City = CreateDescString(_ID_v6_3_097_v6_2_088, _CL_v6_3_097_v6_2_088, "Bank2City", 30) : _Bank2City); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Bank2State { get { return (_Bank2State == null ? _Bank2State = CreateDescString(_ID_v6_3_098_v6_2_089, _CL_v6_3_098_v6_2_089, "Bank2State", 2) : _Bank2State); } set { } }

		/// <summary>Provide access to the SQL column descriptor object.</summary>
		[ColumnDescriptor]
		public ExtCore_DescString Bank2ZipCode { get { return (_Bank2ZipCode == null ? _Bank2ZipCode = CreateDescString(_ID_v6_3_099_v6_2_090, _CL_v6_3_099_v6_2_090, "Bank2ZipCode", 9) : _Bank2ZipCode); } set { } }

		#endregion

		#region Constructors

		/// <summary>Construct an instance of the 'FEC Form 1' table.</summary>
		public TrlCore_SqlTable_FEC_Form1(TrlCore_Context context) : base(context) { }

		/// <summary>Construct an instance of the 'FEC Form 1' table.</summary>
		public TrlCore_SqlTable_FEC_Form1(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

		/// <summary>Construct an instance of the 'FEC Form 1' table.</summary>
		public TrlCore_SqlTable_FEC_Form1(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

		/// <summary>Construct an instance of the 'FEC Form 1' table.</summary>
		public TrlCore_SqlTable_FEC_Form1(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

		#endregion

		#region Public methods

		/// <summary>Defines the constraints for this table.</summary>
		public override void DefineConstraints()
		{
			// Declares FM1RptId as a foreign key to the table and column named by the two codes.
			// Reading FM1RptId here also creates that descriptor if it does not exist yet.
			DefineConstraint_Foreign(FM1RptId, "TB010713", "CL010770");
		}

		/// <summary>Remove rows from FEC Form 1 for the indicated report.</summary>
		/// <param name="intId">Indicate target report's Id</param>
		public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
		{
			// Builds its own table object with flgSelect true. The condition and delete then run
			// there, leaving any table instance the caller holds untouched.
			TrlCore_SqlTable_FEC_Form1 tbl = new TrlCore_SqlTable_FEC_Form1(context, true);
			// AltWhere adds FM1RptId = intId, and SqlDelete runs on the caller's connection. No
			// SqlClear follows because this object goes out of scope when the method returns.
			tbl.AltWhere(tbl.FM1RptId, "=", intId); tbl.SqlDelete(sqlconn);
		}

		/// <summary>Remove rows from FEC Form 1 for the indicated report.</summary>
		/// <param name="intDisclosureReportId">Indicate target report's Id</param>
		public void DeleteRowsForReport(ExtCore_SqlConn sqlconn, int intDisclosureReportId)
		{
			// The instance form puts the condition on this object rather than on a new one, using
			// the same FM1RptId column as the static overload.
			AltWhere(FM1RptId, "=", intDisclosureReportId); 
			// Unlike the static overload, this one calls SqlClear on this table after the delete.
			// If SqlDelete throws, the exception propagates and SqlClear does not run.
			SqlDelete(sqlconn); SqlClear();
		}

		/// <summary>Gets the Type and PropertyInfo variables.</summary>
		[AutoUpdate]
		protected override ValueTuple<System.Reflection.PropertyInfo[],System.Reflection.FieldInfo[]> GetReflectionInfo()
		{ 
			// GetProperties() with no flags returns public properties, both instance and static.
			// The GetFields flags ask for instance fields only, public and non-public. So the
			// protected descriptor fields are included, even while still null, and the const ids,
			// const names and static _StaticData are not. GetType() is the runtime type, so a
			// derived class would get its own members as well.
			return (GetType().GetProperties(), GetType().GetFields(
				System.Reflection.BindingFlags.Instance |
				System.Reflection.BindingFlags.NonPublic | 
				System.Reflection.BindingFlags.Public));
		}

		/// <summary>Register the references to the possible sub-tables that use this table as a parent.</summary>
		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		/// <summary>Select the rows associated with a report.</summary>
		public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
		{ 
			// The condition uses a parameter object, not a literal value, and goes through Where,
			// whereas both delete helpers use AltWhere.
			Where(FM1RptId, "=", sqlparmReportId); 
			// Builds the select only after the condition is added. The method returns the SQL text
			// without executing it.
			SetSqlSelect(); 
			// strSql is read straight after SetSqlSelect, so the caller receives the text that
			// call produced.
			return strSql;
		}

		/// <summary>Sets the table's configuration information for serialization/deserialization</summary>
		public override void SetTableInfo()
		{
			// Registers two application-mode ids each time SetTableInfo runs, before any table
			// name is assigned.
			ApplicationModes.AddIfNeeded(43957);
			ApplicationModes.AddIfNeeded(44182);
			// TableName follows the column-name pattern: "TB" plus TableId padded to six digits,
			// so 19742 gives "TB019742". Keep it in step with TableId below.
			TableName = "TB019742";
			TableId = 19742;
			// ViewName, DisplayName and SymbolicName are three separate strings. DisplayName is
			// the same text used in this class's summaries.
			ViewName = "viewFEC_Form1";
			DisplayName = "FEC Form 1";
			SymbolicName = "FECForm1";
			// Set before SqlInitialize, like every other value here.
			TriggersSupplied = false;
			// SqlInitialize is the last step, after every name and id above has been assigned, so
			// it runs with them in place. Moving it earlier would make it run before TableName and
			// TableId are set.
			SqlInitialize();
		}

		#endregion
	}
}
#pragma warning restore 1591
