/*
 * Defines a base class for a list of rows tied to a context, a table description and a data
 * provider. Its virtual members cover adding, inserting and clearing records, finding them by row
 * or by integer id, tracking a current record, and reading, writing, loading and flushing typed
 * field values for each record and descriptor. Every virtual member here throws ExtCore_Exception
 * when called, so a derived class must override whatever its callers use. Only the constructor and
 * the two error helpers do any work in this class. Both error helpers read the table name from
 * sqltable, so that field must be assigned before either is reached.
 */
using System;
using System.Threading.Tasks;

namespace ExtCore
{
	public class ExtCore_DataList
	{
		/// <summary>
		/// Set only by the constructor here. The other three fields are public and this class never
		/// assigns them, so they stay null until other code does.
		/// </summary>
		public ExtCore_Context context;
		/// <summary>
		/// No member of this class reads or writes this field. The SetCurrentRecord overloads below
		/// throw rather than set it.
		/// </summary>
		public ExtCore_DataRecord datarecordCurrent;
		/// <summary>
		/// Both ThrowError helpers read the table name from this field for their messages. If it is
		/// still null there, they end in a NullReferenceException instead of their own message.
		/// </summary>
		public ExtCore_SqlTable sqltable;
		public ExtCore_DataProvider dataprovider;

