using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;

namespace ExtCore
{
	public abstract partial class ExtCore_SqlTable : IComparable
	{
		/// <summary>
		/// Finds the rows using view keys.
		/// </summary>
		/// <returns>The rows using view keys.</returns>
		/// <param name="objValue1">Object value1.</param>
		public DataRowView[] FindRowsUsingViewKeys(object objValue1, object objValue2, object objValue3, object objValue4, object objValue5, object objValue6)
		{
		  // The six values must match dataview's sort columns in number and order. An empty array
		  // means no match.
		  object[] objSet = new object[] {objValue1, objValue2, objValue3, objValue4, objValue5, objValue6};

		  return dataview.FindRows(objSet);
		}

		/// <summary>
		/// Finds the row thru view.
		/// </summary>
		/// <returns>The row thru view.</returns>
		/// <param name="intId">integer id of the row.</param>
		public int FindRowThruView(int intId)
		{
			ExtCore_DescInteger descintegerLocalIdentity;

		  if (descintegerIdentity == null)
		  {
		    throw new ExtCore_Exception("Identity column not specifified.  Table = " + TableName);
		  }

		  descintegerLocalIdentity = descintegerIdentity;

		  for (int intRowScan= 0; intRowScan < dataview.Count; intRowScan++)
		  {
		      // Each scanned row is loaded into the descriptors so the identity value can be
		      // compared. A miss leaves the last row loaded, so the state is reset afterwards.
		      GetDataThruView(intRowScan);

		      if (descintegerLocalIdentity.Data == intId)
		      {
		        RowNumber = intRowScan;
		        return intRowScan;
		      }
		  }

		  // Not found: the current row is cleared and the descriptors are reinitialized, so
		  // callers never see stale data from the last row scanned. The method returns -1.
		  this.drow = null;
		  SqlInitialize();
		  return -1;
		}

		/// <summary>
		/// Finds the row thru view based on descint current data.
		/// </summary>
		/// <returns>The row thru view.</returns>
		/// <param name="descint">Descint.</param>
		/// <param name="intValue">Integer value.</param>
		public int FindRowThruView(ExtCore_DescInteger descint, int intValue)
		{
		  for (int intRowScan = 0; intRowScan < dataview.Count; intRowScan++)
		  {
		      GetDataThruView(intRowScan);

		      if (descint.Data == intValue)
		      {
		        RowNumber = intRowScan;
		        return intRowScan;
		      }
		  }

		  this.drow = null;
		  SqlInitialize();
		  return -1;
		}

    /// <summary>
		/// Finds the row thru view.
		/// </summary>
		/// <returns>The row thru view.</returns>
		/// <param name="datarow">DataRow.</param>
		public int FindRowThruView(DataRow datarow)
		{
		  for (int intRowScan = 0; intRowScan < dataview.Count; intRowScan++)
		  {
		    // Compares by reference against the underlying DataRow. No descriptor data is loaded
		    // and RowNumber is left unchanged.
		    if (dataview[intRowScan].Row == datarow)
		    {
		      return intRowScan;
		    }
		  }

      return -1;
    }

		/// <summary>
		/// Finds the row using identity view.
		/// </summary>
		/// <param name="intId">Identifier.</param>
		public void FindRowUsingIdentityView(int intId)
		{
			int intRowNumber;
		
			if (dataviewIdentity == null)
			{
			  throw new ExtCore_Exception((string) null);
			}
	
			// DataView.Find needs the view's sort key to be the identity column. It returns -1
			// when no row matches.
			intRowNumber = dataviewIdentity.Find(new object[] {intId});

		  if (intRowNumber == -1)
		  {
		    SqlInitialize();
		    this.drow = null;
		    return;
		  }

			GetDataThruView(dataviewIdentity, intRowNumber);
		}

		/// <summary>
		/// Finds the row using identity view alt.
		/// </summary>
		/// <returns>The row using identity view alt of the found row or null if not found.</returns>
		/// <param name="intId">Identifier.</param>
		public DataRow FindRowUsingIdentityView_Alt(int intId)
		{
			int intRowNumber;
		
		  if (descintegerIdentity == null)
		  {
		    throw new ExtCore_Exception("Identity column not specifified.  Table = " + TableName);
		  }

			// The identity view is created on first use here, whereas FindRowUsingIdentityView
			// throws when it is missing.
			if (dataviewIdentity == null)
			{
			  CreateDataView_Identity();
			}

			intRowNumber = dataviewIdentity.Find(new object[] {intId});

		  if (intRowNumber == -1)
		  {
		    return null;
		  }
			return dataviewIdentity[intRowNumber].Row;
		}

		/// <summary>
		/// Finds the row using view keys.
		/// </summary>
		/// <param name="objValue1">Object value1.</param>
		public void FindRowUsingViewKeys(object objValue1)
		{
			int intRowNumber;
		
			// The number of key values must match the number of sort columns on dataview, or
			// DataView.Find throws.
			intRowNumber = dataview.Find(new object[] {objValue1});
			
		  if (intRowNumber == -1)
		  {
		    SqlInitialize();
		    this.drow = null;
		    return;
		  }

			GetDataThruView(intRowNumber);
		}

		/// <summary>
		/// Finds the row using view keys.
		/// </summary>
		/// <param name="objValue1">Object value1.</param>
		public void FindRowUsingViewKeys(object objValue1, object objValue2)
		{
			int intRowNumber;

			intRowNumber = dataview.Find(new object[] {objValue1, objValue2});
			
		  if (intRowNumber == -1)
		  {
		    SqlInitialize();
		    this.drow = null;
		    return;
		  }

			GetDataThruView(intRowNumber);
		}

		/// <summary>
		/// Finds the row using view keys.
		/// </summary>
		/// <param name="objValue1">Object value1.</param>
		public void FindRowUsingViewKeys(object objValue1, object objValue2, object objValue3)
		{
			int intRowNumber;

			intRowNumber = dataview.Find(new object[] {objValue1, objValue2, objValue3});
			
		  if (intRowNumber == -1)
		  {
		    SqlInitialize();
		    this.drow = null;
		    return;
		  }

			GetDataThruView(intRowNumber);
		}

