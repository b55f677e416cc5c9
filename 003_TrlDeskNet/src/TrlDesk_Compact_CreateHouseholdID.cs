/*
 * Assigns household identifiers to voter records by grouping voters who share the fields the user
 * ticks: street, second street line, city, last name and home phone. ActionProcess requires at
 * least two ticked fields, then takes one of two paths depending on the Update ALL box. The
 * all-records path loads every voter sorted by address and walks the rows in order, starting a new
 * household whenever a ticked field differs from the group's first row. The blank-only path loads
 * voters with an empty household ID and, for each one, queries other voters matching the ticked
 * fields to reuse their ID or start a new one. Both paths write inside one audit transaction, stop
 * early if the progress form is cancelled, and set a registry boolean when they finish.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// Dialog panel that gathers the grouping criteria and runs the household assignment on the
    /// database.
    /// </summary>
    public class TrlDesk_Compact_CreateHouseholdID : TrlDesk_Panel_Process
    {
        /// <summary>
        /// One checkbox per grouping field; each ticked box adds that field to the comparison in
        /// both processing paths.
        /// </summary>
        ExtDesk_CheckBox ctlAddress1;
        ExtDesk_CheckBox ctlAddress2;
        ExtDesk_CheckBox ctlCity;
		ExtDesk_CheckBox ctlLastName;
        ExtDesk_CheckBox ctlPhone;
        /// <summary>
        /// Chooses between ActionProcess_All when ticked and ActionProcess_Blank when not.
        /// </summary>
        public ExtDesk_CheckBox ctlUpdateAll;
        ExtDesk_RichTextBox ctlRichTextBox;

        /// <summary>
        /// Must be set before the panel runs, since VerifyParameters aborts when it is null.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter_list;

        public TrlDesk_Compact_CreateHouseholdID(TrlCore_Context context,
                                        Control controlOwner)
            : base(context, controlOwner)
        {
            this.WindowId = 51596;
            this.WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Validates the criteria count and dispatches to one of the two processing paths. For
        /// example, with only City ticked the counter is 1, so the user is told to pick more and
        /// Abort is returned before any database work. Otherwise OK is returned, including when the
        /// blank-only path returns early after its warning.
        /// </summary>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            int counter = 0;
            if (ctlAddress1.Checked == true) counter++;
            if (ctlAddress2.Checked == true) counter++;
            if (ctlCity.Checked == true) counter++;
            if (ctlLastName.Checked == true) counter++;
            if (ctlPhone.Checked == true) counter++;
            if (counter < 2)
            {
                MessageBox.Show("You must choose at least 2 values for household combine");
                return DialogResult.Abort;
            }                
            if (ctlUpdateAll.Checked == true)
                ActionProcess_All();
            else
                ActionProcess_Blank();           
            return DialogResult.OK;            
        }

        /// <summary>
        /// Rebuilds household IDs for every voter by scanning rows sorted by city, street, second
        /// street line, birth date and phone, so voters at the same address sit next to each other.
        /// The first row of each group gets a fresh ID and the head-of-household flag; later rows
        /// that match it on every ticked field take the same ID with the flag cleared.
        /// </summary>
        public void ActionProcess_All()
        {
			
            TrlCore_SqlTable_Voter sqlvoter_select = new TrlCore_SqlTable_Voter(context);
            ExtCore_SqlConn sqlconn_selectVoter = null;

            //
            // Read in all records, sorted by address
            //
            string hid;
            string baseHid;
            string tempstreet;
            string tempstreet2;
            string tempcity;
            string tempname;
            string tempphone;
            // The first progress window covers only the query setup and load; a second window,
            // sized to the row count, covers the update loop.
            this.ProgressOpen(5);
            try
            {
				sqlvoter_select.JoinOuter_HomeAddress_IfNormalized();
                sqlvoter_select.SelectColumn(sqlvoter_select.FirstName);
                sqlvoter_select.SelectColumn(sqlvoter_select.MiddleName);
                sqlvoter_select.SelectColumn(sqlvoter_select.LastName);
                this.ProgressMessage("Selecting columns");
                this.ProgressStep();
				
				

                sqlvoter_select.SelectColumn(sqlvoter_select.sqladdressHome.Street);
                sqlvoter_select.SelectColumn(sqlvoter_select.sqladdressHome.Street2);
                sqlvoter_select.SelectColumn(sqlvoter_select.sqladdressHome.City);
                sqlvoter_select.SelectColumn(sqlvoter_select.PhoneHome);				
                sqlvoter_select.SelectColumn(sqlvoter_select.Legacy_Household_HouseholdRecord);
                sqlvoter_select.SelectColumn(sqlvoter_select.Legacy_Household_HeadOfHousehold);
                sqlvoter_select.SelectColumn(sqlvoter_select.BirthDate);
                sqlvoter_select.SelectColumn(sqlvoter_select.ContactId);
                this.ProgressMessage("Creating String Where");
                this.ProgressStep();
                // Birth date comes after the address columns, so within one city, street and
                // second line the rows are ordered by birth date, and whichever row comes first is
                // the one flagged as head.
                sqlvoter_select.strOrder = sqlvoter_select.sqladdressHome.City.SqlColName + ","
                    + sqlvoter_select.sqladdressHome.Street.SqlColName + ","
                    + sqlvoter_select.sqladdressHome.Street2.SqlColName + ","
                    + sqlvoter_select.BirthDate.SqlColName + ","
                    + sqlvoter_select.PhoneHome.SqlColName;
                // The temp values hold the fields of the current group's first row, not of the
                // previous row; they are replaced only when a new group starts.
                tempstreet = "";
                tempstreet2 = "";
                tempcity = "";
                tempname = "";
                tempphone = "";
                hid = "";
                // One prefix is built per run, and each new ID appends the starting row's index:
                // row 37 becomes "H_", the 14-digit local timestamp, a dot, then 37. IDs from one
                // run therefore share a prefix and differ only by index.
                baseHid = "H_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".";
                this.ProgressMessage("Begining Load - Will Process Data and Create Household ID After");
                this.ProgressStep();
                // All rows are loaded into dtable before any update begins, so the loop works from
                // this snapshot.
                sqlvoter_select.SqlLoad();
                this.ProgressMessage("Complete Load - About to Process Data");
                this.ProgressStep();
            }
            finally
            {
                this.ProgressClose();
            }
            
            //
            // Then update the Legacy_Household_HouseholdRecord column in all records
            //
            this.ProgressOpen(sqlvoter_select.dtable.Rows.Count);
            try
            {
				
                string audittext = "Household " + this.context.global.VoterTitle;
                // The audit transaction hands back its connection through the ref argument, and
                // every SqlUpdate in the loop uses it.
                sqlvoter_select.BeginAuditTran(ref sqlconn_selectVoter, 0, 0, audittext);
                for (int i = 0; i < sqlvoter_select.dtable.Rows.Count; i++)
                {
                    // Loads row i into the table's field objects, which the comparisons below and
                    // SqlUpdate then read.
                    sqlvoter_select.GetData(i);
                    this.ProgressMessage(i.ToString() + " of " + sqlvoter_select.dtable.Rows.Count.ToString() + " records");
                    this.ProgressStep();

                    //
                    // update only if address doesn't match previous address
                    // should be pretty accurate if they are properly standardized
                    //
                    if (ctlAddress1.Checked == true)
                    {
                        // A voter with a blank street always starts a household of its own here,
                        // because the else branch creates a new ID without comparing anything.
                        if (sqlvoter_select.sqladdressHome.Street.Text.Trim() != "")
                        {
                            if (Compare(sqlvoter_select.sqladdressHome.Street.Text, tempstreet) == false)
                            {
                                // Starting a group: take a new ID, mark this voter as head, write
                                // it, then remember this row's fields as the new comparison base.
                                hid = baseHid + i.ToString();
                                sqlvoter_select.Legacy_Household_HouseholdRecord.Text = hid;
                                sqlvoter_select.Legacy_Household_HeadOfHousehold.Data = true;
                                sqlvoter_select.SqlUpdate(sqlconn_selectVoter, sqlvoter_select.ContactId.Data);
                                tempstreet = sqlvoter_select.sqladdressHome.Street.Text;
                                tempstreet2 = sqlvoter_select.sqladdressHome.Street2.Text;
                                tempcity = sqlvoter_select.sqladdressHome.City.Text;
                                tempname = sqlvoter_select.LastName.Text;
                                tempphone = sqlvoter_select.PhoneHome.Text;
                                continue;
                            }
                        }
                        else
                        {
                            hid = baseHid + i.ToString();
                            sqlvoter_select.Legacy_Household_HouseholdRecord.Text = hid;
                            sqlvoter_select.Legacy_Household_HeadOfHousehold.Data = true;
                            sqlvoter_select.SqlUpdate(sqlconn_selectVoter, sqlvoter_select.ContactId.Data);
                            tempstreet = sqlvoter_select.sqladdressHome.Street.Text;
                            tempstreet2 = sqlvoter_select.sqladdressHome.Street2.Text;
                            tempcity = sqlvoter_select.sqladdressHome.City.Text;
                            tempname = sqlvoter_select.LastName.Text;
                            tempphone = sqlvoter_select.PhoneHome.Text;
                            continue;
                        }
                    }
                    
                    if (ctlAddress2.Checked == true)
                    {
                        if (Compare(sqlvoter_select.sqladdressHome.Street2.Text, tempstreet2) == false)
                        {
                            hid = baseHid + i.ToString();
                            sqlvoter_select.Legacy_Household_HouseholdRecord.Text = hid;
                            sqlvoter_select.Legacy_Household_HeadOfHousehold.Data = true;
                            sqlvoter_select.SqlUpdate(sqlconn_selectVoter, sqlvoter_select.ContactId.Data);
                            tempstreet = sqlvoter_select.sqladdressHome.Street.Text;
                            tempstreet2 = sqlvoter_select.sqladdressHome.Street2.Text;
                            tempcity = sqlvoter_select.sqladdressHome.City.Text;
                            tempname = sqlvoter_select.LastName.Text;
                            tempphone = sqlvoter_select.PhoneHome.Text;
                            continue;
                        }
                    }
                    
                    if (ctlCity.Checked == true)
                    {
                        if (Compare(sqlvoter_select.sqladdressHome.City.Text, tempcity) == false)
                        {
                            hid = baseHid + i.ToString();
                            sqlvoter_select.Legacy_Household_HouseholdRecord.Text = hid;
                            sqlvoter_select.Legacy_Household_HeadOfHousehold.Data = true;
                            sqlvoter_select.SqlUpdate(sqlconn_selectVoter, sqlvoter_select.ContactId.Data);
                            tempstreet = sqlvoter_select.sqladdressHome.Street.Text;
                            tempstreet2 = sqlvoter_select.sqladdressHome.Street2.Text;
                            tempcity = sqlvoter_select.sqladdressHome.City.Text;
                            tempname = sqlvoter_select.LastName.Text;
                            tempphone = sqlvoter_select.PhoneHome.Text;
                            continue;
                        }
                    }

                    if (ctlLastName.Checked == true)
                    {
                        if (Compare(sqlvoter_select.LastName.Text, tempname) == false)
                        {
                            hid = baseHid + i.ToString();
                            sqlvoter_select.Legacy_Household_HouseholdRecord.Text = hid;
                            sqlvoter_select.Legacy_Household_HeadOfHousehold.Data = true;
                            sqlvoter_select.SqlUpdate(sqlconn_selectVoter, sqlvoter_select.ContactId.Data);
                            tempstreet = sqlvoter_select.sqladdressHome.Street.Text;
                            tempstreet2 = sqlvoter_select.sqladdressHome.Street2.Text;
                            tempcity = sqlvoter_select.sqladdressHome.City.Text;
                            tempname = sqlvoter_select.LastName.Text;
                            tempphone = sqlvoter_select.PhoneHome.Text;
                            continue;
                        }
                    }

                    if (ctlPhone.Checked == true)
                    {
                        if (Compare(sqlvoter_select.PhoneHome.Text, tempphone) == false)
                        {
                            hid = baseHid + i.ToString();
                            sqlvoter_select.Legacy_Household_HouseholdRecord.Text = hid;
                            sqlvoter_select.Legacy_Household_HeadOfHousehold.Data = true;
                            sqlvoter_select.SqlUpdate(sqlconn_selectVoter, sqlvoter_select.ContactId.Data);
                            tempstreet = sqlvoter_select.sqladdressHome.Street.Text;
                            tempstreet2 = sqlvoter_select.sqladdressHome.Street2.Text;
                            tempcity = sqlvoter_select.sqladdressHome.City.Text;
                            tempname = sqlvoter_select.LastName.Text;
                            tempphone = sqlvoter_select.PhoneHome.Text;
                            continue;
                        }
                    }
                    // Reached only when every ticked field matched the group's first row: the
                    // voter joins the current household and is not head.
                    sqlvoter_select.Legacy_Household_HouseholdRecord.Text = hid;
                    sqlvoter_select.Legacy_Household_HeadOfHousehold.Data = false;
                    sqlvoter_select.SqlUpdate(sqlconn_selectVoter, sqlvoter_select.ContactId.Data);

                    // Rows that start a group leave through continue above, so only rows joining
                    // an existing group reach this cancellation check. After a break the
                    // transaction is still committed, keeping the rows already written.
                    if (this.ProgressForm.Cancel == true)
                    {
                        break;
                    }
                }
                sqlvoter_select.CommitAuditTran(ref sqlconn_selectVoter);

                // Update Registry
                //
                context.global.sqlregistry.OpenForUpdate();
                // The registry flag is written with the open, set, close, cleanup sequence, which
                // is repeated everywhere this flag is set.
                context.global.sqlregistry.SetRegistryBool(0, 5692, true);
                context.global.sqlregistry.Close();
                context.global.sqlregistry.Cleanup();
            }
            finally
            {
                this.ProgressClose();
            }
        }

        /// <summary>
        /// Fills in household IDs only for voters whose ID is blank, leaving existing households
        /// alone. Each blank voter is looked up against the rest of the database on the ticked
        /// fields. It joins the one household found, gets a "Matches Multiple House IDs" marker if
        /// several are found, or starts its own household as head.
        /// </summary>
        public void ActionProcess_Blank()
        {
			
            // Two tables of the same type: sqlvoter_select holds the blank-ID voters being
            // updated, and sqlvoter is reused as the per-row lookup of matching voters.
            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
            TrlCore_SqlTable_Voter sqlvoter_select= new TrlCore_SqlTable_Voter(context);
            ExtCore_SqlConn sqlconn_selectVoter = null;

            //
            // Read in all records, sorted by address
            //
            int idcount;
            string baseHid;
            this.ProgressOpen(5);
            try
            {
                // Counted before the Where filter is added to sqlvoter_select, so idcount is
                // compared later against the number of blank rows.
                idcount = sqlvoter_select.GetCount(null);
				
                sqlvoter.JoinOuter_HomeAddress_IfNormalized();
                sqlvoter.SelectColumn(sqlvoter.FirstName);
                sqlvoter.SelectColumn(sqlvoter.MiddleName);
                sqlvoter.SelectColumn(sqlvoter.LastName);
                this.ProgressMessage("Selecting columns");
                this.ProgressStep();
				

                sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);
                sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street2);
                sqlvoter.SelectColumn(sqlvoter.sqladdressHome.City);
                sqlvoter.SelectColumn(sqlvoter.PhoneHome);				
                sqlvoter.SelectColumn(sqlvoter.Legacy_Household_HouseholdRecord);
                sqlvoter.SelectColumn(sqlvoter.Legacy_Household_HeadOfHousehold);
                sqlvoter.SelectColumn(sqlvoter.BirthDate);
                sqlvoter.SelectColumn(sqlvoter.ContactId);
				
                sqlvoter_select.JoinOuter_HomeAddress_IfNormalized();
                sqlvoter_select.SelectColumn(sqlvoter_select.FirstName);
                sqlvoter_select.SelectColumn(sqlvoter_select.MiddleName);
                sqlvoter_select.SelectColumn(sqlvoter_select.LastName);
                sqlvoter_select.SelectColumn(sqlvoter_select.sqladdressHome.Street);
                sqlvoter_select.SelectColumn(sqlvoter_select.sqladdressHome.Street2);
                sqlvoter_select.SelectColumn(sqlvoter_select.sqladdressHome.City);
                sqlvoter_select.SelectColumn(sqlvoter_select.PhoneHome);				
                sqlvoter_select.SelectColumn(sqlvoter_select.Legacy_Household_HouseholdRecord);
                sqlvoter_select.SelectColumn(sqlvoter_select.Legacy_Household_HeadOfHousehold);
                sqlvoter_select.SelectColumn(sqlvoter_select.BirthDate);
                sqlvoter_select.SelectColumn(sqlvoter_select.ContactId);
                this.ProgressMessage("Creating String Where");
                this.ProgressStep();
                // This order is replaced inside the loop before each lookup load.
                sqlvoter.strOrder = sqlvoter.sqladdressHome.City.SqlColName + ","
                    + sqlvoter.sqladdressHome.Street.SqlColName + ","
                    + sqlvoter.sqladdressHome.Street2.SqlColName + ","
                    + sqlvoter.BirthDate.SqlColName + ","
                    + sqlvoter.PhoneHome.SqlColName;

                this.ProgressMessage("Setting Household ID Start Value.");
                this.ProgressStep();
                baseHid = "H_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".";
                this.ProgressMessage("Begining Load - Will Process Data and Create Household ID After");
                this.ProgressStep();

                sqlvoter_select.strOrder = sqlvoter_select.sqladdressHome.City.SqlColName + ","
                    + sqlvoter_select.sqladdressHome.Street.SqlColName + ","
                    + sqlvoter_select.sqladdressHome.Street2.SqlColName + ","
                    + sqlvoter_select.BirthDate.SqlColName + ","
                    + sqlvoter_select.PhoneHome.SqlColName;
                // Restricts the load to voters whose household ID equals the empty string.
                sqlvoter_select.Where(sqlvoter_select.Legacy_Household_HouseholdRecord, "=", "");
                sqlvoter_select.SqlLoad(sqlconn_selectVoter);
                this.ProgressMessage("Complete Load - About to Process Data");
                this.ProgressStep();
            }
            finally
            {
                this.ProgressClose();
            }

            // With nothing to update the registry flag is still set, so this case counts as
            // completed.
            if (sqlvoter_select.dtable.Rows.Count == 0)
            {
                MessageBox.Show("No " + context.global.VoterTitlePlural + " to update with Household ID");

                // Update Registry
                //
                context.global.sqlregistry.OpenForUpdate();
                context.global.sqlregistry.SetRegistryBool(0, 5692, true);
                context.global.sqlregistry.Close();
                context.global.sqlregistry.Cleanup();
            }
            else
            {
                // When the blank rows number at least as many as the total count, the whole
                // database is effectively unassigned, so the user is offered the chance to stop.
                // Cancel returns before any transaction is opened or any row is changed.
                if (sqlvoter_select.dtable.Rows.Count >= idcount)
                {
                    DialogResult answer;
                    answer = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel("Your records with no household ID equal the total database size.\nYou might want to choose the \"Update ALL Households\" option checked instead.\n\n" +
                        "\nContinue with the updating only blank Household Id option?");
                    if (answer == System.Windows.Forms.DialogResult.Cancel)
                        return;
                }

                //
                // Then update the Legacy_Household_HouseholdRecord column in all records
                //
                this.ProgressOpen(sqlvoter_select.dtable.Rows.Count);
                try
                {
                    string audittext = "Household " + this.context.global.VoterTitle;
                    sqlvoter.BeginAuditTran(ref sqlconn_selectVoter, 0, 0, audittext);
                    for (int i = 0; i < sqlvoter_select.ViewRowCount; i++)
                    {
                        sqlvoter_select.GetData(i);
                        this.ProgressMessage(i.ToString() + " of " + sqlvoter_select.dtable.Rows.Count.ToString() + " records");
                        this.ProgressStep();

                        
                        //
                        // Don't bother checking if person is assigned to a household, unless we are updating all
                        //
						if (sqlvoter_select.Legacy_Household_HouseholdRecord.Text.Trim() != "")
						{
							continue;
						}

                        // The lookup condition starts by excluding the current voter, so a voter
                        // never matches itself; each ticked field then adds an equality with this
                        // voter's value.
                        sqlvoter.AltWhere(sqlvoter.ContactId, "<>", sqlvoter_select.ContactId.Data);

                        //
                        // find any voters that meet the checkbox criteria
                        //

                        if (ctlAddress1.Checked == true)
                        {
                            // A blank street is not added as a condition, so with street ticked
                            // and blank, matching rests on the other ticked fields alone.
                            if (sqlvoter_select.sqladdressHome.Street.Text.Trim() != "")
                                sqlvoter.AltWhereAnd(sqlvoter.sqladdressHome.Street, "=", sqlvoter_select.sqladdressHome.Street.Text);
                        }
                        
                        if (ctlAddress2.Checked == true)
                            sqlvoter.AltWhereAnd(sqlvoter.sqladdressHome.Street2, "=", sqlvoter_select.sqladdressHome.Street2.Text);

                        
                        if (ctlCity.Checked == true)
                            sqlvoter.AltWhereAnd(sqlvoter.sqladdressHome.City, "=", sqlvoter_select.sqladdressHome.City.Text);
                        
                        
                        if (ctlLastName.Checked == true)
                            sqlvoter.AltWhereAnd(sqlvoter.LastName, "=", sqlvoter_select.LastName.Text);
						
                        
                        if (ctlPhone.Checked == true)
                            sqlvoter.AltWhereAnd(sqlvoter.PhoneHome, "=", sqlvoter_select.PhoneHome.Text);
						
                        // The household ID is sorted first so equal IDs come out next to each
                        // other, which the distinct-ID count below depends on.
                        sqlvoter.strOrder = sqlvoter.Legacy_Household_HouseholdRecord.SqlColName + ","
                            + sqlvoter.sqladdressHome.City.SqlColName + ","
                            + sqlvoter.sqladdressHome.Street.SqlColName + ","
                            + sqlvoter.sqladdressHome.Street2.SqlColName + ","
                            + sqlvoter.BirthDate.SqlColName + ","
                            + sqlvoter.PhoneHome.SqlColName;

                        // The lookup is passed the same connection that the transaction's updates
                        // use.
                        sqlvoter.SqlLoad(sqlconn_selectVoter, true);

                        //
                        // see if any of the voters that meet criteria are assigned a Hid
                        //
                        string foundHid = "";
                        int foundNoHid = 0;
                        int foundHids = 0;
                        // Console trace of the lookup's where clause and, below, of each loop
                        // index.
                        ExtCore_Console.WriteLine(context, "sqlvoter.strwhere:" + sqlvoter.strWhere);
                        // Counts matched voters with a blank ID and the distinct non-blank IDs,
                        // comparing each against the last counted ID. For example, sorted matches
                        // "", A, A, B give foundNoHid 1 and foundHids 2 (A, then B, with the
                        // second A skipped as equal to the last one counted).
                        for (int j = 0; j < sqlvoter.dtable.Rows.Count; j++)
                        {
                            sqlvoter.GetData(j);
                            ExtCore_Console.WriteLine(context, "loop" + j.ToString());
                            if (sqlvoter.Legacy_Household_HouseholdRecord.Text.Trim() == "")
                                foundNoHid++;
                            else if(foundHid != sqlvoter.Legacy_Household_HouseholdRecord.Text.Trim())
                            {
                                // Values beginning with "Match", such as the multiple-match marker
                                // written below, are not counted as households.
                                if (sqlvoter.Legacy_Household_HouseholdRecord.Text.StartsWith("Match") == false) {
                                    foundHids++;
                                    foundHid = sqlvoter.Legacy_Household_HouseholdRecord.Text.Trim();
                                }
                            }
                        }
                        // One distinct household among the matches: join it and clear the head
                        // flag.
                        if (foundHids == 1)
                        {
                            sqlvoter_select.Legacy_Household_HouseholdRecord.Text = foundHid;
                            sqlvoter_select.Legacy_Household_HeadOfHousehold.Data = false;
                        }
                        else if (foundHids > 1)
                        {
                            // The count is written into the ID text itself, for example "Matches
                            // Multiple House IDs: 3", and is excluded from later counts by the
                            // "Match" prefix check.
                            sqlvoter_select.Legacy_Household_HouseholdRecord.Text = "Matches Multiple House IDs: " + foundHids;
                            sqlvoter_select.Legacy_Household_HeadOfHousehold.Data = false;
                        }                        
                        else if (foundNoHid == 0)
                        {
							sqlvoter_select.Legacy_Household_HouseholdRecord.Text = baseHid + i.ToString();
							sqlvoter_select.Legacy_Household_HeadOfHousehold.Data = true;
                        }
                        else
                        {
							sqlvoter_select.Legacy_Household_HouseholdRecord.Text = baseHid + i.ToString();
							sqlvoter_select.Legacy_Household_HeadOfHousehold.Data = true;
                        }
                        // Writes the current voter through the transaction's connection, keyed by
                        // its contact ID.
                        sqlvoter_select.SqlUpdate(sqlconn_selectVoter, sqlvoter_select.ContactId.Data);

                        // A cancel stops the loop, but the commit below still runs, so the voters
                        // updated so far are kept.
                        if (this.ProgressForm.Cancel == true)
                        {
                            break;
                        }
                    }
                    sqlvoter_select.CommitAuditTran(ref sqlconn_selectVoter);

                    // Update Registry
                    //
                    context.global.sqlregistry.OpenForUpdate();
                    context.global.sqlregistry.SetRegistryBool(0, 5692, true);
                    context.global.sqlregistry.Close();
                    context.global.sqlregistry.Cleanup();
                }
                finally
                {
                    this.ProgressClose();
                }
            }
        }

        /// <summary>
        /// Case-insensitive equality after trimming both sides, so " Main St" and "MAIN ST "
        /// compare equal. A null argument would throw at Trim.
        /// </summary>
        public bool Compare(string str1, string str2)
        {
            str1 = str1.Trim();
            str2 = str2.Trim();
            str1 = str1.ToUpper();
            str2 = str2.ToUpper();
            if (str1 == str2)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds the help text, the five criteria checkboxes in rows of two, two and one, and the
        /// Update ALL box below them.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Create Household ID";

            layout.OpenColumn();
            layout.x = layout.x + 45;
            ctlRichTextBox = layout.CreateRichTextBox(400, 125, true);
            string message;
            message = "If you would like to reassign a new household ID to to your entire database, be sure to check the box \"Update ALL Households\"." +
                "\n\nThis procedure will also set the head of household record to true for the oldest member of the household.";
            ctlRichTextBox.Text = message;
            layout.NewLine();
            layout.y = layout.y + 10;
			
			
			layout.x = 60;
            layout.CreateLabel("Address 1", 100);
			ctlAddress1 = layout.CreateCheckBox(null,60, false);
            layout.CreateLabel("Address 2", 100);
			// Address 2 and City start ticked, so the default selection already meets the
			// two-field minimum in ActionProcess.
			ctlAddress2 = layout.CreateCheckBox(null, 60, true);
            layout.x = 60;
            layout.CreateLabel("Phone    ", 100);
			ctlPhone = layout.CreateCheckBox(null,60, false);
            layout.CreateLabel("City     ", 100);
			ctlCity = layout.CreateCheckBox(null, 60, true);
			layout.x = 60;
            layout.CreateLabel("Last Name", 100);
            ctlLastName = layout.CreateCheckBox(null, 60, false);

            layout.NewLine();
            layout.x = 140;

            layout.CreateLabel("Update ALL Households", 150);
            ctlUpdateAll = layout.CreateCheckBox(null, 60, false);

            layout.NewLine();
            layout.y = layout.y + 10;
            layout.x = 130;            
            layout.CloseColumn();
        }

        /// <summary>
        /// Aborts through the shared missing-parameter handler when the voter list has not been
        /// supplied.
        /// </summary>
        public override void VerifyParameters()
        {
            if (this.sqlvoter_list == null)
                ExtCore_Util.Abend_ParameterMissing(this.context, ExtCore_Debug.GetSourceLoc(), "sqlvoter/list");
        }
    }
}
