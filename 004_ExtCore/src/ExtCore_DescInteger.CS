using System;
using System.Data;
using System.Text.Json;

namespace ExtCore
{
    public class ExtCore_DescInteger : ExtCore_DescObj
    {
        public new ExtCore_Context context { get { return base.context; } }
        public ExtCore_Delegate_MetricCalc_ReturnInt CalcDelegate;
        public ExtCore_Delegate_TranslateInteger TranslateIntegerEvent;

    //  data attributes
        public int Size = 4;
        public bool Identity;
        public bool IsBigNum;
        public override bool IsNumeric { get { return true; } }

    //  data item
        public bool NullValue
        {
            get
            {
                if ((OwnerTable != null) && (!Selected))
                {
                    throw new ExtCore_Exception("Column \"" + DebugName + "\" in table \"" + OwnerTable.DebugName + "\" has not been selected, and therefore cannot be accessed.");
                }
                return NullValue_Actual;
            }
            set
            {
                NullValue_Actual = value;
                Modified = true;
                if (value)
                    Data_Actual = 0;
            }
        }
        public bool UseSavedIdentityKey_Actual;
        public bool UseSavedIdentityKey
        {
            get
            {
                return UseSavedIdentityKey_Actual;
            }
            set
            {
                UseSavedIdentityKey_Actual = value;
                NullValue_Actual = false;
                Modified = true;
            }
        }
        public int Data
        {
            get
            {
                VerifySelected();
                if (OwnerTable == null)
                    return Data_Actual;
                if (OwnerTable.CacheDataInDescriptors)
                    return Data_Actual;
                return GetGenericData(null);
            }
            set
            {
                if (OwnerTable == null)
                {
                    Data_Actual = value;
                    NullValue_Actual = false;
                }
                else
                {
                    if (OwnerTable.CacheDataInDescriptors)
                        Data_Actual = value;
                    else
                        SetGenericData(null, value, false);
                    NullValue_Actual = false;
                    Modified = true;
                    MarkForInsertion();
                }
            }
        }

        public int Data_Actual;
        public int Original;

        public string ExportText { get { return GetExportText(); } }

    //  external
        public object Images;

    //  SQL
        public string SQLVariableName;
        public new string SqlText
        {
            get
            {
                if (SourceSQLVarName != null)
                    return SourceSQLVarName;
                if (NullAllowed && NullValue_Actual)
                    return "NULL";
                if (UseSavedIdentityKey)
                    return "@SAVEIDENTITYKEY";
                return Data.ToString();
            }
        }

    //  constructor
        public ExtCore_DescInteger(ExtCore_Context context) : 
            base(context)
        {
            ColumnId = 0;
            SetName(null);
            Data_Actual = 0;
            Original = 0;
            Modified = false;
            NullValue_Actual = true;
            Selected = false;
            SelectedAsResultOfDependency = false;
        }
        public ExtCore_DescInteger(ExtCore_Context context, string strName) : 
            base(context)
        {
            ColumnId = 0;
            SetName(strName);
            Data_Actual = 0;
            Original = 0;
            Modified = false;
            NullValue_Actual = true;
            Selected = false;
            SelectedAsResultOfDependency = false;
        }
        public ExtCore_DescInteger(ExtCore_Context context, string strName, string strDisplayName) : 
            base(context) 
        {
            ColumnId = 0;
            SetName(strName, strDisplayName);
            Data_Actual = 0;
            Original = 0;
            Modified = false;
            NullValue_Actual = true;
            Selected = false;
            SelectedAsResultOfDependency = false;
        }
        public ExtCore_DescInteger(ExtCore_Context context, int intId, string strName) : 
            base(context)
        {
            ColumnId = intId;
            SetName(strName);
            if (!IsNameCorrectForId())
            {
                throw new ExtCore_Exception("column name \"" + Name + "\" doesn't match with id " + intId);
            }
            Data_Actual = 0;
            Original = 0;
            Modified = false;
            NullValue_Actual = true;
            Selected = false;
            SelectedAsResultOfDependency = false;
        }
        public ExtCore_DescInteger(ExtCore_Context context, int intId, string strName, string strDisplayName) : 
            base(context)
        {
            ColumnId = intId;
            SetName(strName, strDisplayName);
            if (!IsNameCorrectForId())
            {
                throw new ExtCore_Exception("column name \"" + Name + "\" doesn't match with id " + intId);
            }
            Data_Actual = 0;
            Original = 0;
            Modified = false;
            NullValue_Actual = true;
            Selected = false;
            SelectedAsResultOfDependency = false;
        }

        public void Assign(int intValue)
        {
            Data_Actual = intValue;
            NullValue_Actual = false;
            Modified = true;
        }

        public void AssignFromElement(ExtCore_XmlElement xmlelementParent)
        {
            AssignFromElement(xmlelementParent, false);
        }

