using System;
using ExtCore;
using System.Data;
using System.Data.SqlClient;

namespace TrlCore
{
	public class TrlCore_VoterSplit
	{
		public TrlCore_Context context;

		public TrlCore_SqlTable_Voter sqlvoterFrom;

		public TrlCore_SqlTable_Voter sqlvoterDest;
		public TrlCore_SqlTable_VoterAddress sqlvoteraddressFrom;
		public TrlCore_SqlTable_VoterAddress sqlvoteraddressDest;
		public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignmentFrom;
		public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignmentDest;
		public TrlCore_SqlTable_VoterInclude sqlvoterincludeFrom;
		public TrlCore_SqlTable_VoterInclude sqlvoterincludeDest;

		public TrlCore_VoterSplit(TrlCore_Context context)
		{
			this.context = context;
		}

		public void CreateRelationship(ExtCore_SqlConn sqlconn)
		{
			DateTime dtnow;

			dtnow = DateTime.Now.Date;

			if (context.global.Developer == false)
			{
				return;
			}
		
			TrlCore_SqlTable_VoterRelation sqlvoterrelationFrom = new TrlCore_SqlTable_VoterRelation(context);
			sqlvoterrelationFrom.SelectAll();
			sqlvoterrelationFrom.DateCreated.Data = dtnow;
			sqlvoterrelationFrom.SubjectVoterKey.Data = sqlvoterFrom.ContactId.Data;
			sqlvoterrelationFrom.ObjectVoterKey.Data = sqlvoterDest.ContactId.Data;
			sqlvoterrelationFrom.RelationKey.Data = 71;
			sqlvoterrelationFrom.SqlInsert(sqlconn);

			TrlCore_SqlTable_VoterRelation sqlvoterrelationDest = new TrlCore_SqlTable_VoterRelation(context);
			sqlvoterrelationDest.SelectAll();
			sqlvoterrelationDest.DateCreated.Data = dtnow;
			sqlvoterrelationDest.SubjectVoterKey.Data = sqlvoterDest.ContactId.Data;
			sqlvoterrelationDest.ObjectVoterKey.Data = sqlvoterFrom.ContactId.Data;
			sqlvoterrelationDest.RelationKey.Data = 71;
			sqlvoterrelationDest.ReciprocalVoterRelationKey.Data = sqlvoterrelationFrom.VoterRelationKey.Data;
			sqlvoterrelationDest.SqlInsert(sqlconn);

			sqlvoterrelationFrom.ResetModifiedFlags();
			sqlvoterrelationFrom.ReciprocalVoterRelationKey.Data = sqlvoterrelationDest.VoterRelationKey.Data;
			sqlvoterrelationFrom.SqlUpdate(sqlconn, sqlvoterrelationFrom.VoterRelationKey.Data);

		}

		public void Duplicate(ExtCore_SqlConn sqlconn)
		{
			string[] names;
			bool bunlock = false;

			Unlock(sqlconn);

			names = sqlvoterFrom.FirstName.Text.Split();

			if (Split_Voter(sqlconn) != 0)
			{
				Duplicate_Voter(sqlconn);
				bunlock = true;
			}

			Split_VoterAddress(sqlconn);

			if (bunlock == true)
			{
				Duplicate_VoterAttributeAssignment(sqlconn);
			}
			else
			{
				Split_VoterAttributeAssignment(sqlconn);
			}

			Split_VoterInclude(sqlconn);

			sqlvoterFrom.SqlUpdate(sqlconn, sqlvoterFrom.ContactId.Data);

			//Create Relationship

			CreateRelationship(sqlconn);
		}

		public int Duplicate_ById(ExtCore_SqlConn sqlconn, int intVoterFromId)	//Returns voter ID of new voter
		{
			string strAudit;
			bool bnewtran = false;

			Initialize();

			Read(sqlconn, intVoterFromId);

			if (sqlconn == null)
			{
				string batchheader = "DECLARE @SAVEIDENTITYKEY int\n";
				sqlvoterDest.sqldatabase.BatchHeader = batchheader;

				strAudit = "Split " + context.global.VoterTitle + ": " + sqlvoterFrom.GetDescription();
				sqlvoterDest.BeginAuditTran(ref sqlconn, idcFunction_Nums.idcVoter_Split_5498, intVoterFromId, strAudit);
				bnewtran = true;
			}


			Duplicate(sqlconn);

			if (bnewtran == true)
			{
				sqlvoterDest.CommitAuditTran(ref sqlconn);
			}

			return sqlvoterDest.ContactId.Data;
		}

