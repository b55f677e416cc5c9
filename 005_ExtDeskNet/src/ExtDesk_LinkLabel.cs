using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet;


/* Public methods (in alphabetical order)
===============
public ExtDesk_LinkLabel(ExtCore_Context context) :
public void Checkpoint() :
public ExtDesk_ContextMenuStrip CreateContextMenuStrip() :

protected override void Dispose(bool disposing) :

public void OnClickHttp(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) :
public static void OnClick_MailTo_Static(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) :
public static void OnClick_MailTo_Static(ExtCore_Context context, string strEmailAddress, string strAddressBcc) :
public void OnControlProperties(object sender, EventArgs eventargs) :
public void RegisterLinkClicked(LinkLabelLinkClickedEventHandler linklabellinkclickedeventhandler) :
public void RegisterLinkClicked(AsyncLinkLabelLinkClickedEventHandler asynclinklabellinkclickedeventhandler) :
public void SetLinkArea() :
public void SetupContextMenu() :
public void Wrap_LinkClicked(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) :
public async void Wrap_LinkClickedAsync(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) :
*/


public class ExtDesk_LinkLabel : LinkLabel {
    // Properties
    public ExtCore_Context context { get; set; }

    /// <summary>
    /// Holds the text captured by Checkpoint; the shown code only writes it.
    /// </summary>
    private string Checkpoint_Text { get; set; }
    public ExtDesk_TextBox ctlTextBox { get; set; }
    public object ObjReference { get; set; }

    /// <summary>
    /// Target for OnClickHttp, and for OnClick_MailTo_Static when not empty; a null value is not
    /// tested against "" and passes through as null.
    /// </summary>
    public string Url { get; set; }

    private LinkLabelLinkClickedEventHandler EventHandler_LinkClicked { get; set; }
    private AsyncLinkLabelLinkClickedEventHandler AsyncEventHandler_LinkClicked { get; set; }
    /// <summary>
    /// True once a handler has been registered by either overload; it blocks a second registration
    /// and tells Dispose whether the wrapper is attached.
    /// </summary>
    private bool HandlerActive_LinkClicked { get; set; }


    /****************************************************************
    constructor:
       Input parms:

         context: global context

                  Contains .MainAppForm, which in this constructor is wrapped in an object
                  References this object via Property
                  Contains pointer to internal properties
    ****************************************************************/
    public ExtDesk_LinkLabel(ExtCore_Context context) {
        // Set link label properties
        this.context = context;

        // ALLOCATE extension class, attach to this using Tag property
        base.Tag = new ExtDesk_Control_Extension(context, this);

        // Runs after base.Tag is set, so a menu that reaches Extension finds the extension object
        // already in place.
        SetupContextMenu();

        // Set appearance behavior
        LinkBehavior = LinkBehavior.HoverUnderline;
    }

    // Pointer to internal control extension object
    public ExtDesk_Control_Extension Extension {
        get {
            // base.Tag always holds the extension object placed there by the constructor; the new
            // Tag property below hides it from callers.
            return (ExtDesk_Control_Extension)base.Tag;
        }
    }

    // Public accessor to internal extension Tag
    public object Tag {
        get {
            // Callers' tag values are stored on the extension object, because base.Tag is already
            // taken by the extension itself.
            return Extension.Tag;
        }

        set {
            Extension.Tag = value;
        }
    }
    // End of Property definition section ****************************


    public void Checkpoint() {
        // Records the current text so a later step can compare it against the edited value.
        Checkpoint_Text = Text;
    }

    public ExtDesk_ContextMenuStrip CreateContextMenuStrip() {
        // Store reference to context menu
        ExtDesk_ContextMenuStrip contextmenustrip = new(context);

        // If in developer mode, include Edit Layout
        if (context.global.Developer) {
            // Only developers get this entry; in other modes the menu is returned empty, and
            // SetupContextMenu does not attach it at all.
            ToolStripMenuItem toolstripmenuitem = contextmenustrip.CreateMenuItem("[Internal] LinkLabel Properties...", null, OnControlProperties);

            toolstripmenuitem.Image = ExtDesk_Icon.properties16;
        }
        return contextmenustrip;
    }

    protected override void Dispose(bool disposing) {
        // Dispose can be called more than once; the later calls return here so Deregister and the
        // handler removal run only once.
        if (IsDisposed) {
            return;
        }

        if (disposing) {
            // Dispose of resourced used by control extension
            Extension.Deregister();

            // Deregister event handlers
            if (HandlerActive_LinkClicked) {
                // Detatch delegate from event handler
                EventHandler_LinkClicked = (LinkLabelLinkClickedEventHandler)Delegate.Remove(EventHandler_LinkClicked, EventHandler_LinkClicked);

                // Remove wrapper from event handler
                LinkClicked -= new LinkLabelLinkClickedEventHandler(Wrap_LinkClicked);
                // The wrapper removed here is the synchronous one, so a control registered with
                // the async overload keeps Wrap_LinkClickedAsync attached.
                HandlerActive_LinkClicked = false;
            }
        }
        // Runs for both the disposing and the finalizer path, after this class has released its
        // own references.
        base.Dispose(disposing);
    }


