/*
 * Edits a single imported cell value. The panel shows the column's current text in an info box
 * beside an editable copy, and on OK puts the new text into the caller-supplied sqlimportjobcolumn
 * and calls SetData. The caller must set sqlimportjobcolumn before the controls are prepared,
 * because PrepareControls reads its Label and CellValue. Saving unchanged text is refused and
 * focus goes back to the edit box.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ImportCellValue : ExtDesk_Panel_Process
    {
        //================================================================================
        //
        // Local Object Definitions
        //
        //================================================================================
        public TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn { get; set; }
        public ExtDesk_TextBox   ctlCellValueCurrent          { get; set; }
        public ExtDesk_TextBox   ctlCellValueNew              { get; set; }
        public string strDummy = "NewImportFeature";

        //================================================================================
        //
        // Constructor and Initializer
        //
        //================================================================================
        public TrlDesk_Compact_ImportCellValue(ExtCore_Context context, Control controlOwner) : 
               base(context, controlOwner)
        {
            WindowId = 57465;
            WindowPreferenceVersion = 1;             // Forms are reinitialized on window preference version change.
            AutoAccept = true;                       // True: the OK button is programmatically pressed after key events are processed.
            AutoCancel = true;
        } // end constructor

        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
            string strNewValue;

            // Both boxes start with the same text, so equal text means nothing was edited. Abort
            // is returned instead of OK and the cursor is returned to the New box.
            strNewValue = ctlCellValueNew.Text;
            if (strNewValue == ctlCellValueCurrent.Text)
            {
                ctlCellValueNew.Focus();
                return DialogResult.Abort;
            }

            // CellValue receives the new text before SetData is called, so SetData sees the edited
            // value.
            sqlimportjobcolumn.CellValue.Text = strNewValue;
            sqlimportjobcolumn.SetData();

            return DialogResult.OK;
        } // end method ActionProcess

        //================================================================================
        //
        // Form Initialization
        //
        //================================================================================
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SupportsResizing = true;

            Text = "Update Import Cell Data";

            layout.OpenColumn();
            layout.y += 15;

            // The group is titled with the column's label and sized 430 by 80 to hold the two
            // boxes.
            ExtDesk_GroupPanel gbox = layout.OpenGroupPanel(sqlimportjobcolumn.Label.Text, ExtDesk_Icon.import24, 430, 80);
                layout.y += 5;
                // Both boxes take the same layout arguments, including 64000, so the current and
                // new values line up.
                ctlCellValueCurrent   = layout.CreateInfoBox("Current", 60, 300, 64000);
                ctlCellValueCurrent.Text = sqlimportjobcolumn.CellValue.Text;
                layout.y += 5;
                ctlCellValueNew       = layout.CreateTextBox("New", 60, 300, 64000);
                ctlCellValueNew.Text     = sqlimportjobcolumn.CellValue.Text;
            layout.CloseGroupPanel();
            // Set after the group is closed, once its contents have been laid out.
            gbox.HeaderOnly = true;

            layout.CloseColumn();

            // With resizing enabled, the group stretches in every direction while the two boxes
            // stretch sideways and keep their top position.
            gbox.AnchorAllSides();
            ctlCellValueCurrent.AnchorAllButBottom();
            ctlCellValueNew.AnchorAllButBottom();

            // The New box takes the first tab stop so keyboard entry starts there; the read-only
            // Current box comes second.
            ctlCellValueNew.TabIndex = 0;
            ctlCellValueCurrent.TabIndex = 1;
            
        } // end PrepareControls

        public override void VerifyParameters()
        {
        } // end VerifyParameters()

    } // end class TrlDesk_Compact_ImportCellValue
} // end namespace
