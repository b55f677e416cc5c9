/*
 * Wraps a ToolStripItem's Click event so that exactly one user handler, synchronous or async, runs
 * behind a set of guards. The extension object is stored in the item's base Tag by the ExtDesk
 * item constructors. The static extension methods read it back from there to register a handler,
 * which hooks WrapOnClick or WrapOnAsyncClick to Click. Each wrapper drops the click if shutdown
 * is pending, skipping is requested, this item is already running, or another locked handler holds
 * the shared context.global.Processing flag. Handler exceptions go to a shutdown or to
 * ExtCore_Util.ProcessException_Core. Deregister undoes whichever registration is active.
 */
using ExtCore;
using System.Windows.Forms;

namespace ExtDeskNet
{
    /// <summary>
    /// Per-item state attached to a ToolStripItem through its base Tag; one instance per item,
    /// created by the item's constructor.
    /// </summary>
    public class ExtDesk_ToolStripItemExtension
    {
        public ToolStripItem toolstripitem;

        /// <summary>
        /// Set by RegisterClick and RegisterAsyncClick and cleared by Deregister; at most one of
        /// the two is true.
        /// </summary>
        public bool HandlerActive_Click;
        public bool HandlerActive_AsyncClick;

        /// <summary>
        /// True while this item's handler runs; a click arriving meanwhile is ignored instead of
        /// queued.
        /// </summary>
        public bool Processing;
        public bool SkipEventProcessing;
        public ExtCore_Padding Margin;
        /// <summary>
        /// When true, the handler also takes the app-wide context.global.Processing flag, so locked
        /// handlers on different items cannot overlap.
        /// </summary>
        public bool PerformLockProcessing = true;

        /// <summary>
        /// User tag storage, exposed by the ExtDesk item classes' own Tag property, because the
        /// base Tag already holds this object.
        /// </summary>
        public object Tag;

        public AsyncEventHandler AsyncEventHandler_Click;
        public System.EventHandler EventHandler_Click;

        public ExtCore_Context context { get; set; }

        public ExtDesk_ToolStripItemExtension(ExtCore_Context context, ToolStripItem toolstripitem)
        {
            this.context = context;
            this.toolstripitem = toolstripitem;
        }

        /// <summary>
        /// Subtracting a delegate from itself leaves the field null. Unhooking the wrapper from
        /// Click and clearing the flag allows a later Register call to succeed.
        /// </summary>
        public void Deregister()
        {
            if (HandlerActive_Click)
            {
                EventHandler_Click -= EventHandler_Click;
                toolstripitem.Click -= WrapOnClick;
                HandlerActive_Click = false;
            }

            if (HandlerActive_AsyncClick)
            {
                AsyncEventHandler_Click -= AsyncEventHandler_Click;

                toolstripitem.Click -= WrapOnAsyncClick;
                HandlerActive_AsyncClick = false;
            }
        }


        /// <summary>
        /// The finally block runs only after the awaited handler finishes. The item and global
        /// Processing flags therefore stay set across the await, and clicks during that time are
        /// dropped.
        /// </summary>
        public async void WrapOnAsyncClick(object sender, System.EventArgs eventargs)
        {
            if (context.global.ShutdownRequested_UnableToReconnect)
            {
                return;
            }

            if (SkipEventProcessing)
            {
                return;
            }

            if (Processing)
            {
                return;
            }

            if (PerformLockProcessing && context.global.Processing)
            {
                return;
            }

            try
            {
                Processing = true;

                if (PerformLockProcessing)
                {
                    context.global.Processing = true;
                }

                await AsyncEventHandler_Click(sender, eventargs);
                return;
            }
            catch (System.Exception e)
            {
                // If shutdown was requested while the handler ran, the failure is treated as part
                // of that shutdown and is not reported.
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    context.global.ShutDown();
                    return;
                }

                ExtCore_Util.ProcessException_Core(context, e);
                return;
            }
            finally
            {
                Processing = false;

                if (PerformLockProcessing)
                {
                    context.global.Processing = false;
                }
            }
        }


