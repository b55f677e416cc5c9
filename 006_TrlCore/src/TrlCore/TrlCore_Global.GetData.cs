using System;
using ExtCore;
namespace TrlCore
{
    /// <summary>
    /// This class is the global root table for the application.
    /// </summary>
    public partial class TrlCore_Global : ExtCore.ExtCore_Global
    {
        /// <summary>
        /// Get the first names and their census frequency as male and female names.
        /// </summary>
        /// <param name="sqlgroupread">Table to get.</param>
        public void GetFirstNames(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Group-read overloads always build a new table and replace the cached one, with no
            // null check. The rows arrive when the group read is run.
            sqlfirstname = new TrlCore_SqlTable_FirstName(context);
            sqlfirstname.SelectColumn(sqlfirstname.FirstNameId);
            sqlfirstname.SelectColumn(sqlfirstname.FirstName);
            sqlfirstname.SelectColumn(sqlfirstname.CensusFrequencyAsMale);
            sqlfirstname.SelectColumn(sqlfirstname.CensusFrequencyAsFemale);
            // Keeps only names that have a nonzero census frequency as male or as female. A name
            // that is zero for both is left out.
            sqlfirstname.Where(sqlfirstname.CensusFrequencyAsMale, "<>", 0m);
            sqlfirstname.WhereOr(sqlfirstname.CensusFrequencyAsFemale, "<>", 0m);
            sqlgroupread.Read(sqlfirstname, sqlfirstname.SetSqlSelect());
        }

        /// <summary>
        /// Get the first names and their census frequency as male and female names.
        /// </summary>
        /// <param name="flgClear">If true the static variable with be cleared before the data get.</param>
        public void GetFirstNames(bool flgClear)
        {
            // Dropping the cached table forces the next call to reload it from the database.
            if (flgClear == true)
                sqlfirstname = null;
            GetFirstNames();
        }

        /// <summary>
        /// Get the first names and their census frequency as male and female names.
        /// </summary>
        public void GetFirstNames()
        {
            // Cached: once loaded, the list is kept until flgClear or a group read replaces it.
            if (sqlfirstname != null)
                return;
            sqlfirstname = new TrlCore_SqlTable_FirstName(context);
            sqlfirstname.SelectColumn(sqlfirstname.FirstNameId);
            sqlfirstname.SelectColumn(sqlfirstname.FirstName);
            sqlfirstname.SelectColumn(sqlfirstname.CensusFrequencyAsMale);
            sqlfirstname.SelectColumn(sqlfirstname.CensusFrequencyAsFemale);
            // This is the same filter as the SqlGroupRead overload, but built with AltWhere and
            // AltWhereOr for the SqlLoad path.
            sqlfirstname.AltWhere(sqlfirstname.CensusFrequencyAsMale, "<>", 0m);
            sqlfirstname.AltWhereOr(sqlfirstname.CensusFrequencyAsFemale, "<>", 0m);
            sqlfirstname.SqlLoad(null);
        }

        /// <summary>
        /// Get the first names for a nickname.
        /// </summary>
        /// <param name="strNickName">Nickname to get name for.</param>
        /// <returns>The first names.</returns>
        public ExtCore_ArrayList GetFirstNamesForNickName(string strNickName)
        {
            ExtCore_ArrayList arraylistNicknames = new ExtCore_ArrayList(context);

            // Makes sure context.global.NickNames is filled before it is scanned.
            LoadNickNames();
            foreach (ExtCore_Tuple tuple in context.global.NickNames)
            {
                // The comparison ignores case, so a nickname typed in any case still matches. Each
                // matching pair adds its first name, so one nickname can return several names. No
                // match gives an empty list, not null.
                if (String.Compare(tuple.String1, strNickName, true) == 0)
                    arraylistNicknames.Add(tuple.String2);
            }
            return arraylistNicknames;
        }

        /// <summary>
        /// Get foreign databases and populate the variable sqlforeign
        /// </summary>
        /// <param name="flgClear">True to clear for re-populate.</param>
        public void GetForeignDatabases(bool flgClear)
        {
            if (flgClear == true)
                sqlforeign = null;
            GetForeignDatabases();
        }

        /// <summary>
        /// Get foreign databases.
        /// </summary>
        public void GetForeignDatabases()
        {
            // Returns early when the foreign databases are already cached. Pass flgClear to reload
            // them.
            if (sqlforeign != null)
                return;

            sqlforeign = new TrlCore_SqlTable_Foreign(context);
            sqlforeign.SelectAll();
            // Foreign rows carry a tag in each DataRow. Both load paths set this, so their rows
            // are alike.
            sqlforeign.ProvideTagInDataRow = true;
            // Sort order is set from a fixed column name. The SqlGroupRead overload below uses the
            // same value and must be kept in step with it.
            sqlforeign.strOrder = "CL043430";
            sqlforeign.SqlLoad(null);
        }

