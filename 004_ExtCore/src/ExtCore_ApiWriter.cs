/*
 * Builds an XML document as text by appending to one StringBuilder, with a stack of open element
 * names and a flag marking a start tag that still lacks its closing '>'. Callers open an element
 * with WriteStartElement, may add attributes while that tag is still open, then write escaped
 * text, raw text or child elements, and close it with WriteEndElement. GetXML returns the text
 * once every element is closed. For example, WriteStartElement("r"), WriteAttribute("id","1"),
 * WriteElement("n","a<b"), WriteEndElement() produce <r id="1"><n>a&lt;b</n></r>.
 */
using System;
using System.Collections.Generic;
using System.Text;

#pragma warning disable IDE0060 // Remove unused parameter (ignore for core files)

namespace ExtCore
{
    /****************************************************************************************************************/
    /****************************************************************************************************************/
    /****************************************************************************************************************/
    /// <summary>
    /// Implements ExtCore Api XML Writer
    /// </summary>
    public class ExtCore_ApiWriter
    {
        /// <summary>
        /// True from the moment "&lt;name" is written until the next '&gt;' or '/&gt;' is appended;
        /// every attribute writer requires it, and content writers clear it by first closing the
        /// tag.
        /// </summary>
        public bool ElementPartiallyDefined = false;
        public ExtCore_Context context;
        /// <summary>
        /// Names of elements opened but not yet closed, innermost on top; WriteEndElement pops it
        /// to know which closing tag to write.
        /// </summary>
        public Stack<string> stack = new Stack<string>();
        /// <summary>
        /// 4096 is only the starting capacity; the builder grows as text is added.
        /// </summary>
        public StringBuilder stringbuilder = new StringBuilder(4096);

        /************************************************************************************************************/
        /// <summary>
        /// Initializes a new instance of the ExtCore_ApiWriter class.
        /// </summary>
        public ExtCore_ApiWriter(ExtCore_Context context)
        {
            this.context = context;
        } /* ExtCore_ApiWriter */

		/************************************************************************************************************/
		/// <summary>
		/// Clear Content
		/// </summary>
        public void Clear()
		{
			// Only the text is emptied; the stack and ElementPartiallyDefined keep their values,
			// so clearing while an element is open leaves the writer expecting that element's end.
			stringbuilder.Clear();
		} /* Clear * 773818153 */

		/************************************************************************************************************/
		/// <summary>
		/// Return String of API XML Response 
		/// </summary>
        public string GetXML()
		{
			// Refuses to return text while any element is still open, so a caller cannot get a
			// half-closed document.
			if (stack.Count > 0)
			{
				throw new ExtCore_Exception("- stack.Count = 0");
			}

			return stringbuilder.ToString();
		} /* GetXML * 2087829633 */

        /************************************************************************************************************/
        /// <summary>
        /// Write Attribute
        /// </summary>
        public void WriteAttribute(string strName, string strValue)
        {
            if (!ElementPartiallyDefined)
            {
                throw new ExtCore_Exception("- element not open, unable to write attribute");
            }

            // A null value is rejected with an exception that carries no message.
            if (strValue == null)
            {
                throw new ExtCore_Exception();
            }

            // Ampersand must be replaced first, otherwise the "&" in the entities added below
            // would itself be escaped again, e.g. "<" would end up as "&amp;lt;".
            strValue = strValue.Replace("&", "&amp;");
            strValue = strValue.Replace("<", "&lt;");
            strValue = strValue.Replace(">", "&gt;");
            strValue = strValue.Replace("\"", "&quot;");
            strValue = strValue.Replace("'", "&apos;");
            
            stringbuilder.Append(" ");
            stringbuilder.Append(strName);
            stringbuilder.Append("=\"");
            stringbuilder.Append(strValue);
            stringbuilder.Append("\"");
        }

        /// <summary>
        /// Unlike WriteAttribute, the typed attribute writers append the value without escaping;
        /// here it is bool.ToString, so the text is "True" or "False".
        /// </summary>
        public void WriteAttributeBool(string strName, bool flgValue)
        {
            if (!ElementPartiallyDefined)
            {
                throw new ExtCore_Exception("- element not open, unable to write attribute");
            }

            stringbuilder.Append(" ");
            stringbuilder.Append(strName);
            stringbuilder.Append("=\"");
            stringbuilder.Append(flgValue.ToString());
            stringbuilder.Append("\"");
        }
        public void WriteAttributeDate(string strName, DateTime datetime)
        {
            if (!ElementPartiallyDefined)
            {
                throw new ExtCore_Exception("- element not open, unable to write attribute");
            }

            stringbuilder.Append(" ");
            stringbuilder.Append(strName);
            stringbuilder.Append("=\"");
            // The date's text comes from ExtCore_DateTime.ToQuotedString and is appended as
            // returned.
            stringbuilder.Append(ExtCore_DateTime.ToQuotedString(context, datetime));
            stringbuilder.Append("\"");
        }
        public void WriteAttributeDecimal(string strName, decimal decValue)
        {
            if (!ElementPartiallyDefined)
            {
                throw new ExtCore_Exception("- element not open, unable to write attribute");
            }

            stringbuilder.Append(" ");
            stringbuilder.Append(strName);
            stringbuilder.Append("=\"");
            // decimal.ToString uses the current culture, so the decimal separator follows that
            // culture.
            stringbuilder.Append(decValue.ToString());
            stringbuilder.Append("\"");
        } /* WriteAttributeDecimal */

