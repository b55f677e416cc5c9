using System;
using System.Collections.Generic;
using System.Data;

namespace ExtCore
{
    /// <summary>
    /// Base of every column descriptor (ExtCore_DescBool, _DescDateTime, _DescDecimal, _DescImage,
    /// _DescInteger, _DescLong, _DescString, _DescXml). A descriptor names one column of an
    /// ExtCore_SqlTable, holds its value while the table caches data in descriptors, and carries the
    /// selection, derivation, filter and display attributes the tables, data providers and grids read.
    /// </summary>
    public abstract class ExtCore_DescObj
    {
        public ExtCore_Context context;

    //  identity
        public int ColumnId;
        public string Name;
        public string DisplayName;
        public string DisplayLabel_Actual;
        public string LabelLong;
        public string EntityName;
        public string ApiAs;
        public string MergeKeyword;
        public string ImportFormat;
        public object Tag;
        public int GroupTableId;
        public int SubType;
        public int AdditionalInstanceId;
        public int LastAdditionalInstanceSuffix;
        public int GroupId;
        public string Format;
        public bool AddedLater;
        public bool NameUnique;

    //  owner
        public ExtCore_SqlTable OwnerTable;
        public ExtCore_SqlTable RootTable;
        public bool AddedToFieldList;

    //  data state
        public bool NullValue_Actual = true;
        public bool Modified;
        public bool NullAllowed;
        public bool IsOnInsertFieldList;
        public string SourceSQLVarName;
        public bool UseSQLVarName_Actual;

    //  selection
        public bool Selected;
        public bool SelectedAsResultOfDependency;
        public int DataTableCol = -1;
        public int SelectCol = -1;
        public bool ColumnCreated;
        public bool Loaded;
        public List<ExtCore_DescObj> SelectionDependencies;
        public bool SkipWhenSelectingAll;
        public bool SkipWhenCreatingSqlBuilder;
        public bool TemporaryUse_DoNotSaveInFormat;

    //  derivation
        public string Derivation;
        public ExtCore_Delegate_GetDerivation Handler_GetDerivation;
        public ExtCore_Delegate_GetDerivationAdditional Handler_GetDerivationAdditional;
        public bool AllowDerivationUpdate;
        public bool XmrLocallyComputedField;

    //  attributes
        public bool AllowEdit;
        public bool Hidden;
        public bool IsSummable;
        public bool Retired;
        public bool Legacy;
        public bool LicenseDatabaseOnly;
        public bool IsDynamic;
        public bool IsCustomizable;
        public bool SortDescending;
        public bool SupportsUserFilter;
        public bool SecurityRequired_Contribution;
        public bool WordWrapDefault;
        public bool MappedForImport;
        public bool UpdateWhenFound;
        public bool IncludeForContactImport;
        public bool IncludeForContributionImport;
        public bool HasImportData;
        public bool AllowMultiMap;
        public ImportColumnType ImportColumnType;
        public string ImportColumnHeading;
        public bool SecurityRequired_Security;
        public bool SnapshotInTime;
        public bool RequiresTableNameAs;
        public bool ExportEncrypt;
        public bool Depricate;
        public bool LicenseCopyExactException;
        public bool WarningDisplayed;
        public bool FilteringByCommitteeSupported = true;
        public bool FilteringByElectionSupported = true;

    //  charting
        public bool VisibleInChart;
        public int ChartGroup;
        public bool ChartShowDataLabels;
        public bool ChartShowCurrencySymbol;
        public int ChartDecimalPositions;

    //  links
        public ExtCore_Delegate_OpenExisting LinkDelegate;
        public ExtCore_DescInteger descintegerReference;

    //  per-column filter values read by derivation handlers
        public string Where;
        public int WhereDateSelection;
        public bool WhereDateFixed;
        public DateTime WhereDateFrom;
        public bool WhereDateFromNullValue = true;
        public DateTime WhereDateTo;
        public bool WhereDateToNullValue = true;
        public int WhereEventID;
        public int WhereElectionID;
        public int WhereCommitteeID;
        public int WhereEmailCampaignID;
        public int WhereLicenseLengthSelection;
        public int WhereSnapshot;

