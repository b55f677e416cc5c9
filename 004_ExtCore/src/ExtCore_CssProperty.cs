/*
 * Plain holder pairing a CSS property name with its value, plus the context.
 */
namespace ExtCore
{
    public class ExtCore_CssProperty
    {
		public ExtCore_Context context;

        public string Property;
        public string PropertyValue;


        public ExtCore_CssProperty(ExtCore_Context context)
        {
            this.context = context;
        }
    }
}
