using System;
using System.Data;
using System.Text;

namespace ExtCore
{
    /// <summary>
    /// Descriptor for character columns (varchar; varbinary when the column is encrypted).
    /// </summary>
    public class ExtCore_DescString : ExtCore_DescObj
    {
        public new ExtCore_Context context { get { return base.context; } }
        public ExtCore_Delegate_TranslateString TranslateStringEvent;
        public Func<string> GetValue;

    //  data attributes
        public int MaxLength;
        public bool WordWrap;
        public bool Encrypt;
        public bool UpperCase;

    //  data item
        public string Text_Actual = "";
        public byte[] EncryptedBytes = new byte[0];
        public string Original = "";

        public bool NullValue
        {
            get
            {
                VerifySelected();
                return NullValue_Actual;
            }
            set
            {
                NullValue_Actual = value;
                Modified = true;
                if (value)
                {
                    Text_Actual = "";
                    EncryptedBytes = new byte[0];
                }
            }
        }

        public string Text
        {
            get
            {
                VerifySelected();
                if (OwnerTable == null)
                    return GetTextActual();
                if (OwnerTable.CacheDataInDescriptors)
                    return GetTextActual();
                return GetGenericData(null);
            }
            set
            {
                if (value == null)
                    value = "";
                if (OwnerTable == null)
                {
                    SetTextActual(value);
                    NullValue_Actual = false;
                }
                else
                {
                    if (OwnerTable.CacheDataInDescriptors)
                        SetTextActual(value);
                    else if (Encrypt)
                        SetGenericData(null, GetEncrypted(value), false);
                    else
                        SetGenericData(null, value, false);
                    NullValue_Actual = false;
                    Modified = true;
                    MarkForInsertion();
                }
            }
        }

        public string ExportText { get { return GetExportText(); } }

        public string QuotedText { get { return "\"" + Text + "\""; } }

        /// <summary>
        /// The quoted text in bold, as a piece of rich text (RTF).
        /// </summary>
        public string QuotedTextBold { get { return "{\\b \"" + Text.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}") + "\"}"; } }

        public string SqlQuotedText
        {
            get
            {
                if (SourceSQLVarName != null)
                    return SourceSQLVarName;
                if (NullAllowed && NullValue_Actual)
                    return "NULL";
                return "'" + Text.Replace("'", "''") + "'";
            }
        }

        public string SqlText { get { return SqlQuotedText; } }

        public bool HasNonEmptyImportData
        {
            get
            {
                if (!MappedForImport && !HasImportData)
                    return false;
                return Text.Trim().Length > 0;
            }
        }

        public override bool MappedWithData
        {
            get
            {
                if (!MappedForImport)
                    return false;
                if (Text.Length == 0)
                    return false;
                return true;
            }
        }

    //  constructor
        public ExtCore_DescString(ExtCore_Context context) :
            base(context)
        {
            ColumnId = 0;
            SetName(null);
            InitializeData();
        }
        public ExtCore_DescString(ExtCore_Context context, string strName) :
            base(context)
        {
            ColumnId = 0;
            SetName(strName);
            InitializeData();
        }
        public ExtCore_DescString(ExtCore_Context context, string strName, int intMaxLength) :
            base(context)
        {
            ColumnId = 0;
            SetName(strName);
            MaxLength = intMaxLength;
            InitializeData();
        }
        public ExtCore_DescString(ExtCore_Context context, string strName, string strDisplayName, int intMaxLength) :
            base(context)
        {
            ColumnId = 0;
            SetName(strName, strDisplayName);
            MaxLength = intMaxLength;
            InitializeData();
        }
        public ExtCore_DescString(ExtCore_Context context, int intId, string strName, string strDisplayName, int intMaxLength) :
            this(context, intId, strName, strDisplayName, intMaxLength, false, 0, false)
        {
        }
        public ExtCore_DescString(ExtCore_Context context, int intId, string strName, string strDisplayName, int intMaxLength, bool flgAllowEdit) :
            this(context, intId, strName, strDisplayName, intMaxLength, false, 0, flgAllowEdit)
        {
        }
        public ExtCore_DescString(ExtCore_Context context, int intId, string strName, string strDisplayName, int intMaxLength, bool flgWordWrap, bool flgAllowEdit) :
            this(context, intId, strName, strDisplayName, intMaxLength, flgWordWrap, 0, flgAllowEdit)
        {
        }
        public ExtCore_DescString(ExtCore_Context context, int intId, string strName, string strDisplayName, int intMaxLength, int intSubType) :
            this(context, intId, strName, strDisplayName, intMaxLength, false, intSubType, false)
        {
        }
        public ExtCore_DescString(ExtCore_Context context, int intId, string strName, string strDisplayName, int intMaxLength, int intSubType, bool flgAllowEdit) :
            this(context, intId, strName, strDisplayName, intMaxLength, false, intSubType, flgAllowEdit)
        {
        }
        public ExtCore_DescString(ExtCore_Context context, int intId, string strName, string strDisplayName, int intMaxLength, bool flgWordWrap, int intSubType, bool flgAllowEdit) :
            base(context)
        {
            ColumnId = intId;
            SetName(strName, strDisplayName);
            if (!IsNameCorrectForId())
            {
                throw new ExtCore_Exception("column name \"" + Name + "\" doesn't match with id " + intId);
            }
            MaxLength = intMaxLength;
            WordWrap = flgWordWrap;
            WordWrapDefault = flgWordWrap;
            SubType = intSubType;
            AllowEdit = flgAllowEdit;
            InitializeData();
        }

