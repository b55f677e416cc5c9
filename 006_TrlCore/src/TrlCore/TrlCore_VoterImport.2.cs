/*
 * Validates and loads one comma-delimited import line into the mapped column descriptors, then
 * normalizes the imported address columns and looks for an existing voter or address record to
 * merge into. FindDescriptors parses a line, checks numeric fields and hands each value to
 * FindDescriptors_Set. Fix_Find_Address rewrites the import record's address fields from the
 * builder, city-state-zip and non-standard columns, and Find_RC chooses, through Find_RC_Max,
 * which key identifies the voter. Lookups report success as 0 and anything else as not found, and
 * a successful standardized lookup can overwrite the import record's city and street.
 * FindSetAddress runs the same search, standardize, search-again pattern against the address
 * table, leaving sqladdress either loaded or filled with values for a new row.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using ExtCore;
using System.Data;


namespace TrlCore
  {
  /// <summary>
  /// Represents a single import step. Holds and provides access to all the variables that used to be global for a single step.
  /// </summary>
  public partial class TrlCore_VoterImport : TrlCore_ImportBase
    {
    #region Insert


    #region Constructor

    #endregion Constructor
    #endregion Insert

    #region Other


    /// <summary>
    /// Called by TrlCore_Import_Reader. Returns a description of errors encountered, otherwise a blank string. 
    /// </summary>
    /// <returns></returns>
    public String FindDescriptors(string strLine)
      {
      // Returns empty string if no errors
      bool flgErroInLine = false;
      // Set by the numeric Parse calls below; a true value is treated as a failed conversion and
      // recorded as an error.
      bool flgConversionOccurred = false;
      String strErrors = "";

      // Each element must line up by position with MappedColumnDescriptors, which is why the
      // counts are compared next.
      string[] arrLine = ExtCore_Util.ParseDelimited(context, strLine, ',', false);

      // A count mismatch returns a single message at once, before any descriptor is assigned; for
      // example, five values against six descriptors assigns nothing.
      if (arrLine.Length != MappedColumnDescriptors.Count)
        {
        return "The number of items in this line does not match the number of column descriptors.";
        }

      for (int i = 0; i < arrLine.Length; i++)
        {
        ExtCore_DescObj descobj = MappedColumnDescriptors[i];
        // This column is skipped before any check or assignment, so its value can neither raise an
        // error nor change the descriptor.
        if (descobj.ColumnId == 48732)
          {
          // Do not import standard state voter ids.
          continue;
          }

        string strField = arrLine[i];
        // Decimal and integer columns are only validated in this method; the parsed value is
        // discarded, and the assignment happens in FindDescriptors_Set using the cleaned text.
        if (descobj is ExtCore_DescDecimal)
          {
          // Dollar signs and surrounding blanks are stripped, and this cleaned strField is what
          // later gets assigned, so "$ 12.50" is checked and stored as "12.50". An empty result
          // skips the check, and FindDescriptors_Set then stores "0".
          strField = strField.Replace("$", "");
          strField = strField.Trim();

          if (strField != "")
            {
            ExtCore_Decimal.Parse(context, strField, out flgConversionOccurred);

            // Each failure appends its message with "; " between messages, so a line with two bad
            // numeric fields yields both descriptions in one string.
            if (flgConversionOccurred == true)
              {
              // Couldn't convert, record the error
              if (strErrors != "")
                {
                // Concatenate multiple errors
                strErrors += "; ";
                }

              strErrors += "Data \"" + strField + "\" cannot be assigned to the \"" + descobj.Name + "\" decimal column.";
              // The flag is not cleared within the line, so once a field fails, that field and
              // every later field on the line skip assignment while their numeric checks still run
              // and add messages. Fields before the first failure have already been assigned.
              flgErroInLine = true;
              }
            }
          }

        // Just for fun, it is conceivable that this incoming string is an integral token of some kind.
        if (descobj is ExtCore_DescInteger)
          {
          // Same cleanup as for decimals, so "$7" validates as the integer 7.
          strField = strField.Replace("$", "");
          strField = strField.Trim();
          if (strField != "")
            {
            ExtCore_Int32.Parse(context, strField, out flgConversionOccurred);

            if (flgConversionOccurred == true)
              {
              // Couldn't convert, record the error
              if (strErrors != "")
                {
                // Concatenate multiple errors
                strErrors += "; ";
                }

              strErrors += "Data \"" + strField + "\" cannot be assigned to the  \"" + descobj.Name + "\" integer column.";
              flgErroInLine = true;
              }
            }
          }

        // Non-numeric columns reach here with the raw text; FindDescriptors_Set trims it.
        if (flgErroInLine == false)
          {
          FindDescriptors_Set(descobj, strField);
          }

        }

      // An empty string signals that the line had no conversion errors.
      return strErrors;
      }

    /// <summary>
    /// Each stage first tries an exact match on every field with SqlReadConditional, where 0 means
    /// a row was found and loaded. A blank zip code then allows a second search that ignores zip
    /// and accepts only a single matching row.
    /// </summary>
    public bool FindSetAddress(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Address sqladdress, string strStreet, string strStreet2, string strStreet3, string strCity, string strState, string strNation, string strZipCode)
      {
      /*
      * Searches for the supplied address. If it is found, it is loaded into sqladdress and true is returned.
      * Otherwise sqladdress is filled with the supplied (possibly standardized) values and false is returned.
      */

      string strStreetName = "";
      string strStreetNumber = "";
      string strFraction = "";

      // Passed by reference to the conform routines, which may set it; its value is not read
      // afterwards in this method.
      bool flgConformed = false;

      // The Where/WhereAnd chain is rebuilt before every query, so each search starts from a fresh
      // condition set.
      sqladdress.Where(sqladdress.NationCode, "=", strNation);
      sqladdress.WhereAnd(sqladdress.State, "=", strState);
      sqladdress.WhereAnd(sqladdress.City, "=", strCity);

      sqladdress.WhereAnd(sqladdress.Street, "=", strStreet);
      sqladdress.WhereAnd(sqladdress.Street2, "=", strStreet2);
      sqladdress.WhereAnd(sqladdress.Street3, "=", strStreet3);
      sqladdress.WhereAnd(sqladdress.ZipCode, "=", strZipCode);

      if (sqladdress.SqlReadConditional(sqlconn) == 0)
        {
        return true;
        }

      // With no zip code, the exact search above required an empty zip; this retry drops the zip
      // condition. If two stored rows share street and city but differ in zip, Rows.Count is 2 and
      // no row is loaded, so the code falls through.
      if (strZipCode == "")
        {
        sqladdress.Where(sqladdress.NationCode, "=", strNation);
        sqladdress.WhereAnd(sqladdress.State, "=", strState);
        sqladdress.WhereAnd(sqladdress.City, "=", strCity);
        sqladdress.WhereAnd(sqladdress.Street, "=", strStreet);
        sqladdress.WhereAnd(sqladdress.Street2, "=", strStreet2);
        sqladdress.WhereAnd(sqladdress.Street3, "=", strStreet3);
        sqladdress.SqlLoad(sqlconn);
        if (sqladdress.dtable.Rows.Count == 1)
          {
          sqladdress.GetData(0);
          return true;
          }
        }

      // A non-zero conform method standardizes street, city and zip and repeats both searches;
      // nation and state are searched as given in every pass.
      if (context.global.sqlcommitteeMaster.AddressConformMethod.Data != 0)
        {
        // Standardize data before searching again.

        TrlCore_SqlTable_Address.Conform_Street_Static(context, context.global.sqlcommitteeMaster.AddressConformMethod.Data, ref strStreet, ref strStreet2, ref strStreetName, ref strStreetNumber, ref strFraction, ref flgConformed);
        // The street name, number and fraction produced by Conform_Street_Static are kept for
        // filling sqladdress if nothing matches.
        TrlCore_SqlTable_Address.Conform_City_Static(context, ref strCity);
        TrlCore_SqlTable_Address.Conform_ZipCode_Static(context, ref strZipCode, strNation, ref flgConformed, true);

        // Same two-step search as before, now with the standardized values.
        sqladdress.Where(sqladdress.NationCode, "=", strNation);
        sqladdress.WhereAnd(sqladdress.State, "=", strState);
        sqladdress.WhereAnd(sqladdress.City, "=", strCity);
        sqladdress.WhereAnd(sqladdress.Street, "=", strStreet);
        sqladdress.WhereAnd(sqladdress.Street2, "=", strStreet2);
        sqladdress.WhereAnd(sqladdress.Street3, "=", strStreet3);
        sqladdress.WhereAnd(sqladdress.ZipCode, "=", strZipCode);

        if (sqladdress.SqlReadConditional(sqlconn) == 0)
          {
          return true;
          }

        if (strZipCode == "")
          {
          sqladdress.Where(sqladdress.NationCode, "=", strNation);
          sqladdress.WhereAnd(sqladdress.State, "=", strState);
          sqladdress.WhereAnd(sqladdress.City, "=", strCity);
          sqladdress.WhereAnd(sqladdress.Street, "=", strStreet);
          sqladdress.WhereAnd(sqladdress.Street2, "=", strStreet2);
          sqladdress.WhereAnd(sqladdress.Street3, "=", strStreet3);
          sqladdress.SqlLoad(sqlconn);
          if (sqladdress.dtable.Rows.Count == 1)
            {
            sqladdress.GetData(0);
            return true;
            }
          }


        // Nothing matched, so sqladdress is filled with the standardized values for the caller to
        // save as a new address.
        sqladdress.NationCode.Text = strNation;
        sqladdress.State.Text = strState;
        sqladdress.City.Text = strCity;

        sqladdress.Street.Text = strStreet;
        sqladdress.Street2.Text = strStreet2;
        sqladdress.Street3.Text = strStreet3;
        sqladdress.ZipCode.Text = strZipCode;

        sqladdress.StreetName.Text = strStreetName;
        sqladdress.StreetNumber.Text = strStreetNumber;
        sqladdress.StreetFraction.Text = strFraction;

        return false;
        }
      else
        {

        // With no conform method, the raw input is stored on sqladdress before the street is
        // split. Street, City and ZipCode therefore keep the original text, and only StreetName,
        // StreetNumber and StreetFraction come from the split.
        if (context.global.sqlcommitteeMaster.AddressConformMethod.Data == 0)
          {
          sqladdress.NationCode.Text = strNation;
          sqladdress.State.Text = strState;
          sqladdress.City.Text = strCity;

          sqladdress.Street.Text = strStreet;
          sqladdress.Street2.Text = strStreet2;
          sqladdress.Street3.Text = strStreet3;
          sqladdress.ZipCode.Text = strZipCode;

          // Called with a fixed method id rather than the committee setting, which is 0 in this
          // branch; only the derived name, number and fraction parts are used afterwards.
          TrlCore_SqlTable_Address.Conform_Street_Static(context, 46063, ref strStreet, ref strStreet2, ref strStreetName, ref strStreetNumber, ref strFraction, ref flgConformed);

          sqladdress.StreetName.Text = strStreetName;
          sqladdress.StreetNumber.Text = strStreetNumber;
          sqladdress.StreetFraction.Text = strFraction;
          return false;
          }
        }
      return false;
      }
    /// <summary>
    /// Assigns a text value to a descriptor by its runtime type, checking string, date-time,
    /// decimal, integer and bool in that order. Returns true when a type matched, and false, with
    /// nothing assigned, for any other descriptor type.
    /// </summary>
    public bool FindDescriptors_Set(ExtCore_DescObj descobj, string strValue)
      {
      // Trimming here covers values that reach this method without the numeric cleanup, such as
      // string and date columns.
      strValue = strValue.Trim();

      if (descobj is ExtCore_DescString)
        {
        ExtCore_DescString Descriptor2 = (ExtCore_DescString)descobj;
        Descriptor2.AssignIfDifferent(strValue);

        return true;
        }

      if (descobj is ExtCore_DescDateTime)
        {
        ExtCore_DescDateTime Descriptor2_d = (ExtCore_DescDateTime)descobj;
        Descriptor2_d.AssignIfDifferent(strValue);

        return true;
        }

      if (descobj is ExtCore_DescDecimal)
        {
        ExtCore_DescDecimal Descriptor2_de = (ExtCore_DescDecimal)descobj;

        // An empty numeric field is stored as "0" rather than left blank, so a missing amount
        // imports as zero. String, date-time and bool descriptors get the empty string as is.
        if (strValue == "")
          {
          strValue = "0";
          }

        Descriptor2_de.AssignIfDifferent(strValue);
        return true;
        }

      if (descobj is ExtCore_DescInteger)
        {
        ExtCore_DescInteger Descriptor2_it = (ExtCore_DescInteger)descobj;

        if (strValue == "")
          {
          strValue = "0";
          }

        Descriptor2_it.AssignIfDifferent(strValue);

        return true;
        }

      if (descobj is ExtCore_DescBool)
        {
        ExtCore_DescBool Descriptor2_bo = (ExtCore_DescBool)descobj;
        Descriptor2_bo.AssignIfDifferent(strValue);
        return true;
        }

      return false;
      }


    /// <summary>
    /// Returns 0 when an existing voter was found and loaded into sqlvoter, and a non-zero value
    /// when the row should be treated as new.
    /// </summary>
    public int Find_RC(ExtCore_SqlConn sqlconn)
      {
      // Finds the voter object this data should be imported to. We don't actually partition the voter table by import type.
      // However, if the types match we allow a sharper match.

      if (sqlimportrun.MergeDuringImport.Data == false)
        {
        // If the incoming data is specifically identified as NOT going to merge
        // then don't bother with all this precision search.
        return 1;
        }

      // Either precision level is handled by Find_RC_Max, so MergePrecisionLevel does not change
      // the result.
      int RC;
      if (sqlimportrun.MergePrecisionLevel.Data == 0)
        {
        // Loosest definition sought.
        RC = Find_RC_Max(sqlconn);
        return RC;
        }
      else
        {
        RC = Find_RC_Max(sqlconn);
        return RC;
        }
      }


    /// <summary>
    /// Tries identifying keys in a fixed priority: TrailBlazerVoterId, SOSVoterNumber, EmployeeId,
    /// then name-based searches that narrow by middle name, street address or city when those
    /// columns carry data. The first key that applies decides the result and returns, so a mapped
    /// SOS number is never combined with a name search. Name-based branches throw an
    /// ExtCore_Exception listing every required field that lacks import data.
    /// </summary>
    public int Find_RC_Max(ExtCore_SqlConn sqlconn)
      {
      string strError = "";
      // Starts as not found and stays 1 if a branch returns without running a lookup.
      int X = 1;

      if (importrecord.TrailBlazerVoterId.MappedForImport)
        {
        X = sqlvoter.SqlReadConditional(sqlconn, importrecord.TrailBlazerVoterId.Data);

        // A matching voter that has a delete date is reported as not found, so the import creates
        // a new voter rather than merging into a deleted one.
        if ((X == 0) && (sqlvoter.DeleteDate.NullValue == false))
          {
          X = 1;
          }
        // This is our preferred method.
        return X;
        }

      if (importrecord.SOSVoterNumber.MappedForImport)
        {
        // When the logon state is "LA" (in any letter case), the SOS number is looked up together
        // with a county code.
        if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "LA")
          {
          // With no county column mapped, DefaultCountyValue is used for every row and must be
          // non-empty, otherwise this throws.
          if (importrecord.NA_CountyCode.MappedForImport == false)
            {
            if (DefaultCountyValue == "")
              {
              throw new ExtCore_Exception("Default county value must be provided if no county code column is supplied");
              }
            X = sqlvoter.ReadBySOSCountyCode(sqlconn, importrecord.SOSVoterNumber.Text, DefaultCountyValue);
            }
          else
            {
            X = sqlvoter.ReadBySOSCountyCode(sqlconn, importrecord.SOSVoterNumber.Text, importrecord.NA_CountyCode.Text);
            }
          }
        // Second best bet. Only use on a single level if no trailblazerid is supplied.
        else
          {
          X = sqlvoter.ReadBySOS(sqlconn, importrecord.SOSVoterNumber.Text);
          }
        return X;
        }

      // The employee id is trimmed before the lookup.
      if (importrecord.EmployeeId.MappedForImport)
        {
        X = sqlvoter.Imp_ReadByEmployeeID(sqlconn, importrecord.EmployeeId.Text.Trim());
        return X;
        }

      // Required fields are checked with HasImportData, and every missing one is collected first
      // so that a single exception lists them all, for example "\nMissing LastName Field\nMissing
      // City Field".
      if (importrecord.MiddleName.HasImportData)
        {
        if (importrecord.FirstName.HasImportData == false)
          {
          strError += "\nMissing FirstName Field";
          }

        if (importrecord.LastName.HasImportData == false)
          {
          strError += "\nMissing LastName Field";
          }

        if (importrecord.NA_Address.HasImportData == false)
          {
          strError += "\nMissing Address Field";
          }

        if (importrecord.NA_City.HasImportData == false)
          {
          strError += "\nMissing City Field";
          }

        if (strError != "")
          {
          throw new ExtCore_Exception(strError);
          }


        // When both names are blank and an email column is present, a blank email yields 1 (a new
        // record) instead of matching on an empty value; otherwise the email alone is searched.
        // The same pattern repeats in each name-based branch below.
        if ((importrecord.LastName.Text.Trim() == "") && (importrecord.FirstName.Text.Trim() == "") && importrecord.EMail.HasImportData)
          {
          // Not a blank email alone.
          if (importrecord.EMail.Text.Trim() == "")
            {
            X = 1;
            }
          else
            {
            // Can't search by name, is there an email address?
            X = sqlvoter.Imp_ReadByEmail(sqlconn, importrecord.EMail.Text);
            }
          return X;
          }

        // This branch includes the middle name in the name and street search.
        X = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, importrecord.LastName.Text, importrecord.MiddleName.Text, importrecord.FirstName.Text, importrecord.NA_City.Text, importrecord.NA_Address.Text);

        // Not found: try a standardized copy of the address, and modify the record being imported only if that copy is found.
        if (Include.EnhancedImportAddressMerge && (X != 0) && (context.global.sqlcommitteeMaster.AddressConformMethod.Data != 0))
          {
          // Works on copies, so the import record changes only when the standardized address
          // actually matches a voter.
          String ts_city = importrecord.NA_City.Text;
          String ts_addr = importrecord.NA_Address.Text;
          String ts_addr2 = importrecord.NA_Address2.Text;
          String ts_addrname = "";
          String ts_addrnum = "";
          String ts_addrfrac = "";
          bool is_conformed;

          // Make a copy of the address data, standardize the copy, see if the standarized address is in the sql table.
          // If it is, use the standardized address, if it isn't, keep the original importrecord address.
          is_conformed = TrlCore_SqlTable_Address.Conform_City_Static(context, ref ts_city);
          // is_conformed starts with the city result and is passed by reference into the street
          // conform, so the retry runs only when the flag ends up true.
          TrlCore_SqlTable_Address.Conform_Street_Static(context, context.global.sqlcommitteeMaster.AddressConformMethod.Data, ref ts_addr, ref ts_addr2, ref ts_addrname, ref ts_addrnum, ref ts_addrfrac, ref is_conformed);

          if (is_conformed == true)
            {
            X = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, importrecord.LastName.Text, importrecord.FirstName.Text, ts_city, ts_addr);
            if (X == 0)
              {
              // A match on the standardized address copies the standardized city, street and
              // second line back into the import record, so the imported row agrees with the
              // stored voter.
              importrecord.NA_City.Text = ts_city;
              importrecord.NA_Address.Text = ts_addr;
              importrecord.NA_Address2.Text = ts_addr2;
              }
            }
          }

        return X;
        }

      // Reached only when no middle name is present; it needs first name, last name and city.
      if (importrecord.NA_Address.HasImportData)
        {
        if (importrecord.FirstName.HasImportData == false)
          {
          strError += "\nMissing FirstName Field";
          }

        if (importrecord.LastName.HasImportData == false)
          {
          strError += "\nMissing LastName Field";
          }

        if (importrecord.NA_City.HasImportData == false)
          {
          strError += "\nMissing City Field";
          }

        if (strError != "")
          {
          throw new ExtCore_Exception(strError);
          }

        if ((importrecord.LastName.Text.Trim() == "") && (importrecord.FirstName.Text.Trim() == "") && importrecord.EMail.HasImportData)
          {
          // Not a blank email alone.
          if (importrecord.EMail.Text.Trim() == "")
            {
            X = 1;
            }
          else
            {
            // Can't search by name, is there an email address?
            X = sqlvoter.Imp_ReadByEmail(sqlconn, importrecord.EMail.Text);
            }
          return X;
          }

        // Same name-and-street search without a middle name, followed by the same standardized
        // retry.
        X = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, importrecord.LastName.Text, importrecord.FirstName.Text, importrecord.NA_City.Text, importrecord.NA_Address.Text);

        // Not found: try a standardized copy of the address, and modify the record being imported only if that copy is found.
        if (Include.EnhancedImportAddressMerge && (X != 0) && (context.global.sqlcommitteeMaster.AddressConformMethod.Data != 0))
          {
          String ts_city = importrecord.NA_City.Text;
          String ts_addr = importrecord.NA_Address.Text;
          String ts_addr2 = importrecord.NA_Address2.Text;
          String ts_addrname = "";
          String ts_addrnum = "";
          String ts_addrfrac = "";
          bool is_conformed;

          // Make a copy of the address data, standardize the copy, see if the standarized address is in the sql table.
          // If it is, use the standardized address, if it isn't, keep the original importrecord address.
          is_conformed = TrlCore_SqlTable_Address.Conform_City_Static(context, ref ts_city);
          TrlCore_SqlTable_Address.Conform_Street_Static(context, context.global.sqlcommitteeMaster.AddressConformMethod.Data, ref ts_addr, ref ts_addr2, ref ts_addrname, ref ts_addrnum, ref ts_addrfrac, ref is_conformed);

          if (is_conformed == true)
            {
            X = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, importrecord.LastName.Text, importrecord.FirstName.Text, ts_city, ts_addr);
            if (X == 0)
              {
              importrecord.NA_City.Text = ts_city;
              importrecord.NA_Address.Text = ts_addr;
              importrecord.NA_Address2.Text = ts_addr2;
              }
            }
          }

        return X;
        }


      // The city-level search is used when no street address carries data; it needs only first and
      // last names.
      if (importrecord.NA_City.HasImportData)
        {
        if (importrecord.FirstName.HasImportData == false)
          {
          strError += "\nMissing FirstName Field";
          }

        if (importrecord.LastName.HasImportData == false)
          {
          strError += "\nMissing LastName Field";
          }

        if (strError != "")
          {
          throw new ExtCore_Exception(strError);
          }
        if ((importrecord.LastName.Text.Trim() == "") && (importrecord.FirstName.Text.Trim() == "") && importrecord.EMail.HasImportData)
          {
          // Not a blank email alone.
          if (importrecord.EMail.Text.Trim() == "")
            {
            X = 1;
            }
          else
            {
            // Can't search by name, is there an email address?
            X = sqlvoter.Imp_ReadByEmail(sqlconn, importrecord.EMail.Text);
            }
          return X;
          }


        // Matches on name and city only; the street is not compared.
        X = sqlvoter.Imp_ReadByNameCity(sqlconn, importrecord.LastName.Text, importrecord.FirstName.Text, importrecord.NA_City.Text);
        return X;
        }


      // The final fallback, when no key and no address or city data exists, requires first and
      // last name.
      if (importrecord.FirstName.HasImportData == false)
        {
        strError += "\nMissing FirstName Field";
        }

      if (importrecord.LastName.HasImportData == false)
        {
        strError += "\nMissing LastName Field";
        }

      if (strError != "")
        {
        throw new ExtCore_Exception(strError);
        }

      if ((importrecord.LastName.Text.Trim() == "") && (importrecord.FirstName.Text.Trim() == "") && importrecord.EMail.HasImportData)
        {
        // Not a blank email alone.
        if (importrecord.EMail.Text.Trim() == "")
          {
          X = 1;
          }
        else
          {
          // Can't search by name, is there an email address?
          X = sqlvoter.Imp_ReadByEmail(sqlconn, importrecord.EMail.Text);
          }
        return X;
        }

      // Name alone is the weakest match.
      X = sqlvoter.Imp_ReadByName(sqlconn, importrecord.LastName.Text, importrecord.FirstName.Text);

      return X;
      }

    /// <summary>
    /// Rebuilds the import record's address fields from whichever columns were mapped. Later steps
    /// read fields that earlier steps wrote, so the order matters: street name and number are built
    /// before NA_Address is assembled from them, and the non-standard address is applied after that
    /// so it overrides the assembled one.
    /// </summary>
    public void Fix_Find_Address()
      {
      string strData;
      string strCity;
      string strState;
      string strZipCode;
      strCity = "";
      strState = "";
      strZipCode = "";


      // The combined column is split first so the city, state and zip it supplies go through the
      // cleanup below; the state is uppercased.
      if (importrecord.NA_CityStateZip.MappedForImport)
        {
        ExtCore_Util.ExtractCityStateZip(context, importrecord.NA_CityStateZip.Text, ref strCity, ref strState, ref strZipCode);
        importrecord.NA_City.AssignImportData(ExtCore_Util.SetFirstLetterToUpper(context, strCity));
        importrecord.NA_State.AssignImportData(strState.ToUpper());
        importrecord.NA_ZipCode.AssignImportData(ExtCore_Util.SetFirstLetterToUpper(context, strZipCode));
        }

      if (importrecord.NA_City.MappedForImport)
        {
        importrecord.NA_City.RemoveExtraBlanks();
        importrecord.NA_City.TrimAndSetFirstLetterToUpper();
        }

      if (importrecord.NA_County.MappedForImport)
        {
        importrecord.NA_County.RemoveExtraBlanks();
        importrecord.NA_County.TrimAndSetFirstLetterToUpper();
        }

      // Hyphens are removed from both zip parts, then a non-zero plus-4 is zero-padded to four
      // digits and appended. For example, zip "12345" and plus-4 "12" give "12345-0012", while
      // plus-4 "0000" converts to 0 and leaves the zip unchanged.
      if (importrecord.NA_ZipCodePlus4.MappedForImport)
        {
        importrecord.NA_ZipCode.Replace("-", "");
        importrecord.NA_ZipCodePlus4.Replace("-", "");

        if (importrecord.NA_ZipCodePlus4.Text.Trim() != "")
          {
          int int_a = ExtCore_Convert.ToInt32(context, importrecord.NA_ZipCodePlus4.Text);
          if (int_a != 0)
            {
            if (importrecord.NA_ZipCodePlus4.Text.Length < 4)
              {
              int_a = ExtCore_Convert.ToInt32(context, importrecord.NA_ZipCodePlus4.Text);
              importrecord.NA_ZipCodePlus4.Text = int_a.ToString("0000");
              }
            // Without a mapped zip column the plus-4 is not appended, and NA_ZipCode is reassigned
            // its own text.
            strZipCode = importrecord.NA_ZipCode.Text;
            if (importrecord.NA_ZipCode.MappedForImport)
              {
              strZipCode = importrecord.NA_ZipCode.Text + "-" + importrecord.NA_ZipCodePlus4.Text.Trim();
              }

            importrecord.NA_ZipCode.Assign_Trim_Truncate(strZipCode);
            }
          }
        }

      // Mapped street builder parts are joined with single spaces into the street name, so "N",
      // "Main" and "St" give "N Main St".
      if (importrecord.NA_StreetBuilder1.MappedForImport)
        {
        strData = importrecord.NA_StreetBuilder1.Text;
        if (importrecord.NA_StreetBuilder2.MappedForImport)
          {
          strData += " " + importrecord.NA_StreetBuilder2.Text;
          }

        if (importrecord.NA_StreetBuilder3.MappedForImport)
          {
          strData += " " + importrecord.NA_StreetBuilder3.Text;
          }
        if (importrecord.NA_StreetBuilder4.MappedForImport)
          {
          strData += " " + importrecord.NA_StreetBuilder4.Text;
          }

        importrecord.NA_StreetName.AssignImportData(strData.Trim());
        }

      // House number parts are joined while skipping empty texts, so "12" and "" yield "12"
      // without a trailing blank.
      if (importrecord.NA_HouseNumBuilder1.MappedForImport)
        {
        strData = "";
        if (importrecord.NA_HouseNumBuilder1.Text != "")
          {
          strData += importrecord.NA_HouseNumBuilder1.Text;
          }

        if ((importrecord.NA_HouseNumBuilder2.MappedForImport) && (importrecord.NA_HouseNumBuilder2.Text != ""))
          {
          strData += " " + importrecord.NA_HouseNumBuilder2.Text;
          }
        if ((importrecord.NA_HouseNumBuilder3.MappedForImport) && (importrecord.NA_HouseNumBuilder3.Text != ""))
          {
          strData += " " + importrecord.NA_HouseNumBuilder3.Text;
          }
        importrecord.NA_StreetNumber.AssignImportData(strData.Trim());
        }

      // When only the second apartment part is mapped, a numeric value gets an "Apt " prefix ("5"
      // becomes "Apt 5"), while text such as "Rear" is used unchanged.
      if (importrecord.NA_AptBuilder1.MappedForImport || importrecord.NA_AptBuilder2.MappedForImport)
        {
        if (importrecord.NA_AptBuilder1.MappedForImport)
          {
          strData = "";
          if (importrecord.NA_AptBuilder1.Text != "")
            {
            strData += importrecord.NA_AptBuilder1.Text;
            }
          if ((importrecord.NA_AptBuilder2.MappedForImport) && (importrecord.NA_AptBuilder2.Text != ""))
            {
            strData += " " + importrecord.NA_AptBuilder2.Text;
            }
          importrecord.NA_Address2.AssignImportData(strData.Trim());
          }
        else
          {
          strData = "";
          if (importrecord.NA_AptBuilder2.Text.Trim() != "")
            {
            if (ExtCore_Util.IsNumeric(context, importrecord.NA_AptBuilder2.Text))
              {
              strData = "Apt " + importrecord.NA_AptBuilder2.Text;
              }
            else
              {
              strData = importrecord.NA_AptBuilder2.Text;
              }
            }
          importrecord.NA_Address2.AssignImportData(strData.Trim());
          }
        }

      // NA_Address becomes the number, a space and the name, so "12" and "Main St" give "12 Main
      // St". An empty number leaves a leading blank before the cleanup below, which runs only when
      // NA_Address is mapped.
      if (importrecord.NA_StreetNumber.MappedForImport || importrecord.NA_StreetNumber.HasImportData)
        {
        importrecord.NA_Address.AssignImportData(importrecord.NA_StreetNumber.Text + " " + importrecord.NA_StreetName.Text);
        }

      if (importrecord.NA_Address.MappedForImport)
        {
        importrecord.NA_Address.RemoveExtraBlanks();
        importrecord.NA_Address.TrimAndSetFirstLetterToUpper();
        }

      // A non-empty non-standard address replaces NA_Address completely; it is trimmed but does
      // not get the first-letter capitalization applied to NA_Address above.
      if (importrecord.NA_AddressNonStandard.MappedForImport)
        {
        if (importrecord.NA_AddressNonStandard.Text.Length > 0)
          {
          importrecord.NA_AddressNonStandard.RemoveExtraBlanks();
          importrecord.NA_AddressNonStandard.Trim();
          importrecord.NA_Address.AssignImportData(importrecord.NA_AddressNonStandard.Text);  // Replace - Not append
          }
        }

      if (importrecord.NA_Address2.MappedForImport)
        {
        importrecord.NA_Address2.RemoveExtraBlanks();
        importrecord.NA_Address2.TrimAndSetFirstLetterToUpper();
        }

      // A flagged second address is handled after the primary address fields are final.
      if (FlgSecondAddress)
        {
        Fix_Find_Address_2nd();
        }

      }
    #endregion
    }
  }