		public void Duplicate_Voter(ExtCore_SqlConn sqlconn)
		{
			ExtCore_DescObj descobjFrom;

			sqlvoterDest.SqlInitialize();

			foreach (ExtCore_DescObj descobjDest in sqlvoterDest.SelectList)
			{
				switch (descobjDest.ColumnId)
				{
					case idcColumn_Nums.idcVoter_ContactId_5500:	//Identity Key
						sqlvoterDest.ContactId.UseSavedIdentityKey = true;
						continue;

					case idcColumn_Nums.idcVoter_CreateDate_9937:	//DateCreated
						sqlvoterDest.CreateDate.Data = System.DateTime.Now;
						continue;

					case idcColumn_Nums.idcVoter_CreateContactId_10170:	//Created By
						sqlvoterDest.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
						continue;

					case idcColumn_Nums.idcVoter_ExternalId_5506:	//Name
						continue;

					case idcColumn_Nums.idcVoter_FirstName_5507:
						continue;

					case idcColumn_Nums.idcVoter_LastName_5522:
						continue;

					case idcColumn_Nums.idcVoter_FirstName2_5535:
						continue;

					case idcColumn_Nums.idcVoter_LastName2_5552:
						continue;

					case idcColumn_Nums.idcVoter_Email_9873:	//Email
						continue;

					case idcColumn_Nums.idcVoter_Email2_9902:	//Email2
						continue;

					case idcColumn_Nums.idcVoter_MailStreet_9907:	//MailStreet
					case idcColumn_Nums.idcVoter_MailCity_9908:	//MailCity
						continue;

					case idcColumn_Nums.idcVoter_ResStreet_9953:	//ResStreet
					case idcColumn_Nums.idcVoter_ResCity_9954:	//ResCity
						continue;

					case idcColumn_Nums.idcVoter_Phone_10149:	//Phone
						continue;

					case idcColumn_Nums.idcVoter_Phone2_10158:	//Phone2
						continue;

					case idcColumn_Nums.idcVoter_Notes_11244:	//Notes
						continue;

					case idcColumn_Nums.idcVoter_VANID_43123:	//VANID
						continue;

					case idcColumn_Nums.idcVoter_ExternalId2_43359:	//SourceFileId
						continue;

				}

				//Category/Group matching

				if (descobjDest.DisplayName.StartsWith("Allow") == true)
				{
					continue;
				}
				if (descobjDest.DisplayName.StartsWith("Misc") == true)
				{
					continue;
				}

				//Populate

				descobjFrom = sqlvoterFrom.FindColumnWithinSelectedList(descobjDest.ColumnId);
				if (descobjFrom != null)
				{
					if (descobjDest is ExtCore_DescString)
					{
						ExtCore_DescString descstringDest;
						ExtCore_DescString descstringFrom;

						descstringDest = (ExtCore_DescString)descobjDest;
						descstringFrom = (ExtCore_DescString)descobjFrom;
						descstringDest.AssignIfDifferent(descstringFrom);
						continue;
					}
					if (descobjDest is ExtCore_DescBool)
					{
						ExtCore_DescBool descboolDest;
						ExtCore_DescBool descboolFrom;

						descboolDest = (ExtCore_DescBool)descobjDest;
						descboolFrom = (ExtCore_DescBool)descobjFrom;
						descboolDest.AssignIfDifferent(descboolFrom);
						continue;
					}
					if (descobjDest is ExtCore_DescDecimal)
					{
						ExtCore_DescDecimal descdecimalDest;
						ExtCore_DescDecimal descdecimalFrom;

						descdecimalDest = (ExtCore_DescDecimal)descobjDest;
						descdecimalFrom = (ExtCore_DescDecimal)descobjFrom;
						descdecimalDest.AssignIfDifferent(descdecimalFrom);
						continue;
					}
					if (descobjDest is ExtCore_DescInteger)
					{
						ExtCore_DescInteger descintegerDest;
						ExtCore_DescInteger descintegerFrom;

						descintegerDest = (ExtCore_DescInteger)descobjDest;
						descintegerFrom = (ExtCore_DescInteger)descobjFrom;
						descintegerDest.AssignIfDifferent(descintegerFrom);
						continue;
					}
					if (descobjDest is ExtCore_DescLong)
					{
						ExtCore_DescLong desclongDest;
						ExtCore_DescLong desclongFrom;

						desclongDest = (ExtCore_DescLong)descobjDest;
						desclongFrom = (ExtCore_DescLong)descobjFrom;
						desclongDest.AssignIfDifferent(desclongFrom);
						continue;
					}
					if (descobjDest is ExtCore_DescDateTime)
					{
						ExtCore_DescDateTime descdatetimeDest;
						ExtCore_DescDateTime descdatetimeFrom;

						descdatetimeDest = (ExtCore_DescDateTime)descobjDest;
						descdatetimeFrom = (ExtCore_DescDateTime)descobjFrom;
						descdatetimeDest.AssignIfDifferent(descdatetimeFrom);
						continue;
					}
					if (descobjDest is ExtCore_DescImage)
					{
						ExtCore_DescImage descimageDest;
						ExtCore_DescImage descimageFrom;

						descimageDest = (ExtCore_DescImage)descobjDest;
						descimageFrom = (ExtCore_DescImage)descobjFrom;
						continue;
					}
					throw new ExtCore_Exception();
				}
			}
			sqlvoterDest.SqlInsert(sqlconn);
		}