        private void InitializeData()
        {
            Text_Actual = "";
            Original = "";
            Modified = false;
            NullValue_Actual = true;
            Selected = false;
            SelectedAsResultOfDependency = false;
        }

    //  encryption
        /// <summary>
        /// Marks the column as stored encrypted (varbinary); its salt column is selected with it.
        /// </summary>
        public void PrepareForEncryption()
        {
            Encrypt = true;
            if (OwnerTable == null)
                return;
            if (OwnerTable.descintegerSalt == null)
            {
                System.Reflection.PropertyInfo propertyinfo = OwnerTable.GetType().GetProperty("EncryptionSalt");
                if (propertyinfo != null)
                    propertyinfo.GetValue(OwnerTable, null);
            }
            if (OwnerTable.descintegerSalt != null)
                RegisterSelectionDependency(OwnerTable.descintegerSalt);
        }

        private int GetSalt(bool flgCreate)
        {
            if (OwnerTable == null || OwnerTable.descintegerSalt == null)
                throw new ExtCore_Exception("Salt descriptor not specified for encrypted column " + DebugName);
            ExtCore_DescInteger descintSalt = OwnerTable.descintegerSalt;
            if (!OwnerTable.CacheDataInDescriptors)
                return descintSalt.Data;
            if (flgCreate && (descintSalt.NullValue_Actual || descintSalt.Data_Actual == 0))
                OwnerTable.SetSalt();
            return descintSalt.Data_Actual;
        }

        private byte[] GetEncrypted(string strValue)
        {
            if (strValue.Length == 0)
                return new byte[0];
            return ExtCore_Util.GetEncrypted(context, strValue, GetSalt(true));
        }

        private string GetDecrypted(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return "";
            return ExtCore_Util.GetDecrypted(context, bytes, GetSalt(false));
        }

        private string GetTextActual()
        {
            if (Encrypt)
                return GetDecrypted(EncryptedBytes);
            return Text_Actual;
        }

        private void SetTextActual(string strValue)
        {
            if (Encrypt)
                EncryptedBytes = GetEncrypted(strValue);
            else
                Text_Actual = strValue;
        }

    //  assignment
        public void Assign(string strValue)
        {
            if (strValue == null)
                strValue = "";
            SetTextActual(strValue);
            NullValue_Actual = false;
            Modified = true;
        }

        public void Assign(ExtCore_DescString descstrSource)
        {
            if (descstrSource.NullValue_Actual)
            {
                NullValue = true;
                return;
            }
            Text = descstrSource.Text;
        }

        /// <summary>
        /// Puts a value worked out during an import into the column, which then counts as mapped
        /// with import data.
        /// </summary>
        public void AssignImportData(string strValue)
        {
            Text = strValue;
            MappedForImport = true;
            HasImportData = true;
        }

