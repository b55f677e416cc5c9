/*
 * Finds and replaces a string inside the Street column of each included address row in sqladdress.
 * ActionProcess checks the two strings and the user's intent and makes sure the address columns it
 * needs are loaded. It then makes two passes over the rows: a dry run that counts how many streets
 * would change and, after a second confirmation, the real run. In the real run, a changed address
 * that now equals another stored address is merged into it and its row deleted; any other changed
 * address is written inside an audit transaction. sqladdress must be supplied before the panel
 * runs, which VerifyParameters checks.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ReplaceStringWithinStreet : TrlDesk_Panel_Process
    {
        public ExtCore_Delegate_TextChanged TextChanged;
        public ExtDesk_TextBox ctlStringCurrent;
        public ExtDesk_TextBox ctlStringNew;

        public TrlCore_SqlTable_Address  sqladdress;

        //  Constructors.

        public TrlDesk_Compact_ReplaceStringWithinStreet(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner)
        {
        WindowId                 =51830;
        WindowPreferenceVersion  =1;

        AutoAccept = true;  // This form enables TransferData to run every time we visit window.
        }

        //  Request notification from Panel_Process

        public override System.Windows.Forms.DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
        bool                 boolRelocate;
        bool                 boolWork;
        bool                 boolFirstTime = true;
        int                  intStatus;
        // intNames1 counts changed streets, first as a forecast and then as real updates;
        // intNames2 counts merges.
        int                  intNames1 = 0;
        int                  intNames2 = 0;
        int                  intStepSize = 1;
        DialogResult         dlgrsl;
        ExtCore_SqlConn      sqlconn = null;
        System.Text.StringBuilder  bldr = new System.Text.StringBuilder(100);
        string               strStreet;
        string               strNewstring;
        string               strTotalRows;

        string               strFind;

        strFind = ctlStringCurrent.Text;

        // An empty find string aborts with focus back on its box. An empty replacement is allowed
        // but deletes the found text, so it needs an OK first. A replacement equal to the find
        // string would change nothing, so it aborts without a message.
        if (0 == strFind.Length)
            {
            ExtDesk_Util.DisplayError("Please enter the string you'd like to find.");
            ctlStringCurrent.Focus();
            return DialogResult.Abort;
            }

        strNewstring = ctlStringNew.Text;
        if (0 == strNewstring.Length)
            {
            dlgrsl = ExtDesk_MessageBox.VerifyIntent(this, "Your replacement string is the empty string.  If that is your intent, please press OK to proceed.");
            if (dlgrsl != DialogResult.OK) return DialogResult.Abort;
            }
        if (strNewstring == ctlStringCurrent.Text)
            {
            ctlStringNew.Focus();
            return DialogResult.Abort;
            }

        //--   Double check with user

        dlgrsl = ExtDesk_MessageBox.VerifyIntent(this, 
            "Occurrences of the " + strFind.Length.ToString() + "-character string \"" + strFind + 
            "\" within the Street column will be replaced by the " +
            strNewstring.Length.ToString() + "-character string \"" + strNewstring + "\".  Do you wish to proceed?");
            if (dlgrsl != DialogResult.OK) return DialogResult.Abort;

        //   Read addresses

            sqladdress.EnsureDataPresentOpen();
            // Brackets the columns the loops read: AddressId and Street for the replacement, and
            // the rest for the duplicate lookup. If the user cancels the load, the method returns
            // Cancel before anything changes.
            sqladdress.EnsureSelected(sqladdress.AddressId);
            sqladdress.EnsureSelected(sqladdress.Street);
            sqladdress.EnsureSelected(sqladdress.Street2);
            sqladdress.EnsureSelected(sqladdress.Street3);
            sqladdress.EnsureSelected(sqladdress.City);
            sqladdress.EnsureSelected(sqladdress.State);
            sqladdress.EnsureSelected(sqladdress.NationCode);
            sqladdress.EnsureSelected(sqladdress.ZipCode);
            sqladdress.EnsureDataPresentClose();
            if (sqladdress.EnsureDataPresentCancelled) return DialogResult.Cancel;

            //--   Process source rows
            
            Reset(sqladdress.dtable.Rows.Count);
            // Formats the total once and reuses it in every progress message of both passes.
            strTotalRows = ExtCore_Int32.GetFormatted(context, sqladdress.dtable.Rows.Count);
            for (int intSub = 0; intSub < sqladdress.dtable.Rows.Count; intSub++)
                {
                //  Identify operation in progress.

                if (boolFirstTime)
                    {
                    //   Sets flags to:  Redraw and free space pump.  

                    intStepSize = TrlCore_Util.GetProgressStep(context, sqladdress.dtable.Rows.Count, context.global.Developer);
                    // GetProgressStep sets the step from the row count. Progress text and Step run
                    // only on rows whose index is a multiple of it.
                    boolFirstTime = false;
                    }
                if ((intSub % intStepSize) == 0)
                    {
                    bldr.AppendFormat("Checking {0} of {1} addresses.", ExtCore_Int32.GetFormatted(context, intSub), strTotalRows);
                    Step(intStepSize);
                    Label_Overall.Text = bldr.ToString();
                    // Clearing the builder lets it hold the next message. While fewer than 10000
                    // rows have been passed, boolFirstTime is set again, so the step is recomputed
                    // on the next row.
                    bldr.Length = 0;

                    //   Update user interface every so often.

                    if (intSub < 10000) boolFirstTime = true;
                    }

                //  Accept cancellation

                if (CancelFlag) break;

                //  Process next row.

                intStatus = sqladdress.GetData(intSub);

                // Skips a row when GetData returns a nonzero status or when RowIncluded is false.
                if (intStatus != 0) continue;

                if (!sqladdress.RowIncluded) continue;

                // Padding to 255 characters lets a find string ending in spaces match at the end
                // of a street. For Street "Main St", find "St " and replacement "Street ", the
                // padded text becomes "Main Street" plus blanks, and TrimEnd strips the blanks. A
                // street of 255 characters or more gets no padding.
                strStreet = sqladdress.Street.Text.PadRight(255);
                strStreet = strStreet.Replace(strFind, strNewstring);
                //  Clean up trailing blanks

                strStreet = strStreet.TrimEnd();

                // This pass only counts; no data changes, and the total is shown for confirmation
                // below.
                if (strStreet != sqladdress.Street.Text) intNames1++;
                }

            dlgrsl = ExtDesk_MessageBox.VerifyIntent(this, "This find/replace operation will result in " + intNames1.ToString() + " updated addresses.  Do you wish to proceed with update?");
            if (dlgrsl != DialogResult.OK) return DialogResult.Abort;
            intNames1 = 0;      // reset for real update operation

            TrlCore_SqlTable_Address sqladdress2   = new TrlCore_SqlTable_Address(context);
            TrlCore_AddressMerge     mergeAddress  = new TrlCore_AddressMerge(context);
            // sqladdress2 selects only AddressId, which is all the duplicate check compares.
            sqladdress2.SelectColumn(sqladdress2.AddressId);

            // Calls Reset again with the same row count before the real pass.
            Reset(sqladdress.dtable.Rows.Count);

            //--   Process source rows
            
            for (int intSub = 0; intSub < sqladdress.dtable.Rows.Count; intSub++)
                {
                //  Identify operation in progress.

                if (boolFirstTime)
                    {
                    //   Sets flags to:  Redraw and free space pump.  

                    intStepSize = TrlCore_Util.GetProgressStep(context, sqladdress.dtable.Rows.Count, context.global.Developer);
                    boolFirstTime = false;
                    }
                if ((intSub % intStepSize) == 0)
                    {
                    bldr.AppendFormat("Processing record {0} of {1} addresses.", ExtCore_Int32.GetFormatted(context, intSub), strTotalRows);
                    Step(intStepSize);
                    Label_Overall.Text = bldr.ToString();
                    bldr.Length = 0;

                    //   Update user interface every so often.

                    if (intSub < 10000) boolFirstTime = true;
                    }

                //  Accept cancellation

                if (CancelFlag) break;

                //  Process next row.

                intStatus = sqladdress.GetData(intSub);

                if (intStatus != 0) continue;

                if (!sqladdress.RowIncluded) continue;

                strStreet = sqladdress.Street.Text.PadRight(255);
                strStreet = strStreet.Replace(strFind, strNewstring);
                //  Clean up trailing blanks

                strStreet = strStreet.TrimEnd();

                boolWork = false;
                // AssignIfDifferent sets boolWork only when the new street differs, so unchanged
                // rows skip both the lookup and the update. The lookup below then reads the new
                // street.
                sqladdress.Street.AssignIfDifferent(strStreet, ref boolWork);
                if (!boolWork) continue;

                //  Multiple addresses may become identical when street changed.  Read addresses to see if that is the case.

                boolRelocate = false;
                intStatus = sqladdress2.ReadConditional(null, sqladdress.NationCode.Text, sqladdress.State.Text, sqladdress.City.Text, 
                            sqladdress.Street.Text, sqladdress.Street2.Text, sqladdress.Street3.Text, sqladdress.ZipCode.Text);
                // A status of 0 means an address with the same nation, state, city, streets and
                // zip was found. It counts as a duplicate only when its id differs from the row
                // being changed.
                if (intStatus == 0)
                    {
                    if (sqladdress2.AddressId.Data != sqladdress.AddressId.Data) boolRelocate = true;
                    }

                //  We are changing it to look like another address.  Moves archived data to the resulting address, also moves voter links and
                //  deletes in the case the voter/address link would be a duplicate.

                if (boolRelocate)
                    {
                    // Merges the changed address into the one found and deletes its row from the
                    // loaded table. The row is counted in intNames2 and is not updated.
                    mergeAddress.Merge_ById(null, sqladdress2.AddressId.Data, sqladdress.AddressId.Data);
                    sqladdress.drow.Delete();
                    intNames2++;

                    continue;
                    }

                //  THIS IS THE PART THAT MODIFIES THE DATABASE, AND POSSIBLY ISSUES VALIDATION PROBLEMS.

                sqladdress.BeginAuditTran(ref sqlconn, 44697, sqladdress.AddressId.Data,
                                                    "String Replaced: " + sqladdress.GetDescription());
                // Each update gets its own audit transaction, opened and committed around
                // SqlUpdate, with the address description in the audit text. sqlconn is passed by
                // reference so that the three calls share it.
                sqladdress.SqlUpdate(sqlconn, sqladdress.AddressId.Data);
                sqladdress.CommitAuditTran(ref sqlconn);

                sqladdress.SetData();

                intNames1++;
                }

            // Reports updates and merges separately. If the dry run counted 5 changes and two of
            // them matched existing addresses, this shows 3 updated and 2 merged.
            ExtCore_Util.DisplayResult(context, "String replacement operation complete -- " + intNames1.ToString() + " addresses updated, " +  intNames2.ToString() + " addresses merged.");

            return DialogResult.OK;
        }

        //  Preparation of controls.

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
        Text = "Replace String Within Street Column";

        layout.OpenSection();
        layout.OpenColumn();
            layout.OpenGroup("Replace string");
                layout.OpenColumn(80);
                layout.y += 5;

                    ctlStringCurrent = layout.CreateTextBox("Find", 240, 255);
                    ctlStringNew     = layout.CreateTextBox("Replace with", 240, 255);

                layout.CloseColumn();
            layout.CloseGroup();
        layout.CloseColumn();
        layout.CloseSection();

        ctlStringCurrent.Font  = ExtDesk_Font.LucidaConsole_10pt_Underline;
        ctlStringNew.Font      = ctlStringCurrent.Font;

        //  Controls that display results of the run.

        IncludeProgressBar  = true;
        ProgressBarWidth    = 320;
        }

        //  Parameter verification.

        public void VerifyParameters()
        {
        // ActionProcess uses sqladdress throughout, so it must be set before the panel runs.
        if (sqladdress      == null) throw new ExtCore_Exception("REQUIRED PARAMETER MISSING FROM CREATION: sqladdress");
        }
        }
}
