/*
 * Maps one database table of federal candidates onto typed column descriptors, and adds row
 * lookups and name formatting on top of the inherited table class. Each column property creates
 * its descriptor lazily on first access. Most lookup methods walk the rows already loaded in
 * dtable and call GetData on each, so the descriptors read that row; after a lookup, the current
 * row is whichever one the loop stopped on. FindCandidateNamebyID instead replaces strWhere and
 * reloads from the database. The office type table is outer-joined on OfficeTypeId, and that join
 * may be requested only once per instance.
 */
namespace TrlCore
{
  using System.Diagnostics.CodeAnalysis;
  using System.Reflection;
  using System.Data.SqlClient;
  using System.Runtime.CompilerServices;
  using ExtCore;

  [ExtCore.SqlTableAttribute]
  [ExtCore.AutoUpdateAttribute]
  public class TrlCore_SqlTable_Candidate : TrlCore_SqlTable
  {
    
    /// <summary>
    /// Hides the inherited member so callers get it typed as TrlCore_Context, which gives direct
    /// access to members such as context.global.TableExtensions used below.
    /// </summary>
    public new  TrlCore_Context context
    {
      get
      {
        return base.context;
      }
    }

    /// <summary>
    /// Stays null until JoinOuter_OfficeType runs; that method relies on the null check to refuse a
    /// second join.
    /// </summary>
    public TrlCore_SqlTable_OfficeType   sqlofficetype;

    /// <summary>
    /// Static, so every instance of this class shares one static-data object rather than holding
    /// its own.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    public override ExtCore.ExtCore_SqlTableStaticData   StaticData
    {
      get
      {
        return _StaticData;
      }
    }


    public TrlCore_SqlTable_Candidate(TrlCore_Context context) : base(context)
    {
    }

