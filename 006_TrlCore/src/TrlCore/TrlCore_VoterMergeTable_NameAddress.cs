/*
 * Provides several duplicate-detection strategies for merging voter records, each deciding whether
 * the current record in sqlvoter has a match among the rows loaded into sqlvoterDupl. The
 * name-and-address strategy loads candidates by first name and its name variants, then screens
 * each row with TestEligibility (street, zip code, birth date and, optionally, voter number), and
 * a middle-name conflict check can tighten that rule. The Home and Work variants differ only in
 * which address table they join. The phone and User001 strategies match on phone plus names, or on
 * the USER1 value. In the int-returning checks, 0 means a match and nonzero means no match.
 */
using System;
using System.Collections;
using System.Data;

using ExtCore;
using TrlCore;


namespace TrlCore
{
  /// <summary>
  /// Base for the name-and-address strategies. Select must run before any load so that sqladdress
  /// on both tables points at the joined address. The Compare methods read whichever sqlvoterDupl
  /// row GetData loaded last.
  /// </summary>
  public abstract class TrlCore_VoterMergeTable_NameAddress : TrlCore_VoterMergeTable
  {
    /// <summary>
    /// When true, CompareAddress and CompareZipCode both report a match, so only birth date and the
    /// optional voter number decide eligibility.
    /// </summary>
    public bool SkipStreetComparison;

    /// <summary>
    /// Subclasses set sqladdress on the given table to the address join that their Select columns
    /// must read from.
    /// </summary>
    public abstract void PrepareAddress(TrlCore_SqlTable_Voter sqlvoter);
    public abstract void PrepareAddresses();

    /// <summary>
    /// Casts the base context so that members of context.global can be reached.
    /// </summary>
    public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
    /// <summary>
    /// Passed to every LoadPotentialDuplicates call made by ReadDuplicate.
    /// </summary>
    public bool RestrictByZipCode = true;

    public TrlCore_VoterMergeTable_NameAddress(TrlCore_Context context) : base(context)
    {
      StrMergeType = "Merge by Name and HomeAddress";
      return;
    }

    /// <summary>
    /// Compares the caller's lowercased streets with the current duplicate row and returns 0 on a
    /// match. Example: "123 main street" against "123 main street n" has unequal lengths and the
    /// same first 8 characters. The duplicate's "n" suffix is stripped only when its street is the
    /// shorter one, so here the else branch runs: the caller's last word is "street", which is not
    /// a direction, so it stays; the duplicate starts with it, and the result is 0.
    /// </summary>
    public int CompareAddress(string strStreet, string strStreet2, string strStreet3)
    { string str, str2, str3;
      if (SkipStreetComparison == true)
      { return(0); }

      // Lowercased so that the comparison matches the lowercased arguments that
      // ReadDuplicate_Detail passes in.
      str = sqlvoterDupl.sqladdress.Street.Text.ToLower();
      str2 = sqlvoterDupl.sqladdress.Street2.Text.ToLower();
      str3 = sqlvoterDupl.sqladdress.Street3.Text.ToLower();

      // In developer mode on the database named sampledb, when the caller has no street at all and
      // the duplicate has one, the result depends only on whether exactly one candidate row was
      // loaded.
      if (context.global.Developer == true && sqlvoterDupl.sqldatabase.DatabaseNameProperty.ToLower() == "sampledb")
      { if (strStreet=="" && strStreet2== "" && strStreet3== "")
        { if (sqlvoterDupl.sqladdress.Street.Text != "")
          { if (sqlvoterDupl.dtable.Rows.Count  == 1)
            { return(0); }
            else
            {return(1);}
          }
        }
      }
      
      // Street2 and Street3 only cause a mismatch when both sides have a value; a blank on either
      // side is ignored.
      if (strStreet2 != "" && str2 != "")
      { if (str2 != strStreet2)
        { return(1); }
      }
      if (strStreet3 != "" && str3 != "")
      { if (str3 != strStreet3)
        { return(1); }
      }

      // When the lengths are equal, no suffix handling applies, so the only possible match is
      // exact equality.
      if (str.Length == strStreet.Length)
      { if (str == strStreet)
        { return(0); }
        return(1);
      }
      // Streets of different length must share their first 8 characters; shorter streets cannot
      // match at all. This also keeps the Substring calls below in range.
      if (strStreet.Length < 8 || str.Length < 8)
      { return(1); }
      if (strStreet.Substring(0, 8) != str.Substring(0, 8))
      { return(1); }

      string[] arr;

      // The shorter street is the one that may carry a trailing compass direction. It must still
      // hold at least 8 characters once that suffix is removed, and it then has to be a prefix of
      // the longer street.
      if (strStreet.Length > str.Length)
      { arr = str.Split();
        if (arr.Length > 2)
        { switch (arr[arr.Length-1])
          { case "e":
            case "n":
            case "s":
            case "w":

              // The count passed to Pop is one more than the length of the direction word, so that
              // the preceding space is covered too; TrimEnd removes any space that remains.
              str = ExtCore_String.Pop(context,str, 2);
              str = str.TrimEnd();
              break;

            case "sw":
            case "se":
            case "nw":
            case "ne":

              str = ExtCore_String.Pop(context,str, 3);
              str = str.TrimEnd();
              break;
          }
          if (str.Length < 8)
          { return(1); }
        }
        if (strStreet.Substring(0, str.Length) == str)
        { return(0); }
      }
      else
      { arr = strStreet.Split();
        // Mirror of the branch above, applied to the caller's street because the duplicate's
        // street is the longer one here.
        if (arr.Length > 2)
        { switch (arr[arr.Length-1])
          { case "e":
            case "n":
            case "s":
            case "w":

              strStreet = ExtCore_String.Pop(context,strStreet, 2);
              strStreet = strStreet.TrimEnd();
              break;

            case "sw":
            case "se":
            case "nw":
            case "ne":

              strStreet = ExtCore_String.Pop(context,strStreet, 3);
              strStreet = strStreet.TrimEnd();
              break;
          }
          if (strStreet.Length < 8)
          { return(1); }
        }
        if (str.Substring(0, strStreet.Length) == strStreet)
        { return(0); }
      }

      return(1);
    }

