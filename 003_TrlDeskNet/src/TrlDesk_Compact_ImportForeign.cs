/*
 * Copies included voter records from a shared source database into the primary database. The
 * caller must set sqlvoter before PrepareControls, which uses its database name to find or insert
 * the matching sqlforeign row. VerifyParameters rejects a source that is the primary database
 * itself. ActionProcess opens a bulk connection to each database and hands both, with sqlforeign,
 * to a TrlDesk_VoterImportForeign helper. It then walks sqlvoter's view, calls
 * ImportIfNotDuplicate for each included row, and reports how many rows it processed and imported.
 */
using System;
using System.Text;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

#pragma warning disable 3001

namespace TrlDeskNet
{
    /// <summary>
    /// Process panel that imports voters from a shared database, with an option to bring their
    /// attributes.
    /// </summary>
    public class TrlDesk_Compact_ImportForeign : TrlDesk_Panel_Process
    {
    #region Properties - Controls

        public ExtDesk_CheckBox ctlLoadAttributes;
        
        /// <summary>
        /// Created only for developer sessions, so it is null otherwise.
        /// </summary>
        public ExtDesk_CheckBox ctlLoadContributions;
        
        /// <summary>
        /// Disabled while ActionProcess runs so the options cannot change during an import.
        /// </summary>
        public ExtDesk_GroupBox GroupBoxOptions;

        public ExtDesk_Label ctlExplanation;

    #endregion

