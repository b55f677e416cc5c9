/*
 * Load panel whose LoadData calls SqlLoad on the caller-supplied sqltable, passing null. The
 * caller must assign sqltable before the load runs, because nothing in this class sets it.
 */
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_Compact_LoadTable:ExtDesk_Panel_Load
    /*********************************************************************************/
  {
    /*********************************************************************************/
    // Data members

    public ExtCore_SqlTable sqltable;

    /*********************************************************************************/
    // Construction

    public ExtDesk_Compact_LoadTable(ExtCore.ExtCore_Context context, object objOwner):
      base(context, objOwner)
    {
      WindowId = 51927;
      WindowPreferenceVersion = 1;

      Text = "Load Data";
    }

    /*********************************************************************************/
    // Operations

    public override void LoadData()
    {
      // Throws if sqltable was never assigned.
      sqltable.SqlLoad(null);
    }

    /*********************************************************************************/
  }
}
