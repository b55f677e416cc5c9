/*
 * Abstract document wrapper that concrete hosts implement to run editing commands, find elements
 * by tag, reach the lower-level document interface and invoke scripts; the body element is a
 * public field.
 */
using System.Diagnostics.CodeAnalysis;

namespace ExtCore {
	[SuppressMessage("Minor Code Smell", "S1104:Fields should not have public accessibility",
	 Justification = "<Pending>")]
	public abstract class ExtCore_HtmlDocument {
		public ExtCore_Context context;
		public ExtCore_HtmlDocument(ExtCore_Context context) {
			this.context = context;
		}
		public abstract void ExecCommand(string strCommand, bool flgShowUI, string strText);
		public abstract ExtCore_HtmlElementCollection GetElementsByTagName(string strName);
		public abstract ExtCore_IHTMLDocument2 GetIHTMLDocument2();
		/// <summary>
		/// This overload sends only the command name, and the next passes arguments as an object
		/// array.
		/// </summary>
		public abstract object InvokeScript(string strCommand);
		public abstract object InvokeScript(string strCommand, object[] objParms);
		
		public ExtCore_HtmlElement Body;
		public ExtCore_HtmlElementCollection _deleted_191132_Elements;
	}
}
