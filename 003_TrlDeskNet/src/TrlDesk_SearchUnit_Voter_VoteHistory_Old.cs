/*
 * Builds a vote-history search panel for voters, with one row per election and a choice of how
 * matching rows combine. Prepare creates all the controls: radio buttons, a count combo, and a
 * list view whose rows each embed an include check box, a vote combo, a party combo and a hidden
 * election-id box. GetSql reads the checked rows and turns each into an EXISTS or NOT EXISTS
 * subquery on TB042782, tied to the outer voter by CL042799. It joins them with OR or AND, or in
 * "In at least" mode hands off to GetSql_ValueofSelected for a single grouped count query.
 * OnViewChecked keeps the count combo in step with the number of checked rows, so Prepare must run
 * before Clear, GetSql or any handler.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Voter_VoteHistory_Old : TrlDesk_SearchUnit
    {
        /// <summary>
        /// Holds the choices 1..N, where N is the number of checked rows, rebuilt by OnViewChecked;
        /// its text is parsed as the minimum match count, and it is enabled only while ctlRbValue
        /// is checked.
        /// </summary>
        ExtDesk_ComboBox ctlCountin;
        /// <summary>
        /// Shows "of N" beside the count combo, N being the checked-row count.
        /// </summary>
        ExtDesk_Label ctlofSelected;

        /// <summary>
        /// Every loop in this class reaches a row's controls by column index: 0 is the include
        /// check box, 2 the vote combo, 3 the party combo and 4 the decimal box holding the
        /// VoterElectionId. Changing the column layout in Prepare_Elections means changing every
        /// GetEmbeddedControl call.
        /// </summary>
        public ExtDesk_ListView ctlViewElections;

        /// <summary>
        /// The three radio buttons select the mode: ctlRbAtLeastOne ORs the row conditions,
        /// ctlRbAll ANDs them, and ctlRbValue switches to the count query.
        /// </summary>
        ExtDesk_RadioButton ctlRbAll;
        ExtDesk_RadioButton ctlRbAtLeastOne;
        ExtDesk_RadioButton ctlRbValue;

        /// <summary>
        /// Supplies the ContactId column that correlates each subquery, the election rows through
        /// sqldatabase.sqlvoterelection, and the UsedInSQLWhere flag set when a clause is produced.
        /// </summary>
        TrlCore_SqlTable_Voter sqlvoter { get; set; }
        TrlCore_SqlTable_VoterElection sqlvoterelection { get; set; }
        /// <summary>
        /// Assigned in Prepare from context.global; its rows become the extra options of every vote
        /// combo.
        /// </summary>
        TrlCore_SqlTable_VotedType sqlvoterelectiontypes { get; set; }

        /// <summary>
        /// The width works out to 647.
        /// </summary>
        public TrlDesk_SearchUnit_Voter_VoteHistory_Old(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
        {
            this.sqlvoter = sqlvoter;

            this.SearchPanelTypeId = 17668;
            this.ExplicitIncludeRequired = true;
            this.ShowZoomButton = true;
            this.SetWidth(340 + 307);
        }

        /// <summary>
        /// Returns to the same defaults Prepare sets. Index 0 of the vote combo is "Voted" (-1),
        /// and index 0 of the party combo is "All" or "Not Partisan", both id 0, which adds no
        /// party filter.
        /// </summary>
        public override void Clear()
        {

            base.Clear();

            ctlRbAtLeastOne.Checked = true;
            ctlCountin.Text = "";

            for (int ii = 0; ii < ctlViewElections.Items.Count; ii++)
            {
                ExtDesk_CheckBox chk = (ExtDesk_CheckBox)ctlViewElections.GetEmbeddedControl(0, ii);
                chk.Checked = false;
                ExtDesk_ComboBox cbo = (ExtDesk_ComboBox)ctlViewElections.GetEmbeddedControl(2, ii);
                cbo.SelectedIndex = 0;
                ExtDesk_ComboBox cboParty = (ExtDesk_ComboBox)ctlViewElections.GetEmbeddedControl(3, ii);
                cboParty.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// The copy shares context and sqlvoter but gets its own controls, so no selections carry
        /// over.
        /// </summary>
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Voter_VoteHistory_Old(this.context, this.sqlvoter);

            return search;
        }
        /// <summary>
        /// If no row is checked in the OR/AND modes, the loop adds nothing and sql stays "" before
        /// GetSql_Common.
        /// </summary>
        public override string GetSql()
        {
            string sql = "";

            // The count mode returns its clause straight away, without GetSql_Common or the
            // UsedInSQLWhere flag.
            if(ctlRbValue.Checked == false)
            {
                for (int ii = 0; ii < ctlViewElections.Items.Count; ii++)
                {
                    ExtDesk_CheckBox chk = (ExtDesk_CheckBox)ctlViewElections.GetEmbeddedControl(0, ii);
                    if (chk.Checked == false)
                        continue;
                    ExtDesk_DecimalBox num = (ExtDesk_DecimalBox)ctlViewElections.GetEmbeddedControl(4, ii);

                    int TempID = (int)num.Data;

                    ExtDesk_ComboBox cbo = (ExtDesk_ComboBox)ctlViewElections.GetEmbeddedControl(2, ii);
                    ExtDesk_ComboBox cboParty = (ExtDesk_ComboBox)ctlViewElections.GetEmbeddedControl(3, ii);
                    // strInner ties the subquery to the outer voter through CL042799 and the
                    // ContactId column, and strInner2 limits it to this row's election id from
                    // column 4.
                    string strInner = ExtCore_SqlTable.StringFromRelation(this.context, "CL042799", "=", this.sqlvoter.ContactId.SqlColName, false);
                    string strInner2 = ExtCore_SqlTable.StringFromRelation(this.context, "CL042785", "=", TempID.ToString(), false);
                    string strInner3;
                    string strInner4;

                    // A party id of 0 ("All" or "Not Partisan") adds no CL042786 condition.
                    if (cboParty.GetId() != 0)
                    {
                        strInner4 = ExtCore_SqlTable.StringFromRelation(this.context, "CL042786", "=", cboParty.GetId());
                        strInner = "(" + strInner + " AND " + strInner2 + " AND " + strInner4 + ")";
                    }
                    else
                        strInner = ExtCore_SqlTable.StringFromAnd(this.context, strInner, strInner2);

                    string strInside;
                
                    // Vote id -1 gives EXISTS and -2 gives NOT EXISTS. Any other id, meaning
                    // "Unknown" (0) or a VotedTypeId, adds CL042788 = id inside EXISTS. For
                    // example, election 12 with vote type 3 and party "All" gives EXISTS on
                    // TB042782 with CL042799 matching the voter, CL042785 = 12 and CL042788 = 3.
                    if (cbo.GetId() == -1)
                        strInside = "(EXISTS (SELECT * FROM TB042782 WHERE " + strInner + "))";
                    else if (cbo.GetId() == -2)
                        strInside = "(NOT EXISTS (SELECT * FROM TB042782 WHERE " + strInner + "))";   
                    else
                    {
                        int iii = cbo.GetId();

                        strInner3 = ExtCore_SqlTable.StringFromRelation(this.context, "CL042788", "=", iii.ToString(), false);
                        strInner = ExtCore_SqlTable.StringFromAnd(this.context, strInner, strInner3);

                        strInside = "(EXISTS (SELECT * FROM TB042782 WHERE " + strInner + "))";
                    }

                    // "All" falls into the AND branch, because any mode other than at-least-one
                    // combines with AND here.
                    if (this.ctlRbAtLeastOne.Checked)
                        sql = ExtCore_SqlTable.StringFromOr(this.context, sql, strInside);
                    else
                        sql = ExtCore_SqlTable.StringFromAnd(this.context, sql, strInside);

                }
            }
            else
            {
                // With no count chosen, which includes an empty count list, an empty clause is
                // returned.
                if(ctlCountin.SelectedIndex == -1)
                {
                    return sql;
                }
                return GetSql_ValueofSelected();
            }

            sql = base.GetSql_Common(sql);

            // The table is flagged only when some condition was produced.
            if(sql !="")
                this.sqlvoter.UsedInSQLWhere = true;
            return sql;
        }

        /// <summary>
        /// Builds a single EXISTS that ORs the per-election conditions and keeps voters with at
        /// least N matching TB042782 rows. For example, elections 5 and 7 checked as "Voted" with
        /// count 2 give roughly EXISTS (SELECT * FROM TB042782 WHERE voter match AND (CL042785 = 5
        /// OR CL042785 = 7) GROUP BY CL042799 HAVING COUNT (*) &gt;= 2).
        /// </summary>
        public string GetSql_ValueofSelected()
        {
            string sql = "";
            string strSQuery = "";

            // The voter correlation is applied once, outside the OR group, instead of once per
            // row.
            string strInner = ExtCore_SqlTable.StringFromRelation(this.context, "CL042799", "=", this.sqlvoter.ContactId.SqlColName, false);

            for (int ii = 0; ii < ctlViewElections.Items.Count; ii++)
            {
                ExtDesk_CheckBox chk = (ExtDesk_CheckBox)ctlViewElections.GetEmbeddedControl(0, ii);
                if (chk.Checked == false)
                    continue;

                ExtDesk_DecimalBox num = (ExtDesk_DecimalBox)ctlViewElections.GetEmbeddedControl(4, ii);

                int TempID = (int)num.Data;

                ExtDesk_ComboBox cbo = (ExtDesk_ComboBox)ctlViewElections.GetEmbeddedControl(2, ii);
                ExtDesk_ComboBox cboParty = (ExtDesk_ComboBox)ctlViewElections.GetEmbeddedControl(3, ii);

                string strInner2 = ExtCore_SqlTable.StringFromRelation(this.context, "CL042785", "=", TempID.ToString(), false);

                string strInner3;
                string strInner4;
            

                // "Voted" contributes just the election id, plus the party condition when one is
                // chosen.
                if (cbo.GetId() == -1)//Voted
                {
                    if (cboParty.GetId() != 0)
                    {
                        strInner4 = ExtCore_SqlTable.StringFromRelation(this.context, "CL042786", "=", cboParty.GetId());
                        strInner2 = "(" + strInner2 + " AND " + strInner4 + ")";
                      
                    }
                }
                else if (cbo.GetId() == -2)//Did not Vote
                {
                   
                    ExtDesk_ListBoxItem item = cbo.GetItem();

                    MessageBox.Show("This search will not work, please change election " + item.Text);
                }
                else
                {
                    // Any other vote id adds CL042788 = id, and also the party condition when the
                    // party id is non-zero.
                    int iii = cbo.GetId();

                    strInner3 = ExtCore_SqlTable.StringFromRelation(this.context, "CL042788", "=", iii.ToString(), false);

                    if (cboParty.GetId() != 0)
                    {
                        strInner4 = ExtCore_SqlTable.StringFromRelation(this.context, "CL042786", "=", cboParty.GetId());
                        strInner2 = "(" + strInner2 + " AND " + strInner3 + " AND " + strInner4 + ")";
                    }
                    else
                        strInner2 = ExtCore_SqlTable.StringFromAnd(this.context, strInner2, strInner3);

              
                }

                // Each checked row's condition is joined to the group with a plain OR.
                if (strSQuery != "")
                    strSQuery = strSQuery + " OR " + strInner2;
                else
                    strSQuery = strInner2;
               
            }

            // If the count text does not parse, intCount stays 0, which gives HAVING COUNT (*) >=
            // 0. GetSql calls this only with a count selected, and the count list has items only
            // when some row is checked, so strSQuery is then non-empty.
            int intCount;
            int.TryParse(this.ctlCountin.Text.Trim(), out intCount);
            sql =  "EXISTS (SELECT * FROM TB042782 WHERE " + strInner + " AND (" + strSQuery + ") GROUP BY CL042799 HAVING COUNT (*) >= " + intCount.ToString() + ")";


            return sql;
        }
        /// <summary>
        /// Switching this mode on defaults to the largest count, which means all checked elections:
        /// with 3 checked it selects "3". Switching it off clears the selection, so GetSql's count
        /// branch cannot reuse a stale value.
        /// </summary>
        public void OnCheckedChanged_RbValue(object sender, EventArgs eventargs)
        {
            if (ctlRbValue.Checked)
            {
                this.ctlCountin.Enabled = true;
                if (ctlCountin.Items.Count != 0)
                    ctlCountin.SelectedIndex = ctlCountin.Items.Count - 1;
            }
            else
            {
                this.ctlCountin.Enabled = false;
                ctlCountin.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Column clicks toggle the sort order, going to ascending from descending or none.
        /// </summary>
        void OnSortViewElections(object sender, System.Windows.Forms.ColumnClickEventArgs columnclickeventargs)
        {
            switch (ctlViewElections.Sorting)
            {
                case SortOrder.Ascending:
                    ctlViewElections.Sorting = SortOrder.Descending;
                    break;

                case SortOrder.Descending:
                case SortOrder.None:
                    ctlViewElections.Sorting = SortOrder.Ascending;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the count list from scratch on every check change. With three checked rows it
        /// holds "1", "2" and "3", and the label reads "of 3".
        /// </summary>
        public void OnViewChecked(object sender, EventArgs eventargs)
        {
            int int_count = 0;

            ctlCountin.Items.Clear();
            for (int ii = 0; ii < ctlViewElections.Items.Count; ii++)
            {
                ExtDesk_CheckBox chk = (ExtDesk_CheckBox)ctlViewElections.GetEmbeddedControl(0, ii);
                if (chk.Checked == false)
                    continue;

                int_count++;
                this.ctlCountin.Add(int_count.ToString(), int_count);
            }

            ctlofSelected.Text = "of " + int_count.ToString() ;
            
            SetParentTabPageIcons();
        }
        /// <summary>
        /// Controls are created here, not in the constructor, and laid out in three columns: the
        /// radio buttons, the count combo with its label, and the election list.
        /// </summary>
        public override void Prepare()
        {
            // This is assigned before Prepare_Elections because each row's vote combo reads this
            // table's rows.
            sqlvoterelectiontypes = this.context.global.sqlvoterelectiontype;

            ExtDesk_Layout layout = this.Prepare_Prolog("Vote History", ExtDesk_Icon.tick_24);

            layout.OpenColumn();
            // Each radio button is created with a caption and a width of 75.
            this.ctlRbAtLeastOne = layout.CreateRadioButton("At least one", 75, true);
            this.ctlRbAll = layout.CreateRadioButton("All", 75, true);
            this.ctlRbValue = layout.CreateRadioButton("In at least", 75, false);
            this.ctlRbAtLeastOne.Checked = true;
            layout.CloseColumn();

            layout.OpenColumn();
            // The second column is shifted down 55 units before the count combo is placed.
            layout.y += 55;
            this.ctlCountin = layout.CreateComboBox(null, 45, 45, false);
            // The count combo stays disabled until "In at least" is chosen; see
            // OnCheckedChanged_RbValue.
            this.ctlCountin.Enabled = false;
            this.ctlofSelected = layout.CreateLabel("of 0", 75, true);
            layout.CloseColumn();

           layout.OpenColumn();
           Prepare_Elections(layout);
           layout.CloseColumn();
		
		    // The election list is invalidated so it repaints after all rows and embedded controls
		    // have been added.
		    this.ctlViewElections.Invalidate();

            this.Prepare_Epilog();
            this.ctlRbValue.RegisterCheckedChanged(OnCheckedChanged_RbValue);

            // Anchoring the election list on all sides makes it resize with the panel.
            this.ctlViewElections.AnchorAllSides();


        }

        /// <summary>
        /// Adds the election name as column 1 and blank text for columns 0, 2 and 3, which the
        /// embedded controls cover. Image index 0 is the 1x21 spacer, which sets the row height to
        /// fit the 17x21 check box.
        /// </summary>
        public void Prepare_AddRow(string strElection)
        {

            ListViewItem item = new ListViewItem("");
            item.ImageIndex = 0;
            item.SubItems.Add(strElection);
            item.SubItems.Add("");
            item.SubItems.Add("");

            ctlViewElections.Items.Add(item);
            ctlViewElections.Refresh();
   
        }

        /// <summary>
        /// Throws ExtCore_Exception if sqlvoter or any object on the path to the election DataTable
        /// is null. For each election row, GetData(ii) loads row ii into the table's field objects
        /// before they are read. Rows are added to a new, empty list one per iteration, so list row
        /// ii matches the embedded-control row ii.
        /// </summary>
        public ExtDesk_Layout Prepare_Elections(ExtDesk_Layout layout)
        {
            ImageList imageList = new ImageList();
            imageList.Images.Add(ExtDesk_Icon.spacer);
            imageList.ImageSize = new Size(1, 21);

            this.ctlViewElections = new ExtDesk_ListView(this.context);
            this.ctlViewElections.Size = new Size(370, 125);
            this.ctlViewElections.SmallImageList = imageList;
            this.ctlViewElections.BeginUpdate(); int ii;


            try
            {
                this.ctlViewElections.HideSelection = false;
                this.ctlViewElections.AllowColumnReorder = true;
                this.ctlViewElections.MultiSelect = false;
                this.ctlViewElections.Name = "listView1";
                this.ctlViewElections.TabIndex = 0;
                this.ctlViewElections.View = View.Details;
                this.ctlViewElections.Scrollable = true;
                this.ctlViewElections.RegisterColumnClick(OnSortViewElections);

                this.ctlViewElections.CheckBoxes = false;
                this.ctlViewElections.GridLines = true;

                //5 Columns

                this.ctlViewElections.AddHeader("Include", 45);
                this.ctlViewElections.AddHeader("Election", 120);
                this.ctlViewElections.AddHeader("Vote", 85);
                this.ctlViewElections.AddHeader("Partisan", 85);
                // Width 0 hides the ID column, but GetSql still reads the election id from its
                // embedded box.
                this.ctlViewElections.AddHeader("ID", 0);

                if (this.sqlvoter == null)
                    throw new ExtCore_Exception(null);

                if (this.sqlvoter.sqldatabase == null)
                    throw new ExtCore_Exception(null);

                if (this.sqlvoter.sqldatabase.sqlvoterelection == null)
                    throw new ExtCore_Exception(null);

                if (this.sqlvoter.sqldatabase.sqlvoterelection.dtable == null)
                    throw new ExtCore_Exception(null);

                for (ii = 0; ii < this.sqlvoter.sqldatabase.sqlvoterelection.dtable.Rows.Count; ii++)
                {
                    this.sqlvoter.sqldatabase.sqlvoterelection.GetData(ii);

                    ExtDesk_DecimalBox num = new ExtDesk_DecimalBox(this.context);
                    num.Data = this.sqlvoter.sqldatabase.sqlvoterelection.VoterElectionId.Data;
                    num.Enabled = false;

                    ExtDesk_CheckBox chk = new ExtDesk_CheckBox(this.context);
                    chk.Size = new Size(17, 21);
                    // Every check change rebuilds the count list through OnViewChecked.
                    chk.RegisterCheckedChanged(OnViewChecked);
                    
                    ExtDesk_ComboBox cboPartisan = new ExtDesk_ComboBox(this.context);
                    cboPartisan.Add("Voted", -1);
                    cboPartisan.Add("Did Not Vote", -2);
                    cboPartisan.Add("Unknown", 0);

                    for (int jj = 0; jj < this.sqlvoterelectiontypes.dtable.Rows.Count; jj++)
                    {
                        this.sqlvoterelectiontypes.GetData(jj);

                        string strName = this.sqlvoterelectiontypes.Description.Text.Trim();
                        cboPartisan.Add(strName, this.sqlvoterelectiontypes.VotedTypeId.Data);
                    }

                    // Each row starts on "Voted" (-1), the same choice Clear sets through index 0.
                    cboPartisan.SelectedIndex = cboPartisan.FindIndex_Id(-1);
                    cboPartisan.DropDownStyle = ComboBoxStyle.DropDownList;
                    cboPartisan.DropDownWidth = 175;

                    ExtDesk_ComboBox cboParty = new ExtDesk_ComboBox(this.context);

                    // Partisan elections get "All" plus every party type; others get only "Not
                    // Partisan". Both default to id 0, so no party filter is applied.
                    if (this.sqlvoter.sqldatabase.sqlvoterelection.Partisan.Data)
                    {
                        cboParty.DropDownWidth = 250;
                        cboParty = Prepare_Partisan(cboParty);
                    }
                    else
                        cboParty.Add("Not Partisan", 0);

                    cboParty.SelectedIndex = cboParty.FindIndex_Id(0);
                    cboParty.DropDownStyle = ComboBoxStyle.DropDownList;

                    Prepare_AddRow(this.sqlvoter.sqldatabase.sqlvoterelection.ElectionName.Text);

                    this.ctlViewElections.AddEmbeddedControl(chk, 0, ii);
                    this.ctlViewElections.AddEmbeddedControl(cboPartisan, 2, ii);
                    this.ctlViewElections.AddEmbeddedControl(cboParty, 3, ii);
                    this.ctlViewElections.AddEmbeddedControl(num, 4, ii);
                }


            }
            finally
            {
                this.ctlViewElections.EndUpdate();
            }

            layout.PlaceControl(this.ctlViewElections);
            return layout;
        }

        /// <summary>
        /// Adds "All" (0) and then one item per party type row, and returns the same combo it was
        /// given. It is called once per partisan election, reloading party types each time through
        /// GetPartyTypes.
        /// </summary>
        public ExtDesk_ComboBox Prepare_Partisan(ExtDesk_ComboBox combobox)
        {
            this.context.global.GetPartyTypes();

            combobox.Add("All", 0);

            for (int ii = 0; ii < this.context.global.sqlpartytype.dtable.Rows.Count; ii++)
            {
                this.context.global.sqlpartytype.GetData(ii);
                string strName = this.context.global.sqlpartytype.PartyType.Text.Trim();

                combobox.Add(strName, this.context.global.sqlpartytype.PartyTypeId.Data);
            }

            return combobox;
        }
    }
}
