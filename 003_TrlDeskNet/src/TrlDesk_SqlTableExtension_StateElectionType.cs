/*
 * Shows an existing state election type record in a modal card, found by id and parented to this
 * table's panel form rather than a root table's. The card's resources are released when the dialog
 * returns, whatever the user chose.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_StateElectionType : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_StateElectionType (TrlCore_Context context, TrlCore_SqlTable_StateElectionType sqlstateelectiontype) : base (context, sqlstateelectiontype)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_StateElectionType sqlstateelectiontype => (TrlCore_SqlTable_StateElectionType)sqltable;

    public override void OpenExisting (int intRow, int intId)
    {
      ExtDesk_Panel_Card frmcard = new TrlDesk_Card_StateElectionType (context, sqlstateelectiontype.panelformOwner)
      {
        RecordID = intId
      };
      frmcard.LaunchAsModalDialog ();
      frmcard.FreeResources ();
    }
  }
}
