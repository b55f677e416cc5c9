/*
 * Builds form controls one at a time and places each at the layout's current cursor (x, y),
 * covering masked, numeric, phone, search and rich text boxes, pictures, panels, radio buttons,
 * calendars and progress bars. Most builders follow the same sequence: create the control with the
 * shared context, call VerifyReady with a control kind, set Left and Top from the cursor, add it
 * through AddControl, raise intRowHeight to the tallest control on the row, advance x, call
 * AdjBlockSize, and optionally call NewLine. Overloads that take a descriptor (ExtCore_DescObj,
 * ExtCore_DescString, ExtCore_DescBool, ExtCore_DescImage) delegate to a plain builder, attach the
 * descriptor, call Bind and register a change handler. Layout-wide flags are read at creation
 * time: DisplayOnly makes controls read-only or disabled, HideMode adds controls hidden at 0,0
 * without moving the cursor, and EventHandler_ActivatePage or EventHandler_Activity are wired into
 * each new control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
    public partial class ExtDesk_Layout
    {
        /// <summary>
        /// Reads the descriptor's format through GetDataAsString, or uses 0 when descobj is null.
        /// That int is passed as the third argument of the four-argument overload. The descriptor
        /// is attached to Dobj and bound afterwards, so it is attached only once the control has
        /// already been placed.
        /// </summary>
        public ExtDesk_MaskedTextBox CreateMaskedTextBox(string strLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL)
        {
            ExtDesk_MaskedTextBox newcontrol;
            int intFormat;
            if (descobj != null)
            {
                descobj.GetDataAsString(out intFormat);
            }
            else
            {
                intFormat = 0;
            }
            newcontrol = CreateMaskedTextBox(strLabel, intWidth, intFormat, flgNewL);
            newcontrol.Dobj = descobj;
            descobj.Bind();

            // In a display-only layout no text-changed hook is added, so OnTextChanged_Layout
            // never runs for this box.
            if (!DisplayOnly)
            {
                newcontrol.RegisterTextChanged(newcontrol.OnTextChanged_Layout);
            }
            return newcontrol;
        }

        /// <summary>
        /// Places a masked text box at the cursor. Unlike the numeric and phone builders, the label
        /// text is passed to CreateLabel as given, without AppendColonIfNecessary, and the label is
        /// not associated with the box.
        /// </summary>
        public ExtDesk_MaskedTextBox CreateMaskedTextBox(string strLabel, int IntLabelLength, int intWidth, int intMaxLength, bool flgNewL)
        {
            ExtDesk_MaskedTextBox newtextbox = new ExtDesk_MaskedTextBox(context);

            this.VerifyReady("maskedtextbox");

            // In HideMode no label is created even when strLabel is set, so a hidden box never
            // leaves a visible label on the row.
            if (!HideMode && strLabel != null)
            {
                newtextbox.ctlLabel = CreateLabel(strLabel, IntLabelLength);
            }


            newtextbox.Left = this.x;
            newtextbox.Top = this.y;
            newtextbox.Width = intWidth;
            newtextbox.MaxLength = intMaxLength;

            // The box is added before the HideMode check, so hidden boxes are still part of the
            // layout's controls.
            this.AddControl(newtextbox);

            // A hidden box is parked at 0,0 and made invisible. It returns before the row height,
            // x, ReadOnly, AdjBlockSize, NewLine and context-menu steps run, so the cursor is left
            // exactly where it was.
            if (this.HideMode == true)
            {
                newtextbox.Left = 0;
                newtextbox.Top = 0;
                newtextbox.Visible = false;
                return newtextbox;
            }

            // intRowHeight only grows, and it records the tallest control on the current row.
            if (newtextbox.Height > this.intRowHeight)
            {
                this.intRowHeight = newtextbox.Height;
            }

            // x moves past the box plus one pixel. For example, x = 120 and Width = 200 gives a
            // next x of 321.
            this.x += (newtextbox.Width + 1);

            if (DisplayOnly == true)
            {
                newtextbox.ReadOnly = true;
            }

            AdjBlockSize(newtextbox, 1, 1);

            if (flgNewL == true)
                this.NewLine();

            // The activity handler is copied onto the box before its context menu is created.
            newtextbox.EventHandler_Activity = this.EventHandler_Activity;
            newtextbox.CreateContextMenuStrip();

            return newtextbox;
        }

        /// <summary>
        /// Creates a menu strip named strName at the cursor and adds it. It calls no AdjBlockSize
        /// and changes neither x, y nor intRowHeight, so the next control starts at the same point.
        /// </summary>
        public ExtDesk_MenuStrip self(string strName, string strText)
        {
            ExtDesk_MenuStrip newcontrol = new ExtDesk_MenuStrip(context);

            this.VerifyReady("menustrip");

            newcontrol.Name = strName;
            newcontrol.Left = this.x;
            newcontrol.Top = this.y;

            newcontrol.Text = strText;

            this.AddControl(newcontrol);

            return newcontrol;
        }

        /// <summary>
        /// No size is set, so the calendar's own default Width and Height decide how far x advances
        /// and whether intRowHeight grows.
        /// </summary>
        public ExtDesk_MonthCalendar CreateMonthCalendar()
        {
            ExtDesk_MonthCalendar newcontrol = new ExtDesk_MonthCalendar(context);

            this.VerifyReady("core/monthcalendar");

            newcontrol.Left = this.x;
            newcontrol.Top = this.y;

            this.AddControl(newcontrol);

            if (newcontrol.Height > this.intRowHeight)
            {
                this.intRowHeight = newcontrol.Height;
            }

            this.x += (newcontrol.Width + 1);

            // A calendar has no ReadOnly, so display-only layouts disable it instead.
            if (DisplayOnly == true)
            {
                newcontrol.Enabled = false;
            }

            AdjBlockSize(newcontrol, 1, 1);

            return newcontrol;
        }

        /// <summary>
        /// Same as the three-argument overload, with flgNewL set to true so the cursor moves to a
        /// new line afterwards.
        /// </summary>
        public ExtDesk_NumericUpDown CreateNumericUpDown(string strLabel, int intWidth)
        {
            return CreateNumericUpDown(strLabel, intWidth, true);
        }

        /// <summary>
        /// Same as the four-argument overload with a label width, and with flgNewL set to true.
        /// </summary>
        public ExtDesk_NumericUpDown CreateNumericUpDown(string strLabel, int IntLabelLength, int intWidth)
        {
            return CreateNumericUpDown(strLabel, IntLabelLength, intWidth, true);
        }

        /// <summary>
        /// Places a numeric up-down at the cursor. A non-null label gets a colon appended if it
        /// lacks one, is created at the default label width and is associated with the control.
        /// </summary>
        public ExtDesk_NumericUpDown CreateNumericUpDown(string strLabel, int intWidth, bool flgNewL)
        {
            ExtDesk_NumericUpDown newtextbox = new ExtDesk_NumericUpDown(context);

            this.VerifyReady("numericupdown");

            if (strLabel != null)
            {
                strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
                newtextbox.ctlLabel = this.CreateLabel(strLabel);
                newtextbox.ctlLabel.AssociateControl(newtextbox);
            }

            newtextbox.Left = this.x;
            newtextbox.Top = this.y;
            newtextbox.Width = intWidth;

            this.AddControl(newtextbox);

            if (newtextbox.Height > this.intRowHeight)
            {
                this.intRowHeight = newtextbox.Height;
            }

            this.x += (newtextbox.Width + 1);

            if (DisplayOnly == true)
            {
                newtextbox.ReadOnly = true;
            }

            AdjBlockSize(newtextbox, 1, 1);

            if (flgNewL == true)
                this.NewLine();

            // Page activation is wired to ValueChanged only if EventHandler_ActivatePage is set
            // when this runs. A handler assigned later is not added to controls built earlier.
            if (EventHandler_ActivatePage != null)
            {
                newtextbox.RegisterValueChanged(EventHandler_ActivatePage);
            }
            return newtextbox;
        }

        /// <summary>
        /// Uses flgNewL = true and forwards the caller's handler.
        /// </summary>
        public ExtDesk_NumericUpDown CreateNumericUpDown(string strLabel, int intWidth, ExtCore_DescObj descobj, EventHandler eventhandler)
        {
            return CreateNumericUpDown(strLabel, intWidth, descobj, true, eventhandler);
        }

        /// <summary>
        /// Builds the control through the three-argument overload, which handles placement, the
        /// label, ReadOnly and NewLine. It then attaches and binds the descriptor and registers the
        /// caller's eventhandler for text changes. The intFormat read here is not passed on.
        /// </summary>
        public ExtDesk_NumericUpDown CreateNumericUpDown(string strLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL, EventHandler eventhandler)
        {
            int intFormat;

            if (descobj != null)
            {
                descobj.GetDataAsString(out intFormat);
            }
            else
            {
                intFormat = 0;
            }

            ExtDesk_NumericUpDown newtextbox = CreateNumericUpDown(strLabel, intWidth, flgNewL);
            newtextbox.dobj = descobj;
            descobj.Bind();

            newtextbox.RegisterTextChanged(eventhandler);

            return newtextbox;
        }

        /// <summary>
        /// Uses flgNewL = true and falls through to the overload that registers the control's own
        /// layout handler.
        /// </summary>
        public ExtDesk_NumericUpDown CreateNumericUpDown(string strLabel, int intWidth, ExtCore_DescObj descobj)
        {
            return CreateNumericUpDown(strLabel, intWidth, descobj, true);
        }

        /// <summary>
        /// Same as the overload that takes an eventhandler, except that text changes go to the
        /// control's own OnTextChanged_Layout.
        /// </summary>
        public ExtDesk_NumericUpDown CreateNumericUpDown(string strLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL)
        {
            ExtDesk_NumericUpDown newtextbox = CreateNumericUpDown(strLabel, intWidth, flgNewL);
            newtextbox.dobj = descobj;
            descobj.Bind();

            newtextbox.RegisterTextChanged(newtextbox.OnTextChanged_Layout);

            return newtextbox;
        }

        /// <summary>
        /// Same placement as the three-argument overload, but the label is created with the given
        /// IntLabelLength instead of the default width.
        /// </summary>
        public ExtDesk_NumericUpDown CreateNumericUpDown(string strLabel, int IntLabelLength, int intWidth, bool flgNewL)
        {
            ExtDesk_NumericUpDown newtextbox = new ExtDesk_NumericUpDown(context);

            this.VerifyReady("numbericupdown");

            if (strLabel != null)
            {
                strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
                newtextbox.ctlLabel = this.CreateLabel(strLabel, IntLabelLength);
                newtextbox.ctlLabel.AssociateControl(newtextbox);
            }

            newtextbox.Left = this.x;
            newtextbox.Top = this.y;
            newtextbox.Width = intWidth;

            this.AddControl(newtextbox);

            if (newtextbox.Height > this.intRowHeight)
            {
                this.intRowHeight = newtextbox.Height;
            }

            this.x += (newtextbox.Width + 1);

            if (DisplayOnly == true)
            {
                newtextbox.ReadOnly = true;
            }

            AdjBlockSize(newtextbox, 1, 1);

            if (flgNewL == true)
                this.NewLine();

            if (EventHandler_ActivatePage != null)
            {
                newtextbox.RegisterValueChanged(EventHandler_ActivatePage);
            }
            return newtextbox;
        }


        /// <summary>
        /// Places a fixed-size panel. After the panel, x advances by its width plus
        /// intButtonPadHorizontal rather than by one pixel. For example, x = 10, Width = 200 and a
        /// pad of 5 gives a next x of 215. There is no flgNewL, so the caller decides when to call
        /// NewLine.
        /// </summary>
        public ExtDesk_Panel CreatePanel(int intWidth, int intHeight)
        {
            ExtDesk_Panel panel = new ExtDesk_Panel(context);

            this.VerifyReady("panel");

            panel.Left = x;
            panel.Top = y;
            panel.Width = intWidth;
            panel.Height = intHeight;
            this.AddControl(panel);

            if (panel.Height > this.intRowHeight)
            {
                this.intRowHeight = panel.Height;
            }

            // AdjBlockSize receives the horizontal button pad and 0 here, while text boxes pass 1
            // and 1.
            AdjBlockSize(panel, intButtonPadHorizontal, 0);

            this.x += panel.Width;
            this.x += this.intButtonPadHorizontal;

            return panel;
        }

        /// <summary>
        /// Uses flgNewL = true.
        /// </summary>
        public ExtDesk_PhoneBox CreatePhoneBox(string strLabel, int intWidth)
        {
            return CreatePhoneBox(strLabel, intWidth, true);
        }

        /// <summary>
        /// Uses flgNewL = true together with the explicit label width.
        /// </summary>
        public ExtDesk_PhoneBox CreatePhoneBox(string strLabel, int IntLabelLength, int intWidth)
        {
            return CreatePhoneBox(strLabel, IntLabelLength, intWidth, true);
        }

        /// <summary>
        /// Places a phone box at the cursor with a colon-suffixed label associated with it.
        /// </summary>
        public ExtDesk_PhoneBox CreatePhoneBox(string strLabel, int intWidth, bool flgNewL)
        {
            ExtDesk_PhoneBox phoneBox = new ExtDesk_PhoneBox(context);

            this.VerifyReady("phonebox");

            // The number style is read from the layout's PhoneNumberStyle at creation time.
            phoneBox.PhoneNumberStyle = this.PhoneNumberStyle;
            if (strLabel != null)
            {
                strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
                phoneBox.ctlLabel = this.CreateLabel(strLabel);
                phoneBox.ctlLabel.AssociateControl(phoneBox);
            }

            phoneBox.Left = this.x;
            phoneBox.Top = this.y;
            phoneBox.Width = intWidth;

            // The maximum length is fixed at 20 characters whatever width is given.
            phoneBox.MaxLength = 20;

            this.AddControl(phoneBox);

            if (phoneBox.Height > this.intRowHeight)
            {
                this.intRowHeight = phoneBox.Height;
            }

            this.x += (phoneBox.Width + 1);

            if (DisplayOnly == true)
            {
                phoneBox.ReadOnly = true;
            }

            AdjBlockSize(phoneBox, 1, 1);

            if (flgNewL == true)
                this.NewLine();

            phoneBox.EventHandler_Activity = this.EventHandler_Activity;
            // The context menu is built and then attached explicitly through SetContextMenuStrip,
            // after EventHandler_Activity has been copied.
            phoneBox.SetContextMenuStrip(phoneBox.CreateContextMenuStrip());

            // For phone boxes, page activation fires on LostFocus, not on each text change.
            if (EventHandler_ActivatePage != null)
            {
                phoneBox.RegisterLostFocus(EventHandler_ActivatePage);
            }

            return phoneBox;
        }

        /// <summary>
        /// Uses flgNewL = true.
        /// </summary>
        public ExtDesk_PhoneBox CreatePhoneBox(string strLabel, int intWidth, ExtCore_DescObj descobj)
        {
            return CreatePhoneBox(strLabel, intWidth, descobj, true);
        }

        /// <summary>
        /// Builds the box through the three-argument overload, then attaches and binds the
        /// descriptor and hooks OnTextChanged_Layout. The length read from descobj is not passed
        /// on, so MaxLength stays at the fixed 20.
        /// </summary>
        public ExtDesk_PhoneBox CreatePhoneBox(string strLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL)
        {
            int intMaxLength;

            intMaxLength = descobj.GetMaxLength();

            ExtDesk_PhoneBox newphoneBox = CreatePhoneBox(strLabel, intWidth, flgNewL);
            newphoneBox.dobj = descobj;
            descobj.Bind();

            newphoneBox.RegisterTextChanged(newphoneBox.OnTextChanged_Layout);

            return newphoneBox;
        }

        /// <summary>
        /// Same as the three-argument phone overload, but the label uses the explicit
        /// IntLabelLength.
        /// </summary>
        public ExtDesk_PhoneBox CreatePhoneBox(string strLabel, int IntLabelLength, int intWidth, bool flgNewL)
        {
            ExtDesk_PhoneBox phoneBox = new ExtDesk_PhoneBox(context);

            this.VerifyReady("phonebox");
            phoneBox.PhoneNumberStyle = this.PhoneNumberStyle;

            if (strLabel != null)
            {
                strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
                phoneBox.ctlLabel = this.CreateLabel(strLabel, IntLabelLength);
                phoneBox.ctlLabel.AssociateControl(phoneBox);
            }

            phoneBox.Left = this.x;
            phoneBox.Top = this.y;
            phoneBox.Width = intWidth;
            phoneBox.MaxLength = 20;

            this.AddControl(phoneBox);

            if (phoneBox.Height > this.intRowHeight)
            {
                this.intRowHeight = phoneBox.Height;
            }

            this.x += (phoneBox.Width + 1);

            if (DisplayOnly == true)
            {
                phoneBox.ReadOnly = true;
            }

            AdjBlockSize(phoneBox, 1, 1);

            if (flgNewL == true)
                this.NewLine();

            phoneBox.EventHandler_Activity = this.EventHandler_Activity;
            phoneBox.SetContextMenuStrip(phoneBox.CreateContextMenuStrip());

            if (EventHandler_ActivatePage != null)
            {
                phoneBox.RegisterLostFocus(EventHandler_ActivatePage);
            }
            return phoneBox;
        }

        /// <summary>
        /// Uses smartLabel.Label as the label text, then stores the smart label on the created
        /// label. The call relies on e.ctlLabel existing, which needs a non-null Label.
        /// </summary>
        public ExtDesk_PhoneBox CreatePhoneBox_SmartLabel(ExtCore_SmartLabel smartLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL)
        {
            ExtDesk_PhoneBox e = CreatePhoneBox(smartLabel.Label, intWidth, descobj, flgNewL);
            e.ctlLabel.SmartLabel = smartLabel;
            // The "Rename Label..." menu item is added only when the smart label is editable, and
            // its click goes to the label's own rename handler.
            if (smartLabel.IsEditable)
            {
                e.ctlLabel.ContextMenuStrip.CreateMenuItem("Rename Label...", null, e.ctlLabel.OnClickRenameSmartLabel);
            }
            return e;
        }

        /// <summary>
        /// Sizes and places the picture box first, then sets ImageExt, so the image does not affect
        /// the layout size.
        /// </summary>
        public ExtDesk_PictureBox CreatePictureBox(int intWidth, int intHeight, Bitmap bitmap)
        {
            ExtDesk_PictureBox newpicturebox = CreatePictureBox(intWidth, intHeight);
            newpicturebox.ImageExt = bitmap;
            return (newpicturebox);
        }

        /// <summary>
        /// Places a fixed-size picture box. Like CreatePanel, it advances x by the width plus
        /// intButtonPadHorizontal and does not start a new line.
        /// </summary>
        public ExtDesk_PictureBox CreatePictureBox(int intWidth, int intHeight)
        {
            ExtDesk_PictureBox newpicturebox = new ExtDesk_PictureBox(context);

            this.VerifyReady("core/picturebox");

            newpicturebox.Left = x;
            newpicturebox.Top = y;
            newpicturebox.Width = intWidth;
            newpicturebox.Height = intHeight;
            this.AddControl(newpicturebox);

            if (newpicturebox.Height > this.intRowHeight)
            {
                this.intRowHeight = newpicturebox.Height;
            }

            AdjBlockSize(newpicturebox, intButtonPadHorizontal, 0);

            this.x += newpicturebox.Width;
            this.x += this.intButtonPadHorizontal;

            return newpicturebox;
        }

        /// <summary>
        /// The row height is compared against the intHeight argument rather than the control's
        /// Height, and AdjBlockSize gets 0 and 0 instead of the button pad.
        /// </summary>
        public ExtDesk_PictureBox CreatePictureBox(int intWidth, int intHeight, ExtCore_DescImage descimage)
        {
            ExtDesk_PictureBox newpicturebox = new ExtDesk_PictureBox(context);

            this.VerifyReady("core/picturebox");

            newpicturebox.Left = x;
            newpicturebox.Top = y;
            newpicturebox.Width = intWidth;
            newpicturebox.Height = intHeight;
            this.AddControl(newpicturebox);

            if (intHeight > this.intRowHeight)
            {
                this.intRowHeight = intHeight;
            }

            AdjBlockSize(newpicturebox, 0, 0);

            // The image descriptor is attached and bound before the image-changed hook is
            // registered.
            newpicturebox.Dimg = descimage;
            descimage.Bind();


            this.x += newpicturebox.Width;
            this.x += this.intButtonPadHorizontal;

            newpicturebox.RegisterImageChanged(newpicturebox.OnImageChanged_Layout);

            return newpicturebox;
        }

        /// <summary>
        /// The bitmap is set on the panel's inner Picturebox after the panel has been built and
        /// prepared.
        /// </summary>
        public ExtDesk_PicturePanel CreatePicturePanel(int intWidth, int intHeight, Bitmap bitmap)
        {
            ExtDesk_PicturePanel newpictureBox = CreatePicturePanel(intWidth, intHeight);
            newpictureBox.Picturebox.ImageExt = bitmap;
            return (newpictureBox);
        }

        /// <summary>
        /// Places a picture panel. AdjBlockSize uses a padding of 5 and 5, and Prepare runs only
        /// after size and position are set.
        /// </summary>
        public ExtDesk_PicturePanel CreatePicturePanel(int intWidth, int intHeight)
        {
            ExtDesk_PicturePanel newpictureBox = new ExtDesk_PicturePanel(context);

            this.VerifyReady("core/picturepanel");

            newpictureBox.Left = x;
            newpictureBox.Top = y;
            newpictureBox.Width = intWidth;
            newpictureBox.Height = intHeight;
            this.AddControl(newpictureBox);

            if (newpictureBox.Height > this.intRowHeight)
            {
                this.intRowHeight = newpictureBox.Height;
            }

            AdjBlockSize(newpictureBox, 5, 5);


            newpictureBox.Prepare();

            this.x += newpictureBox.Width;
            this.x += this.intButtonPadHorizontal;

            return newpictureBox;
        }


        /// <summary>
        /// Same as the two-argument panel builder, but it reads the inner Picturebox after Prepare
        /// has run, then binds the image descriptor to it and hooks its image-changed handler.
        /// </summary>
        public ExtDesk_PicturePanel CreatePicturePanel(int intWidth, int intHeight, ExtCore_DescImage descimage)
        {
            ExtDesk_PicturePanel newpictureBox = new ExtDesk_PicturePanel(context);
            ExtDesk_PictureBox picturebox;

            this.VerifyReady("core/picturepanel");

            newpictureBox.Left = x;
            newpictureBox.Top = y;
            newpictureBox.Width = intWidth;
            newpictureBox.Height = intHeight;
            this.AddControl(newpictureBox);

            if (intHeight > this.intRowHeight)
            {
                this.intRowHeight = intHeight;
            }

            AdjBlockSize(newpictureBox, 5, 5);


            newpictureBox.Prepare();

            picturebox = newpictureBox.Picturebox;
            picturebox.Dimg = descimage;
            descimage.Bind();

            this.x += newpictureBox.Width;
            this.x += this.intButtonPadHorizontal;

            picturebox.RegisterImageChanged(picturebox.OnImageChanged_Layout);

            return newpictureBox;
        }
    
        /// <summary>
        /// Places a print preview at the cursor and adds it. It sets no size, calls no AdjBlockSize
        /// and changes neither x nor intRowHeight.
        /// </summary>
        public ExtDesk_PrintPreviewControl CreatePrintPreview()
        {
	        ExtDesk_PrintPreviewControl newcontrol = new ExtDesk_PrintPreviewControl(context);
	
	        this.VerifyReady("printpreviewcontrol");

	        newcontrol.Left = this.x;
	        newcontrol.Top = this.y;
	
	        this.AddControl(newcontrol);

	        return newcontrol;
        }

        /// <summary>
        /// Uses a default size of 150 by 15.
        /// </summary>
        public ExtDesk_ProgressBar CreateProgressBar()
        {
            return CreateProgressBar(150, 15);
        }

        /// <summary>
        /// Width and Height are set before placement, so x advances by the requested width plus
        /// one. For example, x = 0 with a width of 150 gives a next x of 151.
        /// </summary>
        public ExtDesk_ProgressBar CreateProgressBar(int intWidth, int intHeight)
        {
	        ExtDesk_ProgressBar newcontrol = new ExtDesk_ProgressBar(context);
	
	        this.VerifyReady("progressbar");

	        newcontrol.Width = intWidth;
	        newcontrol.Height = intHeight;

	        newcontrol.Left = this.x;
	        newcontrol.Top = this.y;
	
	        this.AddControl(newcontrol);

	        this.x += (newcontrol.Width + 1);
	        if (newcontrol.Height > this.intRowHeight)
		        this.intRowHeight = newcontrol.Height;
	
	        AdjBlockSize(newcontrol, 1, 1);

	        return newcontrol;
        }

        /// <summary>
        /// Uses flgNewL = true.
        /// </summary>
        public ExtDesk_RadioButton CreateRadioButton(string str)
        {
            return CreateRadioButton(str, true);
        }

        /// <summary>
        /// Uses the layout's intLabelWidth as the button width.
        /// </summary>
        public ExtDesk_RadioButton CreateRadioButton(string str, bool flgNewL)
        {
            return CreateRadioButton(str, this.intLabelWidth, flgNewL);
        }

        /// <summary>
        /// Uses flgNewL = true with the given width.
        /// </summary>
        public ExtDesk_RadioButton CreateRadioButton(string str, int intWidth)
        {
            return CreateRadioButton(str, intWidth, true);
        }

        /// <summary>
        /// Passes false as flgChecked, so the button starts unchecked.
        /// </summary>
        public ExtDesk_RadioButton CreateRadioButton(string str, int intWidth, bool flgNewL)
        {
            return CreateRadioButton(str, intWidth, false, flgNewL);
        }

        /// <summary>
        /// Uses flgNewL = true with the bound boolean.
        /// </summary>
        public ExtDesk_RadioButton CreateRadioButton(string str, int intWidth, ExtCore_DescBool descbool)
        {
            return CreateRadioButton(str, intWidth, descbool, true);
        }

        /// <summary>
        /// Passes false as flgChecked while keeping the given height.
        /// </summary>
        public ExtDesk_RadioButton CreateRadioButton(string str, int intWidth, int intHeight, bool flgNewL)
        {
            return CreateRadioButton(str, intWidth, intHeight, false, flgNewL);
        }

        /// <summary>
        /// The initial check state comes from descbool.Data. The descriptor is attached and bound
        /// after the button is fully placed.
        /// </summary>
        public ExtDesk_RadioButton CreateRadioButton(string str, int intWidth, ExtCore_DescBool descbool, bool flgNewL)
        {
            ExtDesk_RadioButton e = CreateRadioButton(str, intWidth, descbool.Data, flgNewL);
            e.dobj = descbool;
            descbool.Bind();
            return e;
        }

        /// <summary>
        /// A height of 0 keeps the radio button's default height.
        /// </summary>
        public ExtDesk_RadioButton CreateRadioButton(string str, int intWidth, bool flgChecked, bool flgNewL)
        {
            return CreateRadioButton(str, intWidth, 0, flgChecked, flgNewL);
        }

        /// <summary>
        /// Every radio overload ends here. It places the button at the cursor shifted by the indent
        /// level, sets its text and check state, and wires page activation to CheckedChanged.
        /// </summary>
        public ExtDesk_RadioButton CreateRadioButton(string str, int intWidth, int intHeight, bool flgChecked, bool flgNewL)
        {
	        ExtDesk_RadioButton newcontrol = new ExtDesk_RadioButton(context);
	
	        this.VerifyReady("radiobutton");

	        // The indent is intIndentLevel * intIndent pixels. For example, x = 10, level 2 and an
	        // indent of 15 give Left = 40.
	        newcontrol.Left = this.x + intIndentLevel * this.intIndent;
	        newcontrol.Top = this.y;
	        newcontrol.Width = intWidth;
            // A height of 0 means the button keeps its default height.
            if (intHeight != 0)
            {
                newcontrol.Height = intHeight;
            }
	        newcontrol.Text = str;
	        newcontrol.Checked = flgChecked;
	
	        this.AddControl(newcontrol);

	        if (newcontrol.Height > this.intRowHeight)
		        this.intRowHeight = newcontrol.Height;

	        // x is recomputed from Left, so the indent carries over. With Left = 40 and Width =
	        // 100, the next x is 141.
	        this.x = newcontrol.Left + newcontrol.Width + 1;

	        AdjBlockSize(newcontrol, 0, 0);

            // When this flag is set, y is pulled up 6 pixels before any NewLine, which tightens
            // the gap between stacked radio buttons.
            if (this.AdjustVerticalSpacingBetweenRadioButtons == true)
            {
                this.y -= 6;
            }

	        if (flgNewL == true)
		        this.NewLine();

	        if (EventHandler_ActivatePage != null)
	        {
		        newcontrol.RegisterCheckedChanged(EventHandler_ActivatePage);
	        }

	        return newcontrol;
        }

        /// <summary>
        /// When the list is taller than the current row, the row height becomes the list height
        /// plus 5. For example, a height of 100 against a row height of 20 gives 105.
        /// </summary>
        public ExtDesk_RadioButtonList CreateRadioButtonList(int intWidth, int intHeight)
        {
            ExtDesk_RadioButtonList newcontrol = new ExtDesk_RadioButtonList(context);

            newcontrol.Left = this.x;
            newcontrol.Top = this.y;
            newcontrol.Width = intWidth;
            newcontrol.Height = intHeight;

            this.AddControl(newcontrol);

            if (newcontrol.Height > this.intRowHeight)
                this.intRowHeight = newcontrol.Height + 5;

            AdjBlockSize(newcontrol, intButtonPadHorizontal, 0);

            this.x += newcontrol.Width;
            this.x += this.intButtonPadHorizontal;

            return newcontrol;
        }

        /// <summary>
        /// Same as the two-argument list builder, but it first calls VerifyReady with "listbox" and
        /// sets the list's Text to strLabel.
        /// </summary>
        public ExtDesk_RadioButtonList CreateRadioButtonList(string strLabel, int intWidth, int intHeight)
        {
            ExtDesk_RadioButtonList newcontrol = new ExtDesk_RadioButtonList(context);

            this.VerifyReady("listbox");

            newcontrol.Text = strLabel;

            newcontrol.Left = this.x;
            newcontrol.Top = this.y;
            newcontrol.Width = intWidth;
            newcontrol.Height = intHeight;

            this.AddControl(newcontrol);

            if (newcontrol.Height > this.intRowHeight)
                this.intRowHeight = newcontrol.Height + 5;

            AdjBlockSize(newcontrol, intButtonPadHorizontal, 0);

            this.x += newcontrol.Width;
            this.x += this.intButtonPadHorizontal;

            return newcontrol;
        }

        /// <summary>
        /// Looks up the descriptor by name with GetDescriptor and delegates to the descriptor
        /// overload.
        /// </summary>
        public ExtDesk_RichTextBox CreateRichTextBox(int intWidth, int intHeight, string strName)
        {
            ExtCore_DescObj descobj = this.GetDescriptor(strName);

	        return CreateRichTextBox(intWidth, intHeight, descobj);
        }

        /// <summary>
        /// When descobj is null, the box shows "&lt;not found&gt;" and the format is 0. Otherwise
        /// the text comes from GetDataAsString.
        /// </summary>
        public ExtDesk_RichTextBox CreateRichTextBox(int intWidth, int intHeight, ExtCore_DescObj descobj)
        {
	        string strInitial;
	        int intFormat;

            if (descobj == null)
            {
                strInitial = "<not found>";
                intFormat = 0;
            }
            else
            {
                strInitial = descobj.GetDataAsString(out intFormat);
            }

	        ExtDesk_RichTextBox richtextbox = CreateRichTextBox(strInitial, intWidth, intHeight, ExtDesk_Form_Options.Nothing);
	        richtextbox.Dobj = descobj;

            // The layout text-changed hook is registered before Bind.
            richtextbox.RegisterTextChanged(richtextbox.OnTextChanged_Layout);

	        descobj.Bind();

	        if (DisplayOnly == true)
	        {
		        richtextbox.ReadOnly = true;
	        }

	        return richtextbox;
        }

        /// <summary>
        /// For a string descriptor, the int returned through GetDataAsString is passed as the
        /// intMaxLength argument of the five-argument builder. The hook, Bind and ReadOnly steps
        /// follow in the same order as the ExtCore_DescObj overload.
        /// </summary>
        public ExtDesk_RichTextBox CreateRichTextBox(int intWidth, int intHeight, ExtCore_DescString descstr)
        {
            string strInitial;
            int intFormat;

            strInitial = descstr.GetDataAsString(out intFormat);

            ExtDesk_RichTextBox richtextbox = CreateRichTextBox(strInitial, intWidth, intHeight, intFormat, ExtDesk_Form_Options.Nothing);
            richtextbox.Dobj = descstr;

            richtextbox.RegisterTextChanged(richtextbox.OnTextChanged_Layout);

            descstr.Bind();

            if (DisplayOnly == true)
            {
                richtextbox.ReadOnly = true;
            }

            return richtextbox;
        }

        /// <summary>
        /// Creates a box with Width and Height 0 and MaxLength from the descriptor. It calls no
        /// AdjBlockSize, does not change intRowHeight and does not advance x.
        /// </summary>
        public ExtDesk_RichTextBox CreateRichTextBox(ExtCore_DescString descstr)
        {
            ExtDesk_RichTextBox richTextBox = new ExtDesk_RichTextBox(context);

            this.VerifyReady("richtextbox");

            richTextBox.Left = this.x;
            richTextBox.Top = this.y;
            richTextBox.Width = 0;
            richTextBox.Height = 0;

            richTextBox.MaxLength = descstr.MaxLength;
            richTextBox.Dobj = descstr;

            richTextBox.RegisterTextChanged(richTextBox.OnTextChanged_Layout);

            // The descriptor is bound before the box is added to the layout.
            descstr.Bind();

            this.AddControl(richTextBox);

            if (DisplayOnly == true)
            {
                richTextBox.ReadOnly = true;
            }

            if (this.EventHandler_ActivatePage != null)
            {
                richTextBox.RegisterLostFocus(EventHandler_ActivatePage);
            }

            return richTextBox;
        }

        /// <summary>
        /// Sets the box's text and size and grows the row height from intHeight, but it does not
        /// advance x and does not start a new line.
        /// </summary>
        public ExtDesk_RichTextBox CreateRichTextBox(string str, int intWidth, int intHeight, ExtDesk_Form_Options formoptions)
        {
            ExtDesk_RichTextBox richtextbox = new ExtDesk_RichTextBox(context);

            this.VerifyReady("richtextbox");

            richtextbox.Left = this.x;
            richtextbox.Top = this.y;
            richtextbox.Width = intWidth;
            richtextbox.Height = intHeight;
            richtextbox.Text = str;

            this.AddControl(richtextbox);

            if (intHeight > this.intRowHeight)
            {
                this.intRowHeight = intHeight;
            }

            if (DisplayOnly == true)
            {
                richtextbox.ReadOnly = true;
            }

            AdjBlockSize(richtextbox, 0, 0);

            if (this.EventHandler_ActivatePage != null)
	        {
                richtextbox.RegisterLostFocus(EventHandler_ActivatePage);
            }

            return (richtextbox);
        }

        /// <summary>
        /// Same as the four-argument string builder, with MaxLength also set before the text is
        /// assigned.
        /// </summary>
        public ExtDesk_RichTextBox CreateRichTextBox(string str, int intWidth, int intHeight, int intMaxLength, ExtDesk_Form_Options formoptions)
        {
	        ExtDesk_RichTextBox newcontrol = new ExtDesk_RichTextBox(context);
	
	        this.VerifyReady("richtextbox");

	        newcontrol.Left = this.x;
	        newcontrol.Top = this.y;
	        newcontrol.Width = intWidth;
	        newcontrol.Height = intHeight;
	        newcontrol.MaxLength = intMaxLength;
	        newcontrol.Text = str;
	
	        this.AddControl(newcontrol);

	        if (intHeight > this.intRowHeight)
		        this.intRowHeight = intHeight;

    	    if (DisplayOnly == true)
            {
	            newcontrol.ReadOnly = true;
            }

	        AdjBlockSize(newcontrol, 0, 0);

	        if (this.EventHandler_ActivatePage != null)
	        {
		        newcontrol.RegisterLostFocus(EventHandler_ActivatePage);
	        }

	        return newcontrol;
        }

        /// <summary>
        /// Unlike the string builders, this one advances x by the width plus intGroupPad and can
        /// call NewLine.
        /// </summary>
        public ExtDesk_RichTextBox CreateRichTextBox(int intWidth, int intHeight, bool flgNewL)
        {
            ExtDesk_RichTextBox newcontrol = new ExtDesk_RichTextBox(context);

            this.VerifyReady("richtextbox");

            newcontrol.Left = this.x;
            newcontrol.Top = this.y;
            newcontrol.Width = intWidth;
            newcontrol.Height = intHeight;

            this.AddControl(newcontrol);

            if (intHeight > this.intRowHeight)
            {
                this.intRowHeight = intHeight;
            }

            AdjBlockSize(newcontrol, 0, 0);

            if (DisplayOnly == true)
            {
                newcontrol.ReadOnly = true;
            }

            this.x += newcontrol.Width;
            this.x += this.intGroupPad;

            if (flgNewL == true)
            {
                this.NewLine();
            }

            if (this.EventHandler_ActivatePage != null)
            {
                newcontrol.RegisterLostFocus(EventHandler_ActivatePage);
            }

            return newcontrol;
        }



        /// <summary>
        /// As CreateRichTextBox(intWidth, intHeight, flgNewL); with anchorall the box is anchored
        /// on all sides, so it grows and shrinks with the layout's panel.
        /// </summary>
        public ExtDesk_RichTextBox CreateRichTextBox(int intWidth, int intHeight, bool flgNewL = false, bool anchorall = false)
        {
            // C# overload resolution picks the three-parameter (int, int, bool) overload here,
            // because it needs no default-filled parameter, so this call does not recurse.
            ExtDesk_RichTextBox newcontrol = CreateRichTextBox(intWidth, intHeight, flgNewL);
            if (anchorall)
            {
                newcontrol.AnchorAllSides();
            }
            return newcontrol;
        }

        /// <summary>
        /// Looks up the descriptor by name with GetDescriptor and delegates to the descriptor
        /// overload.
        /// </summary>
        public ExtDesk_RichTextPanel CreateRichTextPanel(int intWidth, int intHeight, string strName)
        {
            ExtCore_DescObj descobj = GetDescriptor(strName);
            return CreateRichTextPanel(intWidth, intHeight, descobj);
        }

        /// <summary>
        /// Builds the panel from the descriptor's text, or "&lt;not found&gt;" when descobj is
        /// null, then binds the descriptor to the panel's inner richtextbox. In display-only
        /// layouts SetReadOnly is called on the whole panel.
        /// </summary>
        public ExtDesk_RichTextPanel CreateRichTextPanel(int intWidth, int intHeight, ExtCore_DescObj descobj)
        {
	        string strInitial;
	        int intFormat;

	        this.VerifyReady("richtextpanel");

	        if (descobj == null)
	        {
		        strInitial = "<not found>";
		        intFormat = 0;
	        }
	        else
	        {
		        strInitial = descobj.GetDataAsString(out intFormat);
	        }

	        ExtDesk_RichTextPanel richtextbox = CreateRichTextPanel(strInitial, intWidth, intHeight, ExtDesk_Form_Options.Nothing);
	        richtextbox.richtextbox.Dobj = descobj;
            richtextbox.richtextbox.RegisterTextChanged(richtextbox.richtextbox.OnTextChanged_Layout);

	        descobj.Bind();

	        if (DisplayOnly == true)
	        {
		        richtextbox.SetReadOnly(true);
	        }

	        return richtextbox;
        }

        /// <summary>
        /// Creates a panel with Width and Height 0 and does not change intRowHeight. x still
        /// advances, by 0 plus intGroupPad. The inner box's descriptor and hooks are set before
        /// Bind and before the panel is added.
        /// </summary>
        public ExtDesk_RichTextPanel CreateRichTextPanel(ExtCore_DescObj descobj)
        {
	        ExtDesk_RichTextPanel richtextpanel = new ExtDesk_RichTextPanel(context);

	        this.VerifyReady("richtextpanel");

            // Prepare runs before any inner richtextbox member is used.
            richtextpanel.Prepare();

	        richtextpanel.Left = this.x;
	        richtextpanel.Top = this.y;
	        richtextpanel.Width = 0;
	        richtextpanel.Height = 0;
	        richtextpanel.richtextbox.Dobj = descobj;
            richtextpanel.richtextbox.RegisterTextChanged(richtextpanel.richtextbox.OnTextChanged_Layout);

	        if (EventHandler_ActivatePage != null)
	        {
                richtextpanel.richtextbox.RegisterLostFocus(EventHandler_ActivatePage);
	        }

	        descobj.Bind();

	        this.AddControl(richtextpanel);

	        AdjBlockSize(richtextpanel, 0, 0);

	        this.x += richtextpanel.Width;
	        this.x += this.intGroupPad;

	        if (DisplayOnly == true)
	        {
		        richtextpanel.SetReadOnly(true);
	        }
	        
	        return richtextpanel;
        }

        /// <summary>
        /// Prepare runs before placement. Text is set on the panel itself, and page activation is
        /// wired to LostFocus on the inner richtextbox.
        /// </summary>
        public ExtDesk_RichTextPanel CreateRichTextPanel(string str, int intWidth, int intHeight, ExtDesk_Form_Options formoptions)
        {
	        ExtDesk_RichTextPanel newcontrol = new ExtDesk_RichTextPanel(context);

	        this.VerifyReady("richtextpanel");

            newcontrol.Prepare();

	        newcontrol.Left = this.x;
	        newcontrol.Top = this.y;
	        newcontrol.Width = intWidth;
	        newcontrol.Height = intHeight;
	        newcontrol.Text = str;

	        this.AddControl(newcontrol);

	        if (intHeight > this.intRowHeight)
		        this.intRowHeight = intHeight;

    	    if (DisplayOnly == true)
            {
	            newcontrol.SetReadOnly(true);
            }

	        AdjBlockSize(newcontrol, 0, 0);

	        this.x += newcontrol.Width;
	        this.x += this.intGroupPad;

	        if (this.EventHandler_ActivatePage != null)
	        {
                newcontrol.richtextbox.RegisterLostFocus(EventHandler_ActivatePage);
            }

	        return newcontrol;
        }

        /// <summary>
        /// CopyButtonOnly is assigned before Prepare is called.
        /// </summary>
        public ExtDesk_RichTextPanel CreateRichTextPanel(int intWidth, int intHeight, bool flgNewL, bool CopyButtonOnly = false)
        {
            ExtDesk_RichTextPanel newcontrol = new ExtDesk_RichTextPanel(context);

            this.VerifyReady("richtextpanel");
            newcontrol.CopyButtonOnly = CopyButtonOnly;
            newcontrol.Prepare();

            newcontrol.Left = this.x;
            newcontrol.Top = this.y;
            newcontrol.Width = intWidth;
            newcontrol.Height = intHeight;

            this.AddControl(newcontrol);

            if (intHeight > this.intRowHeight)
            {
                this.intRowHeight = intHeight;
            }

            AdjBlockSize(newcontrol, 0, 0);

            this.x += newcontrol.Width;
            this.x += this.intGroupPad;

            if (DisplayOnly == true)
            {
                newcontrol.SetReadOnly(true);
            }

            if (flgNewL == true)
            {
                this.NewLine();
            }

            if (this.EventHandler_ActivatePage != null)
            {
                newcontrol.richtextbox.RegisterLostFocus(EventHandler_ActivatePage);
            }

            return newcontrol;
        }

        /// <summary>
        /// Moves y down 10 pixels without touching x or intRowHeight.
        /// </summary>
        public void CreateRowSpacer10()
        {
            y += 10;
        }

        /// <summary>
        /// Moves y down 5 pixels without touching x or intRowHeight.
        /// </summary>
        public void CreateRowSpacer5()
        {
            y += 5;
        }

        /// <summary>
        /// Places a search box. Its label and its ReadOnly flag go to the inner TextBox, while
        /// size, position and MaxLength go to the outer control.
        /// </summary>
        public ExtDesk_SearchBox CreateSearchBox(string strLabel, int intWidth, int intMaxLength, bool flgNewL)
        {
	        ExtDesk_SearchBox newtextbox = new ExtDesk_SearchBox(context);

	        this.VerifyReady("core/searchbox");

	        if (this.HideMode == false && strLabel != null)
	        {
		        strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
		        newtextbox.TextBox.ctlLabel = this.CreateLabel(strLabel);
	        }

	        newtextbox.Left = this.x;
	        newtextbox.Top = this.y;
	        newtextbox.Width = intWidth;
	        newtextbox.MaxLength = intMaxLength;

	        this.AddControl(newtextbox);

	        // In HideMode the search box is parked at 0,0 and made invisible. It returns before
	        // the row height, x, ReadOnly, AdjBlockSize and NewLine steps, so the cursor does not
	        // move.
	        if (this.HideMode == true)
	        {
		        newtextbox.Left = 0;
		        newtextbox.Top = 0;
		        newtextbox.Visible = false;
		        return newtextbox;
	        }

	        if (newtextbox.Height > this.intRowHeight)
	        {
		        this.intRowHeight = newtextbox.Height;
	        }

	        this.x += (newtextbox.Width + 1);

	        if (DisplayOnly == true)
	        {
		        newtextbox.TextBox.ReadOnly = true;
	        }

	        AdjBlockSize(newtextbox, 1, 1);
	        if (flgNewL == true)
		        this.NewLine();

	        return newtextbox;
        }


        /// <summary>
        /// Uses flgNewL = true.
        /// </summary>
        public ExtDesk_TextBox CreateSearchTextBox(string strLabel, int intWidth, int intMaxLength)
        {
            return CreateSearchTextBox(strLabel, intWidth, intMaxLength, true);
        }

        /// <summary>
        /// Builds a plain ExtDesk_TextBox that follows the masked-box pattern, with the HideMode
        /// early return. Its label gets a colon if needed, and SetupContextMenu runs after
        /// EventHandler_Activity is copied.
        /// </summary>
        public ExtDesk_TextBox CreateSearchTextBox(string strLabel, int intWidth, int intMaxLength, bool flgNewL)
        {
            ExtDesk_TextBox textbox = new ExtDesk_TextBox(context);

            this.VerifyReady("searchtextbox");

            if (this.HideMode == false && strLabel != null)
            {
                strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
                textbox.ctlLabel = this.CreateLabel(strLabel);
            }

            textbox.Left = this.x;
            textbox.Top = this.y;
            textbox.Width = intWidth;
            textbox.MaxLength = intMaxLength;

            this.AddControl(textbox);

            // Hidden boxes are added but parked invisibly at 0,0, and the method returns before
            // the cursor moves.
            if (this.HideMode == true)
            {
                textbox.Left = 0;
                textbox.Top = 0;
                textbox.Visible = false;
                return textbox;
            }

            if (textbox.Height > this.intRowHeight)
            {
                this.intRowHeight = textbox.Height;
            }

            this.x += (textbox.Width + 1);

            if (DisplayOnly == true)
            {
                textbox.ReadOnly = true;
            }

            AdjBlockSize(textbox, 1, 1);

            if (flgNewL == true)
                this.NewLine();

            textbox.EventHandler_Activity = this.EventHandler_Activity;

            textbox.SetupContextMenu();

            return textbox;
        }

        /// <summary>
        /// Uses flgNewL = true.
        /// </summary>
        public ExtDesk_TextBox CreateSearchTextBox(string strLabel, int intWidth, ExtCore_DescObj descobj)
        {
            return CreateSearchTextBox(strLabel, intWidth, descobj, true);
        }

        /// <summary>
        /// MaxLength comes from descobj.GetMaxLength before the box is built, and the descriptor is
        /// then stored in dobj.
        /// </summary>
        public ExtDesk_TextBox CreateSearchTextBox(string strLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL)
        {
            int intMaxLength = descobj.GetMaxLength();

            ExtDesk_TextBox newtextbox = CreateSearchTextBox(strLabel, intWidth, intMaxLength, flgNewL);
            newtextbox.dobj = descobj;

            return newtextbox;
        }

    }
}