        /// <summary>
        /// Synchronous counterpart of WrapOnAsyncClick with the same guards, lock handling and
        /// exception routing. The flags are set and cleared within a single call.
        /// </summary>
        public void WrapOnClick(object sender, System.EventArgs eventargs)
        {
            if (context.global.ShutdownRequested_UnableToReconnect)
            {
                return;
            }

            if (SkipEventProcessing)
            {
                return;
            }

            if (Processing)
            {
                return;
            }

            if (PerformLockProcessing && context.global.Processing)
            {
                return;
            }

            try
            {
                Processing = true;

                if (PerformLockProcessing)
                {
                    context.global.Processing = true;
                }

                EventHandler_Click(sender, eventargs);
                return;
            }
            catch (System.Exception e)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    context.global.ShutDown();
                    return;
                }

                ExtCore_Util.ProcessException_Core(context, e);
                return;
            }
            finally
            {
                Processing = false;

                if (PerformLockProcessing)
                {
                    context.global.Processing = false;
                }
            }
        }
    }

    public static class ExtDesk_ToolStripItemExtensionMethods
    {
        /// <summary>
        /// The parameter is typed ToolStripItem, so Tag binds to the base property that holds the
        /// extension, not to the hiding Tag of the ExtDesk subclasses.
        /// </summary>
        public static ExtDesk_ToolStripItemExtension GetExtension(this ToolStripItem toolstripitem)
        {
            return (ExtDesk_ToolStripItemExtension)toolstripitem.Tag;
        }

        /// <summary>
        /// Precondition: the item's base Tag holds an ExtDesk_ToolStripItemExtension. A second
        /// registration of either kind throws ExtCore_Exception, so an item has at most one click
        /// handler.
        /// </summary>
        public static void RegisterAsyncClick(this ToolStripItem toolstripitem, AsyncEventHandler eventhandler)
        {
            ExtDesk_ToolStripItemExtension altadmingui_toolstripitem_Extension = (ExtDesk_ToolStripItemExtension)toolstripitem.Tag;

            if (altadmingui_toolstripitem_Extension.HandlerActive_Click)
            {
                throw new ExtCore_Exception("delegate already registered");
            }

            if (altadmingui_toolstripitem_Extension.HandlerActive_AsyncClick)
            {
                throw new ExtCore_Exception("delegate already registered");
            }

            altadmingui_toolstripitem_Extension.AsyncEventHandler_Click += eventhandler;
            toolstripitem.Click += altadmingui_toolstripitem_Extension.WrapOnAsyncClick;
            altadmingui_toolstripitem_Extension.HandlerActive_AsyncClick = true;
        }


        /// <summary>
        /// Same contract as RegisterAsyncClick, but it stores a plain EventHandler and hooks
        /// WrapOnClick.
        /// </summary>
        public static void RegisterClick(this ToolStripItem toolstripitem, System.EventHandler eventhandler)
        {
            ExtDesk_ToolStripItemExtension altadmingui_toolstripitem_Extension = (ExtDesk_ToolStripItemExtension)toolstripitem.Tag;

            if (altadmingui_toolstripitem_Extension.HandlerActive_Click)
            {
                throw new ExtCore_Exception("delegate already registered");
            }

            if (altadmingui_toolstripitem_Extension.HandlerActive_AsyncClick)
            {
                throw new ExtCore_Exception("delegate already registered");
            }

            altadmingui_toolstripitem_Extension.EventHandler_Click += eventhandler;
            toolstripitem.Click += altadmingui_toolstripitem_Extension.WrapOnClick;
            altadmingui_toolstripitem_Extension.HandlerActive_Click = true;
        }

        /// <summary>
        /// Assigns the shared bold font cached on ExtDesk_ToolStripLabel, so every item set this
        /// way references one Font instance.
        /// </summary>
        public static void SetFontBold(this ToolStripItem toolstripitem)
        {
            ExtDesk_ToolStripItemExtension altadmingui_toolstripitem_Extension = (ExtDesk_ToolStripItemExtension)toolstripitem.Tag;
            toolstripitem.Font = ExtDesk_ToolStripLabel.Font_Bold;
        }

        public static void SetFontNormal(this ToolStripItem toolstripitem)
        {
            ExtDesk_ToolStripItemExtension altadmingui_toolstripitem_Extension = (ExtDesk_ToolStripItemExtension)toolstripitem.Tag;
            toolstripitem.Font = ExtDesk_ToolStripLabel.Font_Regular;
        }

        public static void SetFontUnderline(this ToolStripItem toolstripitem)
        {
            ExtDesk_ToolStripItemExtension altadmingui_toolstripitem_Extension = (ExtDesk_ToolStripItemExtension)toolstripitem.Tag;
            toolstripitem.Font = ExtDesk_ToolStripLabel.Font_Underline;
        }
    }
}
