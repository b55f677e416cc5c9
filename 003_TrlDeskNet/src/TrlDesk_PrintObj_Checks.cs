/*
 * Prints a check or a page break, chosen by bodystyle: "newpage" starts a new page, and "body"
 * draws CheckItem when it is set.
 */
using ExtDeskNet;
using System.Runtime.CompilerServices;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Checks : ExtDesk_i_PrintIprintable
    {
        public TrlCore.TrlCore_Context context { get; set; }

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            string text = this.bodystyle;
            // A null style, any other style, or a "body" call with a null CheckItem returns
            // without printing anything.
            if (text == null)
            {
                return;
            }
            if (!(text == "newpage"))
            {
                if (!(text == "body"))
                {
                    return;
                }
                if (this.CheckItem != null)
                {
                    printelement.AddCheck(this.CheckItem);
                    return;
                }
            }
            else
            {
                printelement.AddNewPage();
                return;
            }
        }

        public TrlDesk_PrintObj_Checks(TrlCore.TrlCore_Context context)
        {
            this.context = context;
        }

        public ExtDesk_i_Draw_CheckItem CheckItem;

        public string bodystyle;
    }
}