        /// <summary>
        /// Get foreign databases.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead</param>
        public void GetForeignDatabases(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlforeign = new TrlCore_SqlTable_Foreign(context);
            sqlforeign.SelectAll();
            sqlforeign.ProvideTagInDataRow = true;
            sqlforeign.strOrder = "CL043430";
            sqlgroupread.Read(sqlforeign, sqlforeign.SetSqlSelect());
        }

        /// <summary>
        /// Get all funds.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetFunds(ExtCore_SqlGroupRead sqlgroupread)
        {
            // The second constructor argument is also passed for import date formats, office
            // types, organization types and committees.
            sqlfund = new TrlCore_SqlTable_Fund(context, true);
            // Orders the funds by name, with FundId breaking ties so that funds with the same name
            // always come out in the same order.
            sqlfund.SetOrder(sqlfund.FundName, sqlfund.FundId);
            sqlgroupread.Read(sqlfund, sqlfund.SetSqlSelect());
        }

        /// <summary>
        /// Get all funds.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public void GetFunds(bool flgClear)
        {
            if (flgClear == true)
                sqlfund = null;
            GetFunds();
        }

        /// <summary>
        /// Get all funds.
        /// </summary>
        public void GetFunds()
        {
            if (sqlfund != null)
                return;
            sqlfund = new TrlCore_SqlTable_Fund(context, true);
            sqlfund.SetOrder(sqlfund.FundName, sqlfund.FundId);
            sqlfund.SqlLoad(null);
        }

        /// <summary>
        /// Get FUNDS fund object globally with an SqlConn.
        /// </summary>
        /// <param name="sqlconn">SqlConn.</param>
        public void GetFunds(ExtCore_SqlConn sqlconn)
        {
            // The connection is used only on the first load. Once the funds are cached, a call
            // with a different sqlconn still returns the cached funds.
            if (sqlfund != null)
                return;
            sqlfund = new TrlCore_SqlTable_Fund(context, true);
            sqlfund.SetOrder(sqlfund.FundName, sqlfund.FundId);
            sqlfund.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Get import date formats using the given SqlConn
        /// </summary>
        /// <param name="sqlconn">SqlConn to use.</param>
        public TrlCore_SqlTable_ImportDateFormat GetImportDateFormats(ExtCore_SqlConn sqlconn)
        {
            // Cached after the first call. A later sqlconn is ignored, and there is no clear
            // overload.
            if (sqlimportdateformat != null)
                return sqlimportdateformat;
            sqlimportdateformat = new TrlCore_SqlTable_ImportDateFormat(context, true);
            sqlimportdateformat.SetOrder(sqlimportdateformat.Description);
            sqlimportdateformat.SqlLoad(sqlconn);
            return sqlimportdateformat;
        }

        /// <summary>
        /// Get job queue requests.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetJobQueueRequests(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Job queue requests and statuses are only ever group-read, never cached and reused by
            // a null check.
            sqljobqueuerequest = new TrlCore_SqlTable_JobQueueRequest(context);
            sqljobqueuerequest.SelectAll();
            sqlgroupread.Read(sqljobqueuerequest, sqljobqueuerequest.SetSqlSelect());
        }

        /// <summary>
        /// Get job queue statuses.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetJobQueueStatuses(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqljobqueuestatus = new TrlCore_SqlTable_JobQueueStatus(context);
            sqljobqueuestatus.SelectAll();
            sqlgroupread.Read(sqljobqueuestatus, sqljobqueuestatus.SetSqlSelect());
        }

        /// <summary>
        /// Get all list statuses.
        /// </summary>
        public TrlCore_SqlTable_ListStatus GetListStatuses()
        {
            // The table is returned so callers can use it straight away. An empty result still
            // caches a non-null table, so it is not queried again.
            if (sqlliststatus != null)
                return sqlliststatus;
            sqlliststatus = new TrlCore_SqlTable_ListStatus(context);
            sqlliststatus.SelectAll();
            sqlliststatus.SqlLoad(null);
            return sqlliststatus;
        }

