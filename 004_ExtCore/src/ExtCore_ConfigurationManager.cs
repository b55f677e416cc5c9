/*
 * RefreshSection is a static entry point that passes the section name to the configuration manager
 * in context.global.Injection. Concrete subclasses do the actual refresh in
 * RefreshSection_Platform.
 */
namespace ExtCore
{
    public abstract class ExtCore_ConfigurationManager
    {
		public ExtCore_Context context;


		public ExtCore_ConfigurationManager(ExtCore_Context context)
		{
			this.context = context;
		}

		public static void RefreshSection(ExtCore_Context context, string strSection)
		{
			context.global.Injection.Injection_ConfigurationManager.RefreshSection_Platform(strSection);
        }

        public abstract void RefreshSection_Platform(string strSection);
    }
}
