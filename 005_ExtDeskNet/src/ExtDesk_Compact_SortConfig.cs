/*
 * Lets the user choose how a grid positions itself after a sort: keep the selected line, or keep
 * the same line number. PrepareControls builds two radio buttons in one group and checks the first
 * when context.global.SortPositioning is 199664, otherwise the second. ActionProcess stores 199664
 * or 199665 to match the checked button and writes it through ExtCore_User.SetRegistryInt only
 * when the value changes. Launch opens the dialog modally with no owner control.
 */
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_Compact_SortConfig : ExtDesk_Panel_Process
    {
        public ExtDesk_RadioButton ctlKeepCurrentLine;
        public ExtDesk_RadioButton ctlKeepCurrentLineNumber;

        public ExtDesk_Compact_SortConfig(ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51948;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
        }

        public override DialogResult ActionProcess(object sender, System.EventArgs eventargs)
        {
            if (ctlKeepCurrentLine.Checked)
            {
                // When the stored choice already matches, nothing is written to the registry.
                if (context.global.SortPositioning != 199664)
                {
                    context.global.SortPositioning = 199664;
                    ExtCore_User.SetRegistryInt(context, 53011, context.global.SortPositioning);
                }
            }
            
            if (ctlKeepCurrentLineNumber.Checked)
            {
                if (context.global.SortPositioning != 199665)
                {
                    context.global.SortPositioning = 199665;
                    ExtCore_User.SetRegistryInt(context, 53011, context.global.SortPositioning);
                }
            }

            return DialogResult.OK;
        }

        public static void Launch(object sender, System.EventArgs eventargs)
        {
            // The context is taken from the sender, so Launch can be attached directly as an event
            // handler.
            ExtDesk_Compact_SortConfig sortconfig = new ExtDesk_Compact_SortConfig(sender.GetContext(), null);
            sortconfig.LaunchAsModalDialog();
            sortconfig.FreeResources();
        }
        
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "Configure Sort Options";

            layout.OpenColumn();
            {
                layout.OpenGroup("Positioning after sort completes.");
                {
                    string strText;
                    strText = "Maintain the selected line.  Adjust the display accordingly to keep this line visible.";
                    strText += "  (You can temporarily bypass the maintenance of the selected line by first clicking on the far left of the selected line while holding the Control key.)";
                    ctlKeepCurrentLine = layout.CreateRadioButton(strText, 0x104, 0x4B, false, true);
                    
                    strText = "Maintain the selected line number.  ";
                    strText += "For example, If you were positioned on line 250 before the sort, you will still be positioned on line 250 after the sort completes, ";
                    strText += "though line 250 will likely be a different line because of the the sort operation.";
                    ctlKeepCurrentLineNumber = layout.CreateRadioButton(strText, 0x104, 0x4B, false, true);
                }
                layout.CloseGroup();
            }
            layout.CloseColumn();
            
            // initiate based on whatever was selected last time
            if (context.global.SortPositioning == 199664)
                ctlKeepCurrentLine.Checked = true;
            else
                ctlKeepCurrentLineNumber.Checked = true;
        }
    }
}
