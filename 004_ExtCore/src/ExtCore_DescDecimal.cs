using System;
using System.Data;
using System.Data.SqlClient;
namespace ExtCore
{
    /// <summary>
    /// Descriptor for data members of type "decimal".
    /// </summary>
    public class ExtCore_DescDecimal : ExtCore_DescObj
    {
        new public ExtCore_Context context { get { return base.context; } }

        #region public DATA MEMBERS

        // Indicates the placement of the decimal point in all instances of the column.  (decimal number)
        public int DecimalPositions = 4;

        // Indicates the precision of the column.
        public int Precision = 18;

        // Indicates a "callback" method that can be used to calculate the value of the data member.
        public ExtCore_Delegate_MetricCalc_ReturnDecimal CalcDelegate;

        public ExtCore_Delegate_TranslateDecimal TranslateDecimalEvent;

        // Holds the actual data when there are no connections to database.
        public decimal Data_Actual;

        public decimal Original;

        #endregion public DATA MEMBERS

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor - no arguments required.
        /// </summary>
        public ExtCore_DescDecimal(ExtCore_Context context)
            : base(context)
        {
            NullValue_Actual = true;
            ColumnId = 0;
            SetName( (string) null);
            Modified = false;
            Selected = false;
            SelectedAsResultOfDependency = false;
            IsSummable = true;
        }

        /// <summary>
        /// Constructor - DB column name is required to be specified.
        /// </summary>
        public ExtCore_DescDecimal(ExtCore_Context context, string strName)
            : base(context)
        {
            NullValue_Actual = true;
            ColumnId = 0;

            SetName(strName);

            Modified = false;
            Selected = false;
            SelectedAsResultOfDependency = false;
            IsSummable = true;
        }

        /// <summary>
        /// Constructor - DB and Display column names are required to be specified.
        /// </summary>
        public ExtCore_DescDecimal(ExtCore_Context context, string strName, string strDisplayName) : base(context)
        {
            NullValue_Actual = true;
            ColumnId = 0;
            SetName(strName, strDisplayName);

            Modified = false;
            Selected = false;
            SelectedAsResultOfDependency = false;
            IsSummable = true;
        }

        /// <summary>
        /// Constructor - ID and DB column name are required to be specified.  ID will be verified
        /// to make sure it is correct with respect to the name.  All columns in a table must have
        /// different ids.
        /// </summary>
        public ExtCore_DescDecimal(ExtCore_Context context, int intId, string strName)
            : base(context)
        {
            ColumnId = intId;
            NullValue_Actual = true;

            SetName(strName);

            if (!IsNameCorrectForId())
                throw new ExtCore_Exception("column name \"" + Name + "\" doesn't match with id " + intId.ToString());

            Modified = false;
            Selected = false;
            SelectedAsResultOfDependency = false;
            IsSummable = true;
        }

        /// <summary>
        /// Constructor - ID, DB column name, and DISPLAY COLUMN NAME are required to be specified.
        /// ID will be verified to make sure it is correct with respect to the name.  All
        /// columns in a table must have different ids.
        /// </summary>
        public ExtCore_DescDecimal(ExtCore_Context context, int intId, string strName, string strDisplayName) : base(context)
        {
            ColumnId = intId;
            NullValue_Actual = true;
            SetName(strName, strDisplayName);

            if (!IsNameCorrectForId())
                throw new ExtCore_Exception("column name \"" + Name + "\" doesn't match with id " + intId.ToString());

            Modified = false;
            Selected = false;
            SelectedAsResultOfDependency = false;
            IsSummable = true;
        }