		/// <summary>
		/// Finds the row using view keys.
		/// </summary>
		/// <param name="objValue1">Object value1.</param>
		public void FindRowUsingViewKeys(object objValue1, object objValue2, object objValue3, object objValue4)
		{
			int intRowNumber;

			intRowNumber = dataview.Find(new object[] {objValue1, objValue2, objValue3, objValue4});
			
		  if (intRowNumber == -1)
		  {
		    SqlInitialize();
		    this.drow = null;
		    return;
		  }

			GetDataThruView(intRowNumber);
		}

		/// <summary>
		/// Finds the row using view keys.
		/// </summary>
		/// <param name="objValue1">Object value1.</param>
		public void FindRowUsingViewKeys(object objValue1, object objValue2, object objValue3, object objValue4, object objValue5)
		{
			int intRowNumber;

			intRowNumber = dataview.Find(new object[] {objValue1, objValue2, objValue3, objValue4, objValue5});
			
		  if (intRowNumber == -1)
		  {
		    SqlInitialize();
		    this.drow = null;
		    return;
		  }

			GetDataThruView(intRowNumber);
		}

		/// <summary>
		/// Finds the row using view keys.
		/// </summary>
		/// <param name="objValue1">Object value1.</param>
		public void FindRowUsingViewKeys(object objValue1, object objValue2, object objValue3, object objValue4, object objValue5, object objValue6)
		{
			int intRowNumber;

			intRowNumber = dataview.Find(new object[] {objValue1, objValue2, objValue3, objValue4, objValue5, objValue6});
			
		  if (intRowNumber == -1)
		  {
		    SqlInitialize();
		    this.drow = null;
		    return;
		  }

			GetDataThruView(intRowNumber);
		}

		/// <summary>
		/// Finds the row using view keys.
		/// </summary>
		/// <param name="objValue1">Object value1.</param>
		public void FindRowUsingViewKeys(object objValue1, object objValue2, object objValue3, object objValue4, object objValue5, object objValue6, object objValue7)
		{
			int intRowNumber;

			intRowNumber = dataview.Find(new object[] {objValue1, objValue2, objValue3, objValue4, objValue5, objValue6, objValue7});
			
		  if (intRowNumber == -1)
		  {
		    SqlInitialize();
		    this.drow = null;
		    return;
		  }

			GetDataThruView(intRowNumber);
		}

		/// <summary>
		/// Given a column id, locates the associated ColumnList columns.
		/// </summary>
		/// <returns>The column within selected list.</returns>
		/// <param name="columnId">Column Id.</param>
		public ExtCore_DescObj FindColumnWithinSelectedList(int columnId)
		{
		  foreach (ExtCore_DescObj descobj in SelectList)
		  {
		    if (descobj.ColumnId == columnId)
		    {
		      return descobj;
		    }
		  }

		  return null;
		}

		/// <summary>
		/// Given a column id, locates the associated Descriptor_Column_Id columns.
		/// </summary>
		/// <returns>The column within selected list.</returns>
		/// <param name="columnId">Column Id.</param>
		public ExtCore_DescObj FindColumnWithinFullSelectedList(int columnId)
		{
		  foreach (ExtCore_DescObj descobj in FullSelectList)
		  {
		    if (descobj.ColumnId == columnId)
		    {
		      return descobj;
		    }
		  }

		  return null;
		}

		/// <summary>
		/// Finds the selected column by grid col name.
		/// </summary>
		/// <returns>The selected column by grid col name.</returns>
		/// <param name="strColumnName">String column name.</param>
		public ExtCore_DescObj FindSelectedColumnByGridColName(string strColumnName)
		{
		  for (int intScan = 0; intScan < FullSelectList.Count; intScan++)
		  {
		    ExtCore_DescObj descobj;

		    descobj = FullSelectList[intScan];

		    if (descobj.GridColName == strColumnName)
		    {
		      return descobj;
		    }
		  }

		  return null;
		}

		/// <summary>
		/// Locates a column.
		/// </summary>
		/// <returns>The column descriptor.</returns>
		/// <param name="intId">Int identifier.</param>
		public ExtCore_DescObj FindStoredColumn(int intId)
		{
		  EnsureDescriptorInfoListCreated();

			for (int intScan = 0; intScan < DescriptorInfoList.Count; intScan++)
			{
			  DescriptorInfo descriptorInfo;

			  descriptorInfo = DescriptorInfoList[intScan];

			  if (descriptorInfo.ColumnId == intId)
			  {
			    // Reads the descriptor object from this instance's property through reflection.
			    // The first entry with the matching id wins.
			    return (ExtCore_DescObj) descriptorInfo.PropertyInfo.GetValue(this, null);
			  }
			}

			return null;
		}

		/// <summary>
		/// Finds the stored column.
		/// </summary>
		/// <returns>The stored column.</returns>
		/// <param name="listDescriptorInfo">List descriptor info.</param>
		/// <param name="intId">Int identifier.</param>
		public ExtCore_DescObj FindStoredColumn(List<DescriptorInfo> listDescriptorInfo, int intId)
		{
			for (int intScan = 0; intScan < listDescriptorInfo.Count; intScan++)
			{
			  DescriptorInfo descriptorInfo;

			  descriptorInfo = listDescriptorInfo[intScan];

			  if (descriptorInfo.ColumnId == intId)
			  {
			    return (ExtCore_DescObj) descriptorInfo.PropertyInfo.GetValue(this, null);
			  }
			}

			return null;
		}

		/// <summary>
		/// Finds the stored column.
		/// </summary>
		/// <returns>The stored column.</returns>
		/// <param name="strColumn">String column.</param>
		public ExtCore_DescObj FindStoredColumn(string strColumn)
		{
		  int  intColumn;

		  intColumn = ExtractColumnId(strColumn);

		  return FindStoredColumn(intColumn);
		}

