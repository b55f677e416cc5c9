/*
 * Hosts a browser-based chart panel that is built either as a compact dashboard instance behind a
 * progress dialog or as a palette widget from a menu click, and offers a helper that downloads and
 * parses an XML feed. GetFeed returns true on failure and false on success, handing the parsed
 * document back through its out parameter. OnClick_CreateWidget and RefreshFeed both go through
 * PrepareWidget, which holds no code.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.WinForms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Panel_Widget_VisiFireCharts : ExtDeskNet.ExtDesk_WebBrowserPanel
	{
		/// <summary>
		/// Constructor
		/// to be used in OnDemand / plugin procedures
		/// </summary>
		public TrlDesk_Panel_Widget_VisiFireCharts(TrlCore_Context context, object objOwner): base(context, objOwner)
		{
			// Hides the base panel's toolstrip for every instance, including those made by both
			// factory methods.
			ShowToolStripPanel = false;
		}

		/// <summary>
		/// GetDashboardInstance
		/// creates and prepares the chart panel while a progress dialog is shown
		/// </summary>
		public static async Task<ExtDesk_Panel_Form> GetDashboardInstance(ExtCore_Context context)
		{
			// The dialog is modeless so Prepare can run while it is shown; the finally block
			// closes it even if construction or Prepare throws, and the exception then leaves the
			// method with no instance returned.
			ExtDesk_Compact_Progress compactprogress = new ExtDesk_Compact_Progress(((TrlCore_Context)context), null, 0);
			compactprogress.LaunchAsModelessDialog();
			compactprogress.SetText("Preparing committee metrics...");

			TrlDesk_Panel_Widget_VisiFireCharts compactcommitteeinfo = null;

			try
			{
				compactcommitteeinfo = new TrlDesk_Panel_Widget_VisiFireCharts((TrlCore_Context)context, null);
				compactcommitteeinfo.Size = new Size(640, 440);
				compactcommitteeinfo.Prepare();
			}
			finally
			{
				compactprogress.formContainer.CloseInProgress = true;
				compactprogress.formContainer.Close();
			}

			return compactcommitteeinfo;
		}

		/// <summary>
		/// fetches an XML feed, returns true on error
		/// </summary>
		public bool GetFeed(string Url, out ExtCore_XmlDocument ResponseXml)
		{
			bool AnyError = false;
			string StrData = "";

			// Sets the process-wide ServicePointManager protocol to TLS 1.2 on each call, which
			// also applies to other HttpWebRequest connections made afterwards.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

			try
			{
				HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(Url);
				// A 5000 ms timeout; a timeout surfaces as a WebException and is reported as an
				// error.
				Request.Timeout = 5000;

				HttpWebResponse Response = (HttpWebResponse)Request.GetResponse();
				StreamReader Reader = new StreamReader(Response.GetResponseStream());
				StrData = Reader.ReadToEnd();
				Reader.Close();
			}
			catch (WebException)
			{
				// Only WebException is caught here; other exceptions from the request leave the
				// method.
				AnyError = true;
			}

			if (AnyError == true)
			{
				ResponseXml = null;
				return AnyError;
			}
			else
			{
				ResponseXml = new ExtCore_XmlDocument(base.context);

				try
				{
					ResponseXml.LoadXml(StrData);
				}
				catch (Exception)
				{
					// A body that fails to parse yields a null document and a true result, the
					// same as a network failure.
					ResponseXml = null;
					AnyError = true;
				}
			}

			return AnyError;
		}

		/////******///// Static handlers
		/// <summary>
		/// on click create widget
		/// </summary>
		public static void OnClick_CreateWidget(object sender, EventArgs evArgs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();

			var LESPanel = new TrlDesk_Panel_Widget_VisiFireCharts(context, null);
			LESPanel.Size = new Size(800, 400);
			//==========
			LESPanel.Prepare();

			//==========
			LESPanel.PrepareWidget();
			//==========

			ExtDesk_Panel_CollapseContainer pane  = LESPanel.GetCollapseContainer();
			pane.HeaderText = "VisiFire Panel";
			pane.PlaceOnDefaultPallette();
		}

		/////==========
		public void PrepareWidget()
		{

		}

		public override void RefreshFeed()
		{
			//======

			PrepareWidget();
			//======
		}
	}
}
