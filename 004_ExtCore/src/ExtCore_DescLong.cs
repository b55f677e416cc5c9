using System;

namespace ExtCore
{
	public class ExtCore_DescLong : ExtCore_DescObj
	{

		public ExtCore_Delegate_TranslateLong TranslateLongEvent;


		//members
		// description:	ExtCore_Descriptor for 64bit (long) integers


		// const/data - identity value
		public bool		Identity;


		// data
		public Int64	Data_Actual;		// raw data

		// original value of this record as retrieved from Db
		public Int64	Original;


		// process
		new public ExtCore_Context context
		{
			get
			{
				return ( (ExtCore_Context) base.context);
			}
		}


		// get
		public override bool IsNumeric
		{
			get
			{
				return true;
			}
		}


		// get/set
		public Int64 Data
		{
			get
			{
				//check for fulfillment of validation requirements for data get now
				VerifySelected();


				// if no owner table, return internal data, no checks for invalid retrievals can be made
				if (OwnerTable == null)
				{
					return Data_Actual;
				}

				// if direct data storage is allowed, include call to connection to notify of
				// compensated variables handling
				if (OwnerTable.CacheDataInDescriptors)
				{
					return Data_Actual;
				}

				// else use datalist v2 and get the data
				return GetGenericData(null);
			}
			set
			{
				// if no owner table, set internal data, then return, no checks for invalid retrievals can be made
				if (OwnerTable == null)
				{
					Data_Actual = value;
					NullValue_Actual = false;
					return;
				}

				// if direct data storage is allowed, include call to connection to notify of
				// compensated variables handling
				if (OwnerTable.CacheDataInDescriptors)
				{
					Data_Actual = value;
				}
				else
				{
					// else use datalist v2 and set the data
					SetGenericData(null, value, false);
				}

				// Both storage paths clear the null flag and set Modified; the no-owner path above
				// sets neither Modified nor insertion marking.
				NullValue_Actual = false;
				Modified = true;

				// mark for insert for inserted rows
				MarkForInsertion();
			}
		}


		public string SqlText
		{
			get
			{
				// A bound SQL variable name takes precedence over the value, even when the value
				// is null.
				if (SourceSQLVarName != null)
				{
					return SourceSQLVarName;
				}

				// The "NULL" literal is emitted only when the column allows null; otherwise a null
				// column renders its stored number, 0 after construction.
				if (this.NullAllowed)
				{
					if (this.NullValue_Actual)
					{
						return "NULL";
					}
				}

				// Data runs VerifySelected and may read through the datalist, so rendering SQL
				// text has the same preconditions as a normal read.
				return Data.ToString();
			}
		}

		public Int32	Size = 4;							// actual size if tecnically stored (4 or 8 bytes)

		public  ExtCore_DescLong(ExtCore_Context context) 
			: base(context)
		{
		
			ColumnId = 0;
			SetName(null);
			Data_Actual = 0;
			Original = 0;
			Modified = false;
			// A new descriptor starts as null, unmodified and unselected, with value 0.
			NullValue_Actual = true;
			Selected = false;
			SelectedAsResultOfDependency = false;


		}


				

		public  ExtCore_DescLong(ExtCore_Context context, String strName) 
		: base(context)
		{
		
			// set values
			ColumnId = 0;
			SetName(strName);
			Data_Actual = 0;
			Original = 0;

			Modified = false;
		
			NullValue_Actual = true;

			Selected = false;
			SelectedAsResultOfDependency = false;

		}



		public  ExtCore_DescLong(ExtCore_Context context, String strName, String strDisplayName) 
		: base(context)
		{
		
			// set values
			ColumnId = 0;
			SetName(strName, strDisplayName);
			Data_Actual = 0;
			Original = 0;
		
			Modified = false;
		
			NullValue_Actual = true;
		
			Selected = false;
			SelectedAsResultOfDependency = false;

		}



