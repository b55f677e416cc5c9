using System;
using System.Collections.Generic;
using System.Data;

namespace ExtCore
{
	public abstract partial class ExtCore_SqlTable : IComparable
	{
		private const int intSortOrder_Descending = 48683;
		private const int intRequest_CountStar = 53410;
		private const int intApplId_LockBox = 41934;

		public virtual void SetIdentity(int intId)
		{
		}



		public void SetIdentityInsert(ExtCore_SqlConn sqlconn, bool flgSet)
		{
			string strSql;

			if (flgSet)
			{
				// IdentityInsert tracks the state this object last set; calling ON twice or OFF
				// twice throws before any SQL is sent, so ON and OFF must be paired.
				if (IdentityInsert)
					throw new ExtCore_Exception("Identity Insert option already set");

				strSql = "SET IDENTITY_INSERT " + TableName + " ON";
				// The flag is set before the statement runs, so if execution fails the flag and
				// the session no longer agree.
				IdentityInsert = true;
			}
			else
			{
				if (!IdentityInsert)
					throw new ExtCore_Exception("Identity Insert option already off");

				strSql = "SET IDENTITY_INSERT " + TableName + " OFF";
				IdentityInsert = false;
			}

			this.sqldatabase.ExecuteNonQuery(sqlconn, strSql);
		}



		/// <summary>
		/// Same pairing rule as SetIdentityInsert, but the statement is returned for a batch and
		/// the flag changes at once, before the batch is ever executed.
		/// </summary>
		public string SetIdentityInsert_Batch(bool flgSet)
		{
			string strSql;

			if (flgSet)
			{
				if (IdentityInsert)
					throw new ExtCore_Exception("Identity Insert option already set");

				strSql = "SET IDENTITY_INSERT " + TableName + " ON" + "\n";
				IdentityInsert = true;
			}
			else
			{
				if (!IdentityInsert)
					throw new ExtCore_Exception("Identity Insert option already off");

				strSql = "SET IDENTITY_INSERT " + TableName + " OFF" + "\n";
				IdentityInsert = false;
			}

			return (strSql);
		}



		// This function will set the Modified flag for each field in the record, other than the Identity column.
		// It's use is specific to the scenario where a record is created via the constructor (that keys off a record
		// from a recordset) and then changed and marked for delete.

		public void SetModifiedFlags()
		{
			for (int i = 0; i < this.FieldList.Count; i++)
			{
				ExtCore_DescObj descobj = this.FieldList[i];

				if (!descobj.Modified)
				{
					if (descobj != this.descintegerIdentity)
						descobj.Modified = true;
				}
			}
		}



		// this is called by reflection so we must declare it as public

		public void SetOrder(ExtCore_DescObj descobj1)
		{
			strOrder = descobj1.GetSortColumnString();
		}



		/// <summary>
		/// Any value other than intSortOrder_Descending gives the column's default ascending order.
		/// </summary>
		public void SetOrder(ExtCore_DescObj descobj1, int intSortOrder1)
		{
			strOrder = descobj1.GetSortColumnString();

			// if descending sort order
			if (intSortOrder1 == intSortOrder_Descending)
				strOrder += " DESC";
		}



		/// <summary>
		/// Overloads without sort-order arguments always produce ascending order for every column.
		/// </summary>
		public void SetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
		{
			strOrder = descobj1.GetSortColumnString() + "," + descobj2.GetSortColumnString();
		}



		/// <summary>
		/// Each longer overload builds on the one with one fewer column, so every column keeps its
		/// own direction, for example "A DESC,B,C DESC".
		/// </summary>
		public void SetOrder(ExtCore_DescObj descobj1, int intSortOrder1, ExtCore_DescObj descobj2, int intSortOrder2)
		{
			SetOrder(descobj1, intSortOrder1);
			strOrder = strOrder + "," + descobj2.GetSortColumnString();

			// if descending sort order
			if (intSortOrder2 == intSortOrder_Descending)
				strOrder += " DESC";
		}



		public void SetOrder(ExtCore_DescObj descobj1, int intSortOrder1,
			ExtCore_DescObj descobj2, int intSortOrder2, ExtCore_DescObj descobj3, int intSortOrder3)
		{
			SetOrder(descobj1, intSortOrder1, descobj2, intSortOrder2);
			strOrder = strOrder + "," + descobj3.GetSortColumnString();

			// if descending sort order
			if (intSortOrder3 == intSortOrder_Descending)
				strOrder += " DESC";
		}



