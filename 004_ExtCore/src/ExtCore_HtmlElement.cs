/*
 * Abstract HTML element whose properties forward to paired abstract Access_ methods, so subclasses
 * supply the storage while callers use plain properties.
 */
namespace ExtCore {
	public abstract class ExtCore_HtmlElement {
		public ExtCore_Context context;
		public ExtCore_HtmlElement(ExtCore_Context context) {
			this.context = context;
		}
		public abstract string GetAttribute(string strName);
		public abstract void SetAttribute(string strName, string strValue);
		public abstract string Access_InnerHtml();
		public abstract void Access_InnerHtml(string strHtml);
		/// <summary>
		/// The getter calls the parameterless overload and the setter calls the one-argument
		/// overload.
		/// </summary>
		public string InnerHtml {
			get { return Access_InnerHtml(); }
			set { Access_InnerHtml(value); }
		}
		public abstract string Access_InnerText();
		public abstract void Access_InnerText(string strText);
		public string InnerText {
			get { return Access_InnerText(); }
			set { Access_InnerText(value); }
		}
		public abstract string Access_OuterHtml();
		/// <summary>
		/// Read-only, because no setter is declared, so outer HTML cannot be assigned through this
		/// class.
		/// </summary>
		public string OuterHtml {
			get { return Access_OuterHtml(); }
		}
	}
}
