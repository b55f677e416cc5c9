/*
 * Abstract top-level menu panel that seals OnClickOK and PrepareControlButtons as empty overrides,
 * so derived menus cannot override them and both do nothing here.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
    public abstract class ExtDesk_Panel_Menu : ExtDesk_Panel_Form
    {
        public ExtDesk_Panel_Menu(ExtCore_Context context, object objOwner) : base(context, objOwner)
        {
            TopLevelPanelForm = true;
        }

        protected sealed override void OnClickOK(object sender, EventArgs evArgs)
        {
        }

        public sealed override void PrepareControlButtons()
        {
        }
    }
}
