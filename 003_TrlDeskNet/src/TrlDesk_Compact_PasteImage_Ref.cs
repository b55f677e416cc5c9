/*
 * Asks for the name to give an image pasted from the clipboard and normalizes that name in
 * Validate. A blank name is refused, and a name with no dot gets ".bmp" appended. A name with a
 * dot must end in one of four lowercase image extensions, or it is refused with an error.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.Json;
using System.Web;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using FecDisclosure;
using TrlCore;

namespace TrlDeskNet
{
   public class TrlDesk_Compact_PasteImage_Ref : TrlDesk_Panel_Info
    {
    // ############################################################################################################ >>
    //                                                     CONTROLS
        public ExtDesk_TextBox    ctlName;


    // ############################################################################################################ >>
    //                                                   CONSTRUCTOR
        public TrlDesk_Compact_PasteImage_Ref(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51793;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
        }


    // ############################################################################################################ >>
    //                                          LOCALIZED CONTROL PREPARATION METHODS

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Paste Image from Clipboard";

            layout.OpenColumn();
                ctlName = layout.CreateTextBox("Name", 60, 250, 255);
            layout.CloseColumn();
         }

    // ############################################################################################################ >>
    //                                              LOCAL CONTROL EVENT HANDLERS
        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            String strFileOnly;

            // TrimEnd makes a name of only spaces count as empty; focus returns to the box so the
            // user can type a name.
            if (ctlName.Text.TrimEnd() == "")
            {
                ExtDesk_Util.DisplayError(this, "Please enter a name to assign to the image.");
                ctlName.Focus();
                return DialogResult.Abort;
            }
            else
            {
                // Path.GetExtension takes the text from the last dot. For example, "chart.png"
                // gives ".png" and is accepted, while "chart.PNG", "v1.2 chart" (".2 chart") and
                // "chart." ("") all fail the switch, because the match is exact and
                // case-sensitive.
                if (ctlName.Text.IndexOf(".") != -1)
                {
                    strFileOnly = Path.GetExtension(ctlName.Text);
                    switch (strFileOnly)
                    {
                        case ".bmp":
                        case ".gif":
                        case ".jpg":
                        case ".png":
                            break;

                        default:
                            ExtDesk_Util.DisplayError(this, "Please enter a name with the \".bmp\", \".gif\", \".jpg\", or \".png\" extension.");
                            return DialogResult.Abort;
                    }
                }
                else
                {
                    // A name with no dot is written back with the default extension, so "logo"
                    // becomes "logo.bmp" and the dialog returns OK.
                    ctlName.Text += ".bmp";
                }
                return DialogResult.OK;
            }
        }
    }
}