        /// <summary>
        /// Get all list statuses.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetListStatuses(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlliststatus = new TrlCore_SqlTable_ListStatus(context);
            sqlliststatus.SelectAll();
            sqlgroupread.Read(sqlliststatus, sqlliststatus.SetSqlSelect());
        }

        /// <summary>
        /// Get all list statuses.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public TrlCore_SqlTable_ListStatus GetListStatuses(bool flgClear)
        {
            if (flgClear == true)
                sqlliststatus = null;
            return GetListStatuses();
        }

        /// <summary>
        /// Get all Lobbyists.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetLobbyist(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqllobbyist = new TrlCore_SqlTable_Lobbyist(context);
            // The Voter join must come before the sqlvoter columns are selected, since those
            // columns belong to the joined table.
            sqllobbyist.Join_Voter();
            sqllobbyist.SelectColumn(sqllobbyist.LobbyistId);
            sqllobbyist.SelectColumn(sqllobbyist.VoterId);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.ContactId);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.FirstName);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.MiddleName);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.LastName);
            // Lobbyists are sorted by voter last, first and then middle name. All three load paths
            // keep this same order.
            sqllobbyist.SetOrder(sqllobbyist.sqlvoter.LastName, sqllobbyist.sqlvoter.FirstName, sqllobbyist.sqlvoter.MiddleName);
            sqlgroupread.Read(sqllobbyist, sqllobbyist.SetSqlSelect());
        }

        /// <summary>
        /// Get all Lobbyists.
        /// </summary>
        /// <param name="sqlconn">SqlConn.</param>
        public void GetLobbyist(ExtCore_SqlConn sqlconn)
        {
            // This overload is cached like the parameterless one. Once loaded, the sqlconn passed
            // in is not used.
            if (sqllobbyist != null)
                return;
            sqllobbyist = new TrlCore_SqlTable_Lobbyist(context);
            sqllobbyist.Join_Voter();
            sqllobbyist.SelectColumn(sqllobbyist.LobbyistId);
            sqllobbyist.SelectColumn(sqllobbyist.VoterId);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.ContactId);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.FirstName);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.MiddleName);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.LastName);
            sqllobbyist.SetOrder(sqllobbyist.sqlvoter.LastName, sqllobbyist.sqlvoter.FirstName, sqllobbyist.sqlvoter.MiddleName);
            sqllobbyist.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Get all Lobbyists.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public void GetLobbyist(bool flgClear)
        {
            if (flgClear == true)
                sqllobbyist = null;
            GetLobbyist();
        }

        /// <summary>
        /// Get all Lobbyists.
        /// </summary>
        /// <param name="sqlconn">SqlConn.</param>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public void GetLobbyist(ExtCore_SqlConn sqlconn, bool flgClear)
        {
            // Clearing before the call makes the reload use the given sqlconn.
            if (flgClear == true)
                sqllobbyist = null;
            GetLobbyist(sqlconn);
        }

        /// <summary>
        /// Get all Lobbyists.
        /// </summary>
        public void GetLobbyist()
        {
            if (sqllobbyist != null)
                return;
            sqllobbyist = new TrlCore_SqlTable_Lobbyist(context);
            sqllobbyist.Join_Voter();
            sqllobbyist.SelectColumn(sqllobbyist.LobbyistId);
            sqllobbyist.SelectColumn(sqllobbyist.VoterId);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.ContactId);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.FirstName);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.MiddleName);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.LastName);
            sqllobbyist.SetOrder(sqllobbyist.sqlvoter.LastName, sqllobbyist.sqlvoter.FirstName, sqllobbyist.sqlvoter.MiddleName);
            sqllobbyist.SqlLoad(null);
        }

        /// <summary>
        /// Get logon committee.
        /// </summary>
        public TrlCore_SqlTable_Committee GetLogonCommittee()
        {
            if (sqlcommitteeLogon != null)
                return sqlcommitteeLogon;

            TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context, true);
            sqlcommittee.JoinOuter_TimeZone();
            sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.GMTOffset);
            sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.TimeZoneDisplayName);
            sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.TimeZoneId);
            sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.TimeZoneName);
            // Reads the committee row whose id is 1, together with the outer-joined time zone
            // columns. With an outer join, a committee that has no time zone still loads.
            sqlcommittee.SqlRead(null, 1);
            // The committee is cached before the nation flags are set, so later calls return this
            // same row without touching IsUnitedStates or NationCode again.
            sqlcommitteeLogon = sqlcommittee;
            // The nation code of the logon committee decides IsUnitedStates. Only the exact,
            // case-sensitive text "US" sets it true; any other value, including an empty code,
            // sets it false.
            if (sqlcommittee.NationCode.Text == "US")
                context.global.IsUnitedStates = true;
            else
                context.global.IsUnitedStates = false;

            context.global.NationCode = sqlcommittee.NationCode.Text;
            return sqlcommitteeLogon;
        }

        /// <summary>
        /// Get logon committee.
        /// </summary>
        /// <param name="intCommitteeId">Committe Id to get.</param>
        public TrlCore_SqlTable_Committee GetLogonCommittee(int intCommitteeId)
        {
            // If a logon committee is already cached, it is returned whatever intCommitteeId asks
            // for. Clear sqlcommitteeLogon first to switch to another committee.
            if (sqlcommitteeLogon != null)
                return sqlcommitteeLogon;

            TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context, true);
            sqlcommittee.JoinOuter_TimeZone();
            // The time zone is joined here, but no time zone columns are selected, unlike in the
            // parameterless overload.
            sqlcommittee.SqlRead(null, intCommitteeId);
            sqlcommitteeLogon = sqlcommittee;

            // This sets the same nation flags as the parameterless overload, so the two overloads
            // leave the global state alike for a given committee.
            if (sqlcommittee.NationCode.Text == "US")
                context.global.IsUnitedStates = true;
            else
                context.global.IsUnitedStates = false;

            context.global.NationCode = sqlcommittee.NationCode.Text;
            return sqlcommitteeLogon;
        }

        /// <summary>
        /// Get the master authenticate record.
        /// </summary>
        /// <remarks>Should only call this if logged on and not have the connection changed.
        /// Use only for what is needed, i.e. TrlCore_Table_MasterConfig.EncryptionSalt</remarks>
        public TrlCore_SqlTable_MasterConfig GetMasterRecordFromLicense()
        {
            // The salt and text credentials are read once and kept. Later changes in the database
            // are not seen until sqlmasterLicense is set back to null.
            if (sqlmasterLicense == null)
            {
                sqlmasterLicense = new TrlCore_SqlTable_MasterConfig(context);
                // This points the read at the license database rather than the primary one, so it
                // depends on sqldatabaseLicense being set when this runs.
                sqlmasterLicense.sqldatabase = sqldatabaseLicense;
                sqlmasterLicense.SelectColumn(sqlmasterLicense.EncryptionSalt);
                sqlmasterLicense.SelectColumn(sqlmasterLicense.CrmTextPassword);
                sqlmasterLicense.SelectColumn(sqlmasterLicense.CrmTextUserId);
                // Reads row id 1 and only the three selected columns. Other MasterConfig fields on
                // this object stay unloaded.
                sqlmasterLicense.SqlRead(null, 1);
            }
            return sqlmasterLicense;
        }

        //PRODUCTS MEMBERSHIP

        /// <summary>
        /// Get Membership products sorted by product name with an SqlConn.
        /// </summary>
        /// <param name="sqlconn">SqlConn.</param>
        /// <param name="flgClear">Flag to clear first.</param>
        /// <returns>SqlTable.</returns>
        public TrlCore_SqlTable_Product GetMembershipProducts(ExtCore_SqlConn sqlconn, bool flgClear)
        {
            if (flgClear == true)
                sqlproductMembership = null;
            return GetMembershipProducts(sqlconn);
        }

        /// <summary>
        /// Get Membership products globally sorted by product name with an SqlConn.
        /// </summary>
        /// <param name="sqlconn">SqlConn.</param>
        /// <returns>SqlTable.</returns>
        public TrlCore_SqlTable_Product GetMembershipProducts(ExtCore_SqlConn sqlconn)
        {
            if (sqlproductMembership != null)
                return sqlproductMembership;
            sqlproductMembership = new TrlCore_SqlTable_Product(context);
            sqlproductMembership.SelectAll();
            // The order is taken from the Description column name rather than set with SetOrder.
            sqlproductMembership.strOrder = sqlproductMembership.Description.SqlColName;
            // Limits the rows to one fixed product type id. Every other product is left out of the
            // membership list.
            sqlproductMembership.Where(sqlproductMembership.ProductTypeId, "=", 52512);
            sqlproductMembership.SqlLoad(sqlconn);
            return sqlproductMembership;
        }

        /// <summary>
        /// Get the name of a nation given its code.
        /// </summary>
        /// <param name="strNationCode">Code for nation to get name for.</param>
        /// <returns>Name of nation.</returns>
        public string GetNationName(string strNationCode)
        {
            string strNationName;
            int intRow;

            // Loads nations on first use. The check is made on context.global.sqlnation.
            if (context.global.sqlnation == null)
                GetNations();
            for (intRow = 0; intRow < context.global.sqlnation.dtable.Rows.Count; intRow++)
            {
                // GetData moves the current row to intRow before the code is compared.
                context.global.sqlnation.GetData(intRow);
                // The comparison is exact and case-sensitive. An unknown code, or a null code,
                // falls through to return an empty string.
                if (sqlnation.NationCode.Text == strNationCode)
                {
                    strNationName = sqlnation.NationName.Text;
                    return strNationName;
                }
            }
            return "";
        }

        /// <summary>
        /// Get all nations using the given SqlConn
        /// </summary>
        /// <param name="sqlconn">SqlConn to use.</param>
        public TrlCore_SqlTable_Nation GetNations(ExtCore_SqlConn sqlconn)
        {
            if (sqlnation != null)
                return sqlnation;
            sqlnation = new TrlCore_SqlTable_Nation(context);
            sqlnation.SelectAll();
            // Only active nations are loaded. GetNationName therefore returns an empty string for
            // an inactive code.
            sqlnation.AltWhere(sqlnation.Active, "=", true);
            sqlnation.SetOrder(sqlnation.NationName);
            sqlnation.SqlLoad(sqlconn);
            return sqlnation;
        }

        /// <summary>
        /// Get all nations using the given SqlConn
        /// </summary>
        /// <param name="sqlconn">SqlConn to use.</param>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public TrlCore_SqlTable_Nation GetNations(ExtCore_SqlConn sqlconn, bool flgClear)
        {
            if (flgClear == true)
                sqlnation = null;
            return GetNations(sqlconn);
        }

        /// <summary>
        /// Get all nations.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetNations(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlnation = new TrlCore_SqlTable_Nation(context);
            sqlnation.SelectAll();
            // The group read uses Where, where SqlLoad paths use AltWhere, but both keep only
            // active nations ordered by name.
            sqlnation.Where(sqlnation.Active, "=", true);
            sqlnation.SetOrder(sqlnation.NationName);
            sqlgroupread.Read(sqlnation, sqlnation.SetSqlSelect());
        }

        /// <summary>
        /// Get all nations.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public TrlCore_SqlTable_Nation GetNations(bool flgClear)
        {
            if (flgClear == true)
                sqlnation = null;
            return GetNations();
        }

        /// <summary>
        /// Get nations.
        /// </summary>
        public TrlCore_SqlTable_Nation GetNations()
        {
            if (sqlnation != null)
                return sqlnation;
            sqlnation = new TrlCore_SqlTable_Nation(context);
            sqlnation.SelectAll();
            sqlnation.AltWhere(sqlnation.Active, "=", true);
            sqlnation.SetOrder(sqlnation.NationName);
            sqlnation.SqlLoad(null);
            return sqlnation;
        }

        /// <summary>
        /// Get all Next Operations.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public void GetNextOperations(bool flgClear)
        {
            if (flgClear == true)
                sqlnextoperation = null;
            GetNextOperations();
        }

        /// <summary>
        /// Get all next operations.
        /// </summary>
        public void GetNextOperations()
        {
            if (sqlnextoperation != null)
                return;
            sqlnextoperation = new TrlCore_SqlTable_NextOperation(context);
            sqlnextoperation.SelectAll();
            sqlnextoperation.SqlLoad(null);
        }

        /// <summary>
        /// Get all Next Operations.
        /// </summary>
        /// <param name="sqlconn">SqlConn.</param>
        public void GetNextOperations(ExtCore_SqlConn sqlconn)
        {
            if (sqlnextoperation != null)
                return;
            sqlnextoperation = new TrlCore_SqlTable_NextOperation(context);
            sqlnextoperation.SelectAll();
            sqlnextoperation.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Get all Next Operations.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetNextOperations(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlnextoperation = new TrlCore_SqlTable_NextOperation(context);
            sqlnextoperation.SelectAll();
            // Only the group-read path sets a sort order. The other overloads load next operations
            // in whatever order the database returns.
            sqlnextoperation.strOrder = "CL047706";
            sqlgroupread.Read(sqlnextoperation, sqlnextoperation.SetSqlSelect());
        }

        /// <summary>
        /// Get the nickname for a first name.
        /// </summary>
        /// <param name="strFirstName">First Name to get nickname for.</param>
        /// <returns>The nicknames.</returns>
        public ExtCore_ArrayList GetNickNamesForFirstName(string strFirstName)
        {
            ExtCore_ArrayList arraylistNicknames = new ExtCore_ArrayList(context);

            LoadNickNames();
            foreach (ExtCore_Tuple tuple in context.global.NickNames)
            {
                // This is the reverse of GetFirstNamesForNickName: it matches on the first name in
                // String2 and collects the nicknames from String1, ignoring case. No match gives
                // an empty list.
                if (String.Compare(tuple.String2, strFirstName, true) == 0)
                    arraylistNicknames.Add(tuple.String1);
            }
            return arraylistNicknames;
        }

        /// <summary>
        /// Get notification email address.
        /// </summary>
        public string GetInternalNotificationEmailAddress(int intUserId)
        {
            string strEmailAddress;
            // Maps known user ids to a notification address. Any id not listed, including zero or
            // a negative value, falls through to the default. The default is the same address used
            // for id 5.
            switch (intUserId)
            {
                case 5:
                    strEmailAddress = TrlCore_EmailAddress.Jim;
                    break;
                case 43955:
                    strEmailAddress = TrlCore_EmailAddress.Mark;
                    break;
                case 50107:
                    strEmailAddress = TrlCore_EmailAddress.Kevin;
                    break;
                case 2:
                    strEmailAddress = TrlCore_EmailAddress.Pat;
                    break;
                case 48883:
                    strEmailAddress = TrlCore_EmailAddress.Joel;
                    break;
                default:
                    strEmailAddress = TrlCore_EmailAddress.Jim;
                    break;
            }
            return strEmailAddress;
        }

        //PRODUCTS NOTIONS

        /// <summary>
        /// Get Notion products globally.
        /// </summary>
        public void GetNotions()
        {
            if (sqlnotion != null)
                return;
            sqlnotion = new TrlCore_SqlTable_Product(context, true);
            // The second SqlLoad argument is passed only here. The SqlGroupRead overload builds
            // the product table with SelectAll and no constructor flag instead.
            sqlnotion.SqlLoad(null, true);
        }

        /// <summary>
        /// Get all Notions.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetNotions(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlnotion = new TrlCore_SqlTable_Product(context);
            sqlnotion.SelectAll();
            sqlgroupread.Read(sqlnotion, sqlnotion.SetSqlSelect());
        }

        /// <summary>
        /// Get office type qualifiers using SqlGroupRead.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetOfficeTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlofficetype = new TrlCore_SqlTable_OfficeType(context, true);
            // The group read orders by nation and then description. The cached overloads set no
            // order.
            sqlofficetype.SetOrder(sqlofficetype.NationId, sqlofficetype.OfficeDescription);
            sqlgroupread.Read(sqlofficetype, sqlofficetype.SetSqlSelect());
        }

        /// <summary>
        /// Get office type qualifiers.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public void GetOfficeTypes(bool flgClear)
        {
            if (flgClear == true)
                sqlofficetype = null;
            GetOfficeTypes();
        }

        /// <summary>
        /// Get office type qualifiers.
        /// </summary>
        public void GetOfficeTypes()
        {
            if (sqlofficetype != null)
                return;
            sqlofficetype = new TrlCore_SqlTable_OfficeType(context, true);
            sqlofficetype.SqlLoad(null);
        }

        /// <summary>
        /// Get office type qualifiers.
        /// </summary>
        /// <param name="sqlconn">SqlConn to use.</param>
        public void GetOfficeTypes(ExtCore_SqlConn sqlconn)
        {
            if (sqlofficetype != null)
                return;
            sqlofficetype = new TrlCore_SqlTable_OfficeType(context, true);
            sqlofficetype.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Get all order statuses.
        /// </summary>
        public TrlCore_SqlTable_OrderStatus GetOrderStatuses()
        {
            if (sqlorderstatus != null)
                return sqlorderstatus;
            sqlorderstatus = new TrlCore_SqlTable_OrderStatus(context);
            sqlorderstatus.SelectAll();
            sqlorderstatus.SqlLoad(null);
            return sqlorderstatus;
        }

        /// <summary>
        /// Get all order statuses.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetOrderStatuses(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlorderstatus = new TrlCore_SqlTable_OrderStatus(context);
            sqlorderstatus.SelectAll();
            sqlgroupread.Read(sqlorderstatus, sqlorderstatus.SetSqlSelect());
        }

        /// <summary>
        /// Get all order statuses.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public TrlCore_SqlTable_OrderStatus GetOrderStatuses(bool flgClear)
        {
            if (flgClear == true)
                sqlorderstatus = null;
            return GetOrderStatuses();
        }

        /// <summary>
        /// Get organization types using SqlGroupRead.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetOrganizationTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlorganizationtype = new TrlCore_SqlTable_OrganizationType(context, true);
            sqlorganizationtype.SetOrder(sqlorganizationtype.OrganizationTypeDescription);
            sqlgroupread.Read(sqlorganizationtype, sqlorganizationtype.SetSqlSelect());
        }

        /// <summary>
        /// Get organization types.
        /// </summary>
        /// <param name="sqlconn">SqlConn to use.</param>
        public void GetOrganizationTypes(ExtCore_SqlConn sqlconn)
        {
            if (sqlorganizationtype != null)
                return;
            sqlorganizationtype = new TrlCore_SqlTable_OrganizationType(context, true);
            sqlorganizationtype.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Get organization types
        /// </summary>
        public void GetOrganizationTypes()
        {
            if (sqlorganizationtype != null)
                return;
            sqlorganizationtype = new TrlCore_SqlTable_OrganizationType(context, true);
            sqlorganizationtype.SqlLoad(null);
        }

        /// <summary>
        /// Get organization types.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public void GetOrganizationTypes(bool flgClear)
        {
            if (flgClear == true)
                sqlorganizationtype = null;
            GetOrganizationTypes();
        }

        /// <summary>
        /// Get party types.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public void GetPartyTypes(bool flgClear)
        {
            if (flgClear == true)
                sqlpartytype = null;
            GetPartyTypes();
        }

        /// <summary>
        /// Get party types globally.
        /// </summary>
        public void GetPartyTypes()
        {
            if (sqlpartytype != null)
                return;
            sqlpartytype = new TrlCore_SqlTable_PartyType(context);
            sqlpartytype.SelectAll();
            sqlpartytype.SqlLoad(null);
        }

        /// <summary>
        /// Get party types using SqlGroupRead.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetPartyTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlpartytype = new TrlCore_SqlTable_PartyType(context);
            sqlpartytype.SelectAll();
            sqlgroupread.Read(sqlpartytype, sqlpartytype.SetSqlSelect());
        }

        /// <summary>
        /// Get payment methods
        /// </summary>
        public static string[] GetPaymentMethods(TrlCore_Context context)
        {
            // Index 0 holds the "<null>" placeholder, so a real method starts at index 1. A new
            // array is built on every call, so callers may change their copy without affecting
            // others. The context argument is not used.
            return new string[]
            {
                "<null>",
                "Cash",
                "Check",
                "Credit Card",
                "In-Kind (non-monetary)",
                "Bill Forgiven",
                "Loan Forgiven",
                "Housekeeping",
                "Payroll Deduction",
                "Transfer In",
                "Partnership"
            };
        }

        /// <summary>
        /// Get payment method types globally.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public TrlCore_SqlTable_PaymentMethodType GetPaymentMethodTypes(bool flgClear)
        {
            if (flgClear == true)
                sqlpaymentmethodtype = null;
            return GetPaymentMethodTypes();

        }

        /// <summary>
        /// Get payment method types globally.
        /// </summary>
        public TrlCore_SqlTable_PaymentMethodType GetPaymentMethodTypes()
        {
            if (sqlpaymentmethodtype != null)
                return sqlpaymentmethodtype;

            sqlpaymentmethodtype = new TrlCore_SqlTable_PaymentMethodType(context);
            sqlpaymentmethodtype.SelectAll();
            sqlpaymentmethodtype.SqlLoad(null);
            return sqlpaymentmethodtype;
        }

        /// <summary>
        /// Get payment method types using SqlGroupRead.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetPaymentMethodTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlpaymentmethodtype = new TrlCore_SqlTable_PaymentMethodType(context);
            // Only the group read sorts payment method types by description.
            // GetPaymentMethodTypes() loads them unsorted.
            sqlpaymentmethodtype.SetOrder(sqlpaymentmethodtype.Description);
            sqlpaymentmethodtype.SelectAll();
            sqlgroupread.Read(sqlpaymentmethodtype, sqlpaymentmethodtype.SetSqlSelect());
        }

        //POLLS

        /// <summary>
        /// Get a poll name.
        /// </summary>
        /// <param name="intPollID">Poll ID to use.</param>
        /// <returns>Poll name</returns>
        public string GetPoll(int intPollID)
        {
            // Polls is indexed by poll id, so GetPolls must have run first. An id with no entry in
            // the list fails at the indexer rather than returning null.
            return (string)Polls[intPollID];
        }

        /// <summary>
        /// Gets all polls. The index is the ID, the name is the polls.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public void GetPolls(bool flgClear)
        {
            if (flgClear == true)
                sqlpoll = null;
            GetPolls();
        }

        /// <summary>
        /// Gets all Polls. The index is the ID, the name is the polls.
        /// </summary>
        public void GetPolls()
        {
            if (sqlpoll != null)
                return;
            sqlpoll = new TrlCore_SqlTable_Poll(context);
            sqlpoll.SelectAll();
            sqlpoll.SqlLoad(null);
            // Builds the id-indexed list of poll names that GetPoll reads. Only this overload
            // fills Polls; the SqlGroupRead overload loads sqlpoll but leaves Polls as it was.
            Polls = sqlpoll.CreateArrayListIndex(sqlpoll.PollName);
        }

        /// <summary>
        /// Gets all Polls using SqlGroupRead.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetPolls(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Rebuilding sqlpoll here does not refresh Polls, so GetPoll keeps returning names
            // from the last GetPolls() load.
            sqlpoll = new TrlCore_SqlTable_Poll(context);
            sqlpoll.SelectAll();
            sqlgroupread.Read(sqlpoll, sqlpoll.SetSqlSelect());
        }

        /// <summary>
        /// Get poll watch attribute id.
        /// </summary>
        public int GetPollWatchAttributeId()
        {
            // Zero means not yet resolved. Once a nonzero id is stored, the database name is not
            // checked again.
            if (this.PollWatchAttributeId == 0)
            {
                // The id depends on the primary database name, compared without regard to case.
                // Only the two names listed here map to an id. Any other database throws, so a new
                // database needs its own branch.
                if (sqldatabasePrimary.DatabaseNameProperty.ToLower() == "testingdatabase")
                    this.PollWatchAttributeId = 11346;
                else if (sqldatabasePrimary.DatabaseNameProperty.ToLower() == "samplecampaign")
                    this.PollWatchAttributeId = 11045;
                else
                    throw new ExtCore_Exception("need to set attribute id");
            }
            return PollWatchAttributeId;

        }

        //PRODUCTS

        /// <summary>
        /// Get product globally.
        /// </summary>
        /// <param name="flgClear">Flag global to set new or get again.</param>
        /// <returns>SqlTable</returns>
        public TrlCore_SqlTable_ProductInternal GetProducts(bool flgClear)
        {
            if (flgClear == true)
                sqlproduct = null;
            return GetProducts();
        }

        /// <summary>
        /// Get product globally.
        /// </summary>
        /// <returns>SqlTable</returns>
        public TrlCore_SqlTable_ProductInternal GetProducts()
        {
            if (sqlproduct != null)
                return sqlproduct;

            sqlproduct = new TrlCore_SqlTable_ProductInternal(context);
            sqlproduct.SelectAll();
            // ProductId breaks ties between products with the same name, so the order stays
            // stable.
            sqlproduct.SetOrder(sqlproduct.Name, sqlproduct.ProductId);
            sqlproduct.SqlLoad(null);
            return sqlproduct;
        }

        /// <summary>
        /// Get product globally with an SqlGroupRead.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead.</param>
        public void GetProducts(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlproduct = new TrlCore_SqlTable_ProductInternal(context);
            sqlproduct.SelectAll();
            sqlproduct.SetOrder(sqlproduct.Name, sqlproduct.ProductId);
            sqlgroupread.Read(sqlproduct, sqlproduct.SetSqlSelect());
        }

        /// <summary>
        /// Get off system versions.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        /// <remarks>Static.</remarks>
        public TrlCore_SqlTable_ProductFECVersion GetProductVersions(bool flgClear)
        {
            if (flgClear == true)
                sqlproductversion = null;
            return GetProductVersions();
        }

        /// <summary>
        /// Get off system versions.
        /// </summary>
        /// <remarks>Static.</remarks>
        public TrlCore_SqlTable_ProductFECVersion GetProductVersions()
        {
            if (sqlproductversion != null)
                return sqlproductversion;
            sqlproductversion = new TrlCore_SqlTable_ProductFECVersion(context);
            sqlproductversion.SelectAll();
            // Versions are ordered by name in both the cached and the group-read paths.
            sqlproductversion.SetOrder(sqlproductversion.ProductVersionName);
            sqlproductversion.SqlLoad(null);
            return sqlproductversion;
        }

        /// <summary>
        /// Get off system versions.
        /// </summary>
        /// <param name="sqlgroupread">SqlGroupRead</param>
        /// <remarks>Static.</remarks>
        public void GetProductVersions(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlproductversion = new TrlCore_SqlTable_ProductFECVersion(context);
            sqlproductversion.SelectAll();
            sqlproductversion.SetOrder(sqlproductversion.ProductVersionName);
            sqlgroupread.Read(sqlproductversion, sqlproductversion.SetSqlSelect());
        }

        /// <summary>
        /// Get project categories.
        /// </summary>
        /// <param name="flgClear">True to clear local function variable table for re-populate.</param>
        public TrlCore_SqlTable_ProjectCategory GetProjectCategories(bool flgClear)
        {
            if (flgClear == true)
                sqlprojectcategory = null;
            return GetProjectCategories();
        }

        /// <summary>
        /// Get project categories.
        /// </summary>
        public TrlCore_SqlTable_ProjectCategory GetProjectCategories()
        {
            if (sqlprojectcategory != null)
                return sqlprojectcategory;
            sqlprojectcategory = new TrlCore_SqlTable_ProjectCategory(context);
            sqlprojectcategory.SelectAll();
            // ProjectCategoryId breaks ties between duplicate descriptions.
            sqlprojectcategory.SetOrder(sqlprojectcategory.Description, sqlprojectcategory.ProjectCategoryId);
            sqlprojectcategory.SqlLoad(null);
            return sqlprojectcategory;
        }

    }
}
