/*
 * Builds a resizable form titled "Control Container Dump". The form holds a rich text panel placed
 * at (5,5), sized 800 by 300, that stretches with the form, and a cancel button.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Schema;
using ExtCore;
using ExtCore;
using ExtDeskNet;

namespace ExtDeskNet
{
    public class ExtDesk_Card_Dump : ExtDesk_Panel_Form
    {
        public ExtDesk_RichTextPanel ctlDump;


        public ExtDesk_Card_Dump(ExtCore_Context context) : base(context) 
        {
            WindowId = 52113;
            WindowPreferenceVersion = 1;

        }

        protected override  void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {

            this.Text = "Control Container Dump";
            SupportsResizing = true;

            //create a panel to hold everything.
            ctlDump = new ExtDesk_RichTextPanel(this.context);
            ctlDump.Prepare();
            ctlDump.Location = new Point(5,5);
            ctlDump.Size = new Size(800,300);
            // Anchoring on every side makes the panel follow the form's size, which
            // SupportsResizing allows the user to change.
            ctlDump.AnchorAllSides();
            ctlDump.richtextbox.Text = "??????";



            //add panel to form.
            panel.Controls.Add(ctlDump);
            CreateControlButton_Cancel();

        }

    }
}
