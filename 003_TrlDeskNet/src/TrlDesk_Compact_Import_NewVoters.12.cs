/*
 * Writes the per-record detail of a new-voter import: attribute assignments, a source attribute
 * and log notes, all tied to the contact id held in sqlvoter. ImportDetail_Update drives one
 * record through a fixed order: addresses, the voter update, the address link, the optional log
 * line, the source attribute, the notes and finally the attribute builders. Builders are resolved
 * from folder and item names into attribute ids through repeated sqlvoterattribute lookups, then
 * handed to the assignment writer, which builds a parameterized INSERT. The shared objects
 * sqlvoterattributeassignment, sqlvoterattribute and sqllog are reset or repositioned on each call
 * and reused from one call to the next.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
	public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
	{
		// call first
		
		public void ImportDetail_Set_AttributeBuilder(ExtCore_SqlConn sqlconn)
		{
			foreach (TrlCore_AttributeBuilder attributebuilderX in sqlvoterimport.arraylistAttributeBuilders)
			{
				// The first non-null field picks the path: a folder name first, then an attribute
				// name, then a bare value. A value-only builder uses its own AttributeID directly.
				// A builder with none of the three throws ExtCore_Exception, which also stops any
				// builders left in the list.
				if (attributebuilderX.descstrAttributeFolderName != null)
					ImportDetail_Set_AttributeBuilder_Nested(sqlconn,attributebuilderX);

				else if (attributebuilderX.descstrAttributeName != null)
					ImportDetail_Set_AttributeBuilder_Basic(sqlconn,attributebuilderX);

				else if (attributebuilderX.descstrValue != null)
					ImportDetail_Set_AttributeBuilder_Assignment(sqlconn,attributebuilderX,
						attributebuilderX.AttributeID);
				else
					throw new ExtCore_Exception();
			}
		}

		// call thereafter

		public void ImportDetail_Set_AttributeBuilder_Assignment(ExtCore_SqlConn sqlconn,TrlCore_AttributeBuilder attributebuilder,
					int intAttributeID)
		{
			// Either of these may be null; together they decide whether the date and note columns
			// are added to the insert.
			ExtCore_DescString	dateX	= attributebuilder.descstrDate;
			ExtCore_DescString	noteX	= attributebuilder.descstrValue;

			sqlvoterattributeassignment.SqlInitialize();

			sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
			sqlvoterattributeassignment.AttributeId.Data = intAttributeID;
		
			DateTime	dateassigned;
			string		strFieldNamesX;
			string		strFieldValuesZ;
			string		strCommandSqlX;
			string		strInsertCommand;
			ExtCore_SqlParm parm1;
			ExtCore_SqlParm parm2;
			ExtCore_SqlParm parm3;
			ExtCore_SqlParm parm4;

			// The column list and the value list grow in step, so each column name sits at the
			// same position as its parameter name. parm1 and parm2 are always added; parm3 and
			// parm4 only when a date or a note is used.
			ExtCore_SqlParmList parmlist = new ExtCore_SqlParmList(context);

			parm1 = parmlist.AddParm_Integer(sqlvoter.ContactId.Data);
			parm2 = parmlist.AddParm_Integer(intAttributeID);

			strFieldNamesX = sqlvoterattributeassignment.ContactId.Name + "," + sqlvoterattributeassignment.AttributeId.Name;
			strFieldValuesZ = parm1.ParmName + "," + parm2.ParmName;

			// With no date object at all, the server time from GETDATE() is stored. With empty
			// date text, the DateTimeSet column is left out of the insert entirely.
			if (dateX == null)
			{
				strFieldNamesX = strFieldNamesX + "," + sqlvoterattributeassignment.DateTimeSet.Name;
				strFieldValuesZ = strFieldValuesZ + ",GETDATE()";
			}
			else
			{
				if (dateX.Text == "")
				{
				}
				else
				{
					try
					{
						// Parse runs before AddParm_Date, so unparseable text throws here, the
						// catch swallows it, and neither the parameter nor the column is added.
						dateassigned = DateTime.Parse(dateX.Text);
						sqlvoterattributeassignment.DateTimeSet.Data = dateassigned;

						parm3 = parmlist.AddParm_Date(dateassigned);
						strFieldNamesX = strFieldNamesX + "," + sqlvoterattributeassignment.DateTimeSet.Name;
						strFieldValuesZ = strFieldValuesZ + "," + parm3.ParmName;
					}
					catch (Exception)
					{
					}
				}
			}
				
			// A note is written only when it is non-null and its text is not empty. Text of only
			// spaces still counts as a note.
			if (noteX != null)
			{
				if (noteX.Text != "")
				{
					sqlvoterattributeassignment.Note.Text = noteX.Text;

					parm4 = parmlist.AddParm_String(noteX.Text);
					strFieldNamesX = strFieldNamesX + "," + sqlvoterattributeassignment.Note.Name;
					strFieldValuesZ = strFieldValuesZ + "," + parm4.ParmName;
				}
			}

			// Bulk load inserts without any duplicate check. Otherwise the command becomes IF
			// EXISTS (row in TB005498 with CL005500 = contact) IF NOT EXISTS (same contact and
			// attribute already assigned) INSERT ... WITH (ROWLOCK), so repeating the import adds
			// no second row for that pair.
			if (FlgBulkLoad)
				strCommandSqlX = "INSERT INTO " + sqlvoterattributeassignment.TableName +
					" (" + strFieldNamesX + ") VALUES (" + strFieldValuesZ + ")";
			else
			{
				strInsertCommand = "INSERT INTO " + sqlvoterattributeassignment.TableName +
					" WITH (ROWLOCK) (" + strFieldNamesX + ") VALUES (" + strFieldValuesZ + ")";

				string	str1;
				string str2;
				str1 = ExtCore_SqlTable.StringFromRelation(context,
					sqlvoterattributeassignment.ContactId.Name, "=", parm1.ParmName, false);
				str1 = ExtCore_SqlTable.StringFromRelationAnd(context,
					str1,
					sqlvoterattributeassignment.AttributeId.Name, "=", parm2.ParmName, false);
				str2 = "SELECT " + sqlvoterattributeassignment.ContactAttributeAssignId.Name +
					" FROM " + sqlvoterattributeassignment.TableName +
					" WHERE " + str1;
				strCommandSqlX = "IF NOT EXISTS (" + str2 + ") " + strInsertCommand;

				str1 = ExtCore_SqlTable.StringFromRelation(context,
					"CL005500", "=", parm1.ParmName, false);

				// parm1 is reused here, so one contact-id parameter appears in both the outer
				// check and the inner check.
				strCommandSqlX = "IF EXISTS (SELECT CL005500 FROM TB005498 WHERE " + str1 + ") " + strCommandSqlX;
			}

			sqlvoterattributeassignment.SqlExecuteNonQuery(sqlconn,strCommandSqlX,parmlist);
		}

		public void ImportDetail_Set_AttributeBuilder_Basic(ExtCore_SqlConn sqlconn,TrlCore_AttributeBuilder attributebuilder)
		{
			string			attributenameX;
			ExtCore_DescString	attributenameobjX;

			attributenameobjX = attributebuilder.descstrAttributeName;
			// Only trailing spaces are trimmed; an empty name returns without assigning anything.
			attributenameX = attributenameobjX.Text.TrimEnd();

			if (attributenameX == "") return;

			sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID,attributenameX);

			if (sqlvoterattribute.drow == null) throw new ExtCore_Exception();

			// When the name matches a folder, the item is looked up again under the same parent
			// with a suffix; for example "Volunteer" becomes "Volunteer [Attribute Item]". That
			// row must exist and must not be a folder, or ExtCore_Exception is thrown.
			if (sqlvoterattribute.IsFolder.Data)
			{
				attributenameX = attributenameX + " [Attribute Item]";

				sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID,attributenameX);

				if (sqlvoterattribute.drow == null) throw new ExtCore_Exception();

				if (sqlvoterattribute.IsFolder.Data) throw new ExtCore_Exception();
			}

			ImportDetail_Set_AttributeBuilder_Assignment(sqlconn,attributebuilder,sqlvoterattribute.AttributeId.Data);
		}

		public void ImportDetail_Set_AttributeBuilder_Nested(ExtCore_SqlConn sqlconn,TrlCore_AttributeBuilder attributebuilder)
		{
			string	attributenameX;
			ExtCore_DescString	attributenameobjX;
			string	folderattributenameX;
			ExtCore_DescString	folderattributenameobjX;

			folderattributenameobjX = attributebuilder.descstrAttributeFolderName;
			attributenameobjX = attributebuilder.descstrAttributeName;

			folderattributenameX = attributebuilder.descstrAttributeFolderName.Text.TrimEnd();
			attributenameX = attributebuilder.descstrAttributeName.Text.TrimEnd();

			// A blank folder name or a blank item name ends the call silently with no assignment.
			if (folderattributenameX == "") return;
			if (attributenameX == "") return;

			sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID,folderattributenameX);

			if (sqlvoterattribute.drow == null) throw new ExtCore_Exception();

			// Mirrors the item rule: a name that is not a folder is retried as "<name> [Attribute
			// Folder]", and that row must be a folder.
			if (!sqlvoterattribute.IsFolder.Data)
			{
				folderattributenameX = folderattributenameX + " [Attribute Folder]";

				sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID,folderattributenameX);

				if (sqlvoterattribute.drow == null) throw new ExtCore_Exception();

				if (!sqlvoterattribute.IsFolder.Data) throw new ExtCore_Exception();
			}

			// The argument is read from the row found for the folder before this lookup moves
			// sqlvoterattribute, so the folder's id becomes the parent key for the item search.
			sqlvoterattribute.FindRowUsingViewKeys(sqlvoterattribute.AttributeId.Data,attributenameX);

			if (sqlvoterattribute.drow == null) throw new ExtCore_Exception();

			if (sqlvoterattribute.IsFolder.Data)
			{
				attributenameX = attributenameX + " [Attribute Item]";

				sqlvoterattribute.FindRowUsingViewKeys(sqlvoterattribute.AttributeId.Data,attributenameX);

				if (sqlvoterattribute.drow == null) throw new ExtCore_Exception();

				if (sqlvoterattribute.IsFolder.Data) throw new ExtCore_Exception();
			}

			ImportDetail_Set_AttributeBuilder_Assignment(sqlconn,attributebuilder,sqlvoterattribute.AttributeId.Data);
		}

		public void ImportDetail_Set_LogNote(ExtCore_SqlConn sqlconn,int intId,string str)
		{
			// Uses the local machine time and passes intId through as the log type.
			ImportDetail_Set_LogNote(sqlconn,intId,str,System.DateTime.Now);
		}
			
		public void ImportDetail_Set_LogNote(ExtCore_SqlConn sqlconn,int intId,string str,DateTime dt1)
		{
			sqllog.SqlInitialize();

			sqllog.DateTimeCreated.Data = dt1;
			// The owner is the current voter, so sqlvoter must already be on the imported contact
			// before any log overload is called.
			sqllog.OwnerType.Data = sqlvoter.GetClassId();
			sqllog.OwnerId.Data = sqlvoter.ContactId.Data;
			sqllog.LogTypeId.Data = intId;
			sqllog.CreateId.Data = context.global.LogonUserIdFromVoterTable;

			sqllog.Content.Assign_Trim_Truncate(str);

			sqllog.SqlInsert(sqlconn);
		}

		/// <summary>
		/// In this overload and the next, intLogType, not intId, becomes LogTypeId.
		/// </summary>
		public void ImportDetail_Set_LogNote(ExtCore_SqlConn sqlconn,int intId,string str,DateTime dt1,int intLogType)
		{
			sqllog.SqlInitialize();

			sqllog.DateTimeCreated.Data = dt1;
			sqllog.OwnerType.Data = sqlvoter.GetClassId();
			sqllog.OwnerId.Data = sqlvoter.ContactId.Data;
			sqllog.LogTypeId.Data = intLogType;
			sqllog.CreateId.Data = context.global.LogonUserIdFromVoterTable;

			sqllog.Content.Assign_Trim_Truncate(str);

			sqllog.SqlInsert(sqlconn);
	}

		public void ImportDetail_Set_LogNote(ExtCore_SqlConn sqlconn,int intId,string str,int intLogType)
		{
			sqllog.SqlInitialize();

			sqllog.DateTimeCreated.Data = DateTime.Now;
			sqllog.OwnerType.Data = sqlvoter.GetClassId();
			sqllog.OwnerId.Data = sqlvoter.ContactId.Data;
			sqllog.LogTypeId.Data = intLogType;
			sqllog.CreateId.Data = context.global.LogonUserIdFromVoterTable;

			sqllog.Content.Assign_Trim_Truncate(str);

			sqllog.SqlInsert(sqlconn);
		}

		public void ImportDetail_Set_SourceAttribute(ExtCore_SqlConn sqlconn)
		{
			sqlvoterattributeassignment.SqlInitialize();

			sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
			sqlvoterattributeassignment.AttributeId.Data = IntSourceAttributeID;
			// This sets only the in-memory field; the stored value comes from GETDATE() in the SQL
			// below. Unlike the assignment writer, no note is written and the TB005498 check is
			// not applied.
			sqlvoterattributeassignment.DateTimeSet.AssignServerDate();

			string	strFieldNamesX;
			string	strFieldValuesZ;
			string	strCommandSqlX;
			string	strInsertCommand;

			ExtCore_SqlParm	parm1;
			ExtCore_SqlParm	parm2;

			ExtCore_SqlParmList	parmlist = new ExtCore_SqlParmList(context);

			parm1 = parmlist.AddParm_Integer(sqlvoter.ContactId.Data);
			parm2 = parmlist.AddParm_Integer(IntSourceAttributeID);

			strFieldNamesX = sqlvoterattributeassignment.ContactId.Name + "," + sqlvoterattributeassignment.AttributeId.Name + "," +
					sqlvoterattributeassignment.DateTimeSet.Name;
			strFieldValuesZ = parm1.ParmName + "," + parm2.ParmName + ",GETDATE()";

			if (FlgBulkLoad)
				strCommandSqlX = "INSERT INTO " + sqlvoterattributeassignment.TableName +
					" (" + strFieldNamesX + ") VALUES (" + strFieldValuesZ + ")";
			else
			{
				strInsertCommand = "INSERT INTO " + sqlvoterattributeassignment.TableName +
					" WITH (ROWLOCK) (" + strFieldNamesX + ") VALUES (" + strFieldValuesZ + ")";

				string	str1;
				string	str2;

				str1 = ExtCore_SqlTable.StringFromRelation(context,
					sqlvoterattributeassignment.ContactId.Name, "=", parm1.ParmName, false);
				str1 = ExtCore_SqlTable.StringFromRelationAnd(context,str1,
					sqlvoterattributeassignment.AttributeId.Name, "=", parm2.ParmName, false);
				str2 = "SELECT " + sqlvoterattributeassignment.ContactAttributeAssignId.Name +
					" FROM " + sqlvoterattributeassignment.TableName +
					" WHERE " + str1;
				strCommandSqlX = "IF NOT EXISTS (" + str2 + ") " + strInsertCommand;
			}

			sqlvoterattributeassignment.SqlExecuteNonQuery(sqlconn,strCommandSqlX,parmlist);

		}
		
		
		public string ImportDetail_Update(ExtCore_SqlConn sqlconn,TrlCore_SqlTable_Voter sqlvoterxx,
			TrlCore_SqlTable_Voter_Import sqlvoter_import)
		{
			string strOut = "";

			// These values are set again on every record before any other step runs.
			IntElectionId = 1;
			IntElectionIdAlt = 2;

			DecContributionLimit = (decimal)2000.0;

			// The export string is built only when DlgResultClass is No.
			if (DlgResultClass == DialogResult.No)
				CreateExportString(sqlvoter_import);

			// Cleared so that only text added while this record is processed can trigger WriteLog
			// further down.
			StrLogLine = "";

			// Addresses are created before the voter update, and the voter's address link is
			// updated after it.
			if (FlgAddressProcessingRequired)
			{
				VoterImport.Create_Address(sqlconn,true);
				if (VoterImport.FlgSecondAddress)
					VoterImport.Create_Address_2nd(sqlconn,true);
			}

			ImportDetail_UpdateVoter(sqlconn,sqlvoterxx,sqlvoter_import);

			if (FlgAddressProcessingRequired)
				VoterImport.Update_VoterAddress(sqlconn);

			if (ctlLogUpdate != null)
			{
				if (ctlLogUpdate.Checked)
				{
					if (StrLogLine != "")
						WriteLog(sqlconn);
				}
			}

			// Zero means no source attribute is configured.
			if (IntSourceAttributeID != 0)
				ImportDetail_Set_SourceAttribute(sqlconn);

			if (sqlvoter_import.VoterNote != null)
			{
				// For example, a VoterNote of "Moved" is logged with type 1 as "NOTE:Moved". This
				// text is not trimmed, unlike the log note below.
				if (sqlvoter_import.VoterNote.Text != "")
					ImportDetail_Set_LogNote(sqlconn,1,"NOTE:" + sqlvoter_import.VoterNote.Text);
			}

			if (sqlvoter_import.LogNote != null)
			{
				if (sqlvoter_import.LogNote.Text.Trim() != "")
				{
					// Neither date nor method gives 1, date only gives 2, method only gives 3, and
					// both give 4. Each case picks the log overload that takes those values.
					int	intChoice = 0;

					intChoice = 1;
					if (sqlvoter_import.LogDate != null)
						intChoice = 2;
					if (sqlvoter_import.LogMethod != null)
						intChoice = 3;

					if (sqlvoter_import.LogDate != null && sqlvoter_import.LogMethod != null)
						intChoice = 4;

					switch (intChoice)
					{
						case 1:  // log note only

							ExtCore_Console.WriteLine(context,"log note only");
							ImportDetail_Set_LogNote(sqlconn,1,sqlvoter_import.LogNote.Text);
							break;

						case 2:  // log note with date

							ExtCore_Console.WriteLine(context,"log note with date");
							ImportDetail_Set_LogNote(sqlconn,1,sqlvoter_import.LogNote.Text,sqlvoter_import.LogDate.Data);
							break;

						case 3:  // log note and method

							ExtCore_Console.WriteLine(context,"log note and method ");
							// Here the method value becomes the log type, and the time is the
							// current time.
							ImportDetail_Set_LogNote(sqlconn,1,sqlvoter_import.LogNote.Text,sqlvoter_import.LogMethod.Data);
							break;

						case 4:  // log note with date and method

							ExtCore_Console.WriteLine(context,"log note with date and method ");
							ImportDetail_Set_LogNote(sqlconn,1,sqlvoter_import.LogNote.Text,sqlvoter_import.LogDate.Data,
								sqlvoter_import.LogMethod.Data);
							break;

						default:

							ExtCore_Console.WriteLine(context,"log note has no text, did not log");
							break;
					}	
				}
			}

			if (sqlvoter_import.arraylistLogNotes != null)
			{
				// Each non-blank entry is written as its own type-1 log row. With the checkbox on,
				// the column name and a space come first; for example, Name "Comments" and Text
				// "Called" give "Comments Called".
				foreach (ExtCore_DescString descstrX in sqlvoter_import.arraylistLogNotes)
				{
					if (descstrX.Text.Trim() != "")
					{
						if (UseColumnNameinLogArray.Checked)
							ImportDetail_Set_LogNote(sqlconn,1,descstrX.Name + " " + descstrX.Text,System.DateTime.Now);
						else
							ImportDetail_Set_LogNote(sqlconn,1,descstrX.Text,System.DateTime.Now);
					}
				}
			}

			// Builders run last, after every note, and only when the list exists and has items.
			if (sqlvoter_import.arraylistAttributeBuilders != null)
			{
				if (sqlvoter_import.arraylistAttributeBuilders.Count != 0)
					ImportDetail_Set_AttributeBuilder(sqlconn);
			}

			// strOut is never changed, so every call returns an empty string.
			return strOut;

		}
	}
}
