/*
 * Runs a two-step precinct report. PrepareControls first opens the step-two dialog modally to
 * choose a row label, and cancelling it cancels this panel. Otherwise it places a general precinct
 * grid and passes it the voter table, the chosen label and its tag, and the dialog itself. The
 * dialog's resources are freed next, and only then is the grid asked to build, with the result
 * kept in FlgCompletedBuild.
 */
using System;
using ExtCore;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Report_Precinct_Group_Step1 : TrlDesk_Panel_Info
    {
        /// <summary>
        /// Must be set before PrepareControls, since both the step-two dialog and the grid receive
        /// it.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;
        /// <summary>
        /// Stays true when the dialog is cancelled, because the method returns before Prepare is
        /// called.
        /// </summary>
        public bool FlgCompletedBuild = true;

        public TrlDesk_Compact_Report_Precinct_Group_Step1(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51836;
            WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SupportsResizing = true;
            //set header 
            Text = "Report Precinct";

            TrlDesk_Compact_Report_Precinct_Group_Step2 form1 =
            new TrlDesk_Compact_Report_Precinct_Group_Step2(context, this, sqlvoter);
            // The dialog is opened while the controls are still being built, so its result decides
            // whether any grid is created.
            form1.LaunchAsModalDialog();
            TrlDesk_DataGridUnit_PrecinctCode_General datagrid;
            try
            {
                // A cancel sets this panel's own DialogResult to Cancel and skips the grid
                // entirely. The finally block still frees the dialog.
                if (form1.DialogResult == DialogResult.Cancel)
                {
                    DialogResult = DialogResult.Cancel;
                    return;
                }

                datagrid = new TrlDesk_DataGridUnit_PrecinctCode_General(context, this);
                datagrid.Left = layout.x;
                datagrid.Top = layout.y;
                datagrid.Width = 520;
                datagrid.Height = 320;
                layout.AddControl(datagrid);
                if (datagrid.Height > layout.intRowHeight) layout.intRowHeight = datagrid.Height;
                layout.AdjBlockSize(datagrid, layout.intButtonPadHorizontal, 0);
                datagrid.AnchorAllSides();

                datagrid.sqlvoter = this.sqlvoter;
                datagrid.StrRowName = form1.ctlRowLabel.Text;
                // The label's tag is cast directly to ExtCore_DescString, so any other tag type
                // throws here. The finally block still runs.
                datagrid.DescstringRowName = (ExtCore_DescString)form1.ctlRowLabel.GetTag();
                // The grid keeps a reference to the dialog, not only the values copied from it.
                datagrid.FormGeneral = form1;
            }
            finally
            {
                // The dialog's resources are freed whether grid setup finishes, returns early or
                // throws.
                form1.FreeResources();
            }
            // The build runs after the dialog's resources have been freed.
            FlgCompletedBuild = datagrid.Prepare();
        }


        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {

        }


    }
}
