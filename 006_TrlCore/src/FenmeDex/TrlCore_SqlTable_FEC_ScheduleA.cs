using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// The class is not declared partial, so every member of this table appears in this file.
    /// </summary>
    [ExtCore.AutoUpdate]
    [ExtCore.SqlTable]
    public class TrlCore_SqlTable_FEC_ScheduleA : TrlCore_SqlTable
    {
        /// <summary>
        /// This hides the inherited context so callers get it typed as TrlCore_Context. It has no
        /// setter, so the context can only come in through the constructors below.
        /// </summary>
        public new TrlCore_Context context
            { get => base.context; }
        /// <summary>
        /// StaticData is held in a static field, so every instance of this table shares one object.
        /// Anything stored in it applies to all instances, not just this one.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected ExtCore_DescDecimal _Amount ;
        /// <summary>
        /// Each descriptor property builds its descriptor on first read and keeps it in the backing
        /// field. Every later read returns that same instance. Each call passes the matching _ID_
        /// and _CL_ constant and the property name, so a new column must add both constants as well
        /// as the property.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescDecimal Amount
        { get
            {
                if (_Amount == null)
                    _Amount = CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount");
                return _Amount;
            }
        }
        protected ExtCore_DescDecimal _AggregateAmount ;
        [ColumnDescriptor] public ExtCore_DescDecimal AggregateAmount
        { get
            {
                if (_AggregateAmount == null)
                    _AggregateAmount = CreateDescDecimal(_ID_AggregateAmount, _CL_AggregateAmount, "AggregateAmount");
                return _AggregateAmount;
            }
        }
        protected ExtCore_DescInteger _SADerivationContributionId ;
        /// <summary>
        /// This is marked VirtualColumnDescriptor rather than ColumnDescriptor. It is brought into
        /// a select only through SelectAdditionalColumns.
        /// </summary>
        [VirtualColumnDescriptor] public ExtCore_DescInteger SADerivationContributionId
        { get
            {
                if (_SADerivationContributionId == null)
                {
                    _SADerivationContributionId = CreateDescInteger(_ID_SADerivationContributionId, _CL_SADerivationContributionId, "SADerivationContributionId");
                    // Derivation is set only when the descriptor is first created. Code that
                    // changes it later changes it for every later read of this property on this
                    // instance.
                    _SADerivationContributionId.Derivation = "0";
                }
                return _SADerivationContributionId;
            }
        }
        protected ExtCore_DescInteger _SADerivationVoterId ;
        [VirtualColumnDescriptor] public ExtCore_DescInteger SADerivationVoterId
        { get
            {
                if (_SADerivationVoterId == null)
                {
                    _SADerivationVoterId = CreateDescInteger(_ID_SADerivationVoterId, _CL_SADerivationVoterId, "SADerivationVoterId");
                    // Like SADerivationContributionId, its Derivation is fixed to "0" once, when
                    // the descriptor is first created.
                    _SADerivationVoterId.Derivation = "0";
                }
                return _SADerivationVoterId;
            }
        }
        protected ExtCore_DescInteger _SAIdentity ;
        /// <summary>
        /// SAIdentity is the identity key and is built with CreateDescInteger_Identity, not
        /// CreateDescInteger. It is the second sort column in SelectRowsForReport.
        /// </summary>
        [ExtCore.IdentityKey][ColumnDescriptor] public ExtCore_DescInteger SAIdentity
        { get
            {
                if (_SAIdentity == null)
                    _SAIdentity = CreateDescInteger_Identity(_ID_SAIdentity, _CL_SAIdentity, "SAIdentity");
                return _SAIdentity;
            }
        }
        protected ExtCore_DescInteger _SARptId ;
        [ColumnDescriptor] public ExtCore_DescInteger SARptId
        { get
            {
                if (_SARptId == null)
                    descintegerOwnerKey = _SARptId = CreateDescInteger(_ID_SARptId, _CL_SARptId, "SARptId");
                return _SARptId;
            }
        }
        protected ExtCore_DescInteger _ContributionDate ;
        /// <summary>
        /// The contribution date is held as an integer, not a date type.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescInteger ContributionDate
        { get
            {
                if (_ContributionDate == null)
                    _ContributionDate = CreateDescInteger(_ID_ContributionDate, _CL_ContributionDate, "ContributionDate");
                return _ContributionDate;
            }
        }
        protected ExtCore_DescInteger _CandidateOfficeDistrict ;
        [ColumnDescriptor] public ExtCore_DescInteger CandidateOfficeDistrict
        { get
            {
                if (_CandidateOfficeDistrict == null)
                    _CandidateOfficeDistrict = CreateDescInteger(_ID_CandidateOfficeDistrict, _CL_CandidateOfficeDistrict, "CandidateOfficeDistrict");
                return _CandidateOfficeDistrict;
            }
        }
        protected ExtCore_DescString _TemporaryAddition ;
        [ColumnDescriptor] public ExtCore_DescString TemporaryAddition
        { get
            {
                // This property does not have its own constants. It uses the ID 18805 and column
                // CL018805 named for v8_0_SA_Unused_v6_1_SA_SA_004. Those two constants are live
                // and must not be treated like the four retired fields below.
                if (_TemporaryAddition == null)
                    _TemporaryAddition = CreateDescString(_ID_v8_0_SA_Unused_v6_1_SA_SA_004, _CL_v8_0_SA_Unused_v6_1_SA_SA_004, "TemporaryAddition", 255);
                return _TemporaryAddition;
            }
        }
        protected ExtCore_DescString _FormType ;
        [ColumnDescriptor] public ExtCore_DescString FormType
        { get
            {
                if (_FormType == null)
                    _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 8);
                return _FormType;
            }
        }
        protected ExtCore_DescString _FecNumber ;
        [ColumnDescriptor] public ExtCore_DescString FecNumber
        { get
            {
                if (_FecNumber == null)
                    _FecNumber = CreateDescString(_ID_FecNumber, _CL_FecNumber, "FecNumber", 9);
                return _FecNumber;
            }
        }
        protected ExtCore_DescString _TransactionId ;
        [ColumnDescriptor] public ExtCore_DescString TransactionId
        { get
            {
                if (_TransactionId == null)
                    _TransactionId = CreateDescString(_ID_TransactionId, _CL_TransactionId, "TransactionId", 20);
                return _TransactionId;
            }
        }
        protected ExtCore_DescString _BackReferenceTransactionId ;
        [ColumnDescriptor] public ExtCore_DescString BackReferenceTransactionId
        { get
            {
                if (_BackReferenceTransactionId == null)
                    _BackReferenceTransactionId = CreateDescString(_ID_BackReferenceTransactionId, _CL_BackReferenceTransactionId, "BackReferenceTransactionId", 20);
                return _BackReferenceTransactionId;
            }
        }
        protected ExtCore_DescString _BackReferenceScheduleName ;
        [ColumnDescriptor] public ExtCore_DescString BackReferenceScheduleName
        { get
            {
                if (_BackReferenceScheduleName == null)
                    _BackReferenceScheduleName = CreateDescString(_ID_BackReferenceScheduleName, _CL_BackReferenceScheduleName, "BackReferenceScheduleName", 8);
                return _BackReferenceScheduleName;
            }
        }
        protected ExtCore_DescString _EntityType ;
        [ColumnDescriptor] public ExtCore_DescString EntityType
        { get
            {
                if (_EntityType == null)
                    _EntityType = CreateDescString(_ID_EntityType, _CL_EntityType, "EntityType", 3);
                return _EntityType;
            }
        }
        protected ExtCore_DescString _OrganizationName ;
        [ColumnDescriptor] public ExtCore_DescString OrganizationName
        { get
            {
                if (_OrganizationName == null)
                    _OrganizationName = CreateDescString(_ID_OrganizationName, _CL_OrganizationName, "OrganizationName", 200);
                return _OrganizationName;
            }
        }
        protected ExtCore_DescString _LastName ;
        [ColumnDescriptor] public ExtCore_DescString LastName
        { get
            {
                if (_LastName == null)
                    _LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 30);
                return _LastName;
            }
        }
        protected ExtCore_DescString _FirstName ;
        [ColumnDescriptor] public ExtCore_DescString FirstName
        { get
            {
                if (_FirstName == null)
                    _FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 20);
                return _FirstName;
            }
        }
        protected ExtCore_DescString _MiddleName ;
        [ColumnDescriptor] public ExtCore_DescString MiddleName
        { get
            {
                if (_MiddleName == null)
                    _MiddleName = CreateDescString(_ID_MiddleName, _CL_MiddleName, "MiddleName", 20);
                return _MiddleName;
            }
        }
        protected ExtCore_DescString _Title ;
        [ColumnDescriptor] public ExtCore_DescString Title
        { get
            {
                if (_Title == null)
                    _Title = CreateDescString(_ID_Title, _CL_Title, "Title", 10);
                return _Title;
            }
        }
        protected ExtCore_DescString _Suffix ;
        [ColumnDescriptor] public ExtCore_DescString Suffix
        { get
            {
                if (_Suffix == null)
                    _Suffix = CreateDescString(_ID_Suffix, _CL_Suffix, "Suffix", 10);
                return _Suffix;
            }
        }
        protected ExtCore_DescString _Street ;
        [ColumnDescriptor] public ExtCore_DescString Street
        { get
            {
                if (_Street == null)
                    _Street = CreateDescString(_ID_Street, _CL_Street, "Street", 34);
                return _Street;
            }
        }
        protected ExtCore_DescString _Street2 ;
        [ColumnDescriptor] public ExtCore_DescString Street2
        { get
            {
                if (_Street2 == null)
                    _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 34);
                return _Street2;
            }
        }
        protected ExtCore_DescString _City ;
        [ColumnDescriptor] public ExtCore_DescString City
        { get
            {
                if (_City == null)
                    _City = CreateDescString(_ID_City, _CL_City, "City", 30);
                return _City;
            }
        }
        protected ExtCore_DescString _State ;
        [ColumnDescriptor] public ExtCore_DescString State
        { get
            {
                if (_State == null)
                    _State = CreateDescString(_ID_State, _CL_State, "State", 2);
                return _State;
            }
        }
        protected ExtCore_DescString _ZipCode ;
        [ColumnDescriptor] public ExtCore_DescString ZipCode
        { get
            {
                if (_ZipCode == null)
                    _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 9);
                return _ZipCode;
            }
        }
        protected ExtCore_DescString _ElectionCode ;
        [ColumnDescriptor] public ExtCore_DescString ElectionCode
        { get
            {
                if (_ElectionCode == null)
                    _ElectionCode = CreateDescString(_ID_ElectionCode, _CL_ElectionCode, "ElectionCode", 5);
                return _ElectionCode;
            }
        }
        protected ExtCore_DescString _ElectionName ;
        [ColumnDescriptor] public ExtCore_DescString ElectionName
        { get
            {
                if (_ElectionName == null)
                    _ElectionName = CreateDescString(_ID_ElectionName, _CL_ElectionName, "ElectionName", 20);
                return _ElectionName;
            }
        }
        protected ExtCore_DescString _TransactionDescription ;
        [ColumnDescriptor] public ExtCore_DescString TransactionDescription
        { get
            {
                if (_TransactionDescription == null)
                    _TransactionDescription = CreateDescString(_ID_TransactionDescription, _CL_TransactionDescription, "TransactionDescription", 100);
                return _TransactionDescription;
            }
        }
        protected ExtCore_DescString _Employer ;
        [ColumnDescriptor] public ExtCore_DescString Employer
        { get
            {
                if (_Employer == null)
                    _Employer = CreateDescString(_ID_Employer, _CL_Employer, "Employer", 38);
                return _Employer;
            }
        }
        protected ExtCore_DescString _Occupation ;
        [ColumnDescriptor] public ExtCore_DescString Occupation
        { get
            {
                if (_Occupation == null)
                    _Occupation = CreateDescString(_ID_Occupation, _CL_Occupation, "Occupation", 38);
                return _Occupation;
            }
        }
        protected ExtCore_DescString _CandidateCommitteeFilerId ;
        [ColumnDescriptor] public ExtCore_DescString CandidateCommitteeFilerId
        { get
            {
                if (_CandidateCommitteeFilerId == null)
                    _CandidateCommitteeFilerId = CreateDescString(_ID_CandidateCommitteeFilerId, _CL_CandidateCommitteeFilerId, "CandidateCommitteeFilerId", 9);
                return _CandidateCommitteeFilerId;
            }
        }
        protected ExtCore_DescString _CandidateCommitteeName ;
        [ColumnDescriptor] public ExtCore_DescString CandidateCommitteeName
        { get
            {
                if (_CandidateCommitteeName == null)
                    _CandidateCommitteeName = CreateDescString(_ID_CandidateCommitteeName, _CL_CandidateCommitteeName, "CandidateCommitteeName", 200);
                return _CandidateCommitteeName;
            }
        }
        protected ExtCore_DescString _CandidateFilerId ;
        [ColumnDescriptor] public ExtCore_DescString CandidateFilerId
        { get
            {
                if (_CandidateFilerId == null)
                    _CandidateFilerId = CreateDescString(_ID_CandidateFilerId, _CL_CandidateFilerId, "CandidateFilerId", 9);
                return _CandidateFilerId;
            }
        }
        protected ExtCore_DescString _CandidateLastName ;
        [ColumnDescriptor] public ExtCore_DescString CandidateLastName
        { get
            {
                if (_CandidateLastName == null)
                    _CandidateLastName = CreateDescString(_ID_CandidateLastName, _CL_CandidateLastName, "CandidateLastName", 30);
                return _CandidateLastName;
            }
        }
        protected ExtCore_DescString _CandidateFirstName ;
        [ColumnDescriptor] public ExtCore_DescString CandidateFirstName
        { get
            {
                if (_CandidateFirstName == null)
                    _CandidateFirstName = CreateDescString(_ID_CandidateFirstName, _CL_CandidateFirstName, "CandidateFirstName", 20);
                return _CandidateFirstName;
            }
        }
        protected ExtCore_DescString _CandidateMiddleName ;
        [ColumnDescriptor] public ExtCore_DescString CandidateMiddleName
        { get
            {
                if (_CandidateMiddleName == null)
                    _CandidateMiddleName = CreateDescString(_ID_CandidateMiddleName, _CL_CandidateMiddleName, "CandidateMiddleName", 20);
                return _CandidateMiddleName;
            }
        }
        protected ExtCore_DescString _CandidateTitle ;
        [ColumnDescriptor] public ExtCore_DescString CandidateTitle
        { get
            {
                if (_CandidateTitle == null)
                    _CandidateTitle = CreateDescString(_ID_CandidateTitle, _CL_CandidateTitle, "CandidateTitle", 10);
                return _CandidateTitle;
            }
        }
        protected ExtCore_DescString _CandidateSuffix ;
        [ColumnDescriptor] public ExtCore_DescString CandidateSuffix
        { get
            {
                if (_CandidateSuffix == null)
                    _CandidateSuffix = CreateDescString(_ID_CandidateSuffix, _CL_CandidateSuffix, "CandidateSuffix", 10);
                return _CandidateSuffix;
            }
        }
        protected ExtCore_DescString _CandidateOffice ;
        [ColumnDescriptor] public ExtCore_DescString CandidateOffice
        { get
            {
                if (_CandidateOffice == null)
                    _CandidateOffice = CreateDescString(_ID_CandidateOffice, _CL_CandidateOffice, "CandidateOffice", 1);
                return _CandidateOffice;
            }
        }
        protected ExtCore_DescString _CandidateOfficeState ;
        [ColumnDescriptor] public ExtCore_DescString CandidateOfficeState
        { get
            {
                if (_CandidateOfficeState == null)
                    _CandidateOfficeState = CreateDescString(_ID_CandidateOfficeState, _CL_CandidateOfficeState, "CandidateOfficeState", 2);
                return _CandidateOfficeState;
            }
        }
        protected ExtCore_DescString _ConduitName ;
        [ColumnDescriptor] public ExtCore_DescString ConduitName
        { get
            {
                if (_ConduitName == null)
                    _ConduitName = CreateDescString(_ID_ConduitName, _CL_ConduitName, "ConduitName", 200);
                return _ConduitName;
            }
        }
        protected ExtCore_DescString _ConduitStreet ;
        [ColumnDescriptor] public ExtCore_DescString ConduitStreet
        { get
            {
                if (_ConduitStreet == null)
                    _ConduitStreet = CreateDescString(_ID_ConduitStreet, _CL_ConduitStreet, "ConduitStreet", 34);
                return _ConduitStreet;
            }
        }
        protected ExtCore_DescString _ConduitStreet2 ;
        [ColumnDescriptor] public ExtCore_DescString ConduitStreet2
        { get
            {
                if (_ConduitStreet2 == null)
                    _ConduitStreet2 = CreateDescString(_ID_ConduitStreet2, _CL_ConduitStreet2, "ConduitStreet2", 34);
                return _ConduitStreet2;
            }
        }
        protected ExtCore_DescString _ConduitCity ;
        [ColumnDescriptor] public ExtCore_DescString ConduitCity
        { get
            {
                if (_ConduitCity == null)
                    _ConduitCity = CreateDescString(_ID_ConduitCity, _CL_ConduitCity, "ConduitCity", 30);
                return _ConduitCity;
            }
        }
        protected ExtCore_DescString _ConduitState ;
        [ColumnDescriptor] public ExtCore_DescString ConduitState
        { get
            {
                if (_ConduitState == null)
                    _ConduitState = CreateDescString(_ID_ConduitState, _CL_ConduitState, "ConduitState", 2);
                return _ConduitState;
            }
        }
        protected ExtCore_DescString _ConduitZipCode ;
        [ColumnDescriptor] public ExtCore_DescString ConduitZipCode
        { get
            {
                if (_ConduitZipCode == null)
                    _ConduitZipCode = CreateDescString(_ID_ConduitZipCode, _CL_ConduitZipCode, "ConduitZipCode", 9);
                return _ConduitZipCode;
            }
        }
        protected ExtCore_DescString _MemoCode ;
        [ColumnDescriptor] public ExtCore_DescString MemoCode
        { get
            {
                if (_MemoCode == null)
                    _MemoCode = CreateDescString(_ID_MemoCode, _CL_MemoCode, "MemoCode", 1);
                return _MemoCode;
            }
        }
        protected ExtCore_DescString _MemoText ;
        [ColumnDescriptor] public ExtCore_DescString MemoText
        { get
            {
                if (_MemoText == null)
                    _MemoText = CreateDescString(_ID_MemoText, _CL_MemoText, "MemoText", 100);
                return _MemoText;
            }
        }
        protected ExtCore_DescString _ReferenceToSIorSLSystemCode ;
        [ColumnDescriptor] public ExtCore_DescString ReferenceToSIorSLSystemCode
        { get
            {
                if (_ReferenceToSIorSLSystemCode == null)
                    _ReferenceToSIorSLSystemCode = CreateDescString(_ID_ReferenceToSIorSLSystemCode, _CL_ReferenceToSIorSLSystemCode, "ReferenceToSIorSLSystemCode", 9);
                return _ReferenceToSIorSLSystemCode;
            }
        }
        /// <summary>
        /// These retired columns keep their ID and column name only in the attribute. The fields
        /// are private readonly and are never assigned, so they stay null. GetReflectionInfo asks
        /// for non-public instance fields, so they are among the fields it returns.
        /// </summary>
        [RetiredColumnDescriptorAttribute(18822, "CL018822")]
        private readonly ExtCore_DescString v8_0_SA_Unused_v6_1_SA_SA_021;
        [RetiredColumnDescriptorAttribute(18834, "CL018834")]
        private readonly ExtCore_DescString v8_0_SA_Unused_v6_1_SA_SA_033;
        [RetiredColumnDescriptorAttribute(18818, "CL018818")]
        private readonly ExtCore_DescString v8_0_SA_Unused_v6_4_SA_023;
        [RetiredColumnDescriptorAttribute(18839, "CL018839")]
        private readonly ExtCore_DescString v8_0_SA_Unused_v6_4_unused;
 
        /// <summary>
        /// Each column name is "CL" followed by the ID padded with zeros to six digits. For
        /// example, ID 9947 gives "CL009947" and ID 48205 gives "CL048205". An ID and its _CL_
        /// constant must change together.
        /// </summary>
        public const int _ID_SADerivationContributionId = 48205;
        public const int _ID_SADerivationVoterId = 48204;
        public const int _ID_SAIdentity = 18842;
        public const int _ID_SARptId = 18840;
        public const int _ID_FormType = 18802;
        public const int _ID_FecNumber = 18803;
        public const int _ID_TransactionId = 18835;
        public const int _ID_BackReferenceTransactionId = 18836;
        public const int _ID_BackReferenceScheduleName = 18837;
        public const int _ID_EntityType = 18804;
        public const int _ID_OrganizationName = 9947;
        public const int _ID_LastName = 9946;
        public const int _ID_FirstName = 6763;
        public const int _ID_MiddleName = 6762;
        public const int _ID_Title = 11112;
        public const int _ID_Suffix = 10646;
        public const int _ID_Street = 18806;
        public const int _ID_Street2 = 18807;
        public const int _ID_City = 18808;
        public const int _ID_State = 18809;
        public const int _ID_ZipCode = 18810;
        public const int _ID_ElectionCode = 18811;
        public const int _ID_ElectionName = 18812;
        public const int _ID_ContributionDate = 18816;
        public const int _ID_Amount = 18817;
        public const int _ID_AggregateAmount = 18815;
        public const int _ID_TransactionDescription = 18819;
        public const int _ID_Employer = 18813;
        public const int _ID_Occupation = 18814;
        public const int _ID_CandidateCommitteeFilerId = 18820;
        public const int _ID_CandidateCommitteeName = 5780;
        public const int _ID_CandidateFilerId = 18821;
        public const int _ID_CandidateLastName = 44461;
        public const int _ID_CandidateFirstName = 44462;
        public const int _ID_CandidateMiddleName = 44463;
        public const int _ID_CandidateTitle = 44464;
        public const int _ID_CandidateSuffix = 44465;
        public const int _ID_CandidateOffice = 18823;
        public const int _ID_CandidateOfficeState = 18824;
        public const int _ID_CandidateOfficeDistrict = 18825;
        public const int _ID_ConduitName = 18826;
        public const int _ID_ConduitStreet = 18827;
        public const int _ID_ConduitStreet2 = 18828;
        public const int _ID_ConduitCity = 18829;
        public const int _ID_ConduitState = 18830;
        public const int _ID_ConduitZipCode = 18831;
        public const int _ID_MemoCode = 18832;
        public const int _ID_MemoText = 18833;
        public const int _ID_ReferenceToSIorSLSystemCode = 18838;
        /// <summary>
        /// These five constants belong to the v8_0_SA_Unused fields. The first (18805) is still
        /// used by TemporaryAddition. The other four match the RetiredColumnDescriptor attributes
        /// above.
        /// </summary>
        public const int _ID_v8_0_SA_Unused_v6_1_SA_SA_004 = 18805;
        public const int _ID_v8_0_SA_Unused_v6_1_SA_SA_021 = 18822;
        public const int _ID_v8_0_SA_Unused_v6_1_SA_SA_033 = 18834;
        public const int _ID_v8_0_SA_Unused_v6_4_SA_023 = 18818;
        public const int _ID_v8_0_SA_Unused_v6_4_unused = 18839;
        public const string _CL_SADerivationContributionId = "CL048205";
        public const string _CL_SADerivationVoterId = "CL048204";
        public const string _CL_SAIdentity = "CL018842";
        public const string _CL_SARptId = "CL018840";
        public const string _CL_FormType = "CL018802";
        public const string _CL_FecNumber = "CL018803";
        public const string _CL_TransactionId = "CL018835";
        public const string _CL_BackReferenceTransactionId = "CL018836";
        public const string _CL_BackReferenceScheduleName = "CL018837";
        public const string _CL_EntityType = "CL018804";
        public const string _CL_OrganizationName = "CL009947";
        public const string _CL_LastName = "CL009946";
        public const string _CL_FirstName = "CL006763";
        public const string _CL_MiddleName = "CL006762";
        public const string _CL_Title = "CL011112";
        public const string _CL_Suffix = "CL010646";
        public const string _CL_Street = "CL018806";
        public const string _CL_Street2 = "CL018807";
        public const string _CL_City = "CL018808";
        public const string _CL_State = "CL018809";
        public const string _CL_ZipCode = "CL018810";
        public const string _CL_ElectionCode = "CL018811";
        public const string _CL_ElectionName = "CL018812";
        public const string _CL_ContributionDate = "CL018816";
        public const string _CL_Amount = "CL018817";
        public const string _CL_AggregateAmount = "CL018815";
        public const string _CL_TransactionDescription = "CL018819";
        public const string _CL_Employer = "CL018813";
        public const string _CL_Occupation = "CL018814";
        public const string _CL_CandidateCommitteeFilerId = "CL018820";
        public const string _CL_CandidateCommitteeName = "CL005780";
        public const string _CL_CandidateFilerId = "CL018821";
        public const string _CL_CandidateLastName = "CL044461";
        public const string _CL_CandidateFirstName = "CL044462";
        public const string _CL_CandidateMiddleName = "CL044463";
        public const string _CL_CandidateTitle = "CL044464";
        public const string _CL_CandidateSuffix = "CL044465";
        public const string _CL_CandidateOffice = "CL018823";
        public const string _CL_CandidateOfficeState = "CL018824";
        public const string _CL_CandidateOfficeDistrict = "CL018825";
        public const string _CL_ConduitName = "CL018826";
        public const string _CL_ConduitStreet = "CL018827";
        public const string _CL_ConduitStreet2 = "CL018828";
        public const string _CL_ConduitCity = "CL018829";
        public const string _CL_ConduitState = "CL018830";
        public const string _CL_ConduitZipCode = "CL018831";
        public const string _CL_MemoCode = "CL018832";
        public const string _CL_MemoText = "CL018833";
        public const string _CL_ReferenceToSIorSLSystemCode = "CL018838";
        public const string _CL_v8_0_SA_Unused_v6_1_SA_SA_004 = "CL018805";
        public const string _CL_v8_0_SA_Unused_v6_1_SA_SA_021 = "CL018822";
        public const string _CL_v8_0_SA_Unused_v6_1_SA_SA_033 = "CL018834";
        public const string _CL_v8_0_SA_Unused_v6_4_SA_023 = "CL018818";
        public const string _CL_v8_0_SA_Unused_v6_4_unused = "CL018839";

        /// <summary>
        /// All four constructors only pass their arguments to the base class.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleA(TrlCore_Context context)
            : base(context)
        {
        }
        public TrlCore_SqlTable_FEC_ScheduleA(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_FEC_ScheduleA(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }
        public TrlCore_SqlTable_FEC_ScheduleA(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Reading SARptId here also sets descintegerOwnerKey if it was not set yet.
        /// </summary>
        public override void DefineConstraints()
        {
            // This ties SARptId to column CL010770 of table TB010713.
            DefineConstraint_Foreign(SARptId, "TB010713", "CL010770");
        }

        /// <summary>
        /// This deletes every row whose SARptId equals intId, using the caller's connection. A new
        /// table object holds the filter, so it never changes the where clause of any other
        /// instance.
        /// </summary>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            TrlCore_SqlTable_FEC_ScheduleA s = new TrlCore_SqlTable_FEC_ScheduleA(context);
            // If no row has this report ID, the filter matches nothing.
            s.AltWhere(s.SARptId, "=", intId);
            s.SqlDelete(sqlconn);
        }

        [ExtCore.AutoUpdate()]
        protected override
        (System.Reflection.PropertyInfo[],
        System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties returns public properties only. The field lookup omits
            // BindingFlags.Static, so _StaticData and all the _ID_ and _CL_ constants are left
            // out. Only instance fields, public or not, are returned, which includes the backing
            // fields and the retired fields.
            return
            (
                GetType().GetProperties(),
                GetType().GetFields(
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Public)
            );
        }

        [ExtCore.AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }

        public override void SelectAdditionalColumns()
        {
            // This adds Include and the two virtual SADerivation columns, which are not
            // ColumnDescriptor members.
            this.SelectColumn(Include);
            this.SelectColumn(SADerivationContributionId);
            this.SelectColumn(SADerivationVoterId);
        }

        public string SelectRowsForReport(int intId)
        {
            // CL018840 is the column of SARptId and must stay equal to _CL_SARptId. The ID is an
            // int, so ToString yields only an optional minus sign and digits. For example, intId
            // 42 gives "CL018840=42".
            strWhere = "CL018840=" + intId.ToString();
            // The sort is on FormType (CL018802) and then SAIdentity (CL018842), so a report's
            // rows come grouped by form type in identity order. This string repeats those column
            // names instead of using the constants, so both overloads must be changed together.
            strOrder = "CL018802,CL018842";
            SetSqlSelect();
            return strSql;
        }

        /// <summary>
        /// This overload filters through Where with a SqlParm on SARptId instead of writing
        /// strWhere, and it sorts the same way as the int overload. Both build the statement with
        /// SetSqlSelect and return strSql.
        /// </summary>
        public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
        {
            this.Where(SARptId, "=", sqlparmReportId);
            strOrder = "CL018802,CL018842";
            SetSqlSelect();
            return strSql;
        }

        /// <summary>
        /// The table name is "TB" followed by TableId padded to six digits, so 18801 gives
        /// "TB018801". If TableId changes, TableName must follow.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB018801";
            TableId = 18801;
            ViewName = "viewFEC_ScheduleA";
            DisplayName = "FEC Schedule A";
            SymbolicName = "FECScheduleA";
            TriggersSupplied = false;
            // AddIfNeeded adds a mode only if it is not already listed, so repeated calls to
            // SetTableInfo do not duplicate these two entries.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            // SqlInitialize is called after every property above is assigned, so any of them it
            // reads already holds the value set here.
            SqlInitialize();
        }
    }
}
