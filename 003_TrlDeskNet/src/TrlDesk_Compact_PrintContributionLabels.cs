/*
 * Builds a small option panel for printing contribution mailing labels, where the user picks
 * whether the name comes from the voter record or the household record. PrepareControls creates
 * the two radio buttons and checks the voter one. ActionProcess reads that choice and registers
 * every needed column on sqlcontribution between EnsureDataPresentOpen and EnsureDataPresentClose.
 * It returns Cancel if that step was cancelled, and otherwise builds the label document, points
 * its name and address slots at the same columns and launches it. FrmParent and sqlcontribution
 * are public fields that are never assigned here, so they have to be set before ActionProcess
 * runs.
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

    public class TrlDesk_Compact_PrintContributionLabels : TrlDesk_Panel_Process

    {

        #region Declarations                                       



        // Form and Controller Objects

        public ExtDesk_Form FrmParent;

        /// <summary>
        /// The two buttons share one group. ActionProcess tests only ctlUseHouseholdName, so any
        /// state other than household checked means voter names.
        /// </summary>
        public ExtDesk_RadioButton ctlUseHouseholdName, ctlUseVoterName;

        /// <summary>
        /// Table the labels are read from; its sqlvoter join supplies the names and the mailing
        /// address.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_Contribution sqlcontribution;



        #endregion



        #region Class Construction/Destruction Methods

        /// <summary>
        /// Sets only the window identity values; the controls are created later by PrepareControls.
        /// </summary>
        public TrlDesk_Compact_PrintContributionLabels(TrlCore.TrlCore_Context context, Control controlOwner)

            : base(context, controlOwner)

        {

            base.WindowId = 51815;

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

            sqlcontribution.EnsureDataPresentOpen();


                // Source for the printed name

                if (ctlUseHouseholdName.Checked) 

                    sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqlhousehold.EnvelopeName);

                else {

                    // Voter mode needs both the first name and last name columns, because the
                    // label receives both.
                    sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.FirstName);

                    sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.LastName);

                }


            // Mailing address columns are selected in both modes, in the same order as the label
            // fields assigned below.
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.Street);

            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.Street2);

            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.Street3);

            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.City);

            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.State);

            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.ZipCode);

            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.NationCode);

            // CommitteeId is selected so the descCommitteeId slot set below has data behind it.
            sqlcontribution.EnsureSelected(sqlcontribution.CommitteeId);


            // The Cancelled flag is read right after closing. When it is set, nothing is printed
            // and Cancel goes back to the caller.
            sqlcontribution.EnsureDataPresentClose();

            if (sqlcontribution.EnsureDataPresentCancelled) return DialogResult.Cancel;



            // Print the labels

            ExtCore_PrintDocument_Labels_Generic_Avery5160 ReportPrintLabels = new ExtCore_PrintDocument_Labels_Generic_Avery5160(context, FrmParent, sqlcontribution);

            ReportPrintLabels.descCommitteeId = sqlcontribution.CommitteeId;



            // Household mode passes the envelope name along with first and last names. Voter mode
            // leaves descName unset.
            if (ctlUseHouseholdName.Checked) {

                ReportPrintLabels.descName = sqlcontribution.sqlvoter.sqlhousehold.EnvelopeName;

                ReportPrintLabels.descFirstName = sqlcontribution.sqlvoter.FirstName;

                ReportPrintLabels.descLastName = sqlcontribution.sqlvoter.LastName;

            }

            else {

                ReportPrintLabels.descFirstName = sqlcontribution.sqlvoter.FirstName;

                ReportPrintLabels.descLastName = sqlcontribution.sqlvoter.LastName;

            }

            // The address slots are filled the same way whatever the name source.
            ReportPrintLabels.descStreet = sqlcontribution.sqlvoter.sqladdressMailing.Street;

            ReportPrintLabels.descStreet2 = sqlcontribution.sqlvoter.sqladdressMailing.Street2;

            ReportPrintLabels.descStreet3 = sqlcontribution.sqlvoter.sqladdressMailing.Street3;

            ReportPrintLabels.descCity = sqlcontribution.sqlvoter.sqladdressMailing.City;

            ReportPrintLabels.descState = sqlcontribution.sqlvoter.sqladdressMailing.State;

            ReportPrintLabels.descZipCode = sqlcontribution.sqlvoter.sqladdressMailing.ZipCode;

            ReportPrintLabels.descNationCode = sqlcontribution.sqlvoter.sqladdressMailing.NationCode;



            // The labels are launched with FrmParent as owner, and OK is returned once Launch
            // comes back.
            ReportPrintLabels.Launch(FrmParent);

            return DialogResult.OK;

        }



        #endregion



        #region Prepare Control Panel

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)

        {



            Text = "Print Contribution Thank-You Mailing Labels";

            layout.OpenColumn();

            layout.OpenGroup("Source for Name");

            // The caption includes the context's VoterTitle, so the wording follows the configured
            // term.
            ctlUseVoterName = layout.CreateRadioButton("Use Name from " + context.global.VoterTitle + " Record", 200, true);

            // Moves the second button 5 units up to tighten the spacing inside the group.
            layout.y -= 5;

            ctlUseHouseholdName = layout.CreateRadioButton("Use Name from Household Record", 200, true);

            layout.CloseGroup();

            layout.CloseColumn();

            // Voter name is the default source, so FirstName and LastName are selected unless the
            // user picks household.
            ctlUseVoterName.Checked = true;

        }


        #endregion



        #region Verify Parameters



        /// <summary>
        /// There is nothing to check, because the only inputs are two radio buttons with a default.
        /// </summary>
        public override void VerifyParameters()

        {

        }

        #endregion

    }

}
