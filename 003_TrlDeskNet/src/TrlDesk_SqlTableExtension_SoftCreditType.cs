/*
 * Opens only custom soft credit type records for editing. Ids below the table's SeedValue are
 * predefined, so the user gets an error message instead of a card. Ids at or above SeedValue open
 * a modal card owned by the root table's form, which is freed after it closes.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_SoftCreditType : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_SoftCreditType (TrlCore_Context context, TrlCore_SqlTable_SoftCreditType sqlsoftcredit) : base (context, sqlsoftcredit)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_SoftCreditType sqlsoftcredit => (TrlCore_SqlTable_SoftCreditType)sqltable;

    public override void OpenExisting (int intRow, int intId)
    {
      string strmessage;
      ExtCore_SqlTable sqlrootsqltable;
      ExtDesk_Panel_Card frmcard;

      sqlrootsqltable = sqlsoftcredit.FindRootSqlTable ();

      // Example: with a SeedValue of 1000, id 999 shows the message and id 1000 opens the card;
      // the row index plays no part.
      if (intId < sqlsoftcredit.SeedValue)
      {
        // The message quotes SeedValue twice, so the boundary it states always matches the one
        // tested above.
        strmessage = "Predefined soft credit types (those with an id < " + sqlsoftcredit.SeedValue.ToString () + ") are maintained by Trail Blazer, and cannot be edited.  ";
        strmessage = strmessage + "However, any custom soft credit type (those with an id >= " + sqlsoftcredit.SeedValue.ToString () + ") can be edited.";
        ExtDesk_Util.DisplayError (strmessage);
      }
      else
      {
        frmcard = new TrlDesk_Card_SoftCreditType (context, sqlrootsqltable.panelformOwner_Actual)
        {
          RecordID = intId
        };
        frmcard.LaunchAsModalDialog ();
        frmcard.FreeResources ();
      }
    }
  }
}