        public void WriteAttributeInteger(string strName, int intValue)
        {
            if (!ElementPartiallyDefined)
            {
                throw new ExtCore_Exception("- element not open, unable to write attribute");
            }

            stringbuilder.Append(" ");
            stringbuilder.Append(strName);
            stringbuilder.Append("=\"");
            stringbuilder.Append(intValue.ToString());
            stringbuilder.Append("\"");
        }

        /************************************************************************************************************/
        /// <summary>
        /// Write Element
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="intValue"></param>
        public void WriteElement(string strName, int intValue)
        {
            WriteElement(strName, intValue.ToString());
        }

        public void WriteElement(string strName, decimal decValue)
        {
            WriteElement(strName, decValue.ToString());
        }

        public void WriteElement(string strName, bool flgValue)
        {
            WriteElement(strName, flgValue.ToString());
        }

        /// <summary>
        /// Because WriteValue always closes the start tag, even an empty value yields
        /// &lt;n&gt;&lt;/n&gt; rather than a self-closing &lt;n/&gt;.
        /// </summary>
        public void WriteElement(string strName, string strValue)
        {
            WriteStartElement(strName);
            WriteValue(strValue);
            WriteEndElement();
        }

        public void WriteElement(string strName, DateTime datetime)
        {
            WriteElement(strName, ExtCore_DateTime.ToString_yyyyMMdd(context, datetime));
        }

        public void WriteElementString(string strName, string strValue)
        {
            WriteStartElement(strName);
            WriteValue(strValue);
            WriteEndElement();
        }

        public void WriteElementString(string strName, int intValue)
        {
            WriteElementString(strName, intValue.ToString());
        }

        public void WriteEndElement()
        {
            // Closing with no element open throws instead of writing an unmatched end tag.
            if (stack.Count == 0)
            {
                throw new ExtCore_Exception("- stack.Count = 0");
            }

            var strName = stack.Pop();

            // A tag still open means nothing was written inside it, so it is closed as empty:
            // WriteStartElement("a") then WriteEndElement() gives <a/>; once content or a child
            // has closed the tag, the popped name forms </a>.
            if (ElementPartiallyDefined)
            {
                stringbuilder.Append("/>");
                ElementPartiallyDefined = false;
            }
            else
            {
                stringbuilder.Append("</");
                stringbuilder.Append(strName);
                stringbuilder.Append(">");
                ElementPartiallyDefined = false;
            }
        }

        public void WriteStartElement(string strName)
        {
            // Opening a child inside a parent whose start tag is still open first finishes that
            // tag, e.g. "<r" becomes "<r><c".
            if (ElementPartiallyDefined)
            {
                stringbuilder.Append(">");
                ElementPartiallyDefined = false;
            }

            stringbuilder.Append("<");
            stringbuilder.Append(strName);
            ElementPartiallyDefined = true;
            stack.Push(strName);
        }

        /// <summary>
        /// Text is appended as given, with no escaping, so it must already be valid XML for this
        /// position.
        /// </summary>
        public void WriteTextRaw(string strText)
        {
            if (ElementPartiallyDefined)
            {
                stringbuilder.Append(">");
                ElementPartiallyDefined = false;
            }

            stringbuilder.Append(strText);
        }

        public void WriteValue(string strValue)
        {
            if (ElementPartiallyDefined)
            {
                stringbuilder.Append(">");
                ElementPartiallyDefined = false;
            }

            // Escapes the same five characters as WriteAttribute, in the same order; for example
            // "a<b & c" becomes "a&lt;b &amp; c".
            strValue = strValue.Replace("&", "&amp;");
            strValue = strValue.Replace("<", "&lt;");
            strValue = strValue.Replace(">", "&gt;");
            strValue = strValue.Replace("\"", "&quot;");
            strValue = strValue.Replace("'", "&apos;");

            stringbuilder.Append(strValue);
        }
    } /* ExtCore_ApiWriter */
} /* ExtCore */
