/*
 * Applies each included contribution in an already loaded contribution list against open pledges,
 * one record at a time, over a single bulk connection. The sqlcontribution field and its data
 * table are never assigned in this class, so they must be filled before ActionProcess runs. The
 * checkbox built in PrepareControls sets whether strict event matching is used.
 */
using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
    public class TrlDesk_Compact_ApplyAgainstPledges : TrlDesk_Panel_Process {
        public ExtDesk_CheckBox ctlMatchEvents;
        public ExtDesk_RichTextBox ctlMessage;

        public TrlCore_SqlTable_Contribution sqlcontribution;

        public TrlDesk_Compact_ApplyAgainstPledges(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner) {
            WindowId = 51567;
            WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(object sender, System.EventArgs eventargs) {
            // The bar moves forward for every row, including skipped ones, so the Maximum is the
            // full row count.
            ProgressBar_Overall.Maximum = sqlcontribution.dtable.Rows.Count;

            ExtCore_SqlConn sqlconn = OpenBulkConnection(sqlcontribution.sqldatabase, "Apply contributions against pledges");

            // If no bulk connection is returned, the method stops and returns Cancel without
            // touching any record.
            if (sqlconn == null) return DialogResult.Cancel;

            try {
                for (int index = 0; index < sqlcontribution.dtable.Rows.Count; index++) {
                    ProgressBar_Overall.PerformStep();
                    ExtCore_Application.DoEvents(context);

                    if (CancelFlag) break;
                    
                    // A nonzero result from loading the row, or an Include flag that is not set,
                    // skips the contribution.
                    int result = sqlcontribution.GetData(index);
                    if (result != 0) continue;
                    
                    if (!sqlcontribution.Include.Data) continue;

                    // The apply call runs through the recovery helper. When that helper returns
                    // Cancel, the whole loop stops instead of only skipping the current row.
                    var sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, () => {
                        TrlCore_SqlTable_Contribution.ApplyAgainstPledges(context, sqlconn, sqlcontribution.ContributionId.Data, ctlMatchEvents.Checked, false);
                        return SqlResult.OK;
                    });

                    if (sqlresult == SqlResult.Cancel) break;
                }
            }
            finally {
                sqlconn.Close();
            }

            // This message is shown even when the loop ended early through cancel.
            ExtCore_Util.DisplayResult(context, this, "Operation complete - contributions were applied against open pledges as appropriate.");

            return DialogResult.OK;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            Text = "Apply Contributions to Open Pledges";

            layout.OpenSection();
            layout.OpenColumn();

            ctlMessage = layout.CreateRichTextBox(320, 60, true);
            ctlMessage.SetFontBold();
            ctlMessage.Text = "For each included contribution in the current list, the contribution amount will be applied as appropriate to open pledges.";

            layout.NewHalfLine();
            ctlMatchEvents = layout.CreateCheckBox("Apply strict event assignment matching", 300);
            // Starts checked, so strict event matching is used unless the user clears it.
            ctlMatchEvents.Checked = true;

            layout.CloseColumn();
            layout.CloseSection();

            layout.NewLine();
            // Asks the base panel for the progress bar that ActionProcess advances.
            base.IncludeProgressBar = true;
        }

        public override void VerifyParameters() {
        }
    }
}