		public ExtCore_DescLong(ExtCore_Context context, int intId, String strName) 
			: base(context)
		{
		
			// set values
			ColumnId = intId;
			SetName(strName);

			// check that id match with name
			if (IsNameCorrectForId() == false)
			{

				string msg = "";
				msg += "column name \"" + Name + "\" doesn't match with id " + intId.ToString();

				throw new ExtCore_Exception(msg, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_DescLong.CS", ".ctor", 115);
			}

			Data_Actual = 0;
			Original = 0;

			Modified = false;
		
			NullValue_Actual = true;
		
			Selected = false;
			SelectedAsResultOfDependency = false;


		}



		public ExtCore_DescLong(ExtCore_Context context, int intId, String strName, String strDisplayName) 
			: base(context)
		{
		
			// set values
			ColumnId = intId;
			SetName(strName, strDisplayName);

			// check that id match with name
			if (IsNameCorrectForId() == false)
			{

				string msg = "";
				msg += "column name \"" + Name + "\" doesn't match with id " + intId.ToString();

				throw new ExtCore_Exception(msg, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_DescLong.CS", ".ctor", 129);
			}

			Data_Actual = 0;
			Original = 0;

			Modified = false;
		
			NullValue_Actual = true;
		
			Selected = false;
			SelectedAsResultOfDependency = false;


		}


		// data handling
		public void AssignIfDifferent(Int64 longValue)
		{
			// Comparing first avoids the setter, so an equal value leaves Modified and insertion
			// marking untouched; the comparison still reads Data and so still runs VerifySelected.
			if (longValue != Data)
			{
				Data = longValue;
			}
		}


		public void AssignIfDifferent(ExtCore_DescLong desclong)
		{
			AssignIfDifferent(desclong.Data);
		}


		public void AssignIfDifferent(Int64 longValue, ref bool flgUpdate)
		{
			if (longValue != Data)
			{
				Data = longValue;
				// flgUpdate is only ever set to true here, so a caller can share one flag across
				// several assignments and test it once.
				flgUpdate = true;
			}
		}


		public void AssignIfDifferent(ExtCore_DescLong desclong, ref bool flgUpdate)
		{
			AssignIfDifferent(desclong.Data, ref flgUpdate);
		}

		public override ExtCore_DescObj GetClone()
		{
			ExtCore_DescLong desclongClone = (ExtCore_DescLong) base.GetClone();
			// Size is copied after the base clone, so the clone keeps this instance's storage
			// width rather than the default 4.
			desclongClone.Size = this.Size;
			return desclongClone;
		}


		// get/set
		public override Object GetDataObj()
		{
			return (Data);
		}


		public override bool IsDataValid(String strData)
		{
			bool flgError;
			// Only the error flag matters here; the parsed value is discarded.
			ExtCore_Int64.Parse(context, strData, out flgError);

			if (flgError == true)
			{
				return false;
			}
			else
			{
				return true;
			}
		}


		public override void SetDataObj(Object objValue)
		{
			// The cast unboxes, so objValue must be a boxed Int64; a boxed Int32 or null throws
			// instead of converting.
			Data = (Int64)objValue;
		}


		public ExtCore_DescLong SetEntityName(string strName)
		{
			EntityName = strName;		// allow chaining
			return this;
		}

		// SQL data type: integer


		// default type override
		// return type
		public override int GetDataTypeAsInteger()
		{
			return 7;
		}



		// get new instance
		public override ExtCore_DescObj GetInstance()
		{
			// A fresh instance gets only the context; name, id and Size revert to constructor
			// defaults.
			return new ExtCore_DescLong(context);
		}

		
		// generic data - native database components required
		public Int64 GetGenericData(ExtCore_DataRecord datarecord)
		{
			// Reading through the datalist requires RootTable and its dataprovider to be set.
			return RootTable.dataprovider.datalist.GetGenericData_Long(datarecord, this);
		}
		
		
		public void SetGenericData(ExtCore_DataRecord datarecord, Int64 lngValue, bool flgNull)
		{
			RootTable.dataprovider.datalist.SetGenericData_Long(datarecord, this, lngValue, flgNull);
		}


		public void SetGenericData(ExtCore_DataRecord datarecord, Int64 lngValue)
		{
			SetGenericData(datarecord, lngValue, false);
		}


	} // end class ExtCore_DescLong : ExtCore_DescObj

} // end namespace ExtCore
