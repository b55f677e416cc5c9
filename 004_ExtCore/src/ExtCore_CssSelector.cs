/*
 * Holds a selector name and a list of CSS property/value pairs and merges them into the inline
 * style attribute of an HTML start tag. CreateAttribute fills the list in the "property:value;"
 * form that ApplyStyle concatenates, and Selector must be set before ApplyStyle runs.
 */
using System;
using System.Text;



namespace ExtCore
{
    public class ExtCore_CssSelector
    {
        public ExtCore_Context context;

        public ExtCore_ArrayList Attributes;
        public string Selector;

        public ExtCore_CssSelector(ExtCore_Context context)
        {
            this.context = context;
            Attributes = new ExtCore_ArrayList(context);
        }
        public string ApplyStyle(string strSource)
        {
            ExtCore_CssProperty cssproperty;

            int index;
            int intPos1;
	        int intPos2;  
            int intEnd;

            StringBuilder stringBuilder = new StringBuilder(4096);

            // A bare tag such as "<p>" for Selector "p" has exactly two extra characters, so the
            // closing bracket is dropped and a full style attribute is appended, giving "<p
            // style="color:red;">".
            if (strSource.Length == Selector.Length + 2)
            {
                stringBuilder.Append(strSource.Substring(0, strSource.Length - 1));

                stringBuilder.Append(" style=\"");

                for (index = 0;  index < Attributes.Count;  index++)
                {
                    cssproperty = (ExtCore_CssProperty)Attributes[index]!;
                
                    stringBuilder.Append(cssproperty.Property);
                    stringBuilder.Append(cssproperty.PropertyValue);
                }

                stringBuilder.Append("\">");

                return stringBuilder.ToString();
            }

            intPos1 = 0;
            intEnd = Selector.Length + 2;
            // Otherwise the tag name plus one more character are copied, such as "<p ", and the
            // search for an existing style attribute starts after them.
            stringBuilder.Append(strSource.Substring(intPos1, intEnd));
            intPos1 += intEnd;

            intPos2 = strSource.IndexOf("style=\"", intPos1);
            // With no style attribute, one is inserted right after the tag name and the rest of
            // the tag follows unchanged.
            if (intPos2 == -1)
            {
                stringBuilder.Append(" style=\"");

                for (index = 0; index < Attributes.Count; index++)
                {
                    cssproperty = (ExtCore_CssProperty)Attributes[index]!;

                    stringBuilder.Append(cssproperty.Property);
                    stringBuilder.Append(cssproperty.PropertyValue);
                }

                stringBuilder.Append("\" ");
                stringBuilder.Append(strSource.Substring(intPos1));

                return stringBuilder.ToString();
            }

            intEnd = intPos2 + 7 - intPos1;
            stringBuilder.Append(strSource.Substring(intPos1, intEnd));
            intPos1 += intEnd;

            for (index = 0;  index < Attributes.Count;  index++)
            {
                cssproperty = (ExtCore_CssProperty)Attributes[index]!;

                // Only properties whose "name:" text is absent from the rest of the tag are
                // inserted, just after style="; properties already present keep their old values.
                intPos2 = strSource.IndexOf(cssproperty.Property, intPos1);
                if (intPos2 == -1)
                {
                    stringBuilder.Append(cssproperty.Property);
                    stringBuilder.Append(cssproperty.PropertyValue);
                }
            }

            stringBuilder.Append(strSource.Substring(intPos1));

            return (stringBuilder.ToString());
        }
        /// <summary>
        /// Adds a CSS property and its value to the selector's attributes.
        /// </summary>
        /// <param name="strAttribute"></param>
        /// <param name="strValue"></param>
        public void CreateAttribute(string strAttribute, string strValue)
        {
            ExtCore_CssProperty cssproperty = new ExtCore_CssProperty(context);

            cssproperty.Property = strAttribute + ":";
            cssproperty.PropertyValue = strValue + ";";
            
            Attributes.Add(cssproperty);
        }
    }
}