		public void Duplicate_VoterAttributeAssignment(ExtCore_SqlConn sqlconn)
		{
			int intIdx;
			TrlCore_SqlTable_VoterAttribute sqlvoterattribute = context.global.sqldatabasePrimary.sqlvoterattribute;

			DataRow savedrow = sqlvoterattribute.drow;

			for (intIdx = 0;intIdx < sqlvoterattributeassignmentFrom.dtable.Rows.Count;intIdx++)
			{
				sqlvoterattributeassignmentFrom.GetData(intIdx);

				sqlvoterattribute.FindRow(sqlvoterattributeassignmentFrom.AttributeId.Data);
				if (sqlvoterattribute.drow == null)
				//not found
				{
					continue;
				}

				if (sqlvoterattribute.IsSourceParent() == true)
				// don't want category.
				{
					continue;
				}

				sqlvoterattributeassignmentDest.SqlInitialize();
				sqlvoterattributeassignmentDest.AttributeId.Data = sqlvoterattributeassignmentFrom.AttributeId.Data;
				sqlvoterattributeassignmentDest.ContactId.Data = sqlvoterDest.ContactId.Data;
				sqlvoterattributeassignmentDest.DateTimeSet.Data = sqlvoterattributeassignmentFrom.DateTimeSet.Data;
				sqlvoterattributeassignmentDest.Note.Text = sqlvoterattributeassignmentFrom.Note.Text;
				sqlvoterattributeassignmentDest.SqlInsert(sqlconn);
			}
			sqlvoterattribute.GetData(savedrow);
		}

		public void Initialize()
		{

		}

		public bool Lock(ExtCore_SqlConn sqlconn, int intVoterFromId, out string strError)
		{
			string strVoterName;
			int intRetLockUserId;

			intRetLockUserId = TrlCore_SqlTable_VoterLock.Lock(context, sqlconn, intVoterFromId, out strVoterName);
			if (intRetLockUserId != 0)
			{
				TrlCore_SqlTable_VoterLock.UnLock(context, sqlconn, intVoterFromId);
				strError = "Unable to split " + context.global.VoterTitle.ToLower() + ".  " + context.global.VoterTitle + " is locked by user \"" + strVoterName + "\".";
				return false;
			}
			strError = null;
			return true;
		}

		public bool Lock_Duplicate(ExtCore_SqlConn sqlconn, int intVoterFromId, out string strError)
		{
			int intRetLockUserId;
			string strVoterName;

			intRetLockUserId = TrlCore_SqlTable_VoterLock.Lock(context, sqlconn, intVoterFromId, out strVoterName);
			if (intRetLockUserId == context.global.LogonUserIdFromVoterTable)
			{
				strError = null;
				return true;
			}
			if (intRetLockUserId != 0)
			{
				TrlCore_SqlTable_VoterLock.UnLock(context, sqlconn, intVoterFromId);
				strError = "Unable to split " + context.global.VoterTitle.ToLower() + ".  " + context.global.VoterTitle + " is locked by user \"" + strVoterName + "\".";
				return false;
			}
			strError = null;
			return true;
		}