        public ExtCore_DescObj(ExtCore_Context context)
        {
            this.context = context;
        }

    //  properties
        public virtual bool IsNumeric { get { return false; } }

        public int ID { get { return ColumnId; } }

        public bool NotMappedForImport { get { return !MappedForImport; } }

        private List<ExtCore_DescObj> AdditionalInstances_Actual;
        public List<ExtCore_DescObj> AdditionalInstances
        {
            get
            {
                if (AdditionalInstances_Actual == null)
                    AdditionalInstances_Actual = new List<ExtCore_DescObj>();
                return AdditionalInstances_Actual;
            }
        }

        private List<ExtCore_DescObj> Instances_Actual;
        public List<ExtCore_DescObj> Instances
        {
            get
            {
                if (Instances_Actual == null)
                    Instances_Actual = new List<ExtCore_DescObj>();
                return Instances_Actual;
            }
        }

        public virtual bool MappedWithData { get { return MappedForImport; } }

        public bool IsDerived
        {
            get
            {
                return (Derivation != null) || (Handler_GetDerivation != null) || (Handler_GetDerivationAdditional != null);
            }
        }

        public string DisplayLabel
        {
            get
            {
                if (DisplayLabel_Actual != null)
                    return DisplayLabel_Actual;
                return DisplayName;
            }
            set { DisplayLabel_Actual = value; }
        }

        public string DebugName
        {
            get
            {
                if (DisplayName != null && DisplayName != Name)
                    return DisplayName + " (" + Name + ")";
                return Name;
            }
        }

        public string QualifiedDebugName
        {
            get
            {
                if (OwnerTable == null)
                    return DebugName;
                return OwnerTable.DebugName + "." + DebugName;
            }
        }

        /// <summary>
        /// The column as written in SQL: the derivation of a derived column, else the column name
        /// qualified by the owner table's alias or name.
        /// </summary>
        public string SqlColName
        {
            get
            {
                if (Derivation != null)
                    return "(" + Derivation + ")";
                return GetQualifiedSqlColName();
            }
        }

        /// <summary>
        /// The stored column's name qualified by the owner table's alias or name.
        /// </summary>
        public string GetQualifiedSqlColName()
        {
            if (OwnerTable == null)
                return Name;
            if (OwnerTable.TableNameAs != null)
                return OwnerTable.TableNameAs + "." + GetNameWithoutQualifier();
            if (Name.IndexOf('.') != -1)
                return Name;
            return OwnerTable.TableName + "." + Name;
        }

        /// <summary>
        /// The column's name in the data table the table is loaded into: the owner table's alias
        /// or name followed by the column name.
        /// </summary>
        public string SqlGridColName
        {
            get
            {
                if (OwnerTable == null)
                    return Name;
                if (OwnerTable.TableNameAs != null)
                    return OwnerTable.TableNameAs + GetNameWithoutQualifier();
                return OwnerTable.TableName + GetNameWithoutQualifier();
            }
        }

        public string GridColName { get { return SqlGridColName; } }

        public string SqlVarName { get { return "@" + GetNameWithoutQualifier(); } }

        public string ParmName { get { return SqlVarName; } }

        public bool BindDisplay;

    //  naming
        public void SetName(string strName)
        {
            Name = strName;
            DisplayName = strName;
        }

        public void SetName(string strName, string strDisplayName)
        {
            Name = strName;
            DisplayName = strDisplayName;
        }

        /// <summary>
        /// Names of the form "CLnnnnnn" carry their column id; any other name is taken as correct.
        /// Column id 20793 is the one stored column named otherwise, "CL020745".
        /// </summary>
        public bool IsNameCorrectForId()
        {
            if (Name == null)
                return true;
            if (ColumnId == 20793)
                return Name == "CL020745";
            if (Name.Length != 8 || !Name.StartsWith("CL"))
                return true;
            bool flgError;
            int intId = ExtCore_Int32.Parse(context, Name.Substring(2), out flgError);
            if (flgError)
                return true;
            return intId == ColumnId;
        }

