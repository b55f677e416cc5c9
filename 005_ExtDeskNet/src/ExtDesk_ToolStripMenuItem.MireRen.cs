/*
 * A ToolStripMenuItem that stores an ExtDesk_ToolStripItemExtension in its base Tag. It offers Add
 * overloads that build child items in its drop-down, optionally with a sync or async click
 * handler, a tooltip, an image and a user tag. Its own drop-down events can take one wrapped
 * handler each; the wrapper routes exceptions to ExtCore_Util.ProcessException_Core unless a
 * shutdown is pending. Dispose removes the click wrapper through the extension and unhooks any
 * drop-down wrappers.
 */
using ExtCore;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_ToolStripMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// Guards for RegisterDropDownOpened and RegisterDropDownOpening. Each event accepts one
        /// handler until Dispose clears these flags.
        /// </summary>
        public bool HandlerActive_DropDownOpened;
        public bool HandlerActive_DropDownOpening;

        public int ID;
        public int Group;

        public EventHandler EventHandler_DropDownOpened;
        public EventHandler EventHandler_DropDownOpening;

        public object Tag2;
        public string Url;

        public ExtCore_Context context { get; set; }

        public ExtDesk_ToolStripItemExtension Extension
        {
            get
            {
                return (ExtDesk_ToolStripItemExtension)base.Tag;
            }
        }

        /// <summary>
        /// Hides the base Tag so user data is kept on the extension. The Add overloads assign
        /// objTag through this property, after RegisterClick has read the extension from base Tag.
        /// </summary>
        public object Tag
        {
            get
            {
                return Extension.Tag;
            }

            set
            {
                Extension.Tag = value;
            }
        }
        /// <summary>
        /// The extension must be placed in base Tag here, because Extension, Tag and the Register
        /// extension methods all cast base Tag.
        /// </summary>
        public ExtDesk_ToolStripMenuItem(ExtCore_Context context)
        {
            this.context = context;
            base.Tag = new ExtDesk_ToolStripItemExtension(context, this);
        }

        /// <summary>
        /// Chains to the context constructor first, so the extension exists before Text is set.
        /// </summary>
        public ExtDesk_ToolStripMenuItem(ExtCore_Context context, string strLabel) : this(context)
        {
            Text = strLabel;
        }

        /// <summary>
        /// Each Add overload creates a child with the same context, configures it, appends it to
        /// DropDownItems and returns it for further setup. Overloads without a handler create items
        /// that have no click wrapper.
        /// </summary>
        public ExtDesk_ToolStripMenuItem Add(string strLabel, EventHandler eventhandler)
        {
            ExtDesk_ToolStripMenuItem ext_menu = new ExtDesk_ToolStripMenuItem(context);
            ext_menu.Text = strLabel;
            ext_menu.RegisterClick(eventhandler);
            DropDownItems.Add(ext_menu);
            return ext_menu;
        }

        /// <summary>
        /// Uses RegisterAsyncClick, so the child gets WrapOnAsyncClick and its guards. This
        /// includes the global Processing lock, which the extension enables by default.
        /// </summary>
        public ExtDesk_ToolStripMenuItem Add(string strLabel, AsyncEventHandler asynceventhandler)
        {
            ExtDesk_ToolStripMenuItem ext_menu = new ExtDesk_ToolStripMenuItem(context);
            ext_menu.Text = strLabel;
            ext_menu.RegisterAsyncClick(asynceventhandler);
            DropDownItems.Add(ext_menu);
            return ext_menu;
        }

        public ExtDesk_ToolStripMenuItem Add(string strLabel, EventHandler eventhandler, object objTag)
        {
            ExtDesk_ToolStripMenuItem ext_menu = new ExtDesk_ToolStripMenuItem(context);
            ext_menu.Text = strLabel;
            ext_menu.RegisterClick(eventhandler);
            ext_menu.Tag = objTag;
            DropDownItems.Add(ext_menu);
            return ext_menu;
        }

        public ExtDesk_ToolStripMenuItem Add(string strLabel, AsyncEventHandler asynceventhandler, object objTag)
        {
            ExtDesk_ToolStripMenuItem ext_menu = new ExtDesk_ToolStripMenuItem(context);
            ext_menu.Text = strLabel;
            ext_menu.RegisterAsyncClick(asynceventhandler);
            ext_menu.Tag = objTag;
            DropDownItems.Add(ext_menu);
            return ext_menu;
        }

        /// <summary>
        /// Sets only text and tooltip; a click on this child does nothing until a handler is
        /// registered on the returned item.
        /// </summary>
        public ExtDesk_ToolStripMenuItem Add(string strLabel, string strTooltip)
        {
            ExtDesk_ToolStripMenuItem ext_menu = new ExtDesk_ToolStripMenuItem(context);
            ext_menu.Text = strLabel;
            ext_menu.ToolTipText = strTooltip;
            DropDownItems.Add(ext_menu);
            return ext_menu;
        }

        public ExtDesk_ToolStripMenuItem Add(string strLabel, string strTooltip, Image image)
        {
            ExtDesk_ToolStripMenuItem ext_menu = new ExtDesk_ToolStripMenuItem(context);
            ext_menu.Text = strLabel;
            ext_menu.ToolTipText = strTooltip;
            ext_menu.Image = image;
            DropDownItems.Add(ext_menu);
            return ext_menu;
        }

        public ExtDesk_ToolStripMenuItem Add(string strLabel, Image image)
        {
            ExtDesk_ToolStripMenuItem ext_menu = new ExtDesk_ToolStripMenuItem(context);
            ext_menu.Text = strLabel;
            ext_menu.Image = image;
            DropDownItems.Add(ext_menu);
            return ext_menu;
        }

        public ExtDesk_ToolStripMenuItem Add(string strLabel, string strTooltip, Image image, EventHandler eventhandler)
        {
            ExtDesk_ToolStripMenuItem ext_menu = new ExtDesk_ToolStripMenuItem(context);
            ext_menu.Text = strLabel;
            ext_menu.ToolTipText = strTooltip;
            ext_menu.Image = image;
            ext_menu.RegisterClick(eventhandler);
            DropDownItems.Add(ext_menu);
            return ext_menu;
        }

        public ExtDesk_ToolStripMenuItem Add(string strLabel, string strTooltip, Image image, AsyncEventHandler asynceventhandler)
        {
            ExtDesk_ToolStripMenuItem ext_menu = new ExtDesk_ToolStripMenuItem(context);
            ext_menu.Text = strLabel;
            ext_menu.ToolTipText = strTooltip;
            ext_menu.Image = image;
            ext_menu.RegisterAsyncClick(asynceventhandler);
            DropDownItems.Add(ext_menu);
            return ext_menu;
        }

        public ExtDesk_ToolStripMenuItem Add(string strLabel, string strTooltip, Image image, EventHandler eventhandler, object objTag)
        {
            ExtDesk_ToolStripMenuItem ext_menu = new ExtDesk_ToolStripMenuItem(context);
            ext_menu.Text = strLabel;
            ext_menu.ToolTipText = strTooltip;
            ext_menu.Image = image;
            ext_menu.RegisterClick(eventhandler);
            ext_menu.Tag = objTag;
            DropDownItems.Add(ext_menu);
            return ext_menu;
        }

        public ExtDesk_ToolStripMenuItem Add(string strLabel, string strTooltip, Image image, AsyncEventHandler asynceventhandler, object objTag)
        {
            ExtDesk_ToolStripMenuItem ext_menu = new ExtDesk_ToolStripMenuItem(context);
            ext_menu.Text = strLabel;
            ext_menu.ToolTipText = strTooltip;
            ext_menu.Image = image;
            ext_menu.RegisterAsyncClick(asynceventhandler);
            ext_menu.Tag = objTag;
            DropDownItems.Add(ext_menu);
            return ext_menu;
        }

        /// <summary>
        /// The separator is an ExtDesk_ToolStripSeparator, so it also carries an extension and is
        /// deregistered on dispose.
        /// </summary>
        public void CreateDivider()
        {
            DropDownItems.Add(new ExtDesk_ToolStripSeparator(context));
        }

        /// <summary>
        /// The IsDisposed check prevents a second unhook. Each drop-down handler is unhooked only
        /// if its flag shows it was registered, and the flag is reset afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                Extension.Deregister();

                if (HandlerActive_DropDownOpened)
                {
                    EventHandler_DropDownOpened -= EventHandler_DropDownOpened;
                    DropDownOpened -= WrapOnDropDownOpened;
                    HandlerActive_DropDownOpened = false;
                }

                if (HandlerActive_DropDownOpening)
                {
                    EventHandler_DropDownOpening -= EventHandler_DropDownOpening;
                    DropDownOpening -= WrapOnDropDownOpening;
                    HandlerActive_DropDownOpening = false;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Static helpers that accept null, so callers can pass a menu item that may not have been
        /// created.
        /// </summary>
        public static void Disable(ExtDesk_ToolStripMenuItem toolstripmenuitem)
        {
            if (toolstripmenuitem != null)
            {
                toolstripmenuitem.Enabled = false;
            }
        }

        public static void Enable(ExtDesk_ToolStripMenuItem toolstripmenuitem)
        {
            if (toolstripmenuitem != null)
            {
                toolstripmenuitem.Enabled = true;
            }
        }

        /// <summary>
        /// Throws ExtCore_Exception on a second registration. Otherwise it stores the handler and
        /// hooks WrapOnDropDownOpened to DropDownOpened.
        /// </summary>
        public void RegisterDropDownOpened(EventHandler eventhandler)
        {
            if (HandlerActive_DropDownOpened)
            {
                throw new ExtCore_Exception("delegate already registered");
            }

            EventHandler_DropDownOpened += eventhandler;
            DropDownOpened += WrapOnDropDownOpened;
            HandlerActive_DropDownOpened = true;
        }

        public void RegisterDropDownOpening(EventHandler eventhandler)
        {
            if (HandlerActive_DropDownOpening)
            {
                throw new ExtCore_Exception("delegate already registered");
            }

            EventHandler_DropDownOpening += eventhandler;
            DropDownOpening += WrapOnDropDownOpening;
            HandlerActive_DropDownOpening = true;
        }

        /// <summary>
        /// Unlike the click wrappers, there is no Processing or skip guard here. During a pending
        /// shutdown the exception is rethrown instead of calling ShutDown.
        /// </summary>
        public void WrapOnDropDownOpened(object sender, System.EventArgs eventargs)
        {
            try
            {
                EventHandler_DropDownOpened(sender, eventargs);
            }
            catch (System.Exception ex)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }

                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }

        public void WrapOnDropDownOpening(object sender, System.EventArgs eventargs)
        {
            try
            {
                EventHandler_DropDownOpening(sender, eventargs);
            }
            catch (System.Exception ex)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }

                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }
    }
}
