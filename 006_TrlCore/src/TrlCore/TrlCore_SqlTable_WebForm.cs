/*
 * Describes a web-form table to the ExtCore layer: an identity key, a title of up to 255
 * characters and an XML form definition of up to 64000. Each column descriptor is built on first
 * read and cached in its protected field. SetTableInfo supplies the table and view names before
 * calling SqlInitialize, and DefineConstraints makes the title unique. GetDefaultXML_Signup_Groups
 * builds a small default form definition as indented XML text without reading the database.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using ExtCore;
using TrlCore;
namespace TrlCore {
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_WebForm : TrlCore_SqlTable {
        #region Column Descriptors

        // -- Constants
        public const int _ID_WebFormId = 46303;
        public const int _ID_FormTitle = 46304;
        public const int _ID_FormDefinition = 46305;

        // -- Signatures
        public const string _CL_WebFormId = "CL046303";
        public const string _CL_FormTitle = "CL046304";
        public const string _CL_FormDefinition = "CL046305";

        // -- Properties

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger WebFormId {
            get {
                // The descriptor is created the first time the property is read, and later reads
                // on this instance return the same object.
                if (_WebFormId == null) { _WebFormId = CreateDescInteger_Identity(_ID_WebFormId, _CL_WebFormId, "WebFormId"); }
                return _WebFormId;
            }
        }
        protected ExtCore_DescInteger _WebFormId;

        [ColumnDescriptor]
        public ExtCore_DescString FormTitle {
            get {
                if (_FormTitle == null) { _FormTitle = CreateDescString(_ID_FormTitle, _CL_FormTitle, "FormTitle", 255); }
                return _FormTitle;
            }
        }
        protected ExtCore_DescString _FormTitle;

        [ColumnDescriptor]
        public ExtCore_DescXml FormDefinition {
            get {
                if (_FormDefinition == null) { _FormDefinition = CreateDescXml(_ID_FormDefinition, _CL_FormDefinition, "FormDefinition", 64000); }
                return _FormDefinition;
            }
        }
        protected ExtCore_DescXml _FormDefinition;
        #endregion

        public new TrlCore_Context context {
            get {
                return base.context;
            }
        }

        public TrlCore_SqlTable_WebForm(TrlCore_Context context)
                : base(context) {

        }

        public TrlCore_SqlTable_WebForm(TrlCore_Context context, Boolean flgSelect)
                : base(context,flgSelect) {

        }

        public TrlCore_SqlTable_WebForm(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context,sqldatabase) {

        }

        public TrlCore_SqlTable_WebForm(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
                : base(context, sqldatabase, flgSelect) {

        }

        /// <summary>
        /// This stays empty because each descriptor is created by its property getter on first read
        /// instead.
        /// </summary>
        public override void CreateDescriptors() {

        }

        public override void DefineConstraints() {
            // No two rows may share a FormTitle, and the constraint receives the same descriptor
            // object that the getter caches.
            DefineConstraint_Unique(FormTitle);
        }

        public override ExtCore_SqlTableStaticData StaticData {
            get { return _StaticData; }
        }
        /// <summary>
        /// The field is static, so one StaticData object is shared by every instance of this table
        /// class, while the column descriptors belong to each instance.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Returns XML text with a root element that carries one integer attribute. Inside it are
        /// an empty child element and a second child whose attributes are the integer 10 and the
        /// text "Volunteer Information".
        /// </summary>
        public string GetDefaultXML_Signup_Groups() {

            StringWriter sw = new StringWriter();

            // The writer targets the StringWriter `sw`, so the XML is built in memory and returned
            // as a string rather than written to a file.
            ExtCore_XmlTextWriter xml = new ExtCore_XmlTextWriter(context, sw);
            xml.Formatting = Formatting.Indented;

            // Start the document
            xml.WriteStartDocument();

            // Start the Template element
            xml.WriteStartElement("_SM047878");

            // Write the first page order
            xml.WriteAttributeInteger("_SM047884", 47883);

            // Write the empty events element
            xml.WriteStartElement("_SM047879");
            // This element is ended straight after it starts, so it has no attributes or content.
            xml.WriteEndElement();

            // Write the Pages element
            xml.WriteStartElement("_SM047880");
            xml.WriteAttributeInteger("_SM047881", 10);
            xml.WriteAttributeString("_SM047882", "Volunteer Information");      
            xml.WriteEndElement();
            
            // Close the Template element
            xml.WriteEndElement();

            // Close the document
            xml.WriteEndDocument();

            // The writer is closed before sw.ToString() is called, so all the XML it wrote is
            // finished before the text is read.
            xml.Close();

            return sw.ToString();
        }

        [AutoUpdate]
        protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo() {
            // Returns the public properties plus both public and non-public instance fields, so
            // the protected descriptor backing fields are included.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        public override void SetTableInfo() {
            TableName = "TB046302";
            TableId = 46302;
            ViewName = "viewWebForm";
            DisplayName = "Web Form";
            SymbolicName = "WebForm";
            TriggersSupplied = true;
            // This runs after every name and the TriggersSupplied flag above are assigned, so it
            // sees their final values.
            SqlInitialize();
        }

        [AutoUpdate]
        public override void RegisterTableReferences() {

        }

    }

}