        /// <summary>
        /// Sets the text to the value the lookup table holds for the key: the row of sqltableLookup
        /// whose identity equals descintKey, read through descstrLookup.
        /// </summary>
        public void AssignIfDifferent_Indirect(ExtCore_DescInteger descintKey, ExtCore_SqlTable sqltableLookup, ExtCore_DescString descstrLookup, ref bool flgUpdate)
        {
            string strValue = "";
            if (!descintKey.NullValue_Actual)
            {
                foreach (DataRow datarow in sqltableLookup.dtable.Rows)
                {
                    if (datarow.RowState == DataRowState.Deleted)
                        continue;
                    int? intKey = sqltableLookup.descintegerIdentity.GetDataNullable(datarow);
                    if (intKey.HasValue && intKey.Value == descintKey.Data)
                    {
                        strValue = descstrLookup.GetText(datarow);
                        break;
                    }
                }
            }
            AssignIfDifferent(strValue, ref flgUpdate);
        }

        /// <summary>
        /// Marks the column as set from the client's address on the server connection.
        /// </summary>
        public void AssignIPAddress()
        {
            SourceSQLVarName = "(SELECT CONVERT(varchar(48), CONNECTIONPROPERTY('client_net_address')))";
            NullValue_Actual = false;
            Modified = true;
        }

        public bool Assign_Truncate(string strValue)
        {
            if (strValue == null)
                strValue = "";
            string strTruncated = GetTruncated(strValue);
            Text = strTruncated;
            return strTruncated.Length != strValue.Length;
        }

        /// <summary>
        /// Assigns the value cut to MaxLength; true when it had to be cut.
        /// </summary>
        public bool Assign_Truncate(ExtCore_DescString descstrSource)
        {
            return Assign_Truncate(descstrSource.Text);
        }

        public bool Assign_Trim_Truncate(ExtCore_DescString descstrSource)
        {
            return Assign_Trim_Truncate(descstrSource.Text);
        }

        public bool Assign_Trim_Truncate(string strValue)
        {
            if (strValue == null)
                strValue = "";
            return Assign_Truncate(strValue.Trim());
        }

        public void AssignFromElement(ExtCore_XmlElement xmlelementParent)
        {
            AssignFromElement(xmlelementParent, false);
        }

        public void AssignFromElement(ExtCore_XmlElement xmlelementParent, bool flgRequired)
        {
            ExtCore_XmlElement xmlelement = xmlelementParent.GetElement(Name);
            if (xmlelement == null)
            {
                if (flgRequired)
                {
                    throw new ExtCore_Exception("missing xml element \"" + Name + "\"");
                }
                return;
            }
            AssignIfDifferent(xmlelement.InnerText);
        }

        public void AssignIfDifferent(string strValue)
        {
            if (strValue == null)
                strValue = "";
            if (NullValue_Actual || strValue != Text)
            {
                Text = strValue;
            }
        }

        public void AssignIfDifferent(ExtCore_DescString descstr)
        {
            AssignIfDifferent(descstr.Text);
        }

        /// <summary>
        /// Moves the source text to this descriptor and leaves the source empty, as the
        /// ExtCore_DescBool counterparts do with a true flag.
        /// </summary>
        public void Assign_ClearSource(ExtCore_DescString descstrSource)
        {
            Assign(descstrSource);
            descstrSource.AssignIfDifferent("");
        }

        public void AssignIfDifferent_ClearSource(ExtCore_DescString descstrSource)
        {
            AssignIfDifferent(descstrSource);
            descstrSource.AssignIfDifferent("");
        }

        public void AssignIfDifferent(string strValue, ref bool flgUpdate)
        {
            if (strValue == null)
                strValue = "";
            if (NullValue_Actual || strValue != Text)
            {
                Text = strValue;
                flgUpdate = true;
            }
        }

        public void AssignIfDifferent(ExtCore_DescString descstr, ref bool flgUpdate)
        {
            AssignIfDifferent(descstr.Text, ref flgUpdate);
        }

        public void AssignIfDifferent_IfSelected(string strValue, ref bool flgUpdate)
        {
            if (!Selected)
                return;
            AssignIfDifferent(strValue, ref flgUpdate);
        }

        public void AssignIfDifferent_IfSelected(ExtCore_DescString descstr, ref bool flgUpdate)
        {
            if (!Selected)
                return;
            AssignIfDifferent(descstr.Text, ref flgUpdate);
        }

