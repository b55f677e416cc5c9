/*
 * Prints pledge mailing labels either from the pledge header table or from the pledge detail table
 * through its header join, depending on the string given to the constructor. Only the exact value
 * "header" selects the header table; any other value, null included, uses sqlpledgedetail.
 * PrepareControls builds the voter/household name choice. ActionProcess then registers the name
 * and address columns on the active table, returns Cancel if loading was cancelled, and otherwise
 * maps the label document's slots to those columns and launches it. Only the table for the chosen
 * mode is touched, so the caller needs to set that one and FrmParent.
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

    public class TrlDesk_Compact_PrintPledgeLabels : TrlDesk_Panel_Process

    {

        #region Declarations                                       



        // Form and Controller Objects

        public bool IsFrmHeader;

        /// <summary>
        /// Owner passed to the label document and to Launch; it is not assigned in this class.
        /// </summary>
        public ExtDesk_Form FrmParent;

        /// <summary>
        /// Only ctlUseHouseholdName is tested; when it is unchecked, voter names are used.
        /// </summary>
        public ExtDesk_RadioButton ctlUseHouseholdName, ctlUseVoterName;

        /// <summary>
        /// Used when IsFrmHeader is false. Voter names and addresses are reached through its
        /// sqlpledgeheader join.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_PledgeDetail sqlpledgedetail;

        /// <summary>
        /// Used when IsFrmHeader is true; the voter join hangs directly off this table.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_PledgeHeader sqlpledgeheader;



        #endregion



        #region Class Construction/Destruction Methods

        public TrlDesk_Compact_PrintPledgeLabels(TrlCore.TrlCore_Context context, string str, Control controlOwner)

            : base(context, controlOwner)

        {

            base.WindowId = 51817;

            base.WindowPreferenceVersion = 1;

            // The comparison is case-sensitive and null-safe, so "Header" or null leave detail
            // mode in place.
            IsFrmHeader = false;

            if (str == "header") IsFrmHeader = true;

        }



        #endregion



        #region Action Processing Methods



        /// <summary>

        /// Process the request form

        /// </summary>

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)

        {



            // Process the results

            ExtCore_PrintDocument_Labels_Generic_Avery5160 ReportPrintLabels;



            // The two branches differ only in the table and join path. Each opens, selects,
            // closes, checks for cancel, then prints.
            if (IsFrmHeader) {

               sqlpledgeheader.EnsureDataPresentOpen();



                   // Source for the printed name

                   if (ctlUseHouseholdName.Checked) 

                       sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.sqlhousehold.EnvelopeName);

                   else {

                       // Voter mode needs both name parts, since both are passed to the label.
                       sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.FirstName);

                       sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.LastName);

                   }


               // Address columns are selected in both name modes and match the slots assigned
               // below.
               sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.Street);

               sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.Street2);

               sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.Street3);

               sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.City);

               sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.State);

               sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.ZipCode);

               sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.NationCode);


               // The Cancelled flag is read after closing; a cancel returns before any label
               // document is built.
               sqlpledgeheader.EnsureDataPresentClose();

               if (sqlpledgeheader.EnsureDataPresentCancelled) return DialogResult.Cancel;



               // Print the labels

               ReportPrintLabels = new ExtCore_PrintDocument_Labels_Generic_Avery5160(context, FrmParent, sqlpledgeheader);



               // Household mode adds the envelope name to descName alongside first and last names.
               if (ctlUseHouseholdName.Checked) {

                   ReportPrintLabels.descName = sqlpledgeheader.sqlvoter.sqlhousehold.EnvelopeName;

                   ReportPrintLabels.descFirstName = sqlpledgeheader.sqlvoter.FirstName;

                   ReportPrintLabels.descLastName = sqlpledgeheader.sqlvoter.LastName;

               }

               else {

                   ReportPrintLabels.descFirstName = sqlpledgeheader.sqlvoter.FirstName;

                   ReportPrintLabels.descLastName = sqlpledgeheader.sqlvoter.LastName;

               }

               // Address slots are the same for both name sources.
               ReportPrintLabels.descStreet = sqlpledgeheader.sqlvoter.sqladdressMailing.Street;

               ReportPrintLabels.descStreet2 = sqlpledgeheader.sqlvoter.sqladdressMailing.Street2;

               ReportPrintLabels.descStreet3 = sqlpledgeheader.sqlvoter.sqladdressMailing.Street3;

               ReportPrintLabels.descCity = sqlpledgeheader.sqlvoter.sqladdressMailing.City;

               ReportPrintLabels.descState = sqlpledgeheader.sqlvoter.sqladdressMailing.State;

               ReportPrintLabels.descZipCode = sqlpledgeheader.sqlvoter.sqladdressMailing.ZipCode;

               ReportPrintLabels.descNationCode = sqlpledgeheader.sqlvoter.sqladdressMailing.NationCode;



               // Launch sits inside the branch, so ReportPrintLabels is always assigned before it
               // is used.
               ReportPrintLabels.Launch(FrmParent);

            }

            else {

               // Detail mode reaches every column one join deeper, through the detail row's pledge
               // header.
               sqlpledgedetail.EnsureDataPresentOpen();



                   // Source for the printed name

                   if (ctlUseHouseholdName.Checked) 

                       sqlpledgedetail.EnsureSelected(sqlpledgedetail.sqlpledgeheader.sqlvoter.sqlhousehold.EnvelopeName);

                   else {

                       // Voter mode in detail mode also takes both name parts from the header's
                       // voter.
                       sqlpledgedetail.EnsureSelected(sqlpledgedetail.sqlpledgeheader.sqlvoter.FirstName);

                       sqlpledgedetail.EnsureSelected(sqlpledgedetail.sqlpledgeheader.sqlvoter.LastName);

                   }


               // The address columns are selected through the header join, in the same order as
               // the slots below.
               sqlpledgedetail.EnsureSelected(sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.Street);

               sqlpledgedetail.EnsureSelected(sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.Street2);

               sqlpledgedetail.EnsureSelected(sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.Street3);

               sqlpledgedetail.EnsureSelected(sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.City);

               sqlpledgedetail.EnsureSelected(sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.State);

               sqlpledgedetail.EnsureSelected(sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.ZipCode);

               sqlpledgedetail.EnsureDataPresentClose();

               // A cancel here also returns before anything is printed.
               if (sqlpledgedetail.EnsureDataPresentCancelled) return DialogResult.Cancel;



               // Print the labels

               ReportPrintLabels = new ExtCore_PrintDocument_Labels_Generic_Avery5160(context, FrmParent, sqlpledgedetail);



               // Name mapping mirrors the header branch, through the longer join path.
               if (ctlUseHouseholdName.Checked) {

                   ReportPrintLabels.descName = sqlpledgedetail.sqlpledgeheader.sqlvoter.sqlhousehold.EnvelopeName;

                   ReportPrintLabels.descFirstName = sqlpledgedetail.sqlpledgeheader.sqlvoter.FirstName;

                   ReportPrintLabels.descLastName = sqlpledgedetail.sqlpledgeheader.sqlvoter.LastName;

               }

               else {

                   ReportPrintLabels.descFirstName = sqlpledgedetail.sqlpledgeheader.sqlvoter.FirstName;

                   ReportPrintLabels.descLastName = sqlpledgedetail.sqlpledgeheader.sqlvoter.LastName;

               }

               // Address slots are filled from the header's voter mailing address.
               ReportPrintLabels.descStreet = sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.Street;

               ReportPrintLabels.descStreet2 = sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.Street2;

               ReportPrintLabels.descStreet3 = sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.Street3;

               ReportPrintLabels.descCity = sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.City;

               ReportPrintLabels.descState = sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.State;

               ReportPrintLabels.descZipCode = sqlpledgedetail.sqlpledgeheader.sqlvoter.sqladdressMailing.ZipCode;



               ReportPrintLabels.Launch(FrmParent);

            }

            // Reached only after one branch has launched its labels.
            return DialogResult.OK;

        }



        #endregion



        #region Prepare Control Panel

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)

        {



            // The title is the same for header and detail mode.
            Text = "Print Address Labels";

            layout.OpenColumn();

            layout.OpenGroup("Source for Name");

            // The caption includes the context's VoterTitle so it follows the configured term.
            ctlUseVoterName = layout.CreateRadioButton("Use Name from " + context.global.VoterTitle + " Record", 200, true);

            // Moves the household button 5 units up to tighten the group.
            layout.y -= 5;

            ctlUseHouseholdName = layout.CreateRadioButton("Use Name from Household Record", 200, true);

            layout.CloseGroup();

            layout.CloseColumn();

            // Voter name is the default, so FirstName and LastName are selected unless household
            // is picked.
            ctlUseVoterName.Checked = true;

        }


        #endregion



        #region Verify Parameters



        /// <summary>
        /// There is nothing to check; the mode is fixed by the constructor and both options have a
        /// default.
        /// </summary>
        public override void VerifyParameters()

        {

        }

        #endregion

    }

}
