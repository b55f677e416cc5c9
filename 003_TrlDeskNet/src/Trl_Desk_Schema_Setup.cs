/*
 * Builds the search panels that turn on-screen filter controls into SQL WHERE fragments for client
 * sessions, employee names, contribution allocations, matches, notifications, refunds and
 * contribution control and gateway data. Each unit takes a shared context and a table object in
 * its constructor, and Prepare lays out its controls between Prepare_Prolog and Prepare_Epilog.
 * GetSql reads those controls, joins each non-empty condition with StringFromAnd, and in most
 * units passes the result through GetSql_Common and sets UsedInSQLWhere on the table when anything
 * remains. Prepare must run before GetSql or Prepare_After, since the controls they read are only
 * created there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;


using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;




namespace TrlDeskNet
{
    // P110.0602  added client session desk/sql classes

    public class TrlDesk_SearchUnit_ClientSession_General : TrlDesk_SearchUnit
    {
        /// <summary>
        /// The filter controls are created in Prepare and read in GetSql; until Prepare has run
        /// they are unset.
        /// </summary>
        public ExtDesk_CheckBox ctlClientOnly { get; set; }
        public ExtDesk_CheckBox ctlLoggedIn { get; set; }
        public ExtDesk_CheckBox ctlRDPOnly { get; set; }
        public ExtDesk_CheckBox ctlDirectOnly { get; set; }
        public ExtDesk_DateRangeSelector ctlDateRangeLoggedIn { get; set; }
        public ExtDesk_TextBox ctlDatabase { get; set; } //P120.0555 added

        public TrlDesk_CheckedListPanel_Application ctlApplication { get; set; }

        /// <summary>
        /// The client session table whose columns (LoginTime, LogoutTime, IPAddress, LicenseUserId,
        /// ClientLogonId, ApplicationId, DatabaseName) the criteria are built on; it is marked
        /// UsedInSQLWhere when GetSql yields any condition.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_ClientSession sqlclientsession { get; set; }
        /// <summary>
        /// Keeps the caller's table object, fixes this panel's type id and its 920 width, and
        /// clears DeferPrepare; no other unit here sets that flag.
        /// </summary>
        public TrlDesk_SearchUnit_ClientSession_General(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ClientSession sqlclientsessionParameter) : base(context)
        {
            this.sqlclientsession = new TrlCore_SqlTable_ClientSession(context);
            this.sqlclientsession = sqlclientsessionParameter;
            this.SearchPanelTypeId = 17558;
            this.SetWidth(920);

            this.DeferPrepare = false;
            return;
        } //TrlDesk_SearchUnit_ClientSession_General
        public override void Clear()
        {
            base.Clear();
        } //Clear
        /// <summary>
        /// The copy shares this unit's context and the same table object rather than a new one, so
        /// criteria from either copy flag the same table.
        /// </summary>
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit;

            searchunit = new TrlDesk_SearchUnit_ClientSession_General(this.context, sqlclientsession);
            return searchunit;
        }//CreateNewInstance

        /// <summary>
        /// Appends one condition per active control in a fixed order (database, login date range,
        /// logged-in, address filters, client-only, application), each joined with AND to what came
        /// before. For example, with only "Currently logged in" checked, the result is just the
        /// LogoutTime condition from StringFromNullAnd, then GetSql_Common.
        /// </summary>
        public override string GetSql()
        {
            string SqlText = "";
            string SqlText_Tmp = "";

            // Empty text from a control means no filter, so the empty check keeps AND from being
            // applied to an empty operand.
            SqlText_Tmp = this.ctlDatabase.GetSql(); //P120.0555 added 
            if (SqlText_Tmp != "")
            {
                SqlText = ExtCore_SqlTable.StringFromAnd(this.context, SqlText, SqlText_Tmp);
            }

            // The date range is tested against LoginTime, so it filters by when the session
            // started, not when it ended.
            SqlText_Tmp = this.ctlDateRangeLoggedIn.GetSql(this.sqlclientsession.LoginTime);
            if (SqlText_Tmp != "")
            {
                SqlText = ExtCore_SqlTable.StringFromAnd(this.context, SqlText, SqlText_Tmp);
            }

            // "Currently logged in" adds no login-time test; it depends only on the condition
            // built on LogoutTime.
            if (this.ctlLoggedIn.Checked==true)
            {
                SqlText = ExtCore_SqlTable.StringFromNullAnd(this.context, SqlText, this.sqlclientsession.LogoutTime);
            }

            // terminal servers - 192.168.33.1,192.168.39.1,192.168.133.2,	192.168.80.4
            if (this.ctlRDPOnly.Checked == true) 
            {
                // Keeps only sessions whose IPAddress is one of the fixed list, using an IN test
                // joined with AND.
                SqlText = ExtCore_SqlTable.StringFromInAnd(context,
                        SqlText,this.sqlclientsession.IPAddress,new List<string>() { "192.168.33.1","192.168.39.1","192.168.133.2","192.168.80.4" });

            }

            // show sessions for non-rdp connection
            if (this.ctlDirectOnly.Checked == true)
            {
                // Builds an IN test on IPAddress, wraps it in NOT and then ANDs it on; if both
                // address boxes are checked, both conditions apply together, so a session must be
                // in the first list and outside this one.
                SqlText_Tmp =  ExtCore_SqlTable.StringFromIn(context, this.sqlclientsession.IPAddress,
                             new List<string>() { "192.168.33.1", "192.168.39.1" });
                SqlText_Tmp = ExtCore_SqlTable.StringFromNot(context, SqlText_Tmp);
                SqlText = ExtCore_SqlTable.StringFromAnd(this.context, SqlText, SqlText_Tmp);
            }

            // show sessions for (non-nonclient) sessions - i.e. hide any tasks attached to userid null
            //                  or test sessions
            if (this.ctlClientOnly.Checked == true)
            {
                // Client-only adds the LicenseUserId condition and then five separate
                // ClientLogonId "<>" tests, one per fixed logon id, so a session must differ from
                // all five to match.
                SqlText = ExtCore_SqlTable.StringFromNullAnd(this.context, SqlText, this.sqlclientsession.LicenseUserId);
                SqlText = ExtCore_SqlTable.StringFromRelationAnd(this.context, SqlText, this.sqlclientsession.ClientLogonId, "<>", "staffone");
                SqlText = ExtCore_SqlTable.StringFromRelationAnd(this.context, SqlText, this.sqlclientsession.ClientLogonId, "<>", "stafftwo");
                SqlText = ExtCore_SqlTable.StringFromRelationAnd(this.context, SqlText, this.sqlclientsession.ClientLogonId, "<>", "staffthree");
                SqlText = ExtCore_SqlTable.StringFromRelationAnd(this.context, SqlText, this.sqlclientsession.ClientLogonId, "<>", "stafffour");
                SqlText = ExtCore_SqlTable.StringFromRelationAnd(this.context, SqlText, this.sqlclientsession.ClientLogonId, "<>", "stafffive");
            }

            // The application panel is given the column name as a string rather than the column
            // object, and returns empty text when nothing is selected.
            SqlText_Tmp = this.ctlApplication.GetSql(this.sqlclientsession.ApplicationId.SqlColName);
            if (SqlText_Tmp != "")
            {
                SqlText = ExtCore_SqlTable.StringFromAnd(this.context, SqlText, SqlText_Tmp);
            }

            // if any criteria specified 
            SqlText = this.GetSql_Common(SqlText);
            if (SqlText != "")
            {
                sqlclientsession.UsedInSQLWhere = true;
            }


            return SqlText;
        } // GetSql
		public override void Prepare()
        {
            ExtDesk_Layout MainPanel;

            // The layout builds four columns: database, login dates and logged-in; the three
            // connection and client checkboxes; the application list; and an empty fourth column.
            MainPanel = this.Prepare_Prolog("Client Session", ExtDesk_Icon.calendar24);

            MainPanel.OpenColumn();
            // The database text box is bound to the DatabaseName column when it is created, which
            // is how its GetSql knows which column to test.
            this.ctlDatabase = MainPanel.CreateTextBox("Database", 224, sqlclientsession.DatabaseName, true, 0, 0);// P120.0555 added
            this.ctlDateRangeLoggedIn = MainPanel.CreateDateRangeSelector("Date Logged In", DateTimeKind.Local);
            this.ctlLoggedIn = MainPanel.CreateCheckBox("Currently logged in", 200);

            MainPanel.CloseColumn();

            MainPanel.OpenColumn();

            this.ctlRDPOnly = MainPanel.CreateCheckBox("AppServer connection only", 200);
            this.ctlDirectOnly = MainPanel.CreateCheckBox("Non-AppServer connection only", 200);
            this.ctlClientOnly = MainPanel.CreateCheckBox("Client sessions only", 200);

            MainPanel.CloseColumn();

            MainPanel.OpenColumn();

            // The application panel is built and prepared here with a 130 height before being
            // placed, because Prepare_After later calls PrepareAfter on it and expects it to
            // exist.
            this.ctlApplication = new TrlDesk_CheckedListPanel_Application(this.context);
            this.ctlApplication.InitialHeight = 130;
            this.ctlApplication.Prepare();
            MainPanel.PlaceControl(this.ctlApplication);

            MainPanel.CloseColumn();

            MainPanel.OpenColumn();
            MainPanel.CloseColumn();


            this.Prepare_Epilog();
            return;

        } //Prepare
        /// <summary>
        /// Must follow Prepare, since ctlApplication is only created there.
        /// </summary>
        public override void Prepare_After()
        {
            this.ctlApplication.PrepareAfter();
        }//Prepare_After
    } //TrlDesk_SearchUnit_ClientSession_General


    /// <summary>
    /// Name search panel over the employee master table: four search text boxes, each bound to a
    /// column, with criteria gathered by a generic control scan instead of per-control code.
    /// </summary>
    public class TrlDesk_SearchUnit_Comp_Name : TrlDesk_SearchUnit
    {
        public ExtDesk_TextBox ctlEmpNumb;
        public ExtDesk_TextBox ctlFirstName;
        public ExtDesk_TextBox ctlLastName;
        public ExtDesk_TextBox ctlSSN;

        /// <summary>
        /// Shared with any copy made by CreateNewInstance; GetSql sets UsedInSQLWhere on it when
        /// the search yields criteria.
        /// </summary>
        TrlCore_SqlTable_CompEEMaster sqlcompeemaster;
		
		public TrlDesk_SearchUnit_Comp_Name(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_CompEEMaster sqlcompeename) : base(context)
        {
            this.sqlcompeemaster = sqlcompeename;
            this.SearchPanelTypeId = 17559;
            return;
        } //TrlDesk_SearchUnit_Comp_Name()
        public override void Clear()
        {
            base.Clear();
        } //Clear()
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit;

            searchunit = new TrlDesk_SearchUnit_Comp_Name(this.context, this.sqlcompeemaster);
            return searchunit;
        } //CreateNewInstance()
        public override string GetSql()
        {
            string SqlPanelCommand = "";

            // GetSql_ByControlScan is the only source of this panel's own criteria; the search
            // text boxes created in Prepare carry their column bindings, so there is no
            // per-control code here.
            SqlPanelCommand = GetSql_ByControlScan(); //P120.0648 added

            SqlPanelCommand = GetSql_Common(SqlPanelCommand);
            if (SqlPanelCommand != "")
            {
                sqlcompeemaster.UsedInSQLWhere = true;
            }


            return SqlPanelCommand;
        } //GetSql()
		//----------------------------------
		public override void Prepare()
        {
            // Each search text box is created with its column (SSN, EmpNumb, LastName, FirstName)
            // and a 100 width, all in one column.
            ExtDesk_Layout MainPanel;

            MainPanel = this.Prepare_Prolog("Name", ExtDesk_Icon.bank_outgoing24);

            MainPanel.OpenColumn();
            this.ctlSSN = MainPanel.CreateSearchTextBox("SSN ", 100,sqlcompeemaster.SSN);
            this.ctlEmpNumb = MainPanel.CreateSearchTextBox("Employee # ", 100,sqlcompeemaster.EmpNumb);
            this.ctlLastName = MainPanel.CreateSearchTextBox("Last Name ", 100,sqlcompeemaster.LastName);
            this.ctlFirstName = MainPanel.CreateSearchTextBox("First Name ", 100,sqlcompeemaster.FirstName);
            MainPanel.CloseColumn();


            this.Prepare_Epilog();
        } //Prepare()
    }


    /// <summary>
    /// Allocation search: an amount range turned into a BETWEEN clause on CL046749, and a fund
    /// selection tested against CL046748.
    /// </summary>
    public class TrlDesk_SearchUnit_ContributionAllocation_Generl : TrlDesk_SearchUnit
    {
        /// <summary>
        /// The fund and amount controls are read by GetSql; only fields are declared here, so they
        /// must be assigned before GetSql runs.
        /// </summary>
        public ExtDesk_CheckedListDropDown ctlFund;
        public ExtDesk_ComboBox ctlAmountFrom;
        public ExtDesk_ComboBox ctlAmountTo;

        private TrlCore.TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation;

        public TrlDesk_SearchUnit_ContributionAllocation_Generl(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation) : base(context)
        {
            this.sqlcontributionallocation = sqlcontributionallocation;
            this.SearchPanelTypeId = 17564;
            this.SetWidth(360);
            return;
        } //TrlDesk_SearchUnit_ContributionAllocation_Generl()
        public override void Clear()
        {
            base.Clear();
        } //Clear()
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit;

            searchunit = new TrlDesk_SearchUnit_ContributionAllocation_Generl(this.context, this.sqlcontributionallocation);
            return searchunit;
        } //CreateNewInstance()
        public override string GetSql()
        {
            string SqlPanelCommand = "";
            string SqlItemCommand;

            // When the range is left at its default ends ("minimum" to "maximum"), no amount
            // clause is added at all. Any other pair, even one with an empty end, produces a
            // BETWEEN clause.
            if ((this.ctlAmountFrom.Text == "minimum") & (this.ctlAmountTo.Text == "maximum"))
            {
                //non-essential case - ignore
            }
            else
            {
                string amountfrom;
                // The lower bound text maps to a SQL literal: "minimum" or empty gives
                // MinimumAmount, "0 (none)" gives 0, and anything else is parsed as an
                // invariant-culture decimal, falling back to MinimumAmount when parsing fails. For
                // example, "1,000" parses and is written back as "1000", while "abc" becomes
                // ".01".
                switch (this.ctlAmountFrom.Text)
                {
                    case "minimum":
                    case "":
                        amountfrom = TrlDesk_SearchUnit_ContributionAllocation_Generl.MinimumAmount;
                        break;
                    case "0 (none)":
                        amountfrom = "0";
                        break;
                    default:
                        decimal amountfromvalue;
                        // Only the re-formatted decimal or one of the fixed strings is ever put
                        // into the SQL text, never the raw control text.
                        amountfrom = decimal.TryParse(this.ctlAmountFrom.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out amountfromvalue)
                            ? amountfromvalue.ToString(CultureInfo.InvariantCulture) : TrlDesk_SearchUnit_ContributionAllocation_Generl.MinimumAmount;
                        break;
                }
                string amountto;
                // The upper bound uses the same mapping, except that "maximum", empty or
                // unparseable text gives MaximumAmount.
                switch (this.ctlAmountTo.Text)
                {
                    case "maximum":
                    case "":
                        amountto = TrlDesk_SearchUnit_ContributionAllocation_Generl.MaximumAmount;
                        break;
                    case "0 (none)":
                        amountto = "0";
                        break;
                    default:
                        decimal amounttovalue;
                        amountto = decimal.TryParse(this.ctlAmountTo.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out amounttovalue)
                            ? amounttovalue.ToString(CultureInfo.InvariantCulture) : TrlDesk_SearchUnit_ContributionAllocation_Generl.MaximumAmount;
                        break;
                }
                // From "25" to "maximum" gives "(CL046749 BETWEEN 25 AND 9999999999)". Choosing "0
                // (none)" for both ends gives BETWEEN 0 AND 0, which matches only zero amounts.
                SqlItemCommand = "(CL046749 BETWEEN " + amountfrom + " AND " + amountto + ")";
                SqlPanelCommand = ExtCore_SqlTable.StringFromAnd(context, SqlPanelCommand, SqlItemCommand);
            }

            // The fund condition is ANDed without an empty check, so StringFromAnd receives
            // whatever the drop-down returns when nothing is chosen.
            SqlItemCommand = ctlFund.GetSql("CL046748");
            SqlPanelCommand = ExtCore_SqlTable.StringFromAnd(context, SqlPanelCommand, SqlItemCommand);

            SqlPanelCommand = GetSql_Common(SqlPanelCommand);
            if (SqlPanelCommand != "")
            {
                sqlcontributionallocation.UsedInSQLWhere = true;
            }

            return SqlPanelCommand;
        } //GetSql()
        //----------------------------------
        public void LoadAmounts(ExtDesk_ComboBox combobox)
        {
            // Adds the eight preset amounts from 10 to 2000, each with display text equal to its
            // numeric id. GetSql reads the text, so the ids do not affect the SQL.
            combobox.Add("10", 10);
            combobox.Add("25", 25);
            combobox.Add("50", 50);
            combobox.Add("100", 100);
            combobox.Add("250", 250);
            combobox.Add("500", 500);
            combobox.Add("1000", 1000);
            combobox.Add("2000", 2000);
        } //LoadAmounts()

        /// <summary>
        /// Both limits are inserted into the SQL as literal text. Because the lower default is .01
        /// rather than 0, a range left at "minimum" leaves out zero amounts unless "0 (none)" is
        /// chosen.
        /// </summary>
        private static string MaximumAmount = "9999999999";
        private static string MinimumAmount = ".01";
        
        public override void Prepare_After()
        {
        } //Prepare_After()
    }


    /// <summary>
    /// Contribution match search: an expected-amount range on CL046755 plus an "Unpaid" test
    /// comparing CL046755 with CL046754.
    /// </summary>
    public class TrlDesk_SearchUnit_ContributionMatch_General : TrlDesk_SearchUnit
    {
        public ExtDesk_CheckBox ctlUnPaid;
        public ExtDesk_ComboBox ctlAmountExpectedFrom;
        public ExtDesk_ComboBox ctlAmountExpectedTo;

        private TrlCore.TrlCore_SqlTable_ContributionMatch sqlcontributionmatch;

        public TrlDesk_SearchUnit_ContributionMatch_General(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ContributionMatch sqlcontributionmatch) : base(context)
        {
            this.sqlcontributionmatch = sqlcontributionmatch;
            this.SearchPanelTypeId = 17565;
            this.SetWidth(377);
            return;
        } //TrlDesk_SearchUnit_ContributionMatch_General()
        public override void Clear()
        {
            base.Clear();
        } //Clear()
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit;

            searchunit = new TrlDesk_SearchUnit_ContributionMatch_General(this.context, this.sqlcontributionmatch);
            return searchunit;
        } //CreateNewInstance()
        public override string GetSql()
        {
            string SqlPanelCommand = "";
            string SqlItemCommand;

            // Skips the range clause only when both ends are still "minimum" and "maximum". Any
            // other combination goes through the same text-to-literal mapping as the allocation
            // panel.
            if (this.ctlAmountExpectedFrom.Text != "minimum" || this.ctlAmountExpectedTo.Text != "maximum")
            {
                string amountfrom;
                switch (this.ctlAmountExpectedFrom.Text)
                {
                    case "minimum":
                    case "":
                        amountfrom = TrlDesk_SearchUnit_ContributionMatch_General.MinimumAmount;
                        break;
                    case "0 (none)":
                        amountfrom = "0";
                        break;
                    default:
                        decimal amountfromvalue;
                        amountfrom = decimal.TryParse(this.ctlAmountExpectedFrom.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out amountfromvalue)
                            ? amountfromvalue.ToString(CultureInfo.InvariantCulture) : TrlDesk_SearchUnit_ContributionMatch_General.MinimumAmount;
                        break;
                }
                string amountto;
                switch (this.ctlAmountExpectedTo.Text)
                {
                    case "maximum":
                    case "":
                        amountto = TrlDesk_SearchUnit_ContributionMatch_General.MaximumAmount;
                        break;
                    case "0 (none)":
                        amountto = "0";
                        break;
                    default:
                        decimal amounttovalue;
                        amountto = decimal.TryParse(this.ctlAmountExpectedTo.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out amounttovalue)
                            ? amounttovalue.ToString(CultureInfo.InvariantCulture) : TrlDesk_SearchUnit_ContributionMatch_General.MaximumAmount;
                        break;
                }
                // From "minimum" to "100" gives "(CL046755 BETWEEN .01 AND 100)".
                SqlItemCommand = "(CL046755 BETWEEN " + amountfrom + " AND " + amountto + ")";
                SqlPanelCommand = ExtCore_SqlTable.StringFromAnd(this.context, SqlPanelCommand, SqlItemCommand);
            }
            // Keeps rows where CL046755 is greater than CL046754. Prepare checks this box by
            // default, so a fresh panel filters on it even when no amount is chosen.
            if (this.ctlUnPaid.Checked == true)
            {
                SqlItemCommand = "(CL046755 - CL046754 >0  )";
                SqlPanelCommand = ExtCore_SqlTable.StringFromAnd(context, SqlPanelCommand, SqlItemCommand);
            }

            SqlPanelCommand = GetSql_Common(SqlPanelCommand);
            if (SqlPanelCommand != "")
            {
                sqlcontributionmatch.UsedInSQLWhere = true;
            }


            return SqlPanelCommand;
        } //GetSql()
        //----------------------------------
        public void LoadAmounts(ExtDesk_ComboBox combobox)
        {
            combobox.Add("10", 10);
            combobox.Add("25", 25);
            combobox.Add("50", 50);
            combobox.Add("100", 100);
            combobox.Add("250", 250);
            combobox.Add("500", 500);
            combobox.Add("1000", 1000);
            combobox.Add("2000", 2000);
        } //LoadAmounts()
        public override void Prepare()
        {
            TrlCore_SqlDatabase sqldatabase;
            ExtDesk_Layout MainPanel;

            // sqldatabase is fetched from the table object here, but the rest of Prepare never
            // reads it.
            sqldatabase = this.sqlcontributionmatch.sqldatabase;

            MainPanel = this.Prepare_Prolog("General", ExtDesk_Icon.cash_24);

            MainPanel.OpenColumn();
            // The editable combo boxes let typed values reach GetSql's decimal parsing, which is
            // why the default branch there must handle any text.
            this.ctlAmountExpectedFrom = MainPanel.CreateComboBox("Amount Expected", 100, 10, false);
            this.ctlAmountExpectedFrom.AllowEdit();
            MainPanel.CreateLabel("to", 15);
            this.ctlAmountExpectedTo = MainPanel.CreateComboBox(null, 100, 10, true);
            this.ctlAmountExpectedTo.AllowEdit();
            this.ctlUnPaid = MainPanel.CreateCheckBox("Unpaid");
            this.ctlUnPaid.Checked = true;
            MainPanel.CloseColumn();

            // "0 (none)" and "minimum" both carry id 0. They are told apart only by their text,
            // which is what GetSql compares, and setting Text to "minimum" makes the default range
            // add no clause.
            this.ctlAmountExpectedFrom.Add("0 (none)", 0);
            this.ctlAmountExpectedFrom.Add("minimum", 0);
            this.LoadAmounts(this.ctlAmountExpectedFrom);
            this.ctlAmountExpectedFrom.Text = "minimum";
            // The upper list puts "0 (none)" first and "maximum" after the presets, and selects
            // "maximum", matching the default GetSql treats as no upper limit.
            this.ctlAmountExpectedTo.Add("0 (none)", 0);
            this.LoadAmounts(this.ctlAmountExpectedTo);
            this.ctlAmountExpectedTo.Add("maximum", 0);
            this.ctlAmountExpectedTo.Text = "maximum";

            this.Prepare_Epilog();


            return;

        } //Prepare()
        public override void Prepare_After()
        {
        }//Prepare_After()

        private static string MaximumAmount = "9999999999";
        private static string MinimumAmount = ".01";
    }


    /// <summary>
    /// Notification search over the table passed in: a sent-status combo box tested against
    /// CL046789 and a reason drop-down tested against CL046802.
    /// </summary>
    public class TrlDesk_SearchUnit_ContributionNotify_General : TrlDesk_SearchUnit
    {
        public ExtDesk_CheckedListDropDown ctlReason;
        public ExtDesk_ComboBox ctlNotificationSent;

        private TrlCore.TrlCore_SqlTable_SoftCredit sqlcontributionnotify;

        public TrlDesk_SearchUnit_ContributionNotify_General(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_SoftCredit sqlcontributionnotify) : base(context)
        {
            this.sqlcontributionnotify = sqlcontributionnotify;
            this.SearchPanelTypeId = 17566;
            this.SetWidth(320);
            return;
        }// TrlDesk_SearchUnit_ContributionNotify_General()
        public override void Clear()
        {
            base.Clear();
        } //Clear()
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit;

            searchunit = new TrlDesk_SearchUnit_ContributionNotify_General(this.context, this.sqlcontributionnotify);
            return searchunit;
        } //CreateNewInstance()
        public override string GetSql()
        {
            string SqlPanelCommand = "";
            string SqlItemCommand;

            // Index 0 of the sent-status box is treated as "any" and adds nothing. Any other entry
            // adds "CL046789 = id", using the id of the selected item.
            if (this.ctlNotificationSent.SelectedIndex != 0)
            {
                SqlItemCommand = ExtCore_SqlTable.StringFromRelation(context, "CL046789", "=",
                                 ctlNotificationSent.GetId());
                SqlPanelCommand = ExtCore_SqlTable.StringFromAnd(context, SqlPanelCommand, SqlItemCommand);
            }

            // As in the allocation panel, the reason condition is ANDed without first checking for
            // empty text.
            SqlItemCommand = ctlReason.GetSql("CL046802");
            SqlPanelCommand = ExtCore_SqlTable.StringFromAnd(context, SqlPanelCommand, SqlItemCommand);

            SqlPanelCommand = GetSql_Common(SqlPanelCommand);
            if (SqlPanelCommand != "")
            {
                sqlcontributionnotify.UsedInSQLWhere = true;
            }

            return SqlPanelCommand;
        } //GetSql()
        //----------------------------------

        public override void Prepare_After()
        {
        } //Prepare_After()
    }


    /// <summary>
    /// Refund search: a date range on the table's Date column and an amount range on CL010598,
    /// using the same text-to-literal mapping as the other amount panels.
    /// </summary>
    public class TrlDesk_SearchUnit_ContributionRefund_General : TrlDesk_SearchUnit
    {
        public ExtDesk_ComboBox ctlAmountFrom;
        public ExtDesk_ComboBox ctlAmountTo;
        public ExtDesk_DateRangeSelector ctlDateRange;

        private TrlCore.TrlCore_SqlTable_ContributionRefund sqlcontributionrefund;

        public TrlDesk_SearchUnit_ContributionRefund_General(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ContributionRefund sqlcontributionrefund) : base(context)
        {
            this.sqlcontributionrefund = sqlcontributionrefund;
            this.SearchPanelTypeId = 17567;
            this.SetWidth(360);
            return;
        } //TrlDesk_SearchUnit_ContributionRefund_General()
        public override void Clear()
        {
            base.Clear();
        } //Clear()
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit;

            searchunit = new TrlDesk_SearchUnit_ContributionRefund_General(this.context, this.sqlcontributionrefund);
            return searchunit;
        } //CreateNewInstance()
        public override string GetSql()
        {
            string SqlPanelCommand = "";
            string SqlItemCommand;

            // The date range is matched against the refund Date column and only joined in when it
            // produced text.
            SqlItemCommand = this.ctlDateRange.GetSql(this.sqlcontributionrefund.Date);
            if (SqlItemCommand != "")
            {
                SqlPanelCommand = ExtCore_SqlTable.StringFromAnd(this.context, SqlPanelCommand, SqlItemCommand);
            }

            // With both ends at their defaults, only the date range (if any) and GetSql_Common
            // shape the result. For example, from "0 (none)" to "500" adds "(CL010598 BETWEEN 0
            // AND 500)".
            if (this.ctlAmountFrom.Text != "minimum" || this.ctlAmountTo.Text != "maximum")
            {
                string amountfrom;
                switch (this.ctlAmountFrom.Text)
                {
                    case "minimum":
                    case "":
                        amountfrom = TrlDesk_SearchUnit_ContributionRefund_General.MinimumAmount;
                        break;
                    case "0 (none)":
                        amountfrom = "0";
                        break;
                    default:
                        decimal amountfromvalue;
                        amountfrom = decimal.TryParse(this.ctlAmountFrom.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out amountfromvalue)
                            ? amountfromvalue.ToString(CultureInfo.InvariantCulture) : TrlDesk_SearchUnit_ContributionRefund_General.MinimumAmount;
                        break;
                }
                string amountto;
                switch (this.ctlAmountTo.Text)
                {
                    case "maximum":
                    case "":
                        amountto = TrlDesk_SearchUnit_ContributionRefund_General.MaximumAmount;
                        break;
                    case "0 (none)":
                        amountto = "0";
                        break;
                    default:
                        decimal amounttovalue;
                        amountto = decimal.TryParse(this.ctlAmountTo.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out amounttovalue)
                            ? amounttovalue.ToString(CultureInfo.InvariantCulture) : TrlDesk_SearchUnit_ContributionRefund_General.MaximumAmount;
                        break;
                }
                SqlItemCommand = "(CL010598 BETWEEN " + amountfrom + " AND " + amountto + ")";
                SqlPanelCommand = ExtCore_SqlTable.StringFromAnd(this.context, SqlPanelCommand, SqlItemCommand);
            }

            SqlPanelCommand = GetSql_Common(SqlPanelCommand);
            if (SqlPanelCommand != "")
            {
                sqlcontributionrefund.UsedInSQLWhere = true;
            }

            return SqlPanelCommand;
        } //GetSql()
        //----------------------------------
        public void LoadAmounts(ExtDesk_ComboBox combobox)
        {
            combobox.Add("10", 10);
            combobox.Add("25", 25);
            combobox.Add("50", 50);
            combobox.Add("100", 100);
            combobox.Add("250", 250);
            combobox.Add("500", 500);
            combobox.Add("1000", 1000);
            combobox.Add("2000", 2000);
        } //LoadAmounts()
        public override void Prepare()
        {
            TrlCore_SqlDatabase sqldatabase;
            ExtDesk_Layout MainPanel;

            sqldatabase = this.sqlcontributionrefund.sqldatabase;

            MainPanel = this.Prepare_Prolog("General", ExtDesk_Icon.cash_24);

            // OpenColumn gets an explicit 83 here, unlike the client session and gateway panels,
            // which call it without a value.
            MainPanel.OpenColumn(83);

            // PrepareForLargeDates is set up on the refund date range just as on the control and
            // gateway date ranges.
            this.ctlDateRange = MainPanel.CreateDateRangeSelector("Date Range", DateTimeKind.Local);
            this.ctlDateRange.PrepareForLargeDates();

            this.ctlAmountFrom = MainPanel.CreateComboBox("Amount Range", 100, 10,false);
            this.ctlAmountFrom.AllowEdit();
            MainPanel.CreateLabel("to", 15);
            this.ctlAmountTo = MainPanel.CreateComboBox(null, 100, 10,true);
            this.ctlAmountTo.AllowEdit();

            MainPanel.CloseColumn();

            // The lower list holds "0 (none)", "minimum" and the presets, and the upper list holds
            // "0 (none)", the presets and "maximum". Their default texts make GetSql skip the
            // amount clause until the user changes one end.
            this.ctlAmountFrom.Add("0 (none)", 0);
            this.ctlAmountFrom.Add("minimum", 0);
            this.LoadAmounts(this.ctlAmountFrom);
            this.ctlAmountFrom.Text = "minimum";
            this.ctlAmountTo.Add("0 (none)", 0);
            this.LoadAmounts(this.ctlAmountTo);
            this.ctlAmountTo.Add("maximum", 0);
            this.ctlAmountTo.Text = "maximum";
            this.Prepare_Epilog();
            return;

        } //Prepare()
        public override void Prepare_After()
        {
        }//Prepare_After()

        private static string MaximumAmount = "9999999999";
        private static string MinimumAmount = ".01";
    }


    /// <summary>
    /// Control search: a single creation-date range over the contribution table.
    /// </summary>
    public class TrlDesk_SearchUnit_Contribution_Control : TrlDesk_SearchUnit
    {
        public ExtDesk_DateRangeSelector ctlDateCreated;

        private TrlCore.TrlCore_SqlTable_Contribution sqlcontribution;

        public TrlDesk_SearchUnit_Contribution_Control(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Contribution sqlcontribution) : base(context)
        {
            this.sqlcontribution = sqlcontribution;
            this.SearchPanelTypeId = 18612;
            this.SetWidth(300);
            return;
        } //TrlDesk_SearchUnit_Contribution_Control()
        public override void Clear()
        {
            base.Clear();
        } //Clear()
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit;

            searchunit = new TrlDesk_SearchUnit_Contribution_Control(this.context, this.sqlcontribution);
            return searchunit;
        } //CreateNewInstance()
        public override string GetSql()
        {
            string SqlPanelCommand = "";
            string SqlItemCommand;

            // The range is checked against DateCreatedUTC, and Prepare creates the selector with
            // DateTimeKind.Utc so the chosen dates are treated in the same time basis as that
            // column.
            SqlItemCommand = this.ctlDateCreated.GetSql(this.sqlcontribution.DateCreatedUTC);
            if (SqlItemCommand != "")
            {
                SqlPanelCommand = ExtCore_SqlTable.StringFromAnd(context, SqlPanelCommand, SqlItemCommand);
            }

            SqlPanelCommand = GetSql_Common(SqlPanelCommand);
            if (SqlPanelCommand != "")
            {
                sqlcontribution.UsedInSQLWhere = true;
            }

            return SqlPanelCommand;
        } //GetSql()
        public override void Prepare()
        {
            TrlCore_SqlDatabase sqldatabase;
            ExtDesk_Layout MainPanel;

            sqldatabase = this.sqlcontribution.sqldatabase;

            MainPanel = this.Prepare_Prolog("Control", ExtDesk_Icon.cash_24);

            MainPanel.OpenColumn(100);
            // Uses DateTimeKind.Utc, unlike the Local selectors in the other panels, to match the
            // UTC creation column.
            this.ctlDateCreated = MainPanel.CreateDateRangeSelector("Date Created", DateTimeKind.Utc);
            this.ctlDateCreated.PrepareForLargeDates();
            MainPanel.CloseColumn();

            this.Prepare_Epilog();
            return;

        } //Prepare()

        public override void Prepare_After()
        {
        } //Prepare_After()
    }



    /// <summary>
    /// Gateway search: four reference text boxes and a settlement date range over the contribution
    /// table.
    /// </summary>
    public class TrlDesk_SearchUnit_Contribution_Gateway : TrlDesk_SearchUnit
    {
        public ExtDesk_TextBox ctlGatewayCustRef;
        public ExtDesk_TextBox ctlGatewaySubscriptionIDString;
        public ExtDesk_TextBox ctlGatewayTransactionIntegerRef;
        public ExtDesk_TextBox ctlGatewayTransactionStringRef;

        public ExtDesk_DateRangeSelector ctlDateRange; //P110.0618b - added settle date range selector
        TrlCore.TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlDesk_SearchUnit_Contribution_Gateway(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Contribution sqlcontribution) : base(context)
        {
            this.sqlcontribution = sqlcontribution;
            this.SearchPanelTypeId = 17560;
            this.SetWidth(258);
            return;
        } //TrlDesk_SearchUnit_Contribution_Gateway
        public override void Clear()
        {
            base.Clear();
        } //Clear
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit;

            searchunit = new TrlDesk_SearchUnit_Contribution_Gateway(this.context, this.sqlcontribution);
            return searchunit;
        } //CreateNewInstance
        /// <summary>
        /// Each non-empty reference box adds its condition through SetWhere, which updates SqlText
        /// and the SqlWhereIsEmpty flag by reference. The settlement date range is then ANDed on
        /// using the literal column name CL048116. The result is returned directly, with no
        /// GetSql_Common step and no UsedInSQLWhere flag.
        /// </summary>
        public override string GetSql()
        {
            string SqlText;
            string SqlWhereAppended;
            bool SqlWhereIsEmpty;

            SqlText = "";
            SqlWhereIsEmpty = false;
            SqlWhereAppended = "";

            // The empty-text checks mean a blank box adds nothing. Each box is bound to its column
            // only here in GetSql, since Prepare creates them as plain text boxes.
            if (ctlGatewayCustRef.Text != "")
                ExtCore_SqlTable.SetWhere(context,ctlGatewayCustRef.GetSql(sqlcontribution.GatewayCustomerRefInteger),ref SqlText,ref SqlWhereIsEmpty);
            if (ctlGatewaySubscriptionIDString.Text!="")
                ExtCore_SqlTable.SetWhere(context,ctlGatewaySubscriptionIDString.GetSql(sqlcontribution.GatewaySubscriptionIDString),ref SqlText,ref SqlWhereIsEmpty);
            if (ctlGatewayTransactionIntegerRef.Text !="")
                ExtCore_SqlTable.SetWhere(context,ctlGatewayTransactionIntegerRef.GetSql(sqlcontribution.GatewayTransactionRefIntegerRETIRED),ref SqlText,ref SqlWhereIsEmpty);
            if (ctlGatewayTransactionStringRef.Text!="")
                ExtCore_SqlTable.SetWhere(context,ctlGatewayTransactionStringRef.GetSql(sqlcontribution.GatewayTransactionRefString),ref SqlText,ref SqlWhereIsEmpty);

            //
            //  Gateway Date range
            //
            SqlWhereAppended = ctlDateRange.GetSql("CL048116");
            if (SqlWhereAppended!="") SqlText = ExtCore_SqlTable.StringFromAnd(this.context,SqlText,SqlWhereAppended);

            return SqlText;
        } //GetSql

        //-----------------------
        public override void Prepare()
        {
            // Creates the settlement date range first, then four 150-wide text boxes with a limit
            // of 256, all in one column.
            ExtDesk_Layout MainPanel;

            MainPanel = this.Prepare_Prolog("Payment Gateway", ExtDesk_Icon.cash_24);

            MainPanel.OpenColumn();
            ctlDateRange = MainPanel.CreateDateRangeSelector("Settlement Date", DateTimeKind.Local);
            ctlDateRange.PrepareForLargeDates();
            this.ctlGatewayCustRef = MainPanel.CreateTextBox("Customer Ref ID", 150, 256);
            this.ctlGatewayTransactionIntegerRef = MainPanel.CreateTextBox("Transact ID", 150, 256);
            this.ctlGatewayTransactionStringRef = MainPanel.CreateTextBox("Transact ID Text", 150, 256);
            this.ctlGatewaySubscriptionIDString = MainPanel.CreateTextBox("Subscription ID", 150, 256);
            MainPanel.CloseColumn();

            this.Prepare_Epilog();

        } //Prepare()
		/// <summary>
		/// Overridden to do nothing, so a refresh leaves this panel's controls as they are.
		/// </summary>
		public override void Refresh()
        {

            return;

        } //Refresh

        
    }//TrlDesk_SearchUnit_Contribution_Gateway

}
