/*
 * Same flow as the contribution label panel, but it prints contribution notification labels from
 * the soft credit table. PrepareControls builds the voter/household name choice with voter
 * checked. ActionProcess registers the name and mailing address columns on sqlsoftcredit, returns
 * Cancel if the data step was cancelled, and otherwise maps the label document's slots to those
 * columns and launches it. FrmParent and sqlsoftcredit are not assigned in this class and must be
 * set before ActionProcess runs.
 */
using System;

using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet

{
    /// <summary>

    /// Print address labels options

    /// </summary>

    public class TrlDesk_Compact_PrintContributionNotifyLabels : TrlDesk_Panel_Process

    {

        #region Declarations                                       



        // Form and Controller Objects

        public ExtDesk_Form FrmParent;

        /// <summary>
        /// Only ctlUseHouseholdName is tested later; when it is unchecked, the voter name columns
        /// are used.
        /// </summary>
        public ExtDesk_RadioButton ctlUseHouseholdName, ctlUseVoterName;

        /// <summary>
        /// Source table for the labels; names and addresses are reached through its sqlvoter join.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_SoftCredit sqlsoftcredit;



        #endregion



        #region Class Construction/Destruction Methods

        /// <summary>
        /// Sets only the window identity values; the controls come from PrepareControls.
        /// </summary>
        public TrlDesk_Compact_PrintContributionNotifyLabels(TrlCore.TrlCore_Context context, Control controlOwner)

            : base(context, controlOwner)

        {

            base.WindowId = 53066;

            base.WindowPreferenceVersion = 1;

        }



        #endregion



        #region Action Processing Methods



        /// <summary>

        /// Process the request form

        /// </summary>

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)

        {



            // Process the results

            sqlsoftcredit.EnsureDataPresentOpen();


                // Source for the printed name

                if (ctlUseHouseholdName.Checked) 

                    sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlvoter.sqlhousehold.EnvelopeName);

                else {

                    // Voter mode needs both name columns, since both are passed to the label.
                    sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlvoter.FirstName);

                    sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlvoter.LastName);

                }


            // Address columns are needed in either mode and match the slots assigned below.
            sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlvoter.sqladdressMailing.Street);

            sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlvoter.sqladdressMailing.Street2);

            sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlvoter.sqladdressMailing.Street3);

            sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlvoter.sqladdressMailing.City);

            sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlvoter.sqladdressMailing.State);

            sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlvoter.sqladdressMailing.ZipCode);

            sqlsoftcredit.EnsureSelected(sqlsoftcredit.sqlvoter.sqladdressMailing.NationCode);


            // The Cancelled flag is checked only after the data step is closed. A cancel skips
            // printing and returns Cancel.
            sqlsoftcredit.EnsureDataPresentClose();

            if (sqlsoftcredit.EnsureDataPresentCancelled) return DialogResult.Cancel;



            // Print the labels

            ExtCore_PrintDocument_Labels_Generic_Avery5160 ReportPrintLabels = new ExtCore_PrintDocument_Labels_Generic_Avery5160(context, FrmParent, sqlsoftcredit);



            // Household mode fills descName with the envelope name as well as first and last
            // names. Voter mode fills only the two name parts.
            if (ctlUseHouseholdName.Checked) {

                ReportPrintLabels.descName = sqlsoftcredit.sqlvoter.sqlhousehold.EnvelopeName;

                ReportPrintLabels.descFirstName = sqlsoftcredit.sqlvoter.FirstName;

                ReportPrintLabels.descLastName = sqlsoftcredit.sqlvoter.LastName;

            }

            else {

                ReportPrintLabels.descFirstName = sqlsoftcredit.sqlvoter.FirstName;

                ReportPrintLabels.descLastName = sqlsoftcredit.sqlvoter.LastName;

            }

            // Address slots are identical for both name sources.
            ReportPrintLabels.descStreet = sqlsoftcredit.sqlvoter.sqladdressMailing.Street;

            ReportPrintLabels.descStreet2 = sqlsoftcredit.sqlvoter.sqladdressMailing.Street2;

            ReportPrintLabels.descStreet3 = sqlsoftcredit.sqlvoter.sqladdressMailing.Street3;

            ReportPrintLabels.descCity = sqlsoftcredit.sqlvoter.sqladdressMailing.City;

            ReportPrintLabels.descState = sqlsoftcredit.sqlvoter.sqladdressMailing.State;

            ReportPrintLabels.descZipCode = sqlsoftcredit.sqlvoter.sqladdressMailing.ZipCode;

            ReportPrintLabels.descNationCode = sqlsoftcredit.sqlvoter.sqladdressMailing.NationCode;



            // Launch is given FrmParent; OK is returned after it.
            ReportPrintLabels.Launch(FrmParent);

            return DialogResult.OK;

        }



        #endregion



        #region Prepare Control Panel

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)

        {



            Text = "Print Contribution Notification Mailing Labels";

            layout.OpenColumn();

            layout.OpenGroup("Source for Name");

            // The caption uses the context's VoterTitle so the label matches the configured term.
            ctlUseVoterName = layout.CreateRadioButton("Use Name from " + context.global.VoterTitle + " Record", 200, true);

            // Pulls the household button 5 units up to sit closer to the first.
            layout.y -= 5;

            ctlUseHouseholdName = layout.CreateRadioButton("Use Name from Household Record", 200, true);

            layout.CloseGroup();

            layout.CloseColumn();

            // Voter name is the default choice.
            ctlUseVoterName.Checked = true;

        }


        #endregion



        #region Verify Parameters



        /// <summary>
        /// No parameters need checking; both options have a default.
        /// </summary>
        public override void VerifyParameters()

        {

        }

        #endregion

    }

}
