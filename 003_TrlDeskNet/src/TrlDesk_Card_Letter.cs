/*
 * Edits a letter in a rich text box and mail-merges it against the rows of a generic SQL table.
 * Callers register merge keywords through MapField and the MapFields_ methods, which fill
 * ArraylistTuples; PrepareControls then copies that list into the tool strip combo. Printing and
 * Edit With Merges load each qualifying row or householded tuple and pass the editor's RTF,
 * together with that list, to document.Process. The merged results are joined with page breaks in
 * a scratch rich text box. FlgMergedRTFEdit marks the editor as holding merged output, which
 * ActionPrint then prints unchanged. A separate path replaces one matched keyword at a time in
 * _Text.
 */
namespace TrlDeskNet
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.IO;
    using System.Diagnostics.Contracts;

    using Ext = ExtCore;
    using Exn = ExtCore;
    using Glo = ExtCore;
    using Sql = ExtCore;
    using Trl = TrlCore;

    using Fd = ExtDeskNet;
    using V9 = ExtCore;
    using Xcd = ExtCore;
    using Xcdr = ExtCore;


    /// <summary>
    /// sqltable, context, WindowId, the Show*Button flags and the ctlMenu* fields are not declared
    /// in this class, so they come from TrlDesk_Form_Card. This class adds the letter editor, the
    /// tool strip, the keyword mapping and the merge loops.
    /// </summary>
    public class TrlDesk_Card_Letter : TrlDeskNet.TrlDesk_Form_Card
    {
        /// <summary>
        /// Holds the selection's bullet state as OnClick_Bullet read it, just before the toggle.
        /// </summary>
        private bool Initial { get; set; }
        /// <summary>
        /// Merge keyword list: ExtCore_Tuple entries added by the MapField overloads, and null
        /// entries added by MapDivider to separate groups. Order matters, because the combo lists
        /// entries in this order and Merge_GetReplacementWord_Translate uses the first entry whose
        /// keyword matches.
        /// </summary>
        private ExtCore.ExtCore_ArrayList ArraylistTuples { get; set; }
        private ExtDeskNet.ExtDesk_Button ctlPrint { get; set; }
            
        /// <summary>
        /// Optional per-row filter that ActionPrint and ActionEditWithMerges call after a row is
        /// loaded; returning false skips that row. The householded loops never call it.
        /// </summary>
        public ExtCore.ExtCore_Delegate_RowOKToProcess RowOKToProcess { get; set; }

        /// <summary>
        /// The editable letter, assigned in PrepareControls. Its RTF is the template that every
        /// merge starts from, and its default page settings are copied onto each merged output box.
        /// </summary>
        private ExtDeskNet.ExtDesk_RichTextBox ctlLetter { get; set; }
        /// <summary>
        /// Target of Merge_ReplaceWord, which applies each replacement here over the same character
        /// span it edits in _Text.
        /// </summary>
        private ExtDeskNet.ExtDesk_RichTextBox ctlPrintLetter { get; set; }

        /// <summary>
        /// Table whose rows feed the merge. The constructor also assigns it to the inherited
        /// sqltable and registers this card as a reference on it.
        /// </summary>
        private ExtCore.ExtCore_SqlTable sqltablegeneric { get; set; }
        /// <summary>
        /// Drop-down of merge keywords on the tool strip. Index 0 is the "Insert merge field..."
        /// prompt, and dashed lines mark the groups.
        /// </summary>
        private ExtDeskNet.ExtDesk_ToolStripComboBox ctlTScombo { get; set; }
        /// <summary>
        /// Merge engine. Before each run its Keywords are set to ArraylistTuples, and before each
        /// Process call the per-row IDs are set on it.
        /// </summary>
        private TrlCore.TrlCore_Document document { get; set; }

      
        /// <summary>
        /// Number of keyword matches found by the last Merge_CalculateWords; 0 until text has been
        /// set.
        /// </summary>
        public int WordCount { get { if (_words == null) return 0; else return _words.Count; } }
        /// <summary>
        /// Clamps the stored index into the valid match range. With 3 matches and _wordIndex 7, Min
        /// gives 2. With a non-null but empty match set, Min(x, -1) is -1 and Max raises it to 0.
        /// </summary>
        public int WordIndex { get { if (_words == null) return 0; else return Math.Max(0, Math.Min(_wordIndex, WordCount - 1)); } set { _wordIndex = value; } }
        private int _wordIndex { get; set; } = 0;
        /// <summary>
        /// Matches of _MergeRegex over _Text. They must be recomputed after every edit to _Text,
        /// because each Match keeps the Index it had when it was found.
        /// </summary>
        private MatchCollection _words { get; set; }
        private ExtDeskNet.ExtDesk_PrintDocument PrintDocument1 { get; set; }

        public string CurrentWord { get { return CurrentWord_Get(); }}
        /// <summary>
        /// Setting replaces the whole buffer, recomputes the matches and returns to the first
        /// match. Getting returns the buffer with any replacements made so far.
        /// </summary>
        public string LetterText { get { return _Text.ToString(); } set { _Text = new StringBuilder(value); Merge_CalculateWords(); Merge_Reset(); } }

        /// <summary>
        /// True once the editor holds merged output instead of a template. ActionPrint then
        /// previews the editor as-is, and Edit With Merges and Save As Template refuse to run. New,
        /// Open File and Open Template set it back to false.
        /// </summary>
        private bool FlgMergedRTFEdit { get; set; } = false;

        /// <summary>
        /// Read only once, while PrepareControls_ToolStrip builds the tool strip, so it must be set
        /// before PrepareControls runs.
        /// </summary>
        public bool ShowDateRangeButton { get; set; } = false;  
        /// <summary>
        /// When non-null, merges run over these tuples instead of over the table view. Object1 is
        /// the DataRow, Object2 the addressee string, and Object4 and Object5 are the exact and
        /// partial match strings passed through to document.Process.
        /// </summary>
        public ExtCore.ExtCore_ArrayList ArraylistVoters { get; set; } = null;
        /// <summary>
        /// Tries a three-word alternative first, then two words, then one. Each word is a run of
        /// letters, digits, underscore, apostrophe or characters in the « through » code range.
        /// Words are separated by whitespace, and the token starts and ends with the « character.
        /// </summary>
        private Regex _MergeRegex = new Regex(@"«\b[A-Za-z0-9_'«-»]+\s+[A-Za-z0-9_'«-»]+\s+[A-Za-z0-9_'«-»]+\b«|«\b[A-Za-z0-9_'«-»]+\s+[A-Za-z0-9_'«-»]+\b«|«\b[A-Za-z0-9_'«-»]+\b«", RegexOptions.Compiled);
        /// <summary>
        /// Working copy of the letter for the token-at-a-time replacement path; all _words indexes
        /// refer to positions in this buffer.
        /// </summary>
        private StringBuilder _Text { get; set; } = new StringBuilder();
        /// <summary>
        /// Becomes the transaction log description of previewed output and the text given to
        /// CreateCommentTransaction before a direct print; null unless a caller sets it.
        /// </summary>
        public string StrTransactionLogDescription = null;
        
        /// <summary>
        /// Creates only the helper objects and the card settings. ctlLetter and ctlTScombo are
        /// assigned in PrepareControls, so editor actions depend on that having run.
        /// </summary>
        public TrlDesk_Card_Letter(Trl.TrlCore_Context context, ExtDeskNet.ExtDesk_Form formParent, Ext.ExtCore_SqlTable sqltablegeneric) : base(context)
        {
            ArraylistTuples = new ExtCore.ExtCore_ArrayList(context);

            ctlPrint = new ExtDeskNet.ExtDesk_Button(context);

            PrintDocument1 = new ExtDeskNet.ExtDesk_PrintDocument(context);

            WindowId = 52051;
            WindowPreferenceVersion = 1;

            // initial card settings

            this.sqltablegeneric = sqltablegeneric;

            // Both fields refer to the same table object, so inherited code that works through
            // sqltable sees the same current row that this card merges.
            sqltable = this.sqltablegeneric;
            
            // Registers this card as a holder of the table; ActionPrint logs the table's resulting
            // ReferenceCount.
            sqltablegeneric.RegisterReference(this);

            // Card chrome: a menu bar, Cancel and Print buttons, and no tab control or Apply,
            // Create and Update buttons.
            ShowMenuBar = true;
            IncludeTabControl = false;
            ShowApplyButton = false;
            ShowCreateButton = false;
            ShowCancelButton = true;
            ShowPrintButton = true;
            ShowUpdateButton = false;

            Text = "Document";
            document = new Trl.TrlCore_Document(context);
        }


        /// <summary>
        /// Merges the editor's template over every selected row and puts the joined result back
        /// into the editor for hand editing. After that, ActionPrint previews this text instead of
        /// merging again. Householded data takes the tuple path instead of the table view.
        /// </summary>
        public void ActionEditWithMerges()
        {    
            // The householded loop sets nothing itself; the flag is set here once it returns.
            if (ArraylistVoters != null)
            {
                ActionEditWithMerges_Householded();
                FlgMergedRTFEdit = true;
            }
            else
            {
                // Modal dialog that can restrict the run to a 1-based From/To range. It receives
                // the template's RTF length and the table's row count.
                var dlg = new TrlDesk_Compact_PrintControl(context, this);

                dlg.IntSize = ctlLetter.Rtf.Length;
                dlg.IntMaxCount = sqltablegeneric.dtable.Rows.Count;

                dlg.LaunchAsModalDialog();

                // The finally block frees the dialog on every exit below, including cancel and
                // merge errors.
                try
                {
                    if (dlg.DialogResult == DialogResult.Cancel)
                        return;

                    // The progress maximum is the table's total row count, while the loop may
                    // cover fewer rows.
                    var progress = new ExtDeskNet.ExtDesk_Compact_Progress(context, this, sqltablegeneric.dtable.Rows.Count); progress.Launch(); progress.SetText("Merging Documents.");

                    // Process resolves the keywords against this list, which holds the descriptors
                    // bound to the table's fields.
                    document.Keywords = ArraylistTuples;
                    
                    // Merged letters collect in this scratch box, so the editor keeps the template
                    // until the whole run finishes. Copying the page settings makes the output
                    // paginate like the editor.
                    var ctlLetterDupe = new ExtDeskNet.ExtDesk_RichTextBox(context);
                    ctlLetterDupe.myPrintDocument.DefaultPageSettings = ctlLetter.myPrintDocument.DefaultPageSettings;

                    // The dialog's values are 1-based and inclusive. Selecting From 3 To 5 gives
                    // fromI 2 and toI 5, so view rows 2, 3 and 4 are merged.
                    int fromI = 0, toI = sqltablegeneric.ViewRowCount;
                    if (dlg.ctlRange.Checked)
                    {
                        fromI = (int)dlg.ctlFrom.Value - 1;
                        toI = (int)dlg.ctlTo.Value;
                    }

                    // The total is formatted once for the "of N" text; the same variable then
                    // counts the rows visited.
                    var totalCount = toI - fromI;

                    var totalCountString = totalCount.ToString();

                    totalCount = 0;

                    // Rows skipped by the inclusion or filter tests below still advance the
                    // counter and the progress bar.
                    for (var i = fromI; i < toI; i++)
                    {
                        // Stops the loop, but the cancel test after it decides whether the
                        // collected output is kept.
                        if (progress.Cancel)
                            break;

                        totalCount++;

                        progress.SetText("Merging Documents " + totalCount.ToString() + " of " + totalCountString);

                        progress.Step();

                        // Loads the i-th row of the table's current view into the table's fields;
                        // every read below works on that row.
                        sqltablegeneric.GetDataThruView(i);

                        // Deleted rows are passed over before the optional caller filter sees
                        // them.
                        if (!sqltablegeneric.RowIncluded) // Skip Deleted Rows
                            continue;

                        if (RowOKToProcess != null)
                            if (!RowOKToProcess(sqltablegeneric))
                                continue;

                        // Each "is" test is independent. Every matching table type recomputes its
                        // related address values after the row load, and contributions and voters
                        // also copy IDs onto the document before Process runs.
                        if (sqltablegeneric is Trl.TrlCore_SqlTable_Contribution)
                        {
                            var sqlcontribution = (Trl.TrlCore_SqlTable_Contribution)sqltablegeneric;

                            sqlcontribution.sqlvoter.sqladdressDefaultDisplay.GetStreetCityStateZip();
                            sqlcontribution.sqlvoter.sqladdressHome.GetStreetCityStateZip();
                            sqlcontribution.sqlvoter.sqladdressMailing.GetStreetCityStateZip();
                            sqlcontribution.sqlvoter.sqladdressWork.GetStreetCityStateZip();

                            document.ContributionId = sqlcontribution.ContributionId.Data;
                            document.ContributionAmount = sqlcontribution.Amount.Data;
                        }

                        if (sqltablegeneric is Trl.TrlCore_SqlTable_SoftCredit)
                        {
                            var sqlsoftcredit = (Trl.TrlCore_SqlTable_SoftCredit)sqltablegeneric;

                            sqlsoftcredit.sqlvoter.sqladdressDefaultDisplay.GetStreetCityStateZip();
                            sqlsoftcredit.sqlvoter.sqladdressHome.GetStreetCityStateZip();
                            sqlsoftcredit.sqlvoter.sqladdressMailing.GetStreetCityStateZip();
                            sqlsoftcredit.sqlvoter.sqladdressWork.GetStreetCityStateZip();
                        }

                        if (sqltablegeneric is Trl.TrlCore_SqlTable_Voter)
                        {
                            var sqlvoter = (Trl.TrlCore_SqlTable_Voter)sqltablegeneric;

                            document.VoterID = sqlvoter.ContactId.Data;
                           
                            sqlvoter.sqladdressDefaultDisplay.GetStreetCityStateZip();
                            sqlvoter.sqladdressHome.GetStreetCityStateZip();
                            sqlvoter.sqladdressMailing.GetStreetCityStateZip();
                            sqlvoter.sqladdressWork.GetStreetCityStateZip();

                            document.VoterID = sqlvoter.ContactId.Data;
                        }

                        if (sqltablegeneric is Trl.TrlCore_SqlTable_PledgeHeader)
                        {
                            var sqlpledgesheader = (Trl.TrlCore_SqlTable_PledgeHeader)sqltablegeneric;

                            sqlpledgesheader.sqlvoter.sqladdressHome.GetStreetCityStateZip();
                            sqlpledgesheader.sqlvoter.sqladdressMailing.GetStreetCityStateZip();
                        }

                        if (sqltablegeneric is Trl.TrlCore_SqlTable_PledgeDetail)
                        {
                            var sqlpledgesdetail = (Trl.TrlCore_SqlTable_PledgeDetail)sqltablegeneric;

                            sqlpledgesdetail.sqlpledgeheader.sqlvoter.sqladdressHome.GetStreetCityStateZip();
                            sqlpledgesdetail.sqlpledgeheader.sqlvoter.sqladdressMailing.GetStreetCityStateZip();
                        }

                        // Every row starts again from the unmerged template. Process rewrites s in
                        // place and returns its message through sreturn.
                        string s = ctlLetter.Rtf;

                        int rcode = document.Process(ref s, i, true, out string sreturn); // 0 = success, 1 = failure

                        // A failure shows Process's message and ends the run. The editor still
                        // holds the template, because ctlLetter.Rtf is only replaced after the
                        // loop.
                        if (rcode != 0)
                        {
                            Fd.ExtDesk_Util.DisplayError(sreturn);

                            return;
                        }

                        ctlLetterDupe.AppendRtf(s);

                        // No page break follows the row at toI - 1. For a range of 3 to 5, breaks
                        // follow rows 2 and 3 but not row 4.
                        if (i + 1 != toI) // Don't add page breaks on last one per 
                            ctlLetterDupe.PageBreak();
                    }

                    // A cancelled progress dialog throws away the merged output and leaves the
                    // template in the editor.
                    if (progress.DialogResult == DialogResult.Cancel)
                    {
                        progress.Close(); return;
                    }

                    progress.Close();

                    // From here on, the editor holds merged letters rather than a template.
                    ctlLetter.Rtf = ctlLetterDupe.Rtf;

                    FlgMergedRTFEdit = true;
                }
                finally
                {
                    dlg.FreeResources();
                }
            }
        }


        /// <summary>
        /// Same merge as ActionEditWithMerges, but it walks the ArraylistVoters tuples instead of
        /// the table view. Each tuple carries the row plus the addressee and match strings for one
        /// household. It applies neither RowIncluded nor RowOKToProcess, and its caller sets
        /// FlgMergedRTFEdit afterwards.
        /// </summary>
        public void ActionEditWithMerges_Householded()
        {
            string strVoterAddressee = null;

          
            var dlg = new TrlDesk_Compact_PrintControl(context, this);

            dlg.IntSize = ctlLetter.Rtf.Length;
            dlg.IntMaxCount = ArraylistVoters.Count;

            dlg.LaunchAsModalDialog();

            try
            {
                if (dlg.DialogResult == DialogResult.Cancel)
                    return;

                // The progress maximum and the default range both come from the tuple count, not
                // the table size.
                var progress = new ExtDeskNet.ExtDesk_Compact_Progress(context, this, ArraylistVoters.Count); progress.Launch(); progress.SetText("Merging Documents.");

                document.Keywords = ArraylistTuples;

                var ctlLetterDupe = new ExtDeskNet.ExtDesk_RichTextBox(context);
                ctlLetterDupe.myPrintDocument.DefaultPageSettings = ctlLetter.myPrintDocument.DefaultPageSettings;

                // The range has the same 1-based inclusive meaning as in ActionEditWithMerges:
                // From 1 To 4 merges tuples 0 through 3.
                int fromI = 0, toI = ArraylistVoters.Count;
                if (dlg.ctlRange.Checked)
                {
                    fromI = (int)dlg.ctlFrom.Value - 1;
                    toI = (int)dlg.ctlTo.Value;
                }

                var totalCount = toI - fromI;

                var totalCountString = totalCount.ToString();

                totalCount = 0;

                for (var i = fromI; i < toI; i++)
                {
                    if (progress.Cancel)
                        break;

                    totalCount++;

                    progress.SetText("Merging Documents " + totalCount.ToString() + " of " + totalCountString);

                    progress.Step();

                    // Each entry must be an ExtCore_Tuple whose Object1 is a DataRow; the casts
                    // throw otherwise.
                    var tuple = (Ext.ExtCore_Tuple)ArraylistVoters[i];

                    var row = (DataRow)tuple.Object1;

                    strVoterAddressee = (string)tuple.Object2;
                    string strExactWordMatch = (string)tuple.Object4;
                    string strPartialWordMatch = (string)tuple.Object5;

                    // Loads this specific DataRow rather than a view position, so the output
                    // follows the order of ArraylistVoters.
                    sqltablegeneric.GetData(row);

                    // Only voter tables get their address values recomputed in this path.
                    if (sqltablegeneric is Trl.TrlCore_SqlTable_Voter)
                    {
                        var sqlvoter = (Trl.TrlCore_SqlTable_Voter)sqltablegeneric;

                        sqlvoter.sqladdressDefaultDisplay.GetStreetCityStateZip();
                        sqlvoter.sqladdressHome.GetStreetCityStateZip();
                        sqlvoter.sqladdressMailing.GetStreetCityStateZip();
                        sqlvoter.sqladdressWork.GetStreetCityStateZip();
                    }


                    string s = ctlLetter.Rtf;

                    // The addressee and the two match strings from the tuple go through to Process
                    // alongside the template.
                    int rcode = document.Process(ref s, i, true, out string sreturn, strVoterAddressee, strExactWordMatch, strPartialWordMatch); // 0 = success, 1 = failure

                    if (rcode != 0)
                    {
                        Fd.ExtDesk_Util.DisplayError(sreturn);

                        return;
                    }

                    ctlLetterDupe.AppendRtf(s);

                    if (i + 1 != toI)  // Don't add page breaks on last one per 
                        ctlLetterDupe.PageBreak();
                }

                if (progress.DialogResult == DialogResult.Cancel)
                {
                    progress.Close(); return;
                }

                progress.Close();

                ctlLetter.Rtf = ctlLetterDupe.Rtf;
            }
            finally
            {
                dlg.FreeResources();
            }
        }




        /// <summary>
        /// Prints or previews the merged letters. Editor content that is already merged, and
        /// householded tuples, are sent to their own methods first. Otherwise it collects the
        /// qualifying rows, asks for an optional range, merges each row into a scratch box and then
        /// either previews it or logs a transaction and prints.
        /// </summary>
        public override void ActionPrint()
        {
            // Diagnostic line with the table's current reference count.
            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - ref count = " + sqltablegeneric.ReferenceCount);

            // Modified 02/27/2016 to use GridControl.dataview if grid reference is not null, needed for halting and resume forecast.

            DataView dvlist;

            // Uses the grid's view when the table is attached to a grid, otherwise the table's own
            // view. A missing view is a hard error.
            if (sqltablegeneric.GridControl != null)
                dvlist = sqltablegeneric.GridControl.dataview;
            else
                dvlist = sqltablegeneric.dataview;

            if (dvlist == null)
                throw new Exn.ExtCore_Exception("dataview is not set, table = " + sqltablegeneric.SymbolicName);

            // Checked before the merged-edit branch, so even a hand-edited merge is not printed
            // once the list window has no rows.
            if (sqltablegeneric.ViewRowCount == 0)
            {
                Fd.ExtDesk_Util.DisplayError("The underlying list window no longer contains any records, so there are no letters to print.  You will need to switch to the list session, and recreate the desired content.");

                return;
            }

            // Merged editor content takes priority over householding. Once merged, the editor is
            // previewed as-is and not merged again.
            if (FlgMergedRTFEdit)
            {
                ActionPrint_EditMerges();

                return;
            }
            if (ArraylistVoters != null)
            {
                ActionPrint_Householded();

                return;
            }

            // First pass: collects the DataRows that pass the deleted-row test and the caller's
            // filter. The dialog's maximum and the range then refer to positions in this list, not
            // in the view.
            var arraylist = new ExtCore.ExtCore_ArrayList(context); // Create local array of rows that qualify for inclusion

            for (var i = 0; i < sqltablegeneric.ViewRowCount; i++)
            {
                sqltablegeneric.GetDataThruView(i);

                if (!sqltablegeneric.RowIncluded) // Skip Deleted Rows
                    continue;

                if (RowOKToProcess != null)
                    if (!RowOKToProcess(sqltablegeneric))
                        continue;

                arraylist.Add(sqltablegeneric.drow);
            }

            // Stops before the dialog when the filter leaves nothing.
            if (arraylist.Count == 0)
            {
                ExtCore.ExtCore_Util.DisplayWarning(context, "No records qualified for printing of letters.  Nothing to print.");

                return;
            }

            var dlg = new TrlDesk_Compact_PrintControl(context, this);

            dlg.IntSize = ctlLetter.Rtf.Length;
            dlg.IntMaxCount = arraylist.Count;

            dlg.LaunchAsModalDialog();

            try
            {
                if (dlg.DialogResult == DialogResult.Cancel)
                    return;

                // The progress maximum is the total table row count, not the size of the
                // qualifying list.
                var progress = new ExtDeskNet.ExtDesk_Compact_Progress(context, this, sqltablegeneric.dtable.Rows.Count); progress.Launch(); progress.SetText("Merging Documents.");

                document.Keywords = ArraylistTuples;

                var ctlLetterDupe = new ExtDeskNet.ExtDesk_RichTextBox(context);
                ctlLetterDupe.myPrintDocument.DefaultPageSettings = ctlLetter.myPrintDocument.DefaultPageSettings;

                // Unlike the other loops, fromI stays 1-based here, and the loop subtracts 1. With
                // 10 qualifying rows and no range, i runs from 0 to 9 and totalCount is 10. A
                // range of 3 to 5 gives i from 2 to 4 and totalCount 3.
                int fromI = 1, toI = arraylist.Count;
                if (dlg.ctlRange.Checked)
                {
                    fromI = (int)dlg.ctlFrom.Value;
                    toI = (int)dlg.ctlTo.Value;
                }

                int totalCount = toI - fromI + 1;

                for (int i = fromI - 1; i < toI; i++)
                {
                    if (progress.Cancel)
                        break;

                    // Reloads the captured row, so the table's fields hold this letter's data for
                    // the code below.
                    DataRow dr = (DataRow)arraylist[i];

                    sqltablegeneric.GetData(dr);

                    // Shows the 1-based position in the qualifying list next to the size of the
                    // selected range.
                    progress.SetText("Merging Documents " + (i + 1).ToString() + " of " + totalCount.ToString());

                    progress.Step();

                    if (sqltablegeneric is Trl.TrlCore_SqlTable_Contribution)
                    {
                        var sqlcontribution = (Trl.TrlCore_SqlTable_Contribution)sqltablegeneric;

                        sqlcontribution.sqlvoter.sqladdressDefaultDisplay.GetStreetCityStateZip();
                        sqlcontribution.sqlvoter.sqladdressHome.GetStreetCityStateZip();
                        sqlcontribution.sqlvoter.sqladdressMailing.GetStreetCityStateZip();
                        sqlcontribution.sqlvoter.sqladdressWork.GetStreetCityStateZip();

                        document.ContributionId = sqlcontribution.ContributionId.Data;
                        document.ContributionAmount = sqlcontribution.Amount.Data;
                    }

                    if (sqltablegeneric is Trl.TrlCore_SqlTable_SoftCredit)
                    {
                        var sqlsoftcredit = (Trl.TrlCore_SqlTable_SoftCredit)sqltablegeneric;

                        sqlsoftcredit.sqlvoter.sqladdressDefaultDisplay.GetStreetCityStateZip();
                        sqlsoftcredit.sqlvoter.sqladdressHome.GetStreetCityStateZip();
                        sqlsoftcredit.sqlvoter.sqladdressMailing.GetStreetCityStateZip();
                        sqlsoftcredit.sqlvoter.sqladdressWork.GetStreetCityStateZip();
                    }

                    if (sqltablegeneric is Trl.TrlCore_SqlTable_Voter)
                    {
                        var sqlvoter = (Trl.TrlCore_SqlTable_Voter)sqltablegeneric;

                        sqlvoter.sqladdressDefaultDisplay.GetStreetCityStateZip();
                        sqlvoter.sqladdressHome.GetStreetCityStateZip();
                        sqlvoter.sqladdressMailing.GetStreetCityStateZip();
                        sqlvoter.sqladdressWork.GetStreetCityStateZip();

                        document.VoterID = sqlvoter.ContactId.Data;
                    }

                    if (sqltablegeneric is Trl.TrlCore_SqlTable_PledgeHeader)
                    {
                        var sqlpledgesheader = (Trl.TrlCore_SqlTable_PledgeHeader)sqltablegeneric;

                        sqlpledgesheader.sqlvoter.sqladdressHome.GetStreetCityStateZip();
                        sqlpledgesheader.sqlvoter.sqladdressMailing.GetStreetCityStateZip();

                        // This path also gives the pledge header's ID to the document.
                        document.PledgeHeaderID = sqlpledgesheader.PledgeHeaderId.Data; 
                    }

                    if (sqltablegeneric is Trl.TrlCore_SqlTable_PledgeDetail)
                    {
                        var sqlpledgesdetail = (Trl.TrlCore_SqlTable_PledgeDetail)sqltablegeneric;

                        sqlpledgesdetail.sqlpledgeheader.sqlvoter.sqladdressHome.GetStreetCityStateZip();
                        sqlpledgesdetail.sqlpledgeheader.sqlvoter.sqladdressMailing.GetStreetCityStateZip();
                    }


                    string s = ctlLetter.Rtf;

                    // This path passes 0 as the row index to Process, where the other loops pass
                    // i.
                    int rcode = document.Process(ref s, 0, true, out string sreturn); // 0 = success, 1 = failure

                    // Here the progress window is closed before returning on a merge error.
                    if (rcode != 0)
                    {
                        Fd.ExtDesk_Util.DisplayError(sreturn);

                        progress.Close();

                        return;
                    }

                    ctlLetterDupe.AppendRtf(s);

                    if (i + 1 != toI) // Don't add page breaks on last one per 
                        ctlLetterDupe.PageBreak();
                }

                if (progress.DialogResult == DialogResult.Cancel)
                {
                    progress.Close();

                    return;
                }

                progress.Close();

                // Preview attaches the log description to the output box. A direct print first
                // creates the comment transaction and prints only if that returns OK.
                if (dlg.FlgPrintPreview)
                {
                    ctlLetterDupe.TransactionLogDescription = StrTransactionLogDescription;

                    ctlLetterDupe.ShowPrintPreview();
                }
                else
                {
                    var code = CreateCommentTransaction(StrTransactionLogDescription);

                    if (code != ExtCore.SqlResult.OK)
                        return;

                    ctlLetterDupe.Print();
                }
            }
            finally
            {
                dlg.FreeResources();
            }
        }

        /// <summary>
        /// Previews the editor's current content as a single document with no merging. This is used
        /// when the editor already holds merged text, and by the Print Without Merges handler.
        /// </summary>
        public void ActionPrint_EditMerges()
        {
            // If merges have been edited, then we print this "template" - single record...
            var ctlLetterDupe = new ExtDeskNet.ExtDesk_RichTextBox(context);
            ctlLetterDupe.myPrintDocument.DefaultPageSettings = ctlLetter.myPrintDocument.DefaultPageSettings;

            var rtf = ctlLetter.Rtf;

            ctlLetterDupe.AppendRtf(rtf);

            // The prefix marks the logged output as hand-edited merged text.
            ctlLetterDupe.TransactionLogDescription = "Manually Edited:" + StrTransactionLogDescription;

            ctlLetterDupe.ShowPrintPreview();
        }

        /// <summary>
        /// Householded counterpart of ActionPrint. For each tuple it loads the row, merges the
        /// template with the tuple's addressee and match strings, and then previews or prints like
        /// ActionPrint.
        /// </summary>
        public void ActionPrint_Householded()
        {
            // An empty tuple list reports an error and stops before any dialog opens.
            if (ArraylistVoters.Count == 0)
            {
                Fd.ExtDesk_Util.DisplayError("The tool for combining households failed or contains no records, so there are no letters to print.  You will need to switch to the list session, and start the letter process again.");

                return;
            }

            var dlg = new TrlDesk_Compact_PrintControl(context, this);

            dlg.IntSize = ctlLetter.Rtf.Length;
            dlg.IntMaxCount = ArraylistVoters.Count;

            dlg.LaunchAsModalDialog();

            try
            {
                if (dlg.DialogResult == DialogResult.Cancel)
                    return;

                var progress = new ExtDeskNet.ExtDesk_Compact_Progress(context, this, ArraylistVoters.Count); progress.Launch(); progress.SetText("Merging Documents.");

                document.Keywords = ArraylistTuples;

                var ctlLetterDupe = new ExtDeskNet.ExtDesk_RichTextBox(context);
                ctlLetterDupe.myPrintDocument.DefaultPageSettings = ctlLetter.myPrintDocument.DefaultPageSettings;

                // The range has the same 1-based inclusive meaning as in ActionEditWithMerges:
                // fromI is From - 1 and toI is To.
                int fromI = 0, toI = ArraylistVoters.Count;
                if (dlg.ctlRange.Checked)
                {
                    fromI = (int)dlg.ctlFrom.Value - 1;
                    toI = (int)dlg.ctlTo.Value;
                }

                int totalCount = toI - fromI;

                var totalCountString = totalCount.ToString();

                totalCount = 0;

                for (var i = fromI; i < toI; i++)
                {
                    if (progress.Cancel)
                        break;

                    totalCount++;

                    progress.SetText("Merging Documents " + totalCount.ToString() + " of " + totalCountString);

                    progress.Step();

                    var tuple = (Ext.ExtCore_Tuple)ArraylistVoters[i];

                    var row = (DataRow)tuple.Object1;

                    // ADO.NET throws when a Deleted row's current values are read, so such tuples
                    // are passed over before GetData. Detached rows are skipped as well. Skipped
                    // tuples still count toward the progress text.
                    if (row.RowState == DataRowState.Deleted)   // 05/17/2021 - added Householded tuple deleted test
                        continue;

                    if (row.RowState == DataRowState.Detached)   // 05/17/2021 - added Householded tuple deleted test
                        continue;

                    string strVoterAddressee = (string)tuple.Object2;
                    string strExactWordMatch = (string)tuple.Object4;
                    string strPartialWordMatch = (string)tuple.Object5;

                    sqltablegeneric.GetData(row);

                    if (sqltablegeneric is Trl.TrlCore_SqlTable_Voter)
                    {
                        var sqlvoter = (Trl.TrlCore_SqlTable_Voter)sqltablegeneric;

                        sqlvoter.sqladdressDefaultDisplay.GetStreetCityStateZip();
                        sqlvoter.sqladdressHome.GetStreetCityStateZip();
                        sqlvoter.sqladdressMailing.GetStreetCityStateZip();
                        sqlvoter.sqladdressWork.GetStreetCityStateZip();

                        // Only voter tables pass a voter ID here; no other table type is given any
                        // ID in this loop.
                        document.VoterID = sqlvoter.ContactId.Data;
                    }

                    string s = ctlLetter.Rtf;

                    int rcode = document.Process(ref s, i, true, out string sreturn, strVoterAddressee, strExactWordMatch, strPartialWordMatch); // 0 = success, 1 = failure

                    if (rcode != 0)
                    {
                        Fd.ExtDesk_Util.DisplayError(sreturn);

                        return;
                    }

                    ctlLetterDupe.AppendRtf(s);

                    if (i + 1 != toI)  // Don't add page breaks on last one per 
                        ctlLetterDupe.PageBreak();
                }

                if (progress.DialogResult == DialogResult.Cancel)
                {
                    progress.Close(); return;
                }

                progress.Close();

                if (dlg.FlgPrintPreview)
                {
                    ctlLetterDupe.TransactionLogDescription = StrTransactionLogDescription;

                    ctlLetterDupe.ShowPrintPreview();
                }
                else
                {
                    var code = CreateCommentTransaction(StrTransactionLogDescription);

                    if (code != ExtCore.SqlResult.OK)
                        return;

                    ctlLetterDupe.Print();
                }
            }
            finally
            {
                dlg.FreeResources();
            }
        }

        /// <summary>
        /// Same path as Print; the print-control dialog's FlgPrintPreview decides between preview
        /// and printing.
        /// </summary>
        public void ActionPrintPreview()
        {
            ActionPrint();
        }

        /// <summary>
        /// Returns the text of the match at the clamped WordIndex, or an empty string when no
        /// matches exist.
        /// </summary>
        public string CurrentWord_Get()
        {
            if (_words == null || _words.Count == 0)
                return string.Empty;

            Match word = _words[WordIndex];
            return word.Value;
        }
        /// <summary>
        /// Hands control to the base form under formParent and then opens this card through the
        /// base dialog call.
        /// </summary>
        public void Launch(Fd.ExtDesk_Form formParent)
        {
            TakeControl(formParent, null, 0);

            CallDialogDepending(this);
        }
        public void MapData()
        {
        }
        /// <summary>
        /// Adds a null entry. The combo shows it as a dashed line, except when it is the first
        /// entry, and keyword lookup skips it.
        /// </summary>
        public void MapDivider() // map to a new division in combo
        {
            ArraylistTuples.Add(null);
        }

        /// <summary>
        /// Binds a keyword to a field descriptor. Merge_GetReplacementWord_Translate reads the
        /// keyword from the tuple's String1 and the descriptor from Object2.
        /// </summary>
        public void MapField(string strKeyword, Xcd.ExtCore_DescObj descobjx)  // map to column... effectively do mapping of available a words
        {
            var tuple = new ExtCore.ExtCore_Tuple(context, strKeyword, descobjx);

            ArraylistTuples.Add(tuple);
        }

        /// <summary>
        /// Hidden entries still resolve in Merge_GetReplacementWord_Translate, which never checks
        /// Bool6. Only the combo leaves them out, when both Object6 and Bool6 are set.
        /// </summary>
        public void MapField(string strKeyword, Xcd.ExtCore_DescObj descobjx, bool flgHide)  // map to column... effectively do mapping of available a words
        {
            var tuple = new ExtCore.ExtCore_Tuple(context, strKeyword, descobjx);

            if (flgHide)
                tuple.Bool6 = true;

            ArraylistTuples.Add(tuple);
        }

        /// <summary>
        /// The second descriptor is a fallback: a string descriptor whose text is blank yields the
        /// second descriptor's text instead.
        /// </summary>
        public void MapField(string strKeyword, Xcd.ExtCore_DescObj descobjx, Xcd.ExtCore_DescObj descobj2x)  // map to column... effectively do mapping of available a words
         {
            var tuple = new ExtCore.ExtCore_Tuple(context, strKeyword, descobjx, descobj2x);

            ArraylistTuples.Add(tuple);
        }

        public void MapField(string strKeyword, Xcd.ExtCore_DescObj descobjx, Xcd.ExtCore_DescObj descobj2x, bool flgHide)  // map to column... effectively do mapping of available a words
        {
            var tuple = new ExtCore.ExtCore_Tuple(context, strKeyword, descobjx, descobj2x);

            if (flgHide)
                tuple.Bool6 = true;

            ArraylistTuples.Add(tuple);
        }

        /// <summary>
        /// For date descriptors, Merge_GetReplacementWord_Translate uses the tuple's Object3 as the
        /// format string, with "MMMM dd, yyyy" when it is empty or null.
        /// </summary>
        public void MapField(string strKeyword, Xcd.ExtCore_DescObj descobjx, string strFormat)  // map to column... effectively do mapping of available a words
        {
            var tuple = new ExtCore.ExtCore_Tuple(context, strKeyword , descobjx, strFormat);

            ArraylistTuples.Add(tuple);
        }

        public void MapField(string strKeyword, string strRefID, int intQuaryID, ExtCore.ExtCore_DescObj descobjx)  // map to column... effectively do mapping of available a words
        {
            var tuple = new ExtCore.ExtCore_Tuple(context, strKeyword, strRefID, intQuaryID, descobjx);

            ArraylistTuples.Add(tuple);
        }

        /// <summary>
        /// Adds four divider-separated groups, one for each address kind. Each group holds street
        /// lines, city, state, postal code, the combined address block and county.
        /// </summary>
        public void MapFields_Contact_Address(Trl.TrlCore_SqlTable_Voter sqlvoter)
        {
            MapDivider();

            MapField("Default Display Street", sqlvoter.sqladdressDefaultDisplay.Street);
            MapField("Default Display Street2", sqlvoter.sqladdressDefaultDisplay.Street2);
            MapField("Default Display Street3", sqlvoter.sqladdressDefaultDisplay.Street3);
            MapField("Default Display City", sqlvoter.sqladdressDefaultDisplay.City);
            MapField("Default Display State", sqlvoter.sqladdressDefaultDisplay.State);
            MapField("Default Display PostalCode", sqlvoter.sqladdressDefaultDisplay.ZipCode);
            MapField("Default Display Address Block", sqlvoter.sqladdressDefaultDisplay.StreetCityStateZipBlock);
            MapField("Default Display County", sqlvoter.sqladdressDefaultDisplay.County);

            MapDivider();

            MapField("Home Street", sqlvoter.sqladdressHome.Street);
            MapField("Home Street2", sqlvoter.sqladdressHome.Street2);
            MapField("Home Street3", sqlvoter.sqladdressHome.Street3);
            MapField("Home City", sqlvoter.sqladdressHome.City);
            MapField("Home State", sqlvoter.sqladdressHome.State);
            MapField("Home PostalCode", sqlvoter.sqladdressHome.ZipCode);
            MapField("Home Address Block", sqlvoter.sqladdressHome.StreetCityStateZipBlock);
            MapField("Home County", sqlvoter.sqladdressHome.County);

            MapDivider();

            MapField("Mail Street", sqlvoter.sqladdressMailing.Street);
            MapField("Mail Street2", sqlvoter.sqladdressMailing.Street2);
            MapField("Mail Street3", sqlvoter.sqladdressMailing.Street3);
            MapField("Mail City", sqlvoter.sqladdressMailing.City);
            MapField("Mail State", sqlvoter.sqladdressMailing.State);
            MapField("Mail PostalCode", sqlvoter.sqladdressMailing.ZipCode);
            MapField("Mail Address Block", sqlvoter.sqladdressMailing.StreetCityStateZipBlock);
            MapField("Mail County", sqlvoter.sqladdressMailing.County);

            MapDivider();

            MapField("Work Street", sqlvoter.sqladdressWork.Street);
            MapField("Work Street2", sqlvoter.sqladdressWork.Street2);
            MapField("Work Street3", sqlvoter.sqladdressWork.Street3);
            MapField("Work City", sqlvoter.sqladdressWork.City);
            MapField("Work State", sqlvoter.sqladdressWork.State);
            MapField("Work PostalCode", sqlvoter.sqladdressWork.ZipCode);
            MapField("Work Address Block", sqlvoter.sqladdressWork.StreetCityStateZipBlock);
            MapField("Work County", sqlvoter.sqladdressWork.County);
        }
        /// <summary>
        /// Phone numbers and email address, preceded by a divider.
        /// </summary>
        public void MapFields_Contact_Contact(Trl.TrlCore_SqlTable_Voter sqlvoter)
        {
            MapDivider();

            MapField("CellPhone", sqlvoter.PhoneCell);
            MapField("HomePhone", sqlvoter.PhoneHome);
            MapField("WorkPhone", sqlvoter.PhoneBus);

            MapField("Email", sqlvoter.EmailAddress);
        }
        /// <summary>
        /// Name fields, preceded by a divider. The same FirstName descriptor appears under two
        /// keywords, one of them hidden.
        /// </summary>
        public void MapFields_Contact_Name(Trl.TrlCore_SqlTable_Voter sqlvoter)
        {
            MapDivider();

            MapField("Title", sqlvoter.Title);
            // Hidden from the combo, but a template that already contains this keyword still
            // resolves it.
            MapField("FirstName", sqlvoter.FirstName, true); // hide first name as possibility...  Test First Name to see if not an organization 02/21/2019
            MapField("FirstName / OrganizationName", sqlvoter.FirstName);
            MapField("MiddleName", sqlvoter.MiddleName);
            MapField("LastName", sqlvoter.LastName);
            MapField("Suffix", sqlvoter.Suffix);
            MapField("NickName", sqlvoter.NickName);
            // Yields NickName when it is not blank and FirstName otherwise. NickName "  " with
            // FirstName "Ann" gives "Ann". The Or-capitalised variant below has a different
            // keyword, because keyword comparison is case-sensitive.
            MapField("NickName or FirstName", sqlvoter.NickName, sqlvoter.FirstName);
            MapField("NickName Or FirstName", sqlvoter.NickName, sqlvoter.FirstName, true); // hide this one, it's good to combine NickName or FirstName to avoid blanks, but don't show
        }
        /// <summary>
        /// Twelve user text fields, three user dates and three user amounts, in divider-separated
        /// groups.
        /// </summary>
        public void MapFields_Contact_User(Trl.TrlCore_SqlTable_Voter sqlvoter)
        {
            MapDivider();

            MapField("User001", sqlvoter.User001);
            MapField("User002", sqlvoter.User002);
            MapField("User003", sqlvoter.User003);
            MapField("User004", sqlvoter.User004);
            MapField("User005", sqlvoter.User005);
            MapField("User006", sqlvoter.User006);
            MapField("User007", sqlvoter.User007);
            MapField("User008", sqlvoter.User008);
            MapField("User009", sqlvoter.User009);
            MapField("User010", sqlvoter.User010);
            MapField("User011", sqlvoter.User011);
            MapField("User012", sqlvoter.User012);

            MapDivider();

            MapField("UserDate01", sqlvoter.UserDate1);
            MapField("UserDate02", sqlvoter.UserDate2);
            MapField("UserDate03", sqlvoter.UserDate3);

            MapDivider();

            MapField("UserAmount01", sqlvoter.UserDecimal01);
            MapField("UserAmount02", sqlvoter.UserDecimal02);
            MapField("UserAmount03", sqlvoter.UserDecimal03);
        }
        /// <summary>
        /// Full keyword set for contribution tables: gift details, then the donor's name,
        /// household, primary contact, addresses, contact details, personal fields, user fields and
        /// date formats.
        /// </summary>
        public void MapFields_Contribution(Trl.TrlCore_SqlTable_Contribution sqlcontribution)
        {
            MapField("Contribution Date", sqlcontribution.ContributionDate);
            MapField("Amount Contribution", sqlcontribution.Amount);
            MapField("Tax Deductible Amount", sqlcontribution.AmountTaxDeductible);
            MapField("Contribution Total YTD", sqlcontribution.sqlvoter.ContributionTotalYTD);
            MapField("Check #", sqlcontribution.CheckNumber);
            MapField("Payment Method", sqlcontribution.PaymentMethodName);
            MapField("Recurrence Type", sqlcontribution.sqlrecurrencetype.DescriptionDefault);
            MapField("ContributionID", sqlcontribution.ContributionId);
            // The ID keyword's text depends on the configured voter title, so templates saved
            // under one title do not match keywords built under another.
            MapField(context.@global.VoterTitle + "ID", sqlcontribution.ContactId);
            MapField("In-Kind Category Name", sqlcontribution.sqlnonmonetarytype.Description);
            MapField("In-Kind Description", sqlcontribution.NonMonetaryDescription);
            MapField("Contribution Memo", sqlcontribution.MemoText);
            MapField("Event Name", sqlcontribution.sqlevent.EventName);

            // The fund allocation and memorial block is added only when the application mode
            // equals this specific value.
            if (context.@global.ApplMode == 43958)
            {
                MapDivider();

                MapField("Allocation Fund", sqlcontribution.AllocationFund);
                MapField("Amount Allocated", sqlcontribution.AmountAllocatedToFunds);
                MapField("Amount Unallocated", sqlcontribution.AmountUnallocated);
                MapField("Fund Allocation Table", null);
                MapField("Memorial/Honorarium Type", sqlcontribution.sqlmemorialtype.Description);
                MapField("Memorial Person", sqlcontribution.MemorialPerson);
            }

            MapFields_Contact_Name(sqlcontribution.sqlvoter);

            MapDivider();

            MapField("Household Envelope Name", sqlcontribution.sqlvoter.sqlhousehold.EnvelopeName);
            MapField("Household Salutation Name", sqlcontribution.sqlvoter.sqlhousehold.SalutationName);

            MapFields_PrimaryContact(sqlcontribution.sqlvoter);

            MapFields_Contact_Address(sqlcontribution.sqlvoter);
            MapFields_Contact_Contact(sqlcontribution.sqlvoter);

            MapDivider();

            MapField("BirthDate", sqlcontribution.sqlvoter.BirthDate);
            MapField("Employer", sqlcontribution.sqlvoter.Employer);
            MapField("JobTitle", sqlcontribution.sqlvoter.JobTitle);

            MapFields_Contact_User(sqlcontribution.sqlvoter);

            MapFields_DateFormats();
        }

        /// <summary>
        /// Adds seven keywords named after their own format strings, all sharing one date
        /// descriptor.
        /// </summary>
        public void MapFields_DateFormats()
        {
            // 11/08/2020
            var descDateTime = new ExtCore.ExtCore_DescDateTime(context);

            // The date is captured when mapping runs, not when a letter is merged, so each keyword
            // renders that same moment in its own format.
            descDateTime.Data = DateTime.Now;

            MapDivider();
            MapField("MM/dd/yyyy", descDateTime, "MM/dd/yyyy");
            MapField("MMMM dd, yyyy", descDateTime, "MMMM dd, yyyy");
            MapField("yyMMdd", descDateTime, "yyMMdd");
            MapField("MM/dd/yyyy hh:mm:ss", descDateTime, "MM/dd/yyyy hh:mm:ss");
            MapField("MM-dd-yy", descDateTime, "MM-dd-yy");
            MapField("dd-MM-yyyy", descDateTime, "dd-MM-yyyy");
            MapField("dd/MM/yyyy", descDateTime, "dd/MM/yyyy");
        }


        /// <summary>
        /// Keyword set for pledge detail rows. It draws mostly on the parent pledge header and that
        /// header's contact.
        /// </summary>
        public void MapFields_PledgeDetail(Trl.TrlCore_SqlTable_PledgeDetail sqlpledgedetail)
        {
            MapField("Pledge Date Original", sqlpledgedetail.sqlpledgeheader.PledgeDate);
            MapField("Date Due", sqlpledgedetail.DateDue);
            // Two keywords bound to the same due date, so templates may use either spelling.
            MapField("Due Date", sqlpledgedetail.DateDue);

            MapField("First Scheduled Pmt Date", sqlpledgedetail.sqlpledgeheader.FirstScheduledPaymentDate);
            MapField("Last Scheduled Pmt Date", sqlpledgedetail.sqlpledgeheader.LastScheduledPaymentDate);

            MapField("Pledge Amount", sqlpledgedetail.sqlpledgeheader.OriginalAmount);
            MapField("Amount Pledged Original", sqlpledgedetail.sqlpledgeheader.Amount);
            MapField("Amount Received", sqlpledgedetail.sqlpledgeheader.AmountReceived);
            MapField("Payment Amount Due", sqlpledgedetail.Amount);
            MapField("Pledge Balance", sqlpledgedetail.sqlpledgeheader.AmountOpen);

            MapField("Pledge Note", sqlpledgedetail.sqlpledgeheader.PledgeNote);

            MapField("Event", sqlpledgedetail.sqlpledgeheader.sqlevent.EventName);

            MapFields_Contact_Name(sqlpledgedetail.sqlpledgeheader.sqlvoter);

            MapDivider();

            MapField("Household Envelope Name", sqlpledgedetail.sqlpledgeheader.sqlvoter.sqlhousehold.EnvelopeName);
            MapField("Household Salutation Name", sqlpledgedetail.sqlpledgeheader.sqlvoter.sqlhousehold.SalutationName);

            MapFields_Contact_Contact(sqlpledgedetail.sqlpledgeheader.sqlvoter);

            MapDivider();

            MapField("Pledge Detail ID #", sqlpledgedetail.PledgeDetailId);
            MapField("Pledge Header ID #", sqlpledgedetail.PledgeHeaderId);
            MapField(context.@global.VoterTitle + "ID", sqlpledgedetail.VoterId);

            MapFields_Contact_Address(sqlpledgedetail.sqlpledgeheader.sqlvoter);

            MapDivider();

            MapField("BirthDate", sqlpledgedetail.sqlpledgeheader.sqlvoter.BirthDate);
            MapField("Employer", sqlpledgedetail.sqlpledgeheader.sqlvoter.Employer);
            MapField("JobTitle", sqlpledgedetail.sqlpledgeheader.sqlvoter.JobTitle);

            MapFields_PrimaryContact(sqlpledgedetail.sqlpledgeheader.sqlvoter);

            MapFields_DateFormats();
        }

        /// <summary>
        /// Keyword set for pledge header rows: pledge terms, contact name, household names, primary
        /// contact, note, address and contact details, event and date formats.
        /// </summary>
        public void MapFields_PledgeHeader(Trl.TrlCore_SqlTable_PledgeHeader sqlpledgeheader)
        {
            MapField("Pledge Date", sqlpledgeheader.PledgeDate);
            MapField("Pledge Amount", sqlpledgeheader.Amount);

            MapField("Number of payments", sqlpledgeheader.NumberScheduledPayments);
            MapField("First Due Date", sqlpledgeheader.FirstScheduledPaymentDate);
            MapField("Last Due Date", sqlpledgeheader.LastScheduledPaymentDate);

            MapField("Amount Received", sqlpledgeheader.AmountReceived);
            MapField("Amount Open", sqlpledgeheader.AmountOpen);

            MapField("Pledge Detail Table", null);

            MapFields_Contact_Name(sqlpledgeheader.sqlvoter);

            MapDivider();

            MapField("Household Name", sqlpledgeheader.sqlvoter.sqlhousehold.HouseholdName);
            MapField("Household Envelope Name", sqlpledgeheader.sqlvoter.sqlhousehold.EnvelopeName);
            MapField("Household Salutation Name", sqlpledgeheader.sqlvoter.sqlhousehold.SalutationName);

            MapFields_PrimaryContact(sqlpledgeheader.sqlvoter);

            MapDivider();

            MapField("Special Instructions - note", sqlpledgeheader.PledgeNote);

            MapFields_Contact_Address(sqlpledgeheader.sqlvoter);
            MapFields_Contact_Contact(sqlpledgeheader.sqlvoter);

            MapDivider();

            MapField("Event", sqlpledgeheader.sqlevent.EventName);

            MapFields_DateFormats();
        }

        /// <summary>
        /// Name fields of the contact's primary contact, under a "PrimaryContact:" prefix,
        /// including the NickName-or-FirstName fallback pair.
        /// </summary>
        public void MapFields_PrimaryContact(Trl.TrlCore_SqlTable_Voter sqlvoter)
        {
            MapDivider();
            MapField("PrimaryContact:Title", sqlvoter.sqlvoterPrimaryContact.Title);
            MapField("PrimaryContact:FirstName", sqlvoter.sqlvoterPrimaryContact.FirstName);
            MapField("PrimaryContact:MiddleName", sqlvoter.sqlvoterPrimaryContact.MiddleName);
            MapField("PrimaryContact:LastName", sqlvoter.sqlvoterPrimaryContact.LastName);
            MapField("PrimaryContact:Suffix", sqlvoter.sqlvoterPrimaryContact.Suffix);
            MapField("PrimaryContact:NickName", sqlvoter.sqlvoterPrimaryContact.NickName);
            MapField("PrimaryContact:NickName or FirstName", sqlvoter.sqlvoterPrimaryContact.NickName, sqlvoter.sqlvoterPrimaryContact.FirstName);
        }

        /// <summary>
        /// Soft credit keywords mix two contacts. "Donor ..." keys come from the contribution's
        /// contact, while the unprefixed name, address and user keys come from the soft credit's
        /// own contact.
        /// </summary>
        public void MapFields_SoftCredit(Trl.TrlCore_SqlTable_SoftCredit sqlsoftcredit)
        {
            var sqlcontribution = sqlsoftcredit.sqlcontribution;

            var sqlcontribution_voter = sqlcontribution.sqlvoter;

            var sqlsoftcredit_voter = sqlsoftcredit.sqlvoter;

            MapField("Contribution Date", sqlcontribution.ContributionDate);
            MapField("Amount Contribution", sqlcontribution.Amount);

            MapField("In-Kind Item Description", sqlcontribution.sqlnonmonetarytype.Description);
            MapField("Contribution Memo", sqlcontribution.MemoText);

            MapField("Memorial/Honorarium Type", sqlcontribution.sqlmemorialtype.Description);
            MapField("Memorial/Honorarium Person", sqlcontribution.MemorialPerson);

            MapDivider();

            MapField("Donor NickName Or FirstName", sqlcontribution_voter.NickName, sqlcontribution_voter.FirstName);

            MapField("Donor Title", sqlcontribution_voter.Title); 

            MapField("Donor NickName", sqlcontribution_voter.NickName);
            MapField("Donor FirstName", sqlcontribution_voter.FirstName);
            MapField("Donor LastName", sqlcontribution_voter.LastName);
            MapField("Donor MiddleName", sqlcontribution_voter.MiddleName);
            MapField("Donor Suffix", sqlcontribution_voter.Suffix);

            MapFields_Contact_Name(sqlsoftcredit_voter);
            
            MapFields_PrimaryContact(sqlsoftcredit_voter);

            MapDivider();

            MapField("Envelope Name", sqlsoftcredit.EnvelopeName);
            MapField("Salutation Name", sqlsoftcredit.SalutationName);

            MapFields_Contact_Address(sqlsoftcredit_voter);
            MapFields_Contact_Contact(sqlsoftcredit_voter);

            MapDivider();

            MapField("BirthDate", sqlsoftcredit_voter.BirthDate);
            MapField("Employer", sqlsoftcredit_voter.Employer);
            MapField("JobTitle", sqlsoftcredit_voter.JobTitle);

            MapFields_Contact_User(sqlsoftcredit_voter);

            MapFields_DateFormats();
        }

        /// <summary>
        /// Recomputes every keyword match over the current buffer; called after every change to
        /// _Text.
        /// </summary>
        private void Merge_CalculateWords()
        {
            _words = _MergeRegex.Matches(_Text.ToString());
        }

        /// <summary>
        /// Single entry point for a token's replacement text; it delegates to the translation
        /// method.
        /// </summary>
        public string Merge_GetReplacementWord(string CurrentWord) 
        { 
            return Merge_GetReplacementWord_Translate(CurrentWord); 
        } 

        /// <summary>
        /// Looks up the first tuple whose keyword, wrapped in « and », equals the token, and
        /// renders its descriptor. Strings return their text, or the second descriptor's text when
        /// blank. Dates use Object3 as their format. Decimals use the current culture's currency
        /// format. An unknown token returns an empty string; other cases return the token
        /// unchanged.
        /// </summary>
        public string Merge_GetReplacementWord_Translate(string CurrentWord)
        {
            int i;

            ExtCore.ExtCore_Tuple tuple = null;

            for (i = 0; i < ArraylistTuples.Count; i++)
            {
                tuple = (ExtCore.ExtCore_Tuple)ArraylistTuples[i];

                // Debug trace of every tuple examined.
                System.Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc() + " arrayListTuples " + ArraylistTuples[i]);

                if (tuple == null) // divider entry
                    continue;

                // Comparison is exact and case-sensitive against «keyword».
                string strKeyword = "«" + tuple.String1 + "»";

                if (strKeyword == CurrentWord)
                    break;
            }

            // The loop only reaches Count without breaking when no tuple matched, including when
            // the list is empty.
            if (i == ArraylistTuples.Count)  // Merge Word Not Found!!!  - Return to prevent crash, since this is a real possibility...
                return "";

            ExtCore.ExtCore_DescObj descObj = (ExtCore.ExtCore_DescObj)tuple.Object2;

            // A string is returned untrimmed when it has any non-space text; the caller trims it.
            if (descObj is ExtCore.ExtCore_DescString)
            {
                var strDesc = (ExtCore.ExtCore_DescString)descObj;

                if (strDesc.Text.Trim() != "")
                    return strDesc.Text;

                // The fallback descriptor is used only when it is a string descriptor. Any other
                // non-null Object3 falls through to return the token itself.
                if (tuple.Object3 != null)
                {
                    descObj = (ExtCore.ExtCore_DescObj)tuple.Object3;

                    if (descObj is ExtCore.ExtCore_DescString)
                    {
                        strDesc = (ExtCore.ExtCore_DescString)descObj;

                        return strDesc.Text;
                    }
                }
                else
                    return "";
            }

            else
                if (descObj is ExtCore.ExtCore_DescDateTime)
            {
                // Object3 carries the format for dates. For example, "yyMMdd" gives two-digit
                // year, month and day with no separators.
                var descdatetime = (ExtCore.ExtCore_DescDateTime)descObj;

                //tuple.Object3  used for column text or tag - for dates, this is the format string used on a description date time object;

                if ((string)tuple.Object3 == "" || tuple.Object3 == null)
                    return descdatetime.Data.ToString("MMMM dd, yyyy");

                return descdatetime.Data.ToString((string)tuple.Object3);
            }
            else if (descObj is ExtCore.ExtCore_DescDecimal)
                {
                    // The "c" format follows the current culture, so currency symbol and decimals
                    // vary by machine setting.
                    var descdecimal = (ExtCore.ExtCore_DescDecimal)descObj;

                    return descdecimal.Data.ToString("c");
                }
            else
                MessageBox.Show("why " + CurrentWord + " ok must be of " + descObj.ToString());

            // Reached when a string's fallback is not a string descriptor, or after the message
            // for an unsupported descriptor type; the token is left as it was.
            return CurrentWord;
        }

        /// <summary>
        /// Replaces the current keyword match in _Text with its translated value and mirrors the
        /// change in ctlPrintLetter. WordIndex is not changed. After the rescan the same index
        /// points to the next token, unless the replacement text itself matches the pattern.
        /// </summary>
        public void Merge_ReplaceWord()
        {
            if (_words == null || _words.Count == 0 || CurrentWord.Length == 0)
            {
                MessageBox.Show("No text or current word");

                return;
            }

            int index = WordIndex;

            var word = _words[index];   // this is a match when using regular expression... (m)

            int indexstart = word.Index;

            var wordLength = word.Length;

            // Removal and insertion happen at the match's start. A 12-character token at index 40
            // replaced by "Ann" shortens the text by 9 and shifts every later match 9 characters
            // left.
            _Text.Remove(indexstart, wordLength);

            var newWord = Merge_GetReplacementWord(CurrentWord);

            _Text.Insert(indexstart, newWord.Trim());

            // Uses the span computed on _Text, so this only lines up while ctlPrintLetter's text
            // matches the buffer up to that point.
            ctlPrintLetter.Select(indexstart, wordLength);

            ctlPrintLetter.SelectedText = newWord.Trim();

            // Required, because the old Match indexes are stale after the edit.
            Merge_CalculateWords();
        }

        /// <summary>
        /// Only the index is reset; the matches themselves come from Merge_CalculateWords.
        /// </summary>
        private void Merge_Reset()
        {
            _wordIndex = 0;
        }
        

        /// <summary>
        /// Types the chosen keyword into the editor at the caret. The prompt at index 0 and the
        /// dashed separator lines are ignored.
        /// </summary>
        public void OnClick_AddWord(Object sender, System.EventArgs evArgs)
        {
            if (ctlTScombo.SelectedIndex == 0)
                return;

            if (ctlTScombo.Text.StartsWith("----"))
                return;

            ctlLetter.Focus();

            // SendKeys sends the text as keystrokes to the focused control, which is why the
            // editor is focused first. Characters such as + ^ % ~ ( ) { } are SendKeys codes
            // rather than literal text.
            System.Windows.Forms.SendKeys.Send(ctlTScombo.Text);
        }

        public void OnClick_Background(Object sender, System.EventArgs evArgs)
        {
        }

        /// <summary>
        /// Toggles bold by testing the selection's current font. The non-bold choice is
        /// FontStyle.Regular, so switching off bold also drops italic and underline from the
        /// selection.
        /// </summary>
        public void OnClick_Bold(Object sender, System.EventArgs evArgs)
        {
            var boldFont = new Font(ctlLetter.SelectionFont, FontStyle.Bold);
            var regularFont = new Font(ctlLetter.SelectionFont, FontStyle.Regular);
            var fnt = ctlLetter.SelectionFont;

            if (fnt.Bold)
                ctlLetter.SelectionFont = regularFont;
            else
                ctlLetter.SelectionFont = boldFont;
        }

        /// <summary>
        /// Sets a 15-pixel bullet indent and then flips the selection's bullet state.
        /// </summary>
        public void OnClick_Bullet(Object sender, System.EventArgs evArgs)
        {
            ctlLetter.BulletIndent = 15;

            Initial = ctlLetter.SelectionBullet;

            if (Initial)
                ctlLetter.SelectionBullet = false;
            else
                ctlLetter.SelectionBullet = true;
        }

        public void OnClick_Cut(Object sender, System.EventArgs evArgs)
        {
            ctlLetter.Cut();
        }

        public void OnClick_EditWithMerges(Object sender, System.EventArgs evArgs)
        {
            if (FlgMergedRTFEdit)
            {
                ExtCore.ExtCore_Util.DisplayInformation(context, "You are in RTF merged edit mode already.\nYou can open a template or create a new document to clear.");

                return;
            }

            ActionEditWithMerges();
        }

        /// <summary>
        /// Case-sensitive search from intStart. It returns the match position, or -1 for no match,
        /// an empty search string or a negative start.
        /// </summary>
        public int OnClick_FindText(string strLetterText, int intStart)
        {
            int i = -1;

            if (strLetterText.Length > 0 && intStart >= 0)
            {
                int j = ctlLetter.Find(strLetterText, intStart, RichTextBoxFinds.MatchCase);

                if (j != -1)
                    i = j;
            }

            return i;
        }

        /// <summary>
        /// The font dialog shows colour choices, and both the chosen font and colour are applied to
        /// the selection.
        /// </summary>
        public void OnClick_Font(Object sender, System.EventArgs evArgs)
        {
            var fontDlg = new System.Windows.Forms.FontDialog();

            fontDlg.ShowColor = true;
            if (fontDlg.ShowDialog() != DialogResult.OK)
                return;

            ctlLetter.SelectionFont = fontDlg.Font;
            ctlLetter.SelectionColor = fontDlg.Color;
        }

        /// <summary>
        /// The picker starts at the editor's background colour and does not offer custom colours;
        /// the result becomes the selection's text colour.
        /// </summary>
        public void OnClick_Foreground(Object sender, System.EventArgs evArgs)
        {
            var colorDlg = new ColorDialog();

            colorDlg.AllowFullOpen = false;
            colorDlg.Color = ctlLetter.BackColor;

            if (colorDlg.ShowDialog() == DialogResult.OK)
                ctlLetter.SelectionColor = colorDlg.Color;
        }

        /// <summary>
        /// Inserts an image file at the caret by placing it on the clipboard and pasting, which
        /// replaces whatever the clipboard held.
        /// </summary>
        public void OnClick_InsertImage(Object sender, System.EventArgs eventargs)
        {
            var open = new System.Windows.Forms.OpenFileDialog();

            open.InitialDirectory = Directory.GetCurrentDirectory();
            open.Filter = "Images (*.bmp;*.jpg;*.gif;*.png)|*.bmp;*.jpg;*.gif;*.png|All files (*.*)|*.*";
            open.FilterIndex = 0;
            open.RestoreDirectory = true;
        
            //  Process input if the user clicked OK.

            DialogResult dlgret = open.ShowDialog();

            if (dlgret != DialogResult.OK)
                return;

            Image image = Image.FromFile(open.FileName);
            // The bitmap is built from the file path and handed to the clipboard, which the
            // following Paste reads.
            Bitmap bmp = new Bitmap(open.FileName);

            // Put the image in the clipboard.

            Clipboard.SetDataObject(bmp);   // copy image to clip board

            // Paste the image from the clipboard.
            ctlLetter.Paste();
        }

        public void OnClick_Italic(Object sender, System.EventArgs evArgs)
        {
            var italicFont = new Font(ctlLetter.SelectionFont, FontStyle.Italic);
            var regularFont = new Font(ctlLetter.SelectionFont, FontStyle.Regular);
            var fnt = ctlLetter.SelectionFont;

            if (fnt.Italic)
                ctlLetter.SelectionFont = regularFont;
            else
                ctlLetter.SelectionFont = italicFont;
        }

        public void OnClick_JustifyCenter(Object sender, System.EventArgs evArgs)
        {
            ctlLetter.SelectionAlignment = HorizontalAlignment.Center;
        }

        public void OnClick_JustifyLeft(Object sender, System.EventArgs evArgs)
        {
            ctlLetter.SelectionAlignment = HorizontalAlignment.Left;
        }

        public void OnClick_JustifyRight(Object sender, System.EventArgs evArgs)
        {
            ctlLetter.SelectionAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Each click moves the selection's indent 20 pixels left; the Right Indent handler
        /// reverses it.
        /// </summary>
        public void OnClick_LeftIndent(Object sender, System.EventArgs evArgs)
        {
            ctlLetter.SelectionIndent -= 20;
        }

        /// <summary>
        /// After confirmation, empties the editor and leaves merged-edit mode, so the next Print
        /// merges again. Page settings are kept.
        /// </summary>
        public void OnClick_New(Object sender, System.EventArgs eventargs)
        {
            var flagContinue = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel("This function will discard existing content, and load an empty document.  Do you wish to proceed?");

            if (flagContinue == DialogResult.Cancel)
                return;

            ctlLetter.Text = "";
            FlgMergedRTFEdit = false;
        }

        /// <summary>
        /// Loads an .rtf file as rich text and any other file as plain text, asking first if the
        /// editor has content. Merged-edit mode is cleared afterwards.
        /// </summary>
        public void OnClick_OpenFile(Object sender, System.EventArgs eventargs)
        {
            var open = new OpenFileDialog();

            open.InitialDirectory = Directory.GetCurrentDirectory();
            open.Filter = "RichText (*.rtf)|*.rtf|Text Files (*.txt)|*.txt|All files (*.*)|*.*";
            open.FilterIndex = 0;
            open.RestoreDirectory = true;

            DialogResult dlgret = open.ShowDialog();

            if (dlgret != DialogResult.OK)
                return;

            DialogResult flagContinue;
            string strMessage;

            if (ctlLetter.Text != "")  // warning user that they will replace the existing content
            {
                strMessage = "Imported document will replace existing content.  Would you like to proceed?";

                flagContinue = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel(strMessage);

                if (flagContinue == DialogResult.Cancel)
                    return;
            }

            // The editor is emptied before loading, so if loading fails it is left empty.
            ctlLetter.Text = "";

            Stream stream = null;
            try
            {
                stream = new FileStream(open.FileName, FileMode.Open, FileAccess.Read);
                
                FileInfo fileinfo = new FileInfo(open.FileName);
                
                // The upper-cased extension makes the .rtf test case-insensitive.
                string fileExt = fileinfo.Extension.ToUpper();
                
                if ( fileExt.Equals(".RTF"))
                        ctlLetter.LoadFile(stream, RichTextBoxStreamType.RichText);
                else    ctlLetter.LoadFile(stream, RichTextBoxStreamType.PlainText);
            }
            
            catch (IOException error)
            {
                // Only IOException is caught; the finally block closes the stream in every case.
                MessageBox.Show("Unable to load file \"" + open.FileName + "\" - Error = " + ExtCore.ExceptionExtensions.GetMessage(error));
            }
            finally
            {
                stream?.Close();
            }

            FlgMergedRTFEdit = false;
        }

        /// <summary>
        /// Replaces the editor with a stored template (document type 1), including its margins,
        /// after confirmation when the editor has content.
        /// </summary>
        public void OnClick_OpenTemplate(Object sender, System.EventArgs eventargs)
        {
            var dlg = new TrlDesk_Compact_LetterTemplate(context, this);

            dlg.DocumentType = 1;

            dlg.LaunchAsModalDialog();

            try
            {
                if (dlg.DialogResult == DialogResult.Cancel)
                    return;

                if (ctlLetter.Text != "")  // warning user that they will replace the existing content
                {
                    string strMessage = "Imported document will replace existing content.  Would you like to proceed?";

                    DialogResult flagContinue = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel(strMessage);

                    if (flagContinue == DialogResult.Cancel)
                        return;
                }

                // The template body is assigned as RTF; Save As Template stores ctlLetter.Rtf in
                // the same way.
                ctlLetter.Rtf = dlg.sqlemailtemplate.BodyHtml.Text;

                // Margins of System.Drawing.Printing are in hundredths of an inch, and they are
                // copied from the template record field by field.
                ctlLetter.myPrintDocument.DefaultPageSettings.Margins.Left = dlg.sqlemailtemplate.MarginLeft.Data;
                ctlLetter.myPrintDocument.DefaultPageSettings.Margins.Right = dlg.sqlemailtemplate.MarginRight.Data;
                ctlLetter.myPrintDocument.DefaultPageSettings.Margins.Top = dlg.sqlemailtemplate.MarginTop.Data;
                ctlLetter.myPrintDocument.DefaultPageSettings.Margins.Bottom = dlg.sqlemailtemplate.MarginBottom.Data;

                FlgMergedRTFEdit = false;
            }
            finally
            {
                dlg.FreeResources();
            }
        }

        public void OnClick_PageSettings(Object sender, System.EventArgs eventargs)
        {
            ctlLetter.ShowPageSetup();
        }

        public void OnClick_Paste(Object sender, System.EventArgs evArgs)
        {
            ctlLetter.Paste();
        }

        public void OnClick_Print(Object sender, System.EventArgs evArgs)
        {
            ActionPrint();
        }

        public void OnClick_PrintNoMerges(Object sender, System.EventArgs evArgs)
        {
            ActionPrint_EditMerges();
        }

        public void OnClick_PrintPreview(Object sender, System.EventArgs evArgs)
        {
            ActionPrintPreview();
        }

        public void OnClick_Redo(Object sender, System.EventArgs evArgs)
        {
            if (ctlLetter.CanRedo)
            {
                ctlLetter.Redo();
            }
        }

        public void OnClick_RightIndent(Object sender, System.EventArgs evArgs)
        {
            ctlLetter.SelectionIndent += 20;
        }

        public void OnClick_SaveAsFile(Object sender, System.EventArgs eventargs)
        {
            ctlLetter.SaveAsInitialExt = "rtf";
            ctlLetter.SaveFile();
        }

        /// <summary>
        /// Saves the editor's RTF and margins as a document-type-1 template. It is refused in
        /// merged-edit mode, so merged output never becomes a template.
        /// </summary>
        public void OnClick_SaveAsTemplate(Object sender, System.EventArgs eventargs)
        {
            if (FlgMergedRTFEdit)
            {
                ExtCore.ExtCore_Util.DisplayInformation(context, "You are in RTF merged edit mode, can not save as template.\nYou can Save to file.");

                return;
            }

            var dlg = new TrlDesk_Compact_LetterTemplate(context, this);

            dlg.SaveAs = true;

            dlg.TemplateRtf = ctlLetter.Rtf;

            dlg.DocumentType = 1;

            dlg.Margins = ctlLetter.myPrintDocument.DefaultPageSettings.Margins;
            
            dlg.LaunchAsModalDialog();

            try
            {
                if (dlg.DialogResult == DialogResult.Cancel)
                    return;

                MessageBox.Show("Message Template Saved.\nClick [File], [Open Template...] to reopen.");
            }
            finally
            {
                dlg.FreeResources();
            }
        }

        /// <summary>
        /// Opens the date range dialog and frees it; nothing in this card reads its result.
        /// </summary>
        public void OnClick_SpecialDateRange(Object sender, System.EventArgs evArgs)
        {
            var dlg = new TrlDesk_Compact_Update_DateRange(context, this);

            dlg.LaunchAsModalDialog();
            try
            {
                if (dlg.DialogResult == DialogResult.Cancel)
                    return;
            }
            finally{
                dlg.FreeResources();
            }
        }

        public void OnClick_SpellCheck(Object sender, System.EventArgs evArgs)
        {
            ctlLetter.SpellCheck();
        }

        /// <summary>
        /// Same toggle as Bold, for underline; turning it off also clears bold and italic.
        /// </summary>
        public void OnClick_Underline(Object sender, System.EventArgs evArgs)
        {
            var italicFont = new Font(ctlLetter.SelectionFont, FontStyle.Underline);
            var regularFont = new Font(ctlLetter.SelectionFont, FontStyle.Regular);
            var fnt = ctlLetter.SelectionFont;

            if (fnt.Underline)
                ctlLetter.SelectionFont = regularFont;
            else
                ctlLetter.SelectionFont = italicFont;
        }

        public void OnClick_Undo(Object sender, System.EventArgs evArgs)
        {
            if (ctlLetter.CanUndo)
            {
                ctlLetter.Undo();
            }
        }

        /// <summary>
        /// Counts runs of letters, digits, underscore, apostrophe and the « through » range between
        /// word boundaries in the editor's plain text.
        /// </summary>
        public void OnClick_WordCount(Object sender, System.EventArgs evArgs)
        {
            var _dataRegex = new Regex(@"\b[A-Za-z0-9_'«-»]+\b", RegexOptions.Compiled);

            var matches = _dataRegex.Matches(ctlLetter.Text);

            MessageBox.Show("Words Count: " + matches.Count, "Word Count", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Replaces the spell-checked word at the event's start index and length with the chosen
        /// replacement.
        /// </summary>
        public void OnWord_Changed(object sender, Trl.TrlCore_Spell_SpellEventArgs spelleventargs)
        {
            ctlLetter.Select(spelleventargs.IndexStart, spelleventargs.OriginalWord.Length);

            ctlLetter.SelectedText = spelleventargs.ReplacementWord;
        }
        private void OnWord_Delete(object sender, Trl.TrlCore_Spell_SpellEventArgs spelleventargs)
        {
        }

        /// <summary>
        /// Replaces the spell-checked word, then restores the user's earlier selection, clamped to
        /// the possibly shorter text.
        /// </summary>
        private void OnWord_Replace(Object sender, Trl.TrlCore_Spell_SpellEventArgs spelleventargs)
        {
            var locstart = ctlLetter.SelectionStart;

            var locLen = ctlLetter.SelectionLength;

            ctlLetter.Select(spelleventargs.IndexStart, spelleventargs.OriginalWord.Length);

            ctlLetter.SelectedText = spelleventargs.ReplacementWord;
		      // The clamp keeps the restored selection inside the text. With 96 characters left, a
		      // saved start 95 and length 10 keep start 95, and the length becomes 0 because 105
		      // exceeds 96.
		      if (locstart > ctlLetter.Text.Length)
                locstart = ctlLetter.Text.Length;
		      if (locstart + locLen > ctlLetter.Text.Length)
                locLen = 0;
		      ctlLetter.Select(locstart, locLen);
		      ctlLetter.Focus();
		      ctlLetter.ScrollToCaret();
        }

        /// <summary>
        /// Builds the card. It adds the View and File menu items, creates the editor docked to
        /// fill, and adds the tool strip above it. The merge combo is filled from ArraylistTuples
        /// at this point, so keywords mapped later do not appear in it.
        /// </summary>
        public override void PrepareControls()
        {
            base.StandardPrepareControls();

            // The field is reassigned to whatever Add returns.
            this.ctlMenuView = ctlMenuView.Add("Word Count", OnClick_WordCount);

            ctlMenuFile.Add("Insert Template...", OnClick_OpenTemplate);
            ctlMenuFile.Add("Insert File...", OnClick_OpenFile);
            ctlMenuFile.CreateDivider();
            ctlMenuFile.Add("Save As Template...", OnClick_SaveAsTemplate);
            ctlMenuFile.Add("Save As File...", OnClick_SaveAsFile);
            ctlMenuFile.CreateDivider();
            ctlMenuFile.Add("Cancel", OnClickCancel);

            ExtDeskNet.ExtDesk_Layout layout = OpenLayout();

            // The only place ctlLetter is assigned; every editor handler depends on this having
            // run.
            ctlLetter = layout.CreateRichTextBox(100, 100, false);

            ctlLetter.Dock = DockStyle.Fill;

            PrepareControls_ToolStrip(layout);

            layout.BindDisplay();
        }

        /// <summary>
        /// Fills the combo: the prompt first, then one «keyword» per visible tuple. Dividers become
        /// dashed lines, except at index 0, so no separator sits directly under the prompt.
        /// OnClick_AddWord recognises those lines by their leading dashes.
        /// </summary>
        public void PrepareControls_LoadMergeWords()
        {
            ctlTScombo.Add("Insert merge field...");

            for (var i = 0; i < ArraylistTuples.Count; i++)
            {
                object o1 = ArraylistTuples[i];

                if (o1 == null)
                {
                    if (i != 0)
                        ctlTScombo.Add("---------------------");

                    continue;
                }

                var tuple = (ExtCore.ExtCore_Tuple)ArraylistTuples[i];

                // Both Object6 and Bool6 must be set for an entry to be left out.
                if (tuple.Object6 != null)
                    if (tuple.Bool6)
                        continue;

                // Wrapped exactly as Merge_GetReplacementWord_Translate builds its keys, so
                // inserted tokens can be looked up again.
                ctlTScombo.Add("«" + tuple.String1 + "»");
            }
        }

        /// <summary>
        /// Builds the formatting and file tool strip, the merge-field combo and the optional Date
        /// Range button, and places them in a top-docked panel.
        /// </summary>
        public void PrepareControls_ToolStrip(Fd.ExtDesk_Layout layout)
        {
            var tsControl = new ExtDeskNet.ExtDesk_ToolStrip(context);

            tsControl.Dock = DockStyle.None;

            tsControl.AddButton(null, "Open File", ExtDeskNet.ExtDesk_Icon.folder_open16, OnClick_OpenFile);
            tsControl.AddButton(null, "Save As File", ExtDeskNet.ExtDesk_Icon.save16, OnClick_SaveAsFile);
            tsControl.AddButton(null, "New Blank Document", ExtDeskNet.ExtDesk_Icon.new_document16, OnClick_New);
            tsControl.AddSeparator();
            tsControl.AddButton(null, "Print", ExtDeskNet.ExtDesk_Icon.print16, OnClick_Print);
            tsControl.AddButton(null, "Print Preview", ExtDeskNet.ExtDesk_Icon.print_preview16, OnClick_PrintPreview);
            tsControl.AddButton(null, "Page Settings", ExtDeskNet.ExtDesk_Icon.print_setup16, OnClick_PageSettings);
            tsControl.AddSeparator();
            tsControl.AddButton(null, "Cut", ExtDeskNet.ExtDesk_Icon.cut_clipboard16, OnClick_Cut);
            tsControl.AddButton(null, "Paste", ExtDeskNet.ExtDesk_Icon.paste_clipboard16, OnClick_Paste);
            tsControl.AddButton(null, "Undo", ExtDeskNet.ExtDesk_Icon.undo_square16, OnClick_Undo);
            tsControl.AddButton(null, "Redo", ExtDeskNet.ExtDesk_Icon.redo_square16, OnClick_Redo);
            tsControl.AddSeparator();
            tsControl.AddButton(null, "Font", ExtDeskNet.ExtDesk_Icon.styles_formatting16, OnClick_Font);
            tsControl.AddButton(null, "Bold", ExtDeskNet.ExtDesk_Icon.bold_blue16, OnClick_Bold);
            tsControl.AddButton(null, "Italic", ExtDeskNet.ExtDesk_Icon.italic_blue16, OnClick_Italic);
            tsControl.AddButton(null, "Underline", ExtDeskNet.ExtDesk_Icon.underline_blue16, OnClick_Underline);
            tsControl.AddButton(null, "Foreground", ExtDeskNet.ExtDesk_Icon.font_colour16, OnClick_Foreground);
            tsControl.AddSeparator();
            tsControl.AddButton(null, "Align Left", ExtDeskNet.ExtDesk_Icon.align_left16, OnClick_JustifyLeft);
            tsControl.AddButton(null, "Justify", ExtDeskNet.ExtDesk_Icon.align_centre16, OnClick_JustifyCenter);
            tsControl.AddButton(null, "Align Right", ExtDeskNet.ExtDesk_Icon.align_right16, OnClick_JustifyRight);
            tsControl.AddSeparator();
            tsControl.AddButton(null, "Bullets", ExtDeskNet.ExtDesk_Icon.bullets16, OnClick_Bullet);
            tsControl.AddButton(null, "Left Indent", ExtDeskNet.ExtDesk_Icon.decrease_indent16, OnClick_LeftIndent);
            tsControl.AddButton(null, "Right Indent", ExtDeskNet.ExtDesk_Icon.increase_indent16, OnClick_RightIndent);
            tsControl.AddSeparator();

            ctlTScombo = tsControl.AddComboBox();

            ctlTScombo.DropDownWidth += 30;

            // The drop-down list style allows choosing only listed keywords, not typing free text.
            ctlTScombo.DropDownStyle = ComboBoxStyle.DropDownList;

            PrepareControls_LoadMergeWords();

            // The prompt is selected before the change handler is registered, so the initial
            // selection does not type anything into the editor.
            ctlTScombo.SelectedIndex = 0;

            ctlTScombo.RegisterSelectedIndexChanged(OnClick_AddWord);

            ctlTScombo.AutoSizeDropDownWidth();

            // Appears only if ShowDateRangeButton was set before PrepareControls ran.
            if (ShowDateRangeButton)
                tsControl.AddButton("Date Range", "Special Date Range", ExtDeskNet.ExtDesk_Icon.timer16, OnClick_SpecialDateRange);

            tsControl.AddSeparator();

            tsControl.AddButton(null, "Insert Image", ExtDeskNet.ExtDesk_Icon.image16, OnClick_InsertImage);
            tsControl.AddButton(null, "Word Count", ExtDeskNet.ExtDesk_Icon.word_count16, OnClick_WordCount);
            tsControl.AddButton(null, "Spell Check", ExtDeskNet.ExtDesk_Icon.spell_check16, OnClick_SpellCheck);

            tsControl.AddSeparator();

            tsControl.AddButton(null, "Edit With Merges", ExtDeskNet.ExtDesk_Icon.mail_send_receive16b, OnClick_EditWithMerges);

            // The panel is as wide as the card when the tool strip is built.
            var panel = layout.CreateToolStripPanel("ToolStrip", Width);

            panel.Dock = DockStyle.Top;

            panel.Controls.Add(tsControl);
        }


        public void SpellCheck_Parse()
        {
        }
    }

}
