using ExtDeskNet;
namespace TrlDeskNet
{
    public class TrlDesk_Compact_FindVoter : TrlDesk_Panel_Form
    {
        //- Control Variables
        private ExtDeskNet.ExtDesk_Button                         ctlOK;
        private ExtDeskNet.ExtDesk_DataGridUnit                   ctlVoters;

        public ExtDeskNet.ExtDesk_TextBox                         ctlFirstName;
        public ExtDeskNet.ExtDesk_TextBox                         ctlLastName;
        public ExtDeskNet.ExtDesk_TextBox                         ctlMiddleName;
        public ExtDeskNet.ExtDesk_TextBox                         ctlSuperSearch;

        //- Internal Variables
        public string                     StrFirstName;
        public string                     StrLastName;

        //- External Variables (Properties)
        public int    VoterID                                 { get; set; }
        public bool   IsCreatingHouseholdMember = false;
        public int    SubjectVoterId = 0;

        public TrlCore.TrlCore_SqlTable_Household sqlhousehold;
        public TrlCore.TrlCore_SqlTable_Voter sqlvoter;

        //-----------------------------------------
        //- CREATE OBJECT
        //-----------------------------------------
        public TrlDesk_Compact_FindVoter(TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            sqlvoter = new TrlCore.TrlCore_SqlTable_Voter(context);
            WindowId = 51682;
            WindowPreferenceVersion = 2;
            ShowToolStrip = true;
        }

        //-----------------------------------------
        //- PREPARE TABLE LIST
        //-----------------------------------------
        public void LoadList()
        {
            //- Build Datagrid

            string  strWhere = "";
            bool    bRelation = false;

            this.sqlvoter.SqlClear();

            ExtCore.ExtCore_SqlTable.SetWhere(context, this.sqlvoter.LastName,      this.ctlLastName.Text, ref strWhere, ref bRelation);
            ExtCore.ExtCore_SqlTable.SetWhere(context, this.sqlvoter.FirstName,     this.ctlFirstName.Text, ref strWhere, ref bRelation);
            ExtCore.ExtCore_SqlTable.SetWhere(context, this.sqlvoter.MiddleName,    this.ctlMiddleName.Text, ref strWhere, ref bRelation);

            if (this.SubjectVoterId != 0)
                strWhere = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, this.sqlvoter.ContactId, "<>", this.SubjectVoterId);

