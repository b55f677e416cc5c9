using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

#pragma warning disable IDE1006   // Naming Styles
namespace ExtDeskNet
{
    // Handles displaying a date in standard mode.
    //
    // Handles displaying a date as text in readonly mode.
    //
    // Can handle nulled dates by enabling the checkbox.
    //
    //
    // Has a number of context menu options, such as "Activity...".
    //
    // Corresponds to Delphi's TTntDBDateTimePicker component, but with more smarts.
    //
    // Use the property "EventHandler_Activity" to set the handler.
    //

    public class ExtDesk_DateTimePicker : DateTimePicker
    {
        public ExtCore.ExtCore_Context context { get; set; }

        bool Checkpoint_Checked { get; set; }
        public DateTime Checkpoint_Value { get; set; }

        public DateTime DefaultMinDate { get; set; }
        public DateTime DefaultMaxDate { get; set; }

        public ExtDesk_Label ctlLabel { get; set; }
        public ExtDesk_TextBox ctlTextBox { get; set; }

        public ExtCore.ExtCore_DescObj dobj { get; set; }

        public EventHandler EventHandler_Activity { get; set; }
        EventHandler EventHandler_ValueChanged { get; set; }

        public bool FlgIgnoreFormatChange { get; set; }

        public bool IncludeSeconds { get; set; }
        public bool IncludeTime { get; set; }
        public ExtDesk_ToolStripMenuItem MenuItemPropertiesStrip { get; set; }
        public bool Modified { get; set; }
        bool ReadOnlyActual { get; set; }
        public bool ReadOnlySettingBeforeDisableEdit { get; set; }

        public ExtDesk_DateTimePicker()
        {
        }

        public ExtDesk_DateTimePicker(ExtCore.ExtCore_Context context)
            : this(context, null)
        {
        }

        public ExtDesk_DateTimePicker(ExtCore.ExtCore_Context context, ExtCore.ExtCore_DescObj Dobj)
        {
            CompleteInitialization(context, Dobj);
        }

        public ExtDesk_Control_Extension Extension
        {
            get
            {
                return (ExtDesk_Control_Extension)base.Tag;
            }
        }

        // This delegating property get/set pair is to
        // help NOT to break existing code.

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

        public virtual void CompleteInitialization(ExtCore.ExtCore_Context context, ExtCore.ExtCore_DescObj Dobj)
        {
            this.context = context;
            base.Tag = new ExtDesk_Control_Extension(context, this);
            dobj = Dobj;

            Font = ExtDesk_Font.SegoeUI_8pt_Regular;
            RegisterValueChanged(OnValueChanged_SetFormat);
            SetupContextMenu();

            DefaultMinDate = MinDate;
            DefaultMaxDate = MaxDate;
        }

        // Usage: Plain simple disable (but not read-only)

        public void Disable()
        {
            Enabled = false;

            if (ctlLabel != null)
            {
                ctlLabel.Enabled = false;
            }

            if (ctlTextBox != null)
            {
                ctlTextBox.Enabled = false;
            }
        }

        // Usage: Plain simple readonly.

        public void EnableAsReadOnly()
        {
            Enabled = true;

            if (ctlLabel != null)
            {
                ctlLabel.Enabled = true;
            }

            if (ctlTextBox != null)
            {
                ctlTextBox.EnableAsReadOnly();
            }

            ReadOnly = true;
        }

        public void EnableAsUpdatable()
        {
            Enabled = true;

            if (ctlLabel != null)
            {
                ctlLabel.Enabled = true;
            }

            ReadOnly = false;
        }

        public void Hide(bool hide)
        {
            if (hide)
            {
                Hide();
            }
            else
            {
                Show();
            }
        }

        public void Show(bool show)
        {
            if (show)
            {
                Show();
            }
            else
            {
                Hide();
            }
        }

        public new void Hide()
        {
            base.Hide();

            if (ctlLabel != null)
            {
                ctlLabel.Hide();
            }

            if (ctlTextBox != null)
            {
                ctlTextBox.Hide();
            }
        }

