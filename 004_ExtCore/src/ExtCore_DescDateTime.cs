/*
 * Holds one date/time column value for a table row, either cached in its own fields or read from
 * and written to the root table's data list when the owning table does not cache data in
 * descriptors. Every write through Data is clamped to the range datetimeMin to datetimeMax and,
 * unless LargeDateTime is set, cut back to the start of its day. The Assign, AssignIfDifferent and
 * ParseDate methods turn objects, other descriptors, XML text and strings into values, and the
 * SerializeXML and SqlText members turn the value back into XML or SQL literals. A null state is
 * tracked apart from the date, so callers must check NullValue before trusting Data.
 */
using System;
using System.Data;
using System.Globalization;

namespace ExtCore
{
	public class ExtCore_DescDateTime : ExtCore_DescObj
	{
		private const string SourceFilePath = "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_DescDateTime.CS";

		/// <summary>
		/// Used only by GetCalcData, which throws if this is left unset.
		/// </summary>
		public ExtCore_Delegate_MetricCalc_ReturnDateTime CalcDelegate;
		/// <summary>
		/// When false, stored values keep only the date part and SqlText emits the compact yyyyMMdd
		/// form; when true, the time of day is kept.
		/// </summary>
		public bool LargeDateTime;
		public bool IsUtc;
		public string DefaultValue;

		/// <summary>
		/// Upper bound applied by the Data setter; a later value, DateTime.MaxValue included, is
		/// stored as this date.
		/// </summary>
		public static readonly DateTime datetimeMax = new DateTime(2075, 12, 31);
		public static readonly DateTime datetimeMin = new DateTime(1900, 1, 1);

		/// <summary>
		/// Backing field for Data. Writing it directly, as AssignWithoutModify and Initialize do,
		/// skips clamping, truncation and the Modified flag.
		/// </summary>
		public DateTime Data_Actual;
		public DateTime Original;

		#region Public Properties

		public new ExtCore_Context context { get { return base.context; } }

		/// <summary>
		/// With no owner table, or an owner that caches in descriptors, the flag lives in
		/// NullValue_Actual; otherwise it is read from the data list through GetGenericNullValue.
		/// </summary>
		public bool NullValue
		{
			get
			{
				VerifySelected();
				if (OwnerTable == null)
				{
					return NullValue_Actual;
				}
				if (OwnerTable.CacheDataInDescriptors)
				{
					return NullValue_Actual;
				}
				
				return GetGenericNullValue(null);
			}
			// Setting is only supported for standalone or caching descriptors; a non-caching owner
			// table raises an exception instead.
			set
				{
					VerifySelected();
					if (OwnerTable != null)
					{
						if (!OwnerTable.CacheDataInDescriptors)
						{
							throw new ExtCore_Exception("code not in place for setting NullValue on mobile this way", SourceFilePath, "NullValue", 41);
						}
					}
					NullValue_Actual = value;
					Modified = true;
				}
		}

		/// <summary>
		/// Reads follow the same source choice as NullValue: the cached field or the data list.
		/// </summary>
		public DateTime Data
		{
			get
			{
				VerifySelected();
				if (OwnerTable == null)
				{
					return Data_Actual;
				}
				if (OwnerTable.CacheDataInDescriptors)
				{
					return Data_Actual;
				}
				else
				{
					return GetGenericData(null as ExtCore_DataRecord);
				}
			}
			#region set
			set
			{
				VerifySelected();
				// A descriptor with no owner table stores the value as given: no clamping, no
				// truncation, and Modified stays unchanged.
				if (OwnerTable == null)
				{
					Data_Actual = value;
					NullValue_Actual = false;
					return;
				}
				if (OwnerTable.CacheDataInDescriptors)
				{
					// Clamp example: a year-1850 value becomes datetimeMin, and DateTime.MaxValue
					// becomes datetimeMax.
					if (value < datetimeMin)
					{
						Data_Actual = datetimeMin;
					}
					else
					{
						if (value > datetimeMax)
						{
							Data_Actual = datetimeMax;
						}
						else
						{
							Data_Actual = value;
						}
					}
					if (!LargeDateTime)
					{
						Data_Actual = ExtCore_DateTime.GetDateAtStart(context, Data_Actual);
					}
				}
				else
				{
					if (value < datetimeMin)
					{
						Data_Actual = datetimeMin;
					}
					else
					{
						if (value > datetimeMax)
						{
							Data_Actual = datetimeMax;
						}
						else
						{
							Data_Actual = value;
						}
					}
					if (!LargeDateTime)
					{
						Data_Actual = ExtCore_DateTime.GetDateAtStart(context, Data_Actual);
					}
					// The non-caching path also pushes the clamped, truncated value into the data
					// list so later reads through the getter see it.
					SetGenericData(null as ExtCore_DataRecord, Data_Actual);
				}
				NullValue_Actual = false;
				Modified = true;
				// Any accepted write clears the null flag, so a caller that wants null afterwards
				// must set it after Data, as CopyData does.
				MarkForInsertion();
			}
			#endregion
		}