    /// <summary>
    /// A missing voter number on either side counts as a match; only two non-empty, differing
    /// numbers reject the row.
    /// </summary>
    public int CompareRegisteredVoterID()
    {
      if (sqlvoter.VoterNumber.Text == "" || sqlvoterDupl.VoterNumber.Text == "")
      { return(0); }
      if (sqlvoter.VoterNumber.Text == sqlvoterDupl.VoterNumber.Text)
      { return(0); }
      return(1);
    }

    /// <summary>
    /// Picks the postal-code rule from the logged-on committee's nation code. CA gets the Canadian
    /// rule; every other code, including US, gets the US rule.
    /// </summary>
    public int CompareZipCode()
    {
      if (SkipStreetComparison == true)
      { return(0); }

      switch(context.global.sqlcommitteeLogon.NationCode.Text.ToUpper())
      { case "CA": return (CompareZipCode_CA());
        case "US": return (CompareZipCode_US());
        default:   return (CompareZipCode_US());
      }
    }

    /// <summary>
    /// Accepts 6-character codes and 7-character codes with one separator character at index 3. A
    /// blank on either side matches a blank, 6- or 7-character code on the other, and any other
    /// length gives 1.
    /// </summary>
    public int CompareZipCode_CA()
    {
      TrlCore_SqlTable_Address sqladdressSrc, sqladdressDst;

      sqladdressSrc = sqlvoter.sqladdress;
      sqladdressDst = sqlvoterDupl.sqladdress;

      // An empty source accepts a destination of length 0, 6 or 7 without comparing any
      // characters.
      if (sqladdressSrc.ZipCode.Text.Length == 0)
      { if (sqladdressDst.ZipCode.Text.Length == 0)
        { return(0); }

        if (sqladdressDst.ZipCode.Text.Length == 6)
        { return(0); }

        if (sqladdressDst.ZipCode.Text.Length == 7)
        { return(0); }

        return(1);
      }

      // A source of 6 characters that equals a destination of 6 characters falls through to the
      // length-7 test, which fails, and ends at 1.
      if (sqladdressSrc.ZipCode.Text.Length == 6)
      { if (sqladdressDst.ZipCode.Text.Length == 0)
        { return(0); }

        if (sqladdressDst.ZipCode.Text.Length == 6)
        { if (sqladdressSrc.ZipCode.Text == sqladdressDst.ZipCode.Text)
          { return(0); }
        }

        // Drops the character at index 3 of the destination, so "A1B 2C3" is compared as "A1B2C3".
        if (sqladdressDst.ZipCode.Text.Length == 7)
        { if (sqladdressSrc.ZipCode.Text == sqladdressDst.ZipCode.Text.Substring(0, 3) + sqladdressDst.ZipCode.Text.Substring(4, 3))
          { return(0); }
        }

        return(1);
      }
    
      // Same rule as above with the sides swapped: a 7-character source loses its index-3
      // character before it is compared with a 6-character destination.
      if (sqladdressSrc.ZipCode.Text.Length == 7)
      { 
        if (sqladdressDst.ZipCode.Text.Length == 0)
        { return(0); }

        if (sqladdressDst.ZipCode.Text.Length == 6)
        { if (sqladdressSrc.ZipCode.Text.Substring(0, 3) + sqladdressSrc.ZipCode.Text.Substring(4, 3) == sqladdressDst.ZipCode.Text)
          { return(0); }
        }

        if (sqladdressDst.ZipCode.Text.Length == 7)
        { if (sqladdressSrc.ZipCode.Text == sqladdressDst.ZipCode.Text)
          { return(0); }
        }

        return(1);
      }

      return(1);
    }

