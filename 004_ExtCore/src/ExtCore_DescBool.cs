/*
 * Holds one boolean column value, storing it either in this object's own fields or in the root
 * table's data list, depending on the owner table. The Data property chooses the store on every
 * read and write. A write also clears the null flag, marks the value modified and calls
 * MarkForInsertion whenever an owner table exists. The Assign, AssignIfDifferent and ClearSource
 * methods feed values from bools, strings, XML elements and other descriptors into that property.
 * Export, SQL and XML output render the value as "1"/"0" or through ExtCore_Bool. Every
 * constructor starts the value as false, null and unmodified.
 */
using System;
namespace ExtCore
  {
  public class ExtCore_DescBool : ExtCore_DescObj
    {
    /// <summary>
    /// Backing value used when there is no owner table or the table caches data in descriptors;
    /// otherwise the Data getter ignores it and reads the data list.
    /// </summary>
    public bool Data_Actual = false;
    /// <summary>
    /// The constructors here reset this to false; no other member in this class reads or writes it.
    /// </summary>
    public bool Original = false;

    new public ExtCore_Context context
      {
      get { return base.context; }
      }

    public bool Data
      {
      get
        {
        // Runs before every read, whichever store ends up supplying the value.
        VerifySelected();
        if (OwnerTable == null)
          {
          return this.Data_Actual;
          }
        else if (OwnerTable.CacheDataInDescriptors)
          {
          return this.Data_Actual;
          }
        else
          {
          // Passes a null record to GetGenericData, which hands it on to the root table's data
          // list.
          return GetGenericData(null);
          }
        }

      set
        {
        // A standalone descriptor only updates its value and null flag; the early return skips
        // Modified and MarkForInsertion.
        if (OwnerTable == null)
          {
          this.Data_Actual = value;
          this.NullValue_Actual = false;
          return;
          }
        else if (OwnerTable.CacheDataInDescriptors)
          {
          this.Data_Actual = value;
          }
        else
          {
          // SetGenericData throws ExtCore_Exception if the root table, its data provider or its
          // data list is missing.
          SetGenericData(null, value, false);
          }
        // Reached for both table-backed stores, so either path leaves the value non-null, modified
        // and marked for insertion.
        this.NullValue_Actual = false;
        this.Modified = true;
        MarkForInsertion();
        }
      }

    public string ExportText
      {
      get
        {
        return GetExportText();
        }
      }

    public string SqlText
      {
      get
        {
        // A bound SQL variable name takes precedence over the literal; without one, true gives "1"
        // and false gives "0".
        if (SourceSQLVarName != null)
          {
          return SourceSQLVarName;
          }
        else
          {
          if (Data)
            {
            return "1";
            }
          else
            {
            return "0";
            }
          }
        }
      }

    public ExtCore_DescBool(ExtCore_Context context) : base(context)  // constructor
      {
      ColumnId = 0;  // unidentified. do not use.
      this.Data_Actual = false;
      this.Original = false;
      this.Modified = false;
      // A new descriptor reports null until a value is written through Data or Assign.
      this.NullValue_Actual = true;
      this.Selected = false;
      this.SelectedAsResultOfDependency = false;
      IsSummable = true;  // default
      }

    public ExtCore_DescBool(ExtCore_Context context, string strName) : base(context)  // constructor
      {
      ColumnId = 0;  // unknown, not passed in.
      SetName(strName);
      this.Data_Actual = false;
      this.Original = false;
      this.Modified = false;
      this.NullValue_Actual = true;
      this.Selected = false;
      this.SelectedAsResultOfDependency = false;
      IsSummable = true;  // default
      }

    public ExtCore_DescBool(ExtCore_Context context, string strName, string strDisplayName) : base(context)  // constructor
      {
      ColumnId = 0;  // unknown, not passed in.
      SetName(strName, strDisplayName);
      this.Data_Actual = false;
      this.Original = false;
      this.Modified = false;
      this.NullValue_Actual = true;
      this.Selected = false;
      this.SelectedAsResultOfDependency = false;
      IsSummable = true;  // default
      }

    public ExtCore_DescBool(ExtCore_Context context, int intId, string strName) : base(context)  // constructor
      {
      ColumnId = intId;
      SetName(strName);
      // Checked after SetName because the check reads the Name just set.
      if (!IsNameCorrectForId())
        {
        throw new ExtCore_Exception("column name \"" + Name + "\" doesn't match with id " + intId.ToString());
        }        
      this.Data_Actual = false;
      this.Original = false;
      this.Modified = false;
      this.NullValue_Actual = true;
      this.Selected = false;
      this.SelectedAsResultOfDependency = false;
      IsSummable = true;  // default
      }

    public ExtCore_DescBool(ExtCore_Context context, int intId, string strName, string strDisplayName) : base(context)  // constructor
      {
      ColumnId = intId;
      SetName(strName, strDisplayName);
      if (!IsNameCorrectForId())
        {
        throw new ExtCore_Exception("column name \"" + Name + "\" doesn't match with id " + intId.ToString());
        }        
      this.Data_Actual = false;
      this.Original = false;
      this.Modified = false;
      this.NullValue_Actual = true;
      this.Selected = false;
      this.SelectedAsResultOfDependency = false;
      IsSummable = true;  // default
      }

    /// <summary>
    /// Writes Data_Actual directly, skipping VerifySelected, the store choice and MarkForInsertion.
    /// For a table that does not cache in descriptors, the Data getter reads the data list, not
    /// this field.
    /// </summary>
    public void Assign(bool flgValue)
      {
      this.Data_Actual = flgValue;
      this.NullValue_Actual = false;
      this.Modified = true;
      }

    /// <summary>
    /// Copies the source value, then resets a true source to false, which marks the source
    /// modified. For example, source true gives this true and source false.
    /// </summary>
    public void Assign_ClearSource(ExtCore_DescBool descbool)
      {
      Assign(descbool.Data);
      if (descbool.Data)
        {
        descbool.Assign(false);
        }
      }

    public void AssignFromElement(ExtCore_XmlElement xmlelementParent)
      {
      AssignFromElement(xmlelementParent, false);
      }

    public void AssignFromElement(ExtCore_XmlElement xmlelementParent, bool flgRequired)
      {
      bool flgError;
      // The child element is looked up by Name, not by ApiAs.
      ExtCore_XmlElement xmlelementChild = xmlelementParent.GetElement(Name);
      if (xmlelementChild == null)
        {
        if (flgRequired)
          {
          throw new ExtCore_Exception("missing xml element \"" + Name + "\"");
          }
        // A missing optional element leaves the current value and flags untouched.
        return;
        }
      bool flgValue = ExtCore_Bool.Parse(context, xmlelementChild.InnerText, out flgError);
      if (flgError)
        {
        throw new ExtCore_Exception("parse error on xml element \"" + Name + " ref=" + DisplayName + "\" - value \"" + xmlelementChild.InnerText + "\""); 
        }
      // Going through AssignIfDifferent means an unchanged value does not set Modified.
      AssignIfDifferent(flgValue);
      }

    public void AssignIfDifferent(string strValue)
      {
      // Only trailing whitespace is trimmed before lowercasing, so "Yes  " becomes "yes" and maps
      // to true, while " true" falls to the default case.
      string strValueT = strValue.TrimEnd();
      strValueT = strValueT.ToLower();
      bool flgValue = false;
      switch(strValueT)
        {
        case "null": 
        case "false": 
        // As written, "active" maps to false and "not-active" maps to true.
        case "active": 
        case "no": 
        case "0": 
        case "f": 
        case "":
          flgValue = false;
          break;
        case "true": 
        case "not-active": 
        case "yes": 
        case "1": 
        case "t": 
          flgValue = true;
          break;
        // An unrecognised text is reported through DisplayError and then stored as false rather
        // than thrown.
        default:
          ExtCore_Util.DisplayError(context, "Bad data.  Data = \"" + strValue + "\",  Set to False.");
          flgValue = false;
          break;
        }
      AssignIfDifferent(flgValue);
      }

    public void AssignIfDifferent(bool flgValue)
      {
      // Reading Data runs VerifySelected first; the setter runs only on a change, so Modified and
      // MarkForInsertion are untouched when the value already matches.
      if (flgValue != Data)
        {
        Data = flgValue;
        }
      }

    public void AssignIfDifferent(ExtCore_DescBool descbool)
      {
      AssignIfDifferent(descbool.Data);
      }

    public void AssignIfDifferent(bool flgValue, ref bool flgUpdate)
      {
      // flgUpdate is only ever set to true, never reset, so a caller can pass the same flag to
      // several calls and learn whether any of them changed a value.
      if (flgValue != Data)
        {
        Data = flgValue;
        flgUpdate = true;
        }
      }

    public void AssignIfDifferent(ExtCore_DescBool descbool, ref bool flgUpdate)
      {
      AssignIfDifferent(descbool.Data, ref flgUpdate);
      }

    public void AssignIfDifferent_ClearSource(ExtCore_DescBool descbool)
      {
      // Same as Assign_ClearSource, except this value is written only when it differs.
      AssignIfDifferent(descbool.Data);
      if (descbool.Data)
        {
        descbool.Assign(false);
        }
      }

    public void CopyData(ExtCore_DescBool descSource, System.Data.DataRow datarow)
      {
      // The columns are checked first, then the cell is read from the row using the source's
      // DataTableCol.
      VerifyColumnsMatch(descSource);
      Data = descSource.GetData(datarow);
      }

    public override ExtCore_DescObj GetClone()
      {
      return (ExtCore_DescBool)base.GetClone();
      }

    public bool GetData(System.Data.DataRow datarow)
      {
      VerifySelected();
      // Unboxing a DBNull cell to bool throws InvalidCastException.
      return (bool)datarow[DataTableCol];
      }

    public override object GetDataObj()
      {
      return Data;
      }

    public override int GetDataTypeAsInteger()
      {
      return 2;
      }
    
    public string GetExportText()
      {
      string strValue;
      // Same "1"/"0" mapping as SqlText, with no variable-name override.
      if (Data)
        {
        strValue = "1";
        }
      else
        {
        strValue = "0";
        }
      return strValue;
      }

    public bool GetGenericData(ExtCore_DataRecord datarecord)
      {
      return RootTable.dataprovider.datalist.GetGenericData_Bool(datarecord, this);
      }

    public override ExtCore_DescObj GetInstance()
      {
      return new ExtCore_DescBool(context);
      }

    public override bool IsDataValid(string strData)
      {
      bool flgError;
      // The parsed value is discarded; only the error flag decides validity.
      ExtCore_Bool.Parse(context, strData, out flgError);
      if( flgError )
        {
        return false;
        }
      else
        {
        return true;
        }
      }

    public override void SerializeXML(ExtCore_XmlTextWriter xmltextwriter)
      {
      // The element is named by ApiAs when that is set, and the "ref" attribute is written only
      // for Name-based elements whose root table asks for display references.
      if (ApiAs == null)
        {
        xmltextwriter.WriteStartElement(Name);
        if (RootTable.Serialization_IncludeDisplayReferences == true)
          {
          xmltextwriter.WriteAttributeString("ref", DisplayName);
          }
        }
      else
        {
        xmltextwriter.WriteStartElement(ApiAs);
        }
      xmltextwriter.WriteString(ExtCore_Bool.XmlToString(context, Data));
      xmltextwriter.WriteEndElement();
      }

    public override void SerializeXML(ExtCore_XmlTextWriter xmltextwriter, int intIndex)
      {
      // A false value writes no attribute at all; a true value writes the indexed transport column
      // name with "1".
      if( Data == false )
        {
        return;
        }
      xmltextwriter.WriteAttributeString(ExtCore_DescObj.GetTransportColName(context, intIndex), "1");
      }

    public void SetData(System.Data.DataRow datarow, bool flgValue)
      {
      // Writes straight to the row without touching Modified, the null flag or the descriptor's
      // stores.
      datarow[DataTableCol] = flgValue;
      }

    public override void SetDataObj(object objValue)
      {
      // A non-bool object throws InvalidCastException, and null throws NullReferenceException.
      Data = (bool)objValue;
      }

    public ExtCore_DescBool SetEntityName(string strName)
      {
      EntityName = strName;
      // Returns this so calls can be chained after construction.
      return this;
      }

    public void SetGenericData(ExtCore_DataRecord datarecord, bool flgValue, bool flgNull)
      {		
      if (RootTable == null)
        {
        throw new ExtCore_Exception();
        }
      if (RootTable.dataprovider == null)
        {
        throw new ExtCore_Exception();
        }
      if (RootTable.dataprovider.datalist == null)
        {
        throw new ExtCore_Exception();
        }
      RootTable.dataprovider.datalist.SetGenericData_Bool(datarecord, this, flgValue, flgNull);
      }

    public void SetGenericData(ExtCore_DataRecord datarecord, bool flgValue)
      {
      SetGenericData(datarecord, flgValue, false);  // false is for flgNull
      }

    // start DataObj

    public override void XmrAssign(ExtCore_DescObj descobjSource)
      {
      // The explicit type check turns a mismatch into ExtCore_Exception instead of a cast
      // exception.
      if (! (descobjSource is ExtCore_DescBool))
        {
        throw new ExtCore_Exception(" - incorrect data type");
        }      
      ExtCore_DescBool descbool = (ExtCore_DescBool)descobjSource;
      Data = descbool.Data;
      }

    public override ExtCore_Mobi_DataObj XmrCreateDataObject()
      {
      return new ExtCore_Mobi_DataBool(context) 
        { 
        Data = false
        };
      }

    public override void XmrInitialize()
      {
      // Resets through the Data setter before base initialisation, so with an owner table the
      // reset also counts as a modification.
      Data = false;
      base.XmrInitialize();
      }

    // end DataObj
    }
  }
