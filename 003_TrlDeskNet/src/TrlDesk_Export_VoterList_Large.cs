/*
 * Builds a table with one row per voter in the current view and hands it to
 * TrlDesk_Export_Utilities.Launch3. Each row holds the voter's personal and home address fields
 * plus counts and sums of that voter's contributions. The constructor asks the user to confirm and
 * then runs Setup, so creating the form performs the whole export. Setup first makes sure every
 * exported voter column is loaded and builds the table's columns. It then walks the view by index,
 * loading each voter's contributions; GetData totals them and fills the shared Drow through
 * GetDataTableForExport, so these steps must run in that order for each voter.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ExtCore;
using TrlCore;

using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet {
    public class TrlDesk_Export_VoterList_Large : ExtDesk_Form {
        public TrlCore_Context context {
            get => (TrlCore_Context)base.context;
        }

        /// <summary>
        /// Per-voter accumulators filled by GetData and read by GetDataTableForExport; GetData
        /// zeroes all four before each voter, so values never carry over from one voter to the
        /// next.
        /// </summary>
        public decimal CurrentElectionRunningTotal;
        public decimal RunningTotal;
        /// <summary>
        /// Export table created in Setup before CreateDataTableForExport runs; it collects one row
        /// per voter and is passed whole to Export.Launch3.
        /// </summary>
        public ExtCore_DataTable Dtable;
        public int CCount;
        public int CurrentElectionCount;
        /// <summary>
        /// Row currently being filled; GetData creates it with Dtable.NewRow before
        /// GetDataTableForExport writes into it.
        /// </summary>
        public DataRow Drow;
        TrlDesk_Export_Utilities Export;
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_Export_VoterList_Large(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter)
            : base(context)
        {
            Export = new TrlDesk_Export_Utilities(context);
            this.sqlvoter = sqlvoter;
            // With an empty view the constructor shows a message and returns before Setup, so no
            // table is built or launched.
            if (sqlvoter.ViewRowCount == 0)
            {
                MessageBox.Show("No " + context.global.VoterTitlePlural.ToLower() + " selected to export");
                return;
            }
            DialogResult result1 = MessageBox.Show("This could take a while.\n" +
                "There are " + sqlvoter.ViewRowCount.ToString() + " records to be exported.\n" +
                "Are you sure you would like to continue?\n", "Warning", MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            // Answering No also skips Setup; only Yes starts the export.
            if (result1 == DialogResult.No)
                return;

            Setup();
        }

        public void AddLogs()
        {
        }

        /// <summary>
        /// Column names here must match the keys used in GetDataTableForExport exactly, including
        /// Sufix and E-mail, or the DataRow assignments there throw. The four contribution columns
        /// and Age are decimal; all the others, BirthDate included, are strings.
        /// </summary>
        public void CreateDataTableForExport()
        {
            Dtable.CreateColumn("VoterNumber", typeof(string));
            Dtable.CreateColumn("FirstName", typeof(string));
            Dtable.CreateColumn("LastName", typeof(string));
            Dtable.CreateColumn("MiddleName", typeof(string));
            Dtable.CreateColumn("Prefix", typeof(string));
            Dtable.CreateColumn("Sufix", typeof(string));
            Dtable.CreateColumn("NickName", typeof(string));
            Dtable.CreateColumn("Sex", typeof(string));
            Dtable.CreateColumn("Address", typeof(string));
            Dtable.CreateColumn("Address2", typeof(string));
            Dtable.CreateColumn("City", typeof(string));
            Dtable.CreateColumn("State", typeof(string));
            Dtable.CreateColumn("Zip", typeof(string));
            Dtable.CreateColumn("County", typeof(string));
            Dtable.CreateColumn("CD", typeof(string));
            Dtable.CreateColumn("LD", typeof(string));
            Dtable.CreateColumn("PrecinctName", typeof(string));
            Dtable.CreateColumn("PrecinctCode", typeof(string));
            Dtable.CreateColumn("Party", typeof(string));
            Dtable.CreateColumn("HomePhone", typeof(string));
            Dtable.CreateColumn("AltHomePhone", typeof(string));
            Dtable.CreateColumn("WorkPhone", typeof(string));
            Dtable.CreateColumn("FaxWorkPhone", typeof(string));
            Dtable.CreateColumn("CellPhone", typeof(string));
            Dtable.CreateColumn("E-mail", typeof(string));
            Dtable.CreateColumn("AltE-mail", typeof(string));
            Dtable.CreateColumn("Employer", typeof(string));
            Dtable.CreateColumn("Occupation", typeof(string));
            Dtable.CreateColumn("NumberofContributions", typeof(decimal));
            Dtable.CreateColumn("TotalContributionToCampaign", typeof(decimal));
            Dtable.CreateColumn("CurrentElectionNumberofContributions", typeof(decimal));
            Dtable.CreateColumn("CurrentElectionTotalContributionToCampaign", typeof(decimal));
            Dtable.CreateColumn("BirthDate", typeof(string));
            Dtable.CreateColumn("Age", typeof(decimal));
            AddLogs();
        }
        public void GetData()
        {
            RunningTotal = 0;
            CCount = 0;
            CurrentElectionRunningTotal = 0;
            CurrentElectionCount = 0;
            // Limits the freshly loaded contribution table to rows whose contact column equals the
            // current voter's ContactId. With UseQ the grid column name comes from
            // sqlcontribution; otherwise the fixed column CL010595 is used.
            DataView dv = new DataView(sqlcontribution.dtable);
            if (context.UseQ)
                dv.RowFilter = sqlcontribution.ContactId.SqlGridColName + " = " + sqlvoter.ContactId.Data.ToString();
            else
                dv.RowFilter = "CL010595 = " + sqlvoter.ContactId.Data.ToString();
            // Each matching contribution adds the decimal in CL010557 to RunningTotal and one to
            // CCount. It also counts toward the current-election pair when its int CL010572 equals
            // the logged-on committee's ElectionId. Example: amounts 50 and 25, with only the 25
            // in the current election, give CCount 2, RunningTotal 75, CurrentElectionCount 1 and
            // CurrentElectionRunningTotal 25. A voter with no contributions still gets a row, with
            // all four values at zero.
            foreach (DataRowView drv in dv)
            {
                sqlcontribution.GetData(drv);
                decimal AmountOfContribution = (decimal)drv["CL010557"];
                RunningTotal += AmountOfContribution;
                CCount++;
                int contributionelectionid = (int)drv["CL010572"];
                if (context.global.sqlcommitteeLogon.ElectionId.Data == contributionelectionid)
                {
                    decimal CurrentElectionAmountOfContribution = (decimal)drv["CL010557"];
                    CurrentElectionRunningTotal += CurrentElectionAmountOfContribution;
                    CurrentElectionCount++;
                }
            }
            // NewRow must come before GetDataTableForExport, which fills Drow in place and returns
            // it for Rows.Add.
            Drow = Dtable.NewRow();
            Dtable.Rows.Add(GetDataTableForExport());
        }
        public DataRow GetDataTableForExport()
        {
            Drow["VoterNumber"] = sqlvoter.VoterNumber.Text;
            Drow["FirstName"] = sqlvoter.FirstName.Text;
            Drow["LastName"] = sqlvoter.LastName.Text;
            Drow["MiddleName"] = sqlvoter.MiddleName.Text;
            Drow["Prefix"] = sqlvoter.Title.Text;
            Drow["Sufix"] = sqlvoter.Suffix.Text;
            Drow["NickName"] = sqlvoter.NickName.Text;
            Drow["Sex"] = sqlvoter.Sex.Text;
            Drow["Address"] = sqlvoter.sqladdressHome.Street.Text;
            Drow["Address2"] = sqlvoter.sqladdressHome.Street2.Text;
            Drow["City"] = sqlvoter.sqladdressHome.City.Text;
            Drow["State"] = sqlvoter.sqladdressHome.State.Text;
            Drow["Zip"] = sqlvoter.sqladdressHome.ZipCode.Text;
            Drow["County"] = sqlvoter.sqladdressHome.County.Text;
            Drow["CD"] = sqlvoter.sqladdressHome.CD.Text;
            Drow["LD"] = sqlvoter.sqladdressHome.LD.Text;
            Drow["PrecinctName"] = sqlvoter.sqladdressHome.PrecinctName.Text;
            Drow["PrecinctCode"] = sqlvoter.sqladdressHome.PrecinctCode.Text;
            Drow["Party"] = sqlvoter.Party.Text;
            Drow["HomePhone"] = sqlvoter.PhoneHome.Text;
            Drow["AltHomePhone"] = sqlvoter.PhoneAlt.Text;
            Drow["WorkPhone"] = sqlvoter.PhoneBus.Text;
            Drow["FaxWorkPhone"] = sqlvoter.PhoneBusFax.Text;
            Drow["CellPhone"] = sqlvoter.PhoneCell.Text;
            Drow["E-mail"] = sqlvoter.EmailAddress.Text;
            Drow["AltE-mail"] = sqlvoter.AltEmailAddress.Text;
            Drow["Employer"] = sqlvoter.Employer.Text;
            Drow["Occupation"] = sqlvoter.Occupation.Text;
            Drow["NumberofContributions"] = CCount;
            Drow["TotalContributionToCampaign"] = RunningTotal;
            Drow["CurrentElectionNumberofContributions"] = CurrentElectionCount;
            Drow["CurrentElectionTotalContributionToCampaign"] = CurrentElectionRunningTotal;
            // Written as month/day/four-digit year, e.g. 07/04/1990.
            Drow["BirthDate"] = sqlvoter.BirthDate.Data.ToString("MM/dd/yyyy");
            // BirthDate minus now is negative for a past birth date, so the span is negated. Whole
            // days divided by 365 with integer division give Age; for example, 10,000 days gives
            // 27.
            TimeSpan ts = sqlvoter.BirthDate.Data.Subtract(DateTime.Now);
            ts = ts.Negate();
            Drow["Age"] = ts.Days / 365;

            MakeDrowLogs();

            return Drow;
        }
        public void MakeDrowLogs()
        {

        }

        /// <summary>
        /// Runs in two progress phases: a ten-step phase that loads voter columns and builds the
        /// table, then one step per voter while the rows are built.
        /// </summary>
        public void Setup()
        {
            ProgressOpen(10);
            ProgressMessage("Preparing the " + context.global.VoterTitle + " Data");

            // Every voter field read in GetDataTableForExport is requested between
            // EnsureDataPresentOpen and EnsureDataPresentClose, so a new export column needs a
            // matching EnsureSelected here.
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.FirstName);
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            sqlvoter.EnsureSelected(sqlvoter.Title);
            sqlvoter.EnsureSelected(sqlvoter.Suffix);
            sqlvoter.EnsureSelected(sqlvoter.NickName);
            sqlvoter.EnsureSelected(sqlvoter.Sex);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.County);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.CD);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.LD);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.PrecinctName);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.PrecinctCode);
            sqlvoter.EnsureSelected(sqlvoter.Party);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
            sqlvoter.EnsureSelected(sqlvoter.PhoneAlt);
            sqlvoter.EnsureSelected(sqlvoter.PhoneBus);
            sqlvoter.EnsureSelected(sqlvoter.PhoneBusFax);
            sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
            sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
            sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
            sqlvoter.EnsureSelected(sqlvoter.Employer);
            sqlvoter.EnsureSelected(sqlvoter.Occupation);
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
            sqlvoter.EnsureDataPresentClose();
            ProgressStep();
            ProgressMessage("Preparing the Group Data");

            ProgressStep();
            ProgressMessage("Loading the Issue Data");

            ProgressStep();
            ProgressMessage("Loading the Volunteer Data");

            ProgressStep();
            Dtable = new ExtCore_DataTable(context, "ExportDetail");
            ProgressStep();
            ProgressMessage("Building the Data Table Columns");
            CreateDataTableForExport();
            ProgressClose();

            ProgressOpen(sqlvoter.ViewRowCount);
            ProgressMessage("Preparing the Export File");
            // One contribution table object is reused for all voters; on each pass its where
            // clause is replaced and it is reloaded.
            sqlcontribution = new TrlCore_SqlTable_Contribution(context, true);

            int vrc = sqlvoter.ViewRowCount;
            for (int viewindex = 0; viewindex < vrc; viewindex++)
            {
                ProgressMessage("Preparing the Export File, " + viewindex.ToString() + " of " + sqlvoter.ViewRowCount.ToString());
                // Moves sqlvoter to the voter at this view position; its ContactId feeds the where
                // clause and its fields feed GetDataTableForExport.
                sqlvoter.GetDataThruView(viewindex);
                // The where clause selects this voter's ContactId and is then combined through
                // StringFromRelationAnd with a CommitteeId "<=" 1 relation before SqlLoad runs.
                sqlcontribution.strWhere = sqlcontribution.ContactId.SqlColName + "=" + sqlvoter.ContactId.Data.ToString();
                sqlcontribution.strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlcontribution.strWhere, sqlcontribution.CommitteeId, "<=", 1);
                sqlcontribution.SqlLoad(null, true);
                GetData();
                ProgressStep();
            }
            ProgressClose();
            // Launch3 receives the finished table only after the progress display has closed.
            Export.Launch3(Dtable);
        }
    }
}
