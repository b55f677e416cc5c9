using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
[AutoUpdateAttribute]
[SqlTable]
public class TrlCore_SqlTable_FEC_Form1S : TrlCore_SqlTable
{
    /// <summary>
    /// Hides the base member with a typed view; the "as" cast yields null if the base context is
    /// not a TrlCore_Context.
    /// </summary>
    public new TrlCore_Context context => base.context as TrlCore_Context;

    /// <summary>
    /// All instances of this table share one static data object, so anything stored in it is per
    /// table, not per row set.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData => TrlCore_SqlTable_FEC_Form1S._StaticData;
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// Each column descriptor is created on first read of its property and cached in its protected
    /// field, so the field stays null until the property has been read once.
    /// </summary>
    protected ExtCore_DescInteger _F1S_Identity;
    [IdentityKey]
    [ColumnDescriptor]
	public ExtCore_DescInteger F1S_Identity
	{
		get { return this._F1S_Identity
			?? (this._F1S_Identity = CreateDescInteger_Identity(_ID_F1S_Identity, _CL_F1S_Identity, "F1S_Identity")); }
	}
	
	protected ExtCore_DescInteger _F1S_RptId;
	[ColumnDescriptor]
	public ExtCore_DescInteger F1S_RptId
	{
		get { return this._F1S_RptId
			?? (this.descintegerOwnerKey = this._F1S_RptId = CreateDescInteger(_ID_F1S_RptId, _CL_F1S_RptId, "F1S_RptId")); }
	}

