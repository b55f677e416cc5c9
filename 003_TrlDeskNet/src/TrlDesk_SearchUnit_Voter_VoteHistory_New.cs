/*
 * Builds the Vote History search panel for voters. The constructor stores the voter table and sets
 * the panel options. Prepare then lays out three columns: radio buttons for the match mode, a
 * count combo with its "of" label, and an elections grid built by Prepare_Elections. The grid
 * depends on the voted-type table that Prepare loads before it calls Prepare_Elections.
 * CreateNewInstance makes a fresh panel that shares the same context and voter table.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Voter_VoteHistory_New : TrlDesk_SearchUnit
    {

        private ExtDesk_ComboBox ctlCountin;
        public ExtDesk_DataGridUnit ctlViewElections;
        private ExtDesk_Label ctlofSelected;
        private ExtDesk_RadioButton ctlRbAll;
        private ExtDesk_RadioButton ctlRbAtLeastOne;
        private ExtDesk_RadioButton ctlRbValue;
        private TrlCore_SqlTable_Voter sqlvoter;
        TrlCore.TrlCore_SqlTable_VotedType sqlvoterelectiontypes;

        public TrlDesk_SearchUnit_Voter_VoteHistory_New(TrlCore.TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
        {
            this.sqlvoter = sqlvoter;
            this.SearchPanelTypeId = 17667;
            this.ExplicitIncludeRequired = true;
            this.ShowZoomButton = true;
            this.SetWidth(601);
        }

        public override void Clear()
        {
        }

        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            // The copy gets only the context and voter table, because the constructor creates no
            // controls. Its controls appear only when Prepare runs on it.
            ExtDesk_SearchUnit trlDeskSearchUnitVoter = new TrlDesk_SearchUnit_Voter_VoteHistory_New(context, sqlvoter);
            return trlDeskSearchUnitVoter;
        }

        public override string GetSql()
        {
            string comparision = "";
            if (comparision != "") sqlvoter.UsedInSQLWhere = true;
            return comparision;
        }

        public string GetSql_ValueofSelected()
        {
            string the_relation = "";
            string s = ExtCore_SqlTable.StringFromRelation(context, "CL042799", "=", sqlvoter.ContactId.SqlColName);
            return the_relation;
        }

        void OnSortViewElections(object sender, ColumnClickEventArgs columnclickeventargs)
        {


        }

        public void OnViewChecked(object sender, EventArgs eventargs)
        {
        }

        public override void Prepare()
        {
            ExtDesk_Layout layout;
            // This must be set before Prepare_Elections runs, since that method loops over this
            // table's rows to fill the Vote column.
            sqlvoterelectiontypes = context.global.sqlvoterelectiontype;
            layout = Prepare_Prolog("Vote History", ExtDesk_Icon.tick_24);
            layout.OpenColumn();
            ctlRbAtLeastOne = layout.CreateRadioButton("At least one", 75, true);
            ctlRbAll = layout.CreateRadioButton("All", 75, true);
            ctlRbValue = layout.CreateRadioButton("Voted in", 75, false);
            // Setting Checked here makes "At least one" the starting selection, whatever flags
            // were passed when the three buttons were created.
            ctlRbAtLeastOne.Checked = true;
            layout.CloseColumn();
            layout.OpenColumn();
            layout.y = layout.y + 50;
            ctlCountin = layout.CreateComboBox(null, 45, 45, true);
            ctlofSelected = layout.CreateLabel("of 0", 75, true);

            layout.CloseColumn();
            layout.OpenColumn();

            // Prepare_Elections is what creates ctlViewElections, so it has to run before the
            // Invalidate and AnchorAllSides calls below touch the grid.
            layout = Prepare_Elections(layout);

            layout.CloseColumn();

            ctlViewElections.Invalidate();

            Prepare_Epilog();
            ctlViewElections.AnchorAllSides();
             
        }

        public void Prepare_AddRow(string strElection)
        {

        }

        public ExtDesk_Layout Prepare_Elections(ExtDesk_Layout layout)
        {
            ImageList imagelist;

            imagelist = new ImageList();
            imagelist.Images.Add(ExtDesk_Icon.spacer);
            imagelist.ImageSize = new System.Drawing.Size(1, 21);

            ctlViewElections = layout.CreateDataGridUnit(370, 100);
            ctlViewElections.ShowCaption = false;
            ctlViewElections.AllowExport = context.global.AllowExport;
            // PrepareBase runs before the data source and columns are set, and PrepareHandlers
            // runs only after every column has been added.
            ctlViewElections.PrepareBase();
            ctlViewElections.SetDataSource(sqlvoter.sqldatabase.sqlvoterelection);

            // The Include column is unbound, so its ticks are not stored in the voter-election
            // table. Clearing ReadOnly lets the user toggle it.
            ExtDesk_DataGridViewCheckBoxColumn cbc = ctlViewElections.CreateCheckBoxColumn_Unbound("Include", "Include", 60);
            cbc.ReadOnly = false;

            ctlViewElections.CreateTextBoxColumn(sqlvoter.sqldatabase.sqlvoterelection.ElectionName, "Election", (int)110);

            // The Vote combo is bound to ViewVotedDerivation. It starts with three fixed codes, 0,
            // -1 and -2, then gets one entry per voted-type row. For example, two voted-type rows
            // give five choices.
            var dcbDerivation =  ctlViewElections.CreateComboBoxColumn(0, sqlvoter.sqldatabase.sqlvoterelection.ViewVotedDerivation.SqlColName, "Vote", 80);
            dcbDerivation.ReadOnly = false;
            dcbDerivation.Add("Unknown", 0);
            dcbDerivation.Add("Voted", -1);
            dcbDerivation.Add("Did Not Vote", -2);

            for (int i = 0; i < sqlvoterelectiontypes.dtable.Rows.Count; i++)
            {
                // GetData(i) loads row i into the table's field objects, so Description and
                // VotedTypeId read on the next lines belong to that row.
                sqlvoterelectiontypes.GetData(i);
                string newItem = sqlvoterelectiontypes.Description.Text.Trim();
                dcbDerivation.Add(newItem, sqlvoterelectiontypes.VotedTypeId.Data);
            }

            var dgvPartisan = ctlViewElections.CreateComboBoxColumn_Unbound("Partisan", "Partisan", 80);
            dgvPartisan.AddBlankZero();
            if (sqlvoter.sqldatabase.sqlvoterelection.Partisan.Data)
            {
                dgvPartisan.Add("Not Partisan", 1);
            }
            else dgvPartisan.Add("Not Partisan", 2);
          
            ctlViewElections.PrepareHandlers();

            return layout;
        }

        /// <summary>
        /// Returns the column it is given without changes.
        /// </summary>
        public ExtDesk_DataGridViewComboBoxColumn Prepare_Partisan(ExtDesk_DataGridViewComboBoxColumn datagridviewcomboboxcolumn)
        {
            return datagridviewcomboboxcolumn;
        }
    }
}
