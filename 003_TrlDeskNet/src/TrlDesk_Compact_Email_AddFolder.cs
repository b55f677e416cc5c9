/*
 * Shows a small form that asks for a new folder name. The form has one text box and Cancel and
 * Create buttons. Create uses the base form's OnClickOK handler, and the public ctlNewFolderName
 * box lets the caller read the name that was typed.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
  {
  public class TrlDesk_Compact_Email_AddFolder: TrlDesk_Panel_Form
    {

    public ExtDesk_TextBox ctlNewFolderName;


    public TrlDesk_Compact_Email_AddFolder(TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
      {
      WindowId = 51654;
      WindowPreferenceVersion = 1;
      Text = "Create New Folder";
      }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
      layout.OpenColumn();
      ctlNewFolderName = layout.CreateTextBox("New Folder Name", 100, 100);
      layout.CloseColumn();

      CreateControlButton_Cancel();
      CreateControlButton("Create", 100, OnClickOK);
      }


    public override void VerifyParameters()
      {
      }

    }
  }
