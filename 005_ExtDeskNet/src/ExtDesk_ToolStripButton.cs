/*
 * Extends a tool strip button with an extension object kept in base Tag and a guarded click path.
 * The Register methods add caller handlers to a sync or async delegate and subscribe one wrapper
 * to Click. That wrapper drops the click during shutdown, while SkipEventProcessing is set, while
 * the button is already processing, or while the global lock is held. In modal mode the button
 * keeps its own checked flag and swaps between off and on icons and tooltips. The wrapper flips
 * that state before running the handler, and the Checked property goes through the same state.
 */
using ExtCore;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_ToolStripButton : ToolStripButton
    {
        #region instance variables

        /// <summary>
        /// Checked state used in place of base.Checked when ModalUse is true.
        /// </summary>
        private bool _ModalChecked;

        /// <summary>
        /// Set once a wrapper is subscribed to Click. Both Register methods share it, so Click gets
        /// only the wrapper of whichever was called first, and later registrations only add to the
        /// delegates.
        /// </summary>
        public bool HandlerActivated_ModalClick;

        public bool ModalUse;

        public Bitmap ModalIconOff;

        public Bitmap ModalIconOn;

        public String ModalToolTipOff;

        public String ModalToolTipOn;

        public AsyncEventHandler AsyncEventHandler_ModalClick;

        public EventHandler EventHandler_ModalClick;

        #endregion instance variables

        #region constructors and destructors

        /// <summary>
        /// Chains to the context constructor so the extension exists before the handler is
        /// registered.
        /// </summary>
        public ExtDesk_ToolStripButton(ExtCore_Context context, String strLabel, Image image, AsyncEventHandler asynceventhandler) : this(context)
        {
            Text = strLabel;
            Image = image;

            RegisterAsyncModalClick(asynceventhandler);
        }

        public ExtDesk_ToolStripButton(ExtCore_Context context, String strLabel, Image image, EventHandler eventhandler) : this(context)
        {
            Text = strLabel;
            Image = image;

            RegisterModalClick(eventhandler);
        }

        public ExtDesk_ToolStripButton(ExtCore_Context context)
        {
            this.context = context;

            base.Tag = new ExtDesk_ToolStripItemExtension(context, this);
        }

        #endregion constructors and destructors

        #region methods

        public ExtCore_Context context { get; set; }

        public void DisableHide()
        {
            Visible = false;
            Enabled = false;
        }

        /// <summary>
        /// Repeated calls return early. With disposing true, every delegate is removed from
        /// EventHandler_ModalClick and the sync wrapper is detached from Click before the base
        /// dispose.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (IsDisposed)
                return;

            if (disposing)                                                      // if we are disposing of the resources (as opposed to the Garbage Collector)
            {
                Extension.Deregister();                                         // remove ourselves from the global list of ExtDesk_Control objects

                if (HandlerActivated_ModalClick)
                {
                    if (EventHandler_ModalClick != null)
                    {
                        foreach(Delegate existing in EventHandler_ModalClick.GetInvocationList())
                        {
                            EventHandler_ModalClick -= (EventHandler)existing;
                        }
                    }

                    this.Click -= WrapOnModalClick;

                    HandlerActivated_ModalClick = false;
                }

            }

            base.Dispose(disposing);                                            // dispose
        }

        public void EnableShow()
        {
            Enabled = true;
            Visible = true;
        }

        public static ExtDesk_ToolStripButton FreeResources_Static(ExtDesk_ToolStripButton toolstripbutton)
        {
            return null;
        }

        /// <summary>
        /// In modal mode the value comes from _ModalChecked, which is the state the icon and
        /// tooltip reflect.
        /// </summary>
        public bool GetChecked()
        {
            if (ModalUse)
            {
                return _ModalChecked;
            }

            return base.Checked;
        }

        public void RegisterAsyncModalClick(AsyncEventHandler asynceventhandler)
        {
            AsyncEventHandler_ModalClick += asynceventhandler;

            if (!HandlerActivated_ModalClick)
            {
                Click += WrapOnModalClickAsync;

                HandlerActivated_ModalClick = true;
            }

        }

        public void RegisterModalClick(EventHandler eventhandler)
        {
            EventHandler_ModalClick += eventhandler;

            if (!HandlerActivated_ModalClick)
            {
                Click += WrapOnModalClick;

                HandlerActivated_ModalClick = true;
            }
        }

        /// <summary>
        /// In modal mode, setting the state also swaps the icon and tooltip and leaves base.Checked
        /// unchanged.
        /// </summary>
        public void SetChecked(Boolean flgValue)
        {
            if (ModalUse)
            {
                if (flgValue)
                {
                    SetModalOn();
                }
                else
                {
                    SetModalOff();
                }

                return;
            }

            base.Checked = flgValue;
        }

        /// <summary>
        /// Goes through the new Checked property, and the click wrappers return early while
        /// SkipEventProcessing is set.
        /// </summary>
        public void SetCheckedWithoutFiringEvents(Boolean flgChecked)
        {
            Extension.SkipEventProcessing = true;
            Checked = flgChecked;
            Extension.SkipEventProcessing = false;
        }

        /// <summary>
        /// Switches the button to two-state mode, starting off. A null on tooltip or on bitmap
        /// falls back to the off value, so the toggle can change state without changing appearance.
        /// The current Image and ToolTipText are not set here.
        /// </summary>
        public void SetModal(String strTooltipOff, String strTooltipOn, Bitmap bitmapOff, Bitmap bitmapOn)
        {
            ModalUse		= true;
            _ModalChecked	= false;

            ModalToolTipOff = strTooltipOff;

            if (strTooltipOn == null)
            {
                strTooltipOn = strTooltipOff;
            }

            ModalToolTipOn = strTooltipOn;

            ModalIconOff = bitmapOff;

            if (bitmapOn == null)
            {
                bitmapOn = bitmapOff;
            }

            ModalIconOn = bitmapOn;
        }

        /// <summary>
        /// This setter and SetModalOn throw if SetModal has not been called.
        /// </summary>
        private void SetModalOff()
        {
            if (!ModalUse)
                throw new ExtCore_Exception(null);

            _ModalChecked   = false;
            Image           = ModalIconOff;
            ToolTipText     = ModalToolTipOff;
        }

        private void SetModalOn()
        {
            if (!ModalUse)
                throw new ExtCore_Exception(null);

            _ModalChecked   = true;
            Image           = ModalIconOn;
            ToolTipText     = ModalToolTipOn;
        }

        public void WrapOnModalClick(object sender, EventArgs eventargs)
        {
            if (context.@global.ShutdownRequested_UnableToReconnect)
            {
                return;
            }

            if (Extension.SkipEventProcessing)
            {
                return;
            }

            if (Extension.Processing)
            {
                return;
            }

            if (Extension.PerformLockProcessing && context.@global.Processing)
            {
                return;
            }

            try
            {
                Extension.Processing = true;

                if (Extension.PerformLockProcessing)
                {
                    context.@global.Processing = true;
                }

                if (ModalUse)
                {
                    if (_ModalChecked)
                    {
                        SetModalOff();
                    }
                    else
                    {
                        SetModalOn();
                    }
                }

                EventHandler_ModalClick.Invoke(sender, eventargs);
            }
            catch (Exception e)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    context.@global.ShutDown();
                    return;
                }

                ExtCore_Util.ProcessException(context, e);
            }
            finally
            {
                Extension.Processing = false;

                if (Extension.PerformLockProcessing)
                {
                    context.@global.Processing = false;
                }
            }
        }

        /// <summary>
        /// Uses the same guards and flag handling as WrapOnModalClick, but awaits the handler. The
        /// Processing flags stay set until its task completes, so clicks during that time are
        /// dropped. Exceptions from the task are caught here because an async void method gives the
        /// caller nothing to observe.
        /// </summary>
        public async void WrapOnModalClickAsync(object sender, EventArgs eventargs)
        {
            if (context.@global.ShutdownRequested_UnableToReconnect)
            {
                return;
            }

            if (Extension.SkipEventProcessing)
            {
                return;
            }

            if (Extension.Processing)
            {
                return;
            }

            if (Extension.PerformLockProcessing && context.@global.Processing)
            {
                return;
            }

            try
            {
                Extension.Processing = true;

                if (Extension.PerformLockProcessing)
                {
                    context.@global.Processing = true;
                }

                if (ModalUse)
                {
                    if (_ModalChecked)
                    {
                        SetModalOff();
                    }
                    else
                    {
                        SetModalOn();
                    }
                }

                await AsyncEventHandler_ModalClick.Invoke(sender, eventargs);
            }
            catch (Exception e)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    context.@global.ShutDown();
                    return;
                }

                ExtCore_Util.ProcessException(context, e);
            }
            finally
            {
                Extension.Processing = false;

                if (Extension.PerformLockProcessing)
                {
                    context.@global.Processing = false;
                }
            }
        }

        public ExtDesk_ToolStripItemExtension Extension
        {
            get
            {
                return (ExtDesk_ToolStripItemExtension)base.Tag;
            }
        }

        /// <summary>
        /// Redirects caller data to Extension.Tag so base Tag keeps the extension object.
        /// </summary>
        public new object Tag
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
        /// Hides the inherited Checked so modal buttons report and set their own state; code
        /// holding the button as a plain ToolStripButton still reaches base.Checked.
        /// </summary>
        public new bool Checked
        {
            get
            {
                return GetChecked();
            }
            set
            {
                SetChecked(value);
            }
        }

        #endregion methods
    }
}
