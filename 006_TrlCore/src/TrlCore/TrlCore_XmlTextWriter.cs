/*
 * Wraps XmlTextWriter to build indented XML, either into a string or into a UTF-8 MemoryStream,
 * depending on the constructor. It keeps a stack of open elements so that validation messages can
 * name their location. Start and end calls made with the flag true push and pop entries on that
 * stack. Writes of required values that come out blank append a message with the current path to
 * strErrors. ToText works only after the one-argument constructor, and UTF8ToText only after the
 * two-argument one, since each sets just one of stringwriter or memorystream.
 */
using System;
using System.Linq;
using System.Text;

using ExtCore;
using System.Xml;
using System.IO;

namespace TrlCore {
    public class TrlCore_XmlTextWriter {
        /// <summary>
        /// Stack of tuples for elements opened with tracking on; the last entry is the innermost
        /// element.
        /// </summary>
        private ExtCore_ArrayList arraylist;
        public TrlCore_Context context;
        private MemoryStream memorystream;
        private StringWriter stringwriter;
        private string strDetailElement;
        /// <summary>
        /// Collects newline-ended messages across all writes; nothing in this class clears it.
        /// </summary>
        public string strErrors = "";
        public XmlTextWriter xmltextwriter;

        public TrlCore_XmlTextWriter(TrlCore_Context context) {
            this.context = context;
            arraylist = new ExtCore_ArrayList((ExtCore_Context)context);
            stringwriter = new StringWriter();
            xmltextwriter = new XmlTextWriter((TextWriter)stringwriter);
            xmltextwriter.Formatting = Formatting.Indented;
        }

        /// <summary>
        /// The value of flg is never read; choosing this overload is what selects stream output.
        /// 8000 is only the initial capacity, and the stream grows as needed.
        /// </summary>
        public TrlCore_XmlTextWriter(TrlCore_Context context, bool flg) {
            this.context = context;
            arraylist = new ExtCore_ArrayList((ExtCore_Context)context);
            memorystream = new MemoryStream(8000);
            xmltextwriter = new XmlTextWriter((Stream)memorystream, Encoding.UTF8);
            xmltextwriter.Formatting = Formatting.Indented;
        }

        public void Close() {
            xmltextwriter.Close();
        }

        public string ToText() {
            return stringwriter.ToString();
        }

        /// <summary>
        /// Flush pushes buffered output into the stream and Seek rewinds it; without the rewind,
        /// reading would start at the end and return an empty string.
        /// </summary>
        public string UTF8ToText() {
            xmltextwriter.Flush();
            memorystream.Seek(0L, SeekOrigin.Begin);
            return new StreamReader((Stream)memorystream).ReadToEnd();
        }

        public void WriteAttributeString(string strName, string strValue) {
            xmltextwriter.WriteAttributeString(strName, strValue);
        }

        /// <summary>
        /// Walks the stack from outermost to innermost, adding a label-value pair for each filled
        /// Object slot and putting "-&gt;" between tuples but not after the last one; tuples
        /// holding only "Element: Order" and "Element: Line" give "Element: Order-&gt;Element:
        /// Line".
        /// </summary>
        public string WriteDetailElementLocation() {
            string text = "";
            ExtCore_Tuple extCore_Tuple;
            for (int index = 0; index < arraylist.Count; ++index) {
                extCore_Tuple = (ExtCore_Tuple)arraylist[index];
                if (extCore_Tuple.Object1 != null)
                    text = text + extCore_Tuple.String1 + ": " + extCore_Tuple.String2;
                if (extCore_Tuple.Object3 != null)
                    text = text + "->" + extCore_Tuple.String3 + ": " + extCore_Tuple.String4;
                if (extCore_Tuple.Object5 != null)
                    text = text + "->" + extCore_Tuple.String5 + ": " + extCore_Tuple.String6;
                if (index + 1 < arraylist.Count)
                    text += "->";
            }
            return text;
        }

        /// <summary>
        /// In this custom format "/" is the culture's date separator, and the time part is dropped.
        /// </summary>
        public void WriteElementString(string strName, DateTime dtValue, bool flgNotNull) {
            WriteElementString(strName, dtValue.ToString("MM/dd/yyyy"), flgNotNull);
        }

        /// <summary>
        /// Gives exactly two decimals and at least one integer digit, with no group separators:
        /// 1234.5 becomes "1234.50" and 0.004 becomes "0.00".
        /// </summary>
        public void WriteElementString(string strName, decimal decValue, bool flgNotNull) {
            WriteElementString(strName, decValue.ToString("#########0.00"), flgNotNull);
        }

        public void WriteElementString(string strName, DateTime dtValue) {
            WriteElementString(strName, dtValue.ToString("MM/dd/yyyy"), false);
        }

        /// <summary>
        /// The element is always written first; only when flgNotNull is set does a blank or
        /// whitespace-only value also record an error with the current path.
        /// </summary>
        public void WriteElementString(string strName, string strValue, bool flgNotNull) {
            xmltextwriter.WriteElementString(strName, strValue);
            if (!flgNotNull || strValue.Trim() != "")
                return;
            strDetailElement = WriteDetailElementLocation();
            strErrors = strErrors + "Null Not Valid! For element:" + strName + " Node Path-" + strDetailElement + "\n";
        }

        public void WriteElementString(string strName, string strValue) {
            WriteElementString(strName, strValue, false);
        }

        public void WriteElementString(string strName, decimal decValue) {
            WriteElementString(strName, decValue.ToString("#########0.00"), false);
        }

        public void WriteEndDocument() {
            xmltextwriter.WriteEndDocument();
        }

        /// <summary>
        /// With flgValue set, pops the innermost tracked entry, or records an error if the stack is
        /// empty, and writes the end tag either way; a tracked start closed by an untracked end
        /// leaves its entry on the stack.
        /// </summary>
        public void WriteEndElement(bool flgValue) {
            if (flgValue) {
                if (arraylist.Count > 0) {
                    var index = arraylist.Count - 1;
                    arraylist.RemoveAt(index);
                } else
                    strErrors += "Attempted to: Write End Element, no Elements in the list\n";
            }
            xmltextwriter.WriteEndElement();
        }

        public void WriteEndElement() {
            WriteEndElement(false);
        }

        public void WriteRaw(string strValue) {
            xmltextwriter.WriteRaw(strValue);
        }

        public void WriteStartDocument() {
            xmltextwriter.WriteStartDocument();
        }

        /// <summary>
        /// The entry is pushed before the tag is written, so the path already includes this element
        /// for messages raised inside it.
        /// </summary>
        public void WriteStartElement(string strName, bool flgValue) {
            if (flgValue)
                arraylist.AddTuple("Element", strName);
            xmltextwriter.WriteStartElement(strName);
        }

        public void WriteStartElement(string strName) {
            WriteStartElement(strName, false);
        }

        public void WriteStartElement(string strName, string strName_Attribute, string strValue) {
            WriteStartElement(strName, strName_Attribute, strValue, false);
        }

        /// <summary>
        /// The tracked form records the element name, attribute name and value as three label-value
        /// pairs, which WriteDetailElementLocation joins with "-&gt;".
        /// </summary>
        public void WriteStartElement(string strName, string strName_Attribute, string strValue, bool flgValue) {
            if (flgValue)
                arraylist.AddTuple("Element", strName, "Attribute", strName_Attribute, "Value", strValue);
            xmltextwriter.WriteStartElement(strName);
            xmltextwriter.WriteAttributeString(strName_Attribute, strValue);
        }
    }
}