		public void SetOrder(ExtCore_DescObj descobj1, int intSortOrder1,
			ExtCore_DescObj descobj2, int intSortOrder2, ExtCore_DescObj descobj3, int intSortOrder3,
			ExtCore_DescObj descobj4, int intSortOrder4)
		{
			SetOrder(descobj1, intSortOrder1, descobj2, intSortOrder2, descobj3, intSortOrder3);
			strOrder = strOrder + "," + descobj4.GetSortColumnString();

			// if descending sort order
			if (intSortOrder4 == intSortOrder_Descending)
				strOrder += " DESC";
		}



		public void SetOrder(ExtCore_DescObj descobj1, int intSortOrder1,
			ExtCore_DescObj descobj2, int intSortOrder2, ExtCore_DescObj descobj3, int intSortOrder3,
			ExtCore_DescObj descobj4, int intSortOrder4, ExtCore_DescObj descobj5, int intSortOrder5)
		{
			SetOrder(descobj1, intSortOrder1, descobj2, intSortOrder2, descobj3, intSortOrder3, descobj4, intSortOrder4);
			strOrder = strOrder + "," + descobj5.GetSortColumnString();

			// if descending sort order
			if (intSortOrder5 == intSortOrder_Descending)
				strOrder += " DESC";
		}



		public void SetOrder(ExtCore_DescObj descobj1, int intSortOrder1,
			ExtCore_DescObj descobj2, int intSortOrder2, ExtCore_DescObj descobj3, int intSortOrder3,
			ExtCore_DescObj descobj4, int intSortOrder4, ExtCore_DescObj descobj5, int intSortOrder5,
			ExtCore_DescObj descobj6, int intSortOrder6)
		{
			SetOrder(descobj1, intSortOrder1, descobj2, intSortOrder2, descobj3, intSortOrder3, descobj4, intSortOrder4,
				descobj5, intSortOrder5);
			strOrder = strOrder + "," + descobj6.GetSortColumnString();

			// if descending sort order
			if (intSortOrder6 == intSortOrder_Descending)
				strOrder += " DESC";
		}



		public void SetOrder(ExtCore_DescObj descobj1, int intSortOrder1,
			ExtCore_DescObj descobj2, int intSortOrder2, ExtCore_DescObj descobj3, int intSortOrder3,
			ExtCore_DescObj descobj4, int intSortOrder4, ExtCore_DescObj descobj5, int intSortOrder5,
			ExtCore_DescObj descobj6, int intSortOrder6, ExtCore_DescObj descobj7, int intSortOrder7)
		{
			SetOrder(descobj1, intSortOrder1, descobj2, intSortOrder2, descobj3, intSortOrder3, descobj4, intSortOrder4,
				descobj5, intSortOrder5, descobj6, intSortOrder6);
			strOrder = strOrder + "," + descobj7.GetSortColumnString();

			// if descending sort order
			if (intSortOrder7 == intSortOrder_Descending)
				strOrder += " DESC";
		}



		public void SetOrder(ExtCore_DescObj descobj1, ExtCore_SortOrder sortorder1, ExtCore_DescObj descobj2, ExtCore_SortOrder sortorder2)
		{
			SetOrder(descobj1, sortorder1 == ExtCore_SortOrder.Descending ? intSortOrder_Descending : 0, descobj2, sortorder2 == ExtCore_SortOrder.Descending ? intSortOrder_Descending : 0);
		}



		public void SetOrder(ExtCore_DescObj[] arraydescobj)
		{
			strOrder = string.Join(",", Array.ConvertAll(arraydescobj, descobj => descobj.GetSortColumnString()));
		}



		public void SetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3)
		{
			strOrder = descobj1.GetSortColumnString() + "," + descobj2.GetSortColumnString() + "," + descobj3.GetSortColumnString();
		}



