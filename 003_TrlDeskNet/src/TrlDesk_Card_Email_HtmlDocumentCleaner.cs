using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Internal tool: takes the HTML of an email document (for example one pasted from a word
	/// processor) and removes what mail readers do not need: comments, conditional comments, Office
	/// namespace tags, "mso-" style declarations, Office class names and empty style attributes.
	/// </summary>
	public class TrlDesk_Card_Email_HtmlDocumentCleaner : TrlDesk_Panel_Form
	{
		private ExtDesk_TextBox ctlHtmlInput;
		private ExtDesk_TextBox ctlHtmlOutput;
		private ExtDesk_Label ctlResult;

		public TrlDesk_Card_Email_HtmlDocumentCleaner(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			WindowId = 52011;
			WindowPreferenceVersion = 1;

			Text = "Html Document Cleaner";
		}

		/// <summary>
		/// Returns the cleaned document.
		/// </summary>
		public static string CleanHtml(string strHtml)
		{
			string strWork = strHtml ?? "";

			// Conditional comments first ([if gte mso 9]...[endif]), then any other comment.
			strWork = Regex.Replace(strWork, @"<!--\[if[^\]]*\]>.*?<!\[endif\]-->", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			strWork = Regex.Replace(strWork, @"<!\[if[^\]]*\]>|<!\[endif\]>", "", RegexOptions.IgnoreCase);
			strWork = Regex.Replace(strWork, @"<!--.*?-->", "", RegexOptions.Singleline);

			// Office namespace tags such as <o:p></o:p>, <w:WordDocument>, <v:shape>.
			strWork = Regex.Replace(strWork, @"</?(o|w|v|m|st1):[^>]*>", "", RegexOptions.IgnoreCase);

			// Office class names and "mso-" declarations inside style attributes.
			strWork = Regex.Replace(strWork, @"\s+class\s*=\s*(""Mso[^""]*""|'Mso[^']*'|Mso\w+)", "", RegexOptions.IgnoreCase);
			strWork = Regex.Replace(strWork, @"mso-[^:;""']+:[^;""']+;?", "", RegexOptions.IgnoreCase);
			strWork = Regex.Replace(strWork, @"\s+style\s*=\s*(""\s*""|'\s*')", "", RegexOptions.IgnoreCase);

			// Empty spans left behind by the removals.
			strWork = Regex.Replace(strWork, @"<span\s*>(\s*)</span>", "$1", RegexOptions.IgnoreCase);

			// Runs of blank lines collapse to one line break.
			strWork = Regex.Replace(strWork, @"(\r?\n\s*){3,}", Environment.NewLine + Environment.NewLine);

			return strWork.Trim();
		}

		public void OnClick_Clean(object sender, EventArgs evArgs)
		{
			string strInput = ctlHtmlInput.Text;
			string strOutput = CleanHtml(strInput);

			ctlHtmlOutput.Text = strOutput;
			ctlResult.Text = "Length before: " + strInput.Length.ToString("N0") + "   after: " + strOutput.Length.ToString("N0");
		}

		public void OnClick_Copy(object sender, EventArgs evArgs)
		{
			if (ctlHtmlOutput.Text == "") return;
			Clipboard.SetText(ctlHtmlOutput.Text);
		}

		public static void OnClickLaunch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);
			TrlDesk_Card_Email_HtmlDocumentCleaner form;

			form = new TrlDesk_Card_Email_HtmlDocumentCleaner(context, (ExtDesk_Form)sender);
			form.LaunchAsMDIForm(null);
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			layout.OpenColumn();
			ctlHtmlInput = layout.CreateTextBox("Html", -1, 700, 250, 0, true);
			layout.CreateButton("Clean", 100, new EventHandler(OnClick_Clean));
			layout.CreateButton("Copy Result", 100, new EventHandler(OnClick_Copy));
			layout.NewLine();
			ctlResult = layout.CreateLabel("", 400, true);
			ctlHtmlOutput = layout.CreateTextBox("Cleaned Html", -1, 700, 250, 0, true);
			layout.CloseColumn();

			ctlHtmlInput.MaxLength = 0;
			ctlHtmlOutput.MaxLength = 0;
			ctlHtmlOutput.ReadOnly = true;
		}
	}
}
