/*
 * Holds one named SQL check constraint, with its check text and description object, and finds a
 * constraint by name in a list.
 */
using System.Collections.Generic;

namespace ExtCore {
    public class ExtCore_SqlCheckConstraint {
        public ExtCore_Context context;
        public string Name;
        public string strCheck;
        public ExtCore_DescObj descobj;
        public ExtCore_SqlCheckConstraint(ExtCore_Context context) {
            this.context = context;
        }

        /// <summary>
        /// Scans in list order and returns the first entry whose Name exactly equals strName, so
        /// with duplicate names the earlier one wins; an empty list or no match gives null.
        /// </summary>
        public static ExtCore_SqlCheckConstraint FindWithinArray(ExtCore_Context context, List<ExtCore_SqlCheckConstraint> listCheckConstraint,  string strName) {
            {
                ExtCore_SqlCheckConstraint f;
                var m = 0;
                
                for (; m < listCheckConstraint.Count; m++) {
                    f = listCheckConstraint[m];if (f.Name == strName) {
                    return f;
                }
                }
            }
            return null;
        }
    }
}