        public new void Show()
        {
            base.Show();

            if (ctlLabel != null)
            {
                ctlLabel.Show();
            }

            if (ctlTextBox != null)
            {
                ctlTextBox.Show();
            }
        }

        public bool ReadOnly
        {
            get
            {
                return (ReadOnlyActual);
            }

            set
            {
                if (value != ReadOnlyActual)
                {
                    if (value == true)
                    {
                        Enabled = false;
                        Visible = false;
                        ctlTextBox = new ExtDesk_TextBox(context);
                        if (ShowCheckBox == true)
                        {
                            if (Checked == true)
                            {
                                SetTextBoxText();
                            }
                        }
                        else
                        {
                            SetTextBoxText();
                        }
                        ctlTextBox.ReadOnly = true;
                        ctlTextBox.Width = Width;
                        ctlTextBox.Height = Height;
                        ctlTextBox.Left = Left;
                        ctlTextBox.Top = Top;
                        ctlTextBox.SetupContextMenu();
                        if (ctlLabel != null)
                        {
                            ctlTextBox.ctlLabel = ctlLabel;
                            ctlLabel.AssociateControl(ctlTextBox);
                        }
                        Parent.Controls.Add(ctlTextBox);
                        ReadOnlyActual = true;
                    }
                    else
                    {
                        if (ctlTextBox != null)
                        {
                            if (ctlLabel != null)
                            {
                                ctlLabel.AssociateControl(this);
                            }
                            Visible = true;
                            Left = ctlTextBox.Left;
                            Top = ctlTextBox.Top;
                            Parent.Controls.Remove(ctlTextBox);
                            ctlTextBox.Dispose();
                            ctlTextBox = null;
                        }
                        Enabled = true;
                        Visible = true;
                        ReadOnlyActual = false;
                    }
                }
            }
        }

        public bool SkipEventProcessing
        {
            get
            {
                return Extension.SkipEventProcessing;
            }
            set
            {
                Extension.SkipEventProcessing = value;
            }
        }

        public void ActionActivity(Object sender, EventArgs eventargs)
        {
            try
            {
                EventHandler_Activity(this, eventargs);
            }
            catch (Exception e)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore.ExtCore_Util.ProcessException_Core(context, e);
            }
        }

        public void Assign(DateTime datetime)
        {
            AssignWithoutSettingModifiedFlag(datetime);
            Modified = true;
        }

        public void AssignCheckedIfDifferent(bool flgChecked)
        {
            if (Checked != flgChecked)
            {
                Checked = flgChecked;
                Modified = true;
            }
        }

        public void AssignValueIfDifferent(DateTime datetime)
        {
            if (Value != datetime)
            {
                Assign(datetime);
            }
        }

        public void AssignWithoutFiringEvents(DateTime datetime)
        {
            Extension.SkipEventProcessing = true;
            try
            {
                Value = datetime;
                Modified = true;
            }
            finally
            {
                Extension.SkipEventProcessing = false;
            }
        }

        public void AssignWithoutSettingModifiedFlag(DateTime datetime)
        {
            if (datetime.Date >= ExtCore.ExtCore_DescDateTime.datetimeMax)
            {
                datetime = ExtCore.ExtCore_DescDateTime.datetimeMax;
            }

            if (datetime.Date < ExtCore.ExtCore_DescDateTime.datetimeMin)
            {
                datetime = ExtCore.ExtCore_DescDateTime.datetimeMin;
            }

            Value = datetime;
        }

        public void Checkpoint()
        {
            Checkpoint_Value = Value;
            Checkpoint_Checked = Checked;
        }

        // Clear - different from nulling.

        public void Clear()
        {
            Clear(this);
        }

        public static void Clear(ExtDesk_DateTimePicker datetimepicker)
        {
            if (datetimepicker != null)
            {
                datetimepicker.Checked = false;
                datetimepicker.SetFormatNull();
            }
        }

