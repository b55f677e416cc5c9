/*
 * Refreshes voter address links from the ad-hoc import table, one voter row at a time.
 * ActionProcess first checks that the voter columns it needs are selected, then builds the import
 * table's column set and opens one bulk connection for the lookups. It then walks the rows already
 * loaded in sqlvoter and finds the import row with the same state voter id. For each match,
 * Process_Detail decides whether to repoint the voter's mailing, display and registration
 * addresses to the home address, and saves any change in an audit transaction.
 */
using System;
using System.Windows.Forms;

using System.Data;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_RefreshFromAdHocImport : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Replaced by a new instance on every call to Process_PrepareTable_AdHocImport, so
        /// ActionProcess makes that call before it opens a connection or filters on this table.
        /// </summary>
        public TrlCore_SqlTable_AdHocImport sqladhocimport;
        /// <summary>
        /// Never assigned here; ActionProcess iterates rows already present in its dtable, so it
        /// must be set and filled before processing starts.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_Compact_RefreshFromAdHocImport(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            this.WindowId = 51823;
            this.WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
            ExtCore_SqlConn sqlconn = null;
            int intRet;
            int intRowsUpdated = 0;
            int intRowsDeleted = 0;
            
            // A nonzero result means a required voter column is unselected, and the method has
            // already shown which one; returning here stops the run before any connection is
            // opened.
            intRet = Process_EnsureDataPresent();
            if (intRet != 0)
            {
                ExtDesk_Util.DisplayError(ExtCore_Debug.GetSourceLoc("ActionProcess", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_RefreshFromAdHocImport.CS", 36)
                    + " - at least one required field not selected.  Review code and use Format to ensure field present.");
                return DialogResult.Cancel;
            }

            Process_PrepareTable_AdHocImport();

            // This connection serves only the import lookups and is closed in the finally block
            // even if a row throws; Process_Detail writes through a separate connection of its
            // own.
            sqlconn = sqladhocimport.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);
            // The bar's maximum is the full row count, but PerformStep runs only for rows whose
            // GetData succeeds, so failed rows leave the bar short of full.
            ProgressBar_Overall.Maximum = sqlvoter.dtable.Rows.Count;

            try
            {
                for (int index = 0; index < sqlvoter.dtable.Rows.Count; index++)
                {
                    // A failed load skips the row before the cancel check, so cancellation is
                    // noticed on the next row that loads.
                    intRet = sqlvoter.GetData(index);
                    if (intRet != 0)
                        continue;

                    if (this.CancelFlag)
                        break;
                    
                    this.ProgressBar_Overall.PerformStep();
                    // The index is zero-based, so the processed count shown excludes the current
                    // row; for the first row it reads 0.
                    Label_Overall.Text = "Refreshing " + context.global.VoterTitlePlural.ToLower() + " -- " + index.ToString() + " " + context.global.VoterTitlePlural + " processed, " + intRowsUpdated.ToString() + " updates occurred, " + intRowsDeleted.ToString() + " deletes occurred.";

                    // Rows not marked included, and voters with an empty voter number, are never
                    // looked up.
                    if (!sqlvoter.RowIncluded)
                        continue;
                    if (sqlvoter.VoterNumber.Text == "")
                        continue;

                    // see if ad hoc import matches
                    sqladhocimport.AltWhere(sqladhocimport.StateVoterId, "=", sqlvoter.VoterNumber.Text);
                    // AltWhere filters the import table on StateVoterId equal to the voter number;
                    // any nonzero read result skips the voter without an update.
                    intRet = sqladhocimport.SqlReadConditional(sqlconn);
                    if (intRet != 0)
                        continue;

                    // The counter is passed by reference because Process_Detail increments it only
                    // after it has actually saved a row.
                    Process_Detail(ref intRowsUpdated);
                       
                }
            }
            finally
            {
                sqlconn.Close();
            }

            // A cancelled run returns before the summary, so partial update counts are not
            // reported.
            if (this.CancelFlag == true)
                return DialogResult.Cancel;
            
            // report counts of updates and deletes

            String outputmessage = "Refresh operation complete, " + intRowsUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated, " + intRowsDeleted.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " deleted.";
            ExtCore_Util.DisplayResult(context, this, outputmessage);

            return DialogResult.OK;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Refresh " + context.global.VoterTitle + " From Ad-Hoc Voter Import Data.";
            layout.OpenSection();

            layout.OpenColumn();

            ExtDesk_RichTextBox richtext_GeneratorSelect = layout.CreateRichTextBox(380, 80, true);
            richtext_GeneratorSelect.SetFontBold();
            richtext_GeneratorSelect.Text = context.global.VoterTitle + " information will be refreshed based upon the the content of the ad-hoc voter import table.  ";
            richtext_GeneratorSelect.Text += "Do you wish to proceed?";

            layout.CloseColumn();

            layout.CloseSection();

            this.IncludeProgressBar = true;
            this.IncludePhaseProgressBar = false;
            this.ProgressBarWidth = 360; 
        }

        /// <summary>
        /// Acts only when the import's Street and MailStreet text are identical and the voter's
        /// four address ids are not all the same. It rebuilds a street line from the import's parts
        /// and compares it exactly, case included, with the voter's home street. On a match it
        /// points the other address ids at the home id, writes a marker into PhoneFaxExt, and saves
        /// the voter only if something actually changed.
        /// </summary>
        public void Process_Detail(ref int intRowsUpdated)
        {
            bool blnUpdated = false;
            String tempmailing;

            ExtCore_SqlConn sqlconn = null;

            // update address mailing if needed
            blnUpdated = false;

            // check if there are multiple addresses of this voter
            String temphomeaddress, tempmailingaddress;

            bool blnSameMailingAddress = false;
            bool blnMultipleAddresses = false;

            temphomeaddress = sqladhocimport.Street.Text;
            tempmailingaddress = sqladhocimport.MailStreet.Text;

            if (tempmailingaddress == temphomeaddress)
                blnSameMailingAddress = true;
            // Multiple addresses means the mailing, registration or default display id differs
            // from the main home id.
            if (sqlvoter.AddressMainHomeId.Data != sqlvoter.AddressMailingId.Data
                || sqlvoter.AddressMainHomeId.Data != sqlvoter.AddressRegistrationId.Data)
                blnMultipleAddresses = true;
            if (sqlvoter.AddressMainHomeId.Data != sqlvoter.AddressDefaultDisplayId.Data)
                blnMultipleAddresses = true;

            if (blnSameMailingAddress
                && blnMultipleAddresses)
            {
                // Parts are joined with single spaces and empty parts are skipped. For example,
                // House_Number "12", an empty prefix, StreetName "Oak", Street_Designator "St" and
                // an empty suffix produce "12 Oak St".
                tempmailing = "";

                if (sqladhocimport.House_Number.Text != "") tempmailing += sqladhocimport.House_Number.Text;
                if (sqladhocimport.Street_Prefix.Text != "")
                {
                    if (tempmailing.Length != 0) tempmailing += " ";
                    tempmailing += sqladhocimport.Street_Prefix.Text;
                }

                if (sqladhocimport.StreetName.Text != "")
                {
                    if (tempmailing.Length != 0) tempmailing += " ";
                    tempmailing += sqladhocimport.StreetName.Text;
                }

                if (sqladhocimport.Street_Designator.Text != "")
                {
                    if (tempmailing.Length != 0) tempmailing += " ";
                    tempmailing += sqladhocimport.Street_Designator.Text;
                }

                if (sqladhocimport.Street_Suffix_Dir.Text != "")
                {
                    if (tempmailing.Length != 0) tempmailing += " ";
                    tempmailing += sqladhocimport.Street_Suffix_Dir.Text;
                }

                if (sqlvoter.sqladdressHome.Street.Text == tempmailing)
                {
                    // AssignIfDifferent sets blnUpdated only when the value changes, so ids
                    // already equal to the home id do not trigger a save by themselves.
                    sqlvoter.AddressMailingId.AssignIfDifferent(sqlvoter.AddressMainHomeId.Data, ref blnUpdated);
                    sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqlvoter.AddressMainHomeId.Data, ref blnUpdated);
                    sqlvoter.AddressRegistrationId.AssignIfDifferent(sqlvoter.AddressMainHomeId.Data, ref blnUpdated);

                    // The marker is also assigned through AssignIfDifferent, so a voter already
                    // carrying it gains no change from this line.
                    sqlvoter.PhoneFaxExt.AssignIfDifferent("<ad-hoc update occurred>", ref blnUpdated);
                }
            }

            // Unchanged voters cause no write, no audit entry and no count.
            if (blnUpdated == false)
                return;

                    String outputmessage;
                    outputmessage = "Refresh Voter from Ad-Hoc Import Data: " + sqlvoter.GetDescription();

                    // sqlconn starts null and is passed by reference, so the audit transaction
                    // supplies the connection that the update and commit then use.
                    sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, outputmessage);
                    sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                    sqlvoter.CommitAuditTran(ref sqlconn);

                    intRowsUpdated++;
        }

        /// <summary>
        /// Returns 1 at the first unselected column after showing its name, and returns 0 only when
        /// all eleven columns are selected. These are the voter fields that ActionProcess and
        /// Process_Detail read or write.
        /// </summary>
        public int Process_EnsureDataPresent()
        {
            ExtCore_ArrayList arrayList = new ExtCore_ArrayList(context);
            arrayList.Add(sqlvoter.ContactId);
            arrayList.Add(sqlvoter.LastName);
            arrayList.Add(sqlvoter.FirstName);
            arrayList.Add(sqlvoter.MiddleName);
            arrayList.Add(sqlvoter.VoterNumber);

            arrayList.Add(sqlvoter.AddressMainHomeId);

            arrayList.Add(sqlvoter.AddressMailingId);

            arrayList.Add(sqlvoter.AddressDefaultDisplayId);

            arrayList.Add(sqlvoter.AddressRegistrationId);

            arrayList.Add(sqlvoter.sqladdressHome.Street);
            arrayList.Add(sqlvoter.PhoneFaxExt);

            for (int index = 0; index < arrayList.Count; index++)
            {
                ExtCore_DescObj descObj = (ExtCore_DescObj)arrayList[index];

                if (descObj.Selected == false)
                {
                    ExtDesk_Util.DisplayError(ExtCore_Debug.GetSourceLoc("Process_EnsureDataPresent", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_RefreshFromAdHocImport.CS", 248)
                        + " - column \"" + descObj.DisplayName + "\" column has not been selected.  Please add it through the Format function.  For performance reaons, especially with large lists, it's best to add the extra column before doing the Search");
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Builds a fresh import table that selects the lookup key, the name fields, and the
        /// street, apartment and mailing parts. CreateDataTable runs last, after every column has
        /// been selected.
        /// </summary>
        public void Process_PrepareTable_AdHocImport()
        {
            sqladhocimport = new TrlCore_SqlTable_AdHocImport(context);

            sqladhocimport.SelectColumn(sqladhocimport.StateVoterId);
            sqladhocimport.SelectColumn(sqladhocimport.LastName);
            sqladhocimport.SelectColumn(sqladhocimport.FirstName);
            sqladhocimport.SelectColumn(sqladhocimport.MiddleName);

            sqladhocimport.SelectColumn(sqladhocimport.Street);
            sqladhocimport.SelectColumn(sqladhocimport.House_Number);
            sqladhocimport.SelectColumn(sqladhocimport.Street_Prefix);
            sqladhocimport.SelectColumn(sqladhocimport.StreetName);
            sqladhocimport.SelectColumn(sqladhocimport.Street_Designator);
            sqladhocimport.SelectColumn(sqladhocimport.Street_Suffix_Dir);
            sqladhocimport.SelectColumn(sqladhocimport.ApartmentType);
            sqladhocimport.SelectColumn(sqladhocimport.AptNumber);
            sqladhocimport.SelectColumn(sqladhocimport.MailStreet);

            sqladhocimport.CreateDataTable();
        }
    }
}
