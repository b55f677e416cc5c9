/*
 * Prints a horizontal rule followed by the caller-supplied labelattributetextvalue with a colon
 * appended, the same output as the call book's labelattribute style.
 */
using ExtDeskNet;
using System.Runtime.CompilerServices;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Callbook_BodyUserLabel : ExtDesk_PrintObject
    {
        public new TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }

        public override void Print(ExtDesk_i_PrintElement printelement)
        {
            printelement.AddHorizontalRule();
            printelement.AddText(this.labelattributetextvalue + ":");
        }

        public TrlDesk_PrintObj_Callbook_BodyUserLabel(TrlCore.TrlCore_Context context)
            : base(context)
        {
        }

        public string labelattributetextvalue;
    }
}
