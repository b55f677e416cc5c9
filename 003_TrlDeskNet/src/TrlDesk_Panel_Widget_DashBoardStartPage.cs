/*
 * Shows a start page in an embedded browser panel as a dashboard widget. OnClick_CreateStartPage
 * builds and prepares the panel, navigates it through PrepareWidget, and places it in a collapse
 * container titled Start Page.
 */
#region

using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet
{
    public class TrlDesk_Panel_Widget_DashBoardStartPage : ExtDesk_WebBrowserPanel
    {
        public new TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }

        public TrlDesk_Panel_Widget_DashBoardStartPage(TrlCore_Context context)
            : base(context)
        {
            // The browser's tool strip panel is hidden for every instance.
            ShowToolStripPanel = false;
        }

        public static void OnClick_CreateStartPage(object sender, EventArgs evArgs)
        {
            TrlCore_Context context;
            TrlDesk_Panel_Widget_DashBoardStartPage panel;
            ExtDesk_Panel_CollapseContainer panelCollapseContainer;

            context = (TrlCore_Context)sender.GetContext();

            // In a protected environment, an error box is shown and no panel is created.
            if (context.global.IsRunningInProtectedEnvironment)
            {
                ExtDesk_MessageBox.DisplayError_ProtectedServer();
                return;
            }

            panel = new TrlDesk_Panel_Widget_DashBoardStartPage(context);
            panel.BackColor = Color.White;
            panel.Size = new Size(600, 350);
            panel.Prepare();
            panel.PrepareWidget();
            panelCollapseContainer = panel.GetCollapseContainer();
            panelCollapseContainer.HeaderText = "Start Page";
            panelCollapseContainer.PlaceOnDefaultPallette();
            panelCollapseContainer.SetupContextMenu();
        }

        public void PrepareWidget()
        {
            string strQuerySelect;

            // Marks the panel as a feed reader before navigating the browser to the fixed
            // dashboard address.
            IsFeedReader = true;

            strQuerySelect = "https://www.campaignhub.example/dashboard/";

            ctlBrowser.Navigate(strQuerySelect);
        }

        public override void RefreshFeed()
        {
        }
    }
}
