/*
 * Offers static message-box helpers that draw nothing themselves. Every Show overload looks up the
 * instance stored at context.global.Injection.InjectionTemplate_MessageBox and forwards its
 * arguments to the Inject_Show overload with the matching parameter list. The Display and
 * VerifyIntent helpers only fix a caption, button set, icon and default button before calling
 * Show. Each Inject_Show here throws ExtCore_Exception_MissingOverride, so the registered instance
 * must be a subclass that overrides every overload its callers reach. The result that override
 * returns is passed back unchanged.
 */
namespace ExtCore
{
    /// <summary>
    /// Being abstract, it cannot be instantiated directly. It declares no abstract members, though,
    /// so a subclass compiles without overriding anything and then throws at run time for each
    /// Inject_Show overload it leaves alone.
    /// </summary>
    public abstract class ExtCore_MessageBox
    {

        /// <summary>
        /// Set by the constructor. The static helpers ignore it and read the context passed to each
        /// call instead.
        /// </summary>
        public ExtCore_Context context;

        public ExtCore_MessageBox(ExtCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Reaches the four-parameter Inject_Show (message, caption, buttons, icon) through Show,
        /// with caption "Error", an OK button and the Error icon. The returned result is discarded.
        /// </summary>
        public static void DisplayError(ExtCore_Context context, string strMessage)
        {
            Show(context, strMessage, "Error", ExtCore_MessageBoxButtons.OK, 
                ExtCore_MessageBoxIcon.Error);
        }

        /// <summary>
        /// Works like the overload above but carries objContext, so it ends in the five-parameter
        /// Inject_Show that starts with an object. A subclass must override that overload
        /// separately.
        /// </summary>
        public static void DisplayError(ExtCore_Context context, 
            object objContext, string strMessage)
        {
            Show(context, objContext, strMessage, "Error", ExtCore_MessageBoxButtons.OK,
                ExtCore_MessageBoxIcon.Error);
        }

        /// <summary>
        /// Works like DisplayError but uses caption "Warning" and the Exclamation icon. It reaches
        /// the same four-parameter Inject_Show, so one override serves both.
        /// </summary>
        public static void DisplayWarning(ExtCore_Context context, string strMessage)
        {
            Show(context, strMessage, "Warning", ExtCore_MessageBoxButtons.OK, 
                ExtCore_MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Routes to the object-first five-parameter Inject_Show, the same one DisplayError with
        /// objContext uses.
        /// </summary>
        public static void DisplayWarning(ExtCore_Context context, 
            object objContext, string strMessage)
        {
            Show(context, objContext, strMessage, "Warning", ExtCore_MessageBoxButtons.OK,
                ExtCore_MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Seven-parameter hook reached by the eight-argument Show and by every VerifyIntent
        /// variant. The base version throws ExtCore_Exception_MissingOverride naming Inject_Show,
        /// so no confirmation prompt works until a subclass overrides it.
        /// </summary>
        protected virtual ExtCore_DialogResult Inject_Show(object objContext,
                                                        string strMessage, string strCaption,
                                                        ExtCore_MessageBoxButtons messageboxbuttons,
                                                        ExtCore_MessageBoxIcon messageboxicon,
                                                        ExtCore_MessageBoxDefaultButton messageboxdefaultbutton,
                                                        ExtCore_MessageBoxOptions messageboxoptions)


        {
            throw new ExtCore_Exception_MissingOverride("C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_MessageBox.CS", "Inject_Show", 44);
        }


        /// <summary>
        /// Hook for the object-first Show with message, caption, buttons and icon. The objContext
        /// overloads of DisplayError and DisplayWarning use it.
        /// </summary>
        protected virtual ExtCore_DialogResult Inject_Show(object objContext,
                                                        string strMessage, string strCaption,
                                                        ExtCore_MessageBoxButtons messageboxbuttons,
                                                        ExtCore_MessageBoxIcon messageboxicon)

        {
            throw new ExtCore_Exception_MissingOverride("C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_MessageBox.CS", "Inject_Show", 49);
        }


        /// <summary>
        /// Reached from the Show overload that takes a default button but no objContext. None of
        /// the Display or VerifyIntent helpers calls that Show.
        /// </summary>
        protected virtual ExtCore_DialogResult Inject_Show(string strMessage, string strCaption,
                                                        ExtCore_MessageBoxButtons messageboxbuttons,
                                                        ExtCore_MessageBoxIcon messageboxicon,
                                                        ExtCore_MessageBoxDefaultButton messageboxdefaultbutton)


        {
            throw new ExtCore_Exception_MissingOverride("C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_MessageBox.CS", "Inject_Show", 54);
        }


        /// <summary>
        /// Hook behind Show(context, message, caption, buttons, icon), and therefore behind
        /// DisplayError and DisplayWarning without objContext.
        /// </summary>
        protected virtual ExtCore_DialogResult Inject_Show(string strMessage, string strCaption,
                                                        ExtCore_MessageBoxButtons messageboxbuttons,
                                                        ExtCore_MessageBoxIcon messageboxicon)


        {
            throw new ExtCore_Exception_MissingOverride("C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_MessageBox.CS", "Inject_Show", 59);
        }


        /// <summary>
        /// Hook for Show with message, caption and buttons. No icon is passed, so any icon shown is
        /// the override's own choice.
        /// </summary>
        protected virtual ExtCore_DialogResult Inject_Show(string strMessage, string strCaption,
                                                        ExtCore_MessageBoxButtons messageboxbuttons)
        {
            throw new ExtCore_Exception_MissingOverride("C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_MessageBox.CS", "Inject_Show", 64);
        }


        /// <summary>
        /// Hook for Show(context, objContext, message). Caption, buttons and icon are left entirely
        /// to the override.
        /// </summary>
        protected virtual ExtCore_DialogResult Inject_Show(object objContext, string strMessage)
        {
            throw new ExtCore_Exception_MissingOverride("C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_MessageBox.CS", "Inject_Show", 69);
        }

        /// <summary>
        /// Hook for the message-only Show. It is the smallest overload an override can supply.
        /// </summary>
        protected virtual ExtCore_DialogResult Inject_Show(string strMessage)
        {
            throw new ExtCore_Exception_MissingOverride("C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_MessageBox.CS", "Inject_Show", 74);
        }


        /// <summary>
        /// Each Show overload looks up the template instance again on every call, so replacing
        /// InjectionTemplate_MessageBox takes effect on the next call. A null context or null
        /// template raises NullReferenceException before any hook runs.
        /// </summary>
        public static ExtCore_DialogResult Show(ExtCore_Context context, 
            object objContext, string strMessage)
        {
            return context.global.Injection.InjectionTemplate_MessageBox.Inject_Show(
                objContext, strMessage);
        }


        public static ExtCore_DialogResult Show(ExtCore_Context context, string strMessage)
        {
            return context.global.Injection.InjectionTemplate_MessageBox.Inject_Show(strMessage);
        }


        public static ExtCore_DialogResult Show(ExtCore_Context context, 
            string strMessage, string strCaption, 
            ExtCore_MessageBoxButtons messageboxbuttons)
        {
            return context.global.Injection.InjectionTemplate_MessageBox.Inject_Show(
                strMessage, strCaption, messageboxbuttons);
        }


        public static ExtCore_DialogResult Show(ExtCore_Context context, 
            string strMessage, string strCaption,
            ExtCore_MessageBoxButtons messageboxbuttons,
            ExtCore_MessageBoxIcon messageboxicon,
            ExtCore_MessageBoxDefaultButton messageboxdefaultbutton)
        {
            return context.global.Injection.InjectionTemplate_MessageBox.Inject_Show(
                strMessage, strCaption, messageboxbuttons, messageboxicon, 
                messageboxdefaultbutton);
        }


        public static ExtCore_DialogResult Show(ExtCore_Context context,
            object objContext,
            string strMessage, string strCaption,
            ExtCore_MessageBoxButtons messageboxbuttons,
            ExtCore_MessageBoxIcon messageboxicon)
        {
            return context.global.Injection.InjectionTemplate_MessageBox.Inject_Show(
                objContext, strMessage, strCaption, messageboxbuttons, messageboxicon);
        }


        /// <summary>
        /// Full form behind all VerifyIntent helpers. The overloads without objContext pass null
        /// for it, so an override must accept a null objContext here.
        /// </summary>
        public static ExtCore_DialogResult Show(ExtCore_Context context,
            object objContext,
            string strMessage, string strCaption,
            ExtCore_MessageBoxButtons messageboxbuttons,
            ExtCore_MessageBoxIcon messageboxicon,
            ExtCore_MessageBoxDefaultButton messageboxdefaultbutton,
            ExtCore_MessageBoxOptions messageboxoptions)
        {
            return context.global.Injection.InjectionTemplate_MessageBox.Inject_Show(
                objContext, strMessage, strCaption, 
                messageboxbuttons, messageboxicon, 
                messageboxdefaultbutton,
                messageboxoptions);
        }


        public static ExtCore_DialogResult Show(ExtCore_Context context,
            string strMessage, string strCaption,
            ExtCore_MessageBoxButtons messageboxbuttons,
            ExtCore_MessageBoxIcon messageboxicon)
        {
            return context.global.Injection.InjectionTemplate_MessageBox.Inject_Show(
                strMessage, strCaption, messageboxbuttons, messageboxicon);
        }


        /// <summary>
        /// Asks with caption "Warning", OK and Cancel buttons, the Exclamation icon and Button2 as
        /// default. These arguments are identical to VerifyIntent_Warning_OKCancel, so the two
        /// produce the same call for the same input.
        /// </summary>
        public static ExtCore_DialogResult VerifyIntent(ExtCore_Context context,
            object objContext, string strMessage)
        {
            return Show(context, objContext,
                    strMessage, "Warning",
                    ExtCore_MessageBoxButtons.OKCancel,
                    ExtCore_MessageBoxIcon.Exclamation,
                    ExtCore_MessageBoxDefaultButton.Button2,
                    ExtCore_MessageBoxOptions.None);
        }

        /// <summary>
        /// Example: VerifyIntent(context, "Delete row?") becomes VerifyIntent(context, null,
        /// "Delete row?") and then the seven-parameter Inject_Show with objContext null.
        /// </summary>
        public static ExtCore_DialogResult VerifyIntent(ExtCore_Context context, string strMessage)
        {
            return VerifyIntent(context, null, strMessage);
        }


        public static ExtCore_DialogResult VerifyIntent_Question_YesNo(ExtCore_Context context, 
                                                                    string strMessage)
        {
            return VerifyIntent_Question_YesNo(context, null, strMessage);
        }


        /// <summary>
        /// Uses caption "Question", Yes and No buttons, the Question icon and Button1 as default.
        /// </summary>
        public static ExtCore_DialogResult VerifyIntent_Question_YesNo(ExtCore_Context context,
                                                                    object objContext,  
                                                                    string strMessage)
        {
            return Show(context, objContext, strMessage, "Question",
                        ExtCore_MessageBoxButtons.YesNo, 
                        ExtCore_MessageBoxIcon.Question,
                        ExtCore_MessageBoxDefaultButton.Button1,
                        ExtCore_MessageBoxOptions.None);
        }


        public static ExtCore_DialogResult VerifyIntent_Question_YesNo_DefaultNo(ExtCore_Context context,
                                                                    string strMessage)
        {
            return VerifyIntent_Question_YesNo_DefaultNo(context, null, strMessage);
        }


        /// <summary>
        /// Differs from VerifyIntent_Question_YesNo only in passing Button2 rather than Button1 as
        /// the default button.
        /// </summary>
        public static ExtCore_DialogResult VerifyIntent_Question_YesNo_DefaultNo(ExtCore_Context context,
                                                                    object objContext,  
                                                                    string strMessage)
        {
            return Show(context, objContext, strMessage, "Question",
                        ExtCore_MessageBoxButtons.YesNo, 
                        ExtCore_MessageBoxIcon.Question,
                        ExtCore_MessageBoxDefaultButton.Button2,
                        ExtCore_MessageBoxOptions.None);
        }


        public static ExtCore_DialogResult VerifyIntent_Warning_OKCancel(ExtCore_Context context, 
                                                                        string strMessage)
        {
            return VerifyIntent_Warning_OKCancel(context, null, strMessage);
        }



        public static ExtCore_DialogResult VerifyIntent_Warning_OKCancel(ExtCore_Context context, 
                                                                        object objContext,
                                                                        string strMessage)
        {
            return Show(context, objContext, strMessage, "Warning",
                        ExtCore_MessageBoxButtons.OKCancel, 
                        ExtCore_MessageBoxIcon.Exclamation,
                        ExtCore_MessageBoxDefaultButton.Button2,
                        ExtCore_MessageBoxOptions.None);
        }



        public static ExtCore_DialogResult VerifyIntent_Warning_OKCancel_DefaultOK(ExtCore_Context context,
                                                                        string strMessage)
        {
            return VerifyIntent_Warning_OKCancel_DefaultOK(context, null, strMessage);
        }



        /// <summary>
        /// Differs from VerifyIntent_Warning_OKCancel only in passing Button1 as the default
        /// button.
        /// </summary>
        public static ExtCore_DialogResult VerifyIntent_Warning_OKCancel_DefaultOK(ExtCore_Context context, 
                                                                        object objContext,
                                                                        string strMessage)
        {
            return Show(context, objContext, strMessage, "Warning",
                        ExtCore_MessageBoxButtons.OKCancel, 
                        ExtCore_MessageBoxIcon.Exclamation,
                        ExtCore_MessageBoxDefaultButton.Button1,
                        ExtCore_MessageBoxOptions.None);
        }


    }
}
