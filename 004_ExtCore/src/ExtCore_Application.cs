/*
 * Abstract base for a platform layer. Subclasses implement the Access_ and _Platform members. The
 * public properties and the static DoEvents and Restart do not call this object; they forward to
 * the instance stored at context.global.Injection.Injection_Application. The properties and
 * Restart therefore need that injection in place, while DoEvents just returns when it is missing.
 */
#region Using directives
#endregion

namespace ExtCore
{
	#region ExtCore code
	public abstract class ExtCore_Application
	{
		public ExtCore_Context context;
		
		public bool RenderWithVisualStyles
		{
			get
			{
				return context.global.Injection.Injection_Application.Access_RenderWithVisualStyles();
			}
		}
		public string ProductName
		{
			get
			{
				return context.global.Injection.Injection_Application.Access_ProductName();
			}
		}
		public string StartupPath
		{
			get
			{
				return context.global.Injection.Injection_Application.Access_StartupPath();
			}
		}
		public ExtCore_Application(ExtCore_Context context) {this.context = context;}
		public abstract string Access_ProductName();
		public abstract bool Access_RenderWithVisualStyles();
		public abstract string Access_StartupPath();
		
		public static void DoEvents(ExtCore_Context context)
		{
			if (context.global.Injection == null) return;
			if (context.global.Injection.Injection_Application == null) return;
			context.global.Injection.Injection_Application.DoEvents_Platform();
		}
		public static void Restart(ExtCore_Context context)
		{
			context.global.Injection.Injection_Application.Restart_Platform();
		}
		public abstract void DoEvents_Platform();
		public abstract void Restart_Platform();
	}
	#endregion
}
