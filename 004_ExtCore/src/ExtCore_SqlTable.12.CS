using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace ExtCore
{
	public abstract partial class ExtCore_SqlTable : IComparable
	{
	#region GetVoterElectionName methods

		public virtual string GetVoterElectionName(int intVoterElectionId) => null;
		public virtual string GetVoterElectionShortName(int intVoterElectionId) => null;

	#endregion // GetVoterElectionName methods

	#region public methods

		public int GetSubscriberCount_OpeningRecord()
		{ if (EventHandler_OpeningRecord == null)
				{ return 0; }

			var arraydelObservers = EventHandler_OpeningRecord.GetInvocationList();
			if (arraydelObservers == null)
				{ return 0; }

		int intRes = arraydelObservers.Count();
			return intRes; }

		public int GetSubscriberCount_RecordCreated()
		{ if (EventHandler_RecordCreated == null)
				{ return 0; }

			var arraydelObservers = EventHandler_RecordCreated.GetInvocationList();
			if (arraydelObservers == null)
				{ return 0; }

		int intRes = arraydelObservers.Count();
			return intRes; }

		public int GetSubscriberCount_RecordDeleted()
		{ if (EventHandler_RecordDeleted == null)
				{ return 0; }

			var arraydelObservers = EventHandler_RecordDeleted.GetInvocationList();
			if (arraydelObservers == null)
				{ return 0; }

		int intRes = arraydelObservers.Count();
			return intRes; }

		public int GetSubscriberCount_RecordUpdated()
		{ if (EventHandler_RecordUpdated == null)
				{ return 0; }

			var arraydelObservers = EventHandler_RecordUpdated.GetInvocationList();
			if (arraydelObservers == null)
				{ return 0; }

		int intRes = arraydelObservers.Count();
			return intRes; }

		public int GetSubscriberCount_TableUpdated()
		{ if (EventHandler_TableUpdated == null)
				{ return 0; }

			var arraydelObservers = EventHandler_TableUpdated.GetInvocationList();
			if (arraydelObservers == null)
				{ return 0; }

		int intRes = arraydelObservers.Count();
			return intRes; }

		public decimal GetSumDecimal(string strSumColumn)
		{ return GetSumDecimal(null, strSumColumn); }

		public decimal GetSumDecimal(ExtCore_SqlConn sqlconn, string strSumColumn)
		{ object objRes;			
			if (strWhere == "")
				{ objRes = sqldatabase.ExecuteScalar(sqlconn, "SELECT SUM(" + strSumColumn + ") FROM " + SetSqlSelect_Table()); }
				else
				{ objRes = sqldatabase.ExecuteScalar(sqlconn, "SELECT SUM(" + strSumColumn + ") FROM " + SetSqlSelect_Table() + " WHERE " + strWhere, this.sqlparmlistWhere); }

			switch (objRes)
			{ case decimal decRes:
					this.SumDecimal = decRes;
					break;
				default:
					this.SumDecimal = 0.00M;
					break; }

			return this.SumDecimal; }

		public int GetSumForDataRowViewSet_Bool(DataRowView [] datarowviews, ExtCore_DescBool descbool)
		{ DataRowView datarowview;

		int ix;
		int intSum = 0;

			for (ix = 0; ix < datarowviews.Length; ++ix)
			{ datarowview = datarowviews[ix];

				this.GetData(datarowview);

				if (this.Include != null && this.Include.Selected && !this.Include.Data)
					{ continue; }

				if (descbool.Data)
					{ ++intSum; } }

			return intSum; }

		public decimal GetSumForDataRowViewSet_Decimal(DataRowView [] datarowviews, ExtCore_DescDecimal descdec)
		{ DataRowView datarowview;

		int ix;
		decimal decSum = 0.00M;

			for (ix = 0; ix < datarowviews.Length; ++ix)
			{ datarowview = datarowviews[ix];

				this.GetData(datarowview);

				if (this.Include != null && this.Include.Selected && !this.Include.Data)
					{ continue; }

				decSum += descdec.Data; }

			return decSum; }

		public int GetSumForDataRowViewSet_Integer(DataRowView [] datarowviews, ExtCore_DescInteger descint)
		{ DataRowView datarowview;

		int ix;
		int intSum = 0;

			for (ix = 0; ix < datarowviews.Length; ++ix)
			{ datarowview = datarowviews[ix];

				this.GetData(datarowview);

				if (this.Include != null && this.Include.Selected && !this.Include.Data)
					{ continue; }

				intSum += descint.Data; }

			return intSum; }

		public long GetSumForDataRowViewSet_Long(DataRowView [] datarowviews, ExtCore_DescLong desclong)
		{ DataRowView datarowview;

		int ix;
		long lngSum = 0;

			for (ix = 0; ix < datarowviews.Length; ++ix)
			{ datarowview = datarowviews[ix];

				this.GetData(datarowview);

				if (this.Include != null && this.Include.Selected && !this.Include.Data)
					{ continue; }

				lngSum += desclong.Data; }

			return lngSum; }

		public int GetSumInt(string strSumColumn)
		{ object objRes;			
			if (strWhere == "")
				{ objRes = sqldatabase.ExecuteScalar(null, "SELECT SUM(" + strSumColumn + ") FROM " + SetSqlSelect_Table()); }
				else
				{ objRes = sqldatabase.ExecuteScalar(null, "SELECT SUM(" + strSumColumn + ") FROM " + SetSqlSelect_Table() + " WHERE " + strWhere); }

			switch (objRes)
			{ case int intRes:
					this.SumInt = intRes;
					break;
				default:
					this.SumInt = 0;
					break; }

			return this.SumInt; }

		public object GetSumObject(string strSumColumn)
		{ object objRes;			
			if (strWhere == "")
				{ objRes = sqldatabase.ExecuteScalar(null, "SELECT SUM(" + strSumColumn + ") FROM " + SetSqlSelect_Table()); }
				else
				{ objRes = sqldatabase.ExecuteScalar(null, "SELECT SUM(" + strSumColumn + ") FROM " + SetSqlSelect_Table() + " WHERE " + strWhere); }

			return objRes; }

		public string GetTableDescription()
		{ return this.GetTableDescription(false); }

		public string GetTableDescription(bool flgQuote)
		{ string strRes = this.TableName + " (" + this.DisplayName + ")";

			if (flgQuote)
				{ strRes = "\"" + strRes + "\""; }


			return strRes; }

		public string GetTableIdName()
		{ string strClassName = this.GetType().Name;
			string strRes;

			if (strClassName.StartsWith("ExtCore_"))
				{ strRes = "ExtCore_TableIds." + strClassName.Substring("ExtCore_SqlTable_".Length); }
			else if (strClassName.StartsWith("TrlCore_Int_"))
				{ strRes = "TrlCore_TableIds." + strClassName.Substring("TrlCore_Int_SqlTable_".Length); }
			else if (strClassName.StartsWith("TrlCore_"))
				{ strRes = "TrlCore_TableIds." + strClassName.Substring("TrlCore_SqlTable_".Length); }
				else
				{ throw new Exception("unexpected tableName = \"" + strClassName + "\""); }

			switch (strRes)
			{ case "TrlCore_TableIds.ExpenditureCategoryFEC":
					strRes = "TrlCore_TableIds.ExpenditureCategoryFec";
					break;
				case "TrlCore_TableIds.LogType":
					strRes = "ExtCore_TableIds.LogType";
					break;
				case "TrlCore_TableIds.UserAttribute":
					strRes = "ExtCore_TableIds.UserAttribute";
					break;
				case "TrlCore_TableIds.SalutationType":
					strRes = "TrlCore_TableIds.VoterSalutationType";
					break;
				case "TrlCore_TableIds.EmailTemplateAttributeAssignmnt":
					strRes = "TrlCore_TableIds.EmailTemplateAttributeAssignment";
					break;
				case "TrlCore_TableIds.User":
					strRes = "ExtCore_TableIds.User";
					break; }

			return strRes; }

		public ExtCore_SqlTableRecord GetTableRecord(ExtCore_DataRecord datarecord)
		{ ExtCore_SqlTableRecord sqltablerecordRes;

			sqltablerecordRes = new ExtCore_SqlTableRecord(this.context, this, datarecord);
			return sqltablerecordRes; }

		public string GetTempTableName(string strNamePart)
		{ DateTime dtNamePartTime = DateTime.Now;
			System.Threading.Thread.Sleep(1);
			string strRes = "[#Trl_" + sqldatabase.DatabaseNameProperty + "_" + strNamePart + "_" + dtNamePartTime.ToString("yyyyMMdd_hhmmssfffffff]");
			return strRes; }

		public static ExtCore_DataTable GetTopRecords(ExtCore_Context context, ExtCore_DataTable dtable, int intWork)
		{ int ixFactor;
			ExtCore_DataTable dtableRes = (ExtCore_DataTable)dtable.Clone();

			if (intWork > dtable.Rows.Count)
				{ intWork = dtable.Rows.Count; }

			for (ixFactor = 0; ixFactor < intWork; ++ixFactor)
			{ if (ixFactor >= dtable.Rows.Count)
					{ break; }

				dtableRes.ImportRow(dtable.Rows[ixFactor]); }

			return dtableRes; }

		public ExtCore_DataRecord GetTreeRoot()
		{ if (this.XmrPreparingRecord)
				{ throw new Exception(ExtCore_Debug.GetSourceLoc("GetTreeRoot", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", 10251) + " - operation prohibited -- currently building a record"); }

			for (int intRow = 0; intRow < this.RowCountGeneric; ++intRow)
			{ ExtCore_DataRecord datarecordRow = this.GetDataRecordGeneric(intRow);

			int intParentKey = this.descintegerParentKey.GetGenericData(datarecordRow);
				if (intParentKey == 0)
					{ return datarecordRow; } }

			throw new Exception(ExtCore_Debug.GetSourceLoc("GetTreeRoot", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", 10260) + " - root record missing"); }

		#pragma warning disable CA1502
		public string GetTriggerStatus(ExtCore_SqlConn sqlconn)
		{ ExtCore_SqlTable_SysObjects tableSysObj = new ExtCore_SqlTable_SysObjects(this.context, this.sqldatabase);
			tableSysObj.SelectColumn(tableSysObj.Name);
			tableSysObj.SelectColumn(tableSysObj.id);
			tableSysObj.SelectColumn(tableSysObj.xtype);
			tableSysObj.AltWhere(tableSysObj.xtype, "=", "U");
			tableSysObj.AltWhereAnd(tableSysObj.Name, "=", this.TableName);
			tableSysObj.SqlRead(sqlconn);
			if (tableSysObj.Name.Text != TableName)
				{ throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "GetTriggerStatus", 10281); }

			int intSysObjId = tableSysObj.id.Data;

			tableSysObj.SqlClear();
			tableSysObj.AltWhere(tableSysObj.parent_obj, "=", intSysObjId);
			string strWhere = ExtCore_SqlTable.StringFromRelation(this.context, tableSysObj.xtype, "=", "TR", true);
			tableSysObj.WhereAnd(strWhere);
			tableSysObj.SqlLoad(sqlconn);
			if (this.TriggersSupplied)
				{ if (tableSysObj.dtable.Rows.Count == 0)
						{ return "Missing all"; }
					if (tableSysObj.dtable.Rows.Count < 3)
						{ return "Missing some"; }
					if (tableSysObj.dtable.Rows.Count > 3)
						{ return "Extra"; }
					return "OK"; }
				else
				{ if (tableSysObj.dtable.Rows.Count != 0)
						{ return "Extra"; }
					return "OK"; } }
		#pragma warning restore CA1502

		#pragma warning disable CA1502
		public string GetUniqueValue(ExtCore_PivotRow pivotrow)
		{ int ix;
			string strRes = "";

			for (ix = 0; ix < pivotrow.arraylistDetail.Count; ++ix)
			{ var pivotrowdetail = (ExtCore_PivotRowDetail)pivotrow.arraylistDetail[ix];
				var objRow = pivotrowdetail.descobj.GetDataObj();
				strRes += objRow.ToString(); }

			return strRes; }
		#pragma warning restore CA1502

		public string GetUnqualColumnName(string strName)
		{ int ix = strName.IndexOf('.');
			if (ix == -1)
				{ return strName; }

			strName = strName.Substring(ix + 1);
			return strName; }

		#pragma warning disable CA1502
		public string GetXml()
		{ MemoryStream memorystream = new MemoryStream();
			System.Text.ASCIIEncoding asciiencoding = new System.Text.ASCIIEncoding();
			System.Text.StringBuilder stringbuilder = new System.Text.StringBuilder();
			ExtCore_XmlTextWriter xmltextwriter;
			byte[] byArr;

			xmltextwriter = new ExtCore_XmlTextWriter(this.context, memorystream, asciiencoding);
			xmltextwriter.Formatting = Formatting.Indented;
			xmltextwriter.WriteStartDocument();
			xmltextwriter.WriteStartElement(this.TableName);

			this.GetXml_Detail(xmltextwriter);

			xmltextwriter.WriteEndElement();
			xmltextwriter.WriteEndDocument();

			xmltextwriter.Close();
			byArr = memorystream.ToArray();

			for (int ix = 0; ix < byArr.Length; ++ix)
				{ stringbuilder.Append((char)byArr[ix]); }

			return stringbuilder.ToString(); }
		#pragma warning restore CA1502

		#pragma warning disable CA1502
		public void GetXml_Detail(ExtCore_XmlTextWriter xmltextwriter)
		{ xmltextwriter.WriteStartElement(this.TableName + "_ROW");
				for (int ix = 0; ix < FieldList.Count; ++ix)
				{ var descobj = FieldList[ix];
					xmltextwriter.WriteStartElement(descobj.Name);
					switch (descobj)
					{ case ExtCore_DescString descstring:
							xmltextwriter.WriteString(descstring.Text);
							break;
						case ExtCore_DescBool descbool:
							if (descbool.Data)
								{ xmltextwriter.WriteString("1"); }
								else
								{ xmltextwriter.WriteString("0"); }
							break;
						case ExtCore_DescDecimal descdecimal:
							xmltextwriter.WriteString(descdecimal.Data.ToString());
							break;
						case ExtCore_DescInteger descint:
							xmltextwriter.WriteString(descint.Data.ToString());
							break;
						case ExtCore_DescDateTime descdatetime:
							xmltextwriter.WriteString(descdatetime.Data.ToString());
							break;
						default:
							throw new ExtCore_Exception("Invalid descriptor type in ExtCore_SqlObject", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "GetXml_Detail", 10469); }

					xmltextwriter.WriteEndElement(); }

			xmltextwriter.WriteEndElement(); }
		#pragma warning restore CA1502

		#pragma warning disable CA1502
		public string GetXmlList(string strUrl)
		{ MemoryStream memorystream = new MemoryStream(64000);
			System.Text.ASCIIEncoding asciiencoding = new System.Text.ASCIIEncoding();
			System.Text.StringBuilder stringbuilder = new System.Text.StringBuilder();
			ExtCore_XmlTextWriter xmltextwriter = new ExtCore_XmlTextWriter(this.context, memorystream, asciiencoding);
			xmltextwriter.Formatting = Formatting.Indented;
			xmltextwriter.WriteStartDocument();
			if (strUrl != null)
				{ xmltextwriter.WriteRaw("<?xml:stylesheet type=\"text/xsl\" href=\"https://www.stylesheets.example:800/tb_html.xsl\"?>"); }

			xmltextwriter.WriteStartElement(this.TableName);

			for (int ix = 0; ix < dtable.Rows.Count; ++ix)
			{ this.GetData(ix);
				GetXml_Detail(xmltextwriter); }

			xmltextwriter.WriteEndElement();
			xmltextwriter.WriteEndDocument();

			xmltextwriter.Close();
			byte[] ab = memorystream.ToArray();

			for (int ix = 0; ix < ab.Length; ++ix)
				{ stringbuilder.Append((char)ab[ix]); }

			return stringbuilder.ToString(); }
		#pragma warning restore CA1502

		public void GrantInsert_AlrolorUserReadOnly(ExtCore_SqlConn sqlconn)
		{ string strSchema = sqldatabase.GetSchema();
			string strUser, strPw;
			sqldatabase.GetLogonCredentials_ReadOnly(out strUser, out strPw);

			string strSql = "GRANT INSERT ON " + strSchema + "." + TableName + " TO " + strUser;
			this.SqlExecuteNonQuery(sqlconn, strSql); }

		public bool HasRow(ExtCore_DescInteger descint, int intId)
		{ if (this.FindRow_Alt(descint, intId) == null)
				{ return false; }

			return true; }

		public static bool IfDateChanged_Static(ExtCore_Context context, DateTime datetime1, object obj2)
		{ if (obj2 is DBNull)
				{ return true; }

		DateTime datetime2 = (DateTime)obj2;
			bool flgRes = ExtCore_DateTime.IfChanged(context, datetime1, datetime2);
			return flgRes; }

		#pragma warning disable CA1502
		public bool IfFound(string strWhere)
		{ if (this.GetCount(null, strWhere) == 0)
				{ return false; }

			return true; }
		#pragma warning restore CA1502

		public bool IfFound(ExtCore_SqlConn sqlconn, string strWhere)
		{ if (this.GetCount(sqlconn, strWhere) == 0)
				{ return false; }

			return true; }

		public bool IfFound(ExtCore_SqlConn sqlconn, string strWhere, ExtCore_SqlParmList sqlparmlist)
		{ if (this.GetCount(sqlconn, strWhere, sqlparmlist) == 0)
				{ return false; }

			return true; }

		public void IncrementReferenceCount()
		{ ++ReferenceCount; }

		public void InitializeSearch()
		{ CreateParmList();
			this.strWhere = ""; }

		public bool IsAlreadySelectedColumn(ExtCore_DescObj descobjSource)
		{ bool flgRes = false;

			foreach (var descobjTest in this.FieldList)
				{ if (descobjSource.ColumnId == descobjTest.ColumnId)
						{ if (descobjTest.Selected)
								{ flgRes = true; }
							break; } }

			return flgRes; }

		#pragma warning disable CA1068
		#pragma warning disable CA1801 // no reason to use
		public virtual bool IsAttributeMergeAllowed(int intAttributeID, out string strMessage)
		{ strMessage = null;
			return true; }
		#pragma warning restore CA1801
		#pragma warning restore CA1068

		public bool IsChildOf(int intParent, string strName)
		{ System.Data.DataRow datarowHold = this.drow;
			try
			{ this.FindRow(this.descstrName, strName, this.descintegerParentKey, intParent);
				if (this.drow == null)
					{ return false; }

				return true; }
			finally
			{ this.GetData(datarowHold); } }

		public bool IsChildOf_Advanced(ExtCore_SqlConn sqlconn, string strName)
		{ System.Data.DataRow datarowHold;
			int intIdentity = this.descintegerIdentity.Data;
			datarowHold = this.drow;
			try
			{ this.FindRow(this.descstrName, strName, this.descintegerParentKey, intIdentity);
				if (this.drow != null)
					{ return true; } }
				finally
				{ this.GetData(datarowHold); }

			this.AltWhere(this.descintegerParentKey, "=", intIdentity);
			this.AltWhereAnd(this.descstrName, "=", strName);
			int intCount = this.GetCount(sqlconn);
			if (intCount != 0)
				{ return true; }

			return false; }

		public virtual bool IsCrossTabPossible()
			{ return false; }

		public bool IsDatabaseRegistered(string strDatabase)
		{ if (this.RegisteredDatabases == null)
				{ return false; }

			if (this.RegisteredDatabases.IndexOf(strDatabase.ToLower()) == -1)
				{ return false; }

		return true; }

		public bool IsDataPresent(ExtCore_ArrayList arraylist)
		{ foreach (var descobjcol in arraylist)
			{ switch (descobjcol)
				{ case ExtCore_DescBool descbool:
						if (descbool.Data)
							{ return true; }
						break;
					case ExtCore_DescDateTime descdt:
						if (!descdt.NullValue)
							{ return true; }
						break;
					case ExtCore_DescDecimal descdec:
						if (descdec.Data != 0.00M)
							{ return true; }
						break;
					case ExtCore_DescInteger descint:
						if (descint.Data != 0)
							{ return true; }
						break;
					case ExtCore_DescString descstr:
						if (descstr.Text != "")
							{ return true; }
						break; } }

		return false; }

		public bool IsDeleted()
		{ if (this.drow.RowState == DataRowState.Deleted)
				{ return true; }

			return false; }

		#pragma warning disable CA1502
		public bool IsDescendantOf(int intParent)
		{ if (this.descintegerParentKey.Data == 0)
				{ return false; }

			if (this.descintegerParentKey.Data == intParent)
				{ return true; }

			System.Data.DataRow datarowHold = this.drow;
			try
			{ this.FindRow(this.descintegerParentKey.Data);
				if (this.drow == null)
					{ throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "IsDescendantOf", 10770); }

				return this.IsDescendantOf(intParent); }
			finally
			{ this.GetData(datarowHold); } }
		#pragma warning restore CA1502

		#pragma warning disable CA1068
		#pragma warning disable CA1801 // no reason to use
		public virtual bool IsHidden(ExtCore_DataRecord datarecord)
			{ return false; }

		public virtual bool IsHidden_Inheritance(int intAttributeID)
			{ return false; }
		#pragma warning restore CA1801
		#pragma warning restore CA1068

		public bool IsLastRow()
		{ if (RowNumber + 1 == this.dtable.Rows.Count)
				{ return true; }

			return false; }

		public bool IsModified()
		{ for (int ix = 0; ix < FieldList.Count; ++ix)
				{ if (FieldList[ix].Modified)
					{ return true; } }

		return false; }

		public bool IsValidColumnName(string strName)
		{ bool flgRes = true;

			if (strName.Length == 8)
				{ if (strName.StartsWith("CL"))
						{ if (!ExtCore_String.IsNumeric(this.context, strName.Substring(2)))
							{ flgRes = false; } }
						else
						{ flgRes = false; } }
				else
				{ flgRes = false; }

			return flgRes; }
	#endregion // public methods

	#region join methods

		#pragma warning disable CA1820 // doing this intentionally - compare "" to strWhere, no surprises
		public ExtCore_SqlJoin Join(ExtCore_SqlTable sqltable, string strWhere)
		{ var sqljoinRes = this.Join(0, sqltable, strWhere);
			return sqljoinRes; }

		public ExtCore_SqlJoin Join(int intJoinId, ExtCore_SqlTable sqltable, string strWhere)
		{ if (sqltable == this)
				{ throw new ExtCore_Exception("Attempting to join table \"" + sqltable.TableName + "\" to itself.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "Join", 10845); }

			if (sqltable.sqltableJoin != null)
				{ throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" is already joined to table \"" + sqltable.sqltableJoin.TableName + "\".", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "Join", 10847); }

			if (sqltable.NextDataTableColumn != 0)
				{ throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" has columns selected already, join rejected.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "Join", 10849); }

			sqltable.sqltableJoin = this;
			sqltable.sqldatabase = this.sqldatabase;
			ExtCore_SqlJoin sqljoinRes = new ExtCore_SqlJoin(context, sqltable, strWhere);
			sqljoinRes.JoinId = intJoinId;
			if (intJoinId != 0)
				{ if (JoinPath == null)
						{ sqltable.JoinPath = intJoinId.ToString(); }
					else
						{ sqltable.JoinPath = JoinPath + "/" + intJoinId.ToString(); } }

			JoinList.Add(sqljoinRes);
			sqltable.LinksEnabled = false;
			sqltable.formOwner = this.formOwner;
			return sqljoinRes; }
		#pragma warning restore CA1820

		public ExtCore_SqlJoin Join(ExtCore_SqlTable sqltable, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
		{ var sqljoinRes = this.Join(0, sqltable, descobj1, descobj2);
			return sqljoinRes; }

		public ExtCore_SqlJoin Join(int intJoinId, ExtCore_SqlTable sqltable, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
		{ if (sqltable == this)
				{ throw new ExtCore_Exception("Attempting to join table \"" + sqltable.TableName + "\" to itself.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "Join", 10882); }

			if (sqltable.sqltableJoin != null)
				{ throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" is already joined to table \"" + sqltable.sqltableJoin.TableName + "\".", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "Join", 10884); }

			if (sqltable.NextDataTableColumn != 0)
				{ throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" has columns selected already, join rejected.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "Join", 10886); }

			sqltable.sqltableJoin = this;
			sqltable.sqldatabase = this.sqldatabase;
			ExtCore_SqlJoin sqljoinRes = new ExtCore_SqlJoin(context, sqltable, descobj1.SqlColName, descobj2.SqlColName);
			sqljoinRes.JoinId = intJoinId;
			if (intJoinId != 0)
				{ if (JoinPath == null)
						{ sqltable.JoinPath = intJoinId.ToString(); }
					else
						{ sqltable.JoinPath = JoinPath + "/" + intJoinId.ToString(); } }

			JoinList.Add(sqljoinRes);
			sqltable.LinksEnabled = false;
			sqltable.formOwner = this.formOwner;
			return sqljoinRes; }

		public ExtCore_SqlJoin Join(ExtCore_SqlTable sqltable, string strColumn1, string strColumn2)
		{ var sqljoinRes = this.Join(0, sqltable, strColumn1, strColumn2);
			return sqljoinRes; }

		public ExtCore_SqlJoin Join(int intJoinId, ExtCore_SqlTable sqltable, string strColumn1, string strColumn2)
		{ if (sqltable == this)
				{ throw new ExtCore_Exception("Attempting to join table \"" + sqltable.TableName + "\" to itself.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "Join", 10919); }

			if (sqltable.sqltableJoin != null)
				{ throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" is already joined to table \"" + sqltable.sqltableJoin.TableName + "\".", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "Join", 10921); }

			if (sqltable.NextDataTableColumn != 0)
				{ throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" has columns selected already, join rejected.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "Join", 10923); }

			sqltable.sqltableJoin = this;
			sqltable.sqldatabase = this.sqldatabase;
			ExtCore_SqlJoin sqljoinRes = new ExtCore_SqlJoin(context, sqltable, strColumn1, strColumn2);
			sqljoinRes.JoinId = intJoinId;
			if (intJoinId != 0)
				{ if (JoinPath == null)
						{ sqltable.JoinPath = intJoinId.ToString(); }
					else
						{ sqltable.JoinPath = JoinPath + "/" + intJoinId.ToString(); } }

			JoinList.Add(sqljoinRes);
			sqltable.LinksEnabled = false;
			sqltable.formOwner = this.formOwner;
			return sqljoinRes; }

		public ExtCore_SqlJoin JoinOuter(ExtCore_SqlTable sqltable, string strWhere)
		{ var sqljoinRes = this.JoinOuter(0, sqltable, strWhere);
			return sqljoinRes; }

		public ExtCore_SqlJoin JoinOuter(int intJoinId, ExtCore_SqlTable sqltable, string strWhere)
		{ if (sqltable.sqltableJoin != null)
				{ throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" is already joined to table \"" + sqltable.sqltableJoin.TableName + "\".", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "JoinOuter", 10956); }

			if (sqltable.NextDataTableColumn != 0)
				{ throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" has columns selected already, join rejected.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "JoinOuter", 10958); }

			sqltable.sqltableJoin = this;
			sqltable.sqldatabase = this.sqldatabase;
			ExtCore_SqlJoin sqljoinRes = new ExtCore_SqlJoin(context, sqltable, strWhere);
			sqljoinRes.Outer = true;
			sqljoinRes.JoinId = intJoinId;
			if (intJoinId != 0)
				{ if (JoinPath == null)
						{ sqltable.JoinPath = intJoinId.ToString(); }
					else
						{ sqltable.JoinPath = JoinPath + "/" + intJoinId.ToString(); } }

			JoinList.Add(sqljoinRes);
			sqltable.LinksEnabled = false;
			sqltable.formOwner = this.formOwner;
			return sqljoinRes; }

		public ExtCore_SqlJoin JoinOuter(ExtCore_SqlTable sqltable, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
		{ var sqljoinRes = this.JoinOuter(0, sqltable, descobj1, descobj2);
			return sqljoinRes; }

		public ExtCore_SqlJoin JoinOuter(int intJoinId, ExtCore_SqlTable sqltable, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
		{ if (sqltable.sqltableJoin != null)
				{ throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" is already joined to table \"" + sqltable.sqltableJoin.TableName + "\".", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "JoinOuter", 10992); }

			if (sqltable.NextDataTableColumn != 0)
				{ throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" has columns selected already, join rejected.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "JoinOuter", 10994); }

			sqltable.sqltableJoin = this;
			sqltable.sqldatabase = this.sqldatabase;
			ExtCore_SqlJoin sqljoinRes = new ExtCore_SqlJoin(context, sqltable, descobj1.SqlColName, descobj2.SqlColName);
			sqljoinRes.Outer = true;
			sqljoinRes.JoinId = intJoinId;
			if (intJoinId != 0)
				{ if (JoinPath == null)
						{ sqltable.JoinPath = intJoinId.ToString(); }
					else
						{ sqltable.JoinPath = JoinPath + "/" + intJoinId.ToString(); } }

			JoinList.Add(sqljoinRes);
			sqltable.LinksEnabled = false;
			sqltable.formOwner = this.formOwner;
			return sqljoinRes; }

		public ExtCore_SqlJoin JoinOuter(ExtCore_SqlTable sqltable, string strColumn1, string strColumn2)
		{ var sqljoinRes = this.JoinOuter(0, sqltable, strColumn1, strColumn2);
			return sqljoinRes; }
	#endregion // join methods
	}
}
