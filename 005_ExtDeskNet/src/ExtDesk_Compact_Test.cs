/*
 * Builds a sample compact panel that shows one of each common control (text box, combo box, label,
 * check box) inside a header-only group panel. Its ActionProcess accepts at once, so closing with
 * OK changes nothing. The controls are public fields, so code that holds the panel can read or set
 * their values once PrepareControls has run.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{

    /// <summary>
    ///  Test compact display.
    /// </summary>
    public class ExtDesk_Compact_Test : ExtDesk_Panel_Process
    {
        #region Controls
        public ExtDesk_CheckBox ctlCheckBox;
        public ExtDesk_ComboBox ctlComboBox;
        public ExtDesk_Label ctlLabel;
        public ExtDesk_TextBox ctlTextBox;
        public ExtDesk_GroupBox ctlGroupBox;
        #endregion

        /// <summary>
        ///  Compact test constructor
        /// </summary>
        /// <remarks>
        ///  Constructor
        /// </remarks>
        /// <param name="context">ExtCore_Context</param>
        /// <param name="controlOwner">System_Windows_Forms_Control</param>
        public ExtDesk_Compact_Test ( ExtCore_Context context , Control controlOwner) : base( context , controlOwner )
        {
            // Each panel in these files sets a different WindowId, paired with
            // WindowPreferenceVersion.
            WindowId = 53112 ;
            WindowPreferenceVersion = 1;
            AutoAccept = true ;
        }

        /// <summary>
        /// ActionProcess
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <returns>
        /// DialogResult
        /// </returns>
        public override DialogResult ActionProcess ( object sender , EventArgs eventargs )
        {
            // Nothing is saved or checked, so any press of the process button ends with OK.
            return DialogResult.OK;
        }

        /// <summary>
        /// Prepare controls for this dialog
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="layout"></param>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Rename Dashboard";


            layout.OpenColumn();
            // The group panel is kept in a local variable so that HeaderOnly can be set on it
            // after the group is closed.
            var groupPanel = layout.OpenGroupPanel("Dashboard Name", ExtDesk_Icon.mail_folder24, 380, 80);
            this.ctlTextBox = layout.CreateTextBox("New", 250, 255);
            ctlTextBox.Text = "Test";

            this.ctlComboBox = layout.CreateComboBox("combobox", 250, 250);
            ctlComboBox.Add("item 1");
            ctlComboBox.Add("item 2");

            this.ctlLabel = layout.CreateLabel("label-control");
            this.ctlCheckBox = layout.CreateCheckBox("Adjust setting as necessary");

            layout.CloseGroupPanel();
            groupPanel.HeaderOnly = true;
            layout.CloseColumn();

            // Once layout is finished, the caller's source location is passed to Dump.
            Dump(ExtCore_Debug.GetSourceLoc());

        }


    }

}
