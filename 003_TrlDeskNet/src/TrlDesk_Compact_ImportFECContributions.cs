/*
 * Imports FEC contribution rows for one chosen committee into that committee's database as voter,
 * address and contribution records. PrepareControls must run first: it sets sqlcommittee and fills
 * the committee combo box, and ActionProcess reads both. ActionProcess confirms the choice and
 * opens one bulk connection, which it gives to a TrlDesk_VoterImportForeign helper. It then loads
 * every FEC row whose CommitteeId equals the committee's FEC number. Each row is copied into the
 * helper's single reusable voter, address and contribution source rows and passed to
 * ImportFECContribution, and the number of rows handed over is reported at the end.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Janus.Windows.Schedule;
using ExtCore;
using ExtDeskNet;
using TrlCore;

#pragma warning disable 3001

namespace TrlDeskNet
{
    /// <summary>
    /// Process panel with one committee picker; the import itself runs in ActionProcess.
    /// </summary>
    public class TrlDesk_Compact_ImportFECContributions : TrlDesk_Panel_Process
    {
    #region Properties - Controls

        /// <summary>
        /// Lists committees by name with CommitteeId as the item id; filled in PrepareControls.
        /// </summary>
        public ExtDesk_ComboBox ctlCommittee;

    #endregion

    #region Fields

        /// <summary>
        /// Set in PrepareControls to the primary database's committee table, so it is null until
        /// that method has run.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_Committee sqlcommittee;
        /// <summary>
        /// Created in the constructor and reused for each import; its columns and filter are set in
        /// ActionProcess just before loading.
        /// </summary>
        public TrlCore_SqlTable_FecContribution sqlfeccontribution;

    #endregion

        public TrlDesk_Compact_ImportFECContributions (TrlCore_Context context, Control controlOwner)
            : base (context, controlOwner)
        {
            sqlfeccontribution = new TrlCore_SqlTable_FecContribution (context);

            WindowId = 51715;
            WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Returns Abort for no selection, a declined confirmation, a failed connection or a
        /// cancelled Prepare or load, Cancel when the progress bar is cancelled, and OK after the
        /// loop ends normally or the helper cancels.
        /// </summary>
        public override System.Windows.Forms.DialogResult ActionProcess (object sender, System.EventArgs evArgs)
        {
            int iCount;
            ExtDesk_ListBoxItem itemCommittee;
            DialogResult res;
            TrlDesk_VoterImportForeign dlgImport;
            TrlCore_SqlTable_Voter sqlvoterSource;
            TrlCore_SqlTable_VoterAddress sqlvoteraddressSource;
            TrlCore_SqlTable_Address sqladdress;            
            TrlCore_SqlTable_Contribution sqlcontributionSource;            
            bool blnOk; 
            string strInfo, strFirst, strMiddle, strLast, strSuffix;
            int iDate, iMonth, iYear;
            int iLoop;
            ExtCore_SqlConn sqlconnBulk;
            
            iCount = 0;
            strInfo = "";
            strFirst = "";
            strMiddle = "";
            strLast = "";
            strSuffix = "";

        #region Verify input

            // SelectedIndex of -1 means no committee has been chosen.
            if (ctlCommittee.SelectedIndex == -1)
            {
                MessageBox.Show("Please select committee id");
                return DialogResult.Abort;
            }

            itemCommittee = ctlCommittee.GetItem ();

            // Verify intent
            res = ExtDesk_MessageBox.VerifyIntent (this, $"FEC contribution records will be imported for committee \"{itemCommittee.Text}\".  Do you wish to proceed?");
            if (res != System.Windows.Forms.DialogResult.OK)
                return DialogResult.Abort;

            // FindRow positions sqlcommittee on the chosen id; a null drow means the id no longer
            // matches a loaded row, so the import stops with an exception.
            sqlcommittee.FindRow (ctlCommittee.GetId ());
            if (sqlcommittee.drow==null)
                throw new ExtCore_Exception();

        #endregion
            
            // The connection is opened against the committee's database, while the error text
            // names the primary database.
            sqlconnBulk = OpenBulkConnection (sqlcommittee.sqldatabase, "Import FEC contributions");
            if (sqlconnBulk==null)
            {
                ExtDesk_MessageBox.DisplayError ($"Unable to connect to database \"{context.global.sqldatabasePrimary.DatabaseName}\".  Please retry.");            
                return DialogResult.Abort;
            }
            
            // From here on, every return, including the early ones inside the loop, passes through
            // the finally that closes sqlconnBulk.
            try
            {                

                // Only for developer sessions: if the primary database reports its audit trigger
                // status as 0, transactions on this bulk connection are not audited either.
                if (context.global.Developer)
                {
                    int iStatusFirst, iStatusSecond, iStatusAudit;

                    context.global.sqldatabasePrimary.GetTriggerStatus (out iStatusFirst, out iStatusSecond, out iStatusAudit);
                    if (iStatusAudit == 0)
                        sqlconnBulk.AuditTransactions = false;
                }

                // The helper writes through sqlconnBulk, is switched into contribution mode, and
                // is told to use the source committee id.
                dlgImport = new TrlDesk_VoterImportForeign (context);
                dlgImport.sqlconnDest = sqlconnBulk;
                dlgImport.ImportContributions = true;        
                dlgImport.UseSourceCommitteeID = true;        
                
                // Prepare builds the helper's source tables read below; it must run before
                // sqlvoterSource and the other tables are taken from it.
                dlgImport.Prepare ();
                if (dlgImport.isCancelling)
                    return DialogResult.Abort;
                
                sqlvoterSource = dlgImport.sqlvoterSource;
                sqlvoteraddressSource = dlgImport.sqlvoteraddressSource;
                // Clear followed by CreateDataRow leaves exactly one row, which every loop pass
                // overwrites before handing it to the helper.
                sqlvoteraddressSource.Clear ();
                sqlvoteraddressSource.CreateDataRow ();

                sqladdress = sqlvoteraddressSource.sqladdress;
                
                sqlcontributionSource = dlgImport.sqlcontributionSource;
                
                sqlcontributionSource.Clear ();
                sqlcontributionSource.CreateDataRow ();

                // Only these ten columns are loaded; any other column of sqlfeccontribution is not
                // filled for the loop.
                sqlfeccontribution.SelectColumn (sqlfeccontribution.CommitteeId);
                sqlfeccontribution.SelectColumn (sqlfeccontribution.Attributes);
                sqlfeccontribution.SelectColumn (sqlfeccontribution.Name);
                sqlfeccontribution.SelectColumn (sqlfeccontribution.City);
                sqlfeccontribution.SelectColumn (sqlfeccontribution.State);
                sqlfeccontribution.SelectColumn (sqlfeccontribution.ZipCode);
                sqlfeccontribution.SelectColumn (sqlfeccontribution.Employer);
                sqlfeccontribution.SelectColumn (sqlfeccontribution.Date);
                sqlfeccontribution.SelectColumn (sqlfeccontribution.Amount);
                sqlfeccontribution.SelectColumn (sqlfeccontribution.RecordNumber);
                
                // Filters on the FEC number text, not on the local CommitteeId, which is why
                // committees without an FEC number are left out of the combo box.
                sqlfeccontribution.AltWhere (sqlfeccontribution.CommitteeId, "=", sqlcommittee.FECNumber.Text);
                sqlfeccontribution.ShowProgressBarDuringLoad = true;
                sqlfeccontribution.SqlLoad ();
                if (sqlfeccontribution.CancelLoad)
                    return DialogResult.Abort;                

                // The progress range is the full loaded row count, including rows skipped below;
                // ProgressClose in the inner finally ends it on every path.
                ProgressOpen (sqlfeccontribution.dtable.Rows.Count);
                try
                {

                    for (iLoop = 0; iLoop < sqlfeccontribution.dtable.Rows.Count; iLoop++)
                    {
                        sqlfeccontribution.GetData (iLoop);

                        // iLoop is zero-based, so the first message reads "Processing row 0 of N".
                        ProgressStep ("Processing row " + iLoop.ToString () + " of " + sqlfeccontribution.dtable.Rows.Count.ToString () + ".");
                        if (ProgressCancel)
                            return DialogResult.Cancel;

                        // This database has FEC contribution files for all states, regardless of whether the committee is for any particular state
                        if (sqlvoterSource.sqldatabase.DatabaseNameProperty.ToLower() == "melberel" && sqlfeccontribution.State.Text != "MN")
                            continue;
                        
                        // Splits the single FEC Name field into five parts through the ref
                        // strings, which are then copied onto the voter source row.
                        ExtCore_Util.ExtractNameParts (context, sqlfeccontribution.Name.Text, ref strInfo, ref strFirst, ref strMiddle, ref strLast, ref strSuffix);
                                                        
                        sqlvoterSource.Title.Text = strInfo;
                        sqlvoterSource.FirstName.Text = strFirst;
                        sqlvoterSource.MiddleName.Text = strMiddle;                        
                        sqlvoterSource.LastName.Text = strLast;                                                                                
                        sqlvoterSource.Suffix.Text = strSuffix;
                        
                        sqlvoterSource.Employer.Text = sqlfeccontribution.Employer.Text;                                                

                    // Address
                        
                        sqlvoteraddressSource.SqlInitialize ();
                                                
                        // The one address is flagged as default display, mailing and main home
                        // address, with only city, state and ZIP taken from the FEC row.
                        sqlvoteraddressSource.Flag_DefaultDisplay.Data = true;
                        sqlvoteraddressSource.Flag_Mailing.Data = true;
                        sqlvoteraddressSource.Flag_MainHome.Data = true;
                        
                        sqladdress.AddressTypeId.Data = 1;
                        sqladdress.City.Text = sqlfeccontribution.City.Text;
                        sqladdress.State.Text = sqlfeccontribution.State.Text;
                        sqladdress.ZipCode.Text = sqlfeccontribution.ZipCode.Text;
                                                
                        // SetData pushes the field values set above into the reusable address row.
                        sqlvoteraddressSource.SetData ();

                    // Contribution information

                        sqlcontributionSource.SqlInitialize ();
                        sqlcontributionSource.FECRecordNumber.Text = sqlfeccontribution.RecordNumber.Text;
                        // The contribution is linked by local CommitteeId, while the load filter
                        // used the FEC number.
                        sqlcontributionSource.CommitteeId.Data = sqlcommittee.CommitteeId.Data;                        
                        // Date text is read as MMDDYYYY: for "03152020", month 3, day 15, year
                        // 2020. Any part that fails to parse skips the row, which is then not
                        // counted.
                        iMonth = ExtCore_Int32.Parse (context, sqlfeccontribution.Date.Text.Substring (0,2), out blnOk);
                        if (!blnOk)
                            continue;

                        iDate = ExtCore_Int32.Parse (context, sqlfeccontribution.Date.Text.Substring (2,2), out blnOk);
                        if (!blnOk)
                            continue;
                        
                        iYear = ExtCore_Int32.Parse (context, sqlfeccontribution.Date.Text.Substring (4,4), out blnOk);
                        if (!blnOk)
                            continue;

                        // Parsed values go straight into DateTime, which expects month 1 to 12 and
                        // a day that exists in that month.
                        sqlcontributionSource.ContributionDate.Data = new DateTime (iYear, iMonth, iDate);

                        // AmountAfterRefunds starts equal to Amount; if the parse fails, the row
                        // is skipped before SetData, so neither value is written.
                        sqlcontributionSource.Amount.Data = ExtCore_Decimal.Parse (context, sqlfeccontribution.Amount.Text, out blnOk);
                        sqlcontributionSource.AmountAfterRefunds.Data = sqlcontributionSource.Amount.Data;
                        if (!blnOk)
                            continue;
                        
                        // Writes the contribution fields into the reusable row that
                        // ImportFECContribution reads next.
                        sqlcontributionSource.SetData ();
                    
                    // Import -- foreign voter not needed

                        dlgImport.ImportFECContribution ();
                        
                        // A cancel from the helper ends the loop but still reaches the completion
                        // message and returns OK with the count so far.
                        if (dlgImport.isCancelling)
                        {                            
                            break;
                        }

                        // Counts rows handed to ImportFECContribution; rows filtered by state or
                        // with bad dates or amounts are excluded.
                        iCount++;
                    }
                }
                finally  // guaranteed to execute
                {
                    ProgressClose ();
                }

            }
            finally  // guaranteed to execute
            {
                // Runs after ProgressClose, so the progress display is closed before the
                // connection.
                sqlconnBulk.Close ();
            }
            
            // iCount is the number of rows passed to the helper, reported here as records created.
            MessageBox.Show ($"Operation complete - {iCount.ToString ()} contribution records created.");
                  
            return DialogResult.OK;
        }
        
        /// <summary>
        /// Binds sqlcommittee to the primary database's committee table and fills the combo box
        /// from rows already loaded in its dtable.
        /// </summary>
        protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            sqlcommittee = this.context.global.sqldatabasePrimary.sqlcommittees;                        
            
            Text = "Import FEC Contributions";
                   
            layout.OpenColumn ();
            
            ctlCommittee = layout.CreateComboBox ("Committee", 250, 255);
                                               
            layout.CloseColumn ();
        
            // BeginUpdate is paired with EndUpdate in the finally, so the combo box is not left
            // suspended if filling it throws.
            ctlCommittee.BeginUpdate ();

            try
            {
                for (int iLoop = 0; iLoop < sqlcommittee.dtable.Rows.Count; iLoop++)
                {
                    sqlcommittee.GetData (iLoop);
                    // Committee id 1 is never offered.
                    if (sqlcommittee.CommitteeId.Data == 1)
                        continue;

                    // Committees without an FEC number are left out, since the import selects FEC
                    // rows by that number.
                    if (sqlcommittee.FECNumber.Text == "")
                        continue;

                    ctlCommittee.Add (sqlcommittee.CommitteeName.Text, sqlcommittee.CommitteeId.Data);
                }
            }
            finally  // guaranteed to execute
            {
                
                ctlCommittee.EndUpdate ();
                
            }
                
        }

        /// <summary>
        /// Nothing to check here; ActionProcess validates the selection itself.
        /// </summary>
        public override void VerifyParameters ()
        {            
        }
    }
}
