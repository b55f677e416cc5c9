/*
 * Describes the Precinct table (TB046656) to the ExtCore SQL layer. Each column is a descriptor
 * that is created on first access from a numeric id and a matching "CL" column name. Virtual
 * columns carry derivation methods that return SQL expression text, mostly correlated COUNT
 * subqueries over voters whose home address is in the precinct. Constraints, an index, a default
 * order, two fixed column groups and a per-ward query shape the SQL the base class builds.
 * UpdateVirtualColumns fills the four percentage columns in the loaded DataTable rows from counts
 * and goals, because their SQL derivation is only a constant zero.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

#endregion


namespace TrlCore
  {
  //===========================================================
  /// <summary>
  /// TrlCore_SqlTable_Precinct (Public, Partition)
  /// </summary>
  //===========================================================

  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_Precinct : TrlCore_SqlTable
    {
    /// <summary>
    /// One static instance is shared by every TrlCore_SqlTable_Precinct object. The StaticData
    /// override hands it to the base class, so per-table metadata is not rebuilt for each instance.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();


    // ----------------------------
    // ----- Property Storage -----
    // ----------------------------
    protected ExtCore_DescBool _ElectionAnalysisEnabled;
    protected ExtCore_DescBool _PollWatchEnabled;
    protected ExtCore_DescBool _SelectedForPollWatch;
    /// <summary>
    /// Each column has an _ID_ number and a _CL_ name, and the name is "CL" followed by the id
    /// zero-padded to six digits (57824 becomes "CL057824"). The _CL_ string is the physical column
    /// name used in SQL and in derivation text.
    /// </summary>
    public const int _ID_SelectedForPollWatch = 57824;
    public const String _CL_SelectedForPollWatch = "CL057824";
    protected ExtCore_DescDecimal _CanvassingCompletedPercentage;
    protected ExtCore_DescDecimal _CanvassingGoal;
    protected ExtCore_DescDecimal _FavorablesGoal;
    protected ExtCore_DescDecimal _FavorablesIdentifiedPercentage;
    protected ExtCore_DescDecimal _LawnSignsGoal;
    protected ExtCore_DescDecimal _LawnSignsInstalledPercentage;
    protected ExtCore_DescDecimal _Goal04;
    protected ExtCore_DescDecimal _VotedGoal;
    protected ExtCore_DescDecimal _VotedPercentage;
    /// <summary>
    /// Ids for the decimal goal and percentage columns. Each must match the six digits of its _CL_
    /// partner below.
    /// </summary>
    public const int _ID_CanvassingCompletedPercentage = 57572;
    public const int _ID_CanvassingGoal = 57566;
    public const int _ID_FavorablesGoal = 57567;
    public const int _ID_FavorablesIdentifiedPercentage = 57574;
    public const int _ID_LawnSignsGoal = 57568;
    public const int _ID_LawnSignsInstalledPercentage = 57576;
    public const int _ID_Goal04 = 57569;
    public const int _ID_VotedGoal = 57704;
    public const int _ID_VotedPercentage = 57705;
    /// <summary>
    /// These are the physical column names for the decimal columns. They follow the same "CL" plus
    /// six-digit pattern as the ids above.
    /// </summary>
    public const String _CL_CanvassingCompletedPercentage = "CL057572";
    public const String _CL_CanvassingGoal = "CL057566";
    public const String _CL_FavorablesGoal = "CL057567";
    public const String _CL_FavorablesIdentifiedPercentage = "CL057574";
    public const String _CL_LawnSignsGoal = "CL057568";
    public const String _CL_LawnSignsInstalledPercentage = "CL057576";
    public const String _CL_Goal04 = "CL057569";
    public const String _CL_VotedGoal = "CL057704";
    public const String _CL_VotedPercentage = "CL057705";


    /// <summary>
    /// These integer descriptor fields stay null until their property getter first runs. Every
    /// getter below assigns its field once and returns the cached descriptor after that.
    /// </summary>
    protected ExtCore_DescInteger _CanvassingCompleted;
    protected ExtCore_DescInteger _ContactCount;
    protected ExtCore_DescInteger _FavorablesIdentified;
    protected ExtCore_DescInteger _LawnSignsInstalled;
    protected ExtCore_DescInteger _PollWatchersAssigned;
    protected ExtCore_DescInteger _PrecinctId;
    protected ExtCore_DescInteger _PetitionsSigned;
    protected ExtCore_DescInteger _TargetContactCount;
    protected ExtCore_DescInteger _UseCount;
    protected ExtCore_DescInteger _VotedCount;
    public const int _ID_VotedCount = 57695;
    public const String _CL_VotedCount = "CL057695";


    protected ExtCore_DescInteger _WardId;
    protected ExtCore_DescString _PollAddress;
    protected ExtCore_DescString _PollCity;
    protected ExtCore_DescString _PollLocation;
    protected ExtCore_DescString _PollNationCode;
    protected ExtCore_DescString _PollState;
    protected ExtCore_DescString _PollStreet;
    protected ExtCore_DescString _PollStreet2;
    protected ExtCore_DescString _PollZipCode;
    protected ExtCore_DescString _PrecinctCode;
    protected ExtCore_DescString _PrecinctName;
    /// <summary>
    /// Ids for the integer, boolean and string columns. GetDerivation_PollAddress refers to the
    /// PollStreet, PollStreet2, PollCity, PollState and PollZipCode columns through the literal CL
    /// names that match these ids.
    /// </summary>
    public const int _ID_CanvassingCompleted = 57571;
    public const int _ID_ContactCount = 57577;
    public const int _ID_ElectionAnalysisEnabled = 57694;
    public const int _ID_FavorablesIdentified = 57573;
    public const int _ID_LawnSignsInstalled = 57575;
    public const int _ID_PetitionsSigned = 57630;
    public const int _ID_PollAddress = 57835;
    public const int _ID_PollCity = 46652;
    public const int _ID_PollLocation = 46649;
    public const int _ID_PollNationCode = 46655;
    public const int _ID_PollState = 46653;
    public const int _ID_PollStreet = 46650;
    public const int _ID_PollStreet2 = 46651;
    public const int _ID_PollWatchEnabled = 52476;
    public const int _ID_PollWatchersAssigned = 57838;
    public const int _ID_PollZipCode = 46654;
    public const int _ID_PrecinctCode = 50585;
    public const int _ID_PrecinctId = 46647;
    public const int _ID_PrecinctName = 46648;
    public const int _ID_TargetContactCount = 57582;
    public const int _ID_UseCount = 52384;
    public const int _ID_WardId = 57700;
    /// <summary>
    /// These CL names must stay in step with the ids above and with the literal column names
    /// written into GetDerivation_PollAddress.
    /// </summary>
    public const String _CL_CanvassingCompleted = "CL057571";
    public const String _CL_ContactCount = "CL057577";
    public const String _CL_ElectionAnalysisEnabled = "CL057694";
    public const String _CL_FavorablesIdentified = "CL057573";
    public const String _CL_LawnSignsInstalled = "CL057575";
    public const String _CL_PetitionsSigned = "CL057630";
    public const String _CL_PollAddress = "CL057835";
    public const String _CL_PollCity = "CL046652";
    public const String _CL_PollLocation = "CL046649";
    public const String _CL_PollNationCode = "CL046655";
    public const String _CL_PollState = "CL046653";
    public const String _CL_PollStreet = "CL046650";
    public const String _CL_PollStreet2 = "CL046651";
    public const String _CL_PollWatchEnabled = "CL052476";
    public const String _CL_PollWatchersAssigned = "CL057838";
    public const String _CL_PollZipCode = "CL046654";
    public const String _CL_PrecinctCode = "CL050585";
    public const String _CL_PrecinctId = "CL046647";
    public const String _CL_PrecinctName = "CL046648";
    public const String _CL_TargetContactCount = "CL057582";
    public const String _CL_UseCount = "CL052384";
    public const String _CL_WardId = "CL057700";

    // --------------------
    // ----- Property -----
    // --------------------
    public new TrlCore_Context context
      {
      // Hides the base context with the typed TrlCore_Context. The "as" cast yields null if the
      // base context is some other type, so the derivation methods that use context.global need a
      // TrlCore_Context.
      get { return (base.context as TrlCore_Context); }
      }

    /// <summary>
    /// Returns the class-wide static object, so every instance reports the same static data.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData
      {
      get { return _StaticData; }
      }

    [ColumnDescriptor]
    public ExtCore_DescBool ElectionAnalysisEnabled
      {
      get
        {
        // Lazy creation means the descriptor exists only after something reads this property.
        // DefineConstraints, DefineIndexes and the column-group methods create the descriptors
        // they touch by reading them.
        if (_ElectionAnalysisEnabled == null)
          { _ElectionAnalysisEnabled = CreateDescBool(_ID_ElectionAnalysisEnabled, _CL_ElectionAnalysisEnabled, "ElectionAnalysisEnabled"); }
        return _ElectionAnalysisEnabled;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescBool PollWatchEnabled
      {
      get
        {
        // This is one of several descriptors created with an extra true argument, passed here for
        // the boolean PollWatchEnabled column.
        if (_PollWatchEnabled == null)
          { _PollWatchEnabled = CreateDescBool(_ID_PollWatchEnabled, _CL_PollWatchEnabled, "PollWatchEnabled", true); }
        return _PollWatchEnabled;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool SelectedForPollWatch
      {
      get
        {
        // This local function is passed to the descriptor as the derivation. Its SQL is the
        // constant (0), so this column reads as 0 in every row selected through this table.
        String GetDerivation()
          { return "(0)"; }
        if (_SelectedForPollWatch == null)
          { _SelectedForPollWatch = CreateDescBool(_ID_SelectedForPollWatch, _CL_SelectedForPollWatch, "SelectedForPollWatch", GetDerivation); }
        return _SelectedForPollWatch;
        }
      }

    /// <summary>
    /// CanvassingCompletedPercentage - VirtualColumnDescriptor (Public, Virtual)
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal CanvassingCompletedPercentage
      {
      get
        {
        // The SQL derivation is a constant (0.00). The real percentage is written into the rows by
        // UpdateVirtualColumns when the needed columns are selected.
        String GetDerivation()
          { return "(0.00)"; }
        if (_CanvassingCompletedPercentage == null) 
          { _CanvassingCompletedPercentage = CreateDescDecimal(_ID_CanvassingCompletedPercentage, _CL_CanvassingCompletedPercentage, "CanvassingCompletedPercentage", 2, GetDerivation); }
        return _CanvassingCompletedPercentage;
        }
      }

    /// <summary>
    /// CanvassingGoal - ColumnDescriptor (Public, Virtual)
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescDecimal CanvassingGoal
      {
      get
        {
        // This is a stored goal column with no derivation. UpdateVirtualColumns treats its value
        // as a percentage of TargetContactCount.
        if (_CanvassingGoal == null)
          { _CanvassingGoal = CreateDescDecimal(_ID_CanvassingGoal, _CL_CanvassingGoal, "CanvassingGoal", 2); }
        return _CanvassingGoal;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescDecimal FavorablesGoal
      {
      get
        {
        // This stored goal feeds the FavorablesIdentifiedPercentage calculation in
        // UpdateVirtualColumns.
        if (_FavorablesGoal == null)
          { _FavorablesGoal = CreateDescDecimal(_ID_FavorablesGoal, _CL_FavorablesGoal, "FavorablesGoal", 2); }
        return _FavorablesGoal;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal FavorablesIdentifiedPercentage
      {
      get
        {
        // The SQL yields 0.00. UpdateVirtualColumns replaces it from FavorablesIdentified,
        // FavorablesGoal and TargetContactCount.
        String GetDerivation()
          { return "(0.00)"; }
        if (_FavorablesIdentifiedPercentage == null) 
          { _FavorablesIdentifiedPercentage = CreateDescDecimal(_ID_FavorablesIdentifiedPercentage, _CL_FavorablesIdentifiedPercentage, "FavorablesIdentifiedPercentage", 2, GetDerivation); }
        return _FavorablesIdentifiedPercentage;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescDecimal LawnSignsGoal
      {
      get
        {
        // This stored goal feeds the LawnSignsInstalledPercentage calculation in
        // UpdateVirtualColumns.
        if (_LawnSignsGoal == null)
          { _LawnSignsGoal = CreateDescDecimal(_ID_LawnSignsGoal, _CL_LawnSignsGoal, "LawnSignsGoal", 2); }
        return _LawnSignsGoal;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal LawnSignsInstalledPercentage
      {
      get
        {
        // The SQL yields 0.00. UpdateVirtualColumns replaces it from LawnSignsInstalled,
        // LawnSignsGoal and TargetContactCount.
        String GetDerivation()
          { return "(0.00)"; }
        if (_LawnSignsInstalledPercentage == null) 
          { _LawnSignsInstalledPercentage = CreateDescDecimal(_ID_LawnSignsInstalledPercentage, _CL_LawnSignsInstalledPercentage, "LawnSignsInstalledPercentage", 2, GetDerivation); }
        return _LawnSignsInstalledPercentage;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescDecimal Goal04
      {
      get
        {
        // This is a stored decimal goal column. No percentage in this class reads it.
        if (_Goal04 == null)
          { _Goal04 = CreateDescDecimal(_ID_Goal04, _CL_Goal04, "Goal04", 2); }
        return _Goal04;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescDecimal VotedGoal
      {
      get
        {
        // This stored goal feeds the VotedPercentage calculation in UpdateVirtualColumns.
        if (_VotedGoal == null)
          { _VotedGoal = CreateDescDecimal(_ID_VotedGoal, _CL_VotedGoal, "VotedGoal", 2); }
        return _VotedGoal;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal VotedPercentage
      {
      get
        {
        // The SQL yields 0.00. UpdateVirtualColumns replaces it from VotedCount, VotedGoal and
        // TargetContactCount.
        String GetDerivation()
          { return "(0.00)"; }
        if (_VotedPercentage == null) 
          { _VotedPercentage = CreateDescDecimal(_ID_VotedPercentage, _CL_VotedPercentage, "VotedPercentage", 2, GetDerivation); }
        return _VotedPercentage;
        }
      }


    [VirtualColumnDescriptor]
    public ExtCore_DescInteger CanvassingCompleted
      {
      get
        {
        // The derivation is the method group GetDerivation_CanvassingCompleted, which builds a
        // correlated voter count instead of returning a constant.
        if (_CanvassingCompleted == null)
          { _CanvassingCompleted = CreateDescInteger(_ID_CanvassingCompleted, _CL_CanvassingCompleted, "CanvassingCompleted", GetDerivation_CanvassingCompleted); }
        return _CanvassingCompleted;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger ContactCount
      {
      get
        {
        // ContactCount is derived by GetDerivation_ContactCount as the number of non-deleted
        // voters whose home address is in this precinct.
        if (_ContactCount == null)
          { _ContactCount = CreateDescInteger(_ID_ContactCount, _CL_ContactCount, "ContactCount", GetDerivation_ContactCount); }
        return _ContactCount;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger FavorablesIdentified
      {
      get
        {
        if (_FavorablesIdentified == null)
          { _FavorablesIdentified = CreateDescInteger(_ID_FavorablesIdentified, _CL_FavorablesIdentified, "FavorablesIdentified", GetDerivation_FavorablesIdentified); }
        return _FavorablesIdentified;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger LawnSignsInstalled
      {
      get
        {
        if (_LawnSignsInstalled == null)
          { _LawnSignsInstalled = CreateDescInteger(_ID_LawnSignsInstalled, _CL_LawnSignsInstalled, "LawnSignsInstalled", GetDerivation_LawnSignsInstalled); }
        return _LawnSignsInstalled;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger PetitionsSigned
      {
      get
        {
        if (_PetitionsSigned == null)
          { _PetitionsSigned = CreateDescInteger(_ID_PetitionsSigned, _CL_PetitionsSigned, "PetitionsSigned", GetDerivation_PetitionsSigned); }
        return _PetitionsSigned;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger PollWatchersAssigned
      {
      get
        {
        if (_PollWatchersAssigned == null)
          { _PollWatchersAssigned = CreateDescInteger(_ID_PollWatchersAssigned, _CL_PollWatchersAssigned, "PollWatchersAssigned", GetDerivation_PollWatchersAssigned); }
        return _PollWatchersAssigned;
        }
      }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger PrecinctId
      {
      get
        {
        // PrecinctId is the identity key. Every derivation below correlates its subquery on this
        // column's SqlColName.
        if (_PrecinctId == null)
          { _PrecinctId = CreateDescInteger_Identity(_ID_PrecinctId, _CL_PrecinctId, "PrecinctId"); }
        return _PrecinctId;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger TargetContactCount
      {
      get
        {
        // This count is the base that UpdateVirtualColumns multiplies by each goal percentage. All
        // four percentage calculations need this column to be selected.
        if (_TargetContactCount == null)
          { _TargetContactCount = CreateDescInteger(_ID_TargetContactCount, _CL_TargetContactCount, "TargetContactCount", GetDerivation_TargetContactCount); }
        return _TargetContactCount;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger UseCount
      {
      get
        {
        // The count comes from GetDerivation_UseCount and is computed by SQL, not stored.
        if (_UseCount == null)
          { _UseCount = CreateDescInteger(_ID_UseCount, _CL_UseCount, "UseCount", GetDerivation_UseCount); }
        return _UseCount;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger VotedCount
      {
      get
        {
        // GetDerivation_VotedCount may read the current election row while the SQL is being built,
        // so creating this descriptor can reach the database.
        if (_VotedCount == null)
          { _VotedCount = CreateDescInteger(_ID_VotedCount, _CL_VotedCount, "VotedCount", GetDerivation_VotedCount); }
        return _VotedCount;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescInteger WardId
      {
      get
        {
        // WardId is the only descriptor in this class that sets NullAllowed explicitly, so a
        // precinct row may have no ward. The foreign key in DefineConstraints applies to this
        // column.
        if (_WardId == null)
          { _WardId = CreateDescInteger(_ID_WardId, _CL_WardId, "WardId"); 
            _WardId.NullAllowed = true;
            }
        return _WardId;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore_DescString PollAddress
      {
      get
        {
        // PollAddress is assembled in SQL from the stored poll street, city, state and zip
        // columns. The nation code is not included.
        if (_PollAddress == null)
          { _PollAddress = CreateDescString(_ID_PollAddress, _CL_PollAddress, "PollAddress", 255, GetDerivation_PollAddress); }
        return _PollAddress;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString PollCity
      {
      get
        {
        // The string columns pass 255 and true to CreateDescString. PollCity's CL name is one of
        // the names GetDerivation_PollAddress concatenates.
        if (_PollCity == null)
          { _PollCity = CreateDescString(_ID_PollCity, _CL_PollCity, "PollCity", 255, true); }
        return _PollCity;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString PollLocation
      {
      get
        {
        if (_PollLocation == null)
          { _PollLocation = CreateDescString(_ID_PollLocation, _CL_PollLocation, "PollLocation", 255, true); }
        return _PollLocation;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString PollNationCode
      {
      get
        {
        if (_PollNationCode == null)
          { _PollNationCode = CreateDescString(_ID_PollNationCode, _CL_PollNationCode, "PollNationCode", 255, true); }
        return _PollNationCode;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString PollState
      {
      get
        {
        if (_PollState == null)
          { _PollState = CreateDescString(_ID_PollState, _CL_PollState, "PollState", 255, true); }
        return _PollState;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString PollStreet
      {
      get
        {
        if (_PollStreet == null)
          { _PollStreet = CreateDescString(_ID_PollStreet, _CL_PollStreet, "PollStreet", 255, true); }
        return _PollStreet;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString PollStreet2
      {
      get
        {
        if (_PollStreet2 == null)
          { _PollStreet2 = CreateDescString(_ID_PollStreet2, _CL_PollStreet2, "PollStreet2", 255, true); }
        return _PollStreet2;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString PollZipCode
      {
      get
        {
        if (_PollZipCode == null)
          { _PollZipCode = CreateDescString(_ID_PollZipCode, _CL_PollZipCode, "PollZipCode", 255, true); }
        return _PollZipCode;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString PrecinctCode
      {
      get
        {
        if (_PrecinctCode == null)
          { _PrecinctCode = CreateDescString(_ID_PrecinctCode, _CL_PrecinctCode, "PrecinctCode", 255, true); }
        return _PrecinctCode;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString PrecinctName
      {
      get
        {
        if (_PrecinctName == null)
          { _PrecinctName = CreateDescString(_ID_PrecinctName, _CL_PrecinctName, "PrecinctName", 255, true); }
        return _PrecinctName;
        }
      }


    //================
    // Constructor(s)
    //================
    public TrlCore_SqlTable_Precinct(TrlCore_Context context)
      : base(context)
      {
      }

    //================
    // Constructor(s)
    //================
    public TrlCore_SqlTable_Precinct(TrlCore_Context context, Boolean flgSelect)
      : base(context, flgSelect)
      {
      }

    //================
    // Constructor(s)
    //================
    public TrlCore_SqlTable_Precinct(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
      {
      }

    //================
    // Constructor(s)
    //================
    public TrlCore_SqlTable_Precinct(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
      : base(context, sqldatabase, flgSelect)
      {
      }
 


    //-----------------------------------------------------------
    // CreateTableExtension
    //-----------------------------------------------------------
    public override void CreateTableExtension()
      {
      // A table extension is requested only once per instance. A second call returns as soon as
      // _TableExtension is set.
      if (_TableExtension != null)
        return;

      // The result of GetInstance_Precinct is not used here.
      context.global.TableExtensions.GetInstance_Precinct(this);
      }

    //-----------------------------------------------------------
    // Correct
    //-----------------------------------------------------------
    public override void Correct(ExtCore_SqlConn sqlconn)
    {
    }

    //-----------------------------------------------------------
    // DefineConstraints
    //-----------------------------------------------------------
    public override void DefineConstraints()
      {
      // Adds a foreign key from WardId to column CL057619 of table TB057625. Both names are
      // literal strings, not constants from this class.
      DefineConstraint_Foreign(WardId, "TB057625", "CL057619");
      // PrecinctName and PrecinctCode are declared in one call, so they are registered together as
      // one unique constraint.
      DefineConstraint_Unique(PrecinctName, PrecinctCode);
      }

    //-----------------------------------------------------------
    // DefineIndexes
    //-----------------------------------------------------------
    public override void DefineIndexes()
      {
      // This index covers the WardId filter that SelectRowsForWard applies.
      DefineIndex(WardId);
      }

    /// <summary>
    /// GetDerivation_PollAddress - Derivation (Public, Virtual)
    /// </summary>
    public String GetDerivation_PollAddress()
      {
      // Nothing is read from the row here. The method returns fixed SQL that joins the stored poll
      // address parts with separators only where neighbouring parts are non-empty.
      String strD = "";

      // Each part is wrapped in ISNULL(...,'') so a NULL behaves like an empty string. For street
      // "1 Main", street2 "Apt 2", city "Town", state "ST" and zip "12345" the result is "1 Main
      // Apt 2, Town, ST 12345". With only city "Town" set, no separator condition holds and the
      // result is "Town". The outer LTRIM and RTRIM remove leading and trailing spaces.
      strD = "(LTRIM(RTRIM(ISNULL(CL046650,'') + CASE WHEN ISNULL(CL046650,'')<>'' AND ISNULL(CL046651,'')<>'' THEN ' ' ELSE '' END + ISNULL(CL046651,'') + CASE WHEN (ISNULL(CL046652,'')<>'' OR ISNULL(CL046653,'')<>'' OR ISNULL(CL046654,'')<>'') AND (ISNULL(CL046650,'')<>'' OR ISNULL(CL046651,'')<>'') THEN ', ' ELSE '' END + ISNULL(CL046652,'') + CASE WHEN ISNULL(CL046653,'')<>'' AND ISNULL(CL046652,'')<>'' THEN ', ' ELSE '' END + ISNULL(CL046653,'') + CASE WHEN ISNULL(CL046654,'')<>'' AND (ISNULL(CL046652,'')<>'' OR ISNULL(CL046653,'')<>'') THEN ' ' ELSE '' END + ISNULL(CL046654,''))))";

      // The finished derivation text and its source location go to
      // TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly before being returned unchanged.
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strD, ExtCore_Debug.GetSourceLoc());
      return strD;
      }

    /// <summary>
    /// GetDerivation_PollWatchersAssigned - Derivation (Public, Virtual)
    /// </summary>
    public String GetDerivation_PollWatchersAssigned()
      {
      // Builds the correlation between TB057828's column CL057825 and this table's PrecinctId. The
      // trailing false is the same flag the other correlated derivations pass.
      String strWhere = StringFromRelation(context, PrecinctId, "=", "CL057825", false);
      String strSql;
      String strD;

      strSql = "(SELECT COUNT (*) FROM TB057828 WHERE " + strWhere + ")";
      // The SELECT is wrapped in one more pair of parentheses, so the expression can be embedded
      // as a scalar column value.
      strD = "(" + strSql + ")";

      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strD, ExtCore_Debug.GetSourceLoc());
      return strD;
      }

    /// <summary>
    /// GetDerivation_UseCount - Derivation (Public, Virtual)
    /// </summary>
    public String GetDerivation_UseCount()
      {
      // Correlates the voter table's PrecinctId with this Precinct row. Unlike ContactCount, this
      // count adds no DeleteDate condition.
      String strWhere = StringFromRelation(context, PrecinctId, "=", "CL052374", false);       // Voter.PrecinctId
      String strSql;
      String strD;

      strSql = "(SELECT COUNT (*) FROM TB044697 WHERE " + strWhere + ")";
      strD = "(" + strSql + ")";

      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strD, ExtCore_Debug.GetSourceLoc());
      return strD;
      }

    //----------------------------------------------------------
    //----------------------------------------------------------
    // The following methods are called by the derivations
    // of the virtual columns so that the agregation
    // can be completed across joins.
    //----------------------------------------------------------
    //----------------------------------------------------------

    /// <summary>
    /// GetDerivation_CanvassingCompleted - Derivation (Public, Virtual)
    /// </summary>
    public String GetDerivation_CanvassingCompleted()
      {
      // The Voter table object is used only as a SQL builder. Its outer join to the home address
      // gives the PrecinctId that ties each voter to a precinct.
      TrlCore_SqlTable_Voter sqlt = new TrlCore_SqlTable_Voter(context);
      TrlCore_SqlTable_Address sqlt_HomeAddress = sqlt.JoinOuter_HomeAddress();
      TrlCore_SqlTable_ListVoter sqlt_ListVoter = new TrlCore_SqlTable_ListVoter(context);
      String strWhere_ListVoter;
      String strExists_ListVoter;

      // Derivation
      strWhere_ListVoter = StringFromRelation(context, sqlt_ListVoter.VoterId, "=", sqlt.ContactId.SqlColName, false);
      strWhere_ListVoter = StringFromRelationAnd(context, strWhere_ListVoter, sqlt_ListVoter.ListDispositionId, "=", 1);
      // The EXISTS is written against the literal table name TB048928, built from the where text
      // above.
      strExists_ListVoter = StringFromExists(context, "TB048928", strWhere_ListVoter);

      // Main Query
      sqlt.Where(sqlt_HomeAddress.PrecinctId, "=", PrecinctId.SqlColName, false);
      // No DeleteDate condition is added in this derivation, unlike the attribute-based counts
      // below.
      sqlt.WhereAnd(strExists_ListVoter);

      // Return Derivation
      return sqlt.GetDerivation_Count();
      }

    /// <summary>
    /// GetDerivation_FavorablesIdentified - Derivation (Public, Virtual)
    /// </summary>
    public String GetDerivation_FavorablesIdentified()
      {
      // The attribute id list comes from context.global each time the derivation is built.
      List<int> aFavorablesAttrs = context.global.GetAttributeList_Favorables();
      // With no favorable attributes configured, the method returns the constant (0) and does not
      // build a subquery with an empty attribute filter.
      if (aFavorablesAttrs.Count == 0)
        { return "(0)"; }

      TrlCore_SqlTable_Voter sqlt = new TrlCore_SqlTable_Voter(context);
      TrlCore_SqlTable_Address sqlt_HomeAddress = sqlt.JoinOuter_HomeAddress();
      TrlCore_SqlTable_VoterAttributeAssignment sqltVAAssign = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      String strExists;

      // Derivation
      sqltVAAssign.Where(sqltVAAssign.ContactId, "=", sqlt.ContactId);
      sqltVAAssign.WhereInAnd(sqltVAAssign.AttributeId, aFavorablesAttrs);
      // The EXISTS uses the assignment builder's own table select and accumulated where text, so
      // the Where and WhereInAnd calls must come first.
      strExists = StringFromExists(context, sqltVAAssign.SetSqlSelect_Table(), sqltVAAssign.strWhere);

      // Main query
      sqlt.Where(sqlt_HomeAddress.PrecinctId, "=", PrecinctId.SqlColName, false);
      // Voters with a non-null DeleteDate are excluded from this count.
      sqlt.WhereAndNull(sqlt.DeleteDate);
      sqlt.WhereAnd(strExists);

      return sqlt.GetDerivation_Count();
      }

    /// <summary>
    /// GetDerivation_LawnSignsInstalled - Derivation (Public, Virtual)
    /// </summary>
    public String GetDerivation_LawnSignsInstalled()
      {
      // Same correlated pattern as CanvassingCompleted, with the EXISTS subquery over the
      // VoterLawnSign table.
      TrlCore_SqlTable_Voter sqlt = new TrlCore_SqlTable_Voter(context);
      TrlCore_SqlTable_Address sqlt_HomeAddress = sqlt.JoinOuter_HomeAddress();
      TrlCore_SqlTable_VoterLawnSign sqlt_VoterLawnSign = new TrlCore_SqlTable_VoterLawnSign(context);
      String strWhere_VoterLawnSign;
      String strExists_VoterLawnSign;

      // Derivation
      strWhere_VoterLawnSign = StringFromRelation(context, sqlt_VoterLawnSign.VoterId, "=", sqlt.ContactId.SqlColName, false);
      // Only lawn sign rows with Status 2 count toward LawnSignsInstalled.
      strWhere_VoterLawnSign = StringFromRelationAnd(context, strWhere_VoterLawnSign, sqlt_VoterLawnSign.Status, "=", 2);
      // The EXISTS is written against the literal table name TB009955.
      strExists_VoterLawnSign = StringFromExists(context, "TB009955", strWhere_VoterLawnSign);

      // Main Query
      sqlt.Where(sqlt_HomeAddress.PrecinctId, "=", PrecinctId.SqlColName, false);
      sqlt.WhereAnd(strExists_VoterLawnSign);

      // Return Derivation
      return sqlt.GetDerivation_Count();
      }

    /// <summary>
    /// GetDerivation_PetitionsSigned - Derivation (Public, Virtual)
    /// </summary>
    public String GetDerivation_PetitionsSigned()
      {
      // PetitionsSigned counts voters holding any of the attributes returned by
      // GetAttributeList_PetitionsSigned. An empty list gives the constant (0).
      List<int> aPetitionAttrs = context.global.GetAttributeList_PetitionsSigned();
      if (aPetitionAttrs.Count == 0)
        { return "(0)"; }

      TrlCore_SqlTable_Voter sqlt = new TrlCore_SqlTable_Voter(context);
      TrlCore_SqlTable_Address sqlt_HomeAddress = sqlt.JoinOuter_HomeAddress();
      TrlCore_SqlTable_VoterAttributeAssignment sqltVAAssign = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      String strExists;

      // Derivation
      sqltVAAssign.Where(sqltVAAssign.ContactId, "=", sqlt.ContactId);
      sqltVAAssign.WhereInAnd(sqltVAAssign.AttributeId, aPetitionAttrs);
      strExists = StringFromExists(context, sqltVAAssign.SetSqlSelect_Table(), sqltVAAssign.strWhere);

      // Main query
      sqlt.Where(sqlt_HomeAddress.PrecinctId, "=", PrecinctId.SqlColName, false);
      sqlt.WhereAndNull(sqlt.DeleteDate);
      sqlt.WhereAnd(strExists);

      return sqlt.GetDerivation_Count();
      }

    /// <summary>
    /// GetDerivation_ContactCount - Derivation (Public, Virtual)
    /// </summary>
    public String GetDerivation_ContactCount()
      {
      // This is the plain voter count for the precinct, with no attribute or list condition.
      TrlCore_SqlTable_Voter sqlt = new TrlCore_SqlTable_Voter(context);
      TrlCore_SqlTable_Address sqlt_HomeAddress = sqlt.JoinOuter_HomeAddress();

      // Main query
      sqlt.Where(sqlt_HomeAddress.PrecinctId, "=", PrecinctId.SqlColName, false);
      // Only voters with a null DeleteDate are counted.
      sqlt.WhereAndNull(sqlt.DeleteDate);

      return sqlt.GetDerivation_Count();
      }

    /// <summary>
    /// GetDerivation_TargetContactCount - Derivation (Public, Virtual)
    /// </summary>
    public String GetDerivation_TargetContactCount()
      {
      // An empty targeted-attribute list makes TargetContactCount a constant (0).
      // UpdateVirtualColumns then sets every percentage for the row to 0.
      List<int> aTargetedAttrs = context.global.GetAttributeList_Targeted();
      if (aTargetedAttrs.Count == 0)
        { return "(0)"; }

      TrlCore_SqlTable_Voter sqlt = new TrlCore_SqlTable_Voter(context);
      TrlCore_SqlTable_Address sqlt_HomeAddress = sqlt.JoinOuter_HomeAddress();
      TrlCore_SqlTable_VoterAttributeAssignment sqltVAAssign = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      String strExists;

      // Derivation
      sqltVAAssign.Where(sqltVAAssign.ContactId, "=", sqlt.ContactId);
      sqltVAAssign.WhereInAnd(sqltVAAssign.AttributeId, aTargetedAttrs);
      strExists = StringFromExists(context, sqltVAAssign.SetSqlSelect_Table(), sqltVAAssign.strWhere);

      // Main query
      sqlt.Where(sqlt_HomeAddress.PrecinctId, "=", PrecinctId.SqlColName, false);
      sqlt.WhereAndNull(sqlt.DeleteDate);
      sqlt.WhereAnd(strExists);

      return sqlt.GetDerivation_Count();
      }

    /// <summary>
    /// GetDerivation_VotedCount - Derivation (Public, Virtual)
    /// </summary>
    public String GetDerivation_VotedCount()
      {
      // On the AuxDB platform the derivation is the literal "0". Unlike the other constant
      // derivations here, it has no parentheses.
      if (context.global.PlatformType == ExtCore_PlatformType.AuxDB)
        { return "0"; }

      // An ElectionId of 0 on the committee logon means there is no current election to read, so
      // the count is a constant.
      if (context.global.sqlcommitteeLogon.ElectionId.Data == 0)
        { return "0"; }

      // Reads only PollWatchActive and PollWatchVotedAttributeId for the logon's election. The
      // values are fixed into the SQL text when the derivation is built.
      TrlCore_SqlTable_Election sqltElection = new TrlCore_SqlTable_Election(context);
      sqltElection.SelectColumn(sqltElection.PollWatchActive);
      sqltElection.SelectColumn(sqltElection.PollWatchVotedAttributeId);
      sqltElection.SqlRead(null, context.global.sqlcommitteeLogon.ElectionId.Data);
      // When poll watch is inactive for the election, VotedCount is always 0 and no subquery is
      // built.
      if (sqltElection.PollWatchActive.Data == false)
        { return "0"; }

      TrlCore_SqlTable_Voter sqlt = new TrlCore_SqlTable_Voter(context);
      TrlCore_SqlTable_Address sqlt_HomeAddress = sqlt.JoinOuter_HomeAddress();
      TrlCore_SqlTable_VoterAttributeAssignment sqltVAAssign = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      String strExists;

      // Derivation
      sqltVAAssign.Where(sqltVAAssign.ContactId, "=", sqlt.ContactId);
      // A voter counts as voted when they hold the single attribute id that the election names as
      // its poll-watch voted attribute.
      sqltVAAssign.WhereAnd(sqltVAAssign.AttributeId, "=", sqltElection.PollWatchVotedAttributeId.Data);
      strExists = StringFromExists(context, sqltVAAssign.SetSqlSelect_Table(), sqltVAAssign.strWhere);

      // Main query
      sqlt.Where(sqlt_HomeAddress.PrecinctId, "=", PrecinctId.SqlColName, false);
      sqlt.WhereAndNull(sqlt.DeleteDate);
      sqlt.WhereAnd(strExists);

      return sqlt.GetDerivation_Count();
      }

    //--------------------------
    //--------------------------
    // Utility methods follow --
    //--------------------------
    //--------------------------

    //-----------------------------------------------------------
    // GetDescription
    //-----------------------------------------------------------
    public override String GetDescription()
      {
      String strDescription;
      // Produces text such as "[12] North" from the id's Data and the name's Text. Both columns
      // must hold values for the row being described.
      strDescription = String.Format("[{0}] {1}", PrecinctId.Data, PrecinctName.Text);
      return strDescription;
      }

    public IEnumerable<PrecinctVM> GetEnumerable()
    {
      // Wraps this table and its context in an enumerable that yields PrecinctVM items.
      return new TrlCore_SqlTableEnumerable_Precinct(context, this);
    }


    //-----------------------------------------------------------
    // GetReflectionInfo
    //-----------------------------------------------------------
    [AutoUpdate]
    protected override (PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
      {
      // GetProperties with no flags returns the public properties of the runtime type, including
      // the descriptor properties above.
      var aPropertyInfo = GetType().GetProperties();
      // Only instance fields are requested, so the static _StaticData and the const _ID_ and _CL_
      // members are left out. The protected descriptor fields are included.
      var aFieldInfo = this.GetType().GetFields
        (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
      return (aPropertyInfo, aFieldInfo);
      }


    //-----------------------------------------------------------
    // RegisterTableReferences
    //-----------------------------------------------------------
    [AutoUpdate]
    public override void RegisterTableReferences()
      {
      }

    //-----------------------------------------------------------
    // SelectColumnGroup
    //-----------------------------------------------------------
    public override void SelectColumnGroup(int intSelectColumnGroup)
      {
      // Only groups 1 and 2 exist. Any other number raises ExtCore_Exception with a null message
      // before ColumnGroupSelected is changed.
      switch (intSelectColumnGroup)
        {
        case 1:
          SelectColumnGroup_Group1();
          break;
        case 2:
          SelectColumnGroup_Group2();
          break;
        default:
          throw new ExtCore_Exception((String)null);
        }
      // Each group method already sets this value. Setting it again here records the same number.
      ColumnGroupSelected = intSelectColumnGroup;
      }

    //-----------------------------------------------------------
    // SelectColumnGroup_Group1
    //-----------------------------------------------------------
    public void SelectColumnGroup_Group1()
      {
      // A group can be chosen only while ColumnGroupSelected is 0. If a group is already selected,
      // ThrowError_ColumnGroupAlreadySelected is called before any column is added.
      if (ColumnGroupSelected != 0)
        { ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc()); }
      
      SelectColumn(PrecinctId);
      SelectColumn(PrecinctCode);
      SelectColumn(PrecinctName);
      SelectColumn(PollWatchEnabled);
      // Group 1 includes SelectedForPollWatch and VotedCount, so building its SQL runs the
      // VotedCount derivation, which may read the election row.
      SelectColumn(SelectedForPollWatch);
      SelectColumn(ContactCount);
      SelectColumn(VotedCount);

      ColumnGroupSelected = 1;
      }

    //-----------------------------------------------------------
    // SelectColumnGroup_Group2
    //-----------------------------------------------------------
    public void SelectColumnGroup_Group2()
      {
      if (ColumnGroupSelected != 0)
        { ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc()); }

      // Group 2 selects the separate poll address parts instead of the derived PollAddress. It
      // does not select any goal or percentage columns, so UpdateVirtualColumns computes nothing
      // for it.
      SelectColumn(PrecinctId);
      SelectColumn(PrecinctName);
      SelectColumn(PrecinctCode);
      SelectColumn(PollStreet);
      SelectColumn(PollStreet2);
      SelectColumn(PollCity);
      SelectColumn(PollState);
      SelectColumn(PollNationCode);
      SelectColumn(PollZipCode);
      SelectColumn(PollWatchEnabled);
      SelectColumn(ContactCount);
      SelectColumn(VotedCount);

      ColumnGroupSelected = 2;
      }


    //-----------------------------------------------------------
    // SelectRowsForWard
    //-----------------------------------------------------------
    public String SelectRowsForWard(ExtCore_SqlParm sqlparmWardId)
      {
      // Filters on WardId through a SQL parameter, not a literal. The WardId index from
      // DefineIndexes covers this filter.
      Where(WardId, "=", sqlparmWardId);
      SetOrder(PrecinctName);
      // SetSqlSelect builds the statement into strSql, which is returned so the caller can run it
      // with the parameter bound.
      SetSqlSelect();
      return strSql;
      }

    //-----------------------------------------------------------
    // SetDefaultOrder
    //-----------------------------------------------------------
    public override void SetDefaultOrder()
      {
      // PrecinctId is the tie-breaker, so precincts that share a name still come back in a fixed
      // order.
      SetOrder(PrecinctName, PrecinctId);
      return;
      }

    //-----------------------------------------------------------
    //
    //-----------------------------------------------------------
    public override void SetTableInfo()
      {
      // TableName must match the TB prefix used in the CL names, and TableId repeats the same
      // number as an int.
      TableName = "TB046656";               // TB046656 = Precinct
      TableId = 46656;
      ViewName = "viewPrecinct";
      DisplayName = "Precinct";
      SymbolicName = "Precinct";
      TriggersSupplied = true;
      // Registers the two application modes this table belongs to. AddIfNeeded implies that
      // repeated calls do not add duplicates.
      ApplicationModes.AddIfNeeded(43957);  // AM043957 = Trailblazer - development
      ApplicationModes.AddIfNeeded(44182);  // AM044182 = Trailblazer - manager

      // -------------------------
      // Perform Standard Update
      // -------------------------
      SqlInitialize();
      }

  /// <summary>
  /// UpdateVirtualColumns
  /// 
  /// To keep calculations out of reports we derive
  /// this information within the applicaiton.
  /// </summary>
  public override void UpdateVirtualColumns()
    {
    // CanvassingCompletedPercentage
    if (TargetContactCount.Selected && CanvassingGoal.Selected && CanvassingCompleted.Selected && CanvassingCompletedPercentage.Selected)
      {
      for (int i = 0; i < dtable.Rows.Count; i++)
        {
        // The loop walks the DataTable by index through GetDataRow. Deleted rows are skipped
        // because their current values cannot be read.
        DataRow row = GetDataRow(i);
        if (row.RowState == DataRowState.Deleted) continue;

        // We need to avoid divide by zero errors…
        if (TargetContactCount.GetData(row) == 0)
          {
          // With no targeted contacts there is no base for the goal, so the percentage is set to
          // 0.
          CanvassingCompletedPercentage.SetData(row, 0);
          continue;
          }

        decimal dGoal = CanvassingGoal.GetData(row);
        if (dGoal == 0) 
          {
          CanvassingCompletedPercentage.SetData(row, 0);
          continue;
          }

        decimal dPercentCompleted = 0;
        // The goal is a percentage of the target contacts and is truncated to a whole number. For
        // a target of 250 and a goal of 10, the total goal is 25, so 5 completed canvasses give
        // 20. A target of 7 and a goal of 10 gives 0.7, which truncates to 0 and leaves the
        // percentage at 0.
        int iTotalGoal = (int)(TargetContactCount.GetData(row) * (dGoal / 100));
        if (iTotalGoal != 0)
          { 
           // The result is not capped, so counts above the goal give values over 100. For example,
           // 30 of a total goal of 25 gives 120.
           dPercentCompleted = ((decimal)CanvassingCompleted.GetData(row) / (decimal)iTotalGoal) * 100;
          }

        CanvassingCompletedPercentage.SetData(row, dPercentCompleted);
        }
      }

    // FavorablesIdentifiedPercentage
    if (TargetContactCount.Selected && FavorablesGoal.Selected && FavorablesIdentified.Selected && FavorablesIdentifiedPercentage.Selected)
      {
      for (int i = 0; i < dtable.Rows.Count; i++)
        {
        DataRow row = GetDataRow(i);
        if (row.RowState == DataRowState.Deleted) continue;

        // We need to avoid divide by zero errors…
        if (TargetContactCount.GetData(row) == 0)
          {
          FavorablesIdentifiedPercentage.SetData(row, 0);
          continue;
          }

        decimal dGoal = FavorablesGoal.GetData(row);
        if (dGoal == 0) 
          {
          FavorablesIdentifiedPercentage.SetData(row, 0);
          continue;
          }

        decimal dPercentCompleted = 0;
        // This is the same truncated total as above, with FavorablesGoal as the percentage of
        // TargetContactCount.
        int iTotalGoal = (int)(TargetContactCount.GetData(row) * (dGoal / 100));
        if (iTotalGoal != 0)
          { 
           // Favorables identified divided by the total goal, times 100. With 12 favorables
           // against a total goal of 40, the result is 30.
           dPercentCompleted = ((decimal)FavorablesIdentified.GetData(row) / (decimal)iTotalGoal) * 100;
          }

        FavorablesIdentifiedPercentage.SetData(row, dPercentCompleted);
        }
      }

    // LawnSignsInstalledPercentage
    if (TargetContactCount.Selected && LawnSignsGoal.Selected && LawnSignsInstalled.Selected && LawnSignsInstalledPercentage.Selected)
      {
      for (int i = 0; i < dtable.Rows.Count; i++)
        {
        DataRow row = GetDataRow(i);
        if (row.RowState == DataRowState.Deleted) continue;

        // We need to avoid divide by zero errors…
        if (TargetContactCount.GetData(row) == 0)
          {
          LawnSignsInstalledPercentage.SetData(row, 0);
          continue;
          }

        decimal dGoal = LawnSignsGoal.GetData(row);
        if (dGoal == 0) 
          {
          LawnSignsInstalledPercentage.SetData(row, 0);
          continue;
          }

        decimal dPercentCompleted = 0;
        // This is the same truncated total, with LawnSignsGoal as the percentage of
        // TargetContactCount.
        int iTotalGoal = (int)(TargetContactCount.GetData(row) * (dGoal / 100));
        if (iTotalGoal != 0)
          { 
           dPercentCompleted = ((decimal)LawnSignsInstalled.GetData(row) / (decimal)iTotalGoal) * 100;
          }

        LawnSignsInstalledPercentage.SetData(row, dPercentCompleted);
        }
      }

    // VotedPercentage
    if (TargetContactCount.Selected && VotedGoal.Selected && VotedCount.Selected && VotedPercentage.Selected)
      {
      for (int i = 0; i < dtable.Rows.Count; i++)
        {
        DataRow row = GetDataRow(i);
        if (row.RowState == DataRowState.Deleted) continue;

        // We need to avoid divide by zero errors…
        if (TargetContactCount.GetData(row) == 0)
          {
          VotedPercentage.SetData(row, 0);
          continue;
          }

        decimal dGoal = VotedGoal.GetData(row);
        if (dGoal == 0) 
          {
          VotedPercentage.SetData(row, 0);
          continue;
          }

        decimal dPercentCompleted = 0;
        // This is the same truncated total, with VotedGoal as the percentage of
        // TargetContactCount. VotedCount is 0 whenever GetDerivation_VotedCount returns its
        // constant, so the percentage is 0 in that case.
        int iTotalGoal = (int)(TargetContactCount.GetData(row) * (dGoal / 100));
        if (iTotalGoal != 0)
          { 
           dPercentCompleted = ((decimal)VotedCount.GetData(row) / (decimal)iTotalGoal) * 100;
          }

        VotedPercentage.SetData(row, dPercentCompleted);
        }
      }
    }

    }
  //===========================================================
  }
