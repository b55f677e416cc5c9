/*
 * A printable whose only effect is to set the print element's font to Arial 12 pt regular when
 * Print is called; it draws no content.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_SetFont_Ariel12 : ExtDesk_i_PrintIprintable

    {
        public TrlCore_Context context { get; set; }
        public TrlDesk_PrintObj_SetFont_Ariel12(TrlCore_Context context)
        {
            this.context = context;
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {
            printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
        }
    }
}