        public void AssignIfDifferent_Truncate(string strValue)
        {
            AssignIfDifferent(GetTruncated(strValue));
        }

        public void AssignIfDifferent_Truncate(ExtCore_DescString descstr)
        {
            AssignIfDifferent(GetTruncated(descstr.Text));
        }

        public void AssignIfDifferent_Truncate(string strValue, ref bool flgUpdate)
        {
            AssignIfDifferent(GetTruncated(strValue), ref flgUpdate);
        }

        public void AssignIfDifferent_Truncate(ExtCore_DescString descstr, ref bool flgUpdate)
        {
            AssignIfDifferent(GetTruncated(descstr.Text), ref flgUpdate);
        }

        public void AssignIfDifferent_Trim_Truncate(string strValue, ref bool flgUpdate)
        {
            if (strValue == null)
                strValue = "";
            AssignIfDifferent(GetTruncated(strValue.Trim()), ref flgUpdate);
        }

        public void AssignIfDifferent_Trim_Truncate(ExtCore_DescString descstr, ref bool flgUpdate)
        {
            AssignIfDifferent_Trim_Truncate(descstr.Text, ref flgUpdate);
        }

        public void AssignIfNotEmpty(string strValue)
        {
            if (string.IsNullOrEmpty(strValue))
                return;
            Text = strValue;
        }

        public void AssignWithoutModify(string strValue)
        {
            if (strValue == null)
                strValue = "";
            SetTextActual(strValue);
            NullValue_Actual = false;
        }

        public void CopyText(ExtCore_DescString descSource, DataRow datarow)
        {
            VerifyColumnsMatch(descSource);
            bool IsNull;
            Text = descSource.GetText(datarow, out IsNull);
            NullValue = IsNull;
        }

        /// <summary>
        /// Replaces characters that ISO-8859-1 cannot show by '?'; flgUpdated tells a change.
        /// </summary>
        public void EnsureDisplayableISO_8859_1Data(ref bool flgUpdated)
        {
            string strText = Text;
            StringBuilder stringbuilder = new StringBuilder(strText.Length);
            bool flgChanged = false;
            foreach (char chr in strText)
            {
                if (chr > '\u00FF' || (chr < ' ' && chr != '\r' && chr != '\n' && chr != '\t'))
                {
                    stringbuilder.Append('?');
                    flgChanged = true;
                }
                else
                {
                    stringbuilder.Append(chr);
                }
            }
            if (flgChanged)
            {
                Text = stringbuilder.ToString();
                flgUpdated = true;
            }
        }

        public string GetTruncated(string strValue)
        {
            if (strValue == null)
                return "";
            if (MaxLength <= 0)
                return strValue;
            return ExtCore_String.Truncate(context, strValue, MaxLength);
        }

        public void Trim()
        {
            string strResult = Text.Trim();
            if (strResult != Text)
                Text = strResult;
        }

        public void ToUpper()
        {
            string strResult = Text.ToUpper();
            if (strResult != Text)
                Text = strResult;
        }

        public void Replace(string strOld, string strNew)
        {
            string strResult = Text.Replace(strOld, strNew);
            if (strResult != Text)
                Text = strResult;
        }

        public void RemoveExtraBlanks()
        {
            string strResult = ExtCore_String.RemoveExtraBlanks(context, Text);
            if (strResult != Text)
                Text = strResult;
        }

        public void TrimAndSetFirstLetterToUpper()
        {
            string strResult = ExtCore_String.SetFirstLetterToUpper(context, Text.Trim());
            if (strResult != Text)
                Text = strResult;
        }

        public bool IsMixedCase()
        {
            return ExtCore_String.IsMixedCase(context, Text);
        }

        public bool IsMultiCaseChanges()
        {
            return ExtCore_String.IsMultiCaseChanges(context, Text);
        }

        public void SetFirstLetterToUpper()
        {
            string strResult = ExtCore_String.SetFirstLetterToUpper(context, Text);
            if (strResult != Text)
                Text = strResult;
        }

        public static bool IsNullorEmpty(ExtCore_Context context, ExtCore_DescString descstr)
        {
            if (descstr == null)
                return true;
            if (descstr.NullValue_Actual)
                return true;
            return descstr.Text.Length == 0;
        }