        public ExtDesk_ContextMenuStrip CreateContextMenuStrip()
        {
            ExtDesk_ContextMenuStrip menu = new ExtDesk_ContextMenuStrip(context);

            if (EventHandler_Activity != null)
            {
                menu.CreateMenuItem("Activity...", null, ActionActivity);
            }

            if (context.global.Developer)
            {
                MenuItemPropertiesStrip = menu.CreateMenuItem("[Internal] DateTimePicker Properties...", null, OnControlProperties);
                MenuItemPropertiesStrip.Image = ExtDesk_Icon.properties16;
            }

            return (menu);
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed == false)
            {
                if (disposing)
                {
                    Extension.Deregister();
                    EventHandler_ValueChanged = null;
                }

                base.Dispose(disposing);
            }
        }

        // Get top-level form, if present.

        public ExtDesk_Form GetTopLevelForm()
        {
            ExtDesk_Form form = ExtDesk_Control.GetTopLevelForm(this);
            return (form);
        }

        // Get top-level panel, if present.

        public ExtDesk_Panel_Form GetTopLevelPanel()
        {
            ExtDesk_Panel_Form panel = ExtDesk_Control.GetTopLevelPanel(this);
            return (panel);
        }

        public bool IsDataPresent()
        {
            if (ShowCheckBox == true)
            {
                if (Checked == true)
                {
                    return (true);
                }
                else
                {
                    return (false);
                }
            }
            else
            {
                return (false);
            }
        }

        public void OnControlProperties(Object sender, EventArgs eventargs)
        {
            ExtDesk_Compact_PropertyGrid grid = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)TopLevelControl, this);
            grid.LaunchAsModalDialog();
            grid.FreeResources();
        }

        protected override void OnEnter(EventArgs eventargs)
        {
            base.OnEnter(eventargs);

            if (ctlLabel != null)
            {
                ctlLabel.UpdateFontOnEnter();
            }
        }

        protected override void OnLeave(EventArgs eventargs)
        {
            base.OnLeave(eventargs);

            if (ctlLabel != null)
            {
                ctlLabel.UpdateFontOnLeave();
            }
        }

        // Used by some checkboxes, masked text boxes, etc. in middle of the window.

        public void OnTextChanged_Layout(Object sender, EventArgs evArgs)
        {
            ExtDesk_Panel_Form panel = GetTopLevelPanel();

            if (panel == null)
            {
                ExtDesk_Form form = GetTopLevelForm();

                if (form == null)
                {
                    return;
                }

                if (form.Initializing == true)
                {
                    return;
                }

                form.ControlsUpdated = true;

                if (dobj != null)
                {
                    form.BoundControlsUpdated = true;
                    form.BoundControlTextChanged();
                    Modified = true;
                    ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc());
                }
            }
            else
            {
                // Panels don't have IsInitialized ...

                if (panel.Initializing == true)
                {
                    return;
                }

                panel.ControlsUpdated = true;

                if (dobj != null)
                {
                    panel.BoundControlsUpdated = true;
                    panel.BoundControlTextChanged();
                    Modified = true;
                    ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc());
                }
            }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (Extension.SkipEventProcessing == true)
            {
                return;
            }

            if (Extension.Processing == true)
            {
                return;
            }

            if (Extension.PerformLockProcessing == true)
            {
                if (context.global.Processing == true)
                {
                    return;
                }
            }

            try
            {
                Extension.Processing = true;

                if (Extension.PerformLockProcessing == true)
                {
                    context.global.Processing = true;
                }

                if (context.global.Developer)
                {
                    if (context.global.FlgAutoClear)
                    {
                        ExtCore.ExtCore_Console.Clear(context);
                    }
                }
                if (EventHandler_ValueChanged != null)
                {
                    EventHandler_ValueChanged(this, eventargs);
                }
                if (ctlTextBox != null)
                {
                    SetTextBoxText();
                }
            }
            catch (Exception e)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore.ExtCore_Util.ProcessException(context, e);
            }
            finally
            {
                Extension.Processing = false;

                if (Extension.PerformLockProcessing == true)
                {
                    context.global.Processing = false;
                }
            }

        }

        // This emulates the behavior of the DateTimePicker in Delphi.
        //
        // There it defaulted to TODAY's date upon initial display of the control.
        // Here in .Net, it sometimes defaults to 1 Jan 1601.
        //
        // Thus, the problem control will look like it's empty instead of having
        // the correct date value.
        //
        // Thus, we'll force the appearance of the .Net date time picker to look
        // to operate as it did in Delphi.  Just a little UI coding enhancement
        // on my part.

        public void OnValueChanged_SetFormat(Object sender, EventArgs eventargs)
        {
            if (ShowCheckBox == true)
            {
                if (Checked == true)
                {
                    SetFormatNormal();
                }
                else
                {
                    SetFormatNull();
                }
            }
        }

        public void PrepareForLargeDate()
        {
            MinDate = new DateTime(1900, 1, 1);
            MaxDate = new DateTime(2075, 12, 31);
        }

        public void PrepareForSmallDate()
        {
            MinDate = new DateTime(1900, 1, 1);
            MaxDate = new DateTime(2075, 12, 31);
        }

        public void RegisterValueChanged(EventHandler eventhandler)
        {
            EventHandler_ValueChanged += eventhandler;
        }

        public void ResetMinMaxDates()
        {
            MinDate = this.DefaultMinDate;
            MaxDate = this.DefaultMaxDate;
        }

        public void Restore()
        {
            if ((Value != Checkpoint_Value) || (Checked != Checkpoint_Checked))
            {
                Value = Checkpoint_Value;
                Checked = Checkpoint_Checked;
                if (Checked == true)
                {
                    SetFormatNormal();
                }
                else
                {
                    SetFormatNull();
                }
            }

            if (Checked == false)
            {
                if (CustomFormat != " ")
                {
                    SetFormatNull();
                }
            }
        }

        public void Restore_WithoutFiringEvents()
        {
            Extension.SkipEventProcessing = true;
            try
            {
                Restore();
            }
            finally
            {
                Extension.SkipEventProcessing = false;
            }
        }

        public void SetFormat_IncludeSeconds()
        {
            IncludeSeconds = true;
            SetFormatNormal();
        }

        public void SetFormatNormal()
        {
            if (FlgIgnoreFormatChange == true)
            {
                return;
            }

            if (IncludeTime == true)
            {
                Format = DateTimePickerFormat.Custom;
                DateTimeFormatInfo dtfi = DateTimeFormatInfo.CurrentInfo;
                if (this.IncludeSeconds)
                {
                    CustomFormat = dtfi.ShortDatePattern + " hh:mm:ss tt";
                }
                else
                {
                    CustomFormat = dtfi.ShortDatePattern + " hh:mm tt";
                }
            }
            else
            {
                Format = DateTimePickerFormat.Short;
            }
        }

        public void SetFormatNull()
        {
            if (FlgIgnoreFormatChange == true)
            {
                return;
            }

            CustomFormat = " ";
            Format = DateTimePickerFormat.Custom;
        }

        public void SetTextBoxText()
        {
            if (Format == DateTimePickerFormat.Custom)
            {
                ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - format = " + CustomFormat);
                ctlTextBox.Text = Value.ToString(CustomFormat);
            }
            else if (Format == DateTimePickerFormat.Time)
            {
                if (IncludeSeconds)
                {
                    ctlTextBox.Text = Value.ToString("hh:mm:ss tt");
                }
                else
                {
                    ctlTextBox.Text = Value.ToString("hh:mm tt");
                }
            }
            else if (Format == DateTimePickerFormat.Long)
            {
                ctlTextBox.Text = Value.ToString(DateTimeFormatInfo.CurrentInfo.LongDatePattern);
            }
            else if (Format == DateTimePickerFormat.Short)
            {
                ctlTextBox.Text = Value.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern);
            }
            else
            {
                throw new ExtCore.ExtCore_Exception();
            }
        }

        public void SetupContextMenu()
        {
            ExtDesk_ContextMenuStrip menu = CreateContextMenuStrip();
            this.SetContextMenuStrip(menu);
        }
    }
}
#pragma warning restore IDE1006   // Naming Styles
