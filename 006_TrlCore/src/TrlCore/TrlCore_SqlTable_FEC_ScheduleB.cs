/*
 * Describes one SQL table to the ExtCore table layer: numeric column ids, their matching "CL"
 * column-name strings, and a typed descriptor object for each live column. Descriptors are built
 * on first property access and cached per instance, while _StaticData is one object shared by
 * every instance. SetTableInfo supplies the table's names and modes, then calls SqlInitialize.
 * DefineConstraints ties SB_RptId to another table, and the report helpers use SB_RptId as the
 * only row filter. Select helpers write into the inherited strWhere or Where state, call
 * SetSqlSelect, and return the resulting strSql text rather than running it.
 */
using ExtCore;
using System.Collections.Generic;

namespace TrlCore;

/// <summary>
/// Instances hold the per-instance cached column descriptors and query state, while table-wide data
/// lives in the static _StaticData below.
/// </summary>
[AutoUpdateAttribute]
[ExtCore.SqlTableAttribute]
public  class TrlCore_SqlTable_FEC_ScheduleB : TrlCore_SqlTable
{
    /// <summary>
    /// Static and readonly, so all instances of this table class, whichever constructor built them,
    /// share this single ExtCore_SqlTableStaticData object.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// Hides the inherited context with a typed view; because it uses "as", it yields null rather
    /// than throwing when the base context is not a TrlCore_Context.
    /// </summary>
    public TrlCore_Context context => base.context as TrlCore_Context;
    /// <summary>
    /// Hands the base class the shared static object from _StaticData, never a per-instance copy.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData => _StaticData;

    #region Constructor(s)