        public static bool IsEqualNotCaseSensitive(ExtCore_Context context, ExtCore_DescString descstr1, ExtCore_DescString descstr2)
        {
            return string.Equals(descstr1.Text, descstr2.Text, StringComparison.OrdinalIgnoreCase);
        }

    //  data
        public string GetText(DataRow datarow)
        {
            bool IsNull;
            return GetText(datarow, out IsNull);
        }

        public string GetText(DataRow datarow, out bool flgNull)
        {
            VerifySelected();
            object objectData = datarow[DataTableCol];
            if ((objectData == null) || (objectData == System.DBNull.Value))
            {
                flgNull = true;
                return "";
            }
            flgNull = false;
            if (objectData is byte[])
                return GetDecrypted((byte[])objectData);
            return (string)objectData;
        }

        public string GetText(DataRowView datarowview)
        {
            return GetText(datarowview.Row);
        }

        public void SetText(DataRow datarow, string strValue)
        {
            VerifySelected();
            if (Encrypt)
                datarow[DataTableCol] = GetEncrypted(strValue);
            else
                datarow[DataTableCol] = strValue;
        }

        public override ExtCore_DescObj GetClone()
        {
            ExtCore_DescString descstrClone;
            descstrClone = (ExtCore_DescString)base.GetClone();
            descstrClone.MaxLength = MaxLength;
            descstrClone.Encrypt = Encrypt;
            return descstrClone;
        }

        public override int GetMaxLength()
        {
            return MaxLength;
        }

        public override object GetDataObj()
        {
            return Text;
        }

        public override int GetDataTypeAsInteger()
        {
            return 8;
        }

        public string GetExportText()
        {
            return Text;
        }

        public string GetGenericData(ExtCore_DataRecord datarecord)
        {
            return RootTable.dataprovider.datalist.GetGenericData_String(datarecord, this);
        }

        public override ExtCore_DescObj GetInstance()
        {
            return (new ExtCore_DescString(context));
        }

        public override void PullGenericDataFromCurrentRecord()
        {
            Text_Actual = GetGenericData(OwnerTable.dataprovider.datarecordCurrent);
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
            xmltextwriter.WriteString(Text);
            xmltextwriter.WriteEndElement();
        }

        public override void SerializeXML(ExtCore_XmlTextWriter xmltextwriter, int intIndex)
        {
            if (Text.Length == 0)
            {
                return;
            }
            xmltextwriter.WriteAttributeString(ExtCore_DescObj.GetTransportColName(context, intIndex), Text);
        }

        public override void SetDataObj(object objValue)
        {
            Text = (string)objValue;
        }

        public ExtCore_DescString SetEntityName(string strName)
        {
            EntityName = strName;
            return this;
        }

        public void SetGenericData(ExtCore_DataRecord datarecord, string strValue, bool flgNull)
        {
            RootTable.dataprovider.datalist.SetGenericData_String(datarecord, this, strValue, flgNull);
        }

        public void SetGenericData(ExtCore_DataRecord datarecord, byte[] bytes, bool flgNull)
        {
            RootTable.dataprovider.datalist.SetGenericData_String(datarecord, this, bytes, flgNull);
        }

        public void SetGenericData(ExtCore_DataRecord datarecord, string strValue)
        {
            SetGenericData(datarecord, strValue, false);
        }

        public void SetGenericData(ExtCore_DataRecord datarecord, ExtCore_DescString descstr)
        {
            SetGenericData(datarecord, descstr.Text, descstr.NullValue_Actual);
        }

        public override void XmrAssign(ExtCore_DescObj descobjSource)
        {
            if (!(descobjSource is ExtCore_DescString))
            {
                throw new ExtCore_Exception(" - incorrect data type");
            }
            ExtCore_DescString descstrSource;
            descstrSource = (ExtCore_DescString)descobjSource;
            Text = descstrSource.Text;
        }

        public override ExtCore_Mobi_DataObj XmrCreateDataObject()
        {
            if (Encrypt)
                return (new ExtCore_Mobi_DataStringEncrypted(context) { Text = new byte[0] });
            return (new ExtCore_Mobi_DataString(context) { Text = "" });
        }

        public override void XmrInitialize()
        {
            Text = "";
            if (NullAllowed)
            {
                NullValue = true;
            }
            base.XmrInitialize();
        }
    }
}
