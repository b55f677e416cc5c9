/*
 * Imports voter records into the database from an OLE DB table, a CSV file, a stored import job or
 * a SQL Server table. The column-name readers fill ColumnNameList from the chosen source and pass
 * it to CreateColumnControl_New, and the table-name readers fill ctlTable. ImportDetail handles
 * one staged record: it cleans its fields, then creates a voter, or in merge mode looks for a
 * match and updates it, each inside an audit transaction. Afterwards it clears the fields that
 * were split from combined columns. ImportDetail_Create inserts the addresses, the voter, the
 * committee link, and any source attribute, log notes and attribute builders.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
	{
	public partial class TrlDesk_Compact_Import_NewVoters:TrlDesk_Panel_Process
		{
		/// <summary>
		/// Walks every field of sqlvoterimport. For each string field with non-empty actual text,
		/// it replaces the text with a copy stripped of characters outside ISO 8859-1, assigned
		/// through Assign_Truncate. ImportDetail calls this only when context.global.Developer is
		/// set.
		/// </summary>
		public void Fix_Find_Strings()
			{
			int i;
			for (i=0;i<sqlvoterimport.FieldList.Count;i++)
				{
				ExtCore_DescObj desc=sqlvoterimport.FieldList[i];
				if (!(desc is ExtCore_DescString)) continue;
				ExtCore_DescString descString=(ExtCore_DescString)desc;
				// Empty fields are skipped, so stripping and truncation are never run on them.
				if (descString.Text_Actual.Length==0) continue;
				descString.Assign_Truncate
					(
					TrlCore_Util.StripInvalidChar_ISO8859_1(context,descString.Text)
					);
				}
			}
		public override void FreeResources()
			{
			// The address questions object is freed before the base class and set to null, so a
			// second call does not free it again.
			if (CompactAddressQuestions!=null)
				{
				CompactAddressQuestions.FreeResources();
				CompactAddressQuestions=null;
				}
			base.FreeResources();
			}
		public void GetColumnNames()
			{
			int i;
			DataTable schemaTable;
#			region Get schemaTable

			i=0;
			sqldatabase_source.GetOleConn().Open();
				// The OLE DB column restrictions are catalog, schema and table, so only the
				// columns of StrTable are returned.
				object[] restrictions = new object[] { null, null, StrTable };
				schemaTable =
				sqldatabase_source.GetOleConn().GetOleDbSchemaTable
					(
					OleDbSchemaGuid.Columns,
					restrictions
					);
			sqldatabase_source.GetOleConn().Close();
#			endregion

			// The list is cleared first, so repeated calls replace the previous columns instead of
			// appending to them.
			ColumnNameList.Clear();
			foreach ( DataRow row in schemaTable.Rows )
				{
				// Each schema row describes one column, and only its COLUMN_NAME cell is taken, so
				// the names keep the provider's row order.
				foreach ( DataColumn col in schemaTable.Columns )
					{
					if (col.ColumnName=="COLUMN_NAME")
						{
						ColumnNameList.Add((string)row[col]);
						i++;
						}
					}
				}
			
			CreateColumnControl_New(ColumnNameList,ColumnNameList.Count);
			}
		/// <returns>Success</returns>
		public bool GetColumnNames_CSV()
			{
			DialogResult dialogResult;
			string strLine;
#			region Read first line and put data into list

			try
				{
					// The first line is treated as the heading row that holds the column names.
					strLine=StreamReaderCSV.ReadLine();
					if (strLine==null)
						{
						MessageBox.Show("File \""+FileInfoCSV.FullName+"\" contains no data.");
						return false;
						}
					ColumnNameList=GetColumnNames_CSV_HeadingRow(strLine);
					// A null result stops the import before any column controls are built.
					if (ColumnNameList==null) return false;

					CreateColumnControl_New(ColumnNameList,ColumnNameList.Count);
				}
			finally
				{
				// Close the file so it can be reopened for the import.

				StreamReaderCSV.Close();
				}
#			endregion

			(dialogResult,StreamReaderCSV)=
				ExtDesk_FileInfo.OpenTextForImport(FileInfoCSV,context,this);
			if (dialogResult!=DialogResult.OK) return false;

			return true;
			}
		/// <summary>
		/// Splits the heading line on commas with ParseDelimited and keeps every piece as a column
		/// name, in order. For example, "First,Last,Zip" gives three names. The list is always
		/// newly built.
		/// </summary>
		public ExtCore_ArrayList GetColumnNames_CSV_HeadingRow(string strLine)
			{
			string[] strTab;
			ExtCore_ArrayList arraylist=new ExtCore_ArrayList(context);
			strTab=ExtCore_Util.ParseDelimited(context,strLine,',',false);

			foreach (string strColumn in strTab)
				{
					arraylist.Add(strColumn);
				}
			return arraylist;
			}
		/// <returns>Success</returns>
		public bool GetColumnNames_TBImportFile()
			{
			string strLine;
			// The id selected in ctlTable is used as the import job id, both for reading the job
			// and for filtering its lines.
			int    intTableId=ctlTable.GetId();

			// Read the import job

			var sqltableimportjob=new TrlCore_SqlTable_ImportJob(context);
			sqltableimportjob.SelectColumn(sqltableimportjob.ImportJobId);
			sqltableimportjob.SqlRead(null,intTableId);

			// Read the first import line of the job

			var sqltableimportline=new TrlCore_SqlTable_ImportLine(context);
			sqltableimportline.SelectColumn(sqltableimportline.ImportLineId);
			sqltableimportline.SelectColumn(sqltableimportline.ImportLineStatusId);
			sqltableimportline.SelectColumn(sqltableimportline.LineNumber);
			sqltableimportline.SelectColumn(sqltableimportline.LineText);
			sqltableimportline.SelectColumn(sqltableimportline.ErrorText);
			// Ordering by ImportLineId with TOP 1 loads the line with the lowest id, and its text
			// is parsed as the heading row.
			sqltableimportline.SetOrder(sqltableimportline.ImportLineId);
			sqltableimportline.AltWhere(sqltableimportline.ImportJobId,"=",intTableId);
			sqltableimportline.strTop="1";
			sqltableimportline.SqlLoad(null);
			try
				{
				// A job with no lines and a first line with empty text are both reported as
				// containing no data.
				if (sqltableimportline.dtable.Rows.Count==0)
					{
					MessageBox.Show("File \""+ctlTable.Text+"\" contains no data.");
					return false;
					}
				sqltableimportline.GetData(0);
				strLine=sqltableimportline.LineText.Text;
				if (strLine=="")
					{
					MessageBox.Show("File \""+FileInfoCSV.FullName+"\" contains no data.");
					return false;
					}
				ColumnNameList=GetColumnNames_CSV_HeadingRow(strLine);
				if (ColumnNameList==null) return false;

				CreateColumnControl_New(ColumnNameList,ColumnNameList.Count);
				}
			finally
				{
				}
			
			return true;
			}
		public void GetColumnNamesSQL_General()
			{
			// Fetching one row is enough to fill the DataTable's column set, and the columns are
			// all this method uses.
			string strStatement="SELECT TOP 1 * FROM "+StrTable;
			ExtCore_SqlConnection sqlconnection;
			SqlDataAdapter dataadapter;
			DataSet dataset;
			DataTable schemaTable=new DataTable();
		
#			region Read table schema
			
			// The same connection is closed in the finally block, even if Fill or building the
			// controls throws.
			sqlconnection=(ExtCore_SqlConnection)sqldatabase_source.OpenConnection(SqlConnectionType.Dynamic,SqlConnectionUsage.Interactive,false,null,false);
			
			try
				{
				dataadapter=new SqlDataAdapter(strStatement,sqlconnection.sqlconnectionNative);
				dataset=new DataSet();
				dataadapter.Fill(dataset,StrTable);

				schemaTable=dataset.Tables[0];

				ColumnNameList.Clear();
				
				foreach (DataColumn col in schemaTable.Columns)
					{
					// Names are wrapped in square brackets for SQL Server. For example, a column
					// First Name becomes "[First Name]".
					ColumnNameList.Add("["+col.ColumnName+"]");
					}

				CreateColumnControl_New(ColumnNameList,ColumnNameList.Count);
		
				}
			finally
				{
				sqlconnection.Close();
				}

#			endregion

			}

		/// <summary>
		/// Same as GetColumnNamesSQL_General, except that the column names are stored without
		/// square brackets.
		/// </summary>
		public void GetColumnNamesSQL_MN()
			{
			
			string strStatement="SELECT TOP 1 * FROM "+StrTable;
			ExtCore_SqlConnection sqlconnection;
			SqlDataAdapter dataadapter;
			DataSet dataset;
			DataTable schemaTable=new DataTable();
		
#			region Read table schema
			
			sqlconnection=(ExtCore_SqlConnection)sqldatabase_source.OpenConnection(SqlConnectionType.Dynamic,SqlConnectionUsage.Interactive,false,null,false);
			
			try
				{
				dataadapter=new SqlDataAdapter(strStatement,sqlconnection.sqlconnectionNative);
				dataset=new DataSet();
				dataadapter.Fill(dataset,StrTable);

				schemaTable=dataset.Tables[0];

				ColumnNameList.Clear();
				
				foreach (DataColumn col in schemaTable.Columns)
					{
					ColumnNameList.Add(col.ColumnName);
					}

				CreateColumnControl_New(ColumnNameList,ColumnNameList.Count);
		
				}
			finally
				{
				sqlconnection.Close();
				}

#			endregion

			}
		
		public void GetTableName()
			{
			int    i;
			string table;
			DataTable schemaTable;
			// The fourth OLE DB restriction is the table type, so only tables of type TABLE are
			// listed.
			object[] restrictions = new object[] { null, null, null, "TABLE" };

#			region Get schemaTable

			i=0;
			sqldatabase_source.OpenConnectionOLE();
			schemaTable=
				sqldatabase_source.GetOleConn().GetOleDbSchemaTable
					(
					OleDbSchemaGuid.Tables,
					restrictions
					);
			sqldatabase_source.GetOleConn().Close();
#			endregion

			ctlTable.BeginUpdate();
			try
				{
				foreach ( DataRow row in schemaTable.Rows )
					{
					foreach ( DataColumn col in schemaTable.Columns )
						{
						if (col.ColumnName=="TABLE_NAME")
							{
							table=(string)row[col];
							// Each table is added with a running index i, starting at 0, in schema
							// order.
							ctlTable.Add(table,i);
							i++;
							}
						}
					}
				}
			finally
				{
				ctlTable.EndUpdate();
				}

			// The first table is preselected only when at least one was found.
			if (ctlTable.Items.Count>0) ctlTable.SelectedIndex=0;
			}
		public void GetTableNameSQL_General(ExtCore_SqlDatabase sqldatabase_source)
			{
			DataTable schemaTable;
			object[] restrictions = new object[] { null, null, null, "TABLE" };

			// The OLE DB schema is read through a new database object of SQL Server type, built
			// from the parameter's data source and database name. The field of the same name is
			// not used.
			ExtCore_SqlDatabase db=new TrlDesk_SqlDatabase(context,ExtCore_SqlTypes.SqlTypes_SqlServer,sqldatabase_source.DataSource,sqldatabase_source.DatabaseNameProperty);
#			region Get tables

			db.OpenConnectionOLE();
			int    i=0;
			string table="";
			schemaTable=
				db.GetOleConn().GetOleDbSchemaTable
					(
					OleDbSchemaGuid.Tables,
					restrictions
					);
			db.GetOleConn().Close();

#			endregion

			ctlTable.BeginUpdate();
			try
				{
				foreach ( DataRow row in schemaTable.Rows )
					{
					foreach ( DataColumn col in schemaTable.Columns )
						{
						if (col.ColumnName=="TABLE_NAME")
							{
							table=(string)row[col];
							// Unlike GetTableName, names are added without an index, and no entry
							// is preselected.
							ctlTable.Add(table);
							i++;
							}
						}
					}
				}
			finally
				{
				ctlTable.EndUpdate();
				}
			}

		public void GetTableNameSQL_MN()
			{
			// This source offers only one fixed table, Voter, with index 0.
			ctlTable.Add("Voter",0);
				}
		
		/// <summary>Imports one record, creating a new voter or merging into an existing one</summary>
		/// <returns>true if a voter was created or updated</returns>
		public bool ImportDetail
		(
			ExtCore_SqlConn sqlconn,
			TrlCore_SqlTable_Voter sqlvoter,
			TrlCore_SqlTable_Voter_Import sqlvoter_import,
			TrlCore_SqlTable_ImportRun sqlimportrun = null,
			TrlCore_SqlTable_ImportLine sqlimportline = null
		)
			{
			int rc;
			string strCommand;
			bool flgUpdated = false;
			bool flgSkip = false;
			// When the "only update" box exists and is checked, a merge finds no match and creates
			// nothing for unmatched records.
			if (ctlONLYupdate!=null) flgSkip=ctlONLYupdate.Checked;
			if (context.global.Developer) Fix_Find_Strings();
			// The fixups run before the transaction, so Find_RC and the inserts see the cleaned
			// names, dates and addresses.
			Fix_Find_Dates();
			Fix_Find_NamePersonal();
			if (FlgAddressProcessingRequired) Fix_Find_Address();

#			region Fixup SOSVoterNumber and EmployeeId (if imported)

			// Voter numbers and employee ids are trimmed before the match and the insert.
			if (sqlvoter_import.SOSVoterNumber!=null) { sqlvoter_import.SOSVoterNumber.Text=sqlvoter_import.SOSVoterNumber.Text.Trim(); }
			if (sqlvoter_import.EmployeeId!=null)     { sqlvoter_import.EmployeeId.Text=sqlvoter_import.EmployeeId.Text.Trim(); }

#			endregion

			// The work runs inside the recovery wrapper. Each branch rolls back its own
			// transaction and rethrows, so any failure reaches the wrapper.
			SqlResult sqlresult=ExtDesk_SqlRecovery.Execute(context,this,sqlconn,() =>
				{

#				region Not merging

				if (!ctlMerge.Checked)
					{
						sqlvoter.BeginAuditTran(sqlconn,0,0,null);
						try
							{
							ImportDetail_Create(sqlconn,sqlvoter,sqlvoter_import);
							// Marking the import line and counting it in the run happen inside the
							// voter's transaction, so a rollback undoes them together with the
							// voter insert.
							if (sqlimportline!=null)
								{
								sqlimportline.ImportLineStatusId.Data=51318;
								sqlimportline.ImportRunId.Data=sqlimportrun.ImportRunId.Data;
								if (sqlimportline.ErrorText.Text!="") sqlimportline.ErrorText.Text="";
								sqlimportline.SqlUpdate(sqlconn,sqlimportline.ImportLineId.Data);
								sqlimportrun.ResetModifiedFlags();
								sqlimportrun.LinesImported.Data++;
								sqlimportrun.SqlUpdate(sqlconn,sqlimportrun.ImportRunId.Data);
								}
							// The create path passes the voter id and description at commit,
							// because ContactId is only known after the insert.
							sqlvoter.CommitAuditTran(sqlconn,sqlvoter.TableId,sqlvoter.ContactId.Data,"Imported "+context.global.VoterTitle.ToLower()+" : "+sqlvoter.GetDescription());
							}
						catch
							{
							sqlconn.RollbackTran();
							throw;
							}
						IntCountCreateVoter=IntCountCreateVoter+1;
						flgUpdated=true;
						}

#				endregion

				else

#				region Merging - try find voter

				{
				// Conditional is set only for the duration of Find_RC. An rc of 0 means a matching
				// voter was loaded into sqlvoter.
				sqlvoter.Conditional=true;
				rc=Find_RC(sqlconn);
				sqlvoter.Conditional=false;

				if (rc==0)

#					region Voter found, update existing voter

					{
					// A match without a contact id is treated as an error and thrown out of the
					// wrapper before any transaction starts.
					if (sqlvoter.ContactId.Data==0)
						throw new ExtCore_Exception("\nTrl/compact/import/newvoters - RC=0 but voterid = 0");

					// If address processing is required...

					if (FlgAddressProcessingRequired)
						{

						// Clear rows from data buffer

						VoterImport.sqlvoteraddressUpdate.SqlClear();

						// Set data to current voter's (probably wrong) mailing/phuse/reg addresses

						VoterImport.sqlvoteraddressUpdate.LoadRowsForVoter(sqlconn,sqlvoter.ContactId.Data);
						}

					strCommand="";
					if (FlgAddressProcessingRequired)
						{

						// Declare an variables required for address processing

						strCommand=strCommand+"DECLARE "+VoterImport.Addr1IDVarName+" int\n";
						strCommand=strCommand+"DECLARE "+sqladdress.AddressId.SqlVarName+" int\n";
						if (VoterImport.FlgSecondAddress) strCommand=strCommand+"DECLARE "+VoterImport.Addr2IDVarName+" int\n";
						}

#					region Perform the updates

					// The update path gives the existing voter's id and description when the
					// transaction begins, so the commit below takes no arguments.
					sqlvoter.BeginAuditTran(sqlconn,sqlvoter.TableId,sqlvoter.ContactId.Data,"Imported/merged "+context.global.VoterTitle.ToLower()+" : "+sqlvoter.GetDescription());

					try
						{
						ImportDetail_Update(sqlconn,sqlvoter,sqlvoter_import);
						if (sqlimportline!=null)
							{
							sqlimportline.ImportLineStatusId.Data=51318;
							sqlimportline.ImportRunId.Data=sqlimportrun.ImportRunId.Data;
							if (sqlimportline.ErrorText.Text!="") sqlimportline.ErrorText.Text="";
							sqlimportline.SqlUpdate(sqlconn,sqlimportline.ImportLineId.Data);
							sqlimportrun.ResetModifiedFlags();
							sqlimportrun.LinesImported.Data++;
							sqlimportrun.SqlUpdate(sqlconn,sqlimportrun.ImportRunId.Data);
							}

						sqlvoter.CommitAuditTran(sqlconn);
						}
					catch
						{
						sqlconn.RollbackTran();
						throw;
						}

					IntCountUpdateVoter=IntCountUpdateVoter+1;
					flgUpdated=true;

#					endregion

					}

#					endregion

				else

#					region Voter not found, create unless the skip flag is checked

					{
					// A skipped record leaves both counters unchanged, and the method returns
					// false.
					if (!flgSkip)
						{
						strCommand=sqlvoter.sqldatabase.BatchHeader;

						sqlvoter.BeginAuditTran(sqlconn,0,0,null);
						try
							{
							ImportDetail_Create(sqlconn,sqlvoter,sqlvoter_import);
							if (sqlimportline!=null)
								{
								sqlimportline.ImportLineStatusId.Data=51318;
								sqlimportline.ImportRunId.Data=sqlimportrun.ImportRunId.Data;
								if (sqlimportline.ErrorText.Text!="") sqlimportline.ErrorText.Text="";
								sqlimportline.SqlUpdate(sqlconn,sqlimportline.ImportLineId.Data);
								sqlimportrun.ResetModifiedFlags();
								sqlimportrun.LinesImported.Data++;
								sqlimportrun.SqlUpdate(sqlconn,sqlimportrun.ImportRunId.Data);
								}
							sqlvoter.CommitAuditTran(sqlconn,sqlvoter.TableId,sqlvoter.ContactId.Data,"Imported "+context.global.VoterTitle.ToLower()+" : "+sqlvoter.GetDescription());
							}
						catch
							{
							sqlconn.RollbackTran();
							throw;
							}
						IntCountCreateVoter++;
						flgUpdated=true;
						}
					else flgUpdated=false;
					}

#					endregion

				}

#				endregion

				return SqlResult.OK;
				});

			// A failed recovery cancels the whole progress run, not just this record.
			if (sqlresult==SqlResult.Fail)
				{
				NewProgressCancel=true;
				return false;
				}

			// When the database sets a delay, each record is followed by that pause.
			if (sqlvoter.sqldatabase.DelayBetweenLogicalWorkUnits!=0) Thread.Sleep(sqlvoter.sqldatabase.DelayBetweenLogicalWorkUnits);

#			region Need to reset these parts

			// When a combined name column is mapped, the parts split from it are set to null after
			// every record, so one record's split values do not stay for the next.
			if (sqlvoter_import.NameFirstandMiddle!=null)
				{
				sqlvoter_import.FirstName=null;
				sqlvoter_import.MiddleName=null;
				}
			if (sqlvoter_import.NameLastandSuffix!=null)
				{
				sqlvoter_import.LastName=null;
				sqlvoter_import.Suffix=null;
				}
			if (sqlvoter_import.NameFirstandMiddleandNick!=null)
				{
				sqlvoter_import.FirstName=null;
				sqlvoter_import.MiddleName=null;
				sqlvoter_import.NickName=null;
				}
			if (sqlvoter_import.FullName!=null)
				{
				sqlvoter_import.Title=null;
				sqlvoter_import.FirstName=null;
				sqlvoter_import.MiddleName=null;
				sqlvoter_import.LastName=null;
				sqlvoter_import.Suffix=null;
				}
			if (sqlvoter_import.NameLastFirstandMiddleSuffix!=null)
				{
				sqlvoter_import.FirstName=null;
				sqlvoter_import.MiddleName=null;
				sqlvoter_import.LastName=null;
				sqlvoter_import.Suffix=null;
				}
			// The split address and effective-date fields are cleared only when address processing
			// ran.
			if (FlgAddressProcessingRequired)
				{
				if (sqlvoter_import.NA_CityStateZip!=null)
					{
					sqlvoter_import.NA_City=null;
					sqlvoter_import.NA_State=null;
					sqlvoter_import.NA_ZipCode=null;
					}
				if (sqlvoter_import.NA2_oldCityStateZip!=null)
					{
					sqlvoter_import.DNU_oldMail_City=null;
					sqlvoter_import.DNU_oldMail_State=null;
					sqlvoter_import.DNU_oldMail_ZipCode=null;
					if (FlgMailAddress3Created) sqlvoter_import.DNU_oldMail_Street3=null;
					}
				if (sqlvoter_import.AddressEffectiveDate_stringMMDDYyyy!=null) sqlvoter_import.AddressEffectiveDate=null;
				}

			if (sqlvoter_import.UserDate1String!=null) sqlvoter_import.UserDate1=null;
			if (sqlvoter_import.UserDate2String!=null) sqlvoter_import.UserDate2=null;
			if (sqlvoter_import.UserDate3String!=null) sqlvoter_import.UserDate3=null;

			// Any of the birth-date string or year sources means BirthDate was derived, so it is
			// cleared. The same applies to the registration-date sources just below.
			if (sqlvoter_import.BirthDateStringYYYY!=null ||
			    sqlvoter_import.BirthDateStringYYMMDD!=null ||
			    sqlvoter_import.BirthDateStringMMDDYYYY!=null ||
			    sqlvoter_import.BirthDateStringYYYYMMDD!=null ||
			    sqlvoter_import.BirthDateYearInt!=null
				) sqlvoter_import.BirthDate=null;
			if (sqlvoter_import.RegDateStringYYMMDD!=null ||
				sqlvoter_import.RegDateStringMMDDYYYY!=null ||
				sqlvoter_import.RegDateStringYYYYMMDD!=null
				) sqlvoter_import.RegistrationDate=null;

#			endregion

			return flgUpdated;
			}
		
		/// <summary>Creates a voter with its addresses, notes and attributes from the imported record</summary>
		public string ImportDetail_Create(
			ExtCore_SqlConn                sqlconn,
			TrlCore_SqlTable_Voter         sqlvoter,
			TrlCore_SqlTable_Voter_Import   sqlvoter_import
			)
			{
			string strCommand="";
			// These election ids and the contribution limit are reset to 1, 2 and 2000 on every
			// create.
			IntElectionId=1;
			IntElectionIdAlt=2;
			DecContributionLimit=2000;

#			region Create address objects

			// Address rows are created before the voter. Create_VoterAddress links them once the
			// voter row exists.
			if (FlgAddressProcessingRequired)
				{
				VoterImport.Create_Address(sqlconn, false);
				if (VoterImport.FlgSecondAddress) VoterImport.Create_Address_2nd(sqlconn, false);
				}

#			endregion

#			region Create voter

			ImportDetail_CreateVoter(sqlvoter,sqlvoter_import);

			if (FlgBulkLoad)
				{
				sqlvoter.SqlInsert(sqlconn);
				// The check comes after the insert. Its exception falls into ImportDetail's catch,
				// which rolls back the voter.
				if (context.global.MultiCommitteeMode)
					{
					if (!context.global.MultiCommitteeMasterUser)
						throw new ExtCore_Exception("Bulk load is not supported for a non-primary multi-committee user");
					}
				}
			else
				{
				sqlvoter.SqlInsert(sqlconn);
				ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc()+" - voter id = "+sqlvoter.ContactId.Data.ToString());
				if (context.global.MultiCommitteeMode)
					{
					if (!context.global.MultiCommitteeMasterUser)
						{
						// A non-master user in multi-committee mode also gets a committee link
						// row, taking its VoterId from the saved identity key of the voter insert.
						sqlvotercommittee.SqlInitialize();
						sqlvotercommittee.VoterId.UseSavedIdentityKey=true;
						sqlvotercommittee.CommitteeId.Data=context.global.sqlcommitteeLogon.CommitteeId.Data;
						sqlvotercommittee.SqlInsert(sqlconn);
						}
					}
				}

#			endregion

			VoterImport.Create_VoterAddress(sqlconn);

			// A source attribute is attached only when a nonzero attribute id was chosen.
			if (IntSourceAttributeID!=0) ImportDetail_Set_SourceAttribute(sqlconn);


			if (sqlvoter_import.arraylistLogNotes!=null)
				{
				// Empty notes are skipped. The others are written as type 1 notes with the current
				// time. With the column-name box checked, a note named Occupation with text
				// Teacher becomes "Occupation Teacher".
				foreach (ExtCore_DescString descstring in sqlvoter_import.arraylistLogNotes)
					{
					if (descstring.Text!="")
						{
						if (UseColumnNameinLogArray.Checked)
							ImportDetail_Set_LogNote(sqlconn,1,descstring.Name+" "+descstring.Text, System.DateTime.Now);
						else
							ImportDetail_Set_LogNote(sqlconn,1,descstring.Text, System.DateTime.Now);
						}
					}
				}

			if (sqlvoter_import.arraylistAttributeBuilders!=null)
				{
				// Attribute builders run only when the list exists and holds at least one entry.
				if (sqlvoter_import.arraylistAttributeBuilders.Count>0) ImportDetail_Set_AttributeBuilder(sqlconn);
				}

			return strCommand;
			}
		}
	}
