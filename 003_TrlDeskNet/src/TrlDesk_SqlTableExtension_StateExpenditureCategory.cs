/*
 * Opens a state expenditure category record for editing in a modal card identified only by its id.
 * The owner is this table's panel form, and the card is freed right after the dialog closes. No
 * grid row is loaded or refreshed here.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_StateExpenditureCategory : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_StateExpenditureCategory (TrlCore_Context context, TrlCore_SqlTable_StateExpenditureCategory sqlstateexpenditurecategory) : base (context, sqlstateexpenditurecategory)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_StateExpenditureCategory sqlstateexpenditurecategory => (TrlCore_SqlTable_StateExpenditureCategory)sqltable;

    public override void OpenExisting (int intRow, int intId)
    {
      ExtDesk_Panel_Card frmcard = new TrlDesk_Card_StateExpenditureCategory (context, sqlstateexpenditurecategory.panelformOwner)
      {
        RecordID = intId
      };
      frmcard.LaunchAsModalDialog ();
      frmcard.FreeResources ();
    }
  }
}
