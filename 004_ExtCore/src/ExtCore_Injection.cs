/*
 * Service record with one public slot per platform service, among them message boxes, event
 * logging, settings, licensing and Win32 calls, so code holding a context can reach each one.
 */
namespace ExtCore {
	public class ExtCore_Injection {
		public ExtCore_Context context;
		public ExtCore_Injection(ExtCore_Context context) {
			this.context = context;
		}

		/// <summary>
		/// Every slot is null until something assigns it, so a read before setup yields null.
		/// </summary>
		public ExtCore_Assembly_Inject InjectionTemplate_Assembly;
		public ExtCore_ControlSet_Progress_Base InjectionTemplate_ControlSet_Progress;
		public ExtCore_EventLog_Inject InjectionTemplate_EventLog;
		public ExtCore_Application Injection_Application;
		public ExtCore_ConfigurationManager Injection_ConfigurationManager;
		public ExtCore_IISApplication Injection_IISApplication;
		public ExtCore_License Injection_License;
		public ExtCore_MessageBox InjectionTemplate_MessageBox;
		public ExtCore_Win32 Injection_Win32;
		public ExtCore_Settings Injection_Settings;
		public ExtCore_SystemInformation Injection_SystemInformation;
	}
}