    /// <summary>
    /// All four constructors only forward their arguments to the matching base constructor and add
    /// no setup of their own; the overloads differ only in whether a database and a flgSelect flag
    /// are passed.
    /// </summary>
    public TrlCore_SqlTable_FEC_ScheduleB(TrlCore_Context context) : base(context)
    {
    }
    public TrlCore_SqlTable_FEC_ScheduleB(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
    {
    }
    /// <summary>
    /// This overload and the next take an explicit ExtCore_SqlDatabase, which is forwarded
    /// unchanged to the base.
    /// </summary>
    public TrlCore_SqlTable_FEC_ScheduleB(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
    {
    }
    public TrlCore_SqlTable_FEC_ScheduleB(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
    {
    }

    #endregion

    #region Entry Columns

    // List the Entry Columns in table order
    // Specify column name constants individually as we want to declare the columns
    // to be identity key columns which also requires explicit column names.
    public const int _ID_SB_Identity = 18998;
    /// <summary>
    /// SB_RptId is the report key column; DefineConstraints, DeleteRowsForReport and both
    /// SelectRowsForReport overloads filter on it.
    /// </summary>
    public const int _ID_SB_RptId = 18999;

    /// <summary>
    /// Each _ID value pairs with a _CL string made of "CL" plus the id zero-padded to six digits,
    /// for example 18961 gives "CL018961"; a change to one must be matched in the other.
    /// </summary>
    public const int _ID_FormType = 18961;
    public const int _ID_FecCommitteeId = 18962;
    public const int _ID_TranId = 18991;
    public const int _ID_BackRefTranId = 18992;
    public const int _ID_BackRefScheduleName = 18993;
    public const int _ID_EntityType = 18963;
    /// <summary>
    /// These ids sit outside the 189xx run used by most columns, yet their names follow the same
    /// padding rule: 10647 becomes "CL010647".
    /// </summary>
    public const int _ID_PayeeCompanyName = 10647;
    public const int _ID_PayeeLastName = 10644;
    public const int _ID_PayeeFirstName = 10650;
    public const int _ID_PayeeMiddleName = 10648;
    public const int _ID_PayeePrefix = 10703;
    public const int _ID_PayeeSuffix = 10649;
    public const int _ID_PayeeStreet = 18965;
    public const int _ID_PayeeStreet2 = 18966;
    public const int _ID_PayeeCity = 18967;
    public const int _ID_PayeeState = 18968;
    public const int _ID_PayeeZipCode = 18969;
    public const int _ID_ElectionCode = 18972;
    /// <summary>
    /// The identifier is spelled _ID_ElectonOtherDescription; the ElectionOtherDescription getter
    /// pairs it with _CL_ElectionOtherDescription, and both carry 18973.
    /// </summary>
    public const int _ID_ElectonOtherDescription = 18973;
    public const int _ID_ExpenditureDate = 18974;
    public const int _ID_ExpenditureAmount = 18975;
    /// <summary>
    /// A four-digit id still pads to six digits, so 8576 becomes "CL008576".
    /// </summary>
    public const int _ID_SemiAnnualRefundedBundledAmount = 8576;
    public const int _ID_ExpenditurePurpose = 18971;
    public const int _ID_CategoryCode = 18996;
    public const int _ID_BeneficiaryCommitteeFecId = 18976;
    /// <summary>
    /// 5773 pads to "CL005773", following the same rule.
    /// </summary>
    public const int _ID_BeneficiaryCommitteeName = 5773;
    public const int _ID_BeneficiaryCandidateFecId = 18977;
    /// <summary>
    /// The beneficiary candidate name columns use ids in the 444xx range, for example 44505 becomes
    /// "CL044505".
    /// </summary>
    public const int _ID_BeneficiaryCandidateLastName = 44505;
    public const int _ID_BeneficiaryCandidateFirstName = 44495;
    public const int _ID_BeneficiaryCandidateMiddleName = 44496;
    public const int _ID_BeneficiaryCandidatePrefix = 44497;
    public const int _ID_BeneficiaryCandidateSuffix = 44498;
    public const int _ID_BeneficiaryCandidateOffice = 18979;
    public const int _ID_BeneficiaryCandidateState = 18980;
    public const int _ID_BeneficiaryCandidateDistrict = 18981;
    public const int _ID_ConduitName = 18982;
    public const int _ID_ConduitStreet = 18983;
    public const int _ID_ConduitStreet2 = 18984;
    public const int _ID_ConduitCity = 18985;
    public const int _ID_ConduitState = 18986;
    public const int _ID_ConduitZipCode = 18987;
    public const int _ID_MemoCode = 18988;
    public const int _ID_MemoText = 18989;
    public const int _ID_ReferenceToSIorSLSystemCode = 18994;

    /// <summary>
    /// Retired column ids: each is named in a RetiredColumnDescriptorAttribute on a private field
    /// below, together with its matching _CL constant, and has no public property.
    /// </summary>
    public const int _ID_v8_0_SB_Unusedv6_4_SB_023 = 18970;         //  v8.0 Unused - formely used for v6.0 implementation v6.4 column 023 
    public const int _ID_v8_0_SB_Unusedv6_1_UNuse01 = 18964;        //  v8.0 Unused - formely used for v6.0 implementation v6.1 column UNused1
    public const int _ID_v8_0_SB_Unusedv6_1_UNuse02 = 18978;        //  v8.0 Unused - formely used for v6.0 implementation v6.1 column UNused2
    public const int _ID_v8_0_SB_Unusedv6_1_UNuse03 = 18990;        //  v8.0 Unused - formely used for v6.0 implementation v6.1 column UNused3

    /// <summary>
    /// This id and the next are the two retired ids whose fields use non-string descriptor types, a
    /// bool and an integer.
    /// </summary>
    public const int _ID_v8_0_SB_Unusedv6_4_v6_2_SB_025 = 18995;    //  v8.0 Unused - formely used for v6.0 implementation v6.2 column 025

    public const int _ID_v8_0_SB_Unusedv6_4_v6_2_SB_026 = 18997;    //  v8.0 Unused - formely used for v6.0 implementation v6.2 column 026

    // If change here change below
    [RetiredColumnDescriptorAttribute(_ID_v8_0_SB_Unusedv6_4_v6_2_SB_025, _CL_v8_0_SB_Unusedv6_4_v6_2_SB_025)]
    private readonly ExtCore_DescBool v8_0_SB_Unusedv6_4_v6_2_SB_025;           // v8.0 Unused - formely used for v6.0 implementation v6.2 column 025
    /// <summary>
    /// Identity and report-key names follow the padding rule too: 18998 becomes "CL018998" and
    /// 18999 becomes "CL018999".
    /// </summary>
    public const string _CL_SB_Identity = "CL018998";
    public const string _CL_SB_RptId = "CL018999";

    /// <summary>
    /// Declared only as private readonly and never assigned in this class; the attribute carries
    /// the retired id and name, and GetReflectionInfo includes non-public instance fields so this
    /// field is part of what it returns.
    /// </summary>
    [RetiredColumnDescriptorAttribute(_ID_v8_0_SB_Unusedv6_4_v6_2_SB_026, _CL_v8_0_SB_Unusedv6_4_v6_2_SB_026)]
    private readonly ExtCore_DescInteger v8_0_SB_Unusedv6_4_v6_2_SB_026;           // v8.0 Unused - formely used for v6.0 implementation v6.2 column 026
    /// <summary>
    /// Column-name strings for the live columns, passed as the second argument to each Create call
    /// in the getters below.
    /// </summary>
    public const string _CL_FormType = "CL018961";
    public const string _CL_FecCommitteeId = "CL018962";
    public const string _CL_TranId = "CL018991";
    public const string _CL_BackRefTranId = "CL018992";
    public const string _CL_BackRefScheduleName = "CL018993";
    public const string _CL_EntityType = "CL018963";
    public const string _CL_PayeeCompanyName = "CL010647";
    public const string _CL_PayeeLastName = "CL010644";
    public const string _CL_PayeeFirstName = "CL010650";
    public const string _CL_PayeeMiddleName = "CL010648";
    public const string _CL_PayeePrefix = "CL010703";
    public const string _CL_PayeeSuffix = "CL010649";
    public const string _CL_PayeeStreet = "CL018965";
    public const string _CL_PayeeStreet2 = "CL018966";
    public const string _CL_PayeeCity = "CL018967";
    public const string _CL_PayeeState = "CL018968";
    public const string _CL_PayeeZipCode = "CL018969";
    public const string _CL_ElectionCode = "CL018972";
    public const string _CL_ElectionOtherDescription = "CL018973";
    public const string _CL_ExpenditureDate = "CL018974";
    public const string _CL_ExpenditureAmount = "CL018975";
    public const string _CL_SemiAnnualRefundedBundledAmount = "CL008576";
    public const string _CL_ExpenditurePurpose = "CL018971";

    /// <summary>
    /// Retired string column; like the other retired fields it exists for its attribute and is
    /// never read or written here.
    /// </summary>
    [RetiredColumnDescriptorAttribute(_ID_v8_0_SB_Unusedv6_4_SB_023, _CL_v8_0_SB_Unusedv6_4_SB_023)]
    private readonly ExtCore_DescString v8_0_SB_Unusedv6_4_SB_023;  // v8.0 Unused - formely used for v6.0 implementation v6.4 column 023


    /// <summary>
    /// Retired string column paired with _ID_v8_0_SB_Unusedv6_1_UNuse01 and
    /// _CL_v8_0_SB_Unusedv6_1_UNuse01.
    /// </summary>
    [RetiredColumnDescriptorAttribute(_ID_v8_0_SB_Unusedv6_1_UNuse01, _CL_v8_0_SB_Unusedv6_1_UNuse01)]
    private readonly ExtCore_DescString v8_0_SB_Unusedv6_1_UNuse01; // v8.0 Unused - formely used for v6.0 implementation v6.1 column UNused1
    public const string _CL_CategoryCode = "CL018996";
    public const string _CL_BeneficiaryCommitteeFecId = "CL018976";
    public const string _CL_BeneficiaryCommitteeName = "CL005773";
    public const string _CL_BeneficiaryCandidateFecId = "CL018977";
    public const string _CL_BeneficiaryCandidateLastName = "CL044505";
    public const string _CL_BeneficiaryCandidateFirstName = "CL044495";
    public const string _CL_BeneficiaryCandidateMiddleName = "CL044496";
    public const string _CL_BeneficiaryCandidatePrefix = "CL044497";
    public const string _CL_BeneficiaryCandidateSuffix = "CL044498";
    public const string _CL_BeneficiaryCandidateOffice = "CL018979";
    public const string _CL_BeneficiaryCandidateState = "CL018980";
    public const string _CL_BeneficiaryCandidateDistrict = "CL018981";
    public const string _CL_ConduitName = "CL018982";
    public const string _CL_ConduitStreet = "CL018983";
    public const string _CL_ConduitStreet2 = "CL018984";
    public const string _CL_ConduitCity = "CL018985";
    public const string _CL_ConduitState = "CL018986";
    public const string _CL_ConduitZipCode = "CL018987";
    public const string _CL_MemoCode = "CL018988";
    public const string _CL_MemoText = "CL018989";
    public const string _CL_ReferenceToSIorSLSystemCode = "CL018994";
    /// <summary>
    /// Names for the retired columns, referenced here only by the RetiredColumnDescriptorAttribute
    /// arguments.
    /// </summary>
    public const string _CL_v8_0_SB_Unusedv6_1_UNuse01 = "CL018964";
    public const string _CL_v8_0_SB_Unusedv6_1_UNuse02 = "CL018978";
    public const string _CL_v8_0_SB_Unusedv6_1_UNuse03 = "CL018990";
    public const string _CL_v8_0_SB_Unusedv6_4_SB_023 = "CL018970";
    public const string _CL_v8_0_SB_Unusedv6_4_v6_2_SB_025 = "CL018995";
    public const string _CL_v8_0_SB_Unusedv6_4_v6_2_SB_026 = "CL018997";

    /// <summary>
    /// Retired string column paired with the UNuse02 id and name.
    /// </summary>
    [RetiredColumnDescriptorAttribute(_ID_v8_0_SB_Unusedv6_1_UNuse02, _CL_v8_0_SB_Unusedv6_1_UNuse02)]
    private readonly ExtCore_DescString v8_0_SB_Unusedv6_1_UNuse02; // v8.0 Unused - formely used for v6.0 implementation v6.1 column UNused2

    /// <summary>
    /// Retired string column paired with the UNuse03 id and name.
    /// </summary>
    [RetiredColumnDescriptorAttribute(_ID_v8_0_SB_Unusedv6_1_UNuse03, _CL_v8_0_SB_Unusedv6_1_UNuse03)]
    private readonly ExtCore_DescString v8_0_SB_Unusedv6_1_UNuse03; // v8.0 Unused - formely used for v6.0 implementation v6.1 column UNused3   

    #endregion

    #region Columns

    /// <summary>
    /// Every column property follows one pattern: the getter builds the descriptor on first read,
    /// stores it in the protected backing field, and returns that same object on each later read of
    /// the same instance.
    /// </summary>
    [ColumnDescriptorAttribute]
    public ExtCore_DescDecimal ExpenditureAmount
    {
        get
        {
            if (_ExpenditureAmount is null)
            {
                // Passes the column id, the column name and the property name as text;
                // ExpenditureAmount and SemiAnnualRefundedBundledAmount are the only decimal
                // columns.
                _ExpenditureAmount = CreateDescDecimal(_ID_ExpenditureAmount, _CL_ExpenditureAmount, "ExpenditureAmount");
            }
            return _ExpenditureAmount;
        }
    }
    protected ExtCore_DescDecimal _ExpenditureAmount;

    [ColumnDescriptorAttribute]
    public ExtCore_DescDecimal SemiAnnualRefundedBundledAmount
    {
        get
        {
            if (_SemiAnnualRefundedBundledAmount is null)
            {
                // Uses the id 8576 and the name "CL008576", which follow the padding rule even
                // though they lie outside the 189xx run.
                _SemiAnnualRefundedBundledAmount = CreateDescDecimal(_ID_SemiAnnualRefundedBundledAmount, _CL_SemiAnnualRefundedBundledAmount, "SemiAnnualRefundedBundledAmount");
            }
            return _SemiAnnualRefundedBundledAmount;
        }
    }
    protected ExtCore_DescDecimal _SemiAnnualRefundedBundledAmount;

    /// <summary>
    /// The only column marked as the identity key; the constant block above spells out its name for
    /// this purpose.
    /// </summary>
    [IdentityKeyAttribute()]
    [ColumnDescriptorAttribute]
    public ExtCore_DescInteger SB_Identity
    {
        get
        {
            if (_SB_Identity is null)
            {
                // Uses CreateDescInteger_Identity rather than CreateDescInteger, the one creation
                // call in this class that differs for integer columns.
                _SB_Identity = CreateDescInteger_Identity(_ID_SB_Identity, _CL_SB_Identity, "SB_Identity");
            }
            return _SB_Identity;
        }
    }
    protected ExtCore_DescInteger _SB_Identity;

    /// <summary>
    /// Report key column; its descriptor is also what DefineConstraints links to another table and
    /// what both report helpers filter on.
    /// </summary>
    [ColumnDescriptorAttribute]
    public ExtCore_DescInteger SB_RptId
    {
        get
        {
            if (_SB_RptId is null)
            {
                // The chained assignment also stores the new descriptor in the inherited
                // descintegerOwnerKey, but only on the first read; that field is not set here
                // until SB_RptId has been read once on this instance.
                descintegerOwnerKey = _SB_RptId = CreateDescInteger(_ID_SB_RptId, _CL_SB_RptId, "SB_RptId");
            }
            return _SB_RptId;
        }
    }
    protected ExtCore_DescInteger _SB_RptId;

    /// <summary>
    /// ExpenditureDate is held as an integer descriptor, not a string or decimal.
    /// </summary>
    [ColumnDescriptorAttribute]
    public ExtCore_DescInteger ExpenditureDate
    {
        get
        {
            if (_ExpenditureDate is null)
            {
                _ExpenditureDate = CreateDescInteger(_ID_ExpenditureDate, _CL_ExpenditureDate, "ExpenditureDate");
            }
            return _ExpenditureDate;
        }
    }
    protected ExtCore_DescInteger _ExpenditureDate;

    /// <summary>
    /// BeneficiaryCandidateDistrict is the only other non-key integer column besides
    /// ExpenditureDate.
    /// </summary>
    [ColumnDescriptorAttribute]
    public ExtCore_DescInteger BeneficiaryCandidateDistrict
    {
        get
        {
            if (_BeneficiaryCandidateDistrict is null)
            {
                _BeneficiaryCandidateDistrict = CreateDescInteger(_ID_BeneficiaryCandidateDistrict, _CL_BeneficiaryCandidateDistrict, "BeneficiaryCandidateDistrict");
            }
            return _BeneficiaryCandidateDistrict;
        }
    }
    protected ExtCore_DescInteger _BeneficiaryCandidateDistrict;

    /// <summary>
    /// String columns call CreateDescString with a fourth, numeric argument; FormType and
    /// BackRefScheduleName pass 8.
    /// </summary>
    [ColumnDescriptorAttribute]
    public ExtCore_DescString FormType
    {
        get
        {
            if (_FormType is null)
            {
                _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 8);
            }
            return _FormType;
        }
    }
    protected ExtCore_DescString _FormType;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString FecCommitteeId
    {
        get
        {
            if (_FecCommitteeId is null)
            {
                // FecCommitteeId passes 9, as do the two beneficiary FEC id columns, both zip code
                // columns and ReferenceToSIorSLSystemCode.
                _FecCommitteeId = CreateDescString(_ID_FecCommitteeId, _CL_FecCommitteeId, "FecCommitteeId", 9);
            }
            return _FecCommitteeId;
        }
    }
    protected ExtCore_DescString _FecCommitteeId;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString TranId
    {
        get
        {
            if (_TranId is null)
            {
                // TranId and BackRefTranId both pass 20.
                _TranId = CreateDescString(_ID_TranId, _CL_TranId, "TranId", 20);
            }
            return _TranId;
        }
    }
    protected ExtCore_DescString _TranId;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BackRefTranId
    {
        get
        {
            if (_BackRefTranId is null)
            {
                _BackRefTranId = CreateDescString(_ID_BackRefTranId, _CL_BackRefTranId, "BackRefTranId", 20);
            }
            return _BackRefTranId;
        }
    }
    protected ExtCore_DescString _BackRefTranId;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BackRefScheduleName
    {
        get
        {
            if (_BackRefScheduleName is null)
            {
                _BackRefScheduleName = CreateDescString(_ID_BackRefScheduleName, _CL_BackRefScheduleName, "BackRefScheduleName", 8);
            }
            return _BackRefScheduleName;
        }
    }
    protected ExtCore_DescString _BackRefScheduleName;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString EntityType
    {
        get
        {
            if (_EntityType is null)
            {
                // EntityType passes 3, the same as CategoryCode.
                _EntityType = CreateDescString(_ID_EntityType, _CL_EntityType, "EntityType", 3);
            }
            return _EntityType;
        }
    }
    protected ExtCore_DescString _EntityType;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString PayeeCompanyName
    {
        get
        {
            if (_PayeeCompanyName is null)
            {
                // Company and committee name columns and ConduitName pass 200, the largest number
                // used here.
                _PayeeCompanyName = CreateDescString(_ID_PayeeCompanyName, _CL_PayeeCompanyName, "PayeeCompanyName", 200);
            }
            return _PayeeCompanyName;
        }
    }
    protected ExtCore_DescString _PayeeCompanyName;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString PayeeLastName
    {
        get
        {
            if (_PayeeLastName is null)
            {
                // Payee and beneficiary last names pass 30, while first and middle names pass 20.
                _PayeeLastName = CreateDescString(_ID_PayeeLastName, _CL_PayeeLastName, "PayeeLastName", 30);
            }
            return _PayeeLastName;
        }
    }
    protected ExtCore_DescString _PayeeLastName;

    [ColumnDescriptorAttribute]
	public ExtCore_DescString PayeeFirstName
    {
        get
        {
            if (_PayeeFirstName is null)
            {
                _PayeeFirstName = CreateDescString(_ID_PayeeFirstName, _CL_PayeeFirstName, "PayeeFirstName", 20);
            }
            return _PayeeFirstName;
        }
    }
    protected ExtCore_DescString _PayeeFirstName;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString PayeeMiddleName
    {
        get
        {
            if (_PayeeMiddleName is null)
            {
                _PayeeMiddleName = CreateDescString(_ID_PayeeMiddleName, _CL_PayeeMiddleName, "PayeeMiddleName", 20);
            }
            return _PayeeMiddleName;
        }
    }
    protected ExtCore_DescString _PayeeMiddleName;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString PayeePrefix
    {
        get
        {
            if (_PayeePrefix is null)
            {
                _PayeePrefix = CreateDescString(_ID_PayeePrefix, _CL_PayeePrefix, "PayeePrefix", 10);
            }
            return _PayeePrefix;
        }
    }
    protected ExtCore_DescString _PayeePrefix;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString PayeeSuffix
    {
        get
        {
            if (_PayeeSuffix is null)
            {
                _PayeeSuffix = CreateDescString(_ID_PayeeSuffix, _CL_PayeeSuffix, "PayeeSuffix", 10);
            }
            return _PayeeSuffix;
        }
    }
    protected ExtCore_DescString _PayeeSuffix;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString PayeeStreet
    {
        get
        {
            if (_PayeeStreet is null)
            {
                // Street and Street2 columns pass 34 for both the payee and the conduit.
                _PayeeStreet = CreateDescString(_ID_PayeeStreet, _CL_PayeeStreet, "PayeeStreet", 34);
            }
            return _PayeeStreet;
        }
    }
    protected ExtCore_DescString _PayeeStreet;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString PayeeStreet2
    {
        get
        {
            if (_PayeeStreet2 is null)
            {
                _PayeeStreet2 = CreateDescString(_ID_PayeeStreet2, _CL_PayeeStreet2, "PayeeStreet2", 34);
            }
            return _PayeeStreet2;
        }
    }
    protected ExtCore_DescString _PayeeStreet2;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString PayeeCity
    {
        get
        {
            if (_PayeeCity is null)
            {
                _PayeeCity = CreateDescString(_ID_PayeeCity, _CL_PayeeCity, "PayeeCity", 30);
            }
            return _PayeeCity;
        }
    }
    protected ExtCore_DescString _PayeeCity;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString PayeeState
    {
        get
        {
            if (_PayeeState is null)
            {
                // Every state column, whether payee, beneficiary or conduit, passes 2.
                _PayeeState = CreateDescString(_ID_PayeeState, _CL_PayeeState, "PayeeState", 2);
            }
            return _PayeeState;
        }
    }
    protected ExtCore_DescString _PayeeState;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString PayeeZipCode
    {
        get
        {
            if (_PayeeZipCode is null)
            {
                _PayeeZipCode = CreateDescString(_ID_PayeeZipCode, _CL_PayeeZipCode, "PayeeZipCode", 9);
            }
            return _PayeeZipCode;
        }
    }
    protected ExtCore_DescString _PayeeZipCode;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString ElectionCode
    {
        get
        {
            if (_ElectionCode is null)
            {
                _ElectionCode = CreateDescString(_ID_ElectionCode, _CL_ElectionCode, "ElectionCode", 5);
            }
            return _ElectionCode;
        }
    }
    protected ExtCore_DescString _ElectionCode;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString ElectionOtherDescription
    {
        get
        {
            if (_ElectionOtherDescription is null)
            {
                // Mixes the _ID_ElectonOtherDescription id with the _CL_ElectionOtherDescription
                // name; both refer to 18973.
                _ElectionOtherDescription = CreateDescString(_ID_ElectonOtherDescription, _CL_ElectionOtherDescription, "ElectionOtherDescription", 20);
            }
            return _ElectionOtherDescription;
        }
    }
    protected ExtCore_DescString _ElectionOtherDescription;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString ExpenditurePurpose
    {
        get
        {
            if (_ExpenditurePurpose is null)
            {
                // ExpenditurePurpose and MemoText both pass 100.
                _ExpenditurePurpose = CreateDescString(_ID_ExpenditurePurpose, _CL_ExpenditurePurpose, "ExpenditurePurpose", 100);
            }
            return _ExpenditurePurpose;
        }
    }
    protected ExtCore_DescString _ExpenditurePurpose;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString CategoryCode
    {
        get
        {
            if (_CategoryCode is null)
            {
                _CategoryCode = CreateDescString(_ID_CategoryCode, _CL_CategoryCode, "CategoryCode", 3);
            }
            return _CategoryCode;
        }
    }
    protected ExtCore_DescString _CategoryCode;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BeneficiaryCommitteeFecId
    {
        get
        {
            if (_BeneficiaryCommitteeFecId is null)
            {
                _BeneficiaryCommitteeFecId = CreateDescString(_ID_BeneficiaryCommitteeFecId, _CL_BeneficiaryCommitteeFecId, "BeneficiaryCommitteeFecId", 9);
            }
            return _BeneficiaryCommitteeFecId;
        }
    }
    protected ExtCore_DescString _BeneficiaryCommitteeFecId;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BeneficiaryCommitteeName
    {
        get
        {
            if (_BeneficiaryCommitteeName is null)
            {
                _BeneficiaryCommitteeName = CreateDescString(_ID_BeneficiaryCommitteeName, _CL_BeneficiaryCommitteeName, "BeneficiaryCommitteeName", 200);
            }
            return _BeneficiaryCommitteeName;
        }
    }
    protected ExtCore_DescString _BeneficiaryCommitteeName;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BeneficiaryCandidateFecId
    {
        get
        {
            if (_BeneficiaryCandidateFecId is null)
            {
                _BeneficiaryCandidateFecId = CreateDescString(_ID_BeneficiaryCandidateFecId, _CL_BeneficiaryCandidateFecId, "BeneficiaryCandidateFecId", 9);
            }
            return _BeneficiaryCandidateFecId;
        }
    }
    protected ExtCore_DescString _BeneficiaryCandidateFecId;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BeneficiaryCandidateLastName
    {
        get
        {
            if (_BeneficiaryCandidateLastName is null)
            {
                _BeneficiaryCandidateLastName = CreateDescString(_ID_BeneficiaryCandidateLastName, _CL_BeneficiaryCandidateLastName, "BeneficiaryCandidateLastName", 30);
            }
            return _BeneficiaryCandidateLastName;
        }
    }
    protected ExtCore_DescString _BeneficiaryCandidateLastName;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BeneficiaryCandidateFirstName
    {
        get
        {
            if (_BeneficiaryCandidateFirstName is null)
            {
                _BeneficiaryCandidateFirstName = CreateDescString(_ID_BeneficiaryCandidateFirstName, _CL_BeneficiaryCandidateFirstName, "BeneficiaryCandidateFirstName", 20);
            }
            return _BeneficiaryCandidateFirstName;
        }
    }
    protected ExtCore_DescString _BeneficiaryCandidateFirstName;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BeneficiaryCandidateMiddleName
    {
        get
        {
            if (_BeneficiaryCandidateMiddleName is null)
            {
                _BeneficiaryCandidateMiddleName = CreateDescString(_ID_BeneficiaryCandidateMiddleName, _CL_BeneficiaryCandidateMiddleName, "BeneficiaryCandidateMiddleName", 20);
            }
            return _BeneficiaryCandidateMiddleName;
        }
    }
    protected ExtCore_DescString _BeneficiaryCandidateMiddleName;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BeneficiaryCandidatePrefix
    {
        get
        {
            if (_BeneficiaryCandidatePrefix is null)
            {
                _BeneficiaryCandidatePrefix = CreateDescString(_ID_BeneficiaryCandidatePrefix, _CL_BeneficiaryCandidatePrefix, "BeneficiaryCandidatePrefix", 10);
            }
            return _BeneficiaryCandidatePrefix;
        }
    }
    protected ExtCore_DescString _BeneficiaryCandidatePrefix;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BeneficiaryCandidateSuffix
    {
        get
        {
            if (_BeneficiaryCandidateSuffix is null)
            {
                _BeneficiaryCandidateSuffix = CreateDescString(_ID_BeneficiaryCandidateSuffix, _CL_BeneficiaryCandidateSuffix, "BeneficiaryCandidateSuffix", 10);
            }
            return _BeneficiaryCandidateSuffix;
        }
    }
    protected ExtCore_DescString _BeneficiaryCandidateSuffix;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BeneficiaryCandidateOffice
    {
        get
        {
            if (_BeneficiaryCandidateOffice is null)
            {
                // BeneficiaryCandidateOffice passes 1, as does MemoCode.
                _BeneficiaryCandidateOffice = CreateDescString(_ID_BeneficiaryCandidateOffice, _CL_BeneficiaryCandidateOffice, "BeneficiaryCandidateOffice", 1);
            }
            return _BeneficiaryCandidateOffice;
        }
    }
    protected ExtCore_DescString _BeneficiaryCandidateOffice;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString BeneficiaryCandidateState
    {
        get
        {
            if (_BeneficiaryCandidateState is null)
            {
                _BeneficiaryCandidateState = CreateDescString(_ID_BeneficiaryCandidateState, _CL_BeneficiaryCandidateState, "BeneficiaryCandidateState", 2);
            }
            return _BeneficiaryCandidateState;
        }
    }
    protected ExtCore_DescString _BeneficiaryCandidateState;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString ConduitName
    {
        get
        {
            if (_ConduitName is null)
            {
                _ConduitName = CreateDescString(_ID_ConduitName, _CL_ConduitName, "ConduitName", 200);
            }
            return _ConduitName;
        }
    }
    protected ExtCore_DescString _ConduitName;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString ConduitStreet
    {
        get
        {
            if (_ConduitStreet is null)
            {
                _ConduitStreet = CreateDescString(_ID_ConduitStreet, _CL_ConduitStreet, "ConduitStreet", 34);
            }
            return _ConduitStreet;
        }
    }
    protected ExtCore_DescString _ConduitStreet;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString ConduitStreet2
    {
        get
        {
            if (_ConduitStreet2 is null)
            {
                _ConduitStreet2 = CreateDescString(_ID_ConduitStreet2, _CL_ConduitStreet2, "ConduitStreet2", 34);
            }
            return _ConduitStreet2;
        }
    }
    protected ExtCore_DescString _ConduitStreet2;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString ConduitCity
    {
        get
        {
            if (_ConduitCity is null)
            {
                _ConduitCity = CreateDescString(_ID_ConduitCity, _CL_ConduitCity, "ConduitCity", 30);
            }
            return _ConduitCity;
        }
    }
    protected ExtCore_DescString _ConduitCity;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString ConduitState
    {
        get
        {
            if (_ConduitState is null)
            {
                _ConduitState = CreateDescString(_ID_ConduitState, _CL_ConduitState, "ConduitState", 2);
            }
            return _ConduitState;
        }
    }
    protected ExtCore_DescString _ConduitState;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString ConduitZipCode
    {
        get
        {
            if (_ConduitZipCode is null)
            {
                _ConduitZipCode = CreateDescString(_ID_ConduitZipCode, _CL_ConduitZipCode, "ConduitZipCode", 9);
            }
            return _ConduitZipCode;
        }
    }
    protected ExtCore_DescString _ConduitZipCode;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString MemoCode
    {
        get
        {
            if (_MemoCode is null)
            {
                _MemoCode = CreateDescString(_ID_MemoCode, _CL_MemoCode, "MemoCode", 1);
            }
            return _MemoCode;
        }
    }
    protected ExtCore_DescString _MemoCode;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString MemoText
    {
        get
        {
            if (_MemoText is null)
            {
                _MemoText = CreateDescString(_ID_MemoText, _CL_MemoText, "MemoText", 100);
            }
            return _MemoText;
        }
    }
    protected ExtCore_DescString _MemoText;

    [ColumnDescriptorAttribute]
    public ExtCore_DescString ReferenceToSIorSLSystemCode
    {
        get
        {
            if (_ReferenceToSIorSLSystemCode is null)
            {
                // The call is wrapped over two lines; the trailing 9 is the same value that other
                // id-like columns pass.
                _ReferenceToSIorSLSystemCode = CreateDescString(_ID_ReferenceToSIorSLSystemCode, _CL_ReferenceToSIorSLSystemCode, "ReferenceToSIorSLSystemCode",
                    9);
            }
            return _ReferenceToSIorSLSystemCode;
        }
    }
    protected ExtCore_DescString _ReferenceToSIorSLSystemCode;

    #endregion

    #region Constraints

    /// <summary>
    /// The only constraint defined for this table is one foreign key.
    /// </summary>
    public override void DefineConstraints()
    {
        // Ties SB_RptId to column "CL010770" of table "TB010713"; reading SB_RptId here also
        // creates its descriptor and sets descintegerOwnerKey if that has not happened yet.
        DefineConstraint_Foreign(SB_RptId, "TB010713", "CL010770");
    }
    /// <summary>
    /// Static helper that deletes, on the caller's connection, every row whose SB_RptId equals
    /// intId; the caller owns sqlconn and any transaction on it.
    /// </summary>
    public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
    {
        // A fresh instance keeps this filter apart from the where state of any instance the caller
        // already holds.
        TrlCore_SqlTable_FEC_ScheduleB sqltable = new TrlCore_SqlTable_FEC_ScheduleB(context);
        // AltWhere with "=" selects the rows for the one report id.
        sqltable.AltWhere(sqltable.SB_RptId, "=", intId);
        // The delete runs on the supplied connection, so it does not open its own.
        sqltable.SqlDelete(sqlconn);
    }


    #endregion


    /// <summary>
    /// Hands the base class the members to scan for column attributes.
    /// </summary>
    [AutoUpdateAttribute]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
        // GetProperties() with no arguments returns the public column properties. The field flags
        // add non-public instance fields, so the private retired descriptor fields and protected
        // backing fields are returned. Static is not among the flags, so the const _ID and _CL
        // values and _StaticData are left out.
        return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
    }

    /// <summary>
    /// Overridden with an empty body, so this table registers no references of its own.
    /// </summary>
    [AutoUpdateAttribute]
    public override void RegisterTableReferences()
    {
    }

    /// <summary>
    /// Builds, but does not run, a select for one report by writing the id straight into the where
    /// text.
    /// </summary>
    public string SelectRowsForReport(int intId)
    {
        // Replaces strWhere outright, for example intId 42 gives "CL018999=42"; this must come
        // before SetSqlSelect, which builds strSql from the current state.
        strWhere = $"{_CL_SB_RptId}={intId}";

        // Fills strSql from the table metadata and the where clause just set.
        SetSqlSelect();

        // Returns the generated SQL text; the instance keeps strWhere and strSql after the call.
        return strSql;
    }

    /// <summary>
    /// Asks SelectColumn to add Include to the columns this table selects.
    /// </summary>
    public override void SelectAdditionalColumns()
    {
        SelectColumn(Include);
    }

    /// <summary>
    /// Same result as the int overload, but the report id goes in as an ExtCore_SqlParm through
    /// Where, not as literal text.
    /// </summary>
    public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
    {
        // Filters on the SB_RptId descriptor; as in the int overload, this must precede
        // SetSqlSelect.
        Where(SB_RptId, "=", sqlparmReportId);

        // Builds strSql with the parameterised filter in place.
        SetSqlSelect();

        return strSql;
    }

    /// <summary>
    /// Sets the table's identity and display metadata, then initialises the SQL layer from it.
    /// </summary>
    public override void SetTableInfo()
    {
        // The physical name follows the column naming pattern: "TB" plus the TableId 18960
        // zero-padded to six digits.
        base.TableName = "TB018960";
        base.TableId = 18960;
        // Reads can go through this view name, while TableName identifies the base table.
        base.ViewName = "viewFEC_ScheduleB";
        base.DisplayName = "FEC Schedule B";
        base.SymbolicName = "FECScheduleB";
        // Marks that this table supplies no triggers.
        base.TriggersSupplied = false;

        // In which modes of the application is this table character to be added so as to get added to the database Drop and Create script
        ApplicationModes.AddIfNeeded(43957);
        // Each mode id is added only if it is not already present, so repeated calls do not create
        // duplicates.
        ApplicationModes.AddIfNeeded(44182);

        // Called last, once every name, id, flag and mode above is set, so those values are in
        // place when it runs.
        SqlInitialize();
    }


}