        /// <summary>
        /// Built and positioned in PrepareControls on the row whose DatabaseName matches the source
        /// database.
        /// </summary>
        public TrlCore_SqlTable_Foreign sqlforeign;
        /// <summary>
        /// Source voter table; its view order and RowIncluded flag decide which rows are imported.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_Compact_ImportForeign (TrlCore_Context context, Control controlOwner)
            : base (context, controlOwner)
        {
            WindowId = 51716;
            WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Returns Abort when a connection cannot be opened or Prepare cancels, Cancel when the
        /// helper cancels, and OK otherwise, including when the progress bar's CancelFlag stops the
        /// loop early.
        /// </summary>
        public override System.Windows.Forms.DialogResult ActionProcess (object sender, System.EventArgs evArgs)
        {
            bool blnIsImported = false;
            int iImportedCount = 0, iImportableCount = 0;
            int iAttributeId;
            int iProgressStep;
            StringBuilder sbMessage = new StringBuilder (250);
            TrlDesk_VoterImportForeign dlgImport = null;
            
            // The outer finally re-enables the options on every exit, including the early returns.
            GroupBoxOptions.Enabled = false;
            try
            {

                TrlCore_SqlDatabase sqldatabaseSource  = sqlvoter.sqldatabase;

                ExtCore_SqlConn sqlconnSource = sqldatabaseSource.OpenConnection (SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk);
                if (sqlconnSource==null)
                    return DialogResult.Abort;

                // If the destination connection fails, the source connection is closed here,
                // because the inner finally that closes both has not been entered yet.
                ExtCore_SqlConn sqlconnDest = context.global.sqldatabasePrimary.OpenConnection (SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false, $"Import {context.global.VoterTitlePlural.ToLower ()} from shared database");
                if (sqlconnDest==null)
                {
                    sqlconnSource.Close ();
                    return DialogResult.Abort;
                }
                
                try
                {
                    // The bulk session on the destination is opened before the helper is given
                    // that connection.
                    sqlconnDest.CreateBulkSession ("Import " + context.global.VoterTitlePlural.ToLower () + " from shared database");

                    dlgImport = new TrlDesk_VoterImportForeign (context);
                    dlgImport.sqldatabaseSource = sqldatabaseSource;
                    dlgImport.sqlforeign = sqlforeign;
                    dlgImport.sqlconnSource = sqlconnSource;
                    dlgImport.sqlconnDest = sqlconnDest;
                    // Only the attributes checkbox is passed to the helper.
                    dlgImport.ImportAttributes = ctlLoadAttributes.Checked;

                    // Prepare must succeed before the loop; a cancel here returns Abort, and the
                    // inner finally still closes both connections.
                    dlgImport.Prepare ();
                    if (dlgImport.isCancelling)
                        return DialogResult.Abort;

                    // Sets the progress range to the view's row count, including rows that
                    // RowIncluded later skips.
                    Reset (sqlvoter.ViewRowCount);

                    for (int iLoop = 0; iLoop < sqlvoter.ViewRowCount; iLoop++)
                    {
                        sqlvoter.GetDataThruView (iLoop);
                        
                        Step ();
                        if (CancelFlag)
                            break;

                        // The status text is refreshed only on rows where iLoop is a multiple of
                        // the step: a step of 100 updates it at rows 0, 100, 200 and so on.
                        iProgressStep = TrlCore_Util.GetProgressStep (context, iLoop, context.global.Developer);
                        if (iLoop % iProgressStep == 0)
                        {
                            sbMessage.Length = 0;
                            sbMessage.AppendFormat ("Importing  {0} -- {1} processed, {2} imported.", context.global.VoterTitlePlural.ToLower (), ExtCore_Int32.GetFormatted (context, iImportableCount), ExtCore_Int32.GetFormatted (context, iImportedCount));
                            SetText (sbMessage.ToString ());
                        }

                        // The progress check runs before this test, but excluded rows are not
                        // counted as processed.
                        if (!sqlvoter.RowIncluded)
                            continue;

                        (blnIsImported, iAttributeId) = dlgImport.ImportIfNotDuplicate (sqlvoter.ContactId.Data);

                        // On a helper cancel, the counts shown do not include the current row,
                        // because both counters are incremented only after this check.
                        if (dlgImport.isCancelling)
                        {

                            sbMessage.Length = 0;
                            sbMessage.AppendFormat ("Import operation cancelled. {0} {1} processed, {2} imported.", ExtCore_Int32.GetFormatted (context, iImportableCount), context.global.VoterTitlePlural.ToLower (), ExtCore_Int32.GetFormatted (context, iImportedCount));
                            ExtCore_Util.DisplayResult (context, this, sbMessage.ToString ());
                            return DialogResult.Cancel;
                        }

                        // Processed counts every included row the helper finished; imported counts
                        // only those it reported as imported, so it is never larger.
                        iImportableCount++;
                        if (blnIsImported)
                            iImportedCount++;

                    }
                }
                finally  // guaranteed to execute
                {
                    // Both connections are closed before the summary is shown, on normal exit,
                    // cancel or exception.
                    sqlconnSource.Close ();
                    sqlconnDest.Close ();
                }

                sbMessage.Length = 0;
                sbMessage.AppendFormat ("Import operation complete. {0} {1} processed, {2} imported.", ExtCore_Int32.GetFormatted (context, iImportableCount), context.global.VoterTitlePlural.ToLower (), ExtCore_Int32.GetFormatted (context, iImportedCount));
                ExtCore_Util.DisplayResult (context, this, sbMessage.ToString ());
            }
            finally  // guaranteed to execute
            {

                GroupBoxOptions.Enabled = true;

            }

            return DialogResult.OK;
        }
        
        /// <summary>
        /// Builds sqlforeign for the source database, adding the row if needed, then lays out an
        /// explanation label and the option checkboxes.
        /// </summary>
        protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            string strMessage;
            int iRows;
            ExtCore_SqlConn sqlconn = null;

        // SqlTable_Foreign gets initialized here
            sqlforeign = new TrlCore_SqlTable_Foreign (context);             
            sqlforeign.SelectColumn (sqlforeign.ForeignId);
            sqlforeign.SelectColumn (sqlforeign.Name);
            sqlforeign.SelectColumn (sqlforeign.ShortName);
            sqlforeign.SelectColumn (sqlforeign.DatabaseName);
            sqlforeign.SelectColumn (sqlforeign.AttrID_ImportedAttributes);
            sqlforeign.SelectColumn (sqlforeign.AttrID_ImportedContributions);
            sqlforeign.SelectColumn (sqlforeign.AttrID_ImportedVoter);
            sqlforeign.SelectColumn (sqlforeign.AttrID_ImportFolder);
            sqlforeign.SelectColumn (sqlforeign.AttrID_ImportedAttributesRoot);
            sqlforeign.SelectColumn (sqlforeign.StateWideSOSList);
            
            sqlforeign.AltWhere (sqlforeign.DatabaseName, "=", sqlvoter.sqldatabase.DatabaseNameProperty);
            // The returned count decides whether the insert branch below runs.
            iRows = sqlforeign.SqlReadConditional ();

            // When the count is nonzero, a source database whose name starts with the
            // TrailBlazer_USA_ prefix (ignoring case) gets a new sqlforeign row; any other
            // database throws.
            if (iRows != 0)
            {
                // Someone deleted the primary database from the foreign database products table
                // Insert it for stand alone databases

                if (sqlvoter.sqldatabase.DatabaseNameProperty.StartsWith ("TrailBlazer_USA_", StringComparison.CurrentCultureIgnoreCase))
                {

                    // The audit transaction opens sqlconn through the ref argument, and
                    // CommitAuditTran records the insert under the table id, the new ForeignId and
                    // the row's description.
                    sqlforeign.BeginAuditTran (ref sqlconn);

                    sqlforeign.DatabaseName.Text = sqlvoter.sqldatabase.DatabaseNameProperty;
                    sqlforeign.Name.Text = sqlvoter.sqldatabase.ShortName;
                    sqlforeign.ShortName.Text = sqlvoter.sqldatabase.ShortName;
                    // The inserted row takes its name and short name from the source database, and
                    // StateWideSOSList is set to true.
                    sqlforeign.StateWideSOSList.Data = true;
                    sqlforeign.SqlInsert (sqlconn);

                    sqlforeign.CommitAuditTran (ref sqlconn, sqlforeign.TableId, sqlforeign.ForeignId.Data, sqlforeign.GetDescription ());

                }
                else
                    throw new ExtCore_Exception ();
            }
                        
            Text = $"Import from Shared Trail Blazer Database";
            
            // The explanation uses sqlforeign.Name.Text, so it shows either the loaded row's name
            // or the short name just inserted.
            strMessage = "Included " + context.global.VoterTitlePlural.ToLower () + " records will be imported from the shared database \"" + sqlforeign.Name.Text + "\" using the options specified below.";

            layout.OpenSection ();

        // Layout - Column 1
            
            layout.OpenColumn ();

            layout.OpenGroup ();
            ctlExplanation = layout.CreateLabel (strMessage, 300, 40);       
            layout.CloseGroup ();

        // Options
            
            GroupBoxOptions = layout.OpenGroup ("Options");

            if (context.global.Developer)
                ctlLoadContributions = layout.CreateCheckBox ("[Internal - Incomplete] Import contributions", 300);
                
            ctlLoadAttributes = layout.CreateCheckBox ("Import attributes", 300);
            
            layout.CloseGroup ();            
            layout.CloseColumn ();
            layout.CloseSection ();
                
            // Provides the progress bar that Reset, Step and CancelFlag drive in ActionProcess.
            IncludeProgressBar = true;
        }
        
        public override void VerifyParameters ()
        {            
            // Compares database objects directly; a source that is the primary database itself is
            // rejected, since the import would copy it into itself.
            if (sqlvoter.sqldatabase == context.global.sqldatabasePrimary)
                throw new ExtCore_Exception ();
        }
    }
}
