/*
 * Validates an XML file against one XSD file and returns every warning and error as text.
 * Validation problems are collected through the event handler rather than thrown, so a single pass
 * over the reader gathers all of them. An empty result means nothing was reported.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace ExtCore
{

public class ExtCore_XmlReaderSettings
{

public ExtCore_Context context;

/////////////////////////
public static string ValidateXsd(ExtCore_Context context, string strFilePathXml, string strFilePathXsd)
{

String strValidationResults = "";

StringBuilder ErrorMessages = new StringBuilder();
XmlReaderSettings settings = new XmlReaderSettings();

settings.ValidationType = ValidationType.Schema;
settings.Schemas.Add(null, strFilePathXsd);
// Because a handler is attached, schema problems are passed here instead of being thrown. Warnings
// and errors each add one line, and errors include their line and position.
settings.ValidationEventHandler += (object sender, System.Xml.Schema.ValidationEventArgs validationEventArgs) =>
    {
    if (validationEventArgs.Severity == System.Xml.Schema.XmlSeverityType.Warning)
        {ErrorMessages.AppendLine("Warning: Matching schema not found.  No validation occurred." + validationEventArgs.Message);}
    else
        {ErrorMessages.AppendLine("Error: Line: " + validationEventArgs.Exception.LineNumber.ToString() + " Position: " + validationEventArgs.Exception.LinePosition.ToString() + " " + validationEventArgs.Message);}
    };
 
// Create the XmlReader object.
XmlReader reader = XmlReader.Create(strFilePathXml, settings);
 
// Parse the file.
while (reader.Read()) ;
// Messages are returned only when the reader reaches EndOfFile. Malformed XML throws XmlException
// out of Read, and that exception propagates instead of being added to the text.
if (reader.ReadState == ReadState.EndOfFile)
    {
    strValidationResults = ErrorMessages.ToString();
    System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " Validation successfully completed. ");
    }
 
reader.Close();

return strValidationResults;
}

}

}
