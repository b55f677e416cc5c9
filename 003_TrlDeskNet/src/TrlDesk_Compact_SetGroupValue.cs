/*
 * Edits the value text of a single list item. PrepareControls shows the current value in a
 * read-only info box and the new value in a text box, both prefilled from ListBoxItem.ValueText.
 * OK trims the new text, marks the item modified only if the value changed, and returns OK to the
 * parent form. ListBoxItem must be assigned before the panel is prepared, and VerifyParameters
 * throws if it is null.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_SetGroupValue : TrlDesk_Panel_Form
    {
        /// <summary>
        /// The item being edited. Its ValueText is both the initial text and the target of the
        /// update, and its Modified flag records the change.
        /// </summary>
        public ExtDesk_ListBoxItem ListBoxItem;
        ExtDesk_TextBox ctlValueCurrent;
        ExtDesk_TextBox ctlValueNew;

        public TrlDesk_Compact_SetGroupValue(TrlCore_Context context,
            System.Windows.Forms.Control controlOwner) :
            base(context, controlOwner)
        {
            WindowId = 51862;
            WindowPreferenceVersion = 1;
        }

        public void OnClickOK(object sender, EventArgs eventargs)
        {
            // Only trailing whitespace is trimmed. If the stored value is "abc" and the user
            // enters "abc  ", the trimmed text equals it and the item is not marked modified.
            string strNewValue = ctlValueNew.Text.TrimEnd();
            if (strNewValue != this.ListBoxItem.ValueText)
            {
                this.ListBoxItem.ValueText = strNewValue;
                this.ListBoxItem.Modified = true;
            }
            ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
        }

        override protected void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Set \"" + this.ListBoxItem.Text + "\" Value";

            layout.OpenColumn();

            ExtDesk_GroupPanel grppanel = layout.OpenGroupPanel("Value", ExtDesk_Icon.table24, 380, 80);

            layout.CreateRowSpacer5();

            ctlValueCurrent = layout.CreateInfoBox("Current", 60, 250, 255);
            ctlValueCurrent.Text = this.ListBoxItem.ValueText;

            layout.CreateRowSpacer5();

            ctlValueNew = layout.CreateTextBox("New", 60, 250, 255);
            ctlValueNew.Text = this.ListBoxItem.ValueText;

            layout.CloseGroupPanel();

            grppanel.HeaderOnly = true;

            layout.CloseColumn();

            // The cancel button is created through the Cancel_VerifyIfUpdated helper.
            CreateControlButton_Cancel_VerifyIfUpdated();
            AcceptButton = this.CreateControlButton("OK", ExtDesk_Icon.post16, OnClickOK);

            // The tab order puts the editable New box first, ahead of the read-only Current box.
            ctlValueNew.TabIndex = 0;
            ctlValueCurrent.TabIndex = 1;

        }

        public override void VerifyParameters()
        {
            if (ListBoxItem == null) throw new ExtCore_Exception("Required parameter \"listboxitem\" not supplied.");
        }

    }
}
