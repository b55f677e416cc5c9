/*
 * Lets the user choose the grid font from a combo box with two entries. ActionProcess stores the
 * chosen item's id in the global FontNumber_Grid setting and clears the static
 * ExtDesk_DataGridView.Font_Grid. The process button stays disabled until the selection changes.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_SetFonts : TrlDesk_Panel_Process
    {
        public ExtDesk_ComboBox ctlGridFont;
        public TrlDesk_Compact_SetFonts(TrlCore_Context context,
            System.Windows.Forms.Control controlOwner) :
            base(context, controlOwner)
        {
            WindowId = 52473;
            WindowPreferenceVersion = 1;
        }

        override public System.Windows.Forms.DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
            context.global.FontNumber_Grid = ctlGridFont.GetId();
            // Font_Grid is cleared after the new number is stored, so nothing is left set from the
            // previous choice.
            ExtDesk_DataGridView.Font_Grid = null;
            return System.Windows.Forms.DialogResult.OK;
        }

        public void OnSelectedIndexChanged(object sender, EventArgs evArgs)
        {
            EnableProcessButton();
        }


        override protected void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Set Fonts";

            layout.OpenColumn();

            ctlGridFont = layout.CreateComboBox("Grid Font", 200, 255);

            layout.CloseColumn();

            ctlGridFont.Add("Default", 52475);
            ctlGridFont.Add("SegoeUI8", 52474);

            // Starts on the Default entry by its id; ids are matched as they stand.
            ctlGridFont.SetIndex_Id(52475);

            ctlGridFont.RegisterSelectedIndexChanged(OnSelectedIndexChanged);

            // Processing is allowed only after OnSelectedIndexChanged re-enables the button.
            DisableProcessButton();
        }

        /// <summary>
        /// An empty override, because this panel needs no supplied parameters.
        /// </summary>
        public override void VerifyParameters()
        { }
    }
}
