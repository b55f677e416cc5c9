/*
 * Abstract lower-level document interface that forwards its designMode string property to
 * Access_designMode and adds range creation and command-enabled queries.
 */
namespace ExtCore {
	public abstract class ExtCore_IHTMLDocument2 {
		public ExtCore_Context context;
		public ExtCore_IHTMLDocument2(ExtCore_Context context) {
			this.context = context;
		}
		public abstract void Access_designMode(string strValue);
		public abstract string Access_designMode();
		public string designMode {
			get { return Access_designMode(); }
			set { Access_designMode(value); }
		}

		public abstract ExtCore_IHTMLTxtRange createRange();
		public abstract bool queryCommandEnabled(string strCommand);
	}
}