		/// <summary>
		/// Finds the descriptor stored column based on display name.
		/// </summary>
		/// <returns>The stored column by display name.</returns>
		/// <param name="displayName">Display name.</param>
		public ExtCore_DescObj FindStoredColumnByDisplayName(string displayName)
		{
		  string strName;

		  EnsureDescriptorInfoListCreated();

			for (int intScan = 0; intScan < DescriptorInfoList.Count; intScan++)
			{
			  DescriptorInfo descriptorInfo;

			  descriptorInfo = DescriptorInfoList[intScan];

			  strName = descriptorInfo.PropertyInfo.Name;

			  // The match is against the property name, case-insensitive and ordinal. The first
			  // match wins.
			  if (string.Equals(strName, displayName, StringComparison.OrdinalIgnoreCase))
			  {
			    return (ExtCore_DescObj) descriptorInfo.PropertyInfo.GetValue(this);
			  }
			}

			return null;
		}

		public ExtCore_SqlTableRelation FindTableRelation(string baseEntityName)
		{
			foreach (ExtCore_SqlTableRelation sqltablerelation in TableRelationList)
			{
			  if (sqltablerelation.EntityBaseName == baseEntityName)
			  {
			    return sqltablerelation;
			  }
			}

			return null;
		}

		/// <summary>
		/// Finds the tree root if any.
		/// </summary>
		public void FindTreeRoot()
		{
		  // The scan loads each generic record in turn, so it is refused while a record is being
		  // built.
		  if (XmrPreparingRecord)
		  {
		    throw new Exception(ExtCore_Debug.GetSourceLoc() + " - operation prohibited -- currently building a record");
		  }

		  // The first record whose parent key is 0 becomes the current record. When no record
		  // qualifies, this throws instead of returning null.
		  for (int intScan = 0; intScan < RowCountGeneric; intScan++)
		  {
		    ExtCore_DataRecord datarecord;

		    datarecord = GetDataRecordGeneric(intScan);

		    if (descintegerParentKey.GetGenericData(datarecord) == 0)
		    {
		      this.datarecordCurrent = datarecord;
		      return;
		    }
		  }

		  throw new Exception(ExtCore_Debug.GetSourceLoc() + " - root record missing");
		}

		/// <summary>
		/// Finds the virtual column.
		/// </summary>
		/// <returns>The column descriptor.</returns>
		/// <param name="intId">Int identifier.</param>
		public ExtCore_DescObj FindVirtualColumn(int intId)
		{
		  // Asking for the table's own id is treated as asking for column id 0.
		  if (intId == TableId)   // special case
		  {
		      intId = 0;
		  }

			for (int intScan = 0; intScan < VirtualDescriptorInfoList.Count; intScan++)
			{
			  DescriptorInfo descriptorInfo;

			  descriptorInfo = VirtualDescriptorInfoList[intScan];

			  if (descriptorInfo.ColumnId == intId)
			  {
			    return (ExtCore_DescObj) descriptorInfo.PropertyInfo.GetValue(this, null);
			  }
			}

			return null;
		}

		/// <summary>
		/// Finds the virtual column.
		/// </summary>
		/// <returns>The virtual column.</returns>
		/// <param name="listVirtualDescriptorInfo">Listvirtual descriptor info.</param>
		/// <param name="intId">Int identifier.</param>
		public ExtCore_DescObj FindVirtualColumn(List<DescriptorInfo> listVirtualDescriptorInfo, int intId)
		{
		  if (intId == TableId)   // special case
		  {
		      intId = 0;
		  }

			for (int intScan = 0; intScan < listVirtualDescriptorInfo.Count; intScan++)
			{
			  DescriptorInfo descriptorInfo;

			  descriptorInfo = listVirtualDescriptorInfo[intScan];

			  if (descriptorInfo.ColumnId == intId)
			  {
			    return (ExtCore_DescObj) descriptorInfo.PropertyInfo.GetValue(this, null);
			  }
			}

			return null;
		}

		/// <summary>
		/// Finds the virtual column by display name.
		/// </summary>
		/// <returns>The virtual column by display name.</returns>
		/// <param name="displayName">Display name.</param>
		public ExtCore_DescObj FindVirtualColumnByDisplayName(string displayName)
		{
		  string strName;

			for (int intScan = 0; intScan < VirtualDescriptorInfoList.Count; intScan++)
			{
			  DescriptorInfo descriptorInfo;

			  descriptorInfo = VirtualDescriptorInfoList[intScan];

			  strName = descriptorInfo.PropertyInfo.Name;

			  if (string.Equals(strName, displayName, StringComparison.OrdinalIgnoreCase))
			  {
			    return (ExtCore_DescObj) descriptorInfo.PropertyInfo.GetValue(this);
			  }
			}

			return null;
		}

		/// <summary>
		/// Finds the VM registration.
		/// </summary>
		/// <returns>The VM registration.</returns>
		/// <param name="name">Name.</param>
		public VMRegistration FindVMRegistration(string name)
		{
		  foreach (VMRegistration vmreg in VMRegistrationList)
		  {
		    if (vmreg.Name == name)
		    {
		      return vmreg;
		    }

		    // Matches either the registration name or the view-model type's short name. Within
		    // each registration the name is checked first.
		    if (vmreg.ViewModelType.Name == name)
		    {
		      return vmreg;
		    }
		  }

		  return null;
		}

    /// <summary>
		/// Frees the SQL cache.
		/// </summary>
		public void FreeSqlCache(ExtCore_SqlConn sqlconn)
		{
		  sqldatabase.FreeSqlCache(sqlconn);
		}

		/// <summary>
		/// Frees column resources allocated for our table.
		/// </summary>
		/// <remarks>ExtCore client must implement this function if needed.</remarks>
		public virtual void FreeUserResources()
		{
		  return;		// do nothing as default
		}

