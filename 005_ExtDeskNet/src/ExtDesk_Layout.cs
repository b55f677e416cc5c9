/*
 * Holds the layout state used to place and size WinForms controls inside an owner control, and
 * copies descriptor data into those controls for display. A constructor fixes the owner and the
 * starting rectangle and puts the x/y cursor at its top-left corner. AddControl adds each new
 * control to CtrlsCurrent and widens the occupied size of an ExtDesk_Panel owner. AdjBlockSize
 * grows the current block to cover a placed control. BindDisplay walks a control tree, filling
 * each bound control from its descriptor with the control's event processing held off, and
 * BindUpdate hands a collection to its static counterpart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
   {
   public partial class ExtDesk_Layout
      {
      /// <summary>
      /// Passed with a method name and a number to every ExtCore_Exception and console log written
      /// in this file, so each error names its source.
      /// </summary>
      private const string SourceFilePath_Layout = "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_Layout.CS";

      /// <summary>
      /// Static, so one setting is shared by every layout instance.
      /// </summary>
      public static bool UseDateTimePickerNullLogic = false;

      public ExtCore_Context context { get; set; }
      public bool AdjustVerticalSpacingBetweenCheckboxes { get; set; }
      public bool AdjustVerticalSpacingBetweenRadioButtons { get; set; }
      /// <summary>
      /// Starts equal to ControlOwnerInitial; the constructor sets both to the same control.
      /// </summary>
      private Control ControlOwnerCurrent { get; set; }               //   Control (Panel or GroupBox) we work within 
      private Control ControlOwnerInitial  { get; set; }              //   Control (Panel or GroupBox) we work within 
      public Control ctlCurrent { get; set; }                         //   debug find
      public ExtDesk_GroupBox ctlGroup { get; set; }                  //   debug find
      public ExtDesk_GroupPanel ctlGroupPanel { get; set; }           //   debug find
      public ExtDesk_MaskedTextBox ctlMaskedTextBox { get; set; }     //   debug find
      public ExtDesk_MenuStrip ctlMenuStrip { get; set; }             //   debug find
      public ExtDesk_PrintPreviewControl ctlPrintPreview { get; set; }//   debug find
      public ExtDesk_Ctl_SpinProgress ctlSpinProgress { get; set; }   //   debug find
      public ExtDesk_TabControl ctlTabControl { get; set; }           //   debug find
      public ExtDesk_TabPage ctlTabPage { get; set; }                 //   debug find
      public ExtDesk_ToolTip ctlToolTip { get; set; }                 //   debug find
      public ExtDesk_WebBrowser ctlWebBrowser { get; set; }           //   debug find
      /// <summary>
      /// AddControl inserts here, so whatever collection this points to receives every new control;
      /// the constructor starts it at the initial owner's Controls.
      /// </summary>
      public System.Windows.Forms.Control.ControlCollection CtrlsCurrent { get; set; }//   Control Collection we build controls into !
      public System.Drawing.Font CurrentFont { get; set; }            //   User preferred font
      public bool Debug { get; set; }
      public bool DesignAsPanel { get; set; }
      public bool DisplayOnly { get; set; }                           //   Use to display items with no way to update same
      public bool EnforceProtocol { get; set; }
      public EventHandler EventHandler_ActivatePage { get; set;   }   //   EventHandler_ActivatePage()
      public EventHandler EventHandler_Activity { get; set;   }       //   EventHandler_Activity()
      public bool FlgColumnOpen { get; set; }                         //   Use to store context data only - Used by PaintOpenColumn/PaintCloseColumn methods
      public bool FlgGroupOpen { get; set; }                          //   Use to store context data only - Used by PaintOpenGroup/PaintCloseGroup methods
      public bool FlgGroupPanelOpen { get; set; }                     //   Use to store context data only - Used by PaintOpenGroupPanel/PaintCloseGroupPanel methods
      public bool FlgReadyToCreateControls { get; set; }              //   Use to store context data only - Used by IsReadyToCreate Controls method
      public bool FlgSectionOpen { get; set; }                        //   Use to store context data only - Used by PaintOpenSection/PaintCloseSection methods
      public ExtDesk_Form_Options formoptions { get; set; }
      public System.Drawing.Graphics Graphics { get; set; }
      public int Height { get; set; }                                 //   Context dependent
      public bool HideMode { get; set; }
      public bool Initializing { get; set; } = true;
      /// <summary>
      /// Block extents only grow: AdjBlockSize raises intBlockHeight and IntBlockWidth and never
      /// lowers them.
      /// </summary>
      public int intBlockHeight { get; set; }                         //   Context dependent - varies as blocks are filled in
      public int IntBlockWidth { get; set; }                          //   Context dependent - varies as blocks are filled in
      public int intBlockX { get; set; }                              //   Context dependent - varies as blocks are filled in
      public int intBlockY { get; set; }                              //   Context dependent - varies as blocks are filled in
      public int intButtonPadHorizontal { get; set; } = 8;            //   Context dependent
      public int intButtonPadVertical { get; set; } = 4;              //   Context dependent
      public int intChartPadHorizontal { get; set; }                  //   Context dependent
      public int intChartPadVertical { get; set; }                    //   Context dependent
      public int intColumnPad { get; set; } = 8;                      //   Context dependent
      public int intGroupMinHeight { get; set; } = 10;                //   Context dependent
      public int intGroupMinWidth { get; set; } = 100;                //   Context dependent
      public int intGroupPad { get; set; } = 8;                       //   Context dependent
      public int intGroupPadTop { get; set; } = 16;                   //   Context dependent
      public int intIndent { get; set; } = 16;                        //   Context dependent
      public int intIndentLevel { get; set; }                         //   Context dependent
      public int intJustClosedHeight { get; set; }                    //   Context dependent
      public int intJustClosedWidth { get; set; }                     //   Context dependent
      public int intLabelLength { get; set; }                         //   Context dependent
      public int intLabelPad { get; set; } = 4;                       //   Context dependent
      public int intLabelWidth { get; set; } = 100;                   //   Context dependent
      public int intLabelWidthDefault { get; set; } = 100;            //   Context dependent
      public int intPadHorizontal { get; set; } = 4;                  //   Context dependent
      public int intPadVertical { get; set; } = 4;                    //   Context dependent
      public int intRowHeight { get; set; }                           //   Context dependent
      public int intSectionPad { get; set; } = 4;                     //   Context dependent
      public System.Drawing.Font LabelFont { get; set; }              //   Context dependent
      public int Left { get; set; }                                   //   Context dependent
      public ExtCore.ExtCore_ArrayList PaintItems { get; set; }
      public ExtDesk_Panel panelLayout { get; set; }                  //   Context dependent
      public int PhoneNumberStyle { get; set; } = 0xBDE7;
      public ExtCore_SqlTable sqltable { get; set; }
      public Stack Stack { get; set; } = new Stack();                 //   Contains context records
      public int Top { get; set; }                                    //   Context dependent
      public int Width { get; set; }                                  //   Context dependent
      /// <summary>
      /// x and y form the placement cursor; the constructor starts them at Left and Top.
      /// </summary>
      public int x { get; set; }                                      //   Context dependent
      public int xLeftBorder { get; set; } = 7;                       //   Context dependent
      public int xLeftMargin { get; set; }                            //   Context dependent
      public int y { get; set; }                                      //   Context dependent
      public int yTopBorder { get; set; } = 6;                        //   Context dependent
      public int yTopMargin { get; set; } = 10;                       //   Context dependent

      /// <summary>
      /// Uses the owner's top-level control as the form and the owner's full client size from
      /// (0,0). The cast throws InvalidCastException when the top-level control is a form of
      /// another type.
      /// </summary>
      public ExtDesk_Layout(ExtCore_Context context, Control controlOwnerInitial) : this(context, (ExtDesk_Form)controlOwnerInitial.TopLevelControl, controlOwnerInitial, 0, 0, controlOwnerInitial.Width, controlOwnerInitial.Height)
         {
         }//End Constructor

      /// <summary>
      /// Same as the full constructor with a start at (0,0) and the owner's current Width and
      /// Height.
      /// </summary>
      public ExtDesk_Layout(ExtCore_Context context, ExtDesk_Form form, Control controlOwnerInitial) : this(context, form, controlOwnerInitial, 0, 0, controlOwnerInitial.Width, controlOwnerInitial.Height)
         {
         }//End Constructor

      /// <summary>
      /// Sets owner, form and starting rectangle, then puts the cursor at the rectangle's top-left.
      /// Call this before AddControl, because CtrlsCurrent is only set here.
      /// </summary>
      public ExtDesk_Layout(ExtCore_Context context, ExtDesk_Form Form, Control controlOwnerInitial, int intLeft, int intTop, int intWidth, int intHeight)
         {
         this.context = context;
         form = Form;
         ControlOwnerInitial = controlOwnerInitial;
         ControlOwnerCurrent = controlOwnerInitial;

         // A group box owner gets an inset start point when the caller passes zero: Left 0 becomes
         // 5 and Top 0 becomes 12. A non-zero value is kept exactly as given, so a caller passing
         // Left 3 gets 3, not 8.
         if (controlOwnerInitial is ExtDesk_GroupBox g)
            {
            if (intLeft == 0)
               {
               intLeft = intLeft + 5;
               }

            if (intTop == 0)
               {
               intTop = intTop + 12;
               }
            }

         Left = intLeft;
         Top = intTop;
         Width = intWidth;
         Height = intHeight;

         // New controls go straight into the owner's collection until CtrlsCurrent is pointed
         // somewhere else.
         CtrlsCurrent = controlOwnerInitial.Controls;

         x = Left;
         y = Top;
         }//End Constructor

      /// <summary>
      /// Adds the control and then applies the context theme to it, so a theme is applied only to
      /// controls that are already parented.
      /// </summary>
      public void AddControl(System.Windows.Forms.Control control)
         {
         CtrlsCurrent.Add(control);
         control.SetTheme(context);

         // Grow the occupied size of the parent panel when it is not adequate to hold the control

         if (CtrlsCurrent == ControlOwnerInitial.Controls && ControlOwnerInitial is ExtDesk_Panel dp)
            {
            if (control.Right > dp.WidthOccupied) dp.WidthOccupied = control.Right;
            if (control.Bottom > dp.HeightOccupied) dp.HeightOccupied = control.Bottom;
            }
         }

      /// <summary>
      /// Grows the current block so it covers the control plus padding, measured from the block's
      /// origin. Example: intBlockX 100, control Left 120, Width 80, intPadX 8 gives 108;
      /// IntBlockWidth 90 becomes 108, while 120 stays 120. Height is handled the same way from
      /// intBlockY.
      /// </summary>
      public void AdjBlockSize(Control control, int intPadX, int intPadY)
         {
         int intDistAcross = control.Left + control.Width + intPadX - intBlockX;
         if (intDistAcross > IntBlockWidth) IntBlockWidth = intDistAcross;
         int intDistDown = control.Top + control.Height + intPadY - intBlockY;
         if (intDistDown > intBlockHeight) intBlockHeight = intDistDown;
         }//End Adjust

      /// <summary>
      /// Binds the whole tree under the initial owner, not just under CtrlsCurrent.
      /// </summary>
      public void BindDisplay()
         {
         BindDisplay(ControlOwnerInitial.Controls);
         }

      public void BindDisplay(System.Windows.Forms.Control.ControlCollection controlcollection)
         {
         BindDisplayStatic(context, controlcollection);
         }//End method

      /// <summary>
      /// Convenience overload that binds the children of a single control.
      /// </summary>
      public static void BindDisplayStatic(ExtCore_Context context, System.Windows.Forms.Control control)
         {
         BindDisplayStatic(context, control.Controls);
         }

      /// <summary>
      /// Walks each control in the collection and fills it from its descriptor according to the
      /// first type that matches. Only controls that match no branch are searched for children.
      /// Each assignment runs with Extension.SkipEventProcessing set to true inside try and reset
      /// in finally, so the flag is cleared again even when the assignment throws.
      /// </summary>
      public static void BindDisplayStatic(ExtCore_Context context, System.Windows.Forms.Control.ControlCollection controlcollection)
         {
         ExtCore_DescObj      DescObj;
         string               String;
         // One variable receives the length from every GetDataAsString call in this pass; each
         // call overwrites it.
         int                  intOffset  = 0;

         foreach (System.Windows.Forms.Control control in controlcollection)
            {
            if (control != null)
               {
               // Decimal and integer boxes cast dobj straight to the expected descriptor type. A
               // descriptor of another type throws InvalidCastException here, while null passes
               // through and is skipped.
               if (control is ExtDesk_DecimalBox DecimalBox)
                  {
                  ExtCore_DescDecimal d = (ExtCore_DescDecimal)(ExtCore_DescObj)DecimalBox.dobj;

                  if (d != null)
                     {
                     // The value is copied only when the descriptor's BindDisplay flag is set.
                     // SaveUndoText runs after the flag is reset, once the new Data is in place.
                     if (d.BindDisplay)
                        {
                        try
                           {
                           DecimalBox.Extension.SkipEventProcessing = true;
                           DecimalBox.Data = d.Data;
                           }
                        finally
                           {
                           DecimalBox.Extension.SkipEventProcessing = false;
                           }

                        DecimalBox.SaveUndoText();
                        }
                     }
                  }
               else if (control is ExtDesk_IntegerBox IntegerBox)
                  {
                  ExtCore_DescInteger i = (ExtCore_DescInteger)(ExtCore_DescObj)IntegerBox.dobj;

                  if (i != null)
                     {
                     if (i.BindDisplay)
                        {
                        try
                           {
                           IntegerBox.Extension.SkipEventProcessing = true;
                           IntegerBox.Data = i.Data;
                           }
                        finally
                           {
                           IntegerBox.Extension.SkipEventProcessing = false;
                           }

                        IntegerBox.SaveUndoText();
                        }
                     }
                  }
               else if (control is ExtDesk_PhoneBox PhoneBox)
                  {
                  DescObj = PhoneBox.dobj;

                  if (DescObj != null)
                     {
                     if (DescObj.BindDisplay)
                        {
                        // The trimmed descriptor text is formatted according to the application ID
                        // and the box's PhoneNumberStyle. Empty text shows the box's initial text
                        // instead.
                        String = DescObj.GetDataAsString(out intOffset);
                        String = String.TrimEnd();

                        try
                           {
                           PhoneBox.Extension.SkipEventProcessing = true;

                           if (String.Length == 0)
                              {
                              PhoneBox.Text = PhoneBox.GetInitialText();
                              }
                           else if (context.@global.ApplID == 41934)
                              {
                              if (String.Length == 10)
                                 {
                                 PhoneBox.Text = "(" + String.Substring(0, 3) + ") " + String.Substring(3, 3) + "-" + String.Substring(6, 4);
                                 }
                              else
                                 {
                                 // Try to auto-correct
                                 PhoneBox.Text = ExtCore.ExtCore_Phone.GetFullFromBadPhone_USA(context, String);
                                 PhoneBox.Modified = true;
                                 }
                              }
                           else
                              {
                              switch (PhoneBox.PhoneNumberStyle)
                                 {
                                 // Dashed USA input such as "555-123-4567" has "-" at positions 3
                                 // and 7 and becomes "(555) 123-4567". PadRight(12) keeps
                                 // Substring(8, 4) inside the string when the input is shorter
                                 // than 12 characters. Other input is auto-corrected and marked
                                 // Modified.
                                 case (int)ExtCore_Enum_PhoneNumberStyle.USA:

                                    if (ExtCore.ExtCore_String.Substring(context, String, 3, 1) == "-" &&
                                        ExtCore.ExtCore_String.Substring(context, String, 7, 1) == "-")
                                       {
                                       String = String.PadRight(12);
                                       PhoneBox.Text =
                                       "(" + String.Substring(0, 3)
                                       + ") " + String.Substring(4, 3)
                                       + "-" + String.Substring(8, 4);
                                       }
                                    else
                                       {
                                       PhoneBox.Text = ExtCore.ExtCore_Phone.GetFullFromBadPhone_USA(context, String);
                                       PhoneBox.Modified = true;
                                       }

                                    break;

                                 // Great Britain and plain text styles show the trimmed value
                                 // unchanged.
                                 case (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain:

                                    PhoneBox.Text = String;

                                    break;

                                 case (int)ExtCore_Enum_PhoneNumberStyle.Text:

                                    PhoneBox.Text = String;

                                    break;

                                 // An unrecognised style throws from inside the try, so the
                                 // finally still clears SkipEventProcessing before the exception
                                 // leaves the loop.
                                 default:

                                    throw new ExtCore_Exception(null, SourceFilePath_Layout, "BindDisplayStatic", 365);
                                 }
                              }
                           }
                        finally
                           {
                           PhoneBox.Extension.SkipEventProcessing = false;
                           }

                        PhoneBox.SaveUndoText();
                        }
                     }
                  }
               else if (control is ExtDesk_TextBox TextBox)
                  {
                  // Text boxes flagged ReadOnlyDisplayForComboBox are skipped entirely and not
                  // descended into.
                  if (TextBox.ReadOnlyDisplayForComboBox == false)
                     {
                     DescObj = TextBox.dobj;

                     if (DescObj != null)
                        {
                        if (DescObj.BindDisplay)
                           {
                           try
                              {
                              TextBox.Extension.SkipEventProcessing = true;
                              TextBox.Text = DescObj.GetDataAsString(out intOffset);
                              }
                           finally
                              {
                              TextBox.Extension.SkipEventProcessing = false;
                              }
                           }

                        // SaveUndoText runs whenever a descriptor exists, including when
                        // BindDisplay is false and the text was left unchanged.
                        TextBox.SaveUndoText();
                        }
                     }
                  }
               else if (control is ExtDesk_MaskedTextBox MaskedTextBox)
                  {
                  // With DebugOpt set, these numbered trace points show modal message boxes, and
                  // binding pauses at each one until it is dismissed.
                  if (MaskedTextBox.DebugOpt) System.Windows.Forms.MessageBox.Show("ExtDesk_Layout.BindDisplayStatic / 100 ");

                  DescObj = MaskedTextBox.Dobj;

                  if (MaskedTextBox.DebugOpt) System.Windows.Forms.MessageBox.Show("ExtDesk_Layout.BindDisplayStatic / 200 ");

                  if (DescObj != null)
                     {
                     if (DescObj.BindDisplay)
                        {
                        if (MaskedTextBox.DebugOpt) System.Windows.Forms.MessageBox.Show("ExtDesk_Layout.BindDisplayStatic / 400 BINDING Save descObj");

                        try
                           {
                           MaskedTextBox.Extension.SkipEventProcessing = true;
                           MaskedTextBox.Text = DescObj.GetDataAsString(out intOffset);
                           }
                        finally
                           {
                           MaskedTextBox.Extension.SkipEventProcessing = false;
                           }
                        }

                     // As with plain text boxes, the undo text is saved whenever a descriptor
                     // exists, whether or not the text was bound.
                     MaskedTextBox.SaveUndoText();

                     if (MaskedTextBox.DebugOpt) System.Windows.Forms.MessageBox.Show("ExtDesk_Layout.BindDisplayStatic / 500 Did you get this message 400 >>> BINDING Save descObj");
                     }
                  }
               else if (control is ExtDesk_RichTextBox RichTextBox)
                  {
                  // Rich text boxes are filled whenever Dobj is not null. BindDisplay is not
                  // checked and SaveUndoText is not called.
                  DescObj = RichTextBox.Dobj;

                  if (DescObj != null)
                     {
                     try
                        {
                        RichTextBox.Extension.SkipEventProcessing = true;
                        RichTextBox.Text = DescObj.GetDataAsString(out intOffset);
                        }
                     finally
                        {
                        RichTextBox.Extension.SkipEventProcessing = false;
                        }
                     }
                  }
                  else if (control is ExtDesk_CheckBox CheckBox)
                  {
                  DescObj = CheckBox.Dobj;

                  if (DescObj != null)
                     {
                     // A check box accepts only an ExtCore_DescBool. Any other non-null descriptor
                     // throws, and that ends the whole pass.
                     if (DescObj is ExtCore_DescBool DescBool)
                        {
                        try
                           {
                           CheckBox.Extension.SkipEventProcessing = true;

                           // Only a Data value equal to true checks the box; any other value
                           // leaves it unchecked.
                           if (DescBool.Data == true)
                              {
                              CheckBox.Checked = true;
                              }
                           else
                              {
                              CheckBox.Checked = false;
                              }
                           }
                        finally
                           {
                           CheckBox.Extension.SkipEventProcessing = false;
                           }
                        }
                     else
                        {
                        throw new ExtCore_Exception("Invalid descriptor type associated with checkbox", SourceFilePath_Layout, "BindDisplayStatic", 488);
                        }
                     }
                  }
                  else if (control is ExtDesk_ComboBox ComboBox)
                  {
                  DescObj = ComboBox.dobj;

                  if (DescObj != null)
                     {
                     // An integer descriptor selects the item whose id matches Data. The companion
                     // text box is blanked when the result is -1 and otherwise mirrors the combo
                     // box text.
                     if (DescObj is ExtCore_DescInteger DescInteger)
                        {
                        try
                           {
                           ComboBox.Extension.SkipEventProcessing = true;

                           ComboBox.SelectedIndex = ComboBox.FindIndex_Id(DescInteger.Data);

                           if (ComboBox.ctlTextBox != null)
                              {
                              try
                                 {
                                 ComboBox.ctlTextBox.Extension.SkipEventProcessing = true;

                                 if (ComboBox.SelectedIndex == - 1)
                                    {
                                    ComboBox.ctlTextBox.Text = "";
                                    }
                                 else
                                    {
                                    ComboBox.ctlTextBox.Text = ComboBox.Text;
                                    }
                                 }
                              finally
                                 {
                                 ComboBox.ctlTextBox.Extension.SkipEventProcessing = false;
                                 }
                              }
                           }
                        finally
                           {
                           ComboBox.Extension.SkipEventProcessing = false;
                           }
                        }
                     else if (DescObj is ExtCore_DescString DescString)
                        {
                        try
                           {
                           ComboBox.Extension.SkipEventProcessing = true;

                           if (ComboBox.ctlTextBox != null)
                              {
                              ComboBox.ctlTextBox.Extension.SkipEventProcessing = true;
                              }

                           if (ComboBox.BoundAsString)
                              {
                              ComboBox.Text = DescString.Text;

                              if (ComboBox.ctlTextBox != null)
                                 {
                                 ComboBox.ctlTextBox.Text = DescString.Text;
                                 }
                              }
                           else if (ComboBox.CodePresent)
                              {
                              // The descriptor text is trimmed before the code lookup because
                              // codes are compared without trailing spaces. FindIndex_Code is
                              // called with false as its second argument.
                              ComboBox.SelectedIndex = ComboBox.FindIndex_Code(DescString.Text.Trim(), false);    // code has trailing spaces already removed

                              if (ComboBox.ctlTextBox != null)
                                 {
                                 ComboBox.ctlTextBox.Text = ComboBox.Text;
                                 }
                              }
                           else
                              {
                              // WinForms FindStringExact returns -1 when no item matches, and
                              // setting SelectedIndex to -1 clears the selection.
                              ComboBox.SelectedIndex = ComboBox.FindStringExact(DescString.Text);
                              }

                           // Runs after every branch, so the companion text box always ends up
                           // with ComboBox.Text and replaces what the BoundAsString branch wrote
                           // to it.
                           if (ComboBox.ctlTextBox != null)
                              {
                              ComboBox.ctlTextBox.Text = ComboBox.Text;
                              }
                           }
                        finally
                           {
                           // The companion's flag is cleared only when the companion exists,
                           // mirroring the guarded set above; the combo's own flag is cleared
                           // last.
                           if (ComboBox.ctlTextBox != null)
                              {
                              ComboBox.ctlTextBox.Extension.SkipEventProcessing = false;
                              }

                           ComboBox.Extension.SkipEventProcessing = false;
                           }
                        }
                     else
                        {
                        throw new ExtCore_Exception("Invalid descriptor type associated with combo box", SourceFilePath_Layout, "BindDisplayStatic", 568);
                        }
                     }
                  }
                  else if (control is ExtDesk_ListBox ListBox)
                  {
                  DescObj = ListBox.dobj;

                  if (DescObj != null)
                     {
                     // Data is used directly as the list index. WinForms throws
                     // ArgumentOutOfRangeException for values below -1 or at or beyond the item
                     // count, and -1 clears the selection.
                     if (DescObj is ExtCore_DescInteger DescInteger)
                        {
                        try
                           {
                           ListBox.Extension.SkipEventProcessing = true;
                           ListBox.SelectedIndex = DescInteger.Data;
                           }
                        finally
                           {
                           ListBox.Extension.SkipEventProcessing = false;
                           }
                        }
                     else
                        {
                        throw new ExtCore_Exception("Invalid descriptor type associated with list box", SourceFilePath_Layout, "BindDisplayStatic", 593);
                        }
                     }
                  }
                  else if (control is ExtDesk_DateTimePicker DateTimePicker)
                  {
                  DescObj = DateTimePicker.dobj;

                  if (DescObj != null)
                     {
                     if (DescObj is ExtCore_DescDateTime DescDateTime)
                        {
                        try
                           {
                           DateTimePicker.Extension.SkipEventProcessing = true;

                           // A null date still needs some value, so the picker is set to the
                           // current time but shown unchecked. The companion text box is blanked,
                           // and pickers with a check box switch to their null format.
                           if (DescDateTime.NullValue)
                              {
                              DateTimePicker.Value = DateTime.Now;

                              if (DateTimePicker.ctlTextBox != null)
                                 {
                                 DateTimePicker.ctlTextBox.Text = "";
                                 }

                              DateTimePicker.Checked = false;

                              if (DateTimePicker.ShowCheckBox)
                                 {
                                 DateTimePicker.SetFormatNull();
                                 }
                              }
                           else
                              {
                              // A real date restores the normal format first, then assigns the
                              // value without marking the picker modified. A UTC value is
                              // converted to local time first. Checked is set after the value, and
                              // the companion text box is refreshed last.
                              if (DateTimePicker.ShowCheckBox)
                                 {
                                 DateTimePicker.SetFormatNormal();
                                 }

                              if (DescDateTime.IsUtc)
                                 {
                                 DateTimePicker.AssignWithoutSettingModifiedFlag(DescDateTime.Data.ToLocalTime());
                                 }
                              else
                                 {
                                 DateTimePicker.AssignWithoutSettingModifiedFlag(DescDateTime.Data);
                                 }

                              DateTimePicker.Checked = true;

                              if (DateTimePicker.ctlTextBox != null)
                                 {
                                 DateTimePicker.SetTextBoxText();
                                 }
                              }
                           }
                        finally
                           {
                           DateTimePicker.Extension.SkipEventProcessing = false;
                           }
                        }
                     else
                        {
                        throw new ExtCore_Exception("Invalid descriptor type associated with datetimepicker", SourceFilePath_Layout, "BindDisplayStatic", 657);
                        }
                     }
                  }
                  else if (control is ExtDesk_PictureBox PictureBox)
                  {
                  // Picture boxes are bound from Dimg whenever it is not null, with no BindDisplay
                  // check. Null Data clears the image.
                  ExtCore_DescImage Img = PictureBox.Dimg;

                  if (Img != null)
                     {
                     try
                        {
                        PictureBox.Extension.SkipEventProcessing = true;

                        if (Img.Data == null)
                           {
                           PictureBox.ImageExt = null;
                           }
                        else if (PictureBox.FitToBox_Retired)
                           {
                           PictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                           PictureBox.ImageExt = Img.GetImage();
                           }
                        else
                           {
                           PictureBox.ImageExt = Img.GetImage();
                           }

                        // Loading an image is not treated as a user edit, so Modified is cleared
                        // after every successful assignment.
                        PictureBox.Modified = false;
                        }
                     catch (Exception E)
                        {
                        Console.WriteLine(ExtCore_Debug.GetSourceLoc("BindDisplayStatic", SourceFilePath_Layout, 693) + " error: " + E.GetMessage());
                        }
                     finally
                        {
                        PictureBox.Extension.SkipEventProcessing = false;
                        }
                     }
                  }
                  else
                  {
                  // Containers such as panels, group boxes and tab pages reach this branch, so
                  // their children are bound by a recursive call with the same context.
                  if (control.Controls != null)
                     {
                     BindDisplayStatic(context, control.Controls);
                     }
                  }
               }
            }
         }//End method

      /// <summary>
      /// Starts from the initial owner's collection, like BindDisplay.
      /// </summary>
      public void BindUpdate()
         {
         BindUpdate(ControlOwnerInitial.Controls);
         }

      /// <summary>
      /// Forwards the collection and this layout's context to BindUpdateStatic, mirroring how
      /// BindDisplay forwards to BindDisplayStatic.
      /// </summary>
      public void BindUpdate(System.Windows.Forms.Control.ControlCollection controlcollection)
         {
         BindUpdateStatic(context, controlcollection);
         }
      }//End of class
   }//End of namespace