		public void SetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4)
		{
			strOrder = descobj1.GetSortColumnString() + "," + descobj2.GetSortColumnString() + "," + descobj3.GetSortColumnString() + "," + descobj4.GetSortColumnString();
		}



		public void SetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5)
		{
			strOrder = descobj1.GetSortColumnString() + "," + descobj2.GetSortColumnString() + "," + descobj3.GetSortColumnString() + "," + descobj4.GetSortColumnString() + "," + descobj5.GetSortColumnString();
		}



		public void SetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6)
		{
			strOrder = descobj1.GetSortColumnString() + "," + descobj2.GetSortColumnString() + "," + descobj3.GetSortColumnString() + "," + descobj4.GetSortColumnString() + "," + descobj5.GetSortColumnString() + "," + descobj6.GetSortColumnString();
		}



		public void SetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6, ExtCore_DescObj descobj7)
		{
			strOrder = descobj1.GetSortColumnString() + "," + descobj2.GetSortColumnString() + "," + descobj3.GetSortColumnString() + "," + descobj4.GetSortColumnString() + "," + descobj5.GetSortColumnString() + "," + descobj6.GetSortColumnString() + "," + descobj7.GetSortColumnString();
		}


		public void SetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6, ExtCore_DescObj descobj7, ExtCore_DescObj descobj8)
		{
			strOrder = descobj1.GetSortColumnString() + "," + descobj2.GetSortColumnString() + "," + descobj3.GetSortColumnString() + "," + descobj4.GetSortColumnString() + "," + descobj5.GetSortColumnString() + "," + descobj6.GetSortColumnString() + "," + descobj7.GetSortColumnString() + "," + descobj8.GetSortColumnString();
		}


		public void SetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6, ExtCore_DescObj descobj7, ExtCore_DescObj descobj8, ExtCore_DescObj descobj9)
		{
			strOrder = descobj1.GetSortColumnString() + "," + descobj2.GetSortColumnString() + "," + descobj3.GetSortColumnString() + "," + descobj4.GetSortColumnString() + "," + descobj5.GetSortColumnString() + "," + descobj6.GetSortColumnString() + "," + descobj7.GetSortColumnString() + "," + descobj8.GetSortColumnString() + "," + descobj9.GetSortColumnString();
		}


		// SetOwner() is a complement to ConcatenateSql_All() and SetSqlSelect()

		public void SetOwner(object objPanelFormOwner)
		{
			panelformOwner_Actual = objPanelFormOwner;
		}



		// assumes "drow"

		public void SetRowNumber()
		{
			// With no current row the number is -1 rather than an error.
			if (drow == null)
			{
				RowNumber = -1;
				return;
			}

			// RowNumber is the raw index in dtable.Rows, counting deleted rows before the match,
			// not the position among live rows.
			for (int i = 0; i < dtable.Rows.Count; i++)
			{
				DataRow drow_Test = dtable.Rows[i];

				if (drow_Test.RowState == System.Data.DataRowState.Deleted)
					continue;

				if (drow_Test == drow)
				{
					RowNumber = i;
					return;
				}
			}

			// Reaching here means drow is not a live row of dtable, which is treated as an error.
			throw new ExtCore_Exception((string)null);
		}



		public void SetSalt()
		{
			if (this.descintegerSalt == null)
				throw new ExtCore_Exception("Salt descriptor not specified.");

			// Only the low 32 bits of the tick count are kept, so the salt may be negative and
			// wraps around roughly every seven minutes.
			descintegerSalt.Data = (int)DateTime.Now.Ticks;

			// A zero salt is retried once after a short pause; on Mobile there is no pause, so the
			// retry can still give zero.
			if (descintegerSalt.Data == 0)
			{
				// on PocketPC, for some reason the above is returning zero on the third run after a cold-boot.
				// the behaviour is reproducable.

				if (context.@global.PlatformType != ExtCore_PlatformType.Mobile)
					System.Threading.Thread.Sleep(10);

				descintegerSalt.Data = (int)DateTime.Now.Ticks;
			}
		}



		public void SetSqlPageLevelCompression(ExtCore_SqlConn sqlconn)
		{
			// This rebuilds every partition of the table, which can take a long time on a large
			// table.
			string tsSql = "ALTER TABLE " + TableName + " REBUILD PARTITION = ALL WITH (DATA_COMPRESSION = PAGE)";
			this.SqlExecuteNonQuery(sqlconn, tsSql);
		}



		// Nested Ands 1 -

		public string SetSqlSelect()
		{
			return (SetSqlSelect(null, null));
		}



		// Nested Ands 2 -

		// Call before calling NextRow() or GetDataReader()

		public string SetSqlSelect(string strWhere, string strOrder)
		{
			if (this.database == null)
				throw new ExtCore_Exception("Object reference not set to an instance of an object,\n" +
					"(" + TableName + ".sqldatabase == null) on table (" + DisplayName + ")\n" +
					"" + ExtCore_Debug.GetSourceLoc("SetSqlSelect"));
			
			// Null means "use the table's stored filter or order"; an empty string is kept as
			// given and suppresses that clause.
			if (strWhere == null)
				strWhere = this.strWhere;

			if (strOrder == null)
				strOrder = this.strOrder;

			this.strSql = "";

			// Servers flagged as neither SQL2005 nor SQL2012 limit rows with SET ROWCOUNT around
			// the select instead of TOP; the matching reset to 0 is appended at the end so the
			// limit does not carry over to later statements on the connection.
			if (context.@global.PlatformType != ExtCore_PlatformType.Mobile)
			{
				if (!sqldatabase.SQL2005 && !sqldatabase.SQL2012)
				{
					if (strTop != "")
						this.strSql = strSql + "SET ROWCOUNT " + strTop + "\n";
				}
			}

			this.strSql += "SELECT ";

			// Mobile and the flagged server versions take TOP inside the select itself, so strTop
			// must be a bare number of rows.
			if (context.@global.PlatformType == ExtCore_PlatformType.Mobile)
			{
				if (strTop != "")
					this.strSql = strSql + "TOP " + strTop + " ";
			}
			else if (sqldatabase.SQL2005 || sqldatabase.SQL2012)
			{
				if (strTop != "")
					this.strSql = strSql + "TOP " + strTop + " ";
			}

			if (Distinct)
			{
				this.strSql += "DISTINCT ";
			}

			if (RowNumberOver)
			{
				if ((strOrder == null) || (strOrder.Trim() == ""))
					throw new ExtCore_Exception("strOrder not Set or is NULL\n" + ExtCore_Debug.GetSourceLoc("SetSqlSelect"));

				// This resets only the local strSql field text for the paged form; the CTE
				// replaces any prefix built above.
				strSql = "";

				// Paging wraps the select in a CTE that numbers rows by strOrder, which is why
				// strOrder must be set; the earlier TOP, DISTINCT and ROWCOUNT text is discarded
				// by the reset above.
				this.strSql = strSql + "WITH Results AS (SELECT " + strSelect + ", ROW_NUMBER() OVER (ORDER BY " + strOrder + ") AS NextRow ";
				this.strSql = strSql + "FROM " + SetSqlSelect_Table();

				this.SetSqlSelect_Where(ref strSql);

				this.strSql += ")";

				if (this.RowNumberOver)
				{
					// Both bounds are exclusive: with intLowerBand 10 and intUpperBand 21 the rows
					// returned are NextRow 11 through 20.
					this.strSql = strSql + " SELECT * FROM Results WHERE NextRow > " + intLowerBand.ToString()
						+ " AND NextRow < " + intUpperBand.ToString();
				}

				if (DebugOpt)
				{
					ExtCore_Util.DisplayInformation(context, "HERE:\n" + strSql);
				}
			}
			else
			{
				// A count request replaces the column list with COUNT (*) but still keeps the
				// joins, filter, grouping and ordering.
				if (RequestType == intRequest_CountStar)
				{
					strSql = strSql + "COUNT (*) FROM " + SetSqlSelect_Table();
				}
				else
				{
					strSql = strSql + strSelect + " FROM " + SetSqlSelect_Table();
				}

				SetSqlSelect_Where(ref strSql);

				if (descobjGroupBy != null)
					this.strSql = strSql + "\nGROUP BY " + descobjGroupBy.SqlColName;

				if (strOrder != "")
					this.strSql = strSql + "\nORDER BY " + strOrder;

				// Single-threaded plans are forced only for this one application id; Recompile may
				// add a second OPTION clause after it.
				if (context.@global.ApplID == intApplId_LockBox)
					this.strSql += "\nOPTION (MAXDOP 1)";

				if (this.Recompile)
					this.strSql += "\nOPTION (RECOMPILE)";
			}

			// The trailing newline lets callers append further statements, such as the ROWCOUNT
			// reset, without joining lines.
			this.strSql += "\n";

			// Must mirror the opening SET ROWCOUNT condition exactly, otherwise the row limit
			// stays active for the rest of the session.
			if (context.@global.PlatformType != ExtCore_PlatformType.Mobile)
			{
				if (!sqldatabase.SQL2005 && !sqldatabase.SQL2012)
				{
					if (strTop != "")
						this.strSql += "SET ROWCOUNT 0\n";
				}
			}

			return (strSql);
		}



		public string SetSqlSelect_Table()
		{
			string strTableNameLocal = TableName;

			// TableNameAs is appended whenever it is non-null, so an empty alias would still
			// produce " AS ".
			if (TableNameAs != null)
				strTableNameLocal += " AS " + TableNameAs;

			if (strWith != "")
				strTableNameLocal += " WITH (" + strWith + ")";

			strTableNameLocal += SetSqlSelect_Table_Join();
			return (strTableNameLocal);
		}



		public string SetSqlSelect_Table_Join()
		{
			string strJoin = "";

			// Joins are emitted depth-first: each joined table's own joins follow its ON clause,
			// so nested tables must refer only to aliases already introduced.
			for (int i = 0; i < JoinList.Count; i++)
			{
				ExtCore_SqlJoin sqljoin = JoinList[i];

				if (sqljoin.Outer)
				{
					strJoin = strJoin + "\nLEFT OUTER JOIN " + sqljoin.sqltable.TableName;
					if (sqljoin.sqltable.TableNameAs != null)
						strJoin = strJoin + " AS " + sqljoin.sqltable.TableNameAs;

					strJoin = strJoin + " ON " + sqljoin.strWhere;
				}
				else
				{
					strJoin = strJoin + "\nINNER JOIN " + sqljoin.sqltable.TableName;
					if (sqljoin.sqltable.TableNameAs != null)
						strJoin = strJoin + " AS " + sqljoin.sqltable.TableNameAs;

					strJoin = strJoin + " ON " + sqljoin.strWhere;
				}

				strJoin += sqljoin.sqltable.SetSqlSelect_Table_Join();
			}

			return (strJoin);
		}



		public string SetSqlSelect_Table_NameOnly()
		{
			string strTableNameLocal = TableName;

			if (TableNameAs != null)
				strTableNameLocal += " AS " + TableNameAs;

			return (strTableNameLocal);
		}



		/// <summary>
		/// Overrides must leave strSql unchanged when there is no filter; a non-empty strWhere is
		/// wrapped in parentheses so its own OR terms stay grouped.
		/// </summary>
		public virtual void SetSqlSelect_Where(ref string strSql)
		{
			if (strWhere != "")
				strSql = strSql + " WHERE (" + strWhere + ")";
		}



		/// <summary>
		/// This form uses no aliases, table hints, nested joins or paging, and relies on SQL Server
		/// FOR XML output.
		/// </summary>
		public void SetSqlSelectXml()
		{
			strSql = "SELECT " + strSelect + " FROM " + TableName;

			for (int i = 0; i < JoinList.Count; i++)
			{
				ExtCore_SqlJoin sqljoin = JoinList[i];

				if (sqljoin.Outer)
				{
					strSql = strSql + " LEFT OUTER JOIN " + sqljoin.sqltable.TableName + " ON " + sqljoin.strWhere;
				}
				else
				{
					strSql = strSql + " INNER JOIN " + sqljoin.sqltable.TableName + " ON " + sqljoin.strWhere;
				}
			}

			if (strWhere != "")
				strSql = strSql + " WHERE (" + strWhere + ")";

			if (strOrder != "")
				strSql = strSql + " ORDER BY " + strOrder;

			// this kicks-in the automatic XML data retrieval

			strSql += " FOR XML AUTO, ELEMENTS";
		}



		public void SetTreeChecked(ExtCore_SqlTable_TreeState tabletreestate, ExtCore_SqlTable sqltableAttributeAssignment)
		{
			// Walking the rows moves the current record, which would corrupt a record that is
			// being built.
			if (XmrPreparingRecord)
			{
				throw new Exception(ExtCore_Debug.GetSourceLoc("SetTreeChecked") + " - operation prohibited -- currently building a record");
			}

			// Only the base table may run this, because the dictionary lookups below resolve
			// against it.
			if (sqltableBase != this)
			{
				throw new Exception(ExtCore_Debug.GetSourceLoc("SetTreeChecked"));
			}

			// we are getting all object, attribute and profile

			for (int i = 0; i < this.RowCountGeneric; i++)
			{
				SetCurrentRecordGeneric(i);

				tabletreestate.XmrCreateRecord();
				tabletreestate.TreeId.Data = descintegerIdentity.Data;
				tabletreestate.XmrDeployRecord();
			}

			// now go through the junction records that we retrieved

			for (int i = 0; i < sqltableAttributeAssignment.RowCountGeneric; i++)
			{
				// a junction record is built from a primary key record and a foreign key record, so pull out the key we will need..

				sqltableAttributeAssignment.SetCurrentRecordGeneric(i);
				// The junction's attribute key finds the matching record; keys with no match are
				// skipped quietly.
				ExtCore_DataRecord dr_Attribute = GetRecordThruDictionaryGeneric(sqltableAttributeAssignment.descintegerAttributeKey.Data);

				// and if it is not null (it should not be), then map the relationship.. pass the IsItem (true) argument

				if (dr_Attribute != null)
				{
					AssignTreeChecked(dr_Attribute, tabletreestate,
						sqltableAttributeAssignment.descintegerIdentity.Data, true);
				}
			}
		}



		// This function is kind of like SetTreeChecked(), except we are looking for the "NOT" folder record of a tree
		// and checking off everything under it (so not technically of course).

		// A lot of inefficiency here but we under do not expect the folder to contain more than a hundred or so objects.
		// The bulk of the looping is for the folders, of which there should not be many.

		public void SetTreeChecked_NotItems(ExtCore_SqlTable_TreeState tabletreestate)
		{
			if (XmrPreparingRecord)
			{
				throw new Exception(ExtCore_Debug.GetSourceLoc("SetTreeChecked_NotItems") + " - operation prohibited -- currently building a record");
			}

			if (sqltableBase != this)
			{
				throw new Exception(ExtCore_Debug.GetSourceLoc("SetTreeChecked_NotItems"));
			}

			// The folder record whose key is 5 is the one whose descendants are checked; if it is
			// absent this throws.
			ExtCore_DataRecord dr_NotBranch = GetRecordThruDictionaryGeneric(5);

			if (dr_NotBranch == null)
			{
				throw new Exception(ExtCore_Debug.GetSourceLoc("SetTreeChecked_NotItems") + " - \"Not\" attribute folder not found");
			}

			SetTreeChecked_NotItems(tabletreestate, dr_NotBranch.Descendants);
		}



		public void SetTreeChecked_NotItems(ExtCore_SqlTable_TreeState tabletreestate, List<ExtCore_DataRecord> listDescendants)
		{
			for (int i = 0; i < listDescendants.Count; i++)
			{
				ExtCore_DataRecord dr_Item = listDescendants[i];

				// Folders are not checked themselves; the method recurses into them so only leaf
				// items are assigned.
				if (descboolIsFolder.GetGenericData(dr_Item))
				{
					SetTreeChecked_NotItems(tabletreestate, dr_Item.Descendants);
				}
				else
				{
					// Zero is passed where SetTreeChecked passes the junction identity.
					AssignTreeChecked(dr_Item, tabletreestate, 0, true);					// remember, we use zero for Not

					// NestingLevel is initialized here and then counts up according to recursive calls and if
					// children were encountered..  so we have to RESET this back to zero at the end

					this.NestingLevel = 0;

				}

			}

		}



		/// <summary>
		/// These filter setters affect only fields with SupportsUserFilter; other fields keep their
		/// current values.
		/// </summary>
		public void SetUserFilter_DateFrom(DateTime datetime)
		{
			foreach (ExtCore_DescObj descobj in this.FieldList)
			{
				if (descobj.SupportsUserFilter)
				{
					descobj.WhereDateFrom = datetime;
					descobj.WhereDateFromNullValue = false;
				}
			}
		}



		public void SetUserFilter_DateFromNullValue()
		{
			foreach (ExtCore_DescObj descobj in this.FieldList)
			{
				if (descobj.SupportsUserFilter)
				{
					// The null-value flag, not the MinValue date, marks the bound as cleared.
					descobj.WhereDateFrom = DateTime.MinValue;
					descobj.WhereDateFromNullValue = true;
				}
			}
		}



		// passing zero here clears this to default

		public void SetUserFilter_DateSelection(int intSelection)
		{
			foreach (ExtCore_DescObj descobj in this.FieldList)
			{
				if (descobj.SupportsUserFilter)
				{
					descobj.WhereDateSelection = intSelection;
				}
			}
		}



		public void SetUserFilter_DateTo(DateTime datetime)
		{
			foreach (ExtCore_DescObj descobj in this.FieldList)
			{
				if (descobj.SupportsUserFilter)
				{
					descobj.WhereDateTo = datetime;
					descobj.WhereDateToNullValue = false;
				}
			}
		}



		public void SetUserFilter_DateToNullValue()
		{
			foreach (ExtCore_DescObj descobj in this.FieldList)
			{
				if (descobj.SupportsUserFilter)
				{
					descobj.WhereDateTo = DateTime.MinValue;
					descobj.WhereDateToNullValue = true;
				}
			}
		}



		public void SetUserFilter_SQL(string strSql)
		{
			foreach (ExtCore_DescObj descobj in this.FieldList)
			{
				if (descobj.SupportsUserFilter)
				{
					descobj.Where = strSql;
				}
			}
		}



		public static void SetWhere(ExtCore_Context context, string strColumn, ExtCore_DescString descstr, ref string strWork, ref bool flgQualify)
		{
			// don't change the code but, in the customization file, it will be - "a.Text.StartsWith(strParam..."

			// exit if no data

			if (descstr == null)
				return;

			if (descstr.Text == "")
				return;

			// A prefix match: the text "Ab" becomes LIKE "Ab%". Wildcards already in the text are
			// not escaped.
			string strPerd = StringFromRelation(context, strColumn, " LIKE ", descstr.Text + "%");
			// StringFromAnd joins this term to any earlier ones in strWork; flgQualify stays true
			// once any term is added and is never reset here.
			strWork = StringFromAnd(context, strWork, strPerd);

			flgQualify = true;
		}



		// Nested Ands 3

		public static void SetWhere(ExtCore_Context context, ExtCore_DescObj descobj, ExtCore_DescString descstr, ref string strWork, ref bool flgQualify)
		{
			SetWhere(context, descobj.SqlColName, descstr, ref strWork, ref flgQualify);
		}



		public static void SetWhere(ExtCore_Context context, string strColumn, string strText, ref string strWork, ref bool flgQualify)
		{
			// don't change the code but, in the customization file, it will be - "a.Text.StartsWith(strParam..."

			// exit if no data
			if (strText == null)
				return;

			if (strText == "")
				return;

			string strPerd = StringFromRelation(context, strColumn, " LIKE ", strText + "%");
			strWork = StringFromAnd(context, strWork, strPerd);

			flgQualify = true;
		}



		// Nested Ands 4

		public static void SetWhere(ExtCore_Context context, ExtCore_DescObj descobj, string strText, ref string strWork, ref bool flgQualify)
		{
			SetWhere(context, descobj.SqlColName, strText, ref strWork, ref flgQualify);
		}



		public static void SetWhere(ExtCore_Context context, string strColumn, string strText, ref string strWork, ref bool flgQualify, string strnotflag)
		{
			// don't change the code but, in the customization file, it will be - "a.Text.StartsWith(strParam..."

			// exit if no data
			if (strText == null)
				return;

			if (strText == "")
				return;

			string strPerd = StringFromRelation(context, strColumn, " Like ", "%");
			strWork = StringFromAnd(context, strWork, strPerd);

			flgQualify = true;
		}



		// Nested Ands 5

		public static void SetWhere(ExtCore_Context context, ExtCore_DescObj descobj, string strText, ref string strWork, ref bool flgQualify, string strnotflag)
		{
			SetWhere(context, descobj.SqlColName, strText, ref strWork, ref flgQualify, strnotflag);
		}



		// Nested Ands 6

		public static void SetWhere(ExtCore_Context context, string strSql, ref string strWork, ref bool flgQualify)
		{
			// exit if no data
			if (strSql == null)
				return;

			if (strSql == "")
				return;

			// Raw SQL is added as given, so the caller owns its correctness and quoting.
			strWork = StringFromAnd(context, strWork, strSql);

			flgQualify = true;
		}

		public static void SetWhere_Core(ExtCore_Context context, string strColumn, ExtCore_DescString descstr, ref string strWork, ref bool flgQualify)
		{
			// don't change the code but, in the customization file, it will be - "a.Text.StartsWith(strParam..."

			// exit if no data

			if (descstr == null)
				return;

			if (descstr.Text == "")
				return;

			string strPerd = StringFromRelation(context, strColumn, " LIKE ", descstr.Text + "%");
			strWork = StringFromAnd(context, strWork, strPerd);

			flgQualify = true;
		}



		// Nested Ands 3

		public static void SetWhere_Core(ExtCore_Context context, ExtCore_DescObj descobj, ExtCore_DescString descstr, ref string strWork, ref bool flgQualify)
		{
			SetWhere_Core(context, descobj.SqlColName, descstr, ref strWork, ref flgQualify);
		}



		public static void SetWhere_Core(ExtCore_Context context, string strColumn, string strText, ref string strWork, ref bool flgQualify)
		{
			// don't change the code but, in the customization file, it will be - "a.Text.StartsWith(strParam..."

			// exit if no data
			if (strText == null)
				return;

			if (strText == "")
				return;

			string strPerd = StringFromRelation(context, strColumn, " LIKE ", strText + "%");
			strWork = StringFromAnd(context, strWork, strPerd);

			flgQualify = true;
		}



		// Nested Ands 4

		public static void SetWhere_Core(ExtCore_Context context, ExtCore_DescObj descobj, string strText, ref string strWork, ref bool flgQualify)
		{
			SetWhere_Core(context, descobj.SqlColName, strText, ref strWork, ref flgQualify);
		}



		public static void SetWhere_Core(ExtCore_Context context, string strColumn, string strText, ref string strWork, ref bool flgQualify, string strnotflag)
		{
			// don't change the code but, in the customization file, it will be - "a.Text.StartsWith(strParam..."

			// exit if no data
			if (strText == null)
				return;

			if (strText == "")
				return;

			string strPerd = StringFromRelation(context, strColumn, " Like ", "%");
			strWork = StringFromAnd(context, strWork, strPerd);

			flgQualify = true;
		}



		// Nested Ands 5

		public static void SetWhere_Core(ExtCore_Context context, ExtCore_DescObj descobj, string strText, ref string strWork, ref bool flgQualify, string strnotflag)
		{
			SetWhere_Core(context, descobj.SqlColName, strText, ref strWork, ref flgQualify, strnotflag);
		}



		// Nested Ands 6

		public static void SetWhere_Core(ExtCore_Context context, string strSql, ref string strWork, ref bool flgQualify)
		{
			// exit if no data
			if (strSql == null)
				return;

			if (strSql == "")
				return;

			strWork = StringFromAnd(context, strWork, strSql);

			flgQualify = true;
		}



		/// <summary>
		/// This function will move to the next record in a SqlDataReader
		/// </summary>

		public bool SkipNext()
		{
			// Advances the open reader; the caller must have started a query before calling this.
			bool flgRead = sqldatareader.Read();

			if (!flgRead)
				return (flgRead);

			// otherwise fall through...
			return (true);
		}



		/// <summary>
		/// This function will skip
		/// </summary>
		/// <param name="intRowsToSkip">Rows to skip</param>

		public bool SkipNextRows(int intRowsToSkip)
		{
			bool flgRead;

			// Stops at the first failed read and returns false; zero or a negative count reads
			// nothing and returns true.
			for (int i = 1; i <= intRowsToSkip; i++)
			{
				flgRead = SkipNext();

				if (!flgRead)
					return (flgRead);
			}

			// otherwise fall through...
			return (true);
		}



		public string SqlAbortIfError(string strCommand)
		{
			// strCommand must end with a newline, or its last statement runs into SET XACT_ABORT
			// OFF.
			return "SET XACT_ABORT ON\n" + strCommand + "SET XACT_ABORT OFF\n";
		}



		public void SqlAlter(ExtCore_SqlConn sqlconn)
		{
			this.dataprovider.SqlAlter(sqlconn);
		}



		public void SqlClear()
		{
			this.dataprovider.SqlClear();
		}



		public (bool flag, string strErrorMessage) SqlConstrain_Check(ExtCore_SqlConn sqlconn, ExtCore_SqlCheckConstraint sqlcheckconstraint, bool flgConditional = false)
		{
			// The check expression is inserted verbatim into the DDL.
			string strSql = "ALTER TABLE " + TableName + " ADD CONSTRAINT " + sqlcheckconstraint.Name + " CHECK (" + sqlcheckconstraint.strCheck + ")";

			try
			{
				sqldatabase.ExecuteNonQuery(sqlconn, strSql);
			}
			catch (Exception e)
			{
				// we only pass this on IF we are not flgConditional -- meaning this is not a critical error

				if (flgConditional)
					return (true, "Unable to create check constraint "
						+ sqlcheckconstraint.Name
						+ " for table "
						+ TableName
						+ " -- error = "
						+ e.GetMessage());
				
				// Rethrowing with throw keeps the original stack trace.
				throw;
			}

			return (false, null);
		}



		public (bool flag, string strErrorMessage) SqlConstrain_Foreign(ExtCore_SqlConn sqlconn,
			ExtCore_DescObj descobj, string strTableRef, string strColumnRef, bool flgConditional = false)
		{
			// The referenced column is resolved by name and then stripped of any qualifier, so
			// "Tbl.Col" and "Col" give the same constraint.
			strColumnRef = GetName(context, strColumnRef);

			// If our "strColumnRef" is being given as fully qualified (as some are), we find the column name -- in either case we have to use a qualified name

			strColumnRef = GetUnqualColumnName(strColumnRef);

			string strConstraint = GetConstraintName(descobj, strColumnRef);

			string strSql = "ALTER TABLE " + TableName + " ADD CONSTRAINT "
				+ strConstraint + " FOREIGN KEY ( " + descobj.Name + ") REFERENCES " + strTableRef
				+ "(" + strColumnRef + ")";

			if (DebugOpt)
			{
				ExtCore_Util.DisplayInformation(context, strSql);
			}

			try
			{
				sqldatabase.ExecuteNonQuery(sqlconn, strSql);
			}

			catch (ExtCore_OurSqlException e)
			{
				// we only pass this on IF we are not flgConditional -- meaning this is not a critical error

				string strErrorMessage = "Unable to create foreign constraint "
						+ strConstraint
						+ " on table " + DisplayName
						+ " with NOCHECK -- error = " + e.GetMessage();

				if (flgConditional)
					return (true, strErrorMessage);
				else
					throw new ExtCore_Exception(strErrorMessage);
			}

			return (false, null);
		}
	}
}