		public string SqlText
		{
			get
			{
				// A SQL variable or expression such as the one set by AssignServerDate takes
				// priority over the stored date.
				if (SourceSQLVarName != null)
				{
					return SourceSQLVarName;
				}
				if (NullValue_Actual)
				{
					return "NULL";
				}
				// Date-only columns give a literal like '20240315'; large ones give '2024-03-15
				// 14:05:00' in a fixed, culture-neutral layout.
				if (LargeDateTime) return ("'" + Data.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                else return ("'" + Data.ToString("yyyyMMdd") + "'");
            }
		}

		/// <summary>
		/// Shows the date in the context's culture-sensitive format, or the word NULL when no value
		/// is set.
		/// </summary>
		public string Text { get { if (NullValue_Actual) return ("NULL"); return ExtCore_DateTime.ToString_CultureSensitive(context, Data); } }

        public string Text_WithTime { get { if (NullValue_Actual) return ("NULL"); return Data.ToString(); } }

        #endregion

        #region Default Parse and Conversion Properties

        public string DefaultDisplayFormat = "d"; // short date pattern

		/// <summary>
		/// This exact format also switches ParseDate into its slash-splitting and padding fallback.
		/// </summary>
		public string DefaultParseFormat = "MMddyyyy";

		public string DefaultSerializationFormat = "yyyy-MM-dd HH:mm:ss";

		#endregion

		#region Constructors

		/// <summary>
		/// Every constructor starts the descriptor as null, unmodified and not selected.
		/// </summary>
		public ExtCore_DescDateTime(ExtCore_Context context) : base(context)
		{
			this.NullValue_Actual = true;
			this.ColumnId = 0;
			SetName(null);
			Modified = false;
			NullAllowed = true;
			Selected = false;
			SelectedAsResultOfDependency = false;
		}

		public ExtCore_DescDateTime(ExtCore_Context context, string strName) : base(context)
		{
			this.NullValue_Actual = true;
			this.ColumnId = 0;
			SetName(strName);
			Modified = false;
			NullAllowed = true;
			Selected = false;
			SelectedAsResultOfDependency = false;
		}

		public ExtCore_DescDateTime(ExtCore_Context context, string strName, string strDisplayName) : base(context)
		{
			this.NullValue_Actual = true;
			this.ColumnId = 0;
			SetName(strName, strDisplayName);
			Modified = false;
			NullAllowed = true;
			Selected = false;
			SelectedAsResultOfDependency = false;
		}

		/// <summary>
		/// ColumnId is set before the name so IsNameCorrectForId can check the pair; a mismatch
		/// throws before the rest of the setup runs.
		/// </summary>
		public ExtCore_DescDateTime(ExtCore_Context context, int intId, string strName) : base(context)
		{
			this.ColumnId = intId;
			this.NullValue_Actual = true;
			SetName(strName);
			if (!IsNameCorrectForId())
			{
				throw new ExtCore_Exception("column name \"" + this.Name + "\" doesn't match with id " + intId.ToString(), SourceFilePath, ".ctor", 204);
			}
			Modified = false;
			NullAllowed = true;
			Selected = false;
			SelectedAsResultOfDependency = false;
		}

		public ExtCore_DescDateTime(ExtCore_Context context, int intId, string strName, string strDisplayName) : base(context)
		{
			this.ColumnId = intId;
			this.NullValue_Actual = true;
			SetName(strName, strDisplayName);
			if (!IsNameCorrectForId())
			{
				throw new ExtCore_Exception("column name \"" + this.Name + "\" doesn't match with id " + intId.ToString(), SourceFilePath, ".ctor", 217);
			}
			Modified = false;
			NullAllowed = true;
			Selected = false;
			SelectedAsResultOfDependency = false;
		}

		#endregion

		#region Assign and Parse Methods

		public void Assign(ExtCore_DescDateTime descdatetimeSource)
		{
			Data = descdatetimeSource.Data;
			// Order matters: the Data setter clears the null flag, so the source's null state is
			// copied afterwards to restore it.
			NullValue = descdatetimeSource.NullValue;
		}

		public void Assign(object objSource)
		{
			if ((objSource == null) || (objSource == DBNull.Value))
			{
				SetNull();
			}
			else
			{
				// Any non-null, non-DBNull object must be a DateTime; other types make this cast
				// throw.
				DateTime dt = (DateTime)objSource;
				Data = dt;	
			}
		}

		/// <summary>
		/// An absent element throws only when flgRequired is true and is otherwise ignored; a
		/// present element must parse with strFormat or an exception names the element and its
		/// text.
		/// </summary>
		public void AssignFromElement(ExtCore_XmlElement xmlelementParent, string strFormat, bool flgRequired)
		{
			ExtCore_XmlElement xmlelementRef = xmlelementParent.GetElement(this.Name);
			if (xmlelementRef == null)
			{
				if (flgRequired)
				{
					throw new ExtCore_Exception("missing xml element \"" + this.Name + "\"", SourceFilePath, "AssignFromElement", 261);
				}
				return;
			}

			bool flgConvertError;
			var datetime = ExtCore_DateTime.ParseExact(this.context, xmlelementRef.InnerText, strFormat, out flgConvertError);
			if (flgConvertError)
			{
				throw new ExtCore_Exception("parse error on xml element \"" + Name + " ref=" + DisplayName + "\" - value \"" + xmlelementRef.InnerText + "\"", SourceFilePath, "AssignFromElement", 271);
			}
			
			AssignIfDifferent(datetime);
		}

		public void AssignIfDifferent(string strDate)
		{
			strDate.ToCharArray();
			var strWork = strDate;
			ExtCore_DescDateTime datetimeSource;
			// ImportFormat, when set, replaces DefaultParseFormat as the format handed to
			// ParseDate.
			if (String.IsNullOrEmpty(ImportFormat))
			{
				datetimeSource = ParseDate(strWork);
			}
			else
			{
				datetimeSource = ParseDate(strWork, ImportFormat);
			}
			bool flgUpdated = false;
			AssignIfDifferent(datetimeSource, ref flgUpdated);
		}

		public void AssignIfDifferent(DateTime datetimeSource)
		{
			bool flgUpdated = false;
			AssignIfDifferent(datetimeSource, ref flgUpdated);
		}

		/// <summary>
		/// Here flgChecked false means the value should become null; the null is only written when
		/// the column is not already null.
		/// </summary>
		public void AssignIfDifferent(DateTime datetimeSource, bool flgChecked)
		{
			if (flgChecked)
			{
				AssignIfDifferent(datetimeSource);
			}
			else
			{
				if (!NullValue)
				{
					SetNull();
				}
			}
		}

		public void AssignIfDifferent(ExtCore_DescDateTime descdatetime)
		{
			bool flgUpdated = false;
			AssignIfDifferent(descdatetime, ref flgUpdated);
		}

		/// <summary>
		/// flgUpdated is only ever set to true, never reset, so one flag can collect changes across
		/// several calls.
		/// </summary>
		public void AssignIfDifferent(DateTime datetimeSource, ref bool flgUpdated)
		{
			if (NullValue_Actual)
			{
				Data = datetimeSource;
				flgUpdated = true;
			}
            else if (Data != datetimeSource)
            {
                Data = datetimeSource;
                flgUpdated = true;
            }
        }
		
		/// <summary>
		/// null and DBNull both map to null and count as a change only when the column held a
		/// value.
		/// </summary>
		public void AssignIfDifferent(object objSource, ref bool flgUpdated)
		{
			if ((objSource == null) || (objSource == DBNull.Value))
			{
				if (!NullValue_Actual)
				{
					SetNull();
					flgUpdated = true;
				}
			}
			else
			{
				var datetime = (DateTime)objSource;
				if (NullValue_Actual)
				{
					Data = datetime;
					flgUpdated = true;
				}
				else if (Data != datetime)
                {
                    Data = datetime;
                    flgUpdated = true;
                }
            }
        }

		/// <summary>
		/// A null source descriptor and a descriptor whose value is null are handled the same way.
		/// </summary>
		public void AssignIfDifferent(ExtCore_DescDateTime descdatetime, ref bool flgUpdated)
		{
			if (descdatetime == null)
			{
				if (!NullValue_Actual)
				{
					SetNull();
					flgUpdated = true;
				}
			}
			else if (descdatetime.NullValue_Actual)
			{
				if (!NullValue_Actual)
				{
					SetNull();
					flgUpdated = true;
				}
			}
			else
			{
				if (NullValue_Actual)
				{
					Data = descdatetime.Data;
					flgUpdated = true;
				}
                else if (Data != descdatetime.Data)
                {
                    Data = descdatetime.Data;
                    flgUpdated = true;
                }
            }
        }

		/// <summary>
		/// Marks the column non-null and modified but leaves Data untouched; SqlText will then emit
		/// GETDATE () so the database supplies the time.
		/// </summary>
		public void AssignServerDate()
		{
			SourceSQLVarName = "GETDATE ()";
			NullValue_Actual = false;
			Modified = true;
		}

		public void AssignWithoutModify(DateTime dateValue)
		{
			Data_Actual = dateValue;
		}

		#endregion
		
		#region Data Methods

		/// <summary>
		/// Columns are checked for a match first; a DBNull cell yields a null value after the Data
		/// write.
		/// </summary>
		public void CopyData(ExtCore_DescDateTime descSource, DataRow datarow)
		{
			VerifyColumnsMatch(descSource);

			bool flgNull;
			Data = descSource.GetData(datarow, out flgNull);
			NullValue = flgNull;
		}

		public DateTime GetCalcData(int intPeriodType, int intYear, int intMonth, int intQuarter)
		{
			if (CalcDelegate == null)
			{
				throw new ExtCore_Exception("calculation delegate not defined for column " + DebugName, SourceFilePath, "GetCalcData", 458);
			}
			return GetCalcData(null, intPeriodType, intYear, intMonth, intQuarter);
		}

		public DateTime GetCalcData(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, int intYear, int intMonth, int intQuarter)
		{
			if (CalcDelegate == null)
			{
				throw new ExtCore_Exception("calculation delegate not defined for column " + DebugName, SourceFilePath, "GetCalcData", 466);
			}
			return CalcDelegate(descdatetimeTransaction, intPeriodType, intYear, intMonth, intQuarter);
		}

        public override ExtCore_DescObj GetClone()
        {
            return (ExtCore_DescDateTime)base.GetClone();
        }

        /// <summary>
        /// Does not handle DBNull; use the overloads below for nullable cells.
        /// </summary>
        public DateTime GetData(DataRow datarow)
		{
			VerifySelected();

			return (DateTime)datarow[DataTableCol];
		}

		/// <summary>
		/// When the cell is DBNull the returned date has no meaning; callers must read flgNull.
		/// </summary>
		public DateTime GetData(DataRow datarow, out bool flgNull)
		{
			DateTime dtResult;
			if (datarow[DataTableCol] == DBNull.Value)
			{
				flgNull = true;
				dtResult = DateTime.Now;
			}
			else
			{
				flgNull = false;
				dtResult = (DateTime)datarow[DataTableCol];
			}
			return dtResult;
		}

		/// <summary>
		/// Maps DBNull to a null Nullable&lt;DateTime&gt; so callers need no separate flag.
		/// </summary>
		public Nullable<DateTime> GetDataNullable(DataRow datarow)
		{
			if (datarow[DataTableCol] == DBNull.Value)
			{
				return null;
			}
			else
			{
				return (DateTime)datarow[DataTableCol];
			}
		}

		public override object GetDataObj()
		{
			return Data;
		}

		public override int GetDataTypeAsInteger()
		{
			return 3;
		}

		public DateTime GetGenericData(ExtCore_DataRecord datarecord)
		{
			return RootTable.dataprovider.datalist.GetGenericData_DateTime (datarecord, this);
		}

		public DateTime GetGenericData(ExtCore_DataRecord datarecord, out bool flgNull)
		{
			return RootTable.dataprovider.datalist.GetGenericData_DateTime (datarecord, this, out flgNull);
		}

		/// <summary>
		/// Calls the same data-list reader as GetGenericData, drops the date and returns only its
		/// null flag.
		/// </summary>
		public bool GetGenericNullValue(ExtCore_DataRecord datarecord)
		{
			bool flgResult;
			RootTable.dataprovider.datalist.GetGenericData_DateTime (datarecord, this, out flgResult);
			return flgResult;
		}

		public override ExtCore_DescObj GetInstance()
		{
			ExtCore_DescDateTime xcdatetimeInstance = new ExtCore_DescDateTime(context);
			return xcdatetimeInstance;
		}

		/// <summary>
		/// Sets the backing fields directly, so no clamping happens; Original records the starting
		/// value for later comparison.
		/// </summary>
		public void Initialize()
		{
			Data_Actual = DateTime.MaxValue;
			if (!LargeDateTime)
			{
				Data_Actual = ExtCore_DateTime.GetDateAtStart(context, Data_Actual);
			}
			NullValue_Actual = true;
			Original = Data_Actual;
		}
		
		/// <summary>
		/// Only the error flag from the context parser is used; the parsed value is thrown away.
		/// </summary>
		public override bool IsDataValid(string strData)
		{
			bool flgError;
            ExtCore_DateTime.Parse(context, strData, out flgError);
            if (flgError)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// First tries DateTime.Parse with the current culture, then falls back to an exact en-US
		/// parse with strFormat; any failure returns a null descriptor rather than throwing, except
		/// for malformed slash dates in MMddyyyy mode.
		/// </summary>
		public static ExtCore_DescDateTime ParseDate(ExtCore_Context context, string strWork, string strFormat)
		{
			strWork = strWork.Trim();
            // Lower-casing makes "NULL" and "Null" match the null check below.
            strWork = strWork.ToLower();

            CultureInfo provider = new CultureInfo("en-US");
            var result = new ExtCore_DescDateTime(context, "ParseDate");
			if (strWork == "" || strWork == "null")
			{
				result.NullValue = true;
				return result;
			}

			DateTime datetime;
			try
			{
                datetime = DateTime.Parse(strWork);
                result.Data = datetime;
			}
			catch (Exception)
			{
                result.NullValue = true;
			}
			// A successful first parse has cleared the null flag through the Data setter, so the
			// value is returned at once.
			if (!result.NullValue)
			{
				return result;
			}
			if (strFormat == "MMddyyyy")
			{
				if (strWork.IndexOf("/") > -1)
				{
					// Slash example: "5/7/2021" splits to "5","7","2021", is padded to "05","07"
					// and rebuilt as "05072021" for the exact parse.
					string[] strParts = strWork.Split(new Char [] {'/'});
					if (strParts.Length != 3)
					{
						throw new ExtCore_Exception(" not 3 parts to date time string", SourceFilePath, "ParseDate", 628);
					}
					string strMonth = strParts[0];
					string strDay = strParts[1];
					string strYear = strParts[2];
					if (strMonth.Length != 2)
					{
						if ((strMonth.Length < 1) || (strMonth.Length > 2))
						{
							throw new ExtCore_Exception(" month part of date time string is zero or greater than 2", SourceFilePath, "ParseDate", 637);
						}

						strMonth = "0" + strMonth;
					}
					if (strDay.Length != 2)
					{
						if ((strDay.Length < 1) || (strDay.Length > 2))
						{
							throw new ExtCore_Exception(" day part of date time string is zero or greater than 2", SourceFilePath, "ParseDate", 645);
						}

						strDay = "0" + strDay;
					}
					if (strYear.Length != 4)
					{
						if (strYear.Length > 4)
						{
							strYear = strYear.Substring (0, 4);
						}
						else if (strYear.Length == 2) {
							if (ExtCore_String.IsNumeric(context, strYear))
							{
								string strCurrentYear = DateTime.Now.ToString("yyyy");
								strCurrentYear = strCurrentYear.Substring(2,2);
								if (Convert.ToInt32 (strYear) > Convert.ToInt32 (strCurrentYear))
								{
									strYear = "19" + strYear;
								}
								else
								{
									strYear = "20" + strYear;
								}
							}
						}
						else
						{
							throw new ExtCore_Exception(" year part of date time string is invalid length", SourceFilePath, "ParseDate", 669);
						}
					}

					strFormat = "MMddyyyy";
					strWork = strMonth + strDay + strYear;
				}
				// Restores a dropped leading zero for single-digit months, so "5072021" becomes
				// "05072021".
				if (strWork.Length == 7)
				{
					strWork = "0" + strWork;
				}
			}
			try
			{
                datetime = DateTime.ParseExact(strWork, strFormat, provider.DateTimeFormat);
                result.Data = datetime;
			}
			catch(Exception)
			{
				result.NullValue = true;
			}
			return result;
		}

        public ExtCore_DescDateTime ParseDate(string strDate)
        {
            return (ParseDate(context, strDate, this.DefaultParseFormat));
        }

        public ExtCore_DescDateTime ParseDate(string strDate, string strFormat)
        {
            return (ParseDate(context, strDate, strFormat));
        }

		public override void SerializeXML(ExtCore_XmlTextWriter xmltextwriter)
		{
			// ApiAs, when set, replaces the column name as element name, and the ref attribute is
			// written only in the Name case.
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
			// Null values are written as the literal text null inside the element.
			if (NullValue)
			{
				xmltextwriter.WriteString("null");
			}
			else
			{
				if (LargeDateTime)
				{
					xmltextwriter.WriteString(Data.ToString(this.DefaultSerializationFormat));
				}
				else
				{
					xmltextwriter.WriteString(Data.ToString(this.DefaultSerializationFormat));
				}
			}
			xmltextwriter.WriteEndElement();
		}

		/// <summary>
		/// Writes one attribute named by the transport column index; a null value writes nothing at
		/// all.
		/// </summary>
		public override void SerializeXML(ExtCore_XmlTextWriter xmltextwriter, int intIndex)
		{
			if (NullValue)
			{
				return;
			}
			if (LargeDateTime)
			{
				xmltextwriter.WriteAttributeString(GetTransportColName(context, intIndex), Data.ToString(this.DefaultSerializationFormat));
			}
			else
			{
				xmltextwriter.WriteAttributeString(GetTransportColName(context, intIndex), Data.ToString(this.DefaultSerializationFormat));
			}
		}

		public override void SetDataObj(object objValue)
		{
			Data = (DateTime)objValue;
		}

		/// <summary>
		/// Returns this so the call can be chained onto construction.
		/// </summary>
		public ExtCore_DescDateTime SetEntityName(string strName)
		{
			EntityName = strName;
			return this;
		}

		/// <summary>
		/// The other two SetGenericData overloads funnel into this one, which writes the date and
		/// null flag into the data list.
		/// </summary>
		public void SetGenericData(ExtCore_DataRecord datarecord, DateTime datetime, bool flgNull)
		{
			RootTable.dataprovider.datalist.SetGenericData_DateTime (datarecord, this, datetime, flgNull);
		}
		
		public void SetGenericData(ExtCore_DataRecord datarecord, DateTime datetime)
		{
			SetGenericData (datarecord, datetime, false);
		}
		
		public void SetGenericData(ExtCore_DataRecord datarecord, ExtCore_DescDateTime descdatetime)
		{
			SetGenericData (datarecord, descdatetime.Data, descdatetime.NullValue);
		}

		/// <summary>
		/// The Data write first clamps DateTime.MaxValue to datetimeMax and marks the column
		/// modified; only then is the null flag set, since that write cleared it.
		/// </summary>
		public void SetNull()
		{
			Data = DateTime.MaxValue;
			NullValue_Actual = true;
		}

		/// <summary>
		/// Only the date is copied; because the Data setter clears the null flag, a null source
		/// leaves this column non-null.
		/// </summary>
		public override void XmrAssign(ExtCore_DescObj descobjSource)
		{
			if (!(descobjSource is ExtCore_DescDateTime))
			{
				throw new ExtCore_Exception (" - incorrect data type", SourceFilePath, "XmrAssign", 803);
			}
			
			var descdatetimeSource = (ExtCore_DescDateTime)descobjSource;
			Data = descdatetimeSource.Data;
		}
		
		/// <summary>
		/// The new mobile data object starts out null.
		/// </summary>
		public override ExtCore_Mobi_DataObj XmrCreateDataObject()
		{
            return new ExtCore_Mobi_DataDateTime(context) { NullValue = true };
        }

        /// <summary>
        /// The null flag is set before the base initialization runs.
        /// </summary>
        public override void XmrInitialize()
        {
            NullValue = true;
            base.XmrInitialize();
        }

        #endregion
    }
}
