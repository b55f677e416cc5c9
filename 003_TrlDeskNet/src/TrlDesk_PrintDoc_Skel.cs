/*
 * A print document whose Launch shows it in a print preview card. The sender, cast to
 * ExtDesk_Form, becomes the parent, the new document goes into the preview control, and the
 * parent's CallDialogDepending shows the card.
 */
using System;
using TrlCore;
using ExtDeskNet;
using ExtCore;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Skel : TrlDesk_PrintDocument
    {
        public TrlCore.TrlCore_Context context
        {
            get { return base.context; }
        }

        public TrlDesk_PrintDoc_Skel(TrlCore_Context context)
            : base(context)
        {
            ReportId = 53237;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        new public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_Skel printobj = new TrlDesk_PrintDoc_Skel(context);

            // A sender that is not an ExtDesk_Form throws InvalidCastException here.
            printobj.frmParent = (ExtDesk_Form) sender;
            ExtDesk_Card_PrintPreview previewCard = new ExtDesk_Card_PrintPreview(context, printobj.frmParent, "");

            previewCard.ctlPrintPreview.Document = printobj;
            printobj.frmParent.CallDialogDepending(previewCard);
        }
    }
}
