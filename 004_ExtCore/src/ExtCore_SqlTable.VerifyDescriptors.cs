/*
 * Checks that each field in FieldList has a matching descriptor info entry found by property name,
 * and that its derived flag matches that entry. It throws on the first field that fails.
 */
using System.Linq ;
using System.Reflection;

namespace ExtCore {
	public abstract partial class ExtCore_SqlTable {

		/// <summary>
		/// Verifies the descriptors.
		/// </summary>
		public void VerifyDescriptors () {
			DescriptorInfo descinfo;
			string strName;

			foreach (ExtCore_DescObj descobj in FieldList) {
				strName = descobj.DisplayName;
				// These two display names are looked up under property names with "1" appended.
				switch (strName) {
				case "UserVirtualDecimal":
					strName = "UserVirtualDecimal1";
					break;
				case "UserVirtualInteger":
					strName = "UserVirtualInteger1";
					break;
				}
				// Locally computed fields are not checked, and dynamic derived fields are skipped
				// as well.
				if (!descobj.XmrLocallyComputedField) {
					if (descobj.IsDerived) {
						if (descobj.IsDynamic) {
							continue;
						}
						// Derived fields are searched in VirtualDescriptorInfoList; stored fields
						// are searched in DescriptorInfoList.
						descinfo = VirtualDescriptorInfoList.FirstOrDefault(n => n.PropertyInfo.Name == strName);
						if (descinfo == null) {
							throw new ExtCore_Exception("Could not find a descriptor info entry for virtual descriptor [" + descobj.DisplayName + "] in [" + GetType().Name + "]");
						}
					} else {
						descinfo = DescriptorInfoList.FirstOrDefault(n => n.PropertyInfo.Name == strName);
						if (descinfo == null) {
							throw new ExtCore_Exception("Could not find a descriptor info entry for descriptor [" + descobj.DisplayName + "] in [" + GetType().Name + "]");
						}
					}
					if (descinfo.isDerived != descobj.IsDerived) {
						throw new ExtCore_Exception("Derived setting mismatch -- indicates attribute set incorrectly for property [" + descobj.DisplayName + "] in [" + GetType().Name + "].");
					}
				}
			}
		}
	}
}
