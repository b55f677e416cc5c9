/*
 * Holds one HTML attribute as a name and value. The tag classes create these in GetAttributes,
 * with Keyword as the attribute name, such as data-role, and Text as its value.
 */
namespace ExtCore
{
    public class ExtCore_TagAttribute
    {
        public ExtCore_Context context;
        public string Keyword;
        public string Text;

        // Constructors and Initialization
        public ExtCore_TagAttribute
        (
            ExtCore_Context context,
            string strKeyword,
            string strText
        )
        {
            this.context = context;
            Keyword = strKeyword;
            Text = strText;
        }
    }
}
