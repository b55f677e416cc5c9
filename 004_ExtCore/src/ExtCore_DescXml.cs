using System;

namespace ExtCore
{
    /// <summary>
    /// Descriptor for xml columns: held as text like a string column, created as SQL type xml, and
    /// readable as a parsed document.
    /// </summary>
    public class ExtCore_DescXml : ExtCore_DescString
    {
        public new ExtCore_Context context { get { return base.context; } }

        /// <summary>
        /// The column's text parsed into a document; null when the column is null or empty.
        /// </summary>
        public ExtCore_XmlDocument XmlDoc
        {
            get
            {
                string strText = Text;
                if (NullValue_Actual || string.IsNullOrEmpty(strText))
                    return null;
                ExtCore_XmlDocument xmldoc = new ExtCore_XmlDocument(context);
                xmldoc.LoadXml(strText);
                return xmldoc;
            }
            set
            {
                if (value == null)
                {
                    NullValue = true;
                    return;
                }
                Text = value.OuterXml;
            }
        }

    //  constructor
        public ExtCore_DescXml(ExtCore_Context context) :
            base(context)
        {
            NullAllowed = true;
        }
        public ExtCore_DescXml(ExtCore_Context context, string strName, string strDisplayName, int intMaxLength) :
            base(context, strName, strDisplayName, intMaxLength)
        {
            NullAllowed = true;
        }
        public ExtCore_DescXml(ExtCore_Context context, int intId, string strName, string strDisplayName, int intMaxLength, bool flgAllowEdit) :
            base(context, intId, strName, strDisplayName, intMaxLength, flgAllowEdit)
        {
            NullAllowed = true;
        }

        public override int GetDataTypeAsInteger()
        {
            return 9;
        }

        public override ExtCore_DescObj GetInstance()
        {
            return (new ExtCore_DescXml(context));
        }
    }
}
