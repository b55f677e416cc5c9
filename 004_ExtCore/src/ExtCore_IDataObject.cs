/*
 * Abstract data container whose subclasses return stored data by format name, with optional
 * conversion, or by type, and list the available formats.
 */
using System;

namespace ExtCore {
	public abstract class ExtCore_IDataObject {
		public ExtCore_Context context;
		public ExtCore_IDataObject(ExtCore_Context context) {
			this.context = context;
		}
		public abstract object GetData(string strFormat);
		public abstract object GetData(string strFormat, bool flgConvert);
		public abstract object GetData(Type Type);
		public abstract string[] GetFormats();
	}
}
