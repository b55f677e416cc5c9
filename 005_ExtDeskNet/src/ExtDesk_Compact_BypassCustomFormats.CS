using ExtCore;
using System;
using System.Windows.Forms;
using System.Resources;
using System.Security.Policy;

#nullable disable

namespace ExtDeskNet
    {
    public class ExtDesk_Compact_BypassCustomFormats : ExtDesk_Panel_Process

        {
        public ExtDesk_CheckBox ctlBypassCustomFormats;

        public ExtDesk_Compact_BypassCustomFormats(ExtCore_Context context, Control controlOwner)
            : base(context, controlOwner)
            {
            this.WindowId = 51898;
            this.WindowPreferenceVersion = 1;

            this.AutoAccept = true;
            }

        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
            {
            context.global.BypassCustomFormats = ctlBypassCustomFormats.Checked;
            return DialogResult.OK;
            }

        public static void Launch(object sender, EventArgs evArgs)
            {
            ExtDesk_Compact_BypassCustomFormats panel = new ExtDesk_Compact_BypassCustomFormats(sender.GetContext(), null);
            panel.LaunchAsModalDialog();
            panel.FreeResources();
            }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            Text = "Temporary Settings";

            layout.OpenColumn();

            layout.y = layout.y + 10;
            string strPrompt = "Bypass custom formats, and revert to the system formats provided by Trail Blazer.  ";
            strPrompt += "This will allow you to open a list or other form that has a problematic format associated with it in order to correct the problem.";
            ctlBypassCustomFormats = layout.CreateCheckBox(strPrompt, 320, 60, false, true);

            layout.CloseColumn();

            ctlBypassCustomFormats.Checked = context.global.BypassCustomFormats;
            }
        }
    }