		public void PrepareTables()
		{
			sqlvoterDest = new TrlCore_SqlTable_Voter(context);
			sqlvoterFrom = new TrlCore_SqlTable_Voter(context);
			sqlvoteraddressDest = new TrlCore_SqlTable_VoterAddress(context);
			sqlvoteraddressFrom = new TrlCore_SqlTable_VoterAddress(context);
			sqlvoterattributeassignmentDest = new TrlCore_SqlTable_VoterAttributeAssignment(context);
			sqlvoterattributeassignmentFrom = new TrlCore_SqlTable_VoterAttributeAssignment(context);
			sqlvoterincludeDest = new TrlCore_SqlTable_VoterInclude(context);
			sqlvoterincludeFrom = new TrlCore_SqlTable_VoterInclude(context);
			sqlvoterDest.SelectAll();
			sqlvoterFrom.SelectAll();
			sqlvoteraddressDest.SelectAll();
			sqlvoteraddressFrom.SelectAll();
			sqlvoterattributeassignmentDest.SelectAll();
			sqlvoterattributeassignmentFrom.SelectAll();
			sqlvoterincludeDest.SelectAll();
			sqlvoterincludeFrom.SelectAll();
		}

		public void Read(ExtCore_SqlConn sqlconn, int intVoterFromId)
		{
			if (sqlvoterDest == null)
			{
				PrepareTables();
			}

			ExtCore_SqlGroupRead sqlgroupread = new ExtCore_SqlGroupRead(context);

			ExtCore_SqlParm valparm = sqlgroupread.AddParm_Integer(intVoterFromId);

			sqlgroupread.Read(sqlvoterFrom, sqlvoterFrom.SelectID_New(valparm));
			sqlgroupread.Read(sqlvoteraddressFrom, sqlvoteraddressFrom.SelectRowsForVoter(valparm));
			sqlgroupread.Read(sqlvoterincludeFrom, sqlvoterincludeFrom.SelectRowsForObject(valparm));
			sqlgroupread.Read(sqlvoterattributeassignmentFrom, sqlvoterattributeassignmentFrom.SelectRowsForVoter(valparm));
			sqlgroupread.Send(sqlconn);
		}

		public void Split(ExtCore_SqlConn sqlconn)
		{
			Unlock(sqlconn);

			Split_Voter(sqlconn);
			Split_VoterAddress(sqlconn);
			Split_VoterAttributeAssignment(sqlconn);
			Split_VoterInclude(sqlconn);

			sqlvoterFrom.SqlUpdate(sqlconn, sqlvoterFrom.ContactId.Data);

			//Create Relationship

			CreateRelationship(sqlconn);

		}

		public bool Split_ById(ExtCore_SqlConn sqlconn, int intVoterFromId)
		{
			string strAudit;
			bool bnewtran = false;

			Initialize();

			Read(sqlconn, intVoterFromId);

			if (sqlconn == null)
			{
				strAudit = "Split " + context.global.VoterTitle + ": " + sqlvoterFrom.GetDescription();
				sqlvoterDest.BeginAuditTran(ref sqlconn, idcFunction_Nums.idcVoter_Split_5498, intVoterFromId, strAudit);
				bnewtran = true;
			}

			Split(sqlconn);

			if (bnewtran == true)
			{
				sqlvoterDest.CommitAuditTran(ref sqlconn);
			}

			return true;
		}

