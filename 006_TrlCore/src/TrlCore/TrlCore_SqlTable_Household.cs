/*
 * Builds household records from their member voter rows and produces the SQL that describes and
 * summarizes a household. The naming path starts at SetHouseholdFromVoterSet, which asks
 * GetPrimaryAndSecondaryDataRows for a primary row and an optional secondary row. It then fills
 * HouseholdName, SalutationName, EnvelopeName and the voter ids, through either the single-voter
 * builder or the pair builder; the pair builder calls the BuildFormal_* helpers when flgUseFormal
 * is set. The public flag fields steer these builders, so they must be set before the naming
 * calls. The remaining members declare schema facts (constraints, index, default order, column
 * group, joins, nest) and build SQL subqueries for virtual columns that count or sum contributions
 * from the household's voters. Most of those builders branch on context.UseQ between aliased
 * descriptor tables and literal table and column names.
 */
using System;
using ExtCore;

namespace TrlCore
{
  /// <summary>
  /// Stored columns carry [ColumnDescriptor] and virtual ones [VirtualColumnDescriptor]; both kinds
  /// are lazily created properties backed by the protected fields near the end of the class.
  /// </summary>
  [AutoUpdate]
  [SqlTable]
  [SqlTableStoredColumns]
  [SqlTableVirtualColumns]
  public class TrlCore_SqlTable_Household : TrlCore_SqlTable
  {
    // constructors
    public TrlCore_SqlTable_Household(TrlCore_Context context)
    : base(context)
    {
    }

    /// <summary>
    /// Every constructor overload only forwards its arguments unchanged to the matching base
    /// constructor; no household state is set here, so the flag fields start false and the voter
    /// join fields start null.
    /// </summary>
    public TrlCore_SqlTable_Household(TrlCore_Context context
    , bool flgSelect
    )
    : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_Household(TrlCore_Context context
    , ExtCore_SqlDatabase sqldatabase
    )
    : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_Household(TrlCore_Context context
    , ExtCore_SqlDatabase sqldatabase
    , bool flgSelect
    )
    : base(context, sqldatabase, flgSelect)
    {
    }

    // properties
    new public TrlCore_Context context
    {
      // Hides base.context with a typed view; the cast throws InvalidCastException if the base
      // holds a context of another type.
      get { return (TrlCore_Context)base.context; }
    }

    /// <summary>
    /// Read only by GetPrimaryAndSecondaryDataRows, and only when the table holds exactly two rows
    /// that are not one male and one female: when true, the other row is looked up with
    /// FindRow_FirstOther as secondary instead of leaving the secondary null.
    /// </summary>
    public bool flgConsiderSameSex;

    /// <summary>
    /// Selects the title-based naming branches in SetHouseholdFromSingleVoter and
    /// SetHouseholdFromVoterSet_Single, and routes SetHouseholdFromVoterSet_Pairs through
    /// BuildFormal_Salutation_Pairs and BuildFormal_Envelope_Pairs.
    /// </summary>
    public bool flgUseFormal;

    /// <summary>
    /// When set, salutations use a voter's NickName in place of FirstName where that nickname is
    /// non-empty; no envelope text in this class reads this flag.
    /// </summary>
    public bool flgUseNickname;

    public bool flgUseNicknameOnEnvelope;

    /// <summary>
    /// Read only by the informal salutation and envelope branches of
    /// SetHouseholdFromVoterSet_Pairs, switching their conjunction from " and " to " &amp; "; the
    /// formal builders and HouseholdName use fixed conjunctions.
    /// </summary>
    public bool flgAmpersand;

    /// <summary>
    /// Set once by Nest_Voter; while it is non-null, a second Nest_Voter call throws.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoterNest;

    /// <summary>
    /// Created by JoinOuter_PrimaryVoter; a non-null value means the join is already declared, and
    /// JoinSearchTables adds a home-address join to it.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoterPrimary;

    /// <summary>
    /// Created by JoinOuter_SecondaryVoter; it plays the same role for the secondary voter as
    /// sqlvoterPrimary does for the primary.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoterSecondary;

    /// <summary>
    /// Builds the formal envelope line for two voters read from the given rows. The has-flags are
    /// computed by the caller from non-empty GetText values. Titles appear only when both voters
    /// have one; middle name and suffix are added per voter only in the titled forms.
    /// </summary>
    public string BuildFormal_Envelope_Pairs(
      bool   flgPrimaryHasTitle
    , bool   flgSecondaryHasTitle
    , bool   flgPrimaryHasMiddleName
    , bool   flgSecondaryHasMiddleName
    , bool   flgPrimaryHasSuffix
    , bool   flgSecondaryHasSuffix
    , System.Data.DataRow       datarowPrimary
    , System.Data.DataRow       datarowSecondary
    , TrlCore_SqlTable_Voter sqlvoter
    )
    {
      string    s;
      s = "";

      // Plain == on the two GetText results is an ordinal, case-sensitive comparison, so any
      // difference in case or spacing sends the pair to the different-surname branch.
      if ( sqlvoter.LastName.GetText(datarowPrimary)
      ==sqlvoter.LastName.GetText(datarowSecondary)
      )
      {
        // If either voter lacks a title, the shared surname is written once after both first
        // names, e.g. "John and Mary Smith".
        if (!flgPrimaryHasTitle || !flgSecondaryHasTitle)
        {
          s += sqlvoter.FirstName.GetText( datarowPrimary);
          s += " and " + sqlvoter.FirstName.GetText(datarowSecondary);
          s += " " + sqlvoter.LastName.GetText(datarowPrimary);
          return s;
        }
        // Both titles lead and only the primary's name follows, e.g. "Mr. and Mrs. John Q Smith,
        // Jr"; the secondary's first name, middle name and suffix do not appear in this form.
        s += sqlvoter.Title.GetText(datarowPrimary);
        s += " and " + sqlvoter.Title.GetText(datarowSecondary) + " "
        + sqlvoter.FirstName.GetText(datarowPrimary);
        if (flgPrimaryHasMiddleName)
        {
          s += " " + sqlvoter.MiddleName.GetText(datarowPrimary);
        }
        s += " " + sqlvoter.LastName.GetText(datarowPrimary);
        if (flgPrimaryHasSuffix)
        {
          s += ", " + sqlvoter.Suffix.GetText(datarowPrimary);
        }
      } else
      {
        // Different surnames without both titles give two first-plus-last names, e.g. "John Smith
        // and Mary Jones".
        if (!flgPrimaryHasTitle || !flgSecondaryHasTitle)
        {
          s += sqlvoter.FirstName.GetText(datarowPrimary);
          s += " " + sqlvoter.LastName.GetText(datarowPrimary);
          s += " and " + sqlvoter.FirstName.GetText(datarowSecondary);
          s += " " + sqlvoter.LastName.GetText(datarowSecondary);
          return s;
        }
        // Each voter gets title, first, optional middle, last and optional ", suffix", joined by "
        // and ", e.g. "Mr. John Smith and Dr. Mary Jones, PhD".
        s += sqlvoter.Title.GetText(datarowPrimary);
        s += " " + sqlvoter.FirstName.GetText(datarowPrimary);
        if (flgPrimaryHasMiddleName)
        {
          s += " " + sqlvoter.MiddleName.GetText(datarowPrimary);
        }
        s += " " + sqlvoter.LastName.GetText(datarowPrimary);
        if (flgPrimaryHasSuffix)
        {
          s += ", " + sqlvoter.Suffix.GetText(datarowPrimary);
        }
        s += " and " + sqlvoter.Title.GetText(datarowSecondary);
        s += " " + sqlvoter.FirstName.GetText(datarowSecondary);
        if (flgSecondaryHasMiddleName)
        {
          s += " " + sqlvoter.MiddleName.GetText(datarowSecondary);
        }
        s += " " + sqlvoter.LastName.GetText(datarowSecondary);
        if (flgSecondaryHasSuffix)
        {
          s += ", " + sqlvoter.Suffix.GetText(datarowSecondary);
        }
      }
      return s;
    }

    /// <summary>
    /// Builds the formal salutation for two voters. Shared surnames go to
    /// BuildFormal_Salutation_Pairs_TitleFirstOrNick. Different surnames produce either name pairs
    /// or title pairs, depending on whether both voters have titles and on flgUseNickname.
    /// </summary>
    public string BuildFormal_Salutation_Pairs(
      bool   flgPrimaryHasTitle
    , bool   flgSecondaryHasTitle
    , bool   flgPrimaryHasNickname
    , bool   flgSecondaryHasNickName
    , System.Data.DataRow       datarowPrimary
    , System.Data.DataRow       datarowSecondary
    , TrlCore_SqlTable_Voter sqlvoter
    )
    {
      string    s;
      s = "";

      // Delegated so that a shared surname is written at most once; the helper never repeats it.
      if ( sqlvoter.LastName.GetText(datarowPrimary)
      ==sqlvoter.LastName.GetText(datarowSecondary)
      )
      {
        s = BuildFormal_Salutation_Pairs_TitleFirstOrNick(
          flgPrimaryHasTitle
          , flgSecondaryHasTitle
          , flgPrimaryHasNickname
          , flgSecondaryHasNickName
          , datarowPrimary
          , datarowSecondary
          , sqlvoter
          );
        return s;
      }

      // last names are different
      if (!flgPrimaryHasTitle || !flgSecondaryHasTitle)
      {
        // This branch reads only the per-voter nickname flags and not flgUseNickname, e.g. a
        // stored nickname gives "Jim Smith and Mary Jones".
        if (flgPrimaryHasNickname)
        {
          s += sqlvoter.NickName.GetText(datarowPrimary);
        } else
        {
          s += sqlvoter.FirstName.GetText(datarowPrimary);
        }
        s += " " + sqlvoter.LastName.GetText(datarowPrimary);
        if (flgSecondaryHasNickName)
        {
          s += " and " + sqlvoter.NickName.GetText(datarowSecondary);
        }
        else
        {
          s += " and " + sqlvoter.FirstName.GetText(datarowSecondary);
        }
        s += " " + sqlvoter.LastName.GetText(datarowSecondary);
      } else if (flgUseNickname)
      {
        // Nicknames replace titles only when both voters have one; if either nickname is missing,
        // both fall back to title and surname, e.g. "Mr. Smith and Ms. Jones". The
        // non-short-circuit & gives the same result as && on these bools.
        if (flgPrimaryHasNickname & flgSecondaryHasNickName)
        {
          s += sqlvoter.NickName.GetText(datarowPrimary);
          s += " " + sqlvoter.LastName.GetText(datarowPrimary);
          s += " and " + sqlvoter.NickName.GetText(datarowSecondary);
          s += " " + sqlvoter.LastName.GetText(datarowSecondary);
        } else
        {
          s += sqlvoter.Title.GetText(datarowPrimary);
          s += " " + sqlvoter.LastName.GetText(datarowPrimary);
          s += " and " + sqlvoter.Title.GetText(datarowSecondary);
          s += " " + sqlvoter.LastName.GetText(datarowSecondary);
        }
      } else
      {
        // Without flgUseNickname, two titled voters with different surnames always get the
        // title-surname form.
        s += sqlvoter.Title.GetText(datarowPrimary);
        s += " " + sqlvoter.LastName.GetText(datarowPrimary);
        s += " and " + sqlvoter.Title.GetText(datarowSecondary);
        s += " " + sqlvoter.LastName.GetText(datarowSecondary);
      }
      return s;
    }

