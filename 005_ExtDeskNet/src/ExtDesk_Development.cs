/*
 * Places a sunken, center-aligned message label in the middle of a host control; a null message is
 * replaced by a built-in notice. The label is at most 400 by 100 pixels and is centered on the
 * control's size at construction time, so a later resize of the control does not move it.
 */
using System.Drawing;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
   public class ExtDesk_Development : object
   {
      private ExtDesk_GroupBox ctlGroupBox { get; set; }

      private ExtDesk_Label ctlLabel { get; set; }

      private ExtDesk_Panel ctlPanel { get; set; }

      public ExtDesk_Layout layout { get; set; }

      // ***** Constructors

      public ExtDesk_Development(ExtCore_Context context, ExtDesk_Form form, Control control, string strMessage)
      {
         ctlGroupBox = new ExtDesk_GroupBox(context);
         ctlLabel = new ExtDesk_Label(context);
         ctlPanel = new ExtDesk_Panel(context);
         int intleft, inttop, intwidth, intheight;
         string strmessagedefault = "This function is under development, and should be available shortly.  Thank you for your patience.  If you'd like incore/formation about this upcoming feature, please contact Contoso Ltd.  We'd be glad to discuss our current design plans, and to consider any suggestions you may have.  We'd very much appreciate any input you might offer.  Thanks again.";

         // Only null is replaced; an empty string stays empty.
         strMessage ??= strmessagedefault;

         // *** determine size of label
         intwidth = control.Width;
         if (intwidth > 400)
         {
            intwidth = 400;
         }
         // Example: a control 600 wide gives a width of 400 and a left of (600-400)/2 = 100; a
         // control 300 wide gives a width of 300 and a left of 0.
         intleft = (control.Width - intwidth) / 2;
         intheight = control.Height;
         if (intheight > 100)
         {
            intheight = 100;
         }
         inttop = (control.Height - intheight) / 2;

         ctlLabel.BorderStyle = BorderStyle.Fixed3D;
         ctlLabel.TextAlign = ContentAlignment.MiddleCenter;
         ctlLabel.Top = inttop;
         ctlLabel.Left = intleft;
         ctlLabel.Width = intwidth;
         ctlLabel.Height = intheight;
         ctlLabel.Text = strMessage;

         control.Controls.Add(ctlLabel);
      }
   }
}
