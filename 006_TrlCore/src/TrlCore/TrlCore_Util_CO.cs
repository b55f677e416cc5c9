/*
 * Validates an XML file against one XSD schema and returns a text report of what went wrong.
 * Validate_XSD_Schema loads the schema into a schema collection, wraps the XML file in a
 * validating reader and reads it to the end. Both the collection and the reader report problems
 * through handlers that append lines to the shared ValidationResults field. The handlers use the
 * shared reader field to add the line and position. Validate_XSD_Static runs the same check on a
 * new instance, so its report starts empty.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using ExtCore;

namespace TrlCore
   {
   public class TrlCore_Util_CO
      {
      public TrlCore_Context context;  //  @cmember Contains context data for the current user.
      //..Initialization...........................................................................
      public TrlCore_Util_CO(TrlCore_Context context)  //  @cmember Constructor
         {
         this.context = context;
         }//..........................................................................End of Constructor

      //..XSD Validation Of An XML Against Schema..................................................
      private string ValidationResults = "";
      private int intLine;
      /// <summary>
      /// Kept as a field so the handlers can read the current line and position from it. It stays
      /// null until the XML file is opened.
      /// </summary>
      private XmlTextReader reader;
      /// <summary>
      /// Returns the accumulated event lines, or a pass message when there are none. Empty or null
      /// arguments throw ExtCore_Exception before anything is opened, checked in the order XSD
      /// path, XML path, namespace.
      /// </summary>
      public string Validate_XSD_Schema(string xmlPath, string XSDPath, string NSUri)  //  @cmember Setup and call routines to validate XML file against an XSD Schema.
         {
         XmlSchemaCollection schemaCollectionforValidation = new XmlSchemaCollection();
         if (XSDPath == null || XSDPath == "")
            {
            throw new ExtCore_Exception("\nXSDPath is Null or Missing");
            }
         if (xmlPath == null || xmlPath == "")
            {
            throw new ExtCore_Exception("\nXMLPath is Null or Missing");
            }
         if (NSUri == null || NSUri == "")
            {
            throw new ExtCore_Exception("\nNameSpace NSUri is Null or Missing");
            }

         System.Console.WriteLine("XSDPath:" + XSDPath);
         System.Console.WriteLine("XMLPath:" + xmlPath);
         System.Console.WriteLine("NSUri:" + NSUri);

         // The handler is attached before Add so that problems found while loading and compiling
         // the schema are recorded as "SC" lines and do not throw.
         schemaCollectionforValidation.ValidationEventHandler += new ValidationEventHandler(Validate_XSD_ValidationEventHandler_SC);
         // Binds the schema file to the given target namespace. XML elements in any other
         // namespace are not checked against it.
         schemaCollectionforValidation.Add(NSUri, XSDPath);

         reader = new XmlTextReader(xmlPath);
         // With no resolver, external resources referenced by the XML file are not fetched.
         reader.XmlResolver = null;
         XmlValidatingReader xmlTorTestEmailistValidatingReader = new XmlValidatingReader(reader);
         xmlTorTestEmailistValidatingReader.XmlResolver = null;
         System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " ");
         xmlTorTestEmailistValidatingReader.Schemas.Add(schemaCollectionforValidation);
         xmlTorTestEmailistValidatingReader.ValidationType = ValidationType.Schema;
         xmlTorTestEmailistValidatingReader.ValidationEventHandler += new ValidationEventHandler(Validate_XSD_ValidationEventHandler_VR);
         // Reading every node to the end is what drives validation. Each problem raises the "VR"
         // handler, so the loop body is empty.
         while (xmlTorTestEmailistValidatingReader.Read())
            ;
         xmlTorTestEmailistValidatingReader.Close();
         // Trim means a report of only whitespace also counts as a pass.
         if (ValidationResults.Trim() == "")
            {
            ValidationResults = "Xml file Passed the Schema validation.";
            }
         return ValidationResults;
         }
      /// <summary>
      /// A convenience entry point that builds its own instance from the context and validates
      /// once.
      /// </summary>
      public static string Validate_XSD_Static(TrlCore_Context context, string xmlPath, string XSDPath, string NSUri)
         {
         TrlCore_Util_CO co = new TrlCore_Util_CO(context);
         return co.Validate_XSD_Schema(xmlPath, XSDPath, NSUri);
         }
      /// <summary>
      /// Appends one "SC" line per schema collection event. Severity maps to Warning or Error, and
      /// anything else is labelled Other. If the reader is not yet open, as while the schema loads
      /// on a new instance, only the message is added; otherwise a line reads like "SC Error: L:3
      /// P:7 : message".
      /// </summary>
      private void Validate_XSD_ValidationEventHandler_SC(object sender, ValidationEventArgs validationEventArgs)
         {
         if (ValidationResults != "")
            {
            ValidationResults += "\n";
            }
         ValidationResults += "SC ";
         if (validationEventArgs.Severity == XmlSeverityType.Warning)
            {
            ValidationResults += "Warning: ";
            }
         else if (validationEventArgs.Severity == XmlSeverityType.Error)
            {
            ValidationResults += "Error: ";
            }
         else
            {
            ValidationResults += "Other: ";
            }
         if (reader != null)
            {
            ValidationResults += "L:" + reader.LineNumber.ToString() + " P:" + reader.LinePosition.ToString() + " : " + validationEventArgs.Message;
            }
         else
            {
            ValidationResults += validationEventArgs.Message;
            }
         }
      private void Validate_XSD_ValidationEventHandler_VR(object sender, ValidationEventArgs validationEventArgs)
         {
         if (ValidationResults != "")
            {
            ValidationResults += "\n";
            }
         ValidationResults += "VR ";
         if (validationEventArgs.Severity == XmlSeverityType.Warning)
            {
            ValidationResults += "Warning: ";
            }
         else if (validationEventArgs.Severity == XmlSeverityType.Error)
            {
            ValidationResults += "Error: ";
            }
         else
            {
            ValidationResults += "Other: ";
            }
         if (reader != null)
            {
            ValidationResults += "L:" + reader.LineNumber.ToString() + " P:" + reader.LinePosition.ToString() + " : " + validationEventArgs.Message;
            }
         else
            {
            ValidationResults += validationEventArgs.Message;
            }
         }
      }
   }
