/*
 * Serves as the base for list panels. It redeclares context and DataGridUnit as casts to the Trl
 * types, and GetDataGridUnit installs a TrlDesk_DataGridUnit so that the DataGridUnit cast holds.
 * Both constructors turn on the grid tool strip. The class also adds a logon label whose link
 * opens the logged-on user's voter card, puts icons on whichever standard buttons exist, and
 * attaches help info.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public abstract class TrlDesk_Panel_List : ExtDesk_Panel_List
  {
    /// <summary>
    /// Hides the base member with a direct cast, which throws if the base context is not a
    /// TrlCore_Context.
    /// </summary>
    public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }
    /// <summary>
    /// The cast is valid only when the grid was installed by GetDataGridUnit below; any other unit
    /// type makes it throw.
    /// </summary>
    public new TrlDesk_DataGridUnit DataGridUnit { get { return (TrlDesk_DataGridUnit) base.DataGridUnit; } }

    // constructors

    public TrlDesk_Panel_List(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
    {
      ShowGridToolStrip = true;
    }

    public TrlDesk_Panel_List(TrlCore_Context context) : base(context)
    {
      ShowGridToolStrip = true;
    }

    public override void CreateLogonLabel()
    {
      ExtCore_SqlDatabase sqldatabase = context.@global.sqldatabasePrimary;

      CreateLeftJustifiedLabel("Logon = ", 0);
      // The link text is just the logon name, so a null or empty name gives an empty link.
      string strText = ""; strText += context.@global.LogonName;
      
      CreateLeftJustifiedLinkLabel(strText, OnClickLogonUser);
    }

    public override void GetDataGridUnit(ExtCore_Context context)
    {
      var datagridunit = new TrlDesk_DataGridUnit((TrlCore_Context)context);
      base.DataGridUnit = datagridunit;
    }

    public void OnClickLogonUser(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
    {
      // An id of 0 means the logged-on user has no voter record, so nothing opens.
      if (context.@global.LogonUserIdFromVoterTable == 0) return;

      // The window state is saved before the card launches and written back afterwards, so the
      // launch leaves the earlier state in place.
      var state = globalDesk.FormWindowState;


      TrlDesk_Card_Voter card = new TrlDesk_Card_Voter(context, this, (TrlCore_SqlDatabase)sqltable.sqldatabase);
      card.RecordID = context.@global.LogonUserIdFromVoterTable;
      card.LaunchTitle = context.@global.LogonName;
      card.LaunchAsMDIForm();

      // restore the window state after the launch

      globalDesk.FormWindowState = state;
    }

    /// <summary>
    /// Each button is skipped when it is null, so panels without some of these buttons still work;
    /// each button present gets an icon on the left and centered text.
    /// </summary>
    public override void SetButtonIcons()
    {
      // set button icons

      if (Button_Save != null)
      {
        Button_Save.Image = ExtDesk_Icon.save16;
        Button_Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        Button_Save.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      }

      if (Button_SaveAndClose != null)
      {
        Button_SaveAndClose.Image = ExtDesk_Icon.save_as_16;
        Button_SaveAndClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        Button_SaveAndClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      }

      if (Button_Close != null)
      {
        Button_Close.Image = ExtDesk_Icon.cancel16;
        Button_Close.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        Button_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      }

      if (Button_New != null)
      {
        Button_New.Image = ExtDesk_Icon.plus16;
        Button_New.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        Button_New.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      }

      if (Button_Print != null)
      {
        Button_Print.Image = ExtDesk_Icon.print16;
        Button_Print.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        Button_Print.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      }

      if (Button_SearchButton != null)
      {
        Button_SearchButton.Image = ExtDesk_Icon.binoc16;
        Button_SearchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        Button_SearchButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      }
    }

    public override void SetHelpInfo()
    {
      // Each call creates a new help object and prepares it against this panel.
      HelpInfo = new TrlDesk_HelpInfo(context);
      HelpInfo.Prepare(this);
    }

  }
}