   /// <summary>
		/// Gets the active count.
		/// </summary>
		/// <returns>The active count.</returns>
		public int GetActiveCount()
		{
		  int intCount = 0;

		  for (int intScan = 0; intScan < dtable.Rows.Count; intScan++)
		  {
		    // Rows marked Deleted stay in dtable.Rows until changes are accepted. They are
		    // excluded so that only pending and unchanged rows are counted.
		    if (dtable.Rows[intScan].RowState != DataRowState.Deleted)
		    {
		      intCount++;
		    }
		  }

		  return intCount;
		}

		/// <summary>
		/// Gets the bad reference count (referential integrity violations).
		/// </summary>
		/// <returns>The bad reference count.</returns>
		public int GetBadRefCount(ExtCore_SqlConn sqlconn)
		{
		  ExtCore_SqlForeignConstraint sqlconstraint;

		  int intCount = 0;

		  // Constraints are defined lazily, once per instance, before ForeignConstraints or the
		  // other constraint lists are read.
		  if (!this.ConstraintsDefined)
		  {
		      DefineConstraints();
		      ConstraintsDefined = true;
		  }

		  if (ForeignConstraints != null)
		  {
		    for (int intScan = 0; intScan < ForeignConstraints.Count; intScan++)
		    {
		        sqlconstraint = ForeignConstraints[intScan];

		        intCount += GetBadRefCount_Detail(sqlconn, sqlconstraint);
		    }
		  }

		  return intCount;
		}

		/// <summary>
		/// Gets the bad reference count (referential integrity violations).
		/// </summary>
		/// <returns>The bad reference count.</returns>
		/// <param name="sqlforeignconstraint">Sqlconstraint.</param>
		public int GetBadRefCount_Detail(ExtCore_SqlConn sqlconn, ExtCore_SqlForeignConstraint sqlforeignconstraint)
		{
		  string strSQL;
		  int intCount;
		  string strSQLTableName;

		  strSQL          = sqlforeignconstraint.GetSQL_BadReference(this);
		  strSQLTableName = GetEffectiveTableName();

		  // COUNT(*) returns int and is unboxed directly. The table is aliased to
		  // GetEffectiveTableName() so that the constraint's bad-reference SQL can refer to
		  // columns through that alias.
		  intCount = (int) sqldatabase.ExecuteScalar(sqlconn, "SELECT COUNT(*) FROM " + this.TableName + " AS " + strSQLTableName + " WHERE " + strSQL);

		  return intCount;
		}

		/// <summary>
		/// Gets the checked summary count.
		/// </summary>
		/// <returns>The check count.</returns>
		/// <param name="descbool">Descbool.  boolean descriptor.</param>
		public int GetCheckCount(ExtCore_DescBool descbool)
		{
		  int intScan;
		  int intCount = 0;

		  for (intScan = 0; intScan < dtable.Rows.Count; intScan++)
		  {
		    // Skips any row whose GetData result is nonzero, so only rows that load with 0 are
		    // counted, and only when descbool is true for them.
		    if (GetData(intScan) != 0)
		    {
		      continue;
		    }

		    if (descbool.Data)
		    {
		      intCount++;
		    }
		  }

		  return intCount;
		}

		/// <summary>
		/// Gets the class identifier.
		/// </summary>
		/// <returns>The class identifier.</returns>
		public virtual int GetClassId()
		{
		  throw new ExtCore_Exception_MissingOverride();
		}

