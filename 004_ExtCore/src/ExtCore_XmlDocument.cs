/*
 * Extends the framework XML document so that the elements it creates are ExtCore_XmlElement
 * objects, then adds helpers that add children and attributes to the root element, read text back,
 * and serialize the tree as indented text. The casts to ExtCore_XmlElement rely on the
 * CreateElement override, and the root-level helpers need DocumentElement to exist before they are
 * called.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace ExtCore {
    public class ExtCore_XmlDocument : XmlDocument {
        public ExtCore_Context context;

        #region XmlDocument Constructor
        public ExtCore_XmlDocument(ExtCore_Context context) {
            this.context = context;
        } //End of ExtCore_XmlDocument Constructor
        #endregion

        #region General Methods
        /// <summary>
        /// The base class's simpler CreateElement overloads route through this three-argument
        /// method, so elements made through this document come back as ExtCore_XmlElement.
        /// </summary>
        public override XmlElement CreateElement(string strPrefix, string strLocalName, string strNameSpace) { 
            return new ExtCore_XmlElement(context, strPrefix, strLocalName, strNameSpace, this);
        } //End of CreateElement Method

        /// <summary>
        /// The bool is stored as "True" or "False" and the int in its ToString form, for example 42
        /// becomes "42".
        /// </summary>
        public void CreateElementUser(string strName, bool flgValue) { 
            CreateElementUser(strName, flgValue.ToString());
        } //End of CreateElementUser Method

        public void CreateElementUser(string strName, int intValue) { 
            CreateElementUser(strName, intValue.ToString());
        } //End of CreateElementUser Method

        public void CreateElementUser(string strName, string strValue) { 
            // The cast holds because CreateElement(string) reaches the override above.
            ExtCore_XmlElement pelementUser = (ExtCore_XmlElement)CreateElement(strName);
            pelementUser.Value = strValue;
            // The new element is added as the last child of the root, so a document without a root
            // element fails here.
            DocumentElement.AppendChild(pelementUser);
        } //End of CreateElementUser Method

        public ExtCore_XmlElement GetDocumentElement() { 
            return (ExtCore_XmlElement)DocumentElement;
        } //End of GetDocumentElement Method

        /// <summary>
        /// Throws if the root is missing or is named differently. For example, a root named "Order"
        /// asked for as "Invoice" reports both names. The comparison uses Name, which includes any
        /// prefix.
        /// </summary>
        public ExtCore_XmlElement GetDocumentElement_NonConditional(string strName) { 
            if (DocumentElement == null) {
                throw new ExtCore_Exception("Document element property is null");
            } //End of if (DocumentElement == null)...

            if (DocumentElement.Name != strName) {
                throw new ExtCore_Exception("Document element is not of name \"" + strName + "\" -- element name is \"" + DocumentElement.Name + "\" ");
            } //End of if (DocumentElement.Name != strName)...

            return (ExtCore_XmlElement)DocumentElement;
        } //End of GetDocumentElement_NonConditional Method
        #endregion

        #region Static Methods
        public static string GetElementText(ExtCore_Context context, ExtCore_XmlElement xmlelement, string TagName) {
            XmlNode xmlnode;
            string strReturn = "";
            // GetElementsByTagName searches all descendants in document order, so the first match
            // at any depth wins. No match gives "".
            XmlNodeList xmlnodelist = xmlelement.GetElementsByTagName(TagName);
            if (xmlnodelist.Count > 0) {
                xmlnode = xmlnodelist[0];
                strReturn = GetNodeValue(context, xmlnode);
            }
            else {
                strReturn = "";
            }
            xmlnodelist = null;
            return strReturn;
        } //End of GetElementText Method

        public static string GetNodeValue(ExtCore_Context context, XmlNode xmlnode) {
            String strValue;
            // A null node returns a source-location marker string rather than throwing.
            if (xmlnode == null) {
                strValue = ExtCore_Debug.GetSourceLoc();
                strValue += " xmlnode=null";
                return strValue;
            } //End of if (xmlnode == null)...
            else if (xmlnode is ExtCore_XmlElement) {
                strValue = xmlnode.InnerText;
                return strValue;
            } //End of if (xmlnode is ExtCore_XmlElement)...
            else if (xmlnode is XmlElement) {
                throw new ExtCore_Exception();
            } //End of if (xmlnode is XmlElement) {...
			// Non-element nodes such as text or attributes return their Value, which is null for
			// some node types.
			return xmlnode.Value;
        } //End of GetNodeValue Method
        #endregion

        #region Output Methods
        public string GetRootNode() { 
            return DocumentElement.Value;
        } //End of GetRootNode Method

        /// <summary>
        /// Writes to the root element, so it needs DocumentElement to exist.
        /// </summary>
        public void SetAttribute(string strName, bool flgValue) { 
            SetAttribute(strName, flgValue.ToString());
        } //End of SetAttribute Method

        public void SetAttribute(string strName, int intValue) { 
            SetAttribute(strName, intValue.ToString());
        } //End of SetAttribute Method

        public void SetAttribute(string strName, string strValue) { 
            DocumentElement.SetAttribute(strName, strValue);
        } //End of SetAttribute Method

        public string XmlHTMLToString() {
            try {
                MemoryStream objMemoryStream = new MemoryStream();
                ExtCore_XmlTextWriter objXmlTextWriter = new ExtCore_XmlTextWriter(context, objMemoryStream, Encoding.Unicode);
                objXmlTextWriter.Formatting = Formatting.Indented;
                // WriteContentTo writes only the document's children. Flush pushes the buffered
                // output into the stream, and the rewind lets the reader start at byte zero.
                WriteContentTo(objXmlTextWriter);
                objXmlTextWriter.Flush();
                objMemoryStream.Seek(0, SeekOrigin.Begin);
                StreamReader colInputStream = new StreamReader(objMemoryStream);
                // Only angle brackets are escaped, so the markup shows as literal text inside
                // HTML.
                return colInputStream.ReadToEnd().Replace("<", "&lt;").Replace(">", "&gt;");
            }
            catch (Exception) {
                // Any failure during writing or reading yields an empty string instead of an
                // exception.
                return string.Empty;
            }
        } //End of XmlHTMLToString Method

        public string XmlToJson() {
            string txtJson = "";
            return txtJson;
        } //End of XmlToJson Method

        public string XmlToString() {
            StringWriter objSw = new StringWriter();
            ExtCore_XmlTextWriter objXw = new ExtCore_XmlTextWriter(context, objSw);
            objXw.Formatting = Formatting.Indented;
            // WriteTo writes the whole document node, including any XML declaration, into the
            // StringWriter.
            WriteTo(objXw);
            return objSw.ToString();
        } //End of XmlToString Method
        #endregion
    } //End of ExtCore_XmlDocument Class
} //End of ExtCore Namespace