        public string GetNameWithoutQualifier()
        {
            int intPos = Name.IndexOf('.');
            if (intPos == -1)
                return Name;
            return Name.Substring(intPos + 1);
        }

        public string GetGridColName()
        {
            return GridColName;
        }

        public string GetQualifiedDisplayLabel()
        {
            if (OwnerTable == null || string.IsNullOrEmpty(OwnerTable.DisplayName))
                return DisplayLabel;
            return OwnerTable.DisplayName + "." + DisplayLabel;
        }

        public string GetQualifiedDisplayName()
        {
            if (OwnerTable == null || string.IsNullOrEmpty(OwnerTable.DisplayName))
                return DisplayName;
            return OwnerTable.DisplayName + "." + DisplayName;
        }

        public string GetDisplayLabelWithoutHyphens()
        {
            return DisplayLabel.Replace("-", " ");
        }

        public string GetEntityName()
        {
            if (EntityName != null)
                return EntityName;
            return DisplayName;
        }

        public string GetMergeKeyword()
        {
            if (MergeKeyword != null)
                return MergeKeyword;
            return DisplayName;
        }

        public string GetSortColumnString()
        {
            if (SortDescending)
                return SqlColName + " DESC";
            return SqlColName;
        }

        public string GetGridSortColumnString()
        {
            if (SortDescending)
                return SqlGridColName + " DESC";
            return SqlGridColName;
        }

        /// <summary>
        /// The derivation in force: the one set, else the one the handlers give.
        /// </summary>
        public string GetDerivation()
        {
            if (Derivation != null)
                return Derivation;
            if (Handler_GetDerivation != null)
                return Handler_GetDerivation();
            if (Handler_GetDerivationAdditional != null)
                return Handler_GetDerivationAdditional(this);
            return null;
        }

        public static string GetTransportColName(ExtCore_Context context, int intIndex)
        {
            return "C" + intIndex.ToString();
        }

    //  table relations
        public ExtCore_SqlTable FindRootSqlTable()
        {
            ExtCore_SqlTable sqltable = OwnerTable;
            if (sqltable == null)
                return null;
            while (sqltable.sqltableJoin != null)
                sqltable = sqltable.sqltableJoin;
            return sqltable;
        }

        public void MarkForInsertion()
        {
            if (OwnerTable == null)
                return;
            if (OwnerTable.InsertFieldList == null)
                return;
            if (IsOnInsertFieldList)
                return;
            OwnerTable.InsertFieldList.Add(this);
            IsOnInsertFieldList = true;
        }

        public void RegisterLink()
        {
            RegisterLink(OwnerTable.OpenExisting, OwnerTable.descintegerIdentity);
        }

        public void RegisterLink(ExtCore_Delegate_OpenExisting delegateopenexisting)
        {
            RegisterLink(delegateopenexisting, OwnerTable == null ? null : OwnerTable.descintegerIdentity);
        }

        public void RegisterLink(ExtCore_Delegate_OpenExisting delegateopenexisting, ExtCore_DescInteger descintReference)
        {
            LinkDelegate = delegateopenexisting;
            descintegerReference = descintReference;
        }

        public void RegisterSelectionDependency(ExtCore_DescObj descobj)
        {
            if (SelectionDependencies == null)
                SelectionDependencies = new List<ExtCore_DescObj>();
            if (!SelectionDependencies.Contains(descobj))
                SelectionDependencies.Add(descobj);
        }

        public void VerifySelected()
        {
            if (OwnerTable == null)
                return;
            if (!Selected)
            {
                throw new ExtCore_Exception("Column \"" + DebugName + "\" in table \"" + OwnerTable.DebugName + "\" has not been selected, and therefore cannot be accessed.");
            }
        }