		/// <summary>
		/// Gets the column errors.
		/// </summary>
		/// <param name="sqlsyscolumns">Sqlsyscolumns.</param>
		/// <param name="flgError_DerivedColumnFound">If set to <c>true</c> flg error_ derived column found.</param>
		/// <param name="flgError_RetiredColumnFound">If set to <c>true</c> flg error_ retired column found.</param>
		/// <param name="flgError_LegacyColumnFound">If set to <c>true</c> flg error_ legacy column found.</param>
		/// <param name="flgError_LegacyColumnMissing">If set to <c>true</c> flg error_ legacy column missing.</param>
		/// <param name="flgError_ActiveColumnMissing">If set to <c>true</c> flg error_ active column missing.</param>
		/// <param name="flgError_ExtraColumnFound">If set to <c>true</c> flg error_ extra column found.</param>
		public void GetColumnErrors(
			ExtCore_SqlTable_SysColumns sqlsyscolumns,
			ref bool flgError_DerivedColumnFound,
			ref bool flgError_RetiredColumnFound,
			ref bool flgError_LegacyColumnFound,
			ref bool flgError_LegacyColumnMissing,
			ref bool flgError_ActiveColumnMissing,
			ref bool flgError_ExtraColumnFound,
			ref bool flgRetiredColumnFound,
			ref bool flgError_MixedCaseNameFound)
		{
		  ExtCore_DescObj descobj;
		  string  strWhere;
		  DataView dataview;
		  int intRow;
		  string strFieldName;

          // When UseQ is set, the system-columns view is filtered and sorted by descriptor grid
          // column names instead of the literal TABLE_NAME and COLUMN_NAME. Find calls below match
          // against that sort column.
          if (context.UseQ)
			    {
				    strWhere = sqlsyscolumns.TABLE_NAME.GridColName + "='" + TableName + "'";
					  dataview = sqlsyscolumns.CreateDataView(strWhere, sqlsyscolumns.COLUMN_NAME.GridColName);
          }
          else
          {
			    strWhere = "TABLE_NAME='" + TableName + "'";
					dataview = sqlsyscolumns.CreateDataView(strWhere, "COLUMN_NAME");
          }

			    // First pass: each declared field is checked against the server. Retired fields
			    // must be absent. Derived fields (with a Derivation or a derivation handler) must
			    // be absent. Legacy fields must appear only with the _Legacy suffix. Every other
			    // field must be present.
			    for (int intScan = 0; intScan < FieldList.Count; intScan++)
			    {
			        descobj = FieldList[intScan];

			        if (descobj.Retired)
			        {
			          intRow = dataview.Find(descobj.Name);

			          if (intRow != -1)
			          {
			            flgError_RetiredColumnFound = true;
			            ExtCore_Console.WriteLine(context,  ExtCore_Debug.GetSourceLoc() + " - Error/RetiredColumnFound : " + descobj.QualifiedDebugName);
		          }
		          continue;
			        }

			        if (descobj.Derivation != null || descobj.Handler_GetDerivation != null || descobj.Handler_GetDerivationAdditional != null)
			        {
		          intRow = dataview.Find(descobj.Name);
 
		          if (intRow != -1)
		          {
		            flgError_DerivedColumnFound = true;
		            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - Error/DerivedColumnFound : " + descobj.QualifiedDebugName);
			        }

			          continue;
			        }

			        // A legacy field found under its plain name is an error. Finding it under Name
			        // + "_Legacy" is the accepted state, so that path skips to the next field
			        // without a flag.
			        if (descobj.Legacy)
			        {
			          intRow = dataview.Find(descobj.Name);

			          if (intRow == -1)
			          {
			            intRow = dataview.Find(descobj.Name + "_Legacy");

			            if (intRow == -1)
			            {
			              flgError_LegacyColumnMissing = true;
			              ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - Error/LegacyColumnMissing : " + descobj.QualifiedDebugName);
			            }

				          continue;
		          }

		          flgError_LegacyColumnFound = true;
		          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - Error/LegacyColumnFound : " + descobj.QualifiedDebugName);
		          continue;
			        }

		        intRow = dataview.Find(descobj.Name);
	
		        if (intRow == -1)
		        {
		          flgError_ActiveColumnMissing = true;
		          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - Error/ActiveColumnMissing : " + descobj.QualifiedDebugName);
		        }
			    }

			    // Second pass: each server column is checked against the descriptors to find extra
			    // columns or columns whose name differs only by case.
			    for (int intScan = 0; intScan < dataview.Count; intScan++)
			    {
			      sqlsyscolumns.GetDataThruView(dataview, intScan);

			      strFieldName = sqlsyscolumns.COLUMN_NAME.Text;

			      // Names exactly 8 characters long are resolved only by descriptor lookup. The
			      // _Legacy and _Retired suffix rules below are never applied to them.
			      if (strFieldName.Length == 8)
			      {
				      descobj = FindDescriptor(strFieldName);
			      
				      if (descobj == null)
				      {
				        descobj = FindDescriptorIgnoringCase(strFieldName);
					  
				        if (descobj == null)
				        {
					      flgError_ExtraColumnFound = true;
					      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - Error/ExtraColumnFound : " + DebugName + "." + strFieldName);
				        }
					  
				        else
				        {
							flgError_MixedCaseNameFound = true;
							ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - Error/MixedCaseNameFound : " + DebugName + "." + strFieldName);
				        }
				      }

				      continue;
			      }

			      if (strFieldName.IndexOf("_Legacy") != -1)
			      {
			        // Strips every "_Legacy" occurrence. A column such as X_Legacy is accepted
			        // when descriptor X exists.
			        strFieldName = strFieldName.Replace("_Legacy", "");
				     
				    descobj = FindDescriptor(strFieldName);
			     
				    if (descobj != null)
				    {
				      continue;
				    }

				    flgError_ExtraColumnFound = true;
				    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - Error/ExtraColumnFound : " + strFieldName);
			        continue;
			      }

			      // A _Retired column only sets flgRetiredColumnFound. It is not treated as an
			      // error and nothing is logged.
			      if (strFieldName.IndexOf("_Retired") != -1)
			      {
			        flgRetiredColumnFound = true;
			        continue;
			      }

			      descobj = FindDescriptor(strFieldName);
		      
			      if (descobj != null)
			      {
			        continue;
			      }

			      descobj = FindDescriptorIgnoringCase(strFieldName);
				  
			      if (descobj == null)
			      {
			        flgError_ExtraColumnFound = true;
			        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - Error/ExtraColumnFound : " + DebugName + "." + strFieldName);
			        continue;
			      }

			      flgError_MixedCaseNameFound = true;
			      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - Error/MixedCaseNameFound : " + DebugName + "." + strFieldName);
			    }
		}

		/// <summary>
		/// Gets the class column list string.
		/// </summary>
		public static string GetColumnListString(ExtCore_Context context, List<ExtCore_DescObj> listDescObj)
		{
		  string strString;
		  ExtCore_DescObj descobj;

		  strString = "";

		  for (int intScan = 0; intScan < listDescObj.Count; intScan++)
		  {
		    descobj = listDescObj[intScan];

		    // Separates names with commas and adds no spaces. An empty list gives "".
		    if (intScan != 0)
		    {
		      strString += ",";
		    }

		    strString += descobj.Name;
		  }

		  return strString;
		}

		/// <summary>
		/// Gets the users reusing command if any.
		/// </summary>
		/// <returns>The command.</returns>
		public SqlCommand GetCommand_ReuseIfAble(ExtCore_SqlConn sqlconn)
		{
		  if (sqldatabase == null)
		  {
		    throw new ExtCore_Exception((string) null);
		  }

		  return sqldatabase.GetReuseCommand(sqlconn);
		}

		/// <summary>
		/// Gets the users reusing command if any.
		/// </summary>
		/// <returns>The command.</returns>
		public SqlCommand GetCommand_ReuseIfAble(ExtCore_SqlConn sqlconn, string strCommand)
		{
		  if (sqldatabase == null)
		  {
		    throw new ExtCore_Exception((string) null);
		  }

		  return sqldatabase.GetReuseCommand(sqlconn, strCommand);
		}