        /// <summary>
        /// Constructor - ID and DB column name are required to be specified.  flgAllowEdit indicates
        /// whether or not the user is allowed to edit this element once it is displayed.  ID will be
        /// verified to make sure it is correct with respect tot he name.  All columns in a table
        /// must have different ids.
        /// </summary>
        public ExtCore_DescDecimal(ExtCore_Context context, int intId, string strName, bool flgAllowEdit)
            : base(context)
        {
            ColumnId = intId;
            NullValue_Actual = true;

            SetName(strName);

            if (!IsNameCorrectForId())
                throw new ExtCore_Exception("column name \"" + Name + "\" doesn't match with id " + intId.ToString());

            Modified = false;
            Selected = false;
            SelectedAsResultOfDependency = false;
            AllowEdit = flgAllowEdit;
            IsSummable = true;
        }

        /// <summary>
        /// Constructor - ID, DB column name, and DISPLAY COLUMN NAME are required to be specified.
        /// flgAllowEdit indicates whether or not the user is allowed to edit this element once it
        /// is displayed.  ID will be verified to make sure it is correct with respect to the name.  All
        /// columns in a table must have different ids.
        /// </summary>
        public ExtCore_DescDecimal(ExtCore_Context context, int intId, string strName, string strDisplayName, bool flgAllowEdit)
            : base(context)
        {
            ColumnId = intId;
            NullValue_Actual = true;
            SetName(strName, strDisplayName);

            if (!IsNameCorrectForId())
                throw new ExtCore_Exception("column name \"" + Name + "\" doesn't match with id " + intId.ToString());

            Modified = false;
            Selected = false;
            SelectedAsResultOfDependency = false;
            AllowEdit = flgAllowEdit;
            IsSummable = true;
        }

        #endregion CONSTRUCTORS

        #region public PROPERTIES

        // Returns true if the value of this instance is an integer, false if it has some decimal value. (Boolean)
        public bool IsInteger { get { if (Decimal.Remainder(Data, Decimal.One) == Decimal.Zero) return true; else return false; } }

        public override bool IsNumeric { get { return true; } }

        // The Data property gets or sets the actual value being contained in the member at runtime. (decimal number)
        public decimal Data
        {
            // Checks the selection before reading, so an unselected column throws even when the
            // value is cached locally.
            get
            {
                VerifySelected();

                if (OwnerTable == null)
                {
                    return Data_Actual;
                }
                else
                {
                    // When the table does not cache data in descriptors, the value comes from the
                    // data provider's current record rather than Data_Actual.
                    if (OwnerTable.CacheDataInDescriptors)
                        return Data_Actual;
                    else
                        return GetGenericData((ExtCore_DataRecord) null);
                }
            }

            set
            {
                Property_Data_Set(value);
            }
        }

        public override bool MappedWithData
        {
            get
            {
                if (!MappedForImport)
                    return false;
                // A zero value counts as unmapped, so an import that explicitly supplies 0 cannot
                // be told apart from one that supplies nothing.
                if (Data == Decimal.Zero)
                    return false; 

                return true ;
            }
        }

        // Returns the data appended with the percent sign
        public string PercentString { get { if (IsInteger) return Data.ToString("#0") + "%"; else return Data.ToString("#0.00") + " %"; } }

        // Returns the source SQL variable name if set, otherwise the value formatted for SQL.  (System.string)
        public string SqlText
        {
            get
            {
                // A source SQL variable name takes precedence over the value. The value is
                // formatted with en-US culture so the decimal separator is always '.', whatever
                // the thread culture.
                if (SourceSQLVarName != null)
                    return SourceSQLVarName;
                else
                    return Data.ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

            }
        }

        // Returns the actual value of the data as text equiv.
        public string Text { get { if (DecimalPositions == 2) return Data.ToString("###,###,###.99"); else return Data.ToString(); } }
        #endregion public PROPERTIES

        #region public METHODS

        /// <summary>
        /// Assigns the value of an instance of type decimal.
        /// </summary>
        public void Assign(decimal decValue) { Property_Data_Set(decValue); }

        /// <summary>
        /// Assigns from xml element. Assumes that the element is not required.
        /// </summary>
        public void AssignFromElement(ExtCore_XmlElement xmlelementParent)
        { AssignFromElement(xmlelementParent, false); }