		public int Split_Voter(ExtCore_SqlConn sqlconn)
		{
			char[] delimiters = new char[] {'/'};
			string[] names;
			ExtCore_DescObj descobjFrom;

			sqlvoterDest.SqlInitialize();
			string middle;

			foreach (ExtCore_DescObj descobjDest in sqlvoterDest.SelectList)
			{
				switch (descobjDest.ColumnId)
				{
					case idcColumn_Nums.idcVoter_ContactId_5500:	//Identity Key
						sqlvoterDest.ContactId.UseSavedIdentityKey = true;
						break;

					case idcColumn_Nums.idcVoter_CreateDate_9937:	//DateCreated
						sqlvoterDest.CreateDate.Data = System.DateTime.Now;
						break;

					case idcColumn_Nums.idcVoter_CreateContactId_10170:	//Created By
						sqlvoterDest.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
						break;

					case idcColumn_Nums.idcVoter_ExternalId_5506:	//Name
						names = sqlvoterFrom.FirstName.Text.Split();
						if (names.Length == 1)
						{
							names = sqlvoterFrom.FirstName.Text.Split(delimiters);
							if (names.Length != 2)
							{
								return 1;
							}
							sqlvoterDest.FirstName.Text = names[1];
							sqlvoterFrom.FirstName.Text = names[0];
						}
						else if (names.Length == 3)
						{
							middle = names[1];
							middle = middle.ToLower();
							if (middle != "&" && middle != "and")
							{
								return 1;
							}
							sqlvoterDest.FirstName.Text = names[2];
							sqlvoterFrom.FirstName.Text = names[0];
						}
						else if (names.Length == 4)
						{
							middle = names[1];
							middle = middle.ToLower();
							if (middle == "&" || middle == "and")
							{
								sqlvoterDest.FirstName.Text = names[2] + " " + names[3];
								sqlvoterFrom.FirstName.Text = names[0];
								break;
							}
							middle = names[2];
							middle = middle.ToLower();
							if (middle == "&" || middle == "and")
							{
								sqlvoterDest.FirstName.Text = names[3];
								sqlvoterFrom.FirstName.Text = names[0] + " " + names[1];
								break;
							}
							return 1;
						}
						else
						{
							return 1;
						}
						break;

					case idcColumn_Nums.idcVoter_FirstName_5507:
						break;

					case idcColumn_Nums.idcVoter_LastName_5522:
						break;

					case idcColumn_Nums.idcVoter_FirstName2_5535:
						break;

					case idcColumn_Nums.idcVoter_LastName2_5552:
						break;

					case idcColumn_Nums.idcVoter_Email_9873:	//Email
						break;

					case idcColumn_Nums.idcVoter_Email2_9902:	//Email2
						break;

					case idcColumn_Nums.idcVoter_MailStreet_9907:	//MailStreet
					case idcColumn_Nums.idcVoter_MailCity_9908:	//MailCity
						break;

					case idcColumn_Nums.idcVoter_ResStreet_9953:	//ResStreet
					case idcColumn_Nums.idcVoter_ResCity_9954:	//ResCity
						break;

					case idcColumn_Nums.idcVoter_Phone_10149:	//Phone
						break;

					case idcColumn_Nums.idcVoter_Phone2_10158:	//Phone2
						break;

					case idcColumn_Nums.idcVoter_Notes_11244:	//Notes
						break;

					case idcColumn_Nums.idcVoter_VANID_43123:	//VANID
						break;

					case idcColumn_Nums.idcVoter_ExternalId2_43359:	//SourceFileId
						break;

					default:	//Category/Group Matching
						if (descobjDest.DisplayName.StartsWith("Allow") == true)
						{
							break;
						}

						if (descobjDest.DisplayName.StartsWith("Misc") == true)
						{
							break;
						}

						//Populate

						descobjFrom = sqlvoterFrom.FindColumnWithinSelectedList(descobjDest.ColumnId);
						if (descobjFrom != null)
						{
							if (descobjDest is ExtCore_DescString)
							{
								ExtCore_DescString descstringDest;
								ExtCore_DescString descstringFrom;

								descstringDest = (ExtCore_DescString)descobjDest;
								descstringFrom = (ExtCore_DescString)descobjFrom;
								descstringDest.AssignIfDifferent(descstringFrom);
								break;
							}
							if (descobjDest is ExtCore_DescBool)
							{
								ExtCore_DescBool descboolDest;
								ExtCore_DescBool descboolFrom;

								descboolDest = (ExtCore_DescBool)descobjDest;
								descboolFrom = (ExtCore_DescBool)descobjFrom;
								descboolDest.AssignIfDifferent(descboolFrom);
								break;
							}
							if (descobjDest is ExtCore_DescDecimal)
							{
								ExtCore_DescDecimal descdecimalDest;
								ExtCore_DescDecimal descdecimalFrom;

								descdecimalDest = (ExtCore_DescDecimal)descobjDest;
								descdecimalFrom = (ExtCore_DescDecimal)descobjFrom;
								descdecimalDest.AssignIfDifferent(descdecimalFrom);
								break;
							}
							if (descobjDest is ExtCore_DescInteger)
							{
								ExtCore_DescInteger descintegerDest;
								ExtCore_DescInteger descintegerFrom;

								descintegerDest = (ExtCore_DescInteger)descobjDest;
								descintegerFrom = (ExtCore_DescInteger)descobjFrom;
								descintegerDest.AssignIfDifferent(descintegerFrom);
								break;
							}
							if (descobjDest is ExtCore_DescLong)
							{
								ExtCore_DescLong desclongDest;
								ExtCore_DescLong desclongFrom;

								desclongDest = (ExtCore_DescLong)descobjDest;
								desclongFrom = (ExtCore_DescLong)descobjFrom;
								desclongDest.AssignIfDifferent(desclongFrom);
								break;
							}
							if (descobjDest is ExtCore_DescDateTime)
							{
								ExtCore_DescDateTime descdatetimeDest;
								ExtCore_DescDateTime descdatetimeFrom;

								descdatetimeDest = (ExtCore_DescDateTime)descobjDest;
								descdatetimeFrom = (ExtCore_DescDateTime)descobjFrom;
								descdatetimeDest.AssignIfDifferent(descdatetimeFrom);
								break;
							}
							if (descobjDest is ExtCore_DescImage)
							{
								ExtCore_DescImage descimageDest;
								ExtCore_DescImage descimageFrom;

								descimageDest = (ExtCore_DescImage)descobjDest;
								descimageFrom = (ExtCore_DescImage)descobjFrom;
								break;
							}
							throw new ExtCore_Exception();
						}
						break;
				}
			}
			sqlvoterDest.SqlInsert(sqlconn);
			return 0;
		}

