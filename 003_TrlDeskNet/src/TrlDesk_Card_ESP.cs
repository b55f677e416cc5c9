/*
 * Builds an edit card for one ESP record, showing a single text box bound to the record's EspName
 * column. The constructor creates the ESP table object and assigns it to the inherited sqltable,
 * which the base card uses as the record it edits. PrepareControls then lays out the column of
 * controls.
 */
using System.Web;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Card_ESP : TrlDesk_Panel_Card
  {
    public ExtDesk_TextBox ctlEspName;
    public TrlCore_SqlTable_ESP sqlesp;

    public TrlDesk_Card_ESP(TrlCore_Context context
      , object objCreator): base(context, objCreator)
    {
      // The same table instance is kept in sqlesp so PrepareControls can bind its EspName column.
      this.sqlesp = new TrlCore_SqlTable_ESP(context);
      this.WindowId = 52028;
      this.WindowPreferenceVersion = 1;
      this.ShowDeleteButton = true;
      this.sqltable = sqlesp;
    } // TrlDesk_Card_ESP

    protected override void PrepareControls(ExtDesk_Panel panel
      , ExtDesk_Layout layout)
    {
      // Routes control activity to the card's ActionActivity handler; set before creating controls
      // so they pick it up.
      layout.EventHandler_Activity = this.ActionActivity;
      layout.OpenColumn();
      layout.CreateTextBox("ESP Name", 250
        , this.sqlesp.EspName
        , true
        , 0    // maxlines
        , 0     // maxlength
        );

      layout.CloseColumn();
    } // PrepareControls

    public override void VerifyParameters()
    {
    } // VerifyParameters

  } // class TrlDesk_Card_ESP

} // namespace TrlDeskNet
