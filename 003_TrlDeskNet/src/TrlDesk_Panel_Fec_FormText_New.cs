/*
 * Builds a panel with a read-only form type, a read-only back reference, a rich text memo box
 * capped at 4000 characters, a live count of the remaining characters, and two save buttons. The
 * constructor assigns the disclosure card, the form type and the back reference before calling
 * TakeControl. PrepareControls reads the form type and back reference to fill its read-only boxes.
 * The key-up handler on the memo box keeps the character count current.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
  /// <summary>
  /// Appplies to FEC Disclosure as a standard reusable component that is launched and used within FEC window controls
  /// created by FEC Disclosure controllers and proccessors.
  /// 
  /// Call with context and the ExtCore_DescStrings for FormType and a possible FormBackRefId.
  /// </summary>
  public class TrlDesk_Panel_Fec_FormText_New : TrlDesk_Panel
  {

    // constructors

    public TrlDesk_Panel_Fec_FormText_New (TrlCore_Context context, TrlDesk_Card_Disclosure_FEC carddisclosureFEC, 
                                           ExtCore_DescString DescstrFormType, ExtCore_DescString descstrBackRefID): base(context)
    {
      this.FormDisclosure = carddisclosureFEC;
      FormBackRefID = descstrBackRefID;    
      this.DescstrFormType = DescstrFormType;

      // Called last, so the fields above are already set for anything it runs.
      TakeControl();
    }

    // controls

    public ExtDesk_Button ctlSaveMemo;
    public ExtDesk_Button ctlSaveMemoForm;

    // fields

    public ExtCore_DescString FormBackRefID;
    public ExtCore_DescString DescstrFormType;
 
    // temporary

    private ExtDesk_RichTextBox ctlRichFormText;
    private ExtDesk_TextBox ctlBackRefId;
    private ExtDesk_TextBox ctlCharLength;
    private ExtDesk_TextBox ctlFormType;
    private TrlDesk_Card_Disclosure_FEC FormDisclosure;

    // methods

    public void OnClickSaveMemo(object sender, System.EventArgs eventargs)
    {
    }

    public void OnClickSaveMemoForm(object sender, System.EventArgs eventargs)
    {
      // The form type is compared in upper case, so "sc/10" and "SC/10" both match.
      switch (ctlFormType.Text.ToUpper())
      {
        case "SC/10":
          break;
      }
    }


    private void OnKeyDownMemo(object sender, System.Windows.Forms.KeyEventArgs keyeventargs)
    {
      if (keyeventargs.KeyCode == Keys.Return) // commit
      {
        keyeventargs.Handled = true; // prevents rt-edit accepting a text enter
      }
    }

    private void OnKeyUpMemo(object sender, System.Windows.Forms.KeyEventArgs keyeventargs)
    {
      // Runs on key-up, after the key has changed the text; for example, 150 characters shows
      // "Chars 3850 of 4000", and the 4000 matches the MaxLength set in PrepareControls.
      int intLength = 4000 - ctlRichFormText.Text.Length;
      ctlCharLength.Text = "Chars " + intLength.ToString() + " of 4000";
    }


    public override void PrepareControls()
    {
      ExtDesk_Layout layout = OpenLayout();

      layout.x += 8;
      layout.y += 10;
      layout.y += 5;

      layout.OpenGroup("Add Memo Entry / FormText");

      layout.y += 5;

      ctlFormType = layout.CreateTextBox("Form Type", 100, DescstrFormType, true); 
      ctlFormType.ReadOnly = true;

      // The back reference box shows the given desc string when one was passed, and otherwise uses
      // the overload taking two numbers; it is read-only either way.
      if (FormBackRefID != null)
      {
        ctlBackRefId = layout.CreateTextBox("Back Reference", 100, FormBackRefID, true);
        ctlBackRefId.ReadOnly = true;
      }
      else
      {
        ctlBackRefId = layout.CreateTextBox("Back Reference", 100, 100, true);
        ctlBackRefId.ReadOnly = true;
      }

      // memo text

      // label
      layout.CreateLabel("Memo Entry / FormText", 200, true);
      layout.y += 3;

      // field
      ctlRichFormText = layout.CreateRichTextBox(200, 100, true);
      ctlRichFormText.MaxLength = 4000;
      ctlRichFormText.RegisterKeyUp(OnKeyUpMemo);
      ctlRichFormText.RegisterKeyDown(OnKeyDownMemo);

      // The count box is disabled so it only displays the remaining count and cannot be edited.
      ctlCharLength = layout.CreateTextBox(null, 200, 200, true); ctlCharLength.Enabled = false;

      layout.y += 3;

      ctlSaveMemo = layout.CreateButton("Create a Form Text Memo Entry", 200, OnClickSaveMemo);
      ctlSaveMemo.ImageAlign = ContentAlignment.MiddleLeft;
      ctlSaveMemo.TextAlign = ContentAlignment.MiddleCenter;
      ctlSaveMemo.Image = ExtDesk_Icon.save16;

      layout.y += 3;

      ctlSaveMemoForm = layout.CreateButton("Create a Memo Entry Tied to this Form and record", 200, OnClickSaveMemoForm);
      ctlSaveMemoForm.ImageAlign = ContentAlignment.MiddleLeft;
      ctlSaveMemoForm.TextAlign = ContentAlignment.MiddleCenter;
      ctlSaveMemoForm.Image = ExtDesk_Icon.save16;

      layout.CloseGroup();

      // The size is set after the layout closes its group, fixing the panel at 260 by 300 around
      // the 200-pixel-wide controls.
      Width = 260;
      Height = 300;
    }
  }
}
