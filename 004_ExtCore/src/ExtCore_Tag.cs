/*
 * Builds one HTML element as text. GetHtml writes the opening tag with an optional id and class,
 * then any attributes that GetAttributes returns, then the content from GetInnerText, then the
 * closing tag. Subclasses change the output by overriding those two virtual methods, and GetHtml
 * calls each of them once per build.
 */
using System;

namespace ExtCore
{
    public class ExtCore_Tag
    {
        public ExtCore_Context context;
        public ExtCore_Tag(ExtCore_Context context)
        {
            this.context=context;
        }
        public String Keyword;
        public String Id;
        public String ClassAttr;
        public String InnerText;
        /// <summary>
        /// Returning null here tells GetHtml that there are no extra attributes. An override must
        /// return a list whose items are ExtCore_TagAttribute, because GetHtml casts each item.
        /// </summary>
        public virtual ExtCore_ArrayList GetAttributes()
        {
            return null;
        }
        public string GetHtml()
        {
            ExtCore_ArrayList attributes;
            ExtCore_TagAttribute attribute;
            var stringBuilder=new System.Text.StringBuilder(4096);
            stringBuilder.Append("<");
            stringBuilder.Append(this.Keyword);
            // Id and class are written only when they are non-null, so an empty string still
            // produces id="" or class="".
            if(this.Id!=null)
            {
                stringBuilder.Append(" id=\"");
                stringBuilder.Append(this.Id);
                stringBuilder.Append("\"");
            }
            if(this.ClassAttr!=null)
            {
                stringBuilder.Append(" class=\"");
                stringBuilder.Append(this.ClassAttr);
                stringBuilder.Append("\"");
            }
            attributes=GetAttributes();
            if(attributes!=null)
            {
                for(int i1=0;i1<attributes.Count;i1++)
                {
                    // Attributes are written in list order after id and class, each as a space,
                    // its keyword, and its text in double quotes.
                    attribute=(ExtCore_TagAttribute)attributes[i1];
                    stringBuilder.Append(" ");
                    stringBuilder.Append(attribute.Keyword);
                    stringBuilder.Append("=\"");
                    stringBuilder.Append(attribute.Text);
                    stringBuilder.Append("\"");
                }
            }
            stringBuilder.Append(">");
            string str;
            // A null result gives an empty element: Keyword "div" with nothing else set produces
            // <div></div>.
            str=GetInnerText();
            if(str!=null)
            {
                stringBuilder.Append(str);
            }
            stringBuilder.Append("</");
            stringBuilder.Append(this.Keyword);
            stringBuilder.Append(">");
            return stringBuilder.ToString();
        }
        /// <summary>
        /// This is virtual so that a subclass can compute the content instead of returning the
        /// InnerText field.
        /// </summary>
        public virtual string GetInnerText()
        {
            return InnerText;
        }
    }
}
