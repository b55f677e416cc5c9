/*
 * Describes one database table as seventeen string columns, each with a numeric id and a label,
 * and sets the table's name, id, view, database and application modes. Constructors only forward
 * to the base class. SetTableInfo stores the table metadata and then calls SqlInitialize. Each
 * column descriptor is built lazily on the first read of its property, always with length 255.
 * GetReflectionInfo gives the base class this type's properties and instance fields, including the
 * protected backing fields declared here.
 */
using System.Reflection;

using ExtCore;

namespace TrlCore
{
    [ManualUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_Fec_Candidate : TrlCore_SqlTable
    {
        /// <summary>
        /// Returns base.context typed as TrlCore_Context. SetTableInfo reads context.global through
        /// this property to pick the database.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }
 
        /// <summary>
        /// Every instance returns the same static object, so static table data is held once per
        /// class rather than once per row object.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData;  }
        }
        /// <summary>
        /// Static and readonly, so it is created once when the type initializes and is never
        /// replaced.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Each backing field stays null until its property is first read. The getter then builds
        /// the descriptor and caches it here, so later reads return the same object.
        /// </summary>
        protected ExtCore_DescString _CandidateIdentification;
        protected ExtCore_DescString _CandidateName;
        protected ExtCore_DescString _CandidateStatus;
        protected ExtCore_DescString _CityorTown;
        protected ExtCore_DescString _CurrentDistrict;
        protected ExtCore_DescString _Filler;
        protected ExtCore_DescString _Filler2;
        protected ExtCore_DescString _IncumbNumbChallengNumbOpen_seat;
        protected ExtCore_DescString _PartyDesignationNumb1;
        protected ExtCore_DescString _PartyDesignationNumb3;
        protected ExtCore_DescString _PrincipalCampaignCommId;
        protected ExtCore_DescString _SourceReference;
        protected ExtCore_DescString _State;
        protected ExtCore_DescString _StreetOne;
        protected ExtCore_DescString _StreetTwo;
        protected ExtCore_DescString _YearofElection;
        protected ExtCore_DescString _ZipCode;
 
        /// <summary>
        /// Each id is the first argument to CreateDescString for its column. The seventeen values
        /// are distinct and fill 44674 to 44690 with no gaps. The table id 44673 in SetTableInfo
        /// sits just below that range.
        /// </summary>
        public const int _ID_CandidateIdentification = 44674;
        public const int _ID_CandidateName = 44675;
        public const int _ID_CandidateStatus = 44677;
        public const int _ID_CityorTown = 44680;
        public const int _ID_CurrentDistrict = 44689;
        public const int _ID_Filler = 44685;
        public const int _ID_Filler2 = 44686;
        public const int _ID_IncumbNumbChallengNumbOpen_seat = 44687;
        public const int _ID_PartyDesignationNumb1 = 44676;
        public const int _ID_PartyDesignationNumb3 = 44684;
        public const int _ID_PrincipalCampaignCommId = 44683;
        public const int _ID_SourceReference = 44690;
        public const int _ID_State = 44681;
        public const int _ID_StreetOne = 44678;
        public const int _ID_StreetTwo = 44679;
        public const int _ID_YearofElection = 44688;
        public const int _ID_ZipCode = 44682;
 
        /// <summary>
        /// Each label is passed as the second argument to CreateDescString. Most getters also pass
        /// it as the third argument. Two labels, for PartyDesignationNumb1 and
        /// PrincipalCampaignCommId, are not the same as their property names, so those getters pass
        /// the property name as a literal third argument instead.
        /// </summary>
        public const string _CL_CandidateIdentification = "CandidateIdentification";
        public const string _CL_CandidateName = "CandidateName";
        public const string _CL_CandidateStatus = "CandidateStatus";
        public const string _CL_CityorTown = "CityorTown";
        public const string _CL_CurrentDistrict = "CurrentDistrict";
        public const string _CL_Filler = "Filler";
        public const string _CL_Filler2 = "Filler2";
        public const string _CL_IncumbNumbChallengNumbOpen_seat = "IncumbNumbChallengNumbOpen_seat";
        public const string _CL_PartyDesignationNumb1 = "PartyDesignationNo#1";
        public const string _CL_PartyDesignationNumb3 = "PartyDesignationNumb3";
        public const string _CL_PrincipalCampaignCommId = "PrincipalCampaignComm#I#D#";
        public const string _CL_SourceReference = "SourceReference";
        public const string _CL_State = "State";
        public const string _CL_StreetOne = "StreetOne";
        public const string _CL_StreetTwo = "StreetTwo";
        public const string _CL_YearofElection = "YearofElection";
        public const string _CL_ZipCode = "ZipCode";
 


        /// <summary>
        /// Every column property uses the same lazy pattern. A null check on the backing field
        /// means a new descriptor is made only once per instance, not on each read.
        /// </summary>
        [ColumnDescriptorAttribute]
        public ExtCore_DescString CandidateIdentification
        {
            get
            {
                if (_CandidateIdentification == null)
                {
                    // Arguments are the column id, the label twice, and 255. The same 255 is
                    // passed for every column in this class.
                    _CandidateIdentification = CreateDescString(_ID_CandidateIdentification, _CL_CandidateIdentification, _CL_CandidateIdentification, 255);
                }
                return _CandidateIdentification;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString CandidateName
        {
            get
            {
                if (_CandidateName == null)
                {
                    _CandidateName = CreateDescString(_ID_CandidateName, _CL_CandidateName, _CL_CandidateName, 255);
                }
                return _CandidateName;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString CandidateStatus
        {
            get
            {
                if (_CandidateStatus == null)
                {
                    _CandidateStatus = CreateDescString(_ID_CandidateStatus, _CL_CandidateStatus, _CL_CandidateStatus, 255);
                }
                return _CandidateStatus;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString CityorTown
        {
            get
            {
                if (_CityorTown == null)
                {
                    _CityorTown = CreateDescString(_ID_CityorTown, _CL_CityorTown, _CL_CityorTown, 255);
                }
                return _CityorTown;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString CurrentDistrict
        {
            get
            {
                if (_CurrentDistrict == null)
                {
                    _CurrentDistrict = CreateDescString(_ID_CurrentDistrict, _CL_CurrentDistrict, _CL_CurrentDistrict, 255);
                }
                return _CurrentDistrict;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Filler
        {
            get
            {
                if (_Filler == null)
                {
                    // Filler and Filler2 are built the same way as the named columns, so they get
                    // descriptors with their own ids (44685 and 44686) like any other column.
                    _Filler = CreateDescString(_ID_Filler, _CL_Filler, _CL_Filler, 255);
                }
                return _Filler;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Filler2
        {
            get
            {
                if (_Filler2 == null)
                {
                    _Filler2 = CreateDescString(_ID_Filler2, _CL_Filler2, _CL_Filler2, 255);
                }
                return _Filler2;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString IncumbNumbChallengNumbOpen_seat
        {
            get
            {
                if (_IncumbNumbChallengNumbOpen_seat == null)
                {
                    _IncumbNumbChallengNumbOpen_seat = CreateDescString(_ID_IncumbNumbChallengNumbOpen_seat, _CL_IncumbNumbChallengNumbOpen_seat, _CL_IncumbNumbChallengNumbOpen_seat, 255);
                }
                return _IncumbNumbChallengNumbOpen_seat;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString PartyDesignationNumb1
        {
            get
            {
                if (_PartyDesignationNumb1 == null)
                {
                    // This getter passes the literal "PartyDesignationNumb1" as the third
                    // argument. The label constant "PartyDesignationNo#1" is used only as the
                    // second argument.
                    _PartyDesignationNumb1 = CreateDescString(_ID_PartyDesignationNumb1, _CL_PartyDesignationNumb1, "PartyDesignationNumb1", 255);
                }
                return _PartyDesignationNumb1;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString PartyDesignationNumb3
        {
            get
            {
                if (_PartyDesignationNumb3 == null)
                {
                    _PartyDesignationNumb3 = CreateDescString(_ID_PartyDesignationNumb3, _CL_PartyDesignationNumb3, _CL_PartyDesignationNumb3, 255);
                }
                return _PartyDesignationNumb3;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString PrincipalCampaignCommId
        {
            get
            {
                if (_PrincipalCampaignCommId == null)
                {
                    // This getter passes the literal "PrincipalCampaignCommId" as the third
                    // argument. The label constant "PrincipalCampaignComm#I#D#" is used only as
                    // the second argument.
                    _PrincipalCampaignCommId = CreateDescString(_ID_PrincipalCampaignCommId, _CL_PrincipalCampaignCommId, "PrincipalCampaignCommId", 255);
                }
                return _PrincipalCampaignCommId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString SourceReference
        {
            get
            {
                if (_SourceReference == null)
                {
                    _SourceReference = CreateDescString(_ID_SourceReference, _CL_SourceReference, _CL_SourceReference, 255);
                }
                return _SourceReference;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString State
        {
            get
            {
                if (_State == null)
                {
                    _State = CreateDescString(_ID_State, _CL_State, _CL_State, 255);
                }
                return _State;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString StreetOne
        {
            get
            {
                if (_StreetOne == null)
                {
                    _StreetOne = CreateDescString(_ID_StreetOne, _CL_StreetOne, _CL_StreetOne, 255);
                }
                return _StreetOne;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString StreetTwo
        {
            get
            {
                if (_StreetTwo == null)
                {
                    _StreetTwo = CreateDescString(_ID_StreetTwo, _CL_StreetTwo, _CL_StreetTwo, 255);
                }
                return _StreetTwo;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString YearofElection
        {
            get
            {
                if (_YearofElection == null)
                {
                    _YearofElection = CreateDescString(_ID_YearofElection, _CL_YearofElection, _CL_YearofElection, 255);
                }
                return _YearofElection;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString ZipCode
        {
            get
            {
                if (_ZipCode == null)
                {
                    _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, _CL_ZipCode, 255);
                }
                return _ZipCode;
            }
        }

        /// <summary>
        /// All four constructors pass their arguments to the matching base constructor and add
        /// nothing. They cover each combination of an optional database and an optional flgSelect
        /// flag.
        /// </summary>
        public TrlCore_SqlTable_Fec_Candidate(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_Fec_Candidate(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_Fec_Candidate(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_Fec_Candidate(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
 
        /// <summary>
        /// Left empty, so no descriptors are created up front. Each column's descriptor exists only
        /// after its property has been read.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        /// <summary>
        /// Uses GetType(), so a derived type's members are returned, not only this class's.
        /// GetProperties with no flags yields the public properties. The field lookup includes
        /// public and non-public instance fields, which covers the protected backing fields. Static
        /// fields such as _StaticData are left out because BindingFlags.Static is not given.
        /// </summary>
        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        public override void SetTableInfo()
        {
            // A schema-qualified name; the part before the dot is the schema.
            TableName = "alroloruser.candidates";
            ExternalTable = true;
            // The table id is one below the first column id, 44674.
            TableId = 44673;
            ViewName = "viewFederalCandidateSourcer";
            DisplayName = "Federal Candidate(s) (SOURCE)";
            // Overwrites whatever sqldatabase held before, including a database given to a
            // constructor. The value comes from the shared global object on the context.
            sqldatabase = context.global.sqldatabaseUSACommonResources;
            // Registers the table under two application mode ids, one call to AddIfNeeded for
            // each.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            // Called last, after the table name, id, view, display name, database and modes are
            // all assigned, so initialization sees the final values.
            SqlInitialize();
        }
    }
}
