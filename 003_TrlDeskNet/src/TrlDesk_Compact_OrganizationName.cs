/*
 * Prompts for an organization name in one text box, titled "Convert to Organization". Validate
 * accepts the dialog only when that box holds something other than whitespace, and shows an error
 * otherwise.
 */
using System;
using System.Text.Json;
using System.Web;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using FecDisclosure;
using TrlCore;
using Microsoft.VisualBasic.CompilerServices;

namespace TrlDeskNet
{
   public class TrlDesk_Compact_OrganizationName : TrlDesk_Panel_Info
    {
    // ############################################################################################################ >>
    //                                                     CONTROLS
        public ExtDesk_TextBox    ctlOrganizationName;


    // ############################################################################################################ >>
    //                                                   CONSTRUCTOR
        public TrlDesk_Compact_OrganizationName(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            // AutoAccept is set for this panel; there is nothing to check in VerifyParameters,
            // which is left empty.
            WindowId = 51792;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
        }


    // ############################################################################################################ >>
    //                                          LOCALIZED CONTROL PREPARATION METHODS

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Convert to Organization";

            layout.OpenColumn(120);
                // The single input that Validate checks.
                ctlOrganizationName = layout.CreateTextBox("Organization Name", 250, 255, true);
            layout.CloseColumn();
         }

    // ############################################################################################################ >>
    //                                              LOCAL CONTROL EVENT HANDLERS

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // Trim makes text of only spaces count as empty. Returning Abort after the error keeps
            // the dialog from being accepted, and any non-blank text, untrimmed, returns OK.
            if (ctlOrganizationName.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError("Please enter organization name");
                return DialogResult.Abort;
            }
            else
            {
                return DialogResult.OK;
            }
        }

    // ############################################################################################################ >>
    //                                              SPECIALIZED PREPARATION METHODS

        public  override void VerifyParameters()
        {
        }
    }
}