    protected ExtCore_DescString _FormType;
    [ColumnDescriptor]
    public ExtCore_DescString FormType
    {
        get
        {
            // The last argument is the column's maximum length in characters, for example 3 here
            // and 2 for the state columns.
            return _FormType ?? (_FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 3));
        }
    }

    protected ExtCore_DescString _FecNumber;
    [ColumnDescriptor]
    public ExtCore_DescString FecNumber
    {
        get
        {
            return _FecNumber ?? (_FecNumber = CreateDescString(_ID_FecNumber, _CL_FecNumber, "FecNumber", 9));
        }
    }

    protected ExtCore_DescString _JointFundraisingParticipantCommitteeName;
    [ColumnDescriptor]
    public ExtCore_DescString JointFundraisingParticipantCommitteeName
    {
        get
        {
            return _JointFundraisingParticipantCommitteeName ?? (_JointFundraisingParticipantCommitteeName = CreateDescString(_ID_JointFundraisingParticipantCommitteeName, _CL_JointFundraisingParticipantCommitteeName, "JointFundraisingParticipantCommitteeName", 200));
        }
    }

    protected ExtCore_DescString _JointFundraisingParticipantCommitteeFecNumber;
    [ColumnDescriptor]
    public ExtCore_DescString JointFundraisingParticipantCommitteeFecNumber
    {
        get
        {
            return _JointFundraisingParticipantCommitteeFecNumber ?? (_JointFundraisingParticipantCommitteeFecNumber = CreateDescString(_ID_JointFundraisingParticipantCommitteeFecNumber, _CL_JointFundraisingParticipantCommitteeFecNumber, "JointFundraisingParticipantCommitteeFecNumber", 9));
        }
    }

    protected ExtCore_DescString _JointFundraisingParticipantCommitteeType;
    [ColumnDescriptor]
    public ExtCore_DescString JointFundraisingParticipantCommitteeType
    {
        get
        {
            return _JointFundraisingParticipantCommitteeType ?? (_JointFundraisingParticipantCommitteeType = CreateDescString(_ID_JointFundraisingParticipantCommitteeType, _CL_JointFundraisingParticipantCommitteeType, "JointFundraisingParticipantCommitteeType", 1));
        }
    }

    protected ExtCore_DescString _AffiliatedCommitteeFecNumber;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedCommitteeFecNumber
    {
        get
        {
            return _AffiliatedCommitteeFecNumber ?? (_AffiliatedCommitteeFecNumber = CreateDescString(_ID_AffiliatedCommitteeFecNumber, _CL_AffiliatedCommitteeFecNumber, "AffiliatedCommitteeFecNumber", 9));
        }
    }

    protected ExtCore_DescString _AffiliatedCommitteeName;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedCommitteeName
    {
        get
        {
            return _AffiliatedCommitteeName ?? (_AffiliatedCommitteeName = CreateDescString(_ID_AffiliatedCommitteeName, _CL_AffiliatedCommitteeName, "AffiliatedCommitteeName", 200));
        }
    }

    protected ExtCore_DescString _AffiliatedCandidateFecNumber;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedCandidateFecNumber
    {
        get
        {
            // This descriptor and the five after it use the _v6_3_ ids, which lie outside the
            // 45000 range; ids are not contiguous, so none can be derived from column order.
            return _AffiliatedCandidateFecNumber ?? (_AffiliatedCandidateFecNumber = CreateDescString(_ID_v6_3_007, _CL_v6_3_007, "AffiliatedCandidateFecNumber", 9));
        }
        // Assigning has no effect; the property always returns the descriptor built by the getter.
        set
        {
            return;
        }
    }

    protected ExtCore_DescString _AffiliatedLastName;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedLastName
    {
        get
        {
            return _AffiliatedLastName ?? (_AffiliatedLastName = CreateDescString(_ID_v6_3_008, _CL_v6_3_008, "AffiliatedLastName", 30));
        }
        set
        {
            return;
        }
    }

    protected ExtCore_DescString _AffiliatedFirstName;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedFirstName
    {
        get
        {
            return _AffiliatedFirstName ?? (_AffiliatedFirstName = CreateDescString(_ID_v6_3_009, _CL_v6_3_009, "AffiliatedFirstName", 20));
        }
        set
        {
            return;
        }
    }

    protected ExtCore_DescString _AffiliatedMiddleName;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedMiddleName
    {
        get
        {
            return _AffiliatedMiddleName ?? (_AffiliatedMiddleName = CreateDescString(_ID_v6_3_010, _CL_v6_3_010, "AffiliatedMiddleName", 20));
        }
        set
        {
            return;
        }
    }

    protected ExtCore_DescString _AffiliatedPrefix;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedPrefix
    {
        get
        {
            return _AffiliatedPrefix ?? (_AffiliatedPrefix = CreateDescString(_ID_v6_3_011, _CL_v6_3_011, "AffiliatedPrefix", 10));
        }
        set
        {
            return;
        }
    }

    protected ExtCore_DescString _AffiliatedSuffix;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedSuffix
    {
        get
        {
            return _AffiliatedSuffix ?? (_AffiliatedSuffix = CreateDescString(_ID_v6_3_012, _CL_v6_3_012, "AffiliatedSuffix", 10));
        }
        set
        {
            return;
        }
    }

    protected ExtCore_DescString _AffiliatedStreet1;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedStreet1
    {
        get
        {
            return _AffiliatedStreet1 ?? (_AffiliatedStreet1 = CreateDescString(_ID_AffiliatedStreet1, _CL_AffiliatedStreet1, "AffiliatedStreet1", 34));
        }
    }

    protected ExtCore_DescString _AffiliatedStreet2;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedStreet2
    {
        get
        {
            return _AffiliatedStreet2 ?? (_AffiliatedStreet2 = CreateDescString(_ID_AffiliatedStreet2, _CL_AffiliatedStreet2, "AffiliatedStreet2", 34));
        }
    }

    protected ExtCore_DescString _AffiliatedCity;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedCity
    {
        get
        {
            return _AffiliatedCity ?? (_AffiliatedCity = CreateDescString(_ID_AffiliatedCity, _CL_AffiliatedCity, "AffiliatedCity", 30));
        }
    }

    protected ExtCore_DescString _AffiliatedState;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedState
    {
        get
        {
            return _AffiliatedState ?? (_AffiliatedState = CreateDescString(_ID_AffiliatedState, _CL_AffiliatedState, "AffiliatedState", 2));
        }
    }

    protected ExtCore_DescString _AffiliatedZipCode;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedZipCode
    {
        get
        {
            // Nine characters fit a five digit ZIP plus four more digits only if no hyphen is
            // stored.
            return _AffiliatedZipCode ?? (_AffiliatedZipCode = CreateDescString(_ID_AffiliatedZipCode, _CL_AffiliatedZipCode, "AffiliatedZipCode", 9));
        }
    }

    protected ExtCore_DescString _AffiliatedRelationshipCode;
    [ColumnDescriptor]
    public ExtCore_DescString AffiliatedRelationshipCode
    {
        get
        {
            return _AffiliatedRelationshipCode ?? (_AffiliatedRelationshipCode = CreateDescString(_ID_AffiliatedRelationshipCode, _CL_AffiliatedRelationshipCode, "AffiliatedRelationshipCode", 3));
        }
    }

    protected ExtCore_DescString _AgentLastName;
    [ColumnDescriptor]
    public ExtCore_DescString AgentLastName
    {
        get
        {
            return _AgentLastName ?? (_AgentLastName = CreateDescString(_ID_AgentLastName, _CL_AgentLastName, "AgentLastName", 30));
        }
    }

    protected ExtCore_DescString _AgentFirstName;
    [ColumnDescriptor]
    public ExtCore_DescString AgentFirstName
    {
        get
        {
            return _AgentFirstName ?? (_AgentFirstName = CreateDescString(_ID_AgentFirstName, _CL_AgentFirstName, "AgentFirstName", 20));
        }
    }

    protected ExtCore_DescString _AgentMiddleName;
    [ColumnDescriptor]
    public ExtCore_DescString AgentMiddleName
    {
        get
        {
            return _AgentMiddleName ?? (_AgentMiddleName = CreateDescString(_ID_AgentMiddleName, _CL_AgentMiddleName, "AgentMiddleName", 20));
        }
    }

    protected ExtCore_DescString _AgentPrefix;
    [ColumnDescriptor]
    public ExtCore_DescString AgentPrefix
    {
        get
        {
            return _AgentPrefix ?? (_AgentPrefix = CreateDescString(_ID_AgentPrefix, _CL_AgentPrefix, "AgentPrefix", 10));
        }
    }

    protected ExtCore_DescString _AgentSuffix;
    [ColumnDescriptor]
    public ExtCore_DescString AgentSuffix
    {
        get
        {
            return _AgentSuffix ?? (_AgentSuffix = CreateDescString(_ID_AgentSuffix, _CL_AgentSuffix, "AgentSuffix", 10));
        }
    }

    protected ExtCore_DescString _AgentStreet1;
    [ColumnDescriptor]
    public ExtCore_DescString AgentStreet1
    {
        get
        {
            return _AgentStreet1 ?? (_AgentStreet1 = CreateDescString(_ID_AgentStreet1, _CL_AgentStreet1, "AgentStreet1", 34));
        }
    }

    protected ExtCore_DescString _AgentStreet2;
    [ColumnDescriptor]
    public ExtCore_DescString AgentStreet2
    {
        get
        {
            return _AgentStreet2 ?? (_AgentStreet2 = CreateDescString(_ID_AgentStreet2, _CL_AgentStreet2, "AgentStreet2", 34));
        }
    }

    protected ExtCore_DescString _AgentCity;
    [ColumnDescriptor]
    public ExtCore_DescString AgentCity
    {
        get
        {
            return _AgentCity ?? (_AgentCity = CreateDescString(_ID_AgentCity, _CL_AgentCity, "AgentCity", 30));
        }
    }

    protected ExtCore_DescString _AgentState;
    [ColumnDescriptor]
    public ExtCore_DescString AgentState
    {
        get
        {
            return _AgentState ?? (_AgentState = CreateDescString(_ID_AgentState, _CL_AgentState, "AgentState", 2));
        }
    }

    protected ExtCore_DescString _AgentZipCode;
    [ColumnDescriptor]
    public ExtCore_DescString AgentZipCode
    {
        get
        {
            return _AgentZipCode ?? (_AgentZipCode = CreateDescString(_ID_AgentZipCode, _CL_AgentZipCode, "AgentZipCode", 9));
        }
    }

    protected ExtCore_DescString _AgentTitle;
    [ColumnDescriptor]
    public ExtCore_DescString AgentTitle
    {
        get
        {
            return _AgentTitle ?? (_AgentTitle = CreateDescString(_ID_AgentTitle, _CL_AgentTitle, "AgentTitle", 20));
        }
    }

    protected ExtCore_DescString _AgentTelephone;
    [ColumnDescriptor]
    public ExtCore_DescString AgentTelephone
    {
        get
        {
            // Ten characters leave no room for separators around a ten digit number.
            return _AgentTelephone ?? (_AgentTelephone = CreateDescString(_ID_AgentTelephone, _CL_AgentTelephone, "AgentTelephone", 10));
        }
    }

    protected ExtCore_DescString _BankName;
    [ColumnDescriptor]
    public ExtCore_DescString BankName
    {
        get
        {
            return _BankName ?? (_BankName = CreateDescString(_ID_BankName, _CL_BankName, "BankName", 200));
        }
    }

    protected ExtCore_DescString _BankStreet1;
    [ColumnDescriptor]
    public ExtCore_DescString BankStreet1
    {
        get
        {
            return _BankStreet1 ?? (_BankStreet1 = CreateDescString(_ID_BankStreet1, _CL_BankStreet1, "BankStreet1", 34));
        }
    }

    protected ExtCore_DescString _BankStreet2;
    [ColumnDescriptor]
    public ExtCore_DescString BankStreet2
    {
        get
        {
            return _BankStreet2 ?? (_BankStreet2 = CreateDescString(_ID_BankStreet2, _CL_BankStreet2, "BankStreet2", 34));
        }
    }

    protected ExtCore_DescString _BankCity;
    [ColumnDescriptor]
    public ExtCore_DescString BankCity
    {
        get
        {
            return _BankCity ?? (_BankCity = CreateDescString(_ID_BankCity, _CL_BankCity, "BankCity", 30));
        }
    }

    protected ExtCore_DescString _BankState;
    [ColumnDescriptor]
    public ExtCore_DescString BankState
    {
        get
        {
            return _BankState ?? (_BankState = CreateDescString(_ID_BankState, _CL_BankState, "BankState", 2));
        }
    }

    protected ExtCore_DescString _BankZipCode;
    [ColumnDescriptor]
    public ExtCore_DescString BankZipCode
    {
        get
        {
            return _BankZipCode ?? (_BankZipCode = CreateDescString(_ID_BankZipCode, _CL_BankZipCode, "BankZipCode", 9));
        }
    }

    /// <summary>
    /// Each column id has a matching _CL_ name below, and renumbering one requires changing both.
    /// </summary>
    public const int _ID_F1S_Identity = 45030;
    public const int _ID_F1S_RptId = 45031;
    public const int _ID_FormType = 45000;
    public const int _ID_FecNumber = 45001;
    public const int _ID_JointFundraisingParticipantCommitteeName = 45002;
    public const int _ID_JointFundraisingParticipantCommitteeFecNumber = 45003;
    public const int _ID_JointFundraisingParticipantCommitteeType = 57723;
    public const int _ID_AffiliatedCommitteeFecNumber = 45004;
    public const int _ID_AffiliatedCommitteeName = 45005;
    public const int _ID_v6_3_007 = 7730;
    public const int _ID_v6_3_008 = 7727;
    public const int _ID_v6_3_009 = 7733;
    public const int _ID_v6_3_010 = 7634;
    public const int _ID_v6_3_011 = 7633;
    public const int _ID_v6_3_012 = 7635;
    public const int _ID_AffiliatedStreet1 = 45006;
    public const int _ID_AffiliatedStreet2 = 45007;
    public const int _ID_AffiliatedCity = 45008;
    public const int _ID_AffiliatedState = 45009;
    public const int _ID_AffiliatedZipCode = 45010;
    public const int _ID_AffiliatedRelationshipCode = 45011;
    public const int _ID_AgentLastName = 45012;
    public const int _ID_AgentFirstName = 45013;
    public const int _ID_AgentMiddleName = 45014;
    public const int _ID_AgentPrefix = 45015;
    public const int _ID_AgentSuffix = 45016;
    public const int _ID_AgentStreet1 = 45017;
    public const int _ID_AgentStreet2 = 45018;
    public const int _ID_AgentCity = 45019;
    public const int _ID_AgentState = 45020;
    public const int _ID_AgentZipCode = 45021;
    public const int _ID_AgentTitle = 45022;
    public const int _ID_AgentTelephone = 45023;
    public const int _ID_BankName = 45024;
    public const int _ID_BankStreet1 = 45025;
    public const int _ID_BankStreet2 = 45026;
    public const int _ID_BankCity = 45027;
    public const int _ID_BankState = 45028;
    public const int _ID_BankZipCode = 45029;

    /// <summary>
    /// Each column name is "CL" followed by its id zero padded to six digits, for example 45031
    /// gives "CL045031" and 7730 gives "CL007730".
    /// </summary>
    public const string _CL_F1S_Identity = "CL045030";
    public const string _CL_F1S_RptId = "CL045031";
    public const string _CL_FormType = "CL045000";
    public const string _CL_FecNumber = "CL045001";
    public const string _CL_JointFundraisingParticipantCommitteeName = "CL045002";
    public const string _CL_JointFundraisingParticipantCommitteeFecNumber = "CL045003";
    public const string _CL_JointFundraisingParticipantCommitteeType = "CL057723";
    public const string _CL_AffiliatedCommitteeFecNumber = "CL045004";
    public const string _CL_AffiliatedCommitteeName = "CL045005";
    public const string _CL_v6_3_007 = "CL007730";
    public const string _CL_v6_3_008 = "CL007727";
    public const string _CL_v6_3_009 = "CL007733";
    public const string _CL_v6_3_010 = "CL007634";
    public const string _CL_v6_3_011 = "CL007633";
    public const string _CL_v6_3_012 = "CL007635";
    public const string _CL_AffiliatedStreet1 = "CL045006";
    public const string _CL_AffiliatedStreet2 = "CL045007";
    public const string _CL_AffiliatedCity = "CL045008";
    public const string _CL_AffiliatedState = "CL045009";
    public const string _CL_AffiliatedZipCode = "CL045010";
    public const string _CL_AffiliatedRelationshipCode = "CL045011";
    public const string _CL_AgentLastName = "CL045012";
    public const string _CL_AgentFirstName = "CL045013";
    public const string _CL_AgentMiddleName = "CL045014";
    public const string _CL_AgentPrefix = "CL045015";
    public const string _CL_AgentSuffix = "CL045016";
    public const string _CL_AgentStreet1 = "CL045017";
    public const string _CL_AgentStreet2 = "CL045018";
    public const string _CL_AgentCity = "CL045019";
    public const string _CL_AgentState = "CL045020";
    public const string _CL_AgentZipCode = "CL045021";
    public const string _CL_AgentTitle = "CL045022";
    public const string _CL_AgentTelephone = "CL045023";
    public const string _CL_BankName = "CL045024";
    public const string _CL_BankStreet1 = "CL045025";
    public const string _CL_BankStreet2 = "CL045026";
    public const string _CL_BankCity = "CL045027";
    public const string _CL_BankState = "CL045028";
    public const string _CL_BankZipCode = "CL045029";

    public TrlCore_SqlTable_FEC_Form1S(TrlCore_Context context) : base(context)
	{
	}

	public TrlCore_SqlTable_FEC_Form1S(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
	{
	}

	public TrlCore_SqlTable_FEC_Form1S(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
	{
	}	

	public TrlCore_SqlTable_FEC_Form1S(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
	{
	}

    public override void DefineConstraints()
    {
        // Links each row to its parent report; while this constraint holds, a parent row with rows
        // here cannot be deleted without deleting these rows first.
        this.DefineConstraint_Foreign(this.F1S_RptId, "TB010713", "CL010770");
    }
	
	/// <summary>
	/// Works on its own throwaway instance, so no filter is left on any caller's object.
	/// </summary>
	public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
	{
		var q = new TrlCore_SqlTable_FEC_Form1S(context, true);
        q.AltWhere(q.F1S_RptId, "=", intId);
        q.SqlDelete(sqlconn);
	}

    /// <summary>
    /// Runs on the caller's instance and clears it after the delete, unlike the static overload.
    /// </summary>
    public void DeleteRowsForReport(ExtCore_SqlConn sqlconn, int intDisclosureReportId)
    {
        this.AltWhere(this.F1S_RptId, "=", intDisclosureReportId);
        this.SqlDelete(sqlconn);
        SqlClear();
    }

    [AutoUpdateAttribute]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() 
        => (base.GetType().GetProperties(), base.GetType().GetFields(System.Reflection.BindingFlags.Instance |System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));

    [AutoUpdateAttribute]
    public override void RegisterTableReferences()
    {

    }

    public override void SelectAdditionalColumns()
	{
		SelectColumn(this.Include);
	}
	
	/// <summary>
	/// The column name is written as a literal equal to _CL_F1S_RptId and will not follow a change
	/// to that constant. Since intId is an int, the clause holds only digits, for example 12 gives
	/// "CL045031=12".
	/// </summary>
	public string SelectRowsForReport(int intId)
	{
		strWhere = "CL045031=" + intId.ToString();
        SetSqlSelect();
		return strSql;
	}

    /// <summary>
    /// Passes the report id as a SQL parameter rather than building it into the text.
    /// </summary>
    public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
    {
        this.Where(this.F1S_RptId, "=", sqlparmReportId);
        this.SetSqlSelect();
        return this.strSql;
    }

    public override void SetTableInfo()
	{
		// The table name follows the same pattern as the column names: 44999 gives "TB044999", and
		// the column ids begin right after it at 45000.
		TableName = "TB044999";
		TableId = 44999;
		ViewName = "viewFEC_Form1S";
		DisplayName = "FEC Form 1S";
		SymbolicName = "FECForm1S";
		TriggersSupplied = false;
		// AddIfNeeded lets this method run more than once without adding a mode twice.
		ApplicationModes.AddIfNeeded(43957);
		ApplicationModes.AddIfNeeded(44182);
        // Called last, after the table name, id and modes above have been assigned.
        SqlInitialize();
	}
}
	
}
