/*
 * Extends XmlElement with typed readers for attributes and child elements, plus name-by-name
 * lookups. Attribute readers rely on GetAttribute returning "" for a missing attribute, so missing
 * and empty read alike. Child readers go through GetChildValue, which returns null only when the
 * child element is absent, and that null is what lets a default apply. The GetElement overloads
 * walk down one name per level and return null at the first missing level. The
 * GetElement_NonConditional overloads walk the same way but throw, naming the path built by
 * GetPath.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ExtCore
{
/// <summary>
/// Every cast of a child to ExtCore_XmlElement assumes the owning document creates nodes of this
/// type; a plain XmlElement child makes the cast throw InvalidCastException.
/// </summary>
public class ExtCore_XmlElement : XmlElement
{
public ExtCore_Context context;

////////////////////////
public ExtCore_XmlElement(ExtCore_Context context,string strPrefix,string strLocalName,string strNameSpace,ExtCore_XmlDocument xmldocument) :
base(strPrefix,strLocalName,strNameSpace,(XmlDocument)xmldocument)
{
this.context = context;
}

////////////////////////
public bool GetAttributeBool(string strName)
{
// A missing attribute and an empty one both read as false, and the comparison ignores case. For
// example, "TRUE" gives true and "yes" throws.
String strvalue = this.GetAttribute(strName);
bool workvalue;
switch (strvalue.ToLower())
    {
    case "":
    case "false":
        workvalue = false;
        break;
    case "true":
        workvalue = true;
        break;
    default:
        throw new ExtCore_Exception("strvalue = \"" + strvalue + "\"");
    }
return workvalue;
}

////////////////////////
public decimal GetAttributeDecimal(string strName)
{
String strvalue = this.GetAttribute(strName);
decimal workvalue;
// An empty or missing attribute gives 0. Any other text goes to Decimal.Parse, which uses the
// current culture and throws on text it cannot parse.
if (strvalue == "")
    {workvalue = 0;}
else
    {workvalue = Decimal.Parse(strvalue);}
return workvalue;
}

////////////////////////
public int GetAttributeInteger(string strName)
{
String strvalue;
int workvalue;
strvalue = this.GetAttribute(strName);
// Every call writes the raw value to the console, prefixed with the string from
// ExtCore_Debug.GetSourceLoc.
System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - strvalue = \"" + strvalue + "\"");
if (strvalue == "")
    {workvalue = 0;}
else
    {workvalue = int.Parse(strvalue);}
return workvalue;
}

////////////////////////
public Point GetAttributePoint(string strName)
{
// A missing attribute reaches ExtCore_Point.Parse as "".
return ExtCore_Point.Parse(this.context, this.GetAttribute(strName));
}

////////////////////////
public Point GetAttributePoint(String strName1, string strName2)
{
String strvalue;
strvalue = this.GetAttribute(strName1);
// The second name is a fallback and is read only when the first attribute is missing or empty.
if (strvalue == "")  strvalue = this.GetAttribute(strName2);
// If both attributes are missing or empty, this throws an ExtCore_Exception with a null message.
if (strvalue == "") throw new ExtCore_Exception(null);
Point w = ExtCore_Point.Parse(this.context, strvalue);
return w;
}

////////////////////////
public Size GetAttributeSize(string strName)
{
return ExtCore_Size.Parse(this.context, this.GetAttribute(strName));
}

////////////////////////
public string GetAttributeString(string strName)
{
return this.GetAttribute(strName);
}

////////////////////////
public bool GetChildBool(string strName, bool flgDefault)
{
bool w;
String strvalue = this.GetChildValue(strName);
// Only an absent child gives the default. An empty child reaches bool.Parse as "" and throws
// FormatException.
if (strvalue == null) return flgDefault;
w = bool.Parse(strvalue);
return w;
}

////////////////////////
public decimal GetChildDecimal(string strName,int intDecPos,decimal decDefault,out bool flgError)
{
decimal w;
String strvalue = this.GetChildValue(strName);
// No child element means the default is returned with no error flagged. Otherwise both the value
// and flgError come from ExtCore_Decimal.Parse, using intDecPos.
if (strvalue == null)
    {
    w = decDefault;
    flgError = false;
    }
else
    {
    w = ExtCore_Decimal.Parse(this.context,strvalue,intDecPos,out flgError);
    }
return w;
}

////////////////////////
public int GetChildInteger(string strName,int intWork)
{
int w;
String strvalue = this.GetChildValue(strName);
if (strvalue == null)
    {
    w = intWork;
    }
else
    {
    w = int.Parse(strvalue);
    }
return w;
}

////////////////////////
public int GetChildInteger(string strName,out bool flgError)
{
flgError = false;

String strvalue = this.GetChildValue(strName);

// Unlike the other child readers, there is no default here: an absent child passes null straight
// to ExtCore_Int32.Parse, and flgError is whatever that parser reports.
return ExtCore_Int32.Parse(this.context,strvalue,out flgError);
}

////////////////////////
public string GetChildString(string strName,string strDefault)
{
String strvalue = this.GetChildValue(strName);
// Only absence gives the default; an empty child element returns "".
if (strvalue == null) strvalue = strDefault;
return strvalue;
}

////////////////////////
public string GetChildValue(string strName)
{
// Uses the first direct child with that name. InnerText joins the text of all its descendants.
ExtCore_XmlElement node = this.GetElement(strName);
if (node == null) return null;
return node.InnerText;
}

////////////////////////
public ExtCore_XmlElement GetElement(string strName1,string strName2,string strName3,string strName4,string strName5,string strName6,string strName7,string strName8)
{
// Each overload resolves one name fewer by calling the next-shorter overload, then takes the next
// child. A path of n names walks n levels and returns null at the first missing one.
ExtCore_XmlElement w = GetElement(strName1,strName2,strName3,strName4,strName5,strName6,strName7);
if (w == null) return null;
w = (ExtCore_XmlElement)w[strName8];
return w;
}

////////////////////////
public ExtCore_XmlElement GetElement(string strName1,string strName2,string strName3,string strName4,string strName5,string strName6,string strName7)
{
ExtCore_XmlElement w = GetElement(strName1,strName2,strName3,strName4,strName5,strName6);
if (w == null) return null;
w = (ExtCore_XmlElement)w[strName7];
return w;
}

////////////////////////
public ExtCore_XmlElement GetElement(string strName1,string strName2,string strName3,string strName4,string strName5,string strName6)
{
ExtCore_XmlElement w = GetElement(strName1,strName2,strName3,strName4,strName5);
if (w == null) return null;
w = (ExtCore_XmlElement)w[strName6];
return w;
}

////////////////////////
public ExtCore_XmlElement GetElement(string strName1,string strName2,string strName3,string strName4,string strName5)
{
ExtCore_XmlElement w = GetElement(strName1,strName2,strName3,strName4);
if (w == null) return null;
w = (ExtCore_XmlElement)w[strName5];
return w;
}

////////////////////////
public ExtCore_XmlElement GetElement(string strName1,string strName2)
{
ExtCore_XmlElement w = GetElement(strName1);
if (w == null) return null;
w = (ExtCore_XmlElement)w[strName2];
return w;
}

////////////////////////
public ExtCore_XmlElement GetElement(string strName1,string strName2,string strName3)
{
ExtCore_XmlElement w = GetElement(strName1,strName2);
if (w == null) return null;
w = (ExtCore_XmlElement)w[strName3];
return w;
}

////////////////////////
public ExtCore_XmlElement GetElement(string strName)
{
    // Base of every GetElement chain: returns the first direct child element whose Name matches,
    // or null if there is none.
    return (ExtCore_XmlElement)this[strName];
}

////////////////////////
public ExtCore_XmlElement GetElement(string strName1,string strName2,string strName3,string strName4)
{
ExtCore_XmlElement w = GetElement(strName1,strName2,strName3);
if (w == null) return null;
w = (ExtCore_XmlElement)w[strName4];
return w;
}

////////////////////////
public ExtCore_XmlElement GetElement_NonConditional(string strName1)
{
ExtCore_XmlElement w = GetElement(strName1);
// The message gives the full path. For example, asking a root element "root" for a missing "a"
// reports "root/a".
if (w == null) throw new ExtCore_Exception("Missing required element \"" + GetPath(strName1) + "\"");
return w;
}

////////////////////////
public ExtCore_XmlElement GetElement_NonConditional(string strName1,string strName2)
{
// Each longer overload builds on the shorter one, so the message names the deepest element that
// exists plus the missing name. For example, if root/a exists and b is missing, it reports
// "root/a/b".
ExtCore_XmlElement wparent = GetElement_NonConditional(strName1);
ExtCore_XmlElement wchild = (ExtCore_XmlElement)wparent[strName2];
if (wchild == null) throw new ExtCore_Exception("Missing required element \"" + wparent.GetPath(strName2) + "\"");
return wchild;
}

////////////////////////
public ExtCore_XmlElement GetElement_NonConditional(string strName1,string strName2,string strName3)
{
ExtCore_XmlElement wparent = GetElement_NonConditional(strName1,strName2);
ExtCore_XmlElement wchild = (ExtCore_XmlElement)wparent[strName3];
if (wchild == null) throw new ExtCore_Exception("Missing required element \"" + wparent.GetPath(strName3) + "\"");
return wchild;
}

////////////////////////
public ExtCore_XmlElement GetElement_NonConditional(string strName1,string strName2,string strName3,string strName4)
{
ExtCore_XmlElement wparent = GetElement_NonConditional(strName1,strName2,strName3);
ExtCore_XmlElement wchild = (ExtCore_XmlElement)wparent[strName4];
if (wchild == null) throw new ExtCore_Exception("Missing required element \"" + wparent.GetPath(strName4) + "\"");
return wchild;
}

////////////////////////
public ExtCore_XmlElement GetElement_NonConditional(string strName1,string strName2,string strName3,string strName4,string strName5)
{
ExtCore_XmlElement wparent = GetElement_NonConditional(strName1,strName2,strName3,strName4);
ExtCore_XmlElement wchild = (ExtCore_XmlElement)wparent[strName5];
if (wchild == null) throw new ExtCore_Exception("Missing required element \"" + wparent.GetPath(strName5) + "\"");
return wchild;
}

////////////////////////
public ExtCore_XmlElement GetElement_NonConditional(string strName1,string strName2,string strName3,string strName4,string strName5,string strName6)
{
ExtCore_XmlElement wparent = GetElement_NonConditional(strName1,strName2,strName3,strName4,strName5);
ExtCore_XmlElement wchild = (ExtCore_XmlElement)wparent[strName6];
if (wchild == null) throw new ExtCore_Exception("Missing required element \"" + wparent.GetPath(strName6) + "\"");
return wchild;
}

////////////////////////
public ExtCore_XmlElement GetElement_NonConditional(string strName1,string strName2,string strName3,string strName4,string strName5,string strName6,string strName7)
{
ExtCore_XmlElement wparent = GetElement_NonConditional(strName1,strName2,strName3,strName4,strName5,strName6);
ExtCore_XmlElement wchild = (ExtCore_XmlElement)wparent[strName7];
if (wchild == null) throw new ExtCore_Exception("Missing required element \"" + wparent.GetPath(strName7) + "\"");
return wchild;
}

////////////////////////
public ExtCore_XmlElement GetElement_NonConditional(string strName1,string strName2,string strName3,string strName4,string strName5,string strName6,string strName7,string strName8)
{
ExtCore_XmlElement wparent = GetElement_NonConditional(strName1,strName2,strName3,strName4,strName5,strName6,strName7);
ExtCore_XmlElement wchild = (ExtCore_XmlElement)wparent[strName8];
if (wchild == null) throw new ExtCore_Exception("Missing required element \"" + wparent.GetPath(strName8) + "\"");
return wchild;
}

////////////////////////
public ExtCore_XmlElement GetElementOccurence(string strName,int intOccurence)
{
// intOccurence is 1-based and counts down on each child with a matching name. For children a, b,
// a, the call ("a", 2) skips the first a and returns the second. A value of 0 or less never
// reaches 1, so the result is null. Every child node is cast, so a text or comment child throws
// InvalidCastException.
ExtCore_XmlElement w;
for (int i = 0; i < this.ChildNodes.Count; i++)
    {
    w = (ExtCore_XmlElement)(this.ChildNodes[i]);
    if (w.Name != strName) continue;
    if (intOccurence == 1) return w;
    intOccurence--;
    }
return null;
}

////////////////////////
public string GetPath()
{
// Climbs through parents only while they are ExtCore_XmlElement and stops at the document. For
// <root><a><b/></a></root>, called on b, the result is "root/a/b". A detached element gives just
// its Name.
string strPath = "";
if (this.ParentNode != null)
    {
    if (this.ParentNode is ExtCore_XmlElement) 
        {
        strPath =  ((ExtCore_XmlElement)this.ParentNode).GetPath() + "/";
        }
    }
strPath += this.Name;
return strPath;
}

////////////////////////
public string GetPath(string strName)
{
// Appends the name without checking that such a child exists; the NonConditional lookups use it to
// build their error messages.
return GetPath() + "/" + strName;
}

}

}
