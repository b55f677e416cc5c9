/*
 * Shows a precinct-by-election data grid inside the panel. The caller must set sqlvoter before
 * PrepareControls runs, because the grid is handed that table and then asked to build itself.
 * Whether the build succeeded is kept in FlgCompletedBuild for the caller to check.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Report_Precinct_Election : TrlDesk_Panel_Info
    {
        /// <summary>
        /// Set by the caller before the panel is built. It is passed to the grid as it is.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;
        /// <summary>
        /// Starts as true and is replaced by the result of the grid's Prepare in PrepareControls.
        /// </summary>
        public bool FlgCompletedBuild = true;

        public TrlDesk_Compact_Report_Precinct_Election(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51835;
            WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SupportsResizing = true;
            //set header 
            Text = "Report " + context.globalLabel.Address_PrecinctCode.Label;

            // The grid is created with the main form as its owner, not this panel, and is then
            // added to the layout by hand.
            TrlDesk_DataGridUnit_PrecinctCode_Election datagrid = new TrlDesk_DataGridUnit_PrecinctCode_Election(context, globalDesk.formMain);
            datagrid.Left = layout.x;
            datagrid.Top = layout.y;
            datagrid.Width = 520;
            datagrid.Height = 320;
            layout.AddControl(datagrid);
            // The row height is raised to at least 320 so the layout leaves room for the grid.
            if (datagrid.Height > layout.intRowHeight) layout.intRowHeight = datagrid.Height;
            layout.AdjBlockSize(datagrid, layout.intButtonPadHorizontal, 0);
            // The layout cursor moves past the grid and one horizontal pad, so anything added
            // later goes to its right.
            layout.x += datagrid.Width;
            layout.x += layout.intButtonPadHorizontal;
            datagrid.AnchorAllSides();

            datagrid.sqlvoter = this.sqlvoter;
            // Prepare runs last, after the grid has been placed and given the voter table.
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
