using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Map window: Launch shows the map page at the given address (URL) in a web browser, titled
    /// with the person's name and street address.
    /// </summary>
    public class ExtDesk_Card_VirtualEarth : ExtDesk_Form
    {
        public ExtDesk_WebBrowser ctlWebBrowser { get; set; }
        public string MapUrl { get; set; }

        public ExtDesk_Card_VirtualEarth(ExtCore_Context context) : base(context)
        {
            ShowInTaskbar = false;
            MinimizeBox = false;
        }

        public async void Launch(ExtDesk_Form formParent, string strName, string strAddress, string strUrl)
        {
            Construct_Prologue(formParent);
            Text = "Map - " + strName + " - " + strAddress;
            MapUrl = strUrl;
            if (UsePrescribedSize)
            {
                Size = PrescribedSize;
            }
            if (UsePrescribedLocation)
            {
                StartPosition = FormStartPosition.Manual;
                Location = PrescribedLocation;
            }

            ctlWebBrowser = await ExtDesk_WebBrowser.GetWebBrowser(context);
            ctlWebBrowser.Dock = DockStyle.Fill;
            Controls.Add(ctlWebBrowser);
            Shown += OnShown_Navigate;
            Construct_Epilogue();
            formParent.CallDialogDepending(this);
        }

        /// <summary>
        /// The browser is initialized once the window is on screen, then goes to the map page.
        /// </summary>
        public async void OnShown_Navigate(object sender, EventArgs eventargs)
        {
            await ctlWebBrowser.InitializeAsync();
            ctlWebBrowser.Navigate(MapUrl);
        }
    }
}