        /// <summary>
        /// Assigns from xml element.
        /// </summary>
        public void AssignFromElement(ExtCore_XmlElement xmlelementParent, bool flgRequired)
        {
            ExtCore_XmlElement xmlelement;
            bool flgBadDecimal = false;
            decimal decTemp;

            xmlelement = xmlelementParent.GetElement(Name);

            // A missing element is ignored unless flgRequired is set, so the current value and the
            // Modified flag are left untouched.
            if (xmlelement == null)
            {
                if (flgRequired == true)
                    throw new ExtCore_Exception("missing xml element \"" + Name + "\"");
                return;
            }

            // The parse reports failure through flgBadDecimal, which is checked on the next line
            // before anything is assigned.
            decTemp = ExtCore_Decimal.Parse(context, xmlelement.InnerText, out flgBadDecimal);

            if (flgBadDecimal == true)
                throw new ExtCore_Exception("parse error on xml element \"" + Name + " ref=" + DisplayName + "\" - value \"" + xmlelement.InnerText + "\"");

            // Assigns only on a change, so reading an unchanged value does not mark the column for
            // saving.
            AssignIfDifferent(decTemp);
        }

        /// <summary>
        /// Assigns the value to the member if it is different. The value is passed in as a string containing digits representing the decimal value.  
        /// The method automatically parses the value from the string before assigning it.
        /// </summary>
        public void AssignIfDifferent(string strValue)
        {
            decimal decTemp;
            bool flgBadDecimal;

            decTemp = ExtCore_Decimal.Parse(context, strValue, out flgBadDecimal);

            if (flgBadDecimal == true)
                throw new ExtCore_Exception("Bad data.  Source data = \"" + strValue + "\"");

            // Comparing first avoids setting Modified when the value is equal. The comparison is
            // made against the unrounded input, so a value that differs only past DecimalPositions
            // still triggers a write, which then rounds it.
            if (decTemp != Data)
                Data = decTemp;
        }

        /// <summary>
        /// Assigns the value only if it is different than the value of the member. 
        /// </summary>
        public void AssignIfDifferent(decimal decValue)
        { if (decValue != Data) Data = decValue; }

        public void AssignIfDifferent(ExtCore_DescDecimal descdec) { AssignIfDifferent(descdec.Data); }

        /// <summary>
        /// Assigns the value only if it is different than the method, and auto 
        /// sets the update flag if an assignment does take place.
        /// </summary>
        public void AssignIfDifferent(decimal decValue, ref bool flgUpdate)
        {
            if (decValue != Data)
            {
                Data = decValue;
                // Only ever sets flgUpdate to true, so the caller can accumulate changes across
                // several columns.
                flgUpdate = true;
            }
        }

        public void AssignIfDifferent(ExtCore_DescDecimal descdec, ref bool flgUpdate) { AssignIfDifferent(descdec.Data, ref flgUpdate); }

        /// <summary>
        /// Assigns the value.  does not set the modified flag. 
        /// </summary>
        public void AssignWithoutModify(decimal decValue) { Data_Actual = decValue; }

        public void CopyData(ExtCore_DescDecimal descSource, DataRow datarow)
        {
            VerifyColumnsMatch(descSource);
            Data = descSource.GetData(datarow);
        }

        /// <summary>
        /// Called by a metric to get a 'calculated' value for the descriptor through the
        /// calculation delegate.
        /// </summary>
        public decimal GetCalcData(int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter)
        {
            if (CalcDelegate == null)
                throw new ExtCore_Exception("calculation delegate not defined for column " + DebugName);

            // Forwards with no transaction date. The delegate null check here duplicates the one
            // in the overload.
            return GetCalcData((ExtCore_DescDateTime)null, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter);
        }

        public decimal GetCalcData(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter)
        {
            if (CalcDelegate == null)
                throw new ExtCore_Exception("calculation delegate not defined for column " + DebugName);

            return CalcDelegate(descdatetimeTransaction, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter);
        }

