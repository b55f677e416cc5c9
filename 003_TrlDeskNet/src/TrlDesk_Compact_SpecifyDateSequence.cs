/*
 * Records whether lists that support it show the most recent date first or last. The current
 * global setting preselects one radio button, and the process button stays disabled until the user
 * changes the choice. ActionProcess copies the choice into context.global.ShowMostRecentDateFirst
 * and saves it as a per-user registry flag.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_SpecifyDateSequence : TrlDesk_Panel_Process
    {
        public ExtDesk_CheckBox ctlDeleteWindowPreferences;

        public ExtDesk_RadioButton ctlMostRecentDateFirst;
        public ExtDesk_RadioButton ctlMostRecentDateLast;

        public ExtDesk_RichTextBox ctlMessage;

        public ExtCore_SqlTable_WindowPreference sqlwindowpreference;

        public TrlDesk_Compact_SpecifyDateSequence(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 52148;
            WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(Object sender, EventArgs eventargs)
        {
            if (ctlMostRecentDateFirst.Checked)
            {
                context.global.ShowMostRecentDateFirst = true;
            }
            else
            {
                context.global.ShowMostRecentDateFirst = false;
            }

            // Saved after the global flag is set, so the stored value always matches the in-memory
            // setting used in this session.
            ExtCore_User.SetRegistryBool(context, 52149, context.global.ShowMostRecentDateFirst);

            return DialogResult.OK;
        }

        public void OnCheckedChanged(Object sender, EventArgs evArgs)
        {
            EnableProcessButton();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Specify Date Sequence Order";

            layout.OpenColumn();

            ctlMostRecentDateLast = layout.CreateRadioButton("Where appropriate, display lists in date-sequence order, with most recent record on bottom", 300, 30, false, true);
            ctlMostRecentDateFirst = layout.CreateRadioButton("Where appropriate, display lists in reverse-date-sequence order, with most recent record on top", 300, 30, false, true);

            layout.CloseColumn();

            if (context.global.ShowMostRecentDateFirst == true)
                ctlMostRecentDateFirst.Checked = true;
            else
                ctlMostRecentDateLast.Checked = true;

            // Disabled after the preselection and before the handlers are registered, so opening
            // the panel does not enable processing, while any later change does.
            DisableProcessButton();

            ctlMostRecentDateFirst.RegisterCheckedChanged(OnCheckedChanged);
            ctlMostRecentDateLast.RegisterCheckedChanged(OnCheckedChanged);
        }

        public override void VerifyParameters()
        {
        }
    }
}
