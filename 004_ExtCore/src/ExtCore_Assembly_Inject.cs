/*
 * Abstract hook that resolves the calling and executing assemblies as ExtCore_Assembly wrappers; a
 * subclass must supply both lookups and may override Instantiate.
 */
using System.CodeDom.Compiler;
namespace ExtCore
{
    public abstract class ExtCore_Assembly_Inject
	{
		public ExtCore_Context context;
		#region Abstract methods
		public abstract ExtCore_Assembly GetCallingAssembly();
		public abstract ExtCore_Assembly GetExecutingAssembly();
		#endregion
		#region Virtual methods
		/// <summary>
		/// The base version always throws a missing-override exception, so a subclass that needs
		/// per-assembly instances must override it.
		/// </summary>
		public virtual ExtCore_Assembly_Inject Instantiate(ExtCore_Assembly assembly, object objNativeAssembly)
		{
			throw new ExtCore_Exception_MissingOverride(@"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\Other\ExtCore_Assembly_Inject.CS", "Instantiate", 20);
		}
		#endregion
		#region Constructors
		public ExtCore_Assembly_Inject(ExtCore_Context context)
		{
			this.context = context;
		}
		#endregion
	}
}