        public void VerifyColumnsMatch(ExtCore_DescObj descobjSource)
        {
            if (descobjSource.GetType() != GetType())
            {
                throw new ExtCore_Exception("Column \"" + DebugName + "\" does not match type of column \"" + descobjSource.DebugName + "\"");
            }
            if (descobjSource.ColumnId != ColumnId)
            {
                throw new ExtCore_Exception("Column \"" + DebugName + "\" does not match column \"" + descobjSource.DebugName + "\"");
            }
        }

        public void Bind()
        {
            BindDisplay = true;
        }

        public ExtCore_DescObj GetAdditionalInstance()
        {
            ExtCore_DescObj descobjInstance = GetClone();
            LastAdditionalInstanceSuffix++;
            descobjInstance.AdditionalInstanceId = LastAdditionalInstanceSuffix;
            descobjInstance.Name = Name + LastAdditionalInstanceSuffix.ToString("00");
            AdditionalInstances.Add(descobjInstance);
            return descobjInstance;
        }

        public ExtCore_DescObj FindAdditionalInstance(int intAdditionalInstanceId)
        {
            if (intAdditionalInstanceId == 0)
                return this;
            foreach (ExtCore_DescObj descobj in AdditionalInstances)
            {
                if (descobj.AdditionalInstanceId == intAdditionalInstanceId)
                    return descobj;
            }
            return null;
        }

        public void WriteConsole(string strSource)
        {
            string strValue;
            if (NullValue_Actual)
                strValue = "NULL";
            else
                strValue = "\"" + GetDataAsString() + "\"";
            ExtCore_Console.WriteLine(context, strSource + "   " + DebugName + " = " + strValue);
        }

        public string GetChartDataLabelFormat()
        {
            if (ChartShowCurrencySymbol)
                return "C" + ChartDecimalPositions.ToString();
            return "N" + ChartDecimalPositions.ToString();
        }

        /// <summary>
        /// The type of the column's values in a data table.
        /// </summary>
        public Type GetDataType()
        {
            if (this is ExtCore_DescString)
            {
                if (((ExtCore_DescString)this).Encrypt)
                    return typeof(byte[]);
                return typeof(string);
            }
            if (this is ExtCore_DescBool)
                return typeof(bool);
            if (this is ExtCore_DescDecimal)
                return typeof(decimal);
            if (this is ExtCore_DescInteger)
            {
                ExtCore_DescInteger descint = (ExtCore_DescInteger)this;
                if (descint.Size == 1)
                    return typeof(byte);
                if (descint.Size == 2)
                    return typeof(short);
                return typeof(int);
            }
            if (this is ExtCore_DescLong)
                return typeof(long);
            if (this is ExtCore_DescDateTime)
                return typeof(DateTime);
            if (this is ExtCore_DescImage)
                return typeof(byte[]);
            throw new ExtCore_Exception("Unexpected descriptor type = " + GetType());
        }

        /// <summary>
        /// A decimal with more than four decimal places does not fit the money type decimals are
        /// otherwise passed as, so its SQL variables and parameters are declared float.
        /// </summary>
        public bool IsFloatTypeNeededToCircumventSqlBug()
        {
            if (!(this is ExtCore_DescDecimal))
                return false;
            return ((ExtCore_DescDecimal)this).DecimalPositions > 4;
        }

        public virtual int GetMaxLength()
        {
            return 0;
        }

    //  data
        /// <summary>
        /// The value as shown in a text box; intMaxLength gives the longest text the column takes.
        /// </summary>
        public string GetDataAsString(out int intMaxLength)
        {
            intMaxLength = GetMaxLength();
            return GetDataAsString();
        }