		public void Split_VoterAddress(ExtCore_SqlConn sqlconn)
		{
			int intIdx;

			for (intIdx = 0;intIdx < sqlvoteraddressFrom.dtable.Rows.Count;intIdx++)
			{
				sqlvoteraddressFrom.GetData(intIdx);

				sqlvoteraddressDest.SqlInitialize();
				sqlvoteraddressDest.CopySelected(sqlvoteraddressFrom);
				sqlvoteraddressDest.ContactId.Data = sqlvoterDest.ContactId.Data;
				sqlvoteraddressDest.SqlInsert(sqlconn);
			}
		}

		public void Split_VoterAttributeAssignment(ExtCore_SqlConn sqlconn)
		{
			int intIdx;

			for (intIdx = 0;intIdx < sqlvoterattributeassignmentFrom.dtable.Rows.Count;intIdx++)
			{
				sqlvoterattributeassignmentFrom.GetData(intIdx);

				sqlvoterattributeassignmentDest.SqlInitialize();
				sqlvoterattributeassignmentDest.AttributeId.Data = sqlvoterattributeassignmentFrom.AttributeId.Data;
				sqlvoterattributeassignmentDest.ContactId.Data = sqlvoterDest.ContactId.Data;
				sqlvoterattributeassignmentDest.DateTimeSet.Data = sqlvoterattributeassignmentFrom.DateTimeSet.Data;
				sqlvoterattributeassignmentDest.Note.Text = sqlvoterattributeassignmentFrom.Note.Text;
				sqlvoterattributeassignmentDest.SqlInsert(sqlconn);
			}
		}

		public void Split_VoterInclude(ExtCore_SqlConn sqlconn)
		{
			int intIdx;

			for (intIdx = 0;intIdx < sqlvoterincludeFrom.dtable.Rows.Count;intIdx++)
			{
				sqlvoterincludeFrom.GetData(intIdx);

				sqlvoterincludeDest.SqlInitialize();
				sqlvoterincludeDest.SubjectKey.Data = sqlvoterincludeFrom.SubjectKey.Data;
				sqlvoterincludeDest.ObjectKey.Data = sqlvoterDest.ContactId.Data;
				sqlvoterincludeDest.SqlInsert(sqlconn);
			}
		}

		public void Unlock(ExtCore_SqlConn sqlconn)
		{
			TrlCore_SqlTable_VoterLock.UnLock(context, sqlconn, sqlvoterFrom.ContactId.Data);
		}
	}
}
