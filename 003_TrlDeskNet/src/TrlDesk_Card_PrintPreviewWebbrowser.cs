/*
 * Shows a caller-supplied HTML string in a resizable popup with an embedded web browser, and lets
 * the user start the browser's print preview from a toolbar button or a control button. The
 * constructor only stores the HTML and the caption. PrepareControlsAsync creates and initializes
 * the browser, docks it under a tool strip, and then navigates it to the stored string.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_PrintPreviewWebbrowser : TrlDesk_Panel_Popup
	{
		private ExtDesk_WebBrowser ctlBrowserPreview = null;
		private ExtDesk_ToolStripPanel ctlToolStripPanel = null;

		public new TrlCore_Context context => (TrlCore_Context)base.context;

		private string Html = "";

		public TrlDesk_Card_PrintPreviewWebbrowser(TrlCore_Context context, object objCreator, string strCaption, string strHtml)
			: base(context, objCreator)
		{
			Html = strHtml;

			WindowId = 53018;
			WindowPreferenceVersion = 2;

			Text = strCaption;
		}

		public async Task<int> OnClick_PrintPreview(object sender, EventArgs evArgs)
		{
			// Starts printing without waiting for it to finish. The zero-length delay only gives
			// the async method an await, and 0 is always returned.
			ctlBrowserPreview.PrintAsyncWithoutCallerWaiting();

			await Task.Delay(0);

			return 0;
		}

		public override void PrepareControlButtons()
		{
			base.PrepareControlButtons();

			CreateControlButton("Print Preview", 120, ExtDesk_Icon.print16, OnClick_PrintPreview);
		}

		/// <summary>
		/// Initializing stays true until every control is in place and the HTML has been loaded.
		/// </summary>
		protected override async Task<int> PrepareControlsAsync(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Initializing = true;
			SupportsResizing = true;

			ctlToolStripPanel = new ExtDesk_ToolStripPanel(context);
			ctlToolStripPanel.Text = "ToolStripPanel";
			ctlToolStripPanel.Width = Width;
			ctlToolStripPanel.Dock = DockStyle.Top;

			var ctlToolStrip = ctlToolStripPanel.AddToolStrip();

			ctlToolStripPanel.SuspendLayout();

			ctlBrowserPreview = await ExtDesk_WebBrowser.GetWebBrowser(context);
			await ctlBrowserPreview.InitializeAsync();

			ctlBrowserPreview.Top = 100;
			ctlBrowserPreview.Dock = DockStyle.Fill;
			ctlBrowserPreview.IsWebBrowserContextMenuEnabled = false;
			ctlBrowserPreview.AllowWebBrowserDrop = false;

			panel.Width = 800;

			// The tool strip panel is added last, so it is docked first: it takes the top edge and
			// the browser fills the rest.
			panel.Controls.Add(ctlBrowserPreview);
			panel.Controls.Add(ctlToolStripPanel);

			await ctlBrowserPreview.NavigateToStringAsync(Html);

			ctlToolStripPanel.Controls.Add(ctlToolStrip);

			ctlToolStripPanel.ResumeLayout();

			ctlToolStrip.AddButton("Print Preview", "Preview the formatted print output", ExtDesk_Icon.print16, OnClick_PrintPreview);

			Button_OK.Text = "Close";

			Initializing = false;

			return 0;
		}
	}
}