        public string GetDataAsString()
        {
            if (this is ExtCore_DescString)
                return ((ExtCore_DescString)this).Text;
            if (NullValue_Actual)
                return "";
            if (this is ExtCore_DescDateTime)
                return ((ExtCore_DescDateTime)this).Text;
            object objData = GetDataObj();
            if (objData == null)
                return "";
            if (objData is byte[])
                return Convert.ToBase64String((byte[])objData);
            return Convert.ToString(objData);
        }

        /// <summary>
        /// The value as written to an export file. strFormat is a date pattern such as
        /// "MM/DD/YYYY HH:MM" or a .NET format string; text is put in double quotes when flgQuoted;
        /// flgTranslate applies the column's translation handler.
        /// </summary>
        public string GetExportValue(string strFormat, bool flgQuoted)
        {
            return GetExportValue(strFormat, flgQuoted, true);
        }

        public string GetExportValue(string strFormat, bool flgQuoted, bool flgTranslate)
        {
            string strValue;
            bool flgText = false;
            if (this is ExtCore_DescString)
            {
                ExtCore_DescString descstr = (ExtCore_DescString)this;
                strValue = descstr.Text;
                if (flgTranslate && descstr.TranslateStringEvent != null)
                    strValue = descstr.TranslateStringEvent(strValue);
                flgText = true;
            }
            else if (NullValue_Actual && !(this is ExtCore_DescBool))
            {
                strValue = "";
            }
            else if (this is ExtCore_DescDateTime)
            {
                DateTime datetime = ((ExtCore_DescDateTime)this).Data;
                if (string.IsNullOrEmpty(strFormat))
                    strValue = ((ExtCore_DescDateTime)this).Text;
                else
                    strValue = datetime.ToString(GetDotNetDateFormat(strFormat));
            }
            else if (this is ExtCore_DescInteger)
            {
                ExtCore_DescInteger descint = (ExtCore_DescInteger)this;
                if (flgTranslate && descint.TranslateIntegerEvent != null)
                {
                    strValue = descint.TranslateIntegerEvent(descint.Data);
                    flgText = true;
                }
                else
                    strValue = FormatNumber(descint.Data, strFormat);
            }
            else if (this is ExtCore_DescLong)
            {
                ExtCore_DescLong desclong = (ExtCore_DescLong)this;
                if (flgTranslate && desclong.TranslateLongEvent != null)
                {
                    strValue = desclong.TranslateLongEvent(desclong.Data);
                    flgText = true;
                }
                else
                    strValue = FormatNumber(desclong.Data, strFormat);
            }
            else if (this is ExtCore_DescDecimal)
            {
                ExtCore_DescDecimal descdec = (ExtCore_DescDecimal)this;
                if (flgTranslate && descdec.TranslateDecimalEvent != null)
                {
                    strValue = descdec.TranslateDecimalEvent(descdec.Data);
                    flgText = true;
                }
                else
                    strValue = FormatNumber(descdec.Data, strFormat);
            }
            else if (this is ExtCore_DescBool)
            {
                strValue = ((ExtCore_DescBool)this).GetExportText();
            }
            else
            {
                strValue = GetDataAsString();
            }
            if (strValue == null)
                strValue = "";
            if (flgQuoted && flgText)
                return "\"" + strValue.Replace("\"", "\"\"") + "\"";
            return strValue;
        }

        /// <summary>
        /// The value as put into a merge document: formatted like an export, quoted when
        /// applyquotes, and the word NULL in place of an empty value when applynullifempty.
        /// </summary>
        public string GetMergeValue(string format, bool applyquotes, bool applynullifempty)
        {
            string strValue = GetExportValue(format, false, true);
            if (applynullifempty && string.IsNullOrEmpty(strValue))
                return "NULL";
            if (applyquotes)
                return "\"" + strValue.Replace("\"", "\"\"") + "\"";
            return strValue;
        }

