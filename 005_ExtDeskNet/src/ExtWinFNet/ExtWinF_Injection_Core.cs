using ExtCore;
namespace ExtWinFNet
{
    /// <summary>
    /// The Windows Forms services that Program.Main hands to context.global.Injection. License,
    /// IISApplication and Settings have no Windows Forms implementation here and stay null, as
    /// ExtCore_Injection allows.
    /// </summary>
    public class ExtWinF_Injection_Core : ExtCore_Injection
    {
        public ExtWinF_Injection_Core(ExtCore_Context context)
            : base(context)
        {
            InjectionTemplate_Assembly = new ExtWinF_Assembly_Inject(context, null, null);
            InjectionTemplate_ControlSet_Progress = new ExtWinF_ControlSet_Progress(context, null, null);
            InjectionTemplate_EventLog = new ExtWinF_EventLog_Inject(context, null);
            InjectionTemplate_MessageBox = new ExtWinF_MessageBox(context);
            Injection_Application = new ExtWinF_Application(context);
            Injection_ConfigurationManager = new ExtWinF_ConfigurationManager(context);
            Injection_SystemInformation = new ExtWinF_SystemInformation(context);
            Injection_Win32 = new ExtWinF_Win32(context);
        }
    }
}
