/*
 * Dialog that renames the header of one DataGridViewColumn, which the caller must assign before
 * display. Both text boxes start with the current header text. ActionProcess trims trailing
 * spaces, rejects an empty name, and writes the new name both to the column header and to the
 * caption of the column extension's menu.
 */
using ExtCore;
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace ExtDeskNet
{
    /// <summary>
    ///  Update Heading (column heading rename ) panel
    /// </summary>
    public class ExtDesk_Compact_UpdateHeading : ExtDesk_Panel_Process
    {
        #region Properties
        public DataGridViewColumn datagridviewcolumn;

        #endregion

        #region Controls
        public ExtDesk_TextBox ctlHeadingCurrent;
        public ExtDesk_TextBox ctlHeadingNew;
        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        /// <param name="controlOwner"></param>
        public ExtDesk_Compact_UpdateHeading(ExtCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 53002;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
        }


        /// <summary>
        /// ActionProcess
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <returns>
        /// DialogResult
        /// </returns>
        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
            // Only trailing spaces are removed, so leading spaces stay. An entry of only spaces
            // becomes empty and is rejected.
            var newName = ctlHeadingNew.Text.TrimEnd();

            if (newName == "")
            {
                ExtDesk_Util.DisplayError("Please enter new heading.");
                ctlHeadingNew.Focus();
                // Focus goes back to the text box and Abort is returned, so the column is left
                // unchanged.
                return DialogResult.Abort;
            }

            datagridviewcolumn.HeaderText = newName;
            // Keeps the menu caption in line with the new header text.
            datagridviewcolumn.GetExtension().UpdateMenuText_Caption(newName);

            return DialogResult.OK;
        }



        /// <summary>
        /// Prepare controls
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="layout"></param>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Rename Column";

            layout.OpenColumn(80);
            ctlHeadingCurrent = layout.CreateInfoBox("Current", 255, 300);
            ctlHeadingCurrent.Text = datagridviewcolumn.HeaderText;
            layout.y += 5;

            ctlHeadingNew = layout.CreateTextBox("New", 255, 300);
            ctlHeadingNew.Text = datagridviewcolumn.HeaderText;
            layout.CloseColumn();

            // The tab order puts the editable box first, ahead of the information box.
            ctlHeadingNew.TabIndex = 0;
            ctlHeadingCurrent.TabIndex = 1;

            return;
        }
    }
}
