/*
 * Builds the voter table's schema and helpers: a stored procedure that checks address links,
 * foreign, unique and passive constraints, indexes, join options, child and attribute tables, and
 * calculated columns. It also provides helpers that pick merge fields and scan the loaded rows for
 * household members. The schema methods only define or create objects through base-class calls and
 * keep no state of their own, except the child, index and election-table fields they assign. The
 * stored procedure and the passive address constraints test the same pair of columns in the
 * address link table. So a change to one should be mirrored in the other.
 */
namespace TrlCore
{
using System;
   using System.Data;
   using ExtCore;
   using TrlCore;

#pragma warning disable 108
#pragma warning disable 219
#pragma warning disable 162
   public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
   {

      #region Methods

      /// <summary>
      /// Recreates the procedure that checks each nonzero address id against the link table. It
      /// raises an error unless exactly one link row matches the contact id and that address id.
      /// All five checks run in one call, so more than one error can be raised.
      /// </summary>
      public void CreateSQLProc_VerifyAddressIntegrity
         (ExtCore.ExtCore_SqlConn sqlconn)
      {
         string strProc = "";
         TrlCore_SqlTable_VoterAddress sqtvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
         // Dropping can fail when the procedure does not exist yet, for example on first setup.
         // The error is swallowed so that creation below still runs.
         try
         {
            /* Drop */
            strProc = "DROP PROC PR008559\n";
            SqlExecuteNonQuery(sqlconn, strProc);
         }
         catch (Exception)
         {
            ;
         }
         /* Create */
         strProc = "";
         strProc += "CREATE PROC PR008559\n";
         // Every parameter defaults to 0. A caller can pass only the address ids it wants checked,
         // because 0 skips that block.
         strProc += ContactId.SqlVarName + " int = 0\n";
         strProc += "," + AddressMainHomeId.SqlVarName + " int = 0\n";
         strProc += "," + AddressMainWorkId.SqlVarName + " int = 0\n";
         strProc += "," + AddressRegistrationId.SqlVarName + " int = 0\n";
         strProc += "," + AddressMailingId.SqlVarName + " int = 0\n";
         strProc += "," + AddressDefaultDisplayId.SqlVarName + " int = 0\n";
         strProc += "AS\n";
         strProc += "DECLARE @ERRMSG varchar(255)\n";
         strProc += "IF " + AddressMainHomeId.SqlVarName + " <> 0\n";
         strProc += "BEGIN \n";
         strProc += "SELECT CL044743 FROM TB044698\n";
         strProc += "   WHERE (CL044743 = " + ContactId.SqlVarName + "\n";
         strProc += "      AND CL044741 = " + AddressMainHomeId.SqlVarName + ")\n";
         // Both zero and duplicate matches fail this test. For example, contact 5 with home
         // address 9 raises an error when the link table holds no rows for (5, 9) or holds two of
         // them.
         strProc += "IF @@ROWCOUNT <> 1\n";
         strProc += "   BEGIN \n";
         strProc += "      SET @ERRMSG = 'Missing Main Home VoterAddress Record: Voter ID = ' + CONVERT(char(10)," + ContactId.SqlVarName + ") + ', Address ID = ' + CONVERT(char(10)," + AddressMainHomeId.SqlVarName + ")\n";
         // Severity 11 lets the error reach the caller as a failure. The procedure does not stop
         // here, so the later address checks still run.
         strProc += "      RAISERROR (@ERRMSG, 11, 1)\n";
         strProc += "   END \n";
         strProc += "END \n";
         strProc += "IF " + AddressMainWorkId.SqlVarName + " <> 0\n";
         strProc += "BEGIN \n";
         strProc += "SELECT CL044743 FROM TB044698\n";
         strProc += "   WHERE (CL044743 = " + ContactId.SqlVarName + "\n";
         strProc += "      AND CL044741 = " + AddressMainWorkId.SqlVarName + ")\n";
         strProc += "IF @@ROWCOUNT <> 1\n";
         strProc += "   BEGIN \n";
         strProc += "      SET @ERRMSG = 'Missing Main Work VoterAddress Record: Voter ID = ' + CONVERT(char(10)," + ContactId.SqlVarName + ") + ', Address ID = ' + CONVERT(char(10)," + AddressMainWorkId.SqlVarName + ")\n";
         strProc += "      RAISERROR (@ERRMSG, 11, 1)\n";
         strProc += "   END \n";
         strProc += "END \n";
         strProc += "IF " + AddressRegistrationId.SqlVarName + " <> 0\n";
         strProc += "BEGIN \n";
         strProc += "SELECT CL044743 FROM TB044698\n";
         strProc += "   WHERE (CL044743 = " + ContactId.SqlVarName + "\n";
         strProc += "      AND CL044741 = " + AddressRegistrationId.SqlVarName + ")\n";
         strProc += "IF @@ROWCOUNT <> 1\n";
         strProc += "   BEGIN \n";
         strProc += "      SET @ERRMSG = 'Missing Registration VoterAddress Record: Voter ID = ' + CONVERT(char(10)," + ContactId.SqlVarName + ") + ', Address ID = ' + CONVERT(char(10)," + AddressRegistrationId.SqlVarName + ")\n";
         strProc += "      RAISERROR (@ERRMSG, 11, 1)\n";
         strProc += "   END \n";
         strProc += "END \n";
         strProc += "IF " + AddressMailingId.SqlVarName + " <> 0\n";
         strProc += "BEGIN \n";
         strProc += "SELECT CL044743 FROM TB044698\n";
         strProc += "   WHERE (CL044743 = " + ContactId.SqlVarName + "\n";
         strProc += "      AND CL044741 = " + AddressMailingId.SqlVarName + ")\n";
         strProc += "IF @@ROWCOUNT <> 1\n";
         strProc += "   BEGIN \n";
         strProc += "      SET @ERRMSG = 'Missing Mailing VoterAddress Record: Voter ID = ' + CONVERT(char(10)," + ContactId.SqlVarName + ") + ', Address ID = ' + CONVERT(char(10)," + AddressMailingId.SqlVarName + ")\n";
         strProc += "      RAISERROR (@ERRMSG, 11, 1)\n";
         strProc += "   END \n";
         strProc += "END \n";
         strProc += "IF " + AddressDefaultDisplayId.SqlVarName + " <> 0\n";
         strProc += "BEGIN \n";
         strProc += "SELECT CL044743 FROM TB044698\n";
         strProc += "   WHERE (CL044743 = " + ContactId.SqlVarName + "\n";
         strProc += "      AND CL044741 = " + AddressDefaultDisplayId.SqlVarName + ")\n";
         strProc += "IF @@ROWCOUNT <> 1\n";
         strProc += "   BEGIN \n";
         strProc += "      SET @ERRMSG = 'Missing Default Display VoterAddress Record: Voter ID = ' + CONVERT(char(10)," + ContactId.SqlVarName + ") + ', Address ID = ' + CONVERT(char(10)," + AddressDefaultDisplayId.SqlVarName + ")\n";
         strProc += "      RAISERROR (@ERRMSG, 11, 1)\n";
         strProc += "   END \n";
         strProc += "END \n";
         SqlExecuteNonQuery(sqlconn, strProc);
      } /* method CreateSQLProc_VerifyAddressIntegrity */

      /// <summary>
      /// Creates this table's procedures in a fixed order. If the insert procedure fails, the
      /// address check procedure is not attempted.
      /// </summary>
      public override void CreateSQLProcedures
         (ExtCore.ExtCore_SqlConn sqlconn)
      {
         try
         {
            CreateSQLProc_InsertIfNotFound(sqlconn);
            CreateSQLProc_VerifyAddressIntegrity(sqlconn);
         }
         catch (Exception e)
         {
            // Rethrowing through ExceptionDispatchInfo keeps the original exception and its stack
            // trace, which a bare throw of e would reset.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
         }
      } /* method CreateSQLProcedures */

      /// <summary>
      /// Asks the global extension registry for this table's extension only while none is set. The
      /// returned value is not stored here.
      /// </summary>
      public override void CreateTableExtension()
      {
         if (_TableExtension == null)
            context.global.TableExtensions.GetInstance_Voter(this);
      } /* method CreateTableExtension */

      /// <summary>
      /// The attribute table is a reference from the shared database object. The assignment table
      /// is a new instance owned by this voter table.
      /// </summary>
      public override void DefineAttributeTable()
      {
         sqltableAttribute = sqldatabase.sqlvoterattribute.GetReference();
         sqltableAttributeAssignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      } /* method DefineAttributeTable */

      /// <summary>
      /// Connects each calculated column to the calculator of its related table. A group is skipped
      /// when its calculator is null, and those columns keep whatever CalcDelegate they already
      /// had.
      /// </summary>
      public void DefineCalcColumns()
      {
         if (sqlcontributionCalc != null)
         {
            ContributionTotal.CalcDelegate = sqlcontributionCalc.CalcTotal;
            ContributionCount.CalcDelegate = sqlcontributionCalc.CalcCount;
            ContributionAverage.CalcDelegate = sqlcontributionCalc.CalcAverage;
            ContributionFirstDate.CalcDelegate = sqlcontributionCalc.CalcFirstDate;
            ContributionFirstAmount.CalcDelegate = sqlcontributionCalc.CalcFirstAmount;
            ContributionLastDate.CalcDelegate = sqlcontributionCalc.CalcLastDate;
            ContributionLastAmount.CalcDelegate = sqlcontributionCalc.CalcLastAmount;
         }
         if (sqlpledgeheaderCalc != null)
         {
            PledgeOpenTotal.CalcDelegate = sqlpledgeheaderCalc.CalcOpenPledgeTotal;
         }
         if (sqlemailmessageCalc != null)
         {
            EmailMessagesSent.CalcDelegate = sqlemailmessageCalc.CalcSentCount;
            EmailMessagesOpened.CalcDelegate = sqlemailmessageCalc.CalcOpenCount;
            EmailOpenRate.CalcDelegate = sqlemailmessageCalc.CalcOpenRate;
         }
         if (sqlvoterattributeassignmentCalc != null)
         {
            RecordCount_AttributeAssignment.CalcDelegate = sqlvoterattributeassignmentCalc.CalcCount;
         }
         if (sqlvoterrelationCalc != null)
         {
            RecordCount_RelationAsObject.CalcDelegate = sqlvoterrelationCalc.CalcCount;
         }
         if (sqllogCalc != null)
         {
            RecordCount_Log.CalcDelegate = sqllogCalc.CalcCount;
            LogLastDate.CalcDelegate = sqllogCalc.CalcLastDate;
         }
      } /* method DefineCalcColumns */

      /// <summary>
      /// Creates and registers the address child table once. A second call throws rather than
      /// replacing the first child, and the new table is returned so the caller can configure it.
      /// </summary>
      public TrlCore_SqlTable_VoterAddress DefineChildTable_VoterAddress()
      {
         if (sqlvoteraddressChild != null)
            throw new ExtCore.ExtCore_Exception("child table already defined");
         sqlvoteraddressChild = new TrlCore_SqlTable_VoterAddress(context);
         DefineChildTable(sqlvoteraddressChild);
         return sqlvoteraddressChild;
      } /* method DefineChildTable_VoterAddress */

      /// <summary>
      /// Declares the enforced and passive constraints. Enforced constraints come first, then
      /// passive ones, with Aristotle constraints added only under the committee condition at the
      /// end.
      /// </summary>
      public override void DefineConstraints()
      {
         // All five address id columns point at the same table and key column, so each address
         // slot may name any stored address.
         DefineConstraint_Foreign(AddressMainHomeId, "TB044697", "CL044699");
         DefineConstraint_Foreign(AddressMainWorkId, "TB044697", "CL044699");
         DefineConstraint_Foreign(AddressRegistrationId, "TB044697", "CL044699");
         DefineConstraint_Foreign(AddressMailingId, "TB044697", "CL044699");
         DefineConstraint_Foreign(AddressDefaultDisplayId, "TB044697", "CL044699");
         DefineConstraint_Foreign(CorporationTypeId, "TB052624", "CL052625");
         DefineConstraint_Foreign(HouseholdId, "TB008474", "CL008472");
         DefineConstraint_Foreign(VoterImageKey, "TB043228", "CL043232");
         DefineConstraint_Foreign(CreditCardId, "TB050848", "CL050851");
         DefineConstraint_Foreign(UserId, ExtCore_TableNames.User, "CL011072");
         // This compares object references, so VoterNumber is made unique only when this table
         // belongs to that exact global database instance.
         if (sqldatabase == context.global.sqldatabaseUSAMinnesota)
            DefineConstraint_Unique(VoterNumber);
         DefinePassiveConstraint_Foreign(IfCAandCmmtWhoIsTreasurer_ContactId, "TB005498", _CL_ContactId);
         // The combined pair must be unique, so one contact cannot appear twice in the same
         // household.
         DefineConstraint_Unique(HouseholdId, ContactId);
         string strWhereClause;
         // Each passive constraint pairs ContactId with one address id, both required to match the
         // link table. The match must also be a row whose flag column for that slot equals 1.
         // These are the same two columns the stored procedure above checks.
         strWhereClause = ExtCore_SqlTable.StringFromRelation(context, "CL044790", "=", 1);
         DefinePassiveConstraint_Foreign(ContactId, AddressMainHomeId, "TB044698", "CL044743", "CL044741", strWhereClause);
         strWhereClause = ExtCore_SqlTable.StringFromRelation(context, "CL044791", "=", 1);
         DefinePassiveConstraint_Foreign(ContactId, AddressMainWorkId, "TB044698", "CL044743", "CL044741", strWhereClause);
         strWhereClause = ExtCore_SqlTable.StringFromRelation(context, "CL044792", "=", 1);
         DefinePassiveConstraint_Foreign(ContactId, AddressRegistrationId, "TB044698", "CL044743", "CL044741", strWhereClause);
         strWhereClause = ExtCore_SqlTable.StringFromRelation(context, "CL044789", "=", 1);
         DefinePassiveConstraint_Foreign(ContactId, AddressMailingId, "TB044698", "CL044743", "CL044741", strWhereClause);
         strWhereClause = ExtCore_SqlTable.StringFromRelation(context, "CL044786", "=", 1);
         DefinePassiveConstraint_Foreign(ContactId, AddressDefaultDisplayId, "TB044698", "CL044743", "CL044741", strWhereClause);
         DefinePassiveConstraint_Foreign(CandidateXid, "TB017475", "CL017483");
         DefinePassiveConstraint_Foreign(CreateContactId, "TB005498", _CL_ContactId);
         DefinePassiveConstraint_Foreign(UpdateContactId, "TB005498", _CL_ContactId);
         DefinePassiveConstraint_Foreign(StateOccupationTypeId, "TB046053", "CL046056");
         // The && chain stops at the null check, so CommitteeId and AristotleConversion are read
         // only when a logon committee exists.
         if (context.global.sqlcommitteeLogon != null &&
             context.global.sqlcommitteeLogon.CommitteeId.Data == 1 &&
             context.global.sqlcommitteeLogon.AristotleConversion.Data)
            DefineConstraints_Aristotle();
      } /* method DefineConstraints */

      public void DefineConstraints_Aristotle()
      {
         DefineConstraint_Foreign(ImportReferenceKey, "TB008650", "CL008729");
      } /* method DefineConstraints_Aristotle */

      /// <summary>
      /// Sets up the table's indexes. Several are filtered on non-blank or non-null values, so rows
      /// without a value are left out of those indexes.
      /// </summary>
      public override void DefineIndexes()
      {
         DefineIndex(LastName, FirstName, MiddleName);
         // The VoterNumber index is kept in a field so other code can reach it later. The
         // EmployeeId index next to it is not kept.
         sqlindexVoterNumber = DefineIndex_FilteredOnNonBlank(VoterNumber);
         DefineIndex_FilteredOnNonBlank(EmployeeId);
         DefineIndex(CreateContactId);
         DefineIndex(HouseholdId);
         DefineIndex(UpdateContactId);
         // The index objects returned are flagged as not needed during import or merge, and their
         // names give the only hint at what that flag changes.
         DefineIndex_FilteredOnNonBlank(EmailAddress).NotNeededDuringImportOrMerge = true;
         DefineIndex_FilteredOnNonBlank(AltEmailAddress).NotNeededDuringImportOrMerge = true;
         DefineIndex_FilteredOnNonBlank(FacebookUserId).NotNeededDuringImportOrMerge = true;
         DefineIndex_FilteredOnNonNull(DocumentId);
         // Because the index is filtered on non-null, the unique rule applies only to rows that
         // have a UserId. Any number of rows may leave it null.
         DefineIndex_FilteredOnNonNull(UserId).UniqueValues = true;
         DefineIndex(PhoneHome, LastName, FirstName, MiddleName).NotNeededDuringImportOrMerge = true;
         DefineIndex(AddressDefaultDisplayId);
         DefineIndex(AddressMailingId);
         DefineIndex(AddressMainHomeId);
         DefineIndex(AddressMainWorkId);
         DefineIndex(AddressRegistrationId);
         // OrgId is indexed only for license databases, and the join option at the end of
         // DefineJoinOptions has the same condition.
         if (
            sqldatabase.IsLicense
         )
            DefineIndex_FilteredOnNonNull(OrgId);
      } /* method DefineIndexes */

      public override void DefineJoinOptions()
      {
         DefineJoinOption(
            42562, 0,
            52742, _ID_UserId, 11072
            );
         // The five address join options share the same first, third and fifth arguments. They
         // differ only in the second argument and in which address id column they use.
         DefineJoinOption(
            44697, 44809,
            52742, _ID_AddressDefaultDisplayId, 44699
            );
         DefineJoinOption(
            44697, 44778,
            52742, _ID_AddressMainHomeId, 44699
            );
         DefineJoinOption(
            44697, 44775,
            52742, _ID_AddressMainWorkId, 44699
            );
         DefineJoinOption(
            44697, 44777,
            52742, _ID_AddressMailingId, 44699
            );
         DefineJoinOption(
            44697, 44776,
            52742, _ID_AddressRegistrationId, 44699
            );
         if (sqldatabase.IsLicense)
            DefineJoinOption(
               5181,
               0,
               52742, _ID_ContactId, 45980
               );
      } /* method DefineJoinOptions */

      /// <summary>
      /// Sets the election and history tables only for the two listed application modes. In any
      /// other mode both fields are left as they were.
      /// </summary>
      public override void DefineVoterElectionTable()
      {
         switch (context.global.ApplMode)
         {
            case 43957:
            case 44182:
               sqltableVoterElection = sqldatabase.sqlvoterelection.GetReference();
               sqltableVoterHistory = new TrlCore_SqlTable_VoterHistory(context);
               break;

            default:
               break;
         }
      } /* method DefineVoterElectionTable */

      /// <summary>
      /// Drops the results table only when IncludeOther is set. The name is cleared after a drop
      /// succeeds, but if SqlExecuteNonQuery throws the name is kept.
      /// </summary>
      public override void DropTemporaryTables
         (ExtCore.ExtCore_SqlConn sqlconn)
      {
         if (IncludeOther == false)
            return;
         string strCommand;
         /* Results table if needed */
         strCommand = "DROP TABLE " + IncludeOther_ResultsTableName;
         SqlExecuteNonQuery(sqlconn, strCommand);
         IncludeOther_ResultsTableName = null;
      } /* method DropTemporaryTables */

      /// <summary>
      /// Marks every column a mail merge may use as selected. The related address, household and
      /// primary-contact tables must already be set, or these calls fail on null.
      /// </summary>
      public void EnsureSelected_MergeFields()
      {
         EnsureSelected(Include);
         EnsureSelected(CreateDate);
         EnsureSelected(ContactId);

         EnsureSelected(Title);
         EnsureSelected(NickName);
         EnsureSelected(FirstName);
         EnsureSelected(MiddleName);
         EnsureSelected(LastName);
         EnsureSelected(Suffix);
         EnsureSelected(VoterNumber);

         // The four address groups pick the same eight columns from each of the default display,
         // home, mailing and work address tables.
         EnsureSelected(sqladdressDefaultDisplay.StreetCityStateZipBlock);
         EnsureSelected(sqladdressDefaultDisplay.Street);
         EnsureSelected(sqladdressDefaultDisplay.Street2);
         EnsureSelected(sqladdressDefaultDisplay.Street3);
         EnsureSelected(sqladdressDefaultDisplay.City);
         EnsureSelected(sqladdressDefaultDisplay.State);
         EnsureSelected(sqladdressDefaultDisplay.ZipCode);
         EnsureSelected(sqladdressDefaultDisplay.County);

         EnsureSelected(sqladdressHome.StreetCityStateZipBlock);
         EnsureSelected(sqladdressHome.Street);
         EnsureSelected(sqladdressHome.Street2);
         EnsureSelected(sqladdressHome.Street3);
         EnsureSelected(sqladdressHome.City);
         EnsureSelected(sqladdressHome.State);
         EnsureSelected(sqladdressHome.ZipCode);
         EnsureSelected(sqladdressHome.County);

         EnsureSelected(sqladdressMailing.StreetCityStateZipBlock);
         EnsureSelected(sqladdressMailing.Street);
         EnsureSelected(sqladdressMailing.Street2);
         EnsureSelected(sqladdressMailing.Street3);
         EnsureSelected(sqladdressMailing.City);
         EnsureSelected(sqladdressMailing.State);
         EnsureSelected(sqladdressMailing.ZipCode);
         EnsureSelected(sqladdressMailing.County);

         EnsureSelected(sqladdressWork.StreetCityStateZipBlock);
         EnsureSelected(sqladdressWork.Street);
         EnsureSelected(sqladdressWork.Street2);
         EnsureSelected(sqladdressWork.Street3);
         EnsureSelected(sqladdressWork.City);
         EnsureSelected(sqladdressWork.State);
         EnsureSelected(sqladdressWork.ZipCode);
         EnsureSelected(sqladdressWork.County);

         EnsureSelected(sqlhousehold.SalutationName);
         EnsureSelected(sqlhousehold.EnvelopeName);
         EnsureSelected(sqlhousehold.ContributionDateRange);
         EnsureSelected(sqlhousehold.ContributionTaxDeductDateRange);
         EnsureSelected(sqlhousehold.NonMonContributionDateRange);
         EnsureSelected(sqlhousehold.MonContributionDateRange);

         EnsureSelected(PhoneHome);
         EnsureSelected(EmailAddress);
         EnsureSelected(BirthDate);
         EnsureSelected(Employer);
         EnsureSelected(JobTitle);
         EnsureSelected(PhoneBus);

         EnsureSelected(ContributionTotal);
         EnsureSelected(ContributionTotalDateRange);
         EnsureSelected(ContributionTaxDeductibleDateRange);
         EnsureSelected(ContributionLastAmount);
         EnsureSelected(ContributionLastDate);
         EnsureSelected(ContributionMax);
         EnsureSelected(ContributionCount);
         EnsureSelected(NonMonContributionsDateRange);
         EnsureSelected(MonContributionsDateRange);

         EnsureSelected(PledgeTotal);
         EnsureSelected(PledgeOpenTotal);

         EnsureSelected(ContributionTotalYTD);

         EnsureSelected(MembershipDuration);
         EnsureSelected(MembershipExpirationDate);
         EnsureSelected(MembershipProductDescription);
         EnsureSelected(MembershipSinceDate);
         EnsureSelected(MembershipStartDate);

         EnsureSelected(User001);
         EnsureSelected(User002);
         EnsureSelected(User003);
         EnsureSelected(User004);
         EnsureSelected(User005);
         EnsureSelected(User006);
         EnsureSelected(User007);
         EnsureSelected(User008);
         EnsureSelected(User009);
         EnsureSelected(User010);
         EnsureSelected(User011);
         EnsureSelected(User012);
         EnsureSelected(UserDate1);
         EnsureSelected(UserDate2);
         EnsureSelected(UserDate3);
         EnsureSelected(UserDecimal01);
         EnsureSelected(UserDecimal02);
         EnsureSelected(UserDecimal03);

         // Hands this table to the primary-contact table, which then marks its own name columns as
         // selected in this table's query.
         sqlvoterPrimaryContact.EnsureSelected_MergeFields_PrimaryContact(this);
      } /* method EnsureSelected_MergeFields */

      /// <summary>
      /// The name columns are this instance's, but they are marked as selected on the table passed
      /// in. That table is the parent voter table when this is called from
      /// EnsureSelected_MergeFields.
      /// </summary>
      public void EnsureSelected_MergeFields_PrimaryContact
         (ExtCore.ExtCore_SqlTable sqltable)
      {
         /*
            this subroutine kept close to parent so that 
            it can be changed with a find and replace operation if needed
         */
         sqltable.EnsureSelected(Title);
         sqltable.EnsureSelected(NickName);
         sqltable.EnsureSelected(FirstName);
         sqltable.EnsureSelected(MiddleName);
         sqltable.EnsureSelected(LastName);
         sqltable.EnsureSelected(Suffix);
      } /* method EnsureSelected_MergeFields_PrimaryContact */

      /// <summary>
      /// find first row where user_select = false and sex = female
      /// </summary>
      public DataRow FindRow_FirstFemale()
      {
         // Scans rows in index order and returns the first match, or null if nothing matches,
         // including when there are no rows. Sex.Text and drow are read right after
         // GetData(intIndex) with no other row lookup, so the test and the returned row depend on
         // the state that call leaves.
         for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
         {
            if (GetData(intIndex) == 0 && Sex.Text == "F")
               return drow;
         }
         return null;
      } /* method FindRow_FirstFemale */

      /// <summary>
      /// find first row where user_select = false and sex = male
      /// </summary>
      public DataRow FindRow_FirstMale()
      {
         // Same scan as FindRow_FirstFemale but matching "M". The Sex text is compared exactly, so
         // values such as "m" or " M" never match.
         for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
         {
            if (GetData(intIndex) == 0 && Sex.Text == "M")
               return drow;
         }
         return null;
      } /* method FindRow_FirstMale */

      /// <summary>
      /// find first row where user_select = false
      /// </summary>
      public DataRow FindRow_FirstOther(DataRow datarow)
      {
         // Skips the row that equals datarow by reference and returns the first other row where
         // GetData gives 0. Passing null excludes no row.
         for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
         {
            if (GetData(intIndex) == 0)
               if (datarow != drow)
                  return drow;
         }
         return null;
      } /* method FindRow_FirstOther */

      /// <summary>
      /// find oldest adult where user_select = false and sex = female
      /// </summary>
      public DataRow FindRow_OldestAdultFemale
         (out int intAge)
      {
         // Starting at DateTime.MaxValue lets the first adult row with a birth date win. Each
         // later row replaces it only with a strictly earlier birth date, so on equal dates the
         // earlier row is kept.
         DataRow datarowResult = null;
         DateTime datetimeOldest = DateTime.MaxValue;
         intAge = 0;
         for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
         {
            // A row must pass all five tests in order: GetData gives 0, sex is "F", the birth date
            // is not null, the age is at least 18, and the birth date is older than the best so
            // far. For example, rows born 1970 and 1960, both adults, give the 1960 row.
            if (GetData(intIndex) == 0)
               if (Sex.Text == "F")
                  if (!BirthDate.NullValue)
                     if (GetAge() >= 18)
                        if (BirthDate.Data < datetimeOldest)
                        {
                           /* found new oldest adult female so far */
                           datetimeOldest = BirthDate.Data;
                           datarowResult = drow;
                           // intAge is the age of the chosen row. It stays 0 when no row qualifies
                           // and null is returned.
                           intAge = GetAge();
                        }
         }
         /* return what we found */
         return datarowResult;
      } /* method FindRow_OldestAdultFemale */

      /// <summary>
      /// find oldest adult where user_select = false and sex = male
      /// </summary>
      public DataRow FindRow_OldestAdultMale
         (out int intAge)
      {
         // Mirrors FindRow_OldestAdultFemale for "M". The result starts at null and intAge at 0
         // for when no adult male with a birth date is found.
         DataRow datarowResult = null;
         DateTime datetimeOldest = DateTime.MaxValue;
         intAge = 0;
         for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
         {
            if (GetData(intIndex) == 0)
               if (Sex.Text == "M")
                  if (!BirthDate.NullValue)
                     if (GetAge() >= 18)
                        if (BirthDate.Data < datetimeOldest)
                        {
                           /* found new oldest adult male so far */
                           datetimeOldest = BirthDate.Data;
                           datarowResult = drow;
                           intAge = GetAge();
                        }
         }
         /* return what we found */
         return datarowResult;
      } /* method FindRow_OldestAdultMale */

      /// <summary>
      /// Moves each name part down one slot on the current row. For example, First "Dr" and Middle
      /// "Ann" become Title "Dr", First "Ann" and Middle blank. The old Title is overwritten and
      /// lost, and the method always returns true.
      /// </summary>
      public bool FixNameShiftForQuarevia()
      {
         /*
          * on implement files actual data had first and middle shifted up one
          */
         Title.Text = FirstName.Text;
         FirstName.Text = MiddleName.Text;
         MiddleName.Text = "";
         return true;
      } /* method FixNameShiftForQuarevia */

      #endregion Methods

   } /* class TrlCore_SqlTable_Voter */
}
