/*
 * Extension methods for Windows Forms controls that set anchor combinations, switch a form's
 * editors between editable and read-only, walk up the parent chain to find enclosing panels and
 * forms, apply theme back colors, and manage tool tips, context menus and detached children. Most
 * of them keep per-control state in an ExtDesk_Control_Extension object stored in the control's
 * Tag, so the Tag must hold that object before any event, tool tip, attach or detach method is
 * used. Event registration routes each framework event through one wrapper delegate on that
 * object, guarded by a per-event active flag, so Register and Deregister calls for one event must
 * alternate. DisableEditOperations and EnableEditOperations belong together as a pair, because
 * text boxes and date pickers keep their earlier read-only setting between the two calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
    /// <summary>
    /// Static holder for the extensions. It has no fields, so all state lives on the controls
    /// themselves or on the extension object reached through Tag.
    /// </summary>
    public static class ExtDesk_Control_ExtensionMethods
    {
        /// <summary>
        /// Anchor all sides
        /// </summary>
        public static void AnchorAllSides(this Control control)
        {
            // Pinning two opposite sides makes the control stretch: if the parent grows 40 px
            // wider and 20 px taller, the control grows by the same 40 and 20 while all four
            // margins stay fixed.
            control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Anchor all but bottom
        /// </summary>
        public static void AnchorAllButBottom(this Control control)
        {
            // Without the bottom anchor the height stays fixed. The control widens with the parent
            // but does not grow downward.
            control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Anchor all but left
        /// </summary>
        public static void AnchorAllButLeft(this Control control)
        {
            // Top, bottom and right are pinned, so a parent that becomes 30 px wider moves the
            // control 30 px right while its height tracks the parent.
            control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        }

        /// <summary>
        /// Anchor all but right
        /// </summary>
        public static void AnchorAllButRight(this Control control)
        {
            // Width stays fixed and height follows the parent. The left and top offsets never
            // change.
            control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        }

        /// <summary>
        /// Anchor all but top
        /// </summary>
        public static void AnchorAllButTop(this Control control)
        {
            // Because the top is not pinned, a parent that grows 20 px taller moves the control
            // down 20 px, keeping its distance to the bottom edge while it stretches horizontally.
            control.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Anchor only bottom left
        /// </summary>
        public static void AnchorBottomLeft(this Control control)
        {
            // The control keeps its size and rides along the bottom edge at the same left offset.
            control.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        }

        /// <summary>
        /// Anchor only bottom right
        /// </summary>
        public static void AnchorBottomRight(this Control control)
        {
            // A parent that grows 50 px wider and 10 px taller moves the control 50 px right and
            // 10 px down, with no change in size.
            control.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        }

        /// <summary>
        /// Anchor only left right
        /// </summary>
        public static void AnchorLeftRight(this Control control)
        {
            // Only the width follows the parent. Vertically no edge is pinned, so the control
            // floats instead of holding a fixed top offset.
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Anchor none
        /// </summary>
        public static void AnchorNone(this Control control)
        {
            // No edge is pinned, so the control keeps its size and floats with the parent instead
            // of holding a fixed offset from any side.
            control.Anchor = AnchorStyles.None;
        }

        /// <summary>
        /// Anchor only right
        /// </summary>
        public static void AnchorRight(this Control control)
        {
            // The control follows the parent's right edge. With no top or bottom anchor, its
            // vertical position floats as well.
            control.Anchor = AnchorStyles.Right;
        }

        /// <summary>
        /// Anchor only top bottom
        /// </summary>
        public static void AnchorTopBottom(this Control control)
        {
            // Height follows the parent while the horizontal position floats.
            control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
        }

        /// <summary>
        /// Anchor only top left
        /// </summary>
        public static void AnchorTopLeft(this Control control)
        {
            // This is the Windows Forms default anchoring: the control keeps its top-left offset
            // whatever the parent's size.
            control.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        }

        /// <summary>
        /// Anchor only top right
        /// </summary>
        public static void AnchorTopRight(this Control control)
        {
            // Keeps a fixed offset from the top and right edges, so widening the parent by 25 px
            // moves the control 25 px right.
            control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        }

        /// <summary>
        /// Create a control info
        /// </summary>
        public static void CreateControlInfo(this Control control, ExtCore.ExtCore_Context context)
        {
            // Control info can be created only once per control; a second call throws instead of
            // replacing the existing instance. GetExtension is used here, so Tag must already hold
            // the extension object.
            if (control.GetExtension().controlinfo != null)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            // The new info is built from the supplied context and stored on the extension object,
            // not on the control.
            control.GetExtension().controlinfo = new ExtDesk_ControlInfo(context);
        }

        /// <summary>
        /// Deregisters a control
        /// </summary>
        public static void Deregister(this Control control)
        {
        }

        /// <summary>
        /// Detach all controls
        /// </summary>
        public static void DetachAllControls(this Control control)
        {
            // Guard for container use. Every later step needs a child collection to copy from and
            // clear.
            if (control.Controls == null)
            {
                throw new ExtCore.ExtCore_Exception("control is not a control that contains other controls");
            }

            var e = control.GetExtension();

            // The detached list is created the first time it is needed and kept on the extension.
            // Detached children therefore stay reachable as references that AttachControl can
            // later add back.
            if (e.UnattachedControls == null)
            {
                e.UnattachedControls = new List<Control>();
            }

            // All children are copied into the list before the collection is cleared, because
            // removing items while enumerating the ControlCollection would break the loop. With
            // children A, B and C, the list gains A, B, C in that order, after any entries already
            // there.
            foreach (Control ctrl in control.Controls)
            {
                e.UnattachedControls.Add(ctrl);
            }

            // Clear removes the children from the parent without disposing them. The references
            // now held in UnattachedControls are what keep them available.
            control.Controls.Clear();
        }

        /// <summary>
        /// Detach control
        /// </summary>
        public static void DetachControl(this Control control, Control controlDetach)
        {
            if (control.Controls == null)
            {
                throw new ExtCore.ExtCore_Exception("control is not a control that contains other controls");
            }

            // IndexOf returns -1 for a control that is not in this parent's collection. That case
            // is reported as an error instead of being ignored.
            var index = control.Controls.IndexOf(controlDetach);

            if (index == -1)
            {
                throw new ExtCore.ExtCore_Exception("control is not part of collection");
            }

            // The child leaves the visual tree first and is recorded afterwards, so after a
            // successful call it is listed as unattached and no longer attached.
            control.Controls.RemoveAt(index);

            var e = control.GetExtension();

            if (e.UnattachedControls == null)
            {
                e.UnattachedControls = new List<Control>();
            }

            // Entries are appended to the end of the list. AttachControl later finds them by
            // reference to take them out again.
            e.UnattachedControls.Add(controlDetach);
        }

        /// <summary>
        /// Disable edit operations
        /// </summary>
        public static void DisableEditOperations(this Control control)
        {
            // Only direct children are enumerated. Recursion into nested containers is done by
            // hand in the last branch. Each branch of the else-if chain handles one control type,
            // and the children of a matched type are not visited.
            foreach (Control ctrl in control.Controls)
            {
                if (ctrl != null)
                {
                    // A button is disabled when it is flagged as launching an update operation.
                    // Otherwise it is disabled only if its caption is exactly one of the four
                    // literal words. The comparison is case-sensitive, so captions such as
                    // "delete" or "Delete..." leave the button enabled.
                    if (ctrl is ExtDesk_Button)
                    {
                        var btn = (ExtDesk_Button)ctrl;

                        if (btn.LaunchesUpdateOperation == true)
                        {
                            btn.Enabled = false;
                        }
                        else
                        {
                            var name = btn.Text;

                            if (name == "Create" || name == "Delete" || name == "New" || name == "Update")
                            {
                                btn.Enabled = false;
                            }
                        }
                    }
                    else if (ctrl is ExtDesk_TextBox)
                    {
                        var textbox = (ExtDesk_TextBox)ctrl;
                        // The current ReadOnly value is saved before read-only is forced, so
                        // EnableEditOperations can restore a text box that was already read-only.
                        // Calls must alternate with Enable: a second Disable in a row would save
                        // true as the earlier setting.
                        textbox.ReadOnlySettingBeforeDisableEdit = textbox.ReadOnly;
                        textbox.ReadOnly = true;
                    }
                    else if (ctrl is ExtDesk_RichTextBox)
                    {
                        var richtextbox = (ExtDesk_RichTextBox)ctrl;
                        // The rich text box applies its own disable logic through DisableEdit, and
                        // EnableEdit reverses it.
                        richtextbox.DisableEdit();
                    }                   
                    else if (ctrl is ExtDesk_CheckBox)
                    {
                        var checkbox = (ExtDesk_CheckBox)ctrl;
                        checkbox.Enabled = false;
                    }
                    else if (ctrl is ExtDesk_ComboBox)
                    {
                        var combobox = (ExtDesk_ComboBox)ctrl;
                        // Combo boxes are made read-only rather than disabled. No earlier state is
                        // saved for them, so EnableEditOperations always sets ReadOnly back to
                        // false.
                        combobox.ReadOnly = true;
                    }
                    else if (ctrl is ExtDesk_ListBox)
                    {
                        var listbox = (ExtDesk_ListBox)ctrl;
                        listbox.Enabled = false;
                    }
                    else if (ctrl is ExtDesk_RadioButton)
                    {
                        var radiobutton = (ExtDesk_RadioButton)ctrl;
                        radiobutton.Enabled = false;
                    }
                    else if (ctrl is ExtDesk_DateTimePicker)
                    {
                        var datetimepicker = (ExtDesk_DateTimePicker)ctrl;
                        // Same save-then-force pattern as the text box branch, reversed in
                        // EnableEditOperations.
                        datetimepicker.ReadOnlySettingBeforeDisableEdit = datetimepicker.ReadOnly;
                        datetimepicker.ReadOnly = true;
                    }
                    else if (ctrl is ExtDesk_ToolStrip)
                    {
                        var menustrip = (ExtDesk_ToolStrip)ctrl;
                        // The tool strip is disabled as a single unit rather than item by item.
                        menustrip.Enabled = false;
                    }
                    else if (ctrl is ExtDesk_PictureBox)
                    {
                        var picturebox = (ExtDesk_PictureBox)ctrl;
                        picturebox.Enabled = false;
                    }
                    else if (ctrl.Controls != null)
                    {
                        // Any other control with a child collection, such as a plain panel or
                        // group box, is searched recursively, so editors nested at any depth are
                        // reached.
                        DisableEditOperations(ctrl);
                    }
                }
            }
        }

        /// <summary>
        /// Enable edit operations
        /// </summary>
        public static void EnableEditOperations(this Control control)
        {
            // Mirrors DisableEditOperations with the same type order and the same recursion into
            // containers that match no branch.
            foreach (Control ctrl in control.Controls)
            {
                if (ctrl != null)
                {
                    if (ctrl is ExtDesk_TextBox)
                    {
                        var textbox = (ExtDesk_TextBox)ctrl;
                        // Restores the value saved by DisableEditOperations instead of forcing
                        // false, so a text box that was read-only before the disable stays
                        // read-only. If Disable was never called, the saved property keeps
                        // whatever value it already had.
                        textbox.ReadOnly = textbox.ReadOnlySettingBeforeDisableEdit;
                    }
                    else if (ctrl is ExtDesk_RichTextBox)
                    {
                        var richtextbox = (ExtDesk_RichTextBox)ctrl;
                        richtextbox.EnableEdit();
                    }
                    else if (ctrl is ExtDesk_CheckBox)
                    {
                        var checkbox = (ExtDesk_CheckBox)ctrl;
                        // Check boxes, list boxes, radio buttons, tool strips and picture boxes
                        // are forced back to enabled, whatever their state before the disable.
                        // Only text boxes and date pickers remember their earlier setting.
                        checkbox.Enabled = true;
                    }
                    else if (ctrl is ExtDesk_ComboBox)
                    {
                        var combobox = (ExtDesk_ComboBox)ctrl;
                        combobox.ReadOnly = false;
                    }
                    else if (ctrl is ExtDesk_ListBox)
                    {
                        var listbox = (ExtDesk_ListBox)ctrl;
                        listbox.Enabled = true;
                    }
                    else if (ctrl is ExtDesk_RadioButton)
                    {
                        var radiobutton = (ExtDesk_RadioButton)ctrl;
                        radiobutton.Enabled = true;
                    }
                    else if (ctrl is ExtDesk_DateTimePicker)
                    {
                        var datetimepicker = (ExtDesk_DateTimePicker)ctrl;
                        // Date picker counterpart of the text box restore. It relies on the value
                        // saved during the matching disable call.
                        datetimepicker.ReadOnly = datetimepicker.ReadOnlySettingBeforeDisableEdit;
                    }
                    else if (ctrl is ExtDesk_ToolStrip)
                    {
                        var menustrip = (ExtDesk_ToolStrip)ctrl;
                        menustrip.Enabled = true;
                    }
                    else if (ctrl is ExtDesk_PictureBox)
                    {
                        var picturebox = (ExtDesk_PictureBox)ctrl;
                        picturebox.Enabled = true;
                    }
                    else if (ctrl.Controls != null)
                    {
                        // Same recursion rule as in DisableEditOperations, so the two methods
                        // cover the same set of nested controls.
                        EnableEditOperations(ctrl);
                    }
                }
            }
        }

        /// <summary>
        /// Find panel
        /// </summary>
        public static ExtDesk_Panel FindPanel(this Control control)
        {
            // The search starts at the parent, so a panel calling this gets its nearest enclosing
            // panel, not itself. A result of null means no ancestor is an ExtDesk_Panel.
            Control ctrl = control.Parent;

            while (ctrl != null)
            {
                if (ctrl is ExtDesk_Panel)
                {
                    // The closest match wins; panels further up the chain are never reached.
                    return ctrl as ExtDesk_Panel;
                }

                ctrl = ctrl.Parent;
            }

            return null;
        }

        /// <summary>
        /// Free control resources
        /// </summary>

        public static void FreeControlResources(this Control controlParent)
        {
        }       

        /// <summary>
        /// Get extension
        /// </summary>
        public static ExtDesk_Control_Extension GetExtension(this Control control)
        {
            // Direct cast of Tag. If Tag holds some other kind of object the cast throws
            // InvalidCastException. If Tag is null the result is null, and the caller fails at its
            // first member access. Every method here that reads the extension depends on this.
            return ((ExtDesk_Control_Extension)control.Tag);
        }

        /// <summary>
        /// Get top level form
        /// </summary>
        public static ExtDesk_Form GetTopLevelForm(this Control control)
        {
            //
            // If currently in a form. Note that a ExtDesk_Panel can be a child of a Form or a child of another container.
            //
            Control ctrl = control.Parent;

            // Climbs the ancestors and stops at the first ExtDesk_Form, which is the nearest one.
            // Returns null for a control that is not inside such a form.
            while (ctrl != null)
            {
                if (ctrl is ExtDesk_Form)
                {
                    return ((ExtDesk_Form)ctrl);
                }

                ctrl = ctrl.Parent;
            }

            return null;
        }

        /// <summary>
        /// Get top level panel
        /// </summary>
        public static ExtDesk_Panel_Form GetTopLevelPanel(this Control control)
        {
            // Starts from the parent, so the control itself is never returned even if it is a
            // panel form.
            Control ctrl = control.Parent;

            while (ctrl != null)
            {
                if (ctrl is ExtDesk_Panel_Form)
                {
                    var panel = (ExtDesk_Panel_Form)ctrl;

                    // Panel forms whose formContainer is null are skipped and the climb continues.
                    // The result is the nearest panel form that has a container set. Example: a
                    // control inside panel form P1 (container null), which sits inside P2
                    // (container set), gets P2.
                    if (panel.formContainer != null)
                    {
                        return panel;
                    }
                }

                ctrl = ctrl.Parent;
            }

            return null;
        }

        /// <summary>
        /// Attach control
        /// </summary>
        public static void AttachControl(this Control control, Control controlAttach)
        {
            // Same container guard as the detach methods.
            if (control.Controls == null)
            {
                throw new ExtCore.ExtCore_Exception("control is not a control that contains other controls");
            }

            var e = control.GetExtension();

            // The control is taken off the detached list if it is there, but adding goes ahead
            // either way, so this also works for a control that was never detached.
            if (e.UnattachedControls != null)
            {
                var index = e.UnattachedControls.IndexOf(controlAttach);

                if (index != -1)
                {
                    e.UnattachedControls.RemoveAt(index);
                }
            }

            // Controls.Add appends to the end of the collection, so a re-attached control does not
            // get back its former index or z-order position.
            control.Controls.Add(controlAttach);
        }

        /// <summary>
        /// Deregister wait click
        /// </summary>
        public static void DeregisterAsyncClick(this Control control, AsyncEventHandler eventhandler)
        {
            // All paired Register/Deregister methods below follow this pattern. The flag records
            // whether the wrapper is subscribed to the framework event; Deregister throws when it
            // is not, and clears the flag after unhooking.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Click == false)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            // The handler is removed from the extension and the wrapper is unhooked from Click, so
            // later clicks reach no async handler.
            e.AsyncEventHandler_Click -= eventhandler;
            control.Click -= e.Wrap_AsyncClick;
            e.HandlerActive_Click = false;
        }

        /// <summary>
        /// Register wait click
        /// </summary>
        public static void RegisterAsyncClick(this Control control, AsyncEventHandler eventhandler)
        {
            // One click flag is shared by the sync and async variants. A control can carry a sync
            // or an async click handler but not both, and a second registration of either kind
            // throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Click == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            // The wrapper is attached to Click once. On each click it is the wrapper that invokes
            // the handlers stored on the extension.
            control.Click += e.Wrap_AsyncClick;
            e.AsyncEventHandler_Click += eventhandler;
            e.HandlerActive_Click = true;
        }

        /// <summary>
        /// Deregister click
        /// </summary>
        public static void DeregisterClick(this Control control, EventHandler eventhandler)
        {
            // Pairs with RegisterClick taking an EventHandler, since it unhooks the sync wrapper
            // Wrap_Click.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Click == false)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_Click.Deregister(eventhandler);
            control.Click -= e.Wrap_Click;
            e.HandlerActive_Click = false;
        }

        /// <summary>
        /// Register click
        /// </summary>
        public static void RegisterClick(this Control control, EventHandler eventhandler)
        {
            // Throws if any click handler, sync or async, is already active on this control.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Click == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            control.Click += e.Wrap_Click;
            e.EventHandler_Click += eventhandler;
            e.HandlerActive_Click = true;
        }

        /// <summary>
        /// Register click
        /// </summary>
        public static void RegisterClick(this Control control, AsyncEventHandler asynceventhandler)
        {
            // Behaves the same as RegisterAsyncClick. Overload resolution picks it when the
            // argument is an AsyncEventHandler.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Click == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            control.Click += e.Wrap_AsyncClick;
            e.AsyncEventHandler_Click += asynceventhandler;
            e.HandlerActive_Click = true;
        }

        /// <summary>
        /// Register disposed
        /// </summary>
        public static void RegisterDisposed(this Control control, EventHandler eventhandler)
        {
            // Only one disposed handler per control; the flag rejects a second registration. The
            // wrapper forwards the control's Disposed event to the stored handler.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Disposed == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_Disposed += eventhandler;
            control.Disposed += e.Wrap_Disposed;
            e.HandlerActive_Disposed = true;
        }

        /// <summary>
        /// Register double click
        /// </summary>
        public static void RegisterDoubleClick(this Control control, EventHandler eventhandler)
        {
            // Single-registration rule as elsewhere; double clicks reach the handler only through
            // the wrapper.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_DoubleClick == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_DoubleClick += eventhandler;
            control.DoubleClick += e.Wrap_DoubleClick;
            e.HandlerActive_DoubleClick = true;
        }

        /// <summary>
        /// Deregister drag drop
        /// </summary>
        public static void DeregisterDragDrop(this Control control, DragEventHandler drageventhandler)
        {
            // Undoes RegisterDragDrop; throws if no drag-drop handler is active.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_DragDrop == false)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_DragDrop.Deregister(drageventhandler);
            control.DragDrop -= e.Wrap_DragDrop;
            e.HandlerActive_DragDrop = false;
        }

        /// <summary>
        /// Register drag drop
        /// </summary>
        public static void RegisterDragDrop(this Control control, DragEventHandler drageventhandler)
        {
            // The framework raises DragDrop only when the control's AllowDrop is true, and this
            // method does not set that property.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_DragDrop == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_DragDrop += drageventhandler;
            control.DragDrop += e.Wrap_DragDrop;
            e.HandlerActive_DragDrop = true;
        }

        /// <summary>
        /// Deregister drag enter
        /// </summary>
        public static void DeregisterDragEnter(this Control control, DragEventHandler drageventhandler)
        {
            // Undoes RegisterDragEnter; throws if no drag-enter handler is active.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_DragEnter == false)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_DragEnter.Deregister(drageventhandler);
            control.DragEnter -= e.Wrap_DragEnter;
            e.HandlerActive_DragEnter = false;
        }

        /// <summary>
        /// Register drag enter
        /// </summary>
        public static void RegisterDragEnter(this Control control, DragEventHandler drageventhandler)
        {
            // DragEnter is also raised only for controls with AllowDrop set. A handler usually
            // sets the allowed effect here for later drag events.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_DragEnter == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_DragEnter += drageventhandler;
            control.DragEnter += e.Wrap_DragEnter;
            e.HandlerActive_DragEnter = true;
        }

        /// <summary>
        /// Deregister drag over
        /// </summary>
        public static void DeregisterDragOver(this Control control, DragEventHandler drageventhandler)
        {
            // Undoes RegisterDragOver; throws if no drag-over handler is active.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_DragOver == false)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_DragOver.Deregister(drageventhandler);
            control.DragOver -= e.Wrap_DragOver;
            e.HandlerActive_DragOver = false;
        }

        /// <summary>
        /// Register drag over
        /// </summary>
        public static void RegisterDragOver(this Control control, DragEventHandler drageventhandler)
        {
            // DragOver fires again and again while the pointer moves over the control, so the
            // wrapper runs on each move.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_DragOver == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_DragOver += drageventhandler;
            control.DragOver += e.Wrap_DragOver;
            e.HandlerActive_DragOver = true;
        }

        /// <summary>
        /// Register Enter
        /// </summary>
        public static void RegisterEnter(this Control control, EventHandler eventhandler)
        {
            // Enter fires when the control becomes the active control. One handler per control.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Enter == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_Enter += eventhandler;
            control.Enter += e.Wrap_Enter;
            e.HandlerActive_Enter = true;
        }

        /// <summary>
        /// Register Font changed
        /// </summary>
        public static void RegisterFontChanged(this Control control, EventHandler eventhandler)
        {
            // One font-changed handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_FontChanged == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_FontChanged += eventhandler;
            control.FontChanged += e.Wrap_FontChanged;
            e.HandlerActive_FontChanged = true;
        }

        /// <summary>
        /// Register GotFocus
        /// </summary>
        public static void RegisterGotFocus(this Control control, EventHandler eventhandler)
        {
            // One got-focus handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_GotFocus == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_GotFocus += eventhandler;
            control.GotFocus += e.Wrap_GotFocus;
            e.HandlerActive_GotFocus = true;
        }

        /// <summary>
        /// Register Key down
        /// </summary>
        public static void RegisterKeyDown(this Control control, KeyEventHandler keyeventhandler)
        {
            // One key-down handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_KeyDown == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_KeyDown += keyeventhandler;
            control.KeyDown += e.Wrap_KeyDown;
            e.HandlerActive_KeyDown = true;
        }

        /// <summary>
        /// Register Key press
        /// </summary>
        public static void RegisterKeyPress(this Control control, KeyPressEventHandler keypresseventhandler)
        {
            // One key-press handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_KeyPress == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_KeyPress += keypresseventhandler;
            control.KeyPress += e.Wrap_KeyPress;
            e.HandlerActive_KeyPress = true;
        }

        /// <summary>
        /// Register Key up
        /// </summary>
        public static void RegisterKeyUp(this Control control, KeyEventHandler keyeventhandler)
        {
            // One key-up handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_KeyUp == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_KeyUp += keyeventhandler;
            control.KeyUp += e.Wrap_KeyUp;
            e.HandlerActive_KeyUp = true;
        }

        /// <summary>
        /// Register Leave
        /// </summary>
        public static void RegisterLeave(this Control control, EventHandler eventhandler)
        {
            // The sync and async Leave registrations share one flag, so only one Leave handler of
            // either kind can be active.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Leave == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_Leave += eventhandler;
            control.Leave += e.Wrap_Leave;
            e.HandlerActive_Leave = true;
        }

        /// <summary>
        /// Register Leave
        /// </summary>
        public static void RegisterLeave(this Control control, AsyncEventHandler asynceventhandler)
        {
            // The async handler is wired through its own wrapper, Wrap_LeaveAsync, but is counted
            // against the same Leave flag.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Leave == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.AsyncEventHandler_Leave += asynceventhandler;
            control.Leave += e.Wrap_LeaveAsync;
            e.HandlerActive_Leave = true;
        }

        /// <summary>
        /// Register Lost Focus
        /// </summary>
        public static void RegisterLostFocus(this Control control, EventHandler eventhandler)
        {
            // One lost-focus handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_LostFocus == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_LostFocus += eventhandler;
            control.LostFocus += e.Wrap_LostFocus;
            e.HandlerActive_LostFocus = true;
        }

        /// <summary>
        /// Register Mouse Click
        /// </summary>
        public static void RegisterMouseClick(this Control control, MouseEventHandler mouseeventhandler)
        {
            // One mouse-click handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_MouseClick == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_MouseClick += mouseeventhandler;
            control.MouseClick += e.Wrap_MouseClick;
            e.HandlerActive_MouseClick = true;
        }

        /// <summary>
        /// Register Mouse Double Click
        /// </summary>
        public static void RegisterMouseDoubleClick(this Control control, MouseEventHandler mouseeventhandler)
        {
            // One mouse-double-click handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_MouseDoubleClick == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_MouseDoubleClick += mouseeventhandler;
            control.MouseDoubleClick += e.Wrap_MouseDoubleClick;
            e.HandlerActive_MouseDoubleClick = true;
        }

        /// <summary>
        /// Deregister Mouse Down
        /// </summary>
        public static void DeregisterMouseDown(this Control control, MouseEventHandler mouseeventhandler)
        {
            // Undoes RegisterMouseDown; throws if no mouse-down handler is active.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_MouseDown == false)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_MouseDown.Deregister(mouseeventhandler);
            control.MouseDown -= e.Wrap_MouseDown;
            e.HandlerActive_MouseDown = false;
        }

        /// <summary>
        /// Register Mouse Down
        /// </summary>
        public static void RegisterMouseDown(this Control control, MouseEventHandler mouseeventhandler)
        {
            // One mouse-down handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_MouseDown == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_MouseDown += mouseeventhandler;
            control.MouseDown += e.Wrap_MouseDown;
            e.HandlerActive_MouseDown = true;
        }

        /// <summary>
        /// Register Mouse Enter
        /// </summary>
        public static void RegisterMouseEnter(this Control control, EventHandler eventhandler)
        {
            // Unlike most events here, MouseEnter accumulates: the handler is added on every call,
            // and the wrapper is hooked only on the first. Registering h1 and then h2 gives one
            // subscription that invokes both, and no call ever throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            e.EventHandler_MouseEnter += eventhandler;

            if (e.HandlerActive_MouseEnter == false)
            {
                control.MouseEnter += e.Wrap_MouseEnter;
                e.HandlerActive_MouseEnter = true;
            }
        }

        /// <summary>
        /// Register Mouse Hover
        /// </summary>
        public static void RegisterMouseHover(this Control control, EventHandler eventhandler)
        {
            // One mouse-hover handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_MouseHover == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_MouseHover += eventhandler;
            control.MouseHover += e.Wrap_MouseHover;
            e.HandlerActive_MouseHover = true;
        }

        /// <summary>
        /// Register Mouse Leave
        /// </summary>
        public static void RegisterMouseLeave(this Control control, EventHandler eventhandler)
        {
            // Accumulates like MouseEnter: each call adds a handler, and the wrapper subscribes
            // only once.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            e.EventHandler_MouseLeave += eventhandler;

            if (e.HandlerActive_MouseLeave == false)
            {
                control.MouseLeave += e.Wrap_MouseLeave;
                e.HandlerActive_MouseLeave = true;
            }
        }

        /// <summary>
        /// Deregister Mouse Move
        /// </summary>
        public static void DeregisterMouseMove(this Control control, MouseEventHandler mouseeventhandler)
        {
            // Undoes RegisterMouseMove; throws if no mouse-move handler is active.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_MouseMove == false)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_MouseMove.Deregister(mouseeventhandler);
            control.MouseMove -= e.Wrap_MouseMove;
            e.HandlerActive_MouseMove = false;
        }

        /// <summary>
        /// Register Mouse Move
        /// </summary>
        public static void RegisterMouseMove(this Control control, MouseEventHandler mouseeventhandler)
        {
            // MouseMove fires often, so the wrapper runs for every pointer movement over the
            // control.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_MouseMove == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_MouseMove += mouseeventhandler;
            control.MouseMove += e.Wrap_MouseMove;
            e.HandlerActive_MouseMove = true;
        }

        /// <summary>
        /// Deregister Mouse Up
        /// </summary>
        public static void DeregisterMouseUp(this Control control, MouseEventHandler mouseeventhandler)
        {
            // Undoes RegisterMouseUp; throws if no mouse-up handler is active.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_MouseUp == false)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_MouseUp.Deregister(mouseeventhandler);
            control.MouseUp -= e.Wrap_MouseUp;
            e.HandlerActive_MouseUp = false;
        }

        /// <summary>
        /// Register Mouse Up
        /// </summary>
        public static void RegisterMouseUp(this Control control, MouseEventHandler mouseeventhandler)
        {
            // One mouse-up handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_MouseUp == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_MouseUp += mouseeventhandler;
            control.MouseUp += e.Wrap_MouseUp;
            e.HandlerActive_MouseUp = true;
        }

        /// <summary>
        /// Register Paint
        /// </summary>
        public static void RegisterPaint(this Control control, PaintEventHandler painteventhandler)
        {
            // One paint handler per control; the wrapper forwards each Paint event.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Paint == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_Paint += painteventhandler;
            control.Paint += e.Wrap_Paint;
            e.HandlerActive_Paint = true;
        }

        /// <summary>
        /// Register Resize
        /// </summary>
        public static void RegisterResize(this Control control, EventHandler eventhandler)
        {
            // One resize handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Resize == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_Resize += eventhandler;
            control.Resize += e.Wrap_Resize;
            e.HandlerActive_Resize = true;
        }

        /// <summary>
        /// Deregister Size Changed
        /// </summary>
        public static void DeregisterSizeChanged(this Control control, EventHandler eventhandler)
        {
            // Undoes RegisterSizeChanged; throws if no size-changed handler is active.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_SizeChanged == false)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_SizeChanged.Deregister(eventhandler);
            control.SizeChanged -= e.Wrap_SizeChanged;
            e.HandlerActive_SizeChanged = false;
        }

        /// <summary>
        /// Register Size Changed
        /// </summary>
        public static void RegisterSizeChanged(this Control control, EventHandler eventhandler)
        {
            // One size-changed handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_SizeChanged == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_SizeChanged += eventhandler;
            control.SizeChanged += e.Wrap_SizeChanged;
            e.HandlerActive_SizeChanged = true;
        }

        /// <summary>
        /// Register System Colors Changed
        /// </summary>
        public static void RegisterSystemColorsChanged(this Control control, EventHandler eventhandler)
        {
            // One system-colors-changed handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_SystemColorsChanged == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_SystemColorsChanged += eventhandler;
            control.SystemColorsChanged += e.Wrap_SystemColorsChanged;
            e.HandlerActive_SystemColorsChanged = true;
        }

        /// <summary>
        /// Register Text changed
        /// </summary>
        public static void RegisterTextChanged(this Control control)
        {
        }

        /// <summary>
        /// Deregister Text changed
        /// </summary>
        public static void DeregisterTextChanged(this Control control, EventHandler eventhandler)
        {
            // There is no flag check here. Removing a delegate that is not subscribed is a no-op
            // for C# events. Unhooking the wrapper silences every remaining text-changed handler,
            // not just the one removed, until a later RegisterTextChanged hooks it again because
            // the flag is now false.
            var e = ((ExtDesk_Control_Extension)control.Tag);
           
            e.EventHandler_TextChanged.Deregister(eventhandler);
            control.TextChanged -= e.Wrap_TextChanged;
            e.HandlerActive_TextChanged = false;
        }

        /// <summary>
        /// Register Text changed
        /// </summary>
        public static void RegisterTextChanged(this Control control, EventHandler eventhandler)
        {
            // Accumulates like MouseEnter: every call adds a handler, and the wrapper is
            // subscribed only while the flag is false.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            e.EventHandler_TextChanged += eventhandler;

            if (e.HandlerActive_TextChanged == false)
            {
                control.TextChanged += e.Wrap_TextChanged;
                e.HandlerActive_TextChanged = true;
            }
        }

        /// <summary>
        /// Register Validating
        /// </summary>
        public static void RegisterValidating(this Control control, CancelEventHandler canceleventhandler)
        {
            // A validating handler can set Cancel on the event arguments to keep focus on the
            // control. One handler per control.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_Validating == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_Validating += canceleventhandler;
            control.Validating += e.Wrap_Validating;
            e.HandlerActive_Validating = true;
        }

        /// <summary>
        /// Register Visible changed
        /// </summary>
        public static void RegisterVisibleChanged(this Control control, EventHandler eventhandler)
        {
            // One visible-changed handler per control; a second registration throws.
            var e = ((ExtDesk_Control_Extension)control.Tag);

            if (e.HandlerActive_VisibleChanged == true)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            e.EventHandler_VisibleChanged += eventhandler;
            control.VisibleChanged += e.Wrap_VisibleChanged;
            e.HandlerActive_VisibleChanged = true;
        }

        /// <summary>
        /// Remove tool tip
        /// </summary>
        public static void RemoveToolTip(this Control control)
        {
            // When no tool tip exists the method does nothing, so calling it again is harmless.
            var e = control.GetExtension();
            
            if (e.ToolTip != null)
            {
                // The text for this control is cleared before the tool tip is disposed. Setting
                // the field to null afterwards marks that no tool tip is attached.
                e.ToolTip.SetToolTip(control, null);
                e.ToolTip.Dispose();
                e.ToolTip = null;
            }
        }        

        /// <summary>
        /// Set context menu strip
        /// </summary>
        public static void SetContextMenuStrip(this Control control, ExtDesk_ContextMenuStrip contextmenustrip)
        {
            // Replacing an existing menu disposes the old one, so the caller gives up ownership of
            // a strip once it has been assigned here.
            if (control.ContextMenuStrip != null)
            {
                // Passing the strip that is already assigned throws; otherwise it would be
                // disposed and then assigned again.
                if (contextmenustrip == control.ContextMenuStrip)
                {
                    throw new ExtCore.ExtCore_Exception();
                }

                control.ContextMenuStrip.Dispose();
                control.ContextMenuStrip = null;
            }

            // A null argument disposes any existing menu and leaves the control with none.
            control.ContextMenuStrip = contextmenustrip;
        }

        /// <summary>
        /// Set theme
        /// </summary>
        public static void SetTheme(this Control control, ExtCore.ExtCore_Context context)
        {
            // When visual styles are not rendered, colors are left as designed and nothing else
            // runs.
            if (!context.@global.Application.RenderWithVisualStyles)
            {
                return;
            }

            // Forms are never recolored. For other controls the first matching type branch wins,
            // so if one of these types derives from another, the earlier check takes it.
            if (control is ExtDesk_Form == false)
            {
                if (control is ExtDesk_CheckBox)
                {
                    // A check box inside a tool strip panel or a tool strip only writes the source
                    // location to the console; its back color is not changed.
                    if (control.Parent is ExtDesk_ToolStripPanel)
                    {
                        Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc());
                    }
                    else if (control.Parent is ExtDesk_ToolStrip)
                    {
                        Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc());
                    }
                    else
                    {
                        // Anywhere else a check box becomes transparent and shows its parent's
                        // background.
                        control.BackColor = Color.Transparent;
                    }
                }
                else if (control is ExtDesk_RadioButton)
                {
                    // Radio buttons get the resolved ancestor color rather than Transparent.
                    control.BackColor = control.SetTheme_FindParentColor();
                }
                else if (control is ExtDesk_Button)
                {
                    // Buttons always get a plain white background.
                    control.BackColor = Color.White;
                }                
                else if (control is ExtDesk_TabPage)
                { 
                }
                else if (control is ExtDesk_ToolStripPanel)
                {
                    control.BackColor = Color.Transparent;
                }
                else if (control is ExtDesk_GroupBox)
                {
                    // A group box on a tab page becomes transparent so the page background shows
                    // through. Elsewhere it takes the first non-transparent ancestor color.
                    if (control.Parent is ExtDesk_TabPage)
                    {
                        _ = (ExtDesk_GroupBox)control;
                        control.BackColor = Color.Transparent;
                    }
                    else
                    {
                        control.BackColor = control.SetTheme_FindParentColor();
                    }
                }
                else if (control is ExtDesk_Label)
                {
                    control.BackColor = Color.Transparent;
                }
                else if (control is ExtDesk_Splitter)
                {
                    var splitter = (ExtDesk_Splitter)control;

                    // Only non-XP-themed splitters are recolored, and a Transparent result is
                    // ignored so the splitter keeps its current color.
                    if (splitter.IsXPThemed == false)
                    {
                        var color = control.SetTheme_FindParentColor();

                        if (color != Color.Transparent)
                        {
                            splitter.BackColor = color;
                        }
                    }
                }
                else if (control is ExtDesk_Panel)
                {
                    control.BackColor = Color.Transparent;
                }
                else if (control is ExtDesk_TrackBar)
                {
                    // Same rule as the splitter: the track bar is recolored only when a solid
                    // ancestor color was found.
                    var color = control.SetTheme_FindParentColor();

                    if (color != Color.Transparent)
                    {
                        control.BackColor = color;
                    }                  
                }
            }
        }

        /// <summary>
        /// Set Theme Find Parent Color
        /// </summary>
        public static Color SetTheme_FindParentColor(this Control control)
        {
            // Climbs the parent chain to the first non-transparent back color. Example: a label in
            // a transparent panel inside a group box colored Control returns Control, because the
            // panel's transparency sends the search one level higher.
            if (control.Parent != null)
            {
                // The check applies to whichever control the recursion is on, so a check box
                // placed directly on a tab page resolves to white without reading the page's
                // color.
                if (control is ExtDesk_CheckBox && control.Parent is ExtDesk_TabPage)
                {
                    return Color.White;
                }
                else if (control.Parent.BackColor == Color.Transparent)
                {
                    return control.Parent.SetTheme_FindParentColor();
                }
                else
                {
                    return control.Parent.BackColor;
                }
            }
            else
            {
                // A control with no parent returns its own back color, which may itself be
                // Transparent. The splitter and track bar branches of SetTheme test for that.
                return control.BackColor;
            }
        }

        /// <summary>
        /// Set tool tip
        /// </summary>
        public static ExtDesk_ToolTip SetToolTip(this Control control, string strMessage)
        {
            // Delegates to the extension object, so Tag must hold it. The extension owns the
            // created tool tip.
            return control.GetExtension().SetToolTip(strMessage);
        }

        /// <summary>
        /// Set tool tip
        /// </summary>
        public static ExtDesk_ToolTip SetToolTip(this Control control, string strMessage, ToolTipIcon tooltipicon)
        {
            // Same delegation, with an icon added to the tool tip.
            return control.GetExtension().SetToolTip(strMessage, tooltipicon);
        }

        /// <summary>
        /// Set tool tip
        /// </summary>
        public static ExtDesk_ToolTip SetToolTip(this Control control, string strTitle, string strMessage, ToolTipIcon tooltipicon)
        {
            // Same delegation, with a title and an icon.
            return control.GetExtension().SetToolTip(strTitle, strMessage, tooltipicon);
        }

        /// <summary>
        /// Show tool tip
        /// </summary>
        public static ExtDesk_ToolTip ShowToolTip(this Control control, string strMessage)
        {
            // The tool tip is registered first so it also appears on hover, and is then shown
            // immediately at its default position.
            var tooltip = control.SetToolTip(strMessage);
            tooltip.Show(strMessage, control);
            return tooltip;
        }

        /// <summary>
        /// Show tool tip
        /// </summary>
        public static ExtDesk_ToolTip ShowToolTip(this Control control, string strMessage, Point point)
        {
            var tooltip = control.SetToolTip(strMessage);
            // The point is relative to the control, so (0, 0) places the tip at the control's
            // top-left corner.
            tooltip.Show(strMessage, control, point);
            return tooltip;
        }
    }
}