		/// <summary>
		/// Stores the context as given, with no null check, and leaves the other fields null.
		/// </summary>
		public ExtCore_DataList(ExtCore_Context context)
		{
			this.context = context;
		}
		/// <summary>
		/// Calling this or any other virtual member on the base type, rather than on an override,
		/// throws ExtCore_Exception built with a null argument. A subclass that lacks an override
		/// therefore fails at the first call instead of doing nothing.
		/// </summary>
		public virtual void AddRecord(ExtCore_DataRecord datarecord)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void Clear()
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void CreateIdentityDictionary()
		{
			throw new ExtCore_Exception(null);
		}
		public virtual ExtCore_DataRecord CreateRecordInstance()
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void DecrementGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void DeliberatelyCorruptIdentityDictionary()
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void FlushGenericData_Bool(ExtCore_DataRecord datarecord, ExtCore_DescBool descbool)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void FlushGenericData_DateTime(ExtCore_DataRecord datarecord, ExtCore_DescDateTime descdatetime)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void FlushGenericData_Decimal(ExtCore_DataRecord datarecord, ExtCore_DescDecimal descdecimal)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void FlushGenericData_Image(ExtCore_DataRecord datarecord, ExtCore_DescImage descimage)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void FlushGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void FlushGenericData_Long(ExtCore_DataRecord datarecord, ExtCore_DescLong desclong)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void FlushGenericData_String(ExtCore_DataRecord datarecord, ExtCore_DescString descstr)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual ExtCore_DataRecord GetDataRecord(int intRow)
		{
			throw new ExtCore_Exception(null);
		}
		/// <summary>
		/// Two overloads share this name: this one takes a row index and returns an int, while the
		/// next takes a record and returns nothing. Overload resolution chooses by argument type,
		/// so an int argument always reaches this one.
		/// </summary>
		public virtual int GetGenericData(int intRow)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void GetGenericData(ExtCore_DataRecord datarecord)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual bool GetGenericData_Bool(ExtCore_DataRecord datarecord, ExtCore_DescBool descbool)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual DateTime GetGenericData_DateTime(ExtCore_DataRecord datarecord, ExtCore_DescDateTime descdatetime)
		{
			throw new ExtCore_Exception(null);
		}
		/// <summary>
		/// The base body throws before flgNull is assigned, which C# allows because the method
		/// never returns normally. An override must assign flgNull on every path that returns.
		/// </summary>
		public virtual DateTime GetGenericData_DateTime(ExtCore_DataRecord datarecord, ExtCore_DescDateTime descdatetime, out bool flgNull)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual decimal GetGenericData_Decimal(ExtCore_DataRecord datarecord, ExtCore_DescDecimal descdecimal)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual byte[] GetGenericData_Image(ExtCore_DataRecord datarecord, ExtCore_DescImage descimage)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual int GetGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual long GetGenericData_Long(ExtCore_DataRecord datarecord, ExtCore_DescLong desclong)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual string GetGenericData_String(ExtCore_DataRecord datarecord, ExtCore_DescString descstr)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual bool GetGenericIsModified(ExtCore_DataRecord datarecord, ExtCore_DescObj descobj)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual ExtCore_DataList GetInstance()
		{
			throw new ExtCore_Exception(null);
		}
		public virtual object GetList()
		{
			throw new ExtCore_Exception(null);
		}
		public virtual ExtCore_DataRecord GetRecordThruDictionary(int intId)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual int GetRowCount()
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void IncrementGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint)
		{
			throw new ExtCore_Exception(null);
		}
		/// <summary>
		/// This overload takes an explicit step, unlike the one above. In the base class both
		/// throw, so neither can fall back on the other's base body.
		/// </summary>
		public virtual void IncrementGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint, int intIncrement)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void Initialize()
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void InsertRecord(int intRow, ExtCore_DataRecord datarecord)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void LoadGenericData_Bool(ExtCore_DataRecord datarecord, ExtCore_DescBool descbool)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void LoadGenericData_DateTime(ExtCore_DataRecord datarecord, ExtCore_DescDateTime descdatetime)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void LoadGenericData_Decimal(ExtCore_DataRecord datarecord, ExtCore_DescDecimal descdecimal)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void LoadGenericData_Image(ExtCore_DataRecord datarecord, ExtCore_DescImage descimage)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void LoadGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void LoadGenericData_Long(ExtCore_DataRecord datarecord, ExtCore_DescLong desclong)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void LoadGenericData_String(ExtCore_DataRecord datarecord, ExtCore_DescString descstr)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void SetCurrentRecord(ExtCore_DataRecord datarecord)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void SetCurrentRecord(int intRow)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void SetGenericData_Bool(ExtCore_DataRecord datarecord, ExtCore_DescBool descbool, bool flgValue, bool flgNull)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void SetGenericData_DateTime(ExtCore_DataRecord datarecord, ExtCore_DescDateTime descdatetime, DateTime datetime, bool flgNull)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void SetGenericData_Decimal(ExtCore_DataRecord datarecord, ExtCore_DescDecimal descdecimal, decimal decValue, bool flgNull)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void SetGenericData_Image(ExtCore_DataRecord datarecord, ExtCore_DescImage descimage, byte[] bytes, bool flgNull)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void SetGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint, int intValue, bool flgNull)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void SetGenericData_Long(ExtCore_DataRecord datarecord, ExtCore_DescLong desclong, long lngValue, bool flgNull)
		{
			throw new ExtCore_Exception(null);
		}
		/// <summary>
		/// This overload and the next differ only in taking the value as a string or as a byte
		/// array. A bare null literal for the value is ambiguous between them and needs a cast.
		/// </summary>
		public virtual void SetGenericData_String(ExtCore_DataRecord datarecord, ExtCore_DescString descstr, string strValue, bool flgNull)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void SetGenericData_String(ExtCore_DataRecord datarecord, ExtCore_DescString descstr, byte[] bytes, bool flgNull)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void SetGenericIsModified(ExtCore_DataRecord datarecord, ExtCore_DescObj descobj, bool flgModified)
		{
			throw new ExtCore_Exception(null);
		}
		public virtual void SetupIntegrityMode()
		{
			throw new ExtCore_Exception(null);
		}
		/// <summary>
		/// Builds the message from the caller's location and the table name. For example,
		/// strSourceLoc "Load" with table "Orders" gives: Load - current record not set for table
		/// "Orders". It throws System.Exception, not ExtCore_Exception, so a catch for
		/// ExtCore_Exception alone will not stop it, and it never returns.
		/// </summary>
		public void ThrowError_CurrentRecordNotSet(string strSourceLoc)
		{
			throw new Exception(strSourceLoc + " - current record not set for table \"" + sqltable.TableName + "\"");
		}
		/// <summary>
		/// Follows the same pattern and throws the same exception type as the helper above, with
		/// the record-not-owned text. sqltable must be non-null here too.
		/// </summary>
		public void ThrowError_RecordNotOwnedByTable(string strSourceLoc)
		{
			throw new Exception(strSourceLoc + " - record not owned by table \"" + sqltable.TableName + "\"");
		}
		/// <summary>
		/// The method is not async, so the base body throws at the call itself rather than
		/// returning a faulted Task. The exception therefore appears before any await on the
		/// result.
		/// </summary>
		public virtual Task<int> VerifyIdentityDictionary(string strLocation)
		{
			throw new ExtCore_Exception(null);
		}
	}
}
