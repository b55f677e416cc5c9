/*
 * Builds the browser view for a panel: it gets a browser control for the context, sets its start
 * URL, awaits initialization, docks it to fill the panel, adds it to the panel and returns 0.
 */
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ExtDeskNet
{
public class ExtDesk_MapBrowserPanel : ExtDesk_WebBrowserPanel
{
  public ExtDesk_MapBrowserPanel(ExtCore.ExtCore_Context context) : base(context)
  {
  }

  public override async Task<int> PrepareWebBrowserAsync(ExtDesk_Panel panel, string strUrl)
  {
  ctlBrowser = await ExtDesk_WebBrowser.GetWebBrowser(context);
  ctlBrowser.InitialUrl = strUrl;
  await ctlBrowser.InitializeAsync();
  ctlBrowser.Top = 0;
  ctlBrowser.Dock = DockStyle.Fill;
  panel.Controls.Add(ctlBrowser);
  return 0;
  }
}
}
