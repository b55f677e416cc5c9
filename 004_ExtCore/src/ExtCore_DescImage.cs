using System;
using System.Text;
using System.Data.SqlClient;

namespace ExtCore
{
	/// <summary>
	/// Descriptor class for data members of type "Image".
	/// </summary>
	public class ExtCore_DescImage : ExtCore_DescObj
	{
        new public ExtCore_Context context { get { return base.context; } }

        #region public DATA MEMBERS

		// The Data member holds the actual data contents of the member.  Used when no DB is
		// involved in the ExtCore object that owns this descriptor, otherwise the backend reader
		// reads data from different locations (and we never store in the descriptor).

		public byte[] Data_Actual;

		#endregion 

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor - no arguments required.
		/// </summary>
		public ExtCore_DescImage(ExtCore_Context context) : base(context)
		{
            ColumnId = 0;
            SetName( (string) null);
            Modified = false;
            NullValue_Actual = true;
            Selected = false;
            SelectedAsResultOfDependency = false;
		}

		/// <summary>
		/// Constructor - DB column name is required to be specified.
		/// </summary>
		public ExtCore_DescImage(ExtCore_Context context, string strName) : base(context)
		{
            ColumnId = 0;
			SetName(strName);
			Modified = false;
			NullValue_Actual = true;
			Selected = false;
			SelectedAsResultOfDependency = false;
		}

		/// <summary>
		/// Constructor - DB and Display column names are required to be specified.
		/// </summary>
		public ExtCore_DescImage(ExtCore_Context context, string strName, string strDisplayName) : base(context)
		{
            ColumnId = 0;
			SetName(strName, strDisplayName);
			Modified = false;
			NullValue_Actual = true;
			Selected = false;
			SelectedAsResultOfDependency = false;
		}

		/// <summary>
		/// Constructor - ID and DB column name are required to be specified.  ID will be verified
		/// to make sure it is correct with respect to the name.  All columns in a table must have
		/// different ids.
		/// </summary>
		public ExtCore_DescImage(ExtCore_Context context, int intId, string strName) : base(context)
		{
			ColumnId = intId;
			SetName(strName);

			if (!IsNameCorrectForId())
				throw new ExtCore_Exception("column name \"" + Name + "\" doesn't match with id " + intId.ToString());

			Modified = false;
			NullValue_Actual = true;
			Selected = false;
			SelectedAsResultOfDependency = false;
		}

		/// <summary>
		/// Constructor - ID, DB column name, and DISPLAY COLUMN NAME are required to be specified.
		/// ID will be verified to make sure it is correct with respect to the name.  All
		/// columns in a table must have different ids.
		/// </summary>
		public ExtCore_DescImage(ExtCore_Context context, int intId, string strName, string strDisplayName) : base(context)
		{
			ColumnId = intId;
			SetName(strName, strDisplayName);

			if (!IsNameCorrectForId())
				throw new ExtCore_Exception("column name \"" + Name + "\" doesn't match with id " + intId.ToString());

			Modified = false;
			NullValue_Actual = true;
			Selected = false;
			SelectedAsResultOfDependency = false;
		}

		#endregion // констр.
#region public PROPERTIES

		/// <summary>
		/// The Data property gets or sets the actual value being contained in the member.
		/// </summary>
		public byte[] Data
		{
			get
			{
				if (OwnerTable == null)
					return Data_Actual;

				// Unlike the decimal descriptor, a standalone descriptor (no owner table) skips
				// the selection check.
				if (Selected == false)
					throw new ExtCore_Exception("Column \"" + Name + "\" in table \"" + OwnerTable.TableName + "\" has not been selected, and therefore cannot be accessed.");

				if (OwnerTable.CacheDataInDescriptors)
					return Data_Actual;
				else
					return GetGenericData(null);
			}
			set
			{	
				if (OwnerTable == null)
				{
					Data_Actual = value;
					// A null array doubles as the database NULL marker.
					if (Data_Actual == null)
						NullValue_Actual = true;
					else
						NullValue_Actual = false;
					return;
				}
				else
				{
					if (OwnerTable.CacheDataInDescriptors)
					{
						Data_Actual = value;
						if (Data_Actual == null)
							NullValue_Actual = true;
						else
							NullValue_Actual = false;
					}
					else
					{
						// Without caching, the null flag is passed to the data provider along with
						// the bytes.
						if (value == null)
							NullValue_Actual = true;
						else
						{
							NullValue_Actual = false;
						}
						SetGenericData(null, value, NullValue_Actual);
					}
				}
				// Reached only with an owner table, because the standalone branch returns before
				// this point.
				Modified = true;
				MarkForInsertion();
			}
		}

