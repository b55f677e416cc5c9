/*
 * Opens an existing state record in a modal card keyed by its id and owned by this table's panel
 * form. The card is freed once the dialog closes; neither the row index nor the dialog result is
 * used.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_State : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_State (TrlCore_Context context, TrlCore_SqlTable_State sqlstate) : base (context, sqlstate)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_State sqlstate => (TrlCore_SqlTable_State)sqltable;

    public override void OpenExisting (int intRow, int intId)
    {
      ExtDesk_Panel_Card frmcard = new TrlDesk_Card_State (context, sqlstate.panelformOwner)
      {
        RecordID = intId
      };
      frmcard.LaunchAsModalDialog ();
      frmcard.FreeResources ();
    }
  }
}