		/// <summary>
		/// Copies the decimal scale and precision onto the clone made by the base class.
		/// </summary>
		public override ExtCore_DescObj GetClone()
        {
            ExtCore_DescDecimal clone = (ExtCore_DescDecimal) base.GetClone();

			clone.DecimalPositions = DecimalPositions;
            clone.Precision = Precision;

			return clone;
        }

        /// <summary>
        /// Gets the data from the passed ADO datarow.  The member must be selected prior to attempting to access the data.
        /// </summary>
        public decimal GetData(DataRow datarow)
        {
            VerifySelected();
            // The cast throws if the cell holds DBNull or a non-decimal value.
            return (decimal) datarow[DataTableCol];
        }

        /// <summary>
		/// Gets the actual data as an object.  Used to work with callbacks, etc.
		/// </summary>
		public override object GetDataObj()
		{
			return Data; 
		}

        public override int GetDataTypeAsInteger()
        { 
            return 4;
        }

        public decimal GetGenericData(ExtCore_DataRecord datarecord)
        {
            // Passing a null record asks the data list for its current record, as the Data getter
            // does.
            return RootTable.dataprovider.datalist.GetGenericData_Decimal(datarecord, this);
        }

        public override ExtCore_DescObj GetInstance()
        {
            ExtCore_DescDecimal descdecimalInstance = new ExtCore_DescDecimal(context);
            return descdecimalInstance;
        }

        public override bool IsDataValid(string strData)
        {
            bool flgInvalid;

            // Only the parse flag is used; the parsed value is discarded.
            ExtCore_Decimal.Parse(context, strData, out flgInvalid);

            if (flgInvalid == true)
                return false;

            return true;
        }
        #region Property Methods

        /// <summary>
        /// Rounds the value to DecimalPositions before storing it. A value of 12.34567 with
        /// DecimalPositions 2 leaves a remainder against 0.01, so it is stored as 12.35 (banker's
        /// rounding, so 2.345 becomes 2.34). DecimalPositions outside 0 to 8 throws before anything
        /// is stored.
        /// </summary>
        public void Property_Data_Set(decimal decValue)
        {
            decimal decTemp = new decimal();
            // Always true here, so an over-precise value is rounded and the exception branch below
            // is never taken.
            bool flgFixOK = true;

            switch (DecimalPositions)
            {
                case 0:
                    decTemp = 1;
                    break;

                case 1:
                    // Builds 10 to the power of minus DecimalPositions from lo=1 and scale=1, that
                    // is 0.1; each later case raises the scale by one.
                    decTemp = new Decimal(1, 0, 0, false, 1);
                    break;

                case 2:
                    decTemp = new Decimal(1, 0, 0, false, 2);
                    break;

                case 3:
                    decTemp = new Decimal(1, 0, 0, false, 3);
                    break;

                case 4:
                    decTemp = new Decimal(1, 0, 0, false, 4);
                    break;

                case 5:
                    decTemp = new Decimal(1, 0, 0, false, 5);
                    break;

                case 6:
                    decTemp = new Decimal(1, 0, 0, false, 6);
                    break;

                case 7:
                    decTemp = new Decimal(1, 0, 0, false, 7);
                    break;

                case 8:
                    decTemp = new Decimal(1, 0, 0, false, 8);
                    break;

                default:
                    throw new ExtCore_Exception("Invalid DecimalPosition value in descriptor.");
            }

            // this test checks to see if there are more than the allowed number of decimal positions in the value assigned, by checking the
            // remainder after dividing with the size factor determined above.

            if (Decimal.Remainder(decValue, decTemp) != Decimal.Zero)
            {
                if (flgFixOK == true)
                {
                    // if the incoming value doesn't meet the scale requirements of the data member (DecimalPositions member) 
                    // it is rounded to match the scale. only done if specified that it is ok to fix the value.

                    decValue = Decimal.Round(decValue, DecimalPositions);
                }
                else
                {
                    throw new ExtCore_Exception("Descriptor \"" + Name + "\" - too many decimal positions in value.  Maximum allowed = " 
                                + DecimalPositions.ToString() + ", value = " + decValue.ToString());
                }
            }

            // the new value is the assigned rounded per the properties set out.  the value is assigned to the internal data member.

            if (OwnerTable == null)
            {
                // With no owner table the value is kept locally and the method returns early, so
                // Modified stays unchanged and MarkForInsertion is not called for standalone
                // descriptors.
                Data_Actual = decValue;
                NullValue_Actual = false;
                return;
            }
            else
            {
                if (OwnerTable.CacheDataInDescriptors)
                    Data_Actual = decValue;
                else
                    SetGenericData((ExtCore_DataRecord)null, decValue);

                NullValue_Actual = false;
            }
            // Only reached when an owner table exists; flags the column for saving and for
            // insertion.
            Modified = true;
            MarkForInsertion();
        }
        #endregion Property Methods