		public string SqlText
		{
			get
			{
                if (SourceSQLVarName != null)
					return SourceSQLVarName;
				else
				{
					// Uses the null flag rather than testing Data. Otherwise the bytes are written
					// as a hex literal, for example {0x0A, 0xFF} becomes 0x0AFF.
					if (NullValue_Actual)
						return "NULL";
					else
					{
						StringBuilder sb = new StringBuilder("0x");
						foreach (byte b in Data)
							sb.Append(b.ToString("X2"));
						return sb.ToString();
					}
				}
            }
		}
#endregion PROPERTIES

		#region public METHODS

        public override ExtCore_DescObj GetClone()
        {
            ExtCore_DescImage descRetObj = (ExtCore_DescImage) base.GetClone();

            return descRetObj;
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
            return 1;
        }

        public byte[] GetGenericData(ExtCore_DataRecord datarecord)
        {
            return RootTable.dataprovider.datalist.GetGenericData_Image(datarecord, this);
        }

        public override ExtCore_DescObj GetInstance()
        {
            ExtCore_DescImage descimageInstance = new ExtCore_DescImage(context);
            return descimageInstance;
        }

		/// <summary>
		/// Serializes the XML for the current descriptor. Provides start and end tags with the 
		/// descriptor name, and writes out the value as base64 text.
        /// </summary>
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


			// A null image still writes an empty element, which differs from the attribute form
			// below.
			if (NullValue_Actual == false)
			{
				string strBase64 = Convert.ToBase64String(Data);
				xmltextwriter.WriteString(strBase64);
			}
			xmltextwriter.WriteEndElement();
		}

        public override void SerializeXML(ExtCore_XmlTextWriter xmltextwriter, int intIndex)
        {
            // A null image writes no attribute at all.
            if (NullValue_Actual == true)                       // if null, we don't write anything
                return;

            string strBase64 = Convert.ToBase64String(Data);
            xmltextwriter.WriteAttributeString(GetTransportColName(context, intIndex), strBase64);
        }

		/// <summary>
		/// Sets the actual data as an object.  Used to work with callbacks, etc.
		/// </summary>
		public override void SetDataObj(object objValue)
		{
			Data = (byte[]) objValue;
		}

		/// <summary>
		/// Method to set the entity name for the named query.
		/// </summary>
		public ExtCore_DescImage SetEntityName(string strName)
		{
			EntityName = strName;
			return this;
		}

		public void SetGenericData(ExtCore_DataRecord datarecord, byte[] bytes, bool flgNull)
		{
			RootTable.dataprovider.datalist.SetGenericData_Image(datarecord, this, bytes, flgNull);
		}

		public void SetGenericData(ExtCore_DataRecord datarecord, byte[] bytes)
		{
			SetGenericData(datarecord, bytes, false);
		}

		public override ExtCore_Mobi_DataObj XmrCreateDataObject()
        {
			ExtCore_Mobi_DataImage newdataobj = new ExtCore_Mobi_DataImage(context);
            newdataobj.Data = null;
			// Resets this descriptor's null flag without touching Data_Actual or Modified.
			NullValue_Actual = true;
			return newdataobj;
        }
		#endregion
	}
}
