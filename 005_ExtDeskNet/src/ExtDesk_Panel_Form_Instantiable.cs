/*
 * Makes ExtDesk_Panel_Form constructible directly: the constructor just forwards context and owner
 * to the base, and PrepareControls is overridden to add no controls.
 */
using System.Windows.Forms;
using ExtCore;

///////////////////////////////////////////////////////////////////////////////
namespace ExtDeskNet
{
    public class ExtDesk_Panel_Form_Instantiable : ExtDesk_Panel_Form
    {
        public ExtDesk_Panel_Form_Instantiable(ExtCore_Context context, object objOwner) : base(context, objOwner) { }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) { }
    }
}
///////////////////////////////////////////////////////////////////////////////
