/*
 * Abstract indexed element collection: the indexer and Count forward to GetElement and GetCount,
 * which subclasses implement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace ExtCore {
	public abstract class ExtCore_HtmlElementCollection : IEnumerable {
		public ExtCore_Context context;
		public ExtCore_HtmlElementCollection(ExtCore_Context context) {
			this.context = context;
		}

		public abstract int GetCount();
		public abstract ExtCore_HtmlElement GetElement(int intIndex);
		/// <summary>
		/// The valid index range and what happens out of range are left to GetElement.
		/// </summary>
		public ExtCore_HtmlElement this[int Index] {
			get { return GetElement(Index); }
		}
		public int Count {
			get { return GetCount(); }
		}

		public IEnumerator GetEnumerator() {
			return null;
		}
	}
}