        public void AssignFromElement(ExtCore_XmlElement xmlelementParent, bool flgRequired)
        {
            bool IsParseError;
            int intParse;
            ExtCore_XmlElement xmlelement = xmlelementParent.GetElement(Name);
            if (xmlelement == null)
            {
                if (flgRequired)
                {
                    throw new ExtCore_Exception("missing xml element \"" + Name + "\"");
                }
                return;
            }
            intParse = ExtCore_Int32.Parse(context, xmlelement.InnerText, out IsParseError);
            if (IsParseError)
            {
                throw new ExtCore_Exception("parse error on xml element \"" + Name + " ref=" +
                    DisplayName + "\" - value \"" + xmlelement.InnerText + "\"");
            }
            AssignIfDifferent(intParse);
        }

        public void AssignIfDifferent(string strValue)
        {
            int intParse;
            bool IsParseError;
            intParse = ExtCore_Int32.Parse(context, strValue, out IsParseError);
            if (IsParseError)
            {
                ExtCore_Util.DisplayError(context, "Bad data.  Data = \"" + strValue + "\",  Set to 0.");
                intParse = 0;
            }
            if (intParse != Data)
            {
                Data = intParse;
            }
        }

        public void AssignIfDifferent(int intValue)
        {
            if (intValue != Data)
            {
                Data = intValue;
            }
        }

    //      specific to ExtCore_DescInteger
        public void AssignIfDifferent(ExtCore_DescInteger descint)
        {
            AssignIfDifferent(descint.Data);
        }

        public void AssignIfDifferent(int intValue, ref bool flgUpdate)
        {
            if (intValue != Data)
            {
                Data = intValue;
                flgUpdate = true;
            }
        }

    //      specific to ExtCore_DescInteger
        public void AssignIfDifferent(ExtCore_DescInteger descint, ref bool flgUpdate)
        {
            AssignIfDifferent(descint.Data, ref flgUpdate);
        }

        public void AssignIfDifferent_NullIfZero(int intValue, ref bool flgUpdate)
        {
            if (intValue != Data)
            {
                Data = intValue;
                if (intValue == 0)
                {
                    NullValue = true;
                }
                flgUpdate = true;
            }
        }

        public void AssignIfDifferent_NullIfZero(int intValue)
        {
            if (intValue != Data)
            {
                Data = intValue;
                if (intValue == 0)
                {
                    NullValue = true;
                }
            }
        }

        //  specific to ExtCore_DescInteger
        public void AssignIfNotNull(ExtCore_DescInteger descint)
        {
            if (descint.NullValue)
            {
                return;
            }
            Data = descint.Data;
        }

        public void AssignIPPort()
        {
            SourceSQLVarName = "(SELECT CONVERT(int, CONNECTIONPROPERTY('local_tcp_port')))";
            NullValue_Actual = false;
            Modified = true;
        }

        public void AssignNullIfZero(int intValue)
        {
            Data_Actual = intValue;
            NullValue_Actual = false;
            if (intValue == 0)
            {
                NullValue_Actual = true;
            }
            Modified = true;
        }

        public void AssignWithoutModify(int intValue)
        {
            Data_Actual = intValue;
            NullValue_Actual = false;
        }

        public void CopyData(ExtCore_DescInteger descSource, DataRow datarow)
        {
            VerifyColumnsMatch(descSource);
            bool IsNull;
            Data = descSource.GetData(datarow, out IsNull);
            NullValue = IsNull;
        }

        public void DecrementGenericData(ExtCore_DataRecord datarecord)
        {
            OwnerTable.dataprovider.datalist.DecrementGenericData_Integer(datarecord, this);
        }

        public int GetCalcData(int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter)
        {
            if (CalcDelegate == null)
            {
                throw new ExtCore_Exception("calculation delegate not defined for column " + DebugName);
            }
            return CalcDelegate(null, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter);
        }

        public int GetCalcData(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter)
        {
            if (CalcDelegate == null)
            {
                throw new ExtCore_Exception("calculation delegate not defined for column " + DebugName);
            }
            return CalcDelegate(descdatetimeTransaction, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter);
        }

        public override ExtCore_DescObj GetClone()
        {
            ExtCore_DescInteger descintClone;
            descintClone = (ExtCore_DescInteger)base.GetClone();
            descintClone.Size = Size;
            return descintClone;
        }

        public int GetData(DataRow datarow)
        {
            VerifySelected();
            return (int)datarow[DataTableCol];
        }

        public int GetData(DataRow datarow, out bool flgNull)
        {
            VerifySelected();
            int intData;
            object objectData;
            objectData = datarow[DataTableCol];
            if ((objectData == null) || (objectData == System.DBNull.Value))
            {
                intData = 0;
                flgNull = true;
            }
            else
            {
                if (Size == 1)
                {
                    intData = (int)((byte)objectData);
                }
                else if (Size == 2)
                {
                    intData = (int)((Int16)objectData);
                }
                else
                {
                    intData = (int)objectData;
                }
                flgNull = false;
            }
            return intData;
        }