        // Serializes the XML for the current descriptor. Provides start and end tags with the 
        // descriptor name, and writes out the value in string form.
        public override void SerializeXML(ExtCore_XmlTextWriter xmltextwriter)
        {
            if (ApiAs == null)
            {
                xmltextwriter.WriteStartElement(Name);

                if (RootTable.Serialization_IncludeDisplayReferences)
                    xmltextwriter.WriteAttributeString("ref", DisplayName);
            }
            else
            {
                xmltextwriter.WriteStartElement(ApiAs);
            }

            // Written with DecimalPositions places and no thousands separators, so the text can be
            // parsed back by AssignFromElement.
            xmltextwriter.WriteString(ExtCore_Decimal.GetFormatted_NoCommas(context, Data, DecimalPositions));
            xmltextwriter.WriteEndElement();
        }

        public override void SerializeXML(ExtCore_XmlTextWriter xmltextwriter, int intIndex)
        {
            // Zero is omitted from the attribute form, so a reader has to treat a missing
            // attribute as 0.
            if (Data == Decimal.Zero)                       // if zero, we don't write anything
                return;

            xmltextwriter.WriteAttributeString(GetTransportColName(context, intIndex), ExtCore_Decimal.GetFormatted_NoCommas(context, Data, DecimalPositions));
        }

        public void SetData(DataRow datarow, decimal decValue)
        {
            VerifySelected();
            datarow[DataTableCol] = decValue;
        }

		/// <summary>
		/// Sets the actual data as an object.  Used to work with callbacks, etc.
		/// </summary>
		public override void SetDataObj(object objValue)
		{
			Data = (decimal) objValue;
		}

        // Method to set the entity name for the named query. (ExtCore_DescDecimal)
        public ExtCore_DescDecimal SetEntityName(string strName)
        {
            EntityName = strName;
            return this;
        }

        public void SetGenericData(ExtCore_DataRecord datarecord, decimal decValue, bool flgNull)
        {
            RootTable.dataprovider.datalist.SetGenericData_Decimal(datarecord, this, decValue, flgNull);
        }

        public void SetGenericData(ExtCore_DataRecord datarecord, decimal decValue)
        {
            SetGenericData(datarecord, decValue , false);
        }

		public override void XmrAssign(ExtCore_DescObj descobjSource)
		{
			if ((descobjSource is ExtCore_DescDecimal) == false)
				throw new ExtCore_Exception(" - incorrect data type");

			ExtCore_DescDecimal descdecSource = (ExtCore_DescDecimal) descobjSource;

			Data = descdecSource.Data;
		}

		public override ExtCore_Mobi_DataObj XmrCreateDataObject()
		{
			ExtCore_Mobi_DataDecimal dataobj = new ExtCore_Mobi_DataDecimal(context);
			dataobj.Data = 0M;
			return dataobj;
		}

		public override void XmrInitialize()
		{
			// Goes through the Data setter, so it also sets Modified and marks the column for
			// insertion when there is an owner table.
			Data  = 0M;
			base.XmrInitialize();
		}
        #endregion public METHODS
    }
}