		/// <summary>
		/// Returns a table constraint name given embedded descriptor.
		/// </summary>
		/// <param name="descobj">Descobj.</param>
		/// <param name="strColumnRef">String column reference.</param>
		public string GetConstraintName(ExtCore_DescObj descobj, string strColumnRef)
		{

		  // Dots become underscores and trailing spaces are trimmed. For example, descriptor
		  // "Owner" with reference "Dept.Id" gives FOREIGN_Owner_Dept_Id.
		  return ("FOREIGN_" + descobj.Name.TrimEnd() + "_" + strColumnRef.TrimEnd()).Replace('.', '_');
		}

		/// <summary>
		/// Gets the constraint name.
		/// </summary>
		/// <returns>The constraint name.</returns>
		/// <param name="descobj1">Descobj1.</param>
		/// <param name="descobj2">Descobj2.</param>
		public string GetConstraintName(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, string strColumnRef1, string strColumnRef2)
		{

		  return ("FOREIGN_" + descobj1.Name.TrimEnd() + "_" + descobj2.Name.TrimEnd() + "_" + strColumnRef1.TrimEnd() + "_" + strColumnRef2.TrimEnd()).Replace('.', '_');
		}

		/// <summary>
		/// Gets the constraint name.
		/// </summary>
		/// <returns>The constraint name.</returns>
		/// <param name="descobj1">Descobj1.</param>
		/// <param name="descobj2">Descobj2.</param>
		/// <param name="descobj3">Descobj3.</param>
		public string GetConstraintName(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, string strColumnRef1, string strColumnRef2, string strColumnRef3)
		{

		  return ("FOREIGN_" + descobj1.Name.TrimEnd() + "_" + descobj2.Name.TrimEnd() + "_" + descobj3.Name.TrimEnd() + "_" + 
		          strColumnRef1.TrimEnd() + "_" + strColumnRef2.TrimEnd() + "_" + strColumnRef3.TrimEnd()).Replace('.', '_');
		}

		/// <summary>
		/// Returns a table check constraint name given embedded descriptor.
		/// </summary>
		/// <param name="descobj">Descobj.</param>
		/// <param name="strThisVersion">String version.</param>
		public string GetConstraintName_Check(ExtCore_DescObj descobj, string strThisVersion)
		{
		  string strName;

		  if (descobj == null)
		  {
		    strName = "CK_" + TableName + "_" + strThisVersion;
		  }
		  else
		  {
		    strName = "CK_" + TableName + "_" + descobj.Name + "_" + strThisVersion;
		  }

		  // For example, table dbo.Item, descriptor Qty and version v2 give CK_dbo_Item_Qty_v2.
		  strName = strName.Replace('.', '_');

		  return strName;
		}

		/// <summary>
		/// Gets the constraint status.
		/// </summary>
		/// <returns>The constraint status.</returns>
		public string GetConstraintStatus(ExtCore_SqlConn sqlconn)
		{
		  bool flgError_ConstraintMissing;
		  bool flgError_ExtraConstraintFound;

		  return GetConstraintStatus(sqlconn, out flgError_ConstraintMissing, out flgError_ExtraConstraintFound);
		}

