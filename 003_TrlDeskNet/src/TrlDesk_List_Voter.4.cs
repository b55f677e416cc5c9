/*
 * Event handlers for the voter list panel that act on the voters currently shown in `sqlvoter`'s
 * view. They print merge letters, open a Word-letter dialog, and push pending grid edits to the
 * database row by row. The remaining handlers open modal dialogs for committee, user,
 * custom-derivation and date-range changes, and launch call-book printouts. The Apply path runs
 * `OnClickApply`, then `OnClickApply_Row` for each visible row. `OnClickApply_Row` checks the
 * selected column descriptors against each row and batches a record update plus attribute
 * insert/delete statements inside one audited transaction. Most dialogs are launched modally and
 * released with `FreeResources` once they close.
 */
namespace TrlDeskNet
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
    {
        /// <summary>
        /// Builds a merge letter for every voter in the current view, optionally collapsed into
        /// households or shared addresses, then opens the letter card with all merge fields mapped.
        /// </summary>
        public void OnClick_WriteLetter(
            Object sender,
            EventArgs evArgs
            )
        {
            // The log text is built before the empty check so it reads the pre-combine view count,
            // e.g. 250 rows gives "Print Letter: 250 " plus the plural voter title. It is replaced
            // below when a combine option is chosen.
            string strTransactionLogDescription = "Print Letter: " + sqlvoter.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural;
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }
            // Stays null unless one of the three combine options succeeds; only those branches
            // hand it to the letter card.
            ExtCore_ArrayList arraylistVoters = null;
            TrlDesk_Compact_WriteLetter trldeskcompactwriteletter = new TrlDesk_Compact_WriteLetter(context, this);
            // The dialog is modal, so every option read below reflects the user's final choices.
            // The try/finally that follows releases the dialog on every exit path, including the
            // early returns.
            trldeskcompactwriteletter.LaunchAsModalDialog();
            try
            {
                if (trldeskcompactwriteletter.DialogResult == DialogResult.Cancel)
                    return;
                // Open/Close bracket the loading of the merge columns the letter needs. The cancel
                // flag is read only after Close, so a cancelled load aborts before any letter is
                // built.
                sqlvoter.EnsureDataPresentOpen();
                sqlvoter.EnsureSelected_MergeFields();
                sqlvoter.EnsureDataPresentClose();
                if (sqlvoter.EnsureDataPresentCancelled)
                    return;

                // The three combine checkboxes are tested in a fixed order and only the first
                // checked one is used. If none is checked, each voter gets its own letter.
                if (trldeskcompactwriteletter.ctlCombineByHousehold.Checked)
                {
                    // `Combine` returning null aborts the whole letter. Otherwise its count
                    // replaces the log text, e.g. 250 voters into 180 households gives "Print
                    // Letter, Householded: 250 ..., Households: 180".
                    arraylistVoters = sqlvoter.Combine(base.formContainer, true, true);
                    if (arraylistVoters == null)
                        return;
                    strTransactionLogDescription = "Print Letter, Householded: " + sqlvoter.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural + ", Households: " + arraylistVoters.Count.ToString();
                }
                else if (trldeskcompactwriteletter.ctlCombineByHomeAddress.Checked)
                {
                    // Same flow as the household branch but calls the two-flag overload of
                    // `Combine`, and the log text labels the result as last name and address
                    // combined.
                    arraylistVoters = sqlvoter.Combine(base.formContainer, true);
                    if (arraylistVoters == null)
                        return;
                    strTransactionLogDescription = "Print Letter, Last Name and Address Combined: " + sqlvoter.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural + ", Addresses: " + arraylistVoters.Count.ToString();
                }
                else if (trldeskcompactwriteletter.ctlCombineByHomeAddressNoLast.Checked)
                {
                    // Third combine mode, passing three false flags to `Combine`; the log text
                    // calls it address combined without last name.
                    arraylistVoters = sqlvoter.Combine(base.formContainer, false, false, false);
                    if (arraylistVoters == null)
                        return;
                    strTransactionLogDescription = "Print Letter, Address Combined: " + sqlvoter.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural + ", Addresses: " + arraylistVoters.Count.ToString();
                }

                // The card is created against the same `sqlvoter` whose merge fields were just
                // ensured. Every `MapField` below binds a display name in the letter to one of
                // that table's values.
                TrlDesk_Card_Letter trldeskcardletter = new TrlDesk_Card_Letter(context, base.formContainer, sqlvoter);
                trldeskcardletter.StrTransactionLogDescription = strTransactionLogDescription;
                trldeskcardletter.MapFields_Contact_Name(sqlvoter);
                // Dividers group the field list the card shows; the order of the `MapField` and
                // `MapDivider` calls sets the order of entries.
                trldeskcardletter.MapDivider();

                // This second pass over the same checkboxes must follow the same order as the
                // combine branch above, so the household field set matches the list `Combine`
                // returned.
                if (trldeskcompactwriteletter.ctlCombineByHousehold.Checked)
                {
                    trldeskcardletter.MapField("Household Envelope Name", sqlvoter.sqlhousehold.EnvelopeName);
                    trldeskcardletter.MapField("Household Salutation Name", sqlvoter.sqlhousehold.SalutationName);
                    trldeskcardletter.MapField("Householded First Name", sqlvoter.FirstName);
                    trldeskcardletter.MapField("Householded Nick or First Name", sqlvoter.FirstName);
                    trldeskcardletter.MapField("Householded Full Names", sqlvoter.FirstName);

                    // Only the household mode maps the household tax-deductible range field; the
                    // two address modes below omit it.
                    trldeskcardletter.MapField("Household Contribution within Date Range", sqlvoter.sqlhousehold.ContributionDateRange);
                    trldeskcardletter.MapField("Household Tax Deductible Contribution within Date Range", sqlvoter.sqlhousehold.ContributionTaxDeductDateRange);
                    trldeskcardletter.MapField("Household NonMonetary Only within Date Range", sqlvoter.sqlhousehold.NonMonContributionDateRange);
                    trldeskcardletter.MapField("Household Monetary Only within Date Range", sqlvoter.sqlhousehold.MonContributionDateRange);
                    // Hands the combined list to the card so it can print one letter per combined
                    // group rather than per view row.
                    trldeskcardletter.ArraylistVoters = arraylistVoters;
                }
                else if (trldeskcompactwriteletter.ctlCombineByHomeAddress.Checked)
                {
                    trldeskcardletter.MapField("Household Envelope Name", sqlvoter.sqlhousehold.EnvelopeName);
                    trldeskcardletter.MapField("Household Salutation Name", sqlvoter.sqlhousehold.SalutationName);
                    trldeskcardletter.MapField("Householded First Name", sqlvoter.FirstName);
                    trldeskcardletter.MapField("Householded Nick or First Name", sqlvoter.FirstName);
                    trldeskcardletter.MapField("Householded Full Names", sqlvoter.FirstName);

                    trldeskcardletter.MapField("Household Contribution within Date Range", sqlvoter.sqlhousehold.ContributionDateRange);
                    trldeskcardletter.MapField("Household NonMonetary Only within Date Range", sqlvoter.sqlhousehold.NonMonContributionDateRange);
                    trldeskcardletter.MapField("Household Monetary Only within Date Range", sqlvoter.sqlhousehold.MonContributionDateRange);
                    trldeskcardletter.ArraylistVoters = arraylistVoters;
                }
                else if (trldeskcompactwriteletter.ctlCombineByHomeAddressNoLast.Checked)
                {
                    trldeskcardletter.MapField("Household Envelope Name", sqlvoter.sqlhousehold.EnvelopeName);
                    trldeskcardletter.MapField("Household Salutation Name", sqlvoter.sqlhousehold.SalutationName);
                    trldeskcardletter.MapField("Householded First Name", sqlvoter.FirstName);
                    trldeskcardletter.MapField("Householded Nick or First Name", sqlvoter.FirstName);
                    trldeskcardletter.MapField("Householded Full Names", sqlvoter.FirstName);

                    trldeskcardletter.MapField("Household Contribution within Date Range", sqlvoter.sqlhousehold.ContributionDateRange);
                    trldeskcardletter.MapField("Household NonMonetary Only within Date Range", sqlvoter.sqlhousehold.NonMonContributionDateRange);
                    trldeskcardletter.MapField("Household Monetary Only within Date Range", sqlvoter.sqlhousehold.MonContributionDateRange);
                    trldeskcardletter.ArraylistVoters = arraylistVoters;
                }
                else
                {
                    // With no combine option chosen, only envelope and salutation names from the
                    // household data are mapped, and `ArraylistVoters` is left unset.
                    trldeskcardletter.MapField("Household Envelope Name", sqlvoter.sqlhousehold.EnvelopeName);
                    trldeskcardletter.MapField("Household Salutation Name", sqlvoter.sqlhousehold.SalutationName);
                }
                trldeskcardletter.MapFields_PrimaryContact(sqlvoter);
                trldeskcardletter.MapFields_Contact_Address(sqlvoter);
                trldeskcardletter.MapDivider();

                // Contribution figures come from the voter's own columns in every mode, so they
                // are not summed across a combined household.
                trldeskcardletter.MapField("Contribution Total", sqlvoter.ContributionTotal);
                trldeskcardletter.MapField("Contribution Total YTD", sqlvoter.ContributionTotalYTD);
                trldeskcardletter.MapField("Contributions Within Date Range", sqlvoter.ContributionTotalDateRange);
                trldeskcardletter.MapField("Tax Deductible Contributions Date Range", sqlvoter.ContributionTaxDeductibleDateRange);
                trldeskcardletter.MapField("Contribution Last Amount", sqlvoter.ContributionLastAmount);
                trldeskcardletter.MapField("Contribution Last Date", sqlvoter.ContributionLastDate);
                trldeskcardletter.MapField("Contribution Largest", sqlvoter.ContributionMax);
                trldeskcardletter.MapField("Contribution Count Lifetime", sqlvoter.ContributionCount);
                trldeskcardletter.MapField("Monetary Only Total Date Range", sqlvoter.MonContributionsDateRange);
                trldeskcardletter.MapField("NonMonetary Only Total Date Range", sqlvoter.NonMonContributionsDateRange);
                // These table entries are mapped with a null source. The cast selects the
                // `ExtCore_DescObj` overload of `MapField`, which a bare null could not choose
                // among several reference-typed overloads.
                trldeskcardletter.MapField("Contribution Table Within Date Range", (ExtCore_DescObj)null);
                trldeskcardletter.MapField("Contribution Table Within Date Range w/EVENT", (ExtCore_DescObj)null);
                trldeskcardletter.MapField("Contribution Table Within Date Range MONETARY ONLY", (ExtCore_DescObj)null);
                trldeskcardletter.MapField("Contribution Table Within Date Range IN-KIND ONLY", (ExtCore_DescObj)null);
                trldeskcardletter.MapField("Tax Deductible Contribution Table Within Date Range", (ExtCore_DescObj)null);
                trldeskcardletter.MapField("Tax Deductible Contribution Table Within Date Range w/EVENT", (ExtCore_DescObj)null);
                trldeskcardletter.MapField("Fund Allocation Table Within Date Range", (ExtCore_DescObj)null);

                // Pledge totals share the contribution group and are followed by the membership
                // group.
                trldeskcardletter.MapField("Pledge Total", sqlvoter.PledgeTotal);
                trldeskcardletter.MapField("Pledge Open Total", sqlvoter.PledgeOpenTotal);

                trldeskcardletter.MapDivider();

                trldeskcardletter.MapField("Membership Start Date", sqlvoter.MembershipStartDate);
                trldeskcardletter.MapField("Membership Expiration Date", sqlvoter.MembershipExpirationDate);
                trldeskcardletter.MapField("Membership Since Date", sqlvoter.MembershipSinceDate);
                trldeskcardletter.MapField("Membership Type", sqlvoter.MembershipProductDescription);
                trldeskcardletter.MapField("Membership Duration", sqlvoter.MembershipDuration);

                trldeskcardletter.MapFields_Contact_Contact(sqlvoter);
                trldeskcardletter.MapDivider();

                trldeskcardletter.MapField("Employer", sqlvoter.Employer);
                trldeskcardletter.MapField("JobTitle", sqlvoter.JobTitle);
                trldeskcardletter.MapField("VoterNumber", sqlvoter.VoterNumber);
                trldeskcardletter.MapField("TrailBlazerID", sqlvoter.ContactId);
                trldeskcardletter.MapFields_Contact_User(sqlvoter);

                trldeskcardletter.MapDivider();
                // Both names map the same birth date with different .NET format strings, e.g. 7
                // March 1980 gives "March 07" for Birthday and "March 07, 1980" for BirthDate.
                trldeskcardletter.MapField("Birthday", sqlvoter.BirthDate, "MMMM dd");
                trldeskcardletter.MapField("BirthDate", sqlvoter.BirthDate, "MMMM dd, yyyy");
                trldeskcardletter.MapField("CreateDate", sqlvoter.CreateDate);

                // Adds the card's own date-format fields after all voter columns, so they appear
                // at the end of the list.
                trldeskcardletter.MapFields_DateFormats();

                // Loads the configured email merge definitions and adds one extra letter field for
                // each row.
                TrlCore_SqlTable_EmailDataMerge sqlemailmerge = new TrlCore_SqlTable_EmailDataMerge(context, true);
                sqlemailmerge.SqlLoad((ExtCore_SqlConn)null, true);
                // Each iteration calls `GetData(i)` first, so `MergeItemName`, `dstrRefId` and
                // `MergeId` hold row i's values. An empty table adds no fields.
                for (int dtableCount = 0; dtableCount < sqlemailmerge.dtable.Rows.Count; dtableCount++)
                {
                    sqlemailmerge.GetData(dtableCount);
                    // The trimmed merge item name becomes the field label. The ref id, merge id
                    // and current contact id are passed so the card can resolve that item's value
                    // for the voter.
                    trldeskcardletter.MapField(sqlemailmerge.MergeItemName.Text.Trim(), sqlemailmerge.dstrRefId.Text, sqlemailmerge.MergeId.Data, sqlvoter.ContactId);
                }

                // Shows the letter card inside the panel's container form once all fields have
                // been mapped.
                trldeskcardletter.Launch(base.formContainer);
                trldeskcardletter.MapField("Mailing Address Block", sqlvoter.sqladdressMailing.StreetCityStateZipBlock);
            }
            finally
            {
                // Runs on every exit, including cancel, a cancelled data load, or a null combine
                // result.
                trldeskcompactwriteletter.FreeResources();
            }
        }

        /// <summary>
        /// Opens the Word letter dialog for the current view, handing it the voter table and grid
        /// so it can read the rows and columns itself; an empty view shows the standard error
        /// instead.
        /// </summary>
        public void OnClick_WriteMSWordLetter(
            Object sender,
            EventArgs evArgs
            )
        {
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }
            TrlDesk_Compact_MSWordWriteLetter trldeskcompactwriteletter = new TrlDesk_Compact_MSWordWriteLetter(context, this);
            trldeskcompactwriteletter.sqltable = sqlvoter;
            trldeskcompactwriteletter.datagridunit = DataGridUnit;
            trldeskcompactwriteletter.LaunchAsModalDialog();
            // Released once the modal dialog has closed.
            trldeskcompactwriteletter.FreeResources();
        }

        /// <summary>
        /// Applies pending grid edits by walking every row of the view in order, with a progress
        /// bar that lets the user stop part-way.
        /// </summary>
        public void OnClickApply(
            Object sender,
            EventArgs evArgs
            )
        {
            DataRow datarow;

            int total = 0;

            // The progress bar is sized from `ViewRowCount` while the loop runs over
            // `dataview.Count`; each row advances it by one step.
            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                bool result;
                for (int i = 0; i < sqlvoter.dataview.Count; i++)
                {
                    // Loads view row i into `sqlvoter`'s descriptors and current row, so
                    // `OnClickApply_Row` compares that row's values.
                    sqlvoter.GetDataThruView(i);
                    datarow = sqlvoter.drow;

                    ProgressStep();
                    // Cancelling returns straight away. Rows already applied stay committed, and
                    // the Apply and Update buttons stay enabled because the lines that disable
                    // them are skipped.
                    if (ProgressForm.Cancel)
                        return;

                    // Each row is committed in its own transaction inside `OnClickApply_Row`, so
                    // an exception there leaves earlier rows applied. The finally still closes the
                    // progress bar.
                    result = OnClickApply_Row(datarow);
                    if (result)
                        total = total + 1;
                }
                // Reached only after every row has been processed. It disables both buttons and
                // clears `SessionUpdated`, marking nothing left to apply.
                ButtonApply.Enabled = false;
                ButtonUpdate.Enabled = false;
                SessionUpdated = false;
            }
            finally
            {
                ProgressClose();
            }
        }

        /// <summary>
        /// Builds, as text, the attribute insert and delete statements that `OnClickApply_Row`
        /// would batch for the current voter. It writes a console trace at each step and returns
        /// the statements joined by newlines.
        /// </summary>
        public string OnClickApply_After(DataRow datarow)
        {
            ExtCore_DescObj descobj;
            ExtCore_DescBool descbool;

            // Starts empty, so each statement is prefixed with "\n". One insert gives "\nIF NOT
            // EXISTS (...)\nINSERT INTO ...\n".
            string strBatch = "";

            for (int i = 0; i < sqlvoter.FullSelectList.Count; i++)
            {
                descobj = sqlvoter.FullSelectList[i] as ExtCore_DescObj;
                if (!descobj.Selected)
                    continue;

                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnClickApply_After", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", 2325) + " - name = " + descobj.Name);

                if (descobj is ExtCore_DescBool)
                {
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnClickApply_After", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", 2328) + " - bool ");
                    descbool = (ExtCore_DescBool)descobj;
                    // Only bool descriptors with a nonzero group table id and the Modified flag
                    // set by `OnClickApply_Row` produce a statement; every other selected column
                    // is skipped.
                    if (descobj.GroupTableId == 0)
                        continue;

                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnClickApply_After", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", 2332) + " - grouptableid ne 0 ");
                    if (!descbool.Modified)
                        continue;

                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnClickApply_After", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", 2335) + " - modified ");

                    if (descbool.Data)
                    {
                        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnClickApply_After", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", 2338) + " - grouptableid = " + descobj.GroupTableId.ToString());
                        // A true value adds the attribute row. Group table 43303 is the only id
                        // handled; any other id throws `ExtCore_Exception`.
                        switch (descobj.GroupTableId)
                        {
                            case 43303:
                            {
                                strBatch = strBatch + "\n" + OnClickApply_InsertAttribute(sqlvoter.ContactId.Data, descbool.GroupId);
                                break;
                            }
                            default:
                            {
                                throw new ExtCore_Exception((string)null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", "OnClickApply_After", 2346);
                            }
                        } // switch
                    }
                    else
                    {
                        // A false value removes the attribute row, with the same single group
                        // table id accepted.
                        switch (descobj.GroupTableId)
                        {
                            case 43303:
                            {
                                strBatch = strBatch + "\n" + OnClickApply_DeleteAttribute(sqlvoter.ContactId.Data, descbool.GroupId);
                                break;
                            }
                            default:
                            {
                                throw new ExtCore_Exception((string)null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", "OnClickApply_After", 2359);
                            }
                        } // switch
                    }
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnClickApply_After", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", 2363) + " " + strBatch);
                }
            }
            return strBatch;
        }

        /// <summary>
        /// Returns a one-line delete for the attribute row matching this voter id and attribute id.
        /// </summary>
        public string OnClickApply_DeleteAttribute(int intVoterId, int intAttributeID)
        {
            string strBatch;
            string strAttribId = "CL043307";
            string strCustomId = "CL043305";

            // The where clause is built in two steps: `StringFromRelation` creates the first `=`
            // condition and `StringFromRelationAnd` joins the second to it with AND.
            string strWhere = ExtCore_SqlTable.StringFromRelation(context, strAttribId, "=", intVoterId);
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, strCustomId, "=", intAttributeID);

            strBatch = "DELETE TB043304 WHERE " + strWhere + "\n";
            return strBatch;
        }

        /// <summary>
        /// Returns a guarded insert that adds the voter/attribute pair only if no matching row
        /// exists. Running it twice therefore leaves a single row.
        /// </summary>
        public string OnClickApply_InsertAttribute(int intVoterId, int intAttributeID)
        {
            string strBatch;
            string strCols = "CL043307,CL043305,CL047791";
            // Both ids are ints, so the values are plain digits; voter 12 and attribute 7 give
            // "12,7,GETDATE()", with the third column filled from the database clock.
            string strRow = intVoterId.ToString() + "," + intAttributeID.ToString() + ",GETDATE()";

            string strAttribId = "CL043307";
            string strCustomId = "CL043305";
            string strWhere = ExtCore_SqlTable.StringFromRelation(context, strAttribId, "=", intVoterId);
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, strCustomId, "=", intAttributeID);

            // The `IF NOT EXISTS` check reuses the same two-condition where clause as the delete,
            // so insert and delete address the same row.
            strBatch = "IF NOT EXISTS (SELECT * FROM TB043304 WHERE " + strWhere + ")\n";
            strBatch = strBatch + "INSERT INTO TB043304 WITH (ROWLOCK) (" + strCols + ") VALUES (" + strRow + ")\n";

            return (strBatch);
        }

        /// <summary>
        /// Compares the selected columns of one row against the row's original values and marks
        /// changed descriptors as Modified. If anything changed, it writes the record update and
        /// attribute changes in one audited batch. Returns false when nothing changed and true
        /// after committing.
        /// </summary>
        public bool OnClickApply_Row(DataRow datarow)
        {
            ExtCore_SqlConn sqlconn = null;
            ExtCore_DescObj descobj;
            ExtCore_DescString descstr;
            ExtCore_DescBool descbool;
            string strActivityDate;

            bool result = false;

            // First pass: only string and bool descriptors that are selected are checked; other
            // descriptor types are ignored here.
            for (int i = 0; i < sqlvoter.FullSelectList.Count; i++)
            {
                descobj = sqlvoter.FullSelectList[i] as ExtCore_DescObj;
                if (!descobj.Selected)
                    continue;
                if (descobj is ExtCore_DescString)
                {
                    descstr = (ExtCore_DescString)descobj;
                    // DBNull is read as an empty string and trailing spaces are trimmed, so a
                    // padded value such as "Smith   " compares equal to "Smith".
                    object testobj = datarow[descstr.DataTableCol];
                    string testobjstr;
                    if (testobj == DBNull.Value)
                        testobjstr = "";
                    else
                    {
                        testobjstr = (string)testobj;
                        testobjstr = testobjstr.TrimEnd();
                    }
                    // The descriptor must already hold the row's current value, loaded by
                    // `GetDataThruView`; a mismatch throws instead of guessing which side is
                    // right.
                    if (descstr.Text != testobjstr)
                        throw new ExtCore_Exception((string)null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", "OnClickApply_Row", 2434);

                    // The Original version is the value as last loaded or accepted. Reading it
                    // requires the row to have one, which ADO.NET does not keep for a newly added
                    // row.
                    object testobj2 = datarow[descstr.DataTableCol, DataRowVersion.Original];
                    string testobjstr2;
                    if (testobj2 == DBNull.Value)
                        testobjstr2 = "";
                    else
                    {
                        testobjstr2 = (string)testobj2;
                        testobjstr2 = testobjstr2.TrimEnd();
                    }
                    // A difference from the original marks the column Modified. For example,
                    // original "Smyth" with current "Smith" sets Modified and makes the row count
                    // as changed.
                    if (descstr.Text != testobjstr2)
                    {
                        descstr.Modified = true;
                        result = true;
                    }
                }
                else if (descobj is ExtCore_DescBool)
                {
                    descbool = (ExtCore_DescBool)descobj;
                    object testobj = datarow[descbool.DataTableCol];
                    bool testobjbool;
                    // Bool columns follow the same two checks as strings, with DBNull read as
                    // false.
                    if (testobj == DBNull.Value)
                        testobjbool = false;
                    else
                        testobjbool = (bool)testobj;
                    if (descbool.Data != testobjbool)
                        throw new ExtCore_Exception((string)null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", "OnClickApply_Row", 2459);

                    object testobj2 = datarow[descbool.DataTableCol, DataRowVersion.Original];
                    bool testobjbool2;
                    if (testobj2 == DBNull.Value)
                        testobjbool2 = false;
                    else
                        testobjbool2 = (bool)testobj2;
                    if (descbool.Data != testobjbool2)
                    {
                        descbool.Modified = true;
                        result = true;
                    }
                }
            }

            // Rows with no changed selected column return false without opening a transaction.
            if (!result)
                return result;

            // Audit text is "Update " plus the lower-cased voter title and the voter's
            // description.
            strActivityDate = "Update " + context.global.VoterTitle.ToLower() + ": " + sqlvoter.GetDescription();
            // Begins the batch and audit transaction for this contact; everything batched until
            // `CommitBatchAuditTran` is committed together.
            sqlvoter.BeginBatchAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, strActivityDate);

            // Record fields changed through the descriptors go in as one update batch before any
            // attribute statements.
            if (sqlvoter.IsModified())
                sqlvoter.BatchBuild(sqlvoter.SqlUpdate_Batch(sqlvoter.ContactId.Data));

            // Second pass, only over bool descriptors tied to a group table that the first pass
            // marked Modified. Each adds an insert (true) or delete (false) of its attribute row.
            for (int i = 0; i < sqlvoter.FullSelectList.Count; i++)
            {
                descobj = sqlvoter.FullSelectList[i] as ExtCore_DescObj;
                if (!descobj.Selected)
                    continue;
                if (descobj is ExtCore_DescBool)
                {
                    descbool = (ExtCore_DescBool)descobj;
                    if (descobj.GroupTableId == 0)
                        continue;
                    if (!descbool.Modified)
                        continue;

                    if (descbool.Data)
                    {
                        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnClickApply_Row", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", 2507) + " - grouptableid = " + descobj.GroupTableId.ToString());
                        // Group table 43303 is the only id handled; any other id throws while the
                        // transaction is still open.
                        switch (descobj.GroupTableId)
                        {
                            case 43303:
                            {
                                sqlvoter.BatchBuild(OnClickApply_InsertAttribute(sqlvoter.ContactId.Data, descbool.GroupId));
                                break;
                            }
                            default:
                            {
                                throw new ExtCore_Exception((string)null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", "OnClickApply_Row", 2515);
                            }
                        } // switch
                    }
                    else
                    {
                        switch (descobj.GroupTableId)
                        {
                            case 43303:
                            {
                                sqlvoter.BatchBuild(OnClickApply_DeleteAttribute(sqlvoter.ContactId.Data, descbool.GroupId));
                                break;
                            }
                            default:
                            {
                                throw new ExtCore_Exception((string)null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", "OnClickApply_Row", 2528);
                            }
                        } // switch
                    }
                }
            }
            // Commits the record update and all attribute statements as one batch.
            sqlvoter.CommitBatchAuditTran(ref sqlconn);

            // Makes the current values the new originals, so a later comparison of this row finds
            // no change.
            datarow.AcceptChanges();
            result = true;

            return result;
        }

        /// <summary>
        /// Lets the user assign the listed voters to a committee through a modal dialog that works
        /// on `sqlvoter`.
        /// </summary>
        public void OnClickAssignToCommittee(
            Object sender,
            EventArgs evArgs
            )
        {
            // The context comes from the sender and hides the panel's own `context` field inside
            // this handler; the same pattern recurs in the handlers below.
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Compact_SetVoterCommittee frmSetVoterCommittee = new TrlDesk_Compact_SetVoterCommittee(context, this);
            frmSetVoterCommittee.sqlvoter = sqlvoter;
            frmSetVoterCommittee.LaunchAsModalDialog();
            frmSetVoterCommittee.FreeResources();
        }

        /// <summary>
        /// Same flow as the committee handler, using the dialog for assigning voters to a user.
        /// </summary>
        public void OnClickAssignToUser(
            Object sender,
            EventArgs evArgs
            )
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Compact_SetVoterUser frmSetVoterUser = new TrlDesk_Compact_SetVoterUser(context, this);
            frmSetVoterUser.sqlvoter = sqlvoter;
            frmSetVoterUser.LaunchAsModalDialog();
            frmSetVoterUser.FreeResources();
        }

        /// <summary>
        /// Prints voter cards for the current voter table, passing the panel's preview setting so
        /// the user can preview before printing.
        /// </summary>
        public void OnClickCallBook(
            Object sender,
            EventArgs evArgs
            )
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_Voter_Card.Launch(context, sqlvoter, PreviewBeforePrinting, formContainer);
        }

        /// <summary>
        /// Prints the call-book layout for the same voters, passing the two flags exactly as shown.
        /// </summary>
        public void OnClickCallBook2(
            Object sender,
            EventArgs evArgs
            )
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_Voter_CallBook.Launch(context, sqlvoter, formContainer, true, false);
        }

        /// <summary>
        /// Opens the custom-derivation dialog for the first custom derivation, identified by three
        /// fixed keys and titled with its label.
        /// </summary>
        public void OnClickChangeCustomDerivation01(
            Object sender,
            EventArgs evArgs
            )
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Compact_Set_CustomDerivation frm = new TrlDesk_Compact_Set_CustomDerivation(context, this);
            frm.Key1 = 47957;
            frm.Key2 = 47958;
            frm.Key3 = 47959;
            frm.Title = context.globalLabel.Voter_DerivationCustom01;
            frm.LaunchAsModalDialog();
            // The cancel check changes nothing here; the finally releases the dialog whether it
            // was cancelled or confirmed.
            try
            {
                if (frm.DialogResult == DialogResult.Cancel)
                    return;
            }
            finally
            {
                frm.FreeResources();
            }
        }

        /// <summary>
        /// Same as the first derivation handler but with the next three keys and the second label.
        /// </summary>
        public void OnClickChangeCustomDerivation02(
            Object sender,
            EventArgs evArgs
            )
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Compact_Set_CustomDerivation frm = new TrlDesk_Compact_Set_CustomDerivation(context, this);
            frm.Key1 = 47960;
            frm.Key2 = 47961;
            frm.Key3 = 47962;
            frm.Title = context.globalLabel.Voter_DerivationCustom02;
            frm.LaunchAsModalDialog();
            try
            {
                if (frm.DialogResult == DialogResult.Cancel)
                    return;
            }
            finally
            {
                frm.FreeResources();
            }
        }

        /// <summary>
        /// Same again for the third derivation, with its own three keys and label.
        /// </summary>
        public void OnClickChangeCustomDerivation03(
            Object sender,
            EventArgs evArgs
            )
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Compact_Set_CustomDerivation frm = new TrlDesk_Compact_Set_CustomDerivation(context, this);
            frm.Key1 = 47963;
            frm.Key2 = 47964;
            frm.Key3 = 47965;
            frm.Title = context.globalLabel.Voter_DerivationCustom03;
            frm.LaunchAsModalDialog();
            try
            {
                if (frm.DialogResult == DialogResult.Cancel)
                    return;
            }
            finally
            {
                frm.FreeResources();
            }
        }

        /// <summary>
        /// Opens the date-range dialog modally, then releases it whatever the user chose.
        /// </summary>
        public void OnClickChangeDateRange(
            Object sender,
            EventArgs evArgs
            )
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Compact_Update_DateRange frm = new TrlDesk_Compact_Update_DateRange(context, this);
            frm.LaunchAsModalDialog();
            try
            {
                if (frm.DialogResult == DialogResult.Cancel)
                    return;
            }
            finally
            {
                frm.FreeResources();
            }
        }
    }
}