    /**********************************************************************
    method: OnClickHttp
    *********************************************************************/
    public void OnClickHttp(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) {
        try {
            // The sender must be an ExtDesk_LinkLabel; any other sender throws here and the catch
            // below swallows it without a message.
            ExtDesk_LinkLabel linklabel = (ExtDesk_LinkLabel)sender;
            string strUrl = Url;
            // An empty Url means there is nothing to open, and the link is not marked visited.
            if (strUrl == "") {
                return;
            }

            // Change color of link label control
            linklabel.LinkVisited = true;

            // Opens the URL with the shell's default handler; every failure, including a bad URL,
            // is silently ignored.
            System.Diagnostics.Process.Start(strUrl);
        } catch (Exception) {
        }
    }

    /**********************************************************************
    method: OnClick_MailTo_Static
    *********************************************************************/
    public static void OnClick_MailTo_Static(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) {
        // The context is fetched before the try so the catch can still use it to report errors.
        ExtCore_Context context = ExtDesk_Object_ExtensionMethods.GetContext(sender);

        try {
            ExtDesk_LinkLabel linklabel = (ExtDesk_LinkLabel)sender;
            // The visible text serves as the e-mail address when Url is empty, so an empty label
            // opens nothing.
            string strText = linklabel.Text;
            if (strText == "") {
                return;
            }

            // Change color of link label control
            linklabel.LinkVisited = true;

            // Set Email URL
            string strEmailUrl;
            if (linklabel.Url != "") {
                strEmailUrl = linklabel.Url;
            } else {
                // If no Url, build it "mailto:" + Text
                strEmailUrl = "mailto:" + linklabel.Text;
            }

            try {
                // A failure to start the mail program gets its own message, so the outer handler
                // only sees errors that happen before this point.
                System.Diagnostics.Process.Start(strEmailUrl);  // Launch e-mail program with url
            } catch (Exception) {
                ExtDesk_Util.DisplayError("Unfortunately, we experienced an error while starting your e-mail program.  You'll need to invoke the program directly in order to send the message.");
                Console.WriteLine($"{ExtCore_Debug.GetSourceLoc()} Failed link Url={strEmailUrl}");
            }
        } catch (Exception exceptionCaught) {
            // While a shutdown is pending, the exception is rethrown instead of being reported
            // through the normal path.
            if (context.global.ShutdownRequested_UnableToReconnect) {
                throw;
            }

            ExtCore_Util.ProcessException_Core(context, exceptionCaught);
        }
    }