    /// <summary>
    /// Handles 5-digit codes and 10-character ZIP+4 codes. A 5-digit code is compared with the
    /// first five characters of a 10-character one.
    /// </summary>
    public int CompareZipCode_US()
    { TrlCore_SqlTable_Address sqladdressSrc, sqladdressDst;

      sqladdressSrc = sqlvoter.sqladdress;
      sqladdressDst = sqlvoterDupl.sqladdress;

      // Identical codes match whatever their length; the length rules below only handle pairs that
      // differ.
      if (sqladdressSrc.ZipCode.Text == sqladdressDst.ZipCode.Text)
      { return(0); }

      if (sqladdressSrc.ZipCode.Text.Length == 0)
      { if (sqladdressDst.ZipCode.Text.Length == 0)
        { return(0); }
        
        if (sqladdressDst.ZipCode.Text.Length == 5)
        { return(0); }

        if (sqladdressDst.ZipCode.Text.Length == 10)
        { return(0); }
        
        return(1);
      }

      if (sqladdressSrc.ZipCode.Text.Length == 5)
      { if (sqladdressDst.ZipCode.Text.Length == 0)
        { return(0); }
    
        if (sqladdressDst.ZipCode.Text.Length == 5)
        { if (sqladdressSrc.ZipCode.Text == sqladdressDst.ZipCode.Text)
          { return(0); }
          return(1);
        }

        // "12345" matches "12345-6789", because only the first five characters of the longer code
        // are compared.
        if (sqladdressDst.ZipCode.Text.Length == 10)
        { if (sqladdressSrc.ZipCode.Text == sqladdressDst.ZipCode.Text.Substring(0, 5))
          { return(0); }
          return(1);
        }

        return(1);
      }

      if (sqladdressSrc.ZipCode.Text.Length == 10)
      { 
        if (sqladdressDst.ZipCode.Text.Length == 0)
        { return(0); }

        if (sqladdressDst.ZipCode.Text.Length == 5)
        { if (sqladdressSrc.ZipCode.Text.Substring(0, 5) == sqladdressDst.ZipCode.Text)
          { return(0); }
          return(1);
        }

        if (sqladdressDst.ZipCode.Text.Length == 10)
        { if (sqladdressSrc.ZipCode.Text == sqladdressDst.ZipCode.Text)
          { return(0); }
          return(1);
        }

        return(1);
      }

      return(1);
    }

