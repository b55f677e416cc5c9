/*
 * Builds an edit card for an ESP IP address record, with an ESP combo box, an IP address text box
 * and a hide checkbox bound to the record's columns. PrepareControls fills the combo box from a
 * separate ESP table query after the layout is built. Validate returns 1 after showing an error,
 * or 0 when the entry may be saved.
 */
using System;
using System.Web;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Card_ESPIPAddress : TrlDesk_Panel_Card
  {
    public ExtDesk_CheckBox ctlHideWhenNotInternal;
    public ExtDesk_ComboBox ctlESP;
    public ExtDesk_TextBox ctlIPAddress;
    public TrlCore_SqlTable_EspIPAddress sqlespipaddress;

    public TrlDesk_Card_ESPIPAddress(TrlCore_Context context
      , object objCreator): base(context, objCreator)
    {
      this.sqlespipaddress = new TrlCore_SqlTable_EspIPAddress(context);
      this.WindowId = 52029;
      this.WindowPreferenceVersion = 1;
      this.ShowDeleteButton = true;
      // The base card works on sqltable, which shares this instance with the bound controls.
      this.sqltable = sqlespipaddress;
    } // TrlDesk_Card_ESPIPAddress

    protected override void PrepareControls(ExtDesk_Panel panel
      , ExtDesk_Layout layout)
    {
      layout.EventHandler_Activity = this.ActionActivity;
      layout.OpenColumn();
      this.ctlESP = layout.CreateComboBox("ESP", 250, 255
        , this.sqlespipaddress.EspId
        );
      this.ctlIPAddress = layout.CreateTextBox("IP Address", 250
        , this.sqlespipaddress.IPAddress
        , true
        , 0    // maxlines
        , 0     // maxlength
        );
      this.ctlHideWhenNotInternal = layout.CreateCheckBox(
        "Hide (for non-internal)"
        , 200  // width of control
        , this.sqlespipaddress.HideWhenNotInternal
        );

      layout.CloseColumn();

      // A separate table object is used so loading the ESP list doesn't disturb the record being
      // edited.
      TrlCore_SqlTable_ESP espTable = new TrlCore_SqlTable_ESP(this.context);
      espTable.SelectColumn(espTable.EspId);
      espTable.SelectColumn(espTable.EspName);
      // Sorts the choices by ESP name.
      espTable.SetOrder(espTable.EspName);
      espTable.SqlLoad();
      // The combo box shows EspName while its value is the matching EspId.
      this.ctlESP.LoadSqlTable(espTable, espTable.EspName, espTable.EspId);
      ctlESP.AutoSizeDropDownWidth();
      } // PrepareControls

    public override int Validate()
    {
      // SelectedIndex -1 means no ESP has been chosen.
      if (ctlESP.SelectedIndex == -1)
      {
        ExtDesk_Util.DisplayError("Please enter email service provider (ESP).");
        return 1;
      }
      else if (ctlIPAddress.Text == "")
      {
        ExtDesk_Util.DisplayError("Please enter IP address.");
        return 1;
      }
      else
      {
        TrlCore_SqlTable_EspIPAddress tbl = new TrlCore_SqlTable_EspIPAddress(this.context);
        tbl.SelectColumn(tbl.IPAddress);
        // The lookup runs only when the entered address differs from the record's current value
        // ignoring case, so "AB" and "ab" match and an unchanged record isn't reported as a
        // duplicate of itself.
        if (ctlIPAddress.Text.ToLower() != this.sqlespipaddress.IPAddress.Text.ToLower())
        {
          tbl.AltWhere(tbl.IPAddress, "=", ctlIPAddress.Text);
          int found = tbl.SqlReadConditional();
          // A return value of 0 from SqlReadConditional is treated as another row already holding
          // this address.
          if (found == 0)
          {
            ExtDesk_Util.DisplayError("IP address \"" + ctlIPAddress.Text + "\" already exists.");
            return 1;
          } // if
        } // if
        return 0;
      } // else
    } // Validate

  } // class TrlDesk_Card_ESPIPAddress

} // namespace TrlDeskNet