		/// <summary>
		/// Gets the constraint status.
		/// </summary>
		/// <returns>The constraint status.</returns>
		/// <param name="flgError_ConstraintMissing">If set to <c>true</c> flg error_ constraint missing.</param>
		/// <param name="flgError_ExtraConstraintFound">If set to <c>true</c> flg error_ extra constraint found.</param>
		public string GetConstraintStatus(ExtCore_SqlConn sqlconn, out bool flgError_ConstraintMissing, out bool flgError_ExtraConstraintFound)
		{
		  ExtCore_SqlTable_SysObjects sqlsysobjects;
		  int intParentId;
		  string strWhere;
		  ExtCore_ArrayList arraylistConstraintName = new ExtCore_ArrayList(context);

		  if (!this.ConstraintsDefined)
		  {
		      DefineConstraints();
		      ConstraintsDefined = true;
		  }

		  flgError_ConstraintMissing    = false;
		  flgError_ExtraConstraintFound = false;

		  sqlsysobjects = new ExtCore_SqlTable_SysObjects(context, sqldatabase);

		  sqlsysobjects.SelectColumn(sqlsysobjects.Name);
		  sqlsysobjects.SelectColumn(sqlsysobjects.id);
		  sqlsysobjects.SelectColumn(sqlsysobjects.xtype);
		  // Finds the user table (xtype U) by name. A mismatch after the read means the table was
		  // not found, and that throws.
		  sqlsysobjects.AltWhere(sqlsysobjects.xtype, "=", "U");
		  sqlsysobjects.AltWhereAnd(sqlsysobjects.Name, "=", TableName);
		  sqlsysobjects.SqlRead(sqlconn);

		  if (sqlsysobjects.Name.Text != this.TableName)
		  {
		    throw new ExtCore_Exception((string) null);
		  }

		  intParentId = sqlsysobjects.id.Data;

		  // Clears the first query's criteria so that the second query lists only this table's
		  // check (C), foreign (F) and unique (UQ) constraints, by parent_obj.
		  sqlsysobjects.SqlClear();

			sqlsysobjects.AltWhere(sqlsysobjects.parent_obj, "=", intParentId);
			strWhere = StringFromRelation(context, sqlsysobjects.xtype, "=", "C", true);
			strWhere = StringFromRelationOr(context, strWhere, sqlsysobjects.xtype, "=", "F", true);
			strWhere = StringFromRelationOr(context, strWhere, sqlsysobjects.xtype, "=", "UQ", true);

			sqlsysobjects.WhereAnd(strWhere);

			sqlsysobjects.SqlLoad(sqlconn);

		  ExtCore_SqlCheckConstraint sqlchkconstraint;
		  ExtCore_SqlForeignConstraint sqlrelconstraint;
		  ExtCore_SqlUniqueConstraint sqlunqconstraint;

		  if (CheckConstraints != null)
		  {
		    for (int intScan = 0; intScan < CheckConstraints.Count; intScan++)
		    {
		        sqlchkconstraint = CheckConstraints[intScan];

		        arraylistConstraintName.Add(sqlchkconstraint.Name);
		    }
			}

		  if (ForeignConstraints != null)
		  {
		    for (int intScan= 0; intScan < ForeignConstraints.Count; intScan++)
		    {
		        sqlrelconstraint = ForeignConstraints[intScan];

		        // Passive foreign constraints are left out of the expected names, so a server
		        // object that exists for one is reported as Extra.
		        if (!sqlrelconstraint.Passive)
		        {
		          arraylistConstraintName.Add(sqlrelconstraint.Name);
		        }
		    }
		  }

		  if (UniqueConstraints != null)
		  {
		    for (int intScan = 0; intScan < UniqueConstraints.Count; intScan++)
		    {
		        sqlunqconstraint = UniqueConstraints[intScan];

		        arraylistConstraintName.Add(sqlunqconstraint.Name);
		    }
			}

		  // With no expected constraints, any server constraint means "Extra". Otherwise the
		  // answer is "OK".
		  if (arraylistConstraintName.Count == 0)
		  {
		    if (sqlsysobjects.dtable.Rows.Count != 0)
		    {
		      flgError_ExtraConstraintFound = true;
		      return "Extra";
		    }

		    return "OK";
		  }

		  if (sqlsysobjects.dtable.Rows.Count == 0)
		    {
		        flgError_ConstraintMissing = true;
		        return "Missing all";
		    }

		  // Comparing counts first gives a quick answer. When the counts are equal, the two name
		  // checks below find swapped names, which can set both flags and return "Missing/Extra".
		  if (sqlsysobjects.dtable.Rows.Count < arraylistConstraintName.Count)
		    {
		        flgError_ConstraintMissing = true;
		        return "Missing some";
		    }

		  if (sqlsysobjects.dtable.Rows.Count > arraylistConstraintName.Count)
		    {
		        flgError_ExtraConstraintFound = true;
		        return "Extra";
		    }

		  for (int intScan = 0; intScan < sqlsysobjects.dtable.Rows.Count; intScan++)
		  {
		      sqlsysobjects.GetData(intScan);

		      if (arraylistConstraintName.IndexOf(sqlsysobjects.Name.Text) == -1)
		      {
		          flgError_ExtraConstraintFound = true;
		          break;
		      }
		  }

		  for (int intScan = 0; intScan < arraylistConstraintName.Count; intScan++)
		  {
		    string strConstraintName;

		    strConstraintName = (string) arraylistConstraintName[intScan];

		      // FindRow leaves drow null when no row matches. The scan stops at the first expected
		      // name that is missing on the server.
		      sqlsysobjects.FindRow(sqlsysobjects.Name, strConstraintName);

		      if (sqlsysobjects.drow == null)
		      {
		          flgError_ConstraintMissing = true;
		          break;
		      }
		  }

		  if ((flgError_ConstraintMissing) && (flgError_ExtraConstraintFound))
		  {
		    return "Missing/Extra";
		  }

		  if (flgError_ConstraintMissing)
		  {
		    return "Missing some";
		  }

		  if (flgError_ExtraConstraintFound)
		  {
		    return "Extra";
		  }

		  return "OK";
		}

		/// <summary>
		/// Gets the row count.
		/// </summary>
		/// <returns>The count. this value is an int32 variable.</returns>
		/// <param name="sqlconn">SQL connection.</param>
		public int GetCount(ExtCore_SqlConn sqlconn = null)
		{
			int intCount;

		  // With no WHERE clause the raw TableName is queried. With a clause, SetSqlSelect_Table()
		  // supplies the FROM text and sqlparmlistWhere supplies the parameters.
		  if (strWhere == "")
		  {
			  intCount = (int) sqldatabase.ExecuteScalar(sqlconn, "SELECT COUNT(*) FROM " + this.TableName);
		  }
		  else
		  {
			intCount = (int) sqldatabase.ExecuteScalar(sqlconn, "SELECT COUNT(*) FROM " + SetSqlSelect_Table() + " WHERE " + strWhere, sqlparmlistWhere);
		  }

			return intCount;
		}

		/// <summary>
		/// Gets the row count.
		/// </summary>
		/// <returns>The count.</returns>
		/// <param name="strWhere">String where clause.</param>
		public int GetCount(ExtCore_SqlConn sqlconn, string strWhere)
		{
		  // An empty clause falls back to the instance's own strWhere through GetCount(sqlconn).
		  // It does not count every row.
		  if (strWhere == "")
		  {
		    return GetCount(sqlconn);
		  }

		  return (int) sqldatabase.ExecuteScalar(sqlconn, "SELECT COUNT(*) FROM " + SetSqlSelect_Table() + " WHERE " + strWhere);
		}

		/// <summary>
		/// Gets the row count.
		/// </summary>
		/// <returns>The count.</returns>
		/// <param name="strWhere">String where clause.</param>
		/// <param name="sqlparmlist">SQL parm list.</param>
		public int GetCount(ExtCore_SqlConn sqlconn, string strWhere, ExtCore_SqlParmList sqlparmlist)
		{
		  if (strWhere == "")
		  {
		    return GetCount(sqlconn);
		  }

		  return (int) sqldatabase.ExecuteScalar(sqlconn, "SELECT COUNT(*) FROM " + SetSqlSelect_Table() + " WHERE " + strWhere, sqlparmlist);
		}

		/// <summary>
		/// Gets the row count on a background thread.
		/// </summary>
		/// <returns>The count.</returns>
		/// <param name="sqlconn">Sqlconn.</param>
		public int GetCountAsync(ExtCore_SqlConn sqlconn)
		{
		  int intInterval = 1000;

			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(GetCountAsync_Thread));

			thread.Name = "GetCountAsync Thread";
			thread.Priority = System.Threading.ThreadPriority.BelowNormal;
			thread.Start();

			// The first wait is 1000 ms and each later wait is 100 ms. The loop has no timeout, so
			// the caller blocks until the thread ends. If the thread throws, RowsFound holds
			// whatever value it had before.
			while (true)
			{
			  if (thread.Join(intInterval))
			  {
			    break;
			  }

			  intInterval = 100;
			}

