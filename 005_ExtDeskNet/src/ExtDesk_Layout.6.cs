using System;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;

namespace ExtDeskNet {
	/// <summary>
	/// Helper class providing layout and display services for the Ext.NET framework
	/// </summary>
	/// <remarks>
	/// In this section, we create and manage the platform on which the Ext.NET talks to the 
	/// Windows environment.  This class is a helper class for the ExtDesk_System class that 
	/// concentrates on the details of providing the support for the system to build its forms, 
	/// panels, and controls in the user interface, and the support for transfer between the 
	/// user interface and the object data model
	/// </remarks>
	public partial class ExtDesk_Layout {

        //.........................................................................
        //
        private void OnClickMailTo(
            object sender,
            LinkLabelLinkClickedEventArgs evLinkArgs
            ) {
            //
            // This is the activation method that is invoked when a "mailto" link is clicked
            // inside either a form or a panel.
            //
            // It is here because it is common between forms and panels
            //
            // It is invoked when a mailto link is clicked on a form.
            // The link text is obtained from the saved text, and an attempt
            // is made to invoke the default program for sending mail.

            try {


                ExtDesk_LinkLabel linkLabel = (ExtDesk_LinkLabel)sender;
                ExtDesk_TextBox textbox = linkLabel.ctlTextBox;
                // An empty address means there is nothing to send to, so the link is not marked as
                // visited and no program is started.
                if (textbox.Text == "") {
                    // if there is no data, we stop processing right here
                    return;
                }
                LinkLabel.Link evLink = evLinkArgs.Link;

                // The link is marked visited before the mail program is tried, so it stays marked
                // even if starting the program fails.
                linkLabel.LinkVisited = true;

                string LinkText = @"mailto:" + textbox.Text;
                // This inner try makes a failure to start the mail program show a plain message
                // instead of going through the general exception handler.
                try {
                    System.Diagnostics.Process.Start(LinkText);
                }
                catch (Exception e) {
                    ExtDesk_Util.DisplayError(
                        @"Unfortunately, we experienced an error while starting your e-mail program.  You'll need to invoke the program directly in order to send the message."
                        );
                }
            }
            catch (Exception e) {
                // During a shutdown that cannot reconnect, the exception is rethrown instead of
                // handled, so it reaches the caller.
                if (context.global.ShutdownRequested_UnableToReconnect) { throw; }

                ExtCore_Util.ProcessException_Core(context, e);
            }
        }

        //.........................................................................
        //
        protected void self(object sender, EventArgs evArgs) {
            //
            //
            //
        }

        //.........................................................................
        //
        public void OnClickUrl(
            object sender,
            LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs
            ) {
            //
            // This is the activation method that is invoked when a URL link is clicked
            // inside either a form or a panel.
            //
            // It is here because it is common between forms and panels
            //
            // It is invoked when an URL link is clicked on a form.
            // The URL text is obtained from the URL property for the link,
            // and an attempt is made to invoke the appropriate 
            // internet browser on the target page


            try {


                ExtDesk_LinkLabel linklabel = (ExtDesk_LinkLabel)sender;
                string linkurl = linklabel.Url;
                // An empty Url means there is nothing to open, and the link is not marked as
                // visited.
                if (linkurl == "") {
                    return;
                }
                // "<use label>" is a marker value: the label's own text is used as the address to
                // open.
                if (linkurl == "<use label>") {
                    linkurl = linklabel.Text;  // use the text of the label to locate a page to load
                }

                // The link is marked visited before the start attempt, so it stays marked even if
                // starting the browser fails.
                linklabel.LinkVisited = true;

                // Process.Start hands the address to the shell. A failure here falls to the
                // general handler below, not to a user message.
                System.Diagnostics.Process.Start(linkurl);
            }
            catch (Exception e) {
                // During a shutdown that cannot reconnect, the exception is rethrown instead of
                // handled.
                if (context.global.ShutdownRequested_UnableToReconnect) { throw; }

                ExtCore_Util.ProcessException_Core(context, e);
            }
        }