    /// <summary>
    /// Builds a salutation for two voters known to share a surname, so only the primary's LastName
    /// is read. Nicknames are used only when flgUseNickname is set and both voters have one, giving
    /// e.g. "Jim and Molly". Otherwise the result is first names when either title is missing, e.g.
    /// "John and Mary", or both titles with the surname, e.g. "Mr. and Mrs. Smith".
    /// </summary>
    public string BuildFormal_Salutation_Pairs_TitleFirstOrNick(
      bool   flgPrimaryHasTitle
    , bool   flgSecondaryHasTitle
    , bool   flgPrimaryHasNickname
    , bool   flgSecondaryHasNickName
    , System.Data.DataRow       datarowPrimary
    , System.Data.DataRow       datarowSecondary
    , TrlCore_SqlTable_Voter sqlvoter
    )
    {
      string    s;
      s = "";

      if (!flgPrimaryHasTitle || !flgSecondaryHasTitle)
      {
        if (flgUseNickname)
        {
          if (!flgPrimaryHasNickname || !flgSecondaryHasNickName)
          {
            // The ExtCore_Console writes in this method pass diagnostic text and the source
            // location; none of them change s.
            ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc()+" NOT using nickname ");
            s += sqlvoter.FirstName.GetText( datarowPrimary);
            s += " and " + sqlvoter.FirstName.GetText( datarowSecondary);
          } else
          {
            ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc()+" NOT using nickname ");
            s += sqlvoter.NickName.GetText(datarowPrimary);
            s += " and " + sqlvoter.NickName.GetText(datarowSecondary);
          }
        } else {
          ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc()+" NOT using nickname ");
          s += sqlvoter.FirstName.GetText( datarowPrimary);
          s += " and " + sqlvoter.FirstName.GetText( datarowSecondary);
          ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc()+" NOT using nickname " + s);
        }
      } else if (flgUseNickname)
      {
        // With both titles, the nickname form drops the surname entirely, while the fallback names
        // it once after both titles.
        if (!flgPrimaryHasNickname || !flgSecondaryHasNickName)
        {
          s = sqlvoter.Title.GetText(datarowPrimary)
          + " and " + sqlvoter.Title.GetText(datarowSecondary)
          + " " + sqlvoter.LastName.GetText(datarowPrimary);
        } else
        {
          s = sqlvoter.NickName.GetText(datarowPrimary)
          + " and " + sqlvoter.NickName.GetText(datarowSecondary);
        }
      } else
      {
        s = sqlvoter.Title.GetText(datarowPrimary)
          + " and " + sqlvoter.Title.GetText(datarowSecondary)
          + " " + sqlvoter.LastName.GetText(datarowPrimary);
      }
      return s;
    }

    /// <summary>
    /// Left empty because each descriptor is created lazily by its own property getter further
    /// down.
    /// </summary>
    public override void CreateDescriptors()
    {
    }

    /// <summary>
    /// Asks the global registry for a household extension only while _TableExtension is still null;
    /// the return value is discarded here, so this method itself never assigns _TableExtension.
    /// </summary>
    public override void CreateTableExtension()
    {
      if (_TableExtension == null)
      {
        context.@global.TableExtensions.GetInstance_Household(this);
      }
    }

    /// <summary>
    /// Declares one check constraint and two foreign keys; the foreign keys map the same household
    /// column plus a voter id column onto the same target table and columns.
    /// </summary>
    public override void DefineConstraints()
    {
      string    strCheck;
      // Builds a raw SQL predicate from the stored column names, of the form "<primary column> <>
      // <secondary column>". In SQL a NULL side makes the CHECK evaluate to unknown, which a CHECK
      // constraint accepts, so a household with no secondary voter passes.
      strCheck = _CL_PrimaryVoterId + " <> " + _CL_SecondaryVoterId;
      DefineConstraint_Check( PrimaryVoterId, strCheck, "20090429_01");

      // related voter records must be in the same household
      DefineConstraint_Foreign(
      HouseholdId, PrimaryVoterId
      , "TB005498", "CL008443", "CL005500");

      // Differs from the primary foreign key only in the source voter column, so both voter ids
      // are held to the same rule.
      DefineConstraint_Foreign(
      HouseholdId, SecondaryVoterId
      , "TB005498", "CL008443", "CL005500");

    }

    /// <summary>
    /// HouseholdName is the only index, which matches its position as the first key in
    /// SetDefaultOrder.
    /// </summary>
    public override void DefineIndexes()
    {
      DefineIndex(HouseholdName);
    }

    public override string GetDescription()
    {
      // Uses the current name text and id data, e.g. "Smith, John & Mary [123]".
      return (HouseholdName.Text + " [" + HouseholdId.Data + "]");
    }

    /// <summary>
    /// Picks the primary and optional secondary member from the rows already loaded in
    /// sqlvoter.dtable; the caller must fill that table first. One row gives that row alone. Two
    /// rows prefer a male-female pair, otherwise one row plus an optional same-sex partner. Three
    /// or more rows use the oldest adults and an age-gap rule. An empty table has no branch of its
    /// own: it goes through the three-or-more path and ends at GetDataRow(0) unless a Find helper
    /// returns a row.
    /// </summary>
    public void GetPrimaryAndSecondaryDataRows(
      TrlCore_SqlTable_Voter sqlvoter
    , out System.Data.DataRow      datarowPrimary
    , out System.Data.DataRow      datarowSecondary
    )
    {
      // A lone member is always primary with no partner, and the trace calls below are skipped.
      if (sqlvoter.dtable.Rows.Count == 1)
      {
        datarowPrimary = sqlvoter.GetDataRow( 0);
        datarowSecondary = null;
        return;
      }
      // The MarkOnly calls in this method receive only a label and the source location, never the
      // rows, and assign neither out parameter.
      ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly( context
      , "before IF  "
      , ExtCore_Debug.GetSourceLoc()
      );
      if (sqlvoter.dtable.Rows.Count == 2)
      {
        ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly( context 
        ,"count = 2  "
        , ExtCore_Debug.GetSourceLoc()
        );
        // With exactly two rows, a male and a female are paired male-first, whatever their ages.
        var datarowMale = sqlvoter.FindRow_FirstMale();
        var datarowFemale = sqlvoter.FindRow_FirstFemale();
        if (datarowMale != null)
        {
          ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly( context 
          , "male not blank  "
            , ExtCore_Debug.GetSourceLoc()
            );
          if (datarowFemale != null)
          {
            datarowPrimary = datarowMale;
            datarowSecondary = datarowFemale;
            return;
          }
          ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly( context 
          , "male IS blank  "
          , ExtCore_Debug.GetSourceLoc()
          );
          // The male is primary; the other row becomes secondary only through FindRow_FirstOther
          // and only when flgConsiderSameSex is set.
          datarowPrimary = datarowMale;
          if (flgConsiderSameSex)
          {
            datarowSecondary = sqlvoter.FindRow_FirstOther(datarowPrimary);
            return;
          }
          datarowSecondary = null;
          return;
        }
        // No male was found, so a female row, if any, becomes primary under the same same-sex
        // rule.
        if (datarowFemale != null)
        {
          ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly( context 
          , "female is not null  "
            , ExtCore_Debug.GetSourceLoc()
            );
          datarowPrimary = datarowFemale;
          if (flgConsiderSameSex)
          {
            datarowSecondary = sqlvoter.FindRow_FirstOther(datarowPrimary);
            return;
          }
          datarowSecondary = null;
          return;
        }
        ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly( context 
        , "female IS null  "
        , ExtCore_Debug.GetSourceLoc()
        );
        // Neither Find helper matched, so row 0 is primary, and a partner is again looked up only
        // under flgConsiderSameSex.
        datarowPrimary = sqlvoter.GetDataRow( 0);
        if (flgConsiderSameSex)
        {
          datarowSecondary = sqlvoter.FindRow_FirstOther(datarowPrimary);
          return;
        }
        datarowSecondary = null;
        return;
      }
      ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly( context 
      , "outside of IF==2  "
        , ExtCore_Debug.GetSourceLoc()
        );
      // From here on, three or more rows (or none) are handled; the ages of the oldest adult of
      // each sex come back through out parameters.
      int      intOldestMaleAge;
      var datarowOldestMale = sqlvoter.FindRow_OldestAdultMale(out intOldestMaleAge);
      int      intOldestFemaleAge;
      var datarowOldestFemale = sqlvoter.FindRow_OldestAdultFemale(out intOldestFemaleAge);
      if (datarowOldestMale != null)
      {
        if (datarowOldestFemale != null)
        {
          // When the man is as old or older, the pair is kept for a gap of up to 20 years, e.g. 60
          // and 45 differ by 15 and pair male-first; at 65 and 40 the gap is 25 and the man stands
          // alone.
          if (intOldestMaleAge >= intOldestFemaleAge)
          {
            if ((intOldestMaleAge - intOldestFemaleAge) <= 20)
            {
              datarowPrimary = datarowOldestMale;
              datarowSecondary = datarowOldestFemale;
              return;
            } else
            {
              datarowPrimary = datarowOldestMale;
              datarowSecondary = null;
              return;
            }
          } else
          {
            // When the woman is older, the pair is kept for a gap of up to 14 years, still
            // male-first, e.g. 50 and 62 pair; at 50 and 70 the gap is 20 and the woman stands
            // alone as primary.
            if ((intOldestFemaleAge - intOldestMaleAge) <= 14)
            {
              datarowPrimary = datarowOldestMale;
              datarowSecondary = datarowOldestFemale;
              return;
            } else
            {
              datarowPrimary = datarowOldestFemale;
              datarowSecondary = null;
              return;
            }
          }
        } else
        {
          datarowPrimary = datarowOldestMale;
          datarowSecondary = null;
          return;
        }
      }
      // An adult woman with no adult man is primary alone; flgConsiderSameSex is never read for
      // three or more rows.
      if (datarowOldestFemale != null)
      {
        datarowPrimary = datarowOldestFemale;
        datarowSecondary = null;
        return;
      }
      // With no adult of either sex, the first male of any age is tried, then row 0, and in both
      // cases there is no secondary.
      datarowOldestMale = sqlvoter.FindRow_FirstMale();
      if (datarowOldestMale != null)
      {
        datarowPrimary = datarowOldestMale;
        datarowSecondary = null;
        return;
      }
      datarowPrimary = sqlvoter.GetDataRow( 0);
      datarowSecondary = null;
      return;
    }

    /// <summary>
    /// Returns the runtime type's public properties, plus its public and non-public instance
    /// fields; fields declared on a subclass are included. The consts and _StaticData are static
    /// and so are left out, because BindingFlags.Static is not set.
    /// </summary>
    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      return
      (
      this.GetType().GetProperties(),
      this.GetType().GetFields(
      System.Reflection.BindingFlags.NonPublic
      | System.Reflection.BindingFlags.Public
      | System.Reflection.BindingFlags.Instance
      )
      );
    }

    /// <summary>
    /// Joins "committee id &gt;= 2" with the household contributor filter. The primary-committee
    /// builders use "&lt;= 1", so for integer committee ids the two sets never overlap and together
    /// cover every id.
    /// </summary>
    public string GetSQL_ContributionsForForeignCommittees(
      TrlCore_SqlTable_Contribution sqlcontribution
    )
    {
      string    strCommittees;
      strCommittees = StringFromRelation( context, sqlcontribution.CommitteeId, ">=", 2);
      strCommittees = StringFromAnd( context, strCommittees, GetSQL_ContributionsForHousehold( sqlcontribution));
      return (strCommittees);
    }

    /// <summary>
    /// Builds the same predicate from literal column names; the derivations call this overload when
    /// context.UseQ is false.
    /// </summary>
    public string GetSQL_ContributionsForForeignCommittees()
    {
      string    strCommittees;
      strCommittees = StringFromRelation( context, "CL010796", ">=", 2);
      strCommittees = StringFromAnd( context, strCommittees, GetSQL_ContributionsForHousehold());
      return (strCommittees);
    }

    /// <summary>
    /// Wraps the voter subquery in an IN test on a literal column name, giving e.g. "&lt;column&gt;
    /// IN (SELECT ... WHERE ...)".
    /// </summary>
    public string GetSQL_ContributionsForHousehold()
    {
      string    strOut;
      string    strVoters;
      strVoters = GetSQL_VotersForHousehold();
      strOut = "CL010595 IN (" + strVoters + ")";
      return strOut;
    }

    /// <summary>
    /// Builds the same IN test keyed on the given contribution table's ContactId column name, so it
    /// matches that table's alias.
    /// </summary>
    public string GetSQL_ContributionsForHousehold(
    TrlCore_SqlTable_Contribution sqlcontribution
    )
    {
      string    strOut;
      string    strVoters;
      strVoters = GetSQL_VotersForHousehold();
      strOut = sqlcontribution.ContactId.SqlColName + " IN (" + strVoters + ")";
      return strOut;
    }

    /// <summary>
    /// Restricts to committee id &lt;= 1 and to contributions from the household's voters, using
    /// literal names.
    /// </summary>
    public string GetSQL_ContributionsForPrimaryCommittee()
    {
      string    strCommittees;
      strCommittees = StringFromRelation( context, "CL010796", "<=", 1);
      strCommittees = StringFromAnd( context, strCommittees, GetSQL_ContributionsForHousehold());
      return (strCommittees);
    }

    /// <summary>
    /// Builds the aliased form of the primary-committee filter that the UseQ derivations use.
    /// </summary>
    public string GetSQL_ContributionsForPrimaryCommittee(
    TrlCore_SqlTable_Contribution sqlcontribution
    )
    {
      string    strCommittees;
      strCommittees = StringFromRelation( context, sqlcontribution.CommitteeId, "<=", 1);
      strCommittees = StringFromAnd( context, strCommittees
      , GetSQL_ContributionsForHousehold( sqlcontribution));
      return (strCommittees);
    }

    /// <summary>
    /// Returns a SELECT of voter contact ids whose household column equals this household's id
    /// column. The right side is the household id column, not HouseholdId.Data as in GetUseCount,
    /// so the text is a correlated subquery that only makes sense inside a query over this
    /// household table.
    /// </summary>
    public string GetSQL_VotersForHousehold()
    {
      string    strWhere;
      string    strOut;

      // The UseQ branch aliases a fresh voter table and takes its FROM clause from
      // GetSql_FromClause. The other branch uses literal names and passes false through to
      // StringFromRelation.
      if (context.UseQ)
      {
        var voter = new TrlCore_SqlTable_Voter( context) { TableNameAs = "TB047929"};
        strWhere
        = StringFromRelation( context, voter.HouseholdId, "=", HouseholdId);

        strOut
        = "SELECT " + voter.ContactId.SqlColName
        + " " + voter.GetSql_FromClause()
        + " WHERE "+ strWhere;
      } else
      {
        strWhere
        = StringFromRelation( context, "CL008443", "=", _CL_HouseholdId, false);

        strOut
        = "SELECT CL005500"
        + " FROM TB005498"
        + " WHERE " + strWhere;
      }

      return (strOut);
    }

    /// <summary>
    /// Runs a count on sqlconn at once, keyed to the current HouseholdId.Data value; it adds no
    /// DeleteDate test, which the UseCount derivation does add.
    /// </summary>
    public int GetUseCount( ExtCore_SqlConn sqlconn)
    {
      var    vote = new TrlCore_SqlTable_Voter(context);
      vote.AltWhere( vote.HouseholdId, "=", HouseholdId.Data);
      return( vote.GetCount( sqlconn));
    }

    /// <summary>
    /// Declares an outer join from PrimaryVoterId to a new voter table's ContactId and returns that
    /// table. It may run once per instance; a second call throws.
    /// </summary>
    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage(nameof(PrimaryVoterId), nameof(TrlCore_SqlTable_Voter.ContactId))]
    [JoinTableReference(nameof(sqlvoterPrimary))]
    [JoinIdentity("Household_PrimaryVoter")]
    [JoinTableNameAs("Voter_Primary")]
    public TrlCore_SqlTable_Voter JoinOuter_PrimaryVoter()
    {
      if ( this.sqlvoterPrimary != null)
      {
        throw new ExtCore_Exception( "redundant join request");
      }
      // The alias is assigned before JoinOuter registers the table, and UpdateDerivations runs
      // only after the join is declared.
      this.sqlvoterPrimary = new TrlCore_SqlTable_Voter(context);
      this.sqlvoterPrimary.TableNameAs = "TB008485";

      // declare join info
      base.JoinOuter
      (
      8487
      , this.sqlvoterPrimary
      , this.PrimaryVoterId
      , this.sqlvoterPrimary.ContactId
      );
      this.sqlvoterPrimary.UpdateDerivations();

      return (this.sqlvoterPrimary);
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage(nameof(SecondaryVoterId), nameof(TrlCore_SqlTable_Voter.ContactId))]
    [JoinTableReference(nameof(sqlvoterSecondary))]
    [JoinIdentity("Household_SecondaryVoter")]
    [JoinTableNameAs("Voter_Secondary")]
    public TrlCore_SqlTable_Voter JoinOuter_SecondaryVoter()
    {
      // Declares the secondary voter join under its own alias and join number, so the primary and
      // secondary voter tables can both appear in one query.
      if ( this.sqlvoterSecondary != null)
      {
        throw new ExtCore_Exception( "redundant join request");
      }
      this.sqlvoterSecondary = new TrlCore_SqlTable_Voter(context);
      this.sqlvoterSecondary.TableNameAs = "TB008488";

      // declare join info
      base.JoinOuter( 
      8492
      , this.sqlvoterSecondary
      , this.SecondaryVoterId
      , this.sqlvoterSecondary.ContactId
      );
      this.sqlvoterSecondary.UpdateDerivations();
      return (this.sqlvoterSecondary);
    }

    /// <summary>
    /// Order matters: each JoinOuter_* call sets the field whose JoinOuter_HomeAddress call
    /// follows, and calling this method twice throws from the first join.
    /// </summary>
    public override void JoinSearchTables()
    {
      this.JoinOuter_PrimaryVoter();
      this.sqlvoterPrimary
      .JoinOuter_HomeAddress( "TB046816");
      this.JoinOuter_SecondaryVoter();
      this.sqlvoterSecondary
      .JoinOuter_HomeAddress( "TB046796");
    }

    /// <summary>
    /// Nests voter rows under this household, linked through the voter's HouseholdId; only one nest
    /// is allowed, and a second call throws.
    /// </summary>
    public TrlCore_SqlTable_Voter Nest_Voter()
    {
      if (sqlvoterNest != null)
      {
        throw new ExtCore_Exception();
      }
      sqlvoterNest = new TrlCore_SqlTable_Voter(context);
      base.Nest( sqlvoterNest, sqlvoterNest.HouseholdId);
      return sqlvoterNest;
    }

    /// <summary>
    /// Each call pairs a numeric alias id with a "Household/..." label.
    /// </summary>
    public override void RegisterTableNameAliases()
    {
      RegisterTableNameAlias( 46808, "Household/Contribution");
      RegisterTableNameAlias( 46825, "Household/Match");
      RegisterTableNameAlias( 46807, "Household/Notify");
      RegisterTableNameAlias( 46809, "Household/Primary");
      RegisterTableNameAlias( 46800, "Household/Secondary");
    }

    /// <summary>
    /// Only one group id is recognized; any other value throws.
    /// </summary>
    public override void SelectColumnGroup( int intSelectColumnGroup)
    {
      if ( intSelectColumnGroup == 131839)
      {
        SelectColumnGroup_1();
        return;
      }
      throw new ExtCore_Exception();
    }

    /// <summary>
    /// Throws if any group is already selected, then selects six stored columns (AdjustedByUser is
    /// not among them) and records the group id, so a later selection is rejected.
    /// </summary>
    public void SelectColumnGroup_1()
    {
      if ( ColumnGroupSelected != 0)
      {
        ThrowError_ColumnGroupAlreadySelected( ExtCore_Debug.GetSourceLoc());
      }
      SelectColumn( EnvelopeName);
      SelectColumn( HouseholdId);
      SelectColumn( HouseholdName);
      SelectColumn( PrimaryVoterId);
      SelectColumn( SalutationName);
      SelectColumn( SecondaryVoterId);
      ColumnGroupSelected = 131839;
    }

    public override void SetDefaultOrder()
    {
      // Orders by name, with the id as a tie-breaker, so households with the same name still sort
      // in a fixed order.
      SetOrder( HouseholdName, HouseholdId);
    }

    /// <summary>
    /// Names the household after one voter, read through the voter's current-row .Text values
    /// rather than a DataRow. Only PrimaryVoterId is set; SecondaryVoterId is never written here.
    /// </summary>
    public void SetHouseholdFromSingleVoter( TrlCore_SqlTable_Voter sqlvoter)
    {
      string    strName;
      strName = "";
      if (flgUseFormal)
      {
        // The title test compares untrimmed text with "", so a title of only spaces counts as
        // present, e.g. "Mr." gives "Mr. Smith" and "Mr. John Smith".
        if (sqlvoter.Title.Text != "")
        {
          HouseholdName.Assign_Truncate( sqlvoter.LastFirstMiddleName.Text);
          SalutationName.Assign_Truncate( sqlvoter.Title.Text.TrimEnd() + " " + sqlvoter.LastName.Text.TrimEnd());
          EnvelopeName.Assign_Truncate( sqlvoter.Title.Text.TrimEnd() + " " 
          + sqlvoter.FirstName.Text.TrimEnd() + " " + sqlvoter.LastName.Text.TrimEnd());
          PrimaryVoterId.Data
          = sqlvoter.ContactId.Data;
          return;
        }
        HouseholdName.Assign_Truncate( sqlvoter.LastFirstMiddleName.Text);
        // SalutationName is assigned only when flgUseNickname is set; otherwise it keeps whatever
        // value it already held.
        if (flgUseNickname)
        {
          if ( sqlvoter.NickName.Text.TrimEnd() !="")
          {
            SalutationName.Assign_Truncate(sqlvoter.NickName.Text.TrimEnd());
          } else
          {
            SalutationName.Assign_Truncate(sqlvoter.FirstName.Text);
          }
        }
        EnvelopeName.Assign_Truncate( sqlvoter.FirstLastName.Text);
        PrimaryVoterId.Data
          = sqlvoter.ContactId.Data;
        return;
      }
      // Informal form, e.g. "Smith", "John", "Q" gives "Smith, John Q"; with no last name it gives
      // "John Q".
      if (sqlvoter.LastName.Text != "")
      {
        strName += sqlvoter.LastName.Text.Trim() + ", "; 
      }
      strName += sqlvoter.FirstName.Text.Trim();
      strName += " " + sqlvoter.MiddleName.Text.Trim();

      // The final Trim removes the trailing space left when MiddleName is empty, e.g. "Smith, John
      // " becomes "Smith, John".
      strName = strName.Trim();

      HouseholdName.Assign_Truncate(strName);
      SalutationName.Assign_Truncate(sqlvoter.FirstName.Text);
      EnvelopeName.Assign_Truncate(sqlvoter.FirstLastName.Text);
      PrimaryVoterId.Data
        = sqlvoter.ContactId.Data;
    }

    /// <summary>
    /// Sets this household's names and voter ids from the voter rows already loaded in
    /// sqlvoter.dtable. The selection comes first, and the paths below depend on it.
    /// </summary>
    public void SetHouseholdFromVoterSet(
    TrlCore_SqlTable_Voter sqlvoter)
    {
      System.Data.DataRow      datarowPrimary;
      System.Data.DataRow      datarowSecondary;

      GetPrimaryAndSecondaryDataRows(sqlvoter, out datarowPrimary, out datarowSecondary);

      // The count is checked again because the single path must make row 0 current with
      // GetData(0); SetHouseholdFromVoterSet_Single reads .Text values, not DataRows.
      if (sqlvoter.dtable.Rows.Count == 1)
      { // single member household
        sqlvoter.GetData(0);
        SetHouseholdFromVoterSet_Single(sqlvoter);
        return;
      }
      // A secondary row means a pair. The ids are read straight from the rows because the pair
      // builder works on DataRows and loads no current row.
      if ( datarowSecondary != null)
      {
        SetHouseholdFromVoterSet_Pairs( sqlvoter, datarowPrimary, datarowSecondary);
        PrimaryVoterId.Data =sqlvoter.ContactId.GetDataForSpecifiedRow(datarowPrimary);
        SecondaryVoterId.Data = sqlvoter.ContactId.GetDataForSpecifiedRow( datarowSecondary);
      } else
      { // multiple members in the household, 
        // but only one contactable adult
        sqlvoter.GetData( datarowPrimary);
        SetHouseholdFromVoterSet_Single(sqlvoter);
      }
    }

    /// <summary>
    /// Fills all three names for a primary and secondary row. Each has-flag is true when that
    /// GetText value is non-empty. The formal flag routes salutation and envelope through the
    /// BuildFormal_* helpers, and HouseholdName is built the same way in every case.
    /// </summary>
    public void SetHouseholdFromVoterSet_Pairs(
    TrlCore_SqlTable_Voter sqlvoter
    ,System.Data.DataRow datarowPrimary
    ,System.Data.DataRow  datarowSecondary
    )
    {
      string      strConjunction;
      strConjunction = " and ";

      bool flgPrimaryHasTitle = false;
      bool flgPrimaryHasMiddleName = false;
      bool flgPrimaryHasSuffix = false;
      bool flgPrimaryHasNickname = false;
      bool flgSecondaryHasTitle = false;
      bool flgSecondaryHasMiddleName = false;
      bool flgSecondaryHasSuffix = false;
      bool flgSecondaryHasNickname = false;

      string      strTemp;
      strTemp = "";

      if (flgAmpersand)
      {
        strConjunction = " & ";
      }

      // Passes the chosen conjunction and the source location to a trace helper; the names below
      // do not depend on this call.
      TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly( context, "strConjunction  " + strConjunction, ExtCore_Debug.GetSourceLoc());
      // The has-flags compare exact text with "", so whitespace-only values count as present.
      if (sqlvoter.Title.GetText( datarowPrimary) != "")
      {
        flgPrimaryHasTitle = true;
      }
      if (sqlvoter.Title.GetText( datarowSecondary) != "")
      {
        flgSecondaryHasTitle = true;
      }
      if (sqlvoter.NickName.GetText( datarowPrimary) != "")
      {
        flgPrimaryHasNickname = true;
      }
      if (sqlvoter.NickName.GetText( datarowSecondary) != "")
      {
        flgSecondaryHasNickname = true;
      }
      if (sqlvoter.MiddleName.GetText( datarowPrimary) != "")
      {
        flgPrimaryHasMiddleName = true;
      }
      if (sqlvoter.MiddleName.GetText( datarowSecondary) != "")
      {
        flgSecondaryHasMiddleName = true;
      }
      if (sqlvoter.Suffix.GetText( datarowPrimary) != "")
      {
        flgPrimaryHasSuffix = true;
      }
      if (sqlvoter.Suffix.GetText( datarowSecondary) != "")
      {
        flgSecondaryHasSuffix = true;
      }

      // build the HouseholdName
      strTemp = sqlvoter.LastName.GetText( datarowPrimary)
      + ", " + sqlvoter.FirstName.GetText( datarowPrimary)
      + " " + sqlvoter.MiddleName.GetText( datarowPrimary);
      // TrimEnd drops the trailing space left by an empty middle name, e.g. "Smith, John " becomes
      // "Smith, John".
      strTemp = strTemp.TrimEnd();
      // Only the primary's surname is included, e.g. "Smith, John Q & Mary" even when Mary's
      // surname differs, and the " & " here ignores flgAmpersand.
      strTemp = strTemp + " & " + sqlvoter.FirstName.GetText( datarowSecondary)
      + " " + sqlvoter.MiddleName.GetText( datarowSecondary);
      strTemp = strTemp.TrimEnd();
      HouseholdName.Assign_Truncate( strTemp);

      // Formal salutations always use " and ", whatever flgAmpersand is set to.
      if (flgUseFormal)
      {
        strTemp = BuildFormal_Salutation_Pairs(
        flgPrimaryHasTitle, flgSecondaryHasTitle
        , flgPrimaryHasNickname, flgSecondaryHasNickname
        , datarowPrimary, datarowSecondary
        , sqlvoter
        );
      } else
      {
        strTemp = "";
        // Each voter is handled on its own: a present nickname replaces the first name, e.g. "Jim
        // & Mary" when flgAmpersand is set.
        if (flgUseNickname)
        {
          if (flgPrimaryHasNickname)
          {
            strTemp += sqlvoter.NickName.GetText(datarowPrimary);
          }
          else
          {
            strTemp += sqlvoter.FirstName.GetText(datarowPrimary);
          }
          if (flgSecondaryHasNickname)
          {
            strTemp += strConjunction + sqlvoter.NickName.GetText(datarowSecondary);
          }
          else
          {
            strTemp += strConjunction + sqlvoter.FirstName.GetText(datarowSecondary);
          }
        } else
        {
          strTemp = sqlvoter.FirstName.GetText(datarowPrimary)
                  + strConjunction
                  + sqlvoter.FirstName.GetText(datarowSecondary);
        }
      }

      SalutationName.Assign_Truncate( strTemp);

      // Formal envelopes may add titles, middle names and suffixes; the informal envelopes below
      // hold only first and last names.
      if (flgUseFormal)
      {
        strTemp = BuildFormal_Envelope_Pairs(
        flgPrimaryHasTitle, flgSecondaryHasTitle
        , flgPrimaryHasMiddleName, flgSecondaryHasMiddleName
        , flgPrimaryHasSuffix, flgSecondaryHasSuffix
        , datarowPrimary, datarowSecondary
        , sqlvoter
        );

      } else if ( sqlvoter.LastName.GetText(datarowPrimary)
      == sqlvoter.LastName.GetText(datarowSecondary) 
      ) 
      {
        // A shared surname is written once, e.g. "John & Mary Smith".
        strTemp = sqlvoter.FirstName.GetText( datarowPrimary)
        + strConjunction + sqlvoter.FirstName.GetText(datarowSecondary)
        + " " + sqlvoter.LastName.GetText(datarowPrimary);
      } else
      {
        // Different surnames give two full names, e.g. "John Smith and Mary Jones".
        strTemp = sqlvoter.FirstName.GetText( datarowPrimary)
        + " " + sqlvoter.LastName.GetText(datarowPrimary)
        + strConjunction + sqlvoter.FirstName.GetText(datarowSecondary)
        + " " + sqlvoter.LastName.GetText(datarowSecondary);
      }

      EnvelopeName.Assign_Truncate( strTemp);
    }

    /// <summary>
    /// Names the household after the current row of sqlvoter, so the caller must load that row
    /// first. HouseholdName comes from LastFirstMiddleName with any leading ", " removed.
    /// </summary>
    public void SetHouseholdFromVoterSet_Single(
      TrlCore_SqlTable_Voter sqlvoter)
    {
      // A voter with a title but no first name gets the same title-surname text for salutation and
      // envelope, e.g. "Mrs. Smith", and the method returns early.
      if (sqlvoter.FirstName.Text == "" && sqlvoter.Title.Text != "")
      {
        SalutationName.Assign_Truncate(sqlvoter.Title.Text.TrimEnd() + " " + sqlvoter.LastName.Text.TrimEnd());
        EnvelopeName.Assign_Truncate(sqlvoter.Title.Text.TrimEnd() + " " + sqlvoter.LastName.Text.TrimEnd());
        HouseholdName.Assign_Truncate(sqlvoter.LastFirstMiddleName.Text);
        PrimaryVoterId.Data = sqlvoter.ContactId.Data;
        return;
      }

      string strSal = "";
      // Formal salutation order: nickname (only under flgUseNickname), then title with surname,
      // then first name. The informal order skips the title step.
      if (flgUseFormal)
      {
        if (flgUseNickname)
        {
          if (sqlvoter.NickName.Text != "")
          {
            strSal = sqlvoter.NickName.Text.TrimEnd();
          } else if (sqlvoter.Title.Text != "")
          {
            strSal = sqlvoter.Title.Text.TrimEnd() + " " + sqlvoter.LastName.Text.TrimEnd(); ;
          } else
          {
            strSal = sqlvoter.FirstName.Text.TrimEnd();
          }
        } else if (sqlvoter.Title.Text != "")
        {
          strSal = sqlvoter.Title.Text.TrimEnd() + " " + sqlvoter.LastName.Text.TrimEnd(); ;
        } else
        {
          strSal = sqlvoter.FirstName.Text.TrimEnd();
        }
      } else
      {
        if (flgUseNickname)
        {
          if (sqlvoter.NickName.Text != "")
          {
            strSal = sqlvoter.NickName.Text.TrimEnd();
          } else
          {
            strSal = sqlvoter.FirstName.Text.TrimEnd();
          }
        } else
        {
          strSal = sqlvoter.FirstName.Text.TrimEnd();
        }
      }

      SalutationName.Assign_Truncate( strSal);

      strSal = "";

      // The formal envelope adds the parts that are present, e.g. "Dr. John Q Smith, Jr"; informal
      // is always "First Last".
      if (flgUseFormal)
      {
        if (sqlvoter.Title.Text != "")
        {
          strSal += sqlvoter.Title.Text.TrimEnd() + " ";
        }
        strSal += sqlvoter.FirstName.Text.TrimEnd();
        if (sqlvoter.MiddleName.Text != "")
        {
          strSal += " " + sqlvoter.MiddleName.Text.TrimEnd();
        }
        strSal += " " + sqlvoter.LastName.Text.TrimEnd();
        if (sqlvoter.Suffix.Text != "")
        {
          strSal += ", " + sqlvoter.Suffix.Text.TrimEnd();
        }
      } else
      {
        strSal = sqlvoter.FirstName.Text.TrimEnd() + " " + sqlvoter.LastName.Text.TrimEnd();
      }

      EnvelopeName.Assign_Truncate( strSal);

      // LastFirstMiddleName can begin with ", " when there is no last name, e.g. ", John Q"
      // becomes "John Q".
      string      str2;
      str2 = sqlvoter.LastFirstMiddleName.Text.Trim();

      // HouseholdName is assigned only when the trimmed text has at least two characters; a
      // shorter value leaves the existing name unchanged.
      if (str2.Length >= 2)
      {
        if (str2.Substring(0,2) == ", ")
        {
          str2 = str2.Substring(2,str2.Length-2);
        }
        HouseholdName.Assign_Truncate(str2.Trim());
        ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc() + " str2 " + str2);
      }
      // Only PrimaryVoterId is written, so any earlier SecondaryVoterId value stays as it was.
      PrimaryVoterId.Data = sqlvoter.ContactId.Data;
    }

    /// <summary>
    /// Sets table identity, display and view names, and the trigger flag, then calls SqlInitialize
    /// last, after all of these are in place.
    /// </summary>
    public override void SetTableInfo()
    {
      TableName = "TB008474";
      TableId = 8474;
      DisplayName = "Household";
      SymbolicName = "Household";
      ViewName = "viewHousehold";
      TriggersSupplied = true;
      this.SqlInitialize();
    }

    /// <summary>
    /// Returns a parenthesized scalar subquery for use as a column expression, counting the
    /// household's contributions to committees with id &lt;= 1. COUNT(*) yields 0 when nothing
    /// matches.
    /// </summary>
    public string GetDerivation_ContributionCount()
    {
      string    strClause;
      string    strOut;

      // The UseQ branch aliases a fresh contribution table and gets its FROM clause from that
      // table; the other branch writes literal names.
      if (context.UseQ)
      {
        var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
        strClause = GetSQL_ContributionsForPrimaryCommittee( sql_table);

        strOut = "(SELECT COUNT (*) " + sql_table.GetSql_FromClause()
        + " WHERE " + strClause
        + ")";
      } else
      {
        strClause = GetSQL_ContributionsForPrimaryCommittee();
        strOut = "(SELECT COUNT (*) FROM TB010611 WHERE "
        + strClause
        + ")";
      }

      return (strOut);
    }

    /// <summary>
    /// Counts only the current election's contributions. It returns the literal "0" when there is
    /// no logon committee or when its ElectionId is not selected.
    /// </summary>
    public string GetDerivation_ContributionCountCurrentElection()
    {
      string    strOut;

      // The null check must come first, because the next condition dereferences sqlcommitteeLogon.
      if ( context.@global.sqlcommitteeLogon == null)
      {
        strOut = "0";
      } else if (context.@global.sqlcommitteeLogon.ElectionId.Selected)
      {
        string    strCommittees;

        if (context.UseQ)
        {
          var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
          strCommittees = GetSQL_ContributionsForPrimaryCommittee( sql_table);
          strCommittees = StringFromRelationAnd( context, strCommittees, sql_table.ElectionId, "=", context.@global.sqlcommitteeLogon.ElectionId.Data);

          strOut = "(SELECT COUNT (*) " + sql_table.GetSql_FromClause()
          + " WHERE " + strCommittees
          + ")";
        } else
        {
          strCommittees = GetSQL_ContributionsForPrimaryCommittee();
          strCommittees = StringFromRelationAnd( context, strCommittees, "CL010572", "="
          , context.@global.sqlcommitteeLogon.ElectionId.Data);
          strOut = "(SELECT COUNT (*) FROM TB010611 WHERE "
          + strCommittees
          + ")";
        }
      } else
      {
        strOut = "0";
      }
      return (strOut);
    }

    /// <summary>
    /// Counts contributions to committees with id &gt;= 2, the complement of ContributionCount's
    /// committee filter.
    /// </summary>
    public string GetDerivation_ContributionCountForeign()
    {
      string    strClause;
      string    strOut;

      if (context.UseQ)
      {
        var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
        strClause = GetSQL_ContributionsForForeignCommittees( sql_table);
        strOut
        = "(SELECT COUNT (*) " + sql_table.GetSql_FromClause()
        + " WHERE " + strClause
        + ")";
      } else
      {
        strClause = GetSQL_ContributionsForForeignCommittees();
        strOut
        = "(SELECT COUNT (*) FROM TB010611 WHERE "
        + strClause
        + ")";
      }
      return (strOut);
    }

    /// <summary>
    /// Sums amounts after refunds for primary-committee contributions dated within the logon
    /// committee's special start and end dates. SUM returns NULL rather than 0 when no rows match.
    /// </summary>
    public string GetDerivation_ContributionDateRange()
    {
      string    strClause;
      string    strOut;

      if (context.UseQ)
      {
        var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
        strClause = GetSQL_ContributionsForPrimaryCommittee( sql_table);
        strClause = StringFromAnd( context, strClause
        , StringFromDateRange( context, context.@global.sqlcommitteeLogon
        , sql_table.ContributionDate.SqlColName
        , context.@global.sqlcommitteeLogon.Date_Special_Start
        , context.@global.sqlcommitteeLogon.Date_Special_End)
        );
        strOut = "(SELECT SUM (" + sql_table.AmountAfterRefunds.SqlColName + ") " + sql_table.GetSql_FromClause()
        + " WHERE " + strClause
        + ")";
      } else
      {
        strClause = GetSQL_ContributionsForPrimaryCommittee();
        strClause = StringFromAnd( context, strClause
        , StringFromDateRange( context, context.@global.sqlcommitteeLogon, "CL010568"
        , context.@global.sqlcommitteeLogon.Date_Special_Start
        , context.@global.sqlcommitteeLogon.Date_Special_End)
        );
        strOut
        = "(SELECT SUM (CL010666) "
        + "FROM TB010611 WHERE "
        + strClause
        + ")";
      }
      // Passes the finished SQL and the source location to a trace helper; the returned string is
      // not changed.
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, strOut, ExtCore_Debug.GetSourceLoc());
      return (strOut);
    }

    /// <summary>
    /// Returns the amount of the newest contribution using SQL Server's TOP (1), ordered by one
    /// literal column descending with a second literal column as tie-breaker. Both branches use the
    /// same literal ORDER BY names.
    /// </summary>
    public string GetDerivation_ContributionLastAmount()
    {
      string    strClause;
      string    strOut;

      if (context.UseQ)
      {
        var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
        strClause = GetSQL_ContributionsForPrimaryCommittee( sql_table);

        strOut
        =  "(SELECT TOP (1) (" + sql_table.AmountAfterRefunds.SqlColName + ") " 
        + sql_table.GetSql_FromClause() 
        + " WHERE " + strClause + " ORDER BY CL010568 DESC,CL010562 DESC "
        + ")";
      } else
      {
        strClause = GetSQL_ContributionsForPrimaryCommittee();
        strOut
        = "(SELECT TOP (1) (CL010666) "
        + "FROM TB010611 WHERE "
        + strClause + " ORDER BY CL010568 DESC,CL010562 DESC "
        + ")";
      }
      return (strOut);
    }

    /// <summary>
    /// Uses the same ordering as ContributionLastAmount but selects the date, so the two columns
    /// describe the same contribution.
    /// </summary>
    public string GetDerivation_ContributionLastDate()
    {
      string    strClause;
      string    strOut;

      if (context.UseQ)
      {
        var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
        strClause = GetSQL_ContributionsForPrimaryCommittee( sql_table);
        strOut
        = "(SELECT TOP (1) (" + sql_table.ContributionDate.SqlColName + ") "
        + sql_table.GetSql_FromClause()
        + " WHERE " + strClause + " ORDER BY CL010568 DESC , CL010562 DESC "
        + ")";
      } else
      {
        strClause = GetSQL_ContributionsForPrimaryCommittee();
        strOut
        = "(SELECT TOP (1) (CL010568) "
        + "FROM TB010611 WHERE "
        + strClause + " ORDER BY CL010568 DESC , CL010562 DESC "
        + ")";
      }
      return (strOut);
    }

    /// <summary>
    /// Same filter as ContributionDateRange, but sums the tax-deductible amount instead of the
    /// amount after refunds.
    /// </summary>
    public string GetDerivation_ContributionTaxDeductDateRange()
    {
      string    strClause;
      string    strOut;

      if (context.UseQ)
      {
        var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
        strClause = GetSQL_ContributionsForPrimaryCommittee( sql_table);
        strClause = StringFromAnd( context, strClause
        , StringFromDateRange( context, context.@global.sqlcommitteeLogon
        , sql_table.ContributionDate.SqlColName
        , context.@global.sqlcommitteeLogon.Date_Special_Start
        , context.@global.sqlcommitteeLogon.Date_Special_End)
        );

        strOut = "(SELECT SUM (" + sql_table.AmountTaxDeductible.SqlColName + ") "  + sql_table.GetSql_FromClause()
        + " WHERE "
        + strClause
        + ")";
      } else
      {
        strClause = GetSQL_ContributionsForPrimaryCommittee();
        strClause = StringFromAnd( context, strClause
        , StringFromDateRange( context, context.@global.sqlcommitteeLogon, "CL010568"
        , context.@global.sqlcommitteeLogon.Date_Special_Start
        , context.@global.sqlcommitteeLogon.Date_Special_End)
        );
        strOut
        = "(SELECT SUM (CL049763) "
        + "FROM TB010611 WHERE "
        + strClause
        + ")";
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, strOut, ExtCore_Debug.GetSourceLoc());
      return (strOut);
    }

    /// <summary>
    /// Sums amounts after refunds over all of the household's primary-committee contributions, with
    /// no date or election limit.
    /// </summary>
    public string GetDerivation_ContributionTotal()
    {
      string    strClause;
      string    strOut;

      if (context.UseQ)
      {
        var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
        strClause = GetSQL_ContributionsForPrimaryCommittee( sql_table);
        strOut = "(SELECT SUM (" + sql_table.AmountAfterRefunds.SqlColName + ") " + sql_table.GetSql_FromClause()
        + " WHERE "
        + strClause
        + ")";
      } else
      {
        strClause = GetSQL_ContributionsForPrimaryCommittee();
        strOut = "(SELECT SUM (CL010666) "
        + "FROM TB010611 WHERE "
        + strClause
        + ")";
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, strOut, ExtCore_Debug.GetSourceLoc());
      return (strOut);
    }

    /// <summary>
    /// Like ContributionCountCurrentElection, this yields "0" without a logon committee or a
    /// selected election; otherwise it sums amounts where the election equals the logon's
    /// ElectionId.
    /// </summary>
    public string GetDerivation_ContributionTotalCurrentCycle()
    {
      string    strOut;

      if (context.@global.sqlcommitteeLogon == null)
      {
        strOut = "0";
      } else if (context.@global.sqlcommitteeLogon.ElectionId.Selected)
      {
        string    strCommittees;
        if (context.UseQ)
        {
          var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
          strCommittees = GetSQL_ContributionsForPrimaryCommittee( sql_table);
          strCommittees = StringFromRelationAnd( context, strCommittees, sql_table.ElectionId, "=", context.@global.sqlcommitteeLogon.ElectionId.Data);
          strOut = "(SELECT SUM (" + sql_table.AmountAfterRefunds.SqlColName + ") " + sql_table.GetSql_FromClause() 
          + " WHERE "
          + strCommittees
          + ")";
        } else
        {
          strCommittees = GetSQL_ContributionsForPrimaryCommittee();
          strCommittees = StringFromRelationAnd( context, strCommittees, "CL010572", "="
          , context.@global.sqlcommitteeLogon.ElectionId.Data);
          strOut = "(SELECT SUM (CL010666) "
          + "FROM TB010611 WHERE "
          + strCommittees
          + ")";
        }
      } else
      {
        strOut = "0";
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, strOut, ExtCore_Debug.GetSourceLoc());
      return (strOut);
    }

    /// <summary>
    /// Sums amounts after refunds for committees with id &gt;= 2, pairing with
    /// ContributionCountForeign.
    /// </summary>
    public string GetDerivation_ContributionTotalForeign()
    {
      string    strClause;
      string    strOut;

      if (context.UseQ)
      {
        var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
        strClause = GetSQL_ContributionsForForeignCommittees( sql_table);
        strOut = "(SELECT SUM (" + sql_table.AmountAfterRefunds.SqlColName + ") " + sql_table.GetSql_FromClause()
        + " WHERE "
        + strClause
        + ")";
      } else
      {
        strClause = GetSQL_ContributionsForForeignCommittees();
        strOut = "(SELECT SUM (CL010666) "
        + "FROM TB010611 WHERE "
        + strClause
        + ")";
      }
      return (strOut);
    }

    /// <summary>
    /// Still gated on ElectionId.Selected, but filters on the logon's ElectionNextId.
    /// </summary>
    public string GetDerivation_ContributionTotalNextCycle()
    {
      string    strOut;

      if (context.@global.sqlcommitteeLogon == null)
      {
        strOut = "0";
      } else if (context.@global.sqlcommitteeLogon.ElectionId.Selected)
      {
        string    strCommittees;

        if (context.UseQ)
        {
          var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
          strCommittees = GetSQL_ContributionsForPrimaryCommittee( sql_table);
          strCommittees = StringFromRelationAnd( context, strCommittees, sql_table.ElectionId, "=", context.@global.sqlcommitteeLogon.ElectionNextId.Data);

          strOut = "(SELECT SUM (" + sql_table.AmountAfterRefunds.SqlColName + ") " + sql_table.GetSql_FromClause()
          + " WHERE "
          + strCommittees
          + ")";
        } else
        {
          strCommittees = GetSQL_ContributionsForPrimaryCommittee();
          strCommittees = StringFromRelationAnd( context, strCommittees, "CL010572", "="
          , context.@global.sqlcommitteeLogon.ElectionNextId.Data);
          strOut = "(SELECT SUM (CL010666) "
          + "FROM TB010611 WHERE "
          + strCommittees
          + ")";
        }
      } else
      {
        strOut = "0";
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, strOut, ExtCore_Debug.GetSourceLoc());
      return (strOut);
    }

    /// <summary>
    /// Gated on ElectionId.Selected like the other cycle totals, but filters on the logon's
    /// ElectionPrevGenId.
    /// </summary>
    public string GetDerivation_ContributionTotalPriorCycle()
    {
      string    strOut;

      if (context.@global.sqlcommitteeLogon == null)
      {
        strOut = "0";
      } else if (context.@global.sqlcommitteeLogon.ElectionId.Selected)
      {
        string    strCommittees;

        if (context.UseQ)
        {
          var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
          strCommittees = GetSQL_ContributionsForPrimaryCommittee( sql_table);
          strCommittees = StringFromRelationAnd( context, strCommittees, sql_table.ElectionId, "=", context.@global.sqlcommitteeLogon.ElectionPrevGenId.Data);

          strOut = "(SELECT SUM (" + sql_table.AmountAfterRefunds.SqlColName + ") " + sql_table.GetSql_FromClause()
          + " WHERE "
          + strCommittees
          + ")";
        } else
        {
          strCommittees = GetSQL_ContributionsForPrimaryCommittee();
          strCommittees = StringFromRelationAnd( context, strCommittees, "CL010572", "="
          , context.@global.sqlcommitteeLogon.ElectionPrevGenId.Data);
          strOut = "(SELECT SUM (CL010666) "
          + "FROM TB010611 WHERE "
          + strCommittees
          + ")";
        }
      } else
      {
        strOut = "0";
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, strOut, ExtCore_Debug.GetSourceLoc());
      return (strOut);
    }

    /// <summary>
    /// Same as ContributionDateRange with one added filter that excludes payment method id 4;
    /// NonMonContributionDateRange keeps only that id.
    /// </summary>
    public string GetDerivation_MonContributionDateRange()
    {
      string    strClause;
      string    strOut;

      if (context.UseQ)
      {
        var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
        strClause = GetSQL_ContributionsForPrimaryCommittee( sql_table);
        strClause = StringFromRelationAnd( context, strClause, sql_table.PaymentMethodId, "<>", 4);
        strClause = StringFromAnd( context, strClause
        , StringFromDateRange( context, context.@global.sqlcommitteeLogon
        , sql_table.ContributionDate.SqlColName
        , context.@global.sqlcommitteeLogon.Date_Special_Start
        , context.@global.sqlcommitteeLogon.Date_Special_End)
        );
        strOut = "(SELECT SUM (" + sql_table.AmountAfterRefunds.SqlColName + ") " + sql_table.GetSql_FromClause()
        + " WHERE " + strClause
        + ")";
      } else
      {
        strClause = GetSQL_ContributionsForPrimaryCommittee();
        strClause = StringFromRelationAnd( context, strClause, "CL010582", "<>", 4);
        strClause = StringFromAnd( context, strClause
        , StringFromDateRange( context, context.@global.sqlcommitteeLogon, "CL010568"
        , context.@global.sqlcommitteeLogon.Date_Special_Start
        , context.@global.sqlcommitteeLogon.Date_Special_End)
        );
        strOut
        = "(SELECT SUM (CL010666) "
        + "FROM TB010611 WHERE "
        + strClause
        + ")";
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, strOut, ExtCore_Debug.GetSourceLoc());
      return (strOut);
    }

    /// <summary>
    /// The complement of MonContributionDateRange within the same date range, keeping only payment
    /// method id 4.
    /// </summary>
    public string GetDerivation_NonMonContributionDateRange()
    {
      string    strClause;
      string    strOut;

      if (context.UseQ)
      {
        var sql_table = new TrlCore_SqlTable_Contribution( context) { TableNameAs = "TB047928"};
        strClause = GetSQL_ContributionsForPrimaryCommittee( sql_table);
        strClause = StringFromRelationAnd( context, strClause, sql_table.PaymentMethodId, "=", 4);
        strClause = StringFromAnd( context, strClause
        , StringFromDateRange( context, context.@global.sqlcommitteeLogon
        , sql_table.ContributionDate.SqlColName
        , context.@global.sqlcommitteeLogon.Date_Special_Start
        , context.@global.sqlcommitteeLogon.Date_Special_End)
        );
        strOut = "(SELECT SUM (" + sql_table.AmountAfterRefunds.SqlColName + ") " + sql_table.GetSql_FromClause()
        + " WHERE " + strClause
        + ")";
      } else
      {
        strClause = GetSQL_ContributionsForPrimaryCommittee();
        strClause = StringFromRelationAnd( context, strClause, "CL010582", "=", 4);
        strClause = StringFromAnd( context, strClause
        , StringFromDateRange( context, context.@global.sqlcommitteeLogon, "CL010568"
        , context.@global.sqlcommitteeLogon.Date_Special_Start
        , context.@global.sqlcommitteeLogon.Date_Special_End)
        );
        strOut
        = "(SELECT SUM (CL010666) "
        + "FROM TB010611 WHERE "
        + strClause
        + ")";
      }
      return (strOut);
    }

    /// <summary>
    /// Builds a correlated count of voter rows whose household column matches this household and
    /// whose DeleteDate passes the null test; it always uses the aliased voter table, whatever UseQ
    /// holds.
    /// </summary>
    public string GetDerivation_UseCount()
    {
      string    strClause;
      string    strFrom;
      var voter = new TrlCore_SqlTable_Voter(context) { TableNameAs = "TB047929"};
      strClause = StringFromRelation( context, voter.HouseholdId, "=", HouseholdId);
      strClause = StringFromNullAnd( context, strClause, voter.DeleteDate);
      strFrom = voter.GetSql_FromClause();
      strClause =  "(SELECT COUNT (*) " + strFrom + " WHERE " + strClause + ")";

      return (strClause);
    }

    /// <summary>
    /// Created on first read and cached in the backing field. Every descriptor getter in this class
    /// follows this pattern, so each descriptor's settings are fixed the first time it is touched.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool AdjustedByUser
    {
      get {
        _AdjustedByUser ??= CreateDescBool( _ID_AdjustedByUser, _CL_AdjustedByUser, "AdjustedByUser"
        );
        return _AdjustedByUser;
      }
    }

    /// <summary>
    /// The identity column; HouseholdName registers it as a selection dependency, and the
    /// correlated subqueries compare against it.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger HouseholdId
    {
      get {
        _HouseholdId ??= CreateDescInteger_Identity( _ID_HouseholdId, _CL_HouseholdId, "HouseholdId"
        );
        return _HouseholdId;
      }
    }

    /// <summary>
    /// Labels are built from the global VoterTitle at first access; later changes to VoterTitle do
    /// not relabel an existing descriptor. The column allows NULL.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger PrimaryVoterId
    {
      get {
        if (_PrimaryVoterId == null)
        {
          _PrimaryVoterId = CreateDescInteger( _ID_PrimaryVoterId
          , _CL_PrimaryVoterId, "PrimaryVoterId"
          );
          _PrimaryVoterId.DisplayLabel = "Primary" + context.@global.VoterTitle + "Id";
          _PrimaryVoterId.LabelLong = "Primary" + context.@global.VoterTitle + "Id";
          _PrimaryVoterId.NullAllowed = true;
        }
        return _PrimaryVoterId;
      }
    }

    /// <summary>
    /// Nullable, because a household may have only a primary voter; the check constraint compares
    /// it with PrimaryVoterId.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger SecondaryVoterId
    {
      get {
        if (_SecondaryVoterId == null)
        {
          _SecondaryVoterId = CreateDescInteger( _ID_SecondaryVoterId
          , _CL_SecondaryVoterId, "SecondaryVoterId"
          );
          _SecondaryVoterId.NullAllowed = true;
          _SecondaryVoterId.DisplayLabel
          = "Secondary" + context.@global.VoterTitle + "Id";
          _SecondaryVoterId.LabelLong
          = "Secondary" + context.@global.VoterTitle + "Id";
        }
        return _SecondaryVoterId;
      }
    }

    /// <summary>
    /// A string column with the value 255 passed to CreateDescString; it is filled by the naming
    /// methods.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString EnvelopeName
    {
      get {
        _EnvelopeName ??= CreateDescString( _ID_EnvelopeName
        , _CL_EnvelopeName, "EnvelopeName", 255
        );
        return _EnvelopeName;
      }
    }

    /// <summary>
    /// Registers HouseholdId as a selection dependency of the name on creation; GetDescription
    /// reads both.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString HouseholdName
    {
      get {
        if (_HouseholdName == null)
        {
          _HouseholdName = CreateDescString( _ID_HouseholdName
          , _CL_HouseholdName, "HouseholdName", 255
          );
          _HouseholdName.RegisterSelectionDependency( HouseholdId);
        }
        return _HouseholdName;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString SalutationName
    {
      get {
        _SalutationName ??= CreateDescString( _ID_SalutationName
        , _CL_SalutationName, "SalutationName", 255
        );
        return _SalutationName;
      }
    }
    /// <summary>
    /// The derivation string is computed once, when the descriptor is created. Unlike the
    /// delegate-based columns below, its SQL reflects the UseQ setting at that moment.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDateTime ContributionLastDate
    {
      get {
        if (_ContributionLastDate == null)
        {
          _ContributionLastDate = CreateDescDateTime( _ID_ContributionLastDate
          , _CL_ContributionLastDate, "ContributionLastDate"
          );
          _ContributionLastDate.Derivation = GetDerivation_ContributionLastDate();
          _ContributionLastDate.SecurityRequired_Contribution = true;
        }
        return _ContributionLastDate;
      }
    }

    /// <summary>
    /// Takes a delegate rather than a string, and is flagged as needing contribution security like
    /// every contribution-derived column here.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal ContributionDateRange
    {
      get {
        if (_ContributionDateRange == null)
        {
          _ContributionDateRange = CreateDescDecimal( _ID_ContributionDateRange
          , _CL_ContributionDateRange, "ContributionDateRange", 2
          , new ExtCore_Delegate_GetDerivation(GetDerivation_ContributionDateRange)
          );
          _ContributionDateRange.SecurityRequired_Contribution = true;
        }
        return _ContributionDateRange;
      }
    }

    /// <summary>
    /// Uses its delegate for the newest-contribution amount; decimal with the value 2 passed to
    /// CreateDescDecimal.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal ContributionLastAmount
    {
      get {
        if (_ContributionLastAmount == null)
        {
          _ContributionLastAmount = CreateDescDecimal( _ID_ContributionLastAmount
          , _CL_ContributionLastAmount, "ContributionLastAmount", 2
          , new ExtCore_Delegate_GetDerivation(GetDerivation_ContributionLastAmount)
          );
          _ContributionLastAmount.SecurityRequired_Contribution = true;
        }
        return _ContributionLastAmount;
      }
    }

    /// <summary>
    /// Uses the tax-deductible derivation within the logon date range.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal ContributionTaxDeductDateRange
    {
      get {
        if (_ContributionTaxDeductDateRange == null)
        {
          _ContributionTaxDeductDateRange = CreateDescDecimal( _ID_ContributionTaxDeductDateRange
          , _CL_ContributionTaxDeductDateRange, "ContributionTaxDeductDateRange", 2
          , new ExtCore_Delegate_GetDerivation(GetDerivation_ContributionTaxDeductDateRange)
          );
          _ContributionTaxDeductDateRange.SecurityRequired_Contribution = true;
        }
        return _ContributionTaxDeductDateRange;
      }
    }

    /// <summary>
    /// Uses the unrestricted primary-committee total.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal ContributionTotal
    {
      get {
        if (_ContributionTotal == null)
        {
          _ContributionTotal = CreateDescDecimal( _ID_ContributionTotal
          , _CL_ContributionTotal, "ContributionTotal", 2
          , new ExtCore_Delegate_GetDerivation(GetDerivation_ContributionTotal)
          );
          _ContributionTotal.SecurityRequired_Contribution = true;
        }
        return _ContributionTotal;
      }
    }

    /// <summary>
    /// The delegate may produce the literal "0" when no election is selected.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal ContributionTotalCurrentCycle
    {
      get {
        if (_ContributionTotalCurrentCycle == null)
        {
          _ContributionTotalCurrentCycle
          = CreateDescDecimal( _ID_ContributionTotalCurrentCycle
          , _CL_ContributionTotalCurrentCycle, "ContributionTotalCurrentCycle", 2
          , new ExtCore_Delegate_GetDerivation(GetDerivation_ContributionTotalCurrentCycle)
          );
          _ContributionTotalCurrentCycle.SecurityRequired_Contribution = true;
        }
        return _ContributionTotalCurrentCycle;
      }
    }

    /// <summary>
    /// Covers committees with id &gt;= 2.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal ContributionTotalForeign
    {
      get {
        if (_ContributionTotalForeign == null)
        {
          _ContributionTotalForeign = CreateDescDecimal( _ID_ContributionTotalForeign
          , _CL_ContributionTotalForeign, "ContributionTotalForeign", 2
          , new ExtCore_Delegate_GetDerivation(GetDerivation_ContributionTotalForeign)
          );
          _ContributionTotalForeign.SecurityRequired_Contribution = true;
        }
        return _ContributionTotalForeign;
      }
    }

    /// <summary>
    /// Uses the next-election derivation, which can also be "0".
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal ContributionTotalNextCycle
    {
      get {
        if (_ContributionTotalNextCycle == null)
        {
          _ContributionTotalNextCycle = CreateDescDecimal( _ID_ContributionTotalNextCycle
          , _CL_ContributionTotalNextCycle, "ContributionTotalNextCycle", 2
          , new ExtCore_Delegate_GetDerivation(GetDerivation_ContributionTotalNextCycle)
          );
          _ContributionTotalNextCycle.SecurityRequired_Contribution = true;
        }
        return _ContributionTotalNextCycle;
      }
    }

    /// <summary>
    /// Uses the prior-general-election derivation, which can also be "0".
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal ContributionTotalPriorCycle
    {
      get {
        if (_ContributionTotalPriorCycle == null)
        {
          _ContributionTotalPriorCycle = CreateDescDecimal( _ID_ContributionTotalPriorCycle
          , _CL_ContributionTotalPriorCycle, "ContributionTotalPriorCycle", 2
          , new ExtCore_Delegate_GetDerivation(GetDerivation_ContributionTotalPriorCycle)
          );
          _ContributionTotalPriorCycle.SecurityRequired_Contribution = true;
        }
        return _ContributionTotalPriorCycle;
      }
    }

    /// <summary>
    /// Delegates to the derivation that excludes payment method id 4.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal MonContributionDateRange
    {
      get {
        if (_MonContributionDateRange == null)
        {
          _MonContributionDateRange = CreateDescDecimal( _ID_MonContributionDateRange
          , _CL_MonContributionDateRange, "MonContributionDateRange", 2
          , new ExtCore_Delegate_GetDerivation(GetDerivation_MonContributionDateRange)
          );
          _MonContributionDateRange.SecurityRequired_Contribution = true;
        }
        return _MonContributionDateRange;
      }
    }

    /// <summary>
    /// Delegates to the derivation that keeps only payment method id 4.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal NonMonContributionDateRange
    {
      get {
        if (_NonMonContributionDateRange == null)
        {
          _NonMonContributionDateRange
          = CreateDescDecimal( _ID_NonMonContributionDateRange
          , _CL_NonMonContributionDateRange, "NonMonContributionDateRange", 2
          , new ExtCore_Delegate_GetDerivation(GetDerivation_NonMonContributionDateRange)
          );
          _NonMonContributionDateRange.SecurityRequired_Contribution = true;
        }
        return _NonMonContributionDateRange;
      }
    }

    /// <summary>
    /// An integer count of primary-committee contributions; it is secured like the sums.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger ContributionCount
    {
      get {
        if (_ContributionCount == null)
        {
          _ContributionCount
          = CreateDescInteger( _ID_ContributionCount
          , _CL_ContributionCount, "ContributionCount"
          , new ExtCore_Delegate_GetDerivation(GetDerivation_ContributionCount)
          );
          _ContributionCount.SecurityRequired_Contribution = true;
        }
        return _ContributionCount;
      }
    }

    /// <summary>
    /// A delegate over the current-election count, which returns "0" when no logon election is
    /// available.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger ContributionCountCurrentElect
    {
      get {
        if (_ContributionCountCurrentElect == null)
        {
          _ContributionCountCurrentElect
          = CreateDescInteger( _ID_ContributionCountCurrentElect
          , _CL_ContributionCountCurrentElect, "ContributionCountCurrentElect"
          , new ExtCore_Delegate_GetDerivation( GetDerivation_ContributionCountCurrentElection)
          );
          _ContributionCountCurrentElect.SecurityRequired_Contribution = true;
        }
        return _ContributionCountCurrentElect;
      }
    }

    /// <summary>
    /// An integer count of contributions to committees with id &gt;= 2.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger ContributionCountForeign
    {
      get {
        if (_ContributionCountForeign == null)
        {
          _ContributionCountForeign
          = CreateDescInteger( _ID_ContributionCountForeign
          , _CL_ContributionCountForeign, "ContributionCountForeign"
          , new ExtCore_Delegate_GetDerivation(GetDerivation_ContributionCountForeign)
          );
          _ContributionCountForeign.SecurityRequired_Contribution = true;
        }
        return _ContributionCountForeign;
      }
    }

    /// <summary>
    /// An aggregate expression with no subquery. It is skipped on select-all, since in SQL a
    /// COUNT(*) mixed with plain columns needs a GROUP BY.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger Count
    {
      get {
        if (_Count == null)
        {
          _Count = CreateDescInteger( _ID_Count
          , _CL_Count, "Count"
          );
          _Count.Derivation = "COUNT (*)";
          _Count.SkipWhenSelectingAll = true;
        }
        return _Count;
      }
    }

    /// <summary>
    /// The derivation string is built once on first access and needs no contribution security.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger UseCount
    {
      get {
        if (_UseCount == null)
        {
          _UseCount = CreateDescInteger( _ID_UseCount
          , _CL_UseCount, "UseCount"
          );
          _UseCount.Derivation = GetDerivation_UseCount();
        }
        return _UseCount;
      }
    }

    /// <summary>
    /// Backing fields for the stored-column descriptors; they stay null until their property is
    /// first read.
    /// </summary>
    protected ExtCore_DescBool _AdjustedByUser;
    protected ExtCore_DescInteger _HouseholdId;
    protected ExtCore_DescInteger _PrimaryVoterId;
    protected ExtCore_DescInteger _SecondaryVoterId;
    protected ExtCore_DescString _EnvelopeName;
    protected ExtCore_DescString _HouseholdName;
    protected ExtCore_DescString _SalutationName;
    /// <summary>
    /// Each column has a numeric id and a column name string, and the digits in each _CL_ name
    /// repeat its _ID_ value, e.g. 8472 and "CL008472"; new columns should keep the pair
    /// consistent.
    /// </summary>
    public const int _ID_AdjustedByUser = 46486;
    public const int _ID_EnvelopeName = 8444;
    public const int _ID_HouseholdId = 8472;
    public const int _ID_HouseholdName = 8473;
    public const int _ID_PrimaryVoterId = 8442;
    public const int _ID_SalutationName = 8447;
    public const int _ID_SecondaryVoterId = 8486;
    public const string _CL_AdjustedByUser = "CL046486";
    public const string _CL_EnvelopeName = "CL008444";
    public const string _CL_HouseholdId = "CL008472";
    public const string _CL_HouseholdName = "CL008473";
    public const string _CL_PrimaryVoterId = "CL008442";
    public const string _CL_SalutationName = "CL008447";
    public const string _CL_SecondaryVoterId = "CL008486";
    /// <summary>
    /// Backing fields for the virtual-column descriptors, created lazily like the stored ones.
    /// </summary>
    protected ExtCore_DescDateTime _ContributionLastDate;
    protected ExtCore_DescDecimal _ContributionDateRange;
    protected ExtCore_DescDecimal _ContributionLastAmount;
    protected ExtCore_DescDecimal _ContributionTaxDeductDateRange;
    protected ExtCore_DescDecimal _ContributionTotal;
    protected ExtCore_DescDecimal _ContributionTotalCurrentCycle;
    protected ExtCore_DescDecimal _ContributionTotalForeign;
    protected ExtCore_DescDecimal _ContributionTotalNextCycle;
    protected ExtCore_DescDecimal _ContributionTotalPriorCycle;
    protected ExtCore_DescDecimal _MonContributionDateRange;
    protected ExtCore_DescDecimal _NonMonContributionDateRange;
    protected ExtCore_DescInteger _ContributionCount;
    protected ExtCore_DescInteger _ContributionCountCurrentElect;
    protected ExtCore_DescInteger _ContributionCountForeign;
    protected ExtCore_DescInteger _Count;
    protected ExtCore_DescInteger _UseCount;
    public const int _ID_ContributionCount = 8508;
    public const int _ID_ContributionCountCurrentElect = 8489;
    public const int _ID_ContributionCountForeign = 8511;
    public const int _ID_ContributionDateRange = 46853;
    public const int _ID_ContributionLastAmount = 8510;
    public const int _ID_ContributionLastDate = 8514;
    public const int _ID_ContributionTaxDeductDateRange = 53758;
    public const int _ID_ContributionTotal = 8493;
    public const int _ID_ContributionTotalCurrentCycle = 8512;
    public const int _ID_ContributionTotalForeign = 8513;
    public const int _ID_ContributionTotalNextCycle = 50988;
    public const int _ID_ContributionTotalPriorCycle = 50987;
    public const int _ID_Count = 8476;
    public const int _ID_MonContributionDateRange = 46854;
    public const int _ID_NonMonContributionDateRange = 46855;
    public const int _ID_UseCount = 8475;
    public const string _CL_ContributionCount = "CL008508";
    public const string _CL_ContributionCountCurrentElect = "CL008489";
    public const string _CL_ContributionCountForeign = "CL008511";
    public const string _CL_ContributionDateRange = "CL046853";
    public const string _CL_ContributionLastAmount = "CL008510";
    public const string _CL_ContributionLastDate = "CL008514";
    public const string _CL_ContributionTaxDeductDateRange = "CL053758";
    public const string _CL_ContributionTotal = "CL008493";
    public const string _CL_ContributionTotalCurrentCycle = "CL008512";
    public const string _CL_ContributionTotalForeign = "CL008513";
    public const string _CL_ContributionTotalNextCycle = "CL050988";
    public const string _CL_ContributionTotalPriorCycle = "CL050987";
    public const string _CL_Count = "CL008476";
    public const string _CL_MonContributionDateRange = "CL046854";
    public const string _CL_NonMonContributionDateRange = "CL046855";
    public const string _CL_UseCount = "CL008475";

    /// <summary>
    /// Static readonly, so all instances of this class share one static-data object, which the
    /// StaticData override returns.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData
    {
      get {
        return TrlCore_SqlTable_Household._StaticData;
      }
    }
  } // class
} // namespace
