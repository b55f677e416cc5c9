/*
 * Shows a small dialog that collects a notary's name, the date notarized and the commission expiry
 * date. ActionProcess returns OK without reading these controls, so their values stay only in the
 * public fields.
 */
using System;
using System.Windows.Forms;


using ExtCore;
using TrlCore;
using Janus.Windows.CalendarCombo;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Disclosure_FEC_F24_Notary : TrlDesk_Panel_Process
    {
        public int committeeid;
        public ExtDesk_TextBox ctlName;
        public ExtDesk_DateTimePicker ctlDateNotarized;
        public ExtDesk_Label ctlLabelDateExpires;
        public ExtDesk_DateTimePicker ctlDateExpires;
        

        public TrlDesk_Compact_Disclosure_FEC_F24_Notary(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
        }

        override public DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }
        
        override protected void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Schedule E Notary Information";
                        
            layout.OpenColumn();
            // Moves the layout x position 10 further before each control is created.
            layout.x += 10;

            this.ctlName = layout.CreateTextBox("Notary Name", 100, 100);

            layout.x += 10;

            this.ctlDateNotarized = layout.CreateDateTimePicker("Date Notarized", 100);

            layout.x += 10;

            this.ctlLabelDateExpires = layout.CreateLabel("Date Notary Commission Expires", 100);
            // The label is made 20 taller. The picker below gets a null caption, so this label
            // carries its text.
            this.ctlLabelDateExpires.Height = this.ctlLabelDateExpires.Height + 20;
            this.ctlDateExpires = layout.CreateDateTimePicker((string)null, 100); 

            layout.CloseColumn();
        }

        override public void VerifyParameters()
        {
            // void - no settings needed
        }
    }
}
