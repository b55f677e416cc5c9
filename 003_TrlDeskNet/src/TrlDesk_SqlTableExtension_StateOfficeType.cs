/*
 * Displays an existing state office type in a modal card that receives only the record id and this
 * table's panel form as owner. It releases the card after the dialog ends, without reading the
 * result or touching the grid.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_StateOfficeType : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_StateOfficeType (TrlCore_Context context, TrlCore_SqlTable_StateOfficeType sqlstateofficetype) : base (context, sqlstateofficetype)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_StateOfficeType sqlstateofficetype => (TrlCore_SqlTable_StateOfficeType)sqltable;

    public override void OpenExisting (int intRow, int intId)
    {
      ExtDesk_Panel_Card frmcard = new TrlDesk_Card_StateOfficeType (context, sqlstateofficetype.panelformOwner)
      {
        RecordID = intId
      };
      frmcard.LaunchAsModalDialog ();
      frmcard.FreeResources ();
    }
  }
}