		  return RowsFound;
		}

		/// <summary>
		/// Gets the count thread.
		/// </summary>
		public void GetCountAsync_Thread()
		{
		  if (strWhere == "")
		  {
		    // Passes a null connection to ExecuteScalar and writes the result into the shared
		    // RowsFound field, which GetCountAsync reads after Join.
		    RowsFound = (int) sqldatabase.ExecuteScalar(null, "SELECT COUNT(*) FROM " + SetSqlSelect_Table());
		    return;
		  }

		  RowsFound = (int) sqldatabase.ExecuteScalar(null, "SELECT COUNT(*) FROM " + SetSqlSelect_Table() + " WHERE " + strWhere);
		}

		/// <summary>
		/// Gets the count for a specified subset of loaded rows.
		/// </summary>
		/// <returns>The count.</returns>
		/// <param name="datarowviews">Data row views array of selected rows identified in a dataview.</param>
		public int GetCountForDataRowViewSet(DataRowView [] datarowviews)
		{
		  DataRowView datarowview;
		  int intCount = 0;
		  int intRow;

		  for (intRow = 0; intRow < datarowviews.Length; intRow++)
		  {
		    datarowview = datarowviews[intRow];
		    GetData(datarowview);

		    // A row counts when there is no Include descriptor, when Include is not selected, or
		    // when Include's loaded value is true.
		    if ((Include == null) || (!Include.Selected) || (Include.Data))
		    {
		      intCount++;		// selector not set, or selected and true
		    }
		  }

		  return intCount;
		}

		/// <summary>
		/// Gets the row count.
		/// </summary>
		/// <returns>The count.</returns>
		/// <param name="sqlconn">SQL connection.</param>
        public virtual int GetCountNet20(ExtCore_SqlConn sqlconn = null)
        {
            int intSPID;

            return GetCountNet20(sqlconn, out intSPID);
        }

        /// <summary>
        /// Gets the row count.
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="sqlconn">SQL connection.</param>
        /// <param name="intSPID">Integer server identification value.</param>
        public virtual int GetCountNet20(ExtCore_SqlConn sqlconn, out int intSPID)
        {
            SqlCommand sqlcommand;
            System.Threading.Tasks.Task<SqlDataReader> task;
            SqlDataReader sqlDataReader = null;
            string strSQL;
            bool flgLockPrimaryConnection = false;

            intSPID = 0;

            // A null connection means the primary connection is used. It is locked here, and the
            // outer finally unlocks it only when this method took the lock.
            if (sqlconn == null)
            {
                LockPrimaryConnection(ref sqlconn);
                flgLockPrimaryConnection = true;
            }

            // Dynamic and SqlProc connections get a fresh command from sqldatabase. Other
            // connection types may reuse a cached command.
            if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
            {
                sqlcommand = sqldatabase.GetCommand(sqlconn);
            }
            else
            {
                sqlcommand = GetCommand_ReuseIfAble(sqlconn);
            }

            try
            {
                // The batch always starts with SELECT @@SPID, so the first result set holds the
                // server process id. The count query that GetCountNet20_Select appends must be the
                // second statement, because the reader reads exactly two result sets in that
                // order.
                strSQL = "SELECT @@SPID";

                if (Recompile)
                {
                    strSQL += " OPTION (RECOMPILE)\n";
                }

                strSQL += "\n";
                GetCountNet20_Select(ref strSQL);		// allow client to modify query

                sqlcommand.CommandText = strSQL;

                DateTime dtStart;

                // Retries until the reader task succeeds. A failure on a still-open connection is
                // wrapped and thrown. Dynamic and SqlProc connections are closed and the original
                // exception is rethrown. Any other connection is reconnected and the same command
                // runs again, so this loop has no retry limit.
                while (true)
                {
                    sqldatabase.ElapsedTimeOpen(out dtStart);

                    task = sqldatabase.ExecuteReaderAsync(sqlconn, sqlcommand);

                    try
                    {
                        if (DoEvents)
                        {
                            ExtCore_Task.WaitWhileProcessingEvents(context, task);
                        }
                        else
                        {
                            task.Wait();
                        }

                        sqlDataReader = task.Result;

                        break;
                    }
                    catch (Exception exception)
                    {
                        // Cancels the command before the connection state is tested, so a half-run
                        // command is stopped whichever path follows.
                        sqlcommand.Cancel();

                        if (sqlconn.IsOpen())
                        {
                            throw new ExtCore_Exception(exception.GetMessage() + "\n\n" + strSQL + "\n\n" + exception.StackTrace);
                        }

                        sqlconn.Close();

                        if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
                        {
                            // Rethrows with the original stack trace kept, rather than wrapping
                            // the exception as the open-connection branch does.
                            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                        }

                        sqldatabase.Reconnect(sqlconn);
                    }
                }

                try
                {
                    sqlDataReader.Read();

                    // @@SPID comes back as a SQL smallint, so it unboxes only as short. Casting
                    // the boxed value straight to int would throw InvalidCastException.
                    short sIdent = (short)sqlDataReader.GetValue(0);
                    intSPID = sIdent;

                    // Moves to the second result set, which must hold the COUNT as an int in its
                    // first column.
                    sqlDataReader.NextResult();
                    sqlDataReader.Read();

                    RowsFound = (int)sqlDataReader.GetValue(0);

                    // Elapsed time is closed only when both reads succeed. A failed read skips it,
                    // but the finally block still closes the reader.
                    sqldatabase.ElapsedTimeClose(dtStart);
                }
                finally
                {
                    sqlDataReader.Close();
                    sqlDataReader.Dispose();
                }

                return RowsFound;
            }
            finally
            {
                if (flgLockPrimaryConnection)
                {
                    UnlockPrimaryConnection(ref sqlconn);
                }
            }
        }
	}
}