    /// <summary>
    /// Collects middle names from every eligible candidate row, then from the voter itself, and
    /// reports CcdYes as soon as two of them conflict under GetMultipleMiddleNamesFlag_Detail.
    /// After it runs, the sqlvoterDupl row loaded by GetData is no longer the one loaded before the
    /// call.
    /// </summary>
    public bool GetMultipleMiddleNamesFlag(string strMiddleName, string strStreet, string strStreet2, string strStreet3)
    {
      string strFirstLetterPrevious = null;
      string strMiddleNamePrevious = null;

      // Both ref variables carry state across rows, so each eligible middle name is checked
      // against the first letter and the first full name seen.
      for (int i = 0; i < sqlvoterDupl.dtable.Rows.Count; i++)
      {
        sqlvoterDupl.GetData(i);

        if (TestEligibility(strStreet, strStreet2, strStreet3) == 0 && sqlvoterDupl.MiddleName.Text != "")
        { if (GetMultipleMiddleNamesFlag_Detail(sqlvoterDupl.MiddleName.Text, ref strFirstLetterPrevious, ref strMiddleNamePrevious) == true)
          { return(DEF.CcdYes); }
        }
      }

      // The voter's own middle name is checked last, against the state built from the candidates;
      // it must be non-empty because the detail method reads its first character.
      if (strMiddleName == "")
      { return(DEF.CcdNo); }
      if (GetMultipleMiddleNamesFlag_Detail(strMiddleName, ref strFirstLetterPrevious, ref strMiddleNamePrevious) == true)
      { return(DEF.CcdYes); }

      return(DEF.CcdNo);
    }

    /// <summary>
    /// Tests for middle names that differ from the ones seen before.  
    /// Initials (a single character, or a character followed by a period) are compared by their first letter only.
    /// </summary>
    /// <param name="strMiddleNamePrevious">The first full middle name seen so far, or null</param>
    public bool GetMultipleMiddleNamesFlag_Detail(string strMiddleName, ref string strFirstLetterPrevious, ref string strMiddleNamePrevious)
    { bool blnMiddleNameFileOut;
      string str, strLine;

      // strMiddleName must not be empty, because Substring(0, 1) reads its first character; both
      // callers skip empty names.
      str = strMiddleName.Substring(0, 1);
      str = str.ToLower();

      if (strFirstLetterPrevious == null)
      { strFirstLetterPrevious = str; }
      else
      { if (str != strFirstLetterPrevious)
        { return(DEF.CcdYes); }
      }

      strLine = strMiddleName;
      strLine = strLine.ToLower();
      blnMiddleNameFileOut = DEF.CcdNo;
      // Example: given "J", then "John", then "James", all share the first letter "j". "J" is an
      // initial and is skipped, "john" is stored, and "james" differs from it, so the result is
      // CcdYes.
      if (strLine.Length == 1)
      { blnMiddleNameFileOut = DEF.CcdYes; }
      else
      { if (strLine.Length == 2 && strLine[1] == '.')
        { blnMiddleNameFileOut = DEF.CcdYes; }
      }

      if (blnMiddleNameFileOut == DEF.CcdNo)
      { if (strMiddleNamePrevious == null)
        { strMiddleNamePrevious = strLine; }
        else
        { if (strLine != strMiddleNamePrevious)
          { return(DEF.CcdYes); }
        }
      }

      return(DEF.CcdNo);
    }

    public override string GetWarning()
    {
      throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_VoterMergeTable_NameAddress.CS", "GetWarning", 443);
    }

    /// <summary>
    /// Returns CcdYes when the voter lacks the data that matching needs. The listed contributor
    /// types may have a blank last name, while first name and street are required for every type.
    /// </summary>
    public override bool IfMissingData()
    { int intContributorTypeId;
      
      intContributorTypeId = sqlvoter.ContributorTypeId.Data;
      switch(intContributorTypeId)
      { case 2:
        case 3:
        case 4:
        case 7:
        case 8:
        case 10:
        case 11:
        case 12:
        case 13:
        case 20:
        case 100:
        case 101:
          break;

        default:
          if (sqlvoter.LastName.Text == "")
          { return(DEF.CcdYes); }
          break;
      }

      if (sqlvoter.FirstName.Text == "")
      { return(DEF.CcdYes); }
      if (sqlvoter.sqladdress.Street.Text == "")
      { return(DEF.CcdYes); }

      return(DEF.CcdNo);
    }

