/*
 * Starts the desktop application. It turns on WinForms visual styles, builds the core global
 * object and its context and links them to each other, then attaches the desktop global object and
 * the two injection objects. Reflection processing for ExtCore and TrlCore follows, then the
 * global initialisation calls and the database and user table templates. A logon card is built,
 * given an optional database name from the command line, and run as the application's main form.
 * Any exception along the way is shown in a message box and then passed to the desktop global's
 * ProcessException.
 */
namespace TrailBlazer
{
    using ExtCore;
    using ExtDeskNet;
    using ExtWinFNet;
    using System;
    using System.Windows.Forms;
    using TrlCore;
    using TrlDeskNet;

    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // Declared outside the try block so that the catch block can use it for the message
            // box and to reach the desktop global.
            TrlCore_Context context = null;
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(true);
                Application.DoEvents();
                TrlCore_Global globalTrl = new TrlCore_Global {
                    PlatformType = ExtCore_PlatformType.Desktop,
                    DesktopInterface = true
                };
                context = new TrlCore_Context(globalTrl);
                // The global and the context point at each other, so code given either one can
                // reach the other.
                globalTrl.context = context;
                context.@global.ApplProductId = 1;
                context.@global.SolutionAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                ExtCore_Assembly.SetApplVersionFields(context);
                TrlDesk_Global globalDeskNet = new TrlDesk_Global(context);
                // The desktop global is stored on the context as the application global object,
                // which is how the catch block's GlobalDesk() call reaches it.
                context.Appl_Global_Object = globalDeskNet;
                context.@global.Injection = new ExtWinF_Injection_Core(context);
                globalDeskNet.Injection = new ExtWinF_Injection_Desk(context);
                // Both reflection passes run only after the core and desktop injection objects
                // have been assigned.
                ExtCore_Assembly.ProcessReflection(context);
                TrlCore_Assembly.ProcessReflection(context);
                context.@global.SolutionAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                context.@global.Initialize();
                context.@global.Initialize_Desktop();
                context.@global.sqldatabaseDesktopTemplate = new TrlDesk_SqlDatabase(context);
                globalDeskNet.Initialize();
                context.@global.LoadingDatabase = true;
                context.@global.sqluserTemplate = new TrlCore_SqlTable_User(context);
                TrlDesk_Card_Logon cardLogon = new TrlDesk_Card_Logon(context, null);
                // Only an argument of the form dbname=<name> is used, and a later one overwrites
                // an earlier one. For example "dbname=Campaign" has length 15, passes the length
                // check of at least 8, and Substring(7) yields "Campaign". A bare "dbname=" has
                // length 7 and is skipped.
                if (args != null)
                {
                    foreach (string str in args)
                    {
                        if (str.StartsWith("dbname="))
                        {
                            if (str.Length >= 8)
                            {
                                cardLogon.StartupArgument_dbname = str.Substring(7);
                            }
                        }
                    }
                }
                cardLogon.Prepare();
                // Application.Run returns when this logon form closes, which ends Main.
                ExtDesk_Form form = cardLogon.GetForm();
                form.FormBorderStyle = FormBorderStyle.FixedSingle;
                form.ShowInTaskbar = true;
                form.StartPosition = FormStartPosition.CenterScreen;
                Application.Run(form);
            }
            catch (Exception ex)
            {
                ExtCore_MessageBox.Show(context, ex.GetMessage());
                context.GlobalDesk().ProcessException(ex);
            }
        }
    }
}
