using System;
namespace ExtCore {
	public abstract partial class ExtCore_SqlTable {

		/// <summary>
		/// Unregisters the reference to the specified object.
		/// </summary>
		/// <param name="objReference">obj reference.</param>
		public void UnregisterReference (object objReference) {
			int intItem;

			// The list is set back to null when its last reference is removed, so null means
			// nothing is registered.
			if (ReferenceList == null) {
				throw new ExtCore_Exception ("ReferenceList not present, implies object never registered");
			}

			// Only the first match is removed, so a reference registered twice needs two calls.
			intItem = ReferenceList.IndexOf (objReference);
			if (intItem == -1) {
				throw new ExtCore_Exception ("object reference not registered");
			}
			ReferenceList.RemoveAt (intItem);
			if (ReferenceList.Count == 0) {
				ReferenceList = null;
			}
		}
		/// <summary>
		/// Conditionally unregisters the reference to the specified object.
		/// </summary>
		/// <param name="objReference">obj reference.</param>
		public void UnregisterReferenceConditional(object objReference) {
			// Same as UnregisterReference, but a missing list or an unregistered reference is
			// ignored instead of thrown.
			int intItem;

			if (ReferenceList == null) {
			    return;
			}

			intItem = ReferenceList.IndexOf (objReference);
			if (intItem == -1) {
				return;
			}
			ReferenceList.RemoveAt (intItem);
			if (ReferenceList.Count == 0) {
				ReferenceList = null;
			}
		}
	}
}