    /**********************************************************************
    method: OnClick_MailTo_Static
    *********************************************************************/
    public static void OnClick_MailTo_Static(ExtCore_Context context, string strEmailAddress, string strAddressBcc) {
        // An empty address opens nothing; a null address does not return here and builds
        // "mailto:".
        if (strEmailAddress == "") {
            return;
        }

        try {
            string strEmailUrl = ("mailto:" + strEmailAddress);

            if (strAddressBcc != "") {
                strEmailUrl = strEmailUrl + "?bcc=" + strAddressBcc;
            }

            Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " MailTo url==" + strEmailUrl);

            try {
                System.Diagnostics.Process.Start(strEmailUrl);  // Launch e-mail program with url
            } catch (Exception) {
                ExtDesk_Util.DisplayError("Unfortunately, we experienced an error while starting your e-mail program.  You'll need to invoke the program directly in order to send the message.");
            }
        } catch (Exception exceptionCaught) {
            if (context.global.ShutdownRequested_UnableToReconnect) {
                throw;
            }
            ExtCore_Util.ProcessException_Core(context, exceptionCaught);
        }
    }

    public void OnControlProperties(object sender, EventArgs eventargs) {
        // Instantiate modal Edit Layout dialog
        ExtDesk_Compact_PropertyGrid dialogEdit = new(context, (ExtDesk_Form)TopLevelControl, this);
        // Blocks until the dialog closes, and its resources are released only after it returns.
        dialogEdit.LaunchAsModalDialog();
        dialogEdit.FreeResources();
    }

    /**********************************************************************
    method: RegisterLinkClicked

    Allows one event handler to be saved to this instance of the control
    *********************************************************************/
    public void RegisterLinkClicked(LinkLabelLinkClickedEventHandler linklabellinkclickedeventhandler) {
        if (HandlerActive_LinkClicked) {
            // Only one handler may be registered per control, across both overloads, so a second
            // call throws.
            throw new ExtCore_Exception(null);
        }

        EventHandler_LinkClicked = (LinkLabelLinkClickedEventHandler)Delegate.Combine(EventHandler_LinkClicked, linklabellinkclickedeventhandler);
        // The event is routed through the wrapper so the re-entry guards and exception handling
        // wrap the caller's handler.
        LinkClicked += new LinkLabelLinkClickedEventHandler(Wrap_LinkClicked);
        HandlerActive_LinkClicked = true;
    }

    /**********************************************************************
    overloaded method: RegisterLinkClicked

    Allows one event handler to be saved to this instance of the control
    *********************************************************************/
    public void RegisterLinkClicked(AsyncLinkLabelLinkClickedEventHandler asynclinklabellinkclickedeventhandler) {
        if (HandlerActive_LinkClicked) {
            throw new ExtCore_Exception(null);
        }

        AsyncEventHandler_LinkClicked = (AsyncLinkLabelLinkClickedEventHandler)Delegate.Combine(AsyncEventHandler_LinkClicked, asynclinklabellinkclickedeventhandler);
        // The async handler has its own wrapper, which awaits the handler before clearing the
        // processing flags.
        LinkClicked += new LinkLabelLinkClickedEventHandler(Wrap_LinkClickedAsync);
        HandlerActive_LinkClicked = true;
    }

    public void SetLinkArea() {
        // Makes the whole current text clickable; call it again after Text changes, because the
        // area does not follow the text.
        LinkArea = new LinkArea(0, Text.Length);
    }

    public void SetupContextMenu() {
        if (context.global.Developer) {
            this.SetContextMenuStrip(CreateContextMenuStrip());
        }
    }

    /**********************************************************************
    method: Wrap_LinkClicked

    Interface Events: LinkClicked
    *********************************************************************/
    public void Wrap_LinkClicked(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) {
        if (context.global.ShutdownRequested_UnableToReconnect) {
            return;
        }
        // Ignores the click while a previous click on this control is still being handled, for
        // example a double click during a modal dialog.
        if (Extension.Processing) {
            return;
        }
        // With lock processing on, the click is dropped while any other locked control is busy.
        if (Extension.PerformLockProcessing && context.global.Processing) {
            return;
        }

        try {
            Extension.Processing = true;

            if (Extension.PerformLockProcessing) {
                context.global.Processing = true;
            }

            if (context.global.Developer && context.global.FlgAutoClear) {
                ExtCore_Console.Clear(context);
            }

            // Call registered event handler
            EventHandler_LinkClicked(sender, linklabellinkclickedeventargs);
        } catch (Exception exceptionCaught) {
            // Exception has been trapped, but CancelClose is about to close the connection so we can't really go on...
            if (context.global.ShutdownRequested_UnableToReconnect) {
                // Once a shutdown has been requested, an error here ends the application instead
                // of being reported.
                context.global.ShutDown();
            } else {
                ExtCore_Util.ProcessException_Core(context, exceptionCaught);
            }
        } finally {
            // The flags are cleared in finally so that a thrown handler cannot leave the control,
            // or the whole application, locked.
            Extension.Processing = false;

            if (Extension.PerformLockProcessing) {
                context.global.Processing = false;
            }
        }
    }

    /**********************************************************************
    method: Wrap_LinkClickedAsync

    Interface Events: LinkClicked
    *********************************************************************/
    public async void Wrap_LinkClickedAsync(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) {
        if (context.global.ShutdownRequested_UnableToReconnect) {
            return;
        }
        if (Extension.Processing) {
            return;
        }
        if (Extension.PerformLockProcessing && context.global.Processing) {
            return;
        }

        try {
            Extension.Processing = true;

            if (Extension.PerformLockProcessing) {
                context.global.Processing = true;
            }

            if (context.global.Developer && context.global.FlgAutoClear) {
                ExtCore_Console.Clear(context);
            }

            // Call registered event handler
            await AsyncEventHandler_LinkClicked(sender, linklabellinkclickedeventargs);
        } catch (Exception exceptionCaught) {
            // Exception has been trapped, but CancelClose is about to close the connection so we can't really go on...
            if (context.global.ShutdownRequested_UnableToReconnect) {
                context.global.ShutDown();
            } else {
                ExtCore_Util.ProcessException_Core(context, exceptionCaught);
            }
        } finally {
            // Runs after the await completes, so a second click during the await is still ignored.
            Extension.Processing = false;

            if (Extension.PerformLockProcessing) {
                context.global.Processing = false;
            }
        }
    }
}
