/*
 * Closes the nested layout blocks that ExtDesk_Layout opens (columns, groups, group panels,
 * sections, tab pages and tab controls), places buttons at the current position, and copies edited
 * control values back into their bound descriptors. Each close method saves the inner block's size
 * into intJustClosedWidth and intJustClosedHeight, calls StackPop, and then uses those saved sizes
 * to advance x or y, raise intRowHeight and enlarge enclosing controls such as ctlTabControl or an
 * ExtDesk_Panel owner. Several close methods check the open flags under EnforceProtocol, while the
 * tab closes check ctlTabPage and ctlTabControl unconditionally. Every button overload places the
 * button at x and y, adds it, raises the row height and moves x past it. BindUpdateStatic walks a
 * control collection recursively, matches each control by type and writes its value into the
 * descriptor it carries.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ExtCore;

namespace ExtDeskNet
	{
	public partial class ExtDesk_Layout{

		#region nine_i: action methods

        /// <summary>
       /// -- Purpose:  close column
       /// </summary>
		public void CloseColumn() {

         // With EnforceProtocol off, the close goes ahead even when FlgColumnOpen is false.
         if (EnforceProtocol && !FlgColumnOpen) {
            throw new ExtCore_Exception("column is not open.");
         }

		 // The closed column's size is saved before StackPop; the lines after the pop compare it
		 // against IntBlockWidth, intBlockHeight, intBlockX and intBlockY as they stand once the
		 // pop has run.
		 intJustClosedWidth  = IntBlockWidth;
         intJustClosedHeight = intBlockHeight;
         this.StackPop();
	
	     int intTemp;

         // The enclosing block widens to reach the column's right edge, measured from intBlockX,
         // and never shrinks. Example: x 100, saved width 80 and intBlockX 20 give 160, so an
         // IntBlockWidth of 120 becomes 160 while one of 200 stays.
         intTemp = (x + intJustClosedWidth) - intBlockX;
         if (intTemp > IntBlockWidth) {
           IntBlockWidth = intTemp;
         }

         // Height follows the same grow-only rule against intBlockY, using y, which this method
         // never changes.
         intTemp = (y + this.intJustClosedHeight) - intBlockY;
         if (intTemp > intBlockHeight) {
            this.intBlockHeight = intTemp;
         }

		 // Columns sit side by side: x moves past the closed column plus intColumnPad, and y is
		 // left alone. Example: x 100, width 80 and pad 5 give 185.
		 this.x = this.x + this.intJustClosedWidth + this.intColumnPad;

       }

       /// <summary>
       /// -- Purpose:  close group
       /// </summary>
		public void CloseGroup() {

         // A group closes only when no group panel or column nested inside it is still open; these
         // checks run only when EnforceProtocol is on.
         if (this.EnforceProtocol) {
            if (!this.FlgGroupOpen)     throw new ExtCore_Exception("group is not open.");
            if (this.FlgGroupPanelOpen) throw new ExtCore_Exception("cannot close group while a nested grouppanel is open.");
            if (this.FlgColumnOpen)     throw new ExtCore_Exception("cannot close group while a nested column is open.");
         }

         // add some padding to inner block for aesthetics and to 
         // accommodate common certain occurrences of odd number pixels offsets that
         // sometimes occur in zoomed text within a control.

		 this.IntBlockWidth = this.IntBlockWidth + this.intGroupPad;
		 // The pad is added first and the minimum is then applied to the padded value. Example:
		 // width 200, intGroupPad 10 and intGroupMinWidth 250 give 250, while a width of 300 gives
		 // 310.
		 if (this.IntBlockWidth < this.intGroupMinWidth) {
            this.IntBlockWidth = this.intGroupMinWidth;
         }
		 // ctlGroup takes its final width here, before the tab control check below reads
		 // ctlGroup.Width.
		 this.ctlGroup.Width = this.IntBlockWidth;

		 // Height follows the same pad-then-minimum rule, using intGroupMinHeight, and is written
		 // to ctlGroup before the size is saved.
		 this.intBlockHeight = this.intBlockHeight + this.intGroupPad;
		 if (this.intBlockHeight < this.intGroupMinHeight) {
            this.intBlockHeight = this.intGroupMinHeight;
         }
		 this.ctlGroup.Height = this.intBlockHeight;

      
		 // The tab control is widened to reach the group's right edge plus a 10 pixel margin, and
		 // it only ever grows. Example: Left 30 and Width 250 give 290.
		 var intTCWidth = this.ctlGroup.Left + this.ctlGroup.Width + 10;
         if (ctlTabControl != null && intTCWidth > ctlTabControl.Width) {
           ctlTabControl.Width = intTCWidth;
         }

		 // The padded and clamped group size is saved before StackPop, so the x advance and the
		 // row height below use the group's final dimensions.
		 this.intJustClosedWidth  = this.IntBlockWidth;
         this.intJustClosedHeight = this.intBlockHeight;
         this.StackPop();



		 // ctlGroup is added only after its size is final and after StackPop has run.
		 this.AddControl(this.ctlGroup);


		 // x moves past the group plus one intGroupPad, and intRowHeight rises to the group's
		 // height when the group is taller, so a row keeps the height of its tallest item.
		 this.AdjBlockSize(this.ctlGroup, 0, this.intGroupPad);
		 this.x = this.x + this.intJustClosedWidth + this.intGroupPad;
		 if (this.intJustClosedHeight > this.intRowHeight) {
            this.intRowHeight = this.intJustClosedHeight;
         }
         // When DesignAsPanel is off and the initial owner is an ExtDesk_Panel, that owner is
         // widened to x. If the current owner is also an ExtDesk_Panel, the widening happens only
         // when the current owner is not FixedSize; with any other current owner it happens
         // whenever x is larger. The owner only grows.
         if (!DesignAsPanel && ControlOwnerInitial is ExtDesk_Panel) {
            if (ControlOwnerCurrent is ExtDesk_Panel) {
               if (!((ExtDesk_Panel)ControlOwnerCurrent).FixedSize && 
                   ControlOwnerInitial.Width < x) {
                   ControlOwnerInitial.Width = x;
               }
            }
             else if (ControlOwnerInitial.Width < x)  {
                ControlOwnerInitial.Width = x;
            }
         }

		 // Width is compared with x before NewLine runs, and height is compared with y after it,
		 // under the same FixedSize rule.
		 this.NewLine();
         if (!DesignAsPanel && ControlOwnerInitial is ExtDesk_Panel) {
	        if (ControlOwnerCurrent is ExtDesk_Panel) {
               if (!((ExtDesk_Panel)ControlOwnerCurrent).FixedSize && 
                   ControlOwnerInitial.Height < y) {
                   ControlOwnerInitial.Height = y;
               }
            }
            else if (ControlOwnerInitial.Height < y)  {
                ControlOwnerInitial.Height = y;
            }
		 }
		 // One group pad is added below the group after the new line.
		 this.y          = this.y + this.intGroupPad;
		 
         // The tab control's height grows to y whenever y has passed it.
         if (this.ctlTabControl != null && this.y > this.ctlTabControl.Height) {
            this.ctlTabControl.Height = this.y;
         }

       }

		/// <summary>
		/// Variant of CloseGroup that takes the group height from its argument instead of
		/// intBlockHeight and skips both the EnforceProtocol checks and the ExtDesk_Panel owner
		/// resizing. In this method IntBlockHeight refers to the argument; the method itself never
		/// assigns the field intBlockHeight.
		/// </summary>
		public void CloseGroup(int IntBlockHeight) {

		 this.IntBlockWidth = this.IntBlockWidth + this.intGroupPad;
		 if (this.IntBlockWidth < this.intGroupMinWidth) {
            this.IntBlockWidth = this.intGroupMinWidth;
         }
		 this.ctlGroup.Width = this.IntBlockWidth;

		 // The argument goes through the same pad-then-minimum rule. Example: 120 with pad 10 and
		 // a minimum of 100 gives 130.
		 IntBlockHeight = IntBlockHeight + this.intGroupPad;
		 if (IntBlockHeight < this.intGroupMinHeight) {
            IntBlockHeight = this.intGroupMinHeight;
         }
		 this.ctlGroup.Height = IntBlockHeight;

      
		 var intTCWidth = this.ctlGroup.Left + this.ctlGroup.Width + 10;
         // Unlike the parameterless overload, this one widens the tab control only when
         // DesignAsPanel is off.
         if (!DesignAsPanel && ctlTabControl != null && intTCWidth > ctlTabControl.Width) {
           ctlTabControl.Width = intTCWidth;
         }

		 this.intJustClosedWidth  = this.IntBlockWidth;
         // The saved height is the padded argument, and it sets intRowHeight below when it is
         // larger.
         this.intJustClosedHeight = IntBlockHeight;
         this.StackPop();



		 this.AddControl(this.ctlGroup);


		 this.AdjBlockSize(this.ctlGroup, 0, this.intGroupPad);
		 this.x = this.x + this.intJustClosedWidth + this.intGroupPad;
		 if (this.intJustClosedHeight > this.intRowHeight) {
            this.intRowHeight = this.intJustClosedHeight;
         }
		 // No owner panel resizing takes place around NewLine here; y only gains the group pad.
		 this.NewLine();
		 this.y          = this.y + this.intGroupPad;
		 
         // Height growth of the tab control is also gated on DesignAsPanel in this overload.
         if (!DesignAsPanel && this.ctlTabControl != null && this.y > this.ctlTabControl.Height) {
            this.ctlTabControl.Height = this.y;
         }

       }

       /// <summary>
       /// -- Purpose:  close group panel
       /// </summary>
		public void CloseGroupPanel() {

         // A group panel closes only when no nested group or column is open; these checks run only
         // when EnforceProtocol is on.
         if (EnforceProtocol) {
            if (!FlgGroupPanelOpen) throw new ExtCore_Exception("grouppanel is not open.");
            if (FlgGroupOpen)       throw new ExtCore_Exception("cannot close grouppanel while a nested group is open.");
            if (FlgColumnOpen)      throw new ExtCore_Exception("cannot close grouppanel while a nested column is open.");
         }

		
		 // The tab control widens to the group panel's right edge plus 10, using the panel's
		 // current Width rather than a padded block width.
		 var intTemp = ctlGroupPanel.Left + ctlGroupPanel.Width + 10;
         if (ctlTabControl != null && intTemp > ctlTabControl.Width) {
           ctlTabControl.Width = intTemp;
         }

         // Unlike CloseGroup, the saved size comes from the panel control's own Width and Height,
         // not from the block fields, so no group pad or minimum size is applied to it.
         this.intJustClosedWidth  = this.ctlGroupPanel.Width;
         this.intJustClosedHeight = this.ctlGroupPanel.Height;
         this.StackPop();

	

		 // The panel is added straight to CtrlsCurrent after StackPop, not through AddControl.
		 this.CtrlsCurrent.Add(this.ctlGroupPanel);


		 // x moves past the panel plus intGroupPad, and the row height rises to the panel's height
		 // when the panel is taller.
		 this.AdjBlockSize(this.ctlGroupPanel, 0, this.intGroupPad);
		 this.x = this.x + this.intJustClosedWidth + this.intGroupPad;
		 if (this.intJustClosedHeight > this.intRowHeight) {
            this.intRowHeight = this.intJustClosedHeight;
         }

         // The initial ExtDesk_Panel owner grows to x here and to y after NewLine; unlike
         // CloseGroup, this method never consults FixedSize on the current owner.
         if (!DesignAsPanel && ControlOwnerInitial is ExtDesk_Panel && ControlOwnerInitial.Width < x) {
             ControlOwnerInitial.Width = x;
		 }
		 this.NewLine();
         if (!DesignAsPanel && ControlOwnerInitial is ExtDesk_Panel && ControlOwnerInitial.Height < y) {
            ControlOwnerInitial.Height = y;
		 }
		 // One group pad is added below the panel after the new line.
		 this.y          = this.y + this.intGroupPad;
		 
         if (ctlTabControl != null && this.y > this.ctlTabControl.Height) {
            this.ctlTabControl.Height = this.y;
         }

       }


		/// <summary>
		/// Same sequence as CloseGroupPanel but without the EnforceProtocol checks or the owner
		/// panel resizing; the saved height still comes from ctlGroupPanel.Height.
		/// </summary>
		public void CloseGroupPanel(int IntBlockHeight) {

		
 		 var intTemp = ctlGroupPanel.Left + ctlGroupPanel.Width + 10;
         if (ctlTabControl != null && intTemp > ctlTabControl.Width) {
           ctlTabControl.Width = intTemp;
         }

         this.intJustClosedWidth  = this.ctlGroupPanel.Width;
         this.intJustClosedHeight = this.ctlGroupPanel.Height;
         this.StackPop();

	

		 this.CtrlsCurrent.Add(this.ctlGroupPanel);


		 this.AdjBlockSize(this.ctlGroupPanel, 0, this.intGroupPad);
		 this.x = this.x + this.intJustClosedWidth + this.intGroupPad;
		 if (this.intJustClosedHeight > this.intRowHeight) {
            this.intRowHeight = this.intJustClosedHeight;
         }
		 this.NewLine();
		 this.y          = this.y + this.intGroupPad;
		 
         // Here the tab control's height grows to y regardless of DesignAsPanel.
         if (this.ctlTabControl != null && this.y > this.ctlTabControl.Height) {
            this.ctlTabControl.Height = this.y;
         }

       }


       /// <summary>
       /// -- Purpose:  close indent
       /// </summary>
       public void CloseIndent() {
		
		 // Lowers intIndentLevel by one on each call, which reverses one level of indent.
		 this.intIndentLevel--;

       }

       /// <summary>
       /// -- Purpose:  close section
       /// </summary>
		public void CloseSection(Boolean flgPadHorizontal, Boolean flgPadVertical) {


         // A section cannot close while a column is open inside it; these checks run only when
         // EnforceProtocol is on.
         if (EnforceProtocol) {
            if (!FlgSectionOpen) throw new ExtCore_Exception("section is not open.");
            if (FlgColumnOpen)   throw new ExtCore_Exception("cannot close a section when a column is open.");
         }


         // The size is saved before StackPop and then used, as in CloseColumn, to grow the
         // enclosing block to reach the section's right and bottom edges.
         this.intJustClosedWidth  = this.IntBlockWidth;
         this.intJustClosedHeight = this.intBlockHeight;
         this.StackPop();

	

		 var intTemp = (x + this.intJustClosedWidth) - this.intBlockX;
		 if (intTemp > this.IntBlockWidth) {
            this.IntBlockWidth = intTemp;
         }
         intTemp = (y + this.intJustClosedHeight) - this.intBlockY;
		 if (intTemp > this.intBlockHeight) {
            this.intBlockHeight = intTemp;
         }

		  // Sections stack vertically: y moves down by the section height, plus intSectionPad when
		  // flgPadVertical is true, and x is not changed. Example: y 40, height 120 and pad 8 give
		  // 168.
		  this.y = this.y + this.intJustClosedHeight;
		 if (flgPadVertical) this.y = this.y + this.intSectionPad;
       }

       /// <summary>
       /// Closes the section with both padding flags set to true.
       /// </summary>
       public void CloseSection() {

		 CloseSection(true, true);
       }

       /// <summary>
       /// -- Purpose:  close tabbed control
       /// </summary>
		public void CloseTabControl() {

         // Every tab page must be closed before the tab control, and a tab control must be open;
         // both checks run whether or not EnforceProtocol is on.
         if (ctlTabPage != null) {
            throw new ExtCore_Exception("Tab page open, cannot close tab control");
         }
         if (ctlTabControl == null) {
            throw new ExtCore_Exception("Tab Control not open");
         }

         // 30 is added to the tab control's height before the height is read, so the y advance
         // below includes it. Example: a height of 200 becomes 230, and y grows by 230.
         this.ctlTabControl.Height = this.ctlTabControl.Height + 30;
         var intTemp = this.ctlTabControl.Height;
         
		 // The block size is saved before StackPop, as in the other close methods.
		 this.intJustClosedWidth  = this.IntBlockWidth;
         this.intJustClosedHeight = this.intBlockHeight;
         this.StackPop();

	

		 // The tab control goes to AdjBlockSize with no padding, after the pop.
		 this.AdjBlockSize(this.ctlTabControl, 0, 0);
		 this.y = this.y + intTemp;

		 // Clearing ctlTabControl makes later group and group panel closes skip the tab control
		 // sizing, and CtrlsCurrent goes back to the initial owner's Controls, so controls created
		 // afterwards are added there.
		 this.ctlTabControl = null;
		 this.CtrlsCurrent  = ControlOwnerInitial.Controls;
       }

       /// <summary>
       /// -- Purpose:  close tabbed page
       /// </summary>
		public void CloseTabPage() {

         // Only the open page is checked here; ctlTabControl must still be set, because its
         // Controls are read at the end.
         if (this.ctlTabPage == null) {
            throw new ExtCore_Exception("Attempting to close a tab page, but none is open");
         }

         this.intJustClosedWidth  = this.IntBlockWidth;
         this.intJustClosedHeight = this.intBlockHeight;
         this.StackPop();

	    

		 // Once the page is cleared, CtrlsCurrent points at the tab control's collection, so later
		 // adds go there until another page is opened or the tab control is closed.
		 this.AdjBlockSize(this.ctlTabPage, 0, 0);
		 this.ctlTabPage = null;

		 this.CtrlsCurrent = this.ctlTabControl.Controls;
       }

		/// <summary>
		/// -- Purpose:  create a button displayed at current location
		/// </summary>
		/// <param name="strText">text to display</param>
		/// <returns>constructed button</returns>
		public ExtDesk_Button CreateButton(string strText) {

		  // The cast selects the EventHandler overload; a bare null would fit the EventHandler,
		  // AsyncEventHandler and (string, string) overloads and would not compile as an ambiguous
		  // call.
		  return CreateButton(strText, (EventHandler)null);
		}

		/// <summary>
		/// -- Purpose:  create a button displayed at current location
		/// </summary>
		/// <param name="strText">text to display</param>
		/// <param name="eventhandler">event handler code</param>
		/// <returns>constructed button</returns>
		public ExtDesk_Button CreateButton(string strText, System.EventHandler eventhandler) {

	     // The button is built before VerifyReady runs, so if VerifyReady throws, the new button
	     // is never positioned or added.
	     ExtDesk_Button ctlButton = new ExtDesk_Button(context);

		 this.VerifyReady("button");

		 // The button is placed at the current x and y, and after it is added the row height rises
		 // to the button's height when the button is taller.
		 ctlButton.Left = this.x;
		 ctlButton.Top  = this.y;

		 ctlButton.Text = strText;
		 this.AddControl(ctlButton);
         if (ctlButton.Height > this.intRowHeight) {
            this.intRowHeight = ctlButton.Height;
         }
		 // x moves past the button's width plus intButtonPadHorizontal. Example: x 50, width 75
		 // and pad 6 give 131. This overload does not consult DisplayOnly.
		 this.AdjBlockSize(ctlButton, this.intButtonPadHorizontal, this.intButtonPadVertical);
	     this.x = this.x + ctlButton.Width;
         this.x = this.x + this.intButtonPadHorizontal;
         // The handler is registered last, and only when it is non-null.
         if (eventhandler != null) ctlButton.RegisterClick(eventhandler);
	     return ctlButton;

   }
		/// <summary>
		/// -- Purpose:  create a async button displayed at current location
		/// </summary>
		/// <param name="strText">text to display</param>
		/// <param name="eventhandler">event handler code</param>
		/// <returns>constructed button</returns>
		public ExtDesk_Button CreateButton(string strText, AsyncEventHandler eventhandler) {

	     // Same placement steps as the EventHandler overload; a non-null handler is registered
	     // through the AsyncEventHandler form of RegisterClick.
	     ExtDesk_Button ctlButton = new ExtDesk_Button(context);

		 this.VerifyReady("button");

		 ctlButton.Left = this.x;
		 ctlButton.Top  = this.y;

		 ctlButton.Text = strText;
		 this.AddControl(ctlButton);
         if (ctlButton.Height > this.intRowHeight) {
            this.intRowHeight = ctlButton.Height;
         }
		 this.AdjBlockSize(ctlButton, this.intButtonPadHorizontal, this.intButtonPadVertical);
	     this.x = this.x + ctlButton.Width;
         this.x = this.x + this.intButtonPadHorizontal;
         if (eventhandler != null) ctlButton.RegisterClick(eventhandler);
	     return ctlButton;

   }
		/// <summary>
		/// -- Purpose:  create a button displayed at current location
		/// </summary>
		/// <param name="strText">text to display</param>
		/// <param name="Width">width</param>
		/// <param name="eventhandler">event handler code</param>
		/// <returns>constructed button</returns>
		public ExtDesk_Button CreateButton(string strText, int Width, System.EventHandler eventhandler) {

	     ExtDesk_Button ctlButton = new ExtDesk_Button(context);

		 this.VerifyReady("button");

		 ctlButton.Left = this.x;
		 ctlButton.Top  = this.y;

		 ctlButton.Text = strText;
		 // Width is set before AddControl, AdjBlockSize and the x advance, so all of them use the
		 // fixed width instead of the button's default width.
		 ctlButton.Width = Width;

		 this.AddControl(ctlButton);
         if (ctlButton.Height > this.intRowHeight) {
            this.intRowHeight = ctlButton.Height;
         }
		 this.AdjBlockSize(ctlButton, this.intButtonPadHorizontal, this.intButtonPadVertical);
	     this.x = this.x + ctlButton.Width;
         this.x = this.x + this.intButtonPadHorizontal;
         // With DisplayOnly on, the button is disabled, but a non-null handler is still
         // registered.
         if (DisplayOnly) ctlButton.Enabled = false;
           
         if (eventhandler != null) ctlButton.RegisterClick(eventhandler);
	     return ctlButton;

   }

		/// <summary>
		/// -- Purpose:  create a button displayed at current location
		/// </summary>
		/// <param name="strText">text to display</param>
		/// <param name="Width">fixed width</param>
		/// <param name="asynceventhandler">async event handler code</param>
		/// <returns>constructed button</returns>
		public ExtDesk_Button CreateButton(string strText, int Width, AsyncEventHandler asynceventhandler) {

	     ExtDesk_Button ctlButton = new ExtDesk_Button(context);

		 this.VerifyReady("button");

		 ctlButton.Left = this.x;
		 ctlButton.Top  = this.y;

		 ctlButton.Text = strText;
		 // As in the EventHandler fixed-width overload, the width is fixed before the button is
		 // added and x is advanced.
		 ctlButton.Width = Width;

		 this.AddControl(ctlButton);
         if (ctlButton.Height > this.intRowHeight) {
            this.intRowHeight = ctlButton.Height;
         }
		 this.AdjBlockSize(ctlButton, this.intButtonPadHorizontal, this.intButtonPadVertical);
	     this.x = this.x + ctlButton.Width;
         this.x = this.x + this.intButtonPadHorizontal;
         if (DisplayOnly) ctlButton.Enabled = false;
           
         if (asynceventhandler != null) ctlButton.RegisterClick(asynceventhandler);
	     return ctlButton;

   }


		/// <summary>
		/// -- Purpose:  create a button displayed at current location
		/// </summary>
		/// <param name="strName">name</param>
		/// <param name="strText">text to display</param>
		/// <returns>constructed button</returns>
		public ExtDesk_Button CreateButton(string strName, string strText) {

	     ExtDesk_Button ctlButton = new ExtDesk_Button(context);

		 this.VerifyReady("button");

		 // This overload also sets Name, registers no click handler, and disables the button when
		 // DisplayOnly is set.
		 ctlButton.Name = strName;
		 ctlButton.Left = this.x;
		 ctlButton.Top  = this.y;

		 ctlButton.Text = strText;
		 this.AddControl(ctlButton);
         if (ctlButton.Height > this.intRowHeight) {
            this.intRowHeight = ctlButton.Height;
         }
		 this.AdjBlockSize(ctlButton, this.intButtonPadHorizontal, this.intButtonPadVertical);
	     this.x = this.x + ctlButton.Width;
         this.x = this.x + this.intButtonPadHorizontal;
         if (DisplayOnly) ctlButton.Enabled = false;
	     return ctlButton;

   }
		#endregion nine_i: action methods

		#region ten_a: subordinate and small methods

		/// <summary>
		/// -- Purpose:  update all bound descriptors with changes made to controls on a control collection
		/// </summary>
		/// <param name="context">context</param>
		/// <param name="controlcollection">the control collection to update</param>
		 public static void BindUpdateStatic(ExtCore_Context context, Control.ControlCollection controlcollection) {

            // dobj is reused across branches and reassigned for each control; branches that need a
            // specific descriptor type cast into locals of their own.
            ExtCore_DescObj dobj;

		     // Each non-null control goes through an else-if chain, so only the first type test it
		     // matches handles it. Container types recurse into their own Controls. Several input
		     // branches act only when the control reports Modified, while the check box and combo
		     // box branches compare values without that test.
		     foreach (Control ctlMine in controlcollection) {
                 if (ctlMine != null) {
                     // skip label
                     if (ctlMine is ExtDesk_Label) {

                     }
                      else if (ctlMine is ExtDesk_DecimalBox) { 
                         var ctlDecimalBox = (ExtDesk_DecimalBox)ctlMine;
                         // Only a modified box writes back. Its descriptor is cast straight to
                         // ExtCore_DescDecimal, and a non-null descriptor of another type makes
                         // the cast throw InvalidCastException.
                         if (ctlDecimalBox.Modified) {
                            var dobjDecimal = (ExtCore_DescDecimal)ctlDecimalBox.dobj;
                            
                           if (dobjDecimal != null) {
                              dobjDecimal.Modified = true;
                              dobjDecimal.Data     = ctlDecimalBox.Data;
                           } // end object present on control
                        }

                     }
                      else if (ctlMine is ExtDesk_IntegerBox) { 
                         var ctlIntegerBox = (ExtDesk_IntegerBox)ctlMine;
                         // Same rule for integer boxes, with an explicit cast to
                         // ExtCore_DescInteger.
                         if (ctlIntegerBox.Modified) {
                            var dobjInteger = (ExtCore_DescInteger)ctlIntegerBox.dobj;
                            if (dobjInteger != null) {
                              dobjInteger.Modified = true;
                              dobjInteger.Data     = ctlIntegerBox.Data;
                           } // end object present on control
                        }

                     }
                      else if (ctlMine is ExtDesk_PhoneBox) { 
                         var ctlPhoneBox = (ExtDesk_PhoneBox)ctlMine;
                         if (ctlPhoneBox.Modified) {
                            dobj = ctlPhoneBox.dobj;

                              if (dobj != null) {
                              dobj.Modified = true;
                              var dStr = (ExtCore_DescString)dobj;
                              // Only the USA style converts the displayed text to the stored
                              // form; the Text and GreatBritain styles store the text as typed.
                              // Any other style throws.
                              switch ((ExtCore_Enum_PhoneNumberStyle)ctlPhoneBox.PhoneNumberStyle) {
                              case ExtCore_Enum_PhoneNumberStyle.USA:
                                  dStr.Text = ExtCore_Phone.GetStoredFromDisplay_USA(context, ctlPhoneBox.Text);
                                  break;
                              case ExtCore_Enum_PhoneNumberStyle.Text:
                                  dStr.Text = ctlPhoneBox.Text;
                                  break;
                              case ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                                  dStr.Text = ctlPhoneBox.Text;
                                  break;
                         
                              default:
                                  throw new ExtCore_Exception((string)null);
                              } // end switch
                              
                              }
                        }

                     }
                      else if (ctlMine is ExtDesk_MaskedTextBox) { 
                         var ctlMaskedTextBox = (ExtDesk_MaskedTextBox)ctlMine;
                         if (ctlMaskedTextBox.Modified) {
                            dobj = ctlMaskedTextBox.Dobj;
                            if (dobj != null) {
                              dobj.Modified = true;
                              // Whitespace-only text stores 0 for number descriptors and sets
                              // NullValue_Actual for date descriptors, leaving Data as it was.
                              // Other text goes through decimal.Parse, int.Parse or DateTime.Parse
                              // with the current culture, and these throw FormatException on text
                              // they cannot read. A descriptor of any other type only gets
                              // Modified set.
                              if (dobj is ExtCore_DescString) {
                                 var dobjStr  = (ExtCore_DescString)dobj;
                                 dobjStr.Text = ctlMaskedTextBox.Text;
                              }
                               else if (dobj is ExtCore_DescDecimal) {
                                 var dobjDec  = (ExtCore_DescDecimal)dobj;
                                 if (ctlMaskedTextBox.Text.Trim() == "") dobjDec.Data = 0;
                                    else dobjDec.Data = decimal.Parse(ctlMaskedTextBox.Text);
                              }
                               else if (dobj is ExtCore_DescInteger) {
                                 var dobjInt  = (ExtCore_DescInteger)dobj;
                                 if (ctlMaskedTextBox.Text.Trim() == "") dobjInt.Data = 0;
                                    else dobjInt.Data = int.Parse(ctlMaskedTextBox.Text);
                              }
                               else if (dobj is ExtCore_DescDateTime) {
                                 var dobjDt   = (ExtCore_DescDateTime)dobj;
                                 if (ctlMaskedTextBox.Text.Trim() == "") {
                                    dobjDt.NullValue_Actual = true;
                                 } else {
                                    dobjDt.Data = DateTime.Parse(ctlMaskedTextBox.Text);
                                    dobjDt.NullValue_Actual = false;
                                 }
                              }
                           } // end object present on control
                        }

                      }
                     else if (ctlMine is ExtDesk_TextBox) { 
                        var ctlTextBox = (ExtDesk_TextBox)ctlMine;
                        // Text boxes marked ReadOnlyDisplayForComboBox are skipped even when
                        // modified. The empty-text and parsing rules match the masked text box
                        // branch, but here an unsupported descriptor type throws.
                        if (!ctlTextBox.ReadOnlyDisplayForComboBox && ctlTextBox.Modified) {
                           dobj = ctlTextBox.dobj;
                           if (dobj != null) {
                              dobj.Modified = true;
                              if (dobj is ExtCore_DescString) {
                                 var dobjStr  = (ExtCore_DescString)dobj;
                                 dobjStr.Text = ctlTextBox.Text;
                              }
                               else if (dobj is ExtCore_DescDecimal) {
                                 var dobjDec  = (ExtCore_DescDecimal)dobj;
                                 if (ctlTextBox.Text.Trim() == "") dobjDec.Data = 0;
                                    else dobjDec.Data = decimal.Parse(ctlTextBox.Text);
                              }
                               else if (dobj is ExtCore_DescInteger) {
                                 var dobjInt  = (ExtCore_DescInteger)dobj;
                                 if (ctlTextBox.Text.Trim() == "") dobjInt.Data = 0;
                                    else dobjInt.Data = int.Parse(ctlTextBox.Text);
                              }
                               else if (dobj is ExtCore_DescDateTime) {
                                 var dobjDt   = (ExtCore_DescDateTime)dobj;
                                 if (ctlTextBox.Text.Trim() == "") {
                                    dobjDt.NullValue_Actual = true;
                                 } else {
                                    dobjDt.Data = DateTime.Parse(ctlTextBox.Text);
                                    dobjDt.NullValue_Actual = false;
                                 }
                              } else {
                                 throw new ExtCore_Exception("Invalid descriptor type associated with text box");
                              }
                           } // end object present on control
                        }
                     }
                      else if (ctlMine is ExtDesk_RichTextBox) { 
                         var ctlRichTextBox = (ExtDesk_RichTextBox)ctlMine;
                         if (ctlRichTextBox.Modified) {
                            dobj = ctlRichTextBox.Dobj;
                            if (dobj != null) {
                              dobj.Modified = true;
                              // A rich text box binds only to a string descriptor; any other type
                              // throws.
                              if (dobj is ExtCore_DescString) {
                                 var dobjStr  = (ExtCore_DescString)dobj;
                                 dobjStr.Text = ctlRichTextBox.Text;
                              } 
                              else {
                                 throw new ExtCore_Exception("Invalid descriptor type associated with rich text box");
                              }
                           } // end object present on control
                        }

                     }
                     else if (ctlMine is ExtDesk_CheckBox) { 
                        // Check boxes have no Modified test: Modified is set and Data written only
                        // when Checked differs from Data. For example, a checked box with Data
                        // false sets Data to true, and an unchanged box leaves the descriptor
                        // untouched.
                        var ctlCheckBox = (ExtDesk_CheckBox)ctlMine;
                        dobj = ctlCheckBox.Dobj;
                        if (dobj != null) {
                           if (dobj is ExtCore_DescBool) {
                              var dobjBool  = (ExtCore_DescBool)dobj;
                              if (ctlCheckBox.Checked
                              ) {
                                 if (dobjBool.Data == false) {
                                    dobjBool.Modified = true;
                                    dobjBool.Data = true;
                                 }
                              } else {
                                 if (dobjBool.Data == true) {
                                    dobjBool.Modified = true;
                                    dobjBool.Data = false;
                                 }
                              }
                           } // end desc OK
                           else {
                              throw new ExtCore_Exception("Invalid descriptor type associated with check box");
                           }
                        } // end desc defined
                     } // end checkbox

                     else if (ctlMine is ExtDesk_ComboBox) { 
                        var ctlComboBox = (ExtDesk_ComboBox)ctlMine;
                        dobj = ctlComboBox.dobj;
                        if (dobj != null) {
                           if (dobj is ExtCore_DescInteger) {
                              var dobjInteger  = (ExtCore_DescInteger)dobj;

                              // The stored ID is looked up with FindIndex_Id and compared with
                              // SelectedIndex, and only a difference writes back. Example: Data 7
                              // found at index 2 while index 3 is selected sets Data to the ID of
                              // item 3.
                              var intSelectedIndex = ctlComboBox.FindIndex_Id(dobjInteger.Data);
                              if (intSelectedIndex != ctlComboBox.SelectedIndex) {
                                 dobjInteger.Modified = true;
                                 // No selection stores -1 and marks the descriptor null when nulls
                                 // are allowed; a selected item with ID 0 also counts as null when
                                 // NullAllowed is set.
                                 if (ctlComboBox.SelectedIndex == -1) 
                                 {
                                    dobjInteger.Data = -1;
                                    if (dobjInteger.NullAllowed) dobjInteger.NullValue = true;
                                 } else {
                                    var ctlItem = ctlComboBox.GetItem(ctlComboBox.SelectedIndex);
                                    dobjInteger.Data = ctlItem.ID;
                                    if (dobjInteger.NullAllowed && dobjInteger.Data == 0) {
                                        dobjInteger.NullValue = true;
                                    }
                                 }
                  
                              }
                           }
                            else if (dobj is ExtCore_DescString) {
                              var dobjString  = (ExtCore_DescString)dobj;
                              // A string descriptor binds in one of three ways: by Text when
                              // BoundAsString is set, by item Code when CodePresent is set, and
                              // otherwise by Text again. In each case only a difference writes
                              // back.
                              if (ctlComboBox.BoundAsString) {
                                 if (ctlComboBox.Text != dobjString.Text) {
                                    dobjString.Modified = true;
                                    dobjString.Text = ctlComboBox.Text;
                                 }
                              } else if (ctlComboBox.CodePresent) {
                                 // The stored text is trimmed at the end before the code lookup,
                                 // so trailing spaces in the descriptor do not count as a change.
                                 // No selection stores an empty string.
                                 var intSelectedIndex = ctlComboBox.FindIndex_Code((dobjString.Text).TrimEnd(), false);
                                 if (intSelectedIndex != ctlComboBox.SelectedIndex) {
                                    dobjString.Modified = true;
                                    if (ctlComboBox.SelectedIndex == -1) 
                                    {
                                       dobjString.Text = "";
                                    } else {
                                       var ctlItem = ctlComboBox.GetItem(ctlComboBox.SelectedIndex);
                                       dobjString.Text = ctlItem.Code;
                                    }
                                 }
                               }
                              else if (ctlComboBox.Text != dobjString.Text) {
                                 dobjString.Modified = true;
                                 dobjString.Text = ctlComboBox.Text;
                              }
                           } // end desc = string                  
                           else {
                              throw new ExtCore_Exception("Invalid descriptor type associated with combo box");
                           }
                        } // end desc defined
                     } // end combobox
                     else if (ctlMine is ExtDesk_ListBox) { 
                        var ctlListBox = (ExtDesk_ListBox)ctlMine;
                        dobj = ctlListBox.dobj;
                        if (dobj != null) {
                           if (dobj is ExtCore_DescInteger) {
                              var dobjInteger  = (ExtCore_DescInteger)dobj;
                              // A list box stores SelectedIndex itself rather than an item ID, so
                              // -1 is written when nothing is selected.
                              var intSelectedIndex = ctlListBox.SelectedIndex;
                              if (intSelectedIndex != dobjInteger.Data) {
                                 dobjInteger.Modified = true;
                                 dobjInteger.Data = intSelectedIndex;
                              }
                           }
                           else {
                              throw new ExtCore_Exception("Invalid descriptor type associated with combo box");
                           }
                        } // end desc defined
                     } // end listbox
                    else if (ctlMine is ExtDesk_DateTimePicker) { 
                         var ctlCoreDTP = (ExtDesk_DateTimePicker)ctlMine;
                         
                         if (ctlCoreDTP.Modified) {
                            dobj = ctlCoreDTP.dobj;
                            if (dobj != null) {
                              dobj.Modified = true;
                              if (dobj is ExtCore_DescDateTime) {
                                 var dobjDT  = (ExtCore_DescDateTime)dobj;
                                 if (dobjDT.IsUtc) {
                                    throw new ExtCore_Exception(" -- missing code, need to translate local to UCT time");
                                 }
                                 // if nullable and show 'select time' checkbox is on, and checkbox is un-checked, then set "NULL" on bound object.
                                 if (ctlCoreDTP.ShowCheckBox) {
                                    // A checked box stores the date; an unchecked box sets only
                                    // NullValue_Actual and leaves Data as it was.
                                    if (ctlCoreDTP.Checked) {
                                       // LargeDateTime descriptors keep Value as it is; all others
                                       // take Value after it passes through
                                       // ExtCore_Util.GetDateAtStart.
                                       if (dobjDT.LargeDateTime) dobjDT.Data = ctlCoreDTP.Value;
                                        else                  dobjDT.Data = ExtCore_Util.GetDateAtStart(context, ctlCoreDTP.Value);
                                    }
                                     else {
                                       dobjDT.NullValue_Actual = true;
                                    }
                                 }
                                  else {
                                    if (dobjDT.LargeDateTime) dobjDT.Data = ctlCoreDTP.Value;
                                     else                  dobjDT.Data = ExtCore_Util.GetDateAtStart(context, ctlCoreDTP.Value);
                                 }
                              } else {
                                 throw new ExtCore_Exception("Invalid descriptor type associated with core/datetimepicker");
                              }
                           } // end object present on control
                        }
                     } else if (ctlMine is ExtDesk_PictureBox) { 
                        var ctlPictureBox = (ExtDesk_PictureBox)ctlMine;
                        // A picture box whose ImageExt is null is skipped even when modified.
                        // After SetImage, the descriptor is marked null if GetImage returns null.
                        if (ctlPictureBox.ImageExt != null && ctlPictureBox.Modified) {

                            var dobjImg = ctlPictureBox.Dimg;
                            if (dobjImg != null) {
                                dobjImg.Modified = true;
                                ExtDesk_DescImage_Extend.SetImage(dobjImg, ctlPictureBox.ImageExt);
                                if (ExtDesk_DescImage_Extend.GetImage(dobjImg) == null) {
                                    dobjImg.NullValue_Actual = true;
                                }
                            }
                        }
                     } else if (ctlMine is ExtDesk_TrackBar) { 
                         var ctlTrackBar = (ExtDesk_TrackBar)ctlMine;
                         // The track bar needs Modified and an integer descriptor, and it writes
                         // only when Value differs from Data. Other descriptor types throw a plain
                         // Exception, not ExtCore_Exception.
                         if (ctlTrackBar.Modified) {
                            dobj = ctlTrackBar.Dobj;
                            if (dobj != null) {
                              if (dobj is ExtCore_DescInteger) {
                                 var dobjInteger  = (ExtCore_DescInteger)dobj;
                                 var intSelectedValue = ctlTrackBar.Value;
                                 if (intSelectedValue != dobjInteger.Data) {
                                    dobjInteger.Modified = true;
                                    dobjInteger.Data = intSelectedValue;
                                 }
                              }
                              else {
                                 throw new Exception("Invalid descriptor type associated with TrackBar");
                              }
                           } // end desc defined
                        }
                      } else if (ctlMine is ExtDesk_Panel) { 
                          // Panels recurse unless they are ExtDesk_DataGridUnit or
                          // ExtDesk_GridPanel or have SkipBind set; in those cases this method
                          // never visits their child controls.
                          if (!(ctlMine is ExtDesk_DataGridUnit) && !(ctlMine is ExtDesk_GridPanel) && ((ExtDesk_Panel)ctlMine).SkipBind == false) {
                            BindUpdateStatic(context, ctlMine.Controls);
                          }
                      } else if (ctlMine is ExtDesk_GroupBox) { 
                          // Group boxes, tab controls and tab pages always recurse, so the pages
                          // of a tab control and all the controls on them are visited.
                          BindUpdateStatic(context, ctlMine.Controls);
                      } else if (ctlMine is ExtDesk_TabControl) { 
                          BindUpdateStatic(context, ctlMine.Controls);
                      } else if (ctlMine is ExtDesk_TabPage) { 
                          BindUpdateStatic(context, ctlMine.Controls);
                      } // end not label
                 } // not null
             } // end control loop

		 
	   }// end function

		/// <summary>
		/// -- Purpose:  indicate a text box change has occurred for the most recent check box made
		/// </summary>
		public virtual void BoundControlCheckedChanged() {
		}
		/// <summary>
		/// -- Purpose:  indicate a text box change has occurred
		/// </summary>
		public virtual void BoundControlTextChanged() { 
		}

  		/// <summary>
		/// -- Purpose:  indicate a text box change has occurred for the most recent rich text change
		/// </summary>
		public virtual void BoundControlTextChanged_Rich() { 
		}
	#endregion ten_a: subordinate and small methods

   } // end class extdesk_layout.cs
} // end namespace extdesknet