        //.........................................................................
        //
        public void OnDateTimeChanged(
            object sender,
            EventArgs evArgs
            ) {
            //
            // This method can be invoked by either a form object or a panel object
            // because the code is identical between the two code bodies.
            //
            // It concerns the setting of the update flag when we have a new entry in the page
            // or panel.

            try {
                // The guards below drop change events fired while this layout, or its form or
                // panel, is still being built. Without them, filling the controls would mark the
                // form as edited.
                if (Initializing) {
                    return;
                }
                if (DesignAsPanel) {
                    if (panelLayout == null) {
                        // if the form is missing, we stop right here
                        return;
                    }
                    if (panelLayout.Initializing) {
                        // if the form is not ready yet, we stop right here
                        return;
                    }
                } else {
                    if (form == null) {
                        // if the form is missing, we stop right here
                        return;
                    }
                    if (form.Initializing) {
                        // if the form is not ready yet, we stop right here
                        return;
                    }
                }

                // Only date/time pickers are expected. Any other sender throws, and the catch
                // below passes that exception to ProcessException.
                if (sender is ExtDesk_DateTimePicker) {
                    if (DesignAsPanel) {
                        // the control updated flag tells us whether there might be something to do
                        panelLayout.ControlsUpdated = true;

                        //  Is the control bound to a data source?
                        ExtDesk_DateTimePicker dtpicker = (ExtDesk_DateTimePicker)sender;
                        // Only a bound picker, one with a dobj, marks bound changes and notifies
                        // its owner. An unbound one only sets ControlsUpdated.
                        if (dtpicker.dobj != null) {
                            // when the control is bound, we have more to do
                            panelLayout.BoundControlsUpdated = true;

                            // we tell the form that one of the controls has been changed
                            panelLayout.BoundControlTextChanged();

                            // mark this particular control as modified
                            dtpicker.Modified = true;
                        }
                    } else {
                        // the control updated flag tells us whether there might be something to do
                        form.ControlsUpdated = true;

                        //  Is the control bound to a data source?
                        ExtDesk_DateTimePicker dtpicker = (ExtDesk_DateTimePicker)sender;
                        if (dtpicker.dobj != null) {
                            // when the control is bound, we have more to do
                            form.BoundControlsUpdated = true;

                            // we tell the form that one of the controls has been changed
                            form.BoundControlTextChanged();

                            // mark this particular control as modified
                            dtpicker.Modified = true;
                        }
                    }
                } else {
                    // Reached only when the handler is wired to a control other than a date/time
                    // picker.
                    throw new ExtCore_Exception("Unexpected control type", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", "OnDateTimeChanged", 6176);
                }
            }
            catch (Exception e) {
                if (context.global.ShutdownRequested_UnableToReconnect) { throw; }

                ExtCore_Util.ProcessException(context, e);
            }
        }

        //.........................................................................
        //
        public void OnImageChanged(
            object sender,
            EventArgs evArgs
            ) {
            //
            // This method can be invoked by either a form object or a panel object
            // because the code is identical between the two code bodies.
            //
            // It concerns the setting of the update flag when we have a new entry in the page.
            //
            // nothing else gets updated
            //

            try {
                if (Initializing) {
                    return;
                }
                if (DesignAsPanel) {
                    if (panelLayout == null) {
                        // if the form is missing, we stop right here
                        return;
                    }
                    if (panelLayout.Initializing) {
                        // if the form is not ready yet, we stop right here
                        return;
                    }
                } else {
                    if (form == null) {
                        // if the form is missing, we stop right here
                        return;
                    }
                    if (form.Initializing) {
                        // if the form is not ready yet, we stop right here
                        return;
                    }
                }

                // The cast throws for any sender that is not an ExtDesk_PictureBox, and the catch
                // below handles that exception.
                ExtDesk_PictureBox picbox = (ExtDesk_PictureBox)sender;

                //
                // Note that we need to process the update process only if there
                // is an image in the picture box.
                // When there is no image, we aren't doing anything here.
                // This check prevents the system from coming up as already modified.
                // when there is no real change at the operator's level
                //
                if (DesignAsPanel) {
                    // Both an image and the picture box's own Modified flag are needed. An empty
                    // box, or an image loaded without an edit, leaves the form unmarked.
                    if ((picbox.Dimg != null) && picbox.Modified) {
                        // the control updated flag tells us whether there might be something to do
                        panelLayout.ControlsUpdated = true;

                        // when there is an image, there is more to do
                        panelLayout.BoundControlsUpdated = true;

                        // we tell the form that one of the controls has been changed
                        // This is used in bound pictures to get the new image values to the data model
                        panelLayout.BoundControlTextChanged();
                    }
                } else {
                    // This uses the same condition as the panel branch, so the form and panel
                    // paths mark changes alike.
                    if ((picbox.Dimg != null) && picbox.Modified) {
                        System.Console.WriteLine(ExtCore_Debug.GetSourceLoc("OnImageChanged", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", 6226));
                        form.ControlsUpdated = true;
                        form.BoundControlsUpdated = true;
                        form.BoundControlTextChanged();
                    }
                }
            }
            catch (Exception e) {
                if (context.global.ShutdownRequested_UnableToReconnect) { throw; }

                ExtCore_Util.ProcessException(context, e);
            }
        }

        //.........................................................................
        //
        public void OnSelectedIndexChanged(
            object sender,
            EventArgs evArgs
            ) {
            //
            // This method can be invoked by either a form object or a panel object
            // because the code is identical between the two codebodies.
            // It concerns the setting of the update flag when we have a new entry in the page
            //

            if (Initializing) {
                // This handler has no try/catch, so a null owner that the guards miss, or the
                // unexpected-type throw below, reaches whoever raised the event.
                return;
            }
            if (DesignAsPanel) {
                if (panelLayout == null) {
                    // if the form is missing, we stop right here
                    return;
                }
                if (panelLayout.Initializing) {
                    // if the form is not ready yet, we stop right here
                    return;
                }
            } else {
                if (form == null) {
                    // if the form is missing, we stop right here
                    return;
                }
                if (form.Initializing) {
                    // if the form is not ready yet, we stop right here
                    return;
                }
            }

            // Only combo boxes are expected here.
            if (sender is ExtDesk_ComboBox) {
                ExtDesk_ComboBox comboBox = (ExtDesk_ComboBox)sender;

                if (DesignAsPanel) {
                    // the control updated flag tells us whether there might be something to do
                    panelLayout.ControlsUpdated = true;

                    //  Is the control bound to a data source?
                    if (comboBox.dobj != null) {
                        // when the control is bound, we have more to do
                        panelLayout.BoundControlsUpdated = true;

                        // we tell the form that one of the controls has been changed
                        panelLayout.BoundControlTextChanged();
                    }
                } else {
                    // the control updated flag tells us whether there might be something to do
                    form.ControlsUpdated = true;

                    //  Is the control bound to a data source?
                    if (comboBox.dobj != null) {
                        // when the control is bound, we have more to do
                        form.BoundControlsUpdated = true;

                        // we tell the form that one of the controls has been changed
                        form.BoundControlTextChanged();
                    }
                }
            } else {
                // This exception is not caught inside this method.
                throw new ExtCore_Exception("Unexpected control type", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", "OnSelectedIndexChanged", 6286);
            }
        }

        //.........................................................................
        //
        public virtual void OnTextChanged(
            object sender,
            EventArgs evArgs
            ) {
            //
            // This method can be invoked by either a form object or a panel object
            // because the code is identical between the two code bodies.
            // It concerns the setting of the update flag when we have a new entry in the page.
            //

            try {
                if (Initializing) {
                    return;
                }
                // Text boxes, masked text boxes, combo boxes and numeric up/downs are handled. Any
                // other sender throws and goes to the catch below.
                if (sender is ExtDesk_TextBox) {
                    ExtDesk_TextBox box = (ExtDesk_TextBox)sender;

                    // The owner is found from the control's top-level panel rather than from
                    // DesignAsPanel. The form is used only when the control has no such panel.
                    ExtDesk_Panel_Form parent = box.GetTopLevelPanel();
                    // With no top-level panel, a missing or still-initializing form drops the
                    // event.
                    if (parent is null) {
                        if (form == null) {
                            // if the form is missing, we stop right here
                            return;
                        }
                        if (form.Initializing) {
                            // if the form is not ready yet, we stop right here
                            return;
                        }
                    } else {
                        // A panel that is still initializing drops the event, just as the form
                        // does.
                        if (parent.Initializing) {
                            // if the form is not ready yet, we stop right here
                            return;
                        }
                    }

                    // parent is known to be ready here; only bound controls go on to notify it.
                    if (parent != null) {
                        // the control updated flag tells us whether there might be something to do
                        parent.ControlsUpdated = true;

                        //  Is the control bound to a data source?
                        if (box.dobj != null) {

                            box.WriteConsole(ExtCore_Debug.GetSourceLoc("OnTextChanged", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", 6330));

                            // when the control is bound, we have more to do
                            parent.BoundControlsUpdated = true;

                            // we tell the form that one of the controls has been changed
                            parent.BoundControlTextChanged();
                        }
                    } else {
                        // the control updated flag tells us whether there might be something to do
                        form.ControlsUpdated = true;

                        //  Is the control bound to a data source?
                        if (box.dobj != null) {
                            box.WriteConsole(ExtCore_Debug.GetSourceLoc("OnTextChanged", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", 6340));

                            // when the control is bound, we have more to do
                            form.BoundControlsUpdated = true;

                            // we tell the form that one of the controls has been changed
                            form.BoundControlTextChanged();
                        }
                    }
                } else if (sender is ExtDesk_MaskedTextBox) {
                    // The masked text box exposes its binding as Dobj rather than dobj.
                    ExtDesk_MaskedTextBox box = (ExtDesk_MaskedTextBox)sender;

                    ExtDesk_Panel_Form parent = box.GetTopLevelPanel();
                    if (parent is null) {
                        if (form == null) {
                            // if the form is missing, we stop right here
                            return;
                        }
                        if (form.Initializing) {
                            // if the form is not ready yet, we stop right here
                            return;
                        }
                    } else {
                        if (parent.Initializing) {
                            // if the form is not ready yet, we stop right here
                            return;
                        }
                    }

                    if (parent != null) {
                        // the control updated flag tells us whether there might be something to do
                        parent.ControlsUpdated = true;

                        //  Is the control bound to a data source?
                        if (box.Dobj != null) {
                            // when the control is bound, we have more to do
                            parent.BoundControlsUpdated = true;

                            // we tell the form that one of the controls has been changed
                            parent.BoundControlTextChanged();
                        }
                    } else {
                        // the control updated flag tells us whether there might be something to do
                        form.ControlsUpdated = true;

                        //  Is the control bound to a data source?
                        if (box.Dobj != null) {
                            // when the control is bound, we have more to do
                            form.BoundControlsUpdated = true;

                            // we tell the form that one of the controls has been changed
                            form.BoundControlTextChanged();
                        }
                    }
                } else if (sender is ExtDesk_ComboBox) {
                    ExtDesk_ComboBox box = (ExtDesk_ComboBox)sender;

                    // The cast mirrors the other branches; GetTopLevelPanel is expected to return
                    // the panel form type.
                    ExtDesk_Panel_Form parent = (ExtDesk_Panel_Form)(box.GetTopLevelPanel());
                    if (parent is null) {
                        if (form == null) {
                            // if the form is missing, we stop right here
                            return;
                        }
                        if (form.Initializing) {
                            // if the form is not ready yet, we stop right here
                            return;
                        }
                    } else {
                        if (parent.Initializing) {
                            // if the form is not ready yet, we stop right here
                            return;
                        }
                    }

                    if (parent != null) {
                        // the control updated flag tells us whether there might be something to do
                        parent.ControlsUpdated = true;

                        //  Is the control bound to a data source?
                        if (box.dobj != null) {

                            // when the control is bound, we have more to do
                            parent.BoundControlsUpdated = true;

                            // we tell the form that one of the controls has been changed
                            parent.BoundControlTextChanged();
                        }
                    } else {
                        // the control updated flag tells us whether there might be something to do
                        form.ControlsUpdated = true;

                        //  Is the control bound to a data source?
                        if (box.dobj != null) {
                            // when the control is bound, we have more to do
                            form.BoundControlsUpdated = true;

                            // we tell the form that one of the controls has been changed
                            form.BoundControlTextChanged();
                        }
                    }
                } else if (sender is ExtDesk_NumericUpDown) {
                    ExtDesk_NumericUpDown numericupdown = (ExtDesk_NumericUpDown)sender;

                    ExtDesk_Panel_Form parent = numericupdown.GetTopLevelPanel();
                    if (parent is null) {
                        if (form == null) {
                            // if the form is missing, we stop right here
                            return;
                        }
                        if (form.Initializing) {
                            // if the form is not ready yet, we stop right here
                            return;
                        }
                    } else {
                        if (parent.Initializing) {
                            // if the form is not ready yet, we stop right here
                            return;
                        }
                    }

                    if (parent != null) {
                        // the control updated flag tells us whether there might be something to do
                        parent.ControlsUpdated = true;

                        //  Is the control bound to a data source?
                        if (numericupdown.dobj != null) {
                            // when the control is bound, we have more to do
                            parent.BoundControlsUpdated = true;

                            // we tell the form that one of the controls has been changed
                            parent.BoundControlTextChanged();
                        }
                    } else {
                        // the control updated flag tells us whether there might be something to do
                        form.ControlsUpdated = true;

                        //  Is the control bound to a data source?
                        if (numericupdown.dobj != null) {
                            // when the control is bound, we have more to do
                            form.BoundControlsUpdated = true;

                            // we tell the form that one of the controls has been changed
                            form.BoundControlTextChanged();
                        }
                    }
                } else {
                    // Reached only for sender types this handler does not cover.
                    throw new ExtCore_Exception("Unexpected control type", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", "OnTextChanged", 6456);
                }
            }
            catch (Exception e) {
                if (context.global.ShutdownRequested_UnableToReconnect) { throw; }

                ExtCore_Util.ProcessException(context, e);
            }
        }

        //.........................................................................
        //
        public void OnTextChanged_Rich(
            object sender,
            EventArgs evArgs
            ) {
            //
            // This method can be invoked by either a form object or a panel object
            // because the code is identical between the two code bodies.
            // It concerns the setting of the update flag when we have a new entry in the page
            //

            try {
                if (Initializing) {
                    return;
                }
                if (DesignAsPanel) {
                    if (panelLayout == null) {
                        // if the form is missing, we stop right here
                        return;
                    }
                    if (panelLayout.Initializing) {
                        // if the form is not ready yet, we stop right here
                        return;
                    }
                } else {
                    if (form == null) {
                        // if the form is missing, we stop right here
                        return;
                    }
                    if (form.Initializing) {
                        // if the form is not ready yet, we stop right here
                        return;
                    }
                }

                // The cast throws for non-rich text boxes, and the catch below handles that
                // exception.
                ExtDesk_RichTextBox richtextbox = (ExtDesk_RichTextBox)sender;

                // Bound rich text boxes notify through BoundControlTextChanged_Rich, not
                // BoundControlTextChanged.
                if (DesignAsPanel) {
                    // the control updated flag tells us whether there might be something to do
                    panelLayout.ControlsUpdated = true;

                    //  Is the control bound to a data source?
                    if (richtextbox.Dobj != null) {
                        // when the control is bound, we have more to do
                        panelLayout.BoundControlsUpdated = true;

                        // we tell the form that one of the controls has been changed
                        // This is used in bound rich text boxes to get the new values to the data model
                        panelLayout.BoundControlTextChanged_Rich();
                    }
                } else {
                    // the control updated flag tells us whether there might be something to do
                    form.ControlsUpdated = true;

                    //  Is the control bound to a data source?
                    if (richtextbox.Dobj != null) {
                        // when the control is bound, we have more to do
                        form.BoundControlsUpdated = true;

                        // we tell the form that one of the controls has been changed
                        // This is used in bound rich text boxes to get the new values to the data model
                        form.BoundControlTextChanged_Rich();
                    }
                }
            }
            catch (Exception e) {
                if (context.global.ShutdownRequested_UnableToReconnect) { throw; }

                ExtCore_Util.ProcessException(context, e);
            }
        }

        //.........................................................................
        //
        public void OnTrackBarChanged(
            object sender,
            EventArgs evArgs
            ) {
            //
            // This method can be invoked by either a form object or a panel object
            // because the code is identical between the two code bodies.

            try {
                if (Initializing) {
                    return;
                }
                if (DesignAsPanel) {
                    if (panelLayout == null) {
                        // if the form is missing, we stop right here
                        return;
                    }
                    if (panelLayout.Initializing) {
                        // if the form is not ready yet, we stop right here
                        return;
                    }
                } else {
                    if (form == null) {
                        // if the form is missing, we stop right here
                        return;
                    }
                    if (form.Initializing) {
                        // if the form is not ready yet, we stop right here
                        return;
                    }
                }

                // The cast throws for senders that are not trackbars, and the catch below handles
                // that exception.
                ExtDesk_TrackBar trackbar = (ExtDesk_TrackBar)sender;

                if (DesignAsPanel) {
                    // the control updated flag tells us whether there might be something to do
                    panelLayout.ControlsUpdated = true;

                    //  Is the control bound to a data source?
                    if (trackbar.Dobj != null) {
                        // when the control is bound, we have more to do
                        trackbar.Modified = true;
                        // The trackbar's own Modified flag is set only when it is bound, so
                        // unbound trackbars are never marked.
                        panelLayout.BoundControlsUpdated = true;

                        // we tell the form that one of the controls has been changed
                        panelLayout.BoundControlTextChanged();
                    }
                } else {
                    // the control updated flag tells us whether there might be something to do
                    form.ControlsUpdated = true;

                    //  Is the control bound to a data source?
                    if (trackbar.Dobj != null) {
                        // when the control is bound, we have more to do
                        trackbar.Modified = true;
                        // The trackbar's own Modified flag is set only when it is bound, so
                        // unbound trackbars are never marked.
                        form.BoundControlsUpdated = true;

                        // we tell the form that one of the controls has been changed
                        form.BoundControlTextChanged();
                    }
                }
            }
            catch (Exception e) {
                if (context.global.ShutdownRequested_UnableToReconnect) { throw; }

                ExtCore_Util.ProcessException(context, e);
            }
        }

        //.........................................................................
        // OpenColumn_Methods
        //.........................................................................
        //
        public void OpenColumn() {
            //
            // This method opens up the layout processing to a column of controls
            // that will be laid out vertically from top to bottom
            //
            OpenColumn(false);
        }

        //.........................................................................
        //
        public void OpenColumn(bool flgSeparatorNeeded) {
            //
            // This method opens up the layout processing to a column of controls
            // that will be laid out vertically from top to bottom
            //
            // A vertical separator will be included if flgSeparatorNeeded is true.
            // If flgSeparatorNeeded is false, no separator is included in the
            // layout process.
            //
            // The vertical separator marks the area of the panel on which
            // vertical separator blocks are drawn.

            if (EnforceProtocol && FlgColumnOpen) {
                throw new ExtCore_Exception("Column already open.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", "OpenColumn", 6580);
            }
            StackPush();
            // The block starts at the current point with zero size, and its size grows as controls
            // are placed. The left margin is set to x so later rows in the column line up under
            // the first.
            intBlockX = x;  // remember where this block of items begins
            intBlockY = y;
            IntBlockWidth = 0; // we don't know how wide it is yet
            intBlockHeight = 0;
            xLeftMargin = x;
            FlgColumnOpen = true;
            // The column is marked open after its state is pushed, so StackPop on close restores
            // the flags as they were before the column.
            FlgReadyToCreateControls = true;

            if (flgSeparatorNeeded) {
                // The separator is created after the column state is set, so it is placed at the
                // column's starting point.
                CreateVerticalSeparator();
            }
        }

        //.........................................................................
        //
        public void OpenColumn(int IntLabelWidth) {
            //
            // This version of the method allows direct specification of the width
            // of the label.
            //
            // This version does NOT create a vertical separator panel, so
            // the separator panel won't be drawn when this version of the method
            // is used.
            //
            OpenColumn();
            // The label width is set after OpenColumn() because the push saves the old width,
            // which the matching pop brings back.
            intLabelWidth = IntLabelWidth;
        }

        //.........................................................................
        //
        public void OpenColumn(int IntLabelWidth, bool flgSeparatorNeeded) {
            //
            // This version of the method allows direct specification of the width
            // of the label and whether a vertical separator is needed
            //
            OpenColumn(flgSeparatorNeeded);
            // The label width is set after OpenColumn(flgSeparatorNeeded) because the push saves
            // the old width, which the matching pop brings back.
            intLabelWidth = IntLabelWidth;
        }

        //.........................................................................
        //
        public ExtDesk_GroupBox OpenGroup() {
            //
            // This is an open group method without an explicit group name.
            // the vertical location following the group name block will be set 
            // below the group name block
            //
            return OpenGroup("");
        }

        //.........................................................................
        //
        public ExtDesk_GroupBox OpenGroup(string strText, bool flgXPThemed) {
            //
            // This version allows us to set the theme type
            //  
            // for XP themed behavior, this parameter should be true
            // for classic windows behavior.this parameter should be flase

            //
            // This is an open group method with an explicit group name.
            //
            // In opening a group we basically use a fresh coordinate system to manage 
            // the location of items inside the group box.  To do this, we
            // save the parent coordinates onto the stack, and then work indepently
            // of the parent.  When CloseGroup happens, we go back to the saved 
            // coordinates and go on.
            //
            // The text parameter is the text for the title of the group box
            // It will be displayed at the top left corner of the group.
            //
            StackPush();
            ctlGroup = new ExtDesk_GroupBox(context, flgXPThemed);
            ctlGroup.Text = strText;
            // The group box itself takes the outer position, including any indent. For example, x
            // = 10, level 1 and an indent of 20 put it at 30.
            ctlGroup.Left = x + intIndentLevel * intIndent;    // the group will lie at the current upper left corner, but be indented if needed
            ctlGroup.Top = y;
            // Coordinates restart at 0 because the controls inside are positioned relative to the
            // group box, not to the outer container.
            x = 0;
            y = 0;
            intIndentLevel = 0;    // no indent inside the group
            intBlockX = x;  // remember where this block of items begins
            intBlockY = y;
            IntBlockWidth = 0;  // we don't know how wide it is yet
            intBlockHeight = 0;
            // Children start inside the padding, and below the title at the top.
            xLeftMargin = x + intGroupPad;    // inset for drawing columns and sections inside group
            yTopMargin = y + intGroupPadTop;  // inset because of title
            x = xLeftMargin;    //
            y = yTopMargin; //
            // Later PlaceControl calls add their controls into this group box until the matching
            // pop.
            CtrlsCurrent = ctlGroup.Controls;  // controls go inside the group box
            FlgGroupOpen = true;
            // Only one kind of container is open at a time inside the group. Column and section
            // start closed here, and the outer flags come back from the stack.
            FlgGroupPanelOpen = false;
            FlgColumnOpen = false;
            FlgSectionOpen = false;
            FlgReadyToCreateControls = true;


            // return a reference to the group box, just in case the caller
            // wants to get access to it
            return ctlGroup;
        }

        //.........................................................................
        //
        public ExtDesk_GroupBox OpenGroup(string strText) {
            //
            // This is an open group method with an explicit group name.
            //
            // In opening a group we basically use a fresh coordinate system to manage 
            // the location of items inside the group box.  To do this, we
            // save the parent coordinates onto the stack, and then work indepently
            // of the parent.  When CloseGroup happens, we go back to the saved 
            // coordinates and go on.
            //
            // The text parameter is the text for the title of the group box
            // It will be displayed at the top left corner of the group.
            //
            StackPush();
            ctlGroup = new ExtDesk_GroupBox(context);
            ctlGroup.Text = strText;
            // The group box itself takes the outer position, including any indent. For example, x
            // = 10, level 1 and an indent of 20 put it at 30.
            ctlGroup.Left = x + intIndentLevel * intIndent;    // the group will lie at the current upper left corner, but be indented if needed
            ctlGroup.Top = y;
            // Coordinates restart at 0 because the controls inside are positioned relative to the
            // group box.
            x = 0;
            y = 0;
            intIndentLevel = 0;    // no indent inside the group
            intBlockX = x;  // remember where this block of items begins
            intBlockY = y;
            IntBlockWidth = 0;  // we don't know how wide it is yet
            intBlockHeight = 0;
            xLeftMargin = x + intGroupPad;    // inset for drawing columns and sections inside group
            yTopMargin = y + intGroupPadTop;  // inset because of title
            x = xLeftMargin;    //
            y = yTopMargin; //
            // Later PlaceControl calls add their controls into this group box until the matching
            // pop.
            CtrlsCurrent = ctlGroup.Controls;  // controls go inside the group box
            FlgGroupOpen = true;
            FlgGroupPanelOpen = false;
            FlgColumnOpen = false;
            FlgSectionOpen = false;
            FlgReadyToCreateControls = true;


            // return a reference to the group box, just in case the caller
            // wants to get access to it
            return ctlGroup;
        }

        //.........................................................................
        //
        public ExtDesk_GroupPanel OpenGroupPanel(Bitmap bitmap, int intWidth, int intHeight) {
            //
            // This is an open group method without an explicit name.
            //
            return OpenGroupPanel("", bitmap, intWidth, intHeight);
        }

        //.........................................................................
        //
        public ExtDesk_GroupPanel OpenGroupPanel(string strText, Bitmap bitmap, int intWidth, int intHeight) {
            //
            // An open group panel method producing an XP-style panel with a bitmap
            // in the upper left corner of the panel
            //
            // In opening a group panel we basically use a fresh coordinate system to manage 
            // the location of items inside the panel.  To do this, we
            // save the parent coordinates onto the stack, and then work indepently
            // of the parent.  When CloseGroupPanel happens, we go back to the saved 
            // coordinates and go on.
            //
            // Inside the group panel, we control all the location information
            // by controlling the location of the panel object that holds the
            // controls in the group panel.  We do that because we are taking
            // advantage of the panel's auto-sizing function.
            //
            // The text parameter is the text for the title of the group box
            // It will be displayed at the top of the panel under the effect of the bitmap.
            //
            StackPush();
            ctlGroupPanel = new ExtDesk_GroupPanel(context, bitmap);
            ctlGroupPanel.Text = strText;
            // Unlike OpenGroup, the group panel's position does not include the indent level.
            ctlGroupPanel.Left = x;    // the group will lie at the current upper left corner
            ctlGroupPanel.Top = y;
            x = 0;
            y = 0;
            ctlGroupPanel.Width = intWidth;
            ctlGroupPanel.Height = intHeight;
            intBlockX = x;  // remember where this block of items begins
            intBlockY = y;
            IntBlockWidth = 0;  // we don't know how wide it is yet
            intBlockHeight = 0;
            // The left inset is one pixel less than in a group box.
            xLeftMargin = x + intGroupPad - 1;    // inset for drawing columns and sections inside group
            yTopMargin = y + intGroupPadTop;  // inset because of title
            x = xLeftMargin;
            // Controls go into the inner panel object of the group panel, not into the group
            // panel's own collection.
            CtrlsCurrent = ctlGroupPanel.panel.Controls;  // controls go inside the group/panel object
            FlgGroupPanelOpen = true;
            FlgGroupOpen = false;
            FlgColumnOpen = false;
            FlgSectionOpen = false;
            FlgReadyToCreateControls = true;

            // return a reference to the group panelbox, just in case the caller
            // wants to get access to it
            return ctlGroupPanel;
        }

        //.........................................................................
        //
        public void OpenIndent() {
            //
            // Indent one indent level
            //

            intIndentLevel++;
        }

        //.........................................................................
        //
        public void OpenSection(bool flgPadHorizontal, bool flgPadVertical) {
            //
            // This method opens a section.  New controls can then be added 
            // to the section.
            //
            // Sections do not unindent the system.  Inside the section, some controls
            // can be shifted to different locations by using a ControlInset parameter
            // of 1 or 2.  These shifts are independent of the section shift,
            // so they can be used to set up an indentation scheme inside the
            // section if we want.
            //
            // To close a section, we just call CloseSection, which reverses
            // the coordinate shifting that OpenSection caused, placing us back where
            // we entered the system.  At this point, we could open another section,
            // or we might look at the next x and y location to put a control there.
            //
            if (EnforceProtocol) {
                // These checks run only when EnforceProtocol is on. When it is off, sections can
                // nest or sit inside columns.
                if (FlgSectionOpen) {
                    throw new ExtCore_Exception("section already open.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", "OpenSection", 6750);
                }
                if (FlgColumnOpen) {
                    throw new ExtCore_Exception("cannot open a section when a column is open.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", "OpenSection", 6752);
                }
            }
            // The section's starting state is saved so the matching close can return the layout to
            // the entry point.
            StackPush();
            intBlockX = x;  // remember where this block of items begins
            intBlockY = y;
            IntBlockWidth = 0;  // we don't know how wide it is yet
            intBlockHeight = 0;
            xLeftMargin = x;
            if (flgPadHorizontal) {
                x += xLeftBorder;
            }
            x = xLeftMargin;
            FlgSectionOpen = true;
        }

        //.........................................................................
        //
        public void OpenSection() {
            //
            // This is a version of OpenSection that always adds padding to the section
            //
            OpenSection(true, true);
        }

        //.........................................................................
        //
        public ExtDesk_TabControl OpenTabControl() {
            //
            // This method opens up a tab control.  Each tab control may
            // contain multiple individual tab pages.
            //
            // The normal closing protocols should be used to open and close the
            // tab control and the tab pages.
            //
            if (ctlTabControl != null) {
                // Only one tab control can be open in this layout at a time; ctlTabControl must be
                // cleared before another can be opened.
                throw new ExtCore_Exception("Tab Control already open", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", "OpenTabControl", 6786);
            }
            ctlTabControl = new ExtDesk_TabControl(context);
            ctlTabControl.Left = x;
            ctlTabControl.Top = y;
            CtrlsCurrent.Add(ctlTabControl);
            CtrlsCurrent = ctlTabControl.Controls;
            // The push comes after CtrlsCurrent has been switched to the tab control's collection,
            // so the saved state already points inside the tab control and not at the outer
            // container.
            StackPush();

            // return a reference to the tab control, just in case the caller
            // wants to get access to it
            return ctlTabControl;
        }

        //.........................................................................
        //
        public ExtDesk_TabPage OpenTabPage(string strTitle) {
            //
            // This method opens up a new tab page inside the most recently
            // opened tab control.  The tab page can then be populated with
            // panels, columns, and the like.
            //
            // The normal closing protocols should be used to open and close the
            // tab control and the tab pages.
            //
            // Note that tab pages inside (nested within) other tab pages can cause problems.
            //

            // Can we open up a tab page within a tab control?
            if (ctlTabControl == null) {
                throw new ExtCore_Exception("Attempt to open tab page without a tab control being open", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", "OpenTabPage", 6802);
            }
            if (ctlTabPage != null) {
                // Only one tab page can be open at a time; ctlTabPage must be cleared before the
                // next page is opened in the same control.
                throw new ExtCore_Exception("Attempt to open tab page without closing prior tab page", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", "OpenTabPage", 6804);
            }
            ctlTabPage = new ExtDesk_TabPage(context);
            ctlTabPage.Text = strTitle;
            ctlTabControl.Controls.Add(ctlTabPage);
            CtrlsCurrent = ctlTabPage.Controls;
            // This push comes after CtrlsCurrent moves to the new page, so the saved state points
            // at the page's collection. The margin and coordinates below are then reset for the
            // page.
            StackPush();
            // The page content starts one left border in from the current x. For example, x = 8
            // and xLeftBorder = 6 give a left margin of 14.
            xLeftMargin = x + xLeftBorder;
            x = xLeftMargin;
            // The top of the page is taken from the current yTopMargin, not from the current y, so
            // content starts at the top margin whatever y was outside.
            y = yTopMargin;
            return ctlTabPage;
        }

        //.........................................................................
        public void PlaceAnchoredGrid(ExtDesk_DataGridUnit datagridunit) {
            //
            // This method sets the control into the layout accroding to layout
            // rules by item type, puts it geometrically into place, sizes it,
            // and finally anchors all sides
            //
            PlaceControl(datagridunit);
            // Anchoring happens after PlaceControl, so the anchors take hold at the placed
            // position and size.
            datagridunit.AnchorAllSides();
        }

        //.........................................................................
        //
        public void PlaceAnchoredGrid(ExtDesk_DataGridUnit datagridunit, int intWidth, int intHeight) {
            //
            // This method sets the control into the layout accroding to layout
            // rules by item type, puts it geometrically into place, sizes it,
            // and finally anchors all sides
            //
            PlaceControl(datagridunit, intWidth, intHeight);
            // Anchoring happens after PlaceControl, so the anchors take hold at the placed
            // position and size.
            datagridunit.AnchorAllSides();
        }

        //.........................................................................
        //
        public void PlaceControl(Control control) {
            //
            // This method sets the control into the layout accroding to layout
            // rules by item type, puts it geometrically into place, and sizes it 
            // to its intrinsic maximum height and width
            //
            // The height and width values aren't used; we just use those already found
            // inside the control

            PlaceControl(control, control.Width, control.Height);
        }

        //.........................................................................
        //
        public void PlaceControl(
            Control control, // the control being placed into the page in the layout program
            int intWidth,    // the desired width of the control on the page as it is being laid out
            int intHeight    // the desired height of the control
            ) {
            //
            // This method sets the control into the layout according to layout
            // rules by item type, puts it geometrically into place, sizes it
            // within whatever constraints are required, and updates the
            // geometry values so the next control item can find itself
            // in the right place


            //
            // set the control size according to parameters
            //
            control.Width = intWidth;
            // The size is set before the location and the add, so the owner-growth and block-size
            // checks below see the final size.
            control.Height = intHeight;

            //
            // Figure out where the control should be to support indenting
            //
            if (intIndentLevel != 0) {
                // The indent is measured from the left margin, not from x. For example, a margin
                // of 10, a level of 2 and an indent of 20 give 50. The indent only moves x to the
                // right and never pulls it back left of controls already placed in the row.
                int intNewLeft = xLeftMargin + intIndentLevel * intIndent;
                if (intNewLeft > x) {
                    x = intNewLeft;
                }
            }

            //
            // set up the location
            //
            control.Left = x;
            control.Top = y;



            //
            // add the control to the present control collection
            //
            CtrlsCurrent.Add(control);



            //
            // set up the initial theme
            //
            ExtDesk_Control_ExtensionMethods.SetTheme(control, context);



            //
            // this next statement is needed to adjust the size of the
            // owner control object when the current owner object is the
            // only control in it.  This is important for nested panels
            // where we don't specify an explicit size.  In that case,
            // we cannot always tell how big the page or tab page is going to be
            //
            if (!DesignAsPanel) {
                // When not designed as a panel and the initial owner is an ExtDesk_Panel, the
                // owner grows so its right and bottom edges enclose the control. It never shrinks.
                if (ControlOwnerInitial is ExtDesk_Panel) {
                    //
                    // set parameters by current size of item being placed
                    //
                    int intSize;
                    // The right edge of the control. For example, Left 120 plus Width 80 gives
                    // 200.
                    intSize = control.Left + control.Width;
                    //
                    // make the parent control big enough to enclose the control we're creating
                    // so, first the width...
                    //
                    if (ControlOwnerInitial.Width < intSize) {
                        ControlOwnerInitial.Width = intSize;
                    }

                    //
                    // done with the check, now let's do exactly the same thing with the height of the item
                    //
                    intSize = control.Top + control.Height;
                    if (ControlOwnerInitial.Height < intSize) {
                        ControlOwnerInitial.Height = intSize;
                    }
                }
            }

            //
            // Update the current row height information
            // 
            if (control.Height > intRowHeight) {
                // Tracks the tallest control in the current row; other code can use this height to
                // advance y.
                intRowHeight = control.Height;
            }

            //
            // gotta update the overall block size
            //
            AdjBlockSize(control, intPadHorizontal, intPadVertical);

            //
            // Adjust x location for the next item
            // 
            x = x + control.Width + intPadHorizontal;
        }

        //.........................................................................
        //
        public void ResetModifiedFlags() {
            //
            // This method was first decreed by the Gods of Ext .33.
            // We don't know why it's here, because all the steps in modification are
            // supposed to take place BEFORE we leave the form.
            // We think this may be to reset the "modified" flags that are adjusted
            // by the new sizing events that are getting triggered.
            //
            ResetModifiedFlags(ControlOwnerInitial.Controls);
        }

        //.........................................................................
        //
        public void ResetModifiedFlags(Control.ControlCollection controlcollection) {
            //
            // This is a support method for ResetModifiedFlags
            //
            // For each text box in the collection, we reset the
            // Modified flag
            //

            foreach (Control control in controlcollection) {
                // The reset recurses into panels, tab controls and tab pages. Only rich text boxes
                // and text boxes inside those containers are cleared.
                if (control is ExtDesk_Panel) {
                    ResetModifiedFlags(control.Controls);
                } else if (control is ExtDesk_TabControl) {
                    ResetModifiedFlags(control.Controls);
                } else if (control is ExtDesk_TabPage) {
                    ResetModifiedFlags(control.Controls);
                } else if (control is ExtDesk_RichTextBox) {
                    var richtextbox = (ExtDesk_RichTextBox)control;
                    if (richtextbox.Modified) {
                        // Modified is written only when it is already set, so unmodified controls
                        // see no property write.
                        richtextbox.Modified = false;
                    }
                } else if (control is ExtDesk_TextBox) {
                    var textbox = (ExtDesk_TextBox)control;
                    if (textbox.Modified) {
                        textbox.Modified = false;
                    }
                }
            }
        }

        //.........................................................................
        //
        public void SizeVerticalSeparators() {
            //
            // This method adjusts the panels that were created in the reserved space
            // on the left side of the panel being constructed.
            //
            // We can't do this when we create the panels in the reserved space
            // because we can't tell how large the panel is getting at that time.
            //

            // find the tallest control that is NOT a vertical separator
            int iHeight = 0;
            for (int ix = 0; ix < ControlOwnerInitial.Controls.Count; ix++) {
                Control ctlTest = ControlOwnerInitial.Controls[ix];
                // Separators are left out of the measurement so their current height does not feed
                // back into the height being worked out.
                if (!(ctlTest is ExtDesk_VerticalSeparator)) {
                    if (ctlTest.Bottom > iHeight) {
                        iHeight = ctlTest.Bottom;
                    }
                }
            }
            // Adds a 4 pixel margin below the lowest non-separator control.
            iHeight += 4;

            // special fudge for Layout on .NET 1.0 (Won't hurt .NET 1.1)
            // although this problem about the panel of color only occurs
            // when the "BackgroundImage" property is set.  
            //
            // That symptom
            // would only occur in vertical separators that are close to the
            // bottom border of the panel, so we can prevent it by simply stopping
            // five pixels from the actual bottom (ref material only - December 31, 2007)
            //
            {
                // Caps the bottom line at 5 pixels above the owner's height. For example, with an
                // owner height of 200 and a lowest control at 198, the result is 195, not 202.
                if (iHeight > ControlOwnerInitial.Height - 5) {
                    iHeight = ControlOwnerInitial.Height - 5;
                }
            }
            //
            // find all the vertical separators and set the height
            // to be the same as the tallest control
            //
            for (int ix = 0; ix < ControlOwnerInitial.Controls.Count; ix++) {
                Control ctlConsider = ControlOwnerInitial.Controls[ix];
                if (ctlConsider is ExtDesk_VerticalSeparator) {
                    // Each separator stretches from its own Top down to the common bottom line.
                    // For example, with a bottom line of 300 and a separator at Top 40, the height
                    // is 260.
                    ctlConsider.Height = iHeight - ctlConsider.Top;
                }
            }
        }

        //.........................................................................
        //
        public void StackPop() {
            //
            // This method restores the layout state that applied before the current
            // layout state changes occured in response to group boxes, tab pages,
            // columns, and sections.
            //
            intIndentLevel = (int)Stack.Pop();
            FlgReadyToCreateControls = (bool)Stack.Pop();
            FlgGroupPanelOpen = (bool)Stack.Pop();
            FlgGroupOpen = (bool)Stack.Pop();
            FlgColumnOpen = (bool)Stack.Pop();
            FlgSectionOpen = (bool)Stack.Pop();
            // Pops run in exactly the reverse order of the pushes in StackPush. Adding, removing
            // or reordering a field here without the matching change there shifts every later
            // value, and the casts will throw or load the wrong field.
            ControlOwnerCurrent = (Control)Stack.Pop();
            CtrlsCurrent = (Control.ControlCollection)Stack.Pop();
            intBlockY = (int)Stack.Pop();
            intBlockX = (int)Stack.Pop();
            intBlockHeight = (int)Stack.Pop();
            IntBlockWidth = (int)Stack.Pop();
            intRowHeight = (int)Stack.Pop();
            intLabelWidth = (int)Stack.Pop();
            yTopMargin = (int)Stack.Pop();
            xLeftMargin = (int)Stack.Pop();
            y = (int)Stack.Pop();
            x = (int)Stack.Pop();
        }

        //.........................................................................
        //
        public void StackPush() {
            //
            // This method saves the layout state that applies at a given time in
            // the layout cycle.
            //
            Stack.Push(x);
            // The push order is a contract with StackPop, which pops these eighteen values in
            // reverse. Every Open call that pushes needs exactly one matching pop, or the saved
            // states of outer blocks get mixed up.
            Stack.Push(y);
            Stack.Push(xLeftMargin);
            Stack.Push(yTopMargin);
            Stack.Push(intLabelWidth);
            Stack.Push(intRowHeight);
            Stack.Push(IntBlockWidth);
            Stack.Push(intBlockHeight);
            Stack.Push(intBlockX);
            Stack.Push(intBlockY);
            Stack.Push(CtrlsCurrent);
            Stack.Push(ControlOwnerCurrent);
            Stack.Push(FlgSectionOpen);
            Stack.Push(FlgColumnOpen);
            Stack.Push(FlgGroupOpen);
            Stack.Push(FlgGroupPanelOpen);
            Stack.Push(FlgReadyToCreateControls);
            Stack.Push(intIndentLevel);
        }

        //.........................................................................
        //
        public void Start() {
        }

        //.........................................................................
        //
        public void SyncHeights(Control control1, Control control2) {
            //
            // This method makes the height of the two controls the same
            // by changing the height of the one that's shorter to be the
            // same as the one that is taller.
            //
            if (control1.Height > control2.Height) {
                // Only the shorter control is changed; equal heights are left alone.
                control2.Height = control1.Height;
            } else if (control2.Height > control1.Height) {
                control1.Height = control2.Height;
            }
        }

        //.........................................................................
        //
        public void SyncHeights(Control control1, Control control2, Control control3) {
            //
            // This method makes the height of the three controls the same
            // by changing the height of the one that's shorter to be the
            // same as the one that is taller
            //
            int intHeight = 0;
            intHeight = control1.Height;
            if (control2.Height > intHeight) {
                intHeight = control2.Height;
            }
            if (control3.Height > intHeight) {
                intHeight = control3.Height;
            }

            // All three end up at the tallest height. For example, heights 20, 24 and 22 all
            // become 24.
            if (control1.Height < intHeight) {
                control1.Height = intHeight;
            }
            if (control2.Height < intHeight) {
                control2.Height = intHeight;
            }
            if (control3.Height < intHeight) {
                control3.Height = intHeight;
            }
        }

        //.........................................................................
        //
        public void SyncHeights(Control control1, Control control2, Control control3, Control control4) {
            //
            // This method makes the height of the four controls the same
            // by changing the height of the one that's shorter to be the
            // same as the one that is taller
            //
            int intHeight = 0;
            intHeight = control1.Height;
            if (control2.Height > intHeight) {
                intHeight = control2.Height;
            }
            if (control3.Height > intHeight) {
                intHeight = control3.Height;
            }
            if (control4.Height > intHeight) {
                intHeight = control4.Height;
            }

            // All four end up at the tallest height; none is ever shortened.
            if (control1.Height < intHeight) {
                control1.Height = intHeight;
            }
            if (control2.Height < intHeight) {
                control2.Height = intHeight;
            }
            if (control3.Height < intHeight) {
                control3.Height = intHeight;
            }
            if (control4.Height < intHeight) {
                control4.Height = intHeight;
            }
        }

        //.........................................................................
        //
        public void SyncWidths(Control control1, Control control2) {
            //
            // This method makes the width of the two controls the same
            // by changing the width of the one that's shorter to be the
            // same as the one that is wider.
            //
            if (control1.Width > control2.Width) {
                // Only the narrower control is widened; equal widths are left alone.
                control2.Width = control1.Width;
            } else if (control2.Width > control1.Width) {
                control1.Width = control2.Width;
            }
        }

        //.........................................................................
        //
        public void SyncWidths(Control control1, Control control2, Control control3) {
            //
            // This method makes the width of the three controls the same
            // by changing the width of the one that's shorter to be the
            // same as the one that is taller
            //
            if (control1.Width > control2.Width) {
                control2.Width = control1.Width;
            } else if (control2.Width > control1.Width) {
                control1.Width = control2.Width;
            }

            if (control1.Width > control3.Width) {
                control3.Width = control1.Width;
            } else if (control3.Width > control1.Width) {
                control1.Width = control3.Width;
            }

            if (control1.Width > control2.Width) {
                control2.Width = control1.Width;
            } else if (control2.Width > control1.Width) {
                control1.Width = control2.Width;
            }
        }

        //.........................................................................
        //
        public void SyncWidths(Control control1, Control control2, Control control3, Control control4) {
            //
            // This method makes the width of the four controls the same
            // by changing the width of the one that's shorter to be the
            // same as the one that is taller.
            //
            // We do this by deferring to syncwidths to make the first 3 controls
            // the same, and then extending that to the fourth
            //
            SyncWidths(control1, control2, control3);
            // These pairwise calls carry the widest width among the four to each of them.
            SyncWidths(control1, control4);
            SyncWidths(control2, control4);
            SyncWidths(control3, control4);
        }

        //.........................................................................
        // 
        public void VerifyClosedProperly() {
            //
            // This method verifies that the programmer coded all the "end" statements
            // to close the layout steps that were opened with the "start" statements.
            //
            if (FlgSectionOpen) {
                // The first open item found throws, so only one open block is reported. The order
                // checked is section, column, group, then group panel.
                VerifyClosedProperly_Detail("section");
            }
            if (FlgColumnOpen) {
                VerifyClosedProperly_Detail("column");
            }
            if (FlgGroupOpen) {
                VerifyClosedProperly_Detail("group");
            }
            if (FlgGroupPanelOpen) {
                VerifyClosedProperly_Detail("grouppanel");
            }
        }

        //.........................................................................
        //
        public void VerifyClosedProperly_Detail(string strName) {
            //
            // This method throws the missing end exception
            //
            throw new ExtCore_Exception("a " + strName + " is still open.  Sections, columns, groups, and grouppanels all must be properly closed before layout operation can complete.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS", "VerifyClosedProperly_Detail", 7123);
        }

        //.........................................................................
        //
        public void VerifyReady(string strControl) {
            //
            // This method performs no check at present.
            //
            if (EnforceProtocol) {
            }
        }
    }
}
