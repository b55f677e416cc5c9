/*
 * Shows an error-report dialog holding an exception text, which the user can send through the
 * license service. PrepareControls builds a plain message for users and a diagnostic text with
 * site, startup path, product name, version, a separator and the exception, showing the diagnostic
 * one to developers. The Details button toggles between the two texts. The form refuses to close
 * while PreventClose is set, which only Cancel and Send clear, and Cancel is offered only to
 * developers. Send gathers what sender details it can, submits the report and then closes the
 * dialog whether or not sending succeeded.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;
using System.Reflection;

namespace ExtDeskNet
{
    public class ExtDesk_Compact_SoftwareSendErrors : ExtDesk_Panel_Form
    {
        //
        // Private Fields
        //
        private bool PreventClose = true;
        private Assembly Assembly = Assembly.GetCallingAssembly();

        //
        // Public Fields
        //
        public ExtDesk_Button ctlDetails;
        public ExtDesk_Button ctlSend;
        public ExtDesk_RichTextBox ctlException;
        public string strErrorText;
        public string strException;
        public string strXml;

        //
        // Private Fields
        //

        private ExtDesk_Button ctlPrint;

        //
        // Constructors
        //

        public ExtDesk_Compact_SoftwareSendErrors(ExtCore_Context context, Object objOwner, string strException)
            : base(context, objOwner)
        {
            WindowId = 51959;
            WindowPreferenceVersion = 1;
            this.strException = strException;
        }

        //
        // Public Methods
        //

        public override async Task<int> ActionCancel()
        {
            PreventClose = false;
            StandardCancel();
            return 0; // all is ok
        }

        public string GetOperationSystem()
        {
            return Environment.OSVersion.VersionString;
        }

        public void OnClickDetails(Object sender, EventArgs evArgs)
        {
            // Comparing the shown text with strErrorText tells which view is active; the
            // diagnostic view turns word wrap off so its lines stay intact.
            if (ctlException.Text == strErrorText)
            {
                ctlException.Text = strXml;
                ctlException.WordWrap = false;
            }
            else
            {
                ctlException.Text = strErrorText;
                ctlException.WordWrap = true;
            }
        }

        public void OnClickPrint(Object sender, EventArgs evArgs)
        {
            ctlException.ShowPrintDialog();
        }

        /// <summary>
        /// The lookups in the first try are optional: if one throws, it and any later ones keep
        /// their empty values and the report is still sent. The last four strings are always passed
        /// empty.
        /// </summary>
        public void OnClickSend_SOAP(Object sender, EventArgs evArgs)
        {
            string strEmailFrom;
            string strOs;
            string strName;
            string strPhone;
            string strAccessInfo;
            string strProduct;
            string strCompany;
            string strUrl;

            strEmailFrom = "";
            strOs = "";
            strName = "";
            strPhone = "";
            strAccessInfo = "";
            strProduct = "";
            strCompany = "";
            strUrl = "";

            try
            {

                strEmailFrom = context.global.EmailFrom;
                strOs = GetOperationSystem();
                strName = context.global.EmailName;
                strPhone = context.global.LoginPhone;



            }
            catch (Exception) { }
            try
            {

                // The thank-you box appears only when SendError returns true; an exception is
                // shown only to developers, and in every case the form closes below.
                if (context.global.License.SendError(context.global.Site, strException, context.global.Application.StartupPath, context.global.Application.ProductName, context.global.ApplVersionNumber_Format_0_0_0000_00000, strEmailFrom, strOs, strName, strPhone, strAccessInfo, strProduct, strCompany, strUrl))
                {
                    MessageBox.Show("Your message was sent, thank you!");
                }
            }
            catch (Exception exception)
            {
                if (context.global.Developer)
                {
                    MessageBox.Show(ExtCore_Debug.GetSourceLoc() + " - unable to send error\n" + exception.GetMessage() + "\n" + exception.StackTrace);
                }
            }
            // Cleared before returning to the parent so that OnFormClosing does not cancel the
            // close.
            PreventClose = false;
            ReturnToParentForm(DialogResult.OK);
        }

        /// <summary>
        /// Cancels every close attempt, including the window's own close button, until Cancel or
        /// Send has cleared PreventClose.
        /// </summary>
        public override void OnFormClosing(object sender, FormClosingEventArgs formclosingeventargs)
        {
            if (PreventClose)
                formclosingeventargs.Cancel = true;
        }

        //
        // Protected methods
        //

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SupportsResizing = true;
            
            // Chooses between the two user messages by application mode; the second one includes
            // the support phone number from context.global.
            if (context.global.ApplMode == 44192) 
            { 
                strErrorText = "Oops. The operation you are attempting cannot be completed at this time. The system has detected an issue that needs to be reported to GaldaLia.  Please click the [Send] button below.\n\nIf this problem persists, please email support, support@GaldaLia.example\nWe apologize for your inconvenience.";
            } else
            {
                strErrorText = "The system has detected an issue that needs to be reported to SybeTro.  Please click the [Send] button below.\n\nThe operation you are attempting cannot be completed at this time.  If this problem persists, please call SybeTro support toll free at:\n\n    " + context.global.SupportPhoneNumber + ".\n\nWe apologize for your inconvenience.";
            }
            
            strXml = "";
            strXml = string.Concat(strXml, context.global.Site, "\n");
            strXml = string.Concat(strXml, context.global.Application.StartupPath, "\n");
            strXml = string.Concat(strXml, context.global.Application.ProductName, "\n");
            strXml = string.Concat(strXml, context.global.ApplVersionNumber_Format_0_0_0000_00000, "\n");
            strXml += "-------------------------------\n";
            strXml = string.Concat(strXml, strException, "\n");
            Text = string.Concat("Version: ", context.global.ApplVersionNumber_Format_0_0_0000_00000);

            ctlException = layout.CreateRichTextBox(340, 240, false);
            ctlException.ReadOnly = true;
            ctlException.AnchorAllSides();
            ctlException.BackColor = ProfessionalColors.MenuStripGradientEnd;

            // Developers see the diagnostic text first, and other users see the plain message.
            if (context.global.Developer)
            {
                ctlException.Text = strXml;
                ctlException.WordWrap = false;
            }
            else
            {
                ctlException.Text = strErrorText;
                ctlException.WordWrap = true;
            }
            layout.NewLine();

            // Non-developers get no Cancel button, so Send is their only way to leave the dialog.
            if (context.global.Developer)
                CreateControlButton_Cancel();

            ctlPrint = CreateControlButton("Print", ExtDesk_Icon.print16, OnClickPrint);
            ctlSend = CreateControlButton("Send", ExtDesk_Icon.web_upload16, OnClickSend_SOAP);
            ctlDetails = CreateControlButton("Details", ExtDesk_Icon.journal16, OnClickDetails);
        }
    }
}
