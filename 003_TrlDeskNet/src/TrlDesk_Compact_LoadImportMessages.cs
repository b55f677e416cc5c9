/*
 * Loads every import message belonging to one import job. LoadData filters the caller-supplied
 * sqlimportmessage on ImportJobId and then runs SqlLoad. Both ImportJobId and sqlimportmessage
 * must be set before LoadData is called.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_LoadImportMessages : TrlDesk_Panel_Load
    {
        //================================================================================
        //
        // Local Object Definitions
        //
        //================================================================================
        public int ImportJobId { get; set; }

        public TrlCore_SqlTable_ImportMessage sqlimportmessage { get; set; }

        //================================================================================
        //
        // Constructor and Initializer
        //
        //================================================================================
        public TrlDesk_Compact_LoadImportMessages(TrlCore_Context context, Control controlOwner) :
               base(context, controlOwner)
        {
            WindowId = 57477;
            WindowPreferenceVersion = 1;             // Forms are reinitialized on window preference version change.

            Text = "Load Import Messages";
        } // end constructor

        public override void LoadData()
        {
            // ImportJobId defaults to 0 if it was never set, which filters on job 0.
            sqlimportmessage.AltWhere(sqlimportmessage.ImportJobId, "=", ImportJobId);
            sqlimportmessage.SqlLoad();
        }
    } // TrlDesk_Compact_LoadImportMessages
} // TrlDeskNet