        public int? GetDataNullable(DataRow datarow)
        {
            VerifySelected();
            int? intData;
            object objectData;
            objectData = datarow[DataTableCol];
            if ((objectData == null) || (objectData == System.DBNull.Value))
            {
                intData = null;
            }
            else
            {
                if (Size == 1)
                {
                    intData = (int)((byte)objectData);
                }
                else if (Size == 2)
                {
                    intData = (int)((Int16)objectData);
                }
                else
                {
                    intData = (int)objectData;
                }
            }
            return intData;
        }

        public int GetDataForSpecifiedRow(DataRow datarow)
        {
            VerifySelected();
            int intData;
            object objectData;
            objectData = datarow[DataTableCol];
            if ((objectData == null) || (objectData == System.DBNull.Value))
                intData = 0;
            else
            {
                intData = (int)objectData;
            }
            return intData;
        }

        public int GetDataForSpecifiedRow(DataRowView datarowview)
        {
            return GetDataForSpecifiedRow(datarowview.Row);
        }

        public override object GetDataObj()
        {
            return Data;
        }
        
        public override int GetDataTypeAsInteger()
        {
            return 6;
        }

        public string GetExportText()
        {
            return Data.ToString();
        }

        public int GetGenericData(ExtCore_DataRecord datarecord)
        {
            return RootTable.dataprovider.datalist.GetGenericData_Integer(datarecord, this);
        }

        public override ExtCore_DescObj GetInstance()
        {
            return (new ExtCore_DescInteger(context));
        }

        public void IncrementGenericData(ExtCore_DataRecord datarecord)
        {
            OwnerTable.dataprovider.datalist.IncrementGenericData_Integer(datarecord, this);
       }

        public void IncrementGenericData(ExtCore_DataRecord datarecord, int intIncrement)
        {
            OwnerTable.dataprovider.datalist.IncrementGenericData_Integer(datarecord, this, intIncrement);
        }

        public override bool IsDataValid(string strData)
        {
            bool IsParseError;
            ExtCore_Int32.Parse(context, strData, out IsParseError);
            if (IsParseError)
            {
                return false;
            }
            return true;
        }

        public override void PullGenericDataFromCurrentRecord()
        {
            Data_Actual = GetGenericData(OwnerTable.dataprovider.datarecordCurrent);
        }

        public override void SerializeXML(ExtCore_XmlTextWriter xmltextwriter)
        {
            if (ApiAs == null)
            {
                xmltextwriter.WriteStartElement(Name);
                if (RootTable.Serialization_IncludeDisplayReferences)
                {
                    xmltextwriter.WriteAttributeString("ref", DisplayName);
                }
            }
            else
            {
                xmltextwriter.WriteStartElement(ApiAs);
            }
            xmltextwriter.WriteString(Data.ToString());
            xmltextwriter.WriteEndElement();
        }

        public override void SerializeXML(ExtCore_XmlTextWriter xmltextwriter, int intIndex)
        {
            if (Data == 0)
            {
                return;
            }
            xmltextwriter.WriteAttributeString(ExtCore_DescObj.GetTransportColName(context, intIndex), Data.ToString());
        }

        public void SetData(DataRow datarow, int intValue)
        {
            VerifySelected();
            datarow[DataTableCol] = intValue;
        }

        public override void SetDataObj(object objValue)
        {
            Data = (int)objValue;
        }

        public ExtCore_DescInteger SetEntityName(string strName)
        {
            EntityName = strName;
            return this;
        }

        public void SetGenericData(ExtCore_DataRecord datarecord, int intValue, bool flgNull)
        {
            RootTable.dataprovider.datalist.SetGenericData_Integer(datarecord, this, intValue, flgNull);
        }

        public void SetGenericData(ExtCore_DataRecord datarecord, int intValue)
        {
            SetGenericData(datarecord, intValue, false);
        }

        public void SetGenericData(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint)
        {
            SetGenericData(datarecord, descint.Data, descint.NullValue);
        }

        public override void XmrAssign(ExtCore_DescObj descobjSource)
        {
            if (!(descobjSource is ExtCore_DescInteger))
            {
                throw new ExtCore_Exception(" - incorrect data type");
            }
            ExtCore_DescInteger descintSource;
            descintSource = (ExtCore_DescInteger)descobjSource;
            Data = descintSource.Data;
        }

        public override ExtCore_Mobi_DataObj XmrCreateDataObject()
        { return (new ExtCore_Mobi_DataInteger(context) { Data = 0 }); }

        public override void XmrInitialize()
        {
            Data = 0;
            if (NullAllowed)
            {
                NullValue = true;
            }
            base.XmrInitialize();
        }
    }

    public class ExtCore_DescModel
    {
        public ExtCore_Context context;
        public ExtCore_DescObj descobj;
        public string Comment;
        public string ParameterName;
        public string ParameterValue;

        public ExtCore_DescModel(ExtCore_Context context)
        {
            this.context = context;
        }

        public void SerializeXML(ExtCore_XmlTextWriter xmltextwriter)
        {
            if (descobj != null)
                descobj.SerializeXML(xmltextwriter);
            else if (!string.IsNullOrEmpty(ParameterName))
                xmltextwriter.WriteElementString(ParameterName, ParameterValue);
            xmltextwriter.WriteCommentOptional(Comment);
        }
    }
}