            if (this.ctlSuperSearch.Text != "")
            {
                string strSuperSearch = "";
                strSuperSearch = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context, strSuperSearch, this.sqlvoter.LastName.SqlColName, " LIKE ", "%" + this.ctlSuperSearch.Text + "%");
                strSuperSearch = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context, strSuperSearch, this.sqlvoter.FirstName.SqlColName, " LIKE ", "%" + this.ctlSuperSearch.Text + "%");
                strSuperSearch = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context, strSuperSearch, this.sqlvoter.MiddleName.SqlColName, " LIKE ", "%" + this.ctlSuperSearch.Text + "%");
                strSuperSearch = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context, strSuperSearch, this.sqlvoter.PriorLastName.SqlColName, " LIKE ", "%" + this.ctlSuperSearch.Text + "%");
                strSuperSearch = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context, strSuperSearch, this.sqlvoter.NickName.SqlColName, " LIKE ", "%" + this.ctlSuperSearch.Text + "%");
                strSuperSearch = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context, strSuperSearch, this.sqlvoter.Employer.SqlColName, " LIKE ", "%" + this.ctlSuperSearch.Text + "%");

                strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, strSuperSearch);
            }

            strWhere = ExtCore.ExtCore_SqlTable.StringFromNullAnd(context, strWhere, this.sqlvoter.DeleteDate);

            this.sqlvoter.strWhere = strWhere;
            this.sqlvoter.ShowProgressBarDuringLoad = true;
            this.sqlvoter.intLoadMaxRows = context.global.LoadMaxRows;
            this.sqlvoter.intLoadVerifyThreshold = context.global.LoadVerifyThreshold;
            this.sqlvoter.SqlLoad(null);

            this.ctlVoters.CaptionText = context.global.VoterTitle + " List (" + sqlvoter.dtable.Rows.Count.ToString() + " records found)";
        }

        //-----------------------------------------
        //- PROCESS EVENTS
        //-----------------------------------------
        public void OnClickNew(object sender, System.EventArgs eventargs)
        {
            TrlDesk_Compact_CreateVoter deskform = new TrlDesk_Compact_CreateVoter(context, this);

            deskform.IsCreatingHouseholdMember = IsCreatingHouseholdMember;
            if (sqlhousehold != null)
                deskform.sqlhousehold = sqlhousehold;

            deskform.Prepare();
            deskform.ctlLastName.AssignIfDifferent(ExtCore.ExtCore_Util.SetFirstLetterToUpper(context, this.ctlLastName.Text));
            deskform.ctlFirstName.AssignIfDifferent(ExtCore.ExtCore_Util.SetFirstLetterToUpper(context, this.ctlFirstName.Text));
            deskform.ctlMiddleName.AssignIfDifferent(ExtCore.ExtCore_Util.SetFirstLetterToUpper(context, this.ctlMiddleName.Text));

            System.Windows.Forms.DialogResult res = deskform.LaunchAsModalDialog();
            try
            {
                if (res != System.Windows.Forms.DialogResult.OK)
                {
                    this.ReturnToParentForm(System.Windows.Forms.DialogResult.Cancel);
                    return;
                }

                this.sqlvoter.SqlInitialize();
                this.sqlvoter.CopySelected(deskform.sqlvoter, true, false);

                this.sqlvoter.sqladdressHome.CopySelected(deskform.sqladdress, true, false);
                this.sqlvoter.sqladdressMailing.CopySelected(deskform.sqladdress, true, false);
            }
            finally { deskform.FreeResources(); }

            this.VoterID = this.sqlvoter.ContactId.Data;
            this.ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
        }

        public void OnClickOK(object sender, System.EventArgs eventargs)
        {
            //- Select the Current Voter
            if (this.ctlVoters.CurrentRowIndex == -1)
            {
                System.Windows.Forms.MessageBox.Show("Please search and select a valid name.");
                return;
            }

            this.VoterID = (int)ctlVoters.GetCellValue(1, this.ctlVoters.CurrentRowIndex);
            this.sqlvoter.SqlRead(null, this.VoterID);
            this.ReturnToParentForm(System.Windows.Forms.DialogResult.OK);

            return;
        }

        public void OnClickSearch(object sender, System.EventArgs eventargs)
        {
            if (this.ctlLastName.Text == "" &&
                this.ctlFirstName.Text == "" &&
                this.ctlMiddleName.Text == "" &&
                this.ctlSuperSearch.Text == "")
                ExtDeskNet.ExtDesk_MessageBox.DisplayInputRequest("Please enter search criteria.");
            else
            {
                LoadList();
                ctlVoters.datagridview.Focus();
            }
        }

        public void OnClickSelect(ExtDeskNet.ExtDesk_DataGridViewButtonCell datagridviewbuttoncell)
        {
            this.VoterID = (int)ctlVoters.GetCellValue(1, this.ctlVoters.CurrentRowIndex);
            this.sqlvoter.SqlRead(null, this.VoterID);
            this.ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
        }

        //-----------------------------------------
        //- PREPARE WINDOW CONTROLS
        //-----------------------------------------
        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            //- Setup Table
            PrepareTable();

            //- Form
            this.Text = "Find " + context.global.VoterTitle;
            this.SupportsResizing = true;

            //--------------------
            //- Name Group Panel
            //--------------------

            layout.OpenSection();

            ExtDeskNet.ExtDesk_GroupPanel groupaddress = layout.OpenGroupPanel("Search Criteria", ExtDeskNet.ExtDesk_Icon.group_user24, 600, 100);

            layout.OpenColumn();

            this.ctlLastName = layout.CreateTextBox("Last Name", 120, 256);
            this.ctlFirstName = layout.CreateTextBox("First/Org Name", 120, 256);
            this.ctlMiddleName = layout.CreateTextBox("Middle Name", 120, 256);

            layout.CloseColumn();
            layout.OpenColumn();

            ExtDeskNet.ExtDesk_Label ctlIntrinsicLabel = layout.CreateLabel("Search all name parts (anywhere in field - including employer)", 120, 40);
            layout.NewLine();

            this.ctlSuperSearch = layout.CreateTextBox(null, 120, 256);
            this.ctlSuperSearch.ctlLabel = ctlIntrinsicLabel;
            ctlIntrinsicLabel.AssociatedControl = ctlSuperSearch;

            ctlIntrinsicLabel.RegisterClick(ctlIntrinsicLabel.OnClickInternal);

            layout.CloseColumn();
            layout.CloseGroupPanel();

            groupaddress.HeaderOnly = true;
            groupaddress.AnchorAllButBottom();

            layout.CloseSection();

            //---------------------
            //- Voters
            //---------------------

            layout.OpenSection();

            this.ctlVoters = layout.CreateDataGridUnit(200, 180);
            this.ctlVoters.AllowExport = this.context.global.AllowExport;
            this.ctlVoters.PrepareBase();
            this.ctlVoters.SetDataSource(sqlvoter);
            this.ctlVoters.CaptionText = context.global.VoterTitle + " List";

            this.ctlVoters.datagridview.StandardTab = true;
            this.ctlVoters.AllowExport = this.context.global.AllowExport;
            this.ctlVoters.CreateButtonColumn("Select", 60, OnClickSelect);
            this.ctlVoters.CreateTextBoxColumn(sqlvoter.ContactId, "ID", 50);
            this.ctlVoters.CreateTextBoxColumn(sqlvoter.LastName, "Last Name", 80);
            this.ctlVoters.CreateTextBoxColumn(sqlvoter.FirstName, "First Name", 80);
            this.ctlVoters.CreateTextBoxColumn(sqlvoter.MiddleName, "MI", 25);
            this.ctlVoters.Freeze();
            this.ctlVoters.CreateTextBoxColumn(sqlvoter.sqladdressHome.Street, "Address", 120);
            this.ctlVoters.CreateTextBoxColumn(sqlvoter.sqladdressHome.Street2, "Address2", 1);
            this.ctlVoters.CreateTextBoxColumn(sqlvoter.sqladdressHome.City, "City", 80);
            this.ctlVoters.CreateTextBoxColumn(sqlvoter.sqladdressHome.State, context.globalLabel.General_State.Label, 35);
            this.ctlVoters.CreateTextBoxColumn_Date(sqlvoter.BirthDate, "Birth Date");
            this.ctlVoters.CreateTextBoxColumn(sqlvoter.Employer, "Employer", 120);

            layout.NewLine();
            layout.CloseSection();

            this.ctlVoters.Width = ctlVoters.GetCompletelyVisibleDisplayWidth() + 60;

            this.ctlVoters.AnchorAllSides();

            //---------
            //- Cancel
            //---------

            CreateControlButton_Cancel();

            //--------------
            //- OK Button
            //--------------

            this.ctlOK = CreateControlButton("OK", OnClickOK);

            this.ctlOK.TabIndex = this.ctlOK.TabIndex - 1;
            this.CancelButton.TabIndex = this.CancelButton.TabIndex + 1;

            //- Assign Internal Variable Contents
            if (this.StrFirstName != "" && this.StrFirstName != null)           this.ctlFirstName.Text = this.StrFirstName;
            if (this.StrLastName != "" && this.StrLastName != null)             this.ctlLastName.Text = this.StrLastName;

            //- Set Handlers for Datagrid
            this.ctlVoters.PrepareHandlers();

            //- Done
            return;
        }

        //-----------------------------------------
        //- PREPARE DATA
        //-----------------------------------------
        public void PrepareData()
        {
        }

        //-----------------------------------------
        //- PREPARE TABLE
        //-----------------------------------------
        public void PrepareTable()
        {
            this.sqlvoter.JoinOuter_HomeAddress();
            this.sqlvoter.JoinOuter_MailingAddress();

            this.sqlvoter.SelectColumn(this.sqlvoter.ContactId);
            this.sqlvoter.SelectColumn(this.sqlvoter.UserId);
            this.sqlvoter.SelectColumn(this.sqlvoter.LastName);
            this.sqlvoter.SelectColumn(this.sqlvoter.FirstName);
            this.sqlvoter.SelectColumn(this.sqlvoter.MiddleName);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.AddressId);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.Street);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.Street2);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.Street3);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.City);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.State);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.ZipCode);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.NationCode);
            this.sqlvoter.SelectColumn(this.sqlvoter.BirthDate);
            this.sqlvoter.SelectColumn(this.sqlvoter.Employer);
            this.sqlvoter.SelectColumn(this.sqlvoter.PhoneHome);
            this.sqlvoter.SelectColumn(this.sqlvoter.PhoneCell);
            this.sqlvoter.SelectColumn(this.sqlvoter.ContributorTypeId);
            this.sqlvoter.SelectColumn(this.sqlvoter.VoterNumber);
            this.sqlvoter.SelectColumn(this.sqlvoter.Occupation);  
            this.sqlvoter.SelectColumn(this.sqlvoter.PledgeOpenTotal);

            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressMailing.Street);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressMailing.Street2);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressMailing.Street3);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressMailing.City);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressMailing.State);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressMailing.ZipCode);
            this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressMailing.NationCode);
            this.sqlvoter.CreateDataTable();

            return;
        }

        //-----------------------------------------
        //- PREPARE TOOL STRIP
        //-----------------------------------------
        public override void PrepareToolStrip(ExtDeskNet.ExtDesk_ToolStrip toolstrip)
        {
            string strHint;

            strHint = "Display " + context.global.VoterTitlePlural.ToLower() + " matching search criteria.";
            this.AcceptButton = toolstrip.AddButton("Search", strHint, ExtDeskNet.ExtDesk_Icon.binoc16, OnClickSearch);

            toolstrip.AddSeparator();

            toolstrip.AddButton("New", "Create new " + context.global.VoterTitle.ToLower() + ".", ExtDeskNet.ExtDesk_Icon.field_insertb16, OnClickNew);
        }

        //-----------------------------------------
        //- VERIFY FORM PARAMETER SETTINGS
        //-----------------------------------------
        public override void VerifyParameters()
        {
            if (this.StrFirstName == null)
                this.StrFirstName = "";

            if (this.StrLastName == null)
                this.StrLastName = "";
        }
    }
}
