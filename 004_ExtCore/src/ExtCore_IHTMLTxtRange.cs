/*
 * Text-range type that holds only the shared context and declares no members of its own.
 */
namespace ExtCore {
	public class ExtCore_IHTMLTxtRange {
		public ExtCore_Context context;
		public ExtCore_IHTMLTxtRange(ExtCore_Context context) {
			this.context = context;
		}
	}
}