    public TrlCore_SqlTable_Candidate(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_Candidate(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_Candidate(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
    {
    }

    /// <summary>
    /// Empty override; nothing is adjusted for this table.
    /// </summary>
    public override void  Correct(ExtCore.ExtCore_SqlConn sqlconn)
    {
    }

    /// <summary>
    /// Left empty because each column descriptor below is built lazily by its own property getter
    /// instead of up front.
    /// </summary>
    public override void  CreateDescriptors()
    {
    }

    public override void  CreateTableExtension()
    {
      // The guard makes repeated calls do nothing once an extension is in place.
      if (_TableExtension == null)
      {
        context.global.TableExtensions.GetInstance_Candidate(this);
      }
    }

    public override void DefineConstraints()
    {
      // Declares OfficeTypeId as a passive foreign key; OfficeTypeId allows null, so candidates
      // without an office type are still valid rows.
      DefinePassiveConstraint_Foreign(OfficeTypeId, "TB045787", GetName(context, "CL045790"));
    }

    public override void DefineIndexes()
    {
      // Both indexes end with the identity column CandidateXId, which breaks ties between
      // candidates with equal names or committee names.
      DefineIndex(LastName, FirstName, MiddleName, CandidateXId);
      // Supports searching and sorting by committee name.
      DefineIndex(CommitteeName, CandidateXId);
    }

    public void  FindCandidatebyFECID(string strCandidateFilerID)
    {
      // Leaves the matching row loaded as the current row, so callers read its descriptors
      // afterwards; if no row matches, the last row scanned stays loaded and nothing signals the
      // miss.
      for ( int intRow = 0; intRow < dtable.Rows.Count; intRow++)
      {
        GetData(intRow);
        if (CandidateFilerId.Text == strCandidateFilerID)
        {
          break;
        }
      }

    }

    /// <summary>
    /// Returns 1 and leaves the match as the current row when found; otherwise returns 0.
    /// </summary>
    public int FindCandidatebyID_ReturnZeroOnNotFound(int intId)
    {
      for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
      {
        GetData(intRow);
        if (CandidateXId.Data == intId)
        {
          return 1;
        }
       
      }
      // On a miss, SqlInitialize is called and drow is cleared, so no earlier row stays current.
      // For example, searching for id 7 in rows 3, 5, 9 scans all three, then resets and returns
      // 0.
      SqlInitialize();
      drow = null;

      return 0;
    }

    /// <summary>
    /// Overwrites any existing strWhere filter with one on the CandidateXId column (CL017483 equals
    /// _CL_CandidateXId) and reloads from the database. The current row, and any earlier filter,
    /// are replaced as a result.
    /// </summary>
    public string FindCandidateNamebyID(int intVtrId)
    {
      strWhere = "CL017483=" + intVtrId.ToString();
      SetSqlSelect();
      SqlLoad(null);
      return LastFirstMiddleName.Text;

    }
    public string FindFECbyID(int intVtrId)
    {
     
      // Returns the filer id of the first row whose CandidateXId matches, leaving that row
      // current.
      for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
      {
        GetData(intRow);
        if (CandidateXId.Data == intVtrId)
        {
          return CandidateFilerId.Text;
        }

      }
      // A miss is logged to the console and reported to the caller as an empty string rather than
      // an exception.
      ExtCore.ExtCore_Console.WriteLine(context, "candidate xid not found for id=" + intVtrId.ToString());
      return "";
    }
    public string FindOfficecode(string strCandidateFilerID)
    {
      // A single space, not an empty string, is returned when no row matches.
      string strOfficecode = " ";
      // The loop has no break, so with duplicate filer ids the office code of the last matching
      // row wins, and the last row scanned stays current.
      for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
      {
        GetData(intRow);
        if (CandidateFilerId.Text == strCandidateFilerID)
        {
          strOfficecode = CandidateOfficeTypeCode.Text;
        }
      }

      return strOfficecode;
    }

    public override string  GetDescription()
    {
    // For example, a stored name of "Lee, Ann" with a RecordID of 42 gives "Lee, Ann [42]".
    return LastFirstMiddleName.Text + " [" + RecordID.ToString() + "]";
    }

    /// <summary>
    /// Joins the non-empty name parts with single spaces. For example, First "Ann", Middle "", Last
    /// "Lee" gives "Ann Lee", and First "", Middle "", Last "Lee" gives "Lee".
    /// </summary>
    public string  GetFirstMiddleLast()
    {
      string     strReturn;

      strReturn = FirstName.Text;

      if (MiddleName.Text != "")
      {
        if (strReturn != "")
        {
          strReturn = strReturn + " ";
        }
        strReturn = strReturn + MiddleName.Text;

      }

      if (strReturn != "")
      {
        strReturn = strReturn + " ";
      }
      strReturn = strReturn + LastName.Text;

      return strReturn;
    }

    public string GetLastFirstMiddle()
    {
      string     strReturn;

      // The comma is always inserted, so an empty first name still yields "Lee, ". With Middle
      // "B", the result is "Lee, Ann B".
      strReturn = LastName.Text + ", " + FirstName.Text;
      if (MiddleName.Text != "")
      {
        strReturn = strReturn + " " + MiddleName.Text;
      }

      return strReturn;
    }

    /// <summary>
    /// Uses GetType(), so a subclass reports its own members. The binding flags omit Static, which
    /// leaves out _StaticData and the const column ids and names.
    /// </summary>
    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() =>
      (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));


    public string GetTitleFirstMiddleLastSuffix()
    {
      string     strReturn;

      strReturn = "";
      // Builds on GetFirstMiddleLast. For example, Title "Dr", names Ann B Lee and Suffix "Jr"
      // give "Dr Ann B Lee, Jr".
      strReturn = GetFirstMiddleLast();

      if (Title.Text != "")
      {
        strReturn = Title.Text + " " + strReturn;
      }

      // The suffix gets a ", " separator only when something precedes it; otherwise the suffix
      // stands alone.
      if (Suffix.Text != "")
      {
        if (strReturn != "")
        {
          strReturn = strReturn + ", ";
        }
        strReturn = strReturn + Suffix.Text;
      }

      return strReturn;
    }
    /// <summary>
    /// The attributes record the join in declarative form: an outer join linking OfficeTypeId on
    /// both tables and stored in the sqlofficetype field.
    /// </summary>
    [AutoUpdate]
    [ExtCore.JoinOuterAttribute]
		[ExtCore.JoinLinkageAttribute("OfficeTypeId", "OfficeTypeId")]
		[ExtCore.JoinTableReferenceAttribute("sqlofficetype")]
		public   TrlCore_SqlTable_OfficeType JoinOuter_OfficeType()
		{
			// A second request on the same instance throws. Calling JoinSearchTables after a
			// manual join fails this way.
			if (sqlofficetype != null)
			{
				throw new ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Candidate.CS", "JoinOuter_OfficeType", 648);
			}

			// The joined table shares this table's context.
			sqlofficetype = new TrlCore_SqlTable_OfficeType(context);

			// Being an outer join, candidates whose OfficeTypeId is null or unmatched are kept
			// rather than dropped.
			JoinOuter(sqlofficetype, OfficeTypeId, sqlofficetype.OfficeTypeId);
			return sqlofficetype;
		}

		public override void  JoinSearchTables()
    {
      JoinOuter_OfficeType();
    }

    public override void  SetDefaultOrder()
    {
      // Matches the columns of the first index, so keep the two in step if either changes.
      SetOrder(LastName, FirstName, MiddleName, CandidateXId);
    }

    public override void  SetTableInfo()
    {
      TableName = "TB017475";
      TableId = 17475;
      ViewName = "viewFederalCandidate";
      DisplayName = "Federal Candidate(s)";
      SymbolicName = "Federal Candidate(s)";
      TriggersSupplied = true;
      ApplicationModes.AddIfNeeded(43957);
      ApplicationModes.AddIfNeeded(44182);
      // Called last, after the table name, id, view and modes have all been assigned.
      SqlInitialize();
    }

	  protected   ExtCore.ExtCore_DescBool _CandidateFederalFlag = null;
	  public const int _ID_CandidateFederalFlag = 17476;
	  public const string _CL_CandidateFederalFlag = "CL017476";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescBool CandidateFederalFlag
	  {
	    get
	    {
	      // Every column property follows this same pattern: the descriptor is created on first
	      // access from its numeric id and column name, whose digits match. For example, 17476
	      // pairs with "CL017476".
	      if (_CandidateFederalFlag == null)
	      {
		_CandidateFederalFlag = CreateDescBool(_ID_CandidateFederalFlag, _CL_CandidateFederalFlag, "CandidateFederalFlag");
	      }
	      return _CandidateFederalFlag;
	    }
	  }
    protected   ExtCore.ExtCore_DescBool _Selected = null;
	  public const int _ID_Selected = 17484;
	  public const string _CL_Selected = "CL017484";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescBool Selected
	  {
	    get
	    {
	      if (_Selected == null)
	      {
		_Selected = CreateDescBool(_ID_Selected, _CL_Selected, "Selected");
	      }
	      return _Selected;
	    }
	  }
    protected   ExtCore.ExtCore_DescInteger _CandidateXId = null;
	  public const int _ID_CandidateXId = 17483;
	  public const string _CL_CandidateXId = "CL017483";
	  [ExtCore.ColumnDescriptor]
	  [ExtCore.IdentityKeyAttribute]
	  public   ExtCore.ExtCore_DescInteger CandidateXId
	  {
	    get
	    {
	      if (_CandidateXId == null)
	      {
		// Created as the identity descriptor; its value is what the id lookups compare and the
		// final column in both indexes and the default order.
		_CandidateXId = CreateDescInteger_Identity(_ID_CandidateXId, _CL_CandidateXId, "CandidateXId");
	      }
	      return _CandidateXId;
	    }
	  }
    protected   ExtCore.ExtCore_DescInteger _OfficeTypeId = null;
	  public const int _ID_OfficeTypeId = 17559;
	  public const string _CL_OfficeTypeId = "CL017559";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescInteger OfficeTypeId
	  {
	    get
	    {
	      if (_OfficeTypeId == null)
	      {
		_OfficeTypeId = CreateDescInteger(_ID_OfficeTypeId, _CL_OfficeTypeId, "OfficeTypeId");
		// Must stay nullable for the outer join and passive constraint to accept candidates that
		// have no office type.
		_OfficeTypeId.NullAllowed = true;
	      }
	      return _OfficeTypeId;
	    }
	  }
    protected   ExtCore.ExtCore_DescInteger _PartyTypeId = null;
	  public const int _ID_PartyTypeId = 17560;
	  public const string _CL_PartyTypeId = "CL017560";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescInteger PartyTypeId
	  {
	    get
	    {
	      if (_PartyTypeId == null)
	      {
		_PartyTypeId = CreateDescInteger(_ID_PartyTypeId, _CL_PartyTypeId, "PartyTypeId");
	      }
	      return _PartyTypeId;
	    }
	  }
    protected   ExtCore.ExtCore_DescString _CandidateFilerId = null;
	  public const int _ID_CandidateFilerId = 17477;
	  public const string _CL_CandidateFilerId = "CL017477";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString CandidateFilerId
	  {
	    get
	    {
	      if (_CandidateFilerId == null)
	      {
		_CandidateFilerId = CreateDescString(_ID_CandidateFilerId, _CL_CandidateFilerId, "CandidateFilerId", 9);
		// Marked editable, unlike most columns here, which leave AllowEdit untouched.
		_CandidateFilerId.AllowEdit = true;
	      }
	      return _CandidateFilerId;
	    }
	  }
    protected   ExtCore.ExtCore_DescString _CandidateLocalDistrict = null;
	  public const int _ID_CandidateLocalDistrict = 41800;
	  public const string _CL_CandidateLocalDistrict = "CL041800";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString CandidateLocalDistrict
	  {
	    get
	    {
	      if (_CandidateLocalDistrict == null)
	      {
		_CandidateLocalDistrict = CreateDescString(_ID_CandidateLocalDistrict, _CL_CandidateLocalDistrict, "CandidateLocalDistrict", 38);
	      }
	      return _CandidateLocalDistrict;
	    }
	  }
    protected   ExtCore.ExtCore_DescString _CandidateOfficeDistrict = null;
	  public const int _ID_CandidateOfficeDistrict = 17479;
	  public const string _CL_CandidateOfficeDistrict = "CL017479";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString CandidateOfficeDistrict
	  {
	    get
	    {
	      if (_CandidateOfficeDistrict == null)
	      {
		_CandidateOfficeDistrict = CreateDescString(_ID_CandidateOfficeDistrict, _CL_CandidateOfficeDistrict, "CandidateOfficeDistrict", 2);
	      }
	      return _CandidateOfficeDistrict;
	    }
	  }
    protected   ExtCore.ExtCore_DescString _CandidateOfficeState = null;
	  public const int _ID_CandidateOfficeState = 17480;
	  public const string _CL_CandidateOfficeState = "CL017480";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString CandidateOfficeState
	  {
	    get
	    {
	      if (_CandidateOfficeState == null)
	      {
		_CandidateOfficeState = CreateDescString(_ID_CandidateOfficeState, _CL_CandidateOfficeState, "CandidateOfficeState", 2);
	      }
	      return _CandidateOfficeState;
	    }
	  }
    protected   ExtCore.ExtCore_DescString _CandidateOfficeTypeCode = null;
	  public const int _ID_CandidateOfficeTypeCode = 17481;
	  public const string _CL_CandidateOfficeTypeCode = "CL017481";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString CandidateOfficeTypeCode
	  {
	    get
	    {
	      if (_CandidateOfficeTypeCode == null)
	      {
		// This code is what FindOfficecode returns for a matched filer id.
		_CandidateOfficeTypeCode = CreateDescString(_ID_CandidateOfficeTypeCode, _CL_CandidateOfficeTypeCode, "CandidateOfficeTypeCode", 1);
	      }
	      return _CandidateOfficeTypeCode;
	    }
	  }
    protected   ExtCore.ExtCore_DescString _CandidatePartyTypeCode = null;
	  public const int _ID_CandidatePartyTypeCode = 17482;
	  public const string _CL_CandidatePartyTypeCode = "CL017482";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString CandidatePartyTypeCode
	  {
	    get
	    {
	      if (_CandidatePartyTypeCode == null)
	      {
		_CandidatePartyTypeCode = CreateDescString(_ID_CandidatePartyTypeCode, _CL_CandidatePartyTypeCode, "CandidatePartyTypeCode", 3);
	      }
	      return _CandidatePartyTypeCode;
	    }
	  }
    protected   ExtCore.ExtCore_DescString _CommitteeName = null;
	  public const int _ID_CommitteeName = 50536;
	  public const string _CL_CommitteeName = "CL050536";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString CommitteeName
	  {
	    get
	    {
	      if (_CommitteeName == null)
	      {
		_CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 255);
	      }
	      return _CommitteeName;
	    }
	  }
    protected   ExtCore.ExtCore_DescString _FirstName = null;
	  public const int _ID_FirstName = 44692;
	  public const string _CL_FirstName = "CL044692";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString FirstName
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
    protected   ExtCore.ExtCore_DescString _LastFirstMiddleName = null;
	  public const int _ID_LastFirstMiddleName = 17478;
	  public const string _CL_LastFirstMiddleName = "CL017478";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString LastFirstMiddleName
	  {
	    get
	    {
	      if (_LastFirstMiddleName == null)
	      {
		_LastFirstMiddleName = CreateDescString(_ID_LastFirstMiddleName, _CL_LastFirstMiddleName, "LastFirstMiddleName", 255);
		// Editable, and read by GetDescription and FindCandidateNamebyID as the stored full name,
		// independent of the separate name parts.
		_LastFirstMiddleName.AllowEdit = true;
	      }
	      return _LastFirstMiddleName;
	    }
	  }
    protected   ExtCore.ExtCore_DescString _LastName = null;
	  public const int _ID_LastName = 44693;
	  public const string _CL_LastName = "CL044693";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString LastName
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
    protected   ExtCore.ExtCore_DescString _MiddleName = null;
	  public const int _ID_MiddleName = 44695;
	  public const string _CL_MiddleName = "CL044695";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString MiddleName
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
    protected   ExtCore.ExtCore_DescString _Suffix = null;
	  public const int _ID_Suffix = 44696;
	  public const string _CL_Suffix = "CL044696";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString Suffix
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
    protected   ExtCore.ExtCore_DescString _Title = null;
	  public const int _ID_Title = 44694;
	  public const string _CL_Title = "CL044694";
	  [ExtCore.ColumnDescriptor]
	  public   ExtCore.ExtCore_DescString Title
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

  }
}