        private static string FormatNumber(IFormattable number, string strFormat)
        {
            if (string.IsNullOrEmpty(strFormat))
                return number.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
            try
            {
                return number.ToString(strFormat, null);
            }
            catch (FormatException)
            {
                return number.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Turns a date pattern written the SQL/Excel way ("MM/DD/YYYY HH:MM") into a .NET one
        /// ("MM/dd/yyyy HH:mm"); a .NET pattern passes unchanged.
        /// </summary>
        private static string GetDotNetDateFormat(string strFormat)
        {
            if (strFormat.IndexOf("YYYY") == -1 && strFormat.IndexOf("DD") == -1)
                return strFormat;
            string strResult = strFormat.Replace("YYYY", "yyyy").Replace("YY", "yy").Replace("DD", "dd");
            int intPos = strResult.IndexOf("HH");
            if (intPos != -1)
                strResult = strResult.Substring(0, intPos) + strResult.Substring(intPos).Replace("MM", "mm").Replace("SS", "ss");
            return strResult;
        }

        public string GetDataAsString(DataRow datarow)
        {
            object objData = datarow[DataTableCol];
            if ((objData == null) || (objData == DBNull.Value))
                return "";
            if (objData is DateTime)
                return ((DateTime)objData).ToString("yyyy-MM-dd HH:mm:ss");
            if (objData is byte[])
                return Convert.ToBase64String((byte[])objData);
            return Convert.ToString(objData, System.Globalization.CultureInfo.InvariantCulture);
        }

    //  overridables
        /// <summary>
        /// A copy of this descriptor in the same table, with its own lists, not selected.
        /// </summary>
        public virtual ExtCore_DescObj GetClone()
        {
            ExtCore_DescObj descobjClone = (ExtCore_DescObj)MemberwiseClone();
            if (SelectionDependencies != null)
                descobjClone.SelectionDependencies = new List<ExtCore_DescObj>(SelectionDependencies);
            descobjClone.AdditionalInstances_Actual = null;
            descobjClone.Instances_Actual = null;
            descobjClone.LastAdditionalInstanceSuffix = 0;
            descobjClone.Selected = false;
            descobjClone.SelectedAsResultOfDependency = false;
            descobjClone.DataTableCol = -1;
            descobjClone.SelectCol = -1;
            descobjClone.ColumnCreated = false;
            descobjClone.AddedToFieldList = false;
            descobjClone.IsOnInsertFieldList = false;
            return descobjClone;
        }

        public abstract ExtCore_DescObj GetInstance();

        public abstract int GetDataTypeAsInteger();

        public abstract object GetDataObj();

        public abstract void SetDataObj(object objValue);

        public virtual bool IsDataValid(string strData)
        {
            return true;
        }

        public virtual void PullGenericDataFromCurrentRecord()
        {
        }

        public virtual void SerializeXML(ExtCore_XmlTextWriter xmltextwriter)
        {
            if (ApiAs == null)
            {
                xmltextwriter.WriteStartElement(Name);
                if (RootTable != null && RootTable.Serialization_IncludeDisplayReferences)
                    xmltextwriter.WriteAttributeString("ref", DisplayName);
            }
            else
            {
                xmltextwriter.WriteStartElement(ApiAs);
            }
            if (!NullValue_Actual)
                xmltextwriter.WriteString(GetDataAsString());
            xmltextwriter.WriteEndElement();
        }

        public virtual void SerializeXML(ExtCore_XmlTextWriter xmltextwriter, int intIndex)
        {
            if (NullValue_Actual)
                return;
            xmltextwriter.WriteAttributeString(GetTransportColName(context, intIndex), GetDataAsString());
        }

        public virtual void XmrAssign(ExtCore_DescObj descobjSource)
        {
            if (descobjSource.GetType() != GetType())
                throw new ExtCore_Exception(" - incorrect data type");
            SetDataObj(descobjSource.GetDataObj());
        }

        public virtual ExtCore_Mobi_DataObj XmrCreateDataObject()
        {
            return new ExtCore_Mobi_DataObj(context) { NullValue = true };
        }

        public virtual void XmrInitialize()
        {
        }

        public override string ToString()
        {
            return DebugName;
        }
    }
}
