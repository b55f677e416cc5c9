/*
 * Builds JSON text in a StringBuilder through a series of write calls. Each start call pushes the
 * current item count onto the stack and resets the count to zero. Each end call pops the count
 * back, so every nesting level knows whether its next item needs a leading comma. The attribute
 * writers emit a quoted name, a colon and a value, then raise the count. GetText returns the text
 * only when every start has been matched by an end. The zzz methods wrap a value in an object and
 * escape it with XML entities rather than JSON escapes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ExtCore.Extension
  {
  public class ExtCore_JsonWriter
    {
    /// <summary>
    /// Passed to the date formatters in WriteAttributeDate and zzzWriteElement.
    /// </summary>
    public ExtCore_Context context;

    /// <summary>
    /// Only WriteAttributeDate and zzzWriteValue read this flag, and nothing in this class sets it
    /// to true. Callers set it before writing a date attribute, or WriteAttributeDate throws.
    /// </summary>
    public Boolean ElementPartiallyDefined = false;

    /// <summary>
    /// Number of items already written at the current nesting level. Any value other than zero
    /// makes the next item start with a comma.
    /// </summary>
    public Int32 ObjectCount = 0;

    /// <summary>
    /// Holds the item counts of the enclosing levels as boxed Int32 values, one per open object or
    /// array.
    /// </summary>
    public Stack<Object> stack = new Stack<Object>();

    public StringBuilder stringbuilder = new StringBuilder(4096);


    public ExtCore_JsonWriter(ExtCore_Context context)
      {
      this.context = context;
      }

    /// <summary>
    /// Empties only the text. The stack and ObjectCount keep their values, so calling this in the
    /// middle of a nested write leaves the counters out of step with the empty text.
    /// </summary>
    public void Clear()
      {
      stringbuilder.Clear();
      }

    /// <summary>
    /// An open object or array, meaning a non-empty stack, raises an ExtCore_Exception instead of
    /// returning partial JSON.
    /// </summary>
    public String GetText()
      {
      if (stack.Count != 0) {throw new ExtCore_Exception("- stack.Count = 0");}
      return stringbuilder.ToString();
      }

    /// <summary>
    /// The value is written unquoted with Boolean.ToString, which gives True or False.
    /// </summary>
    public void WriteAttributeBool(String strName, Boolean flgValue)
      {
      if (ObjectCount != 0)
        {
        stringbuilder.Append(","); // add comma if not first object in collection
        }
      stringbuilder.Append("\"");
      stringbuilder.Append(strName);
      stringbuilder.Append("\"");
      stringbuilder.Append(":");
      stringbuilder.Append(flgValue.ToString());
      ObjectCount++;
      }

    /// <summary>
    /// Throws unless ElementPartiallyDefined is true. The date is written quoted, in the date-only
    /// format or in the date-and-time format depending on flgIncludeTime.
    /// </summary>
    public void WriteAttributeDate(String strName, DateTime datetime, Boolean flgIncludeTime)
      {
      if (ElementPartiallyDefined == false)
        {
        throw new ExtCore_Exception("- element not open, unable to write attribute");
        }

      if (ObjectCount != 0)
        {
        stringbuilder.Append(","); // add comma if not first object in collection
        }
      stringbuilder.Append("\"");
      stringbuilder.Append(strName);
      stringbuilder.Append("\"");
      stringbuilder.Append(":");
      stringbuilder.Append("\"");
      if (flgIncludeTime == true)
        {
        stringbuilder.Append(ExtCore_DateTime.ToString_yyyyMMdd_HHmmss_Invariant(context, datetime));
        }
      else
        {
        stringbuilder.Append(ExtCore_DateTime.ToString_yyyyMMdd(context, datetime));
        }
      stringbuilder.Append("\"");
      ObjectCount++;
      }

    /// <summary>
    /// Decimal.ToString uses the current culture, so the decimal separator in the output depends on
    /// the thread culture.
    /// </summary>
    public void WriteAttributeDecimal(String strName, Decimal decValue)
      {
      if (ObjectCount != 0)
        {
        stringbuilder.Append(","); // add comma if not first object in collection
        }
      stringbuilder.Append("\"");
      stringbuilder.Append(strName);
      stringbuilder.Append("\"");
      stringbuilder.Append(":");
      stringbuilder.Append(decValue.ToString());
      ObjectCount++;
      }

    public void WriteAttributeInteger(String strName, Int32 intValue)
      {
      if (ObjectCount != 0)
        {
        stringbuilder.Append(","); // add comma if not first object in collection
        }
      stringbuilder.Append("\"");
      stringbuilder.Append(strName);
      stringbuilder.Append("\"");
      stringbuilder.Append(":");
      stringbuilder.Append(intValue.ToString());
      ObjectCount++;
      }

    /// <summary>
    /// A null value throws and includes the name in the message. An empty string is written as "".
    /// The name itself is not escaped.
    /// </summary>
    public void WriteAttributeString(String strName, String strValue)
      {
      if (strValue == null)
        {
        throw new ExtCore_Exception("- value cannot be null for name = " + strName);
        }

      if (ObjectCount != 0)
        {
        stringbuilder.Append(","); // add comma if not first object in collection
        }
      //These characters need to be escaped in strings: backslash, double-quote, backspace, form feed, newline, 
      //carriage return, horizontal tab

      if (strValue.IndexOf(@"\") != -1) { strValue = strValue.Replace(@"\", @"\\");}
      // This runs after backslashes have been doubled, so the backslash it adds is not doubled
      // again. For example, a"b becomes a\"b rather than a\\"b.
      if (strValue.IndexOf(@"""") != -1) { strValue = strValue.Replace(@"""", @"\"""); }
      if (strValue.IndexOf("\b") != -1) { strValue = strValue.Replace("\b", @"\b"); }
      if (strValue.IndexOf("\f") != -1) { strValue = strValue.Replace("\f", @"\f"); }
      if (strValue.IndexOf("\n") != -1) { strValue = strValue.Replace("\n", @"\n"); }
      if (strValue.IndexOf("\r") != -1) { strValue = strValue.Replace("\r", @"\r"); }
      if (strValue.IndexOf("\t") != -1) { strValue = strValue.Replace("\t", @"\t"); }

      stringbuilder.Append("\"");
      stringbuilder.Append(strName);
      stringbuilder.Append("\"");
      stringbuilder.Append(":");
      stringbuilder.Append("\"");
      stringbuilder.Append(strValue);
      stringbuilder.Append("\"");
      ObjectCount++;
      }

    /// <summary>
    /// Closing with an empty stack throws. Otherwise the item count of the enclosing level is
    /// restored, so the next sibling gets its comma.
    /// </summary>
    public void WriteEndArray()
      {
      if (stack.Count == 0) { throw new ExtCore_Exception("- stack.Count = 0"); }
      ObjectCount = (Int32)stack.Pop();
      stringbuilder.Append(@"]");
      }

    public void WriteEndObject()
      {
      if (stack.Count == 0) { throw new ExtCore_Exception("- stack.Count = 0"); }
      ObjectCount = (Int32)stack.Pop();
      stringbuilder.Append(@"}");
      }

    /// <summary>
    /// strValue is appended exactly as given, with no quotes or escaping, so the caller supplies
    /// already-formatted JSON such as a number or a quoted string. ObjectCount is not changed here.
    /// </summary>
    public void WritePair(String strName, String strValue)
      {
      if (strValue == null)
        {
        throw new ExtCore_Exception("- value cannot be null for name = " + strName);
        }

      if (ObjectCount != 0)
        {
        stringbuilder.Append(","); // add comma if not first object in collection
        }
      stringbuilder.Append("\"");
      stringbuilder.Append(strName);
      stringbuilder.Append("\"");
      stringbuilder.Append(":");
      stringbuilder.Append(strValue);
      }

    /// <summary>
    /// A null strValue opens an unnamed array. Only a named array checks for a comma. The name is
    /// appended raw, so the caller includes any quotes it needs.
    /// </summary>
    public void WriteStartArray(String strValue)
      {
      if (strValue != null)
        {
        if (ObjectCount != 0) {stringbuilder.Append(",");} // add comma if not first object in collection
        stringbuilder.Append(strValue);
        stringbuilder.Append(":");
        }
      stringbuilder.Append(@"[");
      stack.Push(ObjectCount);
      ObjectCount = 0;
      }

    /// <summary>
    /// Unlike WriteStartArray, the comma check runs even when strValue is null. For example, a
    /// second unnamed object in an array gets ,{ because the array's count is not zero.
    /// </summary>
    public void WriteStartObject(String strValue)
      {
      if (ObjectCount != 0) {stringbuilder.Append(",");} // add comma if not first object in collection
      if (strValue != null)
        {
        stringbuilder.Append(strValue);
        stringbuilder.Append(":");
        }
      stringbuilder.Append(@"{");
      stack.Push(ObjectCount);
      ObjectCount = 0;
      }

    /// <summary>
    /// Appends text with no comma handling and no change to ObjectCount.
    /// </summary>
    public void WriteTextRaw(String strText)
      {
      stringbuilder.Append(strText);
      }


    /// <summary>
    /// Opens an object named strName, writes the XML-escaped value, and closes the object. The
    /// value is therefore placed directly between the braces.
    /// </summary>
    public void zzzWriteElement(String strName, String strValue)
      {
      WriteStartObject(strName);
      zzzWriteValue(strValue);
      WriteEndObject();
      }

    public void zzzWriteElement(String strName, Boolean flgValue)
      {
      zzzWriteElement(strName, flgValue.ToString());
      }

    public void zzzWriteElement(String strName, DateTime datetime)
      {
      zzzWriteElement(strName, ExtCore_DateTime.ToString_yyyyMMdd(context, datetime));
      }

    public void zzzWriteElement(String strName, Decimal decValue)
      {
      zzzWriteElement(strName, decValue.ToString());
      }

    public void zzzWriteElement(String strName, Int32 intValue)
      {
      zzzWriteElement(strName, intValue.ToString());
      }

    public void zzzWriteElementString(String strName, String strValue)
      {
      WriteStartObject(strName);
      zzzWriteValue(strValue);
      WriteEndObject();
      }

    public void zzzWriteElementString(String strName, Int32 intValue)
      {
      zzzWriteElementString(strName, intValue.ToString());
      }

    /// <summary>
    /// If ElementPartiallyDefined is set, appends &gt; first and clears the flag. A null strValue
    /// throws on the first Replace.
    /// </summary>
    public void zzzWriteValue(String strValue)
      {
      if (ElementPartiallyDefined == true)
        {
        stringbuilder.Append(">");
        ElementPartiallyDefined = false;
        }
      // & is replaced first so that the entities added by the later steps are not escaped again.
      // For example, < becomes &lt; and not &amp;lt;.
      strValue = strValue.Replace("&", "&amp;");
      strValue = strValue.Replace("<", "&lt;");
      strValue = strValue.Replace(">", "&gt;");
      strValue = strValue.Replace(@"""", "&quot;");
      strValue = strValue.Replace("'", "&apos;");
      stringbuilder.Append(strValue);
      }
    }
  }
