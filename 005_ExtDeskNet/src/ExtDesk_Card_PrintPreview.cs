using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Print preview window: ctlPrintPreview shows the document set on it, and the tool strip
    /// prints it, zooms, and moves between pages. PrintObj keeps the object that made the document
    /// alive while the preview is open.
    /// </summary>
    public class ExtDesk_Card_PrintPreview : ExtDesk_Form
    {
        public ExtDesk_PrintPreviewControl ctlPrintPreview { get; set; }
        public object PrintObj { get; set; }
        public ToolStrip toolstrip { get; set; }
        public ToolStripLabel labelPage { get; set; }

        public ExtDesk_Card_PrintPreview(ExtCore_Context context, ExtDesk_Form formParent, string strTitle) : base(context)
        {
            Construct_Prologue(formParent);
            Text = string.IsNullOrEmpty(strTitle) ? "Print Preview" : "Print Preview - " + strTitle;
            Size = new Size(800, 700);
            MinimizeBox = false;
            ShowInTaskbar = false;

            ctlPrintPreview = new ExtDesk_PrintPreviewControl(context);
            ctlPrintPreview.Dock = DockStyle.Fill;
            ctlPrintPreview.UseAntiAlias = true;
            ctlPrintPreview.AutoZoom = true;

            toolstrip = new ToolStrip();
            toolstrip.Dock = DockStyle.Top;
            toolstrip.Items.Add(new ToolStripButton("Print...", null, OnClickPrint));
            toolstrip.Items.Add(new ToolStripSeparator());
            toolstrip.Items.Add(new ToolStripButton("Zoom In", null, (sender, eventargs) => SetZoom(ctlPrintPreview.Zoom * 1.25)));
            toolstrip.Items.Add(new ToolStripButton("Zoom Out", null, (sender, eventargs) => SetZoom(ctlPrintPreview.Zoom / 1.25)));
            toolstrip.Items.Add(new ToolStripButton("Whole Page", null, (sender, eventargs) => ctlPrintPreview.AutoZoom = true));
            toolstrip.Items.Add(new ToolStripSeparator());
            toolstrip.Items.Add(new ToolStripButton("Previous Page", null, (sender, eventargs) => SetPage(ctlPrintPreview.StartPage - 1)));
            toolstrip.Items.Add(new ToolStripButton("Next Page", null, (sender, eventargs) => SetPage(ctlPrintPreview.StartPage + 1)));
            labelPage = new ToolStripLabel("Page 1");
            toolstrip.Items.Add(labelPage);
            toolstrip.Items.Add(new ToolStripSeparator());
            toolstrip.Items.Add(new ToolStripButton("Close", null, (sender, eventargs) => Close()));

            Controls.Add(ctlPrintPreview);
            Controls.Add(toolstrip);
            Construct_Epilogue();
        }

        public void SetZoom(double dblZoom)
        {
            ctlPrintPreview.Zoom = Math.Max(0.1, Math.Min(dblZoom, 5.0));
        }

        public void SetPage(int intPage)
        {
            if (intPage < 0)
            {
                return;
            }
            ctlPrintPreview.StartPage = intPage;
            labelPage.Text = "Page " + (ctlPrintPreview.StartPage + 1).ToString();
        }

        public void OnClickPrint(object sender, EventArgs eventargs)
        {
            if (ctlPrintPreview.Document == null)
            {
                return;
            }
            using (PrintDialog printdialog = new PrintDialog())
            {
                printdialog.UseEXDialog = true;
                printdialog.Document = ctlPrintPreview.Document;
                if (printdialog.ShowDialog(this) == DialogResult.OK)
                {
                    ctlPrintPreview.Document.Print();
                }
            }
        }
    }
}
