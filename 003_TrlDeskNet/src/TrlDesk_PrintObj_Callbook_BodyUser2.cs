/*
 * Prints two user-defined label-and-value pairs, side by side when both are short and on separate
 * full-width rows otherwise.
 */
using ExtDeskNet;
using System.Runtime.CompilerServices;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Callbook_BodyUser2 : ExtDesk_PrintObject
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
            string text = "";
            string text2 = "";
            // The first pair always prints as "label:  value", so two empty fields still give the
            // 3-character ":  ". The second string stays empty when its label is empty.
            text = this.UserLabelValue1 + ":  " + this.UserTextValue1;
            if (this.UserLabelValue2 != "")
            {
                text2 = this.UserLabelValue2 + ":  " + this.UserTextValue2;
            }
            // When both strings are at most 45 characters they share a row laid out as 378 + 10 +
            // 378 + 10 = 776. Otherwise, for example at lengths 20 and 50, each takes a 776-wide
            // row and an empty second string is skipped.
            if (text.Length <= 45 && text2.Length <= 45)
            {
                printelement.AddColumnText(text, 378);
                printelement.AddColumnText("", 10);
                printelement.AddColumnText(text2, 378);
                printelement.AddColumnText("", 10);
                printelement.AddColumnNewRow();
                return;
            }
            printelement.AddColumnText(text, 776);
            printelement.AddColumnNewRow();
            if (text2 != "")
            {
                printelement.AddColumnText(text2, 776);
                printelement.AddColumnNewRow();
            }
        }

        public TrlDesk_PrintObj_Callbook_BodyUser2(TrlCore.TrlCore_Context context)
            : base(context)
        {
            this.UserLabelValue1 = "";
            this.UserLabelValue2 = "";
            this.UserTextValue1 = "";
            this.UserTextValue2 = "";
        }

        public string UserLabelValue1;

        public string UserLabelValue2;

        public string UserTextValue1;

        public string UserTextValue2;
    }
}
