/*
 * Abstract hook whose subclasses implement deployment given a database name and a target path.
 */
namespace ExtCore {
	public abstract class ExtCore_IISApplication {
		public ExtCore_Context context;
		public ExtCore_IISApplication(ExtCore_Context context) {
			this.context = context;
		}
		public abstract void Deploy(string strDatabaseName, string strPath);
	}
}
