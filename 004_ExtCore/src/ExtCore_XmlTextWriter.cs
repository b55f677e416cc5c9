/*
 * Extends XmlTextWriter with typed write helpers for attributes and elements. Values are written
 * with ToString, and Point and Size are written as two numbers joined by a comma. Comments are
 * written only when ShowComments is set. Only the StringWriter constructor keeps a reference to
 * its writer, so GetLength and GetText work only for instances built that way; with the other
 * constructors, stringwriter is null and both methods throw NullReferenceException.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Xml;

namespace ExtCore
{

public class ExtCore_XmlTextWriter:XmlTextWriter
{

public ExtCore_Context context;

/// <summary>
/// While this is false, WriteCommentOptional writes nothing.
/// </summary>
public bool ShowComments= false;

public StringWriter stringwriter;

////////////////////////
public ExtCore_XmlTextWriter(ExtCore_Context context,TextWriter textwriter) : base(textwriter)
{
this.context = context;
}

////////////////////////
public ExtCore_XmlTextWriter(ExtCore_Context context,StringWriter stringwriter) : base(stringwriter)
{
this.context = context;
this.stringwriter = stringwriter;
}

////////////////////////
public ExtCore_XmlTextWriter(ExtCore_Context context,Stream stream,Encoding encoding) : base(stream,encoding)
{
this.context = context;
}

////////////////////////
public ExtCore_XmlTextWriter(ExtCore_Context context,string strPath,Encoding encoding) : base(strPath,encoding)
{
this.context = context;
}

////////////////////////
public int GetLength()
{
return stringwriter.GetStringBuilder().Length;
}

////////////////////////
public string GetText()
{
return stringwriter.GetStringBuilder().ToString();
}

////////////////////////
public void WriteAttributeBool(string strName,bool flgValue)
{
// Writes "True" or "False". ExtCore_XmlElement.GetAttributeBool reads either form back, because it
// compares in lowercase.
this.WriteAttributeString(strName,flgValue.ToString());
}

////////////////////////
public void WriteAttributeDecimal(string strName,decimal decValue)
{
// Uses the current culture, so the decimal separator depends on the machine's settings.
this.WriteAttributeString(strName,decValue.ToString());
}

////////////////////////
public void WriteAttributeInteger(string strName,int intValue)
{
this.WriteAttributeString(strName,intValue.ToString());
}

////////////////////////
public void WriteAttributePoint(string strName,Point point)
{
// For example, Point(3,-4) is written as "3,-4".
string strValue = point.X.ToString() + "," +  point.Y.ToString();
this.WriteAttributeString(strName,strValue);
}

////////////////////////
public void WriteAttributeSize(string strName,Size sizeObj)
{
string strValue = sizeObj.Width.ToString() + "," +  sizeObj.Height.ToString();
this.WriteAttributeString(strName,strValue);
}

////////////////////////
public void WriteCommentOptional(string strComment)
{
// A null or empty comment is skipped even when ShowComments is true.
if (this.ShowComments && !string.IsNullOrEmpty(strComment))
    {
        this.WriteComment(strComment);
    }
}

////////////////////////
public void WriteElementAttribute(string strElementName,string strAttributeName,string strAttributeValue)
{
WriteElementAttribute(strElementName,strAttributeName,strAttributeValue,null);
}

////////////////////////
public void WriteElementAttribute(string strElementName,string strAttributeName,string strAttributeValue,string strElementValue)
{
this.WriteStartElement(strElementName);
this.WriteAttributeString(strAttributeName,strAttributeValue);
// Null or empty text adds no content, so the element closes in short form. For example,
// ("item","id","7") writes <item id="7" />.
if (!string.IsNullOrEmpty(strElementValue))
    {
    this.WriteString(strElementValue);
    }
this.WriteEndElement();
}

////////////////////////
public void WriteElementBool(string strName,bool flgValue)
{
this.WriteElementString(strName,flgValue.ToString());
}

////////////////////////
public void WriteElementDateTime(string strName,DateTime datetimeValue)
{
// Uses the current culture's default date format, so the text varies with the machine's settings.
this.WriteElementString(strName,datetimeValue.ToString());
}

////////////////////////
public void WriteElementDecimal(string strName,decimal decValue)
{
this.WriteElementString(strName,decValue.ToString());
}

////////////////////////
public void WriteElementInteger(string strName,int intValue)
{
this.WriteElementString(strName,intValue.ToString());
}

////////////////////////
public void WriteElementType(string strType)
{
// Writes an ELEMENTTYPE attribute on the element that is currently open, so it must come after
// WriteStartElement and before any content.
this.WriteAttributeString("ELEMENTTYPE",strType);
}
}
}