    /// <summary>
    /// Searches for a duplicate by trying name spellings in order: the first name itself, then
    /// either the stored nickname or the nickname table in both directions. It stops at the first
    /// ReadDuplicate_Detail result of 0.
    /// </summary>
    public override int ReadDuplicate(ExtCore_SqlConn sqlconn)
    {
      sqlvoterDupl.LoadPotentialDuplicates(sqlconn, sqlvoter, sqlvoter.FirstName.Text, RestrictByZipCode, DEF.CcdNo);
      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("ReadDuplicate", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable_NameAddress.CS", 514) + " - potential duplicates = " + sqlvoterDupl.dtable.Rows.Count.ToString() );
      int intRetval = ReadDuplicate_Detail(sqlconn);
      if (intRetval == 0)
      { return (intRetval); }

      // A one-character first name is retried once with the last LoadPotentialDuplicates argument
      // set to CcdYes; if that also fails the method returns -1 and no nickname lookups run.
      if (sqlvoter.FirstName.Text.Length == 1)
      { sqlvoterDupl.LoadPotentialDuplicates(sqlconn, sqlvoter, sqlvoter.FirstName.Text, RestrictByZipCode, DEF.CcdYes);
        intRetval = ReadDuplicate_Detail(sqlconn);
        if (intRetval == 0)
        { return (intRetval); }
        return (-1);
      }

      // With no nickname on record, every nickname known for the first name is tried, and then,
      // below, every first name for which the voter's first name is a nickname.
      if (sqlvoter.NickName.Text == "")
      { ArrayList ArrayListNickNames;
        ArrayListNickNames = context.global.GetNickNamesForFirstName(sqlvoter.FirstName.Text);
        for (int i = 0; i < ArrayListNickNames.Count; i++)
        { string str = (string)ArrayListNickNames[i];
          sqlvoterDupl.LoadPotentialDuplicates(sqlconn, sqlvoter, str, RestrictByZipCode, DEF.CcdNo);
          intRetval = ReadDuplicate_Detail(sqlconn);
          if (intRetval == 0)
          { return (intRetval); }
        }
      }
      else
      { 
        // A voter with a stored nickname is tried with that nickname only, and 1 is returned
        // without running the reverse lookup below.
        sqlvoterDupl.LoadPotentialDuplicates(sqlconn, sqlvoter, sqlvoter.NickName.Text, RestrictByZipCode, DEF.CcdNo);
        intRetval = ReadDuplicate_Detail(sqlconn);
        if (intRetval == 0)
        { return (intRetval); }
        return (1);
      }

      ArrayList arrFirstNames = context.global.GetFirstNamesForNickName(sqlvoter.FirstName.Text);
      for (int i=0; i<arrFirstNames.Count; i++)
      { string str = (string)arrFirstNames[i];
        sqlvoterDupl.LoadPotentialDuplicates(sqlconn, sqlvoter, str, RestrictByZipCode, DEF.CcdNo);
        intRetval = ReadDuplicate_Detail(sqlconn);
        if (intRetval == 0)
        { return (intRetval); }
      }

      return (1);
    }
    
    /// <summary>
    /// Checks the loaded candidates against the voter's address. Rows rejected by TestEligibility
    /// never match. When a return value of 0 is produced, the current sqlvoterDupl row is the
    /// eligible match.
    /// </summary>
    public int ReadDuplicate_Detail(ExtCore_SqlConn sqlconn)
    { string str;

      // With no candidate rows, or with no street for the voter, nothing can match and 1 is
      // returned.
      if (sqlvoterDupl.dtable.Rows.Count == 0)
      { return (1); }

      str = sqlvoter.MiddleName.Text.ToLower();
      str = str.Trim();

      string strMainStreet = sqlvoter.sqladdress.Street.Text.ToLower();
      string strMainStreet2 = sqlvoter.sqladdress.Street2.Text.ToLower();
      string strMainStreet3 = sqlvoter.sqladdress.Street3.Text.ToLower();

      if (strMainStreet == "")
      { return(1);}

      // If eligible candidates disagree on middle names, a row is only accepted when its middle
      // name equals the voter's, and only when the voter has a full middle name; a blank name or
      // an initial such as "j." gives 1.
      if (GetMultipleMiddleNamesFlag(str, strMainStreet, strMainStreet2, strMainStreet3) == true)
      { if (str == "")
        { return(1); }

        bool blnOut = DEF.CcdNo;
        if (str.Length == 1)
        { blnOut = DEF.CcdYes; }
        else
        { if (str.Length == 2 && str[1] == '.')
          { blnOut = DEF.CcdYes; }
        }

        if (blnOut == DEF.CcdYes)
        { return(1); }

        for (int i=0; i<sqlvoterDupl.dtable.Rows.Count; i++)
        { sqlvoterDupl.GetData(i);
          if (TestEligibility(strMainStreet, strMainStreet2, strMainStreet3) == 0 && sqlvoterDupl.MiddleName.Text.ToLower() == str)
          { return(0); }
        }

        return(1);
      }

        // When there is no middle-name conflict, the first row that passes TestEligibility is
        // taken as the match.
        for (int i=0; i<sqlvoterDupl.dtable.Rows.Count; i++)
        { ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("ReadDuplicate_Detail", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable_NameAddress.CS", 626) + " - name = " + sqlvoterDupl.GetLastFirstMiddle() );
          sqlvoterDupl.GetData(i);
        
          if (TestEligibility(strMainStreet, strMainStreet2, strMainStreet3) == 0)
          { 
            return(0); 
          }
        }
      return(1);
    }

    /// <summary>
    /// Loads every other contact as a fuzzy candidate, keeping only contacts whose last name is
    /// LIKE the voter's unless the contributor type is exempt. This list also contains 9, which
    /// IfMissingData does not include. The method returns 0 whatever the load finds.
    /// </summary>
    public override int ReadFuzzyDuplicate(ExtCore_SqlConn sqlconn)
    { bool blnRestrictToSameLastName;

      blnRestrictToSameLastName = true;
      switch(sqlvoter.ContributorTypeId.Data)
      { case 2:
        case 3:
        case 4:
        case 7:
        case 8:
        case 9:
        case 10:
        case 11:
        case 12:
        case 13:
        case 20:
        case 100:
        case 101:
          blnRestrictToSameLastName = false;
          break;

        default:
          blnRestrictToSameLastName = true; 
          break;
      }

      // Excludes the voter's own contact from the candidates.
      sqlvoterDupl.AltWhere(sqlvoterDupl.ContactId, "<>", sqlvoter.ContactId.Data);

      if (blnRestrictToSameLastName == true)
      { sqlvoterDupl.AltWhereAnd(sqlvoterDupl.LastName, " LIKE ", sqlvoter.LastName.Text); }

      sqlvoterDupl.SqlLoad(sqlconn, true);

      return(0);
    }

    /// <summary>
    /// PrepareAddresses has to run before the address columns are selected so that they belong to
    /// the joined address table.
    /// </summary>
    public override void Select()
    {
      this.PrepareAddresses();
      
      sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.UserId);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.ContributorTypeId);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.LastName);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.FirstName);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.MiddleName);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.NickName);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdress.Street);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdress.Street2);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdress.Street3);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdress.ZipCode);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumber);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.BirthDate);
    }

    public override void Select(TrlCore_SqlTable_Voter sqlvoter)
    {
      this.PrepareAddress(sqlvoter);
      
      sqlvoter.SelectColumn(sqlvoter.ContactId);
      sqlvoter.SelectColumn(sqlvoter.UserId);
      sqlvoter.SelectColumn(sqlvoter.ContributorTypeId);
      sqlvoter.SelectColumn(sqlvoter.LastName);
      sqlvoter.SelectColumn(sqlvoter.FirstName);
      sqlvoter.SelectColumn(sqlvoter.MiddleName);
      sqlvoter.SelectColumn(sqlvoter.NickName);
      sqlvoter.SelectColumn(sqlvoter.sqladdress.Street);
      sqlvoter.SelectColumn(sqlvoter.sqladdress.Street2);
      sqlvoter.SelectColumn(sqlvoter.sqladdress.Street3);
      sqlvoter.SelectColumn(sqlvoter.sqladdress.ZipCode);
      sqlvoter.SelectColumn(sqlvoter.VoterNumber);
      sqlvoter.SelectColumn(sqlvoter.BirthDate);
    }

    /// <summary>
    /// Runs the checks in a fixed order: street, zip code, birth date, then voter number. It
    /// returns the first nonzero result, or 0 when every check passes.
    /// </summary>
    public int TestEligibility(string strStreet, string strStreet2, string strStreet3)
    { int intRetval;

      intRetval = CompareAddress(strStreet, strStreet2, strStreet3);
      if (intRetval != 0)
      { return(intRetval); }

      intRetval = CompareZipCode();
      if (intRetval != 0)
      { return(intRetval); }

      intRetval = CompareBirthDate();
      if (intRetval != 0)
      { return(intRetval); }

      // The voter number is compared only when Flg_Merge_IncludeSOSVoterNumber is set to CcdYes.
      if (Flg_Merge_IncludeSOSVoterNumber == DEF.CcdYes)
      { intRetval = CompareRegisteredVoterID();
        if (intRetval != 0)
        { return(intRetval);}
      }

      return(0);
    }
  }




  /// <summary>
  /// Matches on the home address.
  /// </summary>
  public class TrlCore_VoterMergeTable_NameAddress_Home : TrlCore_VoterMergeTable_NameAddress
  {
    public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    public TrlCore_VoterMergeTable_NameAddress_Home(TrlCore_Context context) : base(context)
    {
      StrMergeType = "Merge by Name and Home Address";
      return;
    }

    public override string GetWarning()
    {
      return "Duplicate " + context.global.VoterTitlePlural + " will be merged based upon name and home address fields. " +
        "Do you wish to proceed?";
    }

    public override void PrepareAddress(TrlCore_SqlTable_Voter sqlvoter)
    { sqlvoter.sqladdress = sqlvoter.JoinOuter_HomeAddress(); }

    /// <summary>
    /// The voter side reuses its existing sqladdressHome, while the duplicate side gets an outer
    /// join, so candidates without a home address still come back as rows.
    /// </summary>
    public override void PrepareAddresses()
    {
      sqlvoter.sqladdress = sqlvoter.sqladdressHome;
      sqlvoterDupl.sqladdress = sqlvoterDupl.JoinOuter_HomeAddress();
    }
  }



  
  /// <summary>
  /// Matches on the work address, using the same rules as the home variant.
  /// </summary>
  public class TrlCore_VoterMergeTable_NameAddress_Work : TrlCore_VoterMergeTable_NameAddress
  {
    public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    public TrlCore_VoterMergeTable_NameAddress_Work(TrlCore_Context context) : base(context)
    {
      StrMergeType = "Merge by Name and Work Address";
      return;
    }

    public override string GetWarning()
    {
      return "Duplicate " + context.global.VoterTitlePlural + " will be merged based upon name and work address fields. " +
        "Do you wish to proceed?";
    }

    public override void PrepareAddress(TrlCore_SqlTable_Voter sqlvoter)
    { sqlvoter.sqladdress = sqlvoter.JoinOuter_WorkAddress(); }

    public override void PrepareAddresses()
    {
      sqlvoter.sqladdress = sqlvoter.sqladdressWork;
      sqlvoterDupl.sqladdress = sqlvoterDupl.JoinOuter_WorkAddress();
    }
  }



  
  /// <summary>
  /// Matches voters that share a phone number and whose last, first and middle names all compare
  /// equal. It has no fuzzy search.
  /// </summary>
  public class TrlCore_VoterMergeTable_Phone : TrlCore_VoterMergeTable
  {
    public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    public TrlCore_VoterMergeTable_Phone(TrlCore_Context context) : base(context)
    {
      StrMergeType = "Merge by phone number";
      return;
    }

    public override string GetWarning()
    {
      return context.global.VoterTitlePlural + " with the same phone number will be merged. " +
        "Do you wish to proceed?";
    }

    /// <summary>
    /// Returns CcdYes when both phones are blank, or when a non-empty phone has three blanks or
    /// "000" in the three characters starting at index 4.
    /// </summary>
    public override bool IfMissingData()
    {
      if (sqlvoter.PhoneHome.Text == "" && sqlvoter.PhoneCell.Text == "")
      { return(DEF.CcdYes); }

      if (sqlvoter.PhoneHome.Text != "")
      { if (ExtCore_String.Substring(context, sqlvoter.PhoneHome.Text, 4, 3) == "   " || ExtCore_String.Substring(context, sqlvoter.PhoneHome.Text, 4, 3) == "000")
        { return(DEF.CcdYes); }
      }

      if (sqlvoter.PhoneCell.Text != "")
      { if (ExtCore_String.Substring(context, sqlvoter.PhoneCell.Text, 4, 3) == "   " || ExtCore_String.Substring(context, sqlvoter.PhoneCell.Text, 4, 3) == "000")
        { return(DEF.CcdYes); }
      }

      return(DEF.CcdNo);
    }

    /// <summary>
    /// Scans the candidates that share a phone and returns 0 on the first row whose names all
    /// compare equal.
    /// </summary>
    public override int ReadDuplicate(ExtCore_SqlConn sqlconn)
    { sqlvoterDupl.LoadPotentialDuplicates_Phone(sqlconn, sqlvoter);

        for (int i = 0; i < sqlvoterDupl.dtable.Rows.Count; i++)
        { sqlvoterDupl.GetData(i);
          // Two non-empty voter numbers that differ rule a row out before any name is compared.
          if (sqlvoter.VoterNumber.Text != "" && sqlvoterDupl.VoterNumber.Text != "")
          { if (sqlvoter.VoterNumber.Text != sqlvoterDupl.VoterNumber.Text)
            { continue; }
          }

          if (sqlvoter.CompareLastNames  (sqlvoterDupl) == 0)
          { if (sqlvoter.CompareFirstNames (sqlvoterDupl) == 0)
            { if (sqlvoter.CompareMiddleNames(sqlvoterDupl) == 0)
              { return(0); }
            }
          }
        }
        return(1);
    }

    /// <summary>
    /// Always returns 1, so no fuzzy duplicates are found by phone.
    /// </summary>
    public override int ReadFuzzyDuplicate(ExtCore_SqlConn sqlconn)
    { return(1); }

    public override void Select()
    {
      sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.UserId);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.PhoneHome);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.PhoneCell);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.FirstName);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.MiddleName);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.LastName);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.NickName);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumber);
    }

    public override void Select(TrlCore_SqlTable_Voter sqlvoter)
    {
      sqlvoter.SelectColumn(sqlvoter.ContactId);
      sqlvoter.SelectColumn(sqlvoter.UserId);
      sqlvoter.SelectColumn(sqlvoter.PhoneHome);
      sqlvoter.SelectColumn(sqlvoter.PhoneCell);
      sqlvoter.SelectColumn(sqlvoter.FirstName);
      sqlvoter.SelectColumn(sqlvoter.MiddleName);
      sqlvoter.SelectColumn(sqlvoter.LastName);
      sqlvoter.SelectColumn(sqlvoter.NickName);
      sqlvoter.SelectColumn(sqlvoter.VoterNumber);
    }
  }






  /// <summary>
  /// Matches voters whose USER1 values are equal.
  /// </summary>
  public class TrlCore_VoterMergeTable_User001 : TrlCore_VoterMergeTable
  {
    /// <summary>
    /// Holds every USER1 value that has already produced a match during this object's lifetime.
    /// </summary>
    ExtCore_ArrayList ArraylistMerged;

    public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    public TrlCore_VoterMergeTable_User001(TrlCore_Context context) : base(context)
    {
      ArraylistMerged = new ExtCore_ArrayList(context);

      StrMergeType = "Merge by User001";
      return;
    }

    public override string GetWarning()
    {
      return context.global.VoterTitlePlural + " with equal values in the USER1 field will be merged.  Do you wish to proceed?";
    }

    public override bool IfMissingData()
    {
      if (sqlvoter.User001.Text == "")
      { return(DEF.CcdYes); }

      return(DEF.CcdNo);
    }

    /// <summary>
    /// The first voter with a given USER1 value gets 0 once ReadDuplicate_User1 succeeds. The value
    /// is then recorded, so later voters with the same value get 1.
    /// </summary>
    public override int ReadDuplicate(ExtCore_SqlConn sqlconn)
    { int intRetval;

      intRetval = sqlvoterDupl.ReadDuplicate_User1(sqlconn, sqlvoter);
      if (intRetval != 0)
      { return(intRetval); }
      
      if (ArraylistMerged.IndexOf(sqlvoter.User001.Text) != -1)
      { return(1); }

      ArraylistMerged.Add(sqlvoter.User001.Text);
      return (0);
    }

    public override int ReadFuzzyDuplicate(ExtCore_SqlConn sqlconn)
    { return(1); }

    public override void Select()
    {
      sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.UserId);
      sqlvoterDupl.SelectColumn(sqlvoterDupl.User001);
    }

    public override void Select(TrlCore_SqlTable_Voter sqlvoter)
    { 
      sqlvoter.SelectColumn(sqlvoter.ContactId);
      sqlvoter.SelectColumn(sqlvoter.UserId);
      sqlvoter.SelectColumn(sqlvoter.User001);
    }
  }
}
