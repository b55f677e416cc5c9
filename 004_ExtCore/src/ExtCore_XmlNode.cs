using System;

namespace ExtCore {
    public class ExtCore_XmlNode {
        public ExtCore_Context context;

        public ExtCore_XmlNode (ExtCore_Context context) {
            this.context = context;
        } //End of ExtCore_XmlNode Constructor

        #region Object Methods
        /// <summary>
        /// Uses neither the context nor a node, and always returns "".
        /// </summary>
        public static string GetXPathString (ExtCore_Context context) {
            return "";
        } //End of GetXPathString Method
        #endregion
    } //End of ExtCore_XmlNode Class
} //End of ExtCore Namespace
