/*
 * Builds a read-only count grid with one row per precinct code and one column per election. Each
 * election cell counts voter history rows for that election whose voter matches the current voter
 * filter and lives in that precinct; a final column counts all filtered voters in the precinct,
 * and every numeric column has a summary total. Prepare first gathers the precinct codes, then
 * calls Prepare_PrecinctCodeElection for each one. That helper runs the count queries, adds the
 * row and records it in CounterList. A progress window on the parent form reports each stage and
 * can cancel at any point, which makes Prepare return false.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_PrecinctCode_Election : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// One counter per precinct row added, in the order the rows were built; each counter keeps
        /// the code and its grid row.
        /// </summary>
        public ExtCore_ArrayList CounterList { get; set; }
        
        public ExtDesk_Form Frmparent;
        /// <summary>
        /// Not assigned in this class; Refresh passes this and CounterprecinctelectionUnknown to
        /// SetRowData after the per-precinct counters.
        /// </summary>
        public TrlDesk_Counter_PrecinctElection CounterprecinctelectionTotal;
        public TrlDesk_Counter_PrecinctElection CounterprecinctelectionUnknown;
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_DataGridUnit_PrecinctCode_Election(TrlCore_Context context, ExtDesk_Form Frmparent) : base(context)
        {
            CounterList = new ExtCore_ArrayList(context);
            this.Frmparent = Frmparent;
            ShowToolStrip = true;
            AllowExport = context.@global.AllowExport;
            PrepareBase();
        }


        // ========================= Clear =====================
        public void Clear()
        {
        }

        // ========================= Prepare ===================
        public bool Prepare()
        {
            bool flgCancel = false;

            base.CaptionText = context.@global.VoterTitlePlural + " - " + context.globalLabel.Address_PrecinctCode.Label + " by Election Count";

            // The first column holds the precinct code, and its heading comes from the
            // configurable precinct label.
            CreateTextBoxColumn(0, context.globalLabel.Address_PrecinctCode.Label + "Code", context.globalLabel.Address_PrecinctCode.Label + " Code", 180);

            ShowSummary = true;

            for (int x = 0; x < sqlvoter.sqldatabase.sqlvoterelection.dtable.Rows.Count; x++)
            {
                context.@global.sqlvoterelection.GetData(x);
                CreateTextBoxColumn_Format(0, context.@global.sqlvoterelection.ElectionName.Text, context.@global.sqlvoterelection.ElectionName.Text, 80, "N0");
                ActivateSummary_Total();
            }


            CreateTextBoxColumn_Format(0, "Total " + context.@global.VoterTitlePlural, "Total " + context.@global.VoterTitlePlural, 80, "N0");
            ActivateSummary_Total();

            // Makes sure the home-address precinct code is loaded for the voters before scanning.
            // If the user cancels that load, Prepare returns false before any row is added.
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.PrecinctCode);
            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled) return false;

            Frmparent.ProgressOpen(sqlvoter.dtable.Rows.Count);
            Frmparent.FrmProgress.SetText("Building " + context.globalLabel.Address_PrecinctCode.Label + " List...");

            string strPrecinctCode;

            List<string> PrecinctCodeList = new List<string>();
            // Above 50,000 loaded voters, the database's precinct code list is used instead of a
            // scan of each voter, and the first progress bar is not advanced in that branch.
            if (sqlvoter.dtable.Rows.Count > 50000)
            {
                PrecinctCodeList = sqlvoter.sqldatabase.PrecinctCodes;
                
            }
            else
            {

                // Scans only voters that pass the current filter (RowIncluded) and collects their
                // precinct codes through AddIfNeeded.
                for (int x = 0; x < sqlvoter.dtable.Rows.Count; x++)
                {
                    if (Frmparent.ProgressCancel)
                    {
                        Frmparent.ProgressClose();
                        return false;
                    }

                    sqlvoter.GetData(x);
                    if (!sqlvoter.RowIncluded) continue;

                    ExtCore_ListUtil.AddIfNeeded(context, PrecinctCodeList, sqlvoter.sqladdressHome.PrecinctCode.Text);

                    Frmparent.ProgressStep();
                }
            }

            Frmparent.ProgressClose();
            // The progress bar is reset to the number of precinct codes for the second pass.
            Frmparent.ProgressOpen(PrecinctCodeList.Count);
            Frmparent.FrmProgress.SetText("Processing " + context.globalLabel.Address_PrecinctCode.Label + " List...");
            for (int x = 0; x < PrecinctCodeList.Count; x++)
            {
                if (Frmparent.ProgressCancel)
                {
                    Frmparent.ProgressClose();
                    return false;
                }

                strPrecinctCode = PrecinctCodeList[x];


                // A true result from the helper means the user cancelled; rows already added stay
                // in the grid.
                flgCancel = Prepare_PrecinctCodeElection(strPrecinctCode);
                if (flgCancel)
                {
                    Frmparent.ProgressClose();
                    return false;
                }


                Frmparent.ProgressStep();
                if (Frmparent.ProgressCancel)
                {
                    Frmparent.ProgressClose();
                    return false;
                }

            }

            Frmparent.FrmProgress.SetText("Closing " + context.globalLabel.Address_PrecinctCode.Label + " List...");
            Frmparent.ProgressClose();

            // The grid is made read-only only after every row is built; a cancelled run returns
            // earlier and leaves it as it was.
            this.ReadOnly = true;
            return true;
        }

        // ========================= Prepare_PrecinctCodeElection ===================
        public bool Prepare_PrecinctCodeElection(string strName)
        {
            string strWherePrecinctCode;
            string strWhereVoterElectionId;
            string strWhereVoterId;
            string strWhere;

            // A new history table is created for each precinct. It is joined to voter and, by
            // outer join, to the home address so the precinct code can be used in the condition.
            TrlCore_SqlTable_VoterHistory sqlvoterhistory = new TrlCore_SqlTable_VoterHistory(context);

            sqlvoterhistory.Join_Voter();
            sqlvoterhistory.sqlvoter.JoinOuter_HomeAddress();

            ExtDesk_DataGridViewRow datagridviewrow = new ExtDesk_DataGridViewRow(context);
            // A blank or whitespace-only code is displayed as (Blank), but the queries still use
            // the code as given.
            if (strName.Trim() == "") datagridviewrow.AddTextBoxCell("(Blank)");
            else datagridviewrow.AddTextBoxCell(strName);

            for (int x = 0; x < sqlvoter.sqldatabase.sqlvoterelection.dtable.Rows.Count; x++)
            {
                // Returning true here reports a cancel; the row is not added and no counter is
                // recorded.
                if (Frmparent.ProgressCancel) return true;


                context.@global.sqlvoterelection.GetData(x);

                // DoEvents on both sides of the label update keeps the progress window painted and
                // lets a Cancel click be seen between the count queries.
                ExtCore_Application.DoEvents(context);
                Frmparent.FrmProgress.SetText("Processing Precinct List...Precinct:" + strName + " Election:" + context.@global.sqlvoterelection.ElectionName.Text);
                ExtCore_Application.DoEvents(context);

                if (Frmparent.ProgressCancel) return true;

                // Three conditions: the history row is for this election, its voter id equals a
                // voter contact id, and that voter meets the current voter filter plus this
                // precinct code. The last two go into an EXISTS subquery over the voter table.
                strWhereVoterElectionId = ExtCore_SqlTable.StringFromRelation(context, sqlvoterhistory.VoterElectionId, "=", context.@global.sqlvoterelection.VoterElectionId.Data);
                strWhereVoterId = ExtCore_SqlTable.StringFromRelation(context, this.sqlvoter.ContactId, "=", sqlvoterhistory.VoterId);
                strWherePrecinctCode = ExtCore_SqlTable.StringFromRelationAnd(context, this.sqlvoter.strWhere, sqlvoterhistory.sqlvoter.sqladdressHome.PrecinctCode, "=", strName);
                strWhere = "(EXISTS (SELECT CL005500 FROM " + this.sqlvoter.SetSqlSelect_Table() + " WHERE " + strWhereVoterId + " AND " + strWherePrecinctCode + " ))";

                // strWhere is replaced for each election rather than appended to, so conditions
                // from the previous election do not build up.
                sqlvoterhistory.strWhere = strWhereVoterElectionId;
                sqlvoterhistory.WhereAnd(strWhere);

                
                // Each precinct issues one count per election plus one total, so P precincts and E
                // elections make P × (E + 1) queries; for example, 40 precincts and 5 elections
                // make 240.
                int intCount = sqlvoterhistory.GetCount((ExtCore_SqlConn)null, sqlvoterhistory.strWhere);
                
                ExtCore_Application.DoEvents(context);
                if (Frmparent.ProgressCancel) return true;

                datagridviewrow.AddTextBoxCell(intCount);
            }

            // The total counts voters meeting the current filter in this precinct, whatever their
            // election history.
            string strWhere2 = ExtCore_SqlTable.StringFromRelationAnd(context, this.sqlvoter.strWhere, sqlvoter.sqladdressHome.PrecinctCode, "=", strName);
            int intTotalCount = this.sqlvoter.GetCount((ExtCore_SqlConn)null, strWhere2);

            datagridviewrow.AddTextBoxCell(intTotalCount);

            // The row is added only after all of its cells are filled, and the counter keeps a
            // reference to it for SetRowData.
            datagridview.Rows.Add(datagridviewrow);

            TrlDesk_Counter_PrecinctElection counterprecinctelection = new TrlDesk_Counter_PrecinctElection(context);
            counterprecinctelection.PrecinctCode = strName;
            counterprecinctelection.Datagridviewrow = datagridviewrow;
            CounterList.Add(counterprecinctelection);

            // False means the row was built without a cancel.
            return false;
        }


        // ========================= Refresh ==================
        public void Refresh(TrlCore_SqlTable_Voter sqlvoter)
        {
            this.Clear();

            // With no voters loaded there is nothing to refresh.
            if (sqlvoter.dtable.Rows.Count == 0) return;

            // Birth date and sex are made sure of before the loop; a cancelled load ends the
            // refresh.
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureSelected(sqlvoter.Sex);

            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled) return;


            // Walks the voters in view order, loading each one into the buffers before
            // Refresh_Detail reads them.
            for (int x = 0; x < sqlvoter.dataview.Count; x++)
            {
                sqlvoter.GetDataThruView(x);
                Refresh_Detail(sqlvoter);
            }

            TrlDesk_Counter_PrecinctElection counterprecinctelection;
            // After the voter pass, each precinct counter is applied, followed by the unknown
            // counter and the total counter.
            for (int x = 0; x < CounterList.Count; x++)
            {
                counterprecinctelection = (TrlDesk_Counter_PrecinctElection)CounterList[x];

                SetRowData(counterprecinctelection);
            }


            SetRowData(this.CounterprecinctelectionUnknown);
            SetRowData(this.CounterprecinctelectionTotal);
        }

        // ========================= Refresh_Detail ==================
        public void Refresh_Detail(TrlCore_SqlTable_Voter sqlvoter)
        {
            TrlDesk_Counter_PrecinctElection counterprecinctelection;

            int intAge = 0;
            bool flgAgeUnknown = false;
            // A missing birth date, or a computed age outside 0 to 120, counts as unknown: for
            // example, an age of 130 or -1 is unknown.
            if (sqlvoter.BirthDate.NullValue) flgAgeUnknown = true;
            else
            {
                intAge = sqlvoter.GetAge();
                if (intAge < 0 || intAge > 120) flgAgeUnknown = true;
            }

            if (flgAgeUnknown)
            {
             
            }
            else
            {
                for (int x = 0; x < CounterList.Count; x++)
                {
                    counterprecinctelection = (TrlDesk_Counter_PrecinctElection)CounterList[x];
                    // A counter matches when AgeBase <= age <= AgeLimit; for example, a band of 18
                    // to 24 matches 18 and 24 but not 25.
                    if (!((counterprecinctelection.AgeBase > intAge) || (counterprecinctelection.AgeLimit < intAge)))
                    {
                    }
                }
            }
        }

        // ========================= SetRowData ===============
        public void SetRowData(TrlDesk_Counter_PrecinctElection counterprecinctelection)
        {
            // Takes the grid row that Prepare_PrecinctCodeElection stored on the counter.
            ExtDesk_DataGridViewRow datagridviewrow = counterprecinctelection.Datagridviewrow;
        }
    }
}
