using System;
using System.Collections.Generic;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Copies voting history from a state's primary voter database (sqldatabaseSourceState) into
    /// the local database, for the elections both databases hold (matched by election code).
    /// Prepare reads the elections once; ImportIfNotDuplicate then finds one voter in the state
    /// database by voter number (and registration county code where the state needs it) and adds
    /// each of that voter's history rows the local voter does not have yet; Cleanup closes the
    /// connection to the state database.
    /// </summary>
    public class TrlDesk_VoterElectionHistoryImport
    {
        public TrlCore_Context context { get; set; }
        public TrlCore_SqlDatabase sqldatabaseSourceState { get; set; }

        private ExtCore_SqlConn sqlconnSource;
        private TrlCore_SqlTable_Voter sqlvoterSource;
        private TrlCore_SqlTable_VoterHistory sqlvoterhistorySource;
        private TrlCore_SqlTable_VoterHistory sqlvoterhistoryLocal;
        // state database VoterElectionId -> local VoterElectionId
        private Dictionary<int, int> dictElectionId = new Dictionary<int, int>();

        public TrlDesk_VoterElectionHistoryImport(TrlCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Opens the state database and pairs its elections with the local ones by election code;
        /// false when no local election is found there.
        /// </summary>
        public bool Prepare()
        {
            Dictionary<string, int> dictLocal = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            TrlCore_SqlTable_VoterElection sqlvoterelectionLocal = new TrlCore_SqlTable_VoterElection(context);
            sqlvoterelectionLocal.SelectColumn(sqlvoterelectionLocal.VoterElectionId);
            sqlvoterelectionLocal.SelectColumn(sqlvoterelectionLocal.ElectionCode);
            sqlvoterelectionLocal.SqlLoad();
            for (int i = 0; i < sqlvoterelectionLocal.dtable.Rows.Count; i++)
            {
                sqlvoterelectionLocal.GetData(i);
                string strCode = sqlvoterelectionLocal.ElectionCode.Text.Trim();
                if (strCode != "" && !dictLocal.ContainsKey(strCode))
                    dictLocal.Add(strCode, sqlvoterelectionLocal.VoterElectionId.Data);
            }
            if (dictLocal.Count == 0)
                return false;

            sqlconnSource = sqldatabaseSourceState.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk);

            TrlCore_SqlTable_VoterElection sqlvoterelectionSource = new TrlCore_SqlTable_VoterElection(context, sqldatabaseSourceState);
            sqlvoterelectionSource.SelectColumn(sqlvoterelectionSource.VoterElectionId);
            sqlvoterelectionSource.SelectColumn(sqlvoterelectionSource.ElectionCode);
            sqlvoterelectionSource.SqlLoad(sqlconnSource);
            dictElectionId.Clear();
            for (int i = 0; i < sqlvoterelectionSource.dtable.Rows.Count; i++)
            {
                sqlvoterelectionSource.GetData(i);
                int intLocalId;
                if (dictLocal.TryGetValue(sqlvoterelectionSource.ElectionCode.Text.Trim(), out intLocalId))
                    dictElectionId[sqlvoterelectionSource.VoterElectionId.Data] = intLocalId;
            }
            if (dictElectionId.Count == 0)
                return false;

            sqlvoterSource = new TrlCore_SqlTable_Voter(context, sqldatabaseSourceState);
            sqlvoterSource.JoinOuter_RegistrationAddress();
            sqlvoterSource.SelectColumn(sqlvoterSource.ContactId);

            sqlvoterhistorySource = new TrlCore_SqlTable_VoterHistory(context, sqldatabaseSourceState);
            sqlvoterhistorySource.SelectColumn(sqlvoterhistorySource.VoterElectionId);
            sqlvoterhistorySource.SelectColumn(sqlvoterhistorySource.VotedTypeId);
            sqlvoterhistorySource.SelectColumn(sqlvoterhistorySource.PartyId);
            sqlvoterhistorySource.SelectColumn(sqlvoterhistorySource.DateVoted);

            sqlvoterhistoryLocal = new TrlCore_SqlTable_VoterHistory(context);
            return true;
        }

        public bool ImportIfNotDuplicate(ExtCore_SqlConn sqlconn, int intContactId, string strVoterNumber)
        {
            return ImportIfNotDuplicate(sqlconn, intContactId, strVoterNumber, null);
        }

        /// <summary>
        /// Adds the state history of the voter with this voter number (and, when given, this
        /// registration county code) to local voter intContactId; true when a row was added.
        /// </summary>
        public bool ImportIfNotDuplicate(ExtCore_SqlConn sqlconn, int intContactId, string strVoterNumber, string strCountyCode)
        {
            bool flgImported = false;

            sqlvoterSource.AltWhere(sqlvoterSource.VoterNumber, "=", strVoterNumber);
            if (strCountyCode != null)
                sqlvoterSource.AltWhereAnd(sqlvoterSource.sqladdressRegistration.CountyCode, "=", strCountyCode);
            if (sqlvoterSource.SqlRead(sqlconnSource) != 0)
                return false;

            sqlvoterhistorySource.LoadRowsForVoter(sqlconnSource, sqlvoterSource.ContactId.Data);
            for (int i = 0; i < sqlvoterhistorySource.dtable.Rows.Count; i++)
            {
                sqlvoterhistorySource.GetData(i);
                int intLocalElectionId;
                if (!dictElectionId.TryGetValue(sqlvoterhistorySource.VoterElectionId.Data, out intLocalElectionId))
                    continue;
                // A history row the voter already has for the election is left as it is.
                if (sqlvoterhistoryLocal.Read(sqlconn, intContactId, intLocalElectionId) == 0)
                    continue;

                sqlvoterhistoryLocal.SqlInitialize();
                sqlvoterhistoryLocal.VoterId.Data = intContactId;
                sqlvoterhistoryLocal.VoterElectionId.Data = intLocalElectionId;
                sqlvoterhistoryLocal.VotedTypeId.Data = sqlvoterhistorySource.VotedTypeId.Data;
                sqlvoterhistoryLocal.PartyId.Data = sqlvoterhistorySource.PartyId.Data;
                sqlvoterhistoryLocal.DateVoted.Data = sqlvoterhistorySource.DateVoted.Data;
                sqlvoterhistoryLocal.DateVoted.NullValue = sqlvoterhistorySource.DateVoted.NullValue;
                sqlvoterhistoryLocal.SqlInsert(sqlconn);
                flgImported = true;
            }
            return flgImported;
        }

        /// <summary>Closes the connection to the state database.</summary>
        public void Cleanup()
        {
            if (sqlconnSource != null)
            {
                sqlconnSource.Close();
                sqlconnSource = null;
            }
        }
    }
}
